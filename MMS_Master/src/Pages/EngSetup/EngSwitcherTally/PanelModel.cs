/*
 * Base for a panel that lists feature items for one tally type and redraws them in Update.
 */
using System.Collections.Generic;
using UIShared.ViewModel;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public abstract class PanelModel : ModelBase
    {
        protected EngSwitcherTallyVM parent;

        public abstract List<FeatureBaseModel> ItemList { get; }

        public abstract void Update();


        /// <summary>
        /// Calculator 0 enables only the OutputTally panel. Otherwise tributaries, then dictionary
        /// entries, are scanned in order, and the first state that is set and not -1 enables only
        /// its own tally type. If nothing is set, every panel is enabled.
        /// </summary>
        public bool IsPanelEnabled(eTallyType type)
        {
            if (parent.CalcIndex == 0)
            {
                return type == eTallyType.OutputTally;
            }
            else
            {
                foreach (Devices.TallyCalc item in SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType)
                {
                    foreach (var kvp in parent.METallyPIDDic)
                    {
                        if (item.State[kvp.Value].Property != null && item.State[kvp.Value].Property != null && (short)item.State[kvp.Value].Property != -1)
                        {
                            return type == kvp.Key;
                        }
                    }
                }
                return true;
            }
        }
    }
}
