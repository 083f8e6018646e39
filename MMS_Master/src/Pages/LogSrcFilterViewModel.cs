/*
 * Keeps a case-insensitive prefix filter over logical source names and uses it to step to the next
 * or previous matching source ID. Setting FilterText normalizes the input, rebuilds the private
 * match list from the frame's logical-source collection, then raises the change notification.
 * GetSourceInt then searches that list forward or backward from a current ID. With the range
 * constructor, each rebuild puts every ID in the range ahead of the name matches.
 */
using Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using UIShared.ViewModel;

namespace MMS_Master.Pages
{
    public class LogSrcFilterViewModel : ModelBase
    {
        private string filterText = "None";
        private const string defaultText = "None";
        private List<Devices.ListSrcAliasNames.SourceDispItem> SourceDispItemList;
        public string FilterText
        {
            get
            {
                return filterText;
            }

            set
            {
                // An empty value or any casing of "None" collapses to the default, which turns
                // filtering off.
                if (string.IsNullOrEmpty(value) || EqualIgnoreCase(value, defaultText))
                {
                    filterText = defaultText;
                }
                else
                {
                    filterText = value;
                }
                // When filtering is off, ApplyFilter does nothing, so the matches from the last
                // active filter stay in the list.
                ApplyFilter();
                OnPropertyChanged("FilterText");
            }
        }

        public bool IsFilter
        {
            get
            {
                if (!EqualIgnoreCase(filterText, defaultText)) return true;
                return false;
            }
        }

        //Ignore Case Compare
        private bool ContainIgnoreCase(string source, string toCheck)
        {
            // True only when toCheck starts the string, at index 0. For example, "Mic 2" passes
            // for "mic" but not for "2".
            return source.IndexOf(toCheck, StringComparison.OrdinalIgnoreCase) == 0;
        }

        private bool EqualIgnoreCase(string source, string toCheck)
        {
            return source.Equals(toCheck, StringComparison.OrdinalIgnoreCase);
        }

        //Is this String should be in combobox
        public bool IsAcceptedItem(string item)
        {
            if (IsFilter)
            {
                // Uses the same prefix rule as ApplyFilter, so the accepted items match the names
                // kept in the list.
                return ContainIgnoreCase(item, filterText);
            }
            else
            {
                return true;
            }
        }

        private bool isSpecialHandle = false;
        private int startIndex = -1;
        private int endIndex = -1;

        public LogSrcFilterViewModel()
        {
            SourceDispItemList = new List<ListSrcAliasNames.SourceDispItem>();
        }

        public LogSrcFilterViewModel(int startIndex, int endIndex)
        {
            SourceDispItemList = new List<ListSrcAliasNames.SourceDispItem>();
            isSpecialHandle = true;
            this.startIndex = startIndex;
            this.endIndex = endIndex;
        }

        private void ClearList()
        {
            SourceDispItemList.Clear();
            if (isSpecialHandle)
            {
                // With startIndex 3 and endIndex 5, IDs 3, 4 and 5 are added as items with only an
                // ID set. If endIndex is below startIndex, nothing is added.
                for (int i = startIndex; i <= endIndex; i++)
                {
                    ListSrcAliasNames.SourceDispItem srcDisItem = new ListSrcAliasNames.SourceDispItem();
                    srcDisItem.SourceAliasID = i;
                    SourceDispItemList.Add(srcDisItem);
                }
            }
        }

        //Apply Filter
        private void ApplyFilter()
        {
            try
            {
                if (IsFilter)
                {
                    ClearList();
                    // The as-cast gives null if the collection is of another type. The foreach
                    // then throws, and the exception is logged and rethrown.
                    var logSrcList = SystemResources.Frame.ListCollection.LogicalSources.ItemList as System.Collections.ObjectModel.ObservableCollection<ListSrcAliasNames.SourceDispItem>;
                    foreach (var item in logSrcList)
                    {
                        if (ContainIgnoreCase(item.Name, filterText))
                            SourceDispItemList.Add(item);
                    }
                }
            }
            catch (Exception exp)
            {
                LogNut.LogManager.LogException(exp);
                throw;
            }           
        }

        public bool GetSourceInt(bool isForwardSearch, int currentValue, out short value)
        {
            // When no item qualifies, false is returned and value stays short.MinValue.
            value = short.MinValue;
            if (isForwardSearch)
            {
                if (SearchForward(currentValue, out value))
                {
                    return true;
                }
            }
            else
            {
                if (SearchBackward(currentValue, out value))
                {
                    return true;
                }
            }
            return false;
        }

        private bool SearchForward(int currentValue, out short value)
        {
            value = short.MinValue;
            foreach (var item in SourceDispItemList)
            {
                // Takes the first item in list order whose ID exceeds the current one. With IDs 2,
                // 5, 9 and current 5, the result is 9.
                if (currentValue < item.SourceAliasID)
                {
                    // Convert.ToInt16 throws OverflowException for an ID outside the short range.
                    value = Convert.ToInt16(item.SourceAliasID);
                    return true;
                }
            }
            return false;
        }

        private bool SearchBackward(int currentValue, out short value)
        {
            value = short.MinValue;

            List<ListSrcAliasNames.SourceDispItem> tmpList = new List<ListSrcAliasNames.SourceDispItem>();
            tmpList.AddRange(SourceDispItemList);
            // Reverses a copy, so the backward search takes the last item in list order that is
            // below the current ID. With IDs 2, 5, 9 and current 5, the result is 2. The field
            // keeps its order.
            tmpList.Reverse();
            foreach (var item in tmpList)
            {
                if (currentValue > item.SourceAliasID)
                {
                    value = Convert.ToInt16(item.SourceAliasID);
                    return true;
                }
            }
            return false;
        }
    }
}
