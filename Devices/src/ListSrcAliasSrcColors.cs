/*
 * Keeps a local copy of the source alias list, with a color and an invert flag per alias ID,
 * received from a CPL list subscription. It mirrors that copy into the base item list and pushes
 * the values onto the logical source items in Frame's list collection. Updates arrive through
 * ReceiveSourceAliasSourceColorEvent and are stored in sourceList by SourceAliasID. A ready status
 * reaches prepareInternalList through the ListReady handler, and a set status calls it directly. A
 * change to the global WhatSuiteAmI property makes the list unsubscribe and subscribe again on the
 * dispatcher thread. The UI actions send a modified copy of a stored item to the device and do not
 * change sourceList themselves.
 */
#region CUSTOM USING

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using CplClient;
using Devices.CplList;
using Devices.CplParameters;
using SharedEnums;
using LogNut;

#endregion

namespace Devices
{
    /// <summary>
    /// Get source alias list and source color list at once
    /// </summary>
    public class ListSrcAliasSrcColors : DispatcherListBase<SourceAliasPanelDisplayItem>
    {
        /// <summary>
        /// Keyed by SourceAliasID. SortedList keeps ascending key order, so if IDs 3, 1 and 2
        /// arrive in that order, itemList is rebuilt as 1, 2, 3.
        /// </summary>
        private SortedList<int, SourceAliasPanelDisplayItem> sourceList = new SortedList<int, SourceAliasPanelDisplayItem>();

        public ListSrcAliasSrcColors(E_LID lid, E_DID did, E_SubscribeFlags flag)
            : base(lid, did, flag)
        {
            try
            {
                // When there is no subscription, no handlers are attached at all, so this instance
                // never receives updates or resubscribes.
                if (this.listSub != null)
                {
                    this.listSub.ReceiveSourceAliasSourceColorEvent += new CPLListSubscription.ReceiveSourceAliasSourceColorEventHandler(this.OnSourceAliasSourceColorReceived);
                    (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(this.OnWhatSuiteAmIChanged);
                    // Routes the base class's ready notification into prepareInternalList, so the
                    // display lists are refreshed once the whole list has arrived.
                    this.ListReady += (sender, e) => OnSourceAliasItemListReady(sender, e);
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        private void OnSourceAliasItemListReady(object sender, EventArgs e)
        {
            try
            {
                this.prepareInternalList();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        private void OnWhatSuiteAmIChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // A change of suite means the list contents may differ, so the subscription is
                // rebuilt rather than patched.
                this.ResubscribeList();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        private void ResubscribeList()
        {
            try
            {
                // When called off the dispatcher thread, the method re-queues itself at Send
                // priority and returns, so the unsubscribe and subscribe steps run only on the
                // dispatcher thread. When there is no Dispatcher, they run directly.
                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(this.ResubscribeList));
                }
                else
                {
                    // The existing subscription is dropped before a new one is made.
                    this.Unsubscribe();
                    this.Subscribe();
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        private void OnSourceAliasSourceColorReceived(object sender, SourceAliasSourceColorEventArgs e)
        {
            try
            {
                // Any status not listed here is ignored, as LS_BLANK is.
                switch (e.Status)
                {
                    case E_ListItemStatusStates.LS_READY:
                        this.OnListReady();
                        break;
                    case E_ListItemStatusStates.LS_INSERT:
                        // An insert only updates the stored entry; the lists are rebuilt later,
                        // when LS_READY arrives.
                        this.updateItem(e.Item);
                        break;
                    case E_ListItemStatusStates.LS_SET:
                        this.updateItem(e.Item);
                        // A set arrives after the list is already complete, so the lists are
                        // rebuilt at once to show the change.
                        prepareInternalList();
                        break;
                    case E_ListItemStatusStates.LS_BLANK:
                        break;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Copies the fields instead of storing the event's item. A repeated ID updates the
        /// existing object in place, and because itemList holds these same objects, the update
        /// reaches it before any rebuild.
        /// </summary>
        private void updateItem(SourceAliasPanelDisplayItem item)
        {
            try
            {
                int p = item.SourceAliasID;
                if (!this.sourceList.ContainsKey(p))
                {
                    sourceList.Add(p, new SourceAliasPanelDisplayItem
                    {
                        ItemHandle = item.ItemHandle,
                        ItemSize = item.ItemSize,
                        ItemStatus = item.ItemStatus,
                        NextItemHandle = item.NextItemHandle,
                        SourceAliasID = item.SourceAliasID,
                        SourceAliasColor = item.SourceAliasColor,
                        Invert = item.Invert,
                    });
                }
                else
                {
                    SourceAliasPanelDisplayItem tempItem = sourceList[p];
                    tempItem.ItemHandle = item.ItemHandle;
                    tempItem.ItemSize = item.ItemSize;
                    tempItem.ItemStatus = item.ItemStatus;
                    tempItem.NextItemHandle = item.NextItemHandle;
                    tempItem.SourceAliasID = item.SourceAliasID;
                    tempItem.SourceAliasColor = item.SourceAliasColor;
                    tempItem.Invert = item.Invert;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        private void prepareInternalList()
        {
            // The clear and refill sit outside the try, so an exception here propagates to the
            // caller's handler.
            this.itemList.Clear();
            foreach (var sourceKeyVal in this.sourceList)
            {
                this.itemList.Add(sourceKeyVal.Value);
            }
            //Set sources
            try
            {
                // Each logical source looks up its entry by SourceAliasID. A source with no
                // matching entry throws KeyNotFoundException, which is logged, leaving earlier
                // sources updated and later ones untouched.
                foreach (ListSrcAliasNames.SourceDispItem sourceDispItem in (ObservableCollection<ListSrcAliasNames.SourceDispItem>)Frame.Instance.ListCollection.LogicalSources.ItemList)
                {
                    //Set its properties from the matching item in sourceList
                    sourceDispItem.Invert = ((this.sourceList[sourceDispItem.SourceAliasID].Invert == 0) ? false : true);
                    // Invert was mapped just above: any nonzero stored value shows as inverted.
                    sourceDispItem.SourceColor = this.sourceList[sourceDispItem.SourceAliasID].SourceAliasColor;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        #region UI ACTIONS
        public void SetSourceColor(string color, int AliasID)
        {
            try
            {
                // Accepts IDs from 1 to the entry count. For example, with 3 entries, IDs 1 to 3
                // pass, and 0 or 4 is silently ignored. If keys are not contiguous, an ID inside
                // the range may be missing; the indexer then throws, and the exception is logged.
                if (AliasID > 0 && AliasID <= this.sourceList.Count)
                {
                    SourceAliasPanelDisplayItem item = new SourceAliasPanelDisplayItem();

                    SourceAliasPanelDisplayItem temp = this.sourceList[AliasID];
                    item.ItemHandle = temp.ItemHandle;
                    item.ItemSize = temp.ItemSize;
                    // The outgoing item always carries ItemStatus 2, whatever status is stored, as
                    // the invert setters below also do.
                    item.ItemStatus = 2;
                    item.NextItemHandle = temp.NextItemHandle;
                    item.SourceAliasID = temp.SourceAliasID;
                    item.Invert = temp.Invert;
                    item.SourceAliasColor = color;

                    // This sends ListNumber, as the invert setters do.
                    this.listSub.SetSourceAliasPanelDisplayItem(this.DID, this.LID, this.ListNumber, item);
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Toggle logical source inverted state
        /// </summary>
        /// <param name="AliasID">Logical source AliasID</param>
        public void ToggleInvert(int AliasID)
        {
            try
            {
                if (AliasID > 0 && AliasID <= this.sourceList.Count)
                {
                    SourceAliasPanelDisplayItem item = new SourceAliasPanelDisplayItem();

                    // Builds a new item, so the stored entry stays as it was until the device
                    // reports the change.
                    SourceAliasPanelDisplayItem temp = this.sourceList[AliasID];
                    item.ItemHandle = temp.ItemHandle;
                    item.ItemSize = temp.ItemSize;
                    item.ItemStatus = 2;
                    item.NextItemHandle = temp.NextItemHandle;
                    item.SourceAliasID = temp.SourceAliasID;
                    item.SourceAliasColor = temp.SourceAliasColor;

                    //Check if inverted then set it to 0
                    if (temp.Invert != 0)
                        item.Invert = 0;
                    else
                        item.Invert = 1;

                    this.listSub.SetSourceAliasPanelDisplayItem(this.DID, this.LID, this.ListNumber, item);
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Set logical source inverted state
        /// </summary>
        /// <param name="AliasID">Logical source AliasID</param>
        /// <param name="value">Inverted state to set</param>
        public void ToggleInvert(int AliasID, byte value)
        {
            try
            {
                if (AliasID > 0 && AliasID <= this.sourceList.Count)
                {
                    SourceAliasPanelDisplayItem item = new SourceAliasPanelDisplayItem();

                    SourceAliasPanelDisplayItem temp = this.sourceList[AliasID];
                    item.ItemHandle = temp.ItemHandle;
                    item.ItemSize = temp.ItemSize;
                    item.ItemStatus = 2;
                    item.NextItemHandle = temp.NextItemHandle;
                    item.SourceAliasID = temp.SourceAliasID;
                    item.SourceAliasColor = temp.SourceAliasColor;

                    // The value is sent unchecked, so 5 is sent as 5. prepareInternalList later
                    // treats any nonzero value as inverted.
                    item.Invert = value;

                    this.listSub.SetSourceAliasPanelDisplayItem(this.DID, this.LID, this.ListNumber, item);
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        #endregion

        #region PUBLIC METHODS

        public byte GetINV(int AliasID)
        {
            // Returns 255 only when the list is empty. An absent ID in a non-empty list throws
            // KeyNotFoundException, which propagates because there is no try here.
            if (this.sourceList.Count > 0)
                return this.sourceList[AliasID].Invert;
            else
                return 255;
        }

        public string GetSourceColor(int AliasID)
        {
            // Returns null only when the list is empty. An absent ID in a non-empty list throws to
            // the caller, as in GetINV.
            if (this.sourceList.Count > 0)
                return this.sourceList[AliasID].SourceAliasColor;
            else
                return null;
        }

        #endregion
    }
}
