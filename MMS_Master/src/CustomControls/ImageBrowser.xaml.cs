/*
 * A WPF user control that lets the user browse folders, still images and clips, and keeps a list
 * of selected file paths. Three models drive it: an image model and a clip model taken from the
 * XAML resources, and a file model created in code that serves as the DataContext. A change of
 * folder runs through ShowMsgAndChangeDir, which raises DirectoryLoading, clears the selection and
 * scrolls to the top. It then queues ChangePath on the dispatcher, and ChangePath sets the path on
 * all three models and posts a refresh to the UIUpdater queue. Item clicks update selectedPaths,
 * which is exposed as SelectedPaths and announced through PropertyChanged. Changes to the list
 * contents recompute IsImageBrowserView.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Shapes;

using CsLib;
using UIShared;
using UIShared.UIUpdate;

using MMS_Master.Utility;
using MMS_Master.Pages.ImageStore;

using LogNut;
using System.Windows.Automation.Peers;
using System.Windows.Automation;

namespace MMS_Master.CustomControls
{
    public partial class ImageBrowser : UserControl, INotifyPropertyChanged, IBrowser
    {
        /// <summary>
        /// Lets ScrollToTopWorkaround hand itself to Dispatcher.BeginInvoke when it is called from
        /// a thread other than the UI thread.
        /// </summary>
        private delegate void ScrollToTopWorkaroundCallBack();

        #region "Command"
        /// <summary>
        /// Routed command whose parameter is a folder path; OnFileDoubleClicked raises it with the
        /// double-clicked item's full name.
        /// </summary>
        public static RoutedCommand OpenDirectory = new RoutedCommand("OpenDirectory", typeof(ImageBrowser));

        /// <summary>
        /// The command parameter is the chosen file's path as a string.
        /// </summary>
        public static RoutedCommand ChooseClip = new RoutedCommand("ChooseClip", typeof(ImageBrowser));
        #endregion

        #region DachdowProperties
        public static DependencyProperty BrowserBackgroundProperty = DependencyProperty.Register("BrowserBackground", typeof(System.Windows.Media.SolidColorBrush), typeof(ImageBrowser));
        public static DependencyProperty IsMultiSelectProperty = DependencyProperty.Register("IsMultiSelect", typeof(bool), typeof(ImageBrowser));
        public static DependencyProperty ClipTotalProperty = DependencyProperty.Register("ClipTotal", typeof(int), typeof(ImageBrowser));
        public static DependencyProperty CurrentPathProperty = DependencyProperty.Register("CurrentPath", typeof(string), typeof(ImageBrowser));

        public SolidColorBrush BrowserBackground 
        { 
            get { return (SolidColorBrush)GetValue(BrowserBackgroundProperty); }
            set { SetValue(BrowserBackgroundProperty, value); }
        }

        /// <summary>
        /// Turning multi-select off clears the current selection, so only one path can remain
        /// chosen. This happens only when the value is set through this wrapper; a direct SetValue
        /// or a binding skips ClearSelection.
        /// </summary>
        public bool IsMultiSelect 
        { 
            get { return (bool)GetValue(IsMultiSelectProperty); }
            set 
            { 
                SetValue(IsMultiSelectProperty, value);
                if (!value)
                    ClearSelection();
            }
        }

        public int ClipTotal
        {
            get { return (int)GetValue(ClipTotalProperty); }
            set { SetValue(ClipTotalProperty, value); }
        }

        public string CurrentPath
        {
            get { return (string)GetValue(CurrentPathProperty); }
            set { SetValue(CurrentPathProperty, value); }
        }        
        #endregion
        /// <summary>
        /// Builds the messages that ChangePath posts to UIUpdater.Instance.MessageQueue.
        /// </summary>
        ImageBrowserUpdateUIMessageFactory uiUpdateMessageFactory = new ImageBrowserUpdateUIMessageFactory();

        #region "Private Properties"
        private ImageBrowserModel imageBrowserModel;
        private FileBrowserModel fileBrowserModel;
        private ClipBrowserModel clipBrowserModel;
        /// <summary>
        /// Backing field for IsImageBrowserView; UpdateImageBrowserView and
        /// OnCurrentPathPropertyChanged recompute it.
        /// </summary>
        private bool isImageBrowserView = false;
        #endregion

        #region "Public Properties"
        
        /// <summary>
        /// PropertyChanged is raised only when the value actually changes, so repeated
        /// recomputation with the same result does not notify bindings.
        /// </summary>
        public bool IsImageBrowserView
        {
            get { return isImageBrowserView; }
            set
            {
                if (isImageBrowserView != value)
                {
                    isImageBrowserView = value;

                    // notify IsImageBrowserView
                    OnPropertyChanged("IsImageBrowserView");
                }
            }
        }
        #endregion

        // Hold Selection items
        private ObservableCollection<string> selectedPaths = new ObservableCollection<string>();

        #region "Constructor"
        /// <summary>
        /// Each step is inside one try block, so a failure is logged and the remaining wiring is
        /// skipped, but the control is still constructed.
        /// </summary>
        public ImageBrowser()
        {
            try            
            {         
                InitializeComponent(); 
                // The two models are declared as resources in the XAML, so they exist only after
                // InitializeComponent has run. Each is given the UI Dispatcher, and its
                // DirectoryLoaded is forwarded through OnDirectoryLoaded.
                this.imageBrowserModel = this.Resources["ImageBrowserModel"] as ImageBrowserModel;
                this.imageBrowserModel.DispatcherUIThread = this.Dispatcher;
                this.imageBrowserModel.DirectoryLoaded += OnDirectoryLoaded;
                this.imageBrowserModel.CurrentPath = string.Empty;

                this.clipBrowserModel = this.Resources["ClipBrowserModel"] as ClipBrowserModel;
                this.clipBrowserModel.DispatcherUIThread = this.Dispatcher;
                this.clipBrowserModel.DirectoryLoaded += OnDirectoryLoaded;
                this.clipBrowserModel.CurrentPath = string.Empty;

                // The file model is created here rather than taken from resources, and it becomes
                // the DataContext for the control's bindings.
                this.fileBrowserModel = new FileBrowserModel();
                fileBrowserModel.ShowShareDrive = true;
                this.DataContext = fileBrowserModel;

                this.BrowserBackground = App.GetSolidColorBrushResource("SWRPanelColor", "#FF0A3734");

                // bind to current path
                Binding bindingUI = new Binding("CurrentPath");
                bindingUI.Source = this.imageBrowserModel;
                this.SetBinding(CurrentPathProperty, bindingUI);

                Binding bindingClip = new Binding("CurrentPath");
                bindingClip.Source = this.clipBrowserModel;
                this.SetBinding(CurrentPathProperty, bindingClip);

                // Watches CurrentPath for value changes, so that OnCurrentPathPropertyChanged runs
                // whenever a bound model changes its path.
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(CurrentPathProperty, typeof(ImageBrowser));
                dpd.AddValueChanged(this, OnCurrentPathPropertyChanged);

                //Hook collection changed event to clip image view source and image view source
                clipBrowserListView = this.FindName("ClipBrowserListView") as ItemsControl;
                // Both item lists report changes to their contents, so the image view is shown or
                // hidden as items arrive or are removed.
                if (clipBrowserListView != null)
                {
                    (clipBrowserListView.Items as INotifyCollectionChanged).CollectionChanged += ImageClipViewSourceCollectionChanged;
                }

                listView = this.FindName("ListView") as ListView;

                if (listView != null)
                {
                    (listView.Items as INotifyCollectionChanged).CollectionChanged += ImageClipViewSourceCollectionChanged;
                }
            }
            catch (Exception ex) 
            { 
                LogManager.LogException(ex); 
            }            
        }
        #endregion

        #region "Public Methods"
        
        /// <summary>
        /// Asks all three models to refresh their contents from their current paths.
        /// </summary>
        public void UpdateImageBrowser()
        {
            this.imageBrowserModel.UpdateImageBrowser();
            this.fileBrowserModel.UpdateFileBrowser();
            this.clipBrowserModel.UpdateClipBrowser();
        }

        /// <summary>
        /// Wraps the path in a FileInfo and hands it to the image model. FileInfo throws on an
        /// empty or malformed path, and nothing here catches that.
        /// </summary>
        public void AddImageItem(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            this.imageBrowserModel.AddItem(fileInfo);
        }

        public void UpdateImageViewBoolean()
        {
            UpdateImageBrowserView();
        }

        private ItemsControl clipBrowserListView;
        private ListView listView;

        // to hide image view when there is no image
        private void ImageClipViewSourceCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateImageBrowserView();
        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// The image view is shown when the image list has real content, or when there are no
        /// images but there are clips. Examples: an empty CurrentPath gives false. Two or more
        /// images give true. Exactly one image whose Description is the "LOADING ..." placeholder
        /// gives false, and any other single image gives true. Zero images with three clips gives
        /// true. If either list was not found in the constructor, the value is left as it is.
        /// </summary>
        private void UpdateImageBrowserView()
        {
            // Q2516 update image browser view after clear failed clip
            try
            {
                if (listView != null && clipBrowserListView != null)
                {
                    if (listView.Items.Count > 0)
                    {

                        if (string.IsNullOrEmpty(CurrentPath))
                        {
                            IsImageBrowserView = false;
                        }
                        else if (listView.Items.Count > 1)
                        {
                            IsImageBrowserView = true; // find clip .. won't count
                        }
                        else
                        {
                            if (listView.Items.Count == 1)
                            {
                                IImageItem imageItem = listView.Items[0] as IImageItem;

                                if (imageItem.Description != "LOADING ...")
                                    IsImageBrowserView = true;
                                else
                                    IsImageBrowserView = false;
                            }
                        }
                    }
                    else if (clipBrowserListView.Items.Count > 0)
                    {
                        IsImageBrowserView = true;
                    }
                    else
                    {
                        IsImageBrowserView = false;
                    }
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }
        #endregion

        #region "Browsing Methods"
        /// <summary>
        /// Does nothing unless at least one path is already selected and the parameter passes
        /// FileFolderSystemHelper.IsBrowsable. A path that is not an existing directory is also
        /// ignored.
        /// </summary>
        protected void ExecuteOpenDirectory(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                if (SelectedPaths.Count == 0 || !FileFolderSystemHelper.IsBrowsable(args.Parameter.ToString()))
                    return;

                string path = args.Parameter.ToString();

                if (Directory.Exists(path))
                {
                    ShowMsgAndChangeDir(path);
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// Moves one level up from the image model's current path. Examples: a path equal to a
        /// configured share drive goes back to the empty default path. "C:\Images\A" goes to
        /// "C:\Images", and "C:\" has no parent, so it goes back to the empty path. An already
        /// empty path does nothing.
        /// </summary>
        protected void ExecuteUpDirectory(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                if (this.imageBrowserModel.CurrentPath != string.Empty)
                {
                    // Check if the current path is share drive then back to default path
                    foreach (ShareDrive shareDrive in UNCConverter.ShareDriveList)
                    {
                        if (shareDrive.Path.Equals(this.imageBrowserModel.CurrentPath))
                        {
                            ShowMsgAndChangeDir(""); // back to default
                            return;
                        }
                    }

                    DirectoryInfo directoryInfo = new DirectoryInfo(this.imageBrowserModel.CurrentPath);

                    // if is root directory
                    if (directoryInfo.Parent != null)
                    {
                        string parentPath = directoryInfo.Parent.FullName;
                        ShowMsgAndChangeDir(parentPath);
                    } // back to desktop
                    else
                    {
                        ShowMsgAndChangeDir(string.Empty);
                    }
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// Always returns to the empty default path.
        /// </summary>
        protected void ExecuteTopDirectory(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                ShowMsgAndChangeDir(string.Empty);
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// The command parameter is the clicked file's path. In multi-select mode it toggles that
        /// path in the selection; otherwise it replaces the whole selection with that path.
        /// </summary>
        protected void ExecuteChooseClip(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Get path from CommandParameter
                string chosenPath = args.Parameter.ToString();

                // Select file or multi-select file
                if (this.IsMultiSelect)
                {
                    SelectMultiFiles(chosenPath);
                }
                else
                {
                    SelectSingleFile(chosenPath);
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// The three models are kept on the same path. Outside the designer, the control is also
        /// queued on the shared UIUpdater for an image browser update message.
        /// </summary>
        public void ChangePath(string path)
        {
            this.imageBrowserModel.CurrentPath = path;
            this.fileBrowserModel.CurrentPath = path;
            this.clipBrowserModel.CurrentPath = path; 

            // Send to message pump
            if (!CsLib.DesignerProperties.IsInDesignMode)
            {
                UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory
                    .CreateUpdateImageBrowserMessage(this, 0);

                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
            }
        }
    
        /// <summary>
        /// Appends the path without checking for duplicates, then notifies bindings of
        /// SelectedPaths.
        /// </summary>
        public void AddSelection(string path)
        {
            try
            {
                selectedPaths.Add(path);

                // notify SelectedPaths
                OnPropertyChanged("SelectedPaths");
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// Adds every file directly in currentPath whose extension LibraryHelper accepts as a
        /// standard clip or still format. Subfolders are not searched. The existing selection is
        /// not cleared, and no check is made for paths already present. Directory.GetFiles throws
        /// if the folder does not exist, and this method does not catch it.
        /// </summary>
        public void SelectAllClips(String currentPath)
        {
            string[] paths = System.IO.Directory.GetFiles(currentPath);
            
            foreach (string path in paths)
            {
                FileInfo fileInfo = new FileInfo(path);
                
                if( LibraryHelper.IsSupportedStandardClipStillFormat(fileInfo.Extension) )
                {
                    selectedPaths.Add(path);
                }
            }

            // notify SelectedPaths
            OnPropertyChanged("SelectedPaths");
 		}

        /// <summary>
        /// Empties the selection and notifies bindings. IsMultiSelect, ShowMsgAndChangeDir and
        /// SelectSingleFile all depend on this.
        /// </summary>
        public void ClearSelection()
        {
            try
            {
                selectedPaths.Clear();

                // notify SelectedPaths
                OnPropertyChanged("SelectedPaths");
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// (Designer Software only) File Browser doesn't show the top file when changing directory.
        /// Workaround fix is to call this after drag drop value.  It'll always show top file.
        /// </summary>
        public void ScrollToTopWorkaround()
        {
            // When it is called off the UI thread, the method queues itself at Send priority; the
            // queued call then runs on the UI thread and takes the else branch.
            try
            {
                // When user try change folder menu, Creating clip control will be effected (Exception)
                //Move change value by other thread
                if (this.Dispatcher != null && this.Dispatcher.CheckAccess() == false)
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new ScrollToTopWorkaroundCallBack(ScrollToTopWorkaround));
                }
                else
                {
                    // The first visual child of each list is expected to be its ScrollViewer. The
                    // check skips a list that has not yet built its visual tree.
                    if (VisualTreeHelper.GetChildrenCount(FileBrowserLeft) > 0)
                    {
                        ScrollViewer sv = VisualTreeHelper.GetChild(FileBrowserLeft, 0) as ScrollViewer;
                        sv.ScrollToTop();
                    }

                    if (VisualTreeHelper.GetChildrenCount(ClipBrowserListView) > 0)
                    {
                        ScrollViewer sv = VisualTreeHelper.GetChild(ClipBrowserListView, 0) as ScrollViewer;
                        sv.ScrollToTop();
                    }
                }
               
            }   
            catch(Exception ex) { LogManager.LogException(ex); }
        }

        /// <summary>
        /// Turns file system watching back on in all three models. Unload turns it off.
        /// </summary>
        public void Reload()
        {
            this.imageBrowserModel.IsSystemWatcherEnabled = true;
            this.fileBrowserModel.IsSystemWatcherEnabled = true;
            this.clipBrowserModel.IsSystemWatcherEnabled = true;
        }

        public void Unload()
        {
            this.imageBrowserModel.IsSystemWatcherEnabled = false;
            this.fileBrowserModel.IsSystemWatcherEnabled = false;
            this.clipBrowserModel.IsSystemWatcherEnabled = false;
        }

        /// <summary>
        /// Affects only the image model. It turns its updates and watcher on or off together and,
        /// if requested, refreshes it right away.
        /// </summary>
        public void SetImageUIRefuseUpdate(bool isUpdate, bool updateUI)
        {
            this.imageBrowserModel.IsEnableUpdate = isUpdate;
            this.imageBrowserModel.IsSystemWatcherEnabled = isUpdate;
            if (updateUI) { this.imageBrowserModel.UpdateImageBrowser(); }
        }

        /// <summary>
        /// Looks up the image model's ImageTemp first and then the clip model's items. It returns
        /// the first item with a matching ImageID, or null when nothing matches or the lookup
        /// throws.
        /// </summary>
        public IImageStoreItem FindImage(uint id)
        {
            try
            {
                IImageStoreItem item = this.imageBrowserModel.ImageTemp.Find(a => a.ImageID == id);
                if (item != null)
                    return item;
                else
                    return this.clipBrowserModel.Items.ToList().Find(a => a.ImageID == id);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;
            }
        }


        public List<IImageItem> Images
        {
            get
            {
                return imageBrowserModel.ImageTemp;
            }

        }

        /// <summary>
        /// Resolves each pair's FromID in the same order as FindImage: images first, then clips.
        /// Pairs with no match are left out, so three pairs with an unmatched second pair give a
        /// list of two, in input order. Any exception gives null rather than a partial list.
        /// </summary>
        public List<IImageStoreItem> getAllClips(List<IDPair> idPairs)
        {
            try
            {
                List<IImageStoreItem> itemList = new List<IImageStoreItem>();
               
                foreach (IDPair idPair in idPairs)
                {
                    IImageStoreItem foundItem = imageBrowserModel.ImageTemp.Find(a => a.ImageID == idPair.FromID);
                    if (foundItem == null)
                        foundItem = this.clipBrowserModel.Items.ToList().Find(a => a.ImageID == idPair.FromID);

                    if (foundItem != null)
                        itemList.Add(foundItem);
                        
                }

                return itemList;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return null;
            }
           
        }

        /// <summary>
        /// DirectoryLoading is raised with the target path before anything changes.
        /// </summary>
        private void ShowMsgAndChangeDir(string path)
        {
            // raise event DirectoryLoading
            if (this.DirectoryLoading != null)
            {
                this.DirectoryLoading(this, path);
            }

            #region
                // Borrow from MAC2 code - found bug (File browser would show no file issue)
                Thread updateDirectoryThread1 = new Thread(
                    delegate()
                    {
                        try
                        {
                            this.Dispatcher.BeginInvoke((ThreadStart)delegate()
                            {
                                ChangePath(path);
                            },
                                DispatcherPriority.Loaded);
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogException(ex);
                        }



                    }

                );
                updateDirectoryThread1.Start();
                #endregion

            // Clear selection
            this.ClearSelection();

            ScrollToTopWorkaround();
        }

        /// <summary>
        /// Replaces the selection with exactly one path.
        /// </summary>
        private void SelectSingleFile(string path)
        {
            this.ClearSelection();
            this.AddSelection(path);
        }

        /// <summary>
        /// A directory left in the selection cannot be combined with a multi-selection of clips, so
        /// any selected directory clears everything first. The path is then toggled. Example: with
        /// {A} selected, clicking A leaves {} and clicking B gives {A, B}.
        /// </summary>
        private void SelectMultiFiles(string path)
        {
            try
            {
                //(Designer Software only) Cannot select file when a directory is created
                //Don't allow user multi select clip if there clear all selections
                foreach (string selectedPath in selectedPaths)
                {
                    if (Directory.Exists(selectedPath))
                    {
                        this.ClearSelection();
                        break;
                    }
                }

                // Contains uses ordinary string equality, so the same file written with different
                // casing counts as a different path.
                if (!selectedPaths.Contains(path))
                {
                    this.AddSelection(path);
                }
                else
                {
                    this.RemoveSelection(path);
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// Removes only the first matching entry; a path that is not present leaves the collection
        /// unchanged, but bindings are still notified.
        /// </summary>
        private void RemoveSelection(string path)
        {
            selectedPaths.Remove(path);

            // notify SelectedPaths
            OnPropertyChanged("SelectedPaths");
        }
        #endregion
        
        #region"Event Handler"

        /// <summary>
        /// Forwards DirectoryLoaded from either resource model and passes on the model as the
        /// sender, not this control.
        /// </summary>
        private void OnDirectoryLoaded(object sender, string path)
        {
            try
            {
                // raise event DirectoryLoaded
                if (this.DirectoryLoaded != null)
                {
                    this.DirectoryLoaded(sender, path);
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// Runs through the value-changed hook set up in the constructor. An empty path always
        /// hides the image view, whatever the item lists contain.
        /// </summary>
        protected void OnCurrentPathPropertyChanged(object sender, EventArgs args)
        {
            try
            {
                if (this.CurrentPathChanged != null)
                {
                    this.CurrentPathChanged(this, CurrentPath);
                }

                if (CurrentPath == "")
                {
                    IsImageBrowserView = false;
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// Setting SelectedIndex back to -1 keeps the ListView from holding its own selection.
        /// Selection is tracked only in selectedPaths.
        /// </summary>
        private void OnListViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {           
            try
            {
                // Don't support multi selection in listview
                ListView list = sender as ListView;
                list.SelectedIndex = -1;
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// Hands the file view's filtering to the Filter event. With no subscriber, e.Accepted is
        /// left at its default, so every item passes.
        /// </summary>
        private void OnFileViewSourceFilter(object sender, FilterEventArgs e)
        {
            try
            {
                if (this.Filter != null)
                    this.Filter(this, e);
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// Works the same way for the clip view, through ClipFilter.
        /// </summary>
        private void OnClipViewSourceFilter(object sender, FilterEventArgs e)
        {
            try
            {
                if (this.ClipFilter != null)
                    this.ClipFilter(this, e);
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// Raises OpenDirectory with the item's full path and this control as the target; the
        /// command's handler decides whether the path is a folder it can open.
        /// </summary>
        private void OnFileDoubleClicked(object sender)
        {
            try
            {
                MMS_Toggle_Button fileItem = sender as MMS_Toggle_Button;
                IBrowserItem browserItem = fileItem.DataContext as IBrowserItem;
                string path = browserItem.FullName;

                //Change directory if item is a folder
                ImageBrowser.OpenDirectory.Execute(path, this);
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        /// <summary>
        /// A click on a file always replaces the selection, even in multi-select mode; only clip
        /// clicks and ChooseClip honour IsMultiSelect.
        /// </summary>
        private void OnFileClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Toggle_Button fileItem = sender as MMS_Toggle_Button;
                IBrowserItem browserItem = fileItem.DataContext as IBrowserItem;
                string path = browserItem.FullName;

                SelectSingleFile(path);
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }

        private void OnClipClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Toggle_Button clipItem = sender as MMS_Toggle_Button;

                IBrowserItem browserItem = clipItem.DataContext as IBrowserItem;

                string path = browserItem.FullName;

                if (this.IsMultiSelect)
                {
                    SelectMultiFiles(path);                    
                }
                else
                {
                    SelectSingleFile(path);
                }
            }
            catch (Exception ex) { LogNut.LogManager.LogException(ex); }
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        public ObservableCollection<string> SelectedPaths { get { return selectedPaths; } }
        #endregion

        #region OnPropertyChanged
        /// <summary>
        /// Copies the handler to a local first, so a subscriber removed between the null check and
        /// the call cannot cause a null reference.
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

        #region IBrowser
        /// <summary>
        /// Each BrowserStatusEventHandler event carries a path: CurrentPathChanged carries the new
        /// CurrentPath, and DirectoryLoading carries the target passed to ShowMsgAndChangeDir.
        /// </summary>
        public event BrowserStatusEventHandler CurrentPathChanged;
        public event BrowserStatusEventHandler DirectoryLoading;
        public event BrowserStatusEventHandler DirectoryLoaded;
        public event FilterEventHandler Filter;
        public event FilterEventHandler ClipFilter;
        #endregion
    }    
}
