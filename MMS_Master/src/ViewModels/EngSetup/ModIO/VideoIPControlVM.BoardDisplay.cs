/*
 * A partial view-model for the IP stream grid. It draws the bracket flags that group rows into
 * quad-link sets and enables or disables the rows in those sets. It also switches between the
 * input, output and SFP views and between the video, audio and ancillary settings, selects a video
 * board, and filters the lists down to that board's slice. Commands first set the IsChecked*
 * flags, then call UpdateVideoBoardChecked or UpdateIPBoardListDisplays. Is16x8Board turns those
 * flags into ListNumber and Is16x8, and FilterLists or FilterSFPLists then rebuild the filtered
 * collections for currentVideoBoard. Because each refresh reads flags that earlier steps set, the
 * order of calls matters. ListOfIPLists holds seven lists: 0/1 video in/out, 2/3 audio in/out, 4/5
 * ancillary in/out, and 6 SFP.
 */
using SharedEnums;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MMS_Master.Models;
using MMS_Master.Pages;
using MMS_Master.Models.EngSetup;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        /// <summary>
        /// Keeps the quad-link brackets and enable states in step across three lists: the video
        /// list (0 input or 1 output) and the audio and ancillary lists of the same direction.
        /// systemIndex is used as a position in each of those collections. When it starts a group
        /// of four, the next three rows must also exist in all three lists.
        /// </summary>
        private void UpdateQuadLinkBrackets(int systemIndex, int listNum, eGearBoxMode gbMode, eScalerModeID scalerMode)
        {
            // The second argument tells the lookup whether the index is an input (list 0) or an
            // output.
            int boardNum = GetBoardNumberFromIndex(systemIndex, listNum == 0);
            // IP boards get the full quad-link handling; every other board, or a board number past
            // BoardStatuses, falls to the else branch.
            if (boardNum < BoardStatuses.Length && BoardStatuses[boardNum] == "IP")
            {
                // Groups are four rows wide, so systemIndex % 4 gives a row's place in its group.
                int qLinkLimit = 4;
                // The sibling lists keep the same direction: input 0 pairs with audio 2 and
                // ancillary 4; output 1 pairs with audio 3 and ancillary 5.
                int otherDisplay1 = listNum == 0 ? 2 : 3;
                int otherDisplay2 = listNum == 0 ? 4 : 5;

                bool hasQLinkVisibility = false;
                bool hasQLinkEnable1 = false;
                bool hasQLinkEnable2 = false;
                // Both flags stay false unless the scaler mode is IP_Input, so any other scaler
                // mode takes the no-quad-link branch below.
                switch (listNum)
                {
                    case 1:
                        if (scalerMode == eScalerModeID.IP_Input)
                        {
                            // For outputs the two flags swap roles compared with inputs. Flag 2
                            // marks 1080p-A video on an SDI_Frame gearbox, or quad-link video
                            // without a 4K gearbox. Flag 1 marks a 4K gearbox with non-quad-link
                            // video.
                            hasQLinkEnable2 = (is1080pAFrameVideoMode(videoMode) && gbMode == eGearBoxMode.SDI_Frame) ||
                                (isQuadLinkFrameVideoMode(videoMode) && !IOConfigVM.Instance.IsGearboxMode4K(gbMode));
                            hasQLinkEnable1 = !isQuadLinkFrameVideoMode(videoMode) &&
                                IOConfigVM.Instance.IsGearboxMode4K(gbMode);
                        }
                        break;
                    case 0:
                        if (scalerMode == eScalerModeID.IP_Input)
                        {
                            // For inputs, flag 1 is the 1080p-A / quad-link-without-4K case and
                            // flag 2 is the 4K-gearbox case. So in both lists, the
                            // 4K-gearbox-with-non-quad-link-video case is the one that keeps the
                            // follower rows enabled further down.
                            hasQLinkEnable1 = (is1080pAFrameVideoMode(videoMode) && gbMode == eGearBoxMode.SDI_Frame) ||
                               (isQuadLinkFrameVideoMode(videoMode) && !IOConfigVM.Instance.IsGearboxMode4K(gbMode));
                            hasQLinkEnable2 = !isQuadLinkFrameVideoMode(videoMode) &&
                                IOConfigVM.Instance.IsGearboxMode4K(gbMode);

                        }
                        break;
                }

                // Brackets are drawn when either quad-link case applies.
                hasQLinkVisibility = hasQLinkEnable1 || hasQLinkEnable2;

                // TICO rows are left alone. The flags above are only locals, so returning here
                // changes nothing.
                if (CheckIfTICO(listNum, systemIndex)) { return; }

                // With no frame video mode set, no row is touched at all.
                if (SystemResources.Frame.SystemConfig.FrameVideoMode.Property is null) { return; }

                // Enum.Parse throws if the property's text is not a name in eFrameVideoMode.
                eFrameVideoMode frameVideoMode = (eFrameVideoMode)Enum.Parse(typeof(eFrameVideoMode), SystemResources.Frame.SystemConfig.FrameVideoMode.Property.ToString());
                bool isSingleStream = IsSingleStream(frameVideoMode);

                if (hasQLinkVisibility)
                {

                    // Exactly one of the four bracket flags ends up true for each row. For
                    // example, systemIndex 9 gives 9 % 4 = 1, so only the upper-centre bracket
                    // shows.
                    ListOfIPLists[listNum][systemIndex].IsTopBracketVisible = (systemIndex % qLinkLimit == 0);
                    ListOfIPLists[listNum][systemIndex].IsUpperCenterBracketVisible = (systemIndex % qLinkLimit == 1);
                    ListOfIPLists[listNum][systemIndex].IsLowerCenterBracketVisible = (systemIndex % qLinkLimit == 2);
                    ListOfIPLists[listNum][systemIndex].IsBottomBracketVisible = (systemIndex % qLinkLimit == 3);

                    ListOfIPLists[otherDisplay1][systemIndex].IsTopBracketVisible = (systemIndex % qLinkLimit == 0);
                    ListOfIPLists[otherDisplay1][systemIndex].IsUpperCenterBracketVisible = (systemIndex % qLinkLimit == 1);
                    ListOfIPLists[otherDisplay1][systemIndex].IsLowerCenterBracketVisible = (systemIndex % qLinkLimit == 2);
                    ListOfIPLists[otherDisplay1][systemIndex].IsBottomBracketVisible = (systemIndex % qLinkLimit == 3);

                    ListOfIPLists[otherDisplay2][systemIndex].IsTopBracketVisible = (systemIndex % qLinkLimit == 0);
                    ListOfIPLists[otherDisplay2][systemIndex].IsUpperCenterBracketVisible = (systemIndex % qLinkLimit == 1);
                    ListOfIPLists[otherDisplay2][systemIndex].IsLowerCenterBracketVisible = (systemIndex % qLinkLimit == 2);
                    ListOfIPLists[otherDisplay2][systemIndex].IsBottomBracketVisible = (systemIndex % qLinkLimit == 3);

                    // Only the first row of a group (index divisible by 4) also redraws the three
                    // rows below it. Starting at 8, rows 9, 10 and 11 get upper-centre,
                    // lower-centre and bottom brackets.
                    if (systemIndex % qLinkLimit == 0)
                    {
                        for (int i = 1; i < qLinkLimit; i++)
                        {
                            ListOfIPLists[listNum][systemIndex + i].IsTopBracketVisible = ((systemIndex + i) % qLinkLimit == 0);
                            ListOfIPLists[listNum][systemIndex + i].IsUpperCenterBracketVisible = ((systemIndex + i) % qLinkLimit == 1);
                            ListOfIPLists[listNum][systemIndex + i].IsLowerCenterBracketVisible = ((systemIndex + i) % qLinkLimit == 2);
                            ListOfIPLists[listNum][systemIndex + i].IsBottomBracketVisible = ((systemIndex + i) % qLinkLimit == 3);

                            ListOfIPLists[otherDisplay1][systemIndex + i].IsTopBracketVisible = ((systemIndex + i) % qLinkLimit == 0);
                            ListOfIPLists[otherDisplay1][systemIndex + i].IsUpperCenterBracketVisible = ((systemIndex + i) % qLinkLimit == 1);
                            ListOfIPLists[otherDisplay1][systemIndex + i].IsLowerCenterBracketVisible = ((systemIndex + i) % qLinkLimit == 2);
                            ListOfIPLists[otherDisplay1][systemIndex + i].IsBottomBracketVisible = ((systemIndex + i) % qLinkLimit == 3);

                            ListOfIPLists[otherDisplay2][systemIndex + i].IsTopBracketVisible = ((systemIndex + i) % qLinkLimit == 0);
                            ListOfIPLists[otherDisplay2][systemIndex + i].IsUpperCenterBracketVisible = ((systemIndex + i) % qLinkLimit == 1);
                            ListOfIPLists[otherDisplay2][systemIndex + i].IsLowerCenterBracketVisible = ((systemIndex + i) % qLinkLimit == 2);
                            ListOfIPLists[otherDisplay2][systemIndex + i].IsBottomBracketVisible = ((systemIndex + i) % qLinkLimit == 3);

                            // Enable rules for the three follower rows differ by direction. Only
                            // the output list can relabel a row as a 1080p monitor.
                            if (listNum == 1)
                            {
                                //SDI Output
                                if (hasQLinkEnable1)
                                {
                                    ListOfIPLists[listNum][systemIndex + i].IsEnabled = true;
                                    ListOfIPLists[otherDisplay1][systemIndex + i].IsEnabled = true;
                                    ListOfIPLists[otherDisplay2][systemIndex + i].IsEnabled = true;
                                    ListOfIPLists[listNum][systemIndex + i].ModeDisplay = ListOfIPLists[listNum][systemIndex + i].Mode;

                                }
                                else
                                {
                                    // Otherwise only the first follower stays enabled, labelled
                                    // "1080p Monitor"; the other two are disabled in all three
                                    // lists. Starting at 4, row 5 is relabelled and rows 6 and 7
                                    // are disabled.
                                    if (i == 1)
                                    {
                                        ListOfIPLists[listNum][systemIndex + i].IsEnabled = true;
                                        ListOfIPLists[otherDisplay1][systemIndex + i].IsEnabled = true;
                                        ListOfIPLists[otherDisplay2][systemIndex + i].IsEnabled = true;
                                        ListOfIPLists[listNum][systemIndex + i].ModeDisplay = "1080p Monitor";
                                    }
                                    else
                                    {
                                        ListOfIPLists[listNum][systemIndex + i].IsEnabled = false;
                                        ListOfIPLists[otherDisplay1][systemIndex + i].IsEnabled = false;
                                        ListOfIPLists[otherDisplay2][systemIndex + i].IsEnabled = false;
                                    }
                                }
                            }
                            else
                            {
                                //SDI Input
                                if (hasQLinkEnable2)
                                {
                                    ListOfIPLists[listNum][systemIndex + i].IsEnabled = true;
                                    ListOfIPLists[otherDisplay1][systemIndex + i].IsEnabled = true;
                                    ListOfIPLists[otherDisplay2][systemIndex + i].IsEnabled = true;
                                }
                                else
                                {
                                    ListOfIPLists[listNum][systemIndex + i].IsEnabled = false;
                                    ListOfIPLists[otherDisplay1][systemIndex + i].IsEnabled = false;
                                    ListOfIPLists[otherDisplay2][systemIndex + i].IsEnabled = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no quad-link, the row's brackets are cleared in all three lists. Only
                    // the video row's ModeDisplay is reset to its Mode, since the "1080p Monitor"
                    // label is only ever written to the video list.
                    ListOfIPLists[listNum][systemIndex].IsTopBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].IsBottomBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].ModeDisplay = ListOfIPLists[listNum][systemIndex].Mode;

                    ListOfIPLists[otherDisplay1][systemIndex].IsTopBracketVisible = false;
                    ListOfIPLists[otherDisplay1][systemIndex].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[otherDisplay1][systemIndex].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[otherDisplay1][systemIndex].IsBottomBracketVisible = false;

                    ListOfIPLists[otherDisplay2][systemIndex].IsTopBracketVisible = false;
                    ListOfIPLists[otherDisplay2][systemIndex].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[otherDisplay2][systemIndex].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[otherDisplay2][systemIndex].IsBottomBracketVisible = false;
                    // Only a group's first row resets and re-enables the whole group. A row inside
                    // a group keeps whatever enable state it already had.
                    if (systemIndex % qLinkLimit == 0)
                    {
                        ListOfIPLists[listNum][systemIndex].IsEnabled = true;
                        for (int i = 1; i < qLinkLimit; i++)
                        {
                            ListOfIPLists[listNum][systemIndex + i].IsTopBracketVisible = false;
                            ListOfIPLists[listNum][systemIndex + i].IsUpperCenterBracketVisible = false;
                            ListOfIPLists[listNum][systemIndex + i].IsLowerCenterBracketVisible = false;
                            ListOfIPLists[listNum][systemIndex + i].IsBottomBracketVisible = false;
                            ListOfIPLists[listNum][systemIndex + i].ModeDisplay = ListOfIPLists[listNum][systemIndex + i].Mode;
                            ListOfIPLists[listNum][systemIndex + i].IsEnabled = true;

                            ListOfIPLists[otherDisplay1][systemIndex + i].IsTopBracketVisible = false;
                            ListOfIPLists[otherDisplay1][systemIndex + i].IsUpperCenterBracketVisible = false;
                            ListOfIPLists[otherDisplay1][systemIndex + i].IsLowerCenterBracketVisible = false;
                            ListOfIPLists[otherDisplay1][systemIndex + i].IsBottomBracketVisible = false;
                            ListOfIPLists[otherDisplay1][systemIndex + i].IsEnabled = true;

                            ListOfIPLists[otherDisplay2][systemIndex + i].IsTopBracketVisible = false;
                            ListOfIPLists[otherDisplay2][systemIndex + i].IsUpperCenterBracketVisible = false;
                            ListOfIPLists[otherDisplay2][systemIndex + i].IsLowerCenterBracketVisible = false;
                            ListOfIPLists[otherDisplay2][systemIndex + i].IsBottomBracketVisible = false;
                            ListOfIPLists[otherDisplay2][systemIndex + i].IsEnabled = true;
                        }
                    }
                }
            }
            else
            {

                // For non-IP boards the TICO check runs before any row is reset.
                if (CheckIfTICO(listNum, systemIndex)) { return; }

                // AIP boards leave output rows as they are here; their Stream2 brackets come from
                // UpdateOutputStream2Brackets.
                if (boardNum < BoardStatuses.Length && listNum == 1 && BoardStatuses[boardNum] == STR_AIP)
                {
                    //8x4AIP Input only supports the Outputstream2
                }
                else if (boardNum < BoardStatuses.Length && BoardStatuses[boardNum] != "GB")
                {
                    ListOfIPLists[listNum][systemIndex].IsTopBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].IsBottomBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].ModeDisplay = ListOfIPLists[listNum][systemIndex].Mode;
                    ListOfIPLists[listNum][systemIndex].IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// On AIP boards, an output row and its Stream2 share one two-row bracket: the top bracket
        /// sits on the row and the bottom bracket on Stream2. Input rows on such boards have all
        /// four brackets cleared.
        /// </summary>
        private void UpdateOutputStream2Brackets(int systemIndex, int listNum)
        {
            int boardNum = GetBoardNumberFromIndex(systemIndex, listNum == 0);

            if (boardNum < BoardStatuses.Length && BoardStatuses[boardNum] == STR_AIP)
            {
                if (listNum == 1)
                {
                    ListOfIPLists[listNum][systemIndex].IsTopBracketVisible = true;
                    ListOfIPLists[listNum][systemIndex].IsBottomBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].Stream2.IsTopBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].Stream2.IsBottomBracketVisible = true;
                }
                else
                {
                    ListOfIPLists[listNum][systemIndex].IsTopBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[listNum][systemIndex].IsBottomBracketVisible = false;
                }
            }
            // The list refresh runs for every board type, not just AIP.
            UpdateIPBoardListDisplays();
        }

        /// <summary>
        /// The command parameter must parse as an unsigned number: 1 selects outputs, 2 selects
        /// SFPs, and anything else (0 included) selects inputs. A parameter that does not parse
        /// leaves every setting as it was.
        /// </summary>
        private void ExecuteChangeIPDisplayCmd(object strMode)
        {
            uint mode = 0;
            if (!uint.TryParse(strMode.ToString(), out mode))
                return;

            switch (mode)
            {
                case 1: // Output view
                    ApplySettingsText = "Apply Settings";

                    // Leaving the SFP view hides all the per-board SFP choosers.
                    IsBoardSfpStreamModeChooserVisible = Visibility.Hidden;
                    IsBoardSFPSpeedChooserVisible = Visibility.Hidden;
                    IsBoardSFPSpeed25G100GChooserVisible = Visibility.Hidden;
                    IsBoardDHCPModeChooserVisible = Visibility.Hidden;
                    IsBoardVideoInputStreamFormatChooserVisible = Visibility.Hidden;
                    IsCheckedOutputs = true;
                    IsCheckedInputs = false;
                    IsCheckedSFPs = false;

                    IsInputOrOutput = true;
                    SystemInputOutputLabel = Properties.Resources.MOD_IO_IP_CONFIG_SYSTEM_OUTPUT;
                    BoardInputOutputLabel = Properties.Resources.MOD_IO_IP_CONFIG_BOARD_OUTPUT;
                    UDPPortSubnetMaskLabel = Properties.Resources.MOD_IO_IP_CONFIG_UDP_PORT;
                    IpLabel = Properties.Resources.MOD_IO_IP_CONFIG_TRANSMIT_IP;
                    IsSystemInputOutputVisible = Visibility.Visible;
                    IsBoardInputOutputVisible = Visibility.Visible;
                    IsModeVisible = Visibility.Visible;
                    IsIGMPv3SSMVisible = Visibility.Hidden;
                    VideoIOKnobTitle = "Output";
                    VideoIOKnobValueMax = SystemResources.Frame.ResourceModel.NumberOfPhysicalOutputID;
                    // Boards 0 to 9 are treated as 16x8 boards and later indices as 8x4 boards,
                    // matching Is16x8Board. SelectedSystemIndex is the board's first row, 1-based:
                    // with 8 outputs per 16x8 board, board 3 starts at 3*8+1 = 25.
                    if (currentVideoBoard <= 9)
                    {
                        SelectedSystemIndex = (currentVideoBoard * numOutputsPer16x8Board) + 1;
                    }
                    else
                    {
                        // 8x4 boards add half of the 8x4 start index on top of the per-board
                        // multiple.
                        SelectedSystemIndex = (currentVideoBoard * numOutputsPer8x4Board) + ((startIndexOutput8x4 / 2)) + 1;
                    }
                    break;
                case 2: // SFP view
                    ApplySettingsText = "Apply All Settings";

                    IsCheckedSFPs = true;
                    IsCheckedInputs = false;
                    IsCheckedOutputs = false;
                    // The ST2110-20 format is disabled for SFPs when the board is JPEG-XS or the
                    // ancillary setting is active.
                    if (IsJPEGXSBoard(currentVideoBoard) || IsCheckedAncillary)
                    {
                        IsEnabledST2110_20_StreamFormat = false;
                    }
                    else
                    {
                        IsEnabledST2110_20_StreamFormat = true;
                    }

                    IsInputOrOutput = false;
                    IpLabel = Properties.Resources.MOD_IO_IP_CONFIG_LOCAL_IP;
                    UDPPortSubnetMaskLabel = Properties.Resources.MOD_IO_IP_CONFIG_SUBNET_MASK;
                    IGMPv3SSMGatewayLabel = Properties.Resources.MOD_IO_IP_CONFIG_GATEWAY;
                    IsSystemInputOutputVisible = Visibility.Hidden;
                    IsBoardInputOutputVisible = Visibility.Hidden;
                    IsModeVisible = Visibility.Hidden;
                    IsIGMPv3SSMVisible = Visibility.Visible;
                    VideoIOKnobTitle = "SFP";
                    // In this view the knob's range is the total SFP count.
                    VideoIOKnobValueMax = numberOfSFPsTotal;
                    if (currentVideoBoard <= 9)
                    {
                        SelectedSystemIndex = (currentVideoBoard * numSFPsPer16x8Board) + 1;
                    }
                    else
                    {
                        SelectedSystemIndex = (currentVideoBoard * numSFPsPer8x4Board) + ((startIndexSFP8x4 / 2)) + 1;
                    }
                    break;
                default:
                    ApplySettingsText = "Apply Settings";

                    IsBoardSfpStreamModeChooserVisible = Visibility.Hidden;
                    IsBoardSFPSpeedChooserVisible = Visibility.Hidden;
                    IsBoardDHCPModeChooserVisible = Visibility.Hidden;
                    IsBoardSFPSpeed25G100GChooserVisible = Visibility.Hidden;
                    IsBoardVideoInputStreamFormatChooserVisible = Visibility.Hidden;
                    IsCheckedInputs = true;
                    IsCheckedOutputs = false;
                    IsCheckedSFPs = false;

                    IsInputOrOutput = true;
                    if (IsJPEGXSBoard(currentVideoBoard))
                    {
                        IsEnabledST2110_20_StreamFormat = false;
                    }
                    else
                    {
                        IsEnabledST2110_20_StreamFormat = true;
                    }
                    SystemInputOutputLabel = Properties.Resources.MOD_IO_IP_CONFIG_SYSTEM_INPUT;
                    BoardInputOutputLabel = Properties.Resources.MOD_IO_IP_CONFIG_BOARD_INPUT;
                    IGMPv3SSMGatewayLabel = Properties.Resources.MOD_IO_IP_CONFIG_IGMPV3SSM;
                    IpLabel = Properties.Resources.MOD_IO_IP_CONFIG_RECEIVE_IP;
                    UDPPortSubnetMaskLabel = Properties.Resources.MOD_IO_IP_CONFIG_UDP_PORT;
                    IsSystemInputOutputVisible = Visibility.Visible;
                    IsBoardInputOutputVisible = Visibility.Visible;
                    IsModeVisible = Visibility.Visible;
                    IsIGMPv3SSMVisible = Visibility.Visible;
                    VideoIOKnobTitle = "Input";
                    VideoIOKnobValueMax = SystemResources.Frame.ResourceModel.NumberOfBNCs;
                    VideoIOSFPListScrollVisibility = Visibility.Visible;
                    VideoIOIPListScrollVisibility = Visibility.Visible;
                    if (currentVideoBoard <= 9)
                    {
                        SelectedSystemIndex = (currentVideoBoard * numInputsPer16x8Board) + 1;
                    }
                    else
                    {
                        SelectedSystemIndex = (currentVideoBoard * numInputsPer8x4Board) + ((startIndexInput8x4 / 2)) + 1;
                    }
                    break;
            }
            // The IsChecked* flags must be set before this call, because it recomputes the
            // selected index and re-filters the lists from them.
            UpdateVideoBoardChecked(currentVideoBoard);
        }

        /// <summary>
        /// 1 selects audio, 2 selects ancillary, and anything else selects video. This method only
        /// collapses choosers; it never makes one visible.
        /// </summary>
        private void ExecuteChangeIPSettingModeCmd(object strMode)
        {
            uint mode = 0;
            if (!uint.TryParse(strMode.ToString(), out mode))
                return;

            switch (mode)
            {
                case 1: // Audio
                    IsCheckedAudio = true;
                    IsCheckedVideo = false;
                    IsCheckedAncillary = false;
                    IsCheckedVideoOrAudio = true;
                    // Audio always allows the ST2110-20 format, even on a JPEG-XS board.
                    IsEnabledST2110_20_StreamFormat = true;
                    IsVideoModeChooserVisible = Visibility.Collapsed;
                    IsStream2VideoModeChooserVisible = Visibility.Collapsed;
                    break;
                case 2: // Ancillary
                    IsCheckedAncillary = true;
                    IsCheckedVideo = false;
                    IsCheckedAudio = false;
                    IsCheckedVideoOrAudio = false;
                    IsEnabledST2110_20_StreamFormat = false;
                    IsVideoModeChooserVisible = Visibility.Collapsed;
                    IsAudioModeChooserVisible = Visibility.Collapsed;
                    IsStream2VideoModeChooserVisible = Visibility.Collapsed;
                    break;
                default:
                    IsCheckedVideo = true;
                    IsCheckedAudio = false;
                    IsCheckedAncillary = false;
                    IsCheckedVideoOrAudio = true;
                    IsEnabledST2110_20_StreamFormat = true;
                    // JPEG-XS boards hide the main video-mode chooser and disable the ST2110-20
                    // format. Other boards hide the Stream2 chooser instead.
                    if (IsJPEGXSBoard(currentVideoBoard))
                    {
                        IsVideoModeChooserVisible = Visibility.Collapsed;
                        IsEnabledST2110_20_StreamFormat = false;
                    }
                    else
                    {
                        IsStream2VideoModeChooserVisible = Visibility.Collapsed;
                    }
                    IsAudioModeChooserVisible = Visibility.Collapsed;
                    break;
            }
            // Refreshing the lists after the flags change lets Is16x8Board pick the list that
            // matches the new setting.
            UpdateIPBoardListDisplays();
        }

        private void ExecuteChangeStaticRouteCmd(object strMode)
        {
            bool isChecked = false;
            // bool.TryParse accepts only "True" or "False", ignoring case and surrounding spaces.
            // Any other text leaves the static-route state as it was.
            if (!bool.TryParse(strMode.ToString(), out isChecked))
                return;

            IsCheckedStaticRoute = isChecked;
        }

        public void UpdateVideoBoardChecked(int newBoardIndex)
        {
            // Without the check-list nothing is updated, not even currentVideoBoard.
            if (IsVideoBoardChecked == null)
                return;

            for (int i = 0; i < IsVideoBoardChecked.Count; ++i)
            {
                // Works like a radio group: only the matching index is checked. An index outside
                // the list leaves every entry unchecked.
                IsVideoBoardChecked[i] = (newBoardIndex == i);
            }

            selectedVideoBoard = newBoardIndex;
            currentVideoBoard = newBoardIndex;

            ActiveBoardVersion = BoardVersion[selectedVideoBoard];

            ActiveSFPMode = SFPMode[selectedVideoBoard];
            ActiveSFPSpeed = SFPSpeed[selectedVideoBoard];
            ActiveVideoInputStreamFormat = SFPMode[selectedVideoBoard];

            ActiveBoardIsJPEGXS = IsJPEGXSBoard(currentVideoBoard);

            // Both 100G speeds use the QSFP label; any other speed uses the SFP label.
            if ((ActiveSFPSpeed == Properties.Resources.SFP_SPEED_100G) || (ActiveSFPSpeed == Properties.Resources.SFP_SPEED_100GS))
            {
                SFPLabel = Properties.Resources.QSFP_LABEL;
            }
            else
            {
                SFPLabel = Properties.Resources.SFP_LABEL;
            }

            IsSavedMode = SFPModeSaved[selectedVideoBoard];
            IsSavedSpeed = SFPSpeedSaved[selectedVideoBoard];
            IsSavedVideoInputStreamFormat = SFPVideoInputStreamFormatSaved[selectedVideoBoard];
            ActiveDHCPMode = DHCPMode[selectedVideoBoard];
            IsSavedDHCPMode = DHCPModeSaved[selectedVideoBoard];

            // The view flags choose which per-board count sets the first row. When neither inputs
            // nor outputs is checked, the SFP count is used.
            if (IsCheckedInputs)
            {
                if (currentVideoBoard <= 9)
                {
                    SelectedSystemIndex = (currentVideoBoard * numInputsPer16x8Board) + 1;
                }
                else
                {
                    SelectedSystemIndex = (currentVideoBoard * numInputsPer8x4Board) + ((startIndexInput8x4 / 2)) + 1;
                }
                if (IsJPEGXSBoard(currentVideoBoard))
                {
                    IsEnabledST2110_20_StreamFormat = false;
                }
                else
                {
                    IsEnabledST2110_20_StreamFormat = true;
                }
            }
            else if (IsCheckedOutputs)
            {
                if (currentVideoBoard <= 9)
                {
                    SelectedSystemIndex = (currentVideoBoard * numOutputsPer16x8Board) + 1;
                }
                else
                {
                    SelectedSystemIndex = (currentVideoBoard * numOutputsPer8x4Board) + ((startIndexOutput8x4 / 2)) + 1;
                }
            }
            else
            {
                if (currentVideoBoard <= 9)
                {
                    SelectedSystemIndex = (currentVideoBoard * numSFPsPer16x8Board) + 1;
                }
                else
                {
                    SelectedSystemIndex = (currentVideoBoard * numSFPsPer8x4Board) + ((startIndexSFP8x4 / 2)) + 1;
                }
            }

            // Order matters here: the lists are filtered for the new board first, then the
            // selection is resolved, then rows are greyed out for that board's SFP mode and speed.
            UpdateIPBoardListDisplays();
            UpdateSelectedIndex();
            GreyOutInputsOutputs(ConvertSFPModeStringToEnum(ActiveSFPMode), currentVideoBoard);
            GreyOutSFPsJpegXS(ConvertSFPSpeedStringToEnum(ActiveSFPSpeed), currentVideoBoard);
        }

        /// <summary>
        /// A board number that does not parse as an int is ignored. Otherwise this view-model and
        /// the IOConfigVM singleton are both moved to the same board.
        /// </summary>
        private void ExecuteChangeVideoBoardCmd(object currBoard)
        {
            int boardNum = 0;
            if (!int.TryParse(currBoard.ToString(), out boardNum))
            {
                return;
            }
            UpdateVideoBoardChecked(boardNum);
            IOConfigVM.Instance.UpdateVideoBoardChecked(boardNum);
        }

        /// <summary>
        /// Turns the view and setting flags into ListNumber, the index into ListOfIPLists.
        /// OtherOffset1 and OtherOffset2 point at the two lists of the other kinds with the same
        /// direction; video input 0, for instance, pairs with 2 and 4. If no view flag is set,
        /// ListNumber keeps its earlier value.
        /// </summary>
        private void Is16x8Board()
        {
            if (IsCheckedSFPs)
            {
                // In the SFP view, inputs and outputs are both unchecked, so the branches below
                // change nothing and ListNumber stays 6.
                ListNumber = 6;
            }
            if (IsCheckedVideo)
            {
                //Video Input
                if (IsCheckedInputs)
                {
                    OtherOffset1 = 2;
                    OtherOffset2 = 4;
                    ListNumber = 0;
                }
                //Video Output
                else if (IsCheckedOutputs)
                {
                    OtherOffset1 = 3;
                    OtherOffset2 = 5;
                    ListNumber = 1;
                }
            }
            else if (IsCheckedAudio)
            {
                //Audio Input
                if (IsCheckedInputs)
                {
                    OtherOffset1 = 0;
                    OtherOffset2 = 4;
                    ListNumber = 2;
                }
                //Audio Output
                else if (IsCheckedOutputs)
                {
                    OtherOffset1 = 1;
                    OtherOffset2 = 5;
                    ListNumber = 3;
                }
            }
            else
            {
                //Anc Input
                if (IsCheckedInputs)
                {
                    OtherOffset1 = 0;
                    OtherOffset2 = 2;
                    ListNumber = 4;
                }
                //Anc Output
                else if (IsCheckedOutputs)
                {
                    OtherOffset1 = 1;
                    OtherOffset2 = 3;
                    ListNumber = 5;
                }
            }

            // Board indices 0 to 9 count as 16x8; anything higher counts as 8x4.
            if (currentVideoBoard < 10)
                Is16x8 = true;
            else
                Is16x8 = false;
        }

        /// <summary>
        /// Returns an SFP's 0-based position on the current board, but only for boards of type
        /// P_8x4_Missing. Every other board type just passes SFPNum through.
        /// </summary>
        private int GetBoardSFP_Offset(int systemIndex, int SFPNum)
        {
            int sfpOffset;
            if (BoardType[currentVideoBoard] == ePhysicalResourceState.P_8x4_Missing)
            {
                if (Is16x8)
                {
                    sfpOffset = systemIndex - ((currentVideoBoard * numSFPsPer16x8Board) + 1);
                }
                else
                {
                    // 8x4 boards use a fixed offset of 40 here. With 4 SFPs per 8x4 board, board
                    // 12 and systemIndex 91 give 91 - (48 + 40 + 1) = 2.
                    int startIndexOffset = 40;
                    sfpOffset = systemIndex - ((currentVideoBoard * numSFPsPer8x4Board) + startIndexOffset + 1);
                }
            }
            else
            {
                sfpOffset = SFPNum;
            }
            return sfpOffset;
        }

        private void UpdateIPBoardListDisplays()
        {
            // ListNumber and Is16x8 must be recomputed before they are used in the switch below.
            Is16x8Board();

            switch ((MenuIPLists)ListNumber)
            {
                case MenuIPLists.VideoInput:
                case MenuIPLists.AudioInput:
                case MenuIPLists.AncInput:
                    // 16x8 boards start at offset 0; 8x4 boards use half of their start index. The
                    // SFP list has its own counts and offsets.
                    FilterLists(ListOfIPLists[ListNumber], Is16x8 ? numInputsPer16x8Board : numInputsPer8x4Board, Is16x8 ? 0 : startIndexInput8x4 / 2);
                    break;
                case MenuIPLists.VideoOutput:
                case MenuIPLists.AudioOutput:
                case MenuIPLists.AncOutput:
                    FilterLists(ListOfIPLists[ListNumber], Is16x8 ? numOutputsPer16x8Board : numOutputsPer8x4Board, Is16x8 ? 0 : startIndexOutput8x4 / 2);
                    break;
                case MenuIPLists.SFP:
                    FilterSFPLists(ListOfIPLists[ListNumber], Is16x8 ? numSFPsPer16x8Board : numSFPsPer8x4Board, Is16x8 ? 0 : startIndexSFP8x4 / 2);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Replaces VideoIOIPListFiltered with a new collection holding the current board's slice,
        /// then resolves the selection within it. For boards other than 0 the slice is the
        /// half-open range (board*n + start, (board+1)*n + start]. With n = 16, board 2 and start
        /// 0, that is system indices 33 to 48.
        /// </summary>
        private void FilterLists(ObservableCollection<VideoIPControlModel> IPList, int numInputsOutputs, int startIndex)
        {
            if (currentVideoBoard == 0)
            {
                // Board 0 keeps every SystemIndex up to n and ignores startIndex.
                VideoIOIPListFiltered = new ObservableCollection<VideoIPControlModel>(IPList.Where(w => (w.SystemIndex <= (numInputsOutputs))));
            }
            else
            {
                VideoIOIPListFiltered = new ObservableCollection<VideoIPControlModel>(IPList.Where(w => (w.SystemIndex > (currentVideoBoard * numInputsOutputs) + startIndex) && !(w.SystemIndex > ((currentVideoBoard + 1) * numInputsOutputs) + startIndex)));
            }

            UpdateSelectedIndex();
        }

        /// <summary>
        /// Filters the SFP list in the same way as FilterLists, and also filters the static-route
        /// list to the same board.
        /// </summary>
        private void FilterSFPLists(ObservableCollection<VideoIPControlModel> IPList, int numSFPs, int startIndex)
        {
            if (currentVideoBoard == 0)
            {
                VideoIOSFPListFiltered = new ObservableCollection<VideoIPControlModel>(IPList.Where(w => (w.SystemIndex <= (numSFPs))));
            }
            else
            {
                VideoIOSFPListFiltered = new ObservableCollection<VideoIPControlModel>(IPList.Where(w => (w.SystemIndex > (currentVideoBoard * numSFPs) + startIndex) && !(w.SystemIndex > ((currentVideoBoard + 1) * numSFPs) + startIndex)));
            }
            // The static-route list always uses the range form, even for board 0, where with start
            // 0 that is (0, numSFPs]. No selection update follows here; UpdateIPBoardListDisplays
            // does not add one.
            VideoIOSFPStaticRouteListFiltered = new ObservableCollection<VideoIPControlModel>(VideoIOSFPStaticRouteList.Where(w => (w.SystemIndex > (currentVideoBoard * numSFPs) + startIndex) && !(w.SystemIndex > ((currentVideoBoard + 1) * numSFPs) + startIndex)));
        }

        /// <summary>
        /// Open pop-ups are collapsed before defaults are restored.
        /// </summary>
        private void ExecuteSetDefaultsCmd(object sender)
        {
            CollapsePopUps();
            SetDefaults();
        }
    }
}
