/*
 * Maps a checkbox-style IsChecked flag onto one calculation contribution in the frame's tally
 * resources for three targets: camera color groups, relay blocks and multiviewer colors. The
 * parent view model's selected color group, tally group and multiviewer suite choose which entry
 * each call touches. Set methods write the negation of IsChecked into that entry, and Update
 * methods read the stored value back into IsChecked. The suite-three model works on the
 * UiDefinedLogic slot and the suite-four model on the PreviewMeSendLogic slot. Each model renames
 * itself when the parent reports a change to its suite name.
 */
using System;
using System.ComponentModel;
using SharedEnums;

using UIShared.ViewModel;
using Devices;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class SuiteThreeFeatureModel : SuiteFeatureModel
    {
        /// <summary>
        /// Subscribes to the parent's change events so later suite renames update Name; the label
        /// is not built here.
        /// </summary>
        public SuiteThreeFeatureModel(EngSwitcherTallyVM parent) : base()
        {
            this.IsEnabled = true;
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public override void SetColorValue()
        {
            // The enum value picks the slot inside the Calc array of the selected color group.
            var property = SystemResources.Frame.TallyCameraColor[parent.SelectedColorGroup].Calc[(int)CalculationLogic.UiDefinedLogic].CalculationContrib;
            // Writes the opposite of the flag: with IsChecked false, the stored property becomes
            // true.
            property.Property = !this.IsChecked;

        }

        public override void SetRelayValue()
        {
            // The relay block comes from the parent's selected tally group index, and the slot is
            // the same UiDefinedLogic one.
            var property = SystemResources.Frame.TallyRelayBlks[parent.SelectedTGIndex].RelayInstance[(int)CalculationLogic.UiDefinedLogic].CalculationContrib;
            property.Property = !this.IsChecked;
        }

        public override void UpdateColorValue()
        {
            var property = SystemResources.Frame.TallyCameraColor[parent.SelectedColorGroup].Calc[(int)CalculationLogic.UiDefinedLogic].CalculationContrib;

            // A null property leaves IsChecked unchanged instead of forcing it to false.
            if (property.Property != null)
            {
                // Convert.ToBoolean accepts a bool or a text form such as "True"; values that
                // cannot convert throw.
                this.IsChecked = Convert.ToBoolean(property.Property);
            }
        }
        public override void UpdateRelayValue()
        {
            var property = SystemResources.Frame.TallyRelayBlks[parent.SelectedTGIndex].RelayInstance[(int)CalculationLogic.UiDefinedLogic].CalculationContrib;

            if (property.Property != null)
            {
                this.IsChecked = Convert.ToBoolean(property.Property); ;
            }
        }
        public override void SetMVColorValue()
        {
            // The multiviewer entry comes from the parent's selected suite, not from its color
            // group.
            var property = SystemResources.Frame.TallyMVColor[parent.SelectedMVSuite].Calc[(int)CalculationLogic.UiDefinedLogic].CalculationContrib;
            property.Property = !this.IsChecked;
        }

        public override void UpdateMVColorValue()
        {
            var property = SystemResources.Frame.TallyMVColor[parent.SelectedMVSuite].Calc[(int)CalculationLogic.UiDefinedLogic].CalculationContrib;

            if (property.Property != null)
            {
                this.IsChecked = Convert.ToBoolean(property.Property);
            }
        }
        /// <summary>
        /// Rebuilds the label on two lines, the suite name then DeviceType; other property names
        /// are ignored.
        /// </summary>
        void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Suite3Name"))
            {
                Name = string.Format("{0}\r\n{1}", parent.Suite3Name, DeviceType);
            }
        }
    }

    /// <summary>
    /// Behaves like the suite-three model but targets the PreviewMeSendLogic slot and follows
    /// Suite4Name.
    /// </summary>
    public class SuiteFourFeatureModel : SuiteFeatureModel
    {
        public SuiteFourFeatureModel(EngSwitcherTallyVM parent)
            : base()
        {
            this.IsEnabled = true;
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public override void SetColorValue()
        {
            // The PreviewMeSendLogic slot keeps suite-four state apart from the suite-three entry
            // in the same color group.
            var property = SystemResources.Frame.TallyCameraColor[parent.SelectedColorGroup].Calc[(int)CalculationLogic.PreviewMeSendLogic].CalculationContrib;
            property.Property = !this.IsChecked;
        }

        public override void SetRelayValue()
        {
            var property = SystemResources.Frame.TallyRelayBlks[parent.SelectedTGIndex].RelayInstance[(int)CalculationLogic.PreviewMeSendLogic].CalculationContrib;
            property.Property = !this.IsChecked;
        }

        public override void UpdateColorValue()
        {
            var property = SystemResources.Frame.TallyCameraColor[parent.SelectedColorGroup].Calc[(int)CalculationLogic.PreviewMeSendLogic].CalculationContrib;

            if (property.Property != null)
            {
                this.IsChecked = Convert.ToBoolean(property.Property);
            }
        }

        public override void UpdateRelayValue()
        {
            // Reads the relay block chosen by the parent's selected tally group; a null value
            // keeps the current check state.
            var property = SystemResources.Frame.TallyRelayBlks[parent.SelectedTGIndex].RelayInstance[(int)CalculationLogic.PreviewMeSendLogic].CalculationContrib;

            if (property.Property != null)
            {
                this.IsChecked = Convert.ToBoolean(property.Property); ;
            }
        }
        public override void SetMVColorValue()
        {
            var property = SystemResources.Frame.TallyMVColor[parent.SelectedMVSuite].Calc[(int)CalculationLogic.PreviewMeSendLogic].CalculationContrib;
            property.Property = !this.IsChecked;
        }
        public override void UpdateMVColorValue()
        {
            var property = SystemResources.Frame.TallyMVColor[parent.SelectedMVSuite].Calc[(int)CalculationLogic.PreviewMeSendLogic].CalculationContrib;

            if (property.Property != null)
            {
                this.IsChecked = Convert.ToBoolean(property.Property);
            }
        }

        void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Suite4Name"))
            {
                // For example, suite name "B" gives the label "B", a line break, then the device
                // type.
                Name = string.Format("{0}\r\n{1}", parent.Suite4Name, DeviceType);
            }
        }
    }
}
