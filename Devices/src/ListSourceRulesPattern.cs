/*
 * Keeps the source rules pattern list, with one entry per source alias holding eight rule values
 * and a pattern name, and posts pattern edits back to the subscription. Add and Update events both
 * insert or update through UpdateItem. UpdateItem keeps a sorted lookup by alias and appends new
 * entries to itemList immediately, so the displayed list grows as items arrive rather than at
 * Ready. Clear empties both collections, Ready only raises OnListReady, and Delete is ignored. A
 * Clear has to come first, because it creates the lookup that UpdateItem depends on.
 */
#region Using Statements



#endregion
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

using CplClient;
using LogNut;
using Devices.CplList;
using SharedEnums;

namespace Devices
{
    public class ListSourceRulesPattern : ObservableListBase<ListSourceRulesPattern.SourceRulesPatternDispElem>
    {
        /// <summary>
        /// Lookup by SourceAliasID that shares its element objects with itemList. It is null until
        /// the first Clear event, so an Add or Update before that throws inside the handler and is
        /// only logged.
        /// </summary>
        SortedList<int, SourceRulesPatternDispElem> sourceRulesPatternList;
        
        public ListSourceRulesPattern(E_SubscribeFlags flag)
            : base(E_LID.SOURCERULESPATTERN, unchecked((E_DID)0x96000000), flag)
        {
            if (listSub != null)
            {
                listSub.ReceivedSourceRulesPatternEvent += new CPLListSubscription.ReceivedSourceRulesPatternEventHandler(OnSourceRulesPatternReceived);
                // The attached handler is empty, so list readiness triggers no work inside this
                // class.
                ListReady += new EventHandler(OnSourceRulesPatternListReady);
            }
        }

        private void OnSourceRulesPatternReceived(object sender, SourceRulesPatternEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case E_ListItemStatusStates.Clear:
                        if (sourceRulesPatternList == null)
                            sourceRulesPatternList = new SortedList<int, SourceRulesPatternDispElem>();
                            
                        sourceRulesPatternList.Clear();

                        if(itemList != null)
                            itemList.Clear();

                        break;
                    case E_ListItemStatusStates.Ready:
                        // Entries are already in itemList by this point, so Ready only signals
                        // listeners.
                        OnListReady();
                        break;
                    case E_ListItemStatusStates.Add:
                        UpdateItem(e.Item);
                        break;
                    case E_ListItemStatusStates.Update:
                        UpdateItem(e.Item);
                        break;
                    case E_ListItemStatusStates.Delete:
                        //ignore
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

        private void OnSourceRulesPatternListReady(object sender, EventArgs e)
        {

        }

        private void UpdateItem(SourceRulesPatternItem item)
        {
            // The alias ID is the sorted key; the else branch changes the entry itemList holds for
            // that alias.
            int indexKey = item.SourceAliasID;

            if (!sourceRulesPatternList.ContainsKey(indexKey))
            {
                var  sourceRulesPatternElem = new SourceRulesPatternDispElem();
                sourceRulesPatternElem.Handle = item.ItemHandle; 
                sourceRulesPatternElem.SourceAliasID = item.SourceAliasID;
                sourceRulesPatternElem.RulesAr = item.RulesAr;
                sourceRulesPatternElem.PatternName = item.PatternName;

                sourceRulesPatternList.Add(indexKey, sourceRulesPatternElem);
            
                // itemList receives the same object that is stored in the lookup, so later
                // in-place updates show in the display. Entries in itemList follow arrival order,
                // not alias order.
                itemList.Add(sourceRulesPatternList[indexKey]);
            }
            else
            {
                SourceRulesPatternDispElem sourceRulePatternElem = sourceRulesPatternList[indexKey];
                sourceRulePatternElem.Handle = item.ItemHandle;
                sourceRulePatternElem.SourceAliasID = item.SourceAliasID;
                sourceRulePatternElem.RulesAr = item.RulesAr;
                sourceRulePatternElem.PatternName = item.PatternName;
          
                // Assigns the same values again; the sorted entry is the same object held in
                // itemList, so this only raises notifications a second time.
                sourceRulePatternElem.Handle = item.ItemHandle;
                sourceRulePatternElem.SourceAliasID = item.SourceAliasID;
                sourceRulePatternElem.RulesAr = item.RulesAr;
                sourceRulePatternElem.PatternName = item.PatternName;                
            }
        }

        public void SetSourceRulesPattern(int aliasID, ushort[] srcRulesArr, string patternName)
        {
            // Throws KeyNotFoundException when aliasID has no entry, and nothing in this method
            // catches it, so the exception reaches the caller.
            SourceRulesPatternItem item = GetSourceRulesPatternItem(aliasID);
            item.RulesAr = srcRulesArr;
            item.PatternName = patternName;
            item.ItemStatus = (ushort)E_ListItemStatusStates.Update;

            // Only sends the change; the local element keeps its old rules and name here.
            base.listSub.SetSourceRulesPatternItem(this.DID, this.LID, this.ListNumber, item);            
        }

        #region Helper Methods

        /// <summary>
        /// Takes the handle, alias, rules and name from the local entry found by aliasID and puts
        /// them into a new outgoing item.
        /// </summary>
        SourceRulesPatternItem GetSourceRulesPatternItem(int aliasID)
        {
            SourceRulesPatternItem item = new SourceRulesPatternItem();
            item.ItemHandle = sourceRulesPatternList[aliasID].Handle;
            item.SourceAliasID = sourceRulesPatternList[aliasID].SourceAliasID;
            item.RulesAr = sourceRulesPatternList[aliasID].RulesAr;
            item.PatternName = sourceRulesPatternList[aliasID].PatternName;

            return item;
        }

        #endregion

        #region Nested Types
        /// <summary>
        /// Display element for one alias. SourceAliasID notifies only when it changes, while
        /// RulesAr and PatternName notify on every set.
        /// </summary>
        public class SourceRulesPatternDispElem : INotifyPropertyChanged
        {

            ushort sourceAliasID;
            string patternName;
            ushort[] rulesAr = new ushort[8];

            public SourceRulesPatternDispElem()
            { }

            public uint Handle { get; set; }

            public ushort[] RulesAr
            {
                get { return rulesAr; }
                set
                {
                    // Always copies exactly eight values, so a rules array shorter than eight
                    // throws. The element keeps its own array, which later changes to the source
                    // array do not affect.
                    Array.Copy(value, rulesAr, 8);
                    OnPropertyChanged("RulesAr");
                }
            }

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

            public string PatternName
            {
                get { return patternName; }
                set 
                { 
                    patternName = value;
                    // Raised on every assignment, even when the name is unchanged.
                    OnPropertyChanged("PatternName");
                }
            }


            #region INotifyPropertyChanged

            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string prop)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }

            #endregion

        }
        #endregion

    }//End of class ListSourceRulesPattern


}//End of namespace Devices
