/*
 * Validates the output sheet of an 8x4 IP configuration spreadsheet and, in the same pass, copies
 * accepted values into the output entries held in ListOfIPLists, marking each changed field as
 * unsaved. The header row's cell count picks one of three layouts, and that choice sets both the
 * expected header names and the columns read from each data row. Each data row is keyed by its
 * System Output number, which selects the same position in lists 1, 3 and 5; an invalid field is
 * logged and usually sets the failure result, while valid fields in the same row are still
 * applied. Row order matters: the expected board number rises as rows reach the first output of
 * each board, and a TICO or 4K 2110 video mode changes how later rows in the same group of four
 * outputs take their video mode. The method returns true when any check that sets the result
 * failed.
 */
namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Spreadsheet;

    using MMS_Master.Models.EngSetup;
    using MMS_Master.Pages;

    using SharedEnums;

    #region CLASS ModIP8x4ControlVM

    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        #region METHODS

        #region PARSING

        #region V1 - Legacy Parsing

        /// <summary>
        /// Perform data validation processing to check program data
        /// </summary>
        /// <param name="rows">Rows retrieved from Program Config file</param>
        /// <returns>True if sanity check fails</returns>
        private bool CheckOutputs(List<Row> rows, SpreadsheetDocument ipConfigFile)
        {
            // return value
            bool retval = false;

            // Version 1.
            bool V1 = false;

            // Version 2.
            bool V2 = false;

            // Version 3.
            bool V3 = false;

            // Check the first row
            if ((rows[0] == null)
                || ((rows[0].Count() != 18) && (rows[0].Count() != 19) && (rows[0].Count() != 20)
                    && (rows[0].Count() != 22) && (rows[0].Count() != 25)))
            {
                // A missing header row or any other cell count fails the whole check at once,
                // before any entry in ListOfIPLists has been touched.
                LogNut.LogManager.LogDebug("Invalid number of columns.");

                return true;
            }

            // The header cell count alone picks the layout: 22 means V2, 25 means V3, and the
            // remaining accepted counts 18, 19 and 20 all mean V1, so exactly one of the three
            // flags ends up true and every later step branches on it.
            if (rows[0].Count() == 22)
            {
                V2 = true;
            }
            else if (rows[0].Count() == 25)
            {
                V3 = true;
            }
            else
            {
                V1 = true;
            }

            // Check the column headers

            // Loop through all the column headers, stop a set number of columns
            // before reaching the end to avoid null values.  Stopping columns may need
            // to be increased if more columns are read in.
            bool columnMisMatch = false;

            // Comparison ignores case, and a column is compared only while its index lies inside
            // the header array of the chosen version, so columns past that array pass unchecked;
            // the last two header cells are never compared, e.g. an 18-cell V1 header checks
            // indexes 0 to 15.
            for (var i = 0; i < rows[0].Count() - 2; i++)
            {
                // Check if the cell value matches the validation array value, ignoring case
                if ((V3) && (i < ConfigFileOutputHeadersV3.Count())
                    && (GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(i))
                            .ToLower()
                            .CompareTo(this.ConfigFileOutputHeadersV3[i].ToLower()) != 0))
                {
                    columnMisMatch = true;
                }
                else if ((V2) && (i < this.ConfigFileOutputHeadersV2.Length)
                         && (GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(i))
                                 .ToLower()
                                 .CompareTo(this.ConfigFileOutputHeadersV2[i].ToLower()) != 0))
                {
                    columnMisMatch = true;
                }
                else if ((V1) && (i < this.ConfigFileOutputHeadersV1.Length)
                         && (GetCellValue(ipConfigFile, rows[0].Descendants<Cell>().ElementAt(i))
                                 .ToLower()
                                 .CompareTo(this.ConfigFileOutputHeadersV1[i].ToLower()) != 0))
                {
                    columnMisMatch = true;
                }

                // The first mismatching header ends the method with a failure, so no data row is
                // read and nothing is updated.
                if (columnMisMatch)
                {
                    if (V3)
                    {
                        LogNut.LogManager.LogDebug(
                            "Invalid Column Header. Column " + i + " should be "
                            + this.ConfigFileOutputHeadersV3[i].ToLower() + ".");
                    }
                    else
                    {
                        // The expected name comes from the same header array whose comparison
                        // failed, so index i is already known to be inside its bounds.
                        LogNut.LogManager.LogDebug(
                            "Invalid Column Header. Column " + i + " should be "
                            + (V2 ? this.ConfigFileOutputHeadersV2[i].ToLower() : this.ConfigFileOutputHeadersV1[i].ToLower())
                            + ".");
                    }

                    return true;
                }
            }

            // Create a string variable to hold the input name and index
            string sInput = string.Empty;

            // Create a variable to hold the product number
            int productNum = 0;
            // skipUpdates carries across rows: it is set by a TICO or 4K 2110 video mode and
            // cleared only when a row starts a new group of four System Outputs, so its effect
            // depends on the order of the rows.
            bool skipUpdates = false;

            // OutputValues maps a column name to a cell index for the chosen layout; it is used
            // only for the fixed columns near the start of a row, while the three stream blocks
            // are reached through offsets from ch.
            Dictionary<string, int> OutputValues = new Dictionary<string, int>();

            if (V1)
            {
                OutputValues = OutputValuesV1;
            }
            else if (V2)
            {
                OutputValues = OutputValuesV2;
            }
            else 
            {
                OutputValues = OutputValuesV3;
            }

            // Loop through the Program data
            for (int ioIndex = 1 /* skip header row 0*/; ioIndex < rows.Count(); ioIndex++)
            {
                // Make sure this row is not null and does not have null values
                if (rows[ioIndex] == null)
                {
                    // A null row is skipped without marking the check as failed.
                    continue;
                }
                else if (((rows[ioIndex].Count() != 18) && (rows[ioIndex].Count() != 19) && (rows[ioIndex].Count() != 20)
                         && (rows[ioIndex].Count() != 22) && (rows[ioIndex].Count() != 25))
                         || (V2 && (rows[ioIndex].Count() < 20)) || (V3 && (rows[ioIndex].Count() < 23)))
                {
                    // A row with an unexpected cell count, or shorter than the header version
                    // reads (20 cells for V2, 23 for V3), marks the check as failed but does not
                    // stop later rows.
                    retval = true;

                    LogNut.LogManager.LogDebug("Output: All Entries in a Row Must be Filled.  Skipping row " + ioIndex);
                    continue;
                }

                // iSystemIndex is one-based; every list access below uses iSystemIndex - 1 as its
                // zero-based position.
                int iSystemIndex = 0;

                // Check the System Index column (values must be between 1-96)
                if (!int.TryParse(
                        GetCellValue(
                            ipConfigFile, rows[ioIndex].Descendants<Cell>().ElementAt(OutputValues["System Output"])),
                        out iSystemIndex))
                {
                    LogNut.LogManager.LogDebug("Invalid System Output number.  Must be an integer.");

                    retval = true;
                    // An unreadable System Output skips the rest of the row, since every later
                    // field is stored under that output's position.
                    continue;
                }
                else if ((iSystemIndex < 1) || (iSystemIndex > SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4))
                {
                    LogNut.LogManager.LogDebug(
                        "System Index: " + iSystemIndex + " is an invalid value.  Must be between 1-96.  Skipping row.");

                    // An out-of-range System Output is skipped whole for the same reason.
                    retval = true;
                    continue;
                }

                // Each group of four System Outputs starts with skipUpdates cleared: output 5
                // gives 4 % 4 = 0 and clears it, while output 6 gives 1 and keeps whatever output
                // 5 left.
                if ((iSystemIndex - 1) % 4 == 0)
                {
                    skipUpdates = false;
                }

                // set this to the indexed input name (Usually the name of the input
                // column for referencing in error messages later)
                sInput = "Output System Index:" + iSystemIndex;

                int iBoardNum = 0;

                // Check the board number.
                if ((iSystemIndex - 1) % this.numOutputsPer8x4Board == 0)
                {
                    // productNum is not read from the row; it counts the board starts seen so far,
                    // rising when a row's System Output is the first on a board, i.e. outputs 1,
                    // numOutputsPer8x4Board + 1 and so on. A file that omits a board's first
                    // output, or lists rows out of order, therefore disagrees with its Board
                    // Number column.
                    productNum++;
                }

                // A Board Number that fails to parse stays 0, which also triggers the mismatch
                // below whenever productNum has already been stepped.
                if (!int.TryParse(
                        GetCellValue(
                            ipConfigFile,
                            rows[ioIndex].Descendants<Cell>().ElementAt(OutputValues["Board Number"])),
                        out iBoardNum))
                {
                    LogNut.LogManager.LogDebug(sInput + " Invalid Board Number value. Must be an integer.");

                    retval = true;
                }

                // A wrong board number only logs and marks failure; nothing stored depends on it,
                // and the row continues with System Output as its only key.
                if (iBoardNum != productNum)
                {
                    retval = true;
                    LogNut.LogManager.LogDebug(
                        sInput + " Board number is incorrect for this System Output.  Only System Output value will be used.");
                }

                int iOutNum = 0;

                // Check the Board Output column
                if (!int.TryParse(
                        GetCellValue(
                            ipConfigFile, rows[ioIndex].Descendants<Cell>().ElementAt(OutputValues["Board Output"])),
                        out iOutNum))
                {
                    LogNut.LogManager.LogDebug(sInput + " Invalid Board Output number value. Must be an integer.");

                    retval = true;
                }

                // An unparsable Board Output stays 0 and so also fails this range test, logging
                // twice; the value is only checked and is never stored.
                if ((iOutNum < 1) || (iOutNum > this.numOutputsPer8x4Board))
                {
                    retval = true;
                    LogNut.LogManager.LogDebug(
                        sInput + " Board Output number is not valid.  Only System Output value will be used.");
                }

                // Only V1 reads the video mode from the Stream Format column; V2 and V3 read it
                // from the first stream block inside the loop below, under the same skipUpdates
                // rules.
                if (V1)
                {
                    // check the video mode (8x4)
                    SharedEnums.eIpVideoMode eVideoMode = IsValidVideoMode(
                        GetCellValue(
                            ipConfigFile,
                            rows[ioIndex].Descendants<Cell>().ElementAt(OutputValues["Stream Format"])).ToLower());

                    // curEncodeMode is captured before any change so the TICO test below can see
                    // an output leaving a TICO or 4K 2110 mode as well as entering one.
                    string curEncodeMode = ListOfIPLists[1][iSystemIndex - 1].Mode;
                    string newEncodeMode = ConvertIPVideoModeEnumToStringMode(eVideoMode);

                    // A recognised mode that differs from the stored one is applied only while
                    // skipUpdates is clear; NONE and DISABLED are never applied, and DISABLED is
                    // not reported as an error.
                    if ((eVideoMode != eIpVideoMode.NONE) && (eVideoMode != eIpVideoMode.DISABLED)
                        && ((curEncodeMode.CompareTo(newEncodeMode) != 0) && (skipUpdates == false)))
                    {
                        this.ListOfIPLists[1][iSystemIndex - 1].Mode = newEncodeMode;
                        this.ListOfIPLists[1][iSystemIndex - 1].ModeDisplay = FormatAudioModeDisplay(
                            ListOfIPLists[1][iSystemIndex - 1].Mode);

                        // IsSaved slot 0 tracks the mode; the other slots set in this method are 1
                        // for ST 2022-7, 2 and 3 for the SFP fields, 4 and 5 for the A and B
                        // addresses, 6 and 7 for the A and B ports and 10 for payload type.
                        this.ListOfIPLists[1][iSystemIndex - 1].IsSaved[0] = "Unsaved";
                        this.ListOfIPLists[1][iSystemIndex - 1].HasUnsavedValue = true;

                        // Entering or leaving a TICO or 4K 2110 mode hands the change to
                        // SetStreamsToFromTICO for this output and sets skipUpdates, so the rest
                        // of the group of four cannot take a TICO or 4K 2110 mode of its own from
                        // the file.
                        if (IsModeTICOOr4K2110(newEncodeMode) || IsModeTICOOr4K2110(curEncodeMode))
                        {
                            this.SetStreamsToFromTICO(iSystemIndex - 1, -1, newEncodeMode, 1);
                            skipUpdates = true;
                        }
                    }
                    else if (skipUpdates)
                    {
                        // While skipUpdates is set, a row may still change to a mode that is
                        // neither TICO nor 4K 2110, without calling SetStreamsToFromTICO.
                        if ((eVideoMode != eIpVideoMode.NONE) && (eVideoMode != eIpVideoMode.DISABLED)
                            && (curEncodeMode.CompareTo(newEncodeMode) != 0 && !IsModeTICOOr4K2110(newEncodeMode)))
                        {
                            this.ListOfIPLists[1][iSystemIndex - 1].Mode = newEncodeMode;
                            this.ListOfIPLists[1][iSystemIndex - 1].ModeDisplay = FormatAudioModeDisplay(
                            ListOfIPLists[1][iSystemIndex - 1].Mode);

                            this.ListOfIPLists[1][iSystemIndex - 1].IsSaved[0] = "Unsaved";
                            this.ListOfIPLists[1][iSystemIndex - 1].HasUnsavedValue = true;
                        }
                    }
                    else if (eVideoMode == eIpVideoMode.NONE)
                    {
                        // Because the skipUpdates branch is tested first, an unrecognised mode is
                        // reported only while skipUpdates is clear.
                        retval = true;
                        LogNut.LogManager.LogDebug(sInput + " Mode is invalid.");
                    }

                    // A TICO or 4K 2110 mode in the file sets skipUpdates even when it equals the
                    // stored mode and nothing was changed.
                    if (IsModeTICOOr4K2110(newEncodeMode))
                    {
                        skipUpdates = true;
                    }
                }

                string ST20227onoff = GetCellValue(
                        ipConfigFile,
                        rows[ioIndex].Descendants<Cell>().ElementAt(OutputValues["Redundancy Mode"])).ToLower();

                // The cell text is already lower-cased, so this test ignores case and matches by
                // substring rather than whole value.
                if (ST20227onoff.ToLower().Contains("on") || ST20227onoff.ToLower().Contains("off"))
                {
                    var iSTOnOff = Convert20227StringToBool(ST20227onoff);

                    // One ST 2022-7 setting is shared by lists 1, 3 and 5: only list 1 is
                    // compared, and a change is written to all three so they stay equal.
                    if (iSTOnOff != this.ListOfIPLists[1][iSystemIndex - 1].IsST20227Enabled)
                    {
                        this.ListOfIPLists[1][iSystemIndex - 1].IsST20227Enabled = iSTOnOff;
                        this.ListOfIPLists[1][iSystemIndex - 1].IsSaved[1] = "Unsaved";

                        this.ListOfIPLists[3][iSystemIndex - 1].IsST20227Enabled = iSTOnOff;
                        this.ListOfIPLists[3][iSystemIndex - 1].IsSaved[1] = "Unsaved";

                        this.ListOfIPLists[5][iSystemIndex - 1].IsST20227Enabled = iSTOnOff;
                        this.ListOfIPLists[5][iSystemIndex - 1].IsSaved[1] = "Unsaved";

                        this.ListOfIPLists[1][iSystemIndex - 1].HasUnsavedValue = true;
                        this.ListOfIPLists[3][iSystemIndex - 1].HasUnsavedValue = true;
                        this.ListOfIPLists[5][iSystemIndex - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    retval = true;
                    LogNut.LogManager.LogDebug(sInput + " ST 2022-7 Value is invalid.  Must be \"On\" or \"Off\"");
                }

                // Check the SFP number.
                int sfpNumber = 0;
                // An unparsable SFP Number leaves sfpNumber at 0, which then also fails the range
                // test below and logs a second message.
                if (!int.TryParse(
                        GetCellValue(
                            ipConfigFile,
                            rows[ioIndex].Descendants<Cell>().ElementAt(OutputValues["SFP Number"])),
                        out sfpNumber))
                {
                    retval = true;
                    LogNut.LogManager.LogDebug(sInput + " SFP Index is invalid.  Must be an integer.");
                }

                // Accepted SFP numbers run from 1 to numSFPsPer8x4Board; SFPIndex is stored
                // zero-based and the port labels use the one-based number with A or B, e.g. SFP
                // Number 3 gives SFPIndex 2, SFPPrimary 3A and SFPSecondary 3B.
                if ((sfpNumber <= numSFPsPer8x4Board) && (sfpNumber > 0))
                {
                    // As with ST 2022-7, only list 1 is compared, and lists 1, 3 and 5 are
                    // rewritten together.
                    if ((sfpNumber - 1) != this.ListOfIPLists[1][iSystemIndex - 1].SFPIndex)
                    {
                        this.ListOfIPLists[1][iSystemIndex - 1].SFPIndex = sfpNumber - 1;
                        this.ListOfIPLists[1][iSystemIndex - 1].SFPPrimary = (ListOfIPLists[1][iSystemIndex - 1].SFPIndex + 1) + "A";
                        this.ListOfIPLists[1][iSystemIndex - 1].SFPSecondary = (ListOfIPLists[1][iSystemIndex - 1].SFPIndex + 1) + "B";
                        this.ListOfIPLists[1][iSystemIndex - 1].IsSaved[2] = "Unsaved";
                        this.ListOfIPLists[1][iSystemIndex - 1].IsSaved[3] = "Unsaved";

                        this.ListOfIPLists[3][iSystemIndex - 1].SFPIndex = sfpNumber - 1;
                        this.ListOfIPLists[3][iSystemIndex - 1].SFPPrimary = (ListOfIPLists[3][iSystemIndex - 1].SFPIndex + 1) + "A";
                        this.ListOfIPLists[3][iSystemIndex - 1].SFPSecondary = (ListOfIPLists[3][iSystemIndex - 1].SFPIndex + 1) + "B";
                        this.ListOfIPLists[3][iSystemIndex - 1].IsSaved[2] = "Unsaved";
                        this.ListOfIPLists[3][iSystemIndex - 1].IsSaved[3] = "Unsaved";

                        this.ListOfIPLists[5][iSystemIndex - 1].SFPIndex = sfpNumber - 1;
                        this.ListOfIPLists[5][iSystemIndex - 1].SFPPrimary = (ListOfIPLists[5][iSystemIndex - 1].SFPIndex + 1) + "A";
                        this.ListOfIPLists[5][iSystemIndex - 1].SFPSecondary = (ListOfIPLists[5][iSystemIndex - 1].SFPIndex + 1) + "B";
                        this.ListOfIPLists[5][iSystemIndex - 1].IsSaved[2] = "Unsaved";
                        this.ListOfIPLists[5][iSystemIndex - 1].IsSaved[3] = "Unsaved";

                        this.ListOfIPLists[1][iSystemIndex - 1].HasUnsavedValue = true;
                        this.ListOfIPLists[3][iSystemIndex - 1].HasUnsavedValue = true;
                        this.ListOfIPLists[5][iSystemIndex - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    // An out-of-range SFP Number leaves every stored SFP field unchanged.
                    retval = true;
                    LogNut.LogManager.LogDebug(
                        sInput + " SFP Index is not in a valid range.Outputs 1-4 on a board must be on SFPs 1-4 and Outputs 5-8 on a board must be on SFPs 5-8.");
                }

                // ch is the cell just before a stream block and moves by the block width after
                // each pass; de is the offset from ch to the A address, 3 in V3 because Payload
                // Type sits between mode and address. Traced for V3: ch = 4 gives mode 5, payload
                // 6, A address 7, A port 8, B address 9, B port 10; ch then becomes 10 and 16,
                // ending at cell 22, which is why a V3 row needs 23 cells.
                int ch = 4;
                int de = 2;
                if (V3)
                    de = 3;

                // j takes 1, 3 and 5, which are both the block number and the list the block's
                // addresses and ports go to. V2 blocks start at ch = 4, 9 and 14 and read up to
                // cell 19; V1 blocks start at 4, 8 and 12, skip ch + 1 and read cells 6 to 17,
                // matching the 20- and 18-cell minimums.
                for (var j = 1; j <= 5; j += 2)
                {
                    if (V3)
                    {
                        #region PAYLOADTYPETEXT

                        // Check the Payload Type
                        int pt = 0;
                        // Payload Type is read only in V3, from the cell after the mode.
                        if (!int.TryParse(
                                GetCellValue(
                                ipConfigFile, rows[ioIndex].Descendants<Cell>().ElementAt(ch + 2)),
                            out pt))
                        {
                            // A bad payload type marks failure, but the block's addresses and
                            // ports are still read.
                            retval = true;

                            LogNut.LogManager.LogDebug(sInput + " Payload Type is invalid.  Must be an integer.");
                        }
                        else
                        {
                            // The three branches below differ only in the list they touch, which
                            // always equals j: the stored text is parsed and compared, and a
                            // different valid value is written back as text with IsSaved slot 10
                            // marked.
                            if (IsValidPayloadType(Convert.ToInt16(pt)))
                            {
                                if (j == 1)
                                {
                                    string cPT = this.ListOfIPLists[1][iSystemIndex - 1].PayloadType;

                                    if (Convert.ToInt16(cPT) != pt)
                                    {
                                        this.ListOfIPLists[1][iSystemIndex - 1].PayloadType = pt.ToString();
                                        this.ListOfIPLists[1][iSystemIndex - 1].IsSaved[10] = "Unsaved";
                                        this.ListOfIPLists[1][iSystemIndex - 1].HasUnsavedValue = true;
                                    }
                                }
                                else if (j == 3)
                                {
                                    string cPT = this.ListOfIPLists[3][iSystemIndex - 1].PayloadType;

                                    if (Convert.ToInt16(cPT) != pt)
                                    {
                                        this.ListOfIPLists[3][iSystemIndex - 1].PayloadType = pt.ToString();
                                        this.ListOfIPLists[3][iSystemIndex - 1].IsSaved[10] = "Unsaved";
                                        this.ListOfIPLists[3][iSystemIndex - 1].HasUnsavedValue = true;
                                    }
                                }
                                else
                                {
                                    string cPT = this.ListOfIPLists[5][iSystemIndex - 1].PayloadType;

                                    if (Convert.ToInt16(cPT) != pt)
                                    {
                                        this.ListOfIPLists[5][iSystemIndex - 1].PayloadType = pt.ToString();
                                        this.ListOfIPLists[5][iSystemIndex - 1].IsSaved[10] = "Unsaved";
                                        this.ListOfIPLists[5][iSystemIndex - 1].HasUnsavedValue = true;
                                    }
                                }
                            }
                            else
                            {
                                retval = true;

                                LogNut.LogManager.LogDebug(sInput + " Payload Type is invalid.");
                            }
                        }

                        #endregion PAYLOADTYPETEXT
                    }

                    // Only the first two blocks carry a mode that is read; the third block (j = 5)
                    // takes just addresses and ports.
                    if (V2 || V3)
                    {
                        // V2/V3 - Check the operating mode
                        if (j == 1)
                        {
                            // The first block's mode cell holds the video mode for list 1 and
                            // follows the V1 Stream Format rules, with one addition for system
                            // output 2.
                            SharedEnums.eIpVideoMode eVideoMode = IsValidVideoMode(
                                GetCellValue(
                                    ipConfigFile,
                                    rows[ioIndex].Descendants<Cell>().ElementAt(ch + 1)).ToLower());

                            string newMode = ConvertIPVideoModeEnumToStringMode(eVideoMode);

                            string curMode = ListOfIPLists[1][iSystemIndex - 1].Mode;

                            if (eVideoMode != eIpVideoMode.NONE && eVideoMode != eIpVideoMode.DISABLED
                                && ((curMode.CompareTo(newMode) != 0) && (skipUpdates == false)))
                            {
                                this.ListOfIPLists[1][iSystemIndex - 1].Mode = newMode;
                                this.ListOfIPLists[1][iSystemIndex - 1].ModeDisplay =
                                    FormatAudioModeDisplay(ListOfIPLists[1][iSystemIndex - 1].Mode);
                                this.ListOfIPLists[1][iSystemIndex - 1].IsSaved[0] = "Unsaved";
                                this.ListOfIPLists[1][iSystemIndex - 1].HasUnsavedValue = true;

                                if (IsModeTICOOr4K2110(newMode) || IsModeTICOOr4K2110(curMode))
                                {
                                    this.SetStreamsToFromTICO(iSystemIndex - 1, -1, newMode, 1);
                                    skipUpdates = true;
                                }
                            }
                            else if (skipUpdates)
                            {
                                // With skipUpdates set, system output 2 (zero-based position 1)
                                // gets a display built from output 1's Mode plus a 1080p Monitor
                                // line, whatever its own cell says.
                                if (iSystemIndex - 1 == 1)
                                {
                                    this.ListOfIPLists[1][iSystemIndex - 1].ModeDisplay = FormatAudioModeDisplay(
                                        this.ListOfIPLists[1][iSystemIndex - 2].Mode + "\n1080p Monitor");
                                }

                                if (eVideoMode != eIpVideoMode.NONE && eVideoMode != eIpVideoMode.DISABLED
                                    && (curMode.CompareTo(newMode) != 0 && !IsModeTICOOr4K2110(newMode)))
                                {
                                    this.ListOfIPLists[1][iSystemIndex - 1].Mode = newMode;

                                    // Keeps the monitor label just set for system output 2 when
                                    // its Mode changes.
                                    if (iSystemIndex - 1 != 1)
                                    {
                                        this.ListOfIPLists[1][iSystemIndex - 1].ModeDisplay =
                                        FormatAudioModeDisplay(ListOfIPLists[1][iSystemIndex - 1].Mode);
                                    }

                                    this.ListOfIPLists[1][iSystemIndex - 1].IsSaved[0] = "Unsaved";
                                    this.ListOfIPLists[1][iSystemIndex - 1].HasUnsavedValue = true;
                                }
                            }
                            else if (eVideoMode == eIpVideoMode.NONE)
                            {
                                retval = true;
                                LogNut.LogManager.LogDebug(sInput + " Mode is invalid.");
                            }
                            // As in the V1 path, a TICO or 4K 2110 mode sets skipUpdates even when
                            // nothing changed.
                            if (IsModeTICOOr4K2110(newMode))
                            {
                                skipUpdates = true;
                            }
                        }
                        else if (j == 3)
                        {
                            // The second block's mode cell is an audio mode for list 3; audio
                            // changes ignore skipUpdates and never call SetStreamsToFromTICO.
                            SharedEnums.eIpAudioMode eAudioMode = IsValidAudioMode(
                                GetCellValue(
                                    ipConfigFile,
                                    rows[ioIndex].Descendants<Cell>().ElementAt(ch + 1)).ToLower());

                            string cMode = ListOfIPLists[3][iSystemIndex - 1].Mode;

                            // Any recognised audio mode that differs is stored with its display
                            // text; only NONE is reported, and there is no DISABLED case for
                            // audio.
                            if (eAudioMode != eIpAudioMode.NONE && (cMode.CompareTo(
                                    ConvertIPAudioModeEnumToStringMode(
                                        eAudioMode)) != 0))
                            {
                                this.ListOfIPLists[3][iSystemIndex - 1].Mode = ConvertIPAudioModeEnumToStringMode(eAudioMode);
                                this.ListOfIPLists[3][iSystemIndex - 1].ModeDisplay =
                                    FormatAudioModeDisplay(ListOfIPLists[3][iSystemIndex - 1].Mode);
                                this.ListOfIPLists[3][iSystemIndex - 1].IsSaved[0] = "Unsaved";
                                this.ListOfIPLists[3][iSystemIndex - 1].HasUnsavedValue = true;
                            }
                            else if (eAudioMode == eIpAudioMode.NONE)
                            {
                                retval = true;
                                LogNut.LogManager.LogDebug(sInput + " Mode is invalid.");
                            }
                        }
                    }

                    // The A address accepts a lone dot, 0 or whatever PageHelper.IsValidIP
                    // accepts, and is stored as the raw cell text when it differs.
                    string ip = GetCellValue(
                            ipConfigFile,
                            rows[ioIndex].Descendants<Cell>().ElementAt(ch + de));

                    if ((ip == "." ) || (ip == "0") || PageHelper.IsValidIP(ip, true))
                    {
                        if (ip.CompareTo(this.ListOfIPLists[j][iSystemIndex - 1].IPAddressPrimary) != 0)
                        {
                            this.ListOfIPLists[j][iSystemIndex - 1].IPAddressPrimary = ip;
                            this.ListOfIPLists[j][iSystemIndex - 1].IsSaved[4] = "Unsaved";
                            this.ListOfIPLists[j][iSystemIndex - 1].HasUnsavedValue = true;
                        }
                    }
                    else
                    {
                        // Address and port problems are only logged and never set retval, so a row
                        // with them can still pass while its old value is kept.
                        LogNut.LogManager.LogDebug(sInput + " Transmit IP Address A is not valid.");
                    }

                    // check the UDP port
                    int udp = 0;
                    if (!int.TryParse(
                            GetCellValue(
                                ipConfigFile,
                                rows[ioIndex].Descendants<Cell>().ElementAt(ch + de + 1)),
                            out udp))
                    {
                        LogNut.LogManager.LogDebug(sInput + " UDP Port A is invalid.  Must be an integer.");
                    }
                    else
                    {
                        // Ports from 0 to maxNumPort are accepted, and the comparison and stored
                        // value use the integer's string form, so cell text 0050 is compared and
                        // saved as 50.
                        if (udp < 0 || udp > maxNumPort)
                        {
                            LogNut.LogManager.LogDebug(sInput + " UDP Port A is invalid.  Must be in the range 1-65535.");
                        }
                        else if (udp.ToString().CompareTo(this.ListOfIPLists[j][iSystemIndex - 1].UDPPortPrimary) != 0)
                        {
                            this.ListOfIPLists[j][iSystemIndex - 1].UDPPortPrimary = udp.ToString();
                            this.ListOfIPLists[j][iSystemIndex - 1].IsSaved[6] = "Unsaved";
                            this.ListOfIPLists[j][iSystemIndex - 1].HasUnsavedValue = true;
                        }
                    }

                    // check the secondary address
                    ip = GetCellValue(
                        ipConfigFile,
                        rows[ioIndex].Descendants<Cell>().ElementAt(ch + de + 2));

                    // see if 2nd stream is being used.
                    if ((ip == "." ) || (ip == "0") || PageHelper.IsValidIP(ip, true))
                    {
                        // The B address follows the same acceptance rules as A and is tracked by
                        // IsSaved slot 5.
                        if (ip.CompareTo(this.ListOfIPLists[j][iSystemIndex - 1].IPAddressSecondary) != 0)
                        {
                            this.ListOfIPLists[j][iSystemIndex - 1].IPAddressSecondary = ip;
                            this.ListOfIPLists[j][iSystemIndex - 1].IsSaved[5] = "Unsaved";
                            this.ListOfIPLists[j][iSystemIndex - 1].HasUnsavedValue = true;
                        }
                    }
                    else
                    {
                        LogNut.LogManager.LogDebug(sInput + " Transmit IP Address B is not valid.");
                    }

                    // check the secondary UDP port
                    udp = 0;
                    if (!int.TryParse(
                            GetCellValue(
                                ipConfigFile,
                                rows[ioIndex].Descendants<Cell>().ElementAt(ch + de + 3)),
                            out udp))
                    {
                        LogNut.LogManager.LogDebug(sInput + " UDP Port B is invalid.  Must be an integer.");
                    }
                    else
                    {
                        // The B port uses the same range and string-form rules as the A port,
                        // tracked by IsSaved slot 7.
                        if (udp < 0 || udp > maxNumPort)
                        {
                            LogNut.LogManager.LogDebug(sInput + " UDP Port B is invalid.  Must be in the range 1-65535.");
                        }
                        else if (udp.ToString().CompareTo(this.ListOfIPLists[j][iSystemIndex - 1].UDPPortSecondary) != 0)
                        {
                            this.ListOfIPLists[j][iSystemIndex - 1].UDPPortSecondary = udp.ToString();
                            this.ListOfIPLists[j][iSystemIndex - 1].IsSaved[7] = "Unsaved";
                            this.ListOfIPLists[j][iSystemIndex - 1].HasUnsavedValue = true;
                        }
                    }

                    // The stride is the block width of each layout: 4 cells in V1, 5 in V2 with
                    // its mode cell, and 6 in V3 with mode and payload type.
                    if (V1)
                    {
                        ch += 4;
                    }
                    else if (V2)
                    {
                        ch += 5;
                    }
                    else if (V3)
                    {
                        ch += 6;
                    }
                }
            }

            // return the results
            return retval;
        }

        #endregion V1 - Legacy Parsing      

        #endregion PARSING

        #endregion METHODS
    }

    #endregion CLASS ModIP8x4ControlVM
}
