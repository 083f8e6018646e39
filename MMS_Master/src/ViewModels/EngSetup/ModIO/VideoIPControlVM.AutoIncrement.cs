  /*
   * Drives the bulk auto-increment panel of the video IP control view model. Each command handler
   * takes the button's parameter, prompts for a start value, step, octet or mode through helpers
   * such as GetNewIP and GetNewInc, stores the answer in an Auto* property and rewrites one slot
   * of BulkConfigPreview. That slot shows the value the last item of the range would get. Previews
   * scale the step by GetRange, which turns the start/end selection, or the SFP boards it spans,
   * into a step count, and IP arithmetic treats the chosen octet as a digit that carries into the
   * octets to its left. The octet commands record which field is being edited in shared fields
   * (_currentOctetIndex, _isReceiveTransmit, _SFPIP) before opening the octet chooser.
   */
  using System;
using System.Linq;
using System.Windows;
using LogNut;
using MMS_Master.Models;
using SharedEnums;
using MMS_Master.Models.EngSetup;
using System.Net;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        /// <summary>
        /// Returns the port for one item of a run. When isFirst is true the parsed port comes back
        /// as it is; otherwise the item gets port + inc. A result above maxNumPort or below zero
        /// sets hasInvalidValue, shows an error naming typeString, index and ErrorMessageType, and
        /// returns originalPort, so the caller sees no increment. Example: port "5000" with inc 10,
        /// not first, gives 5010.
        /// </summary>
        private int GetIncPort(string port, string originalPort, int inc, bool isFirst, int index, string ErrorMessageType, string typeString)
        {
            // Convert.ToInt32 throws FormatException when port is not a whole number.
            int newTemp = Convert.ToInt32(port);
            if (isFirst == false)
            {
                newTemp = newTemp + inc;
                if (newTemp > maxNumPort) //exit with no increment
                {
                    hasInvalidValue = true;
                    DisplayWindowMsg("The maximum value of 65535 has been reached at System " + typeString + index + " for " + ErrorMessageType + ".", eMessageType.Error);
                    // On overflow the caller gets originalPort back, neither the passed-in port
                    // nor the out-of-range sum.
                    return Convert.ToInt32(originalPort);
                }
                else if (newTemp < 0) //exit with no increment
                {
                    hasInvalidValue = true;
                    DisplayWindowMsg("A value less than the minumum value 0 has been reached at System " + typeString + index + " for " + ErrorMessageType + ".", eMessageType.Error);
                    return Convert.ToInt32(originalPort);
                }
            }
            return newTemp;
        }

        /// <summary>
        /// Adds inc to the chosen octet of address, where index 0 is the leftmost byte, and ripples
        /// any carry or borrow into the octets to its left, like multi-digit addition in base
        /// maxNumOctet + 1. Octets to the right are untouched. On the first item, or when inc is 0,
        /// every byte is written back unchanged. A carry out of byte 0 is dropped. An octet index
        /// at or beyond the address length returns the address as parsed.
        /// </summary>
        private IPAddress GetIncIP(string address, string originalAddress, int octet, int inc, bool isFirst, int index, string ErrorMessageType, string typeString)
        {
            IPAddress myIPAddress = IPAddress.Parse(address);
            byte[] myBytes = myIPAddress.GetAddressBytes();
            int newTemp = 0;
            int tempMax = 0;
            int tempInc = 0;

            // The octet check keeps the loop inside the byte array, which holds 4 bytes for IPv4
            // and 16 for IPv6.
            if ((myBytes != null) && (octet < myBytes.Length))
            {
                // Walks from the chosen octet toward byte 0. After each octet, inc holds the carry
                // (positive) or borrow (negative) for the next one, so once it reaches 0 the inc
                // != 0 test leaves the remaining octets as they are.
                while (octet >= 0)
                {
                    //grab current octet
                    newTemp = Convert.ToInt32(myBytes[octet]);
                    if ((isFirst == false) && (inc != 0))
                    {
                        //check inc
                        newTemp = newTemp + inc;
                        // tempMax above zero means the sum passed maxNumOctet and must carry;
                        // otherwise the sum is in range or negative and may need to borrow.
                        tempMax = newTemp - maxNumOctet;
                        if (tempMax <= 0)
                        {
                            tempInc = 0;
                            // Each pass borrows one from the next octet and adds maxNumOctet + 1
                            // until the value is non-negative. The borrow count becomes the inc
                            // for the next octet, and it is 0 when no borrow was needed, which
                            // ends the ripple.
                            while (newTemp < 0)
                            {
                                //ex newTemp = -100
                                tempInc--; //tempInc = -1
                                newTemp = newTemp + maxNumOctet + 1; //newTemp = -100 + 255 + 1 = 156
                            }
                            inc = tempInc;
                        }
                        else
                        {
                            // Carry path, taking maxNumOctet as 255 like the inline comments do: a
                            // sum of 260 gives tempMax 5, no loop pass, octet 4 and carry 1. A sum
                            // of 600 gives tempMax 345, one pass to 89 with carry 2, and octet 88,
                            // since 600 = 2 * 256 + 88.
                            tempInc = 1;
                            while (tempMax > maxNumOctet + 1)
                            {
                                tempMax = tempMax - (maxNumOctet + 1); //-1 from 256 for the 0 and other 255 values including 255
                                tempInc++;
                            }
                            // tempMax counts from 1 for a sum of exactly maxNumOctet + 1, so
                            // subtracting 1 gives the wrapped octet value.
                            newTemp = tempMax - 1;
                            inc = tempInc;
                        }
                    }
                    //set current octet
                    myBytes[octet] = Convert.ToByte(newTemp);
                    octet--;
                }
            }
            return new IPAddress(myBytes);
        }

        /// <summary>
        /// Clears the validation text of all eight range, address and port fields, both streams
        /// included.
        /// </summary>
        private void ResetAutoButtonsValid()
        { 
            //make txt field valid
            AutoRangeStartValid = "";
            AutoRangeEndValid = "";
            AutoReceiveTransmitIPValid = "";
            AutoUDPPortValid = "";
            AutoiGMPv3SSMIPValid = "";
            AutoReceiveTransmitIP2Valid = "";
            AutoUDPPort2Valid = "";
            AutoiGMPv3SSMIP2Valid = "";
        }

        private IPAddress GetIPPreview(string ipAddress, string octet, int inc)
        {
            //set values for current address
            byte[] myBytes = ConvertStringToIPBytes(ipAddress);
            byte[] newMyBytes = ConvertStringToIPBytes(ipAddress);

            //figure out octet spot
            int curOctet = GetOctet(octet);
            int temp = 0;

            //do final odd value addition
            for (int i = curOctet; i >= 0; i--)
            {
                // Only the chosen octet gets the full range step; each octet to its left receives
                // just the carry that the previous pass left in inc.
                if (i == curOctet)
                {
                    temp = (GetRange() * inc) + myBytes[i];
                }
                else
                {
                    temp = inc + myBytes[i];
                }
                int tempMax = temp - maxNumOctet;
                if (tempMax <= 0)
                {
                    int tempInc = 0;
                    while (temp < 0)
                    {
                        //ex newTemp = -100
                        tempInc--; //tempInc = -1
                        temp = temp + maxNumOctet + 1; //newTemp = -100 + 255 + 1 = 156
                    }
                    // inc becomes the borrow count, 0 if none, which the next and more significant
                    // octet adds.
                    inc = tempInc;
                }
                else
                {
                    int tempInc = 1;
                    while (tempMax > maxNumOctet + 1)
                    {
                        tempMax = tempMax - (maxNumOctet + 1); //-1 from 256 for the 0 and other 255 values including 255
                        tempInc++;
                    }
                    temp = tempMax - 1;
                    inc = tempInc;
                }
                newMyBytes[i] = Convert.ToByte(temp);

            }

            return new IPAddress(newMyBytes);
        }

        /// <summary>
        /// Preview of the last port in the range: the start port plus inc for each of the
        /// GetRange() steps. The result is clamped to 0..maxNumPort with a warning rather than an
        /// error. Example: port 5000, inc 2 and range 7 give 5014.
        /// </summary>
        private string GetPortPreview(string port, int inc)
        {
            int Port = Convert.ToInt32(port) + (inc * GetRange());

            if (Port > maxNumPort)
            {
                Port = maxNumPort;
                DisplayWindowMsg("The system range of port addresses is not in the range 0-65535.  Numbers outside of the range have been set to the closest valid number.", eMessageType.Warning);
            }
            else if (Port < 0)
            {
                Port = 0;
                DisplayWindowMsg("The system range of port addresses is not in the range 0-65535.  Numbers outside of the range have been set to the closest valid number.", eMessageType.Warning);
            }

            return Port.ToString();
        }

        /// <summary>
        /// Maps the octet chooser's ordinal labels to byte indexes, 0 being the leftmost octet; any
        /// other text, null included, falls back to the last octet.
        /// </summary>
        private int GetOctet(string octet)
        {
            //figure out octet spot
            switch (octet)
            {
                case "1st": return 0;
                case "2nd": return 1;
                case "3rd": return 2;
                case "4th": return 3;
                default: return 3;
            }
        }

        /// <summary>
        /// Returns how many steps separate the first and last item of the range, which is the
        /// multiplier the preview methods apply to an increment. With SFPs, the 1-based range
        /// bounds are turned into board indexes. Each board from start to end adds its port count,
        /// reduced by its SFPModeAuto setting: half for SFP_MODE_4_2, a quarter for SFP_MODE_8_4,
        /// full otherwise. One is then subtracted so the first port is not counted as a step.
        /// </summary>
        private int GetRange()
        {
            if (IsCheckedSFPs)
            {
                int number = numSFPsPer16x8Board;
                // The ports-per-board size is picked from AutoRangeEnd for the end board and from
                // AutoRangeStart for the start board; the start board's size is used in the loop.
                if (AutoRangeEnd >= startIndex8x4Input)
                {
                    number = numSFPsPer8x4Board;
                }
                // Subtracting 1 makes the index 0-based, and the integer division puts every index
                // of one board into the same board slot.
                int tempRangeEnd = (AutoRangeEnd - 1) / number;
                number = numSFPsPer16x8Board;
                if (AutoRangeStart >= startIndex8x4Input)
                {
                    number = numSFPsPer8x4Board;
                }
                int tempRangeStart = (AutoRangeStart - 1) / number;
                // Example: if number were 8 and the range covered two boards, the first in
                // SFP_MODE_4_2 and the second in neither listed mode, count would be 4 + 8 = 12
                // and the range 11.
                int count = 0;
                for (int i = tempRangeStart; i <= tempRangeEnd; i++)
                {
                    if (SFPModeAuto[i].CompareTo(MMS_Master.Properties.Resources.SFP_MODE_4_2) == 0)
                    {
                        count = count + (number / 2);
                    }
                    else if (SFPModeAuto[i].CompareTo(MMS_Master.Properties.Resources.SFP_MODE_8_4) == 0)
                    {
                        count = count + (number / 4);
                    }
                    else
                    {
                        count = count + number;
                    }
                }
                return count - 1;
            }
            else
            {
                // Without SFPs each index is one item, so the steps equal the index difference,
                // e.g. 3 to 10 gives 7. An end below the start gives a negative count, which makes
                // the previews step backwards.
                return AutoRangeEnd - AutoRangeStart;
            }
        }

        /// <summary>
        /// Leaves bulk configuration mode: collapses every bulk panel and the octet chooser, and
        /// restores the board buttons and IP configuration view at a grid width of 1000.
        /// </summary>
        private void ExecuteAutoCancelCmd(object btnInfo)
        {
            //hide buttons for bulk
            BulkConfigButtonsVisibility = Visibility.Collapsed;
            BulkConfigVisibility = Visibility.Collapsed;
            BulkConfigVisibilityBoard = Visibility.Collapsed;
            BulkConfigFileOpsVisibility = Visibility.Collapsed;

            //show buttons for output
            GridWidth = 1000;
            BoardButtonsVisibility = Visibility.Visible;
            IPConfigVisibility = Visibility.Visible;
            BulkConfigVisibilityOutput = Visibility.Collapsed;
            BulkConfigVisibilitySFP = Visibility.Collapsed;
            BulkConfigVisibilityInputOutput = Visibility.Collapsed;
            BulkConfigVisibilityVideo = Visibility.Collapsed;
            BulkConfigVisibilityAudio = Visibility.Collapsed;

            //close octet viewer
            IsOctetChooserVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// Writes the preview text for one field into BulkConfigPreview. The address slots used in
        /// this class are 0 and 3 for receive/transmit, 2 and 5 for IGMPv3 SSM, 6 to 8 for the
        /// first set of SFP local IP, subnet mask and gateway, and 9 to 11 for the second set.
        /// </summary>
        private void CalculateEndingAddress(int index, string ipAddress, string octet, int inc)
        {
            //value for textbox preview
            BulkConfigPreview[index] = GetIPPreview(ipAddress, octet, inc).ToString();
        }

        /// <summary>
        /// Port counterpart of CalculateEndingAddress; the port previews use slots 1 and 4.
        /// </summary>
        private void CalculateEndingPort(int index, string port, int inc)
        {
            //value for textbox preview
            BulkConfigPreview[index] = GetPortPreview(port, inc);
        }

        /// <summary>
        /// Prompts for a new range start through GetNewRange, capped by the total video I/O count
        /// of the selected direction: 16x8 plus 8x4 inputs when IsCheckedInputs is set, else the
        /// outputs. All previews are then refreshed, because each one is scaled by GetRange.
        /// </summary>
        private void ExecuteCmdAutoRangeStart(object btnInfo)
        {
            //get start and end values, then change to make sense with the user interface
            string tempField = "System Start";
            AutoRangeStart = GetNewRange(tempField, AutoRangeStart, IsCheckedInputs ? SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4 : SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);

            //calculate and update all preview texts
            UpdatePreviewBasedOnRange();
        }

        /// <summary>
        /// Same as the start command, for the range end; the preview refresh is needed for the same
        /// reason.
        /// </summary>
        private void ExecuteCmdAutoRangeEnd(object btnInfo)
        {
            //get start and end values, then change to make sense with the user interface
            string tempField = "System End";
            AutoRangeEnd = GetNewRange(tempField, AutoRangeEnd, IsCheckedInputs ? SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4 : SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);

            //calculate and update all preview texts
            UpdatePreviewBasedOnRange();
        }

        /// <summary>
        /// Recomputes the previews the current view shows. The SFP view has six address fields and
        /// no ports, the input view adds the IGMPv3 SSM addresses to the receive/transmit addresses
        /// and ports, and the output view has only addresses and ports. The SFP check wins over
        /// IsCheckedInputs.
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
        /// The command parameter is a string naming the stream: "1" edits the first set of fields,
        /// any other integer edits the second, and non-numeric text does nothing. After the new
        /// address is stored, only that stream's preview is recomputed.
        /// </summary>
        private void ExecuteCmdAutoReceiveTransmitIPAddress(object addressInfo)
        {
            string tempField = "Starting IP Address";
            int number = 0;

            //regular gui response
            if (int.TryParse((string)addressInfo, out number))
            {
                if (number == 1)
                {
                    AutoReceiveTransmitIP = GetNewIP(AutoReceiveTransmitIP, tempField).ToString();
                    CalculateEndingAddress(0, AutoReceiveTransmitIP, AutoReceiveTransmitOctet, AutoReceiveTransmitInc);
                }
                else
                {
                    AutoReceiveTransmitIP2 = GetNewIP(AutoReceiveTransmitIP2, tempField).ToString();
                    CalculateEndingAddress(3, AutoReceiveTransmitIP2, AutoReceiveTransmitOctet2, AutoReceiveTransmitInc2);
                }
            }
        }

        /// <summary>
        /// Opens the octet chooser for a receive/transmit address. The parsed number goes straight
        /// into the shared _currentOctetIndex field, the four octet check boxes are cleared,
        /// SetCurrentOctet gets field code 0, and setting _isReceiveTransmit marks which address
        /// the chooser edits. If parsing fails the chooser stays as it was, though TryParse has
        /// already set _currentOctetIndex to 0.
        /// </summary>
        private void ExecuteCmdAutoReceiveTransmitOctet(object octetInfo)
        {
            //determine which octet is set
            if (int.TryParse((string)octetInfo, out _currentOctetIndex))
            {
                //tell octetchooser to get new octet
                IsOctetChooserVisible = Visibility.Hidden;
                IsCheckedOctet1 = false;
                IsCheckedOctet2 = false;
                IsCheckedOctet3 = false;
                IsCheckedOctet4 = false;
                SetCurrentOctet(_currentOctetIndex, 0);
                _isReceiveTransmit = true;
                // Because the chooser was set to Hidden above, this assignment is a real change
                // even if the chooser was already open for another field.
                IsOctetChooserVisible = Visibility.Visible;
            }
        }

        /// <summary>
        /// Prompts for a new octet step, bounded by minNumOctetInc and maxNumOctetInc, for the
        /// stream chosen by the parameter, then redraws that stream's address preview.
        /// </summary>
        private void ExecuteCmdAutoReceiveTransmitInc(object addressInfo)
        {
            int number = 0;

            if (int.TryParse((string)addressInfo, out number))
            {
                if (number == 1)
                {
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
        /// Prompts for a new starting UDP port, passing FRAME_TX_PORT_DEFAULT to GetNewPort, and
        /// redraws the port preview of the chosen stream.
        /// </summary>
        private void ExecuteCmdAutoUDPPort(object addressInfo)
        {
            int number = 0;

            if (int.TryParse((string)addressInfo, out number))
            {
                bool portWasAdjusted = false;

                if (number == 1)
                {
                    AutoUDPPort = GetNewPort(AutoUDPPort, FRAME_TX_PORT_DEFAULT, ref portWasAdjusted).ToString();
                    CalculateEndingPort(1, AutoUDPPort, AutoUDPPortInc);
                }
                else
                {
                    AutoUDPPort2 = GetNewPort(AutoUDPPort2, FRAME_TX_PORT_DEFAULT, ref portWasAdjusted).ToString();
                    CalculateEndingPort(4, AutoUDPPort2, AutoUDPPortInc2);
                }
            }
        }

        /// <summary>
        /// Same stream rule for the port step, bounded by minNumPortInc and maxNumPortInc.
        /// </summary>
        private void ExecuteCmdAutoUDPPortInc(object addressInfo)
        {
            int number = 0;

            if (int.TryParse((string)addressInfo, out number))
            {
                if (number == 1)
                {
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
        /// IGMPv3 SSM counterpart of the receive/transmit address command, writing preview slots 2
        /// and 5 and reusing the same "Starting IP Address" prompt label.
        /// </summary>
        private void ExecuteCmdAutoIGMPv3SSMAddress(object addressInfo)
        {
            string tempField = "Starting IP Address";
            int number = 0;

            //regular gui response
            if (int.TryParse((string)addressInfo, out number))
            {
                if (number == 1)
                {
                    AutoiGMPv3SSMIP = GetNewIP(AutoiGMPv3SSMIP, tempField).ToString();
                    CalculateEndingAddress(2, AutoiGMPv3SSMIP, AutoiGMPv3SSMOctet, AutoiGMPv3SSMInc);
                }
                else
                {
                    AutoiGMPv3SSMIP2 = GetNewIP(AutoiGMPv3SSMIP2, tempField).ToString();
                    CalculateEndingAddress(5, AutoiGMPv3SSMIP2, AutoiGMPv3SSMOctet2, AutoiGMPv3SSMInc2);
                }
            }
        }

        /// <summary>
        /// Same as ExecuteCmdAutoReceiveTransmitOctet, but with field code 1 and _isReceiveTransmit
        /// false; that flag is what tells an SSM address apart from a receive/transmit address in
        /// the shared octet state.
        /// </summary>
        private void ExecuteCmdAutoIGMPv3SSMOctet(object octetInfo)
        {
            //determine which octet is set
            if (int.TryParse((string)octetInfo, out _currentOctetIndex))
            {
                //tell octetchooser to get new octet
                IsOctetChooserVisible = Visibility.Hidden;
                IsCheckedOctet1 = false;
                IsCheckedOctet2 = false;
                IsCheckedOctet3 = false;
                IsCheckedOctet4 = false;
                SetCurrentOctet(_currentOctetIndex, 1);
                _isReceiveTransmit = false;
                IsOctetChooserVisible = Visibility.Visible;
            }
        }

        /// <summary>
        /// Step command for the SSM addresses, using the octet step bounds and preview slots 2 and
        /// 5.
        /// </summary>
        private void ExecuteCmdAutoIGMPv3SSMInc(object addressInfo)
        {
            int number = 0;

            if (int.TryParse((string)addressInfo, out number))
            {
                if (number == 1)
                {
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
        /// Stores the inverse of the bool command parameter; the parameter must be a boxed bool or
        /// the unboxing cast throws.
        /// </summary>
        private void ExecuteCmdST20227Enable(object st20227EnableInfo)
        {
            AutoST20227Enable = !(bool)st20227EnableInfo;
        }

        /// <summary>
        /// Same inversion, stored in AutoST20227EnableIsChecked.
        /// </summary>
        private void ExecuteCmdST20227EnableIsChecked(object st20227EnableInfo)
        {
            AutoST20227EnableIsChecked = !(bool)st20227EnableInfo;
        }

        /// <summary>
        /// IsAutoStream1 is true only for stream number 0; any other integer selects stream 2, and
        /// unparseable text leaves the flag as it was. ExecuteCmdAutoMode reads this flag.
        /// </summary>
        private void ExecuteCmdAutoStreamNum(object streamNumInfo)
        {
            int number = 0;

            if (int.TryParse((string)streamNumInfo, out number))
            {
                //update valid bools
                IsAutoStream1 = (number == 0);
            }
        }

        /// <summary>
        /// Applies a mode radio choice. For video stream 1 and for audio, choice i checks button i
        /// and selects enum value i + 1, then resets the payload type to that mode's default. Video
        /// stream 2 choices start at 6, so choice 6 checks button 0 and the number is cast to
        /// eIpVideoMode unchanged; every stream 2 mode gets defaultPayloadType2110_22.
        /// </summary>
        private void ExecuteCmdAutoMode(object modeInfo)
        {
            int number = 0;

            if (int.TryParse((string)modeInfo, out number))
            {
                if (IsCheckedVideo)
                {
                    if(IsAutoStream1)
                    {
                        //update checked and enable mode 2
                        for (int i = 0; i < IsAutoModeVideoChecked.Count(); i++)
                        {
                            IsAutoModeVideoChecked[i] = (number == i);
                        }
                        // The + 1 shifts the 0-based button index onto the enum, so button 0
                        // selects the member whose value is 1.
                        AutoModeVideo = (eIpVideoMode)(number + 1);

                        // Video modes not named in this switch keep the current AutoPayloadType.
                        switch (AutoModeVideo)
                        {
                            case eIpVideoMode.Auto2022:
                            case eIpVideoMode.N2022:
                                AutoPayloadType = defaultPayloadType20226.ToString();
                                break;
                            case eIpVideoMode.Auto2110:
                            case eIpVideoMode.N2110:
                                AutoPayloadType = defaultPayloadType2110.ToString();
                                break;
                        }
                    }
                    else
                    {
                        //update checked and enable mode 2
                        for (int i = 0; i < IsAutoModeVideoStr2Checked.Count(); i++)
                        {
                            IsAutoModeVideoStr2Checked[i] = ((number - 6) == i);
                        }
                        AutoModeVideo = (eIpVideoMode)number;
                        AutoPayloadType = defaultPayloadType2110_22.ToString();
                    }                    
                }
                else
                {                
                    //update checked and enable mode 2
                    for (int i = 0; i < IsAutoModeAudioChecked.Count(); i++)
                    {
                        IsAutoModeAudioChecked[i] = (number == i);
                    }
                    AutoModeAudio = (eIpAudioMode)(number + 1);
                    AutoPayloadType = defaultPayloadTypeAudio.ToString();
                }
            }
        }

        private void ExecuteCmdAutoModeEnable(object modeIsChecked)
        {
            //regular gui response
            AutoModeEnable = !(bool)modeIsChecked;
        }

        private void ExecuteCmdAutoPayloadTypeEnable(object payloadTypeIsChecked)
        {
            //regular gui response
            AutoPayloadTypeEnable = !(bool)payloadTypeIsChecked;
        }

        /// <summary>
        /// Prompts again for the bulk payload type, starting from the current AutoPayloadType
        /// parsed as a 16-bit number. The fallback default follows the selected mode: 2110 video
        /// modes, audio modes 1 to 4 and ancillary each have their own, and anything else keeps
        /// defaultPayloadType20226. The new value is stored only when GetNewPayload returns text
        /// that differs from the current value.
        /// </summary>
        private void ExecuteCmdAutoPayloadType(object payloadTypeInfo)
        {
            //set values for current address
            string tempField = "";
            string tempString = "Payload";
            string checkedString = "";
            tempField = AutoPayloadType.ToString();
            int tempDefaultPayloadType = defaultPayloadType20226;
            bool reset = false;

            //set default payload choice
            if(IsCheckedVideo && (AutoModeVideo == eIpVideoMode.Auto2110 || AutoModeVideo == eIpVideoMode.N2110))
            {
                tempDefaultPayloadType = defaultPayloadType2110;
            }
            else if(IsCheckedAudio && (AutoModeAudio == eIpAudioMode.Mode1 || AutoModeAudio == eIpAudioMode.Mode2 || AutoModeAudio == eIpAudioMode.Mode3 || AutoModeAudio == eIpAudioMode.Mode4))
            {
                tempDefaultPayloadType = defaultPayloadTypeAudio;
            }
            else if(IsCheckedAncillary)
            {
                tempDefaultPayloadType = defaultPayloadTypeAnc;
            }

            //set new values for current address
            checkedString = GetNewPayload(tempString, Convert.ToInt16(tempField), ref reset).ToString();
            if (tempField.CompareTo(checkedString) != 0)
            {
                AutoPayloadType = checkedString;
                // The reset flag is honoured only inside this branch, so it takes effect only when
                // the returned text differs from the current value.
                if (reset) AutoPayloadType = tempDefaultPayloadType.ToString();
            }
        }

        /// <summary>
        /// Same prompt-and-compare flow as the payload type command, for the number of audio
        /// channels. When the reset flag is set it falls back to defaultAudioChannels, which
        /// tempDefaultPayloadType holds here.
        /// </summary>
        private void ExecuteCmdAutoAudioChannel(object audioChannelInfo)
        {
            //set values for current address
            string tempField = "";
            string tempString = "Number of Audio Channels";
            string checkedString = "";
            tempField = AutoAudioChannel.ToString();
            int tempDefaultPayloadType = defaultAudioChannels;
            bool reset = false;

            //set new values for current address
            checkedString = GetNewAudioChannel(tempString, Convert.ToInt16(tempField), ref reset).ToString();
            if (tempField.CompareTo(checkedString) != 0)
            {
                AutoAudioChannel = checkedString;
                if (reset) AutoAudioChannel = tempDefaultPayloadType.ToString();
            }
        }

        /// <summary>
        /// Edits the payload type of one table row. The parameter is an object array: a 1-based row
        /// index into ListOfIPLists[ListNumber], a 1-based row index into VideoIOIPListFiltered,
        /// and a stream-1 flag; stream 2 edits act on each row's Stream2 child. The default used on
        /// reset comes from the row's Mode text for stream 1 and is the 2110-22 default for stream
        /// 2.
        /// </summary>
        private void ExecuteCmdPayloadType(object addressInfo)
        {
            //set values for current address
            Object[] o = (Object[])addressInfo;
            // A count other than three is only logged; the casts below still read the first three
            // items.
            if (o.Length != 3) LogManager.LogDebug("ExecuteCmdPayloadType Invalid Number of Args: " + o.Length);
            string tempField = "";
            string tempString = "Payload Type";
            string tempPayloadType = "";
            int index = (int)o[0];
            int indexFinal = (int)o[1];
            bool isStream1 = (bool)o[2];
            Is16x8Board();
            // Starts from the 2022-6 default, or the audio default in audio view; this value stays
            // in force when a stream-1 Mode matches none of the formats below.
            int tempDefaultPayloadType = defaultPayloadType20226;
            if (IsCheckedAudio) tempDefaultPayloadType = defaultPayloadTypeAudio;

            bool reset = false;

            // Both indexes are 1-based, so callers must pass at least 1. The edit goes ahead only
            // when both rows are non-null.
            if (ListOfIPLists[ListNumber][index - 1] != null)
            {
                if (VideoIOIPListFiltered[indexFinal - 1] != null)
                {
                    if (isStream1 == false)
                    {
                        tempDefaultPayloadType = defaultPayloadType2110_22;
                    }
                    else if (ListOfIPLists[ListNumber][index - 1].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_20) == 0
                        || ListOfIPLists[ListNumber][index - 1].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_4K_2110_20) == 0)
                    {
                        tempDefaultPayloadType = defaultPayloadType2110;
                    }
                    else if (ListOfIPLists[ListNumber][index - 1].Mode.Contains(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_125US)
                        || ListOfIPLists[ListNumber][index - 1].Mode.Contains(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_1MS)
                        || ListOfIPLists[ListNumber][index - 1].Mode.Contains(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US)
                        || ListOfIPLists[ListNumber][index - 1].Mode.Contains(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_1MS))
                    {
                        tempDefaultPayloadType = defaultPayloadTypeAudio;
                    }
                    else if (ListOfIPLists[ListNumber][index - 1].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_40) == 0)
                    {
                        tempDefaultPayloadType = defaultPayloadTypeAnc;
                    }
                    tempField = (isStream1 ? ListOfIPLists[ListNumber][index - 1].PayloadType : ListOfIPLists[ListNumber][index - 1].Stream2.PayloadType);
                    tempPayloadType = GetNewPayload(tempString, Convert.ToInt16(tempField), ref reset).ToString();
                    // Unlike the bulk command, reset is applied before the comparison, so a reset
                    // that yields the current text leaves the row untouched.
                    if (reset) tempPayloadType = tempDefaultPayloadType.ToString();
                    if (tempField.CompareTo(tempPayloadType) != 0)
                    {
                        // Stream-2 edits go to the Stream2 child, so the row's own PayloadType is
                        // left alone.
                        VideoIPControlModel tempVideoIPConfigBulk = isStream1 ? ListOfIPLists[ListNumber][index - 1] : ListOfIPLists[ListNumber][index - 1].Stream2;
                        VideoIPControlModel tempVideoIPConfig = isStream1 ? VideoIOIPListFiltered[indexFinal - 1] : VideoIOIPListFiltered[indexFinal - 1].Stream2;

                        tempVideoIPConfigBulk.PayloadType = tempPayloadType;
                        tempVideoIPConfigBulk.HasUnsavedValue = true;
                        // Slot 10 of IsSaved is the one this handler marks for a payload type
                        // change; the filtered entry below gets the same value and marks.
                        tempVideoIPConfigBulk.IsSaved[10] = STR_Unsaved;

                        tempVideoIPConfig.PayloadType = tempPayloadType;
                        tempVideoIPConfig.HasUnsavedValue = true;
                        tempVideoIPConfig.IsSaved[10] = STR_Unsaved;
                    }
                }
            }
        }

        /// <summary>
        /// Starting local IP prompt for the SFP view. With IsCheckedStaticRoute set, the same
        /// fields hold a destination address and only the prompt label changes. Preview slots are 6
        /// and 9.
        /// </summary>
        private void ExecuteCmdAutoSFPLocalIP(object SFPInfo)
        {
            //regular gui response
            string tempField = (IsCheckedStaticRoute ? "Starting Destination IP Address" : "Starting Local IP Address");
            int Number = 0;

            if (int.TryParse((string)SFPInfo, out Number))
            {
                if (Number == 1)
                {
                    AutoSFPLocalIP = GetNewIP(AutoSFPLocalIP, tempField).ToString();
                    CalculateEndingAddress(6, AutoSFPLocalIP, AutoSFPLocalIPOctet, AutoSFPLocalIPInc);
                }
                else
                {
                    AutoSFPLocalIP2 = GetNewIP(AutoSFPLocalIP2, tempField).ToString();
                    CalculateEndingAddress(9, AutoSFPLocalIP2, AutoSFPLocalIPOctet2, AutoSFPLocalIPInc2);
                }
            }
        }
        /// <summary>
        /// Opens the octet chooser for the SFP local address with field code 2 and _SFPIP 0. The
        /// subnet mask and gateway versions use codes 3 and 4 with _SFPIP 1 and 2, so _SFPIP plays
        /// the part for SFP fields that _isReceiveTransmit plays for stream addresses.
        /// </summary>
        private void ExecuteCmdAutoSFPLocalIPOctet(object SFPInfo)
        {
            //determine which octet is set
            if (int.TryParse((string)SFPInfo, out _currentOctetIndex))
            {
                //tell octetchooser to get new octet
                IsOctetChooserVisible = Visibility.Hidden;
                IsCheckedOctet1 = false;
                IsCheckedOctet2 = false;
                IsCheckedOctet3 = false;
                IsCheckedOctet4 = false;
                SetCurrentOctet(_currentOctetIndex, 2);
                _SFPIP = 0;
                IsOctetChooserVisible = Visibility.Visible;
            }
        }

        /// <summary>
        /// Octet step for the SFP local address; previews 6 and 9.
        /// </summary>
        private void ExecuteCmdAutoSFPLocalIPInc(object SFPInfo)
        {
            int Number = 0;
            if (int.TryParse((string)SFPInfo, out Number))
            {
                if (Number == 1)
                {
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
        /// Subnet mask prompt, labelled as a genmask in static-route mode; previews 7 and 10.
        /// </summary>
        private void ExecuteCmdAutoSFPSubnetMask(object SFPInfo)
        {
            //regular gui response
            string tempField = (IsCheckedStaticRoute ? "Starting Genmask" : "Starting Subnet Mask");
            int Number = 0;

            if (int.TryParse((string)SFPInfo, out Number))
            {
                if (Number == 1)
                {
                    AutoSFPSubnetMask = GetNewIP(AutoSFPSubnetMask, tempField).ToString();
                    CalculateEndingAddress(7, AutoSFPSubnetMask, AutoSFPSubnetMaskOctet, AutoSFPSubnetMaskInc);
                }
                else
                {
                    AutoSFPSubnetMask2 = GetNewIP(AutoSFPSubnetMask2, tempField).ToString();
                    CalculateEndingAddress(10, AutoSFPSubnetMask2, AutoSFPSubnetMaskOctet2, AutoSFPSubnetMaskInc2);
                }
            }
        }
        /// <summary>
        /// Opens the chooser for the SFP subnet mask: field code 3, _SFPIP 1.
        /// </summary>
        private void ExecuteCmdAutoSFPSubnetMaskOctet(object SFPInfo)
        {
            //determine which octet is set
            if (int.TryParse((string)SFPInfo, out _currentOctetIndex))
            {
                //tell octetchooser to get new octet
                IsOctetChooserVisible = Visibility.Hidden;
                IsCheckedOctet1 = false;
                IsCheckedOctet2 = false;
                IsCheckedOctet3 = false;
                IsCheckedOctet4 = false;
                SetCurrentOctet(_currentOctetIndex, 3);
                _SFPIP = 1;
                IsOctetChooserVisible = Visibility.Visible;
            }
        }

        /// <summary>
        /// Octet step for the subnet mask; previews 7 and 10.
        /// </summary>
        private void ExecuteCmdAutoSFPSubnetMaskInc(object SFPInfo)
        {
            int Number = 0;
            if (int.TryParse((string)SFPInfo, out Number))
            {
                if (Number == 1)
                {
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
        /// Gateway prompt, with the same label in both routing modes; previews 8 and 11.
        /// </summary>
        private void ExecuteCmdAutoSFPGateway(object SFPInfo)
        {
            //regular gui response
            string tempField = "Starting Gateway";
            int Number = 0;

            if (int.TryParse((string)SFPInfo, out Number))
            {
                if (Number == 1)
                {
                    AutoSFPGateway = GetNewIP(AutoSFPGateway, tempField).ToString();
                    CalculateEndingAddress(8, AutoSFPGateway, AutoSFPGatewayOctet, AutoSFPGatewayInc);
                }
                else
                {
                    AutoSFPGateway2 = GetNewIP(AutoSFPGateway2, tempField).ToString();
                    CalculateEndingAddress(11, AutoSFPGateway2, AutoSFPGatewayOctet2, AutoSFPGatewayInc2);
                }
            }
        }
        /// <summary>
        /// Opens the chooser for the SFP gateway: field code 4, _SFPIP 2.
        /// </summary>
        private void ExecuteCmdAutoSFPGatewayOctet(object SFPInfo)
        {
            //determine which octet is set
            if (int.TryParse((string)SFPInfo, out _currentOctetIndex))
            {
                //tell octetchooser to get new octet
                IsOctetChooserVisible = Visibility.Hidden;
                IsCheckedOctet1 = false;
                IsCheckedOctet2 = false;
                IsCheckedOctet3 = false;
                IsCheckedOctet4 = false;
                SetCurrentOctet(_currentOctetIndex, 4);
                _SFPIP = 2;
                IsOctetChooserVisible = Visibility.Visible;
            }
        }

        /// <summary>
        /// Octet step for the gateway; previews 8 and 11.
        /// </summary>
        private void ExecuteCmdAutoSFPGatewayInc(object SFPInfo)
        {
            int Number = 0;
            if (int.TryParse((string)SFPInfo, out Number))
            {
                if (Number == 1)
                {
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
        /// Stores the inverse of the bool parameter, like the other enable commands.
        /// </summary>
        private void ExecuteCmdAutoSFPSpeedEnable(object SFPInfo)
        {
            //regular gui response
            AutoSFPSpeedEnable = !(bool)SFPInfo;
        }

        /// <summary>
        /// Applies an SFP speed radio choice. Choices 0, 1 and 2 select 10G, 25G and 100G, and any
        /// other integer selects SFP_SPEED_100GS. Every radio flag is rewritten, so at most the
        /// chosen one stays true, and all previews are then recomputed.
        /// </summary>
        private void ExecuteCmdAutoSFPSpeed(object SFPInfo)
        {
            int Number = 0;
            //regular gui response
            if (int.TryParse((string)SFPInfo, out Number))
            {
                //update checked and enable
                for (int i = 0; i < AutoSFPSpeed.Count(); i++)
                {
                    AutoSFPSpeed[i] = (Number == i);
                }
                if (Number == 0)
                {
                    AutoSFPSpeedActive = MMS_Master.Properties.Resources.SFP_SPEED_10G;
                }
                else if (Number == 1)
                {
                    AutoSFPSpeedActive = MMS_Master.Properties.Resources.SFP_SPEED_25G;
                }
                else if (Number == 2)
                {
                    AutoSFPSpeedActive = MMS_Master.Properties.Resources.SFP_SPEED_100G;
                }
                else
                {
                    AutoSFPSpeedActive = MMS_Master.Properties.Resources.SFP_SPEED_100GS;
                }
                UpdatePreviewBasedOnRange();
            }
        }
        /// <summary>
        /// Same inversion, for the EIP speed enable.
        /// </summary>
        private void ExecuteCmdAutoSFPSpeedEnableEIP(object SFPInfo)
        {
            //regular gui response
            AutoSFPSpeedEnableEIP = !(bool)SFPInfo;
        }

        /// <summary>
        /// EIP copy of the speed command, writing AutoSFPSpeedEIP and AutoSFPSpeedActiveEIP with
        /// the same choice mapping and then refreshing all previews.
        /// </summary>
        private void ExecuteCmdAutoSFPSpeedEIP(object SFPInfo)
        {
            int Number = 0;
            //regular gui response
            if (int.TryParse((string)SFPInfo, out Number))
            {
                //update checked and enable
                for (int i = 0; i < AutoSFPSpeed.Count(); i++)
                {
                    AutoSFPSpeedEIP[i] = (Number == i);
                }
                if (Number == 0)
                {
                    AutoSFPSpeedActiveEIP = MMS_Master.Properties.Resources.SFP_SPEED_10G;
                }
                else if (Number == 1)
                {
                    AutoSFPSpeedActiveEIP = MMS_Master.Properties.Resources.SFP_SPEED_25G;
                }
                else if (Number == 2)
                {
                    AutoSFPSpeedActiveEIP = MMS_Master.Properties.Resources.SFP_SPEED_100G;
                }
                else
                {
                    AutoSFPSpeedActiveEIP = MMS_Master.Properties.Resources.SFP_SPEED_100GS;
                }
                UpdatePreviewBasedOnRange();
            }
        }
    }
}
