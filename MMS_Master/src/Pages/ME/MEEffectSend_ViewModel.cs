/*
 * Backs the ME effect-send page with three row collections (ME buses, eDPM channels, DPM slots),
 * the toggles for the selected bus, and the BusModel and DPMModel row types. Device changes arrive
 * as DIDs through the Update…Properties methods, which decode them to a row, copy on-air, send,
 * lock and bus values from SystemResources into it, then refresh the toggles through
 * UpdateEffectSendAndLock. Row positions depend on build order: MEs are walked with 3 and 4
 * swapped, each adding backgrounds (extras mode) then keyers, and the index math must match.
 * BusModel rows watch SelectedBus to set IsChecked, and a timer fills the DPM rows once the device
 * list appears.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Devices;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.CustomControls;
using SharedEnums;


namespace MMS_Master.Pages.ME
{
    /// <summary>
    /// Once created, its row collections are cleared and refilled rather than replaced, so bindings
    /// to the collection objects survive a rebuild.
    /// </summary>
    public class MEEffectSend_ViewModel : PageModelBase
    {
        #region variables

        /// <summary>
        /// Row index into MEListModel, or into eDPMListModel on tab 1; 999 is the no-selection
        /// value stored by ClearSelectedBus, which UpdateSelectedBus() turns back into 0.
        /// </summary>
        private int selectedBus = 0;
        private bool isEffectSendActive = false;
        private bool isEffectSendActiveEnabled = true;
        private bool isIDPMLock = false;
        private bool isIDPMLockEnabled = true;
        /// <summary>
        /// Copy of the selected eDPM row's send flag, refreshed only while tab 1 is selected; it
        /// starts true until such a refresh happens.
        /// </summary>
        private bool isAllocateeDPMChannel = true;
        private string iDPMChannelAcquired = string.Empty;
        private string iDPMChannelUsed = string.Empty;
        private string eDPMChannelAcquired = string.Empty;
        private string eDPMChannelUsed = string.Empty;
        private string teChannelAcquired = string.Empty;
        private string teChannelUsed = string.Empty;
        private int selectedTabIndex = 0;
        private bool isEDPMEnabled = false;
        /// <summary>
        /// Bus assignment of the selected ME row as an enum, set from BusModel.AssignedBusType in
        /// UpdateEffectSendAndLock.
        /// </summary>
        private eEfxSendInternalBusType masterBusType;
        private bool isDPMTotalUsedChecked = false;
        /// <summary>
        /// Polls for the device DPM list; its own tick handler stops and detaches it once the list
        /// has items.
        /// </summary>
        private DispatcherTimer dpmTimer;

        #endregion

        #region Properties

        /// <summary>
        /// Every real change raises a notification for this name, which each BusModel listens for
        /// to recompute its IsChecked.
        /// </summary>
        public int SelectedBus
        {
            get
            {
                return selectedBus;
            }
            set
            {
                if (selectedBus == value)
                    return;
                selectedBus = value;
                OnPropertyChanged("SelectedBus");
            }
        }

        /// <summary>
        /// ME bus rows in display order, one block per ME; GetMEListModelIndex turns a decoded bus
        /// into a position here.
        /// </summary>
        public ObservableCollection<BusModel> MEListModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Row i is channel i of EDPM[0], so a decoded channel ID is used directly as the row
        /// index.
        /// </summary>
        public ObservableCollection<BusModel> eDPMListModel
        {
            get;
            private set;
        }

        /// <summary>
        /// DPM slot rows, padded to at least 16 entries; a device DPM with DpmID n is shown at row
        /// n-1.
        /// </summary>
        public ObservableCollection<DPMModel> DPMListModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Copied from the selected ME row by UpdateEffectSendAndLock; this setter only stores the
        /// value and notifies, it writes nothing back to the row.
        /// </summary>
        public bool IsEffectSendActive
        {
            get
            {
                return isEffectSendActive;
            }
            set
            {
                if (isEffectSendActive == value)
                    return;
                isEffectSendActive = value;
                OnPropertyChanged("IsEffectSendActive");
            }
        }

        /// <summary>
        /// Set false when SelectedBus is past the end of MEListModel, for example after
        /// ClearSelectedBus.
        /// </summary>
        public bool IsEffectSendActiveEnabled
        {
            get
            {
                return isEffectSendActiveEnabled;
            }
            set
            {
                if (isEffectSendActiveEnabled == value)
                    return;
                isEffectSendActiveEnabled = value;
                OnPropertyChanged("IsEffectSendActiveEnabled");
            }
        }

        /// <summary>
        /// True when the selected row's LockState text is anything other than "---".
        /// </summary>
        public bool IsIDPMLock
        {
            get
            {
                return isIDPMLock;
            }
            set
            {
                if (isIDPMLock == value)
                    return;
                isIDPMLock = value;
                OnPropertyChanged("IsIDPMLock");
            }
        }

        public bool IsIDPMLockEnabled
        {
            get
            {
                return isIDPMLockEnabled;
            }
            set
            {
                if (isIDPMLockEnabled == value)
                    return;
                isIDPMLockEnabled = value;
                OnPropertyChanged("IsIDPMLockEnabled");
            }
        }

        public bool IsAllocateeDPMChannel
        {
            get
            {
                return isAllocateeDPMChannel;
            }
            set
            {
                if (isAllocateeDPMChannel == value)
                    return;
                isAllocateeDPMChannel = value;
                OnPropertyChanged("IsAllocateeDPMChannel");
            }
        }

        public eEfxSendInternalBusType MasterBusType
        {
            get
            {
                return masterBusType;
            }
            set
            {
                if (masterBusType == value)
                    return;
                masterBusType = value;
                OnPropertyChanged("MasterBusType");
            }
        }

        /// <summary>
        /// UpdateTE fills this and the next three strings with the decimal text of Int16 pool
        /// values for the logged-in suite.
        /// </summary>
        public string IDPMChannelAcquired
        {
            get { return iDPMChannelAcquired; }
            set
            {
                if (iDPMChannelAcquired != value)
                {
                    iDPMChannelAcquired = value;
                    OnPropertyChanged("IDPMChannelAcquired");
                }
            }
        }

        public string IDPMChannelUsed
        {
            get { return iDPMChannelUsed; }
            set
            {
                if (iDPMChannelUsed != value)
                {
                    iDPMChannelUsed = value;
                    OnPropertyChanged("IDPMChannelUsed");
                }
            }
        }

        public string EDPMChannelAcquired
        {
            get { return eDPMChannelAcquired; }
            set
            {
                if (eDPMChannelAcquired != value)
                {
                    eDPMChannelAcquired = value;
                    OnPropertyChanged("EDPMChannelAcquired");
                }
            }
        }

        public string EDPMChannelUsed
        {
            get { return eDPMChannelUsed; }
            set
            {
                if (eDPMChannelUsed != value)
                {
                    eDPMChannelUsed = value;
                    OnPropertyChanged("EDPMChannelUsed");
                }
            }
        }

        public string TEChannelAcquired
        {
            get { return teChannelAcquired; }
            set
            {
                if (teChannelAcquired != value)
                {
                    teChannelAcquired = value;
                    OnPropertyChanged("TEChannelAcquired");
                }
            }
        }

        public string TEChannelUsed
        {
            get { return teChannelUsed; }
            set
            {
                if (teChannelUsed != value)
                {
                    teChannelUsed = value;
                    OnPropertyChanged("TEChannelUsed");
                }
            }
        }

        /// <summary>
        /// 0 is the ME tab and 1 the eDPM tab, as UpdateEffectSendAndLock and UpdateSelectedBus
        /// read it.
        /// </summary>
        public int SelectedTabIndex
        {
            get
            {
                return selectedTabIndex;
            }
            set
            {
                if (selectedTabIndex == value)
                    return;
                selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        /// <summary>
        /// Copied from the window model at construction and again on each eDPM notification; it
        /// gates whether eDPM rows are refreshed and enabled.
        /// </summary>
        public bool IsEDPMEnabled
        {
            get
            {
                return isEDPMEnabled;
            }
            set
            {
                if (isEDPMEnabled == value)
                    return;
                isEDPMEnabled = value;
                OnPropertyChanged("IsEDPMEnabled");
            }
        }

        /// <summary>
        /// Reading this getter has a side effect: outside SWR mode it also switches
        /// SelectedTabIndex to 1. The mode is the first ':'-separated token of the window model's
        /// SelectedMenuID; a menu ID with no ':' gives a single token, which is compared whole.
        /// </summary>
        public bool IsInSWRMode
        {
            get
            {
                string selectedMenuID = MMS_Window_Model.GetInstance().SelectedMenuID;
                string[] selectedMenuIDTokens = selectedMenuID.Split(':');
                if (selectedMenuIDTokens[0] == "SWR")
                    return true;
                else
                {
                    SelectedTabIndex = 1;
                    return false;
                }
            }
        }
        
        public bool IsDPMTotalUsedChecked
        {
            get
            {
                return isDPMTotalUsedChecked;
            }
            set
            {
                if (isDPMTotalUsedChecked == value)
                    return;
                isDPMTotalUsedChecked = value;
                OnPropertyChanged("IsDPMTotalUsedChecked");
            }
        }

        /// <summary>
        /// Keyers per ME, cached from the frame resource model by UpdateNumberOfKeyerAndBkgd; in
        /// extras mode GetMEListModelIndex uses it for the block size.
        /// </summary>
        public int NumberOfMEKeyer
        {
            get;
            set;
        }

        /// <summary>
        /// Backgrounds per ME shown on this page, which is the frame count less the two that
        /// UpdateNumberOfKeyerAndBkgd leaves out.
        /// </summary>
        public int NumberOfBkgd
        {
            get;
            set;
        }

        /// <summary>
        /// The selection each tab last had, swapped in and out by UpdateSelectedBus() on tab
        /// changes; both start at 0.
        /// </summary>
        public int LastSelectedMEBus
        {
            get;
            set;
        }

        public int LastSelectedeDPMBus
        {
            get;
            set;
        }

        #endregion


        /// <summary>
        /// Order matters: counts and lists are built before UpdateSelectedBus(0), so the first
        /// toggle refresh reads row 0 of a filled MEListModel. Initialize also starts the DPM poll
        /// timer, so a new instance keeps that timer running until the device DPM list has items.
        /// </summary>
        public MEEffectSend_ViewModel()
        {
            if (MEListModel == null)
                MEListModel = new ObservableCollection<BusModel>();
            if (DPMListModel == null)
                DPMListModel = new ObservableCollection<DPMModel>();
            if (eDPMListModel == null)
                eDPMListModel = new ObservableCollection<BusModel>();
            // eDPM rows are built whatever this flag says; it only decides their enabled state
            // later, per notification.
            IsEDPMEnabled = MMS_Window_Model.GetInstance().IsEDPMEnabled;
            MasterBusType = eEfxSendInternalBusType.E_EFXSENDINTERNAL_BUSTYPE_ME;
            UpdateNumberOfKeyerAndBkgd();
            Initialize();
            // Five knob slots are allocated, none are filled here, and there is no master knob.
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            UpdateSelectedBus(0);
            LastSelectedMEBus = 0;
            LastSelectedeDPMBus = 0;
        }

        #region public methods

        /// <summary>
        /// Handles a keyer DID notification. The decoded meID addresses SystemResources directly,
        /// while the swapped ID only locates the row, because MEListModel is in display order. The
        /// row is written only when all four properties have values, but UpdateEffectSendAndLock
        /// runs either way so the toggles follow the current selection.
        /// </summary>
        public void UpdateKeyerProperties(int did)
        {
            // Convert DID to MEID, MEKeyerID and Buffer
            int meID = 0, keyerID = 0, buffer = 0;
            CPLHelper.DecodeDIDMEKeyer(did, ref meID, ref keyerID, ref buffer);

            // Convert MEID 3 to 4 and vice versa
            int updatedMEID = meID;
            // The swap is its own inverse: hardware ME 3 maps to display block 4 and ME 4 to block
            // 3, and every other ID is unchanged.
            if (meID.Equals(3))
                updatedMEID = 4;
            else if (meID.Equals(4))
                updatedMEID = 3;

            // true marks a keyer, so in extras mode the row index is offset past this ME's
            // background rows.
            int meListModelIndex = GetMEListModelIndex(updatedMEID, keyerID, true);
            if (SystemResources.Frame.ME[meID].Keyers[keyerID].BusOnAir.Property != null &&
                SystemResources.Frame.ME[meID].Keyers[keyerID].EFXSend.InternalOn.Property != null &&
                SystemResources.Frame.ME[meID].Keyers[keyerID].EFXSend.InternalDPMLockOn.Property != null &&
                SystemResources.Frame.ME[meID].Keyers[keyerID].EFXSend.InternalBus.Property != null)
            {
                UpdateBusProperties(MEListModel, meListModelIndex,
                                    SystemResources.Frame.ME[meID].Keyers[keyerID].BusOnAir,
                                    SystemResources.Frame.ME[meID].Keyers[keyerID].EFXSend.InternalOn,
                                    SystemResources.Frame.ME[meID].Keyers[keyerID].EFXSend.InternalDPMLockOn,
                                    SystemResources.Frame.ME[meID].Keyers[keyerID].EFXSend.InternalBus);
            }

            UpdateEffectSendAndLock();
        }

        /// <summary>
        /// Background counterpart of UpdateKeyerProperties, with the same swap and null guard; it
        /// passes false so the row index counts from the start of the ME's block.
        /// </summary>
        public void UpdateBackgroundProperties(int did)
        {
            // Convert DID to MEID, MEBkgdID and Buffer
            int meID = 0, bkgdID = 0, buffer = 0;
            CPLHelper.DecodeDIDMEBkgd(did, ref meID, ref bkgdID, ref buffer);

            // Convert MEID 3 to 4 and vice versa
            int updatedMEID = meID;
            if (meID.Equals(3))
                updatedMEID = 4;
            else if (meID.Equals(4))
                updatedMEID = 3;

            int meListModelIndex = GetMEListModelIndex(updatedMEID, bkgdID, false);
            if (SystemResources.Frame.ME[meID].Bkgds[bkgdID].BusOnAir.Property != null &&
                SystemResources.Frame.ME[meID].Bkgds[bkgdID].EFXSend.InternalOn.Property != null &&
                SystemResources.Frame.ME[meID].Bkgds[bkgdID].EFXSend.InternalDPMLockOn.Property != null &&
                SystemResources.Frame.ME[meID].Bkgds[bkgdID].EFXSend.InternalBus.Property != null)
            {
                UpdateBusProperties(MEListModel, meListModelIndex,
                                    SystemResources.Frame.ME[meID].Bkgds[bkgdID].BusOnAir,
                                    SystemResources.Frame.ME[meID].Bkgds[bkgdID].EFXSend.InternalOn,
                                    SystemResources.Frame.ME[meID].Bkgds[bkgdID].EFXSend.InternalDPMLockOn,
                                    SystemResources.Frame.ME[meID].Bkgds[bkgdID].EFXSend.InternalBus);
            }

            UpdateEffectSendAndLock();
        }

        /// <summary>
        /// Recomputes IsEnabled for every MEListModel row, walking MEs in the same swapped order
        /// and row layout as IntializeMEListModel so that newIndex meets each row in turn. A row is
        /// enabled when PageHelper.GetMEAcquiredAvatarState accepts the ME's enabled flag and
        /// avatar; keyer rows also need a KeyerAvatar other than -1, and a keyer whose avatar has
        /// no value counts as active.
        /// </summary>
        public void UpdateME(int index)
        {
            int firstIndex = 0;
            int newIndex = 0;

            for (int x = 0; x < SystemResources.Frame.ResourceModel.NumberOfMEPerFrame; x++)
            {
                firstIndex = x;

                // Swap Frame 1 No.3 and No.4
                if (x.Equals(3))
                    firstIndex = 4;
                else if (x.Equals(4))
                    firstIndex = 3;

                // All of these guards must pass before any row of this ME is touched.
                if (SystemResources.Frame.ME[firstIndex].IsEnabled.Property != null &&
                    SystemResources.Frame.ME[firstIndex].MEAvatar.Property != null &&
                    SystemResources.Frame.ME.Count > 0 && SystemResources.Frame.ME[firstIndex].Keyers != null)
                {
                    bool isMEActivated = Convert.ToBoolean(SystemResources.Frame.ME[firstIndex].IsEnabled.Property);
                    // The avatar is parsed from its string form, so it must be an eMEincarnation
                    // name or numeric text; Enum.Parse throws on anything else.
                    eMEincarnation meAvatar = (eMEincarnation)Enum.Parse(typeof(eMEincarnation), SystemResources.Frame.ME[firstIndex].MEAvatar.Property.ToString());
                    int keyerCount = SystemResources.Frame.ME[firstIndex].Keyers.Count;

                    // modify the background ISenabled state.
                    // MMS_Window_Model.GetInstance().IsExtrasOn is to indicate we are running extras mode or basic mode.
                    if (MMS_Window_Model.GetInstance().IsExtrasOn)
                    {
                        // Background rows come first, and there are as many as NumberOfBkgd
                        // caches.
                        for (int i = 0; i < Frame.Instance.ResourceModel.NumberOfMEBackground - 2; i++)
                        {
                            MEListModel[newIndex].IsEnabled = PageHelper.GetMEAcquiredAvatarState(isMEActivated, meAvatar, true);
                            newIndex++;
                        }
                    }

                    // modify the keyer IsEnabled state. 
                    for (int i = 0; i < keyerCount; i++)
                    {
                        bool IsKeyerActive = true;
                        if (i < SystemResources.Frame.ME[firstIndex].Keyers.Count && SystemResources.Frame.ME[firstIndex].Keyers[i].KeyerAvatar.Property != null)
                        {
                            // Example: a KeyerAvatar of -1 disables the row even while the ME
                            // itself is enabled.
                            IsKeyerActive = Convert.ToInt16(SystemResources.Frame.ME[firstIndex].Keyers[i].KeyerAvatar.Property) != -1;
                        }

                        MEListModel[newIndex].IsEnabled = PageHelper.GetMEAcquiredAvatarState(isMEActivated, meAvatar, true) && IsKeyerActive;
                        newIndex++;
                    }
                }
                else
                {
                    // Step past this ME's rows so later MEs still land on their own rows.
                    if (MMS_Window_Model.GetInstance().IsExtrasOn)
                        newIndex += Frame.Instance.ResourceModel.NumberOfMEBackground - 2;
                    if (SystemResources.Frame.ME[firstIndex].Keyers != null)
                        newIndex += SystemResources.Frame.ME[firstIndex].Keyers.Count;
                }
            }
        }

        /// <summary>
        /// Reads no DID; it refreshes the four frame-wide pool strings through UpdateTE.
        /// </summary>
        public void UpdateTEProperties()
        {
            UpdateTE();
        }

        /// <summary>
        /// eDPM notifications are decoded with the keyer decoder, whose keyer slot carries the
        /// channel; meID is not used. IsEDPMEnabled is re-read on each call, so once eDPM is off
        /// later channel notifications are ignored and the rows keep their last values.
        /// </summary>
        public void UpdateEDPMProperties(int did)
        {
            //Convert DID to MEID, MEKeyerID and Buffer
            int meID = 0, channelID = 0, buffer = 0;
            CPLHelper.DecodeDIDMEKeyer(did, ref meID, ref channelID, ref buffer);
            IsEDPMEnabled = MMS_Window_Model.GetInstance().IsEDPMEnabled;
            if (IsEDPMEnabled == true)
                UpdateChannelProperties(channelID);
        }

        /// <summary>
        /// Copies each device DPM's installed and in-use flags onto the row at its 1-based DpmID
        /// less one, so DpmID 1 lands on row 0; every DpmID must fall within DPMListModel's size.
        /// </summary>
        public void UpdateDPMList()
        {
            ObservableCollection<Devices.ListDPM.DPMDispItem> dpmList = SystemResources.Frame.ListCollection.DPMList.ItemList as ObservableCollection<Devices.ListDPM.DPMDispItem>;
            foreach (Devices.ListDPM.DPMDispItem item in dpmList)
            {
                DPMListModel[(item.DpmID - 1)].IsEnabled = item.IsInstalled;
                DPMListModel[(item.DpmID - 1)].IsChecked = item.IsInUsed;
            }
        }

        /// <summary>
        /// Both counts must be refreshed before any row lookup after the system model changes,
        /// because GetMEListModelIndex reads the cached values.
        /// </summary>
        public void UpdateNumberOfKeyerAndBkgd()
        {
            NumberOfMEKeyer = Frame.Instance.ResourceModel.NumberOfMEKeyer;
            NumberOfBkgd = Frame.Instance.ResourceModel.NumberOfMEBackground - 2;  // don't count MBKGD1 & 2
        }

        /// <summary>
        /// Sets the selection and then refreshes the toggles from the newly selected row.
        /// </summary>
        public void UpdateSelectedBus(int index)
        {
            SelectedBus = index;
            UpdateEffectSendAndLock();
        }

        /// <summary>
        /// Stores the 999 no-selection value; while MEListModel has fewer than 1000 rows the
        /// refresh disables both toggles, and each BusModel whose index differs unchecks itself.
        /// </summary>
        public void ClearSelectedBus()
        {
            SelectedBus = 999;
            UpdateEffectSendAndLock();
        }

        /// <summary>
        /// Called after SelectedTabIndex has changed, so SelectedBus still holds the other tab's
        /// choice: it is saved for that tab and this tab's saved choice is restored. Example: with
        /// ME bus 5 selected, switching to tab 1 sets LastSelectedMEBus to 5 and selects
        /// LastSelectedeDPMBus; switching back selects 5 again.
        /// </summary>
        public void UpdateSelectedBus()
        {
            // A cleared selection is remembered as 0, not 999.
            if (SelectedBus == 999)
                SelectedBus = 0;
            if (SelectedTabIndex == 0)
            {
                LastSelectedeDPMBus = SelectedBus;
                UpdateSelectedBus(LastSelectedMEBus);
            }
            else
            {
                LastSelectedMEBus = SelectedBus;
                UpdateSelectedBus(LastSelectedeDPMBus);
            }
        }

        /// <summary>
        /// The tab index must change before UpdateSelectedBus() decides which remembered selection
        /// to save and which to restore.
        /// </summary>
        public void UpdateTabSelection(int tabIndex)
        {
            SelectedTabIndex = tabIndex;
            UpdateSelectedBus();
        }

        /// <summary>
        /// Rebuilds only when the base class reports a new model, refreshing the counts first; the
        /// new rows start with "---" texts and no send flag until notifications fill them again.
        /// </summary>
        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            if (IsNewSystemModelDetected == true)
            {
                UpdateNumberOfKeyerAndBkgd();
                IntializeMEListModel();
                InitializeDPMListModel();
                InitializeeDPMListModel();
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds all three lists, then starts a 100 ms dispatcher timer that keeps checking until
        /// the device DPM list has items, at which point its tick builds the DPM rows.
        /// </summary>
        private void Initialize()
        {
            IntializeMEListModel();
            InitializeDPMListModel();
            InitializeeDPMListModel();
            dpmTimer = new DispatcherTimer();
            dpmTimer.Interval = TimeSpan.FromSeconds(0.1);
            dpmTimer.Tick += new EventHandler(TimerClock_Tick);
            dpmTimer.Start();
        }

        /// <summary>
        /// Runs every 100 ms until the device list is non-empty, then rebuilds and fills
        /// DPMListModel and stops. Removing a freshly created delegate works because delegates for
        /// the same method on the same instance compare equal, so the handler is detached.
        /// </summary>
        private void TimerClock_Tick(object sender, EventArgs e)
        {
            ObservableCollection<Devices.ListDPM.DPMDispItem> dpmList = SystemResources.Frame.ListCollection.DPMList.ItemList as ObservableCollection<Devices.ListDPM.DPMDispItem>;
            if (dpmList.Count != 0)
            {
                InitializeDPMListModel();
                UpdateDPMList();
                dpmTimer.Stop();
                dpmTimer.Tick -= new EventHandler(TimerClock_Tick);
            }
        }

        /// <summary>
        /// Row order here sets the index math used elsewhere: for each display ME, backgrounds then
        /// keyers, with listIndex as each row's BusIndex so that it equals the row's position in
        /// the collection. Each new BusModel also subscribes to this view model's PropertyChanged.
        /// </summary>
        private void IntializeMEListModel()
        {
            if (MEListModel == null)
                MEListModel = new ObservableCollection<BusModel>();
            else
                MEListModel.Clear();

            int listIndex = 0;
            int swappedMEIndex = 0;

            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMEPerFrame; i++)
            {
                swappedMEIndex = i;

                // Swap Frame 1 No.3 and No.4
                if (i.Equals(3))
                    swappedMEIndex = 4;
                else if (i.Equals(4))
                    swappedMEIndex = 3;

                if (MMS_Window_Model.GetInstance().IsExtrasOn)
                {
                    // Without extras no background rows are added, and GetMEListModelIndex then
                    // uses the keyer-only layout.
                    for (int j = 0; j < Frame.Instance.ResourceModel.NumberOfMEBackground - 2; j++)
                    {
                        MEListModel.Add(new BusModel(listIndex, SystemResources.Frame.ME[swappedMEIndex].Bkgds[j].DID, this));
                        listIndex++;
                    }
                }

                for (int k = 0; k < SystemResources.Frame.ME[swappedMEIndex].Keyers.Count; k++)
                {
                    MEListModel.Add(new BusModel(listIndex, SystemResources.Frame.ME[swappedMEIndex].Keyers[k].DID, this));
                    listIndex++;
                }
            }
        }

        /// <summary>
        /// Adds one row per device DPM with index i (shown as Number i+1), then hidden padding rows
        /// until there are 16, so a short list still takes the same space; longer lists are kept
        /// whole. Any exception is logged and leaves the rows added so far.
        /// </summary>
        private void InitializeDPMListModel()
        {
            try
            {
                if (DPMListModel == null)
                    DPMListModel = new ObservableCollection<DPMModel>();
                else
                    DPMListModel.Clear();

                ObservableCollection<Devices.ListDPM.DPMDispItem> dpmList = SystemResources.Frame.ListCollection.DPMList.ItemList as ObservableCollection<Devices.ListDPM.DPMDispItem>;

                for (int i = 0; i < dpmList.Count; i++)
                {
                    var dpmModel = new DPMModel(i);
                    DPMListModel.Add(dpmModel);
                }

                while (DPMListModel.Count < 16)
                    DPMListModel.Add(new DPMModel());
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// One row per eDPM channel of EDPM[0]; row index equals channel ID, which
        /// UpdateChannelProperties relies on.
        /// </summary>
        private void InitializeeDPMListModel()
        {
            if (eDPMListModel == null)
                eDPMListModel = new ObservableCollection<BusModel>();
            else
                eDPMListModel.Clear();

            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfEDPMChannel; i++)
            {
                eDPMListModel.Add(new BusModel(i, SystemResources.Frame.EDPM[0].Channel[i].DID, this));
            }
        }

        /// <summary>
        /// Does nothing while the eDPM list is empty. Device values are copied only when all three
        /// properties have values. The enabled state is decided separately: the row is enabled only
        /// with eDPM on and a standard keyer avatar, or with eDPM on alone when the avatar has no
        /// value.
        /// </summary>
        private void UpdateChannelProperties(int channelID)
        {
            if (eDPMListModel.Count > 0)
            {
                if (SystemResources.Frame.EDPM[0].Channel[channelID].BusOnAir.Property != null &&
                    SystemResources.Frame.EDPM[0].Channel[channelID].EFXSend.InternalOn.Property != null &&
                    SystemResources.Frame.EDPM[0].Channel[channelID].EFXSend.InternalBus.Property != null)
                {
                    UpdateeDPMBusProperties(
                        eDPMListModel, channelID,
                        SystemResources.Frame.EDPM[0].Channel[channelID].BusOnAir,
                        SystemResources.Frame.EDPM[0].Channel[channelID].EFXSend.InternalOn,
                        SystemResources.Frame.EDPM[0].Channel[channelID].EFXSend.InternalBus);
                }

                if (SystemResources.Frame.EDPM[0].Channel[channelID].KeyerAvatar.Property != null)
                {
                    // Parsed from the string form, so the value must be an eKeyerIncarnation name
                    // or numeric text.
                    eKeyerIncarnation keyerAvatar = (eKeyerIncarnation)Enum.Parse(typeof(eKeyerIncarnation), SystemResources.Frame.EDPM[0].Channel[channelID].KeyerAvatar.Property.ToString());
                    eDPMListModel[channelID].IsEnabled = IsEDPMEnabled && keyerAvatar == eKeyerIncarnation.E_KEYER_STD;
                }
                else
                    eDPMListModel[channelID].IsEnabled = IsEDPMEnabled;

                UpdateEffectSendAndLock();
            }
        }

        /// <summary>
        /// Writes one row from device values: each text becomes its localized label when the flag
        /// is true and "---" otherwise, which GetBooleanState later reads back. Labels are looked
        /// up on each call, and AssignedBusType stores the Int16 conversion of the bus property.
        /// </summary>
        private void UpdateBusProperties(ObservableCollection<BusModel> listModel, int index, IProperty propBusOnAir, IProperty propInternalOn, IProperty propInternalDPMLockOn, IProperty propInternalBus)
        {
            string ONAIR_NAME = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/EFXSend/OnAir").InnerText;
            string SEND_NAME = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/EFXSend/Send").InnerText;
            string LOCK_NAME = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/EFXSend/Lock").InnerText;

            listModel[index].OnAirState = GetDisplayState(Convert.ToBoolean(propBusOnAir.Property), ONAIR_NAME);
            listModel[index].IsSendActive = Convert.ToBoolean(propInternalOn.Property);
            // IsSendActive and SendState come from the same property, so they agree after this
            // call.
            listModel[index].SendState = GetDisplayState(Convert.ToBoolean(propInternalOn.Property), SEND_NAME);
            listModel[index].LockState = GetDisplayState(Convert.ToBoolean(propInternalDPMLockOn.Property), LOCK_NAME);
            listModel[index].AssignedBusType = Convert.ToInt16(propInternalBus.Property);
        }

        /// <summary>
        /// eDPM version with no lock column, so the LockState of eDPM rows keeps its "---" default.
        /// </summary>
        private void UpdateeDPMBusProperties(ObservableCollection<BusModel> listModel, int index, IProperty propBusOnAir, IProperty propInternalOn, IProperty propInternalBus)
        {
            string ONAIR_NAME = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/EFXSend/OnAir").InnerText;
            string SEND_NAME = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ME/EFXSend/Send").InnerText;

            listModel[index].OnAirState = GetDisplayState(Convert.ToBoolean(propBusOnAir.Property), ONAIR_NAME);
            listModel[index].IsSendActive = Convert.ToBoolean(propInternalOn.Property);
            listModel[index].SendState = GetDisplayState(Convert.ToBoolean(propInternalOn.Property), SEND_NAME);
            listModel[index].AssignedBusType = Convert.ToInt16(propInternalBus.Property);
        }

        private int GetMEListModelIndex(int meID, int busID, bool isKeyer)
        {
            int index = 0;

            // Maps a decoded bus to its row in MEListModel. meID must already be the display-order
            // ME (3 and 4 swapped). With extras on, each ME takes a block of NumberOfBkgd +
            // NumberOfMEKeyer rows: its
            // NumberOfBkgd backgrounds first, then its keyers. Without extras, each ME takes
            // NumberOfMEKeyer rows. These lookups only land on the right row while that block size
            // matches what IntializeMEListModel adds for each ME.
            if (!isKeyer && MMS_Window_Model.GetInstance().IsExtrasOn)
                index = meID * (NumberOfBkgd + NumberOfMEKeyer) + busID;
            else if (MMS_Window_Model.GetInstance().IsExtrasOn)
                index = (meID * (NumberOfBkgd + NumberOfMEKeyer)) + (busID + NumberOfBkgd);
            else
                index = (meID * SystemResources.Frame.ResourceModel.NumberOfMEKeyer) + busID;
            // Worked numbers with extras on, NumberOfBkgd 4 and NumberOfMEKeyer 6: background 3 on display ME 2 is
            // row 2*10+3 = 23, and keyer 1 on display ME 2 is row 2*10+1+4 = 25. With extras off
            // and NumberOfMEKeyer 4, keyer 1 on display ME 2 is row 2*4+1 = 9.
            return index;
        }

        /// <summary>
        /// Copies the selected ME row into the page toggles; the lock state is recovered from
        /// display text, so a LockState of "---" reads as unlocked. On tab 1 only
        /// IsAllocateeDPMChannel comes from the eDPM row, while send, lock and master bus type
        /// still come from MEListModel at the same index. When SelectedBus is past the ME list, the
        /// toggles are disabled but keep their last values.
        /// </summary>
        private void UpdateEffectSendAndLock()
        {
            if (SelectedBus < MEListModel.Count)
            {
                IsEffectSendActive = MEListModel[SelectedBus].IsSendActive;
                IsIDPMLock = this.GetBooleanState(MEListModel[SelectedBus].LockState);
                IsEffectSendActiveEnabled = true;
                IsIDPMLockEnabled = true;
                if (SelectedTabIndex == 1)
                {
                    if (SelectedBus < eDPMListModel.Count)
                    {
                        IsAllocateeDPMChannel = eDPMListModel[SelectedBus].IsSendActive;
                    }
                }
                // Enum.ToObject accepts any integer, so an AssignedBusType with no named member
                // still converts without an error.
                MasterBusType = (eEfxSendInternalBusType)Enum.ToObject(typeof(eEfxSendInternalBusType), MEListModel[SelectedBus].AssignedBusType);
            }
            else
            {
                IsEffectSendActiveEnabled = false;
                IsIDPMLockEnabled = false;
            }
        }

        /// <summary>
        /// Fills the four pool strings for the suite of the current login mode, and writes nothing
        /// unless all seventeen properties have values. Frame 1 and frame 2 login modes for the
        /// same suite read the same source: suite 1 from Sys, suites 2 to 4 from SysSuite2 to
        /// SysSuite4. A login mode outside these eight cases leaves all four values at 0, so the
        /// strings become "0".
        /// </summary>
        private void UpdateTE()
        {
            if (SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property != null &&
                SystemResources.Frame.Sys.SysStatePoolIDPMAcquiredSuite.Property != null &&
                SystemResources.Frame.SysSuite2.SysStatePoolIDPMAcquiredSuite.Property != null &&
                SystemResources.Frame.SysSuite3.SysStatePoolIDPMAcquiredSuite.Property != null &&
                SystemResources.Frame.SysSuite4.SysStatePoolIDPMAcquiredSuite.Property != null &&
                SystemResources.Frame.Sys.SysStatePoolEDPMAcquiredSuite.Property != null &&
                SystemResources.Frame.SysSuite2.SysStatePoolEDPMAcquiredSuite.Property != null &&
                SystemResources.Frame.SysSuite3.SysStatePoolEDPMAcquiredSuite.Property != null &&
                SystemResources.Frame.SysSuite4.SysStatePoolEDPMAcquiredSuite.Property != null &&
                SystemResources.Frame.Sys.SysStatePoolTEUsedSuite.Property != null &&
                SystemResources.Frame.SysSuite2.SysStatePoolTEUsedSuite.Property != null &&
                SystemResources.Frame.SysSuite3.SysStatePoolTEUsedSuite.Property != null &&
                SystemResources.Frame.SysSuite4.SysStatePoolTEUsedSuite.Property != null &&
                SystemResources.Frame.Sys.SysStatePoolEDPMUsedSuite.Property != null &&
                SystemResources.Frame.SysSuite2.SysStatePoolEDPMUsedSuite.Property != null &&
                SystemResources.Frame.SysSuite3.SysStatePoolEDPMUsedSuite.Property != null &&
                SystemResources.Frame.SysSuite4.SysStatePoolEDPMUsedSuite.Property != null)
            {
                eAccessMapID accessMapID = (eAccessMapID)Convert.ToInt16(SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property);

                Int16 _IDPMAcquired = 0;
                Int16 _IDPMUsed = 0;
                Int16 _EDPMAcquired = 0;
                Int16 _EDPMUsed = 0;

                switch (accessMapID)
                {
                    case eAccessMapID.FRM1_SUITE1:
                    case eAccessMapID.FRM2_SUITE1:
                        Int16 iDPMAcquiredSuite1 = Convert.ToInt16(SystemResources.Frame.Sys.SysStatePoolIDPMAcquiredSuite.Property);
                        Int16 TEUsedSuite1 = Convert.ToInt16(SystemResources.Frame.Sys.SysStatePoolTEUsedSuite.Property);
                        Int16 eDPMAcquiredSuite1 = Convert.ToInt16(SystemResources.Frame.Sys.SysStatePoolEDPMAcquiredSuite.Property);
                        Int16 eDPMUsedSuite1 = Convert.ToInt16(SystemResources.Frame.Sys.SysStatePoolEDPMUsedSuite.Property);

                        _IDPMAcquired = iDPMAcquiredSuite1;
                        // The IDPM used count shown is taken from the TE used pool.
                        _IDPMUsed = TEUsedSuite1;
                        _EDPMAcquired = eDPMAcquiredSuite1;
                        _EDPMUsed = eDPMUsedSuite1;
                        break;

                    case eAccessMapID.FRM1_SUITE2:
                    case eAccessMapID.FRM2_SUITE2:
                        Int16 iDPMAcquiredSuite2 = Convert.ToInt16(SystemResources.Frame.SysSuite2.SysStatePoolIDPMAcquiredSuite.Property);
                        Int16 TEUsedSuite2 = Convert.ToInt16(SystemResources.Frame.SysSuite2.SysStatePoolTEUsedSuite.Property);
                        Int16 eDPMAcquiredSuite2 = Convert.ToInt16(SystemResources.Frame.SysSuite2.SysStatePoolEDPMAcquiredSuite.Property);
                        Int16 eDPMUsedSuite2 = Convert.ToInt16(SystemResources.Frame.SysSuite2.SysStatePoolEDPMUsedSuite.Property);

                        _IDPMAcquired = iDPMAcquiredSuite2;
                        _IDPMUsed = TEUsedSuite2;
                        _EDPMAcquired = eDPMAcquiredSuite2;
                        _EDPMUsed = eDPMUsedSuite2;
                        break;

                    case eAccessMapID.FRM1_SUITE3:
                    case eAccessMapID.FRM2_SUITE3:
                        Int16 iDPMAcquiredSuite3 = Convert.ToInt16(SystemResources.Frame.SysSuite3.SysStatePoolIDPMAcquiredSuite.Property);
                        Int16 TEUsedSuite3 = Convert.ToInt16(SystemResources.Frame.SysSuite3.SysStatePoolTEUsedSuite.Property);
                        Int16 eDPMAcquiredSuite3 = Convert.ToInt16(SystemResources.Frame.SysSuite3.SysStatePoolEDPMAcquiredSuite.Property);
                        Int16 eDPMUsedSuite3 = Convert.ToInt16(SystemResources.Frame.SysSuite3.SysStatePoolEDPMUsedSuite.Property);

                        _IDPMAcquired = iDPMAcquiredSuite3;
                        _IDPMUsed = TEUsedSuite3;
                        _EDPMAcquired = eDPMAcquiredSuite3;
                        _EDPMUsed = eDPMUsedSuite3;
                        break;

                    case eAccessMapID.FRM1_SUITE4:
                    case eAccessMapID.FRM2_SUITE4:
                        Int16 iDPMAcquiredSuite4 = Convert.ToInt16(SystemResources.Frame.SysSuite4.SysStatePoolIDPMAcquiredSuite.Property);
                        Int16 TEUsedSuite4 = Convert.ToInt16(SystemResources.Frame.SysSuite4.SysStatePoolTEUsedSuite.Property);
                        Int16 eDPMAcquiredSuite4 = Convert.ToInt16(SystemResources.Frame.SysSuite4.SysStatePoolEDPMAcquiredSuite.Property);
                        Int16 eDPMUsedSuite4 = Convert.ToInt16(SystemResources.Frame.SysSuite4.SysStatePoolEDPMUsedSuite.Property);

                        _IDPMAcquired = iDPMAcquiredSuite4;
                        _IDPMUsed = TEUsedSuite4;
                        _EDPMAcquired = eDPMAcquiredSuite4;
                        _EDPMUsed = eDPMUsedSuite4;
                        break;
                }
                // Each setter notifies only when the text actually changes.
                IDPMChannelUsed = _IDPMUsed.ToString();
                IDPMChannelAcquired = _IDPMAcquired.ToString();
                EDPMChannelUsed = _EDPMUsed.ToString();
                EDPMChannelAcquired = _EDPMAcquired.ToString();
            }
        }

        /// <summary>
        /// "---" stands for off, and GetBooleanState depends on that exact text.
        /// </summary>
        private string GetDisplayState(bool state, string text)
        {
            string displayText = "---";
            if (state) displayText = text;

            return displayText;
        }

        /// <summary>
        /// Inverse of GetDisplayState: any text other than "---" reads as true. text must not be
        /// null, since Equals is called on it.
        /// </summary>
        private bool GetBooleanState(string text)
        {
            bool state = true;
            if (text.Equals("---")) state = false;

            return state;
        }

        #endregion

        #region functions

        /// <summary>
        /// Asks the frame's global file I/O to release DPM effect sends; no view model state is
        /// changed here.
        /// </summary>
        public void ReleaseInactiveIDPMButtonClicked()
        {
            SystemResources.Frame.FileIO_Global.ReleaseDpmEffectsSend();
        }
        #endregion
    }

    /// <summary>
    /// One row of the ME or eDPM list; it holds display texts and flags set by the view model and
    /// keeps its own checked state in step with the parent's SelectedBus.
    /// </summary>
    public class BusModel : UIShared.ViewModel.ModelBase
    {
        private MEEffectSend_ViewModel parent;
        private bool isSendActive;
        private bool isEnabled;
        private int assignedBusType;
        private bool isChecked;
        /// <summary>
        /// "---" is the off text that GetDisplayState uses, so a new row reads as off air, not
        /// sending and unlocked.
        /// </summary>
        private string onAirState = "---";
        private string sendState = "---";
        private string lockState = "---";

        /// <summary>
        /// The row subscribes to the parent's PropertyChanged, and row 0 starts checked to match
        /// the initial selection of 0.
        /// </summary>
        public BusModel(int index, E_DID did, MEEffectSend_ViewModel parent)
        {
            BusIndex = index;
            BusDID = did;
            this.parent = parent;
            IsSendActive = false;
            this.parent.PropertyChanged += OnParentPropertyChanged;

            IsChecked = (BusIndex == 0);
        }

        #region Properties

        /// <summary>
        /// Position in its list, set by the builder and compared with the parent's SelectedBus.
        /// </summary>
        public int BusIndex
        {
            get;
            private set;
        }

        public E_DID BusDID
        {
            get;
            private set;
        }

        public string OnAirState
        {
            get
            {
                return onAirState;
            }
            set
            {
                if (onAirState != value)
                {
                    onAirState = value;
                    OnPropertyChanged("OnAirState");
                }
            }
        }

        public bool IsSendActive
        {
            get
            {
                return isSendActive;
            }
            set
            {
                if (isSendActive == value)
                    return;
                isSendActive = value;
                OnPropertyChanged("IsSendActive");
            }
        }

        public string SendState
        {
            get
            {
                return sendState;
            }
            set
            {
                if (sendState != value)
                {
                    sendState = value;
                    OnPropertyChanged("SendState");
                }
            }
        }

        public string LockState
        {
            get
            {
                return lockState;
            }
            set
            {
                if (lockState != value)
                {
                    lockState = value;
                    OnPropertyChanged("LockState");
                }
            }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Int16 value from the device; the view model converts it to eEfxSendInternalBusType for
        /// the selected row.
        /// </summary>
        public int AssignedBusType
        {
            get
            {
                return assignedBusType;
            }
            set
            {
                if (assignedBusType == value)
                    return;

                assignedBusType = value;
                OnPropertyChanged("AssignedBusType");
            }
        }

        #endregion

        /// <summary>
        /// Reacts only to SelectedBus changes, matching the name ordinally, and checks exactly the
        /// row whose BusIndex equals the new selection. Rows in both the ME and eDPM lists listen,
        /// so ME row n and eDPM row n are checked together.
        /// </summary>
        private void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedBus", StringComparison.Ordinal))
                IsChecked = (parent.SelectedBus == BusIndex);
        }

        /// <summary>
        /// Set only from within the row, driven by the parent's selection.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }

            private set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }
    }

    /// <summary>
    /// One DPM slot row: real rows carry a 0-based Index with Number one higher, and padding rows
    /// have Index -1 and are hidden.
    /// </summary>
    public class DPMModel : UIShared.ViewModel.ModelBase
    {
        private eEfxSendInternalBusType internalBusType;
        private bool isChecked;
        private bool isEnabled;

        /// <summary>
        /// Example: Index 0 shows as 1, and a padding row shows 0.
        /// </summary>
        public int Number
        {
            get { return Index + 1; }
        }

        /// <summary>
        /// Set once in the constructor from Number, so DPM row k maps to the enum value k+1.
        /// </summary>
        public eEfxSendInternalBusType InternalBusType
        {
            get
            {
                return internalBusType;
            }
            private set
            {
                if (internalBusType == value)
                    return;
                internalBusType = value;
                OnPropertyChanged("InternalBusType");
            }
        }

        /// <summary>
        /// Set from the device DPM list's in-use flag by UpdateDPMList.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        public int Index
        {
            get;
            private set;
        }

        // in EDPM list, the 8 new hidden items is visible property binded to this property
        // Memeber variable _isVisible is added because if the item is marked as false,
        // The item is hidden but the size is used to fill the list box.
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                if (_isVisible == value) return;
                _isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// Chains to the index constructor with -1, so Number is 0 and InternalBusType is the enum
        /// value 0.
        /// </summary>
        public DPMModel()
            : this(-1)
        {
            // Hide this, it's for the empty space only.
            IsVisible = false;
        }

        /// <summary>
        /// Defaults to true so that only padding rows start hidden.
        /// </summary>
        private bool _isVisible = true;
        public DPMModel(int index)
        {
            Index = index;
            InternalBusType = (eEfxSendInternalBusType)Enum.ToObject(typeof(eEfxSendInternalBusType), Number);
        }
    }
}
