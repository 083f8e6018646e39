using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using LogNut;
using MMS_Master.Pages.FileOps;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The frame's file store as an FTP browser lists it: an FTPManager on the frame (Instance serves
    /// the file pages' own listings, each browser keeps one of its own). CurrentPath is the FTP folder listed; empty means the
    /// store's root ("ftp://frame/%2fuser/systemstorage"). UpdateFTPFileBrowser lists it on a worker
    /// thread and puts the entries (folders and files) into Items on the UI thread, sorted by
    /// SortType when RequireSorting is set; a listing that fails raises ListingFailed.
    /// </summary>
    public class FTPFileBrowserModel : FTPManager, INotifyPropertyChanged
    {
        private static readonly object instanceLock = new object();
        private static FTPFileBrowserModel instance;

        private readonly ObservableCollection<FTPBrowserItem> items = new ObservableCollection<FTPBrowserItem>();
        private readonly Dispatcher dispatcherUIThread;
        private string currentPath = string.Empty;

        public static FTPFileBrowserModel Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new FTPFileBrowserModel();
                    }
                    return instance;
                }
            }
        }

        public FTPFileBrowserModel()
        {
            dispatcherUIThread = Dispatcher.CurrentDispatcher;
        }

        public event Action<string> ListingFailed;

        public ObservableCollection<FTPBrowserItem> Items
        {
            get { return items; }
        }

        public bool RequireSorting { get; set; }

        public FileSorter.E_SortType SortType { get; set; }

        public bool IsReverse { get; set; }

        /// <summary>
        /// The store's root folder on the frame.
        /// </summary>
        public string RootPath
        {
            get { return "ftp://" + GetFrameIp() + "/%2fuser/" + systemStorageDirectory; }
        }

        public string CurrentPath
        {
            get { return currentPath; }
            set
            {
                currentPath = value ?? string.Empty;
                OnPropertyChanged("CurrentPath");
            }
        }

        /// <summary>
        /// Lists CurrentPath again; a listing that fails is logged, leaves Items empty and raises
        /// ListingFailed with its message.
        /// </summary>
        public void UpdateFTPFileBrowser()
        {
            string path = string.IsNullOrEmpty(currentPath) ? RootPath : currentPath;
            ThreadPool.QueueUserWorkItem(delegate
            {
                List<FTPBrowserItem> listed = new List<FTPBrowserItem>();
                string failure = null;
                try
                {
                    FtpFileInfo[] infos = RequireSorting
                        ? FtpGetListDirectoryDetailsWithSorting(path, SortType, IsReverse)
                        : FtpGetListDirectoryDetails(path);
                    if (infos != null)
                    {
                        foreach (FtpFileInfo info in infos)
                        {
                            listed.Add(new FTPBrowserItem(info));
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    failure = ex.Message;
                }
                dispatcherUIThread.BeginInvoke(new Action(delegate
                {
                    items.Clear();
                    foreach (FTPBrowserItem item in listed)
                    {
                        items.Add(item);
                    }
                    if (failure != null && ListingFailed != null)
                    {
                        ListingFailed(failure);
                    }
                }));
            });
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// One entry of an FTP listing; FullName is its FTP path.
    /// </summary>
    public class FTPBrowserItem : IFTPBrowserItem
    {
        public FTPBrowserItem(FTPManager.FtpFileInfo info)
        {
            Name = info.Name;
            FullName = info.BasePath;
            Extension = info.Extension;
            IsDirectory = info.IsDirectory;
        }

        public string Name { get; private set; }
        public string FullName { get; private set; }
        public string Extension { get; private set; }
        public bool IsDirectory { get; private set; }
    }

    /// <summary>
    /// The FTP folder the left FTP browsers of the file pages share, as FileBrowserMasterModel for
    /// the local browsers.
    /// </summary>
    public class FTPFileBrowserMasterModel : INotifyPropertyChanged
    {
        private static FTPFileBrowserMasterModel instance = null;
        private string masterCurrentPath = "";

        public static FTPFileBrowserMasterModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new FTPFileBrowserMasterModel();
                return instance;
            }
        }

        public string MasterCurrentPath
        {
            get { return masterCurrentPath; }
            set
            {
                masterCurrentPath = value;
                OnPropertyChanged("MasterCurrentPath");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
