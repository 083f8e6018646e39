/*
 * Keeps the key chain items received through the list subscription and shows them as an observable
 * list of display elements. Items are stored in arrival order in keyChainItemList and updated in
 * place by modify and remove events. They are copied into itemList only in the ListReady handler.
 */
using System;
using System.Collections.Generic;
using SharedEnums;
using CplClient;

namespace Devices
{
    public class ListKeyChain : Devices.CplList.ObservableListBase<ListKeyChain.KeyChainDispElement>
    {
        List<CplClient.KeyChainItem> keyChainItemList;

        public ListKeyChain(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            try
            {
                // Without a subscription no handlers are attached, and the list stays empty.
                if (listSub != null)
                {
                    listSub.ReceivedKeyChainEvent += new CPLListSubscription.ReceivedKeyChainEventHandler(listSub_ReceivedKeyChainEvent);
                    this.ListReady += new EventHandler(ListKeyChain_ListReadyEvent);
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        void listSub_ReceivedKeyChainEvent(object sender, KeyChainEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // The existing list is reused, so keyChainItemList is null only until the
                    // first ListDataBegin; an AddItem before then throws and is logged.
                    case E_ListItemStatusStates.ListDataBegin:
                        if (keyChainItemList != null)
                            keyChainItemList.Clear();
                        else
                            keyChainItemList = new List<CplClient.KeyChainItem>();
                        break;
                    case E_ListItemStatusStates.ListDataComplete:
                        OnListReady();
                        break;
                    case E_ListItemStatusStates.AddItem:
                        keyChainItemList.Add(e.Item);
                        break;
                    // Replaces every entry with the same handle in place; the display list is not
                    // rebuilt until the next ListReady.
                    case E_ListItemStatusStates.ModifyItem:
                        for (int i = 0; i < keyChainItemList.Count; ++i)
                        {
                            if (keyChainItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                keyChainItemList.RemoveAt(i);
                                keyChainItemList.Insert(i, e.Item);
                            }
                        }
                        break;
                    case E_ListItemStatusStates.RemoveItem:
                        // After RemoveAt, the next entry shifts into position i and is not
                        // checked: removing handle 7 from [7, 7] leaves [7].
                        for (int i = 0; i < keyChainItemList.Count; ++i)
                        {
                            if (keyChainItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                keyChainItemList.RemoveAt(i);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        void ListKeyChain_ListReadyEvent(object sender, EventArgs e)
        {
            try { ProcessKeyChainItem(); }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// Handle is not copied, so every display element keeps Handle at 0. If ListReady comes
        /// before any ListDataBegin, the null list throws and is logged.
        /// </summary>
        void ProcessKeyChainItem()
        {
            try
            {
                itemList.Clear();

                foreach (CplClient.KeyChainItem item in keyChainItemList)
                {
                    KeyChainDispElement listItem = new KeyChainDispElement();
                    listItem.ChainID = item.ChainID;
                    listItem.MEKeyerState = item.MEKeyerState;
                    itemList.Add(listItem);
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        public class KeyChainDispElement : System.ComponentModel.INotifyPropertyChanged 
        {
            uint handle;
            ushort chainID;
            /// <summary>
            /// Always five entries; the setter copies into this array rather than keeping the
            /// caller's.
            /// </summary>
            ushort[] meKeyerState = new ushort[5];

            public uint Handle {
                get { return handle; }
                set { handle = value;}
            }
            /// <summary>
            /// The getter returns the internal array, so changes made through it raise no
            /// PropertyChanged.
            /// </summary>
            public ushort[] MEKeyerState {
                get{ return meKeyerState; }
                // The first five values are copied, so longer arrays are cut and null or shorter
                // ones make Array.Copy throw. It notifies on every set, unlike ChainID, which
                // notifies only on a change.
                set{ Array.Copy(value, meKeyerState,5); OnPropertyChanged("MEKeyerState");}
            }
            public ushort ChainID
            {
                get { return chainID; }
                set
                {
                    if (chainID != value)
                    {
                        chainID = value;
                        OnPropertyChanged ("ChainID");
                    }
                }
            }
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            private void OnPropertyChanged(string prop) {
                if(PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
                }
            }
        }
    }
}
