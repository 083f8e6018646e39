using System.Collections.Generic;
using System.Linq;
using MMS_Master.Pages.FileOps;
using UIShared.ViewModel;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The folders and images of one image store FTP folder.
    /// </summary>
    public class ImageStoreBrowserViewModel : ModelBase
    {
        private readonly FTPManager ftpManager = new FTPManager();
        private string currentPath = string.Empty;

        public ImageStoreBrowserViewModel()
        {
            Folders = new List<string>();
            Images = new List<IImageStoreBrowserItem>();
        }

        /// <summary>
        /// The current suite's root folder on the image store.
        /// </summary>
        public string ImageStoreFTPRootPath
        {
            get { return ftpManager.ImageStoreFTPRootPath; }
        }

        public string CurrentPath
        {
            get { return currentPath; }
            set
            {
                if (currentPath != value)
                {
                    currentPath = value;
                    OnPropertyChanged("CurrentPath");
                }
            }
        }

        /// <summary>
        /// Full store paths of the sub-folders.
        /// </summary>
        public List<string> Folders { get; private set; }

        public List<IImageStoreBrowserItem> Images { get; private set; }

        /// <summary>
        /// Re-reads the current folder (the suite root when no path is set).
        /// </summary>
        public void Load()
        {
            string path = string.IsNullOrEmpty(CurrentPath) ? ImageStoreFTPRootPath : CurrentPath;

            FTPManager.FtpFileInfo[] entries = ftpManager.FtpGetListDirectoryDetails(path + "/") ?? new FTPManager.FtpFileInfo[0];
            Folders = entries.Where(a => a.IsDirectory).Select(a => a.BasePath).ToList();
            Images = ftpManager.GetFTPImages(path + "/").Cast<IImageStoreBrowserItem>().OrderBy(a => a.ImageID).ToList();

            OnPropertyChanged("Folders");
            OnPropertyChanged("Images");
        }
    }
}
