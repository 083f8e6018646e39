/*
 * Applies one bulk-configuration pass from the Auto* settings either to the stream entries of the
 * selected list or to the SFP settings, then refreshes the board list displays. When SFPs are not
 * checked, it walks a 1-based range of entries in ListOfIPLists[ListNumber] and writes addresses,
 * ports, IGMPv3 SSM sources, ST 2022-7 flags, payload types and modes into the entry or into its
 * Stream2. When SFPs are checked, it writes speed and mode per SFP, then local IP, subnet mask and
 * gateway into VideoIOSFPStaticRouteList or into the list entries. Changed settings are flagged as
 * unsaved. Each generated address or port becomes the seed for the next entry, so values form one
 * chain in loop order.
 */
#region Using

using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;


using EMS.Interfaces;




using LogNut;

using MMS_Master.Models;
using MMS_Master.Pages;
using MMS_Master.Properties;



using SharedEnums;


#endregion // Using

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
	public partial class VideoIPControlVM : IPControlVMBase
	{
        #region Methods

        #region Bulk Config

        /// <summary>
        /// Takes no arguments and returns nothing. It reads the Auto* bulk settings and the current
        /// list and board state from the view model and changes them in place. It ends by reporting
        /// any invalid value and refreshing the board list displays, but the early return inside
        /// the stream loop skips both of those final steps.
        /// </summary>
        private void BulkConfig()
        {
            // Runs before any board or SFP index below is worked out; nothing it might return is
            // kept here.
            Is16x8Board();

            // Starts true and is passed with the seed value to every GetIncIP and GetIncPort call.
            // The loops clear it as they go, and the module SFP loop raises it again before it
            // starts.
            bool firstRun = true;

            // Cleared before the pass and read only after all loops finish. Anything that sets it
            // during this pass does so from the methods called in between, and a true value
            // produces the single warning at the end.
            hasInvalidValue = false;
            // Reset at the start of every pass so its value from an earlier bulk configuration
            // does not carry into this one.
            haveDisplayedOctetIncMessage = false;
            // There are two separate paths. With SFPs unchecked, the pass configures the stream
            // entries of the current list; with SFPs checked, it configures per-SFP speed, mode
            // and network settings.
            if (!IsCheckedSFPs)
            {
                // Local copies of the primary (A) seeds. Each copy is overwritten with the value
                // just generated, so the Auto* settings themselves stay unchanged while the chain
                // moves forward.
                string recvip = AutoReceiveTransmitIP;
                string udpport = AutoUDPPort;
                string igmp = AutoiGMPv3SSMIP;
                // Seeds for the secondary (B) address, port and IGMPv3 SSM source. They are
                // chained the same way as the A seeds but independently of them.
                string recvipB = AutoReceiveTransmitIP2;
                string udpportB = AutoUDPPort2;
                string igmpB = AutoiGMPv3SSMIP2;

                string returnValue = "";
                // AutoRangeStart and AutoRangeEnd are 1-based entry numbers, and the list index in
                // this loop is rangeCount - 1. For example, a range of 3 to 5 touches indices 2, 3
                // and 4.
                int rangeStart = AutoRangeStart;
                int rangeEnd = AutoRangeEnd;
                // Holds the board of the current entry so the mode logic further down can ask
                // whether that board is JPEG XS.
                int boardNumber = 0;

                // The range is inclusive at both ends. If AutoRangeStart is greater than
                // AutoRangeEnd, the body never runs and only the final message check and display
                // refresh happen.
                for (int rangeCount = rangeStart; rangeCount <= rangeEnd; rangeCount++)
                {
                    // Stop any value from trying to be accessed out of bounds.
                    boardNumber = GetBoardNumberFromIndex(rangeCount - 1, ((ListNumber == 0) || (ListNumber == 2) || (ListNumber == 4)));
                    // The flag passed to GetBoardNumberFromIndex is true only for lists 0, 2 and
                    // 4. Once the board number reaches BoardStatuses.Length the method returns at
                    // once, so later entries are left untouched and neither the invalid-value
                    // message nor UpdateIPBoardListDisplays runs for this pass.
                    if (boardNumber >= BoardStatuses.Length)
                    {
                        return;
                    }

                    // Entries past the end of the list or holding null are skipped. The loop still
                    // continues past them, and firstRun is still cleared for them.
                    if ((rangeCount - 1 < ListOfIPLists[ListNumber].Count) && (ListOfIPLists[ListNumber][rangeCount - 1] != null))
                    {
                        // Stream2 is the target only when the list is video, the edit is not aimed
                        // at stream 1, and the entry reports JPEG XS support. Non-video lists,
                        // stream 1 edits and entries without JPEG XS support all fall to the else
                        // branch and edit the entry itself.
                        if (IsCheckedVideo && !IsAutoStream1 && ListOfIPLists[ListNumber][rangeCount - 1].SupportsJPEGXS)
                        {
                            // Each enabled field goes through three steps: generate a value from
                            // the seed, write it only if it differs from the current value, then
                            // make it the next seed.
                            if (AutoReceiveTransmitIPEnable)
                            {
                                // The last two arguments are labels handed to GetIncIP along with
                                // the field. Here the direction label follows IsCheckedInputs,
                                // giving Input or Output.
                                returnValue = GetIncIP(recvip, ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IPAddressPrimary, GetOctet(AutoReceiveTransmitOctet), AutoReceiveTransmitInc, firstRun, rangeCount, "Receive IP A", ((IsCheckedInputs) ? "Input" : "Output")).ToString();
                                // Comparing first keeps unchanged entries from being flagged, so
                                // an entry whose value already matches keeps its saved state.
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IPAddressPrimary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IPAddressPrimary = returnValue;
                                    // Each field has its own slot in IsSaved, indexed by its
                                    // eIpStreamFormatValues member. Only the changed field is
                                    // marked STR_Unsaved, while HasUnsavedValue flags the stream
                                    // as a whole.
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsSaved[(int)eIpStreamFormatValues.ipRecv] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.HasUnsavedValue = true;
                                }

                                // The seed is replaced even when nothing was written, so the next
                                // entry is generated from this entry's result rather than from the
                                // original setting.
                                recvip = returnValue;
                            }

                            if (AutoUDPPortEnable)
                            {
                                // Ports go through GetIncPort, which takes no octet argument, only
                                // the increment setting. The port chains through udpport in the
                                // same way the addresses chain.
                                returnValue = GetIncPort(udpport, ListOfIPLists[ListNumber][rangeCount - 1].Stream2.UDPPortPrimary, AutoUDPPortInc, firstRun, rangeCount, "UDP Port A", ((IsCheckedInputs) ? "Input" : "Output")).ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].Stream2.UDPPortPrimary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.UDPPortPrimary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsSaved[(int)eIpStreamFormatValues.udp] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.HasUnsavedValue = true;
                                }

                                udpport = returnValue;
                            }

                            // Unlike the address and port fields, the IGMPv3 SSM call always
                            // passes Input as its direction label, whichever of inputs or outputs
                            // is checked.
                            if (AutoiGMPv3SSMEnable)
                            {
                                returnValue = GetIncIP(igmp, ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IGMPv3SSMPrimary, GetOctet(AutoiGMPv3SSMOctet), AutoiGMPv3SSMInc, firstRun, rangeCount, "IGMPv3 SSM", "Input").ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IGMPv3SSMPrimary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IGMPv3SSMPrimary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsSaved[(int)eIpStreamFormatValues.igmp] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.HasUnsavedValue = true;
                                }

                                igmp = returnValue;
                            }

                            // The B fields repeat the A logic against the Secondary properties and
                            // the eIpStreamFormatValues members ending in 2. They use their own
                            // octet and increment settings.
                            if (AutoReceiveTransmitIPEnable2)
                            {
                                returnValue = GetIncIP(recvipB, ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IPAddressSecondary, GetOctet(AutoReceiveTransmitOctet2), AutoReceiveTransmitInc2, firstRun, rangeCount, "Receive IP B", ((IsCheckedInputs) ? "Input" : "Output")).ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IPAddressSecondary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IPAddressSecondary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsSaved[(int)eIpStreamFormatValues.ipRecv2] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.HasUnsavedValue = true;
                                }

                                recvipB = returnValue;
                            }

                            // The secondary port chains through udpportB, separately from the
                            // primary port chain.
                            if (AutoUDPPortEnable2)
                            {
                                returnValue = GetIncPort(udpportB, ListOfIPLists[ListNumber][rangeCount - 1].Stream2.UDPPortSecondary, AutoUDPPortInc2, firstRun, rangeCount, "UDP Port B", ((IsCheckedInputs) ? "Input" : "Output")).ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].Stream2.UDPPortSecondary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.UDPPortSecondary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsSaved[(int)eIpStreamFormatValues.udp2] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.HasUnsavedValue = true;
                                }

                                udpportB = returnValue;
                            }

                            // The secondary IGMPv3 SSM source uses its own label, and it also
                            // passes Input regardless of direction.
                            if (AutoiGMPv3SSMEnable2)
                            {
                                returnValue = GetIncIP(igmpB, ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IGMPv3SSMSecondary, GetOctet(AutoiGMPv3SSMOctet2), AutoiGMPv3SSMInc2, firstRun, rangeCount, "IGMPv3 SSM B", "Input").ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IGMPv3SSMSecondary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IGMPv3SSMSecondary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsSaved[(int)eIpStreamFormatValues.igmp2] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.HasUnsavedValue = true;
                                }

                                igmpB = returnValue;
                            }

                            // In this Stream2 branch the ST 2022-7 flag is changed on this stream
                            // only. The other lists are not touched here, unlike in the else
                            // branch below.
                            if (AutoST20227Enable)
                            {
                                if (ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsST20227Enabled != AutoST20227EnableIsChecked)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsST20227Enabled = AutoST20227EnableIsChecked;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsSaved[(int)eIpStreamFormatValues.st20227mode] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.HasUnsavedValue = true;
                                }

                                // When ST 2022-7 and payload type are both enabled, the payload
                                // type is written here first. The following block then finds the
                                // values equal and writes nothing more.
                                if (AutoPayloadTypeEnable)
                                {
                                    if (AutoPayloadType.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].Stream2.PayloadType) != 0)
                                    {
                                        ListOfIPLists[ListNumber][rangeCount - 1].Stream2.PayloadType = AutoPayloadType;
                                        ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsSaved[(int)eIpStreamFormatValues.txType] = STR_Unsaved;
                                        ListOfIPLists[ListNumber][rangeCount - 1].Stream2.HasUnsavedValue = true;
                                    }
                                }
                            }

                            // AutoPayloadType is compared as a string against the stored payload
                            // type. A mode change later in the same iteration can replace it with
                            // a format default.
                            if (AutoPayloadTypeEnable)
                            {
                                if (AutoPayloadType.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].Stream2.PayloadType) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.PayloadType = AutoPayloadType;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsSaved[(int)eIpStreamFormatValues.txType] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].Stream2.HasUnsavedValue = true;
                                }
                            }
                        }
                        else
                        {
                            // Non-Stream2 path: the same address, port and source fields are
                            // written directly on the list entry.
                            if (AutoReceiveTransmitIPEnable)
                            {
                                // The seeds are shared with the Stream2 branch, so each seed
                                // carries from one entry to the next whichever branch each entry
                                // took.
                                returnValue = GetIncIP(recvip, ListOfIPLists[ListNumber][rangeCount - 1].IPAddressPrimary, GetOctet(AutoReceiveTransmitOctet), AutoReceiveTransmitInc, firstRun, rangeCount, "Receive IP A", ((IsCheckedInputs) ? "Input" : "Output")).ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].IPAddressPrimary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].IPAddressPrimary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.ipRecv] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                recvip = returnValue;
                            }

                            if (AutoUDPPortEnable)
                            {
                                // udpport continues from whichever branch handled the previous
                                // entry, so a mix of JPEG XS and other entries still feeds a
                                // single chain of seeds.
                                returnValue = GetIncPort(udpport, ListOfIPLists[ListNumber][rangeCount - 1].UDPPortPrimary, AutoUDPPortInc, firstRun, rangeCount, "UDP Port A", ((IsCheckedInputs) ? "Input" : "Output")).ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].UDPPortPrimary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].UDPPortPrimary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.udp] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                udpport = returnValue;
                            }

                            if (AutoiGMPv3SSMEnable)
                            {
                                // IGMPv3 SSM source for the entry itself, again with a fixed Input
                                // label.
                                returnValue = GetIncIP(igmp, ListOfIPLists[ListNumber][rangeCount - 1].IGMPv3SSMPrimary, GetOctet(AutoiGMPv3SSMOctet), AutoiGMPv3SSMInc, firstRun, rangeCount, "IGMPv3 SSM", "Input").ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].IGMPv3SSMPrimary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].IGMPv3SSMPrimary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.igmp] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                igmp = returnValue;
                            }

                            if (AutoReceiveTransmitIPEnable2)
                            {
                                // Secondary receive or transmit address for the entry, seeded from
                                // recvipB, which is shared with the Stream2 branch.
                                returnValue = GetIncIP(recvipB, ListOfIPLists[ListNumber][rangeCount - 1].IPAddressSecondary, GetOctet(AutoReceiveTransmitOctet2), AutoReceiveTransmitInc2, firstRun, rangeCount, "Receive IP B", ((IsCheckedInputs) ? "Input" : "Output")).ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].IPAddressSecondary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].IPAddressSecondary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.ipRecv2] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                recvipB = returnValue;
                            }

                            if (AutoUDPPortEnable2)
                            {
                                returnValue = GetIncPort(udpportB, ListOfIPLists[ListNumber][rangeCount - 1].UDPPortSecondary, AutoUDPPortInc2, firstRun, rangeCount, "UDP Port B", ((IsCheckedInputs) ? "Input" : "Output")).ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].UDPPortSecondary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].UDPPortSecondary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.udp2] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                udpportB = returnValue;
                            }

                            if (AutoiGMPv3SSMEnable2)
                            {
                                // Secondary IGMPv3 SSM source, chained through igmpB.
                                returnValue = GetIncIP(igmpB, ListOfIPLists[ListNumber][rangeCount - 1].IGMPv3SSMSecondary, GetOctet(AutoiGMPv3SSMOctet2), AutoiGMPv3SSMInc2, firstRun, rangeCount, "IGMPv3 SSM B", "Input").ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].IGMPv3SSMSecondary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].IGMPv3SSMSecondary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.igmp2] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                igmpB = returnValue;
                            }

                            // A change to ST 2022-7 here is mirrored into the same index of
                            // ListOfIPLists[OtherOffset1] and ListOfIPLists[OtherOffset2], so all
                            // three lists hold the same flag. The mirroring happens only when this
                            // list's value differed.
                            if (AutoST20227Enable)
                            {
                                if (ListOfIPLists[ListNumber][rangeCount - 1].IsST20227Enabled != AutoST20227EnableIsChecked)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsST20227Enabled = AutoST20227EnableIsChecked;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.st20227mode] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                    // The other two lists are written and flagged unsaved without
                                    // their own current values being compared first.
                                    ListOfIPLists[OtherOffset1][rangeCount - 1].IsST20227Enabled = AutoST20227EnableIsChecked;
                                    ListOfIPLists[OtherOffset1][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.st20227mode] = STR_Unsaved;
                                    ListOfIPLists[OtherOffset1][rangeCount - 1].HasUnsavedValue = true;
                                    ListOfIPLists[OtherOffset2][rangeCount - 1].IsST20227Enabled = AutoST20227EnableIsChecked;
                                    ListOfIPLists[OtherOffset2][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.st20227mode] = STR_Unsaved;
                                    ListOfIPLists[OtherOffset2][rangeCount - 1].HasUnsavedValue = true;
                                }
                            }

                            // Payload type for the entry itself. A mode change later in this
                            // iteration can replace it with a format default.
                            if (AutoPayloadTypeEnable)
                            {
                                if (AutoPayloadType.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].PayloadType) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].PayloadType = AutoPayloadType;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.txType] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }
                            }
                        }

                        // Mode handling runs for every in-range, non-null entry, whichever branch
                        // above edited its addresses.
                        if (AutoModeEnable)
                        {
                            // What should the mode be set to.
                            if (IsCheckedVideo)
                            {
                                // Video lists take the mode string from AutoModeVideo. Any other
                                // list builds an audio mode from AutoModeAudio and the audio
                                // channel, even when the list is neither video nor audio.
                                returnValue = ConvertIPVideoModeEnumToStringMode(AutoModeVideo);
                            }
                            else
                            {
                                // Audio return value.
                                returnValue = ConvertIPAudioModeEnumToStringMode((ushort)EncodeAudioMode(AutoModeAudio, Convert.ToUInt16(AutoAudioChannel)));
                            }

                            // Captured before any write so the TICO check can compare the new mode
                            // with what the entry held before.
                            string oldMode = ListOfIPLists[ListNumber][rangeCount - 1].Mode;
                            // Stream 1 edits compare with the entry's own Mode, and other edits
                            // compare with Stream2.Mode. Nothing below runs when the chosen mode
                            // already matches.
                            if ((IsAutoStream1 && (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].Mode) != 0))
                                || (!IsAutoStream1 && (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].Stream2.Mode) != 0)))
                            {
                                // For video, boardStart rounds the index down to the first entry
                                // of its group of four. For example, rangeCount 7 gives index 6,
                                // and 6 - (6 % 4) = 4.
                                if (IsCheckedVideo)
                                {
                                    // The board start for where ever the SFP is on the board IE or there it starts.
                                    int boardStart = (rangeCount - 1) - ((rangeCount - 1) % 4);

                                    // Stream 1 on a board that is not JPEG XS edits the entry
                                    // itself, and stream 2 on a JPEG XS board edits Stream2. The
                                    // other two combinations write no mode, and the payload
                                    // defaults below use the same test, so those combinations are
                                    // skipped there too.
                                    if (IsAutoStream1 && !IsJPEGXSBoard(boardNumber))
                                    {
                                        // The first entry of each group of four takes the new mode
                                        // directly.
                                        if ((rangeCount - 1) % 4 == 0)
                                        {
                                            ListOfIPLists[ListNumber][rangeCount - 1].Mode = returnValue;
                                            ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[0] = STR_Unsaved;
                                            ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                            ListOfIPLists[ListNumber][rangeCount - 1].ModeDisplay = returnValue;
                                            // The check covers both directions: switching into or
                                            // out of a TICO mode calls SetStreamsToFromTICO for
                                            // this index, with -1 as its second argument.
                                            if (IsModeTICO(returnValue) || IsModeTICO(oldMode))
                                            {
                                                SetStreamsToFromTICO(rangeCount - 1, -1, returnValue, ListNumber);
                                            }
                                        }
                                        else
                                        {
                                            // For the other three entries of a group, a TICO mode
                                            // on the group's first entry blocks the write. The
                                            // loop runs in ascending order, so if the group start
                                            // lies inside the range it already holds the new mode
                                            // here, and a newly chosen TICO mode is seen.
                                            if (boardStart < ListOfIPLists[ListNumber].Count && IsModeTICO(ListOfIPLists[ListNumber][boardStart].Mode))
                                            {
                                                // TICO associated with the format of the board so now associate it with the SFP as well.
                                                if (IsCheckedOutputs && (rangeCount - 1) == 1)
                                                {
                                                    // Only list index 1 on outputs gets this display
                                                    // text, built from the group start's mode plus a
                                                    // second line. Mode and the saved flags stay
                                                    // unchanged, and any other entry in this case is
                                                    // left untouched.
                                                    ListOfIPLists[ListNumber][rangeCount - 1].ModeDisplay = ListOfIPLists[ListNumber][boardStart].Mode + "\n1080p Monitor";
                                                }
                                            }
                                            else
                                            {
                                                // When the group start is not in a TICO mode, the
                                                // entry takes the new mode just as a group start
                                                // does.
                                                ListOfIPLists[ListNumber][rangeCount - 1].Mode = returnValue;
                                                ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[0] = STR_Unsaved;
                                                ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                                ListOfIPLists[ListNumber][rangeCount - 1].ModeDisplay = returnValue;
                                            }
                                        }
                                    }
                                    else if (!IsAutoStream1 && IsJPEGXSBoard(boardNumber))
                                    {
                                        // On JPEG XS boards the stream 2 mode is kept on Stream2,
                                        // and the entry's own Mode is left unchanged.
                                        ListOfIPLists[ListNumber][rangeCount - 1].Stream2.Mode = returnValue;
                                        ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsSaved[0] = STR_Unsaved;
                                        ListOfIPLists[ListNumber][rangeCount - 1].Stream2.HasUnsavedValue = true;
                                        ListOfIPLists[ListNumber][rangeCount - 1].Stream2.ModeDisplay = returnValue;
                                    }
                                }
                                else if (IsCheckedAudio)
                                {
                                    // Enum.Parse throws ArgumentException if the mode string is
                                    // neither a name nor a number of eIpAudioMode. Nothing here
                                    // catches it, so the exception would end the whole pass at
                                    // this entry.
                                    eIpAudioMode newMode = (eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), returnValue);
                                    ListOfIPLists[ListNumber][rangeCount - 1].ModeDisplay = FormatAudioModeDisplay(newMode);
                                    ListOfIPLists[ListNumber][rangeCount - 1].Mode = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[0] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                // Payload defaults run only after a mode change, and they come
                                // after the AutoPayloadType writes above. So when the mode
                                // changes, a default here replaces the bulk payload type in the
                                // same pass.
                                if (IsCheckedVideo)
                                {
                                    if (IsAutoStream1 && !IsJPEGXSBoard(boardNumber))
                                    {
                                        // Both 2022-6 formats share one default, and both 2110-20
                                        // formats share another. Any other stream 1 video mode
                                        // leaves the payload type alone.
                                        if ((returnValue.CompareTo(Resources.STREAM_FORMAT_2022_6) == 0) || (returnValue.CompareTo(Resources.STREAM_FORMAT_4K_TICO_2022_6) == 0))
                                        {
                                            // Convert.ToInt16 parses the stored payload string. A
                                            // non-numeric string throws FormatException, a value
                                            // outside the Int16 range throws OverflowException,
                                            // and a null string yields 0.
                                            if (Convert.ToInt16(ListOfIPLists[ListNumber][rangeCount - 1].PayloadType) != defaultPayloadType20226)
                                            {
                                                ListOfIPLists[ListNumber][rangeCount - 1].PayloadType = defaultPayloadType20226.ToString();
                                                ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.txType] = STR_Unsaved;
                                                ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                            }
                                        }
                                        else if ((returnValue.CompareTo(Resources.STREAM_FORMAT_2110_20) == 0) || (returnValue.CompareTo(Resources.STREAM_FORMAT_4K_2110_20) == 0))
                                        {
                                            if (Convert.ToInt16(ListOfIPLists[ListNumber][rangeCount - 1].PayloadType) != defaultPayloadType2110)
                                            {
                                                ListOfIPLists[ListNumber][rangeCount - 1].PayloadType = defaultPayloadType2110.ToString();
                                                ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.txType] = STR_Unsaved;
                                                ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                            }
                                        }
                                    }
                                    else if (!IsAutoStream1 && IsJPEGXSBoard(boardNumber))
                                    {
                                        // The 2110-22 default is applied for every mode except the
                                        // output monitor, 5:1 and 10:1 JPEG XS formats, and it is
                                        // applied explicitly for the 20:1 format.
                                        if (((returnValue.CompareTo(Resources.STREAM_FORMAT_2110_20_Output_Monitor) != 0) &&
                                            (returnValue.CompareTo(Resources.STREAM_FORMAT_2110_22_5_1_JPEG_XS) != 0) &&
                                            (returnValue.CompareTo(Resources.STREAM_FORMAT_2110_22_10_1_JPEG_XS) != 0)) ||
                                            (returnValue.CompareTo(Resources.STREAM_FORMAT_2110_22_20_1_JPEG_XS) == 0))
                                        {
                                            if (Convert.ToInt16(ListOfIPLists[ListNumber][rangeCount - 1].Stream2.PayloadType) != defaultPayloadType2110_22)
                                            {
                                                ListOfIPLists[ListNumber][rangeCount - 1].Stream2.PayloadType = defaultPayloadType2110_22.ToString();
                                                ListOfIPLists[ListNumber][rangeCount - 1].Stream2.IsSaved[(int)eIpStreamFormatValues.txType] = STR_Unsaved;
                                                ListOfIPLists[ListNumber][rangeCount - 1].Stream2.HasUnsavedValue = true;
                                            }
                                        }
                                    }
                                }
                                else if (IsCheckedAudio)
                                {
                                    // Audio entries get the audio default on any mode change,
                                    // whatever channel was chosen.
                                    if (Convert.ToInt16(ListOfIPLists[ListNumber][rangeCount - 1].PayloadType) != defaultPayloadTypeAudio)
                                    {
                                        ListOfIPLists[ListNumber][rangeCount - 1].PayloadType = defaultPayloadTypeAudio.ToString();
                                        ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.txType] = STR_Unsaved;
                                        ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                    }
                                }
                                else
                                {
                                    // Any list that is neither video nor audio reaches this branch
                                    // and takes the ancillary default, even though no mode was
                                    // written for it above.
                                    if (Convert.ToInt16(ListOfIPLists[ListNumber][rangeCount - 1].PayloadType) != defaultPayloadTypeAnc)
                                    {
                                        ListOfIPLists[ListNumber][rangeCount - 1].PayloadType = defaultPayloadTypeAnc.ToString();
                                        ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eIpStreamFormatValues.txType] = STR_Unsaved;
                                        ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                    }
                                }
                            }
                        }
                    }

                    // Cleared at the end of every iteration, including skipped ones. So if the
                    // first entry of the range is null or past the list, no entry is ever
                    // generated with firstRun true.
                    firstRun = false;
                }
            }
            else
            {
                // SFP speed covers two separate ranges, video board SFPs and module SFPs, and each
                // is applied only when its own enable is set.
                if (AutoSFPSpeedEnable)
                {
                    string currentSpeed;

                    if (AutoSFPVideoEnable)
                    {
                        // Video SFP numbers are 1-based, so AutoSFPVideoStart - 1 is the first
                        // index and AutoSFPVideoEnd acts as an exclusive index bound. The count
                        // check stops writes past SFPSpeed. For example, start 2 and end 3 touch
                        // indices 1 and 2.
                        for (int rangeCount = AutoSFPVideoStart - 1; rangeCount <  AutoSFPVideoEnd && rangeCount < SFPSpeed.Count(); rangeCount++)
                        {
                            currentSpeed = SFPSpeed[rangeCount];

                            if (currentSpeed.CompareTo(AutoSFPSpeedActive) != 0)
                            {
                                // Speed changes are tracked in the parallel SFPSpeedSaved list
                                // rather than in an IsSaved array.
                                SFPSpeed[rangeCount] = AutoSFPSpeedActive;
                                SFPSpeedSaved[rangeCount] = STR_Unsaved;
                            }
                        }
                    }

                    if (AutoSFPModEnable)
                    {
                        for (int rangeCount = AutoSFPModStart - 1; rangeCount <  AutoSFPModEnd; rangeCount++)
                        {
                            // Module SFPs sit after the 16x8 board entries, so the index is
                            // shifted by num16x8Boards. With num16x8Boards at 2, module SFPs 1 to
                            // 3 map to indices 2, 3 and 4.
                            int i = rangeCount + num16x8Boards;

                            if (i < SFPSpeed.Count())
                            {
                                currentSpeed = SFPSpeed[i];

                                if (currentSpeed.CompareTo(AutoSFPSpeedActive) != 0)
                                {
                                    SFPSpeed[i] = AutoSFPSpeedActive;
                                    SFPSpeedSaved[i] = STR_Unsaved;
                                }

                                // Called for every in-range module SFP whether or not its speed
                                // changed, and always with currentVideoBoard rather than the index
                                // i.
                                GreyOutSFPsJpegXS(ConvertSFPSpeedStringToEnum(AutoSFPSpeedActive), currentVideoBoard);
                            }
                        }
                    }

                    // Refreshes the selected board's displayed speed and saved state from the
                    // lists just updated.
                    ActiveSFPSpeed = SFPSpeed[selectedVideoBoard];
                    IsSavedSpeed = SFPSpeedSaved[selectedVideoBoard];
                }

                // SFP mode uses the same two ranges and the same index shift as speed.
                if (AutoSFPModeEnable)
                {
                    string currentMode;

                    if (AutoSFPVideoEnable)
                    {
                        for (int rangeCount = AutoSFPVideoStart - 1; rangeCount < AutoSFPVideoEnd && rangeCount < SFPMode.Count(); rangeCount++)
                        {
                            currentMode = SFPMode[rangeCount];

                            if (currentMode.CompareTo(AutoSFPModeActive) != 0)
                            {
                                SFPMode[rangeCount] = AutoSFPModeActive;
                                SFPModeSaved[rangeCount] = STR_Unsaved;
                            }

                            // Each SFP's inputs and outputs are greyed to match the chosen mode
                            // whether or not the stored mode changed. Any mode string other than
                            // the two listed falls back to mode2in1out.
                            switch (AutoSFPModeActive)
                            {
                                case "- 4 in / 2 out -":
                                    {
                                        GreyOutInputsOutputs(eIpSfpStreamMode.mode4in2out, rangeCount);
                                    }
                                    break;

                                case "- 8 in / 4 out -":
                                    {
                                        GreyOutInputsOutputs(eIpSfpStreamMode.mode8in4out, rangeCount);
                                    }
                                    break;

                                default:
                                    {
                                        GreyOutInputsOutputs(eIpSfpStreamMode.mode2in1out, rangeCount);
                                    }
                                    break;
                            }
                        }
                    }

                    if (AutoSFPModEnable)
                    {
                        for (int rangeCount = AutoSFPModStart - 1; rangeCount < AutoSFPModEnd; rangeCount++)
                        {
                            // Module SFP modes use the same num16x8Boards shift as the speed loop.
                            int i = rangeCount + num16x8Boards;

                            if (i < SFPMode.Count())
                            {
                                currentMode = SFPMode[i];

                                if (currentMode.CompareTo(AutoSFPModeActive) != 0)
                                {
                                    SFPMode[i] = AutoSFPModeActive;
                                    SFPModeSaved[i] = STR_Unsaved;
                                }

                                // Same mapping as for the video SFPs, keyed by the shifted index
                                // i.
                                switch (AutoSFPModeActive)
                                {
                                    case "- 4 in / 2 out -":
                                        {
                                            GreyOutInputsOutputs(eIpSfpStreamMode.mode4in2out, i);
                                        }
                                        break;

                                    case "- 8 in / 4 out -":
                                        {
                                            GreyOutInputsOutputs(eIpSfpStreamMode.mode8in4out, i);
                                        }
                                        break;

                                    default:
                                        {
                                            GreyOutInputsOutputs(eIpSfpStreamMode.mode2in1out, i);
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    // Shows the selected board's mode and saved state after the updates.
                    ActiveSFPMode = SFPMode[selectedVideoBoard];
                    IsSavedMode = SFPModeSaved[selectedVideoBoard];
                }

                // Seeds for local IP, subnet mask and gateway, A and B, used by both the static
                // route path and the list path. They chain in the same way as the stream
                // addresses.
                string localIPAdd = AutoSFPLocalIP;
                string subnetMask = AutoSFPSubnetMask;
                string localGateway = AutoSFPGateway;
                string localIPAddB = AutoSFPLocalIP2;
                string subnetMaskB = AutoSFPSubnetMask2;
                string gatewayB = AutoSFPGateway2;

                string returnValue = "";
                int rangeStart = AutoRangeStart;
                int rangeEnd = AutoRangeEnd;
                // Used only by the loop that does not target static routes, where the step size
                // depends on the SFP mode of the current entry.
                int rangeIncrement = 1;

                // Static route settings live in VideoIOSFPStaticRouteList, indexed per SFP from 0.
                // The other path writes the same kind of values into the list entries instead.
                if (this.IsCheckedStaticRoute)
                {
                    if (AutoSFPVideoEnable)
                    {
                        // The loop is bounded by SFPMode.Count(), and each write also needs the
                        // index to fall inside VideoIOSFPStaticRouteList.
                        for (int rangeCount = AutoSFPVideoStart - 1; rangeCount < AutoSFPVideoEnd && rangeCount < SFPMode.Count(); rangeCount++)
                        {
                            if (rangeCount < VideoIOSFPStaticRouteList.Count())
                            {
                                if (AutoSFPLocalIPEnable)
                                {
                                    // Here the index passed to GetIncIP is 0-based, unlike the
                                    // 1-based rangeCount passed in the stream loop.
                                    returnValue = GetIncIP(localIPAdd, VideoIOSFPStaticRouteList[rangeCount].IPAddressPrimary, GetOctet(AutoSFPLocalIPOctet), AutoSFPLocalIPInc, firstRun, rangeCount, "Local IP A", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[rangeCount].IPAddressPrimary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[rangeCount].IPAddressPrimary = returnValue;
                                        // Static route entries use eSFPlistValues to pick their
                                        // IsSaved slot.
                                        VideoIOSFPStaticRouteList[rangeCount].IsSaved[(int)eSFPlistValues.localIpA] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[rangeCount].HasUnsavedValue = true;
                                    }

                                    localIPAdd = returnValue;
                                }

                                if (AutoSFPSubnetMaskEnable)
                                {
                                    returnValue = GetIncIP(subnetMask, VideoIOSFPStaticRouteList[rangeCount].SubnetMaskPrimary, GetOctet(AutoSFPSubnetMaskOctet), AutoSFPSubnetMaskInc, firstRun, rangeCount, "Subnet Mask A", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[rangeCount].SubnetMaskPrimary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[rangeCount].SubnetMaskPrimary = returnValue;
                                        VideoIOSFPStaticRouteList[rangeCount].IsSaved[(int)eSFPlistValues.subnetMaskA] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[rangeCount].HasUnsavedValue = true;
                                    }

                                    subnetMask = returnValue;
                                }

                                if (AutoSFPGatewayEnable)
                                {
                                    returnValue = GetIncIP(localGateway, VideoIOSFPStaticRouteList[rangeCount].GatewayPrimary, GetOctet(AutoSFPGatewayOctet), AutoSFPGatewayInc, firstRun, rangeCount, "Gateway A", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[rangeCount].GatewayPrimary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[rangeCount].GatewayPrimary = returnValue;
                                        VideoIOSFPStaticRouteList[rangeCount].IsSaved[(int)eSFPlistValues.gatewayA] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[rangeCount].HasUnsavedValue = true;
                                    }

                                    localGateway = returnValue;
                                }

                                if (AutoSFPLocalIPEnable2)
                                {
                                    returnValue = GetIncIP(localIPAddB, VideoIOSFPStaticRouteList[rangeCount].IPAddressSecondary, GetOctet(AutoSFPLocalIPOctet2), AutoSFPLocalIPInc2, firstRun, rangeCount, "Local IP B", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[rangeCount].IPAddressSecondary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[rangeCount].IPAddressSecondary = returnValue;
                                        VideoIOSFPStaticRouteList[rangeCount].IsSaved[(int)eSFPlistValues.localIpB] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[rangeCount].HasUnsavedValue = true;
                                    }

                                    localIPAddB = returnValue;
                                }

                                if (AutoSFPSubnetMaskEnable2)
                                {
                                    returnValue = GetIncIP(subnetMaskB, VideoIOSFPStaticRouteList[rangeCount].SubnetMaskSecondary, GetOctet(AutoSFPSubnetMaskOctet2), AutoSFPSubnetMaskInc2, firstRun, rangeCount, "Subnet Mask B", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[rangeCount].SubnetMaskSecondary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[rangeCount].SubnetMaskSecondary = returnValue;
                                        VideoIOSFPStaticRouteList[rangeCount].IsSaved[(int)eSFPlistValues.subnetMaskB] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[rangeCount].HasUnsavedValue = true;
                                    }

                                    subnetMaskB = returnValue;
                                }

                                if (AutoSFPGatewayEnable2)
                                {
                                    returnValue = GetIncIP(gatewayB, VideoIOSFPStaticRouteList[rangeCount].GatewaySecondary, GetOctet(AutoSFPGatewayOctet2), AutoSFPGatewayInc2, firstRun, rangeCount, "Gateway B", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[rangeCount].GatewaySecondary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[rangeCount].GatewaySecondary = returnValue;
                                        VideoIOSFPStaticRouteList[rangeCount].IsSaved[(int)eSFPlistValues.gatewayB] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[rangeCount].HasUnsavedValue = true;
                                    }

                                    gatewayB = returnValue;
                                }
                            }

                            // Cleared on every iteration, even when the index lies beyond
                            // VideoIOSFPStaticRouteList.
                            firstRun = false;
                        }
                    }

                    if (AutoSFPModEnable)
                    {
                        // firstRun is raised again for the module SFPs, but the seeds are not
                        // reset. If the video SFP loop ran, the first module SFP starts from the
                        // last value generated for the video SFPs.
                        firstRun = true;

                        for (int rangeCount = AutoSFPModStart - 1; rangeCount <  AutoSFPModEnd; rangeCount++)
                        {
                            // Module SFPs use the same num16x8Boards shift as the speed and mode
                            // loops.
                            int i = rangeCount + num16x8Boards;

                            if (i < VideoIOSFPStaticRouteList.Count())
                            {
                                if (AutoSFPLocalIPEnable)
                                {
                                    // The shifted index i, not rangeCount, is both the list index
                                    // and the value passed to GetIncIP.
                                    returnValue = GetIncIP(localIPAdd, VideoIOSFPStaticRouteList[i].IPAddressPrimary, GetOctet(AutoSFPLocalIPOctet), AutoSFPLocalIPInc, firstRun, i, "Local IP A", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[i].IPAddressPrimary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[i].IPAddressPrimary = returnValue;
                                        VideoIOSFPStaticRouteList[i].IsSaved[(int)eSFPlistValues.localIpA] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                                    }

                                    localIPAdd = returnValue;
                                }

                                if (AutoSFPSubnetMaskEnable)
                                {
                                    returnValue = GetIncIP(subnetMask, VideoIOSFPStaticRouteList[i].SubnetMaskPrimary, GetOctet(AutoSFPSubnetMaskOctet), AutoSFPSubnetMaskInc, firstRun, i, "Subnet Mask A", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[i].SubnetMaskPrimary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[i].SubnetMaskPrimary = returnValue;
                                        VideoIOSFPStaticRouteList[i].IsSaved[(int)eSFPlistValues.subnetMaskA] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                                    }

                                    subnetMask = returnValue;
                                }

                                if (AutoSFPGatewayEnable)
                                {
                                    returnValue = GetIncIP(localGateway, VideoIOSFPStaticRouteList[i].GatewayPrimary, GetOctet(AutoSFPGatewayOctet), AutoSFPGatewayInc, firstRun, i, "Gateway A", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[i].GatewayPrimary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[i].GatewayPrimary = returnValue;
                                        VideoIOSFPStaticRouteList[i].IsSaved[(int)eSFPlistValues.gatewayA] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                                    }

                                    localGateway = returnValue;
                                }

                                if (AutoSFPLocalIPEnable2)
                                {
                                    returnValue = GetIncIP(localIPAddB, VideoIOSFPStaticRouteList[i].IPAddressSecondary, GetOctet(AutoSFPLocalIPOctet2), AutoSFPLocalIPInc2, firstRun, i, "Local IP B", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[i].IPAddressSecondary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[i].IPAddressSecondary = returnValue;
                                        VideoIOSFPStaticRouteList[i].IsSaved[(int)eSFPlistValues.localIpB] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                                    }

                                    localIPAddB = returnValue;
                                }

                                if (AutoSFPSubnetMaskEnable2)
                                {
                                    returnValue = GetIncIP(subnetMaskB, VideoIOSFPStaticRouteList[i].SubnetMaskSecondary, GetOctet(AutoSFPSubnetMaskOctet2), AutoSFPSubnetMaskInc2, firstRun, i, "Subnet Mask B", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[i].SubnetMaskSecondary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[i].SubnetMaskSecondary = returnValue;
                                        VideoIOSFPStaticRouteList[i].IsSaved[(int)eSFPlistValues.subnetMaskB] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                                    }

                                    subnetMaskB = returnValue;
                                }

                                if (AutoSFPGatewayEnable2)
                                {
                                    returnValue = GetIncIP(gatewayB, VideoIOSFPStaticRouteList[i].GatewaySecondary, GetOctet(AutoSFPGatewayOctet2), AutoSFPGatewayInc2, firstRun, i, "Gateway B", "SFP").ToString();
                                    if (returnValue.CompareTo(VideoIOSFPStaticRouteList[i].GatewaySecondary) != 0)
                                    {
                                        VideoIOSFPStaticRouteList[i].GatewaySecondary = returnValue;
                                        VideoIOSFPStaticRouteList[i].IsSaved[(int)eSFPlistValues.gatewayB] = STR_Unsaved;
                                        VideoIOSFPStaticRouteList[i].HasUnsavedValue = true;
                                    }

                                    gatewayB = returnValue;
                                }

                                // Cleared only after an in-range module SFP has been processed, so
                                // skipped indices leave firstRun true for the next valid one.
                                firstRun = false;
                            }
                        }
                    }
                }
                else
                {
                    // rangeIncrement starts at 1 and is recomputed inside each iteration before
                    // the step is taken, so the step after an entry depends on that entry's SFP
                    // mode.
                    for (int rangeCount = rangeStart; rangeCount <= rangeEnd; rangeCount += rangeIncrement)
                    {
                        // The number of entries per SFP is numSFPsPer16x8Board below
                        // startIndex8x4Input and numSFPsPer8x4Board from there on.
                        int divisible = numSFPsPer16x8Board;
                        if (rangeCount >= startIndex8x4Input)
                        {
                            divisible = numSFPsPer8x4Board;
                        }

                        // (rangeCount - 1) / divisible gives the SFP that owns this entry. If that
                        // SFP index is past SFPMode, rangeIncrement keeps whatever the previous
                        // iteration set.
                        if ((rangeCount - 1) / divisible < SFPMode.Count())
                        {
                            // SFP_MODE_4_2 steps two entries at a time and SFP_MODE_8_4 steps
                            // four, so only one entry per group is configured. For example,
                            // starting at 1 while the mode stays SFP_MODE_4_2, the loop visits 1,
                            // 3 and 5.
                            if (SFPMode[(rangeCount - 1) / divisible].CompareTo(Resources.SFP_MODE_4_2) == 0)
                            {
                                rangeIncrement = 2;
                            }
                            else if (SFPMode[(rangeCount - 1) / divisible].CompareTo(Resources.SFP_MODE_8_4) == 0)
                            {
                                rangeIncrement = 4;
                            }
                            else
                            {
                                rangeIncrement = 1;
                            }
                        }

                        // Bounds and null checks work as in the stream loop, and skipped entries
                        // still advance by the current step.
                        if ((rangeCount - 1 < ListOfIPLists[ListNumber].Count) && (ListOfIPLists[ListNumber][rangeCount - 1] != null))
                        {
                            if (AutoSFPLocalIPEnable)
                            {
                                // SFP network values go into the list entry's IP, mask and gateway
                                // properties, flagged through eSFPlistValues slots rather than
                                // eIpStreamFormatValues.
                                returnValue = GetIncIP(localIPAdd, ListOfIPLists[ListNumber][rangeCount - 1].IPAddressPrimary, GetOctet(AutoSFPLocalIPOctet), AutoSFPLocalIPInc, firstRun, rangeCount, "Local IP A", "SFP").ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].IPAddressPrimary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].IPAddressPrimary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eSFPlistValues.localIpA] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                localIPAdd = returnValue;
                            }

                            if (AutoSFPSubnetMaskEnable)
                            {
                                returnValue = GetIncIP(subnetMask, ListOfIPLists[ListNumber][rangeCount - 1].SubnetMaskPrimary, GetOctet(AutoSFPSubnetMaskOctet), AutoSFPSubnetMaskInc, firstRun, rangeCount, "Subnet Mask A", "SFP").ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].SubnetMaskPrimary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].SubnetMaskPrimary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eSFPlistValues.subnetMaskA] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                subnetMask = returnValue;
                            }

                            if (AutoSFPGatewayEnable)
                            {
                                returnValue = GetIncIP(localGateway, ListOfIPLists[ListNumber][rangeCount - 1].GatewayPrimary, GetOctet(AutoSFPGatewayOctet), AutoSFPGatewayInc, firstRun, rangeCount, "Gateway A", "SFP").ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].GatewayPrimary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].GatewayPrimary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eSFPlistValues.gatewayA] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                localGateway = returnValue;
                            }

                            if (AutoSFPLocalIPEnable2)
                            {
                                returnValue = GetIncIP(localIPAddB, ListOfIPLists[ListNumber][rangeCount - 1].IPAddressSecondary, GetOctet(AutoSFPLocalIPOctet2), AutoSFPLocalIPInc2, firstRun, rangeCount, "Local IP B", "SFP").ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].IPAddressSecondary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].IPAddressSecondary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eSFPlistValues.localIpB] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                localIPAddB = returnValue;
                            }

                            if (AutoSFPSubnetMaskEnable2)
                            {
                                returnValue = GetIncIP(subnetMaskB, ListOfIPLists[ListNumber][rangeCount - 1].SubnetMaskSecondary, GetOctet(AutoSFPSubnetMaskOctet2), AutoSFPSubnetMaskInc2, firstRun, rangeCount, "Subnet Mask B", "SFP").ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].SubnetMaskSecondary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].SubnetMaskSecondary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eSFPlistValues.subnetMaskB] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                subnetMaskB = returnValue;
                            }

                            if (AutoSFPGatewayEnable2)
                            {
                                returnValue = GetIncIP(gatewayB, ListOfIPLists[ListNumber][rangeCount - 1].GatewaySecondary, GetOctet(AutoSFPGatewayOctet2), AutoSFPGatewayInc2, firstRun, rangeCount, "Gateway B", "SFP").ToString();
                                if (returnValue.CompareTo(ListOfIPLists[ListNumber][rangeCount - 1].GatewaySecondary) != 0)
                                {
                                    ListOfIPLists[ListNumber][rangeCount - 1].GatewaySecondary = returnValue;
                                    ListOfIPLists[ListNumber][rangeCount - 1].IsSaved[(int)eSFPlistValues.gatewayB] = STR_Unsaved;
                                    ListOfIPLists[ListNumber][rangeCount - 1].HasUnsavedValue = true;
                                }

                                gatewayB = returnValue;
                            }
                        }

                        // Cleared after every step, whether or not the entry was processed.
                        firstRun = false;
                    }
                }
            }

            // The warning appears once per pass, however many values were invalid.
            if (hasInvalidValue)
            {
                // Shown only after all loops have run, so the valid values from the same pass stay
                // applied.
                DisplayWindowMsg("An invalid value was found during bulk configuration.  Bulk Configuration skipped for this value.", 3);
            }

            // Runs for every pass that reaches this point, so the displayed lists reflect all the
            // changes made above.
            UpdateIPBoardListDisplays();
        }
        #endregion // Bulk Config
        #endregion // Methods
    }
}
