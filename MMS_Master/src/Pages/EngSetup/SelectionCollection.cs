using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Threading;

namespace MMS_Master.Pages.EngSetup
{
    /// <summary>
    /// An item of a page list that can be picked into a SelectionCollection.
    /// </summary>
    public interface ISelectable
    {
        bool IsSelected { get; set; }

        bool IsTogglePending { get; set; }

        bool IsFirstSelectedItem { get; set; }
    }

    /// <summary>
    /// The items picked on a page, in the order they were picked. Each item's IsSelected follows
    /// its membership, and the first item (the one whose settings the page shows) has
    /// IsFirstSelectedItem set.
    /// </summary>
    public class SelectionCollection<T> : ObservableCollection<T> where T : class, ISelectable
    {
        private bool isMultipleSelectionSupported;
        private T pendingItem;

        /// <summary>
        /// Raised when IsMultipleSelectionSupported changes.
        /// </summary>
        public event EventHandler IsMultipleSelectionSupportedChanged;

        /// <summary>
        /// Whether a pick adds to the items picked before (multi select) or replaces them. Turning
        /// it off keeps only the first item.
        /// </summary>
        public bool IsMultipleSelectionSupported
        {
            get { return isMultipleSelectionSupported; }
            set
            {
                if (isMultipleSelectionSupported != value)
                {
                    isMultipleSelectionSupported = value;
                    while (!value && Count > 1)
                    {
                        RemoveAt(Count - 1);
                    }
                    OnPropertyChanged(new PropertyChangedEventArgs("IsMultipleSelectionSupported"));
                    if (IsMultipleSelectionSupportedChanged != null)
                    {
                        IsMultipleSelectionSupportedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the items not picked yet, in order.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                if (!Contains(item))
                {
                    Add(item);
                }
            }
        }

        /// <summary>
        /// Toggles the item as IsMultipleSelectionSupported says.
        /// </summary>
        public void ToggleSelection(T item)
        {
            ToggleSelection(item, IsMultipleSelectionSupported, false);
        }

        /// <summary>
        /// As ToggleSelection(item); with isSelectOnly a picked item stays picked.
        /// </summary>
        public void ToggleSelection(T item, bool isSelectOnly)
        {
            ToggleSelection(item, IsMultipleSelectionSupported, isSelectOnly);
        }

        /// <summary>
        /// Marks the item IsTogglePending and toggles it once the dispatcher is idle, so that of a
        /// run of picks (a knob being turned) only the item it stops at is toggled.
        /// </summary>
        public void DelayToggleSelection(T item)
        {
            if (pendingItem != null)
            {
                pendingItem.IsTogglePending = false;
            }
            pendingItem = item;
            item.IsTogglePending = true;
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                if (pendingItem == item)
                {
                    pendingItem = null;
                    item.IsTogglePending = false;
                    ToggleSelection(item);
                }
            }));
        }

        /// <summary>
        /// The item picked first, or null when nothing is picked.
        /// </summary>
        public T FirstSelected
        {
            get { return Count > 0 ? this[0] : null; }
        }

        /// <summary>
        /// A picked item is dropped, unless isSelectOnly, which keeps it. An item not yet picked is
        /// added; without isMultipleSelection it replaces the items picked before.
        /// </summary>
        public void ToggleSelection(T item, bool isMultipleSelection, bool isSelectOnly)
        {
            if (Contains(item))
            {
                if (!isSelectOnly)
                {
                    Remove(item);
                }
            }
            else
            {
                if (!isMultipleSelection)
                {
                    Clear();
                }
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.IsSelected = true;
            UpdateFirstSelected();
        }

        protected override void SetItem(int index, T item)
        {
            this[index].IsSelected = false;
            base.SetItem(index, item);
            item.IsSelected = true;
            UpdateFirstSelected();
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            item.IsSelected = false;
            item.IsFirstSelectedItem = false;
            UpdateFirstSelected();
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
            {
                item.IsSelected = false;
                item.IsFirstSelectedItem = false;
            }
            base.ClearItems();
        }

        private void UpdateFirstSelected()
        {
            for (int i = 0; i < Count; i++)
            {
                this[i].IsFirstSelectedItem = (i == 0);
            }
        }
    }
}
