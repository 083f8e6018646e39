/*
 * Imports a bulk IP configuration workbook and handles the restore, apply and reset-board commands
 * for the video IP configuration panel. ImportFile opens the spreadsheet read-only on a worker
 * thread and checks each worksheet's title and row count. It hands the rows to CheckInputs,
 * CheckOutputs, CheckSFPs and CheckSFPBoardConfig, then shows a per-sheet and an overall status
 * message and restores the panel's visibility state. Restore clears the saved flags with
 * ClearSavedForList and then rebuilds the lists from the frame's list collection with
 * RefreshLists; both pick their lists from ListNumber. GetCellValue is the shared helper for
 * turning a cell into text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using CplClient;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using SharedEnums;
using LogNut;
using System.Xml.Serialization;
using Devices;
using MMS_Master.Models.EngSetup;
using MMS_Master;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        /// <summary>
        /// Returns a cell's text. When the cell is a shared-string cell, its stored value is an
        /// index into the workbook's shared string table, so a stored "3" returns the InnerText of
        /// the table's fourth entry. Any other cell returns its raw stored value. The cell must
        /// have a CellValue, because InnerXml is read before the type is checked.
        /// </summary>
        public static string GetCellValue(SpreadsheetDocument file, Cell cell)
        {
            // The string table is only used in the shared-string branch, but it is fetched up
            // front for every call.
            SharedStringTablePart stringTable = file.WorkbookPart.SharedStringTablePart;
            string value = cell.CellValue.InnerXml;

            // A cell with no data type attribute is numeric in the spreadsheet format, so the null
            // check routes it to the raw-value branch.
            if(cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
            {
                // The index is parsed as an integer and used positionally in the table's child
                // elements. A value that is not a number makes Int32.Parse throw.
                return stringTable.SharedStringTable.ChildElements[Int32.Parse(value)].InnerText;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Builds BulkConfigLabel from three independent choices: a direction word, a content word
        /// and a fixed suffix. For example, Outputs and Audio checked with SFPs unchecked gives
        /// "Output Audio Bulk Configuration". Neither Inputs nor Outputs checked, with SFPs and
        /// StaticRoute checked, gives "SFP Port Config Static Routes Bulk Configuration".
        /// </summary>
        private void CreateAutoLabel()
        {
            string label = "";

            // Inputs wins over Outputs if both flags are set. "SFP Port Config" is the fallback
            // when neither is set.
            if(IsCheckedInputs)
            {
                label = "Input";
            }
            else if(IsCheckedOutputs)
            {
                label = "Output";
            }
            else
            {
                label = "SFP Port Config";
            }

            // The second word depends only on IsCheckedSFPs, not on the first word. So Inputs
            // together with SFPs gives "Input Local IP Bulk Configuration".
            if(!IsCheckedSFPs)
            {
                label += " ";
                if(IsCheckedVideo)
                {
                    label += "Video";
                }
                else if(IsCheckedAudio)
                {
                    label += "Audio";
                }
                else
                {
                    // Ancillary is the fallback when neither Video nor Audio is checked.
                    label += "Ancillary";
                }
            }
            else
            {
                label += " ";
                // Within the SFP branch, Local IP is the fallback whenever StaticRoute is
                // unchecked.
                if (IsCheckedStaticRoute)
                {
                    label += "Static Routes";
                }
                else
                {
                    label += "Local IP";
                }
            }

            label += " Bulk Configuration";

            BulkConfigLabel = label;
        }

        /// <summary>
        /// Discards local edits for the current list group after the user confirms. Nothing changes
        /// if the confirmation is declined.
        /// </summary>
        private void ExecuteRestoreSettingsCmd(object sender)
        {
            // Open pop-ups are collapsed before the confirmation dialog is shown, whatever the
            // user answers.
            CollapsePopUps();

            if (ConfirmRestore()) // Prompt for confirmation
            {
                Is16x8Board();

                // Saved flags are cleared first and the lists are rebuilt afterwards, both for the
                // group chosen by ListNumber.
                ClearSavedForList();
                RefreshLists();
            }
        }

        /// <summary>
        /// Sends a reset event for the selected board after confirmation. selectedBoard is
        /// zero-based: it is logged plus one and sent as-is in the first payload byte. On a ModIO
        /// panel the number is offset by 10, so board index 2 is logged as "Resetting Board 3..."
        /// and sent as byte 12.
        /// </summary>
        private void ExecuteResetBoardCmd(object sender)
        {
            if (ConfirmResetBoard())
            {
                LogManager.LogDebug("Resetting Board " + (selectedBoard + 1).ToString() + "...");
                int board = selectedBoard;
                if (isModIO)
                    board = board + 10;
                // The payload is four bytes, and only the first one is filled. The rest stay zero,
                // and the byte cast keeps only the low eight bits of the board number.
                byte[] data = new byte[4];
                data[0] = (byte)board; // Which input board?
                CPLProvider.Instance.Command.SetEvent((E_EID)714, (E_DID)1644167168, data, (short)data.Length);
            }
        }

        //Clear saved for list
        private void ClearSavedForList()
        {
            // Clears the saved flag on every entry of the lists in the current group. The loop
            // bound is the sum of the 16x8 and 8x4 counts, so each list touched must hold at least
            // that many entries. The indices match the ones RefreshLists uses: 0, 2 and 4 for
            // input video, audio and ancillary; 1, 3 and 5 for the outputs; 6 for SFPs.
            switch ((MenuIPLists)ListNumber)
            {
                case MenuIPLists.VideoInput:
                case MenuIPLists.AudioInput:
                case MenuIPLists.AncInput:
                    for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4; i++)
                    {
                        ListOfIPLists[0][i].ClearIsSaved();
                        ListOfIPLists[2][i].ClearIsSaved();
                        ListOfIPLists[4][i].ClearIsSaved();
                    }
                    break;

                case MenuIPLists.VideoOutput:
                case MenuIPLists.AudioOutput:
                case MenuIPLists.AncOutput:
                    for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4; i++)
                    {
                        ListOfIPLists[1][i].ClearIsSaved();
                        ListOfIPLists[3][i].ClearIsSaved();
                        ListOfIPLists[5][i].ClearIsSaved();
                    }
                    break;

                case MenuIPLists.SFP:
                    for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4; i++)
                    {
                        ListOfIPLists[6][i].ClearIsSaved();
                    }
                    break;

                // Any other list number clears nothing in the switch, though the filtered list
                // below is still cleared.
                default:
                    break;
            }

            // The filtered list is cleared for every list number, after the group lists.
            for (int i = 0; i < VideoIOIPListFiltered.Count; i++)
            {
                VideoIOIPListFiltered[i].ClearIsSaved();
            }
        }

        /// <summary>
        /// Rebuilds the lists for the current group from the frame's list collection. Each kind is
        /// refreshed twice: once for 16x8 boards starting at index 0, and once for 8x4 boards
        /// starting at the matching startIndex field, so the 8x4 entries follow the 16x8 ones. The
        /// _frameIPLists slots pair up as 0/6, 2/8 and 4/10 for inputs and 1/7, 3/9 and 5/11 for
        /// outputs.
        /// </summary>
        private void RefreshLists()
        {
            switch ((MenuIPLists)ListNumber)
            {
                case MenuIPLists.VideoInput:
                case MenuIPLists.AudioInput:
                case MenuIPLists.AncInput:
                    // The trailing true marks the stream-1 lists. Only the stream-2 video output
                    // calls below pass false.
                    RefreshList(SystemResources.Frame.ListCollection.IPInputConfigVideo16x8, _frameIPLists[0], 0, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8, true);
                    RefreshList(SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[6], 0, startIndexInput8x4, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4, true);
                    RefreshList(SystemResources.Frame.ListCollection.IPInputConfigAudio16x8, _frameIPLists[2], 2, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8, true);
                    RefreshList(SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[8], 2, startIndexInput8x4, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4, true);
                    RefreshList(SystemResources.Frame.ListCollection.IPInputConfigAnc16x8, _frameIPLists[4], 4, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8, true);
                    RefreshList(SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[10], 4, startIndexInput8x4, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4, true);
                    break;

                case MenuIPLists.VideoOutput:
                case MenuIPLists.AudioOutput:
                case MenuIPLists.AncOutput:
                    RefreshList(SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8, _frameIPLists[1], 1, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8, true);
                    RefreshList(SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[7], 1, startIndexOutput8x4, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4, true);
                    RefreshList(SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8, _frameIPLists[3], 3, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8, true);
                    RefreshList(SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[9], 3, startIndexOutput8x4, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4, true);
                    RefreshList(SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8, _frameIPLists[5], 5, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8, true);
                    RefreshList(SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[11], 5, startIndexOutput8x4, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4, true);
                    // Stream 2 only exists for video outputs. It reuses list index 1 with its own
                    // frame slots 12 and 13 and passes false as the last argument.
                    RefreshList(SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8_Str2, _frameIPLists[12], 1, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8, false);
                    RefreshList(SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4_Str2, _frameIPLists[13], 1, startIndexOutput8x4, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4, false);
                    break;

                // The SFP group uses the separate SFP refresh plus the two board-config lists.
                // Because of the as casts, null is passed for a collection that is not a
                // ListIPSFPBoardConfig.
                case MenuIPLists.SFP:
                    RefreshSFPList(SystemResources.Frame.ListCollection.IPSFPConfig16x8, _frameIPListsSFP[0], 6, 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP16x8);
                    RefreshSFPList(SystemResources.Frame.ListCollection.IPSFPConfig8x4, _frameIPListsSFP[1], 6, startIndexSFP8x4, SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4);
                    RefreshSFPBoardConfigList(SystemResources.Frame.ListCollection.IPSFPBoardConfig16x8 as ListIPSFPBoardConfig);
                    RefreshSFPBoardConfigList(SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4 as ListIPSFPBoardConfig);
                    break;
            }
        }

        /// <summary>
        /// Pushes the edited lists to the server with UpdateServerLists, only after the user
        /// confirms. Pop-ups are collapsed first, as in restore.
        /// </summary>
        private void ExecuteApplySettingsCmd(object sender)
        {
            CollapsePopUps();

            if (ConfirmApply()) // Prompt for confirmation
            {
                UpdateServerLists();
            }
        }

        private void ExecuteClearCmd(object sender)
        {
        }

        /// <summary>
        /// Starts an asynchronous import and returns at once, so nothing after the call can assume
        /// the import has finished. Two layouts are accepted. With exactly five sheets the order is
        /// Inputs, Outputs, Video Outputs Stream 2, SFPs, Board Config. Otherwise it is Inputs,
        /// Outputs, SFPs, with Board Config fourth only when more than three sheets exist.
        /// </summary>
        public void ImportFile(string filePath)
        {
            // The status text is set on the calling thread before the worker starts.
            MMS_Window_Model.GetInstance().StaticMessage = "Importing: " + filePath;

            // These flags are captured by the thread's lambda and carry results from each sheet to
            // the final summary. isLoaded turns false only when an exception is caught.
            bool isLoaded = true;
            bool hasErrorInputs = false;
            bool hasErrorOutputs = false;
            bool hasErrorSFPs = false;
            bool hasErrorsSFPBoardConfig = false;
            bool incompatibleType = false;

            Thread oThread = new Thread(new ThreadStart(() =>
            {
                // Locking on the instance makes overlapping imports on the same view model run one
                // after another instead of interleaving their list updates.
                lock (this)
                {
                    if (File.Exists(filePath))
                    {
                        try
                        {
                            // The file is opened for reading while allowing other processes to
                            // keep it open for reading and writing, so a workbook held open
                            // elsewhere can still be opened where the other program permits it.
                            using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                // The document is opened read-only, and the using blocks dispose
                                // it on every exit, including the early returns.
                                using (SpreadsheetDocument file = SpreadsheetDocument.Open(stream, false))
                                {
                                    WorkbookPart wbPart = file.WorkbookPart;
                                    // Sheets come back in workbook order; every later step picks a
                                    // sheet by its position in this sequence.
                                    IEnumerable<Sheet> sheets = file.WorkbookPart.Workbook.GetFirstChild<Sheets>().Elements<Sheet>();

                                    /******************************
                                     * Import Inputs
                                     */
                                    var relationship = sheets.First().Id.Value;

                                    // Resolves the first sheet's relationship id to the part that
                                    // holds its cells.
                                    WorksheetPart worksheetPart = (WorksheetPart)file.WorkbookPart.GetPartById(relationship);
                                    // The title is read by position from the same sheet order.
                                    // CompareTo must return zero, so the title has to match
                                    // exactly, letter case included.
                                    string SheetName = (string)file.WorkbookPart.Workbook.Descendants<Sheet>().ElementAt(0).Name;
                                    if (SheetName.CompareTo("Inputs") != 0)
                                    {
                                        string Message = "The first worksheet of " + filePath + " is " + SheetName + " , but should be titled \"Inputs\". Please fix and then try again.";
                                        string Title = "IP Config File Import Error";
                                        // After the dialog, return leaves the whole import,
                                        // skipping the later sheets, the summary message and the
                                        // visibility reset at the end.
                                        DisplayDialog(Title, Message, MessageBoxButton.OK);

                                        return;
                                    }
                                    Worksheet parts = worksheetPart.Worksheet;

                                    var sheetData = parts.GetFirstChild<SheetData>();
                                    // The row list includes the header row, which is why the
                                    // minimum counts below add one.
                                    List<Row> rows = sheetData.Descendants<Row>().ToList();

                                    // Inputs need one row per input port across both board types
                                    // plus a header. For example, with 32 ports on 16x8 boards and
                                    // 8 on 8x4 boards, fewer than 41 rows is rejected.
                                    if (rows.Count < SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4 + 1)
                                    {
                                        DisplayWindowMsg("Incompatible File Format", 5);
                                        // Once set, incompatibleType stops every later sheet's
                                        // contents from being imported. Their titles are still
                                        // checked, and the final summary message is suppressed.
                                        incompatibleType = true;
                                    }
                                    else
                                    {
                                        // A true result from the check counts as errors. It feeds
                                        // both the per-sheet message and the overall summary.
                                        hasErrorInputs = CheckInputs(rows, file);

                                        if (hasErrorInputs)
                                        {
                                            DisplayWindowMsg("Inputs Import Completed With Errors.", 3);
                                        }
                                        else
                                        {
                                            DisplayWindowMsg("Inputs Import Completed Successfully.", 3);
                                        }
                                    }

                                    /******************************
                                    * Import Outputs
                                    */
                                    relationship = sheets.ElementAt(1).Id.Value;

                                    // A workbook with a single sheet makes ElementAt(1) throw
                                    // here. That exception is caught below and reported as a load
                                    // failure.
                                    worksheetPart = (WorksheetPart)file.WorkbookPart.GetPartById(relationship);
                                    SheetName = (string)file.WorkbookPart.Workbook.Descendants<Sheet>().ElementAt(1).Name;
                                    if (SheetName.CompareTo("Outputs") != 0)
                                    {
                                        string Message = "The second worksheet of " + filePath + " is " + SheetName + " , but should be titled \"Outputs\". Please fix and then try again.";
                                        string Title = "IP Config File Import Error";
                                        DisplayDialog(Title, Message, MessageBoxButton.OK);

                                        return;
                                    }
                                    parts = worksheetPart.Worksheet;

                                    sheetData = parts.GetFirstChild<SheetData>();
                                    rows = sheetData.Descendants<Row>().ToList();

                                    // Outputs are only parsed when the inputs sheet passed its
                                    // row-count check.
                                    if (!incompatibleType)
                                    {
                                        if (rows.Count < SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4 + 1)
                                        {
                                            DisplayWindowMsg("Incompatible File Format", 5);
                                            incompatibleType = true;
                                        }
                                        else
                                        {
                                            // The first outputs sheet is checked as stream 1; the
                                            // stream-2 sheet below reuses CheckOutputs with
                                            // STREAM2.
                                            hasErrorOutputs = CheckOutputs(rows, file, SharedEnums.eIpStreamNumber.STREAM1);

                                            if (hasErrorOutputs)
                                            {
                                                DisplayWindowMsg("Outputs Import Completed With Errors.", 3);
                                            }
                                            else
                                            {
                                                DisplayWindowMsg("Outputs Import Completed Successfully.", 3);
                                            }
                                        }
                                    }

                                    /******************************
                                     * Import Stream 2 Outputs
                                     */

                                    if (sheets.Count() == 5)
                                    {
                                        // Exactly five sheets selects the layout with the stream-2
                                        // sheet in position 2, which shifts SFPs to position 3 and
                                        // Board Config to position 4.
                                        relationship = sheets.ElementAt(2).Id.Value;

                                        worksheetPart = (WorksheetPart)file.WorkbookPart.GetPartById(relationship);
                                        SheetName = (string)file.WorkbookPart.Workbook.Descendants<Sheet>().ElementAt(2).Name;
                                        // Here the title must be exactly "Video Outputs Stream 2".
                                        if (SheetName.CompareTo("Video Outputs Stream 2") != 0)
                                        {
                                            string Message = "The fifth worksheet of " + filePath + " is " + SheetName + " , but should be titled \"JPEG-XS Outputs Stream 2\". Please fix and then try again.";
                                            string Title = "IP Config File Import Error";
                                            DisplayDialog(Title, Message, MessageBoxButton.OK);

                                            return;
                                        }
                                        parts = worksheetPart.Worksheet;

                                        sheetData = parts.GetFirstChild<SheetData>();
                                        rows = sheetData.Descendants<Row>().ToList();

                                        if (!incompatibleType)
                                        {
                                            // This minimum is the board count, not a port count,
                                            // and adds no header row, unlike the port sheets.
                                            if (rows.Count < num16x8Boards + num8x4Boards)
                                            {
                                                DisplayWindowMsg("Incompatible File Format", 5);
                                                incompatibleType = true;
                                            }
                                            else
                                            {
                                                bool hasErrorOutputsStr2 = CheckOutputs(rows, file, SharedEnums.eIpStreamNumber.STREAM2);
                                                // The overall flag keeps errors from either stream,
                                                // while the message below reports the stream-2
                                                // result on its own.
                                                hasErrorOutputs = hasErrorOutputs || hasErrorOutputsStr2;

                                                if (hasErrorOutputsStr2)
                                                {
                                                    DisplayWindowMsg("Video Outputs Stream 2 Import Completed With Errors.", 3);
                                                }
                                                else
                                                {
                                                    DisplayWindowMsg("Video Outputs Stream 2 Import Completed Successfully.", 3);
                                                }
                                            }
                                        }

                                        /******************************
                                        * Import SFPs
                                        */
                                        relationship = sheets.ElementAt(3).Id.Value;

                                        // In the five-sheet layout SFPs are read from position 3.
                                        worksheetPart = (WorksheetPart)file.WorkbookPart.GetPartById(relationship);
                                        SheetName = (string)file.WorkbookPart.Workbook.Descendants<Sheet>().ElementAt(3).Name;
                                        if (SheetName.CompareTo("SFPs") != 0)
                                        {
                                            string Message = "The third worksheet of " + filePath + " is " + SheetName + " , but should be titled \"SFPs\". Please fix and then try again.";
                                            string Title = "IP Config File Import Error";
                                            DisplayDialog(Title, Message, MessageBoxButton.OK);

                                            return;
                                        }
                                        parts = worksheetPart.Worksheet;

                                        sheetData = parts.GetFirstChild<SheetData>();
                                        rows = sheetData.Descendants<Row>().ToList();

                                        if (!incompatibleType)
                                        {
                                            // SFPs need one row per SFP across both board types
                                            // plus a header, the same rule as the input and output
                                            // sheets.
                                            if (rows.Count < SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4 + 1)
                                            {
                                                DisplayWindowMsg("Incompatible File Format", 5);
                                                incompatibleType = true;
                                            }
                                            else
                                            {
                                                hasErrorSFPs = CheckSFPs(rows, file);

                                                if (hasErrorSFPs)
                                                {
                                                    DisplayWindowMsg("SFPs Import Completed With Errors.", 3);
                                                }
                                                else
                                                {
                                                    DisplayWindowMsg("SFPs Import Completed Successfully.", 3);
                                                }
                                            }
                                        }

                                        /******************************
                                         * Import SFP Board Config
                                         */
                                        relationship = sheets.ElementAt(4).Id.Value;

                                        // In the five-sheet layout Board Config is read from the
                                        // last position, 4.
                                        worksheetPart = (WorksheetPart)file.WorkbookPart.GetPartById(relationship);
                                        SheetName = (string)file.WorkbookPart.Workbook.Descendants<Sheet>().ElementAt(4).Name;
                                        if (SheetName.CompareTo("Board Config") != 0)
                                        {
                                            string Message = "The fourth worksheet of " + filePath + " is " + SheetName + " , but should be titled \"SFP Board Config\". Please fix and then try again.";
                                            string Title = "IP Config File Import Error";
                                            DisplayDialog(Title, Message, MessageBoxButton.OK);

                                            return;
                                        }
                                        parts = worksheetPart.Worksheet;

                                        sheetData = parts.GetFirstChild<SheetData>();
                                        rows = sheetData.Descendants<Row>().ToList();

                                        if (!incompatibleType)
                                        {
                                            // Board Config is sized by board count without a
                                            // header row, like the stream-2 sheet.
                                            if (rows.Count < num16x8Boards + num8x4Boards)
                                            {
                                                DisplayWindowMsg("Incompatible File Format", 5);
                                                incompatibleType = true;
                                            }
                                            else
                                            {
                                                hasErrorsSFPBoardConfig = CheckSFPBoardConfig(rows, file);

                                                if (hasErrorsSFPBoardConfig)
                                                {
                                                    DisplayWindowMsg("SFP Board Config Import Completed With Errors.", 3);
                                                }
                                                else
                                                {
                                                    DisplayWindowMsg("SFP Board Config Import Completed Successfully.", 3);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        /******************************
                                        * Import SFPs
                                        */
                                        relationship = sheets.ElementAt(2).Id.Value;

                                        // Any count other than five lands here, so SFPs are read
                                        // from position 2. A workbook with only two sheets makes
                                        // ElementAt(2) throw, which is reported as a load failure.
                                        worksheetPart = (WorksheetPart)file.WorkbookPart.GetPartById(relationship);
                                        SheetName = (string)file.WorkbookPart.Workbook.Descendants<Sheet>().ElementAt(2).Name;
                                        if (SheetName.CompareTo("SFPs") != 0)
                                        {
                                            string Message = "The third worksheet of " + filePath + " is " + SheetName + " , but should be titled \"SFPs\". Please fix and then try again.";
                                            string Title = "IP Config File Import Error";
                                            DisplayDialog(Title, Message, MessageBoxButton.OK);

                                            return;
                                        }
                                        parts = worksheetPart.Worksheet;

                                        sheetData = parts.GetFirstChild<SheetData>();
                                        rows = sheetData.Descendants<Row>().ToList();

                                        if (!incompatibleType)
                                        {
                                            // The same SFP row minimum as in the five-sheet layout
                                            // applies.
                                            if (rows.Count < SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4 + 1)
                                            {
                                                DisplayWindowMsg("Incompatible File Format", 5);
                                                incompatibleType = true;
                                            }
                                            else
                                            {
                                                hasErrorSFPs = CheckSFPs(rows, file);

                                                if (hasErrorSFPs)
                                                {
                                                    DisplayWindowMsg("SFPs Import Completed With Errors.", 3);
                                                }
                                                else
                                                {
                                                    DisplayWindowMsg("SFPs Import Completed Successfully.", 3);
                                                }
                                            }
                                        }

                                        /******************************
                                        * Import SFP Board Config
                                        */
                                        if (sheets.Count() > 3)
                                        {
                                            // Board Config is optional in this layout. A
                                            // three-sheet workbook skips it, and a workbook with
                                            // six or more sheets reads only positions 0 to 3.
                                            relationship = sheets.ElementAt(3).Id.Value;

                                            worksheetPart = (WorksheetPart)file.WorkbookPart.GetPartById(relationship);
                                            SheetName = (string)file.WorkbookPart.Workbook.Descendants<Sheet>().ElementAt(3).Name;
                                            if (SheetName.CompareTo("Board Config") != 0)
                                            {
                                                string Message = "The fourth worksheet of " + filePath + " is " + SheetName + " , but should be titled \"SFP Board Config\". Please fix and then try again.";
                                                string Title = "IP Config File Import Error";
                                                DisplayDialog(Title, Message, MessageBoxButton.OK);

                                                return;
                                            }
                                            parts = worksheetPart.Worksheet;

                                            sheetData = parts.GetFirstChild<SheetData>();
                                            rows = sheetData.Descendants<Row>().ToList();

                                            if (!incompatibleType)
                                            {
                                                // The minimum row count here is again the number of
                                                // boards, with no header row added.
                                                if (rows.Count < num16x8Boards + num8x4Boards)
                                                {
                                                    DisplayWindowMsg("Incompatible File Format", 5);
                                                    incompatibleType = true;
                                                }
                                                else
                                                {
                                                    hasErrorsSFPBoardConfig = CheckSFPBoardConfig(rows, file);

                                                    if (hasErrorsSFPBoardConfig)
                                                    {
                                                        DisplayWindowMsg("SFP Board Config Import Completed With Errors.", 3);
                                                    }
                                                    else
                                                    {
                                                        DisplayWindowMsg("SFP Board Config Import Completed Successfully.", 3);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Any failure while opening or reading the workbook, including from
                            // the Check methods, is logged with its full text. The summary then
                            // reports a load error instead of success.
                            LogManager.LogDebug("Error importing " + filePath + ": " + e.ToString());
                            isLoaded = false;
                        }
                    }

                    String message;

                    // With the file loaded, the summary says "with errors" if any sheet's check
                    // reported errors. For example, clean inputs with erroring SFPs still give
                    // "imported with errors".
                    if (isLoaded)
                    {
                        if ((hasErrorInputs || hasErrorOutputs || hasErrorSFPs || hasErrorsSFPBoardConfig))
                        {
                            message = filePath + " imported with errors.";
                        }
                        else
                        {
                            message = filePath + " imported successfully.";
                        }
                    }
                    else
                    {
                        // This message is used whenever an exception was caught, whatever its
                        // cause.
                        message = "Error importing " + filePath + ".  Please make sure this file in not open in another application.";
                    }

                    // After an incompatible sheet, only the "Incompatible File Format" message is
                    // shown, with no overall summary.
                    if(!incompatibleType)
                    {
                        DisplayWindowMsg(message, 3);
                    }

                    // After the lock-protected import, the panel returns to the configuration
                    // view: file operation panels are hidden, and the board buttons and the config
                    // view are shown.
                    IPConfigVisibility = Visibility.Visible;
                    FileOpsVisibility = Visibility.Collapsed;
                    BoardButtonsVisibility = Visibility.Visible;
                    BulkConfigFileOpsVisibility = Visibility.Collapsed;
                    GridWidth = 1000;

                    // The board list displays are refreshed after the visibility reset, so they
                    // show whatever the Check methods changed.
                    UpdateIPBoardListDisplays();
                }
            }));
            // The thread starts here, and ImportFile returns before any sheet has been read.
            oThread.Start();
        }
    }
}
