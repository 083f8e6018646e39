/*
 * Exports the 8x4 IP board setup to an Excel workbook. AddDataToModIP8x4Config first copies the
 * class's shared lists (ListOfIPLists, BoardStatuses, SFPSpeed, SFPMode) into four DataTables:
 * Inputs, Outputs, SFPs and Board Config. Input, output and SFP entries go in only when all their
 * fields are non-null. Each table is then written as a worksheet through the Open XML SDK, with
 * named cells, a shared set of fill formats, colour rules, dropdown lists and column layouts.
 * Status and SFP-number cells become formulas that read the Board Config sheet. Table names,
 * column positions and dropdown texts must stay in step across all of these steps, and errors are
 * logged and reported only through the success field.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using LogNut;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Its result is the workbook file on disk plus the
        /// success field, which this method only ever sets to false. The whole DataSet is built
        /// before the try block, so an exception while filling the tables, such as an index past
        /// the end of BoardStatuses, leaves the method instead of reaching the catch at the end.
        /// </summary>
        void AddDataToModIP8x4Config()
        {
            // The DataSet only stages the tables. The sheet loop reads them back in the order they
            // were added, one worksheet each, and the set's own name is not used again in this
            // method.
            DataSet dSet = new DataSet("IP Configuration");
            // Table names are compared as text in the sheet-writing loop and become the sheet
            // names that formulas quote, such as 'Board Config'. Renaming a table means changing
            // every matching string and formula further down.
            DataTable dTableInput = new DataTable("Inputs");

            // Columns come only from the header list, so it must have at least as many entries as
            // the values each Rows.Add passes, 31 for inputs. DataTable throws when a row has more
            // values than columns.
            for (int i = 0; i < ConfigFileInputHeadersV3.Count(); i++)
            {
                dTableInput.Columns.Add(ConfigFileInputHeadersV3[i]);
            }

            // boardNum is the 1-based board shown in column 1, and it picks that board's status as
            // BoardStatuses[boardNum-1].
            int boardNum = 1;
            // boardNumRel is the block size used for the in-board position in column 2. If
            // numInputsPer8x4Board is 8, input index 9 gets board 2 and position 9 % 8 + 1 = 2.
            int boardNumRel = numInputsPer8x4Board;
            // Lists 0, 2 and 4 hold the video, audio and ancillary halves of each input, and they
            // are assumed to be at least as long as list 0. An input is exported only when every
            // field in all three is non-null, so skipped inputs leave gaps in the numbering in the
            // first column.
            for (int i = 0; i < ListOfIPLists[0].Count; i++)
            {
                // next board
                if (i != 0 && i < SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4 && (i % numInputsPer8x4Board) == 0)
                {
                    // boardNum advances only while i is below the frame's 8x4 input count. Entries
                    // past that count keep the last board number, while their position in column 2
                    // keeps cycling.
                    boardNum += 1;
                }
                // Because every test uses ?., a null entry in any of the three lists fails the
                // check, and that input is left out of the table instead of throwing.
                if (ListOfIPLists[0][i]?.IsST20227Enabled != null && ListOfIPLists[0][i]?.SFPIndex != null && ListOfIPLists[0][i]?.Mode != null && ListOfIPLists[0][i]?.PayloadType != null && ListOfIPLists[0][i]?.IPAddressPrimary != null && ListOfIPLists[0][i]?.UDPPortPrimary != null && ListOfIPLists[0][i]?.IGMPv3SSMPrimary != null
                    && ListOfIPLists[0][i]?.IPAddressSecondary != null && ListOfIPLists[0][i]?.UDPPortSecondary != null && ListOfIPLists[0][i]?.IGMPv3SSMSecondary != null && ListOfIPLists[2][i]?.Mode != null && ListOfIPLists[2][i]?.PayloadType != null && ListOfIPLists[2][i]?.IPAddressPrimary != null && ListOfIPLists[2][i]?.UDPPortPrimary != null
                    && ListOfIPLists[2][i]?.IGMPv3SSMPrimary != null && ListOfIPLists[2][i]?.IPAddressSecondary != null && ListOfIPLists[2][i]?.UDPPortSecondary != null && ListOfIPLists[2][i]?.IGMPv3SSMSecondary != null && ListOfIPLists[4][i]?.Mode != null
                    && ListOfIPLists[4][i]?.PayloadType != null && ListOfIPLists[4][i]?.IPAddressPrimary != null && ListOfIPLists[4][i]?.UDPPortPrimary != null && ListOfIPLists[4][i]?.IGMPv3SSMPrimary != null && ListOfIPLists[4][i]?.IPAddressSecondary != null 
                    && ListOfIPLists[4][i]?.UDPPortSecondary != null && ListOfIPLists[4][i]?.IGMPv3SSMSecondary != null)
                {
                    // The argument order must match ConfigFileInputHeadersV3 exactly. SFPIndex is
                    // stored zero-based and shown one-based. BoardStatuses[boardNum-1] requires
                    // one status per board.
                    dTableInput.Rows.Add((i+1).ToString(), boardNum, ((i%boardNumRel) + 1).ToString(), Convert20227BoolToString(ListOfIPLists[0][i].IsST20227Enabled), ListOfIPLists[0][i].SFPIndex + 1, ListOfIPLists[0][i].Mode, ListOfIPLists[0][i].PayloadType,
                    ListOfIPLists[0][i].IPAddressPrimary, ListOfIPLists[0][i].UDPPortPrimary, ListOfIPLists[0][i].IGMPv3SSMPrimary, ListOfIPLists[0][i].IPAddressSecondary, ListOfIPLists[0][i].UDPPortSecondary, ListOfIPLists[0][i].IGMPv3SSMSecondary,
                    ListOfIPLists[2][i].Mode, ListOfIPLists[2][i].PayloadType,
                    ListOfIPLists[2][i].IPAddressPrimary, ListOfIPLists[2][i].UDPPortPrimary, ListOfIPLists[2][i].IGMPv3SSMPrimary, ListOfIPLists[2][i].IPAddressSecondary, ListOfIPLists[2][i].UDPPortSecondary, ListOfIPLists[2][i].IGMPv3SSMSecondary,
                    ListOfIPLists[4][i].Mode, ListOfIPLists[4][i].PayloadType,
                    ListOfIPLists[4][i].IPAddressPrimary, ListOfIPLists[4][i].UDPPortPrimary, ListOfIPLists[4][i].IGMPv3SSMPrimary, ListOfIPLists[4][i].IPAddressSecondary, ListOfIPLists[4][i].UDPPortSecondary, ListOfIPLists[4][i].IGMPv3SSMSecondary,
                    BoardStatuses[boardNum-1], "");
                }
            }

            // Inputs is added first, so it becomes sheet 1, the branch that gets the input
            // dropdowns and CreateColumns(1).
            dSet.Tables.Add(dTableInput);
            //
            //Outputs:
            DataTable dTableOutput = new DataTable("Outputs");

            for (int i = 0; i < ConfigFileOutputHeadersV3.Count(); i++)
            {
                dTableOutput.Columns.Add(ConfigFileOutputHeadersV3[i]);
            }

            // The board counters restart for outputs, which use their own per-board block size.
            boardNum = 1;
            boardNumRel = numOutputsPer8x4Board;
            // Lists 1, 3 and 5 are the video, audio and ancillary halves of each output, with no
            // IGMP fields.
            for (int i = 0; i < ListOfIPLists[1].Count; i++)
            {
                // next board
                if (i != 0 && i < SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4 && (i % numOutputsPer8x4Board) == 0)
                {
                    // This is the same rule as for inputs, limited here by the frame's 8x4 output
                    // count.
                    boardNum += 1;
                }
                // The output check has no IGMPv3 SSM fields, so those values play no part in
                // whether an output is exported.
                if (ListOfIPLists[1][i]?.IsST20227Enabled != null && ListOfIPLists[1][i]?.SFPIndex != null && ListOfIPLists[1][i]?.Mode != null && ListOfIPLists[1][i]?.PayloadType != null && ListOfIPLists[1][i]?.IPAddressPrimary != null && ListOfIPLists[1][i]?.UDPPortPrimary != null &&
                    ListOfIPLists[1][i]?.IPAddressSecondary != null && ListOfIPLists[1][i]?.UDPPortSecondary != null && ListOfIPLists[3][i]?.Mode != null && ListOfIPLists[3][i]?.PayloadType != null &&
                    ListOfIPLists[3][i]?.IPAddressPrimary != null && ListOfIPLists[3][i]?.UDPPortPrimary != null && ListOfIPLists[3][i]?.IPAddressSecondary != null && ListOfIPLists[3][i]?.UDPPortSecondary != null &&
                    ListOfIPLists[5][i]?.Mode != null && ListOfIPLists[5][i]?.PayloadType != null && ListOfIPLists[5][i]?.IPAddressPrimary != null &&
                    ListOfIPLists[5][i]?.UDPPortPrimary != null && ListOfIPLists[5][i]?.IPAddressSecondary != null && ListOfIPLists[5][i]?.UDPPortSecondary != null)
                {
                    
                    // The argument order must match ConfigFileOutputHeadersV3.
                    dTableOutput.Rows.Add((i+1).ToString(),boardNum, ((i % boardNumRel) + 1).ToString(), Convert20227BoolToString(ListOfIPLists[1][i].IsST20227Enabled), ListOfIPLists[1][i].SFPIndex + 1, ListOfIPLists[1][i].Mode, ListOfIPLists[1][i].PayloadType,
                        ListOfIPLists[1][i].IPAddressPrimary, ListOfIPLists[1][i].UDPPortPrimary, ListOfIPLists[1][i].IPAddressSecondary, ListOfIPLists[1][i].UDPPortSecondary,
                        ListOfIPLists[3][i].Mode, ListOfIPLists[3][i].PayloadType,
                        ListOfIPLists[3][i].IPAddressPrimary, ListOfIPLists[3][i].UDPPortPrimary, ListOfIPLists[3][i].IPAddressSecondary, ListOfIPLists[3][i].UDPPortSecondary,
                        ListOfIPLists[5][i].Mode, ListOfIPLists[5][i].PayloadType,
                        ListOfIPLists[5][i].IPAddressPrimary, ListOfIPLists[5][i].UDPPortPrimary, ListOfIPLists[5][i].IPAddressSecondary, ListOfIPLists[5][i].UDPPortSecondary,
                        BoardStatuses[boardNum-1],"");
                }
            }

            // Outputs becomes the second sheet.
            dSet.Tables.Add(dTableOutput);
            //
            //SFP:
            DataTable dTableSFP = new DataTable("SFPs");

            for (int i = 0; i < ConfigFileSFPHeaders.Count(); i++)
            {
                dTableSFP.Columns.Add(ConfigFileSFPHeaders[i]);
            }

            // The counters restart for SFPs, using the per-board SFP count.
            boardNum = 1;
            boardNumRel = numSFPsPer8x4Board;
            // List 6 holds the per-SFP network settings.
            for (int i = 0; i < ListOfIPLists[6].Count; i++)
            {
                //next board
                if (i != 0 && i < SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4 && i % numSFPsPer8x4Board == 0)
                {
                    // The board number for SFPs stops advancing at the frame's 8x4 SFP count.
                    boardNum += 1;
                }
                // An SFP row is written only when all six address, subnet mask and gateway fields
                // are set.
                if (ListOfIPLists[6][i]?.IPAddressPrimary != null && ListOfIPLists[6][i]?.SubnetMaskPrimary != null && ListOfIPLists[6][i]?.GatewayPrimary != null &&
                    ListOfIPLists[6][i]?.IPAddressSecondary != null && ListOfIPLists[6][i]?.SubnetMaskSecondary != null && ListOfIPLists[6][i]?.GatewaySecondary != null)
                {
                    // The row has eleven values, A to K: index, board, position, the six network
                    // fields, the board status in column J and an empty last column. The K bound
                    // of the SFP colour ranges and the $J tests depend on this layout.
                    dTableSFP.Rows.Add((i+1).ToString(),boardNum, ((i % boardNumRel) + 1).ToString(), ListOfIPLists[6][i].IPAddressPrimary, ListOfIPLists[6][i].SubnetMaskPrimary, ListOfIPLists[6][i].GatewayPrimary,
                    ListOfIPLists[6][i].IPAddressSecondary, ListOfIPLists[6][i].SubnetMaskSecondary, ListOfIPLists[6][i].GatewaySecondary,
                    BoardStatuses[boardNum-1],"");
                }
            }

            // SFPs becomes the third sheet.
            dSet.Tables.Add(dTableSFP);
            //
            //Board Configuration
            DataTable dTableBoardConfig = new DataTable("Board Config");
            // The row values below place speed in B, stream mode in C and status in D. The Board
            // Config dropdowns and every cross-sheet formula address exactly these columns.
            for (int i = 0; i < ConfigFileSFPBoardConfigHeaders.Count(); i++)
            {
                dTableBoardConfig.Columns.Add(ConfigFileSFPBoardConfigHeaders[i]);
            }
            // The loop count is the shorter of SFPSpeed and SFPMode, and BoardStatuses needs at
            // least that many entries. Unlike the other three tables, Board Config rows are never
            // filtered.
            for (int i = 0; i < SFPSpeed.Length && i < SFPMode.Length; i++)
            {
                // Each SFPSpeed and SFPMode entry loses its first and last character before
                // export. Entries shorter than two characters would make Substring throw. Row i
                // describes board i+1 and takes its colour key from BoardStatuses[i].
                dTableBoardConfig.Rows.Add((i + 1).ToString(), SFPSpeed[i].Substring(1, SFPSpeed[i].Length - 2), SFPMode[i].Substring(1, SFPMode[i].Length - 2), BoardStatuses[i], "");
            }
            // Board Config is added last, so it is sheet 4, and the defined names and formulas
            // that quote it point into this table.
            dSet.Tables.Add(dTableBoardConfig);
            //
            //End configuration

            string tempPath = @"C:\MMSTemp\IPConfig.xlsx";
            // A failure here is only logged. The Create call below then fails and is caught as
            // well.
            if (!Directory.Exists(MMSTempPath))
            {
                try
                {
                    Directory.CreateDirectory(MMSTempPath);
                }
                catch (Exception e)
                {
                    LogManager.LogDebug("Unable To Create Directory MMSTemp " + e);
                    success = false;
                }
            }

            // This try covers only the workbook writing. By this point the DataSet holds all four
            // finished tables.
            try
            {
                // Disposing the document at the end of the using block writes its parts to the
                // file. An exception raised inside goes to the catch below, which logs it.
                using (SpreadsheetDocument document =
                   SpreadsheetDocument.Create(tempPath, SpreadsheetDocumentType.Workbook))
                {
                    //append workbook
                    WorkbookPart workbookPart = document.AddWorkbookPart();
                    // Sheets must exist now because each table's sheet entry is appended to it
                    // later.
                    document.WorkbookPart.Workbook = new Workbook();
                    document.WorkbookPart.Workbook.Sheets = new Sheets();

                    // The first table uses sheetId 1, because the Sheets list is still empty and
                    // the Max step below is skipped.
                    uint sheetId = 1;

                    //Create defined names
                    DefinedNames definedNames = new DefinedNames();
                    // These names point at the stream-mode cells of boards 1–4 in Board Config,
                    // one row per board starting at C2. The SFPs conditional formulas use these
                    // names instead of direct cell addresses.
                    DefinedName defName1 = new DefinedName() { Name = "SfpStreamModeFormat1" };
                    // The sheet name is quoted because it contains a space. $C$2 is absolute, so
                    // the name always points at the same cell wherever a formula uses it.
                    defName1.Text = "'Board Config'!$C$2";

                    definedNames.Append(defName1);

                    // Board 2's stream mode is one row below board 1's, at C3.
                    DefinedName defName2 = new DefinedName() { Name = "SfpStreamModeFormat2" };
                    defName2.Text = "'Board Config'!$C$3";

                    definedNames.Append(defName2);

                    DefinedName defName3 = new DefinedName() { Name = "SfpStreamModeFormat3" };
                    defName3.Text = "'Board Config'!$C$4";

                    definedNames.Append(defName3);

                    // Board 4's mode is at C5. A fifth board would need another name here,
                    // pointing at C6.
                    DefinedName defName4 = new DefinedName() { Name = "SfpStreamModeFormat4" };
                    defName4.Text = "'Board Config'!$C$5";

                    definedNames.Append(defName4);

                    // This is the Workbook created just above, so DefinedNames is still null here
                    // and the first branch runs.
                    Workbook workbook = document.WorkbookPart.Workbook;
                    if (workbook.DefinedNames == null)
                    {
                        // Setting the typed property lets the SDK place the element at its schema
                        // position among the workbook's children, which a plain Append does not
                        // do.
                        workbook.DefinedNames = definedNames;
                    }
                    else
                    {
                        workbook.Append(definedNames);
                    }

                    // There is one pass per table, four in all, in the order the tables were
                    // added. Each pass creates a worksheet part, its formatting and validation,
                    // and then the header and data rows.
                    foreach (DataTable table in dSet.Tables)
                    {
                        //append new sheet
                        WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();

                        // The styles part is created once and shared across all sheets.
                        WorkbookStylesPart stylesPart = document.WorkbookPart.WorkbookStylesPart;
                        // The styles part is looked up on every pass, but only the first pass
                        // finds it missing and creates it.
                        if (stylesPart == null)
                        {
                            stylesPart = document.WorkbookPart.AddNewPart<WorkbookStylesPart>();
                        }

                        if (stylesPart.Stylesheet == null)
                        {
                            // The stylesheet from CreateStyleSheet is built and saved into its
                            // part only on the first pass. Later sheets use the same style
                            // indexes.
                            stylesPart.Stylesheet = CreateStyleSheet();
                            stylesPart.Stylesheet.Save();
                        }

                        // sheetData stays in a local so the header and data rows can be appended
                        // to it after the worksheet has been built around it.
                        SheetData sheetData = new SheetData();

                        worksheetPart.Worksheet = new Worksheet(sheetData);
                        bool diffFormatSet = false;
                        // Get the differential formats part, if there is one.
                        DifferentialFormats differentialFormats =
                            stylesPart.Stylesheet.GetFirstChild<DifferentialFormats>();

                        // If the part does not exist, create it
                        if (differentialFormats == null)
                        {
                            // FormatId in the colour rules is the zero-based position in this
                            // list. Appending order therefore fixes the mapping: 0 d1eefe SDI, 1
                            // cfcfcf None, 2 bee7b9 Media Port, 3 ffffff IP, 4 e7e6e6 greyed SFP
                            // rows.
                            differentialFormats = new DifferentialFormats { Count = 1 };
                            diffFormatSet = true;
                        }

                        // Each format is a fill only: a pattern fill with a background colour. The
                        // conditional rules use these fills; cells do not refer to them directly.
                        DifferentialFormat differentialFormat = new DifferentialFormat();

                        Fill fill = new Fill();
                        PatternFill patternFill = new PatternFill();
                        BackgroundColor backgroundColor = new BackgroundColor() { Rgb = new HexBinaryValue() { Value = "d1eefe" } };
                        patternFill.Append(backgroundColor);
                        fill.Append(patternFill);
                        differentialFormat.Append(fill);
                        // On later passes, the formats list found in the stylesheet is extended
                        // here as well. The rules name only FormatIds 0 to 4, which stay the first
                        // five entries.
                        differentialFormats.Append(differentialFormat);

                        // Set the count of differential formats after adding at least one
                        differentialFormats.Count = 1U;

                        DifferentialFormat differentialFormat2 = new DifferentialFormat();

                        Fill fill2 = new Fill();
                        PatternFill patternFill2 = new PatternFill();
                        BackgroundColor backgroundColor2 = new BackgroundColor() { Rgb = new HexBinaryValue() { Value = "cfcfcf" } };
                        patternFill2.Append(backgroundColor2);
                        fill2.Append(patternFill2);
                        differentialFormat2.Append(fill2);
                        differentialFormats.Append(differentialFormat2);

                        // Set the count of differential formats after adding at least one
                        differentialFormats.Count += 1U;

                        DifferentialFormat differentialFormat3 = new DifferentialFormat();

                        Fill fill3 = new Fill();
                        PatternFill patternFill3 = new PatternFill();
                        BackgroundColor backgroundColor3 = new BackgroundColor() { Rgb = new HexBinaryValue() { Value = "bee7b9" } };
                        patternFill3.Append(backgroundColor3);
                        fill3.Append(patternFill3);
                        differentialFormat3.Append(fill3);
                        differentialFormats.Append(differentialFormat3);

                        // Set the count of differential formats after adding at least one
                        differentialFormats.Count += 1U;

                        DifferentialFormat differentialFormat4 = new DifferentialFormat();

                        Fill fill4 = new Fill();
                        PatternFill patternFill4 = new PatternFill();
                        BackgroundColor backgroundColor4 = new BackgroundColor() { Rgb = new HexBinaryValue() { Value = "ffffff" } };
                        patternFill4.Append(backgroundColor4);
                        fill4.Append(patternFill4);
                        differentialFormat4.Append(fill4);
                        differentialFormats.Append(differentialFormat4);

                        // Set the count of differential formats after adding at least one
                        differentialFormats.Count += 1U;

                        DifferentialFormat differentialFormat5 = new DifferentialFormat();

                        Fill fill5 = new Fill();
                        PatternFill patternFill5 = new PatternFill();
                        BackgroundColor backgroundColor5 = new BackgroundColor() { Rgb = new HexBinaryValue() { Value = "e7e6e6" } };
                        patternFill5.Append(backgroundColor5);
                        fill5.Append(patternFill5);
                        differentialFormat5.Append(fill5);
                        // Only the SFP grey rules use this fifth format. The colour rules for
                        // status refer to FormatIds 0 to 3.
                        differentialFormats.Append(differentialFormat5);

                        // Set the count of differential formats after adding at least one
                        differentialFormats.Count += 1U;

                        // Each board owns four consecutive SFP rows, starting at sheet row 2 under
                        // the header. The loops below add rules to rows 3, 4 and 5 of each block,
                        // and sfpNum selects that board's SfpStreamModeFormat name. Only four
                        // names are defined, so only boards 1–4 resolve.
                        if(table.TableName.CompareTo("SFPs") == 0)
                        {
                            // sfpNum is the 1-based board and picks that board's
                            // SfpStreamModeFormat name. For 16 SFPs in total, j takes 3, 7, 11 and
                            // 15 while sfpNum goes from 1 to 4. The bound numberOfSFPsTotal + 1 is
                            // the sheet row of the last SFP.
                            int sfpNum = 1;
                            for (int j = 3; j <= numberOfSFPsTotal + 1; j += 4)
                            {
                                // Each rule covers a single sheet row across all eleven SFP
                                // columns.
                                ConditionalFormatting conditionalFormatting1 = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = "A" + j.ToString() + ":K" + j.ToString() } };

                                Formula formula1 = new Formula();
                                // The board's second SFP row gets format 4 (e7e6e6) in 4 in / 2
                                // out and 8 in / 4 out. Priority 1 makes it win over the
                                // board-mode colours, which have priorities 2–5.
                                formula1.Text = "OR(SfpStreamModeFormat" + sfpNum.ToString() + "=\"8 in / 4 out\", SfpStreamModeFormat" + sfpNum.ToString() + "=\"4 in / 2 out\")";
                                ConditionalFormattingRule conditionalFormattingRule1 = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = (UInt32Value)4U, Priority = 1 };
                                conditionalFormattingRule1.Append(formula1);

                                conditionalFormatting1.Append(conditionalFormattingRule1);

                                // A new worksheet has no PageMargins, so these blocks are appended
                                // one after another. The lookup keeps the schema order if margins
                                // are ever added earlier.
                                PageMargins pageMargins2 = worksheetPart.Worksheet.GetFirstChild<PageMargins>();
                                if (pageMargins2 != null)
                                    worksheetPart.Worksheet.InsertBefore(conditionalFormatting1, pageMargins2);
                                else
                                    worksheetPart.Worksheet.Append(conditionalFormatting1);
                                // Moves on to the next board's block of four rows.
                                sfpNum += 1;
                            }

                            // This second pass visits each board's third SFP row, at sheet rows 4,
                            // 8, 12 and so on.
                            sfpNum = 1;
                            for (int j = 4; j <= numberOfSFPsTotal + 1; j += 4)
                            {
                                ConditionalFormatting conditionalFormatting1 = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = "A" + j.ToString() + ":K" + j.ToString() } };

                                Formula formula1 = new Formula();
                                // The third SFP row of a board gets format 4 only in 8 in / 4 out.
                                formula1.Text = "SfpStreamModeFormat" + sfpNum.ToString() + "=\"8 in / 4 out\"";
                                ConditionalFormattingRule conditionalFormattingRule1 = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = (UInt32Value)4U, Priority = 1 };
                                conditionalFormattingRule1.Append(formula1);

                                conditionalFormatting1.Append(conditionalFormattingRule1);

                                PageMargins pageMargins2 = worksheetPart.Worksheet.GetFirstChild<PageMargins>();
                                if (pageMargins2 != null)
                                    worksheetPart.Worksheet.InsertBefore(conditionalFormatting1, pageMargins2);
                                else
                                    worksheetPart.Worksheet.Append(conditionalFormatting1);
                                sfpNum += 1;
                            }

                            // This third pass visits each board's fourth SFP row, at sheet rows 5,
                            // 9, 13 and so on. A board's first SFP row never gets a grey rule.
                            sfpNum = 1;
                            for (int j = 5; j <= numberOfSFPsTotal + 1; j += 4)
                            {
                                ConditionalFormatting conditionalFormatting1 = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = "A" + j.ToString() + ":K" + j.ToString() } };

                                Formula formula1 = new Formula();
                                // The fourth SFP row uses the same condition as the second.
                                formula1.Text = "OR(SfpStreamModeFormat" + sfpNum.ToString() + "=\"8 in / 4 out\", SfpStreamModeFormat" + sfpNum.ToString() + "=\"4 in / 2 out\")";
                                ConditionalFormattingRule conditionalFormattingRule1 = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = (UInt32Value)4U, Priority = 1 };
                                conditionalFormattingRule1.Append(formula1);

                                conditionalFormatting1.Append(conditionalFormattingRule1);

                                PageMargins pageMargins2 = worksheetPart.Worksheet.GetFirstChild<PageMargins>();
                                if (pageMargins2 != null)
                                    worksheetPart.Worksheet.InsertBefore(conditionalFormatting1, pageMargins2);
                                else
                                    worksheetPart.Worksheet.Append(conditionalFormatting1);
                                sfpNum += 1;
                            }
                        }
                        //Make Conditional Formatting for Colors;
                        //fill cells by column
                        ConditionalFormatting conditionalFormatting2 = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = "A2:AE193" } };
                        if (table.TableName.CompareTo("Inputs") == 0)
                        {
                            // Inputs are coloured on 192 rows, 2 to 193, across all 31 columns
                            // from A to AE.
                            conditionalFormatting2 = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = "A2:AE193" } };
                        }
                        else if(table.TableName.CompareTo("Outputs") == 0)
                        {
                            // Outputs are coloured on 96 rows across the 25 columns from A to Y.
                            conditionalFormatting2 = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = "A2:Y97" } };
                        }
                        else if (table.TableName.CompareTo("SFPs") == 0)
                        {
                            // SFPs are coloured on 96 rows across the 11 columns from A to K.
                            conditionalFormatting2 = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = "A2:K97" } };
                        }
                        else
                        {
                            // Board Config is coloured on 14 board rows across A to E.
                            conditionalFormatting2 = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = "A2:E15" } };
                        }

                        // formula2 to formula5 differ only in the status text they test, and each
                        // uses the status column chosen for the current sheet.
                        Formula formula2 = new Formula();
                        if (table.TableName.CompareTo("Inputs") == 0)
                        {
                            // The tested column must be the one filled by the Board Config column
                            // D formula. That is index 29 (AD) on Inputs, 23 (X) on Outputs, 9 (J)
                            // on SFPs and 3 (D) on Board Config.
                            formula2.Text = "$AD2=\"SDI\"";
                        }
                        else if (table.TableName.CompareTo("Outputs") == 0)
                        {
                            formula2.Text = "$X2=\"SDI\"";
                        }
                        else if (table.TableName.CompareTo("SFPs") == 0)
                        {
                            formula2.Text = "$J2=\"SDI\"";
                        }
                        else
                        {
                            formula2.Text = "$D2=\"SDI\"";
                        }
                        // The $ locks only the column, so each row of the range tests its own
                        // status cell.
                        ConditionalFormattingRule conditionalFormattingRule2 = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = (UInt32Value)0U, Priority = 2 };
                        conditionalFormattingRule2.Append(formula2);

                        // All four colour rules go into this one ConditionalFormatting block, so
                        // they share the range chosen above.
                        conditionalFormatting2.Append(conditionalFormattingRule2);

                        Formula formula3 = new Formula();
                        if (table.TableName.CompareTo("Inputs") == 0)
                        {
                            formula3.Text = "$AD2=\"None\"";
                        }
                        else if (table.TableName.CompareTo("Outputs") == 0)
                        {
                            formula3.Text = "$X2=\"None\"";
                        }
                        else if (table.TableName.CompareTo("SFPs") == 0)
                        {
                            formula3.Text = "$J2=\"None\"";
                        }
                        else
                        {
                            formula3.Text = "$D2=\"None\"";
                        }
                        // Priorities 2 to 5 rank the colour rules. A status cell holds one value,
                        // so at most one of them matches a given row.
                        ConditionalFormattingRule conditionalFormattingRule3 = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = (UInt32Value)1U, Priority = 3 };
                        conditionalFormattingRule3.Append(formula3);

                        conditionalFormatting2.Append(conditionalFormattingRule3);

                        Formula formula4 = new Formula();
                        if (table.TableName.CompareTo("Inputs") == 0)
                        {
                            formula4.Text = "$AD2=\"Media Port\"";
                        }
                        else if (table.TableName.CompareTo("Outputs") == 0)
                        {
                            formula4.Text = "$X2=\"Media Port\"";
                        }
                        else if (table.TableName.CompareTo("SFPs") == 0)
                        {
                            formula4.Text = "$J2=\"Media Port\"";
                        }
                        else
                        {
                            formula4.Text = "$D2=\"Media Port\"";
                        }
                        ConditionalFormattingRule conditionalFormattingRule4 = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = (UInt32Value)2U, Priority = 4 };
                        conditionalFormattingRule4.Append(formula4);

                        conditionalFormatting2.Append(conditionalFormattingRule4);

                        Formula formula5 = new Formula();
                        if (table.TableName.CompareTo("Inputs") == 0)
                        {
                            formula5.Text = "$AD2=\"IP\"";
                        }
                        else if (table.TableName.CompareTo("Outputs") == 0)
                        {
                            formula5.Text = "$X2=\"IP\"";
                        }
                        else if (table.TableName.CompareTo("SFPs") == 0)
                        {
                            formula5.Text = "$J2=\"IP\"";
                        }
                        else
                        {
                            formula5.Text = "$D2=\"IP\"";
                        }
                        // Rows whose status is empty or not one of the four listed values match
                        // none of these rules and keep their normal fill.
                        ConditionalFormattingRule conditionalFormattingRule5 = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = (UInt32Value)3U, Priority = 5 };
                        conditionalFormattingRule5.Append(formula5);

                        conditionalFormatting2.Append(conditionalFormattingRule5);

                        // Conditional formatting has to come before pageMargins in the worksheet
                        // schema. It is also added before any dataValidations, which the schema
                        // requires to follow it.
                        PageMargins pageMargins3 = worksheetPart.Worksheet.GetFirstChild<PageMargins>();
                        if (pageMargins3 != null)
                            worksheetPart.Worksheet.InsertBefore(conditionalFormatting2, pageMargins3);
                        else
                            worksheetPart.Worksheet.Append(conditionalFormatting2);

                        // The formats list is only added to the stylesheet on the sheet where it
                        // was first created. Later sheets find it with GetFirstChild and reuse the
                        // same FormatIds.
                        if (diffFormatSet)
                        {
                            stylesPart.Stylesheet.Append(differentialFormats);
                        }

                        //now append sheet
                        Sheets sheets = document.WorkbookPart.Workbook.GetFirstChild<Sheets>();
                        // The relationship id ties the new Sheet entry to the worksheet part added
                        // at the start of this pass.
                        string relationshipId = document.WorkbookPart.GetIdOfPart(worksheetPart);

                        // Get the sheetId to use.
                        if (sheets.Elements<Sheet>().Count() > 0)
                        {
                            // The new sheetId is one more than the largest existing id. Sheets
                            // therefore get 1–4 in dSet table order: Inputs, Outputs, SFPs, Board
                            // Config. The branches below rely on that order.
                            sheetId =
                                sheets.Elements<Sheet>().Max(s => s.SheetId.Value) + 1;
                        }

                        // Give the new worksheet a name.
                        Sheet sheet = new Sheet()
                        {
                            Id = relationshipId,
                            SheetId = sheetId,
                            Name = table.TableName
                        };

                        // Append the new worksheet and associate it with the workbook.
                        sheets.Append(sheet);

                        // The dropdown column letters must match the header layout of each sheet.
                        // On Inputs, F is the video payload, N the audio payload, V the ancillary
                        // payload and D the 2022-7 setting.
                        if(sheetId == 1)
                        {
                            // options is a shared field that is reused for each list. Formula1
                            // wraps it in double quotes, which makes Excel read it as a literal
                            // comma-separated list. Excel limits such a literal list to 255
                            // characters.
                            options = "Auto Detect, ST 2022-6, ST 2110-20, 4K TICO ST 2022-6, 4K ST 2110-20";
                            // The range runs from F2 to the last row a sheet can have, so it
                            // covers every data row of the video mode column.
                            DataValidation dataValidation = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "F2:F1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };

                            DataValidations dataValidations1 = worksheetPart.Worksheet.GetFirstChild<DataValidations>();

                            // The first validation on a sheet creates the DataValidations
                            // container with Count 1. Each later validation adds 1 to Count, so
                            // Count matches the number of children.
                            if (dataValidations1 == null)
                            {
                                DataValidations dataValidations2 = new DataValidations();
                                dataValidations2.Append(dataValidation);
                                dataValidations2.Count = 1U;
                                worksheetPart.Worksheet.Append(dataValidations2);
                            }
                            else
                            {
                                dataValidations1.Count += 1U;
                                dataValidations1.Append(dataValidation);
                            }

                            // Clearing the local does not remove anything, because the validation
                            // is already part of the worksheet tree.
                            dataValidation = null;

                            // These audio mode choices apply to column N, the first audio column
                            // on Inputs.
                            options = "ST 2110-30 1-8Ch/L16/48K/1ms, ST 2110-30 1-8Ch/L24/48K/1ms, ST 2110-30 1-16Ch/L16/48K/125us, ST 2110-30 1-16Ch/L24/48K/125us";
                            DataValidation dataValidation2 = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "N2:N1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };

                            dataValidations1 = worksheetPart.Worksheet.GetFirstChild<DataValidations>();

                            if (dataValidations1 == null)
                            {
                                DataValidations dataValidations2 = new DataValidations();
                                dataValidations2.Append(dataValidation2);
                                dataValidations2.Count = 1U;
                                worksheetPart.Worksheet.Append(dataValidations2);
                            }
                            else
                            {
                                dataValidations1.Count += 1U;
                                dataValidations1.Append(dataValidation2);
                            }

                            dataValidation2 = null;

                            // Column V accepts only this one ancillary format.
                            options = "ST 2110-40";
                            DataValidation dataValidation3 = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "V2:V1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };

                            dataValidations1 = worksheetPart.Worksheet.GetFirstChild<DataValidations>();

                            if (dataValidations1 == null)
                            {
                                DataValidations dataValidations2 = new DataValidations();
                                dataValidations2.Append(dataValidation3);
                                dataValidations2.Count = 1U;
                                worksheetPart.Worksheet.Append(dataValidations2);
                            }
                            else
                            {
                                dataValidations1.Count += 1U;
                                dataValidations1.Append(dataValidation3);
                            }

                            dataValidation3 = null;

                            // Column D, the 2022-7 setting, takes On or Off.
                            options = "On,Off";
                            DataValidation dataValidation4 = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "D2:D1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };

                            dataValidations1 = worksheetPart.Worksheet.GetFirstChild<DataValidations>();
                            // This only attaches when the container already exists, which the
                            // validations above guarantee for this sheet.
                            if (dataValidations1 != null)
                            {
                                dataValidations1.Count += 1U;
                                dataValidations1.Append(dataValidation4);
                            }

                            dataValidation4 = null;

                            // Columns must precede sheetData in the worksheet schema, so they are
                            // inserted at position 0.
                            worksheetPart.Worksheet.InsertAt(CreateColumns(1), 0);
                        }
                        else if(sheetId == 2)
                        {
                            // Outputs has no IGMP columns, so its audio and ancillary dropdowns
                            // sit further left (L and R) than on Inputs.
                            options = "Auto Detect, ST 2022-6, ST 2110-20, 4K TICO ST 2022-6, 4K ST 2110-20";
                            // Column F holds the video mode on both Inputs and Outputs.
                            DataValidation dataValidation = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "F2:F1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };

                            DataValidations dataValidations1 = worksheetPart.Worksheet.GetFirstChild<DataValidations>();

                            if (dataValidations1 == null)
                            {
                                DataValidations dataValidations2 = new DataValidations();
                                dataValidations2.Append(dataValidation);
                                dataValidations2.Count = 1U;
                                worksheetPart.Worksheet.Append(dataValidations2);
                            }
                            else
                            {
                                dataValidations1.Count += 1U;
                                dataValidations1.Append(dataValidation);
                            }

                            dataValidation = null;

                            // On Outputs the audio mode dropdown is on column L.
                            options = "ST 2110-30 1-8Ch/L16/48K/1ms, ST 2110-30 1-8Ch/L24/48K/1ms, ST 2110-30 1-16Ch/L16/48K/125us, ST 2110-30 1-16Ch/L24/48K/125us";
                            DataValidation dataValidation2 = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "L2:L1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };

                            dataValidations1 = worksheetPart.Worksheet.GetFirstChild<DataValidations>();

                            if (dataValidations1 == null)
                            {
                                DataValidations dataValidations2 = new DataValidations();
                                dataValidations2.Append(dataValidation2);
                                dataValidations2.Count = 1U;
                                worksheetPart.Worksheet.Append(dataValidations2);
                            }
                            else
                            {
                                dataValidations1.Count += 1U;
                                dataValidations1.Append(dataValidation2);
                            }

                            dataValidation2 = null;

                            // On Outputs the ancillary mode dropdown is on column R, six columns
                            // after L.
                            options = "ST 2110-40";
                            DataValidation dataValidation3 = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "R2:R1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };

                            dataValidations1 = worksheetPart.Worksheet.GetFirstChild<DataValidations>();

                            if (dataValidations1 == null)
                            {
                                DataValidations dataValidations2 = new DataValidations();
                                dataValidations2.Append(dataValidation3);
                                dataValidations2.Count = 1U;
                                worksheetPart.Worksheet.Append(dataValidations2);
                            }
                            else
                            {
                                dataValidations1.Count += 1U;
                                dataValidations1.Append(dataValidation3);
                            }

                            dataValidation3 = null;

                            options = "On,Off";
                            DataValidation dataValidation4 = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "D2:D1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };

                            dataValidations1 = worksheetPart.Worksheet.GetFirstChild<DataValidations>();
                            // As on Inputs, the container already exists here, so this branch is
                            // always taken.
                            if (dataValidations1 != null)
                            {
                                dataValidations1.Count += 1U;
                                dataValidations1.Append(dataValidation4);
                            }

                            dataValidation4 = null;

                            // CreateColumns receives the same number as sheetId in each branch.
                            worksheetPart.Worksheet.InsertAt(CreateColumns(2), 0);
                        }
                        else if(sheetId == 3)
                        {
                            // SFPs gets no dropdowns, only its column layout.
                            worksheetPart.Worksheet.InsertAt(CreateColumns(3), 0);
                        }
                        else if (sheetId == 4)
                        {
                            // These are the speed choices for Board Config column B.
                            options = "10 GbE, 25 GbE";
                            DataValidation dataValidation5 = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "B2:B1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };

                            DataValidations dataValidations1 = worksheetPart.Worksheet.GetFirstChild<DataValidations>();

                            if (dataValidations1 == null)
                            {
                                DataValidations dataValidations2 = new DataValidations();
                                dataValidations2.Append(dataValidation5);
                                dataValidations2.Count = 1U;
                                worksheetPart.Worksheet.Append(dataValidations2);
                            }
                            else
                            {
                                dataValidations1.Count += 1U;
                                dataValidations1.Append(dataValidation5);
                            }

                            dataValidation5 = null;

                            // These texts must match exactly the strings compared in the
                            // SfpStreamModeFormat and per-cell IF formulas.
                            options = "2 in / 1 out, 4 in / 2 out, 8 in / 4 out";
                            DataValidation dataValidation6 = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "C2:C1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };

                            dataValidations1 = worksheetPart.Worksheet.GetFirstChild<DataValidations>();

                            if (dataValidations1 == null)
                            {
                                DataValidations dataValidations2 = new DataValidations();
                                dataValidations2.Append(dataValidation6);
                                dataValidations2.Count = 1U;
                                worksheetPart.Worksheet.Append(dataValidations2);
                            }
                            else
                            {
                                dataValidations1.Count += 1U;
                                dataValidations1.Append(dataValidation6);
                            }

                            dataValidation6 = null;

                            // These values drive the colour rules, which compare against exactly
                            // these strings.
                            options = "SDI, IP, Media Port, None";
                            DataValidation dataValidation7 = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "D2:D1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };

                            dataValidations1 = worksheetPart.Worksheet.GetFirstChild<DataValidations>();

                            if (dataValidations1 == null)
                            {
                                DataValidations dataValidations2 = new DataValidations();
                                dataValidations2.Append(dataValidation7);
                                dataValidations2.Count = 1U;
                                worksheetPart.Worksheet.Append(dataValidations2);
                            }
                            else
                            {
                                dataValidations1.Count += 1U;
                                dataValidations1.Append(dataValidation7);
                            }

                            dataValidation7 = null;

                            // The column layout for Board Config goes in at position 0, ahead of
                            // sheetData, as on the other sheets.
                            worksheetPart.Worksheet.InsertAt(CreateColumns(4), 0);
                        }
                        // Constructing header
                        Row row = new Row();
                        // The header uses style index 2 and data cells use style 1. Both indexes
                        // must exist in the stylesheet from CreateStyleSheet.
                        row.Height = 35;
                        // Excel applies Height only when CustomHeight is set; otherwise it sizes
                        // the row itself.
                        row.CustomHeight = true;
                        // columns keeps the header names only for their count, which bounds the
                        // cell loop for every data row.
                        List<String> columns = new List<string>();
                        foreach (System.Data.DataColumn column in table.Columns)
                        {
                            columns.Add(column.ColumnName);

                            Cell cell = new Cell();
                            cell.DataType = CellValues.String;
                            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(column.ColumnName);
                            cell.StyleIndex = 2;
                            row.AppendChild(cell);
                        }


                        // Add header row
                        sheetData.AppendChild(row);

                        // Adding other data in datatable
                        int testVal = 0;
                        // boardNumber, boardNumberRelative and boardNumberRelative2 are the three
                        // candidate SFP numbers, one per stream mode. testVal is the zero-based
                        // board of the current row.
                        int boardNumber = 1;
                        int boardNumberRelative = 1;
                        int boardNumberRelative2 = 1;
                        // i is the input, output, SFP or board that column 0 numbers i + 1, and
                        // rowIndex is the next table row. One skipped while the table was filled
                        // has no row, but still steps the counters and the board below.
                        int rowIndex = 0;
                        // The loop ends once every table row has been written, not after a fixed
                        // number of i values.
                        for (int i = 0; rowIndex < table.Rows.Count; i++)
                        {
                            Row r = new Row();

                            // These counters feed the SFP formula for column index 4 only. On
                            // Inputs, boardNumber steps every 2 rows and boardNumberRelative2
                            // steps by 2 every 4 rows. Both restart when a new board begins.
                            if(table.TableName.CompareTo("Inputs") == 0)
                            {
                                if (i != 0)
                                {
                                    if (i % 2 == 0)
                                    {
                                        boardNumber += 1;
                                    }
                                    if (i % 4 == 0)
                                    {
                                        boardNumberRelative2 += 2;
                                    }
                                    // boardNumberRelative is set back to 1 on every row and never
                                    // increases.
                                    boardNumberRelative = 1;
                                }
                            }
                            else if (table.TableName.CompareTo("Outputs") == 0)
                            {
                                // On Outputs, every row moves boardNumber on by one, and
                                // boardNumberRelative2 steps by 2 every second row.
                                if (i != 0)
                                {
                                    //board number is 1 more than previous
                                    boardNumber += 1;
                                    if (i % 2 == 0)
                                    {
                                        boardNumberRelative2 += 2;
                                    }
                                    boardNumberRelative = 1;
                                }
                            }
                            // This runs after the per-row increments so that a board boundary
                            // overrides them. The first row of each board restarts at 1, and
                            // testVal advances to that board's Board Config row.
                            if (table.TableName.CompareTo("Inputs") == 0)
                            {
                                // If numInputsPer8x4Board is 8, i = 8 starts board 2. testVal
                                // becomes 1, so that input's formulas read row 3 of Board Config.
                                if (i != 0 && (i % numInputsPer8x4Board) == 0)
                                {
                                    testVal += 1;
                                    boardNumber = 1;
                                    boardNumberRelative2 = 1;
                                    boardNumberRelative = 1;
                                }
                            }
                            else if (table.TableName.CompareTo("Outputs") == 0)
                            {
                                if (i != 0 && (i % numOutputsPer8x4Board) == 0)
                                {
                                    testVal += 1;
                                    boardNumber = 1;
                                    boardNumberRelative2 = 1;
                                    boardNumberRelative = 1;
                                }
                            }
                            else if (table.TableName.CompareTo("SFPs") == 0)
                            {
                                // On SFPs only testVal moves, because the SFP status formula is
                                // computed from i directly.
                                if (i != 0 && (i % numSFPsPer8x4Board) == 0)
                                {
                                    testVal += 1;
                                }
                            }
                            // Column 0 holds i + 1 as text from Rows.Add, so a mismatch means
                            // entry i was skipped. continue leaves rowIndex unchanged, and the
                            // next i is checked against the same table row.
                            if (table.Rows[rowIndex][0].ToString() != (i + 1).ToString()) continue;

                            // Cells are written without cell references, so they fill columns A,
                            // B, C and onward in order.
                            for (int j = 0; j < columns.Count; j++)
                            {
                                

                                Cell cell = new Cell();

                                #pragma warning disable DE0007
                                // These zero-based indexes must line up with the columns built
                                // from ConfigFileInputHeadersV3. Cells at these indexes are typed
                                // as numbers. Everything else is written as text, even when the
                                // DataTable holds an int.
                                if (table.TableName.CompareTo("Inputs") == 0 &&
                                    (j == 0 || j == 1 || j == 2 || j == 4 || j == 6 || j == 8 || j == 11 || j == 14 || j == 16 || j == 19 || j == 22 || j == 24 || j == 27)
                                   )
                                    #pragma warning restore DE0007
                                {
                                    // For Inputs the numeric columns are index, board, position,
                                    // SFP number, the three payload types and the six UDP ports.
                                    cell.DataType = CellValues.Number;
                                }
                                #pragma warning disable DE0007
                                else if (table.TableName.CompareTo("Outputs") == 0 &&
                                         (j == 0 || j == 1 || j == 2 || j == 4 || j == 6 || j == 8 || j == 10 || j == 12 || j == 14 || j == 16 || j == 18 || j == 20 || j == 22)
                                        )
                                    #pragma warning restore DE0007
                                {
                                    // For Outputs they are index, board, position, SFP number, the
                                    // three payload types and the six UDP ports. Their indexes sit
                                    // further left because Outputs has no IGMP columns.
                                    cell.DataType = CellValues.Number;
                                }
                                #pragma warning disable DE0007
                                else if (table.TableName.CompareTo("SFPs") == 0 &&
                                         (j == 0 || j == 1 || j == 2)
                                        )
                                    #pragma warning restore DE0007
                                {
                                    // On SFPs only index, board and position are numbers; the
                                    // addresses stay text.
                                    cell.DataType = CellValues.Number;
                                }
                                #pragma warning disable DE0007
                                else if (table.TableName.CompareTo("Board Config") == 0 &&
                                         (j == 0)
                                        )
                                    #pragma warning restore DE0007
                                {
                                    // In Board Config only the board number is numeric.
                                    cell.DataType = CellValues.Number;
                                }
                                else
                                {
                                    cell.DataType = CellValues.String;
                                }

                                // The cached value is written next to any formula. A reader that
                                // does not recalculate shows this value instead of the formula
                                // result.
                                cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(table.Rows[rowIndex][j].ToString());
                                
                                // fx starts empty and gets text only for the status and SFP-number
                                // columns.
                                CellFormula fx = new CellFormula();
                                if (table.TableName.CompareTo("Inputs") == 0)
                                {
                                    if(j == 29)
                                    {
                                        // testVal is the zero-based board of this row and Board
                                        // Config starts at row 2, so board 1 reads D2. This cell's
                                        // displayed value becomes the board status that the $AD
                                        // colour rules test.
                                        fx.Text = "'Board Config'!D" + (testVal + 2);
                                    } else if(j == 4)
                                    {
                                        // The SFP-number cell becomes a formula that follows the
                                        // board's stream mode in Board Config column C. In 8 in /
                                        // 4 out every input shows boardNumberRelative (1). In 4 in
                                        // / 2 out it shows boardNumberRelative2
                                        // (1,1,1,1,3,3,3,3…). In 2 in / 1 out it shows boardNumber
                                        // (1,1,2,2,3,3…). Any other text in column C leaves the IF
                                        // with no else branch, so the result is FALSE.
                                        fx.Text = "IF('Board Config'!C" + (testVal + 2) + " = \"8 in / 4 out\"," + boardNumberRelative + ",IF('Board Config'!C" + (testVal + 2) + " = \"4 in / 2 out\"," + boardNumberRelative2 + ",IF('Board Config'!C" + (testVal + 2) + " = \"2 in / 1 out\"," + boardNumber + ")))";
                                    }
                                }
                                else if (table.TableName.CompareTo("Outputs") == 0)
                                {
                                    if (j == 23)
                                    {
                                        // The output status at column X, index 23, uses the same
                                        // Board Config lookup as the input status.
                                        fx.Text = "'Board Config'!D" + (testVal + 2);
                                    }
                                    else if (j == 4)
                                    {
                                        // The same mode-dependent SFP formula as on Inputs, but
                                        // with the Outputs counters. boardNumber counts 1,2,3… per
                                        // output and boardNumberRelative2 counts 1,1,3,3,5,5….
                                        fx.Text = "IF('Board Config'!C" + (testVal + 2) + " = \"8 in / 4 out\"," + boardNumberRelative + ",IF('Board Config'!C" + (testVal + 2) + " = \"4 in / 2 out\"," + boardNumberRelative2 + ",IF('Board Config'!C" + (testVal + 2) + " = \"2 in / 1 out\"," + boardNumber + ")))";
                                    }
                                }
                                else if (table.TableName.CompareTo("SFPs") == 0)
                                {
                                    if (j == 9)
                                    {
                                        // SFP rows look up their board directly from the SFP
                                        // index. With numSFPsPer8x4Board = 4, SFPs 0–3 read D2 and
                                        // SFPs 4–7 read D3.
                                        fx.Text = "'Board Config'!D" + (i / numSFPsPer8x4Board + 2);
                                    }
                                }

                                cell.StyleIndex = 1;
                                // The formula element has to come before the value inside a cell.
                                // An fx with no text is still inserted for cells that carry no
                                // formula.
                                cell.InsertBefore(fx, cell.CellValue);

                                r.AppendChild(cell);
                            }
                            // Rows carry no row index either, so the n-th written row lands on
                            // sheet row n + 1, below the header. A skipped entry therefore moves
                            // later rows up, while the fixed-row SFP grey rules expect one row per
                            // SFP.
                            sheetData.AppendChild(r);
                            // rowIndex advances only after a matching row has been written.
                            rowIndex++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while writing, such as the file being held open by another program,
                // is logged and reported through success = false instead of being thrown.
                LogManager.LogDebug("Unable to create temporary IPConfig file.  Please make sure that this file is not open in another application." + ex.ToString()); success = false;
            }
        }
    }
}
