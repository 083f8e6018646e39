using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// Fixed folder and file names used for import and export of the configuration.
        /// </summary>
        public const string InputCSVPath = "InputIPConfig.csv";
        public const string OutputCSVPath = "OutputIPConfig.csv";
        public const string SFPCSVPath = "SFPIPConfig.csv";
        public const string IPPath = "IPConfig.xlsx";
        #region Public Properties
        private static ModIP8x4ControlVM _instance;
        private ObservableCollection<VideoIPControlModel> _modIOIPListFiltered;
        private ObservableCollection<VideoIPControlModel> _modIOSFPListFiltered;
        private ObservableCollection<VideoIPControlModel>[] _listOfIPLists;// Store in-use list information (combined together)
        private ObservableCollection<VideoIPControlModel>[] _listOfIPListsBuffer;// Temporary buffer lists

        private ObservableCollection<string> _bulkConfigPreview;
        // Some system related details
        DispatcherTimer dispTimerClock;
        private ObservableCollection<bool> _isVideoBoardChecked;
        // Board present strings
        private ObservableCollection<string> _isVideoBoardPresent;

        // Initialize the number inputs/outputs for 8x4 board which will never change
        private int numInputsPer8x4Board = 8;
        private int numOutputsPer8x4Board = 4;
        private int numSFPsPer8x4Board = 4;

        // Initialize the total number of inputs/outputs which may change based on the addition/removal of boards
        private int numberOfInputsTotal = 32;
        private int numberOfOutputsTotal = 16;
        private int numberOfSFPsTotal = 16;

        // Initialize the total number of 8x4 boards in the system (used for setting list size and for-loops)
        private int numBoards = 4;

        // Maximum number for an 8 bit octet or 16 bit port
        private int maxNumOctet = 255;
        private int maxNumPort = 65535;
        /// <summary>
        /// The increment step may span a full octet in either direction (-256 to 256). The result
        /// is still checked against maxNumOctet.
        /// </summary>
        private int maxNumOctetInc = 256;//fixing an issue where the keypad would allow the setting of numbers above the intented max due to incrementing
        private int minNumOctetInc = -256;//fixing an issue where the keypad would allow the setting of numbers below the intented min due to incrementing
        /// <summary>
        /// The port step may span the full port range in either direction. The result is still
        /// checked against maxNumPort.
        /// </summary>
        private int maxNumPortInc = 65535;
        private int minNumPortInc = -65535;
        private int numAudioModes = 4;
        private int numVideoModes = 5;
        /// <summary>
        /// One flag per buffered list. SubscribeToFrameConnection sets all of them when the
        /// connection state differs.
        /// </summary>
        private bool[] buffersLoaded = new bool[8];
        private string unsaved = "Unsaved";

        // Save the first time the user enters the menu for Engineering
        public bool firstTimeInMenu = true;

        // Default element values for a new list
        private string defaultIP = "0.0.0.0";
        private string defaultPort = "1000";
        private int defaultPayloadTypeAudio = 96;
        private int defaultPayloadTypeAnc = 100;
        private int defaultPayloadType20226 = 98;
        private int defaultPayloadType2110 = 97;
        private int defaultPayloadType2110_22 = 99;

        // Strings for all the headers within the CSV files
        private string[] ConfigFileInputHeadersV1 = new string[] { "System Input", "Board Number", "Board Input", "Stream Format", "Redundancy Mode", "SFP Number", "Video A Receive IP", "Video A UDP Port", "Video A IGMPv3 SSM", "Video B Receive IP", "Video B UDP Port", "Video B IGMPv3 SSM", "Audio A Receive IP", "Audio A UDP Port", "Audio A IGMPv3 SSM", "Audio B Receive IP", "Audio B UDP Port", "Audio B IGMPv3 SSM",  "Ancillary A Receive IP", "Ancillary A UDP Port", "Ancillary A IGMPv3 SSM", "Ancillary B Receive IP", "Ancillary B UDP Port", "Ancillary B IGMPv3 SSM", "Type", "Notes"};
        private string[] ConfigFileOutputHeadersV1 = new string[] { "System Output", "Board Number", "Board Output", "Stream Format", "Redundancy Mode", "SFP Number", "Video A Transmit IP", "Video A UDP Port", "Video B Transmit IP", "Video B UDP Port", "Audio A Transmit IP", "Audio A UDP Port", "Audio B Transmit IP", "Audio B UDP Port",  "Ancillary A Transmit IP", "Ancillary A UDP Port", "Ancillary B Transmit IP", "Ancillary B UDP Port", "Type", "Notes" };
        /// <summary>
        /// V2 replaces the single Stream Format column with one per essence (video, audio,
        /// ancillary), which shifts the column indices against V1.
        /// </summary>
        private string[] ConfigFileInputHeadersV2 = new string[] { "System Input", "Board Number", "Board Input", "Redundancy Mode", "SFP Number", "Video Stream Format", "Video A Receive IP", "Video A UDP Port", "Video A IGMPv3 SSM", "Video B Receive IP", "Video B UDP Port", "Video B IGMPv3 SSM", "Audio Stream Format", "Audio A Receive IP", "Audio A UDP Port", "Audio A IGMPv3 SSM", "Audio B Receive IP", "Audio B UDP Port", "Audio B IGMPv3 SSM", "Ancillary Stream Format", "Ancillary A Receive IP", "Ancillary A UDP Port", "Ancillary A IGMPv3 SSM", "Ancillary B Receive IP", "Ancillary B UDP Port", "Ancillary B IGMPv3 SSM", "Type", "Notes" };
        private string[] ConfigFileOutputHeadersV2 = new string[] { "System Output", "Board Number", "Board Output", "Redundancy Mode", "SFP Number", "Video Stream Format", "Video A Transmit IP", "Video A UDP Port", "Video B Transmit IP", "Video B UDP Port", "Audio Stream Format", "Audio A Transmit IP", "Audio A UDP Port", "Audio B Transmit IP", "Audio B UDP Port", "Ancillary Stream Format", "Ancillary A Transmit IP", "Ancillary A UDP Port", "Ancillary B Transmit IP", "Ancillary B UDP Port", "Type", "Notes" };
        
        /// <summary>
        /// V3 adds one Payload Type column after each stream format column.
        /// </summary>
        private string[] ConfigFileInputHeadersV3 = new string[] { "System Input", "Board Number", "Board Input", "Redundancy Mode", "SFP Number", "Video Stream Format", "Video Payload Type", "Video A Receive IP", "Video A UDP Port", "Video A IGMPv3 SSM", "Video B Receive IP", "Video B UDP Port", "Video B IGMPv3 SSM", "Audio Stream Format", "Audio Payload Type", "Audio A Receive IP", "Audio A UDP Port", "Audio A IGMPv3 SSM", "Audio B Receive IP", "Audio B UDP Port", "Audio B IGMPv3 SSM", "Ancillary Stream Format", "Ancillary Payload Type", "Ancillary A Receive IP", "Ancillary A UDP Port", "Ancillary A IGMPv3 SSM", "Ancillary B Receive IP", "Ancillary B UDP Port", "Ancillary B IGMPv3 SSM", "Type", "Notes" };
        private string[] ConfigFileOutputHeadersV3 = new string[] { "System Output", "Board Number", "Board Output", "Redundancy Mode", "SFP Number", "Video Stream Format", "Video Payload Type", "Video A Transmit IP", "Video A UDP Port", "Video B Transmit IP", "Video B UDP Port", "Audio Stream Format", "Audio Payload Type", "Audio A Transmit IP", "Audio A UDP Port", "Audio B Transmit IP", "Audio B UDP Port", "Ancillary Stream Format", "Ancillary Payload Type", "Ancillary A Transmit IP", "Ancillary A UDP Port", "Ancillary B Transmit IP", "Ancillary B UDP Port", "Type", "Notes" };

        private string[] ConfigFileSFPHeaders = new string[] { "System SFP", "Board Number", "Board SFP", "Local IP A", "Local IP B", "Subnet Mask A", "Subnet Mask B", "Gateway A", "Gateway B", "Type", "Notes" };
        private string[] ConfigFileSFPBoardConfigHeaders = new string[] { "Board Number", "SFP Speed", "Streams/SFP", "Type", "Notes" };

        // String representation of the mode options
        private string[] ModeTextDisplay = new string[] { @MMS_Master.Properties.Resources.STREAM_FORMAT_2022_6, @MMS_Master.Properties.Resources.STREAM_FORMAT_2022_6, @MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US, @MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US, @MMS_Master.Properties.Resources.STREAM_FORMAT_2110_40, @MMS_Master.Properties.Resources.STREAM_FORMAT_2110_40 };

        // Values for auto configuration settings and toggle states
        //   SFP range and addresses
        private int _autoSFPRangeStart = 0;
        private int _autoSFPRangeEnd = 0;
        private string _autoSFPLocalIP = "0.0.0.0";
        private string _autoSFPLocalIPOctet = "4th";
        private int _autoSFPLocalIPInc = 1;
        private string _autoSFPSubnetMask = "0.0.0.0";
        private string _autoSFPSubnetMaskOctet = "4th";
        private int _autoSFPSubnetMaskInc = 0;
        private string _autoSFPGateway = "0.0.0.0";
        private string _autoSFPGatewayOctet = "4th";
        private int _autoSFPGatewayInc = 0;
        private string _autoSFPLocalIP2 = "0.0.0.0";
        private string _autoSFPLocalIPOctet2 = "4th";
        private int _autoSFPLocalIPInc2 = 1;
        private string _autoSFPSubnetMask2 = "0.0.0.0";
        private string _autoSFPSubnetMaskOctet2 = "4th";
        private int _autoSFPSubnetMaskInc2 = 0;
        private string _autoSFPGateway2 = "0.0.0.0";
        private string _autoSFPGatewayOctet2 = "4th";
        private int _autoSFPGatewayInc2 = 0;

        //   Validation strings for the auto configuration fields
        private string _autoRangeStartValid = "";
        private string _autoRangeEndValid = "";
        private string _autoReceiveTransmitIPValid = "";
        private string _autoUDPPortValid = "";
        private string _autoiGMPv3SSMIPValid = "";
        private string _autoReceiveTransmitIP2Valid = "";
        private string _autoUDPPort2Valid = "";
        private string _autoiGMPv3SSMIP2Valid = "";
        private string _autoSFPLocalIPValid = "";
        private string _autoSFPLocalIP2Valid = "";
        private string _autoSFPSubnetMaskValid = "";
        private string _autoSFPSubnetMask2Valid = "";
        private string _autoSFPGatewayValid = "";
        private string _autoSFPGateway2Valid = "";

        //   Stream range and addresses
        private int _autoRangeStart = 1;
        private int _autoRangeEnd = 1;
        private string _autoReceiveTransmitIP = "0.0.0.0";
        private string _autoReceiveTransmitOctet = "4th";
        private int _autoReceiveTransmitInc = 1;
        private string _autoUDPPort = "1000";
        private int _autoUDPPortInc = 0;
        private string _autoiGMPv3SSMIP = "0.0.0.0";
        private string _autoiGMPv3SSMOctet = "4th";
        private int _autoiGMPv3SSMInc = 1;
        private string _autoReceiveTransmitIP2 = "0.0.0.0";
        private string _autoReceiveTransmitOctet2 = "4th";
        private int _autoReceiveTransmitInc2 = 1;
        private string _autoUDPPort2 = "1000";
        private int _autoUDPPortInc2 = 0;
        private string _autoiGMPv3SSMIP2 = "0.0.0.0";
        private string _autoiGMPv3SSMOctet2 = "4th";
        private int _autoiGMPv3SSMInc2 = 1;

        //   Enable toggles for the auto configuration fields
        private bool _autoReceiveTransmitIPEnable = true;
        private bool _autoReceiveTransmitIPEnable2 = false;
        private bool _autoUDPPortEnable = false;
        private bool _autoUDPPortEnable2 = false;
        private bool _autoiGMPv3SSMEnable = false;
        private bool _autoiGMPv3SSMEnable2 = false;
        private bool _autoSFPLocalIPEnable = true;
        private bool _autoSFPSubnetMaskEnable = false;
        private bool _autoSFPGatewayEnable = false;
        private bool _autoSFPLocalIPEnable2 = false;
        private bool _autoSFPSubnetMaskEnable2 = false;
        private bool _autoSFPGatewayEnable2 = false;
        private bool _autoST20227Enable = false;
        private bool _autoST20227EnableIsChecked = false;
        private bool _autoModeEnable = false;
        private bool _autoPayloadTypeEnable = false;
        private bool _autoSFPSpeedEnable = false;
        private bool _autoSFPModeEnable = false;
        private bool _autoSFPVideoEnable = false;
        private int _autoSFPVideoStart = 1;
        private int _autoSFPVideoEnd = 4;

        /* SFP modes:
         *  2-1 = Connected to both SMPTE 2022-6 and 2110 inputs/outputs
         *  4-2 = Connected to just SMPTE 2110 inputs/outputs
         *  8-4 = Connected to just SMPTE 2022-6 inputs/outputs
        */
        private ObservableCollection<bool> _autoSFPSpeed = new ObservableCollection<bool> { true, false };
        /// <summary>
        /// Three flags, one each for 2-1, 4-2 and 8-4, with 2-1 selected to match
        /// _autoSFPModeActive. The speed flags above are 10G and 25G, with 10G selected.
        /// </summary>
        private ObservableCollection<bool> _autoSFPMode = new ObservableCollection<bool> { true, false, false };
        private string _autoSFPSpeedActive = @MMS_Master.Properties.Resources.SFP_SPEED_10G;
        private string _autoSFPModeActive = @MMS_Master.Properties.Resources.SFP_MODE_2_1;

        // Possible values for video auto mode
        /* None = (0)
         * Auto = (1)
         * ST 2022-6 = (2)
         * ST 2110-20 = (3)
         * 4K TICO ST 2022-6 = (4)
         * 4K ST 2110-20 = (5)
        */
        private ObservableCollection<bool> _isAutoModeVideoChecked = new ObservableCollection<bool> { };
        // Possible values for audio auto mode
        /* None = (0)
         * Auto = (1)
         * ST 2110-30/31 125us = (2)
         * ST 2110-30/31 250us = (3)
        */
        private ObservableCollection<bool> _isAutoModeAudioChecked = new ObservableCollection<bool> { };
        private eIpVideoMode _autoModeVideo = eIpVideoMode.S2110_20; // = 2 (ST 2110-20)
        /// <summary>
        /// The initial auto mode values are these enum members. The numbers noted next to them come
        /// from separate lists.
        /// </summary>
        private eIpAudioMode _autoModeAudio = eIpAudioMode.S2022_6; // = 2 (ST 2022-6)
        private string _autoPayloadType = "96";
        #endregion

        #region Member Variables
        // Store the current system, board, and IP indices
        private int _currentSystemIndex = 0;
        private int _currentBoardIndex = 0;
        /// <summary>
        /// Octet selection is 1-based, from 1 to 4.
        /// </summary>
        private int _currentOctetIndex = 1; //start with 1 since the octet List is set to 4 octets on the physical knob

        // Indicates whether the mode is currently Transmit (false) or Receive (true)
        private bool _isReceiveTransmit = true;

        // The current SFP Index to modify (1 or 2)
        private int _SFPIP = 0;

        // Whether or not the primary or backup SFP is selected
        private bool _isPrimarySFP = true;

        private int selectedVideoBoard = 0;

        private int OtherOffset1 = 2; //skip 24-5-2 ST 2022-6 streams on 4-2 SFP-ONLY BOARD
        private int OtherOffset2 = 4; //skip 24-5-2 ST 2110 streams on 8-4 SFP-ONLY BOARD

        /// <summary>
        /// First SFP index of each board in the combined SFP list, which is board index × 4. For
        /// example, board 2 starts at SFP 8.
        /// </summary>
        private int[] BoardSFPStartIndices = new int[] { 0, 4, 8, 12 };
        /// <summary>
        /// First input index of each board, which is board index × 8. For example, board 3 starts
        /// at input 24.
        /// </summary>
        private int[] BoardInputStartIndices = new int[] { 0, 8, 16, 24 };
        /// <summary>
        /// First output index of each board, which is board index × 4.
        /// </summary>
        private int[] BoardOutputStartIndices = new int[] { 0, 4, 8, 12 };

        // Subscriptions to the IP List and SFP List
        private EventHandler VideoIPInput8x4ListReadyHandler;
        private EventHandler VideoIPOutput8x4ListReadyHandler;
        private EventHandler SFP8x4ListReadyHandler;
        private EventHandler AudioIPInput8x4ListReadyHandler;
        private EventHandler AudioIPOutput8x4ListReadyHandler;
        private EventHandler AncIPInput8x4ListReadyHandler;
        private EventHandler AncIPOutput8x4ListReadyHandler;

        private EventHandler IOBoardStatusListHandler_8x4;

        // Port Mapping
        private int[] _2in1outInput8x4 = new int[] { 1, 2, 3, 4, 5, 6, 7, 8 };
        /// <summary>
        /// In 4-2 mode each pair of inputs shares the first input of the pair. For example, input 4
        /// maps to 3 and input 8 maps to 7.
        /// </summary>
        private int[] _4in2outInput8x4 = new int[] { 1, 1, 3, 3, 5, 5, 7, 7 };
        /// <summary>
        /// In 8-4 mode each group of four inputs maps to its first input, 1 or 5.
        /// </summary>
        private int[] _8in4outInput8x4 = new int[] { 1, 1, 1, 1, 5, 5, 5, 5 };
        private int[] _2in1outOutput8x4 = new int[] { 1, 2, 3, 4 };
        /// <summary>
        /// Outputs follow the same grouping as inputs: pairs in 4-2 mode, and all four outputs onto
        /// 1 in 8-4 mode.
        /// </summary>
        private int[] _4in2outOutput8x4 = new int[] { 1, 1, 3, 3 };
        private int[] _8in4outOutput8x4 = new int[] { 1, 1, 1, 1 };

        private int ListNumber = 0;
        private string options = "Auto Detect, ST 2022-6, ST 2110-20, 4K TICO ST 2022-6, 4K ST 2110-20";

        // Valid range of the payload type
        private int payloadMin = 96;
        private int payloadMax = 127;

        // System Index Variables
        private int SystemIndex;

        // Mono lists containing IP configuration data
        private ListIPIOConfig[] _frameIPLists;
        private ListIPSFPConfig _frameIPListsSFP;

        // Records of the most recent time the prior attempted keypad edit was unsuccessful
        private int lastInvalidBulkConfigValue = -1;
        private bool hasInvalidValue = false;

        // Check to see if the in/out list was switched
        private int selectedBoard;

        // Check mode, state, keypad responsiveness
        private bool isModIO;
        private bool haveDisplayedOctetIncMessage = false;
        #endregion

        #region UI Properties
        private bool _isAuto = false;

        private Thickness bulkConfigTextMargin = new Thickness(0, 16, 0, 0);
        private Thickness bulkConfigButtonMargin = new Thickness(0, 0, 0, 0);
        #region Import/Export File Operations
        // Local string for the file path defaulted to the Validate button
        private Visibility _fileOpsVisibility = Visibility.Collapsed;
        private string _cSVFilePath = "IPConfig.xlsx";
        #endregion
        private string _exportBtnText = "Export";
        // String for the text of the Export button (can be "Export" or "Export as V2")
        private bool _isExport = true;

        private Visibility isVideoModeChooserVisible = Visibility.Hidden;
        private Visibility isStream2VideoModeChooserVisible = Visibility.Hidden;
        private Visibility isAudioModeChooserVisible = Visibility.Hidden;

        private Visibility isBoardDHCPModeChooserVisible = Visibility.Hidden;
        private Visibility isBoardSFPSpeedChooserVisible = Visibility.Hidden;
        private Visibility isBoardSfpStreamModeChooserVisible = Visibility.Hidden;

        private Visibility isOctetChooserVisible = Visibility.Hidden;

        private Visibility csvFileBrowser = Visibility.Collapsed;
        private string _videoIOKnobTitle = "Input";

        /// <summary>
        /// Read once when the page model is built. A later change in the BNC count is not picked up
        /// here.
        /// </summary>
        private int _videoIOKnobValueMax = SystemResources.Frame.ResourceModel.NumberOfBNCs;

        private Visibility _videoIOIPListScrollVisibility = Visibility.Visible;

        private Visibility _videoIOSFPListScrollVisibility = Visibility.Visible;

        private string systemInputOutputLabel = Properties.Resources.MOD_IO_IP_CONFIG_SYSTEM_INPUT;
        private string boardInputOutputLabel = Properties.Resources.MOD_IO_IP_CONFIG_BOARD_INPUT;
        private string ipLabel = Properties.Resources.MOD_IO_IP_CONFIG_RECEIVE_IP;
        private string uDPPortSubnetMaskLabel = Properties.Resources.MOD_IO_IP_CONFIG_UDP_PORT;
        private string iGMPv3SSMGatewayLabel = Properties.Resources.MOD_IO_IP_CONFIG_IGMPV3SSM;

        private Visibility isSystemInputOutputVisible = Visibility.Visible;
        private Visibility isBoardInputOutputVisible = Visibility.Visible;
        private Visibility isModeVisible = Visibility.Visible;
        private Visibility isIGMPv3SSMVisible = Visibility.Visible;
        private Visibility isIpStatusVisible = Visibility.Hidden;
        #endregion

        #region Secret Check
        private ObservableCollection<SharedEnums.ePhysicalResourceState> boardType = new ObservableCollection<SharedEnums.ePhysicalResourceState>();
        

        private ObservableCollection<Int16> boardVersion = new ObservableCollection<Int16>();
        

        private Int16 activeBoardVersion = 0;
        

        private int currentVideoBoard = 0;
        

        // Manage active strings of each board presence type
        //     ie. Not Present, Ready, IP Check, Spin Up, Error, Unknown
        string[] _boardStatuses = new string[] { "None", "None", "None", "None", "None", "None", "None", "None", "None", "None", "None", "None", "None", "None" };

        bool isTICOBoardModeValid = false;

        #endregion

        #region Button Controls
        // Keep track of the audio/video mode check so we can maintain the selection as the knobs are turned
        private ObservableCollection<bool> _isCheckedVideoMode = new ObservableCollection<bool> { };
       
        private ObservableCollection<bool> _isCheckedAudioMode = new ObservableCollection<bool> { };
        
        // Condition States:
        //   Note:  This structure is so that the the not auto-configured bools is not overwritting after any change (to the auto config)

        //   Octet bools (mostly unused now (except for to track mode))
        private bool _isCheckedOctet1 = false;
        
        private bool _isCheckedOctet2 = false;
        
        private bool _isCheckedOctet3 = false;
        
        private bool _isCheckedOctet4 = false;
        

        //   DHCP bools (same as mode))
        private bool _isCheckedDHCP = false;
        
        private bool _isCheckedStatic = false;
        

        //   10G v. 25G bools (same as mode))
        private bool _isChecked10G = false;
        
        private bool _isChecked25G = false;
        

        //   Mode : 
        /* 2-1 = Connected to both SMPTE 2022-6 and 2110 inputs/outputs
         *  4-2 = Connected to just SMPTE 2110 inputs/outputs
         *  8-4 = Connected to just SMPTE 2022-6 inputs/outputs*/
        private bool _isChecked2_1 = false;
        
        private bool _isChecked4_2 = false;
        
        private bool _isChecked8_4 = false;

        //   1st v. 2nd v. 3rd v. 4th labels in definition control -> updates based on the octet
        private string _octet1Label = "1st";
        
        private string _octet2Label = "2nd";
        
        private string _octet3Label = "3rd";
        
        private string _octet4Label = "4th";
        

        //-------------------------------------Functionality for the Bulk Configuration UI-------------------------------------
        //   Initial States:
        private bool _isCheckedInputs = true;
        
        private bool _isCheckedOutputs = false;
        
        private bool _isCheckedSFPs = false;
        
        private bool _isCheckedVideo = true;
        
        private bool _isCheckedAudio = false;
        
        private bool _isCheckedAncillary = false;
        
        private bool _isCheckedVideoOrAudio = true; // Video = true, Audio = false
        /// <summary>
        /// Input = true, Output = false. This selects which list the bulk configuration writes to.
        /// </summary>
        private bool _isInputOrOutput = true; // Input = true, Output = false
        
        private Visibility _bulkConfigButtonsVisibility = Visibility.Collapsed;
       
        private Visibility _boardButtonsVisibility = Visibility.Visible;
        

        private int _gridWidth = 1000;
        
        private int _gridHeight = 370;
        
        // Visibility properties
        private Visibility _bulkConfigVisibility = Visibility.Collapsed;
       
        private Visibility _bulkConfigFileOpsVisibility = Visibility.Collapsed;
       
        private Visibility _bulkConfigVisibilityOutput = Visibility.Collapsed;
        private Visibility _bulkConfigVisibilityInputOutput = Visibility.Hidden;
        private Visibility _bulkConfigVisibilitySFP = Visibility.Collapsed;
        private Visibility _bulkConfigVisibilityVideo = Visibility.Collapsed;
        private Visibility _bulkConfigVisibilityAudio = Visibility.Hidden;
        private Visibility _ipConfigVisibility = Visibility.Visible;
        

        // Label below the system button which indicates the currently selected button
        private string _bulkConfigLabel = "Input Video Bulk Configuration";
        

        // DHCP arrays
        private string[] _dhcpMode = new string[4];
        
        // SFP speed, mode, and board DHCP use arrays to track which numbers have already been set
        private string[] _sFPSpeed = new string[4];
        
        // SFP Speed buffers for when we set the video/audio mode to ST 2022-6
        //   Due to the requirement that the board is 4-2 to allow this, we buffer the
        //   values to ensure we don't lose the SFP Speed configuration temporarily set
        private string[] _sFPSpeedBuffer = new string[4];

        /// <summary>
        /// The saved copies start empty so that a board with no saved value can be told apart from
        /// one set to a real speed or mode.
        /// </summary>
        private string[] _sfpSpeedSavedBuffer = new string[] { "", "", "", "" };
        private string[] _dhcpModeSaved = new string[] { "", "", "", "" };
        private string[] _sfpSpeedSaved = new string[] { "", "", "", "" };
        private string _isSavedSpeed = "";

        private string[] _sFPModeBuffer = new string[4];
        private string _isSavedDHCPMode = "";
        private string[] _sFPMode = new string[4];
        /// <summary>
        /// Sized for 14 entries, but InitializeAllLists fills only the first SFPMode.Length of
        /// them.
        /// </summary>
        private string[] _sFPModeAuto = new string[14];

        private string[] _sfpModeSavedBuffer = new string[] { "", "", "", "" };
        private string[] _sfpModeSaved = new string[] { "", "", "", "" };
        private string _isSavedMode = "";

        private string activeDHCPMode = Properties.Resources.NMOS_BOARD_CONFIG_DHCP;
        private string activeSFPSpeed = Properties.Resources.SFP_SPEED_10G;
        private string activeSFPMode = Properties.Resources.SFP_MODE_2_1;
        #endregion
        #region Bulk Configuration UI
        private string _autoReceiveTransmitLabel = "Receive IP";

        private string applySettingsText = "Apply Settings";

        //   Keypad controls
        SWR_Num_Input _keypad = null;

        private IP_Numerical_Input _ipKeypad;
        #endregion

        #region Constructor/Initialization
        public ModIP8x4ControlVM()
        {
            try
            {
                // Set before any other setup, so the static instance points at this object even if
                // a later step throws and the catch below leaves it only partly built.
                _instance = this;
                InitializeCommands();

                dispTimerClock = new DispatcherTimer();
                dispTimerClock.Tick += new System.EventHandler(OnEraseMessageBoxString_Tick);

                // Initialize the data structure
                if (ListOfIPLists == null)
                {
                    // Seven slots. InitializeAllLists fills slot 0 with inputs, slot 1 with
                    // outputs and slot 6 with SFPs. The buffer array below must have the same
                    // shape so the two can be compared and copied slot by slot.
                    ListOfIPLists = new ObservableCollection<VideoIPControlModel>[7];
                    for (int i = 0; i < ListOfIPLists.Count(); i++)
                        ListOfIPLists[i] = new ObservableCollection<VideoIPControlModel>();
                }
                if (ListOfIPListsBuffer == null)
                {
                    ListOfIPListsBuffer = new ObservableCollection<VideoIPControlModel>[7];
                    for (int j = 0; j < ListOfIPListsBuffer.Count(); j++)
                        ListOfIPListsBuffer[j] = new ObservableCollection<VideoIPControlModel>();
                }

                // Initialize the audio mode buttons to all false
                for (int i = 0; i < numAudioModes; i++)
                    IsCheckedAudioMode.Add(false);

                // Initialize the video mode buttons to all false
                for (int i = 0; i < numVideoModes; i++)
                    IsCheckedVideoMode.Add(false);

                // The lists must exist before the frame data is loaded into them by
                // RefreshFrameLists below.
                InitializeAllLists();
                // Dictionary.Add throws on a duplicate key. Every header array must hold unique
                // names, and this may run only once per instance.
                InitializeDictionaries();

                // First get the latest data from the frame from the start
                RefreshFrameLists();
                BoardSubscriptions8x4();
                Subscribe();

                SelectedSystemIndex = 1;//Default to Input

                // Initialize the video board checked to only the first to be true and the rest to be false
                _isVideoBoardChecked = new ObservableCollection<bool>();
                IsVideoBoardChecked.Add(true);
                for (int i = 1; i < numBoards; i++)
                    IsVideoBoardChecked.Add(false);

                // Initialize the video board present list to the 4 boards with all 4 as not present
                _isVideoBoardPresent = new ObservableCollection<string>();
                boardType = new ObservableCollection<SharedEnums.ePhysicalResourceState>();
                boardVersion = new ObservableCollection<short>();
                for (int i = 0; i < numBoards; i++)
                {
                    IsVideoBoardPresent.Add("NotPresent");
                    // Initializing the board types (NOT_NONEXISTENT, REMOVED, FAULTED, READY)
                    BoardType.Add(SharedEnums.ePhysicalResourceState.REMOVED);
                    BoardVersion.Add(0);
                }
                // Guards against numBoards being zero, which would leave BoardVersion empty.
                if (BoardVersion.Count >= 1)
                {
                    ActiveBoardVersion = BoardVersion[0];
                }

                // Must follow the creation of IsVideoBoardChecked above, because it changes
                // entries in that collection.
                UpdateVideoBoardChecked(IOConfigVM.Instance.CurrentVideoBoard);
                // Initialize the ObservableCollection of our BulkConfigurationPreview class

                _bulkConfigPreview = new ObservableCollection<string>();
                // Initialize the label text of the bulk configuration preview
                for (int i = 0; i < 12; i++)
                    BulkConfigPreview.Add("");

                // Initialize the knob controls
                KnobControls = new MMS_Knob_Control[1];
                MasterKnobControl = null;


                // Initialize the video mode validation list
                IsAutoModeVideoChecked.Add(false);
                IsAutoModeVideoChecked.Add(true);
                for (int index = 0; index < numVideoModes - 2; index++)
                    IsAutoModeVideoChecked.Add(false);

                // Initialize the audio mode validation list
                IsAutoModeAudioChecked.Add(false);
                IsAutoModeAudioChecked.Add(true);
                for (int index = 0; index < numAudioModes - 2; index++)
                    IsAutoModeAudioChecked.Add(false);

                bool DisplayIpStatus = false;
                // The status indicator stays hidden unless the config value turns DisplayIpStatus
                // on.
                Utility.Commons.GetConfig("DisplayIPConfigurationStatus", ref DisplayIpStatus);
                if (DisplayIpStatus)
                {
                    IsIpStatusVisible = Visibility.Visible;
                }
                else { IsIpStatusVisible = Visibility.Hidden; }

            }
            catch (Exception e)
            {
                // Every setup failure ends here and is only logged. The steps after the failing
                // one never run, so lists, boards and knobs can stay empty while the page still
                // opens.
                LogManager.LogException(e);
            }
        }

        public void SubscribeToFrameConnection()
        {
            // buffersLoaded is marked only when the stored state differs from the window model.
            // Reopening the page while the connection is unchanged keeps the buffer flags as they
            // are.
            bool oldIsConnected = IsConnected;
            IsConnected = MMS_Window_Model.GetInstance().IsConnected;
            if (oldIsConnected != IsConnected)
            {
                for (int i = 0; i < buffersLoaded.Count(); i++)
                    buffersLoaded[i] = true;
            }

            // Each call adds one more handler. UnsubscribeToFrameConnection must be called once
            // per call of this method, or FrameConnectionChanged runs more than once per event.
            MMS_Window_Model.GetInstance().ConnectionChanged += FrameConnectionChanged;
        }

        public void UnsubscribeToFrameConnection()
        {
            
            MMS_Window_Model.GetInstance().ConnectionChanged -= FrameConnectionChanged;
        }

        // Initialize the SFP mode/speed relationship
        private void InitializeAllLists()
        {
            // Call the list initialization
            InitializeInputLists(numInputsPer8x4Board, numberOfInputsTotal, 0);
            // The last argument is the slot in ListOfIPLists: 0 for inputs, 1 for outputs, 6 for
            // SFPs.
            InitializeOutputLists(numOutputsPer8x4Board, numberOfOutputsTotal, 1);
            InitializeSFPLists(numSFPsPer8x4Board, numberOfSFPsTotal, 6);

            // Initialize each of the board's DHCP and SFP mode states
            for (int i = 0; i < DHCPMode.Length; i++)
                DHCPMode[i] = Properties.Resources.NMOS_BOARD_CONFIG_DHCP;//"DHCP";

            // Initialize each of the board's SFP Speed states
            for (int i = 0; i < SFPSpeed.Length; i++)
                SFPSpeed[i] = Properties.Resources.SFP_SPEED_10G;//"10G";

            // Initialize each of the board's SFP Mode states
            for (int i = 0; i < SFPMode.Length; i++)
            {
                if (i < SFPMode.Length)
                {
                    SFPMode[i] = Properties.Resources.SFP_MODE_2_1; //"2-1";
                    SFPModeAuto[i] = Properties.Resources.SFP_MODE_2_1; //"2-1";
                }
            }

        }
        #endregion

        #region Import Functions
        // Initializes the string dictionaries for reading in the CSV file assets
        private void InitializeDictionaries()
        {
            // Add the first version of the cvs file mappings
            for (int i = 0; i < ConfigFileInputHeadersV1.Count(); i++)
                InputValuesV1.Add(ConfigFileInputHeadersV1[i], i);
            // The V2 and V3 maps are built from their own header arrays, so a header name can map
            // to different columns in each version.
            for (int i = 0; i < ConfigFileInputHeadersV2.Count(); i++)
                InputValuesV2.Add(ConfigFileInputHeadersV2[i], i);
            for (int i = 0; i < ConfigFileInputHeadersV3.Count(); i++)
                InputValuesV3.Add(ConfigFileInputHeadersV3[i], i);

            for (int i = 0; i < ConfigFileOutputHeadersV1.Count(); i++)
                OutputValuesV1.Add(ConfigFileOutputHeadersV1[i], i);
            for (int i = 0; i < ConfigFileOutputHeadersV2.Count(); i++)
                OutputValuesV2.Add(ConfigFileOutputHeadersV2[i], i);
            for (int i = 0; i < ConfigFileOutputHeadersV3.Count(); i++)
                OutputValuesV3.Add(ConfigFileOutputHeadersV3[i], i);
        }

        // Both input dictionaries (V1 and V2) having the same key mappings
        //   ie. 0 maps to {"System Input" ... "Type"}
        private Dictionary<string, int> InputValuesV1 = new Dictionary<string, int>();
        private Dictionary<string, int> InputValuesV2 = new Dictionary<string, int>();
        private Dictionary<string, int> InputValuesV3 = new Dictionary<string, int>();

        // Both output dictionaries (V1 and V2) having the same key mappings
        //   ie. 0 maps to {"System Output" ... "Type"}
        private Dictionary<string, int> OutputValuesV1 = new Dictionary<string, int>();
        private Dictionary<string, int> OutputValuesV2 = new Dictionary<string, int>();
        private Dictionary<string, int> OutputValuesV3 = new Dictionary<string, int>();
        #endregion

        #region Get/Set Functions for Public Members
        // Indicates whether we successfully connected to the frame
        //   Initial value retrieved from the window model (if were coming back to this page)
        //   Updated from the ConnectionChanged event triggered when frame connection changes
        private bool _isConnected = MMS_Window_Model.GetInstance().IsConnected;

        public bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                // PropertyChanged is raised only on a real change, so setting the same value
                // repeatedly does not refresh the bindings.
                if (_isConnected != value)
                {
                    _isConnected = value;

                    OnPropertyChanged("IsConnected");
                }
            }
        }

        #endregion

        // Callback from FrameConnectionChanged
        //     Will then update the IP List Values and SFP List Values if connected, otherwise, clear the lists and indicate IP/SFP not displayed to user
        private void FrameConnectionChanged(object sender, bool isConnected)
        {
            // Set first, so bindings that read IsConnected see the new state before the lists
            // change.
            IsConnected = isConnected;
            if (isConnected)
            {
                // The refresh will query the list inside the IOBoardViewModel
                RefreshFrameLists();
                
                // Use the lists in the IOBoardViewModel to update the UI
                UpdateIPBoardListDisplays();
            }
            else
            {
                // Igore board states when not connected to the frame.
                for (int i = 0; i < IsVideoBoardPresent.Count; i++)
                    IsVideoBoardPresent[i] = "NotPresent";

                // Forcibly update the buffer so we don't have stale values
                SaveBuffer();

                // Status bulbs are cleared last, once board presence and buffers reflect the
                // disconnect.
                ResetBulbs();
            }
        }
    }
}
