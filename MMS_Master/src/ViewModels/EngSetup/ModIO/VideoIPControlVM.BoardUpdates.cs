/*
 * Pushes the operator's pending SFP board, static route and NMOS DHCP settings to the frame, and
 * rebuilds the SFP labels and JPEG XS flags of each board's IP inputs, outputs and static routes.
 * Board settings live in per-board string arrays (SFPSpeed, SFPMode, DHCPMode), each paired with a
 * "Saved" array whose entries equal STR_Unsaved while an edit is pending; the update methods send
 * the flagged entries and then blank every marker. String/enum converters link the resource-string
 * values shown on screen to the enums the device calls take. Subscribe hooks the frame,
 * system-config, static-route, gearbox and DHCP events before calling the base, and Unsubscribe
 * removes them and calls SaveBuffer before the base.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using LogNut;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using Devices;
using Devices.CplParameters;
using SharedEnums;
using System.ComponentModel;
using System.Windows.Threading;

using GearBoxDispItem = Devices.ListGearBox.GearBoxDispItem;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        /// <summary>
        /// Sends pending speed/mode edits for the boards covered by ipList. Item i of the device
        /// list matches slot i + offset of the shared arrays, so with offset 4 item 0 reads and
        /// clears slot 4; the arrays must therefore hold at least offset + ItemList.Count()
        /// entries. The device call takes the local index i, not i + offset. Nothing happens while
        /// disconnected or when ItemList is null.
        /// </summary>
        private void UpdateSFPBoardConfigList(ListIPSFPBoardConfig ipList, int offset)
        {
            if (_isConnected)
            {
                if (ipList.ItemList != null)
                {

                    ListIPSFPBoardConfig csl = ipList;

                    for (int i = 0; i < ipList.ItemList.Count(); i++)
                    {
                        // A pending edit to either speed or mode is enough to resend both values
                        // for that board, since the device call takes them together.
                        if (SFPSpeedSaved[i + offset].CompareTo(STR_Unsaved) == 0 || SFPModeSaved[i + offset].CompareTo(STR_Unsaved) == 0)
                        {
                            csl.SetIPSFPBoardConfigItem(Convert.ToUInt16(i), ConvertSFPSpeedStringToEnum(SFPSpeed[i + offset]),ConvertSFPModeStringToEnum(SFPMode[i + offset]));
                        }
                        // Markers are blanked for every item in range, changed or not, so
                        // afterwards no board in this range reads as unsaved.
                        SFPSpeedSaved[i + offset] = "";
                        SFPModeSaved[i + offset] = "";
                        SFPVideoInputStreamFormatSaved[i + offset] = "";
                        IsSavedMode = "";
                        IsSavedSpeed = "";
                        IsSavedVideoInputStreamFormat = "";
                    }
                }
            }
        }

        /// <summary>
        /// Writes each static route row that has unsaved values into the frame's IPStaticRoutes
        /// list, then clears the saved markers on both the full and the filtered route lists.
        /// </summary>
        private void UpdateStaticRoutesList()
        {
            if (IsConnected)
            {
                if (SystemResources.Frame.ListCollection.IPStaticRoutes.ItemList != null)
                {
                   // The route list must really be a ListIPSFPConfig; the as cast yields null for
                   // any other type.
                   ListIPSFPConfig csl = SystemResources.Frame.ListCollection.IPStaticRoutes as Devices.ListIPSFPConfig;

                    for (int i = 0; i < VideoIOSFPStaticRouteList.Count; i++)
                    {                        
                        if (VideoIOSFPStaticRouteList[i].HasUnsavedValue)
                        {
                            // Each of the six address strings goes through IPAddress.Parse, which
                            // throws on null or on text that is not an IP address; in that case
                            // the row is not cleared and later rows are not sent. The row's
                            // position i becomes the device item index.
                            csl.SetIPSFPConfigItem(Convert.ToUInt16(i), ConvertIPtoUint(System.Net.IPAddress.Parse(VideoIOSFPStaticRouteList[i].IPAddressPrimary)), ConvertIPtoUint(System.Net.IPAddress.Parse(VideoIOSFPStaticRouteList[i].IPAddressSecondary)), ConvertIPtoUint(System.Net.IPAddress.Parse(VideoIOSFPStaticRouteList[i].SubnetMaskPrimary)), ConvertIPtoUint(System.Net.IPAddress.Parse(VideoIOSFPStaticRouteList[i].SubnetMaskSecondary)), ConvertIPtoUint(System.Net.IPAddress.Parse(VideoIOSFPStaticRouteList[i].GatewayPrimary)), ConvertIPtoUint(System.Net.IPAddress.Parse(VideoIOSFPStaticRouteList[i].GatewaySecondary)));
                            VideoIOSFPStaticRouteList[i].ClearIsSaved();
                        }
                    }
                    // The filtered rows are cleared without checking HasUnsavedValue, so their
                    // markers match the full list after the write.
                    for (int i = 0; i < VideoIOSFPStaticRouteListFiltered.Count; i++)
                    {
                        VideoIOSFPStaticRouteListFiltered[i].ClearIsSaved();
                    }
                }
            }
        }

        /// <summary>
        /// Packs the DHCP/static choice of every board into one bitmask, bit i set when board i
        /// uses DHCP. Example: boards 0 and 2 on DHCP and board 1 static give 0b101 = 5.
        /// DHCPModeSaved must be at least as long as DHCPMode.
        /// </summary>
        private void UpdateBoardNMOSMode()
        {
            if (_isConnected)
            {
                bool isUnsaved = false;
                int mode = 0;

                for (int i = 0; i < DHCPMode.Length; i++)
                {
                    if (DHCPModeSaved[i].CompareTo(STR_Unsaved) == 0)
                    {
                        isUnsaved = true;
                    }
                    if (DHCPMode[i].CompareTo(Properties.Resources.NMOS_BOARD_CONFIG_DHCP) == 0)
                    {
                        mode = mode | (1 << i);
                    }
                    DHCPModeSaved[i] = "";
                    IsSavedDHCPMode = "";
                }
                // The whole mask is sent if any single board is pending, so unchanged boards are
                // rewritten with their current values; with nothing pending no call is made, but
                // the markers are still blanked.
                if (isUnsaved)
                {
                    // The target device ID is the sum of the frame, standard-slot and board IDs,
                    // and the value is saved per standard slot.
                    CplClient.CPLProvider.Instance.Command.SetInt32(SharedEnums.E_PID.eNMOSBoardConfig, (E_DID)((uint)E_DID.DID_FRAME + (uint)E_DID.DID_SLOT_STD + (uint)E_SID.SID_BOARD), E_Cpl2SetType.GUI_SAVE_PER_SLOT_STD, mode);
                }
            }
        }

        /// <summary>
        /// Maps a displayed speed string to the board speed enum. Any text not equal to the 25G,
        /// 100G or 100GS resource, including the 10G resource itself, yields SPEED_10G.
        /// </summary>
        private SharedEnums.eIpSfpBoardSpeed ConvertSFPSpeedStringToEnum(string val)
        {
            if (val.CompareTo(Properties.Resources.SFP_SPEED_25G) == 0)
            {
                return SharedEnums.eIpSfpBoardSpeed.SPEED_25G;
            }
            else if (val.CompareTo(Properties.Resources.SFP_SPEED_100G) == 0)
            {
                return SharedEnums.eIpSfpBoardSpeed.SPEED_100G;
            }
            else if (val.CompareTo(Properties.Resources.SFP_SPEED_100GS) == 0)
            {
                return SharedEnums.eIpSfpBoardSpeed.SPEED_100GS;
            }
            else //Default is 10
            {
                return SharedEnums.eIpSfpBoardSpeed.SPEED_10G;
            }
        }

        /// <summary>
        /// Maps a displayed mode string to the stream mode enum. The same enum carries both the
        /// 2_1/4_2 SFP modes (MODE_16_8, MODE_32_16) and the 2110-20/2110-22 stream formats, which
        /// is why one SFPMode array can hold either kind. Unmatched text yields MODE_8_4.
        /// </summary>
        private SharedEnums.eIpSfpStreamMode ConvertSFPModeStringToEnum(string val)
        {
            if (val.CompareTo(Properties.Resources.SFP_MODE_2_1) == 0)
            {
                return SharedEnums.eIpSfpStreamMode.MODE_16_8;
            }
            else if (val.CompareTo(Properties.Resources.SFP_MODE_4_2) == 0)
            {
                return SharedEnums.eIpSfpStreamMode.MODE_32_16;
            }
            else if (val.CompareTo(Properties.Resources.STREAM_FORMAT_2110_20) == 0)
            {
                return SharedEnums.eIpSfpStreamMode.MODE_2110_20;
            }
            else if (val.CompareTo(Properties.Resources.STREAM_FORMAT_2110_22) == 0)
            {
                return SharedEnums.eIpSfpStreamMode.MODE_2110_22;
            }
            else //Default is 8_4
            {
                return SharedEnums.eIpSfpStreamMode.MODE_8_4;
            }
        }

        /// <summary>
        /// Inverse of ConvertSFPSpeedStringToEnum; the four speeds round-trip, and any other enum
        /// value is shown as the 10G string.
        /// </summary>
        private String ConvertSFPSpeedEnumToString(SharedEnums.eIpSfpBoardSpeed val)
        {
            if (val == SharedEnums.eIpSfpBoardSpeed.SPEED_25G)
            {
                return Properties.Resources.SFP_SPEED_25G;
            }
            else if (val == SharedEnums.eIpSfpBoardSpeed.SPEED_100G)
            {
                return Properties.Resources.SFP_SPEED_100G;
            }
            else if (val == SharedEnums.eIpSfpBoardSpeed.SPEED_100GS)
            {
                return Properties.Resources.SFP_SPEED_100GS;
            }
            else //Default is SPEED_10G
            {
                return Properties.Resources.SFP_SPEED_10G;
            }
        }

        /// <summary>
        /// Inverse of ConvertSFPModeStringToEnum; returnVal starts at the 8_4 string, and the
        /// default case sets it again, so any unlisted value is shown as 8_4.
        /// </summary>
        private String ConvertSFPModeEnumToString(SharedEnums.eIpSfpStreamMode val)
        {
            string returnVal = Properties.Resources.SFP_MODE_8_4;
            switch (val)
            {
                case SharedEnums.eIpSfpStreamMode.MODE_16_8:
                    returnVal = Properties.Resources.SFP_MODE_2_1;
                    break;
                case SharedEnums.eIpSfpStreamMode.MODE_32_16:
                    returnVal = Properties.Resources.SFP_MODE_4_2;
                    break;
                case SharedEnums.eIpSfpStreamMode.MODE_2110_20:
                    returnVal = Properties.Resources.STREAM_FORMAT_2110_20;
                    break;
                case SharedEnums.eIpSfpStreamMode.MODE_2110_22:
                    returnVal = Properties.Resources.STREAM_FORMAT_2110_22;
                    break;
                default:
                    returnVal = Properties.Resources.SFP_MODE_8_4;
                    break;
                    
            }
            return returnVal;
        }

        /// <summary>
        /// Hooks all event sources first, then copies the selected board's stored values into the
        /// Active properties the page shows; selectedVideoBoard must be a valid index into SFPMode,
        /// SFPSpeed and DHCPMode. The video input stream format is read from SFPMode, the same
        /// array as the SFP mode.
        /// </summary>
        public override void Subscribe()
        {
            SubscribeToFrameConnection();
            SubscribeSystemConfig();
            SubscribeStaticRoutesList();
            SubscribeToGearboxList();
            
            ActiveSFPMode = SFPMode[selectedVideoBoard];
            ActiveSFPSpeed = SFPSpeed[selectedVideoBoard];
            ActiveDHCPMode = DHCPMode[selectedVideoBoard];
            ActiveVideoInputStreamFormat = SFPMode[selectedVideoBoard];

            // The DHCP handler is attached only when the board config is a DeviceProperty;
            // Unsubscribe repeats the same check so it removes exactly what was added.
            DeviceProperty dhcpBoardConfig = Devices.Frame.Instance.NmosConfig.DHCPBoardConfig as DeviceProperty;
            if (dhcpBoardConfig != null)
            {
                dhcpBoardConfig.PropertyChanged += OnNMosDHCPPropertyChanged;
            }

            UpdateVideoBoardChecked(IOConfigVM.Instance.CurrentVideoBoard);
            base.Subscribe();
        }

        /// <summary>
        /// Mirrors Subscribe: removes the handlers, closes pop-ups, resets and cancels any auto
        /// operation, hides file operations, then stores the buffer with SaveBuffer before handing
        /// over to the base class.
        /// </summary>
        public override void Unsubscribe()
        {
            UnsubscribeSystemConfig();
            UnsubscribeStaticRoutesList();
            UnSubscribeToGearboxList();
            CollapsePopUps();
            ResetAutoButtonsValid();
            ExecuteAutoCancelCmd(null);
            FileOpsVisibility = Visibility.Collapsed;

            UnsubscribeToFrameConnection();

            DeviceProperty dhcpBoardConfig = Devices.Frame.Instance.NmosConfig.DHCPBoardConfig as DeviceProperty;
            if (dhcpBoardConfig != null)
            {
                dhcpBoardConfig.PropertyChanged -= OnNMosDHCPPropertyChanged;
            }

            SaveBuffer();
            // After the first exit from the page firstTimeInMenu stays false.
            if (firstTimeInMenu) firstTimeInMenu = false;

            base.Unsubscribe();
        }

        #region Private Methods

        #region Event Handling
        /// <summary>
        /// The handler is attached only if FrameVideoMode implements INotifyPropertyChanged;
        /// UnsubscribeSystemConfig applies the same test when removing it.
        /// </summary>
        private void SubscribeSystemConfig()
        {
            INotifyPropertyChanged notifyPropertyChanged = SystemResources.Frame.SystemConfig.FrameVideoMode as INotifyPropertyChanged;
            if (notifyPropertyChanged != null) notifyPropertyChanged.PropertyChanged += FrameVideoPropertyChanged;
        }

        private void UnsubscribeSystemConfig()
        {
            INotifyPropertyChanged notifyPropertyChanged = SystemResources.Frame.SystemConfig.FrameVideoMode as INotifyPropertyChanged;
            if (notifyPropertyChanged != null) notifyPropertyChanged.PropertyChanged -= FrameVideoPropertyChanged;
        }
        private void FrameVideoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
        }
        #endregion
        #region GearboxSubscribe / Unsubscribe

        /// <summary>
        /// The delegate is kept in gearboxHandler so that UnSubscribeToGearboxList can remove the
        /// same instance from ListReady.
        /// </summary>
        private void SubscribeToGearboxList()
        {
            //Subscribe to gb list
            gearboxHandler = OnGearboxListReady;
            SystemResources.Frame.ListCollection.GearBoxList.ListReady += gearboxHandler;
            SystemResources.Frame.ListCollection.GearBoxList.Subscribe();

            
        }

        /// <summary>
        /// The handler is removed from ListReady before the field is cleared; removing the only
        /// method from gearboxHandler leaves it null.
        /// </summary>
        private void UnSubscribeToGearboxList()
        {
            SystemResources.Frame.ListCollection.GearBoxList.ListReady -= gearboxHandler;
            gearboxHandler -= OnGearboxListReady;
            SystemResources.Frame.ListCollection.GearBoxList.Unsubscribe();

            
        }

        private void OnGearboxListReady(object sender, EventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() => {
            }));
        }
        #endregion

        #region EvalGBData
        /// <summary>
        /// Returns the gearbox mode for a row index, reverse-searching the input lookup when
        /// activeTab is 0 and the output lookup otherwise. When no entry has that value,
        /// FirstOrDefault returns a default pair whose key is the enum's zero value, so list
        /// position 0 is read. The gearbox ID is used directly as a position in the gearbox list;
        /// an ID past the end logs a debug line and returns mode 0.
        /// </summary>
        private SharedEnums.eGearBoxMode GetGBMode(int index, int activeTab)
        {
            ObservableCollection<GearBoxDispItem> gearboxes = (SystemResources.Frame.ListCollection.GearBoxList.ItemList as ObservableCollection<GearBoxDispItem>);

            if (activeTab == 0)
            {

                SharedEnums.eGearBoxID gbIndex = IOConfigVM.Instance.gearboxLookupDictInput.FirstOrDefault(x => x.Value == index).Key;
                if ((int)gbIndex < gearboxes.Count) return gearboxes[(int)gbIndex].Mode;
                else
                {
                    LogManager.LogDebug("Error in GetGBMode");
                    return 0;
                }
            }
            else
            {
                SharedEnums.eGearBoxID gbIndex = IOConfigVM.Instance.gearboxLookupDictOutput.FirstOrDefault(x => x.Value == index).Key;
                if ((int)gbIndex < gearboxes.Count) return gearboxes[(int)gbIndex].Mode;
                else
                {
                    LogManager.LogDebug("Error in GetGBMode");
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same reverse lookup as GetGBMode but returns the scaler mode; an ID past the end of the
        /// gearbox list logs and returns the enum cast from -1.
        /// </summary>
        private SharedEnums.eScalerModeID GetScalerModeID(int index, int activeTab)
        {
            ObservableCollection<GearBoxDispItem> gearboxes = (SystemResources.Frame.ListCollection.GearBoxList.ItemList as ObservableCollection<GearBoxDispItem>);
            if (activeTab == 0)
            {
                SharedEnums.eGearBoxID gbIndex = IOConfigVM.Instance.gearboxLookupDictInput.FirstOrDefault(x => x.Value == index).Key;
                if ((int)gbIndex < gearboxes.Count) return gearboxes[(int)gbIndex].ScalerMode;
                else
                {
                    LogManager.LogDebug("Error in GetScalerModeID");
                    return (SharedEnums.eScalerModeID)(-1);
                }
            }
            else
            {
                SharedEnums.eGearBoxID gbIndex = IOConfigVM.Instance.gearboxLookupDictOutput.FirstOrDefault(x => x.Value == index).Key;
                if ((int)gbIndex < gearboxes.Count) return gearboxes[(int)gbIndex].ScalerMode;
                else
                {
                    LogManager.LogDebug("Error in GetScalerModeID");
                    return (SharedEnums.eScalerModeID)(-1);
                }
            }
        }


        #endregion EvalGBData      
      
        /// <summary>
        /// Recomputes, for one board, which IP rows support JPEG XS and which SFP labels they show,
        /// in three passes: inputs, outputs, then static-route SFPs. Each pass starts at the
        /// board's entry in its start-index array and covers the per-board count for the 16x8 or
        /// 8x4 layout; indices past the end of a list are skipped. A board index not below
        /// SFPSpeed.Length returns at once.
        /// </summary>
        private void UpdateJPEGXSInputsOutputs(int board, ePhysicalResourceState boardStatus, bool is16x8)
        {
            bool isJPEGXSBoard = boardStatus == ePhysicalResourceState.INSTALLED_JPEGXS;

            if (!(board < SFPSpeed.Length)) return;
            SharedEnums.eIpSfpBoardSpeed boardSpeed = ConvertSFPSpeedStringToEnum(SFPSpeed[board]);
            int count = is16x8 ? numInputsPer16x8Board : numInputsPer8x4Board;
            int startIndex = BoardInputStartIndices[board];
            int inputCount = 1;

            for (int i = startIndex; i < startIndex+count; i++)
            {
                // Inputs never support JPEG XS, whatever the board type; on a JPEG XS board they
                // are only relabelled.
                if (i < ListOfIPLists[(int)IPControlType.IPIN].Count) //Check that this board has this input/output
                {
                    ListOfIPLists[(int)IPControlType.IPIN][i].SupportsJPEGXS = false;
                    if (isJPEGXSBoard)
                    {
                        // Inputs are grouped in eights: inputCount 10 gives inputOffset 9/8+1 = 2
                        // and gbOffset 9%8+1 = 2, so the labels are "2A-2" and "2B-2" with
                        // SFPIndex 1.
                        int inputOffset = ((inputCount - 1) / 8 + 1); //x = 1 -> 8 for each board
                        int gbOffset = ((inputCount - 1) % 8 + 1);

                        string SFPOffset = inputOffset + "A-" + gbOffset;
                        string SFPOffset2 = inputOffset + "B-" + gbOffset;

                        ListOfIPLists[(int)IPControlType.IPIN][i].SFPIndex = inputOffset - 1;
                        ListOfIPLists[(int)IPControlType.IPIN][i].SFPPrimary = SFPOffset;
                        ListOfIPLists[(int)IPControlType.IPIN][i].SFPSecondary = SFPOffset2;

                        // The filtered rows are updated only for the board on screen; i % count is
                        // the row within the board, which matches the filtered list when
                        // startIndex is a multiple of count (startIndex 16, count 16, i 18 gives
                        // row 2).
                        if (board == currentVideoBoard && IsCheckedOutputs && i % count < VideoIOIPListFiltered.Count)
                        {
                            VideoIOIPListFiltered[i % count].SFPIndex = inputOffset - 1;
                            VideoIOIPListFiltered[i % count].SFPPrimary = SFPOffset;
                            VideoIOIPListFiltered[i % count].SFPSecondary= SFPOffset2;    
                        }
                    }
                }
                // Within the input range, the second streams of the IPINSTREAMS2 and IPOUTSTREAMS1
                // lists are always marked as not supporting JPEG XS.
                if (i < ListOfIPLists[(int)IPControlType.IPINSTREAMS2].Count && ListOfIPLists[(int)IPControlType.IPINSTREAMS2][i].Stream2 != null)
                {
                    ListOfIPLists[(int)IPControlType.IPINSTREAMS2][i].Stream2.SupportsJPEGXS = false;
                }
                if (i < ListOfIPLists[(int)IPControlType.IPOUTSTREAMS1].Count && ListOfIPLists[(int)IPControlType.IPOUTSTREAMS1][i].Stream2 != null)
                {
                    ListOfIPLists[(int)IPControlType.IPOUTSTREAMS1][i].Stream2.SupportsJPEGXS = false;
                }
                inputCount++;
            }
            count = is16x8 ? numOutputsPer16x8Board : numOutputsPer8x4Board;
            startIndex = BoardOutputStartIndices[board];
            int outputCount = 1;
            for (int i = startIndex; i < startIndex + count; i++)
            {
                // Only output rows that have a second stream get new labels and a stream-2 JPEG XS
                // flag; the row-level flag further down is set for every output in range.
                if (i < ListOfIPLists[(int)IPControlType.IPOUT].Count && ListOfIPLists[(int)IPControlType.IPOUT][i].Stream2 != null) //Check that this board has this input/output
                {
                    ListOfIPLists[(int)IPControlType.IPOUT][i].Stream2.SupportsJPEGXS = isJPEGXSBoard;
                    if (isJPEGXSBoard)
                    {
                        // Outputs are grouped in fours: outputCount 6 gives outputOffset 5/4+1 = 2
                        // and gbOffset 5%4+1 = 2, so the labels are "2A-2" and "2B-2" with
                        // SFPIndex 1; both the row and its second stream get them.
                        int outputOffset = ((outputCount - 1) / 4 + 1); //x = 1 -> 4 for each board
                        int gbOffset = ((outputCount - 1) % 4 + 1);

                        string SFPOffset = outputOffset + "A-" + gbOffset;
                        string SFPOffset2 = outputOffset + "B-" + gbOffset;
                        ListOfIPLists[(int)IPControlType.IPOUT][i].SFPIndex = outputOffset - 1;
                        ListOfIPLists[(int)IPControlType.IPOUT][i].SFPPrimary = SFPOffset;
                        ListOfIPLists[(int)IPControlType.IPOUT][i].SFPSecondary = SFPOffset2;

                        ListOfIPLists[(int)IPControlType.IPOUT][i].Stream2.SFPIndex = outputOffset - 1;
                        ListOfIPLists[(int)IPControlType.IPOUT][i].Stream2.SFPPrimary = SFPOffset;
                        ListOfIPLists[(int)IPControlType.IPOUT][i].Stream2.SFPSecondary = SFPOffset2;


                        if (board == currentVideoBoard && IsCheckedOutputs && i % count < VideoIOIPListFiltered.Count)
                        {
                            VideoIOIPListFiltered[i % count].SFPIndex = outputOffset-1;
                            VideoIOIPListFiltered[i % count].SFPPrimary = SFPOffset;
                            VideoIOIPListFiltered[i % count].SFPSecondary = SFPOffset2;

                            VideoIOIPListFiltered[i % count].Stream2.SFPIndex = outputOffset - 1;
                            VideoIOIPListFiltered[i % count].Stream2.SFPPrimary = SFPOffset;
                            VideoIOIPListFiltered[i % count].Stream2.SFPSecondary = SFPOffset2;
                        }
                    }
                    else
                    {
                        // On other boards each output has its own SFP pair, so outputCount 6 is
                        // labelled "6A"/"6B" with SFPIndex 5.
                        string SFPOffset = outputCount + "A";
                        string SFPOffset2 = outputCount + "B";
                        ListOfIPLists[(int)IPControlType.IPOUT][i].SFPIndex = outputCount - 1;
                        ListOfIPLists[(int)IPControlType.IPOUT][i].SFPPrimary = SFPOffset;
                        ListOfIPLists[(int)IPControlType.IPOUT][i].SFPSecondary = SFPOffset2;


                        if (board == currentVideoBoard && IsCheckedOutputs && i % count < VideoIOIPListFiltered.Count)
                        {
                            VideoIOIPListFiltered[i % count].SFPIndex = outputCount - 1;
                            VideoIOIPListFiltered[i % count].SFPPrimary = SFPOffset;
                            VideoIOIPListFiltered[i % count].SFPSecondary = SFPOffset2;
                        }
                    }
                }
                if (i < ListOfIPLists[(int)IPControlType.IPOUT].Count)
                {
                    ListOfIPLists[(int)IPControlType.IPOUT][i].SupportsJPEGXS = isJPEGXSBoard;
                    
                }
                if (i < ListOfIPLists[(int)IPControlType.IPOUTSTREAMS2].Count && ListOfIPLists[(int)IPControlType.IPOUTSTREAMS2][i].Stream2 != null)
                {
                    ListOfIPLists[(int)IPControlType.IPOUTSTREAMS2][i].Stream2.SupportsJPEGXS = false;
                }
                if (i < ListOfIPLists[(int)IPControlType.IPSTREAMSRESTRICTED].Count && ListOfIPLists[(int)IPControlType.IPSTREAMSRESTRICTED][i].Stream2 != null)
                {
                    ListOfIPLists[(int)IPControlType.IPSTREAMSRESTRICTED][i].SupportsJPEGXS = false;
                }
                outputCount++;
                // Stream-2 brackets are refreshed for every index in the board's output range,
                // even past the end of the output list.
                UpdateOutputStream2Brackets(i, 1);
            }

            // Both layouts start from BoardSFPStartIndices; only the SFP count differs.
            if (is16x8)
            {
                count = numSFPsPer16x8Board;
                startIndex = BoardSFPStartIndices[board];
            }
            else
            {
                count = numSFPsPer8x4Board;
                startIndex = BoardSFPStartIndices[board];
            }
            // offset counts positions within the board and increases even for skipped indices, so
            // every label stays tied to its position.
            int offset = 0;
            for (int i = startIndex; i < startIndex + count; i++)
            {
                if (i < ListOfIPLists[(int)IPControlType.SFPSTATIC].Count)
                {
                    if (isJPEGXSBoard)
                    {
                        // JPEG XS SFPs are grouped in fours: offset 5 gives inputOffset 5/4+1 = 2
                        // and sfpOffset 5%4+1 = 2, labelled "2A-2"/"2B-2" with SFPIndex 1.
                        int inputOffset = (offset / 4 + 1); //x = 1 -> 4 for each board
                        int sfpOffset = (offset % 4 + 1);

                        ListOfIPLists[(int)IPControlType.SFPSTATIC][i].SupportsJPEGXS = true;

                        ListOfIPLists[(int)IPControlType.SFPSTATIC][i].SFPIndex = inputOffset - 1;
                        ListOfIPLists[(int)IPControlType.SFPSTATIC][i].SFPPrimary = (inputOffset + "A-" + sfpOffset);
                        ListOfIPLists[(int)IPControlType.SFPSTATIC][i].SFPSecondary = (inputOffset + "B-" + sfpOffset);


                    }
                    else
                    {
                        // offset is always below count here, so the modulo leaves it unchanged and
                        // offset 3 is labelled "4A"/"4B" with SFPIndex 3.
                        int inputOffset = (offset % count + 1);
                        ListOfIPLists[(int)IPControlType.SFPSTATIC][i].SupportsJPEGXS = false;

                        ListOfIPLists[(int)IPControlType.SFPSTATIC][i].SFPIndex = inputOffset - 1;
                        ListOfIPLists[(int)IPControlType.SFPSTATIC][i].SFPPrimary = (inputOffset + "A");
                        ListOfIPLists[(int)IPControlType.SFPSTATIC][i].SFPSecondary = (inputOffset + "B");
                    }
                }
                offset++;
            }
        }

        /// <summary>
        /// Walks the gearbox list and refreshes the quad-link brackets of each gearbox found in a
        /// lookup: direction 0 for the input lookup, 1 for the output lookup. The input lookup is
        /// checked first, so an ID present in both is treated as an input, and IDs in neither are
        /// skipped.
        /// </summary>
        private void UpdateAllQuadLinkBrackets()
        {
            ObservableCollection<GearBoxDispItem> gearboxes = (SystemResources.Frame.ListCollection.GearBoxList.ItemList as ObservableCollection<GearBoxDispItem>);

            //Find the direction of the gb
            for (int index = 0; index < gearboxes.Count; index++)
            {
                SharedEnums.eGearBoxID key = gearboxes[index].Id; // Get the index or ID of the GB
                if (IOConfigVM.Instance.gearboxLookupDictInput.ContainsKey(key))
                {
                    int gbIndex = IOConfigVM.Instance.gearboxLookupDictInput[key];
                    // Mode and scaler mode are read at the position equal to the gearbox ID, not
                    // at the loop index, so the list is expected to be ordered by ID.
                    SharedEnums.eGearBoxMode mode = gearboxes[(int)key].Mode;
                    SharedEnums.eScalerModeID scalerMode = gearboxes[(int)key].ScalerMode;
                    //Update Brackets
                    UpdateQuadLinkBrackets(gbIndex, 0, mode, scalerMode);
                } else if (IOConfigVM.Instance.gearboxLookupDictOutput.ContainsKey(key))
                {
                    int gbIndex = IOConfigVM.Instance.gearboxLookupDictOutput[key];
                    SharedEnums.eGearBoxMode mode = gearboxes[(int)key].Mode;
                    SharedEnums.eScalerModeID scalerMode = gearboxes[(int)key].ScalerMode;
                    //Update Brackets
                    UpdateQuadLinkBrackets(gbIndex, 1, mode, scalerMode);
                }
            }


        }


        /// <summary>
        /// Unpacks the frame's DHCP bitmask into the per-board strings, bit i meaning DHCP for
        /// board i. Example: mask 6 (0b110) makes board 0 static and boards 1 and 2 DHCP. The
        /// sender must be a DeviceProperty whose Property converts to an int.
        /// </summary>
        private void OnNMosDHCPPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            int dhcpMask = Convert.ToInt32((sender as DeviceProperty).Property);

            int bitSweep = 0x01;
            for (int i = 0; i < DHCPMode.Length; i++)
            {
              int x = dhcpMask & (bitSweep << i);
                DHCPMode[i] = x >= 1 ? Properties.Resources.NMOS_BOARD_CONFIG_DHCP : Properties.Resources.NMOS_BOARD_CONFIG_STATIC;
                // Only the board on screen refreshes ActiveDHCPMode; the markers are blanked
                // because the values now match what the device reports.
                if (i == currentVideoBoard)
                {
                    ActiveDHCPMode = DHCPMode[i];
                    IsSavedDHCPMode = "";
                }
                DHCPModeSaved[i] = "";
            }
        }

        /// <summary>
        /// Resets the primary and secondary return-code bulbs to NO_RESPONSE in the live lists,
        /// their buffer copies and the filtered list. The static-route list is skipped. The buffer
        /// is indexed with the live list's bounds, so each buffer list must be at least as long as
        /// its live list.
        /// </summary>
        private void ResetBulbs()
        {
            for (int i = 0; i < ListOfIPLists.Count(); i++)
            {
                for (int j = 0; j < ListOfIPLists[i].Count(); j++)
                {
                    if (i != (int)IPControlType.SFPSTATIC)//Skip IPStaticRoutes, doesn't have bulbs/codes to reset
                    {
                        ListOfIPListsBuffer[i][j].ReturnCodePrimary = SharedEnums.eIpReturnStatus.NO_RESPONSE;
                        ListOfIPListsBuffer[i][j].ReturnCodeSecondary = SharedEnums.eIpReturnStatus.NO_RESPONSE;

                        ListOfIPLists[i][j].ReturnCodePrimary = SharedEnums.eIpReturnStatus.NO_RESPONSE;
                        ListOfIPLists[i][j].ReturnCodeSecondary = SharedEnums.eIpReturnStatus.NO_RESPONSE;
                    }
                }
            }
            for (int i = 0; i < VideoIOIPListFiltered.Count; i++)
            {
                VideoIOIPListFiltered[i].ReturnCodePrimary = SharedEnums.eIpReturnStatus.NO_RESPONSE;
                VideoIOIPListFiltered[i].ReturnCodeSecondary = SharedEnums.eIpReturnStatus.NO_RESPONSE;
            }
        }
        #endregion
    }
}
