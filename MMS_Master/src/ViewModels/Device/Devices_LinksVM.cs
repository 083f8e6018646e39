/*
 * Backs a page that lists external, clip store and image store device channels so they can be
 * linked or ganged to a chosen primary device. The constructor builds one GangDeviceModel row per
 * gangDevice entry (0..41) and wraps the rows in a filtered view that shows only channels whose
 * transmission status is Active or Halted, with extra rules for clip store and image store
 * channels. Subscribe hooks the clip store IP, device names, panel connections and per-device
 * status and gang properties, then refreshes names, pairing text and the selection. Unsubscribe
 * removes the same handlers. Subscribe and Unsubscribe are expected to alternate, because the
 * status dictionaries are filled with Add and emptied with Remove. A single flag switches between
 * link mode and gang mode, and each mode keeps its own selected primary device.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Controls;
using System.ComponentModel;
using System.Text;

using Devices;
using Devices.CplParameters;
using SourceDispItem = Devices.ListSrcAliasNames.SourceDispItem;

namespace MMS_Master.ViewModels.Device
{
    /// <summary>
    /// The last instance constructed is stored in _instance and exposed through Instance, so other
    /// code can reach the page model without holding a reference to it.
    /// </summary>
    public sealed class Devices_LinksVM : MMS_Master.Pages.PageModelBase
    {
        #region Private data members

        /// <summary>
        /// Captured in the constructor and used by OnPrimaryGangDevPropertyChanged to run
        /// UpdateGangs on the thread that built this view model.
        /// </summary>
        private System.Windows.Threading.Dispatcher dispatcherUIThread = null;
        /// <summary>
        /// Default view over GangDeviceCollection with GangDeviceFilter attached. Refresh re-runs
        /// the filter for every row, and the status handlers depend on this after they update
        /// gangDeviceStatus.
        /// </summary>
        private ListCollectionView GangDeviceView;
        /// <summary>
        /// Assigned as the constructor's last step, so Instance returns null until a first instance
        /// is fully built.
        /// </summary>
        private static Devices_LinksVM _instance;
        
        /// <summary>
        /// Indexed by position 0..41. The code treats a device's position as its ID minus one (ID 5
        /// is gangDevice[4]); RefreshDevicesProperties and ChoosePrimaryDevice both rely on this.
        /// </summary>
        MMS_Master.Pages.DevicePages.GangDeviceWrapper gangDevice = new MMS_Master.Pages.DevicePages.GangDeviceWrapper();
        /// <summary>
        /// Maps each entry's Status property DID to its gangDevice index. Filled by
        /// SubscribeAquisitionChanges and emptied by UnsubscribeAquisitionChanges.
        /// </summary>
        Dictionary<SharedEnums.E_DID, int> gangDeviceIndex = new Dictionary<SharedEnums.E_DID, int>();
        /// <summary>
        /// Last accepted status per Status DID. GangDeviceFilter prefers this cached value over the
        /// live property, so the row's visibility follows whatever OnGangDeviceStatusChanged chose
        /// to keep.
        /// </summary>
        Dictionary<SharedEnums.E_DID, int> gangDeviceStatus = new Dictionary<SharedEnums.E_DID, int>();

        /// <summary>
        /// Subscribe sets this when the control surface changes on a later visit, and then clears
        /// it in the same call.
        /// </summary>
        public bool requiresDevicePrefRefresh = false;
        /// <summary>
        /// Keeps the first Subscribe from setting requiresDevicePrefRefresh when it records the
        /// surface for the first time.
        /// </summary>
        bool firstTimeIntoMenu = true;
        /// <summary>
        /// Starts at NO_SURFACE, so the first Subscribe that sees a non-null surface always records
        /// it.
        /// </summary>
        SharedEnums.CtrlSurfaceIDType surface = SharedEnums.CtrlSurfaceIDType.NO_SURFACE;

        private ObservableCollection<MMS_Master.Models.Device.GangDeviceModel> gangDeviceCollection = new ObservableCollection<MMS_Master.Models.Device.GangDeviceModel>();
        private int deviceStartIndex = 1;
        /// <summary>
        /// "FirstTime" is neither empty nor "0". Until the first IP notification arrives,
        /// GangDeviceFilter therefore does not hide clip store rows on IP grounds, and any real
        /// address counts as a change.
        /// </summary>
        private string clipStoreIP = "FirstTime";
        /// <summary>
        /// Lock object for the Instance getter.
        /// </summary>
        private static readonly object syncLock = new object();
        
        //for device gang selection
        private bool linkChosen = true;
        /// <summary>
        /// Selected primary position kept for gang mode; linkDevSelected holds the one for link
        /// mode. SelectedPrimaryDevice reads whichever matches linkChosen.
        /// </summary>
        private int gangDevSelected = 0;
		private int linkDevSelected = 0;

        #endregion

        #region Constructor

        /// <summary>
        /// The steps run in a fixed order. The mode is set, the selection is validated against
        /// gangDevice, the rows are built, and only then is the view created. Creating the view
        /// last means it wraps a populated collection and its filter sees every row.
        /// </summary>
        public Devices_LinksVM()
        {
            // linkChosen starts true, so this assignment passes the setter's change check and
            // raises its notifications. The page therefore opens in gang mode.
            IsLinkChosen = false;
            // Runs before any rows exist, because it only reads gangDevice: it picks the lowest
            // valid gang primary position, or keeps 0 if none is valid.
            ResetSelectedPrimDev();
            
            // Dispatcher comes from the base class and belongs to the thread running the
            // constructor.
            dispatcherUIThread = Dispatcher;
            InitializeGangDeviceCollection();
            // The cast holds because WPF's default view over an IList such as ObservableCollection
            // is a ListCollectionView.
            GangDeviceView = (ListCollectionView)CollectionViewSource.GetDefaultView(GangDeviceCollection);
            GangDeviceView.Filter = new Predicate<object>(GangDeviceFilter);

            InitializeCommands();
            _instance = this;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Returns the most recently constructed instance, read under syncLock.
        /// </summary>
        public static Devices_LinksVM Instance
        {
            get
            {
                lock (syncLock)
                {
                    return _instance;
                }
            }
        }

        // Subscribe for device status
        public override void Subscribe()
        {
            // Handlers are attached first, so the refresh steps below and any later notifications
            // all work from the same subscribed state. SubscribeAquisitionChanges also seeds
            // gangDeviceStatus, which the final GangDeviceView.Refresh uses.
            SubscribeClipStoreIP();
            SubscribeToNames();
            SubscribeAquisitionChanges();
            SubscribePrimaryGangDev();
            
            // Enum.ToObject turns the property's underlying value into a CtrlSurfaceIDType. A null
            // surface skips the comparison and leaves the stored surface unchanged.
            if( SystemResources.Frame.Surface_Global.WhatSurfaceAmI.Property != null &&
                surface != (SharedEnums.CtrlSurfaceIDType)Enum.ToObject( typeof( SharedEnums.CtrlSurfaceIDType ), SystemResources.Frame.Surface_Global.WhatSurfaceAmI.Property ) )
            {
                SharedEnums.CtrlSurfaceIDType newSurface = (SharedEnums.CtrlSurfaceIDType)Enum.ToObject( typeof( SharedEnums.CtrlSurfaceIDType ), SystemResources.Frame.Surface_Global.WhatSurfaceAmI.Property );
                surface = newSurface;

                // On the first entry the surface is only recorded; a change counts only on a later
                // Subscribe.
                if (!firstTimeIntoMenu)
                {
                    requiresDevicePrefRefresh = true;
                }                
            }
            
            if (requiresDevicePrefRefresh)
            {
                requiresDevicePrefRefresh = false;
            }

            // Recomputes pairing text, then device images and names, then menu names, then makes
            // sure the selected primary is still valid for the current mode.
            UpdateGangs();
            RefreshDevicesProperties();
            SetSourceNameFromLogicalSourceList();
			ResetSelectedPrimDev();

            // Cleared only after the refreshes, so the surface check above treats this call as the
            // first one.
            firstTimeIntoMenu = false;

            // Re-applies the filter now that statuses, names and the clip store IP state are
            // current.
            GangDeviceView.Refresh();
            base.Subscribe();
        }

        // Unsubscribe from device status
        public override void Unsubscribe()
        {
            // Detaches the same four groups of handlers that Subscribe attached.
            // UnsubscribeAquisitionChanges also clears both status dictionaries so the next
            // Subscribe can add to them again.
            UnsubscribeClipStoreIP();
            UnsubscribeToNames();
            UnsubscribeAquisitionChanges();
            UnsubscribePrimaryGangDev();
            base.Unsubscribe();
        }
        #endregion

        #region ICommand Members

        /// <summary>
        /// The bound control passes each command a GangDeviceModel row as its parameter. A null or
        /// other parameter ends in an exception that the handler logs.
        /// </summary>
        private void InitializeCommands()
        {
            SelectExtDev = new CsLib.RelayCommand(new Action<object>(ExecuteSelectExtDev));
            LinkUpDevice = new CsLib.RelayCommand(new Action<object>(ExecuteLinkUpDevice));
            LinkEnable = new CsLib.RelayCommand(new Action<object>(ExecuteLinkEnable));
        }

        #region Execution sections

        public ICommand SelectExtDev { get; set; }
        public ICommand LinkUpDevice { get; set; }
        public ICommand LinkEnable { get; set; }
        
        /// <summary>
        /// Selects the row's device as primary. ChoosePrimaryDevice ignores the request when that
        /// device is not valid for the current mode.
        /// </summary>
        private void ExecuteSelectExtDev(object sender)
        {
            try
            {
                MMS_Master.Models.Device.GangDeviceModel extDev = sender as MMS_Master.Models.Device.GangDeviceModel;
                ChoosePrimaryDevice(extDev.DID);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Toggles the row's link or gang assignment to the currently selected primary, depending
        /// on IsLinkChosen.
        /// </summary>
        private void ExecuteLinkUpDevice(object sender)
        {
            try
            {
                LinkGangChosen(sender as MMS_Master.Models.Device.GangDeviceModel);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Inverts GangEnabled on the row's device and leaves a null value alone. GangEnabled is
        /// one of the properties SubscribePrimaryGangDev listens to, so a change it reports reruns
        /// UpdateGangs.
        /// </summary>
        private void ExecuteLinkEnable(object sender)
        {
            try
            {
                MMS_Master.Models.Device.GangDeviceModel extDev = sender as MMS_Master.Models.Device.GangDeviceModel;
                // A non-bool value makes the unboxing cast throw, and the catch below logs it.
                if(extDev.Extra.GangEnabled.Property != null)
                    extDev.Extra.GangEnabled.Property = !(bool)extDev.Extra.GangEnabled.Property;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion Execution sections

        #endregion

        #region Properties

        /// <summary>
        /// The setter raises a notification only when a different collection instance is assigned.
        /// GangDeviceView and its filter were built over the instance present at construction.
        /// </summary>
        public ObservableCollection<MMS_Master.Models.Device.GangDeviceModel> GangDeviceCollection
        {
            get
            {
                return gangDeviceCollection;
            }
            set
            {
                if (gangDeviceCollection != value)
                {
                    gangDeviceCollection = value;
                    OnPropertyChanged("GangDeviceCollection");
                }
            }
        }
        #endregion

        #region Private Functions
       
        /// <summary>
        /// First asks every external device to update its image values, then copies image and name
        /// from gangDevice[ID - 1] onto each row. For example, a row with ID 5 reads gangDevice[4].
        /// </summary>
        private void RefreshDevicesProperties()
        {
            for (int iter = 0; iter < SystemResources.Frame.ExternalDevices.Count; iter++)
            {
                SystemResources.Frame.ExternalDevices[iter].UpdateImageRenlerixValues();
            }
            for (int iter = 0; iter < GangDeviceCollection.Count; iter++)
            {
                // Rows with ID 0 or less have no position and keep their current image and name.
                int position = GangDeviceCollection[iter].ID - 1;
                if (position >= 0)
                {
                    GangDeviceCollection[iter].DeviceImage = gangDevice[position].DeviceImage;
                    //For a port where protocl does not send any names and is used to send names using GPI, 
                    //the below line is showing the blank name always because it is reading Logical Device Name. Added new property in v.12.1.0
                    string protocolNameProp = (string)gangDevice[position].Extra.DeviceProtName.Property;
                    // A null protocol name leaves DevName unchanged. An empty one falls back to
                    // the logical device name, and a non-empty one wins.
                    if (protocolNameProp != null)
                    {
                        if (protocolNameProp.CompareTo("") != 0)
                        {
                            GangDeviceCollection[iter].DevName = protocolNameProp;
                        }
                        else
                        {
                            GangDeviceCollection[iter].DevName = (string)gangDevice[position].Extra.LogicalDeviceName.Property;
                        }
                    }
                }
            }
        }

        // Set SourceNames
        // Set Alias Name if available else make it empty
        private void SetSourceNameFromLogicalSourceList()
        {
            // For each row, searches the logical source list for the first item whose
            // LogicalMachineID equals the row ID and uses its Name as MenuName.
            ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> logicalDevCol =
                SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;
            for (int i = 0; i < GangDeviceCollection.Count; i++)
            {
                bool nameFound = false;
                // The search is linear and stops at the first match, so only the first matching
                // item's Name is used.
                foreach (SourceDispItem logDev in logicalDevCol)
                {
                    if (GangDeviceCollection[i].ID == logDev.LogicalMachineID)
                    {
                        GangDeviceCollection[i].MenuName = logDev.Name;
                        nameFound = true;
                        break;
                    }
                }
                // if nameFound is false, then use physical device name (if Logical device is removed and added again)
                if (!nameFound)
                {
                    int position = (GangDeviceCollection[i].ID - 1);
                    if (position >= 0 && position < SystemResources.Frame.ExternalDevices.Count)
                    {
                        if ((string)SystemResources.Frame.ExternalDevices[position].Extra.LogicalDeviceName.Property == null)
                        {
                            GangDeviceCollection[i].MenuName = "";
                        }
                        else
                        {
                            GangDeviceCollection[i].MenuName = (string)SystemResources.Frame.ExternalDevices[position].Extra.LogicalDeviceName.Property;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// For each row, resets GangsPairing, copies the GangEnabled flag into IsGangEnabled, and,
        /// unless the row's own PrimaryGangDevice equals UInt16.MaxValue, lists the names of all
        /// entries whose PrimaryGangDevice equals the row's ID.
        /// </summary>
        private void UpdateGangs()
        {
            
            // The try wraps the whole loop, so an exception on one row (for example a null logical
            // name) leaves all later rows without their pairing text.
            try
            {
                foreach (MMS_Master.Models.Device.GangDeviceModel ganged in gangDeviceCollection)
                {
                    StringBuilder gangList = new StringBuilder();

                    ganged.GangsPairing = "";
                    // Convert.ToBoolean and Convert.ToInt32 turn a null property into false and 0.
                    ganged.IsGangEnabled = Convert.ToBoolean(ganged.Extra.GangEnabled.Property);
                    int pairedWith = Convert.ToInt32(ganged.Extra.PrimaryGangDevice.Property);
                    
                    //for reverse list, if device gang paired with another device, locate that device
                    if(pairedWith != System.UInt16.MaxValue)
                    {
                        // Scans all 42 gangDevice entries in index order, so names appear in that
                        // order.
                        for (int idx = 0; idx < 42; ++idx)
                        {
                            int isGangedTo = Convert.ToInt32(gangDevice[idx].Extra.PrimaryGangDevice.Property);
                            if (isGangedTo == ganged.ID)
                            {
                                //add the ganged device name in the front of the list
                                gangList.Append(gangDevice[idx].Extra.LogicalDeviceName.Property.ToString() + ", ");
                            }
                        }

                        // Drops the trailing ", ". For example, entries named A and B give "A, B,
                        // " (6 chars), which is cut to "A, B". A builder of length 2 or less means
                        // no entry matched, and GangsPairing stays "".
                        if (gangList.Length > 2)
                        {
                            ganged.GangsPairing = gangList.ToString(0, gangList.Length - 2);
                        }
                    }                                                        
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        //Listening for changes with the ClipStore IP Address
        private void OnCSIPPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Acts only when the IP string differs from the stored one. It then notifies the
            // binding and refreshes the view, so GangDeviceFilter re-evaluates the clip store rows
            // against the new IP.
            try
            {
                IProperty iprop = sender as IProperty;
                // A null property value throws here, and the catch logs it.
                string newClipStoreIP = iprop.Property.ToString();
                if (newClipStoreIP != clipStoreIP)
                {
                    clipStoreIP = newClipStoreIP;
                    OnPropertyChanged("GangDeviceCollection");
                    // Refresh must run on the dispatcher's thread. From another thread it is
                    // queued with BeginInvoke at Send priority instead of being called directly.
                    if (!base.Dispatcher.Thread.Equals(Thread.CurrentThread))
                        base.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, (Action)(() => { GangDeviceView.Refresh(); }));
                    else
                        GangDeviceView.Refresh();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        // Threaded call back
        private delegate void ListResubscribeCallBack();

        //Listening to the Primary Gang Devices from the CPL
        private void OnPrimaryGangDevPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Nothing happens if no dispatcher was captured. Otherwise UpdateGangs runs on the
                // UI thread, either directly or queued asynchronously.
                if (dispatcherUIThread != null)
                {
                    if (dispatcherUIThread.CheckAccess() == false)
                    {
                        dispatcherUIThread.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send,
                            new ListResubscribeCallBack(UpdateGangs));
                    }
                    else
                    {
                        UpdateGangs();
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        //Subscribing the the Clip Store IP Address
        private void SubscribeClipStoreIP()
        {
            try
            {
                // An 'as' cast that yields null makes the += throw, and the failure is logged
                // rather than propagated.
                IProperty tempIProp = SystemResources.Frame.SystemConfig.ClipStoreIPAddress;
                DeviceProperty tempProp = tempIProp as DeviceProperty;
                tempProp.PropertyChanged += new PropertyChangedEventHandler(OnCSIPPropertyChanged);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        //Unsubscribing from the Clip store IP Address
        private void UnsubscribeClipStoreIP()
        {
            try
            {
                IProperty tempIProp = SystemResources.Frame.SystemConfig.ClipStoreIPAddress;
                DeviceProperty tempProp = tempIProp as DeviceProperty;
                // Removing a newly built delegate works because delegates compare equal when their
                // target and method match.
                tempProp.PropertyChanged -= new PropertyChangedEventHandler(OnCSIPPropertyChanged);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        //Subscribing to all of the device names
        private void SubscribeToNames()
        {
            try
            {
                // Devices without Extra are skipped. Both name properties route to
                // UpdateDeviceName, and an exception stops the loop for the devices that remain.
                foreach (Devices.ExternalDevice device in SystemResources.Frame.ExternalDevices)
                {
                    if (device.Extra == null)
                    {
                        continue;
                    }
                    DeviceProperty name = device.Extra.LogicalDeviceName as DeviceProperty;
                    name.PropertyChanged += new PropertyChangedEventHandler(UpdateDeviceName);
                    name = device.Extra.DeviceProtName as DeviceProperty;
                    name.PropertyChanged += new PropertyChangedEventHandler(UpdateDeviceName);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        //Unsubscribing from all of the device names
        private void UnsubscribeToNames()
        {
            try
            {
                foreach (Devices.ExternalDevice device in SystemResources.Frame.ExternalDevices)
                {
                    if (device.Extra == null)
                    {
                        continue;
                    }
                    DeviceProperty name = device.Extra.LogicalDeviceName as DeviceProperty;
                    name.PropertyChanged -= new PropertyChangedEventHandler(UpdateDeviceName);
                    name = device.Extra.DeviceProtName as DeviceProperty;
                    name.PropertyChanged -= new PropertyChangedEventHandler(UpdateDeviceName);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        //Update the device name based on the device ID
        private void UpdateDeviceName(object sender, PropertyChangedEventArgs e)
        {
            // Runs on whichever thread raises the name change. It maps the sender's DID to a
            // position and, for the rows with matching ID - 1, sets DevName from the protocol name
            // only.
            DeviceProperty name = sender as DeviceProperty;
            if (name != null)
            {
                int index = GetIndexFromDID(name.DID);
                for (int i = 0; i < GangDeviceCollection.Count; i++)
                {
                    // Rows are updated only when the position is below the external device count
                    // and the protocol name is non-null.
                    if (GangDeviceCollection[i].ID - 1 == index && index < SystemResources.Frame.ExternalDevices.Count && SystemResources.Frame.ExternalDevices[index].Extra.DeviceProtName.Property != null)
                    {
                        //For a port where protocl does not send any names and is used to send names using GPI, 
                        //the above line is showing the blank name always because it is reading Logical Device Name. Added new property in v.12.1.0
                        if (((string)SystemResources.Frame.ExternalDevices[index].Extra.DeviceProtName.Property).CompareTo("") != 0)
                        {
                            GangDeviceCollection[i].DevName = (string)SystemResources.Frame.ExternalDevices[index].Extra.DeviceProtName.Property;
                        }
                    }
                }
            }

            return;
        }

        //Returns the index of the input device to it's position in the menu
        public int GetIndexFromDID(SharedEnums.E_DID did)
        {
            // Tries three DID layouts in turn. 0x40000028 gives (0x20 / 16) - 1 = 1. A DID below
            // that base gives a negative result and moves on to the clip store formula.
            int index;
            //Logical devices start at 0x40000008
            index = (((int)did - 0x40000000) - 8) / 16 - 1;

            //Clipstores start at 0x2D000002
            if (index < 0)
            {
                // Integer division truncates toward zero. For 0x2D000012 this gives (0x10 / 16) =
                // 1, plus 31, so 32.
                index = ((int)did - 0x2D000000 - 2) / 16;
                // Logical Device Index remains the same
                index += 31;
            }

            //Image Store Starts at 0x3E000002
            if (index < 0 || index > 46)
            {
                index = ((int)did - 0x3E000000 - 2) / 16;
            }

            // Any index at or beyond the external device count is moved down by 11.
            if (index >= SystemResources.Frame.ExternalDevices.Count)
                index -= 11; //ClipStore and ImageStore channels are not available on menu. Hence, derecrement it.


            return index;
        }

        #endregion

        #region UI Event Handlers

        //Listens to panel connections
        private void OnPanelChange(object sender, EventArgs e)
        {
            // Raised when the panel connection list reports ListReady, so bindings to the row
            // collection re-read it.
            OnPropertyChanged("GangDeviceCollection");

        }

        //Locates and updates the device if its status is changed
        private void OnGangDeviceStatusChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender is hard-cast to DeviceProperty, and only DIDs recorded in
            // gangDeviceStatus are handled. The local variable shadows the field, hence the
            // "this." prefix below.
            try
            {
                DeviceProperty gangDeviceStatus = (DeviceProperty)sender;
                SharedEnums.E_DID did = gangDeviceStatus.DID;
                int status = Convert.ToInt32(gangDeviceStatus.Property);

                if (this.gangDeviceStatus.ContainsKey(did))
                {
                    int oldStatus = this.gangDeviceStatus[did];
                    // A drop from Active to Not_Active is ignored while the device's IsEnabled is
                    // true. The cached status stays Active, so the filter keeps showing the row.
                    if (oldStatus == (int)Devices.ExternalDevice.TransmissionStatus.Active && status == (int)Devices.ExternalDevice.TransmissionStatus.Not_Active && Convert.ToBoolean(gangDevice[gangDeviceIndex[did]].Extra.IsEnabled.Property))
                        return;

                    // Only a real change updates the cache and triggers a refresh, run on the
                    // dispatcher thread.
                    if (oldStatus != status)
                    {
                        this.gangDeviceStatus[did] = status;

                        if (!base.Dispatcher.Thread.Equals(Thread.CurrentThread))
                        {
                            base.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send,
                                (Action)(() =>
                                {
                                    GangDeviceView.Refresh();
                                }
                                )
                            );

                        }
                        else
                        {
                            GangDeviceView.Refresh();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        
        #endregion UI Event Handlers

        #region Device subscriptions

        //Listening to the panel connections for changes in the count of panels
        private void SubscribeAquisitionChanges()
        {
            try
            {
                // Hooks the panel connection list, then each of the 42 Status properties. Each
                // Status DID's index and its current status are recorded for the filter and status
                // handler.
                SystemResources.Frame.ListCollection.PanelConnections.Subscribe();
                SystemResources.Frame.ListCollection.PanelConnections.ListReady += new EventHandler(OnPanelChange);

				for (int x = 0; x < 42; x++)
                {
                    DeviceProperty tempProp = gangDevice[x].Extra.Status as DeviceProperty;
                    tempProp.PropertyChanged += new PropertyChangedEventHandler(OnGangDeviceStatusChanged);
                    // Add throws on a DID already present, whether from a duplicate DID or from a
                    // second Subscribe without Unsubscribe. The catch then ends the loop, leaving
                    // later entries unhooked.
                    gangDeviceIndex.Add(tempProp.DID, x);
                    gangDeviceStatus.Add(tempProp.DID, Convert.ToInt32(tempProp.Property));
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        //Listening to the panel connections for changes in the count of panels
        private void UnsubscribeAquisitionChanges()
        {
            try
            {
                // Remove on a missing key returns false without throwing, so this also runs
                // cleanly after a partial subscribe.
                SystemResources.Frame.ListCollection.PanelConnections.Unsubscribe();
                SystemResources.Frame.ListCollection.PanelConnections.ListReady -= new EventHandler(OnPanelChange);

                //Unsubscribing to the device status
				for (int x = 0; x < 42; x++)
                {
                    DeviceProperty Tempgang = gangDevice[x].Extra.Status as DeviceProperty;
                    Tempgang.PropertyChanged -= new PropertyChangedEventHandler(OnGangDeviceStatusChanged);
                    gangDeviceIndex.Remove(Tempgang.DID);
                    gangDeviceStatus.Remove(Tempgang.DID);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        //Listening to the Primary Gang Devices from the CPL
        private void SubscribePrimaryGangDev()
        {
            try
            {
				// PrimaryGangDevice and GangEnabled both feed UpdateGangs (pairing text and
				// IsGangEnabled), so both use the same handler. An entry whose property is not a
				// DeviceProperty is skipped.
				for (int x = 0; x < 42; x++)
                {
                    DeviceProperty pd = gangDevice[x].Extra.PrimaryGangDevice as DeviceProperty;
                    if (pd != null) //subscribe only if a valid DID is assigned                    
                    {
                        pd.PropertyChanged += new PropertyChangedEventHandler(OnPrimaryGangDevPropertyChanged);
                    }
                    pd = gangDevice[x].Extra.GangEnabled as DeviceProperty;
                    if (pd != null) //subscribe only if a valid DID is assigned            			
                    {
                        pd.PropertyChanged += new PropertyChangedEventHandler(OnPrimaryGangDevPropertyChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Detaches the handlers SubscribePrimaryGangDev attached, using the same null checks.
        /// </summary>
        private void UnsubscribePrimaryGangDev()
        {
            try
            {
				for (int x = 0; x < 42; x++)
                {
                    DeviceProperty pd = gangDevice[x].Extra.PrimaryGangDevice as DeviceProperty;
                    if (pd != null) //subscribe only if a valid DID is assigned
                    {
                        pd.PropertyChanged -= new PropertyChangedEventHandler(OnPrimaryGangDevPropertyChanged);
                    }
                    pd = gangDevice[x].Extra.GangEnabled as DeviceProperty;
                    if (pd != null) //subscribe only if a valid DID is assigned
                    {
                        pd.PropertyChanged -= new PropertyChangedEventHandler(OnPrimaryGangDevPropertyChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion //Device subscriptions

        #region Control Surface TP Gang ListView Mappings

        //initialize gang device list
        private void InitializeGangDeviceCollection()
        {
            // Rows are added in three blocks, in this order: entries 28..31, then 32..41, then
            // 0..27. That order is the row order before filtering.
            int currIndex = -1;
            try
            {
                currIndex = 28;  //clip store 1 channel
                for (; currIndex < 32; currIndex++)
                {
                    GangDeviceCollection.Add(new MMS_Master.Models.Device.GangDeviceModel(gangDevice[currIndex]) );
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException("Adding of Clipstore channel = " + (currIndex - 29), ex);
            }
            
            try
            {
                currIndex = 32;
                for (; currIndex < 42; currIndex++)
                {
                    GangDeviceCollection.Add(new MMS_Master.Models.Device.GangDeviceModel(gangDevice[currIndex]) );
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException("Adding of ImageStore channel = " + (currIndex - 33 - 1 ), ex);
            }
            
            try
            {
                currIndex = 0; //source channel 0
                for (; currIndex < 28; currIndex++)
                {
                    GangDeviceCollection.Add(new MMS_Master.Models.Device.GangDeviceModel(gangDevice[currIndex]) );
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException("Adding of External Device channel = " + currIndex, ex);
            }
        }

        /// <summary>
        /// Decides row visibility from the device ID and its status, with the cached status from
        /// gangDeviceStatus preferred over the live property. Any exception hides the row.
        /// </summary>
        private bool GangDeviceFilter(object sender)
        {
            int status;
            try
            {
                MMS_Master.Models.Device.GangDeviceModel keyItem = sender as MMS_Master.Models.Device.GangDeviceModel;
                int id = Devices.CPLHelper.GetExtDevID(keyItem.DID);
                SharedEnums.E_DID gangDeviceDID = keyItem.Extra.Status.DID;

                if (gangDeviceStatus.ContainsKey(gangDeviceDID))
                {
                    status = gangDeviceStatus[gangDeviceDID];
                }
                else
                {
                    status = Convert.ToInt32(keyItem.Extra.Status.Property);
                }

                // Under the ID - 1 position convention used by ChoosePrimaryDevice, IDs 29..32 are
                // entries 28..31. They are hidden when the clip store IP is "" or "0".
                if (id >= 29 && id <= 32)
                {
                    if (clipStoreIP == String.Empty || clipStoreIP == "0")
                    {
                        return false;
                    }
                    else if (ClipStore.Instance.NumOfEnabledClipStore == 2)
                    {
                        if (id == 31 || id == 32)
                        {
                            return false;
                        }
                        else if (status == (int)ExternalDevice.TransmissionStatus.Active || status == (int)ExternalDevice.TransmissionStatus.Halted)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (ClipStore.Instance.NumOfEnabledClipStore == 4)
                    {
                        if (status == (int)ExternalDevice.TransmissionStatus.Active || status == (int)ExternalDevice.TransmissionStatus.Halted)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        return false;
                    }
                }

                
                // IDs 33 and up show only when the image store is connected and the status is
                // Active or Halted.
                if (id >= 33)
                {
                    if ((MMS_Window_Model.GetInstance().IsImageStoreConnected) && (status == (int)ExternalDevice.TransmissionStatus.Active || status == (int)ExternalDevice.TransmissionStatus.Halted))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Every other device shows when its status is Active or Halted.
                if (status == (int)ExternalDevice.TransmissionStatus.Active || status == (int)ExternalDevice.TransmissionStatus.Halted)
                {
                    return true;
                }
                
                return false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return false;
            }
        }
        #endregion

        #region Device Gang Pairing


        // check selected device status.  if device is not active, reset select device to next active device
        public void ResetSelectedPrimDev()
        {
            // Keeps the current selection when it is valid for the current mode. Otherwise it
            // picks the lowest valid position 0..41, and if none is valid the selection stays as
            // it is.
            try
            {
                if (linkChosen)
                {
                    //check LINK device
                    if (!isValidPrimaryDevice(SelectedPrimaryDevice))
                    {
                        //select another device as primary device
                        for (int i = 0; i < 42; i++)
                        {
                            if (isValidPrimaryDevice(i))
                            {
                                SelectedPrimaryDevice = i;
                                break;
                            }
                        }
                    }

                }
                else
                {
                    //check GANG device
                    if (!isValidPrimaryGangDevice(SelectedPrimaryDevice))
                    {
                        //select another device as ganged device
                        for (int i = 0; i < 42; i++)
                        {
                            if (isValidPrimaryGangDevice(i))
                            {
                                SelectedPrimaryDevice = i;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion


        #region For Linking

        /// <summary>
        /// LGKeyword, LGHeader and SelectedPrimaryDevice all read linkChosen, so a mode change
        /// notifies all three.
        /// </summary>
        public bool IsLinkChosen
        {
            get 
            {
                return linkChosen; 
            }
            set
            {
                if (linkChosen != value)
                {
                    linkChosen = value;
                    OnPropertyChanged("IsLinkChosen");
                    OnPropertyChanged("LGKeyword");
                    OnPropertyChanged("LGHeader");
                    OnPropertyChanged("SelectedPrimaryDevice");
                }
            }
        }

        /// <summary>
        /// Looked up on every get from the localization document, choosing the link or gang text by
        /// mode.
        /// </summary>
        public string LGKeyword
        {
            get
            {
                if (linkChosen)
                    return MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Links/LinkEnabledText").InnerText;
                else
                    return MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Links/GangEnabledText").InnerText;
            }
        }

        /// <summary>
        /// Same lookup pattern as LGKeyword, for the list header.
        /// </summary>
        public string LGHeader
        {
            get
            {
                if (linkChosen)
                    return MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Links/LinkDeviceHeader").InnerText;
                else
                    return MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/Links/GangDeviceHeader").InnerText;
            }
        }
        
        /// <summary>
        /// Each mode stores its own selection, so switching back restores that mode's earlier
        /// choice. The setter does no validation and always raises a notification, even when the
        /// value is unchanged.
        /// </summary>
        public int SelectedPrimaryDevice
        {
            get
            {
                return (linkChosen) ? linkDevSelected : gangDevSelected;
            }
            set
            {
                if (linkChosen)
                    linkDevSelected = value;
                else
                    gangDevSelected = value;
                OnPropertyChanged("SelectedPrimaryDevice");
            }
        }
		
        /// <summary>
        /// Converts the DID to an external device ID and its position, ID - 1; for example, ID 5
        /// becomes position 4. The position is accepted only when valid for the current mode.
        /// </summary>
        public void ChoosePrimaryDevice(SharedEnums.E_DID did)
        {
            try
            {
                int id = Devices.CPLHelper.GetExtDevID(did);
                int posn = id - 1;
                
                if (linkChosen)
                {
                    if (isValidPrimaryDevice(posn))
                        SelectedPrimaryDevice = posn;
                }
                else
                {
                    if (isValidPrimaryGangDevice(posn))
                        SelectedPrimaryDevice = posn;
                }
                        
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Works as a toggle. A device already pointing at an ID in 1..42 is cleared to 0;
        /// otherwise it is pointed at the ID of gangDevice[SelectedPrimaryDevice].
        /// </summary>
        public void LinkGangChosen(MMS_Master.Models.Device.GangDeviceModel dev)
        {
            try
            {
                if (linkChosen)
                {
                    //link device
                    if (isDeviceLinked((UInt16)dev.Extra.PrimaryDevice.Property))
                    {
                        dev.Extra.PrimaryDevice.Property = (UInt16)0;
                    }
                    else
                    {
                        // For example, with selection 4 whose ID is 5, a row holding 0 or 65535 is
                        // set to 5, and a second press sets it back to 0.
                        ExternalDevice primDev = gangDevice[SelectedPrimaryDevice];
                        dev.Extra.PrimaryDevice.Property = (UInt16)primDev.ID; 
                    }
                }
                else
                {
                    //gang up device
                    if (isDeviceGanged((System.UInt16)dev.Extra.PrimaryGangDevice.Property))
                        dev.Extra.PrimaryGangDevice.Property = (UInt16)0;
                    else
                    {                        
                        ExternalDevice primDev = gangDevice[SelectedPrimaryDevice];
                        dev.Extra.PrimaryGangDevice.Property = (UInt16)primDev.ID;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// check if device can be link/unlink
        /// note: 0 means link device feature has disable
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool isDeviceLinked(UInt16 id)
        {
            try
            {
                // The range 1..42 matches the 42 gangDevice entries. 0 and UInt16.MaxValue both
                // fall outside it.
                return ((id >= 1) && (id <= 42));
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return false;
            }
            
        }

        /// <summary>
        /// check if device can be gangup/ungang
        /// note: 0 means gang device feature has disable
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool isDeviceGanged(UInt16 id)
        {
            try
            {
                // Same 1..42 range as isDeviceLinked, applied to PrimaryGangDevice values.
                return ((id >= 1) && (id <= 42));
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// check if device status is available and isnt a primary
        /// </summary>
        /// <param name="idx"></param>
        private bool isValidPrimaryDevice(int idx)
        {
            // A position is a valid link primary when its status converts, is Active or Halted,
            // and its own PrimaryDevice is not in 1..42, meaning it is not linked to another
            // device.
            try
            {
                ExternalDevice dev = gangDevice[idx];
                int status = 0;
                try
                {
                    status = Convert.ToInt32(dev.Extra.Status.Property);
                }
                catch
                {
                    // A status that cannot be converted to an int disqualifies the device without
                    // logging.
                    return false; //if the device does not have status number/type
                }
                if ((status == (int)ExternalDevice.TransmissionStatus.Active) || (status == (int)ExternalDevice.TransmissionStatus.Halted))
                {
                    // Convert.ToUInt16 throws on values outside 0..65535. The outer catch logs
                    // that, and the method returns false.
                    UInt16 linked = Convert.ToUInt16(dev.Extra.PrimaryDevice.Property);
                    if ((linked == UInt16.MaxValue) || !isDeviceLinked(linked))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return false;
        }


        /// <summary>
        /// check if device status is available and isnt a primaryGang
        /// </summary>
        /// <param name="idx"></param>
        private bool isValidPrimaryGangDevice(int idx)
        {
            // Gang-mode counterpart of isValidPrimaryDevice, checking PrimaryGangDevice instead of
            // PrimaryDevice.
            try
            {
                ExternalDevice dev = gangDevice[idx];
                int status = 0;
                try
                {
                    status = Convert.ToInt32(dev.Extra.Status.Property);
                }
                catch
                {
                    return false; //if the device does not have status number/type
                }
                if ((status == (int)ExternalDevice.TransmissionStatus.Active) 
                    || (status == (int)ExternalDevice.TransmissionStatus.Halted))
                {
                    // Out-of-range values throw here and end in the logged false below.
                    UInt16 ganged = Convert.ToUInt16(dev.Extra.PrimaryGangDevice.Property);
                    if ((ganged == UInt16.MaxValue) || !isDeviceGanged(ganged))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return false;
        }

        #endregion
    }
}
