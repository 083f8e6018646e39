/*
 * Calculation-enable option that controls slot 0's CalculationContrib in whichever store the
 * parent's tally system selects: the selected relay block, camera colour group or MV suite. Its
 * Name follows the parent's Suite1Name.
 */
using System;
using System.ComponentModel;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class SuiteOneFeatureModel : SuiteFeatureModel
    {
        /// <summary>
        /// Name stays unset until the parent raises a change for Suite1Name.
        /// </summary>
        public SuiteOneFeatureModel(EngSwitcherTallyVM parent)
        {
            IsEnabled = true;
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Writes the inverse of the current IsChecked, so the stored value is the opposite of what
        /// the option shows; IsChecked is not changed here.
        /// </summary>
        public override void SetColorValue()
        {
            var prop = SystemResources.Frame.TallyCameraColor[parent.SelectedColorGroup].Calc[0].CalculationContrib;
            prop.Property = !IsChecked;
        }

        public override void SetRelayValue()
        {
            var prop = SystemResources.Frame.TallyRelayBlks[parent.SelectedTGIndex].RelayInstance[0].CalculationContrib;
            prop.Property = !IsChecked;
        }

        public override void UpdateColorValue()
        {
            var prop = SystemResources.Frame.TallyCameraColor[parent.SelectedColorGroup].Calc[0].CalculationContrib;
            // A null value leaves IsChecked as it was instead of clearing it.
            if (prop.Property != null)
            {
                IsChecked = Convert.ToBoolean(prop.Property);
            }
        }

        public override void UpdateRelayValue()
        {
            var prop = SystemResources.Frame.TallyRelayBlks[parent.SelectedTGIndex].RelayInstance[0].CalculationContrib;
            if (prop.Property != null)
            {
                IsChecked = Convert.ToBoolean(prop.Property);
            }
        }

        /// <summary>
        /// Like the relay and colour setters, stores the inverse of IsChecked, here in the selected
        /// MV suite.
        /// </summary>
        public override void SetMVColorValue()
        {
            var prop = SystemResources.Frame.TallyMVColor[parent.SelectedMVSuite].Calc[0].CalculationContrib;
            prop.Property = !IsChecked;
        }

        public override void UpdateMVColorValue()
        {
            var prop = SystemResources.Frame.TallyMVColor[parent.SelectedMVSuite].Calc[0].CalculationContrib;
            if (prop.Property != null)
            {
                IsChecked = Convert.ToBoolean(prop.Property);
            }
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Suite1Name"))
            {
                // The suite name and device label are joined by CR LF so they show on two lines.
                Name = string.Format("{0}\r\n{1}", parent.Suite1Name, DeviceType);
            }
        }
    }
}
