/*
 * Drives a device-events page. It tracks which external device is selected, opens and filters that
 * device's clip and folder lists, and edits gang membership. A 1-based source index and the
 * selected device object are kept in step through a change handler on the index, where 0 means no
 * device. When no device is selected, clip, folder and event calls fall back to the cue devices'
 * current source machine or to the cue devices themselves. Clip lists must be opened with
 * OpenClipSelection and released with CloseClipSelection. Gang edits are collected in a selection
 * list between OpenGangPicker and CloseGangPicker.
 */
using System;
using System.Collections.Generic;
using MMS_Master.CustomControls;
using MMS_Master.Utility;
using System.Collections.ObjectModel;
using Devices;
using LogNut;
using CplClient;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Single shared controller, reached through Instance, which creates it on first access.
    /// </summary>
    public sealed class DeviceEventsController : PageModelBase
    {
        /// <summary>
        /// Singleton
        /// </summary>
        private static DeviceEventsController _instance;
        /// <summary>
        /// Backing fields for the change flags; each public setter stores the value and raises
        /// PropertyChanged with the property name.
        /// </summary>
        private bool isGangDeviceChanged;
        private bool isVtrIfProtocolChanged;
        private bool isDeviceNameChanged;
        private bool isTimeCodeTypeChanged;
        private bool isListView;
        private bool isCurrentDeviceChangeReady;

        /// <summary>
        /// 1-based index of the selected external device as seen by bindings: 1 to 32 maps to
        /// ExternalDevices[index - 1] and 0 clears the selection, both handled in
        /// selectedSrcIndex_PropertyChanged.
        /// </summary>
        private indexProperty _selectedSrcIndex = new indexProperty(0,0,32);
        private ExternalDevice selectedExtDevice = null;
        private string _filterString;
        private bool caseSensitive = false;
        /// <summary>
        /// Clip and folder lists of the device whose clip selection is open; both are null while no
        /// selection is open, and Clips and Folders then return the shared empty collection.
        /// </summary>
        private IItemList clipList = null;
        private IItemList folderList = null;

        /// <summary>
        /// Gang-picker state: device IDs chosen for the gang being edited and whether several may
        /// be chosen at once.
        /// </summary>
        private bool isMultiSelect = false;
        private List<int> selections = new List<int>();

        // clip store
        private string previousFolder = string.Empty;


        /// <summary>
        /// The first device is selected before the index handler is attached, so that first
        /// assignment does not run the handler. If the device list is empty, indexing [0] throws,
        /// the exception is logged and the index handler is never attached.
        /// </summary>
        private DeviceEventsController()
        {
            try
            {
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
                _filterString = string.Empty;

                // The collection handler only writes the changed start indexes to the console.
                SystemResources.Frame.ExternalDevices.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ExternalDevices_CollectionChanged);

                SelectSource(SystemResources.Frame.ExternalDevices[0]);

                _selectedSrcIndex.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(selectedSrcIndex_PropertyChanged);

            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        #region Public Properties
        /// <summary>
        /// returns the only object that will ever exist for this class
        /// </summary>
        public static DeviceEventsController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DeviceEventsController();
                }
                return _instance;
            }
        }


        /// <summary>
        /// Exposed as IProperty so views can bind to and set the index; writing Property runs
        /// selectedSrcIndex_PropertyChanged, which updates SelectedExtDevice.
        /// </summary>
        public IProperty SelectedExtDevID
        {
            get
            {
                return _selectedSrcIndex;
            }
        }

        public bool IsGangDeviceChanged
        {
            get
            {
                return this.isGangDeviceChanged;
            }
            set
            {
                this.isGangDeviceChanged = value;
                OnPropertyChanged("IsGangDeviceChanged");
            }
        }

        public bool IsVtrIfProtocolChanged
        {
            get
            {
                return this.isVtrIfProtocolChanged;
            }
            set
            {
                this.isVtrIfProtocolChanged = value;
                OnPropertyChanged("IsVtrIfProtocolChanged");
            }
        }

        public bool IsDeviceNameChanged
        {
            get
            {
                return this.isDeviceNameChanged;
            }
            set
            {
                this.isDeviceNameChanged = value;
                OnPropertyChanged("IsDeviceNameChanged");
            }
        }

        public bool IsTimeCodeTypeChanged
        {
            get
            {
                return this.isTimeCodeTypeChanged;
            }
            set
            {
                this.isTimeCodeTypeChanged = value;
                OnPropertyChanged("IsTimeCodeTypeChanged");
            }
        }

        public ExternalDevice SelectedExtDevice
        {
            get
            {
                return selectedExtDevice;
            }
            set
            {
                selectedExtDevice = value;
                OnPropertyChanged("SelectedExtDevice");
            }
        }

        public bool IsListView
        {
            get
            {
                return isListView;
            }
            set
            {
                this.isListView = value;
                OnPropertyChanged("IsListView");
            }
        }

        public bool IsCurrentDeviceChangeReady
        {
            get
            {
                return isCurrentDeviceChangeReady;
            }
            set
            {
                this.isCurrentDeviceChangeReady = value;
                OnPropertyChanged("IsCurrentDeviceChangeReady");
            }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Keeps the current selection if it is enabled. If it is disabled, selects the first
        /// enabled device in list order. Nothing happens when no device is selected, and the
        /// returns before the try skip the notification in finally.
        /// </summary>
        public void ResetSelectedExtDev()
        {
           
            bool IsEnabled = false;
            if (selectedExtDevice != null)
            {
                IsEnabled = (bool)selectedExtDevice.Extra.IsEnabled.Property;
                if (IsEnabled)
                    return;
            }
            else
                return;
            try
            {
                // id counts list positions from 1, matching the index convention. Example: device
                // 1 is disabled and device 2 is enabled, so id is 2 when the loop stops.
                int id = 1;
                foreach (ExternalDevice dev in SystemResources.Frame.ExternalDevices)
                {
                    IsEnabled = (bool)dev.Extra.IsEnabled.Property;
                    if (IsEnabled)
                    {
                        SelectedExtDevice = dev;
                        // Setting the index runs the index handler, which finds the same device
                        // already selected and makes no second change.
                        SelectedExtDevID.Property = id;
                        return;
                    }
                    id += 1;
                }
                
                // When no device is enabled the device is cleared but the index keeps its old
                // value.
                SelectedExtDevice = null;
            }
            finally
            {
                OnPropertyChanged("SelectedExtDevice");
            }
        }
        
        #endregion
        
        #region Private Methods

        private void ExternalDevices_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            System.Console.WriteLine("Collection changed: " + e.OldStartingIndex + " to " + e.NewStartingIndex);
        }


        /// <summary>
        /// Example: SelectSource(5) sets the index to 5, and the handler then selects
        /// ExternalDevices[4]. Index 0 clears the device without touching the index, and values
        /// outside 0 to 32 are ignored.
        /// </summary>
        public void SelectSource(int index)
        {
            //select the previously selected source
            if (index > 0 && index <= 32)
            {
                SelectedExtDevID.Property = index;
            }
            else if (index == 0)
            {
                SelectedExtDevice = null;
            }
        }

        /// <summary>
        /// The device is set first, so when the index handler then looks up ExternalDevices[ID - 1]
        /// it finds the same object and makes no second change, provided the ID equals its 1-based
        /// list position.
        /// </summary>
        public void SelectSource(ExternalDevice src)
        {
            SelectedExtDevice = src;

            if (src == null)
                SelectedExtDevID.Property = 0;
            else
                SelectedExtDevID.Property = Convert.ToInt32(src.ID);
        }


        /// <summary>
        /// Maps the index back to a device. The reference comparison keeps a second
        /// SelectedExtDevice notification from being raised when the device is already current.
        /// </summary>
        private void selectedSrcIndex_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                int index = Convert.ToInt32(_selectedSrcIndex.Property);
                if (index > 0 && index <= 32)
                {
                    ExternalDevice newSelectedExtDevice = SystemResources.Frame.ExternalDevices[index - 1];
                    if (newSelectedExtDevice != selectedExtDevice)
                        SelectedExtDevice = newSelectedExtDevice;
                }
                else if (index == 0)
                {
                    SelectedExtDevice = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }            
        }

        /// <summary>
        /// When the selected device becomes disabled, moves forward to the next enabled device
        /// after it in the list, with no wrap-around. It selects nothing if none is found or the
        /// current device is not in the list. A null selection throws inside the try and is only
        /// logged.
        /// </summary>
        private void CurrentSrcEnabled_Changed(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                bool IsEnabled = (bool)selectedExtDevice.Extra.IsEnabled.Property;
                if (IsEnabled) return;

                int idx = SystemResources.Frame.ExternalDevices.IndexOf(selectedExtDevice);

                if (idx >= 0)
                {
                    for (int i = idx+1; i < SystemResources.Frame.ExternalDevices.Count; i++)
                    {
                        ExternalDevice dev = SystemResources.Frame.ExternalDevices[i];

                        IsEnabled = (bool)dev.Extra.IsEnabled.Property;
                        if (IsEnabled)
                        {
                            SelectSource(dev);
                            return;
                        }
                    }

                    SelectSource((ExternalDevice)null);
                }
                else
                {
                    SelectSource((ExternalDevice)null);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }            
        }

        /// <summary>
        /// Sends a SetEvent command with fixed event and device values through the CPL provider,
        /// then clears all events on the cue devices.
        /// </summary>
        public void ClearAllEvents()
        {
            try
            {
                CplClient.CPLProvider.Instance.Command.SetEvent((SharedEnums.E_EID)106, unchecked((SharedEnums.E_DID)(-1828716544)), new byte[] {0}, (short) (0));
                SystemResources.Frame.CueDevices.Extra.ClearAllEvents();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Clears events on the selected device, or on the cue devices when none is selected.
        /// </summary>
        public void ClearDelegatedEvents()
        {
            try
            {
                ExternalDevice extDevice = DeviceEventsController.Instance.SelectedExtDevice;
                if (null != extDevice)
                {
                    extDevice.Extra.ClearAllEvents();
                }
                else if (null == extDevice)
                {
                    SystemResources.Frame.CueDevices.Extra.ClearAllEvents();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        #endregion

        #region Clip Selection

        /// <summary>
        /// set whether strings ar compared by case in clip filter
        /// </summary>
        public bool CaseSensitiveSearch
        {
            get { return caseSensitive; }
            set 
            { 
                caseSensitive = value;
                OnPropertyChanged("CaseSensitiveSearch");
            }
        }

        /// <summary>
        /// bind this to a combo box that allows you to choose clips
        /// if the combobox is empty (ie there are no clips) then the empty list gets returned instead
        /// </summary>
        public ObservableCollection<ListItem> Clips
        {
            // Returns the shared empty collection rather than null, so bindings always get a list.
            // The `as` cast yields null if ItemList is of another type.
            get
            {
                if (clipList == null)
                    return EmptyCollection;
                else
                    return clipList.ItemList as ObservableCollection<ListItem>;
            }
        }

        public ObservableCollection<ListItem> Folders
        {
            get
            {
                if (folderList == null)
                    return EmptyCollection;
                else
                    return folderList.ItemList as ObservableCollection<ListItem>;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<Devices.ListClips.ListDispItem> ThumbnailClips
        {
            get
            {
                if (clipList == null)
                    return EmptyThumbnailCollection;
                else
                    return (clipList as Devices.ListClips).Clips;
            }
        }

        /// <summary>
        /// filter text applied to the clip list
        /// </summary>
        public string FilterString
        {
            get { return _filterString; }
            set 
            { 
                _filterString = value;
                OnPropertyChanged("FilterString");
            }
        }

        /// <summary>
        /// Does nothing without a selected device. Both lists are subscribed before the three
        /// notifications, so bindings re-read lists that are already live. The filter is reset
        /// last.
        /// </summary>
        public void OpenClipSelection()
        {
            if (selectedExtDevice != null)
            {
                clipList = selectedExtDevice.Extra.GetClipList();
                folderList = selectedExtDevice.Extra.GetFolderList();
                clipList.Subscribe();
                folderList.Subscribe();
                OnPropertyChanged("Clips");
                OnPropertyChanged("Folders");
                OnPropertyChanged("ThumbnailClips");
                FilterString = "";
            }
        }

        /// <summary>
        /// Runs only when no device is selected. It uses the cue devices' current source machine as
        /// a 1-based device ID, where 0 means none. Unlike OpenClipSelection, it leaves the filter
        /// as it is.
        /// </summary>
        public void Current_OpenClipSelection()
        {
            try
            {
                if (selectedExtDevice == null)
                {
                    if (SystemResources.Frame.CueDevices.Extra.CurrentSourceMachine.Property != null)
                    {
                        ushort devID  = Convert.ToUInt16(SystemResources.Frame.CueDevices.Extra.CurrentSourceMachine.Property);
                        if (devID != 0)
                        {
                            clipList = SystemResources.Frame.ExternalDevices[devID - 1].Extra.GetClipList();
                            folderList = SystemResources.Frame.ExternalDevices[devID - 1].Extra.GetFolderList();
                            clipList.Subscribe();
                            folderList.Subscribe();
                            OnPropertyChanged("Clips");
                            OnPropertyChanged("Folders");
                            OnPropertyChanged("ThumbnailClips");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Unsubscribes and nulls both lists, so Clips, Folders and ThumbnailClips fall back to the
        /// empty collections. No change notification is raised here.
        /// </summary>
        public void CloseClipSelection()
        {
            try
            {
                if (clipList != null)
                {
                    clipList.Unsubscribe();
                    clipList = null;
                }
                if (folderList != null)
                {
                    folderList.Unsubscribe();
                    folderList = null;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Sets the current folder on the selected device, or on the current source machine's
        /// device. PreviousFolder is recorded only while it is empty, so it keeps the folder that
        /// was current before the first change until something resets it. The filter is cleared in
        /// either case.
        /// </summary>
        public void ChangeCurrentFolder(string newFolder)
        {
            try
            {
                string current;

                if (selectedExtDevice != null)
                {
                    current = Convert.ToString(selectedExtDevice.Extra.CurrentFolder.Property);
                    if (current != newFolder)
                    {
                        // record previous folder..
                        if (PreviousFolder == string.Empty)
                        {
                            PreviousFolder = current;
                        }
                        selectedExtDevice.Extra.CurrentFolder.Property = newFolder;
                    }
                }
                else if (selectedExtDevice == null)
                {
                    // A current source machine of 0 gives index -1, which throws and is logged.
                    ushort extDevId = Convert.ToUInt16(SystemResources.Frame.CueDevices.Extra.CurrentSourceMachine.Property);
                    current = Convert.ToString(SystemResources.Frame.ExternalDevices[extDevId - 1].Extra.CurrentFolder.Property);

                    if (current != newFolder)
                    {
                        // record previous folder..
                        if (PreviousFolder == string.Empty)
                        {
                            PreviousFolder = current;
                        }
                        SystemResources.Frame.ExternalDevices[extDevId - 1].Extra.CurrentFolder.Property = newFolder;
                    }
                }

                FilterString = "";
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// select a given clip
        /// </summary>
        /// <param name="newClip"></param>
        public void ChooseClip(string newClip)
        {         
            try
            {
                if (selectedExtDevice != null)
                    selectedExtDevice.Extra.ClipName.Property = newClip;
                else if (selectedExtDevice == null)
                {
                    ushort extDevId = Convert.ToUInt16(SystemResources.Frame.CueDevices.Extra.CurrentSourceMachine.Property);
                    SystemResources.Frame.ExternalDevices[extDevId - 1].Extra.ClipName.Property = newClip;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Search for the given clip name, using the current options, then select that clip if found.
        /// </summary>
        /// <param name="clipName">the name to search for</param>
        /// <returns>true if a match was found, false otherwise</returns>
        public bool SearchClip(string clipName)
        {
            try
            {
                // don't select it if there are no clips
                if (clipList != null && Clips.Count > 0)
                {
                    int idx;
                    string name;
                    foreach (ListItem item in Clips)
                    {
                        // remove folder prefix
                        idx = item.Value.LastIndexOf('/');
                        // Example: "News/Clip1" gives idx 4, so Substring(5, 10 - 4 - 1 = 5) is
                        // "Clip1". Without a '/', idx is -1 and the whole value is used.
                        name = item.Value.Substring(idx + 1, item.Value.Length - idx - 1);
                        // The third argument is ignoreCase, so it is the inverse of
                        // CaseSensitiveSearch.
                        if (String.Compare(clipName, name, !caseSensitive) == 0)
                        {
                            ChooseClip(item.Value);
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            return false;
        }

        /// <summary>
        /// Sets FilterString on the shared instance, which is this object.
        /// </summary>
        public void ApplyThumbnailClipFilter(string filterStr)
        {
            try
            {
                DeviceEventsController.Instance.FilterString = filterStr;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Sends a disable command [devID, 0] and then an enable command [devID, 1] for the
        /// selected device, or for the current source machine when none is selected. Convert.ToByte
        /// throws for IDs above 255, and the exception is logged.
        /// </summary>
        public void ForceRefresh()
        {
            try
            {
                int devID = 0;//ClipStore will be refreshed if disable.
                if (selectedExtDevice == null)
                {
                    devID = Convert.ToInt32(SystemResources.Frame.CueDevices.Extra.CurrentSourceMachine.Property);
                }
                else
                {
                    devID = selectedExtDevice.ID;
                }
                byte[] cmdData_DisableOrLocalMode = new byte[2];
                cmdData_DisableOrLocalMode[0] = Convert.ToByte(devID);
                cmdData_DisableOrLocalMode[1] = 0;
                SystemResources.Frame.SystemConfig.ExtDevEnable(cmdData_DisableOrLocalMode);

                byte[] cmdData_Enable = new byte[] { Convert.ToByte(devID), 1 };
                SystemResources.Frame.SystemConfig.ExtDevEnable(cmdData_Enable);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        #endregion Clip Selection

        #region Gang Control

        /// <summary>
        /// Turning multi-select off also empties the selection list and notifies SelectedGangs.
        /// </summary>
        public bool IsMultiSelect 
        { 
            get 
            { 
                return isMultiSelect; 
            } 
            set 
            {
                try
                {
                    isMultiSelect = value;
                    OnPropertyChanged("IsMultiSelect");

                    if (!isMultiSelect)
                    {
                        selections.Clear();
                        OnPropertyChanged("SelectedGangs");
                    }
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }
        }

        /// <summary>
        /// The getter returns a new array each time, so editing it does not change the selection.
        /// The setter replaces the list; a null value makes AddRange throw, and this setter has no
        /// catch.
        /// </summary>
        public int[] SelectedGangs 
        { 
            get 
            { 
                return selections.ToArray(); 
            } 
            set 
            {
                selections.Clear();
                selections.AddRange(value);
                OnPropertyChanged("SelectedGangs");
            } 
        }

        /// <summary>
        /// Appends without checking for duplicates.
        /// </summary>
        public void AddSelectedGangs(int keyer)
        {
            try
            {
                selections.Add(keyer);
                OnPropertyChanged("SelectedGangs");
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// List.Remove drops only the first occurrence, so a duplicated ID stays selected once.
        /// </summary>
        public void RemovedSelectedGangs(int keyer)
        {
            try
            {
                if (selections.Contains(keyer))
                {
                    selections.Remove(keyer);
                    OnPropertyChanged("SelectedGangs");
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Loads the devices that share the selected device's gang number, leaving the device
        /// itself out. Example: devices 3, 5 and 7 have gang number 3 and device 3 is selected, so
        /// selections become [5, 7] and multi-select turns on.
        /// </summary>
        public void OpenGangPicker()
        {
            try
            {
                selections.Clear();

                if (selectedExtDevice != null)
                {
                    int eganNo = Convert.ToInt32(selectedExtDevice.Extra.EGangDevice.Property);
                    if (eganNo != 0)
                    {
                        foreach (ExternalDevice extDev in SystemResources.Frame.ExternalDevices)
                        {
                            int curEGangNo = Convert.ToInt32(extDev.Extra.EGangDevice.Property);
                            if (eganNo == curEGangNo)
                                AddSelectedGangs(extDev.ID);
                        }

                        //Do not add the cur device in to edit list, but it was in gang list.
                        RemovedSelectedGangs(selectedExtDevice.ID);
                    }

                    // The field is written directly because the IsMultiSelect setter with false
                    // would clear a single loaded selection.
                    isMultiSelect = (selections.Count > 1);
                    OnPropertyChanged("IsMultiSelect");
                }
                OnPropertyChanged("SelectedGangs");
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            } 
        }

        /// <summary>
        /// Unless cancelled, writes the picked selections back as gang numbers, then always empties
        /// the selections. Example: device 4 is selected with gang number 0, so its gang becomes 4.
        /// A picked device 6 gets 4. Any other unpicked device already holding 4 is reset to 0.
        /// </summary>
        public void CloseGangPicker(bool cancel)
        {
            try
            {
                if (!cancel)
                {
                    ushort eganNo = Convert.ToUInt16(selectedExtDevice.Extra.EGangDevice.Property);
                    if (eganNo == 0)
                    {
                        eganNo = Convert.ToUInt16(selectedExtDevice.ID);
                        selectedExtDevice.Extra.EGangDevice.Property = eganNo;
                    }

                    foreach (ExternalDevice extDev in SystemResources.Frame.ExternalDevices)
                    {
                        int curEGangNo = Convert.ToInt32(extDev.Extra.EGangDevice.Property);
                        if (curEGangNo == eganNo && !selections.Contains(extDev.ID) && extDev.ID != selectedExtDevice.ID)
                            extDev.Extra.EGangDevice.Property = (ushort)0;
                        else if (selections.Contains(extDev.ID) && (ushort)extDev.Extra.EGangDevice.Property != eganNo)
                            extDev.Extra.EGangDevice.Property = eganNo;
                    }
                }
                selections.Clear();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Toggles a device 1 to 32 in the selection. In single-select mode, adding one replaces
        /// any earlier choice.
        /// </summary>
        public void AddDevToGang(ExternalDevice dev)
        {
            try
            {
                int devId = dev.ID;
                if (devId > 0 && devId <= 32)
                {
                    if (selections.Contains(devId))
                        RemovedSelectedGangs(devId);
                    else
                    {
                        if (!isMultiSelect)
                            selections.Clear();
                        AddSelectedGangs(devId);
                    }
                    OnPropertyChanged("SelectedGangs");
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
       
        }
        #endregion

        #region Clip Store
        /// <summary>
        /// Folder recorded by ChangeCurrentFolder on its first change; it is set again only after
        /// something resets it to an empty string.
        /// </summary>
        public string PreviousFolder
        {
            get
            {
                return previousFolder;
            }

            set
            {
                previousFolder = value;
            }
        }
        #endregion
        #region Private Members

        /// <summary>
        /// Empty static to avoid constantly source evaluating or creating empty collections
        /// we can't have an empty Devices.ListItemCollection so can't actually return null
        /// </summary>
        private static readonly ObservableCollection<ListItem> EmptyCollection = new ObservableCollection<ListItem>();
        /// <summary>
        /// Shared empty list returned by ThumbnailClips while no clip list is open.
        /// </summary>
        private static readonly ObservableCollection<Devices.ListClips.ListDispItem> EmptyThumbnailCollection = new ObservableCollection<Devices.ListClips.ListDispItem>();
        #endregion
    }

}
