/*
 * Checks a spreadsheet of video IP input settings and, in the same pass, writes accepted values
 * that differ from the current ones into ListOfIPLists, marking each changed field unsaved.
 * CheckInputs first sorts the header row into one of four layouts by its cell count and checks the
 * header names, returning true at once on any mismatch. It then walks the data rows and uses each
 * row's system input number to pick the entry at nSystemIndex - 1 in lists 0, 2 and 4. Mode,
 * redundancy, SFP, payload type, addresses and ports are read from cell positions fixed by the
 * layout. The board counter and the TICO forceIO flag carry from row to row, so they assume rows
 * come in ascending system input order. A true result means at least one problem was logged, and
 * values already written are not rolled back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using SharedEnums;
using Microsoft.Win32;
using LogNut;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        //Private Methods
        private bool CheckInputs(List<Row> rows, SpreadsheetDocument ipConfigFile)
        {
            // Set on each problem found in a data row; the row loop keeps going afterwards, so one
            // call logs every bad row while still applying the good fields. Only the two header
            // checks return early.
            bool errorsFound = false;

            // Exactly one of these four flags ends up true, chosen only by the header row's cell
            // count; every later branch that differs by layout keys off them.
            bool isConfigurationFileV1 = false;
            bool isConfigurationFileV2 = false;
            bool isConfigurationFileV3 = false;
            bool isConfigurationFileV4 = false;
            // Check if the excel file has the correct number of columns:
            if (rows[0] == null || (rows[0].Count() != 24 && rows[0].Count() != 25 && rows[0].Count() != 26 && rows[0].Count() != 28 && rows[0].Count() != 31 && rows[0].Count() != 32))
            {
                // Count() on a Row counts its child elements, which for a sheet row are its cells.
                // Only 24, 25, 26, 28, 31 or 32 are accepted, and anything else rejects the whole
                // file before any list is touched.
                LogManager.LogDebug("Invalid number of columns.");
                return true;
            }
            // Cell count to layout: 28 is V2, 31 is V3, 32 is V4, and 24, 25 and 26 all fall
            // through to V1.
            if (rows[0].Count() == 28)
            {
                isConfigurationFileV2 = true;
            }
            else if (rows[0].Count() == 31)
            {
                isConfigurationFileV3 = true;
            }
            else if (rows[0].Count() == 32)
            {
                isConfigurationFileV4 = true;
            }
            else
            {
                // V1 covers three widths; the stream columns read for V1 end at index 23, so
                // trailing cells beyond that are not read by the stream loop.
                isConfigurationFileV1 = true;
            }

            // Check if the headers are in the correct order:
            bool catchInvalidCol = false;
            // The bound is Count() - 2, so the last two header cells are never compared; a 32-cell
            // V4 header checks indices 0 through 29. A column is also skipped once col passes the
            // length of that version's header array.
            for (int col = 0; col < rows[0].Count() - 2; col++)
            {
                // Both sides are lowered before CompareTo, so the match is case-insensitive. Cells
                // are taken by position with ElementAt, not by their cell reference.
                if (isConfigurationFileV4 && (col < ConfigFileInputHeadersV4.Count()) && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(col)).ToLower().CompareTo(ConfigFileInputHeadersV4[col].ToLower()) != 0)
                {
                    catchInvalidCol = true;
                }
                else if (isConfigurationFileV3 && (col < ConfigFileInputHeadersV3.Count()) && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(col)).ToLower().CompareTo(ConfigFileInputHeadersV3[col].ToLower()) != 0)
                {
                    catchInvalidCol = true;
                }
                else if (isConfigurationFileV2 && (col < ConfigFileInputHeadersV2.Length) && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(col)).ToLower().CompareTo(ConfigFileInputHeadersV2[col].ToLower()) != 0)
                {
                    catchInvalidCol = true;
                }
                else if (isConfigurationFileV1 && (col < ConfigFileInputHeadersV1.Length) && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(col)).ToLower().CompareTo(ConfigFileInputHeadersV1[col].ToLower()) != 0)
                {
                    catchInvalidCol = true;
                }
                
                // The first mismatched column ends the method, so later columns are neither
                // checked nor logged.
                if (catchInvalidCol == true)
                {
                    if (isConfigurationFileV4)
                    {
                        LogManager.LogDebug("Invalid Column Header. Column " + col + " should be " + ConfigFileInputHeadersV4[col].ToLower() + ".");
                    }
                    else if (isConfigurationFileV3)
                    {
                        LogManager.LogDebug("Invalid Column Header. Column " + col + " should be " + ConfigFileInputHeadersV3[col].ToLower() + ".");
                    }
                    else
                    {
                        // V1 and V2 share this branch; the ternary picks the header array for the
                        // detected version, so the log names the header that was expected at this
                        // column.
                        LogManager.LogDebug("Invalid Column Header. Column " + col + " should be " + (isConfigurationFileV2 == true ? ConfigFileInputHeadersV2[col].ToLower() : ConfigFileInputHeadersV1[col].ToLower()) + ".");
                    }
                    // A header error returns before any data row is read, so ListOfIPLists is left
                    // unchanged.
                    return true;
                }
            }

            // Only a log prefix, rebuilt for each row whose system input parses and is in range.
            string rowNum = "";
            // Running count of boards, advanced when a row lands on the first input of a board. It
            // matches the file's Board Number column only while rows arrive in ascending system
            // input order and no row at a board boundary is skipped.
            int boardNum = 0;
            // Recomputed for each row from its system input; it picks which per-board input and
            // SFP counts apply to that row.
            bool is16x8Config = true;
            // Carries across rows: once a TICO mode is requested, later rows may only switch to
            // non-TICO modes. It is cleared when a row's zero-based system index is a multiple of
            // 4, so inputs 1, 5, 9 and so on start a fresh group of four.
            bool forceIO = false;

            // Traverse through the rows and columns and edit the columns:
            Dictionary<string, int> columnIndexListing = new Dictionary<string, int>();
            // The dictionary maps column names such as "System Input" and "SFP Number" to cell
            // positions for the detected layout. A name missing from the chosen dictionary would
            // make the indexer throw.
            if (isConfigurationFileV1)
            {
                columnIndexListing = InputValuesV1;
            }
            else if (isConfigurationFileV2)
            {
                columnIndexListing = InputValuesV2;
            }
            else if(isConfigurationFileV3)
            {
                columnIndexListing = InputValuesV3;
            }
            else
            {
                columnIndexListing = InputValuesV4;
            }
            // Row 0 is the header, so data starts at 1. Apart from boardNum and forceIO, each row
            // is handled on its own.
            for (int row = 1; row < rows.Count(); row++)
            {
             
                // A null entry is skipped without setting errorsFound.
                if (rows[row] == null)
                {
                    continue; // We need to increment the row number on every iteration
                }

                // Data rows also accept 30 cells, which the header check does not, but the column
                // map still comes from the header's version, so a row shorter than that version
                // reads (26 cells for V2, 30 for V3 and V4) is skipped.
                if ((rows[row].Count() != 24 && rows[row].Count() != 25 && rows[row].Count() != 26 && rows[row].Count() != 28 && rows[row].Count() != 30 && rows[row].Count() != 31 && rows[row].Count() != 32) ||
                    (isConfigurationFileV2 && rows[row].Count() < 26) ||
                    ((isConfigurationFileV3 || isConfigurationFileV4) && rows[row].Count() < 30))
                {
                    // A row with a bad width is rejected whole: nothing from it is applied and
                    // boardNum does not advance, so later rows can then report a board number
                    // mismatch.
                    errorsFound = true;
                    LogManager.LogDebug("Input: All Entries in a Row Must be Filled.  Skipping row " + row);
                    continue; // We need to increment the row number on every iteration
                }
                else
                {
                    // Both start at 0, and TryParse also leaves 0 on failure, which then falls
                    // into the range checks below.
                    int nSystemIndex = 0;
                    int nBoardInput = 0;

                    //Parse the system input number:
                    if (int.TryParse(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(columnIndexListing["System Input"])), out nSystemIndex) == false)
                    {
                        // Without a usable system input there is no list entry to update, so the
                        // rest of the row is skipped.
                        errorsFound = true;
                        LogManager.LogDebug("Invalid System Input number.  Must be an integer.");
                    }
                    else
                    {
                        // Inputs up to NumberOfVideoIOInput16x8 use the first board type's counts;
                        // higher numbers use the second type, and both share one 1-based
                        // numbering.
                        is16x8Config = (nSystemIndex <= ResourceModel.NumberOfVideoIOInput16x8) ? true : false;

                        // The upper bound is the sum of both input counts; outside 1 to that sum,
                        // nSystemIndex - 1 is not used as a list index and the row is skipped.
                        if (nSystemIndex < 1 || nSystemIndex > (ResourceModel.NumberOfVideoIOInput16x8 + ResourceModel.NumberOfVideoIOInput8x4)) // Skip this row
                        {
                            // As with a bad width, a skipped row does not advance boardNum.
                            errorsFound = true;
                            LogManager.LogDebug("System Index: " + nSystemIndex + " is an invalid value.  Must be between 1-192.  Skipping row.");
                        }
                        else
                        {
                            // Example: system input 5 gives (5 - 1) % 4 == 0, so any forceIO set
                            // by inputs 1 to 4 no longer applies.
                            if ((nSystemIndex - 1) % 4 == 0)
                            {
                                forceIO = false;
                            }

                            rowNum = "Input System Index:" + nSystemIndex;
                            // colNum holds the file's Board Number. Besides the check against
                            // boardNum, colNum - 1 is passed to IsJPEGXSBoard for the SFP and mode
                            // decisions below.
                            int colNum = 0;

                            // The zero-based index modulo the per-board input count is 0 on a
                            // board's first input, so boardNum rises once per board. The second
                            // type's count applies once the index passes NumberOfVideoIOInput16x8.
                            if ((is16x8Config && (nSystemIndex - 1) % numInputsPer16x8Board == 0) || (!is16x8Config && (nSystemIndex - 1) % numInputsPer8x4Board == 0))
                            {
                                boardNum++;
                            }

                            // A non-integer leaves colNum at 0, which also fails the comparison
                            // with boardNum, so such a row logs two messages.
                            if (int.TryParse(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(columnIndexListing["Board Number"])), out colNum) == false)
                            {
                                LogManager.LogDebug(rowNum + " Invalid Board Number value. Must be an integer.");
                                errorsFound = true;
                            }
                            // A mismatch is logged and counted as an error, but the row continues
                            // and the system input alone picks the list entry that is written.
                            if (colNum != boardNum)
                            {
                                errorsFound = true;
                                LogManager.LogDebug(rowNum + " Board number is incorrect for this System Input.  Only System Input value will be used.");
                            }
                            // We don't use the board number, only the system input number.

                            //Parse the Board Input number
                            if (int.TryParse(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(columnIndexListing["Board Input"])), out nBoardInput) == false)
                            {
                                LogManager.LogDebug(rowNum + " Invalid Board Input number value. Must be an integer.");
                                errorsFound = true;
                            }
                            // The Board Input value is only checked, never stored: it must be 1
                            // through the board's input count. A parse failure leaves 0, so that
                            // case is logged twice.
                            if (nBoardInput < 1 || ((is16x8Config && nBoardInput > numInputsPer16x8Board) || (!is16x8Config && nBoardInput > numInputsPer8x4Board))) // We ignore this since we don't really need to use it and sometimes this is incorrectly configured.
                            {
                                LogManager.LogDebug(rowNum + " Board Input number is not valid.  Only System Input value will be used.");
                                errorsFound = true;
                            }

                            //Parse the Mode:
                            if (isConfigurationFileV1)
                            {
                                // Only V1 takes the mode from the named "Stream Format" column; V2
                                // and later read it inside the stream loop at offset2 + 1.
                                eIpVideoMode eMode = IsValidVideoMode(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(columnIndexListing["Stream Format"])).ToLower());
                                
                                // origMode is read before any write, so the TICO test below can
                                // tell whether the entry is leaving a TICO mode.
                                string origMode = ListOfIPLists[0][nSystemIndex - 1].Mode;
                                string newMode = ConvertIPVideoModeEnumToStringMode(eMode);
                                // 1080i 29.97 and NONE are never applied. 1080i 29.97 is dropped
                                // without a message, while NONE is logged in the last branch when
                                // forceIO is off.
                                bool isModeValid = eMode != eIpVideoMode.VIDEO_MODE_1080i_2997 && eMode != eIpVideoMode.VIDEO_MODE_NONE;
                                // Three outcomes: a changed valid mode is applied when not forced;
                                // when forced, it is applied only if it is not TICO; otherwise
                                // only an unrecognised mode is reported. An unchanged mode is
                                // never rewritten.
                                if (isModeValid && origMode.CompareTo(newMode) != 0 && forceIO == false) // If the mode changed
                                {
                                    // Only update the mode if we weren't forced into IO for a TICO encoder
                                    ListOfIPLists[0][nSystemIndex - 1].Mode = newMode;
                                    // TICO 1080 25p keeps Mode as the TICO string but shows 1080i
                                    // 25 in ModeDisplay; other modes show the same string as Mode.
                                    if (eMode == eIpVideoMode.VIDEO_MODE_TICO_1080_25p) // If TICO, the display mode is 1080i @50hz
                                    {
                                        ListOfIPLists[0][nSystemIndex - 1].ModeDisplay = ConvertIPVideoModeEnumToStringMode(eIpVideoMode.VIDEO_MODE_1080i_2500);
                                    }
                                    else
                                    {
                                        ListOfIPLists[0][nSystemIndex - 1].ModeDisplay = ListOfIPLists[0][nSystemIndex - 1].Mode;
                                    }
                                    // Pattern used for every field below: a changed value marks
                                    // its own IsSaved slot as unsaved and sets HasUnsavedValue on
                                    // the entry.
                                    ListOfIPLists[0][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_STREAM_TYPE_LOC] = STR_Unsaved;
                                    ListOfIPLists[0][nSystemIndex - 1].HasUnsavedValue = true;

                                    // A change into or out of TICO calls SetStreamsToFromTICO for
                                    // this zero-based index, with -1 and 0 as its other arguments,
                                    // then sets forceIO, which restricts the following rows of
                                    // this group of four.
                                    if (IsModeTICO(newMode) || IsModeTICO(origMode)) // Changing from or to a TICO encoder
                                    {
                                        SetStreamsToFromTICO(nSystemIndex - 1, -1, newMode, 0);
                                        forceIO = true;
                                    }
                                }
                                else if (forceIO == true) // The new mode is not a TICO encoder but we were forced to be in IO so it has to change
                                {
                                    // While forced, a changed non-TICO mode is written with
                                    // ModeDisplay equal to Mode and without calling
                                    // SetStreamsToFromTICO.
                                    if (isModeValid && origMode.CompareTo(newMode) != 0 && IsModeTICO(newMode) == false)
                                    {
                                        ListOfIPLists[0][nSystemIndex - 1].Mode = newMode;
                                        ListOfIPLists[0][nSystemIndex - 1].ModeDisplay = ListOfIPLists[0][nSystemIndex - 1].Mode;
                                        ListOfIPLists[0][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_STREAM_TYPE_LOC] = STR_Unsaved;
                                        ListOfIPLists[0][nSystemIndex - 1].HasUnsavedValue = true;
                                    }                                        
                                }
                                else // Mode Not Updated
                                {
                                    // A recognised but unchanged mode, or 1080i 29.97, reaches
                                    // here and is accepted quietly; only NONE is an error.
                                    if (eMode == eIpVideoMode.VIDEO_MODE_NONE)
                                    {
                                        errorsFound = true;
                                        LogManager.LogDebug(rowNum + " Mode is invalid.");
                                    }                                            
                                }

                                // forceIO is set whenever the file asks for TICO, even when the
                                // mode was not written because it was unchanged.
                                if (IsModeTICO(newMode))
                                {
                                    forceIO = true;
                                }
                            }

                            //Parse the redundancy mode:
                            string redundancy = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(columnIndexListing["Redundancy Mode"])).ToLower();
                            // The cell was already lowered when read. The test is a substring
                            // match, so any text containing "on" or "off" is handed to
                            // Convert20227StringToBool; anything else is an error and the current
                            // setting stays.
                            if (redundancy.ToLower().Contains("on") || redundancy.ToLower().Contains("off"))
                            {
                                bool st20227 = Convert20227StringToBool(redundancy);
                                // Only list 0 is compared. Lists 2 and 4 are written only when
                                // list 0 differs, so a difference found only in list 2 or 4 is
                                // left as it is.
                                if (st20227 != ListOfIPLists[0][nSystemIndex - 1].IsST20227Enabled)
                                {
                                    ListOfIPLists[0][nSystemIndex - 1].IsST20227Enabled = st20227;
                                    ListOfIPLists[0][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_400_STATE_LOC] = STR_Unsaved;
                                    ListOfIPLists[0][nSystemIndex - 1].HasUnsavedValue = true;

                                    // The same value and unsaved flags go to the entry at the same
                                    // index in list 2, then list 4.
                                    ListOfIPLists[2][nSystemIndex - 1].IsST20227Enabled = st20227;
                                    ListOfIPLists[2][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_400_STATE_LOC] = STR_Unsaved;
                                    ListOfIPLists[2][nSystemIndex - 1].HasUnsavedValue = true;

                                    ListOfIPLists[4][nSystemIndex - 1].IsST20227Enabled = st20227;
                                    ListOfIPLists[4][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_400_STATE_LOC] = STR_Unsaved;
                                    ListOfIPLists[4][nSystemIndex - 1].HasUnsavedValue = true;
                                }                                
                            }
                            else
                            {
                                errorsFound = true;
                                LogManager.LogDebug(rowNum + " ST 2022-7 Value is invalid.  Must be \"On\" or \"Off\"");
                            }

                            //Parse the SFP Number
                            int nSFP = 0;
                            // A failed parse leaves nSFP at 0, which then also fails the range
                            // test below.
                            if (int.TryParse(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(columnIndexListing["SFP Number"])), out nSFP) == false)
                            {
                                errorsFound = true;
                                LogManager.LogDebug(rowNum + " SFP Index is invalid.  Must be an integer.");
                            }

                            // For the first board type the allowed SFP depends on the input's
                            // position on its board, (nSystemIndex - 1) % numInputsPer16x8Board:
                            // positions below numSFPsPer16x8Board need SFP 1 to half the SFP
                            // count, later positions need the upper half. If numSFPsPer16x8Board
                            // is 8, position 3 needs SFP 1-4 and position 10 needs SFP 5-8. The
                            // second board type accepts 1 to numSFPsPer8x4Board for any input.
                            if ((is16x8Config && ((((nSystemIndex - 1) % numInputsPer16x8Board < numSFPsPer16x8Board) && nSFP <= numSFPsPer16x8Board / 2 && nSFP > 0) || (((nSystemIndex - 1) % numInputsPer16x8Board >= numSFPsPer16x8Board) && nSFP > numSFPsPer16x8Board / 2 && nSFP <= numSFPsPer16x8Board))) ||
                                (!is16x8Config && nSFP <= numSFPsPer8x4Board && nSFP > 0))
                            {
                                // Example: nSFP 3 stores SFPIndex 2 with labels "3A" and "3B".
                                // Only list 0 is compared before all three lists are rewritten.
                                if (nSFP - 1 != ListOfIPLists[0][nSystemIndex - 1].SFPIndex) // Zero based number in C#, unlike our name scheme
                                {
                                    ListOfIPLists[0][nSystemIndex - 1].SFPIndex = nSFP - 1;
                                    ListOfIPLists[0][nSystemIndex - 1].SFPPrimary = (ListOfIPLists[0][nSystemIndex - 1].SFPIndex + 1) + "A";
                                    ListOfIPLists[0][nSystemIndex - 1].SFPSecondary = (ListOfIPLists[0][nSystemIndex - 1].SFPIndex + 1) + "B";

                                    ListOfIPLists[0][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_SFPTOP_LOC] = STR_Unsaved;
                                    ListOfIPLists[0][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_SFPBOTTOM_LOC] = STR_Unsaved;
                                    ListOfIPLists[0][nSystemIndex - 1].HasUnsavedValue = true;

                                    ListOfIPLists[2][nSystemIndex - 1].SFPIndex = nSFP - 1;
                                    ListOfIPLists[2][nSystemIndex - 1].SFPPrimary = (ListOfIPLists[2][nSystemIndex - 1].SFPIndex + 1) + "A";
                                    ListOfIPLists[2][nSystemIndex - 1].SFPSecondary = (ListOfIPLists[2][nSystemIndex - 1].SFPIndex + 1) + "B";

                                    ListOfIPLists[2][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_SFPTOP_LOC] = STR_Unsaved;
                                    ListOfIPLists[2][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_SFPBOTTOM_LOC] = STR_Unsaved;
                                    ListOfIPLists[2][nSystemIndex - 1].HasUnsavedValue = true;

                                    ListOfIPLists[4][nSystemIndex - 1].SFPIndex = nSFP - 1;
                                    ListOfIPLists[4][nSystemIndex - 1].SFPPrimary = (ListOfIPLists[4][nSystemIndex - 1].SFPIndex + 1) + "A";
                                    ListOfIPLists[4][nSystemIndex - 1].SFPSecondary = (ListOfIPLists[4][nSystemIndex - 1].SFPIndex + 1) + "B";

                                    ListOfIPLists[4][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_SFPTOP_LOC] = STR_Unsaved;
                                    ListOfIPLists[4][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_SFPBOTTOM_LOC] = STR_Unsaved;
                                    ListOfIPLists[4][nSystemIndex - 1].HasUnsavedValue = true;
                                }
                            }                                
                            else if (IsJPEGXSBoard(colNum - 1) == false)
                            {
                                // Reached only when IsJPEGXSBoard reports false for colNum - 1;
                                // for such a board an out-of-range SFP passes without a message.
                                // In both cases the SFP setting is left unchanged.
                                errorsFound = true;
                                LogManager.LogDebug(rowNum + " SFP Index is not in a valid range." +
                                    "Inputs 1-8 on a board must be on SFPs 1-4 and Inputs 9-16 on a board must be on SFPs 5-8.");
                            }

                            // offset2 is the base column of the current stream group and grows
                            // after each group. offset is the gap from that base to the group's
                            // receive IP A cell: 2 for V1 and V2, and 3 for V3 and V4, where a
                            // payload type cell sits between the mode and IP A.
                            int offset2 = 4, offset = 2;
                            if (isConfigurationFileV3 || isConfigurationFileV4)
                            {
                                offset = 3;
                            }
                            // streamType is used directly as the ListOfIPLists index, so lists 0,
                            // 2 and 4 are written and lists 1 and 3 are not touched. V4 trace:
                            // group 0 reads cells 5 to 12, group 2 reads 13 to 21 (mode, channel,
                            // payload, then addresses and ports), and group 4 reads 23 to 29.
                            for (int streamType = 0; streamType <= 4; streamType += 2)  // 3 Stream groups. Primary, Backup, and PrimaryFEC
                            {
                                if (isConfigurationFileV3 || isConfigurationFileV4)
                                {
                                    // The payload type sits two cells after the base in V3 and V4.
                                    int payloadTypeOffset = 2; 
                                    // The payload is read before the audio branch increments
                                    // offset2, so this extra cell is needed to step over the V4
                                    // channel cell at offset2 + 2.
                                    if(isConfigurationFileV4 && streamType == 2)
                                    {
                                        payloadTypeOffset = 3; // When streaming audio we have 3 columns that can be edited
                                    }
                                    int PayloadType = 0;
                                    // A parse failure or a value rejected by IsValidPayloadType is
                                    // an error, and the stored type stays as it was.
                                    if (int.TryParse(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(offset2 + payloadTypeOffset)), out PayloadType) == false)
                                    {
                                        errorsFound = true;
                                        LogManager.LogDebug(rowNum + " Payload Type is invalid.  Must be an integer.");
                                    }
                                    else if (IsValidPayloadType(Convert.ToInt16(PayloadType)))
                                    {
                                        // The three branches differ only in the list index, which
                                        // equals streamType. Stored payload types are strings
                                        // compared numerically through Convert.ToInt16, so a
                                        // text-only difference such as "096" against "96" is not
                                        // treated as a change.
                                        if (streamType == 0)
                                        {
                                            string origPayloadType = ListOfIPLists[0][nSystemIndex - 1].PayloadType;
                                            if (Convert.ToInt16(origPayloadType) != PayloadType)
                                            {
                                                ListOfIPLists[0][nSystemIndex - 1].PayloadType = PayloadType.ToString();
                                                ListOfIPLists[0][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_PAYLOAD_LOC] = STR_Unsaved;
                                                ListOfIPLists[0][nSystemIndex - 1].HasUnsavedValue = true;
                                            }
                                        }
                                        else if (streamType == 2)
                                        {
                                            string origPayloadType = ListOfIPLists[2][nSystemIndex - 1].PayloadType;
                                            if (Convert.ToInt16(origPayloadType) != PayloadType)
                                            {
                                                ListOfIPLists[2][nSystemIndex - 1].PayloadType = PayloadType.ToString();
                                                ListOfIPLists[2][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_PAYLOAD_LOC] = STR_Unsaved;
                                                ListOfIPLists[2][nSystemIndex - 1].HasUnsavedValue = true;
                                            }
                                        }
                                        else
                                        {
                                            string origPayloadType = ListOfIPLists[4][nSystemIndex - 1].PayloadType;
                                            if (Convert.ToInt16(origPayloadType) != PayloadType)
                                            {
                                                ListOfIPLists[4][nSystemIndex - 1].PayloadType = PayloadType.ToString();
                                                ListOfIPLists[4][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_PAYLOAD_LOC] = STR_Unsaved;
                                                ListOfIPLists[4][nSystemIndex - 1].HasUnsavedValue = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        errorsFound = true;
                                        LogManager.LogDebug(rowNum + " Payload Type is invalid.");
                                    }
                                }

                                {
                                    // V1 has no per-group mode cell because its mode came from the
                                    // Stream Format column. In V2 to V4, group 0 holds the video
                                    // mode and group 2 the audio mode, both at offset2 + 1; no
                                    // mode is read for group 4.
                                    if (isConfigurationFileV2 || isConfigurationFileV3 || isConfigurationFileV4)
                                    {
                                        //Parse the mode
                                        if (streamType == 0)
                                        {
                                            eIpVideoMode eMode = IsValidVideoMode(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(offset2 + 1)).ToLower());
                                            string origMode = ListOfIPLists[0][nSystemIndex - 1].Mode;
                                            string newMode = ConvertIPVideoModeEnumToStringMode(eMode);
                                            bool isModeValid = eMode != eIpVideoMode.VIDEO_MODE_1080i_2997 && eMode != eIpVideoMode.VIDEO_MODE_NONE;
                                            // Same rules as the V1 mode path with one more
                                            // condition: outside the forced case, a board that
                                            // IsJPEGXSBoard reports for colNum - 1 never takes a
                                            // mode from the file here.
                                            if (isModeValid && origMode.CompareTo(newMode) != 0 && forceIO == false && IsJPEGXSBoard(colNum - 1) == false) // If the mode changed and we are not forced into IO because of TICO encoders
                                            {
                                                ListOfIPLists[0][nSystemIndex - 1].Mode = newMode;
                                                ListOfIPLists[0][nSystemIndex - 1].ModeDisplay = newMode;
                                                if (eMode == eIpVideoMode.VIDEO_MODE_TICO_1080_25p) // If TICO, the display mode is 1080i @50hz
                                                {
                                                    // Only the display string changes here; newMode keeps
                                                    // the TICO mode for the check below.
                                                    ListOfIPLists[0][nSystemIndex - 1].ModeDisplay = ConvertIPVideoModeEnumToStringMode(eIpVideoMode.VIDEO_MODE_1080i_2500);
                                                }
                                                ListOfIPLists[0][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_STREAM_TYPE_LOC] = STR_Unsaved;
                                                ListOfIPLists[0][nSystemIndex - 1].HasUnsavedValue = true;

                                                // As in V1, moving into or out of TICO calls
                                                // SetStreamsToFromTICO and turns forceIO on for the
                                                // rest of the group.
                                                if (IsModeTICO(newMode) || IsModeTICO(origMode))
                                                {
                                                    SetStreamsToFromTICO(nSystemIndex - 1, -1, newMode, 0);
                                                    forceIO = true;
                                                }
                                            }
                                            else if (forceIO == true)
                                            {
                                                // This forced branch does not consult IsJPEGXSBoard,
                                                // so a changed non-TICO mode can still be applied to
                                                // such a board here.
                                                if (isModeValid && origMode.CompareTo(newMode) != 0 && IsModeTICO(newMode) == false)
                                                {
                                                    ListOfIPLists[0][nSystemIndex - 1].Mode = newMode;
                                                    ListOfIPLists[0][nSystemIndex - 1].ModeDisplay = ListOfIPLists[0][nSystemIndex - 1].Mode;
                                                    ListOfIPLists[0][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_STREAM_TYPE_LOC] = STR_Unsaved;
                                                    ListOfIPLists[0][nSystemIndex - 1].HasUnsavedValue = true;
                                                }
                                            }
                                            else // Mode Not Updated
                                            {
                                                // For a board IsJPEGXSBoard reports, an unrecognised
                                                // mode is not reported.
                                                if (eMode == eIpVideoMode.VIDEO_MODE_NONE && IsJPEGXSBoard(colNum - 1) == false)
                                                {
                                                    errorsFound = true;
                                                    LogManager.LogDebug(rowNum + " Mode is invalid.");
                                                }
                                            }
                                            // As in V1, any TICO request sets forceIO for the rest
                                            // of the group of four.
                                            if (IsModeTICO(newMode))
                                            {
                                                forceIO = true;
                                            }
                                        }
                                        else if (streamType == 2)
                                        {
                                            // No error is raised for the audio cell; whatever
                                            // IsValidAudioMode returns is encoded and compared.
                                            eIpAudioMode eAudioMode = IsValidAudioMode(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(offset2 + 1)).ToLower());
                                            eIpAudioMode encodedAudioMode;
                                            if (isConfigurationFileV4)
                                            {
                                                // Only V4 has a separate channel cell at offset2 +
                                                // 2. EncodeAudioMode combines it with the mode into
                                                // one value, and earlier layouts pass 0 as the
                                                // channel.
                                                int eAudioChannelM1M2 = IsValidAudioChannel(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(offset2 + 2)).ToLower());
                                                encodedAudioMode = EncodeAudioMode(eAudioMode, eAudioChannelM1M2);
                                            }
                                            else
                                            {
                                                encodedAudioMode = EncodeAudioMode(eAudioMode, 0);
                                            }
                                            string origAudioMode = ListOfIPLists[2][nSystemIndex - 1].Mode;
                                            // The stored audio Mode is a numeric string, so it is
                                            // converted to Int32 and compared with the encoded
                                            // value; on a change, Mode and ModeDisplay are both
                                            // rebuilt from that encoded value.
                                            if (Convert.ToInt32(origAudioMode) != (Int32)encodedAudioMode)
                                            {
                                                ListOfIPLists[2][nSystemIndex - 1].Mode = ConvertIPAudioModeEnumToStringMode((UInt16)encodedAudioMode);
                                                ListOfIPLists[2][nSystemIndex - 1].ModeDisplay = FormatAudioModeDisplay(encodedAudioMode);
                                                ListOfIPLists[2][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_STREAM_TYPE_LOC] = STR_Unsaved;
                                                ListOfIPLists[2][nSystemIndex - 1].HasUnsavedValue = true;
                                            }
                                            if (isConfigurationFileV4)
                                            {
                                                // After this increment, offset2 + offset points past
                                                // the channel and payload cells, so the V4 audio
                                                // group's addresses and ports sit one cell later
                                                // than V3's.
                                                offset2++; // Have to shift for some audio specific stuff
                                            }
                                        }
                                    }

                                    //Parse the IP Address:
                                    string IPAddress = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(offset2 + offset));

                                    // A literal "." or "0" is accepted alongside anything
                                    // PageHelper.IsValidIP approves, and the text is stored
                                    // exactly as read.
                                    if (IPAddress == "." || IPAddress == "0" || MMS_Master.Pages.PageHelper.IsValidIP(IPAddress, true))
                                    {
                                        if (IPAddress.CompareTo(ListOfIPLists[streamType][nSystemIndex - 1].IPAddressPrimary) != 0)
                                        {
                                            ListOfIPLists[streamType][nSystemIndex - 1].IPAddressPrimary = IPAddress;
                                            ListOfIPLists[streamType][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_IP_A_LOC] = STR_Unsaved;
                                            ListOfIPLists[streamType][nSystemIndex - 1].HasUnsavedValue = true;
                                        }
                                    }
                                    else
                                    {
                                        errorsFound = true;
                                        LogManager.LogDebug(rowNum + " Receive IP Address A is not valid.");
                                    }
                                    // Ports are parsed to int and stored back through ToString, so
                                    // a cell of "0080" is stored as "80" and counts as no change
                                    // against an existing "80".
                                    int PortNumber = 0;

                                    //Parse the UDP Port A Number:
                                    if (int.TryParse(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(offset2 + offset + 1)), out PortNumber) == false)
                                    {
                                        errorsFound = true;
                                        LogManager.LogDebug(rowNum + " UDP Port A is invalid.  Must be an integer.");
                                    }
                                    else
                                    {
                                        // The accepted range is 0 through maxNumPort inclusive.
                                        if (PortNumber < 0 || PortNumber > maxNumPort)
                                        {
                                            errorsFound = true;
                                            LogManager.LogDebug(rowNum + " UDP Port A is invalid.  Must be in the range 1-65535.");
                                        }
                                        else if ((PortNumber.ToString().CompareTo(ListOfIPLists[streamType][nSystemIndex - 1].UDPPortPrimary)) != 0)
                                        {
                                            ListOfIPLists[streamType][nSystemIndex - 1].UDPPortPrimary = PortNumber.ToString();
                                            ListOfIPLists[streamType][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_PORT_A_LOC] = STR_Unsaved;
                                            ListOfIPLists[streamType][nSystemIndex - 1].HasUnsavedValue = true;
                                        }
                                    }

                                    //Parse the IGMPv3SSM Address A:
                                    IPAddress = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(offset2 + offset + 2));

                                    // Same rule as the receive address: ".", "0" or a value
                                    // IsValidIP accepts.
                                    if (IPAddress == "." || IPAddress == "0" || MMS_Master.Pages.PageHelper.IsValidIP(IPAddress, true))
                                    {
                                        if (IPAddress.CompareTo(ListOfIPLists[streamType][nSystemIndex - 1].IGMPv3SSMPrimary) != 0)
                                        {
                                            ListOfIPLists[streamType][nSystemIndex - 1].IGMPv3SSMPrimary = IPAddress;
                                            ListOfIPLists[streamType][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_IGMPv3SSM_A_LOC] = STR_Unsaved;
                                            ListOfIPLists[streamType][nSystemIndex - 1].HasUnsavedValue = true;
                                        }
                                    }
                                    else
                                    {
                                        errorsFound = true;
                                        LogManager.LogDebug(rowNum + " IGMPv3SSM IP Address A is not valid.");
                                    }

                                    //Parse the IP Address B:
                                    IPAddress = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(offset2 + offset + 3));

                                    if (IPAddress == "." || IPAddress == "0" || MMS_Master.Pages.PageHelper.IsValidIP(IPAddress, true))
                                    {
                                        if (IPAddress.CompareTo(ListOfIPLists[streamType][nSystemIndex - 1].IPAddressSecondary) != 0)
                                        {
                                            ListOfIPLists[streamType][nSystemIndex - 1].IPAddressSecondary = IPAddress;
                                            ListOfIPLists[streamType][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_IP_B_LOC] = STR_Unsaved;
                                            ListOfIPLists[streamType][nSystemIndex - 1].HasUnsavedValue = true;
                                        }

                                    }
                                    else
                                    {
                                        errorsFound = true;
                                        LogManager.LogDebug(rowNum + " Receive IP Address B is not valid.");
                                    }
                                    // Reset before reuse; TryParse overwrites it in any case, with
                                    // 0 on failure.
                                    PortNumber = 0;

                                    //Parse the UDP Port B Number:
                                    if (int.TryParse(GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(offset2 + offset + 4)), out PortNumber) == false)
                                    {
                                        errorsFound = true;
                                        LogManager.LogDebug(rowNum + " UDP Port B is invalid.  Must be an integer.");
                                    }
                                    else
                                    {
                                        if (PortNumber < 0 || PortNumber > maxNumPort)
                                        {
                                            errorsFound = true;
                                            LogManager.LogDebug(rowNum + " UDP Port B is invalid.  Must be in the range 1-65535.");
                                        }
                                        else if ((PortNumber.ToString().CompareTo(ListOfIPLists[streamType][nSystemIndex - 1].UDPPortSecondary)) != 0)
                                        {
                                            ListOfIPLists[streamType][nSystemIndex - 1].UDPPortSecondary = PortNumber.ToString();
                                            ListOfIPLists[streamType][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_PORT_B_LOC] = STR_Unsaved;
                                            ListOfIPLists[streamType][nSystemIndex - 1].HasUnsavedValue = true;
                                        }
                                    }

                                    //Parse the IGMPv3SSM Address B: 
                                    IPAddress = GetCellValue(ipConfigFile, rows[row].Descendants<Cell>().ElementAt(offset2 + offset + 5));

                                    if (IPAddress == "." || IPAddress == "0" || MMS_Master.Pages.PageHelper.IsValidIP(IPAddress, true))
                                    {
                                        if (IPAddress.CompareTo(ListOfIPLists[streamType][nSystemIndex - 1].IGMPv3SSMSecondary) != 0)
                                        {
                                            ListOfIPLists[streamType][nSystemIndex - 1].IGMPv3SSMSecondary = IPAddress;
                                            ListOfIPLists[streamType][nSystemIndex - 1].IsSaved[(int)eVidIPLocs.VIDEO_IGMPv3SSM_B_LOC] = STR_Unsaved;
                                            ListOfIPLists[streamType][nSystemIndex - 1].HasUnsavedValue = true;
                                        }
                                    }
                                    else
                                    {
                                        // This branch only logs. Unlike the other checks in this
                                        // method, it does not set errorsFound, so a bad IGMPv3SSM
                                        // address B alone leaves the result false.
                                        LogManager.LogDebug(rowNum + " IGMPv3SSM IP Address B is not valid.");
                                    }

                                    // Here, 6 is the number of additional columns in the video streaming section of the config file:
                                    if(isConfigurationFileV1)
                                    {
                                        // Stride to the next group's base: V1 groups are 6 cells
                                        // (IP, port and SSM for A and B), V2 adds the mode cell
                                        // for 7, and V3 and V4 add the payload type for 8. The V4
                                        // audio group is one cell wider still, covered by the
                                        // earlier offset2++.
                                        offset2 += 6;
                                    }
                                    else if(isConfigurationFileV2)
                                    {
                                        offset2 += 7;
                                    }
                                    else
                                    {
                                        offset2 += 8;
                                    }
                                }
                            }
                        }
                    }
                }
            } // End For loop

            // True if any header, row or field problem was logged, except a bad IGMPv3SSM address
            // B. Valid fields from partly bad rows have already been written to ListOfIPLists.
            return errorsFound;
        } // End of CheckInputs
    }
}
