/*
 * Keeps one RouterResourceViewModel per item of the frame's router assignment list, numbered from
 * 1 by position, and refreshes them through UIUpdater's queue whenever that list reports
 * ListReady. The operator's picks live in SelectedItems, to which ToggleSelection and
 * SelectAllOrNone add only destinations that are free or held by the current suite; a list refresh
 * or a suite change clears it. Acquire and release send one resource manager event per
 * destination, with data built by SendResourceEvent from the logical ID and, for acquire, also the
 * physical ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CplClient;
using Devices.ResourceAcquisition;
using MMS_Master.Properties;
using SharedEnums;
using SwitcherMenuShared.Utility;
using UIShared.UIUpdate;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// The router destinations area: one entry per item of the frame's router assignment list. The
    /// operator picks destinations and acquires them for, or releases them from, the current suite
    /// through the resource manager.
    /// </summary>
    public class RouterDestinationModel : EngAcquireAreaViewModel
    {
        private readonly UIMessageFactory uiMessageFactory;
        private bool isSelectionLocked;

        public RouterDestinationModel()
        {
            uiMessageFactory = new UIMessageFactory(this);
            RouterResources = new ObservableCollection<RouterResourceViewModel>();
            SelectedItems = new SelectionCollection<RouterResourceViewModel>();
            SystemResources.Frame.ResourceAcquisition.Routers.ListReady += OnRoutersListReady;
            // Queues one refresh at once, so the list is filled from its current state without
            // waiting for the next ListReady.
            OnRoutersListReady(null, null);
        }

        public override string Name
        {
            get { return Resources.ENGSETUP_ACQUIRE_ROUTERDESTINATIONS; }
        }

        public override EngAcquireArea AreaType
        {
            get { return EngAcquireArea.RouterDestinations; }
        }

        public ObservableCollection<RouterResourceViewModel> RouterResources { get; private set; }

        public SelectionCollection<RouterResourceViewModel> SelectedItems { get; private set; }

        /// <summary>
        /// While set, picking a destination does not scroll the view to it.
        /// </summary>
        public bool IsSelectionLocked
        {
            get { return isSelectionLocked; }
            set
            {
                if (isSelectionLocked != value)
                {
                    isSelectionLocked = value;
                    OnPropertyChanged("IsSelectionLocked");
                }
            }
        }

        public bool AreAllItemsSelected
        {
            // Counts against the acquirable destinations only. With 10 destinations, of which 6
            // are acquirable and all 6 selected, this is true; with nothing selected, it is false,
            // even when no destination is acquirable.
            get { return SelectedItems.Count > 0 && RouterResources.Count(i => i.IsAcquirable) == SelectedItems.Count; }
        }

        /// <summary>
        /// Raised on every accepted toggle, selecting or deselecting, with the toggled destination.
        /// </summary>
        public event EventHandler<ModelBaseEventArgs<RouterResourceViewModel>> RequestBringIntoView;

        private void OnRoutersListReady(object sender, EventArgs e)
        {
            UIUpdater.Instance.MessageQueue.Add(uiMessageFactory.UpdateRoutersMessage);
        }

        /// <summary>
        /// Reconciles by position with the frame's list, under its lock; the selection is dropped,
        /// as positions may now hold other destinations.
        /// </summary>
        public void UpdateRouterResources()
        {
            RouterAssignmentList list = SystemResources.Frame.ResourceAcquisition.Routers;
            using (list.DataLock.AcquireLock())
            {
                // The items are copied under the lock; entries then follow them by position.
                List<PhysicalResourceAssignmentListItem> items = list.ItemList.ToList();
                for (int i = 0; i < items.Count; i++)
                {
                    // Entries are appended one at a time as the index reaches the end. For
                    // example, with 4 entries and 6 items, entries 5 and 6 are created and all six
                    // are assigned; with 3 items, the fourth entry is removed below.
                    if (i == RouterResources.Count)
                    {
                        RouterResources.Add(new RouterResourceViewModel(i + 1));
                    }
                    RouterResources[i].AssignFrom(items[i]);
                }
                while (RouterResources.Count > items.Count)
                {
                    RouterResources.RemoveAt(RouterResources.Count - 1);
                }
            }
            // Called after the lock is released; new entries are given the current suite here,
            // because their constructor does not set it.
            OnCurrentSuiteChanged();
        }

        protected override void OnCurrentSuiteChanged()
        {
            // The collection is copied with ToList so that List.ForEach can be used.
            RouterResources.ToList().ForEach(i => i.CurrentSuite = CurrentSuite);
            // A selection made on another suite could hold destinations that are not acquirable on
            // this one.
            SelectedItems.Clear();
            OnPropertyChanged("AreAllItemsSelected");
        }

        public void ToggleSelection(RouterResourceViewModel resource)
        {
            // Null and non-acquirable destinations are ignored, which keeps the rule
            // AreAllItemsSelected relies on.
            if (resource != null && resource.IsAcquirable)
            {
                SelectedItems.ToggleSelection(resource);
                OnPropertyChanged("AreAllItemsSelected");
                if (RequestBringIntoView != null)
                {
                    RequestBringIntoView(this, new ModelBaseEventArgs<RouterResourceViewModel> { Model = resource });
                }
            }
        }

        public void SelectAllOrNone()
        {
            if (AreAllItemsSelected)
            {
                SelectedItems.Clear();
            }
            else
            {
                // ToList fixes the set to add against the selection as it stood before AddRange,
                // so the Contains check is not re-evaluated while items are being added.
                SelectedItems.AddRange(RouterResources.Where(i => i.IsAcquirable && !SelectedItems.Contains(i)).ToList());
            }
            OnPropertyChanged("AreAllItemsSelected");
        }

        public void AcquireSelected()
        {
            foreach (RouterResourceViewModel resource in SelectedItems)
            {
                // Acquire carries two IDs, logical then physical, so its data is 8 bytes; the
                // selection is kept after sending.
                SendResourceEvent(E_EID.kEID_ResourceManageAcquireResource, resource.LogicalDeviceID, resource.PhysicalDeviceID);
            }
        }

        public void ReleaseSelected()
        {
            foreach (RouterResourceViewModel resource in SelectedItems)
            {
                // Release carries the logical ID only, which is 4 bytes.
                SendResourceEvent(E_EID.kEID_ResourceManageReleaseResource, resource.LogicalDeviceID);
            }
        }

        /// <summary>
        /// Releases every destination the current suite holds; the selection is not consulted.
        /// </summary>
        public void ReleaseAll()
        {
            foreach (RouterResourceViewModel resource in RouterResources.Where(i => i.IsAcquiredInCurrentSuite))
            {
                SendResourceEvent(E_EID.kEID_ResourceManageReleaseResource, resource.LogicalDeviceID);
            }
        }

        /// <summary>
        /// Sends a resource manager event whose data is the device IDs, each in the frame's byte
        /// order, as the other resource configurations send them.
        /// </summary>
        private static void SendResourceEvent(E_EID eid, params E_DID[] deviceIDs)
        {
            // Four bytes per ID: two IDs give an 8-byte buffer, with the first ID at offset 0 and
            // the second at offset 4.
            byte[] buffer = new byte[deviceIDs.Length * 4];
            for (int i = 0; i < deviceIDs.Length; i++)
            {
                // BitConverter writes the int in the machine's byte order;
                // ByteHelper.SwapByteOrder is applied before the bytes are copied into the buffer.
                byte[] deviceIDBytes = BitConverter.GetBytes((int)deviceIDs[i]);
                ByteHelper.SwapByteOrder(deviceIDBytes);
                deviceIDBytes.CopyTo(buffer, i * 4);
            }
            // The event is addressed to the resource manager device, and the buffer length is
            // passed as a short.
            CPLProvider.Instance.Command.SetEvent(eid, E_DID.kDID_ResourceManager, buffer, (short)buffer.Length);
        }

        public class UIMessageFactory : UIMessageFactory<RouterDestinationModel>
        {
            public UIMessageFactory(RouterDestinationModel viewModel) : base(viewModel)
            {
                // Created once and reused for every queued refresh.
                UpdateRoutersMessage = new UpdateRoutersMessage { Model = Owner };
            }

            public UpdateRoutersMessage UpdateRoutersMessage { get; private set; }
        }

        public class UpdateRoutersMessage : UIModelUpdateMessage<RouterDestinationModel>
        {
            public override void UpdateUI()
            {
                Model.UpdateRouterResources();
            }
        }
    }

    /// <summary>
    /// One router destination of the frame's router assignment list and the suite that holds it.
    /// </summary>
    public class RouterResourceViewModel : ResourceViewModel, ISelectable
    {
        private bool isSelected;
        private bool isTogglePending;
        private bool isFirstSelectedItem;

        public RouterResourceViewModel(int index)
        {
            // Fixed for the life of the entry; it is the 1-based position in the frame's list and
            // forms Name, so index 3 gives the ROUTERDEST text followed by " 3".
            Index = index;
        }

        public int Index { get; private set; }
        /// <summary>
        /// These IDs change only through AssignFrom and raise no change notification.
        /// </summary>
        public E_DID LogicalDeviceID { get; private set; }
        public E_DID PhysicalDeviceID { get; private set; }

        public string Name
        {
            get { return string.Format("{0} {1}", Resources.ENGSETUP_ACQUIRE_ROUTERDEST, Index); }
        }

        public string SuiteName
        {
            // Relies on Suite1 to Suite4 being contiguous in SuiteIDType; None, or any value
            // outside that range, shows "No Suite".
            get { return AssignedSuite >= SuiteIDType.Suite1 && AssignedSuite <= SuiteIDType.Suite4 ? PageHelper.GetSuiteName(AssignedSuite) : "No Suite"; }
        }

        public bool IsAcquiredInCurrentSuite
        {
            get { return AssignedSuite == CurrentSuite; }
        }

        /// <summary>
        /// Free, or already held by the current suite.
        /// </summary>
        public bool IsAcquirable
        {
            // A destination held by another suite cannot be selected through ToggleSelection or
            // SelectAllOrNone.
            get { return IsAcquiredInCurrentSuite || AssignedSuite == SuiteIDType.None; }
        }

        public void AssignFrom(PhysicalResourceAssignmentListItem item)
        {
            LogicalDeviceID = item.LogicalDeviceID;
            PhysicalDeviceID = item.PhysicalDeviceID;
            AssignedSuite = item.Suite;
        }

        protected override void OnCurrentSuiteChanged()
        {
            OnPropertyChanged("IsAcquiredInCurrentSuite");
            OnPropertyChanged("IsAcquirable");
        }

        protected override void OnAssignedSuiteChanged()
        {
            // The suite-dependent flags also depend on AssignedSuite, so they are raised again
            // along with SuiteName.
            OnCurrentSuiteChanged();
            OnPropertyChanged("SuiteName");
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { if (isSelected != value) { isSelected = value; OnPropertyChanged("IsSelected"); } }
        }

        public bool IsTogglePending
        {
            get { return isTogglePending; }
            set { if (isTogglePending != value) { isTogglePending = value; OnPropertyChanged("IsTogglePending"); } }
        }

        public bool IsFirstSelectedItem
        {
            get { return isFirstSelectedItem; }
            set { if (isFirstSelectedItem != value) { isFirstSelectedItem = value; OnPropertyChanged("IsFirstSelectedItem"); } }
        }
    }
}
