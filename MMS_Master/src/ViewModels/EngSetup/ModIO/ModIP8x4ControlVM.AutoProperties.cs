/*
 * Builds the per-category lists of VideoIPControlModel entries behind this view model and exposes
 * them, along with a large set of change-notifying settings values. The three initializers fill
 * slots of two parallel arrays, ListOfIPLists and ListOfIPListsBuffer, with matching but
 * separately constructed items. They only append entries beyond a slot's current count, so calling
 * them again extends a slot and never rebuilds it. InitializeInputLists and InitializeSFPLists
 * then replace a filtered snapshot collection. Both arrays and ModeTextDisplay must be allocated
 * before any initializer runs, and Instance hands out one lazily created shared object. Every
 * property setter stores the new value and raises OnPropertyChanged only when the value actually
 * differs.
 */
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIP8x4ControlVM : IPControlVMBase
    {
        /// <summary>
        /// Creates the input entries with a numbering scheme in which two consecutive inputs share
        /// one output label. It also applies the audio and Anc overrides to the matching slots and
        /// refreshes ModIOIPListFiltered from slot 0.
        /// </summary>
        private void InitializeInputLists(int numPerBoard, int totalInputs, int startIndex)
        {
            // Visits every second slot starting at startIndex. Because the bound is
            // Count()-1+startIndex, an array of seven slots gives 0, 2 and 4 for startIndex 0, and
            // 1, 3 and 5 for startIndex 1. ModeTextDisplay needs an entry for each visited slot,
            // and a numPerBoard of zero throws DivideByZeroException at the first modulo.
            for (int i = startIndex; i < ListOfIPLists.Count() - 1 + startIndex; i = i + 2)
            {
                // A null slot gets a fresh empty collection in each array so the appends below can
                // run. An existing collection is kept together with its items.
                if (ListOfIPLists[i] == null)
                    ListOfIPLists[i] = new ObservableCollection<VideoIPControlModel>();
                if (ListOfIPListsBuffer[i] == null)
                    ListOfIPListsBuffer[i] = new ObservableCollection<VideoIPControlModel>();

                // The numbering state restarts for every slot. port counts entries appended during
                // this call, and outputNo is the label shared by a pair of inputs.
                int port = 0;
                int row = 0;
                int outputNo = 1;

                for (int j = 0; j < totalInputs; j++)
                {
                    // Entry j is added only when the collection holds exactly j items. A slot that
                    // already holds totalInputs or more items is left untouched, and nothing is
                    // ever removed. The counters above advance only when an entry is appended.
                    if (ListOfIPLists[i].Count() == j)
                    {
                        // Pairs two inputs onto one outputNo. With numPerBoard 4, j=0 and j=1 get
                        // 1, j=2 raises it to 2 because port is 2, and j=3 keeps 2. After j=3,
                        // port reaches 4 and outputNo resets to 1. At j=4, port%4 is 0, so no
                        // increment happens and the next board's first pair starts at 1 again.
                        if (j != 0 && (j % 2) == 0 && port % numPerBoard != 0)
                        {
                            outputNo++;
                        }
                        // The item receives the one-based position j+1, the one-based port within
                        // its board, and the A and B labels built from outputNo. It also gets true
                        // as its fifth argument (InitializeOutputLists passes false), the
                        // zero-based outputNo-1 and the slot's mode text. Last() then reaches the
                        // item just added so PopulateIsSaved can be called on it.
                        ListOfIPLists[i].Add(new VideoIPControlModel(j + 1, port % numPerBoard + 1, (outputNo) + "A", (outputNo) + "B", true, outputNo - 1, ModeTextDisplay[i]));
                        ListOfIPLists[i].Last().PopulateIsSaved(12);

                        // The slot index is compared with the AudioInput and AncInput enum values,
                        // so only those two slots have Mode and PayloadType overwritten. Every
                        // other slot keeps whatever the constructor set.
                        if (i == Convert.ToInt16(MenuIPLists.AudioInput))
                        {
                            ListOfIPLists[i].Last().Mode = Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_125US;
                            ListOfIPLists[i].Last().PayloadType = defaultPayloadTypeAudio.ToString();
                        }
                        else if (i == Convert.ToInt16(MenuIPLists.AncInput))
                        {
                            ListOfIPLists[i].Last().Mode = Properties.Resources.STREAM_FORMAT_2110_40;
                            ListOfIPLists[i].Last().PayloadType = defaultPayloadTypeAnc.ToString();
                        }

                        // The buffer gets its own separately constructed item with identical
                        // arguments and the same overrides, not a reference to the live item.
                        // Edits to a live entry therefore leave its buffered counterpart
                        // unchanged. Both collections grow in step, which keeps them
                        // index-aligned.
                        ListOfIPListsBuffer[i].Add(new VideoIPControlModel(j + 1, port % numPerBoard + 1, (outputNo) + "A", (outputNo) + "B", true, outputNo - 1, ModeTextDisplay[i]));
                        ListOfIPListsBuffer[i].Last().PopulateIsSaved(12);

                        if (i == Convert.ToInt16(MenuIPLists.AudioInput))
                        {
                            ListOfIPListsBuffer[i].Last().Mode = Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_125US;
                            ListOfIPListsBuffer[i].Last().PayloadType = defaultPayloadTypeAudio.ToString();
                        }
                        else if (i == Convert.ToInt16(MenuIPLists.AncInput))
                        {
                            ListOfIPListsBuffer[i].Last().Mode = Properties.Resources.STREAM_FORMAT_2110_40;
                            ListOfIPListsBuffer[i].Last().PayloadType = defaultPayloadTypeAnc.ToString();
                        }

                        // port advances once per appended entry. Each multiple of numPerBoard
                        // marks the end of a board, so outputNo restarts at 1 there.
                        port++;
                        if (port % numPerBoard == 0)
                        {
                            outputNo = 1;
                            row++;
                        }
                    }
                }
            }
            // The filtered view always reads slot 0, whatever startIndex was, and keeps items
            // whose SystemIndex is at most numInputsPer8x4Board. It is a new collection holding
            // the same item objects, so property edits show through both. Items appended to slot 0
            // later do not appear in it until this line runs again.
            ModIOIPListFiltered = new ObservableCollection<VideoIPControlModel>(ListOfIPLists[0].Where(w => w.SystemIndex <= numInputsPer8x4Board));
        }

        /// <summary>
        /// Creates the output entries, each with its own output label, and applies the AudioOutput
        /// and AncOutput overrides. It has the same preconditions as InitializeInputLists but
        /// rebuilds no filtered view.
        /// </summary>
        private void InitializeOutputLists(int numPerBoard, int totalOutputs, int startIndex)
        {
            // The stepping is the same as in InitializeInputLists: every second slot from
            // startIndex, bounded by Count()-1+startIndex.
            for (int i = startIndex; i < ListOfIPLists.Count() - 1 + startIndex; i = i + 2)
            {
                if (ListOfIPLists[i] == null)
                    ListOfIPLists[i] = new ObservableCollection<VideoIPControlModel>();
                if (ListOfIPListsBuffer[i] == null)
                    ListOfIPListsBuffer[i] = new ObservableCollection<VideoIPControlModel>();

                int port = 0;
                int row = 0;
                int outputNo = 1;

                for (int j = 0; j < totalOutputs; j++)
                {
                    // The append-only rule is the same as for inputs. Entry j is added only when
                    // exactly j entries already exist, so existing items are kept.
                    if (ListOfIPLists[i].Count() == j)
                    {
                        // These items take false as the fifth constructor argument. The other
                        // arguments follow the input pattern, but outputNo here advances per entry
                        // rather than per pair.
                        ListOfIPLists[i].Add(new VideoIPControlModel(j + 1, port % numPerBoard + 1, (outputNo) + "A", (outputNo) + "B", false, outputNo - 1, ModeTextDisplay[i]));
                        ListOfIPLists[i].Last().PopulateIsSaved(12);

                        // The overrides key on the AudioOutput and AncOutput slots rather than the
                        // input ones.
                        if (i == Convert.ToInt16(MenuIPLists.AudioOutput))
                        {
                            ListOfIPLists[i].Last().Mode = Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_125US;
                            ListOfIPLists[i].Last().PayloadType = defaultPayloadTypeAudio.ToString();
                        }
                        else if (i == Convert.ToInt16(MenuIPLists.AncOutput))
                        {
                            ListOfIPLists[i].Last().Mode = Properties.Resources.STREAM_FORMAT_2110_40;
                            ListOfIPLists[i].Last().PayloadType = defaultPayloadTypeAnc.ToString();
                        }

                        // The buffered copy is again a distinct object built with the same
                        // arguments, keeping both arrays aligned entry for entry.
                        ListOfIPListsBuffer[i].Add(new VideoIPControlModel(j + 1, port % numPerBoard + 1, (outputNo) + "A", (outputNo) + "B", false, outputNo - 1, ModeTextDisplay[i]));
                        ListOfIPListsBuffer[i].Last().PopulateIsSaved(12);

                        if (i == Convert.ToInt16(MenuIPLists.AudioOutput))
                        {
                            ListOfIPListsBuffer[i].Last().Mode = Properties.Resources.STREAM_FORMAT_2110_30_L16_48K_125US;
                            ListOfIPListsBuffer[i].Last().PayloadType = defaultPayloadTypeAudio.ToString();
                        }
                        else if (i == Convert.ToInt16(MenuIPLists.AncOutput))
                        {
                            ListOfIPListsBuffer[i].Last().Mode = Properties.Resources.STREAM_FORMAT_2110_40;
                            ListOfIPListsBuffer[i].Last().PayloadType = defaultPayloadTypeAnc.ToString();
                        }

                        port++;
                        // Unlike inputs, outputNo rises after every entry. With numPerBoard 4, j=0
                        // to j=3 get 1A/1B, 2A/2B, 3A/3B and 4A/4B. port then reaches 4 and
                        // outputNo resets, so j=4 starts again at 1A/1B with port number 1.
                        outputNo++;
                        if (port % numPerBoard == 0)
                        {
                            outputNo = 1;
                            row++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills only the single slot at startIndex. It follows the same null-slot and append-only
        /// rules as the other initializers and calls PopulateIsSaved(6) on each new item.
        /// </summary>
        private void InitializeSFPLists(int numPerBoard, int totalSFPs, int startIndex)
        {
            if (ListOfIPLists[startIndex] == null)
                ListOfIPLists[startIndex] = new ObservableCollection<VideoIPControlModel>();
            if (ListOfIPListsBuffer[startIndex] == null)
                ListOfIPListsBuffer[startIndex] = new ObservableCollection<VideoIPControlModel>();

            int port = 0;
            int sfpNo = 0;
            int row = 0;
            for (int j = 0; j < totalSFPs; j++)
            {
                // An entry is appended only when the slot holds exactly j items, so running this
                // again with a larger totalSFPs extends the slot without duplicating entries.
                if (ListOfIPLists[startIndex].Count() == j)
                {
                    // sfpNo and port start at 0 and advance together, so the third argument is
                    // always one less than the second. With numPerBoard 2, the entries are built
                    // as (1,1,0), (2,2,1), (3,1,0) and (4,2,1).
                    ListOfIPLists[startIndex].Add(new VideoIPControlModel(j + 1, (port % numPerBoard) + 1, (sfpNo % numPerBoard)));
                    ListOfIPLists[startIndex].Last().PopulateIsSaved(6);

                    // The buffer receives a separate item built from the same three values, so the
                    // two arrays stay index-aligned without sharing objects.
                    ListOfIPListsBuffer[startIndex].Add(new VideoIPControlModel(j + 1, (port % numPerBoard) + 1, (sfpNo % numPerBoard)));
                    ListOfIPListsBuffer[startIndex].Last().PopulateIsSaved(6);

                    sfpNo++;
                    port++;

                    if (port % numPerBoard == 0)
                    {
                        row++;
                    }
                }
            }
            // The filtered SFP view reads slot 6 rather than startIndex and keeps items whose
            // SystemIndex is at most numSFPsPer8x4Board. Like the input view, it is a new
            // collection sharing the item objects, so appends made later need this line to run
            // again.
            ModIOSFPListFiltered = new ObservableCollection<VideoIPControlModel>(ListOfIPLists[6].Where(w => w.SystemIndex <= numSFPsPer8x4Board));
        }
        /// <summary>
        /// Returns the one shared instance and creates it on first access.
        /// </summary>
        public static ModIP8x4ControlVM Instance
        {
            get
            {
                // The lock makes the null check and the construction a single step, so threads
                // racing on first access all receive the same object. Every later get still takes
                // the lock.
                lock (syncLock)
                {
                    return _instance ?? (_instance = new ModIP8x4ControlVM());
                }
            }
        }
        #region Properties
        /// <summary>
        /// The setter compares with the stored reference and only on a difference stores it and
        /// notifies. Adding or removing items inside the collection raises no notification for this
        /// property; the collection's own change events cover that.
        /// </summary>
        public ObservableCollection<VideoIPControlModel> ModIOIPListFiltered
        {
            get { return _modIOIPListFiltered; }
            set
            {
                if (_modIOIPListFiltered != value)
                {
                    // The field is stored before OnPropertyChanged runs, so a handler that reads
                    // the property sees the new collection.
                    _modIOIPListFiltered = value;
                    OnPropertyChanged(nameof(ModIOIPListFiltered));
                }
            }
        }
        /// <summary>
        /// InitializeSFPLists replaces this collection wholesale, and every replacement is a new
        /// reference, so each rebuild notifies.
        /// </summary>
        public ObservableCollection<VideoIPControlModel> ModIOSFPListFiltered
        {
            get { return _modIOSFPListFiltered; }
            set
            {
                if (_modIOSFPListFiltered != value)
                {
                    _modIOSFPListFiltered = value;
                    OnPropertyChanged(nameof(ModIOSFPListFiltered));
                }
            }
        }
        /// <summary>
        /// Arrays compare by reference. Storing a new collection into one slot, as the initializers
        /// do for null slots, raises no notification for this property; only assigning a different
        /// array does.
        /// </summary>
        public ObservableCollection<VideoIPControlModel>[] ListOfIPLists
        {
            get { return _listOfIPLists; }
            set
            {
                if (_listOfIPLists != value)
                {
                    _listOfIPLists = value;
                    OnPropertyChanged(nameof(ListOfIPLists));
                }
            }
        }
        /// <summary>
        /// Runs parallel to ListOfIPLists. The initializers keep each slot here the same length as
        /// its counterpart, filled with separate but identically built items.
        /// </summary>
        public ObservableCollection<VideoIPControlModel>[] ListOfIPListsBuffer
        {
            get { return _listOfIPListsBuffer; }
            set
            {
                if (_listOfIPListsBuffer != value)
                {
                    _listOfIPListsBuffer = value;
                    OnPropertyChanged(nameof(ListOfIPListsBuffer));
                }
            }
        }
        /// <summary>
        /// As with the other collection properties, only replacing the collection reference
        /// notifies; changes to its strings do not.
        /// </summary>
        public ObservableCollection<string> BulkConfigPreview
        {
            get { return _bulkConfigPreview; }
            set
            {
                if (_bulkConfigPreview != value)
                {
                    _bulkConfigPreview = value;
                    OnPropertyChanged(nameof(BulkConfigPreview));
                }
            }
        }
        /// <summary>
        /// AutoSFPRangeStart and AutoSFPRangeEnd are separate ints. No setter checks that the start
        /// is at most the end or that either lies in any range, so any int is stored and notified.
        /// </summary>
        public int AutoSFPRangeStart
        {
            get { return _autoSFPRangeStart; }
            set
            {
                if (_autoSFPRangeStart != value)
                {
                    _autoSFPRangeStart = value;
                    OnPropertyChanged(nameof(AutoSFPRangeStart));
                }
            }
        }
        public int AutoSFPRangeEnd
        {
            get { return _autoSFPRangeEnd; }
            set
            {
                if (_autoSFPRangeEnd != value)
                {
                    _autoSFPRangeEnd = value;
                    OnPropertyChanged(nameof(AutoSFPRangeEnd));
                }
            }
        }
        /// <summary>
        /// String setters compare text with the string equality operator, so assigning equal text
        /// held in a different string instance raises nothing. Null and empty count as different
        /// values, and a change between them notifies.
        /// </summary>
        public string AutoSFPLocalIP
        {
            get { return _autoSFPLocalIP; }
            set
            {
                if (_autoSFPLocalIP != value)
                {
                    _autoSFPLocalIP = value;
                    OnPropertyChanged(nameof(AutoSFPLocalIP));
                }
            }
        }
        /// <summary>
        /// The address, Octet and Inc values are independent backing fields. No setter reads or
        /// updates another, so any link between an address, its octet and its increment must be
        /// kept by the code that uses them.
        /// </summary>
        public string AutoSFPLocalIPOctet
        {
            get { return _autoSFPLocalIPOctet; }
            set
            {
                if (_autoSFPLocalIPOctet != value)
                {
                    _autoSFPLocalIPOctet = value;
                    OnPropertyChanged(nameof(AutoSFPLocalIPOctet));
                }
            }
        }
        public int AutoSFPLocalIPInc
        {
            get { return _autoSFPLocalIPInc; }
            set
            {
                if (_autoSFPLocalIPInc != value)
                {
                    _autoSFPLocalIPInc = value;
                    OnPropertyChanged(nameof(AutoSFPLocalIPInc));
                }
            }
        }
        /// <summary>
        /// The subnet mask trio follows the same string, string, int shape as the local IP trio,
        /// with each member stored independently.
        /// </summary>
        public string AutoSFPSubnetMask
        {
            get { return _autoSFPSubnetMask; }
            set
            {
                if (_autoSFPSubnetMask != value)
                {
                    _autoSFPSubnetMask = value;
                    OnPropertyChanged(nameof(AutoSFPSubnetMask));
                }
            }
        }
        public string AutoSFPSubnetMaskOctet
        {
            get { return _autoSFPSubnetMaskOctet; }
            set
            {
                if (_autoSFPSubnetMaskOctet != value)
                {
                    _autoSFPSubnetMaskOctet = value;
                    OnPropertyChanged(nameof(AutoSFPSubnetMaskOctet));
                }
            }
        }
        public int AutoSFPSubnetMaskInc
        {
            get { return _autoSFPSubnetMaskInc; }
            set
            {
                if (_autoSFPSubnetMaskInc != value)
                {
                    _autoSFPSubnetMaskInc = value;
                    OnPropertyChanged(nameof(AutoSFPSubnetMaskInc));
                }
            }
        }
        /// <summary>
        /// The gateway trio has the same shape, and setting one member never touches the other two.
        /// </summary>
        public string AutoSFPGateway
        {
            get { return _autoSFPGateway; }
            set
            {
                if (_autoSFPGateway != value)
                {
                    _autoSFPGateway = value;
                    OnPropertyChanged(nameof(AutoSFPGateway));
                }
            }
        }
        public string AutoSFPGatewayOctet
        {
            get { return _autoSFPGatewayOctet; }
            set
            {
                if (_autoSFPGatewayOctet != value)
                {
                    _autoSFPGatewayOctet = value;
                    OnPropertyChanged(nameof(AutoSFPGatewayOctet));
                }
            }
        }
        public int AutoSFPGatewayInc
        {
            get { return _autoSFPGatewayInc; }
            set
            {
                if (_autoSFPGatewayInc != value)
                {
                    _autoSFPGatewayInc = value;
                    OnPropertyChanged(nameof(AutoSFPGatewayInc));
                }
            }
        }
        /// <summary>
        /// The properties ending in 2 repeat the SFP trios as a second, independent set. Changing a
        /// value in one set never changes its counterpart in the other.
        /// </summary>
        public string AutoSFPLocalIP2
        {
            get { return _autoSFPLocalIP2; }
            set
            {
                if (_autoSFPLocalIP2 != value)
                {
                    _autoSFPLocalIP2 = value;
                    OnPropertyChanged(nameof(AutoSFPLocalIP2));
                }
            }
        }
        public string AutoSFPLocalIPOctet2
        {
            get { return _autoSFPLocalIPOctet2; }
            set
            {
                if (_autoSFPLocalIPOctet2 != value)
                {
                    _autoSFPLocalIPOctet2 = value;
                    OnPropertyChanged(nameof(AutoSFPLocalIPOctet2));
                }
            }
        }
        public int AutoSFPLocalIPInc2
        {
            get { return _autoSFPLocalIPInc2; }
            set
            {
                if (_autoSFPLocalIPInc2 != value)
                {
                    _autoSFPLocalIPInc2 = value;
                    OnPropertyChanged(nameof(AutoSFPLocalIPInc2));
                }
            }
        }
        public string AutoSFPSubnetMask2
        {
            get { return _autoSFPSubnetMask2; }
            set
            {
                if (_autoSFPSubnetMask2 != value)
                {
                    _autoSFPSubnetMask2 = value;
                    OnPropertyChanged(nameof(AutoSFPSubnetMask2));
                }
            }
        }
        public string AutoSFPSubnetMaskOctet2
        {
            get { return _autoSFPSubnetMaskOctet2; }
            set
            {
                if (_autoSFPSubnetMaskOctet2 != value)
                {
                    _autoSFPSubnetMaskOctet2 = value;
                    OnPropertyChanged(nameof(AutoSFPSubnetMaskOctet2));
                }
            }
        }
        public int AutoSFPSubnetMaskInc2
        {
            get { return _autoSFPSubnetMaskInc2; }
            set
            {
                if (_autoSFPSubnetMaskInc2 != value)
                {
                    _autoSFPSubnetMaskInc2 = value;
                    OnPropertyChanged(nameof(AutoSFPSubnetMaskInc2));
                }
            }
        }
        public string AutoSFPGateway2
        {
            get { return _autoSFPGateway2; }
            set
            {
                if (_autoSFPGateway2 != value)
                {
                    _autoSFPGateway2 = value;
                    OnPropertyChanged(nameof(AutoSFPGateway2));
                }
            }
        }
        public string AutoSFPGatewayOctet2
        {
            get { return _autoSFPGatewayOctet2; }
            set
            {
                if (_autoSFPGatewayOctet2 != value)
                {
                    _autoSFPGatewayOctet2 = value;
                    OnPropertyChanged(nameof(AutoSFPGatewayOctet2));
                }
            }
        }
        public int AutoSFPGatewayInc2
        {
            get { return _autoSFPGatewayInc2; }
            set
            {
                if (_autoSFPGatewayInc2 != value)
                {
                    _autoSFPGatewayInc2 = value;
                    OnPropertyChanged(nameof(AutoSFPGatewayInc2));
                }
            }
        }
        /// <summary>
        /// These Valid properties are strings rather than bools and hold whatever text is assigned.
        /// The setters perform no validation of their own.
        /// </summary>
        public string AutoRangeStartValid
        {
            get { return _autoRangeStartValid; }
            set
            {
                if (_autoRangeStartValid != value)
                {
                    _autoRangeStartValid = value;
                    OnPropertyChanged(nameof(AutoRangeStartValid));
                }
            }
        }
        public string AutoRangeEndValid
        {
            get { return _autoRangeEndValid; }
            set
            {
                if (_autoRangeEndValid != value)
                {
                    _autoRangeEndValid = value;
                    OnPropertyChanged(nameof(AutoRangeEndValid));
                }
            }
        }
        public string AutoReceiveTransmitIPValid
        {
            get { return _autoReceiveTransmitIPValid; }
            set
            {
                if (_autoReceiveTransmitIPValid != value)
                {
                    _autoReceiveTransmitIPValid = value;
                    OnPropertyChanged(nameof(AutoReceiveTransmitIPValid));
                }
            }
        }
        public string AutoUDPPortValid
        {
            get { return _autoUDPPortValid; }
            set
            {
                if (_autoUDPPortValid != value)
                {
                    _autoUDPPortValid = value;
                    OnPropertyChanged(nameof(AutoUDPPortValid));
                }
            }
        }
        public string AutoiGMPv3SSMIPValid
        {
            get { return _autoiGMPv3SSMIPValid; }
            set
            {
                if (_autoiGMPv3SSMIPValid != value)
                {
                    _autoiGMPv3SSMIPValid = value;
                    OnPropertyChanged(nameof(AutoiGMPv3SSMIPValid));
                }
            }
        }
        public string AutoReceiveTransmitIP2Valid
        {
            get { return _autoReceiveTransmitIP2Valid; }
            set
            {
                if (_autoReceiveTransmitIP2Valid != value)
                {
                    _autoReceiveTransmitIP2Valid = value;
                    OnPropertyChanged(nameof(AutoReceiveTransmitIP2Valid));
                }
            }
        }
        public string AutoUDPPort2Valid
        {
            get { return _autoUDPPort2Valid; }
            set
            {
                if (_autoUDPPort2Valid != value)
                {
                    _autoUDPPort2Valid = value;
                    OnPropertyChanged(nameof(AutoUDPPort2Valid));
                }
            }
        }
        public string AutoiGMPv3SSMIP2Valid
        {
            get { return _autoiGMPv3SSMIP2Valid; }
            set
            {
                if (_autoiGMPv3SSMIP2Valid != value)
                {
                    _autoiGMPv3SSMIP2Valid = value;
                    OnPropertyChanged(nameof(AutoiGMPv3SSMIP2Valid));
                }
            }
        }
        /// <summary>
        /// The SFP Valid strings relate to the SFP address, mask and gateway values by name only;
        /// nothing in these setters ties them together or clears them.
        /// </summary>
        public string AutoSFPLocalIPValid
        {
            get { return _autoSFPLocalIPValid; }
            set
            {
                if (_autoSFPLocalIPValid != value)
                {
                    _autoSFPLocalIPValid = value;
                    OnPropertyChanged(nameof(AutoSFPLocalIPValid));
                }
            }
        }
        public string AutoSFPLocalIP2Valid
        {
            get { return _autoSFPLocalIP2Valid; }
            set
            {
                if (_autoSFPLocalIP2Valid != value)
                {
                    _autoSFPLocalIP2Valid = value;
                    OnPropertyChanged(nameof(AutoSFPLocalIP2Valid));
                }
            }
        }
        public string AutoSFPSubnetMaskValid
        {
            get { return _autoSFPSubnetMaskValid; }
            set
            {
                if (_autoSFPSubnetMaskValid != value)
                {
                    _autoSFPSubnetMaskValid = value;
                    OnPropertyChanged(nameof(AutoSFPSubnetMaskValid));
                }
            }
        }
        public string AutoSFPSubnetMask2Valid
        {
            get { return _autoSFPSubnetMask2Valid; }
            set
            {
                if (_autoSFPSubnetMask2Valid != value)
                {
                    _autoSFPSubnetMask2Valid = value;
                    OnPropertyChanged(nameof(AutoSFPSubnetMask2Valid));
                }
            }
        }
        public string AutoSFPGatewayValid
        {
            get { return _autoSFPGatewayValid; }
            set
            {
                if (_autoSFPGatewayValid != value)
                {
                    _autoSFPGatewayValid = value;
                    OnPropertyChanged(nameof(AutoSFPGatewayValid));
                }
            }
        }
        public string AutoSFPGateway2Valid
        {
            get { return _autoSFPGateway2Valid; }
            set
            {
                if (_autoSFPGateway2Valid != value)
                {
                    _autoSFPGateway2Valid = value;
                    OnPropertyChanged(nameof(AutoSFPGateway2Valid));
                }
            }
        }
        /// <summary>
        /// AutoRangeStart and AutoRangeEnd are separate ints with no ordering check here, so a
        /// start greater than the end is stored as given.
        /// </summary>
        public int AutoRangeStart
        {
            get { return _autoRangeStart; }
            set
            {
                if (_autoRangeStart != value)
                {
                    _autoRangeStart = value;
                    OnPropertyChanged(nameof(AutoRangeStart));
                }
            }
        }
        public int AutoRangeEnd
        {
            get { return _autoRangeEnd; }
            set
            {
                if (_autoRangeEnd != value)
                {
                    _autoRangeEnd = value;
                    OnPropertyChanged(nameof(AutoRangeEnd));
                }
            }
        }
        /// <summary>
        /// AutoReceiveTransmitIP, its Octet and its Inc form another string, string, int trio, and
        /// each member notifies on its own.
        /// </summary>
        public string AutoReceiveTransmitIP
        {
            get { return _autoReceiveTransmitIP; }
            set
            {
                if (_autoReceiveTransmitIP != value)
                {
                    _autoReceiveTransmitIP = value;
                    OnPropertyChanged(nameof(AutoReceiveTransmitIP));
                }
            }
        }
        public string AutoReceiveTransmitOctet
        {
            get { return _autoReceiveTransmitOctet; }
            set
            {
                if (_autoReceiveTransmitOctet != value)
                {
                    _autoReceiveTransmitOctet = value;
                    OnPropertyChanged(nameof(AutoReceiveTransmitOctet));
                }
            }
        }
        public int AutoReceiveTransmitInc
        {
            get { return _autoReceiveTransmitInc; }
            set
            {
                if (_autoReceiveTransmitInc != value)
                {
                    _autoReceiveTransmitInc = value;
                    OnPropertyChanged(nameof(AutoReceiveTransmitInc));
                }
            }
        }
        /// <summary>
        /// AutoUDPPort is a string while its increment is an int. Any text is accepted here, and
        /// turning it into a number is left to whatever reads it.
        /// </summary>
        public string AutoUDPPort
        {
            get { return _autoUDPPort; }
            set
            {
                if (_autoUDPPort != value)
                {
                    _autoUDPPort = value;
                    OnPropertyChanged(nameof(AutoUDPPort));
                }
            }
        }
        public int AutoUDPPortInc
        {
            get { return _autoUDPPortInc; }
            set
            {
                if (_autoUDPPortInc != value)
                {
                    _autoUDPPortInc = value;
                    OnPropertyChanged(nameof(AutoUDPPortInc));
                }
            }
        }
        /// <summary>
        /// The AutoiGMPv3SSM trio keeps the same shape and the same notify-on-difference rule as
        /// the other trios.
        /// </summary>
        public string AutoiGMPv3SSMIP
        {
            get { return _autoiGMPv3SSMIP; }
            set
            {
                if (_autoiGMPv3SSMIP != value)
                {
                    _autoiGMPv3SSMIP = value;
                    OnPropertyChanged(nameof(AutoiGMPv3SSMIP));
                }
            }
        }
        public string AutoiGMPv3SSMOctet
        {
            get { return _autoiGMPv3SSMOctet; }
            set
            {
                if (_autoiGMPv3SSMOctet != value)
                {
                    _autoiGMPv3SSMOctet = value;
                    OnPropertyChanged(nameof(AutoiGMPv3SSMOctet));
                }
            }
        }
        public int AutoiGMPv3SSMInc
        {
            get { return _autoiGMPv3SSMInc; }
            set
            {
                if (_autoiGMPv3SSMInc != value)
                {
                    _autoiGMPv3SSMInc = value;
                    OnPropertyChanged(nameof(AutoiGMPv3SSMInc));
                }
            }
        }
        /// <summary>
        /// The second receive/transmit trio is independent of the first, and so are the UDP and
        /// AutoiGMPv3SSM values ending in 2 that follow it.
        /// </summary>
        public string AutoReceiveTransmitIP2
        {
            get { return _autoReceiveTransmitIP2; }
            set
            {
                if (_autoReceiveTransmitIP2 != value)
                {
                    _autoReceiveTransmitIP2 = value;
                    OnPropertyChanged(nameof(AutoReceiveTransmitIP2));
                }
            }
        }
        public string AutoReceiveTransmitOctet2
        {
            get { return _autoReceiveTransmitOctet2; }
            set
            {
                if (_autoReceiveTransmitOctet2 != value)
                {
                    _autoReceiveTransmitOctet2 = value;
                    OnPropertyChanged(nameof(AutoReceiveTransmitOctet2));
                }
            }
        }
        public int AutoReceiveTransmitInc2
        {
            get { return _autoReceiveTransmitInc2; }
            set
            {
                if (_autoReceiveTransmitInc2 != value)
                {
                    _autoReceiveTransmitInc2 = value;
                    OnPropertyChanged(nameof(AutoReceiveTransmitInc2));
                }
            }
        }
        public string AutoUDPPort2
        {
            get { return _autoUDPPort2; }
            set
            {
                if (_autoUDPPort2 != value)
                {
                    _autoUDPPort2 = value;
                    OnPropertyChanged(nameof(AutoUDPPort2));
                }
            }
        }
        public int AutoUDPPortInc2
        {
            get { return _autoUDPPortInc2; }
            set
            {
                if (_autoUDPPortInc2 != value)
                {
                    _autoUDPPortInc2 = value;
                    OnPropertyChanged(nameof(AutoUDPPortInc2));
                }
            }
        }
        public string AutoiGMPv3SSMIP2
        {
            get { return _autoiGMPv3SSMIP2; }
            set
            {
                if (_autoiGMPv3SSMIP2 != value)
                {
                    _autoiGMPv3SSMIP2 = value;
                    OnPropertyChanged(nameof(AutoiGMPv3SSMIP2));
                }
            }
        }
        public string AutoiGMPv3SSMOctet2
        {
            get { return _autoiGMPv3SSMOctet2; }
            set
            {
                if (_autoiGMPv3SSMOctet2 != value)
                {
                    _autoiGMPv3SSMOctet2 = value;
                    OnPropertyChanged(nameof(AutoiGMPv3SSMOctet2));
                }
            }
        }
        public int AutoiGMPv3SSMInc2
        {
            get { return _autoiGMPv3SSMInc2; }
            set
            {
                if (_autoiGMPv3SSMInc2 != value)
                {
                    _autoiGMPv3SSMInc2 = value;
                    OnPropertyChanged(nameof(AutoiGMPv3SSMInc2));
                }
            }
        }
        /// <summary>
        /// The Enable flags are plain bools, so they notify only on an actual true/false flip.
        /// Setting a flag does not change any of the values it is named after.
        /// </summary>
        public bool AutoReceiveTransmitIPEnable
        {
            get { return _autoReceiveTransmitIPEnable; }
            set
            {
                if (_autoReceiveTransmitIPEnable != value)
                {
                    _autoReceiveTransmitIPEnable = value;
                    OnPropertyChanged(nameof(AutoReceiveTransmitIPEnable));
                }
            }
        }
        public bool AutoReceiveTransmitIPEnable2
        {
            get { return _autoReceiveTransmitIPEnable2; }
            set
            {
                if (_autoReceiveTransmitIPEnable2 != value)
                {
                    _autoReceiveTransmitIPEnable2 = value;
                    OnPropertyChanged(nameof(AutoReceiveTransmitIPEnable2));
                }
            }
        }
        public bool AutoUDPPortEnable
        {
            get { return _autoUDPPortEnable; }
            set
            {
                if (_autoUDPPortEnable != value)
                {
                    _autoUDPPortEnable = value;
                    OnPropertyChanged(nameof(AutoUDPPortEnable));
                }
            }
        }
        public bool AutoUDPPortEnable2
        {
            get { return _autoUDPPortEnable2; }
            set
            {
                if (_autoUDPPortEnable2 != value)
                {
                    _autoUDPPortEnable2 = value;
                    OnPropertyChanged(nameof(AutoUDPPortEnable2));
                }
            }
        }
        public bool AutoiGMPv3SSMEnable
        {
            get { return _autoiGMPv3SSMEnable; }
            set
            {
                if (_autoiGMPv3SSMEnable != value)
                {
                    _autoiGMPv3SSMEnable = value;
                    OnPropertyChanged(nameof(AutoiGMPv3SSMEnable));
                }
            }
        }
        public bool AutoiGMPv3SSMEnable2
        {
            get { return _autoiGMPv3SSMEnable2; }
            set
            {
                if (_autoiGMPv3SSMEnable2 != value)
                {
                    _autoiGMPv3SSMEnable2 = value;
                    OnPropertyChanged(nameof(AutoiGMPv3SSMEnable2));
                }
            }
        }
        /// <summary>
        /// The SFP enable flags come as a first set and a set ending in 2, matching the value sets,
        /// and each flag is stored independently.
        /// </summary>
        public bool AutoSFPLocalIPEnable
        {
            get { return _autoSFPLocalIPEnable; }
            set
            {
                if (_autoSFPLocalIPEnable != value)
                {
                    _autoSFPLocalIPEnable = value;
                    OnPropertyChanged(nameof(AutoSFPLocalIPEnable));
                }
            }
        }
        public bool AutoSFPSubnetMaskEnable
        {
            get { return _autoSFPSubnetMaskEnable; }
            set
            {
                if (_autoSFPSubnetMaskEnable != value)
                {
                    _autoSFPSubnetMaskEnable = value;
                    OnPropertyChanged(nameof(AutoSFPSubnetMaskEnable));
                }
            }
        }
        public bool AutoSFPGatewayEnable
        {
            get { return _autoSFPGatewayEnable; }
            set
            {
                if (_autoSFPGatewayEnable != value)
                {
                    _autoSFPGatewayEnable = value;
                    OnPropertyChanged(nameof(AutoSFPGatewayEnable));
                }
            }
        }
        public bool AutoSFPLocalIPEnable2
        {
            get { return _autoSFPLocalIPEnable2; }
            set
            {
                if (_autoSFPLocalIPEnable2 != value)
                {
                    _autoSFPLocalIPEnable2 = value;
                    OnPropertyChanged(nameof(AutoSFPLocalIPEnable2));
                }
            }
        }
        public bool AutoSFPSubnetMaskEnable2
        {
            get { return _autoSFPSubnetMaskEnable2; }
            set
            {
                if (_autoSFPSubnetMaskEnable2 != value)
                {
                    _autoSFPSubnetMaskEnable2 = value;
                    OnPropertyChanged(nameof(AutoSFPSubnetMaskEnable2));
                }
            }
        }
        public bool AutoSFPGatewayEnable2
        {
            get { return _autoSFPGatewayEnable2; }
            set
            {
                if (_autoSFPGatewayEnable2 != value)
                {
                    _autoSFPGatewayEnable2 = value;
                    OnPropertyChanged(nameof(AutoSFPGatewayEnable2));
                }
            }
        }
        /// <summary>
        /// AutoST20227Enable is a single flag with no counterpart ending in 2. It follows the same
        /// notify-on-change rule.
        /// </summary>
        public bool AutoST20227Enable
        {
            get { return _autoST20227Enable; }
            set
            {
                if (_autoST20227Enable != value)
                {
                    _autoST20227Enable = value;
                    OnPropertyChanged(nameof(AutoST20227Enable));
                }
            }
        }
        #endregion Properties
    }
}
