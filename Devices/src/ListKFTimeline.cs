/*
 * Mirrors a device's keyframe list as a sortable raw list plus a bindable display collection, and
 * derives the timeline's start time and duration from them. Item events from the list subscription
 * arrive at OnReceiveKfEvent, where add, modify, delete and clear edit the base-class itemList.
 * When a data set ends, OnListReady sorts itemList by KfTime for the KF_LIST ID, calls the base
 * method, and then raises OnKfListIsReady. When ListReady fires, ProcessKfItem copies itemList
 * position by position into kfList and refreshes Duration and StartTime.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using CplClient;
using Devices.CplParameters;
using LogNut;



namespace Devices
{
    /// <summary>
    /// Holds two views of one list: itemList keeps device bookkeeping such as handles, and kfList
    /// exposes only the four keyframe values for binding.
    /// </summary>
    public class ListKFTimeline : CplList.ObservableListBase<ListKFTimeline.KfListDispItem>, INotifyPropertyChanged
    {
        /// <summary>
        /// Both properties start at a single-precision zero, so their values stay float like
        /// KfTime.
        /// </summary>
        private DeviceProperty duration = new DeviceProperty("duration", Convert.ToSingle(0));
        private DeviceProperty startTime = new DeviceProperty("startTime", Convert.ToSingle(0));
        /// <summary>
        /// Reused across data sets: rows are overwritten in place, appended or trimmed rather than
        /// rebuilt, so bound views keep their item objects.
        /// </summary>
        private ObservableCollection<KfDispItem> kfList = new ObservableCollection<KfDispItem>();



        // List item that expose through interface.
        public class KfListDispItem
        {
            /// <summary>
            /// Handles and status are kept only here, because ModifyKfItem and RemoveKfItem find
            /// items by ItemHandle.
            /// </summary>
            private UInt32 itemHandle;
            private UInt32 nextItemHandle;
            private UInt16 itemStatus;
            private UInt16 itemSize;
            private float kfTime;
            private byte pause;
            private byte kfDelegated;
            private Int16 level;



            // Item Properties
            public UInt32 ItemHandle { get { return itemHandle; } set { itemHandle = value; } }
            public UInt32 NextItemHandle { get { return nextItemHandle; } set { nextItemHandle = value; } }
            public UInt16 ItemStatus { get { return itemStatus; } set { itemStatus = value; } }
            public UInt16 ItemSize { get { return itemSize; } set { itemSize = value; } }

            public float KfTime { get { return kfTime; } set { kfTime = value; } }
            public byte Pause { get { return pause; } set { pause = value; } }
            public byte KfDelegated { get { return kfDelegated; } set { kfDelegated = value; } }
            public Int16 Level { get { return level; } set { level = value; } }

        }

        /// <summary>
        /// Each setter raises PropertyChanged even when the value is unchanged, so an in-place copy
        /// in ProcessKfItem always notifies bound views.
        /// </summary>
        public class KfDispItem : INotifyPropertyChanged
        {
            private float kfTime;
            private byte pause;
            private byte kfDelegated;
            private Int16 level;


            // Item Properties
            public float KfTime { get { return kfTime; } set { kfTime = value; OnPropertyChanged("KfTime"); } }
            public byte Pause { get { return pause; } set { pause = value; OnPropertyChanged("Pause"); } }
            public byte KfDelegated { get { return kfDelegated; } set { kfDelegated = value; OnPropertyChanged("KfDelegated"); } }
            public Int16 Level { get { return level; } set { level = value; OnPropertyChanged("Level"); } }


            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged(string name)
            {
                // Copying the delegate first means the null check and the call use the same
                // handler even if a subscriber detaches in between.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }


        public ListKFTimeline(SharedEnums.E_LID lid, SharedEnums.E_DID did, SharedEnums.E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            // listSub is not declared here; this wiring routes every item event for this list into
            // OnReceiveKfEvent.
            listSub.ReceiveKfEvent += new CPLListSubscription.ReceiveKfEventHandler(OnReceiveKfEvent);
            // Ties the display refresh to ListReady rather than to each item event, so kfList
            // changes once per completed data set.
            ListReady += new EventHandler(OnKfListReady);
        }

        public IProperty Duration { get { return duration; } }
        public IProperty StartTime { get { return startTime; } }
        public ObservableCollection<KfDispItem> KfList { get { return kfList; } }




        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public delegate void ReadyHandler(object sender);
        public event ReadyHandler OnKfListIsReady;

        #endregion



        // List Sub Events Handling Functions...
        #region ListSub Events Handlers

        private void OnKfListReady(object sender, EventArgs e)
        {
            // Exceptions are logged and swallowed, so a failed refresh does not propagate to
            // whatever raised ListReady.
            try
            {
                ProcessKfItem();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnReceiveKfEvent(object sender, KfListItemEventArgs e) // void OnReceiveKfEvent {
        {
            try
            {
                // A status not listed below is ignored.
                switch (e.Status)
                {
                    // Only the raw list is emptied here; kfList shrinks to match on the next
                    // ProcessKfItem.
                    case (SharedEnums.E_ListItemStatusStates.CLEAR): // Clear the list
                        if (itemList != null)
                            itemList.Clear();
                        break;
                    case (SharedEnums.E_ListItemStatusStates.NEXTDATASET): // Reached the end of current data set
                        // Runs before OnKfListIsReady, so its subscribers see itemList already
                        // sorted.
                        OnListReady();
                        if (OnKfListIsReady != null)
                            OnKfListIsReady(this);
                        break;
                    case (SharedEnums.E_ListItemStatusStates.ADDED): // Add.
                        AddKfItem(e.Item);
                        break;
                    case (SharedEnums.E_ListItemStatusStates.MODIFIED): // Modify
                        ModifyKfItem(e.Item);
                        break;
                    case (SharedEnums.E_ListItemStatusStates.DELETED): // Delete
                        RemoveKfItem(e.Item);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        } // void OnReceiveKfEvent}


        protected override void OnListReady()
        {
            // Only sort the list by time if list ID is 3
            if (this.LID == SharedEnums.E_LID.KF_LIST)
            {
                // Bubble sort ascending by KfTime; after pass i the last i+1 entries are in their
                // final places, which is why the inner bound shrinks.
                for (int i = 0; i < (itemList.Count - 1); i++)
                {
                    for (int j = 0; j < ((itemList.Count - 1) - i); j++)
                    {
                        // Swapping only on strictly greater keeps equal times in arrival order:
                        // times 2, 1, 1 become 1, 1, 2 with the two 1s in their original order.
                        if (itemList[j].KfTime > itemList[j + 1].KfTime)
                        {
                            KfListDispItem tempItem = itemList[j];
                            itemList[j] = itemList[j + 1];
                            itemList[j + 1] = tempItem;
                        }
                    }
                }
            }

            // Called after sorting so anything the base method does sees the ordered list.
            base.OnListReady();
        }


        private void ProcessKfItem()
        {
            // Three cases keep kfList the same length as itemList: same length copies values in
            // place, longer itemList copies then appends, shorter itemList trims then copies.
            if (itemList.Count == kfList.Count)
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    kfList[i].KfTime = itemList[i].KfTime;
                    kfList[i].Pause = itemList[i].Pause;
                    kfList[i].KfDelegated = itemList[i].KfDelegated;
                    kfList[i].Level = itemList[i].Level;
                }
            }
            else if (itemList.Count > kfList.Count)
            {
                // Rows already in kfList are overwritten; positions past its end get new
                // KfDispItem objects.
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (i < kfList.Count)
                    {
                        kfList[i].KfTime = itemList[i].KfTime;
                        kfList[i].Pause = itemList[i].Pause;
                        kfList[i].KfDelegated = itemList[i].KfDelegated;
                        kfList[i].Level = itemList[i].Level;
                    }
                    else
                    {
                        KfDispItem item = new KfDispItem();


                        item.KfTime = itemList[i].KfTime;
                        item.Pause = itemList[i].Pause;
                        item.KfDelegated = itemList[i].KfDelegated;
                        item.Level = itemList[i].Level;

                        // PropertyChanged for KfList is raised only in the grow and shrink
                        // branches; the equal-length branch relies on each item's own
                        // notifications.
                        kfList.Add(item);
                    }
                }

                // Refresh the KfList
                OnPropertyChanged("KfList");
            }

            else if (itemList.Count < kfList.Count)
            {
                // Starts i at itemList.Count and deletes from the end down to it: with 5 display
                // rows and 3 items, j goes 4 then 3, leaving 3 rows.
                for (int i = kfList.Count - (kfList.Count - itemList.Count), j = (kfList.Count - 1); i <= j; j--)
                    kfList.RemoveAt(j);

                for (int i = 0; i < itemList.Count; i++)
                {
                    kfList[i].KfTime = itemList[i].KfTime;
                    kfList[i].Pause = itemList[i].Pause;
                    kfList[i].KfDelegated = itemList[i].KfDelegated;
                    kfList[i].Level = itemList[i].Level;
                }

                // Refresh the KfList
                OnPropertyChanged("KfList");
            }

            // For the KF_LIST ID the list is sorted, so the first item has the earliest time and
            // the last the latest; Duration is that last KfTime itself, not last minus first. An
            // empty list resets both to zero.
            if (itemList.Count > 0)
            {
                duration.ModifyProperty(itemList[itemList.Count - 1].KfTime);
                startTime.ModifyProperty(itemList[0].KfTime);
            }
            else
            {
                duration.ModifyProperty(Convert.ToSingle(0));
                startTime.ModifyProperty(Convert.ToSingle(0));
            }
        }


        /// <summary>
        /// Appends in arrival order; positions only change when OnListReady sorts.
        /// </summary>
        private void AddKfItem(KfListItem kf)
        {
            var item = new KfListDispItem();

            item.ItemHandle = kf.ItemHandle;
            // The next-item handle is filled from the event's NewDataHandle field.
            item.NextItemHandle = kf.NewDataHandle;
            item.ItemSize = kf.ItemSize;
            item.ItemStatus = kf.ItemStatus;

            item.KfTime = kf.KfTime;
            item.Pause = kf.Pause;
            item.KfDelegated = kf.KfDelegated;
            item.Level = kf.Level;

            itemList.Add(item);
        }


        /// <summary>
        /// Only the four keyframe values are updated; handle, size and status keep the values set
        /// when the item was added. Every item with a matching handle is updated.
        /// </summary>
        private void ModifyKfItem(KfListItem kf)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].ItemHandle == kf.ItemHandle)
                {
                    itemList[i].KfTime = kf.KfTime;
                    itemList[i].Pause = kf.Pause;
                    itemList[i].KfDelegated = kf.KfDelegated;
                    itemList[i].Level = kf.Level;
                }
            }
        }


        /// <summary>
        /// Matches by ItemHandle; an event whose handle is not in itemList changes nothing.
        /// </summary>
        private void RemoveKfItem(KfListItem kf)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].ItemHandle == kf.ItemHandle)
                {
                    itemList.RemoveAt(i);
                }
            }
        }

        #endregion


        protected override void Clear()
        {
        }

    }
}
