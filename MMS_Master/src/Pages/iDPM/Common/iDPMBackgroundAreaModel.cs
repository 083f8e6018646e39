/*
 * Builds and maintains the per-ME list of iDPM background items for a tab, using the same
 * eight-item layout as ResizerBackgroundAreaModel but bound to each background's DPM rather than
 * its Resizer. The constructor sets up the shared helpers and calls Initialize, which creates one
 * MEBusModel per frame ME with the items in a fixed order. Subscribe and Unsubscribe attach and
 * detach device-property handlers on Enchilada systems only, and Unsubscribe also resets
 * background and ME state. This class adds no software option or license check of its own.
 */
using System;
using System.ComponentModel;
using MMS_Master.Localization;
using System.Collections.ObjectModel;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.Pages.Shared;

namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// Model for Backgrounds. 
    /// </summary>
    public class iDPMBackgroundAreaModel : iDPMTabViewModel
    {
        /// <summary>
        /// Lazily created shared instance; Instance builds it on first read and returns the same
        /// object afterwards.
        /// </summary>
        private static iDPMBackgroundAreaModel instance = null;

        public static iDPMBackgroundAreaModel Instance
        {
            get
            {
                if (instance == null) { instance = new iDPMBackgroundAreaModel(); }
                return instance;
            }
        }

        /// <summary>
        /// Tab title read from localization at construction; the Name setter raises PropertyChanged
        /// only on a real change.
        /// </summary>
        private string name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/IDPMBackground").InnerText;

        /// <summary>
        /// One MEBusModel per frame ME, in SystemResources.Frame.ME order, so one ME index
        /// addresses both; Initialize rebuilds it.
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
                return DPMContent.IDPMBackground;
            }
        }

        #region Constructor, Initialize

        /// <summary>
        /// The factory and selection manager set here are later used by Subscribe and
        /// SelectGlobalDelegation.
        /// </summary>
        public iDPMBackgroundAreaModel()
        {
            uiUpdateMessageFactory = new UIUpdateMessageFactory(this);
            commonModel = iDPMCommonModel.Instance;
            selectionManager = new SelectionManager(this);
            Initialize();
        }

        /// <summary>
        /// Initialize object with defautl setting, add to MEBusList
        /// </summary>
        public void Initialize()
        {
            isInitial = true;
            // A new collection each call, so a repeated Initialize discards the earlier items.
            meBusList = new ObservableCollection<MEBusModel>();

            int meID = 0;

            for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
            {
                // GetMEID derives the ID handed to each item from the ME's DID.
                CPLHelper.GetMEID(SystemResources.Frame.ME[i].DID, out meID);

                meBusList.Add(new MEBusModel(meID, this));
                meBusList[i].Items = new ObservableCollection<iDPMMECommonModel>();

                // Positions 0 to 3 hold the four backgrounds with bus indexes 0 to 3; the fourth
                // argument is 0 for the first two and 1 for C and D.
                meBusList[i].Items.Add(new iDPMBackgroundModel(meID, 0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Bkgd1").InnerText, 0, this));
                meBusList[i].Items.Add(new iDPMBackgroundModel(meID, 1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Bkgd2").InnerText, 0, this));
                meBusList[i].Items.Add(new iDPMBackgroundModel(meID, 2, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/BkgdC").InnerText, 1, this));
                meBusList[i].Items.Add(new iDPMBackgroundModel(meID, 3, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/BkgdD").InnerText, 1, this));

                // Two unlabeled items at positions 4 and 5 keep the partition items at positions 6
                // and 7, which SelectGlobalDelegation reaches by position.
                meBusList[i].Items.Add(new iDPMBackgroundModel(meID, 0, string.Empty, 0, this));
                meBusList[i].Items.Add(new iDPMBackgroundModel(meID, 0, string.Empty, 0, this));
                meBusList[i].Items.Add(new iDPMBkgdPartitionModel(meID, 0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/PriGlb").InnerText, this));
                meBusList[i].Items.Add(new iDPMBkgdPartitionModel(meID, 1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/SecGlb").InnerText, this));
            }
        }

        /// <summary>
        /// Subscirbe to state which implicate it's ready. 
        /// </summary>
        public override void Subscribe()
        {
            // Nothing is attached on non-Enchilada systems; Unsubscribe uses the same test so
            // attach and detach stay paired.
            if (MMS_Window_Model.GetInstance().IsEnchilada)
            {
                for (int meIndex = 0; meIndex < SystemResources.Frame.ME.Count; meIndex++)
                {
                    DeviceProperty meProp = SystemResources.Frame.ME[meIndex].IsEnabled as DeviceProperty;
                    meProp.PropertyChanged += OnMEEnabledPropertyChanged;

                    // An ME refresh is queued only when the enabled property already has a value.
                    if (meProp.Property != null)
                    {
                        UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateMEMessage(this, meIndex);
                        UIUpdater.Instance.MessageQueue.Add(msg);
                    }

                    (SystemResources.Frame.ME[meIndex].Mode as INotifyPropertyChanged).PropertyChanged +=
                        OnMEModePropertyChanged;

                    // Calls the mode handler once with nulls so the current mode applies
                    // immediately instead of on the next change.
                    OnMEModePropertyChanged(null, null);

                    for (int busIndex = 0; busIndex < SystemResources.Frame.ME[meIndex].Bkgds.Count; busIndex++)
                    {
                        // Only backgrounds with a DPM are watched; crop enable, full roster,
                        // internal enable and global assign all feed OnItemPropertyChanged.
                        if (SystemResources.Frame.ME[meIndex].Bkgds[busIndex].DPM != null)
                        {
                            DeviceProperty cropOn = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].DPM.Crop.Enable as DeviceProperty;
                            cropOn.PropertyChanged += OnItemPropertyChanged;

                            DeviceProperty fullRoster = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].DPM.EnableFullRoster as DeviceProperty;
                            fullRoster.PropertyChanged += OnItemPropertyChanged;

                            DeviceProperty internalGlobal = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].DPM.EnableInternal as DeviceProperty;
                            internalGlobal.PropertyChanged += OnItemPropertyChanged;


                            DeviceProperty externalGlobal = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].DPM.EnableGlobalAssign as DeviceProperty;
                            externalGlobal.PropertyChanged += OnItemPropertyChanged;
                        }
                    }

                    // Avatar changes go to the same handler as the enabled flag.
                    DeviceProperty meAvatarProp = SystemResources.Frame.ME[meIndex].MEAvatar as DeviceProperty;
                    meAvatarProp.PropertyChanged += OnMEEnabledPropertyChanged;

                    // Mode also feeds the item handler, in addition to the mode handler above, so
                    // one mode change reaches both.
                    DeviceProperty dpmMode = SystemResources.Frame.ME[meIndex].Mode as DeviceProperty;
                    dpmMode.PropertyChanged += OnItemPropertyChanged;
                }                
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
                    // Unlike Subscribe, no ME refresh is queued here while detaching.
                    meProp.PropertyChanged -= OnMEEnabledPropertyChanged;

                    (SystemResources.Frame.ME[meIndex].Mode as INotifyPropertyChanged).PropertyChanged -=
                        OnMEModePropertyChanged;

                    for (int busIndex = 0; busIndex < SystemResources.Frame.ME[meIndex].Bkgds.Count; busIndex++)
                    {
                        // Each background with a DPM loses the four handlers Subscribe added, and
                        // then has its state reset.
                        if (SystemResources.Frame.ME[meIndex].Bkgds[busIndex].DPM != null)
                        {
                            DeviceProperty cropOn = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].DPM.Crop.Enable as DeviceProperty;
                            cropOn.PropertyChanged -= OnItemPropertyChanged;

                            DeviceProperty fullRoster = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].DPM.EnableFullRoster as DeviceProperty;
                            fullRoster.PropertyChanged -= OnItemPropertyChanged;

                            DeviceProperty internalGlobal = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].DPM.EnableInternal as DeviceProperty;
                            internalGlobal.PropertyChanged -= OnItemPropertyChanged;

                            DeviceProperty externalGlobal = SystemResources.Frame.ME[meIndex].Bkgds[busIndex].DPM.EnableGlobalAssign as DeviceProperty;
                            externalGlobal.PropertyChanged -= OnItemPropertyChanged;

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
        /// Select / Unselect Global Delegation 
        /// </summary>
        public override void SelectGlobalDelegation(int meIndex, int busIndex, METype meType = default(METype))
        {
            // Only ME90 and ME60 types can take the master key; any other type clears the
            // selection.
            if (meType == METype.ME90 || meType == METype.ME60)
            {
                // The ME must be enabled and the item activated; busIndex is a position in Items,
                // so 6 and 7 reach the partition items.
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
