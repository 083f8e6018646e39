/*
 * Exports the video IP configuration as an Excel workbook in two stages. First it fills one
 * DataTable per sheet from the channel lists in ListOfIPLists, the per-board SFPSpeed, SFPMode and
 * SFPVideoInputStreamFormat arrays and BoardStatuses, and numbers each row by channel, board and
 * position on the board. Then it writes each table to a worksheet with the Open XML SDK. It adds
 * defined names that point into the Board Config sheet, conditional fill colours, drop-down lists,
 * column widths, and formulas that tie the status and SFP columns of the other sheets to Board
 * Config. The board-boundary test and the column order of the header arrays are used in both
 * stages and must stay in step. Failures are logged and recorded by clearing the success field.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using LogNut;
using Microsoft.Win32;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using MMS_Master.ViewModels.EngSetup.ModIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;


namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
	{
        #region ExportToFile

        /// <summary>
        /// ExportToFile, which creates an IP config file of the configuration of the Media Port and Ethernet Port Modules.
        /// </summary> 
        private void ExportToFile()
        {
            // This DataSet collects one DataTable per worksheet. The order in which tables are
            // added decides the sheet order and the sheetId-based formatting.
            DataSet resultsSet = new DataSet("IP Configuration");

            #region Create InputDataTable ID = ();

            // The table name is also the sheet name, and the writing stage compares it as a string
            // many times. Renaming it means changing every TableName.CompareTo("Inputs") test as
            // well.
            DataTable configInputs = new DataTable("Inputs");

            // Column names come from the header arrays and become the header row text in the
            // worksheet.
            for (int i = 0; i < ConfigFileInputHeadersV4.Count(); i++)
            {
                // Columns.Add with only a name creates a string column, so spreadsheet cell types
                // are not taken from the column types. They are chosen by column index when the
                // cells are written.
                configInputs.Columns.Add(ConfigFileInputHeadersV4[i]);
            }
            // cntBrd is the one-based board number. It is written into column 1 and used as
            // BoardStatuses[cntBrd - 1], so BoardStatuses needs an entry for every board this loop
            // reaches.
            int cntBrd = 1;
            // numInputsPerBoard is the divisor for the position-on-board column. If
            // numInputsPer16x8Board were 16, channel index 17 would give (17 % 16) + 1 = 2, the
            // second input of the second board.
            int numInputsPerBoard = numInputsPer16x8Board;

            // Entries of lists 2 and 4 are read at the same index i as list 0, so those lists must
            // be at least as long as list 0. The ?. operators guard only against null entries, not
            // against a shorter list.
            for (int i = 0; i < ListOfIPLists[0].Count; i++)
            { //inputs
                // The board counter advances when the channel index crosses a board boundary.
                // Below NumberOfVideoIOInput16x8 the boundary falls every
                // numInputsPer16x8Board channels; after that it falls every
                // numInputsPer8x4Board channels. i is the absolute channel index, so i = 0
                // never advances. It advances on a channel skipped below too, so the boards
                // after it keep their numbers.
                if ((i != 0 && i < ResourceModel.NumberOfVideoIOInput16x8 && i % numInputsPer16x8Board == 0) ||
                    (i >= ResourceModel.NumberOfVideoIOInput16x8 && i % numInputsPer8x4Board == 0))
                {
                    // The increment happens before the row is built, so the channel that sits
                    // exactly on a boundary index is numbered on the new board.
                    cntBrd++;
                    // Once past the 16x8 boards, positions on each board are counted with the
                    // 8x4 board size.
                    if (cntBrd > ResourceModel.NumberOf16x8Boards)
                    {
                        // Once switched, numInputsPerBoard is not set back for the rest of the
                        // inputs loop.
                        numInputsPerBoard = numInputsPer8x4Board;
                    }
                }
            
                // A channel is written only when its video, audio and metadata entries are all
                // populated. Skipped channels leave gaps in the channel numbers, because the
                // number comes from i.
                if (ListOfIPLists[0][i]?.IsST20227Enabled != null && ListOfIPLists[0][i]?.SFPIndex != null &&
                    
                    ListOfIPLists[0][i]?.Mode != null && ListOfIPLists[0][i]?.PayloadType != null &&
                    ListOfIPLists[0][i]?.IPAddressPrimary != null && ListOfIPLists[0][i]?.UDPPortPrimary != null &&
                    ListOfIPLists[0][i]?.IGMPv3SSMPrimary != null && ListOfIPLists[0][i]?.IPAddressSecondary != null &&
                    ListOfIPLists[0][i]?.UDPPortSecondary != null && ListOfIPLists[0][i]?.IGMPv3SSMSecondary != null &&

                    ListOfIPLists[2][i]?.Mode != null && ListOfIPLists[2][i]?.PayloadType != null &&
                    ListOfIPLists[2][i]?.IPAddressPrimary != null && ListOfIPLists[2][i]?.UDPPortPrimary != null &&
                    ListOfIPLists[2][i]?.IGMPv3SSMPrimary != null && ListOfIPLists[2][i]?.IPAddressSecondary != null &&
                    ListOfIPLists[2][i]?.UDPPortSecondary != null && ListOfIPLists[2][i]?.IGMPv3SSMSecondary != null &&

                    ListOfIPLists[4][i]?.Mode != null && ListOfIPLists[4][i]?.PayloadType != null &&
                    ListOfIPLists[4][i]?.IPAddressPrimary != null && ListOfIPLists[4][i]?.UDPPortPrimary != null &&
                    ListOfIPLists[4][i]?.IGMPv3SSMPrimary != null && ListOfIPLists[4][i]?.IPAddressSecondary != null &&
                    ListOfIPLists[4][i]?.UDPPortSecondary != null && ListOfIPLists[4][i]?.IGMPv3SSMSecondary != null)
                {
                    // Rows.Add is positional, so the values must follow the order of
                    // ConfigFileInputHeadersV4 exactly.
                    configInputs.Rows.Add(
                         (i + 1).ToString()
                        , cntBrd
                        , ((i % numInputsPerBoard) + 1).ToString()
                        , Convert20227BoolToString(ListOfIPLists[0][i].IsST20227Enabled),
                        ListOfIPLists[0][i].SFPIndex + 1
                        , ListOfIPLists[0][i].Mode
                        , ListOfIPLists[0][i].PayloadType
                        , ListOfIPLists[0][i].IPAddressPrimary
                        , ListOfIPLists[0][i].UDPPortPrimary
                        , ListOfIPLists[0][i].IGMPv3SSMPrimary
                        , ListOfIPLists[0][i].IPAddressSecondary
                        , ListOfIPLists[0][i].UDPPortSecondary
                        , ListOfIPLists[0][i].IGMPv3SSMSecondary

                        //audio inputs
                        , GetAudioBitDepthTimeInterval(ListOfIPLists[2][i].Mode)
                        , GetAudioChannel(ListOfIPLists[2][i].Mode)
                        , ListOfIPLists[2][i].PayloadType
                        , ListOfIPLists[2][i].IPAddressPrimary
                        , ListOfIPLists[2][i].UDPPortPrimary
                        , ListOfIPLists[2][i].IGMPv3SSMPrimary
                        , ListOfIPLists[2][i].IPAddressSecondary
                        , ListOfIPLists[2][i].UDPPortSecondary
                        , ListOfIPLists[2][i].IGMPv3SSMSecondary
                        //Meta inputs
                        , ListOfIPLists[4][i].Mode
                        , ListOfIPLists[4][i].PayloadType
                        , ListOfIPLists[4][i].IPAddressPrimary
                        , ListOfIPLists[4][i].UDPPortPrimary
                        , ListOfIPLists[4][i].IGMPv3SSMPrimary
                        , ListOfIPLists[4][i].IPAddressSecondary
                        , ListOfIPLists[4][i].UDPPortSecondary
                        , ListOfIPLists[4][i].IGMPv3SSMSecondary

                        // Status and Error Message
                        , BoardStatuses[cntBrd - 1], ""
                        );
                }
            }

            // This table is added first, and the writing stage treats it as sheetId 1 when it adds
            // drop-downs and column widths.
            resultsSet.Tables.Add(configInputs);

            #endregion

            #region Create OutputDataTable OD = ();

            // Insert all channels outputs into DataTable
            DataTable configOutputs = new DataTable("Outputs");

            // Rows.Add below supplies 26 values in the order of ConfigFileOutputHeadersV4.
            // DataRowCollection.Add throws if it gets more values than there are columns and
            // leaves any extra columns at their default.
            for (int i = 0; i < ConfigFileOutputHeadersV4.Count(); i++)
            {
                configOutputs.Columns.Add(ConfigFileOutputHeadersV4[i]);
            }
            // cntBrd is reset to board 1 because the inputs loop left it at the last input board.
            cntBrd = 1;
            // The size starts again at the 16x8 value. The Stream 2 section reassigns it for the
            // same reason.
            int numOutputsPerBoard = numOutputsPer16x8Board;

            // Lists 3 and 5 supply the audio and metadata columns at the same index i as the video
            // output in list 1, so they must be at least as long as list 1.
            for (int i = 0; i < ListOfIPLists[1].Count; i++)
            {
                // Outputs use the same boundary rule as inputs, with the output counts.
                if ((i != 0 && i < ResourceModel.NumberOfVideoIOOutput16x8 && i % numOutputsPer16x8Board == 0) ||
                    (i >= ResourceModel.NumberOfVideoIOOutput16x8 && i % numOutputsPer8x4Board == 0))
                {
                    cntBrd++;
                    // Board numbering keeps counting past NumberOf16x8Boards; only the per-board
                    // size used for the position column changes.
                    if (cntBrd > ResourceModel.NumberOf16x8Boards)
                    {
                        numOutputsPerBoard = numOutputsPer8x4Board;
                    }
                }
                //outputs
                if (ListOfIPLists[1][i]?.IsST20227Enabled != null && ListOfIPLists[1][i]?.SFPIndex != null &&

                    ListOfIPLists[1][i]?.Mode != null && ListOfIPLists[1][i]?.PayloadType != null &&
                    ListOfIPLists[1][i]?.IPAddressPrimary != null && ListOfIPLists[1][i]?.UDPPortPrimary != null &&
                    ListOfIPLists[1][i]?.IPAddressSecondary != null && ListOfIPLists[1][i]?.UDPPortSecondary != null &&

                    ListOfIPLists[3][i]?.Mode != null && ListOfIPLists[3][i]?.PayloadType != null &&
                    ListOfIPLists[3][i]?.IPAddressPrimary != null && ListOfIPLists[3][i]?.UDPPortPrimary != null &&
                    ListOfIPLists[3][i]?.IPAddressSecondary != null && ListOfIPLists[3][i]?.UDPPortSecondary != null &&
                    
                    ListOfIPLists[5][i]?.Mode != null && ListOfIPLists[5][i]?.PayloadType != null &&
                    ListOfIPLists[5][i]?.IPAddressPrimary != null && ListOfIPLists[5][i]?.UDPPortPrimary != null &&
                    ListOfIPLists[5][i]?.IPAddressSecondary != null && ListOfIPLists[5][i]?.UDPPortSecondary != null)
                {

                    // These values must follow the order of ConfigFileOutputHeadersV4.
                    configOutputs.Rows.Add(
                         (i + 1).ToString(),
                         cntBrd,
                         ((i % numOutputsPerBoard) + 1).ToString(),
                        Convert20227BoolToString(ListOfIPLists[1][i].IsST20227Enabled),
                        ListOfIPLists[1][i].SFPIndex + 1  //convert from zero based DGM to 1 based Spx
                        , ListOfIPLists[1][i].Mode
                        , ListOfIPLists[1][i].PayloadType
                        , ListOfIPLists[1][i].IPAddressPrimary
                        , ListOfIPLists[1][i].UDPPortPrimary
                        , ListOfIPLists[1][i].IPAddressSecondary
                        , ListOfIPLists[1][i].UDPPortSecondary
                        //audio outputs
                        , GetAudioBitDepthTimeInterval(ListOfIPLists[3][i].Mode)
                        , GetAudioChannel(ListOfIPLists[3][i].Mode)
                        , ListOfIPLists[3][i].PayloadType
                        , ListOfIPLists[3][i].IPAddressPrimary
                        , ListOfIPLists[3][i].UDPPortPrimary
                        , ListOfIPLists[3][i].IPAddressSecondary
                        , ListOfIPLists[3][i].UDPPortSecondary
                        //Meta outputs
                        , ListOfIPLists[5][i].Mode
                        , ListOfIPLists[5][i].PayloadType
                        , ListOfIPLists[5][i].IPAddressPrimary
                        , ListOfIPLists[5][i].UDPPortPrimary
                        , ListOfIPLists[5][i].IPAddressSecondary
                        , ListOfIPLists[5][i].UDPPortSecondary

                        // Status and Error Message
                        , BoardStatuses[cntBrd - 1], ""
                        );
                }

            }

            // This is the second table, which the writing stage treats as sheetId 2.
            resultsSet.Tables.Add(configOutputs);

            #endregion

            #region Create Output2DataTable OD Stream 2= ();

            // Insert all channels outputs into DataTable
            DataTable configOutputs2 = new DataTable("Video Outputs Stream 2");

            // The Stream 2 headers are a separate array. Rows.Add below supplies 13 values, and
            // the last two are the status and an empty message.
            for (int i = 0; i < ConfigFileOutputStream2HeadersV1.Count(); i++)
            {
                configOutputs2.Columns.Add(ConfigFileOutputStream2HeadersV1[i]);
            }
            // Both counters must be reset here. The outputs loop may have left numOutputsPerBoard
            // at the 8x4 size, and that would number positions on the first 16x8 board with the
            // wrong divisor.
            cntBrd = 1;
            numOutputsPerBoard = numOutputsPer16x8Board;

            // Stream 2 has no list of its own. It walks the video output list again and reads each
            // entry's Stream2 member, so channel and board numbers line up with the Outputs sheet.
            for (int i = 0; i < ListOfIPLists[1].Count; i++)
            {
                if ((i != 0 && i < ResourceModel.NumberOfVideoIOOutput16x8 && i % numOutputsPer16x8Board == 0) ||
                    (i >= ResourceModel.NumberOfVideoIOOutput16x8 && i % numOutputsPer8x4Board == 0))
                {
                    cntBrd++;
                    if (cntBrd > ResourceModel.NumberOf16x8Boards)
                    {
                        numOutputsPerBoard = numOutputsPer8x4Board;
                    }
                }
                //outputs
                if (ListOfIPLists[1][i]?.Stream2.IsST20227Enabled != null && ListOfIPLists[1][i]?.Stream2.SFPIndex != null &&

                    ListOfIPLists[1][i]?.Stream2.Mode != null && ListOfIPLists[1][i]?.Stream2.PayloadType != null &&
                    ListOfIPLists[1][i]?.Stream2.IPAddressPrimary != null && ListOfIPLists[1][i]?.Stream2.UDPPortPrimary != null &&
                    ListOfIPLists[1][i]?.Stream2.IPAddressSecondary != null && ListOfIPLists[1][i]?.Stream2.UDPPortSecondary != null)
                {

                    // The mode column goes through GetVideoOutputStream2Mode. The Outputs sheet
                    // instead writes the video Mode value as it stands.
                    configOutputs2.Rows.Add(
                         (i + 1).ToString(),
                         cntBrd,
                         ((i % numOutputsPerBoard) + 1).ToString(),
                        Convert20227BoolToString(ListOfIPLists[1][i].Stream2.IsST20227Enabled),
                        ListOfIPLists[1][i].Stream2.SFPIndex + 1  //convert from zero based DGM to 1 based Spx
                        , GetVideoOutputStream2Mode(ListOfIPLists[1][i].Stream2.Mode)
                        , ListOfIPLists[1][i].Stream2.PayloadType
                        , ListOfIPLists[1][i].Stream2.IPAddressPrimary
                        , ListOfIPLists[1][i].Stream2.UDPPortPrimary
                        , ListOfIPLists[1][i].Stream2.IPAddressSecondary
                        , ListOfIPLists[1][i].Stream2.UDPPortSecondary
                        

                        // Status and Error Message
                        , BoardStatuses[cntBrd - 1], ""
                        );
                }
            }

            // This is the third table, which the writing stage treats as sheetId 3.
            resultsSet.Tables.Add(configOutputs2);

            #endregion

            #region Create InputDataTable ID = ();

            // Insert SFPs into DataTable
            DataTable ConfigSFPs = new DataTable("SFPs");

            for (int i = 0; i < ConfigFileSFPHeaders.Count(); i++)
            {
                // The SFPs row below has 11 values: number, board, position, six address fields,
                // status and message.
                ConfigSFPs.Columns.Add(ConfigFileSFPHeaders[i]);
            }
            cntBrd = 1;
            // The SFP loop keeps its own per-board size. Like the channel loops, it starts at
            // board 1 with the 16x8 value.
            int numSFPsPerBoard = numSFPsPer16x8Board;

            // ListOfIPLists[6] holds the SFP network settings: address, subnet mask and gateway
            // for the primary and secondary paths.
            for (int i = 0; i < ListOfIPLists[6].Count; i++)
            {
                // The boundary uses the SFP counts, NumberOfVideoIOSFP16x8 and
                // numSFPsPer16x8Board, instead of the channel counts.
                if ((i != 0 && i < ResourceModel.NumberOfVideoIOSFP16x8 && i % numSFPsPer16x8Board == 0) ||
                    (i >= ResourceModel.NumberOfVideoIOSFP16x8 && i % numSFPsPer8x4Board == 0))
                {
                    cntBrd++;
                    if (cntBrd > ResourceModel.NumberOf16x8Boards)
                    {
                        numSFPsPerBoard = numSFPsPer8x4Board;
                    }
                }
                // SFPs
                if (ListOfIPLists[6][i]?.IPAddressPrimary != null && ListOfIPLists[6][i]?.SubnetMaskPrimary != null &&
                    ListOfIPLists[6][i]?.GatewayPrimary != null && ListOfIPLists[6][i]?.IPAddressSecondary != null &&
                    ListOfIPLists[6][i]?.SubnetMaskSecondary != null && ListOfIPLists[6][i]?.GatewaySecondary != null)
                {

                    // Only the address fields of the SFP entry are checked. The status comes from
                    // BoardStatuses for the board that the index falls on.
                    ConfigSFPs.Rows.Add(
                        (i + 1).ToString()
                        , cntBrd
                        , ((i % numSFPsPerBoard) + 1).ToString()
                        , ListOfIPLists[6][i].IPAddressPrimary
                        , ListOfIPLists[6][i].SubnetMaskPrimary
                        , ListOfIPLists[6][i].GatewayPrimary
                        , ListOfIPLists[6][i].IPAddressSecondary
                        , ListOfIPLists[6][i].SubnetMaskSecondary
                        , ListOfIPLists[6][i].GatewaySecondary

                        // Status and Error Message
                        , BoardStatuses[cntBrd - 1], ""
                        );

                }
            }

            // This is the fourth table, which the writing stage treats as sheetId 4.
            resultsSet.Tables.Add(ConfigSFPs);

            #endregion

            #region Create InputDataTable Board Config = ();

            // Insert board configuration into DataTable
            DataTable ConfigSFPBDConfig = new DataTable("Board Config");

            for (int i = 0; i < ConfigFileSFPBoardConfigHeadersV2.Count(); i++)
            {
                // Board Config gets six values per row below. Board n is sheet row n + 1, and the
                // defined names and every cross-sheet formula rely on that.
                ConfigSFPBDConfig.Columns.Add(ConfigFileSFPBoardConfigHeadersV2[i]);
            }

            // One row is written per board, limited by the shorter of SFPSpeed and SFPMode.
            for (int i = 0; i < SFPSpeed.Length && i < SFPMode.Length; i++)
            {
                // JPEG-XS boards have no convert mode, so column C gets strNA and the stream
                // format is written instead. Other boards get the reverse.
                if (IsJPEGXSBoard(i) == true)
                {
                    // Substring(1, Length - 2) drops the first and last characters, so a
                    // 7-character SFPSpeed entry keeps characters 1 to 5. A null entry or one
                    // shorter than two characters throws here. This part runs before the try
                    // block, so such an exception does not reach the handler at its end.
                    // SFPVideoInputStreamFormat must also have an entry at index i.
                    ConfigSFPBDConfig.Rows.Add(
                        (i + 1).ToString()
                        , SFPSpeed[i].Substring(1, SFPSpeed[i].Length - 2)
                        , strNA
                        , SFPVideoInputStreamFormat[i]
                        , BoardStatuses[i]
                        , ""
                        );
                }
                else
                {
                    // For other boards the mode is stripped the same way and lands in column C.
                    // The SfpStreamModeFormat names and the per-mode SFP formulas read that cell.
                    ConfigSFPBDConfig.Rows.Add(
                        (i + 1).ToString()
                        , SFPSpeed[i].Substring(1, SFPSpeed[i].Length - 2)
                        , SFPMode[i].Substring(1, SFPMode[i].Length - 2)
                        , strNA
                        , BoardStatuses[i]
                        , ""
                        );
                }
            }  // end for loop

            // This is the fifth and last table, which the writing stage treats as sheetId 5.
            resultsSet.Tables.Add(ConfigSFPBDConfig);

            #endregion

            #region Create Excel Workbook with Named Worksheets

            // The export is always written to this fixed file and overwrites it.
            // SpreadsheetDocument.Create throws if the file is open elsewhere, and the catch below
            // handles that.
            string filePath = @"C:\MMSTemp\IPConfig.xlsx";

            // attempt to create files and directories if they don't exist
            if (!Directory.Exists(MMSTempPath))
            {
                // A failed directory creation is logged and flagged, but the export still
                // continues. The Create call then fails and is caught as well.
                try
                {
                    // CreateDirectory also creates any missing parent folders, and it does nothing
                    // if the folder already exists.
                    Directory.CreateDirectory(MMSTempPath);
                }
                catch (Exception e)
                {
                    LogManager.LogDebug("Unable To Create Directory MMSTemp " + e);
                    // Nothing in this method sets success back to true, so once it is false it
                    // stays false for the rest of the export.
                    success = false;
                }
            }


            // A failure anywhere below jumps to the catch at the end, so the sheets after the
            // failing step are not written.
            try
            {
                // Disposing the document at the end of the using block saves the package, so the
                // file is complete only once the block exits.
                using (SpreadsheetDocument document = SpreadsheetDocument.Create(filePath, SpreadsheetDocumentType.Workbook))
                {
                    // The workbook part, the Workbook and its Sheets element are created once,
                    // before the table loop. The loop looks up Sheets with GetFirstChild.
                    WorkbookPart workbookpart = document.AddWorkbookPart();
                    document.WorkbookPart.Workbook = new Workbook();
                    document.WorkbookPart.Workbook.Sheets = new Sheets();
                    // sheetId stays 1 for the first table, because the Max branch below is skipped
                    // while Sheets is still empty.
                    uint sheetId = 1;
                    // Names defined at workbook level need no sheet prefix, so the conditional
                    // formulas on the SFPs sheet can use them directly.
                    DocumentFormat.OpenXml.Spreadsheet.DefinedNames definedNames1 = new DocumentFormat.OpenXml.Spreadsheet.DefinedNames();
                    // Each defined name SfpStreamModeFormatN points at Board Config column C, row
                    // N + 1, because row 1 is the header. Only 14 names exist. A board number
                    // above 14 in the SFP highlighting formulas refers to a name that is not
                    // defined.
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName1 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat1" };
                    definedName1.Text = "'Board Config'!$C$2";
                    definedNames1.Append(definedName1);
                    // The remaining names repeat this pattern, each one row further down:
                    // SfpStreamModeFormat2 is C3, and so on up to SfpStreamModeFormat14 at C15.
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName2 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat2" };
                    definedName2.Text = "'Board Config'!$C$3";
                    definedNames1.Append(definedName2);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName3 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat3" };
                    definedName3.Text = "'Board Config'!$C$4";
                    definedNames1.Append(definedName3);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName4 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat4" };
                    definedName4.Text = "'Board Config'!$C$5";
                    definedNames1.Append(definedName4);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName5 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat5" };
                    definedName5.Text = "'Board Config'!$C$6";
                    definedNames1.Append(definedName5);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName6 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat6" };
                    definedName6.Text = "'Board Config'!$C$7";
                    definedNames1.Append(definedName6);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName7 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat7" };
                    definedName7.Text = "'Board Config'!$C$8";
                    definedNames1.Append(definedName7);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName8 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat8" };
                    definedName8.Text = "'Board Config'!$C$9";
                    definedNames1.Append(definedName8);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName9 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat9" };
                    definedName9.Text = "'Board Config'!$C$10";
                    definedNames1.Append(definedName9);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName10 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat10" };
                    definedName10.Text = "'Board Config'!$C$11";
                    definedNames1.Append(definedName10);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName11 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat11" };
                    definedName11.Text = "'Board Config'!$C$12";
                    definedNames1.Append(definedName11);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName12 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat12" };
                    definedName12.Text = "'Board Config'!$C$13";
                    definedNames1.Append(definedName12);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName13 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat13" };
                    definedName13.Text = "'Board Config'!$C$14";
                    definedNames1.Append(definedName13);
                    DocumentFormat.OpenXml.Spreadsheet.DefinedName definedName14 = new DocumentFormat.OpenXml.Spreadsheet.DefinedName() { Name = "SfpStreamModeFormat14" };
                    definedName14.Text = "'Board Config'!$C$15";
                    definedNames1.Append(definedName14);

                    DocumentFormat.OpenXml.Spreadsheet.Workbook workbook = document.WorkbookPart.Workbook;

                    // A new workbook has no DefinedNames, so the assignment branch is the one
                    // taken.
                    if (workbook.DefinedNames == null)
                    {
                        workbook.DefinedNames = definedNames1;
                    }
                    else
                    {
                        workbook.Append(definedNames1);
                    }
                    // Tables are written in the order they were added to the DataSet. The sheetId
                    // branches below assume this order: Inputs = 1, Outputs = 2, Video Outputs
                    // Stream 2 = 3, SFPs = 4, Board Config = 5.
                    foreach (DataTable table in resultsSet.Tables)
                    {
                        // Each table gets its own worksheet part. The relationship id that
                        // GetIdOfPart returns for it links the Sheet entry below to this part.
                        WorksheetPart worksheetPart = workbookpart.AddNewPart<WorksheetPart>();
                        // The styles part and its stylesheet are created once, on the first sheet,
                        // and shared by all later sheets.
                        WorkbookStylesPart stylesPart = document.WorkbookPart.WorkbookStylesPart;
                        if (stylesPart == null)
                            stylesPart = document.WorkbookPart.AddNewPart<WorkbookStylesPart>();
                        if (stylesPart.Stylesheet == null)
                        {
                            // StyleIndex 1 for data cells and 2 for headers refer to cell formats
                            // defined by CreateStyleSheet.
                            stylesPart.Stylesheet = CreateStyleSheet();
                            // Save writes the new stylesheet into the styles part.
                            stylesPart.Stylesheet.Save();
                        }



                        // SheetData starts as the worksheet's only child. Conditional formatting
                        // and validations refer to cells by address, so they can be attached
                        // before any rows exist.
                        SheetData sheetData = new SheetData();
                        worksheetPart.Worksheet = new Worksheet(sheetData);
                        // auxDXF is true only on the sheet that created the DifferentialFormats
                        // collection, and only then is the collection attached to the stylesheet.
                        bool auxDXF = false;
                        DocumentFormat.OpenXml.Spreadsheet.DifferentialFormats dxfs = stylesPart.Stylesheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DifferentialFormats>();
                        // The differential formats are created on the first sheet and added to the
                        // stylesheet only then (auxDXF). Later sheets find the existing collection
                        // and append to it. FormatId values 0 to 4 refer to the first five in
                        // append order: blue zebra, grey, green, white and light grey.
                        if (dxfs == null)
                        {
                            dxfs = new DocumentFormat.OpenXml.Spreadsheet.DifferentialFormats();
                            dxfs.Count = 1;
                            auxDXF = true;
                        }
                        DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat dxf;
                        DocumentFormat.OpenXml.Spreadsheet.Fill fill;
                        DocumentFormat.OpenXml.Spreadsheet.PatternFill patternFill;
                        DocumentFormat.OpenXml.Spreadsheet.BackgroundColor bc;
                        DocumentFormat.OpenXml.Spreadsheet.Border border;

                        // DFX - Zebra Rows
                        dxf = new DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat();
                        fill = new DocumentFormat.OpenXml.Spreadsheet.Fill();
                        patternFill = new DocumentFormat.OpenXml.Spreadsheet.PatternFill();
                        bc = new DocumentFormat.OpenXml.Spreadsheet.BackgroundColor() { Rgb = new HexBinaryValue() { Value = "d1eefe" } };
                        border = new DocumentFormat.OpenXml.Spreadsheet.Border(new DocumentFormat.OpenXml.Spreadsheet.LeftBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.RightBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.TopBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.BottomBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder());

                        // The background colour goes inside a pattern fill, which goes inside the
                        // fill of the differential format. Only the fill is attached, so these
                        // rules change only the cell background.
                        patternFill.Append(bc);
                        fill.Append(patternFill);
                        dxf.Append(fill);
                        // Append order sets the index that FormatId refers to; this first format
                        // is index 0.
                        dxfs.Append(dxf);
                        // Count is set to 1 after the first format and raised once for each of the
                        // next four, so it reads 5 at the end of every sheet's pass.
                        dxfs.Count = 1;

                        // DFX - Qty 4 Inputs per Board (Gray)
                        dxf = new DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat();
                        fill = new DocumentFormat.OpenXml.Spreadsheet.Fill();
                        patternFill = new DocumentFormat.OpenXml.Spreadsheet.PatternFill();
                        bc = new DocumentFormat.OpenXml.Spreadsheet.BackgroundColor() { Rgb = new HexBinaryValue() { Value = "cfcfcf" } };
                        border = new DocumentFormat.OpenXml.Spreadsheet.Border(new DocumentFormat.OpenXml.Spreadsheet.LeftBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.RightBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.TopBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.BottomBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder());

                        patternFill.Append(bc);
                        fill.Append(patternFill);
                        dxf.Append(fill);
                        // This grey format is index 1.
                        dxfs.Append(dxf);
                        dxfs.Count++;

                        // DFX - Qty 2 Outputs per Board (Green)
                        dxf = new DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat();
                        fill = new DocumentFormat.OpenXml.Spreadsheet.Fill();
                        patternFill = new DocumentFormat.OpenXml.Spreadsheet.PatternFill();
                        bc = new DocumentFormat.OpenXml.Spreadsheet.BackgroundColor() { Rgb = new HexBinaryValue() { Value = "bee7b9" } };
                        border = new DocumentFormat.OpenXml.Spreadsheet.Border(new DocumentFormat.OpenXml.Spreadsheet.LeftBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.RightBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.TopBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.BottomBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder());

                        patternFill.Append(bc);
                        fill.Append(patternFill);
                        dxf.Append(fill);
                        // This green format is index 2.
                        dxfs.Append(dxf);
                        dxfs.Count++;

                        // Convert White
                        dxf = new DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat();
                        fill = new DocumentFormat.OpenXml.Spreadsheet.Fill();
                        patternFill = new DocumentFormat.OpenXml.Spreadsheet.PatternFill();
                        bc = new DocumentFormat.OpenXml.Spreadsheet.BackgroundColor() { Rgb = new HexBinaryValue() { Value = "ffffff" } };
                        border = new DocumentFormat.OpenXml.Spreadsheet.Border(new DocumentFormat.OpenXml.Spreadsheet.LeftBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.RightBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.TopBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.BottomBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder());

                        patternFill.Append(bc);
                        fill.Append(patternFill);
                        dxf.Append(fill);
                        // This white format is index 3.
                        dxfs.Append(dxf);
                        dxfs.Count++;

                        // DFX - Convert (Light Gray)
                        dxf = new DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat();
                        fill = new DocumentFormat.OpenXml.Spreadsheet.Fill();
                        patternFill = new DocumentFormat.OpenXml.Spreadsheet.PatternFill();
                        bc = new DocumentFormat.OpenXml.Spreadsheet.BackgroundColor() { Rgb = new HexBinaryValue() { Value = "e7e6e6" } };
                        border = new DocumentFormat.OpenXml.Spreadsheet.Border(new DocumentFormat.OpenXml.Spreadsheet.LeftBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.RightBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.TopBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.BottomBorder(new DocumentFormat.OpenXml.Spreadsheet.Color() { Auto = true }) { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin }, new DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder());

                        patternFill.Append(bc);
                        fill.Append(patternFill);
                        dxf.Append(fill);
                        // This light grey format is index 4. The SFPs convert rules use it.
                        dxfs.Append(dxf);
                        dxfs.Count++;

                        // Conditional Formatting - Zebra
                        ConditionalFormatting conditionalFormattingZebra;
                        DocumentFormat.OpenXml.Spreadsheet.Formula formulaYellow;
                        ConditionalFormattingRule conditionalFormattingRuleZebraBlue;

                        ConditionalFormatting conditionalFormattingConvert;
                        ConditionalFormattingRule ConditionalFormattingRuleConvert;
                        DocumentFormat.OpenXml.Spreadsheet.Formula FormulaConvert;

                        // "Convert" Formatting
                        if (table.TableName.CompareTo("SFPs") == 0)
                        {
                            // c starts at board 1 for each of the three loops below and is reset
                            // between them.
                            int c = 1;
                            bool oddBrd = false;
                            // This loop highlights the second SFP of each group of four on the
                            // SFPs sheet. Sheet row r holds SFP r - 1, because row 1 is the
                            // header. Here c is the board number used in the SfpStreamModeFormat
                            // name. On 16x8 boards oddBrd makes c advance only every second group,
                            // so one board spans 8 rows. Once c passes num16x8Boards, c advances
                            // every group, so one board spans 4 rows. For example, r = 3 and r = 7
                            // use board 1, and r = 11 uses board 2.
                            for (int r = 3; r <= (numberOfSFPsTotal + 1); r += 4)
                            {
                                // For r = 3 the range is A3:K3, the full data width of one SFP
                                // row, from number to message.
                                conditionalFormattingConvert = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = ("A" + r.ToString() + ":K" + r.ToString()) } };
                                FormulaConvert = new DocumentFormat.OpenXml.Spreadsheet.Formula();
                                {
                                    // The formula reads the board's stream mode through the
                                    // defined name, so changing the mode on Board Config
                                    // re-colours the SFP rows in the spreadsheet without
                                    // re-exporting.
                                    FormulaConvert.Text = "OR(SfpStreamModeFormat" + c + "=\"8 in / 4 out\", SfpStreamModeFormat" + c + "=\"4 in / 2 out\")";
                                }
                                // FormatId 4 is the fifth differential format appended below, the
                                // light grey one. Priority 1 ranks this rule above the zebra
                                // rules, which use priorities 2 to 5.
                                ConditionalFormattingRuleConvert = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = 4, Priority = 1 };
                                ConditionalFormattingRuleConvert.Append(FormulaConvert);
                                conditionalFormattingConvert.Append(ConditionalFormattingRuleConvert);
                                // Each convert rule gets its own ConditionalFormatting element.
                                // The SFPs sheet therefore ends up with one element per
                                // highlighted row, plus the zebra element added later.
                                PageMargins pageMargins = worksheetPart.Worksheet.GetFirstChild<PageMargins>();
                                if (pageMargins != null)
                                    worksheetPart.Worksheet.InsertBefore(conditionalFormattingConvert, pageMargins);
                                else
                                    worksheetPart.Worksheet.Append(conditionalFormattingConvert);

                                // Trace with num16x8Boards = 1: r = 3 uses c = 1 and sets oddBrd.
                                // r = 7 uses c = 1, then moves c to 2. r = 11 uses c = 2, and
                                // since 2 > 1, c moves to 3, so r = 15 uses board 3.
                                if (oddBrd == true || c > num16x8Boards)
                                {
                                    c++;
                                    oddBrd = false;
                                }
                                else
                                {
                                    oddBrd = true;
                                }
                            }

                            // This starts the same way as the first loop, so row r + 1 here lands
                            // on the same board as row r did there.
                            c = 1;
                            oddBrd = false;
                            // The third SFP of each group is greyed only for "8 in / 4 out". The
                            // first and fourth SFPs are handled differently: the first is never
                            // greyed, and the fourth (next loop) follows the same OR rule as the
                            // second.
                            for (int r = 4; r <= (numberOfSFPsTotal + 1); r += 4)
                            {
                                conditionalFormattingConvert = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = ("A" + r.ToString() + ":K" + r.ToString()) } };
                                FormulaConvert = new DocumentFormat.OpenXml.Spreadsheet.Formula();
                                {
                                    // Only the 8 in / 4 out mode greys this row. A board in 4 in /
                                    // 2 out leaves it in its zebra colour.
                                    FormulaConvert.Text = "SfpStreamModeFormat" + c + "=\"8 in / 4 out\"";
                                }
                                // This rule uses the same FormatId and priority as the other
                                // convert rules.
                                ConditionalFormattingRuleConvert = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = 4, Priority = 1 };
                                ConditionalFormattingRuleConvert.Append(FormulaConvert);
                                conditionalFormattingConvert.Append(ConditionalFormattingRuleConvert);
                                PageMargins pageMargins = worksheetPart.Worksheet.GetFirstChild<PageMargins>();
                                if (pageMargins != null)
                                    worksheetPart.Worksheet.InsertBefore(conditionalFormattingConvert, pageMargins);
                                else
                                    worksheetPart.Worksheet.Append(conditionalFormattingConvert);

                                if (oddBrd == true || c > num16x8Boards)
                                {
                                    c++;
                                    oddBrd = false;
                                }
                                else
                                {
                                    oddBrd = true;
                                }
                            }

                            c = 1;
                            oddBrd = false;
                            // The fourth SFP of each group uses the same OR rule as the second.
                            // The board-counting sequence must stay identical in all three loops,
                            // or the row groups and board names drift apart.
                            for (int r = 5; r <= (numberOfSFPsTotal + 1); r += 4)
                            {
                                conditionalFormattingConvert = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = ("A" + r.ToString() + ":K" + r.ToString()) } };
                                FormulaConvert = new DocumentFormat.OpenXml.Spreadsheet.Formula();
                                {
                                    // This uses the same OR test as the r = 3 loop.
                                    FormulaConvert.Text = "OR(SfpStreamModeFormat" + c + "=\"8 in / 4 out\", SfpStreamModeFormat" + c + "=\"4 in / 2 out\")";
                                }
                                ConditionalFormattingRuleConvert = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = 4, Priority = 1 };
                                ConditionalFormattingRuleConvert.Append(FormulaConvert);
                                conditionalFormattingConvert.Append(ConditionalFormattingRuleConvert);
                                PageMargins pageMargins = worksheetPart.Worksheet.GetFirstChild<PageMargins>();
                                if (pageMargins != null)
                                    worksheetPart.Worksheet.InsertBefore(conditionalFormattingConvert, pageMargins);
                                else
                                    worksheetPart.Worksheet.Append(conditionalFormattingConvert);

                                if (oddBrd == true || c > num16x8Boards)
                                {
                                    c++;
                                    oddBrd = false;
                                }
                                else
                                {
                                    oddBrd = true;
                                }
                            }
                        }

                        // "Zebra" Formatting
                        conditionalFormattingZebra = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = ("A2:AE193") } };

                        // The range set just before this chain is replaced in every branch. The
                        // final else is the Board Config sheet, and its range A2:E15 covers rows 2
                        // to 15, the same 14 boards as the defined names.
                        if (table.TableName.CompareTo("Inputs") == 0)
                        {
                            conditionalFormattingZebra = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = ("A2:AE193") } };
                        }
                        else if (table.TableName.CompareTo("Outputs") == 0)
                        {
                            // The Outputs and SFPs ranges end at row 97 (96 data rows), and the
                            // Inputs range ends at row 193 (192 data rows). Rows past these limits
                            // get no zebra colour.
                            conditionalFormattingZebra = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = ("A2:Y97") } };
                        }
                        else if (table.TableName.CompareTo("Video Outputs Stream 2") == 0)
                        {
                            conditionalFormattingZebra = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = ("A2:L97") } };
                        }
                        else if (table.TableName.CompareTo("SFPs") == 0)
                        {
                            conditionalFormattingZebra = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = ("A2:K97") } };
                        }
                        else
                        {
                            conditionalFormattingZebra = new ConditionalFormatting() { SequenceOfReferences = new ListValue<StringValue>() { InnerText = ("A2:E15") } };
                        }
                        // Each zebra formula fixes the column with $ but leaves row 2 relative.
                        // Across the range, each row is therefore tested against its own status
                        // cell.
                        formulaYellow = new DocumentFormat.OpenXml.Spreadsheet.Formula();
                        if (table.TableName.CompareTo("Inputs") == 0)
                        {
                            // The status column is the second-last column of each table. This is
                            // AE at index 30 for Inputs, Y at index 24 for Outputs, L for Stream 2
                            // and J for SFPs. It must move if columns are added.
                            formulaYellow.Text = "$AE2=\"SDI\"";
                        }
                        else if (table.TableName.CompareTo("Outputs") == 0)
                        {
                            formulaYellow.Text = "$Y2=\"SDI\"";
                        }
                        else if (table.TableName.CompareTo("Video Outputs Stream 2") == 0)
                        {
                            formulaYellow.Text = "$L2=\"SDI\"";
                        }
                        else if (table.TableName.CompareTo("SFPs") == 0)
                        {
                            formulaYellow.Text = "$J2=\"SDI\"";
                        }
                        else
                        {
                            formulaYellow.Text = "$D2=\"SDI\"";
                        }
                        // The rules are ordered by priority. SDI uses blue (priority 2), None uses
                        // grey (priority 3), Media Port uses green (priority 4) and IP uses white
                        // (priority 5).
                        conditionalFormattingRuleZebraBlue = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = 0, Priority = 2 };
                        // All four zebra rules go into one ConditionalFormatting element that
                        // covers the same range.
                        conditionalFormattingRuleZebraBlue.Append(formulaYellow);
                        conditionalFormattingZebra.Append(conditionalFormattingRuleZebraBlue);

                        DocumentFormat.OpenXml.Spreadsheet.Formula formulaNone = new DocumentFormat.OpenXml.Spreadsheet.Formula();
                        if (table.TableName.CompareTo("Inputs") == 0)
                        {
                            // Excel cell references are not case-sensitive, so $Ae2 reads the same
                            // status column as $AE2 in the other Inputs rules.
                            formulaNone.Text = "$Ae2=\"None\"";
                        }
                        else if (table.TableName.CompareTo("Outputs") == 0)
                        {
                            formulaNone.Text = "$Y2=\"None\"";
                        }
                        else if (table.TableName.CompareTo("Video Outputs Stream 2") == 0)
                        {
                            formulaNone.Text = "$L2=\"None\"";
                        }
                        else if (table.TableName.CompareTo("SFPs") == 0)
                        {
                            formulaNone.Text = "$J2=\"None\"";
                        }
                        else
                        {
                            formulaNone.Text = "$D2=\"None\"";
                        }
                        // FormatId 1 is the grey format, index 1 in the append order above.
                        ConditionalFormattingRule conditionalFormattingRuleNone = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = 1, Priority = 3 };
                        conditionalFormattingRuleNone.Append(formulaNone);
                        conditionalFormattingZebra.Append(conditionalFormattingRuleNone);

                        DocumentFormat.OpenXml.Spreadsheet.Formula formulaMediaPort = new DocumentFormat.OpenXml.Spreadsheet.Formula();
                        if (table.TableName.CompareTo("Inputs") == 0)
                        {
                            formulaMediaPort.Text = "$AE2=\"Media Port\"";
                        }
                        else if (table.TableName.CompareTo("Outputs") == 0)
                        {
                            formulaMediaPort.Text = "$Y2=\"Media Port\"";
                        }
                        else if (table.TableName.CompareTo("Video Outputs Stream 2") == 0)
                        {
                            formulaMediaPort.Text = "$L2=\"Media Port\"";
                        }
                        else if (table.TableName.CompareTo("SFPs") == 0)
                        {
                            formulaMediaPort.Text = "$J2=\"Media Port\"";
                        }
                        else
                        {
                            formulaMediaPort.Text = "$D2=\"Media Port\"";
                        }
                        // FormatId 2 is the green format.
                        ConditionalFormattingRule conditionalFormattingRuleMediaPort = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = 2, Priority = 4 };
                        conditionalFormattingRuleMediaPort.Append(formulaMediaPort);
                        conditionalFormattingZebra.Append(conditionalFormattingRuleMediaPort);

                        DocumentFormat.OpenXml.Spreadsheet.Formula formulaIP = new DocumentFormat.OpenXml.Spreadsheet.Formula();
                        if (table.TableName.CompareTo("Inputs") == 0)
                        {
                            formulaIP.Text = "$AE2=\"IP\"";
                        }
                        else if (table.TableName.CompareTo("Outputs") == 0)
                        {
                            formulaIP.Text = "$Y2=\"IP\"";
                        }
                        else if (table.TableName.CompareTo("Video Outputs Stream 2") == 0)
                        {
                            formulaIP.Text = "$L2=\"IP\"";
                        }
                        else if (table.TableName.CompareTo("SFPs") == 0)
                        {
                            formulaIP.Text = "$J2=\"IP\"";
                        }
                        else
                        {
                            formulaIP.Text = "$D2=\"IP\"";
                        }
                        // FormatId 3 is the white format.
                        ConditionalFormattingRule conditionalFormattingRuleIP = new ConditionalFormattingRule() { Type = ConditionalFormatValues.Expression, FormatId = 3, Priority = 5 };
                        conditionalFormattingRuleIP.Append(formulaIP);
                        conditionalFormattingZebra.Append(conditionalFormattingRuleIP);
                        // Conditional formatting must precede PageMargins in a worksheet. No
                        // margins are written on these new sheets, so in practice the formatting
                        // is appended.
                        PageMargins pageMarginsForZebra = worksheetPart.Worksheet.GetFirstChild<PageMargins>();
                        // The zebra formatting is attached before the data validations below. The
                        // worksheet schema puts conditionalFormatting ahead of dataValidations, so
                        // this order keeps the XML valid.
                        if (pageMarginsForZebra != null)
                            worksheetPart.Worksheet.InsertBefore(conditionalFormattingZebra, pageMarginsForZebra);
                        else
                            worksheetPart.Worksheet.Append(conditionalFormattingZebra);
                        // The collection is attached after all five formats are built, so the
                        // stylesheet receives it once, on the first sheet.
                        if (auxDXF)
                        {
                            stylesPart.Stylesheet.Append(dxfs);
                        }

                        // Sheets was created before the loop, so GetFirstChild finds it on every
                        // pass.
                        Sheets sheets = document.WorkbookPart.Workbook.GetFirstChild<Sheets>();
                        string relationshipId = workbookpart.GetIdOfPart(worksheetPart);

                        // Trace: on the first table Sheets is empty and sheetId stays 1. On the
                        // second table the highest id is 1, so sheetId becomes 2.
                        if (sheets.Elements<Sheet>().Count() > 0)
                        {
                            // sheetId is one more than the highest id already in Sheets. With
                            // sheets added one per table, this gives 1 to 5 in table order.
                            sheetId = sheets.Elements<Sheet>().Select(s => s.SheetId.Value).Max() + 1;
                        }

                        Sheet sheet = new Sheet();
                        sheet.Id = relationshipId;
                        sheet.SheetId = sheetId;
                        // The table name becomes the tab name. Excel limits sheet names to 31
                        // characters, and the five names here stay within that limit.
                        sheet.Name = table.TableName;
                        sheets.Append(sheet);

                        // The drop-down columns match the Inputs header layout. F is the video
                        // mode at index 5, N the audio bit depth at index 13, W the metadata mode
                        // at index 22, and D the 2022-7 flag at index 3.
                        if (sheetId == 1)
                        {
                            // options is a member, not a local, and is overwritten before each
                            // drop-down. Each range runs from row 2 to row 1048576, Excel's last
                            // row, which leaves the header row free.
                            options = "Auto Detect, ST 2022-6, ST 2110-20, 4K TICO ST 2022-6";
                            // Formula1 wraps the list in double quotes, so Excel reads it as a
                            // literal comma-separated list rather than as a cell range.
                            DataValidation dataValidationVideoIP = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "F2:F1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            // The first validation on a sheet creates the DataValidations element
                            // with Count 1. Each later validation raises Count by one, so the
                            // Inputs sheet ends with Count 4.
                            DocumentFormat.OpenXml.Spreadsheet.DataValidations dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations == null)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.DataValidations data = new DocumentFormat.OpenXml.Spreadsheet.DataValidations();
                                data.Append(dataValidationVideoIP);
                                data.Count = 1;
                                worksheetPart.Worksheet.Append(data);
                            }
                            else
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationVideoIP);
                            }
                            dataValidationVideoIP = null;
                            options = "L16/48K/1ms, L24/48K/1ms, L16/48K/125us, L24/48K/125us";
                            DataValidation dataValidationAudioIP = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "N2:N1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations == null)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.DataValidations data = new DocumentFormat.OpenXml.Spreadsheet.DataValidations();
                                data.Append(dataValidationAudioIP);
                                data.Count = 1;
                                worksheetPart.Worksheet.Append(data);
                            }
                            else
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationAudioIP);
                            }
                            dataValidationAudioIP = null;
                            options = "ST 2110-40";
                            DataValidation dataValidationMetaIP = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "W2:W1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations == null)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.DataValidations data = new DocumentFormat.OpenXml.Spreadsheet.DataValidations();
                                data.Append(dataValidationMetaIP);
                                data.Count = 1;
                                worksheetPart.Worksheet.Append(data);
                            }
                            else
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationMetaIP);
                            }
                            dataValidationMetaIP = null;
                            options = "On,Off";
                            DataValidation dataValidationStream = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "D2:D1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            // By this point the collection already exists from the earlier
                            // validations, so only the append path is needed.
                            if (dataValidations != null)
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationStream);
                            }
                            dataValidationStream = null;
                            // Columns must precede SheetData in a worksheet, so the width
                            // definitions are inserted at position 0 rather than appended.
                            worksheetPart.Worksheet.InsertAt(CreateColumns(1), 0);
                        }
                        else if (sheetId == 2)
                        {
                            // On the Outputs sheet the audio columns come earlier, because outputs
                            // have no IGMP source fields. Audio bit depth is column L at index 11,
                            // and metadata mode is column S at index 18.
                            options = "Auto Detect, ST 2022-6, ST 2110-20, 4K TICO ST 2022-6";
                            DataValidation dataValidationVideoIP = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "F2:F1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            DocumentFormat.OpenXml.Spreadsheet.DataValidations dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations == null)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.DataValidations data = new DocumentFormat.OpenXml.Spreadsheet.DataValidations();
                                data.Append(dataValidationVideoIP);
                                data.Count = 1;
                                worksheetPart.Worksheet.Append(data);
                            }
                            else
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationVideoIP);
                            }
                            dataValidationVideoIP = null;
                            options = "L16/48K/1ms, L24/48K/1ms, L16/48K/125us, L24/48K/125us";
                            DataValidation dataValidationAudioIP = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "L2:L1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations == null)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.DataValidations data = new DocumentFormat.OpenXml.Spreadsheet.DataValidations();
                                data.Append(dataValidationAudioIP);
                                data.Count = 1;
                                worksheetPart.Worksheet.Append(data);
                            }
                            else
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationAudioIP);
                            }
                            dataValidationAudioIP = null;
                            options = "ST 2110-40";
                            DataValidation dataValidationMetaIP = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "S2:S1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations == null)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.DataValidations data = new DocumentFormat.OpenXml.Spreadsheet.DataValidations();
                                data.Append(dataValidationMetaIP);
                                data.Count = 1;
                                worksheetPart.Worksheet.Append(data);
                            }
                            else
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationMetaIP);
                            }
                            dataValidationMetaIP = null;
                            options = "On,Off";
                            DataValidation dataValidationStream = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "D2:D1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations != null)
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationStream);
                            }
                            dataValidationStream = null;
                            // The Outputs column widths are inserted at position 0, as on the
                            // Inputs sheet.
                            worksheetPart.Worksheet.InsertAt(CreateColumns(2), 0);
                        }
                        else if (sheetId == 3)
                        {
                            // Stream 2 only offers monitor and JPEG-XS modes in its video mode
                            // column F.
                            options = "ST 2110-20 Monitor Output, ST 2110-22 5:1 JPEG-XS, ST 2110-22 10:1 JPEG-XS, ST 2110-22 20:1 JPEG-XS";
                            // No audio or metadata drop-downs are added here, which matches the
                            // Stream 2 table having no such columns.
                            DataValidation dataValidationVideoIP = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "F2:F1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            // The Stream 2 sheet ends with two validations, so Count is 2.
                            DocumentFormat.OpenXml.Spreadsheet.DataValidations dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations == null)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.DataValidations data = new DocumentFormat.OpenXml.Spreadsheet.DataValidations();
                                data.Append(dataValidationVideoIP);
                                data.Count = 1;
                                worksheetPart.Worksheet.Append(data);
                            }
                            else
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationVideoIP);
                            }
                            dataValidationVideoIP = null;
                            options = "On,Off";
                            DataValidation dataValidationStream = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "D2:D1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations != null)
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationStream);
                            }
                            dataValidationStream = null;
                            worksheetPart.Worksheet.InsertAt(CreateColumns(3), 0);
                        }
                        else if (sheetId == 4)
                        {
                            // The SFPs sheet has no drop-downs, only column widths.
                            worksheetPart.Worksheet.InsertAt(CreateColumns(4), 0);
                        }
                        else if (sheetId == 5)
                        {
                            // On Board Config, B is network port speed, C is the convert mode read
                            // by the SfpStreamModeFormat names, and D is the stream format.
                            options = "10 GbE, 25 GbE, 100 GbE";
                            // Board Config has no 2022-7 column, so the On/Off list from the
                            // channel sheets is not added here.
                            DataValidation dataValidationNetworkPortSpeedIP = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "B2:B1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            // Board Config ends with four validations, on columns B, C, D and E.
                            DocumentFormat.OpenXml.Spreadsheet.DataValidations dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations == null)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.DataValidations data = new DocumentFormat.OpenXml.Spreadsheet.DataValidations();
                                data.Append(dataValidationNetworkPortSpeedIP);
                                data.Count = 1;
                                worksheetPart.Worksheet.Append(data);
                            }
                            else
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationNetworkPortSpeedIP);
                            }
                            dataValidationNetworkPortSpeedIP = null;
                            // These option strings must match exactly the text compared in the
                            // conditional formulas and the per-mode SFP formulas, such as "8 in /
                            // 4 out".
                            options = "2 in / 1 out, 4 in / 2 out, 8 in / 4 out";
                            DataValidation dataValidationConvertModeIP = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "C2:C1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations == null)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.DataValidations data = new DocumentFormat.OpenXml.Spreadsheet.DataValidations();
                                data.Append(dataValidationConvertModeIP);
                                data.Count = 1;
                                worksheetPart.Worksheet.Append(data);
                            }
                            else
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationConvertModeIP);
                            }
                            dataValidationConvertModeIP = null;
                            // Column D holds SFPVideoInputStreamFormat for JPEG-XS boards and
                            // strNA for other boards.
                            options = "ST 2110-20, ST 2110-22";
                            DataValidation dataValidationSFPModeIP = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "D2:D1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations == null)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.DataValidations data = new DocumentFormat.OpenXml.Spreadsheet.DataValidations();
                                data.Append(dataValidationSFPModeIP);
                                data.Count = 1;
                                worksheetPart.Worksheet.Append(data);
                            }
                            else
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationSFPModeIP);
                            }
                            dataValidationSFPModeIP = null;
                            // These are the status values for column E, which the status columns
                            // of the other sheets mirror. SDI, IP, Media Port and None each have a
                            // zebra rule there. EIP matches none of those rules and gets no fill.
                            options = "EIP, SDI, IP, Media Port, None";
                            DataValidation dataValidationSFPFormatIP = new DataValidation()
                            {
                                Type = DataValidationValues.List,
                                AllowBlank = true,
                                SequenceOfReferences = new ListValue<StringValue>() { InnerText = "E2:E1048576" },
                                Formula1 = new Formula1("\"" + options + "\"")
                            };
                            dataValidations = worksheetPart.Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.DataValidations>();
                            if (dataValidations == null)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.DataValidations data = new DocumentFormat.OpenXml.Spreadsheet.DataValidations();
                                data.Append(dataValidationSFPFormatIP);
                                data.Count = 1;
                                worksheetPart.Worksheet.Append(data);
                            }
                            else
                            {
                                dataValidations.Count++;
                                dataValidations.Append(dataValidationSFPFormatIP);
                            }
                            dataValidationSFPFormatIP = null;
                            worksheetPart.Worksheet.InsertAt(CreateColumns(5), 0);
                        }
                        // The header row uses a fixed height of 35 so that long column names fit.
                        Row headerRow = new Row() { Height = 35, CustomHeight = true };
                        // columns keeps the names in table order. Only its Count is used when the
                        // data rows are written.
                        List<String> columns = new List<string>();
                        // Header cells follow the DataTable column order, which is the order of
                        // the header arrays used to build the tables.
                        foreach (System.Data.DataColumn column in table.Columns)
                        {
                            columns.Add(column.ColumnName);

                            DocumentFormat.OpenXml.Spreadsheet.Cell cellHeader = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                            {
                                // CellValues.String writes the text inline in the cell, so no
                                // shared string table part is needed.
                                cellHeader.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                                cellHeader.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(column.ColumnName);
                                cellHeader.StyleIndex = 2;  // Reference tot he collumn header Font

                                headerRow.AppendChild(cellHeader);
                            }
                        }

                        // The header is sheet row 1, so data row k is sheet row k + 1. The same
                        // offset gives board b (zero-based) its Board Config row b + 2.
                        sheetData.AppendChild(headerRow);

                        // cntBrd1 is the zero-based board index of the current channel, so cntBrd1
                        // + 2 is that board's row on Board Config.
                        int cntBrd1 = 0;

                        // These counters give the SFP number shown for each input in the formula,
                        // depending on the board's convert mode. For inputs 0 to 7 on a 16x8
                        // board, index2in1out runs 1,1,2,2,3,3,4,4 and index4in2out runs
                        // 1,1,1,1,3,3,3,3. index8in4out and indexAIP stay at 1 until input 8.
                        int index2in1out = 1;
                        int index4in2out = 1;
                        int index8in4out = 1;
                        int indexAIP = 1;

                        // i is the channel (or board) that column 0 numbers i + 1, and rowIndex
                        // is the next table row. A channel skipped while the table was filled has
                        // no row, but still steps the counters and the board below.
                        int rowIndex = 0;
                        // On Board Config every board has a row, so i and rowIndex move together.
                        // On an empty table the body never runs, and the sheet holds only the
                        // header.
                        for (int i = 0; rowIndex < table.Rows.Count; i++)
                        {
                            // A Row object is built for every i, including skipped channels, but
                            // it is appended only when the channel has a table row.
                            DocumentFormat.OpenXml.Spreadsheet.Row dataRow = new DocumentFormat.OpenXml.Spreadsheet.Row();

                            // IP video changes - line start
                            if (table.TableName.CompareTo("Inputs") == 0)
                            {
                                // cntBrd1 is zero-based, so boards below num16x8Boards are the
                                // 16x8 boards. Only these boards step the 8 in / 4 out and AIP
                                // counters.
                                if (cntBrd1 < num16x8Boards)
                                {
                                    // At i = 0 nothing is incremented, so the first channel keeps
                                    // all counters at 1.
                                    if (i != 0)
                                    {
                                        if (i % 2 == 0)
                                        {
                                            index2in1out++;
                                        }
                                        if (i % 4 == 0)
                                        {
                                            index4in2out += 2;
                                        }
                                        // Continuing the trace, at i = 8 index8in4out goes from 1
                                        // to 5 and indexAIP goes to 2. If i = 8 is also a board
                                        // boundary, the reset below puts both back to 1.
                                        if (i % 8 == 0)
                                        {
                                            index8in4out += 4;
                                            indexAIP++;
                                        } // end if (i % 8 == 0)
                                    } // end if i != 0
                                }
                                else
                                {
                                    // Here cntBrd1 still holds the previous channel's board,
                                    // because the boundary test that advances it runs after this
                                    // block.
                                    if (i != 0)
                                    {
                                        if (i % 2 == 0)
                                        {
                                            index2in1out++;
                                        }
                                        if (i % 4 == 0)
                                        {
                                            index4in2out += 2;
                                        }
                                        // On 8x4 boards, the 8 in / 4 out position and the AIP
                                        // position are always 1.
                                        index8in4out = 1;
                                        indexAIP = 1;
                                    } // end if i != 0
                                }
                            }
                            else if (table.TableName.CompareTo("Outputs") == 0 || table.TableName.CompareTo("Video Outputs Stream 2") == 0)
                            {
                                // Outputs advance twice as fast as inputs: every output steps the
                                // 2 in / 1 out counter, every second output steps 4 in / 2 out,
                                // and every fourth output steps 8 in / 4 out.
                                if (cntBrd1 < num16x8Boards)
                                {
                                    if (i != 0)
                                    {
                                        // Trace for outputs 0 to 4 on one board: index2in1out is
                                        // 1,2,3,4,5, index4in2out is 1,1,3,3,5, and index8in4out
                                        // is 1,1,1,1,5.
                                        index2in1out++;
                                        if (i % 2 == 0)
                                        {
                                            index4in2out += 2;
                                        }
                                        if (i % 4 == 0)
                                        {
                                            index8in4out += 4;
                                            indexAIP++;
                                        }// end if (i % 4 == 0)
                                    } // end if i != 0
                                }
                                else
                                {
                                    if (i != 0)
                                    {
                                        index2in1out++;
                                        if (i % 2 == 0)
                                        {
                                            index4in2out += 2;
                                        }
                                        index8in4out = 1;
                                        indexAIP = 1;
                                    } // end if i != 0
                                }
                            }

                            // This reset runs after the increments above. As a result, the first
                            // row of a new board always starts every counter at 1, whatever the
                            // increments just did. Swapping the two blocks would give the first
                            // channel of each board a position of 2 or more.
                            if (table.TableName.CompareTo("Inputs") == 0)
                            {
                                // The board-boundary test must match the one used when the
                                // DataTable was filled. Otherwise cntBrd1 + 2 points at another
                                // board's Board Config row.
                                if ((i != 0) && ((i < ResourceModel.NumberOfVideoIOInput16x8 && i % numInputsPer16x8Board == 0) ||
                                    (i >= ResourceModel.NumberOfVideoIOInput16x8 && i % numInputsPer8x4Board == 0)))
                                {
                                    cntBrd1++;
                                    index2in1out = 1;
                                    index4in2out = 1;
                                    index8in4out = 1;
                                    indexAIP = 1;
                                }
                            }
                            else if (table.TableName.CompareTo("Outputs") == 0 || table.TableName.CompareTo("Video Outputs Stream 2") == 0)
                            {
                                // This uses the output boundary rule from the output table loops,
                                // so Outputs and Stream 2 share the same board numbering.
                                if ((i != 0) && ((i < ResourceModel.NumberOfVideoIOOutput16x8 && i % numOutputsPer16x8Board == 0) ||
                                    (i >= ResourceModel.NumberOfVideoIOOutput16x8 && i % numOutputsPer8x4Board == 0)))
                                {
                                    cntBrd1++;
                                    index2in1out = 1;
                                    index4in2out = 1;
                                    index8in4out = 1;
                                    indexAIP = 1;
                                }
                            }
                            else if (table.TableName.CompareTo("SFPs") == 0)
                            {
                                // This is the same SFP boundary rule as in the SFPs table loop.
                                if ((i != 0) && ((i < ResourceModel.NumberOfVideoIOSFP16x8 && i % numSFPsPer16x8Board == 0) ||
                                    (i >= ResourceModel.NumberOfVideoIOSFP16x8 && i % numSFPsPer8x4Board == 0)))
                                {
                                    // The SFPs sheet advances cntBrd1 only for the boundary count.
                                    // Its status formula below computes the Board Config row from
                                    // i instead.
                                    cntBrd1++;
                                }
                            }

                            // IP video changes - line end
                            if (table.Rows[rowIndex][0].ToString() != (i + 1).ToString()) continue;


                            // The continue above lets a channel through only when table row
                            // rowIndex is channel i + 1. For a skipped channel, the counters and
                            // board have advanced but no sheet row is written, and the same table
                            // row is tested again with the next i.
                            for (int j = 0; j < columns.Count; j++)
                            {
                                DocumentFormat.OpenXml.Spreadsheet.Cell dataRowCell = new DocumentFormat.OpenXml.Spreadsheet.Cell();

                                // These column indexes are written as numbers; all other columns
                                // are written as text. They are positions in the header arrays, so
                                // any change to column order in those arrays must be repeated
                                // here.
                                if ((table.TableName.CompareTo("Inputs") == 0 && (j == 0 || j == 1 || j == 2 || j == 4 || j == 6 || j == 8 || j == 11 || j == 14 || j == 15 || j == 17 || j == 20 || j == 23 || j == 25 || j == 28))
                                    || (table.TableName.CompareTo("Outputs") == 0 && (j == 0 || j == 1 || j == 2 || j == 4 || j == 6 || j == 8 || j == 10 || j == 12 || j == 13 || j == 15 || j == 17 || j == 19 || j == 21 || j == 23))
                                    || (table.TableName.CompareTo("SFPs") == 0 && (j == 0 || j == 1 || j == 2))
                                    || (table.TableName.CompareTo("Board Config") == 0 && (j == 0))
                                    || (table.TableName.CompareTo("Video Outputs Stream 2") == 0 && (j == 0 || j == 1 || j == 2 || j == 4 || j == 6 || j == 8 || j == 10)))
                                {
                                    // Number cells store the ToString text of the value, for
                                    // example "5" for board 5.
                                    dataRowCell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number;
                                }
                                else
                                {
                                    dataRowCell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                                }
                                // Each value is converted with ToString. A DBNull becomes an empty
                                // string.
                                dataRowCell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(table.Rows[rowIndex][j].ToString());

                                // A formula is created for each cell, and only the branches below
                                // give it any text.
                                DocumentFormat.OpenXml.Spreadsheet.CellFormula cellFormula = new DocumentFormat.OpenXml.Spreadsheet.CellFormula();
                                // Inputs column 30 is AE, the status column. Column 4 is the SFP
                                // column. At i = 8 on the first board the counters are 5, 5, 5 and
                                // 2, so its formula reads IF('Board Config'!C2 = "8 in / 4
                                // out",5,IF('Board Config'!C2 = "4 in / 2 out",5,IF('Board
                                // Config'!C2 = "2 in / 1 out",5,IF('Board Config'!E2 =
                                // "AIP",2)))).
                                if (table.TableName.CompareTo("Inputs") == 0 && j == 30)
                                {
                                    if (i < startIndexInput8x4)
                                    {
                                        // The status cell mirrors the board's Board Config column
                                        // E, at row cntBrd1 + 2, so that it follows edits made
                                        // there.
                                        cellFormula.Text = "'Board Config'!E" + (cntBrd1 + 2);
                                    }
                                    else
                                    {
                                        cellFormula.Text = "'Board Config'!E" + (cntBrd1 + 2);
                                    }
                                }
                                else if (table.TableName.CompareTo("Inputs") == 0 && j == 4)
                                {
                                    {
                                        // The SFP column becomes a formula that picks a position
                                        // counter by the board's mode in Board Config column C, or
                                        // by column E being "AIP". If none match, the nested IF
                                        // returns FALSE. The computed number is still written as
                                        // the cell value, so the file shows it before any
                                        // recalculation.
                                        cellFormula.Text = "IF('Board Config'!C" + (cntBrd1 + 2).ToString() + " = \"8 in / 4 out\"," + index8in4out.ToString() + ",IF('Board Config'!C" + (cntBrd1 + 2).ToString() + " = \"4 in / 2 out\"," + index4in2out.ToString() + ",IF('Board Config'!C" + (cntBrd1 + 2).ToString() + " = \"2 in / 1 out\"," + index2in1out.ToString() + ",IF('Board Config'!E" + (cntBrd1 + 2).ToString() + " = \"AIP\"," + indexAIP.ToString() + "))))";
                                    }
                                }
                                else if (table.TableName.CompareTo("Outputs") == 0 && j == 24)
                                {
                                    // Outputs column 24 is Y, the status column. Column 4 in the
                                    // next branch is the SFP column.
                                    if (i < startIndexOutput8x4)
                                    {
                                        // The Outputs status column follows the same Board Config
                                        // link as on the Inputs sheet.
                                        cellFormula.Text = "'Board Config'!E" + (cntBrd1 + 2);
                                    }
                                    else
                                    {
                                        cellFormula.Text = "'Board Config'!E" + (cntBrd1 + 2);
                                    }
                                }
                                else if (table.TableName.CompareTo("Outputs") == 0 && j == 4)
                                {
                                    {
                                        // This is the same per-mode SFP formula as on the Inputs
                                        // sheet, with output counters.
                                        cellFormula.Text = "IF('Board Config'!C" + (cntBrd1 + 2) + " = \"8 in / 4 out\"," + index8in4out + ",IF('Board Config'!C" + (cntBrd1 + 2) + " = \"4 in / 2 out\"," + index4in2out + ",IF('Board Config'!C" + (cntBrd1 + 2) + " = \"2 in / 1 out\"," + index2in1out + ",IF('Board Config'!E" + (cntBrd1 + 2) + " = \"AIP\"," + indexAIP + "))))";
                                    }
                                }
                                else if (table.TableName.CompareTo("SFPs") == 0 && j == 9)
                                {
                                    // SFPs column 9 is J, the status column.
                                    if (i < startIndexSFP8x4)
                                    {
                                        // The SFPs sheet maps a row to its Board Config row by
                                        // integer division rather than by cntBrd1. For example,
                                        // with 8 SFPs per 16x8 board, 4 per 8x4 board and 10 16x8
                                        // boards, i = 80 gives 80 / 4 - 10 + 2 = 12, which is row
                                        // 12 for board 11. In the same setup, i = 15 gives 15 / 8
                                        // + 2 = 3, which is row 3 for board 2.
                                        cellFormula.Text = "'Board Config'!E" + (i / numSFPsPer16x8Board + 2);
                                    }
                                    else
                                    {
                                        cellFormula.Text = "'Board Config'!E" + (i / numSFPsPer8x4Board - num16x8Boards + 2);
                                    }
                                }

                                // Every data cell gets StyleIndex 1, the data-cell format from
                                // CreateStyleSheet.
                                dataRowCell.StyleIndex = 1;
                                // In the cell XML, CellFormula must come before CellValue, so the
                                // formula is inserted before the existing value rather than
                                // appended.
                                dataRowCell.InsertBefore(cellFormula, dataRowCell.CellValue);
                                // Cells carry no CellReference, so Excel places them in order and
                                // the j-th cell appended lands in the j-th column.
                                dataRow.AppendChild(dataRowCell);
                            }
                            // Rows carry no RowIndex either, so each appended row follows the
                            // previous one, starting after the header.
                            sheetData.AppendChild(dataRow);
                            // rowIndex advances only here, after a row is written, and that is
                            // what ends the outer loop.
                            rowIndex++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while writing, such as the file being locked, is logged and sets
                // success to false. No exception leaves the method.
                LogManager.LogDebug("Unable to create temporary IPConfig file.  Please make sure that this file is not open in another application." + e.ToString());
                // This is the same success member that is cleared when the directory cannot be
                // created.
                success = false;
            }

            #endregion
        }
        #endregion
    }
}
