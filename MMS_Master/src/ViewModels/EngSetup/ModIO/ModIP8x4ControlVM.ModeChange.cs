/*
 * Handles the mode-selection command for one IP stream entry. It turns the chosen option number
 * into a video or audio mode text and sets the matching radio flags. It then writes the new mode
 * into the current entry of ListOfIPLists and its row in ModIOIPListFiltered, marks both unsaved,
 * and resets the payload type to a default chosen by list number and mode. If the old or the new
 * mode is a 4K TICO or 4K 2110 format, the change spreads across the group of four consecutive
 * entries, enabling or disabling siblings in the current list and in two companion lists, and ends
 * with Update4KBrackets. _currentSystemIndex and _currentBoardIndex are treated as 1-based and
 * must point at the edited row before the command runs.
 */
using System;

using MMS_Master.Models.EngSetup;
using SharedEnums;
using MMS_Master.Pages;
using MMS_Master.Properties;
using System.Diagnostics.Contracts;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        ///     ExecuteChangeModeCmd - Executes when ChangeModeCMD is pressed changed the mode accordingly(video or audio)
        /// </summary>
        private void ExecuteChangeModeCmd(object strMode)
        {
            // The command parameter arrives as a plain object and is parsed from its text.
            // Anything that is not an unsigned whole number, such as "-1" or "abc", ends the
            // command before any flag or list is touched.
            if (!uint.TryParse(strMode.ToString(), out var resultNumber))
                return;

            // Check Options button check
            var selectedMode = string.Empty;
            // This call comes before ListNumber is read below, where it picks the list inside
            // ListOfIPLists and drives the payload defaults and the display update.
            GetListNumber();
            // IsCheckedVideo decides which option table resultNumber indexes. The video table has
            // options 0 to 4 and the audio table has options 0 to 3.
            if (IsCheckedVideo)
            {
                #region selected video mode
                // Each case sets exactly one flag in IsCheckedVideoMode, so the options behave as
                // a radio group. The array is indexed by the VideoModes value converted to short.
                // A number above 4 matches no case and leaves selectedMode as set above.
                switch (resultNumber)
                {
                    // Worked example: resultNumber 3 selects STREAM_FORMAT_4K_TICO_2022_6, sets
                    // only the TICO4K20226 flag and clears the other four. Case 0 stores a literal
                    // text rather than a resource string, and no other method here tests for that
                    // text.
                    case 0:
                        selectedMode = "Auto Detect";
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.AutoDetect)] = true;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST20226)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211020)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.TICO4K20226)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST2110204K)] = false;
                        break;
                    case 1:
                        selectedMode = Resources.STREAM_FORMAT_2022_6;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.AutoDetect)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST20226)] = true;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211020)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.TICO4K20226)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST2110204K)] = false;
                        break;
                    case 2:
                        selectedMode = Resources.STREAM_FORMAT_2110_20;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.AutoDetect)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST20226)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211020)] = true;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.TICO4K20226)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST2110204K)] = false;
                        break;
                    case 3:
                        selectedMode = Resources.STREAM_FORMAT_4K_TICO_2022_6;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.AutoDetect)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST20226)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211020)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.TICO4K20226)] = true;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST2110204K)] = false;
                        break;
                    case 4:
                        selectedMode = Resources.STREAM_FORMAT_4K_2110_20;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.AutoDetect)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST20226)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST211020)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.TICO4K20226)] = false;
                        IsCheckedVideoMode[Convert.ToInt16(VideoModes.ST2110204K)] = true;
                        break;
                }
                #endregion selected video mode
            }
            else
            {
                #region selected audio mode
                // The audio table mirrors the video table with four mutually exclusive flags in
                // IsCheckedAudioMode, indexed by AudioModes converted to short. A number above 3
                // matches no case.
                switch (resultNumber)
                {
                    case 0:
                        selectedMode = Resources.STREAM_FORMAT_2110_30_L16_48K_125US;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K125us)] = true;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K1ms)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K1ms)] = false;
                        break;
                    case 1:
                        selectedMode = Resources.STREAM_FORMAT_2110_30_L16_48K_1MS;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K1ms)] = true;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K1ms)] = false;
                        break;
                    case 2:
                        selectedMode = Resources.STREAM_FORMAT_2110_30_L24_48K_125US;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K1ms)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K125us)] = true;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K1ms)] = false;
                        break;
                    case 3:
                        selectedMode = Resources.STREAM_FORMAT_2110_30_L24_48K_1MS;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L1648K1ms)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K125us)] = false;
                        IsCheckedAudioMode[Convert.ToInt16(AudioModes.L2448K1ms)] = true;
                        break;
                }
                #endregion selected audio mode
            }

            // only change val if it is different
            var existingVal = ListOfIPLists[ListNumber][_currentSystemIndex - 1].Mode;
            // string.CompareTo performs a culture-sensitive comparison, and a result of 0 counts
            // as the same mode. In that case nothing is written and no unsaved flag is raised.
            if (existingVal.CompareTo(selectedMode) != 0)
            {
                // If TICO or 4K change has to also change mode for the following entries else change only itself
                if (IsModeTICOOr4K2110(selectedMode) || IsModeTICOOr4K2110(existingVal))
                {
                    // Moving into or out of a 4K mode hands the 0-based indexes to
                    // SetStreamsToFromTICO, which rewrites the whole group of four. For example,
                    // _currentSystemIndex 6 becomes systemIndex 5, which is position 1 in the
                    // group starting at entry 4.
                    SetStreamsToFromTICO(_currentSystemIndex - 1, _currentBoardIndex - 1, selectedMode, ListNumber);
                }
                else
                {
                    // A non-4K change touches only this entry. Mode is written to both the full
                    // list and the filtered board row so the two views agree.
                    ListOfIPLists[ListNumber][_currentSystemIndex - 1].Mode = selectedMode;
                    // Slot 0 of IsSaved tracks the mode field. SetPayloadTypeFromMode uses slot 10
                    // for the payload type.
                    ListOfIPLists[ListNumber][_currentSystemIndex - 1].IsSaved[0] = "Unsaved";
                    ListOfIPLists[ListNumber][_currentSystemIndex - 1].HasUnsavedValue = true;
                    ModIOIPListFiltered[_currentBoardIndex - 1].Mode = selectedMode;
                    // Only lists 0 to 3 get a formatted ModeDisplay and the unsaved flags on the
                    // filtered row. Entries in higher-numbered lists keep their previous display
                    // text.
                    if (ListNumber == 0 || ListNumber == 1 || ListNumber == 2 || ListNumber == 3)
                    {
                        ListOfIPLists[ListNumber][_currentSystemIndex - 1].ModeDisplay = FormatAudioModeDisplay(selectedMode);
                        ModIOIPListFiltered[_currentBoardIndex - 1].IsSaved[0] = "Unsaved";
                        ModIOIPListFiltered[_currentBoardIndex - 1].HasUnsavedValue = true;
                    }
                    // This runs after Mode is stored so that the payload default matches the new
                    // mode. It compares against the stored payload and only flags a change when
                    // the value actually differs.
                    SetPayloadTypeFromMode(_currentSystemIndex - 1, _currentBoardIndex - 1, selectedMode, ListNumber);
                }
            }
        }

        /// <summary>
        /// SetPayloadTypeFromMode - Sets Default payload ID based on which mode is being chosen
        /// </summary>
        private void SetPayloadTypeFromMode(int systemIndex, int boardIndex, string modeText, int listNum)
        {
            // In lists 0 and 1 the default depends on the mode family: both 2022-6 texts get
            // defaultPayloadType20226, and both 2110-20 texts get defaultPayloadType2110. Any
            // other text, such as the auto-detect one, leaves the payload unchanged. Lists 2 and 3
            // take the audio default and every other list number takes the ANC default, whatever
            // the mode text.
            if (listNum == 0 || listNum == 1)
            {
                if (modeText.CompareTo(Resources.STREAM_FORMAT_4K_TICO_2022_6) == 0 || modeText.CompareTo(Resources.STREAM_FORMAT_2022_6) == 0)
                {
                    // PayloadType is stored as text and parsed with Convert.ToInt16 for the
                    // comparison. Non-numeric text makes that call throw FormatException. The
                    // write happens only when the parsed number differs from the default, so an
                    // unchanged payload is never marked unsaved.
                    if (Convert.ToInt16(ListOfIPLists[listNum][systemIndex].PayloadType) != defaultPayloadType20226)
                    {
                        ListOfIPLists[listNum][systemIndex].PayloadType = defaultPayloadType20226.ToString();
                        ListOfIPLists[listNum][systemIndex].IsSaved[10] = "Unsaved";
                        ListOfIPLists[listNum][systemIndex].HasUnsavedValue = true;
                        // A boardIndex of -1 skips the ModIOIPListFiltered row, and only the full
                        // list is updated.
                        if (boardIndex != -1)
                        {
                            ModIOIPListFiltered[boardIndex].PayloadType = defaultPayloadType20226.ToString();
                            ModIOIPListFiltered[boardIndex].IsSaved[10] = "Unsaved";
                            ModIOIPListFiltered[boardIndex].HasUnsavedValue = true;
                        }
                    }
                }
                else if (modeText.CompareTo(Resources.STREAM_FORMAT_2110_20) == 0 || modeText.CompareTo(Resources.STREAM_FORMAT_4K_2110_20) == 0)
                {
                    // The same compare-then-write pattern applies for the 2110-20 family,
                    // including the 4K variant. Slot 10 of IsSaved is flagged only when a write
                    // happens.
                    if (Convert.ToInt16(ListOfIPLists[listNum][systemIndex].PayloadType) != defaultPayloadType2110)
                    {
                        ListOfIPLists[listNum][systemIndex].PayloadType = defaultPayloadType2110.ToString();
                        ListOfIPLists[listNum][systemIndex].IsSaved[10] = "Unsaved";
                        ListOfIPLists[listNum][systemIndex].HasUnsavedValue = true;
                        if (boardIndex != -1)
                        {
                            ModIOIPListFiltered[boardIndex].PayloadType = defaultPayloadType2110.ToString();
                            ModIOIPListFiltered[boardIndex].IsSaved[10] = "Unsaved";
                            ModIOIPListFiltered[boardIndex].HasUnsavedValue = true;
                        }
                    }
                }
            }
            else if (listNum == 2 || listNum == 3) // Audio
            {
                // Audio lists ignore modeText entirely. Any mode change resets the payload to
                // defaultPayloadTypeAudio if it differs.
                if (Convert.ToInt16(ListOfIPLists[listNum][systemIndex].PayloadType) != defaultPayloadTypeAudio)
                {
                    ListOfIPLists[listNum][systemIndex].PayloadType = defaultPayloadTypeAudio.ToString();
                    ListOfIPLists[listNum][systemIndex].IsSaved[10] = "Unsaved";
                    ListOfIPLists[listNum][systemIndex].HasUnsavedValue = true;
                    if (boardIndex != -1)
                    {
                        ModIOIPListFiltered[boardIndex].PayloadType = defaultPayloadTypeAudio.ToString();
                        ModIOIPListFiltered[boardIndex].IsSaved[10] = "Unsaved";
                        ModIOIPListFiltered[boardIndex].HasUnsavedValue = true;
                    }
                }
            }
            else // ANC
            {
                // The final branch catches every list number other than 0 to 3, so a new list
                // index would fall into the ANC default unless a branch is added for it.
                if (Convert.ToInt16(ListOfIPLists[listNum][systemIndex].PayloadType) != defaultPayloadTypeAnc)
                {
                    ListOfIPLists[listNum][systemIndex].PayloadType = defaultPayloadTypeAnc.ToString();
                    ListOfIPLists[listNum][systemIndex].IsSaved[10] = "Unsaved";
                    ListOfIPLists[listNum][systemIndex].HasUnsavedValue = true;
                    if (boardIndex != -1)
                    {
                        ModIOIPListFiltered[boardIndex].PayloadType = defaultPayloadTypeAnc.ToString();
                        ModIOIPListFiltered[boardIndex].IsSaved[10] = "Unsaved";
                        ModIOIPListFiltered[boardIndex].HasUnsavedValue = true;
                    }
                }
            }
        }

        /// <summary>
        ///  Checks to see if the mode being set is TICO or a 4K 2110
        /// </summary>
        private bool IsModeTICOOr4K2110(string modeText)
        {
            // Matches only the two 4K formats by exact text. The 2022-6, 2110-20, auto-detect and
            // audio texts all return false, so only these two trigger the group-wide handling in
            // ExecuteChangeModeCmd.
            return modeText.CompareTo(Resources.STREAM_FORMAT_4K_TICO_2022_6) == 0 || modeText.CompareTo(Resources.STREAM_FORMAT_4K_2110_20) == 0;
        }

        /// <summary>
        /// Treats entries as groups of four consecutive system indexes (0–3, 4–7, and so on) and
        /// uses systemIndex % 4 to find which position was edited. With a 4K mode, the group's
        /// first entry carries the mode and the others are disabled, except in list 1, where
        /// position 1 stays enabled as a 1080p monitor. With a non-4K mode the siblings are enabled
        /// again. Enable flags are mirrored into two companion lists and into ModIOIPListFiltered
        /// at the same offsets from boardIndex.
        /// </summary>
        private void SetStreamsToFromTICO(int systemIndex, int boardIndex, string modeText, int listNum)
        {
            // The group size is used in the modulo tests and loop bounds, but the branches below
            // are written for exactly positions 0 to 3.
            int numStreamsPerEntry = 4;
            string payloadType = defaultPayloadType2110.ToString();
            // listNum 0 pairs with lists 2 and 4, and any other listNum pairs with lists 3 and 5.
            // Only IsEnabled is changed in these companion lists, never Mode or PayloadType.
            int _ListNum3 = listNum == 0 ? 2 : 3;
            int _ListNum4 = listNum == 0 ? 4 : 5;

            if (modeText.CompareTo(Resources.STREAM_FORMAT_2022_6) == 0 || modeText.CompareTo(Resources.STREAM_FORMAT_4K_TICO_2022_6) == 0)
            {
                payloadType = defaultPayloadType20226.ToString();
            }

            // Position 0 case: for example, systemIndex 8 gives 8 % 4 = 0, and entries 9, 10 and
            // 11 are the siblings handled by the loop below.
            if (systemIndex % numStreamsPerEntry == 0) // System 1
            {
                // The first entry gets the raw mode text as its ModeDisplay, not the formatted
                // text that ExecuteChangeModeCmd uses for non-4K changes.
                ListOfIPLists[listNum][systemIndex].Mode = modeText;
                ListOfIPLists[listNum][systemIndex].IsSaved[0] = "Unsaved";
                ListOfIPLists[listNum][systemIndex].HasUnsavedValue = true;
                ListOfIPLists[listNum][systemIndex].ModeDisplay = modeText;
                if (boardIndex != -1)
                {
                    ModIOIPListFiltered[boardIndex].Mode = modeText;
                    ModIOIPListFiltered[boardIndex].IsSaved[0] = "Unsaved";
                    ModIOIPListFiltered[boardIndex].HasUnsavedValue = true;
                }
                SetPayloadTypeFromMode(systemIndex, boardIndex, modeText, listNum);
                // Only have first entry to change and disable rest
                for (int ch = 1; ch < numStreamsPerEntry; ch++)
                {
                    // For a 4K mode, siblings 1 to 3 are disabled in all three lists. The
                    // exception is list 1 with ch 1, which stays enabled, shows the monitor suffix
                    // and receives its own payload default.
                    if (IsModeTICOOr4K2110(modeText))
                    {
                        if (listNum == 1 && ch == 1)
                        {
                            //Keep enabled and set same value for 1080p monitor
                            ListOfIPLists[listNum][systemIndex + ch].IsEnabled = true;
                            ListOfIPLists[listNum][systemIndex + ch].ModeDisplay = modeText + "\n1080p Monitor";
                            SetPayloadTypeFromMode(systemIndex + ch, boardIndex, modeText, listNum);
                            if (boardIndex != -1)
                            {
                                ModIOIPListFiltered[boardIndex + ch].IsEnabled = true;
                            }
                        }
                        else
                        {
                            ListOfIPLists[listNum][systemIndex + ch].IsEnabled = false;
                            if (boardIndex != -1)
                            {
                                ModIOIPListFiltered[boardIndex + ch].IsEnabled = false;
                            }
                        }

                        // The companion lists are disabled for every sibling, including the list 1
                        // monitor entry that stays enabled in its own list.
                        ListOfIPLists[_ListNum3][systemIndex + ch].IsEnabled = false;
                        ListOfIPLists[_ListNum4][systemIndex + ch].IsEnabled = false;
                    }
                    else // Enable all and set same value in other tabs                    
                    {
                        // For a non-4K mode the siblings are enabled in every list, but their Mode
                        // is not rewritten. In list 1, the second entry's display drops the
                        // monitor suffix and shows the plain mode text.
                        ListOfIPLists[listNum][systemIndex + ch].IsEnabled = true;
                        if (listNum == 1 && ch == 1)
                        {
                            //Keep enabled and set same value for 1080p monitor
                            ListOfIPLists[listNum][systemIndex + ch].ModeDisplay = modeText;
                        }
                        ListOfIPLists[_ListNum3][systemIndex + ch].IsEnabled = true;
                        ListOfIPLists[_ListNum4][systemIndex + ch].IsEnabled = true;

                        if (boardIndex != -1)
                        {
                            ModIOIPListFiltered[boardIndex + ch].IsEnabled = true;
                        }
                    }
                }
            }
            else if (systemIndex % numStreamsPerEntry == 1)// System 2
            {
                // Position 1 case: for example, systemIndex 9 belongs to the group starting at 8.
                // A 4K mode turns the edited entry into the monitor (list 1) or disables it, and
                // the mode itself moves to entry systemIndex - 1, the group's first.
                if (IsModeTICOOr4K2110(modeText))
                {
                    if (listNum == 1)
                    {
                        ListOfIPLists[listNum][systemIndex].IsEnabled = true;
                        ListOfIPLists[listNum][systemIndex].ModeDisplay = modeText + "\n1080p Monitor";
                        SetPayloadTypeFromMode(systemIndex, boardIndex, modeText, listNum);
                        if (boardIndex != -1)
                        {
                            ModIOIPListFiltered[boardIndex].IsEnabled = true;
                        }
                    }
                    else
                    {
                        ListOfIPLists[listNum][systemIndex].IsEnabled = false;
                        if (boardIndex != -1)
                        {
                            ModIOIPListFiltered[boardIndex].IsEnabled = false;
                        }
                    }

                    // The edited entry is disabled in both companion lists whether or not it stays
                    // enabled as a monitor in list 1.
                    ListOfIPLists[_ListNum3][systemIndex].IsEnabled = false;
                    ListOfIPLists[_ListNum4][systemIndex].IsEnabled = false;

                    // Also update System 1
                    ListOfIPLists[listNum][systemIndex - 1].Mode = modeText;
                    ListOfIPLists[listNum][systemIndex - 1].IsSaved[0] = "Unsaved";
                    ListOfIPLists[listNum][systemIndex - 1].HasUnsavedValue = true;
                    ListOfIPLists[listNum][systemIndex - 1].ModeDisplay = modeText;
                    if (boardIndex != -1)
                    {
                        ModIOIPListFiltered[boardIndex - 1].Mode = modeText;
                        ModIOIPListFiltered[boardIndex - 1].IsSaved[0] = "Unsaved";
                        ModIOIPListFiltered[boardIndex - 1].HasUnsavedValue = true;
                    }
                    // The group's first entry gets the 4K payload default, matching the mode just
                    // written to it.
                    SetPayloadTypeFromMode(systemIndex - 1, boardIndex - 1, modeText, listNum);
                }
                else // Enable all and set same value in other tabs
                {
                    // In this non-4K branch, no entry's Mode is written. Only enable flags change
                    // and, in list 1, the first entry's display text.
                    ListOfIPLists[listNum][systemIndex].IsEnabled = true;
                    if (listNum == 1)
                    {
                        //Keep enabled and set same value for 1080p monitor
                        ListOfIPLists[listNum][systemIndex - 1].ModeDisplay = modeText;
                    }
                    ListOfIPLists[_ListNum3][systemIndex].IsEnabled = true;
                    ListOfIPLists[_ListNum4][systemIndex].IsEnabled = true;

                    if (boardIndex != -1)
                    {
                        ModIOIPListFiltered[boardIndex - 1].IsEnabled = true;
                    }
                }

                // The loop covers clearIndex 1 and 2, meaning entries systemIndex + 1 and + 2,
                // which are positions 2 and 3 of the group. With systemIndex 9 these are entries
                // 10 and 11.
                for (int clearIndex = 1; clearIndex < numStreamsPerEntry - 1; clearIndex++)
                {
                    if (IsModeTICOOr4K2110(modeText))
                    {
                        ListOfIPLists[listNum][systemIndex + clearIndex].IsEnabled = false;
                        ListOfIPLists[_ListNum3][systemIndex + clearIndex].IsEnabled = false;
                        ListOfIPLists[_ListNum4][systemIndex + clearIndex].IsEnabled = false;
                        if (boardIndex != -1)
                        {
                            ModIOIPListFiltered[boardIndex + clearIndex].IsEnabled = false;
                        }
                    }
                    else // Enable all and set same value in other tabs                    
                    {
                        // In the non-4K case, positions 2 and 3 end up enabled in the current
                        // list, both companion lists and the filtered rows.
                        ListOfIPLists[listNum][systemIndex + clearIndex].IsEnabled = true;
                        ListOfIPLists[_ListNum4][systemIndex + clearIndex].IsEnabled = false;
                        ListOfIPLists[_ListNum3][systemIndex + clearIndex].IsEnabled = true;
                        ListOfIPLists[_ListNum4][systemIndex + clearIndex].IsEnabled = true;

                        if (boardIndex != -1)
                        {
                            ModIOIPListFiltered[boardIndex + clearIndex].IsEnabled = true;
                        }
                    }
                }
            }
            else if (systemIndex % numStreamsPerEntry == 2) // System 3
            {
                // Position 2 case: the edited entry and the one after it (positions 2 and 3) are
                // set directly. For example, systemIndex 10 sets entries 10 and 11, and the loop
                // below then walks back to 9 and 8.
                if (IsModeTICOOr4K2110(modeText))
                {
                    ListOfIPLists[listNum][systemIndex].IsEnabled = false;
                    ListOfIPLists[_ListNum3][systemIndex].IsEnabled = false;
                    ListOfIPLists[_ListNum4][systemIndex].IsEnabled = false;
                    if (boardIndex != -1)
                    {
                        ModIOIPListFiltered[boardIndex].IsEnabled = false;
                    }
                    ListOfIPLists[listNum][systemIndex + 1].IsEnabled = false;
                    ListOfIPLists[_ListNum3][systemIndex + 1].IsEnabled = false;
                    ListOfIPLists[_ListNum4][systemIndex + 1].IsEnabled = false;
                    if (boardIndex != -1)
                    {
                        ModIOIPListFiltered[boardIndex + 1].IsEnabled = false;
                    }
                }
                else // Enable all and set same value in other tabs                    
                {
                    ListOfIPLists[listNum][systemIndex].IsEnabled = true;
                    ListOfIPLists[_ListNum3][systemIndex].IsEnabled = true;
                    ListOfIPLists[_ListNum4][systemIndex].IsEnabled = true;

                    if (boardIndex != -1)
                    {
                        ModIOIPListFiltered[boardIndex].IsEnabled = true;
                    }
                    ListOfIPLists[listNum][systemIndex + 1].IsEnabled = true;
                    ListOfIPLists[_ListNum3][systemIndex + 1].IsEnabled = true;
                    ListOfIPLists[_ListNum4][systemIndex + 1].IsEnabled = true;

                    if (boardIndex != -1)
                    {
                        ModIOIPListFiltered[boardIndex + 1].IsEnabled = true;
                    }
                }

                // This loop walks backwards: clearIndex 1 reaches position 1 (systemIndex - 1),
                // and clearIndex 2 reaches position 0, the group start.
                for (int clearIndex = 1; clearIndex < numStreamsPerEntry - 1; clearIndex++)
                {
                    if (IsModeTICOOr4K2110(modeText))
                    {
                        // Keep monitor enabled
                        if (listNum == 1 && clearIndex == 1)
                        {
                            //Keep enabled and set same value for 1080p monitor
                            ListOfIPLists[listNum][systemIndex - clearIndex].IsEnabled = true;
                            ListOfIPLists[listNum][systemIndex - clearIndex].ModeDisplay = modeText + "\n1080p Monitor";
                            SetPayloadTypeFromMode(systemIndex - clearIndex, boardIndex - clearIndex, modeText, listNum);
                            if (boardIndex != -1)
                            {
                                ModIOIPListFiltered[boardIndex - clearIndex].IsEnabled = true;

                            }
                            ListOfIPLists[_ListNum3][systemIndex - clearIndex].IsEnabled = false;
                            ListOfIPLists[_ListNum4][systemIndex - clearIndex].IsEnabled = false;
                        }
                        else
                        {
                            // Position 0 receives the 4K mode, unsaved flags and payload default,
                            // and stays enabled in the companion lists. Outside list 1, position 1
                            // is disabled everywhere.
                            if (clearIndex == 2)
                            {
                                ListOfIPLists[listNum][systemIndex - clearIndex].Mode = modeText;
                                ListOfIPLists[listNum][systemIndex - clearIndex].IsSaved[0] = "Unsaved";
                                ListOfIPLists[listNum][systemIndex - clearIndex].HasUnsavedValue = true;
                                ListOfIPLists[listNum][systemIndex - clearIndex].ModeDisplay = modeText;
                                if (boardIndex != -1)
                                {
                                    ModIOIPListFiltered[boardIndex - clearIndex].Mode = modeText;
                                    ModIOIPListFiltered[boardIndex - clearIndex].IsSaved[0] = "Unsaved";
                                    ModIOIPListFiltered[boardIndex - clearIndex].HasUnsavedValue = true;
                                }
                                SetPayloadTypeFromMode(systemIndex - clearIndex, boardIndex - clearIndex, modeText, listNum);

                                // The group's first entry is the one that stays enabled in the
                                // companion lists while the 4K mode spans the group.
                                ListOfIPLists[_ListNum3][systemIndex - clearIndex].IsEnabled = true;
                                ListOfIPLists[_ListNum4][systemIndex - clearIndex].IsEnabled = true;
                            }
                            else
                            {
                                ListOfIPLists[listNum][systemIndex - clearIndex].IsEnabled = false;
                                ListOfIPLists[_ListNum3][systemIndex - clearIndex].IsEnabled = false;
                                ListOfIPLists[_ListNum4][systemIndex - clearIndex].IsEnabled = false;
                                if (boardIndex != -1)
                                {
                                    ModIOIPListFiltered[boardIndex - clearIndex].IsEnabled = false;
                                }

                                ListOfIPLists[_ListNum3][systemIndex - clearIndex].IsEnabled = false;
                                ListOfIPLists[_ListNum4][systemIndex - clearIndex].IsEnabled = false;
                            }
                        }
                    }
                    else // Enable all and set same value in other tabs                    
                    {
                        // In the non-4K case, positions 1 and 0 are enabled in all three lists.
                        // Their Mode and display text are left as they were.
                        ListOfIPLists[listNum][systemIndex - clearIndex].IsEnabled = true;

                        ListOfIPLists[_ListNum3][systemIndex - clearIndex].IsEnabled = true;

                        ListOfIPLists[_ListNum4][systemIndex - clearIndex].IsEnabled = true;

                        if (boardIndex != -1)
                        {
                            ModIOIPListFiltered[boardIndex - clearIndex].IsEnabled = true;
                        }
                    }
                }
            }
            else// System 4
            {
                // Position 3 case: clearIndex runs from 0 to 3, so it walks from the edited entry
                // down to the group start. For example, systemIndex 11 visits entries 11, 10, 9
                // and 8. clearIndex 2 lands on position 1, the list 1 monitor slot, and clearIndex
                // 3 lands on position 0, which receives the mode.
                for (int clearIndex = 0; clearIndex < numStreamsPerEntry; clearIndex++)
                {
                    if (IsModeTICOOr4K2110(modeText))
                    {
                        if (listNum == 1 && clearIndex == 2)
                        {
                            //Keep enabled and set same value for 1080p monitor
                            ListOfIPLists[listNum][systemIndex - clearIndex].IsEnabled = true;
                            ListOfIPLists[listNum][systemIndex - clearIndex].ModeDisplay = modeText + "\n1080p Monitor";
                            SetPayloadTypeFromMode(systemIndex - clearIndex, boardIndex - clearIndex, modeText, listNum);
                            if (boardIndex != -1)
                            {
                                ModIOIPListFiltered[boardIndex - clearIndex].IsEnabled = true;
                            }
                            ListOfIPLists[_ListNum3][systemIndex - clearIndex].IsEnabled = false;
                            ListOfIPLists[_ListNum4][systemIndex - clearIndex].IsEnabled = false;
                        }
                        else
                        {
                            // For a 4K mode, clearIndex 0 and 1 are disabled everywhere, and so is
                            // clearIndex 2 outside list 1. Only clearIndex 3, the group start,
                            // gets the mode and stays enabled in the companion lists.
                            if (clearIndex != 3)
                            {
                                ListOfIPLists[listNum][systemIndex - clearIndex].IsEnabled = false;
                                if (boardIndex != -1)
                                {
                                    ModIOIPListFiltered[boardIndex - clearIndex].IsEnabled = false;
                                }
                                ListOfIPLists[_ListNum3][systemIndex - clearIndex].IsEnabled = false;
                                ListOfIPLists[_ListNum4][systemIndex - clearIndex].IsEnabled = false;
                            }
                            else
                            {
                                ListOfIPLists[listNum][systemIndex - clearIndex].Mode = modeText;
                                ListOfIPLists[listNum][systemIndex - clearIndex].IsSaved[0] = "Unsaved";
                                ListOfIPLists[listNum][systemIndex - clearIndex].HasUnsavedValue = true;
                                ListOfIPLists[listNum][systemIndex - clearIndex].ModeDisplay = modeText;
                                if (boardIndex != -1)
                                {
                                    ModIOIPListFiltered[boardIndex - clearIndex].Mode = modeText;
                                    ModIOIPListFiltered[boardIndex - clearIndex].IsSaved[0] = "Unsaved";
                                    ModIOIPListFiltered[boardIndex - clearIndex].HasUnsavedValue = true;
                                }
                                // The group start's payload is reset from the 4K mode using the
                                // same compare-then-write rule as every other call.
                                SetPayloadTypeFromMode(systemIndex - clearIndex, boardIndex - clearIndex, modeText, listNum);

                                ListOfIPLists[_ListNum3][systemIndex - clearIndex].IsEnabled = true;
                                ListOfIPLists[_ListNum4][systemIndex - clearIndex].IsEnabled = true;
                            }
                        }
                    }
                    else // Enable all and set same value in other tabs                    
                    {
                        // In the non-4K case, all four positions are enabled in every list. In
                        // list 1, position 1 drops the monitor suffix from its display text.
                        ListOfIPLists[listNum][systemIndex - clearIndex].IsEnabled = true;
                        if (listNum == 1 && clearIndex == 2)
                        {
                            //Keep enabled and set same value for 1080p monitor
                            ListOfIPLists[listNum][systemIndex - clearIndex].ModeDisplay = modeText;
                        }

                        ListOfIPLists[_ListNum3][systemIndex - clearIndex].IsEnabled = true;

                        ListOfIPLists[_ListNum4][systemIndex - clearIndex].IsEnabled = true;

                        if (boardIndex != -1)
                        {
                            ModIOIPListFiltered[boardIndex - clearIndex].IsEnabled = true;
                        }
                    }
                }
            }
            //If TICO, the 4 streams become one, also update 4K for previous call
            Update4KBrackets(modeText, systemIndex, listNum);
        }
    }
}
