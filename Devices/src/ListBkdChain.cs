/*
 * Turns a subscribed stream of raw background chain items into observable display elements. Raw
 * events only edit bkdChainItemList, and ProcessBkdChainItem then regenerates the whole display
 * itemList from it. The listEnded flag holds those rebuilds back until the initial load has ended.
 * BkdChainDispElement raises PropertyChanged for its chain ID and its state array.
 */
using System;
using System.Collections.Generic;
using SharedEnums;
using CplClient;
using Devices.CplList;
using System.ComponentModel;
using LogNut;

namespace Devices
{
    public class ListBkdChain : ObservableListBase<ListBkdChain.BkdChainDispElement>
    {
         List<BkdChainItem> bkdChainItemList;
         /// <summary>
         /// False from ListStart until ListEnd; while it is false, item events touch only the raw
         /// list.
         /// </summary>
         bool listEnded;
        public ListBkdChain(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            try
            {
                if (listSub != null)
                {
                    // The list is rebuilt on ready, and again on each add, modify or delete after
                    // list end.
                    listSub.ReceivedBkdChainEvent += listSub_ReceivedBkdChainEvent;
                    ListReady += ListBkdChain_ListReadyEvent;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void listSub_ReceivedBkdChainEvent(object sender, BkdChainEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // Reuses the existing raw list when there is one, so a restarted list begins
                    // from empty without replacing the collection.
                    case E_ListItemStatusStates.ListStart:
                        if (bkdChainItemList != null)
                            bkdChainItemList.Clear();
                        else
                            bkdChainItemList = new List<BkdChainItem>();
                        listEnded = false;
                        break;
                    case E_ListItemStatusStates.ListEnd:
                        // Because the flag is set here, every item event from now on rebuilds the
                        // display list at once.
                        listEnded = true;
                        OnListReady();
                        break;
                    case E_ListItemStatusStates.ItemAdded:
                        bkdChainItemList.Add(e.Item);
                        if (listEnded)
                            ProcessBkdChainItem();
                        break;
                    case E_ListItemStatusStates.ItemModified:
                        // Replaces every entry that has the matching ItemHandle at its own index,
                        // keeping the order. An unknown handle leaves the list as it was.
                        for (int i = 0; i < bkdChainItemList.Count; i++)
                        {
                            if (bkdChainItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                bkdChainItemList.RemoveAt(i);
                                bkdChainItemList.Insert(i, e.Item);
                            }
                        }
                        if (listEnded)
                            ProcessBkdChainItem();
                        break;
                    case E_ListItemStatusStates.ItemDeleted:
                        for (int i = 0; i < bkdChainItemList.Count; i++)
                        {
                            if (bkdChainItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                bkdChainItemList.RemoveAt(i);
                            }
                        }
                        if (listEnded)
                            ProcessBkdChainItem();
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void ListBkdChain_ListReadyEvent(object sender, EventArgs e)
        {
            try
            {
                ProcessBkdChainItem();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Discards all display elements and creates fresh ones from every raw item. One changed
        /// chain therefore recreates the whole list, and earlier element objects are no longer in
        /// it. Only ChainID and MEBkdChainState are carried over.
        /// </summary>
        void ProcessBkdChainItem()
        {
            try
            {
                itemList.Clear();
                foreach (var item in bkdChainItemList)
                {
                    BkdChainDispElement bkdChainDispElement = new BkdChainDispElement();
                    bkdChainDispElement.ChainID = item.ChainID;
                    bkdChainDispElement.MEBkdChainState = item.MEBkdChainState;

                    itemList.Add(bkdChainDispElement);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Raises PropertyChanged for ChainID only when its value actually changes, but for
        /// MEBkdChainState on every set.
        /// </summary>
        public class BkdChainDispElement : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;

            private ushort chainID = 0;

            private void OnPropertyChanged(string prop)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }

            public uint Handle { get; set; }
            /// <summary>
            /// Fixed at five entries. The setter copies exactly five elements in, so a null or
            /// shorter source throws; the getter returns the owned array.
            /// </summary>
            private ushort[] meBkdChainState = new ushort[5];
            public ushort[] MEBkdChainState
            {
                get
                {
                    return meBkdChainState;
                }
                set
                {
                    Array.Copy(value, meBkdChainState, 5);
                    OnPropertyChanged("MEBkdChainState");
                }
            }

            public ushort ChainID
            {
                get
                {
                    return chainID;
                }
                set
                {
                    if (chainID != value)
                    {
                        chainID = value;
                        OnPropertyChanged("ChainID");
                    }
                }
            }
        }
    }
}
