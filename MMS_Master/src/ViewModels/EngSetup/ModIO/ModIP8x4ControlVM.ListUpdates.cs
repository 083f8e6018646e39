/*
 * Sends edited IP stream, SFP network, SFP board and NMOS DHCP settings from the view model's
 * grids to the connected device, and keeps a parallel buffer copy of those grids. Each update
 * method walks one tab's rows in ListOfIPLists, or the per-board string arrays. It writes only
 * rows whose HasUnsavedValue flag is set or whose saved marker reads "Unsaved", then clears those
 * markers so the next save starts clean. UpdateList can also re-send the same row index in up to
 * two linked tabs. Subscribe attaches the frame connection and the DHCP listener before the base
 * class runs. Unsubscribe collapses the panels, detaches and calls SaveBuffer so edits outlive the
 * page.
 */
namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Net;
    using System.Windows;
    using CplClient;
    using Devices;
    using Devices.CplList;
    using Devices.CplParameters;
    using MMS_Master.Models.EngSetup;
    using MMS_Master.Pages;
    using MMS_Master.Properties;
    using SharedEnums;

    /// <summary>
    /// This class is the viewmodel for ModIP8x4Control
    /// </summary>
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// This will update a list
        /// </summary>
        /// <param name="itemList">Contains farm's parameters</param>
        /// <param name="ipList">list to update</param>
        /// <param name="activeTab">the tab selected</param>
        /// <param name="itemList1">Contains farm's parameters</param>
        /// <param name="ipList1">list to update</param>
        /// <param name="linkedTab1">the first tab being linked</param>
        /// <param name="itemList2">Contains farm's parameters</param>
        /// <param name="ipList2">list to update</param>
        /// <param name="linkedTab2">the second tab being linked</param>
        /// <param name="lengthOfList">the amount of items in the tab</param>
        private void UpdateList(IItemList itemList, ListIPIOConfig ipList, int activeTab, IItemList itemList1, ListIPIOConfig ipList1, int linkedTab1, IItemList itemList2, ListIPIOConfig ipList2, int linkedTab2, int lengthOfList)
        {
            // Nothing is written while disconnected, and the unsaved markers are then left
            // untouched, so the same edits are sent on a later call once connected. Rows are
            // indexed by i up to lengthOfList in the active tab and in both linked tabs, so each
            // of those lists must hold at least lengthOfList rows.
            if (this.IsConnected)
            {
                // Only ipList is checked here; ipList1 and ipList2 are used below without the same
                // check.
                if (ipList.ItemList != null)
                {
                    // ip is a working alias that the linked-tab branches point at ipList1 or
                    // ipList2 for their writes.
                    ListIPIOConfig ip = ipList;
                    for (int i = 0; i < lengthOfList; i++)
                    {
                        // Resetting to ipList each pass is needed because the previous row may
                        // have left ip pointing at a linked list; without it, the active tab's row
                        // would be written into the wrong list.
                        ip = ipList;
                        // Only edited rows are sent, so untouched rows cost no device writes and
                        // keep their markers.
                        if (this.ListOfIPLists[activeTab][i].HasUnsavedValue)
                        {
                            // The current tab is an audio tab
                            if (activeTab == 2 || activeTab == 3)
                            {
                                // Tabs 2 and 3 take their mode through ConvertAudioModeToUint.
                                // IPAddress.Parse throws FormatException on a malformed address
                                // and Convert.ToUInt16 throws OverflowException outside 0–65535.
                                // Either exception leaves earlier rows already sent and this row's
                                // markers uncleared.
                                ip.SetIPIOConfigItem(
                                    Convert.ToUInt16(i),
                                    ConvertAudioModeToUint(this.ListOfIPLists[activeTab][i].Mode),
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].PayloadType),
                                    this.ListOfIPLists[activeTab][i].IsST20227Enabled,
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].SFPIndex),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IPAddressPrimary)),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IPAddressSecondary)),
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].UDPPortPrimary),
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].UDPPortSecondary),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IGMPv3SSMPrimary)),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IGMPv3SSMSecondary)));
                            }
                            else if (activeTab == 4 || activeTab == 5)
                            {
                                // Tabs 4 and 5 ignore the row's Mode and always send the constant
                                // 1 in the mode slot; every other field is taken from the row as
                                // in the other branches.
                                ip.SetIPIOConfigItem(
                                    Convert.ToUInt16(i),
                                    1,
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].PayloadType),
                                    this.ListOfIPLists[activeTab][i].IsST20227Enabled,
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].SFPIndex),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IPAddressPrimary)),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IPAddressSecondary)),
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].UDPPortPrimary),
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].UDPPortSecondary),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IGMPv3SSMPrimary)),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IGMPv3SSMSecondary)));
                            }
                            else
                            {
                                // Any tab other than 2–5 falls here, including 0 and 1, and its
                                // mode goes through ConvertVideoModeToUint.
                                ip.SetIPIOConfigItem(
                                    Convert.ToUInt16(i),
                                    ConvertVideoModeToUint(this.ListOfIPLists[activeTab][i].Mode),
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].PayloadType),
                                    this.ListOfIPLists[activeTab][i].IsST20227Enabled,
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].SFPIndex),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IPAddressPrimary)),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IPAddressSecondary)),
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].UDPPortPrimary),
                                    Convert.ToUInt16(this.ListOfIPLists[activeTab][i].UDPPortSecondary),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IGMPv3SSMPrimary)),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IGMPv3SSMSecondary)));
                            }

                            // Cross talk in linked tabs, by testing and getting errors in linked tabs
                            if (this.ListOfIPLists[activeTab][i].IsSaved[1].CompareTo("Unsaved") == 0 || this.ListOfIPLists[activeTab][i].IsSaved[2].CompareTo("Unsaved") == 0 || this.ListOfIPLists[activeTab][i].IsSaved[3].CompareTo("Unsaved") == 0)
                            {
                                // A row change that also touched a linked tab (IsSaved slots 1–3)
                                // re-sends that tab's row at the same index. The three groups
                                // below are checked separately, and in each one linkedTab1 wins
                                // over linkedTab2. Example: active tab 0 with links 2 and 4 writes
                                // tab 2 to ipList1 here, skips the 4/5 group for linkedTab1,
                                // writes tab 4 to ipList2 there, and sends nothing from the 0/1
                                // group.
                                if (linkedTab1 == 2 || linkedTab1 == 3)
                                {
                                    // The linked list belongs to linkedTab1, so writes go to
                                    // ipList1 rather than the active list.
                                    ip = ipList1;
                                    ip.SetIPIOConfigItem(
                                        Convert.ToUInt16(i),
                                        ConvertAudioModeToUint(this.ListOfIPLists[linkedTab1][i].Mode),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].PayloadType),
                                        this.ListOfIPLists[linkedTab1][i].IsST20227Enabled,
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].SFPIndex),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IPAddressPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IPAddressSecondary)),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].UDPPortPrimary),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].UDPPortSecondary),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IGMPv3SSMPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IGMPv3SSMSecondary)));
                                }
                                else if (linkedTab2 == 2 || linkedTab2 == 3)
                                {
                                    // Reached only when linkedTab1 is not an audio tab; if both
                                    // linked tabs were audio, only linkedTab1 would be sent.
                                    ip = ipList2;
                                    ip.SetIPIOConfigItem(
                                        Convert.ToUInt16(i),
                                        ConvertAudioModeToUint(this.ListOfIPLists[linkedTab2][i].Mode),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].PayloadType),
                                        this.ListOfIPLists[linkedTab2][i].IsST20227Enabled,
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].SFPIndex),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IPAddressPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IPAddressSecondary)),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].UDPPortPrimary),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].UDPPortSecondary),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IGMPv3SSMPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IGMPv3SSMSecondary)));
                                }

                                // This is an independent if, not an else of the audio group, so
                                // one linked tab can be audio and the other the 4/5 kind, and both
                                // get sent.
                                if (linkedTab1 == 4 || linkedTab1 == 5)
                                {
                                    ip = ipList1;
                                    // As in the active-tab case, the mode slot for tabs 4 and 5 is
                                    // the fixed value 1.
                                    ip.SetIPIOConfigItem(
                                        Convert.ToUInt16(i),
                                        1,
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].PayloadType),
                                        this.ListOfIPLists[linkedTab1][i].IsST20227Enabled,
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].SFPIndex),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IPAddressPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IPAddressSecondary)),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].UDPPortPrimary),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].UDPPortSecondary),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IGMPv3SSMPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IGMPv3SSMSecondary)));
                                }
                                else if (linkedTab2 == 4 || linkedTab2 == 5)
                                {
                                    // linkedTab2 is handled here only when linkedTab1 is not also
                                    // 4 or 5.
                                    ip = ipList2;
                                    ip.SetIPIOConfigItem(
                                        Convert.ToUInt16(i),
                                        1,
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].PayloadType),
                                        this.ListOfIPLists[linkedTab2][i].IsST20227Enabled,
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].SFPIndex),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IPAddressPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IPAddressSecondary)),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].UDPPortPrimary),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].UDPPortSecondary),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IGMPv3SSMPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IGMPv3SSMSecondary)));
                                }

                                // The video group (tabs 0 and 1) covers the case where the active
                                // tab is audio or 4/5 and a linked tab is video.
                                if (linkedTab1 == 0 || linkedTab1 == 1)
                                {
                                    ip = ipList1;
                                    ip.SetIPIOConfigItem(
                                        Convert.ToUInt16(i),
                                        ConvertVideoModeToUint(this.ListOfIPLists[linkedTab1][i].Mode),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].PayloadType),
                                        this.ListOfIPLists[linkedTab1][i].IsST20227Enabled,
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].SFPIndex),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IPAddressPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IPAddressSecondary)),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].UDPPortPrimary),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab1][i].UDPPortSecondary),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IGMPv3SSMPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab1][i].IGMPv3SSMSecondary)));
                                }
                                else if (linkedTab2 == 0 || linkedTab2 == 1)
                                {
                                    ip = ipList2;
                                    // The same linkedTab1-first rule holds; a second video link is
                                    // sent only when linkedTab1 is not video.
                                    ip.SetIPIOConfigItem(
                                        Convert.ToUInt16(i),
                                        ConvertVideoModeToUint(this.ListOfIPLists[linkedTab2][i].Mode),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].PayloadType),
                                        this.ListOfIPLists[linkedTab2][i].IsST20227Enabled,
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].SFPIndex),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IPAddressPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IPAddressSecondary)),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].UDPPortPrimary),
                                        Convert.ToUInt16(this.ListOfIPLists[linkedTab2][i].UDPPortSecondary),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IGMPv3SSMPrimary)),
                                        ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[linkedTab2][i].IGMPv3SSMSecondary)));
                                }

                                // Both linked rows are cleared even if neither group matched them,
                                // so their unsaved markers never outlive this save.
                                this.ListOfIPLists[linkedTab1][i].ClearIsSaved();
                                this.ListOfIPLists[linkedTab2][i].ClearIsSaved();
                            }

                            // Clear the boards saved status
                            this.ListOfIPLists[activeTab][i].ClearIsSaved();
                        }
                    }

                    // Clear the boards in the current tab saved status
                    for (int i = 0; i < this.ModIOIPListFiltered.Count; i++)
                    {
                        // The filtered view holds its own row objects whose markers need clearing
                        // too; this runs once after all rows, whether or not any row was sent.
                        this.ModIOIPListFiltered[i].ClearIsSaved();
                    }
                }
            }
        }

        /// <summary>
        /// This will update a list
        /// </summary>
        /// <param name="itemList">Contains farm's parameters</param>
        /// <param name="ipList">list to update</param>
        /// <param name="activeTab">the tab selected</param>
        /// <param name="lengthOfList">the amount of items in the tab</param>
        private void UpdateSFPList(IItemList itemList, ListIPSFPConfig ipList, int activeTab, int lengthOfList)
        {
            // Same pattern as UpdateList for the network settings of the SFP ports, without linked
            // tabs, and with nothing written or cleared while disconnected.
            if (this._isConnected)
            {
                if (ipList.ItemList != null)
                {
                    ListIPSFPConfig ip = ipList;
                    // lengthOfList must not exceed the number of rows in the active tab, since
                    // each index is read from ListOfIPLists[activeTab].
                    for (int i = 0; i < lengthOfList; i++)
                    {
                        // Only edited rows are sent; each write carries both primary and secondary
                        // address, subnet mask and gateway, parsed by IPAddress.Parse, which
                        // throws on malformed text.
                        if (this.ListOfIPLists[activeTab][i].HasUnsavedValue)
                        {
                            // The current tab is an ethernet tab
                                ip.SetIPSFPConfigItem(
                                    Convert.ToUInt16(i),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IPAddressPrimary)),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].IPAddressSecondary)),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].SubnetMaskPrimary)),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].SubnetMaskSecondary)),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].GatewayPrimary)),
                                    ConvertIPtoUint(IPAddress.Parse(this.ListOfIPLists[activeTab][i].GatewaySecondary)));

                            // Clear the current boards data saved status
                            this.ListOfIPLists[activeTab][i].ClearIsSaved();
                        }
                    }

                    // Clear the boards in the current tab saved status
                    for (int i = 0; i < this.ModIOSFPListFiltered.Count; i++)
                    {
                        // The filtered SFP view is cleared after the loop so its rows stop showing
                        // unsaved status.
                        this.ModIOSFPListFiltered[i].ClearIsSaved();
                    }
                }
            }
        }

        /// <summary>
        /// This will update the boards NMOS DHCP State
        /// </summary>
        private void UpdateBoardNMOSMode()
        {
            // Combines the per-board DHCP or static choice into one bitmask and writes it to the
            // farm in a single parameter. Nothing is sent or cleared while disconnected.
            if (this._isConnected)
            {
                // Becomes true if any board is marked "Unsaved"; the mask still includes every
                // board, so one change re-sends all board states.
                bool ToSend = false;
                int CurrentMode = 0;
                for (int i = 0; i < this.DHCPMode.Length; i++)
                {
                    if (this.DHCPModeSaved[i].CompareTo("Unsaved") == 0)
                    {
                        ToSend = true;
                    }

                    // Bit i is set when board i shows the DHCP resource string; any other text,
                    // such as the static string, leaves it 0. Example: DHCP, static, DHCP, static
                    // gives 1 | 4 = 5.
                    if (this.DHCPMode[i].CompareTo(Resources.NMOS_BOARD_CONFIG_DHCP) == 0)
                    {
                        CurrentMode = CurrentMode | (1 << i);
                    }

                    // Markers are cleared for every board on each pass, including boards that were
                    // not marked unsaved.
                    this.DHCPModeSaved[i] = string.Empty;

                    this.IsSavedDHCPMode = string.Empty;
                }

                // Skipping the write when nothing changed avoids a remote write on every save.
                if (ToSend)
                {
                    // Write DHCP parameter
                    CplClient.CPLProvider.Instance.Command.SetInt32(E_PID.PID_NMOS_DHCP_MASK, E_DID.DID_FARM, E_Cpl2SetType.WRITE_REMOTE, CurrentMode);
                }
            }
        }

        /// <summary>
        /// This will update a list
        /// </summary>
        /// <param name="ipList">list to update</param>
        private void UpdateSFPBoardConfigList(ListIPSFPBoardConfig ipList)
        {
            // Sends the speed and stream mode of each board whose speed or mode marker reads
            // "Unsaved", and does nothing while disconnected.
            if (this._isConnected)
            {
                if (ipList.ItemList != null)
                {
                    ListIPSFPBoardConfig ip = ipList;
                    // The loop count comes from the device list, so SFPSpeed, SFPMode and both
                    // saved arrays must hold at least that many entries.
                    for (int i = 0; i < ipList.ItemList.Count(); i++)
                    {
                        // A change to either setting sends both, since the write takes speed and
                        // mode together.
                        if (this.SFPSpeedSaved[i].CompareTo("Unsaved") == 0 || this.SFPModeSaved[i].CompareTo("Unsaved") == 0)
                        {
                            // The strings pass through the converters below, so any text that
                            // matches no resource string falls back to that converter's default.
                            ip.SetIPSFPBoardConfigItem(
                                Convert.ToUInt16(i),
                                this.ConvertSFPSpeedStringToEnum(this.SFPSpeed[i]),
                                this.ConvertSFPModeStringToEnum(this.SFPMode[i]));
                        }

                        // Markers are cleared for every board, sent or not, so a stale "Unsaved"
                        // cannot trigger a later resend.
                        this.SFPSpeedSaved[i] = string.Empty;
                        this.SFPModeSaved[i] = string.Empty;

                        this.IsSavedMode = string.Empty;
                        this.IsSavedSpeed = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// This will convert the string representation of SFP speed to the enumeration form
        /// </summary>
        /// <param name="val">string of the value to be converted</param>
        /// <returns>The enumeration value</returns>
        private eIpSfpBoardSpeed ConvertSFPSpeedStringToEnum(string val)
        {
            // val must not be null, because CompareTo is called on it; CompareTo returns 0 only
            // for equal text.
            if (val.CompareTo(Resources.SFP_SPEED_25G) == 0)
            {
                return eIpSfpBoardSpeed.SFPSPEED25G;
            }
            else
            {
                // Every string other than the 25G resource, including an empty one or the 10G
                // string, maps to the 10G value.
                return eIpSfpBoardSpeed.SFPSPEED10G;
            }
        }

        /// <summary>
        /// This will convert the string representation of SFP mode to the enumeration form
        /// </summary>
        /// <param name="val">string of the value to be converted</param>
        /// <returns>The enumeration value</returns>
        private eIpSfpStreamMode ConvertSFPModeStringToEnum(string val)
        {
            // Matches the 2_1 and 4_2 resource strings in turn; anything else falls through to the
            // last value.
            if (val.CompareTo(Resources.SFP_MODE_2_1) == 0)
            {
                return eIpSfpStreamMode.SFPMODE2_2_1;
            }
            else if (val.CompareTo(Resources.SFP_MODE_4_2) == 0)
            {
                return eIpSfpStreamMode.SFPMODE4_2_2;
            }
            else
            {
                // Default for every unmatched string, including the 8_4 resource string that
                // ConvertSFPModeEnumToString returns for this value.
                return eIpSfpStreamMode.SFPMODE8_2_2;
            }
        }

        /// <summary>
        /// This will convert the enumeration representation of SFP speed to the string form
        /// </summary>
        /// <param name="val">enumeration value to be converted</param>
        /// <returns>The string value</returns>
        private string ConvertSFPSpeedEnumToString(eIpSfpBoardSpeed val)
        {
            if (val == eIpSfpBoardSpeed.SFPSPEED25G)
            {
                return Resources.SFP_SPEED_25G;
            }
            else
            {
                // Any value other than 25G, not just 10G, is shown with the 10G string.
                return Resources.SFP_SPEED_10G;
            }
        }

        /// <summary>
        /// This will convert the enumeration representation of SFP mode to the string form
        /// </summary>
        /// <param name="val">enumeration value to be converted</param>
        /// <returns>The string value</returns>
        private string ConvertSFPModeEnumToString(eIpSfpStreamMode val)
        {
            if (val == eIpSfpStreamMode.SFPMODE2_2_1)
            {
                return Resources.SFP_MODE_2_1;
            }
            else if (val == eIpSfpStreamMode.SFPMODE4_2_2)
            {
                return Resources.SFP_MODE_4_2;
            }
            else
            {
                // Every value other than the first two enum members is shown with the 8_4 string.
                return Resources.SFP_MODE_8_4;
            }
        }

        /// <summary>
        /// Subscribe to FrameConnection events and initialize communications
        /// </summary>
        public override void Subscribe()
        {
            // The frame connection is attached first, and base.Subscribe runs last, so everything
            // this override sets up is in place before the base class runs.
            this.SubscribeToFrameConnection();

            // Setup properties
            this.ActiveSFPMode = this.SFPMode[this.selectedVideoBoard];
            // The active speed and mode shown on the page come from selectedVideoBoard, which must
            // be a valid index into SFPMode and SFPSpeed.
            this.ActiveSFPSpeed = this.SFPSpeed[this.selectedVideoBoard];

            // NMOS DHCP State
            DeviceProperty DHCPBoardConfig = Frame.Instance.NmosConfig.DHCPBoardConfig as DeviceProperty;
            // The 'as' cast yields null when DHCPBoardConfig is not a DeviceProperty, in which
            // case no DHCP listener is attached.
            if (DHCPBoardConfig != null)
            {
                // Each Subscribe call adds the handler again with +=; later property changes
                // refill DHCPMode through OnNMosDHCPPropertyChanged.
                DHCPBoardConfig.PropertyChanged += this.OnNMosDHCPPropertyChanged;
            }

            // Brings the board selection in line with the board currently chosen in IOConfigVM.
            this.UpdateVideoBoardChecked(IOConfigVM.Instance.CurrentVideoBoard);

            base.Subscribe();
        }

        /// <summary>
        /// Unsubscribe from FrameConnection events
        /// </summary>
        public override void Unsubscribe()
        {
            // All choosers and bulk configuration panels are collapsed, while board buttons and IP
            // config are made visible, so the page reopens in its default layout.
            this.IsVideoModeChooserVisible = Visibility.Collapsed;
            this.IsAudioModeChooserVisible = Visibility.Collapsed;
            this.IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
            this.IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;

            this.ResetAutoButtonsValid();

            this.BulkConfigButtonsVisibility = Visibility.Collapsed;
            this.BulkConfigVisibility = Visibility.Collapsed;
            this.BulkConfigFileOpsVisibility = Visibility.Collapsed;
            // The width here goes with the layout restored by these visibility settings.
            this.GridWidth = 1000;
            this.BulkConfigVisibilityOutput = Visibility.Collapsed;
            this.BoardButtonsVisibility = Visibility.Visible;
            this.IPConfigVisibility = Visibility.Visible;
            this.BulkConfigVisibilitySFP = Visibility.Collapsed;
            this.BulkConfigVisibilityInputOutput = Visibility.Collapsed;
            this.BulkConfigVisibilityVideo = Visibility.Collapsed;
            this.BulkConfigVisibilityAudio = Visibility.Collapsed;

            this.IsOctetChooserVisible = Visibility.Collapsed;
            this.FileOpsVisibility = Visibility.Collapsed;

            // The frame connection is detached before SaveBuffer copies the grids into the buffer.
            this.UnsubscribeToFrameConnection();

            // Copies the current grids and SFP board arrays into the buffer so edits made on this
            // page are kept when it is left.
            this.SaveBuffer();

            // After the first exit from the menu, firstTimeInMenu stays false.
            if (this.firstTimeInMenu == true)
            {
                this.firstTimeInMenu = false;
            }

            base.Unsubscribe();
        }

        /// <summary>
        /// Event handler for NMOS DHCP properties
        /// </summary>
        /// <param name="sender">Property that changed</param>
        /// <param name="e">Event arguments</param>
        private void OnNMosDHCPPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property value is read as an integer bitmask with one bit per board, bit i for
            // board i; sender must be a DeviceProperty, or the cast yields null and the Property
            // access throws.
            int DHCP = System.Convert.ToInt32((sender as DeviceProperty).Property);

            // Extract the bit for each video board, LSB to be 'NmosBoardNumber[0]' and MSB to be 'NmosBoardNumber[3]'
            // So shift mask left
            int mask = 1;
            for (int i = 0; i < DHCPMode.Length; i++)
            {
                // k is nonzero exactly when bit i is set. Example: value 5 sets board 0 to DHCP,
                // board 1 to static and board 2 to DHCP.
                int k = DHCP & (mask << i);
                this.DHCPMode[i] = k >= 1 ? Resources.NMOS_BOARD_CONFIG_DHCP : Resources.NMOS_BOARD_CONFIG_STATIC;
                // Only the board shown on the page updates ActiveDHCPMode, so the visible selector
                // follows the device.
                if (i == this.currentVideoBoard)
                {
                    this.ActiveDHCPMode = this.DHCPMode[i];
                    IsSavedDHCPMode = string.Empty;
                }

                // A value that comes from the device is already saved, so every board's marker is
                // cleared; otherwise UpdateBoardNMOSMode would send it back.
                DHCPModeSaved[i] = string.Empty;
            }
        }

        /// <summary>
        /// Reset the status of all controls
        /// </summary>
        private void ResetBulbs()
        {
            // Sets every row's primary and secondary return code to uninitialised in both the live
            // grid and the buffer. The buffer is indexed with the live grid's counts, so it must
            // be at least as large.
            for (int i = 0; i < this.ListOfIPLists.Count(); i++)
            {
                for (int j = 0; j < this.ListOfIPLists[i].Count(); j++)
                {
                    // Tab 6 is skipped in both the live grid and its buffer.
                    if (i != 6)
                    {
                        this.ListOfIPListsBuffer[i][j].ReturnCodePrimary = eIpReturnStatus.IPSTAT_UNINIT;
                        this.ListOfIPListsBuffer[i][j].ReturnCodeSecondary = eIpReturnStatus.IPSTAT_UNINIT;
                        this.ListOfIPLists[i][j].ReturnCodePrimary = eIpReturnStatus.IPSTAT_UNINIT;
                        this.ListOfIPLists[i][j].ReturnCodeSecondary = eIpReturnStatus.IPSTAT_UNINIT;
                    }
                }
            }

            // The filtered view's rows are reset separately so the visible list matches.
            for (int i = 0; i < this.ModIOIPListFiltered.Count; i++)
            {
                this.ModIOIPListFiltered[i].ReturnCodePrimary = eIpReturnStatus.IPSTAT_UNINIT;
                this.ModIOIPListFiltered[i].ReturnCodeSecondary = eIpReturnStatus.IPSTAT_UNINIT;
            }
        }

        /// <summary>
        /// Save values to buffer when changing tabs
        /// </summary>
        private void SaveBuffer()
        {
            // Tabs fall into three groups by index: even tabs other than 6 are outputs, tab 6 is
            // SFP, and odd tabs are inputs. Each group copies only the fields it uses into
            // ListOfIPListsBuffer at the same indices, so the buffer must have at least as many
            // tabs and rows.
            for (int i = 0; i < this.ListOfIPLists.Count(); i++)
            {
                for (int j = 0; j < this.ListOfIPLists[i].Count(); j++)
                {
                    // Output tabs
                    if (i % 2 == 0 && i != 6)
                    {
                        this.ListOfIPListsBuffer[i][j].Mode = this.ListOfIPLists[i][j].Mode;
                        // ModeDisplay passes through FormatAudioModeDisplay before it is stored,
                        // so the buffered text may differ from the live text.
                        this.ListOfIPListsBuffer[i][j].ModeDisplay = FormatAudioModeDisplay(this.ListOfIPLists[i][j].ModeDisplay);
                        this.ListOfIPListsBuffer[i][j].IsST20227Enabled = this.ListOfIPLists[i][j].IsST20227Enabled;
                        this.ListOfIPListsBuffer[i][j].SFPIndex = this.ListOfIPLists[i][j].SFPIndex;
                        this.ListOfIPListsBuffer[i][j].SFPPrimary = this.ListOfIPLists[i][j].SFPPrimary;
                        this.ListOfIPListsBuffer[i][j].SFPSecondary = this.ListOfIPLists[i][j].SFPSecondary;
                        this.ListOfIPListsBuffer[i][j].IPAddressPrimary = this.ListOfIPLists[i][j].IPAddressPrimary;
                        this.ListOfIPListsBuffer[i][j].IPAddressSecondary = this.ListOfIPLists[i][j].IPAddressSecondary;
                        this.ListOfIPListsBuffer[i][j].UDPPortPrimary = this.ListOfIPLists[i][j].UDPPortPrimary;
                        this.ListOfIPListsBuffer[i][j].UDPPortSecondary = this.ListOfIPLists[i][j].UDPPortSecondary;
                        this.ListOfIPListsBuffer[i][j].IGMPv3SSMPrimary = this.ListOfIPLists[i][j].IGMPv3SSMPrimary;
                        this.ListOfIPListsBuffer[i][j].IGMPv3SSMSecondary = this.ListOfIPLists[i][j].IGMPv3SSMSecondary;
                        this.ListOfIPListsBuffer[i][j].PayloadType = this.ListOfIPLists[i][j].PayloadType;
                    }

                    // SFP tab
                    else if (i == 6)
                    {
                        this.ListOfIPListsBuffer[i][j].IPAddressPrimary = this.ListOfIPLists[i][j].IPAddressPrimary;
                        this.ListOfIPListsBuffer[i][j].IPAddressSecondary = this.ListOfIPLists[i][j].IPAddressSecondary;
                        this.ListOfIPListsBuffer[i][j].SubnetMaskPrimary = this.ListOfIPLists[i][j].SubnetMaskPrimary;
                        this.ListOfIPListsBuffer[i][j].SubnetMaskSecondary = this.ListOfIPLists[i][j].SubnetMaskSecondary;
                        this.ListOfIPListsBuffer[i][j].GatewayPrimary = this.ListOfIPLists[i][j].GatewayPrimary;
                        this.ListOfIPListsBuffer[i][j].GatewaySecondary = this.ListOfIPLists[i][j].GatewaySecondary;
                    }

                    // Input tabs
                    else
                    {
                        this.ListOfIPListsBuffer[i][j].Mode = this.ListOfIPLists[i][j].Mode;
                        this.ListOfIPListsBuffer[i][j].ModeDisplay = FormatAudioModeDisplay(this.ListOfIPLists[i][j].ModeDisplay);
                        this.ListOfIPListsBuffer[i][j].IsST20227Enabled = this.ListOfIPLists[i][j].IsST20227Enabled;
                        this.ListOfIPListsBuffer[i][j].SFPIndex = this.ListOfIPLists[i][j].SFPIndex;
                        this.ListOfIPListsBuffer[i][j].SFPPrimary = this.ListOfIPLists[i][j].SFPPrimary;
                        this.ListOfIPListsBuffer[i][j].SFPSecondary = this.ListOfIPLists[i][j].SFPSecondary;
                        this.ListOfIPListsBuffer[i][j].IPAddressPrimary = this.ListOfIPLists[i][j].IPAddressPrimary;
                        this.ListOfIPListsBuffer[i][j].IPAddressSecondary = this.ListOfIPLists[i][j].IPAddressSecondary;
                        this.ListOfIPListsBuffer[i][j].UDPPortPrimary = this.ListOfIPLists[i][j].UDPPortPrimary;
                        this.ListOfIPListsBuffer[i][j].UDPPortSecondary = this.ListOfIPLists[i][j].UDPPortSecondary;
                        this.ListOfIPListsBuffer[i][j].PayloadType = this.ListOfIPLists[i][j].PayloadType;
                    }

                    // The unsaved flag and each IsSaved slot are copied too, so pending edits are
                    // still marked after the tab is rebuilt from the buffer.
                    this.ListOfIPListsBuffer[i][j].HasUnsavedValue = this.ListOfIPLists[i][j].HasUnsavedValue;

                    for (int k = 0; k < this.ListOfIPLists[i][j].IsSaved.Count(); k++)
                    {
                        this.ListOfIPListsBuffer[i][j].IsSaved[k] = this.ListOfIPLists[i][j].IsSaved[k];
                    }

                    // buffersLoaded is reset inside the row loop, so all its entries are false
                    // after the copy; if every tab is empty, this loop never runs and the flags
                    // keep their values.
                    for (int k = 0; k < this.buffersLoaded.Count(); k++)
                    {
                        this.buffersLoaded[k] = false;
                    }
                }
            }

            // SFP board data buffer save
            for (int i = 0; i < this.SFPSpeedBuffer.Length; i++)
            {
                this.SFPSpeedBuffer[i] = this.SFPSpeed[i];
                this.SFPModeBuffer[i] = this.SFPMode[i];
                // The saved markers are buffered alongside the values, so a board still marked
                // "Unsaved" keeps that status when the buffer is read back.
                this.SFPSpeedSavedBuffer[i] = this.SFPSpeedSaved[i];
                this.SFPModeSavedBuffer[i] = this.SFPModeSaved[i];
            }
        }
    }
}
