#region Using Directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using MMS_Master.Models.EngSetup;
using MMS_Master.Models;
using MMS_Master.Pages;
using MMS_Master.Properties;
using MMS_Master.ViewModels;

using SharedEnums;

#endregion

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        #region Commands

        /// <summary>
        /// Public, settable ICommand auto-properties. Their setters raise no change notification,
        /// so a binding that has already read one will not see a later replacement.
        /// </summary>
        public ICommand ChangeIPDisplayCmd { get; set; }
        public ICommand ChangeVideoBoardCmd { get; set; }
        public ICommand ChangeIPSettingModeCmd { get; set; }
        public ICommand ChangeStaticRouteCmd { get; set; }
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
        public ICommand CmdAutoStreamNum { get; set; }

        public ICommand CmdAutoSFPSpeedEnable { get; set; }
        public ICommand CmdAutoSFPSpeedEnableEIP { get; set; }
        public ICommand CmdAutoSFPSpeed { get; set; }
        public ICommand CmdAutoSFPSpeedEIP { get; set; }
        public ICommand CmdAutoSFPModeEnable { get; set; }
        public ICommand CmdAutoSFPVideoInputEnable { get; set; }
        public ICommand CmdAutoSFPVideoEnable { get; set; }
        public ICommand CmdAutoSFPModEnable { get; set; }
        public ICommand CmdAutoSFPMode { get; set; }
        public ICommand CmdAutoSFPVideoInput { get; set; }
        public ICommand CmdAutoSFPVideoStart { get; set; }
        public ICommand CmdAutoSFPModStart { get; set; }
        public ICommand CmdAutoSFPVideoEnd { get; set; }
        public ICommand CmdAutoSFPModEnd { get; set; }

        public ICommand CmdReceiveTransmitIPAddress { get; set; }
        public ICommand CmdUDPPort { get; set; }
        public ICommand CmdIGMPv3SSMIPAddress { get; set; }
        public ICommand CmdST20227 { get; set; }
        public ICommand ChangeBoardDHCPModeCmd { get; set; }
        public ICommand ChangeBoardSFPSpeedCmd { get; set; }
        public ICommand ChangeSfpStreamModeCmd { get; set; }
        public ICommand ChangeVideoInputStreamFormatCmd { get; set; }

        public ICommand SFPDoneCmd { get; set; }
        public ICommand VideoInputStreamFormatDoneCmd { get; set; }
        public ICommand DHCPModeDoneCmd { get; set; }
        public ICommand ModeDoneCmd { get; set; }

        public ICommand ChangeOctetCmd { get; set; }
        public ICommand OctetDoneCmd { get; set; }
        public ICommand CmdSFPLocalIP { get; set; }
        public ICommand CmdSFPSubnetMask { get; set; }
        public ICommand CmdSFPGateway { get; set; }
        public ICommand CmdPayloadType { get; set; }

        public ICommand AutoEnterCmd { get; set; }
        public ICommand AutoBoardEnterCmd { get; set; }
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

        public ICommand CmdAutoPayloadType { get; set; }
        public ICommand CmdAutoAudioChannel { get; set; }
        public ICommand CmdAutoPayloadTypeEnable { get; set; }
        public ICommand CmdBoardDHCPMode { get; set; }
        public ICommand CmdBoardSFPSpeed { get; set; }
        public ICommand CmdSfpStreamMode { get; set; }
        public ICommand CmdVideoInputStreamFormat { get; set; }

        #endregion

        #region Commands Callbacks

        /// <summary>
        /// Expects an object[] of { system index (int, 1-based), board number (int, 1-based),
        /// isStream1 (bool) }. Each element is unboxed with a direct cast, so any other element
        /// type throws InvalidCastException.
        /// </summary>
        private void ExecuteShowModesCmd(object boardInfo)
        {
            var args = (object[])boardInfo;

            if (args.Length != 3)
                LogNut.LogManager.LogDebug("ExecuteCmdReceiveTransmitIPAddress Invalid Number of Args: " + args.Length);

            // Both indexes are used minus one later: the system index addresses
            // ListOfIPLists[ListNumber] and the board number addresses VideoIOIPListFiltered.
            int systemIndex = (int)args[0];
            int boardNum = (int)args[1]; // Board Number (1 based)
            bool isStream1 = (bool)args[2];

            LogNut.LogManager.LogDebug("ExecuteShowModesCmd: args length " + args.Length + ", board num " + boardNum + ", isStream1 = " + isStream1);
            // Hides any chooser that is already open, so only the one made visible below is shown.
            CollapsePopUps();

            // IsCheckedVideo decides whether this opens the video-mode chooser or the audio
            // mode/channel chooser.
            if (IsCheckedVideo)
            {
                // Clears every video check first, so only the box set by SetCurrentVideoMode stays
                // checked.
                for (int i = 0; i < IsCheckedVideoMode.Count; i++)
                {
                    IsCheckedVideoMode[i] = false;
                }

                // These fields are the shared state that the change commands read to find which
                // entry and which stream to rewrite.
                _currentBoardIndex = boardNum;
                _currentSystemIndex = systemIndex;
                _isCurrentStreamNumber1 = isStream1;
                
                SetCurrentVideoMode(boardNum, isStream1);


                // Stream 2 of a JPEG-XS board gets its own chooser. Every other case uses the main
                // chooser, where TICO modes are flagged invalid while the active SFP mode equals
                // the SFP_MODE_2_1 resource string.
                if (IsJPEGXSBoard(currentVideoBoard) && !isStream1)
                {
                    IsStream2VideoModeChooserVisible = Visibility.Visible;
                }
                else
                {
                    IsVideoModeChooserVisible = Visibility.Visible;
                    if (ActiveSFPMode == MMS_Master.Properties.Resources.SFP_MODE_2_1)
                    {
                        IsTICOBoardModeValid = false;
                    }
                    else
                    {
                        IsTICOBoardModeValid = true;
                    }
                }
            }
            else
            {
                // Clears both audio check lists, so only the format and channel found by
                // SetCurrentAudioChannel remain checked.
                for (int i = 0; i < IsCheckedAudioMode.Count; i++)
                {
                    IsCheckedAudioMode[i] = false;
                }
                for (int i = 0; i < IsCheckedAudioChannel.Count; i++)
                {
                    IsCheckedAudioChannel[i] = false;
                }
                
                _currentBoardIndex = boardNum;
                _currentSystemIndex = systemIndex;
                
                // Audio entries are treated as single-stream. Forcing stream 1 makes
                // ExecuteChangeModeCmd write to the entry's own Mode, not to Stream2.
                _isCurrentStreamNumber1 = true;
                SetCurrentAudioChannel(boardNum);

                
                IsAudioModeChooserVisible = Visibility.Visible;

            }
        }

        /// <summary>
        /// Reads the mode text from the filtered board entry (boardNumber - 1). Stream 2's mode is
        /// used only when it was requested and Stream2 exists; otherwise the text falls back to the
        /// stream 1 mode.
        /// </summary>
        private void SetCurrentVideoMode(int boardNumber, bool isStream1)
        {
            string mode = string.Empty;

            if (isStream1 || VideoIOIPListFiltered[boardNumber - 1].Stream2 == null)
            {
                mode = VideoIOIPListFiltered[boardNumber - 1].Mode;
            }
            else
            {
                mode = VideoIOIPListFiltered[boardNumber - 1].Stream2.Mode;
            }

            // Line breaks in the stored text become single spaces and carriage returns are
            // dropped. For example, "ST 2110-20\r\nMonitor Output" becomes "ST 2110-20 Monitor
            // Output" and matches its case below.
            mode = mode.Replace("\n", " ").Replace("\r", "");
            // Each case checks the box whose index is the VideoModes enum's numeric value. Text
            // that matches no case leaves every video box unchecked.
            switch (mode)
            {
                case "Auto Detect":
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

                case "ST 2110-20 Monitor Output":
                    IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211020MonitorOutput)] = true;
                    break;

                case "ST 2110-22 5:1 JPEG-XS":
                    IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211022_5_1_JPEG_XS)] = true;
                    break;

                case "ST 2110-22 10:1 JPEG-XS":
                    IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211022_10_1_JPEG_XS)] = true;
                    break;

                case "ST 2110-22 20:1 JPEG-XS":
                    IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211022_20_1_JPEG_XS)] = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Enum.Parse accepts either an eIpAudioMode member name or a numeric string. Any other
        /// mode text throws ArgumentException before any box is checked.
        /// </summary>
        private void SetCurrentAudioChannel(int boardNumber)
        {
            eIpAudioMode audioMode = (eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), VideoIOIPListFiltered[boardNumber - 1].Mode);
            int audioChannel = getNumberOfChannels(audioMode);
            // Only the first matching format group is checked. A mode outside all four groups
            // checks no format box but can still check a channel box.
            if (is16Bit125US(audioMode))
            {
                IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K125us)] = true;
            }
            else if (is16Bit1MS(audioMode))
            {
                IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K1ms)] = true;
            }
            else if (is24Bit125US(audioMode))
            {
                IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K125us)] = true;
            }
            else if (is24Bit1MS(audioMode))
            {
                IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K1ms)] = true;
            }
            // The checkbox index is the channel count minus one, so a mode reporting 6 channels
            // checks box 5 and stores 5 as the current channel. Only the upper bound is guarded
            // here.
            if (audioChannel - 1 < IsCheckedAudioChannel.Count)
            {
                IsCheckedAudioChannel[audioChannel - 1] = true;
                _currentCheckedAudioChannel = audioChannel - 1;
            }

        }

        /// <summary>
        /// isReceiveTransmit selects the field: 0 receive/transmit, 1 IGMPv3 SSM, 2 SFP local IP, 3
        /// subnet mask, and any other value the gateway. currSFP 1 picks the first SFP's octet and
        /// any other value picks the second, except for field 0, where only 2 switches to the
        /// second.
        /// </summary>
        private void SetCurrentOctet(int currSFP, int isReceiveTransmit)
        {

            string choosenOctet = AutoReceiveTransmitOctet;
            if (isReceiveTransmit == 0)
            {
                if (currSFP == 2)
                {
                    choosenOctet = AutoReceiveTransmitOctet2;
                }
            }
            else if (isReceiveTransmit == 1)
            {
                if (currSFP == 1)
                {
                    choosenOctet = AutoiGMPv3SSMOctet;
                }
                else
                {
                    choosenOctet = AutoiGMPv3SSMOctet2;
                }
            }
            else if (isReceiveTransmit == 2)
            {
                if (currSFP == 1)
                {
                    choosenOctet = AutoSFPLocalIPOctet;
                }
                else
                {
                    choosenOctet = AutoSFPLocalIPOctet2;
                }
            }
            else if (isReceiveTransmit == 3)
            {
                if (currSFP == 1)
                {
                    choosenOctet = AutoSFPSubnetMaskOctet;
                }
                else
                {
                    choosenOctet = AutoSFPSubnetMaskOctet2;
                }
            }
            else
            {
                if (currSFP == 1)
                {
                    choosenOctet = AutoSFPGatewayOctet;
                }
                else
                {
                    choosenOctet = AutoSFPGatewayOctet2;
                }
            }

            // Exactly one octet flag is set to true here and the other three are left unchanged.
            // Unrecognised text, including an empty string, falls back to the 1st octet.
            switch (choosenOctet)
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

        /// <summary>
        /// strMode is the zero-based index of the chosen channel box. Text that is not a
        /// non-negative integer returns without changing anything.
        /// </summary>
        private void ExecuteChangeAudioChannelCmd(object strMode)
        {
            uint mode = 0;
            int prevAudioChannel = _currentCheckedAudioChannel;
            if (!uint.TryParse(strMode.ToString(), out mode))
                return;


            // Acts as a radio group: the matching box is checked and all others cleared. An index
            // past the end clears every box and leaves the current channel unchanged, so nothing
            // is written below.
            for (int i = 0; i < IsCheckedAudioChannel.Count; i++)
            {
                if (i == mode)
                {
                    IsCheckedAudioChannel[i] = true;
                    _currentCheckedAudioChannel = i;
                }
                else
                {
                    IsCheckedAudioChannel[i] = false;
                }

            }
            // The mode is read from the full list through the system index, while the filtered
            // list is updated through the board index. Both stay in step only if the two indexes
            // refer to the same entry.
            string currAudioMode = ListOfIPLists[ListNumber][_currentSystemIndex - 1].Mode;
            // Only a real channel change rewrites the mode. The new value keeps the previous
            // format and changes only the count. For example, a 24-bit 1 ms 2-channel mode with
            // box 5 chosen becomes L24_48K_1msec_6ch.
            if (_currentCheckedAudioChannel != prevAudioChannel)
            {
                eIpAudioMode prevAudioMode = (eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), currAudioMode);
                eIpAudioMode newAudioMode = EncodeAudioMode(prevAudioMode, _currentCheckedAudioChannel + 1);
                ListOfIPLists[ListNumber][_currentSystemIndex - 1].Mode = ConvertIPAudioModeEnumToStringMode((ushort)newAudioMode).ToString();
                // Flagging IsSaved[0] and HasUnsavedValue on both list entries marks the row as
                // changed until it is saved.
                ListOfIPLists[ListNumber][_currentSystemIndex - 1].IsSaved[0] = STR_Unsaved;
                ListOfIPLists[ListNumber][_currentSystemIndex - 1].HasUnsavedValue = true;

                VideoIOIPListFiltered[_currentBoardIndex - 1].Mode = ConvertIPAudioModeEnumToStringMode((ushort)newAudioMode).ToString();
                ListOfIPLists[ListNumber][_currentSystemIndex - 1].ModeDisplay = FormatAudioModeDisplay(newAudioMode);
                VideoIOIPListFiltered[_currentBoardIndex - 1].IsSaved[0] = STR_Unsaved;
                VideoIOIPListFiltered[_currentBoardIndex - 1].HasUnsavedValue = true;
            }

        }

        /// <summary>
        /// strMode is the numeric value of the chosen option: a VideoModes value for video, or 1 to
        /// 4 for the four audio formats. Non-numeric input returns without any change.
        /// </summary>
        private void ExecuteChangeModeCmd(object strMode)
        {
            uint mode = 0;
            if (!uint.TryParse(strMode.ToString(), out mode))
                return;

            string newMode = string.Empty;
            Is16x8Board();
            bool is16x8Board = Is16x8;

            // The current stored mode, taken from the same stream that will be written. It is
            // compared with the new mode at the end to decide whether anything is written.
            string oldMode = (_isCurrentStreamNumber1 || ListOfIPLists[ListNumber][_currentSystemIndex - 1].Stream2 == null) ? ListOfIPLists[ListNumber][_currentSystemIndex - 1].Mode : ListOfIPLists[ListNumber][_currentSystemIndex - 1].Stream2.Mode;

            if (IsCheckedVideo)
            {
                // An unknown value leaves newMode empty, but SetNewVideoMode still runs. A stored
                // mode is shown checked when the chooser reopens only if its text, after
                // line-break cleanup, equals one of SetCurrentVideoMode's literals.
                var modeEnum = (VideoModes)mode;
                switch (modeEnum)
                {
                    case VideoModes.AutoDetect:
                        newMode = "Auto Detect";
                        break;
                    case VideoModes.ST20226:
                        newMode = MMS_Master.Properties.Resources.STREAM_FORMAT_2022_6;
                        break;
                    case VideoModes.ST211020:
                        newMode = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_20;
                        break;
                    case VideoModes.TICO4K20226:
                        newMode = MMS_Master.Properties.Resources.STREAM_FORMAT_4K_TICO_2022_6;
                        break;
                    case VideoModes.ST2110204K:
                        newMode = MMS_Master.Properties.Resources.STREAM_FORMAT_4K_2110_20;
                        break;
                    case VideoModes.ST211020MonitorOutput:
                        newMode = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_20_Output_Monitor;
                        break;
                    case VideoModes.ST211022_5_1_JPEG_XS:
                        newMode = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_22_5_1_JPEG_XS;
                        break;
                    case VideoModes.ST211022_10_1_JPEG_XS:
                        newMode = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_22_10_1_JPEG_XS;
                        break;
                    case VideoModes.ST211022_20_1_JPEG_XS:
                        newMode = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_22_20_1_JPEG_XS;
                        break;
                    default:
                        break;
                }

                SetNewVideoMode(modeEnum);


            }
            else
            {
                // The numeric choice is parsed as an eIpAudioMode value. EncodeAudioMode then
                // keeps that value's format group and applies the current 1-based channel; a value
                // in no group encodes to 0.
                eIpAudioMode newAudioMode = (eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), mode.ToString());
                // Each case checks only its own format box. A value other than 1 to 4 leaves
                // newMode empty and the boxes untouched.
                switch (mode)
                {
                    case 1:
                        newMode = ConvertIPAudioModeEnumToStringMode((ushort)EncodeAudioMode(newAudioMode, _currentCheckedAudioChannel + 1));
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K125us)] = true;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K1ms)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K1ms)] = false;
                        break;
                    case 2:
                        newMode = ConvertIPAudioModeEnumToStringMode((ushort)EncodeAudioMode(newAudioMode, _currentCheckedAudioChannel + 1));
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K1ms)] = true;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K1ms)] = false;
                        break;
                    case 3:
                        newMode = ConvertIPAudioModeEnumToStringMode((ushort)EncodeAudioMode(newAudioMode, _currentCheckedAudioChannel + 1));
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K1ms)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K125us)] = true;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K1ms)] = false;
                        break;
                    case 4:
                        newMode = ConvertIPAudioModeEnumToStringMode((ushort)EncodeAudioMode(newAudioMode, _currentCheckedAudioChannel + 1));
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K1ms)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K1ms)] = true;
                        break;
                    default:
                        break;
                }

                // Clamps the current channel to the new format's maximum. For example, box 11 (12
                // channels) with a format allowing 8 moves to box 7, and all channel boxes are
                // cleared before that one is checked.
                int maxNumChannels = getNumberOfChannels(newAudioMode);
                if ((_currentCheckedAudioChannel + 1) > maxNumChannels)
                {
                    _currentCheckedAudioChannel = maxNumChannels - 1;
                    for (int i = 0; i < numAudioChannels; i++)
                    {
                        IsCheckedAudioChannel[i] = false;
                    }
                    if (_currentCheckedAudioChannel < IsCheckedAudioChannel.Count)
                    {
                        IsCheckedAudioChannel[_currentCheckedAudioChannel] = true;
                    }
                }
            }

            // An unchanged mode string writes nothing, so reselecting the current option does not
            // mark the row unsaved.
            if (oldMode.CompareTo(newMode) != 0)
            {

                // Switching to or from TICO goes through SetStreamsToFromTICO instead of the
                // per-stream writes below. Leaving TICO also refreshes the quad-link brackets with
                // that entry's GB mode and scaler mode id.
                if (IsModeTICO(newMode) || IsModeTICO(oldMode))
                {
                    /**** This will set both streams on the board to the same mode********/
                    SetStreamsToFromTICO(_currentSystemIndex - 1, _currentBoardIndex - 1, newMode, ListNumber);

                    if (IsModeTICO(oldMode))
                    {
                        UpdateQuadLinkBrackets(_currentSystemIndex - 1, ListNumber, GetGBMode(_currentSystemIndex - 1, ListNumber), GetScalerModeID(_currentSystemIndex - 1, ListNumber));
                    }
                }
                else
                {
                    // The mode is written to stream 1 or to Stream2 of both the full-list entry
                    // (system index) and the filtered entry (board index). Only the full-list
                    // entry is flagged unsaved here.
                    if (_isCurrentStreamNumber1)
                    {
                        ListOfIPLists[ListNumber][_currentSystemIndex - 1].Mode = newMode;
                        ListOfIPLists[ListNumber][_currentSystemIndex - 1].IsSaved[0] = STR_Unsaved;
                        ListOfIPLists[ListNumber][_currentSystemIndex - 1].HasUnsavedValue = true;

                        VideoIOIPListFiltered[_currentBoardIndex - 1].Mode = newMode;
                    }
                    else
                    {
                        ListOfIPLists[ListNumber][_currentSystemIndex - 1].Stream2.Mode = newMode;
                        ListOfIPLists[ListNumber][_currentSystemIndex - 1].Stream2.IsSaved[0] = STR_Unsaved;
                        ListOfIPLists[ListNumber][_currentSystemIndex - 1].Stream2.HasUnsavedValue = true;

                        VideoIOIPListFiltered[_currentBoardIndex - 1].Stream2.Mode = newMode;
                    }

                    // Lists 2 and 3 hold audio entries, so the new mode is parsed back as an
                    // eIpAudioMode to build its display text. Lists 0 and 1 display the mode
                    // string as it is, and other list numbers get no display update.
                    if (ListNumber == 2 || ListNumber == 3)
                    {
                        eIpAudioMode modeEnum = (eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), newMode.ToString());
                        ListOfIPLists[ListNumber][_currentSystemIndex - 1].ModeDisplay = FormatAudioModeDisplay(modeEnum);
                        VideoIOIPListFiltered[_currentBoardIndex - 1].IsSaved[0] = STR_Unsaved;
                        VideoIOIPListFiltered[_currentBoardIndex - 1].HasUnsavedValue = true;
                    }
                    else if (ListNumber == 0 || ListNumber == 1)
                    {
                        if (_isCurrentStreamNumber1)
                        {
                            ListOfIPLists[ListNumber][_currentSystemIndex - 1].ModeDisplay = newMode;
                            VideoIOIPListFiltered[_currentBoardIndex - 1].IsSaved[0] = STR_Unsaved;
                            VideoIOIPListFiltered[_currentBoardIndex - 1].HasUnsavedValue = true;
                        }
                        else
                        {
                            ListOfIPLists[ListNumber][_currentSystemIndex - 1].Stream2.ModeDisplay = newMode;
                            VideoIOIPListFiltered[_currentBoardIndex - 1].Stream2.IsSaved[0] = STR_Unsaved;
                            VideoIOIPListFiltered[_currentBoardIndex - 1].Stream2.HasUnsavedValue = true;
                        }
                    }
                    // Runs for every non-TICO change, after the display update, so the payload
                    // type is set from the mode that was just stored.
                    SetPayloadTypeFromMode(_currentSystemIndex - 1, _currentBoardIndex - 1, newMode, ListNumber);
                }
            }

        }

        /// <summary>
        /// Checks the box whose index equals the enum's numeric value and clears the rest. A value
        /// past the end of the list leaves every box unchecked.
        /// </summary>
        private void SetNewVideoMode(VideoModes newMode)
        {
            for (int i = 0; i < IsCheckedVideoMode.Count; i++)
            {
                if (i == Convert.ToInt16(newMode))
                    IsCheckedVideoMode[i] = true;
                else
                    IsCheckedVideoMode[i] = false;
            }
        }

        /// <summary>
        /// Rebuilds a mode in the same format group as audioMode with the given channel count. The
        /// groups are tried in a fixed order and the first match wins. A mode in no group returns
        /// the enum's zero value.
        /// </summary>
        private static eIpAudioMode EncodeAudioMode(eIpAudioMode audioMode, int channel)
        {
            if (is16Bit1MS(audioMode))
            {
                return get16Bit1mSecEnum(channel);
            }
            else if (is16Bit125US(audioMode))
            {
                return get16Bit125uSecEnum(channel);
            }
            else if (is24Bit1MS(audioMode))
            {
                return get24Bit1mSecEnum(channel);
            }
            else if (is24Bit125US(audioMode))
            {
                return get24Bit125uSecEnum(channel);
            }

            return 0;
        }

        /// <summary>
        /// Membership test for the 16-bit, 48 kHz, 1 ms group, with 1 to 8 channels.
        /// </summary>
        private static bool is16Bit1MS(eIpAudioMode mode)
        {
            switch (mode)
            {
                case eIpAudioMode.L16_48K_1msec_1ch:
                case eIpAudioMode.L16_48K_1msec_2ch:
                case eIpAudioMode.L16_48K_1msec_3ch:
                case eIpAudioMode.L16_48K_1msec_4ch:
                case eIpAudioMode.L16_48K_1msec_5ch:
                case eIpAudioMode.L16_48K_1msec_6ch:
                case eIpAudioMode.L16_48K_1msec_7ch:
                case eIpAudioMode.L16_48K_1msec_8ch:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Membership test for the 16-bit, 48 kHz, 125 µs group, from mono up to 16 channels.
        /// </summary>
        private static bool is16Bit125US(eIpAudioMode mode)
        {
            switch (mode)
            {
                case eIpAudioMode.L16_48K_125usec_mono:
                case eIpAudioMode.L16_48K_125usec_stereo:
                case eIpAudioMode.L16_48K_125usec_3ch:
                case eIpAudioMode.L16_48K_125usec_6ch:
                case eIpAudioMode.L16_48K_125usec_4ch:
                case eIpAudioMode.L16_48K_125usec_5ch:
                case eIpAudioMode.L16_48K_125usec_7ch:
                case eIpAudioMode.L16_48K_125USec_8ch:
                case eIpAudioMode.L16_48K_125USec_9ch:
                case eIpAudioMode.L16_48K_125USec_10ch:
                case eIpAudioMode.L16_48K_125USec_11ch:
                case eIpAudioMode.L16_48K_125USec_12ch:
                case eIpAudioMode.L16_48K_125USec_13ch:
                case eIpAudioMode.L16_48K_125USec_14ch:
                case eIpAudioMode.L16_48K_125USec_15ch:
                case eIpAudioMode.L16_48K_125USec_16ch:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Membership test for the 24-bit, 48 kHz, 1 ms group, with 1 to 8 channels.
        /// </summary>
        private static bool is24Bit1MS(eIpAudioMode mode)
        {
            switch (mode)
            {
                case eIpAudioMode.L24_48K_1msec_8ch:
                case eIpAudioMode.L24_48K_1msec_1ch:
                case eIpAudioMode.L24_48K_1msec_2Ch:
                case eIpAudioMode.L24_48K_1msec_3ch:
                case eIpAudioMode.L24_48K_1msec_4ch:
                case eIpAudioMode.L24_48K_1msec_5ch:
                case eIpAudioMode.L24_48K_1msec_6ch:
                case eIpAudioMode.L24_48K_1msec_7ch:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Membership test for the 24-bit, 48 kHz, 125 µs group, from mono up to 16 channels.
        /// </summary>
        private static bool is24Bit125US(eIpAudioMode mode)
        {
            switch (mode)
            {
                case eIpAudioMode.L24_48K_125usec_8ch:
                case eIpAudioMode.L24_48K_125usec_mono:
                case eIpAudioMode.L24_48K_125usec_stereo:
                case eIpAudioMode.L24_48K_125usec_3ch:
                case eIpAudioMode.L24_48K_125usec_6ch:
                case eIpAudioMode.L24_48K_125usec_4ch:
                case eIpAudioMode.L24_48K_125usec_5ch:
                case eIpAudioMode.L24_48K_125usec_7ch:
                case eIpAudioMode.L24_48K_125usec_9ch:
                case eIpAudioMode.L24_48K_125usec_10ch:
                case eIpAudioMode.L24_48K_125usec_11ch:
                case eIpAudioMode.L24_48K_125usec_12ch:
                case eIpAudioMode.L24_48K_125usec_13ch:
                case eIpAudioMode.L24_48K_125usec_14ch:
                case eIpAudioMode.L24_48K_125usec_15ch:
                case eIpAudioMode.L24_48K_125usec_16ch:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps a channel count to the 16-bit 1 ms member with that count. Any count outside 1 to
        /// 8, including 0, negatives or 12, returns the 8-channel member.
        /// </summary>
        private static eIpAudioMode get16Bit1mSecEnum(int numberOfChannels)
        {
            switch (numberOfChannels)
            {
                case 1:
                    return eIpAudioMode.L16_48K_1msec_1ch;
                case 2:
                    return eIpAudioMode.L16_48K_1msec_2ch;
                case 3:
                    return eIpAudioMode.L16_48K_1msec_3ch;
                case 4:
                    return eIpAudioMode.L16_48K_1msec_4ch;
                case 5:
                    return eIpAudioMode.L16_48K_1msec_5ch;
                case 6:
                    return eIpAudioMode.L16_48K_1msec_6ch;
                case 7:
                    return eIpAudioMode.L16_48K_1msec_7ch;
                case 8:
                    return eIpAudioMode.L16_48K_1msec_8ch;
                default:
                    return eIpAudioMode.L16_48K_1msec_8ch;
            }
        }

        /// <summary>
        /// Maps a channel count to the 24-bit 1 ms member with that count. As with the 16-bit
        /// version, any count outside 1 to 8 returns the 8-channel member, so a request for 10
        /// channels yields L24_48K_1msec_8ch.
        /// </summary>
        private static eIpAudioMode get24Bit1mSecEnum(int numberOfChannels)
        {
            switch (numberOfChannels)
            {
                case 1:
                    return eIpAudioMode.L24_48K_1msec_1ch;
                case 2:
                    return eIpAudioMode.L24_48K_1msec_2Ch;
                case 3:
                    return eIpAudioMode.L24_48K_1msec_3ch;
                case 4:
                    return eIpAudioMode.L24_48K_1msec_4ch;
                case 5:
                    return eIpAudioMode.L24_48K_1msec_5ch;
                case 6:
                    return eIpAudioMode.L24_48K_1msec_6ch;
                case 7:
                    return eIpAudioMode.L24_48K_1msec_7ch;
                case 8:
                    return eIpAudioMode.L24_48K_1msec_8ch;
                default:
                    return eIpAudioMode.L24_48K_1msec_8ch;
            }
        }
        #endregion
    }
}
