/*
 * Keeps two copies of one device's IP I/O configuration list, fed by list-subscription events, and
 * sends edited entries back to the device. The base itemList holds bindable display objects and
 * IPIOConfigItemList holds the raw items. OnIPIOConfigListReceived routes each event by status:
 * ListBegin resets both copies, ListAdd appends to both, and ListSet patches both at the position
 * given by IpIndexID. ListEnd and every add or set raise ListReady. SetIPIOConfigItem starts from
 * the stored raw entry at that same position, overlays the caller's values and hands the result to
 * listSub. A change to the frame's WhatSuiteAmI property ends and restarts the subscription on the
 * dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CplClient;
using SharedEnums;
using LogNut;
using CsLib;
using System.Windows.Threading;
using Devices.CplList;

namespace Devices
{
    /// <summary>
    /// The base class's itemList holds IPIOConfigDispItem objects, and IPIOConfigItemList holds the
    /// matching raw items; each add event appends to both in the same handler call.
    /// </summary>
    public class ListIPIOConfig : DispatcherListBase<ListIPIOConfig.IPIOConfigDispItem>
    {
        #region Fields
        /// <summary>
        /// Stays null until the first ListBegin or ListAdd arrives, so SetIPIOConfigItem before
        /// then sends defaults rather than stored values.
        /// </summary>
        private List<IPIOConfigItem> IPIOConfigItemList;
        #endregion

        #region Constructors
        /// <summary>
        /// The three handlers are attached only when the base constructor has produced a listSub.
        /// Without one, this instance gets no items from the subscription.
        /// </summary>
        public ListIPIOConfig(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag)
            : base(lid, did, listNumber, flag)
        {

            try
            {
                if (listSub != null)
                {
                    // Subscribe to IPIO config items
                    listSub.ReceiveIPIOConfigItemEvent += new CPLListSubscription.ReceiveIPIOConfigItemHandler(OnIPIOConfigListReceived);

                    // Subscribe to Frame WhatSuiteAmI Property change
                    ((CplParameters.DeviceProperty)Frame.Instance.Surface_Global.WhatSuiteAmI).PropertyChanged += new PropertyChangedEventHandler(OnWhatSuiteAmIChanged);
                    // This handler is attached after the WhatSuiteAmI cast above, so a
                    // WhatSuiteAmI value that is not a DeviceProperty throws before this line and
                    // the handler is never attached.
                    ListReady += new EventHandler(OnIPIOConfigItemListReady);
                }
            }
            catch (Exception ex)
            {
                // Construction still completes after a failure; the object only lacks the handlers
                // that were not yet attached.
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Receives every ListReady this list raises, both per item and at ListEnd, and takes no
        /// action.
        /// </summary>
        private void OnIPIOConfigItemListReady(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The handler does not check the property name, so any property change on WhatSuiteAmI
        /// triggers a full resubscribe.
        /// </summary>
        private void OnWhatSuiteAmIChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                ResubscribeList();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Runs the unsubscribe and subscribe on the dispatcher's thread. When called from another
        /// thread it queues itself there and returns at once; on that thread, or with no
        /// dispatcher, it runs inline.
        /// </summary>
        private void ResubscribeList()
        {
            try
            {
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    // BeginInvoke does not wait for the call to run. Send is the highest
                    // dispatcher priority, so the queued call runs ahead of other pending work on
                    // that thread.
                    Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(ResubscribeList));
                }
                else
                {
                    // Unsubscribe runs before Subscribe, so this call ends the existing
                    // subscription before it starts a new one.
                    Unsubscribe();
                    Subscribe();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Handles each list event from the subscription; statuses other than the four cases below
        /// are ignored. Any exception is logged, so the handler returns normally and the next event
        /// is still processed.
        /// </summary>
        private void OnIPIOConfigListReceived(object sender, IPIOConfigItemEventArgs e)
        {
            try
            {

                switch (e.Status)
                {
                    // A new transfer discards both copies. The raw list is also replaced by a
                    // fresh empty list, so a reference held to the old list sees it emptied.
                    case E_ListItemStatusStates.ListBegin:
                        if (IPIOConfigItemList != null)
                        {
                            IPIOConfigItemList.Clear();
                            this.itemList.Clear();
                        }
                        this.IPIOConfigItemList = new List<IPIOConfigItem>();
                        break;
                    // End of transfer raises ListReady with empty arguments, while the per-item
                    // raises below pass the item's own event args.
                    case E_ListItemStatusStates.ListEnd:
                        OnListReady(EventArgs.Empty);
                        break;
                    case E_ListItemStatusStates.ListAdd:
                        // A ListAdd with no earlier ListBegin creates the raw list, so both
                        // copies stay aligned.
                        if (IPIOConfigItemList == null)
                        {
                            IPIOConfigItemList = new List<IPIOConfigItem>();
                        }
                        // The display item is appended before the raw item. Both lists grow by one
                        // in the same call, so position N in each holds the Nth item added since
                        // the last ListBegin.
                        AddIPIOConfigItem(e.Item);
                        IPIOConfigItemList.Add(e.Item);
                        // ListReady is raised for every added item, not only at ListEnd.
                        OnListReady(e);
                        break;
                    case E_ListItemStatusStates.ListSet:
                        // The display item at position IpIndexID is patched first, with no
                        // ItemHandle check.
                        ModifyIPIOConfigItem(e.Item);
                        // The raw entry is replaced only if position IpIndexID exists and still
                        // holds the same ItemHandle. For example, IpIndexID 3 with 5 stored items
                        // and a matching handle replaces element 3; with only 3 stored items, or a
                        // different handle, the raw list is left unchanged.
                        if (IPIOConfigItemList != null &&
                            IPIOConfigItemList.Count > e.Item.IpIndexID &&
                            IPIOConfigItemList[e.Item.IpIndexID].ItemHandle == e.Item.ItemHandle)
                        {
                            // update backing data
                            IPIOConfigItemList[e.Item.IpIndexID] = e.Item;
                        }
                        OnListReady(e);
                        break;
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies thirteen fields into a new display item and appends it to itemList. The setters
        /// raise nothing because the new object has no PropertyChanged handler yet. ItemHandle is
        /// not carried over, since the display type has no such field.
        /// </summary>
        private void AddIPIOConfigItem(IPIOConfigItem IPIOConfig)
        {
            try
            {
                IPIOConfigDispItem dispItem = new IPIOConfigDispItem();
                dispItem.IpIndexID = IPIOConfig.IpIndexID;
                dispItem.IpMode = IPIOConfig.IpMode;
                dispItem.PayloadType = IPIOConfig.PayloadType;
                dispItem.RedundancyEnabled = IPIOConfig.RedundancyEnabled;
                dispItem.SfpID = IPIOConfig.SfpID;
                dispItem.IpAddress_Pri = IPIOConfig.IpAddress_Pri;
                dispItem.IpAddress_Sec = IPIOConfig.IpAddress_Sec;
                dispItem.IpPort_Pri = IPIOConfig.IpPort_Pri;
                dispItem.IpPort_Sec = IPIOConfig.IpPort_Sec;
                dispItem.Igmpv3_ssm_Pri = IPIOConfig.Igmpv3_ssm_Pri;
                dispItem.Igmpv3_ssm_Sec = IPIOConfig.Igmpv3_ssm_Sec;
                dispItem.RetCode_Pri = IPIOConfig.RetCode_Pri;
                dispItem.RetCode_Sec = IPIOConfig.RetCode_Sec;


                itemList.Add(dispItem);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Returns a new IPIOConfigItem filled from the raw entry at position nIndex. It stays at
        /// its defaults when the raw list is null, the position is past the end, or the entry is
        /// null. Callers can change the result without touching IPIOConfigItemList.
        /// </summary>
        private IPIOConfigItem LoadIPIOConfigItem(ushort nIndex)
        {
            IPIOConfigItem IPIOConfig = new IPIOConfigItem();
            try
            {
                // The lookup is by position in the list. The entry found has IpIndexID equal to
                // nIndex only when items were added in IpIndexID order from zero.
                if (IPIOConfigItemList != null &&
                    nIndex < IPIOConfigItemList.Count &&
                    IPIOConfigItemList[nIndex] != null)
                {
                    // ItemHandle is kept from the stored entry. SetIPIOConfigItem does not
                    // overwrite it, so the stored handle goes out with the edited item.
                    IPIOConfig.ItemHandle = IPIOConfigItemList[nIndex].ItemHandle;
                    IPIOConfig.IpIndexID = IPIOConfigItemList[nIndex].IpIndexID;
                    IPIOConfig.IpMode = IPIOConfigItemList[nIndex].IpMode;
                    IPIOConfig.RedundancyEnabled = IPIOConfigItemList[nIndex].RedundancyEnabled;
                    IPIOConfig.SfpID = IPIOConfigItemList[nIndex].SfpID;
                    IPIOConfig.IpAddress_Pri = IPIOConfigItemList[nIndex].IpAddress_Pri;
                    IPIOConfig.IpAddress_Sec = IPIOConfigItemList[nIndex].IpAddress_Sec;
                    IPIOConfig.IpPort_Pri = IPIOConfigItemList[nIndex].IpPort_Pri;
                    IPIOConfig.IpPort_Sec = IPIOConfigItemList[nIndex].IpPort_Sec;
                    IPIOConfig.PayloadType = IPIOConfigItemList[nIndex].PayloadType;
                    IPIOConfig.Igmpv3_ssm_Pri = IPIOConfigItemList[nIndex].Igmpv3_ssm_Pri;
                    IPIOConfig.Igmpv3_ssm_Sec = IPIOConfigItemList[nIndex].Igmpv3_ssm_Sec;
                    // The two return codes likewise pass through to SetIPIOConfigItem, which sets
                    // neither of them.
                    IPIOConfig.RetCode_Pri = IPIOConfigItemList[nIndex].RetCode_Pri;
                    IPIOConfig.RetCode_Sec = IPIOConfigItemList[nIndex].RetCode_Sec;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return IPIOConfig;
        }
        /// <summary>
        /// Sends one edited entry to the device list. It starts from the stored raw entry at
        /// position ipIndexID, marks it ListSet and overwrites every configurable field with the
        /// arguments. Neither local list changes here; they are updated only when a ListSet event
        /// is received.
        /// </summary>
        public void SetIPIOConfigItem(
            ushort ipIndexID,
            ushort ipMode,
            ushort payloadType,
            bool redundancyEnabled,
            ushort sfpID,
            uint ipAddress_Pri,
            uint ipAddress_Sec,
            ushort ipPort_Pri,
            ushort ipPort_Sec,
            uint igmpv3_ssm_Pri,
            uint igmpv3_ssm_Sec)
        {
            try
            {
                // With no stored entry at that position, ItemHandle and both return codes go out
                // at their default values.
                IPIOConfigItem IPIOConfig = LoadIPIOConfigItem(ipIndexID);
                // ItemStatus is set here because LoadIPIOConfigItem does not copy it.
                IPIOConfig.ItemStatus = (ushort)E_ListItemStatusStates.ListSet;
                IPIOConfig.IpIndexID = ipIndexID;
                IPIOConfig.IpMode = ipMode;
                IPIOConfig.PayloadType = payloadType;
                IPIOConfig.RedundancyEnabled = redundancyEnabled;
                IPIOConfig.SfpID = sfpID;
                IPIOConfig.IpAddress_Pri = ipAddress_Pri;
                IPIOConfig.IpAddress_Sec = ipAddress_Sec;
                IPIOConfig.IpPort_Pri = ipPort_Pri;
                IPIOConfig.IpPort_Sec = ipPort_Sec;
                IPIOConfig.Igmpv3_ssm_Pri = igmpv3_ssm_Pri;
                IPIOConfig.Igmpv3_ssm_Sec = igmpv3_ssm_Sec;

                // The DID, LID and ListNumber of this list address the target list on the device.
                listSub.SetIPIOConfigItem(this.DID, LID, this.ListNumber, IPIOConfig);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Updates the display item at position IpIndexID in place, so bound views get
        /// PropertyChanged only for fields whose values differ. Any exception is logged, so
        /// OnIPIOConfigListReceived still goes on to the raw-list update.
        /// </summary>
        private void ModifyIPIOConfigItem(IPIOConfigItem IPIOConfig)
        {
            try
            {
                ushort index = IPIOConfig.IpIndexID;
                // Position comes from IpIndexID, the same convention that LoadIPIOConfigItem and
                // the raw-list update use.
                if (itemList[index] != null)
                {
                    // update display data
                    itemList[index].IpIndexID = IPIOConfig.IpIndexID;
                    itemList[index].IpMode = IPIOConfig.IpMode;
                    itemList[index].PayloadType = IPIOConfig.PayloadType;
                    itemList[index].RedundancyEnabled = IPIOConfig.RedundancyEnabled;
                    itemList[index].SfpID = IPIOConfig.SfpID;
                    itemList[index].IpAddress_Pri = IPIOConfig.IpAddress_Pri;
                    itemList[index].IpAddress_Sec = IPIOConfig.IpAddress_Sec;
                    itemList[index].IpPort_Pri = IPIOConfig.IpPort_Pri;
                    itemList[index].IpPort_Sec = IPIOConfig.IpPort_Sec;
                    itemList[index].Igmpv3_ssm_Pri = IPIOConfig.Igmpv3_ssm_Pri;
                    itemList[index].Igmpv3_ssm_Sec = IPIOConfig.Igmpv3_ssm_Sec;
                    itemList[index].RetCode_Pri = IPIOConfig.RetCode_Pri;
                    itemList[index].RetCode_Sec = IPIOConfig.RetCode_Sec;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Bindable view of one entry. Each setter stores its value and raises PropertyChanged with
        /// its own property name, but only when the value actually changes.
        /// </summary>
        public sealed class IPIOConfigDispItem : INotifyPropertyChanged
        {
            #region Display Fields
            private ushort ipIndexID;
            public ushort IpIndexID
            {
                get { return ipIndexID; }
                set
                {
                    if (ipIndexID != value)
                    {
                        ipIndexID = value;
                        OnPropertyChanged("IpIndexID");
                    }
                }
            }

            private ushort ipMode;
            public ushort IpMode
            {
                get { return ipMode; }
                set
                {
                    if (ipMode != value)
                    {
                        ipMode = value;
                        OnPropertyChanged("IpMode");
                    }
                }
            }

            private bool redundancyEnabled;
            public bool RedundancyEnabled
            {
                get { return redundancyEnabled; }
                set
                {
                    if (redundancyEnabled != value)
                    {
                        redundancyEnabled = value;
                        OnPropertyChanged("RedundancyEnabled");
                    }
                }
            }

            private ushort sfpID;
            public ushort SfpID
            {
                get { return sfpID; }
                set
                {
                    if (sfpID != value)
                    {
                        sfpID = value;
                        OnPropertyChanged("SfpID");
                    }
                }
            }

            private uint ipAddress_Pri;
            public uint IpAddress_Pri
            {
                get { return ipAddress_Pri; }
                set
                {
                    if (ipAddress_Pri != value)
                    {
                        ipAddress_Pri = value;
                        OnPropertyChanged("IpAddress_Pri");
                    }
                }
            }

            private uint ipAddress_Sec;
            public uint IpAddress_Sec
            {
                get { return ipAddress_Sec; }
                set
                {
                    if (ipAddress_Sec != value)
                    {
                        ipAddress_Sec = value;
                        OnPropertyChanged("IpAddress_Sec");
                    }
                }
            }

            private ushort ipPort_Pri;
            public ushort IpPort_Pri
            {
                get { return ipPort_Pri; }
                set
                {
                    if (ipPort_Pri != value)
                    {
                        ipPort_Pri = value;
                        OnPropertyChanged("IpPort_Pri");
                    }
                }
            }

            private ushort ipPort_Sec;
            public ushort IpPort_Sec
            {
                get { return ipPort_Sec; }
                set
                {
                    if (ipPort_Sec != value)
                    {
                        ipPort_Sec = value;
                        OnPropertyChanged("IpPort_Sec");
                    }
                }
            }

            private uint igmpv3_ssm_Pri;
            public uint Igmpv3_ssm_Pri
            {
                get { return igmpv3_ssm_Pri; }
                set
                {
                    if (igmpv3_ssm_Pri != value)
                    {
                        igmpv3_ssm_Pri = value;
                        OnPropertyChanged("Igmpv3_ssm_Pri");
                    }
                }
            }

            private uint igmpv3_ssm_Sec;
            public uint Igmpv3_ssm_Sec
            {
                get { return igmpv3_ssm_Sec; }
                set
                {
                    if (igmpv3_ssm_Sec != value)
                    {
                        igmpv3_ssm_Sec = value;
                        OnPropertyChanged("Igmpv3_ssm_Sec");
                    }
                }
            }

            private ushort payloadType;
            public ushort PayloadType
            {
                get { return payloadType; }
                set
                {
                    if (payloadType != value)
                    {
                        payloadType = value;
                        OnPropertyChanged("PayloadType");
                    }
                }
            }

            /// <summary>
            /// The return statuses are the only fields SetIPIOConfigItem never edits. They change
            /// here only when an add or set event brings new values.
            /// </summary>
            private eIpReturnStatus retCode_Pri;
            public eIpReturnStatus RetCode_Pri
            {
                get { return retCode_Pri; }
                set
                {
                    if (retCode_Pri != value)
                    {
                        retCode_Pri = value;
                        OnPropertyChanged("RetCode_Pri");
                    }
                }
            }

            private eIpReturnStatus retCode_Sec;
            public eIpReturnStatus RetCode_Sec
            {
                get { return retCode_Sec; }
                set
                {
                    if (retCode_Sec != value)
                    {
                        retCode_Sec = value;
                        OnPropertyChanged("RetCode_Sec");
                    }
                }
            }

            #endregion

            #region INotifyPropertyChanged Members

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// With no handlers attached the event is null, and nothing is raised.
            /// </summary>
            private void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }


            #endregion
        }
        #endregion
    }
}
