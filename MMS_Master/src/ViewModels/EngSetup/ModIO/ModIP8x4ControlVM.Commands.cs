/*
 * Gives the IP control view model its command surface and the mode and octet pickers behind it.
 * InitializeCommands wraps each private handler in a RelayCommand and stores it in a public
 * ICommand property for the view to bind. ExecuteShowModesCmd takes a system index and a 1-based
 * row number, hides the other choosers, clears the matching check collection and records the row
 * and system in _currentBoardIndex and _currentSystemIndex. It then lets SetCurrentVideoMode or
 * SetCurrentAudioMode tick the entry for the row's stored mode. The Auto properties hold auto-fill
 * settings and raise PropertyChanged only when a value really changes.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using CsLib;
using MMS_Master.Models.EngSetup;
using MMS_Master.Properties;
using MMS_Master.Pages;
using MMS_Master.Models;
using System.Windows.Forms;
using Devices;
using SharedEnums;
using MMS_Master.ViewModels;
using System.Management;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        #region Constructors
        #endregion

        #region Commands
        /// <summary>
        /// Builds one RelayCommand per handler. Every ICommand property below stays null until this
        /// runs, so a view that reads the properties earlier gets no command. Calling it again
        /// creates fresh instances, but views that are already bound keep the old ones, because the
        /// properties raise no change notification.
        /// </summary>
        private void InitializeCommands()
        {
            ShowModesCmd = new RelayCommand(this.ExecuteShowModesCmd);
            ChangeModeCmd = new RelayCommand(this.ExecuteChangeModeCmd);
            DefaultSettingsCmd = new RelayCommand(this.ExecuteSetDefaultsCmd);
            AutoCompleteCmd = new RelayCommand(this.ExecuteAutoCompleteCmd);
            ExportXLSXCmd = new RelayCommand(this.ExecuteExportXLSXCmd);
            RestoreSettingsCmd = new RelayCommand(this.ExecuteRestoreSettingsCmd);
            ApplySettingsCmd = new RelayCommand(this.ExecuteApplySettingsCmd);
            ClearCmd = new RelayCommand(this.ExecuteClearCmd);
            ResetBoardCmd = new RelayCommand(this.ExecuteResetBoardCmd);
            ChangeIPDisplayCmd = new RelayCommand(this.ExecuteChangeIPDisplayCmd);
            ChangeVideoBoardCmd = new RelayCommand(this.ExecuteChangeVideoBoardCmd);
            ChangeIPSettingModeCmd = new RelayCommand(this.ExecuteChangeIPSettingModeCmd);

            // Commands for the per-row stream fields: address, UDP port, SSM source address and ST
            // 2022-7, each with an enable command beside it.
            CmdReceiveTransmitIPAddress = new RelayCommand(this.ExecuteCmdReceiveTransmitIPAddress);
            CmdUDPPort = new RelayCommand(this.ExecuteCmdUDPPort);
            // The property and handler names differ here (IPAddress against Address). A search by
            // property name alone will not find the handler.
            CmdIGMPv3SSMIPAddress = new RelayCommand(this.ExecuteCmdIGMPv3SSMAddress);
            CmdReceiveTransmitIPEnable = new RelayCommand(this.ExecuteCmdReceiveTransmitIPEnable);
            CmdUDPPortEnable = new RelayCommand(this.ExecuteCmdUDPPortEnable);
            CmdIGMPv3SSMIPAddressEnable = new RelayCommand(this.ExecuteCmdIGMPv3SSMIPAddressEnable);
            // These three Auto-prefixed properties are wired to handlers whose names lack the Auto
            // prefix. Search by handler name when tracing them.
            CmdAutoSFPLocalIPEnable = new RelayCommand(this.ExecuteCmdSFPLocalIPEnable);
            CmdAutoSFPSubnetMaskEnable = new RelayCommand(this.ExecuteCmdSFPSubnetMaskEnable);
            CmdAutoSFPGatewayEnable = new RelayCommand(this.ExecuteCmdSFPGatewayEnable);
            CmdST20227 = new RelayCommand(this.ExecuteCmdST20227);
            ChangeBoardDHCPModeCmd = new RelayCommand(this.ExecuteChangeBoardDHCPModeCmd);
            ChangeBoardSFPSpeedCmd = new RelayCommand(this.ExecuteChangeBoardSFPSpeedCmd);
            ChangeSfpStreamModeCmd = new RelayCommand(this.ExecuteChangeSfpStreamModeCmd);

            // Commands for confirming choices made in the SFP, DHCP, mode and octet choosers, and
            // for the board-level SFP address fields.
            SFPDoneCmd = new RelayCommand(this.ExecuteSFPDoneCmd);
            DHCPModeDoneCmd = new RelayCommand(this.ExecuteDHCPModeDoneCmd);
            ModeDoneCmd = new RelayCommand(this.ExecuteModeDoneCmd);
            ChangeOctetCmd = new RelayCommand(this.ExecuteChangeOctetCmd);
            OctetDoneCmd = new RelayCommand(this.ExecuteOctetDoneCmd);
            CmdSFPLocalIP = new RelayCommand(this.ExecuteCmdSFPLocalIP);
            CmdSFPSubnetMask = new RelayCommand(this.ExecuteCmdSFPSubnetMask);
            CmdSFPGateway = new RelayCommand(this.ExecuteCmdSFPGateway);

            // Confirms or cancels the auto-fill settings gathered by the commands that follow.
            AutoEnterCmd = new RelayCommand(this.ExecuteAutoEnterCmd);
            AutoCancelCmd = new RelayCommand(this.ExecuteAutoCancelCmd);

            // Auto-fill parameters: a row range, and for each address field a base value, the
            // octet to step and the increment. Port, payload type, mode, SFP speed, SFP mode and
            // video range have their own entries.
            CmdAutoRangeStart = new RelayCommand(this.ExecuteCmdAutoRangeStart);
            CmdAutoRangeEnd = new RelayCommand(this.ExecuteCmdAutoRangeEnd);
            CmdAutoReceiveTransmitIPAddress = new RelayCommand(this.ExecuteCmdAutoReceiveTransmitIPAddress);
            CmdAutoReceiveTransmitOctet = new RelayCommand(this.ExecuteCmdAutoReceiveTransmitOctet);
            CmdAutoReceiveTransmitInc = new RelayCommand(this.ExecuteCmdAutoReceiveTransmitInc);
            CmdAutoUDPPort = new RelayCommand(this.ExecuteCmdAutoUDPPort);
            CmdAutoUDPPortInc = new RelayCommand(this.ExecuteCmdAutoUDPPortInc);
            // As with CmdIGMPv3SSMIPAddress, the handler name ends in Address rather than
            // IPAddress.
            CmdAutoIGMPv3SSMIPAddress = new RelayCommand(this.ExecuteCmdAutoIGMPv3SSMAddress);
            CmdAutoIGMPv3SSMOctet = new RelayCommand(this.ExecuteCmdAutoIGMPv3SSMOctet);
            CmdAutoIGMPv3SSMInc = new RelayCommand(this.ExecuteCmdAutoIGMPv3SSMInc);
            CmdST20227Enable = new RelayCommand(this.ExecuteCmdST20227Enable);
            CmdST20227EnableIsChecked = new RelayCommand(this.ExecuteCmdST20227EnableIsChecked);
            CmdAutoMode = new RelayCommand(this.ExecuteCmdAutoMode);
            CmdAutoModeEnable = new RelayCommand(this.ExecuteCmdAutoModeEnable);
            CmdPayloadType = new RelayCommand(this.ExecuteCmdPayloadType);
            CmdAutoPayloadType = new RelayCommand(this.ExecuteCmdAutoPayloadType);
            CmdAutoPayloadTypeEnable = new RelayCommand(this.ExecuteCmdAutoPayloadTypeEnable);
            CmdAutoSFPLocalIP = new RelayCommand(this.ExecuteCmdAutoSFPLocalIP);
            CmdAutoSFPLocalIPOctet = new RelayCommand(this.ExecuteCmdAutoSFPLocalIPOctet);
            CmdAutoSFPLocalIPInc = new RelayCommand(this.ExecuteCmdAutoSFPLocalIPInc);
            CmdAutoSFPSubnetMask = new RelayCommand(this.ExecuteCmdAutoSFPSubnetMask);
            CmdAutoSFPSubnetMaskOctet = new RelayCommand(this.ExecuteCmdAutoSFPSubnetMaskOctet);
            CmdAutoSFPSubnetMaskInc = new RelayCommand(this.ExecuteCmdAutoSFPSubnetMaskInc);
            CmdAutoSFPGateway = new RelayCommand(this.ExecuteCmdAutoSFPGateway);
            CmdAutoSFPGatewayOctet = new RelayCommand(this.ExecuteCmdAutoSFPGatewayOctet);
            CmdAutoSFPGatewayInc = new RelayCommand(this.ExecuteCmdAutoSFPGatewayInc);
            CmdAutoSFPSpeedEnable = new RelayCommand(this.ExecuteCmdAutoSFPSpeedEnable);
            CmdAutoSFPSpeed = new RelayCommand(this.ExecuteCmdAutoSFPSpeed);
            CmdAutoSFPModeEnable = new RelayCommand(this.ExecuteCmdAutoSFPModeEnable);
            CmdAutoSFPVideoEnable = new RelayCommand(this.ExecuteCmdAutoSFPVideoEnable);
            CmdAutoSFPMode = new RelayCommand(this.ExecuteCmdAutoSFPMode);
            CmdAutoSFPVideoStart = new RelayCommand(this.ExecuteCmdAutoSFPVideoStart);
            CmdAutoSFPVideoEnd = new RelayCommand(this.ExecuteCmdAutoSFPVideoEnd);
            CmdSelectInput = new RelayCommand(this.ExecuteCmdSelectInput);
            CmdBoardDHCPMode = new RelayCommand(this.ExecuteCmdBoardDHCPMode);
            CmdBoardSFPSpeed = new RelayCommand(this.ExecuteCmdBoardSFPSpeed);
            CmdSfpStreamMode = new RelayCommand(this.ExecuteCmdSfpStreamMode);
        }

        /// <summary>
        /// Each command property has a public setter that raises no PropertyChanged. Assigning a
        /// new command after the view has bound leaves the view on the old instance.
        /// </summary>
        public ICommand AutoCompleteCmd { get; set; }

        public ICommand ExportXLSXCmd { get; set; }

        public ICommand RestoreSettingsCmd { get; set; }

        public ICommand ApplySettingsCmd { get; set; }

        public ICommand ResetBoardCmd { get; set; }

        public ICommand ClearCmd { get; set; }

        public ICommand ShowModesCmd { get; set; }

        public ICommand ChangeModeCmd { get; set; }

        public ICommand ChangeIPDisplayCmd { get; set; }

        public ICommand ChangeVideoBoardCmd { get; set; }

        public ICommand ChangeIPSettingModeCmd { get; set; }

        public ICommand DefaultSettingsCmd { get; set; }

        public ICommand CmdReceiveTransmitIPEnable { get; set; }

        public ICommand CmdUDPPortEnable { get; set; }

        public ICommand CmdIGMPv3SSMIPAddressEnable { get; set; }

        public ICommand CmdAutoSFPLocalIPEnable { get; set; }

        public ICommand CmdAutoSFPSubnetMaskEnable { get; set; }

        public ICommand CmdAutoSFPGatewayEnable { get; set; }

        public ICommand CmdST20227Enable { get; set; }

        public ICommand CmdST20227EnableIsChecked { get; set; }

        public ICommand CmdAutoModeEnable { get; set; }

        public ICommand CmdAutoMode { get; set; }

        public ICommand CmdAutoSFPSpeedEnable { get; set; }

        public ICommand CmdAutoSFPSpeed { get; set; }

        public ICommand CmdAutoSFPModeEnable { get; set; }

        public ICommand CmdAutoSFPVideoEnable { get; set; }

        public ICommand CmdAutoSFPMode { get; set; }

        public ICommand CmdAutoSFPVideoStart { get; set; }

        public ICommand CmdAutoSFPVideoEnd { get; set; }

        public ICommand CmdReceiveTransmitIPAddress { get; set; }

        public ICommand CmdUDPPort { get; set; }

        public ICommand CmdIGMPv3SSMIPAddress { get; set; }

        public ICommand CmdST20227 { get; set; }

        public ICommand ChangeBoardDHCPModeCmd { get; set; }

        public ICommand ChangeBoardSFPSpeedCmd { get; set; }

        public ICommand ChangeSfpStreamModeCmd { get; set; }

        public ICommand SFPDoneCmd { get; set; }

        public ICommand DHCPModeDoneCmd { get; set; }

        public ICommand ModeDoneCmd { get; set; }

        public ICommand ChangeOctetCmd { get; set; }

        public ICommand OctetDoneCmd { get; set; }

        public ICommand CmdSFPLocalIP { get; set; }

        public ICommand CmdSFPSubnetMask { get; set; }

        public ICommand CmdSFPGateway { get; set; }

        public ICommand AutoEnterCmd { get; set; }

        public ICommand AutoCancelCmd { get; set; }

        public ICommand CmdAutoRangeStart { get; set; }

        public ICommand CmdAutoRangeEnd { get; set; }

        public ICommand CmdAutoReceiveTransmitIPAddress { get; set; }

        public ICommand CmdAutoReceiveTransmitOctet { get; set; }

        public ICommand CmdAutoReceiveTransmitInc { get; set; }

        public ICommand CmdAutoUDPPort { get; set; }

        public ICommand CmdAutoUDPPortInc { get; set; }

        public ICommand CmdAutoIGMPv3SSMIPAddress { get; set; }

        public ICommand CmdAutoIGMPv3SSMOctet { get; set; }

        public ICommand CmdAutoIGMPv3SSMInc { get; set; }

        public ICommand CmdAutoSFPLocalIP { get; set; }

        public ICommand CmdAutoSFPLocalIPOctet { get; set; }

        public ICommand CmdAutoSFPLocalIPInc { get; set; }

        public ICommand CmdAutoSFPSubnetMask { get; set; }

        public ICommand CmdAutoSFPSubnetMaskOctet { get; set; }

        public ICommand CmdAutoSFPSubnetMaskInc { get; set; }

        public ICommand CmdAutoSFPGateway { get; set; }

        public ICommand CmdAutoSFPGatewayOctet { get; set; }

        public ICommand CmdAutoSFPGatewayInc { get; set; }

        public ICommand CmdSelectInput { get; set; }

        public ICommand CmdPayloadType { get; set; }

        public ICommand CmdAutoPayloadType { get; set; }

        public ICommand CmdAutoPayloadTypeEnable { get; set; }

        public ICommand CmdBoardDHCPMode { get; set; }

        public ICommand CmdBoardSFPSpeed { get; set; }

        public ICommand CmdSfpStreamMode { get; set; }

        /// <summary>
        /// The parameter must be an object[] whose first two items are boxed ints: the active
        /// system number, then the 1-based row number. Any other shape throws an
        /// InvalidCastException or an IndexOutOfRangeException before any state changes. For
        /// example, {0, 3} opens the chooser for the third row of ModIOIPListFiltered, read from
        /// index 2.
        /// </summary>
        private void ExecuteShowModesCmd(object boardInfo)
        {
            object[] brdInfo = (object[])boardInfo;
            int activeSystemNum = (int)brdInfo[0];
            int buttonNum = (int)brdInfo[1];

            // The SFP speed and stream mode choosers are collapsed so they can't stay open
            // alongside the mode chooser that opens here.
            IsBoardSFPSpeedChooserVisible = System.Windows.Visibility.Collapsed;
            IsBoardSfpStreamModeChooserVisible = System.Windows.Visibility.Collapsed;

            /* Does active mode support a video mode? */
            if (IsCheckedVideo == true)
            {
                //Set mode buttons
                IsAudioModeChooserVisible = System.Windows.Visibility.Hidden;
                // Every mode chooser is hidden first. Exactly one of them is then made visible
                // below, so a chooser left open for an earlier row never shows beside the new one.
                IsVideoModeChooserVisible = System.Windows.Visibility.Hidden;
                IsStream2VideoModeChooserVisible = System.Windows.Visibility.Hidden;

                //Check to see if indeed this board doesn't contain all cleared video modes. If the board is in disable mode there is a chance
                //this board cannot handle the mode campared to a previous board. Clear before you check to ensure none of the modes are
                //checked for, which means no board modes should be a problem
                for (int i = 0; i < IsCheckedVideoMode.Count; i++)
                {
                    // Clears every flag. SetCurrentVideoMode only sets a single entry to true, so
                    // any flag left over from an earlier row would stay ticked.
                    IsCheckedVideoMode[i] = false;
                }

                // Keeps the row and system the open chooser refers to, in fields the class can
                // read once the chooser has been dismissed.
                _currentBoardIndex = buttonNum;
                _currentSystemIndex = activeSystemNum;
                // Sets the flag that matches this row's stored mode. If the mode text matches no
                // known case, every flag stays false.
                SetCurrentVideoMode(buttonNum);
                // The button number is the row within the shown board, so the status is read for
                // the board the rows belong to. Any board without a status entry gets the normal
                // video chooser.
                if (currentVideoBoard < BoardStatuses.Length && BoardStatuses[currentVideoBoard] == "AIP")
                {
                    // The second-stream video chooser is used only when the status entry equals
                    // "AIP" exactly. The comparison is case-sensitive and ordinal.
                    IsStream2VideoModeChooserVisible = System.Windows.Visibility.Visible;
                }
                else
                {
                    IsVideoModeChooserVisible = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                //Set mode buttons
                IsVideoModeChooserVisible = System.Windows.Visibility.Hidden;
                IsAudioModeChooserVisible = System.Windows.Visibility.Hidden;
                IsStream2VideoModeChooserVisible = System.Windows.Visibility.Hidden;

                // Same clearing as the video branch: SetCurrentAudioMode sets at most one entry,
                // so the others must start false.
                for (int i = 0; i < IsCheckedAudioMode.Count; i++)
                {
                    IsCheckedAudioMode[i] = false;
                }

                //Check to see if indeed this board doesn't contain all cleared audio modes. If the board is in disable mode there is a chance
                //this board cannot handle the mode campared to a previous board. Clear before you check to ensure none of the modes are
                //checked for, which means no board modes should be a problem

                _currentBoardIndex = buttonNum;
                _currentSystemIndex = activeSystemNum;
                SetCurrentAudioMode(buttonNum);
                // The audio chooser is shown without checking BoardStatuses, unlike the video
                // branch, so every board gets the same audio chooser.
                IsAudioModeChooserVisible = System.Windows.Visibility.Visible;

            }
        }
        #endregion //Commands

        #region Properties
        /// <summary>
        /// Each property here raises PropertyChanged only when the new value differs from the
        /// stored one. Setting the same value twice notifies the view once, and a binding that
        /// writes back an unchanged value causes no extra updates.
        /// </summary>
        public bool AutoST20227EnableIsChecked
        {
            get
            {
                return _autoST20227EnableIsChecked;
            }
            set
            {
                if (this._autoST20227EnableIsChecked != value)
                {
                    this._autoST20227EnableIsChecked = value;
                    this.OnPropertyChanged("AutoST20227EnableIsChecked");
                }
            }
        }
        public bool AutoModeEnable
        {
            get
            {
                return _autoModeEnable;
            }
            set
            {
                if (this._autoModeEnable != value)
                {
                    this._autoModeEnable = value;
                    this.OnPropertyChanged("AutoModeEnable");
                }
            }
        }
        public bool AutoPayloadTypeEnable
        {
            get
            {
                return _autoPayloadTypeEnable;
            }
            set
            {
                if (this._autoPayloadTypeEnable != value)
                {
                    this._autoPayloadTypeEnable = value;
                    this.OnPropertyChanged("AutoPayloadTypeEnable");
                }
            }
        }
        public bool AutoSFPSpeedEnable
        {
            get
            {
                return _autoSFPSpeedEnable;
            }
            set
            {
                if (this._autoSFPSpeedEnable != value)
                {
                    this._autoSFPSpeedEnable = value;
                    this.OnPropertyChanged("AutoSFPSpeedEnable");
                }
            }
        }
        public bool AutoSFPModeEnable
        {
            get
            {
                return _autoSFPModeEnable;
            }
            set
            {
                if (this._autoSFPModeEnable != value)
                {
                    this._autoSFPModeEnable = value;
                    this.OnPropertyChanged("AutoSFPModeEnable");
                }
            }
        }
        public bool AutoSFPVideoEnable
        {
            get
            {
                return _autoSFPVideoEnable;
            }
            set
            {
                if (this._autoSFPVideoEnable != value)
                {
                    this._autoSFPVideoEnable = value;
                    this.OnPropertyChanged("AutoSFPVideoEnable");
                }
            }
        }
        /// <summary>
        /// Start and end of the auto-fill video range. The setters do not check that the start is
        /// at or below the end.
        /// </summary>
        public int AutoSFPVideoStart
        {
            get
            {
                return _autoSFPVideoStart;
            }
            set
            {
                if (this._autoSFPVideoStart != value)
                {
                    this._autoSFPVideoStart = value;
                    this.OnPropertyChanged("AutoSFPVideoStart");
                }
            }
        }
        public int AutoSFPVideoEnd
        {
            get
            {
                return _autoSFPVideoEnd;
            }
            set
            {
                if (this._autoSFPVideoEnd != value)
                {
                    this._autoSFPVideoEnd = value;
                    this.OnPropertyChanged("AutoSFPVideoEnd");
                }
            }
        }
        /// <summary>
        /// For collection properties, != compares references. Assigning a different collection
        /// notifies even when the contents match. Changing items inside the current collection
        /// bypasses this setter and relies on the collection's own CollectionChanged event.
        /// </summary>
        public ObservableCollection<bool> AutoSFPSpeed
        {
            get
            {
                return _autoSFPSpeed;
            }
            set
            {
                if (this._autoSFPSpeed != value)
                {
                    this._autoSFPSpeed = value;
                    this.OnPropertyChanged("AutoSFPSpeed");
                }
            }
        }
        public ObservableCollection<bool> AutoSFPMode
        {
            get
            {
                return _autoSFPMode;
            }
            set
            {
                if (this._autoSFPMode != value)
                {
                    this._autoSFPMode = value;
                    this.OnPropertyChanged("AutoSFPMode");
                }
            }
        }
        /// <summary>
        /// String != compares by value, so assigning an equal but separate string does not raise a
        /// notification.
        /// </summary>
        public string AutoSFPSpeedActive
        {
            get
            {
                return _autoSFPSpeedActive;
            }
            set
            {
                if (this._autoSFPSpeedActive != value)
                {
                    this._autoSFPSpeedActive = value;
                    this.OnPropertyChanged("AutoSFPSpeedActive");
                }
            }
        }
        public string AutoSFPModeActive
        {
            get
            {
                return _autoSFPModeActive;
            }
            set
            {
                if (this._autoSFPModeActive != value)
                {
                    this._autoSFPModeActive = value;
                    this.OnPropertyChanged("AutoSFPModeActive");
                }
            }
        }
        public ObservableCollection<bool> IsAutoModeVideoChecked
        {
            get
            {
                return _isAutoModeVideoChecked;
            }
            set
            {
                if (this._isAutoModeVideoChecked != value)
                {
                    this._isAutoModeVideoChecked = value;
                    this.OnPropertyChanged("IsAutoModeVideoChecked");
                }
            }
        }
        public ObservableCollection<bool> IsAutoModeAudioChecked
        {
            get
            {
                return _isAutoModeAudioChecked;
            }
            set
            {
                if (this._isAutoModeAudioChecked != value)
                {
                    this._isAutoModeAudioChecked = value;
                    this.OnPropertyChanged("IsAutoModeAudioChecked");
                }
            }
        }
        /// <summary>
        /// The selected video and audio modes for auto-fill use the same equality guard.
        /// </summary>
        public eIpVideoMode AutoModeVideo
        {
            get
            {
                return _autoModeVideo;
            }
            set
            {
                if (this._autoModeVideo != value)
                {
                    this._autoModeVideo = value;
                    this.OnPropertyChanged("AutoModeVideo");
                }
            }
        }
        public eIpAudioMode AutoModeAudio
        {
            get
            {
                return _autoModeAudio;
            }
            set
            {
                if (this._autoModeAudio != value)
                {
                    this._autoModeAudio = value;
                    this.OnPropertyChanged("AutoModeAudio");
                }
            }
        }
        public string AutoPayloadType
        {
            get
            {
                return _autoPayloadType;
            }
            set
            {
                if (this._autoPayloadType != value)
                {
                    this._autoPayloadType = value;
                    this.OnPropertyChanged("AutoPayloadType");
                }
            }
        }

        /// <summary>
        /// boardNumber is 1-based and is turned into a list index by subtracting 1. A value of 0 or
        /// one past the last row gives an out-of-range index. The mode string is matched exactly,
        /// including case and spacing, against the literals below.
        /// </summary>
        private void SetCurrentVideoMode(int boardNumber)
        {
            string mode = string.Empty;
            mode = ModIOIPListFiltered[boardNumber - 1].Mode;

            switch (mode)
            {
                case "Auto Detect":
                    // Each case turns the VideoModes member into its integer value and uses it as
                    // the position in IsCheckedVideoMode. That collection must therefore have an
                    // entry for every member used here.
                    IsCheckedVideoMode[Convert.ToInt16(VideoModes.AutoDetect)] = true;
                    break;
                case "ST 2022-6":
                    IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST20226)] = true;
                    break;
                case "ST 2110-20":
                    IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211020)] = true;
                    break;
                case "4K TICO ST 2022-6":
                    IsCheckedVideoMode[Convert.ToInt16(VideoModes.TICO4K20226)] = true;
                    break;
                case "4K ST 2110-20":
                    IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST2110204K)] = true;
                    break;
                // An unrecognised mode, such as an empty string, changes nothing.
                // ExecuteShowModesCmd has already cleared the flags, so the chooser opens with
                // nothing ticked.
                default:
                    //Do Nothing
                    break;
            }
        }

        /// <summary>
        /// Uses the same 1-based row lookup as SetCurrentVideoMode but matches against resource
        /// strings rather than literals. string.CompareTo is culture-sensitive, and a null Mode
        /// throws a NullReferenceException. A mode matching none of the four leaves every audio
        /// flag as it was.
        /// </summary>
        private void SetCurrentAudioMode(int boardNumber)
        {
            string mode = string.Empty;

            mode = ModIOIPListFiltered[boardNumber - 1].Mode;

            if (mode.CompareTo(Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_125US) == 0)
            {
                // Each branch indexes IsCheckedAudioMode by the integer value of an AudioModes
                // member, in the same way the video helper uses VideoModes.
                IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K125us)] = true;
            }
            else if (mode.CompareTo(Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_1MS) == 0)
            {
                IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K1ms)] = true;
            }
            else if (mode.CompareTo(Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US) == 0)
            {
                IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K125us)] = true;
            }
            else if (mode.CompareTo(Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_1MS) == 0)
            {
                IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K1ms)] = true;
            }
        }

        /// <summary>
        /// isReceiveTransmit picks which address field to read: 0 is receive/transmit, 1 is IGMPv3
        /// SSM, 2 is SFP local IP, 3 is subnet mask, and any other value is gateway. currSFP picks
        /// the first or second SFP copy of that field. For example, (2, 3) reads
        /// AutoSFPSubnetMaskOctet2 and (1, 4) reads AutoSFPGatewayOctet.
        /// </summary>
        private void SetCurrentOctet(int currSFP, int isReceiveTransmit)
        {
            string octet = AutoReceiveTransmitOctet;

            // For field 0, only currSFP == 2 switches to the second copy. Any other currSFP keeps
            // the first copy set above.
            if (isReceiveTransmit == 0)
            {
                if (currSFP == 2)
                {
                    octet = AutoReceiveTransmitOctet2;
                }
            }
            else if (isReceiveTransmit == 1)
            {
                // For fields 1 to 4, currSFP == 1 selects the first copy and any other value, 0
                // included, selects the second. This differs from the rule for field 0.
                if (currSFP == 1)
                {
                    octet = AutoiGMPv3SSMOctet;
                }
                else
                {
                    octet = AutoiGMPv3SSMOctet2;
                }
            }
            else if (isReceiveTransmit == 2)
            {
                if (currSFP == 1)
                {
                    octet = AutoSFPLocalIPOctet;
                }
                else
                {
                    octet = AutoSFPLocalIPOctet2;
                }
            }
            else if (isReceiveTransmit == 3)
            {
                if (currSFP == 1)
                {
                    octet = AutoSFPSubnetMaskOctet;
                }
                else
                {
                    octet = AutoSFPSubnetMaskOctet2;
                }
            }
            else
            { //assume = 4
                if (currSFP == 1)
                {
                    octet = AutoSFPGatewayOctet;
                }
                else
                {
                    octet = AutoSFPGatewayOctet2;
                }
            }


            // Only the matching flag is set to true. The other octet flags are not cleared here,
            // so they must already be false for the chooser to show a single selection. A null or
            // unrecognised string, like "1st", selects the first octet.
            switch (octet)
            {
                case "1st":
                    IsCheckedOctet1 = true;
                    break;
                case "2nd":
                    IsCheckedOctet2 = true;
                    break;
                case "3rd":
                    IsCheckedOctet3 = true;
                    break;
                case "4th":
                    IsCheckedOctet4 = true;
                    break;
                default:
                    IsCheckedOctet1 = true;
                    break;
            }
        }
        #endregion //Properties
    }
}
