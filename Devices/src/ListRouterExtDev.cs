/*
 * Keeps a raw list of router-source to external-device items, fed by the list subscription's
 * receive events, and rebuilds the display rows from it. Rows are rebuilt on ListReady, after
 * every Change or Delete, and whenever any external device's name property changes. AddItem,
 * RemoveItem and ModifyItem send requests through listSub.SetRtrExtDevItem, and only the events
 * received back add or remove raw items. Each row's EntryID holds its raw item's handle, which is
 * the key RemoveItem and ModifyItem use to find the raw item again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using CplClient;
using Devices.CplList;
using Devices.CplParameters;
using LogNut;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// List of router-source to external-device assignments. Each row resolves the device name from
    /// the frame's external devices.
    /// </summary>
    public class ListRouterExtDev : DispatcherListBase<ListRouterExtDev.RtrSrcExtDevDispItem>, IPIDSubscriber
    {

        #region Display Item Class

        /// <summary>
        /// Raises no PropertyChanged, so a changed value only reaches the view because
        /// ProcessRtrSrcAndExtDevItem discards every row and adds fresh ones.
        /// </summary>
        public class RtrSrcExtDevDispItem
        {
            private UInt16 extDevID;
            public UInt16 ExtDevID
            {
                get
                {
                    return extDevID;
                }
                set
                {
                    extDevID = value;
                }
            }

            private UInt16 extDevType;
            public UInt16 ExtDevType
            {
                get
                {
                    return extDevType;
                }
                set
                {
                    extDevType = value;
                }
            }

            private string rtrSrcName;
            public string RtrSrcName
            {
                get
                {
                    return rtrSrcName;
                }
                set
                {
                    rtrSrcName = value;
                }
            }

            /// <summary>
            /// Copied from the received item; AddItem always sends 0 here.
            /// </summary>
            private byte validRtrSrc;
            public byte ValidRtrSrc
            {
                get
                {
                    return validRtrSrc;
                }
                set
                {
                    validRtrSrc = value;
                }
            }

            private string extDevName;
            public string ExtDevName
            {
                get
                {
                    return extDevName;
                }
                set
                {
                    extDevName = value;
                }
            }

            /// <summary>
            /// The handle is cast to int here, and GetItem(int) applies the same cast, so an
            /// EntryID taken from a row finds its raw item.
            /// </summary>
            private int entryID;
            public int EntryID
            {
                get
                {
                    return entryID;
                }
                set
                {
                    entryID = value;
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Stays null until the first Clear status. Before that, rebuilding or any GetItem call
        /// throws on the foreach.
        /// </summary>
        private List<RtrSrcAndExtDevItem> rtrSrcAndExtDevList;
        #endregion

        #region Constructor
        /// <summary>
        /// listSub is dereferenced without a check, so the base constructor must have created it.
        /// </summary>
        public ListRouterExtDev(E_LID lid, E_DID did, E_SubscribeFlags flag) : base(lid, did, flag)
        {
            PIDSubscriber = this;
            listSub.ReceiveRtrSrcAndExtDevEvent += OnReceiveRtrSrcAndExtDev;
            ListReady += OnRouterExtDevListReady;
        }
        #endregion

        /// <summary>
        /// Runs after OnListReady, once the whole list has arrived. The catch matters because
        /// ProcessRtrSrcAndExtDevItem has no handler of its own.
        /// </summary>
        private void OnRouterExtDevListReady(object sender, EventArgs e)
        {
            try
            {
                ProcessRtrSrcAndExtDevItem();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Event Handling

        private void OnReceiveRtrSrcAndExtDev(object sender, RtrSrcAndExtDevItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case E_ListItemStatusStates.Clear: // status 0
                        {
                            if (rtrSrcAndExtDevList != null)
                            {
                                rtrSrcAndExtDevList.Clear();
                            }
                            // Clear always replaces the list. A New arriving before the first
                            // Clear throws a NullReferenceException, which is only logged.
                            rtrSrcAndExtDevList = new List<RtrSrcAndExtDevItem>();
                        }
                        break;
                    case E_ListItemStatusStates.ListReady: // status 4
                        {
                            OnListReady();
                        }
                        break;
                    case E_ListItemStatusStates.New: // status 1
                        {
                            rtrSrcAndExtDevList.Add(e.Item);
                        }
                        break;
                    case E_ListItemStatusStates.Change: // status 2
                        {
                            // There is no break here, so every item sharing the handle is
                            // replaced. RemoveAt followed by Insert keeps Count unchanged, so the
                            // loop bounds stay valid.
                            for (int i = 0; i < rtrSrcAndExtDevList.Count; i++)
                            {
                                if (rtrSrcAndExtDevList[i].ItemHandle == e.Item.ItemHandle)
                                {
                                    rtrSrcAndExtDevList.RemoveAt(i);
                                    rtrSrcAndExtDevList.Insert(i, e.Item);
                                }
                            }
                            // Change and Delete rebuild the rows right away; New waits for
                            // ListReady.
                            ProcessRtrSrcAndExtDevItem();
                        }
                        break;
                    case E_ListItemStatusStates.Delete: // status 3
                        {
                            for (int i = 0; i < rtrSrcAndExtDevList.Count; i++)
                            {
                                if (rtrSrcAndExtDevList[i].ItemHandle == e.Item.ItemHandle)
                                {
                                    rtrSrcAndExtDevList.RemoveAt(i);
                                    // Stops at the first match, so one Delete removes one item
                                    // even if handles repeat.
                                    break;
                                }
                            }
                            ProcessRtrSrcAndExtDevItem();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region Process
        /// <summary>
        /// Builds rows from the raw list; EntryID carries the item handle so edits can find their
        /// source item.
        /// </summary>
        private void ProcessRtrSrcAndExtDevItem()
        {
            // Old row objects are dropped, so rows held from an earlier GetDispItem call no longer
            // belong to the list.
            itemList.Clear();
            foreach (RtrSrcAndExtDevItem rtrSrcAndEntry in rtrSrcAndExtDevList)
            {
                RtrSrcExtDevDispItem entryToBeDisplayed = new RtrSrcExtDevDispItem();
                entryToBeDisplayed.ExtDevID = rtrSrcAndEntry.ExtDevID;
                entryToBeDisplayed.ExtDevType = rtrSrcAndEntry.ExtDevType;
                entryToBeDisplayed.RtrSrcName = rtrSrcAndEntry.RtrSrcName;
                entryToBeDisplayed.ValidRtrSrc = rtrSrcAndEntry.ValidRtrSrc;
                // Resolved on every rebuild, and null when no external device has a matching
                // index.
                entryToBeDisplayed.ExtDevName = GetDeviceName(entryToBeDisplayed.ExtDevID);
                entryToBeDisplayed.EntryID = (int)rtrSrcAndEntry.ItemHandle;
                itemList.Add(entryToBeDisplayed);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sends a New request with zeroed handle fields. The item only appears when the control
        /// system echoes it back through OnReceiveRtrSrcAndExtDev.
        /// </summary>
        public void AddItem(UInt16 extDevID, UInt16 extDevType, string routerSourceName)
        {
            RtrSrcAndExtDevItem item = new RtrSrcAndExtDevItem();
            // Only the New status and the three fields below carry meaning in this request.
            item.ItemStatus = (UInt16)E_ListItemStatusStates.New;
            // The handle that rows later carry as EntryID comes from the item received back, not
            // from this request.
            item.ItemHandle = 0x00;
            item.ItemSize = 0x00;
            item.NewDataHandle = 0x00;
            item.ExtDevID = extDevID;
            item.ExtDevType = extDevType;
            item.RtrSrcName = routerSourceName;
            item.ValidRtrSrc = 0x00;

            // All three edit methods send with the same VerifyFile flag.
            listSub.SetRtrExtDevItem(DID, LID, (UInt16)E_UpdateFlags.VerifyFile, item);
        }

        public void RemoveItem(int entryID)
        {
            // GetItem returns null for an unknown entryID, and setting ItemStatus then throws
            // NullReferenceException.
            RtrSrcAndExtDevItem item = GetItem(entryID);
            // GetItem returns the cached object itself, so this status is also written into the
            // raw list.
            item.ItemStatus = (UInt16)E_ListItemStatusStates.Delete;

            listSub.SetRtrExtDevItem(DID, LID, (UInt16)E_UpdateFlags.VerifyFile, item);
        }

        public void ModifyItem(int entryID, string routerSourceName, UInt16 extDevID, UInt16 extDevType)
        {
            RtrSrcAndExtDevItem item = GetItem(entryID);
            // Changes the cached raw item in place before sending. The raw list already holds the
            // new values while the rows show the old ones until the next rebuild.
            item.ItemStatus = (UInt16)E_ListItemStatusStates.Change;

            item.ExtDevID = extDevID;
            item.ExtDevType = extDevType;
            item.RtrSrcName = routerSourceName;
            listSub.SetRtrExtDevItem(DID, LID, (UInt16)E_UpdateFlags.VerifyFile, item);
        }

        /// <summary>
        /// Rebuilds the rows, marshalling to the UI thread when called off it; on the dispatcher
        /// thread itself, rebuilds directly.
        /// </summary>
        private void UpdateDeviceName()
        {
            // With no Dispatcher, the rebuild runs on the calling thread.
            if ((Dispatcher != null) && (!Dispatcher.CheckAccess()))
            {
                // BeginInvoke only queues the rebuild, so this returns before the rows change.
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send,
                    new Action(ProcessRtrSrcAndExtDevItem));
            }
            else
            {
                ProcessRtrSrcAndExtDevItem();
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Skips rebuilding before the first Clear, when the raw list is still null.
                if (rtrSrcAndExtDevList != null)
                {
                    UpdateDeviceName();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private string GetDeviceName(UInt16 devID)
        {
            foreach (ExternalDevice device in Frame.Instance.ExternalDevices)
            {
                int sysConfigIndex = 0;
                int devIndex = 0;
                // The device index decoded from the DID is what matches ExtDevID.
                CPLHelper.GetKeyerID(device.DID, out sysConfigIndex, out devIndex, true);
                // devIndex is an int compared with the UInt16 ID. The first device that matches
                // wins.
                if (devIndex == devID)
                {
                    // Convert.ToString returns an empty string for a null property value.
                    return Convert.ToString(device.DeviceName.Property);
                }
            }
            return null;
        }

        /// <summary>
        /// The GetDispItem overloads search rows, not raw items, so they see the state as of the
        /// last rebuild and return the first match or null.
        /// </summary>
        public RtrSrcExtDevDispItem GetDispItem(int entryID)
        {
            foreach (RtrSrcExtDevDispItem item in itemList)
            {
                if (item.EntryID == entryID)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// String == compares values, so a null argument matches a row whose name is null.
        /// </summary>
        public RtrSrcExtDevDispItem GetDispItem(string routerSource)
        {
            foreach (RtrSrcExtDevDispItem item in itemList)
            {
                if (item.RtrSrcName == routerSource)
                {
                    return item;
                }
            }
            return null;
        }

        public RtrSrcExtDevDispItem GetDispItem(UInt16 devID)
        {
            foreach (RtrSrcExtDevDispItem item in itemList)
            {
                if (item.ExtDevID == devID)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The GetItem overloads search the raw list and return the first match or null.
        /// </summary>
        private RtrSrcAndExtDevItem GetItem(int entryID)
        {
            foreach (RtrSrcAndExtDevItem item in rtrSrcAndExtDevList)
            {
                if ((int)(item.ItemHandle) == entryID)
                {
                    return item;
                }
            }
            return null;
        }

        private RtrSrcAndExtDevItem GetItem(string routerSource)
        {
            foreach (RtrSrcAndExtDevItem item in rtrSrcAndExtDevList)
            {
                // Equals is called on the stored name, so an item with a null RtrSrcName throws
                // here.
                if (item.RtrSrcName.Equals(routerSource))
                {
                    return item;
                }
            }
            return null;
        }

        private RtrSrcAndExtDevItem GetItem(UInt16 devID)
        {
            foreach (RtrSrcAndExtDevItem item in rtrSrcAndExtDevList)
            {
                if (item.ExtDevID.Equals(devID))
                {
                    return item;
                }
            }
            return null;
        }
        #endregion
        #region IPIDSubscriber Members
        /// <summary>
        /// Device name changes trigger a row rebuild so the displayed device names stay current.
        /// </summary>
        public void SubscribePIDs()
        {
            // Only devices present in ExternalDevices at call time get the handler.
            foreach (ExternalDevice device in Frame.Instance.ExternalDevices)
            {
                (device.DeviceName as DeviceProperty).PropertyChanged += OnPropertyChanged;
            }
        }

        /// <summary>
        /// Detaches from the devices present now. Unlike subscribing, it does not touch the raw
        /// list or the rows.
        /// </summary>
        public void UnsubscribePIDs()
        {
            foreach (ExternalDevice device in Frame.Instance.ExternalDevices)
            {
                (device.DeviceName as DeviceProperty).PropertyChanged -= OnPropertyChanged;
            }
        }
        #endregion
    }
}
