/*
 * Caches the HDR property items received from a subscription and rebuilds a bindable display list
 * from that cache in one pass when a list ends. Begin empties or creates the cache, and New
 * appends to it. Modified swaps cached entries matched by item handle in place, then hands the
 * event to OnListReady. Delete drops entries by handle. Only End rebuilds itemList, so the display
 * shows the cache as of the last End until the next one arrives. LoadHDRPropertiesItem and
 * SetHDRPropertiesItem read a cached entry by position and send an updated copy back through
 * listSub.
 */
using System;
using System.Collections.Generic;
using Devices.CplList;
using System.ComponentModel;
using SharedEnums;
using CplClient;

namespace Devices
{
    public class ListHDRProperties : Devices.CplList.ObservableListBase<ListHDRProperties.HDRPropertyDisplayItem>
    {
        /// <summary>
        /// Created on the first Begin and reused afterward, so later Begins clear it in place
        /// rather than reallocating it.
        /// </summary>
        List<CplClient.HDRPropertiesItem> propertiesList;    // contains all meta data of each property item

        public ListHDRProperties(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag)
            : base(lid, did, listNumber, flag)
        {
            // Without listSub no handler is attached, and both the cache and the display list stay
            // empty.
            if (listSub != null)
                listSub.ReceiveHDRPropertiesItemEvent += HDRPropertiesList_ReceiveEvent;
        }

        void HDRPropertiesList_ReceiveEvent(object sender, HDRPropertiesItemEventArgs e)
        {
            try
            {
                E_ListItemStatusStates lStatus = e.Status;

                switch (lStatus)
                {
                    // Only the first Begin allocates the cache; every later Begin keeps the same
                    // instance and empties it.
                    case E_ListItemStatusStates.kList_ItemStatus_Begin:
                        if (propertiesList != null)
                            propertiesList.Clear();
                        else
                            propertiesList = new List<CplClient.HDRPropertiesItem>();
                        break;

                    case E_ListItemStatusStates.kList_ItemStatus_End:
                        // End is the only point where display items are rebuilt from the cache.
                        ProcessItem();
                        break;

                    case E_ListItemStatusStates.kList_ItemStatus_New:
                        {
                            // Items are appended in arrival order; itemList is not touched until
                            // End.
                            propertiesList.Add(e.Item);
                        }
                        break;

                    case E_ListItemStatusStates.kList_ItemStatus_Modified:
                        {
                            // An entry with a matching handle is removed and the new item is
                            // inserted at the same index, so the order is kept. For example, with
                            // handles [7, 9, 7], a Modified item for handle 7 replaces entries 0
                            // and 2.
                            for (var i = 0; i < propertiesList.Count; i++)
                            {
                                if (propertiesList[i].ItemHandle == e.Item.ItemHandle)
                                {
                                    propertiesList.RemoveAt(i);
                                    propertiesList.Insert(i, e.Item);
                                }
                            }
                            // Only the cache changes here. itemList keeps the values from the last
                            // End, while the event args are passed to OnListReady.
                            OnListReady(e);
                        }
                        break;

                    case E_ListItemStatusStates.kList_ItemStatus_Delete:
                        // Delete works on the cache by handle and makes no OnListReady call. The
                        // display list catches up at the next End.
                        for (var i = 0; i < propertiesList.Count; i++)
                        {
                            if (propertiesList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                propertiesList.RemoveAt(i);
                            }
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
        /// Clears itemList and builds one display item per cached entry, in cache order. It copies
        /// the handles, size and status as well as the settings, then calls OnListReady once for
        /// the whole list. If End arrives before any Begin, the loop throws on the null cache after
        /// the clear; the exception is logged and itemList stays empty.
        /// </summary>
        void ProcessItem()
        {
            try
            {
                itemList.Clear();

                foreach (CplClient.HDRPropertiesItem item in propertiesList)
                {
                    HDRPropertyDisplayItem config = new HDRPropertyDisplayItem();
                    config.ItemHandle = item.ItemHandle;
                    config.NewDataHandle = item.NewDataHandle;
                    config.ItemSize = item.ItemSize;
                    config.ItemStatus = item.ItemStatus;
                    config.Id = item.Id;
                    config.BitDepth = item.BitDepth;
                    config.ColorSpace = item.ColorSpace;
                    config.DoConversion = item.DoConversion;
                    config.LutSelection = item.LUTSelection;
                    config.Mode = item.Mode;
                    itemList.Add(config);
                }

                OnListReady();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Appends a display item built from the six settings only, leaving the handle, data
        /// handle, size and status at their defaults.
        /// </summary>
        void AddHDRItem(CplClient.HDRPropertiesItem item)
        {
            try
            {
                HDRPropertyDisplayItem config = new HDRPropertyDisplayItem();
                config.BitDepth = item.BitDepth;
                config.ColorSpace = item.ColorSpace;
                config.DoConversion = item.DoConversion;
                config.Id = item.Id;
                config.LutSelection = item.LUTSelection;
                config.Mode = item.Mode;
                itemList.Add(config);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Returns a copy of the cached entry at position nIndex, including its handle. A missing
        /// cache, an index past the end, or a null entry yields a new default item, so the result
        /// is never null.
        /// </summary>
        public CplClient.HDRPropertiesItem LoadHDRPropertiesItem(ushort nIndex)
        {
            CplClient.HDRPropertiesItem configItem = new CplClient.HDRPropertiesItem();

            try
            {
                if (propertiesList != null && nIndex < propertiesList.Count && propertiesList[nIndex] != null)
                {
                    configItem.ItemHandle = propertiesList[nIndex].ItemHandle;
                    configItem.Id = propertiesList[nIndex].Id;
                    configItem.BitDepth = propertiesList[nIndex].BitDepth;
                    configItem.ColorSpace = propertiesList[nIndex].ColorSpace;
                    configItem.LUTSelection = propertiesList[nIndex].LUTSelection;
                    configItem.Mode = propertiesList[nIndex].Mode;
                    configItem.DoConversion = propertiesList[nIndex].DoConversion;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }

            return configItem;
        }

        public void SetHDRPropertiesItem(CplClient.HDRPropertiesItem configItem)
        {
            try
            {
                // The Id is used as the cache position, so the handle sent back is whichever one
                // is stored at that position.
                CplClient.HDRPropertiesItem item = LoadHDRPropertiesItem(configItem.Id);

                // Every outgoing item is marked Modified, whatever status the cached copy had.
                item.ItemStatus = (ushort)E_ListItemStatusStates.kList_ItemStatus_Modified;

                item.Id = configItem.Id;
                item.Mode = configItem.Mode;
                item.BitDepth = configItem.BitDepth;
                item.ColorSpace = configItem.ColorSpace;
                item.DoConversion = configItem.DoConversion;
                item.LUTSelection = configItem.LUTSelection;

                // Only the request is sent. The cache changes when a Modified event is handled,
                // and the display changes at the following End.
                listSub.SetHDRPropertiesItem(DID, LID, ListNumber, item);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Updates the display item at the position equal to the Id with the six settings. Each
        /// setter notifies only for values that differ.
        /// </summary>
        void ModifyHDRPropertiesItem(CplClient.HDRPropertiesItem item)
        {
            try
            {
                ushort index = item.Id;
                if (itemList[index] != null)
                {
                    itemList[index].Id = item.Id;
                    itemList[index].BitDepth = item.BitDepth;
                    itemList[index].Mode = item.Mode;
                    itemList[index].ColorSpace = item.ColorSpace;
                    itemList[index].LutSelection = item.LUTSelection;
                    itemList[index].DoConversion = item.DoConversion;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Bindable copy of one HDR property item, holding the handles, size and status next to the
        /// settings. Every setter compares before assigning, so only real changes raise
        /// PropertyChanged.
        /// </summary>
        public class HDRPropertyDisplayItem : INotifyPropertyChanged
        {
            private uint _ItemHandle;
            public uint ItemHandle
            {
                get { return _ItemHandle; }
                set
                {
                    if (_ItemHandle != value)
                    {
                        _ItemHandle = value;
                        OnPropertyChanged("ItemHandle");
                    }
                }
            }

            private uint _NewDataHandle;
            public uint NewDataHandle
            {
                get { return _NewDataHandle; }
                set
                {
                    if (_NewDataHandle != value)
                    {
                        _NewDataHandle = value;
                        OnPropertyChanged("NewDataHandle");
                    }
                }
            }

            private ushort _ItemSize;
            public ushort ItemSize
            {
                get { return _ItemSize; }
                set
                {
                    if (_ItemSize != value)
                    {
                        _ItemSize = value;
                        OnPropertyChanged("ItemSize");
                    }
                }
            }

            private ushort _ItemStatus;
            public ushort ItemStatus
            {
                get { return _ItemStatus; }
                set
                {
                    if (_ItemStatus != value)
                    {
                        _ItemStatus = value;
                        OnPropertyChanged("ItemStatus");
                    }
                }
            }

            private uint _Id;
            public uint Id
            {
                get { return _Id; }
                set
                {
                    if (_Id != value)
                    {
                        _Id = value;
                        OnPropertyChanged("Id");
                    }
                }
            }

            private uint _Mode;
            public uint Mode
            {
                get { return _Mode; }
                set
                {
                    if (_Mode != value)
                    {
                        _Mode = value;
                        OnPropertyChanged("Mode");
                    }
                }
            }

            private uint _ColorSpace;
            public uint ColorSpace
            {
                get { return _ColorSpace; }
                set
                {
                    if (_ColorSpace != value)
                    {
                        _ColorSpace = value;
                        OnPropertyChanged("ColorSpace");
                    }
                }
            }

            private uint _BitDepth;
            public uint BitDepth
            {
                get { return _BitDepth; }
                set
                {
                    if (_BitDepth != value)
                    {
                        _BitDepth = value;
                        OnPropertyChanged("BitDepth");
                    }
                }
            }

            private uint _LutSelection;
            public uint LutSelection
            {
                get { return _LutSelection; }
                set
                {
                    if (_LutSelection != value)
                    {
                        _LutSelection = value;
                        OnPropertyChanged("LutSelection");
                    }
                }
            }

            private bool _DoConversion;
            public bool DoConversion
            {
                get { return _DoConversion; }
                set
                {
                    if (_DoConversion != value)
                    {
                        _DoConversion = value;
                        OnPropertyChanged("DoConversion");
                    }
                }
            }

            /// <summary>
            /// Raises PropertyChanged with the given name when at least one handler is attached.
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
