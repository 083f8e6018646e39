using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Threading;
using LogNut;
using MMS_Master.Pages.ImageStore;
using UIShared.UIUpdate;
using UIShared.ViewModel;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// A folder that an ImageBrowser lists: CurrentPath (empty for none), the UI dispatcher the
    /// items are changed on, and a watcher that lists the folder again when its files change while
    /// IsSystemWatcherEnabled is set. DirectoryLoaded follows each listing.
    /// </summary>
    public abstract class FolderListModel : ModelBase
    {
        private readonly FileSystemWatcher watcher = new FileSystemWatcher();
        private string currentPath = string.Empty;
        private bool isSystemWatcherEnabled = true;

        protected FolderListModel()
        {
            watcher.Created += OnFolderChanged;
            watcher.Deleted += OnFolderChanged;
            watcher.Renamed += OnFolderChanged;
        }

        public event BrowserStatusEventHandler DirectoryLoaded;

        public Dispatcher DispatcherUIThread { get; set; }

        public string CurrentPath
        {
            get { return currentPath; }
            set
            {
                currentPath = value ?? string.Empty;
                UpdateWatcher();
                OnPropertyChanged("CurrentPath");
            }
        }

        public bool IsSystemWatcherEnabled
        {
            get { return isSystemWatcherEnabled; }
            set
            {
                isSystemWatcherEnabled = value;
                UpdateWatcher();
            }
        }

        /// <summary>
        /// The files of the folder that this list shows; none for an empty or missing folder.
        /// </summary>
        protected List<FileInfo> GetFolderFiles(Predicate<FileInfo> shows)
        {
            List<FileInfo> files = new List<FileInfo>();
            if (currentPath.Length > 0 && Directory.Exists(currentPath))
            {
                foreach (string path in Directory.GetFiles(currentPath))
                {
                    FileInfo file = new FileInfo(path);
                    if (shows(file))
                        files.Add(file);
                }
            }
            return files;
        }

        /// <summary>
        /// Runs the change of the items on the UI thread, then raises DirectoryLoaded.
        /// </summary>
        protected void ShowListing(Action fill)
        {
            Action show = delegate
            {
                fill();
                if (DirectoryLoaded != null)
                    DirectoryLoaded(this, currentPath);
            };
            if (DispatcherUIThread != null && !DispatcherUIThread.CheckAccess())
                DispatcherUIThread.BeginInvoke(show);
            else
                show();
        }

        protected abstract void OnFolderFilesChanged();

        private void OnFolderChanged(object sender, FileSystemEventArgs e)
        {
            try
            {
                OnFolderFilesChanged();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void UpdateWatcher()
        {
            try
            {
                bool watch = isSystemWatcherEnabled && currentPath.Length > 0 && Directory.Exists(currentPath);
                watcher.EnableRaisingEvents = false;
                if (watch)
                {
                    watcher.Path = currentPath;
                    watcher.EnableRaisingEvents = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }

    /// <summary>
    /// The image store files (.eif, .isf) of an ImageBrowser's folder. Items is what the image list
    /// shows; ImageTemp keeps the same images for the lookups by image ID. While IsEnableUpdate is
    /// off, a change in the folder is not listed until UpdateImageBrowser is called.
    /// </summary>
    public class ImageBrowserModel : FolderListModel
    {
        private readonly ObservableCollection<IImageItem> items = new ObservableCollection<IImageItem>();

        public ImageBrowserModel()
        {
            IsEnableUpdate = true;
            ImageTemp = new List<IImageItem>();
        }

        public ObservableCollection<IImageItem> Items
        {
            get { return items; }
        }

        public List<IImageItem> ImageTemp { get; private set; }

        public bool IsEnableUpdate { get; set; }

        public void UpdateImageBrowser()
        {
            List<FileInfo> files = GetFolderFiles(file => LibraryHelper.IsImageSupported(file.Extension));
            ShowListing(delegate
            {
                items.Clear();
                ImageTemp = new List<IImageItem>();
                foreach (FileInfo file in files)
                {
                    Add(new ImageItem(file));
                }
            });
        }

        /// <summary>
        /// Adds the image file to the list (as one just written to the folder).
        /// </summary>
        public void AddItem(FileInfo fileInfo)
        {
            ShowListing(delegate { Add(new ImageItem(fileInfo)); });
        }

        protected override void OnFolderFilesChanged()
        {
            if (IsEnableUpdate)
                UpdateImageBrowser();
        }

        private void Add(IImageItem image)
        {
            items.Add(image);
            ImageTemp.Add(image);
        }
    }

    /// <summary>
    /// The clips and stills of standard formats (LibraryHelper.SupportedExts) in an ImageBrowser's
    /// folder.
    /// </summary>
    public class ClipBrowserModel : FolderListModel
    {
        private readonly ObservableCollection<ClipItem> items = new ObservableCollection<ClipItem>();

        public ObservableCollection<ClipItem> Items
        {
            get { return items; }
        }

        public void UpdateClipBrowser()
        {
            List<FileInfo> files = GetFolderFiles(file => LibraryHelper.IsSupportedStandardClipStillFormat(file.Extension));
            ShowListing(delegate
            {
                items.Clear();
                foreach (FileInfo file in files)
                {
                    items.Add(new ClipItem(file));
                }
            });
        }

        protected override void OnFolderFilesChanged()
        {
            UpdateClipBrowser();
        }
    }

    /// <summary>
    /// A clip or still file of a standard format. A number as file name ("0012.mov") is its image
    /// ID, as for ImageItem; any other name gives 0.
    /// </summary>
    public class ClipItem : IClipItem, IBrowserItem
    {
        public ClipItem(FileInfo fileInfo)
        {
            Path = fileInfo.FullName;
            Name = fileInfo.Name;
            Extension = fileInfo.Extension;
            uint imageID;
            uint.TryParse(System.IO.Path.GetFileNameWithoutExtension(fileInfo.Name), out imageID);
            ImageID = imageID;
        }

        public uint ImageID { get; set; }
        public string Name { get; set; }
        public string Path { get; private set; }
        public string Extension { get; set; }

        public string FullName
        {
            get { return Path; }
        }

        /// <summary>
        /// The file's length as minutes:seconds:frames, read through ImageIO ("00:00:01" for a
        /// still); empty for a file ImageIO does not read.
        /// </summary>
        public string Length
        {
            get
            {
                ReadFile();
                return length;
            }
        }

        public bool HasAudio
        {
            get
            {
                ReadFile();
                return hasAudio;
            }
        }

        public float FrameRate
        {
            get
            {
                ReadFile();
                return frameRate;
            }
        }

        private string length;
        private float frameRate;
        private bool hasAudio;

        /// <summary>
        /// Reads the file through ImageIO once, when first asked for.
        /// </summary>
        private void ReadFile()
        {
            if (length == null)
                length = ImageItem.ReadLength(Path, out frameRate, out hasAudio);
        }
    }

    /// <summary>
    /// Lists an ImageBrowser's folder again (ImageBrowser.ChangePath queues it).
    /// </summary>
    public class UpdateImageBrowserMessage : UIUpdateMessage<ImageBrowser>
    {
        public int Index { get; set; }

        public override void UpdateUI()
        {
            TargetControl.UpdateImageBrowser();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ Index.GetHashCode();
        }
    }

    public class ImageBrowserUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateImageBrowserMessage(ImageBrowser browser, int index)
        {
            return new UpdateImageBrowserMessage() { TargetControl = browser, Index = index };
        }
    }
}
