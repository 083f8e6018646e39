/*
 * One of four suite choices for a single calculator. SetValue stores this item's SuiteID in the
 * calculator's SuiteID property. UpdateValue enables the item and checks it only when the stored
 * value equals its SuiteID, leaving IsChecked unchanged when the value is null.
 */
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class SuiteModel : FeatureBaseModel
    {
        public SuiteIDType SuiteID { get; private set; }

        public SuiteModel(int index, SuiteIDType suiteID, EngSwitcherTallyVM parent)
        {
            Index = index;
            SuiteID = suiteID;
            this.parent = parent;
        }

        public override void SetValue()
        {
            SystemResources.Frame.TallyCalculator[Index].SuiteID.Property = (int)SuiteID;
        }

        public override void UpdateValue()
        {
            this.IsEnabled = true;
            if (SystemResources.Frame.TallyCalculator[Index].SuiteID.Property != null)
            {
                int calcValue = System.Convert.ToInt32(SystemResources.Frame.TallyCalculator[Index].SuiteID.Property);
                IsChecked = calcValue == (int)SuiteID;
            }
        }
    }
}
