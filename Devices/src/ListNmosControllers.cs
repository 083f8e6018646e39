/*
 * Keeps two parallel lists of NMOS controller entries for one device list subscription. One holds
 * the raw NmosControllerItem objects from the subscription; the other holds bindable
 * NmosControllerDispItem copies in the base class itemList. The constructor hooks the
 * subscription's item event, and each event's Status decides whether both lists are reset, an item
 * is appended to both, an item is updated in place, or readiness is signalled through the base
 * OnListReady. SetNmosControllerItem goes the other way: it merges caller values onto a copy of
 * the cached raw entry and sends it back through the subscription. Every method of the outer class
 * logs and swallows its own exceptions.
 */
namespace Devices
{
    using CplClient;
    using NewtonDotNet;
    using SharedEnums;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public class ListNmosControllers : Devices.CplList.DispatcherListBase<ListNmosControllers.NmosControllerDispItem>
    {
        /// <summary>
        /// Raw items in arrival order, including ItemHandle, which the display copies lack. It
        /// stays null until the first ListClear or ItemAdd. LoadNmosControllerItem and the
        /// ItemModify check both treat an item's IndexId as its position here.
        /// </summary>
        private List<NmosControllerItem> NmosControllerItemList;

        /// <summary>
        /// If the base class left listSub null, no handler is attached and the list never receives
        /// items.
        /// </summary>
        public ListNmosControllers(E_LID lid, E_DID did, ushort listNumber, E_SubscribeFlags flag) : base(lid, did, listNumber, flag)
        {
            try
            {
                if (this.listSub != null)
                {
                    this.listSub.ReceiveNmosControllerItemEvent += new CPLListSubscription.ReceiveNmosControllerItemHandler(this.OnListNmosControllersListReceived);
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Only the four displayed fields are copied, so the handle and status stay in the raw list
        /// alone. The new row is appended at the end. ModifyNmosControllerItem later finds rows by
        /// IndexId, so that lookup relies on items arriving in IndexId order.
        /// </summary>
        private void AddNmosControllerItem(NmosControllerItem item)
        {
            try
            {
                NmosControllerDispItem dispItem = new NmosControllerDispItem();
                dispItem.IndexId = item.IndexId;
                dispItem.Name = item.Name;
                dispItem.Ip = item.Ip;
                dispItem.Enabled = item.Enabled;
                base.itemList.Add(dispItem);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Returns a fresh copy, never the cached object itself, so the caller can overwrite fields
        /// without touching the cache. For a null list, an index past the end or a null slot, it
        /// returns a default item. For example, with three items cached, nIndex 5 yields a default
        /// item with no handle.
        /// </summary>
        private NmosControllerItem LoadNmosControllerItem(ushort nIndex)
        {
            NmosControllerItem item = new NmosControllerItem();
            try
            {
                if (((this.NmosControllerItemList != null) && (nIndex < this.NmosControllerItemList.Count)) && (this.NmosControllerItemList[(int) nIndex] != null))
                {
                    item.ItemHandle = this.NmosControllerItemList[(int) nIndex].ItemHandle;
                    item.IndexId = this.NmosControllerItemList[(int) nIndex].IndexId;
                    item.Name = this.NmosControllerItemList[(int) nIndex].Name;
                    item.Ip = this.NmosControllerItemList[(int) nIndex].Ip;
                    item.Enabled = this.NmosControllerItemList[(int) nIndex].Enabled;
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
            return item;
        }

        /// <summary>
        /// IndexId is used directly as the position in base.itemList. If that lookup throws, it is
        /// logged here, so the caller's raw-list step still runs afterwards.
        /// </summary>
        private void ModifyNmosControllerItem(NmosControllerItem item)
        {
            try
            {
                ushort indexId = item.IndexId;
                if (base.itemList[indexId] != null)
                {
                    base.itemList[indexId].IndexId = item.IndexId;
                    base.itemList[indexId].Name = item.Name;
                    base.itemList[indexId].Ip = item.Ip;
                    base.itemList[indexId].Enabled = item.Enabled;
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        private void OnListNmosControllersListReceived(object sender, NmosControllerItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // ListClear creates the raw list. An ItemAdd that arrives before any ListClear
                    // creates it on first use, so both lists stay in step.
                    case E_ListItemStatusStates.ListClear:
                        // Both lists are emptied only when a raw list already exists. Otherwise
                        // base.itemList is left as it is.
                        if (this.NmosControllerItemList != null)
                        {
                            this.NmosControllerItemList.Clear();
                            base.itemList.Clear();
                        }
                        this.NmosControllerItemList = new List<NmosControllerItem>();
                        break;

                    // This case sends EventArgs.Empty, while ItemAdd and ItemModify pass the
                    // item's own event args. Listeners therefore hear once per item and once when
                    // the whole list is done.
                    case E_ListItemStatusStates.ListReady:
                        base.OnListReady(EventArgs.Empty);
                        break;

                    case E_ListItemStatusStates.ItemAdd:
                        if (this.NmosControllerItemList == null)
                        {
                            this.NmosControllerItemList = new List<NmosControllerItem>();
                        }
                        // Both lists are appended in the same step, so an item's display row and
                        // raw entry share a position.
                        this.AddNmosControllerItem(e.Item);
                        this.NmosControllerItemList.Add(e.Item);
                        base.OnListReady(e);
                        break;

                    case E_ListItemStatusStates.ItemModify:
                        this.ModifyNmosControllerItem(e.Item);
                        // The raw entry is replaced only when the slot at IndexId already holds
                        // the same ItemHandle. A mismatch leaves the raw list unchanged, even
                        // though the display row was updated just above.
                        if (((this.NmosControllerItemList != null) && (this.NmosControllerItemList.Count > e.Item.IndexId)) && (this.NmosControllerItemList[(int) e.Item.IndexId].ItemHandle == e.Item.ItemHandle))
                        {
                            this.NmosControllerItemList[(int) e.Item.IndexId] = e.Item;
                        }
                        base.OnListReady(e);
                        break;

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
        /// Starting from the cached copy carries the existing ItemHandle into the request. An
        /// IndexId with no cached entry sends a default handle instead. Neither list changes here;
        /// they change only when OnListNmosControllersListReceived handles an event.
        /// </summary>
        public void SetNmosControllerItem(NmosControllerItem configItem)
        {
            try
            {
                NmosControllerItem item = this.LoadNmosControllerItem(configItem.IndexId);
                item.ItemStatus = 2;
                item.IndexId = configItem.IndexId;
                item.Name = configItem.Name;
                item.Ip = configItem.Ip;
                item.Enabled = configItem.Enabled;
                this.listSub.SetNmosControllerItem(base.DID, base.LID, base.ListNumber, item);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Each setter raises PropertyChanged only when the new value differs. An ItemModify that
        /// repeats the current values therefore raises nothing.
        /// </summary>
        public sealed class NmosControllerDispItem : INotifyPropertyChanged
        {
            private bool enabled;
            private ushort indexId;
            private string name;
            private uint ip;

            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string propertyName)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            public bool Enabled
            {
                get
                {
                    return this.enabled;
                }
                set
                {
                    if (this.enabled != value)
                    {
                        this.enabled = value;
                        this.OnPropertyChanged("Enabled");
                    }
                }
            }

            public ushort IndexId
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
                        this.OnPropertyChanged("IndexId");
                    }
                }
            }

            public string Name
            {
                get
                {
                    return this.name;
                }
                set
                {
                    // Strings compare by value here, so assigning an equal but separate string
                    // raises no event.
                    if (this.name != value)
                    {
                        this.name = value;
                        this.OnPropertyChanged("Name");
                    }
                }
            }

            /// <summary>
            /// The address is kept as the raw uint; no formatting happens in this class.
            /// </summary>
            public uint Ip
            {
                get
                {
                    return this.ip;
                }
                set
                {
                    if (this.ip != value)
                    {
                        this.ip = value;
                        this.OnPropertyChanged("Ip");
                    }
                }
            }
        }
    }
}
