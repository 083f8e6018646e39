/*
 * Mirrors the eMC_DEV list for one device id and list number, subscribed with continuous auto
 * update. Raw item events from the subscription pass through ListUpdateHandler to the explicit
 * observer methods. Those methods keep a flat list of PhysicalResourceAssignmentListItem copies in
 * arrival order, changing it under DataLock. A list-complete event raises ListReady; subclasses
 * only choose the device id and list number.
 */
using System.Collections.Generic;
using System;
using CplClient;
using Devices.CplList;
using Devices.CPLClientDotNet;
using LogNut;
using SharedEnums;

namespace Devices.ResourceAcquisition
{
    public abstract class PhysicalResourceAssignmentList : AsynchronousListBase<PhysicalResourceAssignmentListItem>,
        IListObserver<SuitePhysItem>
    {
        #region private fields
        private List<PhysicalResourceAssignmentListItem> items = new List<PhysicalResourceAssignmentListItem>();
        private ListUpdateHandler<SuitePhysItem> listHandler = new ListUpdateHandler<SuitePhysItem>();

        #endregion
        #region Constructor

        public PhysicalResourceAssignmentList(E_DID did, ushort listNumber) : base(E_LID.eMC_DEV, did, listNumber,E_SubscribeFlags.CONTINUOUS_AUTO_UPDATE)
        {
            // Filled before the handler is attached, so the first dispatched event finds its
            // action.
            listHandler.SetObserver(this);
            listSub.ReceiveSuitePhysEvent += OnReceiveSuitePhysEvent;
        }
   
        void OnReceiveSuitePhysEvent(object sender, SuitePhysItemEventArgs e)
        {
            listHandler.ProcessUpdate(e.Status, e.Item);
        }

        #endregion

        #region IObserver

        void IListObserver<SuitePhysItem>.ProcessClearListEvent(SuitePhysItem value)
        {
            this.Clear();
        }

        void IListObserver<SuitePhysItem>.ProcessNewItemEvent(SuitePhysItem value)
        {
            using (DataLock.AcquireLock())
            {
                PhysicalResourceAssignmentListItem item = new PhysicalResourceAssignmentListItem();
                item.AssignFrom(value);
                // There is no duplicate check: a repeated handle adds a second entry, and modify
                // and delete then act on all of them.
                items.Add(item);
            }
        }

        void IListObserver<SuitePhysItem>.ProcessModifyItemEvent(SuitePhysItem value)
        {
            using (DataLock.AcquireLock())
            {
                // Updates every entry with the handle in place; an unknown handle adds nothing.
                items.FindAll(i => i.ItemHandle == value.ItemHandle).ForEach(i => i.AssignFrom(value));
            }
        }

        void IListObserver<SuitePhysItem>.ProcessDeleteItemEvent(SuitePhysItem value)
        {
            using (DataLock.AcquireLock())
            {
                items.RemoveAll(i => i.ItemHandle == value.ItemHandle);
            }
        }

        void IListObserver<SuitePhysItem>.ProcessListCompleteEvent(SuitePhysItem value)
        {
            this.OnListReady();
        }


        #endregion

        #region ListBase
        protected override void Clear()
        {
            // Empties the list in place; ItemList hands out this same list, so earlier holders see
            // it empty too.
            items.Clear();
        }

        public override IEnumerable<PhysicalResourceAssignmentListItem> ItemList
        {
            // Returns the live list, so an enumeration sees later updates.
            get { return items; }
        }

        #endregion
    }

    public class PhysicalResourceAssignmentListItem
    {
        public uint ItemHandle { get; private set; }
        public E_DID PhysicalDeviceID { get; private set; }
        public E_DID LogicalDeviceID { get; private set; }
        public SuiteIDType Suite { get; private set; }

        internal void AssignFrom(SuitePhysItem item)
        {
            ItemHandle = item.ItemHandle;
            PhysicalDeviceID = (E_DID)item.PhysicalDID;
            LogicalDeviceID = (E_DID)item.LogicalDID;
            // Suite is the raw AcquireState value cast to SuiteIDType.
            Suite = (SuiteIDType)item.AcquireState;
        }
        internal void AssignFrom(SuitePhysItem item, bool isEnchilada)
        {
            ItemHandle = item.ItemHandle;
            PhysicalDeviceID = (E_DID)item.PhysicalDID;
            LogicalDeviceID = (E_DID)item.LogicalDID;
            Suite = (SuiteIDType)item.AcquireState;
        }

    }
}
