/*
 * Copies pending edits from a set of buffer collections onto the live collections a page binds to,
 * and attaches or detaches the handlers that run when the frame's IP configuration lists report
 * ready. LoadBuffer picks its path from listNum: the board-wide SFP arrays, the static route list,
 * or one list inside ListOfIPLists. In each case it copies a field only where the buffer's
 * matching IsSaved slot equals STR_Unsaved, and it marks the live entry the same way so both sides
 * agree. Each Subscribe helper stores a new EventHandler in an instance field before it is used,
 * and the paired Unsubscribe detaches that stored delegate, clears the field and calls Unsubscribe
 * on the same frame list. BoardSubscriptions16x8 and BoardUnsubscriptions16x8 run nine list pairs
 * in one fixed order and then the IO board status pair, and the 8x4 family calls the matching 8x4
 * helpers; the static routes pair belongs to neither family.
 */
using LogNut;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SharedEnums;


namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class VideoIPControlVM : IPControlVMBase
    {
        #region Methods_SetBuffer

        /// <summary>
        /// Checks all unsaved lists and 
        /// If changed to saved, load buffer over unsaved values
        /// </summary>
        /// <param name="listNum">Index of an item in a list of lists</param>
        /// <param name="startIndex">Where to start in board</param>
        private void LoadBuffer(int listNum, int startIndex, bool isStream1 = true)
        {
            // Lists 8 and 9 take the same path, which ignores startIndex and checks every board
            // slot of the SFP arrays. Because 8, 9 and 10 are tested before the ListOfIPLists
            // range check, those values never reach the generic list branch, even when
            // ListOfIPLists has that many entries.
            if(listNum == 8 || listNum == 9)        //Board and SFP boards don't have indexes
            {
                // The length of SFPSpeedBuffer sets how many boards are walked. The speed, mode
                // and stream format arrays, with their Saved and SavedBuffer arrays, are indexed
                // with the same i, so each must be at least that long or the loop throws
                // IndexOutOfRangeException. The three checks are independent: a board with only an
                // unsaved mode gets only its mode restored.
                for(int i = 0; i < SFPSpeedBuffer.Length; i++)
                {
                    //SPEED
                    if(SFPSpeedSavedBuffer[i].CompareTo(STR_Unsaved) == 0)
                    {
                        // The live value takes the buffered edit, and the live Saved flag is set
                        // to STR_Unsaved so the field keeps showing as pending rather than as
                        // saved.
                        SFPSpeed[i] = SFPSpeedBuffer[i];
                        SFPSpeedSaved[i] = STR_Unsaved;
                    }
                    //MODE
                    if(SFPModeSavedBuffer[i].CompareTo(STR_Unsaved) == 0)
                    {
                        SFPMode[i] = SFPModeBuffer[i];
                        SFPModeSaved[i] = STR_Unsaved;
                    }
                    //STREAM FORMAT
                    if(SFPVideoInputStreamFormatSavedBuffer[i].CompareTo(STR_Unsaved) == 0)
                    {
                        // Stream format follows the same rule. The three checks touch separate
                        // arrays, so their order does not affect the result.
                        SFPVideoInputStreamFormat[i] = SFPVideoInputStreamFormatBuffer[i];
                        SFPVideoInputStreamFormatSaved[i] = STR_Unsaved;
                    }

                    //If this board is the active board
                    if(selectedVideoBoard == i)
                    {
                        // The Active and IsSaved properties reflect only the selected board, so
                        // they are refreshed after that board's restores above; for any other i
                        // this block is skipped. DHCP mode and its saved flag are not restored
                        // from a buffer in this method. They are copied as they currently stand in
                        // DHCPMode and DHCPModeSaved.
                        ActiveSFPMode = SFPMode[selectedVideoBoard];
                        ActiveDHCPMode = DHCPMode[selectedVideoBoard];
                        ActiveSFPSpeed = SFPSpeed[selectedVideoBoard];
                        ActiveVideoInputStreamFormat = SFPVideoInputStreamFormat[selectedVideoBoard];
                        IsSavedDHCPMode = DHCPModeSaved[selectedVideoBoard];
                        // Indexing with i here and with selectedVideoBoard above reads the same
                        // slot, because this block runs only when the two values are equal.
                        IsSavedMode = SFPModeSaved[i];
                        IsSavedSpeed = SFPSpeedSaved[i];
                        IsSavedVideoInputStreamFormat = SFPVideoInputStreamFormatSaved[i];

                    }
                }
            }
            else if(listNum == 10)
            {
                // The loop stops at the shorter of the live list and the buffer list. For example,
                // with three buffered routes and two live routes, only indexes 0 and 1 are
                // examined and the third buffered route is left unused. This branch does not use
                // startIndex.
                for(int i = 0; i < VideoIOSFPStaticRouteList.Count && i < VideoIOSFPStaticRouteListBuffer.Count; i++)
                {
                    // On a static route entry, IsSaved slots 0 and 1 hold the primary and
                    // secondary IP address, 2 and 3 the subnet masks, and 4 and 5 the gateways.
                    // Each slot is tested on its own, so a route with only its secondary gateway
                    // pending gets only GatewaySecondary copied.
                    if(VideoIOSFPStaticRouteListBuffer[i].IsSaved[0].CompareTo(STR_Unsaved) == 0)
                    {
                        VideoIOSFPStaticRouteList[i].IPAddressPrimary = VideoIOSFPStaticRouteListBuffer[i].IPAddressPrimary;
                        // HasUnsavedValue is only ever set to true in this method and is never
                        // cleared here, so a live entry that was already pending stays pending
                        // after the restore.
                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                        VideoIOSFPStaticRouteList[i].IsSaved[0] = STR_Unsaved;
                    }
                    if(VideoIOSFPStaticRouteListBuffer[i].IsSaved[1].CompareTo(STR_Unsaved) == 0)
                    {
                        VideoIOSFPStaticRouteList[i].IPAddressSecondary = VideoIOSFPStaticRouteListBuffer[i].IPAddressSecondary;
                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                        VideoIOSFPStaticRouteList[i].IsSaved[1] = STR_Unsaved;
                    }
                    if(VideoIOSFPStaticRouteListBuffer[i].IsSaved[2].CompareTo(STR_Unsaved) == 0)
                    {
                        VideoIOSFPStaticRouteList[i].SubnetMaskPrimary = VideoIOSFPStaticRouteListBuffer[i].SubnetMaskPrimary;
                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                        VideoIOSFPStaticRouteList[i].IsSaved[2] = STR_Unsaved;
                    }
                    if(VideoIOSFPStaticRouteListBuffer[i].IsSaved[3].CompareTo(STR_Unsaved) == 0)
                    {
                        VideoIOSFPStaticRouteList[i].SubnetMaskSecondary = VideoIOSFPStaticRouteListBuffer[i].SubnetMaskSecondary;
                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                        VideoIOSFPStaticRouteList[i].IsSaved[3] = STR_Unsaved;
                    }
                    if(VideoIOSFPStaticRouteListBuffer[i].IsSaved[4].CompareTo(STR_Unsaved) == 0)
                    {
                        VideoIOSFPStaticRouteList[i].GatewayPrimary = VideoIOSFPStaticRouteListBuffer[i].GatewayPrimary;
                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                        VideoIOSFPStaticRouteList[i].IsSaved[4] = STR_Unsaved;
                    }
                    if(VideoIOSFPStaticRouteListBuffer[i].IsSaved[5].CompareTo(STR_Unsaved) == 0)
                    {
                        VideoIOSFPStaticRouteList[i].GatewaySecondary = VideoIOSFPStaticRouteListBuffer[i].GatewaySecondary;
                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                        VideoIOSFPStaticRouteList[i].IsSaved[5] = STR_Unsaved;
                    }
                }
            }
            else if(listNum < ListOfIPLists.Count())
            {
                // Iteration starts at startIndex and runs to the end of the live list, so a caller
                // can restore only the tail of a list; a startIndex at or past the count does
                // nothing. The buffer list at the same listNum is read with the same i, so it must
                // have at least as many entries as the live list. An index below the count that
                // matches none of the branches below walks the entries without changing anything.
                for(int i = startIndex; i < ListOfIPLists[listNum].Count(); i++)
                {
                    //Video, Audio and Anc Input lists have dynamic Mode property comboboxes
                    if(listNum == (int)IOIPListNumbers.eVideoInput || listNum == (int)IOIPListNumbers.eAudioInput || listNum == (int)IOIPListNumbers.eAncInput)
                    {
                        //If Board module Mode property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[0].CompareTo(STR_Unsaved) == 0)
                        {
                            // On input lists the IsSaved slots are: 0 mode, 1 IsST20227Enabled, 2
                            // and 3 source, 4 and 5 IP address, 6 and 7 UDP port, 8 and 9
                            // IGMPv3/SSM address, and 10 payload type. Mode is copied before the
                            // display text because the audio branch builds its display from the
                            // copied value.
                            ListOfIPLists[listNum][i].Mode = ListOfIPListsBuffer[listNum][i].Mode;
                            if(listNum == (int)IOIPListNumbers.eAudioInput)
                            {
                                // For audio, the display text is rebuilt from the mode rather than
                                // copied: Enum.Parse turns the Mode string into an eIpAudioMode,
                                // and FormatAudioModeDisplay formats it. This Enum.Parse overload
                                // is case-sensitive. It throws ArgumentException when Mode names
                                // no member and ArgumentNullException when Mode is null. Nothing
                                // in this method catches either exception, so the restore stops at
                                // that entry and later entries are not touched.
                                eIpAudioMode audioMode = (eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), ListOfIPLists[listNum][i].Mode);
                                ListOfIPLists[listNum][i].ModeDisplay = FormatAudioModeDisplay(audioMode);
                            }
                            else
                            {
                                // Video and anc inputs take the buffered display text as it is, so
                                // Mode and ModeDisplay come from the same buffer entry.
                                ListOfIPLists[listNum][i].ModeDisplay = ListOfIPListsBuffer[listNum][i].ModeDisplay;
                            }
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[0] = STR_Unsaved;
                        }
                        //If Board module Payload Type property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[10].CompareTo(STR_Unsaved) == 0)
                        {
                            // Payload type sits in slot 10, after the IGMPv3/SSM slots. It is
                            // tested before slot 1, but each test reads and writes only its own
                            // slot and field, so the order makes no difference.
                            ListOfIPLists[listNum][i].PayloadType = ListOfIPListsBuffer[listNum][i].PayloadType;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[10] = STR_Unsaved;
                        }
                        //If Board module Payload Mode (91,95) property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[1].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].IsST20227Enabled = ListOfIPListsBuffer[listNum][i].IsST20227Enabled;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[1] = STR_Unsaved;
                        }
                        //If SFP Board module Source property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[2].CompareTo(STR_Unsaved) == 0 || ListOfIPListsBuffer[listNum][i].IsSaved[3].CompareTo(STR_Unsaved) == 0)
                        {
                            // Slots 2 and 3 guard the source together. If either one is unsaved,
                            // SFPIndex, SFPPrimary and SFPSecondary are copied as one unit and
                            // both slots are marked. For example, a buffer entry with slot 2
                            // unsaved and slot 3 saved still leaves slots 2 and 3 both unsaved on
                            // the live entry, so the three SFP fields always come from the same
                            // buffer entry.
                            ListOfIPLists[listNum][i].SFPIndex = ListOfIPListsBuffer[listNum][i].SFPIndex;
                            ListOfIPLists[listNum][i].SFPPrimary = ListOfIPListsBuffer[listNum][i].SFPPrimary;
                            ListOfIPLists[listNum][i].SFPSecondary = ListOfIPListsBuffer[listNum][i].SFPSecondary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[2] = STR_Unsaved;
                            ListOfIPLists[listNum][i].IsSaved[3] = STR_Unsaved;
                        }
                        //If Board module Primary IP Address property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[4].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].IPAddressPrimary = ListOfIPListsBuffer[listNum][i].IPAddressPrimary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[4] = STR_Unsaved;
                        }
                        //If Board module Secondary IP Address property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[5].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].IPAddressSecondary = ListOfIPListsBuffer[listNum][i].IPAddressSecondary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[5] = STR_Unsaved;
                        }
                        //If Board module Primary UDP Port property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[6].CompareTo(STR_Unsaved) == 0)
                        {
                            // The UDP ports in slots 6 and 7 are copied as the model holds them;
                            // no range check on the port value is made here.
                            ListOfIPLists[listNum][i].UDPPortPrimary = ListOfIPListsBuffer[listNum][i].UDPPortPrimary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[6] = STR_Unsaved;
                        }
                        //If Board module Secondary UDP Port property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[7].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].UDPPortSecondary = ListOfIPListsBuffer[listNum][i].UDPPortSecondary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[7] = STR_Unsaved;
                        }
                        //If Board module Primary IGMPv3/SSM Address property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[8].CompareTo(STR_Unsaved) == 0)
                        {
                            // Slots 8 and 9, the IGMPv3/SSM addresses, are read only for input
                            // lists; the output branch below stops at slot 7 apart from slot 10.
                            ListOfIPLists[listNum][i].IGMPv3SSMPrimary = ListOfIPListsBuffer[listNum][i].IGMPv3SSMPrimary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[8] = STR_Unsaved;
                        }
                        //If Board module Secondary IGMPv3/SSM Address property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[9].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].IGMPv3SSMSecondary = ListOfIPListsBuffer[listNum][i].IGMPv3SSMSecondary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[9] = STR_Unsaved;
                        }
                    }
                    //Video Output (stream 1), Audio Output and Anc Output are the same as above, minus the IGMPv3/SSM properties
                    else if((listNum == (int)IOIPListNumbers.eVideoOutput && isStream1) ||
                            listNum == (int)IOIPListNumbers.eAudioOutput || listNum == (int)IOIPListNumbers.eAncOutput)
                    {
                        //If Board module Mode property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[0].CompareTo(STR_Unsaved) == 0)
                        {
                            // Video output enters this branch only when isStream1 is true, while
                            // audio and anc output enter it whatever isStream1 is. It uses the
                            // input slot layout for slots 0 to 7 and slot 10, and it never reads
                            // slots 8 and 9.
                            ListOfIPLists[listNum][i].Mode = ListOfIPListsBuffer[listNum][i].Mode;
                            if(listNum == (int)IOIPListNumbers.eAudioOutput)
                            {
                                // This is the same parse as for audio input, and it throws the
                                // same exceptions when Mode is not a member name of eIpAudioMode.
                                eIpAudioMode audioMode = (eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), ListOfIPLists[listNum][i].Mode);
                                ListOfIPLists[listNum][i].ModeDisplay = FormatAudioModeDisplay(audioMode);
                            }
                            else
                            {
                                ListOfIPLists[listNum][i].ModeDisplay = ListOfIPListsBuffer[listNum][i].ModeDisplay;
                            }
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[0] = STR_Unsaved;
                        }
                        //If Board module Payload Type property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[10].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].PayloadType = ListOfIPListsBuffer[listNum][i].PayloadType;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[10] = STR_Unsaved;
                        }
                        //If Board module Payload Mode (91,95) property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[1].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].IsST20227Enabled = ListOfIPListsBuffer[listNum][i].IsST20227Enabled;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[1] = STR_Unsaved;
                        }
                        //If SFP Board module Source property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[2].CompareTo(STR_Unsaved) == 0 || ListOfIPListsBuffer[listNum][i].IsSaved[3].CompareTo(STR_Unsaved) == 0)
                        {
                            // Source slots 2 and 3 are again handled as one unit, as on the input
                            // lists.
                            ListOfIPLists[listNum][i].SFPIndex = ListOfIPListsBuffer[listNum][i].SFPIndex;
                            ListOfIPLists[listNum][i].SFPPrimary = ListOfIPListsBuffer[listNum][i].SFPPrimary;
                            ListOfIPLists[listNum][i].SFPSecondary = ListOfIPListsBuffer[listNum][i].SFPSecondary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[2] = STR_Unsaved;
                            ListOfIPLists[listNum][i].IsSaved[3] = STR_Unsaved;
                        }
                        //If Board module Primary IP Address property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[4].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].IPAddressPrimary = ListOfIPListsBuffer[listNum][i].IPAddressPrimary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[4] = STR_Unsaved;
                        }
                        //If Board module Secondary IP Address property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[5].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].IPAddressSecondary = ListOfIPListsBuffer[listNum][i].IPAddressSecondary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[5] = STR_Unsaved;
                        }
                        //If Board module Primary UDP Port property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[6].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].UDPPortPrimary = ListOfIPListsBuffer[listNum][i].UDPPortPrimary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[6] = STR_Unsaved;
                        }
                        //If Board module Secondary UDP Port property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[7].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].UDPPortSecondary = ListOfIPListsBuffer[listNum][i].UDPPortSecondary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[7] = STR_Unsaved;
                        }
                    }
                    else if(listNum == (int)IOIPListNumbers.eVideoOutput && !isStream1)
                    {
                        //If Board module Mode property has changed
                        if(ListOfIPListsBuffer[listNum][i].Stream2.IsSaved[0].CompareTo(STR_Unsaved) == 0)
                        {
                            // Stream 2 of a video output entry keeps its own fields and its own
                            // IsSaved array on the Stream2 object. Only Stream2 values and flags
                            // are read and written here, so the entry's stream 1 fields and flags
                            // keep their values. ModeDisplay is copied rather than rebuilt because
                            // no audio mode parse applies to video.
                            ListOfIPLists[listNum][i].Stream2.Mode = ListOfIPListsBuffer[listNum][i].Stream2.Mode;
                            ListOfIPLists[listNum][i].Stream2.ModeDisplay = ListOfIPListsBuffer[listNum][i].Stream2.ModeDisplay;
                            // The pending marker is set on Stream2, not on the outer entry, so
                            // stream 1 and stream 2 are tracked separately.
                            ListOfIPLists[listNum][i].Stream2.HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].Stream2.IsSaved[0] = STR_Unsaved;
                        }
                        //If Board module Payload Type property has changed
                        if(ListOfIPListsBuffer[listNum][i].Stream2.IsSaved[10].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].Stream2.PayloadType = ListOfIPListsBuffer[listNum][i].Stream2.PayloadType;
                            ListOfIPLists[listNum][i].Stream2.HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].Stream2.IsSaved[10] = STR_Unsaved;
                        }
                        //If Board module Payload Mode (91,95) property has changed
                        if(ListOfIPListsBuffer[listNum][i].Stream2.IsSaved[1].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].Stream2.IsST20227Enabled = ListOfIPListsBuffer[listNum][i].Stream2.IsST20227Enabled;
                            ListOfIPLists[listNum][i].Stream2.HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].Stream2.IsSaved[1] = STR_Unsaved;
                        }
                        //If SFP Board module Source property has changed
                        if(ListOfIPListsBuffer[listNum][i].Stream2.IsSaved[2].CompareTo(STR_Unsaved) == 0 || ListOfIPListsBuffer[listNum][i].Stream2.IsSaved[3].CompareTo(STR_Unsaved) == 0)
                        {
                            // Both source slots of Stream2 are handled as one unit, the same way
                            // as for stream 1.
                            ListOfIPLists[listNum][i].Stream2.SFPIndex = ListOfIPListsBuffer[listNum][i].Stream2.SFPIndex;
                            ListOfIPLists[listNum][i].Stream2.SFPPrimary = ListOfIPListsBuffer[listNum][i].Stream2.SFPPrimary;
                            ListOfIPLists[listNum][i].Stream2.SFPSecondary = ListOfIPListsBuffer[listNum][i].Stream2.SFPSecondary;
                            ListOfIPLists[listNum][i].Stream2.HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].Stream2.IsSaved[2] = STR_Unsaved;
                            ListOfIPLists[listNum][i].Stream2.IsSaved[3] = STR_Unsaved;
                        }
                        //If Board module Primary IP Address property has changed
                        if(ListOfIPListsBuffer[listNum][i].Stream2.IsSaved[4].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].Stream2.IPAddressPrimary = ListOfIPListsBuffer[listNum][i].Stream2.IPAddressPrimary;
                            ListOfIPLists[listNum][i].Stream2.HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].Stream2.IsSaved[4] = STR_Unsaved;
                        }
                        //If Board module Secondary IP Address property has changed
                        if(ListOfIPListsBuffer[listNum][i].Stream2.IsSaved[5].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].Stream2.IPAddressSecondary = ListOfIPListsBuffer[listNum][i].Stream2.IPAddressSecondary;
                            ListOfIPLists[listNum][i].Stream2.HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].Stream2.IsSaved[5] = STR_Unsaved;
                        }
                        //If Board module Primary UDP Port property has changed
                        if(ListOfIPListsBuffer[listNum][i].Stream2.IsSaved[6].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].Stream2.UDPPortPrimary = ListOfIPListsBuffer[listNum][i].Stream2.UDPPortPrimary;
                            ListOfIPLists[listNum][i].Stream2.HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].Stream2.IsSaved[6] = STR_Unsaved;
                        }
                        //If Board module Secondary UDP Port property has changed
                        if(ListOfIPListsBuffer[listNum][i].Stream2.IsSaved[7].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].Stream2.UDPPortSecondary = ListOfIPListsBuffer[listNum][i].Stream2.UDPPortSecondary;
                            ListOfIPLists[listNum][i].Stream2.HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].Stream2.IsSaved[7] = STR_Unsaved;
                        }
                    }
                    //Gateway list just has to worry about IP, Subnet, and Gateway. No individual mode or source change
                    else if(listNum == (int)IOIPListNumbers.eGateway)
                    {
                        //If Board module Primary IP Address property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[0].CompareTo(STR_Unsaved) == 0)
                        {
                            // Gateway entries use slots 0 to 5 for the primary and secondary IP
                            // address, subnet mask and gateway, in that order. This is the same
                            // layout as the static route entries above, and none of the mode,
                            // source or port slots of the other lists are read.
                            ListOfIPLists[listNum][i].IPAddressPrimary = ListOfIPListsBuffer[listNum][i].IPAddressPrimary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[0] = STR_Unsaved;
                        }
                        //If Board module Secondary IP Address property has changed
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[1].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].IPAddressSecondary = ListOfIPListsBuffer[listNum][i].IPAddressSecondary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[1] = STR_Unsaved;
                        }
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[2].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].SubnetMaskPrimary = ListOfIPListsBuffer[listNum][i].SubnetMaskPrimary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[2] = STR_Unsaved;
                        }
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[3].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].SubnetMaskSecondary = ListOfIPListsBuffer[listNum][i].SubnetMaskSecondary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[3] = STR_Unsaved;
                        }
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[4].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].GatewayPrimary = ListOfIPListsBuffer[listNum][i].GatewayPrimary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[4] = STR_Unsaved;
                        }
                        if(ListOfIPListsBuffer[listNum][i].IsSaved[5].CompareTo(STR_Unsaved) == 0)
                        {
                            ListOfIPLists[listNum][i].GatewaySecondary = ListOfIPListsBuffer[listNum][i].GatewaySecondary;
                            ListOfIPLists[listNum][i].HasUnsavedValue = true;
                            ListOfIPLists[listNum][i].IsSaved[5] = STR_Unsaved;
                        }
                    }
                }    
            }
            else
            {
                // This is reached only when listNum is not 8, 9 or 10 and is at least the count of
                // ListOfIPLists. Nothing is restored, and the call only logs at debug level.
                LogManager.LogDebug("ListNum " + listNum + " is not list than ListOfIPLists");
            }
        }

        #endregion

        #region Methods_SubscriptionFamilies

        /// <summary>
        /// Subscribes the nine 16x8 configuration lists and then the 16x8 IO board status list.
        /// Each step stores its handler in a field, which lets BoardUnsubscriptions16x8 detach the
        /// same delegates later. Calling this twice without unsubscribing in between overwrites
        /// those fields, and the first delegates can then no longer be detached through these
        /// helpers, so subscribe and unsubscribe calls must alternate.
        /// </summary>
        private void BoardSubscriptions16x8()
        {
            //Main boards
            SubscribeVideoIPInput16x8List();
            SubscribeVideoIPOutput16x8List();
            // Stream 2 of video output has its own frame list and its own handler, separate from
            // the stream 1 subscription on the line above.
            SubscribeVideoIPOutput16x8_Str2List();
            SubscribeSFP16x8List();
            // IPSFPConfig16x8 and IPSFPBoardConfig16x8 are separate frame lists, and each has its
            // own handler field.
            SubscribeSFPBoardConfig16x8List();
            SubscribeAudioIPInput16x8List();
            SubscribeAudioIPOutput16x8List();
            SubscribeAncIPInput16x8List();
            SubscribeAncIPOutput16x8List();
            //IO Status
            SubscribeToIOBoardStatus_16x8();
        }

        /// <summary>
        /// The 8x4 counterpart of BoardSubscriptions16x8. It calls the 8x4 helpers for the same
        /// nine lists in the same order, then subscribes to the 8x4 status list.
        /// </summary>
        private void BoardSubscriptions8x4()
        {
            //Main boards
            SubscribeVideoIPInput8x4List();
            SubscribeVideoIPOutput8x4List();
            SubscribeVideoIPOutput8x4_Str2List();
            SubscribeSFP8x4List();
            SubscribeSFPBoardConfig8x4List();
            SubscribeAudioIPInput8x4List();
            SubscribeAudioIPOutput8x4List();
            SubscribeAncIPInput8x4List();
            SubscribeAncIPOutput8x4List();
            //IO Status
            SubscribeToIOBoardStatus_8x4();
        }

        /// <summary>
        /// Undoes BoardSubscriptions16x8 in the same order, not in reverse. Each list step detaches
        /// the stored handler, clears its field and unsubscribes the frame list.
        /// </summary>
        private void BoardUnsubscriptions16x8()
        {
            //Main boards
            UnsubscribeVideoIPInput16x8List();
            UnsubscribeVideoIPOutput16x8List();
            UnsubscribeVideoIPOutput16x8_Str2List();
            UnsubscribeSFP16x8List();
            UnsubscribeSFPBoardConfig16x8List();
            UnsubscribeAudioIPInput16x8List();
            UnsubscribeAudioIPOutput16x8List();
            UnsubscribeAncIPInput16x8List();
            UnsubscribeAncIPOutput16x8List();
            //IO Status
            UnsubscribeToIOBoardStatus_16x8();
        }

        /// <summary>
        /// The 8x4 teardown, listing its helpers in the same order as BoardSubscriptions8x4.
        /// </summary>
        private void BoardUnsubscriptions8x4()
        {
            //Main boards
            UnsubscribeVideoIPInput8x4List();
            UnsubscribeVideoIPOutput8x4List();
            UnsubscribeVideoIPOutput8x4_Str2List();
            UnsubscribeSFP8x4List();
            UnsubscribeSFPBoardConfig8x4List();
            UnsubscribeAudioIPInput8x4List();
            UnsubscribeAudioIPOutput8x4List();
            UnsubscribeAncIPInput8x4List();
            UnsubscribeAncIPOutput8x4List();
            //IO Status
            UnsubscribeToIOBoardStatus_8x4();
        }

        #endregion

        #region Methods_SubscribeHandlers

        //Video Input
        private void SubscribeVideoIPInput16x8List()
        {
            // The new delegate is kept in a field instead of being passed on directly. Removing a
            // handler from an event needs a delegate equal to the one added, and the field gives
            // the matching Unsubscribe that delegate.
            VideoIPInput16x8ListReadyHandler = new EventHandler(OnVideoIPInput16x8ListReady);
            SubscribeVideoIPInput16x8List(VideoIPInput16x8ListReadyHandler);
        }

        private void UnsubscribeVideoIPInput16x8List()
        {
            // The handler is detached first, then the field is cleared, and only then does the
            // frame list's Unsubscribe run. After this method returns, this page's handler is no
            // longer attached to that list's ListReady.
            SystemResources.Frame.ListCollection.IPInputConfigVideo16x8.ListReady -= VideoIPInput16x8ListReadyHandler;
            // Delegates compare equal when they have the same target and method. Subtracting a
            // fresh EventHandler for the same method therefore removes the stored delegate and
            // leaves the field null, so a second Unsubscribe call would pass null to the event
            // removal.
            this.VideoIPInput16x8ListReadyHandler -= new EventHandler(OnVideoIPInput16x8ListReady);
            SystemResources.Frame.ListCollection.IPInputConfigVideo16x8.Unsubscribe();
        }

        //VideoOutput
        private void SubscribeVideoIPOutput16x8List()
        {
            VideoIPOutput16x8ListReadyHandler = new EventHandler(OnVideoIPOutput16x8ListReady);
            SubscribeVideoIPOutput16x8List(VideoIPOutput16x8ListReadyHandler);
        }

        private void UnsubscribeVideoIPOutput16x8List()
        {
            // This is the same three-step teardown as for the video input list, applied to the
            // stream 1 output list.
            SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8.ListReady -= VideoIPOutput16x8ListReadyHandler;
            this.VideoIPOutput16x8ListReadyHandler -= new EventHandler(OnVideoIPOutput16x8ListReady);
            SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8.Unsubscribe();
        }

        private void SubscribeVideoIPOutput16x8_Str2List()
        {
            VideoIPOutput16x8_Str2ListReadyHandler = new EventHandler(OnVideoIPOutput16x8_Str2ListReady);
            SubscribeVideoIPOutput16x8_Str2List(VideoIPOutput16x8_Str2ListReadyHandler);
        }

        private void UnsubscribeVideoIPOutput16x8_Str2List()
        {
            // Stream 2 teardown works only on the _Str2 frame list, so the stream 1 subscription
            // on IPOutputConfigVideo16x8 stays attached until its own Unsubscribe runs.
            SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8_Str2.ListReady -= VideoIPOutput16x8_Str2ListReadyHandler;
            this.VideoIPOutput16x8_Str2ListReadyHandler -= new EventHandler(OnVideoIPOutput16x8_Str2ListReady);
            SystemResources.Frame.ListCollection.IPOutputConfigVideo16x8_Str2.Unsubscribe();
        }

        //SFP
        private void SubscribeSFP16x8List()
        {
            SFP16x8ListReadyHandler = new EventHandler(OnSFP16x8ListReady);
            SubscribeSFP16x8List(SFP16x8ListReadyHandler);
        }

        private void UnsubscribeSFP16x8List()
        {
            // The SFP list follows the same order: detach the event, clear the stored field, then
            // unsubscribe the frame list.
            SystemResources.Frame.ListCollection.IPSFPConfig16x8.ListReady -= SFP16x8ListReadyHandler;
            this.SFP16x8ListReadyHandler -= new EventHandler(OnSFP16x8ListReady);
            SystemResources.Frame.ListCollection.IPSFPConfig16x8.Unsubscribe();
        }

        //Video IO SFP Static Routes
        private void SubscribeStaticRoutesList()
        {
            // The static routes list is not part of BoardSubscriptions16x8 or
            // BoardSubscriptions8x4, so it is subscribed and unsubscribed through this pair on its
            // own.
            StaticRoutesListReadyHandler = new EventHandler(OnStaticRoutesListReady);
            SubscribeStaticRoutesList(StaticRoutesListReadyHandler);
        }

        private void UnsubscribeStaticRoutesList()
        {
            // IPStaticRoutes has no 16x8 or 8x4 suffix, unlike the other frame lists in this file.
            SystemResources.Frame.ListCollection.IPStaticRoutes.ListReady -= StaticRoutesListReadyHandler;
            this.StaticRoutesListReadyHandler -= new EventHandler(OnStaticRoutesListReady);
            SystemResources.Frame.ListCollection.IPStaticRoutes.Unsubscribe();
        }

        private void SubscribeSFPBoardConfig16x8List()
        {
            // The stored handler is passed to the static overload below, which attaches it and
            // subscribes.
            SFPBoard16x8ListReadyHandler = new EventHandler(OnSFPBoardConfig16x8ListReady);
            SubscribeSFPBoardConfig16x8List(SFPBoard16x8ListReadyHandler);
        }

        private void UnsubscribeSFPBoardConfig16x8List()
        {
            SystemResources.Frame.ListCollection.IPSFPBoardConfig16x8.ListReady -= SFPBoard16x8ListReadyHandler;
            this.SFPBoard16x8ListReadyHandler -= new EventHandler(OnSFPBoardConfig16x8ListReady);
            SystemResources.Frame.ListCollection.IPSFPBoardConfig16x8.Unsubscribe();
        }

        /// <summary>
        /// Because the method is static, it can use only the delegate it is given, so the instance
        /// field must already be set by the caller. Any exception from attaching or subscribing is
        /// logged and swallowed, so BoardSubscriptions16x8 goes on with the remaining lists. If
        /// Subscribe is the call that throws, the handler stays attached and the field still holds
        /// it, so UnsubscribeSFPBoardConfig16x8List can still detach it.
        /// </summary>
        private static void SubscribeSFPBoardConfig16x8List(EventHandler listReadyHandler)
        {
            try
            {
                SystemResources.Frame.ListCollection.IPSFPBoardConfig16x8.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.IPSFPBoardConfig16x8.Subscribe();
            }
            catch(Exception e)
            {
                LogManager.LogException(e);
            }
        }

        //Audio
        private void SubscribeAudioIPInput16x8List()
        {
            // The audio input list uses the same store-then-subscribe pattern as the video lists.
            AudioIPInput16x8ListReadyHandler = new EventHandler(OnAudioIPInput16x8ListReady);
            SubscribeAudioIPInput16x8List(AudioIPInput16x8ListReadyHandler);
        }

        private void UnsubscribeAudioIPInput16x8List()
        {
            // Audio input teardown uses the same detach, clear and unsubscribe order.
            SystemResources.Frame.ListCollection.IPInputConfigAudio16x8.ListReady -= AudioIPInput16x8ListReadyHandler;
            this.AudioIPInput16x8ListReadyHandler -= new EventHandler(OnAudioIPInput16x8ListReady);
            SystemResources.Frame.ListCollection.IPInputConfigAudio16x8.Unsubscribe();
        }

        private void SubscribeAudioIPOutput16x8List()
        {
            // Audio output uses its own handler field, separate from audio input.
            AudioIPOutput16x8ListReadyHandler = new EventHandler(OnAudioIPOutput16x8ListReady);
            SubscribeAudioIPOutput16x8List(AudioIPOutput16x8ListReadyHandler);
        }

        private void UnsubscribeAudioIPOutput16x8List()
        {
            SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8.ListReady -= AudioIPOutput16x8ListReadyHandler;
            this.AudioIPOutput16x8ListReadyHandler -= new EventHandler(OnAudioIPOutput16x8ListReady);
            SystemResources.Frame.ListCollection.IPOutputConfigAudio16x8.Unsubscribe();
        }

        //ANC
        private void SubscribeAncIPInput16x8List()
        {
            // The anc input list follows the same pattern with its own handler field.
            AncIPInput16x8ListReadyHandler = new EventHandler(OnAncIPInput16x8ListReady);
            SubscribeAncIPInput16x8List(AncIPInput16x8ListReadyHandler);
        }

        private void UnsubscribeAncIPInput16x8List()
        {
            SystemResources.Frame.ListCollection.IPInputConfigAnc16x8.ListReady -= AncIPInput16x8ListReadyHandler;
            this.AncIPInput16x8ListReadyHandler -= new EventHandler(OnAncIPInput16x8ListReady);
            SystemResources.Frame.ListCollection.IPInputConfigAnc16x8.Unsubscribe();
        }

        private void SubscribeAncIPOutput16x8List()
        {
            // The anc output list follows the same pattern with its own handler field.
            AncIPOutput16x8ListReadyHandler = new EventHandler(OnAncIPOutput16x8ListReady);
            SubscribeAncIPOutput16x8List(AncIPOutput16x8ListReadyHandler);
        }

        private void UnsubscribeAncIPOutput16x8List()
        {
            // Anc output teardown is the last of the nine list teardowns called by
            // BoardUnsubscriptions16x8.
            SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8.ListReady -= AncIPOutput16x8ListReadyHandler;
            this.AncIPOutput16x8ListReadyHandler -= new EventHandler(OnAncIPOutput16x8ListReady);
            SystemResources.Frame.ListCollection.IPOutputConfigAnc16x8.Unsubscribe();
        }

        //Status
        private void SubscribeToIOBoardStatus_16x8()
        {
            // As with the other lists, the handler is attached before Subscribe, so a ListReady
            // raised right at subscription time reaches this page.
            IOBoardStatusListHandler_16x8 = new EventHandler(OnIOBoardStatusListReady_16x8);
            // Unlike SubscribeSFPBoardConfig16x8List, this status subscription is done inline with
            // no try/catch, so an exception from attaching or from Subscribe propagates to whoever
            // called BoardSubscriptions16x8, after all nine list subscriptions have already run.
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.ListReady += IOBoardStatusListHandler_16x8;
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.Subscribe();
        }
        #endregion
    }
}
