/*
 * Implements the copy, swap, move and delete operations of the image store library page as nested
 * strategy classes, each taking the page and a list of RangeIDPair. Copy and swap choose their
 * work from view-model flags. Move and delete pick a nested per-browser strategy keyed by the left
 * browser's type. Frame-backed views send whole ranges as "NNNN-NNNN" strings, and file-based
 * views expand each range into single ID pairs with GetProcessIDPair. Threaded strategies run on a
 * new Thread and lock the strategy instance, so at most one such job per instance runs at a time.
 * They set IsImageOpExecuting, post status messages, and check
 * ImageStoreDelegationModel.Instance.IsCancellingCopy before each ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.FileOps;
using System.IO;
using LogNut;
using System.Net.Mail;
using System.Threading;
using System.Text.RegularExpressions;

using SharedEnums;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Interaction logic for ImageStore_Library.xaml
    /// </summary>
    public partial class ImageStore_Library : PageBase
    {
        private static FTPManager FTPManager = new FTPManager();
        private static object CopyImageStoreImagesToFolderLock = new object();

        #region IStrategyImageOperation

        /// <summary>
        /// Copy strategy: after a cache-space check, it forwards every range to the one parent
        /// method that matches the active view flag.
        /// </summary>
        private class StrategyImageOperationCopy : IStrategyImageOperation
        {
            /// <summary>
            /// <see cref="IStrategyImageOperation.Execute(ImageStore_Library, List{RangeIDPair})"/>
            /// </summary>
            public void Execute(ImageStore_Library parent, List<RangeIDPair> ranges)
            {
                 String directory= parent.ViewModel.RightBrowser.CurrentPath;
                // A null right-browser path is the cache destination case. Free space is MaxCache
                // minus CachedFields, and each value counts as 0 when its property is null. For
                // example, MaxCache 500 and CachedFields 500 give 0, so the memory error is shown
                // and nothing is copied. With 499 cached fields, 1 slot remains and the copy goes
                // ahead. Only an exact 0 stops the operation here.
                if(directory==null){ // only when the destination path is cache
                    int maxCacheSize = 0;
                    int remaining = 0;
                    double cacheCount = 0;
                    if (SystemResources.Frame.StillStore.MaxCache.Property != null)
                    {
                        // Appending "" turns the property object into text for int.Parse, which
                        // throws if that text is not an integer.
                        maxCacheSize = int.Parse(SystemResources.Frame.StillStore.MaxCache.Property + "");
                    }
                    if (SystemResources.Frame.StillStore.CachedFields.Property != null)
                    {
                        cacheCount = Convert.ToDouble(SystemResources.Frame.StillStore.CachedFields.Property);
                    }
                    // Convert.ToInt32 rounds the double difference to the nearest integer; halves
                    // go to the even number.
                    remaining = Convert.ToInt32((maxCacheSize - cacheCount));
                    if (remaining == 0)
                    {
                        parent.ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Common/MemoryError").InnerText);
                        this.SetMessage("");
                        return;
                    }
                }
                // The flags are tested in this order and only the first true one runs. If no flag
                // is set, the call does nothing.
                if (parent.ViewModel.IsSaveView)
                {
                    // Cleanup runs once, before any range is saved.
                    parent.Cleanup();
                    foreach (RangeIDPair pair in ranges)
                    {
                        parent.SaveImages(pair);
                    }
                }
                else if (parent.ViewModel.IsLoadView || parent.ViewModel.IsFolderViewToImageStore)
                {
                    // True is passed only for the first range and false for every later one. The
                    // clear flag therefore takes effect once per Execute call, not once per range.
                    bool clearImageStoreCache = true;
                    foreach (RangeIDPair pair in ranges)
                    {
                        parent.LoadImages(pair, clearImageStoreCache);
                        clearImageStoreCache = false;
                    }
                }
                else if (parent.ViewModel.IsCopyFileView)
                {
                    foreach (RangeIDPair pair in ranges)
                    {
                        parent.CopyFiles(pair);
                    }
                }
                else if (parent.ViewModel.IsImageStoreCopyView)
                {
                    foreach (RangeIDPair pair in ranges)
                    {
                        parent.LoadImageStoreImages(pair);
                    }
                }
                else if (parent.ViewModel.IsImageStoreSaveView)
                {
                    foreach (RangeIDPair pair in ranges)
                    {
                        parent.SaveImageStoreImages(pair);
                    }
                }
                else if (parent.ViewModel.IsImageStoreToFolderView)
                {
                    foreach (RangeIDPair pair in ranges)
                    {
                        parent.CopyImageStoreImagesToFolder(pair);
                    }
                }
                else if (parent.ViewModel.IsImageStoreToImageStoreView)
                {
                    foreach (RangeIDPair pair in ranges)
                    {
                        parent.CopyImageStoreImagesToImagesStore(pair);
                    }
                }
            }
        }

        /// <summary>
        /// Swap strategy: the image folder view swaps files on disk one ID at a time. Every other
        /// view asks the frame's StillStore to swap whole ranges.
        /// </summary>
        private class StrategyImageOperationSwap : IStrategyImageOperation
        {
            #region IStrategyImageOperation Member

            /// <summary>
            /// <see cref="IStrategyImageOperation.Execute(ImageStore_Library, List{RangeIDPair})"/>
            /// </summary>
            public void Execute(ImageStore_Library parent, List<RangeIDPair> ranges)
            {
                // The executing flag is set to false both before and after the loops.
                parent.ViewModel.IsImageOpExecuting = false;
                if (parent.ViewModel.IsImageView)
                {
                    foreach (RangeIDPair pair in ranges)
                    {
                        LocalSwapImages(parent, pair);
                    }
                }
                else
                {
                    foreach (RangeIDPair pair in ranges)
                    {
                        SwapImages(parent, pair);
                    }
                }
                parent.ViewModel.IsImageOpExecuting = false;
            }
            #endregion



            /// <summary>
            /// Swaps each source image with the file at its target ID in the right-hand folder. Any
            /// exception ends the whole range, is logged, and is shown to the user.
            /// </summary>
            private void LocalSwapImages(ImageStore_Library parent, RangeIDPair pair)
            {
                try
                {
                    List<IDPair> idPairs = GetProcessIDPair(pair);
                    string sourceMainPath = parent.ViewModel.LeftBrowser.CurrentPath;
                    string destinationPath = parent.ViewModel.RightBrowser.CurrentPath;
                    // If both browsers show the same folder and StartID is 0, the range is skipped
                    // as having nothing to swap.
                    if (sourceMainPath.Equals(destinationPath) && pair.StartID == 0)
                    {
                        return;
                    }
                    foreach (IDPair idPair in idPairs)
                    {
                        // Cancellation is checked before each ID, so IDs already swapped stay
                        // swapped.
                        if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                        {
                            break;
                        }

                        // IDs not found in the left image browser are skipped silently.
                        IImageStoreItem fromImage = parent.ImageBrowserLeft.FindImage(idPair.FromID);
                        if (fromImage != null)
                        {
                            string fromImageExt = DetermineImageFileExt(fromImage.Path);
                            string sourcePath = fromImage.Path;
                            // The target name is the ToID padded to four digits plus the source's
                            // own extension. For example, ToID 12 with ".png" gives
                            // "<right>\0012.png".
                            string toImagePath = parent.ViewModel.RightBrowser.CurrentPath + "\\" + idPair.ToID.ToString("0000") + fromImageExt;
                            // The temporary backup name comes from the target path's hash code and
                            // sits in the same destination folder.
                            string temp = parent.ViewModel.RightBrowser.CurrentPath + "\\" + toImagePath.GetHashCode().ToString() + fromImageExt;
                            // File.Replace puts the source file's content at the target, removes
                            // the source, and moves the old target into temp. The move then places
                            // that old target at the source path, which completes the swap.
                            // File.Replace throws if the target does not exist, and the catch
                            // below handles that.
                            File.Replace(sourcePath, toImagePath, temp);
                            File.Move(temp, sourcePath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    parent.ShowErrorMsg("Swap failed " + ex.Message);
                }
            }

            /// <summary>
            /// Range swap through the frame: FromID..ToID is the source range and StartID is the
            /// offset of the destination. For example, FromID 5, ToID 8 and StartID 10 swap
            /// "0005-0008" with "0015-0018".
            /// </summary>
            private void SwapImages(ImageStore_Library parent, RangeIDPair pair)
            {
                try
                {
                    Swap(pair.FromID, pair.ToID, pair.FromID + pair.StartID, pair.ToID + pair.StartID);
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    parent.ShowErrorMsg("Swap failed " + ex.Message);
                }
            }

            private void Swap(uint sourceStart, uint sourceEnd, uint destStart, uint destEnd)
            {
                // The "0000" format pads to at least four digits, and larger IDs print in full.
                var source = String.Format("{0}-{1}", sourceStart.ToString("0000"), sourceEnd.ToString("0000"));
                var dest = String.Format("{0}-{1}", destStart.ToString("0000"), destEnd.ToString("0000"));
                SystemResources.Frame.StillStore.Swap(source, dest);
            }


        }

        /// <summary>
        /// Move strategy: chooses a nested browser-view strategy from the left browser's type in
        /// _dictionary.
        /// </summary>
        private class StrategyImageOperationMove : IStrategyImageOperation
        {
            private interface IStrategyBrowserView
            {
                /// <summary>
                /// Executes the specified strategy.
                /// </summary>
                /// <param name="parent">The parent.</param>
                /// <param name="ranges">The ranges.</param>
                void Execute(ImageStore_Library parent, List<RangeIDPair> ranges);
            }

            /// <summary>
            /// Moves whole ranges inside the frame's StillStore. A failure in one range is logged
            /// and shown, and the loop goes on with the next range.
            /// </summary>
            private class StrategyBrowserViewCommon : IStrategyBrowserView
            {
                #region IStrategyBrowserView Member

                /// <summary>
                /// <see cref="IStrategyBrowserView.Execute(ImageStore_Library, List{RangeIDPair})"/>
                /// </summary>
                public void Execute(ImageStore_Library parent, List<RangeIDPair> ranges)
                {
                    foreach (RangeIDPair pair in ranges)
                    {
                        try
                        {
                            // Destination bounds are the source bounds shifted by StartID, as in
                            // the swap case.
                            Move(pair.FromID, pair.ToID, pair.FromID + pair.StartID, pair.ToID + pair.StartID);
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogException(ex);
                            parent.ShowErrorMsg("Move failed " + ex.Message);
                        }
                    }
                }

                #endregion






                private void Move(uint sourceStart, uint sourceEnd, uint destStart, uint destEnd)
                {
                    var source = String.Format("{0}-{1}", sourceStart.ToString("0000"), sourceEnd.ToString("0000"));
                    var dest = String.Format("{0}-{1}", destStart.ToString("0000"), destEnd.ToString("0000"));
                    SystemResources.Frame.StillStore.Move(source, dest);
                }


            }

            /// <summary>
            /// Moves image files between folders on disk, with one background thread for each
            /// range.
            /// </summary>
            private class StrategyBrowserViewImageFolder : IStrategyBrowserView
            {
                #region IStrategyBrowserView Member

                /// <summary>
                /// <see cref="IStrategyBrowserView.Execute(ImageStore_Library, List{RangeIDPair})"/>
                /// </summary>
                public void Execute(ImageStore_Library parent, List<RangeIDPair> ranges)
                {
                    foreach (RangeIDPair pair in ranges)
                    {
                        LocalMoveImages(parent, pair);
                    }
                }



                #endregion




                // Helper Methods
                private void LocalMoveImages(ImageStore_Library parent, RangeIDPair pair)
                {
                    // The cancel flag is checked before the thread starts and again before each
                    // ID. The ID list and both paths are read on the calling thread and captured
                    // by the thread.
                    if (ImageStoreDelegationModel.Instance.IsCancellingCopy) return;
                    List<IDPair> idPairs = GetProcessIDPair(pair);
                    string sourceMainPath = parent.ViewModel.LeftBrowser.CurrentPath;
                    string destinationPath = parent.ViewModel.RightBrowser.CurrentPath;
                    bool AnyErrors = false;
                    // Execute returns as soon as Start is called. Threads for several ranges then
                    // wait on lock(this) for the single ImageFolder instance, and the code does
                    // not fix the order in which they run.
                    var movethread = new Thread(() =>
                    {
                        try
                        {
                            lock (this)
                            {
                                parent.ViewModel.IsImageOpExecuting = true;
                                this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/MoveOperationStarted").InnerText);
                                // When the folders are the same and StartID is 0, no files move,
                                // but the completion message is still posted.
                                if (!(sourceMainPath.Equals(destinationPath) && pair.StartID == 0))
                                {
                                    foreach (IDPair idPair in idPairs)
                                    {
                                        if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                                        {
                                            break;
                                        }

                                        IImageStoreItem fromImage = parent.ImageBrowserLeft.FindImage(idPair.FromID);
                                        if (fromImage != null)
                                        {
                                            string fromImageExt = DetermineImageFileExt(fromImage.Path);
                                            string fromAudioExt = ImageStore_Library.GetAssociatedAudioExt(fromImageExt);
                                            string sourcePath = fromImage.Path;
                                            string toImagePath = parent.ViewModel.RightBrowser.CurrentPath + "\\" + idPair.ToID.ToString("0000") +
                                                                 fromImageExt;
                                            // This runs for the destination folder and ToID before
                                            // the move. File.Move throws if toImagePath already
                                            // exists.
                                            DeleteAllImageFilesIfPresentOnDisk(parent.ViewModel.RightBrowser.CurrentPath, idPair.ToID);
                                            if (!sourcePath.Equals(toImagePath))
                                            {
                                                this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Moving").InnerText
                                                    + " " + String.Format("{0}{1}", idPair.ToID.ToString("0000"), fromImageExt) + "....");
                                                File.Move(sourcePath, toImagePath);
                                                if (fromImage.HasAudio)
                                                {
                                                    // The audio paths are built by replacing every
                                                    // occurrence of the image-extension text in the full
                                                    // path with the audio extension.
                                                    string sourceAudioPath = sourcePath.Replace(fromImageExt, fromAudioExt);
                                                    string destAudioPath = toImagePath.Replace(fromImageExt, fromAudioExt);
                                                    if (System.IO.File.Exists(sourceAudioPath))
                                                    {
                                                        System.IO.File.Move(sourceAudioPath, destAudioPath);
                                                    }
                                                    else
                                                    {
                                                        // A missing audio file does not undo the image move
                                                        // that already happened. It posts a message, marks
                                                        // the run as having errors, and the loop goes on.
                                                        this.SetMessage(idPair.ToID.ToString("0000") + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/MoveOperationFailed").InnerText + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/AudioFileMissing").InnerText);
                                                        AnyErrors = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // AnyErrors is set only in the missing-audio case, so it picks
                                // which of the two completion messages is posted.
                                if (AnyErrors == false)
                                    this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/MoveOperationCompleted").InnerText);
                                else
                                    this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/MoveOperationCompletedWithErrors").InnerText);
                                parent.ViewModel.IsImageOpExecuting = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception ends the rest of this range. The lock is released, the
                            // flag is cleared, and the error is shown.
                            LogManager.LogException(ex);
                            parent.ViewModel.IsImageOpExecuting = false;
                            parent.ShowErrorMsg("Move failed " + ex.Message);
                        }
                    });
                    movethread.Start();
                }
            }

            /// <summary>
            /// Moves image store images by queuing cache-manager jobs for each ID on a background
            /// thread. The browser refresh timer runs while the jobs are being queued.
            /// </summary>
            private class StrategyBrowserViewImageStore : IStrategyBrowserView
            {
                #region IStrategyBrowserView Member

                /// <summary>
                /// <see cref="IStrategyBrowserView.Execute(ImageStore_Library, List{RangeIDPair})"/>
                /// </summary>
                public void Execute(ImageStore_Library parent, List<RangeIDPair> ranges)
                {
                    foreach (RangeIDPair pair in ranges)
                    {
                        MoveImageStoreImages(parent, pair);
                    }
                }

                #endregion



                private void MoveImageStoreImages(ImageStore_Library parent, RangeIDPair pair)
                {
                    try
                    {
                        if (ImageStoreDelegationModel.Instance.IsCancellingCopy) return;
                        List<IDPair> idPairs = GetProcessIDPair(pair);
                        // The source is the left image store browser's own path. An empty or null
                        // path ends the call before any thread starts.
                        string sourcePath = parent.ImageStoreBrowserLeft.CurrentPath;
                        string destinationPath = parent.ViewModel.RightBrowser.CurrentPath;
                        if (string.IsNullOrEmpty(sourcePath)) return;
                        // The outer try covers only the setup and the thread start. The work in
                        // the body runs later on the new thread.
                        var movethread = new Thread(() =>
                        {
                            lock (this)
                            {
                                parent.ViewModel.IsImageOpExecuting = true;
                                this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/MoveOperationStarted").InnerText);
                                if (!(sourcePath.Equals(destinationPath) && pair.StartID == 0))
                                {
                                    // The timer is started before the loop and stopped after it,
                                    // and then one explicit refresh follows.
                                    parent.BroswerRefreshTimer.Start();
                                    foreach (IDPair idPair in idPairs)
                                    {
                                        if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                                        {
                                            break;
                                        }
                                        string sourceImageExt = DetermineImageIdExt(sourcePath, idPair.FromID);
                                        var sourceFilePath = String.Format("{0}/{1}{2}", sourcePath, idPair.FromID.ToString("0000"), sourceImageExt);
                                        // destImagePath is null when the ID does not change. It is
                                        // used only in the progress message and the log.
                                        var destImagePath = idPair.FromID == idPair.ToID ? null : String.Format("{0}{1}", idPair.ToID.ToString("0000"), sourceImageExt);
                                        // IDs whose source item does not exist are skipped without
                                        // any message.
                                        if (parent.IsImageStoreItemExist(idPair.FromID, sourceFilePath))
                                        {
                                            this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Moving").InnerText
                                                + " " + String.Format("{0}....", destImagePath));
                                            try
                                            {
                                                // The regex removes everything up to the suite
                                                // folder, or up to the imagestore SUITE folder on
                                                // Linux, so the job gets relative folders. The
                                                // greedy ".*" matches up to the last such segment.
                                                // For example, "/vol/user/suite12/stills" becomes
                                                // "/stills". A path with no match is passed
                                                // unchanged.
                                                string str_regex = ".*/user/suite[0-9]*";
                                                if (MMS_Window_Model.GetInstance().IsLinux)
                                                {
                                                    str_regex = ".*/user/imagestore/SUITE[0-9]*";
                                                }
                                                string replaceWith = "";
                                                Regex reg = new Regex(str_regex);
                                                string fromFolder = reg.Replace(sourcePath, replaceWith);
                                                string toFolder = reg.Replace(destinationPath, replaceWith);
                                                // The job is queued with fixed values: offset 0,
                                                // eQueued state, eCacheToImageStore activity and
                                                // eVFR60i frame rate.
                                                parent.cacheManager.MoveImageStoreImagesToImagesStore(toFolder,
                                                                idPair.FromID,
                                                                idPair.ToID,
                                                                0,
                                                                SharedEnums.eElements.eElementsLevelBSlotSFX,
                                                                fromFolder, SharedEnums.eRefType.eRefTypeCache, SharedEnums.eVideoFrameRate.eVFR60i,
                                                                SharedEnums.eJobActivity.eCacheToImageStore,
                                                                SharedEnums.eJobListState.eQueued);
                                            }
                                            catch (Exception ex)
                                            {
                                                // A failure for one ID is only logged under its
                                                // destination name, and the loop continues.
                                                LogManager.LogException(destImagePath, ex);
                                            }
                                        }
                                    }
                                }
                                // The completion message is posted whether IDs failed, were
                                // skipped, or the run was cancelled.
                                this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/MoveOperationCompleted").InnerText);
                                parent.ViewModel.IsImageOpExecuting = false;
                                parent.BroswerRefreshTimer.Stop();
                                parent.ImageBrowserRefresh(string.Empty);
                            }
                        });
                        movethread.Start();
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogException(ex);
                        parent.ShowErrorMsg("Copy Image File failed " + ex.Message);
                    }
                }
            }

            /// <summary>
            /// Cache, file folder and clip store share the frame range move. Image folder moves
            /// files, and image store queues cache jobs. A browser type missing from this map makes
            /// the lookup throw KeyNotFoundException.
            /// </summary>
            private readonly Dictionary<BrowserView, IStrategyBrowserView> _dictionary
                 = new Dictionary<BrowserView, IStrategyBrowserView>
                 {
                     {BrowserView.Cache, new StrategyBrowserViewCommon()},
                     {BrowserView.FileFolder, new StrategyBrowserViewCommon()},
                     {BrowserView.ClipStore, new StrategyBrowserViewCommon()},
                     {BrowserView.ImageFolder, new StrategyBrowserViewImageFolder()},
                     {BrowserView.ImageStore, new StrategyBrowserViewImageStore()}
                 };

            #region IStrategyImageOperation Member

            /// <summary>
            /// <see cref="IStrategyImageOperation.Execute(ImageStore_Library, List{RangeIDPair})"/>
            /// </summary>
            public void Execute(ImageStore_Library parent, List<RangeIDPair> ranges)
            {
                // The image folder and image store strategies return once their threads start, so
                // the flag can be cleared here while those threads still run. The threads set and
                // clear the flag themselves.
                parent.ViewModel.IsImageOpExecuting = true;
                _dictionary[parent.ViewModel.LeftBrowser.Type].Execute(parent, ranges);
                parent.ViewModel.IsImageOpExecuting = false;
            }

            #endregion
        }

        private partial class StrategyImageOperationDelete : IStrategyImageOperation
        {
            #region IStrategyImageOperation

            /// <summary>
            /// <see cref="IStrategyImageOperation.Execute(ImageStore_Library, List{RangeIDPair})"/>
            /// </summary>
            public void Execute(ImageStore_Library parent, List<RangeIDPair> ranges)
            {
                // A single confirmation covers all ranges. Answering No deletes nothing.
                if (!this.ShowDialogBox(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Delete").InnerText, System.Windows.MessageBoxButton.YesNo, DialogBoxIcon.Confirmation))
                {                   
                    return;
                }
                foreach (RangeIDPair pair in ranges)
                {
                    DeleteImages(parent, pair);
                }
            }

            #endregion

            /// <summary>
            /// Expands the range into ID pairs and hands them to the strategy for the left
            /// browser's type, unless a cancel is pending.
            /// </summary>
            private void DeleteImages(ImageStore_Library parent, RangeIDPair pair)
            {
                if (ImageStoreDelegationModel.Instance.IsCancellingCopy) return;
                _dictionary[parent.ViewModel.LeftBrowser.Type].Execute(parent, GetProcessIDPair(pair));
            }

            #region IStrategyBrowserView
            /// <summary>
            /// Common handles cache view and File folder view.
            /// </summary>
            private class StrategyBrowserViewCommon : IStrategyBrowserView
            {
                /// <summary>
                /// <see cref="IStrategyBrowserView.Execute(ImageStore_Library, List{IDPair})"/>
                /// </summary>
                public void Execute(ImageStore_Library parent, List<IDPair> idPairs)
                {
                    // The deletion runs on a new thread, and lock(this) makes calls through the
                    // same instance run one after another.
                    var copy = new Thread(() =>
                    {
                        lock (this)
                        {
                            parent.ViewModel.IsImageOpExecuting = true;
                            // ToList copies the cache list at the start. IDs are then matched
                            // against that snapshot, and later changes to the view model list do
                            // not affect it.
                            var tempModel = parent.ViewModel.CacheListModel.ToList();
                            this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteOperationStarted").InnerText);
                            foreach (IDPair idPair in idPairs)
                            {
                                if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                                {
                                    break;
                                }

                                // Only IDs found in the snapshot are deleted, and each is deleted
                                // by its FromID. An ID that is missing is skipped.
                                ImageModel res = tempModel.Find(model => model.ID == idPair.FromID);
                                if (res != null)
                                {
                                    this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText
                                        + " " + GetFileNameWithExt(idPair.FromID, false) + "....");
                                    SystemResources.Frame.ImageStore.DeleteCacheItemByID(idPair.FromID);
                                }
                            }
                            // The completion message is also posted when the loop stopped early
                            // because of a cancel.
                            this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteOperationCompleted").InnerText);
                            parent.ViewModel.IsImageOpExecuting = false;
                        }
                    });
                    copy.Start();
                }

            }

            /// <summary>
            /// Cache, file folder and clip store share the cache-item deletion. Image folder and
            /// image store map to their own strategy classes. Any other browser type makes the
            /// lookup throw.
            /// </summary>
            private readonly Dictionary<BrowserView, IStrategyBrowserView> _dictionary
                = new Dictionary<BrowserView, IStrategyBrowserView>
                    {
                        {BrowserView.Cache, new StrategyBrowserViewCommon()},
                        {BrowserView.FileFolder, new StrategyBrowserViewCommon()},
                        {BrowserView.ClipStore, new StrategyBrowserViewCommon()},
                        {BrowserView.ImageFolder, new StrategyBrowserViewImageFolder()},
                        {BrowserView.ImageStore, new StrategyBrowserViewImageStore()}
                    };
            #endregion
        }
        #endregion
    }
}
