/*
 * Copies configuration read back from devices into this view model's editable rows: SFP network
 * settings, per-board SFP speed, stream mode and DHCP state, and per-row stream settings for each
 * tab of ListOfIPLists. Most field copies are skipped when the row's IsSaved slot for that field
 * is non-empty, so a pending user edit is not overwritten by the device value. Rows form groups of
 * four, and TICO mode on a group's first row decides which bracket markers show and which of the
 * next three rows stay enabled. Tabs 2 and 4 follow tab 0's modes, and tabs 3 and 5 follow tab
 * 1's. Each refresher catches and logs its own exceptions, so a failure leaves rows partly updated
 * instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Devices;
using LogNut;
using MMS_Master.Models;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using SharedEnums;
using Devices.CplParameters;
using MMS_Master.Properties;
using static Devices.ListIPSFPConfig;
using static Devices.ListIPSFPBoardConfig;
using static Devices.ListIPIOConfig;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    #region Class VideoIPControlVM

    public partial class VideoIPControlVM : IPControlVMBase
    {
        #region Refreshers        

        /// <summary>
        /// Copies up to total SFP rows from the device list, dList[0] onward, into
        /// ListOfIPLists[activeTab] from startIndex onward. It writes every field whatever IsSaved
        /// holds and then clears the markers. Example: startIndex 8 and total 4 fill rows 8 to 11
        /// from dList[0] to dList[3].
        /// </summary>
        private void RefreshSFPList(IItemList itemList, ListIPSFPConfig ipList, int activeTab, int startIndex, int total)
        {
            try
            {
                // Only ipList is null-checked; the values themselves are read from itemList.
                if (ipList == null) return;
                ObservableCollection<IPSFPConfigDispItem> dList = itemList.ItemList as ObservableCollection<IPSFPConfigDispItem>;
                // With an empty device list nothing is written, and the saved markers below are
                // left as they were.
                if (ipList.ItemList != null && dList.Count > 0)
                {
                    for (int i = 0; i < total; i++)
                    {
                        // Rows outside either list are skipped one by one, so a total larger than
                        // the available rows does not stop the loop.
                        if (i < dList.Count && (i + startIndex) < ListOfIPLists[activeTab].Count)
                        {
                            // Each stored uint is turned into an address object and then into its
                            // text form for the bound field.
                            ListOfIPLists[activeTab][i + startIndex].IPAddressPrimary = ConvertUintToIPAddress(dList[i].LocalIP_Pri).ToString();
                            ListOfIPLists[activeTab][i + startIndex].IPAddressSecondary = ConvertUintToIPAddress(dList[i].LocalIP_Sec).ToString();
                            ListOfIPLists[activeTab][i + startIndex].SubnetMaskPrimary = ConvertUintToIPAddress(dList[i].SubnetMask_Pri).ToString();
                            ListOfIPLists[activeTab][i + startIndex].SubnetMaskSecondary = ConvertUintToIPAddress(dList[i].SubnetMask_Sec).ToString();
                            ListOfIPLists[activeTab][i + startIndex].GatewayPrimary = ConvertUintToIPAddress(dList[i].Gateway_Pri).ToString();
                            ListOfIPLists[activeTab][i + startIndex].GatewaySecondary = ConvertUintToIPAddress(dList[i].Gateway_Sec).ToString();
                            // Clearing after the copy marks the row as matching the device again.
                            ListOfIPLists[activeTab][i + startIndex].ClearIsSaved();
                        }
                    }
                    // Markers are cleared on every filtered SFP row, not just on the rows
                    // refreshed above.
                    for (int i = 0; i < VideoIOSFPListFiltered.Count; i++)
                    {
                        VideoIOSFPListFiltered[i].ClearIsSaved();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every refresher in this file logs this same text, so the attached exception is
                // what shows which one failed.
                LogManager.LogException("Refresh Video IO Input List FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Fills the per-board SFP mode and speed text arrays from the device board list and clears
        /// their saved markers. It then decodes the DHCP bitmask into DHCPMode and copies the
        /// selected board's values into the Active fields shown in the view.
        /// </summary>
        private void RefreshSFPBoardConfigList(ListIPSFPBoardConfig itemList)
        {
            try
            {
                // The method ends here with no changes when the board list has no items
                // collection.
                if (itemList.ItemList == null) return;
                ObservableCollection<IPSFPBoardConfigDispItem> dList = (itemList.ItemList as ObservableCollection<IPSFPBoardConfigDispItem>);
                eIpSfpBoardSpeed boardSpeed;
                eIpSfpStreamMode boardStreamMode;

                //Assign sfp modes and sfp speeds
                for (int i = 0; i < dList.Count; i++)
                {
                    IPSFPBoardConfigDispItem tempItem = dList[i];
                    boardSpeed = tempItem.BoardSpeed;
                    boardStreamMode = tempItem.SfpStreamMode;
                    // A list whose length equals num8x4Boards is stored after the num16x8Boards
                    // slots, so the arrays keep one board layout first and the other after it.
                    // Example: with num16x8Boards at 2, dList[0] is stored at index 2.
                    if (dList.Count == num8x4Boards)
                    {
                        SFPMode[i + num16x8Boards] = ConvertSFPModeEnumToString(boardStreamMode);
                        SFPSpeed[i + num16x8Boards] = ConvertSFPSpeedEnumToString(boardSpeed);
                        // An empty saved marker means the board has no pending edit of its mode or
                        // speed.
                        SFPModeSaved[i + num16x8Boards] = "";
                        SFPSpeedSaved[i + num16x8Boards] = "";
                        // The greying calls get the same shifted index as the arrays, so they act
                        // on the same board slot.
                        GreyOutInputsOutputs(boardStreamMode, i + num16x8Boards);                        
                        //grey out sfps for JPEGXS boards
                        GreyOutSFPsJpegXS(boardSpeed, i + num16x8Boards);
                    }
                    else
                    {
                        SFPMode[i] = ConvertSFPModeEnumToString(boardStreamMode);
                        SFPSpeed[i] = ConvertSFPSpeedEnumToString(boardSpeed);
                        SFPModeSaved[i] = "";
                        SFPSpeedSaved[i] = "";
                        GreyOutInputsOutputs(boardStreamMode, i);                        
                        //grey out sfps for JPEGXS boards
                        GreyOutSFPsJpegXS(boardSpeed, i);
                    }
                }

                //Assign DHCP Modes
                Int32 flags = 1;
                // The board DHCP setting is one integer in which bit b is set when board b uses
                // DHCP.
                Int32 tempValue = Convert.ToInt32((Frame.Instance.NmosConfig.DHCPBoardConfig.Property as DeviceProperty));

                for (int b = 0; b < DHCPMode.Length; b++)
                {
                    // Example: tempValue 5 (binary 101) gives board 0 DHCP (5 & 1 = 1), board 1
                    // static (5 & 2 = 0) and board 2 DHCP (5 & 4 = 4).
                    int result = tempValue & (flags << b);
                    DHCPMode[b] = (result >= 1) ? Resources.NMOS_BOARD_CONFIG_DHCP : Resources.NMOS_BOARD_CONFIG_STATIC;
                    // The active DHCP field follows currentVideoBoard, while the active SFP fields
                    // below follow selectedVideoBoard.
                    if (b == currentVideoBoard)
                    {
                        ActiveDHCPMode = DHCPMode[b];
                        IsSavedDHCPMode = "";
                    }
                    DHCPModeSaved[b] = "";
                }
                //update active viewfields of the SFP speed and mode
                ActiveSFPMode = SFPMode[selectedVideoBoard];
                ActiveSFPSpeed = SFPSpeed[selectedVideoBoard];
                IsSavedSpeed = "";
                IsSavedMode = "";
            }
            catch (Exception ex)
            {
                LogManager.LogException("Refresh Video IO Input List FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Refreshes one row, at index input + startIndex of the chosen tab, from dList[input]. Its
        /// mode handling depends on the tab: tab 0 and stream 1 of tab 1 use video modes, stream 2
        /// of tab 1 writes to the row's Stream2 object, tabs 2 and 3 use audio modes, and tabs 4
        /// and 5 only update brackets. It then copies the address, port and redundancy fields of
        /// whichever stream was chosen.
        /// </summary>
        private void RefreshItem(int boardNumber, IItemList itemList, ListIPIOConfig ipList, int activeTab, int input, int startIndex, Boolean isStream1 = true)
        {
            try
            {
                if (ipList == null) return;
                ObservableCollection<IPIOConfigDispItem> dList = itemList.ItemList as ObservableCollection<IPIOConfigDispItem>;
                // The row is skipped unless the device list has an entry at input and the tab has
                // a row at input + startIndex.
                if (ipList.ItemList != null && dList.Count > 0 && input < dList.Count && (ListOfIPLists[activeTab].Count > (input + startIndex)))
                {
                    // IsSaved slot 0 guards the mode, so a pending mode edit also stops the
                    // bracket updates in this branch.
                    if (activeTab == 0 || (activeTab == 1 && isStream1))
                    {
                        if (ListOfIPLists[activeTab][input + startIndex].IsSaved[0].CompareTo("") == 0)
                        {
                            // A group's first row keeps its full mode. Under TICO only the top
                            // bracket shows; otherwise the quad-link brackets come from the
                            // gearbox and scaler mode of that row.
                            if (((input + startIndex) % 4) == 0)
                            {
                                ListOfIPLists[activeTab][input + startIndex].Mode = ConvertIPVideoModeEnumToStringMode((eIpVideoMode)dList[input].IpMode);
                                ListOfIPLists[activeTab][input + startIndex].ModeDisplay = ListOfIPLists[activeTab][input + startIndex].Mode;

                                if (IsModeTICO(ListOfIPLists[activeTab][input + startIndex].Mode))
                                {
                                    ListOfIPLists[activeTab][input + startIndex].IsTopBracketVisible = true;
                                    ListOfIPLists[activeTab][input + startIndex].IsUpperCenterBracketVisible = false;
                                    ListOfIPLists[activeTab][input + startIndex].IsLowerCenterBracketVisible = false;
                                    ListOfIPLists[activeTab][input + startIndex].IsBottomBracketVisible = false;
                                }
                                else
                                {
                                    UpdateQuadLinkBrackets(input + startIndex, activeTab, GetGBMode(input + startIndex, activeTab), GetScalerModeID(input + startIndex, activeTab));
                                }
                            }
                            else
                            {
                                // The other three rows of a group show HD modes. Only the two
                                // TWO_SI 2160p modes are mapped, so a row 5 with TWO_SI_2160p60
                                // shows TWO_SI_1080p60.
                                string modeDisplay = ConvertIPVideoModeEnumToStringMode(GetHDModeFrom4K((eIpVideoMode)dList[input].IpMode));
                                ListOfIPLists[activeTab][input + startIndex].Mode = modeDisplay;

                                // moduloIP is the index of the group's first row; for row 7 it is
                                // 7 - 3 = 4.
                                int moduloIP = (((input + startIndex) - (((input + startIndex) % 4))));
                                // On tab 1, the second row of a TICO group displays the group's
                                // mode with a second line, "1080p Monitor".
                                if ((activeTab == 1) && (((input + startIndex) % 4) == 1) && (input + startIndex - 1 < ListOfIPLists[activeTab].Count) && (IsModeTICO(ListOfIPLists[activeTab][moduloIP].Mode)))
                                 {
                                    ListOfIPLists[activeTab][input + startIndex].ModeDisplay = ListOfIPLists[activeTab][moduloIP].Mode + "\n1080p Monitor";
                                }
                                else
                                {
                                    // On tab 1, a display already set to exactly "1080p Monitor"
                                    // is kept instead of being replaced by the mode text.
                                    if (!((activeTab == 1) && (ListOfIPLists[activeTab][input + startIndex].ModeDisplay == "1080p Monitor")))
                                    {
                                        ListOfIPLists[activeTab][input + startIndex].ModeDisplay = modeDisplay;
                                    }
                                }

                                // Rows 1 to 3 of a group get their brackets and enabled state
                                // here; row 0 was handled in the branch above.
                                CheckTICOBrackets(activeTab, input, startIndex);
                            }
                        }
                    }
                    else if (activeTab == 1 && !isStream1)
                    {
                        if (ListOfIPLists[activeTab][input + startIndex].Stream2 != null)
                        {
                            if (ListOfIPLists[activeTab][input + startIndex].Stream2.IsSaved[0].CompareTo("") == 0)
                            {
                                ListOfIPLists[activeTab][input + startIndex].Stream2.Mode = ConvertIPVideoModeEnumToStringMode((eIpVideoMode)dList[input].IpMode);
                                ListOfIPLists[activeTab][input + startIndex].Stream2.ModeDisplay = ListOfIPLists[activeTab][input + startIndex].Stream2.Mode;
                            }
                        }
                        UpdateOutputStream2Brackets(input + startIndex, activeTab);
                    }
                    else if (activeTab == 2 || activeTab == 3)
                    {
                        // For tabs 2 and 3 the mode text comes from the audio converter, and the
                        // display comes from parsing the text of IpMode as an eIpAudioMode. Text
                        // that is neither a member name nor a number throws, and the catch below
                        // logs it.
                        if (ListOfIPLists[activeTab][input + startIndex].IsSaved[0].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].Mode = ConvertIPAudioModeEnumToStringMode(dList[input].IpMode);
                            eIpAudioMode audiomode = (eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), dList[input].IpMode.ToString());
                            ListOfIPLists[activeTab][input + startIndex].ModeDisplay = FormatAudioModeDisplay(audiomode);
                        }
                        CheckTICOBrackets(activeTab, input, startIndex);
                    }
                    else if (activeTab == 4 || activeTab == 5)
                    {
                        // These tabs only mirror bracket state; their mode fields are not written
                        // by this method.
                        CheckTICOBrackets(activeTab, input, startIndex);
                    }

                    // IsSaved slots used here: 10 payload type, 1 redundancy, 4 and 5 addresses, 6
                    // and 7 UDP ports, 8 and 9 IGMPv3 SSM sources.
                    if (isStream1)
                    {
                        if (ListOfIPLists[activeTab][input + startIndex].IsSaved[10].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].PayloadType = dList[input].PayloadType.ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].IsSaved[1].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsST20227Enabled = dList[input].RedundancyEnabled;
                        }

                        if (ListOfIPLists[activeTab][input + startIndex].IsSaved[4].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].IPAddressPrimary = ConvertUintToIPAddress(dList[input].IpAddress_Pri).ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].IsSaved[5].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].IPAddressSecondary = ConvertUintToIPAddress(dList[input].IpAddress_Sec).ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].IsSaved[6].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].UDPPortPrimary = dList[input].IpPort_Pri.ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].IsSaved[7].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].UDPPortSecondary = dList[input].IpPort_Sec.ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].IsSaved[8].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].IGMPv3SSMPrimary = ConvertUintToIPAddress(dList[input].Igmpv3_ssm_Pri).ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].IsSaved[9].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].IGMPv3SSMSecondary = ConvertUintToIPAddress(dList[input].Igmpv3_ssm_Sec).ToString();
                        }
                        // Return codes have no IsSaved guard, so they always show the latest
                        // device result.
                        ListOfIPLists[activeTab][input + startIndex].ReturnCodePrimary = dList[input].RetCode_Pri;
                        ListOfIPLists[activeTab][input + startIndex].ReturnCodeSecondary = dList[input].RetCode_Sec;
                    }
                    else
                    {
                        // Stream 2 uses the same IsSaved slot layout as stream 1, kept on its own
                        // Stream2 object.
                        if (ListOfIPLists[activeTab][input + startIndex].Stream2.IsSaved[10].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].Stream2.PayloadType = dList[input].PayloadType.ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].Stream2.IsSaved[1].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].Stream2.IsST20227Enabled = dList[input].RedundancyEnabled;
                        }

                        if (ListOfIPLists[activeTab][input + startIndex].Stream2.IsSaved[4].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].Stream2.IPAddressPrimary = ConvertUintToIPAddress(dList[input].IpAddress_Pri).ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].Stream2.IsSaved[5].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].Stream2.IPAddressSecondary = ConvertUintToIPAddress(dList[input].IpAddress_Sec).ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].Stream2.IsSaved[6].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].Stream2.UDPPortPrimary = dList[input].IpPort_Pri.ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].Stream2.IsSaved[7].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].Stream2.UDPPortSecondary = dList[input].IpPort_Sec.ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].Stream2.IsSaved[8].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].Stream2.IGMPv3SSMPrimary = ConvertUintToIPAddress(dList[input].Igmpv3_ssm_Pri).ToString();
                        }
                        if (ListOfIPLists[activeTab][input + startIndex].Stream2.IsSaved[9].CompareTo("") == 0)
                        {
                            ListOfIPLists[activeTab][input + startIndex].Stream2.IGMPv3SSMSecondary = ConvertUintToIPAddress(dList[input].Igmpv3_ssm_Sec).ToString();
                        }
                        ListOfIPLists[activeTab][input + startIndex].Stream2.ReturnCodePrimary = dList[input].RetCode_Pri;
                        ListOfIPLists[activeTab][input + startIndex].Stream2.ReturnCodeSecondary = dList[input].RetCode_Sec;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("Refresh Video IO Input List FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Maps only the two TWO_SI 2160p modes to their 1080p counterparts; every other mode is
        /// returned as it is.
        /// </summary>
        private eIpVideoMode GetHDModeFrom4K(eIpVideoMode mode)
        {
            return mode == eIpVideoMode.TWO_SI_2160p59_94 ? eIpVideoMode.TWO_SI_1080p59_94 : 
                mode == eIpVideoMode.TWO_SI_2160p60 ? eIpVideoMode.TWO_SI_1080p60 : mode;
        }

        /// <summary>
        /// Sets the bracket markers and enabled state of one row from the TICO mode of its group's
        /// first row. Tabs 2 and 4 read the modes from tab 0 and tabs 3 and 5 from tab 1; every
        /// other tab reads its own rows. The method returns before changing anything when the group
        /// is not TICO and the gearbox check below calls for an adjustment.
        /// </summary>
        private void CheckTICOBrackets(int activeTab, int input, int startIndex)
        {
            if (activeTab == 2 || activeTab == 4)
            {
                // The TICO test reads the active tab's first row, while the gearbox and scaler
                // mode are read from tab 0.
                if (!IsModeTICO(ListOfIPLists[activeTab][input + startIndex - (((input + startIndex) % 4))].Mode))
                {
                    bool gbModeAdjustment = false;
                    eGearBoxMode gbMode = GetGBMode(input + startIndex - (((input + startIndex) % 4)), 0);
                    eScalerModeID modeId = GetScalerModeID(input + startIndex - (((input + startIndex) % 4)), 0);
                    if (modeId == eScalerModeID.QUADLINK_SI_HFR_BOARD_1080)
                    {
                        // && binds tighter than ||, so greyout is true for a 1080p frame video
                        // mode with gearbox GEAR_BOX_MODE_4K_SMODE_OFF, or for a quad-link frame
                        // mode with a gearbox that is not 4K. igHideGreyout is true for a
                        // non-quad-link frame mode with a 4K gearbox.
                        bool greyout = MMS_Master.Pages.PageModelBase.is1080pAFrameVideoMode(videoMode) && gbMode == eGearBoxMode.GEAR_BOX_MODE_4K_SMODE_OFF
                            || MMS_Master.Pages.PageModelBase.isQuadLinkFrameVideoMode(videoMode) && !IOConfigVM.Instance.IsGearboxMode4K(gbMode);
                        bool igHideGreyout = (!MMS_Master.Pages.PageModelBase.isQuadLinkFrameVideoMode(videoMode)) && IOConfigVM.Instance.IsGearboxMode4K(gbMode);
                        gbModeAdjustment = greyout || igHideGreyout;
                    }
                    // Leaving here keeps the bracket state set by the gearbox handling instead of
                    // the TICO state below.
                    if (gbModeAdjustment) return;
                }

                // Tab 0 is indexed with this tab's row number without a bounds check, so tab 0
                // must have at least as many rows.
                if (((input + startIndex) % 4) == 0)
                {
                    if (IsModeTICO(ListOfIPLists[0][input + startIndex].Mode))
                    {
                        ListOfIPLists[activeTab][input + startIndex].IsTopBracketVisible = true;
                    }
                    else
                    {
                        ListOfIPLists[activeTab][input + startIndex].IsTopBracketVisible = false;
                    }
                }
                if (((input + startIndex) % 4) == 1)
                {
                    // The bounds check is on tab 0, because that is the list read for the group's
                    // first row.
                    if (input + startIndex - 1 < ListOfIPLists[0].Count)
                    {
                        if (IsModeTICO(ListOfIPLists[0][input + startIndex - 1].Mode))
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsUpperCenterBracketVisible = true;
                            // Rows covered by a TICO group are disabled and become editable again
                            // once the group leaves TICO.
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = false;
                        }
                        else
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsUpperCenterBracketVisible = false;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = true;
                        }
                    }
                }
                else if (((input + startIndex) % 4) == 2)
                {
                    if (input + startIndex - 2 < ListOfIPLists[0].Count)
                    {
                        if (IsModeTICO(ListOfIPLists[0][input + startIndex - 2].Mode))
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsLowerCenterBracketVisible = true;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = false;
                        }
                        else
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsLowerCenterBracketVisible = false;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = true;
                        }
                    }
                }
                else if (((input + startIndex) % 4) == 3)
                {
                    if (input + startIndex - 3 < ListOfIPLists[0].Count)
                    {
                        if (IsModeTICO(ListOfIPLists[0][input + startIndex - 3].Mode))
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsBottomBracketVisible = true;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = false;
                        }
                        else
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsBottomBracketVisible = false;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = true;
                        }
                    }
                }
            }
            else if (activeTab == 3 || activeTab == 5)
            {
                // Same steps as the branch for tabs 2 and 4, but modes, gearbox and scaler come
                // from tab 1.
                if (!IsModeTICO(ListOfIPLists[activeTab][input + startIndex - (((input + startIndex) % 4))].Mode))
                {
                    bool gbModeAdjustment = false;
                    eGearBoxMode gbMode = GetGBMode(input + startIndex - (((input + startIndex) % 4)), 1);
                    eScalerModeID modeId = GetScalerModeID(input + startIndex - (((input + startIndex) % 4)), 1);
                    if (modeId == eScalerModeID.QUADLINK_SI_HFR_BOARD_1080)
                    {
                        bool greyout = MMS_Master.Pages.PageModelBase.is1080pAFrameVideoMode(videoMode) && gbMode == eGearBoxMode.GEAR_BOX_MODE_4K_SMODE_OFF
                            || MMS_Master.Pages.PageModelBase.isQuadLinkFrameVideoMode(videoMode) && !IOConfigVM.Instance.IsGearboxMode4K(gbMode);
                        bool igHideGreyout = (!MMS_Master.Pages.PageModelBase.isQuadLinkFrameVideoMode(videoMode)) && IOConfigVM.Instance.IsGearboxMode4K(gbMode);
                        gbModeAdjustment = greyout || igHideGreyout;
                    }
                    if (gbModeAdjustment) return;
                }

                if (((input + startIndex) % 4) == 0)
                {
                    // Tab 1 is read at this tab's row number, so tab 1 must be at least as long as
                    // tabs 3 and 5.
                    if (IsModeTICO(ListOfIPLists[1][input + startIndex].Mode))
                    {
                        ListOfIPLists[activeTab][input + startIndex].IsTopBracketVisible = true;
                    }
                    else
                    {
                        ListOfIPLists[activeTab][input + startIndex].IsTopBracketVisible = false;
                    }
                }
                if (((input + startIndex) % 4) == 1)
                {
                    if (input + startIndex - 1 < ListOfIPLists[1].Count)
                    {
                        if (IsModeTICO(ListOfIPLists[1][input + startIndex - 1].Mode))
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsUpperCenterBracketVisible = true;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = false;
                        }
                        else
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsUpperCenterBracketVisible = false;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = true;
                        }
                    }
                }
                else if (((input + startIndex) % 4) == 2)
                {
                    if (input + startIndex - 2 < ListOfIPLists[1].Count)
                    {
                        if (IsModeTICO(ListOfIPLists[1][input + startIndex - 2].Mode))
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsLowerCenterBracketVisible = true;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = false;
                        }
                        else
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsLowerCenterBracketVisible = false;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = true;
                        }
                    }
                }
                else if (((input + startIndex) % 4) == 3)
                {
                    if (input + startIndex - 3 < ListOfIPLists[1].Count)
                    {
                        if (IsModeTICO(ListOfIPLists[1][input + startIndex - 3].Mode))
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsBottomBracketVisible = true;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = false;
                        }
                        else
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsBottomBracketVisible = false;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = true;
                        }
                    }
                }
            }
            else
            {
                // For tabs 0 and 1 the gearbox check uses the tab's own scaler settings; any other
                // tab skips it and always reaches the bracket steps.
                if (!IsModeTICO(ListOfIPLists[activeTab][input + startIndex - (((input + startIndex) % 4))].Mode))
                {
                    bool gbModeAdjustment = false;
                    if (activeTab == 1)
                    {
                        eGearBoxMode gbMode = GetGBMode(input + startIndex - (((input + startIndex) % 4)), 1);
                        eScalerModeID modeId = GetScalerModeID(input + startIndex - (((input + startIndex) % 4)), 1);
                        if (modeId == eScalerModeID.QUADLINK_SI_HFR_BOARD_1080)
                        {
                            bool greyout = MMS_Master.Pages.PageModelBase.is1080pAFrameVideoMode(videoMode) && gbMode == eGearBoxMode.GEAR_BOX_MODE_4K_SMODE_OFF
                                || MMS_Master.Pages.PageModelBase.isQuadLinkFrameVideoMode(videoMode) && !IOConfigVM.Instance.IsGearboxMode4K(gbMode);
                            bool igHideGreyout = (!MMS_Master.Pages.PageModelBase.isQuadLinkFrameVideoMode(videoMode)) && IOConfigVM.Instance.IsGearboxMode4K(gbMode);
                            gbModeAdjustment = greyout || igHideGreyout;
                        }
                    }
                    else if (activeTab == 0)
                    {
                        eGearBoxMode gbMode = GetGBMode(input + startIndex - (((input + startIndex) % 4)), 0);
                        eScalerModeID modeId = GetScalerModeID(input + startIndex - (((input + startIndex) % 4)), 0);
                        if (modeId == eScalerModeID.QUADLINK_SI_HFR_BOARD_1080)
                        {
                            bool greyout = MMS_Master.Pages.PageModelBase.is1080pAFrameVideoMode(videoMode) && gbMode == eGearBoxMode.GEAR_BOX_MODE_4K_SMODE_OFF
                                || MMS_Master.Pages.PageModelBase.isQuadLinkFrameVideoMode(videoMode) && !IOConfigVM.Instance.IsGearboxMode4K(gbMode);
                            bool igHideGreyout = (!MMS_Master.Pages.PageModelBase.isQuadLinkFrameVideoMode(videoMode)) && IOConfigVM.Instance.IsGearboxMode4K(gbMode);
                            gbModeAdjustment = greyout || igHideGreyout;
                        }
                    }
                    if (gbModeAdjustment) return;
                }

                // There is no first-row case here, because RefreshItem sets the top bracket for
                // tabs 0 and 1 itself.
                if (((input + startIndex) % 4) == 1)
                {
                    if (input + startIndex - 1 < ListOfIPLists[activeTab].Count)
                    {
                        if (IsModeTICO(ListOfIPLists[activeTab][input + startIndex - 1].Mode))
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsUpperCenterBracketVisible = true;
                            // On tab 1 the second row of a TICO group stays enabled, which matches
                            // the "1080p Monitor" display that RefreshItem gives it; on other tabs
                            // it is disabled.
                            if (activeTab == 1)
                            {
                                ListOfIPLists[activeTab][input + startIndex].IsEnabled = true;
                            }
                            else
                            {
                                ListOfIPLists[activeTab][input + startIndex].IsEnabled = false;
                            }
                        }
                        else
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsUpperCenterBracketVisible = false;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = true;
                        }
                    }
                }
                else if (((input + startIndex) % 4) == 2)
                {
                    if (input + startIndex - 2 < ListOfIPLists[activeTab].Count)
                    {
                        if (IsModeTICO(ListOfIPLists[activeTab][input + startIndex - 2].Mode))
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsLowerCenterBracketVisible = true;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = false;
                        }
                        else
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsLowerCenterBracketVisible = false;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = true;
                        }
                    }
                }
                else if (((input + startIndex) % 4) == 3)
                {
                    if (input + startIndex - 3 < ListOfIPLists[activeTab].Count)
                    {
                        if (IsModeTICO(ListOfIPLists[activeTab][input + startIndex - 3].Mode))
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsBottomBracketVisible = true;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = false;
                        }
                        else
                        {
                            ListOfIPLists[activeTab][input + startIndex].IsBottomBracketVisible = false;
                            ListOfIPLists[activeTab][input + startIndex].IsEnabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies one SFP's addresses, masks and gateways from dList[sfp] into
        /// VideoIOSFPStaticRouteList[sfp]. Each field is copied only if its IsSaved slot, 0 to 5 in
        /// field order, is empty. The same index sfp is used in both lists.
        /// </summary>
        private void RefreshStaticRouteItem(IItemList itemList, int sfp)
        {
            try
            {
                ObservableCollection<IPSFPConfigDispItem> dList = itemList.ItemList as ObservableCollection<IPSFPConfigDispItem>;

                // The row is skipped unless both lists have an entry at sfp; then the board
                // displays are not refreshed either.
                if (dList.Count > 0 && sfp < dList.Count && sfp < VideoIOSFPStaticRouteList.Count)
                {
                    if (VideoIOSFPStaticRouteList[sfp].IsSaved[0].CompareTo("") == 0)
                    {
                        VideoIOSFPStaticRouteList[sfp].IPAddressPrimary = ConvertUintToIPAddress(dList[sfp].LocalIP_Pri).ToString();
                    }
                    if (VideoIOSFPStaticRouteList[sfp].IsSaved[1].CompareTo("") == 0)
                    {
                        VideoIOSFPStaticRouteList[sfp].IPAddressSecondary = ConvertUintToIPAddress(dList[sfp].LocalIP_Sec).ToString();
                    }
                    if (VideoIOSFPStaticRouteList[sfp].IsSaved[2].CompareTo("") == 0)
                    {
                        VideoIOSFPStaticRouteList[sfp].SubnetMaskPrimary = ConvertUintToIPAddress(dList[sfp].SubnetMask_Pri).ToString();
                    }
                    if (VideoIOSFPStaticRouteList[sfp].IsSaved[3].CompareTo("") == 0)
                    {
                        VideoIOSFPStaticRouteList[sfp].SubnetMaskSecondary = ConvertUintToIPAddress(dList[sfp].SubnetMask_Sec).ToString();
                    }
                    if (VideoIOSFPStaticRouteList[sfp].IsSaved[4].CompareTo("") == 0)
                    {
                        VideoIOSFPStaticRouteList[sfp].GatewayPrimary = ConvertUintToIPAddress(dList[sfp].Gateway_Pri).ToString();
                    }
                    if (VideoIOSFPStaticRouteList[sfp].IsSaved[5].CompareTo("") == 0)
                    {
                        VideoIOSFPStaticRouteList[sfp].GatewaySecondary = ConvertUintToIPAddress(dList[sfp].Gateway_Sec).ToString();
                    }

                    // The board list displays are rebuilt only after the row has been updated.
                    UpdateIPBoardListDisplays();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("Refresh Video IO Input List FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Per-field version of RefreshSFPList for one SFP row at sfp + startIndex. Unlike that
        /// method, it keeps pending edits through IsSaved slots 0 to 5 and never clears the
        /// markers.
        /// </summary>
        private void RefreshSFPItem(IItemList itemList, ListIPSFPConfig ipList, int activeTab, int sfp, int startIndex)
        {
            try
            {
                if (ipList == null) return;
                ObservableCollection<IPSFPConfigDispItem> dList = itemList.ItemList as ObservableCollection<IPSFPConfigDispItem>;
                // dList is indexed by sfp alone, and the tab row by sfp + startIndex.
                if (ipList.ItemList != null && dList.Count > 0 && sfp < dList.Count && ListOfIPLists[activeTab].Count > (sfp + startIndex))
                {
                    // On SFP rows, IsSaved slots 0 to 5 cover primary and secondary local IP,
                    // subnet mask and gateway, which is not the slot layout of stream rows.
                    if (ListOfIPLists[activeTab][sfp + startIndex].IsSaved[0].CompareTo("") == 0)
                    {
                        ListOfIPLists[activeTab][sfp + startIndex].IPAddressPrimary = ConvertUintToIPAddress(dList[sfp].LocalIP_Pri).ToString();
                    }
                    if (ListOfIPLists[activeTab][sfp + startIndex].IsSaved[1].CompareTo("") == 0)
                    {
                        ListOfIPLists[activeTab][sfp + startIndex].IPAddressSecondary = ConvertUintToIPAddress(dList[sfp].LocalIP_Sec).ToString();
                    }
                    if (ListOfIPLists[activeTab][sfp + startIndex].IsSaved[2].CompareTo("") == 0)
                    {
                        ListOfIPLists[activeTab][sfp + startIndex].SubnetMaskPrimary = ConvertUintToIPAddress(dList[sfp].SubnetMask_Pri).ToString();
                    }
                    if (ListOfIPLists[activeTab][sfp + startIndex].IsSaved[3].CompareTo("") == 0)
                    {
                        ListOfIPLists[activeTab][sfp + startIndex].SubnetMaskSecondary = ConvertUintToIPAddress(dList[sfp].SubnetMask_Sec).ToString();
                    }
                    if (ListOfIPLists[activeTab][sfp + startIndex].IsSaved[4].CompareTo("") == 0)
                    {
                        ListOfIPLists[activeTab][sfp + startIndex].GatewayPrimary = ConvertUintToIPAddress(dList[sfp].Gateway_Pri).ToString();
                    }
                    if (ListOfIPLists[activeTab][sfp + startIndex].IsSaved[5].CompareTo("") == 0)
                    {
                        ListOfIPLists[activeTab][sfp + startIndex].GatewaySecondary = ConvertUintToIPAddress(dList[sfp].Gateway_Sec).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("Refresh Video IO Input List FAILED: " + ex.Message, ex);
            }
        }
        #endregion

        #region JPEG XS Vars ACH

        /// <summary>
        /// Board numbers at or above BoardStatuses.Length give false instead of throwing; only that
        /// upper bound is checked.
        /// </summary>
        public bool IsJPEGXSBoard(int boardNum)
        {
            return boardNum < BoardStatuses.Length && BoardStatuses[boardNum] == STR_AIP;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Sets each chooser popup's visibility to Collapsed, which also removes it from layout
        /// instead of just hiding it.
        /// </summary>
        private void CollapsePopUps()
        {
            IsVideoModeChooserVisible = Visibility.Collapsed;
            IsStream2VideoModeChooserVisible = Visibility.Collapsed;
            IsAudioModeChooserVisible = Visibility.Collapsed;
            IsBoardSFPSpeedChooserVisible = Visibility.Collapsed;
            IsBoardDHCPModeChooserVisible = Visibility.Collapsed;
            IsBoardSfpStreamModeChooserVisible = Visibility.Collapsed;
            IsBoardSFPSpeed25G100GChooserVisible = Visibility.Collapsed;
            IsBoardVideoInputStreamFormatChooserVisible = Visibility.Collapsed;
        }

        #endregion
    }
    #endregion
}
