using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.FileOps;
using MMS_Master.Utility;
using UIShared.UIUpdate;
using Path = System.IO.Path;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Status, error and image file name helpers shared by the library's copy, move, load and save
    /// operations.
    /// </summary>
    public partial class ImageStore_Library : PageBase
    {
        private const string EXT_EIF = ".eif";
        private const string EXT_ISF = ".isf";
        private const string EXT_EAF = ".eaf";
        private const string EXT_IAF = ".iaf";
        private const string LOCAL_TEMP_DIR = @"C:\Images\Temp";

        #region Messages

        /// <summary>
        /// Callable from any thread; a worker posts the error box to the UI thread and goes on.
        /// </summary>
        public void ShowErrorMsg(string message)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke((Action)(() => ShowErrorMsg(message)));
                return;
            }

            LogManager.LogError(message);
            ShowDialogBox(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText,
                          message, MessageBoxButton.OK, DialogBoxIcon.Error, 14);
        }

        /// <summary>
        /// Reports one failed image conversion, callable from any thread. The boxes stay open side by
        /// side (dlgBoxes) while the worker goes on; IgnoreAll closes the open ones and shows no more
        /// until the next operation resets conversionErrorDlgResult; Cancel stops the copy.
        /// </summary>
        private void ShowIgnoreAllOkCancelDlg(string message)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke((Action)(() => ShowIgnoreAllOkCancelDlg(message)));
                return;
            }

            LogManager.LogError(message);
            if (conversionErrorDlgResult == MMS_DialogResult.IgnoreAll)
                return;

            var dlg = new MMS_AllOkCancel_Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText, message);
            dlg.MMS_Icon = DialogBoxIcon.Error;
            dlg.Owner = Window.GetWindow(this);
            dlg.Closed += (s, e) =>
            {
                dlgBoxes.Remove(dlg);
                if (dlg.Result == MMS_DialogResult.None)
                    return;
                conversionErrorDlgResult = dlg.Result;
                if (dlg.Result == MMS_DialogResult.IgnoreAll)
                {
                    foreach (var other in dlgBoxes.ToArray())
                        other.Close();
                }
                else if (dlg.Result == MMS_DialogResult.Cancel)
                {
                    isForceAbortAll = true;
                    ImageStoreDelegationModel.Instance.IsCancellingCopy = true;
                }
            };
            dlgBoxes.Add(dlg);
            dlg.Show();
        }

        /// <summary>
        /// The file extension an exported clip is written with. The page offers no other export
        /// format, so clips leave the store as .MOV.
        /// </summary>
        private string GetClipExtFromExportFormatSelection()
        {
            return EMS.Interfaces.MMS_Master.MMSMasterConst.EXT_CLIP_MOV;
        }

        /// <summary>
        /// Reports one step of a copy, delete or folder operation on the status line. Callable from
        /// any thread.
        /// </summary>
        private void FireStatusUpdateEvent(E_Operation operation, E_Status status, string sourcePath, string errorMsg)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new UpdateMessageStatusDelegate(FireStatusUpdateEvent), operation, status, sourcePath, errorMsg);
                return;
            }

            string name = string.IsNullOrEmpty(sourcePath) ? string.Empty : sourcePath.GetDirectoryOrFilename();
            string operationName;
            switch (operation)
            {
                case E_Operation.Delete:
                    operationName = "Delete";
                    break;
                case E_Operation.CreateFolder:
                    operationName = "CreateFolder";
                    break;
                default:
                    operationName = "Copy";
                    break;
            }

            string msg;
            switch (status)
            {
                case E_Status.Progress:
                    if (operation == E_Operation.CreateFolder)
                        msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CreateFolderOperationStarted").InnerText;
                    else
                        msg = string.Format("{0} {1}...", LocalizationMgr.Instance.SelectSingleNode(operation == E_Operation.Delete ? "//MMS_Master/Message/Deleting" : "//MMS_Master/Message/Copying").InnerText, name);
                    break;
                case E_Status.Completed:
                    msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/" + operationName + "OperationCompleted").InnerText;
                    break;
                default:
                    msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/" + operationName + "OperationFailed").InnerText;
                    if (!string.IsNullOrEmpty(name))
                        msg += " " + name;
                    if (!string.IsNullOrEmpty(errorMsg))
                        msg += ": " + errorMsg;
                    LogManager.LogError(msg);
                    break;
            }

            this.SetMessage(msg);
        }

        private string GetPasteFailedMsg(string name, string errorMsg)
        {
            return string.Format("{0} {1}: {2}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/PasteFailed").InnerText, name, errorMsg);
        }

        private void ShowDuplicateFileExistMessage(string name)
        {
            ShowErrorMsg(string.Format("\"{0}\" already exists.", name));
        }

        private void ShowInvalidFolderNameMessage(string name)
        {
            ShowErrorMsg(string.Format("{0}: {1}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ReservedNamesNotAllowed").InnerText, name));
        }

        private void OnEraseMessageBoxStringTick(object sender, EventArgs e)
        {
            try
            {
                EraseWindowMessageTimerClock.Stop();
                MMS_Window_Model.GetInstance().StaticMessage = String.Empty;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Device notifications

        private void OnImageListReady(object sender, EventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateCacheViewSourceRefreshMessage(this, 0);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnJobListProcessPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "JobListProcess")
            {
                UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateJobistProcessMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        private void OnConnectionChanged(object sender, bool isConnected)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateImageStoreConnectedMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        #endregion

        #region Image file names

        /// <summary>
        /// Where a source converts to in the local temp folder: "C:\Images\Temp\0012.eif" for ID 12.
        /// </summary>
        private string GetConvertedPathEif(string sourcePath, uint imageID)
        {
            return Path.Combine(LOCAL_TEMP_DIR, imageID.ToString("0000") + EXT_EIF);
        }

        private string GetConvertedPathIsf(string sourcePath, uint imageID)
        {
            return Path.Combine(LOCAL_TEMP_DIR, imageID.ToString("0000") + EXT_ISF);
        }

        /// <summary>
        /// The file's extension, lower case ("C:\a\0012.EIF" gives ".eif").
        /// </summary>
        private static string DetermineImageFileExt(string path)
        {
            return Path.GetExtension(path).ToLower();
        }

        /// <summary>
        /// True for the image store's own formats, .eif and .isf.
        /// </summary>
        private static bool IsCorrectFileExt(string path)
        {
            string ext = DetermineImageFileExt(path);
            return ext == EXT_EIF || ext == EXT_ISF;
        }

        /// <summary>
        /// The audio companion's extension for an image path or extension: .isf pairs with .iaf,
        /// anything else with .eaf.
        /// </summary>
        public static string GetAssociatedAudioExt(string pathOrExt)
        {
            return DetermineImageFileExt(pathOrExt) == EXT_ISF ? EXT_IAF : EXT_EAF;
        }

        private static string GetAssociatedAudioPath(string imagePath)
        {
            return Path.ChangeExtension(imagePath, GetAssociatedAudioExt(imagePath));
        }

        /// <summary>
        /// The extension under which the image with this ID is stored in the folder: ".isf" when
        /// that file is there, else ".eif". A folder path with a drive or "\\" is on disk, any other
        /// is an image store (FTP) path.
        /// </summary>
        public static string DetermineImageIdExt(string folder, uint imageID)
        {
            string isfName = imageID.ToString("0000") + EXT_ISF;
            bool isfExists;
            if (IsDiskPath(folder))
                isfExists = File.Exists(Path.Combine(folder, isfName));
            else
                isfExists = FTPManager.FtpFileOrFolderExists(string.Format("{0}/{1}", folder.TrimEnd('/'), isfName));

            return isfExists ? EXT_ISF : EXT_EIF;
        }

        private static bool IsDiskPath(string path)
        {
            return path.StartsWith(@"\\") || (path.Length > 1 && path[1] == ':');
        }

        /// <summary>
        /// Removes the image and audio files of the ID (every format) from a disk folder.
        /// </summary>
        public static void DeleteAllImageFilesIfPresentOnDisk(string folder, uint imageID)
        {
            foreach (string ext in new[] { EXT_EIF, EXT_ISF, EXT_EAF, EXT_IAF })
            {
                string path = Path.Combine(folder, imageID.ToString("0000") + ext);
                if (File.Exists(path))
                    FileFolderSystemHelper.DeleteFile(path);
            }
        }

        /// <summary>
        /// Removes the image and audio files of the ID (every format) from an image store folder.
        /// </summary>
        private void DeleteAllImageFilesIfPresentOnFtp(string folder, uint imageID)
        {
            foreach (string ext in new[] { EXT_EIF, EXT_ISF, EXT_EAF, EXT_IAF })
            {
                string path = string.Format("{0}/{1}{2}", folder.TrimEnd('/'), imageID.ToString("0000"), ext);
                if (FTPManager.FtpFileOrFolderExists(path))
                    FTPManager.FtpDeleteFile(path);
            }
        }

        /// <summary>
        /// Downloads one image store file into a disk folder under a new name; false when the
        /// download fails (the error is logged).
        /// </summary>
        private bool CopyFromISFTPtoDisk(string ftpFile, string destFolder, string newFileName)
        {
            FileOpError result = FTPManager.FtpCopyFileToHD(ftpFile, destFolder, newFileName);
            if (result != FileOpError.Success)
            {
                LogManager.LogError(string.Format("CopyFromISFTPtoDisk(): {0} to {1}\\{2} failed: {3}", ftpFile, destFolder, newFileName, result));
                return false;
            }
            return true;
        }

        #endregion

        #region Clip store names

        /// <summary>
        /// The clip store's "bin/clip" name of a clip the browser lists as "volume/bin/clip".
        /// </summary>
        private static string GetImageURIFromClipSelectedName(string selectedName)
        {
            return LibraryHelper.GetClipURIFromClipStoreName(selectedName);
        }

        /// <summary>
        /// A selected bin is named as it is.
        /// </summary>
        private static string GetClipNameFromClipSelectedName(string selectedName)
        {
            return selectedName;
        }

        /// <summary>
        /// The clip name a disk file gets in the clip store: its file name cut at the first dot, so
        /// "D:\Media\shot.v2.mov" gives "shot" (as the direct import names it).
        /// </summary>
        private static string GetClipNameOnlyFromClipPath(string path)
        {
            return Path.GetFileName(path).Split('.')[0];
        }

        private void EnqueueSaveItemClear()
        {
            lock (enqueueSaveItem)
            {
                enqueueSaveItem.Clear();
            }
        }

        #endregion
    }
}
