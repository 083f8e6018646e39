/*
 * Keeps the Mod IP 8x4 view model in step with configuration read back from the device and asks
 * the user to confirm apply, restore, default and board-reset actions. RefreshItem, RefreshSFPItem
 * and RefreshSFPList copy device values into the rows of ListOfIPLists, one list per tab. The
 * IsSaved markers on each row decide whether a field takes the device value or keeps a recent
 * local edit. RefreshSFPBoardConfigList fills the per-board mode, speed and DHCP arrays and then
 * picks the active values for the selected board. CheckTICO4K211020Brackets sets bracket
 * visibility and enabled state for blocks of four rows, based on the video modes in tabs 0 and 1.
 * So the video tabs must be refreshed before the audio and ancillary tabs that read them.
 */
namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Net;
    using System.Windows;
    using System.Windows.Forms;

    using LogNut;

    using MMS_Master.CustomControls;
    using MMS_Master.Localization;
    using MMS_Master.Models.EngSetup;
    using MMS_Master.Pages;
    using MMS_Master.Pages.EngSetup.ModIO;
    using MMS_Master.Properties;

    using SharedEnums;

    #endregion

    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        #region Methods

        /// <summary>
        /// Copies local IP, subnet mask and gateway for SFP rows 0 to total-1 from the device list
        /// into ListOfIPLists[activeTab]. Unlike RefreshSFPItem, it ignores the IsSaved markers, so
        /// any pending edit on those rows is overwritten. Each updated row's saved markers are then
        /// cleared.
        /// </summary>
        private void RefreshSFPList(Devices.IItemList itemList, Devices.ListIPSFPConfig ipList, int activeTab, int total)
        {
            try
            {
                // A null ipList means nothing was read, so the rows keep their current values.
                if (ipList == null)
                    return;

                // Reads the rows through itemList, while ipList is only checked for null. If the
                // cast yields null, the Count access below throws and the catch logs it.
                var itemListTemp = itemList.ItemList as ObservableCollection<Devices.ListIPSFPConfig.IPSFPConfigDispItem>;

                if (ipList.ItemList != null && itemListTemp.Count > 0)
                {
                    for (int index = 0; index < total; index++)
                    {
                        // A row is written only if it exists on both sides. With total 8, a device
                        // list of 6 and a tab list of 8, only rows 0 to 5 change.
                        if (index < itemListTemp.Count && index < this.ListOfIPLists[activeTab].Count)
                        {
                            // ConvertUintToIPAddress turns the device's packed 32-bit value into
                            // an address, and ToString gives the dotted text shown in the row.
                            this.ListOfIPLists[activeTab][index].IPAddressPrimary = ConvertUintToIPAddress(itemListTemp[index].LocalIP_Pri).ToString();
                            this.ListOfIPLists[activeTab][index].IPAddressSecondary = ConvertUintToIPAddress(itemListTemp[index].LocalIP_Sec).ToString();
                            this.ListOfIPLists[activeTab][index].SubnetMaskPrimary = ConvertUintToIPAddress(itemListTemp[index].SubnetMask_Pri).ToString();
                            this.ListOfIPLists[activeTab][index].SubnetMaskSecondary = ConvertUintToIPAddress(itemListTemp[index].SubnetMask_Sec).ToString();
                            this.ListOfIPLists[activeTab][index].GatewayPrimary = ConvertUintToIPAddress(itemListTemp[index].Gateway_Pri).ToString();
                            this.ListOfIPLists[activeTab][index].GatewaySecondary = ConvertUintToIPAddress(itemListTemp[index].Gateway_Sec).ToString();
                            // Clears the row's saved markers so later single-item refreshes may
                            // again overwrite these fields.
                            this.ListOfIPLists[activeTab][index].ClearIsSaved();
                        }
                    }

                    // Every filtered SFP row has its saved markers cleared as well, not only those
                    // refreshed above.
                    for (int index = 0; index < ModIOSFPListFiltered.Count; index++)
                    {
                        this.ModIOSFPListFiltered[index].ClearIsSaved();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("Refresh Video IO Input List FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// For each board in the device list, sets the SFP stream mode and speed text, clears the
        /// matching saved markers and greys out inputs and outputs by mode. It then decodes the
        /// DHCP bit mask and sets the active mode, speed and DHCP values for the chosen board.
        /// SFPMode, SFPSpeed and the saved arrays need at least as many slots as the device list
        /// has boards; otherwise the indexing throws and the catch logs it.
        /// </summary>
        private void RefreshSFPBoardConfigList(Devices.ListIPSFPBoardConfig itemList)
        {
            try
            {
                if (itemList.ItemList == null)
                    return;

                var bCollection = itemList.ItemList as ObservableCollection<Devices.ListIPSFPBoardConfig.IPSFPBoardConfigDispItem>;

                for (int index = 0; index < bCollection.Count; index++)
                {
                    var item = bCollection[index];
                    var speed = item.BoardSpeed;
                    var mode = item.SfpStreamMode;

                    this.SFPMode[index] = ConvertSFPModeEnumToString(mode);
                    this.SFPSpeed[index] = ConvertSFPSpeedEnumToString(speed);
                    this.SFPModeSaved[index] = "";
                    this.SFPSpeedSaved[index] = "";

                    // Runs per board with the raw enum mode, so disabled rows follow the device
                    // and not any pending edit.
                    this.GreyOutInputsOutputs(mode, index);
                }

                // handling for DHCP
                int dhcpBaseValue = 1;
                // The NMOS DHCP board setting is held as a bit mask, with bit n for board n.
                int dhcpModeFromSFP = Convert.ToInt32((Devices.Frame.Instance.NmosConfig.DHCPBoardConfig.Property as Devices.CplParameters.DeviceProperty));

                for (int index = 0; index < this.DHCPMode.Length; index++)
                {
                    // Bit test for board index. For a mask of 5 (binary 101), boards 0 and 2 show
                    // DHCP and board 1 shows static.
                    int mod = dhcpModeFromSFP & (dhcpBaseValue << index);
                    this.DHCPMode[index] = mod >= 1 ? Resources.NMOS_BOARD_CONFIG_DHCP : Resources.NMOS_BOARD_CONFIG_STATIC;

                    // The active DHCP value follows currentVideoBoard, while the active SFP mode
                    // and speed below follow selectedVideoBoard.
                    if (index == this.currentVideoBoard)
                    {
                        this.ActiveDHCPMode = this.DHCPMode[index];
                        this.IsSavedDHCPMode = "";
                    }

                    this.DHCPModeSaved[index] = "";
                }

                // Read after the loop so the arrays already hold the values just received.
                this.ActiveSFPMode = this.SFPMode[this.selectedVideoBoard];
                this.ActiveSFPSpeed = this.SFPSpeed[this.selectedVideoBoard];

                // Clears the saved markers for the active speed and mode, so they show no pending
                // change after a refresh.
                this.IsSavedSpeed = "";
                this.IsSavedMode = "";
            }
            catch (Exception ex)
            {
                LogManager.LogException("Refresh Video IO Input List FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Refreshes one row, input, of the given tab from the device list. Each editable field is
        /// overwritten only when its IsSaved slot is empty: 0 for mode, 1 for ST 2022-7 redundancy,
        /// 4 to 9 for addresses, ports and IGMPv3 sources, and 10 for payload type. SFP labels and
        /// return codes are always updated. Tabs 0 and 1 carry video modes, tabs 2 and 3 audio
        /// modes, and tabs 4 and 5 only bracket state.
        /// </summary>
        private void RefreshItem(Devices.IItemList itemList, Devices.ListIPIOConfig ipList, int activeTab, int input)
        {
            try
            {
                if (ipList == null)
                    return;

                var itemListTemp = itemList.ItemList as ObservableCollection<Devices.ListIPIOConfig.IPIOConfigDispItem>;

                // The row must exist in both the device list and the tab list, so an out-of-range
                // input does nothing.
                if (ipList.ItemList != null && itemListTemp.Count > 0 && input < itemListTemp.Count && this.ListOfIPLists[activeTab].Count > input)
                {
                    // If the Mode needs to be updated
                    if (activeTab == 0 || activeTab == 1)
                    {
                        // We need to make sure we didn't just update this. If we just updated it, don't refresh it from the board yet.
                        if (this.ListOfIPLists[activeTab][input].IsSaved[0].CompareTo("") == 0)
                        {
                            // Update Row 1/Each 4 rows with the new Mode
                            if (input % 4 == 0)
                            {
                                // The first row of each block of four holds the full mode, which
                                // can be a 4K mode spanning the whole block.
                                this.ListOfIPLists[activeTab][input].Mode = ConvertIPVideoModeEnumToStringMode((eIpVideoMode)itemListTemp[input].IpMode);
                                this.ListOfIPLists[activeTab][input].ModeDisplay = this.FormatAudioModeDisplay(this.ListOfIPLists[activeTab][input].Mode);

                                // A 4K mode shows only the top bracket on this row. Rows 1 to 3
                                // get their brackets from CheckTICO4K211020Brackets.
                                if (IsModeTICOOr4K2110(this.ListOfIPLists[activeTab][input].Mode))
                                {
                                    this.ListOfIPLists[activeTab][input].IsTopBracketVisible = true;
                                    this.ListOfIPLists[activeTab][input].IsUpperCenterBracketVisible = false;
                                    this.ListOfIPLists[activeTab][input].IsLowerCenterBracketVisible = false;
                                    this.ListOfIPLists[activeTab][input].IsBottomBracketVisible = false;
                                }
                                else
                                {
                                    this.ListOfIPLists[activeTab][input].IsTopBracketVisible = false;
                                    this.ListOfIPLists[activeTab][input].IsUpperCenterBracketVisible = false;
                                    this.ListOfIPLists[activeTab][input].IsLowerCenterBracketVisible = false;
                                    this.ListOfIPLists[activeTab][input].IsBottomBracketVisible = false;
                                }
                            }
                            // Update Rows 2 - 4/Each 4 Rows, they must match the first row
                            else
                            {
                                // Rows 1 to 3 of a block hold the HD equivalent. A 4K TICO 2022-6
                                // value becomes the HD TICO 2022-6 mode, and 4K 2110-20 becomes ST
                                // 2110-20.
                                var mode = ConvertIPVideoModeEnumToStringMode(GetHDModeFrom4K((eIpVideoMode)itemListTemp[input].IpMode));
                                this.ListOfIPLists[activeTab][input].Mode = mode;

                                // Index of the first row of the block. For input 6 this is 6 - 2 =
                                // 4.
                                int top = input - input % 4;

                                // On tab 1, the second row under a 4K first row is labeled with
                                // the 4K mode plus a 1080p monitor line. This matches
                                // CheckTICO4K211020Brackets, which keeps that row enabled on tab
                                // 1.
                                if (activeTab == 1 && input % 4 == 1 && top < ListOfIPLists[activeTab].Count && IsModeTICOOr4K2110(ListOfIPLists[activeTab][top].Mode))
                                {
                                    this.ListOfIPLists[activeTab][input].ModeDisplay = this.ListOfIPLists[activeTab][top].Mode + "\n1080p Monitor";
                                }
                                else
                                {
                                    this.ListOfIPLists[activeTab][input].ModeDisplay = mode;
                                }

                                // Runs after the mode is set, but it reads the first row of the
                                // block, which must already have been refreshed.
                                this.CheckTICO4K211020Brackets(activeTab, input);
                            }
                        }
                    }
                    else if (activeTab == 2 || activeTab == 3)
                    {
                        // Audio tabs use the audio mode enum on the same IpMode field.
                        if (this.ListOfIPLists[activeTab][input].IsSaved[0].CompareTo("") == 0)
                        {
                            this.ListOfIPLists[activeTab][input].Mode = ConvertIPAudioModeEnumToStringMode((eIpAudioMode)itemListTemp[input].IpMode);
                            this.ListOfIPLists[activeTab][input].ModeDisplay = this.FormatAudioModeDisplay(this.ListOfIPLists[activeTab][input].Mode);
                        }

                        // Brackets are checked even when the mode is kept, because they depend on
                        // the video tab and not on this row's mode.
                        this.CheckTICO4K211020Brackets(activeTab, input);
                    }
                    else if (activeTab == 4 || activeTab == 5)
                    {
                        // Tabs 4 and 5 take no mode from the device; only the bracket and enabled
                        // state are refreshed.
                        this.CheckTICO4K211020Brackets(activeTab, input);
                    }

                    // Slot 10 guards payload type, and slot 1 below guards the ST 2022-7
                    // redundancy flag.
                    if (this.ListOfIPLists[activeTab][input].IsSaved[10].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][input].PayloadType = itemListTemp[input].PayloadType.ToString();
                    }

                    if (this.ListOfIPLists[activeTab][input].IsSaved[1].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][input].IsST20227Enabled = itemListTemp[input].RedundancyEnabled;
                    }

                    // SfpID is reduced modulo 8 to one of eight SFP positions, labeled 1-based
                    // with A for primary and B for secondary. SfpID 10 gives index 2 and labels 3A
                    // and 3B.
                    this.ListOfIPLists[activeTab][input].SFPIndex = itemListTemp[input].SfpID % 8;
                    this.ListOfIPLists[activeTab][input].SFPPrimary = (itemListTemp[input].SfpID % 8 + 1).ToString() + "A";
                    this.ListOfIPLists[activeTab][input].SFPSecondary = (itemListTemp[input].SfpID % 8 + 1).ToString() + "B";

                    // If we haven't changed the IP Address, then update it
                    if (this.ListOfIPLists[activeTab][input].IsSaved[4].CompareTo("") == 0)
                    {
                        // Slots 4 to 9 guard, in order, primary and secondary IP address, UDP port
                        // and IGMPv3 SSM source.
                        this.ListOfIPLists[activeTab][input].IPAddressPrimary = ConvertUintToIPAddress(itemListTemp[input].IpAddress_Pri).ToString();
                    }

                    if (this.ListOfIPLists[activeTab][input].IsSaved[5].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][input].IPAddressSecondary = ConvertUintToIPAddress(itemListTemp[input].IpAddress_Sec).ToString();
                    }

                    if (this.ListOfIPLists[activeTab][input].IsSaved[6].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][input].UDPPortPrimary = itemListTemp[input].IpPort_Pri.ToString();
                    }

                    if (this.ListOfIPLists[activeTab][input].IsSaved[7].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][input].UDPPortSecondary = itemListTemp[input].IpPort_Sec.ToString();
                    }

                    if (this.ListOfIPLists[activeTab][input].IsSaved[8].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][input].IGMPv3SSMPrimary = ConvertUintToIPAddress(itemListTemp[input].Igmpv3_ssm_Pri).ToString();
                    }

                    if (this.ListOfIPLists[activeTab][input].IsSaved[9].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][input].IGMPv3SSMSecondary = ConvertUintToIPAddress(itemListTemp[input].Igmpv3_ssm_Sec).ToString();
                    }

                    // Return codes are status, not user input, so they are always taken from the
                    // device.
                    this.ListOfIPLists[activeTab][input].ReturnCodePrimary = itemListTemp[input].RetCode_Pri;
                    this.ListOfIPLists[activeTab][input].ReturnCodeSecondary = itemListTemp[input].RetCode_Sec;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("Refresh Video IO Input List FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Maps the two 4K modes to their HD counterparts and returns any other mode unchanged. It
        /// is used for rows 1 to 3 of a block so they hold an HD mode.
        /// </summary>
        private eIpVideoMode GetHDModeFrom4K(eIpVideoMode mode)
        {
            if (mode == eIpVideoMode.Video_4K_TICO_2022_6)
            {
                return eIpVideoMode.Video_TICO_2022_6;
            }
            else if (mode == eIpVideoMode.Video_4K_2110_20)
            {
                return eIpVideoMode.Video_ST2110_20;
            }

            return mode;
        }

        /// <summary>
        /// Sets a row's bracket and enabled state from the mode of the first row of its block of
        /// four. Tabs 2 and 4 follow video tab 0, tabs 3 and 5 follow video tab 1, and every other
        /// tab follows its own rows. Rows 1 to 3 of a 4K block are shown as part of that stream and
        /// are disabled, except as noted for tab 1.
        /// </summary>
        private void CheckTICO4K211020Brackets(int activeTab, int input)
        {
            if (activeTab == 2 || activeTab == 4) // Audio and ancillary input tabs
            {
                // Only the top bracket is set for the first row, and its enabled state is left as
                // is.
                if (input % 4 == 0)
                {
                    if (IsModeTICOOr4K2110(this.ListOfIPLists[0][input].Mode))
                    {
                        this.ListOfIPLists[activeTab][input].IsTopBracketVisible = true;
                    }
                    else
                    {
                        this.ListOfIPLists[activeTab][input].IsTopBracketVisible = false;
                    }
                }

                // The first row of the block is read from video tab 0, so tab 0 must already hold
                // current modes.
                if (input % 4 == 1 && input - 1 < ListOfIPLists[0].Count)
                {
                    if (IsModeTICOOr4K2110(this.ListOfIPLists[0][input - 1].Mode))
                    {
                        this.ListOfIPLists[activeTab][input].IsUpperCenterBracketVisible = true;
                        this.ListOfIPLists[activeTab][input].IsEnabled = false;
                    }
                    else
                    {
                        this.ListOfIPLists[activeTab][input].IsUpperCenterBracketVisible = false;
                        this.ListOfIPLists[activeTab][input].IsEnabled = true;
                    }
                }
                else if (input % 4 == 2 && input - 2 < ListOfIPLists[0].Count)
                {
                    if (IsModeTICOOr4K2110(this.ListOfIPLists[0][input - 2].Mode))
                    {
                        this.ListOfIPLists[activeTab][input].IsLowerCenterBracketVisible = true;
                        this.ListOfIPLists[activeTab][input].IsEnabled = false;
                    }
                    else
                    {
                        this.ListOfIPLists[activeTab][input].IsLowerCenterBracketVisible = false;
                        this.ListOfIPLists[activeTab][input].IsEnabled = true;
                    }
                }
                else if (input % 4 == 3 && input - 3 < ListOfIPLists[0].Count)
                {
                    if (IsModeTICOOr4K2110(this.ListOfIPLists[0][input - 3].Mode))
                    {
                        this.ListOfIPLists[activeTab][input].IsBottomBracketVisible = true;
                        this.ListOfIPLists[activeTab][input].IsEnabled = false;
                    }
                    else
                    {
                        this.ListOfIPLists[activeTab][input].IsBottomBracketVisible = false;
                        this.ListOfIPLists[activeTab][input].IsEnabled = true;
                    }
                }
            }
            else if (activeTab == 3 || activeTab == 5)
            {
                if (input % 4 == 0)
                {
                    if (IsModeTICOOr4K2110(this.ListOfIPLists[1][input].Mode))
                    {
                        this.ListOfIPLists[activeTab][input].IsTopBracketVisible = true;
                    }
                    else
                    {
                        this.ListOfIPLists[activeTab][input].IsTopBracketVisible = false;
                    }
                }

                if (input % 4 == 1 && input - 1 < ListOfIPLists[1].Count)
                {
                    if (IsModeTICOOr4K2110(this.ListOfIPLists[1][input - 1].Mode))
                    {
                        this.ListOfIPLists[activeTab][input].IsUpperCenterBracketVisible = true;
                        this.ListOfIPLists[activeTab][input].IsEnabled = false;
                    }
                    else
                    {
                        this.ListOfIPLists[activeTab][input].IsUpperCenterBracketVisible = false;
                        this.ListOfIPLists[activeTab][input].IsEnabled = true;
                    }
                }
                else if (input % 4 == 2 && input - 2 < ListOfIPLists[1].Count)
                {
                    if (IsModeTICOOr4K2110(this.ListOfIPLists[1][input - 2].Mode))
                    {
                        this.ListOfIPLists[activeTab][input].IsLowerCenterBracketVisible = true;
                        this.ListOfIPLists[activeTab][input].IsEnabled = false;
                    }
                    else
                    {
                        this.ListOfIPLists[activeTab][input].IsLowerCenterBracketVisible = false;
                        this.ListOfIPLists[activeTab][input].IsEnabled = true;
                    }
                }
                else if (input % 4 == 3 && input - 3 < ListOfIPLists[1].Count)
                {
                    if (IsModeTICOOr4K2110(this.ListOfIPLists[1][input - 3].Mode))
                    {
                        this.ListOfIPLists[activeTab][input].IsBottomBracketVisible = true;
                        this.ListOfIPLists[activeTab][input].IsEnabled = false;
                    }
                    else
                    {
                        this.ListOfIPLists[activeTab][input].IsBottomBracketVisible = false;
                        this.ListOfIPLists[activeTab][input].IsEnabled = true;
                    }
                }
            }
            else
            {
                // Video tabs 0 and 1 read their own first row. Row 0 needs nothing here, since
                // RefreshItem sets its top bracket.
                if (input % 4 == 1 && input - 1 < ListOfIPLists[activeTab].Count)
                {
                    if (IsModeTICOOr4K2110(this.ListOfIPLists[activeTab][input - 1].Mode))
                    {
                        this.ListOfIPLists[activeTab][input].IsUpperCenterBracketVisible = true;

                        // On tab 1 the second row of a 4K block stays editable, since RefreshItem
                        // labels it as a 1080p monitor.
                        if (activeTab == 1)
                        {
                            this.ListOfIPLists[activeTab][input].IsEnabled = true;
                        }
                        else
                        {
                            this.ListOfIPLists[activeTab][input].IsEnabled = false;
                        }
                    }
                    else
                    {
                        this.ListOfIPLists[activeTab][input].IsUpperCenterBracketVisible = false;
                        this.ListOfIPLists[activeTab][input].IsEnabled = true;
                    }
                }
                else if (input % 4 == 2 && input - 2 < ListOfIPLists[activeTab].Count)
                {
                    if (IsModeTICOOr4K2110(this.ListOfIPLists[activeTab][input - 2].Mode))
                    {
                        this.ListOfIPLists[activeTab][input].IsLowerCenterBracketVisible = true;
                        this.ListOfIPLists[activeTab][input].IsEnabled = false;
                    }
                    else
                    {
                        this.ListOfIPLists[activeTab][input].IsLowerCenterBracketVisible = false;
                        this.ListOfIPLists[activeTab][input].IsEnabled = true;
                    }
                }
                else if (input % 4 == 3 && input - 3 < ListOfIPLists[activeTab].Count)
                {
                    if (IsModeTICOOr4K2110(this.ListOfIPLists[activeTab][input - 3].Mode))
                    {
                        this.ListOfIPLists[activeTab][input].IsBottomBracketVisible = true;
                        this.ListOfIPLists[activeTab][input].IsEnabled = false;
                    }
                    else
                    {
                        this.ListOfIPLists[activeTab][input].IsBottomBracketVisible = false;
                        this.ListOfIPLists[activeTab][input].IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes one SFP row's local IP, subnet mask and gateway, primary and secondary. Each
        /// field is overwritten only when its IsSaved slot is empty. Here slots 0 to 5 stand for
        /// those six fields, unlike the slot meanings used in RefreshItem.
        /// </summary>
        private void RefreshSFPItem(Devices.IItemList itemList, Devices.ListIPSFPConfig ipList, int activeTab, int sfp)
        {
            try
            {
                if (ipList == null)
                    return;

                var itemListTemp = itemList.ItemList as ObservableCollection<Devices.ListIPSFPConfig.IPSFPConfigDispItem>;

                // Same guard as RefreshItem: the row must exist in both the device list and the
                // tab list.
                if (ipList.ItemList != null && itemListTemp.Count > 0 && sfp < itemListTemp.Count && this.ListOfIPLists[activeTab].Count > sfp)
                {
                    if (this.ListOfIPLists[activeTab][sfp].IsSaved[0].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][sfp].IPAddressPrimary = ConvertUintToIPAddress(itemListTemp[sfp].LocalIP_Pri).ToString();
                    }

                    if (this.ListOfIPLists[activeTab][sfp].IsSaved[1].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][sfp].IPAddressSecondary = ConvertUintToIPAddress(itemListTemp[sfp].LocalIP_Sec).ToString();
                    }

                    if (this.ListOfIPLists[activeTab][sfp].IsSaved[2].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][sfp].SubnetMaskPrimary = ConvertUintToIPAddress(itemListTemp[sfp].SubnetMask_Pri).ToString();
                    }

                    if (this.ListOfIPLists[activeTab][sfp].IsSaved[3].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][sfp].SubnetMaskSecondary = ConvertUintToIPAddress(itemListTemp[sfp].SubnetMask_Sec).ToString();
                    }

                    if (this.ListOfIPLists[activeTab][sfp].IsSaved[4].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][sfp].GatewayPrimary = ConvertUintToIPAddress(itemListTemp[sfp].Gateway_Pri).ToString();
                    }

                    if (this.ListOfIPLists[activeTab][sfp].IsSaved[5].CompareTo("") == 0)
                    {
                        this.ListOfIPLists[activeTab][sfp].GatewaySecondary = ConvertUintToIPAddress(itemListTemp[sfp].Gateway_Sec).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("Refresh Video IO Input List FAILED: " + ex.Message, ex);
            }
        }

        // ===================== HELPER FUNCTIONS =====================

        private static string ConvertIPAudioModeEnumToStringMode(eIpAudioMode mode)
        {
            // Maps the four ST 2110-30 audio modes to display text.
            switch (mode)
            {
                case eIpAudioMode.Audio_ST2110_30_48K_L16_125:
                    return Resources.STREAM_FORMAT_2110_30_L16_48K_125US;
                case eIpAudioMode.Audio_ST2110_30_48K_L16_1ms:
                    return Resources.STREAM_FORMAT_2110_30_L16_48K_1MS;
                case eIpAudioMode.Audio_ST2110_30_48K_L24_125:
                    return Resources.STREAM_FORMAT_2110_30_L24_48K_125US;
                case eIpAudioMode.Audio_ST2110_30_48K_L24_1ms:
                    return Resources.STREAM_FORMAT_2110_30_L24_48K_1MS;
                // Any other value shows as L16 48 kHz 125 µs, the same as the first case.
                default:
                    return Resources.STREAM_FORMAT_2110_30_L16_48K_125US;
            }
        }

        /// <summary>
        /// Handles entry on the IP keypad. It records in _ipKeypad.Tag whether the text is
        /// accepted, true or false, and hides the keypad in every case.
        /// </summary>
        private void OnIPAddressEnter(object sender, object Value)
        {
            IP_Numerical_Input ipEntered = sender as IP_Numerical_Input;

            // Assumes sender is an IP_Numerical_Input; any other sender gives null here, and the
            // next access throws.
            string input = ipEntered.Text_Input.Text;

            // If we're not empty or . or 0
            if (!string.IsNullOrEmpty(input) && input != "." && input != "0")
            {
                // PageHelper.IsValidIP decides acceptance for non-empty text; what its second
                // argument allows is set there.
                if (PageHelper.IsValidIP(input, true))
                {
                    _ipKeypad.Tag = true;
                    _ipKeypad.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _ipKeypad.Tag = false;
                    _ipKeypad.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // Empty text, a lone dot or a lone zero is accepted without validation.
                _ipKeypad.Tag = true;
                _ipKeypad.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Builds a confirmation message from the checked type and direction and shows a modal
        /// Yes/No dialog. Returns true only if the dialog's Tag holds DialogResult.Yes.
        /// </summary>
        private bool ConfirmApply()
        {
            bool result = false;

            // Video is the default type when neither audio nor ancillary is checked. Audio takes
            // precedence over ancillary.
            string messageText = "Video";

            if (this.IsCheckedAudio)
            {
                messageText = "Audio";
            }
            else if (this.IsCheckedAncillary)
            {
                messageText = "Ancillary";
            }

            // With audio and inputs checked the text becomes "Audio Inputs".
            if (this.IsCheckedInputs)
            {
                messageText += " Inputs";
            }
            else if (this.IsCheckedOutputs)
            {
                messageText += " Outputs";
            }
            else if (this.IsCheckedSFPs)
            {
                // SFPs replaces the whole text, so the chosen type is dropped.
                messageText = " all modified Inputs, Outputs, and SFPs";
            }

            var title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
            var message = "Apply Settings for " + messageText + "?";
            var dlg = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            dlg.Owner = System.Windows.Application.Current.MainWindow;
            dlg.Topmost = true;
            dlg.MMS_Icon = DialogBoxIcon.Info;
            dlg.ShowDialog();

            // The dialog is expected to store its result in Tag as a Windows Forms DialogResult,
            // and the unboxing cast relies on that.
            if ((DialogResult)dlg.Tag == DialogResult.Yes)
                result = true;

            return result;
        }

        /// <summary>
        /// Same pattern as ConfirmApply. Restore covers all three types together, so only the
        /// direction or SFPs changes the message.
        /// </summary>
        private bool ConfirmRestore()
        {
            bool result = false;

            string messageText = "Video, Audio, and Ancillary ";

            if (this.IsCheckedInputs)
            {
                messageText += "Inputs";
            }
            else if (this.IsCheckedOutputs)
            {
                messageText += "Outputs";
            }
            else if (this.IsCheckedSFPs)
            {
                // SFPs replaces the whole text, as in ConfirmApply.
                messageText = "SFPs";
            }

            var title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
            var message = "Restore Frame Settings for " + messageText + "?";
            var dlg = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            dlg.Owner = System.Windows.Application.Current.MainWindow;
            dlg.Topmost = true;
            dlg.MMS_Icon = DialogBoxIcon.Info;
            dlg.ShowDialog();

            if ((DialogResult)dlg.Tag == DialogResult.Yes)
                result = true;

            return result;
        }

        /// <summary>
        /// Finds the checked board, records it in selectedBoard and isModIO, and asks whether to
        /// reset it. These fields are updated even when the user answers No.
        /// </summary>
        private bool ConfirmResetBoard()
        {
            bool result = false;

            // With no board checked, board 0 stays selected.
            this.selectedBoard = 0;

            // If several boards are checked, the highest index wins.
            for (int i = 0; i < IsVideoBoardChecked.Count; i++)
            {
                if (IsVideoBoardChecked[i])
                    this.selectedBoard = i;
            }

            string board = "Video I/O Board ";
            // Indices from 10 up are Mod I/O boards. Index 12 becomes Mod I/O board index 2, shown
            // as board 3.
            if (this.selectedBoard > 9)
            {
                board = "Mod I/O Board ";
                this.selectedBoard = this.selectedBoard - 10;
                this.isModIO = true;
            }
            else
            {
                this.isModIO = false;
            }

            var title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
            // The board number is shown 1-based.
            var message = "Do you want to reset " + board + (this.selectedBoard + 1) + "?  Warning: Resetting board will interrupt all inputs and outputs on this board!!!";
            var dlg = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            dlg.Owner = System.Windows.Application.Current.MainWindow;
            dlg.Topmost = true;
            dlg.MMS_Icon = DialogBoxIcon.Info;
            dlg.ShowDialog();

            if ((DialogResult)dlg.Tag == DialogResult.Yes)
                result = true;

            return result;
        }

        /// <summary>
        /// Asks whether to restore frame defaults for inputs, outputs or SFPs. Inputs is the
        /// default when neither outputs nor SFPs is checked.
        /// </summary>
        private bool ConfirmDefaults()
        {
            bool result = false;

            string messageText = "Inputs";
            if (this.IsCheckedOutputs)
            {
                messageText = "Outputs";
            }
            else if (this.IsCheckedSFPs)
            {
                messageText = "SFPs";
            }

            var title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
            var message = "Restore Frame Defaults for " + messageText + "?";
            var dlg = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            dlg.Owner = System.Windows.Application.Current.MainWindow;
            dlg.Topmost = true;
            dlg.MMS_Icon = DialogBoxIcon.Info;
            dlg.ShowDialog();

            if ((DialogResult)dlg.Tag == DialogResult.Yes)
                result = true;

            return result;
        }

        /// <summary>
        /// Cancel marks the keypad entry as not accepted, using the same Tag flag that
        /// OnIPAddressEnter sets. The keypad is not hidden here.
        /// </summary>
        private void OnIPKeypadCancel(object sender)
        {
            _ipKeypad.Tag = false;
        }

        #endregion
    }
}
