/*
 * Bindable state objects for the defocus page: knobs, a knob panel, path tabs and path-control
 * toggles. Each raises PropertyChanged through ModelBase when a bound property changes, and each
 * holds the eDPMDefocus_ViewModel passed at construction. The panel creates four knobs that share
 * that parent and listens to the parent's PropertyChanged, switching itself on when MasterParam
 * changes. Most setters compare with the stored value first, so writing an equal value again
 * raises no notification.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using UIShared.ViewModel;
using Devices;
using CplClient;
namespace MMS_Master.Pages.eDPM.EDPM.Defocus
{
    /// <summary>
    /// One knob: its property, title, current value, range and step, plus enabled, visible and
    /// restart flags. A new knob starts collapsed and not restarting.
    /// </summary>
    public class eDPMKnobBaseModel:ModelBase
    {
        Visibility visibility = Visibility.Collapsed;
        bool isValueRestart = false;
        eDPMDefocus_ViewModel parent;

        IProperty prop;
        public IProperty Prop
        {
            get
            {
                return this.prop;
            }

            set
            {
                // Unlike the other setters, this one raises PropertyChanged on every write, even
                // when the same property is assigned again.
                this.prop = value;
                OnPropertyChanged("Prop");
            }
        }

        string title;
        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                if (this.title != value)
                {
                    this.title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        object knobValue;
        public object Value
        {
            get
            {
                return this.knobValue;
            }
            set
            {
                // Value is typed object, so != compares references. Two separately boxed copies of
                // the same number count as different and still raise Value, while the same
                // reference or two nulls do not.
                if (this.knobValue != value)
                {
                    this.knobValue = value;
                    OnPropertyChanged("Value");
                }
            }
        }

        bool isEnabled;
        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        double valueMax;
        public double ValueMax
        {
            get
            {
                return this.valueMax;
            }
            set
            {
                // Exact double comparison. Because NaN never equals itself, assigning NaN raises
                // ValueMax on every write; ValueMin and Interval behave the same way.
                if (this.valueMax != value)
                {
                    this.valueMax = value;
                    OnPropertyChanged("ValueMax");
                }
            }
        }

        double valueMin;
        public double ValueMin
        {
            get
            {
                return this.valueMin;
            }
            set
            {
                if (this.valueMin != value)
                {
                    this.valueMin = value;
                    OnPropertyChanged("ValueMin");
                }
            }
        }

        double interval;
        public double Interval
        {
            get
            {
                return this.interval;
            }
            set
            {
                if (this.interval != value)
                {
                    this.interval = value;
                    OnPropertyChanged("Interval");
                }
            }
        }

        public Visibility Visibility
        {
            get
            {
                return this.visibility;
            }
            set
            {
                if (this.visibility != value)
                {
                    this.visibility = value;
                    OnPropertyChanged("Visibility");
                }
            }
        }

        public bool IsValueRestart
        {
            get
            {
                return this.isValueRestart;
            }
            set
            {
                if (this.isValueRestart != value)
                {
                    this.isValueRestart = value;
                    OnPropertyChanged("IsValueRestart");
                }
            }
        }

        public eDPMKnobBaseModel(eDPMDefocus_ViewModel parent) : base()
        {
            this.parent = parent;
        }


        /// <summary>
        /// Turns a Percent into a Float fraction by dividing by 100, so 50 percent gives 0.5 and
        /// 150 gives 1.5 with no clamping. Any other input, including null, yields 0.
        /// </summary>
        private Float GetFloatValue(object value)
        {
            Float result = (Float)0f;
            if (value is Percent)
            {
                Percent perValue = (Percent)value;
                Float _value = new Float((double)perValue / 100.0);
                result = _value;
            }
            return result;
        }
    }


    /// <summary>
    /// Groups four knobs for one panel and enables itself once the parent reports a MasterParam
    /// change. Its Visibility starts at the enum default, Visible, whereas a knob starts Collapsed.
    /// </summary>
    public class eDPMKnobPanelModel : ModelBase
    {
        bool isEnabled;
        Visibility visibility;
        /// <summary>
        /// Filled once in the constructor. Callers can change the list's items but cannot replace
        /// the list, and neither raises a notification.
        /// </summary>
        public List<eDPMKnobBaseModel> Knobs
        {
            get;
            private set;
        }

        private eDPMDefocus_ViewModel parent;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public Visibility Visibility
        {
            get
            {
                return this.visibility;
            }
            set
            {
                if (this.visibility != value)
                {
                    this.visibility = value;
                    OnPropertyChanged("Visibility");
                }
            }
        }

        public eDPMKnobPanelModel(eDPMDefocus_ViewModel parent)
        {
            this.parent = parent;
            Knobs = new List<eDPMKnobBaseModel>()
            {
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent),
                new eDPMKnobBaseModel(parent)
            };
            // The handler is private and never detached in this class, so the parent keeps this
            // panel reachable for as long as the parent lives.
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only MasterParam matters here, and it only ever turns the panel on. Other property
            // names are ignored, and nothing in this class sets IsEnabled back to false.
            if (e.PropertyName.Equals("MasterParam"))
            {
                IsEnabled = true;
            }
        }
    }
    /// <summary>
    /// A named tab. The name is assigned through the property, so construction raises Name, and
    /// IsEnabled starts false.
    /// </summary>
    public class eDPMPathTabModel : ModelBase
    {
        string name;
        bool isEnabled;
        private eDPMDefocus_ViewModel parent;
        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public string Name
        {
            get { return name; }
            set 
            {
                if (this.name != value)
                {
                    this.name = value;
                    OnPropertyChanged("Name"); 
                }
            }
        }

        public eDPMPathTabModel(string name, eDPMDefocus_ViewModel parent):base()
        {
            this.parent = parent;
            Name = name;
        }
    }

    /// <summary>
    /// A checkable toggle tied to one feature type. Type is fixed at construction, while IsChecked
    /// starts false and notifies on change.
    /// </summary>
    public class eDPMPathControlModel : ModelBase
    {
        bool isChecked;
        public MMS_Master.Pages.Shared.iDPMFrFeature Type { get; private set; }
        private eDPMDefocus_ViewModel parent;

        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public eDPMPathControlModel(MMS_Master.Pages.Shared.iDPMFrFeature type, eDPMDefocus_ViewModel parent)
        {
            this.Type = type;
            this.parent = parent;
        }
    }
}
