/*
 * Builds and maintains the per-ME list of background resizer items shown on an iDPM tab, and keeps
 * each ME's enabled flag in step with device properties and a software license option. The
 * constructor sets up the shared helpers and calls Initialize, which creates one MEBusModel per
 * frame ME holding eight items in a fixed order. Subscribe and Unsubscribe attach and detach the
 * device-property handlers, on Enchilada systems only, and Unsubscribe also resets background and
 * ME state. UpdateSoftwareOption refreshes the license flag and then runs UpdateMEProperty for
 * every ME, which is where each ME's enabled flag is decided.
 */
using System;
using System.ComponentModel;
using System.Linq;
using MMS_Master.Localization;
using System.Collections.ObjectModel;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using Devices.CplParameters;
using Devices;
using SoftwareOptItem = Devices.ListSoftwareOpt.SoftwareOptItem;
using LogNut;
using MMS_Master.Pages.Shared;

namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// Model for Backgrounds. 
    /// </summary>
    public class ResizerBackgroundAreaModel : iDPMTabViewModel
    {        
        /// <summary>
        /// Lazily created shared instance; Instance builds it on first read and returns the same
        /// object afterwards.
        /// </summary>
        private static ResizerBackgroundAreaModel instance = null;
        /// <summary>
        /// Set only by UpdateSoftwareOption; while false, UpdateMEProperty disables every ME
        /// whatever the device state, so all MEs start disabled until the software option list
        /// reports the resizer option.
        /// </summary>
        private bool is2DPMLicensed = false;

        public static ResizerBackgroundAreaModel Instance
        {
            get
            {
                if (instance == null) { instance = new ResizerBackgroundAreaModel(); }
                return instance;
            }
        }

        /// <summary>
        /// Tab title, read from the localization table when the object is built; the Name setter
        /// raises PropertyChanged only when the text actually changes.
        /// </summary>
        private string name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/BackgroundResizers").InnerText;

        /// <summary>
        /// One entry per frame ME, in the same order as SystemResources.Frame.ME, so one ME index
        /// selects both the device ME and its bus model; Initialize replaces the whole collection
        /// each time it runs.
        /// </summary>
        private ObservableCollection<MEBusModel> meBusList;

        public override ObservableCollection<MEBusModel> MEBusList
        {
            get { return meBusList; }
        }

        public override string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Content Type - Background
        /// </summary>
        public override DPMContent ContentType
        {
            get
            {
                return DPMContent.ResizerBackground;
            }
        }

        #region Constructor, Initialize

        /// <summary>
        /// The factory and selection manager set here are later used by Subscribe, for queued UI
        /// messages, and by SelectGlobalDelegation.
        /// </summary>
        public ResizerBackgroundAreaModel()
        {
            uiUpdateMessageFactory = new UIUpdateMessageFactory(this);
            commonModel = iDPMCommonModel.Instance;
            selectionManager = new SelectionManager(this);
            Initialize();
        }

        /// <summary>
        /// Initialize object with default setting, add to MEBusList
        /// </summary>
        public void Initialize()
        {
            isInitial = true;
            // A new collection rather than a cleared one, so a repeated Initialize discards the
            // earlier items.
            meBusList = new ObservableCollection<MEBusModel>();

            int meID = 0;

            for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
            {
                // GetMEID turns the ME's DID into the ID handed to every item built for this ME;
                // meID is only the out target.
                CPLHelper.GetMEID(SystemResources.Frame.ME[i].DID, out meID);

                meBusList.Add(new MEBusModel(meID, this));
                meBusList[i].Items = new ObservableCollection<iDPMMECommonModel>();

                // Positions 0 to 3 hold bus indexes 0 to 3; the fourth argument is 0 for the first
                // two backgrounds and 1 for the C and D backgrounds.
                meBusList[i].Items.Add(new iDPMBackgroundResizerModel(meID, 0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Bkgd1").InnerText, 0, this));
                meBusList[i].Items.Add(new iDPMBackgroundResizerModel(meID, 1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Bkgd2").InnerText, 0, this));
                meBusList[i].Items.Add(new iDPMBackgroundResizerModel(meID, 2, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/BkgdC").InnerText, 1, this));
                meBusList[i].Items.Add(new iDPMBackgroundResizerModel(meID, 3, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/BkgdD").InnerText, 1, this));

                // Two unlabeled items using bus index 0 fill positions 4 and 5, so the primary and
                // secondary partition items land at positions 6 and 7; SelectGlobalDelegation
                // addresses items by position, so this order matters.
                meBusList[i].Items.Add(new iDPMBackgroundResizerModel(meID, 0, string.Empty, 0, this));
                meBusList[i].Items.Add(new iDPMBackgroundResizerModel(meID, 0, string.Empty, 0, this));
                meBusList[i].Items.Add(new iDPMBkgdPartitionResizerModel(meID, 0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/PriGlb").InnerText, this));
                meBusList[i].Items.Add(new iDPMBkgdPartitionResizerModel(meID, 1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/SecGlb").InnerText, this));
            }
        }

        /// <summary>
        /// Subscirbe to state which implicate it's ready. 
        /// </summary>
        public override void Subscribe()
        {
            // On non-Enchilada systems nothing is attached, and Unsubscribe applies the same test
            // so the two stay paired.
            if (MMS_Window_Model.GetInstance().IsEnchilada)
            {
                for (int meIndex = 0; meIndex < SystemResources.Frame.ME.Count; meIndex++)
                {
                    DeviceProperty meProp = SystemResources.Frame.ME[meIndex].IsEnabled as DeviceProperty;
                    meProp.PropertyChanged += OnMEEnabledPropertyChanged;

                    // An ME refresh is queued only when the enabled property already holds a
                    // value; otherwise nothing is queued here.
                    if (meProp.Property != null)
                    {
                        UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateMEMessage(this, meIndex);
                        UIUpdater.Instance.MessageQueue.Add(msg);
                    }

                    (SystemResources.Frame.ME[meIndex].Mode as INotifyPropertyChanged).PropertyChanged +=
                        OnMEModePropertyChanged;

                    // Runs the mode handler once with null arguments so the current mode is
                    // applied without waiting for a change event.
                    OnMEModePropertyChanged(null, null);

                    for (int busIndex = 0; busIndex < SystemResources.Frame.ME[meIndex].Bkgds.Count; busIndex++)
                    {
                        // Backgrounds without a Resizer are skipped; for the rest, crop-on,
                        // resizer-on and global-enable changes all route to OnItemPropertyChanged.
                        if (SystemResources.Frame.ME[meIndex].Bkgds[busIndex].Resizer != null)
                        {
                            DeviceProperty cropOn = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].Resizer.Crop.ResizerCropOn as DeviceProperty;
                            cropOn.PropertyChanged += OnItemPropertyChanged;

                            DeviceProperty fullRoster = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].Resizer.ResizerOn as DeviceProperty;
                            fullRoster.PropertyChanged += OnItemPropertyChanged;

                            DeviceProperty internalGlobal = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].Resizer.GlobalEnable as DeviceProperty;
                            internalGlobal.PropertyChanged += OnItemPropertyChanged;
                        }
                    }

                    // Avatar changes share the enabled handler, since UpdateMEProperty reads both
                    // the enabled flag and the avatar value.
                    DeviceProperty meAvatarProp = SystemResources.Frame.ME[meIndex].MEAvatar as DeviceProperty;
                    meAvatarProp.PropertyChanged += OnMEEnabledPropertyChanged;

                    DeviceProperty dpmMode = SystemResources.Frame.ME[meIndex].Mode as DeviceProperty;
                    // Mode is attached twice, above through INotifyPropertyChanged to the mode
                    // handler and here to the item handler, so one mode change reaches both.
                    dpmMode.PropertyChanged += OnItemPropertyChanged;
                }
                // Software option tracking starts only after every ME's handlers are attached.
                SubscribeToSoftwareOptionsList();
            }
        }

        /// <summary>
        /// Unsubscirbe 
        /// </summary>
        public override void Unsubscribe()
        {
            if (MMS_Window_Model.GetInstance().IsEnchilada)
            {
                for (int meIndex = 0; meIndex < SystemResources.Frame.ME.Count; meIndex++)
                {
                    DeviceProperty meProp = SystemResources.Frame.ME[meIndex].IsEnabled as DeviceProperty;
                    meProp.PropertyChanged -= OnMEEnabledPropertyChanged;

                    // An ME refresh is still queued after the enabled handler is detached,
                    // whenever the enabled property has a value.
                    if (meProp.Property != null)
                    {
                        UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateMEMessage(this, meIndex);
                        UIUpdater.Instance.MessageQueue.Add(msg);
                    }

                    (SystemResources.Frame.ME[meIndex].Mode as INotifyPropertyChanged).PropertyChanged -=
                        OnMEModePropertyChanged;

                    for (int busIndex = 0; busIndex < SystemResources.Frame.ME[meIndex].Bkgds.Count; busIndex++)
                    {
                        if (SystemResources.Frame.ME[meIndex].Bkgds[busIndex].Resizer != null)
                        {
                            // Each background with a Resizer loses the same three handlers
                            // Subscribe added, and then has its state reset.
                            DeviceProperty cropOn = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].Resizer.Crop.ResizerCropOn as DeviceProperty;
                            cropOn.PropertyChanged -= OnItemPropertyChanged;

                            DeviceProperty resizer = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].Resizer.ResizerOn as DeviceProperty;
                            resizer.PropertyChanged -= OnItemPropertyChanged;

                            DeviceProperty internalGlobal = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].Resizer.GlobalEnable as DeviceProperty;
                            internalGlobal.PropertyChanged -= OnItemPropertyChanged;

                            (SystemResources.Frame.ME[meIndex].Bkgds[busIndex] as Bkgd).State.ResetState();
                        }
                    }

                    DeviceProperty meAvatarProp = SystemResources.Frame.ME[meIndex].MEAvatar as DeviceProperty;
                    meAvatarProp.PropertyChanged -= OnMEEnabledPropertyChanged;

                    DeviceProperty dpmMode = SystemResources.Frame.ME[meIndex].Mode as DeviceProperty;
                    dpmMode.PropertyChanged -= OnItemPropertyChanged;

                    // The ME's own state is reset after all of its backgrounds.
                    SystemResources.Frame.ME[meIndex].State.ResetState();
                }
                
                // Detaching from the software option list comes last, matching the order used by
                // Subscribe.
                UnsubscribeToSoftwareOptionsList();
            }
        }
        #endregion

        #region

        /// <summary>
        /// Update systemModel based on whether it's Enchilada System.
        /// </summary>
        public override void UpdateSystemModel(bool isEnchilada)
        {
            IsEnchilada = isEnchilada;
        }

        /// <summary>
        /// Performs appropriate model updates for ME property changes.
        /// </summary>
        /// <param name="index">The ME index to update.</param>
        public override void UpdateMEProperty(int index)
        {
            DeviceProperty enabled = SystemResources.Frame.ME[index].IsEnabled as DeviceProperty;
            // An ME is enabled only when all of these hold: the resizer option is licensed,
            // IsEnabled has a value that converts to true, and the avatar is kMENei or kME90HW.
            // For example, licensed and enabled with a null avatar leaves avatarProp false, so the
            // ME is disabled.
            if (is2DPMLicensed && enabled.Property != null && System.Convert.ToBoolean(enabled.Property) == true)
            {
                bool avatarProp = false; // if avatarProp doesn't exist, ME should be disabled. 
                if (SystemResources.Frame.ME[index].MEAvatar.Property != null)
                {
                    // The avatar value is read as a 16-bit number and mapped onto eMEincarnation;
                    // a value outside the Int16 range makes Convert throw.
                    int meConfig = System.Convert.ToInt16(SystemResources.Frame.ME[index].MEAvatar.Property);
                    SharedEnums.eMEincarnation enchilada = (SharedEnums.eMEincarnation)Enum.ToObject(typeof(SharedEnums.eMEincarnation), meConfig);
                    if (enchilada == SharedEnums.eMEincarnation.kMENei || enchilada == SharedEnums.eMEincarnation.kME90HW)
                        avatarProp = true;
                    else
                        avatarProp = false;
                }
                
                MEBusList[index].IsEnabled = avatarProp;
            }
            else
            {
                MEBusList[index].IsEnabled = false;
            }
        }

        /// <summary>
        /// Performs software options updates.
        /// </summary>
        public override void UpdateSoftwareOption()
        {
            ObservableCollection<SoftwareOptItem> softwareoptList =
                SystemResources.Frame.ListCollection.SoftwareOptions.ItemList as
                ObservableCollection<SoftwareOptItem>;
            // Requires more than eight entries so index 8 exists; with a null or shorter list the
            // license flag keeps its previous value, which is false before the first successful
            // read.
            if (softwareoptList != null && softwareoptList.Count > 8)
            {
                // Only the exact, case-sensitive string "Yes" counts as licensed.
                if (softwareoptList[8].IsResizerEnabled.Equals("Yes"))
                {
                    is2DPMLicensed = true;
                }
                else
                {
                    is2DPMLicensed = false;
                }
            }            
            // Every ME is re-evaluated even when the flag did not change, so license and device
            // state are combined in one place.
            Enumerable.Range(0, MEBusList.Count).ToList().ForEach(i => UpdateMEProperty(i));
        }

        /// <summary>
        /// Select / Unselect Global Delegation 
        /// </summary>
        public override void SelectGlobalDelegation(int meIndex, int busIndex, METype meType = default(METype))
        {
            // Only ME90 and ME60 types can take the master key; any other type clears the
            // selection.
            if (meType == METype.ME90 || meType == METype.ME60)
            {
                // busIndex is a position in Items, so 6 and 7 address the primary and secondary
                // partition items built by Initialize; the ME must be enabled and the item
                // activated.
                if (MEBusList[meIndex].IsEnabled && MEBusList[meIndex].Items[busIndex].IsActivated)
                {
                    selectionManager.SetMasterKey(MEBusList[meIndex].Items[busIndex]);
                }
                else
                {
                    selectionManager.ClearAll();
                }
            }
            else
                selectionManager.ClearAll();
        }
        #endregion
    }
}
