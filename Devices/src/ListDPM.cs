/*
 * Keeps a local copy of a subscribed DPM list and turns it into display items. Events from listSub
 * arrive at OnReceiveDPM, which edits DPMList by item handle. After each added, modified or
 * deleted item, ProcessDPMItem rebuilds the base's itemList from DPMList, and it does the same
 * when the ListReady event is handled. The start-of-download status empties DPMList, and the
 * download-complete status calls the base's OnListReady. Exceptions in either handler are logged
 * and not rethrown.
 */
namespace Devices
{
    using CplClient;
    using System;
    using System.Collections.Generic;

    using Devices.CplList;
    using SharedEnums;

    using LogNut;

    public class ListDPM : ObservableListBase<ListDPM.DPMDispItem>
    {
        /// <summary>
        /// Raw items in the order they arrived; read and written only through DPMList.
        /// </summary>
        List<DPMItem> dpmList;

        public List<DPMItem> DPMList
        {
            get
            {
                // The list is created on first access, so callers of DPMList never get null.
                if (dpmList == null)
                {
                    dpmList = new List<DPMItem>();
                }
                return dpmList;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListDPM"/> class.
        /// </summary>
        /// <param name="lid">The li.</param>
        /// <param name="did">The di.</param>
        /// <param name="listNumber">The list number.</param>
        /// <param name="flag">The flag.</param>
        public ListDPM(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag)
            : base(lid, did, listNumber, flag)
        {
            // listSub comes from the base, whose constructor has already run by this point, so the
            // subscription exists when the handler is attached.
            listSub.ReceiveDPMItemEvent += new CPLListSubscription.ReceiveDPMItemHandler(OnReceiveDPM);
            // Each ListReady rebuilds the display list from whatever DPMList holds at that moment.
            ListReady += OnDPMListReady;
        }

        private void OnDPMListReady(object sender, EventArgs e)
        {
            try
            {
                ProcessDPMItem();
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so whoever raised ListReady never sees them.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Called when [receive DPM].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DPMItemEventArgs"/> instance containing the event data.</param>
        private void OnReceiveDPM(object sender, DPMItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // The item carried by this status is not stored; only the old contents are
                    // dropped, so a new download does not stack onto earlier entries.
                    case E_ListItemStatusStates.SomeDataPresentAdded: //First Received event will be Cleared
                        DPMList.Clear();
                        break;
                    case E_ListItemStatusStates.InitialDataDownloadComplete:
                        OnListReady(); //Entire List is now in our memory and ready to use
                        break;
                    case E_ListItemStatusStates.Added:
                        // The item is appended with no duplicate check, so the same handle
                        // arriving twice gives two entries.
                        DPMList.Add(e.Item);

                        ////Updated Dispatching List
                        ProcessDPMItem();

                        break;
                    case E_ListItemStatusStates.Modified:
                        // Each match is replaced in place, so its position is kept. The loop has
                        // no break, so every entry with this handle is replaced. If nothing
                        // matches, the item is not added.
                        for (int k = 0; k < DPMList.Count; k++)
                        {
                            if (DPMList[k].ItemHandle == e.Item.ItemHandle)
                            {
                                DPMList.RemoveAt(k);
                                DPMList.Insert(k, e.Item);
                            }
                        }

                        ////Updated Dispatching List
                        ProcessDPMItem();

                        break;
                    case E_ListItemStatusStates.Deleted:
                        // Only the first entry with this handle is removed; the break stops the
                        // scan straight after RemoveAt, before the shifted indices are used.
                        for (int k = 0; k < DPMList.Count; k++)
                        {
                            if (DPMList[k].ItemHandle == e.Item.ItemHandle)
                            {
                                DPMList.RemoveAt(k);
                                break;
                            }
                        }

                        ////Updated Dispatching List
                        ProcessDPMItem();

                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Processes the DPM item.
        /// </summary>
        private void ProcessDPMItem()
        {
            // itemList is cleared and rebuilt in full on every call, and this runs once per Added,
            // Modified or Deleted event, so the cost grows with the list size.
            itemList.Clear();
            foreach (var item in DPMList)
            {
                DPMDispItem val = new DPMDispItem();
                val.DpmID = item.DpmID;
                // Convert.ToBoolean turns each raw flag into a bool for display.
                val.IsInstalled = Convert.ToBoolean(item.IsInstalled);
                val.IsInUsed = Convert.ToBoolean(item.IsInUsed);
                itemList.Add(val);
            }
        }

        /// <summary>
        /// One display row per DPM item. Its setters raise no change notification, so edits to an
        /// instance are not announced; only rebuilding itemList replaces rows.
        /// </summary>
        public class DPMDispItem
        {
            private int dpmID;
            private bool isInstalled;
            private bool isInUsed;

            public int DpmID
            {
                get { return dpmID; }
                set
                {
                    dpmID = value;
                }
            }

            public bool IsInstalled
            {
                get { return isInstalled; }
                set { isInstalled = value; }
            }

            public bool IsInUsed
            {
                get { return isInUsed; }
                set { isInUsed = value; }
            }
        }
    }
}
