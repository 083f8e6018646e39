/*
 * Keeps a bindable list of name and number entries, built from a list subscription's stream of
 * Clear, ItemAdd, ItemModified and ListComplete events. Each raw item is stored in
 * NameIntItemList, and a display copy goes into the base itemList at the same position. An empty
 * name is shown as the entry's number instead. Updates find the display entry by IntValue, read as
 * a 1-based position, and find the raw entry by ItemHandle.
 */
using CplClient;
using Devices.CplList;
using LogNut;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Devices
{
    /// <summary>
    /// Work Horse of the DropList
    /// </summary>
    public class ListNamePlus : DispatcherListBase<ListNamePlus.NameIntDispItem> 
    {
        #region Constructor
        public ListNamePlus(E_LID lid, E_DID did, ushort listnumber, E_SubscribeFlags flag)
            : base(lid, did, listnumber, flag)
        {
            try
            {
                // The handler is attached only when the base class created a subscription.
                // Exceptions are logged, not rethrown.
                if (this.listSub != null)
                {   
                    this.listSub.ReceiveNameIntItemEvent += new CPLListSubscription.ReceiveNameIntItemHandler(OnNamesIntListReceived);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion


        /// <summary>
        /// Your Basic Event Management and Housekeeping Might Also be done here.
        /// </summary>
        void ResubscribeList()
        {
            try
            {
                // A call from another thread is reposted to the dispatcher at Send priority and
                // then returns. When a dispatcher exists, Unsubscribe and then Subscribe therefore
                // run on its thread.
                if (base.Dispatcher != null && !base.Dispatcher.CheckAccess())      //Dispatcher Always exists when multiple threads are used
                {
                    base.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action(ResubscribeList));
                    return;
                }
                else
                {
                    this.Unsubscribe();
                    this.Subscribe();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        
        /// <summary>
        /// Raw items, parallel to itemList. The list is created by Clear, so an ItemAdd expects a
        /// Clear to have arrived first.
        /// </summary>
        List<NameIntItem> NameIntItemList;
        void OnNamesIntListReceived(object sender, NameIntItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // Clear empties both lists when a raw list exists, then starts a new raw list.
                    case E_ListItemStatusStates.Clear:
                        if (NameIntItemList != null)
                        {
                            NameIntItemList.Clear();
                            this.itemList.Clear();
                        }
                        NameIntItemList = new List<NameIntItem>();
                        break;
                    case E_ListItemStatusStates.ListComplete:
                        OnListReady();
                        break;
                    case E_ListItemStatusStates.ItemAdd:
                        AddNameIntItem(e.Item);
                        NameIntItemList.Add(e.Item);
                        break;
                    // The display entry is found by IntValue and the raw entry by ItemHandle. The
                    // raw entry is replaced in place, so the positions in both lists stay aligned.
                    case E_ListItemStatusStates.ItemModified:
                        ModifyNameIntItem(e.Item);
                        for (int i = 0; i < this.itemList.Count; i++)
                        {
                            if (NameIntItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                NameIntItemList.RemoveAt(i);
                                NameIntItemList.Insert(i, e.Item);
                                break;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void AddNameIntItem(NameIntItem source)
        {
            try
            {
                var nameint = new NameIntDispItem();
                nameint.IntValue = source.IntValue;
                nameint.Name = source.Name;
                nameint.Flag = System.Convert.ToBoolean(source.Flag);
                // Name is set a second time with the display form. Its final value is therefore
                // the name with the number fallback applied, and a second change notice is raised.
                nameint.Name = GetDispName(source);

                this.itemList.Add(nameint);

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ModifyNameIntItem(NameIntItem source)
        {
            try
            {
                // IntValue is read as the 1-based position; for example, IntValue 4 updates the
                // display entry at index 3.
                int itemIndex = source.IntValue - 1;

                this.itemList[itemIndex].Name = GetDispName(source);
                this.itemList[itemIndex].Flag = System.Convert.ToBoolean(source.Flag);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Returns the item's name, or its number as text when the name is null or empty. For
        /// example, an empty name with IntValue 7 gives "7".
        /// </summary>
        private string GetDispName(NameIntItem NameIntItem)
        {
            string name = string.Empty;
            if (!string.IsNullOrEmpty(NameIntItem.Name))
            {
                name = NameIntItem.Name;
            }
            else
            {
                name = NameIntItem.IntValue.ToString();
            }
            return name;

        }
        




        /// <summary>
        /// Bindable entry. Every setter raises PropertyChanged whether or not the value changed.
        /// </summary>
        public sealed class NameIntDispItem : INotifyPropertyChanged
        {
            private string name;
            private int intValue;
            private bool flag;

            public string Name
            {
                get { return this.name; }
                set
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                    // Value returns the same string as Name, so its change notice is raised as
                    // well for bindings that read Value.
                    this.OnPropertyChanged("Value");  //Used for binding in Numerical Sources
                }

            }

            public string Value
            {
                get { return this.name; }    //Bind ot the Name, but is used by Numerical Sources.
            }


            public int IntValue
            {
                get { return this.intValue; }
                set
                {
                    this.intValue = value;
                    this.OnPropertyChanged("IntValue");
                }
            }

            public bool Flag
            {
                get { return this.flag; }
                set
                {
                    this.flag = value;
                    this.OnPropertyChanged("Flag");
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            //
            // Invoke PropertyChanged event.
            //
            private void OnPropertyChanged(string propertyName)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }



        }

    }
}
