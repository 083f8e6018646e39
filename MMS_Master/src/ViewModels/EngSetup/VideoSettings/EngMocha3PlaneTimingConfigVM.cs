/*
 * Mirrors three system-config properties for three-plane timing (frame delay, identifier and mode)
 * into bindable properties, and writes mode and identifier back through setter methods.
 * Construction builds a knob panel, sets its range and step, loads the current frame delay and
 * then subscribes to change events on the three config properties. Each event re-reads only the
 * matching property, and a mode change also refreshes the identifier tip. One shared instance is
 * created lazily under a lock, and CleanUp detaches the handlers again.
 */
using System;
using System.ComponentModel;
using System.Windows;

using Devices;
using LogNut;
using MMS_Master.Pages;
using MMS_Master.Pages.EngSetup.EngVideoSetting;
using MMS_Master.CustomControls;
using UIShared.ViewModel;
using MMS_Master.Pages.EngSetup;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    /// <summary>
    /// ViewModel for the MASTER_ENG_MOCHA_3_PLANE_TIMING_CONFIG page.
    /// </summary>
    public class EngMocha3PlaneTimingConfigVM : PageModelBase
    {
        /// <summary>
        /// Guards the lazy creation in Instance so two threads reading it at once cannot each build
        /// an instance and each subscribe their own handlers.
        /// </summary>
        private static readonly object padlock = new object();
        private static EngMocha3PlaneTimingConfigVM _instance = null;

        private bool isChecked = false;
        private short threePlaneMode;
        private string identifier = string.Empty;
        private Object identifierTip;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EngMocha3PlaneTimingConfigVM"/> class.
        /// </summary>
        public EngMocha3PlaneTimingConfigVM()
        {
            // The constructor is public, so an instance built here beside the shared one
            // subscribes its own set of handlers.
            Initialize();
        }

        /// <summary>
        /// Gets instance of EngMocha3PlaneTimingConfigVM.
        /// </summary>
        public static EngMocha3PlaneTimingConfigVM Instance
        {
            get
            {
                lock (padlock)
                {
                    // The instance is built on first read, and every later read returns that same
                    // object.
                    return _instance ?? (_instance = new EngMocha3PlaneTimingConfigVM());
                }
            }
        } //Instance

        #region Knob Setup

        /// <summary>
        /// Holds the knob's range, step, enabled flag and visibility, plus a displayed Value
        /// derived from Prop by UpdateValue.
        /// </summary>
        public class KnobBaseModel : ModelBase
        {
            #region Fields
            private IProperty prop = null;
            private bool isEnabled;
            private Object knobValue;
            private System.Windows.Visibility visibility = System.Windows.Visibility.Collapsed;

            #endregion
            //
            // Special knob stuff.
            //

            #region Properties
            public double ValueMax
            {
                get { return valueMax; }
                set
                {
                    // Notifications are raised only when the value actually changes, and the other
                    // knob setters follow the same pattern.
                    if (valueMax != value)
                    {
                        valueMax = value;
                        OnPropertyChanged("ValueMax");
                    }
                }
            }

            public double ValueMin
            {
                get { return valueMin; }
                set
                {
                    if (valueMin != value)
                    {
                        valueMin = value;
                        OnPropertyChanged("ValueMin");
                    }
                }
            }

            // Amount each click will increment.
            public double Interval
            {
                get { return interval; }
                set
                {
                    if (interval != value)
                    {
                        interval = value;
                        OnPropertyChanged("Interval");
                    }
                }
            }

            // Current implementation is for changeable numeric only.
            public IProperty Prop
            {
                get { return prop; }
                set
                {
                    // This setter has no equality check, so assigning the same property object
                    // again still re-reads and reformats the value. UpdateFrameDelay relies on
                    // this on every frame-delay change.
                    prop = value;
                    OnPropertyChanged("Prop");
                    UpdateValue();
                }
            }

            public Object Value
            {
                get { return knobValue; }
                set
                {
                    // Value is an object, so this comparison is by reference. Each freshly boxed
                    // result from UpdateValue counts as a change even when the number is equal.
                    if (knobValue != value)
                    {
                        knobValue = value;
                        OnPropertyChanged("Value");
                    }
                }
            }

            public bool IsEnabled
            {
                get { return isEnabled; }
                set
                {
                    if (isEnabled != value)
                    {
                        isEnabled = value;
                        OnPropertyChanged("IsEnabled");
                    }
                }
            }

            public System.Windows.Visibility Visibility
            {
                get { return visibility; }
                set
                {
                    if (visibility != value)
                    {
                        visibility = value;
                        OnPropertyChanged("Visibility");
                    }
                }
            }
            #endregion

            private double valueMax;
            private double valueMin;
            private double interval;

            public void UpdateValue()
            {
                // Converts the raw config value and scales it down by 1000, rounding to two
                // decimals; for example, 1234 becomes 1.234 and then 1.23.
                double val = Convert.ToDouble(Prop.Property);
                Value = Math.Round(val / 1000.0, 2);
            }
        } //KnobBaseModel

        public class KnobPanelModel : ModelBase
        {
            #region Fields
            private EngMocha3PlaneTimingConfigVM parent;
            #endregion

            #region Properties
            public KnobBaseModel Knob { get; private set; }   // Base model of single or only knob.
            #endregion

            #region Constructor
            public KnobPanelModel(EngMocha3PlaneTimingConfigVM parent)
            {
                this.parent = parent;

                // The knob is created once here; the outer view model only reconfigures it and
                // never replaces it.
                Knob = new KnobBaseModel();
            }
            #endregion
        }

        #endregion

        #region Properties
        public KnobPanelModel KnobPanel { get; private set; }
        
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }

            set
            {
                // Returning early avoids raising a notification when the value is unchanged.
                if (isChecked == value) return;

                isChecked = value;

                OnPropertyChanged("IsChecked");
            }
        }

        public string Identifier
        {
            get
            {
                return identifier;
            }

            set
            {
                if (identifier != value)
                {
                    identifier = value;
                    OnPropertyChanged("Identifier");
                }
            }
        }

        public short ThreePlaneMode
        {
            get
            {
                return threePlaneMode;
            }
            set
            {
                if (threePlaneMode != value)
                {
                    threePlaneMode = value;
                    OnPropertyChanged("ThreePlaneMode");
                }
            }
        }

        public object IdentifierTip
        {
            get { return identifierTip; }
            set
            {
                if (identifierTip != value)
                {
                    identifierTip = value;
                    OnPropertyChanged("IdentifierTip");
                }
            }
        }


        #endregion

        private void Initialize()
        {
            KnobControls = new MMS_Knob_Control[1];
            MasterKnobControl = null;

            // KnobPanel must exist before SetKnobDisplay, which writes to its knob and reads the
            // frame delay.
            KnobPanel = new KnobPanelModel(this);

            // Only the frame delay is loaded here. Mode, Identifier and IdentifierTip keep their
            // defaults until a change event arrives or UpdateMode or UpdateIdentifier is called.
            SetKnobDisplay();
            Subscribe();
        }

        public void CleanUp()
        {
            Unsubscribe();
        }

        public override void Subscribe()
        {
            // An exception from a cast or a missing config object is logged and swallowed. Any
            // handlers attached before the failure stay attached, and base.Subscribe is skipped.
            try
            {
                ((INotifyPropertyChanged)SystemResources.Frame.SystemConfig.ThreePlaneFrameDelay).PropertyChanged += OnFrameDelayPropertyChanged; ;
                ((INotifyPropertyChanged)SystemResources.Frame.SystemConfig.ThreePlaneIdentifier).PropertyChanged += OnIdentifierPropertyChanged;
                ((INotifyPropertyChanged)SystemResources.Frame.SystemConfig.ThreePlaneMode).PropertyChanged += OnModePropertyChanged;
                base.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        } //Subscribe
        /// <summary>
        /// Unlike Subscribe, nothing here is caught, so a failure reaches the caller of CleanUp.
        /// </summary>
        public override void Unsubscribe()
        {
            ((INotifyPropertyChanged)SystemResources.Frame.SystemConfig.ThreePlaneFrameDelay).PropertyChanged -= OnFrameDelayPropertyChanged; ;
            ((INotifyPropertyChanged)SystemResources.Frame.SystemConfig.ThreePlaneIdentifier).PropertyChanged -= OnIdentifierPropertyChanged;
            ((INotifyPropertyChanged)SystemResources.Frame.SystemConfig.ThreePlaneMode).PropertyChanged -= OnModePropertyChanged;
            base.Unsubscribe();
        }

        /// <summary>
        /// None of these handlers checks the property name, so any notification from a source
        /// triggers a full re-read of that one property.
        /// </summary>
        private void OnFrameDelayPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFrameDelay();
        }
        private void OnIdentifierPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateIdentifier();
        }
        private void OnModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateMode();
        }

        public void UpdateMode()
        {
            IProperty prop = SystemResources.Frame.SystemConfig.ThreePlaneMode;
            // A missing config property leaves the current mode and tip unchanged.
            if (prop != null)
            {
                // Unboxing with a cast needs the stored value to be exactly a short; a boxed int
                // or any other type throws InvalidCastException.
                ThreePlaneMode = (short)prop.Property;
                // The tip depends only on the mode, so it is refreshed only here after the mode is
                // read.
                UpdateTips();
            }
        }

        public void UpdateIdentifier()
        {
            IProperty prop = SystemResources.Frame.SystemConfig.ThreePlaneIdentifier;
            if (prop != null)
            {
                // The identifier is kept as text whatever type the config stores.
                Identifier = prop.Property.ToString();
            }
        }

        public void UpdateFrameDelay()
        {
            IProperty prop = SystemResources.Frame.SystemConfig.ThreePlaneFrameDelay;
            // This checks the stored value rather than the property object. Assigning the property
            // to the knob runs UpdateValue, which converts that value.
            if (prop.Property != null)
            {
                KnobPanel.Knob.Prop = prop;
            }
        }

        public void SetModeValue(short mode)
        {
            // Writes go only to the config. The bindable properties catch up through the change
            // handlers, not directly from here.
            SystemResources.Frame.SystemConfig.ThreePlaneMode.Property = mode;
        }
        public void SetIdentifierValue(string id)
        {
            SystemResources.Frame.SystemConfig.ThreePlaneIdentifier.Property = id;
        }

        public void UpdateTips()
        {
            // Modes 0 and 1 clear the tip and mode 2 shows the button tip. Any other value leaves
            // the previous tip in place.
            switch (ThreePlaneMode)
            {
                case 0 :
                case 1 :
                    IdentifierTip = null;
                    break;
                case 2 :
                    IdentifierTip = Mocha3PlaneTimingConfig.IdentifierButtonTip;
                    break;
            }
        }

        //
        // Special knob stuff.
        //
        private void SetKnobDisplay()
        {
            KnobPanel.Knob.IsEnabled = true;

            // A step of 0.01 matches the two-decimal rounding in UpdateValue, so each knob click
            // moves by one displayed unit within 0 to 60.
            KnobPanel.Knob.ValueMax = 60.0;
            KnobPanel.Knob.ValueMin = 0.0;
            KnobPanel.Knob.Interval = 0.01;
            KnobPanel.Knob.Visibility = System.Windows.Visibility.Visible;

            // The current delay is loaded after the range is set, so the first displayed value
            // already has limits to sit within.
            UpdateFrameDelay();
        }

    }
}
