/*
 * Keeps a local copy of a remote list of 32-bit values and rebuilds a display list from it. Item
 * events arrive in OnReceiveUInt32. A begin status clears the raw list, added items are appended,
 * and an end status calls OnListReady; the ListReady handler then rebuilds the display list.
 * Modified and deleted items change the raw list in place and rebuild the display list at once.
 * ModifyItem finds a stored item by its handle, changes its value and sends it back through the
 * same subscription.
 */
using System;
using System.Collections.Generic;
using LogNut;
using SharedEnums;
using CplClient;
using Devices.CplList;

namespace Devices
{
    public class ListUInt32 : ObservableListBase<ListUInt32.UInt32DispItem>
    {
        #region Constructors

        public ListUInt32(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag)
            : base(lid, did, listNumber, flag)
        {
            // These two handlers wired here carry every incoming change. Each catches and logs its
            // own exceptions.
            listSub.ReceiveUInt32ItemEvent += OnReceiveUInt32;
            ListReady += OnUInt32ListReady;
        }

        #endregion

        #region Properities

        /// <summary>
        /// Holds the raw items in arrival order. The display list is always rebuilt from this list.
        /// </summary>
        private List<UInt32Item> uint32List = null;

        /// <summary>
        /// The list is created on first access, so callers never see null.
        /// </summary>
        public List<UInt32Item> UInt32List
        {
            get
            {
                if (uint32List == null)
                {
                    uint32List = new List<UInt32Item>();
                }
                return uint32List;
            }
        }

        #endregion

        #region Receive

        private void OnUInt32ListReady(object sender, EventArgs e)
        {
            try
            {
                ProcessUInt32Item();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnReceiveUInt32(object sender, UInt32ItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // Between begin and end, added items go only into the raw list. The display
                    // list is rebuilt when ListReady fires, not once per item.
                    case E_ListItemStatusStates.ItemListBegin:
                        // trigger to clear
                        UInt32List.Clear();
                        break;
                    case E_ListItemStatusStates.ItemListEnd:
                        OnListReady();
                        break;
                    case E_ListItemStatusStates.ItemAdded:
                        UInt32List.Add(e.Item);
                        break;
                    case E_ListItemStatusStates.ItemModified:

                        // The loop does not stop at the first match. Every entry with the same
                        // handle is replaced, and each keeps its position in the list.
                        for (int i = 0; i < UInt32List.Count; i++)
                        {
                            if (UInt32List[i].ItemHandle == e.Item.ItemHandle)
                            {
                                UInt32List.RemoveAt(i);
                                UInt32List.Insert(i, e.Item);
                            }
                        }

                        ProcessUInt32Item();

                        break;
                    case E_ListItemStatusStates.ItemDeleted:
                        // Only the first entry with a matching handle is removed. If no entry
                        // matches, the list is left unchanged but the display list is still
                        // rebuilt.
                        for (int i = 0; i < UInt32List.Count; i++)
                        {
                            if (UInt32List[i].ItemHandle == e.Item.ItemHandle)
                            {
                                UInt32List.RemoveAt(i);
                                break;
                            }
                        }

                        ProcessUInt32Item();

                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clears and refills the display list from the raw list, so it always matches the raw
        /// list's order and contents. EntryID is the item handle cast to Int32.
        /// </summary>
        private void ProcessUInt32Item()
        {
            // add the uint32 to the list
            itemList.Clear();

            foreach (UInt32Item uint32Item in UInt32List)
            {
                UInt32DispItem dispItem = new UInt32DispItem();
                dispItem.Value = uint32Item.Value;
                dispItem.EntryID = (Int32)uint32Item.ItemHandle;

                itemList.Add(dispItem);
            }
        }

        #endregion

        #region Send

        /// <summary>
        /// The value is cast to uint, so a negative int wraps; for example, -1 becomes 4294967295.
        /// The stored item is changed in place before sending, and the display list is not rebuilt
        /// here. An unknown entryID sends nothing.
        /// </summary>
        public void ModifyItem(int entryID, int value)
        {
            UInt32Item item = GetItem(entryID);
            if (item != null)
            {
                item.ItemStatus = (ushort)E_ListItemStatusStates.ItemModified;
                item.Value = (uint)value;

                listSub.SetUInt32Item(DID, LID, ListNumber, item);
            }
        }

        /// <summary>
        /// entryID is truncated to 16 bits before the comparison. For example, 65537 becomes 1 and
        /// matches handle 1. Returns the first match, or null if there is none.
        /// </summary>
        private UInt32Item GetItem(int entryID)
        {
            foreach (UInt32Item item in UInt32List)
            {
                if (item.ItemHandle == (ushort)entryID)
                {
                    return item;
                }
            }

            return null;
        }

        #endregion

        #region UInt32DispItem

        /// <summary>
        /// A plain value pair built by ProcessUInt32Item for display, holding the value and the
        /// handle as EntryID.
        /// </summary>
        public class UInt32DispItem
        {
            #region Properities

            private UInt32 uint32Value = 0;
            private Int32 entryID = 0;

            public UInt32 Value
            {
                get { return uint32Value; }
                set { uint32Value = value; }
            }

            public Int32 EntryID
            {
                get { return entryID; }
                set { entryID = value; }
            }

            #endregion
        }
        #endregion
    }
}
