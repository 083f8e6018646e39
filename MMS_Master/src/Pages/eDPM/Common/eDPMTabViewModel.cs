/*
 * Shared base for the eDPM tab lists. Subclasses supply ItemList, laid out as bus entries followed
 * by two partition entries, while this class handles enablement, refresh, partition visibility and
 * master selection. Device change handlers never touch the items directly; they enqueue one of two
 * prebuilt messages on UIUpdater, and the queued message later calls UpdateItemProperty or
 * UpdateEDPMProperty. SelectGlobalDelegation reads the master from Delegation_Model into the
 * selection manager and SetGlobalMasterKey writes it back, so together they carry the master
 * across subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

using MMS_Master.Pages.Shared;

using UIShared.UIUpdate;
using UIShared.ViewModel;
using SwitcherMenuShared.Threading;
using Devices;
using SharedEnums;

namespace MMS_Master.Pages.eDPM.Common
{
    public abstract class eDPMTabViewModel : DPMTabViewModel
    {
        private string title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/eDPM").InnerText;

        public string Title
        {
            get { return title; }
        }

        private bool isPartitionShown;
        public bool IsPartitionShown
        {
            get { return isPartitionShown; }
            set
            {
                if (this.isPartitionShown != value)
                {
                    this.isPartitionShown = value;
                    this.OnPropertyChanged("IsPartitionShown");
                }
				// Runs even when the value is unchanged, so assigning the current value applies
				// visibility to the partition entries again.
				SetPartitionVisibility(isPartitionShown ? Visibility.Visible : Visibility.Collapsed);
            }
		}

		private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    this.OnPropertyChanged("IsEnabled");
                }
            }
        }

        public abstract List<eDPMBusCommonModel> ItemList { get; }

        /// <summary>
        /// Public fields set by each subclass constructor before Initialize; items subscribe to
        /// selectionManager while they are constructed, so it has to exist first.
        /// </summary>
        public eDPMTabViewModel.UIUpdateMessageFactory uiUpdateMessageFactory;
        public SelectionManager selectionManager;
        public eDPMCommonModel commonModel;

        public virtual void AssignItem(eDPMBusCommonModel item)
        {
            this.selectionManager.SelectModel(item);
        }

        public override void SetPartitionVisibility(Visibility visiblity)
        {
            // Partitions sit right after the bus entries, so their indices are NumberOfMEKeyer and
            // the one after it.
            ItemList[SystemResources.Frame.ResourceModel.NumberOfMEKeyer].IsVisible = visiblity;
            ItemList[SystemResources.Frame.ResourceModel.NumberOfMEKeyer + 1].IsVisible = visiblity;
        }

        public virtual void UpdateItemProperty()
        {
            foreach (eDPMBusCommonModel model in this.ItemList)
            {
                model.Update();
            }

            // Only the first refresh after Initialize auto-selects item 0, and only if it is
            // activated; later refreshes leave the selection alone.
            if (this.isInitial)
            {
                this.isInitial = false;

                if (this.ItemList[0].IsActivated)
                {
                    this.AssignItem(this.ItemList[0]);
                }
            }
        }

        public void UpdateEDPMProperty()
        {
            // The tab is enabled only when the flag has a value that converts to true; a missing
            // value disables it.
            Devices.CplParameters.DeviceProperty edpmEnable = SystemResources.Frame.EDPM[0].IsEnabled as Devices.CplParameters.DeviceProperty;
            if ((edpmEnable.Property != null) && (Convert.ToBoolean(edpmEnable.Property)))
            {
                this.IsEnabled = true;
            }
            else
            {
                this.IsEnabled = false;
            }
        }

        protected void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The same message object, bound to this view model, is queued each time.
            UIUpdater.Instance.MessageQueue.Add(this.uiUpdateMessageFactory.UpdateItemPropertyMessage);
        }

        protected void OnEDPMEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(this.uiUpdateMessageFactory.UpdateEDPMPropertyMessage);
        }

        public virtual void SelectGlobalDelegation()
        {
            int me = 0;
            int bus = 0;
            
            if (Delegation_Model.GetInstance().MasterChannel != null)
            {
                // GetKeyerID decodes the master channel's DID into me and bus, and bus indexes
                // ItemList directly. That item becomes master only if the tab is enabled and the
                // item is activated.
                CPLHelper.GetKeyerID(Delegation_Model.GetInstance().MasterChannel.DID, out me, out bus, true);
                if (this.IsEnabled && this.ItemList[bus].IsActivated)
                {
                    selectionManager.SetMasterKey(this.ItemList[bus]);
                }
                else
                {
                    selectionManager.ClearAll();
                }
            }
            else if (Delegation_Model.GetInstance().MasterEDPMPartition != null)
            {
                CPLHelper.GetPartitionID(Delegation_Model.GetInstance().MasterEDPMPartition.DID, out me, out bus);
                // Partition entries follow the channels, so the partition number is offset by
                // Channel.Count; with 8 channels, partition 1 maps to item 9.
                bus = SystemResources.Frame.EDPM[0].Channel.Count + bus;
                if (this.IsEnabled && this.ItemList[bus].IsActivated)
                {
                    selectionManager.SetMasterKey(this.ItemList[bus]);
                }
                else
                {
                    selectionManager.ClearAll();
                }
            }
            else
            {
                // No master on either side, so the selection is cleared.
                selectionManager.ClearAll();
            }
        }

        public virtual void SetGlobalMasterKey()
        {
            // A null master leaves the delegation unchanged, and METypes other than Keyer and
            // Partition are ignored.
            if (this.selectionManager.MasterKey != null)
            {
                switch (this.selectionManager.MasterKey.METype)
                {
                    case BusType.Keyer:
                        Delegation_Model.GetInstance().MasterChannel = SystemResources.Frame.EDPM[0].Channel[this.selectionManager.MasterKey.BusIndex];
                        break;
                    case BusType.Partition:
                        Delegation_Model.GetInstance().MasterEDPMPartition = SystemResources.Frame.EDPM[0].Partitions[this.selectionManager.MasterKey.BusIndex];
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing by default; area models override it to flag their keyer entries.
        /// </summary>
        public virtual void UpdateExternalSend()
        {

        }

        /// <summary>
        /// Creates both messages once per view model, so enqueueing does not allocate.
        /// </summary>
        public class UIUpdateMessageFactory
        {
            public UpdateItemPropertyMessage UpdateItemPropertyMessage
            {
                get;
                private set;
            }
            public UpdateEDPMEnableMessage UpdateEDPMPropertyMessage
            {
                get;
                private set;
            }

            public UIUpdateMessageFactory(eDPMTabViewModel viewModel)
            {
                this.UpdateItemPropertyMessage = new UpdateItemPropertyMessage() { Model = viewModel };
                this.UpdateEDPMPropertyMessage = new UpdateEDPMEnableMessage() { Model = viewModel };
            }
        }

        public class UpdateItemPropertyMessage : UIModelUpdateMessage<eDPMTabViewModel>
        {
            public override void UpdateUI()
            {
                this.Model.UpdateItemProperty();
            }
        }

        public class UpdateEDPMEnableMessage : UIModelUpdateMessage<eDPMTabViewModel>
        {
            public override void UpdateUI()
            {
                this.Model.UpdateEDPMProperty();
            }
        }
    }
}
