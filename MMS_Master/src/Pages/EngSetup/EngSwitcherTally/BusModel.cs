/*
 * A tally-bus option that stores its Index as the bus state of one tally type for the parent's
 * selected calculator and tributary, and derives its checked and enabled flags from those stored
 * states. SetValue first switches the calculator's calculation type to this option's TallyType
 * when the parent reports a different one, then writes the Index. UpdateValue reads the same state
 * back.
 */
using System;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public abstract class BusModel : FeatureBaseModel
    {
        public abstract eTallyType TallyType { get; }

        public override void SetValue()
        {
            if (parent.TallyType != TallyType)
            {
                SystemResources.Frame.TallyCalculator[parent.CalcIndex].CalcType.Property = (short)TallyType;
            }
            SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType[parent.TribIndex].State[parent.METallyPIDDic[TallyType]].Property = (short)Index;
        }

        public override void UpdateValue()
        {
            bool isChecked = false;
            var prop = SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType[parent.TribIndex].State[parent.METallyPIDDic[TallyType]];
            if (parent.TallyType == TallyType && prop.Property != null)
            {
                isChecked = Convert.ToInt32(prop.Property) == Index;
            }

            IsChecked = isChecked;

            // An unchecked option is disabled when any tributary of this calculator already holds
            // this Index for this tally type, so one bus value is not picked twice; a checked
            // option always stays enabled.
            bool isEnabled = IsChecked;
            if (!isEnabled)
            {
                isEnabled = true;
                foreach (var item in SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType)
                {
                    prop = item.State[parent.METallyPIDDic[TallyType]];
                    if (prop.Property != null && Convert.ToInt32(prop.Property) == Index)
                    {
                        isEnabled = false;
                        break;
                    }
                }
            }

            IsEnabled = isEnabled;
        }
    }
}
