/*
 * These command handlers sit behind the 8x4 video I/O board setup screen. They edit single
 * address, payload and ST 2022-7 fields through input prompts, set per-board DHCP, SFP speed and
 * SFP stream mode choices, open and close the chooser panels, set the octet choice for automatic
 * addressing, and start the bulk configuration. Every row edit writes the same value to the master
 * row in ListOfIPLists[ListNumber] and to its copy in a filtered list, then marks an IsSaved slot
 * "Unsaved" and sets HasUnsavedValue on both. GetListNumber runs before any use of ListNumber. The
 * board commands act on the board indexed by selectedVideoBoard.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using MMS_Master.Models.EngSetup;
using UIShared;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
	/// Video I/O 8x4 View Model for NMOS and BCD Only
    /// </summary>
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// Prompts for a new IGMPv3 SSM address for one row and stores it only when it differs from
        /// the current one.
        /// </summary>
        private void ExecuteCmdIGMPv3SSMAddress(object addressInfo)
        {
            const string functionName = "IGMPv3 SSM IP Address";
            // The argument is an object array: [0] is the 1-based index into the master list, [1]
            // is the 1-based index into ModIOIPListFiltered, and [2] names the sending control.
            object[] input = (object[])addressInfo;
            string proposedSender = input[2].ToString().ToLower();
            int listIndexNext = (int)input[0]; // This structure is not the best, should use { get; set; } for the current list
            int listIndexCurrent = (int)input[1]; // This structure is not the best, should use { get; set; } for the current list
            string currentIP = "";
            string newIP = "";

            // ListNumber must be refreshed before it is used to pick the master list; otherwise
            // the edit would land in whichever list was selected before.
            GetListNumber();
            // Both indices are 1-based, so a value of 0 indexes -1 and throws before the null
            // checks are reached.
            if (ListOfIPLists[ListNumber][listIndexNext - 1] != null && ModIOIPListFiltered[listIndexCurrent - 1] != null)
            {
                // The sender text is lower-cased first, so any sender containing "prim" in any
                // case edits the primary address and every other sender edits the secondary one.
                if (proposedSender.Contains("prim"))
                {
                    currentIP = ListOfIPLists[ListNumber][listIndexNext - 1].IGMPv3SSMPrimary;
                    newIP = GetNewIP(currentIP, functionName).ToString();
                    // If GetNewIP returns the same text, nothing is written and the row keeps its
                    // saved state.
                    if (currentIP.CompareTo(newIP) != 0)
                    {
                        ListOfIPLists[ListNumber][listIndexNext - 1].IGMPv3SSMPrimary = newIP;
                        ModIOIPListFiltered[listIndexCurrent - 1].IGMPv3SSMPrimary = newIP;
                        // Slot 8 of IsSaved tracks the primary SSM address; both the master row
                        // and the filtered row are flagged so the grid and the stored list agree.
                        ListOfIPLists[ListNumber][listIndexNext - 1].IsSaved[8] = "Unsaved";
                        ModIOIPListFiltered[listIndexCurrent - 1].IsSaved[8] = "Unsaved";
                        ListOfIPLists[ListNumber][listIndexNext - 1].HasUnsavedValue = true;
                        ModIOIPListFiltered[listIndexCurrent - 1].HasUnsavedValue = true;
                    }
                }
                else
                {
                    // The secondary path mirrors the primary one but reads and writes
                    // IGMPv3SSMSecondary and uses IsSaved slot 9.
                    currentIP = ListOfIPLists[ListNumber][listIndexNext - 1].IGMPv3SSMSecondary;
                    newIP = GetNewIP(currentIP, functionName).ToString();
                    if (currentIP.CompareTo(newIP) != 0)
                    {
                        ListOfIPLists[ListNumber][listIndexNext - 1].IGMPv3SSMSecondary = newIP;
                        ModIOIPListFiltered[listIndexCurrent - 1].IGMPv3SSMSecondary = newIP;
                        ListOfIPLists[ListNumber][listIndexNext - 1].IsSaved[9] = "Unsaved";
                        ModIOIPListFiltered[listIndexCurrent - 1].IsSaved[9] = "Unsaved";
                        ListOfIPLists[ListNumber][listIndexNext - 1].HasUnsavedValue = true;
                        ModIOIPListFiltered[listIndexCurrent - 1].HasUnsavedValue = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the ST 2022-7 flag for one board row and copies it to the matching row in two other
        /// lists. The argument array holds the 1-based master index, the 1-based filtered index and
        /// the previous flag state.
        /// </summary>
        private void ExecuteCmdST20227(object boardInfo)
        {
            object[] input = (object[])boardInfo;
            int boardIndex = (int)input[0];
            int videoBoardIndex = (int)input[1];

            GetListNumber();

            // The stored value is the inverse of the incoming bool, so the command toggles the
            // flag: receiving true disables it and receiving false enables it.
            bool allow2022 = !(bool)input[2];

            // This structure is not the best, should use { get; set; } for the current list
            ListOfIPLists[ListNumber][boardIndex - 1].IsST20227Enabled = allow2022;
            // IsSaved slot 1 marks the ST 2022-7 field on these rows; the flag is written without
            // comparing it with the old value, so the row is always marked unsaved.
            ListOfIPLists[ListNumber][boardIndex - 1].IsSaved[1] = "Unsaved";
            ModIOIPListFiltered[videoBoardIndex - 1].IsST20227Enabled = allow2022;
            ModIOIPListFiltered[videoBoardIndex - 1].IsSaved[1] = "Unsaved";
            ListOfIPLists[ListNumber][boardIndex - 1].HasUnsavedValue = true;
            ModIOIPListFiltered[videoBoardIndex - 1].HasUnsavedValue = true;

            // Apply the gotten value to the rest of the inputs/outputs of each mode train
            ListOfIPLists[OtherOffset1][boardIndex - 1].IsST20227Enabled = allow2022;
            // The lists at OtherOffset1 and OtherOffset2 get the same flag, slot 1 mark and
            // unsaved flag at the same board index. They have no filtered copy to update here.
            ListOfIPLists[OtherOffset1][boardIndex - 1].IsSaved[1] = "Unsaved";
            ListOfIPLists[OtherOffset1][boardIndex - 1].HasUnsavedValue = true;
            ListOfIPLists[OtherOffset2][boardIndex - 1].IsST20227Enabled = allow2022;
            ListOfIPLists[OtherOffset2][boardIndex - 1].IsSaved[1] = "Unsaved";
            ListOfIPLists[OtherOffset2][boardIndex - 1].HasUnsavedValue = true;
        }

        /// <summary>
        /// Handles the DHCP or Static radio buttons for the selected board. The parameter is the
        /// button's index as text.
        /// </summary>
        private void ExecuteChangeBoardDHCPModeCmd(object strBoardDHCPMode)
        {
            // Verify we are getting the expected value
            int boardDHCPMode = 0;
            // Text that does not parse as an integer leaves every checkbox and stored mode
            // unchanged.
            if (!int.TryParse(strBoardDHCPMode.ToString(), out boardDHCPMode)) return;

            // Save the value of the radio button
            if (boardDHCPMode == 0)
            {
                // Index 0 selects DHCP and records the DHCP resource string for the selected
                // board.
                IsCheckedDHCP = true;
                IsCheckedStatic = false;
                DHCPMode[selectedVideoBoard] = Properties.Resources.NMOS_BOARD_CONFIG_DHCP;
            }
            else
            {
                // Every other integer, including negatives and values above 1, selects Static.
                IsCheckedStatic = true;
                IsCheckedDHCP = false;
                DHCPMode[selectedVideoBoard] = Properties.Resources.NMOS_BOARD_CONFIG_STATIC;
            }

            // When ActiveDHCPMode differs from the board's DHCPModeSaved entry, the board's new
            // mode becomes active and both the per-board and the global saved markers become
            // "Unsaved".
            if (ActiveDHCPMode != DHCPModeSaved[selectedVideoBoard])
            {
                ActiveDHCPMode = DHCPMode[selectedVideoBoard];

                DHCPModeSaved[selectedVideoBoard] = "Unsaved";
                IsSavedDHCPMode = "Unsaved";
            }
        }

        /// <summary>
        /// Handles the SFP speed radio buttons for the selected board. Index 0 picks 10G and any
        /// other integer picks 25G; text that does not parse does nothing.
        /// </summary>
        private void ExecuteChangeBoardSFPSpeedCmd(object strSFPBoardSpeed)
        {
            // Verify we are getting the expected value
            int boardSFPSpeed = 0;
            if (!int.TryParse(strSFPBoardSpeed.ToString(), out boardSFPSpeed)) return;

            // Save the value of the radio button
            if (boardSFPSpeed == 0)
            {
                IsChecked10G = true;
                IsChecked25G = false;
                SFPSpeed[selectedVideoBoard] = Properties.Resources.SFP_SPEED_10G;
            }
            else
            {
                IsChecked25G = true;
                IsChecked10G = false;
                SFPSpeed[selectedVideoBoard] = Properties.Resources.SFP_SPEED_25G;
            }

            // The active speed and the unsaved markers change only when the selection differs from
            // ActiveSFPSpeed, so clicking the already active button leaves the saved state alone.
            if (ActiveSFPSpeed != SFPSpeed[selectedVideoBoard])
            {
                ActiveSFPSpeed = SFPSpeed[selectedVideoBoard];

                SFPSpeedSaved[selectedVideoBoard] = "Unsaved";
                IsSavedSpeed = "Unsaved";
            }
        }

        /// <summary>
        /// Handles the SFP stream mode radio buttons. It stores the mode for the selected board,
        /// then refreshes which SFP rows are enabled and which SFP numbers the input and output
        /// rows show.
        /// </summary>
        private void ExecuteChangeSfpStreamModeCmd(object strSfpStreamMode)
        {
            // Verify we are getting the expected value
            int sfpStreamMode = 0;
            if (!int.TryParse(strSfpStreamMode.ToString(), out sfpStreamMode)) return;

            // Save the value of the radio button
            if (sfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.stream_mode_2_1)
            {
                // The parsed integer is matched against eIpSfpStreamMode values, so the view's
                // button indices must equal those enum values.
                IsChecked2_1 = true;
                IsChecked4_2 = false;
                IsChecked8_4 = false;
                SFPMode[selectedVideoBoard] = Properties.Resources.SFP_MODE_2_1;
            }
            else if (sfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.stream_mode_4_2)
            {
                IsChecked2_1 = false;
                IsChecked4_2 = true;
                IsChecked8_4 = false;
                SFPMode[selectedVideoBoard] = Properties.Resources.SFP_MODE_4_2;
            }
            else
            {
                // Any value that matches neither 2:1 nor 4:2 falls through to 8:4.
                IsChecked2_1 = false;
                IsChecked4_2 = false;
                IsChecked8_4 = true;
                SFPMode[selectedVideoBoard] = Properties.Resources.SFP_MODE_8_4;
            }

            // ActiveSFPMode and the unsaved markers change only when the new mode string differs
            // from the active one.
            if (ActiveSFPMode != SFPMode[selectedVideoBoard])
            {
                ActiveSFPMode = SFPMode[selectedVideoBoard];

                SFPModeSaved[selectedVideoBoard] = "Unsaved";
                IsSavedMode = "Unsaved";
            }

            // Enabling follows ActiveSFPMode converted back to the enum, while the number display
            // uses the raw parsed integer. Both run even when the mode did not change, so the rows
            // are redrawn each time.
            GreyOutInputsOutputs(ConvertSFPModeStringToEnum(ActiveSFPMode), selectedVideoBoard);
            UpdateSFPNumberDisplay(sfpStreamMode);
        }

        /// <summary>
        /// Enables or disables the SFP rows of one board in list 6, depending on the stream mode,
        /// and then refreshes the board list displays.
        /// </summary>
        private void GreyOutInputsOutputs(SharedEnums.eIpSfpStreamMode mode, int boardNum)
        {
            // Each board owns a block of numSFPsPer8x4Board consecutive rows starting at
            // BoardSFPStartIndices[boardNum].
            int numSFPs = numSFPsPer8x4Board;

            // SFP Rule Update: We can use every SFP regardless of it every being combined
            if (mode == SharedEnums.eIpSfpStreamMode.stream_mode_2_1)
            {
                // In 2:1 mode every SFP row of the board is enabled.
                for (int i = BoardSFPStartIndices[boardNum]; i < (BoardSFPStartIndices[boardNum] + numSFPs); i++)
                {
                    ListOfIPLists[6][i].IsEnabled = true;
                }
            }
            else if (mode == SharedEnums.eIpSfpStreamMode.stream_mode_4_2)
            {
                // In 4:2 mode only rows with an even absolute index stay enabled. With a start
                // index of 8 and 8 SFPs, rows 8, 10, 12 and 14 are enabled and 9, 11, 13 and 15
                // are disabled; an odd start index would reverse the pattern.
                for (int i = BoardSFPStartIndices[boardNum]; i < (BoardSFPStartIndices[boardNum] + numSFPs); i++)
                {
                    if (i % 2 == 0) // Even
                    {
                        ListOfIPLists[6][i].IsEnabled = true;
                    }
                    else
                    {
                        ListOfIPLists[6][i].IsEnabled = false;
                    }
                }
            }
            else // 8x4
            {
                // In 8:4 mode every row is first disabled so that no row enabled by an earlier
                // mode stays on.
                for (int i = BoardSFPStartIndices[boardNum]; i < (BoardSFPStartIndices[boardNum] + numSFPs); i++)
                {
                    ListOfIPLists[6][i].IsEnabled = false;
                }
                // The second pass re-enables the first row and every fourth row after it. With a
                // start of 8 and 8 SFPs, only rows 8 and 12 end up enabled.
                for (int i = BoardSFPStartIndices[boardNum]; i < (BoardSFPStartIndices[boardNum] + numSFPs); i = i + 4) // Every fourth SFP is the only available one
                {
                    ListOfIPLists[6][i].IsEnabled = true;
                }
            }

            // The displays are refreshed only after all IsEnabled values are set, so they show the
            // final state.
            UpdateIPBoardListDisplays();
        }

        /// <summary>
        /// Writes the SFP number of each input and output row of the selected board from the
        /// mapping tables for the given stream mode.
        /// </summary>
        private void UpdateSFPNumberDisplay(int sfpStreamMode)
        {
            // A selectedVideoBoard with no input start index returns before any row is touched.
            if (selectedVideoBoard >= BoardInputStartIndices.Count()) return;

            for (int inputNonSpecific = 0; inputNonSpecific < numInputsPer8x4Board; inputNonSpecific++)
            {
                // The board-relative index is turned into a list index by adding the board's
                // start. For example, a start of 16 and a relative index of 2 write row 18.
                int inputSpecific = inputNonSpecific + BoardInputStartIndices[selectedVideoBoard];
                if (sfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.stream_mode_2_1) // 2x1
                {
                    // The table length limits the loop, so rows past the end of a shorter mapping
                    // table keep their earlier SFP number.
                    if (inputNonSpecific < _2in1outInput8x4.Length)
                    {
                        SetSFPNumber(inputSpecific, _2in1outInput8x4[inputNonSpecific], true);
                    }
                }
                else if (sfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.stream_mode_4_2) // 4x2
                {
                    if (inputNonSpecific < _4in2outInput8x4.Length)
                    {
                        SetSFPNumber(inputSpecific, _4in2outInput8x4[inputNonSpecific], true);
                    }
                }
                else // 8x4
                {
                    if (inputNonSpecific < _8in4outInput8x4.Length)
                    {
                        SetSFPNumber(inputSpecific, _8in4outInput8x4[inputNonSpecific], true);
                    }
                }
            }
            // Outputs follow the same pattern, using the output start indices and the output
            // mapping tables for each mode.
            for (int outputNonSpecific = 0; outputNonSpecific < numOutputsPer8x4Board; outputNonSpecific++)
            {
                int outputSpecific = outputNonSpecific + BoardOutputStartIndices[selectedVideoBoard];
                if (sfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.stream_mode_2_1) // 2x1
                {
                    if (outputNonSpecific < _2in1outOutput8x4.Length)
                    {
                        SetSFPNumber(outputSpecific, _2in1outOutput8x4[outputNonSpecific], false);
                    }
                }
                else if (sfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.stream_mode_4_2) // 4x2
                {
                    if (outputNonSpecific < _4in2outOutput8x4.Length)
                    {
                        SetSFPNumber(outputSpecific, _4in2outOutput8x4[outputNonSpecific], false);                        
                    }
                }
                else // 8x4
                {
                    if (outputNonSpecific < _8in4outOutput8x4.Length)
                    {
                        SetSFPNumber(outputSpecific, _8in4outOutput8x4[outputNonSpecific], false);
                    }
                }
            }
        }

        /// <summary>
        /// Copies one SFP number to a row in all three input lists or all three output lists, and
        /// derives the primary and secondary labels from it.
        /// </summary>
        private void SetSFPNumber(int inputOutput, int sfpIndex, bool isInput)
        {
            if (isInput)
            {
                // Input rows live at the same index in lists 0, 2 and 4, so all three are written
                // to keep them in step.
                ListOfIPLists[0][inputOutput].SFPIndex = sfpIndex;
                ListOfIPLists[2][inputOutput].SFPIndex = sfpIndex;
                ListOfIPLists[4][inputOutput].SFPIndex = sfpIndex;

                // The labels append a letter to the number. For example, SFP 3 gives a primary of
                // "3A" and a secondary of "3B".
                ListOfIPLists[0][inputOutput].SFPPrimary = sfpIndex + "A";
                ListOfIPLists[2][inputOutput].SFPPrimary = sfpIndex + "A";
                ListOfIPLists[4][inputOutput].SFPPrimary = sfpIndex + "A";

                ListOfIPLists[0][inputOutput].SFPSecondary = sfpIndex + "B";
                ListOfIPLists[2][inputOutput].SFPSecondary = sfpIndex + "B";
                ListOfIPLists[4][inputOutput].SFPSecondary = sfpIndex + "B";
            }
            else
            {
                // Output rows are written the same way in lists 1, 3 and 5.
                ListOfIPLists[1][inputOutput].SFPIndex = sfpIndex;
                ListOfIPLists[3][inputOutput].SFPIndex = sfpIndex;
                ListOfIPLists[5][inputOutput].SFPIndex = sfpIndex;

                ListOfIPLists[1][inputOutput].SFPPrimary = sfpIndex + "A";
                ListOfIPLists[3][inputOutput].SFPPrimary = sfpIndex + "A";
                ListOfIPLists[5][inputOutput].SFPPrimary = sfpIndex + "A";

                ListOfIPLists[1][inputOutput].SFPSecondary = sfpIndex + "B";
                ListOfIPLists[3][inputOutput].SFPSecondary = sfpIndex + "B";
                ListOfIPLists[5][inputOutput].SFPSecondary = sfpIndex + "B";
            }
        }

        /// <summary>
        /// Opens the DHCP chooser, collapses the other chooser panels, and sets the radio buttons
        /// from the active mode.
        /// </summary>
        private void ExecuteCmdBoardDHCPMode(object dhcpMode)
        {
            IsBoardDHCPModeChooserVisible = Visibility.Visible;
            IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
            IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;
            IsVideoModeChooserVisible = Visibility.Collapsed;
            IsAudioModeChooserVisible = Visibility.Collapsed;

            // Only an exact match with the DHCP resource string checks DHCP. Any other value,
            // including an empty one, checks Static.
            if (ActiveDHCPMode.CompareTo(Properties.Resources.NMOS_BOARD_CONFIG_DHCP) == 0)
            {
                IsCheckedDHCP = true;
                IsCheckedStatic = false;
            }
            else
            {
                IsCheckedStatic = true;
                IsCheckedDHCP = false;
            }
        }

        /// <summary>
        /// Opens the SFP speed chooser alone and sets the radio buttons from ActiveSFPSpeed.
        /// </summary>
        private void ExecuteCmdBoardSFPSpeed(object sfpSpeed)
        {
            IsBoardSFPSpeedChooserVisible = Visibility.Visible;
            IsBoardDHCPModeChooserVisible = Visibility.Collapsed;
            IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;
            IsVideoModeChooserVisible = Visibility.Collapsed;
            IsAudioModeChooserVisible = Visibility.Collapsed;

            // An exact match with the 10G string checks 10G; any other value checks 25G.
            if (ActiveSFPSpeed.CompareTo(Properties.Resources.SFP_SPEED_10G) == 0)
            {
                IsChecked10G = true;
                IsChecked25G = false;
            }
            else
            {
                IsChecked25G = true;
                IsChecked10G = false;
            }
        }

        /// <summary>
        /// Opens the SFP stream mode chooser alone and sets the three radio buttons from
        /// ActiveSFPMode.
        /// </summary>
        private void ExecuteCmdSfpStreamMode(object SfpStreamMode)
        {
            IsBoardSfpStreamModeChooserVisible = Visibility.Visible;
            IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
            IsBoardDHCPModeChooserVisible = Visibility.Collapsed;
            IsVideoModeChooserVisible = Visibility.Collapsed;
            IsAudioModeChooserVisible = Visibility.Collapsed;

            // Values that match neither the 2:1 nor the 4:2 string check 8:4, the same fallback
            // used when a mode is chosen.
            if (ActiveSFPMode.CompareTo(Properties.Resources.SFP_MODE_2_1) == 0)
            {
                IsChecked2_1 = true;
                IsChecked4_2 = false;
                IsChecked8_4 = false;
            }
            else if (ActiveSFPMode.CompareTo(Properties.Resources.SFP_MODE_4_2) == 0)
            {
                IsChecked2_1 = false;
                IsChecked4_2 = true;
                IsChecked8_4 = false;
            }
            else
            {
                IsChecked2_1 = false;
                IsChecked4_2 = false;
                IsChecked8_4 = true;
            }
        }

        private void ExecuteDHCPModeDoneCmd(object dhcpModeInfo)
        {
            IsBoardDHCPModeChooserVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// A parameter whose text is exactly "Speed" closes the speed chooser. Any other parameter
        /// closes the stream mode chooser.
        /// </summary>
        private void ExecuteSFPDoneCmd(object sfpInfo)
        {
            if (sfpInfo.ToString().CompareTo("Speed") == 0)
            {
                IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
            }
            else
            {
                IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Both mode choosers are set to Hidden, which keeps their layout space, unlike the
        /// Collapsed value used by the other Done commands.
        /// </summary>
        private void ExecuteModeDoneCmd(object modeInfo)
        {
            IsVideoModeChooserVisible = Visibility.Hidden;
            IsAudioModeChooserVisible = Visibility.Hidden;
        }

        /// <summary>
        /// Records which octet the automatic addressing steps, then recalculates the ending address
        /// of the field that is being edited.
        /// </summary>
        private void ExecuteChangeOctetCmd(object octetInfo)
        {
            // Verify we are getting the expected value
            int octetInt = 0;
            // Text that does not parse as an integer leaves the octet checkboxes as they are.
            if (!int.TryParse(octetInfo.ToString(), out octetInt)) return;

            // Remove check from all octets and set the ones for future display purposes
            string octetString = "";

            // All four checkboxes are cleared first, so at most one stays checked after the
            // switch.
            IsCheckedOctet1 = false;
            IsCheckedOctet2 = false;
            IsCheckedOctet3 = false;
            IsCheckedOctet4 = false;

            // Indices 0 to 3 map to "1st" to "4th". Any other integer leaves every box unchecked
            // and passes an empty octet string on to CalculateEndingAddress.
            switch (octetInt)
            {
                case 0:
                    octetString = "1st";
                    IsCheckedOctet1 = true;
                    break;
                case 1:
                    octetString = "2nd";
                    IsCheckedOctet2 = true;
                    break;
                case 2:
                    octetString = "3rd";
                    IsCheckedOctet3 = true;
                    break;
                case 3:
                    octetString = "4th";
                    IsCheckedOctet4 = true;
                    break;
            }

            // With SFPs selected the octet goes to one of the SFP fields; otherwise it goes to one
            // of the stream address fields.
            if (IsCheckedSFPs)
            {
                // _SFPIP 0 picks the local IP fields, 1 the subnet mask fields, and any other
                // value the gateway fields.
                if (_SFPIP == 0)
                {
                    // _currentOctetIndex 1 picks the first set of fields; any other value picks
                    // the second set, whose names end in 2.
                    if (_currentOctetIndex == 1)
                    {
                        AutoSFPLocalIPOctet = octetString;
                        CalculateEndingAddress((int)SFPAutoIP.SFPIPAddressStart, AutoSFPLocalIP, AutoSFPLocalIPOctet, AutoSFPLocalIPInc);
                    }
                    else
                    {
                        AutoSFPLocalIPOctet2 = octetString;
                        CalculateEndingAddress((int)SFPAutoIP.SFPIPAddress2Start, AutoSFPLocalIP2, AutoSFPLocalIPOctet2, AutoSFPLocalIPInc2);
                    }
                }
                else if (_SFPIP == 1)
                {
                    if (_currentOctetIndex == 1)
                    {
                        AutoSFPSubnetMaskOctet = octetString;
                        CalculateEndingAddress((int)SFPAutoIP.SFPIPAddressMask, AutoSFPSubnetMask, AutoSFPSubnetMaskOctet, AutoSFPSubnetMaskInc);
                    } 
                    else
                    {
                        AutoSFPSubnetMaskOctet2 = octetString;
                        CalculateEndingAddress((int)SFPAutoIP.SFPIPAddressMask2, AutoSFPSubnetMask2, AutoSFPSubnetMaskOctet2, AutoSFPSubnetMaskInc2);
                    }                
                }
                else
                {
                    if (_currentOctetIndex == 1)
                    {
                        AutoSFPGatewayOctet = octetString;
                        CalculateEndingAddress((int)SFPAutoIP.SFPIPAddressGateway, AutoSFPGateway, AutoSFPGatewayOctet, AutoSFPGatewayInc);
                    }
                    else
                    {
                        AutoSFPGatewayOctet2 = octetString;
                        CalculateEndingAddress((int)SFPAutoIP.SFPIPAddressGateway2, AutoSFPGateway2, AutoSFPGatewayOctet2, AutoSFPGatewayInc2);
                    }
                }
            }
            else
            {
                // When _isReceiveTransmit is set, the receive/transmit start address is
                // recalculated; otherwise the IGMPv3 SSM start address is.
                if (_isReceiveTransmit)
                {
                    if (_currentOctetIndex == 1)
                    {
                        AutoReceiveTransmitOctet = octetString;
                        CalculateEndingAddress((int)VideoSSMDataIndex.ReceiveTransmitPrimaryStart, AutoReceiveTransmitIP, AutoReceiveTransmitOctet, AutoReceiveTransmitInc);
                    }
                    else
                    {
                        AutoReceiveTransmitOctet2 = octetString;
                        CalculateEndingAddress((int)VideoSSMDataIndex.ReceiveTransmitSecondaryStart, AutoReceiveTransmitIP2, AutoReceiveTransmitOctet2, AutoReceiveTransmitInc2);
                    }
                }
                else
                {
                    // Each call passes the data index of the start field together with its
                    // address, octet and increment, so the ending address reflects the newly
                    // chosen octet.
                    if (_currentOctetIndex == 1)
                    {
                        AutoiGMPv3SSMOctet = octetString;
                        CalculateEndingAddress((int)VideoSSMDataIndex.IGMPv3SSMPrimaryStart, AutoiGMPv3SSMIP, AutoiGMPv3SSMOctet, AutoiGMPv3SSMInc);
                    }
                    else
                    {
                        AutoiGMPv3SSMOctet2 = octetString;
                        CalculateEndingAddress((int)VideoSSMDataIndex.IGMPv3SSMSecondaryStart, AutoiGMPv3SSMIP2, AutoiGMPv3SSMOctet2, AutoiGMPv3SSMInc2);
                    }
                }
            }
        }

        private void ExecuteOctetDoneCmd(object octetInfo)
        {
            IsOctetChooserVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// Prompts for a new local IP on one SFP row. The index use differs from the stream
        /// commands: the master list uses input[1] minus one, and ModIOSFPListFiltered uses
        /// input[0] unchanged.
        /// </summary>
        private void ExecuteCmdSFPLocalIP(object sFPInfo)
        {
            const string functionName = "Local IP";
            object[] input = (object[])sFPInfo;
            int listIndexNext = (int)input[0];
            int listIndexCurrent = (int)input[1];
            // As in the other prompts, a sender containing "prim" in any case edits the primary
            // address; any other sender edits the secondary one.
            string proposedSender = input[2].ToString().ToLower();
            string currentIP = string.Empty;
            string newIP = string.Empty;

            GetListNumber();
            if (ListOfIPLists[ListNumber][listIndexCurrent - 1] != null && ModIOSFPListFiltered[listIndexNext] != null)
            {
                if (proposedSender.Contains("prim"))
                {
                    currentIP = ListOfIPLists[ListNumber][listIndexCurrent - 1].IPAddressPrimary;
                    newIP = GetNewIP(currentIP, functionName).ToString();
                    // Nothing is written when the prompt returns the current text.
                    if (currentIP.CompareTo(newIP) != 0)
                    {
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].IPAddressPrimary = newIP;
                        ModIOSFPListFiltered[listIndexNext].IPAddressPrimary = newIP;
                        // Slots 0 and 1 of IsSaved mark the primary and secondary local IP on SFP
                        // rows.
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].IsSaved[0] = "Unsaved";
                        ModIOSFPListFiltered[listIndexNext].IsSaved[0] = "Unsaved";
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].HasUnsavedValue = true;
                        ModIOSFPListFiltered[listIndexNext].HasUnsavedValue = true;
                    }
                }
                else
                {
                    currentIP = ListOfIPLists[ListNumber][listIndexCurrent - 1].IPAddressSecondary;
                    newIP = GetNewIP(currentIP, functionName).ToString();
                    if (currentIP.CompareTo(newIP) != 0)
                    {
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].IPAddressSecondary = newIP;
                        ModIOSFPListFiltered[listIndexNext].IPAddressSecondary = newIP;
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].IsSaved[1] = "Unsaved";
                        ModIOSFPListFiltered[listIndexNext].IsSaved[1] = "Unsaved";
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].HasUnsavedValue = true;
                        ModIOSFPListFiltered[listIndexNext].HasUnsavedValue = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the local IP command, but for the gateway fields, using IsSaved slots 4 and
        /// 5.
        /// </summary>
        private void ExecuteCmdSFPGateway(object sFPInfo)
        {
            const string functionName = "Gateway IP";
            object[] input = (object[])sFPInfo;
            int listIndexNext = (int)input[0];
            int listIndexCurrent = (int)input[1];
            string proposedSender = input[2].ToString().ToLower();
            string currentIP = string.Empty;
            string newIP = string.Empty;

            GetListNumber();
            if (ListOfIPLists[ListNumber][listIndexCurrent - 1] != null && ModIOSFPListFiltered[listIndexNext] != null)
            {
                if (proposedSender.Contains("prim"))
                {
                    currentIP = ListOfIPLists[ListNumber][listIndexCurrent - 1].GatewayPrimary;
                    newIP = GetNewIP(currentIP, functionName).ToString();
                    if (currentIP.CompareTo(newIP) != 0)
                    {
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].GatewayPrimary = newIP;
                        ModIOSFPListFiltered[listIndexNext].GatewayPrimary = newIP;
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].IsSaved[4] = "Unsaved";
                        ModIOSFPListFiltered[listIndexNext].IsSaved[4] = "Unsaved";
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].HasUnsavedValue = true;
                        ModIOSFPListFiltered[listIndexNext].HasUnsavedValue = true;
                    }
                }
                else
                {
                    currentIP = ListOfIPLists[ListNumber][listIndexCurrent - 1].GatewaySecondary;
                    newIP = GetNewIP(currentIP, functionName).ToString();
                    if (currentIP.CompareTo(newIP) != 0)
                    {
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].GatewaySecondary = newIP;
                        ModIOSFPListFiltered[listIndexNext].GatewaySecondary = newIP;
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].IsSaved[5] = "Unsaved";
                        ModIOSFPListFiltered[listIndexNext].IsSaved[5] = "Unsaved";
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].HasUnsavedValue = true;
                        ModIOSFPListFiltered[listIndexNext].HasUnsavedValue = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow again, for the subnet mask fields, using IsSaved slots 2 and 3.
        /// </summary>
        private void ExecuteCmdSFPSubnetMask(object sFPInfo)
        {
            const string functionName = "Subnet Mask IP";
            object[] input = (object[])sFPInfo;
            int listIndexNext = (int)input[0];
            int listIndexCurrent = (int)input[1];
            string proposedSender = input[2].ToString().ToLower();
            string currentIP = string.Empty;
            string newIP = string.Empty;

            GetListNumber();
            if (ListOfIPLists[ListNumber][listIndexCurrent - 1] != null && ModIOSFPListFiltered[listIndexNext] != null)
            {
                if (proposedSender.Contains("prim"))
                {
                    currentIP = ListOfIPLists[ListNumber][listIndexCurrent - 1].SubnetMaskPrimary;
                    newIP = GetNewIP(currentIP, functionName).ToString();
                    if (currentIP.CompareTo(newIP) != 0)
                    {
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].SubnetMaskPrimary = newIP;
                        ModIOSFPListFiltered[listIndexNext].SubnetMaskPrimary = newIP;
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].IsSaved[2] = "Unsaved";
                        ModIOSFPListFiltered[listIndexNext].IsSaved[2] = "Unsaved";
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].HasUnsavedValue = true;
                        ModIOSFPListFiltered[listIndexNext].HasUnsavedValue = true;
                    }
                }
                else
                {
                    currentIP = ListOfIPLists[ListNumber][listIndexCurrent - 1].SubnetMaskSecondary;
                    newIP = GetNewIP(currentIP, functionName).ToString();
                    if (currentIP.CompareTo(newIP) != 0)
                    {
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].SubnetMaskSecondary = newIP;
                        ModIOSFPListFiltered[listIndexNext].SubnetMaskSecondary = newIP;
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].IsSaved[3] = "Unsaved";
                        ModIOSFPListFiltered[listIndexNext].IsSaved[3] = "Unsaved";
                        ListOfIPLists[ListNumber][listIndexCurrent - 1].HasUnsavedValue = true;
                        ModIOSFPListFiltered[listIndexNext].HasUnsavedValue = true;
                    }
                }
            }
        }

        /// <summary>
        /// Prompts for a new RTP payload type on one stream row. If the prompt asks for the mode's
        /// default, that default is stored instead of the entered value.
        /// </summary>
        private void ExecuteCmdPayloadType(object addressInfo)
        {
            object[] input = (object[])addressInfo;
            string currentPayload = "";
            string functionName = "Payload Type";
            string newPayload = "";

            int listIndexNext = (int)input[0];
            int listIndexCurrent = (int)input[1];
            GetListNumber();

            // The 2022-6 default applies unless the row's Mode matches one of the formats checked
            // below.
            int defaultPayload = defaultPayloadType20226;
            bool showModePayload = false;

            if (ListOfIPLists[ListNumber][listIndexNext - 1] != null && ModIOIPListFiltered[listIndexCurrent - 1] != null)
            {
                // Both 2110-20 video formats, including 4K, use the 2110 video default.
                if (ListOfIPLists[ListNumber][listIndexNext - 1].Mode.CompareTo(Properties.Resources.STREAM_FORMAT_2110_20) == 0 ||
                    ListOfIPLists[ListNumber][listIndexNext - 1].Mode.CompareTo(Properties.Resources.STREAM_FORMAT_4K_2110_20) == 0)
                {
                    defaultPayload = defaultPayloadType2110;
                }
                else if (ListOfIPLists[ListNumber][listIndexNext - 1].Mode.CompareTo(Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_125US) == 0 ||
                    ListOfIPLists[ListNumber][listIndexNext - 1].Mode.CompareTo(Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_1MS) == 0 ||
                    ListOfIPLists[ListNumber][listIndexNext - 1].Mode.CompareTo(Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US) == 0 ||
                    ListOfIPLists[ListNumber][listIndexNext - 1].Mode.CompareTo(Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_1MS) == 0)
                {
                    // Any of the four 2110-30 audio formats uses the audio default, and 2110-40
                    // uses the ancillary default.
                    defaultPayload = defaultPayloadTypeAudio;
                }
                else if (ListOfIPLists[ListNumber][listIndexNext - 1].Mode.CompareTo(Properties.Resources.STREAM_FORMAT_2110_40) == 0)
                {
                    defaultPayload = defaultPayloadTypeAnc;
                }
                currentPayload =  ListOfIPLists[ListNumber][listIndexNext - 1].PayloadType;
                // The stored payload text must parse as a 16-bit integer; otherwise
                // Convert.ToInt16 throws. GetNewPayload can set showModePayload through the ref
                // argument.
                newPayload = GetNewPayload(functionName, Convert.ToInt16(currentPayload), ref showModePayload).ToString();

                // When showModePayload comes back true, the entered value is replaced by the mode
                // default picked above. For example, a 2110-40 row gets defaultPayloadTypeAnc.
                if (showModePayload) newPayload = defaultPayload.ToString();

                // Texts are compared, so "96" and "096" count as different values and would be
                // written.
                if (currentPayload.CompareTo(newPayload) != 0)
                {
                    ListOfIPLists[ListNumber][listIndexNext - 1].PayloadType = newPayload;
                    ModIOIPListFiltered[listIndexCurrent - 1].PayloadType = newPayload;
                    // IsSaved slot 10 marks the payload type on both the master and filtered rows.
                    ListOfIPLists[ListNumber][listIndexNext - 1].IsSaved[10] = "Unsaved";
                    ModIOIPListFiltered[listIndexCurrent - 1].IsSaved[10] = "Unsaved";
                    ListOfIPLists[ListNumber][listIndexNext - 1].HasUnsavedValue = true;
                    ModIOIPListFiltered[listIndexCurrent - 1].HasUnsavedValue = true;
                }
            }
        }

        /// <summary>
        /// Checks the ranges, then closes the bulk configuration panels, returns the screen to the
        /// board and IP view, and runs the bulk configuration.
        /// </summary>
        private void ExecuteAutoEnterCmd(object btnInfo)
        {
            // Check to see if the start value is less than the end value
            if (AutoRangeStart > AutoRangeEnd)
            {
                // Only a start greater than the end is rejected, so equal start and end values
                // pass. The message is shown by DisplayWindowMsg, with 10 as its second argument.
                DisplayWindowMsg("System Start Must be Less Than System End", 10);
                return;
            }

            if (IsCheckedSFPs)
            {
                // The board range is checked only when SFPs are selected.
                if (AutoSFPVideoStart > AutoSFPVideoEnd)
                {
                    DisplayWindowMsg("Video I/O Board Start Must be Less Than Video I/O Board End", 10);
                    return;
                }
            }

            // The auto buttons are reset and all bulk panels are hidden before BulkConfig runs, so
            // the view is already in its normal layout when the configuration is applied.
            ResetAutoButtonsValid();
            BulkConfigButtonsVisibility = Visibility.Collapsed;
            BulkConfigVisibility = Visibility.Collapsed;
            BulkConfigFileOpsVisibility = Visibility.Collapsed;
            // The grid width is set to a fixed 1000 for the board view.
            GridWidth = 1000;
            BulkConfigVisibilityOutput = Visibility.Collapsed;
            BoardButtonsVisibility = Visibility.Visible;
            IPConfigVisibility = Visibility.Visible;
            BulkConfigVisibilitySFP = Visibility.Collapsed;
            BulkConfigVisibilityInputOutput = Visibility.Collapsed;
            BulkConfigVisibilityVideo = Visibility.Collapsed;
            BulkConfigVisibilityAudio = Visibility.Collapsed;
            IsOctetChooserVisible = Visibility.Collapsed;
            // BulkConfig runs last, only after both range checks have passed.
            BulkConfig();
        }
    }
}
