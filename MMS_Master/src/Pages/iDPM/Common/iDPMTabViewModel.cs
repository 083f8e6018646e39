using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using Devices.CplParameters;
using MMS_Master.Pages.Shared;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// Base for an iDPM tab (keyers, backgrounds, resizers): one MEBusModel per ME, a selection
    /// manager, and refreshes queued through UIUpdater instead of run inside device callbacks.
    /// </summary>
    public abstract class iDPMTabViewModel : DPMTabViewModel
    {
        public UIUpdateMessageFactory uiUpdateMessageFactory;
        public SelectionManager selectionManager;
        public iDPMCommonModel commonModel;

        /// <summary>
        /// Item order per ME: keyers or backgrounds first, the primary and secondary partitions
        /// last.
        /// </summary>
        public abstract ObservableCollection<MEBusModel> MEBusList { get; }

        private bool isEnchilada;
        public bool IsEnchilada
        {
            get { return isEnchilada; }
            set
            {
                if (isEnchilada != value)
                {
                    isEnchilada = value;
                    OnPropertyChanged("IsEnchilada");
                }
            }
        }

        private bool isPartitionShown;
        public bool IsPartitionShown
        {
            get { return isPartitionShown; }
            set
            {
                if (isPartitionShown != value)
                {
                    isPartitionShown = value;
                    OnPropertyChanged("IsPartitionShown");
                }
                // Reapplied even when unchanged, so setting it again re-syncs the partition items.
                SetPartitionVisibility(isPartitionShown ? Visibility.Visible : Visibility.Collapsed);
            }
        }

        public virtual void AssignItem(iDPMMECommonModel item)
        {
            this.selectionManager.SelectModel(item);
        }

        /// <summary>
        /// The partitions are the last two items of each ME.
        /// </summary>
        public override void SetPartitionVisibility(Visibility visiblity)
        {
            if (MEBusList == null)
            {
                return;
            }
            foreach (MEBusModel bus in MEBusList)
            {
                if (bus.Items != null && bus.Items.Count >= 2)
                {
                    bus.Items[bus.Items.Count - 2].IsVisible = visiblity;
                    bus.Items[bus.Items.Count - 1].IsVisible = visiblity;
                }
            }
        }

        public virtual void UpdateSystemModel(bool isEnchilada)
        {
        }

        /// <summary>
        /// Applies the system model the main window found.
        /// </summary>
        public void UpdateSystemModel()
        {
            UpdateSystemModel(MMS_Window_Model.GetInstance().IsEnchilada);
        }

        public virtual void SelectGlobalDelegation(int meIndex, int busIndex, METype meType = default(METype))
        {
        }

        /// <summary>
        /// An ME can be used when it is enabled. The same index selects Frame.ME and MEBusList.
        /// </summary>
        public virtual void UpdateMEProperty(int index)
        {
            DeviceProperty enabled = SystemResources.Frame.ME[index].IsEnabled as DeviceProperty;
            MEBusList[index].IsEnabled = (enabled.Property != null) && Convert.ToBoolean(enabled.Property);
        }

        public virtual void UpdateSoftwareOption()
        {
        }

        /// <summary>
        /// Refreshes every item. On the first refresh after Initialize, the first activated item
        /// is selected.
        /// </summary>
        public virtual void UpdateItemProperty()
        {
            iDPMMECommonModel first = null;
            foreach (MEBusModel bus in MEBusList)
            {
                foreach (iDPMMECommonModel item in bus.Items)
                {
                    item.Update();
                    if (first == null && item.IsActivated)
                    {
                        first = item;
                    }
                }
            }

            if (this.isInitial)
            {
                this.isInitial = false;
                if (first != null)
                {
                    this.AssignItem(first);
                }
            }
        }

        /// <summary>
        /// The sender is the IsEnabled or MEAvatar property of an ME; that ME is refreshed.
        /// </summary>
        protected void OnMEEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
            {
                if (sender == SystemResources.Frame.ME[i].IsEnabled || sender == SystemResources.Frame.ME[i].MEAvatar)
                {
                    UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateUpdateMEMessage(this, i));
                }
            }
        }

        /// <summary>
        /// Accepts null arguments: a mode change refreshes every item.
        /// </summary>
        protected void OnMEModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateItemPropertyMessage);
        }

        /// <summary>
        /// Sender and args are ignored; the same cached message is queued on every change.
        /// </summary>
        protected void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateItemPropertyMessage);
        }

        protected void SubscribeToSoftwareOptionsList()
        {
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady += OnSoftwareOptionsListReady;
            // A list that was ready before subscribing is read at once.
            OnSoftwareOptionsListReady(null, null);
        }

        protected void UnsubscribeToSoftwareOptionsList()
        {
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady -= OnSoftwareOptionsListReady;
        }

        private void OnSoftwareOptionsListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateSoftwareOptionMessage);
        }

        /// <summary>
        /// The item and software-option messages are built once per view model and reused.
        /// </summary>
        public class UIUpdateMessageFactory
        {
            public UpdateItemPropertyMessage UpdateItemPropertyMessage { get; private set; }

            public UpdateSoftwareOptionMessage UpdateSoftwareOptionMessage { get; private set; }

            public UIUpdateMessageFactory(iDPMTabViewModel viewModel)
            {
                this.UpdateItemPropertyMessage = new UpdateItemPropertyMessage() { Model = viewModel };
                this.UpdateSoftwareOptionMessage = new UpdateSoftwareOptionMessage() { Model = viewModel };
            }

            public UIUpdateMessage CreateUpdateMEMessage(iDPMTabViewModel viewModel, int meIndex)
            {
                return new UpdateMEMessage() { Model = viewModel, MEIndex = meIndex };
            }
        }

        public class UpdateItemPropertyMessage : UIModelUpdateMessage<iDPMTabViewModel>
        {
            public override void UpdateUI()
            {
                this.Model.UpdateItemProperty();
            }
        }

        public class UpdateSoftwareOptionMessage : UIModelUpdateMessage<iDPMTabViewModel>
        {
            public override void UpdateUI()
            {
                this.Model.UpdateSoftwareOption();
            }
        }

        public class UpdateMEMessage : UIModelUpdateMessage<iDPMTabViewModel>
        {
            public int MEIndex { get; set; }

            /// <summary>
            /// One pending message per ME.
            /// </summary>
            public override int GetHashCode()
            {
                return base.GetHashCode() ^ (this.MEIndex + 1) * 397;
            }

            public override void UpdateUI()
            {
                this.Model.UpdateMEProperty(this.MEIndex);
            }
        }
    }
}
