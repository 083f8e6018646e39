/*
 * Checks an uploaded spreadsheet of per-input IP stream settings for the 8x4 module. As it goes,
 * it copies each accepted value that differs into ListOfIPLists, marking the matching IsSaved slot
 * "Unsaved" and setting HasUnsavedValue. The header row's cell count picks one of three column
 * layouts, and its cells must match the matching header array before any data row is read. Each
 * data row is keyed by its System Input, which selects the entry in lists 0, 2 and 4, one list per
 * stream block in the row. Board numbers are checked against a running counter, and TICO/4K 2110
 * video mode is tracked across groups of four inputs, so results depend on the rows being read top
 * to bottom. A bad cell is logged and makes the result true, but processing carries on, so a file
 * that fails can still leave its other values applied.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using LogNut;
using MMS_Master.Models;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using MMS_Master.Pages.EngSetup;
using MMS_Master.Pages.EngSetup.ModIO;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {

        #region Configuration File Upload

        /// <summary>
        /// Checks each cell in the configuration file that was selected for both column header name, proper negative or number entries where appropriate, proper Y/N/ and checks for removed entries.
        /// </summary>
        /// <param name="rows">List of rows in the excel document</param>
        /// <returns>True if it fails, false if it passes validation</returns>
        private bool CheckInputs(List<Row> rows, SpreadsheetDocument ipConfigFile)
        {
            // Collects every failure across all rows and is never reset. One bad cell anywhere
            // makes the method return true, even though later rows are still checked and applied.
            bool invalidInput = false;
            // The three layout flags are exclusive: exactly one of them is set from the header
            // width below.
            bool isOldHeader = false;
            bool isTico4ST2110 = false;
            bool hasPayloadType = false;

            // Row.Count() counts the row's child elements (its cells). A header whose cell count
            // is not 24, 25, 26, 28 or 31 is rejected here, before anything in ListOfIPLists is
            // changed.
            if (rows[0] == null || ((rows[0].Count() != 24) && (rows[0].Count() != 25) && (rows[0].Count() != 26) && (rows[0].Count() != 28) && rows[0].Count() != 31)) // 24 is old config file does not have new headers list is index 0,  25 if it has the payload type header at the end of the spreadsheet, 26 indicates it has mode and/or payload
            {
                LogManager.LogDebug("Invalid number of columns.");
                return true;
            }

            // A width of 28 selects the V2 layout, with a mode column in each stream block. A
            // width of 31 selects V3, with mode and payload-type columns in each block. Widths 24,
            // 25 and 26 all fall through to the old V1 layout.
            if (rows[0].Count() == 28)
            {
                isTico4ST2110 = true;
            }
            else if (rows[0].Count() == 31)
            {
                hasPayloadType = true;
            }
            else
            {
                isOldHeader = true;
            }


            bool headerCheck = false;
            // The loop stops two cells short of the header width: it checks 29 of 31 cells, or 22
            // of 24. Each branch only compares while i is inside its header array, so trailing
            // header cells beyond the array are not checked. Both sides are lowercased, so header
            // case does not matter.
            for (int i = 0; i < rows[0].Count() - 2; i++) // To Go through our headers list each individual cell's value should match.
            {
                // Header cells are matched by position: ElementAt(i) takes the i-th Cell
                // descendant of the header row, and GetCellValue resolves its text from the
                // document.
                if (hasPayloadType && i < ConfigFileInputHeadersV3.Count() && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(i)).ToLower().CompareTo(ConfigFileInputHeadersV3[i].ToLower()) != 0) //Can't compare if nulls, values wrong, or too many in file
                {
                    LogManager.LogDebug("Invalid Column Header. Column " + i.ToString() + " should be " + ConfigFileInputHeadersV3[i].ToLower() + ".");
                    headerCheck = true;
                }
                else if (isTico4ST2110 && i < ConfigFileInputHeadersV2.Length && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(i)).ToLower().CompareTo(ConfigFileInputHeadersV2[i].ToLower()) != 0) //Can't compare if nulls, values wrong, or too many in file
                {
                    headerCheck = true;
                }
                else if (isOldHeader && i < ConfigFileInputHeadersV1.Length && GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(i)).ToLower().CompareTo(ConfigFileInputHeadersV1[i].ToLower()) != 0) //Can't compare if nulls, values wrong, or too many in file
                {
                    headerCheck = true;
                }

                // The first mismatching column ends validation with true. No data row has been
                // read yet, so a header failure leaves ListOfIPLists untouched.
                if (headerCheck)
                {
                    if (hasPayloadType)
                    {
                        LogManager.LogDebug("Invalid Column Header. Column " + i.ToString() + " should be " + ConfigFileInputHeadersV3[i].ToLower() + ".");
                    }
                    else
                    {
                        LogManager.LogDebug("Invalid Column Header. Column " + i.ToString() + " should be " + (isTico4ST2110 ? ConfigFileInputHeadersV2[i].ToLower() : ConfigFileInputHeadersV1[i].ToLower()) + ".");
                    }

                    return true;

                }

            }

            //Now we want to check each cell of every row, but once again calculate the proper board number
            //This can ignore the titles.rows[0] because if the header check fails we never even reach this point in the code

            string foundSystemInput = "";

            // Counts the board starts seen so far in the file rather than deriving a board from
            // sysInpt. The expected board number therefore depends on which rows came earlier.
            int boardNumCalc = 0; //This calculates the actual board number of the input being checked.
            // Carries across rows. After a TICO or 4K 2110 video mode is seen, later inputs in the
            // same group of four get only non-TICO mode changes and never trigger
            // SetStreamsToFromTICO again.
            bool isTICOVideoMode = false;

            // Maps column names to zero-based cell indexes for the fixed columns of the chosen
            // layout: System Input, Board Number, Board Input, Stream Format, Redundancy Mode and
            // SFP Number. The per-stream columns are reached through the RM offset instead.
            Dictionary<string, int> useMe = new Dictionary<string, int>();
            if (isOldHeader)
            {
                useMe = InputValuesV1;
            }
            else if (isTico4ST2110)
            {
                useMe = InputValuesV2;
            }
            else
            {
                useMe = InputValuesV3;
            }

            // Row 0 is the header, so data starts at row 1. A null row is passed over without
            // being flagged.
            for (int i = 1; i < rows.Count(); i++)
            {
                if (rows[i] == null)
                {
                }
                else if ((rows[i].Count() != 24 && rows[i].Count() != 25 && rows[i].Count() != 26 && rows[i].Count() != 28 && (rows[i].Count() != 31)) || // 24 is old config file,  25 if it has the payload type header at the end of the spreadsheet, 26 indicates it has mode and/or payload
                         (isTico4ST2110 && rows[i].Count() < 26) || (hasPayloadType && rows[i].Count() < 29))
                {
                    // A data row must have one of the accepted widths and must reach the layout's
                    // last stream block: at least 26 cells for V2 and at least 29 for V3. Of the
                    // accepted widths, only 31 satisfies V3. A short row is logged and skipped,
                    // and the remaining rows are still processed.
                    invalidInput = true;
                    LogManager.LogDebug("Input: All Entries in a Row Must be Filled.  Skipping row " + i.ToString());
                }
                else
                {
                    int sysInpt = 0; //System Input int to be checked to determine board math

                    // System Input is parsed first because every later write indexes the lists by
                    // sysInpt - 1. If it fails to parse or is out of range, the whole rest of the
                    // row is skipped.
                    if (!int.TryParse(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(useMe["System Input"])), out sysInpt))
                    {
                        invalidInput = true;
                        LogManager.LogDebug("Invalid System Input number.  Must be an integer.");
                    }
                    else if (sysInpt < 1 || sysInpt > ResourceModel.NumberOfVideoIOInput8x4)
                    {
                        invalidInput = true;
                        LogManager.LogDebug("System Index: " + sysInpt.ToString() + " is an invalid value.  Must be between 1-192.  Skipping row.");
                    }
                    else
                    {
                        // Inputs 1, 5, 9 and so on start a new group of four, and the TICO flag is
                        // cleared at each group start. For example, sysInpt 5 gives (5-1)%4 = 0
                        // and clears the flag, while sysInpt 6 keeps whatever row 5 left.
                        if ((sysInpt - 1) % 4 == 0)
                        {
                            isTICOVideoMode = false;
                        }

                        // This prefix opens every log message for the row, so each problem can be
                        // traced to its input.
                        foundSystemInput = "Input System Index:" + sysInpt.ToString();

                        //Just to make sure it's running normal.  We don't store the actual board number in the spreadsheet, but we do check
                        //That the system number matches the board number we're checking

                        int boardNum = 0;

                        // If numInputsPer8x4Board is N, the rows for inputs 1 and N+1 each bump
                        // the counter, so input N+2 expects board 2. A file that omits a board's
                        // first input, or lists rows out of order, produces board-number errors on
                        // the rows that follow.
                        if ((sysInpt - 1) % numInputsPer8x4Board == 0) //This means the system input is the first input of a new board
                        {
                            boardNumCalc++;
                        }

                        // A failed parse leaves boardNum at 0, so the mismatch check below
                        // normally logs a second message for the same cell.
                        if (!int.TryParse(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(useMe["Board Number"])), out boardNum))
                        {
                            LogManager.LogDebug(foundSystemInput + " Invalid Board Number value. Must be an integer.");
                            invalidInput = true;
                        }

                        // A wrong board number only flags the file. Nothing is written from this
                        // column, and the row continues using sysInpt.
                        if (boardNum != boardNumCalc)
                        {
                            invalidInput = true;
                            LogManager.LogDebug(foundSystemInput + " Board number is incorrect for this System Input.  Only System Input value will be used.");
                        }

                        int boardInput = 0;

                        if (!int.TryParse(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(useMe["Board Input"])), out boardInput))
                        {
                            LogManager.LogDebug(foundSystemInput + " Invalid Board Input number value. Must be an integer.");
                            invalidInput = true;
                        }

                        // Board Input is only range-checked against numInputsPer8x4Board. Like
                        // Board Number, it is not stored anywhere here.
                        if (boardInput < 1 || boardInput > numInputsPer8x4Board)
                        {
                            LogManager.LogDebug(foundSystemInput + " Board Input number is not valid.  Only System Input value will be used.");
                            invalidInput = true;
                        }

                        if (isOldHeader)
                        {

                            // The old layout has a single Stream Format column, used for the video
                            // entry only. The V2 and V3 layouts read a mode from each stream block
                            // inside the loop below.
                            eIpVideoMode mode = IsValidVideoMode(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(useMe["Stream Format"])).ToLower());

                            // List 0 holds the video entry for each input, and only its mode is
                            // compared here.
                            string currentMode = ListOfIPLists[0][sysInpt - 1].Mode;

                            string configMode = ConvertIPVideoModeEnumToStringMode(mode);

                            // A mode is applied only when it parses, is not TICO2022_2, differs
                            // from the current mode, and no TICO mode is active in this group. A
                            // TICO2022_2 value is neither applied nor flagged.
                            if (mode != eIpVideoMode.Invalid && mode != eIpVideoMode.TICO2022_2 && currentMode.CompareTo(configMode) != 0 && !isTICOVideoMode)
                            {

                                ListOfIPLists[0][sysInpt - 1].Mode = configMode;
                                ListOfIPLists[0][sysInpt - 1].ModeDisplay = FormatAudioModeDisplay(ListOfIPLists[0][sysInpt - 1].Mode);
                                ListOfIPLists[0][sysInpt - 1].IsSaved[0] = "Unsaved";
                                ListOfIPLists[0][sysInpt - 1].HasUnsavedValue = true;

                                // Switching into or out of a TICO/4K 2110 mode also calls
                                // SetStreamsToFromTICO for this input. The flag is then raised so
                                // the other inputs in the group are not remapped again.
                                if (IsModeTICOOr4K2110(configMode) || IsModeTICOOr4K2110(currentMode))
                                {
                                    SetStreamsToFromTICO(sysInpt - 1, -1, configMode, 0);
                                    isTICOVideoMode = true;
                                }
                            }
                            else if (isTICOVideoMode)
                            {
                                if (mode != eIpVideoMode.Invalid && mode != eIpVideoMode.TICO2022_2 && currentMode.CompareTo(configMode) != 0 && !IsModeTICOOr4K2110(configMode)) //the config mode is not tico and the inputs are mapped to tico
                                {
                                    // While TICO is active for the group, a differing non-TICO
                                    // mode is still written to this entry, but
                                    // SetStreamsToFromTICO is not called.
                                    ListOfIPLists[0][sysInpt - 1].Mode = configMode;
                                    ListOfIPLists[0][sysInpt - 1].ModeDisplay = FormatAudioModeDisplay(ListOfIPLists[0][sysInpt - 1].Mode);
                                    ListOfIPLists[0][sysInpt - 1].IsSaved[0] = "Unsaved";
                                    ListOfIPLists[0][sysInpt - 1].HasUnsavedValue = true;
                                }
                            }
                            else if (mode == eIpVideoMode.Invalid)
                            {
                                // Only a mode that fails to parse flags the file. A parsed mode
                                // that is skipped by the rules above does not.
                                invalidInput = true;
                                LogManager.LogDebug(foundSystemInput + " Mode is invalid.");
                            }

                            // The flag is raised even when the mode equals the current one. A
                            // group whose first input is already TICO is therefore still treated
                            // as TICO for the rows after it.
                            if (IsModeTICOOr4K2110(configMode))
                            {
                                isTICOVideoMode = true;
                            }

                        }

                        // The cell passes if its lowercased text contains "on" or "off" anywhere,
                        // and Convert20227StringToBool does the conversion. The change is detected
                        // against list 0 only and then written to lists 0, 2 and 4 together, so
                        // all three stream entries of an input share the ST 2022-7 setting in
                        // IsSaved slot 1.
                        string tempStore = GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(useMe["Redundancy Mode"])).ToLower();

                        if (tempStore.ToLower().Contains("on") || tempStore.ToLower().Contains("off"))
                        {
                            bool isOn = Convert20227StringToBool(tempStore);
                            if (isOn != ListOfIPLists[0][sysInpt - 1].IsST20227Enabled)
                            {
                                ListOfIPLists[0][sysInpt - 1].IsST20227Enabled = isOn;
                                ListOfIPLists[0][sysInpt - 1].IsSaved[1] = "Unsaved";
                                ListOfIPLists[0][sysInpt - 1].HasUnsavedValue = true;

                                ListOfIPLists[2][sysInpt - 1].IsST20227Enabled = isOn;
                                ListOfIPLists[2][sysInpt - 1].IsSaved[1] = "Unsaved";
                                ListOfIPLists[2][sysInpt - 1].HasUnsavedValue = true;

                                ListOfIPLists[4][sysInpt - 1].IsST20227Enabled = isOn;
                                ListOfIPLists[4][sysInpt - 1].IsSaved[1] = "Unsaved";
                                ListOfIPLists[4][sysInpt - 1].HasUnsavedValue = true;
                            }
                        }
                        else
                        {
                            invalidInput = true;
                            LogManager.LogDebug(foundSystemInput + " ST 2022-7 Value is invalid.  Must be \"On\" or \"Off\"");
                        }

                        int sfpNum = 0;

                        // A failed parse leaves sfpNum at 0, which also fails the range check
                        // below, so two messages are logged for the same cell.
                        if (!int.TryParse(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(useMe["SFP Number"])), out sfpNum)) //SFP Index-1
                        {
                            invalidInput = true;
                            LogManager.LogDebug(foundSystemInput + " SFP Index is invalid.  Must be an integer.");
                        }


                        // The SFP number is 1-based in the file and stored zero-based. For
                        // example, sfpNum 3 gives SFPIndex 2, SFPPrimary "3A" and SFPSecondary
                        // "3B". The change is detected against list 0 and copied to lists 0, 2 and
                        // 4, marking IsSaved slots 2 and 3.
                        if (sfpNum <= numSFPsPer8x4Board && sfpNum > 0)
                        {
                            if (sfpNum - 1 != ListOfIPLists[0][sysInpt - 1].SFPIndex)
                            {
                                ListOfIPLists[0][sysInpt - 1].SFPIndex = sfpNum - 1;
                                ListOfIPLists[0][sysInpt - 1].SFPPrimary = (ListOfIPLists[0][sysInpt - 1].SFPIndex + 1) + "A";
                                ListOfIPLists[0][sysInpt - 1].SFPSecondary = (ListOfIPLists[0][sysInpt - 1].SFPIndex + 1) + "B";
                                ListOfIPLists[0][sysInpt - 1].IsSaved[2] = "Unsaved";
                                ListOfIPLists[0][sysInpt - 1].IsSaved[3] = "Unsaved";
                                ListOfIPLists[0][sysInpt - 1].HasUnsavedValue = true;

                                ListOfIPLists[2][sysInpt - 1].SFPIndex = sfpNum - 1;
                                ListOfIPLists[2][sysInpt - 1].SFPPrimary = (ListOfIPLists[2][sysInpt - 1].SFPIndex + 1) + "A";
                                ListOfIPLists[2][sysInpt - 1].SFPSecondary = (ListOfIPLists[2][sysInpt - 1].SFPIndex + 1) + "B";
                                ListOfIPLists[2][sysInpt - 1].IsSaved[2] = "Unsaved";
                                ListOfIPLists[2][sysInpt - 1].IsSaved[3] = "Unsaved";
                                ListOfIPLists[2][sysInpt - 1].HasUnsavedValue = true;

                                ListOfIPLists[4][sysInpt - 1].SFPIndex = sfpNum - 1;
                                ListOfIPLists[4][sysInpt - 1].SFPPrimary = (ListOfIPLists[4][sysInpt - 1].SFPIndex + 1) + "A";
                                ListOfIPLists[4][sysInpt - 1].SFPSecondary = (ListOfIPLists[4][sysInpt - 1].SFPIndex + 1) + "B";
                                ListOfIPLists[4][sysInpt - 1].IsSaved[2] = "Unsaved";
                                ListOfIPLists[4][sysInpt - 1].IsSaved[3] = "Unsaved";
                                ListOfIPLists[4][sysInpt - 1].HasUnsavedValue = true;
                            }
                        }
                        else
                        {
                            // The only range enforced is 1 to numSFPsPer8x4Board.
                            invalidInput = true;
                            LogManager.LogDebug(foundSystemInput + " SFP Index is not in a valid range.Inputs 1-8 on a board must be on SFPs 1-4 and Inputs 9-16 on a board must be on SFPs 5-8.");
                        }


                        // RM is the column just before the current stream block, and 4 places the
                        // first block right after the fixed columns. Within a block, RM+1 is the
                        // mode (V2/V3) and RM+2 the payload type (V3). From RM+nextOp onward come
                        // IP A, UDP A, IGMPv3 SSM A, IP B, UDP B and IGMPv3 SSM B.
                        int RM = 4; //This will be used to navigate through the columns of the row.

                        int nextOp = 2; //This will move the output to the next one depending if a user is using a config file with payload types or not (which moves it over another).
                        if (hasPayloadType) nextOp = 3;


                        // The loop runs three passes, and newIndex (0, 2, then 4) both selects the
                        // list to update and counts the blocks. In V3, RM is 4, 12 and 20, so the
                        // blocks span cells 5–12, 13–20 and 21–28, which is why 29 cells are
                        // required. In V2 they span 5–11, 12–18 and 19–25, needing 26. In the old
                        // layout the address fields sit at 6–11, 12–17 and 18–23, filling 24
                        // cells.
                        for (int newIndex = 0; newIndex <= 4; newIndex = newIndex + 2) //This is to make the UI look proper,  Have to check the IP Settings and UDP ports stuff since there are more rows,and we need to know when to do what.
                        {

                            // Only the V3 layout has a payload type per block. It is read from
                            // RM+2 and written to this block's list in IsSaved slot 10.
                            if (hasPayloadType)
                            {
                                int payloadType = 0;
                                if (!int.TryParse(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(RM + 2)), out payloadType))
                                {
                                    invalidInput = true;
                                    LogManager.LogDebug(foundSystemInput + " Payload Type is invalid.  Must be an integer.");
                                }
                                else
                                {
                                    // IsValidPayloadType decides acceptance. An integer it rejects
                                    // is logged and flags the file, and the stored value is left
                                    // as it was.
                                    if (IsValidPayloadType(Convert.ToInt16(payloadType)))
                                    {
                                        // The three branches update ListOfIPLists[newIndex] for
                                        // blocks 0, 2 and 4 in turn.
                                        if (newIndex == 0)
                                        {
                                            string currentPayload = ListOfIPLists[0][sysInpt - 1].PayloadType;
                                            if (Convert.ToInt16(currentPayload) != payloadType)
                                            {
                                                ListOfIPLists[0][sysInpt - 1].PayloadType = payloadType.ToString();
                                                ListOfIPLists[0][sysInpt - 1].IsSaved[10] = "Unsaved";
                                                ListOfIPLists[0][sysInpt - 1].HasUnsavedValue = true;
                                            }
                                        }
                                        else if (newIndex == 2)
                                        {
                                            string currentPayload = ListOfIPLists[2][sysInpt - 1].PayloadType;
                                            if (Convert.ToInt16(currentPayload) != payloadType)
                                            {
                                                ListOfIPLists[2][sysInpt - 1].PayloadType = payloadType.ToString();
                                                ListOfIPLists[2][sysInpt - 1].IsSaved[10] = "Unsaved";
                                                ListOfIPLists[2][sysInpt - 1].HasUnsavedValue = true;
                                            }
                                        }
                                        else
                                        {
                                            string currentPayload = ListOfIPLists[4][sysInpt - 1].PayloadType;
                                            if (Convert.ToInt16(currentPayload) != payloadType)
                                            {
                                                ListOfIPLists[4][sysInpt - 1].PayloadType = payloadType.ToString();
                                                ListOfIPLists[4][sysInpt - 1].IsSaved[10] = "Unsaved";
                                                ListOfIPLists[4][sysInpt - 1].HasUnsavedValue = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        invalidInput = true;
                                        LogManager.LogDebug(foundSystemInput + " Payload Type is invalid.");
                                    }
                                }
                            }


                            // In the V2 and V3 layouts, each block's mode sits in RM+1. Block 0 is
                            // video and follows the same TICO rules as the old layout. Block 2 is
                            // audio. Block 4's mode column is not read.
                            if (isOldHeader == false)
                            {

                                if (newIndex == 0)
                                {
                                    eIpVideoMode mode = IsValidVideoMode(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(RM + 1)).ToLower());

                                    string currentMode = ListOfIPLists[0][sysInpt - 1].Mode;

                                    string configMode = ConvertIPVideoModeEnumToStringMode(mode);

                                    if (mode != eIpVideoMode.Invalid && mode != eIpVideoMode.TICO2022_2 && currentMode.CompareTo(ConvertIPVideoModeEnumToStringMode(mode)) != 0 && !isTICOVideoMode)
                                    {

                                        ListOfIPLists[0][sysInpt - 1].Mode = configMode;
                                        ListOfIPLists[0][sysInpt - 1].ModeDisplay = FormatAudioModeDisplay(ListOfIPLists[0][sysInpt - 1].Mode);
                                        ListOfIPLists[0][sysInpt - 1].IsSaved[0] = "Unsaved";
                                        ListOfIPLists[0][sysInpt - 1].HasUnsavedValue = true;

                                        if (IsModeTICOOr4K2110(configMode) || IsModeTICOOr4K2110(currentMode))
                                        {
                                            SetStreamsToFromTICO(sysInpt - 1, -1, configMode, 0);
                                            isTICOVideoMode = true;
                                        }
                                    }
                                    else if (isTICOVideoMode)
                                    {
                                        if (mode != eIpVideoMode.Invalid && mode != eIpVideoMode.TICO2022_2 && currentMode.CompareTo(configMode) != 0 && !IsModeTICOOr4K2110(configMode)) //the config mode is not tico and the inputs are mapped to tico
                                        {
                                            ListOfIPLists[0][sysInpt - 1].Mode = configMode;
                                            ListOfIPLists[0][sysInpt - 1].ModeDisplay = FormatAudioModeDisplay(ListOfIPLists[0][sysInpt - 1].Mode);
                                            ListOfIPLists[0][sysInpt - 1].IsSaved[0] = "Unsaved";
                                            ListOfIPLists[0][sysInpt - 1].HasUnsavedValue = true;
                                        }
                                    }
                                    else if (mode == eIpVideoMode.Invalid)
                                    {
                                        invalidInput = true;
                                        LogManager.LogDebug(foundSystemInput + " Mode is invalid.");
                                    }

                                    if (IsModeTICOOr4K2110(configMode))
                                    {
                                        isTICOVideoMode = true;
                                    }

                                }
                                else if (newIndex == 2)
                                {
                                    // Audio modes have no TICO tracking. A mode that parses and
                                    // differs from the current one is written to list 2 in IsSaved
                                    // slot 0.
                                    eIpAudioMode mode = IsValidAudioMode(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(RM + 1)).ToLower());

                                    string currentMode = ListOfIPLists[2][sysInpt - 1].Mode;

                                    if (mode != eIpAudioMode.Invalid && (currentMode.CompareTo(ConvertIPAudioModeEnumToStringMode(mode)) != 0))
                                    {
                                        ListOfIPLists[2][sysInpt - 1].Mode = ConvertIPAudioModeEnumToStringMode(mode);
                                        ListOfIPLists[2][sysInpt - 1].ModeDisplay = FormatAudioModeDisplay(ListOfIPLists[2][sysInpt - 1].Mode);
                                        ListOfIPLists[2][sysInpt - 1].IsSaved[0] = "Unsaved";
                                        ListOfIPLists[2][sysInpt - 1].HasUnsavedValue = true;
                                    }
                                    else if (mode == eIpAudioMode.Invalid)
                                    {
                                        invalidInput = true;
                                        LogManager.LogDebug(foundSystemInput + " Mode is invalid.");
                                    }
                                }
                                else
                                {
                                    //The ST2110-40 mode is not changed from the configuration file.
                                }
                            }


                            //These are just to make sure the rows we're on are the proper ip settings and source id values.
                            //DVS and BVS modes ignore the udp ports, and source identifier, and only use the SFP2 primary ip
                            //BVG ignores the SFP2 primary IP 
                            //Since this stuff is used for DVS, only VG, and DVS/BVS.  Set up some if statements to compensate

                            string checkforNULL = GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(RM + nextOp));
                            // "." and "0" are accepted as they are, alongside addresses that pass
                            // PageHelper.IsValidIP. The cell text is stored verbatim and compared
                            // as a string, so any textual difference counts as a change (IsSaved
                            // slot 4).
                            if (checkforNULL == "." || checkforNULL == "0" || PageHelper.IsValidIP(checkforNULL, true))
                            {
                                if (checkforNULL.CompareTo(ListOfIPLists[newIndex][sysInpt - 1].IPAddressPrimary) != 0)
                                {
                                    ListOfIPLists[newIndex][sysInpt - 1].IPAddressPrimary = checkforNULL;
                                    ListOfIPLists[newIndex][sysInpt - 1].IsSaved[4] = "Unsaved";
                                    ListOfIPLists[newIndex][sysInpt - 1].HasUnsavedValue = true;

                                }
                            }
                            else
                            {
                                invalidInput = true;
                                LogManager.LogDebug(foundSystemInput + " Receive IP Address A is not valid.");
                            }

                            int port = 0;
                            // Accepts 0 to maxNumPort. The port is compared after an int round
                            // trip, so "0080" in the file is stored as "80" and is unchanged if 80
                            // is already set (IsSaved slot 6).
                            if (!int.TryParse(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(RM + nextOp + 1)), out port))
                            {
                                invalidInput = true;
                                LogManager.LogDebug(foundSystemInput + " UDP Port A is invalid.  Must be an integer.");
                            }
                            else if (port < 0 || port > maxNumPort)
                            {
                                invalidInput = true;
                                LogManager.LogDebug(foundSystemInput + " UDP Port A is invalid.  Must be in the range 1-65535.");
                            }
                            else if (port.ToString().CompareTo(ListOfIPLists[newIndex][sysInpt - 1].UDPPortPrimary) != 0)
                            {
                                ListOfIPLists[newIndex][sysInpt - 1].UDPPortPrimary = port.ToString();
                                ListOfIPLists[newIndex][sysInpt - 1].IsSaved[6] = "Unsaved";
                                ListOfIPLists[newIndex][sysInpt - 1].HasUnsavedValue = true;
                            }



                            // The IGMPv3 SSM source for path A follows the same text rules as the
                            // IP above and is tracked in IsSaved slot 8.
                            checkforNULL = GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(RM + nextOp + 2));
                            if (checkforNULL == "." || checkforNULL == "0" || PageHelper.IsValidIP(checkforNULL, true))
                            {
                                if (checkforNULL.CompareTo(ListOfIPLists[newIndex][sysInpt - 1].IGMPv3SSMPrimary) != 0)
                                {
                                    ListOfIPLists[newIndex][sysInpt - 1].IGMPv3SSMPrimary = checkforNULL;
                                    ListOfIPLists[newIndex][sysInpt - 1].IsSaved[8] = "Unsaved";
                                    ListOfIPLists[newIndex][sysInpt - 1].HasUnsavedValue = true;

                                }
                            }
                            else
                            {
                                invalidInput = true;
                                LogManager.LogDebug(foundSystemInput + " IGMPv3SSM IP Address A is not valid.");
                            }

                            // Receive IP B follows the same rules as IP A and is tracked in
                            // IsSaved slot 5.
                            checkforNULL = GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(RM + nextOp + 3));
                            if (checkforNULL == "." || checkforNULL == "0" || PageHelper.IsValidIP(checkforNULL, true))
                            {
                                if (checkforNULL.CompareTo(ListOfIPLists[newIndex][sysInpt - 1].IPAddressSecondary) != 0)
                                {
                                    ListOfIPLists[newIndex][sysInpt - 1].IPAddressSecondary = checkforNULL;
                                    ListOfIPLists[newIndex][sysInpt - 1].IsSaved[5] = "Unsaved";
                                    ListOfIPLists[newIndex][sysInpt - 1].HasUnsavedValue = true;
                                }
                            }
                            else
                            {
                                invalidInput = true;
                                LogManager.LogDebug(foundSystemInput + " Receive IP Address B is not valid.");
                            }

                            port = 0;
                            // UDP port B uses the same parse, range and round-trip comparison as
                            // port A and is tracked in IsSaved slot 7.
                            if (!int.TryParse(GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(RM + nextOp + 4)), out port))
                            {
                                invalidInput = true;
                                LogManager.LogDebug(foundSystemInput + " UDP Port B is invalid.  Must be an integer.");
                            }
                            else if (port < 0 || port > maxNumPort)
                            {
                                invalidInput = true;
                                LogManager.LogDebug(foundSystemInput + " UDP Port B is invalid.  Must be in the range 1-65535.");
                            }
                            else if (port.ToString().CompareTo(ListOfIPLists[newIndex][sysInpt - 1].UDPPortSecondary) != 0)
                            {
                                ListOfIPLists[newIndex][sysInpt - 1].UDPPortSecondary = port.ToString();
                                ListOfIPLists[newIndex][sysInpt - 1].IsSaved[7] = "Unsaved";
                                ListOfIPLists[newIndex][sysInpt - 1].HasUnsavedValue = true;
                            }



                            // The IGMPv3 SSM source for path B is stored in IsSaved slot 9.
                            checkforNULL = GetCellValue(ipConfigFile, rows[i].Descendants<Cell>().ElementAt(RM + nextOp + 5));
                            if (checkforNULL == "." || checkforNULL == "0" || PageHelper.IsValidIP(checkforNULL, true))
                            {
                                if (checkforNULL.CompareTo(ListOfIPLists[newIndex][sysInpt - 1].IGMPv3SSMSecondary) != 0)
                                {
                                    ListOfIPLists[newIndex][sysInpt - 1].IGMPv3SSMSecondary = checkforNULL;
                                    ListOfIPLists[newIndex][sysInpt - 1].IsSaved[9] = "Unsaved";
                                    ListOfIPLists[newIndex][sysInpt - 1].HasUnsavedValue = true;

                                }
                            }
                            else
                            {
                                LogManager.LogDebug(foundSystemInput + " IGMPv3SSM IP Address B is not valid.");
                            }
                            //Move to the columns of the next stream, audio, or metadata settings.

                            if (isOldHeader)
                            {
                                // The block width decides the step: 6 for the old layout (no mode
                                // or payload column), 7 for V2 (adds a mode column), 8 for V3
                                // (adds mode and payload type).
                                RM += 6; //Moving over six columns

                            }
                            else if (isTico4ST2110)
                            {
                                RM += 7;

                            }
                            else
                            {
                                RM += 8;
                            }
                        }

                    }
                }
            }
            // Returns true if any header, row or cell check failed. Every value accepted along the
            // way, before or after a failure, stays written to ListOfIPLists and marked unsaved.
            return invalidInput;
        }
        #endregion
    }
}
