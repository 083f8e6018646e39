using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LogNut;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The logical sources of the page (the DataContext's LogicalSourceListModel) as buttons. A
    /// press selects that source and raises SourceIDSelect with its ID; the page's model sets the
    /// selection shown through SetSelectedID. The filter text keeps the sources whose name holds
    /// it; with the scroll lock on, a new selection is not scrolled into view. The None button,
    /// shown once enabled, selects no source (ID 0).
    /// </summary>
    public partial class SourceList : UserControl, ISourceList
    {
        public delegate void SourceIDSelectHandler(int selectedID);

        public event SourceIDSelectHandler SourceIDSelect;

        private int selectedID;
        private string filterText = string.Empty;
        private bool isScrollLocked;

        public SourceList()
        {
            InitializeComponent();
        }

        public void Refresh()
        {
            ICollectionView view = CollectionViewSource.GetDefaultView(SourceItemsControl.ItemsSource);
            if (view == null)
                return;
            view.Filter = PassesFilter;
            view.Refresh();
            MarkSelected();
        }

        public void SetSelectedID(int id)
        {
            selectedID = id;
            MarkSelected();
        }

        public int GetSelectedID()
        {
            return selectedID;
        }

        public void SetNoneEnableButton(bool isEnabled)
        {
            NoneButton.Visibility = isEnabled ? Visibility.Visible : Visibility.Collapsed;
        }

        public void SetFilterText(string text)
        {
            filterText = text ?? string.Empty;
            Refresh();
        }

        public void SetScrolllock(bool isLocked)
        {
            isScrollLocked = isLocked;
        }

        private bool PassesFilter(object item)
        {
            SourceItem source = item as SourceItem;
            return source == null || filterText.Length == 0
                || (source.Name ?? string.Empty).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Checks the button of the selected source and unchecks the others; the selected one is
        /// brought into view unless the scroll is locked.
        /// </summary>
        private void MarkSelected()
        {
            IEnumerable items = SourceItemsControl.ItemsSource;
            if (items != null)
            {
                foreach (object item in items)
                {
                    SourceItem source = item as SourceItem;
                    if (source == null)
                        continue;
                    source.IsChecked = source.ID == selectedID;
                    if (source.IsChecked && !isScrollLocked)
                    {
                        FrameworkElement container = SourceItemsControl.ItemContainerGenerator.ContainerFromItem(source) as FrameworkElement;
                        if (container != null)
                            container.BringIntoView();
                    }
                }
            }
            NoneButton.IsChecked = selectedID == 0;
        }

        private void OnSourceClick(object sender, RoutedEventArgs e)
        {
            SourceItem source = ((FrameworkElement)sender).DataContext as SourceItem;
            if (source != null)
                Select(source.ID);
        }

        private void OnNoneClick(object sender, RoutedEventArgs e)
        {
            Select(0);
        }

        private void Select(int id)
        {
            try
            {
                SetSelectedID(id);
                if (SourceIDSelect != null)
                    SourceIDSelect(id);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
