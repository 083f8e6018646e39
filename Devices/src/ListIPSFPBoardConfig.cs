/*
 * Keeps a subscribed list of board configuration items and a bindable display list in step. It
 * restarts the subscription whenever the WhatSuiteAmI property raises PropertyChanged. Begin
 * resets both lists, and New appends a display item and a raw item together. Modified updates the
 * entries whose position equals BoardID, and End hands completion to OnListReady.
 * SetIPSFPBoardConfigItem loads the stored item at the board's position, which keeps its handle
 * and return code, replaces the speed and stream mode, and sends the item through listSub. A
 * resubscribe is marshalled onto the Dispatcher's thread when it is called from another thread.
 */
using System;
using System.Collections.Generic;
using Devices.CplList;
using SharedEnums;
using CplClient;
using System.Windows.Threading;
using Devices.CplParameters;

namespace Devices
{
    public class ListIPSFPBoardConfig : Devices.CplList.DispatcherListBase<ListIPSFPBoardConfig.IPSFPBoardConfigDispItem>
    {
        /// <summary>
        /// Raw board items in arrival order. The modify and load paths take each item's position to
        /// equal its BoardID.
        /// </summary>
        List<CplClient.IPSFPBoardConfigItem> IPSFPBoardConfigItemList;

        public ListIPSFPBoardConfig(E_LID lid, E_DID did, ushort listNumber, SharedEnums.E_SubscribeFlags flag)
            : base(lid, did, listNumber, flag)
        {
            try
            {
                // All three hookups depend on listSub. They are attached in order, so if the suite
                // property step throws, the exception is logged and ListReady stays unhooked.
                if (listSub != null)
                {
                    listSub.ReceiveIPSFPBoardConfigItemEvent += OnIPSFPBoardConfigListReceived;

                    (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += OnWhatSuiteAmIChanged;
                    ListReady += OnIPSFPBoardConfigDispItemListReady;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        void OnIPSFPBoardConfigDispItemListReady(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any property change on the suite value triggers a full resubscribe, whatever the
        /// property name in the event args.
        /// </summary>
        void OnWhatSuiteAmIChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                ResubscribeList();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        void ResubscribeList()
        {
            try
            {
                // When called off the Dispatcher's thread, the method queues itself there at Send
                // priority and returns. The actual work runs only where CheckAccess is true or no
                // Dispatcher exists.
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    // BeginInvoke does not wait, so the resubscribe finishes after this call has
                    // already returned.
                    Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(ResubscribeList));
                }
                else
                {
                    // Unsubscribe comes before Subscribe, so the old subscription is released
                    // before a new one is made.
                    Unsubscribe();
                    Subscribe();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        void OnIPSFPBoardConfigListReceived(object sender, IPSFPBoardConfigItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case E_ListItemStatusStates.kList_ItemStatus_Begin:
                        // On a repeated Begin both lists are emptied. On the first Begin only the
                        // raw list is created.
                        if (IPSFPBoardConfigItemList != null)
                        {
                            IPSFPBoardConfigItemList.Clear();
                            itemList.Clear();
                        }
                        IPSFPBoardConfigItemList = new List<CplClient.IPSFPBoardConfigItem>();
                        break;

                    case E_ListItemStatusStates.kList_ItemStatus_End:
                        OnListReady(EventArgs.Empty);
                        break;

                    case E_ListItemStatusStates.kList_ItemStatus_New:
                        {
                            // A New before any Begin creates the raw list. The display item is
                            // added before the raw item, so both lists share indexes.
                            if (IPSFPBoardConfigItemList == null)
                            {
                                IPSFPBoardConfigItemList = new List<CplClient.IPSFPBoardConfigItem>();
                            }
                            AddIPSFPBoardConfigItem(e.Item);
                            IPSFPBoardConfigItemList.Add(e.Item);
                            OnListReady(e);
                        }
                        break;

                    case E_ListItemStatusStates.kList_ItemStatus_Modified:
                        {
                            ModifyIPSFPBoardConfigDispItem(e.Item);

                            // The raw entry at position BoardID is replaced only when it holds the
                            // same handle. For example, BoardID 1 with Count 2 and equal handles
                            // replaces entry 1, while Count 1 leaves the list unchanged.
                            if (IPSFPBoardConfigItemList != null && IPSFPBoardConfigItemList.Count > e.Item.BoardID && IPSFPBoardConfigItemList[e.Item.BoardID].ItemHandle == e.Item.ItemHandle)
                                IPSFPBoardConfigItemList[e.Item.BoardID] = e.Item;

                            OnListReady(e);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies the board id, speed, stream mode and return code; the item handle stays only in
        /// the raw list.
        /// </summary>
        void AddIPSFPBoardConfigItem(CplClient.IPSFPBoardConfigItem IPSFPBoardConfig)
        {
            try
            {
                IPSFPBoardConfigDispItem config = new IPSFPBoardConfigDispItem();
                config.BoardID = IPSFPBoardConfig.BoardID;
                config.BoardSpeed = IPSFPBoardConfig.BoardSpeed;
                config.SfpStreamMode = IPSFPBoardConfig.SfpStreamMode;
                config.RetCode = IPSFPBoardConfig.RetCode;
                itemList.Add(config);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }      
        }

        /// <summary>
        /// Returns a copy of the stored item at nIndex, including its handle and RetCode. A missing
        /// list, a short list or a null entry yields a new default item, so the result is never
        /// null.
        /// </summary>
        CplClient.IPSFPBoardConfigItem LoadIPSFPBoardConfigItem(ushort nIndex)
        {
            CplClient.IPSFPBoardConfigItem configItem = new CplClient.IPSFPBoardConfigItem();

            try
            {
                if (IPSFPBoardConfigItemList != null && nIndex < IPSFPBoardConfigItemList.Count && IPSFPBoardConfigItemList[nIndex] != null)
                {
                    configItem.ItemHandle = IPSFPBoardConfigItemList[nIndex].ItemHandle;
                    configItem.BoardID = IPSFPBoardConfigItemList[nIndex].BoardID;
                    configItem.BoardSpeed = IPSFPBoardConfigItemList[nIndex].BoardSpeed;
                    configItem.SfpStreamMode = IPSFPBoardConfigItemList[nIndex].SfpStreamMode;
                    configItem.RetCode = IPSFPBoardConfigItemList[nIndex].RetCode;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }

            return configItem;
        }

        public void SetIPSFPBoardConfigItem(ushort boardID, eIpSfpBoardSpeed boardSpeed, eIpSfpStreamMode sfpStreamMode)
        {
            try
            {
                // The board id doubles as the list position. An unknown board gets a default item
                // with a default handle.
                CplClient.IPSFPBoardConfigItem item = LoadIPSFPBoardConfigItem(boardID);

                item.ItemStatus = (ushort)E_ListItemStatusStates.kList_ItemStatus_Modified;

                // RetCode is not overwritten, so the value loaded from the stored item is sent
                // back unchanged.
                item.BoardID = boardID;
                item.BoardSpeed = boardSpeed;
                item.SfpStreamMode = sfpStreamMode;

                // Only the request is sent here. Local lists change when the matching Modified
                // event is handled.
                listSub.SetIPSFPBoardConfigItem(DID, LID, ListNumber, item);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Updates the display item at the position equal to BoardID, including RetCode. Each
        /// setter notifies only for values that differ.
        /// </summary>
        void ModifyIPSFPBoardConfigDispItem(CplClient.IPSFPBoardConfigItem IPSFPBoardConfig)
        {
            try
            {
                ushort index = IPSFPBoardConfig.BoardID;
                if (itemList[index] != null)
                {
                    itemList[index].BoardID = IPSFPBoardConfig.BoardID;
                    itemList[index].BoardSpeed = IPSFPBoardConfig.BoardSpeed;
                    itemList[index].SfpStreamMode = IPSFPBoardConfig.SfpStreamMode;
                    itemList[index].RetCode = IPSFPBoardConfig.RetCode;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Bindable view of one board configuration. Setters compare before assigning, so repeated
        /// values raise no PropertyChanged.
        /// </summary>
        public sealed class IPSFPBoardConfigDispItem : System.ComponentModel.INotifyPropertyChanged
        {
            public IPSFPBoardConfigDispItem() { }

            private ushort boardID;
            public ushort BoardID
            {
                get { return boardID; }
                set
                {
                    if (boardID != value)
                    {
                        boardID = value;
                        OnPropertyChanged("BoardID");
                    }
                }
            }

            private eIpSfpBoardSpeed boardSpeed;
            public eIpSfpBoardSpeed BoardSpeed
            {
                get { return boardSpeed; }
                set
                {
                    if (boardSpeed != value)
                    {
                        boardSpeed = value;
                        OnPropertyChanged("BoardSpeed");
                    }
                }
            }

            private eIpSfpStreamMode sfpStreamMode;
            public eIpSfpStreamMode SfpStreamMode
            {
                get { return sfpStreamMode; }
                set
                {
                    if (sfpStreamMode != value)
                    {
                        sfpStreamMode = value;
                        OnPropertyChanged("SfpStreamMode");
                    }
                }
            }

            private eIpReturnStatus retCode;
            public eIpReturnStatus RetCode
            {
                get { return retCode; }
                set
                {
                    if (retCode != value)
                    {
                        retCode = value;
                        OnPropertyChanged("RetCode");
                    }
                }
            }

            /// <summary>
            /// Raises PropertyChanged with the given name when a handler is attached.
            /// </summary>
            void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        }
    }
}
