/*
 * Handles the button commands of the 8x4 IP control view model. Most handlers first flip
 * Visibility properties that show or hide the bulk-configuration panels, file-operation panels,
 * board buttons and chooser popups, then hand off to methods such as SetDefaults,
 * UpdatePreviewBasedOnRange or UpdateServerLists. Restore runs GetListNumber, then
 * ClearSavedForList, then RefreshLists. The last two share the ListNumber grouping: 0, 2 and 4 are
 * the input video, audio and ancillary lists, 1, 3 and 5 are the matching output lists, and 6 is
 * SFP. Open XML helpers set spreadsheet column widths and read cell text, and the reset handler
 * sends a board-reset event to the frame.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.IO;

using Devices;
using LogNut;
using SharedEnums;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// Hides all five chooser popups before delegating the reset to SetDefaults.
        /// </summary>
        private void ExecuteSetDefaultsCmd(object sender)
        {
            IsVideoModeChooserVisible = Visibility.Collapsed;
            IsAudioModeChooserVisible = Visibility.Collapsed;
            IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
            IsBoardDHCPModeChooserVisible = Visibility.Collapsed;
            IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;

            SetDefaults();
        }

        /// <summary>
        /// Switches the view into bulk-configuration mode. It builds the heading, shows the bulk
        /// panels, and hides the per-board buttons and IP config grid. It then branches on the
        /// checked list kind, outputs first, then inputs, otherwise SFP, and sets the preview last
        /// so it uses the adjusted range and payload type.
        /// </summary>
        private void ExecuteAutoCompleteCmd(object sender)
        {
            CreateAutoLabel();

            BulkConfigButtonsVisibility = Visibility.Visible;
            BoardButtonsVisibility = Visibility.Collapsed;
            BulkConfigVisibility = Visibility.Visible;
            BulkConfigFileOpsVisibility = Visibility.Visible;
            GridWidth = 1095;

            IPConfigVisibility = Visibility.Collapsed;
            BulkConfigVisibilitySFP = Visibility.Collapsed;
            BulkConfigVisibilityInputOutput = Visibility.Visible;

            IsVideoModeChooserVisible = Visibility.Collapsed;
            IsAudioModeChooserVisible = Visibility.Collapsed;
            IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
            IsBoardDHCPModeChooserVisible = Visibility.Collapsed;
            IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;

            BulkConfigTextMargin = new Thickness(0, 16, 0, 0);
            BulkConfigButtonMargin = new Thickness(0, 0, 0, 0);

            // For outputs, the end is clamped to the output count, and a start past that count
            // restarts at 1. Example with an output count of 8: a range of 10 to 12 gets end 8,
            // then start 1, giving 1 to 8.
            if (IsCheckedOutputs)
            {
                BulkConfigVisibilityOutput = Visibility.Collapsed;

                AutoReceiveTransmitLabel = "Transmit IP";

                if (AutoRangeEnd > SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4)
                {
                    AutoRangeEnd = SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4;
                }

                if (AutoRangeStart > SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4)
                {
                    AutoRangeStart = 1;
                }

                // Copies the current SFP modes into the auto copy, bounded by the shorter array so
                // differing lengths cannot index past either one.
                for (int i = 0; i < SFPModeAuto.Length && i < SFPMode.Length; i++)
                {
                    SFPModeAuto[i] = SFPMode[i];
                }
            }
            else if (IsCheckedInputs)
            {
                // The output-only panel is shown for inputs, and the label reads Receive. Only the
                // start is checked against the input count here, and the SFP modes are not copied.
                BulkConfigVisibilityOutput = Visibility.Visible;

                AutoReceiveTransmitLabel = "Receive IP";

                if (AutoRangeStart > SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4)
                {
                    AutoRangeStart = 1;
                }
            }
            else
            {
                // In the SFP case, the input/output panel is Hidden rather than Collapsed, so it
                // keeps its layout space. Text and buttons shift 16 left to compensate.
                BulkConfigVisibilitySFP = Visibility.Visible;
                BulkConfigVisibilityInputOutput = Visibility.Hidden;
                BulkConfigTextMargin = new Thickness(-16, 16, 0, 0);
                BulkConfigButtonMargin = new Thickness(-16, 0, 0, 0);

                // Same clamping as the output branch, against the SFP count. Example with 4 SFPs:
                // 3 to 6 becomes end 4, and start 3 stays because it is within range.
                if (AutoRangeEnd > SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4)
                {
                    AutoRangeEnd = SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4;
                }

                if (AutoRangeStart > SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4)
                {
                    AutoRangeStart = 1;
                }

                // Same bounded copy as the output branch, using LINQ Count() instead of Length.
                for (int i = 0; i < SFPModeAuto.Count() && i < SFPMode.Count(); i++)
                {
                    SFPModeAuto[i] = SFPMode[i];
                }
            }

            // Stream settings apply only outside SFP mode. The payload type is assigned in the
            // order video, audio, ancillary, so when more than one is checked the later assignment
            // overwrites the earlier one.
            if (!IsCheckedSFPs)
            {
                if (IsCheckedVideo)
                {
                    BulkConfigVisibilityVideo = Visibility.Visible;

                    // Video modes not listed in the switch leave AutoPayloadType unchanged from
                    // its previous value.
                    switch (AutoModeVideo)
                    {
                        // These video modes, and 2022-6 with 2022-7, take the 2022-6 default
                        // payload type; 2110 with 2022-7 takes the 2110 default.
                        case eIpVideoMode.ip20224:
                        case eIpVideoMode.ip20225:
                        case eIpVideoMode.ip2022st2022_7:
                            AutoPayloadType = defaultPayloadType20226.ToString();
                            break;
                        case eIpVideoMode.ip2110st2022_7:
                            AutoPayloadType = defaultPayloadType2110.ToString();
                            break;
                    }
                }
                else
                {
                    BulkConfigVisibilityVideo = Visibility.Collapsed;
                }

                if (IsCheckedAudio)
                {
                    BulkConfigVisibilityAudio = Visibility.Visible;
                    AutoPayloadType = defaultPayloadTypeAudio.ToString();
                }
                else
                {
                    BulkConfigVisibilityAudio = Visibility.Collapsed;
                }

                // Ancillary changes no panel visibility here; only its default payload type is
                // applied.
                if (IsCheckedAncillary)
                {
                    AutoPayloadType = defaultPayloadTypeAnc.ToString();
                }
            }

            // Rebuilds the preview after the range clamping and payload choice above, so it
            // reflects the adjusted values.
            UpdatePreviewBasedOnRange();
        }

        /// <summary>
        /// Builds one Open XML column definition covering the 1-based columns Min through Max
        /// inclusive, all with the given width. CustomWidth flags that width as set explicitly.
        /// </summary>
        private Column CreateColumn(uint startIndex, uint endIndex, int width)
        {
            var column = new Column();
            column.Min = startIndex;
            column.Max = endIndex;
            column.Width = width;
            column.CustomWidth = true;
            return column;
        }

        /// <summary>
        /// Returns a fixed width layout chosen by sheet id. Sheet 1 defines 31 columns, sheet 2
        /// defines 25, and sheet 3 defines 11 using six elements. Any other id, including 0 or
        /// negative values, gets the 5-column layout.
        /// </summary>
        private Columns CreateColumns(int sheetId)
        {
            Columns columns = new Columns();

            if (sheetId == 1)
            {
                columns.Append(CreateColumn(1, 1, 12));
                columns.Append(CreateColumn(2, 2, 14));
                columns.Append(CreateColumn(3, 3, 11));
                columns.Append(CreateColumn(4, 4, 18));
                columns.Append(CreateColumn(5, 5, 12));
                columns.Append(CreateColumn(6, 6, 20));
                columns.Append(CreateColumn(7, 7, 18));
                columns.Append(CreateColumn(8, 8, 18));
                columns.Append(CreateColumn(9, 9, 16));
                columns.Append(CreateColumn(10, 10, 20));
                columns.Append(CreateColumn(11, 11, 17));
                columns.Append(CreateColumn(12, 12, 16));
                columns.Append(CreateColumn(13, 13, 20));
                columns.Append(CreateColumn(14, 14, 31));
                columns.Append(CreateColumn(15, 15, 18));
                columns.Append(CreateColumn(16, 16, 18));
                columns.Append(CreateColumn(17, 17, 16));
                columns.Append(CreateColumn(18, 18, 20));
                columns.Append(CreateColumn(19, 19, 17));
                columns.Append(CreateColumn(20, 20, 20));
                columns.Append(CreateColumn(21, 21, 22));
                columns.Append(CreateColumn(22, 22, 22));
                columns.Append(CreateColumn(23, 23, 22));
                columns.Append(CreateColumn(24, 24, 20));
                columns.Append(CreateColumn(25, 25, 19));
                columns.Append(CreateColumn(26, 26, 22));
                columns.Append(CreateColumn(27, 27, 20));
                columns.Append(CreateColumn(28, 28, 19));
                columns.Append(CreateColumn(29, 29, 22));
                columns.Append(CreateColumn(30, 30, 11));
                columns.Append(CreateColumn(31, 31, 17));
            }

            else if (sheetId == 2)
            {
                columns.Append(CreateColumn(1, 1, 14));
                columns.Append(CreateColumn(2, 2, 13));
                columns.Append(CreateColumn(3, 3, 12));
                columns.Append(CreateColumn(4, 4, 18));
                columns.Append(CreateColumn(5, 5, 12));
                columns.Append(CreateColumn(6, 6, 20));
                columns.Append(CreateColumn(7, 7, 18));
                columns.Append(CreateColumn(8, 8, 18));
                columns.Append(CreateColumn(9, 9, 16));
                columns.Append(CreateColumn(10, 10, 18));
                columns.Append(CreateColumn(11, 11, 16));
                columns.Append(CreateColumn(12, 12, 31));
                columns.Append(CreateColumn(13, 13, 18));
                columns.Append(CreateColumn(14, 14, 18));
                columns.Append(CreateColumn(15, 15, 16));
                columns.Append(CreateColumn(16, 16, 18));
                columns.Append(CreateColumn(17, 17, 16));
                columns.Append(CreateColumn(18, 18, 22));
                columns.Append(CreateColumn(19, 19, 22));
                columns.Append(CreateColumn(20, 20, 21));
                columns.Append(CreateColumn(21, 21, 19));
                columns.Append(CreateColumn(22, 22, 21));
                columns.Append(CreateColumn(23, 23, 19));
                columns.Append(CreateColumn(24, 24, 11));
                columns.Append(CreateColumn(25, 25, 17));
            }

            else if (sheetId == 3)
            {
                columns.Append(CreateColumn(1, 1, 11));
                columns.Append(CreateColumn(2, 2, 14));
                columns.Append(CreateColumn(3, 3, 9));
                // A single element spans columns 4 through 9, giving all six the width 17.
                columns.Append(CreateColumn(4, 9, 17));
                columns.Append(CreateColumn(10, 10, 11));
                columns.Append(CreateColumn(11, 11, 17));
            }

            else
            {
                columns.Append(CreateColumn(1, 1, 14));
                columns.Append(CreateColumn(2, 2, 10));
                columns.Append(CreateColumn(3, 3, 13));
                columns.Append(CreateColumn(4, 4, 10));
                columns.Append(CreateColumn(5, 5, 17));
            }

            return columns;
        }

        /// <summary>
        /// Starts a background thread that creates the C:\MMSTemp directory if it does not exist
        /// and logs any exception raised there. The outer catch covers a failure to create or start
        /// that thread; it logs the error and sets the result to false.
        /// </summary>
        private bool CreateDataSet()
        {
            var success = true;
            try
            {
                Thread connectionThread = new Thread(() =>
                {
                    try
                    {
                        if (!Directory.Exists(@"C:\MMSTemp"))
                        {
                            Directory.CreateDirectory(@"C:\MMSTemp");
                        }
                    }
                    catch (Exception e)
                    {
                        LogNut.LogManager.LogDebug($"Error creating directory C:\\MMSTemp. {e}");
                        success = false;
                    }
                });

                connectionThread.Start();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogDebug($"Error creating directory C:\\MMSTemp. {e}");
                success = false;
            }

            return success;
        }

        private string Convert20227BoolToString(bool isEnabled)
        {
            return isEnabled ? "On" : "Off";
        }

        /// <summary>
        /// Puts the panel into export mode when the directory step reports success. The button
        /// reads Export, IsExport is set, file operations are shown, and the IP grid and board
        /// buttons are hidden. No file is written by this handler.
        /// </summary>
        private void ExecuteExportXLSXCmd(object csvInfo)
        {
            bool success = CreateDataSet();

            if (success)
            {
                ExportBtnText = "Export";
                IsExport = true;
                FileOpsVisibility = Visibility.Visible;
                IPConfigVisibility = Visibility.Hidden;

                BoardButtonsVisibility = Visibility.Hidden;
                BulkConfigFileOpsVisibility = Visibility.Visible;

                IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
                IsBoardDHCPModeChooserVisible = Visibility.Collapsed;
                IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;

                IsVideoModeChooserVisible = Visibility.Hidden;
                IsAudioModeChooserVisible = Visibility.Hidden;
                GridWidth = 1095;
            }
        }

        /// <summary>
        /// Returns a cell's text. For shared-string cells, the stored value is an index into the
        /// workbook's shared string table, so it is parsed and looked up. Example: a cell storing 3
        /// with the SharedString type returns the text of the fourth table item. Cells with no type
        /// or another type return the raw value. The cell must have a CellValue, or the InnerXml
        /// access throws.
        /// </summary>
        public static string GetCellValue(SpreadsheetDocument file, Cell cell)
        {
            SharedStringTablePart stringTablePart = file.WorkbookPart.SharedStringTablePart;
            string value = cell.CellValue.InnerXml;

            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
                return stringTablePart.SharedStringTable.ChildElements[int.Parse(value)].InnerText;
            else
                return value;
        }

        /// <summary>
        /// Builds the bulk heading from the list kind and, outside SFP mode, the stream type.
        /// Examples: Inputs with Audio gives "Input Audio Bulk Configuration", and SFP gives "SFP
        /// Port Config Bulk Configuration". Video takes precedence over Audio, and Ancillary is the
        /// fallback when neither is checked.
        /// </summary>
        private void CreateAutoLabel()
        {
            string label = "";

            if (IsCheckedInputs)
            {
                label = "Input";
            }
            else if (IsCheckedOutputs)
            {
                label = "Output";
            }
            else
            {
                label = "SFP Port Config";
            }

            if (!IsCheckedSFPs)
            {
                label += " ";
                if (IsCheckedVideo)
                {
                    label += "Video";
                }
                else if (IsCheckedAudio)
                {
                    label += "Audio";
                }
                else
                {
                    label += "Ancillary";
                }
            }

            label += " Bulk Configuration";

            BulkConfigLabel = label;
        }

        /// <summary>
        /// The choosers are hidden even when the user cancels. GetListNumber must run before the
        /// other two calls, because both branch on the ListNumber it sets.
        /// </summary>
        private void ExecuteRestoreSettingsCmd(object sender)
        {
            IsVideoModeChooserVisible = Visibility.Collapsed;
            IsAudioModeChooserVisible = Visibility.Collapsed;
            IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
            IsBoardDHCPModeChooserVisible = Visibility.Collapsed;
            IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;

            if (!ConfirmRestore())
                return;

            GetListNumber();
            ClearSavedForList();
            RefreshLists();
        }

        /// <summary>
        /// Sends the board-reset event after confirmation. The log shows the 1-based board number
        /// taken before any offset. The 4-byte payload carries the board index in its first byte,
        /// and the remaining bytes stay zero.
        /// </summary>
        private void ExecuteResetBoardCmd(object sender)
        {
            if (!ConfirmResetBoard())
                return;

            LogNut.LogManager.LogDebug("Resetting Board " + (selectedBoard + 1) + "...");

            // Mod IO boards are addressed 10 higher in the reset event. selectedBoard itself is
            // changed, but ConfirmResetBoard sets it afresh from the checked board on every reset.
            if (isModIO)
                selectedBoard += 10;

            // Example: selectedBoard 2 on a Mod IO board is sent as 12. The byte cast keeps only
            // the low 8 bits.
            byte[] bytes = new byte[4];
            bytes[0] = (byte)selectedBoard;
            CplClient.CPLProvider.Instance.Command.SetEvent(SharedEnums.E_EID.CARD_RESET_BOARD, SharedEnums.E_DID.SYSTEM_FRAME, bytes, (short)bytes.Length);
        }

        /// <summary>
        /// Clears the saved markers on every list in the group that ListNumber belongs to. Any of
        /// 0, 2 or 4 clears all three input lists together. Each loop runs to the frame's resource
        /// count, so each list must hold at least that many entries. A ListNumber outside 0 to 6
        /// clears only the filtered list.
        /// </summary>
        private void ClearSavedForList()
        {
            switch (ListNumber)
            {
                case 0:
                case 2:
                case 4: // input ip
                    for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4; i++)
                    {
                        ListOfIPLists[0][i].ClearIsSaved();
                        ListOfIPLists[2][i].ClearIsSaved();
                        ListOfIPLists[4][i].ClearIsSaved();
                    }
                    break;
                case 1:
                case 3:
                case 5: // output ip
                    for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4; i++)
                    {
                        ListOfIPLists[1][i].ClearIsSaved();
                        ListOfIPLists[3][i].ClearIsSaved();
                        ListOfIPLists[5][i].ClearIsSaved();
                    }
                    break;
                case 6: // sfp ip
                    for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4; i++)
                    {
                        ListOfIPLists[6][i].ClearIsSaved();
                    }
                    break;
            }

            // The filtered view is cleared in every case, whichever group was selected above.
            for (int i = 0; i < ModIOIPListFiltered.Count; i++)
            {
                ModIOIPListFiltered[i].ClearIsSaved();
            }
        }
        /// <summary>
        /// Reloads each list in the current group from the frame's list collection into the
        /// matching local copy, sized by the group's resource count. The SFP group also refreshes
        /// both the 16x8 and 8x4 board configuration lists.
        /// </summary>
        private void RefreshLists()
        {
            switch (ListNumber)
            {
                case 0:
                case 2:
                case 4: // input ip
                    RefreshList(SystemResources.Frame.ListCollection.IPInputConfigVideo8x4, _frameIPLists[0], 0, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    RefreshList(SystemResources.Frame.ListCollection.IPInputConfigAudio8x4, _frameIPLists[2], 2, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    RefreshList(SystemResources.Frame.ListCollection.IPInputConfigAnc8x4, _frameIPLists[4], 4, SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                    break;
                case 1:
                case 3:
                case 5: //output ip
                    RefreshList(SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4, _frameIPLists[1], 1, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    RefreshList(SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4, _frameIPLists[3], 3, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    RefreshList(SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4, _frameIPLists[5], 5, SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                    break;
                case 6: // sfp ip
                    RefreshSFPList(SystemResources.Frame.ListCollection.IPSFPConfig8x4, _frameIPListsSFP, 6, SystemResources.Frame.ResourceModel.NumberOfVideoIOSFP8x4);
                    RefreshSFPBoardConfigList(SystemResources.Frame.ListCollection.IPSFPBoardConfig16x8 as ListIPSFPBoardConfig);
                    RefreshSFPBoardConfigList(SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4 as ListIPSFPBoardConfig);
                    break;
            }
        }

        /// <summary>
        /// Hides the choosers, asks for confirmation, and on acceptance hands the edits to
        /// UpdateServerLists. On cancel, only the choosers have changed.
        /// </summary>
        private void ExecuteApplySettingsCmd(object sender)
        {
            IsVideoModeChooserVisible = Visibility.Collapsed;
            IsAudioModeChooserVisible = Visibility.Collapsed;
            IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
            IsBoardDHCPModeChooserVisible = Visibility.Collapsed;
            IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;

            if (!ConfirmApply())
                return;

            UpdateServerLists();
        }

        private void ExecuteClearCmd(object sender) {}
    }
}
