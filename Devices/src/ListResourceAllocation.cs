/*
 * Keeps an observable list of resource allocation entries in step with a subscription. Incoming
 * events edit a private staging list of raw ResourceAllocateItem objects: Clear resets it, Add
 * appends, and Update and Delete work by handle. Only a Ready event converts that staging list
 * into RsrcAllocateItem display objects in itemList and calls OnListReady. The conversion turns
 * the raw assigned, ME50 and per-keyer values into booleans, and it stores the ME identifier
 * through a property that swaps two values. A Clear must arrive before any Add, Update or Delete,
 * because the Clear creates the staging list.
 */
#region Using Statements


#endregion
using System;
using System.Collections.Generic;
using System.ComponentModel;

using LogNut;
using CplClient;
using Devices.CplList;
using SharedEnums;


namespace Devices
{
    public class ListResourceAllocation : ObservableListBase<ListResourceAllocation.RsrcAllocateItem>
    {
        /// <summary>
        /// Null until the first Clear. Events that touch it earlier throw inside the handler and
        /// are only logged.
        /// </summary>
        List<ResourceAllocateItem> rsrcAllocationItemList;

        public ListResourceAllocation(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            if (listSub != null)
            {
                listSub.ReceiveResourceAllocateEvent += RsrcAllocateList_ReceiveEvent;
            }
        }


        private void RsrcAllocateList_ReceiveEvent(object sender, ResourceAllocateItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case E_ListItemStatusStates.Clear:
                        if (rsrcAllocationItemList != null)
                        {
                            rsrcAllocationItemList.Clear();
                        }
                        else
                        {
                            rsrcAllocationItemList = new List<ResourceAllocateItem>();
                        }
                        break;
                    case E_ListItemStatusStates.Ready:
                        ProcessItem();
                        break;
                    case E_ListItemStatusStates.Add:
                        rsrcAllocationItemList.Add(e.Item);
                        break;
                    // Replacing with RemoveAt plus Insert at the same index keeps the entry's
                    // position for the next rebuild.
                    case E_ListItemStatusStates.Update:
                        for (int i = 0; i < rsrcAllocationItemList.Count; i++)
                        {
                            if (rsrcAllocationItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                rsrcAllocationItemList.RemoveAt(i);
                                rsrcAllocationItemList.Insert(i, e.Item);
                            }
                        }
                        break;
                    case E_ListItemStatusStates.Delete:
                        // Removal is by ItemHandle. A handle that is not present leaves the list
                        // as it was.
                        for (int i = 0; i < rsrcAllocationItemList.Count; i++)
                        {
                            if (rsrcAllocationItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                rsrcAllocationItemList.RemoveAt(i);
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
                // Each Ready discards the previous display objects and builds new ones, so change
                // subscriptions on the old items no longer reach anything in itemList.
                itemList.Clear();

                foreach (var rsrcAllocationItem in rsrcAllocationItemList)
                {
                    var item = new RsrcAllocateItem();
                    item.ItemHandle = rsrcAllocationItem.ItemHandle;
                    item.NewDataHandle = rsrcAllocationItem.NewDataHandle;
                    item.ItemSize = rsrcAllocationItem.ItemSize;
                    item.ItemStatus = rsrcAllocationItem.ItemStatus;

                    item.MEID = rsrcAllocationItem.MeId;
                    item.Part = rsrcAllocationItem.Part;
                    item.Allocation = rsrcAllocationItem.Allocation;
                    item.IsAssigned = Convert.ToBoolean(rsrcAllocationItem.Assigned);
                    item.IsME50 = Convert.ToBoolean(rsrcAllocationItem.IsME50);

                    // Keyer flags are copied by position into the fixed eight-slot
                    // IsKeyersAssigned array, and slots past the end of the source stay false. A
                    // source sequence with more than eight entries throws
                    // IndexOutOfRangeException. That ends the whole rebuild in the catch below
                    // before OnListReady, so itemList holds only the items converted so far.
                    int i = 0;
                    foreach (var isAssigned in rsrcAllocationItem.KeyerIsAssigned)
                    {
                        item.IsKeyersAssigned[i] = Convert.ToBoolean(isAssigned);
                        i++;
                    }

                    itemList.Add(item);
                }

                OnListReady();

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Display form of one allocation entry. Only Allocation and IsAssigned raise
        /// PropertyChanged; the other setters, IsME50 included, change values silently.
        /// </summary>
        public class RsrcAllocateItem : INotifyPropertyChanged
        {
            long itemHandle;

            public long ItemHandle
            {
                get { return itemHandle; }
                set { itemHandle = value; }
            }

            long nextItemHandle;

            public long NewDataHandle
            {
                get { return nextItemHandle; }
                set { nextItemHandle = value; }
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

            /// <summary>
            /// Backing value, stored with 3 and 4 swapped relative to what the MEID property
            /// reports.
            /// </summary>
            int meID;
            
            /// <summary>
            /// The getter and the setter both swap 3 and 4 and pass every other value through
            /// unchanged. Setting 3 stores 4, and reading then returns 3 again, so callers see the
            /// value they set while the field holds the swapped one.
            /// </summary>
            public int MEID
            {
                get 
                {
                    if (meID == 3)
                    {
                        return 4;
                    }
                    else if (meID == 4)
                    {
                        return 3;
                    }
                    else
                    {
                        return meID;
                    }
                }
                set
                {
                    if (value == 3)
                    {
                        meID = 4;
                    }
                    else if (value == 4)
                    {
                        meID = 3;
                    }
                    else
                    {
                        meID = value;
                    }
                }
            }

            int part;

            public int Part
            {
                get { return part; }
                set { part = value; }
            }
            int allocation;

            public int Allocation
            {
                get
                {
                    return allocation;
                }
                set 
                { 
                    allocation = value;
                    // Raised on every assignment, even when the value is unchanged, so each write
                    // notifies bindings.
                    OnPropertyChanged("Allocation");
                }
            }

            #region INotifyPropertyChanged Implementation

            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged(string name)
            {
                // Checks for subscribers first, since invoking the event delegate when no handler
                // is attached would throw on null.
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }

            #endregion //INotifyPropertyChanged Implementation



            bool isAssigned;
          
            public bool IsAssigned
            {
                get
                {
                    return isAssigned;
                }
                set
                {
                    isAssigned = value;
                    OnPropertyChanged("IsAssigned");
                }
            }

            bool isME50;

            public bool IsME50
            {
                get 
                {
                    return isME50;
                }
                set
                {
                    isME50 = value;
                }
            }




            /// <summary>
            /// Eight keyer flags, one per slot from index 0 to 7. The constructor allocates the
            /// array so ProcessItem can index into it directly.
            /// </summary>
            bool[] isKeyersAssigned;

            public bool[] IsKeyersAssigned
            {
                get { return isKeyersAssigned; }
                set { isKeyersAssigned = value; }
            }

            public RsrcAllocateItem()
            {
                isKeyersAssigned = new bool[8];
            }

        } //End of class ListResourceAllocation.RsrcAllocateItem



    }//End of class ListResourceAllocation


}//End of namespace Devices
