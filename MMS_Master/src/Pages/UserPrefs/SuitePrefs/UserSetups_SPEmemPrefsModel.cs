/*
 * View model for the suite EMem preferences page, created lazily as a single shared instance, with
 * every value read from SystemResources.Frame. The constructor picks the master preference entry
 * and level, seeds placeholder output mappings, and builds five lists of EmemSublevelModel slots
 * with localized labels. The Update...List methods later refresh each slot's Field1 and Field2
 * from the frame. The UI update messages at the end of the file reach three of these methods
 * through Instance. UpdateOutputMapping rebuilds the aux names of the output mappings, moving
 * itself onto the given dispatcher's thread when needed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using Devices;
using LogNut;
using MMS_Master.Localization;
using SharedEnums;
using System;
using System.Windows;
using System.Windows.Threading;
using UIShared.UIUpdate;
using MMS_Master;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    /// <summary>
    /// EMem Pref Model Class, This class is a singleton.
    /// </summary>
    public class EMEMPrefModel : PageModelBase
    {
        #region Singleton Implementation
        /// <summary>
        /// Protected so that the object is obtained through Instance. Any exception is logged and
        /// swallowed, so a failure part way leaves the later fields and lists unset while Instance
        /// still returns the object.
        /// </summary>
        protected EMEMPrefModel()
        {
            try
            {
                masterEMEMPrefList = new ObservableCollection<EMemHolder>();
                uint temp = Convert.ToUInt32(SystemResources.Frame.SystemConfig_Global.ClipStoreIPAddress.Property);
                IPAddress tempIp = new IPAddress(temp);
                if (tempIp == null || tempIp.ToString() == "0.0.0.0")
                {
                    masterEMEMPref = SystemResources.Frame.EmemPrefs.Machine[Convert.ToInt32(eEMemLevels.Misc_1)];
                }
                else
                {
                    masterEMEMPref = SystemResources.Frame.EmemPrefs.Machine[28];
                }
                // Both the current misc level and the master EMemLevel start at Misc_1.
                currentMiscLevel = eEMemLevels.Misc_1;
                masterEMEMLevel = SystemResources.Frame.EMemLevels[Convert.ToInt32(eEMemLevels.Misc_1)];
                // Adds one empty OutputMappings per frame output mapping, each with a null
                // AuxName, until UpdateOutputMapping fills in real names.
                outputMapping = new ObservableCollection<OutputMappings>();
                for (int i = 0; i < SystemResources.Frame.OutputMapping.Count; i++)
                {
                    outputMapping.Add(new OutputMappings());
                }

                // The list builders read localization nodes and frame counts, so both must already
                // be loaded. A missing localization node throws, and construction ends in the
                // catch below with the remaining lists unset.
                InitAuxBusList();
                InitImageStoreList();
                InitExternalDevicesList();
                InitPBusList();
                InitGPIOutputList();
            }
            catch(Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Created on first read; every later read returns the same object.
        /// </summary>
        public static EMEMPrefModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EMEMPrefModel();
                }
                return instance;
            }
        }

        private static EMEMPrefModel instance = null;
        #endregion

        #region Properties


        /// <summary>
        /// Master EMem Pref Holder List
        /// </summary>
        private ObservableCollection<EMemHolder> masterEMEMPrefList;
        /// <summary>
        /// This setter, like the others in this region, replaces the reference and raises
        /// PropertyChanged with the property name. Exceptions from listeners are logged rather than
        /// passed on.
        /// </summary>
        public ObservableCollection<EMemHolder> MasterEMEMPrefList
        {
            get { return masterEMEMPrefList; }
            set
            {
                try
                {
                    masterEMEMPrefList = value;
                    OnPropertyChanged("MasterEMEMPrefList");
                }
                catch(Exception e)
                {
                    LogManager.LogException(e);
                }
            }
        }

        /// <summary>
        /// Master EMem Pref Holder
        /// </summary>
        private EMemHolder masterEMEMPref;
        public EMemHolder MasterEMEMPref
        {
            get { return masterEMEMPref;}
            set
            {
                try
                {
                    masterEMEMPref = value;
                    OnPropertyChanged("MasterEMEMPref");
                }
                catch(Exception e)
                {
                    LogManager.LogException(e);
                }
                
            }
        }

        /// <summary>
        /// holds current misc level
        /// </summary>
        private eEMemLevels currentMiscLevel;
        public eEMemLevels CurrentMiscLevel
        {
            get { return currentMiscLevel; }
            set
            {
                try
                {
                    currentMiscLevel = value;
                    OnPropertyChanged("CurrentMiscLevel");
                }
                catch(Exception e)
                {
                    LogManager.LogException(e);
                }
            }
        }

        /// <summary>
        /// Master EMem Level
        /// </summary>
        private EMemLevel masterEMEMLevel;
        public EMemLevel MasterEMEMLevel
        {
            get { return masterEMEMLevel; }
            set
            {
                try
                {
                    masterEMEMLevel = value;
                    OnPropertyChanged("MasterEMEMLevel");
                }
                catch(Exception e)
                {
                    LogManager.LogException(e);
                }
            }
        }


        /// <summary>
        /// AuxBuses' EMEM Perferences.
        /// </summary>
        public List<EmemSublevelModel> AuxBusList { get; private set; }

        /// <summary>
        /// ImageStores' EMEM Perferences.
        /// </summary>
        public List<EmemSublevelModel> ImageStoreList { get; private set; }

        /// <summary>
        /// External Devices' EMEM Perferences.
        /// </summary>
        public List<EmemSublevelModel> ExternalDevicesList { get; private set; }

        /// <summary>
        /// PBuses' EMEM Preferences.
        /// </summary>
        public List<EmemSublevelModel> PBusList { get; private set; }

        /// <summary>
        /// GPIOutputs' EMEM Preferences
        /// </summary>
        public List<EmemSublevelModel> GPIOutputList { get; private set; }

        /// <summary>
        /// Raises a change notification on every set, even when the value has not changed.
        /// </summary>
        public bool IsAuxNameChanged
        {
            get { return isAuxNameChanged; }
            set
            {
                isAuxNameChanged = value;
                OnPropertyChanged("IsAuxNameChanged");
            }
        }

        public ObservableCollection<OutputMappings> OutputMapping
        {
            get { return outputMapping; }
        }

        private bool isAuxNameChanged;
        private ObservableCollection<OutputMappings> outputMapping;

        /// <summary>
        /// Read-only wrapper around one aux name property. A default-constructed value has a null
        /// AuxName.
        /// </summary>
        public struct OutputMappings
        {
            private IProperty auxName;
            public IProperty AuxName
            {
                get { return auxName; }
            }

            public OutputMappings(IProperty auxName)
            {
                this.auxName = auxName;
            }
        }

        /// <summary>
        /// When called from another thread, posts itself to the dispatcher at Send priority and
        /// returns at once. The rebuild runs on the dispatcher's own thread, or directly when no
        /// dispatcher is given.
        /// </summary>
        public void UpdateOutputMapping(Dispatcher currDispatcher)
        {
            try
            {
                if (currDispatcher != null && !currDispatcher.CheckAccess())
                {
                    currDispatcher.BeginInvoke(DispatcherPriority.Send, new UpdateOutMappingCallBack(UpdateOutputMapping), currDispatcher);
                }
                else
                {
                    // Because the collection is cleared first, mappings whose suite or aux index
                    // is out of range are dropped rather than kept from the last run. As a result,
                    // positions here need not line up with the frame's output mappings.
                    outputMapping.Clear();
                    bool updated = false;
                    foreach (OutputMapping outputMapItem in SystemResources.Frame.OutputMapping)
                    {

                        // OriginSuite's text must parse as a SuiteIDType name or number. If it
                        // does not, Enum.Parse throws, the catch logs it, and the collection keeps
                        // only the entries added so far.
                        SuiteIDType suiteType = (SuiteIDType)Enum.Parse(typeof(SuiteIDType), outputMapItem.OriginSuite.Property.ToString());
                        int temp = Convert.ToInt32(outputMapItem.AuxBus.Property);
                        // Both the suite and the aux bus index are checked against their bounds
                        // before the lookup. For example, suite 1 with aux 3 needs at least two
                        // suite entries, and at least four aux entries for that suite.
                        if ((int)suiteType < SystemResources.Frame.AuxMappingPerSuite.Count)
                        {
                            if (temp < SystemResources.Frame.AuxMappingPerSuite[(int)suiteType].Length)
                            {
                                IProperty auxName = SystemResources.Frame.AuxMappingPerSuite[(int)suiteType][temp].AuxVVKName;
                                OutputMappings highlightAuxName = new OutputMappings(auxName);
                                outputMapping.Add(highlightAuxName);

                                updated = true;
                            }
                        }
                    }
                    // The property notification fires only if at least one entry was added. Clear
                    // and Add still raise the collection's own change events either way.
                    if (updated)
                        OnPropertyChanged("OutputMapping");
                }
            }
            catch(Exception e)
            {
                LogManager.LogException(e);
            }
            
        }
        /// <summary>
        /// Matches UpdateOutputMapping's signature so that the method can be passed to BeginInvoke.
        /// </summary>
        private delegate void UpdateOutMappingCallBack (Dispatcher dispatcher);
        #endregion

        #region Initialization

        private void InitAuxBusList()
        {
            AuxBusList = new List<EmemSublevelModel>();

            string label;
            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfAuxBusses; i++)
            {
                // The label is the localized word and a 1-based number on two lines, so index 0
                // gives the AuxBus text, a line break, then "1".
                label = String.Format("{0}\r\n{1}",
                                      LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/AuxBus").InnerText,
                                      i + 1);
                // Each slot keeps its 0-based index, the DID of the matching AuxVVK preference,
                // and this model. The loop count comes from the resource model while the lookup
                // uses AuxVVK, so AuxVVK needs at least NumberOfAuxBusses entries.
                AuxBusList.Add(new EmemSublevelModel(i, SystemResources.Frame.EmemPrefs.AuxVVK[i].DID, label, this));
            }
        }

        private void InitImageStoreList()
        {
            ImageStoreList = new List<EmemSublevelModel>();

            string label;
            for (int i = 0; i < SystemResources.Frame.EmemPrefs.StillStoreOutput.Count; i++)
            {
                // Three lines: the two localized words, then the 1-based number.
                label = String.Format("{0}\r\n{1}\r\n{2}",
                                      LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/Image").InnerText,
                                      LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/Store").InnerText,
                                      i + 1);
                ImageStoreList.Add(new EmemSublevelModel(i, SystemResources.Frame.EmemPrefs.StillStoreOutput[i].DID, label, this));
            }
        }

        private void InitExternalDevicesList()
        {
            ExternalDevicesList = new List<EmemSublevelModel>();

            string label;
            for (int i = 0; i < SystemResources.Frame.EmemPrefs.Machine.Count; i++)
            {
                // Unlike the other labels, this one ends with a line break after the number.
                label = String.Format("{0}\r\n{1}\r\n",
                                      LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/ExtDev").InnerText,
                                      i + 1);
                ExternalDevicesList.Add(new EmemSublevelModel(i, SystemResources.Frame.EmemPrefs.Machine[i].DID, label, this));
            }
        }

        private void InitPBusList()
        {
            PBusList = new List<EmemSublevelModel>();

            string label;
            for (int i = 0; i < SystemResources.Frame.EmemPrefs.PBus.Count; i++)
            {
                label = String.Format("{0}\r\n{1}",
                                      LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/PBus").InnerText,
                                      i + 1);
                PBusList.Add(new EmemSublevelModel(i, SystemResources.Frame.EmemPrefs.PBus[i].DID, label, this));
            }
        }

        private void InitGPIOutputList()
        {
            GPIOutputList = new List<EmemSublevelModel>();

            string label;
            for (int i = 0; i < SystemResources.Frame.EmemPrefs.GPIOutput.Count; i++)
            {
                label = String.Format("{0}\r\n{1}",
                                      LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/GPIOut").InnerText,
                                      i + 1);
                GPIOutputList.Add(new EmemSublevelModel(i, SystemResources.Frame.EmemPrefs.GPIOutput[i].DID, label, this));
            }
        }
        #endregion

        #region Slot Update methods

        /// <summary>
        /// Field1 gets the logical aux bus name and Field2 the EMem level. Each is set only when
        /// the slot index is inside its source collection; otherwise the old value stays.
        /// </summary>
        public void UpdateAuxBusList()
        {
            foreach (EmemSublevelModel sublevelModel in AuxBusList)
            {
                if (sublevelModel.Index < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                    sublevelModel.Field1 = SystemResources.Frame.AuxBus.AuxBusesVVK[sublevelModel.Index].BusName.LogAuxBusName.Property as String;
                if (sublevelModel.Index < SystemResources.Frame.EmemPrefs.AuxVVK.Count)
                    sublevelModel.Field2 = SystemResources.Frame.EmemPrefs.AuxVVK[sublevelModel.Index].EMemLevel.Property;
            }
        }

        /// <summary>
        /// Image stores and external devices carry only an EMem level, which goes into Field1
        /// rather than Field2.
        /// </summary>
        public void UpdateImageStoreList()
        {
            foreach (EmemSublevelModel sublevelModel in ImageStoreList)
            {
                if (sublevelModel.Index < SystemResources.Frame.EmemPrefs.StillStoreOutput.Count)
                    sublevelModel.Field1 = SystemResources.Frame.EmemPrefs.StillStoreOutput[sublevelModel.Index].EMemLevel.Property;
            }
        }

        public void UpdateExternalDevicesList()
        {
            foreach (EmemSublevelModel sublevelModel in ExternalDevicesList)
            {
                if (sublevelModel.Index < SystemResources.Frame.EmemPrefs.Machine.Count)
                    sublevelModel.Field1 = SystemResources.Frame.EmemPrefs.Machine[sublevelModel.Index].EMemLevel.Property;
            }
        }

        /// <summary>
        /// Field1 is the PBus device name, found through PBus2Devices and then PBus2DeviceConfigs.
        /// The name starts empty for each slot, so a failed step clears Field1 instead of keeping
        /// an earlier name.
        /// </summary>
        public void UpdatePBusList()
        {
            foreach (EmemSublevelModel sublevelModel in PBusList)
            {
                string deviceName = string.Empty;
                if (sublevelModel.Index < SystemResources.Frame.PBus2Devices.Count)
                {
                    IProperty pbusInfo = SystemResources.Frame.PBus2Devices[sublevelModel.Index].PBus2ConfigInfoDID;
                    if (pbusInfo.Property != null)
                    {
                        // A config DID of zero is treated as no device assigned, leaving the name
                        // empty.
                        if (Convert.ToInt32(pbusInfo.Property) != 0)
                        {
                            // The helper's result is reduced by one before it indexes
                            // PBus2DeviceConfigs, and only the upper bound is checked here.
                            int pbusConfigIndex = PageHelper.GetPbusIndexFromPbusDeviceConfig(Convert.ToInt32(pbusInfo.Property)) - 1;
                            if (pbusConfigIndex < SystemResources.Frame.PBus2DeviceConfigs.Count)
                            {
                                IProperty pbusName = SystemResources.Frame.PBus2DeviceConfigs[pbusConfigIndex].DeviceName;
                                if (pbusName.Property != null)
                                {
                                    // The as cast yields null when the property holds something
                                    // other than a string.
                                    deviceName = pbusName.Property as String;
                                }
                            }
                        }
                    }
                }
                sublevelModel.Field1 = deviceName;
                if (sublevelModel.Index < SystemResources.Frame.EmemPrefs.PBus.Count)
                    sublevelModel.Field2 = SystemResources.Frame.EmemPrefs.PBus[sublevelModel.Index].EMemLevel.Property;
            }
        }

        /// <summary>
        /// Field1 is the GPI output trigger name and Field2 the EMem level, each checked against
        /// its bounds in the same way as the aux bus refresh.
        /// </summary>
        public void UpdateGPIOutputList()
        {
            foreach (EmemSublevelModel sublevelModel in GPIOutputList)
            {
                if (sublevelModel.Index < SystemResources.Frame.GPIOutSysConfigs.Count)
                    sublevelModel.Field1 = SystemResources.Frame.GPIOutSysConfigs[sublevelModel.Index].TriggerName.Property;
                if (sublevelModel.Index < SystemResources.Frame.EmemPrefs.GPIOutput.Count)
                    sublevelModel.Field2 = SystemResources.Frame.EmemPrefs.GPIOutput[sublevelModel.Index].EMemLevel.Property;
            }
        }
        #endregion
    }


    #region Global Class

    /// <summary>
    /// Global class to update ui of the page with the updates received
    /// from the PB and PD messages.
    /// </summary>
    public class SPEmemPrefsUIUpdateMessageFactory
    {
        /// <summary>
        /// Each factory method only sets the target control on a new message of the matching type.
        /// </summary>
        public UIUpdateMessage CreateAuxBusUIMessage(UserSetups_SPEmemPrefs control)
        {
            return new UpdateAuxBusUIMessage { TargetControl = control };
        }

        public UIUpdateMessage CreateImageStoreUIMessage(UserSetups_SPEmemPrefs control)
        {
            return new UpdateImageStoreUIMessage { TargetControl = control };
        }

        public UIUpdateMessage CreateExternalDevicesUIMessage(UserSetups_SPEmemPrefs control)
        {
            return new UpdateExternalDevicesUIMessage { TargetControl = control };
        }

        public UIUpdateMessage CreatePBusUIMessage(UserSetups_SPEmemPrefs control)
        {
            return new UpdatePBusUIMessage { TargetControl = control };
        }

        public UIUpdateMessage CreateGPIOutputUIMessage(UserSetups_SPEmemPrefs control)
        {
            return new UpdateGPIOutputUIMessage { TargetControl = control };
        }

    }

    public class UpdateAuxBusUIMessage : UIUpdateMessage<UserSetups_SPEmemPrefs>
    {
        /// <summary>
        /// TargetControl is not used here. The refresh goes to the single shared model's aux bus
        /// slots, which serve every control.
        /// </summary>
        public override void UpdateUI()
        {
            EMEMPrefModel.Instance.UpdateAuxBusList();
        }
    }
    public class UpdateImageStoreUIMessage : UIUpdateMessage<UserSetups_SPEmemPrefs>
    {
        public override void UpdateUI()
        {
            EMEMPrefModel.Instance.UpdateImageStoreList();
        }
    }
    public class UpdatePBusUIMessage : UIUpdateMessage<UserSetups_SPEmemPrefs>
    {
        public override void UpdateUI()
        {
            EMEMPrefModel.Instance.UpdatePBusList();
        }
    }
    #endregion
}
