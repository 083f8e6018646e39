/*
 * Runs the transfers behind a library save. An IMAGE_DL completion for an image with a pending
 * save entry queues its ID, and one background thread drains that queue, moving each image and its
 * optional audio from the FTP store to disk. Three fields are shared between the event handlers
 * and that thread: enqueueSaveItem, queue and isDownloading. Completions, cancellations and
 * failures all remove entries from enqueueSaveItem, and the save is reported finished once that
 * list is empty. Helpers at the end prepare the USB staging folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages.FileOps;
using MMS_Master.Utility;
using SharedEnums;
using Path = System.IO.Path;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Job list events of the library. A save queues one IMAGE_DL job per image (the store writes
    /// the image into its FTP temp folder) and one FtpDetail saying where it goes on disk; each
    /// completed job's files are then moved from the store to that folder.
    /// </summary>
    public partial class ImageStore_Library : PageBase
    {
        /// <summary>
        /// The image staging folder is emptied before use. The clip folder is passed to the clip
        /// and clip-bin setup helpers.
        /// </summary>
        private const string USB_TEMP_IMAGES = @"C:\Images\Temp\USBTemp2";
        private const string USB_TEMP_CLIPS = @"C:\Images\Temp\USBTemp3";

        private void OnJobListReady()
        {
            // Posts ShowJobListProgress to the page's dispatcher without waiting for it to run.
            Dispatcher.BeginInvoke((Action)ShowJobListProgress);
        }

        private void OnJobCompleted(CplClient.JobItem jobItem)
        {
            // Jobs of other activities, and images with no pending save entry, are ignored.
            if (jobItem.Activity != (uint)eJobActivity.IMAGE_DL)
                return;

            lock (enqueueSaveItem)
            {
                if (!enqueueSaveItem.Any(a => a.ImageID == jobItem.ImageID))
                    return;
            }

            lock (queue)
            {
                queue.Enqueue(jobItem.ImageID);
                // isDownloading is read and set under the queue lock, so at most one
                // DownloadSavedImages thread runs at a time. Later completions only enqueue their
                // ID, and the running thread picks them up.
                if (isDownloading)
                    return;
                isDownloading = true;
            }

            new Thread(DownloadSavedImages).Start();
        }

        private void OnJobCancelled(CplClient.JobItem jobItem)
        {
            lock (enqueueSaveItem)
            {
                // Removes every entry for the image, then checks whether this was the last pending
                // save.
                enqueueSaveItem.RemoveAll(a => a.ImageID == jobItem.ImageID);
            }
            EndSaveIfDone();
        }

        /// <summary>
        /// Moves each completed image (and its audio) from the store's temp folder to its disk
        /// folder, through the USB temp folder for removable drives, until the queue is empty.
        /// </summary>
        private void DownloadSavedImages()
        {
            while (true)
            {
                uint imageID;
                lock (queue)
                {
                    if (queue.Count == 0)
                    {
                        // The flag is cleared under the same lock that found the queue empty. A
                        // completion that arrives after this point therefore starts a new thread
                        // instead of being left in the queue.
                        isDownloading = false;
                        break;
                    }
                    imageID = queue.Dequeue();
                }

                FtpDetail detail;
                lock (enqueueSaveItem)
                {
                    detail = enqueueSaveItem.FirstOrDefault(a => a.ImageID == imageID);
                }
                // The image was cancelled after its ID was queued, so there is nothing left to
                // move.
                if (detail == null)
                    continue;

                try
                {
                    FireStatusUpdateEvent(E_Operation.Copy, E_Status.Progress, detail.ImageDestinationFull, "");
                    detail.DownloadFail = !MoveSavedFile(detail.ImageSourceFull, detail.ImageDestinationFull, detail);
                    // Audio is moved only if the image move succeeded. DownloadFail records the
                    // result on the entry.
                    if (!detail.DownloadFail && detail.HasAudio)
                        detail.DownloadFail = !MoveSavedFile(detail.AudioSourceFull, detail.AudioDestinationFull, detail);

                    if (detail.DownloadFail)
                        FireStatusUpdateEvent(E_Operation.Copy, E_Status.Failed, detail.ImageDestinationFull, "");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    FireStatusUpdateEvent(E_Operation.Copy, E_Status.Failed, detail.ImageDestinationFull, ex.Message);
                }

                lock (enqueueSaveItem)
                {
                    // The entry is removed whether the move succeeded, failed or threw, so the
                    // pending list always shrinks and the save can finish.
                    enqueueSaveItem.Remove(detail);
                }
            }

            EndSaveIfDone();
        }

        private bool MoveSavedFile(string ftpFile, string destFile, FtpDetail detail)
        {
            // Any FTP result other than Success fails the move, and no staging copy is made.
            if (FTPManager.FtpMoveFileToHD(ftpFile, Path.GetDirectoryName(destFile), Path.GetFileName(destFile)) != FileOpError.Success)
                return false;

            // The file first landed in the staging folder. It is copied to OrigDestination under
            // the same name, then the staged copy is deleted.
            if (detail.IsDestinationTempPath)
            {
                string finalFile = Path.Combine(detail.OrigDestination, Path.GetFileName(destFile));
                cacheManager.CopyFile(destFile, finalFile);
                FileFolderSystemHelper.DeleteFile(destFile);
            }
            return true;
        }

        /// <summary>
        /// With every queued save done, the operation ends and the browsers show the new files.
        /// </summary>
        private void EndSaveIfDone()
        {
            lock (enqueueSaveItem)
            {
                // While any save is still pending, nothing is reported yet.
                if (enqueueSaveItem.Count > 0)
                    return;
            }

            // UI state is changed on the dispatcher because this method is also called from the
            // download thread.
            Dispatcher.BeginInvoke((Action)(() =>
            {
                ViewModel.IsImageOpExecuting = false;
                FireStatusUpdateEvent(E_Operation.Copy, E_Status.Completed, "", "");
                ImageBrowserRefresh(string.Empty);
            }));
        }

        #region Temp folders

        /// <summary>
        /// Empties (or creates) the folder files from removable drives are staged in.
        /// </summary>
        private void ShowMsgAndInitUSBTemp()
        {
            this.SetMessage("Preparing " + USB_TEMP_IMAGES + "...");
            // An existing folder is cleaned; a missing one is created along with its parents.
            if (Directory.Exists(USB_TEMP_IMAGES))
                FileFolderSystemHelper.CleanupDirectory(USB_TEMP_IMAGES);
            else
                FileFolderSystemHelper.CreateFolderRecursively(USB_TEMP_IMAGES);
        }

        private void ShowMsgAndInitUSBTempForClip(string clipName)
        {
            this.SetMessage("Preparing " + USB_TEMP_CLIPS + "...");
            InitUSBTempForClip(USB_TEMP_CLIPS, clipName);
        }

        private void ShowMsgAndInitUSBTempForClipBin(string binName)
        {
            this.SetMessage("Preparing " + USB_TEMP_CLIPS + "...");
            InitUSBTempForClipBin(USB_TEMP_CLIPS, binName);
        }

        private void ShowMsgAndCopyImageFile(string sourcePath, string destPath)
        {
            // The status text shows the localized "Copying" word and the file name only.
            this.SetMessage(string.Format("{0} {1}...", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText, Path.GetFileName(sourcePath)));
            cacheManager.CopyFile(sourcePath, destPath);
        }

        #endregion
    }
}
