/*
 * Backs a file browser control with a list of drives, shares, folders and files that is rebuilt on
 * a background thread when callers ask, when the sort order changes, or when watched disks or
 * folders change. Setting CurrentPath validates the path and points a FileSystemWatcher at it,
 * while a WMI watcher reports drive changes; both watchers post a refresh through a captured
 * SynchronizationContext. PopulateItemsAsync runs either the drive view or the folder view under a
 * lock on the model, then queues a PopulateItemsMessage whose UpdateUI replaces Items and raises
 * DirectoryLoaded. Flags such as ShowShareDrive and ShowSystemDrive decide which entries survive
 * filtering. FileBrowserMasterModel is a separate shared holder for a path and a selected tab.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO;
using System.Management;
using MMS_Master.Pages.FileOps;
using MMS_Master.Pages;
using MMS_Master.Utility;
using UIShared.UIUpdate;
using UIShared.ViewModel;
using LogNut;
using CsLib;
using System.Collections;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Callers set the flags and CurrentPath, then call UpdateFileBrowser; the path setter does not
    /// start a refresh itself, so both steps are needed before a new folder is shown.
    /// </summary>
    public class FileBrowserModel : ModelBase
    {
        #region Constructor

        /// <summary>
        /// Clears the display flags (showFixedDrive keeps its default false), wires the file
        /// watcher, then starts the drive watcher; any exception is logged and swallowed, so the
        /// model can exist with a watcher that was never set up.
        /// </summary>
        public FileBrowserModel()
        {
            try
            {
                dispatcherUIThread = App.Current.Dispatcher;

                showSystemDrive = false;
                showShareDrive = false;
                showAllDrive = false;
                isReverse = false;
                requireSorting = true;
                showWritableFolder = false;
                // An empty path selects the drive view in PopulateItemsAsync.
                CurrentPath = string.Empty;
                

                InitFileSystemWatcher();
                InitDriveWatcher();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Built by InitDriveWatcher; its Start and Stop calls are made on short-lived threads that
        /// take the same lock as population runs.
        /// </summary>
        private ManagementEventWatcher driveWatcher;
        /// <summary>
        /// Watches only the directory held in CurrentPath, not its subfolders, and is disabled
        /// whenever the path is empty or not a directory.
        /// </summary>
        private FileSystemWatcher fileSysWatcher = new FileSystemWatcher();
        private Dispatcher dispatcherUIThread;
        /// <summary>
        /// Captured once, when the type is first initialised, from the thread that touches
        /// FileBrowserModel first; the model must first be used on a thread that has a
        /// synchronization context, such as the WPF UI thread, or watcher callbacks have nothing to
        /// post to.
        /// </summary>
        private static SynchronizationContext requestingContext = SynchronizationContext.Current;

        /// <summary>
        /// Holds the last worker started by PopulateItemsAsync, so the CurrentPath setter can abort
        /// it if it is still running when the path moves to a directory.
        /// </summary>
        public Thread populateItemsAsyncThread;
        /// <summary>
        /// Bound collection that PopulateItems clears and refills; the field itself is never
        /// reassigned, so bindings keep the same instance.
        /// </summary>
        private ObservableCollection<IBrowserItem> items = new ObservableCollection<IBrowserItem>();
        
        private bool showSystemDrive;
        private bool showFixedDrive;
        private bool showShareDrive;
        private bool showAllDrive;
        private string showCurrentPath;
        private string currentPath;
        private FileSorter.E_SortType sortType;
        private bool isReverse;
        private bool requireSorting;
        private bool showWritableFolder;
        private bool isSystemWatcherEnabled = true;
        
        #endregion // Fields

        #region MessageClasses
        /// <summary>
        /// Carries a finished list from the worker thread to the UI updater, so Items is changed
        /// only where UpdateUI runs.
        /// </summary>
        public class PopulateItemsMessage : UIModelUpdateMessage<FileBrowserModel>
        {
            private List<IBrowserItem> _tempItems = new List<IBrowserItem>();

            public PopulateItemsMessage(List<IBrowserItem> tempItems)
            {
                _tempItems = tempItems;
            }

            /// <summary>
            /// Replaces the items, then raises DirectoryLoaded with the path that is current when
            /// UpdateUI runs, not when the list was built; ShowCurrentPath is updated only when a
            /// handler is attached.
            /// </summary>
            public override void UpdateUI()
            {
                Model.PopulateItems(_tempItems);
                if (Model.DirectoryLoaded != null)
                {
                    Model.DirectoryLoaded(this, Model.CurrentPath);
                    Model.ShowCurrentPath = Model.CurrentPath;
                }
            }

            /// <summary>
            /// Mixes in the list reference's hash, so two messages carrying different lists hash
            /// differently even for the same model.
            /// </summary>
            public override int GetHashCode()
            {
                return base.GetHashCode() ^
                        _tempItems.GetHashCode();
            }
        }
        #endregion // MessageClasses

        #region Properties
        public event BrowserStatusEventHandler DirectoryLoaded;
        /// <summary>
        /// Shared signature of DrivesViewDoWork and CurrentPathNotEmptyDoWork, so
        /// PopulateItemsAsync can pick either one and call it the same way.
        /// </summary>
        public delegate void PopulateItemsAsyncDoWork(List<IBrowserItem> tempItems, bool showAll, string rootName);

        public ObservableCollection<IBrowserItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// When false, C:\ appears as a MenuDrive in the drive view, and setting CurrentPath to
        /// exactly C:\ falls back to the drive view. A change takes effect on the next population.
        /// </summary>
        public bool ShowSystemDrive 
        {
            get { return showSystemDrive; }
            set 
            { 
                showSystemDrive = value;
            }
        }

        /// <summary>
        /// Read only in the restricted drive view (ShowShareDrive on, ShowAllDrive off), where it
        /// adds fixed drives other than C:\.
        /// </summary>
        public bool ShowFixedDrive
        {
            get { return showFixedDrive; }
            set { showFixedDrive = value; }
        }

        /// <summary>
        /// When on and the current drive is not removable, folder listings keep only visible
        /// folders that pass the writability checks, and files are left out. The drive view then
        /// shows only removable, network and optionally fixed drives, plus disk shares.
        /// </summary>
        public bool ShowShareDrive 
        {
            get { return showShareDrive; }
            set 
            { 
                showShareDrive = value;
            }
        }

        /// <summary>
        /// Takes precedence over ShowShareDrive in the drive view: every drive is listed, then each
        /// disk share that is not already present.
        /// </summary>
        public bool ShowAllDrive
        {
            get { return showAllDrive; }
            set { showAllDrive = value; }
        }

        /// <summary>
        /// Display copy of the path, set after a load completes, so it can lag behind CurrentPath
        /// while a refresh is pending.
        /// </summary>
        public string ShowCurrentPath
        {
            get { return showCurrentPath; }
            set
            {
                showCurrentPath = value;
                OnPropertyChanged("ShowCurrentPath");
            }
        }

        /// <summary>
        /// Normalises the new value, stores it and retargets the file watcher, but does not
        /// repopulate; call UpdateFileBrowser afterwards. Example: with ShowSystemDrive false,
        /// setting C:\ stores an empty path and disables the watcher, so the next population shows
        /// drives; setting an existing D:\Data stores it, aborts a running worker and watches
        /// D:\Data.
        /// </summary>
        public string CurrentPath 
        {
            get { return currentPath; }
            set
            {
                if (value != currentPath)
                {
                    // A path naming neither an existing file nor an existing directory is treated
                    // as empty, which turns the watcher off further down.
                    if ((value != string.Empty) && (!FileFolderSystemHelper.IsFileExist(value) && !FileFolderSystemHelper.IsDirectoryExist(value)))
                    {
                        value = string.Empty;
                    }

                    // Only the exact string C:\ is redirected; C:\Data or c:\ are stored as given.
                    if (showSystemDrive)
                    {
                        currentPath = value;
                    }
                    else
                    {
                        if (value != @"C:\")
                        {
                            currentPath = value;
                        }
                        else
                        {
                            currentPath = string.Empty;
                        }
                    }

                    // The test uses value, so a path naming an existing file is stored but leaves
                    // the watcher disabled.
                    if ((currentPath != string.Empty) && FileFolderSystemHelper.IsDirectoryExist(value))
                    {
                        // Aborting the previous worker keeps a list built for the old path from
                        // being queued after this change.
                        if ((populateItemsAsyncThread != null ? (populateItemsAsyncThread.IsAlive ? true : false) : false))
                            populateItemsAsyncThread.Abort();

                        // The path is set before events are enabled, because the watcher needs a
                        // valid directory to raise events.
                        fileSysWatcher.Path = currentPath;
                        fileSysWatcher.EnableRaisingEvents = true;
                    }                        
                    else
                    {
                        fileSysWatcher.EnableRaisingEvents = false;
                    }

                    OnPropertyChanged("CurrentPath");
                }
            }
        }

        /// <summary>
        /// Public entry point that rebuilds the list for the current path and flags.
        /// </summary>
        public void UpdateFileBrowser()
        {
            PopulateItemsAsync();
        }

        public FileSorter.E_SortType SortType
        {
            get { return sortType; }
            // A different value starts a new population at once; assigning the same value does
            // nothing.
            set
            {
                if (sortType != value)
                {
                    sortType = value;
                    PopulateItemsAsync();
                }
            }
        }

        public bool IsReverse
        {
            get { return isReverse; }
            set
            {
                if (isReverse != value)
                {
                    isReverse = value;
                    PopulateItemsAsync();
                }
            }
        }

        /// <summary>
        /// Sorting can be skipped by setting it to false, sorting will be enabled by default
        /// </summary>
        public bool RequireSorting
        {
            // Read once per run in CurrentPathNotEmptyDoWork; the drive view is never sorted.
            get { return requireSorting; }
            set { requireSorting = value; }
        }

        /// <summary>
        /// Consulted only when listing shares in the restricted drive view: shares that are not
        /// drive roots must then pass both writability checks to appear.
        /// </summary>
        public bool ShowWritableFolder 
        {
            get { return showWritableFolder; }
            set { showWritableFolder = value; }
        }

        /// <summary>
        /// Turning this on restarts the drive watcher, falls back to the drive view if the current
        /// path has vanished, and resumes the file watcher for a non-empty path; turning it off
        /// stops both watchers.
        /// </summary>
        public bool IsSystemWatcherEnabled
        {
            get { return isSystemWatcherEnabled; }
            set 
            {
                if (value)
                {
                    StartDriveWatcher();

                    if ((currentPath != string.Empty) && 
                        (!FileFolderSystemHelper.IsFileExist(currentPath) && !FileFolderSystemHelper.IsDirectoryExist(currentPath)))
                    {
                        CurrentPath = string.Empty;
                        // Setting the path to empty does not refresh by itself, so the list is
                        // rebuilt explicitly here.
                        PopulateItemsAsync();
                    }

                    if (currentPath != string.Empty)
                    {
                        // Resumes watching with whatever Path the watcher was last given.
                        fileSysWatcher.EnableRaisingEvents = true;
                    }
                }
                else
                {
                    fileSysWatcher.EnableRaisingEvents = false;
                    StopDriveWatcher();
                }

                isSystemWatcherEnabled = value;
            }
        }
        #endregion // Properties

        #region Methods

        /// <summary>
        /// Starts the watcher on a new thread under lock(this), so the caller never blocks while a
        /// population holds the lock; the watcher starts once that run finishes.
        /// </summary>
        private void StartDriveWatcher()
        {
            Thread T = new Thread(delegate()
            {
                lock (this)
                {
                    driveWatcher.Start();
                }
            });
            T.Start();
        }

        /// <summary>
        /// Mirrors StartDriveWatcher for Stop, taking the same lock.
        /// </summary>
        private void StopDriveWatcher()
        {
            Thread T = new Thread(delegate()
            {
                lock (this)
                {
                    driveWatcher.Stop();
                }
            });
            T.Start();
        }

        /// <summary>
        /// Subscribes to WMI create, delete and modify events for physical and logical disks,
        /// polled every 5 seconds, so a drive change can be noticed up to 5 seconds late. The
        /// handler is attached before the watcher starts, so no early event is missed.
        /// </summary>
        private void InitDriveWatcher()
        {
            try
            {
                WqlEventQuery q = new WqlEventQuery();
                q.EventClassName = "__InstanceOperationEvent";
                q.WithinInterval = new TimeSpan(0, 0, 5);
                q.Condition = "TargetInstance ISA 'Win32_DiskDrive' or " +
                                "TargetInstance ISA 'Win32_LogicalDisk'";
                driveWatcher = new ManagementEventWatcher(q);
                driveWatcher.EventArrived += new EventArrivedEventHandler(OnDriveChanged);
                StartDriveWatcher();
            }
            catch(Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// All four event kinds go to one handler, which filters them. No Path is set here, so the
        /// watcher stays idle until CurrentPath or SuspendScreenUpdates supplies one.
        /// </summary>
        private void InitFileSystemWatcher()
        {
            try
            {
                fileSysWatcher.Filter = "*.*";

                fileSysWatcher.Changed += new System.IO.FileSystemEventHandler(OnFileSystemChanged);
                fileSysWatcher.Created += new System.IO.FileSystemEventHandler(OnFileSystemChanged);
                fileSysWatcher.Deleted += new System.IO.FileSystemEventHandler(OnFileSystemChanged);
                fileSysWatcher.Renamed += new System.IO.RenamedEventHandler(OnFileSystemChanged);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// When caller run a heavy routine, we have to suspend it to let the routine finish. Otherwise it will slow
        /// down the routine unnecessarily.
        /// </summary>
        /// <param name="suspend"></param>
        /// <param name="path"></param>
        public void SuspendScreenUpdates(bool suspend, string path)
        {
            if (suspend)
            {
                fileSysWatcher.EnableRaisingEvents = false;
                StopDriveWatcher();
            }
            else
            {
                // Resuming needs a non-empty path that does not contain ftp; otherwise both
                // watchers stay stopped after a suspend. The file watcher is pointed at the given
                // path, which may differ from CurrentPath.
                if (!string.IsNullOrEmpty(path) && !path.Contains("ftp"))
                {
                    fileSysWatcher.Path = path;
                    fileSysWatcher.EnableRaisingEvents = true;
                    StartDriveWatcher();
                }                    
            }
        }

        /// <summary>
        /// Runs on a WMI thread and reacts only in the drive view: it posts a refresh, then removes
        /// shares whose drive is gone. Drive events that arrive while a folder is open are ignored.
        /// </summary>
        private void OnDriveChanged(object sender, EventArrivedEventArgs e)
        {
            try
            {
                if (currentPath == string.Empty)
                {
                    SendOrPostCallback callback = new SendOrPostCallback(PopulateItemsCallBack);
                    // Go to the requesting SyncCtxt's thread to gain Dispatcher capabilities.
                    requestingContext.Post(callback, null);

                    DeleteShareIfDriveIsRemoved();
                }
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Runs on a watcher thread. A path with an extension passes only if that extension is an
        /// accepted bundle extension (for D:\x\Show.abc, ".abc" is checked), while extensionless
        /// paths such as folders always pass. Only Created, Deleted and Renamed post a refresh;
        /// Changed events are subscribed but fall through the switch.
        /// </summary>
        private void OnFileSystemChanged(object sender, FileSystemEventArgs e)
        {
            try
            {
                FileOpsHelper _helper = new FileOpsHelper();
                if (Path.HasExtension(e.FullPath))
                {
                    // check if current file type matches acceptable extensions
                    if (!_helper.IsValidBundleFileExt(e.FullPath.Remove(0, e.FullPath.LastIndexOf('.'))))
                        return;
                }
                
                switch (e.ChangeType)
                {
                    case WatcherChangeTypes.Created:
                    case WatcherChangeTypes.Deleted:
                    case WatcherChangeTypes.Renamed:
                        SendOrPostCallback callback = new SendOrPostCallback(PopulateItemsCallBack);
                        // Go to the requesting SyncCtxt's thread to gain Dispatcher capabilities.
                        requestingContext.Post(callback, null);

                        break;
                }
            }
            catch(Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// True only for the exact string C:\Images when that folder is shared; a trailing
        /// backslash or different casing gives false.
        /// </summary>
        private bool IsImagesFolder(string path)
        {
            if ((path == @"C:\Images") && ShareManager.IsASharedFolder(@"C:\Images"))
                return true;
            return false;
        }

        /// <summary>
        /// Upper-cases the text after the first dot and looks it up to give a category label; names
        /// without a dot, unknown extensions and exceptions all yield an empty string. Example:
        /// a.gvm splits into a and gvm, giving .GVM and so SourceMemory.
        /// </summary>
        private string GetFileTypeString(string file)
        {
            try
            {
                if (file.Contains("."))
                {
                    string[] splitPath = file.Split('.');

                    switch(@"." + splitPath[1].ToUpper())
                    {
                        case ".GVS": 
                        case ".GVZ":
                            return "SuitePref";
                            
                        case ".GVM": 
                            return "SourceMemory";
                            
                        case ".GVL": 
                            return "SourceRules";
                            
                        case ".GVT": 
                            return "SourceTable";
                            
                        case ".GVJ": 
                        case ".GVC": 
                            return "PanelPref";
                            
                        case ".GVQ": 
                            return "Stillstore";
                            
                        case ".GVW": 
                        case ".GVU": 
                            return "UserPref";
                            
                        case ".GVE": 
                        case ".GVN": 
                            return "EngSetup";
                            
                        case ".GVP": 
                            return "EventList";
                            
                        case ".GVG": 
                            return "macro";
                            
                        case ".GVY": 
                            return "RMEM";
                            
                        case ".GVR": 
                            return "EMEM";
                            
                        case ".GVB": 
                            return "CMEM";
                            
                        case ".PMEM": 
                            return "PMEM";
                            
                        case ".DALNONEX": 
                            return "eDPM";
                            
                        case ".GVV": 
                            return "Show";

                        case ".CUBE":
                            return "Cube";
                        
                        default: 
                            return "";
                    }
                    
                }
                return "";
            }
            catch (Exception e)
            {
                LogManager.LogException("FileBrowserModel.GetFileTypeString(" + StringLib.AsNonNullString(file) + ")", e);
                return "";
            }
        }
        
        /// <summary>
        /// SendOrPostCallback adapter for posted refreshes; the state argument is ignored.
        /// </summary>
        private void PopulateItemsCallBack(Object state)
        {
            PopulateItemsAsync();
        }

        /// <summary>
        /// display icons corresponding from main folder 
        /// </summary>
        /// <param name="tempItems"></param>
        /// <param name="showAll"></param>
        /// <param name="rootName"></param>
        public void CurrentPathNotEmptyDoWork(List<IBrowserItem> tempItems, bool showAll, string rootName)
        {
            // Fills tempItems with the folder view for currentPath. A true showAll, passed for
            // removable drives, lifts the share and writability filters.
            FileOpsHelper _helper = new FileOpsHelper();
            // Appending a backslash and collapsing doubled ones leaves exactly one trailing
            // separator: D:\Data becomes D:\Data\, and D:\ becomes D:\\ and then D:\.
            string path = currentPath + @"\";
            path = path.Replace(@"\\", @"\");
            if ((path == string.Empty) || !FileFolderSystemHelper.IsDirectoryExist(path))
            {
                // skip invalid folder
                LogManager.LogDebug("CurrentPathNotEmptyDoWork(): Invalid folder path = " + path);
                return;
            }

            try
            {
                // extract subfolders and files
                string[] folders = Directory.GetFiles(path);
                string[] comboList = Directory.GetDirectories(path);
                
                // folders holds the file paths and comboList the directory paths; comboList1 is
                // the files followed by the directories, walked by the reverse view, while the
                // normal view walks the two arrays separately.
                string[] comboList1 = new string[folders.Length + comboList.Length];
                
                int j = 0;
                foreach (string s in folders)
                {
                    comboList1.SetValue(s, j);
                    j++;
                }
                j = 0;
                foreach (string s in comboList)
                {
                    comboList1.SetValue(s, folders.Length + j);
                    j++;
                }

                // sort folders and files by the current option
                if (requireSorting)
                {
                    // All three arrays get the same FileSorter, so the combined list and the
                    // separate lists share one order.
                    IComparer filesorter = new FileSorter(SortType);
                    Array.Sort(comboList, filesorter);
                    Array.Sort(comboList1, filesorter);
                    Array.Sort(folders, filesorter);
                }

                // reverse order
                if (IsReverse)
                {
                    // Only the two arrays read by the reverse view are reversed. This view first
                    // lists dotted entries from the combined array (bundle folders and files),
                    // then the remaining folders, so bundles and files come before plain folders.
                    Array.Reverse(comboList);
                    Array.Reverse(comboList1);
                    // combination of files and folders
                    foreach (string s in comboList1)
                    {
                        // Entries without a dot are skipped here: dotless folders are picked up by
                        // the next loop, and dotless files never appear.
                        if (s.Contains("."))
                        {
                            if (FileFolderSystemHelper.IsDirectoryExist(s))
                            {                                
                                // if from file it's folder
                                DirectoryInfo file = new DirectoryInfo(s);
                                if (file.Name.Contains(".") && 
                                    _helper.IsValidBundleFileExt(file.Name.Remove(0, file.Name.LastIndexOf('.'))))
                                {
                                    // Unrestricted mode means a removable drive or share filtering
                                    // turned off; otherwise a folder must also pass the security
                                    // writability check.
                                    if (showAll || !showShareDrive)
                                    {
                                        if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                                        {
                                            tempItems.Add(new FileAdapter(file));
                                        }
                                    }
                                    else
                                    {
                                        if (FileFolderSystemHelper.IsFolderSecuritySetWritable(file.FullName))
                                        {
                                            if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                                            {
                                                tempItems.Add(new FileAdapter(file));
                                            }
                                        }
                                    }
                                }
                            }
                            // if from file is file
                            else if (FileFolderSystemHelper.IsFileExist(s))
                            {
                                FileInfo file = new FileInfo(s);
                                // Files are listed only in unrestricted mode; with share filtering
                                // on, the folder view shows folders only.
                                if (showAll || !showShareDrive)
                                    tempItems.Add(new FileAdapter(file));
                            }
                        }
                    }

                    // not show files inside directory
                    foreach (string s in comboList)
                    {
                        if (FileFolderSystemHelper.IsDirectoryExist(s))
                        {
                            // if from file it's folder
                            DirectoryInfo file = new DirectoryInfo(s);
                            if (!file.Name.Contains("."))
                            {
                                if (showAll || !showShareDrive)
                                {
                                    if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                                    {
                                        // The folder is added only when DirectoryInfo's normalised
                                        // FullName equals the enumerated string exactly.
                                        if (file.FullName == s)
                                        tempItems.Add(new FileAdapter(file));
                                    }
                                }
                                else
                                {
                                    if (FileFolderSystemHelper.IsFolderSecuritySetWritable(file.FullName))
                                    {
                                        if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                                        {
                                            if (file.FullName == s)
                                            tempItems.Add(new FileAdapter(file));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Dotted folders whose suffix is not an accepted bundle extension
                                // count as ordinary folders and are listed here, since the first
                                // loop took only bundle folders.
                                if (showAll || !showShareDrive)
                                {
                                    if (!_helper.IsValidBundleFileExt(file.Name.Remove(0, file.Name.LastIndexOf('.'))))
                                    {
                                        if (file.FullName == s)
                                        tempItems.Add(new FileAdapter(file));
                                    }
                                }
                                else
                                {
                                    if (FileFolderSystemHelper.IsFolderSecuritySetWritable(file.FullName))
                                    {
                                        if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                                        {
                                            if (!_helper.IsValidBundleFileExt(file.Name.Remove(0, file.Name.LastIndexOf('.'))))
                                            {
                                                if (file.FullName == s)
                                                tempItems.Add(new FileAdapter(file));
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                // normal order
                else
                {
                    // display folders first
                    foreach (string s in comboList)
                    {
                        if (FileFolderSystemHelper.IsDirectoryExist(s))
                        {
                            // if from file it's folder
                            DirectoryInfo file = new DirectoryInfo(s);
                            // Normal order lists plain folders in this loop, bundle folders in the
                            // next, and files last.
                            if (!file.Name.Contains("."))
                            {
                                if (showAll || !showShareDrive)
                                {
                                    if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                                    {
                                        if (file.FullName == s)
                                        tempItems.Add(new FileAdapter(file));
                                    }
                                }
                                else
                                {
                                    if (FileFolderSystemHelper.IsFolderSecuritySetWritable(file.FullName))
                                    {
                                        if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                                        {
                                            if (file.FullName == s)
                                            {               
                                                // When the drive root is itself a writable share, a
                                                // folder is listed only if its path contains the
                                                // path of some other share. Example: with shares D:\
                                                // and D:\Clips, D:\Clips\A is listed because it
                                                // contains D:\Clips, but D:\Other is not.
                                                if (FileFolderSystemHelper.IsShareFolderWritable(file.Root.Name))
                                                {
                                                    foreach (ShareDrive share in ShareManagerModel.Instance.ShareDriveList)
                                                    {
                                                        if (file.FullName.Contains(share.Path) && share.Path != file.Root.Name && share.Path != "")
                                                        {
                                                            tempItems.Add(new FileAdapter(file));
                                                            break;
                                                        }
                                                    }
                                                }
                                                else tempItems.Add(new FileAdapter(file));    
                                            }

                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Dotted folders with a non-bundle suffix go with the plain
                                // folders; bundle folders wait for the next loop.
                                if (!_helper.IsValidBundleFileExt(file.Name.Remove(0, file.Name.LastIndexOf('.'))))
                                {
                                    if (showAll || !showShareDrive)
                                    {
                                        if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                                        {
                                            if (file.FullName == s)
                                            tempItems.Add(new FileAdapter(file));
                                        }
                                    }
                                    else
                                    {
                                        if (FileFolderSystemHelper.IsFolderSecuritySetWritable(file.FullName))
                                        {
                                            if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                                            {
                                                if (file.FullName == s)
                                                {
                                                    if (FileFolderSystemHelper.IsShareFolderWritable(file.Root.Name))
                                                    {
                                                        foreach (ShareDrive share in ShareManagerModel.Instance.ShareDriveList)
                                                        {
                                                            if (file.FullName.Contains(share.Path) && share.Path != file.Root.Name && share.Path != "")
                                                            {
                                                                tempItems.Add(new FileAdapter(file));
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else tempItems.Add(new FileAdapter(file));
                                                }
                                            }
                                        }
                                    }

                                }

                            }
                        }
                    }

                    // display files inside folder
                    foreach (string s in comboList)
                    {
                        // Picks bundle folders by the extension of the last path segment, so in
                        // normal order they follow the plain folders.
                        string[] splittedPath = s.Split('\\');

                        if (splittedPath[splittedPath.Length - 1].Contains("."))
                        {
                            if (_helper.IsValidBundleFileExt(splittedPath[splittedPath.Length - 1].Remove(0, splittedPath[splittedPath.Length - 1].LastIndexOf('.'))))
                            {
                                DirectoryInfo file = new DirectoryInfo(s);
                                if (showAll || !showShareDrive)
                                {
                                    if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                                    {
                                        tempItems.Add(new FileAdapter(file));
                                    }
                                }
                                else
                                {
                                    if (FileFolderSystemHelper.IsFolderSecuritySetWritable(file.FullName))
                                    {
                                        if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                                        {
                                            if (FileFolderSystemHelper.IsShareFolderWritable(file.Root.ToString()))
                                            {
                                                foreach (ShareDrive share in ShareManagerModel.Instance.ShareDriveList)
                                                {
                                                    if (file.FullName.Contains(share.Path) && share.Path != file.Root.Name && share.Path != "")
                                                    {
                                                        tempItems.Add(new FileAdapter(file));
                                                        break;
                                                    }
                                                }
                                            }
                                            else tempItems.Add(new FileAdapter(file));
                                        }
                                    }
                                }

                            }
                        }
                    }
                    // displaying files here
                    foreach (string s in folders)
                    {
                        // Files with no dot in their name are never listed; the rest are listed
                        // only in unrestricted mode.
                        string[] splittedPath = s.Split('\\');

                        if (splittedPath[splittedPath.Length - 1].Contains("."))
                        {
                            // if from file is file
                            FileInfo file = new FileInfo(s);
                            if (showAll || !showShareDrive)
                            {
                                tempItems.Add(new FileAdapter(file));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure partway, such as access denied or a folder vanishing, is logged, and
                // the partly filled tempItems is still posted by PopulateItemsAsync.
                LogManager.LogException("A", e);
            }
        }

        /// <summary>
        /// extract drive items if Current path is empty
        /// </summary>
        /// <param name="tempItems"></param>
        /// <param name="showAll"></param>
        /// <param name="rootName"></param>
        public void DrivesViewDoWork(List<IBrowserItem> tempItems, bool showAll, string rootName)
        {
            // by default load all drive paths extracted from PC            
            DriveInfo[] driveList = DriveInfo.GetDrives();

            // Three modes are tried in order: ShowAllDrive lists everything, the unrestricted mode
            // lists drives only, and the restricted mode lists removable, network and optional
            // fixed drives plus shares. When called from PopulateItemsAsync, showAll is false, so
            // the middle mode is reached exactly when ShowShareDrive is off.
            if (showAllDrive)
            {
                // Imaging Computer list Viewing
                foreach (DriveInfo drive in driveList)
                {
                    if (!showSystemDrive && drive.Name.Equals(@"C:\"))
                    {
                        // With the system drive hidden, C:\ is shown as a MenuDrive instead of a
                        // DriveAdapter.
                        tempItems.Add(new MenuDrive());
                    }
                    else if (drive.DriveType == DriveType.Network || drive.DriveType == DriveType.Removable )
                        tempItems.Add(new DriveAdapter(drive));
                    else
                    {
                        tempItems.Add(new DriveAdapter(drive));
                    }
                }

                // Add network share drives
                foreach (ShareDrive share in ShareManagerModel.Instance.ShareDriveList)
                {
                    if (share.ShareType == ShareType.Disk)
                    {
                        // Skips shares already present by Name: a share at a drive root such as
                        // D:\ matches that drive's DriveAdapter name D:\, so it is not added
                        // twice.
                        if (!IBrowserItemListContains(share.Path, tempItems))
                        {
                            DirectoryInfo item = new DirectoryInfo(share.Path);
                            tempItems.Add(new FileAdapter(item));  
                        }
                    }
                }
            }
            else if (showAll || !showShareDrive)
            {
                // Menu Computer
                foreach (DriveInfo drive in driveList)
                {
                    if (!showSystemDrive && drive.Name.Equals(@"C:\"))
                    {
                        tempItems.Add(new MenuDrive());
                    }
                    else 
                    {
                        tempItems.Add(new DriveAdapter(drive)); 
                    }
                }
            }
            else
            {
                // show unshared drives means show only removable drive for file transfer
                foreach (DriveInfo drive in driveList)
                {
                    // Fixed drives appear only when ShowFixedDrive is set, and C:\ never appears
                    // in this mode.
                    if (showFixedDrive && drive.DriveType == DriveType.Fixed && !drive.Name.Equals(@"C:\"))
                    {
                        tempItems.Add(new DriveAdapter(drive));
                    }

                    if (drive.DriveType == DriveType.Network || drive.DriveType == DriveType.Removable)
                    {
                        tempItems.Add(new DriveAdapter(drive));
                    }
                }

                // add shared folders inside
                foreach (ShareDrive share in ShareManagerModel.Instance.ShareDriveList)
                {
                    if (share.ShareType == ShareType.Disk)
                    {
                        if (!IBrowserItemListContains(share.Path, tempItems))
                        {
                            DirectoryInfo item = new DirectoryInfo(share.Path);
                            // Root shares, whose Parent is null, are always listed; other shares
                            // must pass both writability checks when ShowWritableFolder is on.
                            if (showWritableFolder && item.Parent != null)
                            {
                                if (FileFolderSystemHelper.IsFolderSecuritySetWritable(share.Path) &&
                                        FileFolderSystemHelper.IsShareFolderWritable(share.Path))
                                {
                                    tempItems.Add(new FileAdapter(item));
                                }
                            }
                            else
                            {
                                tempItems.Add(new FileAdapter(item)); 
                            }                          
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Populate and display main folder icons
        /// </summary>
        public void PopulateItemsAsync()
        {
            try
            {
                // Each call starts a new thread. lock(this) makes population runs, and drive
                // watcher starts and stops, happen one at a time, and every run that finishes
                // queues its own message.
                populateItemsAsyncThread = new Thread(delegate()
                {
                    try
                    {
                        lock (this)
                        {
                            // will hold on all folder and files before post it to dispatcher thread
                            List<IBrowserItem> tempItems = new List<IBrowserItem>();
                            // showAll stays false for the drive view and for non-removable drives;
                            // only a removable root lifts the share filters.
                            bool showAll = false;

                            if (currentPath == null || currentPath == string.Empty)
                            {
                                PopulateItemsAsyncDoWork doWork = new PopulateItemsAsyncDoWork(DrivesViewDoWork);
                                doWork.Invoke(tempItems, showAll, "");
                            }
                            else
                            {
                                // Example: for a path on a removable drive, the root found here
                                // tests as removable, so showAll becomes true and both files and
                                // folders are listed without share checks.
                                string rootName = FileFolderSystemHelper.GetRootName(currentPath);
                                if (FileFolderSystemHelper.IsRemovableDrive(rootName))
                                    showAll = true;

                                PopulateItemsAsyncDoWork doWork = new PopulateItemsAsyncDoWork(CurrentPathNotEmptyDoWork);
                                doWork.Invoke(tempItems, showAll, rootName);
                            }

                            // The list is handed over as a message instead of being written into
                            // Items here, because Items is bound to the UI and is changed on the
                            // UI side by UpdateUI.
                            UIUpdater.Instance.MessageQueue.Add(FileBrowserUpdateUIMessageFactory.
                                                                            CreatePopulateItemsMessage(this, tempItems));
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.LogException("B", e);
                    }

                });
                populateItemsAsyncThread.Start();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Clears and refills Items in the given order, dropping only an entry whose FullName is
        /// exactly C:\Images\Temp; it is called from PopulateItemsMessage.UpdateUI.
        /// </summary>
        private void PopulateItems(List<IBrowserItem> itemsToPopulate)
        {
            if(Items != null)
            {
                Items.Clear();

                foreach (IBrowserItem item in itemsToPopulate)
                {
                    // hide temp folder displaying in the file browser
                    if (item.FullName != @"C:\Images\Temp")
                    {
                        Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against current drive root names such as E:\; any other
        /// path, including a folder on that drive, returns false, and so does an enumeration error.
        /// </summary>
        private bool DriveListContains(string path)
        {
            try
            {
                foreach (DriveInfo item in System.IO.DriveInfo.GetDrives())
                {
                    if (item.Name == path)
                        return true;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            return false;
        }

        /// <summary>
        /// Compares path with each item's Name, not its FullName; a FileAdapter's Name cannot
        /// contain a backslash, so a full path can only match a DriveAdapter's root name.
        /// </summary>
        private bool IBrowserItemListContains(string path, List<IBrowserItem> bItems)
        {
            try
            {
                foreach (IBrowserItem item in bItems)
                {
                    if (item.Name == path)
                        return true;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            return false;
        }

        /// <summary>
        /// Walks a copy of MenuShareDriveList, so DeleteShare can change that collection without
        /// disturbing the loop. A share is kept only when its Path equals a current drive root; a
        /// share on E:\ is deleted once E: disappears.
        /// </summary>
        private void DeleteShareIfDriveIsRemoved()
        {
            try
            {

                List<ShareDrive> shares = new List<ShareDrive>();
                foreach (ShareDrive item in ShareManagerModel.Instance.MenuShareDriveList)
                {
                    shares.Add(item);
                }

                foreach (ShareDrive shareItem in shares)
                {
                    if (!DriveListContains(shareItem.Path))
                    {
                        ShareManagerModel.Instance.DeleteShare(shareItem);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        #endregion // Methods
    }

    /// <summary>
    /// Holds a path and a selected tab for views to bind to. Instance creates one object on first
    /// access, though the public constructor also allows separate instances, and each setter raises
    /// PropertyChanged even when the value is unchanged.
    /// </summary>
    public class FileBrowserMasterModel : INotifyPropertyChanged 
    {
        private static FileBrowserMasterModel instance = null;
        private string masterCurrentPath = "";

        public static FileBrowserMasterModel Instance 
        {
            get 
            {
                if (instance == null)
                    instance = new FileBrowserMasterModel();
                return instance;
            }
        }

        public FileBrowserMasterModel() { }

        public string MasterCurrentPath
        {
            get { return masterCurrentPath; }
            set 
            { 
                masterCurrentPath = value;
                OnPropertyChanged("MasterCurrentPath");
            }
        }

        private TabItem masterSelectedTabItem;
        public TabItem MasterSelectedTabItem
        {
            get { return masterSelectedTabItem; }
            set 
            { 
                masterSelectedTabItem = value;
                OnPropertyChanged("MasterSelectedTabItem");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Copying the handler first means a subscriber removed on another thread between the
            // null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
