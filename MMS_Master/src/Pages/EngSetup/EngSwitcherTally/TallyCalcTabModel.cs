/*
 * Tab model for one tally calculator chosen by an E_TallyCalcId value, whose integer form becomes
 * Index for every device lookup. It owns an enabled CalcOn toggle and four SuiteModel items for
 * the same calculator. Update reloads the base group values, the calculator's name, the CalcOn
 * state and each suite choice. SetCalcName writes a new name straight to the device.
 */
using System.Collections.Generic;
using MMS_Master.Localization;
using Devices;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class TallyCalcTabModel : TallyTabModel
    {
        private E_TallyTab type;

        public int Index { get; private set; }

        public CalcOnModel CalcOn { get; private set; }

        public override string CalcTitle
        {
            // Indices above 7 are shown three lower, matching the tab Name, so calculator 9 is
            // titled as number 6.
            get { return string.Format("{0} {1} {2}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/Calc").InnerText, (Index <= 7 ? Index : Index - 3), LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/Name").InnerText); }
        }

        public List<SuiteModel> SuiteList { get; private set; }

        public TallyCalcTabModel(E_TallyCalcId type, EngSwitcherTallyVM parent)
        {
            this.Index = (int)type;
            this.parent = parent;
            Init();
        }

        private void Init()
        {
            CalcOn = new CalcOnModel(Index, parent);
            CalcOn.IsEnabled = true;
            int displayNumber = Index;
            if (Index > 7) displayNumber -= 3;
            this.Name = string.Format("Calc {0}", displayNumber);

            SuiteList = new List<SuiteModel>()
            {
                new SuiteModel(Index, SharedEnums.SuiteIDType.Suite1, parent),
                new SuiteModel(Index, SharedEnums.SuiteIDType.Suite2, parent),
                new SuiteModel(Index, SharedEnums.SuiteIDType.Suite3, parent),
                new SuiteModel(Index,SharedEnums.SuiteIDType.Suite4, parent)
            };
        }

        public override void Update()
        {
            UpdateGroupValue(Index);

            // CalcName

            CalcName = SystemResources.Frame.TallyCalculator[Index].CalcName.Property as string;

            // CalcOn

            CalcOn.UpdateValue();

            // CalcName was read with as string just above, so a non-string device value leaves it
            // null.
            foreach (SuiteModel suite in SuiteList)
            {
                suite.UpdateValue();
            }
        }

        /// <summary>
        /// Only the device value changes here; the tab's CalcName picks it up on the next Update.
        /// </summary>
        public void SetCalcName(string name)
        {
            SystemResources.Frame.TallyCalculator[Index].CalcName.Property = name;
        }
    }
}
