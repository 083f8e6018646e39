/*
 * Keeps two copies of one device's SFP IP configuration list: bindable IPSFPConfigDispItem objects
 * in the base itemList and raw IPSFPConfigItem objects in IPSFPConfigItemList.
 * OnIPSFPConfigListReceived routes each subscription event by status, and ListSet events are
 * matched to both copies by position SfpID. SetIPSFPConfigItem reads the stored raw entry at
 * position sfpID, overlays the caller's addresses and sends the result through listSub, leaving
 * both local copies unchanged. A WhatSuiteAmI property change restarts the subscription on the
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
    /// Display and raw items are appended in the same handler call, so their positions correspond
    /// in the two lists.
    /// </summary>
    public class ListIPSFPConfig : DispatcherListBase<ListIPSFPConfig.IPSFPConfigDispItem>
    {
        #region Fields
        /// <summary>
        /// Null until the first ListBegin. A SetIPSFPConfigItem call before then sends an item with
        /// a default ItemHandle and default return codes.
        /// </summary>
        private List<IPSFPConfigItem> IPSFPConfigItemList;
        #endregion

        #region Constructors
        /// <summary>
        /// Handlers are attached only when listSub exists. Exceptions during hookup are logged and
        /// construction still completes.
        /// </summary>
        public ListIPSFPConfig(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag)
            : base(lid, did, listNumber, flag)
        {

            try
            {
                if (listSub != null)
                {
                    // Subscribe to IPSFP config items
                    listSub.ReceiveIPSFPConfigItemEvent += new CPLListSubscription.ReceiveIPSFPConfigItemHandler(OnIPSFPConfigListReceived);

                    // Subscribe to Frame WhatSuiteAmI Property change
                    ((CplParameters.DeviceProperty)Frame.Instance.Surface_Global.WhatSuiteAmI).PropertyChanged += new PropertyChangedEventHandler(OnWhatSuiteAmIChanged);
                    // This handler is attached after the WhatSuiteAmI cast, so a failing cast
                    // leaves it unattached.
                    ListReady += new EventHandler(OnIPSFPConfigItemListReady);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Receives each ListReady, both per item and at ListEnd, and takes no action.
        /// </summary>
        private void OnIPSFPConfigItemListReady(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The property name is not checked, so any property change on WhatSuiteAmI triggers a
        /// resubscribe.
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
        /// From a thread other than the dispatcher's, it queues itself at Send priority and returns
        /// without waiting. Otherwise it ends and restarts the subscription inline, Unsubscribe
        /// first.
        /// </summary>
        private void ResubscribeList()
        {
            try
            {
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(ResubscribeList));
                }
                else
                {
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
        /// Statuses other than the four cases below are ignored. Any exception is logged, so the
        /// handler returns normally for the next event.
        /// </summary>
        private void OnIPSFPConfigListReceived(object sender, IPSFPConfigItemEventArgs e)
        {
            try
            {

                switch (e.Status)
                {
                    // The start of a transfer empties both copies and replaces the raw list with a
                    // new empty one.
                    case E_ListItemStatusStates.ListBegin:
                        if (IPSFPConfigItemList != null)
                        {
                            IPSFPConfigItemList.Clear();
                            this.itemList.Clear();
                        }
                        this.IPSFPConfigItemList = new List<IPSFPConfigItem>();
                        break;
                    case E_ListItemStatusStates.ListEnd:
                        OnListReady(EventArgs.Empty);
                        break;
                    case E_ListItemStatusStates.ListAdd:
                        // This case relies on an earlier ListBegin having created
                        // IPSFPConfigItemList. The display item is appended first, then the raw
                        // item, so both lists grow together.
                        AddIPSFPConfigItem(e.Item);
                        IPSFPConfigItemList.Add(e.Item);
                        // ListReady is raised for every added item.
                        OnListReady(e);
                        break;
                    case E_ListItemStatusStates.ListSet:
                        // In this list, positions are keyed by SfpID rather than by a separate
                        // index field.
                        ModifyIPSFPConfigItem(e.Item);
                        // The raw entry is replaced only if position SfpID exists and holds the
                        // same ItemHandle. For example, SfpID 1 with 2 stored items and equal
                        // handles replaces element 1; with only one stored item, nothing changes.
                        if (IPSFPConfigItemList != null &&
                            IPSFPConfigItemList.Count > e.Item.SfpID &&
                            IPSFPConfigItemList[e.Item.SfpID].ItemHandle == e.Item.ItemHandle)
                        {
                            // update backing data
                            IPSFPConfigItemList[e.Item.SfpID] = e.Item;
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
        /// Copies nine fields into a new display item and appends it to itemList. No
        /// PropertyChanged is raised, since nothing listens to the new object yet. ItemHandle has
        /// no display field.
        /// </summary>
        private void AddIPSFPConfigItem(IPSFPConfigItem IPSFPConfig)
        {
            try
            {
                IPSFPConfigDispItem dispItem = new IPSFPConfigDispItem();
                dispItem.SfpID = IPSFPConfig.SfpID;
                dispItem.LocalIP_Pri = IPSFPConfig.LocalIP_Pri;
                dispItem.LocalIP_Sec = IPSFPConfig.LocalIP_Sec;
                dispItem.SubnetMask_Pri = IPSFPConfig.SubnetMask_Pri;
                dispItem.SubnetMask_Sec = IPSFPConfig.SubnetMask_Sec;
                dispItem.Gateway_Pri = IPSFPConfig.Gateway_Pri;
                dispItem.Gateway_Sec = IPSFPConfig.Gateway_Sec;
                dispItem.RetCode_Pri = IPSFPConfig.RetCode_Pri;
                dispItem.RetCode_Sec = IPSFPConfig.RetCode_Sec;


                itemList.Add(dispItem);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Returns a separate copy of the raw entry at position nIndex. It returns a default item
        /// when the list is null, the position is past the end, or the entry is null. ItemStatus is
        /// not copied.
        /// </summary>
        private IPSFPConfigItem LoadIPSFPConfigItem(ushort nIndex)
        {
            IPSFPConfigItem IPSFPConfig = new IPSFPConfigItem();
            try
            {
                if (IPSFPConfigItemList != null &&
                    nIndex < IPSFPConfigItemList.Count &&
                    IPSFPConfigItemList[nIndex] != null)
                {
                    // ItemHandle and both return codes are the fields SetIPSFPConfigItem keeps
                    // from this copy, since it overwrites the rest.
                    IPSFPConfig.ItemHandle = IPSFPConfigItemList[nIndex].ItemHandle;
                    IPSFPConfig.SfpID = IPSFPConfigItemList[nIndex].SfpID;
                    IPSFPConfig.LocalIP_Pri = IPSFPConfigItemList[nIndex].LocalIP_Pri;
                    IPSFPConfig.LocalIP_Sec = IPSFPConfigItemList[nIndex].LocalIP_Sec;
                    IPSFPConfig.SubnetMask_Pri = IPSFPConfigItemList[nIndex].SubnetMask_Pri;
                    IPSFPConfig.SubnetMask_Sec = IPSFPConfigItemList[nIndex].SubnetMask_Sec;
                    IPSFPConfig.Gateway_Pri = IPSFPConfigItemList[nIndex].Gateway_Pri;
                    IPSFPConfig.Gateway_Sec = IPSFPConfigItemList[nIndex].Gateway_Sec;
                    IPSFPConfig.RetCode_Pri = IPSFPConfigItemList[nIndex].RetCode_Pri;
                    IPSFPConfig.RetCode_Sec = IPSFPConfigItemList[nIndex].RetCode_Sec;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return IPSFPConfig;
        }
        /// <summary>
        /// Builds the outgoing item from the stored entry at position sfpID plus the six address
        /// arguments, marks it ListSet and sends it. The local copies change only through a later
        /// ListSet event.
        /// </summary>
        public void SetIPSFPConfigItem(
            ushort sfpID,
            uint localIP_Pri,
            uint localIP_Sec,
            uint subnetMask_Pri,
            uint subnetMask_Sec,
            uint gateway_Pri,
            uint gateway_Sec)
        {
            try
            {
                IPSFPConfigItem IPSFPConfig = LoadIPSFPConfigItem(sfpID);
                // ItemStatus is set here because LoadIPSFPConfigItem leaves it at its default.
                IPSFPConfig.ItemStatus = (ushort)E_ListItemStatusStates.ListSet;
                IPSFPConfig.SfpID = sfpID;
                IPSFPConfig.LocalIP_Pri = localIP_Pri;
                IPSFPConfig.LocalIP_Sec = localIP_Sec;
                IPSFPConfig.SubnetMask_Pri = subnetMask_Pri;
                IPSFPConfig.SubnetMask_Sec = subnetMask_Sec;
                IPSFPConfig.Gateway_Pri = gateway_Pri;
                IPSFPConfig.Gateway_Sec = gateway_Sec;

                // DID, LID and ListNumber identify the target list on the device.
                listSub.SetIPSFPConfigItem(this.DID, LID, this.ListNumber, IPSFPConfig);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Patches the display item at position SfpID in place, and setters notify only for changed
        /// values. Any exception is logged, so the caller still goes on to the raw-list check.
        /// </summary>
        private void ModifyIPSFPConfigItem(IPSFPConfigItem IPSFPConfig)
        {
            try
            {
                ushort index = IPSFPConfig.SfpID;
                if (itemList[index] != null)
                {
                    // update display data
                    itemList[index].SfpID = IPSFPConfig.SfpID;
                    itemList[index].LocalIP_Pri = IPSFPConfig.LocalIP_Pri;
                    itemList[index].LocalIP_Sec = IPSFPConfig.LocalIP_Sec;
                    itemList[index].SubnetMask_Pri = IPSFPConfig.SubnetMask_Pri;
                    itemList[index].SubnetMask_Sec = IPSFPConfig.SubnetMask_Sec;
                    itemList[index].Gateway_Pri = IPSFPConfig.Gateway_Pri;
                    itemList[index].Gateway_Sec = IPSFPConfig.Gateway_Sec;
                    itemList[index].RetCode_Pri = IPSFPConfig.RetCode_Pri;
                    itemList[index].RetCode_Sec = IPSFPConfig.RetCode_Sec;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Bindable view of one SFP entry. Each setter raises PropertyChanged with its property
        /// name, but only on an actual change.
        /// </summary>
        public sealed class IPSFPConfigDispItem : INotifyPropertyChanged
        {
            #region Display Fields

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

            private uint localIP_Pri;
            public uint LocalIP_Pri
            {
                get { return localIP_Pri; }
                set
                {
                    if (localIP_Pri != value)
                    {
                        localIP_Pri = value;
                        OnPropertyChanged("LocalIP_Pri");
                    }
                }
            }

            private uint localIP_Sec;
            public uint LocalIP_Sec
            {
                get { return localIP_Sec; }
                set
                {
                    if (localIP_Sec != value)
                    {
                        localIP_Sec = value;
                        OnPropertyChanged("LocalIP_Sec");
                    }
                }
            }

            private uint subnetMask_Pri;
            public uint SubnetMask_Pri
            {
                get { return subnetMask_Pri; }
                set
                {
                    if (subnetMask_Pri != value)
                    {
                        subnetMask_Pri = value;
                        OnPropertyChanged("SubnetMask_Pri");
                    }
                }
            }

            private uint subnetMask_Sec;
            public uint SubnetMask_Sec
            {
                get { return subnetMask_Sec; }
                set
                {
                    if (subnetMask_Sec != value)
                    {
                        subnetMask_Sec = value;
                        OnPropertyChanged("SubnetMask_Sec");
                    }
                }
            }

            private uint gateway_Pri;
            public uint Gateway_Pri
            {
                get { return gateway_Pri; }
                set
                {
                    if (gateway_Pri != value)
                    {
                        gateway_Pri = value;
                        OnPropertyChanged("Gateway_Pri");
                    }
                }
            }

            private uint gateway_Sec;
            public uint Gateway_Sec
            {
                get { return gateway_Sec; }
                set
                {
                    if (gateway_Sec != value)
                    {
                        gateway_Sec = value;
                        OnPropertyChanged("Gateway_Sec");
                    }
                }
            }

            /// <summary>
            /// The return statuses come only from incoming add and set events. SetIPSFPConfigItem
            /// passes the stored values through unchanged.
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
            /// No event is raised while no handler is attached.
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
