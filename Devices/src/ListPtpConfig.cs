/*
 * Keeps a device's PTP configuration list in memory and pushes edits back to it. Incoming list
 * messages from the subscription reach OnPtpConfigListReceived, which resets, appends to or
 * updates both the raw list of received items and the bindable display rows, then raises
 * OnListReady. Edits go the other way: SetPtpConfigItem loads the stored first entry, overlays the
 * editable fields from the caller's item and sends the result through listSub. The raw list and
 * base.itemList are the shared state, and they line up only by position. SetPtpConfigItem finds a
 * stored item, with its handle, only after a ListClear or ItemAdd has created the raw list and at
 * least one ItemAdd has filled it.
 */
namespace Devices
{
    using CplClient;
    using NewtonDotNet;
    using SharedEnums;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Mirrors ListNmosControllers for PTP settings: a raw list and a bindable display list are
    /// kept in step by position. Each item carries a primary (_Pri) and a secondary (_Sec) copy of
    /// every setting.
    /// </summary>
    public class ListPtpConfig : Devices.CplList.DispatcherListBase<ListPtpConfig.PTPConfigDispItem>
    {
        /// <summary>
        /// Null until the first ListClear or ItemAdd message arrives. It holds the received
        /// PtpConfigItem objects themselves, in arrival order, so that entry N matches display row
        /// N in base.itemList. LoadPtpConfigItem reads from it, and the ItemModify branch replaces
        /// entries in it.
        /// </summary>
        private List<PtpConfigItem> PtpConfigItemList;

        /// <summary>
        /// The handler is attached only when a subscription exists. Without one, incoming PTP
        /// messages never reach this list.
        /// </summary>
        public ListPtpConfig(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag) : base(lid, did, listNumber, flag)
        {
            // An exception while attaching is logged and swallowed, so construction still
            // completes and the object exists without a handler.
            try
            {
                if (this.listSub != null)
                {
                    // From here on the subscription holds a reference to this instance through the
                    // delegate. Every PTP item message raised by listSub is routed to
                    // OnPtpConfigListReceived.
                    this.listSub.ReceivePtpConfigItemEvent += new CPLListSubscription.ReceivePtpConfigItemHandler(this.OnPtpConfigListReceived);
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Copies every primary and secondary field into a new display item, including status
        /// fields such as LockedStatus, ActiveStatus, MasterClockId and RetCode, which are
        /// read-only here.
        /// </summary>
        private void AddPtpConfigItem(PtpConfigItem PtpConfig)
        {
            try
            {
                // A new display object is made for every ItemAdd. A repeated ItemAdd for the same
                // IpIndexID therefore appends a second row rather than updating the first.
                PTPConfigDispItem dispItem = new PTPConfigDispItem();
                // Nothing is subscribed to PropertyChanged on a fresh row, so these setters only
                // fill fields. A value equal to the field's default, such as 0, leaves the field
                // untouched and still correct.
                dispItem.IpIndexID = PtpConfig.IpIndexID;
                dispItem.IpAddress_Pri = PtpConfig.IpAddress_Pri;
                dispItem.IpAddress_Sec = PtpConfig.IpAddress_Sec;
                dispItem.Domain_Pri = PtpConfig.Domain_Pri;
                dispItem.Domain_Sec = PtpConfig.Domain_Sec;
                dispItem.AnnounceInterval_Pri = PtpConfig.AnnounceInterval_Pri;
                dispItem.AnnounceInterval_Sec = PtpConfig.AnnounceInterval_Sec;
                dispItem.AnnounceTimeout_Pri = PtpConfig.AnnounceTimeout_Pri;
                dispItem.AnnounceTimeout_Sec = PtpConfig.AnnounceTimeout_Sec;
                dispItem.LogSycInt_Pri = PtpConfig.LogSycInt_Pri;
                dispItem.LogSycInt_Sec = PtpConfig.LogSycInt_Sec;
                dispItem.LogMinDelayReqInt_Pri = PtpConfig.LogMinDelayReqInt_Pri;
                dispItem.LogMinDelayReqInt_Sec = PtpConfig.LogMinDelayReqInt_Sec;
                dispItem.Mode_Pri = PtpConfig.Mode_Pri;
                dispItem.Mode_Sec = PtpConfig.Mode_Sec;
                dispItem.LockedStatus_Pri = PtpConfig.LockedStatus_Pri;
                dispItem.LockedStatus_Sec = PtpConfig.LockedStatus_Sec;
                dispItem.ActiveStatus_Pri = PtpConfig.ActiveStatus_Pri;
                dispItem.ActiveStatus_Sec = PtpConfig.ActiveStatus_Sec;
                dispItem.MasterClockId_Pri = PtpConfig.MasterClockId_Pri;
                dispItem.MasterClockId_Sec = PtpConfig.MasterClockId_Sec;
                dispItem.RetCode_Pri = PtpConfig.RetCode_Pri;
                dispItem.RetCode_Sec = PtpConfig.RetCode_Sec;
                // The row is appended at the end, so its position equals the number of rows before
                // it. With three earlier adds it lands at index 3, which is the position that a
                // later ItemModify with IpIndexID 3 will address.
                base.itemList.Add(dispItem);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Returns a default item, with no ItemHandle, when the index is out of range or no
        /// ListClear has created the raw list yet. The caller still sends it.
        /// </summary>
        private PtpConfigItem LoadPtpConfigItem(ushort nIndex)
        {
            // The default object is created before the try, so an object is returned even when
            // copying throws partway. In that case it carries whatever fields were copied before
            // the exception.
            PtpConfigItem item = new PtpConfigItem();
            try
            {
                // The null check on the entry is kept apart from the range check because the raw
                // list stores items exactly as received.
                if (((this.PtpConfigItemList != null) && (nIndex < this.PtpConfigItemList.Count)) && (this.PtpConfigItemList[(int) nIndex] != null))
                {
                    // ItemHandle ties an outgoing edit to the stored entry. The ItemModify branch
                    // also compares it before it replaces a raw entry.
                    item.ItemHandle = this.PtpConfigItemList[(int) nIndex].ItemHandle;
                    item.IpIndexID = this.PtpConfigItemList[(int) nIndex].IpIndexID;
                    item.IpAddress_Pri = this.PtpConfigItemList[(int) nIndex].IpAddress_Pri;
                    item.IpAddress_Sec = this.PtpConfigItemList[(int) nIndex].IpAddress_Sec;
                    item.Domain_Pri = this.PtpConfigItemList[(int) nIndex].Domain_Pri;
                    item.Domain_Sec = this.PtpConfigItemList[(int) nIndex].Domain_Sec;
                    item.AnnounceTimeout_Pri = this.PtpConfigItemList[(int) nIndex].AnnounceTimeout_Pri;
                    item.AnnounceTimeout_Sec = this.PtpConfigItemList[(int) nIndex].AnnounceTimeout_Sec;
                    item.AnnounceInterval_Pri = this.PtpConfigItemList[(int) nIndex].AnnounceInterval_Pri;
                    item.AnnounceInterval_Sec = this.PtpConfigItemList[(int) nIndex].AnnounceInterval_Sec;
                    item.LockedStatus_Pri = this.PtpConfigItemList[(int) nIndex].LockedStatus_Pri;
                    item.LockedStatus_Sec = this.PtpConfigItemList[(int) nIndex].LockedStatus_Sec;
                    item.ActiveStatus_Pri = this.PtpConfigItemList[(int) nIndex].ActiveStatus_Pri;
                    item.ActiveStatus_Sec = this.PtpConfigItemList[(int) nIndex].ActiveStatus_Sec;
                    item.MasterClockId_Pri = this.PtpConfigItemList[(int) nIndex].MasterClockId_Pri;
                    item.MasterClockId_Sec = this.PtpConfigItemList[(int) nIndex].MasterClockId_Sec;
                    item.LogSycInt_Pri = this.PtpConfigItemList[(int) nIndex].LogSycInt_Pri;
                    item.LogSycInt_Sec = this.PtpConfigItemList[(int) nIndex].LogSycInt_Sec;
                    item.LogMinDelayReqInt_Pri = this.PtpConfigItemList[(int) nIndex].LogMinDelayReqInt_Pri;
                    item.LogMinDelayReqInt_Sec = this.PtpConfigItemList[(int) nIndex].LogMinDelayReqInt_Sec;
                    item.Mode_Pri = this.PtpConfigItemList[(int) nIndex].Mode_Pri;
                    item.Mode_Sec = this.PtpConfigItemList[(int) nIndex].Mode_Sec;
                    // LockedStatus, ActiveStatus and MasterClockId are copied twice. The second
                    // assignment rewrites the same values, so removing it changes nothing.
                    item.LockedStatus_Pri = this.PtpConfigItemList[(int) nIndex].LockedStatus_Pri;
                    item.LockedStatus_Sec = this.PtpConfigItemList[(int) nIndex].LockedStatus_Sec;
                    item.ActiveStatus_Pri = this.PtpConfigItemList[(int) nIndex].ActiveStatus_Pri;
                    item.ActiveStatus_Sec = this.PtpConfigItemList[(int) nIndex].ActiveStatus_Sec;
                    item.MasterClockId_Pri = this.PtpConfigItemList[(int) nIndex].MasterClockId_Pri;
                    item.MasterClockId_Sec = this.PtpConfigItemList[(int) nIndex].MasterClockId_Sec;
                    // RetCode is copied only here, after the repeated status group. With an empty
                    // raw list this whole block is skipped, and every field, the handle included,
                    // stays at its default.
                    item.RetCode_Pri = this.PtpConfigItemList[(int) nIndex].RetCode_Pri;
                    item.RetCode_Sec = this.PtpConfigItemList[(int) nIndex].RetCode_Sec;
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
            return item;
        }

        /// <summary>
        /// IpIndexID is used as the position in itemList, so the device's indices must match the
        /// order of the ItemAdd messages. An out-of-range index throws and is logged, and nothing
        /// is updated.
        /// </summary>
        private void ModifyPtpConfigItem(PtpConfigItem PtpConfig)
        {
            try
            {
                // IpIndexID is a ushort, so the index is never negative. A value equal to or above
                // the number of rows throws from the indexer before any field is touched.
                ushort ipIndexID = PtpConfig.IpIndexID;
                // The null check covers a slot holding null. For a live row, each assignment below
                // raises an event only for a field whose value differs, so an identical modify
                // produces no notifications.
                if (base.itemList[ipIndexID] != null)
                {
                    // If the row at this position was added with a different IpIndexID, this
                    // overwrites it with the position value. For example, a row added with
                    // IpIndexID 5 that sits at position 2 becomes 2 after a modify aimed at index
                    // 2.
                    base.itemList[ipIndexID].IpIndexID = PtpConfig.IpIndexID;
                    base.itemList[ipIndexID].IpAddress_Pri = PtpConfig.IpAddress_Pri;
                    base.itemList[ipIndexID].IpAddress_Sec = PtpConfig.IpAddress_Sec;
                    base.itemList[ipIndexID].Domain_Pri = PtpConfig.Domain_Pri;
                    base.itemList[ipIndexID].Domain_Sec = PtpConfig.Domain_Sec;
                    base.itemList[ipIndexID].AnnounceInterval_Pri = PtpConfig.AnnounceInterval_Pri;
                    base.itemList[ipIndexID].AnnounceInterval_Sec = PtpConfig.AnnounceInterval_Sec;
                    base.itemList[ipIndexID].AnnounceTimeout_Pri = PtpConfig.AnnounceTimeout_Pri;
                    base.itemList[ipIndexID].AnnounceTimeout_Sec = PtpConfig.AnnounceTimeout_Sec;
                    base.itemList[ipIndexID].LockedStatus_Pri = PtpConfig.LockedStatus_Pri;
                    base.itemList[ipIndexID].LockedStatus_Sec = PtpConfig.LockedStatus_Sec;
                    base.itemList[ipIndexID].ActiveStatus_Pri = PtpConfig.ActiveStatus_Pri;
                    base.itemList[ipIndexID].ActiveStatus_Sec = PtpConfig.ActiveStatus_Sec;
                    base.itemList[ipIndexID].LogSycInt_Pri = PtpConfig.LogSycInt_Pri;
                    base.itemList[ipIndexID].LogSycInt_Sec = PtpConfig.LogSycInt_Sec;
                    base.itemList[ipIndexID].LogMinDelayReqInt_Pri = PtpConfig.LogMinDelayReqInt_Pri;
                    base.itemList[ipIndexID].LogMinDelayReqInt_Sec = PtpConfig.LogMinDelayReqInt_Sec;
                    base.itemList[ipIndexID].Mode_Pri = PtpConfig.Mode_Pri;
                    base.itemList[ipIndexID].Mode_Sec = PtpConfig.Mode_Sec;
                    // These are assigned a second time with the same values. The setters skip
                    // unchanged values, so no extra notifications fire.
                    base.itemList[ipIndexID].LockedStatus_Pri = PtpConfig.LockedStatus_Pri;
                    base.itemList[ipIndexID].LockedStatus_Sec = PtpConfig.LockedStatus_Sec;
                    base.itemList[ipIndexID].ActiveStatus_Pri = PtpConfig.ActiveStatus_Pri;
                    base.itemList[ipIndexID].ActiveStatus_Sec = PtpConfig.ActiveStatus_Sec;
                    // MasterClockId and RetCode appear only in this closing group, not in the
                    // first one, so they are assigned once per modify.
                    base.itemList[ipIndexID].MasterClockId_Pri = PtpConfig.MasterClockId_Pri;
                    base.itemList[ipIndexID].MasterClockId_Sec = PtpConfig.MasterClockId_Sec;
                    base.itemList[ipIndexID].RetCode_Pri = PtpConfig.RetCode_Pri;
                    base.itemList[ipIndexID].RetCode_Sec = PtpConfig.RetCode_Sec;
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Same state machine as the NMOS list: ListClear resets, ItemAdd appends to both lists,
        /// ItemModify updates in place, and ListReady signals completion.
        /// </summary>
        private void OnPtpConfigListReceived(object sender, PtpConfigItemEventArgs e)
        {
            try
            {
                // e.Item is read only by the ItemAdd and ItemModify branches, so ListClear and
                // ListReady messages are handled without touching it.
                switch (e.Status)
                {
                    // ListClear creates the raw list. An ItemAdd that arrives before any ListClear
                    // creates it on first use, so both lists stay in step.
                    case E_ListItemStatusStates.ListClear:
                        // On the very first ListClear the raw list is still null, so base.itemList
                        // is not cleared either. Display rows are cleared only when a raw list
                        // already existed.
                        if (this.PtpConfigItemList != null)
                        {
                            this.PtpConfigItemList.Clear();
                            base.itemList.Clear();
                        }
                        // After this the raw list is empty but not null, so LoadPtpConfigItem(0)
                        // returns a default item until the next ItemAdd.
                        this.PtpConfigItemList = new List<PtpConfigItem>();
                        break;

                    case E_ListItemStatusStates.ListReady:
                        // Handlers of OnListReady receive EventArgs.Empty here but
                        // PtpConfigItemEventArgs from the item branches. A handler that inspects
                        // the arguments has to accept both.
                        base.OnListReady(EventArgs.Empty);
                        break;

                    case E_ListItemStatusStates.ItemAdd:
                        // The display item goes in first. If the raw add then fails, the two lists
                        // differ in length and the positions no longer line up.
                        if (this.PtpConfigItemList == null)
                        {
                            this.PtpConfigItemList = new List<PtpConfigItem>();
                        }
                        this.AddPtpConfigItem(e.Item);
                        this.PtpConfigItemList.Add(e.Item);
                        // Raised once for each added item. A ListClear, three ItemAdd messages and
                        // a ListReady produce four OnListReady calls in all.
                        base.OnListReady(e);
                        break;

                    case E_ListItemStatusStates.ItemModify:
                        // ModifyPtpConfigItem catches its own exceptions, so an out-of-range
                        // IpIndexID does not stop the raw-list check and the notification that
                        // follow.
                        this.ModifyPtpConfigItem(e.Item);
                        // The raw entry is replaced only when the ItemHandle at that index matches
                        // the incoming item. The display was already updated above regardless of
                        // the match.
                        if (((this.PtpConfigItemList != null) && (this.PtpConfigItemList.Count > e.Item.IpIndexID)) && (this.PtpConfigItemList[(int) e.Item.IpIndexID].ItemHandle == e.Item.ItemHandle))
                        {
                            // Worked case: with two raw entries, IpIndexID 1 with a matching
                            // handle replaces entry 1. IpIndexID 2 fails Count > 2 and leaves the
                            // raw list as it is, while OnListReady is still raised below.
                            this.PtpConfigItemList[(int) e.Item.IpIndexID] = e.Item;
                        }
                        base.OnListReady(e);
                        break;

                    // Any other status value is dropped here. Neither list changes and no
                    // notification is raised.
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Always edits the item at index 0, whatever IpIndexID configItem carries, so only the
        /// first PTP entry can be changed from here.
        /// </summary>
        public void SetPtpConfigItem(PtpConfigItem configItem)
        {
            try
            {
                // Loading the stored item keeps its ItemHandle, IpIndexID and status fields. Mode,
                // LogSycInt and LogMinDelayReqInt are sent back unchanged because they are not
                // copied from configItem.
                PtpConfigItem item = this.LoadPtpConfigItem(0);
                // ItemStatus 2 matches the value used for outgoing edits in ListNmosControllers.
                item.ItemStatus = 2;
                // Only four primary/secondary pairs come from configItem: IP address, domain,
                // announce interval and announce timeout. Both halves of each pair are sent, so a
                // secondary left at its default in configItem goes to the device as that default.
                item.IpAddress_Pri = configItem.IpAddress_Pri;
                item.IpAddress_Sec = configItem.IpAddress_Sec;
                item.Domain_Pri = configItem.Domain_Pri;
                item.Domain_Sec = configItem.Domain_Sec;
                item.AnnounceInterval_Pri = configItem.AnnounceInterval_Pri;
                item.AnnounceInterval_Sec = configItem.AnnounceInterval_Sec;
                item.AnnounceTimeout_Pri = configItem.AnnounceTimeout_Pri;
                item.AnnounceTimeout_Sec = configItem.AnnounceTimeout_Sec;
                // The constructor allows listSub to be null. In that case this call throws, the
                // catch logs it and nothing is sent.
                this.listSub.SetPtpConfigItem(base.DID, base.LID, base.ListNumber, item);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Bindable view of one PTP item. Every setter raises PropertyChanged only when the value
        /// differs.
        /// </summary>
        public sealed class PTPConfigDispItem : INotifyPropertyChanged
        {
            /// <summary>
            /// Backing fields start at their type defaults. A setter given a default value on a
            /// fresh row, such as 0 for an interval, raises no event and leaves the field as it is.
            /// </summary>
            private int announceInterval_Pri;
            private int announceInterval_Sec;
            private int announceTimeout_Pri;
            private int announceTimeout_Sec;
            private bool activeStatus_Pri;
            private bool activeStatus_Sec;
            /// <summary>
            /// Domain and IP address values are kept as unsigned 32-bit integers, exactly as
            /// received. This class does no formatting or conversion of them.
            /// </summary>
            private uint domain_Pri;
            private uint domain_Sec;
            private uint ipAddress_Pri;
            private uint ipAddress_Sec;
            /// <summary>
            /// Clock identifiers are 64-bit values that come only from received items.
            /// SetPtpConfigItem never takes them from the caller.
            /// </summary>
            private ulong masterClockId_Pri;
            private ulong masterClockId_Sec;
            /// <summary>
            /// This field backs the IpIndexID property, which raises "IpIndexID" rather than
            /// "IndexId".
            /// </summary>
            private ushort indexId;
            /// <summary>
            /// SetPtpConfigItem sends these interval values back as loaded from the raw list.
            /// Values a caller puts into configItem for them are not used.
            /// </summary>
            private int logMinDelayReqInt_Pri;
            private int logMinDelayReqInt_Sec;
            private int logSycInt_Pri;
            private int logSycInt_Sec;
            /// <summary>
            /// These enum-typed status, mode and return-code values are set only by ItemAdd and
            /// ItemModify, from device data.
            /// </summary>
            private ePLLStatus lockedStatus_Pri;
            private ePLLStatus lockedStatus_Sec;
            private ePtpMode mode_Pri;
            private ePtpMode mode_Sec;
            private eIpReturnStatus retCode_Pri;
            private eIpReturnStatus retCode_Sec;

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// PropertyChanged stays null until a binding or other listener subscribes, and with
            /// none the call is skipped. The name passed must match the property name exactly, or
            /// WPF bindings will not refresh.
            /// </summary>
            private void OnPropertyChanged(string propertyName)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            /// <summary>
            /// Worked case: setting 3 on a row holding 0 stores 3 and raises one event. Setting 3
            /// again compares equal and raises nothing.
            /// </summary>
            public int AnnounceInterval_Pri
            {
                get
                {
                    return this.announceInterval_Pri;
                }
                set
                {
                    if (this.announceInterval_Pri != value)
                    {
                        this.announceInterval_Pri = value;
                        this.OnPropertyChanged("AnnounceInterval_Pri");
                    }
                }
            }

            public int AnnounceInterval_Sec
            {
                get
                {
                    return this.announceInterval_Sec;
                }
                set
                {
                    if (this.announceInterval_Sec != value)
                    {
                        this.announceInterval_Sec = value;
                        this.OnPropertyChanged("AnnounceInterval_Sec");
                    }
                }
            }

            public int AnnounceTimeout_Pri
            {
                get
                {
                    return this.announceTimeout_Pri;
                }
                set
                {
                    if (this.announceTimeout_Pri != value)
                    {
                        this.announceTimeout_Pri = value;
                        this.OnPropertyChanged("AnnounceTimeout_Pri");
                    }
                }
            }

            public int AnnounceTimeout_Sec
            {
                get
                {
                    return this.announceTimeout_Sec;
                }
                set
                {
                    if (this.announceTimeout_Sec != value)
                    {
                        this.announceTimeout_Sec = value;
                        this.OnPropertyChanged("AnnounceTimeout_Sec");
                    }
                }
            }

            /// <summary>
            /// Boolean flags follow the same pattern. Going from true to false raises exactly one
            /// event named ActiveStatus_Pri.
            /// </summary>
            public bool ActiveStatus_Pri
            {
                get
                {
                    return this.activeStatus_Pri;
                }
                set
                {
                    if (this.activeStatus_Pri != value)
                    {
                        this.activeStatus_Pri = value;
                        this.OnPropertyChanged("ActiveStatus_Pri");
                    }
                }
            }

            public bool ActiveStatus_Sec
            {
                get
                {
                    return this.activeStatus_Sec;
                }
                set
                {
                    if (this.activeStatus_Sec != value)
                    {
                        this.activeStatus_Sec = value;
                        this.OnPropertyChanged("ActiveStatus_Sec");
                    }
                }
            }

            public uint Domain_Pri
            {
                get
                {
                    return this.domain_Pri;
                }
                set
                {
                    if (this.domain_Pri != value)
                    {
                        this.domain_Pri = value;
                        this.OnPropertyChanged("Domain_Pri");
                    }
                }
            }

            public uint Domain_Sec
            {
                get
                {
                    return this.domain_Sec;
                }
                set
                {
                    if (this.domain_Sec != value)
                    {
                        this.domain_Sec = value;
                        this.OnPropertyChanged("Domain_Sec");
                    }
                }
            }

            /// <summary>
            /// The comparison is on the raw uint, so two addresses that differ in any bit count as
            /// a change and raise an event.
            /// </summary>
            public uint IpAddress_Pri
            {
                get
                {
                    return this.ipAddress_Pri;
                }
                set
                {
                    if (this.ipAddress_Pri != value)
                    {
                        this.ipAddress_Pri = value;
                        this.OnPropertyChanged("IpAddress_Pri");
                    }
                }
            }

            public uint IpAddress_Sec
            {
                get
                {
                    return this.ipAddress_Sec;
                }
                set
                {
                    if (this.ipAddress_Sec != value)
                    {
                        this.ipAddress_Sec = value;
                        this.OnPropertyChanged("IpAddress_Sec");
                    }
                }
            }

            /// <summary>
            /// The whole 64-bit value is compared, so a change in any part of the clock identifier
            /// raises the event.
            /// </summary>
            public ulong MasterClockId_Pri
            {
                get
                {
                    return this.masterClockId_Pri;
                }
                set
                {
                    if (this.masterClockId_Pri != value)
                    {
                        this.masterClockId_Pri = value;
                        this.OnPropertyChanged("MasterClockId_Pri");
                    }
                }
            }

            public ulong MasterClockId_Sec
            {
                get
                {
                    return this.masterClockId_Sec;
                }
                set
                {
                    if (this.masterClockId_Sec != value)
                    {
                        this.masterClockId_Sec = value;
                        this.OnPropertyChanged("MasterClockId_Sec");
                    }
                }
            }

            public ushort IpIndexID
            {
                get
                {
                    return this.indexId;
                }
                set
                {
                    if (this.indexId != value)
                    {
                        this.indexId = value;
                        this.OnPropertyChanged("IpIndexID");
                    }
                }
            }

            public int LogMinDelayReqInt_Pri
            {
                get
                {
                    return this.logMinDelayReqInt_Pri;
                }
                set
                {
                    if (this.logMinDelayReqInt_Pri != value)
                    {
                        this.logMinDelayReqInt_Pri = value;
                        this.OnPropertyChanged("LogMinDelayReqInt_Pri");
                    }
                }
            }

            public int LogMinDelayReqInt_Sec
            {
                get
                {
                    return this.logMinDelayReqInt_Sec;
                }
                set
                {
                    if (this.logMinDelayReqInt_Sec != value)
                    {
                        this.logMinDelayReqInt_Sec = value;
                        this.OnPropertyChanged("LogMinDelayReqInt_Sec");
                    }
                }
            }

            public int LogSycInt_Pri
            {
                get
                {
                    return this.logSycInt_Pri;
                }
                set
                {
                    if (this.logSycInt_Pri != value)
                    {
                        this.logSycInt_Pri = value;
                        this.OnPropertyChanged("LogSycInt_Pri");
                    }
                }
            }

            public int LogSycInt_Sec
            {
                get
                {
                    return this.logSycInt_Sec;
                }
                set
                {
                    if (this.logSycInt_Sec != value)
                    {
                        this.logSycInt_Sec = value;
                        this.OnPropertyChanged("LogSycInt_Sec");
                    }
                }
            }

            public ePLLStatus LockedStatus_Pri
            {
                get
                {
                    return this.lockedStatus_Pri;
                }
                set
                {
                    if (this.lockedStatus_Pri != value)
                    {
                        this.lockedStatus_Pri = value;
                        this.OnPropertyChanged("LockedStatus_Pri");
                    }
                }
            }

            public ePLLStatus LockedStatus_Sec
            {
                get
                {
                    return this.lockedStatus_Sec;
                }
                set
                {
                    if (this.lockedStatus_Sec != value)
                    {
                        this.lockedStatus_Sec = value;
                        this.OnPropertyChanged("LockedStatus_Sec");
                    }
                }
            }

            /// <summary>
            /// Mode is refreshed on each ItemAdd and ItemModify, but SetPtpConfigItem sends the
            /// stored mode rather than one taken from configItem.
            /// </summary>
            public ePtpMode Mode_Pri
            {
                get
                {
                    return this.mode_Pri;
                }
                set
                {
                    if (this.mode_Pri != value)
                    {
                        this.mode_Pri = value;
                        this.OnPropertyChanged("Mode_Pri");
                    }
                }
            }

            public ePtpMode Mode_Sec
            {
                get
                {
                    return this.mode_Sec;
                }
                set
                {
                    if (this.mode_Sec != value)
                    {
                        this.mode_Sec = value;
                        this.OnPropertyChanged("Mode_Sec");
                    }
                }
            }

            /// <summary>
            /// Return codes arrive with each add or modify message. LoadPtpConfigItem copies them,
            /// so every SetPtpConfigItem sends the stored codes back unchanged.
            /// </summary>
            public eIpReturnStatus RetCode_Pri
            {
                get
                {
                    return this.retCode_Pri;
                }
                set
                {
                    if (this.retCode_Pri != value)
                    {
                        this.retCode_Pri = value;
                        this.OnPropertyChanged("RetCode_Pri");
                    }
                }
            }

            /// <summary>
            /// Like every setter here, it raises a literal property name. Renaming the property
            /// without changing the string leaves bindings to the new name without updates.
            /// </summary>
            public eIpReturnStatus RetCode_Sec
            {
                get
                {
                    return this.retCode_Sec;
                }
                set
                {
                    if (this.retCode_Sec != value)
                    {
                        this.retCode_Sec = value;
                        this.OnPropertyChanged("RetCode_Sec");
                    }
                }
            }
        }
    }
}
