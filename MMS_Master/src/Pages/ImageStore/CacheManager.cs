using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Devices;
using Devices.ImageStore;
using Path = System.IO.Path;
using LogNut;
using MMS_Master.Pages.DevicePages;
using MMS_Master.Pages.FileOps;
using SharedEnums;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// The image metadata file written next to a backup (MMSTest.xml): one entry per cached image.
    /// </summary>
    public class ImageStoreList
    {
        public List<ImageListItem> CacheList { get; set; } = new List<ImageListItem>();
    }

    /// <summary>
    /// Moves images between the image store (its FTP folders), the frame's image cache and disk.
    /// Transfers the store performs itself are queued as jobs on the frame's job list; their
    /// progress comes back through the job list events.
    /// </summary>
    public class CacheManager
    {
        /// <summary>
        /// Image IDs the store accepts (the register range 1 to 8999).
        /// </summary>
        public const uint MIN_IMAGE_ID = 1;
        public const uint MAX_IMAGE_ID = 8999;

        public delegate void FileOpsErrorHandler(string fileName, FileOpError status);
        public delegate void UpdateStatusHandler(string message);

        public event FileOpsErrorHandler FileOpsErrorEvent;
        public event UpdateStatusHandler UpdateStatus;

        private readonly FTPManager ftpManager = new FTPManager();

        #region Display text

        public static string GetYNFromBoolean(bool value)
        {
            return value ? "Y" : "N";
        }

        /// <summary>
        /// "S" for a still, "MA" for a clip with audio, "M" for a clip without.
        /// </summary>
        public static string GetImageType(int clipLength, eRefType lineRate, eImageComponents components)
        {
            if (SystemResources.Frame.ImageStore.IsSingleFrame(clipLength, lineRate))
                return "S";

            switch (components)
            {
                case eImageComponents.kAudioVideo:
                case eImageComponents.kAllStreams:
                case eImageComponents.kAudioOnly:
                case eImageComponents.KFill_AudioAlpha:
                case eImageComponents.KFill_AudioFillKey:
                case eImageComponents.VideoAndAudioKey:
                case eImageComponents.VideoAudioMatteKey:
                    return "MA";
                default:
                    return "M";
            }
        }

        /// <summary>
        /// The clip length as timecode in the system's frame rate. Progressive 1080A, 720 and 525
        /// count one unit per frame; the other rates count fields.
        /// </summary>
        public static string GetDurationDisplayFromInt(int clipLength, eRefType lineRate)
        {
            uint fields = (uint)Math.Max(0, clipLength);
            if (lineRate == eRefType.REF_HD1080_A || lineRate == eRefType.REF_HD720 || lineRate == eRefType.REF_NTSC525)
                fields *= 2;

            int type = Convert.ToInt32(PageHelper.GetVideoFrameRate());
            return TimeCodeConverter.GetTimeCodeString(fields, type, "", false);
        }

        public static string GetImageLineRateText(eRefType lineRate)
        {
            switch (lineRate)
            {
                case eRefType.REF_525: return "525";
                case eRefType.REF_625: return "625";
                case eRefType.REF_720: return "720p";
                case eRefType.REF_1080i: return "1080i";
                case eRefType.REF_1080p: return "1080p";
                case eRefType.REF_1080sf: return "1080sf";
                case eRefType.REF_2160p: return "2160p";
                default: return lineRate.ToString();
            }
        }

        #endregion

        #region Cache

        public int getCacheCount()
        {
            return SystemResources.Frame.ImageStore.ImageList.ItemList.Count();
        }

        public bool isWithinMaxRange(uint imageID)
        {
            return imageID >= MIN_IMAGE_ID && imageID <= MAX_IMAGE_ID;
        }

        public List<ImageListItem> SortCacheList(IEnumerable<ImageListItem> items)
        {
            return items.OrderBy(a => a.ImageID).ToList();
        }

        public ImageListItem GetCacheWithAttributes(ImageListItem item)
        {
            return item;
        }

        public ImageListItem[] GetImageMetaDataFromXML(string xmlFile)
        {
            return ObjectXMLSerializer<ImageStoreList>.Load(xmlFile).CacheList.ToArray();
        }

        /// <summary>
        /// Deletes every cached image and waits, up to the timeout in milliseconds, until the
        /// cache reports empty.
        /// </summary>
        public bool ClearCacheAndWait(int timeout)
        {
            foreach (ImageListItem item in SystemResources.Frame.ImageStore.ImageList.ItemList.ToList())
                SystemResources.Frame.ImageStore.DeleteCacheItemByID(item.ImageID);

            int start = Environment.TickCount;
            while (getCacheCount() > 0)
            {
                if (Environment.TickCount - start > timeout)
                    return false;
                Thread.Sleep(200);
            }
            return true;
        }

        #endregion

        #region Jobs

        private static ListJob JobList
        {
            get { return SystemResources.Frame.ListCollection.JobList as ListJob; }
        }

        /// <summary>
        /// Queues one store job. The path is the store folder the job works in; copy and move jobs
        /// name their source folder in the description.
        /// </summary>
        public void LoadSaveImageStore(string path, uint fromImageID, uint toImageID, ushort clipLength, eElements elements, string description,
                                       eRefType lineRate, eVideoFrameRate frameRate, eJobActivity activity, eJobListState state)
        {
            JobList.AddItem(toImageID, (uint)activity, path, string.Empty, string.Empty, clipLength, elements, description,
                            lineRate, frameRate, 0, fromImageID, (uint)state);
        }

        public void CopyImageStoreImagesToImagesStore(string destPath, uint fromImageID, uint toImageID, ushort clipLength, eElements elements, string sourcePath,
                                                      eRefType lineRate, eVideoFrameRate frameRate, eJobActivity activity, eJobListState state)
        {
            LoadSaveImageStore(destPath, fromImageID, toImageID, clipLength, elements, sourcePath, lineRate, frameRate, activity, state);
        }

        public void MoveImageStoreImagesToImagesStore(string destPath, uint fromImageID, uint toImageID, ushort clipLength, eElements elements, string sourcePath,
                                                      eRefType lineRate, eVideoFrameRate frameRate, eJobActivity activity, eJobListState state)
        {
            LoadSaveImageStore(destPath, fromImageID, toImageID, clipLength, elements, sourcePath, lineRate, frameRate, activity, state);
        }

        public void DeleteImagesStoreItem(string path, uint fromImageID, uint toImageID, ushort clipLength, eElements elements, string description,
                                          eRefType lineRate, eVideoFrameRate frameRate, eJobActivity activity, eJobListState state)
        {
            LoadSaveImageStore(path, fromImageID, toImageID, clipLength, elements, description, lineRate, frameRate, activity, state);
        }

        /// <summary>
        /// Queues loading one image from a store folder into the cache under the same ID.
        /// </summary>
        public void LoadFTPImage(string path, uint imageID, ushort clipLength, eElements elements, string description, eRefType lineRate, eVideoFrameRate frameRate)
        {
            LoadSaveImageStore(path, imageID, imageID, clipLength, elements, description, lineRate, frameRate, eJobActivity.kLoadFile, eJobListState.QUEUED);
        }

        /// <summary>
        /// Queues a load for every image in the store folder whose ID is in range; returns how many.
        /// </summary>
        public int LoadAllFromISToCache(string sourcePath)
        {
            int count = 0;
            foreach (var image in ftpManager.GetFTPImages(sourcePath + "/"))
            {
                if (!isWithinMaxRange(image.ImageID))
                    continue;

                LoadFTPImage(sourcePath, image.ImageID, 0, eElements.Both, string.Empty, eRefType.Disk, eVideoFrameRate.F30);
                count++;
            }
            OnUpdateStatus(string.Format("{0} images queued from {1}", count, sourcePath));
            return count;
        }

        /// <summary>
        /// Queues a save of every cached image into the store folder; returns how many.
        /// </summary>
        public int SaveAllFromCacheToIS(string destinationPath, string backupPath)
        {
            int count = 0;
            foreach (ImageListItem item in SortCacheList(SystemResources.Frame.ImageStore.ImageList.ItemList))
            {
                LoadSaveImageStore(destinationPath, item.ImageID, item.ImageID, (ushort)item.ClipLength, eElements.Both, item.ImageName,
                                   item.ImageLineRate, item.ImageFrameRate, eJobActivity.kSaveFile, eJobListState.QUEUED);
                count++;
            }
            OnUpdateStatus(string.Format("{0} images queued for {1}", count, backupPath));
            return count;
        }

        /// <summary>
        /// Queues loads of the reserved (modified) images from the folder before the full load.
        /// </summary>
        public void PreLoadAllModifyReservedImage(string sourcePath)
        {
            foreach (ImageListItem item in SystemResources.Frame.ImageStore.ReserveList.ItemList.ToList())
            {
                LoadFTPImage(sourcePath, item.ImageID, (ushort)item.ClipLength, eElements.Both, item.ImageName, item.ImageLineRate, item.ImageFrameRate);
            }
        }

        public void LoadAll(string sourcePath)
        {
            LoadAllFromISToCache(sourcePath);
        }

        public void RemoveFromJobList(uint imageID)
        {
            JobList.RemoveItem(imageID);
        }

        /// <summary>
        /// Removes every queued job of the running save or load.
        /// </summary>
        public void CancelSave(string path)
        {
            JobList.ClearItems();
        }

        public void CancelLoad()
        {
            JobList.ClearItems();
        }

        public void CancelSaveAll(string path)
        {
            JobList.ClearItems();
            OnUpdateStatus("Cancelled: " + path);
        }

        #endregion

        #region Files

        /// <summary>
        /// The staging folder (under the suite root) of disk transfers.
        /// </summary>
        public string GetFTPTempDir
        {
            get { return ftpManager.FTPTempDir; }
        }

        public void CopyFile(string sourcePath, string destPath)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(destPath));
                File.Copy(sourcePath, destPath, true);
            }
            catch (FileNotFoundException)
            {
                OnFileOpsError(sourcePath, FileOpError.FileNotFound);
                throw;
            }
        }

        public bool IsFTPEmpty(string ftpFolder)
        {
            return ftpManager.FtpGetNumberOfItemsInFolder(ftpFolder) == 0;
        }

        /// <summary>
        /// Deletes everything inside the store folder and keeps the folder.
        /// </summary>
        public void FTPClearFolder(string ftpFolder)
        {
            foreach (FTPManager.FtpFileInfo info in ftpManager.FtpGetListDirectoryDetails(ftpFolder + "/"))
            {
                if (info.IsDirectory)
                    ftpManager.FtpDeleteFolderRecursively(info.BasePath);
                else
                    ftpManager.FtpDeleteFile(info.BasePath);
            }
        }

        public bool FTPCreateFolderRecursively(string ftpFolder)
        {
            ftpManager.FtpCreateDirectories(ftpFolder);
            return ftpManager.FtpFileOrFolderExists(ftpFolder.TrimEnd('/'));
        }

        public FileOpError FTPToHDCopyFile(string ftpFile, string destFolder)
        {
            FileOpError result = ftpManager.FtpCopyFileToHD(ftpFile, destFolder);
            if (result != FileOpError.Success)
                OnFileOpsError(ftpFile, result);
            return result;
        }

        /// <summary>
        /// Moves a store file to a disk folder (optionally under a new name); false on failure,
        /// which is also reported through FileOpsErrorEvent.
        /// </summary>
        public bool MoveFromISFTPtoDisk(string ftpFile, string destFolder, string newFileName, bool turnOnWinMsg)
        {
            FileOpError result = ftpManager.FtpMoveFileToHD(ftpFile, destFolder, newFileName);
            if (result != FileOpError.Success)
            {
                OnFileOpsError(ftpFile, result);
                return false;
            }
            return true;
        }

        #endregion

        private void OnFileOpsError(string fileName, FileOpError status)
        {
            LogManager.LogError(string.Format("CacheManager: {0} {1}", fileName, status));
            FileOpsErrorEvent?.Invoke(fileName, status);
        }

        private void OnUpdateStatus(string message)
        {
            UpdateStatus?.Invoke(message);
        }
    }
}
