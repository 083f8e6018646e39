/*
 * Shows the clip store in a single list box: an empty path lists the bins from Devices.ClipStore,
 * and a bin name as path lists that bin's clips. ChangePath sets the path, refreshes the list and
 * raises PropertyChanged and CurrentPathChanged, and each refresh clears the selection. The list
 * box's selection is copied into SelectedPaths on every change, and ClipTotal counts the clips
 * shown. Refresh and ScrollToTopWorkaround move themselves onto the control's dispatcher when
 * called from another thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LogNut;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Lists the clip store: its bins at the top (empty path), the clips of a bin inside it. A
    /// double click on a bin opens it. SelectedPaths holds bin names or clip names as the clip
    /// store gives them.
    /// </summary>
    public class ClipThumbnailBrowser : UserControl, INotifyPropertyChanged, IBrowser
    {
        /// <summary>
        /// ClipTotal's setter also raises PropertyChanged. A value set through SetValue or a
        /// binding raises only the dependency property change.
        /// </summary>
        public static DependencyProperty ClipTotalProperty = DependencyProperty.Register("ClipTotal", typeof(int), typeof(ClipThumbnailBrowser));

        private readonly ListBox listBox = new ListBox();
        private readonly ObservableCollection<string> selectedPaths = new ObservableCollection<string>();
        /// <summary>
        /// Empty means the top level (bins). It is never null, since ChangePath turns null into
        /// empty.
        /// </summary>
        private string currentPath = string.Empty;
        private bool isMultiSelect;

        public event PropertyChangedEventHandler PropertyChanged;
        public event BrowserStatusEventHandler CurrentPathChanged;

        public ClipThumbnailBrowser()
        {
            listBox.SelectionMode = SelectionMode.Single;
            listBox.SelectionChanged += OnSelectionChanged;
            listBox.MouseDoubleClick += OnMouseDoubleClick;
            Content = listBox;
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Number of clips in the bin shown (0 at the top level).
        /// </summary>
        public int ClipTotal
        {
            get { return (int)GetValue(ClipTotalProperty); }
            set
            {
                SetValue(ClipTotalProperty, value);
                OnPropertyChanged("ClipTotal");
            }
        }

        public string CurrentPath
        {
            get { return currentPath; }
            set { ChangePath(value); }
        }

        public ObservableCollection<string> SelectedPaths
        {
            get { return selectedPaths; }
        }

        public bool IsMultiSelect
        {
            get { return isMultiSelect; }
            set
            {
                isMultiSelect = value;
                // In Multiple mode each click toggles an item without modifier keys. Going back to
                // single clears the whole selection.
                listBox.SelectionMode = value ? SelectionMode.Multiple : SelectionMode.Single;
                if (!value)
                    ClearSelection();
            }
        }

        public void ChangePath(string path)
        {
            currentPath = path ?? string.Empty;
            // Refresh runs before the events so handlers see the new list. Called off the UI
            // thread, Refresh is only queued and the events fire first.
            Refresh();
            OnPropertyChanged("CurrentPath");
            if (CurrentPathChanged != null)
                CurrentPathChanged(this, currentPath);
        }

        /// <summary>
        /// Re-reads the bins or the clips of the bin shown; callable from any thread.
        /// </summary>
        public void Refresh()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke((Action)Refresh);
                return;
            }

            try
            {
                // The path picks the source: empty lists bins, and anything else is taken as a bin
                // name.
                List<string> items = string.IsNullOrEmpty(currentPath)
                    ? Devices.ClipStore.Instance.GetAllBins()
                    : Devices.ClipStore.Instance.GetAllClips(currentPath);
                listBox.ItemsSource = items;
                // At the top level bins are listed, so the clip count is 0 there, not the bin
                // count.
                ClipTotal = string.IsNullOrEmpty(currentPath) ? 0 : items.Count;
                // On an exception this step is skipped, so the previous list and selection stay.
                ClearSelection();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ScrollToTopWorkaround()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke((Action)ScrollToTopWorkaround);
                return;
            }

            if (listBox.Items.Count > 0)
                listBox.ScrollIntoView(listBox.Items[0]);
        }

        public void ClearSelection()
        {
            // UnselectAll raises SelectionChanged, which already empties SelectedPaths.
            // SelectedPaths is cleared again and PropertyChanged raised either way.
            listBox.UnselectAll();
            selectedPaths.Clear();
            OnPropertyChanged("SelectedPaths");
        }

        /// <summary>
        /// Selects every clip of the bin shown.
        /// </summary>
        public void SelectAllClips(string currentPath)
        {
            // Only SelectedPaths is filled and the list box keeps its own selection, so the next
            // selection change replaces these paths. At the top level the result is empty.
            selectedPaths.Clear();
            if (!string.IsNullOrEmpty(this.currentPath) && listBox.ItemsSource != null)
            {
                foreach (string clip in listBox.ItemsSource.Cast<string>())
                    selectedPaths.Add(clip);
            }
            OnPropertyChanged("SelectedPaths");
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unhooked at once so the list loads only on the first Loaded. Later loads keep the
            // last listing until Refresh or ChangePath.
            Loaded -= OnLoaded;
            if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                Refresh();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedPaths.Clear();
            // Rebuilt in full from SelectedItems on each change, so SelectedPaths follows that
            // order.
            foreach (string item in listBox.SelectedItems)
                selectedPaths.Add(item);
            OnPropertyChanged("SelectedPaths");
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            string item = listBox.SelectedItem as string;
            // Opens a bin only from the top level, so a double click on a clip does nothing.
            if (item != null && string.IsNullOrEmpty(currentPath))
                ChangePath(item);
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
