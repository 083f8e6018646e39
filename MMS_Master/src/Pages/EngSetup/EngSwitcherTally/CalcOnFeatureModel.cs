/*
 * A calculator-enable toggle for one calculator index. It reads and writes that calculator's
 * contribution flag in whichever of three device tables the parent selects: camera colour groups,
 * relay blocks or MV suites. Each Set method writes the inverse of IsChecked. Each Update method
 * first refreshes the label and enabled state from the calculator itself, then loads IsChecked
 * from the selected table. The parent's SelectedColorGroup, SelectedTGIndex or SelectedMVSuite
 * picks the row, and Index picks the calc slot within it.
 */
using System;
using MMS_Master.Localization;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class CalcOnFeatureModel : CalcEnableBaseModel
    {
        public string DeviceType
        {
            get { return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/Calc").InnerText; }
        }

        public CalcOnFeatureModel(int index, EngSwitcherTallyVM parent)
        {
            this.Index = index;
            this.parent = parent;
        }

        public override void SetColorValue()
        {
            Devices.IProperty property = SystemResources.Frame.TallyCameraColor[parent.SelectedColorGroup].Calc[Index].CalculationContrib;
            property.Property = !this.IsChecked;
        }

        public override void SetRelayValue()
        {
            Devices.IProperty property = SystemResources.Frame.TallyRelayBlks[parent.SelectedTGIndex].RelayInstance[Index].CalculationContrib;
            property.Property = !this.IsChecked;
        }

        public override void UpdateColorValue()
        {
            UpdateCalcProperty();

            Devices.IProperty property = SystemResources.Frame.TallyCameraColor[parent.SelectedColorGroup].Calc[Index].CalculationContrib;
            // A null stored value leaves IsChecked as it was.
            if (property.Property != null)
            {
                this.IsChecked = System.Convert.ToBoolean(property.Property);
            }
        }

        public override void UpdateRelayValue()
        {
            UpdateCalcProperty();

            Devices.IProperty property = SystemResources.Frame.TallyRelayBlks[parent.SelectedTGIndex].RelayInstance[Index].CalculationContrib;
            if (property.Property != null)
            {
                this.IsChecked = System.Convert.ToBoolean(property.Property);
            }
        }

        public override void SetMVColorValue()
        {
            Devices.IProperty property = SystemResources.Frame.TallyMVColor[parent.SelectedMVSuite].Calc[Index].CalculationContrib;
            property.Property = !this.IsChecked;
        }

        public override void UpdateMVColorValue()
        {
            UpdateCalcProperty();

            Devices.IProperty property = SystemResources.Frame.TallyMVColor[parent.SelectedMVSuite].Calc[Index].CalculationContrib;
            if (property.Property != null)
            {
                this.IsChecked = System.Convert.ToBoolean(property.Property);
            }
        }

        private void UpdateCalcProperty()
        {
            // Indices above 7 are shown three lower, so the panel's indices 1 to 4 and 8 to 11
            // display as numbers 1 to 8; for example, index 10 is shown as 7.
            int displayNumber = Index;
            if (Index > 7) displayNumber -= 3;
            this.Name = string.Format("{0} {1} \r\n {2}", DeviceType, displayNumber, SystemResources.Frame.TallyCalculator[Index].CalcName.Property);

            // IsEnabled follows the calculator's own CalcOn flag. When that flag is null, the
            // previous IsEnabled stays.
            if (SystemResources.Frame.TallyCalculator[Index].CalcOn.Property != null)
            {
                this.IsEnabled = System.Convert.ToBoolean(SystemResources.Frame.TallyCalculator[Index].CalcOn.Property);
            }
        }
    }
}
