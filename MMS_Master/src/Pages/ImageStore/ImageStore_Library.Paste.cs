using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Utility;
using Path = System.IO.Path;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Helpers of the paste between disk and clip store: space checks, the overwrite question and
    /// the copies through the USB temp folder.
    /// </summary>
    public partial class ImageStore_Library : PageBase
    {
        delegate List<string> GetFilesToBeCopyCallBack(IList<string> selectedPaths, string targetDir);

        #region Free space

        /// <summary>
        /// The files (folders with all they hold) must fit on the target drive with 1000 bytes to
        /// spare; otherwise the operator is told and false is returned. Callable from any thread.
        /// </summary>
        private bool IsFreeSpaceAvailableInHDForPaste(IList<string> paths, string targetDir)
        {
            long needed = 0;
            foreach (string path in paths)
            {
                if (Directory.Exists(path))
                    needed += new DirectoryInfo(path).GetFiles("*", SearchOption.AllDirectories).Sum(a => a.Length);
                else if (File.Exists(path))
                    needed += new FileInfo(path).Length;
            }
            return CheckFreeSpaceInHD(needed, targetDir);
        }

        /// <summary>
        /// The same check for clips (and bins with all their clips) read from the clip store.
        /// </summary>
        private bool IsFreeSpaceAvailableInHDForClipFromSummit(IList<string> selectedNames, string targetDirPath)
        {
            long needed = 0;
            foreach (string name in selectedNames)
            {
                IEnumerable<string> clips = Devices.ClipStore.Instance.IsBinExist(name) ? Devices.ClipStore.Instance.GetAllClips(name) : new List<string> { name };
                foreach (string clip in clips)
                    needed += Devices.ClipStore.Instance.GetClipSize(clip);
            }
            return CheckFreeSpaceInHD(needed, targetDirPath);
        }

        private bool InvokeIsFreeSpaceAvailableInHDForClipFromSummit(IList<string> selectedNames, string targetDirPath)
        {
            if (!Dispatcher.CheckAccess())
                return (bool)Dispatcher.Invoke(DispatcherPriority.Send, new IsFreeSpaceAvailableInHDForClipFromSummitCallBack(IsFreeSpaceAvailableInHDForClipFromSummit), selectedNames, targetDirPath);
            return IsFreeSpaceAvailableInHDForClipFromSummit(selectedNames, targetDirPath);
        }

        private bool CheckFreeSpaceInHD(long needed, string targetDir)
        {
            if (needed + 1000 <= FTPManager.HDGetAvailableFreeSpace(targetDir))
                return true;

            Dispatcher.Invoke((Action)(() =>
                ShowDialogBox(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText,
                              LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInRemoteStorageToProceed").InnerText,
                              MessageBoxButton.OK, DialogBoxIcon.Info)));
            return false;
        }

        #endregion

        #region Overwrite question

        /// <summary>
        /// The selected disk items to copy into the folder. An item whose name is already there is
        /// copied only if the operator agrees (Yes to all / No to all answer the rest).
        /// </summary>
        private List<string> GetFilesToBeCopyToHD(IList<string> selectedPaths, string targetDir)
        {
            return FilterExisting(selectedPaths, path =>
            {
                string target = Path.Combine(targetDir, GetLastName(path));
                return File.Exists(target) || Directory.Exists(target);
            });
        }

        /// <summary>
        /// The disk files to import into the clip store bin: folders give all their files. A file
        /// whose clip is already in the bin is imported (replacing it) only if the operator agrees.
        /// </summary>
        private List<string> GetFilesToBeCopyToSummit(IList<string> selectedPaths, string targetBin)
        {
            List<string> files = new List<string>();
            foreach (string path in selectedPaths)
            {
                if (Directory.Exists(path))
                    files.AddRange(Directory.GetFiles(path));
                else
                    files.Add(path);
            }
            return FilterExisting(files, path => Devices.ClipStore.Instance.IsClipExist(targetBin + "/" + GetClipNameOnlyFromClipPath(path)));
        }

        private List<string> InvokeGetFilesToBeCopy(string targetBin, IList<string> selectedPaths)
        {
            if (!Dispatcher.CheckAccess())
                return (List<string>)Dispatcher.Invoke(DispatcherPriority.Send, new GetFilesToBeCopyCallBack(GetFilesToBeCopyToSummit), selectedPaths, targetBin);
            return GetFilesToBeCopyToSummit(selectedPaths, targetBin);
        }

        /// <summary>
        /// The clips to copy into the clip store bin: bins give all their clips. A clip already in
        /// the bin is copied only if the operator agrees.
        /// </summary>
        private List<string> GetClipToBeCopyToSummit(IList<string> selectedPaths, string targetBin)
        {
            List<string> clips = new List<string>();
            foreach (string name in selectedPaths)
            {
                if (Devices.ClipStore.Instance.IsBinExist(name))
                    clips.AddRange(Devices.ClipStore.Instance.GetAllClips(name));
                else
                    clips.Add(name);
            }
            return FilterExisting(clips, clip => Devices.ClipStore.Instance.IsClipExist(targetBin + "/" + GetLastName(clip)));
        }

        private List<string> InvokeGetClipToBeCopyToSummit(IList<string> selectedPaths, string targetBin)
        {
            if (!Dispatcher.CheckAccess())
                return (List<string>)Dispatcher.Invoke(DispatcherPriority.Send, new GetFilesToBeCopyCallBack(GetClipToBeCopyToSummit), selectedPaths, targetBin);
            return GetClipToBeCopyToSummit(selectedPaths, targetBin);
        }

        private List<string> FilterExisting(IEnumerable<string> paths, Func<string, bool> exists)
        {
            List<string> result = new List<string>();
            MMS_DialogResult toAll = MMS_DialogResult.None;

            foreach (string path in paths)
            {
                if (!exists(path))
                {
                    result.Add(path);
                    continue;
                }

                MMS_DialogResult answer = toAll;
                if (answer == MMS_DialogResult.None)
                {
                    MMS_ToAll_Dialog_Box dialog = new MMS_ToAll_Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText,
                        string.Format("{0}: {1}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/FileNameOverwrite").InnerText, GetLastName(path)));
                    dialog.Owner = Application.Current.MainWindow;
                    dialog.MMS_Icon = DialogBoxIcon.Confirmation;
                    dialog.ShowDialog();
                    answer = dialog.Result;
                    if (answer == MMS_DialogResult.YesToAll || answer == MMS_DialogResult.NoToAll)
                        toAll = answer;
                }

                if (answer == MMS_DialogResult.Yes || answer == MMS_DialogResult.YesToAll)
                    result.Add(path);
            }
            return result;
        }

        private static string GetLastName(string path)
        {
            return path.TrimEnd('\\', '/').Split('\\', '/').Last();
        }

        #endregion

        #region Copies through the temp folder

        /// <summary>
        /// An export staged in the temp folder is copied to its real folder and the staged file
        /// removed.
        /// </summary>
        private void FileCopy_Temp_ToDisk(string tempClipPath, string targetDir)
        {
            try
            {
                string target = Path.Combine(targetDir, Path.GetFileName(tempClipPath));
                cacheManager.CopyFile(tempClipPath, target);
                FileFolderSystemHelper.DeleteFile(tempClipPath);
                this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Transfer").InnerText + " " +
                                      Path.GetFileName(tempClipPath) + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/completed").InnerText);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                this.SetStaticMessage(GetPasteFailedMsg(Path.GetFileName(tempClipPath), ex.Message));
            }
            finally
            {
                ViewModel.IsPasteTransferring = false;
            }
        }

        /// <summary>
        /// Disk files the clip store cannot read where they are (removable, network or drive-root
        /// sources) are copied to the temp folder first and imported from its share; the staged
        /// copies are removed by the transfer status timer once each import ends.
        /// </summary>
        private void FileCopy_DiskSources_ToTemp_ToSummit(IList<string> selectedPaths, string tempDir, string targetBin)
        {
            FileFolderSystemHelper.CreateFolderRecursively(tempDir);
            string shareUNC = LibraryHelper.GetShareUNC(tempDir);

            foreach (string path in InvokeGetFilesToBeCopy(targetBin, selectedPaths))
            {
                string fileName = Path.GetFileName(path);
                try
                {
                    ShowMsgAndCopyImageFile(path, Path.Combine(tempDir, fileName));

                    int copyPercentage;
                    string clip = @"V:/" + targetBin + "/" + GetClipNameOnlyFromClipPath(path);
                    Devices.ClipStore.Instance.ImportClip(summitIP, clip, shareUNC + "\\" + fileName, out copyPercentage);
                    AddItemToUpdateStatusQueue(true, fileName, copyPercentage, true, Path.GetDirectoryName(path));
                }
                catch (Exception e)
                {
                    LogManager.LogException("FileCopy_DiskSources_ToTemp_ToSummit", e);
                    this.SetStaticMessage(GetPasteFailedMsg(fileName, e.Message));
                    ViewModel.IsPasteTransferring = false;
                }
            }
        }

        #endregion

        #region Confirmations

        /// <summary>
        /// After a clip could not be deleted because other clips share its media, the media is
        /// consolidated (progress on the status line) and the delete tried once more.
        /// </summary>
        private void ConsolidateMedia(string clipURI)
        {
            int requestID = Devices.ClipStore.Instance.StartMediaConsolidation(clipURI);
            int progressValue = 0;
            int progressMax = 0;

            while (progressValue < 100)
            {
                if (!Devices.ClipStore.Instance.GetAsyncOperationStatus(requestID, out progressValue, out progressMax))
                    break;

                this.SetMessage(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ProgressOfConsolidation").InnerText, clipURI, progressValue));
                System.Threading.Thread.Sleep(100);
            }

            DeleteClipFromSummit(clipURI, false);
        }

        /// <summary>
        /// Asks whether the selected image sequence is made into one clip.
        /// </summary>
        private bool ConfirmSequenceToClip()
        {
            return ShowDialogBox(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText,
                                 "Create one clip from the image sequence?", MessageBoxButton.YesNo, DialogBoxIcon.Confirmation);
        }

        /// <summary>
        /// Asks whether a file the image store cannot load as it is gets converted first; Yes to
        /// all / No to all answer for the rest of the run.
        /// </summary>
        private MMS_DialogResult ConfirmConvertImage(string sourcePath)
        {
            MMS_ToAll_Dialog_Box dialog = new MMS_ToAll_Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText,
                string.Format("{0} {1}?", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Converting").InnerText, Path.GetFileName(sourcePath)));
            dialog.Owner = Application.Current.MainWindow;
            dialog.MMS_Icon = DialogBoxIcon.Confirmation;
            dialog.ShowDialog();
            return dialog.Result;
        }

        #endregion
    }
}
