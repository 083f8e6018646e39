/*
 * Validates the SFP and SFP board-configuration sections of an imported spreadsheet and writes any
 * changed values into the view model's lists and arrays. Both check methods read cells through
 * GetCellValue and compare each value with what is already stored. They change only values that
 * differ and mark those unsaved. Each returns true if any cell was rejected. The same class part
 * also turns the mode, speed, format and audio text into resource strings or enums, shows a timed
 * status message through dispTimerClock, wraps the keypad prompts, and flips the paired
 * auto-enable flags behind the button commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;  // Clock
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages;
using System.IO;
using MMS_Master.Models.EngSetup;
using MMS_Master.Models;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;
using System.Transactions;
using System.Net;
using System.Threading;
using SharedEnums;
using Devices;
namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
	{
		#region Methods

		#region Import File Handling

        //
        // Purpose: Read the SFP Section of Board Configuration File.  This has user friendly strings and cell column widths that are more user friendly.
        //
        private bool CheckSFPs(List<Row> rows, SpreadsheetDocument ipConfigFile)
        {
            // Collects every row-level problem; rows that fail a basic check are skipped, but the
            // remaining rows are still applied, so a true result can come with partial changes.
            bool invalidCell = false;
            // The header row must exist and hold 9, 10 or 11 cells. The caller must pass at least
            // this header row, because rows[0] is read without a length check.
            if ((rows[0] == null) || ((rows[0].Count() != 9) && (rows[0].Count() != 10) && (rows[0].Count() != 11)))
            {
                LogManager.LogDebug("Invalid number of columns.");
                return true;
            }

            // Preview data
            for (int x = 0; x < rows[0].Count() - 2; x++)
            {
                // Only the first Count()-2 header cells are checked, and none past the length of
                // ConfigFileSFPHeaders. For example, an 11-cell header checks columns 0 to 8 and a
                // 9-cell header checks columns 0 to 6. The comparison ignores case because both
                // sides are lowercased.
                if ((x < ConfigFileSFPHeaders.Count()) && (GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(x)).ToLower().CompareTo(ConfigFileSFPHeaders[x].ToLower()) != 0))
                {
                    LogManager.LogDebug("Invalid Column Header. Col " + x.ToString() + " should be " + ConfigFileSFPHeaders[x] + ".");
                    return true;
                }
            }
            // preview prefixes each log line with the system index, cnt is the board number
            // expected for the current row, and largeSystem records which board type the row's
            // index falls in.
            string preview = "";
            int cnt = 0;
            bool largeSystem = true;
            // Data rows start after the header; null rows are skipped without marking the import
            // invalid.
            for (int i = 1; i < rows.Count(); i++)
            {
                if (rows[i] == null)
                    continue;
                // A data row needs the same 9 to 11 cells as the header, otherwise the whole row
                // is skipped.
                if ((rows[i].Count() != 9) && (rows[i].Count() != 10) && (rows[i].Count() != 11))
                {
                    invalidCell = true;
                    LogManager.LogDebug("SFP: All Entries in a Row Must be Filled.  Skipping row " + i.ToString());
                    continue;
                }
                int systemIndex = 0;
                // Column 0 is the 1-based system SFP index, and it picks the entry in
                // ListOfIPLists[6] that this row updates.
                if (!int.TryParse(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(0)), out systemIndex))
                {
                    invalidCell = true;
                    LogManager.LogDebug("Invalid System SFP number.  Must be an integer.");
                    continue;
                }
                // Indices up to NumberOfVideoIOSFP16x8 belong to 16x8 boards and any higher index
                // to 8x4 boards. This choice sets both the per-board SFP count and the board SFP
                // range checked below.
                largeSystem = systemIndex <= SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP16x8 ? true : false; // If less or equal to 96, it's a large 16x8, else small 8x8

                // Valid indices run from 1 to the sum of the 16x8 and 8x4 SFP counts; a row
                // outside that range is skipped before any list access.
                if (systemIndex < 1 || systemIndex > SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4)
                {
                    invalidCell = true;
                    LogManager.LogDebug("System Index: " + systemIndex.ToString() + " is an invalid value.  Must be between 1-96.  Skipping row.");
                    continue;
                }
                preview = "SFP System Index:" + systemIndex.ToString();

                int boardNumber = 0;
                // cnt goes up when the index is the first SFP of a board. With N SFPs per board,
                // indices 1, N+1, 2N+1 and so on each start a new board. The count depends on the
                // rows arriving in ascending order, and the modulo uses the absolute system index.
                if ((largeSystem && (systemIndex - 1) % numSFPsPer16x8Board == 0) || (!largeSystem && (systemIndex - 1) % numSFPsPer8x4Board == 0))
                {
                    cnt++;
                }
                // A bad board number only flags the row; the row is still applied by system index.
                if (!int.TryParse(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(1)), out boardNumber))
                {
                    LogManager.LogDebug(preview + " Invalid Board Number value. Must be an integer.");
                    invalidCell = true;
                }
                // Board number is compared with cnt, the running count; a mismatch is logged but
                // does not stop the IP values below from being written.
                if (boardNumber != cnt)
                {
                    invalidCell = true;
                    LogManager.LogDebug(preview + " Board number is incorrect for this System SFP.  Only System SFP value will be used.");
                }
                int boardSFPNumber = 0;
                if (!int.TryParse(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(2)), out boardSFPNumber))
                {
                    LogManager.LogDebug(preview + " Invalid Board SFP number value. Must be an integer.");
                    invalidCell = true;
                }
                // Board SFP number must be between 1 and the SFP count of its board type; like the
                // board number, a failure only flags the row.
                if (boardSFPNumber < 1 || (largeSystem && boardSFPNumber > numSFPsPer16x8Board) || (!largeSystem && boardSFPNumber > numSFPsPer8x4Board))
                {
                    invalidCell = true;
                    LogManager.LogDebug(preview + " Board SFP number is not valid.  Only System SFP value will be used.");
                }


                // Columns 3 to 8 hold IP address, subnet mask and gateway for side A, then the
                // same three for side B. Each column accepts ".", "0" or a valid IP; anything else
                // is logged and leaves the stored value as it is.
                string ipAddr = GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(3));
                if (ipAddr == "." || ipAddr == "0" || PageHelper.IsValidIP(ipAddr, true))
                {
                    // 5064_21: fix back IR# 4669: Get in the option to not set the IP configuration since the the interface might host another IP.

                    // Local IP Address A
                    if (ipAddr.CompareTo(ListOfIPLists[6][systemIndex - 1].IPAddressPrimary) != 0)
                    {
                        // Writes only when the text differs, so unchanged entries keep their saved
                        // state. IsSaved slots 0, 2 and 4 track the primary address, mask and
                        // gateway; slots 1, 3 and 5 track the secondary ones.
                        ListOfIPLists[6][systemIndex - 1].IPAddressPrimary = ipAddr;
                        // Marks only the IP address slot unsaved; HasUnsavedValue flags the whole
                        // entry.
                        ListOfIPLists[6][systemIndex - 1].IsSaved[0] = STR_Unsaved;
                        ListOfIPLists[6][systemIndex - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    invalidCell = true;
                    LogManager.LogDebug(preview + " Local IP Address A is not valid.");
                }

                // Column 4, subnet mask A, stored in SubnetMaskPrimary and tracked by IsSaved slot
                // 2.
                ipAddr = GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(4));
                if (ipAddr == "." || ipAddr == "0" || PageHelper.IsValidIP(ipAddr, true))
                {
                    if (ipAddr.CompareTo(ListOfIPLists[6][systemIndex - 1].SubnetMaskPrimary) != 0)
                    {
                        ListOfIPLists[6][systemIndex - 1].SubnetMaskPrimary = ipAddr;
                        ListOfIPLists[6][systemIndex - 1].IsSaved[2] = STR_Unsaved;
                        ListOfIPLists[6][systemIndex - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    invalidCell = true;
                    LogManager.LogDebug(preview + " Subnet Mask A is not valid.");
                }

                // Column 5, gateway A, stored in GatewayPrimary and tracked by IsSaved slot 4.
                ipAddr = GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(5));
                if (ipAddr == "." || ipAddr == "0" || PageHelper.IsValidIP(ipAddr, true))
                {
                    if (ipAddr.CompareTo(ListOfIPLists[6][systemIndex - 1].GatewayPrimary) != 0)
                    {
                        ListOfIPLists[6][systemIndex - 1].GatewayPrimary = ipAddr;
                        ListOfIPLists[6][systemIndex - 1].IsSaved[4] = STR_Unsaved;
                        ListOfIPLists[6][systemIndex - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    invalidCell = true;
                    LogManager.LogDebug(preview + "Gateway A is not valid.");
                }

                // Column 6, IP address B, stored in IPAddressSecondary and tracked by IsSaved slot
                // 1.
                ipAddr = GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(6));
                if (ipAddr == "." || ipAddr == "0" || PageHelper.IsValidIP(ipAddr, true))
                {
                    if (ipAddr.CompareTo(ListOfIPLists[6][systemIndex - 1].IPAddressSecondary) != 0)
                    {
                        ListOfIPLists[6][systemIndex - 1].IPAddressSecondary = ipAddr;
                        ListOfIPLists[6][systemIndex - 1].IsSaved[1] = STR_Unsaved;
                        ListOfIPLists[6][systemIndex - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    invalidCell = true;
                    LogManager.LogDebug(preview + " Local IP Address B is not valid.");
                }

                // Column 7, subnet mask B, stored in SubnetMaskSecondary and tracked by IsSaved
                // slot 3.
                ipAddr = GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(7));
                if (ipAddr == "." || ipAddr == "0" || PageHelper.IsValidIP(ipAddr, true))
                {
                    if (ipAddr.CompareTo(ListOfIPLists[6][systemIndex - 1].SubnetMaskSecondary) != 0)
                    {
                        ListOfIPLists[6][systemIndex - 1].SubnetMaskSecondary = ipAddr;
                        ListOfIPLists[6][systemIndex - 1].IsSaved[3] = STR_Unsaved;
                        ListOfIPLists[6][systemIndex - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    invalidCell = true;
                    LogManager.LogDebug(preview + " Subnet Mask B is not valid.");
                }

                // Column 8, gateway B, stored in GatewaySecondary and tracked by IsSaved slot 5.
                ipAddr = GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(8));
                if (ipAddr == "." || ipAddr == "0" || PageHelper.IsValidIP(ipAddr, true))
                {
                    if (ipAddr.CompareTo(ListOfIPLists[6][systemIndex - 1].GatewaySecondary) != 0)
                    {
                        ListOfIPLists[6][systemIndex - 1].GatewaySecondary = ipAddr;
                        ListOfIPLists[6][systemIndex - 1].IsSaved[5] = STR_Unsaved;
                        ListOfIPLists[6][systemIndex - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    invalidCell = true;
                    LogManager.LogDebug(preview + " Gateway B is not valid.");
                }
            }
            // True means at least one header, row or cell was rejected.
            return invalidCell;
        }

        //
        // Purpose: Read the Board Config Section of Board Configuration File.  This has user friendly strings and cell column widths that are more user friendly.
        //
        private bool CheckSFPBoardConfig(List<Row> rows, SpreadsheetDocument ipConfigFile)
        {
            // Set by any rejected value; rows keep being processed after a failure, as in
            // CheckSFPs.
            bool invalidCell = false;
            // The header row must exist and hold 3 to 6 cells. Data rows accept the same counts,
            // so the format column can be left out.
            if ((rows[0] == null) || ((rows[0].Count() != 3) && (rows[0].Count() != 4) && (rows[0].Count() != 5) && (rows[0].Count() != 6)))
            {
                LogManager.LogDebug("Invalid number of columns.");
                return true;
            }

            // Preview data
            bool v2file = false;

            // A 6-cell header selects the V2 header names; 3 to 5 cells are checked against the V1
            // names.
            if (rows[0].Count() == 6)
            {
                v2file = true;
            }

            // As in CheckSFPs, only Count()-2 header cells are compared. For example, a 6-cell V2
            // header checks columns 0 to 3, and a 3-cell header checks only column 0.
            for (int x = 0; x < rows[0].Count() - 2; x++)
            {
                if (v2file)
                {
                    if ((x < ConfigFileSFPBoardConfigHeadersV2.Count()) && (GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(x)).ToLower().CompareTo(ConfigFileSFPBoardConfigHeadersV2[x].ToLower()) != 0))
                    {
                        LogManager.LogDebug("Invalid Column Header. Col " + x.ToString() + " should be " + ConfigFileSFPBoardConfigHeadersV2[x] + ".");
                        return true;
                    }
                }
                else
                {
                    if ((x < ConfigFileSFPBoardConfigHeadersV1.Count()) && (GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(x)).ToLower().CompareTo(ConfigFileSFPBoardConfigHeadersV1[x].ToLower()) != 0))
                    {
                        LogManager.LogDebug("Invalid Column Header. Col " + x.ToString() + " should be " + ConfigFileSFPBoardConfigHeadersV1[x] + ".");
                        return true;
                    }
                }
            }

            string preview = "";
            // Row i updates board i-1 in SFPSpeed, SFPMode and SFPVideoInputStreamFormat. The
            // board for those arrays comes from the row position, while the grey-out calls use the
            // board number from column 0.
            for (int i = 1; i < rows.Count(); i++)
            {
                if (rows[i] == null)
                    continue;
                if ((rows[i].Count() != 3) && (rows[i].Count() != 4) && (rows[i].Count() != 5) && (rows[i].Count() != 6))
                {
                    invalidCell = true;
                    LogManager.LogDebug("SFP Board Config: All Entries in a Row Must be Filled.  Skipping row " + i.ToString());
                    continue;
                }
                int boardNumber = 0;
                // Column 0 is the 1-based board number; a parse failure flags the row and leaves
                // boardNumber at 0.
                if (!int.TryParse(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(0)), out boardNumber))
                {
                    LogManager.LogDebug(preview + " Invalid Board Number value. Must be an integer.");
                    invalidCell = true;
                }
                // Speed text is lowercased and trimmed because IsValidSFPBoardConfigSpeed matches
                // lowercase substrings.
                string col2 = (GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(1))).ToLower().Trim();
                // An empty result means the speed text matched neither known speed.
                if (IsValidSFPBoardConfigSpeed(col2).CompareTo("") != 0)
                {
                    // Only rows that fall within the SFPSpeed array and carry a different value
                    // change it; the stored speed is then marked unsaved.
                    if ((i - 1) < SFPSpeed.Length && IsValidSFPBoardConfigSpeed(col2).CompareTo(SFPSpeed[i - 1]) != 0)
                    {
                        SFPSpeed[i - 1] = IsValidSFPBoardConfigSpeed(col2);
                        SFPSpeedSaved[i - 1] = STR_Unsaved;
                        // When the row's board is the one on screen, the active speed and its
                        // saved state are updated too.
                        if ((i - 1) == this.currentVideoBoard)
                        {
                            IsSavedSpeed = STR_Unsaved;
                            ActiveSFPSpeed = SFPSpeed[i - 1];
                        }
                    }
                    // Runs for every recognized speed, changed or not, so the JPEG XS grey-out
                    // state follows the imported file.
                    GreyOutSFPsJpegXS(ConvertSFPSpeedStringToEnum(IsValidSFPBoardConfigSpeed(col2)), boardNumber - 1);
                }
                else
                {
                    LogManager.LogDebug(preview + " Invalid Board Speed.");
                    invalidCell = true;
                }

                // Column 2 is the board mode, lowercased to suit the substring match.
                string col3 = (GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(2))).ToLower().Trim();

                // Mode updates follow the same rule as speed: change only when different, mark
                // unsaved, and mirror to the active board.
                if (IsValidSFPBoardConfigMode(col3).CompareTo("") != 0)
                {
                    if ((i - 1) < SFPMode.Length && IsValidSFPBoardConfigMode(col3).CompareTo(SFPMode[i - 1]) != 0)
                    {
                        SFPMode[i - 1] = IsValidSFPBoardConfigMode(col3);
                        SFPModeSaved[i - 1] = STR_Unsaved;
                        if ((i - 1) == this.currentVideoBoard)
                        {
                            IsSavedMode = STR_Unsaved;
                            ActiveSFPMode = SFPMode[i - 1];
                        }
                    }
                    // Recomputes which inputs and outputs are greyed out for the mode, whether or
                    // not it changed.
                    GreyOutInputsOutputs(ConvertSFPModeStringToEnum(IsValidSFPBoardConfigMode(col3)), boardNumber - 1);
                }
                else if (col3 != strNA.ToLower())
                {
                    // A mode equal to strNA is accepted without change; any other unrecognized
                    // text flags the row.
                    LogManager.LogDebug(preview + " Invalid Board Mode.");
                    invalidCell = true;
                }

                // The format column is optional; a row with only 3 cells is treated as strNA and
                // leaves the format untouched.
                string col4 = (rows[i].Descendants<Cell>().Count() > 3) ? (GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(3))).ToLower().Trim() : strNA.ToLower();
                // A recognized format that differs from the stored one is written and marked
                // unsaved. It is mirrored to the active properties when this board is displayed.
                if (IsValidVideoInputFormat(col4).CompareTo("") != 0)
                {
                    if ((i - 1) < SFPVideoInputStreamFormat.Length && IsValidVideoInputFormat(col4).CompareTo(SFPVideoInputStreamFormat[i - 1]) != 0)
                    {
                        SFPVideoInputStreamFormat[i - 1] = IsValidVideoInputFormat(col4);
                        SFPVideoInputStreamFormatSaved[i - 1] = STR_Unsaved;
                        if ((i - 1) == this.currentVideoBoard)
                        {
                            IsSavedVideoInputStreamFormat = STR_Unsaved;
                            ActiveVideoInputStreamFormat = SFPVideoInputStreamFormat[i - 1];
                        }
                        // Update the model since UpdateInputsOutputsForCbrMode function will use the value in SFPVideoInputStreamFormat.  Need to update Model as the VideoInputStreamFormat will be assigned from Model later
                        if ((i - 1) < BoardInputStartIndices.Length)
                        {
                            // Boards with an index below num16x8Boards are 16x8 boards and use the
                            // 16x8 input count; later boards use the 8x4 count.
                            int numInputs = ((i - 1) < num16x8Boards) ? numInputsPer16x8Board : numInputsPer8x4Board;
                            // Covers this board's inputs in ListOfIPLists[0], starting at its
                            // entry in BoardInputStartIndices. For example, a 16x8 board starting
                            // at S updates S through S+numInputsPer16x8Board-1.
                            for (int dest = BoardInputStartIndices[i - 1]; dest < (BoardInputStartIndices[i - 1] + numInputs); dest++)
                            {
                                ListOfIPLists[0][dest].Mode = SFPVideoInputStreamFormat[i - 1];
                                ListOfIPLists[0][dest].ModeDisplay = SFPVideoInputStreamFormat[i - 1];
                                // Each input's mode is marked unsaved so the new format is sent
                                // with the next save.
                                ListOfIPLists[0][dest].IsSaved[0] = STR_Unsaved;
                                ListOfIPLists[0][dest].HasUnsavedValue = true;
                            }
                        }
                    }
                }
                else if (col4 != strNA.ToLower())
                {
                    LogManager.LogDebug(preview + " Invalid Board Mode.");
                    invalidCell = true;
                }
            }
            // True means a header or at least one cell in this section was rejected.
            return invalidCell;
        }

        /// <summary>
        /// Matches by substring, so text such as "10 gbe" inside a longer label still counts.
        /// Returns the localized speed string, or "" when there is no match; the match is
        /// case-sensitive, so callers pass lowercase text.
        /// </summary>
        private string IsValidSFPBoardConfigSpeed(string speed)
        {
            string ret = "";
            if (speed.Contains("10 gbe"))
            {
                ret = MMS_Master.Properties.Resources.SFP_SPEED_10G;
            }
            else if (speed.Contains("25 gbe"))
            {
                ret = MMS_Master.Properties.Resources.SFP_SPEED_25G;
            }
            return ret;
        }

        /// <summary>
        /// Returns the localized resource string for 2/1, 4/2 or 8/4 SFP mode, or "" when none
        /// matches. The input must already be lowercase.
        /// </summary>
        private string IsValidSFPBoardConfigMode(string mode)
        {
            string ret = "";
            if (mode.Contains("2 in / 1 out"))
            {
                ret = MMS_Master.Properties.Resources.SFP_MODE_2_1;
            }
            else if (mode.Contains("4 in / 2 out"))
            {
                ret = MMS_Master.Properties.Resources.SFP_MODE_4_2;
            }
            else if (mode.Contains("8 in / 4 out"))
            {
                ret = MMS_Master.Properties.Resources.SFP_MODE_8_4;
            }
            return ret;
        }

        /// <summary>
        /// Lowercases its own input, then maps text containing ST 2110-20 or ST 2110-22 to the
        /// matching stream format string. It returns "" otherwise.
        /// </summary>
        private string IsValidVideoInputFormat(string format)
        {
            string ret = "";
            if (format.ToLower().Contains("st 2110-20"))
            {
                ret = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_20;
            }
            else if (format.ToLower().Contains("st 2110-22"))
            {
                ret = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_22;
            }
            return ret;
        }

        /// <summary>
        /// Maps lowercase mode text to a video mode enum and returns VIDEO_MODE_OFF when nothing
        /// matches. The checks run in order and the first match wins. So text with "auto" or
        /// "detect" becomes AUTO before anything else, "2110-20 monitor" becomes the monitor mode,
        /// and "4k 2110-20" becomes the 4K mode rather than plain 2110-20.
        /// </summary>
        private eIpVideoMode IsValidVideoMode(string mode)
        {
            eIpVideoMode ret = eIpVideoMode.VIDEO_MODE_OFF;
            if (mode.Contains("auto") || mode.Contains("detect"))
            {
                ret = eIpVideoMode.VIDEO_MODE_AUTO;
            }
            else if (mode.Contains("monitor"))
            {
                ret = eIpVideoMode.VIDEO_MODE_2110_20_MONITOR; //KR_3Gb_IP_INPUT_CARD: Enable the user to set to 2110-20 monitor 
            }
            else if (mode.Contains("4k") && mode.Contains("2110-20"))
            {
                ret = eIpVideoMode.VIDEO_MODE_2110_20_4K;
            }
            else if (mode.Contains("2110-20"))
            {
                ret = eIpVideoMode.VIDEO_MODE_2110_20;
            }
            else if (mode.Contains("tico"))
            {
                ret = eIpVideoMode.VIDEO_MODE_TICO;
            }
            else if (mode.Contains("2022-6") || mode.Contains("2110-50"))
            {
                // Text naming either 2022-6 or 2110-50 maps to the same 2110-50 mode.
                ret = eIpVideoMode.VIDEO_MODE_2110_50;
            }
            else if (mode.Contains("10:1"))
            {
                // The compression ratios pick the JPEG XS variant: "10:1" and "20:1" select the
                // two four-1080p modes and "5:1" selects the two-2160p mode.
                ret = eIpVideoMode.VIDEO_MODE_JPEGXS_10G_FOUR_1080P;
            }
            else if (mode.Contains("20:1"))
            {
                ret = eIpVideoMode.VIDEO_MODE_JPEGXS_25G_FOUR_1080P;
            }
            else if (mode.Contains("5:1"))
            {
                ret = eIpVideoMode.VIDEO_MODE_JPEGXS_10G_TWO_2160P;
            }
            return ret;
        }

        /// <summary>
        /// Maps lowercase audio text to one of four L16/L24 packet-time modes by substring;
        /// unmatched text gives AUDIO_MODE_OFF.
        /// </summary>
        private eIpAudioMode IsValidAudioMode(string mode)
        {
            eIpAudioMode ret = eIpAudioMode.AUDIO_MODE_OFF;
            if (mode.Contains("l16/48k/125us"))
            {
                ret = eIpAudioMode.AUDIO_MODE_L16_48K_125US;
            }
            else if (mode.Contains("l16/48k/1ms"))
            {
                ret = eIpAudioMode.AUDIO_MODE_L16_48K_1MS;
            }
            else if (mode.Contains("l24/48k/125us"))
            {
                ret = eIpAudioMode.AUDIO_MODE_L24_48K_125US;
            }
            else if (mode.Contains("l24/48k/1ms"))
            {
                ret = eIpAudioMode.AUDIO_MODE_L24_48K_1MS;
            }
            return ret;
        }

        /// <summary>
        /// Converts the text with Convert.ToInt32, so non-numeric text throws and a null string
        /// gives 0. Only the upper bound is checked: any value above numAudioChannels comes back as
        /// 0.
        /// </summary>
        private int IsValidAudioChannel(string channel)
        {
            int ret = Convert.ToInt32(channel);
            if (ret > numAudioChannels)
            {
                return 0;
            }
            return ret;
        }

        /// <summary>
        /// Accepts payload types within payloadMin to payloadMax inclusive; this is the same range
        /// GetNewPayload offers on the keypad.
        /// </summary>
        private bool IsValidPayloadType(int payloadType)
        {
            if (payloadType < payloadMin || payloadType > payloadMax)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true for any text containing "on"; the match is case-sensitive.
        /// </summary>
        private bool Convert20227StringToBool(string enable)
        {
            if (enable.Contains("on"))
            {
                return true;
            }
            return false;
        }

		#endregion Import File Handling

		#region Timer

        /// <summary>
        /// Erase the timed message inside the window dispTimerClock_Tick
        /// </summary>
        private void OnEraseMessageBoxString_Tick(object sender, EventArgs e)
        {
            // One-shot handler: the timer is stopped first so each Start gives a single tick. Tag
            // holds the message to show when the tick fires.
            try
            {
                dispTimerClock.Stop();
                // With DisplayWindowMsg, Tag is empty here, so this tick clears the shown message
                // and nothing more is scheduled.
                MMS_Window_Model.GetInstance().StaticMessage = dispTimerClock.Tag.ToString();
                // A non-empty Tag is shown now and then cleared by a second tick two seconds
                // later, because the timer is re-armed with an empty Tag.
                if (dispTimerClock.Tag.ToString() != String.Empty)
                    OnTimerToEraseMessageBoxString(2, string.Empty);
                //Erase message box
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Set the timer to start
        /// </summary>
        /// <param name="sec"></param>
        private void OnTimerToEraseMessageBoxString(int sec, string newMsg)
        {
            try
            {
                // Setting Interval and calling Start again replaces any pending tick. A newer
                // message therefore resets the countdown and the Tag of the earlier call.
                dispTimerClock.Interval = TimeSpan.FromSeconds(sec);
                dispTimerClock.Start();
                dispTimerClock.Tag = newMsg;
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Use the clock model to display message for some duration, then it will erase
        /// </summary>
        /// <param name="message"></param>
        /// <param name="delay"></param>
        private void DisplayWindowMsg(string message, int delay)
        {
            try
            {
                // Shows the message at once; the empty Tag passed next makes the timer clear it
                // after delay seconds.
                MMS_Window_Model.GetInstance().StaticMessage = message;
                OnTimerToEraseMessageBoxString(delay, string.Empty);
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

		#endregion Timer

		#region Key Pad

        /// <summary>
        /// Get the new IP address through Key Pad
        /// </summary>
        /// <returns></returns>
        System.Net.IPAddress GetAddress(string caption, string oldIp)
        {
            // Closes open pop-ups before the IP keypad is shown.
            CollapsePopUps();
            // Display a keypad for IP address
            return DisplayIPAddressKeyPad(caption, oldIp);
        }

        /// <summary>
        /// Get the new port number from user through Key Pad
        /// </summary>
        /// <returns></returns>
        uint GetPort(string caption, string oldPort, uint defaultPort, ref bool useDefault)
        {
            // Pop-ups are closed before the port keypad appears; useDefault is passed by reference
            // so the keypad can report that the default port was chosen.
            CollapsePopUps();
            string strOldPort = string.Empty;
            // A null or empty old port gives the keypad an empty starting value.
            if (!string.IsNullOrEmpty(oldPort))
                strOldPort = oldPort.ToString();
            // Display keypad for port number
            return DisplayKeyPad(caption, strOldPort, false, defaultPort, ref useDefault);
        }

        /// <summary>
        /// Get new IP address from Key Pad
        /// </summary>
        /// <returns></returns>
        System.Net.IPAddress GetNewIP(string oldIp, string caption)
        {
            IPAddress newIp = new IPAddress(0);
            try
            {
                newIp = GetAddress(caption, oldIp);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return newIp;
        }

        /// <summary>
        /// Get new port from Key Pad
        /// </summary>
        /// <returns></returns>
        uint GetNewPort(string oldPort, uint defaultPort, ref bool useDefault)
        {
            // Falls back to defaultPort when the caption lookup or the keypad throws.
            uint newPort = defaultPort;
            try
            {
                // The keypad caption is read from the localization XML at a fixed node path.
                string caption = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/ModIPDefaultPort").InnerText.ToString();
                newPort = GetPort(caption, oldPort, defaultPort, ref useDefault);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return newPort;
        }

        /// <summary>
        /// Get new increment from Key Pad
        /// </summary>
        /// <returns></returns>
        int GetNewInc(int oldInc, int min, int max)
        {
            // Returns 0 if the keypad throws; otherwise it returns the value entered within min
            // and max.
            int newInc = 0;
            string caption = "Increment";
            try
            {
                newInc = DisplayKeyPad(caption, oldInc.ToString(), min, max);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return newInc;
        }

        /// <summary>
        /// The keypad limits the range to 1 through max; 0 comes back only when an exception is
        /// caught.
        /// </summary>
        int GetNewRange(string caption, int oldRange, int max)
        {
            int newRange = 0;
            try
            {
                newRange = DisplayKeyPad(caption, oldRange.ToString(), 1, max);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return newRange;
        }

        /// <summary>
        /// Keypad bounds come from payloadMin and payloadMax, the same limits IsValidPayloadType
        /// enforces on import.
        /// </summary>
        int GetNewPayload(string caption, int oldPayload, ref bool useDefault)
        {
            int newRange = 0;
            try
            {
                newRange = DisplayKeyPad(caption, oldPayload.ToString(), payloadMin, payloadMax, ref useDefault);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return newRange;
        }

        /// <summary>
        /// Entry is limited to minNumChannels through maxNumChannels; 0 is returned if the keypad
        /// throws.
        /// </summary>
        int GetNewAudioChannel(string caption, int oldNumChannels, ref bool useDefault)
        {
            int newNumChannels = 0;
            try
            {
                newNumChannels = DisplayKeyPad(caption, oldNumChannels.ToString(), minNumChannels, maxNumChannels, ref useDefault);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return newNumChannels;
        }

		#endregion Key Pad

		#region Region Controls Button commands


        /// <summary>
        /// btnInfo must be an object array holding the column as a string at index 0 and the flag's
        /// current Boolean at index 1. Non-numeric column text ends the command without change.
        /// </summary>
        void ExecuteCmdReceiveTransmitIPEnable(object btnInfo)
        {
            object[] parms = (object[])btnInfo;
            int column = 0;

            if (!int.TryParse((string)parms[0], out column))
                return;

            // Column 1 toggles the first flag; any other number toggles the second, which is set
            // to the inverse of the Boolean passed in.
            if (column == 1)
            {
                AutoReceiveTransmitIPEnable = !((Boolean)parms[1]);
            }
            else
            {
                AutoReceiveTransmitIPEnable2 = !((Boolean)parms[1]);
            }
        }

        /// <summary>
        /// Same pattern as the receive/transmit IP command: parms[0] names the column, and the UDP
        /// port auto flag for that column becomes the inverse of parms[1].
        /// </summary>
        void ExecuteCmdUDPPortEnable(object btnInfo)
        {
            object[] parms = (object[])btnInfo;
            int column = 0;

            if (!int.TryParse((string)parms[0], out column))
                return;

            if (column == 1)
            {
                AutoUDPPortEnable = !((Boolean)parms[1]);
            }
            else
            {
                AutoUDPPortEnable2 = !((Boolean)parms[1]);
            }
        }

        /// <summary>
        /// Toggles the IGMPv3 SSM auto flag for column 1, or the second flag for any other numeric
        /// column.
        /// </summary>
        void ExecuteCmdIGMPv3SSMIPAddressEnable(object btnInfo)
        {
            object[] parms = (object[])btnInfo;
            int column = 0;

            if (!int.TryParse((string)parms[0], out column))
                return;

            if (column == 1)
            {
                AutoiGMPv3SSMEnable = !((Boolean)parms[1]);
            }
            else
            {
                AutoiGMPv3SSMEnable2 = !((Boolean)parms[1]);
            }
        }

        /// <summary>
        /// Toggles the SFP local IP auto flag of the chosen column to the inverse of the Boolean
        /// passed in.
        /// </summary>
        void ExecuteCmdSFPLocalIPEnable(object btnInfo)
        {
            object[] parms = (object[])btnInfo;
            int column = 0;

            if (!int.TryParse((string)parms[0], out column))
                return;

            if (column == 1)
            {
                AutoSFPLocalIPEnable = !((Boolean)parms[1]);
            }
            else
            {
                AutoSFPLocalIPEnable2 = !((Boolean)parms[1]);
            }
        }

        /// <summary>
        /// Toggles the SFP subnet mask auto flag of the chosen column to the inverse of the Boolean
        /// passed in.
        /// </summary>
        void ExecuteCmdSFPSubnetMaskEnable(object btnInfo)
        {
            object[] parms = (object[])btnInfo;
            int column = 0;

            if (!int.TryParse((string)parms[0], out column))
                return;

            if (column == 1)
            {
                AutoSFPSubnetMaskEnable = !((Boolean)parms[1]);
            }
            else
            {
                AutoSFPSubnetMaskEnable2 = !((Boolean)parms[1]);
            }
        }

        /// <summary>
        /// Toggles the SFP gateway auto flag of the chosen column; a column that is not an integer
        /// returns without change.
        /// </summary>
        void ExecuteCmdSFPGatewayEnable(object btnInfo)
        {
            object[] parms = (object[])btnInfo;
            int column = 0;

            if (!int.TryParse((string)parms[0], out column))
                return;

            if (column == 1)
            {
                AutoSFPGatewayEnable = !((Boolean)parms[1]);
            }
            else
            {
                AutoSFPGatewayEnable2 = !((Boolean)parms[1]);
            }
        }
		#endregion Region Controls Button commands

		#endregion Methods
	}
}
