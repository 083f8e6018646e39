/*
 * Handles edits from a video IP control grid: per-cell address, UDP port, IGMPv3 SSM source and ST
 * 2022-7 changes, plus board-wide DHCP, SFP speed, stream format and SFP stream mode choices. Cell
 * handlers take an object array holding a 1-based row, a 1-based column, a kind or state value and
 * a flag that picks the main model or its Stream2. They write one value into the row model of the
 * current list and into the column model of VideoIOIPListFiltered, then mark that field
 * STR_Unsaved in each. Board handlers parse a numeric string, set mutually exclusive radio flags
 * and store the choice for selectedVideoBoard, marking it unsaved when a comparison shows a
 * change. The speed and stream mode handlers then recompute which SFP rows are enabled and relabel
 * inputs (lists 0, 2 and 4) and outputs (lists 1, 3 and 5) at shared row indices.
 */
using System.Linq;
using System.Windows;
using MMS_Master.Properties;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        /// <summary>
        /// Executes a command to receive or transmit an IP address.
        /// </summary>
        /// <param name="addressInfo">The row, column, address type and stream selection.</param>
        private void ExecuteCmdReceiveTransmitIPAddress(object addressInfo)
        {
            // The parameter must be an object array. Slot 0 is the 1-based row in the current list
            // and slot 1 the 1-based column in VideoIOIPListFiltered. Slot 2 names the address
            // kind, and slot 3 chooses the main model (true) or its Stream2 (false).
            object[] adInfo = (object[])addressInfo;
            // Lower-casing lets the later Contains test match "prim" in any casing, such as
            // "Primary"; any text without that substring is handled as the secondary address.
            string type = adInfo[2].ToString().ToLower();

            // A wrong argument count is only written to the debug log; execution continues and
            // still reads slots 0 to 3.
            if (adInfo.Length != 4)
                LogNut.LogManager.LogDebug("ExecuteCmdReceiveTransmitIPAddress Invalid Number of Args: " + adInfo.Length);

            string oldIP = "";
            // The prompt title reads Transmit when the outputs view is checked and Receive
            // otherwise; it only feeds the GetNewIP call.
            string title = "Receive IP Address";
            if (this.IsCheckedOutputs) title = "Transmit IP Address";
            string newIP = "";
            // Row and column are 1-based, so row 3 reads element 2 of the list and column 1 reads
            // element 0 of the filtered list.
            int rowNum = (int)adInfo[0];
            int colNum = (int)adInfo[1];
            bool isCBChecked = (bool)adInfo[3];

            Is16x8Board();

            // Both the row model and the column model must be non-null before either is edited; if
            // one is null the command changes nothing.
            if (this.ListOfIPLists[this.ListNumber][rowNum - 1] != null &&
                this.VideoIOIPListFiltered[colNum - 1] != null)
            {
                // a comes from the current list by row and b from the filtered list by column; the
                // same isCBChecked choice applies to both, and both get identical edits below, so
                // the two views show one value.
                MMS_Master.Models.EngSetup.VideoIPControlModel a = isCBChecked ? this.ListOfIPLists[this.ListNumber][rowNum - 1] : this.ListOfIPLists[this.ListNumber][rowNum - 1].Stream2;
                MMS_Master.Models.EngSetup.VideoIPControlModel b = isCBChecked ? this.VideoIOIPListFiltered[colNum - 1] : this.VideoIOIPListFiltered[colNum - 1].Stream2;

                // Any kind string containing "prim" edits the primary address; every other string,
                // including an empty one, edits the secondary.
                if (type.Contains("prim"))
                {
                    oldIP = a.IPAddressPrimary;
                    // GetNewIP is given the current address and the title; its result, converted
                    // to a string, is the candidate value.
                    newIP = GetNewIP(oldIP, title).ToString();
                    if (oldIP.CompareTo(newIP) != 0)
                    {
                        a.IPAddressPrimary = newIP;
                        // IsSaved holds one status string per field, indexed by an IpModInput
                        // slot. STR_Unsaved in the primary-address slot, together with
                        // HasUnsavedValue, flags this row as holding a pending edit.
                        a.IsSaved[(int)IpModInput.ePrimAddr] = STR_Unsaved;
                        a.HasUnsavedValue = true;

                        // The same value and flags go to b so that the column view agrees with the
                        // row view.
                        b.IPAddressPrimary = newIP;
                        b.IsSaved[(int)IpModInput.ePrimAddr] = STR_Unsaved;
                        b.HasUnsavedValue = true;
                    }
                }
                else
                {
                    // The secondary path mirrors the primary one but reads and writes
                    // IPAddressSecondary and the eSecAddr slot.
                    oldIP = a.IPAddressSecondary;
                    newIP = GetNewIP(oldIP, title).ToString();
                    if (oldIP.CompareTo(newIP) != 0)
                    {
                        a.IPAddressSecondary = newIP;
                        a.IsSaved[(int)IpModInput.eSecAddr] = STR_Unsaved;
                        a.HasUnsavedValue = true;

                        b.IPAddressSecondary = newIP;
                        b.IsSaved[(int)IpModInput.eSecAddr] = STR_Unsaved;
                        b.HasUnsavedValue = true;
                    }
                }
            }
        }

        /// <summary>
        /// Executes the command for updating the udp port.
        /// </summary>
        /// <param name="addressInfo">The row, column, port type and stream selection.</param>
        private void ExecuteCmdUDPPort(object addressInfo)
        {
            // Uses the same four-slot layout as the address command: row, column, port kind and
            // the main-or-Stream2 flag.
            object[] adInfo = (object[])addressInfo;

            if (adInfo.Length != 4)
                LogNut.LogManager.LogDebug("ExecuteCMDUDPPort Invalid Number of Args: " + adInfo.Length);

            string type = adInfo[2].ToString().ToLower();

            int rowNum = (int)adInfo[0];
            int colNum = (int)adInfo[1];
            bool isCBChecked = (bool)adInfo[3];

            Is16x8Board();

            string oldPortNum = "";
            string title = MENU_TX_PORT_DEFAULT;
            // FRAME_TX_PORT_DEFAULT is the default handed to GetNewPort in either view.
            uint defaultPortNum = FRAME_TX_PORT_DEFAULT;
            // isInput starts true and is cleared when the inputs view is checked. It is passed to
            // GetNewPort by reference, so that call may change it.
            bool isInput = true;

            if (this.IsCheckedInputs)
            {
                isInput = false;
                title = MENU_RX_PORT_DEFAULT;
            }

            // The same null guard as the address command; a missing row or column model means no
            // edit.
            if (this.ListOfIPLists[this.ListNumber][rowNum - 1] != null &&
                this.VideoIOIPListFiltered[colNum - 1] != null)
            {
                MMS_Master.Models.EngSetup.VideoIPControlModel a = isCBChecked ? this.ListOfIPLists[this.ListNumber][rowNum - 1] : this.ListOfIPLists[this.ListNumber][rowNum - 1].Stream2;
                MMS_Master.Models.EngSetup.VideoIPControlModel b = isCBChecked ? this.VideoIOIPListFiltered[colNum - 1] : this.VideoIOIPListFiltered[colNum - 1].Stream2;

                if (type.Contains("prim"))
                {
                    oldPortNum = a.UDPPortPrimary;

                    // The new port comes back from GetNewPort and is compared as text, so "5000"
                    // against "5000" makes no change, while "5000" against "5002" updates both
                    // models.
                    string newPortNum = GetNewPort(oldPortNum, defaultPortNum, ref isInput).ToString();
                    if (oldPortNum.CompareTo(newPortNum) != 0)
                    {
                        a.UDPPortPrimary = newPortNum;
                        b.UDPPortPrimary = newPortNum;
                        // Both models get STR_Unsaved in the ePrimUDPPort slot and HasUnsavedValue
                        // set, so the edit shows as pending in both views.
                        a.IsSaved[(int)IpModInput.ePrimUDPPort] = STR_Unsaved;
                        b.IsSaved[(int)IpModInput.ePrimUDPPort] = STR_Unsaved;
                        a.HasUnsavedValue = true;
                        b.HasUnsavedValue = true;
                    }
                }
                else
                {
                    // The secondary port path runs the same steps against UDPPortSecondary and the
                    // eSecUDPPort slot.
                    oldPortNum = a.UDPPortSecondary;

                    string newPortNum = GetNewPort(oldPortNum, defaultPortNum, ref isInput).ToString();
                    if (oldPortNum.CompareTo(newPortNum) != 0)
                    {
                        a.UDPPortSecondary = newPortNum;
                        b.UDPPortSecondary = newPortNum;
                        a.IsSaved[(int)IpModInput.eSecUDPPort] = STR_Unsaved;
                        b.IsSaved[(int)IpModInput.eSecUDPPort] = STR_Unsaved;
                        a.HasUnsavedValue = true;
                        b.HasUnsavedValue = true;
                    }
                }
            }
        }

        /// <summary>
        /// Executes a command to update the IGMPv3 SSM IP address.
        /// </summary>
        /// <param name="addressInfo">The row, column, address type and stream selection.</param>
        private void ExecuteCmdIGMPv3SSMAddress(object addressInfo)
        {
            // Slots hold the row, the column, the address kind (a "prim" substring selects
            // primary) and the main-or-Stream2 flag.
            object[] adInfo = (object[])addressInfo;
            string type = adInfo[2].ToString().ToLower();

            if (adInfo.Length != 4)
                LogNut.LogManager.LogDebug("ExecuteCmdIGMPv3SSMAddress Invalid Number of Args: " + adInfo.Length);

            // The prompt title is fixed here, unlike the receive/transmit command, which picks its
            // title from the view.
            string title = "IGMPv3 SSM IP Address";
            int rowNum = (int)adInfo[0];
            int colNum = (int)adInfo[1];
            bool isCBChecked = (bool)adInfo[3];

            string oldIP = "";
            string newIP = "";

            Is16x8Board();

            if (this.ListOfIPLists[this.ListNumber][rowNum - 1] != null &&
                this.VideoIOIPListFiltered[colNum - 1] != null)
            {
                // As in the other cell commands, the same stream level (main or Stream2) is picked
                // in both the row list and the column list.
                MMS_Master.Models.EngSetup.VideoIPControlModel a = isCBChecked ? this.ListOfIPLists[this.ListNumber][rowNum - 1] : this.ListOfIPLists[this.ListNumber][rowNum - 1].Stream2;
                MMS_Master.Models.EngSetup.VideoIPControlModel b = isCBChecked ? this.VideoIOIPListFiltered[colNum - 1] : this.VideoIOIPListFiltered[colNum - 1].Stream2;

                if (type.Contains("prim"))
                {
                    oldIP = a.IGMPv3SSMPrimary;
                    // GetNewIP is reused for the SSM source, so the prompt and the result handling
                    // match the receive/transmit address.
                    newIP = GetNewIP(oldIP, title).ToString();
                    if (oldIP.CompareTo(newIP) != 0)
                    {
                        a.IGMPv3SSMPrimary = newIP;
                        b.IGMPv3SSMPrimary = newIP;
                        // eSSMPrimSrcAddr is the IsSaved slot for this field, distinct from the
                        // plain primary-address slot that the receive/transmit command marks.
                        a.IsSaved[(int)IpModInput.eSSMPrimSrcAddr] = STR_Unsaved;
                        b.IsSaved[(int)IpModInput.eSSMPrimSrcAddr] = STR_Unsaved;
                        a.HasUnsavedValue = true;
                        b.HasUnsavedValue = true;
                    }
                }
                else
                {
                    // The secondary SSM path edits IGMPv3SSMSecondary and marks the eSSMSecSrcAddr
                    // slot in both models.
                    oldIP = a.IGMPv3SSMSecondary;
                    newIP = GetNewIP(oldIP, title).ToString();
                    if (oldIP.CompareTo(newIP) != 0)
                    {
                        a.IGMPv3SSMSecondary = newIP;
                        b.IGMPv3SSMSecondary = newIP;
                        a.IsSaved[(int)IpModInput.eSSMSecSrcAddr] = STR_Unsaved;
                        b.IsSaved[(int)IpModInput.eSSMSecSrcAddr] = STR_Unsaved;
                        a.HasUnsavedValue = true;
                        b.HasUnsavedValue = true;
                    }
                }
            }
        }

        /// <summary>
        /// Executes the ST 2022-7 command.
        /// </summary>
        /// <param name="boardInfo">The row, column, current state and stream selection.</param>
        private void ExecuteCmdST20227(object boardInfo)
        {
            // Here slot 2 carries the current ST 2022-7 state as a bool rather than a kind string.
            object[] adInfo = (object[])boardInfo;

            if (adInfo.Length != 4)
                LogNut.LogManager.LogDebug("ExecuteCmdST20227 Invalid Number of Args: " + adInfo.Length);

            int rowNum = (int)adInfo[0];
            int colNum = (int)adInfo[1];
            bool isCBChecked = (bool)adInfo[3];

            Is16x8Board();

            // The stored state is the inverse of the state passed in, so a checkbox reporting true
            // stores false and one reporting false stores true.
            bool enabled = !((bool)adInfo[2]);

            // Precondition: the row model and the column model, plus their Stream2 objects on the
            // false path, must be non-null, because they are dereferenced directly.
            if (isCBChecked)
            {
                this.ListOfIPLists[this.ListNumber][rowNum - 1].IsST20227Enabled = enabled;
                // The eSt2022_7Enable slot comes from IpCheckObsOutput rather than IpModInput.
                this.ListOfIPLists[this.ListNumber][rowNum - 1].IsSaved[(int)IpCheckObsOutput.eSt2022_7Enable] = STR_Unsaved;

                this.VideoIOIPListFiltered[colNum - 1].IsST20227Enabled = enabled;
                this.VideoIOIPListFiltered[colNum - 1].IsSaved[(int)IpCheckObsOutput.eSt2022_7Enable] = STR_Unsaved;

                // HasUnsavedValue is raised on both the row model and the column model so that
                // both views show a pending edit.
                this.ListOfIPLists[this.ListNumber][rowNum - 1].HasUnsavedValue = true;
                this.VideoIOIPListFiltered[colNum - 1].HasUnsavedValue = true;
            }
            else
            {
                // On the Stream2 path only the Stream2 objects change, and the main models keep
                // their own ST 2022-7 flag.
                this.ListOfIPLists[this.ListNumber][rowNum - 1].Stream2.IsST20227Enabled = enabled;
                this.ListOfIPLists[this.ListNumber][rowNum - 1].Stream2.IsSaved[(int)IpCheckObsOutput.eSt2022_7Enable] = STR_Unsaved;

                this.VideoIOIPListFiltered[colNum - 1].Stream2.IsST20227Enabled = enabled;
                this.VideoIOIPListFiltered[colNum - 1].Stream2.IsSaved[(int)IpCheckObsOutput.eSt2022_7Enable] = STR_Unsaved;

                this.ListOfIPLists[this.ListNumber][rowNum - 1].Stream2.HasUnsavedValue = true;
                this.VideoIOIPListFiltered[colNum - 1].Stream2.HasUnsavedValue = true;
            }

            // Main-stream changes are also copied to the same row in the lists at OtherOffset1 and
            // OtherOffset2, so three lists hold one setting for that row; Stream2 changes stay in
            // the current list and the filtered view.
            if (isCBChecked)
            {
                this.ListOfIPLists[this.OtherOffset1][rowNum - 1].IsST20227Enabled = enabled;
                this.ListOfIPLists[this.OtherOffset1][rowNum - 1].IsSaved[(int)IpCheckObsOutput.eSt2022_7Enable] = STR_Unsaved;
                this.ListOfIPLists[this.OtherOffset1][rowNum - 1].HasUnsavedValue = true;

                this.ListOfIPLists[this.OtherOffset2][rowNum - 1].IsST20227Enabled = enabled;
                this.ListOfIPLists[this.OtherOffset2][rowNum - 1].IsSaved[(int)IpCheckObsOutput.eSt2022_7Enable] = STR_Unsaved;
                this.ListOfIPLists[this.OtherOffset2][rowNum - 1].HasUnsavedValue = true;
            }
        }

        /// Method Name: ExecuteChangeBoardDHCPModeCmd
        /// Input: object strBoardDHCPMode - string value of the DHCP mode
        /// Output: void
        /// Description: Executes chnage Board DHCP Mode cmd.
        private void ExecuteChangeBoardDHCPModeCmd(object strBoardDHCPMode)
        {
            // The parameter's text must parse as an integer; otherwise the method returns before
            // touching any state.
            int iDHCPMode = 0;

            //convert to int
            if (!System.Int32.TryParse(strBoardDHCPMode.ToString(), out iDHCPMode))
                return;

            // 0 selects DHCP; any other integer, for example 1 or 7, selects Static.
            if (iDHCPMode == 0)
            {
                // The two radio flags are set as an exclusive pair, and the board's DHCPMode entry
                // takes the matching resource string.
                IsCheckedDHCP = true;
                IsCheckedStatic = false;
                DHCPMode[selectedVideoBoard] = Resources.NMOS_BOARD_CONFIG_DHCP;
            }
            else
            {
                IsCheckedStatic = true;
                IsCheckedDHCP = false;
                DHCPMode[selectedVideoBoard] = Resources.NMOS_BOARD_CONFIG_STATIC;
            }

            Is16x8Board();

            // The active mode is checked against the board's saved-status entry. When they differ,
            // the active mode takes the new value, and both the board entry and the page-level
            // IsSavedDHCPMode become STR_Unsaved.
            if (ActiveDHCPMode != DHCPModeSaved[selectedVideoBoard])
            {
                ActiveDHCPMode = DHCPMode[selectedVideoBoard];
                DHCPModeSaved[selectedVideoBoard] = STR_Unsaved;
                IsSavedDHCPMode = STR_Unsaved;
            }
        }

        /// Method Name: ExecuteChangeBoardSFPSpeedCmd
        /// Input: object strSFPBoardSpeed - string value of speed
        /// Output: void
        /// Description: Executes Change Board SFP Speed cmd
        private void ExecuteChangeBoardSFPSpeedCmd(object strSFPBoardSpeed)
        {
            // Non-numeric text ends the command with no change.
            int iSFPSpeed = 0;

            //convert to int
            if (!System.Int32.TryParse(strSFPBoardSpeed.ToString(), out iSFPSpeed))
                return;

            // 0 is 10G, 1 is 25G, 2 is 100G and any other integer is 100GS; exactly one of the
            // four radio flags ends up true.
            if (iSFPSpeed == 0)
            {
                IsChecked10G = true;
                IsChecked25G = false;
                IsChecked100G = false;
                IsChecked100GS = false;
                SFPSpeed[selectedVideoBoard] = Resources.SFP_SPEED_10G;
                // 10G and 25G use the SFP label, while both 100G choices switch to the QSFP label.
                SFPLabel = Resources.SFP_LABEL;
            }
            else if (iSFPSpeed == 1)
            {
                IsChecked25G = true;
                IsChecked10G = false;
                IsChecked100G = false;
                IsChecked100GS = false;
                SFPSpeed[selectedVideoBoard] = Resources.SFP_SPEED_25G;
                SFPLabel = Resources.SFP_LABEL;
            }
            else if (iSFPSpeed == 2)
            {
                IsChecked100G = true;
                IsChecked100GS = false;
                IsChecked25G = false;
                IsChecked10G = false;
                SFPSpeed[selectedVideoBoard] = Resources.SFP_SPEED_100G;
                SFPLabel = Resources.QSFP_LABEL;
            }
            else
            {
                IsChecked100GS = true;
                IsChecked100G = false;
                IsChecked25G = false;
                IsChecked10G = false;
                SFPSpeed[selectedVideoBoard] = Resources.SFP_SPEED_100GS;
                SFPLabel = Resources.QSFP_LABEL;
            }

            Is16x8Board();

            // This is the same saved-status check as the DHCP command, applied to ActiveSFPSpeed
            // and SFPSpeedSaved for the selected board.
            if (ActiveSFPSpeed != SFPSpeedSaved[selectedVideoBoard])
            {
                ActiveSFPSpeed = SFPSpeed[selectedVideoBoard];
                SFPSpeedSaved[selectedVideoBoard] = STR_Unsaved;
                IsSavedSpeed = STR_Unsaved;
            }
            // Greying and relabelling use ActiveSFPSpeed, so they follow the new speed only when
            // the block above copied it in; otherwise the previous active speed is applied again.
            GreyOutSFPsJpegXS(ConvertSFPSpeedStringToEnum(ActiveSFPSpeed), selectedVideoBoard);
        }

        /// Method Name: ExecuteChangeVideoInputStreamFormatCmd
        /// Input: string - StreamFormat - 2110 or 2110 JPEG XS
        /// Output: none
        /// Description: Change Stream Format ST 2110 or JPEG XS
        private void ExecuteChangeVideoInputStreamFormatCmd(object strVideoInStreamFormat)
        {
            // Non-numeric text ends the command with no change.
            int iVideoInputStreamFormat = 0;

            //convert to int
            if (!System.Int32.TryParse(strVideoInStreamFormat.ToString(), out iVideoInputStreamFormat))
                return;

            // Only 2 (ST 2110-20) and 6 (ST 2110-22 JPEG XS) change the radio flags and arrays;
            // any other integer leaves them as they were, but the steps below still run.
            if (iVideoInputStreamFormat == 2)
            {
                IsChecked2110_20 = true;
                IsChecked2110_22_JPEGXS = false;
                // SFPMode gets the same string as the stream format, so the two stay identical for
                // this board.
                SFPVideoInputStreamFormat[selectedVideoBoard] = Resources.STREAM_FORMAT_2110_20;
                SFPMode[selectedVideoBoard] = Resources.STREAM_FORMAT_2110_20;
            }
            else if (iVideoInputStreamFormat == 6)
            {
                IsChecked2110_20 = false;
                IsChecked2110_22_JPEGXS = true;
                SFPVideoInputStreamFormat[selectedVideoBoard] = Resources.STREAM_FORMAT_2110_22;
                SFPMode[selectedVideoBoard] = Resources.STREAM_FORMAT_2110_22;
            }

            Is16x8Board();

            // Find the SFP Mapping for this board and then set Active SFP Mapping string and Saved label
            // Note: for Stream Mapping and SFP Mode they have the same setting
            if (ActiveVideoInputStreamFormat != SFPVideoInputStreamFormatSaved[selectedVideoBoard])
            {
                ActiveVideoInputStreamFormat = SFPVideoInputStreamFormat[selectedVideoBoard];
                SFPVideoInputStreamFormatSaved[selectedVideoBoard] = STR_Unsaved;
                // Both the format and the SFP mode are flagged unsaved at board and page level in
                // the same step.
                IsSavedVideoInputStreamFormat = STR_Unsaved;

                // set the SFP mode to this stream mapping - they have the same settings - display string should be the same
                ActiveSFPMode = SFPMode[selectedVideoBoard];
                SFPModeSaved[selectedVideoBoard] = STR_Unsaved;
                IsSavedMode = STR_Unsaved;

                // The per-input update runs only when the board index lies inside
                // BoardInputStartIndices.
                if (selectedVideoBoard < BoardInputStartIndices.Length)
                {
                    // The input count depends on whether currentVideoBoard is one of the first
                    // num16x8Boards boards, while the start position comes from
                    // selectedVideoBoard. With a start of 32 and 16 inputs, rows 32 to 47 of list
                    // 0 are updated.
                    int size = (currentVideoBoard < num16x8Boards) ? numInputsPer16x8Board : numInputsPer8x4Board;
                    int boardInputOffsetPos = BoardInputStartIndices[selectedVideoBoard];

                    for (int i = 0; i < size; i++)
                    {
                        ListOfIPLists[0][i + boardInputOffsetPos].Mode = SFPMode[selectedVideoBoard];
                        ListOfIPLists[0][i + boardInputOffsetPos].ModeDisplay = SFPMode[selectedVideoBoard];
                        // Each input row gets the new mode string for both Mode and ModeDisplay,
                        // and the eSt2022_6 slot of IsSaved is flagged.
                        ListOfIPLists[0][i + boardInputOffsetPos].IsSaved[(int)IpSingleInput.eSt2022_6] = STR_Unsaved;
                        ListOfIPLists[0][i + boardInputOffsetPos].HasUnsavedValue = true;
                    }
                }
            }
        }

        /// <summary>
        /// Executes the change sfp stream mode command.
        /// </summary>
        /// <param name="strSfpStreamMode">The string value of the SFP stream mode.</param>
        private void ExecuteChangeSfpStreamModeCmd(object strSfpStreamMode)
        {
            // Non-numeric text ends the command with no change.
            int iSfpStreamMode = 0;

            //convert to int
            if (!System.Int32.TryParse(strSfpStreamMode.ToString(), out iSfpStreamMode))
                return;

            // e2_1 and e4_2 map to their own modes; every other integer, including out-of-range
            // values, is treated as 8_4.
            if (iSfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.e2_1)
            {
                IsChecked2_1 = true;
                IsChecked4_2 = false;
                IsChecked8_4 = false;
                SFPMode[selectedVideoBoard] = Resources.SFP_MODE_2_1;
            }
            else if (iSfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.e4_2)
            {
                IsChecked2_1 = false;
                IsChecked4_2 = true;
                IsChecked8_4 = false;
                SFPMode[selectedVideoBoard] = Resources.SFP_MODE_4_2;
            }
            else
            {
                IsChecked2_1 = false;
                IsChecked4_2 = false;
                IsChecked8_4 = true;
                SFPMode[selectedVideoBoard] = Resources.SFP_MODE_8_4;
            }

            // The active mode is compared with the new SFPMode value, so the saved flags become
            // unsaved only when the mode actually changes.
            if (ActiveSFPMode != SFPMode[selectedVideoBoard])
            {
                ActiveSFPMode = SFPMode[selectedVideoBoard];
                SFPModeSaved[selectedVideoBoard] = STR_Unsaved;
                IsSavedMode = STR_Unsaved;
            }

            // GreyOutInputsOutputs receives the active mode converted to the enum, and
            // UpdateSFPNumberDisplay receives the parsed integer; values other than e2_1 and e4_2
            // fall to the 8_4 tables there too.
            GreyOutInputsOutputs(ConvertSFPModeStringToEnum(ActiveSFPMode), selectedVideoBoard);
            UpdateSFPNumberDisplay(iSfpStreamMode);

            // change 4k stream mode to default only if changing to 2_1
            if (iSfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.e2_1)
            {
                // change inputs that are 4k stream mode to a default value first column for 4k is the primary range of IP addresses
                if (currentVideoBoard < BoardInputStartIndices.Length)
                {
                    // Size and start come from currentVideoBoard here. With 16 inputs the loop
                    // visits i = 0, 4, 8 and 12, checking only the first row of each block of
                    // four.
                    int size = (currentVideoBoard < num16x8Boards) ? numInputsPer16x8Board : numInputsPer8x4Board;
                    int boardInputOffsetPos = BoardInputStartIndices[currentVideoBoard];

                    for (int i = 0; i < size; i += 4)
                    {
                        // Each block's mode is judged from its first row alone, read through the
                        // eVideoInput column index.
                        Models.EngSetup.VideoIPControlModel IpCtlOut = this.ListOfIPLists[(int)eColIndex.eVideoInput][i + boardInputOffsetPos];

                        if (IpCtlOut.Mode == Resources.STREAM_FORMAT_4K_TICO_2022_6) //this assumes it is in first block of 4.
                        {
                            // change modes for this block of 4 from 4k TICO 2022_6 to 2022_6
                            for (int j = 0; j < 4; j++) //there are always 4 streams per 4k stream
                            {
                                // Each row of the block goes back to 2022-6, has its eSt2022_6
                                // slot flagged unsaved, is enabled again and has all four bracket
                                // flags cleared.
                                ListOfIPLists[0][i + j + boardInputOffsetPos].Mode = Resources.STREAM_FORMAT_2022_6;
                                ListOfIPLists[0][i + j + boardInputOffsetPos].ModeDisplay = Resources.STREAM_FORMAT_2022_6;
                                ListOfIPLists[0][i + j + boardInputOffsetPos].IsSaved[(int)IpSingleInput.eSt2022_6] = STR_Unsaved;
                                ListOfIPLists[0][i + j + boardInputOffsetPos].HasUnsavedValue = true;
                                ListOfIPLists[0][i + j + boardInputOffsetPos].IsEnabled = true;
                                ListOfIPLists[0][i + j + boardInputOffsetPos].IsTopBracketVisible = false;
                                ListOfIPLists[0][i + j + boardInputOffsetPos].IsUpperCenterBracketVisible = false;
                                ListOfIPLists[0][i + j + boardInputOffsetPos].IsLowerCenterBracketVisible = false;
                                ListOfIPLists[0][i + j + boardInputOffsetPos].IsBottomBracketVisible = false;
                            }
                        }
                    }
                }

                // change outputs that are 4k stream mode to a default value first column for 4k is the primary range of IP addresses
                if (currentVideoBoard < BoardOutputStartIndices.Length)
                {
                    // Outputs use the output counts and BoardOutputStartIndices of the same board.
                    int size = (currentVideoBoard < num16x8Boards) ? numOutputsPer16x8Board : numOutputsPer8x4Board;
                    int boardOutputOffsetPos = BoardOutputStartIndices[currentVideoBoard];

                    for (int i = 0; i < size; i += 4)
                    {
                        Models.EngSetup.VideoIPControlModel IpCtlOut = this.ListOfIPLists[(int)eColIndex.eVideoOutput][i + boardOutputOffsetPos];

                        // Output blocks are reset when the first row's Mode is 4K TICO 2022-6 and
                        // also when its ModeDisplay contains "Monitor".
                        if (IpCtlOut.Mode == Resources.STREAM_FORMAT_4K_TICO_2022_6 || IpCtlOut.ModeDisplay.Contains("Monitor")) //this assumes it is in first block of 4.
                        {
                            // change modes for this block of 4 from 4k TICO 2022_6 to 2022_6
                            for (int j = 0; j < 4; j++) //there are always 4 streams per 4k stream
                            {
                                // Writes go to list 1 with the same reset steps used for inputs.
                                ListOfIPLists[1][i + j + boardOutputOffsetPos].Mode = Resources.STREAM_FORMAT_2022_6;
                                ListOfIPLists[1][i + j + boardOutputOffsetPos].ModeDisplay = Resources.STREAM_FORMAT_2022_6;
                                ListOfIPLists[1][i + j + boardOutputOffsetPos].IsSaved[(int)IpSingleInput.eSt2022_6] = STR_Unsaved;
                                ListOfIPLists[1][i + j + boardOutputOffsetPos].HasUnsavedValue = true;
                                ListOfIPLists[1][i + j + boardOutputOffsetPos].IsEnabled = true;
                                ListOfIPLists[1][i + j + boardOutputOffsetPos].IsTopBracketVisible = false;
                                ListOfIPLists[1][i + j + boardOutputOffsetPos].IsUpperCenterBracketVisible = false;
                                ListOfIPLists[1][i + j + boardOutputOffsetPos].IsLowerCenterBracketVisible = false;
                                ListOfIPLists[1][i + j + boardOutputOffsetPos].IsBottomBracketVisible = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Greys out the SFPs of a board based on the SFP stream mode.
        /// </summary>
        /// <param name="mode">The SFP stream mode.</param>
        /// <param name="boardNum">The board number.</param>
        private void GreyOutInputsOutputs(SharedEnums.eIpSfpStreamMode mode, int boardNum)
        {
            // Boards numbered below num16x8Boards use the 16x8 SFP count; all later boards use the
            // 8x4 count.
            int numsfps = this.numSFPsPer16x8Board;
            if (boardNum >= this.num16x8Boards) numsfps = this.numSFPsPer8x4Board;

            // In 2_1 mode every SFP row of the board is enabled.
            if (mode == SharedEnums.eIpSfpStreamMode.e2_1)
            {
                for (int i = BoardSFPStartIndices[boardNum]; i < (BoardSFPStartIndices[boardNum] + numsfps); i++)
                {
                    (ListOfIPLists[(int)eColIndex.eSFP][i]).IsEnabled = true;
                }
            }
            else if (mode == SharedEnums.eIpSfpStreamMode.e4_2)
            {
                for (int i = BoardSFPStartIndices[boardNum]; i < (BoardSFPStartIndices[boardNum] + numsfps); i++)
                {
                    // Parity is taken on the absolute list index, not the position within the
                    // board. With a start of 8 and 8 SFPs, rows 8, 10, 12 and 14 are enabled and
                    // rows 9, 11, 13 and 15 are disabled.
                    if ((i % 2) == 0)
                    {
                        (ListOfIPLists[(int)eColIndex.eSFP][i]).IsEnabled = true;
                    }
                    else
                    {
                        (ListOfIPLists[(int)eColIndex.eSFP][i]).IsEnabled = false;
                    }

                }
            }
            else
            {
                // Any other mode first disables every SFP row of the board, and the next loop
                // re-enables every fourth row from the start.
                for (int i = BoardSFPStartIndices[boardNum]; i < (BoardSFPStartIndices[boardNum] + numsfps); i++)
                {
                    (ListOfIPLists[(int)eColIndex.eSFP][i]).IsEnabled = false;
                }
                // With a start of 8 and 8 SFPs only rows 8 and 12 end up enabled.
                for (int i = BoardSFPStartIndices[boardNum]; i < (BoardSFPStartIndices[boardNum] + numsfps); i = i + 4)
                {
                    (ListOfIPLists[(int)eColIndex.eSFP][i]).IsEnabled = true;
                }
            }

            // The list displays are refreshed after all IsEnabled changes.
            UpdateIPBoardListDisplays();
        }

        /// <summary>
        /// Greys out the SFPs for JPEG XS based on the provided parameters.
        /// </summary>
        /// <param name="speed">The speed setting for the SFPs.</param>
        /// <param name="boardNum">The board number.</param>
        private void GreyOutSFPsJpegXS(SharedEnums.eIpSfpBoardSpeed speed, int boardNum)
        {
            // The SFP count is picked per board type, as in GreyOutInputsOutputs.
            int numsfps = this.numSFPsPer16x8Board;
            if (boardNum >= this.num16x8Boards) numsfps = this.numSFPsPer8x4Board;

            // Nothing changes for boards past BoardStatuses or boards that IsJPEGXSBoard rejects,
            // but the display refresh at the end still runs.
            if (boardNum < BoardStatuses.Length)
            {
                if (IsJPEGXSBoard(boardNum) == true)
                {
                    // IsAIP2 is recomputed on each JPEG XS call from the boardVersion of
                    // selectedVideoBoard, which need not equal boardNum.
                    IsAIP2 = false;
                    if (boardVersion[selectedVideoBoard] == 100 ||
                        boardVersion[selectedVideoBoard] == 110)
                    {
                        IsAIP2 = true;
                    }

                    // For 10G and 25G, i is the 1-based position within the board. On a 16x8 board
                    // positions 1 and 5 are enabled, on an 8x4 board only position 1, and every
                    // other position is disabled.
                    if ((speed == SharedEnums.eIpSfpBoardSpeed.e10G) || (speed == SharedEnums.eIpSfpBoardSpeed.e25G))
                    {
                        int i = 1;
                        bool sfpEnabled = false;
                        int port = 0;
                        for (int sfpIndex = BoardSFPStartIndices[boardNum]; sfpIndex < (BoardSFPStartIndices[boardNum] + numsfps); sfpIndex++)
                        {
                            if (numsfps == this.numSFPsPer16x8Board)
                            {
                                if ((i == 1) || (i == 5))
                                    sfpEnabled = true;
                            }
                            else
                            {
                                if (i == 1)
                                    sfpEnabled = true;
                            }

                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsEnabled = sfpEnabled;
                            // port rises at position 1, at 1 + numSFPsPerQuadSFP and so on. With
                            // numSFPsPerQuadSFP of 4, positions 1 to 4 are labelled 1A/1B and
                            // positions 5 to 8 are labelled 2A/2B.
                            if ((i - 1) % this.numSFPsPerQuadSFP == 0)
                                port++;

                            // Only the 25G path rewrites SFPIndex, setting it to the 1-based
                            // position that the 100G path and SetSFPNumberJPEGXS later read.
                            if (speed == SharedEnums.eIpSfpBoardSpeed.e25G)
                            {
                                ListOfIPLists[(int)eColIndex.eSFP][sfpIndex].SFPIndex = i;
                            }

                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).SFPPrimary = port + "A";
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).SFPSecondary = port + "B";

                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsTopBracketVisible = false;
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsUpperCenterBracketVisible = false;
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsLowerCenterBracketVisible = false;
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsBottomBracketVisible = false;

                            // sfpEnabled is reset on each pass so that only the positions chosen
                            // above stay enabled.
                            i++;
                            sfpEnabled = false;
                        }
                    }
                    else if (speed == SharedEnums.eIpSfpBoardSpeed.e40G)
                    {
                        // At 40G every SFP row is enabled and j cycles 1 to 4. With
                        // numSFPsPerQuadSFP of 4 this gives 1A-1, 1A-2, 1A-3, 1A-4, then 2A-1.
                        int i = 1;
                        int port = 0;
                        for (int sfpIndex = BoardSFPStartIndices[boardNum]; sfpIndex < (BoardSFPStartIndices[boardNum] + numsfps); sfpIndex++)
                        {
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsEnabled = true;

                            int j = ((i - 1) % 4) + 1;

                            if ((i - 1) % this.numSFPsPerQuadSFP == 0)
                                port++;

                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).SFPPrimary = port + "A-" + j;
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).SFPSecondary = port + "B-" + j;

                            // The bracket flags below follow sfpIndex % 4 on the absolute index: 0
                            // is top, 1 upper centre, 2 lower centre and 3 bottom, so each run of
                            // four rows starting at a multiple of 4 gets one full set.
                            i++;

                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsTopBracketVisible = ((sfpIndex % 4 == 0) ? true : false);
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsUpperCenterBracketVisible = ((sfpIndex % 4 == 1) ? true : false);
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsLowerCenterBracketVisible = ((sfpIndex % 4 == 2) ? true : false);
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsBottomBracketVisible = ((sfpIndex % 4 == 3) ? true : false);
                        }
                    }
                    else  // 100G or 100GS - same for either one since just contains Primary and Seconday values
                    {
                        // For 100G, 100GS and any other speed, the port number comes from each
                        // row's existing SFPIndex plus one instead of a counter, so SFPIndex 0 at
                        // the third position gives 1A-3 and 1B-3.
                        int i = 1;
                        for (int sfpIndex = BoardSFPStartIndices[boardNum]; sfpIndex < (BoardSFPStartIndices[boardNum] + numsfps); sfpIndex++)
                        {
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsEnabled = true;

                            int sfpNumber = (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).SFPIndex + 1;
                            int j = ((i - 1) % 4) + 1;

                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).SFPPrimary = sfpNumber + "A-" + j;
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).SFPSecondary = sfpNumber + "B-" + j;
                            // i only drives the 1 to 4 suffix here; the port part depends entirely
                            // on the stored SFPIndex.
                            i++;

                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsTopBracketVisible = ((sfpIndex % 4 == 0) ? true : false);
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsUpperCenterBracketVisible = ((sfpIndex % 4 == 1) ? true : false);
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsLowerCenterBracketVisible = ((sfpIndex % 4 == 2) ? true : false);
                            (ListOfIPLists[(int)eColIndex.eSFP][sfpIndex]).IsBottomBracketVisible = ((sfpIndex % 4 == 3) ? true : false);
                        }
                    }

                    // Inputs and outputs are relabelled only when the board being greyed is
                    // currentVideoBoard.
                    if (boardNum == this.currentVideoBoard)
                    {
                        UpdateSFPNumberDisplayJPEGXS(speed);
                    }
                }
            }
            // The refresh runs whether or not any SFP row was changed above.
            UpdateIPBoardListDisplays();
        }

        /// <summary>
        /// Updates the display of SFP numbers based on the given sfpStreamMode.
        /// </summary>
        /// <param name="sfpStreamMode">The SFP stream mode to update the display with.</param>
        private void UpdateSFPNumberDisplay(int sfpStreamMode)
        {
            // Counts use the board type of selectedVideoBoard: 16x8 for indices below
            // num16x8Boards and 8x4 otherwise.
            int size = (selectedVideoBoard < num16x8Boards) ? numInputsPer16x8Board : numInputsPer8x4Board;
            int size2 = (selectedVideoBoard < num16x8Boards) ? numOutputsPer16x8Board : numOutputsPer8x4Board;


            // 2110 modes
            if (selectedVideoBoard < BoardInputStartIndices.Count())
            {
                // The whole update is guarded by selectedVideoBoard lying inside
                // BoardInputStartIndices, checked with LINQ Count(); the output loop below runs
                // under the same guard.
                for (int i = 0; i < size; i++)
                {
                    // boardInputOffsetPos is the absolute row in the lists, while i is the
                    // position within the board and indexes the lookup table.
                    int boardInputOffsetPos = i + BoardInputStartIndices[selectedVideoBoard];

                    // The table is chosen by mode and board type; positions past the end of the
                    // chosen table are skipped and keep their earlier SFP labels.
                    if (sfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.e2_1)
                    {
                        if (selectedVideoBoard < num16x8Boards)
                        {
                            if (i < _2in1outInput16x8.Length)
                            {
                                SetSFPNumber(boardInputOffsetPos, _2in1outInput16x8[i], true);
                            }
                        }
                        else
                        {
                            if (i < _2in1outInput8x4.Length)
                            {
                                SetSFPNumber(boardInputOffsetPos, _2in1outInput8x4[i], true);
                            }
                        }
                    }
                    else if (sfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.e4_2)
                    {
                        if (selectedVideoBoard < num16x8Boards)
                        {
                            if (i < _4in2outInput16x8.Length)
                            {
                                SetSFPNumber(boardInputOffsetPos, _4in2outInput16x8[i], true);
                            }
                        }
                        else
                        {
                            if (i < _4in2outInput8x4.Length)
                            {
                                SetSFPNumber(boardInputOffsetPos, _4in2outInput8x4[i], true);
                            }
                        }
                    }
                    else
                    {
                        // Any mode value other than e2_1 and e4_2 uses the 8in4out tables.
                        if (selectedVideoBoard < num16x8Boards)
                        {
                            if (i < _8in4outInput16x8.Length)
                            {
                                SetSFPNumber(boardInputOffsetPos, _8in4outInput16x8[i], true);
                            }
                        }
                        else
                        {
                            if (i < _8in4outInput8x4.Length)
                            {
                                SetSFPNumber(boardInputOffsetPos, _8in4outInput8x4[i], true);
                            }
                        }
                    }
                }

                // Outputs repeat the same choice with the output tables, offset by
                // BoardOutputStartIndices of the same board.
                for (int j = 0; j < size2; j++)
                {
                    int boardOutputOffsetPos = j + BoardOutputStartIndices[selectedVideoBoard];
                    if (sfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.e2_1)
                    {
                        if (selectedVideoBoard < num16x8Boards)
                        {
                            if (j < _2in1outOutput16x8.Length)
                            {
                                SetSFPNumber(boardOutputOffsetPos, _2in1outOutput16x8[j], false);
                            }
                        }
                        else
                        {
                            if (j < _2in1outOutput8x4.Length)
                            {
                                SetSFPNumber(boardOutputOffsetPos, _2in1outOutput8x4[j], false);
                            }
                        }
                    }
                    else if (sfpStreamMode == (int)SharedEnums.eIpSfpStreamMode.e4_2)
                    {
                        if (selectedVideoBoard < num16x8Boards)
                        {
                            if (j < _4in2outOutput16x8.Length)
                            {
                                SetSFPNumber(boardOutputOffsetPos, _4in2outOutput16x8[j], false);
                            }
                        }
                        else
                        {
                            if (j < _4in2outOutput8x4.Length)
                            {
                                SetSFPNumber(boardOutputOffsetPos, _4in2outOutput8x4[j], false);
                            }
                        }
                    }
                    else
                    {
                        if (selectedVideoBoard < num16x8Boards)
                        {
                            if (j < _8in4outOutput16x8.Length)
                            {
                                SetSFPNumber(boardOutputOffsetPos, _8in4outOutput16x8[j], false);
                            }
                        }
                        else
                        {
                            if (j < _8in4outOutput8x4.Length)
                            {
                                SetSFPNumber(boardOutputOffsetPos, _8in4outOutput8x4[j], false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the SFP number for the specified input/output and SFP index.
        /// </summary>
        /// <param name="inputOutput">The input/output number.</param>
        /// <param name="sfpIndex">The SFP Number Starting from 1.</param>
        /// <param name="isInput">True for an input, false for an output.</param>
        private void SetSFPNumber(int inputOutput, int sfpIndex, bool isInput)
        {
            // Inputs write lists 0, 2 and 4 and outputs write lists 1, 3 and 5 at the same row
            // index, so each of those lists must hold at least inputOutput + 1 rows in matching
            // order. With sfpIndex 3, every touched row gets SFPIndex 3, primary 3A and secondary
            // 3B.
            if (isInput)
            {
                (ListOfIPLists[0][inputOutput]).SFPIndex = sfpIndex;
                (ListOfIPLists[2][inputOutput]).SFPIndex = sfpIndex;
                (ListOfIPLists[4][inputOutput]).SFPIndex = sfpIndex;
                
            (ListOfIPLists[0][inputOutput]).SFPPrimary = sfpIndex.ToString() + "A";
                (ListOfIPLists[2][inputOutput]).SFPPrimary = sfpIndex.ToString() + "A";
                (ListOfIPLists[4][inputOutput]).SFPPrimary = sfpIndex.ToString() + "A";

                (ListOfIPLists[0][inputOutput]).SFPSecondary = sfpIndex.ToString() + "B";
                (ListOfIPLists[2][inputOutput]).SFPSecondary = sfpIndex.ToString() + "B";
                (ListOfIPLists[4][inputOutput]).SFPSecondary = sfpIndex.ToString() + "B";
            }
            else
            {
                (ListOfIPLists[1][inputOutput]).SFPIndex = sfpIndex;
                (ListOfIPLists[3][inputOutput]).SFPIndex = sfpIndex;
                (ListOfIPLists[5][inputOutput]).SFPIndex = sfpIndex;

                (ListOfIPLists[1][inputOutput]).SFPPrimary = sfpIndex.ToString() + "A";
                (ListOfIPLists[3][inputOutput]).SFPPrimary = sfpIndex.ToString() + "A";
                (ListOfIPLists[5][inputOutput]).SFPPrimary = sfpIndex.ToString() + "A";

                (ListOfIPLists[1][inputOutput]).SFPSecondary = sfpIndex.ToString() + "B";
                (ListOfIPLists[3][inputOutput]).SFPSecondary = sfpIndex.ToString() + "B";
                (ListOfIPLists[5][inputOutput]).SFPSecondary = sfpIndex.ToString() + "B";
            }
        }

        /// <summary>
        /// Updates the SFP number display for JPEG XS based on the given board speed.
        /// </summary>
        /// <param name="boardSpeed">The board speed for JPEG XS.</param>
        private void UpdateSFPNumberDisplayJPEGXS(SharedEnums.eIpSfpBoardSpeed boardSpeed)
        {
            // Counts come from the type of selectedVideoBoard; nothing is relabelled unless that
            // board lies inside BoardInputStartIndices and IsJPEGXSBoard accepts it.
            int size = (selectedVideoBoard < num16x8Boards) ? numInputsPer16x8Board : numInputsPer8x4Board;
            int size2 = (selectedVideoBoard < num16x8Boards) ? numOutputsPer16x8Board : numOutputsPer8x4Board;

            // JPEG XS
            if ((selectedVideoBoard < BoardInputStartIndices.Count()) && IsJPEGXSBoard(selectedVideoBoard))
            {
                for (int i = 0; i < size; i++)
                {
                    int boardInputOffsetPos = i + BoardInputStartIndices[selectedVideoBoard];
                    // Input stream numbers come from the LookUpAIP_StreamOffset table, repeating
                    // every eight positions of the board.
                    int sfpStream = LookUpAIP_StreamOffset[i % 8];
                    SetSFPNumberJPEGXS(sfpStream, boardInputOffsetPos, true, boardSpeed);
                }

                for (int j = 0; j < size2; j++)
                {
                    int boardOutputOffsetPos = j + BoardOutputStartIndices[selectedVideoBoard];
                    // Output stream numbers cycle 1 to 4 on the absolute row rather than the
                    // position in the board, so the row at absolute index 10 gets stream 3.
                    int sfpStream = (boardOutputOffsetPos % 4) + 1;
                    SetSFPNumberJPEGXS(sfpStream, boardOutputOffsetPos, false, boardSpeed);
                }
            }
        }

        /// <summary>
        /// Sets the SFP number for a JPEGXS stream.
        /// </summary>
        /// <param name="sfpStream">The SFP stream index.</param>
        /// <param name="inputOutput">The input/output index.</param>
        /// <param name="isInput">True if the input SFP is being set, false if the output SFP is being set.</param>
        /// <param name="boardSpeed">The speed of the SFP board.</param>
        private void SetSFPNumberJPEGXS(int sfpStream, int inputOutput, bool isInput, SharedEnums.eIpSfpBoardSpeed boardSpeed)
        {
            // The port number is read from the row's SFPIndex plus one and is never written here,
            // so the labels depend on SFPIndex values left by earlier calls such as SetSFPNumber.
            if (isInput)
            {
                int sfpNumberPort = ListOfIPLists[0][inputOutput].SFPIndex + 1;
                // For example, SFPIndex 1 and stream 3 give 2A-3 and 2B-3; at 25G the stream
                // suffix is dropped, giving 2A and 2B.
                string sfpPrimary = sfpNumberPort + "A-" + sfpStream;
                string sfpSecondary = sfpNumberPort + "B-" + sfpStream;
                if (boardSpeed == SharedEnums.eIpSfpBoardSpeed.e25G)
                {
                    sfpPrimary = sfpNumberPort + "A";
                    sfpSecondary = sfpNumberPort + "B";
                }
                (ListOfIPLists[0][inputOutput]).SFPPrimary = sfpPrimary;
                (ListOfIPLists[2][inputOutput]).SFPPrimary = sfpPrimary;
                (ListOfIPLists[4][inputOutput]).SFPPrimary = sfpPrimary;

                (ListOfIPLists[0][inputOutput]).SFPSecondary = sfpSecondary;
                (ListOfIPLists[2][inputOutput]).SFPSecondary = sfpSecondary;
                 (ListOfIPLists[4][inputOutput]).SFPSecondary = sfpSecondary;
            }
            else
            {
                // Outputs follow the same rules but read SFPIndex from list 1 and write lists 1, 3
                // and 5.
                int sfpNumberPort = ListOfIPLists[1][inputOutput].SFPIndex + 1;
                string sfpPrimary;
                string sfpSecondary;
                if (boardSpeed == SharedEnums.eIpSfpBoardSpeed.e25G)
                {
                    sfpPrimary = sfpNumberPort + "A";
                    sfpSecondary = sfpNumberPort + "B";
                }
                else
                {
                    sfpPrimary = sfpNumberPort + "A-" + sfpStream;
                    sfpSecondary = sfpNumberPort + "B-" + sfpStream;
                }
                (ListOfIPLists[1][inputOutput]).SFPPrimary = sfpPrimary;
                (ListOfIPLists[3][inputOutput]).SFPPrimary = sfpPrimary;
                (ListOfIPLists[5][inputOutput]).SFPPrimary = sfpPrimary;

                (ListOfIPLists[1][inputOutput]).SFPSecondary = sfpSecondary;
                (ListOfIPLists[3][inputOutput]).SFPSecondary = sfpSecondary;
                (ListOfIPLists[5][inputOutput]).SFPSecondary = sfpSecondary;

                // When the list 1 row has a Stream2, that second stream receives the same labels
                // so that both streams show one SFP.
                if ((ListOfIPLists[1][inputOutput]).Stream2 != null)
                {
                    (ListOfIPLists[1][inputOutput]).Stream2.SFPPrimary = sfpPrimary;
                    (ListOfIPLists[1][inputOutput]).Stream2.SFPSecondary = sfpSecondary;
                }
            }
        }

        /// <summary>
        /// Executes the command to show the Board DHCP mode chooser.
        /// </summary>
        /// <param name="dhcpMode">The DHCP mode.</param>
        private void ExecuteCmdBoardDHCPMode(object dhcpMode)
        {
            // Collapse all pop-ups when user clicks
            CollapsePopUps();

            // The chooser is shown after the other pop-ups collapse, and its radio buttons are
            // seeded from ActiveDHCPMode; any value other than the DHCP resource string shows
            // Static.
            IsBoardDHCPModeChooserVisible = Visibility.Visible;

            if (this.ActiveDHCPMode.CompareTo(Resources.NMOS_BOARD_CONFIG_DHCP) == 0)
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
    }
}
