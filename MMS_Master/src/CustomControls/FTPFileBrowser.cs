/*
 * Shows one folder of the frame's FTP file store. The constructor creates the listing model,
 * publishes it as a resource and builds a ".." button over a wrap panel of toggle buttons bound to
 * the model's Items. Pressing a folder button, or "..", queues a path change that copies
 * CurrentPath into the model and relists. Pressing a file button updates the shared SelectedPaths
 * collection (toggled in multi-select, replaced otherwise) and then raises ClickFile. Listing
 * failures from the model are passed on through FTPFileBrowserStatus.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using LogNut;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The browser of the frame's file store (over FTP) on the file pages, the FTP side beside
    /// FileBrowser: it shows its FTPFileBrowserModel's entries (the model is its resource
    /// "FTPFileBrowserModel") as buttons; a folder opens when pressed, a file is selected and
    /// ClickFile is raised with its button (whose Value is the file's name). FTPFileBrowserStatus
    /// tells the page's message line when a folder cannot be listed.
    /// </summary>
    public class FTPFileBrowser : UserControl, INotifyPropertyChanged, IBrowser
    {
        public delegate void ClickFileDelegate(object sender);
        public delegate void FTPFileBrowserStatusHandler(E_UpdateMsgType msgType, string message);

        /// <summary>
        /// Only the CLR setter below clears the selection. Values set through the property system,
        /// such as bindings or styles, skip that step.
        /// </summary>
        public static DependencyProperty IsMultiSelectProperty = DependencyProperty.Register("IsMultiSelect", typeof(bool), typeof(FTPFileBrowser));

        private readonly FTPFileBrowserModel ftpFileBrowserModel;
        /// <summary>
        /// Holds the FullName of each selected file. AddSelection and SelectAllClips add without
        /// checking whether the name is already there.
        /// </summary>
        private readonly ObservableCollection<string> selectedPaths = new ObservableCollection<string>();
        private readonly ItemsControl itemsControl = new ItemsControl();
        private ScrollViewer scrollViewer;
        /// <summary>
        /// Kept apart from the model's path and copied into it only by Refresh. Empty stands for
        /// the store's root.
        /// </summary>
        private string currentPath = string.Empty;
        private string type;

        public FTPFileBrowser()
        {
            try
            {
                // If anything here throws, the exception is logged and the control is left without
                // content.
                this.ftpFileBrowserModel = new FTPFileBrowserModel();
                this.Resources["FTPFileBrowserModel"] = this.ftpFileBrowserModel;
                this.ftpFileBrowserModel.ListingFailed += this.OnListingFailed;
                this.Content = this.BuildView();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Properties
        public bool IsMultiSelect
        {
            get { return (bool)GetValue(IsMultiSelectProperty); }
            set
            {
                SetValue(IsMultiSelectProperty, value);
                // Turning multi-select off drops every selected path. From then on a click leaves
                // exactly one path selected.
                if (!value)
                    ClearSelection();
            }
        }

        /// <summary>
        /// The FTP folder this browser shows; empty for the store's root.
        /// </summary>
        public string CurrentPath
        {
            get { return currentPath; }
            // Null is stored as empty so that UpDirectory's root check and TrimEnd never see null.
            set { currentPath = value ?? string.Empty; }
        }

        /// <summary>
        /// "eDPM" or "SWR": the panel colour of the menu the browser is on.
        /// </summary>
        public string Type
        {
            get { return this.type; }
            set
            {
                this.type = value;
                if (Application.Current != null)
                {
                    // Keeps the current background when the application has no brush under the
                    // chosen key, since TryFindResource then returns null.
                    this.Background = Application.Current.TryFindResource("eDPM".Equals(value) ? "eDPMPanelColor" : "SWRPanelColor") as Brush ?? this.Background;
                }
            }
        }

        public ObservableCollection<string> SelectedPaths { get { return selectedPaths; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Lists the current folder again.
        /// </summary>
        public void Refresh()
        {
            // The model's path must be set before UpdateFTPFileBrowser, which lists whatever path
            // the model holds.
            this.ftpFileBrowserModel.CurrentPath = this.currentPath;
            this.ftpFileBrowserModel.UpdateFTPFileBrowser();
        }

        public void ChangePath(string path)
        {
            this.CurrentPath = path;
            this.Refresh();
        }

        public void ScrollToTopWorkaround()
        {
            // Calls from another thread are re-posted to the UI thread at Send priority, the
            // highest queue priority.
            if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(ScrollToTopWorkaround));
            }
            else if (this.scrollViewer != null)
            {
                this.scrollViewer.ScrollToTop();
            }
        }

        public void AddSelection(string path)
        {
            selectedPaths.Add(path);
            OnPropertyChanged("SelectedPaths");
        }

        /// <summary>
        /// Adds every file of the listed folder to the selection.
        /// </summary>
        public void SelectAllClips(string currentPath)
        {
            foreach (FTPBrowserItem item in this.ftpFileBrowserModel.Items)
            {
                if (!item.IsDirectory)
                {
                    selectedPaths.Add(item.FullName);
                }
            }
            OnPropertyChanged("SelectedPaths");
        }

        public void ClearSelection()
        {
            selectedPaths.Clear();
            OnPropertyChanged("SelectedPaths");
        }
        #endregion

        #region Browsing
        private UIElement BuildView()
        {
            DockPanel panel = new DockPanel();
            Button up = new Button { Content = "..", MinWidth = 48, Margin = new Thickness(2), HorizontalAlignment = HorizontalAlignment.Left };
            up.Click += (sender, e) => this.UpDirectory();
            DockPanel.SetDock(up, Dock.Top);
            panel.Children.Add(up);

            FrameworkElementFactory button = new FrameworkElementFactory(typeof(MMS_Toggle_Button));
            button.SetBinding(MMS_Toggle_Button.ValueProperty, new Binding("Name"));
            button.SetValue(FrameworkElement.MarginProperty, new Thickness(2));
            button.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(this.OnItemClicked));
            this.itemsControl.ItemTemplate = new DataTemplate { VisualTree = button };
            this.itemsControl.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            this.itemsControl.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Items") { Source = this.ftpFileBrowserModel });
            this.scrollViewer = new ScrollViewer { Content = this.itemsControl, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            panel.Children.Add(this.scrollViewer);
            return panel;
        }

        /// <summary>
        /// Opens the parent folder; at the store's root nothing happens.
        /// </summary>
        private void UpDirectory()
        {
            // Stops when the path is empty or equals the model's RootPath, so the browser never
            // climbs above the root.
            if (string.IsNullOrEmpty(this.currentPath) || this.currentPath == this.ftpFileBrowserModel.RootPath)
                return;
            // For "/clips/a/", trimming gives "/clips/a", the last '/' is at 6, and the parent is
            // "/clips". For "/clips", cut is 0, so the result is empty (the root).
            int cut = this.currentPath.TrimEnd('/').LastIndexOf('/');
            ShowMsgAndChangeDir(cut > 0 ? this.currentPath.Substring(0, cut) : string.Empty);
        }

        private void ShowMsgAndChangeDir(string path)
        {
            // The path change is queued at Loaded priority and runs after this handler returns.
            // The selection is cleared and the view scrolled to the top at once, before the new
            // listing appears.
            this.Dispatcher.BeginInvoke((ThreadStart)delegate () { ChangePath(path); }, DispatcherPriority.Loaded);
            this.ClearSelection();
            ScrollToTopWorkaround();
        }

        private void OnItemClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Toggle_Button fileItem = sender as MMS_Toggle_Button;
                // The item template's button takes as DataContext the FTPBrowserItem it was
                // generated for, so it leads back to the entry that was pressed.
                FTPBrowserItem browserItem = fileItem.DataContext as FTPBrowserItem;
                if (browserItem.IsDirectory)
                {
                    ShowMsgAndChangeDir(browserItem.FullName);
                    return;
                }
                if (this.IsMultiSelect)
                {
                    // In multi-select, a second press on a selected file removes it from the
                    // selection; otherwise the file is added.
                    if (selectedPaths.Contains(browserItem.FullName))
                    {
                        selectedPaths.Remove(browserItem.FullName);
                        OnPropertyChanged("SelectedPaths");
                    }
                    else
                    {
                        AddSelection(browserItem.FullName);
                    }
                }
                else
                {
                    // In single select, the pressed file replaces whatever was selected before.
                    ClearSelection();
                    AddSelection(browserItem.FullName);
                }
                // Raised only for files, after the selection has been updated, so handlers already
                // see the new SelectedPaths. The sender is the toggle button, whose Value is bound
                // to the item's Name.
                if (this.ClickFile != null)
                {
                    this.ClickFile(fileItem);
                }
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        /// <summary>
        /// A folder could not be listed: the page's message line tells why.
        /// </summary>
        private void OnListingFailed(string message)
        {
            // When no page has subscribed, the failure message is dropped.
            if (this.FTPFileBrowserStatus != null)
            {
                this.FTPFileBrowserStatus(E_UpdateMsgType.Message, message);
            }
        }
        #endregion

        #region Events
        public event ClickFileDelegate ClickFile;
        public event FTPFileBrowserStatusHandler FTPFileBrowserStatus;
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
