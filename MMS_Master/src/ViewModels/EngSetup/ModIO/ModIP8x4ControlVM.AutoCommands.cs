/*
 * Handles the commands of the auto-setup panel for 8x4 IP boards and keeps the board lists,
 * checkboxes and choosers in step with the selected item. Most handlers take a string parameter
 * and parse it as an integer. A chooser of 1 edits the first field set, and any other integer
 * edits the second. After a new address, increment or port is stored, the handler recomputes its
 * ending value through CalculateEndingAddress or CalculateEndingPort. Slots 0–5 cover the
 * receive/transmit, port and IGMP rows, and slots 6–11 cover the SFP rows. Selection handlers
 * match items on SelectedSystemIndex and move the board knob, and SetDefaults does its hardware
 * writes on a worker thread after confirmation.
 */
using LogNut;
using SwitcherMenuShared;
using System;
using System.Linq;
using System.Windows;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// A PageModelBase for Modular I/O Frame IP Board Configuration listing all the IP boards in the system.  Of the 16 possible boards,
    /// videoIPListFiltered only contains the boards list that were detected by MFM_CPL on startup or through the Set Defaults button.
    /// </summary>
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// Executes AutoSFPMode chooser command.
        /// </summary>
        private void ExecuteCmdAutoSFPMode(object sFPInfo)
        {
            // The parameter must be a string or null, since any other type throws
            // InvalidCastException on the cast. A null string makes TryParse return false, so
            // nothing changes.
            int tempInfo = 0;
            if (int.TryParse((string)sFPInfo, out tempInfo))
            {
                for (int iter = 0; iter < AutoSFPMode.Count(); iter++)
                {
                    // Makes AutoSFPMode one-hot. For example, tempInfo 1 leaves only entry 1 true,
                    // and a value past the end of the array leaves every entry false.
                    AutoSFPMode[iter] = tempInfo == iter;
                }

                // 0 selects the 2:1 mode and 1 selects the 4:2 mode. Any other parsed value,
                // including negatives or out-of-range numbers, falls through to the 8:4 mode, even
                // when the loop above checked nothing.
                if (tempInfo == 0)
                {
                    AutoSFPModeActive = MMS_Master.Properties.Resources.SFP_MODE_2_1;
                }
                else if (tempInfo == 1)
                {
                    AutoSFPModeActive = MMS_Master.Properties.Resources.SFP_MODE_4_2;
                }
                else
                {
                    AutoSFPModeActive = MMS_Master.Properties.Resources.SFP_MODE_8_4;
                }

                // AutoSFPVideoStart and AutoSFPVideoEnd are 1-based and inclusive, so the loop
                // shifts only the start down by one. For example, start 2 and end 4 write
                // SFPModeAuto[1] through SFPModeAuto[3]. A start greater than the end runs the
                // loop zero times.
                for (int i = AutoSFPVideoStart - 1; i < AutoSFPVideoEnd; i++)
                {
                    SFPModeAuto[i] = AutoSFPModeActive;
                }
                // Runs after SFPModeAuto is filled, so the preview reflects the new mode for the
                // chosen board range.
                UpdatePreviewBasedOnRange();
            }
        }

        /// <summary>
        /// Saves the starting video board for Auto settings
        /// </summary>
        private void ExecuteCmdAutoSFPVideoStart(object sFPInfo)
        {
            // The string is the caption handed to GetNewRange, bounded to 1 through numBoards. The
            // start is never compared with AutoSFPVideoEnd, so a start above the end only makes
            // the SFP mode loop write nothing.
            string addressOctet = "Video I/O Board Start";
            AutoSFPVideoStart = GetNewRange(addressOctet, 1, numBoards);
        }

        /// <summary>
        /// Saves the ending video board for Auto settings
        /// </summary>
        private void ExecuteCmdAutoSFPVideoEnd(object sFPInfo)
        {
            // Bounded the same way as the start. The end is not checked against the start here.
            string addressOctet = "Video I/O Board End";
            AutoSFPVideoEnd = GetNewRange(addressOctet, 1, numBoards);
        }
        /// <summary>
        /// Executes AutoReceiveTransmit IP chooser command.
        /// </summary>
        private void ExecuteCmdAutoReceiveTransmitIPAddress(object addressInfo)
        {
            // The terminology for the receive transmit is Starting IP Address.
            string addressOctet = "Starting IP Address";
            // Chooser 1 edits the first receive/transmit set (slot 0). Every other integer edits
            // the second set (slot 3).
            int chooser = 0;
            if (int.TryParse((string)addressInfo, out chooser))
            {
                if (chooser == 1)
                {
                    // The new IP is stored before CalculateEndingAddress reads it, so the ending
                    // address is based on the updated start, together with the current octet and
                    // increment.
                    AutoReceiveTransmitIP = GetNewIP(AutoReceiveTransmitIP, addressOctet).ToString();
                    CalculateEndingAddress(0, AutoReceiveTransmitIP, AutoReceiveTransmitOctet, AutoReceiveTransmitInc);
                }
                else
                {
                    AutoReceiveTransmitIP2 = GetNewIP(AutoReceiveTransmitIP2, addressOctet).ToString();
                    CalculateEndingAddress(3, AutoReceiveTransmitIP2, AutoReceiveTransmitOctet2, AutoReceiveTransmitInc2);
                }
            }
        }

        /// <summary>
        /// Executes AutoReceiveTransmit Octet chooser command.
        /// </summary>
        private void ExecuteCmdAutoReceiveTransmitOctet(object octetInfo)
        {
            // Parses straight into the shared _currentOctetIndex field. On a failed parse,
            // TryParse still overwrites that field with 0 before the branch is skipped.
            if (int.TryParse((string)octetInfo, out _currentOctetIndex))
            {
                // Hiding first and then showing again gives a real Hidden-to-Visible change, even
                // if the octet chooser was already visible for another field.
                IsOctetChooserVisible = Visibility.Hidden;
                IsCheckedOctet1 = false;
                IsCheckedOctet2 = false;
                IsCheckedOctet3 = false;
                IsCheckedOctet4 = false;
                // The second argument names the field group: 0 here, then 1 for IGMP, 2 for local
                // IP, 3 for subnet mask and 4 for gateway.
                SetCurrentOctet(_currentOctetIndex, 0);
                // Marks receive/transmit as the target for the octet choice. The IGMP handler
                // clears this flag. The SFP octet handlers set _SFPIP instead and leave this flag
                // untouched.
                _isReceiveTransmit = true;
                IsOctetChooserVisible = Visibility.Visible;
            }
        }

        /// <summary>
        /// Executes AutoReceiveTransmit Inc chooser command.
        /// </summary>
        private void ExecuteCmdAutoReceiveTransmitInc(object addressInfo)
        {
            // Chooser 1 edits the first increment; any other integer edits the second. Increments
            // are bounded by minNumOctetInc and maxNumOctetInc.
            int chooser = 0;
            if (int.TryParse((string)addressInfo, out chooser))
            {
                if (chooser == 1)
                {
                    // The ending address is recomputed right after the increment changes, using
                    // the unchanged start IP and octet of the same set.
                    AutoReceiveTransmitInc = GetNewInc(AutoReceiveTransmitInc, minNumOctetInc, maxNumOctetInc);
                    CalculateEndingAddress(0, AutoReceiveTransmitIP, AutoReceiveTransmitOctet, AutoReceiveTransmitInc);
                }
                else
                {
                    AutoReceiveTransmitInc2 = GetNewInc(AutoReceiveTransmitInc2, minNumOctetInc, maxNumOctetInc);
                    CalculateEndingAddress(3, AutoReceiveTransmitIP2, AutoReceiveTransmitOctet2, AutoReceiveTransmitInc2);
                }
            }
        }

        /// <summary>
        /// Executes AutoUDPPort chooser command.
        /// </summary>
        private void ExecuteCmdAutoUDPPort(object addressInfo)
        {
            int chooser = 0;
            if (int.TryParse((string)addressInfo, out chooser))
            {
                // gap is passed by reference to GetNewPort, but its resulting value is not read
                // afterwards in this method.
                bool gap = false;
                // Both port sets use the same FRAME_TX_PORT_DEFAULT.
                uint defaultValue = FRAME_TX_PORT_DEFAULT;

                if (chooser == 1)
                {
                    AutoUDPPort = GetNewPort(AutoUDPPort, defaultValue, ref gap).ToString();
                    // Port ending values use slots 1 and 4. These sit between the address slots
                    // 0/2 and 3/5 of the same row sets.
                    CalculateEndingPort(1, AutoUDPPort, AutoUDPPortInc);
                }
                else
                {
                    AutoUDPPort2 = GetNewPort(AutoUDPPort2, defaultValue, ref gap).ToString();
                    CalculateEndingPort(4, AutoUDPPort2, AutoUDPPortInc2);
                }
            }
        }

        /// <summary>
        /// Executes AutoUDPPort Inc chooser command.
        /// </summary>
        private void ExecuteCmdAutoUDPPortInc(object addressInfo)
        {
            int chooser = 0;
            if (int.TryParse((string)addressInfo, out chooser))
            {
                if (chooser == 1)
                {
                    // Port increments use their own bounds, minNumPortInc and maxNumPortInc, not
                    // the octet increment bounds.
                    AutoUDPPortInc = GetNewInc(AutoUDPPortInc, minNumPortInc, maxNumPortInc);
                    CalculateEndingPort(1, AutoUDPPort, AutoUDPPortInc);
                }
                else
                {
                    AutoUDPPortInc2 = GetNewInc(AutoUDPPortInc2, minNumPortInc, maxNumPortInc);
                    CalculateEndingPort(4, AutoUDPPort2, AutoUDPPortInc2);
                }
            }
        }

        /// <summary>
        /// Executes AutoIGMPv3SSM IP chooser command.
        /// </summary>
        private void ExecuteCmdAutoIGMPv3SSMAddress(object addressInfo)
        {
            int chooser = 0;
            // Uses the same caption as the receive/transmit address.
            string addressOctet = "Starting IP Address";
            if (int.TryParse((string)addressInfo, out chooser))
            {
                if (chooser == 1)
                {
                    AutoiGMPv3SSMIP = GetNewIP(AutoiGMPv3SSMIP, addressOctet).ToString();
                    // IGMP ending addresses use slot 2 for the first set and slot 5 for the
                    // second.
                    CalculateEndingAddress(2, AutoiGMPv3SSMIP, AutoiGMPv3SSMOctet, AutoiGMPv3SSMInc);
                }
                else
                {
                    AutoiGMPv3SSMIP2 = GetNewIP(AutoiGMPv3SSMIP2, addressOctet).ToString();
                    CalculateEndingAddress(5, AutoiGMPv3SSMIP2, AutoiGMPv3SSMOctet2, AutoiGMPv3SSMInc2);
                }
            }
        }

        /// <summary>
        /// Executes AutoIGMPv3SSM Octet chooser command.
        /// </summary>
        private void ExecuteCmdAutoIGMPv3SSMOctet(object octetInfo)
        {
            if (int.TryParse((string)octetInfo, out _currentOctetIndex))
            {
                IsOctetChooserVisible = Visibility.Hidden;
                IsCheckedOctet1 = false;
                IsCheckedOctet2 = false;
                IsCheckedOctet3 = false;
                IsCheckedOctet4 = false;
                // Group 1 is IGMP. The flag below is cleared, which tells the shared octet
                // handling this is not receive/transmit.
                SetCurrentOctet(_currentOctetIndex, 1);
                _isReceiveTransmit = false;
                IsOctetChooserVisible = Visibility.Visible;
            }
        }

        /// <summary>
        /// Executes AutoIGMPv3SSM Inc chooser command.
        /// </summary>
        private void ExecuteCmdAutoIGMPv3SSMInc(object addressInfo)
        {
            int chooser = 0;
            if (int.TryParse((string)addressInfo, out chooser))
            {
                if (chooser == 1)
                {
                    // Same increment bounds as the receive/transmit octet increments.
                    AutoiGMPv3SSMInc = GetNewInc(AutoiGMPv3SSMInc, minNumOctetInc, maxNumOctetInc);
                    CalculateEndingAddress(2, AutoiGMPv3SSMIP, AutoiGMPv3SSMOctet, AutoiGMPv3SSMInc);
                }
                else
                {
                    AutoiGMPv3SSMInc2 = GetNewInc(AutoiGMPv3SSMInc2, minNumOctetInc, maxNumOctetInc);
                    CalculateEndingAddress(5, AutoiGMPv3SSMIP2, AutoiGMPv3SSMOctet2, AutoiGMPv3SSMInc2);
                }
            }
        }

        /// <summary>
        /// Executes AutoST20227Enable checkbox for setting auto settings.
        /// </summary>
        private void ExecuteCmdST20227Enable(object st20227EnableInfo)
        {
            // Stores the inverse of the checkbox state passed in. The parameter must be a boxed
            // bool: null throws NullReferenceException and other types throw InvalidCastException.
            AutoST20227Enable = !(bool)st20227EnableInfo;
        }

        /// <summary>
        /// Executes AutoST20227EnableIsChecked checkbox for setting auto settings.
        /// </summary>
        private void ExecuteCmdST20227EnableIsChecked(object st20227EnableInfo)
        {
            // Same inversion as AutoST20227Enable, applied to the separate IsChecked property.
            AutoST20227EnableIsChecked = !(bool)st20227EnableInfo;
        }

        /// <summary>
        /// Executes Mode chooser for setting auto mode.
        /// </summary>
        private void ExecuteCmdAutoMode(object modeInfo)
        {
            int chooser = 0;
            if (int.TryParse((string)modeInfo, out chooser))
            {
                // The video branch runs only when video is checked. Every other case, including
                // ancillary, takes the audio branch.
                if (IsCheckedVideo)
                {
                    // One-hot selection over the video mode checkboxes, indexed by chooser.
                    for (int iter = 0; iter < IsAutoModeVideoChecked.Count(); iter++)
                    {
                        IsAutoModeVideoChecked[iter] = chooser == iter;
                    }
                    // The enum is offset by one from the chooser. Chooser 0 becomes the member
                    // with value 1, chooser 1 the member with value 2, and so on.
                    AutoModeVideo = (SharedEnums.eIpVideoMode)(chooser + 1);

                    // Only these four video modes reset the payload type. Any other mode leaves
                    // AutoPayloadType as it was.
                    switch (AutoModeVideo)
                    {
                        case SharedEnums.eIpVideoMode.eVideo20226_8MB:
                        case SharedEnums.eIpVideoMode.eVideo20226_12MB:
                            {
                                AutoPayloadType = defaultPayloadType20226.ToString();
                                break;
                            }
                        case SharedEnums.eIpVideoMode.eVideo2110_270M:
                        case SharedEnums.eIpVideoMode.eVideo2110_2S:
                            {
                                AutoPayloadType = defaultPayloadType2110.ToString();
                                break;
                            }
                    }
                }
                else
                {
                    for (int iter = 0; iter < IsAutoModeAudioChecked.Count(); iter++)
                    {
                        IsAutoModeAudioChecked[iter] = chooser == iter;
                    }

                    // Same offset by one as the video modes.
                    AutoModeAudio = (SharedEnums.eIpAudioMode)(chooser + 1);
                    // Every audio mode choice resets the payload type to the audio default.
                    AutoPayloadType = defaultPayloadTypeAudio.ToString();
                }
            }
        }

        /// <summary>
        /// Executes Mode Enable/Disable for auto setting.
        /// </summary>
        private void ExecuteCmdAutoModeEnable(object modeIsChecked)
        {
            // Inverts the passed checkbox state, with the same boxed-bool requirement as the ST
            // 2022-7 handlers.
            AutoModeEnable = !(bool)modeIsChecked;
        }

        /// <summary>
        /// Executes Payload Type Enable/Disable for auto setting.
        /// </summary>
        private void ExecuteCmdAutoPayloadTypeEnable(object payloadTypeIsChecked)
        {
            AutoPayloadTypeEnable = !(bool)payloadTypeIsChecked;
        }

        /// <summary>
        /// Executes Payload Type command.
        /// </summary>
        private void ExecuteCmdAutoPayloadType(object payloadTypeInfo)
        {
            // originalPayload and newPayload are compared as strings further down, so both hold
            // decimal text.
            string originalPayload = "";
            string caption = "Payload";
            string newPayload = "";
            // AutoPayloadType must hold text that Convert.ToInt16 accepts. Non-numeric text throws
            // FormatException, and values outside −32768 to 32767 throw OverflowException.
            originalPayload = AutoPayloadType.ToString();

            // Default is the 20226
            int defaultType = defaultPayloadType20226;
            // Set by GetNewPayload through ref, and only read when the returned value differs from
            // the original.
            bool defaulted = false;
            // Checks run in order. Video in a 2110 mode uses the 2110 default. Audio in one of the
            // four listed modes uses the audio default. Ancillary uses the ancillary default.
            // Every other case, including video in the other modes, keeps the 2022-6 default.
            if(IsCheckedVideo && (AutoModeVideo == SharedEnums.eIpVideoMode.eVideo2110_270M || AutoModeVideo == SharedEnums.eIpVideoMode.eVideo2110_2S))
            {
                defaultType = defaultPayloadType2110;
            }
            else if (IsCheckedAudio && (AutoModeAudio == SharedEnums.eIpAudioMode.eL16_48K_125S || AutoModeAudio == SharedEnums.eIpAudioMode.eL16_48MNS_3M || AutoModeAudio == SharedEnums.eIpAudioMode.eL24_48K_125S || AutoModeAudio == SharedEnums.eIpAudioMode.eL24_48K_1MS))
            {
                defaultType = defaultPayloadTypeAudio;
            }
            else if(IsCheckedAncillary)
            {
                defaultType = defaultPayloadTypeAnc;
            }

            // Int16 is the type handed to GetNewPayload, so the payload entered here is always
            // parsed in 16-bit range.
            newPayload = GetNewPayload(caption, Convert.ToInt16(originalPayload), ref defaulted).ToString();

            // Nothing is written when the text is unchanged. For example, original "96" and new
            // "96" skip the block, even if defaulted came back true.
            if (originalPayload.CompareTo(newPayload) != 0)
            {
                // When defaulted is set, this value is replaced at once by the mode's default
                // below, so the property is assigned twice.
                AutoPayloadType = newPayload;

                if (defaulted)
                {
                    AutoPayloadType = defaultType.ToString();
                }
            }
        }

        /// <summary>
        /// Executes AutoSFPLocalIP Set Address command
        /// </summary>
        private void ExecuteCmdAutoSFPLocalIP(object sFPInfo)
        {
            // The terminology for SFPLocalIP is Starting Local IP Address.
            string addressOctet = "Starting Local IP Address";
            // Chooser 1 edits the first local IP (slot 6); any other integer edits the second
            // (slot 9).
            int chooser = 0;
            if (int.TryParse((string)sFPInfo, out chooser))
            {
                if (chooser == 1)
                {
                    AutoSFPLocalIP = GetNewIP(AutoSFPLocalIP, addressOctet).ToString();
                    CalculateEndingAddress(6, AutoSFPLocalIP, AutoSFPLocalIPOctet, AutoSFPLocalIPInc);
                }
                else
                {
                    AutoSFPLocalIP2 = GetNewIP(AutoSFPLocalIP2, addressOctet).ToString();
                    CalculateEndingAddress(9, AutoSFPLocalIP2, AutoSFPLocalIPOctet2, AutoSFPLocalIPInc2);
                }
            }
        }

        /// <summary>
        /// Executes SFPLocalIP Octet command
        /// </summary>
        private void ExecuteCmdAutoSFPLocalIPOctet(object sFPInfo)
        {
            // As with the other octet handlers, a failed parse still sets _currentOctetIndex to 0.
            if (int.TryParse((string)sFPInfo, out _currentOctetIndex))
            {
                IsOctetChooserVisible = Visibility.Hidden;
                IsCheckedOctet1 = false;
                IsCheckedOctet2 = false;
                IsCheckedOctet3 = false;
                IsCheckedOctet4 = false;
                // Group 2 is the SFP local IP. _SFPIP is 0 for local IP, 1 for subnet mask and 2
                // for gateway, and tells the SFP fields apart.
                SetCurrentOctet(_currentOctetIndex, 2);
                _SFPIP = 0;
                IsOctetChooserVisible = Visibility.Visible;
            }
        }

        /// <summary>
        /// Executes AutoSFPLocalIP Inc command
        /// </summary>
        private void ExecuteCmdAutoSFPLocalIPInc(object sFPInfo)
        {
            int chooser = 0;
            if (int.TryParse((string)sFPInfo, out chooser))
            {
                if (chooser == 1)
                {
                    // SFP local IP increments use the same octet bounds as the other address
                    // increments.
                    AutoSFPLocalIPInc = GetNewInc(AutoSFPLocalIPInc, minNumOctetInc, maxNumOctetInc);
                    CalculateEndingAddress(6, AutoSFPLocalIP, AutoSFPLocalIPOctet, AutoSFPLocalIPInc);
                }
                else
                {
                    AutoSFPLocalIPInc2 = GetNewInc(AutoSFPLocalIPInc2, minNumOctetInc, maxNumOctetInc);
                    CalculateEndingAddress(9, AutoSFPLocalIP2, AutoSFPLocalIPOctet2, AutoSFPLocalIPInc2);
                }
            }
        }

        /// <summary>
        /// Executes AutoSFPSubnetMask Set Address command
        /// </summary>
        private void ExecuteCmdAutoSFPSubnetMask(object sFPInfo)
        {
            // The terminology for SFPSubnetMask is Starting Subnet Mask.
            string addressOctet = "Starting Subnet Mask";
            // Chooser 1 edits the first subnet mask (slot 7); any other integer edits the second
            // (slot 10).
            int chooser = 0;
            if (int.TryParse((string)sFPInfo, out chooser))
            {
                if (chooser == 1)
                {
                    AutoSFPSubnetMask = GetNewIP(AutoSFPSubnetMask, addressOctet).ToString();
                    // Subnet masks go through the same GetNewIP and ending-address path as the IP
                    // fields, with their own octet and increment.
                    CalculateEndingAddress(7, AutoSFPSubnetMask, AutoSFPSubnetMaskOctet, AutoSFPSubnetMaskInc);
                }
                else
                {
                    AutoSFPSubnetMask2 = GetNewIP(AutoSFPSubnetMask2, addressOctet).ToString();
                    CalculateEndingAddress(10, AutoSFPSubnetMask2, AutoSFPSubnetMaskOctet2, AutoSFPSubnetMaskInc2);
                }
            }
        }

        /// <summary>
        /// Executes SFPSubnetMask Octet command
        /// </summary>
        private void ExecuteCmdAutoSFPSubnetMaskOctet(object sFPInfo)
        {
            if (int.TryParse((string)sFPInfo, out _currentOctetIndex))
            {
                IsOctetChooserVisible = Visibility.Hidden;
                IsCheckedOctet1 = false;
                IsCheckedOctet2 = false;
                IsCheckedOctet3 = false;
                IsCheckedOctet4 = false;
                // Group 3 is the subnet mask.
                SetCurrentOctet(_currentOctetIndex, 3);
                _SFPIP = 1;
                IsOctetChooserVisible = Visibility.Visible;
            }
        }

        /// <summary>
        /// Executes AutoSFPSubnetMask Inc command
        /// </summary>
        private void ExecuteCmdAutoSFPSubnetMaskInc(object sFPInfo)
        {
            int chooser = 0;
            if (int.TryParse((string)sFPInfo, out chooser))
            {
                if (chooser == 1)
                {
                    // The ending subnet mask is recomputed from the first set's mask, octet and
                    // new increment.
                    AutoSFPSubnetMaskInc = GetNewInc(AutoSFPSubnetMaskInc, minNumOctetInc, maxNumOctetInc);
                    CalculateEndingAddress(7, AutoSFPSubnetMask, AutoSFPSubnetMaskOctet, AutoSFPSubnetMaskInc);
                }
                else
                {
                    AutoSFPSubnetMaskInc2 = GetNewInc(AutoSFPSubnetMaskInc2, minNumOctetInc, maxNumOctetInc);
                    CalculateEndingAddress(10, AutoSFPSubnetMask2, AutoSFPSubnetMaskOctet2, AutoSFPSubnetMaskInc2);
                }
            }
        }

        /// <summary>
        /// Executes AutoSFPGateway Set Address command
        /// </summary>
        private void ExecuteCmdAutoSFPGateway(object sFPInfo)
        {
            // The terminology for SFPGateway is Starting Gateway.
            string addressOctet = "Starting Gateway";
            // Chooser 1 edits the first gateway (slot 8); any other integer edits the second (slot
            // 11).
            int chooser = 0;
            if (int.TryParse((string)sFPInfo, out chooser))
            {
                if (chooser == 1)
                {
                    AutoSFPGateway = GetNewIP(AutoSFPGateway, addressOctet).ToString();
                    CalculateEndingAddress(8, AutoSFPGateway, AutoSFPGatewayOctet, AutoSFPGatewayInc);
                }
                else
                {
                    AutoSFPGateway2 = GetNewIP(AutoSFPGateway2, addressOctet).ToString();
                    CalculateEndingAddress(11, AutoSFPGateway2, AutoSFPGatewayOctet2, AutoSFPGatewayInc2);
                }
            }
        }

        /// <summary>
        /// Executes SFPGateway Octet command
        /// </summary>
        private void ExecuteCmdAutoSFPGatewayOctet(object sFPInfo)
        {
            if (int.TryParse((string)sFPInfo, out _currentOctetIndex))
            {
                IsOctetChooserVisible = Visibility.Hidden;
                IsCheckedOctet1 = false;
                IsCheckedOctet2 = false;
                IsCheckedOctet3 = false;
                IsCheckedOctet4 = false;
                // Group 4 is the gateway.
                SetCurrentOctet(_currentOctetIndex, 4);
                _SFPIP = 2;
                IsOctetChooserVisible = Visibility.Visible;
            }
        }

        /// <summary>
        /// Executes AutoSFPGateway Inc command
        /// </summary>
        private void ExecuteCmdAutoSFPGatewayInc(object sFPInfo)
        {
            int chooser = 0;
            if (int.TryParse((string)sFPInfo, out chooser))
            {
                if (chooser == 1)
                {
                    // The ending gateway is recomputed from the first set's gateway, octet and new
                    // increment.
                    AutoSFPGatewayInc = GetNewInc(AutoSFPGatewayInc, minNumOctetInc, maxNumOctetInc);
                    CalculateEndingAddress(8, AutoSFPGateway, AutoSFPGatewayOctet, AutoSFPGatewayInc);
                }
                else
                {
                    AutoSFPGatewayInc2 = GetNewInc(AutoSFPGatewayInc2, minNumOctetInc, maxNumOctetInc);
                    CalculateEndingAddress(11, AutoSFPGateway2, AutoSFPGatewayOctet2, AutoSFPGatewayInc2);
                }
            }
        }

        /// <summary>
        /// Executes SelectInput command.
        /// </summary>
        public void ExecuteCmdSelectInput(object src)
        {            
            // Unlike the chooser handlers, this one needs a boxed int, not a string. Any other
            // type throws on unboxing.
            SelectedSystemIndex = (int)src;

            // Must run before the loop, because the loop indexes ListOfIPLists with ListNumber.
            GetListNumber();

            for (int i = 0; i < ListOfIPLists[ListNumber].Count(); i++)
            {
                // Checks every entry whose SystemIndex equals the selection and clears the rest.
                // Duplicate indices would leave more than one entry checked.
                ListOfIPLists[ListNumber][i].IsChecked = ListOfIPLists[ListNumber][i].SystemIndex == SelectedSystemIndex;
            }

            // The knob, list displays and selected index are updated in this order after the
            // checks change.
            UpdateKnobBoardSelection();
            UpdateIPBoardListDisplays();
            UpdateSelectedIndex();
        }

        /// <summary>
        /// Updates the Selected Index for both lists so it stays in sync with each other.
        /// </summary>
        private void UpdateSelectedIndex()
        {            
            // The Inputs and Outputs tabs use the IP list. Any other tab uses the SFP list.
            if (IsCheckedInputs || IsCheckedOutputs)
            {
                for (int i = 0; i < ModIOIPListFiltered.Count(); i++)
                {
                    // Only the matching entry goes on to update the current indices and mode
                    // checkboxes. Non-matching entries stop at the continue.
                    ModIOIPListFiltered[i].IsChecked = ModIOIPListFiltered[i].SystemIndex == SelectedSystemIndex;
                    if (!ModIOIPListFiltered[i].IsChecked)
                        continue;

                    _currentSystemIndex = SelectedSystemIndex;
                    // The board index is the 1-based position in the filtered list. For example, a
                    // match at i = 2 gives board index 3. If several entries match, the last one
                    // wins.
                    _currentBoardIndex = i + 1;

                    // The mode checkboxes are refreshed only while the video chooser is open. All
                    // five are cleared, then the one whose label matches the entry's Mode is set.
                    if (IsVideoModeChooserVisible == Visibility.Visible)
                    {
                        IsCheckedVideoMode[(Int16)VideoModes.AutoDetect] = false;
                        IsCheckedVideoMode[(Int16)VideoModes.ST20226] = false;
                        IsCheckedVideoMode[(Int16)VideoModes.ST211020] = false;
                        IsCheckedVideoMode[(Int16)VideoModes.TICO4K20226] = false;
                        IsCheckedVideoMode[(Int16)VideoModes.ST2110204K] = false;

                        // A Mode string that matches none of these labels leaves all five video
                        // checkboxes cleared.
                        switch (ModIOIPListFiltered[i].Mode)
                        {
                            case "Auto Detect":
                                {
                                    IsCheckedVideoMode[(Int16)VideoModes.AutoDetect] = true;
                                    break;
                                }
                            case "ST 2022-6":
                                {
                                    IsCheckedVideoMode[(Int16)VideoModes.ST20226] = true;
                                    break;
                                }
                            case "ST 2110-20":
                                {
                                    IsCheckedVideoMode[(Int16)VideoModes.ST211020] = true;
                                    break;
                                }
                            case "4K TICO ST 2022-6":
                                {
                                    IsCheckedVideoMode[(Int16)VideoModes.TICO4K20226] = true;
                                    break;
                                }
                            case "4K ST 2110-20":
                                {
                                    IsCheckedVideoMode[(Int16)VideoModes.ST2110204K] = true;
                                    break;
                                }
                        }
                    }

                    // The same clear-then-set refresh for the four audio modes, applied only while
                    // the audio chooser is open.
                    if (IsAudioModeChooserVisible == Visibility.Visible)
                    {
                        IsCheckedAudioMode[(Int16)AudioModes.L1648K125us] = false;
                        IsCheckedAudioMode[(Int16)AudioModes.L1648K1ms] = false;
                        IsCheckedAudioMode[(Int16)AudioModes.L2448K125us] = false;
                        IsCheckedAudioMode[(Int16)AudioModes.L2448K1ms] = false;

                        // Modes are matched against resource strings with string.CompareTo, which
                        // is a culture-sensitive comparison, and equality is tested with == 0.
                        if (ModIOIPListFiltered[i].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_125US) == 0)
                        {
                            IsCheckedAudioMode[(Int16)AudioModes.L1648K125us] = true;
                        }
                        else if (ModIOIPListFiltered[i].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_1MS) == 0)
                        {
                            IsCheckedAudioMode[(Int16)AudioModes.L1648K1ms] = true;
                        }
                        else if (ModIOIPListFiltered[i].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US) == 0)
                        {
                            IsCheckedAudioMode[(Int16)AudioModes.L2448K125us] = true;
                        }
                        else if (ModIOIPListFiltered[i].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_1MS) == 0)
                        {
                            IsCheckedAudioMode[(Int16)AudioModes.L2448K1ms] = true;
                        }
                    }
                }
            }
            else
            {
                // On the SFP tab only the checked state is synced. Any open chooser is then
                // collapsed, so it takes no layout space.
                for (int i = 0; i < ModIOSFPListFiltered.Count(); i++)
                {
                    ModIOSFPListFiltered[i].IsChecked = ModIOSFPListFiltered[i].SystemIndex == SelectedSystemIndex;
                }

                if (IsBoardDHCPModeChooserVisible == Visibility.Visible)
                {
                    IsBoardDHCPModeChooserVisible = Visibility.Collapsed;
                }

                if (IsBoardSFPSpeedChooserVisible == Visibility.Visible)
                {
                    IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
                }

                if (IsBoardSfpStreamModeChooserVisible == Visibility.Visible)
                {
                    IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;
                }

                if (IsVideoModeChooserVisible == Visibility.Visible)
                {
                    IsVideoModeChooserVisible = Visibility.Collapsed;
                }

                if (IsAudioModeChooserVisible == Visibility.Visible)
                {
                    IsAudioModeChooserVisible = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Updates the position of the knob based on the current Board Tab checkbox.
        /// </summary>
        private void UpdateKnobBoardSelection()
        {
            // Board i, counting from 1, owns the SystemIndex range ((i−1)·n, i·n], where n is the
            // per-board count for the active tab. For example, with n = 4, SystemIndex 6 falls on
            // board 2, so IsVideoBoardChecked[1] is set and currentVideoBoard becomes 1.
            // SystemIndex 0, or a value past numBoards·n, checks no board and leaves
            // currentVideoBoard unchanged.
            if (IsCheckedInputs)
            {
                for (int i = 1; i <= numBoards; i++)
                {
                    if (SystemIndex > ((i - 1) * numInputsPer8x4Board) && SystemIndex <= (i * numInputsPer8x4Board))
                    {
                        // Guards against numBoards being larger than the checkbox array. Boards
                        // past its end are skipped.
                        if ((i - 1) < IsVideoBoardChecked.Count())
                        {
                            IsVideoBoardChecked[i - 1] = true;
                            currentVideoBoard = i - 1;
                        }
                    }
                    else
                    {
                        if ((i - 1) < IsVideoBoardChecked.Count())
                            IsVideoBoardChecked[i - 1] = false;
                    }
                }
            }
            else if (IsCheckedOutputs)
            {
                // Same mapping, using the per-board output count.
                for (int i = 1; i <= numBoards; i++)
                {
                    if (SystemIndex > ((i - 1) * numOutputsPer8x4Board) && SystemIndex <= (i * numOutputsPer8x4Board))
                    {
                        if ((i - 1) < IsVideoBoardChecked.Count())
                        {
                            IsVideoBoardChecked[i - 1] = true;
                            currentVideoBoard = i - 1;
                        }
                    }
                    else
                    {
                        if ((i - 1) < IsVideoBoardChecked.Count())
                            IsVideoBoardChecked[i - 1] = false;
                    }
                }
            }
            else
            {
                // Any tab other than Inputs or Outputs maps SystemIndex with the per-board SFP
                // count.
                for (int i = 1; i <= numBoards; i++)
                {
                    if (SystemIndex > ((i - 1) * numSFPsPer8x4Board) && SystemIndex <= (i * numSFPsPer8x4Board))
                    {
                        if ((i - 1) < IsVideoBoardChecked.Count())
                        {
                            IsVideoBoardChecked[i - 1] = true;
                            currentVideoBoard = i - 1;
                        }
                    }
                    else
                    {
                        if ((i - 1) < IsVideoBoardChecked.Count())
                            IsVideoBoardChecked[i - 1] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Executes Set Defaults.  This sets all board properties correctly in the device hardware.
        /// </summary>
        private void SetDefaults()
        {
            // Nothing is written unless the confirmation returns true.
            if (!ConfirmDefaults())
                return;

            // The writes run on a new thread so this method returns at once. The tab flags are
            // read when the thread runs, not when the command fires. A Thread created this way is
            // a foreground thread by default, so it keeps the process alive until it finishes.
            System.Threading.Thread Worker = new System.Threading.Thread(() =>
            {
                if (IsCheckedInputs)
                {
                    // Each tab passes its per-board count, its total count and its own third
                    // argument: 0 for inputs, 1 for outputs and 6 for SFPs.
                    SetDefaultsInputs(numInputsPer8x4Board, numberOfInputsTotal, 0);
                }
                else if (IsCheckedOutputs)
                {
                    SetDefaultsOutputs(numOutputsPer8x4Board, numberOfOutputsTotal, 1);
                }
                else
                {
                    SetDefaultsSFPs(numSFPsPer8x4Board, numberOfSFPsTotal, 6);
                }
            });
            // The thread is started without being joined, and no result is returned to the caller.
            Worker.Start();
        }
    }
}
