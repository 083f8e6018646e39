/*
 * Keeps the source-hold state shown on the EMEM timeline page: one list per ME whose entries stand
 * for background buses and keyers, plus a flat list of aux buses. The lists are built from
 * SystemResources.Frame and localized labels when the shared instance is created, and rebuilt by
 * UpdateSystemModel. UpdateKeyer, UpdateBkgd and UpdateAuxBus then copy each SourceHold property
 * from the frame into IsChecked and IsEnabled. Those update methods find entries by position, so
 * they depend on the fixed layout UpdateMEList builds: six background entries first, then one
 * entry per keyer.
 */
using System;
using System.Collections.ObjectModel;
using SharedEnums;
using Devices;
using Devices.CplParameters;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using System.Windows;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    public class EMEMSourceHolds_ViewModel : PageModelBase
    {
        /// <summary>
        /// lock guarding creation of the single instance.
        /// </summary>
        private static readonly object syncLock = new object();

        /// <summary>
        /// the single instance of EMEMSourceHolds_ViewModel.
        /// </summary>
        static EMEMSourceHolds_ViewModel _instance;

        /// <summary>
        /// ME list data source.
        /// </summary>
        public ObservableCollection<MEModel> MEListModel { get; private set; }

        /// <summary>
        /// Aux list data source.
        /// </summary>
        public ObservableCollection<SourceHoldModel> AuxListModel { get; private set; }

        public EMEMSourceHolds_ViewModel()
        {
            try
            {
                // Assigning here makes any directly constructed view model the shared Instance
                // too, replacing whatever Instance returned before.
                _instance = this;

                if (MEListModel == null)
                {
                    MEListModel = new ObservableCollection<MEModel>();
                }

                if (AuxListModel == null)
                {
                    AuxListModel = new ObservableCollection<SourceHoldModel>();
                }

                // Builds the ME list before the aux list; both read frame state and localized
                // labels, and any exception from them is logged below, leaving the object with
                // whatever lists were filled so far.
                this.Initialize();
                this.KnobControls = new MMS_Knob_Control[5];
                this.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static EMEMSourceHolds_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    // The lock keeps two threads from both creating a view model on first access;
                    // later calls just return the stored one.
                    return _instance ?? (_instance = new EMEMSourceHolds_ViewModel());
                }
            }
        }

        private void Initialize()
        {
            this.InitializeMEList();
            this.InitializeAuxList();
        }

        private void InitializeMEList()
        {
            this.UpdateMEList();
        }

        private void InitializeAuxList()
        {
            this.UpdateAuxList();
        }

        private void UpdateMEList()
        {
            if (MEListModel != null)
            {
                // Clearing keeps the same collection object, so anything holding it sees the
                // change; every entry is rebuilt and starts unchecked.
                MEListModel.Clear();
            }
            else
            {
                MEListModel = new ObservableCollection<MEModel>();
            }

            int meIndex = 0;
            int keyerIndex = 0;
            String keyerLabel = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Keyer").InnerText;

            for (int meCount = 0; meCount < SystemResources.Frame.ME.Count; meCount++)
            {

                // GetMEID turns the ME's DID into the index stored on the models; that index, not
                // meCount, also selects the ME whose IsEnabled flag is read.
                CPLHelper.GetMEID(SystemResources.Frame.ME[meCount].DID, out meIndex, true);
                MEListModel.Add(new MEModel(meIndex, this));
                bool isMEEnabled = Convert.ToBoolean(SystemResources.Frame.ME[meIndex].IsEnabled.Property);

                MEListModel[meCount].SourceHold = new ObservableCollection<SourceHoldModel>();
                // Positions 0 to 5 hold background entries with bus indices 9 to 14; UpdateBkgd
                // writes to them by position, so this order must match the order of the ME's
                // Bkgds.
                MEListModel[meCount].SourceHold.Add(new SourceHoldModel(meIndex, 9, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Bkgd1").InnerText, this, isMEEnabled));
                MEListModel[meCount].SourceHold.Add(new SourceHoldModel(meIndex, 10, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Bkgd2").InnerText, this, isMEEnabled));
                MEListModel[meCount].SourceHold.Add(new SourceHoldModel(meIndex, 11, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/BkgdC").InnerText, this, isMEEnabled));
                MEListModel[meCount].SourceHold.Add(new SourceHoldModel(meIndex, 12, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/BkgdD").InnerText, this, isMEEnabled));
                // Bkgd3 and Bkgd4 are still added when IsSchooner or IsSlapshot is set, but start
                // Hidden, so keyer entries always begin at position 6.
                MEListModel[meCount].SourceHold.Add(new SourceHoldModel(meIndex, 13, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Bkgd3").InnerText, this, isMEEnabled, (!IsSchooner && !IsSlapshot)));
                MEListModel[meCount].SourceHold.Add(new SourceHoldModel(meIndex, 14, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Bkgd4").InnerText, this, isMEEnabled, (!IsSchooner && !IsSlapshot)));

                for (int keyerCount = 0; keyerCount < SystemResources.Frame.ME[meCount].Keyers.Count; keyerCount++)
                {
                    // Keyer entries use one-based bus indices and labels; with four keyers,
                    // keyerCount 1 lands at position 7 with BusIndex 2 and the label keyerLabel
                    // plus " 2".
                    keyerIndex = keyerCount + 1;
                    MEListModel[meCount].SourceHold.Add(new SourceHoldModel(meIndex, keyerIndex, keyerLabel + " " + keyerIndex.ToString(), this, isMEEnabled));
                }
            }
        }

        private void UpdateAuxList()
        {
            if (AuxListModel != null)
            {
                AuxListModel.Clear();
            }
            else
            {
                AuxListModel = new ObservableCollection<SourceHoldModel>();
            }

            String aux = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Aux").InnerText;

            for (int auxBusIndex = 1; auxBusIndex <= Devices.Frame.Instance.ResourceModel.NumberOfAuxBusses; auxBusIndex++)
            {
                // Labels count from 1 but BusIndex from 0, so the first aux bus is labelled aux
                // plus " 1" with BusIndex 0; every aux entry uses ME index 0 and starts enabled.
                this.AuxListModel.Add(new SourceHoldModel(0, (auxBusIndex - 1), aux + " " + auxBusIndex.ToString(), this, true, true));
            }
        }

        /// <summary>
        /// update keyer status.
        /// </summary>
        public void UpdateKeyer()
        {
            try
            {
                for (int meCount = 0; meCount < SystemResources.Frame.ME.Count; meCount++)
                {
                    bool isMEEnabled = Convert.ToBoolean(SystemResources.Frame.ME[meCount].IsEnabled.Property);

                    for (int keyCount = 0; keyCount < SystemResources.Frame.ME[meCount].Keyers.Count; keyCount++)
                    {
                        bool isKeyerEnabled = true;
                        if (keyCount < SystemResources.Frame.ME[meCount].Keyers.Count && SystemResources.Frame.ME[meCount].Keyers[keyCount].KeyerAvatar.Property != null)
                        {
                            // A keyer counts as enabled unless its KeyerAvatar converts to -1; a
                            // null avatar leaves it enabled.
                            isKeyerEnabled = !(Convert.ToInt16(SystemResources.Frame.ME[meCount].Keyers[keyCount].KeyerAvatar.Property) == -1);
                        }
                        if (SystemResources.Frame.ME[meCount].Keyers[keyCount].SourceHold.Property != null)
                        {
                            bool isChecked = Convert.ToBoolean(SystemResources.Frame.ME[meCount].Keyers[keyCount].SourceHold.Property);
                            // Keyer keyCount lives at position keyCount + 6, after the six
                            // background entries; if the frame now reports more MEs or keyers than
                            // the lists were built with, the index throws and the catch logs it,
                            // skipping the remaining updates.
                            if (MEListModel[meCount].SourceHold[keyCount + (6)].IsChecked != isChecked)
                            {
                                this.MEListModel[meCount].SourceHold[keyCount + (6)].IsChecked = isChecked;
                            }
                            // Enabled state is only refreshed when SourceHold has a value, and
                            // requires both the ME and the keyer to be enabled.
                            MEListModel[meCount].SourceHold[keyCount + (6)].IsEnabled = isMEEnabled & isKeyerEnabled;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// update background status.
        /// </summary>
        public void UpdateBkgd()
        {
            try
            {
                for (int meCount = 0; meCount < SystemResources.Frame.ME.Count; meCount++)
                {
                    bool isMEEnabled = Convert.ToBoolean(SystemResources.Frame.ME[meCount].IsEnabled.Property);

                    for (int bkgdCount = 0; bkgdCount < SystemResources.Frame.ME[meCount].Bkgds.Count; bkgdCount++)
                    {
                        if (SystemResources.Frame.ME[meCount].Bkgds[bkgdCount].SourceHold.Property != null)
                        {
                            bool isChecked = Convert.ToBoolean(SystemResources.Frame.ME[meCount].Bkgds[bkgdCount].SourceHold.Property);
                            // Background entries are matched by position bkgdCount, so the first
                            // Bkgd updates the Bkgd1 entry, and so on.
                            if (MEListModel[meCount].SourceHold[bkgdCount].IsChecked != isChecked)
                            {
                                MEListModel[meCount].SourceHold[bkgdCount].IsChecked = isChecked;
                            }
                            MEListModel[meCount].SourceHold[bkgdCount].IsEnabled = isMEEnabled;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Update AuxBus
        /// </summary>
        /// <param name="index"></param>
        public void UpdateAuxBus(int index)
        {
            try
            {
                for (int auxCount = 0; auxCount < SystemResources.Frame.AuxVVKs.Length; auxCount++)
                {
                    // AuxListModel is indexed by position in AuxVVKs; entries with a null
                    // SourceHold keep their last checked state.
                    if (SystemResources.Frame.AuxVVKs[auxCount].SourceHold.Property != null)
                    {
                        AuxListModel[auxCount].IsChecked = Convert.ToBoolean(SystemResources.Frame.AuxVVKs[auxCount].SourceHold.Property);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            // Rebuilding drops every IsChecked value, so the update methods have to run again to
            // show the frame's source-hold state.
            UpdateMEList();
            UpdateAuxList();
        }
    }
}
