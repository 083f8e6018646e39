/*
 * Mirrors a router list as an observable collection of ListItem entries. The base subscription
 * (listSub) delivers one ListItemEventArgs per update, and OnReceiveRouterListItem applies it to
 * itemList by its status: it clears, appends, replaces or removes entries matched by ItemHandle.
 * It then raises the matching ItemsCleared, ItemAdded, ItemChanged or ItemRemoved event after the
 * list has changed. A ListReady status is passed to the base class's OnListReady, and GetItem
 * looks up a loaded entry by its Value.
 */
using System;
using System.Xml.Serialization;
using CplClient;
using Devices.CplList;
using LogNut;
using SharedEnums;

namespace Devices
{
    public class ListGeneralItem:ObservableListBase<ListItem>
    {
        #region Delegates

        /// <summary>
        /// Each item event is raised after itemList already reflects the change, so a handler that
        /// reads the list sees the new state.
        /// </summary>
        public delegate void ItemAddedHandler(ListItem item);

        public event ItemAddedHandler ItemAdded;

        public delegate void ItemChangedHandler(ListItem item);

        public event ItemChangedHandler ItemChanged;

        public delegate void ItemRemovedHandler(ListItem item);

        public event ItemRemovedHandler ItemRemoved;

        public delegate void ItemsClearedHandler();

        public event ItemsClearedHandler ItemsCleared;

        #endregion

        #region Constructor

        public ListGeneralItem(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            // Both constructors hook the same handler, so updates are applied whichever overload
            // built the list.
            listSub.ReceiveListItemEvent += OnReceiveRouterListItem;
        }

        public ListGeneralItem(E_LID lid, E_DID did,UInt16 listnumber, E_SubscribeFlags flag)
            : base(lid, did, listnumber, flag)
        {
            listSub.ReceiveListItemEvent += OnReceiveRouterListItem;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Runs once for every update from listSub, and the status selects the single edit applied
        /// to itemList.
        /// </summary>
        private void OnReceiveRouterListItem(object sender, ListItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case E_ListItemStatusStates.Clear: // status 0
                        {
                            if (itemList != null)
                            {
                                itemList.Clear();
                            }
                            if (ItemsCleared != null)
                            {
                                ItemsCleared.Invoke();
                            }
                        }
                        break;
                    case E_ListItemStatusStates.ListReady: // status 4
                        {
                            OnListReady();
                        }
                        break;
                    case E_ListItemStatusStates.New: // status 1
                        {
                            // The item is appended without a handle check, so a repeated New for
                            // the same ItemHandle yields two entries.
                            itemList.Add(e.Item);
                            if (ItemAdded != null)
                            {
                                ItemAdded(e.Item);
                            }
                        }
                        break;
                    case E_ListItemStatusStates.Change: // status 2
                        {
                            // The changed item is swapped in at the same index, so the order of
                            // the list is kept.
                            for (int i = 0; i < itemList.Count; i++)
                            {
                                if (itemList[i].ItemHandle == e.Item.ItemHandle)
                                {
                                    itemList.RemoveAt(i);
                                    itemList.Insert(i, e.Item);
                                    if (ItemChanged != null)
                                    {
                                        ItemChanged(e.Item);
                                    }
                                }
                            }
                        }
                        break;
                    case E_ListItemStatusStates.Delete: // status 3
                        {
                            // Entries whose ItemHandle matches the deleted item are removed, and
                            // ItemRemoved is raised with the incoming item rather than the stored
                            // one.
                            for (int i = 0; i < itemList.Count; i++)
                            {
                                if (itemList[i].ItemHandle == e.Item.ItemHandle)
                                {
                                    itemList.RemoveAt(i);
                                    if (ItemRemoved != null)
                                    {
                                        ItemRemoved(e.Item);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including ones thrown by event subscribers, are logged here and are
                // not passed back to listSub.
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Scans the list and returns the first item whose Value equals the argument by string
        /// equality, or null when none match or the list is empty.
        /// </summary>
        public ListItem GetItem(string value)
        {
            foreach (ListItem item in itemList)
            {
                if (item.Value == value)
                {
                    return item;
                }
            }
            return null;
        }

        #endregion

    }
}
