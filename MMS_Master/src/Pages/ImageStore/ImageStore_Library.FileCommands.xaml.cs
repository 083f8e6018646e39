/*
 * Runs the file-library side of a two-pane library page that moves files and clips between local
 * disk folders, an FTP-backed image store and a clip store device. Event handlers turn FTP
 * progress, disk-space and clip-store changes into status text or messages on the shared UIUpdater
 * queue. They also copy each browser control's selection, view mode and current path into the view
 * model's left and right browser dictionaries. The commands treat the left browser as the source:
 * copy and cut only toggle flags, and paste clears those flags, picks a route by the left
 * browser's tab type and copies into the right browser's current path. Slow device and disk work
 * runs on new background threads that lock the page instance and report progress through status
 * events, messages and the IsPasteTransferring flag.
 */
using Devices;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Management;
using System.Windows.Forms.Integration;
using LogNut;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using MMS_Master.Localization;
using MMS_Master.Utility;
using MMS_Master.CustomControls;
using MMS_Master.Pages.FileOps;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Interaction logic for ImageStore_Library.xaml
    /// </summary>
    public partial class ImageStore_Library : PageBase
    {
        /// <summary>
        /// Turns an FTP operation event into a status line. Only Progress events for delete,
        /// download, upload and copy operations show a message; create-folder and rename events
        /// show nothing.
        /// </summary>
        private void OnFtpEvent(FtpEventArgs args)
        {
            // Any exception, such as a missing localization node, is logged together with the
            // event arguments and swallowed instead of being passed back to whoever raised the
            // event.
            try
            {
                FtpStatus status      = args.Status;
                string    targetPath  = args.TargetPath;
                // The display name is whatever the helper extracts from the source path. When the
                // helper returns an empty string, the full source path is shown instead.
                string    displayName = FileOpsHelper.GetNameExtFromFullPath(args.SourcePath);
                if (displayName == "")
                    displayName = args.SourcePath;

                switch (args.Operation)
                {
                    case FtpOperation.CreateFolder:
                        break;

                    case FtpOperation.DeleteFile:
                    case FtpOperation.DeleteFolder:
                        // The message is the localized verb followed by the display name and an
                        // ellipsis. Downloads, uploads and copies below all reuse the same
                        // "Copying" node.
                        if (args.Status == FtpStatus.Progress)
                            this.SetMessage(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " {0}...", displayName));
                        break;

                    case FtpOperation.DownloadFile:
                    case FtpOperation.DownloadFolder:
                        if (args.Status == FtpStatus.Progress)
                            this.SetMessage(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText + " {0}...", displayName));
                        break;

                    case FtpOperation.RenameFile:
                    case FtpOperation.RenameFolder:
                    case FtpOperation.RenameBundle:
                        break;

                    case FtpOperation.UploadFile:
                    case FtpOperation.UploadFolder:
                        if (args.Status == FtpStatus.Progress)
                            this.SetMessage(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText + " {0}...", displayName));
                        break;

                    case FtpOperation.CopyFile:
                    case FtpOperation.CopyFolder:
                        if (args.Status == FtpStatus.Progress)
                            this.SetMessage(string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText + " {0}...", displayName));
                        break;

                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException("args = " + args.ToString(), e);
            }
        }

        /// <summary>
        /// Controls are not touched here. A disk-space update message built for this page is added
        /// to the shared UIUpdater queue, which applies it separately from the thread that raised
        /// the event.
        /// </summary>
        private void OnImageStoreAvailableDiskSpaceChanged(object sender, EventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateImageStoreAvailableDiskSpaceMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// This handler, the connection-change handler and the property-change handler below all
        /// lead to UpdateClipStore, so each of these triggers has the same effect.
        /// </summary>
        private void OnSoftwareOptionsListReady(object sender, EventArgs e)
        {
            UpdateClipStore();
        }

        private void OnClipStoreConnectedChangedEvent(bool status)
        {
            UpdateClipStore();
        }
        
        private void OnUpdateClipStorePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateClipStore();
        }

        /// <summary>
        /// A video frame or mode change is handled the same way as the disk-space change: a message
        /// is queued rather than the UI being updated directly.
        /// </summary>
        private void OnUpdateFrameVideoModeChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateVideoFrameUIMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnUpdateMaxClipLength(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only the three listed property names are acted on. When any one of them changes on any
        /// browser, every left and right dictionary entry is refreshed from all eight browser
        /// controls, not just from the sender. This keeps the dictionaries consistent no matter
        /// which browser raised the event.
        /// </summary>
        private void OnFileBrowserPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedPaths") || e.PropertyName.Equals("IsImageBrowserView") || e.PropertyName.Equals("ClipTotal"))
            {
                ViewModel.LeftBrowserDic[BrowserView.FileFolder].SelectedPaths = FileBrowserLeft.SelectedPaths;
                ViewModel.LeftBrowserDic[BrowserView.ImageFolder].SelectedPaths = ImageBrowserLeft.SelectedPaths;
                ViewModel.LeftBrowserDic[BrowserView.ClipStore].SelectedPaths = ClipThumbnailBrowserLeft.SelectedPaths;
                // Only the clip store entries carry an item count, which is taken from each clip
                // thumbnail browser's ClipTotal.
                ViewModel.LeftBrowserDic[BrowserView.ClipStore].ItemCount = ClipThumbnailBrowserLeft.ClipTotal;
                ViewModel.LeftBrowserDic[BrowserView.ImageStore].SelectedPaths = ImageStoreBrowserLeft.SelectedPaths;

                ViewModel.RightBrowserDic[BrowserView.FileFolder].SelectedPaths = FileBrowserRight.SelectedPaths;
                ViewModel.RightBrowserDic[BrowserView.ImageFolder].SelectedPaths = ImageBrowserRight.SelectedPaths;
                ViewModel.RightBrowserDic[BrowserView.ClipStore].SelectedPaths = ClipThumbnailBrowserRight.SelectedPaths;
                ViewModel.RightBrowserDic[BrowserView.ClipStore].ItemCount = ClipThumbnailBrowserRight.ClipTotal;
                ViewModel.RightBrowserDic[BrowserView.ImageStore].SelectedPaths = ImageStoreBrowserRight.SelectedPaths;

                ViewModel.LeftBrowserDic[BrowserView.ImageFolder].IsImageBrowserView = ImageBrowserLeft.IsImageBrowserView;
                ViewModel.RightBrowserDic[BrowserView.ImageFolder].IsImageBrowserView = ImageBrowserRight.IsImageBrowserView;
                ViewModel.LeftBrowserDic[BrowserView.ImageStore].IsImageBrowserView = ImageStoreBrowserLeft.IsImageBrowserView;
                ViewModel.RightBrowserDic[BrowserView.ImageStore].IsImageBrowserView = ImageStoreBrowserRight.IsImageBrowserView;

                // The image-store view modes are also copied to separate view-model properties,
                // alongside the dictionary entries set above.
                ViewModel.IsLeftImageStoreViewBrowser = ImageStoreBrowserLeft.IsImageBrowserView;
                ViewModel.IsRightImageStoreViewBrowser = ImageStoreBrowserRight.IsImageBrowserView;
            }
        }

        /// <summary>
        /// Stores the new path of whichever right-hand browser raised the event in the matching
        /// RightBrowserDic entry. Afterwards it keeps the two image store panes consistent and runs
        /// the root-path check.
        /// </summary>
        void OnRightBrowserCurrentPathChanged(object sender, string path)
        {
            IBrowser browser = sender as IBrowser;
            // The file browser and the image browser show the same disk folder. Both dictionary
            // entries therefore get the same path, and SetBrowserTypeWhenPathChanged decides
            // whether the image entry or the file entry becomes the active right browser.
            if (browser == FileBrowserRight || browser == ImageBrowserRight)
            {
                // An empty path from either disk browser resets the image browser as well, if it
                // still holds a folder, so the two disk views do not drift apart.
                if (string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(ImageBrowserRight.CurrentPath))
                    ImageBrowserRight.ChangePath(string.Empty);

                ViewModel.RightBrowserDic[BrowserView.ImageFolder].CurrentPath = path;
                ViewModel.RightBrowserDic[BrowserView.FileFolder].CurrentPath = path;
                if (SetBrowserTypeWhenPathChanged(FileBrowserRight, ImageBrowserRight, path))
                    ViewModel.RightBrowser = ViewModel.RightBrowserDic[BrowserView.ImageFolder];
                else
                    ViewModel.RightBrowser = ViewModel.RightBrowserDic[BrowserView.FileFolder];
            }
            else if (browser == ClipThumbnailBrowserRight)
                ViewModel.RightBrowserDic[BrowserView.ClipStore].CurrentPath = ClipThumbnailBrowserRight.CurrentPath;
            else
            {
                // An image store browser that reports an empty path is recorded as being at the
                // FTP root path of its own view model, so the dictionary never holds an empty
                // image store path.
                if (string.IsNullOrEmpty(ImageStoreBrowserRight.CurrentPath))
                {
                    ViewModel.RightBrowserDic[BrowserView.ImageStore].CurrentPath = ImageStoreBrowserRight.ViewModel.ImageStoreFTPRootPath;
                }
                else
                {
                    ViewModel.RightBrowserDic[BrowserView.ImageStore].CurrentPath = ImageStoreBrowserRight.CurrentPath;
                }
            }

            // When both panes show the image store and sit on the same folder, a change made
            // through the right pane would leave the left listing out of date. The left browser is
            // refreshed for that reason.
            if (ImageStoreBrowserRight.CurrentPath == ImageStoreBrowserLeft.CurrentPath && ViewModel.LeftBrowser.Type == BrowserView.ImageStore && ViewModel.RightBrowser.Type == BrowserView.ImageStore)
                ImageStoreBrowserLeft.Refresh();

            // Runs after every path change, whichever browser raised it.
            checkIsAnyBrowerAtRootPath();
        }

        /// <summary>
        /// Mirror of the right-hand handler for the left pane, using the left browsers and
        /// LeftBrowserDic.
        /// </summary>
        void OnLeftBrowserCurrentPathChanged(object sender, string path)
        {
            IBrowser browser = sender as IBrowser;
            if (browser == FileBrowserLeft  || browser == ImageBrowserLeft)
            {
                // As on the right, an empty disk path also clears the left image browser when that
                // browser still holds a folder.
                if (string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(ImageBrowserLeft.CurrentPath))
                    ImageBrowserLeft.ChangePath(string.Empty);

                ViewModel.LeftBrowserDic[BrowserView.ImageFolder].CurrentPath = path;
                ViewModel.LeftBrowserDic[BrowserView.FileFolder].CurrentPath = path;
                if (SetBrowserTypeWhenPathChanged(FileBrowserLeft, ImageBrowserLeft, path))
                    ViewModel.LeftBrowser = ViewModel.LeftBrowserDic[BrowserView.ImageFolder];
                else
                    ViewModel.LeftBrowser = ViewModel.LeftBrowserDic[BrowserView.FileFolder];
            }
            else if (browser == ClipThumbnailBrowserLeft)
                ViewModel.LeftBrowserDic[BrowserView.ClipStore].CurrentPath = ClipThumbnailBrowserLeft.CurrentPath;
            else
            {
                // An empty left image store path is likewise recorded as that browser's FTP root
                // path.
                if (string.IsNullOrEmpty(ImageStoreBrowserLeft.CurrentPath))
                {
                    ViewModel.LeftBrowserDic[BrowserView.ImageStore].CurrentPath = ImageStoreBrowserLeft.ViewModel.ImageStoreFTPRootPath;
                }
                else
                {
                    ViewModel.LeftBrowserDic[BrowserView.ImageStore].CurrentPath = ImageStoreBrowserLeft.CurrentPath;
                }
            }

            // Here the refresh of the right image store browser depends only on the right
            // browser's type and the two paths being equal. The left browser's type is not
            // checked.
            if (ImageStoreBrowserRight.CurrentPath == ImageStoreBrowserLeft.CurrentPath && ViewModel.RightBrowser.Type == BrowserView.ImageStore)
                ImageStoreBrowserRight.Refresh();

            checkIsAnyBrowerAtRootPath();
        }

        /// <summary>
        /// Every clip store trigger in this page ends here. It queues a clip store UI update
        /// message for this page instead of changing controls directly.
        /// </summary>
        void UpdateClipStore()
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateClipStoreUIMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// Copy and cut only flip a flag, so pressing copy twice cancels it. The selection is not
        /// captured here; paste reads the left browser's selected paths when it runs.
        /// </summary>
        void ExecuteFileCopy(object sender, ExecutedRoutedEventArgs args)
        {
            ViewModel.IsCopy = !ViewModel.IsCopy;
        }

        void ExecuteFileCut(object sender, ExecutedRoutedEventArgs args)
        {
            ViewModel.IsCut = !ViewModel.IsCut;
        }

        void ExecuteMultiSelectToggle(object sender, ExecutedRoutedEventArgs args)
        {
            SetMultiSelect(!ViewModel.IsMultiSelect);
        }

        /// <summary>
        /// The command parameter is converted to a bool that decides between selecting and
        /// deselecting everything. Only the ClipStore and Disk tabs of the left browser are
        /// handled; Cache does nothing, and any other tab falls through the switch unchanged.
        /// </summary>
        void ExecuteSelectAllToggle(object sender, ExecutedRoutedEventArgs args)
        {
            bool isSelected = System.Convert.ToBoolean(args.Parameter);
            switch (ViewModel.LeftBrowser.TabType)
            {
                case E_Tab.Cache:
                    break;

                case E_Tab.ClipStore:
                    ViewModel.LeftBrowser.SelectAll(ClipThumbnailBrowserLeft, isSelected);
                    break;

                case E_Tab.Disk:
                    ViewModel.LeftBrowser.SelectAll(ImageBrowserLeft, isSelected);
                    break;
            }
            // Multi-select is reapplied with its current value once the selection has changed.
            SetMultiSelect(ViewModel.IsMultiSelect);
        }

        /// <summary>
        /// Asks for a folder name with the on-screen keyboard dialog and creates it in the left
        /// browser's current location. Depending on the left tab, that location is the FTP image
        /// store, a disk folder, or a new bin on the clip store.
        /// </summary>
        void ExecuteFolderCreate(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                keyboard.Input = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/NewFolder").InnerText;
                keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/CreateFolder").InnerText;
                // Tag is set to false before the dialog opens. The check after ShowDialog
                // therefore goes ahead only when the dialog has set Tag to true. An existing Tag
                // value can't carry over from an earlier use.
                keyboard.Tag = false;
                // Special characters and strings are refused only when the left tab is the clip
                // store, where the name becomes a bin name.
                keyboard.IsSpecialCharAllow = !(ViewModel.LeftBrowser.TabType == E_Tab.ClipStore);
                keyboard.IsSpecialStringAllow = !(ViewModel.LeftBrowser.TabType == E_Tab.ClipStore);
                keyboard.ShowDialog();
                if ((bool)keyboard.Tag)
                {
                    string newName = keyboard.Input.ToString();
                    if (ViewModel.LeftBrowser.TabType == E_Tab.ImageStore)
                    {
                        // Image store paths are joined with a forward slash. When a file or folder
                        // with that name already exists, a duplicate message is shown and nothing
                        // is created.
                        string newFolderCheckExtPath = string.Format("{0}/{1}", ViewModel.LeftBrowser.CurrentPath, newName);
                        if (FTPManager.FtpFileOrFolderExists(newFolderCheckExtPath))
                        {
                            ShowDuplicateFileExistMessage(newName);
                            return;
                        }
                        FTPManager.FtpCreateFolder(newFolderCheckExtPath);

                        // The image store browser is refreshed so the new folder appears in the
                        // listing.
                        ImageStoreFTPBrowserRefresh();
                    }
                    else if (ViewModel.LeftBrowser.TabType == E_Tab.Disk)
                    {
                        //newly added folder, new folder will be under the same directory
                        string newFolderCheckExtPath = string.Format("{0}\\{1}", ViewModel.LeftBrowser.CurrentPath, newName);
                        // Collapses the doubled separator that appears when the current path
                        // already ends in a backslash. For example, "C:\" plus "\" plus "New"
                        // gives "C:\\New", which becomes "C:\New".
                        newFolderCheckExtPath = newFolderCheckExtPath.Replace(@"\\", @"\");

                        // This exact path is refused by name. The paste code below uses
                        // C:\Images\Temp\USBTemp3 under it as a staging folder.
                        if (newFolderCheckExtPath.Equals(@"C:\Images\Temp"))
                        {
                            ShowInvalidFolderNameMessage(newName);
                            return;
                        }

                        if (Directory.Exists(newFolderCheckExtPath))
                        {
                            ShowDuplicateFileExistMessage(newName);
                            return;
                        }

                        fileManager.CreateFolder(newFolderCheckExtPath);
                    }
                    else if (ViewModel.LeftBrowser.TabType == E_Tab.ClipStore)
                    {
                        // Bin creation runs on its own thread, under a lock on the page, so the
                        // device calls don't block the UI and don't overlap other clip store work
                        // that locks the page. Exceptions are caught inside the thread because the
                        // outer catch can't see them there.
                        System.Threading.Thread thread = new Thread(delegate()
                        {
                            lock(this)
                            {
                                try
                                {
                                if (Devices.ClipStore.Instance.IsBinExist(newName))
                                {
                                    ShowDuplicateFileExistMessage(newName);
                                    return;
                                }
                                Devices.ClipStore.Instance.CreateBin(newName);
                                // Refreshes the clip thumbnail browser after the bin is created,
                                // so the new bin appears.
                                ClipThumbnailBrowserRefresh();
                                }
                                catch (Exception ex)
                                {
                                    LogManager.LogException(ex);
                                }
                            }
                        });
                        thread.Start();
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// After a Yes in the confirmation dialog, deletes the left browser's selected items. The
        /// route chosen depends on the left tab: Disk, ClipStore or ImageStore. Any other tab does
        /// nothing.
        /// </summary>
        void ExecuteFileDelete(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                if (ShowDialogBox(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Delete").InnerText, MessageBoxButton.YesNo, DialogBoxIcon.Confirmation))
                {
                    List<string> paths = new List<string>();
                    // The selected paths are copied into a new list before any deletion starts, so
                    // the delete helpers work on the selection as it was when the user confirmed.
                    paths.AddRange(ViewModel.LeftBrowser.SelectedPaths.ToList());
                    if (ViewModel.LeftBrowser.TabType == E_Tab.Disk)
                    {
                        DeleteFileInDisk(paths);
                    }
                    else if (ViewModel.LeftBrowser.TabType == E_Tab.ClipStore)
                    {
                        DeleteInSummit(paths);
                    }
                    else if (ViewModel.LeftBrowser.TabType == E_Tab.ImageStore)
                    {
                        DeleteInImageStoreEngine(paths);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Entry point for paste. It resets both abort flags and reads the clip store IP address
        /// into the summitIP field, which the export and import calls below use. It then routes to
        /// the paste method that matches the left tab.
        /// </summary>
        void ExecuteFilePaste(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                ViewModel.IsForceAbort = false;
                isForceAbortAll = false;
                summitIP = PageHelper.IPToString(SystemResources.Frame.SystemConfig_Global.ClipStoreIPAddress);

                // Nothing happens unless copy or cut is pending. Both flags are cleared before the
                // paste starts, so a single paste uses up the pending request, and an empty left
                // selection simply drops it.
                if (ViewModel.IsCopy || ViewModel.IsCut)
                {
                    ViewModel.IsCopy = false;
                    ViewModel.IsCut = false;
                    if (!ViewModel.LeftBrowser.IsSelectedPathEmpty)
                    {
                        switch (ViewModel.LeftBrowser.TabType)
                        {
                            case E_Tab.Disk:
                                PasteFromDisk();
                                break;
                            
                            case E_Tab.ImageStore:
                                PasteFromImageStore();
                                break;
                            
                            case E_Tab.ClipStore:
                                PasteFromClipStore();
                                break;
                        }
                    }

                }

                // Multi-select is switched off after every paste attempt, including when nothing
                // was pending. The background threads started above may still be running at this
                // point.
                SetMultiSelect(false);
            }
            catch (Exception e)
            {
                // Only exceptions from the synchronous part of the paste arrive here; the
                // background threads handle their own. The transfer flag is cleared first so the
                // UI stops showing a transfer in progress.
                ViewModel.IsPasteTransferring = false;
                bool isClipStoreError = false;
                // Two known exception message texts are treated as a lost clip store connection.
                // For those, the localized "disconnected" text is inserted between the
                // paste-failed text and the exception message.
                if (e.Message.Contains("An established connection was aborted by the software in your host machine") || e.Message.Contains("Requested Service not found"))
                    isClipStoreError = true;

                string msg = "";
                if (isClipStoreError)
                {
                    msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/PasteFailed").InnerText + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/SummitDisconnected").InnerText + ": " + e.Message;
                }
                else
                {
                    msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/PasteFailed").InnerText + " " + e.Message;
                }

                LogManager.LogException("Outermost-Block", e);
                this.SetStaticMessage(msg);
            }
        }

        /// <summary>
        /// Pastes the left disk selection into the right pane. The target is either another disk
        /// folder or a clip store bin, and in both cases the work runs on a background thread.
        /// </summary>
        private void PasteFromDisk()
        {
            string sourceDir = ViewModel.LeftBrowser.CurrentPath;
            string targetDir = ViewModel.RightBrowser.CurrentPath;
            // The selection is copied into a new list because the background thread reads it after
            // the UI selection may have been cleared or changed.
            IList<string> selectedPaths = new List<string>();
            foreach (string item in ViewModel.LeftBrowser.SelectedPaths)
                selectedPaths.Add(item);

            if (ViewModel.RightBrowser.TabType == E_Tab.Disk)
            {
                // Pasting into the same folder the files came from is skipped without any message.
                if (!IsSourceAndDestPathIdentical(sourceDir, targetDir))
                {
                    // If there is not enough free space for the selection in the target folder,
                    // the static message is cleared and nothing is copied.
                    bool isFreeSpaceAvailableInHD = IsFreeSpaceAvailableInHDForPaste(selectedPaths, targetDir);
                    if (!isFreeSpaceAvailableInHD)
                    {
                        this.SetStaticMessage(string.Empty);
                        return;
                    }

                    List<string> fileFolderCopyList = GetFilesToBeCopyToHD(selectedPaths, targetDir);
                    // An empty copy list ends the paste silently, and no thread is started.
                    if (fileFolderCopyList.Count == 0)
                        return;
                    Thread t = new Thread(() =>
                        {
                            lock (this)
                            {
                                // Each entry is copied independently. A failure logs the error and
                                // fires a Failed status with the item's name, then the loop moves
                                // on to the next entry.
                                foreach (string fileFolder in fileFolderCopyList)
                                {
                                    string nameOnly = string.Empty;
                                    try
                                    {
                                        if (Directory.Exists(fileFolder))
                                        {
                                            // Folders are reported by their full path, files only
                                            // by their name.
                                            nameOnly = fileFolder;
                                            FireStatusUpdateEvent(E_Operation.Copy, E_Status.Progress, fileFolder, "");
                                            HDMgr.HDCopyFolderToHD(fileFolder, targetDir);
                                        }
                                        else if (File.Exists(fileFolder))
                                        {
                                            FileInfo curFile = new FileInfo(fileFolder);
                                            nameOnly = curFile.Name;
                                            FireStatusUpdateEvent(E_Operation.Copy, E_Status.Progress, curFile.Name, "");
                                            // Files overwrite any existing file with the same name
                                            // in the target folder.
                                            curFile.CopyTo(targetDir + "\\" + curFile.Name, true);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        LogManager.LogException("ExecuteFilePaste-A", e);
                                        FireStatusUpdateEvent(E_Operation.Copy, E_Status.Failed, nameOnly, e.Message);
                                    }
                                }
                                // Completed is fired once after the loop, even when some entries
                                // failed.
                                FireStatusUpdateEvent(E_Operation.Copy, E_Status.Completed, "", "");
                            }
                        });
                    t.Start();
                }
            }
            else if (ViewModel.RightBrowser.TabType == E_Tab.ClipStore)
            {
                // Indexing element zero is reachable only with a non-empty selection, which
                // ExecuteFilePaste checks before it routes here. Only the first selected path
                // decides which drive the transfer route is chosen by.
                string rootPath = selectedPaths[0];
                rootPath = FileFolderSystemHelper.GetRootName(rootPath);
                Thread t = new Thread(() =>
                   {
                       lock (this)
                       {
                           try
                           {
                           List<string> fileFolderCopyList = InvokeGetFilesToBeCopy(targetDir, selectedPaths);
                           // Clips with the same names already in the target bin are deleted
                           // before anything is transferred, so the imported clips replace them.
                           if (fileFolderCopyList.Count > 0)
                           {
                               for (int i = 0; i < fileFolderCopyList.Count; i++)
                               {
                                   string newClip = GetClipNameOnlyFromClipPath(fileFolderCopyList[i]);
                                   string target = targetDir + "/" + newClip;
                                   if (Devices.ClipStore.Instance.IsClipExist(target))
                                   {
                                       Devices.ClipStore.Instance.DeleteClip(target);
                                   }
                               }
                               // Sources on removable, network or removable-fixed drives are
                               // staged through the local temp folder. So is a first file whose
                               // directory equals the root name the helper returned. All other
                               // sources are imported directly from their share path.
                               if (FileFolderSystemHelper.IsRemovableDrive(rootPath) || FileFolderSystemHelper.IsNetworkDrive(rootPath) || (rootPath == (new FileInfo(fileFolderCopyList[0])).DirectoryName) || FileFolderSystemHelper.IsRemovableFixedDrive(rootPath))
                               {
                                   // The free-space check here is against the staging folder,
                                   // because the files are copied to the local disk before they
                                   // reach the clip store.
                                   if (!IsFreeSpaceAvailableInHDForPaste(fileFolderCopyList, @"C:\Images\Temp\USBTemp3"))
                                   {
                                       this.SetStaticMessage(string.Empty);
                                       return;
                                   }
                                   ViewModel.IsPasteTransferring = true;
                                   FileCopy_DiskSources_ToTemp_ToSummit(selectedPaths, @"C:\Images\Temp\USBTemp3", targetDir);
                               }
                               else
                               {
                                   ViewModel.IsPasteTransferring = true;
                                   string sequenceClipName = targetDir;
                                   this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationStarted").InnerText);
                                   this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/WaitingResponseFromClipStore").InnerText);
                                   foreach (string path in fileFolderCopyList)
                                   {
                                       // Derives the share folder and the clip name from each file
                                       // path. For "D:\Media\Shots\take1.final.mov", pathtoget is
                                       // "D:\Media\Shots" and withext is "take1.final.mov". The
                                       // clip name keeps only the text before the first dot,
                                       // "take1", giving "V:/" plus the target bin plus "/take1".
                                       string pathtoget = path.Remove(path.LastIndexOf('\\'));
                                       string shareUNC = LibraryHelper.GetShareUNC(pathtoget);
                                       string[] result = path.Split('\\');
                                       string withext = result[result.Length - 1];
                                       result = withext.Split('.');
                                       string withoutext = result[0];
                                       string directImportClip = @"V:/" + sequenceClipName + "/" + withoutext;
                                       try
                                       {
                                           int copyPercentage;
                                           // ImportClip reports the copy percentage through its
                                           // out parameter. That percentage, together with the
                                           // file name, is added to the status update queue.
                                           bool importClipComplete = Devices.ClipStore.Instance.ImportClip(summitIP, directImportClip, shareUNC + "\\" + withext, out copyPercentage);
                                           AddItemToUpdateStatusQueue(false, withext, copyPercentage, true, "");
                                       }
                                       catch (Exception e)
                                       {
                                           // A failed import shows a paste-failed message for that
                                           // file and clears the transfer flag. The loop then
                                           // continues with the next file.
                                           string msg = GetPasteFailedMsg(withext, e.Message);
                                           LogManager.LogException("ExecuteFilePaste-B", e);
                                           this.SetStaticMessage(msg);
                                           ViewModel.IsPasteTransferring = false;
                                       }
                                   }
                               }
                           }
                           }
                           catch (Exception ex)
                           {
                               // Any other failure inside the thread, such as a failed file list
                               // or free-space lookup, ends the whole transfer. It logs the error
                               // and shows the exception message with the paste-failed text.
                               LogManager.LogException("ExecuteFilePaste-B", ex);
                               this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/PasteFailed").InnerText + " " + ex.Message);
                               ViewModel.IsPasteTransferring = false;
                           }
                       }
                   });
                t.Start();
                // The left image browser selection is cleared on the UI thread straight after the
                // thread starts. The thread works on its own copy of the selection, so this does
                // not affect the transfer.
                ImageBrowserLeft.ClearSelection();
            }
        }

        /// <summary>
        /// Pastes the left clip store selection either onto disk, by exporting each clip, or into
        /// another clip store bin, by copying it on the device. Each route runs on a background
        /// thread.
        /// </summary>
        private void PasteFromClipStore()
        {
            string sourceDir = ViewModel.LeftBrowser.CurrentPath;
            string targetDirPath = ViewModel.RightBrowser.CurrentPath;
            IList<string> selectedPaths = new List<string>();
            foreach (string item in ViewModel.LeftBrowser.SelectedPaths)
                selectedPaths.Add(item);

            bool isUseTempPath = false;

            if (ViewModel.RightBrowser.TabType == E_Tab.Disk)
            {
                // The file extension for exported clips comes from the current export format
                // selection and is appended to every clip name.
                string extFormat = GetClipExtFromExportFormatSelection();
                // oriTargetPathDir keeps the real destination. targetDirPath may be switched to
                // the staging folder below, and the status queue is given the real folder so it
                // knows where staged files belong.
                oriTargetPathDir = targetDirPath;
                string rootPath = targetDirPath;
                rootPath = FileFolderSystemHelper.GetRootName(rootPath);
                // When the destination is on a removable, network or removable-fixed drive, or is
                // the drive root itself, the clips are exported to the local staging folder
                // instead of straight to the destination.
                if (FileFolderSystemHelper.IsRemovableDrive(rootPath) || FileFolderSystemHelper.IsNetworkDrive(rootPath) || (rootPath == targetDirPath) || FileFolderSystemHelper.IsRemovableFixedDrive(rootPath))
                {
                    isUseTempPath = true;
                    targetDirPath = @"C:\Images\Temp\USBTemp3";
                }

                // The copy list is built against the real destination, not the staging folder. An
                // empty list starts no thread at all.
                List<string> fileFolderCopyList = GetFilesToBeCopyToHD(selectedPaths, oriTargetPathDir);
                if (fileFolderCopyList.Count > 0)
                {
                    Thread t = new Thread(() =>
                    {
                        try
                        {
                        // The free-space check uses the folder the clips will actually be written
                        // to, which is the staging folder when staging is in use.
                        bool isFreeSpaceAvailableInHD = InvokeIsFreeSpaceAvailableInHDForClipFromSummit(selectedPaths, targetDirPath);
                        if (!isFreeSpaceAvailableInHD)
                        {
                            this.SetStaticMessage(string.Empty);
                            return;
                        }

                        this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationStarted").InnerText);
                        this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/WaitingResponseFromClipStore").InnerText);
                        foreach (string path in fileFolderCopyList)
                        {
                            // A path that names a bin is exported clip by clip into a subfolder
                            // with the bin's name, which is created if it does not exist. Any
                            // other path is exported as a single clip.
                            if (Devices.ClipStore.Instance.IsBinExist(path) == true)
                            {
                                if (isUseTempPath)
                                {
                                    // When staging is used, this is called once for each bin
                                    // before its clips are exported.
                                    ShowMsgAndInitUSBTempForClipBin(FileFolderSystemHelper.GetDirectoryOrFilename(path));
                                }
                                string shareUNC = LibraryHelper.GetShareUNC(targetDirPath + "\\" + path);
                                List<string> clipsFromBin = Devices.ClipStore.Instance.GetAllClips(path);
                                foreach (string getClipPath in clipsFromBin)
                                {
                                    string[] result = getClipPath.Split('/');
                                    // The clip name is the last "/" segment plus the export
                                    // extension. For example, "V:/Bin1/ClipA" becomes "ClipA.mxf"
                                    // if the selection yields ".mxf".
                                    string clipName = result[result.Length - 1] + extFormat;

                                    // Create folder at the Path
                                    if (!Directory.Exists(targetDirPath + "\\" + path))
                                        Directory.CreateDirectory(targetDirPath + "\\" + path);

                                    ViewModel.IsPasteTransferring = true;
                                    try
                                    {
                                        LogManager.Log(string.Format("Transfer from ClipStore folder to MenuPC. SummitIP:{0}, Path:{1}, shareUNC:{2}, TargetPath:{3}, IsTemp:{4}", summitIP, path, shareUNC, oriTargetPathDir, isUseTempPath));
                                        // The lock covers only the export and the status queue
                                        // entry. The free-space check and the start messages above
                                        // run outside it.
                                        lock(this)
                                        {
                                            int tempValue;
                                            Devices.ClipStore.Instance.ExportClip(summitIP, getClipPath, shareUNC + "\\" + clipName, out tempValue);
                                            AddItemToUpdateStatusQueue(isUseTempPath, clipName, tempValue, false, oriTargetPathDir);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        LogManager.LogException("ExecuteFilePaste-C", e);

                                        string msg = GetPasteFailedMsg(clipName, e.Message);
                                        this.SetStaticMessage(msg);
                                        ViewModel.IsPasteTransferring = false;
                                    }                                  
                                }
                            }
                            else
                            {
                                // A single clip is exported into the target folder itself. Its
                                // share path is worked out from that folder, not from a bin
                                // subfolder.
                                string shareUNC = LibraryHelper.GetShareUNC(targetDirPath);
                                string[] result = path.Split('/');
                                string clipName = result[result.Length - 1] + extFormat;

                                if (isUseTempPath)
                                {
                                    ShowMsgAndInitUSBTempForClip(clipName);
                                }
                                ViewModel.IsPasteTransferring = true;
                                try
                                {
                                    LogManager.Log(string.Format("Transfer from ClipStore to MenuPC. SummitIP:{0}, Path:{1}, shareUNC:{2}, TargetPath:{3}, IsTemp:{4}", summitIP, path, shareUNC, oriTargetPathDir, isUseTempPath));
                                    lock(this)
                                    {
                                        int currPercentage;
                                        Devices.ClipStore.Instance.ExportClip(summitIP, path, shareUNC + "\\" + clipName, out currPercentage);
                                        AddItemToUpdateStatusQueue(isUseTempPath, clipName, currPercentage, false, oriTargetPathDir);
                                    }
                                }
                                catch (Exception e)
                                {
                                    // As in the bin branch, a failed export shows a message for
                                    // that clip, clears the transfer flag and moves on to the next
                                    // path.
                                    LogManager.LogException("ExecuteFilePaste-D", e);

                                    string msg = GetPasteFailedMsg(clipName, e.Message);
                                    this.SetStaticMessage(msg);
                                    ViewModel.IsPasteTransferring = false;
                                }
                            }
                        }
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogException("ExecuteFilePaste-C", ex);
                            this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/PasteFailed").InnerText + " " + ex.Message);
                            ViewModel.IsPasteTransferring = false;
                        }
                    });
                    t.Start();
                }
            }
            else if (ViewModel.RightBrowser.TabType == E_Tab.ClipStore)
            {
                // Copying within the clip store is skipped when the source and target bins are the
                // same.
                if (!IsSourceAndDestPathIdentical(sourceDir, targetDirPath))
                {
                    Thread t = new System.Threading.Thread(() =>
                        {
                            try
                            {
                            List<string> getClipPathList = InvokeGetClipToBeCopyToSummit(selectedPaths, targetDirPath);
                            if (getClipPathList.Count >= 0)
                            {
                                this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationStarted").InnerText);
                                this.SetMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/WaitingResponseFromClipStore").InnerText);
                                foreach (string clipPath in getClipPathList)
                                {
                                    string[] result = clipPath.Split('/');
                                    string clipName = result[result.Length - 1];
                                    try
                                    {
                                        lock (this)
                                        {
                                            ViewModel.IsPasteTransferring = true;
                                            // The destination is built as "V:/" plus the target
                                            // bin plus the clip name. The thumbnail browser is
                                            // refreshed, and a completion message is shown for
                                            // each clip copied.
                                            bool copyClipComplete = Devices.ClipStore.Instance.CopyClip(clipPath, "V:/" + targetDirPath + "/" + clipName);
                                            ClipThumbnailBrowserRefresh();
                                            string msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/Transfer").InnerText + " " + clipName + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/completed").InnerText;
                                            this.SetStaticMessage(msg);
                                            // The transfer flag is set and cleared around each
                                            // individual clip copy rather than once for the whole
                                            // batch.
                                            ViewModel.IsPasteTransferring = false;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        LogManager.LogException("ExecuteFilePaste-E", e);

                                        string msg = GetPasteFailedMsg(clipName, e.Message);
                                        this.SetStaticMessage(msg);
                                        ViewModel.IsPasteTransferring = false;
                                    }
                                }
                            }
                            }
                            catch (Exception ex)
                            {
                                // A failure outside the per-clip handling, such as while building
                                // the clip list, ends the whole copy with a paste-failed message.
                                LogManager.LogException("ExecuteFilePaste-E", ex);
                                this.SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/PasteFailed").InnerText + " " + ex.Message);
                                ViewModel.IsPasteTransferring = false;
                            }
                        });
                    t.Start();
                }
            }
            // Clears the left clip browser selection on every call, whether or not a transfer was
            // started. The threads keep their own copy of the selection.
            ClipThumbnailBrowserLeft.ClearSelection();
        }
    }
}
