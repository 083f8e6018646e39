using System;
using System.Collections.Generic;
using System.Linq;
using SharedEnums;
using Devices.CplList;
using CplClient;
using System.ComponentModel;
using LogNut;
using Devices.CplParameters;
using System.Windows;
using System.Windows.Threading;

namespace Devices
{
    /// <summary>
    /// This class is to make list and subscribe to list.
    /// </summary> 
    public class ListEmemName : DispatcherListBase<ListEmemName.EmemNameItem>, INotifyPropertyChanged
    {
        private List<EMEMNamesItem> ememNameItemList;

        public ListEmemName(E_LID lid, E_DID did, UInt16 listNum, E_SubscribeFlags flag)
            : base(lid, did, listNum, flag)
        {
            try
            {
                // Without a list subscription no handlers are attached, so this list never fills
                // or resubscribes.
                if (this.listSub != null)
                {
                    //Add event handler to handle list changed and list ready
                    this.listSub.ReceivedEMEMNamesEvent += EMEMName_ReceiveEvent;
                    this.ListReady += new EventHandler(OnEMEMNameItemListReady);
                    
                    //Fire this code to resubscribe whenever "whatSuiteAmI" has changed.
                    ((DeviceProperty)Frame.Instance.Surface_Global.WhatSuiteAmI).PropertyChanged += OnWhatSuiteAmIChanged;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so construction still completes.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resubscribe the list
        /// </summary>
        private void OnWhatSuiteAmIChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs for any property change on WhatSuiteAmI, whatever the property name, so a suite
            // change always leads to a full unsubscribe and subscribe.
            ResubscribeList();
        }
        
        /// <summary>
        /// This function resubscribe this list to CP3
        /// </summary>
        private void ResubscribeList()
        {
            try
            {
                //Ensure call on app thread
                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                {
                    // Re-queue on the dispatcher thread at Send priority and return, so
                    // Unsubscribe and Subscribe only ever run on the thread that owns this list.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(ResubscribeList));
                    return;
                }
                //Unsub and sub the list
                Unsubscribe();
                Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// OnEMEMNameItemListReady event
        /// </summary>
        private void OnEMEMNameItemListReady(object sender, EventArgs e)
        {
            try
            {
                //Set up item lists
                ProcessEMEMNameItem();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// EMEMName_ReceiveEvent event 
        /// </summary>
        private void EMEMName_ReceiveEvent(object sender, EMEMNamesEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    //list start
                    case E_ListItemStatusStates.ListStart:
                        // The cache stays null until the first ListStart, so ItemAdd, ItemUpdate
                        // and ItemDelete rely on a ListStart having arrived first.
                        if (ememNameItemList != null)
                            ememNameItemList.Clear();
                        ememNameItemList = new List<EMEMNamesItem>();
                        //Clear this item list
                        break;
                    case E_ListItemStatusStates.ListReady:
                        OnListReady();
                        break;
                    // ItemAdd only fills the cache; itemList is rebuilt by
                    // OnEMEMNameItemListReady, which the constructor attaches to ListReady.
                    case E_ListItemStatusStates.ItemAdd:
                        ememNameItemList.Add(e.Item);
                        break;
                    case E_ListItemStatusStates.ItemUpdate:
                        // Every cached entry with the same ItemHandle is replaced where it stands,
                        // so the list order is kept.
                        for (int i = 0; i < ememNameItemList.Count; i++)
                        {
                            if (ememNameItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                ememNameItemList.RemoveAt(i);
                                ememNameItemList.Insert(i, e.Item);
                            }
                        }
                        //Set up item lists
                        ProcessEMEMNameItem();
                        break;
                    case E_ListItemStatusStates.ItemDelete:
                        for (int i = 0; i < ememNameItemList.Count; i++)
                        {
                            if (ememNameItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                ememNameItemList.RemoveAt(i);
                                // Step back so the element that shifted into slot i is also
                                // checked; this removes every entry that has the handle.
                                i--;
                            }
                        }

                        //Set up item lists
                        ProcessEMEMNameItem();
                        break;

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Process the EMEMNameList and fill in the item list.
        /// </summary>
        private void ProcessEMEMNameItem()
        {
            //Clear the current list
            this.itemList.Clear();

            //Add items from the lists to the itemList
            foreach (EMEMNamesItem tempItems in this.ememNameItemList)
            {
                // The cache entries are copied into client-side EmemNameItem objects; handle and
                // size fields are not carried over.
                EmemNameItem tempItem = new EmemNameItem();

                tempItem.RegisterID = tempItems.RegisterID;
                tempItem.IsValid = tempItems.isValid;
                tempItem.EMEMName = tempItems.eMEMName;
                tempItem.EMEMComment = tempItems.eMEMComment;

                this.itemList.Add(tempItem);
            }
        }

        /// <summary>
        /// Sets the eMEM name
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="name"></param>
        public void SetName(uint reg, string name)
        {
            EMEMNamesItem temp = GetEMEMNamesItem(reg);

            if (temp != null)
            {
                // Marking the copy as ItemUpdate makes the request change an existing register
                // rather than add one.
                temp.ItemStatus = (ushort)E_ListItemStatusStates.ItemUpdate;
                temp.eMEMName = name;
                this.listSub.SetEMEMNamesItem(DID, LID, ListNumber, temp);
            }
        }

        /// <summary>
        ///  Sets the eMEM comment
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="comment"></param>
        public void SetComment(uint reg, string comment)
        {
            EMEMNamesItem temp = GetEMEMNamesItem(reg);


            if (temp != null)
            {
                temp.ItemStatus = (ushort)E_ListItemStatusStates.ItemUpdate;
                temp.eMEMComment = comment;
                this.listSub.SetEMEMNamesItem(DID, LID, ListNumber, temp);
            }
        }

        /// <summary>
        /// Sets the eMEM item based on register
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="name"></param>
        /// <param name="comment"></param>
        /// <param name="combinedRegValid"></param>
        public void SetEMEMItem(uint reg, string name, string comment, uint combinedRegValid)
        {
            EMEMNamesItem temp = GetEMEMNamesItem(reg);
            
            if (temp != null)
            {
                temp.ItemStatus = (ushort)E_ListItemStatusStates.ItemUpdate;
                temp.eMEMName = name;
                temp.eMEMComment = comment;
                // The lookup used reg, but the item is sent with combinedRegValid as its
                // RegisterID.
                temp.RegisterID = combinedRegValid;
                this.listSub.SetEMEMNamesItem(this.DID, this.LID, this.ListNumber, temp);
            }
        }

        /// <summary>
        /// Gets the current EMEMNamesItem's register
        /// </summary>
        /// <param name="reg"></param>
        /// <returns></returns>
        private EMEMNamesItem GetEMEMNamesItem(uint reg)
        {
            // find reg item to set
            foreach (CplClient.EMEMNamesItem item in ememNameItemList)
            {
                // Only the first entry with a matching RegisterID is used. The returned item is a
                // new copy, so a setter's edits leave the cache alone until the change comes back
                // as an ItemUpdate.
                if (item.RegisterID == reg)
                {
                    // item variable will be an ItemStatus object with updated values
                    EMEMNamesItem temp = new EMEMNamesItem()
                    {
                        eMEMComment = item.eMEMComment,
                        eMEMName = item.eMEMName,
                        isValid = item.isValid,
                        ItemHandle = item.ItemHandle,
                        ItemSize = item.ItemSize,
                        ItemStatus = item.ItemStatus,
                        NextItemHandle = item.NextItemHandle,
                        RegisterID = item.RegisterID
                    };
                    
                    return temp;
                }
            }

            // A register that is not in the cache gives null, and the setters then send nothing.
            return null;
        }

        /// <summary>
        /// Notify Property Handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Object to hold eMEM names (defined by client)
        /// </summary>
        public class EmemNameItem
        {
            private const int MaxFileName = 80;
            private uint registerID;
            private byte isValid;
            private string eMEMName;
            private string eMEMComment;

            public uint RegisterID
            {
                get { return registerID; }
                set { registerID = value; }
            }

            public byte IsValid
            {
                get { return isValid; }
                set { isValid = value; }
            }

            public string EMEMName
            {
                get { return eMEMName; }
                set { eMEMName = value; }
            }

            public string EMEMComment
            {
                get { return eMEMComment; }
                set { eMEMComment = value; }
            }
        }
    }
}
