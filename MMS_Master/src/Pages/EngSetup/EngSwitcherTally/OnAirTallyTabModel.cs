/*
 * Tab model for on-air tally, built from localized strings, a CalcOn toggle fixed to calculator 0,
 * and four OnAirSuiteModel items for Suite1 to Suite4. Update maps the parent's CurrentSuite to
 * the matching SuiteNOnAir calculator and passes its index to the base UpdateGroupValue. It then
 * refreshes every suite item.
 */
using System.Linq;
using SharedEnums;
using System.Collections.Generic;
using MMS_Master.Localization;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class OnAirTallyTabModel : TallyTabModel
    {
        public CalcOnModel CalcOn { get; private set; }

        public override string CalcTitle
        {
            get { return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/CalcName").InnerText; }
        }

        public List<OnAirSuiteModel> SuiteList { get; private set; }

        public OnAirTallyTabModel(EngSwitcherTallyVM parent)
        {
            this.parent = parent;
            Init();
        }

        private void Init()
        {
            this.Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/OnAirTally").InnerText;
            this.CalcName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/OnAir").InnerText;
            CalcOn = new CalcOnModel(0, parent);
            // With IsEnabled false, CalcOnModel.UpdateValue never changes IsChecked, so this
            // toggle keeps its initial state.
            CalcOn.IsEnabled = false;
            SuiteList = new List<OnAirSuiteModel>()
            {
                new OnAirSuiteModel(SuiteIDType.Suite1, parent),
                new OnAirSuiteModel(SuiteIDType.Suite2, parent),
                new OnAirSuiteModel(SuiteIDType.Suite3, parent),
                new OnAirSuiteModel(SuiteIDType.Suite4, parent)
            };
        }

        public override void Update()
        {
            // Suite1OnAir is the fallback when CurrentSuite is none of the four listed suites.
            E_TallyCalcId calcID = E_TallyCalcId.Suite1OnAir;

            switch (parent.CurrentSuite)
            {
                case SuiteIDType.Suite1:
                    calcID = E_TallyCalcId.Suite1OnAir;
                    break;
                case SuiteIDType.Suite2:
                    calcID = E_TallyCalcId.Suite2OnAir;
                    break;
                case SuiteIDType.Suite3:
                    calcID = E_TallyCalcId.Suite3OnAir;
                    break;
                case SuiteIDType.Suite4:
                    calcID = E_TallyCalcId.Suite4OnAir;
                    break;
            }

            UpdateGroupValue((int)calcID);

            // Each suite item chooses its own on-air calculator from CurrentSuite, as
            // OnAirSuiteModel.UpdateValue does, independently of calcID here.
            SuiteList.ToList().ForEach(a => a.UpdateValue());
        }
    }
}
