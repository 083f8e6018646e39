/*
 * Handles the Auto SFP selectors, the selection of a board or row, and the reset of IP lists to
 * defaults for the video IP control view model. The Auto SFP commands keep the SFPModeAuto and
 * SFPVideoInputAuto arrays in step with the toggles and with the chosen 1-based start and end
 * ranges, then refresh the preview through UpdatePreviewBasedOnRange. In those arrays the video
 * boards fill the first num16x8Boards slots and the mod boards follow. Selecting an input sets
 * SelectedSystemIndex, checks the matching row, and then updates the board knob, the list displays
 * and the mode choosers in that order. After confirmation, SetDefaults rewrites mode, SFP,
 * address, port and payload fields on a background thread and marks each changed field unsaved.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using System.Windows;
using MMS_Master.Models.EngSetup;
using MMS_Master.ViewModels.EngSetup.ModIO;
using MMS_Master.Pages;
using MMS_Master.Properties;
using CsLib;
using System.Threading;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        #region Commands
        #region AutoSFPMode
        // Lets the user enable / disable the selector for the Auto SFP feature
        private void ExecuteCmdAutoSFPModeEnable(object sFPInfo)
        {
            // The argument is the toggle's value before the click, so the flag becomes its
            // opposite. It must be a boxed bool, because unboxing null or any other type throws.
            AutoSFPModeEnable = !(Boolean)sFPInfo;
            if (!AutoSFPModeEnable)
            {
                // Turning the feature off copies the current SFP modes back into the auto array,
                // stopping at the shorter array so neither index overruns.
                for (int index = 0; index < SFPModeAuto.Length && index < SFPMode.Length; index++)
                {
                    SFPModeAuto[index] = SFPMode[index];
                }
            }
            else
            {
                if (AutoSFPVideoEnable)
                {
                    // Start and end are 1-based and inclusive, so the loop runs from start-1 to
                    // end-1. For example, start 2 and end 4 write indices 1, 2 and 3. A start
                    // greater than the end writes nothing.
                    for (int index = AutoSFPVideoStart - 1; index < AutoSFPVideoEnd; index++)
                    {
                        SFPModeAuto[index] = AutoSFPModeActive;
                    }
                }
                // Each board group is filled only while its own enable flag is set, so a disabled
                // group keeps the values it already holds.
                if (AutoSFPModEnable)
                {
                    // Mod boards come after all video boards in the same array, so the 1-based mod
                    // start and the inclusive end are both shifted by num16x8Boards.
                    for (int index = AutoSFPModStart - 1 + num16x8Boards; index < AutoSFPModEnd + num16x8Boards; index++)
                    {
                        SFPModeAuto[index] = AutoSFPModeActive;
                    }
                }
            }
            // Called on both branches so the preview shows either the restored values or the newly
            // filled ones.
            UpdatePreviewBasedOnRange();
        }

        // Lets the user enable / disable the selector for the Auto SFP feature
        private void ExecuteCmdAutoSFPVideoInputEnable(object SFPInfo)
        {
            // The flag set here is AutoSFPVideoInputEnable, but the restore-or-fill choice below
            // is made on AutoSFPModeEnable. The fill writes AutoSFPVideoInputActive over the same
            // video and mod index ranges that the SFP mode fill uses.
            AutoSFPVideoInputEnable = !(Boolean)SFPInfo;
            if (!AutoSFPModeEnable)
            {
                for (int index = 0; index < SFPVideoInputAuto.Length && index < SFPMode.Length; index++)
                {
                    SFPVideoInputAuto[index] = SFPVideoInputStreamFormat[index];
                }
            }
            else
            {
                if (AutoSFPVideoEnable)
                {
                    // Same inclusive 1-based video range as in the SFP mode toggle above.
                    for (int index = AutoSFPVideoStart - 1; index < AutoSFPVideoEnd; index++)
                    {
                        SFPVideoInputAuto[index] = AutoSFPVideoInputActive;
                    }
                }
                if (AutoSFPModEnable)
                {
                    // Mod entries sit after the num16x8Boards video entries, so they take the same
                    // offset as in the SFP mode fill.
                    for (int index = AutoSFPModStart - 1 + num16x8Boards; index < AutoSFPModEnd + num16x8Boards; index++)
                    {
                        SFPVideoInputAuto[index] = AutoSFPVideoInputActive;
                    }
                }
            }
            UpdatePreviewBasedOnRange();
        }

        // Lets the user enable / disable the Video Boards from being affect by the Auto SFP feature
        private void ExecuteCmdAutoSFPVideoEnable(object sFPInfo)
        {
            AutoSFPVideoEnable = !(Boolean)sFPInfo;
            if (!AutoSFPVideoEnable)
            {
                // Only the video board part of the array (the first num16x8Boards entries) is
                // restored from the current SFP modes.
                for (int index = 0; index < num16x8Boards && index < SFPMode.Length; index++)
                {
                    SFPModeAuto[index] = SFPMode[index];
                }
            }
            else
            {
                // Refilling the video range also needs the master Auto SFP toggle to be on;
                // otherwise the video entries keep their previous values.
                if (AutoSFPModeEnable)
                {
                    for (int index = AutoSFPVideoStart - 1; index < AutoSFPVideoEnd; index++)
                    {
                        SFPModeAuto[index] = AutoSFPModeActive;
                    }
                }
            }
            UpdatePreviewBasedOnRange();
        }

        // Lets the user enable / disable the Mod Boards from being affect by the Auto SFP feature
        private void ExecuteCmdAutoSFPModEnable(object sFPInfo)
        {
            AutoSFPModEnable = !(Boolean)sFPInfo;

            if (!AutoSFPModEnable)
            {
                // Restores only the mod part of the array. That part starts right after the
                // num16x8Boards video entries and runs up to the shorter array's length.
                for (int index = num16x8Boards; index < SFPModeAuto.Length && index < SFPMode.Length; index++)
                {
                    SFPModeAuto[index] = SFPMode[index];
                }
            }
            else
            {
                // As with video, the mod range is refilled only while the master toggle is on. For
                // example, with num16x8Boards 10, mod start 1 and end 3 write indices 10, 11 and
                // 12.
                if (AutoSFPModeEnable)
                {
                    for (int index = AutoSFPModStart - 1 + num16x8Boards; index < AutoSFPModEnd + num16x8Boards; index++)
                    {
                        SFPModeAuto[index] = AutoSFPModeActive;
                    }
                }
            }
            UpdatePreviewBasedOnRange();
        }

        // Selects the SFP Mode to update the boards during the AutoSFP Process
        private void ExecuteCmdAutoSFPMode(object sFPInfo)
        {
            int index = 0;
            // The command parameter is the option's position as a string. A non-string parameter
            // makes the cast throw, and text that does not parse as an integer leaves all state
            // unchanged.
            if (!int.TryParse((string)sFPInfo, out index))
                return;

            // Keeps AutoSFPMode as a radio group: only the entry at the parsed position ends true,
            // and a position outside the array leaves every entry false.
            for (int i = 0; i < AutoSFPMode.Count(); i++)
            {
                AutoSFPMode[i] = (index == i) ? true : false;
            }

            // Position 0 selects SFP_MODE_2_1 and position 1 selects SFP_MODE_4_2. Every other
            // parsed value, including negative or out-of-range ones, falls through to
            // SFP_MODE_8_4.
            if (index == 0)
            {
                AutoSFPModeActive = Resources.SFP_MODE_2_1;
            }
            else if (index == 1)
            {
                AutoSFPModeActive = Resources.SFP_MODE_4_2;
            }
            else
            {
                AutoSFPModeActive = Resources.SFP_MODE_8_4;
            }

            // Both the video and the mod ranges are written here without checking
            // AutoSFPVideoEnable or AutoSFPModEnable, unlike the toggle handlers above.
            for (int i = AutoSFPVideoStart - 1; i < AutoSFPVideoEnd; i++)
            {
                SFPModeAuto[i] = AutoSFPModeActive;
            }
            for (int i = AutoSFPModStart - 1 + num16x8Boards; i < AutoSFPModEnd + num16x8Boards; i++)
            {
                SFPModeAuto[i] = AutoSFPModeActive;
            }
            UpdatePreviewBasedOnRange();
        }

        // Selects the SFP Mode to update the boards during the AutoSFP Process
        private void ExecuteCmdAutoSFPVideoInput(object sFPInfo)
        {
            int index = 0;
            if (!int.TryParse((string)sFPInfo, out index))
                return;

            // Same radio-group pattern as the SFP mode selector, applied to the AutoSFPVideoInput
            // flags.
            for (int i = 0; i < AutoSFPVideoInput.Count(); i++)
            {
                AutoSFPVideoInput[i] = (index == i) ? true : false;
            }

            // Only position 0 maps to STREAM_FORMAT_2110_20; every other parsed value maps to
            // STREAM_FORMAT_2110_22.
            if (index == 0)
            {
                AutoSFPVideoInputActive = Resources.STREAM_FORMAT_2110_20;
            }
            else
            {
                AutoSFPVideoInputActive = Resources.STREAM_FORMAT_2110_22;
            }

            // As with the SFP mode, both ranges are refilled regardless of the per-group enable
            // flags, and the preview is refreshed afterwards.
            for (int i = AutoSFPVideoStart - 1; i < AutoSFPVideoEnd; i++)
            {
                SFPVideoInputAuto[i] = AutoSFPVideoInputActive;
            }
            for (int i = AutoSFPModStart - 1 + num16x8Boards; i < AutoSFPModEnd + num16x8Boards; i++)
            {
                SFPVideoInputAuto[i] = AutoSFPVideoInputActive;
            }

            UpdatePreviewBasedOnRange();
        }

        // Selects the Video Board where the Auto SFP process will begin from
        private void ExecuteCmdAutoSFPVideoStart(object sFPInfo) {
            string propertyName = "Video I/O Board Start";   
            // GetNewRange gets the field label and the allowed bounds, 1 to num16x8Boards. Start
            // and end are set independently, so a start above the end makes the fill loops above
            // run zero times. None of these four range setters refreshes the preview.
            AutoSFPVideoStart = GetNewRange(propertyName, 1, num16x8Boards);
        }

        // Selects the Mod Board where the Auto SFP process will begin from
        private void ExecuteCmdAutoSFPModStart(object sFPInfo) {
            string propertyName = "Mod I/O Board Start";
            // Mod bounds come from num8x4Boards, not num16x8Boards. The chosen mod number is only
            // offset by num16x8Boards later, when it indexes the shared arrays.
            AutoSFPModStart = GetNewRange(propertyName, 1, num8x4Boards);
        }

        // Selects the Video Board where the Auto SFP process will end
        private void ExecuteCmdAutoSFPVideoEnd(object sFPInfo) {
            string propertyName = "Video I/O Board End";
            AutoSFPVideoEnd = GetNewRange(propertyName, 1, num16x8Boards);
        }

        // Selects the Mod Board where the Auto SFP process will end
        private void ExecuteCmdAutoSFPModEnd(object sFPInfo) {
            string propertyName = "Mod I/O Board End";
            AutoSFPModEnd = GetNewRange(propertyName, 1, num8x4Boards);
        }
        #endregion

        /// <summary>
        /// Public entry point for choosing a row by its system index. Is16x8Board is called before
        /// any list is touched.
        /// </summary>
        public void ExecuteCmdSelectInput(object src)
        {
            // The parameter must be a boxed int; the cast throws on any other type.
            SelectedSystemIndex = (int)src;

            Is16x8Board();
            // In the active list, every row whose SystemIndex equals the selection is checked and
            // every other row is unchecked, so rows that share an index all end up checked.
            for (int c = 0; c < ListOfIPLists[ListNumber].Count();c++)
            {
                if (ListOfIPLists[ListNumber][c].SystemIndex == SelectedSystemIndex)
                    ListOfIPLists[ListNumber][c].IsChecked = true;
                else
                    ListOfIPLists[ListNumber][c].IsChecked = false;
            }

            // These run after SelectedSystemIndex and the row flags are set. UpdateSelectedIndex
            // comes last because it records _currentBoardIndex, which the audio channel refresh
            // uses.
            UpdateKnobBoardSelection();
            UpdateIPBoardListDisplays();
            UpdateSelectedIndex();
        }

        private void UpdateSelectedIndex()
        {
            // On the input or output views, the filtered IP list is used and the mode choosers are
            // refreshed. On the SFP view, only the SFP list's check marks change and popups are
            // collapsed.
            if (IsCheckedInputs || IsCheckedOutputs)
            {
                for (int c = 0; c < VideoIOIPListFiltered.Count(); c++)
                {
                    if (VideoIOIPListFiltered[c].SystemIndex == SelectedSystemIndex)
                    {
                        VideoIOIPListFiltered[c].IsChecked = true;
                        _currentSystemIndex = SelectedSystemIndex;
                        // _currentBoardIndex is the 1-based position in the filtered list, not the
                        // system index; for example, a match at c = 3 stores 4.
                        _currentBoardIndex = c + 1;
                    }
                    else
                    {
                        VideoIOIPListFiltered[c].IsChecked = false;
                        // Skipping non-matching rows means the chooser flags below are set only
                        // from the selected row.
                        continue;
                    }


                    // Each chooser first clears its own flags and then sets the one whose case
                    // text equals the row's Mode. A mode string that matches no case leaves all of
                    // that chooser's flags false.
                    if (IsVideoModeChooserVisible == Visibility.Visible)
                    {
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.AutoDetect)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST20226)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211020)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.TICO4K20226)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST2110204K)] = false;

                        switch (VideoIOIPListFiltered[c].Mode)
                        {
                            case "Auto Detect": IsCheckedVideoMode[Convert.ToInt16(VideoModes.AutoDetect)] = true;
                                break;


                            case "ST 2022-6": IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST20226)] = true;
                                break;

                            case "ST 2110-20": IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211020)] = true;
                                break;
                            case "4K TICO ST 2022-6": IsCheckedVideoMode[Convert.ToInt16(VideoModes.TICO4K20226)] = true;
                                break;
                            case "4K ST 2110-20": IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST2110204K)] = true;
                                break;
                        }
                    }
                    if (IsStream2VideoModeChooserVisible == Visibility.Visible)
                    {
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211020MonitorOutput)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211022_5_1_JPEG_XS)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211022_10_1_JPEG_XS)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211022_20_1_JPEG_XS)] = false;

                        // Line breaks in the second stream's mode text become spaces, so wrapped
                        // display text still matches the single-line case labels. For example, a
                        // mode with a line feed between Monitor and Output matches the first case.
                        switch (VideoIOIPListFiltered[c].Stream2.Mode.Replace("\n", " ").Replace("\r", " "))
                        {
                            case "ST 2110-20 Monitor Output": IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211020MonitorOutput)] = true;
                                break;
                            case "ST 2110-22 5:1 JPEG-XS": IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211022_5_1_JPEG_XS)] = true;
                                break;
                            case "ST 2110-22 10:1 JPEG-XS": IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211022_10_1_JPEG_XS)] = true;
                                break;
                            case "ST 2110-22 20:1 JPEG-XS": IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211022_20_1_JPEG_XS)] = true;
                                break;
                        }
                    }
                    if (IsAudioModeChooserVisible == Visibility.Visible)
                    {
                        // All audio mode and channel flags are cleared before
                        // SetCurrentAudioChannel sets them again for the recorded board position.
                        for (int c1 = 0; c1 < IsCheckedAudioMode.Count; c1++)
                        {
                            IsCheckedAudioMode[c1] = false;
                        }

                        for (int c1 = 0; c1 < IsCheckedAudioChannel.Count; c1++)
                        {
                            IsCheckedAudioChannel[c1] = false;
                        }

                        SetCurrentAudioChannel(_currentBoardIndex);
                    }
                }
            }
            else
            {
                for (int c = 0; c < VideoIOSFPListFiltered.Count(); c++)
                {
                    // The SFP list gets the same check marks, keyed on SystemIndex.
                    if (VideoIOSFPListFiltered[c].SystemIndex == SelectedSystemIndex)
                    {
                        VideoIOSFPListFiltered[c].IsChecked = true;
                    }
                    else
                    {
                        VideoIOSFPListFiltered[c].IsChecked = false;
                        continue;
                    }
                }

                // This branch does not update _currentSystemIndex or _currentBoardIndex; it only
                // collapses the popups after the check marks change.
                CollapsePopUps();
            }                

        }

        private void UpdateKnobBoardSelection()
        {
            // Sets at most one IsVideoBoardChecked entry true: the board whose range of system
            // indices holds SystemIndex. That board's 0-based position goes into
            // currentVideoBoard. The input, output and SFP branches differ only in their per-board
            // counts and their 8x4 start index.
            if (IsCheckedInputs)
            {
                for (int c = 1; c <= numBoards; c++)
                {
                    if (SystemIndex <= startIndexInput8x4)
                    {
                        // 16x8 boards cover consecutive blocks of numInputsPer16x8Board indices,
                        // with the lower bound excluded. For example, with 16 per board,
                        // SystemIndex 20 falls in (16, 32], so c is 2 and flag 1 is set.
                        if (SystemIndex > (c - 1) * numInputsPer16x8Board && SystemIndex <= (c) * numInputsPer16x8Board)
                        {
                            // Board numbers beyond the flag array are skipped rather than indexed.
                            if (c - 1 < IsVideoBoardChecked.Count())
                            {
                                IsVideoBoardChecked[c - 1] = true;
                                currentVideoBoard = c - 1;
                            }
                        }
                        else
                        {
                            if (c - 1 < IsVideoBoardChecked.Count()) IsVideoBoardChecked[c - 1] = false;
                        }
                    }
                    else
                    {
                        // Past the 16x8 region, the same c is used, offset by half of
                        // startIndexInput8x4. For example, with startIndexInput8x4 160 and 8
                        // inputs per 8x4 board, the offset is 80. Board c = 11 then covers (160,
                        // 168], and SystemIndex 170 selects c = 12.
                        if (SystemIndex > startIndexInput8x4 && SystemIndex > (c - 1) * numInputsPer8x4Board + startIndexInput8x4 / 2 && SystemIndex <= (c) * numInputsPer8x4Board + startIndexInput8x4 / 2)
                        {
                            if (c - 1 < IsVideoBoardChecked.Count())
                            {
                                IsVideoBoardChecked[c - 1] = true;
                                currentVideoBoard = c - 1;
                            }
                        }
                        else
                        {
                            if (c - 1 < IsVideoBoardChecked.Count()) IsVideoBoardChecked[c - 1] = false;
                        }
                    }
                }
            }
            else if (IsCheckedOutputs)
            {
                // Same board search as the input branch, using the output counts and
                // startIndexOutput8x4.
                for (int c = 1; c <= numBoards; c++)
                {
                    if (SystemIndex <= startIndexOutput8x4)
                    {
                        if (SystemIndex > (c - 1) * numOutputsPer16x8Board && SystemIndex <= (c) * numOutputsPer16x8Board)
                        {
                            if (c - 1 < IsVideoBoardChecked.Count())
                            {
                                IsVideoBoardChecked[c - 1] = true;
                                currentVideoBoard = c - 1;
                            }
                        }
                        else
                        {
                            if (c - 1 < IsVideoBoardChecked.Count()) IsVideoBoardChecked[c - 1] = false;
                        }
                    }
                    else
                    {
                        if (SystemIndex > startIndexOutput8x4 && SystemIndex > (c - 1) * numOutputsPer8x4Board + startIndexOutput8x4 / 2 && SystemIndex <= (c) * numOutputsPer8x4Board + startIndexOutput8x4 / 2)
                        {
                            if (c - 1 < IsVideoBoardChecked.Count())
                            {
                                IsVideoBoardChecked[c - 1] = true;
                                currentVideoBoard = c - 1;
                            }
                        }
                        else
                        {
                            if (c - 1 < IsVideoBoardChecked.Count()) IsVideoBoardChecked[c - 1] = false;
                        }
                    }
                }
            }
            else
            {
                // When neither inputs nor outputs are checked, the same search runs over the SFP
                // counts and startIndexSFP8x4.
                for (int c = 1; c <= numBoards; c++)
                {
                    if (SystemIndex <= startIndexSFP8x4)
                    {
                        if (SystemIndex > (c - 1) * numSFPsPer16x8Board && SystemIndex <= (c) * numSFPsPer16x8Board)
                        {
                            if (c - 1 < IsVideoBoardChecked.Count())
                            {
                                IsVideoBoardChecked[c - 1] = true;
                                currentVideoBoard = c - 1;
                            }
                        }
                        else
                        {
                            if (c - 1 < IsVideoBoardChecked.Count()) IsVideoBoardChecked[c - 1] = false;
                        }
                    }
                    else
                    {
                        if (SystemIndex > startIndexSFP8x4 && SystemIndex > (c - 1) * numSFPsPer8x4Board + startIndexSFP8x4 / 2 && SystemIndex <= (c) * numSFPsPer8x4Board + startIndexSFP8x4 / 2)
                        {
                            if (c - 1 < IsVideoBoardChecked.Count())
                            {
                                IsVideoBoardChecked[c - 1] = true;
                                currentVideoBoard = c - 1;
                            }
                        }
                        else
                        {
                            if (c - 1 < IsVideoBoardChecked.Count()) IsVideoBoardChecked[c - 1] = false;
                        }
                    }
                }
            }
        }

        private void SetDefaults() {

            // Nothing is reset unless the confirmation returns true.
            if (!ConfirmDefaults()) return;

            // The reset runs on a new thread that is started and not waited on, so SetDefaults
            // returns before any list has changed.
            Thread IOThread = new Thread(() =>
            {
                if (IsCheckedInputs)
                {
                    // Inputs start at list 0, and SetDefaultsInputs steps through every second
                    // list from there; outputs pass 1 instead.
                    SetDefaultsInputs(numInputsPer16x8Board, numberOfInputsTotal, 0);
                }
                else if (IsCheckedOutputs)
                {
                    SetDefaultsOutputs(numOutputsPer16x8Board, numberOfOutputsTotal, 1);
                }
                else
                {
                    // On the SFP view, the SFP defaults are applied first. SetDefaultsEIPInputs
                    // then resets the JPEG-XS entries of list 0 to 2110-20.
                    SetDefaultsSFPs(numSFPsPer16x8Board, numberOfSFPsTotal, 6);

                    SetDefaultsEIPInputs(numberOfInputsTotal, 0);
                }
            });
            IOThread.Start();
        }

        private void SetDefaultsEIPInputs(int totalInputs, int startIndex) {
            // Works only on list 0, walking entries from startIndex up to totalInputs.
            int currentList = 0;
            bool hasSavedChanges = false;
            for (int i = startIndex; i < totalInputs; i++)
            {
                // Only entries on boards reported as JPEG-XS are changed; entries on other boards
                // are left as they are.
                int boardNumber = GetBoardNumberFromIndex(i, true);
                if (IsJPEGXSBoard(boardNumber)) {
                    // JPEG-XS board always start with 2110-20 as default
                    if (ListOfIPLists[currentList][i].Mode.CompareTo(Resources.STREAM_FORMAT_2110_20) != 0)
                    {
                        ListOfIPLists[currentList][i].Mode = Resources.STREAM_FORMAT_2110_20;
                        // The shared display text for list 0 is overwritten before being copied to
                        // the row, so later reads of ModeTextDisplay[0] also see 2110-20.
                        ModeTextDisplay[currentList] = Resources.STREAM_FORMAT_2110_20;
                        ListOfIPLists[currentList][i].ModeDisplay = ModeTextDisplay[currentList];
                        // IsSaved slot 0 tracks the mode field, the same slot SetDefaultsInputs
                        // uses for Mode.
                        ListOfIPLists[currentList][i].IsSaved[0] = STR_Unsaved;
                        hasSavedChanges = true;
                    }
                }

                if (hasSavedChanges)
                {
                    ListOfIPLists[currentList][i].HasUnsavedValue = true;
                }                
            }
        }

        private void SetDefaultsInputs(int numPerBoard, int totalInputs, int startIndex)
        {
            // Steps through lists startIndex, startIndex + 2, and so on, while the index stays
            // below Count - 1. From 0 this covers lists 0, 2, 4 and onward. List 0 gets video
            // defaults, list 2 gets audio defaults, and every other list in the walk gets ANC
            // defaults.
            for (int currentList = startIndex; currentList < ListOfIPLists.Count() - 1; currentList += 2)
            {
                int boardIndex = 0;
                int currentIndex = 0;
                // previousIndex is the 1-based SFP pair number, written as nA and nB. It restarts
                // at 1 for each list and at each board boundary.
                int previousIndex = 1;
                // The numPerBoard argument is replaced by the 16x8 input count at the start of
                // each list, because the per-board count switches to the 8x4 count partway through
                // a list.
                numPerBoard = numInputsPer16x8Board;
                bool hasSavedChanges = false;
                for (int i = 0; i < totalInputs; i++)
                {
                    // GetBoardNumberFromIndex gets true only for list 0.
                    int boardNumber = GetBoardNumberFromIndex(i, (currentList == 0) ? true : false);
                    // Two consecutive entries share one SFP. The number rises at each even i
                    // except i = 0, the first 8x4 entry, and a board boundary where it was just
                    // reset. For example, with 16 per board, i = 0 to 1 use 1A/1B, i = 2 to 3 use
                    // 2A/2B, i = 14 to 15 use 8A/8B, and i = 16 starts again at 1A/1B.
                    if (i != 0 && i != startIndex8x4Input && i % 2 == 0 && boardIndex % numPerBoard != 0)
                    {
                        previousIndex++;
                    }
                    // Entries on JPEG-XS boards keep their SFP assignment and only the others are
                    // rewritten. SFPIndex holds the 0-based form of the pair number.
                    if (!IsJPEGXSBoard(boardNumber))
                    {
                        if (ListOfIPLists[currentList][i].SFPIndex != previousIndex - 1)
                        {
                            ListOfIPLists[currentList][i].SFPIndex = previousIndex - 1;
                            ListOfIPLists[currentList][i].SFPPrimary = previousIndex + "A";
                            ListOfIPLists[currentList][i].SFPSecondary = previousIndex + "B";
                            ListOfIPLists[currentList][i].IsSaved[2] = STR_Unsaved;
                            ListOfIPLists[currentList][i].IsSaved[3] = STR_Unsaved;
                            hasSavedChanges = true;
                        }
                    }

                    // Each field is compared before it is written, so only real changes mark an
                    // IsSaved slot unsaved. Slot 1 is ST 2022-7, slots 2 and 3 are the SFPs, slots
                    // 4 to 9 are addresses, ports and IGMPv3 SSM sources, and slot 10 is the
                    // payload type.
                    if (ListOfIPLists[currentList][i].IsST20227Enabled == true)
                    {
                        ListOfIPLists[currentList][i].IsST20227Enabled = false;
                        ListOfIPLists[currentList][i].IsSaved[1] = STR_Unsaved;
                        hasSavedChanges = true;
                    }
                    if (currentList == 0)
                    {
                        if (!IsJPEGXSBoard(boardNumber))
                        {
                            if (ListOfIPLists[currentList][i].Mode.CompareTo(Resources.STREAM_FORMAT_2022_6) != 0)
                            {
                                // Non-JPEG-XS video rows default to ST 2022-6 with
                                // defaultPayloadType20226. JPEG-XS rows in list 0 keep their mode
                                // and payload type here.
                                ListOfIPLists[currentList][i].Mode = Resources.STREAM_FORMAT_2022_6;
                                ListOfIPLists[currentList][i].ModeDisplay = ModeTextDisplay[currentList];
                                ListOfIPLists[currentList][i].IsSaved[0] = STR_Unsaved;
                                hasSavedChanges = true;
                            }

                            // PayloadType is stored as text and converted for the comparison, so a
                            // non-numeric value makes Convert.ToInt16 throw.
                            if (Convert.ToInt16(ListOfIPLists[currentList][i].PayloadType) != defaultPayloadType20226)
                            {
                                ListOfIPLists[currentList][i].PayloadType = defaultPayloadType20226.ToString();
                                ListOfIPLists[currentList][i].IsSaved[10] = STR_Unsaved;
                                hasSavedChanges = true;
                            }
                        }
                    }
                    else if (currentList == 2)
                    {
                        // Audio rows store the mode as the integer value of eIpAudioMode, so both
                        // the comparison and the written value go through that integer. The
                        // display text comes from FormatAudioModeDisplay.
                        if (Convert.ToInt32(ListOfIPLists[currentList][i].Mode) != (int)SharedEnums.eIpAudioMode.AES192)
                        {
                            ListOfIPLists[currentList][i].Mode = ((int)SharedEnums.eIpAudioMode.AES192).ToString();
                            ListOfIPLists[currentList][i].ModeDisplay = FormatAudioModeDisplay(SharedEnums.eIpAudioMode.AES192);
                            ListOfIPLists[currentList][i].IsSaved[0] = STR_Unsaved;
                            hasSavedChanges = true;
                        }
                        if (Convert.ToInt16(ListOfIPLists[currentList][i].PayloadType) != defaultPayloadTypeAudio)
                        {
                            ListOfIPLists[currentList][i].PayloadType = defaultPayloadTypeAudio.ToString();
                            ListOfIPLists[currentList][i].IsSaved[10] = STR_Unsaved;
                            hasSavedChanges = true;
                        }
                    }
                    else
                    {
                        // For ANC lists, the mode and display text are assigned every time, with
                        // no comparison and no IsSaved mark.
                        ListOfIPLists[currentList][i].Mode = Resources.STREAM_FORMAT_2110_40;
                        ListOfIPLists[currentList][i].ModeDisplay = ModeTextDisplay[currentList];
                        if (Convert.ToInt16(ListOfIPLists[currentList][i].PayloadType) != defaultPayloadTypeAnc)
                        {
                            ListOfIPLists[currentList][i].PayloadType = defaultPayloadTypeAnc.ToString();
                            ListOfIPLists[currentList][i].IsSaved[10] = STR_Unsaved;
                            hasSavedChanges = true;
                        }
                    }
                    // Primary and secondary addresses and IGMPv3 SSM sources return to defaultIP,
                    // and both UDP ports return to defaultPort.
                    if (ListOfIPLists[currentList][i].IPAddressPrimary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[currentList][i].IPAddressPrimary = defaultIP;
                        ListOfIPLists[currentList][i].IsSaved[4] = STR_Unsaved;
                        hasSavedChanges = true;
                    }
                    if (ListOfIPLists[currentList][i].IPAddressSecondary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[currentList][i].IPAddressSecondary = defaultIP;
                        ListOfIPLists[currentList][i].IsSaved[5] = STR_Unsaved;
                        hasSavedChanges = true;
                    }
                    if (ListOfIPLists[currentList][i].UDPPortPrimary.CompareTo(defaultPort) != 0)
                    {
                        ListOfIPLists[currentList][i].UDPPortPrimary = defaultPort;
                        ListOfIPLists[currentList][i].IsSaved[6] = STR_Unsaved;
                        hasSavedChanges = true;
                    }
                    if (ListOfIPLists[currentList][i].UDPPortSecondary.CompareTo(defaultPort) != 0)
                    {
                        ListOfIPLists[currentList][i].UDPPortSecondary = defaultPort;
                        ListOfIPLists[currentList][i].IsSaved[7] = STR_Unsaved;
                        hasSavedChanges = true;
                    }
                    if (ListOfIPLists[currentList][i].IGMPv3SSMPrimary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[currentList][i].IGMPv3SSMPrimary = defaultIP;
                        ListOfIPLists[currentList][i].IsSaved[8] = STR_Unsaved;
                        hasSavedChanges = true;
                    }
                    if (ListOfIPLists[currentList][i].IGMPv3SSMSecondary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[currentList][i].IGMPv3SSMSecondary = defaultIP;
                        ListOfIPLists[currentList][i].IsSaved[9] = STR_Unsaved;
                        hasSavedChanges = true;
                    }

                    if (hasSavedChanges)
                    {
                        ListOfIPLists[currentList][i].HasUnsavedValue = true;
                    }

                    // boardIndex counts entries on the current board, and each full board resets
                    // previousIndex to 1. After the tenth board, boardIndex restarts at 0 and
                    // numPerBoard becomes the 8x4 input count, so later boards split at that
                    // smaller size.
                    boardIndex++;
                    if (boardIndex % numPerBoard == 0 )
                    {
                        previousIndex = 1;
                        currentIndex++;
                        if (currentIndex == 10)
                        {
                            boardIndex = 0;
                            numPerBoard = numInputsPer8x4Board;
                        }
                    }

                    // Bracket markers are hidden and the row is enabled for every entry, whether
                    // or not anything changed.
                    ListOfIPLists[currentList][i].IsTopBracketVisible = false;
                    ListOfIPLists[currentList][i].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[currentList][i].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[currentList][i].IsBottomBracketVisible = false;

                    ListOfIPLists[currentList][i].IsEnabled = true;
                    ListOfIPLists[currentList][i].IsEnabled = true;
                    ListOfIPLists[currentList][i].IsEnabled = true;
                    ListOfIPLists[currentList][i].IsEnabled = true;
                }
            }
        }
        #endregion
    }
}
