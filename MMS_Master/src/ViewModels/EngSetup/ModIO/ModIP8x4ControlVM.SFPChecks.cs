using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using LogNut;

using MMS_Master.Localization;
using MMS_Master.Pages;
using MMS_Master.Properties;

using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// Imports the per-SFP address sheet into the Video8x4IP list and marks each changed field
        /// as Unsaved. Returns true if anything was wrong. A bad header stops the whole import,
        /// while a bad row or cell is logged and skipped, and valid cells in the same row are still
        /// applied.
        /// </summary>
        private bool CheckSFPs(List<Row> rows, SpreadsheetDocument ipConfigFile)
        {
            bool isError = false;
            // Verify the column count and header text.
            if (rows[0] == null ||
                    (rows[0].Count() != 9 &&
                    rows[0].Count() != 10 &&
                    rows[0].Count() != 11))
            {
                LogManager.LogDebug("Invalid number of columns.");
                return true;
            }
            // The last two columns are not checked. With 11 columns, headers 0..8 are compared,
            // and with 9 columns only 0..6. The k bound also stops at the size of the expected
            // header list.
            for (int k = 0; k < rows[0].Count() - 2; k++) // minus 2 due to extra information in the file that we need for another screen
            {
                if (k < ConfigFileSFPHeaders.Count() && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(k)).ToLower().CompareTo(ConfigFileSFPHeaders[k].ToLower()) != 0)
                {
                    LogManager.LogDebug("Invalid Column Header. Col " + k.ToString() + " should be " + ConfigFileSFPHeaders[k] + ".");
                    return true;
                }
            }

            string sfpError = "";
            int systemBoard = 0;
            for (int row = 1; row < rows.Count(); row++)
            {
                if (rows[row] == null)
                    continue;

                // Rows with 9 to 11 cells are accepted, matching the header check. Any other count
                // skips the row.
                if (rows[row].Count() != 9 && rows[row].Count() != 10 && rows[row].Count() != 11) //Not Required Entry
                {
                    isError = true;
                    LogManager.LogDebug("SFP: All Entries in a Row Must be Filled.  Skipping row " + row.ToString());
                    continue;
                }

                // SFP System Index
                int systemSFP = 0;
                // Without a valid System SFP the row has no target, so the whole row is skipped.
                if (!int.TryParse(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(0)), out systemSFP))
                {
                    isError = true;
                    LogManager.LogDebug("Invalid System SFP number.  Must be an integer.");
                    continue;
                }
                // This range check keeps the systemSFP - 1 index used below inside the list.
                if (systemSFP < 1 || systemSFP > ResourceModel.NumberOfVideoIOSFP8x4)
                {
                    isError = true;
                    LogManager.LogDebug("System Index: " + systemSFP.ToString() + " is an invalid value.  Must be between 1-96.  Skipping row.");
                    continue;
                }
                sfpError = "SFP System Index:" + systemSFP.ToString();

                // Board number
                int boardNum = 0;
                // The board counter advances only when a row's System SFP is the first one of a
                // board, so board numbers come from the order of the rows and not from the Board
                // column. Rows must run in ascending System SFP order from 1 with no gaps for the
                // expected board number to line up with the file.
                if (((systemSFP - 1) % numSFPsPer8x4Board) == 0)
                    systemBoard++; // the new method of determining board number from the systemSFP number
                if (!int.TryParse(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(1)), out boardNum))
                {
                    LogManager.LogDebug(sfpError + " Invalid Board Number value. Must be an integer.");
                    isError = true;
                }
                // A board number that does not match is logged and flagged, but the row is still
                // applied, keyed only by System SFP.
                if (boardNum != systemBoard)
                {
                    isError = true;
                    LogManager.LogDebug(sfpError + " Board number is incorrect for this System SFP.  Only System SFP value will be used.");
                }

                // Board SFP
                int boardSFP = 0;
                if (!int.TryParse(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(2)), out boardSFP))
                {
                    LogManager.LogDebug(sfpError + " Invalid Board SFP number value. Must be an integer.");
                    isError = true;
                }

                // A Board SFP outside 1..numSFPsPer8x4Board is only reported. It never changes
                // which entry is written.
                if (boardSFP < 1 || boardSFP > numSFPsPer8x4Board)
                {
                    isError = true;
                    LogManager.LogDebug(sfpError + " Board SFP number is not valid.  Only System SFP value will be used."); // value will not be used
                }

                // Local IP Address A
                string ip = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(3));
                // An accepted "." or "0" is stored like any other address when it differs from the
                // current value. IsSaved slots follow the field, not the column: IP A is 0, IP B
                // is 1, Subnet A is 2, Subnet B is 3, Gateway A is 4 and Gateway B is 5.
                if (ip == "." || ip == "0" || PageHelper.IsValidIP(ip, true)) // Blank field and "." are acceptable, but no change will be made
                {
                    if (ip.CompareTo(ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].IPAddressPrimary) != 0)
                    {
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].IPAddressPrimary = ip;
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].IsSaved[0] = "Unsaved";
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    isError = true;
                    LogManager.LogDebug(sfpError + " Local IP Address A is not valid.");
                }

                // Local Subnet A
                ip = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(4));
                if (ip == "." || ip == "0" || PageHelper.IsValidIP(ip, true)) // Blank field and "." are acceptable, but no change will be made
                {
                    if (ip.CompareTo(ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].SubnetMaskPrimary) != 0)
                    {
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].SubnetMaskPrimary = ip;
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].IsSaved[2] = "Unsaved";
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    isError = true;
                    LogManager.LogDebug(sfpError + " Subnet Mask A is not valid.");
                }

                // Local Gateway A
                ip = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(5));
                if (ip == "." || ip == "0" || PageHelper.IsValidIP(ip, true)) // Blank field and "." are acceptable, but no change will be made
                {
                    if (ip.CompareTo(ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].GatewayPrimary) != 0)
                    {
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].GatewayPrimary = ip;
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].IsSaved[4] = "Unsaved";
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    isError = true;
                    LogManager.LogDebug(sfpError + " Gateway A is not valid.");
                }

                // Local IP Address B
                ip = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(6));
                if (ip == "." || ip == "0" || PageHelper.IsValidIP(ip, true)) // Blank field and "." are acceptable, but no change will be made
                {
                    if (ip.CompareTo(ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].IPAddressSecondary) != 0)
                    {
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].IPAddressSecondary = ip;
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].IsSaved[1] = "Unsaved";
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    isError = true;
                    LogManager.LogDebug(sfpError + " Local IP Address B is not valid.");
                }

                // Local Subnet B
                ip = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(7));
                if (ip == "." || ip == "0" || PageHelper.IsValidIP(ip, true)) // Blank field and "." are acceptable, but no change will be made
                {
                    if (ip.CompareTo(ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].SubnetMaskSecondary) != 0)
                    {
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].SubnetMaskSecondary = ip;
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].IsSaved[3] = "Unsaved";
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    isError = true;
                    LogManager.LogDebug(sfpError + " Subnet Mask B is not valid.");
                }

                // Local Gateway B
                ip = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(8));
                if (ip == "." || ip == "0" || PageHelper.IsValidIP(ip, true)) // Blank field and "." are acceptable, but no change will be made
                {
                    if (ip.CompareTo(ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].GatewaySecondary) != 0)
                    {
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].GatewaySecondary = ip;
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].IsSaved[5] = "Unsaved";
                        ListOfIPLists[(int)EthernetBoards.Video8x4IP][systemSFP - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    isError = true;
                    LogManager.LogDebug(sfpError + " Gateway B is not valid.");
                }
            }

            return isError;
        }

        /// <summary>
        /// Imports per-board speed and stream mode. Accepts 3 to 5 columns and checks only the
        /// first Count - 2 headers, so 5 columns compare 3 headers. Returns true if any row had an
        /// error. Valid cells are applied even in a row that has another error.
        /// </summary>
        private bool CheckSFPBoardConfig(List<Row> rows, SpreadsheetDocument ipConfigFile)
        {
            bool isError = false;
            // Verify the column count and header text.
            if (rows[0] == null ||
                    (rows[0].Count() != 3 &&
                    rows[0].Count() != 4 &&
                    rows[0].Count() != 5))
            {
                LogManager.LogDebug("Invalid number of columns.");
                return true;
            }
            for (int k = 0; k < rows[0].Count() - 2; k++) // minus 2 due to extra information in the file that we need for another screen
            {
                if (k < ConfigFileSFPBoardConfigHeaders.Count() && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(k)).ToLower().CompareTo(ConfigFileSFPBoardConfigHeaders[k].ToLower()) != 0)
                {
                    LogManager.LogDebug("Invalid Column Header. Col " + k.ToString() + " should be " + ConfigFileSFPBoardConfigHeaders[k] + ".");
                    return true;
                }
            }

            string sfpError = "";
            for (int row = 1; row < rows.Count(); row++)
            {
                if (rows[row] == null)
                    continue;
                
                // Rows with 3 to 5 cells are accepted, matching the header check. Any other count
                // skips the row.
                if (rows[row].Count() != 3 && rows[row].Count() != 4 && rows[row].Count() != 5) // not required entry
                {
                    isError = true;
                    LogManager.LogDebug("SFP Board Config: All Entries in a Row Must be Filled.  Skipping row " + row.ToString());
                    continue;
                }

                // Board number
                int boardNum = 0;
                if (!int.TryParse(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(0)), out boardNum))
                {
                    LogManager.LogDebug(sfpError + " Invalid Board Number value. Must be an integer.");
                    isError = true;
                }

                // Board Speed
                string column = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(1)).ToLower().Trim();
                // The speed text has already been lowercased and trimmed, which the keyword match
                // needs.
                if (IsValidSFPBoardConfigSpeed(column).CompareTo("") != 0)
                {
                    // Here the row position, not the Board column, picks the board. Row 1 maps to
                    // index 0. Rows past the end of SFPSpeed are validated but not stored.
                    if (((row - 1) < SFPSpeed.Length) && IsValidSFPBoardConfigSpeed(column).CompareTo(SFPSpeed[(row - 1)]) != 0)
                    {
                        SFPSpeed[(row - 1)] = IsValidSFPBoardConfigSpeed(column);
                        SFPSpeedSaved[(row - 1)] = "Unsaved";
                        // The board shown on screen also gets its visible value and saved-state
                        // label updated. Other boards only change their stored arrays.
                        if ((row - 1) == currentVideoBoard)
                        {
                            IsSavedSpeed = "Unsaved";
                            ActiveSFPSpeed = SFPSpeed[(row - 1)];
                        }
                    }
                }
                else
                {
                    LogManager.LogDebug(sfpError + " Invalid Board Speed.");
                    isError = true;
                }

                // Board Mode
                column = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(2)).ToLower().Trim();
                if (IsValidSFPBoardConfigMode(column).CompareTo("") != 0)
                {
                    if (((row - 1) < SFPMode.Length) && IsValidSFPBoardConfigMode(column).CompareTo(SFPMode[(row - 1)]) != 0)
                    {
                        SFPMode[(row - 1)] = IsValidSFPBoardConfigMode(column);
                        SFPModeSaved[(row - 1)] = "Unsaved";
                        if ((row - 1) == currentVideoBoard)
                        {
                            IsSavedMode = "Unsaved";
                            ActiveSFPMode = SFPMode[(row - 1)];
                        }
                    }
                    // Greying out is applied for every valid mode, even one equal to the stored
                    // value, and it is keyed by the Board column minus one rather than by row
                    // position.
                    GreyOutInputsOutputs(ConvertSFPModeStringToEnum(IsValidSFPBoardConfigMode(column)), boardNum - 1);
                }
                else
                {
                    LogManager.LogDebug(sfpError + " Invalid Board Mode.");
                    isError = true;
                }
            }
            return isError;
        }

        /// <summary>
        /// Returns the resource string used as the stored speed value, or "" when nothing matches,
        /// which callers treat as invalid. Matching is by substring and case-sensitive, so the
        /// caller must lowercase the text first.
        /// </summary>
        private string IsValidSFPBoardConfigSpeed(string speed)
        {
            if (speed.Contains("10 gbe"))
                return Resources.SFP_SPEED_10G;
            else if (speed.Contains("25 gbe"))
                return Resources.SFP_SPEED_25G;
            return "";
        }

        /// <summary>
        /// Same contract as the speed check: a resource string on a match, "" otherwise. The
        /// substring match means extra text around "4 in / 2 out" is still accepted.
        /// </summary>
        private string IsValidSFPBoardConfigMode(string mode)
        {
            if (mode.Contains("2 in / 1 out"))
                return Resources.SFP_MODE_2_1;
            else if (mode.Contains("4 in / 2 out"))
                return Resources.SFP_MODE_4_2;
            else if (mode.Contains("8 in / 4 out"))
                return Resources.SFP_MODE_8_4;
            return "";
        }

        /// <summary>
        /// Expects lowercased text, because Contains is case-sensitive. Anything that matches no
        /// keyword gives IP_VIDEO_NONE.
        /// </summary>
        private eIpVideoMode IsValidVideoMode(string mode)
        {
            eIpVideoMode videoMode = eIpVideoMode.IP_VIDEO_NONE; // if invalid entry
            if (mode.Contains("auto") || mode.Contains("detect"))
                videoMode = eIpVideoMode.IP_VIDEO_AUTO;
            else if (mode.Contains("4k") && mode.Contains("2110-20"))
                videoMode = eIpVideoMode.IP_VIDEO_2110_20_4K;
            else if (mode.Contains("2110-20"))
                videoMode = eIpVideoMode.IP_VIDEO_2110;
            else if (mode.Contains("tico"))
                videoMode = eIpVideoMode.IP_VIDEO_TICO;
            else if (mode.Contains("2022-6") || mode.Contains("2110-50"))
                videoMode = eIpVideoMode.IP_VIDEO_2022;
            return videoMode;
        }

        /// <summary>
        /// Expects lowercased text. Each keyword names sample size, rate and packet time in full,
        /// so no two of them overlap and the order does not matter. No match gives IP_AUDIO_NONE.
        /// </summary>
        private eIpAudioMode IsValidAudioMode(string mode)
        {
            eIpAudioMode audioMode = eIpAudioMode.IP_AUDIO_NONE; // if invalid entry
            if (mode.Contains("l16/48k/125us"))
                audioMode = eIpAudioMode.IP_AUDIO_L16_48K_125US;
            else if (mode.Contains("l16/48k/1ms"))
                audioMode = eIpAudioMode.IP_AUDIO_L16_48K_1MS;
            else if (mode.Contains("l24/48k/125us"))
                audioMode = eIpAudioMode.IP_AUDIO_L24_48K_125US;
            else if (mode.Contains("l24/48k/1ms"))
                audioMode = eIpAudioMode.IP_AUDIO_L24_48K_1MS;
            return audioMode;
        }

        private bool IsValidPayloadType(int payloadType)
        {
            // Both bounds are inclusive.
            return ((payloadType >= payloadMin) && (payloadType <= payloadMax));
        }

        /// <summary>
        /// Convert a string to a bool
        /// </summary>
        /// <param name="enable">the enabled/disabled string from .csv file</param>
        /// <returns>bool value. False = disabled, True = enabled</returns>
        private bool Convert20227StringToBool(string enable)
        {
            // Any text containing "on" anywhere counts as enabled. Everything else counts as
            // disabled.
            if (enable.Contains("on"))
                return true;
            else // off
                return false;
        }


        /// <summary>
        /// Event handler to erase the static message box's content
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnEraseMessageBoxString_Tick(object sender, EventArgs e)
        {
            // Two-stage message: when the timer fires, the text held in Tag is shown. If that text
            // is not empty, another 2 second run is queued with an empty Tag, so it is cleared
            // afterwards. An empty Tag ends the chain.
            try
            {
                dispTimerClock.Stop();

                // update text
                MMS_Window_Model.GetInstance().StaticMessage = dispTimerClock.Tag.ToString();
                if (dispTimerClock.Tag.ToString() != string.Empty)
                    OnTimerToEraseMessageBoxString(2, string.Empty);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Routine to display an Outputs button change message for a duration and
        /// then clear the message.
        /// </summary>
        /// <param name="sec"></param>
        /// <param name="newMsg"></param>
        void OnTimerToEraseMessageBoxString(int sec, string newMsg)
        {
            try
            {
                // Tag is read only when the timer fires, so setting it after Start still delivers
                // this message.
                dispTimerClock.Interval = TimeSpan.FromSeconds(sec);
                dispTimerClock.Start();

                dispTimerClock.Tag = newMsg;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Shows the message at once and clears it after delay seconds, because the queued Tag is
        /// empty.
        /// </summary>
        private void DisplayWindowMsg(string message, int delay)
        {
            try
            {
                MMS_Window_Model.GetInstance().StaticMessage = message;
                OnTimerToEraseMessageBoxString(delay, string.Empty);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region FieldGetters for the different commands
        /// <summary>
        /// Hide any keypads or selection boxes when $this display is picked
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="oldIp"></param>
        /// <returns></returns>
        private System.Net.IPAddress GetAddress(string caption, string oldIp)
        {
            // Every chooser is collapsed so that only the keypad is open while an address is being
            // entered.
            if (IsBoardDHCPModeChooserVisible == System.Windows.Visibility.Visible)
            {
                IsBoardDHCPModeChooserVisible = System.Windows.Visibility.Collapsed;
            }
            if (IsBoardSFPSpeedChooserVisible == System.Windows.Visibility.Visible)
            {
                IsBoardSFPSpeedChooserVisible = System.Windows.Visibility.Collapsed;
            }
            if (IsBoardSfpStreamModeChooserVisible == System.Windows.Visibility.Visible)
            {
                IsBoardSfpStreamModeChooserVisible = System.Windows.Visibility.Collapsed;
            }
            if (IsVideoModeChooserVisible == Visibility.Visible)
            {
                IsVideoModeChooserVisible = Visibility.Collapsed;
            }
            if (IsAudioModeChooserVisible == Visibility.Visible)
            {
                IsAudioModeChooserVisible = Visibility.Collapsed;
            }
            // return the new address
            return DisplayIPAddressKeyPad(caption, oldIp);
        }

        /// <summary>
        /// Hide any keypads or selection boxes when $this display is picked
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="oldPort"></param>
        /// <returns></returns>
        private uint GetPort(string caption, string oldPort, uint defaultPort, ref bool useDefault)
        {
            if (IsBoardDHCPModeChooserVisible == System.Windows.Visibility.Visible)
            {
                IsBoardDHCPModeChooserVisible = System.Windows.Visibility.Collapsed;
            }
            if (IsBoardSFPSpeedChooserVisible == System.Windows.Visibility.Visible)
            {
                IsBoardSFPSpeedChooserVisible = System.Windows.Visibility.Collapsed;
            }
            if (IsBoardSfpStreamModeChooserVisible == System.Windows.Visibility.Visible)
            {
                IsBoardSfpStreamModeChooserVisible = System.Windows.Visibility.Collapsed;
            }
            if (IsVideoModeChooserVisible == Visibility.Visible)
            {
                IsVideoModeChooserVisible = Visibility.Collapsed;
            }
            if (IsAudioModeChooserVisible == Visibility.Visible)
            {
                IsAudioModeChooserVisible = Visibility.Collapsed;
            }
            // A null or empty old port gives the keypad an empty field instead of a value.
            string noPort = string.Empty;
            if (!string.IsNullOrEmpty(oldPort))
                noPort = oldPort.ToString();
            // useDefault is passed through by reference, so the keypad's choice reaches the
            // caller.
            uint port = DisplayKeyPad(caption, noPort, false, defaultPort, ref useDefault);

            // return the new port
            return port;
        }

        /// <summary>
        /// Description	:Gets the new IP address
        /// </summary> 
        /// <param name="oldIp">the old IP address</param>
        /// <param name="caption">the DisplayIPAddressKeyPad title text</param>
        /// <returns>the new IP address. Null if failure is encounter</returns>
        private System.Net.IPAddress GetNewIP(string oldIp, string caption)
        {
            System.Net.IPAddress newIP = new System.Net.IPAddress(0);

            try
            {
                // get the user input
                newIP = GetAddress(caption, oldIp);
            }
            catch (Exception e)
            {
                // log exception
                LogManager.LogException(e);
            }

            // return the new IPV
            return newIP;
        }

        /// <summary>
        /// Description	:Gets the new payload
        /// </summary> 
        /// <param name="oldPayload">the old payload value</param>
        /// <returns>the new payload. 0 if failure is encounter</returns>
        private int GetNewPayload(string caption, int oldPayload)
        {
            // Returns 0 if the keypad throws. Input is limited to payloadMin..payloadMax.
            int newPayload = 0;

            try
            {
                // get the new payload
                newPayload = DisplayKeyPad(caption, oldPayload.ToString(), payloadMin, payloadMax);
            }
            catch (Exception e)
            {
                // log exception
                LogManager.LogException(e);
            }

            // return the new payload
            return newPayload;
        }

        /// <summary>
        /// Gets the new port number
        /// </summary>
        /// <param name="oldPort">the previous port number</param>
        /// <returns>the new port number</returns>
        private uint GetNewPort(string oldPort, uint defaultPort, ref bool useDefault)
        {
            // Starting from defaultPort means any failure, including a failed caption lookup,
            // returns the default port.
            uint newPort = defaultPort;

            try
            {
                // get the caption text
                string caption = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/ModIPDefaultPort").InnerText.ToString();

                // take the new port as input
                newPort = GetPort(caption, oldPort, defaultPort, ref useDefault);
            }
            catch (Exception e)
            {
                // log exception
                LogManager.LogException(e);
            }

            // return the new port
            return newPort;
        }

        /// <summary>
        /// Gets the local IP range value
        /// </summary>
        /// <param name="oldInc">the previous IP range value</param>
        /// <returns>the new IP range value</returns>
        private int GetNewInc(int oldInc, int min, int max)
        {
            // Returns 0 if the keypad throws. The allowed range comes entirely from the caller.
            int newInc = 0;

            try
            {
                // set the local IP range value key info
                string caption = "Increment";

                // get the new local IP range
                newInc = DisplayKeyPad(caption, oldInc.ToString(), min, max);
            }
            catch (Exception e)
            {
                // log exception
                LogManager.LogException(e);
            }

            // return the new payload
            return newInc;
        }

        /// <summary>
        /// Gets the local IP range value
        /// </summary>
        /// <param name="oldInc">the previous IP range value</param>
        /// <returns>the new IP range value</returns>
        private int GetNewRange(string caption, int oldRange, int max)
        {
            // The lower bound is fixed at 1. Returns 0 if the keypad throws.
            int newRange = 0;

            try
            {
                // get the new local IP range
                newRange = DisplayKeyPad(caption, oldRange.ToString(), 1, max);
            }
            catch (Exception e)
            {
                // log exception
                LogManager.LogException(e);
            }

            // return the new payload
            return newRange;
        }

        /// <summary>
        /// Description	:Gets the new payload
        /// </summary> 
        /// <param name="oldPayload">the old payload value</param>
        /// <returns>the new payload. 0 if failure is encounter</returns>
        private int GetNewPayload(string caption, int oldPayload, ref bool useDefault)
        {
            // Same as the other payload getter, but the keypad can also change useDefault.
            int newPayload = 0;

            try
            {
                // get the new payload
                newPayload = DisplayKeyPad(caption, oldPayload.ToString(), payloadMin, payloadMax, ref useDefault);
            }
            catch (Exception e)
            {
                // log exception
                LogManager.LogException(e);
            }

            // return the new payload
            return newPayload;
        }
        #endregion // FieldGetters

        /// <summary>
        /// command to execute when the user wants to toggle auto receive/transmit ip address
        /// </summary>
        private void ExecuteCmdReceiveTransmitIPEnable(object btnInfo)
        {
            // grab button info provided
            object[] dataInfo = (object[])btnInfo;

            //robustness against development error
            int id = 0;
            // dataInfo[0] must be a string id and dataInfo[1] the current bool. A non-numeric id
            // is ignored. "1" toggles the first field and any other number toggles the second.
            if (!int.TryParse((string)dataInfo[0], out id))
                return;

            //change the value presented
            if (id == 1)
                AutoReceiveTransmitIPEnable = !(bool)dataInfo[1];
            else
                AutoReceiveTransmitIPEnable2 = !(bool)dataInfo[1];
        }

        /// <summary>
        /// command to execute when the user wants to toggle auto UDP Port
        /// </summary>
        private void ExecuteCmdUDPPortEnable(object btnInfo)
        {
            // grab button info provided
            object[] dataInfo = (object[])btnInfo;

            //robustness against development error
            int id = 0;
            // Same button contract as the receive/transmit toggle: a string id in slot 0 and the
            // current bool in slot 1.
            if (!int.TryParse((string)dataInfo[0], out id))
                return;

            //change the value presented
            if (id == 1)
                AutoUDPPortEnable = !(bool)dataInfo[1];
            else
                AutoUDPPortEnable2 = !(bool)dataInfo[1];
        }

        /// <summary>
        /// command to execute when the user wants to toggle auto synchronization source (IGMPv3 SSM IP Address)
        /// </summary>
        private void ExecuteCmdIGMPv3SSMIPAddressEnable(object btnInfo)
        {
            // grab button info provided
            object[] dataInfo = (object[])btnInfo;

            //robustness against development error
            int id = 0;
            // Same button contract: "1" selects the first field, any other number the second.
            if (!int.TryParse((string)dataInfo[0], out id))
                return;

            //change the value presented
            if (id == 1)
                AutoiGMPv3SSMEnable = !(bool)dataInfo[1];
            else
                AutoiGMPv3SSMEnable2 = !(bool)dataInfo[1];
        }


        private void ExecuteCmdSFPLocalIPEnable(object btnInfo)
        {
            // grab button info provided
            object[] dataInfo = (object[])btnInfo;

            //robustness against development error
            int id = 0;
            // Same button contract: "1" selects the first field, any other number the second.
            if (!int.TryParse((string)dataInfo[0], out id))
                return;

            //change the value presented
            if (id == 1)
                AutoSFPLocalIPEnable = !(bool)dataInfo[1];
            else
                AutoSFPLocalIPEnable2 = !(bool)dataInfo[1];
        }

        private void ExecuteCmdSFPSubnetMaskEnable(object btnInfo)
        {
            // grab button info provided
            object[] dataInfo = (object[])btnInfo;

            //robustness against development error
            int id = 0;
            // Same button contract: "1" selects the first field, any other number the second.
            if (!int.TryParse((string)dataInfo[0], out id))
                return;

            //change the value presented
            if (id == 1)
                AutoSFPSubnetMaskEnable = !(bool)dataInfo[1];
            else
                AutoSFPSubnetMaskEnable2 = !(bool)dataInfo[1];
        }

        private void ExecuteCmdSFPGatewayEnable(object btnInfo)
        {
            // grab button info provided
            object[] dataInfo = (object[])btnInfo;

            //robustness against development error
            int id = 0;
            // Same button contract: "1" selects the first field, any other number the second.
            if (!int.TryParse((string)dataInfo[0], out id))
                return;

            //change the value presented
            if (id == 1)
                AutoSFPGatewayEnable = !(bool)dataInfo[1];
            else
                AutoSFPGatewayEnable2 = !(bool)dataInfo[1];
        }

        /// <summary>
        /// Command to execute when the user wants to get a new receive/transmit IP Addresses.
        /// </summary>
        private void ExecuteCmdReceiveTransmitIPAddress(object addressInfo)
        {
            // grab address info provided
            object[] dataInfo = (object[])addressInfo;
            // Slot 2 selects primary or secondary. Any text without "prim" is treated as
            // secondary.
            string primarySecondary = dataInfo[2].ToString().ToLower();
            string oldIpAddress = string.Empty;
            string description = "Receive IP Address";
            if (IsCheckedOutputs)
                description = "Transmit IP Address";
            string newIpAddress = string.Empty;

            // board IDS
            int serverSFPID = (int)dataInfo[0];
            // Both ids are 1-based. Slot 0 indexes the full list for the current ListNumber and
            // slot 1 indexes the filtered view.
            int modSFPIndex = (int)dataInfo[1];

            // ListNumber must be refreshed before either list is indexed.
            GetListNumber();
            // guard against development switch bug
            if (ListOfIPLists[ListNumber][serverSFPID - 1] != null &&
                    ModIOIPListFiltered[modSFPIndex - 1] != null)
            {
                // get a new Ip address
                if (primarySecondary.Contains("prim"))
                {
                    oldIpAddress = ListOfIPLists[ListNumber][serverSFPID - 1].IPAddressPrimary;
                    newIpAddress = GetNewIP(oldIpAddress, description).ToString();

                    // change only if there is a change in the new IP address
                    if (oldIpAddress.CompareTo(newIpAddress) != 0)
                    {
                        // NOTE in this screen, the single primary Auto IP Address box is shared between the Transmit and Receive settings!
                        ListOfIPLists[ListNumber][serverSFPID - 1].IPAddressPrimary = newIpAddress;
                        // The filtered view and the full list are updated together so that the
                        // screen and the stored data agree.
                        ModIOIPListFiltered[modSFPIndex - 1].IPAddressPrimary = newIpAddress;

                        ModIOIPListFiltered[modSFPIndex - 1].IsSaved[4] = "Unsaved"; // at all times the shared box will have the same index
                        // In this list, slot 4 marks the primary receive/transmit address.
                        ListOfIPLists[ListNumber][serverSFPID - 1].IsSaved[4] = "Unsaved";

                        ListOfIPLists[ListNumber][serverSFPID - 1].HasUnsavedValue = true;
                        ModIOIPListFiltered[modSFPIndex - 1].HasUnsavedValue = true;
                    }
                }
                else // secondary
                {
                    oldIpAddress = ListOfIPLists[ListNumber][serverSFPID - 1].IPAddressSecondary;
                    newIpAddress = GetNewIP(oldIpAddress, description).ToString();

                    // change only if there is a change in the new IP address
                    if (oldIpAddress.CompareTo(newIpAddress) != 0)
                    {
                        // NOTE in this screen, the single secondary Auto IP Address box is shared between the Transmit and Receive settings!
                        ListOfIPLists[ListNumber][serverSFPID - 1].IPAddressSecondary = newIpAddress;
                        ModIOIPListFiltered[modSFPIndex - 1].IPAddressSecondary = newIpAddress;

                        ModIOIPListFiltered[modSFPIndex - 1].IsSaved[5] = "Unsaved"; // at all times the shared box will have the same index
                        // In this list, slot 5 marks the secondary receive/transmit address.
                        ListOfIPLists[ListNumber][serverSFPID - 1].IsSaved[5] = "Unsaved";

                        ListOfIPLists[ListNumber][serverSFPID - 1].HasUnsavedValue = true;
                        ModIOIPListFiltered[modSFPIndex - 1].HasUnsavedValue = true;
                    }
                }
            }
        }

        /// <summary>
        /// Command to execute when the user wants to get a new UDP Port.
        /// </summary>
        private void ExecuteCmdUDPPort(object addressInfo)
        {
            // grab address info provided
            object[] dataInfo = (object[])addressInfo;
            string primarySecondary = dataInfo[2].ToString().ToLower();

            // board IDS
            int serverSFPID = (int)dataInfo[0];
            int modSFPIndex = (int)dataInfo[1];

            GetListNumber();
            string oldUDPPort = string.Empty;
            string newUDPPort = MENU_TX_PORT_DEFAULT; //Default for outputs
            uint defaultPort = FRAME_TX_PORT_DEFAULT;
            bool useDefaultTest = true;
            // Outputs use the transmit menu default with useDefault set to true. Inputs use the
            // receive menu default with useDefault set to false.
            if (IsCheckedInputs)
            {
                useDefaultTest = false;
                newUDPPort = MENU_RX_PORT_DEFAULT; //Default for inputs
            }

            // guard against development switch bug
            if (ListOfIPLists[ListNumber][serverSFPID - 1] != null &&
                    ModIOIPListFiltered[modSFPIndex - 1] != null)
            {
                // get a new UDP Port
                if (primarySecondary.Contains("prim"))
                {
                    oldUDPPort = ListOfIPLists[ListNumber][serverSFPID - 1].UDPPortPrimary;
                    // The port is compared and stored as text, so it is only marked as changed
                    // when its string form differs.
                    newUDPPort = GetNewPort(oldUDPPort, defaultPort, ref useDefaultTest).ToString();

                    // change only if there is a change in the new port
                    if (oldUDPPort.CompareTo(newUDPPort) != 0)
                    {
                        ListOfIPLists[ListNumber][serverSFPID - 1].UDPPortPrimary = newUDPPort;
                        ModIOIPListFiltered[modSFPIndex - 1].UDPPortPrimary = newUDPPort;

                        // Slot 6 marks the primary UDP port as changed.
                        ListOfIPLists[ListNumber][serverSFPID - 1].IsSaved[6] = "Unsaved";
                        ModIOIPListFiltered[modSFPIndex - 1].IsSaved[6] = "Unsaved";

                        ListOfIPLists[ListNumber][serverSFPID - 1].HasUnsavedValue = true;
                        ModIOIPListFiltered[modSFPIndex - 1].HasUnsavedValue = true;
                    }
                }
                else // secondary
                {
                    oldUDPPort = ListOfIPLists[ListNumber][serverSFPID - 1].UDPPortSecondary;
                    newUDPPort = GetNewPort(oldUDPPort, defaultPort, ref useDefaultTest).ToString();

                    // change only if there is a change in the new port
                    if (oldUDPPort.CompareTo(newUDPPort) != 0)
                    {
                        ListOfIPLists[ListNumber][serverSFPID - 1].UDPPortSecondary = newUDPPort;
                        ModIOIPListFiltered[modSFPIndex - 1].UDPPortSecondary = newUDPPort;

                        // Slot 7 marks the secondary UDP port as changed.
                        ListOfIPLists[ListNumber][serverSFPID - 1].IsSaved[7] = "Unsaved";
                        ModIOIPListFiltered[modSFPIndex - 1].IsSaved[7] = "Unsaved";

                        ListOfIPLists[ListNumber][serverSFPID - 1].HasUnsavedValue = true;
                        ModIOIPListFiltered[modSFPIndex - 1].HasUnsavedValue = true;
                    }
                }
            }
        }
    }
}
