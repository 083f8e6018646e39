/*
 * Handles the bulk-editor and chooser commands for video IP board setup: it opens and closes the
 * SFP speed, stream mode, stream format, DHCP and octet pop-ups, edits single SFP IP fields, and
 * applies bulk SFP settings across ranges of boards. The chooser commands run CollapsePopUps, show
 * one chooser, and tick the radio flags that match the active value; the matching Done commands
 * hide that chooser again. The SFP IP commands take an object array from the view and write the
 * edited address into two places, the master list and the filtered list the grid shows, and mark
 * the changed slot unsaved in both. The bulk commands first check their board ranges, then rewrite
 * per-board speed, format and mode arrays that are shared across the partial class. Each bulk
 * section ends by reloading the active value and saved flag for selectedVideoBoard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using MMS_Master.Pages;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        #region Mode Chooser Options

        /// <summary>
        /// Opens the SFP speed chooser for the current board and ticks the radio flag that matches
        /// ActiveSFPSpeed. CollapsePopUps runs before the chooser is made visible, so it cannot
        /// hide the chooser just opened.
        /// </summary>
        private void ExecuteCmdBoardSFPSpeed(object sfpSpeed)
        {
            CollapsePopUps();

            // JPEG XS boards get a separate chooser that offers the 25G/100G choices; every other
            // board gets the standard speed chooser.
            if (IsJPEGXSBoard(currentVideoBoard))
            {
                IsBoardSFPSpeed25G100GChooserVisible = Visibility.Visible;
            }
            else
            {
                IsBoardSFPSpeedChooserVisible = Visibility.Visible;
            }

            // Exactly one of the four flags ends up true. A string that matches none of the 10G,
            // 25G or 100G resources, including an empty one, falls through to the 100GS flag.
            if (ActiveSFPSpeed.CompareTo(Properties.Resources.SFP_SPEED_10G) == 0) // 10G Selected
            {
                IsChecked10G = true;
                IsChecked25G = false;
                IsChecked100G = false;
                IsChecked100GS = false;
            }
            else if (ActiveSFPSpeed.CompareTo(Properties.Resources.SFP_SPEED_25G) == 0)  // 25G Selected
            {
                IsChecked25G = true;
                IsChecked10G = false;
                IsChecked100G = false;
                IsChecked100GS = false;
            }
            else if (ActiveSFPSpeed.CompareTo(Properties.Resources.SFP_SPEED_100G) == 0) // 100G Selected
            {
                IsChecked25G = false;
                IsChecked10G = false;
                IsChecked100G = true;
                IsChecked100GS = false;
            }
            else
            {
                // Reached for the 100GS resource and for any other unmatched speed string.
                IsChecked25G = false;
                IsChecked10G = false;
                IsChecked100G = false;
                IsChecked100GS = true;
            }
        }

        /// <summary>
        /// Opens the stream-mode chooser and ticks one of the three mode flags to match
        /// ActiveSFPMode, after CollapsePopUps has run.
        /// </summary>
        private void ExecuteCmdSfpStreamMode(object SfpStreamMode)
        {
            CollapsePopUps();

            IsBoardSfpStreamModeChooserVisible = Visibility.Visible;

            // Only 2-in/1-out and 4-in/2-out are matched by string; every other ActiveSFPMode
            // value selects 8-in/4-out.
            if (ActiveSFPMode.CompareTo(Properties.Resources.SFP_MODE_2_1) == 0) // 2 In 1 Out Mode Selected
            {
                IsChecked2_1 = true;
                IsChecked4_2 = false;
                IsChecked8_4 = false;
            }
            else if (ActiveSFPMode.CompareTo(Properties.Resources.SFP_MODE_4_2) == 0) // 4 In 2 Out Mode Selected
            {
                IsChecked2_1 = false;
                IsChecked4_2 = true;
                IsChecked8_4 = false;
            }
            else  // 8 In 4 Out Mode Selected
            {
                IsChecked2_1 = false;
                IsChecked4_2 = false;
                IsChecked8_4 = true;
            }
        }


        /// <summary>
        /// Only opens the input stream format chooser. No radio flags are set here, so the chooser
        /// shows whatever selection its bindings already hold.
        /// </summary>
        private void ExecuteCmdVideoInputStreamFormat(object videoInputStreamFormat)
        {
            CollapsePopUps();

            // Show Selector List
            IsBoardVideoInputStreamFormatChooserVisible = Visibility.Visible;
        }

        /// <summary>
        /// Closes the DHCP mode chooser without touching any other pop-up.
        /// </summary>
        private void ExecuteDHCPModeDoneCmd(object dhcpModeInfo)
        {
            IsBoardDHCPModeChooserVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// One Done command serves both SFP choosers. The parameter text decides which one to
        /// close.
        /// </summary>
        private void ExecuteSFPDoneCmd(object sfpInfo)
        {
            // The match is exact and case-sensitive: only "Speed" closes the speed choosers, and
            // any other text closes the stream-mode chooser. Both speed choosers are collapsed
            // because either one may be the visible one, depending on the board type.
            if (sfpInfo.ToString().CompareTo("Speed") == 0)
            {
                IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
                IsBoardSFPSpeed25G100GChooserVisible = Visibility.Collapsed;
            }
            else
            {
                IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;
            }
        }

        private void ExecuteVideoInputStreamFormatDoneCmd(object videoInStreamFormatInfo)
        {
            IsBoardVideoInputStreamFormatChooserVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// Generic Done: closes every chooser through CollapsePopUps rather than one specific
        /// chooser.
        /// </summary>
        private void ExecuteModeDoneCmd(object modeInfo)
        {
            CollapsePopUps();
        }

        /// <summary>
        /// Records which octet of an address the bulk increment should step, then recalculates the
        /// ending address for the field being edited. Example: an argument of "2" gives octetString
        /// "3rd" and sets IsCheckedOctet3. With IsCheckedSFPs set, _SFPIP at 1 and
        /// _currentOctetIndex at 1, it stores "3rd" in AutoSFPSubnetMaskOctet and calls
        /// CalculateEndingAddress with EBulkOctet.SFPSubnetMask.
        /// </summary>
        private void ExecuteChangeOctetCmd(object octetInfo)
        {

            int currentIndex = 0;

            // If the argument's text is not an integer, the method returns before any octet flag
            // is cleared.
            if (!int.TryParse(octetInfo.ToString(), out currentIndex)) { return; }

            string octetString = "";

            // All four flags are cleared first so that at most one stays set. An index outside 0
            // to 3 leaves all four false and octetString empty, and that empty string is still
            // stored and passed to CalculateEndingAddress below.
            IsCheckedOctet1 = false;
            IsCheckedOctet2 = false;
            IsCheckedOctet3 = false;
            IsCheckedOctet4 = false;
            {
                switch (currentIndex)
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

                
                // The octet goes to one of ten address fields. The first split is SFP fields
                // versus stream fields, the second is the field kind, and the last is
                // _currentOctetIndex: exactly 1 picks the first address set, and any other value
                // picks the second set (the names ending in 2).
                if (IsCheckedSFPs)
                {
                    // _SFPIP selects the SFP field: 0 is local IP, 1 is subnet mask, and any other
                    // value is gateway.
                    if (_SFPIP == 0) // Local IP
                    {
                        if (_currentOctetIndex == 1)
                        {
                            AutoSFPLocalIPOctet = octetString;
                            CalculateEndingAddress((int)EBulkOctet.SFPLocalIP, AutoSFPLocalIP, AutoSFPLocalIPOctet,
                                AutoSFPLocalIPInc);
                        }
                        else
                        {
                            AutoSFPLocalIPOctet2 = octetString;
                            CalculateEndingAddress((int)EBulkOctet.SFPLocalIP2, AutoSFPLocalIP2, AutoSFPLocalIPOctet2,
                                AutoSFPLocalIPInc2);
                        }
                    }
                    else if (_SFPIP == 1) // Subnet Mask
                    {
                        if (_currentOctetIndex == 1)
                        {
                            AutoSFPSubnetMaskOctet = octetString;
                            CalculateEndingAddress((int)EBulkOctet.SFPSubnetMask, AutoSFPSubnetMask, AutoSFPSubnetMaskOctet,
                                AutoSFPSubnetMaskInc);
                        }
                        else
                        {
                            AutoSFPSubnetMaskOctet2 = octetString;
                            CalculateEndingAddress((int)EBulkOctet.SFPSubnetMask2, AutoSFPSubnetMask2,
                                AutoSFPSubnetMaskOctet2,
                                AutoSFPSubnetMaskInc2);
                        }
                    }
                    else // Gateway
                    {
                        if (_currentOctetIndex == 1)
                        {
                            AutoSFPGatewayOctet = octetString;
                            CalculateEndingAddress((int)EBulkOctet.SFPGateway, AutoSFPGateway, AutoSFPGatewayOctet,
                                AutoSFPGatewayInc);
                        }
                        else
                        {
                            AutoSFPGatewayOctet2 = octetString;
                            CalculateEndingAddress((int)EBulkOctet.SFPGateway2, AutoSFPGateway2, AutoSFPGatewayOctet2,
                                AutoSFPGatewayInc2);
                        }
                    }
                }
                else
                {
                    // Outside SFP editing, _isReceiveTransmit picks the receive/transmit address;
                    // otherwise the IGMPv3 SSM address is edited.
                    if (_isReceiveTransmit) // Receive/Transmit
                    {
                        if (_currentOctetIndex == 1)
                        {
                            AutoReceiveTransmitOctet = octetString;
                            CalculateEndingAddress((int)EBulkOctet.ReceiveTransmit, AutoReceiveTransmitIP,
                                AutoReceiveTransmitOctet,
                                AutoReceiveTransmitInc);
                        }
                        else
                        {
                            AutoReceiveTransmitOctet2 = octetString;
                            CalculateEndingAddress((int)EBulkOctet.ReceiveTransmit2, AutoReceiveTransmitIP2,
                                AutoReceiveTransmitOctet2,
                                AutoReceiveTransmitInc2);
                        }
                    }
                    else // SSM
                    {
                        if (_currentOctetIndex == 1)
                        {
                            AutoiGMPv3SSMOctet = octetString;
                            CalculateEndingAddress((int)EBulkOctet.iGMPv3SSM, AutoiGMPv3SSMIP, AutoiGMPv3SSMOctet,
                                AutoiGMPv3SSMInc);
                        }
                        else
                        {
                            AutoiGMPv3SSMOctet2 = octetString;
                            CalculateEndingAddress((int)EBulkOctet.iGMPv3SSM2, AutoiGMPv3SSMIP2, AutoiGMPv3SSMOctet2,
                                AutoiGMPv3SSMInc2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes only the octet chooser and leaves the stored octet and the ending-address results
        /// unchanged.
        /// </summary>
        private void ExecuteOctetDoneCmd(object octetInfo)
        {
            IsOctetChooserVisible = Visibility.Collapsed;
        }

        #endregion


        #region SFP

        /// <summary>
        /// Edits one SFP local IP, or a static-route destination IP, through GetNewIP. A change is
        /// written to both the master entry and the filtered grid entry, and the address is marked
        /// unsaved in both.
        /// </summary>
        private void ExecuteCmdSFPLocalIP(object sFPInfo)
        {
            // Expected layout: [0] is the SFP/row value passed to GetBoardSFP_Offset, [1] is the
            // boxed int board number, and [2] is the field name, lowercased so the "prim" test
            // below ignores case. The casts throw if the array is shorter or [1] is not an int.
            object[] optionArray = (object[])sFPInfo;
            int boardNumber = (int)optionArray[1];
            string ipField = optionArray[2].ToString().ToLower();
            string chooserDataType = "Local IP";

            Is16x8Board();

            // modValue indexes the filtered list that the grid shows, while the board number
            // indexes the master list, so both must be updated for the edit to appear and to
            // persist.
            int modValue = GetBoardSFP_Offset(boardNumber, (int)optionArray[0]);

            // In static-route mode the same command edits the destination address, so GetNewIP
            // receives a different chooser label.
            if (IsCheckedStaticRoute)
            {
                chooserDataType = "Destination IP";
            }

            string oldIP = string.Empty;
            string newIP = string.Empty;

            if (IsCheckedStaticRoute)
            {
                // Static routes ignore the board number sent by the view and use currentVideoBoard
                // directly as the list index, with no adjustment by one.
                boardNumber = currentVideoBoard;

                if (VideoIOSFPStaticRouteList[boardNumber] != null &&
                    VideoIOSFPStaticRouteListBuffer[boardNumber] != null)
                {
                    if (ipField.Contains("prim"))
                    {
                        oldIP = VideoIOSFPStaticRouteList[boardNumber].IPAddressPrimary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        // Nothing is marked unsaved when GetNewIP returns the same text. In the
                        // IsSaved array, slot 0 is the primary address and slot 1 is the
                        // secondary; subnet masks use slots 2 and 3, and gateways use slots 4 and
                        // 5.
                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            VideoIOSFPStaticRouteList[boardNumber].IPAddressPrimary = newIP;
                            VideoIOSFPStaticRouteListFiltered[modValue].IPAddressPrimary = newIP;
                            VideoIOSFPStaticRouteList[boardNumber].IsSaved[0] = STR_Unsaved;
                            VideoIOSFPStaticRouteListFiltered[modValue].IsSaved[0] = STR_Unsaved;
                            VideoIOSFPStaticRouteList[boardNumber].HasUnsavedValue = true;
                            VideoIOSFPStaticRouteListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                    else
                    {
                        // Any field name without "prim" in it is treated as the secondary address.
                        oldIP = VideoIOSFPStaticRouteList[boardNumber].IPAddressSecondary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            VideoIOSFPStaticRouteList[boardNumber].IPAddressSecondary = newIP;
                            VideoIOSFPStaticRouteListFiltered[modValue].IPAddressSecondary = newIP;
                            VideoIOSFPStaticRouteList[boardNumber].IsSaved[1] = STR_Unsaved;
                            VideoIOSFPStaticRouteListFiltered[modValue].IsSaved[1] = STR_Unsaved;
                            VideoIOSFPStaticRouteList[boardNumber].HasUnsavedValue = true;
                            VideoIOSFPStaticRouteListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                }
            }
            else
            {
                // In the normal path the board number is 1-based: board 3 reads
                // ListOfIPLists[ListNumber][2]. ListNumber selects which of the IP lists is being
                // edited.
                if (ListOfIPLists[ListNumber][boardNumber-1] != null &&
                    VideoIOSFPListFiltered[modValue] != null)
                {
                    if (ipField.Contains("prim"))
                    {
                        oldIP = ListOfIPLists[ListNumber][boardNumber-1].IPAddressPrimary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        // The same three writes (value, IsSaved slot, HasUnsavedValue) are made to
                        // both the master entry and the filtered entry, so the two stay in step.
                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            ListOfIPLists[ListNumber][boardNumber-1].IPAddressPrimary = newIP;
                            VideoIOSFPListFiltered[modValue].IPAddressPrimary = newIP;
                            ListOfIPLists[ListNumber][boardNumber-1].IsSaved[0] = STR_Unsaved;
                            VideoIOSFPListFiltered[modValue].IsSaved[0] = STR_Unsaved;
                            ListOfIPLists[ListNumber][boardNumber-1].HasUnsavedValue = true;
                            VideoIOSFPListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                    else
                    {
                        oldIP = ListOfIPLists[ListNumber][boardNumber-1].IPAddressSecondary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            ListOfIPLists[ListNumber][boardNumber-1].IPAddressSecondary = newIP;
                            VideoIOSFPListFiltered[modValue].IPAddressSecondary = newIP;
                            ListOfIPLists[ListNumber][boardNumber-1].IsSaved[1] = STR_Unsaved;
                            VideoIOSFPListFiltered[modValue].IsSaved[1] = STR_Unsaved;
                            ListOfIPLists[ListNumber][boardNumber-1].HasUnsavedValue = true;
                            VideoIOSFPListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the local IP command, applied to the gateway fields with the label "Gateway
        /// IP" in both modes. A change marks IsSaved slot 4 for the primary gateway and slot 5 for
        /// the secondary.
        /// </summary>
        private void ExecuteCmdSFPGateway(object sFPInfo)
        {
            object[] optionArray = (object[])sFPInfo;
            int boardNumber = (int)optionArray[1];
            string ipField = optionArray[2].ToString().ToLower();

            string chooserDataType = "Gateway IP";
            string oldIP = string.Empty;
            string newIP = string.Empty;

            Is16x8Board();

            int modValue = GetBoardSFP_Offset(boardNumber, (int)optionArray[0]);

            // As for local IP, static-route mode replaces the view's board number with
            // currentVideoBoard. Here only the master static-route entry is null-checked before
            // use.
            if (IsCheckedStaticRoute)
            {
                boardNumber = currentVideoBoard;

                if (VideoIOSFPStaticRouteList[boardNumber] != null)
                {
                    if (ipField.Contains("prim"))
                    {
                        oldIP = VideoIOSFPStaticRouteList[boardNumber].GatewayPrimary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            VideoIOSFPStaticRouteList[boardNumber].GatewayPrimary = newIP;
                            VideoIOSFPStaticRouteListFiltered[modValue].GatewayPrimary = newIP;
                            // Slot 4 is the primary gateway; the secondary branch below uses slot
                            // 5.
                            VideoIOSFPStaticRouteList[boardNumber].IsSaved[4] = STR_Unsaved;
                            VideoIOSFPStaticRouteListFiltered[modValue].IsSaved[4] = STR_Unsaved;
                            VideoIOSFPStaticRouteList[boardNumber].HasUnsavedValue = true;
                            VideoIOSFPStaticRouteListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                    else
                    {
                        oldIP = VideoIOSFPStaticRouteList[boardNumber].GatewaySecondary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            VideoIOSFPStaticRouteList[boardNumber].GatewaySecondary = newIP;
                            VideoIOSFPStaticRouteListFiltered[modValue].GatewaySecondary = newIP;
                            VideoIOSFPStaticRouteList[boardNumber].IsSaved[5] = STR_Unsaved;
                            VideoIOSFPStaticRouteListFiltered[modValue].IsSaved[5] = STR_Unsaved;
                            VideoIOSFPStaticRouteList[boardNumber].HasUnsavedValue = true;
                            VideoIOSFPStaticRouteListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                }
            }
            else
            {
                if (ListOfIPLists[ListNumber][boardNumber-1] != null &&
                    VideoIOSFPListFiltered[modValue] != null)
                {
                    if (ipField.Contains("prim"))
                    {
                        oldIP = ListOfIPLists[ListNumber][boardNumber-1].GatewayPrimary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            ListOfIPLists[ListNumber][boardNumber-1].GatewayPrimary = newIP;
                            VideoIOSFPListFiltered[modValue].GatewayPrimary = newIP;
                            ListOfIPLists[ListNumber][boardNumber-1].IsSaved[4] = STR_Unsaved;
                            VideoIOSFPListFiltered[modValue].IsSaved[4] = STR_Unsaved;
                            ListOfIPLists[ListNumber][boardNumber-1].HasUnsavedValue = true;
                            VideoIOSFPListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                    else
                    {
                        oldIP = ListOfIPLists[ListNumber][boardNumber-1].GatewaySecondary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            ListOfIPLists[ListNumber][boardNumber-1].GatewaySecondary = newIP;
                            VideoIOSFPListFiltered[modValue].GatewaySecondary = newIP;
                            ListOfIPLists[ListNumber][boardNumber-1].IsSaved[5] = STR_Unsaved;
                            VideoIOSFPListFiltered[modValue].IsSaved[5] = STR_Unsaved;
                            ListOfIPLists[ListNumber][boardNumber-1].HasUnsavedValue = true;
                            VideoIOSFPListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow again for subnet masks. The chooser label is "Subnet Mask IP", or "Genmask IP"
        /// in static-route mode, and a change marks IsSaved slot 2 (primary) or slot 3 (secondary).
        /// </summary>
        private void ExecuteCmdSFPSubnetMask(object sFPInfo)
        {
            object[] optionArray = (object[])sFPInfo;
            int boardNumber = (int)optionArray[1];
            string ipField = optionArray[2].ToString().ToLower();

            string chooserDataType = "Subnet Mask IP";

            // The label is fixed before the offset lookup, and only GetNewIP sees it.
            if (IsCheckedStaticRoute)
            {
                chooserDataType = "Genmask IP";
            }

            string oldIP = string.Empty;
            string newIP = string.Empty;
            Is16x8Board();

            int modValue = GetBoardSFP_Offset(boardNumber, (int)optionArray[0]);

            if (IsCheckedStaticRoute)
            {
                boardNumber = currentVideoBoard;

                if (VideoIOSFPStaticRouteList[boardNumber] != null)
                {
                    if (ipField.Contains("prim"))
                    {
                        oldIP = VideoIOSFPStaticRouteList[boardNumber].SubnetMaskPrimary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            VideoIOSFPStaticRouteList[boardNumber].SubnetMaskPrimary = newIP;
                            VideoIOSFPStaticRouteListFiltered[modValue].SubnetMaskPrimary = newIP;
                            // Slots 2 and 3 are reserved for subnet masks, between the IP slots
                            // (0, 1) and the gateway slots (4, 5).
                            VideoIOSFPStaticRouteList[boardNumber].IsSaved[2] = STR_Unsaved;
                            VideoIOSFPStaticRouteListFiltered[modValue].IsSaved[2] = STR_Unsaved;
                            VideoIOSFPStaticRouteList[boardNumber].HasUnsavedValue = true;
                            VideoIOSFPStaticRouteListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                    else
                    {
                        oldIP = VideoIOSFPStaticRouteList[boardNumber].SubnetMaskSecondary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            VideoIOSFPStaticRouteList[boardNumber].SubnetMaskSecondary = newIP;
                            VideoIOSFPStaticRouteListFiltered[modValue].SubnetMaskSecondary = newIP;
                            VideoIOSFPStaticRouteList[boardNumber].IsSaved[3] = STR_Unsaved;
                            VideoIOSFPStaticRouteListFiltered[modValue].IsSaved[3] = STR_Unsaved;
                            VideoIOSFPStaticRouteList[boardNumber].HasUnsavedValue = true;
                            VideoIOSFPStaticRouteListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                }
            }
            else
            {
                if (ListOfIPLists[ListNumber][boardNumber-1] != null &&
                    VideoIOSFPListFiltered[modValue] != null)
                {
                    if (ipField.Contains("prim"))
                    {
                        oldIP = ListOfIPLists[ListNumber][boardNumber-1].SubnetMaskPrimary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            ListOfIPLists[ListNumber][boardNumber-1].SubnetMaskPrimary = newIP;
                            VideoIOSFPListFiltered[modValue].SubnetMaskPrimary = newIP;
                            ListOfIPLists[ListNumber][boardNumber-1].IsSaved[2] = STR_Unsaved;
                            VideoIOSFPListFiltered[modValue].IsSaved[2] = STR_Unsaved;
                            ListOfIPLists[ListNumber][boardNumber-1].HasUnsavedValue = true;
                            VideoIOSFPListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                    else
                    {
                        oldIP = ListOfIPLists[ListNumber][boardNumber-1].SubnetMaskSecondary;
                        newIP = GetNewIP(oldIP, chooserDataType).ToString();

                        if (oldIP.CompareTo(newIP) != 0)
                        {
                            ListOfIPLists[ListNumber][boardNumber-1].SubnetMaskSecondary = newIP;
                            VideoIOSFPListFiltered[modValue].SubnetMaskSecondary = newIP;
                            ListOfIPLists[ListNumber][boardNumber-1].IsSaved[3] = STR_Unsaved;
                            VideoIOSFPListFiltered[modValue].IsSaved[3] = STR_Unsaved;
                            ListOfIPLists[ListNumber][boardNumber-1].HasUnsavedValue = true;
                            VideoIOSFPListFiltered[modValue].HasUnsavedValue = true;
                        }
                    }
                }
            }
        }

        #endregion


        #region Bulk IP Editor Options

        /// <summary>
        /// Runs the full bulk configuration: it checks the ranges, hides the bulk panels, shows the
        /// board and IP views, and then calls BulkConfig. It stops at the first range check that
        /// fails and makes no changes.
        /// </summary>
        private void ExecuteAutoEnterCmd(object btnInfo)
        {
            #region Range Validation

            // Equal start and end pass this check, so a single-system range is allowed; only start
            // greater than end is rejected.
            if (AutoRangeStart > AutoRangeEnd)
            {
                DisplayWindowMsg("System Start Must be Less Than System End", 10);
                return;
            }

            // The video and mod board ranges are checked only when SFPs are selected, since only
            // then are they used.
            if (IsCheckedSFPs && AutoSFPVideoStart > AutoSFPVideoEnd)
            {
                DisplayWindowMsg("Video I/O Board Start Must be Less Than Video I/O Board End", 10);
                return;
            }

            if (IsCheckedSFPs && AutoSFPModStart > AutoSFPModEnd)
            {
                DisplayWindowMsg("Mod I/O Board Start Must be Less Than Mod I/O Board End", 10);
                return;
            }

            #endregion


            // Reset Auto Setup Buttons Check Valid and Hide Buttons
            ResetAutoButtonsValid();
            // The panels are switched before BulkConfig runs, so the grid is already back in board
            // view while the new values are filled in.
            BulkConfigButtonsVisibility = Visibility.Collapsed;
            BulkConfigVisibility = Visibility.Collapsed;
            BulkConfigFileOpsVisibility = Visibility.Collapsed;
            GridWidth = 1000;
            BulkConfigVisibilityOutput = Visibility.Collapsed;
            BulkConfigVisibilityBoard = Visibility.Collapsed;
            BoardButtonsVisibility = Visibility.Visible;
            IPConfigVisibility = Visibility.Visible;
            BulkConfigVisibilitySFP = Visibility.Collapsed;
            BulkConfigVisibilityInputOutput = Visibility.Collapsed;
            BulkConfigVisibilityVideo = Visibility.Collapsed;
            BulkConfigVisibilityAudio = Visibility.Collapsed;
            IsOctetChooserVisible = Visibility.Collapsed;
            // Runs last, after the validation and layout changes above.
            BulkConfig();
        }

        /// <summary>
        /// Board-only variant for the SFP bulk settings. Unlike the full command, it always checks
        /// both board ranges and hides fewer panels before calling BulkConfigBoard.
        /// </summary>
        private void ExecuteAutoBoardEnterCmd(object btnInfo)
        {
            #region Range Validation

            // The checks are exclusive: the mod range is checked only if the video range passed,
            // so only one message shows.
            if (AutoSFPVideoStart > AutoSFPVideoEnd)
            {
                DisplayWindowMsg("Video I/O Board Start Must be Less Than Video I/O Board End", 10);
                return;
            }
            else if (AutoSFPModStart > AutoSFPModEnd)
            {
                DisplayWindowMsg("Mod I/O Board Start Must be Less Than Mod I/O Board End", 10);
                return;
            }

            #endregion

            // Reset Auto Setup Buttons Check Valid and Hide Buttons
            ResetAutoButtonsValid();
            // The main bulk panels are left in their current state; only the file-ops panel and
            // the board bulk panel are hidden.
            BulkConfigFileOpsVisibility = Visibility.Collapsed;
            GridWidth = 1000;
            BulkConfigVisibilityBoard = Visibility.Collapsed;
            BoardButtonsVisibility = Visibility.Visible;
            IPConfigVisibility = Visibility.Visible;
            BulkConfigBoard();
        }

        /// <summary>
        /// Applies up to four independent bulk SFP settings: speed, EIP speed, input stream format
        /// and stream mode. Each is gated by its own enable flag, and within each, by separate
        /// flags for the video and the mod board ranges. Board numbers from the UI are 1-based and
        /// become 0-based indexes into the shared per-board arrays. Mod boards are stored after the
        /// video boards, offset by num16x8Boards. Example: mod boards 1 to 2 with num16x8Boards at
        /// 16 touch indexes 16 and 17, and any index at or past the array count is skipped.
        /// </summary>
        private void BulkConfigBoard()
        {
            // Runs before any of the loops below read num16x8Boards.
            Is16x8Board();

            // Both flags are cleared at the start, so the message at the end reports only flags
            // raised during this run.
            hasInvalidValue = false;
            haveDisplayedOctetIncMessage = false;

            // Standard speed: boards whose status equals STR_AIP are skipped. Only values that
            // actually change are marked unsaved.
            if (AutoSFPSpeedEnable)
            {
                string newSpeed;

                // SFP Auto Setup Command
                // Create New Video/Mod Values
                if (AutoSFPVideoEnable)
                {
                    // The loop also stops at the SFPSpeed count, so a range end past the last
                    // board is trimmed instead of throwing.
                    for (int boardIndex = AutoSFPVideoStart - 1; boardIndex < AutoSFPVideoEnd && boardIndex < SFPSpeed.Count(); boardIndex++)
                    {
                        // Video Values
                        newSpeed = SFPSpeed[boardIndex];

                        // BoardStatuses is indexed with the same boardIndex, so it must be at
                        // least as long as the range being read.
                        if (BoardStatuses[boardIndex] != STR_AIP)
                        {
                            if (newSpeed.CompareTo(AutoSFPSpeedActive) != 0)
                            {
                                SFPSpeed[boardIndex] = AutoSFPSpeedActive;
                                SFPSpeedSaved[boardIndex] = STR_Unsaved;
                            }
                        }
                    }
                }

                if (AutoSFPModEnable)
                {
                    // The mod loop has no bound check of its own; the finalValue test below drops
                    // indexes past the end of the array.
                    for (int boardIndex = AutoSFPModStart - 1; boardIndex < AutoSFPModEnd; boardIndex++)
                    {
                        // Mod Values
                        int finalValue = boardIndex + num16x8Boards;   // Tracking for 32x32 Routers

                        if (finalValue < SFPSpeed.Count())
                        {
                            newSpeed = SFPSpeed[finalValue];

                            if (BoardStatuses[finalValue] != STR_AIP)
                            {
                                if (newSpeed.CompareTo(AutoSFPSpeedActive) != 0)
                                {
                                    SFPSpeed[finalValue] = AutoSFPSpeedActive;
                                    SFPSpeedSaved[finalValue] = STR_Unsaved;
                                }
                            }
                        }
                    }
                }


                // The displayed chooser value and its saved flag are refreshed from
                // selectedVideoBoard, so the UI shows the bulk result for the selected board.
                ActiveSFPSpeed = SFPSpeed[selectedVideoBoard];
                IsSavedSpeed = SFPSpeedSaved[selectedVideoBoard];
            }


            // EIP speed: only boards that IsJPEGXSBoard accepts are changed, in both the video
            // range and the mod range.
            if (AutoSFPSpeedEnableEIP)
            {
                string newSpeed;

                // SFP Auto Setup Command
                // Create New Video/Mod Values
                if (AutoSFPVideoEnable)
                {
                    for (int boardIndex = AutoSFPVideoStart - 1; boardIndex < AutoSFPVideoEnd && boardIndex < SFPSpeed.Count(); boardIndex++)
                    {
                        // Video Values
                        newSpeed = SFPSpeed[boardIndex];

                        if (IsJPEGXSBoard(boardIndex))
                        {
                            if (newSpeed.CompareTo(AutoSFPSpeedActiveEIP) != 0)
                            {
                                // If the chosen speed is the 100GS resource and the board's type
                                // equals ePhysicalResourceState 0x14 with a version other than
                                // 110, the board is set to 100G instead. Either way, the entry is
                                // marked unsaved.
                                if ((AutoSFPSpeedActiveEIP == Properties.Resources.SFP_SPEED_100GS) && (boardType[boardIndex] == (SharedEnums.ePhysicalResourceState)(0x14)) && (boardVersion[boardIndex] != 110))
                                    SFPSpeed[boardIndex] = Properties.Resources.SFP_SPEED_100G;
                                else
                                    SFPSpeed[boardIndex] = AutoSFPSpeedActiveEIP;

                                SFPSpeedSaved[boardIndex] = STR_Unsaved;
                            }
                        }
                    }
                }

                if (AutoSFPModEnable)
                {
                    for (int boardIndex = AutoSFPModStart - 1; boardIndex < AutoSFPModEnd; boardIndex++)
                    {
                        // Mod Values
                        int finalValue = boardIndex + num16x8Boards;   // Tracking for 32x32 Routers

                        if (finalValue < SFPSpeed.Count())
                        {
                            newSpeed = SFPSpeed[finalValue];

                            // The mod range gets the same JPEG XS filter and the same 100GS
                            // substitution as the video range.
                            if (IsJPEGXSBoard(finalValue))
                            {
                                if (newSpeed.CompareTo(AutoSFPSpeedActiveEIP) != 0)
                                {
                                    if ((AutoSFPSpeedActiveEIP == Properties.Resources.SFP_SPEED_100GS) && (boardType[finalValue] == (SharedEnums.ePhysicalResourceState)(0x14)) && (boardVersion[finalValue] != 110))
                                        SFPSpeed[finalValue] = Properties.Resources.SFP_SPEED_100G;
                                    else
                                        SFPSpeed[finalValue] = AutoSFPSpeedActiveEIP;

                                    SFPSpeedSaved[finalValue] = STR_Unsaved;
                                }
                            }

                            // Greys out the matching lower SFP inputs/outputs if the JPEGXS board is streaming at a higher speeds than the lower SFP boards
                            if (currentVideoBoard < BoardStatuses.Length && IsJPEGXSBoard(currentVideoBoard))
                            {
                                // This checks and acts on currentVideoBoard, not on the loop's
                                // board, and it runs once for each in-range mod board. The chosen
                                // EIP speed string is converted to its enum form before it is
                                // passed on.
                                GreyOutSFPsJpegXS(ConvertSFPSpeedStringToEnum(AutoSFPSpeedActiveEIP), currentVideoBoard);
                            }
                        }
                    }
                }


                ActiveSFPSpeed = SFPSpeed[selectedVideoBoard];
                IsSavedSpeed = SFPSpeedSaved[selectedVideoBoard];
            }


            // Input stream format: for JPEG XS boards in range, writes AutoSFPVideoInputActive
            // into SFPVideoInputStreamFormat and marks it unsaved. The loop bound and the
            // per-board comparison both read SFPMode.
            if (AutoSFPVideoInputEnable)
            {
                string newMode;

                // SFP Auto Setup Command
                // Create New Video/Mod Values
                if (AutoSFPVideoEnable)
                {
                    for (int boardIndex = AutoSFPVideoStart - 1; boardIndex < AutoSFPVideoEnd && boardIndex < SFPMode.Count(); boardIndex++)
                    {
                        // Video Values
                        newMode = SFPMode[boardIndex];

                        if (IsJPEGXSBoard(boardIndex))
                        {
                            if (newMode.CompareTo(AutoSFPVideoInputActive) != 0)
                            {
                                // The value is written to the format arrays, not to SFPMode.
                                SFPVideoInputStreamFormat[boardIndex] = AutoSFPVideoInputActive;
                                SFPVideoInputStreamFormatSaved[boardIndex] = STR_Unsaved;
                            }
                        }
                    }
                }

                if (AutoSFPModEnable)
                {
                    for (int boardIndex = AutoSFPModStart - 1; boardIndex < AutoSFPModEnd; boardIndex++)
                    {
                        // Mod Values
                        int finalValue = boardIndex + num16x8Boards;   // Tracking for 32x32 Routers

                        if (finalValue < SFPMode.Count())
                        {
                            newMode = SFPMode[finalValue];

                            if (IsJPEGXSBoard(finalValue))
                            {
                                if (newMode.CompareTo(AutoSFPVideoInputActive) != 0)
                                {
                                    SFPVideoInputStreamFormat[finalValue] = AutoSFPVideoInputActive;
                                    SFPVideoInputStreamFormatSaved[finalValue] = STR_Unsaved;
                                }
                            }
                        }
                    }
                }


                ActiveVideoInputStreamFormat = SFPVideoInputStreamFormat[selectedVideoBoard];
                IsSavedVideoInputStreamFormat = SFPVideoInputStreamFormatSaved[selectedVideoBoard];
            }

            // Stream mode: boards whose status is "GB" are skipped. For the others, the mode is
            // written and marked unsaved only when it differs from AutoSFPModeActive.
            if (AutoSFPModeEnable)
            {
                string newMode;

                // SFP Auto Setup Command
                // Create New Video/Mod Values
                if (AutoSFPVideoEnable)
                {
                    for (int boardIndex = AutoSFPVideoStart - 1; boardIndex < AutoSFPVideoEnd && boardIndex < SFPMode.Count(); boardIndex++)
                    {
                        // Video Values
                        newMode = SFPMode[boardIndex];

                        // The "GB" status check is used here, unlike the STR_AIP check used for
                        // speed.
                        if (BoardStatuses[boardIndex] != "GB")
                        {
                            if (newMode.CompareTo(AutoSFPModeActive) != 0)
                            {
                                SFPMode[boardIndex] = AutoSFPModeActive;
                                SFPModeSaved[boardIndex] = STR_Unsaved;
                            }

                            // The grey-out runs for every non-skipped board, even when its mode
                            // was already the chosen one, so the input/output greying always
                            // matches the mode.
                            switch (AutoSFPModeActive)
                            {
                                case "- 4 in / 2 out -":
                                    GreyOutInputsOutputs(eIpSfpStreamMode.Stream_4_2, boardIndex);
                                    break;

                                case "- 8 in / 4 out -":
                                    GreyOutInputsOutputs(eIpSfpStreamMode.Stream_8_4, boardIndex);
                                    break;

                                // Any mode string other than the two matched above, including the
                                // 2-in/1-out text, greys out as 2-in/1-out.
                                default:
                                    GreyOutInputsOutputs(eIpSfpStreamMode.Stream_2_1, boardIndex);
                                    break;
                            }
                        }
                    }
                }

                if (AutoSFPModEnable)
                {
                    for (int boardIndex = AutoSFPModStart - 1; boardIndex < AutoSFPModEnd; boardIndex++)
                    {
                        // Mod Values
                        int finalValue = boardIndex + num16x8Boards;   // Tracking for 32x32 Routers

                        if (finalValue < SFPMode.Count())
                        {
                            newMode = SFPMode[finalValue];

                            // Mod boards use the offset index finalValue for the status check, the
                            // mode arrays and the grey-out call alike.
                            if (BoardStatuses[finalValue] != "GB")
                            {
                                if (newMode.CompareTo(AutoSFPModeActive) != 0)
                                {
                                    SFPMode[finalValue] = AutoSFPModeActive;
                                    SFPModeSaved[finalValue] = STR_Unsaved;
                                }

                                switch (AutoSFPModeActive)
                                {
                                    case "- 4 in / 2 out -":
                                        GreyOutInputsOutputs(eIpSfpStreamMode.Stream_4_2, finalValue);
                                        break;

                                    case "- 8 in / 4 out -":
                                        GreyOutInputsOutputs(eIpSfpStreamMode.Stream_8_4, finalValue);
                                        break;

                                    default:
                                        GreyOutInputsOutputs(eIpSfpStreamMode.Stream_2_1, finalValue);
                                        break;
                                }
                            }
                        }
                    }
                }


                // As in the other sections, the active mode and its saved flag are reloaded for
                // the selected board.
                ActiveSFPMode = SFPMode[selectedVideoBoard];
                IsSavedMode = SFPModeSaved[selectedVideoBoard];
            }

            // The flag is not set in this method; it reports a flag raised by code called during
            // the run, and the method then carries on.
            if (hasInvalidValue)
            {
                DisplayWindowMsg("An invalid value was found during bulk configuration.  Bulk Configuration skipped for this value.", 3);
            }

            // The list displays are refreshed once, after all four sections have run, rather than
            // once per board.
            UpdateIPBoardListDisplays();
        }

        #endregion

    }
}
