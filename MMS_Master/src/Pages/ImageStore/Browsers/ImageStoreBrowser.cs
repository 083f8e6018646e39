/*
 * Shows one image store folder in a single ListBox and mirrors the list's selection as store
 * paths. Each Refresh has ImageStoreBrowserViewModel.Load re-read the folder, rebuilds the rows as
 * folder entries followed by image entries, and clears the selection. The first Refresh runs when
 * the control is loaded, outside design mode. ChangePath sets the view model's path, refreshes,
 * then raises PropertyChanged and CurrentPathChanged, so listeners see the new contents. A double
 * click on a folder goes through ChangePath.
 */
using System;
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
    /// Lists one image store folder (sub-folders first, then images by ID). A double click on a
    /// folder opens it; the selection is kept as store paths in SelectedPaths.
    /// </summary>
    public class ImageStoreBrowser : UserControl, INotifyPropertyChanged, IBrowser
    {
        /// <summary>
        /// One list row: Path is a folder's full store path or an image's FileName, Name is the
        /// text ToString shows, and Image is set only on image rows.
        /// </summary>
        private class Entry
        {
            public string Path;
            public string Name;
            public bool IsFolder;
            public IImageStoreBrowserItem Image;

            public override string ToString()
            {
                return Name;
            }
        }

        private readonly ListBox listBox = new ListBox();
        private readonly ObservableCollection<string> selectedPaths = new ObservableCollection<string>();
        private bool isMultiSelect;

        public event PropertyChangedEventHandler PropertyChanged;
        public event BrowserStatusEventHandler CurrentPathChanged;

        public ImageStoreBrowser()
        {
            ViewModel = new ImageStoreBrowserViewModel();
            listBox.SelectionMode = SelectionMode.Single;
            listBox.SelectionChanged += OnSelectionChanged;
            listBox.MouseDoubleClick += OnMouseDoubleClick;
            Content = listBox;
            Loaded += OnLoaded;
        }

        /// <summary>
        /// The suite root is listed when the browser is first shown.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unhooked at once so that unloading and loading the control again does not re-list
            // the folder.
            Loaded -= OnLoaded;
            if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                Refresh();
        }

        public ImageStoreBrowserViewModel ViewModel { get; private set; }

        public string CurrentPath
        {
            get { return ViewModel.CurrentPath; }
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
                listBox.SelectionMode = value ? SelectionMode.Multiple : SelectionMode.Single;
                // Leaving multi-select drops the whole selection rather than keeping one of
                // several items.
                if (!value)
                    ClearSelection();
            }
        }

        /// <summary>
        /// True when the folder shown holds images.
        /// </summary>
        public bool IsImageBrowserView
        {
            // Read from the images last loaded; Refresh raises its change after each load.
            get { return ViewModel.Images.Count > 0; }
        }

        public void ChangePath(string path)
        {
            // A null path becomes empty, which Load reads as the suite root.
            ViewModel.CurrentPath = path ?? string.Empty;
            Refresh();
            OnPropertyChanged("CurrentPath");
            if (CurrentPathChanged != null)
                CurrentPathChanged(this, ViewModel.CurrentPath);
        }

        /// <summary>
        /// Re-reads the folder shown; callable from any thread.
        /// </summary>
        public void Refresh()
        {
            // Off the UI thread the call is queued on the dispatcher and returns at once, so the
            // caller does not wait for the reload.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke((Action)Refresh);
                return;
            }

            try
            {
                ViewModel.Load();
                // A folder's name is the text after its last '/', so "a/b/c" shows as "c"; with no
                // '/', LastIndexOf gives -1 and the whole path shows. Image rows take FileName
                // through a cast to ImageStoreItem.
                listBox.ItemsSource = ViewModel.Folders.Select(a => new Entry { Path = a, Name = a.Substring(a.LastIndexOf('/') + 1), IsFolder = true })
                    .Concat(ViewModel.Images.Select(a => new Entry { Path = ((ImageStoreItem)a).FileName, Name = a.Name, Image = a }))
                    .ToList();
                // Paths from the old list no longer apply, so the selection is emptied and
                // SelectedPaths listeners are told.
                ClearSelection();
                OnPropertyChanged("IsImageBrowserView");
            }
            catch (Exception ex)
            {
                // A failure in the load or the row build is logged, and the rows already shown
                // stay.
                LogManager.LogException(ex);
            }
        }

        public void ClearSelection()
        {
            listBox.UnselectAll();
            selectedPaths.Clear();
            OnPropertyChanged("SelectedPaths");
        }

        /// <summary>
        /// Selects every image of the folder shown.
        /// </summary>
        public void SelectAllClips(string currentPath)
        {
            // Only SelectedPaths is filled, with every image's FileName. Folders are skipped and
            // the ListBox highlight is left as is, so the next click in the list replaces this
            // set.
            selectedPaths.Clear();
            foreach (IImageStoreBrowserItem image in ViewModel.Images)
                selectedPaths.Add(((ImageStoreItem)image).FileName);
            OnPropertyChanged("SelectedPaths");
        }

        public bool IsImageExist(uint imageID)
        {
            // Searches only the images of the folder last loaded.
            return ViewModel.Images.Any(a => a.ImageID == imageID);
        }

        public IImageStoreBrowserItem GetImageItem(uint imageID)
        {
            return ViewModel.Images.FirstOrDefault(a => a.ImageID == imageID);
        }

        public ImageStoreItem FindImage(uint imageID)
        {
            // Null when no image has the ID or the item is not an ImageStoreItem.
            return GetImageItem(imageID) as ImageStoreItem;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedPaths.Clear();
            // Rebuilt from the ListBox each time, so it follows SelectedItems' order and can hold
            // folder and image paths together.
            foreach (Entry entry in listBox.SelectedItems)
                selectedPaths.Add(entry.Path);
            OnPropertyChanged("SelectedPaths");
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Acts on the selected entry, so double clicks on image rows, or with nothing
            // selected, do nothing.
            Entry entry = listBox.SelectedItem as Entry;
            if (entry != null && entry.IsFolder)
                ChangePath(entry.Path);
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
