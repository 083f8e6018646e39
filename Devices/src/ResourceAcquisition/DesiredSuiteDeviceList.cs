/*
 * Mirrors the suite desired-devices list for one device id, subscribed with continuous auto
 * update. Raw item events from the subscription pass through ListUpdateHandler to the explicit
 * IListObserver methods. Those methods build DesiredSuiteDeviceListItem copies and keep them
 * grouped by each item's IsDesired value, changing the groups under DataLock. ItemList flattens
 * all groups, while subclasses read a single group through GetItemsByID. A list-complete event
 * raises ListReady.
 */
using System;
using System.Collections.Generic;
using CplClient;
using Devices.CplList;
using LogNut;
using SharedEnums;

namespace Devices.ResourceAcquisition
{
    public abstract class DesiredSuiteDeviceList : AsynchronousListBase<DesiredSuiteDeviceListItem>, IListObserver<SuiteDesiredDevItem>
    {
        #region private fields
        /// <summary>
        /// A group stays in the dictionary as an empty list after its last item is deleted.
        /// </summary>
        private Dictionary<uint, List<DesiredSuiteDeviceListItem>> items = new Dictionary<uint, List<DesiredSuiteDeviceListItem>>();
        private ListUpdateHandler<SuiteDesiredDevItem> listHandler = new ListUpdateHandler<SuiteDesiredDevItem>();

        #endregion
        #region Constructor


        public DesiredSuiteDeviceList(E_DID did)
            : base(E_LID.eSUITE_DESIRED_DEVS, did,1,E_SubscribeFlags.CONTINUOUS_AUTO_UPDATE)
        {
            // The action map is filled before the event handler is attached, so the first
            // dispatched event finds its action.
            listHandler.SetObserver(this);
            listSub.ReceiveSuiteDesiredDevItemEvent += OnReceiveSuiteDesiredDevItemEvent;
        }

        void OnReceiveSuiteDesiredDevItemEvent(object sender, SuiteDesiredDevItemEventArgs e)
        {
            listHandler.ProcessUpdate(e.Status, e.Item);
        }
        #endregion

        #region IObserver

        protected override void Clear()
        {
            using (DataLock.AcquireLock())
            {
                // Drops every group, so lists returned earlier by GetItemsByID are detached and
                // new items go into fresh lists.
                items.Clear();
            }
        }

        /// <summary>
        /// Deferred: groups come in dictionary order and items in insertion order, read when the
        /// caller enumerates rather than when the property is read.
        /// </summary>
        public override IEnumerable<DesiredSuiteDeviceListItem> ItemList
        {
            get
            {
                foreach (var k in items)
                {
                    foreach (var i in k.Value)
                    {
                        yield return i;
                    }
                }
            }
        }

        /// <summary>
        /// Never returns null. A missing group is created and stored, and the live list is
        /// returned, so later adds show up in it. Example: asking for id 3 with no items stored
        /// adds key 3 with an empty list.
        /// </summary>
        protected List<DesiredSuiteDeviceListItem> GetItemsByID(uint id)
        {
            List<DesiredSuiteDeviceListItem> listValue;
            if (!items.TryGetValue(id, out listValue))
            {
                listValue = new List<DesiredSuiteDeviceListItem>();
                items.Add(id, listValue);
            }
            return listValue;
        }

        void IListObserver<SuiteDesiredDevItem>.ProcessClearListEvent(CplClient.SuiteDesiredDevItem value)
        {
            Clear();
        }

        /// <summary>
        /// A repeated handle adds a second entry; modify and delete then act on every entry with
        /// that handle.
        /// </summary>
        void IListObserver<SuiteDesiredDevItem>.ProcessNewItemEvent(CplClient.SuiteDesiredDevItem value)
        {
            DesiredSuiteDeviceListItem item = new DesiredSuiteDeviceListItem();
            item.AssignFrom(value);
            using (DataLock.AcquireLock())
            {
                // The item goes into the group for its IsDesired value. Modify and delete look
                // in every group, so an item whose value changed is found in its old group.
                GetItemsByID(value.IsDesired).Add(item);
            }
        }

        void IListObserver<SuiteDesiredDevItem>.ProcessModifyItemEvent(CplClient.SuiteDesiredDevItem value)
        {
            using (DataLock.AcquireLock())
            {
                // An item whose value changed moves from its old group to the end of the new one;
                // an item whose value is unchanged keeps its place.
                List<DesiredSuiteDeviceListItem> target = GetItemsByID(value.IsDesired);
                // Example: handle 7 sits in group 1 and arrives with IsDesired 2. Group 2 is
                // created if needed, item 7 gets ID 2, leaves group 1 and is appended to group 2.
                // When the loop reaches group 2, the item is updated again in place. An unknown
                // handle changes nothing beyond possibly creating an empty target group.
                foreach (var group in items.Values)
                {
                    List<DesiredSuiteDeviceListItem> found = group.FindAll(i => i.ItemHandle == value.ItemHandle);
                    found.ForEach(i => i.AssignFrom(value));
                    if (group != target)
                    {
                        group.RemoveAll(i => i.ItemHandle == value.ItemHandle);
                        target.AddRange(found);
                    }
                }
            }
        }

        void IListObserver<SuiteDesiredDevItem>.ProcessDeleteItemEvent(CplClient.SuiteDesiredDevItem value)
        {
            using (DataLock.AcquireLock())
            {
                foreach (var group in items.Values)
                {
                    // Removes every entry with the handle from every group; an unknown handle is
                    // ignored.
                    group.RemoveAll(i => i.ItemHandle == value.ItemHandle);
                }
            }
        }

        void IListObserver<SuiteDesiredDevItem>.ProcessListCompleteEvent(SuiteDesiredDevItem value)
        {
            // Raises ListReady with EventArgs.Empty, inside the call that delivered the list
            // event.
            this.OnListReady();
        }

        #endregion
    }

    public class DesiredSuiteDeviceListItem
    {
        public uint ItemHandle { get; private set; }
        public uint ID { get; private set; }
        public E_DID LogicalDID { get; private set; }


        internal void AssignFrom(SuiteDesiredDevItem value)
        {
            ItemHandle = value.ItemHandle;
            // ID takes the IsDesired value, so it matches the key of the group the item is stored
            // under.
            ID = value.IsDesired;
            LogicalDID = (E_DID)value.LogicalDID;
        }
    }
}
