/*
 * Shows paired logical and physical image store resources for assignment. The constructor creates
 * one logical and one physical entry per image store pair. It then subscribes to the ready events
 * of the image store channel list, the machine control logical device list and the image store
 * board state list. Each handler only adds a prebuilt message to UIUpdater's queue, and that
 * message later calls the matching Update method, so the refresh runs when the queue processes it
 * rather than inside the event. The update methods read the shared lists under each list's
 * DataLock and copy values into the entries.
 */
using System.Collections.Generic;
using System.Linq;
using Devices;
using Devices.CplParameters;
using Devices.ResourceAcquisition;
using LogNut;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class ImageStoreViewModel : ResourceAssignmentViewModel<ImageStoreLogicalResourceViewModel, ImageStorePhysicalResourceViewModel>
    {
        /// <summary>
        /// Created once in the constructor, so the same message objects are queued again on every
        /// event.
        /// </summary>
        private UIUpdateMessageFactory uiUpdateMessageFactory;

        /// <summary>
        /// Read from the window model singleton on every get, and this class raises no change
        /// notification for it.
        /// </summary>
        public bool IsExtraOn
        {
            get { return MMS_Window_Model.GetInstance().IsExtrasOn; }
        }

        /// <summary>
        /// Yields lazily over the live collection, so each enumeration by a binding sees the
        /// current entries.
        /// </summary>
        public IEnumerable<ImageStoreLogicalResourceViewModel> LogicalList
        {
            get
            {
                foreach (var item in LogicalResources)
                    yield return item;
            }
        }

        public IEnumerable<ImageStorePhysicalResourceViewModel> PhysicalList
        {
            get
            {
                foreach (var item in PhysicalResources)
                    yield return item;
            }
        }

        public ImageStoreViewModel()
        {
            InitializeViewModel();
			// Must be set before the subscriptions and the direct call below, because every
			// handler reads it.
			uiUpdateMessageFactory = new UIUpdateMessageFactory(this);
            SystemResources.Frame.ResourceAcquisition.ImageStoreChannels.ListReady += OnAssignmentListReady;
            SystemResources.Frame.ResourceAcquisition.MachineControlLogicalDevices.ListReady += OnLogicalListReady;
            SystemResources.Frame.ResourceAcquisition.ImageStoreBoardState.ListReady += OnImageStoreBoardStateListReady;
            // Queues an initial assignment refresh so the entries are filled without waiting for
            // the first ListReady event.
            OnAssignmentListReady(null, null);

            // The SuiteName of each of the four suite configs is hooked, so a rename in any suite
            // re-raises PhysicalList.
            var config = SystemResources.Frame.SystemConfig.SuiteName as DeviceProperty;
            config.PropertyChanged += UpdateSuiteName;

            config = SystemResources.Frame.SystemConfigSuite2.SuiteName as DeviceProperty;
            config.PropertyChanged += UpdateSuiteName;

            config = SystemResources.Frame.SystemConfigSuite3.SuiteName as DeviceProperty;
            config.PropertyChanged += UpdateSuiteName;

            config = SystemResources.Frame.SystemConfigSuite4.SuiteName as DeviceProperty;
            config.PropertyChanged += UpdateSuiteName;

        }

        /// <summary>
        /// Entries are numbered from 1. With three pairs the logical and physical indexes are both
        /// 1, 2, 3, and each logical entry takes the CurrentSuite value at construction time.
        /// </summary>
        void InitializeViewModel()
        {
            for (int i = 0; i < Frame.Instance.ResourceModel.NumberOfImageStorePair; ++i)
            {
                LogicalResources.Add(new ImageStoreLogicalResourceViewModel() { CurrentSuite = CurrentSuite, LogicalIndex = i + 1 });
                PhysicalResources.Add(new ImageStorePhysicalResourceViewModel() { PhysicalIndex = i + 1 });
            }
        }

        #region Register Update Message
		/// <summary>
		/// Holds one instance of each message type, each bound to the owning view model.
		/// </summary>
		public class UIUpdateMessageFactory : UIMessageFactory<ImageStoreViewModel>
        {
            public UpdateImageStoreUIMessage UpdateSystemModelTypeMessage { get; private set; }
            public UpdateResourceAssignmentMessage UpdateResourceAssignmentMessage { get; private set; }
            public UpdateLogicalResourceListMessage UpdateLogicalResourceListMessage { get; private set; }
            public UpdateISBoardStateMessage UpdateISBoardStateMessage { get; private set; }


            public UIUpdateMessageFactory(ImageStoreViewModel viewModel)
                : base(viewModel)
            {
				UpdateSystemModelTypeMessage = new UpdateImageStoreUIMessage() { Model = this.Owner };
				UpdateResourceAssignmentMessage = new UpdateResourceAssignmentMessage() { Model = this.Owner };
				UpdateLogicalResourceListMessage = new UpdateLogicalResourceListMessage() { Model = this.Owner };
				UpdateISBoardStateMessage = new UpdateISBoardStateMessage() { Model = this.Owner };
            }
        }

        public class UpdateResourceAssignmentMessage : UIModelUpdateMessage<ImageStoreViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateResourceAssignment();
            }
        }

        public class UpdateLogicalResourceListMessage : UIModelUpdateMessage<ImageStoreViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateLogicalResources();
            }
        }

        public class UpdateISBoardStateMessage : UIModelUpdateMessage<ImageStoreViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdatePhysicalBoardState();
            }
        }

        public class UpdateImageStoreUIMessage : UIModelUpdateMessage<ImageStoreViewModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateSystemModelType();
            }
        }
        #endregion

        /// <summary>
        /// The handlers ignore sender and args, which lets the constructor and
        /// UpdateSystemModelType call this one with nulls.
        /// </summary>
        private void OnAssignmentListReady(object sender, System.EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateResourceAssignmentMessage);
        }
        public void OnLogicalListReady(object sender, System.EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateLogicalResourceListMessage);
        }

        void OnImageStoreBoardStateListReady(object sender, System.EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateISBoardStateMessage);
        }

        public void UpdateSuiteName(object sender, System.EventArgs e)
        {
            for (int i = 0; i < PhysicalResources.Count; i++)
            {
                var suiteName = PhysicalResources[i].SuiteName;
            }
            // Raising PhysicalList makes bound views enumerate again and re-read each entry,
            // including its suite name.
            OnPropertyChanged("PhysicalList");
        }

        /// <summary>
        /// Queues the system type refresh instead of running it here, so it runs through UIUpdater
        /// like the other updates.
        /// </summary>
        public override void OnSystemTypeChanged()
        {
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.UpdateSystemModelTypeMessage);
        }

        /// <summary>
        /// Pairs items with entries by position and stops at the shorter list. With four items and
        /// three entries, items[3] is ignored, and with two items the third entry keeps its old
        /// assignment.
        /// </summary>
        void UpdatePhysicalResourceAssignment(List<PhysicalResourceAssignmentListItem> items)
        {
            for (int i = 0; i < items.Count && i < PhysicalResources.Count; ++i)
            {
                PhysicalResources[i].AssignFrom(items[i]);
            }
        }

        /// <summary>
        /// The first item with the same logical device ID and suite wins. An entry with no match is
        /// cleared, so a logical device whose assignment has gone is shown unassigned.
        /// </summary>
        void UpdateLogicalResourceAssignment(List<PhysicalResourceAssignmentListItem> items)
        {
            foreach (var item in LogicalResources)
            {
                var query = items.ToList().Find(i => item.LogicalDeviceID == i.LogicalDeviceID && item.CurrentSuite == i.Suite);
                if (query != null)
                    item.AssignFrom(query);
                else
                    item.ClearAssignment();
            }
        }

        public override void UpdateResourceAssignment()
        {
            List<PhysicalResourceAssignmentListItem> items;
            // Only the snapshot is taken under the lock, and the entries are updated after it is
            // released.
            using (SystemResources.Frame.ResourceAcquisition.ImageStoreChannels.DataLock.AcquireLock())
            {
                items = SystemResources.Frame.ResourceAcquisition.ImageStoreChannels.ItemList.ToList();
            }
            UpdatePhysicalResourceAssignment(items);

            UpdateLogicalResourceAssignment(items);

            // Called only after both the physical and the logical sides have been updated.
            UpdateSelection();
        }

        /// <summary>
        /// The ImageStoreDevices list is used without a copy, so the whole pairing runs inside the
        /// lock, positionally and stopping at the shorter list.
        /// </summary>
        public void UpdateLogicalResources()
        {
            using (SystemResources.Frame.ResourceAcquisition.MachineControlLogicalDevices.DataLock.AcquireLock())
            {
                var dsdList = SystemResources.Frame.ResourceAcquisition.MachineControlLogicalDevices.ImageStoreDevices;

                for (int i = 0; i < dsdList.Count && i < LogicalResources.Count; ++i)
                {
                    LogicalResources[i].AssignFrom(dsdList[i]);
                }
            }
        }

        /// <summary>
        /// Only the first item's ResourceState is used, and it is applied to every physical entry.
        /// An empty list leaves all board states unchanged.
        /// </summary>
        public void UpdatePhysicalBoardState()
        {
            var resourceStateList = SystemResources.Frame.ResourceAcquisition.ImageStoreBoardState;
            using (resourceStateList.DataLock.AcquireLock())
            {
                if (resourceStateList.ItemList.ToList().Count > 0)
                {
                    var items = resourceStateList.ItemList.ToList();
                    foreach (var item in PhysicalResources)
                    {
                        item.BoardState = items[0].ResourceState;
                    }
                }
            }
        }

        /// <summary>
        /// Queues an assignment refresh instead of running it directly, then asks every physical
        /// and logical entry to recompute its resource name.
        /// </summary>
        public void UpdateSystemModelType()
        {
            OnAssignmentListReady(null, null);
            PhysicalResources.ToList().ForEach(a => a.UpdateResourceName());
            LogicalResources.ToList().ForEach(a => a.UpdateResourceName());
        }
    }
}
