/*
 * Checks the output rows of an imported IP configuration spreadsheet and copies each value that
 * differs from the current settings into the matching entries of ListOfIPLists, marking the
 * changed field as unsaved. The header row's cell count picks the layout: one of four
 * primary-stream layouts or the secondary-stream layout. That choice sets the expected header
 * names, the column dictionary and the column offsets. Each data row is validated and then read in
 * up to three passes, for lists 1, 3 and 5, with a running column cursor stepping across the row.
 * A board counter and a 4K-group flag carry over from row to row, so results depend on rows
 * arriving in ascending system output order.
 */
using MMS_Master.Properties;
using SharedEnums;
using LogNut;
using System;
using System.Collections.Generic;
using System.Linq;
using MMS_Master.Pages;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        #region -- Append categories here for easier reading! --

        #region -- Append methods, delegates, and events below here! --

        #region -- Import Existing Configurations Methods --

        /// <summary>
        /// Private helper function that reads the output rows of the input file, compares them against the current output
        /// settings and marks every setting that changes as unsaved
        /// </summary>
        /// <param name="rows">Rows of the sheet, the first row holds the headers</param>
        /// <param name="ipConfigFile">Spreadsheet the rows belong to</param>
        /// <param name="streamNumber">Stream the rows configure</param>
        /// <returns>True if any error was found</returns>
        private bool CheckOutputs(List<Row> rows, SpreadsheetDocument ipConfigFile, eIpStreamNumber streamNumber = eIpStreamNumber.kPRIMARY)
        {
            // Collects row-level problems. Header and column-count problems return true at once
            // instead, so a true result can mean nothing was applied, or that some rows were
            // applied in part.
            bool hasError = false;
            // Exactly one of the four layout flags below is set by the cell-count branch further
            // down. The header table, the column dictionary, the audio offset and the cursor step
            // all depend on which one it is.
            bool isUpconvertOnly = false;
            bool is8x4_16x8 = false;
            bool isRx3 = false;
            bool isRx5 = false;
            // The lists in ListOfIPLists that the redundancy and SFP settings are copied to
            // together. The video mode is kept only in list 1 and the audio mode only in list 3.
            int[] outputListIndexes = { 1, 3, 5 };

            // Input validation
            if (streamNumber == eIpStreamNumber.kPRIMARY)
            {
                // Row.Count() counts the row's child elements. Empty cells can be left out of a
                // spreadsheet row, so a blank entry usually shows up as a shorter count. rows must
                // hold at least the header row, because rows[0] is read without a length check.
                if (rows[0] == null || (rows[0].Count() != 18 && rows[0].Count() != 19 && rows[0].Count() != 20 &&
                    rows[0].Count() != 22 && rows[0].Count() != 25 && rows[0].Count() != 26))
                {
                    LogManager.LogDebug("Invalid number of columns.");
                    // Returning here, before any data row is read, leaves every list unchanged.
                    return true;
                }
            }
            else
            {
                // The secondary stream layout accepts 11, 12 or 13 header cells.
                if (rows[0] == null || (rows[0].Count() != 13 && rows[0].Count() != 12 && rows[0].Count() != 11))
                {
                    LogManager.LogDebug("Invalid number of columns.");
                    return true;
                }
            }

            // Maps the header length to a layout: 22 cells gives is8x4_16x8, 25 gives isRx3, 26
            // gives isRx5, and 18, 19 or 20 gives isUpconvertOnly.
            if (rows[0].Count() == 22)
            {
                is8x4_16x8 = true;
            }
            else if (rows[0].Count() == 25)
            {
                isRx3 = true;
            }
            else if (rows[0].Count() == 26 || streamNumber == eIpStreamNumber.kSECONDARY)
            {
                // A secondary header (11 to 13 cells) never matches 22 or 25, so the secondary
                // stream always lands here and is read with the isRx5 offsets.
                isRx5 = true;
            }
            else
            {
                // Reached only by primary headers of 18, 19 or 20 cells.
                isUpconvertOnly = true;
            }

            // Verify the headers
            // Make sure the first row is a Header order and error if column values are wrong
            bool hasHeaderError = false;
            // The last two header cells are never compared. Each index is checked only while it
            // lies inside the chosen header table, so cells past the table's end are not checked.
            for (int i = 0; i < (rows[0].Count() - 2); i++)
            {
                if (streamNumber == eIpStreamNumber.kSECONDARY)
                {
                    // Cells are taken by their position among the row's Cell descendants, not by
                    // column letter. Both sides are lower-cased, so the header match ignores case.
                    if (i < ConfigFileOutputStream2HeadersV1.Count() && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(i)).ToLower().CompareTo(ConfigFileOutputStream2HeadersV1[i].ToLower()) != 0)
                    {
                        hasHeaderError = true;
                    }
                }
                else
                {
                    // The flags are tested in the order Rx5, Rx3, 8x4_16x8, upconvert. Only one of
                    // them is true, so at most one table is compared for each index.
                    if (isRx5 && i < ConfigFileOutputHeadersV4.Count() && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(i)).ToLower().CompareTo(ConfigFileOutputHeadersV4[i].ToLower()) != 0)
                    {
                        hasHeaderError = true;
                    }
                    else if (isRx3 && i < ConfigFileOutputHeadersV3.Count() && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(i)).ToLower().CompareTo(ConfigFileOutputHeadersV3[i].ToLower()) != 0)
                    {
                        hasHeaderError = true;
                    }
                    else if (is8x4_16x8 && i < ConfigFileOutputHeadersV2.Length && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(i)).ToLower().CompareTo(ConfigFileOutputHeadersV2[i].ToLower()) != 0)
                    {
                        hasHeaderError = true;
                    }
                    else if (isUpconvertOnly && i < ConfigFileOutputHeadersV1.Length && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(i)).ToLower().CompareTo(ConfigFileOutputHeadersV1[i].ToLower()) != 0)
                    {
                        hasHeaderError = true;
                    }
                }
                // The first mismatching header logs the expected name and ends the import of
                // outputs before any data row is applied.
                if (hasHeaderError)
                {
                    if (streamNumber == eIpStreamNumber.kSECONDARY)
                    {
                        // The expected name comes from the same table that was just compared, so
                        // the index is known to be within it.
                        LogManager.LogDebug("Invalid Column Header. Column " + i + " should be " + ConfigFileOutputStream2HeadersV1[i].ToLower() + ".");
                    }
                    else if (isRx5)
                    {
                        LogManager.LogDebug("Invalid Column Header. Column " + i + " should be " + ConfigFileOutputHeadersV4[i].ToLower() + ".");
                    }
                    else if (isRx3)
                    {
                        LogManager.LogDebug("Invalid Column Header. Column " + i + " should be " + ConfigFileOutputHeadersV3[i].ToLower() + ".");
                    }
                    else
                    {
                        // Upconvert and 8x4_16x8 share this branch; the ternary picks V1 or V2 to
                        // match the comparison above.
                        LogManager.LogDebug("Invalid Column Header. Column " + i + " should be " + (is8x4_16x8 ? ConfigFileOutputHeadersV2[i].ToLower() : ConfigFileOutputHeadersV1[i].ToLower()) + ".");
                    }
                    // A header error returns true straight away. hasError is not consulted,
                    // because no rows have been read yet.
                    return true;
                }
            }

            // Prefix used in every per-row log line, set once the system output number is known.
            string curErrOutputID = "";
            // Counts boards seen so far. It starts at 0 and goes up on the first output of each
            // board, so the first board is 1. It only stays in step with the file when rows are
            // sorted and include each board's first output.
            int curBoardNum = 0;
            // Recomputed for every valid row from its system output number; the initial value is
            // never read.
            bool is16x8 = true;
            // Carried across rows within a group of four outputs. Once a TICO or 4K mode is seen,
            // the rest of that group takes only non-TICO mode changes.
            bool is4KGroup = false;
            // Grab the dictionary with the correct indexes from the csv/excel file
            // Initialize dictionary
            Dictionary<string, int> outputValueDict = new Dictionary<string, int>();
            // The dictionary maps header names such as "System Output" to zero-based cell
            // positions for this layout. The secondary test comes after isRx3 and before the V4
            // default, because the secondary stream also sets isRx5.
            if (isUpconvertOnly)
            {
                outputValueDict = OutputValuesV1;
            }
            else if (is8x4_16x8)
            {
                outputValueDict = OutputValuesV2;
            }
            else if (isRx3)
            {
                outputValueDict = OutputValuesV3;
            }
            else if (streamNumber == eIpStreamNumber.kSECONDARY)
            {
                outputValueDict = OutputStream2ValuesV1;
            }
            else
            {
                outputValueDict = OutputValuesV4;
            }
            // Cursor into the row's cells. It is set to 4 before the list passes and moved forward
            // after each pass, so every later column is read relative to it.
            int importRowIndex;

            // Index 0 is the header, so data starts at 1.
            for (int rowIndex = 1; rowIndex < rows.Count(); rowIndex++)
            {
                // A null row is skipped without counting as an error.
                if (rows[rowIndex] == null)
                {
                    continue;
                }

                // Step 1: Verify entries in the file - Line index 0 should NOT be included

                // If the row being read does not have the correct number of columns, then log a warning and continue
                //  to the next row
                // Does not include header
                if (streamNumber == eIpStreamNumber.kPRIMARY && rows[rowIndex].Count() != 18 && rows[rowIndex].Count() != 19 &&
                    rows[rowIndex].Count() != 20 && rows[rowIndex].Count() != 22 && rows[rowIndex].Count() != 24 && rows[rowIndex].Count() != 25 && rows[rowIndex].Count() != 26)
                {
                    // A row of the wrong size is skipped whole, since every later read uses a
                    // fixed cell position. The primary stream also accepts 24 cells here, a size
                    // the header check does not allow.
                    hasError = true;
                    LogManager.LogDebug("Output: All Entries in a Row Must be Filled.  Skipping row " + rowIndex);
                    continue;
                }
                else if (streamNumber == eIpStreamNumber.kSECONDARY && rows[rowIndex].Count() != 13 && rows[rowIndex].Count() != 12 && rows[rowIndex].Count() != 11)
                {
                    hasError = true;
                    LogManager.LogDebug("Output: All Entries in a Row Must be Filled.  Skipping row " + rowIndex);
                    continue;
                }
                // Parsed as a 1-based output number; it becomes the zero-based list index through
                // systemOutputIndex - 1 everywhere below.
                int systemOutputIndex = 0;
                importRowIndex = 0;

                // Make sure system output number is valid
                if (!int.TryParse(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(outputValueDict["System Output"])), out systemOutputIndex))
                {
                    // Without a valid system output the row cannot be placed, so it is skipped and
                    // no field is applied.
                    LogManager.LogDebug("Invalid System Output number.  Must be an integer.");
                    hasError = true;
                    continue;
                }
                else
                {
                    // Outputs up to NumberOfVideoIOOutput16x8 belong to 16x8 boards and the ones
                    // above belong to 8x4 boards. For example, with 64 16x8 outputs, output 65 is
                    // the first 8x4 output.
                    is16x8 = systemOutputIndex <= SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8;
                    // The valid range is 1 to the sum of both board types' output counts.
                    if (systemOutputIndex < 1 || systemOutputIndex > (SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4))
                    {
                        LogManager.LogDebug("System Index: " + systemOutputIndex + " is an invalid value.  Must be between 1-96.  Skipping row.");
                        hasError = true;
                        continue;
                    }
                    else
                    {
                        // Every group of four outputs starts without a 4K or TICO format
                        if ((systemOutputIndex - 1) % 4 == 0)
                        {
                            // Outputs 1, 5, 9 and so on begin a new group of four, because (index
                            // - 1) % 4 == 0 clears the 4K flag inherited from the previous group.
                            is4KGroup = false;
                        }
                        curErrOutputID = "Output System Index:" + systemOutputIndex;
                        // If parsing fails, boardNum stays 0. The mismatch check below then also
                        // fails, and the SFP check calls IsJPEGXSBoard(-1).
                        int boardNum = 0;
                        // The first output of each board moves on to the next board
                        if ((is16x8 && ((systemOutputIndex - 1) % numOutputsPer16x8Board == 0)) || (!is16x8 && ((systemOutputIndex - 1) % numOutputsPer8x4Board == 0)))
                        {
                            // For example, with 8 outputs per board, outputs 1, 9 and 17 each move
                            // the counter to the next board. The counter moves only when such a
                            // row is present.
                            curBoardNum++;
                        }
                        if (!int.TryParse(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(outputValueDict["Board Number"])), out boardNum))
                        {
                            LogManager.LogDebug(curErrOutputID + " Invalid Board Number value. Must be an integer.");
                            hasError = true;
                        }
                        // A wrong board number is logged but not fatal. Placement uses only the
                        // system output, and curBoardNum keeps counting regardless.
                        if (boardNum != curBoardNum)
                        {
                            hasError = true;
                            LogManager.LogDebug(curErrOutputID + " Board number is incorrect for this System Output.  Only System Output value will be used.");
                        }

                        int boardOutput = 0;
                        if (!int.TryParse(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(outputValueDict["Board Output"])), out boardOutput))
                        {
                            LogManager.LogDebug(curErrOutputID + " Invalid Board Output number value. Must be an integer.");
                            hasError = true;
                        }
                        // Board Output is range-checked against the board type's output count but
                        // never used to place the row. A bad value is only logged.
                        if (boardOutput < 1 || (is16x8 && boardOutput > numOutputsPer16x8Board) || (!is16x8 && boardOutput > numOutputsPer8x4Board))
                        {
                            hasError = true;
                            LogManager.LogDebug(curErrOutputID + " Board Output number is not valid.  Only System Output value will be used.");
                        }

                        // Get Video Mode
                        if (isUpconvertOnly)
                        {
                            // The upconvert layout reads the mode from the dictionary's Stream
                            // Format column. The other layouts read it from the cursor inside the
                            // list 1 pass.
                            eIpVideoMode mode = IsValidVideoMode(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(outputValueDict["Stream Format"])).ToLower());
                            string currentMode = ListOfIPLists[1][systemOutputIndex - 1].Mode;
                            string newMode = ConvertIPVideoModeEnumToStringMode(mode);
                            // A change needs a supported, non-disabled mode whose string differs
                            // from the current one. Disabled and unsupported values never
                            // overwrite the stored mode.
                            bool isModeChanged = mode != eIpVideoMode.kCAPABILITY_UNSUPPORTED && mode != eIpVideoMode.kDISABLED && currentMode.CompareTo(newMode) != 0;

                            // Outside a 4K group, any mode change is applied, including a TICO
                            // one.
                            if (isModeChanged && !is4KGroup)
                            {
                                // A 4K 2110-20 entry is stored as the plain 2110-20 string. The 4K
                                // flag is still raised further down from the original mode.
                                if (mode == eIpVideoMode.k4K_2110_20)
                                {
                                    newMode = ConvertIPVideoModeEnumToStringMode(eIpVideoMode.k2110_20);
                                }
                                ListOfIPLists[1][systemOutputIndex - 1].Mode = newMode;
                                ListOfIPLists[1][systemOutputIndex - 1].ModeDisplay = ListOfIPLists[1][systemOutputIndex - 1].Mode;
                                ListOfIPLists[1][systemOutputIndex - 1].IsSaved[0] = STR_Unsaved;
                                ListOfIPLists[1][systemOutputIndex - 1].HasUnsavedValue = true;
                                // Switching into or out of TICO goes through SetStreamsToFromTICO,
                                // which is passed the zero-based output and the new mode. Marking
                                // the group as 4K then makes the rest of the group skip TICO
                                // modes.
                                if (IsModeTICO(newMode) || IsModeTICO(currentMode))
                                {
                                    SetStreamsToFromTICO(systemOutputIndex - 1, -1, newMode, 1);
                                    is4KGroup = true;
                                }
                            }
                            else if (is4KGroup)
                            {
                                // Inside a 4K group, only non-TICO changes are applied, so one
                                // TICO output cannot be followed by another in the same group.
                                if (isModeChanged && !IsModeTICO(newMode))
                                {
                                    ListOfIPLists[1][systemOutputIndex - 1].Mode = newMode;
                                    ListOfIPLists[1][systemOutputIndex - 1].ModeDisplay = ListOfIPLists[1][systemOutputIndex - 1].Mode;
                                    ListOfIPLists[1][systemOutputIndex - 1].IsSaved[0] = STR_Unsaved;
                                    ListOfIPLists[1][systemOutputIndex - 1].HasUnsavedValue = true;
                                }
                            }
                            else if (mode == eIpVideoMode.kCAPABILITY_UNSUPPORTED)
                            {
                                // An unsupported value is reported only outside a 4K group. Inside
                                // a group it is silently ignored.
                                hasError = true;
                                LogManager.LogDebug(curErrOutputID + " Mode is invalid.");
                            }
                            // Either a 4K TICO or a 4K 2110-20 entry marks the rest of the group
                            // as 4K, even when the mode was not applied.
                            if (ConvertIPVideoModeEnumToStringMode(mode).CompareTo(Resources.STREAM_FORMAT_4K_TICO_2022_6) == 0 ||
                                ConvertIPVideoModeEnumToStringMode(mode).CompareTo(Resources.STREAM_FORMAT_4K_2110_20) == 0)
                            {
                                is4KGroup = true;
                            }
                        }

                        // Get ST 2022-7 Value
                        string ST20227 = GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(outputValueDict["Redundancy Mode"])).ToLower();
                        // The value is accepted if it contains "on" or "off" anywhere.
                        // Convert20227StringToBool then decides the flag from the same string.
                        if (ST20227.ToLower().Contains("on") || ST20227.ToLower().Contains("off"))
                        {
                            bool is20227Enabled = Convert20227StringToBool(ST20227);
                            if (streamNumber == eIpStreamNumber.kPRIMARY)
                            {
                                // Only list 1 is compared. When it differs, lists 1, 3 and 5 for
                                // this output are all overwritten and marked in IsSaved slot 1.
                                if (is20227Enabled != ListOfIPLists[1][systemOutputIndex - 1].IsST20227Enabled)
                                {
                                    foreach (int listIndex in outputListIndexes)
                                    {
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].IsST20227Enabled = is20227Enabled;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].IsSaved[1] = STR_Unsaved;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].HasUnsavedValue = true;
                                    }
                                }
                            }
                            else
                            {
                                // The secondary stream keeps its own redundancy flag under
                                // Stream2, compared and written in the same way.
                                if (is20227Enabled != ListOfIPLists[1][systemOutputIndex - 1].Stream2.IsST20227Enabled)
                                {
                                    foreach (int listIndex in outputListIndexes)
                                    {
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.IsST20227Enabled = is20227Enabled;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.IsSaved[1] = STR_Unsaved;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.HasUnsavedValue = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            hasError = true;
                            LogManager.LogDebug(curErrOutputID + " ST 2022-7 Value is invalid.  Must be \"On\" or \"Off\"");
                        }

                        // Get SFP
                        int sfpNumber = 0;
                        // The two layouts name the SFP column differently ("SFP/QSFP Number"
                        // against "SFP Number"), so the dictionary key depends on the stream.
                        if (streamNumber == eIpStreamNumber.kSECONDARY)
                        {
                            if (!int.TryParse(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(outputValueDict["SFP/QSFP Number"])), out sfpNumber))
                            {
                                hasError = true;
                                LogManager.LogDebug(curErrOutputID + " SFP Index is invalid.  Must be an integer.");
                            }
                        }
                        else
                        {
                            if (!int.TryParse(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(outputValueDict["SFP Number"])), out sfpNumber))
                            {
                                hasError = true;
                                LogManager.LogDebug(curErrOutputID + " SFP Index is invalid.  Must be an integer.");
                            }
                        }

                        // Based on board and sfp number, either output an error, or update the output settings
                        if (streamNumber == eIpStreamNumber.kPRIMARY && !IsJPEGXSBoard(boardNum - 1))
                        {
                            // On 16x8 boards the lower half of a board's outputs must use the
                            // lower half of its SFPs, and the upper half the upper SFPs. For
                            // example, with 8 outputs and 8 SFPs, output 11 is position (11-1)%8 =
                            // 2 and needs SFP 1 to 4. On 8x4 boards any SFP from 1 to
                            // numSFPsPer8x4Board is accepted.
                            if (is16x8 && ((systemOutputIndex - 1) % numOutputsPer16x8Board) < (numSFPsPer16x8Board / 2) &&
                                    sfpNumber <= numSFPsPer16x8Board / 2 && sfpNumber > 0 ||
                                (is16x8) && ((systemOutputIndex - 1) % numOutputsPer16x8Board) >= (numSFPsPer16x8Board / 2) &&
                                    sfpNumber > numSFPsPer16x8Board / 2 && sfpNumber <= numSFPsPer16x8Board ||
                                (!is16x8 && sfpNumber <= numSFPsPer8x4Board && sfpNumber > 0))
                            {
                                // SFPIndex is zero-based: SFP 3 gives index 2. The comparison uses
                                // list 1 only, and lists 1, 3 and 5 are all rewritten.
                                if (sfpNumber - 1 != ListOfIPLists[1][systemOutputIndex - 1].SFPIndex)
                                {
                                    foreach (int listIndex in outputListIndexes)
                                    {
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].SFPIndex = sfpNumber - 1;
                                        // The displayed SFP names are rebuilt from the index.
                                        // Index 2 gives "3A" and "3B", which are marked in IsSaved
                                        // slots 2 and 3.
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].SFPPrimary = (ListOfIPLists[listIndex][systemOutputIndex - 1].SFPIndex + 1) + "A";
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].SFPSecondary = (ListOfIPLists[listIndex][systemOutputIndex - 1].SFPIndex + 1) + "B";
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].IsSaved[2] = STR_Unsaved;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].IsSaved[3] = STR_Unsaved;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].HasUnsavedValue = true;
                                    }
                                }
                            }
                            else
                            {
                                hasError = true;
                                LogManager.LogDebug(curErrOutputID + " SFP Index is not in a valid range.Outputs 1-4 on a board must be on SFPs 1-4 and Outputs 5-8 on a board must be on SFPs 5-8.");
                            }
                        }

                        // Column 4 is the cursor's starting point. Every later column is read at a
                        // fixed offset from it, so changing it shifts every field in all passes.
                        importRowIndex = 4;
                        // Distance from the cursor to the first multicast IP. Rx3 and Rx5 need one
                        // more cell because a payload type column sits before the IP columns.
                        int audioSetOffset = 2;
                        if (isRx3 || isRx5)
                            audioSetOffset = 3;
                        // The primary stream makes passes for lists 1, 3 and 5; the secondary
                        // stream makes one pass, for list 1.
                        int lastListIndex = streamNumber == eIpStreamNumber.kPRIMARY ? 5 : 1;
                        // Worked through Rx3: the list 1 pass reads mode at 5, payload at 6 and IP
                        // A, port A, IP B, port B at 7 to 10. List 3 reads audio at 11, payload at
                        // 12 and those fields at 13 to 16. List 5 reads payload at 18 and those
                        // fields at 19 to 22.
                        for (int listIndex = 1; listIndex <= lastListIndex; listIndex += 2)
                        {
                            // Payload Type
                            if (isRx3 || isRx5)
                            {
                                // In Rx5 the list 3 pass has an extra audio channel cell, so its
                                // payload sits one column further right: 13 rather than 12.
                                int payloadColumn = (isRx5 && listIndex == 3) ? 3 : 2;
                                int payloadType = 0;
                                if (!int.TryParse(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(importRowIndex + payloadColumn)), out payloadType))
                                {
                                    hasError = true;
                                    LogManager.LogDebug(curErrOutputID + " Payload Type is invalid.  Must be an integer.");
                                }
                                else if (IsValidPayloadType(Convert.ToInt16(payloadType)))
                                {
                                    // For the secondary stream, the payload goes under Stream2 of
                                    // list 1 rather than into the primary PayloadType field.
                                    if (listIndex == 1 && streamNumber == eIpStreamNumber.kSECONDARY)
                                    {
                                        // The stored payload is a string and is parsed with
                                        // Convert.ToInt16 for the comparison, so it must already
                                        // hold a number.
                                        if (Convert.ToInt16(ListOfIPLists[1][systemOutputIndex - 1].Stream2.PayloadType) != payloadType)
                                        {
                                            ListOfIPLists[1][systemOutputIndex - 1].Stream2.PayloadType = payloadType.ToString();
                                            ListOfIPLists[1][systemOutputIndex - 1].Stream2.IsSaved[10] = STR_Unsaved;
                                            ListOfIPLists[1][systemOutputIndex - 1].Stream2.HasUnsavedValue = true;
                                        }
                                    }
                                    else
                                    {
                                        if (Convert.ToInt16(ListOfIPLists[listIndex][systemOutputIndex - 1].PayloadType) != payloadType)
                                        {
                                            ListOfIPLists[listIndex][systemOutputIndex - 1].PayloadType = payloadType.ToString();
                                            // Payload changes use IsSaved slot 10.
                                            ListOfIPLists[listIndex][systemOutputIndex - 1].IsSaved[10] = STR_Unsaved;
                                            ListOfIPLists[listIndex][systemOutputIndex - 1].HasUnsavedValue = true;
                                        }
                                    }
                                }
                                else
                                {
                                    hasError = true;
                                    LogManager.LogDebug(curErrOutputID + " Payload Type is invalid.");
                                }
                            }

                            // The upconvert layout has no mode columns inside the passes, since
                            // its video mode was read from Stream Format above.
                            if (is8x4_16x8 || isRx3 || isRx5)
                            {
                                // The list 1 pass carries the video mode at cursor + 1, just
                                // before the payload or IP columns.
                                if (listIndex == 1)
                                {
                                    // Video Mode
                                    eIpVideoMode mode = IsValidVideoMode(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(importRowIndex + 1)).ToLower());
                                    string newMode = ConvertIPVideoModeEnumToStringMode(mode);
                                    if (streamNumber == eIpStreamNumber.kPRIMARY)
                                    {
                                        string currentMode = ListOfIPLists[1][systemOutputIndex - 1].Mode;
                                        // Same change rule as the upconvert branch: supported, not
                                        // disabled and different from the current string.
                                        bool isModeChanged = mode != eIpVideoMode.kCAPABILITY_UNSUPPORTED && mode != eIpVideoMode.kDISABLED && currentMode.CompareTo(newMode) != 0;
                                        if (isModeChanged && !is4KGroup)
                                        {
                                            // In this branch Mode keeps the file's mode, 4K
                                            // 2110-20 included. Only ModeDisplay receives the
                                            // plain 2110-20 string.
                                            ListOfIPLists[1][systemOutputIndex - 1].Mode = newMode;
                                            if (mode == eIpVideoMode.k4K_2110_20)
                                            {
                                                newMode = ConvertIPVideoModeEnumToStringMode(eIpVideoMode.k2110_20);
                                            }
                                            ListOfIPLists[1][systemOutputIndex - 1].ModeDisplay = newMode;
                                            ListOfIPLists[1][systemOutputIndex - 1].IsSaved[0] = STR_Unsaved;
                                            ListOfIPLists[1][systemOutputIndex - 1].HasUnsavedValue = true;
                                            if (IsModeTICO(newMode) || IsModeTICO(currentMode))
                                            {
                                                SetStreamsToFromTICO(systemOutputIndex - 1, -1, newMode, 1);
                                                is4KGroup = true;
                                            }
                                        }
                                        else if (is4KGroup)
                                        {
                                            // Inside a 4K group, the second system output
                                            // (zero-based 1) displays the previous output's mode
                                            // with a "1080p Monitor" line under it, whether or not
                                            // its own mode changes.
                                            if (systemOutputIndex - 1 == 1)
                                            {
                                                ListOfIPLists[1][systemOutputIndex - 1].ModeDisplay = ListOfIPLists[1][systemOutputIndex - 2].Mode + "\n1080p Monitor";
                                            }
                                            if (isModeChanged && !IsModeTICO(newMode))
                                            {
                                                ListOfIPLists[1][systemOutputIndex - 1].Mode = newMode;
                                                // This keeps the monitor text set just above on
                                                // output 2 from being overwritten by its own mode.
                                                if (systemOutputIndex - 1 != 1)
                                                {
                                                    ListOfIPLists[1][systemOutputIndex - 1].ModeDisplay = ListOfIPLists[1][systemOutputIndex - 1].Mode;
                                                }
                                                ListOfIPLists[1][systemOutputIndex - 1].IsSaved[0] = STR_Unsaved;
                                                ListOfIPLists[1][systemOutputIndex - 1].HasUnsavedValue = true;
                                            }
                                        }
                                        else if (mode == eIpVideoMode.kCAPABILITY_UNSUPPORTED)
                                        {
                                            hasError = true;
                                            LogManager.LogDebug(curErrOutputID + " Mode is invalid.");
                                        }
                                    }
                                    else
                                    {
                                        // The secondary stream compares against Stream2.Mode but
                                        // updates only ModeDisplay and the saved flags;
                                        // Stream2.Mode itself is not assigned here.
                                        string currentMode = ListOfIPLists[1][systemOutputIndex - 1].Stream2.Mode;
                                        if (mode != eIpVideoMode.kCAPABILITY_UNSUPPORTED && mode != eIpVideoMode.kDISABLED && currentMode.CompareTo(newMode) != 0 && !is4KGroup)
                                        {
                                            ListOfIPLists[1][systemOutputIndex - 1].Stream2.ModeDisplay = newMode;
                                            ListOfIPLists[1][systemOutputIndex - 1].Stream2.IsSaved[0] = STR_Unsaved;
                                            ListOfIPLists[1][systemOutputIndex - 1].Stream2.HasUnsavedValue = true;
                                        }
                                        else if (mode == eIpVideoMode.kCAPABILITY_UNSUPPORTED)
                                        {
                                            hasError = true;
                                            LogManager.LogDebug(curErrOutputID + " Mode is invalid.");
                                        }
                                    }
                                    // Unlike the upconvert branch, here only a TICO result raises
                                    // the 4K flag, tested on the converted string, which may be
                                    // the plain 2110-20 one.
                                    if (IsModeTICO(newMode))
                                    {
                                        is4KGroup = true;
                                    }
                                }
                                else if (listIndex == 3)
                                {
                                    // Audio Mode
                                    eIpAudioMode mode = IsValidAudioMode(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(importRowIndex + 1)).ToLower());
                                    eIpAudioMode newAudioMode;
                                    // If RX5, we need to grab the channel mode from the next cell
                                    if (isRx5)
                                    {
                                        // In Rx5 the channel setting sits at cursor + 2, next to
                                        // the audio mode. Other layouts encode the mode with
                                        // channel value 0.
                                        int channelMode = IsValidAudioChannel(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(importRowIndex + 2)).ToLower());
                                        newAudioMode = EncodeAudioMode(mode, channelMode);
                                    }
                                    else
                                    {
                                        newAudioMode = EncodeAudioMode(mode, 0);
                                    }
                                    string currentAudioMode = ListOfIPLists[3][systemOutputIndex - 1].Mode;
                                    // The stored audio mode is a numeric string compared as an
                                    // integer against the encoded value, so it must already hold a
                                    // number.
                                    if (Convert.ToInt32(currentAudioMode) != (int)newAudioMode)
                                    {
                                        // Mode is stored as the converted string of the encoded
                                        // value, and ModeDisplay uses FormatAudioModeDisplay for
                                        // the readable text.
                                        ListOfIPLists[3][systemOutputIndex - 1].Mode = ConvertIPAudioModeEnumToStringMode((ushort)newAudioMode);
                                        ListOfIPLists[3][systemOutputIndex - 1].ModeDisplay = FormatAudioModeDisplay(newAudioMode);
                                        ListOfIPLists[3][systemOutputIndex - 1].IsSaved[0] = STR_Unsaved;
                                        ListOfIPLists[3][systemOutputIndex - 1].HasUnsavedValue = true;
                                    }
                                    // Moving the cursor by one skips the Rx5 channel cell, so list
                                    // 3's IP and port columns land one further right.
                                    if (isRx5)
                                        importRowIndex++;
                                }
                            }

                            // Multicast IP A
                            // Note that "." and "0" are valid ways to clear the IP address
                            string strVal = GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(importRowIndex + audioSetOffset));
                            // The values "." and "0" pass without IP validation, so either one is
                            // stored as the new address.
                            if (strVal == "." || strVal == "0" || PageHelper.IsValidIP(strVal, true))
                            {
                                if (streamNumber == eIpStreamNumber.kPRIMARY)
                                {
                                    // The comparison is exact and case-sensitive, so the same
                                    // address written differently still counts as a change.
                                    if (strVal.CompareTo(ListOfIPLists[listIndex][systemOutputIndex - 1].IPAddressPrimary) != 0)
                                    {
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].IPAddressPrimary = strVal;
                                        // IsSaved slot 4 tracks IP A, slot 5 IP B, slot 6 port A
                                        // and slot 7 port B.
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].IsSaved[4] = STR_Unsaved;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].HasUnsavedValue = true;
                                    }
                                }
                                else
                                {
                                    if (strVal.CompareTo(ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.IPAddressPrimary) != 0)
                                    {
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.IPAddressPrimary = strVal;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.IsSaved[4] = STR_Unsaved;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.HasUnsavedValue = true;
                                    }
                                }
                            }
                            else
                            {
                                // An invalid IP is logged and leaves the stored value unchanged.
                                LogManager.LogDebug(curErrOutputID + " Transmit IP Address A is not valid.");
                            }

                            // UDP Port A
                            int value = 0;
                            if (!int.TryParse(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(importRowIndex + audioSetOffset + 1)), out value))
                            {
                                LogManager.LogDebug(curErrOutputID + " UDP Port A is invalid.  Must be an integer.");
                            }
                            else if (value < 0 || value > maxNumPort)
                            {
                                LogManager.LogDebug(curErrOutputID + " UDP Port A is invalid.  Must be in the range 1-65535.");
                            }
                            else if (streamNumber == eIpStreamNumber.kPRIMARY)
                            {
                                // Ports are stored as strings and compared in text form, so "0100"
                                // in the file becomes "100" after parsing and matches a stored
                                // "100".
                                if (value.ToString().CompareTo(ListOfIPLists[listIndex][systemOutputIndex - 1].UDPPortPrimary) != 0)
                                {
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].UDPPortPrimary = value.ToString();
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].IsSaved[6] = STR_Unsaved;
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].HasUnsavedValue = true;
                                }
                            }
                            else
                            {
                                if (value.ToString().CompareTo(ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.UDPPortPrimary) != 0)
                                {
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.UDPPortPrimary = value.ToString();
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.IsSaved[6] = STR_Unsaved;
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.HasUnsavedValue = true;
                                }
                            }

                            // Multicast IP B
                            strVal = GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(importRowIndex + audioSetOffset + 2));

                            // Note that "." and "0" are valid ways to clear the IP address
                            if (strVal == "." || strVal == "0" || PageHelper.IsValidIP(strVal, true))
                            {
                                if (streamNumber == eIpStreamNumber.kPRIMARY)
                                {
                                    if (strVal.CompareTo(ListOfIPLists[listIndex][systemOutputIndex - 1].IPAddressSecondary) != 0)
                                    {
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].IPAddressSecondary = strVal;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].IsSaved[5] = STR_Unsaved;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].HasUnsavedValue = true;
                                    }
                                }
                                else
                                {
                                    if (strVal.CompareTo(ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.IPAddressSecondary) != 0)
                                    {
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.IPAddressSecondary = strVal;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.IsSaved[5] = STR_Unsaved;
                                        ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.HasUnsavedValue = true;
                                    }
                                }
                            }
                            else
                            {
                                LogManager.LogDebug(curErrOutputID + " Transmit IP Address B is not valid.");
                            }

                            // UDP Port B
                            value = 0;
                            if (!int.TryParse(GetCellValue(ipConfigFile, rows[rowIndex].Descendants<Cell>().ElementAt(importRowIndex + audioSetOffset + 3)), out value))
                            {
                                LogManager.LogDebug(curErrOutputID + " UDP Port B is invalid.  Must be an integer.");
                            }
                            else if (value < 0 || value > maxNumPort)
                            {
                                LogManager.LogDebug(curErrOutputID + " UDP Port B is invalid.  Must be in the range 1-65535.");
                            }
                            else if (streamNumber == eIpStreamNumber.kPRIMARY)
                            {
                                if (value.ToString().CompareTo(ListOfIPLists[listIndex][systemOutputIndex - 1].UDPPortSecondary) != 0)
                                {
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].UDPPortSecondary = value.ToString();
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].IsSaved[7] = STR_Unsaved;
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].HasUnsavedValue = true;
                                }
                            }
                            else
                            {
                                if (value.ToString().CompareTo(ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.UDPPortSecondary) != 0)
                                {
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.UDPPortSecondary = value.ToString();
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.IsSaved[7] = STR_Unsaved;
                                    ListOfIPLists[listIndex][systemOutputIndex - 1].Stream2.HasUnsavedValue = true;
                                }
                            }

                            // Moves the cursor past this pass's columns: 4 cells for upconvert, 5
                            // for 8x4_16x8, 6 for Rx3 and Rx5. Worked through upconvert: the
                            // passes read IPs and ports at 6 to 9, 10 to 13 and 14 to 17.
                            importRowIndex += (isUpconvertOnly ? 4 : (is8x4_16x8 ? 5 : 6));
                        }
                    }
                }
            }

            // True if any data row logged an error that set the flag. Rows without such errors
            // were still applied.
            return hasError;
        }

        #endregion

        #endregion

        #endregion
    }
}
