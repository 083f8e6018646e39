/*
 * Bindable view-model pieces for the transform page. Each property writes its field and raises a
 * change notification only when the value actually changes. Parameter groups (subscribed by their
 * subclasses) and spin-axis buttons listen to the shared parent view model. When its MasterParam
 * or SpinAxisType changes, they recompute their checked state, and the newly checked group
 * rewrites the shared knob models and the path-area tab name. Knob, tab and check-box models are
 * passive holders that other code fills in. Every model keeps the same parent, through which the
 * master key and its state are reached.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Devices;
using MMS_Master.Pages.Shared;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Transform
{
    /// <summary>
    /// One parameter group of the transform page (a row of up to three values). The group whose
    /// Type equals parent.MasterParam is checked and drives the knobs.
    /// </summary>
    public abstract class iDPMParamModel : ModelBase
    {
        /// <summary>
        /// Shared parent view model, set by each subclass constructor; IsUpdateValid and
        /// OnParentPropertyChanged dereference it, so it must be assigned before either can run.
        /// </summary>
        protected iDPMTranform_ViewModel parent;
        private string name, field1, field2, field3, value1, value2, value3;
        private bool isChecked, isEnabled;
        private Visibility isVisible = Visibility.Visible;

        public abstract iDPMFrFeature Type { get; }
        /// <summary>
        /// Update refreshes Value1 to Value3 from the device; the three virtual hooks below do
        /// nothing by default, so a subclass overrides only the ones it needs.
        /// </summary>
        public abstract void Update();
        public virtual void UpdateDisplay() { }
        public virtual void UpdateKnobDisplay() { }
        public virtual void UpdateKnobProperty() { }

        public string Name
        {
            get { return name; }
            // Every setter in these models follows one pattern: the field is written and
            // PropertyChanged raised only if the new value differs, so assigning an equal value
            // causes no view refresh. For strings, null and empty string count as different
            // values.
            set { if (name != value) { name = value; OnPropertyChanged("Name"); } }
        }
        public string Field1
        {
            get { return field1; }
            set { if (field1 != value) { field1 = value; OnPropertyChanged("Field1"); } }
        }
        public string Field2
        {
            get { return field2; }
            set { if (field2 != value) { field2 = value; OnPropertyChanged("Field2"); } }
        }
        public string Field3
        {
            get { return field3; }
            set { if (field3 != value) { field3 = value; OnPropertyChanged("Field3"); } }
        }
        public string Value1
        {
            get { return value1; }
            set { if (value1 != value) { value1 = value; OnPropertyChanged("Value1"); } }
        }
        public string Value2
        {
            get { return value2; }
            set { if (value2 != value) { value2 = value; OnPropertyChanged("Value2"); } }
        }
        public string Value3
        {
            get { return value3; }
            set { if (value3 != value) { value3 = value; OnPropertyChanged("Value3"); } }
        }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }
        public Visibility IsVisible
        {
            get { return isVisible; }
            set { if (isVisible != value) { isVisible = value; OnPropertyChanged("IsVisible"); } }
        }

        /// <summary>
        /// False until the parent has a master key; subclasses return early on it before touching
        /// MasterKey.State, leaving the current values in place.
        /// </summary>
        protected bool IsUpdateValid
        {
            get { return (parent.MasterKey != null); }
        }

        /// <summary>
        /// A null property value gives null.
        /// </summary>
        public string GetValueFromProperty(IProperty prop)
        {
            // Also null when prop itself is null; otherwise the result is the property object's
            // ToString, so formatting is whatever that type produces.
            string val = null;
            if (prop != null && prop.Property != null)
            {
                val = prop.Property.ToString();
            }
            return val;
        }

        /// <summary>
        /// IsChecked follows parent.MasterParam; the display and knobs are then refreshed, which
        /// only the checked group acts on.
        /// </summary>
        protected void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // IsChecked is assigned before the refresh calls because the overrides test it;
            // reversing the order would make each group act on its previous checked state.
            if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == Type);
                UpdateDisplay();
                UpdateKnobDisplay();
            }
        }
    }

    /// <summary>
    /// A check box or button of the transform page, stored in FeatureList under its Type.
    /// </summary>
    public class iDPMCheckBoxModel : ModelBase
    {
        private iDPMTranform_ViewModel parent;
        private bool isChecked;
        /// <summary>
        /// Starts enabled by default; the parameter groups instead set IsEnabled in their
        /// constructors.
        /// </summary>
        private bool isEnabled = true;
        private Visibility isVisible = Visibility.Visible;

        /// <summary>
        /// Name and Type are fixed at construction. This model does not subscribe to the parent, so
        /// IsChecked is set from outside, for example by CurveModel.Update through FeatureList.
        /// </summary>
        public string Name { get; private set; }
        public iDPMFrFeature Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { if (isEnabled != value) { isEnabled = value; OnPropertyChanged("IsEnabled"); } }
        }
        public Visibility IsVisible
        {
            get { return isVisible; }
            set { if (isVisible != value) { isVisible = value; OnPropertyChanged("IsVisible"); } }
        }

        public iDPMCheckBoxModel(string name, iDPMFrFeature type, iDPMTranform_ViewModel parent)
        {
            Name = name;
            Type = type;
            this.parent = parent;
        }
    }

    /// <summary>
    /// One spin-axis button; checked while it is the parent's SpinAxisType.
    /// </summary>
    public class iDPMSpinAxisModel : ModelBase
    {
        private iDPMTranform_ViewModel parent;
        private bool isChecked;

        public string Name { get; private set; }
        public iDPMSpinAxis Type { get; private set; }
        public bool IsChecked
        {
            get { return isChecked; }
            set { if (isChecked != value) { isChecked = value; OnPropertyChanged("IsChecked"); } }
        }

        /// <summary>
        /// Subscribes to the parent; IsChecked stays false until the parent next raises
        /// SpinAxisType, even if this axis is already the current one.
        /// </summary>
        public iDPMSpinAxisModel(string name, iDPMSpinAxis type, iDPMTranform_ViewModel parent)
        {
            Name = name;
            Type = type;
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SpinAxisType"))
            {
                IsChecked = (parent.SpinAxisType == Type);
            }
        }
    }

    /// <summary>
    /// Display state of one knob: title, range, step, bound device property and visibility.
    /// </summary>
    public class iDPMKnobModel : ModelBase
    {
        private iDPMTranform_ViewModel parent;
        private string title;
        /// <summary>
        /// Range and step are set by the checked parameter group: step 0.1 with an effectively
        /// unbounded range for transform values, and step 1 with -9.99 to 9.99 for curve values.
        /// </summary>
        private double valueMax, valueMin, interval;
        private IProperty prop;
        private bool isValueRestart;
        private Visibility isVisible = Visibility.Visible;

        public string Title
        {
            get { return title; }
            set { if (title != value) { title = value; OnPropertyChanged("Title"); } }
        }
        public double ValueMax
        {
            get { return valueMax; }
            set { if (valueMax != value) { valueMax = value; OnPropertyChanged("ValueMax"); } }
        }
        public double ValueMin
        {
            get { return valueMin; }
            set { if (valueMin != value) { valueMin = value; OnPropertyChanged("ValueMin"); } }
        }
        public double Interval
        {
            get { return interval; }
            set { if (interval != value) { interval = value; OnPropertyChanged("Interval"); } }
        }
        public bool IsValueRestart
        {
            get { return isValueRestart; }
            set { if (isValueRestart != value) { isValueRestart = value; OnPropertyChanged("IsValueRestart"); } }
        }
        /// <summary>
        /// Raised on every set, so rebinding the same property still notifies the view.
        /// </summary>
        public IProperty Prop
        {
            get { return prop; }
            set { prop = value; OnPropertyChanged("Prop"); }
        }
        public Visibility IsVisible
        {
            get { return isVisible; }
            set { if (isVisible != value) { isVisible = value; OnPropertyChanged("IsVisible"); } }
        }

        public iDPMKnobModel(iDPMTranform_ViewModel parent)
        {
            this.parent = parent;
        }
    }

    /// <summary>
    /// One of the two path-area tabs (clears/enables, and the adjusted parameter's path).
    /// </summary>
    public class iDPMTabModel : ModelBase
    {
        private iDPMTranform_ViewModel parent;
        private string name;
        /// <summary>
        /// Left at the default Visibility value, which is Visible, since the constructor never
        /// assigns it.
        /// </summary>
        private Visibility isVisible;

        public string Name
        {
            get { return name; }
            set { if (name != value) { name = value; OnPropertyChanged("Name"); } }
        }
        public Visibility IsVisible
        {
            get { return isVisible; }
            set { if (isVisible != value) { isVisible = value; OnPropertyChanged("IsVisible"); } }
        }

        public iDPMTabModel(string name, iDPMTranform_ViewModel parent)
        {
            this.parent = parent;
            // Writes the field directly, so no PropertyChanged is raised for the initial name;
            // later names go through the setter, as the parameter groups do for the second tab.
            this.name = name;
        }
    }
}
