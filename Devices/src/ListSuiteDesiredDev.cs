/*
 * Mirrors one suite desired-device list received through a list subscription, keeping the raw
 * items and a parallel list of display items in the same order. Subscription item events drive
 * every local change: NEW_LIST empties both lists, ADD appends, MODIFY replaces in place, REMOVE
 * deletes and END_OF_LIST signals readiness. AddItem, RemoveItem, ModifyItem and ModifyList only
 * send requests through the subscription. None of them adds, replaces or drops a local entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharedEnums;

using CplClient;
using LogNut;
using Devices.CplList;

namespace Devices
{
    /// <summary>
    /// Provides a centralized method for reading and writing the SuiteDesiredDeviceList.
    /// </summary>
    public class ListSuiteDesiredDev : ObservableListBase<ListSuiteDesiredDev.SuiteDesiredDevDispItem>
    {
        #region Variables
        /// <summary>
        /// Raw items in arrival order. Index n here matches index n of the display list itemList.
        /// The list stays null until the first NEW_LIST event.
        /// </summary>
        private List<SuiteDesiredDevItem> suiteDesiredDevList;
        /// <summary>
        /// Next index to hand out on ADD: after NEW_LIST two ADDs get indexes 0 and 1, which leaves
        /// it at 2, and a REMOVE lowers it by one.
        /// </summary>
        private int count;
        #endregion

        #region Constructors

        public ListSuiteDesiredDev(E_LID lid, E_DID did,
            ushort listNumber, E_SubscribeFlags flag) : 
            base(lid, did, listNumber, flag)
        {
            listSub.ReceiveSuiteDesiredDevItemEvent +=
                new CPLListSubscription.ReceiveSuiteDesiredDevItemHandler(OnReceiveSuiteDesiredDev);

            ListReady += new EventHandler(OnSuiteDesiredDevListReady);
        }

        #endregion

        #region Member Functions

        private void OnSuiteDesiredDevListReady(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Inserts the latest SuiteDevice item received into the list.
        /// </summary>
        private void OnReceiveSuiteDesiredDev(object sender,
            SuiteDesiredDevItemEventArgs e)
        {
            // Any exception from a case, such as an ADD arriving before NEW_LIST has created the
            // raw list, is logged here rather than passed back to the subscription.
            try
            {
                switch (e.Status)
                {
                    // Both lists are emptied and the raw list is replaced, so a new list from the
                    // subscription never mixes with entries from an earlier one.
                    case E_ListItemStatusStates.NEW_LIST:
                        if (suiteDesiredDevList != null)
                        {
                            suiteDesiredDevList.Clear();
                        }

                        if (itemList != null)
                        {
                            itemList.Clear();
                        }

                        suiteDesiredDevList = new List<SuiteDesiredDevItem>();
                        count = 0;
                        break;

                    case E_ListItemStatusStates.END_OF_LIST:
                        OnListReady(EventArgs.Empty);
                        break;

                    case E_ListItemStatusStates.ADD:
                        suiteDesiredDevList.Add(e.Item);
                        // The Index set here equals the item's position in both lists, and
                        // ProcessSuiteDesiredDevItem later uses it to find the display item.
                        e.Item.Index = count;

                        count++;

                        SuiteDesiredDevDispItem disp = new SuiteDesiredDevDispItem();
                        // For the suite-1 system config DID, or a DID whose raw value is
                        // 0x1B000000, the fields go into Value1 and Value2. For any other DID they
                        // go into LogicalDID and IsDesired, the same split
                        // ProcessSuiteDesiredDevItem applies.
                        if (DID == CPLHelper.EncodeDIDSystemConfigSuite(
                            SuiteIDType.DID_SystemConfig_Suite_1) ||
                            (int)DID == 0x1B000000)
                        {
                            disp.Value1 = e.Item.LogicalDID;
                            disp.Value2 = e.Item.IsDesired;
                        }
                        else
                        {
                            disp.LogicalDID = e.Item.LogicalDID;
                            disp.IsDesired = e.Item.IsDesired;
                        }

                        // EntryID holds the handle as an int, the form GetItem compares against,
                        // so a display item's EntryID can be passed to RemoveItem or ModifyItem.
                        disp.EntryID = (int)e.Item.ItemHandle;

                        itemList.Add(disp);

                        OnListReady(e);
                        break;

                    // The incoming item replaces the stored one with the same handle at the same
                    // position. Its Index then points ProcessSuiteDesiredDevItem at the display
                    // item to refresh.
                    case E_ListItemStatusStates.MODIFY:
                        // Find the item in the list
                        for (int n = 0; n < itemList.Count; n++)
                        {
                            if (suiteDesiredDevList[n].ItemHandle == e.Item.ItemHandle)
                            {
                                suiteDesiredDevList.RemoveAt(n);
                                suiteDesiredDevList.Insert(n, e.Item);
                                e.Item.Index = n;
                            }
                        }

                        ProcessSuiteDesiredDevItem(e.Item);

                        OnListReady(e);
                        break;

                    case E_ListItemStatusStates.REMOVE:
                        // Find the item in the list
                        for (int n = 0; n < itemList.Count; n++)
                        {
                            // Both the raw list and the display list drop the item.
                            if (suiteDesiredDevList[n].ItemHandle == e.Item.ItemHandle)
                            {
                                suiteDesiredDevList.RemoveAt(n);
                                itemList.RemoveAt(n);
                                count--;
                                // Only the first entry with a matching handle is removed.
                                break;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies the new values onto the display item at rawItem.Index, so it relies on the MODIFY
        /// case having set that index first.
        /// </summary>
        private void ProcessSuiteDesiredDevItem(CplClient.SuiteDesiredDevItem rawItem)
        {
            int n = rawItem.Index;
            if (itemList[n] != null)
            {
                if (DID == CPLHelper.EncodeDIDSystemConfigSuite(
                    SuiteIDType.DID_SystemConfig_Suite_1) ||
                    (int)DID == 0x1B000000)
                {
                    itemList[n].Value1 = rawItem.LogicalDID;
                    itemList[n].Value2 = rawItem.IsDesired;
                }
                else
                {
                    itemList[n].LogicalDID = rawItem.LogicalDID;
                    itemList[n].IsDesired = rawItem.IsDesired;
                }
            }
        }

        /// <summary>
        /// Sends an ADD request with zero handle, size and data handle. The local lists gain the
        /// entry only when the resulting ADD event arrives.
        /// </summary>
        public void AddItem(uint extLogDID, uint extIsDesired)
        {
            SuiteDesiredDevItem item = new SuiteDesiredDevItem();

            item.ItemStatus = (UInt16)E_ListItemStatusStates.ADD;
            item.ItemHandle = 0;
            item.ItemSize = 0;
            item.NewDataHandle = 0;
            item.LogicalDID = extLogDID;
            item.IsDesired = extIsDesired;

            listSub.SetSuiteDesiredDevItem(DID, LID, ListNumber, item);
        }

        /// <summary>
        /// An unknown entryID sends nothing. A known one has its stored raw item relabelled REMOVE
        /// in place before being sent.
        /// </summary>
        public void RemoveItem(int entryID)
        {
            SuiteDesiredDevItem item = GetItem(entryID);
            if (item != null)
            {
                item.ItemStatus = (UInt16)E_ListItemStatusStates.REMOVE;
                listSub.SetSuiteDesiredDevItem(DID, LID, ListNumber, item);
            }
        }

        /// <summary>
        /// Keeps the stored item's handle, size and data handle so the request names the same
        /// entry, and only the two values change. Nothing is sent for an unknown entryID.
        /// </summary>
        public void ModifyItem(int entryID, uint extLogDID, uint extIsDesired)
        {
            SuiteDesiredDevItem item = new SuiteDesiredDevItem();
            SuiteDesiredDevItem findItem = GetItem(entryID);

            if (findItem != null)
            {
                item.ItemStatus = (UInt16)E_ListItemStatusStates.MODIFY;

                item.ItemHandle = findItem.ItemHandle;
                item.ItemSize = findItem.ItemSize;
                item.NewDataHandle = findItem.NewDataHandle;
                item.LogicalDID = extLogDID;
                item.IsDesired = extIsDesired;

                listSub.SetSuiteDesiredDevItem(DID, LID, ListNumber, item);
            }
        }

        private SuiteDesiredDevItem GetItem(int entryID)
        {
            foreach (SuiteDesiredDevItem item in suiteDesiredDevList)
            {
                // Matches by the handle cast to int, and returns null when no item matches.
                if ((int)item.ItemHandle == entryID)
                {
                    return item;
                }
            }

            return null;
        }

        public List<SuiteDesiredDevItem> GetList()
        {
            // Returns the live raw list rather than a copy, and it is null before the first
            // NEW_LIST.
            return suiteDesiredDevList;
        }

        public SuiteDesiredDevItem ElementAt(int i)
        {
            return (suiteDesiredDevList.ElementAt(i));
        }

        public SuiteDesiredDevDispItem GetDisplayItem(int i)
        {
            return (itemList[i]);
        }

        /// <summary>
        /// Marks every stored raw item MODIFY in place and resends each one with its values as they
        /// are.
        /// </summary>
        public void ModifyList()
        {
            foreach (SuiteDesiredDevItem item in suiteDesiredDevList)
            {
                item.ItemStatus = (UInt16)E_ListItemStatusStates.MODIFY;
                listSub.SetSuiteDesiredDevItem(DID, LID, ListNumber, item);
            }
        }
        #endregion

        /// <summary>
        /// Display form of one raw item. Depending on the owning list's DID, either Value1 and
        /// Value2 or LogicalDID and IsDesired are filled, and the other pair is left at 0.
        /// </summary>
        public class SuiteDesiredDevDispItem
        {
            private uint logicalDID;
            private uint isDesired;
            private uint value1;
            private uint value2;
            private int entryID;

            public uint LogicalDID
            {
                get { return logicalDID; }
                set { logicalDID = value; }
            }

            public uint IsDesired
            {
                get { return isDesired; }
                set { isDesired = value; }
            }

            public uint Value1
            {
                get { return value1; }
                set { value1 = value; }
            }

            public uint Value2
            {
                get { return value2; }
                set { value2 = value; }
            }

            public int EntryID
            {
                get { return entryID; }
                set { entryID = value; }
            }
        }

    }//end class
}//end namespace
