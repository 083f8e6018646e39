/*
 * Mirrors the ePHYS_RES list for the fixed ePHYS_OBJ_MIXEFF_BANK1 device id and a caller-chosen
 * list number, subscribed with continuous auto update. Item events flow from the subscription
 * through ListUpdateHandler to the explicit observer methods. Those methods keep
 * PhysicalResourceStateListItem copies in arrival order under DataLock, and a list-complete event
 * raises ListReady.
 */
using System.Collections.Generic;
using System;
using CplClient;
using SharedEnums;
using Devices.CplList;

namespace Devices.ResourceAcquisition
{
    public class PhysicalResourceState : AsynchronousListBase<PhysicalResourceStateListItem>,
        IListObserver<PhysicalResourceItem>
    {
        #region private fields
        private List<PhysicalResourceStateListItem> items = new List<PhysicalResourceStateListItem>();
        private ListUpdateHandler<PhysicalResourceItem> listHandler = new ListUpdateHandler<PhysicalResourceItem>();

        #endregion
        #region Constructor

        /// <summary>
        /// Only the list number varies between instances; ResourceAcquisition passes 1 for
        /// MixEffectsBoardState and 8 for ImageStoreBoardState.
        /// </summary>
        public PhysicalResourceState(ushort listNumber) : base(E_LID.ePHYS_RES, E_DID.ePHYS_OBJ_MIXEFF_BANK1, listNumber, E_SubscribeFlags.CONTINUOUS_AUTO_UPDATE)
        {
            // Bound before the handler is attached, so the action map is ready for the first
            // event.
            listHandler.SetObserver(this);
            listSub.ReceivePhysicalResourceEvent += OnReceivePhysicalResourceEvent;
        }

        void OnReceivePhysicalResourceEvent(object sender, PhysicalResourceItemEventArgs e)
        {
            listHandler.ProcessUpdate(e.Status, e.Item);
        }

        #endregion

        #region IObserver

        void IListObserver<PhysicalResourceItem>.ProcessClearListEvent(PhysicalResourceItem value)
        {
            this.Clear();
        }

        void IListObserver<PhysicalResourceItem>.ProcessNewItemEvent(PhysicalResourceItem value)
        {
            using (DataLock.AcquireLock())
            {
                PhysicalResourceStateListItem item = new PhysicalResourceStateListItem();
                item.AssignFrom(value);
                // A repeated handle is appended as another entry; modify and delete then act on
                // every copy.
                items.Add(item);
            }
        }

        void IListObserver<PhysicalResourceItem>.ProcessModifyItemEvent(PhysicalResourceItem value)
        {
            using (DataLock.AcquireLock())
            {
                // Refreshes each entry matching the handle; an unknown handle adds nothing.
                items.FindAll(i => i.ItemHandle == value.ItemHandle).ForEach(i => i.AssignFrom(value));
            }
        }

        void IListObserver<PhysicalResourceItem>.ProcessDeleteItemEvent(PhysicalResourceItem value)
        {
            using (DataLock.AcquireLock())
            {
                // All entries with the handle are removed; an unknown handle is ignored.
                items.RemoveAll(i => i.ItemHandle == value.ItemHandle);
            }
        }

        void IListObserver<PhysicalResourceItem>.ProcessListCompleteEvent(PhysicalResourceItem value)
        {
            this.OnListReady();
        }


        #endregion

        #region ListBase
        protected override void Clear()
        {
            // Empties in place; ItemList hands out this same list object.
            items.Clear();
        }

        public override IEnumerable<PhysicalResourceStateListItem> ItemList
        {
            get { return items; }
        }

        #endregion
    }

    public class PhysicalResourceStateListItem
    {
        public uint ItemHandle { get; private set; }
        public uint DeviceID { get; private set; }
        public ushort ResourceID { get; private set; }
        public ePhysicalResourceState ResourceState { get; private set; }
        public ushort ResourceVersion { get; private set; }

        internal void AssignFrom(PhysicalResourceItem item)
        {
            ItemHandle = item.ItemHandle;
            DeviceID = item.DeviceID;
            ResourceID = item.ResourceID;
            // The raw value is cast to ePhysicalResourceState; a number with no named member keeps
            // that number.
            ResourceState = (ePhysicalResourceState)item.ResourceState;
            ResourceVersion = item.ResourceVersion;
        }
    }
}
