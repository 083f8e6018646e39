using System;
using System.Linq;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using SharedEnums;
using LogNut;
using MMS_Master.Models;
using GUI = System.Windows;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// Contains various lists for counting the current IP addresses, SFP index, and other things.
    /// </summary>
    public partial class VideoIPControlVM : IPControlVMBase
    {

        /// <summary>
        /// Copies the live tables, SFP arrays and static routes into their buffer counterparts so
        /// edits can be held and shown without being saved. Every buffer collection must already
        /// hold at least as many rows as its live list, since rows are assigned by index and never
        /// added.
        /// </summary>
        private void SaveBuffer()
        {
            //this is a copy of VideoIPControlVM but we don't want to save the data so we need
            //this function that can save everything into buffers.
            //first save the IP tables.
            for (int TempIndex = 0; TempIndex < ListOfIPLists.Count(); TempIndex++ )
            {
                // The outer index is compared against VideoIPControlModel.Modes values, so
                // ListOfIPLists must be ordered by that enum. Reordering either one would copy the
                // wrong fields into each table.
                for (int TempIndex1 = 0; TempIndex1 < ListOfIPLists[TempIndex].Count(); TempIndex1++)
                {
                    // Only the rows of these three video tables carry IGMPv3 SSM addresses, so
                    // only this branch copies them.
                    if (TempIndex == (int)VideoIPControlModel.Modes.RX_VIDEO || TempIndex == (int)VideoIPControlModel.Modes.TX_VIDEO_PRIMARY ||
                        TempIndex == (int)VideoIPControlModel.Modes.TX_VIDEO_SECONDARY)
                    {
                        ListOfIPListsBuffer[TempIndex][TempIndex1].Mode = ListOfIPLists[TempIndex][TempIndex1].Mode;
                        //if we are at the video tx stream tab (TX_VIDEO_PRIMARY as primary), we need to format payload size too because of ST2022-7
                        if (TempIndex == (int)VideoIPControlModel.Modes.TX_VIDEO_PRIMARY)
                        {
                            // For TX primary rows the display text is rebuilt from the buffered
                            // Mode rather than copied. Mode must be set first, and it must parse
                            // as an eIpAudioMode name, or Enum.Parse throws. A null Mode also
                            // throws.
                            SharedEnums.eIpAudioMode VideoMode = (eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), ListOfIPListsBuffer[TempIndex][TempIndex1].Mode);
                            ListOfIPListsBuffer[TempIndex][TempIndex1].ModeDisplay = FormatAudioModeDisplay(VideoMode);
                        }
                        else
                        {
                            // The other video tables keep whatever display text the live row
                            // already had.
                            ListOfIPListsBuffer[TempIndex][TempIndex1].ModeDisplay = ListOfIPLists[TempIndex][TempIndex1].ModeDisplay;
                        }
                        //only apply when processing video strings!
                        ListOfIPListsBuffer[TempIndex][TempIndex1].IsST20227Enabled = ListOfIPLists[TempIndex][TempIndex1].IsST20227Enabled;
                        // SFPIndex, SFPPrimary and SFPSecondary are copied together so the
                        // buffered row keeps the same port pairing as the live row.
                        ListOfIPListsBuffer[TempIndex][TempIndex1].SFPIndex = ListOfIPLists[TempIndex][TempIndex1].SFPIndex;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].SFPPrimary = ListOfIPLists[TempIndex][TempIndex1].SFPPrimary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].SFPSecondary = ListOfIPLists[TempIndex][TempIndex1].SFPSecondary;
                        //only apply when processing video strings!
                        
                        ListOfIPListsBuffer[TempIndex][TempIndex1].IPAddressPrimary = ListOfIPLists[TempIndex][TempIndex1].IPAddressPrimary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].IPAddressSecondary = ListOfIPLists[TempIndex][TempIndex1].IPAddressSecondary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].UDPPortPrimary = ListOfIPLists[TempIndex][TempIndex1].UDPPortPrimary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].UDPPortSecondary = ListOfIPLists[TempIndex][TempIndex1].UDPPortSecondary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].IGMPv3SSMPrimary = ListOfIPLists[TempIndex][TempIndex1].IGMPv3SSMPrimary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].IGMPv3SSMSecondary = ListOfIPLists[TempIndex][TempIndex1].IGMPv3SSMSecondary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].PayloadType = ListOfIPLists[TempIndex][TempIndex1].PayloadType;
                    }
                    else if (TempIndex == (int)VideoIPControlModel.Modes.SFP)
                    {
                        //SFP info is identical to rx and tx audio video but we need to change up the currently paired
                        //to the sfp index and then the SFP secondary is going to carry the mode as well as the IP speed.
                        ListOfIPListsBuffer[TempIndex][TempIndex1].IPAddressPrimary = ListOfIPLists[TempIndex][TempIndex1].IPAddressPrimary;
                        // SFP rows hold port addressing instead of stream data, so only address,
                        // mask and gateway are copied. Mode, port and saved-state fields shared
                        // with the stream tables are left as they were, apart from the saved flags
                        // copied below.
                        ListOfIPListsBuffer[TempIndex][TempIndex1].IPAddressSecondary = ListOfIPLists[TempIndex][TempIndex1].IPAddressSecondary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].SubnetMaskPrimary = ListOfIPLists[TempIndex][TempIndex1].SubnetMaskPrimary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].SubnetMaskSecondary = ListOfIPLists[TempIndex][TempIndex1].SubnetMaskSecondary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].GatewayPrimary = ListOfIPLists[TempIndex][TempIndex1].GatewayPrimary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].GatewaySecondary = ListOfIPLists[TempIndex][TempIndex1].GatewaySecondary;                        
                    }
                    else if (TempIndex == (int)VideoIPControlModel.Modes.RX_UNDERSTREAM || TempIndex == (int)VideoIPControlModel.Modes.TX_AUDIO_PRIMARY ||
                        TempIndex == (int)VideoIPControlModel.Modes.RX_AUDIO)
                    {
                        ListOfIPListsBuffer[TempIndex][TempIndex1].Mode = ListOfIPLists[TempIndex][TempIndex1].Mode;
                        // TX audio gets the same rebuilt display text as TX video, so the same
                        // parse rule applies to its Mode.
                        if (TempIndex == (int)VideoIPControlModel.Modes.TX_AUDIO_PRIMARY)
                        {
                            SharedEnums.eIpAudioMode VideoMode = (eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), ListOfIPListsBuffer[TempIndex][TempIndex1].Mode);
                            ListOfIPListsBuffer[TempIndex][TempIndex1].ModeDisplay = FormatAudioModeDisplay(VideoMode);
                        }
                        else
                        {
                            ListOfIPListsBuffer[TempIndex][TempIndex1].ModeDisplay = ListOfIPLists[TempIndex][TempIndex1].ModeDisplay;
                        }
                        //only apply when processing video strings!
                        ListOfIPListsBuffer[TempIndex][TempIndex1].IsST20227Enabled = ListOfIPLists[TempIndex][TempIndex1].IsST20227Enabled;
                        // The same SFP pairing fields are copied for the audio and understream
                        // tables.
                        ListOfIPListsBuffer[TempIndex][TempIndex1].SFPIndex = ListOfIPLists[TempIndex][TempIndex1].SFPIndex;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].SFPPrimary = ListOfIPLists[TempIndex][TempIndex1].SFPPrimary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].SFPSecondary = ListOfIPLists[TempIndex][TempIndex1].SFPSecondary;
                        //only apply when processing video strings!

                        ListOfIPListsBuffer[TempIndex][TempIndex1].IPAddressPrimary = ListOfIPLists[TempIndex][TempIndex1].IPAddressPrimary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].IPAddressSecondary = ListOfIPLists[TempIndex][TempIndex1].IPAddressSecondary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].UDPPortPrimary = ListOfIPLists[TempIndex][TempIndex1].UDPPortPrimary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].UDPPortSecondary = ListOfIPLists[TempIndex][TempIndex1].UDPPortSecondary;
                        ListOfIPListsBuffer[TempIndex][TempIndex1].PayloadType = ListOfIPLists[TempIndex][TempIndex1].PayloadType;
                        //we need to parse out the other systems
                        if (TempIndex == (int)VideoIPControlModel.Modes.RX_UNDERSTREAM && ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2 != null)
                        {
                            // The second understream stream takes its values from the live row's
                            // Stream2.
                            // This is skipped when the buffered row has no Stream2.
                            ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2.IsST20227Enabled = ListOfIPLists[TempIndex][TempIndex1].Stream2.IsST20227Enabled;
                            ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2.SFPIndex = ListOfIPLists[TempIndex][TempIndex1].Stream2.SFPIndex;
                            ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2.SFPPrimary = ListOfIPLists[TempIndex][TempIndex1].Stream2.SFPPrimary;
                            ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2.SFPSecondary = ListOfIPLists[TempIndex][TempIndex1].Stream2.SFPSecondary;
                            //only apply when processing video strings!

                            ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2.IPAddressPrimary = ListOfIPLists[TempIndex][TempIndex1].Stream2.IPAddressPrimary;
                            ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2.IPAddressSecondary = ListOfIPLists[TempIndex][TempIndex1].Stream2.IPAddressSecondary;
                            ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2.UDPPortPrimary = ListOfIPLists[TempIndex][TempIndex1].Stream2.UDPPortPrimary;
                            ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2.UDPPortSecondary = ListOfIPLists[TempIndex][TempIndex1].Stream2.UDPPortSecondary;
                            ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2.PayloadType = ListOfIPLists[TempIndex][TempIndex1].Stream2.PayloadType;
                            // HasUnsavedValue is taken from the live row's Stream2.
                            ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2.HasUnsavedValue = ListOfIPLists[TempIndex][TempIndex1].Stream2.HasUnsavedValue;
                            // The loop runs over and reads the live Stream2's IsSaved. The live
                            // row needs a non-null Stream2 whenever the buffered row has one.
                            for (int SavedIndex = 0; SavedIndex < ListOfIPLists[TempIndex][TempIndex1].Stream2.IsSaved.Count(); SavedIndex++)
                            {
                                // Each saved flag is copied one by one into the existing array, so
                                // the buffer's array must be as long as the live one.
                                ListOfIPListsBuffer[TempIndex][TempIndex1].Stream2.IsSaved[SavedIndex]    = ListOfIPLists[TempIndex][TempIndex1].Stream2.IsSaved[SavedIndex];
                            }
                        }
                    }

                    //Finally, save all the unsaved and saved items                    
                    ListOfIPListsBuffer[TempIndex][TempIndex1].HasUnsavedValue = ListOfIPLists[TempIndex][TempIndex1].HasUnsavedValue;
                    // Runs for every table, SFP included, after the table-specific copy. The
                    // buffered IsSaved array must be at least as long as the live one.
                    for (int IsSavedIndex = 0; IsSavedIndex < ListOfIPLists[TempIndex][TempIndex1].IsSaved.Count(); IsSavedIndex++)
                    {
                        ListOfIPListsBuffer[TempIndex][TempIndex1].IsSaved[IsSavedIndex] = ListOfIPLists[TempIndex][TempIndex1].IsSaved[IsSavedIndex];
                    }
                    //and now let the app know that you can rebuild the buffer if you need to.
                    for (int BufferIndex = 0; BufferIndex < buffersLoaded.Count(); BufferIndex++)
                    {
                        // Every buffersLoaded flag is cleared so the app knows the buffer can be
                        // rebuilt. This sits inside the row loop, so it repeats for each row, but
                        // the end result is the same. If every table is empty it never runs, and
                        // the flags keep their old values.
                        buffersLoaded[BufferIndex] = false;
                    }
                }
            }
            //and now that that's complete just save the sfp information.
            for (int TempIndex = 0; TempIndex < (SFPSpeedBuffer.Length); TempIndex++)
            {
                // The loop is bounded by SFPSpeedBuffer's length. Every live array and every other
                // buffer array here must be at least that long, or indexing throws.
                SFPSpeedBuffer[TempIndex] = SFPSpeed[TempIndex];
                SFPModeBuffer[TempIndex] = SFPMode[TempIndex];
                // Both the current and the saved SFP values are buffered, so the held copy can
                // still tell edited values apart from saved ones.
                SFPSpeedSavedBuffer[TempIndex] = SFPSpeedSaved[TempIndex];
                SFPModeSavedBuffer[TempIndex] = SFPModeSaved[TempIndex];
                SFPVideoInputStreamFormatBuffer[TempIndex] = SFPVideoInputStreamFormat[TempIndex];
                SFPVideoInputStreamFormatSavedBuffer[TempIndex] = SFPVideoInputStreamFormatSaved[TempIndex];
            }
            // Static routes are copied only up to the shorter of the two lists. Extra live routes
            // are not buffered, and extra buffer rows keep their old values.
            for (int TempIndex = 0; TempIndex < VideoIOSFPStaticRouteList.Count && TempIndex < VideoIOSFPStaticRouteListBuffer.Count; TempIndex++)
            {
                // Only addressing fields are copied here. Saved-state flags on the static route
                // rows are not carried into the buffer.
                VideoIOSFPStaticRouteListBuffer[TempIndex].IPAddressPrimary = VideoIOSFPStaticRouteList[TempIndex].IPAddressPrimary;
                VideoIOSFPStaticRouteListBuffer[TempIndex].IPAddressSecondary = VideoIOSFPStaticRouteList[TempIndex].IPAddressSecondary;
                VideoIOSFPStaticRouteListBuffer[TempIndex].SubnetMaskPrimary = VideoIOSFPStaticRouteList[TempIndex].SubnetMaskPrimary;
                VideoIOSFPStaticRouteListBuffer[TempIndex].SubnetMaskSecondary = VideoIOSFPStaticRouteList[TempIndex].SubnetMaskSecondary;
                VideoIOSFPStaticRouteListBuffer[TempIndex].GatewayPrimary = VideoIOSFPStaticRouteList[TempIndex].GatewayPrimary;
                VideoIOSFPStaticRouteListBuffer[TempIndex].GatewaySecondary = VideoIOSFPStaticRouteList[TempIndex].GatewaySecondary;
            }
        }
    }
}
