/*
 * Suite-two toggle for the calculation-enable panel, always bound to calc slot 5 in whichever
 * camera colour group, relay block or MV suite the parent has selected. Set methods write the
 * inverse of IsChecked into that slot's contribution flag. Update methods load IsChecked back and
 * leave it unchanged when the stored value is null. The label is rebuilt from the parent's
 * Suite2Name whenever that property changes.
 */
namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class SuiteTwoFeatureModel : SuiteFeatureModel
    {
        public SuiteTwoFeatureModel(EngSwitcherTallyVM parent)
        {
            // Enabled from the start; unlike the calculator items, nothing here ties IsEnabled to
            // a device flag.
            this.IsEnabled = true;
            this.parent = parent;

            // Name is set only by this handler, so it keeps its initial value until the parent
            // raises a Suite2Name change.
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public override void SetColorValue()
        {
            Devices.IProperty property = SystemResources.Frame.TallyCameraColor[parent.SelectedColorGroup].Calc[5].CalculationContrib;
            property.Property = !this.IsChecked;
        }

        public override void SetRelayValue()
        {
            Devices.IProperty property = SystemResources.Frame.TallyRelayBlks[parent.SelectedTGIndex].RelayInstance[5].CalculationContrib;
            property.Property = !this.IsChecked;
        }

        public override void UpdateColorValue()
        {
            Devices.IProperty property = SystemResources.Frame.TallyCameraColor[parent.SelectedColorGroup].Calc[5].CalculationContrib;
            if (property.Property != null)
            {
                this.IsChecked = System.Convert.ToBoolean(property.Property);
            }
        }

        public override void UpdateRelayValue()
        {
            Devices.IProperty property = SystemResources.Frame.TallyRelayBlks[parent.SelectedTGIndex].RelayInstance[5].CalculationContrib;
            if (property.Property != null)
            {
                this.IsChecked = System.Convert.ToBoolean(property.Property);
            }
        }

        public override void SetMVColorValue()
        {
            Devices.IProperty property = SystemResources.Frame.TallyMVColor[parent.SelectedMVSuite].Calc[5].CalculationContrib;
            property.Property = !this.IsChecked;
        }

        public override void UpdateMVColorValue()
        {
            Devices.IProperty property = SystemResources.Frame.TallyMVColor[parent.SelectedMVSuite].Calc[5].CalculationContrib;
            if (property.Property != null)
            {
                this.IsChecked = System.Convert.ToBoolean(property.Property);
            }
        }

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Suite2Name"))
            {
                // The suite name comes first and DeviceType goes on the next line; for example, a
                // suite named Studio shows Studio above the device type text.
                this.Name = string.Format("{0}\r\n{1}", parent.Suite2Name, DeviceType);
            }
        }
    }
}
