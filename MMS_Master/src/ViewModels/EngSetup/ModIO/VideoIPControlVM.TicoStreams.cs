/*
 * Maps audio channel counts to engine audio-mode values, and keeps the IP stream rows of a video
 * board consistent when one row's mode changes. The 4K TICO 2022-6 format takes up a whole group
 * of four consecutive rows. SetStreamsToFromTICO takes four inputs: the edited row's index in the
 * full list, its index in VideoIOIPListFiltered (or -1), the chosen mode text, and the list it
 * sits in (0 or 1). It finds the row's position in its group of four, then enables or disables the
 * group's rows in that list and in two companion lists. In TICO it also writes the mode to the
 * group's first row. Each row that takes on a mode goes through SetPayloadTypeFromMode, which
 * resets its payload type to the format's default and flags it unsaved. Mode, saved-flag and
 * enable changes on the edited list are repeated in the filtered view whenever a filtered index is
 * given.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using UIShared;
using System.Threading;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        // translate audio modes to engine enum without the problem of enum's always being screwed up by Evertz
        private static eIpAudioMode get16Bit125uSecEnum(int numberOfChannels)
        {
            // Maps a channel count of 1 to 16 to the matching 16-bit, 125 µs stereo mode, so 3
            // gives STEREO16_3_Chs_125uSec.
            switch (numberOfChannels)
            {
                case 1:
                    return eIpAudioMode.STEREO16_1_Chs_125uSec;
                case 2:
                    return eIpAudioMode.STEREO16_2_Chs_125uSec;
                case 3:
                    return eIpAudioMode.STEREO16_3_Chs_125uSec;
                case 4:
                    return eIpAudioMode.STEREO16_4_Chs_125uSec;
                case 5:
                    return eIpAudioMode.STEREO16_5_Chs_125uSec;
                case 6:
                    return eIpAudioMode.STEREO16_6_Chs_125uSec;
                case 7:
                    return eIpAudioMode.STEREO16_7_Chs_125uSec;
                case 8:
                    return eIpAudioMode.STEREO16_8_Chs_125uSec;
                case 9:
                    return eIpAudioMode.STEREO16_9_Chs_125uSec;
                case 10:
                    return eIpAudioMode.STEREO16_10_Chs_125uSec;
                case 11:
                    return eIpAudioMode.STEREO16_11_Chs_125uSec;
                case 12:
                    return eIpAudioMode.STEREO16_12_Chs_125uSec;
                case 13:
                    return eIpAudioMode.STEREO16_13_Chs_125uSec;
                case 14:
                    return eIpAudioMode.STEREO16_14_Chs_125uSec;
                case 15:
                    return eIpAudioMode.STEREO16_15_Chs_125uSec;
                case 16:
                    return eIpAudioMode.STEREO16_16_Chs_125uSec;
                // Counts outside 1 to 16, including 0 and negatives, are clamped to the largest
                // mode rather than rejected; a count of 20 or of 0 both give the 16-channel mode.
                default:
                    return eIpAudioMode.STEREO16_16_Chs_125uSec;
            }
        }

        /// <summary>
        /// Same mapping as the 16-bit helper, but it selects the 24-bit, 125 µs stereo modes; for
        /// example, 8 gives STEREO24_8_Chs_125uSec.
        /// </summary>
        private static eIpAudioMode get24Bit125uSecEnum(int numberOfChannels)
        {
            switch (numberOfChannels)
            {
                case 1:
                    return eIpAudioMode.STEREO24_1_Chs_125uSec;
                case 2:
                    return eIpAudioMode.STEREO24_2_Chs_125uSec;
                case 3:
                    return eIpAudioMode.STEREO24_3_Chs_125uSec;
                case 4:
                    return eIpAudioMode.STEREO24_4_Chs_125uSec;
                case 5:
                    return eIpAudioMode.STEREO24_5_Chs_125uSec;
                case 6:
                    return eIpAudioMode.STEREO24_6_Chs_125uSec;
                case 7:
                    return eIpAudioMode.STEREO24_7_Chs_125uSec;
                case 8:
                    return eIpAudioMode.STEREO24_8_Chs_125uSec;
                case 9:
                    return eIpAudioMode.STEREO24_9_Chs_125uSec;
                case 10:
                    return eIpAudioMode.STEREO24_10_Chs_125uSec;
                case 11:
                    return eIpAudioMode.STEREO24_11_Chs_125uSec;
                case 12:
                    return eIpAudioMode.STEREO24_12_Chs_125uSec;
                case 13:
                    return eIpAudioMode.STEREO24_13_Chs_125uSec;
                case 14:
                    return eIpAudioMode.STEREO24_14_Chs_125uSec;
                case 15:
                    return eIpAudioMode.STEREO24_15_Chs_125uSec;
                case 16:
                    return eIpAudioMode.STEREO24_16_Chs_125uSec;
                // As in the 16-bit helper, any count outside 1 to 16 returns the 16-channel mode,
                // so a caller that must refuse bad counts has to check them first.
                default:
                    return eIpAudioMode.STEREO24_16_Chs_125uSec;
            }
        }
        /// <summary>
        /// Resets one row's payload type to the default for its kind of stream and marks it
        /// unsaved, but only when the stored value differs, so repeated calls leave an already
        /// matching row's saved state alone. listNum picks the kind. Lists 0 and 1 go by the mode
        /// text, lists 2 and 3 take the audio default, and any other list takes the ancillary
        /// default. boardIndex is the same row in VideoIOIPListFiltered, or -1 when there is none
        /// to update.
        /// </summary>
        private void SetPayloadTypeFromMode(int systemIndex, int boardIndex, string modeText, int listNum)
        {
            // For video rows only the 2022-6 family (HD and 4K TICO) and the 2110-20 family (HD
            // and 4K) are recognised; any other mode text leaves the payload type untouched.
            if (listNum == 0 || listNum == 1) //mode or monitor row
            {
                if ((modeText.CompareTo(Properties.Resources.STREAM_FORMAT_4K_TICO_2022_6) == 0) || (modeText.CompareTo(Properties.Resources.STREAM_FORMAT_2022_6) == 0))
                {
                    // PayloadType is held as text and parsed with Convert.ToInt16, so text that is
                    // not a valid 16-bit integer, such as an empty string, throws a
                    // FormatException here rather than being replaced. A stored value that differs
                    // from the default is overwritten; one equal to it is left alone and stays
                    // saved.
                    if (Convert.ToInt16(ListOfIPLists[listNum][systemIndex].PayloadType) != this.defaultPayloadType20226)
                    {
                        ListOfIPLists[listNum][systemIndex].PayloadType = defaultPayloadType20226.ToString();
                        // Slot 10 of IsSaved is the flag this code uses for the payload-type
                        // column; it is set together with HasUnsavedValue so both the per-column
                        // and the whole-row unsaved state record the change.
                        ListOfIPLists[listNum][systemIndex].IsSaved[10] = STR_Unsaved;
                        ListOfIPLists[listNum][systemIndex].HasUnsavedValue = true;

                        // Repeats the same three writes in the filtered board view; a boardIndex
                        // of -1 skips this.
                        if (boardIndex != -1)
                        {
                            VideoIOIPListFiltered[boardIndex].PayloadType = defaultPayloadType20226.ToString();
                            VideoIOIPListFiltered[boardIndex].IsSaved[10] = STR_Unsaved;
                            VideoIOIPListFiltered[boardIndex].HasUnsavedValue = true;
                        }
                    }
                }
                else if ((modeText.CompareTo(Properties.Resources.STREAM_FORMAT_2110_20) == 0) || (modeText.CompareTo(Properties.Resources.STREAM_FORMAT_4K_2110_20) == 0))
                {
                    // 2110-20 rows, HD or 4K, take the 2110 default; the test and the writes
                    // follow the 2022-6 branch exactly.
                    if (Convert.ToInt16(ListOfIPLists[listNum][systemIndex].PayloadType) != this.defaultPayloadType2110)
                    {
                        ListOfIPLists[listNum][systemIndex].PayloadType = defaultPayloadType2110.ToString();
                        ListOfIPLists[listNum][systemIndex].IsSaved[10] = STR_Unsaved;
                        ListOfIPLists[listNum][systemIndex].HasUnsavedValue = true;

                        if (boardIndex != -1)
                        {
                            VideoIOIPListFiltered[boardIndex].PayloadType = defaultPayloadType2110.ToString();
                            VideoIOIPListFiltered[boardIndex].IsSaved[10] = STR_Unsaved;
                            VideoIOIPListFiltered[boardIndex].HasUnsavedValue = true;
                        }
                    }
                }
            }
            else if (listNum == 2 || listNum == 3)
            {
                // Lists 2 and 3 get the audio default whatever modeText holds, so the text passed
                // in has no effect for these rows.
                if (Convert.ToInt16(ListOfIPLists[listNum][systemIndex].PayloadType) != this.defaultPayloadTypeAudio)
                {
                    ListOfIPLists[listNum][systemIndex].PayloadType = this.defaultPayloadTypeAudio.ToString();
                    ListOfIPLists[listNum][systemIndex].IsSaved[10] = STR_Unsaved;
                    ListOfIPLists[listNum][systemIndex].HasUnsavedValue = true;

                    if (boardIndex != -1)
                    {
                        VideoIOIPListFiltered[boardIndex].PayloadType = this.defaultPayloadTypeAudio.ToString();
                        VideoIOIPListFiltered[boardIndex].IsSaved[10] = STR_Unsaved;
                        VideoIOIPListFiltered[boardIndex].HasUnsavedValue = true;
                    }
                }
            }
            else
            {
                // Every other list number falls here and gets the ancillary default.
                if (Convert.ToInt16(ListOfIPLists[listNum][systemIndex].PayloadType) != this.defaultPayloadTypeAnc)
                {
                    ListOfIPLists[listNum][systemIndex].PayloadType = this.defaultPayloadTypeAnc.ToString();
                    ListOfIPLists[listNum][systemIndex].IsSaved[10] = STR_Unsaved;
                    ListOfIPLists[listNum][systemIndex].HasUnsavedValue = true;

                    if (boardIndex != -1)
                    {
                        VideoIOIPListFiltered[boardIndex].PayloadType = this.defaultPayloadTypeAnc.ToString();
                        VideoIOIPListFiltered[boardIndex].IsSaved[10] = STR_Unsaved;
                        VideoIOIPListFiltered[boardIndex].HasUnsavedValue = true;
                    }
                }
            }
        }
        /// <summary>
        /// True only when the text compares equal to the 4K TICO 2022-6 resource string; the HD
        /// modes and 4K 2110-20 return false and so take the all-enabled paths below.
        /// </summary>
        private bool IsModeTICO(string modeText)
        {
            return modeText.CompareTo(Properties.Resources.STREAM_FORMAT_4K_TICO_2022_6) == 0;
        }
        /// <summary>
        /// Applies a mode chosen on one row of list 0 or 1 to that row's whole group of four. The
        /// row's position in the group (systemIndex % 4) picks one of four branches, and each
        /// branch reaches the other rows by offsets from systemIndex. In 4K TICO, the group's first
        /// row takes the mode and payload type, and the second row stays enabled as a 1080p monitor
        /// on list 1 but is disabled on list 0. The remaining rows of the edited list, and the
        /// companion rows of positions 1 to 3, are disabled. For any other mode the group's other
        /// rows are enabled again.
        /// </summary>
        private void SetStreamsToFromTICO(int systemIndex, int boardIndex, string modeText, int listNum)
        {
            // The group size is fixed at four. Example: systemIndex 6 gives 6 % 4 = 2, so rows 4
            // to 7 form the group and row 4 is its first row.
            int chPerStream = 4;
            // The companion rows are chosen from listNum: 0 gives rows 2 and 4, and any other
            // value gives rows 3 and 5. Their entries at the same index are enabled or disabled
            // along with the edited row, but their mode, payload and saved flags, and their
            // filtered-view entries, are not written here.
            int BCRow = (listNum == 0 ? 2 : 3);
            int SPRow = (listNum == 0 ? 4 : 5);

            // change mode, if options are disabled, restore settings
            if ((systemIndex % chPerStream) == 0)
            {
                // First row of a group: the edited row is itself the row that carries the mode, so
                // its Mode, ModeDisplay and mode saved flag (slot 0 of IsSaved) are written
                // directly.
                ListOfIPLists[listNum][systemIndex].Mode = modeText;
                ListOfIPLists[listNum][systemIndex].IsSaved[0] = STR_Unsaved;
                ListOfIPLists[listNum][systemIndex].HasUnsavedValue = true;
                ListOfIPLists[listNum][systemIndex].ModeDisplay = modeText;
                if (boardIndex != -1)
                {
                    VideoIOIPListFiltered[boardIndex].Mode = modeText;
                    VideoIOIPListFiltered[boardIndex].IsSaved[0] = STR_Unsaved;
                    VideoIOIPListFiltered[boardIndex].HasUnsavedValue = true;
                }
                // Runs after Mode is written so the payload default follows the new format; it
                // writes only if the stored value differs.
                SetPayloadTypeFromMode(systemIndex, boardIndex, modeText, listNum);

                // Walks rows systemIndex+1 to systemIndex+3, the rest of the group; the filtered
                // view is indexed with the same offsets, so boardIndex+ch is treated as the same
                // channel there.
                for (int ch = 1; ch < chPerStream; ch++)
                {
                    if (IsModeTICO(modeText))
                    {
                        //always disable all but the monitor channel when in 4K TICO mode
                        if (listNum == 1 && ch == 1)
                        {
                            // On list 1 the group's second row stays usable, labelled with the
                            // mode plus a 1080p monitor line, and its payload type is reset; its
                            // Mode value itself is not written, only its display text.
                            ListOfIPLists[listNum][systemIndex + ch].IsEnabled = true;
                            ListOfIPLists[listNum][systemIndex + ch].ModeDisplay = modeText + "\n" + "1080p Monitor";
                            SetPayloadTypeFromMode(systemIndex + ch, boardIndex, modeText, listNum);
                            if (boardIndex != -1)
                            {
                                VideoIOIPListFiltered[boardIndex + ch].IsEnabled = true;
                            }
                        }
                        else
                        {
                            // All other rows of the group in the edited list are disabled; list 0
                            // has no monitor row, so its second row also lands here.
                            ListOfIPLists[listNum][systemIndex + ch].IsEnabled = false;
                            if (boardIndex != -1)
                            {
                                VideoIOIPListFiltered[boardIndex + ch].IsEnabled = false;
                            }
                        }
                        // In TICO, the companion rows of positions 1 to 3 are disabled on both
                        // lists, the monitor row's included.
                        ListOfIPLists[BCRow][systemIndex + ch].IsEnabled = false;
                        ListOfIPLists[SPRow][systemIndex + ch].IsEnabled = false;
                    }
                    else//enable all channels
                    {
                        // For a non-TICO mode every row of the group is enabled again, along with
                        // its companions.
                        ListOfIPLists[listNum][systemIndex + ch].IsEnabled = true;
                        if (listNum == 1 && ch == 1)
                        {
                            // Replaces the monitor label left by an earlier TICO choice with the
                            // plain mode text.
                            ListOfIPLists[listNum][systemIndex + ch].ModeDisplay = modeText;
                        }
                        ListOfIPLists[BCRow][systemIndex + ch].IsEnabled = true;
                        ListOfIPLists[SPRow][systemIndex + ch].IsEnabled = true;
                        if (boardIndex != -1)
                        {
                            VideoIOIPListFiltered[boardIndex + ch].IsEnabled = true;
                        }
                    }
                }
            }
            else if ((systemIndex % chPerStream) == 1)//second stream 4K frame
            {
                //second half of a 4K TICO stream
                if (IsModeTICO(modeText))
                {
                    //only monitor options are enabled for first channel of second stream
                    if (listNum == 1)
                    {
                        // Second row of a group: in TICO the edited row becomes the monitor on
                        // list 1, or is disabled on list 0, and the mode itself is written back to
                        // the first row.
                        ListOfIPLists[listNum][systemIndex].IsEnabled = true;
                        ListOfIPLists[listNum][systemIndex].ModeDisplay = modeText + "\n" + "1080p Monitor";
                        SetPayloadTypeFromMode(systemIndex, boardIndex, modeText, listNum);
                        if (boardIndex != -1)
                        {
                            VideoIOIPListFiltered[boardIndex].IsEnabled = true;
                        }
                    }
                    else
                    {
                        ListOfIPLists[listNum][systemIndex].IsEnabled = false;
                        if (boardIndex != -1)
                        {
                            VideoIOIPListFiltered[boardIndex].IsEnabled = false;
                        }
                    }
                    ListOfIPLists[BCRow][systemIndex].IsEnabled = false;
                    ListOfIPLists[SPRow][systemIndex].IsEnabled = false;

                    //also set first channel of first stream
                    ListOfIPLists[listNum][systemIndex - 1].Mode = modeText;
                    // The first row, one index below, carries the mode and gets the unsaved flags;
                    // the edited row's own Mode is left as it was.
                    ListOfIPLists[listNum][systemIndex - 1].IsSaved[0] = STR_Unsaved;
                    ListOfIPLists[listNum][systemIndex - 1].HasUnsavedValue = true;
                    ListOfIPLists[listNum][systemIndex - 1].ModeDisplay = modeText;
                    if (boardIndex != -1)
                    {
                        VideoIOIPListFiltered[boardIndex - 1].Mode = modeText;
                        VideoIOIPListFiltered[boardIndex - 1].IsSaved[0] = STR_Unsaved;
                        VideoIOIPListFiltered[boardIndex - 1].HasUnsavedValue = true;
                    }
                    // A boardIndex of -1 is passed on unchanged rather than decremented, so a row
                    // that has no filtered entry stays skipped; otherwise the filtered neighbour
                    // one below is used.
                    SetPayloadTypeFromMode(systemIndex - 1, boardIndex == -1 ? -1 : boardIndex - 1, modeText, listNum);
                }
                else//enabled all channels
                {
                    // For a non-TICO mode this branch writes no Mode; it enables this row and its
                    // companions and, on list 1, resets the first row's display text.
                    ListOfIPLists[listNum][systemIndex].IsEnabled = true;
                    if (listNum == 1)
                    {
                        ListOfIPLists[listNum][systemIndex - 1].ModeDisplay = modeText;
                    }
                    ListOfIPLists[BCRow][systemIndex].IsEnabled = true;
                    ListOfIPLists[SPRow][systemIndex].IsEnabled = true;

                    if (boardIndex != -1)
                    {
                        VideoIOIPListFiltered[boardIndex].IsEnabled = true;
                    }
                }

                // ch takes the values 1 and 2, reaching the group's third and fourth rows; for
                // example, systemIndex 5 touches rows 6 and 7.
                for (int ch = 1; ch < (chPerStream - 1); ch++)
                {
                    //disable anything else when in TICO mode
                    if (IsModeTICO(modeText))
                    {
                        // In TICO these rows carry no stream of their own, so they are disabled
                        // along with their companions.
                        ListOfIPLists[listNum][systemIndex + ch].IsEnabled = false;
                        ListOfIPLists[BCRow][systemIndex + ch].IsEnabled = false;
                        ListOfIPLists[SPRow][systemIndex + ch].IsEnabled = false;
                        if (boardIndex != -1)
                        {
                            VideoIOIPListFiltered[boardIndex + ch].IsEnabled = false;
                        }
                    }
                    else//enable all channels
                    {
                        // Otherwise they are enabled again together with their companions and
                        // their filtered entries.
                        ListOfIPLists[listNum][systemIndex + ch].IsEnabled = true;
                        ListOfIPLists[BCRow][systemIndex + ch].IsEnabled = true;
                        ListOfIPLists[SPRow][systemIndex + ch].IsEnabled = true;
                        if (boardIndex != -1)
                        {
                            VideoIOIPListFiltered[boardIndex + ch].IsEnabled = true;
                        }
                    }
                }
            }
            else if ((systemIndex % chPerStream) == 2)//first half of the 4th stream
            {
                //beginning of 4K TICO, only set first channel
                if (IsModeTICO(modeText))
                {
                    // Third row of a group: it and the fourth row are handled first, disabled for
                    // TICO or enabled otherwise, and the loop below then reaches back to the
                    // second and first rows.
                    ListOfIPLists[listNum][systemIndex].IsEnabled = false;
                    ListOfIPLists[BCRow][systemIndex].IsEnabled = false;
                    ListOfIPLists[SPRow][systemIndex].IsEnabled = false;
                    if (boardIndex != -1)
                    {
                        VideoIOIPListFiltered[boardIndex].IsEnabled = false;
                    }
                    ListOfIPLists[listNum][systemIndex + 1].IsEnabled = false;
                    ListOfIPLists[BCRow][systemIndex + 1].IsEnabled = false;
                    ListOfIPLists[SPRow][systemIndex + 1].IsEnabled = false;
                    if (boardIndex != -1)
                    {
                        VideoIOIPListFiltered[boardIndex + 1].IsEnabled = false;
                    }
                }
                else//enable all channels
                {
                    // Non-TICO: the third and fourth rows are both enabled again, along with their
                    // companions.
                    ListOfIPLists[listNum][systemIndex].IsEnabled = true;
                    ListOfIPLists[BCRow][systemIndex].IsEnabled = true;
                    ListOfIPLists[SPRow][systemIndex].IsEnabled = true;
                    if (boardIndex != -1)
                    {
                        VideoIOIPListFiltered[boardIndex].IsEnabled = true;
                    }

                    ListOfIPLists[listNum][systemIndex + 1].IsEnabled = true;
                    ListOfIPLists[BCRow][systemIndex + 1].IsEnabled = true;
                    ListOfIPLists[SPRow][systemIndex + 1].IsEnabled = true;
                    if (boardIndex != -1)
                    {
                        VideoIOIPListFiltered[boardIndex + 1].IsEnabled = true;
                    }
                }

                // ch takes the values 1 and 2, so systemIndex-1 and systemIndex-2 are the second
                // and first rows; for example, systemIndex 6 reaches rows 5 and 4.
                for (int ch = 1; ch < (chPerStream - 1); ch++)
                {

                    //beginning of 4K TICO, set payload type, options and mode if apppropriate
                    if (IsModeTICO(modeText))
                    {
                        //always disable all but the monitor channel when in 4K TICO mode
                        if (listNum == 1 && ch == 1)
                        {
                            // Offset 1 is the second row; on list 1 it becomes the monitor and its
                            // companion rows are disabled.
                            ListOfIPLists[listNum][systemIndex - ch].IsEnabled = true;
                            ListOfIPLists[listNum][systemIndex - ch].ModeDisplay = modeText + "\n" + "1080p Monitor";
                            SetPayloadTypeFromMode(systemIndex - ch, boardIndex == -1 ? -1 : boardIndex - ch, modeText, listNum);
                            if (boardIndex != -1)
                            {
                                VideoIOIPListFiltered[boardIndex - ch].IsEnabled = true;
                            }
                            ListOfIPLists[BCRow][systemIndex - ch].IsEnabled = false;
                            ListOfIPLists[SPRow][systemIndex - ch].IsEnabled = false;
                        }
                        else
                        {
                            // Offset 2 is the group's first row, so it takes the mode, the unsaved
                            // flags and the payload type, and its companion rows are enabled.
                            if (ch == 2)
                            {
                                ListOfIPLists[listNum][systemIndex - ch].Mode = modeText;
                                ListOfIPLists[listNum][systemIndex - ch].IsSaved[0] = STR_Unsaved;
                                ListOfIPLists[listNum][systemIndex - ch].HasUnsavedValue = true;
                                ListOfIPLists[listNum][systemIndex - ch].ModeDisplay = modeText;
                                if (boardIndex != -1)
                                {
                                    VideoIOIPListFiltered[boardIndex - ch].Mode = modeText;
                                    VideoIOIPListFiltered[boardIndex - ch].IsSaved[0] = STR_Unsaved;
                                    VideoIOIPListFiltered[boardIndex - ch].HasUnsavedValue = true;
                                }
                                SetPayloadTypeFromMode(systemIndex - ch, boardIndex == -1 ? -1 : boardIndex - ch, modeText, listNum);
                                ListOfIPLists[BCRow][systemIndex - ch].IsEnabled = true;
                                ListOfIPLists[SPRow][systemIndex - ch].IsEnabled = true;
                            }
                            else
                            {
                                // On list 0 the second row is disabled in the same way as the
                                // third and fourth.
                                ListOfIPLists[listNum][systemIndex - ch].IsEnabled = false;
                                ListOfIPLists[BCRow][systemIndex - ch].IsEnabled = false;
                                ListOfIPLists[SPRow][systemIndex - ch].IsEnabled = false;
                                if (boardIndex != -1)
                                {
                                    VideoIOIPListFiltered[boardIndex - ch].IsEnabled = false;
                                }
                                ListOfIPLists[BCRow][systemIndex - ch].IsEnabled = false;
                                ListOfIPLists[SPRow][systemIndex - ch].IsEnabled = false;
                            }
                        }
                    }
                    else//enable all channels
                    {
                        // Non-TICO: the first and second rows are enabled together with their
                        // companions.
                        ListOfIPLists[listNum][systemIndex - ch].IsEnabled = true;
                        ListOfIPLists[BCRow][systemIndex - ch].IsEnabled = true;
                        ListOfIPLists[SPRow][systemIndex - ch].IsEnabled = true;
                        if (boardIndex != -1)
                        {
                            VideoIOIPListFiltered[boardIndex - ch].IsEnabled = true;
                        }
                    }
                }
            }
            else//last channel of a set
            {
                //last channel of 4K TICO
                for (int ch = 0; ch < (chPerStream); ch++)
                {
                    //beginning of 4K TICO, set payload type, options and mode if apppropriate
                    if (IsModeTICO(modeText))
                    {
                        //always disable all but the monitor channel when in 4K TICO mode
                        if (listNum == 1 && ch == 2)
                        {
                            // Fourth row of a group: the loop covers offsets 0 to 3, from this row
                            // back to the first row. Offset 2 is the second row, which becomes the
                            // monitor on list 1; offset 3 is the first row.
                            ListOfIPLists[listNum][systemIndex - ch].IsEnabled = true;
                            ListOfIPLists[listNum][systemIndex - ch].ModeDisplay = modeText + "\n" + "1080p Monitor";
                            SetPayloadTypeFromMode(systemIndex - ch, boardIndex == -1 ? -1 : boardIndex - ch, modeText, listNum);
                            if (boardIndex != -1)
                            {
                                VideoIOIPListFiltered[boardIndex - ch].IsEnabled = true;
                            }
                            ListOfIPLists[BCRow][systemIndex - ch].IsEnabled = false;
                            ListOfIPLists[SPRow][systemIndex - ch].IsEnabled = false;
                        }
                        else
                        {
                            // Offsets 0 and 1 (the fourth and third rows), and offset 2 on list 0,
                            // are disabled together with their companions.
                            if (ch != 3)
                            {
                                ListOfIPLists[listNum][systemIndex - ch].IsEnabled = false;
                                if (boardIndex != -1)
                                {
                                    VideoIOIPListFiltered[boardIndex - ch].IsEnabled = false;
                                }
                                ListOfIPLists[BCRow][systemIndex - ch].IsEnabled = false;
                                ListOfIPLists[SPRow][systemIndex - ch].IsEnabled = false;
                            }
                            else
                            {
                                // Offset 3 is the first row, which takes the mode, display text,
                                // unsaved flags and payload type and has its companion rows
                                // enabled; for example, systemIndex 7 writes the mode to row 4.
                                ListOfIPLists[listNum][systemIndex - ch].Mode = modeText;
                                ListOfIPLists[listNum][systemIndex - ch].IsSaved[0] = STR_Unsaved;
                                ListOfIPLists[listNum][systemIndex - ch].HasUnsavedValue = true;
                                ListOfIPLists[listNum][systemIndex - ch].ModeDisplay = modeText;
                                if (boardIndex != -1)
                                {
                                    VideoIOIPListFiltered[boardIndex - ch].Mode = modeText;
                                    VideoIOIPListFiltered[boardIndex - ch].IsSaved[0] = STR_Unsaved;
                                    VideoIOIPListFiltered[boardIndex - ch].HasUnsavedValue = true;
                                }
                                SetPayloadTypeFromMode(systemIndex - ch, boardIndex == -1 ? -1 : boardIndex - ch, modeText, listNum);
                                ListOfIPLists[BCRow][systemIndex - ch].IsEnabled = true;
                                ListOfIPLists[SPRow][systemIndex - ch].IsEnabled = true;
                            }
                        }
                    }
                    else//enable all channels
                    {
                        // Non-TICO: all four rows and their companions are enabled, and on list 1
                        // the second row's monitor label goes back to the plain mode text.
                        ListOfIPLists[listNum][systemIndex - ch].IsEnabled = true;
                        if (listNum == 1 && ch == 2)
                        {
                            ListOfIPLists[listNum][systemIndex - ch].ModeDisplay = modeText;
                        }
                        ListOfIPLists[BCRow][systemIndex - ch].IsEnabled = true;
                        ListOfIPLists[SPRow][systemIndex - ch].IsEnabled = true;
                        if (boardIndex != -1)
                        {
                            VideoIOIPListFiltered[boardIndex - ch].IsEnabled = true;
                        }
                    }
                }
            }
            //set brackets and 4K status on mode and monitor lines
            UpdateTICOBrackets(modeText, systemIndex, listNum);
        }
    }
}
