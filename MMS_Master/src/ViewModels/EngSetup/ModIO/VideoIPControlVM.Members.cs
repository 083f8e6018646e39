/*
 * Gathers the helpers and bindable members of the engineering IP setup page. They cover audio mode
 * text, Yes/No confirmation dialogs, resetting output and SFP rows to defaults, numeric and IP
 * keypads, and the visibility, label and board properties the view binds to. The default setters
 * write each differing field into the rows of ListOfIPLists, mark its IsSaved slot unsaved and set
 * HasUnsavedValue; they change only the page rows and per-board lists. Each keypad method builds a
 * new dialog, runs it modally, reads the outcome from the Tag its Enter or Cancel handler sets,
 * and drops the dialog in finally. ConfirmResetBoard also leaves selectedBoard and isModIO set for
 * its caller.
 */
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Models.EngSetup;
using MMS_Master.Models;
using MMS_Master.Pages;
using MMS_Master.Properties;
using MMS_Master;
using Microsoft.Win32;
using SharedEnums;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net;
using System.Resources;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;
using System;
using DialogResult = System.Windows.Forms.DialogResult;
using MMS_Master.Localization;
using Windows = System.Windows;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// Members this page shares with the 8x4 IP page (ModIP8x4ControlVM), in the same form.
    /// </summary>
    public partial class VideoIPControlVM : IPControlVMBase
    {
        // ===================== HELPER FUNCTIONS =====================

        /// <summary>
        /// The mode text of an audio row is the eIpAudioMode name of the board value, so the rows
        /// can be parsed back with Enum.Parse.
        /// </summary>
        private static string ConvertIPAudioModeEnumToStringMode(ushort mode)
        {
            // Casting a number with no named eIpAudioMode member yields its digits as text, and
            // Enum.Parse reads digits back to the same value.
            return ((eIpAudioMode)mode).ToString();
        }

        /// <summary>
        /// The display text of an ST 2110-30 audio mode: the formatted sample size and packet
        /// time with its channel count (the _1 text for one channel). Other modes show their name.
        /// </summary>
        private string FormatAudioModeDisplay(eIpAudioMode mode)
        {
            // The channel count picks the singular resource at 1 and the plural one otherwise;
            // string.Format then fills the count into the chosen text, e.g. 8 channels of an L24
            // 125 µs mode use the plural L24 125US resource with 8 inserted.
            int channels = getNumberOfChannels(mode);
            string formatted;
            if (is16Bit125US(mode))
                formatted = channels == 1 ? Resources.STREAM_FORMAT_ST2110_30_L16_48K_125US_FORMATTED_1 : Resources.STREAM_FORMAT_ST2110_30_L16_48K_125US_FORMATTED;
            else if (is16Bit1MS(mode))
                formatted = channels == 1 ? Resources.STREAM_FORMAT_ST2110_30_L16_48K_1MS_FORMATTED_1 : Resources.STREAM_FORMAT_ST2110_30_L16_48K_1MS_FORMATTED;
            else if (is24Bit125US(mode))
                formatted = channels == 1 ? Resources.STREAM_FORMAT_ST2110_30_L24_48K_125US_FORMATTED_1 : Resources.STREAM_FORMAT_ST2110_30_L24_48K_125US_FORMATTED;
            else if (is24Bit1MS(mode))
                formatted = channels == 1 ? Resources.STREAM_FORMAT_ST2110_30_L24_48K_1MS_FORMATTED_1 : Resources.STREAM_FORMAT_ST2110_30_L24_48K_1MS_FORMATTED;
            else
                return mode.ToString();

            // Only the four ST 2110-30 families reach this line; other modes return their enum
            // name above without formatting.
            return string.Format(formatted, channels);
        }

        private void OnIPAddressEnter(object sender, object Value)
        {
            // This is the Enter handler of DisplayIPAddressKeyPad: it records in Tag whether the
            // entry is accepted and hides the keypad on each path.
            IP_Numerical_Input ipEntered = sender as IP_Numerical_Input;

            // The text is read from the input box itself rather than from Input.
            string input = ipEntered.Text_Input.Text;

            // If we're not empty or . or 0
            if (!string.IsNullOrEmpty(input) && input != "." && input != "0")
            {
                // Valid text sets Tag true and is then parsed by DisplayIPAddressKeyPad; invalid
                // text sets Tag false, so that method keeps the previous address and shows the
                // warning.
                if (PageHelper.IsValidIP(input, true))
                {
                    _ipKeypad.Tag = true;
                    _ipKeypad.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _ipKeypad.Tag = false;
                    _ipKeypad.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // Empty, "." and "0" are accepted as a clear; DisplayIPAddressKeyPad maps them to
                // 0.0.0.0.
                _ipKeypad.Tag = true;
                _ipKeypad.Visibility = Visibility.Collapsed;
            }
        }

        private bool ConfirmApply()
        {
            bool result = false;

            // The kind defaults to Video, and audio wins over ancillary; with audio and outputs
            // checked the prompt reads "Apply Settings for Audio Outputs?". With SFPs checked, the
            // whole text is replaced whatever kind is checked.
            string messageText = "Video";

            if (this.IsCheckedAudio)
            {
                messageText = "Audio";
            }
            else if (this.IsCheckedAncillary)
            {
                messageText = "Ancillary";
            }

            if (this.IsCheckedInputs)
            {
                messageText += " Inputs";
            }
            else if (this.IsCheckedOutputs)
            {
                messageText += " Outputs";
            }
            else if (this.IsCheckedSFPs)
            {
                messageText = " all modified Inputs, Outputs, and SFPs";
            }

            // The title comes from the localization XML, while the body text is built here in
            // English.
            var title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
            var message = "Apply Settings for " + messageText + "?";
            var dlg = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            dlg.Owner = System.Windows.Application.Current.MainWindow;
            dlg.Topmost = true;
            dlg.MMS_Icon = DialogBoxIcon.Info;
            dlg.ShowDialog();

            // The dialog reports the pressed button in Tag as a DialogResult; anything but Yes
            // returns false.
            if ((DialogResult)dlg.Tag == DialogResult.Yes)
                result = true;

            return result;
        }

        private bool ConfirmRestore()
        {
            bool result = false;

            // Restore always names all three kinds, e.g. "Restore Frame Settings for Video, Audio,
            // and Ancillary Inputs?". Checking SFPs replaces the text, and with no direction
            // checked the text ends after "Ancillary ".
            string messageText = "Video, Audio, and Ancillary ";

            if (this.IsCheckedInputs)
            {
                messageText += "Inputs";
            }
            else if (this.IsCheckedOutputs)
            {
                messageText += "Outputs";
            }
            else if (this.IsCheckedSFPs)
            {
                messageText = "SFPs";
            }

            var title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
            var message = "Restore Frame Settings for " + messageText + "?";
            var dlg = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            dlg.Owner = System.Windows.Application.Current.MainWindow;
            dlg.Topmost = true;
            dlg.MMS_Icon = DialogBoxIcon.Info;
            dlg.ShowDialog();

            if ((DialogResult)dlg.Tag == DialogResult.Yes)
                result = true;

            return result;
        }

        private bool ConfirmResetBoard()
        {
            bool result = false;

            // selectedBoard and isModIO stay set for the caller even when the answer is No.
            this.selectedBoard = 0;

            // The last checked index wins, and with none checked board 0 is used.
            for (int i = 0; i < IsVideoBoardChecked.Count; i++)
            {
                if (IsVideoBoardChecked[i])
                    this.selectedBoard = i;
            }

            string board = "Video I/O Board ";
            // Indexes 10 and up are Mod I/O boards, renumbered from 0: index 12 becomes Mod I/O
            // Board 3 (12 - 10 = 2, shown as 2 + 1), while index 4 stays Video I/O Board 5.
            if (this.selectedBoard > 9)
            {
                board = "Mod I/O Board ";
                this.selectedBoard = this.selectedBoard - 10;
                this.isModIO = true;
            }
            else
            {
                this.isModIO = false;
            }

            var title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
            var message = "Do you want to reset " + board + (this.selectedBoard + 1) + "?  Warning: Resetting board will interrupt all inputs and outputs on this board!!!";
            var dlg = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            dlg.Owner = System.Windows.Application.Current.MainWindow;
            dlg.Topmost = true;
            dlg.MMS_Icon = DialogBoxIcon.Info;
            dlg.ShowDialog();

            if ((DialogResult)dlg.Tag == DialogResult.Yes)
                result = true;

            return result;
        }

        private bool ConfirmDefaults()
        {
            bool result = false;

            // The prompt says Inputs unless outputs or SFPs are checked; unlike ConfirmApply, it
            // does not name the stream kind.
            string messageText = "Inputs";
            if (this.IsCheckedOutputs)
            {
                messageText = "Outputs";
            }
            else if (this.IsCheckedSFPs)
            {
                messageText = "SFPs";
            }

            var title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
            var message = "Restore Frame Defaults for " + messageText + "?";
            var dlg = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            dlg.Owner = System.Windows.Application.Current.MainWindow;
            dlg.Topmost = true;
            dlg.MMS_Icon = DialogBoxIcon.Info;
            dlg.ShowDialog();

            if ((DialogResult)dlg.Tag == DialogResult.Yes)
                result = true;

            return result;
        }

        private void OnIPKeypadCancel(object sender)
        {
            // Tag false makes DisplayIPAddressKeyPad keep the previous address.
            _ipKeypad.Tag = false;
        }

        private void SetDefaultsOutputs(int numPerBoard, int totalOutputs, int startIndex)
        {
            // Visits every second list from startIndex while the index is below the last list
            // index; for startIndex 1 in MenuIPLists order that is the video, audio and ANC
            // outputs (1, 3, 5). The first totalOutputs rows of each visited list are reset, so
            // each list must hold at least that many.
            for (int i = startIndex; i < ListOfIPLists.Count() - 1; i += 2)
            {
                int numInList = 0;
                // sfpIndex is the 1-based SFP number the next row should get; it restarts at 1
                // after every numPerBoard rows.
                int sfpIndex = 1;
                bool isValueChanged = false;
                for (int j = 0; j < totalOutputs; j++)
                {
                    // The pair index is 0-based and the labels are 1-based: with numPerBoard 4,
                    // rows 0-3 get indexes 0-3 and labels 1A/1B to 4A/4B, and row 4 starts again
                    // at 1A/1B. Slots 2 and 3 are the SFP top and bottom markers.
                    if (ListOfIPLists[i][j].SFPIndex != sfpIndex - 1)
                    {
                        ListOfIPLists[i][j].SFPIndex = sfpIndex - 1;
                        ListOfIPLists[i][j].SFPPrimary = sfpIndex + "A";
                        ListOfIPLists[i][j].SFPSecondary = sfpIndex + "B";
                        ListOfIPLists[i][j].IsSaved[2] = STR_Unsaved;
                        ListOfIPLists[i][j].IsSaved[3] = STR_Unsaved;
                        isValueChanged = true;
                    }
                    // Slot 1 is the ST 2022-7 marker, and the default turns redundancy off.
                    if (ListOfIPLists[i][j].IsST20227Enabled == true)
                    {
                        ListOfIPLists[i][j].IsST20227Enabled = false;
                        ListOfIPLists[i][j].IsSaved[1] = STR_Unsaved;
                        isValueChanged = true;
                    }
                    // List 1 (video outputs) defaults to ST 2022-6 with its own payload type; slot
                    // 0 is the mode marker and slot 10 the payload marker.
                    if (i == 1)
                    {
                        if (ListOfIPLists[i][j].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2022_6) != 0)
                        {
                            ListOfIPLists[i][j].Mode = MMS_Master.Properties.Resources.STREAM_FORMAT_2022_6;

                            ListOfIPLists[i][j].IsSaved[0] = STR_Unsaved;
                            isValueChanged = true;
                        }

                        // Convert.ToInt16 reads null as 0 and throws FormatException on
                        // non-numeric text.
                        if (Convert.ToInt16(ListOfIPLists[i][j].PayloadType) != defaultPayloadType20226)
                        {
                            ListOfIPLists[i][j].PayloadType = defaultPayloadType20226.ToString();
                            ListOfIPLists[i][j].IsSaved[10] = STR_Unsaved;
                            isValueChanged = true;
                        }
                        // The display text is refreshed from this list's ModeTextDisplay entry
                        // whether or not the mode changed.
                        ListOfIPLists[i][j].ModeDisplay = FormatAudioModeDisplay(ModeTextDisplay[i]);


                    }
                    else if (i == 3)
                    {
                        // List 3 (audio outputs) defaults to ST 2110-30 L24 48 kHz 125 µs, with
                        // the audio payload type.
                        if (ListOfIPLists[i][j].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US) != 0)
                        {
                            ListOfIPLists[i][j].Mode = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US;

                            ListOfIPLists[i][j].ModeDisplay = FormatAudioModeDisplay(ModeTextDisplay[i]);
                            ListOfIPLists[i][j].IsSaved[0] = STR_Unsaved;
                            isValueChanged = true;
                        }

                        if (Convert.ToInt16(ListOfIPLists[i][j].PayloadType) != defaultPayloadTypeAudio)
                        {
                            ListOfIPLists[i][j].PayloadType = defaultPayloadTypeAudio.ToString();
                            ListOfIPLists[i][j].IsSaved[10] = STR_Unsaved;
                            isValueChanged = true;
                        }
                    }
                    else
                    {
                        // The remaining lists (ANC outputs) get the ST 2110-40 mode text without
                        // marking slot 0; only a payload change marks these rows.
                        ListOfIPLists[i][j].Mode = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_40;
                        ListOfIPLists[i][j].ModeDisplay = FormatAudioModeDisplay(ModeTextDisplay[i]);
                        if (Convert.ToInt16(ListOfIPLists[i][j].PayloadType) != defaultPayloadTypeAnc)
                        {
                            ListOfIPLists[i][j].PayloadType = defaultPayloadTypeAnc.ToString();
                            ListOfIPLists[i][j].IsSaved[10] = STR_Unsaved;
                            isValueChanged = true;
                        }
                    }
                    // Both addresses and both ports take the shared defaults; slots 4-7 mark IP A,
                    // IP B, port A and port B.
                    if (ListOfIPLists[i][j].IPAddressPrimary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[i][j].IPAddressPrimary = defaultIP;
                        ListOfIPLists[i][j].IsSaved[4] = STR_Unsaved;
                        isValueChanged = true;
                    }
                    if (ListOfIPLists[i][j].IPAddressSecondary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[i][j].IPAddressSecondary = defaultIP;
                        ListOfIPLists[i][j].IsSaved[5] = STR_Unsaved;
                        isValueChanged = true;
                    }
                    if (ListOfIPLists[i][j].UDPPortPrimary.CompareTo(defaultPort) != 0)
                    {
                        ListOfIPLists[i][j].UDPPortPrimary = defaultPort;
                        ListOfIPLists[i][j].IsSaved[6] = STR_Unsaved;
                        isValueChanged = true;

                    }
                    if (ListOfIPLists[i][j].UDPPortSecondary.CompareTo(defaultPort) != 0)
                    {
                        ListOfIPLists[i][j].UDPPortSecondary = defaultPort;
                        ListOfIPLists[i][j].IsSaved[7] = STR_Unsaved;
                        isValueChanged = true;
                    }
                    // HasUnsavedValue is only raised here, never cleared; ClearIsSaved clears it.
                    if (isValueChanged)
                        ListOfIPLists[i][j].HasUnsavedValue = true;

                    numInList++;
                    sfpIndex++;
                    // With numPerBoard 8, numInList reaches 8 after row 7, so sfpIndex goes back
                    // to 1 for the first row of the next board.
                    if (numInList % numPerBoard == 0)
                        sfpIndex = 1;

                    // Brackets are hidden and rows enabled on every visited row, changed or not.
                    ListOfIPLists[i][j].IsTopBracketVisible = false;
                    ListOfIPLists[i][j].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[i][j].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[i][j].IsBottomBracketVisible = false;
                    ListOfIPLists[i][j].IsEnabled = true;
                    ListOfIPLists[i][j].IsEnabled = true;
                    ListOfIPLists[i][j].IsEnabled = true;
                    ListOfIPLists[i][j].IsEnabled = true;
                }
            }
        }

        private void SetDefaultsSFPs(int numPerBoard, int totalSFPs, int startIndex)
        {

            int count = 0;
            int innerCount = 0;
            int sfpIndex = 0;
            bool isValueChanged = false;
            // Every SFP row of list startIndex gets all six fields set to defaultIP, subnet masks
            // and gateways included; slots 0-5 follow eSFPlistValues.
            for (int j = 0; j < totalSFPs; j++)
            {
                if (ListOfIPLists[startIndex][j].IPAddressPrimary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].IPAddressPrimary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[0] = STR_Unsaved;
                    isValueChanged = true;

                }
                if (ListOfIPLists[startIndex][j].IPAddressSecondary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].IPAddressSecondary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[1] = STR_Unsaved;
                    isValueChanged = true;
                }
                if (ListOfIPLists[startIndex][j].SubnetMaskPrimary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].SubnetMaskPrimary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[2] = STR_Unsaved;
                    isValueChanged = true;
                }
                if (ListOfIPLists[startIndex][j].SubnetMaskSecondary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].SubnetMaskSecondary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[3] = STR_Unsaved;
                    isValueChanged = true;
                }
                if (ListOfIPLists[startIndex][j].GatewayPrimary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].GatewayPrimary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[4] = STR_Unsaved;
                    isValueChanged = true;
                }
                if (ListOfIPLists[startIndex][j].GatewaySecondary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].GatewaySecondary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[5] = STR_Unsaved;
                    isValueChanged = true;
                }

                if (isValueChanged)
                    ListOfIPLists[startIndex][j].HasUnsavedValue = true;

                // The counters track board groups: sfpIndex grows after every numPerBoard rows,
                // and when it reaches 9, innerCount restarts and numPerBoard becomes
                // numSFPsPer8x4Board. With numPerBoard 8, rows 0-71 fill nine groups, and from row
                // 72 on, groups are numSFPsPer8x4Board rows long.
                count++;
                innerCount++;
                if (innerCount % numPerBoard == 0)
                {
                    sfpIndex++;

                    if (sfpIndex == 9)
                    {
                        innerCount = 0;
                        numPerBoard = numSFPsPer8x4Board;
                    }
                }
            }
            // Each board's mode, speed and DHCP setting are set to 2-1, 10G and static, each
            // marked unsaved in its own list when it differed; SFPSpeed and DHCPMode must be at
            // least as long as SFPMode. The current board also updates the Active value and
            // IsSaved marker shown on the page.
            for (int i = 0; i < SFPMode.Count(); i++)
            {
                if (SFPMode[i] != Resources.SFP_MODE_2_1)
                {
                    SFPMode[i] = Resources.SFP_MODE_2_1;

                    SFPModeSaved[i] = STR_Unsaved;
                    if (i == currentVideoBoard)
                    {
                        IsSavedMode = STR_Unsaved;
                        ActiveSFPMode = Resources.SFP_MODE_2_1;
                    }

                }
                if (SFPSpeed[i] != Resources.SFP_SPEED_10G)
                {
                    SFPSpeed[i] = Resources.SFP_SPEED_10G;

                    SFPSpeedSaved[i] = STR_Unsaved;
                    if (i == currentVideoBoard)
                    {
                        IsSavedSpeed = STR_Unsaved;
                        ActiveSFPSpeed = Resources.SFP_SPEED_10G;
                    }
                }


                if (DHCPMode[i] != Resources.NMOS_BOARD_CONFIG_STATIC)
                {
                    DHCPMode[i] = Resources.NMOS_BOARD_CONFIG_STATIC;

                    DHCPModeSaved[i] = STR_Unsaved;
                    if (i == currentVideoBoard)
                    {
                        IsSavedDHCPMode = STR_Unsaved;
                        ActiveDHCPMode = Resources.NMOS_BOARD_CONFIG_STATIC;
                    }
                }
                // Runs for every board, changed or not, with the mode converted from the 2-1 text.
                GreyOutInputsOutputs(ConvertSFPModeStringToEnum(Resources.SFP_MODE_2_1), i);
            }
        }

        /// <summary>
        /// These setters raise PropertyChanged only when the value changes.
        /// </summary>
        public Thickness BulkConfigTextMargin
        {
            get
            {
                return bulkConfigTextMargin;
            }
            set
            {
                if (bulkConfigTextMargin != value)
                {
                    bulkConfigTextMargin = value;
                    OnPropertyChanged("BulkConfigTextMargin");
                }
            }
        }

        public Thickness BulkConfigButtonMargin
        {
            get
            {
                return bulkConfigButtonMargin;
            }
            set
            {
                if (bulkConfigButtonMargin != value)
                {
                    bulkConfigButtonMargin = value;
                    OnPropertyChanged("BulkConfigButtonMargin");
                }
            }
        }

        public Windows.Visibility FileOpsVisibility
        {
            get
            {
                return _fileOpsVisibility;
            }
            set
            {
                if (_fileOpsVisibility != value)
                {
                    _fileOpsVisibility = value;
                    OnPropertyChanged("FileOpsVisibility");
                }
            }
        }

        public string ExportBtnText
        {
            get
            {
                return _exportBtnText;
            }
            set
            {
                if (_exportBtnText != value)
                {
                    _exportBtnText = value;
                    OnPropertyChanged("ExportBtnText");
                }
            }
        }

        /// <summary>
        /// Same rule as the other setters, written as an early return.
        /// </summary>
        public Windows.Visibility IsVideoModeChooserVisible
        {
            get { return isVideoModeChooserVisible; }
            set
            {

                if (isVideoModeChooserVisible == value) return;


                isVideoModeChooserVisible = value;
                OnPropertyChanged("IsVideoModeChooserVisible");

            }
        }

        public Windows.Visibility IsStream2VideoModeChooserVisible
        {
            get { return isStream2VideoModeChooserVisible; }
            set
            {
                if (isStream2VideoModeChooserVisible == value) return;
                isStream2VideoModeChooserVisible = value;
                OnPropertyChanged("IsStream2VideoModeChooserVisible");
            }
        }

        public Windows.Visibility IsAudioModeChooserVisible
        {
            get { return isAudioModeChooserVisible; }
            set
            {

                if (isAudioModeChooserVisible == value) return;


                isAudioModeChooserVisible = value;
                OnPropertyChanged("IsAudioModeChooserVisible");

            }
        }

        public Windows.Visibility IsBoardDHCPModeChooserVisible
        {
            get { return isBoardDHCPModeChooserVisible; }
            set
            {
                if (isBoardDHCPModeChooserVisible != value)
                {
                    isBoardDHCPModeChooserVisible = value;
                    OnPropertyChanged("IsBoardDHCPModeChooserVisible");
                }
            }
        }

        public Windows.Visibility IsBoardSFPSpeedChooserVisible
        {
            get { return isBoardSFPSpeedChooserVisible; }
            set
            {
                if (isBoardSFPSpeedChooserVisible != value)
                {
                    isBoardSFPSpeedChooserVisible = value;
                    OnPropertyChanged("IsBoardSFPSpeedChooserVisible");
                }
            }
        }

        public Windows.Visibility IsBoardSfpStreamModeChooserVisible
        {
            get { return isBoardSfpStreamModeChooserVisible; }
            set
            {
                if (isBoardSfpStreamModeChooserVisible != value)
                {
                    isBoardSfpStreamModeChooserVisible = value;
                    OnPropertyChanged("IsBoardSfpStreamModeChooserVisible");
                }
            }
        }

        public Windows.Visibility IsOctetChooserVisible
        {
            get { return isOctetChooserVisible; }
            set
            {
                if (isOctetChooserVisible != value)
                {
                    isOctetChooserVisible = value;
                    OnPropertyChanged("IsOctetChooserVisible");
                }
            }
        }

        public Windows.Visibility VideoIOIPListScrollVisibility
        {
            get
            {
                return _videoIOIPListScrollVisibility;
            }
            set
            {
                if (_videoIOIPListScrollVisibility != value)
                {
                    _videoIOIPListScrollVisibility = value;
                    OnPropertyChanged("VideoIOIPListScrollVisibility");
                }
            }
        }

        public Windows.Visibility VideoIOSFPListScrollVisibility
        {
            get
            {
                return _videoIOSFPListScrollVisibility;
            }
            set
            {
                if (_videoIOSFPListScrollVisibility != value)
                {
                    _videoIOSFPListScrollVisibility = value;
                    OnPropertyChanged("VideoIOSFPListScrollVisibility");
                }
            }
        }

        public string SystemInputOutputLabel
        {
            get
            {
                return systemInputOutputLabel;
            }
            set
            {
                if (systemInputOutputLabel != value)
                {
                    systemInputOutputLabel = value;
                    OnPropertyChanged("SystemInputOutputLabel");
                }
            }
        }

        public string BoardInputOutputLabel
        {
            get
            {
                return boardInputOutputLabel;
            }
            set
            {
                if (boardInputOutputLabel != value)
                {
                    boardInputOutputLabel = value;
                    OnPropertyChanged("BoardInputOutputLabel");
                }
            }
        }

        public string IpLabel
        {
            get
            {
                return ipLabel;
            }
            set
            {
                if (ipLabel != value)
                {
                    ipLabel = value;
                    OnPropertyChanged("IpLabel");
                }
            }
        }

        public string UDPPortSubnetMaskLabel
        {
            get
            {
                return uDPPortSubnetMaskLabel;
            }
            set
            {
                if (uDPPortSubnetMaskLabel != value)
                {
                    uDPPortSubnetMaskLabel = value;
                    OnPropertyChanged("UDPPortSubnetMaskLabel");
                }
            }
        }

        public string IGMPv3SSMGatewayLabel
        {
            get
            {
                return iGMPv3SSMGatewayLabel;
            }
            set
            {
                if (iGMPv3SSMGatewayLabel != value)
                {
                    iGMPv3SSMGatewayLabel = value;
                    OnPropertyChanged("IGMPv3SSMGatewayLabel");
                }
            }
        }

        public Windows.Visibility IsModeVisible
        {
            get { return isModeVisible; }
            set
            {
                if (isModeVisible != value)
                {
                    isModeVisible = value;
                    OnPropertyChanged("IsModeVisible");
                }
            }
        }

        public Windows.Visibility IsIGMPv3SSMVisible
        {
            get { return isIGMPv3SSMVisible; }
            set
            {
                if (isIGMPv3SSMVisible != value)
                {
                    isIGMPv3SSMVisible = value;
                    OnPropertyChanged("IsIGMPv3SSMVisible");
                }
            }
        }

        public Windows.Visibility IsIpStatusVisible
        {
            get { return isIpStatusVisible; }
            set
            {
                if (isIpStatusVisible != value)
                {
                    isIpStatusVisible = value;
                    OnPropertyChanged("IsIpStatusVisible");
                }
            }
        }

        /// <summary>
        /// The collection is compared by reference: assigning a new one raises the event, while
        /// changing items in place does not.
        /// </summary>
        public ObservableCollection<ePhysicalResourceState> BoardType
        {
            get
            {
                return boardType;
            }
            set
            {
                if (boardType != value)
                {
                    boardType = value;
                    OnPropertyChanged("BoardType");
                }
            }
        }

        public ObservableCollection<short> BoardVersion
        {
            get
            {
                return boardVersion;
            }
            set
            {
                if (boardVersion != value)
                {
                    boardVersion = value;
                    OnPropertyChanged("BoardVersion");
                }
            }
        }

        public short ActiveBoardVersion
        {
            get
            {
                return activeBoardVersion;
            }
            set
            {
                if (activeBoardVersion != value)
                {
                    activeBoardVersion = value;
                    OnPropertyChanged("ActiveBoardVersion");
                }
            }
        }

        /// <summary>
        /// Unlike most setters here, this one raises PropertyChanged even when the same collection
        /// is assigned again, so reassigning it makes bindings reread its items.
        /// </summary>
        public ObservableCollection<bool> IsVideoBoardChecked
        {
            get
            {
                return _isVideoBoardChecked;
            }
            set
            {
                if (_isVideoBoardChecked != value)
                {
                    _isVideoBoardChecked = value;
                }
                OnPropertyChanged("IsVideoBoardChecked");
            }
        }

        /// <summary>
        /// Raises the event on every assignment, like IsVideoBoardChecked.
        /// </summary>
        public ObservableCollection<string> IsVideoBoardPresent
        {
            get
            {
                return _isVideoBoardPresent;
            }

            set
            {
                if (_isVideoBoardPresent != value)
                {
                    _isVideoBoardPresent = value;
                }
                OnPropertyChanged("IsVideoBoardPresent");


            }
        }

        /// <summary>
        /// The array is compared by reference, so changing an element in place raises nothing, and
        /// the view updates only when a new array is assigned.
        /// </summary>
        public string[] BoardStatuses
        {
            get
            {
                return _boardStatuses;
            }
            set
            {
                if (_boardStatuses != value)
                {
                    _boardStatuses = value;
                    OnPropertyChanged("BoardStatuses");
                }
            }
        }

        public bool IsTICOBoardModeValid
        {
            get
            {
                return isTICOBoardModeValid;
            }
            set
            {
                if (isTICOBoardModeValid != value)
                {
                    isTICOBoardModeValid = value;
                    OnPropertyChanged("IsTICOBoardModeValid");
                }
            }
        }

        public UInt32 DisplayKeyPad(String msgHeader, String value, Boolean isShowDeletePort, UInt32 defaultPort, ref Boolean useDefault)
        {
            UInt32 newRxPort = defaultPort;
            try
            {
                // finally clears _keypad, so each call normally builds a new keypad and attaches
                // its handlers and knob range to that instance.
                if (_keypad == null)
                {
                    _keypad = new SWR_Num_Input();
                    _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                    _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                    _keypad.KnobMax = 65536;
                    _keypad.KnobMin = 0;
                    _keypad.Owner = App.Current.MainWindow;
                }
                _keypad.HeaderMsg = msgHeader;
                _keypad.Input = value;
                // Tag stays false until OnKeypadEnter sets it, so Cancel or closing the dialog
                // leaves it false.
                _keypad.Tag = false;
                _keypad.Height = App.Current.MainWindow.Height * 0.52;

                // ShowDialog blocks until the keypad ends; only HasValue of its result is checked,
                // and the accept decision comes from Tag.
                Boolean? dialogResult = _keypad.ShowDialog();

                // On an accepted entry, empty or "." sets useDefault and returns defaultPort, and
                // text that does not parse also returns defaultPort. A dot keyed in has already
                // been turned into KnobMax by OnKeypadEnter.
                if (dialogResult.HasValue && (Boolean)_keypad.Tag)
                {
                    String tempString = _keypad.Input.ToString();
                    if (String.IsNullOrEmpty(tempString) || tempString == ".")
                    {
                        useDefault = true;
                    }
                    else
                    {
                        if (!UInt32.TryParse(tempString, out newRxPort))
                            newRxPort = defaultPort;
                    }
                    // Example: an entry of 5004 returns 5004 when it is within maxNumPort; a
                    // larger value returns defaultPort.
                    if (newRxPort > maxNumPort)
                        newRxPort = defaultPort;
                }
                else
                {
                    // When the entry is not accepted, the original value is returned; if that
                    // value is not a number, Convert throws, the catch logs it and defaultPort is
                    // returned.
                    newRxPort = Convert.ToUInt32(value);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                // Clearing the keypad here makes the next call build a new one.
                _keypad = null;
            }

            return newRxPort;
        }

        public int DisplayKeyPad(String msgHeader, String value, int min, int max)
        {
            // 1 is returned for empty, dot or unparsable input and after any exception.
            int newRestAttempts = 1;
            try
            {
                if (_keypad == null)
                {
                    _keypad = new SWR_Num_Input();
                    _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                    _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                    _keypad.KnobMax = max;
                    _keypad.KnobMin = min;
                    _keypad.Owner = App.Current.MainWindow;
                }
                _keypad.HeaderMsg = msgHeader;
                _keypad.Input = value;
                _keypad.Tag = false;
                _keypad.Height = App.Current.MainWindow.Height * 0.52;

                Boolean? dialogResult = _keypad.ShowDialog();

                if (dialogResult.HasValue && (Boolean)_keypad.Tag)
                {
                    String tempString = _keypad.Input.ToString();
                    if (!String.IsNullOrEmpty(tempString) && tempString != ".")
                    {
                        if (!Int32.TryParse(tempString, out newRestAttempts))
                            newRestAttempts = 1;
                    }
                    else
                    {
                        newRestAttempts = 1;
                    }
                }
                else
                {
                    // When the entry is not accepted, the original value is returned parsed; text
                    // that is not a number throws and, once logged, gives 1.
                    newRestAttempts = Convert.ToInt32(value);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                _keypad = null;
            }

            return newRestAttempts;
        }

        public int DisplayKeyPad(String msgHeader, String value, int min, int max, ref Boolean useDefault)
        {
            int newRestAttempts = 1;
            try
            {
                if (_keypad == null)
                {
                    _keypad = new SWR_Num_Input();
                    // This overload uses the payload Enter handler, which does not turn a dot into
                    // KnobMax, unlike the other two overloads.
                    _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnPayloadTypeKeypadEnter);
                    _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                    _keypad.KnobMax = max;
                    _keypad.KnobMin = min;
                    _keypad.Owner = App.Current.MainWindow;
                }
                _keypad.HeaderMsg = msgHeader;
                _keypad.Input = value;
                _keypad.Tag = false;
                _keypad.Height = App.Current.MainWindow.Height * 0.52;

                Boolean? dialogResult = _keypad.ShowDialog();

                if (dialogResult.HasValue && (Boolean)_keypad.Tag)
                {
                    String tempString = _keypad.Input.ToString();
                    if (String.IsNullOrEmpty(tempString) || tempString == ".")
                    {
                        // useDefault is only set, never cleared, and the value returned in this
                        // case stays 1.
                        useDefault = true;
                    }
                    else
                    {
                        if (!Int32.TryParse(tempString, out newRestAttempts))
                            newRestAttempts = 1;
                    }
                }
                else
                {
                    newRestAttempts = Convert.ToInt32(value);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                _keypad = null;
            }

            return newRestAttempts;
        }

        private void OnKeypadEnter(object sender, Object Value)
        {
            // Input is what the DisplayKeyPad callers read; a dot entry becomes KnobMax, e.g.
            // 65536 for the port keypad.
            _keypad = (SWR_Num_Input)sender;
            if (MMSMasterHelper.IsDot(Value))
            {
                _keypad.Input = _keypad.KnobMax;
            }
            else
            {
                _keypad.Input = Value;
            }
            // Tag true tells the caller the entry was accepted.
            _keypad.Tag = true;
            _keypad.Visibility = Visibility.Collapsed;
        }

        private void OnPayloadTypeKeypadEnter(object sender, Object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            //Do NOT convert the returned "." value to knobmax
            if (!MMSMasterHelper.IsDot(Value))
            {
                _keypad.Input = Value;
            }
            _keypad.Tag = true;
            _keypad.Visibility = Visibility.Collapsed;
        }

        public IPAddress DisplayIPAddressKeyPad(String msgHeader, String value)
        {
            // Null is returned when parsing fails or any exception occurs.
            IPAddress newIpAddr = null;
            try
            {
                if (_ipKeypad == null)
                {
                    _ipKeypad = new IP_Numerical_Input();
                    _ipKeypad.Enter += new IP_Numerical_Input.EnterEventHandler(OnIPAddressEnter);
                    _ipKeypad.Cancel += new IP_Numerical_Input.CancelEventHandler(OnIPKeypadCancel);
                    _ipKeypad.Owner = App.Current.MainWindow;
                }
                _ipKeypad.HeaderMsg = msgHeader;
                _ipKeypad.Input = value;
                _ipKeypad.Tag = false;
                _ipKeypad.Msg_Box.Text = string.Empty;
                _ipKeypad.Msg_Box_Border.Visibility = Visibility.Collapsed;
                _ipKeypad.Height = App.Current.MainWindow.Height * 0.52;

                Boolean? dialogResult = _ipKeypad.ShowDialog();

                if (dialogResult.HasValue && (Boolean)_ipKeypad.Tag)
                {
                    String tempString = _ipKeypad.Input as String;
                    if (String.IsNullOrEmpty(tempString) || tempString == "." || tempString == "0")
                    {
                        newIpAddr = new IPAddress(0);
                    }
                    else
                    {
                        newIpAddr = IPAddress.Parse(tempString);
                    }
                }
                else
                {
                    // When the entry is not accepted, a warning is shown if the dialog returned
                    // with a non-empty invalid address; the original value is then parsed and
                    // returned, so a rejected entry keeps the old address.
                    if (dialogResult.HasValue)
                    {
                        String tempString = _ipKeypad.Input as String;
                        if (!String.IsNullOrEmpty(tempString) && tempString != "." && tempString != "0" && !PageHelper.IsValidIP(tempString, true))
                        {
                            DisplayWarningMessage();
                        }
                    }
                    // An original value that is not an address throws FormatException, which the
                    // first catch swallows without logging, so null is returned.
                    newIpAddr = IPAddress.Parse(value);
                }
            }
            catch (System.FormatException)
            {
            }
            catch (Exception ex)
            {
                LogManager.LogException("DisplayIPAddressKeyPad FAILED: " + ex.Message.ToString(), ex);
            }
            finally
            {
                // As with _keypad, the next call builds a new IP keypad.
                _ipKeypad = null;
            }

            return newIpAddr;
        }


        // Some system related details
        DispatcherTimer dispTimerClock;

        /// <summary>
        /// One flag per board slot; ConfirmResetBoard treats index 10 and up as Mod I/O boards.
        /// </summary>
        private ObservableCollection<bool> _isVideoBoardChecked;

        // Board present strings
        private ObservableCollection<string> _isVideoBoardPresent;

        // Subscriptions to the IP List and SFP List
        private EventHandler VideoIPInput8x4ListReadyHandler;

        /// <summary>
        /// 8x4 list subscriptions; the 16x8 ones are declared with the ListReady handlers.
        /// </summary>
        private EventHandler VideoIPOutput8x4ListReadyHandler;

        private EventHandler SFP8x4ListReadyHandler;

        private EventHandler AudioIPInput8x4ListReadyHandler;

        private EventHandler AudioIPOutput8x4ListReadyHandler;

        private EventHandler AncIPInput8x4ListReadyHandler;

        private EventHandler AncIPOutput8x4ListReadyHandler;

        /// <summary>
        /// Board status subscription of the 8x4 boards; the 16x8 one is declared with the list
        /// handlers.
        /// </summary>
        private EventHandler IOBoardStatusListHandler_8x4;

        // Check to see if the in/out list was switched
        private int selectedBoard;

        // Check mode, state, keypad responsiveness
        private bool isModIO;



        // Local string for the file path defaulted to the Validate button























        // Manage active strings of each board presence type
        //     ie. Not Present, Ready, IP Check, Spin Up, Error, Unknown


        private IP_Numerical_Input _ipKeypad;

        /// <summary>
        /// Saved marker of a field edited on the page and not yet sent to the frame ("" when saved).
        /// </summary>
        private const string STR_Unsaved = "Unsaved";
        /// <summary>
        /// Board status text of an audio IP board (see ConvertBoardStatusToString).
        /// </summary>
        private const string STR_AIP = "AIP";
        private const string strNA = "NA";

        /// <summary>
        /// Read through SystemResources.Frame on every access, so it follows whatever model the
        /// frame currently holds.
        /// </summary>
        private ResourceModel ResourceModel
        {
            get { return SystemResources.Frame.ResourceModel; }
        }
    }
}
