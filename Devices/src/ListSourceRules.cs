/*
 * Maintains the source rules list, with one entry per source alias holding eight rule values, and
 * sends rule edits back through the subscription. The constructor starts a background thread that
 * creates the sorted staging list and attaches the event handler, so the constructor returns
 * before any events are handled. Add events fill the staging list, keyed by alias ID, on the event
 * thread. Clear and Ready run on the UI dispatcher, and Ready copies the staging entries into
 * itemList when the counts differ. Update events change the itemList entry at position alias minus
 * one in place. The Set methods build an outgoing element from the staging entry and post it with
 * Update status, without changing local state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

using CplClient;
using Devices.CplList;
using SharedEnums;
using SwitcherMenuShared.Utility;

using LogNut;

namespace Devices
{
    public class ListSourceRules : DispatcherListBase<ListSourceRules.SourceRulesDispElem>
    {
        /// <summary>
        /// Staging entries keyed by SourceAliasID, so enumeration runs in ascending alias order.
        /// SetSourceRules, SetSourceRule and loadRules index it directly and need it to exist.
        /// </summary>
        SortedList<int, SourceRulesDispElem> sourceList;

        /// <summary>
        /// LID is always SOURCERULES and the DID is fixed here; only the list number and the
        /// subscribe flags vary.
        /// </summary>
        public ListSourceRules(UInt16 listNumber, E_SubscribeFlags flag)
            : base(E_LID.SOURCERULES, unchecked((E_DID)0x96000000), listNumber, flag)
        {
            // Without a subscription, neither the background load nor the handler attachment
            // happens, and sourceList stays null.
            if (listSub == null) return;

            Tracer.DebugVerbose(GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, " SPLASH SCREEN ACTIVATION... Thread:" + Thread.CurrentThread.ManagedThreadId);

            // BackgroundLoad returns as soon as the thread starts. The trace that follows marks
            // the thread being launched, not the handler being attached.
            BackgroundLoad();
            Tracer.DebugVerbose(GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, " Done!");
        }   

        /// <summary>
        /// Starts a dedicated thread directly. Exceptions inside it are caught and logged rather
        /// than left unhandled on that thread.
        /// </summary>
        void BackgroundLoad()
        {
            (new Thread(() =>
            {
                try
                {
                    Tracer.DebugVerbose(GetType().FullName, " Background Subscriptions Loading: " + ListNumber + " Thread:" + Thread.CurrentThread.ManagedThreadId);

                    
                    // Created before the handler is attached so the first event finds a list.
                    // ClearList and AddList still create one if it is missing.
                    sourceList = new SortedList<int, SourceRulesDispElem>();

                    // Once attached, the handler runs on whatever thread raises the event. Only
                    // Clear and Ready are marshalled to the UI dispatcher.
                    listSub.ReceivedSourceRulesEvent += new CPLListSubscription.ReceivedSourceRulesEventHandler(OnSourceRulesReceived);                                                          
                    
                    Tracer.DebugVerbose(GetType().FullName, " Done!");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            })).Start();
        }

        void OnSourceRulesReceived(object sender, SourceRulesEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case E_ListItemStatusStates.Clear:
                        ClearList();
                        break;
                    case E_ListItemStatusStates.Ready:
                        ReadyList();
                        break;
                    case E_ListItemStatusStates.Add:
                        AddList(e.Item);
                        break;
                    case E_ListItemStatusStates.Update:
                        UpdateList(e.Item);
                       break;
                    // Delete events are ignored, so a removed alias stays in both lists until the
                    // next Clear.
                    case E_ListItemStatusStates.Delete:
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

        void ClearList()
        {
            // Runs through the UI dispatcher so that itemList, which bindings observe, is cleared
            // on the UI thread. Invoke blocks the event thread until the action finishes.
            Action updDisplay = new Action(() =>
            {
                // Creates the staging list if the background thread has not done so yet.
                if (sourceList == null)
                    sourceList = new SortedList<int, SourceRulesDispElem>();

                sourceList.Clear();

                if(itemList != null)
                    itemList.Clear();
            });
            Devices.Shared.Support.UIDispatcher.Invoke(DispatcherPriority.Normal, updDisplay);
        }
      
        void ReadyList()
        {
            Action updDisplay = new Action(() =>
            {
                if (itemList != null)
                {
                    // Items are copied only when the counts differ, and the copy rebuilds itemList
                    // from the whole of sourceList.
                    if (itemList.Count != sourceList.Count)
                    {
                        itemList.Clear();
                        // The entries added are the same objects held in sourceList, so later
                        // in-place edits made through itemList also change the staging entries.
                        // The order follows ascending alias ID.
                        foreach (var element in sourceList)
                        {
                            itemList.Add(element.Value);
                        }
                    }


                }
                
                // Raised even when nothing was copied, including when itemList is null.
                OnListReady();
            });
            Devices.Shared.Support.UIDispatcher.Invoke(DispatcherPriority.Normal, updDisplay);
        }

        /// <summary>
        /// Runs on the event thread and touches only the staging list. itemList shows new aliases
        /// only after the next Ready in which the counts differ.
        /// </summary>
        void AddList(SourceRulesElement item)
        {
            if (item == null) return;

            if (sourceList == null)
                sourceList = new SortedList<int, SourceRulesDispElem>();

            int indexKey = item.SourceAliasID;

            // A repeated alias ID is ignored, so the first Add for an alias wins and later Adds do
            // not change its rules. Changes arrive through Update instead.
            if (!sourceList.ContainsKey(indexKey))
            {
                var srcRulesElem = new SourceRulesDispElem();
                srcRulesElem.Handle = item.ItemHandle;
                srcRulesElem.SourceAliasID = item.SourceAliasID;
                // The display element copies the array contents into its own eight-slot array, so
                // later changes to the received array do not reach it.
                srcRulesElem.RulesAr = item.RulesAr;
                sourceList.Add(indexKey, srcRulesElem);

                Tracer.DebugVerbose(GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, " Added sourceList[" + indexKey + "]=" + item.SourceAliasID);
            }

        }

        void UpdateList(SourceRulesElement item)
        {
            if (item == null)
            {
                Tracer.DebugVerbose(GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, " FAILED: Update received null item. Continuing...");
                return;
            }
            if (sourceList == null)
            {
                Tracer.DebugVerbose(GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, " FAILED: Update received before list was intialized. Continuing...");
                return;
            }
            if (itemList == null || itemList.Count <= 0)
            {
                Tracer.DebugVerbose(GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, " FAILED: Update attempted on a null list. Continuing...");
                return;
            }

            // Maps the one-based alias to a list position; for example, alias 5 goes to index 4.
            // This matches only while itemList holds aliases 1..N in order with none missing.
            // Updates that arrive before the first Ready, while itemList is empty, are dropped by
            // the check above.
            int itemListIdx = item.SourceAliasID - 1;

            if(itemListIdx < 0 || itemListIdx >= itemList.Count)
            {
                LogManager.LogDebug("Devices.ListSourceRules.UpdateList itemList index2 failed=" + itemListIdx + " count= " + itemList.Count);
                return;
            }
                
            // Edits the shared display object in place. NotifyRefresh then announces every
            // property, since the RulesAr setter alone does not announce Key1 to Key8.
            itemList[itemListIdx].Handle            = item.ItemHandle;       
            itemList[itemListIdx].SourceAliasID     = item.SourceAliasID;
            itemList[itemListIdx].RulesAr           = item.RulesAr;
            itemList[itemListIdx].NotifyRefresh();
        }

        public void SetSourceRules(ushort[] vData, int AliasID)
        {

            // The alias must lie in 1..Count, and sourceList is then indexed by alias, which
            // assumes the keys are exactly 1..Count. With three aliases, a value of 0 or 4 returns
            // without sending.
            if (AliasID <= 0 || AliasID > sourceList.Count)
                return;

            // Works on a fresh outgoing element, so the rules held in sourceList and shown in
            // itemList are left unchanged here.
            CplClient.SourceRulesElement rulesElem = loadRules(AliasID);

            SourceRulesDispElem srcRule = sourceList[AliasID];

            rulesElem.ItemHandle = srcRule.Handle;

            // Copies exactly eight values, so vData must have at least eight entries.
            Array.Copy(vData, rulesElem.RulesAr, 8);

            // Marks the outgoing element as an Update of the existing item, which is identified by
            // its handle.
            rulesElem.ItemStatus = (ushort)E_ListItemStatusStates.Update;

            base.listSub.SetSourceRulesItem(this.DID, this.LID, this.ListNumber, rulesElem);

        }

        public void SetSourceRule(int idxData, ushort vData, int AliasID)
        {
            if (AliasID <= 0 || AliasID > sourceList.Count)
                return;

            CplClient.SourceRulesElement rulesElem = loadRules(AliasID);

            SourceRulesDispElem srcRule = sourceList[AliasID];

            rulesElem.ItemHandle = srcRule.Handle;

            // Replaces only the rule at idxData; the other values keep what is held locally.
            // idxData must be a valid index into the element's rule array, and loadRules fills
            // eight entries of it.
            rulesElem.RulesAr[idxData] = vData;

            rulesElem.ItemStatus = (ushort)E_ListItemStatusStates.Update;

            base.listSub.SetSourceRulesItem(this.DID, this.LID, this.ListNumber, rulesElem);
        }




        /// <summary>
        /// Index is the alias ID used as the sorted-list key, not a position. The ushort cast
        /// matches the type of the element's alias field.
        /// </summary>
        CplClient.SourceRulesElement loadRules(int Index)
        {
            CplClient.SourceRulesElement rulesElem = new CplClient.SourceRulesElement();
            rulesElem.ItemHandle = sourceList[Index].Handle;
            rulesElem.SourceAliasID = (ushort)Index;
            Array.Copy(sourceList[Index].RulesAr, rulesElem.RulesAr, 8);

            return rulesElem;
        }

        #region Nested Types

        /// <summary>
        /// Display element for one alias. RulesAr always refers to the same eight-slot array:
        /// setting it copies values in, and the Key properties read and write single slots of it.
        /// </summary>
        public class SourceRulesDispElem : INotifyPropertyChanged
        {
            ushort sourceAliasID;
            ushort[] _rules = new ushort[8];
            /// <summary>
            /// Default Ctor
            /// </summary>
            public SourceRulesDispElem()
            { }

            /// <summary>
            /// Handle allocated for item
            /// </summary>
            public uint Handle { get; set; }

            /// <summary>
            /// Array of keyer statuses:
            /// 0x00: not blocked
            /// 0x01: Blocked
            /// 0x80: Indifferent
            /// </summary>
            public ushort[] RulesAr
            {
                get
                {
                    return _rules;
                }

                set
                {
                    // Copies value.Length entries. A shorter array leaves the remaining slots
                    // unchanged, and one longer than eight makes Array.Copy throw.
                    Array.Copy(value, _rules, value.Length);

                    // RulesStr is derived from RulesAr, so it is announced as well.
                    OnPropertyChanged("RulesAr");
                    OnPropertyChanged("RulesStr");

                }
            }

            /// <summary>
            /// Command SourceAliasID 1 based indexing for bay source aliases
            /// </summary>
            public ushort SourceAliasID
            {
                get { return sourceAliasID; }
                set
                {
                    if (sourceAliasID != value)
                    {
                        sourceAliasID = value;
                        OnPropertyChanged("SourceAliasID");
                    }
                }
            }

            /// <summary>
            /// Key 1 Rule state
            /// </summary>
            public ushort Key1
            {
                get { return RulesAr[0]; }
                set
                {
                    // Each Key setter changes its slot in place and announces only its own
                    // property; RulesStr and RulesAr are not re-announced. Key2 to Key8 work the
                    // same way.
                    if (RulesAr[0] != value)
                    {
                        RulesAr[0] = value;
                        OnPropertyChanged("Key1");
                    }
                }
            }
            /// <summary>
            /// Key 2 Rule state
            /// </summary>
            public ushort Key2
            {
                get { return RulesAr[1]; }
                set
                {
                    if (RulesAr[1] != value)
                    {
                        RulesAr[1] = value;
                        OnPropertyChanged("Key2");
                    }
                }
            }
            /// <summary>
            /// Key 3 Rule state
            /// </summary>
            public ushort Key3
            {
                get { return RulesAr[2]; }
                set
                {
                    if (RulesAr[2] != value)
                    {
                        RulesAr[2] = value;
                        OnPropertyChanged("Key3");
                    }
                }
            }
            /// <summary>
            /// Key 4 Rule state
            /// </summary>
            public ushort Key4
            {
                get { return RulesAr[3]; }
                set
                {
                    if (RulesAr[3] != value)
                    {
                        RulesAr[3] = value;
                        OnPropertyChanged("Key4");
                    }
                }
            }
            /// <summary>
            /// Key 5 Rule state
            /// </summary>
            public ushort Key5
            {
                get { return RulesAr[4]; }
                set
                {
                    if (RulesAr[4] != value)
                    {
                        RulesAr[4] = value;
                        OnPropertyChanged("Key5");
                    }
                }
            }
            /// <summary>
            /// Key 6 Rule state
            /// </summary>
            public ushort Key6
            {
                get { return RulesAr[5]; }
                set
                {
                    if (RulesAr[5] != value)
                    {
                        RulesAr[5] = value;
                        OnPropertyChanged("Key6");
                    }
                }
            }
            /// <summary>
            /// Key 7 Rule state
            /// </summary>
            public ushort Key7
            {
                get { return RulesAr[6]; }
                set
                {
                    if (RulesAr[6] != value)
                    {
                        RulesAr[6] = value;
                        OnPropertyChanged("Key7");
                    }
                }
            }
            /// <summary>
            /// Key 8 Rule state
            /// </summary>
            public ushort Key8
            {
                get { return RulesAr[7]; }
                set
                {
                    if (RulesAr[7] != value)
                    {
                        RulesAr[7] = value;
                        OnPropertyChanged("Key8");
                    }
                }
            }
            /// <summary>
            /// Diag display property
            /// </summary>
            public string RulesStr
            {
                get { return RulesToString(RulesAr); }
            }

            /// <summary>
            /// Diag helper function to display rules
            /// </summary>
            /// <param name="arr"></param>
            /// <returns></returns>
            public static string RulesToString(ushort[] arr)
            {
                // Maps each value to one character: 0 gives "0", 1 gives "1", and any other value
                // gives "A". For example, {0, 1, 0x80, 0, 0, 0, 0, 1} becomes "01A00001".
                string str = "";

                for (int i = 0; i < arr.Length; ++i)
                {
                    if (arr[i] == 0)
                        str += "0";
                    else if (arr[i] == 1)
                        str += "1";
                    else
                        str += "A";
                }

                return str;
            }
            /// <summary>
            /// helper method used for notifying the bindings we need to refresh.
            /// </summary>
            public void NotifyRefresh()
            {
                // Raises a notification for every bindable property. UpdateList calls it after
                // editing fields whose Key and RulesStr bindings would not otherwise be told.
                OnPropertyChanged("SourceAliasID");

                OnPropertyChanged("Key1");
                OnPropertyChanged("Key2");
                OnPropertyChanged("Key3");
                OnPropertyChanged("Key4");
                OnPropertyChanged("Key5");
                OnPropertyChanged("Key6");
                OnPropertyChanged("Key7");
                OnPropertyChanged("Key8");

                OnPropertyChanged("RulesStr");
                OnPropertyChanged("RulesAr");
            }

            #region INotifyPropertyChanged

            /// <summary>
            /// INotifyPropertyChanged required Property
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Called when one of the propertites changes
            /// </summary>
            /// <param name="prop">Property description</param>
            private void OnPropertyChanged(string prop)
            {
                // Checked against null because invoking the event with no handlers attached would
                // throw.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }

            #endregion

        }

        #endregion

    }//End of class ListSourceRules

}//End of namespace Devices
