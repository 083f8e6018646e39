/*
 * View model state for the YUV correction panel of an aux bus. Each of seven parameters (luminance
 * gain, black level, chroma gain, Cb and Cr gain, and Cr and Cb offset) has four parts: display
 * text, a number, an untyped raw value and its DeviceProperty. Two flags choose between the proc
 * amp gain and colour views, another marks processing as on, and two Visibility values drive the
 * radial and linear UNCAL indicators. Nothing here converts between the four parts or talks to a
 * device; each setter stores its value and notifies when it differs.
 */
using System.Diagnostics;
using System.Windows;
using Devices.CplParameters;
using UIShared.ViewModel;


namespace MMS_Master.Pages
{
    public class YUVCorrectionModel : ModelBase
    {
        private readonly SourceOpsAuxBus_ViewModel parent;
        /// <summary>
        /// The gain view starts selected and the colour view does not. The two flags are
        /// independent, so setting one does not clear the other.
        /// </summary>
        private bool isProcAmpGain = true;
        private bool isProcAmpColor = false;
        /// <summary>
        /// Both visibilities start as Visibility.Visible, the enum's default, until they are
        /// assigned.
        /// </summary>
        private Visibility radialUNCALVisibility;
        private Visibility linearUNCALVisibility;
        /// <summary>
        /// Starts false, unlike the gain view flag, which starts true.
        /// </summary>
        private bool isProcOn;

        private string lumGainDisplay;
        /// <summary>
        /// Every number starts at 0.0; the text, raw value and DeviceProperty fields start null.
        /// </summary>
        private double lumGainDouble = 0.0;
        private object lumGainValue;
        private DeviceProperty lumGainProperty;

        private string blackLevelDisplay;
        private double blackLevelDouble = 0.0;
        private object blackLevelValue;
        private DeviceProperty blackLevelProperty;

        private string chromaGainDisplay;
        private double chromaGainDouble = 0.0;
        private object chromaGainValue;
        private DeviceProperty chromaGainProperty;

        private string cbGainDisplay;
        private double cbGainDouble = 0.0;
        private object cbGainValue;
        private DeviceProperty cbGainProperty;

        private string crGainDisplay;
        private double crGainDouble = 0.0;
        private object crGainValue;
        private DeviceProperty crGainProperty;

        private string crOffsetDisplay;
        private double crOffsetDouble = 0.0;
        private object crOffsetValue;
        private DeviceProperty crOffsetProperty;

        private string cbOffsetDisplay;
        private double cbOffsetDouble = 0.0;
        private object cbOffsetValue;
        private DeviceProperty cbOffsetProperty;

        /// <summary>
        /// Only stores the parent. No parameter is loaded here, so every text, raw value and
        /// DeviceProperty reads null until it is assigned.
        /// </summary>
        public YUVCorrectionModel(SourceOpsAuxBus_ViewModel parent)
        {
            Debug.Assert(parent != null, "Invalid YUVCorrectionModel parent");
            this.parent = parent;
        }

        public Visibility RadialUNCALVisibility
        {
            get => this.radialUNCALVisibility;
            set
            {
                // Enum values are compared, so a change between Hidden and Collapsed also
                // notifies.
                if (this.radialUNCALVisibility != value)
                {
                    this.radialUNCALVisibility = value;
                    this.OnPropertyChanged("RadialUNCALVisibility");
                }
            }
        }

        public Visibility LinearUNCALVisibility
        {
            get => this.linearUNCALVisibility;
            set
            {
                if (this.linearUNCALVisibility != value)
                {
                    this.linearUNCALVisibility = value;
                    this.OnPropertyChanged("LinearUNCALVisibility");
                }
            }
        }

        public bool IsProcAmpGain
        {
            get => this.isProcAmpGain;
            set
            {
                // Notifies only on a real change, so a two-way binding that writes back the same
                // value raises nothing.
                if (this.isProcAmpGain != value)
                {
                    this.isProcAmpGain = value;
                    this.OnPropertyChanged("IsProcAmpGain");
                }
            }
        }

        public bool IsProcAmpColor
        {
            get => this.isProcAmpColor;
            set
            {
                if (this.isProcAmpColor != value)
                {
                    this.isProcAmpColor = value;
                    this.OnPropertyChanged("IsProcAmpColor");
                }
            }
        }

        public bool IsProcOn
        {
            get => this.isProcOn;
            set
            {
                if (this.isProcOn != value)
                {
                    this.isProcOn = value;
                    this.OnPropertyChanged("IsProcOn");
                }
            }
        }

        // Gain properties
        public string LumGainDisplay
        {
            get => this.lumGainDisplay;
            set
            {
                // Strings compare by content, so an equal string built elsewhere does not notify.
                if (this.lumGainDisplay != value)
                {
                    this.lumGainDisplay = value;
                    this.OnPropertyChanged("LumGainDisplay");
                }
            }
        }

        public double LumGainDouble
        {
            get => this.lumGainDouble;
            set
            {
                // Doubles are compared exactly: setting 1.0 and then 1.0000001 counts as a change.
                if (this.lumGainDouble != value)
                {
                    this.lumGainDouble = value;
                    this.OnPropertyChanged("LumGainDouble");
                }
            }
        }

        public object LumGainValue
        {
            get => this.lumGainValue;
            set
            {
                // The raw values are objects, so != compares references. Setting a boxed 5 and
                // then another boxed 5 notifies twice, while reassigning the very same object does
                // not.
                if (this.lumGainValue != value)
                {
                    this.lumGainValue = value;
                    this.OnPropertyChanged("LumGainValue");
                }
            }
        }

        public DeviceProperty LumGainProperty
        {
            get => this.lumGainProperty;
            set
            {
                // Uses DeviceProperty's == operator, which is reference comparison unless that
                // type defines its own, so assigning the same instance again raises nothing.
                if (this.lumGainProperty != value)
                {
                    this.lumGainProperty = value;
                    this.OnPropertyChanged("LumGainProperty");
                }
            }
        }

        /// <summary>
        /// Black level follows the same four-part pattern as luminance gain, and each part notifies
        /// under its own name.
        /// </summary>
        public string BlackLevelDisplay
        {
            get => this.blackLevelDisplay;
            set
            {
                if (this.blackLevelDisplay != value)
                {
                    this.blackLevelDisplay = value;
                    this.OnPropertyChanged("BlackLevelDisplay");
                }
            }
        }

        public double BlackLevelDouble
        {
            get => this.blackLevelDouble;
            set
            {
                if (this.blackLevelDouble != value)
                {
                    this.blackLevelDouble = value;
                    this.OnPropertyChanged("BlackLevelDouble");
                }
            }
        }

        public object BlackLevelValue
        {
            get => this.blackLevelValue;
            set
            {
                // The same reference rule as for LumGainValue applies to this boxed value.
                if (this.blackLevelValue != value)
                {
                    this.blackLevelValue = value;
                    this.OnPropertyChanged("BlackLevelValue");
                }
            }
        }

        public DeviceProperty BlackLevelProperty
        {
            get => this.blackLevelProperty;
            set
            {
                if (this.blackLevelProperty != value)
                {
                    this.blackLevelProperty = value;
                    this.OnPropertyChanged("BlackLevelProperty");
                }
            }
        }

        /// <summary>
        /// Changing ChromaGainDouble does not touch ChromaGainDisplay or ChromaGainValue, so update
        /// all of them together to keep them in step.
        /// </summary>
        public string ChromaGainDisplay
        {
            get => this.chromaGainDisplay;
            set
            {
                if (this.chromaGainDisplay != value)
                {
                    this.chromaGainDisplay = value;
                    this.OnPropertyChanged("ChromaGainDisplay");
                }
            }
        }

        public double ChromaGainDouble
        {
            get => this.chromaGainDouble;
            set
            {
                if (this.chromaGainDouble != value)
                {
                    this.chromaGainDouble = value;
                    this.OnPropertyChanged("ChromaGainDouble");
                }
            }
        }

        public object ChromaGainValue
        {
            get => this.chromaGainValue;
            set
            {
                if (this.chromaGainValue != value)
                {
                    this.chromaGainValue = value;
                    this.OnPropertyChanged("ChromaGainValue");
                }
            }
        }

        public DeviceProperty ChromaGainProperty
        {
            get => this.chromaGainProperty;
            set
            {
                if (this.chromaGainProperty != value)
                {
                    this.chromaGainProperty = value;
                    this.OnPropertyChanged("ChromaGainProperty");
                }
            }
        }

        /// <summary>
        /// Cb and Cr gain use separate fields, so each can be set without affecting the other.
        /// </summary>
        public string CbGainDisplay
        {
            get => this.cbGainDisplay;
            set
            {
                if (this.cbGainDisplay != value)
                {
                    this.cbGainDisplay = value;
                    this.OnPropertyChanged("CbGainDisplay");
                }
            }
        }

        public double CbGainDouble
        {
            get => this.cbGainDouble;
            set
            {
                if (this.cbGainDouble != value)
                {
                    this.cbGainDouble = value;
                    this.OnPropertyChanged("CbGainDouble");
                }
            }
        }

        public object CbGainValue
        {
            get => this.cbGainValue;
            set
            {
                if (this.cbGainValue != value)
                {
                    this.cbGainValue = value;
                    this.OnPropertyChanged("CbGainValue");
                }
            }
        }

        public DeviceProperty CbGainProperty
        {
            get => this.cbGainProperty;
            set
            {
                if (this.cbGainProperty != value)
                {
                    this.cbGainProperty = value;
                    this.OnPropertyChanged("CbGainProperty");
                }
            }
        }

        /// <summary>
        /// Apart from CrGainDouble, which starts at 0.0, every Cr gain part starts null.
        /// </summary>
        public string CrGainDisplay
        {
            get => this.crGainDisplay;
            set
            {
                if (this.crGainDisplay != value)
                {
                    this.crGainDisplay = value;
                    this.OnPropertyChanged("CrGainDisplay");
                }
            }
        }

        public double CrGainDouble
        {
            get => this.crGainDouble;
            set
            {
                if (this.crGainDouble != value)
                {
                    this.crGainDouble = value;
                    this.OnPropertyChanged("CrGainDouble");
                }
            }
        }

        public object CrGainValue
        {
            get => this.crGainValue;
            set
            {
                if (this.crGainValue != value)
                {
                    this.crGainValue = value;
                    this.OnPropertyChanged("CrGainValue");
                }
            }
        }

        public DeviceProperty CrGainProperty
        {
            get => this.crGainProperty;
            set
            {
                if (this.crGainProperty != value)
                {
                    this.crGainProperty = value;
                    this.OnPropertyChanged("CrGainProperty");
                }
            }
        }

        // Offset properties
        public string CrOffsetDisplay
        {
            // The offset parameters mirror the gain ones, Cr before Cb, and their numbers also
            // start at 0.0.
            get => this.crOffsetDisplay;
            set
            {
                if (this.crOffsetDisplay != value)
                {
                    this.crOffsetDisplay = value;
                    this.OnPropertyChanged("CrOffsetDisplay");
                }
            }
        }

        public double CrOffsetDouble
        {
            get => this.crOffsetDouble;
            set
            {
                if (this.crOffsetDouble != value)
                {
                    this.crOffsetDouble = value;
                    this.OnPropertyChanged("CrOffsetDouble");
                }
            }
        }

        public object CrOffsetValue
        {
            get => this.crOffsetValue;
            set
            {
                if (this.crOffsetValue != value)
                {
                    this.crOffsetValue = value;
                    this.OnPropertyChanged("CrOffsetValue");
                }
            }
        }

        public DeviceProperty CrOffsetProperty
        {
            get => this.crOffsetProperty;
            set
            {
                if (this.crOffsetProperty != value)
                {
                    this.crOffsetProperty = value;
                    this.OnPropertyChanged("CrOffsetProperty");
                }
            }
        }

        public string CbOffsetDisplay
        {
            get => this.cbOffsetDisplay;
            set
            {
                if (this.cbOffsetDisplay != value)
                {
                    // The notification names are literal strings that must match the property
                    // names exactly, or bound views will not update.
                    this.cbOffsetDisplay = value;
                    this.OnPropertyChanged("CbOffsetDisplay");
                }
            }
        }

        public double CbOffsetDouble
        {
            get => this.cbOffsetDouble;
            set
            {
                if (this.cbOffsetDouble != value)
                {
                    this.cbOffsetDouble = value;
                    this.OnPropertyChanged("CbOffsetDouble");
                }
            }
        }

        public object CbOffsetValue
        {
            get => this.cbOffsetValue;
            set
            {
                // A raw value is again compared by reference, not by numeric content.
                if (this.cbOffsetValue != value)
                {
                    this.cbOffsetValue = value;
                    this.OnPropertyChanged("CbOffsetValue");
                }
            }
        }

        public DeviceProperty CbOffsetProperty
        {
            get => this.cbOffsetProperty;
            set
            {
                // Like the other DeviceProperty slots, this one accepts null, and each real change
                // is announced as CbOffsetProperty.
                if (this.cbOffsetProperty != value)
                {
                    this.cbOffsetProperty = value;
                    this.OnPropertyChanged("CbOffsetProperty");
                }
            }
        }
    }
}
