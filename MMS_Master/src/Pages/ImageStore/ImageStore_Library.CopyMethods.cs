/*
 * Copies and loads images between the page's two browsers on worker threads.
 * CopyImageStoreImagesToFolder pulls files from the left browser's FTP folder into a local folder.
 * CopyImageStoreImagesToImagesStore queues copy jobs through cacheManager between FTP folders.
 * LoadImages loads the left browser's files into the right browser or a shared directory, and can
 * first combine one-second items into a clip. The three copy and load methods each expand the
 * requested range into from/to ID pairs with GetProcessIDPair, return early while
 * ImageStoreDelegationModel reports a copy being cancelled, and keep ViewModel.IsImageOpExecuting
 * set while their worker runs. Workers ask the user questions through the dispatcher and a pair of
 * wait handles, and the store copy and the load both lock the page instance, so they never run at
 * the same time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using CsLib;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.FileOps;
using MMS_Master.Utility;

namespace MMS_Master.Pages.ImageStore
{
    public partial class ImageStore_Library : PageBase
    {
        /// <summary>
        /// Copies each requested image, and its audio file where one applies, from the left
        /// browser's FTP folder into the right browser's folder on disk. Each file is renamed from
        /// its FromID to its ToID. The work runs on a thread kept in
        /// CopyImageStoreImagesToFolderThread.
        /// </summary>
        private void CopyImageStoreImagesToFolder(RangeIDPair imageRange)
        {
            // Shared with the worker lambda. It is set when a cancel or a failed copy ends the
            // loop early, and it picks which final message is shown.
            bool terminated = false;
            // First abort cancel copy process
            if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                return;

            // Process which image is displayed (highlighted in UI)
            var imageList = GetProcessIDPair(imageRange);
            // Both paths are read before the thread starts, so the worker uses these values even
            // if the user browses elsewhere during the copy.
            var sourcePath = this.ImageStoreBrowserLeft.CurrentPath;
            var destPath = this.ViewModel.RightBrowser.CurrentPath;

            // An empty source or destination is only logged and nothing is copied.
            if (String.IsNullOrEmpty(sourcePath) || String.IsNullOrEmpty(destPath))
            {
                LogManager.LogError("CopyImageStoreImagesToFolder(): Source or Destination Path is null or empty.");
                return;
            }
            // now what if destination is removed from here while copying
            if (!FileFolderSystemHelper.IsDirectoryExist(destPath))
            {
                // The destination folder is checked once, here, before the thread starts. If it is
                // removed during the copy, the per-file copy fails later instead.
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/DestinationPathNoLongerPresent").InnerText + ": " + destPath);
                return;
            }

            // The thread is stored in a field rather than a local variable, so other code on the
            // page can reach the running copy.
            CopyImageStoreImagesToFolderThread = new Thread(() =>
                {
                    // Runs with CopyImageStoreImagesToFolderLock held, so two folder copies run
                    // one after the other. This is not the lock used by the store copy or the
                    // load.
                    lock (CopyImageStoreImagesToFolderLock)
                    {
                        try
                        {
                            // Prepares the local temp folder before the busy flag is raised, so a
                            // failure here goes straight to the catch.
                            PrepLocalTempImageFolder();
                            ViewModel.IsImageOpExecuting = true;
                            this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationStarted").InnerText);
                            // Lists the source folder once, with a trailing slash added. Every
                            // pair is then matched against this snapshot rather than by querying
                            // FTP per image.
                            var ftpImagesRoot = FTPManager.GetFTPImages(sourcePath + "/");
                            foreach (var requestedImage in imageList)
                            {
                                // Cancellation is checked before each image, so an image already
                                // started is always finished first.
                                if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                                {
                                    terminated = true;
                                    break;
                                }

                                // Pairs whose FromID is not in the listing are skipped silently
                                // and do not set terminated.
                                var imagestoreItem = ftpImagesRoot.Find(x => (x.ImageID == requestedImage.FromID));
                                if (imagestoreItem == null)
                                    continue;
                                // The extension is looked up per image. Names are padded to four
                                // digits: FromID 5, ToID 12 and ext ".isf" give the source
                                // "<sourcePath>/0005.isf" and the target name "0012.isf". IDs
                                // above 9999 keep all their digits.
                                var ext = DetermineImageIdExt(sourcePath, requestedImage.FromID);
                                var audioExt = GetAssociatedAudioExt(ext);
                                string imageFile = String.Format("{0}/{1}{2}", sourcePath, requestedImage.FromID.ToString("0000"), ext);
                                string audioFile = String.Format("{0}/{1}{2}", sourcePath, requestedImage.FromID.ToString("0000"), audioExt);
                                string imageDestFileName = String.Format("{0}{1}", requestedImage.ToID.ToString("0000"), ext);
                                string audioDestFileName = String.Format("{0}{1}", requestedImage.ToID.ToString("0000"), audioExt);
                                string audioDestFile = Path.Combine(destPath, audioDestFileName);
                                // Any files already on disk for the target ID are removed first,
                                // so an old image with another extension cannot remain beside the
                                // new one.
                                DeleteAllImageFilesIfPresentOnDisk(destPath, requestedImage.ToID);

                                // A failed image copy stops the whole run rather than skipping to
                                // the next pair.
                                if (!CopyFromISFTPtoDisk(imageFile, destPath, imageDestFileName))
                                {
                                    terminated = true;
                                    break;
                                }

                                // Items typed "MA" also need their audio file. If that copy fails,
                                // the image just copied for ToID is deleted again, so no image is
                                // left without its audio.
                                if (imagestoreItem.Type.Equals("MA"))
                                {
                                    if (!CopyFromISFTPtoDisk(audioFile, destPath, audioDestFileName))
                                    {
                                        DeleteAllImageFilesIfPresentOnDisk(destPath, requestedImage.ToID);
                                        terminated = true;
                                        break;
                                    }
                                }
                                else if (imagestoreItem.Type == "")
                                {
                                    // Locals that only receive the ref outputs of GetHTTPMetadata.
                                    // Only Type is read afterwards.
                                    string ShortName = string.Empty;
                                    string Name = string.Empty;
                                    string Size = string.Empty;
                                    string Type = string.Empty;
                                    string pixelAspectRatio = string.Empty;
                                    imagestoreItem.GetHTTPMetadata(ref ShortName, ref Name, ref Size, ref Type, ref pixelAspectRatio, MMS_Window_Model.GetInstance().IsLinux);
                                    if (Type.Equals("MA"))
                                    {
                                        if (!CopyFromISFTPtoDisk(audioFile, destPath, audioDestFileName))
                                        {
                                            terminated = true;
                                            break;
                                        }
                                    }
                                }         
                                // The browsers are refreshed after every image, so the user sees
                                // files appear one by one.
                                ImageBrowserRefresh(string.Empty);
                            }
                            
                            if (terminated)
                            {
                                // Shown for a cancel as well as for a failed copy.
                                this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/CopyOperationTerminated").InnerText);
                            }
                            else
                            {
                                this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/CopyOperationComplete").InnerText);
                            }
                            // Reset on the normal path. The catch below resets it too, so the page
                            // never stays marked busy after an exception.
                            ViewModel.IsImageOpExecuting = false;
                        }
                        catch (Exception ex)
                        {
                            // The user gets a generic message, and the exception itself goes only
                            // to the log.
                            ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/UnexpectedError").InnerText);
                            ViewModel.IsImageOpExecuting = false;
                            LogManager.LogException(ex);
                        }
                    }
                });

            // A thread created just above is neither alive nor a background thread, so this starts
            // it.
            if (!CopyImageStoreImagesToFolderThread.IsAlive && !CopyImageStoreImagesToFolderThread.IsBackground)
                CopyImageStoreImagesToFolderThread.Start();
        }


        /// <summary>
        /// Copies the requested images from the left browser's folder into the right browser's
        /// folder by queuing one copy-in job per image with cacheManager. Space and audio checks
        /// are done per image before each job is queued.
        /// </summary>
        private void CopyImageStoreImagesToImagesStore(RangeIDPair pair)
        {
            try
            {
                // First abort cancel copy process
                if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                    return;
               
                // Process which image is displayed (highlighted in UI)
                var idPairs = GetProcessIDPair(pair);
                // Captured before the worker starts. Only the source path is checked for emptiness
                // below.
                var sourcePath = ImageStoreBrowserLeft.CurrentPath;
                var destinationPath = this.ViewModel.RightBrowser.CurrentPath;
                // With no source path, nothing runs and no message is shown.
                if (!String.IsNullOrEmpty(sourcePath))
                {
                    // Unlike the folder copy, this thread is not kept in a field.
                    Thread thread = new Thread(() =>
                    {
                        // Locks the page instance, the same object LoadImages locks, so a store
                        // copy and a load never overlap.
                        lock (this)
                        {
                            // Set only by the catch. It stops the completion message after a
                            // failure, while the cleanup below still runs.
                            bool failed = false;
                            try
                            {
                                ViewModel.IsImageOpExecuting = true;
                                this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationStarted").InnerText);
                                // A copy into the same folder with a StartID of 0 queues nothing.
                                // The completion message is still shown afterwards.
                                if (!(sourcePath.Equals(destinationPath) && 
                                    pair.StartID == 0))
                                {
                                    // Started before jobs are queued and stopped after the loop,
                                    // including after an exception.
                                    BroswerRefreshTimer.Start();

                                    //read the file from ISFTP, and push it to ImageStore, so that it could be in sync.
                                    foreach (var idPair in idPairs)
                                    {
                                        // A cancel only ends the loop. Jobs already queued are
                                        // left as they are, and the completion message still
                                        // follows.
                                        if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                                        {
                                            break;
                                        }

                                        var ext = DetermineImageIdExt(sourcePath, idPair.FromID);
                                        var audioExt = GetAssociatedAudioExt(ext);
                                        string imageFilePath = String.Format("{0}/{1}{2}", sourcePath, idPair.FromID.ToString("0000"), ext);
                                        // An image counts as present only when the left browser
                                        // lists its ID and the file exists on FTP. Missing images
                                        // are skipped without any message.
                                        bool isFileExist = IsImageStoreItemExist(idPair.FromID, imageFilePath);
                                        if (isFileExist)
                                        {
                                            // Computed before the job is queued. An incomplete
                                            // item is still queued, and the message below reports
                                            // its missing audio.
                                            bool isFileCompleted = IsImageStoreItemComplete(idPair.FromID, imageFilePath);
                                            // check the file size from ISFTP against the free disk size on the ImageStore
                                            var imageFileSize = FTPManager.GetFileSize(imageFilePath) / 1024;
                                            // The file size is divided by 1024 and compared with
                                            // the free space; the log lines treat both values as
                                            // Kb. For example, a 5,242,880-byte file gives 5120,
                                            // so free space of 5120 or less stops the loop. Pairs
                                            // after that are not queued.
                                            if (imageFileSize >= ViewModel.ImageStoreDiskAvailableSpace)
                                            {
                                                LogManager.Warn(String.Format("CopyImageStoreImagesToImagesStore(): Not Enough Space Available In ImageStore To Proceed "));
                                                LogManager.LogDebug(String.Format("File path = {0}", imageFilePath));
                                                LogManager.LogDebug(String.Format("File size = {0} Kb", imageFileSize));
                                                LogManager.LogDebug(String.Format("ImageStore Disk Available = {0} Kb", ViewModel.ImageStoreDiskAvailableSpace));
                                                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInImageStoreToProceed").InnerText);
                                                break;
                                            }
                                            // Strips everything up to and including the suite
                                            // folder, so the job gets paths relative to it. For
                                            // example, ".../user/suite1/clips" becomes "clips".
                                            // The Linux pattern has no trailing slash, so
                                            // ".../user/imagestore/SUITE2/clips" becomes "/clips".
                                            string strRegex = @".*/user/suite[0-9]*/";
                                            if (MMS_Window_Model.GetInstance().IsLinux)
                                            {
                                                strRegex = @".*/user/imagestore/SUITE[0-9]*";
                                            }
                                            string strReplace = @"";

                                            Regex regex = new Regex(strRegex);
                                            var sourceFTPPath = regex.Replace(sourcePath, strReplace);
                                            var destFTPPath = regex.Replace(destinationPath, strReplace);
        
                                            // copy image/sequences if there is any to ISA ImageStore.
                                            cacheManager.CopyImageStoreImagesToImagesStore(destFTPPath, idPair.FromID, idPair.ToID, 0, 0, sourceFTPPath, 0, SharedEnums.eVideoFrameRate.FR_60, SharedEnums.eJobActivity.COPYIN, SharedEnums.eJobListState.JOB_QUEUED_CORE0);
                                            if (!isFileCompleted)
                                            {
                                                // The message names the audio file by the source ID
                                                // and the audio extension, plus the text for
                                                // LOAD_FILE_FAILED. It stays on screen until another
                                                // message replaces it.
                                                var audioFileName = String.Format("{0}{1}", idPair.FromID.ToString("0000"), audioExt);
                                                var msg = String.Format("{0} {1}: {2} {3}", "Loading", audioFileName,
                                                                        LocalizationMgr.Instance.
                                                                            SelectSingleNode(
                                                                                "//MMS_Master/Message/Error").
                                                                            InnerText,
                                                                        GetJobListStateInformation(
                                                                            SharedEnums.eJobListState.LOAD_FILE_FAILED));
                                                this.SetStaticMessage(msg);
                                            }
                                            
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Catches failures inside the worker. The outer catch only covers
                                // the work done before the thread starts.
                                LogManager.LogException(ex);
                                ShowErrorMsg("Copy Image File failed " + ex.Message);
                                failed = true;
                            }
                            // These run after the catch as well, so the timer and the busy flag
                            // are always reset; a failed run shows no completion message.
                            BroswerRefreshTimer.Stop();
                            ImageBrowserRefresh(String.Empty);
                            if (!failed)
                                this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationCompleted").InnerText);
                            ViewModel.IsImageOpExecuting = false;
                        }
                    });
                    thread.Start();
                }
            }
            catch (Exception ex)
            {
                // Covers failures in the setup before the thread starts, such as expanding the ID
                // range.
                LogManager.LogException(ex);
                ShowErrorMsg("Copy Image File failed " + ex.Message);
            }
        }


        /// <summary>
        /// Requires both conditions. An ID that is not in the left browser returns false without
        /// querying FTP.
        /// </summary>
        private bool IsImageStoreItemExist(uint id, string filepath)
        {
            if (ImageStoreBrowserLeft.IsImageExist(id))
            {
                return FTPManager.FtpFileOrFolderExists(filepath);
            }
            return false;
        }

        /// <summary>
        /// Reports whether an image has everything it needs. Only items typed "MA" can be
        /// incomplete: they are incomplete when FtpFileCopyMissingAudioFile returns true for the
        /// path and the item's name. IDs missing from the browser, a null item and other types all
        /// count as complete.
        /// </summary>
        private bool IsImageStoreItemComplete(uint id, string filepath)
        {
            var complete = true;
            if (ImageStoreBrowserLeft.IsImageExist(id))
            {
                IImageStoreBrowserItem st = ImageStoreBrowserLeft.GetImageItem(id);
                if (st != null)
                {
                    if (st.Type == "MA")
                    {
                        complete = !FTPManager.FtpFileCopyMissingAudioFile(filepath, st.Name.ToString());
                    }
                }
                
            }
            return complete;
        }

        private void CheckAndCreateFTPFolder(string targetPath)
        {
            if (targetPath.StartsWith("ftp://"))
            {
                if (!FTPManager.FtpFileOrFolderExists(targetPath))
                {
                    FTPManager.FtpCreateFolder(targetPath);
                }
            }
        }

        /// <summary>
        /// Loads the requested images into the right browser's folder, or into the Mocha shared
        /// directory. With the Sequence button checked, the one-second items in the range are first
        /// combined into a clip. Otherwise each image is loaded on its own, staged from USB drives
        /// or converted after a confirmation. isFirst clears an earlier "yes to all" answer.
        /// </summary>
        private void LoadImages(RangeIDPair pair, bool isFirst)
        {
            var isMocha = Devices.Frame.Instance.IsMocha;
            string sharedDirectory = SystemResources.Frame.SystemConfig.MochaSharedDirectoryImageStore;
            // On a Mocha frame, nothing can be loaded until the shared directory is configured.
            // The dialog is modal and the method returns without loading.
            if (isMocha && sharedDirectory.Length == 0)
            {
                string caption = "Shared Directory Not Set";
                string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/Mocha/SharedDirectoryNotSet").InnerText;
                Dialog_Box dlgBox = new Dialog_Box(caption, message, MessageBoxButton.OK);
                dlgBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dlgBox.Owner = Application.Current.MainWindow;
                dlgBox.Topmost = true;
                dlgBox.MMS_Icon = DialogBoxIcon.Caution;
                dlgBox.ShowDialog();
                return;
            }

            // First abort cancel copy process
            if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                return;

          
            
            // Clears the temp directory before any pair is processed, on the calling thread.
            ClearTempDirectory();
            // Process which image is displayed (highlighted in UI)
            var idPairs = GetProcessIDPair(pair);
            bool isTempInit = false;
            // The per-image loop stops as soon as this field is false, so it is set to true before
            // each run.
            shouldDoConversion = true;
            // Read into a plain bool before the worker starts, so the worker never touches the
            // button.
            bool SeqChecked = Sequence_Btn.IsChecked.Value;
            if (SeqChecked)
            {
                this.SetMessage("Preparing to Generate Sequence(s)");
            }
            else
            {
                this.SetMessage("Preparing to Copy File(s)");
            }

            // Only the first call of a batch forgets an earlier YesToAll. Later calls keep it, so
            // the user is not asked again.
            if (isFirst)
                isYesToAll = false;

            // On Mocha the load target is the shared directory instead of the right browser's
            // folder.
            var destinationPath = isMocha ? sharedDirectory : this.ViewModel.RightBrowser.CurrentPath;
            Thread thread = new Thread(() =>
            {

                try
                {
                    // Locks the page instance, as the store copy does, so a load never overlaps a
                    // store copy.
                    lock (this)
                    {

                        // Both temp folders under the FTP root are created if they are missing,
                        // before any image is handled.
                        CheckAndCreateFTPFolder(String.Format("{0}/{1}", this.ImageStoreBrowserRight.ViewModel.ImageStoreFTPRootPath, "ISFTPTemp"));
                        CheckAndCreateFTPFolder(String.Format("{0}/{1}", this.ImageStoreBrowserRight.ViewModel.ImageStoreFTPRootPath, FTPManager.FTPTempDir));
                        ViewModel.IsImageOpExecuting = true;
                        ViewModel.IsLoading = true;
                        List<string> imageLoadFileNames = new List<string>();
                        

                        if (SeqChecked)
                        {
                            bool bConfirm = false;
                            // The dispatcher callback waits on conversionConfirmWaitHandle, asks
                            // the user, stores the answer and sets threadWaitHandle. The worker
                            // sets the first handle and blocks on the second, so bConfirm is read
                            // only after the dialog has closed.
                            this.Dispatcher.BeginInvoke((ThreadStart) (() =>
                            {
                                conversionConfirmWaitHandle.WaitOne();
                                bConfirm = this.ConfirmSequenceToClip();
                                threadWaitHandle.Set();
                            }));
                            conversionConfirmWaitHandle.Set();
                            threadWaitHandle.WaitOne();

                            // Declining the sequence-to-clip question ends the load and resets
                            // both busy flags.
                            if (bConfirm == false)
                            {
                                ViewModel.IsLoading = false;
                                ViewModel.IsImageOpExecuting = false;
                                this.SetMessage("");
                                return;
                            }

                            bool ret = true;
                            IImageStoreItem seqFileSrc = null;
                            uint nDstID = 0;
                            uint nSrcID = 0;
                            int nCountA = 0;
                            IImageStoreItem imageItem = null;
                            IImageStoreItem seqItem = null;
                            // Only items whose Length is "00:00:01" become clip frames. The first
                            // match fixes nDstID, nSrcID and seqItem, and seqFileSrc ends as the
                            // last match. For example, FromIDs 10 to 13 mapped to 20 to 23 give
                            // nDstID 20, nSrcID 10 and nCountA 4. A ToID of 0 looks the same as
                            // unset, so a later match would replace it.
                            foreach (var idPair in idPairs)
                            {
                                imageItem = this.ImageBrowserLeft.FindImage(idPair.FromID);
                                if (imageItem != null && imageItem.Length.Equals("00:00:01"))
                                {
                                    if (nDstID == 0)
                                    {
                                        nDstID = idPair.ToID;
                                        nSrcID = idPair.FromID;
                                        seqItem = imageItem;
                                    }
                                    seqFileSrc = imageItem;
                                    nCountA++;
                                }
                            }

                            // A range with no one-second items shows the clip-sequence error and
                            // stops the worker.
                            if (nCountA == 0 || seqFileSrc == null)
                            {
                                ShowIgnoreAllOkCancelDlg(String.Format("{0}",
                                   LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/EIFClipSequenceError").InnerText));
                                ViewModel.IsLoading = false;
                                ViewModel.IsImageOpExecuting = false;
                                return; 
                            }

                            // The name of the converted file is worked out before the 4K/8K choice
                            // and is also used in the error messages.
                            var szEIFedFile = GetConvertedPathEif(seqFileSrc.Path, nDstID);
                            string szClipFile = System.Uri.EscapeUriString(seqItem.Path);
                            // The image-store tool is run on the escaped path of the first frame.
                            // An exit code of 0 means the clip has that resolution.
                            bool bIS4K = runImageStoreApp("is4k " + szClipFile) == 0;
                            bool bIS8K = runImageStoreApp("is8k " + szClipFile) == 0;
                            // A 4K frame in 4K mode, or an 8K frame in 8K mode, takes the multi-ID
                            // path. Every other combination builds one clip file below.
                            if ((Is4kMode() && bIS4K || (Is8kMode() && bIS8K)))
                            {
                                ret = CreateClipFrom4KSequence(idPairs, nCountA, nDstID, nSrcID );
                                if (ret == false)
                                {
                                    ShowIgnoreAllOkCancelDlg(String.Format("{0}: {1}",
                                       LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/ImageConversionError").InnerText, szEIFedFile));
                                }
                                else
                                {
                                    string loadFile = "";
                                    FileInfo fileInfo = null;
                                    ImageItem baseImageItem = null;
                                    // first 4 id is for clip sequence.
                                    for (int i = 1; i < 5; i++)
                                    {
                                        loadFile = "C:\\Images\\Temp\\" + nDstID.ToString("0000") + ".eif";
                                        if (!File.Exists(loadFile))
                                            loadFile = "C:\\Images\\Temp\\" + nDstID.ToString("0000") + ".isf";

                                        fileInfo = new FileInfo(loadFile);
                                        baseImageItem = new ImageItem(fileInfo);
                                        LoadImage(baseImageItem, nDstID, loadFile, destinationPath);
                                        nDstID++;

                                    }
                                    // The temp images are removed only after a successful build
                                    // and load. A failed build leaves them in place.
                                    removeTempImages();  
                                }
                            }
                            else
                            {
                                UInt32 ul32ID = nDstID;
                                if (IsQuadLinkMode())
                                {
                                    if (!(ul32ID > lastIDUsed))
                                    {
                                        ul32ID = (uint)(lastIDUsed + 1);
                                        lastIDUsed += 1;
                                    }
                                }

                                if (IsQuadLinkMode())
                                {
                                    szEIFedFile = GetConvertedPathEif(seqFileSrc.Path, nDstID);
                                }
                                if (!string.IsNullOrEmpty(szEIFedFile))
                                {
                                    FileInfo finfo = new FileInfo(seqFileSrc.Path);
                                    // The clip is built from the folder of the last frame.
                                    // szEIFedFile is passed by ref, so the path used for loading
                                    // and deleting is the one the call leaves.
                                    ret = CreateClipFromSequence(finfo.DirectoryName, ref szEIFedFile, idPairs, nDstID, nCountA);
                                }
                                if (ret == false)
                                {
                                    ShowIgnoreAllOkCancelDlg(String.Format("{0}: {1}",
                                       LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/ImageConversionError").InnerText, szEIFedFile));
                                }
                                else
                                {
                                    //show clip in right window list.
                                    FileInfo fileInfo = new FileInfo(szEIFedFile);
                                    IImageItem baseImageItem = new ImageItem(fileInfo);

                                    // The single clip file is loaded under the first destination
                                    // ID.
                                    LoadImage(baseImageItem, nDstID, szEIFedFile, destinationPath);
                                }
                                // The converted file is deleted after the load attempt, whether or
                                // not the build succeeded.
                                FileFolderSystemHelper.DeleteFile(szEIFedFile);
                            }
                        }
                        else
                        {
                            // Only perform action if the selected image is currently in the leftside image list.
                            List<IImageStoreItem> images = ImageBrowserLeft.getAllClips(idPairs);
                            if (images != null)
                            {
                                IImageStoreItem imageItem = null;
                                UInt32 ul32ID;
                                foreach (IDPair idPair in idPairs)
                                {
                                    ul32ID = idPair.ToID;
                                    // Checked before each pair, so a cancel or a cleared
                                    // shouldDoConversion ends the loop between images.
                                    if (!shouldDoConversion || ImageStoreDelegationModel.Instance.IsCancellingCopy)
                                    {
                                        break;
                                    }
                                    imageItem = images.Find(a => a.ImageID == idPair.FromID);
                                    if (imageItem != null)
                                    {
                                        var ext = DetermineImageFileExt(imageItem.Path);
                                        var audioExt = GetAssociatedAudioExt(ext);

                                        var sourcePath = imageItem.Path;
                                        // Decides between a direct load and conversion. On Mocha,
                                        // the file is copied as it is, whichever the result.
                                        var isImageStoreImage = IsCorrectFileExt(sourcePath);
                                        

                                         //generate uniqe dest if quad link.
                               
                                        if (isMocha)
                                        {
                                            // The target keeps the source's last extension segment
                                            // under the padded target ID. For example, ToID 7 and
                                            // source "clip.eif" give "0007.eif". An existing file
                                            // of that name is overwritten.
                                            var fileName = ul32ID.ToString("0000") + '.' + sourcePath.Split('.').Last();
                                            string pth2 = destinationPath + "\\" + fileName;

                                            FileInfo fileInfo = new FileInfo(sourcePath);
                                            FileInfo newFileInfo = fileInfo.CopyTo(pth2, true);
                                            if (newFileInfo.Exists)
                                            {
                                                // Collected names are written to toload.xml after
                                                // the loop. A failed copy is reported but does not
                                                // stop the loop.
                                                imageLoadFileNames.Add(fileName);
                                            }
                                            else
                                            {
                                                ShowErrorMsg("Copy file " + fileName + " failed.");
                                            }

                                        }
                                        else if (isImageStoreImage)
                                        {
                                            var RootDriveName = FileFolderSystemHelper.GetRootName(sourcePath);
                                            // A drive counts as USB only when both helper checks
                                            // agree. Only such drives have their files staged
                                            // locally first.
                                            var isUSBDrive = FileFolderSystemHelper.IsRemovableDrive(RootDriveName) &&
                                                      FileFolderSystemHelper.IsRemovableFixedDrive(RootDriveName);
                                                                                     
                                             // In quad link mode, a target ID not above lastIDUsed
                                             // is moved to the next free one. For example, with
                                             // lastIDUsed 40 and ToID 12, the image loads as 0041.
                                             if (IsQuadLinkMode())
                                                {
                                                    if (!(ul32ID > lastIDUsed))
                                                        ul32ID = (uint)(lastIDUsed + 1);
                                                }

                                            if (isUSBDrive)
                                            {
                                                // USB files are staged under the target ID in
                                                // USBTemp2. The staging folder is set up only once
                                                // per run, through isTempInit.
                                                string temppth = @"C:\Images\Temp\USBTemp2\" + ul32ID.ToString("0000") + ext;
                                                if (isTempInit == false)
                                                {
                                                    ShowMsgAndInitUSBTemp();
                                                    isTempInit = true;
                                                }
                                                ShowMsgAndCopyImageFile(sourcePath, temppth);


                                                // The audio path replaces every occurrence of the
                                                // image extension in the lowercased source path with
                                                // the audio extension. Its staged name is made the
                                                // same way from the temp path.
                                                var audioSourcePath = sourcePath.ToLower().Replace(ext, audioExt);
                                                var audioDestPath = temppth.Replace(ext, audioExt);
                                                if (imageItem.HasAudio)
                                                {
                                                    try
                                                    {
                                                        ShowMsgAndCopyImageFile(audioSourcePath, audioDestPath);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        LogManager.LogException(ex);
                                                        var audioFileName = String.Format("{0}{1}",
                                                                                          idPair.FromID.ToString("0000"),
                                                                                          audioExt);
                                                        var msg = String.Format("{0} {1}: {2} {3}", "Loading",
                                                                                audioFileName,
                                                                                LocalizationMgr.Instance.
                                                                                    SelectSingleNode(
                                                                                        "//MMS_Master/Message/Error").
                                                                                    InnerText,
                                                                                GetJobListStateInformation(
                                                                                    SharedEnums.eJobListState.
                                                                                        LOAD_FILE_FAILED));
                                                        this.SetMessage(msg);
                                                    }
                                                }
                                                else if (FileFolderSystemHelper.IsFileExist(audioDestPath))
                                                {
                                                    FileFolderSystemHelper.DeleteFile(audioDestPath);
                                                }

                                                // From here the load reads the local copy. The item
                                                // is rebuilt from that file, so later checks such as
                                                // HasAudio come from the staged copy.
                                                sourcePath = temppth;
                                                var fileInfo = new FileInfo(temppth);
                                                imageItem = new ImageItem(fileInfo);
                                            }

                                            // The original FromID is passed as well, since the
                                            // target ID may have been moved in quad link mode.
                                            var loadResult = LoadImage((IImageItem)imageItem, ul32ID, sourcePath, destinationPath, idPair.FromID);
                                            // Staged files are removed right after the load
                                            // attempt, even when it failed.
                                            if (isUSBDrive)
                                            {
                                                FileFolderSystemHelper.DeleteFile(sourcePath);
                                                if (imageItem.HasAudio)
                                                {
                                                    var audioSourcePath = sourcePath.ToLower().Replace(ext, audioExt);
                                                    FileFolderSystemHelper.DeleteFile(audioSourcePath);
                                                }
                                            }
                                            // A failed load stops the remaining pairs.
                                            if (!loadResult)
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            bool result = true;
                                            // After an earlier YesToAll, every remaining non-store
                                            // image is converted without asking.
                                            if (isYesToAll)
                                            {
                                                result = LoadConverterdImage(imageItem, idPair.ToID, destinationPath);
                                            }
                                            else
                                            {

                                                MMS_DialogResult dialogResult = MMS_DialogResult.No;
                                                // Same handshake as the sequence question.
                                                // isYesToAll is checked again on the UI thread, and
                                                // YesToAll is returned directly if it is already
                                                // set.
                                                this.Dispatcher.BeginInvoke((ThreadStart)(() =>
                                                {
                                                    if (!isYesToAll)
                                                    {
                                                        conversionConfirmWaitHandle.WaitOne();
                                                        dialogResult = this.ConfirmConvertImage(sourcePath);
                                                        threadWaitHandle.Set();
                                                    }
                                                    else
                                                    {
                                                        dialogResult = MMS_DialogResult.YesToAll;
                                                    }

                                                }));
                                                conversionConfirmWaitHandle.Set();
                                                threadWaitHandle.WaitOne();
                                                // Yes converts this image and YesToAll converts it
                                                // and stops further questions. No skips only this
                                                // image. NoToAll resets the busy flags and leaves
                                                // the worker, so no Mocha list is written and the
                                                // status message is not cleared.
                                                switch (dialogResult)
                                                {
                                                    case MMS_DialogResult.Yes:
                                                        result = LoadConverterdImage(imageItem, idPair.ToID, destinationPath);
                                                        break;
                                                    case MMS_DialogResult.YesToAll:
                                                        isYesToAll = true;
                                                        result = LoadConverterdImage(imageItem, idPair.ToID, destinationPath);
                                                        break;
                                                    case MMS_DialogResult.No:
                                                        break;
                                                    case MMS_DialogResult.NoToAll:
                                                        ViewModel.IsLoading = false;
                                                        ViewModel.IsImageOpExecuting = false;
                                                        return;
                                            
                                                }

                                            }
                                            // A failed conversion stops the remaining pairs, as a
                                            // failed direct load does.
                                            if (!result)
                                            {
                                                break;
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        // Load imageList
                        if (isMocha)
                        {
                            // New names are placed ahead of any already listed in toload.xml, and
                            // the merged list is saved. For example, new ["0007.eif"] and old
                            // ["0003.isf"] save as ["0007.eif","0003.isf"]. Names are not
                            // de-duplicated.
                            var loadFileListPath = destinationPath + "\\" + "toload.xml";
                            if (File.Exists(loadFileListPath))
                            {
                                var oldLoadFileNames = ObjectXMLSerializer<List<string>>.Load(loadFileListPath);
                                imageLoadFileNames.AddRange(oldLoadFileNames);
                            }
                            ObjectXMLSerializer<List<string>>.Save(imageLoadFileNames, loadFileListPath);
                            // The lists are refreshed after the file is saved, so the refresh sees
                            // the new names.
                            SystemResources.Frame.SystemConfig.ImageStoreRefreshLists();
                        }

                        // Reached after both the sequence path and the per-image path, but not
                        // after an early return.
                        ViewModel.IsLoading = false;
                        ViewModel.IsImageOpExecuting = false;
                        this.SetStaticMessage(String.Empty);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the worker clears both flags and shows the message. Files
                    // staged or converted before the exception are not removed here.
                    ViewModel.IsLoading = false;
                    ViewModel.IsImageOpExecuting = false;
                    LogManager.LogException(ex);
                    ShowErrorMsg("Load failed " + ex.Message);
                }
            });
            // The thread is not stored, so the load cannot be reached from elsewhere once started.
            thread.Start();
        }

      
    }

}
