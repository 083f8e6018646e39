/*
 * Holds the bindable state of one row of the engineering IP setup lists. The first constructor
 * builds a stream row with twelve saved markers, and the second builds an SFP row with six. Every
 * property setter stores its value and raises PropertyChanged, so the view model can edit rows in
 * place and the page follows. IsSaved carries one marker per field, in eVidIPLocs or
 * eSFPlistValues order; editing code sets a slot to the unsaved text and raises HasUnsavedValue,
 * and ClearIsSaved resets both once the frame matches. A stream's second stream is a separate
 * instance in Stream2 with its own markers.
 */
using System.Collections.ObjectModel;
using UIShared.ViewModel;

namespace MMS_Master.Models.EngSetup
{
    /// <summary>
    /// One row of the IP configuration lists of the engineering I/O pages: an IP input or output
    /// stream (with its optional second stream in Stream2) or an SFP of an IP board. IsSaved holds
    /// one marker per field: "" while the field matches the frame, "Unsaved" after an edit.
    /// </summary>
    public class VideoIPControlModel : ModelBase
    {
        /// <summary>
        /// The order of the lists of ListOfIPLists that the rows belong to.
        /// </summary>
        public enum Modes { RX_VIDEO, TX_VIDEO_PRIMARY, RX_AUDIO, TX_AUDIO_PRIMARY, RX_UNDERSTREAM, TX_VIDEO_SECONDARY, SFP };

        /// <summary>
        /// Slot count of a stream row, one per eVidIPLocs member from the stream type through the
        /// 400 state; code indexes IsSaved by those members, so this count and that enum must stay
        /// in step.
        /// </summary>
        private const int NumIOSavedValues = 12;
        /// <summary>
        /// Slot count of an SFP row, one per eSFPlistValues member: local IP, subnet mask and
        /// gateway of SFP A and B.
        /// </summary>
        private const int NumSFPSavedValues = 6;

        private int _systemIndex;
        private int _boardIndex;
        /// <summary>
        /// 0-based SFP pair index; SetDefaultsOutputs stores it as one less than the number in the
        /// SFPPrimary and SFPSecondary labels, e.g. index 2 with labels 3A and 3B.
        /// </summary>
        private int _sFPIndex;
        private bool _isStream1;
        private string _sFPPrimary;
        private string _sFPSecondary;
        /// <summary>
        /// Mode is the stored stream format text that SetDefaultsOutputs compares with resource
        /// strings; ModeDisplay is the text shown, and it can differ from Mode once a caller
        /// formats it.
        /// </summary>
        private string _mode;
        private string _modeDisplay;
        /// <summary>
        /// Payload type is kept as text; SetDefaultsOutputs reads it with Convert.ToInt16, so it
        /// must hold a number or stay null (read as 0).
        /// </summary>
        private string _payloadType;
        private string _iPAddressPrimary;
        private string _iPAddressSecondary;
        private string _uDPPortPrimary;
        private string _uDPPortSecondary;
        private string _iGMPv3SSMPrimary;
        private string _iGMPv3SSMSecondary;
        private string _subnetMaskPrimary;
        private string _subnetMaskSecondary;
        private string _gatewayPrimary;
        private string _gatewaySecondary;
        /// <summary>
        /// Both return codes hold the zero value of eIpReturnStatus until a caller sets them.
        /// </summary>
        private SharedEnums.eIpReturnStatus _returnCodePrimary;
        private SharedEnums.eIpReturnStatus _returnCodeSecondary;
        private bool _isST20227Enabled;
        private bool _isEnabled;
        private bool _isChecked;
        private bool _supportsJPEGXS;
        /// <summary>
        /// Raised together with IsSaved slots while any field of the row is unsaved; ClearIsSaved
        /// turns it off.
        /// </summary>
        private bool _hasUnsavedValue;
        /// <summary>
        /// Four bracket flags; SetDefaultsOutputs clears all of them whenever it resets a row.
        /// </summary>
        private bool _isTopBracketVisible;
        private bool _isUpperCenterBracketVisible;
        private bool _isLowerCenterBracketVisible;
        private bool _isBottomBracketVisible;
        /// <summary>
        /// Null unless a caller assigns it, because neither constructor creates a second stream.
        /// </summary>
        private VideoIPControlModel _stream2;
        private ObservableCollection<string> _isSaved;

        /// <summary>
        /// An input or output stream: its SFP labels (e.g. "1A", "1B"), the 0-based SFP pair index
        /// and the mode text shown.
        /// </summary>
        public VideoIPControlModel(int systemIndex, int boardIndex, string sfpPrimary, string sfpSecondary, bool isStream1, int sfpIndex, string mode, bool isEnabled = true, bool supportsJPEGXS = false)
        {
            _systemIndex = systemIndex;
            _boardIndex = boardIndex;
            _sFPPrimary = sfpPrimary;
            _sFPSecondary = sfpSecondary;
            _isStream1 = isStream1;
            _sFPIndex = sfpIndex;
            _mode = mode;
            // The display text starts as the raw mode text until a caller replaces it.
            _modeDisplay = mode;
            _isEnabled = isEnabled;
            _supportsJPEGXS = supportsJPEGXS;
            // Twelve markers, all saved, so a new row shows no pending edits.
            PopulateIsSaved(NumIOSavedValues);
        }

        /// <summary>
        /// An SFP of a board.
        /// </summary>
        public VideoIPControlModel(int systemIndex, int boardIndex, int sfpIndex)
        {
            _systemIndex = systemIndex;
            _boardIndex = boardIndex;
            _sFPIndex = sfpIndex;
            // SFP rows start enabled. The labels, modes, addresses, masks and gateways stay null
            // and IsStream1 stays false until assigned, and SetDefaultsSFPs calls CompareTo on the
            // address, mask and gateway strings.
            _isEnabled = true;
            // Six markers, one per eSFPlistValues member.
            PopulateIsSaved(NumSFPSavedValues);
        }

        /// <summary>
        /// Sets count saved markers, all saved.
        /// </summary>
        public void PopulateIsSaved(int count)
        {
            // A new collection replaces the old one and the IsSaved setter raises PropertyChanged,
            // so bindings move to it; with count 0, any later indexed access throws.
            IsSaved = new ObservableCollection<string>();
            for (int i = 0; i < count; i++)
                IsSaved.Add("");
        }

        /// <summary>
        /// Marks every field as saved (the frame holds the shown values).
        /// </summary>
        public void ClearIsSaved()
        {
            // Markers are reset in place, so the bindings keep the same collection; Stream2 keeps
            // its own markers and needs its own call.
            for (int i = 0; i < IsSaved.Count; i++)
                IsSaved[i] = "";
            // The row flag follows the markers, so the page shows no pending edit for this row.
            HasUnsavedValue = false;
        }

        /// <summary>
        /// Like every property of this model, the setter raises PropertyChanged even when the value
        /// is unchanged.
        /// </summary>
        public int SystemIndex
        {
            get { return _systemIndex; }
            set
            {
                _systemIndex = value;
                OnPropertyChanged("SystemIndex");
            }
        }

        public int BoardIndex
        {
            get { return _boardIndex; }
            set
            {
                _boardIndex = value;
                OnPropertyChanged("BoardIndex");
            }
        }

        public int SFPIndex
        {
            get { return _sFPIndex; }
            set
            {
                _sFPIndex = value;
                OnPropertyChanged("SFPIndex");
            }
        }

        public bool IsStream1
        {
            get { return _isStream1; }
            set
            {
                _isStream1 = value;
                OnPropertyChanged("IsStream1");
            }
        }

        public string SFPPrimary
        {
            get { return _sFPPrimary; }
            set
            {
                _sFPPrimary = value;
                OnPropertyChanged("SFPPrimary");
            }
        }

        public string SFPSecondary
        {
            get { return _sFPSecondary; }
            set
            {
                _sFPSecondary = value;
                OnPropertyChanged("SFPSecondary");
            }
        }

        public string Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                OnPropertyChanged("Mode");
            }
        }

        public string ModeDisplay
        {
            get { return _modeDisplay; }
            set
            {
                _modeDisplay = value;
                OnPropertyChanged("ModeDisplay");
            }
        }

        public string PayloadType
        {
            get { return _payloadType; }
            set
            {
                _payloadType = value;
                OnPropertyChanged("PayloadType");
            }
        }

        /// <summary>
        /// Addresses and ports are held as text; SetDefaultsOutputs compares them with the default
        /// text by CompareTo, so they must be assigned before it runs.
        /// </summary>
        public string IPAddressPrimary
        {
            get { return _iPAddressPrimary; }
            set
            {
                _iPAddressPrimary = value;
                OnPropertyChanged("IPAddressPrimary");
            }
        }

        public string IPAddressSecondary
        {
            get { return _iPAddressSecondary; }
            set
            {
                _iPAddressSecondary = value;
                OnPropertyChanged("IPAddressSecondary");
            }
        }

        public string UDPPortPrimary
        {
            get { return _uDPPortPrimary; }
            set
            {
                _uDPPortPrimary = value;
                OnPropertyChanged("UDPPortPrimary");
            }
        }

        public string UDPPortSecondary
        {
            get { return _uDPPortSecondary; }
            set
            {
                _uDPPortSecondary = value;
                OnPropertyChanged("UDPPortSecondary");
            }
        }

        public string IGMPv3SSMPrimary
        {
            get { return _iGMPv3SSMPrimary; }
            set
            {
                _iGMPv3SSMPrimary = value;
                OnPropertyChanged("IGMPv3SSMPrimary");
            }
        }

        public string IGMPv3SSMSecondary
        {
            get { return _iGMPv3SSMSecondary; }
            set
            {
                _iGMPv3SSMSecondary = value;
                OnPropertyChanged("IGMPv3SSMSecondary");
            }
        }

        /// <summary>
        /// Subnet masks and gateways belong to SFP rows; SetDefaultsSFPs resets them along with the
        /// address fields.
        /// </summary>
        public string SubnetMaskPrimary
        {
            get { return _subnetMaskPrimary; }
            set
            {
                _subnetMaskPrimary = value;
                OnPropertyChanged("SubnetMaskPrimary");
            }
        }

        public string SubnetMaskSecondary
        {
            get { return _subnetMaskSecondary; }
            set
            {
                _subnetMaskSecondary = value;
                OnPropertyChanged("SubnetMaskSecondary");
            }
        }

        public string GatewayPrimary
        {
            get { return _gatewayPrimary; }
            set
            {
                _gatewayPrimary = value;
                OnPropertyChanged("GatewayPrimary");
            }
        }

        public string GatewaySecondary
        {
            get { return _gatewaySecondary; }
            set
            {
                _gatewaySecondary = value;
                OnPropertyChanged("GatewaySecondary");
            }
        }

        public SharedEnums.eIpReturnStatus ReturnCodePrimary
        {
            get { return _returnCodePrimary; }
            set
            {
                _returnCodePrimary = value;
                OnPropertyChanged("ReturnCodePrimary");
            }
        }

        public SharedEnums.eIpReturnStatus ReturnCodeSecondary
        {
            get { return _returnCodeSecondary; }
            set
            {
                _returnCodeSecondary = value;
                OnPropertyChanged("ReturnCodeSecondary");
            }
        }

        /// <summary>
        /// SetDefaultsOutputs clears this flag and marks slot 1 unsaved when it was on.
        /// </summary>
        public bool IsST20227Enabled
        {
            get { return _isST20227Enabled; }
            set
            {
                _isST20227Enabled = value;
                OnPropertyChanged("IsST20227Enabled");
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public bool SupportsJPEGXS
        {
            get { return _supportsJPEGXS; }
            set
            {
                _supportsJPEGXS = value;
                OnPropertyChanged("SupportsJPEGXS");
            }
        }

        /// <summary>
        /// Only ClearIsSaved turns this flag off; the default setters only raise it.
        /// </summary>
        public bool HasUnsavedValue
        {
            get { return _hasUnsavedValue; }
            set
            {
                _hasUnsavedValue = value;
                OnPropertyChanged("HasUnsavedValue");
            }
        }

        public bool IsTopBracketVisible
        {
            get { return _isTopBracketVisible; }
            set
            {
                _isTopBracketVisible = value;
                OnPropertyChanged("IsTopBracketVisible");
            }
        }

        public bool IsUpperCenterBracketVisible
        {
            get { return _isUpperCenterBracketVisible; }
            set
            {
                _isUpperCenterBracketVisible = value;
                OnPropertyChanged("IsUpperCenterBracketVisible");
            }
        }

        public bool IsLowerCenterBracketVisible
        {
            get { return _isLowerCenterBracketVisible; }
            set
            {
                _isLowerCenterBracketVisible = value;
                OnPropertyChanged("IsLowerCenterBracketVisible");
            }
        }

        public bool IsBottomBracketVisible
        {
            get { return _isBottomBracketVisible; }
            set
            {
                _isBottomBracketVisible = value;
                OnPropertyChanged("IsBottomBracketVisible");
            }
        }

        /// <summary>
        /// An independent row whose fields and IsSaved markers are separate from this row's.
        /// </summary>
        public VideoIPControlModel Stream2
        {
            get { return _stream2; }
            set
            {
                _stream2 = value;
                OnPropertyChanged("Stream2");
            }
        }

        /// <summary>
        /// Replacing the whole collection (as PopulateIsSaved does) raises PropertyChanged, while
        /// changing one slot in place raises only the collection's own change event.
        /// </summary>
        public ObservableCollection<string> IsSaved
        {
            get { return _isSaved; }
            set
            {
                _isSaved = value;
                OnPropertyChanged("IsSaved");
            }
        }

    }
}
