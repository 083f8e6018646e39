/*
 * Keeps the 8x4 IP I/O setup page in step with the frame's configuration lists and its board
 * status list, and puts a user's pending edits back after frame data arrives.
 * BoardSubscriptions8x4 stores a ListReady handler in a field for each frame list, attaches it and
 * subscribes the list. BoardUnsubscriptions8x4 detaches and unsubscribes the lists in the same
 * order. The SFP handler refreshes page list 6 and, the first time it is allowed, calls LoadBuffer
 * so fields still marked "Unsaved" in the buffers win over the fresh values. RefreshList copies
 * one frame list into a page list, and the board status handler fills arrays indexed by board ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Devices;
using MMS_Master.Pages;
using MMS_Master.Utility;
using MMS_Master.Models.EngSetup;
using CplClient;
using LogNut;
using Devices.CplList;
using SharedEnums;
using PhyRsrcItem = Devices.ListPhysicalResource.PhyRsrcItem;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// Copies buffered edits back into the live page list numbered listNum, field by field, and
        /// only where the buffer marks a field "Unsaved". It also marks that field "Unsaved" on the
        /// live row, so the edit still shows after a refresh has overwritten the row with frame
        /// values. List 7 holds per-board SFP speed and mode, list 6 holds IP, subnet mask and
        /// gateway pairs, and every other list holds stream rows.
        /// </summary>
        private void LoadBuffer(int listNum) {
           switch (listNum) {
           // For each board k, a speed or mode whose saved-state buffer says "Unsaved" replaces
           // the live value. Boards with nothing unsaved keep their live values.
           case 7: {
                    //SFPBoardConfig
                    for (int k = 0; k < SFPSpeedBuffer.Length; k++) {
                        if (SFPSpeedSavedBuffer[k].CompareTo("Unsaved") == 0) {
                            SFPSpeed[k] = SFPSpeedBuffer[k];
                            // The live saved-state entry is set back to "Unsaved" so the board
                            // still reads as pending after the restore.
                            SFPSpeedSaved[k] = "Unsaved";
                        }
                        if (SFPModeSavedBuffer[k].CompareTo("Unsaved") == 0) {
                            SFPMode[k] = SFPModeBuffer[k];
                            SFPModeSaved[k] = "Unsaved";
                        }
                        // The selected board's values are pushed to the Active properties on every
                        // call, whether or not anything was restored, so the controls show that
                        // board's current live entry.
                        if (selectedVideoBoard == k) {
                            ActiveSFPMode = SFPMode[selectedVideoBoard];
                            ActiveSFPSpeed = SFPSpeed[selectedVideoBoard];
                            IsSavedMode = SFPModeSaved[k];
                            IsSavedSpeed = SFPSpeedSaved[k];
                        }
                    }
           }
           break;
           // In this branch each field has a fixed IsSaved slot. For stream lists: 0 mode, 1 ST
           // 2022-7 redundancy, 2 and 3 the SFP pair, 4 and 5 the IP addresses, 6 and 7 the UDP
           // ports, 8 and 9 the IGMPv3 SSM addresses, and 10 the payload type. List 6 uses slots 0
           // to 5 for its own pairs.
           default: {
                    // The row count comes from the live list, and the buffer is read with the same
                    // index. For example, a live list of 16 rows also reads buffer rows 0 to 15,
                    // so the buffer must be at least as long.
                    for (int i = 0; i < ListOfIPLists[listNum].Count(); i++) {
                        //Video IP
                        if ((listNum % 2) == 0 && listNum != 6) {
                            //Mode
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[0].CompareTo("Unsaved") == 0) {
                                // ModeDisplay is rebuilt from the buffered ModeDisplay through
                                // FormatAudioModeDisplay rather than copied unchanged.
                                ListOfIPLists[listNum][i].Mode = ListOfIPListsBuffer[listNum][i].Mode;
                                ListOfIPLists[listNum][i].ModeDisplay = FormatAudioModeDisplay(ListOfIPListsBuffer[listNum][i].ModeDisplay);
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[0] = "Unsaved";
                            }
                            //PayloadType
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[10].CompareTo("Unsaved") == 0) {
                                // Payload type sits in slot 10, after the IGMPv3 slots, even
                                // though it is restored second.
                                ListOfIPLists[listNum][i].PayloadType = ListOfIPListsBuffer[listNum][i].PayloadType;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[10] = "Unsaved";
                            }
                            //IsST20227Enabled
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[1].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].IsST20227Enabled = ListOfIPListsBuffer[listNum][i].IsST20227Enabled;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[1] = "Unsaved";
                            }
                            //SFP
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[2].CompareTo("Unsaved") == 0 ||
                                ListOfIPListsBuffer[listNum][i].IsSaved[3].CompareTo("Unsaved") == 0) {
                                // The SFP index and both SFP labels move together. If either slot
                                // 2 or slot 3 is unsaved, all three values are copied and both
                                // slots are marked, so primary and secondary come from the same
                                // buffered row.
                                ListOfIPLists[listNum][i].SFPIndex = ListOfIPListsBuffer[listNum][i].SFPIndex;
                                ListOfIPLists[listNum][i].SFPPrimary = ListOfIPListsBuffer[listNum][i].SFPPrimary;
                                ListOfIPLists[listNum][i].SFPSecondary = ListOfIPListsBuffer[listNum][i].SFPSecondary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[2] = "Unsaved";
                                ListOfIPLists[listNum][i].IsSaved[3] = "Unsaved";
                            }

                            //IPAdressPrimary
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[4].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].IPAddressPrimary = ListOfIPListsBuffer[listNum][i].IPAddressPrimary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[4] = "Unsaved";
                            }
                            //IPAdressSecondary
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[5].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].IPAddressSecondary = ListOfIPListsBuffer[listNum][i].IPAddressSecondary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[5] = "Unsaved";
                            }

                            //UDP
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[6].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].UDPPortPrimary = ListOfIPListsBuffer[listNum][i].UDPPortPrimary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[6] = "Unsaved";
                            }

                            //UDP
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[7].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].UDPPortSecondary = ListOfIPListsBuffer[listNum][i].UDPPortSecondary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[7] = "Unsaved";
                            }

                            //IGMPv3SSM
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[8].CompareTo("Unsaved") == 0) {
                                // Only even list numbers other than 6 (0, 2 and 4) reach the
                                // IGMPv3 SSM steps. Odd lists restore the same fields up to the
                                // UDP ports and skip slots 8 and 9.
                                ListOfIPLists[listNum][i].IGMPv3SSMPrimary = ListOfIPListsBuffer[listNum][i].IGMPv3SSMPrimary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[8] = "Unsaved";
                            }
                            //IGMPv3SSM
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[9].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].IGMPv3SSMSecondary = ListOfIPListsBuffer[listNum][i].IGMPv3SSMSecondary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[9] = "Unsaved";
                            }

                        } else if (listNum != 6) {
                            //Buffers the mode
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[0].CompareTo("Unsaved") == 0) {
                                // Odd list numbers (1, 3 and 5) take this branch. Apart from the
                                // missing IGMPv3 SSM steps, it matches the even branch slot for
                                // slot.
                                ListOfIPLists[listNum][i].Mode = ListOfIPListsBuffer[listNum][i].Mode;
                                ListOfIPLists[listNum][i].ModeDisplay = FormatAudioModeDisplay(ListOfIPListsBuffer[listNum][i].ModeDisplay);
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[0] = "Unsaved";
                            }
                            //PayloadType
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[10].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].PayloadType = ListOfIPListsBuffer[listNum][i].PayloadType;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[10] = "Unsaved";
                            }
                            //IsST20227Enabled
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[1].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].IsST20227Enabled = ListOfIPListsBuffer[listNum][i].IsST20227Enabled;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[1] = "Unsaved";
                            }
                            //SFP
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[2].CompareTo("Unsaved") == 0 ||
                                ListOfIPListsBuffer[listNum][i].IsSaved[3].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].SFPIndex = ListOfIPListsBuffer[listNum][i].SFPIndex;
                                ListOfIPLists[listNum][i].SFPPrimary = ListOfIPListsBuffer[listNum][i].SFPPrimary;
                                ListOfIPLists[listNum][i].SFPSecondary = ListOfIPListsBuffer[listNum][i].SFPSecondary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[2] = "Unsaved";
                                ListOfIPLists[listNum][i].IsSaved[3] = "Unsaved";
                            }

                            //IPAdressPrimary
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[4].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].IPAddressPrimary = ListOfIPListsBuffer[listNum][i].IPAddressPrimary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[4] = "Unsaved";
                            }
                            //IPAdressSecondary
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[5].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].IPAddressSecondary = ListOfIPListsBuffer[listNum][i].IPAddressSecondary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[5] = "Unsaved";
                            }

                            //UDP
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[6].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].UDPPortPrimary = ListOfIPListsBuffer[listNum][i].UDPPortPrimary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[6] = "Unsaved";
                            }

                            //UDP
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[7].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].UDPPortSecondary = ListOfIPListsBuffer[listNum][i].UDPPortSecondary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[7] = "Unsaved";
                            }
                        } else {
                            //IPAdressPrimary
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[0].CompareTo("Unsaved") == 0) {
                                // List 6 rows carry network settings, so the slot numbers mean
                                // different fields here. For example, slot 0 is the primary IP
                                // address, not the mode.
                                ListOfIPLists[listNum][i].IPAddressPrimary = ListOfIPListsBuffer[listNum][i].IPAddressPrimary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[0] = "Unsaved";
                            }
                            //IPAdressSecondary
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[1].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].IPAddressSecondary = ListOfIPListsBuffer[listNum][i].IPAddressSecondary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[1] = "Unsaved";
                            }
                            //SubnetmaskPrimary
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[2].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].SubnetMaskPrimary = ListOfIPListsBuffer[listNum][i].SubnetMaskPrimary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[2] = "Unsaved";
                            }
                            //SubnetmaskSecondary
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[3].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].SubnetMaskSecondary = ListOfIPListsBuffer[listNum][i].SubnetMaskSecondary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[3] = "Unsaved";
                            }

                            //GatewayPrimary
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[4].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].GatewayPrimary = ListOfIPListsBuffer[listNum][i].GatewayPrimary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[4] = "Unsaved";
                            }

                            //GatewaySecondary
                            if (ListOfIPListsBuffer[listNum][i].IsSaved[5].CompareTo("Unsaved") == 0) {
                                ListOfIPLists[listNum][i].GatewaySecondary = ListOfIPListsBuffer[listNum][i].GatewaySecondary;
                                ListOfIPLists[listNum][i].HasUnsavedValue = true;
                                ListOfIPLists[listNum][i].IsSaved[5] = "Unsaved";
                            }
                        }
                    }
                  }
                break;
          }
       }

        /// <summary>
        /// Attaches handlers to all nine frame lists. The SFP list is subscribed before the SFP
        /// board config list, so the shared SFP8x4ListReadyHandler field ends up holding the board
        /// config handler.
        /// </summary>
        private void BoardSubscriptions8x4()
        {
            SubscribeVideoIPInput8x4List();
            SubscribeVideoIPOutput8x4List();
            SubscribeSFP8x4List();
            SubscribeSFPBoardConfig8x4List();
            SubscribeAudioIPInput8x4List();
            SubscribeAudioIPOutput8x4List();
            SubscribeAncIPInput8x4List();
            SubscribeAncIPOutput8x4List();
            SubscribeToIOBoardStatus_8x4();
        }

        /// <summary>
        /// Follows the subscribe order. The SFP list is detached by method and does not depend on
        /// the shared field. The board config list is then detached through the field, which still
        /// holds the handler set by the later board config subscribe.
        /// </summary>
        private void BoardUnsubscriptions8x4()
        {
            UnsubscribeVideoIPInput8x4List();
            UnsubscribeVideoIPOutput8x4List();
            UnsubscribeSFP8x4List();
            UnsubscribeSFPBoardConfig8x4List();
            UnsubscribeAudioIPInput8x4List();
            UnsubscribeAudioIPOutput8x4List();
            UnsubscribeAncIPInput8x4List();
            UnsubscribeAncIPOutput8x4List();
            UnsubscribeToIOBoardStatus_8x4();
        }

        /// <summary>
        /// Turns a board state into the label kept in BoardStatuses. Both SDI states give "SDI", so
        /// only BoardType can tell them apart.
        /// </summary>
        private String ConvertBoardStatusToString(ePhysicalResourceState boardStatus) {
            switch (boardStatus) {
                case ePhysicalResourceState.fMediaPort:
                    return "Media Port";
                case ePhysicalResourceState.fIpAvPort: //"IP"
                    return "IP";
                case ePhysicalResourceState.fAudioIpPort: //"AIP"
                    return "AIP";
                case ePhysicalResourceState.fIpSdPort: //"SDI"
                case ePhysicalResourceState.f2IpSdPort: //"SDI + SDI"
                    return "SDI";
                default: //"None"
                    return "None";
            }
        }

        private void SubscribeVideoIPInput8x4List()
        {
            // The delegate is kept in a field so the unsubscribe can remove the same instance from
            // ListReady.
            VideoIPInput8x4ListReadyHandler = new System.EventHandler(OnVideoIPInput8x4ListReady);
            SubscribeVideoIPInput8x4List(VideoIPInput8x4ListReadyHandler);
        }

        private void UnsubscribeVideoIPInput8x4List()
        {
            // Three steps: the field delegate is removed from ListReady; the field is emptied by
            // removing an equal delegate (same target and method); only then is the list
            // unsubscribed. The other list unsubscribes below follow the same steps.
            SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.ListReady -= VideoIPInput8x4ListReadyHandler;
            VideoIPInput8x4ListReadyHandler -= new System.EventHandler(OnVideoIPInput8x4ListReady);
            SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.Unsubscribe();
        }

        private void SubscribeVideoIPOutput8x4List()
        {
            VideoIPOutput8x4ListReadyHandler = new System.EventHandler(OnVideoIPOutput8x4ListReady);
            SubscribeVideoIPOutput8x4List(VideoIPOutput8x4ListReadyHandler);
        }

        private void UnsubscribeVideoIPOutput8x4List()
        {
            SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4.ListReady -= VideoIPOutput8x4ListReadyHandler;
            VideoIPOutput8x4ListReadyHandler -= new System.EventHandler(OnVideoIPOutput8x4ListReady);
            SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4.Unsubscribe();
        }

        private void SubscribeSFP8x4List() {
            // Writes the shared handler field, which SubscribeSFPBoardConfig8x4List overwrites
            // right after it in BoardSubscriptions8x4.
            SFP8x4ListReadyHandler = new System.EventHandler(OnSFP8x4ListReady);
            SubscribeSFP8x4List(SFP8x4ListReadyHandler);
        }

        private void UnsubscribeSFP8x4List() {
            // Removes a fresh delegate rather than the field. Delegates with the same target and
            // method compare equal, so this detaches OnSFP8x4ListReady even after the field has
            // been overwritten by the board config subscribe.
            SystemResources.Frame.ListCollection.IPSFPConfig8x4.ListReady -= new System.EventHandler(OnSFP8x4ListReady);

            SFP8x4ListReadyHandler -= new System.EventHandler(OnSFP8x4ListReady);

            SystemResources.Frame.ListCollection.IPSFPConfig8x4.Unsubscribe();
        }

        private void SubscribeSFPBoardConfig8x4List()
        {
            // This shares the SFP8x4ListReadyHandler field with SubscribeSFP8x4List, so whichever
            // of the two subscribes last owns the field. The SFP list unsubscribe therefore removes
            // its handler by method rather than through the field.
            SFP8x4ListReadyHandler = new System.EventHandler(OnSFPBoardConfig8x4ListReady);
            SubscribeSFPBoardConfig8x4List(SFP8x4ListReadyHandler);
        }

        private void UnsubscribeSFPBoardConfig8x4List()
        {
            // When both SFP subscribes ran in BoardSubscriptions8x4 order, the field still holds
            // the board config handler at this point, so this removal matches what was attached to
            // IPSFPBoardConfig8x4.
            SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4.ListReady -= SFP8x4ListReadyHandler;

            SFP8x4ListReadyHandler -= new System.EventHandler(OnSFP8x4ListReady);

            SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4.Unsubscribe();
        }

        private void SubscribeAudioIPInput8x4List()
        {
            AudioIPInput8x4ListReadyHandler = new System.EventHandler(OnAudioIPInput8x4ListReady);
            SubscribeAudioIPInput8x4List(AudioIPInput8x4ListReadyHandler);
        }

        private void UnsubscribeAudioIPInput8x4List()
        {
            SystemResources.Frame.ListCollection.IPInputConfigAudio8x4.ListReady -= AudioIPInput8x4ListReadyHandler;
            AudioIPInput8x4ListReadyHandler -= new System.EventHandler(OnAudioIPInput8x4ListReady);
            SystemResources.Frame.ListCollection.IPInputConfigAudio8x4.Unsubscribe();
        }

        private void SubscribeAudioIPOutput8x4List()
        {
            AudioIPOutput8x4ListReadyHandler = new System.EventHandler(OnAudioIPOutput8x4ListReady);
            SubscribeAudioIPOutput8x4List(AudioIPOutput8x4ListReadyHandler);
        }

        private void UnsubscribeAudioIPOutput8x4List()
        {
            SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4.ListReady -= AudioIPOutput8x4ListReadyHandler;
            AudioIPOutput8x4ListReadyHandler -= new System.EventHandler(OnAudioIPOutput8x4ListReady);
            SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4.Unsubscribe();
        }

        private void SubscribeAncIPInput8x4List()
        {
            AncIPInput8x4ListReadyHandler = new System.EventHandler(OnAncIPInput8x4ListReady);
            SubscribeAncIPInput8x4List(AncIPInput8x4ListReadyHandler);
        }

        private void UnsubscribeAncIPInput8x4List()
        {
            SystemResources.Frame.ListCollection.IPInputConfigAnc8x4.ListReady -= AncIPInput8x4ListReadyHandler;
            AncIPInput8x4ListReadyHandler -= new System.EventHandler(OnAncIPInput8x4ListReady);
            SystemResources.Frame.ListCollection.IPInputConfigAnc8x4.Unsubscribe();
        }

        private void SubscribeAncIPOutput8x4List()
        {
            AncIPOutput8x4ListReadyHandler = new System.EventHandler(OnAncIPOutput8x4ListReady);
            SubscribeAncIPOutput8x4List(AncIPOutput8x4ListReadyHandler);
        }

        private void UnsubscribeAncIPOutput8x4List()
        {
            SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4.ListReady -= AncIPOutput8x4ListReadyHandler;
            AncIPOutput8x4ListReadyHandler -= new System.EventHandler(OnAncIPOutput8x4ListReady);
            SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4.Unsubscribe();
        }

        // === Board initialization status, which changes with DHCP ===
        private void SubscribeToIOBoardStatus_8x4() {
            // As with the list subscriptions, the handler is attached before Subscribe, so a
            // ListReady raised as the list is subscribed reaches this page.
            IOBoardStatusListHandler_8x4 = new System.EventHandler(OnIOBoardStatusListReady_8x4);
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ListReady += IOBoardStatusListHandler_8x4;
            // Unlike the list subscribes, this one has no try/catch, so an exception from
            // Subscribe reaches the caller of BoardSubscriptions8x4.
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.Subscribe();
        }

        private void UnsubscribeToIOBoardStatus_8x4() {
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ListReady -= IOBoardStatusListHandler_8x4;
            IOBoardStatusListHandler_8x4 -= new System.EventHandler(OnIOBoardStatusListReady_8x4);
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.Unsubscribe();
        }
        // === END ===

        private static void SubscribeVideoIPInput8x4List(System.EventHandler listReadyHandler)
        {
            // Exceptions are logged and not rethrown. If Subscribe throws, the handler added on
            // the line before stays attached to ListReady. The other static subscribe helpers
            // below follow the same pattern for their own lists.
            try {
                SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPInputConfigVideo8x4.Subscribe();
            }
            catch (Exception ex) {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeVideoIPOutput8x4List(System.EventHandler listReadyHandler)
        {
            try {
                SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPOutputConfigVideo8x4.Subscribe();
            }
            catch (Exception ex) {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeSFP8x4List(System.EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPSFPConfig8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPSFPConfig8x4.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeSFPBoardConfig8x4List(System.EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPSFPBoardConfig8x4.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAudioIPInput8x4List(System.EventHandler listReadyHandler)
        {
            try {
                SystemResources.Frame.ListCollection.IPInputConfigAudio8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPInputConfigAudio8x4.Subscribe();
            }
            catch (Exception ex) {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAudioIPOutput8x4List(System.EventHandler listReadyHandler)
        {
            try {
                SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPOutputConfigAudio8x4.Subscribe();
            }
            catch (Exception ex) {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAncIPInput8x4List(System.EventHandler listReadyHandler)
        {
            try {
                SystemResources.Frame.ListCollection.IPInputConfigAnc8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPInputConfigAnc8x4.Subscribe();
            }
            catch (Exception ex) {
                LogManager.LogException(ex);
            }
        }

        private static void SubscribeAncIPOutput8x4List(System.EventHandler listReadyHandler)
        {
            try {
                SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPOutputConfigAnc8x4.Subscribe();
            }
            catch (Exception ex) {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handles two kinds of notification from the SFP config list: whole-list updates and
        /// single-item updates.
        /// </summary>
        private void OnSFP8x4ListReady(object sender, EventArgs e)
        {
            // RefreshFrameLists(6) runs first on every notification. In the whole-list case,
            // LoadBuffer(6) below then writes buffered edits over what it left in list 6.
            RefreshFrameLists(6);

            // The code treats EventArgs.Empty as the whole-list case, and any other args as
            // carrying one changed item.
            if (e == System.EventArgs.Empty)
            {
                // Buffered edits are reapplied at most once, because buffersLoaded[6] is set
                // afterwards, and never while firstTimeInMenu is true. A later whole-list
                // notification refreshes list 6 without restoring edits.
                if (firstTimeInMenu == false && buffersLoaded[6] == false)
                {
                    this.LoadBuffer(6);
                    this.buffersLoaded[6] = true;
                }
            }
            else {
                // Non-empty args must be IPSFPConfigItemEventArgs. The changed item's SfpID picks
                // the single SFP row that RefreshSFPItem updates in list 6.
                CplClient.IPSFPConfigItemEventArgs args = e as CplClient.IPSFPConfigItemEventArgs;
                int sfpIndex = args.Item.SfpID;
                this.RefreshSFPItem(SystemResources.Frame.ListCollection.IPSFPConfig8x4, this._frameIPListsSFP, 6, sfpIndex);

            }
        }

        // === Handles board status event ===
        protected void OnIOBoardStatusListReady_8x4(object sender, EventArgs e) {
            try {
                // The board status list holds PhyRsrcItem entries, and an entry's position in the
                // list is the board ID used for every per-board array below.
                ObservableCollection<PhyRsrcItem> itemList = SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ItemList
                    as ObservableCollection<PhyRsrcItem>;
                // Each per-board array needs at least itemList.Count entries. An out-of-range
                // index throws and is logged below; boards already handled stay updated and the
                // rest keep their old values.
                for (int boardID = 0; boardID < itemList.Count; boardID++) {
                    PhyRsrcItem Item = itemList[boardID];
                    // ResourceState is cast directly to ePhysicalResourceState, and any state the
                    // label switch does not list becomes "None".
                    ePhysicalResourceState boardStatus = (ePhysicalResourceState)Item.ResourceState;
                    // Presence depends only on Commons.IsBoardStatusIPtypeBoard. A board in a
                    // non-IP state is marked "NotPresent" even though it has an entry in this
                    // list.
                    if (MMS_Master.Utility.Commons.IsBoardStatusIPtypeBoard(boardStatus))
                        IsVideoBoardPresent[boardID] = "Present";
                    else
                        IsVideoBoardPresent[boardID] = "NotPresent";

                    // BoardStatuses gets the display label while BoardType keeps the raw state.
                    // ResourceVersion is narrowed to short for BoardVersion.
                    BoardStatuses[boardID] = ConvertBoardStatusToString(boardStatus);
                    BoardType[boardID] = boardStatus;
                    BoardVersion[boardID] = (short)Item.ResourceVersion;
                    // Only the selected board updates the Active properties. ActiveDHCPMode is
                    // read from DHCPMode, which this handler does not write, so it takes whatever
                    // DHCPMode already holds.
                    if (selectedVideoBoard == boardID) {
                        ActiveBoardVersion = BoardVersion[boardID];
                        ActiveDHCPMode = DHCPMode[boardID];
                    }
                }
            }
            catch (Exception ex) {
                LogManager.LogException(ex);
            }
        }
        // === END ===

        /// <summary>
        /// Writes the values of the frame list into the IP list of the given tab
        /// </summary>
        /// <param name="itemList">List of items</param>
        /// <param name="ipList">Frame IP list</param>
        /// <param name="activeTab">Index of the IP list to refresh</param>
        /// <param name="total">Total amount of items in list</param>
        private void RefreshList(Devices.IItemList itemList, ListIPIOConfig ipList, int activeTab, int total) { 
            try {
                // A null ipList makes the method do nothing. total is only an upper bound, since
                // rows are also limited by the lengths of the frame list and the page list.
                if (ipList == null)
                    return;
                // The cast uses as, so a frame list of another item type gives null. lists.Count
                // then throws into the catch below, which logs the error before any row is
                // written.
                ObservableCollection<ListIPIOConfig.IPIOConfigDispItem> lists = itemList.ItemList as ObservableCollection<ListIPIOConfig.IPIOConfigDispItem>;
                // An empty frame list also skips the final ClearIsSaved pass, so the page's saved
                // flags stay as they were.
                if (ipList.ItemList != null && lists.Count > 0) {
                    for (int i = 0; i < total; i++) {
                        // Example: with total 16, 12 frame items and 16 page rows, rows 0 to 11
                        // are refreshed and rows 12 to 15 are left as they are.
                        if (i < lists.Count && i < ListOfIPLists[activeTab].Count) {
                            //Refreshing
                            if (activeTab == 0 || activeTab == 1) {
                                // In tabs 0 and 1, rows come in groups of four. The first row of
                                // each group (0, 4, 8 and so on) shows its own mode. It shows the
                                // top bracket only when IsModeTICOOr4K2110 accepts that mode;
                                // otherwise all four bracket flags are cleared.
                                if (i % 4 == 0) {
                                    ListOfIPLists[activeTab][i].Mode = ConvertIPVideoModeEnumToStringMode((eIpVideoMode)lists[i].IpMode);
                                    ListOfIPLists[activeTab][i].ModeDisplay = FormatAudioModeDisplay(ListOfIPLists[activeTab][i].Mode);
                                    if (IsModeTICOOr4K2110(ListOfIPLists[activeTab][i].Mode)) {
                                        ListOfIPLists[activeTab][i].IsTopBracketVisible = true;
                                        ListOfIPLists[activeTab][i].IsUpperCenterBracketVisible = false;
                                        ListOfIPLists[activeTab][i].IsLowerCenterBracketVisible = false;
                                        ListOfIPLists[activeTab][i].IsBottomBracketVisible = false;
                                    } else {
                                        ListOfIPLists[activeTab][i].IsTopBracketVisible = false;
                                        ListOfIPLists[activeTab][i].IsUpperCenterBracketVisible = false;
                                        ListOfIPLists[activeTab][i].IsLowerCenterBracketVisible = false;
                                        ListOfIPLists[activeTab][i].IsBottomBracketVisible = false;
                                    }

                                } else {
                                    // The other three rows of a group store the HD mode that
                                    // GetHDModeFrom4K derives from the frame mode. Their brackets
                                    // are set by CheckTICO4K211020Brackets.
                                    eIpVideoMode hdMode = GetHDModeFrom4K((eIpVideoMode)lists[i].IpMode);
                                    string hdModeString = ConvertIPVideoModeEnumToStringMode(hdMode);
                                    ListOfIPLists[activeTab][i].Mode = hdModeString;
                                    // indexOf4KDmode is the group's first row; for example, i = 5
                                    // gives 5 - 1 = 4. Since i counts upward, that row was already
                                    // refreshed in this loop. On tab 1, the second row of a group
                                    // whose first row passes IsModeTICOOr4K2110 shows the first
                                    // row's mode, a new line and "1080p Monitor". Rows 6 and 7
                                    // show their own HD mode.
                                    int indexOf4KDmode = i - (i % 4);
                                    //Handles when 4K monitor isn't 4K
                                    if (activeTab == 1 && (i % 4 == 1) && (indexOf4KDmode < ListOfIPLists[activeTab].Count) && IsModeTICOOr4K2110(ListOfIPLists[activeTab][indexOf4KDmode].Mode)) {
                                        ListOfIPLists[activeTab][i].ModeDisplay = ListOfIPLists[activeTab][indexOf4KDmode].Mode +
                                            "\n1080p Monitor";
                                    } else {
                                        ListOfIPLists[activeTab][i].ModeDisplay = hdModeString;
                                    }
                                    CheckTICO4K211020Brackets(activeTab, i);
                                }

                            } else if (activeTab == 2 || activeTab == 3) {
                                // Tabs 2 and 3 take their mode from the audio mode enum, while
                                // tabs 4 and 5 keep their mode and only update brackets. Any other
                                // tab number gets no mode work but still gets the common fields
                                // below.
                                ListOfIPLists[activeTab][i].Mode = ConvertIPAudioModeEnumToStringMode((eIpAudioMode)lists[i].IpMode);
                                ListOfIPLists[activeTab][i].ModeDisplay = FormatAudioModeDisplay(ListOfIPLists[activeTab][i].Mode);
                                CheckTICO4K211020Brackets(activeTab, i);
                            } else if (activeTab == 4 || activeTab == 5) {
                                CheckTICO4K211020Brackets(activeTab, i);
                            }

                            ListOfIPLists[activeTab][i].PayloadType = lists[i].PayloadType.ToString();
                            ListOfIPLists[activeTab][i].IsST20227Enabled = lists[i].RedundancyEnabled;
                            // SfpID is folded into 0 to 7, and the labels count from 1. For
                            // example, SfpID 11 gives index 3 and the labels "4A" and "4B".
                            ListOfIPLists[activeTab][i].SFPIndex = lists[i].SfpID % 8;
                            ListOfIPLists[activeTab][i].SFPPrimary = ((lists[i].SfpID % 8) + 1) + "A";
                            ListOfIPLists[activeTab][i].SFPSecondary = ((lists[i].SfpID % 8) + 1) + "B";
                            // Address and IGMPv3 SSM values arrive as uint and become text through
                            // ConvertUintToIPAddress.
                            ListOfIPLists[activeTab][i].IPAddressPrimary = ConvertUintToIPAddress(lists[i].IpAddress_Pri).ToString();
                            ListOfIPLists[activeTab][i].IPAddressSecondary = ConvertUintToIPAddress(lists[i].IpAddress_Sec).ToString();
                            ListOfIPLists[activeTab][i].UDPPortPrimary = lists[i].IpPort_Pri.ToString();
                            ListOfIPLists[activeTab][i].UDPPortSecondary = lists[i].IpPort_Sec.ToString();
                            ListOfIPLists[activeTab][i].IGMPv3SSMPrimary = ConvertUintToIPAddress(lists[i].Igmpv3_ssm_Pri).ToString();
                            ListOfIPLists[activeTab][i].IGMPv3SSMSecondary = ConvertUintToIPAddress(lists[i].Igmpv3_ssm_Sec).ToString();
                            ListOfIPLists[activeTab][i].ReturnCodePrimary = lists[i].RetCode_Pri;
                            ListOfIPLists[activeTab][i].ReturnCodeSecondary = lists[i].RetCode_Sec;
                            // ClearIsSaved runs only after every field of the row holds the frame
                            // value.
                            ListOfIPLists[activeTab][i].ClearIsSaved();
                        }
                    }
                    // Every row of ModIOIPListFiltered is cleared whenever the frame list is
                    // non-empty, including rows the loop above did not touch.
                    for (int i = 0; i < ModIOIPListFiltered.Count; i++) {
                        ModIOIPListFiltered[i].ClearIsSaved();
                    }
                }
            } catch (Exception e) {
                // Failures on every tab are logged with the same video-input message prefix and
                // are not rethrown.
                LogManager.LogException("Refresh Video IO Input List FAILED: " + e.Message, e);
            }
        }
    }
}
