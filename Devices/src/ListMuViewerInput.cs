/*
 * Mirrors a device's multiviewer input list into two lists kept side by side: raw items in
 * muViewerInputItemList and bindable display copies in the base itemList.
 * OnMuViewerInputListReceived drives both lists from the subscription's stream of Clear, ItemAdd,
 * ItemModified and ListComplete events. SetMultiViewItem goes the other way: it takes the
 * ItemHandle of a stored raw entry, fills in new routing values and sends the item back through
 * the same subscription. A change of the global WhatSuiteAmI property tears the subscription down
 * and opens it again on the dispatcher thread.
 */
using CplClient;
using Devices.CplParameters;
using Devices.CplList;
using LogNut;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Devices;

namespace Devices
{
    public class ListMuViewerInput : DispatcherListBase<ListMuViewerInput.MuViewerInputDispItem>
	{
        /// <summary>
        /// Raw items in arrival order, parallel to itemList, so index i refers to the same input in
        /// both lists. It stays null until the first Clear or ItemAdd, and it is the only place the
        /// ItemHandle is kept, because the display items do not carry it.
        /// </summary>
        private List<MuViewerInputItem> muViewerInputItemList;

        /// <summary>
        /// Standard Constructor.  Handles EMS level object construction
        /// </summary>
        /// <param name="lid"></param>
        /// <param name="did"></param>
        /// <param name="flag"></param>
        public ListMuViewerInput(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            // Handlers are hooked up only when the base class created a list subscription. A
            // failure here is logged and the object is still built, possibly with only some of the
            // handlers attached.
            try
            {
                if (this.listSub != null)
                {
                    this.listSub.ReceiveMuViewerInputItemEvent += new CPLListSubscription.ReceiveMuViewerInputItemHandler(OnMuViewerInputListReceived);
                    ((Devices.CplParameters.DeviceProperty)Frame.Instance.Surface_Global.WhatSuiteAmI).PropertyChanged += new PropertyChangedEventHandler(OnWhatSuiteAmIChanged);
                    this.ListReady += new EventHandler(OnMuViewerInputItemListReady);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void OnMuViewerInputItemListReady(object sender, EventArgs e)
        {

        }

        void OnWhatSuiteAmIChanged(object sender, PropertyChangedEventArgs e)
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

        void ResubscribeList()
        {
            try
            {
                // A call from another thread is reposted to the dispatcher at Send priority and
                // this call returns at once. When a dispatcher exists, the unsubscribe and
                // subscribe below therefore run on its thread.
                if (base.Dispatcher != null && !base.Dispatcher.CheckAccess())      //Dispatcher Always exists when multiple threads are used
                {
                    base.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action(ResubscribeList));
                    return;
                }
                else
                {
                    // Unsubscribe runs first so the old subscription is closed before the new one
                    // is opened.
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
        /// Protocol stream is Clear, then ItemAdd for each entry, then ListComplete. A refresh
        /// always starts with Clear, which creates the raw list; an ItemAdd before any Clear
        /// creates it.
        /// </summary>
        void OnMuViewerInputListReceived(object sender, MuViewerInputItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    // Clear empties both lists in place, but only when the raw list already
                    // exists. It then gives the raw list a new instance, so a refresh starts from
                    // zero entries.
                    case E_ListItemStatusStates.Clear:
                        if (muViewerInputItemList != null)
                        {
                            muViewerInputItemList.Clear();
                            this.itemList.Clear();
                        }

                        muViewerInputItemList = new List<MuViewerInputItem>();

                        break;
                    case E_ListItemStatusStates.ListComplete:
                        // End of the stream: once every entry has arrived, control passes to the
                        // base class's OnListReady.
                        OnListReady();
                        break;
                    case E_ListItemStatusStates.ItemAdd:
                        if (muViewerInputItemList == null)
                        {
                            muViewerInputItemList = new List<MuViewerInputItem>();
                        }
                        // The display item is added before the raw item. Both lists grow by one
                        // entry together, which keeps their positions aligned.
                        AddMuViewerInputItem(e.Item);
                        muViewerInputItemList.Add(e.Item);
                        break;
                    // The display entry is updated at the position given by InputID. The raw entry
                    // with the same ItemHandle is then replaced at its own index, so its position
                    // does not change.
                    case E_ListItemStatusStates.ItemModified:

                        ModifyMuViewerInputItem(e.Item);
                        for (int i = 0; i < this.itemList.Count; i++)
                        {
                            if (muViewerInputItemList[i].ItemHandle == e.Item.ItemHandle)
                            {
                                muViewerInputItemList.RemoveAt(i);
                                muViewerInputItemList.Insert(i, e.Item);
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

        private void AddMuViewerInputItem(MuViewerInputItem muViewerInput)
        {
            try
            {
                var mui = new MuViewerInputDispItem();

                mui.InputID = muViewerInput.InputID;
                mui.Origin = muViewerInput.Origin;
                mui.SrcAliasID = muViewerInput.SrcAliasID;
                mui.AuxBusID = muViewerInput.AuxBusID;

                this.itemList.Add(mui);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private MuViewerInputItem LoadMUItem(int nIndex)
        {
            MuViewerInputItem item = new MuViewerInputItem();
            try
            {
                // Converts the 1-based input ID to a list index. For example, inputID 3 gives
                // index 2, while both 1 and 0 give index 0.
                nIndex = nIndex > 0 ? --nIndex : 0;

                // With no raw list, or an index past its end, a blank item is returned. The
                // caller's message then carries a default ItemHandle.
                if (muViewerInputItemList != null && nIndex < muViewerInputItemList.Count)
                {
                    item.ItemHandle = muViewerInputItemList[nIndex].ItemHandle;
                    item.InputID = muViewerInputItemList[nIndex].InputID;
                    item.Origin = muViewerInputItemList[nIndex].Origin;
                    item.SrcAliasID = muViewerInputItemList[nIndex].SrcAliasID;
                    item.AuxBusID = muViewerInputItemList[nIndex].AuxBusID;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return item;
        }

        /// <summary>
        /// Builds an ItemModified request for one input and sends it through the subscription. The
        /// ItemHandle comes from the raw entry at position inputID, and every other field is
        /// overwritten with the arguments. The local lists are not touched here; they change only
        /// in the receive handler.
        /// </summary>
        public void SetMultiViewItem(int inputID, int origin, int srcAliasID, int auxBusID)
        {
            try
            {
                MuViewerInputItem item = LoadMUItem(inputID);

                item.ItemStatus = (ushort)E_ListItemStatusStates.ItemModified;
                // Each int is cast to ushort without a range check. In the default unchecked
                // context, out-of-range values wrap; for example, -1 becomes 65535.
                item.InputID = (ushort)inputID;
                item.Origin = (ushort)origin;
                item.SrcAliasID = (ushort)srcAliasID;
                item.AuxBusID = (ushort)auxBusID;

                listSub.SetMuViewerInputItem(base.DID, base.LID, (ushort)1, item);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void ModifyMuViewerInputItem(MuViewerInputItem muViewerInput)
        {
            try
            {
                // InputID is treated as the 1-based position in the display list. InputID 0, or
                // any value greater than the list's count, changes nothing.
                int nIndex = muViewerInput.InputID - 1;

                if (nIndex >= 0 && this.itemList.Count > nIndex)
                {
                    this.itemList[nIndex].InputID = muViewerInput.InputID;
                    this.itemList[nIndex].Origin = muViewerInput.Origin;
                    this.itemList[nIndex].SrcAliasID = muViewerInput.SrcAliasID;
                    this.itemList[nIndex].AuxBusID = muViewerInput.AuxBusID;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Bindable copy of one input's routing fields. Each setter raises PropertyChanged even
        /// when the new value equals the old one.
        /// </summary>
        public sealed class MuViewerInputDispItem : INotifyPropertyChanged
        {
            private ushort inputID;
            private ushort origin;
            private ushort srcAliasID;
            private ushort auxBusID;


            public ushort InputID
            {
                get { return this.inputID; }
                set
                {
                    this.inputID = value;
                    this.OnPropertyChanged("InputID");
                }
            }
            public ushort Origin
            {
                get { return this.origin; }
                set
                {
                    this.origin = value;
                    this.OnPropertyChanged("Origin");
                }
            }
            public ushort SrcAliasID
            {
                get { return this.srcAliasID; }
                set
                {
                    this.srcAliasID = value;
                    this.OnPropertyChanged("SrcAliasID");
                }
            }
            public ushort AuxBusID
            {
                get { return this.auxBusID; }
                set
                {
                    this.auxBusID = value;
                    this.OnPropertyChanged("AuxBusID");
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
