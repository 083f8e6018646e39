/*
 * Mirrors a subscribed list of physical resources into the observable itemList supplied by the
 * base class. Change events are first applied to a private staging list matched by item handle.
 * Clear resets that list, Add appends, Update replaces in place and Delete removes. Nothing
 * reaches itemList until a Ready event. At that point the whole staging list is copied into fresh
 * PhyRsrcItem objects and listeners are told through OnListReady. A Clear has to come before any
 * Add, Update or Delete, and Ready is the point where the display catches up.
 */
#region Using Statements



#endregion

using System;
using System.Collections.Generic;

using CplClient;
using LogNut;
using Devices.CplList;
using SharedEnums;

namespace Devices
{
    public class ListPhysicalResource : ObservableListBase<ListPhysicalResource.PhyRsrcItem>
    {
        /// <summary>
        /// Staging copy of the raw items as received. It is null until the first Clear event
        /// creates it, so an Add, Update or Delete that arrives earlier throws inside the handler
        /// and is only logged by its catch.
        /// </summary>
        List<PhysicalResourceItem> phyRsrcItemList;

        public ListPhysicalResource(E_LID lid, E_DID did, UInt16 listNumber, E_SubscribeFlags flag)
            : base(lid, did, listNumber, flag)
        {
            // Without a subscription no handler is attached, and the list stays empty.
            if (listSub != null)
            {
                listSub.ReceivePhysicalResourceEvent += PhyRsrcList_ReceiveEvent;
            }
        }

        private void PhyRsrcList_ReceiveEvent(object sender, PhysicalResourceItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case E_ListItemStatusStates.Clear:
                        // Clear reuses the existing list when there is one, so the first Clear
                        // also serves as initialisation.
                        if (phyRsrcItemList != null)
                        {
                            phyRsrcItemList.Clear();
                        }
                        else
                        {
                            phyRsrcItemList = new List<PhysicalResourceItem>();
                        }
                        break;
                    case E_ListItemStatusStates.Ready:
                        ProcessItem();
                        break;
                    case E_ListItemStatusStates.Add:
                        phyRsrcItemList.Add(e.Item);
                        break;
                    case E_ListItemStatusStates.Update:
                        // Matching is by ItemHandle. RemoveAt followed by Insert at the same index
                        // keeps the item's position, so the next rebuild of itemList keeps the
                        // arrival order.
                        for (int i = 0; i < phyRsrcItemList.Count; i++)
                        {
                            if (phyRsrcItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                phyRsrcItemList.RemoveAt(i);
                                phyRsrcItemList.Insert(i, e.Item);
                            }
                        }
                        break;
                    case E_ListItemStatusStates.Delete:
                        // Removes entries whose ItemHandle matches the event's item. A handle that
                        // is not present leaves the list unchanged.
                        for (int i = 0; i < phyRsrcItemList.Count; i++)
                        {
                            if (phyRsrcItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                phyRsrcItemList.RemoveAt(i);
                            }
                        }
                        break;
                    default:
                        break;
                } // END: switch(e.Status)
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ProcessItem()
        {
            try
            {
                // itemList is rebuilt from scratch on each Ready, so every display item is a new
                // object and earlier instances are no longer in the list.
                itemList.Clear();

                foreach (var physicalResouceItem in phyRsrcItemList)
                {
                    var item = new PhyRsrcItem();

                    item.ItemHandle = physicalResouceItem.ItemHandle;
                    item.NewDataHandle = physicalResouceItem.NewDataHandle;
                    item.ItemSize = physicalResouceItem.ItemSize;
                    item.ItemStatus = physicalResouceItem.ItemStatus;
                    item.ResourceID = physicalResouceItem.ResourceID;
                    item.ResourceState = physicalResouceItem.ResourceState;
                    item.DeviceID = physicalResouceItem.DeviceID;
                    item.ResourceName = physicalResouceItem.ResourceName;
                    item.ResourceVersion = physicalResouceItem.ResourceVersion;

                    itemList.Add(item);
                }

                // Raised only after the copy completes. If any copy step throws, the catch logs it
                // and listeners are not notified, which leaves itemList partly filled.
                OnListReady();

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Plain value holder for one physical resource, filled field by field in ProcessItem. It
        /// raises no change notifications, so edits made to it after the list is ready are not seen
        /// by bindings.
        /// </summary>
        public class PhyRsrcItem
        {
            public PhyRsrcItem() { }

            long itemHandle;

            public long ItemHandle
            {
                get { return itemHandle; }
                set { itemHandle = value; }
            }

            long newDataHandle;

            public long NewDataHandle
            {
                get { return newDataHandle; }
                set { newDataHandle = value; }
            }

            int itemStatus;

            public int ItemStatus
            {
                get { return itemStatus; }
                set { itemStatus = value; }
            }

            int itemSize;

            public int ItemSize
            {
                get { return itemSize; }
                set { itemSize = value; }
            }
            int resourceID;

            public int ResourceID
            {
                get { return resourceID; }
                set { resourceID = value; }
            }
            int resourceState;

            public int ResourceState
            {
                get { return resourceState; }
                set { resourceState = value; }
            }
            long deviceID;

            public long DeviceID
            {
                get { return deviceID; }
                set { deviceID = value; }
            }
            string resourceName;

            public string ResourceName
            {
                get { return resourceName; }
                set { resourceName = value; }
            }
            int resourceVersion;

            public int ResourceVersion
            {
                get { return resourceVersion; }
                set { resourceVersion = value; }
            }
        }


    }//End of class ListPhysicalResource



}//End of namespace Devices
