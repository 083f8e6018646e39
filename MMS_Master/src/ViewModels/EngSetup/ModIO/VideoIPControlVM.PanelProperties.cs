/*
 * Holds the bindable state for a video IP configuration panel: checkbox flags, panel visibilities,
 * grid size, SFP and DHCP option arrays, and the currently active values. Each property stores
 * into a backing field and raises OnPropertyChanged so WPF bindings refresh. Some of these fields
 * are declared in other parts of the partial class. The two RefreshFrameLists overloads copy the
 * frame's IP input, output and SFP configuration lists out of SystemResources.Frame.ListCollection
 * into two fixed-size arrays. Each list exists in a 16x8 and an 8x4 form, and the array slot a
 * list lands in says which form and which signal type it is.
 */
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows;

using MMS_Master.Models;
using MMS_Master.Pages;
using MMS_Master.ViewModels;
using SwitcherMenuShared;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {       
        /// <summary>
        /// Backing value for SelectedSystemIndex. It starts at 0 and changes only through that
        /// property's setter.
        /// </summary>
        int SystemIndex = 0;
        /// <summary>
        /// Fourteen slots once allocated. Slots 0 to 5 hold the 16x8 lists in this order: video in,
        /// video out, audio in, audio out, anc in, anc out. Slots 6 to 11 hold the same lists for
        /// 8x4, offset by 6 (for example, audio out is slot 3 for 16x8 and slot 9 for 8x4). Slots
        /// 12 and 13 hold the second video output list (_Str2) for 16x8 and 8x4.
        /// </summary>
        private Devices.ListIPIOConfig[] _frameIPLists;
        /// <summary>
        /// Two slots once allocated: slot 0 is the 16x8 SFP list and slot 1 is the 8x4 SFP list,
        /// following the same 16x8-first order as _frameIPLists.
        /// </summary>
        private Devices.ListIPSFPConfig[] _frameIPListsSFP;

        private bool _isChecked2_1;
        private bool _isChecked4_2;
        private bool _isChecked8_4;

        private string _octet1Label;
        private string _octet2Label;
        private string _octet3Label;
        private string _octet4Label;

        /// <summary>
        /// Backing fields for the IsChecked properties below, whose setters raise change
        /// notification even when the value is unchanged.
        /// </summary>
        private bool _isCheckedInputs;
        private bool _isCheckedOutputs;
        private bool _isCheckedSFPs;
        private bool _isCheckedVideo;
        private bool _isCheckedAudio;
        private bool _isCheckedAncillary;
        private bool _isCheckedStaticRoute;
        private bool _isCheckedVideoOrAudio;
        private bool _isEnabledST2110_20_StreamFormat;
        private bool _isInputOrOutput;
        private int _gridWidth;
        private int _gridHeight;

        string _isSavedSpeed = ""; 
        string _isSavedVideoInputStreamFormat = "";

        string _isSavedDHCPMode = "";
        string _isSavedMode = "";
        /// <summary>
        /// These three setters raise OnPropertyChanged only when the value actually changes, so
        /// setting the same value again sends no notification.
        /// </summary>
        public bool IsChecked2_1 { get { return _isChecked2_1; } set { if (_isChecked2_1 != value) { _isChecked2_1 = value; OnPropertyChanged("IsChecked2_1"); } } }
        public bool IsChecked4_2 { get { return _isChecked4_2; } set { if (_isChecked4_2 != value) { _isChecked4_2 = value; OnPropertyChanged("IsChecked4_2"); } } }
        public bool IsChecked8_4 { get { return _isChecked8_4; } set { if (_isChecked8_4 != value) { _isChecked8_4 = value; OnPropertyChanged("IsChecked8_4"); } } }

        /// <summary>
        /// The notification sits outside the if, so every assignment raises PropertyChanged,
        /// including one that repeats the current value. Bindings therefore re-read the value each
        /// time it is set. The same pattern is used through IsEnabledST2110_20_StreamFormat.
        /// </summary>
        public bool IsCheckedInputs { get { return _isCheckedInputs; } set { if (value != _isCheckedInputs) { _isCheckedInputs = value; } OnPropertyChanged("IsCheckedInputs"); } }
        public bool IsCheckedOutputs { get { return _isCheckedOutputs; } set { if (value != _isCheckedOutputs) { _isCheckedOutputs = value; } OnPropertyChanged("IsCheckedOutputs"); } }
        public bool IsCheckedSFPs { get { return _isCheckedSFPs; } set { if (value != _isCheckedSFPs) { _isCheckedSFPs = value; } OnPropertyChanged("IsCheckedSFPs"); } }
        public bool IsCheckedVideo { get { return _isCheckedVideo; } set { if (value != _isCheckedVideo) { _isCheckedVideo = value; } OnPropertyChanged("IsCheckedVideo"); } }
        public bool IsCheckedAudio { get { return _isCheckedAudio; } set { if (value != _isCheckedAudio) { _isCheckedAudio = value; } OnPropertyChanged("IsCheckedAudio"); } }
        public bool IsCheckedAncillary { get { return _isCheckedAncillary; } set { if (value != _isCheckedAncillary) { _isCheckedAncillary = value; } OnPropertyChanged("IsCheckedAncillary"); } }
        public bool IsCheckedStaticRoute { get { return _isCheckedStaticRoute; } set { if (value != _isCheckedStaticRoute) { _isCheckedStaticRoute = value; } OnPropertyChanged("IsCheckedStaticRoute"); } }
        public bool IsCheckedVideoOrAudio { get { return _isCheckedVideoOrAudio; } set { if (value != _isCheckedVideoOrAudio) { _isCheckedVideoOrAudio = value; } OnPropertyChanged("IsCheckedVideoOrAudio"); } }
        public bool IsEnabledST2110_20_StreamFormat { get { return _isEnabledST2110_20_StreamFormat; } set { if (value != _isEnabledST2110_20_StreamFormat) { _isEnabledST2110_20_StreamFormat = value; } OnPropertyChanged("IsEnabledST2110_20_StreamFormat"); } }
        /// <summary>
        /// Unlike the checkbox flags above, this setter notifies only on a real change.
        /// </summary>
        public bool IsInputOrOutput { get { return _isInputOrOutput; } set { if (value != _isInputOrOutput) { _isInputOrOutput = value; OnPropertyChanged("IsInputOrOutput"); } } }
        public Visibility BulkConfigButtonsVisibility { get { return _bulkConfigButtonsVisibility; } set { if (value != _bulkConfigButtonsVisibility) { _bulkConfigButtonsVisibility = value; OnPropertyChanged("BulkConfigButtonsVisibility"); } } }
        public Visibility BoardButtonsVisibility { get { return _boardButtonsVisibility; } set { if (value != _boardButtonsVisibility) { _boardButtonsVisibility = value; OnPropertyChanged("BoardButtonsVisibility"); } } }
        /// <summary>
        /// Setting width to exactly 1095 sets the height to 502 and any other width sets it to 370,
        /// both through the GridHeight setter.
        /// </summary>
        public int GridWidth { get { return _gridWidth; } set { if (value != _gridWidth) { _gridWidth = value; _gridWidth = value;if (_gridWidth == 1095) { GridHeight = 502; } else { GridHeight = 370; } OnPropertyChanged("GridWidth"); } } }
        /// <summary>
        /// The GridWidth setter drives this value: each real width change sets the height to 502 or
        /// 370. Because this setter ignores an equal value, changing width from 800 to 900 leaves
        /// the height at 370 and raises no GridHeight notification. A height set directly here
        /// stays in effect only until GridWidth next changes.
        /// </summary>
        public int GridHeight { get { return _gridHeight; } set { if (value != _gridHeight) { _gridHeight = value; OnPropertyChanged("GridHeight"); } } }
        public Visibility BulkConfigVisibility { get { return _bulkConfigVisibility; } set { if (value != _bulkConfigVisibility) { _bulkConfigVisibility = value; OnPropertyChanged("BulkConfigVisibility"); } } }
        public Visibility BulkConfigFileOpsVisibility { get { return _bulkConfigFileOpsVisibility; } set { if (value != _bulkConfigFileOpsVisibility) {_bulkConfigFileOpsVisibility = value; OnPropertyChanged("BulkConfigFileOpsVisibility"); } } }
        public Visibility BulkConfigVisibilityOutput { get { return _bulkConfigVisibilityOutput; } set { if (value != _bulkConfigVisibilityOutput) { _bulkConfigVisibilityOutput = value; OnPropertyChanged("BulkConfigVisibilityOutput"); } } }
        public Visibility BulkConfigVisibilityInputOutput { get { return _bulkConfigVisibilityInputOutput; } set { if (value != _bulkConfigVisibilityInputOutput) {_bulkConfigVisibilityInputOutput = value; OnPropertyChanged("BulkConfigVisibilityInputOutput"); } } }
        public Visibility BulkConfigVisibilitySFP { get { return _bulkConfigVisibilitySFP; } set { if (value != _bulkConfigVisibilitySFP) { _bulkConfigVisibilitySFP = value; OnPropertyChanged("BulkConfigVisibilitySFP"); } } }
        public Visibility BulkConfigVisibilityBoard { get { return _bulkConfigVisibilityBoard; } set { if (value != _bulkConfigVisibilityBoard) { _bulkConfigVisibilityBoard = value; OnPropertyChanged("BulkConfigVisibilityBoard"); } } }
        public Visibility BulkConfigVisibilityVideo { get { return _bulkConfigVisibilityVideo; } set { if (value != _bulkConfigVisibilityVideo) { _bulkConfigVisibilityVideo = value; OnPropertyChanged("BulkConfigVisibilityVideo"); } } }
        public Visibility BulkConfigVisibilityAudio { get { return _bulkConfigVisibilityAudio; } set { if (value != _bulkConfigVisibilityAudio) {_bulkConfigVisibilityAudio = value; OnPropertyChanged("BulkConfigVisibilityAudio"); } } }
        public Visibility IPConfigVisibility { get { return _ipConfigVisibility; } set { if (value != _ipConfigVisibility) {_ipConfigVisibility = value; OnPropertyChanged("IPConfigVisibility"); } } }
        /// <summary>
        /// String properties in this file use string equality, so assigning a new string with the
        /// same text raises no notification.
        /// </summary>
        public string BulkConfigLabel { get { return _bulkConfigLabel; } set { if (_bulkConfigLabel != value) {_bulkConfigLabel = value; OnPropertyChanged("BulkConfigLabel"); } } }


        /// <summary>
        /// The string-array properties compare by reference. Assigning a different array raises a
        /// notification even if its contents are equal. Changing elements inside the current array
        /// does not raise one, so bindings will not see an in-place edit unless a new array is
        /// assigned.
        /// </summary>
        public string[] DHCPMode { get { return _dhcpMode; } set { if (_dhcpMode != value) { _dhcpMode = value; OnPropertyChanged("DHCPMode"); } } }
        public string[] SFPSpeed { get { return _sFPSpeed; } set { if (_sFPSpeed != value) { _sFPSpeed = value; OnPropertyChanged("SFPSpeed"); } } }
        public string[] SFPSpeedBuffer { get { return _sFPSpeedBuffer; } set { if (_sFPSpeedBuffer != value) { _sFPSpeedBuffer = value; OnPropertyChanged("SFPSpeedBuffer"); } } }
        public string[] SFPSpeedSavedBuffer { get { return _sfpSpeedSavedBuffer; } set { if (_sfpSpeedSavedBuffer != value) { _sfpSpeedSavedBuffer = value; OnPropertyChanged("SFPSpeedSavedBuffer"); } } }
        public string[] SFPSpeedSaved { get { return _sfpSpeedSaved; } set { if (_sfpSpeedSaved != value) { _sfpSpeedSaved = value; OnPropertyChanged("SFPSpeedSaved"); } } }
        public string[] SFPStaticRouteSavedBuffer { get { return _sfpStaticRouteSavedBuffer; } set { if (_sfpStaticRouteSavedBuffer != value) { _sfpStaticRouteSavedBuffer = value; OnPropertyChanged("SFPStaticRouteSavedBuffer"); } } }
        public string[] SFPStaticRouteSaved { get { return _sfpStaticRouteSaved; } set { if (_sfpStaticRouteSaved != value) { _sfpStaticRouteSaved = value; OnPropertyChanged("SFPStaticRouteSaved"); } } }

        /// <summary>
        /// Holds a single saved value as a string, as opposed to the per-item string arrays around
        /// it. It starts as an empty string rather than null.
        /// </summary>
        public string IsSavedSpeed { get { return _isSavedSpeed; } set { if ( _isSavedSpeed != value) { _isSavedSpeed = value; OnPropertyChanged("IsSavedSpeed"); } } }
        public string IsSavedVideoInputStreamFormat { get { return _isSavedVideoInputStreamFormat; } set { if ( _isSavedVideoInputStreamFormat != value) { _isSavedVideoInputStreamFormat = value; OnPropertyChanged("IsSavedVideoInputStreamFormat"); } } }


        /// <summary>
        /// Another group of reference-compared arrays: mode options, their buffers, the auto lists,
        /// and the saved copies, each with its own backing field.
        /// </summary>
        public string[] SFPMode { get { return _sFPMode; } set { if (_sFPMode != value) { _sFPMode = value; OnPropertyChanged("SFPMode"); } } }
        public string[] SFPModeBuffer { get { return _sFPModeBuffer; } set { if (_sFPModeBuffer != value) { _sFPModeBuffer = value; OnPropertyChanged("SFPModeBuffer"); } } }
        public string[] SFPModeAuto { get { return _sFPModeAuto; } set { if (_sFPModeAuto != value) { _sFPModeAuto = value; OnPropertyChanged("SFPModeAuto"); } } }
        public string[] SFPVideoInputAuto { get { return _sFPVideoInputAuto; } set { if (_sFPVideoInputAuto != value) { _sFPVideoInputAuto = value; OnPropertyChanged("SFPVideoInputAuto"); } } }
        public string[] SFPModeSavedBuffer { get { return _sfpModeSavedBuffer; } set { if (_sfpModeSavedBuffer != value) { _sfpModeSavedBuffer = value; OnPropertyChanged("SFPModeSavedBuffer"); } } }
        public string[] DHCPModeSaved { get { return _dhcpModeSaved; } set { if (_dhcpModeSaved != value) { _dhcpModeSaved = value; OnPropertyChanged("DHCPModeSaved"); } } }
        public string[] SFPModeSaved { get { return _sfpModeSaved; } set { if (_sfpModeSaved != value) { _sfpModeSaved = value; OnPropertyChanged("SFPModeSaved"); } } }

        /// <summary>
        /// Same single-string saved-value pattern as IsSavedSpeed, here for the DHCP mode and the
        /// SFP mode.
        /// </summary>
        public string IsSavedDHCPMode { get { return _isSavedDHCPMode; } set { if (_isSavedDHCPMode != value) { _isSavedDHCPMode = value; OnPropertyChanged("IsSavedDHCPMode"); } } }
        public string IsSavedMode { get { return _isSavedMode; } set { if (_isSavedMode != value) { _isSavedMode = value; OnPropertyChanged("IsSavedMode"); } } }
        /// <summary>
        /// Stream-format option arrays for video inputs, with the same buffer, saved-buffer and
        /// saved split as the speed and mode arrays.
        /// </summary>
        public string[] SFPVideoInputStreamFormat { get { return _sfPVideoInputStreamFormat; } set { if (_sfPVideoInputStreamFormat != value) { _sfPVideoInputStreamFormat = value; OnPropertyChanged("SFPVideoInputStreamFormat"); } } }
        public string[] SFPVideoInputStreamFormatBuffer { get { return _sfPVideoInputStreamFormatBuffer; } set { if (_sfPVideoInputStreamFormatBuffer != value) { _sfPVideoInputStreamFormatBuffer = value; OnPropertyChanged("SfPVideoInputStreamFormatBuffer"); } } }
        public string[] SFPVideoInputStreamFormatSavedBuffer { get { return _sfpVideoInputStreamFormatSavedBuffer; } set { if (_sfpVideoInputStreamFormatSavedBuffer != value) { _sfpVideoInputStreamFormatSavedBuffer = value; OnPropertyChanged("SfpVideoInputStreamFormatSavedBuffer"); } } }
        public string[] SFPVideoInputStreamFormatSaved { get { return _sfpVideoInputStreamFormatSaved; } set { if (_sfpVideoInputStreamFormatSaved != value) { _sfpVideoInputStreamFormatSaved = value; OnPropertyChanged("SFPVideoInputStreamFormatSaved"); } } }
        /// <summary>
        /// The Active properties hold the value currently shown for the selected item, and each one
        /// notifies only on change.
        /// </summary>
        public string ActiveSFPSpeed { get { return activeSFPSpeed; } set { if (activeSFPSpeed != value) { activeSFPSpeed = value; OnPropertyChanged("ActiveSFPSpeed"); } } }
        public bool ActiveBoardIsJPEGXS { get { return activeBoardIsJPEGXS; } set { if (activeBoardIsJPEGXS != value) { activeBoardIsJPEGXS = value; OnPropertyChanged("ActiveBoardIsJPEGXS"); } } }
        public string ActiveDHCPMode { get { return activeDHCPMode; } set { if (activeDHCPMode != value) { activeDHCPMode = value; OnPropertyChanged("ActiveDHCPMode"); } } }
        public string ActiveSFPMode { get { return activeSFPMode; } set { if (activeSFPMode != value) { activeSFPMode = value; OnPropertyChanged("ActiveSFPMode"); } } }
        /// <summary>
        /// The getter wraps the stored text for display, while the setter stores and compares the
        /// raw text. Setting "X" makes the getter return "- X -". Assigning "- X -" back would
        /// store that wrapped text as the new raw value, and the getter would then return "- - X -
        /// -".
        /// </summary>
        public string ActiveVideoInputStreamFormat { get { return "- " + activeVideoInputStreamFormat + " -"; } set { if (activeVideoInputStreamFormat != value) { activeVideoInputStreamFormat = value; OnPropertyChanged("ActiveVideoInputStreamFormat"); } } }
        public string AutoReceiveTransmitLabel { get { return _autoReceiveTransmitLabel; } set { if (_autoReceiveTransmitLabel != value) { _autoReceiveTransmitLabel = value; OnPropertyChanged("AutoReceiveTransmitLabel"); } } }

        /// <summary>
        /// Exposes the SystemIndex field to bindings and notifies only when the index actually
        /// changes.
        /// </summary>
        public int SelectedSystemIndex
        {
            get { return SystemIndex; }
            set
            {
                if (SystemIndex != value) {
                    SystemIndex = value;
                    OnPropertyChanged("SelectedSystemIndex");
                }
            }
        }

        /// <summary>
        /// Bindable text for the apply action. It uses a plain equality check, so reassigning the
        /// same text raises no notification.
        /// </summary>
        public string ApplySettingsText
        {
            get { return applySettingsText; }
            set
            {
                if (applySettingsText != value)
                {
                    applySettingsText = value;
                    OnPropertyChanged("ApplySettingsText");
                }
            }
        }

        
        /// <summary>
        /// Refreshes only the pair of slots that belongs to the given list type: its 16x8 slot and
        /// its matching 8x4 slot. All other slots keep whatever they held before.
        /// </summary>
        void RefreshFrameLists(MenuIPLists listNum)
        {
            // Both overloads allocate the arrays on first use, so either one may be called first
            // without the slot writes below failing on a null array.
            if (_frameIPLists == null)
            {
                _frameIPLists = new Devices.ListIPIOConfig[14];
            }

            if (_frameIPListsSFP == null)
            {
                _frameIPListsSFP = new Devices.ListIPSFPConfig[2];
            }

            // Each case writes both the 16x8 and the 8x4 version of one list type, so the two
            // sizes stay in step for that type.
            switch (listNum)
            {
                case MenuIPLists.VideoInput:
                    // The `as` cast stores null instead of throwing when a collection entry is not
                    // a ListIPIOConfig. Any code that reads these slots has to allow for null
                    // entries.
                    _frameIPLists[0] = SystemResources.Frame.ListCollection.IPInputConfigVideo16x8 as Devices.ListIPIOConfig;
                    _frameIPLists[6] = SystemResources.Frame.ListCollection.IPInputConfigVideo8x4 as Devices.ListIPIOConfig;
					break;
                case MenuIPLists.VideoOutput:
                    _frameIPLists[1] = SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8 as Devices.ListIPIOConfig;
                    _frameIPLists[7] = SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4 as Devices.ListIPIOConfig;
					break;
                case MenuIPLists.AudioInput:
                    _frameIPLists[2] = SystemResources.Frame.ListCollection.IPInputConfigAudio16x8 as Devices.ListIPIOConfig;
                    _frameIPLists[8] = SystemResources.Frame.ListCollection.IPInputConfigAudio8x4 as Devices.ListIPIOConfig;
					break;
                case MenuIPLists.AudioOutput:
                    _frameIPLists[3] = SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8 as Devices.ListIPIOConfig;
                    _frameIPLists[9] = SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4 as Devices.ListIPIOConfig;
					break;
                case MenuIPLists.AncInput:
                    _frameIPLists[4] = SystemResources.Frame.ListCollection.IPInputConfigAnc16x8 as Devices.ListIPIOConfig;
                    _frameIPLists[10] = SystemResources.Frame.ListCollection.IPInputConfigAnc8x4 as Devices.ListIPIOConfig;
					break;
                case MenuIPLists.AncOutput:
                    _frameIPLists[5] = SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8 as Devices.ListIPIOConfig;
                    _frameIPLists[11] = SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4 as Devices.ListIPIOConfig;
					break;
                // SFP lists go into the separate two-slot array, not the fourteen-slot one.
                case MenuIPLists.SFP:
                    _frameIPListsSFP[0] = SystemResources.Frame.ListCollection.IPSFPConfig16x8 as Devices.ListIPSFPConfig;
					_frameIPListsSFP[1] = SystemResources.Frame.ListCollection.IPSFPConfig8x4 as Devices.ListIPSFPConfig;
                    break;
                // The second video output lists use slots 12 and 13, outside the 0 to 11 block of
                // six types times two sizes.
                case MenuIPLists.VideoOutput_Str2:
                    _frameIPLists[12] = SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8_Str2 as Devices.ListIPIOConfig;
                    _frameIPLists[13] = SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4_Str2 as Devices.ListIPIOConfig;
					break;
                default:
                    // Any MenuIPLists value not handled above falls back to reloading every slot
                    // of both arrays.
                    RefreshFrameLists();
                    break;
            }
        }

        /// <summary>
        /// Reloads every slot of both arrays from the frame's list collection, the same writes as
        /// running each case of the switch once.
        /// </summary>
        void RefreshFrameLists()
        {           
            if (_frameIPLists == null)
            {
                _frameIPLists = new Devices.ListIPIOConfig[14];
            }

            if (_frameIPListsSFP == null)
            {
                _frameIPListsSFP = new Devices.ListIPSFPConfig[2];
            }

            // 16x8 group: slots 0 to 5, then 12, then SFP slot 0. Each write goes to its own slot,
            // so the order of these writes does not change the result.
            _frameIPLists[0] = SystemResources.Frame.ListCollection.IPInputConfigVideo16x8 as Devices.ListIPIOConfig;
            _frameIPLists[1] = SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8 as Devices.ListIPIOConfig;
            _frameIPLists[2] = SystemResources.Frame.ListCollection.IPInputConfigAudio16x8 as Devices.ListIPIOConfig;
            _frameIPLists[3] = SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8 as Devices.ListIPIOConfig;
            _frameIPLists[4] = SystemResources.Frame.ListCollection.IPInputConfigAnc16x8 as Devices.ListIPIOConfig;
            _frameIPLists[5] = SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8 as Devices.ListIPIOConfig;            
            _frameIPLists[12] = SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8_Str2 as Devices.ListIPIOConfig;
            _frameIPListsSFP[0] = SystemResources.Frame.ListCollection.IPSFPConfig16x8 as Devices.ListIPSFPConfig;
            
            // 8x4 group: slots 6 to 11, then 13, then SFP slot 1. These mirror the 16x8 lines
            // above, with video, audio and anc slots offset by 6.
            _frameIPLists[6] = SystemResources.Frame.ListCollection.IPInputConfigVideo8x4 as Devices.ListIPIOConfig;
            _frameIPLists[7] = SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4 as Devices.ListIPIOConfig;
            _frameIPLists[8] = SystemResources.Frame.ListCollection.IPInputConfigAudio8x4 as Devices.ListIPIOConfig;
            _frameIPLists[9] = SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4 as Devices.ListIPIOConfig;
            _frameIPLists[10] = SystemResources.Frame.ListCollection.IPInputConfigAnc8x4 as Devices.ListIPIOConfig;
            _frameIPLists[11] = SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4 as Devices.ListIPIOConfig;
            _frameIPLists[13] = SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4_Str2 as Devices.ListIPIOConfig;
            _frameIPListsSFP[1] = SystemResources.Frame.ListCollection.IPSFPConfig8x4 as Devices.ListIPSFPConfig;
		}
	}
}
