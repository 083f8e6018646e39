/*
 * Writes default values into the stream and SFP entries held in ListOfIPLists and into the
 * per-board SFP mode, speed and DHCP arrays, and holds the change-notifying properties the view
 * binds to. Each field that a reset actually changes has its slot in the entry's IsSaved array set
 * to "Unsaved". Changed entries also get HasUnsavedValue set. SetDefaultsInputs and
 * SetDefaultsOutputs each walk every second list from their startIndex and pick a stream format by
 * list index, while SetDefaultsSFPs resets one list chosen by startIndex and then every board
 * index of SFPMode. All three rely on the shared defaultIP, defaultPort, payload-type and
 * ModeTextDisplay fields. The properties store a value and raise PropertyChanged under their own
 * name, skipping the event on an equal value, except two collection setters that always notify and
 * three label getters that never do.
 */
using System;
using System.Net;
using System.Windows;
using System.Linq;
using SharedEnums;
using MMS_Master.Models.EngSetup;
using System.Collections.ObjectModel;
using MMS_Master.Pages;
using System.Windows.Controls;
using MMS_Master.Models;
using Windows = System.Windows;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Resources;
using MMS_Master.Properties;

namespace MMS_Master.ViewModels.EngSetup.ModIO

{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// Resets the first totalInputs entries of every second list from startIndex to default
        /// stream settings. Inputs are paired onto SFPs: two consecutive entries share one SFP
        /// number, and the numbering restarts at 1 every numPerBoard entries. Every visited list
        /// must hold at least totalInputs entries, or the indexer throws. numPerBoard must be
        /// nonzero, or the modulo throws DivideByZeroException.
        /// </summary>
        private void SetDefaultsInputs(int numPerBoard, int totalInputs, int startIndex)
        {
            // Stepping by two visits startIndex, startIndex+2 and so on. The strict bound against
            // Count()-1 means the last list in ListOfIPLists is never visited here, even when its
            // index has the right parity.
            for (int i = startIndex; i < ListOfIPLists.Count() - 1; i += 2)
            {
                // The counters restart for each list, so every list numbers its SFPs from 1
                // independently of the others.
                int numInList = 0;
                int sfpIndex = 1;
                bool isValueChanged = false;
                for (int j = 0; j < totalInputs; j++)
                {
                    // numInList always equals j at this point. The SFP number therefore advances
                    // on each even entry except at a board boundary, where the reset below has
                    // already set it back to 1. Example with numPerBoard 8: entries 0-1 get SFP 1,
                    // 2-3 get SFP 2, 4-5 get SFP 3 and 6-7 get SFP 4. Entry 8 starts with
                    // numInList 8, a multiple of 8, so it stays on SFP 1.
                    if (j != 0 && (j % 2 == 0) && (numInList % numPerBoard != 0))
                        sfpIndex++;
                    // SFPIndex is stored zero-based while the labels use the one-based number. SFP
                    // 3 therefore gives SFPIndex 2 with labels "3A" and "3B". Slots 2 and 3 of
                    // IsSaved are marked together because both labels are rewritten together.
                    if (ListOfIPLists[i][j].SFPIndex != sfpIndex - 1)
                    {
                        ListOfIPLists[i][j].SFPIndex = sfpIndex - 1;
                        ListOfIPLists[i][j].SFPPrimary = sfpIndex + "A";
                        ListOfIPLists[i][j].SFPSecondary = sfpIndex + "B";
                        ListOfIPLists[i][j].IsSaved[2] = "Unsaved";
                        ListOfIPLists[i][j].IsSaved[3] = "Unsaved";
                        isValueChanged = true;
                    }
                    // IsST20227Enabled is always cleared by the defaults; slot 1 of IsSaved
                    // records that change.
                    if (ListOfIPLists[i][j].IsST20227Enabled == true)
                    {
                        ListOfIPLists[i][j].IsST20227Enabled = false;
                        ListOfIPLists[i][j].IsSaved[1] = "Unsaved";
                        isValueChanged = true;
                    }
                    // The list index chooses the format and payload type. List 0 gets
                    // STREAM_FORMAT_2022_6 with defaultPayloadType20226. List 2 gets the 2110-30
                    // L24 48K 125US format with defaultPayloadTypeAudio. Any other visited list
                    // takes the 2110-40 branch with defaultPayloadTypeAnc.
                    if (i == 0)
                    {
                        // String CompareTo is culture-aware and returns zero on equality. A null
                        // Mode throws NullReferenceException here, so entries must already carry a
                        // mode string.
                        if (ListOfIPLists[i][j].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2022_6) != 0)
                        {
                            ListOfIPLists[i][j].Mode = MMS_Master.Properties.Resources.STREAM_FORMAT_2022_6;

                            // In this branch ModeDisplay is refreshed only when Mode actually
                            // changes, so a list already in the right format keeps its current
                            // display text.
                            ListOfIPLists[i][j].ModeDisplay = FormatAudioModeDisplay(ModeTextDisplay[i]);
                            ListOfIPLists[i][j].IsSaved[0] = "Unsaved";
                            isValueChanged = true;
                        }

                        // Convert.ToInt16 parses the stored text. A non-numeric PayloadType throws
                        // FormatException, and a number outside the short range throws
                        // OverflowException. Slot 10 of IsSaved tracks the payload type.
                        if (Convert.ToInt16(ListOfIPLists[i][j].PayloadType) != defaultPayloadType20226)
                        {
                            ListOfIPLists[i][j].PayloadType = defaultPayloadType20226.ToString();
                            ListOfIPLists[i][j].IsSaved[10] = "Unsaved";
                            isValueChanged = true;
                        }
                    }
                    else if (i == 2)
                    {
                        // Same pattern as list 0, using the audio format and the audio payload
                        // default.
                        if (ListOfIPLists[i][j].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US) != 0)
                        {
                            ListOfIPLists[i][j].Mode = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US;

                            ListOfIPLists[i][j].ModeDisplay = FormatAudioModeDisplay(ModeTextDisplay[i]);
                            ListOfIPLists[i][j].IsSaved[0] = "Unsaved";
                            isValueChanged = true;
                        }

                        if (Convert.ToInt16(ListOfIPLists[i][j].PayloadType) != defaultPayloadTypeAudio)
                        {
                            ListOfIPLists[i][j].PayloadType = defaultPayloadTypeAudio.ToString();
                            ListOfIPLists[i][j].IsSaved[10] = "Unsaved";
                            isValueChanged = true;
                        }
                    }
                    else
                    {
                        // Unlike the other two branches, Mode and ModeDisplay are written here
                        // without comparing first. Slot 0 is never marked unsaved and
                        // isValueChanged is not set, so a change of mode alone does not flag the
                        // entry.
                        ListOfIPLists[i][j].Mode = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_40;
                        ListOfIPLists[i][j].ModeDisplay = FormatAudioModeDisplay(ModeTextDisplay[i]);

                        if (Convert.ToInt16(ListOfIPLists[i][j].PayloadType) != defaultPayloadTypeAnc)
                        {
                            ListOfIPLists[i][j].PayloadType = defaultPayloadTypeAnc.ToString();
                            ListOfIPLists[i][j].IsSaved[10] = "Unsaved";
                            isValueChanged = true;
                        }
                    }
                    // The addresses, UDP ports and IGMPv3 SSM sources all return to the shared
                    // defaultIP and defaultPort. Slots 4 to 9 of IsSaved mark primary and then
                    // secondary for each of these three pairs.
                    if (ListOfIPLists[i][j].IPAddressPrimary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[i][j].IPAddressPrimary = defaultIP;
                        ListOfIPLists[i][j].IsSaved[4] = "Unsaved";
                        isValueChanged = true;
                    }
                    if (ListOfIPLists[i][j].IPAddressSecondary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[i][j].IPAddressSecondary = defaultIP;
                        ListOfIPLists[i][j].IsSaved[5] = "Unsaved";
                        isValueChanged = true;
                    }
                    if (ListOfIPLists[i][j].UDPPortPrimary.CompareTo(defaultPort) != 0)
                    {
                        ListOfIPLists[i][j].UDPPortPrimary = defaultPort;
                        ListOfIPLists[i][j].IsSaved[6] = "Unsaved";
                        isValueChanged = true;

                    }
                    if (ListOfIPLists[i][j].UDPPortSecondary.CompareTo(defaultPort) != 0)
                    {
                        ListOfIPLists[i][j].UDPPortSecondary = defaultPort;
                        ListOfIPLists[i][j].IsSaved[7] = "Unsaved";
                        isValueChanged = true;
                    }
                    if (ListOfIPLists[i][j].IGMPv3SSMPrimary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[i][j].IGMPv3SSMPrimary = defaultIP;
                        ListOfIPLists[i][j].IsSaved[8] = "Unsaved";
                        isValueChanged = true;
                    }
                    if (ListOfIPLists[i][j].IGMPv3SSMSecondary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[i][j].IGMPv3SSMSecondary = defaultIP;
                        ListOfIPLists[i][j].IsSaved[9] = "Unsaved";
                        isValueChanged = true;
                    }
                    // This only ever sets HasUnsavedValue to true, never clears it, so an entry
                    // that was already unsaved stays that way.
                    if (isValueChanged)
                        ListOfIPLists[i][j].HasUnsavedValue = true;

                    // The counter is advanced after the entry is processed. The reset to SFP 1
                    // therefore takes effect on the next entry, which is the first entry of the
                    // next board.
                    numInList++;
                    if (numInList % numPerBoard == 0)
                        sfpIndex = 1;

                    // Bracket markers are hidden and the entry is re-enabled whether or not any
                    // value changed.
                    ListOfIPLists[i][j].IsTopBracketVisible = false;
                    ListOfIPLists[i][j].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[i][j].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[i][j].IsBottomBracketVisible = false;
                    ListOfIPLists[i][j].IsEnabled = true;
                    ListOfIPLists[i][j].IsEnabled = true;
                    ListOfIPLists[i][j].IsEnabled = true;
                    ListOfIPLists[i][j].IsEnabled = true;
                }
            }
        }
        /// <summary>
        /// Applies the same reset as SetDefaultsInputs to output lists, with two differences: each
        /// output gets its own SFP rather than sharing one per pair, and no IGMPv3 SSM fields are
        /// touched. The format branches test for list indices 1 and 3. With startIndex 0 those
        /// branches never match, and every visited list falls to 2110-40. The list-length and
        /// nonzero-numPerBoard preconditions are the same as for inputs.
        /// </summary>
        private void SetDefaultsOutputs(int numPerBoard, int totalOutputs, int startIndex)
        {
            for (int i = startIndex; i < ListOfIPLists.Count() - 1; i += 2)
            {
                int numInList = 0;
                int sfpIndex = 1;
                bool isValueChanged = false;
                for (int j = 0; j < totalOutputs; j++)
                {
                    // The SFP number advances once per entry further down. With numPerBoard 4,
                    // entries 0-3 get SFPIndex 0-3 with labels "1A" to "4A", and entry 4 starts
                    // again at SFPIndex 0.
                    if (ListOfIPLists[i][j].SFPIndex != sfpIndex - 1)
                    {
                        ListOfIPLists[i][j].SFPIndex = sfpIndex - 1;
                        ListOfIPLists[i][j].SFPPrimary = sfpIndex + "A";
                        ListOfIPLists[i][j].SFPSecondary = sfpIndex + "B";
                        ListOfIPLists[i][j].IsSaved[2] = "Unsaved";
                        ListOfIPLists[i][j].IsSaved[3] = "Unsaved";
                        isValueChanged = true;
                    }
                    if (ListOfIPLists[i][j].IsST20227Enabled == true)
                    {
                        ListOfIPLists[i][j].IsST20227Enabled = false;
                        ListOfIPLists[i][j].IsSaved[1] = "Unsaved";
                        isValueChanged = true;
                    }
                    // For list 1 the format is checked as for input list 0. However, ModeDisplay
                    // is refreshed on every pass here, after the checks, not only when Mode
                    // changes.
                    if (i == 1)
                    {
                        if (ListOfIPLists[i][j].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2022_6) != 0)
                        {
                            ListOfIPLists[i][j].Mode = MMS_Master.Properties.Resources.STREAM_FORMAT_2022_6;

                            ListOfIPLists[i][j].IsSaved[0] = "Unsaved";
                            isValueChanged = true;
                        }

                        if (Convert.ToInt16(ListOfIPLists[i][j].PayloadType) != defaultPayloadType20226)
                        {
                            ListOfIPLists[i][j].PayloadType = defaultPayloadType20226.ToString();
                            ListOfIPLists[i][j].IsSaved[10] = "Unsaved";
                            isValueChanged = true;
                        }
                        ListOfIPLists[i][j].ModeDisplay = FormatAudioModeDisplay(ModeTextDisplay[i]);


                    }
                    else if (i == 3)
                    {
                        // Audio outputs follow the input audio branch exactly, updating
                        // ModeDisplay only on a change of Mode.
                        if (ListOfIPLists[i][j].Mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US) != 0)
                        {
                            ListOfIPLists[i][j].Mode = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US;

                            ListOfIPLists[i][j].ModeDisplay = FormatAudioModeDisplay(ModeTextDisplay[i]);
                            ListOfIPLists[i][j].IsSaved[0] = "Unsaved";
                            isValueChanged = true;
                        }

                        if (Convert.ToInt16(ListOfIPLists[i][j].PayloadType) != defaultPayloadTypeAudio)
                        {
                            ListOfIPLists[i][j].PayloadType = defaultPayloadTypeAudio.ToString();
                            ListOfIPLists[i][j].IsSaved[10] = "Unsaved";
                            isValueChanged = true;
                        }
                    }
                    else
                    {
                        // As for inputs, the 2110-40 branch writes Mode and ModeDisplay
                        // unconditionally and does not mark slot 0 or set isValueChanged.
                        ListOfIPLists[i][j].Mode = MMS_Master.Properties.Resources.STREAM_FORMAT_2110_40;
                        ListOfIPLists[i][j].ModeDisplay = FormatAudioModeDisplay(ModeTextDisplay[i]);
                        if (Convert.ToInt16(ListOfIPLists[i][j].PayloadType) != defaultPayloadTypeAnc)
                        {
                            ListOfIPLists[i][j].PayloadType = defaultPayloadTypeAnc.ToString();
                            ListOfIPLists[i][j].IsSaved[10] = "Unsaved";
                            isValueChanged = true;
                        }
                    }
                    // Outputs reset only address and port pairs, so IsSaved slots 8 and 9 are left
                    // untouched for output entries.
                    if (ListOfIPLists[i][j].IPAddressPrimary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[i][j].IPAddressPrimary = defaultIP;
                        ListOfIPLists[i][j].IsSaved[4] = "Unsaved";
                        isValueChanged = true;
                    }
                    if (ListOfIPLists[i][j].IPAddressSecondary.CompareTo(defaultIP) != 0)
                    {
                        ListOfIPLists[i][j].IPAddressSecondary = defaultIP;
                        ListOfIPLists[i][j].IsSaved[5] = "Unsaved";
                        isValueChanged = true;
                    }
                    if (ListOfIPLists[i][j].UDPPortPrimary.CompareTo(defaultPort) != 0)
                    {
                        ListOfIPLists[i][j].UDPPortPrimary = defaultPort;
                        ListOfIPLists[i][j].IsSaved[6] = "Unsaved";
                        isValueChanged = true;

                    }
                    if (ListOfIPLists[i][j].UDPPortSecondary.CompareTo(defaultPort) != 0)
                    {
                        ListOfIPLists[i][j].UDPPortSecondary = defaultPort;
                        ListOfIPLists[i][j].IsSaved[7] = "Unsaved";
                        isValueChanged = true;
                    }
                    if (isValueChanged)
                        ListOfIPLists[i][j].HasUnsavedValue = true;

                    // sfpIndex is advanced before the boundary test, so the reset wins on the last
                    // entry of a board. With numPerBoard 4, after entry 3 sfpIndex becomes 5 and
                    // is then set back to 1.
                    numInList++;
                    sfpIndex++;
                    if (numInList % numPerBoard == 0)
                        sfpIndex = 1;

                    // As for inputs, bracket markers are hidden and the entry is re-enabled
                    // unconditionally.
                    ListOfIPLists[i][j].IsTopBracketVisible = false;
                    ListOfIPLists[i][j].IsUpperCenterBracketVisible = false;
                    ListOfIPLists[i][j].IsLowerCenterBracketVisible = false;
                    ListOfIPLists[i][j].IsBottomBracketVisible = false;
                    ListOfIPLists[i][j].IsEnabled = true;
                    ListOfIPLists[i][j].IsEnabled = true;
                    ListOfIPLists[i][j].IsEnabled = true;
                    ListOfIPLists[i][j].IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Resets the network settings of the first totalSFPs entries of the single list at
        /// startIndex, then returns every board index of SFPMode to SFP_MODE_2_1, 10G speed and
        /// static addressing. Entries in this list use a different IsSaved layout from stream
        /// entries. Here slots 0-5 cover primary and secondary IP address, subnet mask and gateway.
        /// SFPSpeed, DHCPMode and the three *Saved arrays are indexed with the same i as SFPMode,
        /// so each must be at least as long as SFPMode.
        /// </summary>
        private void SetDefaultsSFPs(int numPerBoard, int totalSFPs, int startIndex)
        {

            int count = 0;
            int innerCount = 0;
            int sfpIndex = 0;
            bool isValueChanged = false;
            for (int j = 0; j < totalSFPs; j++)
            {
                // A null address string throws NullReferenceException on CompareTo, just as in the
                // stream resets.
                if (ListOfIPLists[startIndex][j].IPAddressPrimary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].IPAddressPrimary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[0] = "Unsaved";
                    isValueChanged = true;

                }
                if (ListOfIPLists[startIndex][j].IPAddressSecondary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].IPAddressSecondary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[1] = "Unsaved";
                    isValueChanged = true;
                }
                // Subnet masks and gateways are reset to defaultIP as well, the same value used
                // for the addresses.
                if (ListOfIPLists[startIndex][j].SubnetMaskPrimary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].SubnetMaskPrimary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[2] = "Unsaved";
                    isValueChanged = true;
                }
                if (ListOfIPLists[startIndex][j].SubnetMaskSecondary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].SubnetMaskSecondary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[3] = "Unsaved";
                    isValueChanged = true;
                }
                if (ListOfIPLists[startIndex][j].GatewayPrimary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].GatewayPrimary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[4] = "Unsaved";
                    isValueChanged = true;
                }
                if (ListOfIPLists[startIndex][j].GatewaySecondary.CompareTo(defaultIP) != 0)
                {
                    ListOfIPLists[startIndex][j].GatewaySecondary = defaultIP;
                    ListOfIPLists[startIndex][j].IsSaved[5] = "Unsaved";
                    isValueChanged = true;
                }

                // As elsewhere, HasUnsavedValue is only ever set, never cleared.
                if (isValueChanged)
                    ListOfIPLists[startIndex][j].HasUnsavedValue = true;

                count++;
                innerCount++;
                // After nine groups of numPerBoard entries, the group size switches to
                // numSFPsPer8x4Board and innerCount restarts. sfpIndex keeps rising past 9
                // afterwards, so the switch happens at most once. numPerBoard must be nonzero for
                // the modulo.
                if (innerCount % numPerBoard == 0)
                {
                    sfpIndex++;

                    if (sfpIndex == 9)
                    {
                        innerCount = 0;
                        numPerBoard = numSFPsPer8x4Board;
                    }
                }
            }
            // The board-level loop runs over every index of SFPMode, independent of totalSFPs and
            // startIndex.
            for (int i = 0; i < SFPMode.Count(); i++)
            {
                // String != compares contents, so only boards whose mode text differs are marked
                // unsaved. The same holds for the speed and DHCP checks below.
                if (SFPMode[i] != Resources.SFP_MODE_2_1)
                {
                    SFPMode[i] = Resources.SFP_MODE_2_1;

                    SFPModeSaved[i] = "Unsaved";
                    // For the board currently shown, the Active* value and its IsSaved* status are
                    // updated as well, so those single-board properties stay in step with the
                    // arrays.
                    if (i == currentVideoBoard)
                    {
                        IsSavedMode = "Unsaved";
                        ActiveSFPMode = Resources.SFP_MODE_2_1;
                    }

                }
                if (SFPSpeed[i] != Resources.SFP_SPEED_10G)
                {
                    SFPSpeed[i] = Resources.SFP_SPEED_10G;

                    SFPSpeedSaved[i] = "Unsaved";
                    if (i == currentVideoBoard)
                    {
                        IsSavedSpeed = "Unsaved";
                        ActiveSFPSpeed = Resources.SFP_SPEED_10G;
                    }
                }


                // DHCP mode defaults to NMOS_BOARD_CONFIG_STATIC, and DHCPModeSaved records the
                // change per board.
                if (DHCPMode[i] != Resources.NMOS_BOARD_CONFIG_STATIC)
                {
                    DHCPMode[i] = Resources.NMOS_BOARD_CONFIG_STATIC;

                    DHCPModeSaved[i] = "Unsaved";
                    if (i == currentVideoBoard)
                    {
                        IsSavedDHCPMode = "Unsaved";
                        ActiveDHCPMode = Resources.NMOS_BOARD_CONFIG_STATIC;
                    }
                }
                // GreyOutInputsOutputs is called for every board, even one already in 2:1 mode.
                // Each board's greying is therefore reapplied for SFP_MODE_2_1 after a reset.
                GreyOutInputsOutputs(ConvertSFPModeStringToEnum(Resources.SFP_MODE_2_1), i);
            }
        }

        /// <summary>
        /// Maps the four 2110-30 audio formats to codes 1 to 4, in the order L16 125US, L16 1MS,
        /// L24 125US, L24 1MS. Any other string returns 0, including the 2022-6 and 2110-40
        /// formats. A null mode throws NullReferenceException on the first CompareTo.
        /// </summary>
        private static ushort ConvertAudioModeToUint(string mode)
        {
            if (mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_125US) == 0)
                return 1;
            else if (mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_1MS) == 0)
                return 2;
            else if (mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_125US) == 0)
                return 3;
            else if (mode.CompareTo(MMS_Master.Properties.Resources.STREAM_FORMAT_2110_30_L24_48K_1MS) == 0)
                return 4;
            else
                return 0;
        }

        /// <summary>
        /// Returning early on an equal value means PropertyChanged fires only on a real change. The
        /// string passed must match the property name exactly for WPF bindings to refresh.
        /// </summary>
        public bool IsAuto
        {
            get
            {
                return _isAuto;
            }
            set
            {
                if (_isAuto == value) return;


                _isAuto = value;
                OnPropertyChanged("IsAuto");
            }
        }

        /// <summary>
        /// Thickness is a struct compared field by field, so assigning a margin equal to the
        /// current one raises no event.
        /// </summary>
        public Thickness BulkConfigTextMargin
        {
            get
            {
                return bulkConfigTextMargin;
            }
            set
            {
                if (bulkConfigTextMargin != value)
                {
                    bulkConfigTextMargin = value;
                    OnPropertyChanged("BulkConfigTextMargin");
                }
            }
        }

        /// <summary>
        /// Same field-by-field comparison as BulkConfigTextMargin.
        /// </summary>
        public Thickness BulkConfigButtonMargin
        {
            get
            {
                return bulkConfigButtonMargin;
            }
            set
            {
                if (bulkConfigButtonMargin != value)
                {
                    bulkConfigButtonMargin = value;
                    OnPropertyChanged("BulkConfigButtonMargin");
                }
            }
        }




        /// <summary>
        /// Visibility is an enum, so the comparison is exact and repeated assignments of the same
        /// state are silent.
        /// </summary>
        public Windows.Visibility FileOpsVisibility
        {
            get
            {
                return _fileOpsVisibility;
            }
            set
            {
                if (_fileOpsVisibility != value)
                {
                    _fileOpsVisibility = value;
                    OnPropertyChanged("FileOpsVisibility");
                }
            }
        }



        /// <summary>
        /// String != compares contents, not references, so setting the same path text again raises
        /// no event.
        /// </summary>
        public string CSVFilePath
        {
            get
            {
                return _cSVFilePath;
            }
            set
            {
                if (_cSVFilePath != value)
                {
                    _cSVFilePath = value;
                    OnPropertyChanged("CSVFilePath");
                }
            }
        }

        /// <summary>
        /// Same content comparison as CSVFilePath.
        /// </summary>
        public string ExportBtnText
        {
            get
            {
                return _exportBtnText;
            }
            set
            {
                if (_exportBtnText != value)
                {
                    _exportBtnText = value;
                    OnPropertyChanged("ExportBtnText");
                }
            }
        }

        /// <summary>
        /// A plain bool; notifies only when the value flips.
        /// </summary>
        public bool IsExport
        {
            get
            {
                return _isExport;
            }
            set
            {
                if (_isExport != value)
                {
                    _isExport = value;
                    OnPropertyChanged("IsExport");
                }
            }
        }

        /// <summary>
        /// Each chooser Visibility property below follows the same pattern: an exact enum
        /// comparison, then a notification only on a change.
        /// </summary>
        public Windows.Visibility IsVideoModeChooserVisible
        {
            get { return isVideoModeChooserVisible; }
            set
            {

                if (isVideoModeChooserVisible == value) return;


                isVideoModeChooserVisible = value;
                OnPropertyChanged("IsVideoModeChooserVisible");

            }
        }
        public Windows.Visibility IsStream2VideoModeChooserVisible
        {
            get { return isStream2VideoModeChooserVisible; }
            set
            {
                if (isStream2VideoModeChooserVisible == value) return;
                isStream2VideoModeChooserVisible = value;
                OnPropertyChanged("IsStream2VideoModeChooserVisible");
            }
        }
        public Windows.Visibility IsAudioModeChooserVisible
        {
            get { return isAudioModeChooserVisible; }
            set
            {

                if (isAudioModeChooserVisible == value) return;


                isAudioModeChooserVisible = value;
                OnPropertyChanged("IsAudioModeChooserVisible");

            }
        }
        public Windows.Visibility IsBoardDHCPModeChooserVisible
        {
            get { return isBoardDHCPModeChooserVisible; }
            set
            {
                if (isBoardDHCPModeChooserVisible != value)
                {
                    isBoardDHCPModeChooserVisible = value;
                    OnPropertyChanged("IsBoardDHCPModeChooserVisible");
                }
            }
        }
        public Windows.Visibility IsBoardSFPSpeedChooserVisible
        {
            get { return isBoardSFPSpeedChooserVisible; }
            set
            {
                if (isBoardSFPSpeedChooserVisible != value)
                {
                    isBoardSFPSpeedChooserVisible = value;
                    OnPropertyChanged("IsBoardSFPSpeedChooserVisible");
                }
            }
        }
        public Windows.Visibility IsBoardSfpStreamModeChooserVisible
        {
            get { return isBoardSfpStreamModeChooserVisible; }
            set
            {
                if (isBoardSfpStreamModeChooserVisible != value)
                {
                    isBoardSfpStreamModeChooserVisible = value;
                    OnPropertyChanged("IsBoardSfpStreamModeChooserVisible");
                }
            }
        }
        public Windows.Visibility IsOctetChooserVisible
        {
            get { return isOctetChooserVisible; }
            set
            {
                if (isOctetChooserVisible != value)
                {
                    isOctetChooserVisible = value;
                    OnPropertyChanged("IsOctetChooserVisible");
                }
            }
        }
        /// <summary>
        /// Despite the name, this holds a Visibility value, not a path.
        /// </summary>
        public Windows.Visibility CSVFileBrowser
        {
            get
            {
                return csvFileBrowser;
            }
            set
            {
                if (csvFileBrowser != value)
                {
                    csvFileBrowser = value;
                    OnPropertyChanged("CSVFileBrowser");
                }
            }
        }
        public string VideoIOKnobTitle
        {
            get
            {
                return _videoIOKnobTitle;
            }
            set
            {
                if (_videoIOKnobTitle != value)
                {
                    _videoIOKnobTitle = value;
                    OnPropertyChanged("VideoIOKnobTitle");
                }
            }
        }
        /// <summary>
        /// An int compared by value; assigning the current maximum again raises no event.
        /// </summary>
        public int VideoIOKnobValueMax
        {
            get
            {
                return _videoIOKnobValueMax;
            }
            set
            {
                if (_videoIOKnobValueMax != value)
                {
                    _videoIOKnobValueMax = value;
                    OnPropertyChanged("VideoIOKnobValueMax");
                }
            }
        }
        /// <summary>
        /// Separate Visibility values for the IP list and SFP list scrollers, so each can be shown
        /// or hidden independently.
        /// </summary>
        public Windows.Visibility VideoIOIPListScrollVisibility
        {
            get
            {
                return _videoIOIPListScrollVisibility;
            }
            set
            {
                if (_videoIOIPListScrollVisibility != value)
                {
                    _videoIOIPListScrollVisibility = value;
                    OnPropertyChanged("VideoIOIPListScrollVisibility");
                }
            }
        }
        public Windows.Visibility VideoIOSFPListScrollVisibility
        {
            get
            {
                return _videoIOSFPListScrollVisibility;
            }
            set
            {
                if (_videoIOSFPListScrollVisibility != value)
                {
                    _videoIOSFPListScrollVisibility = value;
                    OnPropertyChanged("VideoIOSFPListScrollVisibility");
                }
            }
        }

        /// <summary>
        /// Plain text labels compared by content; each raises PropertyChanged only when its text
        /// actually changes.
        /// </summary>
        public string SystemInputOutputLabel
        {
            get
            {
                return systemInputOutputLabel;
            }
            set
            {
                if (systemInputOutputLabel != value)
                {
                    systemInputOutputLabel = value;
                    OnPropertyChanged("SystemInputOutputLabel");
                }
            }
        }
        public string BoardInputOutputLabel
        {
            get
            {
                return boardInputOutputLabel;
            }
            set
            {
                if (boardInputOutputLabel != value)
                {
                    boardInputOutputLabel = value;
                    OnPropertyChanged("BoardInputOutputLabel");
                }
            }
        }
        public string IpLabel
        {
            get
            {
                return ipLabel;
            }
            set
            {
                if (ipLabel != value)
                {
                    ipLabel = value;
                    OnPropertyChanged("IpLabel");
                }
            }
        }
        public string UDPPortSubnetMaskLabel
        {
            get
            {
                return uDPPortSubnetMaskLabel;
            }
            set
            {
                if (uDPPortSubnetMaskLabel != value)
                {
                    uDPPortSubnetMaskLabel = value;
                    OnPropertyChanged("UDPPortSubnetMaskLabel");
                }
            }
        }
        public string IGMPv3SSMGatewayLabel
        {
            get
            {
                return iGMPv3SSMGatewayLabel;
            }
            set
            {
                if (iGMPv3SSMGatewayLabel != value)
                {
                    iGMPv3SSMGatewayLabel = value;
                    OnPropertyChanged("IGMPv3SSMGatewayLabel");
                }
            }
        }

        /// <summary>
        /// A further group of Visibility flags, again notifying only when the enum value changes.
        /// </summary>
        public Windows.Visibility IsSystemInputOutputVisible
        {
            get { return isSystemInputOutputVisible; }
            set
            {
                if (isSystemInputOutputVisible != value)
                {
                    isSystemInputOutputVisible = value;
                    OnPropertyChanged("IsSystemInputOutputVisible");
                }
            }
        }
        public Windows.Visibility IsBoardInputOutputVisible
        {
            get { return isBoardInputOutputVisible; }
            set
            {
                if (isBoardInputOutputVisible != value)
                {
                    isBoardInputOutputVisible = value;
                    OnPropertyChanged("IsBoardInputOutputVisible");
                }
            }
        }
        public Windows.Visibility IsModeVisible
        {
            get { return isModeVisible; }
            set
            {
                if (isModeVisible != value)
                {
                    isModeVisible = value;
                    OnPropertyChanged("IsModeVisible");
                }
            }
        }
        public Windows.Visibility IsIGMPv3SSMVisible
        {
            get { return isIGMPv3SSMVisible; }
            set
            {
                if (isIGMPv3SSMVisible != value)
                {
                    isIGMPv3SSMVisible = value;
                    OnPropertyChanged("IsIGMPv3SSMVisible");
                }
            }
        }
        public Windows.Visibility IsIpStatusVisible
        {
            get { return isIpStatusVisible; }
            set
            {
                if (isIpStatusVisible != value)
                {
                    isIpStatusVisible = value;
                    OnPropertyChanged("IsIpStatusVisible");
                }
            }
        }

        /// <summary>
        /// ObservableCollection is compared by reference. Replacing the collection notifies, but
        /// edits to its items rely on the collection's own CollectionChanged events rather than on
        /// this setter.
        /// </summary>
        public ObservableCollection<ePhysicalResourceState> BoardType
        {
            get
            {
                return boardType;
            }
            set
            {
                if (boardType != value)
                {
                    boardType = value;
                    OnPropertyChanged("BoardType");
                }
            }
        }
        /// <summary>
        /// Same reference comparison as BoardType.
        /// </summary>
        public ObservableCollection<short> BoardVersion
        {
            get
            {
                return boardVersion;
            }
            set
            {
                if (boardVersion != value)
                {
                    boardVersion = value;
                    OnPropertyChanged("BoardVersion");
                }
            }
        }
        /// <summary>
        /// A short compared by value.
        /// </summary>
        public short ActiveBoardVersion
        {
            get
            {
                return activeBoardVersion;
            }
            set
            {
                if (activeBoardVersion != value)
                {
                    activeBoardVersion = value;
                    OnPropertyChanged("ActiveBoardVersion");
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, PropertyChanged is raised even when the same collection
        /// instance is assigned again. Reassigning the current instance therefore makes bound
        /// elements re-read the whole collection.
        /// </summary>
        public ObservableCollection<bool> IsVideoBoardChecked
        {
            get
            {
                return _isVideoBoardChecked;
            }
            set
            {
                if (_isVideoBoardChecked != value)
                {
                    _isVideoBoardChecked = value;
                }
                OnPropertyChanged("IsVideoBoardChecked");
            }
        }

        /// <summary>
        /// Same always-notify behaviour as IsVideoBoardChecked: the reference check only guards the
        /// store, not the event.
        /// </summary>
        public ObservableCollection<string> IsVideoBoardPresent
        {
            get
            {
                return _isVideoBoardPresent;
            }

            set
            {
                if (_isVideoBoardPresent != value)
                {
                    _isVideoBoardPresent = value;
                }
                OnPropertyChanged("IsVideoBoardPresent");


            }
        }

        /// <summary>
        /// Arrays are compared by reference and raise no change events of their own. Edits to
        /// individual elements are not seen by bindings until a different array is assigned.
        /// </summary>
        public string[] BoardStatuses
        {
            get
            {
                return _boardStatuses;
            }
            set
            {
                if (_boardStatuses != value)
                {
                    _boardStatuses = value;
                    OnPropertyChanged("BoardStatuses");
                }
            }
        }

        /// <summary>
        /// A bool that notifies only when it flips.
        /// </summary>
        public bool IsTICOBoardModeValid
        {
            get
            {
                return isTICOBoardModeValid;
            }
            set
            {
                if (isTICOBoardModeValid != value)
                {
                    isTICOBoardModeValid = value;
                    OnPropertyChanged("IsTICOBoardModeValid");
                }
            }
        }

        /// <summary>
        /// Reference comparison: reassigning the same collection returns early without an event.
        /// Item edits reach the view through the collection itself.
        /// </summary>
        public ObservableCollection<bool> IsCheckedVideoMode
        {
            get
            {
                return _isCheckedVideoMode;
            }
            set
            {
                if (_isCheckedVideoMode == value) return;


                _isCheckedVideoMode = value;
                OnPropertyChanged("IsCheckedVideoMode");
            }
        }
        /// <summary>
        /// Same early return on the same instance as IsCheckedVideoMode.
        /// </summary>
        public ObservableCollection<bool> IsCheckedAudioMode
        {
            get
            {
                return _isCheckedAudioMode;
            }
            set
            {
                if (_isCheckedAudioMode == value) return;


                _isCheckedAudioMode = value;
                OnPropertyChanged("IsCheckedAudioMode");
            }
        }


        /// <summary>
        /// The four octet flags are separate fields. None of these setters clears another flag, so
        /// more than one can be true at once.
        /// </summary>
        public bool IsCheckedOctet1
        {
            get
            {
                return _isCheckedOctet1;
            }
            set
            {
                if (_isCheckedOctet1 == value) return;


                _isCheckedOctet1 = value;
                OnPropertyChanged("IsCheckedOctet1");
            }
        }
        public bool IsCheckedOctet2
        {
            get
            {
                return _isCheckedOctet2;
            }
            set
            {
                if (_isCheckedOctet2 == value) return;


                _isCheckedOctet2 = value;
                OnPropertyChanged("IsCheckedOctet2");
            }
        }
        public bool IsCheckedOctet3
        {
            get
            {
                return _isCheckedOctet3;
            }
            set
            {
                if (_isCheckedOctet3 == value) return;


                _isCheckedOctet3 = value;
                OnPropertyChanged("IsCheckedOctet3");
            }
        }
        public bool IsCheckedOctet4
        {
            get
            {
                return _isCheckedOctet4;
            }
            set
            {
                if (_isCheckedOctet4 == value) return;


                _isCheckedOctet4 = value;
                OnPropertyChanged("IsCheckedOctet4");
            }
        }
        /// <summary>
        /// IsCheckedDHCP and IsCheckedStatic are separate fields. Neither setter clears the other
        /// when set.
        /// </summary>
        public bool IsCheckedDHCP
        {
            get
            {
                return _isCheckedDHCP;
            }
            set
            {
                if (_isCheckedDHCP == value) return;

                _isCheckedDHCP = value;
                OnPropertyChanged("IsCheckedDHCP");
            }
        }
        public bool IsCheckedStatic
        {
            get
            {

                return _isCheckedStatic;
            }
            set
            {
                if (_isCheckedStatic == value) return;


                _isCheckedStatic = value;
                OnPropertyChanged("IsCheckedStatic");
            }
        }
        /// <summary>
        /// The speed flags are likewise independent, and setting one does not reset the other.
        /// </summary>
        public bool IsChecked10G
        {
            get
            {
                return _isChecked10G;
            }
            set
            {
                if (_isChecked10G == value) return;

                _isChecked10G = value;
                OnPropertyChanged("IsChecked10G");
            }
        }
        public bool IsChecked25G
        {
            get
            {
                return _isChecked25G;
            }
            set
            {
                if (_isChecked25G == value) return;

                _isChecked25G = value;
                OnPropertyChanged("IsChecked25G");
            }
        }


        /// <summary>
        /// The three mode flags 2_1, 4_2 and 8_4 are independent booleans with the same
        /// early-return pattern.
        /// </summary>
        public bool IsChecked2_1
        {
            get
            {
                return _isChecked2_1;
            }
            set
            {
                if (_isChecked2_1 == value) return;

                _isChecked2_1 = value;
                OnPropertyChanged("IsChecked2_1");

            }
        }
        public bool IsChecked4_2
        {
            get
            {
                return _isChecked4_2;
            }
            set
            {
                if (_isChecked4_2 == value) return;

                _isChecked4_2 = value;
                OnPropertyChanged("IsChecked4_2");

            }
        }
        public bool IsChecked8_4
        {
            get
            {
                return _isChecked8_4;
            }
            set
            {
                if (_isChecked8_4 == value) return;

                _isChecked8_4 = value;
                OnPropertyChanged("IsChecked8_4");

            }
        }



        /// <summary>
        /// The three octet label properties below have no setter, so nothing here raises
        /// PropertyChanged for them.
        /// </summary>
        public string Octet1Label
        {
            get
            {
                return _octet1Label;
            }
        }
        public string Octet2Label
        {
            get
            {
                return _octet2Label;
            }
        }
        public string Octet3Label
        {
            get
            {
                return _octet3Label;
            }
        }

    }
}
