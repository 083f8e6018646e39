using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using LogNut;
using MMS_Master.Utility;
using UIShared.UIUpdate;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The browser of the menu's drives and folders on the file pages: it shows FileBrowserModel's
    /// items as buttons; a folder opens when pressed, a file is selected and ClickFile is raised with
    /// its button (whose Value is the file's name). The file side of ImageBrowser.
    /// </summary>
    public class FileBrowser : UserControl, INotifyPropertyChanged, IBrowser
    {
        public delegate void ClickFileDelegate(object sender);

        public static RoutedCommand OpenDirectory = new RoutedCommand("OpenDirectory", typeof(FileBrowser));

        public static DependencyProperty IsMultiSelectProperty = DependencyProperty.Register("IsMultiSelect", typeof(bool), typeof(FileBrowser));
        public static DependencyProperty CurrentPathProperty = DependencyProperty.Register("CurrentPath", typeof(string), typeof(FileBrowser));

        private readonly FileBrowserModel fileBrowserModel;
        private readonly ObservableCollection<string> selectedPaths = new ObservableCollection<string>();
        private readonly ItemsControl itemsControl = new ItemsControl();
        private ScrollViewer scrollViewer;
        private string type;

        public FileBrowser()
        {
            try
            {
                this.fileBrowserModel = new FileBrowserModel();
                this.fileBrowserModel.ShowShareDrive = true;
                this.fileBrowserModel.DirectoryLoaded += this.OnDirectoryLoaded;
                // The model is the DataContext, so the header's "ShowCurrentPath" binding resolves
                // against it. Item buttons get their own item as DataContext.
                this.DataContext = this.fileBrowserModel;

                Binding binding = new Binding("CurrentPath");
                binding.Source = this.fileBrowserModel;
                // The binding is one-way from the model. Setting CurrentPath through its setter
                // replaces the binding with a local value, after which model changes no longer
                // reach it. ChangePath sets the model instead.
                this.SetBinding(CurrentPathProperty, binding);
                // CurrentPathChanged fires whenever a model path change flows through the binding.
                DependencyPropertyDescriptor.FromProperty(CurrentPathProperty, typeof(FileBrowser)).AddValueChanged(this, this.OnCurrentPathPropertyChanged);

                // Folder clicks and external callers open folders through this command, so the
                // browsable and existence checks run in one place.
                this.CommandBindings.Add(new CommandBinding(OpenDirectory, this.ExecuteOpenDirectory));
                this.Content = this.BuildView();
            }
            catch (Exception ex)
            {
                // A failure here is only logged; the control is then left without content and
                // possibly without a model.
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
                if (!value)
                    ClearSelection();
            }
        }

        public string CurrentPath
        {
            get { return (string)GetValue(CurrentPathProperty); }
            set { SetValue(CurrentPathProperty, value); }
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
                    this.Background = Application.Current.TryFindResource("eDPM".Equals(value) ? "eDPMPanelColor" : "SWRPanelColor") as Brush ?? this.Background;
                }
            }
        }

        public bool RequireSorting
        {
            get { return this.fileBrowserModel.RequireSorting; }
            set { this.fileBrowserModel.RequireSorting = value; }
        }

        public FileSorter.E_SortType SortType
        {
            get { return this.fileBrowserModel.SortType; }
            set { this.fileBrowserModel.SortType = value; }
        }

        public bool IsReverse
        {
            get { return this.fileBrowserModel.IsReverse; }
            set { this.fileBrowserModel.IsReverse = value; }
        }

        public ObservableCollection<string> SelectedPaths { get { return selectedPaths; } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Lists the current folder again.
        /// </summary>
        public void UpdateFileBrowser()
        {
            this.fileBrowserModel.UpdateFileBrowser();
        }

        public void Refresh()
        {
            this.UpdateFileBrowser();
        }

        /// <summary>
        /// Opens the folder, or the drives view for an empty path.
        /// </summary>
        public void ChangePath(string path)
        {
            this.fileBrowserModel.CurrentPath = path;
            // In design mode the model's path is set, but no listing is queued.
            if (!CsLib.DesignerProperties.IsInDesignMode)
            {
                // The listing is requested through UIUpdater's message queue with this control as
                // the target, rather than being run here.
                UIUpdater.Instance.MessageQueue.Add(new UpdateFileBrowserMessage() { TargetControl = this });
            }
        }

        /// <summary>
        /// Reload and Unload switch the file watchers on and off; they do not list the folder.
        /// </summary>
        public void Reload()
        {
            this.fileBrowserModel.IsSystemWatcherEnabled = true;
        }

        public void Unload()
        {
            this.fileBrowserModel.IsSystemWatcherEnabled = false;
        }

        public void SuspendScreenUpdates(bool suspend, string path)
        {
            this.fileBrowserModel.SuspendScreenUpdates(suspend, path);
        }

        /// <summary>
        /// Shows the top of the list, as after a change of folder.
        /// </summary>
        public void ScrollToTopWorkaround()
        {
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
        /// Adds every file of the folder to the selection.
        /// </summary>
        public void SelectAllClips(string currentPath)
        {
            // Files are read from disk, not from the shown items, so the page's Filter does not
            // narrow them. Subfolders are excluded, and already selected paths are added again. A
            // missing or invalid path throws to the caller.
            foreach (string path in Directory.GetFiles(currentPath))
            {
                selectedPaths.Add(path);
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
            DockPanel header = new DockPanel();
            Button up = new Button { Content = "..", MinWidth = 48, Margin = new Thickness(2) };
            up.Click += (sender, e) => this.UpDirectory();
            DockPanel.SetDock(up, Dock.Left);
            header.Children.Add(up);
            TextBlock path = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 0, 0) };
            path.SetBinding(TextBlock.TextProperty, new Binding("ShowCurrentPath"));
            header.Children.Add(path);
            DockPanel.SetDock(header, Dock.Top);
            panel.Children.Add(header);

            FrameworkElementFactory button = new FrameworkElementFactory(typeof(MMS_Toggle_Button));
            button.SetBinding(MMS_Toggle_Button.ValueProperty, new Binding("Name"));
            button.SetValue(FrameworkElement.MarginProperty, new Thickness(2));
            button.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(this.OnItemClicked));
            this.itemsControl.ItemTemplate = new DataTemplate { VisualTree = button };
            this.itemsControl.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            // The items pass through a view that the page's Filter handler may narrow.
            CollectionViewSource itemsView = new CollectionViewSource();
            // FilterEventArgs.Accepted starts true, so with no Filter handler every item is shown.
            itemsView.Filter += (sender, e) => { if (this.Filter != null) this.Filter(this, e); };
            // CollectionViewSource is not a FrameworkElement, so its binding is set through
            // BindingOperations.
            BindingOperations.SetBinding(itemsView, CollectionViewSource.SourceProperty, new Binding("Items") { Source = this.fileBrowserModel });
            // Binding to a CollectionViewSource yields its View, so the ItemsControl shows the
            // filtered items.
            this.itemsControl.SetBinding(ItemsControl.ItemsSourceProperty, new Binding { Source = itemsView });
            this.scrollViewer = new ScrollViewer { Content = this.itemsControl, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            panel.Children.Add(this.scrollViewer);
            return panel;
        }

        protected void ExecuteOpenDirectory(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // A null Parameter throws here and is only logged. Paths that are not browsable or
                // do not exist are ignored.
                string path = args.Parameter.ToString();
                if (FileFolderSystemHelper.IsBrowsable(path) && Directory.Exists(path))
                {
                    ShowMsgAndChangeDir(path);
                }
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        private void UpDirectory()
        {
            try
            {
                // In the drives view (empty path) there is no parent to open.
                if (!string.IsNullOrEmpty(this.fileBrowserModel.CurrentPath))
                {
                    // Example: "D:\clips\a" opens "D:\clips". At "D:\" Parent is null, so the
                    // drives view opens.
                    DirectoryInfo parent = new DirectoryInfo(this.fileBrowserModel.CurrentPath).Parent;
                    ShowMsgAndChangeDir(parent != null ? parent.FullName : string.Empty);
                }
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        private void ShowMsgAndChangeDir(string path)
        {
            // DirectoryLoading is raised with the target path before the change is queued.
            if (this.DirectoryLoading != null)
            {
                this.DirectoryLoading(this, path);
            }
            // Queued at Loaded priority, after the pending binding and render work.
            this.Dispatcher.BeginInvoke((ThreadStart)delegate () { ChangePath(path); }, DispatcherPriority.Loaded);
            this.ClearSelection();
            ScrollToTopWorkaround();
        }

        private void OnItemClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Toggle_Button fileItem = sender as MMS_Toggle_Button;
                IBrowserItem browserItem = fileItem.DataContext as IBrowserItem;
                FileAdapter file = browserItem as FileAdapter;
                // Any item that is not a FileAdapter, as well as a folder, is opened through
                // OpenDirectory.
                if (file == null || file.IsFolder)
                {
                    OpenDirectory.Execute(browserItem.FullName, this);
                    return;
                }
                // In multi-select, clicking a selected file deselects it; ClickFile is still
                // raised below.
                if (this.IsMultiSelect)
                {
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
                    // In single-select, the clicked file replaces the whole selection.
                    ClearSelection();
                    AddSelection(browserItem.FullName);
                }
                if (this.ClickFile != null)
                {
                    this.ClickFile(fileItem);
                }
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        /// <summary>
        /// The model's event is forwarded with the model's sender, not with this control.
        /// </summary>
        private void OnDirectoryLoaded(object sender, string path)
        {
            if (this.DirectoryLoaded != null)
            {
                this.DirectoryLoaded(sender, path);
            }
        }

        protected void OnCurrentPathPropertyChanged(object sender, EventArgs args)
        {
            if (this.CurrentPathChanged != null)
            {
                // Unlike DirectoryLoaded, this passes the control itself as sender.
                this.CurrentPathChanged(this, CurrentPath);
            }
        }
        #endregion

        #region Events
        public event ClickFileDelegate ClickFile;
        public event BrowserStatusEventHandler CurrentPathChanged;
        public event BrowserStatusEventHandler DirectoryLoading;
        public event BrowserStatusEventHandler DirectoryLoaded;
        public event FilterEventHandler Filter;
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
