/*
 * Fills a chosen range of stream or SFP rows on an 8x4 IP module with bulk values, previews the
 * last value the range will reach, and handles the commands behind the bulk-configuration panel.
 * BulkConfig walks the range from the selected start row to the end row, calling GetIncIP and
 * GetIncPort to step each enabled field from the previous row's result, and flags each changed
 * field as "Unsaved". The preview methods use GetRange to compute how many increments the range
 * holds, so they need the same octet and increment settings that BulkConfig uses. GetRange reads
 * the SFPModeAuto array, which the SFP mode and video enable commands keep in step with SFPMode or
 * AutoSFPModeActive before refreshing the previews. The hasInvalidValue flag is set during the
 * walk and read once at the end to show one summary message.
 */
using System;
using System.Linq;
using System.Net;
using MMS_Master.Pages;
using SharedEnums;
using System.Windows;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        #region "Private Methods"
        /// <summary>
        /// Applies the bulk panel settings to rows of ListOfIPLists[ListNumber], which is read
        /// right after GetListNumber runs. In stream mode it writes IP, port, SSM, ST2022-7,
        /// payload and mode fields. In SFP mode it writes board speed and mode, then local IP,
        /// subnet mask and gateway. A field is written and marked "Unsaved" only when the new value
        /// differs from the stored one. At the end the board list displays are refreshed.
        /// </summary>
        private void BulkConfig()
        {
            GetListNumber();
            // The first row processed takes the starting values as typed, and each later row steps
            // from the previous row's result. This flag is cleared after the first pass even when
            // that row is missing, so the next row is already incremented from the start value.
            bool isFirst = true;
            // These locals carry each field's running value from row to row. The SFP branch reuses
            // them, so SSMIP holds the subnet mask and udpPort holds the gateway there.
            string ReceiveTransmitIP = "";
            string udpPort = "";
            string SSMIP = "";
            string ReceiveTransmitIP2 = "";
            string udpPort2 = "";
            string SSMIP2 = "";
            string incIP;
            string incPort;
            int autoRangeStart;
            int autoRangeEnd;
            // GetIncPort sets hasInvalidValue when a port leaves its range. It is cleared here so
            // that the closing message reflects only this run.
            hasInvalidValue = false;
            haveDisplayedOctetIncMessage = false;
            if (!IsCheckedSFPs)
            {
                ReceiveTransmitIP = AutoReceiveTransmitIP;
                udpPort = AutoUDPPort;
                SSMIP = AutoiGMPv3SSMIP;
                ReceiveTransmitIP2 = AutoReceiveTransmitIP2;
                udpPort2 = AutoUDPPort2;
                SSMIP2 = AutoiGMPv3SSMIP2;
                incIP = "";
                autoRangeStart = AutoRangeStart;
                autoRangeEnd = AutoRangeEnd;
                // Rows are numbered from 1 and the end is inclusive, so every array access below
                // uses i - 1.
                for (int i = autoRangeStart; i <= autoRangeEnd; i++)
                {
                    // Rows beyond the list or holding null are skipped, but isFirst is still
                    // cleared and the running values are not advanced for them.
                    if (i - 1  < ListOfIPLists[ListNumber].Count && ListOfIPLists[ListNumber][i - 1] != null)
                    {
                        if (AutoReceiveTransmitIPEnable)
                        {
                            // The stored address is passed so it can be compared afterwards. The
                            // row number and the "Input" or "Output" label only identify the row
                            // in messages.
                            incIP = GetIncIP(ReceiveTransmitIP, ListOfIPLists[ListNumber][i - 1].IPAddressPrimary, GetOctet(AutoReceiveTransmitOctet), AutoReceiveTransmitInc, isFirst, i, "Receive IP A", IsCheckedInputs ? "Input" : "Output").ToString();
                            if (incIP.CompareTo(ListOfIPLists[ListNumber][i - 1].IPAddressPrimary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].IPAddressPrimary = incIP;
                                // Each IsSaved slot belongs to one field in stream mode. Slots 0
                                // and 1 are mode and ST2022-7, 4 and 5 are IP A and B, 6 and 7 are
                                // UDP A and B, 8 and 9 are SSM A and B, and 10 is payload type.
                                ListOfIPLists[ListNumber][i - 1].IsSaved[4] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
             
                            // The running value advances even when the row already held it, so the
                            // next row steps from this one.
                            ReceiveTransmitIP = incIP;
                        }
                        if (AutoUDPPortEnable)
                        {
                            incPort = GetIncPort(udpPort, ListOfIPLists[ListNumber][i - 1].UDPPortPrimary, AutoUDPPortInc, isFirst, i, "UDP Port A", IsCheckedInputs ? "Input" : "Output").ToString();
                            if (incPort.CompareTo(ListOfIPLists[ListNumber][i - 1].UDPPortPrimary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].UDPPortPrimary = incPort;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[6] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                            // When GetIncPort rejects a step, it returns the row's own stored
                            // port. The chain then continues from that port rather than from the
                            // rejected value.
                            udpPort = incPort;
                        }
                        if (AutoiGMPv3SSMEnable)
                        {
                            // The SSM fields always pass "Input" as the label, whichever direction
                            // is selected.
                            incIP = GetIncIP(SSMIP, ListOfIPLists[ListNumber][i - 1].IGMPv3SSMPrimary, GetOctet(AutoiGMPv3SSMOctet), AutoiGMPv3SSMInc, isFirst, i, "IGMPv3 SSM", "Input").ToString();
                            if (incIP.CompareTo(ListOfIPLists[ListNumber][i - 1].IGMPv3SSMPrimary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].IGMPv3SSMPrimary = incIP;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[8] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                            SSMIP = incIP;
                        }
                        if (AutoReceiveTransmitIPEnable2)
                        {
                            incIP = GetIncIP(ReceiveTransmitIP2, ListOfIPLists[ListNumber][i - 1].IPAddressSecondary, GetOctet(AutoReceiveTransmitOctet2), AutoReceiveTransmitInc2, isFirst, i, "Receive IP B", IsCheckedInputs ? "Input" : "Output").ToString();
                            if (incIP.CompareTo(ListOfIPLists[ListNumber][i - 1].IPAddressSecondary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].IPAddressSecondary = incIP;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[5] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                            ReceiveTransmitIP2 = incIP;
                        }
                        if (AutoUDPPortEnable2)
                        {
                            incPort = GetIncPort(udpPort2, ListOfIPLists[ListNumber][i - 1].UDPPortSecondary, AutoUDPPortInc2, isFirst, i, "UDP Port B", IsCheckedInputs ? "Input" : "Output").ToString();
                            if (incPort.CompareTo(ListOfIPLists[ListNumber][i - 1].UDPPortSecondary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].UDPPortSecondary = incPort;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[7] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                            udpPort2 = incPort;
                        }
                        if (AutoiGMPv3SSMEnable2)
                        {
                            incIP = GetIncIP(SSMIP2, ListOfIPLists[ListNumber][i - 1].IGMPv3SSMSecondary, GetOctet(AutoiGMPv3SSMOctet2), AutoiGMPv3SSMInc2, isFirst, i, "IGMPv3 SSM B", "Input").ToString();
                            if (incIP.CompareTo(ListOfIPLists[ListNumber][i - 1].IGMPv3SSMSecondary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].IGMPv3SSMSecondary = incIP;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[9] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                            SSMIP2 = incIP;
                        }
                        // The ST2022-7 flag is compared only against the current list. When it
                        // differs, the same row in the OtherOffset1 and OtherOffset2 lists is
                        // overwritten as well, so all three lists end up with the same setting.
                        if (AutoST20227Enable)
                        {
                            if (ListOfIPLists[ListNumber][i - 1].IsST20227Enabled != AutoST20227EnableIsChecked)
                            {                 
                                ListOfIPLists[ListNumber][i - 1].IsST20227Enabled = AutoST20227EnableIsChecked;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[1] ="Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                                ListOfIPLists[OtherOffset1][i - 1].IsST20227Enabled = AutoST20227EnableIsChecked;
                                ListOfIPLists[OtherOffset1][i - 1].IsSaved[1] = "Unsaved";
                                ListOfIPLists[OtherOffset1][i - 1].HasUnsavedValue = true;
                                ListOfIPLists[OtherOffset2][i - 1].IsST20227Enabled = AutoST20227EnableIsChecked;
                                ListOfIPLists[OtherOffset2][i - 1].IsSaved[1] = "Unsaved";
                                ListOfIPLists[OtherOffset2][i - 1].HasUnsavedValue = true;
                            }
                        }
                        if (AutoPayloadTypeEnable)
                        {
                            // The bulk payload type is written here, but a mode change handled
                            // below may replace it with the default for the new format.
                            if (AutoPayloadType.CompareTo(ListOfIPLists[ListNumber][i - 1].PayloadType) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].PayloadType = AutoPayloadType;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[10] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                        }
                        if (AutoModeEnable)
                        {
                            if (IsCheckedVideo)
                            {
                                // The requested mode string comes from the video enum when video
                                // is selected, and from the audio enum otherwise. Ancillary rows
                                // also go through the audio conversion.
                                incIP = ConvertIPVideoModeEnumToStringMode(AutoModeVideo);
                            }
                            else
                            {
                                incIP = ConvertIPAudioModeEnumToStringMode(AutoModeAudio);
                            }

                            // The row's mode is captured before any write so that a switch out of
                            // a TICO or 4K 2110 format can still be detected.
                            string prevMode = ListOfIPLists[ListNumber][i - 1].Mode;

                            if (incIP.CompareTo(ListOfIPLists[ListNumber][i - 1].Mode) != 0)
                            {
                                // Every non-video row takes the new mode here. Audio rows also get
                                // their ModeDisplay refreshed further down.
                                if (!IsCheckedVideo)
                                {
                                    ListOfIPLists[ListNumber][i - 1].Mode = incIP;
                                    ListOfIPLists[ListNumber][i - 1].IsSaved[0] = "Unsaved";
                                    ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                                }

                                if (IsCheckedVideo)
                                {
                                    // Video streams are handled in groups of four, and parent is
                                    // the first index of the group. For example, row i = 7 gives
                                    // index 6, 6 % 4 = 2, so the parent is 4.
                                    int parent = i - 1 - (i - 1) % 4;

                                    // Only the group's first stream takes the mode directly. When
                                    // either the new mode or the previous one is TICO or 4K 2110,
                                    // SetStreamsToFromTICO is called with that index and
                                    // ListNumber so the rest of the group can be adjusted.
                                    if ((i - 1) % 4 == 0)
                                    {
                                        ListOfIPLists[ListNumber][i - 1].Mode = incIP;
                                        ListOfIPLists[ListNumber][i - 1].IsSaved[0] = "Unsaved";
                                        ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                                        ListOfIPLists[ListNumber][i - 1].ModeDisplay = FormatAudioModeDisplay(incIP);

                                        if (IsModeTICOOr4K2110(incIP) || IsModeTICOOr4K2110(prevMode))
                                            SetStreamsToFromTICO(i - 1, -1, incIP, ListNumber);

                                    }
                                    else
                                    {
                                        // A stream whose parent runs a TICO or 4K 2110 mode keeps
                                        // its mode. Only output index 1 gets a display label
                                        // combining the parent mode with "1080p Monitor".
                                        if (parent < ListOfIPLists[ListNumber].Count && IsModeTICOOr4K2110(ListOfIPLists[ListNumber][parent].Mode))
                                        {
                                            if (IsCheckedOutputs && i - 1 == 1)
                                                ListOfIPLists[ListNumber][i - 1].ModeDisplay = ListOfIPLists[ListNumber][parent].Mode + "\n1080p Monitor";
                                        }
                                        else
                                        {
                                            ListOfIPLists[ListNumber][i - 1].Mode = incIP;
                                            ListOfIPLists[ListNumber][i - 1].IsSaved[0] = "Unsaved";
                                            ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                                            ListOfIPLists[ListNumber][i - 1].ModeDisplay = FormatAudioModeDisplay(incIP);
                                        }
                                    }
                                }
                                else if(IsCheckedAudio)
                                {
                                    ListOfIPLists[ListNumber][i - 1].Mode = incIP;
                                    ListOfIPLists[ListNumber][i - 1].ModeDisplay = FormatAudioModeDisplay(incIP);
                                    ListOfIPLists[ListNumber][i - 1].IsSaved[0] = "Unsaved";
                                    ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                                }

                                // These payload defaults run whenever the requested mode differed
                                // from the row's mode at the start of this step. They override any
                                // bulk payload type written above. Video formats that are neither
                                // 2022-6 nor 2110-20 keep their payload.
                                if (IsCheckedVideo)
                                {
                                    if (incIP.CompareTo(Properties.Resources.STREAM_FORMAT_2022_6) == 0 || incIP.CompareTo(Properties.Resources.STREAM_FORMAT_4K_TICO_2022_6) == 0)
                                    {
                                        // The stored payload type is parsed as a 16-bit number
                                        // before being compared with the default.
                                        if (Convert.ToInt16(ListOfIPLists[ListNumber][i - 1].PayloadType) != defaultPayloadType20226)
                                        {
                                            ListOfIPLists[ListNumber][i - 1].PayloadType = defaultPayloadType20226.ToString();
                                            ListOfIPLists[ListNumber][i - 1].IsSaved[10] = "Unsaved";
                                            ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                                        }
                                    }
                                    else if (incIP.CompareTo(Properties.Resources.STREAM_FORMAT_2110_20) == 0 || incIP.CompareTo(Properties.Resources.STREAM_FORMAT_4K_2110_20) == 0)
                                    {
                                        if (Convert.ToInt16(ListOfIPLists[ListNumber][i - 1].PayloadType) != defaultPayloadType2110)
                                        {
                                            ListOfIPLists[ListNumber][i - 1].PayloadType = defaultPayloadType2110.ToString();
                                            ListOfIPLists[ListNumber][i - 1].IsSaved[10] = "Unsaved";
                                            ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                                        }
                                    }
                                }
                                else if(IsCheckedAudio)
                                {
                                    if (Convert.ToInt16(ListOfIPLists[ListNumber][i - 1].PayloadType) != defaultPayloadTypeAudio)
                                    {
                                        ListOfIPLists[ListNumber][i - 1].PayloadType = defaultPayloadTypeAudio.ToString();
                                        ListOfIPLists[ListNumber][i - 1].IsSaved[10] = "Unsaved";
                                        ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                                    }
                                }
                                else
                                {
                                    // Rows that are neither video nor audio get the ancillary
                                    // default payload type.
                                    if (Convert.ToInt16(ListOfIPLists[ListNumber][i - 1].PayloadType) != defaultPayloadTypeAnc)
                                    {
                                        ListOfIPLists[ListNumber][i - 1].PayloadType = defaultPayloadTypeAnc.ToString();
                                        ListOfIPLists[ListNumber][i - 1].IsSaved[10] = "Unsaved";
                                        ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                                    }
                                }
                            }
                        }
                    }
                    isFirst = false;
                }
            }
            else
            {
                // In SFP mode, board-wide speed and mode are applied first, because the mode set
                // here decides the row stepping further down.
                if (AutoSFPSpeedEnable)
                {
                    if (AutoSFPVideoEnable)
                    {
                        String SFPSPeedCurrent;
                        // The board range is 1-based from the panel and is capped by the length of
                        // SFPSpeed.
                        for (int i = AutoSFPVideoStart - 1; i < AutoSFPVideoEnd && i < SFPSpeed.Count(); i++)
                        {
                            SFPSPeedCurrent = SFPSpeed[i];
                            if (SFPSPeedCurrent.CompareTo(AutoSFPSpeedActive) != 0)
                            {
                                SFPSpeed[i] = AutoSFPSpeedActive;
                                SFPSpeedSaved[i] = "Unsaved";
                            }
                        }
                    }
                    // The panel's active values are reloaded from the selected board, so they show
                    // what was just written.
                    ActiveSFPSpeed = SFPSpeed[selectedVideoBoard];
                    IsSavedSpeed = SFPSpeedSaved[selectedVideoBoard];
                }
                if (AutoSFPModeEnable)
                {
                    if (AutoSFPVideoEnable)
                    {
                        String SFPModeCurrent;
                        // The mode loop is capped by SFPSpeed's length, not SFPMode's.
                        for (int i = AutoSFPVideoStart - 1; i < AutoSFPVideoEnd && i < SFPSpeed.Count(); i++)
                        {
                            SFPModeCurrent = SFPMode[i];
                            if (SFPModeCurrent.CompareTo(AutoSFPModeActive) != 0)
                            {
                                SFPMode[i] = AutoSFPModeActive;
                                SFPModeSaved[i] = "Unsaved";
                            }
                            // The boards' inputs and outputs are greyed out to match the new mode.
                            // Any string not listed, including "- 2 in / 1 out -", maps to
                            // SFP_MODE_2_1.
                            switch (AutoSFPModeActive)
                            {
                                case "- 4 in / 2 out -":
                                    {
                                        GreyOutInputsOutputs(SharedEnums.eIpSfpStreamMode.SFP_MODE_4_2, i);
                                        break;
                                    }
                                case "- 8 in / 4 out -":
                                    {
                                        GreyOutInputsOutputs(SharedEnums.eIpSfpStreamMode.SFP_MODE_8_4, i);
                                        break;
                                    }
                                case "- 2 in / 1 out -":
                                default:
                                    {
                                        GreyOutInputsOutputs(SharedEnums.eIpSfpStreamMode.SFP_MODE_2_1, i);
                                        break;
                                    }
                            }
                        }
                    }
                    ActiveSFPMode = SFPMode[selectedVideoBoard];
                    IsSavedMode = SFPModeSaved[selectedVideoBoard];
                }
                // The SFP fields reuse the stream locals: SSMIP carries the subnet mask and
                // udpPort carries the gateway.
                ReceiveTransmitIP = AutoSFPLocalIP;
                SSMIP = AutoSFPSubnetMask;
                ReceiveTransmitIP2 = AutoSFPLocalIP2;
                SSMIP2 = AutoSFPSubnetMask2;
                udpPort = AutoSFPGateway;
                udpPort2 = AutoSFPGateway2;
                incIP = "";
                autoRangeStart = AutoRangeStart;
                autoRangeEnd = AutoRangeEnd;

                // The step size is recalculated for each row from that row's board mode, and it
                // decides the jump to the next row. A 4/2 board visits every 2nd row and an 8/4
                // board every 4th row. If the board index is past the end of SFPMode, the previous
                // step is kept.
                int steps = 1;
                for (int i = autoRangeStart; i <= autoRangeEnd; i+=steps)
                {
                    // This is the row's board index. Rows 1 to numSFPsPer8x4Board are on board 0,
                    // and the next block of rows is on board 1.
                    if ((i - 1) / numSFPsPer8x4Board < SFPMode.Count())
                    {
                        if (SFPMode[(i - 1) / numSFPsPer8x4Board].CompareTo(Properties.Resources.SFP_MODE_4_2) == 0)
                        {
                             steps = 2;
                        }
                        else if (SFPMode[(i - 1) / numSFPsPer8x4Board].CompareTo(Properties.Resources.SFP_MODE_8_4) == 0)
                        {
                            steps = 4;
                        }
                        else
                        {
                            steps = 1;
                        }
                    }
                    if (i - 1 < ListOfIPLists[ListNumber].Count && ListOfIPLists[ListNumber][i - 1] != null)
                    {

                        if (AutoSFPLocalIPEnable)
                        {
                            incIP = GetIncIP(ReceiveTransmitIP, ListOfIPLists[ListNumber][i - 1].IPAddressPrimary, GetOctet(AutoSFPLocalIPOctet), AutoSFPLocalIPInc, isFirst, i, "Local IP A", "SFP").ToString();
                            if (incIP.CompareTo(ListOfIPLists[ListNumber][i - 1].IPAddressPrimary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].IPAddressPrimary = incIP;
                                // In SFP mode the IsSaved slots mean something else. Slots 0 and 1
                                // are local IP A and B, 2 and 3 are subnet mask A and B, and 4 and
                                // 5 are gateway A and B.
                                ListOfIPLists[ListNumber][i - 1].IsSaved[0] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                            ReceiveTransmitIP = incIP;
                        }
                        if (AutoSFPSubnetMaskEnable)
                        {
                            incIP = GetIncIP(SSMIP, ListOfIPLists[ListNumber][i - 1].SubnetMaskPrimary, GetOctet(AutoSFPSubnetMaskOctet), AutoSFPSubnetMaskInc, isFirst, i, "Subnet Mask A", "SFP").ToString();
                            if (incIP.CompareTo(ListOfIPLists[ListNumber][i - 1].SubnetMaskPrimary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].SubnetMaskPrimary = incIP;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[2] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                            SSMIP = incIP;
                        }
                        if (AutoSFPGatewayEnable)
                        {
                            incIP = GetIncIP(udpPort, ListOfIPLists[ListNumber][i - 1].GatewayPrimary, GetOctet(AutoSFPGatewayOctet), AutoSFPGatewayInc, isFirst, i, "Gateway A", "SFP").ToString();
                            if (incIP.CompareTo(ListOfIPLists[ListNumber][i - 1].GatewayPrimary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].GatewayPrimary = incIP;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[4] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                            udpPort = incIP;
                        }
                        if (AutoSFPLocalIPEnable2)
                        {
                            incIP = GetIncIP(ReceiveTransmitIP2, ListOfIPLists[ListNumber][i - 1].IPAddressSecondary, GetOctet(AutoSFPLocalIPOctet2), AutoSFPLocalIPInc2, isFirst, i, "Local IP B", "SFP").ToString();
                            if (incIP.CompareTo(ListOfIPLists[ListNumber][i - 1].IPAddressSecondary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].IPAddressSecondary = incIP;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[1] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                            ReceiveTransmitIP2 = incIP;
                        }
                        if (AutoSFPSubnetMaskEnable2)
                        {
                            incIP = GetIncIP(SSMIP2, ListOfIPLists[ListNumber][i - 1].SubnetMaskSecondary, GetOctet(AutoSFPSubnetMaskOctet2), AutoSFPSubnetMaskInc2, isFirst, i, "Subnet Mask B", "SFP").ToString();
                            if (incIP.CompareTo(ListOfIPLists[ListNumber][i - 1].SubnetMaskSecondary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].SubnetMaskSecondary = incIP;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[3] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                            SSMIP2 = incIP;
                        }
                        if (AutoSFPGatewayEnable2)
                        {
                            incIP = GetIncIP(udpPort2, ListOfIPLists[ListNumber][i - 1].GatewaySecondary, GetOctet(AutoSFPGatewayOctet2), AutoSFPGatewayInc2, isFirst, i, "Gateway B", "SFP").ToString();
                            if (incIP.CompareTo(ListOfIPLists[ListNumber][i - 1].GatewaySecondary) != 0)
                            {
                                ListOfIPLists[ListNumber][i - 1].GatewaySecondary = incIP;
                                ListOfIPLists[ListNumber][i - 1].IsSaved[5] = "Unsaved";
                                ListOfIPLists[ListNumber][i - 1].HasUnsavedValue = true;
                            }
                            udpPort2 = incIP;
                        }
                    }
                    // The flag is cleared after the first visited row, so each later row visited
                    // gets one increment.
                    isFirst = false;
                }
            }
            // Out-of-range ports were already reported one by one. This adds a single summary
            // after the whole range has been processed.
            if (hasInvalidValue)
            {
                DisplayWindowMsg("An invalid value was found during bulk configuration.  Bulk Configuration skipped for this value.", 3);
            }
            UpdateIPBoardListDisplays();
            return;
        }

        /// <summary>
        /// Returns the port for one row. The first row returns the parsed start port unchanged.
        /// Later rows add inc to the previous row's port. If the result is above maxNumPort or
        /// below zero, it sets hasInvalidValue, shows a message naming the row and field, and
        /// returns the row's stored port instead. For example, with a previous port of 5000 and inc
        /// 2, the result is 5002.
        /// </summary>
        private int GetIncPort(string port, string originalPort, int inc, bool isFirst, int index, string ErrorMessageType, string typeString)
        {
            // Both the running port and, on rejection, the stored port are parsed with
            // Convert.ToInt32, so they must hold numeric text.
            int intPort = Convert.ToInt32(port);
            if (!isFirst)
            {
                intPort = intPort + inc;
                if (intPort > maxNumPort)
                {
                    hasInvalidValue = true;
                    DisplayWindowMsg("The maximum value of 65535 has been reached at System " + typeString + index.ToString() + " for " + ErrorMessageType + ".", 3);
                    return Convert.ToInt32(originalPort);
                }
                else if (intPort < 0)
                {
                    hasInvalidValue = true;
                    DisplayWindowMsg("A value less than the minumum value 0 has been reached at System " + typeString + index.ToString() + " for " + ErrorMessageType + ".", 3);
                    return Convert.ToInt32(originalPort);
                }
            }
            return intPort;
        }
        /// <summary>
        /// Adds inc to the chosen octet, where 0 is the first octet and 3 the last, and carries any
        /// overflow or borrow into the octets to its left, much like adding to a base-(maxNumOctet
        /// + 1) number. The first row returns the parsed address unchanged, and a zero inc changes
        /// nothing. This method never sets hasInvalidValue.
        /// </summary>
        private IPAddress GetIncIP(string address, string originalAddress, int octet, int inc, bool isFirst, int index, string ErrorMessageType, string typeString)
        {
            IPAddress ipAddress = IPAddress.Parse(address);
            byte[] addrBytes = ipAddress.GetAddressBytes();
            int octetValue = 0;
            int decidingVal = 0;
            int counter = 0;
            // An octet index past the address's byte count leaves the address as parsed.
            if (addrBytes != null && octet < addrBytes.Length)
            {

                // The loop moves from the chosen octet toward octet 0, so octets to the right of
                // the chosen one are never touched.
                while (octet >= 0)
                {

                    octetValue = Convert.ToInt32(addrBytes[octet]);
                    // After the chosen octet, inc holds the carry. Once the carry is 0, the
                    // remaining octets are left as they are.
                    if (!isFirst && inc != 0)
                    {
                        octetValue = octetValue + inc;
                        decidingVal = octetValue - maxNumOctet;

                        // When the sum does not exceed maxNumOctet, no carry goes up. A negative
                        // sum is raised by maxNumOctet + 1 as many times as needed, and the octet
                        // to the left loses one for each time.
                        if (decidingVal <= 0)
                        {
                            counter = 0;
                            while (octetValue < 0)
                            {
                                counter--;
                                octetValue = octetValue + (maxNumOctet + 1);
                            }
                            inc = counter;
                        }
                        else
                        {
                            // When the sum overflows, the carry counts the wraps. With M as
                            // maxNumOctet, an octet of M - 5 plus 10 gives decidingVal 5, one
                            // wrap, a new octet of 4 and a carry of 1.
                            counter = 1;
                            while (decidingVal > (maxNumOctet + 1))
                            {
                                decidingVal = decidingVal - (maxNumOctet + 1);
                                counter++;
                            }
                            octetValue = decidingVal - 1;
                            inc = counter;
                        }
                    }

                    // A carry left over after octet 0 is dropped, so the address wraps instead of
                    // failing.
                    addrBytes[octet] = Convert.ToByte(octetValue);
                    octet--;
                }
            }
            return new IPAddress(addrBytes);
        }
        /// <summary>
        /// Blanks the eight validation strings for the range and the stream fields. The SFP fields'
        /// validation strings are not reset here.
        /// </summary>
        private void ResetAutoButtonsValid()
        {
            AutoRangeStartValid = "";
            AutoRangeEndValid = "";
            AutoReceiveTransmitIPValid = "";
            AutoUDPPortValid = "";
            AutoiGMPv3SSMIPValid = "";
            AutoReceiveTransmitIP2Valid = "";
            AutoUDPPort2Valid = "";
            AutoiGMPv3SSMIP2Valid = "";
        }
        /// <summary>
        /// Computes the address the last row will receive. The chosen octet gets GetRange() * inc
        /// added at once, and carries move left by the same rule as GetIncIP. For example, rows 1
        /// to 5 outside SFP mode give a range of 4, so with inc 2 the chosen octet rises by 8.
        /// </summary>
        private IPAddress GetIPPreview(string ipAddress, string octet, int inc)
        {
            byte[] addrBytes = ConvertStringToIPBytes(ipAddress);
            // The bytes are parsed into two separate arrays, so the bytes being read are never
            // ones already written.
            byte[] destBytes = ConvertStringToIPBytes(ipAddress);
            int decidingVal = 0;
            int counter = 0;
            int numOctet = GetOctet(octet);
            for (int i = numOctet; i >= 0; i--)
            {
                // Only the chosen octet gets the full range increment. The octets to its left add
                // just the carry in inc.
                if (i == numOctet)
                    decidingVal = (GetRange() * inc) + addrBytes[i];
                else
                    decidingVal = inc + addrBytes[i];

                // Unlike GetIncIP, the preview also processes octets whose carry is zero. Those
                // octets then keep their value.
                int looper = decidingVal - maxNumOctet;
                if (looper <= 0)
                {
                    counter = 0;
                    while (decidingVal < 0)
                    {
                        counter--;
                        decidingVal = decidingVal + (maxNumOctet + 1);
                    }

                    inc = counter;
                }
                else
                {
                    counter = 1;
                    while (looper > (maxNumOctet + 1))
                    {
                        looper = looper - (maxNumOctet + 1);
                        counter++;
                    }
                    decidingVal = looper - 1;
                    inc = counter;
                }
                destBytes[i] = Convert.ToByte(decidingVal);
            }
            return new IPAddress(destBytes);
        }

        /// <summary>
        /// Previews the last row's port as the start plus inc times GetRange(). It clamps the
        /// result to 0..maxNumPort and shows a message when clamping happens, where BulkConfig
        /// would reject the step instead. For example, a start of 5000 with inc 10 over rows 1 to 3
        /// gives 5020.
        /// </summary>
        private string GetPortPreview(string port, int inc)
        {
            int tempPort = Convert.ToInt32(port);
            tempPort = Convert.ToInt32(port) + (inc * GetRange());
            if (tempPort > maxNumPort)
            {
                tempPort = maxNumPort;
                DisplayWindowMsg("The system range of port addresses is not in the range 0-65535.  Numbers outside of the range have been set to the closest valid number.", 10);
            }
            else if (tempPort < 0)
            {
                tempPort = 0;
                DisplayWindowMsg("The system range of port addresses is not in the range 0-65535.  Numbers outside of the range have been set to the closest valid number.", 10);
            }
            return tempPort.ToString();
        }

        /// <summary>
        /// Maps the octet chooser text to a byte index. Anything unrecognised, including null,
        /// selects the last octet.
        /// </summary>
        private int GetOctet(string octet)
        {
            switch (octet)
            {
                case "1st":
                    return 0;
                case "2nd":
                    return 1;
                case "3rd":
                    return 2;
                case "4th":
                    return 3;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Returns how many increments separate the first and last row, which equals the number of
        /// rows visited minus one. Outside SFP mode this is the end minus the start. In SFP mode it
        /// counts the rows visited on each board, using the pending SFPModeAuto modes rather than
        /// the applied SFPMode.
        /// </summary>
        private int GetRange()
        {
            
            if (IsCheckedSFPs)
            {
                int range;
                // This is the board index of the last row. The loop covers every board from the
                // start row's board through this one.
                range = (AutoRangeEnd - 1) / numSFPsPer8x4Board;


                int sfpCount = 0;
                // Whole boards are counted even when the range starts or ends partway through a
                // board. A 4/2 board adds half of numSFPsPer8x4Board, an 8/4 board adds a quarter,
                // and any other mode adds all of it.
                for (int i = (AutoRangeStart - 1) / numSFPsPer8x4Board; i <= range; i++)
                {
                    if (SFPModeAuto[i].CompareTo(Properties.Resources.SFP_MODE_4_2) == 0)
                    {
                        sfpCount = sfpCount + (numSFPsPer8x4Board/2);
                    }
                    else if (SFPModeAuto[i].CompareTo(Properties.Resources.SFP_MODE_8_4) == 0)
                    {
                        sfpCount = sfpCount + (numSFPsPer8x4Board / 4);
                    }
                    else
                    {
                        sfpCount = sfpCount + numSFPsPer8x4Board;
                    }
                }
                // One is subtracted because the first visited row takes the start value without an
                // increment.
                return sfpCount - 1;
            }
            else
            {
                return AutoRangeEnd - AutoRangeStart;
            }
        }
        #endregion

        #region "Private Commands Methods"

        /// <summary>
        /// Closes the bulk panel by hiding all of its sections and the octet chooser, then shows
        /// the board buttons and the IP configuration again at a grid width of 1000.
        /// </summary>
        private void ExecuteAutoCancelCmd(object btnInfo)
        {
            BulkConfigButtonsVisibility = Visibility.Collapsed;
            BulkConfigVisibility = Visibility.Collapsed;
            BulkConfigFileOpsVisibility = Visibility.Collapsed;       
            GridWidth = 1000;
            BoardButtonsVisibility = Visibility.Visible;
            IPConfigVisibility = Visibility.Visible;
            BulkConfigVisibilityOutput = Visibility.Collapsed;
            BulkConfigVisibilitySFP = Visibility.Collapsed;
            BulkConfigVisibilityInputOutput = Visibility.Collapsed;
            BulkConfigVisibilityVideo = Visibility.Collapsed;
            BulkConfigVisibilityAudio = Visibility.Collapsed;
            IsOctetChooserVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// Preview slots are fixed. 0 to 5 hold IP A, port A, SSM A, IP B, port B and SSM B. 6 to
        /// 11 hold SFP local IP A, mask A, gateway A, local IP B, mask B and gateway B.
        /// </summary>
        private void CalculateEndingAddress(int index, string ipAddress, string octet, int inc)
        {    
            BulkConfigPreview[index] = GetIPPreview(ipAddress, octet, inc).ToString();
        }

        private void CalculateEndingPort(int index, string port, int inc)
        {
            BulkConfigPreview[index] = GetPortPreview(port, inc);       
        }
  
        /// <summary>
        /// The upper limit passed to GetNewRange is the input or output count, depending on the
        /// direction selected.
        /// </summary>
        private void ExecuteCmdAutoRangeStart(object btnInfo)
        {
            String autoRange = "System Start";
            AutoRangeStart = GetNewRange(autoRange, AutoRangeStart, IsCheckedInputs ? ResourceModel.NumberOfVideoIOInput8x4 : ResourceModel.NumberOfVideoIOOutput8x4);
            // Changing either end of the range changes GetRange, so every preview is recalculated.
            UpdatePreviewBasedOnRange();  
        }

        private void ExecuteCmdAutoRangeEnd(object btnInfo)
        {
            String autoRange = "System End";
            AutoRangeEnd = GetNewRange(autoRange, AutoRangeEnd, IsCheckedInputs ? ResourceModel.NumberOfVideoIOInput8x4 : ResourceModel.NumberOfVideoIOOutput8x4);
            UpdatePreviewBasedOnRange();  
        }

        /// <summary>
        /// Refreshes only the previews that belong to the current view. The output view has no SSM
        /// previews, so slots 2 and 5 keep their last values there.
        /// </summary>
        private void UpdatePreviewBasedOnRange()
        { 
            if (IsCheckedSFPs)
            {
                CalculateEndingAddress(6, AutoSFPLocalIP, AutoSFPLocalIPOctet, AutoSFPLocalIPInc);
                CalculateEndingAddress(9, AutoSFPLocalIP2, AutoSFPLocalIPOctet2, AutoSFPLocalIPInc2);
                CalculateEndingAddress(7, AutoSFPSubnetMask, AutoSFPSubnetMaskOctet, AutoSFPSubnetMaskInc);
                CalculateEndingAddress(10, AutoSFPSubnetMask2, AutoSFPSubnetMaskOctet2, AutoSFPSubnetMaskInc2);
                CalculateEndingAddress(8, AutoSFPGateway, AutoSFPGatewayOctet, AutoSFPGatewayInc);
                CalculateEndingAddress(11, AutoSFPGateway2, AutoSFPGatewayOctet2, AutoSFPGatewayInc2);
            }
            else if (IsCheckedInputs)
            {
                CalculateEndingAddress(0, AutoReceiveTransmitIP, AutoReceiveTransmitOctet, AutoReceiveTransmitInc);
                CalculateEndingAddress(3, AutoReceiveTransmitIP2, AutoReceiveTransmitOctet2, AutoReceiveTransmitInc2);
                CalculateEndingAddress(2, AutoiGMPv3SSMIP, AutoiGMPv3SSMOctet, AutoiGMPv3SSMInc);
                CalculateEndingAddress(5, AutoiGMPv3SSMIP2, AutoiGMPv3SSMOctet2, AutoiGMPv3SSMInc2);
                CalculateEndingPort(1, AutoUDPPort, AutoUDPPortInc);
                CalculateEndingPort(4, AutoUDPPort2, AutoUDPPortInc2);
            }
            else
            {
                CalculateEndingAddress(0, AutoReceiveTransmitIP, AutoReceiveTransmitOctet, AutoReceiveTransmitInc);
                CalculateEndingAddress(3, AutoReceiveTransmitIP2, AutoReceiveTransmitOctet2, AutoReceiveTransmitInc2);
                CalculateEndingPort(1, AutoUDPPort, AutoUDPPortInc);
                CalculateEndingPort(4, AutoUDPPort2, AutoUDPPortInc2);
            }
        }
        /// <summary>
        /// Stores the inverse of the boolean parameter. A parameter that is not a bool cannot be
        /// cast and throws.
        /// </summary>
        private void ExecuteCmdAutoSFPSpeedEnable(object sFPInfo)
        {     
            AutoSFPSpeedEnable = !(bool)sFPInfo;
        }
        /// <summary>
        /// The parameter is a text index used like a radio group: only the matching AutoSFPSpeed
        /// entry is set to true.
        /// </summary>
        private void ExecuteCmdAutoSFPSpeed(object sFPInfo)
        {
            int index = 0;
            // Text that is not an integer leaves the selection and the active speed unchanged.
            if (!int.TryParse((String)sFPInfo, out index)) return;
            for (int i = 0; i < AutoSFPSpeed.Count(); i++)
            {
                AutoSFPSpeed[i] = (index == i);
            }

            // Index 0 selects 10G. Any other index, even one past the end of AutoSFPSpeed, selects
            // 25G.
            if (index == 0)
            {
                AutoSFPSpeedActive = Properties.Resources.SFP_SPEED_10G;
            }
            else
            {
                AutoSFPSpeedActive = Properties.Resources.SFP_SPEED_25G;
            }
            UpdatePreviewBasedOnRange();
        }

        /// <summary>
        /// Stores the inverse of the boolean parameter and rebuilds SFPModeAuto, which GetRange
        /// reads, so the SFP previews show the mode that would be applied.
        /// </summary>
        private void ExecuteCmdAutoSFPModeEnable(object sFPInfo)
        {   
            AutoSFPModeEnable = !(bool)sFPInfo;
            if (!AutoSFPModeEnable)
            {
                // While bulk mode is off, the pending modes copy the boards' current modes, up to
                // the shorter of the two arrays.
                for (int i = 0; i < SFPModeAuto.Length && i < SFPMode.Length; i++)
                {
                    SFPModeAuto[i] = SFPMode[i];
                }
            }
            else
            {
                // When mode and the video board range are both enabled, the boards in that range
                // are shown with the chosen mode.
                if (AutoSFPVideoEnable)
                {
                    for (int i = AutoSFPVideoStart - 1; i < AutoSFPVideoEnd; i++)
                    {
                        SFPModeAuto[i] = AutoSFPModeActive;
                    }
                }
            }
            UpdatePreviewBasedOnRange();
        }

        /// <summary>
        /// Works the same way as the mode toggle, but for the board-range switch. Pending modes
        /// revert to the current ones when the range is off, and take AutoSFPModeActive for the
        /// range when bulk mode is also on.
        /// </summary>
        private void ExecuteCmdAutoSFPVideoEnable(object sfpInfo)
        {
            AutoSFPVideoEnable = !(bool)sfpInfo;
            if (!AutoSFPVideoEnable)
            {
                for (int i = 0; i < SFPModeAuto.Length && i < SFPMode.Length; i++)
                {
                    SFPModeAuto[i] = SFPMode[i];
                }
            }
            else
            {
                if (AutoSFPModeEnable)
                {
                    for (int i = AutoSFPVideoStart - 1; i < AutoSFPVideoEnd; i++)
                    {
                        SFPModeAuto[i] = AutoSFPModeActive;
                    }
                }
            }
            UpdatePreviewBasedOnRange();
        }
        #endregion
    }
}
