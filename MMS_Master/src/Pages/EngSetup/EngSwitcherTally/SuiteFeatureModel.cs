/*
 * Adds a DeviceType label, read from localization resources on every get.
 */
namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public abstract class SuiteFeatureModel : CalcEnableBaseModel
    {
        public string DeviceType
        {
            get
            {
                return Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/OnAir").InnerText;
            }
        }
    }
}
