/*
 * Keeps a local copy of a subscribed gearbox list in step with incoming item events, and mirrors
 * it as bindable display items. Each event is handled by its status. Begin empties both lists, and
 * New appends a display item and a raw item at the same position. Modified rewrites the entries
 * whose position equals the item Id, and End hands completion to OnListReady. SetGearBoxItem works
 * in the other direction: it starts from the stored raw item at the Id's position, keeps its
 * handle, overlays the caller's values and sends the result through listSub. Positions are used as
 * Ids throughout, so lookups only line up when items arrive in Id order from zero.
 */
using System;
using System.Collections.Generic;
using Devices.CplList;
using SharedEnums;
using CplClient;

namespace Devices
{
    public class ListGearBox : Devices.CplList.DispatcherListBase<ListGearBox.GearBoxDispItem>
    {
        /// <summary>
        /// Raw items in arrival order, null until the first Begin or New. The modify and load paths
        /// read index i as the item with Id i.
        /// </summary>
        List<CplClient.GearBoxItem> GearBoxItemList;

        public ListGearBox(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag)
            : base(lid, did, listNumber, flag)
        {
            try
            {
                // The handler is attached only when the base supplied listSub. An exception here
                // is logged instead of leaving the constructor.
                if (listSub != null)
                    listSub.ReceiveGearBoxItemEvent += OnListGearBoxListReceived;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        void OnListGearBoxListReceived(object sender, GearBoxItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case E_ListItemStatusStates.kList_ItemStatus_Begin:
                        // On a repeated Begin both lists are emptied. On the first Begin nothing
                        // exists to clear, and itemList is left as the base created it.
                        if (GearBoxItemList != null)
                        {
                            GearBoxItemList.Clear();
                            itemList.Clear();
                        }
                        // A new instance replaces the cleared one, so any reference to the old
                        // list now sees it empty.
                        GearBoxItemList = new List<CplClient.GearBoxItem>();
                        break;
                    case E_ListItemStatusStates.kList_ItemStatus_End:
                        OnListReady(EventArgs.Empty);
                        break;
                    case E_ListItemStatusStates.kList_ItemStatus_New:
                        {
                            // The display item is added before the raw item, so both lists keep
                            // the same order and their indexes match. A New before any Begin
                            // creates the raw list.
                            if (GearBoxItemList == null)
                            {
                                GearBoxItemList = new List<CplClient.GearBoxItem>();
                            }
                            AddGearBoxItem(e.Item);
                            GearBoxItemList.Add(e.Item);
                            // Each New goes to OnListReady with its event args, so readiness is
                            // reported for every item as well as at End.
                            OnListReady(e);
                        }
                        break;
                    case E_ListItemStatusStates.kList_ItemStatus_Modified:
                        {
                            // The display item is updated first, by Id position. The raw entry is
                            // replaced only when the entry at that position has the same handle.
                            // For example, Id 2 with Count 3 and a matching handle replaces entry
                            // 2, while Count 2 leaves the raw list unchanged.
                            ModifyGearBoxItem(e.Item);

                            if (GearBoxItemList != null && GearBoxItemList.Count > (int)e.Item.Id && GearBoxItemList[(int)e.Item.Id].ItemHandle == e.Item.ItemHandle)
                                GearBoxItemList[(int)e.Item.Id] = e.Item;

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
        /// Builds a display item from the four shown settings only; the item handle stays in the
        /// raw list.
        /// </summary>
        void AddGearBoxItem(CplClient.GearBoxItem item)
        {
            try
            {
                GearBoxDispItem config = new GearBoxDispItem();
                config.Id = item.Id;
                config.ScalerMode = item.ScalerMode;
                config.Mode = item.Mode;
                config.ScalerLineRate = item.ScalerLineRate;
                itemList.Add(config);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }            
        }

        /// <summary>
        /// Returns a copy of the raw item at nIndex, including its handle. When the list is null,
        /// too short, or holds null at that position, it returns a new default item instead, so the
        /// result is never null.
        /// </summary>
        CplClient.GearBoxItem LoadGearBoxItem(ushort nIndex)
        {
            CplClient.GearBoxItem configItem = new CplClient.GearBoxItem();

            try
            {
                if (GearBoxItemList != null && nIndex < GearBoxItemList.Count && GearBoxItemList[(int)nIndex] != null)
                {
                    configItem.ItemHandle = GearBoxItemList[(int)nIndex].ItemHandle;
                    configItem.Id = GearBoxItemList[(int)nIndex].Id;
                    configItem.ScalerMode = GearBoxItemList[(int)nIndex].ScalerMode;
                    configItem.Mode = GearBoxItemList[(int)nIndex].Mode;
                    configItem.ScalerLineRate = GearBoxItemList[(int)nIndex].ScalerLineRate;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }

            return configItem;
        }

        public void SetGearBoxItem(CplClient.GearBoxItem configItem)
        {
            try
            {
                // The Id doubles as the list position. An Id with no stored entry yields a default
                // item, whose handle keeps its default value.
                CplClient.GearBoxItem item = LoadGearBoxItem((ushort)configItem.Id);

                item.ItemStatus = (ushort)E_ListItemStatusStates.kList_ItemStatus_Modified;

                item.Id = configItem.Id;
                item.Mode = configItem.Mode;
                item.ScalerMode = configItem.ScalerMode;
                item.ScalerLineRate = configItem.ScalerLineRate;

                // Only the request is sent here. Neither local list changes in this method; they
                // are updated when a Modified event is handled.
                listSub.SetGearBoxItem(DID, LID, ListNumber, item);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Updates the display item at the position equal to the Id. Each setter raises
        /// PropertyChanged only for values that actually differ.
        /// </summary>
        void ModifyGearBoxItem(CplClient.GearBoxItem item)
        {
            try
            {
                ushort index = ((ushort)item.Id);
                if (itemList[index] != null)
                {
                    itemList[index].Id = item.Id;
                    itemList[index].ScalerMode = item.ScalerMode;
                    itemList[index].Mode = item.Mode;
                    itemList[index].ScalerLineRate = item.ScalerLineRate;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Bindable view of one gearbox item. Every setter compares before assigning, so writing
        /// the same values again raises no notifications.
        /// </summary>
        public sealed class GearBoxDispItem : System.ComponentModel.INotifyPropertyChanged
        {
            public GearBoxDispItem() { }

            private eGearBoxID id;
            public eGearBoxID Id
            {
                get { return id; }
                set
                {
                    if (id != value)
                    {
                        id = value;
                        OnPropertyChanged("Id");
                    }
                }
            }

            private eGearBoxMode mode;
            public eGearBoxMode Mode
            {
                get { return mode; }
                set
                {
                    if (mode != value)
                    {
                        mode = value;
                        OnPropertyChanged("Mode");
                    }
                }
            }

            private eScalerLineRate scalerLineRate;
            public eScalerLineRate ScalerLineRate
            {
                get { return scalerLineRate; }
                set
                {
                    if (scalerLineRate != value)
                    {
                        scalerLineRate = value;
                        OnPropertyChanged("ScalerLineRate");
                    }
                }
            }

            private eScalerModeID scalerMode;
            public eScalerModeID ScalerMode
            {
                get { return scalerMode; }
                set
                {
                    if (scalerMode != value)
                    {
                        scalerMode = value;
                        OnPropertyChanged("ScalerMode");
                    }
                }
            }

            /// <summary>
            /// Raises PropertyChanged with the given name; it does nothing while no handler is
            /// attached.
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
