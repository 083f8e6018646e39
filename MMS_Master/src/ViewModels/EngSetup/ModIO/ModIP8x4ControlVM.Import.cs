/*
 * Imports an 8x4 IP configuration spreadsheet on a worker thread and applies it through the
 * sheet-checking methods. ImportFile opens the workbook read-only and requires its first three
 * sheets to be named Inputs, Outputs and SFPs, in that order, plus an optional fourth named Board
 * Config. Each sheet's rows go to CheckInputs, CheckOutputs, CheckSFPs or CheckSFPBoardConfig,
 * which return whether that sheet had errors. Flags captured by the thread lambda collect those
 * results and choose a summary message. The view's layout properties are then reset and the board
 * lists refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using CsLib;
using SharedEnums;
using MMS_Master.Pages;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using System.Threading;
using System.IO;
using LogNut;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// Returns as soon as the worker thread starts, so callers see the outcome only through the
        /// status messages, the visibility properties and the refreshed board lists.
        /// </summary>
        public void ImportFile(String filePath)
        {
            // Set on the calling thread, before any file access, so the status shows the path even
            // while the worker waits on the lock.
            MMS_Window_Model.GetInstance().StaticMessage = "Importing: " + filePath;
            // Only the catch block clears this, so a thrown exception is the only way to get the
            // "Error importing" summary.
            bool isLoaded = true;
            bool hasErrorInputs = false;
            bool hasErrorOutputs = false;
            bool hasErrorSFPs = false;
            bool hasErrorsSFPBoardConfig = false;
            // Set when a sheet has more rows than the card allows. Later sheets are then skipped
            // and the final summary is suppressed.
            bool incompatibleType = false;

            Thread t = new Thread(() =>
            {
                // Serialises imports on the same instance; a second ImportFile call runs its
                // thread but waits here until the first import finishes.
                lock (this)
                {
                    if (File.Exists(filePath))
                    {
                        // Anything thrown in here is caught below, including a workbook with too
                        // few sheets, where First or ElementAt throws.
                        try
                        {
                            //Open the selected document as read only.
                            using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {

                                // The false argument opens the package without edit access;
                                // FileShare.ReadWrite on the stream lets the file be read while
                                // another process still has it open for writing.
                                using (SpreadsheetDocument doc = SpreadsheetDocument.Open(stream, false))
                                {
                                    WorkbookPart wbPart = doc.WorkbookPart;


                                    //Changing the document read-in to be dynamic.
                                    IEnumerable<Sheet> sheets = doc.WorkbookPart.Workbook.GetFirstChild<Sheets>().Elements<Sheet>();

                                    // The relationship Id of the first sheet resolves to the
                                    // WorksheetPart that holds its cells.
                                    string sheetId = sheets.First().Id.Value;
                                    // The part is looked up by Id, but the name check below reads
                                    // the first Sheet element separately; both walk the Sheet
                                    // entries in workbook order.
                                    WorksheetPart worksheetPart = (WorksheetPart)doc.WorkbookPart.GetPartById(sheetId);


                                    //Get the name of the 1st worksheet
                                    string worksheetName = wbPart.Workbook.Descendants<Sheet>().ElementAt(0).Name;

                                    // String.CompareTo is case-sensitive, so a sheet named
                                    // "inputs" fails this check just as a wrong name does.
                                    if (worksheetName.CompareTo("Inputs") != 0)
                                    {
                                        string errorText = "The first worksheet of " + filePath + " is " + worksheetName + " , but should be titled \"Inputs\". Please fix and then try again.";
                                        String errorTitle = "IP Config File Import Error";
                                        DisplayDialog(errorTitle, errorText, MessageBoxButton.OK);
                                        // Leaves the thread body. The using blocks dispose the
                                        // document and stream and the lock is released, but the
                                        // summary message, layout resets and board refresh below
                                        // never run.
                                        return;
                                    }


                                    Worksheet worksheet = worksheetPart.Worksheet;
                                    var sheetData = worksheet.GetFirstChild<SheetData>();
                                    // Every Row element is counted, whether or not its cells are
                                    // filled.
                                    var rows = sheetData.Descendants<Row>().ToList();

                                    //CheckNoise - this file will not be imported if it is not intended for the 8x4 card.
                                    if (rows.Count > ResourceModel.NumberOfVideoIOInput8x4 + 1)
                                    {
                                        // The limit is one row more than the input count, a
                                        // ceiling only. For example, with an input count of 8, a
                                        // sheet of 9 rows is checked and a sheet of 10 rows is
                                        // rejected.
                                        DisplayWindowMsg("Incompatible File Format", 5);
                                        // Later sheets still have their names validated, but their
                                        // rows are no longer checked.
                                        incompatibleType = true;
                                    }
                                    else
                                    {
                                        ////GRABBING INPUTS////
                                        hasErrorInputs = CheckInputs(rows, doc);
                                        if (hasErrorInputs)
                                        {
                                            DisplayWindowMsg("Inputs Import Completed With Errors.", 3);
                                        }
                                        else
                                        {
                                            DisplayWindowMsg("Inputs Import Completed Successfully.", 3);
                                        }


                                    }

                                    ////GRABBING OUTPUTS////
                                    //Get worksheet in 2nd tab
                                    sheetId = sheets.ElementAt(1).Id.Value;
                                    // The sheet Id is taken again from the lazy sheets sequence,
                                    // which is re-enumerated on each ElementAt call.
                                    worksheetPart = (WorksheetPart)doc.WorkbookPart.GetPartById(sheetId);
                                    worksheetName = wbPart.Workbook.Descendants<Sheet>().ElementAt(1).Name;

                                    if (worksheetName.CompareTo("Outputs") != 0)
                                    {
                                        string errorText = "The second worksheet of " + filePath + " is " + worksheetName + " , but should be titled \"Outputs\". Please fix and then try again.";
                                        String errorTitle = "IP Config File Import Error";
                                        DisplayDialog(errorTitle, errorText, MessageBoxButton.OK);
                                        return;
                                    }

                                    worksheet = worksheetPart.Worksheet;
                                    sheetData = worksheet.GetFirstChild<SheetData>();

                                    ////Getting rows of Excel document
                                    rows = sheetData.Descendants<Row>().ToList();

                                    // Skips Outputs when Inputs was rejected. A too-long Outputs
                                    // sheet then also blocks the SFPs and board config checks.
                                    if (!incompatibleType)
                                    {
                                        //CheckNoise - this file will not be imported if it is not intended for the 8x4 card.
                                        if (rows.Count > ResourceModel.NumberOfVideoIOOutput8x4 + 1)
                                        {
                                            DisplayWindowMsg("Incompatible File Format", 5);
                                            incompatibleType = true;
                                        }
                                        else
                                        {
                                            // Runs even when Inputs had errors; only an
                                            // incompatible row count stops the later sheets.
                                            hasErrorOutputs = CheckOutputs(rows, doc);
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

                                    //Get worksheet in 3rd tab
                                    sheetId = sheets.ElementAt(2).Id.Value;
                                    worksheetPart = (WorksheetPart)doc.WorkbookPart.GetPartById(sheetId);
                                    worksheetName = wbPart.Workbook.Descendants<Sheet>().ElementAt(2).Name;

                                    // The third sheet is required. A workbook with only two sheets
                                    // throws at ElementAt(2) and ends up in the catch block.
                                    if (worksheetName.CompareTo("SFPs") != 0)
                                    {
                                        string errorText = "The third worksheet of " + filePath + " is " + worksheetName + " , but should be titled \"SFPs\". Please fix and then try again.";
                                        String errorTitle = "IP Config File Import Error";
                                        DisplayDialog(errorTitle, errorText, MessageBoxButton.OK);
                                        return;
                                    }

                                    worksheet = worksheetPart.Worksheet;
                                    sheetData = worksheet.GetFirstChild<SheetData>();

                                    ////Getting rows of Excel document
                                    rows = sheetData.Descendants<Row>().ToList();

                                    // Once any earlier sheet was rejected for size, SFP rows are
                                    // left unapplied.
                                    if (!incompatibleType)
                                    {
                                        //CheckNoise - this file will not be imported if it is not intended for the 8x4 card.
                                        if (rows.Count > ResourceModel.NumberOfVideoIOSFP8x4 + 1)
                                        {
                                            DisplayWindowMsg("Incompatible File Format", 5);
                                            incompatibleType = true;
                                        }
                                        else
                                        {
                                            hasErrorSFPs = CheckSFPs(rows, doc);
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

                                    ////GRABBING IP Board config////
                                    if (sheets.Count() > 3)
                                    {
                                        //Get worksheet in 4th tab
                                        sheetId = sheets.ElementAt(3).Id.Value;
                                        // The fourth sheet is optional, so a three-sheet workbook
                                        // finishes without touching board config.
                                        worksheetPart = (WorksheetPart)doc.WorkbookPart.GetPartById(sheetId);
                                        worksheetName = wbPart.Workbook.Descendants<Sheet>().ElementAt(3).Name;

                                        if (worksheetName.CompareTo("Board Config") != 0)
                                        {
                                            string errorText = "The fourth worksheet of " + filePath + " is " + worksheetName + " , but should be titled \"Board Config\". Please fix and then try again.";
                                            String errorTitle = "IP Config File Import Error";
                                            DisplayDialog(errorTitle, errorText, MessageBoxButton.OK);
                                            return;
                                        }

                                        worksheet = worksheetPart.Worksheet;
                                        sheetData = worksheet.GetFirstChild<SheetData>();

                                        ////Getting rows of Excel document
                                        rows = sheetData.Descendants<Row>().ToList();

                                        if (!incompatibleType)
                                        {
                                            // Unlike the earlier sheets, this is a minimum. Fewer
                                            // rows than numBoards rejects the sheet, and any
                                            // number at or above it passes.
                                            if (rows.Count < numBoards)
                                            {
                                                DisplayWindowMsg("Incompatible File Format", 5);
                                                incompatibleType = true;
                                            }
                                            else
                                            {
                                                // Its error flag joins the others in the summary
                                                // below.
                                                hasErrorsSFPBoardConfig = CheckSFPBoardConfig(rows, doc);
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
                        catch (Exception ex)
                        {
                            // The full exception text goes only to the debug log. Error flags
                            // already set keep their values, but the summary then reports the load
                            // error instead.
                            LogManager.LogDebug("Error importing " + filePath + ": " + ex.ToString());
                            isLoaded = false;
                        }
                    }
                    string finalMessage;
                    if (isLoaded)
                    {
                        // Non-short-circuit OR: every flag is read, and any single true flag gives
                        // the "with errors" summary.
                        if (hasErrorInputs | hasErrorOutputs | hasErrorSFPs | hasErrorsSFPBoardConfig)
                        {
                            finalMessage = filePath + " imported with errors.";
                        }
                        else
                        {
                            finalMessage = filePath + " imported successfully.";
                        }
                    }
                    else
                    {
                        // Reached only after an exception, and it always suggests the file is open
                        // elsewhere, whatever the exception was.
                        finalMessage = "Error importing " + filePath + ".  Please make sure this file in not open in another application.";
                    }

                    // When a sheet was rejected for size, the "Incompatible File Format" message
                    // is the last one shown.
                    if (!incompatibleType)
                    {
                        DisplayWindowMsg(finalMessage, 3);
                    }

                    // These resets run after every import that did not return early, including
                    // failed ones, and switch the page back to the IP configuration layout.
                    IPConfigVisibility = Visibility.Visible;
                    FileOpsVisibility = Visibility.Collapsed;
                    BoardButtonsVisibility = Visibility.Visible;
                    BulkConfigFileOpsVisibility = Visibility.Collapsed;
                    GridWidth = 1000;

                    // Called last, after the layout properties are set, so the board lists are
                    // redrawn with the imported values.
                    UpdateIPBoardListDisplays();
                }
            });
            t.Start();
        }
    }
}
