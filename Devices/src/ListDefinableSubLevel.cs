/*
 * Keeps a bindable list of definable sub-levels in step with a list subscription. The subscription
 * delivers item events tagged Start, Data or End. Start empties the working itemList, and each
 * Data item inside the accepted memory-level range becomes a display item wired to sub-level,
 * enable, define and keyframe parameters through Frame.Instance. End signals readiness. When
 * ListReady fires, the working list is copied into SubLevelList, in place when the counts match
 * and by rebuilding it otherwise, and the display items raise change notifications so bound views
 * refresh.
 */
using System;
using System.Linq;
using LogNut;
using SharedEnums;
using System.Collections.ObjectModel;
using System.ComponentModel;
using CplClient;
using Devices.CplList;

namespace Devices
{
    /// <summary>
    /// Bindable wrapper over one definable sub-level list, keyed by list id, data id and subscribe
    /// flags passed to the base.
    /// </summary>
    public class ListDefinableSubLevel: ObservableListBase<ListDefinableSubLevel.SubLevelListDispItem>
    {
        public delegate void ReadyHandler(object sender);
        /// <summary>
        /// Raised after an End status, once OnListReady has been called, so subscribers see the
        /// event only after base readiness handling; the sender is this list.
        /// </summary>
        public event ReadyHandler OnSubLevelListIsReady;
        /// <summary>
        /// Set once from the constructor argument and read-only from outside.
        /// </summary>
        public int EMemLevelID
        {
            get;
            private set;
        }
        /// <summary>
        /// The collection object is never replaced, only cleared, refilled or updated item by item,
        /// so views bound to SubLevelList stay attached across list refreshes.
        /// </summary>
        private ObservableCollection<SubLevelListDispItem> sublevelList = new ObservableCollection<SubLevelListDispItem>();

        public ObservableCollection<SubLevelListDispItem> SubLevelList
        {
            get { return sublevelList; }
        }

        public ListDefinableSubLevel(E_LID lid, E_DID did, E_SubscribeFlags flag,int ememLevelID)
            : base(lid, did, flag)
        {
            EMemLevelID = ememLevelID;
            // Routes subscription item events to the Start/Data/End dispatcher and ListReady to
            // the copy step; both must be hooked before items arrive.
            listSub.ReceiveDefinableSubLevelEvent += new CPLListSubscription.ReceiveDefinableSubLevelEventHandler(OnReceiveSubLevelEvent);
            ListReady += new EventHandler(OnSubLevelListReady);
        }
        #region proectry
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the handler to a local so an unsubscribe between the null check and the call
        /// cannot turn it null.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
        #region Definable SubLevel Callbacks
        /// <summary>
        /// Exceptions from copying into SubLevelList are logged and swallowed, so they do not
        /// propagate back to whoever raised ListReady.
        /// </summary>
        private void OnSubLevelListReady(object sender, EventArgs e)
        {
            try
            {
                ProcessSubLevelItem();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Dispatches on the event status: Start resets, Data appends, End announces readiness, and
        /// any other status is ignored. Errors are logged rather than thrown.
        /// </summary>
        private void OnReceiveSubLevelEvent(object sender, DefinableSubLevelItemEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case E_ListItemStatusStates.Start:
                        // Clears only the working list; SubLevelList keeps its old contents until
                        // the next ready pass compares counts.
                        if (itemList != null)
                        {
                            itemList.Clear();
                        }
                        break;
                    case E_ListItemStatusStates.End:
                        // Base readiness is signalled first and this class's own event second.
                        OnListReady();
                        if (OnSubLevelListIsReady != null)
                        {
                            OnSubLevelListIsReady(this);
                        }
                        break;
                    case E_ListItemStatusStates.Data:
                        AddSubLevelItem(e.Item);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion
        private void AddSubLevelItem(DefinableSubLevelItem subLevelItem)
        {
            // Accepts memory levels 0 through 32 inclusive. An item with -1 or 33 is dropped
            // silently, so itemList can end up shorter than the number of Data events received.
            if (subLevelItem.EMemLevel >= 0 && subLevelItem.EMemLevel <= 32)
            {
                SubLevelListDispItem item = new SubLevelListDispItem();
                item.ItemHandle = subLevelItem.ItemHandle;
                item.NextItemHandle = subLevelItem.NewDataHandle;
                item.ItemSize = subLevelItem.ItemSize;
                item.ItemStatus = subLevelItem.ItemStatus;
                item.SubLevelType = subLevelItem.SubLevelType;
                item.SubLevelID = subLevelItem.SubLevelID;
                item.SubLevelState = subLevelItem.SubLevelState;
                item.EMemLevel = subLevelItem.EMemLevel;

                // The sub-level data id is derived from the sub-level id and type. It is
                // subscribed before the dictionary entry for it is read.
                E_DID SubLeveldid = ListSubLevel.EncodeSubLevelDID(subLevelItem.SubLevelID, subLevelItem.SubLevelType);
                Frame.Instance.SubLevelParam.Subscribe(SubLeveldid);
                item.SubLevel = Frame.Instance.SubLevelParam.DictionaryList[SubLeveldid];
                // Keyframe data is attached only for a nonzero data id. CreateKF runs before
                // KfTimeDictionary is indexed; otherwise KfData stays null.
                if (SubLeveldid != 0)
                {
                    Frame.Instance.KFTimelineMgr.CreateKF(E_LID.ListDefinableSubLevel, SubLeveldid, E_SubscribeFlags.SubscribeAndRegisterAndGet);
                    item.KfData = Frame.Instance.KFTimelineMgr.KfTimeDictionary[SubLeveldid].KFTimelineList;
                    Frame.Instance.KFTimelineMgr.Subscribe(SubLeveldid);
                }

                // The enable parameter is keyed by the same id and type pair, encoded with its own
                // function.
                E_DID SubLevelEnabledid = ListSubLevel.EncodeSubLevelEnableDID(subLevelItem.SubLevelID, subLevelItem.SubLevelType);
                Frame.Instance.SubLevelEnableParam.Subscribe(SubLevelEnabledid);
                item.SubLevelEnable = Frame.Instance.SubLevelEnableParam.DictionaryList[SubLevelEnabledid];

                // The define id also encodes EMemLevel, so the same sub-level at two memory levels
                // maps to two separate define entries.
                E_DID SubLevelDefinedid = ListSubLevel.EncodeDefineEmenDID(subLevelItem.SubLevelID, subLevelItem.SubLevelType, subLevelItem.EMemLevel);
                Frame.Instance.SubLevelDefineParam.Subscribe(SubLevelDefinedid);
                item.SubLevelDefine = Frame.Instance.SubLevelDefineParam.DictionaryList[SubLevelDefinedid];

                itemList.Add(item);
            }
        }
        private void ProcessSubLevelItem()
        {
            // Matching counts mean the rows line up, so values are copied into the existing
            // display objects. For example, 4 old rows and 4 new items update in place, while 4
            // old rows and 5 new items take the rebuild branch.
            if (itemList.Count == sublevelList.Count)
            {
                for (int index = 0; index < itemList.Count; index++)
                {
                    // ItemHandle, NextItemHandle, ItemSize and ItemStatus have setters that raise
                    // no notification, so bound views are not told about these four changes; the
                    // later properties do notify.
                    sublevelList[index].ItemHandle = itemList[index].ItemHandle;
                    sublevelList[index].NextItemHandle = itemList[index].NextItemHandle;
                    sublevelList[index].ItemSize = itemList[index].ItemSize;
                    sublevelList[index].ItemStatus = itemList[index].ItemStatus;
                    sublevelList[index].SubLevelType = itemList[index].SubLevelType;
                    sublevelList[index].SubLevelID = itemList[index].SubLevelID;
                    sublevelList[index].SubLevelState = itemList[index].SubLevelState;
                    sublevelList[index].EMemLevel = itemList[index].EMemLevel;
                    sublevelList[index].SubLevel = itemList[index].SubLevel;
                    sublevelList[index].SubLevelEnable = itemList[index].SubLevelEnable;
                    sublevelList[index].SubLevelDefine = itemList[index].SubLevelDefine;
                    sublevelList[index].KfData = itemList[index].KfData;
                }
            }
            else
            {
                // else rebuild it
                sublevelList.Clear();

                // After a rebuild, SubLevelList holds the same item instances as itemList. The
                // next Start clears only itemList's entries, not these objects.
                foreach (SubLevelListDispItem item in itemList)
                {
                    sublevelList.Add(item);
                }
                // Announces the whole collection as changed, since the rows were replaced rather
                // than updated.
                OnPropertyChanged("SubLevelList");
            }
        }
        #region ObservableListBase methods
        /// <summary>
        /// Intentionally empty, so a base call to Clear leaves both itemList and SubLevelList
        /// untouched.
        /// </summary>
        protected override void Clear()
        {
        }
        #endregion
        #region subLevelItem
        /// <summary>
        /// One displayed row. The four handle, size and status properties are plain storage, and
        /// the remaining properties raise PropertyChanged under their own names on every set.
        /// </summary>
        public class SubLevelListDispItem : INotifyPropertyChanged
        {
            #region property and method
            private UInt32 itemHandle;
            /// <summary>
            /// No change notification here; see the in-place copy in ProcessSubLevelItem.
            /// </summary>
            public UInt32 ItemHandle
            {
                get { return itemHandle; }
                set { itemHandle = value; }
            }

            private UInt32 nextItemHandle;
            public UInt32 NextItemHandle
            {
                get { return nextItemHandle; }
                set { nextItemHandle = value; }
            }

            private UInt16 itemStatus;
            public UInt16 ItemStatus
            {
                get { return itemStatus; }
                set { itemStatus = value; }
            }

            private UInt16 itemSize;
            public UInt16 ItemSize
            {
                get { return itemSize; }
                set { itemSize = value; }
            }

            private UInt16 subLevelType;
            public UInt16 SubLevelType
            {
                get { return subLevelType; }
                // Notifies on every assignment, even when the value is unchanged, so each in-place
                // copy raises an event for this property.
                set
                {
                    subLevelType = value;
                    OnPropertyChanged("SubLevelType");
                }
            }

            private UInt16 subLevelID;
            public UInt16 SubLevelID
            {
                get { return subLevelID; }
                set
                {
                    subLevelID = value;
                    OnPropertyChanged("SubLevelID");
                }
            }

            private UInt16 subLevelState;
            public UInt16 SubLevelState
            {
                get { return subLevelState; }
                set 
                { 
                    subLevelState = value;
                    OnPropertyChanged("SubLevelState");
                }
            }

            private int eMemLevel;
            public int EMemLevel
            {
                get { return eMemLevel; }
                set 
                { 
                    eMemLevel = value;
                    OnPropertyChanged("EMemLevel");
                }
            }

            private SubLevelParam.SubLevelParamItem subLevel;

            public SubLevelParam.SubLevelParamItem SubLevel
            {
                get { return subLevel; }
                set
                {
                    subLevel = value;
                    OnPropertyChanged("SubLevel");
                }
            }
            private ListKFTimeline kfData;

            public ListKFTimeline KfData
            {
                get { return kfData; }
                set
                {
                    kfData = value;
                    OnPropertyChanged("KfData");
                }
            }
            private SubLevelEnableParam.SubLevelEnableParamItem subLevelEnable;

            public SubLevelEnableParam.SubLevelEnableParamItem SubLevelEnable
            {
                get { return subLevelEnable; }
                set
                {
                    subLevelEnable = value;
                    OnPropertyChanged("SubLevelEnable");
                }
            }
            private SubLevelDefineParam.SubLevelDefineParamItem subLevelDefine;

            public SubLevelDefineParam.SubLevelDefineParamItem SubLevelDefine
            {
                get { return subLevelDefine; }
                set
                {
                    subLevelDefine = value;
                    OnPropertyChanged("SubLevelDefine");
                }
            }
            #endregion
            #region IPropertyChanged Member
            public event PropertyChangedEventHandler PropertyChanged;
            
            /// <summary>
            /// Same local-copy pattern as the outer class, so a concurrent unsubscribe cannot leave
            /// a null handler between the check and the call.
            /// </summary>
            protected void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
            #endregion
        }
    }
    #endregion
}
