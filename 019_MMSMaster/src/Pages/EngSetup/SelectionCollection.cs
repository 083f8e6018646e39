using System.Collections.ObjectModel;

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
