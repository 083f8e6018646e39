/*
 * Holds the editable settings of one converter I/O entry for the engineering setup, extending the
 * shared I/O configuration model with gearbox, channel and HDR conversion values. Both
 * constructors fill the inherited fields with the same unselected, non-output defaults. The longer
 * constructor also takes the board index, BNC number, label and gearbox ID. The short one reuses
 * the index as the board index and leaves BNC and gearbox ID at their defaults. Most setters store
 * a value and raise a change notification named after the property only when the value differs, so
 * bound views refresh on real changes.
 */
using Devices;
using SharedEnums;

namespace MMS_Master.Models.EngSetup
{
    public class ConvConfigModel : IOConfigModel
    {
        private eGearBoxMode mode;
        private eGearBoxID gearboxID;
        private eHDRMode _HDRMode;
        private eHDR_10bitMode _BitDepth;
        private uint _LUTSelection;
        private bool _DoHDRConversion;
        private eHDR_ColorSpace _HDRColorSpace;
        private int numDynamicRange = 4;
        private string _ConversonSelectedLUTName;
        private int _channel = 0;

        /// <summary>
        /// Short form: the board index comes from the same index, while BNC, channel and gearbox ID
        /// keep their field defaults.
        /// </summary>
        public ConvConfigModel(int index) : base(index)
        {
            MatchSetDefIndex = index;
            BoardIndex = index;
            SystemLabel = string.Empty;
            EntryID = 0;
            ScalarModeID = eScalerModeID.Scaler_None;
            IsEMEM = false;
            OutputName = string.Empty;
            IsOutput = false;
            ResourceState = ePhysicalResourceState.Unselected;
            FrameVideoMode = 0;
            EnableMatchSetDef = true;
            mode = eGearBoxMode.Standard;
            HDRMode = eHDRMode.Disable;
        }

        /// <summary>
        /// The BNC number is kept as its decimal string, so a bnc of 3 becomes "3".
        /// </summary>
        public ConvConfigModel(int index, int boardIndex, int bnc, string systemLabel, eGearBoxID id) : base(index)
        {
            // _channel already starts at 0, so this assignment raises no change notification.
            Channel = 0;  
            MatchSetDefIndex = index;
            BoardIndex = boardIndex;
            BNC = bnc.ToString();
            SystemLabel = systemLabel;
            EntryID = 0;
            ScalarModeID = eScalerModeID.Scaler_None;
            IsEMEM = false;
            OutputName = string.Empty;
            IsOutput = false;
            ResourceState = ePhysicalResourceState.Unselected;
            FrameVideoMode = 0;
            EnableMatchSetDef = true;
            // The gearbox mode is written to the field rather than through Mode, so no Mode
            // notification is raised during construction.
            mode = eGearBoxMode.Standard;
            GearboxID = id;
            HDRMode = eHDRMode.Disable;
        }

        public int Channel
        {
            get
            {
                return _channel;
            }
            set
            {
                if (_channel != value)
                {
                    _channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }

        public eGearBoxMode Mode
        {
            get { return mode; }
            set
            {
                if (mode != value)
                {
                    mode = value;
                    OnPropertyChanged("Mode");
                }
            }
        }

        public eGearBoxID GearboxID 
        { 
            get { return gearboxID; }
            set
            {
                if (gearboxID != value)
                {
                    gearboxID = value;
                    OnPropertyChanged("GearboxID");
                }
            }
        
        }

        /// <summary>
        /// Both constructors set this through the property, so a notification fires there only if
        /// Disable differs from the field's starting value.
        /// </summary>
        public eHDRMode HDRMode
        {
            get
            {
                return _HDRMode;
            }
            set
            {
                if (_HDRMode != value)
                {
                    _HDRMode = value;
                    OnPropertyChanged("HDRMode");
                }
            }
        }

        public eHDR_10bitMode BitDepth
        {
            get
            {
                return _BitDepth;
            }
            set
            {
                if (_BitDepth != value)
                {
                    _BitDepth = value;
                    OnPropertyChanged("BitDepth");
                }
            }
        }

        /// <summary>
        /// Held as an unsigned value, so a negative selection can't be stored; the setter applies
        /// no range check.
        /// </summary>
        public uint LUTSelection
        {
            get
            {
                return _LUTSelection;
            }
            set
            {
                if (_LUTSelection != value)
                {
                    _LUTSelection = value;
                    OnPropertyChanged("LUTSelection");
                }
            }
        }

        public bool DoHDRConversion
        {
            get
            {
                return _DoHDRConversion;
            }
            set
            {
                if (_DoHDRConversion != value)
                {
                    _DoHDRConversion = value;
                    OnPropertyChanged("DoHDRConversion");
                }
            }
        }

        public eHDR_ColorSpace HDRColorSpace
        {
            get
            {
                return _HDRColorSpace;
            }
            set
            {
                if (_HDRColorSpace != value)
                {
                    _HDRColorSpace = value;
                    OnPropertyChanged("HDRColorSpace");
                }
            }
        }

        public string ConversionSelectedLUTName
        {
            get
            {
                return _ConversonSelectedLUTName;
            }
            set
            {
                if (_ConversonSelectedLUTName != value)
                    _ConversonSelectedLUTName = value;
                // Only the assignment sits under the if, so this notification is raised on every
                // set, even when the name is unchanged.
                OnPropertyChanged("ConversionSelectedLUTName");

            }
        }
    }
}
