/*
 * One suite choice on the on-air tally tab. It is enabled only for the parent's current suite and
 * is checked when the chosen on-air calculator's SuiteID equals this item's suite. It refreshes
 * itself whenever the parent's CurrentSuite changes, as well as when the owning tab refreshes it.
 */
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class OnAirSuiteModel : FeatureBaseModel
    {
        public SuiteIDType SuiteID { get; private set; }

        public OnAirSuiteModel(SuiteIDType suiteID, EngSwitcherTallyVM parent)
        {
            SuiteID = suiteID;
            this.parent = parent;
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public override void SetValue()
        {
        }

        public override void UpdateValue()
        {
            IsEnabled = SuiteID == parent.CurrentSuite;

            E_TallyCalcId calcID = E_TallyCalcId.Suite1OnAir;

            // Suite1 reads Suite2OnAir, Suite2 reads Suite3OnAir and Suite3 reads Suite4OnAir. Any
            // other current suite, including Suite4, keeps Suite1OnAir.
            switch (parent.CurrentSuite)
            {
                case SuiteIDType.Suite1:
                    calcID = E_TallyCalcId.Suite2OnAir;
                    break;
                case SuiteIDType.Suite2:
                    calcID = E_TallyCalcId.Suite3OnAir;
                    break;
                case SuiteIDType.Suite3:
                    calcID = E_TallyCalcId.Suite4OnAir;
                    break;
            }

            int calcIndex = (int)calcID;

            // A null SuiteID leaves IsChecked unchanged.
            if (SystemResources.Frame.TallyCalculator[calcIndex].SuiteID.Property != null)
            {
                int calcValue = System.Convert.ToInt32(SystemResources.Frame.TallyCalculator[calcIndex].SuiteID.Property);
                IsChecked = calcValue == (int)SuiteID;
            }
        }

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CurrentSuite") == true)
            {
                UpdateValue();
            }
        }
    }
}
