/*
 * Holds the YUV proc amp state shown for an aux bus source: an on flag, gain and colour panel
 * flags, two uncalibrated-indicator visibilities, and seven adjustments (luminance gain, black
 * level, chroma gain, Cb and Cr gain, Cr and Cb offset). Each adjustment is a set of four
 * properties: a display string, a double, a raw object value and a DeviceProperty. Every setter
 * stores the value and raises PropertyChanged only when it differs from the current one. Nothing
 * here converts between the four forms, so whoever fills the model must keep them consistent.
 */
using System.Windows;
using Devices.CplParameters;
using MMS_Master.ViewModels.SourceOps;
using UIShared.ViewModel;

namespace MMS_Master.Models.SourceOps
{
    public class YUVModel : ModelBase
    {
        #region Private/Protected Members

        private SourceOpsAuxBusVM parent;
        /// <summary>
        /// Both visibilities start at Visibility.Visible, the enum's zero value, until a caller
        /// sets them.
        /// </summary>
        private Visibility radialUNCALVisibility;
        private Visibility linearUNCALVisibility;
        /// <summary>
        /// Gain starts selected and colour not. Neither setter changes the other, so keeping only
        /// one of them true is left to callers.
        /// </summary>
        private bool isProcAmpGain = true;
        private bool isProcAmpColor = false;

        #endregion

        #region Contructor

        /// <summary>
        /// Only stores the parent; every other member keeps its field default until set from
        /// outside.
        /// </summary>
        public YUVModel(SourceOpsAuxBusVM parent)
        {
            this.parent = parent;
        }

        #endregion

        #region Public Properties

        public Visibility RadialUNCALVisibility
        {
            get { return radialUNCALVisibility; }
            set
            {
                if (radialUNCALVisibility != value)
                {
                    radialUNCALVisibility = value;
                    OnPropertyChanged("RadialUNCALVisibility");
                }
            }
        }

        public Visibility LinearUNCALVisibility
        {
            get { return linearUNCALVisibility; }
            set
            {
                if (linearUNCALVisibility != value)
                {
                    linearUNCALVisibility = value;
                    OnPropertyChanged("LinearUNCALVisibility");
                }
            }
        }

        /// <summary>
        /// Raises IsProcAmpGain only on an actual change, so setting true while it is already true
        /// notifies nobody.
        /// </summary>
        public bool IsProcAmpGain
        {
            get { return isProcAmpGain; }
            set
            {
                if (isProcAmpGain != value)
                {
                    isProcAmpGain = value;
                    OnPropertyChanged("IsProcAmpGain");
                }
            }
        }

        /// <summary>
        /// A plain flag like IsProcAmpGain; setting it does not clear IsProcAmpGain.
        /// </summary>
        public bool IsProcAmpColor
        {
            get { return isProcAmpColor; }
            set
            {
                if (isProcAmpColor != value)
                {
                    isProcAmpColor = value;
                    OnPropertyChanged("IsProcAmpColor");
                }
            }
        }

        #region Proc Amp On

        /// <summary>
        /// Starts false, so the proc amp reads as off until set.
        /// </summary>
        private bool isProcOn;
        public bool IsProcOn
        {
            get { return isProcOn; }
            set
            {
                if (isProcOn != value)
                {
                    isProcOn = value;
                    OnPropertyChanged("IsProcOn");
                }
            }
        }

        #endregion

        #region Lum Gain and Black Level

        #region Lum Gain

        /// <summary>
        /// Display strings start null, so a bound label shows nothing until a caller sets one.
        /// String != compares contents, so setting the same text again raises nothing.
        /// </summary>
        private string lumGainDisplay;

        public string LumGainDisplay
        {
            get { return lumGainDisplay; }
            set
            {
                if (lumGainDisplay != value)
                {
                    lumGainDisplay = value;
                    OnPropertyChanged("LumGainDisplay");
                }
            }
        }

        /// <summary>
        /// Doubles start at 0.0. The != check skips equal values, but NaN never equals itself, so
        /// assigning NaN raises a change every time.
        /// </summary>
        private double lumGainDouble = 0.0;
        public double LumGainDouble
        {
            get
            {
                return lumGainDouble;
            }
            set
            {
                if (lumGainDouble != value)
                {
                    lumGainDouble = value;
                    OnPropertyChanged("LumGainDouble");
                }
            }
        }

        /// <summary>
        /// Typed as object, so != compares references. Assigning a newly boxed 5 over a boxed 5
        /// still raises LumGainValue, while assigning the same instance does not.
        /// </summary>
        private object lumGainValue;
        public object LumGainValue
        {
            get { return lumGainValue; }
            set
            {
                if (lumGainValue != value)
                {
                    lumGainValue = value;
                    OnPropertyChanged("LumGainValue");
                }
            }
        }

        /// <summary>
        /// Replacing the DeviceProperty does not refresh LumGainDisplay, LumGainDouble or
        /// LumGainValue; each is set separately.
        /// </summary>
        private DeviceProperty lumGainProperty;
        public DeviceProperty LumGainProperty
        {
            get { return lumGainProperty; }
            set
            {
                if (lumGainProperty != value)
                {
                    lumGainProperty = value;
                    OnPropertyChanged("LumGainProperty");
                }
            }
        }

        #endregion

        #region Black Level

        /// <summary>
        /// Black level follows the same four-part layout as lum gain, with the same defaults and
        /// comparison rules.
        /// </summary>
        private string blackLevelDisplay;

        public string BlackLevelDisplay
        {
            get { return blackLevelDisplay; }
            set
            {
                if (blackLevelDisplay != value)
                {
                    blackLevelDisplay = value;
                    OnPropertyChanged("BlackLevelDisplay");
                }
            }
        }

        /// <summary>
        /// Starts at 0.0. The double and BlackLevelDisplay have separate setters, so either can lag
        /// behind the other.
        /// </summary>
        private double blackLevelDouble = 0.0;
        public double BlackLevelDouble
        {
            get
            {
                return blackLevelDouble;
            }
            set
            {
                if (blackLevelDouble != value)
                {
                    blackLevelDouble = value;
                    OnPropertyChanged("BlackLevelDouble");
                }
            }
        }

        /// <summary>
        /// Reference comparison applies here too, so a caller that boxes a new value on each update
        /// raises a change each time, even when the number is unchanged.
        /// </summary>
        private object blackLevelValue;
        public object BlackLevelValue
        {
            get { return blackLevelValue; }
            set
            {
                if (blackLevelValue != value)
                {
                    blackLevelValue = value;
                    OnPropertyChanged("BlackLevelValue");
                }
            }
        }

        /// <summary>
        /// Like LumGainProperty, changing this leaves the display, double and raw value as they
        /// were.
        /// </summary>
        private DeviceProperty blackLevelProperty;
        public DeviceProperty BlackLevelProperty
        {
            get { return blackLevelProperty; }
            set
            {
                if (blackLevelProperty != value)
                {
                    blackLevelProperty = value;
                    OnPropertyChanged("BlackLevelProperty");
                }
            }
        }

        #endregion

        #endregion

        #region Color

        #region Chroma Level

        /// <summary>
        /// Chroma level is stored under ChromaGain names. Each setter raises a hard-coded name, so
        /// renaming a property without its string stops listeners from being notified.
        /// </summary>
        private string chromaGainDisplay;

        public string ChromaGainDisplay
        {
            get { return chromaGainDisplay; }
            set
            {
                if (chromaGainDisplay != value)
                {
                    chromaGainDisplay = value;
                    OnPropertyChanged("ChromaGainDisplay");
                }
            }
        }

        /// <summary>
        /// Starts at 0.0 like every adjustment double here.
        /// </summary>
        private double chromaGainDouble = 0.0;
        public double ChromaGainDouble
        {
            get
            {
                return chromaGainDouble;
            }
            set
            {
                if (chromaGainDouble != value)
                {
                    chromaGainDouble = value;
                    OnPropertyChanged("ChromaGainDouble");
                }
            }
        }

        /// <summary>
        /// The raw value is kept as object, and no conversion to or from ChromaGainDouble happens
        /// in this class.
        /// </summary>
        private object chromaGainValue;
        public object ChromaGainValue
        {
            get { return chromaGainValue; }
            set
            {
                if (chromaGainValue != value)
                {
                    chromaGainValue = value;
                    OnPropertyChanged("ChromaGainValue");
                }
            }
        }

        private DeviceProperty chromaGainProperty;
        public DeviceProperty ChromaGainProperty
        {
            get { return chromaGainProperty; }
            set
            {
                if (chromaGainProperty != value)
                {
                    chromaGainProperty = value;
                    OnPropertyChanged("ChromaGainProperty");
                }
            }
        }


        #endregion

        #region Cb Gain

        /// <summary>
        /// Cb and Cr each have a gain and an offset, and all four use the display, double, raw
        /// value and DeviceProperty layout above.
        /// </summary>
        private string cbGainDisplay;

        public string CbGainDisplay
        {
            get { return cbGainDisplay; }
            set
            {
                if (cbGainDisplay != value)
                {
                    cbGainDisplay = value;
                    OnPropertyChanged("CbGainDisplay");
                }
            }
        }

        /// <summary>
        /// Starts at 0.0; NaN assignments always raise, as for the other doubles.
        /// </summary>
        private double cbGainDouble = 0.0;
        public double CbGainDouble
        {
            get
            {
                return cbGainDouble;
            }
            set
            {
                if (cbGainDouble != value)
                {
                    cbGainDouble = value;
                    OnPropertyChanged("CbGainDouble");
                }
            }
        }

        /// <summary>
        /// A boxed raw value compared by reference, like the others.
        /// </summary>
        private object cbGainValue;
        public object CbGainValue
        {
            get { return cbGainValue; }
            set
            {
                if (cbGainValue != value)
                {
                    cbGainValue = value;
                    OnPropertyChanged("CbGainValue");
                }
            }
        }

        private DeviceProperty cbGainProperty;
        public DeviceProperty CbGainProperty
        {
            get { return cbGainProperty; }
            set
            {
                if (cbGainProperty != value)
                {
                    cbGainProperty = value;
                    OnPropertyChanged("CbGainProperty");
                }
            }
        }

        #endregion

        #region Cr Gain

        /// <summary>
        /// Cr gain mirrors Cb gain. The two are independent, and nothing here keeps them balanced.
        /// </summary>
        private string crGainDisplay;

        public string CrGainDisplay
        {
            get { return crGainDisplay; }
            set
            {
                if (crGainDisplay != value)
                {
                    crGainDisplay = value;
                    OnPropertyChanged("CrGainDisplay");
                }
            }
        }

        /// <summary>
        /// Starts at 0.0, independent of CbGainDouble.
        /// </summary>
        private double crGainDouble = 0.0;
        public double CrGainDouble
        {
            get
            {
                return crGainDouble;
            }
            set
            {
                if (crGainDouble != value)
                {
                    crGainDouble = value;
                    OnPropertyChanged("CrGainDouble");
                }
            }
        }

        private object crGainValue;
        public object CrGainValue
        {
            get { return crGainValue; }
            set
            {
                if (crGainValue != value)
                {
                    crGainValue = value;
                    OnPropertyChanged("CrGainValue");
                }
            }
        }

        /// <summary>
        /// Kept separate from the Cb gain property; replacing one does not touch the other.
        /// </summary>
        private DeviceProperty crGainProperty;
        public DeviceProperty CrGainProperty
        {
            get { return crGainProperty; }
            set
            {
                if (crGainProperty != value)
                {
                    crGainProperty = value;
                    OnPropertyChanged("CrGainProperty");
                }
            }
        }

        #endregion

        #region Cr Offset

        /// <summary>
        /// Offsets start at 0.0 like the gains. The double and the display text are not derived
        /// from each other.
        /// </summary>
        private string crOffsetDisplay;

        public string CrOffsetDisplay
        {
            get { return crOffsetDisplay; }
            set
            {
                if (crOffsetDisplay != value)
                {
                    crOffsetDisplay = value;
                    OnPropertyChanged("CrOffsetDisplay");
                }
            }
        }

        /// <summary>
        /// Defaults to 0.0; assigning an equal value raises nothing.
        /// </summary>
        private double crOffsetDouble = 0.0;
        public double CrOffsetDouble
        {
            get
            {
                return crOffsetDouble;
            }
            set
            {
                if (crOffsetDouble != value)
                {
                    crOffsetDouble = value;
                    OnPropertyChanged("CrOffsetDouble");
                }
            }
        }

        private object crOffsetValue;
        public object CrOffsetValue
        {
            get { return crOffsetValue; }
            set
            {
                if (crOffsetValue != value)
                {
                    crOffsetValue = value;
                    OnPropertyChanged("CrOffsetValue");
                }
            }
        }

        /// <summary>
        /// Replacing the DeviceProperty leaves CrOffsetValue and the display unchanged.
        /// </summary>
        private DeviceProperty crOffsetProperty;
        public DeviceProperty CrOffsetProperty
        {
            get { return crOffsetProperty; }
            set
            {
                if (crOffsetProperty != value)
                {
                    crOffsetProperty = value;
                    OnPropertyChanged("CrOffsetProperty");
                }
            }
        }

        #endregion

        #region Cb Offset

        /// <summary>
        /// Cb offset is the last of the seven adjustments and uses the same pattern.
        /// </summary>
        private string cbOffsetDisplay;

        public string CbOffsetDisplay
        {
            get { return cbOffsetDisplay; }
            set
            {
                if (cbOffsetDisplay != value)
                {
                    cbOffsetDisplay = value;
                    OnPropertyChanged("CbOffsetDisplay");
                }
            }
        }

        /// <summary>
        /// Starts at 0.0, and a value set here does not reach CbOffsetProperty.
        /// </summary>
        private double cbOffsetDouble = 0.0;
        public double CbOffsetDouble
        {
            get
            {
                return cbOffsetDouble;
            }
            set
            {
                if (cbOffsetDouble != value)
                {
                    cbOffsetDouble = value;
                    OnPropertyChanged("CbOffsetDouble");
                }
            }
        }

        /// <summary>
        /// A boxed raw value, compared by reference like the others.
        /// </summary>
        private object cbOffsetValue;
        public object CbOffsetValue
        {
            get { return cbOffsetValue; }
            set
            {
                if (cbOffsetValue != value)
                {
                    cbOffsetValue = value;
                    OnPropertyChanged("CbOffsetValue");
                }
            }
        }

        /// <summary>
        /// Setting a different DeviceProperty only raises CbOffsetProperty; listeners that need the
        /// new value must read it themselves.
        /// </summary>
        private DeviceProperty cbOffsetProperty;
        public DeviceProperty CbOffsetProperty
        {
            get { return cbOffsetProperty; }
            set
            {
                if (cbOffsetProperty != value)
                {
                    cbOffsetProperty = value;
                    OnPropertyChanged("CbOffsetProperty");
                }
            }
        }

        #endregion

        #endregion//Color

        #endregion
    }
}
