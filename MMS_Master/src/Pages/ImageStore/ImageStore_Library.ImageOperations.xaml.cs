/*
 * Implements the page's file, clip and image transfer operations, and the keypad and keyboard
 * handlers that feed them. Most long-running work runs on a new thread that locks the page
 * instance, so those workers run one at a time. Progress and outcome are reported through
 * FireStatusUpdateEvent, and modal dialogs are marshalled to the UI thread through the Dispatcher
 * when a worker needs an answer. Execute resets the run state, validates the range text box and
 * dispatches to a strategy keyed by ViewModel.ImageOperation. The strategies then use SaveImages,
 * LoadImageStoreImages or SaveImageStoreImages, which queue jobs on cacheManager or copy files.
 * Cancel sets ImageStoreDelegationModel.Instance.IsCancellingCopy, which those transfer loops
 * poll, and Execute clears it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using LogNut;
using MMS_Master;
using MMS_Master.Utility;
using MMS_Master.CustomControls;
using MMS_Master.Pages.FileOps;
using MMS_Master.Localization;
using Devices;
using SharedEnums;
using Devices.ImageStore;


namespace MMS_Master.Pages.ImageStore
{
	public partial class ImageStore_Library : PageBase
    {
        #region File Operations

        /// <summary>
        /// Copies each item selected in the left browser into the right browser's current folder
        /// over FTP, but only when the right tab is an ImageStore tab. Any other tab type makes
        /// this method do nothing.
        /// </summary>
        private void PasteFromImageStore()
        {
            // Read once on the calling thread, so every copy started below targets the same folder
            // even if the right browser navigates away while the copies are still queued.
            string targetDir = ViewModel.RightBrowser.CurrentPath;

            if (ViewModel.RightBrowser.TabType == E_Tab.ImageStore)
            {
                foreach (string selectedPath in ViewModel.LeftBrowser.SelectedPaths)
                {
                    string sourcePath = selectedPath;

                    // A selection whose source and destination are the same path is skipped, so no
                    // thread is started for it.
                    if (IsSourceAndDestPathIdentical(sourcePath, targetDir))
                        continue;

                    // One thread is started per selection. The lock on the page makes the copies
                    // run one after another, but in no guaranteed order.
                    new Thread(new ThreadStart(() =>
                    {
                        lock (this)
                        {
                            try
                            {
                            this.SetMessage(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationStarted").InnerText);
                            FTPManager.FTPCopyFolderToFTP(sourcePath, targetDir, true);
                            // Completed is reported and the FTP browser is refreshed after each
                            // copy, not once for the whole selection.
                            FireStatusUpdateEvent(E_Operation.Copy, E_Status.Completed, "", "");
                            ImageStoreFTPBrowserRefresh();
                            }
                            catch (Exception ex)
                            {
                                LogManager.LogException(ex);
                                // A failure is reported with the source path and exception text.
                                // It affects only this selection, because every selection has its
                                // own thread.
                                FireStatusUpdateEvent(E_Operation.Copy, E_Status.Failed, sourcePath, ex.Message);
                            }
                        }
                    })).Start();
                }
            }
        }

        /// <summary>
        /// Deletes local files and folders on one background thread, in list order, reporting a
        /// Progress event with each item's name before deleting it.
        /// </summary>
        private void DeleteFileInDisk(IList<string> paths)
        {
            try
            {
                new Thread(new ThreadStart(() =>
                {
                    lock (this)
                    {
                        try
                        {
                            foreach (string path in paths)
                            {
                                string name = FileFolderSystemHelper.GetDirectoryOrFilename(path);
                                FireStatusUpdateEvent(E_Operation.Delete, E_Status.Progress, name, "");

                                // A path that is not an existing directory is handed to
                                // DeleteFile, including paths that do not exist at all.
                                if (Directory.Exists(path))
                                {
                                    FileFolderSystemHelper.DeleteDirectory(path);
                                }
                                else
                                {
                                    FileFolderSystemHelper.DeleteFile(path);
                                }
                            }
                            // Completed is reported only when every path was deleted. The first
                            // exception stops the loop and reports Failed with the exception
                            // message instead.
                            FireStatusUpdateEvent(E_Operation.Delete, E_Status.Completed, "", "");
                        }
                        catch (Exception ex)
                        {
                            LogManager.LogException(ex);
                            FireStatusUpdateEvent(E_Operation.Delete, E_Status.Failed, "", ex.Message);
                        }
                    }
                })).Start();
            }
            catch (Exception ex)
            {
                // This catch only sees failures in creating or starting the thread, because
                // exceptions inside the thread are handled by the inner catch.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Deletes clip store entries on a background thread. A selected name that resolves to an
        /// existing bin has all its clips deleted and then the bin itself; any other name is
        /// treated as a single clip.
        /// </summary>
        private void DeleteInSummit(IList<string> selectedPaths)
        {
            new Thread(new ThreadStart(() =>
            {
                lock (this)
                {
                    try
                    {
                        foreach (string selectedPath in selectedPaths)
                        {
                            // Set on every iteration and cleared after the try/catch, so the busy
                            // flag is also reset when an exception ends the loop.
                            ViewModel.IsBusyDeleting = true;
                            string binName = GetClipNameFromClipSelectedName(selectedPath);

                            if (Devices.ClipStore.Instance.IsBinExist(binName))
                            {
                                List<string> clips = Devices.ClipStore.Instance.GetAllClips(binName);
                                if (clips.Count > 0)
                                {
                                    foreach (string clip in clips)
                                    {
                                        string clipURI = GetImageURIFromClipSelectedName(clip);
                                        // The true argument lets each clip that fails to delete
                                        // offer the consolidation prompt. A failed clip does not
                                        // stop deletion of the bin's remaining clips.
                                        DeleteClipFromSummit(clipURI, true);
                                    }
                                }

                                FireStatusUpdateEvent(E_Operation.Delete, E_Status.Progress, binName, "");
                                // The bin is removed only after its clips have been processed. If
                                // DeleteBin fails, the whole operation stops and any later
                                // selections are not processed.
                                if (!Devices.ClipStore.Instance.DeleteBin(binName))
                                {
                                    FireStatusUpdateEvent(E_Operation.Delete, E_Status.Failed, binName, "");
                                    // Cleared here because the return skips the reset at the end
                                    // of the lock block.
                                    ViewModel.IsBusyDeleting = false;
                                    return;
                                }
                                FireStatusUpdateEvent(E_Operation.Delete, E_Status.Completed, binName, "");
                            }
                            else
                            {
                                string clipURI = GetImageURIFromClipSelectedName(selectedPath);
                                DeleteClipFromSummit(clipURI, true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogException(ex);
                        // Failed is reported without a name, because the exception may come from
                        // any item.
                        FireStatusUpdateEvent(E_Operation.Delete, E_Status.Failed, "", "");
                    }
                    ViewModel.IsBusyDeleting = false;
                }
            })).Start();
        }

        /// <summary>
        /// Deletes FTP entries on a background thread. Paths that no longer exist are skipped
        /// silently, files are deleted directly and folders recursively.
        /// </summary>
        private void DeleteInImageStoreEngine(IList<string> selectedPaths)
        {
            new Thread(new ThreadStart(() =>
            {
                lock (this)
                {
                    try
                    {
                        foreach (string selectedPath in selectedPaths)
                        {
                            ViewModel.IsBusyDeleting = true;
                            if (FTPManager.FtpFileOrFolderExists(selectedPath))
                            {
                                if (!FTPManager.FtpIsDirectory(selectedPath))
                                {
                                    FTPManager.FtpDeleteFile(selectedPath);
                                }
                                else
                                {
                                    FTPManager.FtpDeleteFolderRecursively(selectedPath);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogException(ex);
                        // No per-item events are raised here; Failed is only reported when an
                        // exception ends the loop, which also skips the remaining paths.
                        FireStatusUpdateEvent(E_Operation.Delete, E_Status.Failed, "", "");
                    }
                    ViewModel.IsBusyDeleting = false;
                    // The refresh runs after success or failure, so the browser always shows what
                    // was actually removed.
                    ImageStoreFTPBrowserRefresh();
                }
            })).Start();
        }

        /// <summary>
        /// Deletes one clip and reports the result. A missing clip and a refused delete both report
        /// Failed; a successful delete reports Completed.
        /// </summary>
        private void DeleteClipFromSummit(string clipURI, bool consolidate)
        {
            string name = FileFolderSystemHelper.GetDirectoryOrFilename(clipURI);
            FireStatusUpdateEvent(E_Operation.Delete, E_Status.Progress, name, "");

            if (!Devices.ClipStore.Instance.IsClipExist(clipURI))
            {
                FireStatusUpdateEvent(E_Operation.Delete, E_Status.Failed, name, "");
            }
            else if (!Devices.ClipStore.Instance.DeleteClip(clipURI))
            {
                FireStatusUpdateEvent(E_Operation.Delete, E_Status.Failed, name, "");

                // Only a refused delete can lead to the consolidation prompt. A clip that does not
                // exist never offers it.
                if (consolidate)
                {
                    bool accepted = false;
                    // Called from worker threads, so the dialog is shown through a synchronous
                    // Invoke at Send priority. The worker blocks, still holding the page lock,
                    // until the user answers. On the UI thread, or with no Dispatcher, the dialog
                    // is called directly.
                    if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                    {
                        accepted = (bool)this.Dispatcher.Invoke(DispatcherPriority.Send, new ShowConsolidateDialogCallBack(ShowConsolidateDialog), clipURI);
                    }
                    else
                    {
                        accepted = ShowConsolidateDialog(clipURI);
                    }

                    if (accepted)
                    {
                        // Consolidation runs only when the user accepts, and it runs on the
                        // calling thread.
                        ConsolidateMedia(clipURI);
                    }
                }
            }
            else
            {
                FireStatusUpdateEvent(E_Operation.Delete, E_Status.Completed, name, "");
            }
        }

        private bool ShowConsolidateDialog(string clipURI)
        {
            // The clip's name with extension is formatted into the localized confirmation
            // template. The dialog must be created on the UI thread, which DeleteClipFromSummit
            // ensures.
            string clipName = FileOpsHelper.GetNameExtFromFullPath(clipURI);
            string msgContent = string.Format(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ConsolidateMediaConfirmation").InnerText, clipName);

            Dialog_Box box = new Dialog_Box(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText, msgContent, MessageBoxButton.YesNo);
            box.Owner = System.Windows.Application.Current.MainWindow;
            box.Topmost = true;
            box.MMS_Icon = DialogBoxIcon.Error;
            box.Tag = clipURI;
            box.messageTextBox.FontSize = 14d;
            box.ShowDialog();

            // The result is whatever the dialog reports as accepted after the modal ShowDialog
            // returns.
            return box.IsAccepted;
        }

        #endregion

        #region Keyboard Interface

        private void OnKeyboardEnter(object sender, object value)
        {
            try
            {
                // Tag true records that the entry was confirmed. OnKeyboardCancel stores false, so
                // code reading Tag can tell the two endings apart.
                keyboard.Tag = true;
                // All browsers are refreshed before the keyboard is hidden. A refresh exception is
                // logged, and the keyboard then stays visible.
                RefreshAllBrowser();
                keyboard.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnKeyboardCancel(object sender)
        {
            keyboard.Tag = false;
        }

        #endregion

        #region Image Operation methords

        /// <summary>
        /// execute imageops select command handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ExecuteImageOperationSelect(object sender, ExecutedRoutedEventArgs args)
        {
            // A null parameter leaves the current operation unchanged. A non-null parameter must
            // be an ImageOperation, or the cast throws InvalidCastException.
            if (args.Parameter != null)
            {
                ViewModel.ImageOperation = (ImageOperation)args.Parameter;
            }
        }

        /// <summary>
        /// image ops cancel command handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ExecuteImageOperationCancel(object sender, ExecutedRoutedEventArgs args)
        {
            // Routed command entry point; all the cancellation work is in CancelImageOperation so
            // it can also be called directly.
            CancelImageOperation();
        }

        private void CancelImageOperation()
        {
            try
            {
                //cancel save
                ClearSaveQueue();

                FTPManager.StopOperation();

                //Cancel load
                if (ViewModel.IsImageOpExecuting)
                {
                    // These flags are polled by the transfer loops. IsCancellingCopy stops
                    // SaveImages, LoadImageStoreImages and SaveImageStoreImages at their next
                    // item, and stays set until the next Execute clears it.
                    shouldDoConversion = false;
                    ViewModel.IsLoading = false;
                    ViewModel.IsImageOpExecuting = false;
                    ImageStoreDelegationModel.Instance.IsCancellingCopy = true;
                    FTPManager.IsOpCancelled = true;

                    // A download job cancels the save for the right browser's current directory.
                    // Any other job type cancels the load instead.
                    if (ViewModel.ExecutingJob == SharedEnums.eJobActivity.IMAGE_DL)
                    {
                        cacheManager.CancelSave(GetCurrentDirPath(ViewModel.RightBrowser.Type));
                    }
                    else
                    {
                        cacheManager.CancelLoad();
                    }

                    //cancel conversion process 
                    Process[] pname = Process.GetProcessesByName("ImageStoreConverterApp");
                    // Only the first process found with each name is killed. Any further instances
                    // with the same name keep running.
                    if (pname.Length != 0)
                        pname[0].Kill();

                    //cancel convert
                    pname = Process.GetProcessesByName("ffmpeg");
                    if (pname.Length != 0)
                        pname[0].Kill();

                    pname = Process.GetProcessesByName("ffprobe");
                    if (pname.Length != 0)
                        pname[0].Kill();
                }

                //cancel backup or restore
                if (MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.Backup)
                {
                    if (ImageStoreBackup_ViewModel.Instance.IsRestoring)
                    {
                        ImageStoreBackup_ViewModel.Instance.RestoreCacheCancel();
                    }
                    else
                    {
                        ImageStoreBackup_ViewModel.Instance.BackupCacheCancel();
                    }
                }
                else if (MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.RestoreLoad)
                {
                    ImageStoreBackup_ViewModel.Instance.ImageReStoreLoadCancel();
                }
                else if (MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.RestoreSave)
                {
                    ImageStoreBackup_ViewModel.Instance.ImageReStoreSaveCancel();
                }
            }
           catch (Exception ex)
            {
                // Any failure in the sequence is logged, and the steps after it are skipped.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// image ops execute command handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ExecuteImageOperationExecute(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Per-run error state and the cancel flag are reset before validation, so a
                // previous run's failures or cancel do not affect this run.
                failedConvertList.Clear();
                conversionErrorDlgResult = MMS_DialogResult.None;
                isJobItemStateError = false;
                ImageStoreDelegationModel.Instance.IsCancellingCopy = false;

                // When validation fails the user has already been shown a caution dialog, so the
                // method just returns.
                if (!ValidateExecuteUserInput())
                    return;

                List<RangeIDPair> rangePairs = GetRangePairs(ImagesRange_TB.Text);
                // The range text is parsed into ID pairs and passed to the strategy registered for
                // the selected operation. An operation with no entry throws KeyNotFoundException,
                // which is caught below.
                _dictionaryStrategyImageOperations[ViewModel.ImageOperation].Execute(this, rangePairs);
            }
            catch (Exception ex)
            {
                // The status message is cleared so a half-started operation does not leave stale
                // text on screen.
                this.SetMessage("");
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Keypad Interface

        private void OnImagesRangeTB_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TextBox textBox = sender as TextBox;
                if (textBox != null)
                {
                    // The text box is stored in Tag so the Enter handler knows where to write the
                    // result. The keypad is pre-filled with the current text.
                    keypad.Tag = textBox;
                    keypad.Input = textBox.Text;
                    keypad.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnRegistryKeyPadEnter(object sender, object value)
        {
            try
            {
                keypad.Visibility = Visibility.Collapsed;

                // A keypad error shows the range error message, but the returned value is still
                // written into the text box below.
                if (keypad.ErrorCode.Equals(ERRORCODE))
                {
                    ShowErrorMsg(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Common/RangeError").InnerText);
                }

                TextBox textBox = keypad.Tag as TextBox;
                if (textBox != null)
                {
                    // A null value throws NullReferenceException here, which is caught and logged,
                    // leaving the text box unchanged.
                    textBox.Text = value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnRegistryKeyPadCancel(object sender)
        {
            keypad.Visibility = Visibility.Collapsed;
        }

        private void OnStartRegisterTBInput_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TextBox textBox = sender as TextBox;
                if (textBox != null)
                {
                    swrKeypad.Tag = textBox;
                    // Seeds the keypad with the current number, or 1 when the box is empty. Text
                    // that is not a non-negative integer within UInt32 range makes Convert throw,
                    // and the exception is logged without showing the keypad.
                    if (textBox.Text != string.Empty)
                    {
                        swrKeypad.Input = System.Convert.ToUInt32(textBox.Text);
                    }
                    else
                    {
                        swrKeypad.Input = System.Convert.ToUInt32(1);
                    }
                    swrKeypad.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnStartRegisterKeyPadEnter(object sender, object value)
        {
            try
            {
                swrKeypad.Visibility = Visibility.Collapsed;

                int startRegister = 0;
                TextBox textBox = swrKeypad.Tag as TextBox;
                if (textBox != null)
                {
                    // Accepts only integers from 1 to 8999 inclusive, read from the keypad's text
                    // rather than from value. For example, "abc" fails the parse, "9000" fails the
                    // upper bound, and "0" or "-5" fail the lower bound.
                    if (!(int.TryParse(swrKeypad.Text_Input.Text, out startRegister) && startRegister <= 8999) || startRegister < 1)
                    {
                        ShowErrorMsg(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Common/RangeError").InnerText);
                        // Rejected input clears the box, so ValidateExecuteUserInput will then
                        // block execution if the start register option is checked.
                        textBox.Text = string.Empty;
                    }
                    else
                    {
                        // Writes the parsed number back in normalised form, so "0042" becomes
                        // "42".
                        textBox.Text = startRegister.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnStartRegisterKeyPadCancel(object sender)
        {
            swrKeypad.Visibility = Visibility.Collapsed;
        }

        #endregion

        #region validation

        private bool ValidateExecuteUserInput()
        {
            // An empty range aborts execution with a caution dialog. The range is only checked for
            // emptiness here; its contents are parsed later by GetRangePairs.
            if (string.IsNullOrEmpty(ImagesRange_TB.Text))
            {
                ShowDialogBox(
                      MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText,
                      string.Format("{0} \n{1}",
                      MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Library/ImageTextBoxValueIsEmpty"),
                      MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Library/ExecutionAbort")),
                      MessageBoxButton.OK, DialogBoxIcon.Caution, 20);
                return false;
            }
            else if (StartRegister_chkBox.IsChecked.Value && string.IsNullOrEmpty(StartRegister_TB.Text))
            {
                ShowDialogBox(
                         MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText,
                         string.Format("{0} \n{1}",
                         MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Library/StarIDTextBoxValueIsEmpty"),
                         MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Library/ExecutionAbort")),
                         MessageBoxButton.OK, DialogBoxIcon.Caution, 15);
                return false;
            }
            return true;
        }

        #endregion

        #region temporary folder manipulation

        /// <summary>
        /// clears out the temporary folder
        /// </summary>
        private void ClearTempDirectory()
        {
            try
            {
                // Every file directly inside USBTemp2 is deleted. Subfolders and their contents
                // are not touched.
                DirectoryInfo usbTempDir = new DirectoryInfo(@"C:\Images\Temp\USBTemp2");

                if (usbTempDir.Exists)
                {
                    foreach (FileInfo file in usbTempDir.GetFiles())
                    {
                        FileFolderSystemHelper.DeleteFile(file.FullName);
                    }
                }

                DirectoryInfo tempDir = new DirectoryInfo(@"C:\Images\Temp");

                if (tempDir.Exists)
                {
                    foreach (FileInfo file in tempDir.GetFiles())
                    {
                        // In the parent Temp folder only .EIF and .ISF files are removed. ToUpper
                        // makes the match case-insensitive, so "a.eif" also matches.
                        if (file.Extension.ToUpper().Equals(".EIF") ||
                           file.Extension.ToUpper().Equals(".ISF"))
                        {
                            FileFolderSystemHelper.DeleteFile(file.FullName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The first failing delete ends both passes, leaving the remaining files in place,
                // and the error is only logged.
                LogManager.LogException(ex);
            }
        }

        private bool PrepLocalTempImageFolder()
        {
            try
            {
                //if temp directory exists from last run, clean it out
                if (FileFolderSystemHelper.IsDirectoryExist(@"C:\Images\Temp"))
                {
                    // An existing folder is cleaned out and a missing one is created, so on
                    // success an empty temp folder is ready for the run.
                    FileFolderSystemHelper.CleanupDirectory(@"C:\Images\Temp");
                }
                else
                {
                    FileFolderSystemHelper.CreateFolderRecursively(@"C:\Images\Temp");
                }

                return true;
            }
            catch (Exception ex)
            {
                // On failure the folder path and the current stack trace are logged, and false
                // tells the caller to abort.
                string msg = String.Format("Unable to create temp image folder {0}", @"C:\Images\Temp");
                LogManager.LogException(msg, ex);
                LogManager.LogDebug(string.Format("StackTrace: {0}", System.Environment.StackTrace));
                return false;
            }
        }

        #endregion

        #region Save Image

        /// <summary>
        /// Handle the Input operation of input device
        /// Save Images to M10000
        /// </summary>
        /// <param name="pair"></param>
        private void SaveImages(RangeIDPair pair)
        {
            // Set on the worker thread once any ID resolves to a cached image, then read at the
            // end to decide whether the executing flag can be cleared.
            bool savingImages = false;

            //Validate Shared Directory existing on Mocha Node before Image Transfer Operation from Surface
            string mochaPath = SystemResources.Frame.SystemConfig.MochaSharedDirectoryImageStore;
            bool isMocha = Devices.Frame.Instance.IsMocha;

            // On a Mocha node the transfer reads from the shared directory, so a missing or empty
            // path shows a caution dialog and aborts before any state changes.
            if (isMocha && (mochaPath == null || mochaPath.Length == 0))
            {
                string msgCaption = "Shared Directory Not Set";
                string msgContent = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/Mocha/SharedDirectoryNotSet").InnerText;
                Dialog_Box box = new Dialog_Box(msgCaption, msgContent, MessageBoxButton.OK);
                box.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                box.Owner = System.Windows.Application.Current.MainWindow;
                box.Topmost = true;
                box.MMS_Icon = DialogBoxIcon.Caution;
                box.ShowDialog();
                return;
            }

            try
            {
                // A cancel that arrived before this point stops the save without queueing
                // anything.
                if (ImageStoreDelegationModel.Instance.IsCancellingCopy) return;

                List<IDPair> idPairs = GetProcessIDPair(pair);

                // Kept in a field so the worker thread, the FtpDetail entries and the Mocha copy
                // all use the folder that was current when the save started.
                oriTargetPathDir = this.ViewModel.RightBrowser.CurrentPath;
                
                //ori target path is invalid
                if (string.IsNullOrEmpty(oriTargetPathDir))
                {
                    ShowErrorMsg(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidDestPath").InnerText);
                    return;
                }

                string rootPath = FileFolderSystemHelper.GetRootName(oriTargetPathDir);

                bool isTempInit = false;

                ViewModel.IsImageOpExecuting = true;

                // check if images already exist in target image browser
                bool hasImageInTarget = false;
                // Checks whether any target ID is already present in the right browser. For
                // example, pairs 5→12 and 6→13 trigger the prompt if the browser already holds
                // image 13.
                var imagesTargetBrowser = this.ImageBrowserRight.Images;
                foreach (var image in imagesTargetBrowser)
                {
                    IDPair res = idPairs.Find(delegate (IDPair a) { return a.ToID == image.ImageID; });
                    if (res != null)
                    {
                        hasImageInTarget = true;
                        break;
                    }
                }
                // show dialog box to ask overwrite
                if (hasImageInTarget)
                {
                    if (!ShowOverwriteImagesMsg())
                    {
                        // Declining the overwrite clears the executing flag, because no worker
                        // thread will be started to clear it.
                        ViewModel.IsImageOpExecuting = false;
                        return;
                    }
                }
                
                // Both FTP working folders under the Image Store root are created before the
                // worker starts using them.
                CheckAndCreateFTPFolder(string.Format("{0}/{1}", ImageStoreBrowserRight.ViewModel.ImageStoreFTPRootPath, "ISFTPTemp"));
                CheckAndCreateFTPFolder(string.Format("{0}/{1}", ImageStoreBrowserRight.ViewModel.ImageStoreFTPRootPath, FTPManager.FTPTempDir));

                // Unlike the other workers in this page, this thread takes no lock on the page.
                new Thread(new ThreadStart(() =>
                {
                    this.SetMessage("Transferring Images....");

                    //go through each ID in range
                    foreach (var item in idPairs)
                    {
                        // Polled before each item, so a cancel stops queueing part-way through the
                        // range.
                        if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                        {
                            this.SetMessage("Image Operation Cancelled");
                            this.SetMessage("");
                            break;
                        }

                        ImageListItem imageItem = SystemResources.Frame.ImageStore.GetCacheItemByID(item.FromID);

                        //skip this and go to next item in range below this foreach
                        if (imageItem == null)
                        {
                           // IDs with no cached image are skipped in both passes over the range.
                           continue;
                        }

                        savingImages = true;
                        string targetDir = string.Format("{0}/{1}", ImageStoreBrowserRight.ViewModel.ImageStoreFTPRootPath, FTPManager.FTPTempDir);

                        //root path found, a removable drive?
                        if (FileFolderSystemHelper.IsRemovableDrive(rootPath) || FileFolderSystemHelper.IsRemovableFixedDrive(rootPath))
                        {
                            //init the temp save folder if not init yet
                            if (!isTempInit)
                            {
                                ShowMsgAndInitUSBTemp();
                                isTempInit = true;
                            }

                            enqueueSaveItem.Add(new FtpDetail(item.ToID, imageItem.ImageComponents, true,
                                                targetDir, true, @"C:\Images\Temp\USBTemp2", oriTargetPathDir));


                        }
                        else
                        {
                            enqueueSaveItem.Add(new FtpDetail(item.ToID, imageItem.ImageComponents, true,
                                 targetDir, false, oriTargetPathDir, oriTargetPathDir));

                        }
                    }
                   
                    // Checked again after the queueing pass, so a cancel during that pass skips
                    // the whole transfer pass.
                    if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                    {
                        this.SetMessage("Image Operation Cancelled");
                        this.SetMessage("");
                    }
                    else
                    {
                        // Second pass over the same range. It copies from the Mocha shared
                        // directory or queues a download job on cacheManager for each cached
                        // image.
                        foreach (var item in idPairs)
                        {
                            ImageListItem imageItem = SystemResources.Frame.ImageStore.GetCacheItemByID(item.FromID);

                            //skip this and go to next item in range below this foreach
                            if (imageItem == null)
                            {
                                continue;
                            }

                            if (isMocha == true)
                            {
                                //copy files from mocha directory into target directory
                                try
                                {
                                    // The file with the image's name is copied from the shared
                                    // directory into the target folder, overwriting an existing
                                    // file. A failure is logged, and the next image is still
                                    // copied.
                                    string outpath = oriTargetPathDir + @"\" + imageItem.ImageName;
                                    FileInfo ifile = new System.IO.FileInfo(mochaPath + @"\" + imageItem.ImageName);
                                    ifile.CopyTo(outpath, true);
                                }
                                catch (Exception ex)
                                {
                                    LogManager.LogException(ex);
                                }
                               
                            }
                            else
                            {
                                // The clip length is converted to UInt16, so lengths above 65535
                                // throw OverflowException.
                                cacheManager.LoadSaveImageStore(FTPManager.FTPTempDir, item.FromID, item.ToID, System.Convert.ToUInt16(imageItem.ClipLength), eElements.ELEMENT_0, imageItem.ImageName,
                                                imageItem.ImageLineRate, eVideoFrameRate.VF_60, eJobActivity.IMAGE_DL, eJobListState.QUEUED);
                            }
                        }
                        this.SetMessage("Image Transfer Complete....");
                    }
                    // Because == binds tighter than |, this reads as "nothing was saved, or this
                    // is a Mocha node". Otherwise the flag stays set while the queued cacheManager
                    // jobs run.
                    if (!savingImages | isMocha == true)
                        ViewModel.IsImageOpExecuting = false;
                })).Start();
            }
            catch (Exception ex)
            {
                // This catch only covers the work done before the worker starts; the thread body
                // has no catch of its own apart from the Mocha copy.
                LogManager.LogException(ex);

                ShowErrorMsg("Save failed " + ex.Message);
            }
        }

        #endregion

        #region Save Queue related methods

        private void Cleanup()
        {
            // The queue is cleared before the temporary files that queued items may refer to are
            // deleted.
            ClearSaveQueue();
            ClearTempDirectory();
        }

        private void ClearSaveQueue()
        {
            //clear out saving queue
            queue.Clear();
            // Empties the pending queue, resets the downloading flag and clears the enqueued save
            // details. CancelImageOperation and Cleanup both call it.
            isDownloading = false;
            EnqueueSaveItemClear();
        }

        #endregion

        #region Message Related

        private bool ShowOverwriteImagesMsg()
        {
            bool result = false;

            // When called from a worker thread, the method re-invokes itself on the UI thread and
            // blocks until the dialog closes, then returns that call's result.
            if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
            {
                result = (bool)this.Dispatcher.Invoke(DispatcherPriority.Send, new GenericMessageDelegateCallBack(ShowOverwriteImagesMsg));
            }
            else
            {
                string msgCaption = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                string msgContent = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/BackupRestore/ImageBackupConfirmation").InnerText;

                Dialog_Box box = new Dialog_Box(msgCaption, msgContent, MessageBoxButton.YesNo);
                box.Owner = System.Windows.Application.Current.MainWindow;
                box.Topmost = true;
                box.MMS_Icon = DialogBoxIcon.Info;
                box.ShowDialog();

                // The answer is read from the dialog's Tag as a Windows Forms DialogResult. Only
                // No declines; any other result counts as consent to overwrite.
                if ((System.Windows.Forms.DialogResult)box.Tag == System.Windows.Forms.DialogResult.No)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return result;
        }

        #endregion

        #region Load Image from Image Store

        /// <summary>
        /// get actual suit name by frame ID
        /// </summary>
        /// <returns></returns>
        private string getSuitName()
        {
            // A null suite property leaves FRAME_ID_0, so the default name is "suite1".
            SharedEnums.SuiteIDType frameID = SharedEnums.SuiteIDType.FRAME_ID_0;

            string suiteName = "suite1";

            if (SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property != null)
            {
                // The raw property value is converted to a SuiteIDType. For example, FRAME_ID_2
                // maps to "suite3" below.
                frameID = ((SuiteIDType)SuiteIDType.ToObject(typeof(SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property));
            }

            switch (frameID)
            {
                case SharedEnums.SuiteIDType.FRAME_ID_0:
                    suiteName = "suite1";
                    break;
                case SharedEnums.SuiteIDType.FRAME_ID_1:
                    suiteName = "suite2";
                    break;
                case SharedEnums.SuiteIDType.FRAME_ID_2:
                    suiteName = "suite3";
                    break;
                case SharedEnums.SuiteIDType.FRAME_ID_3:
                    suiteName = "suite4";
                    break;
                default:
                    // An unrecognised suite value is logged, and "suite1" is returned.
                    LogManager.LogDebug("getSuitName invalid current suite ID. Continuing...");
                    break;
            }

            return suiteName;
        }

        /// <summary>
        /// Handle the Output operation of Input Device
        /// Load Images from M10000
        /// </summary>
        private void LoadImageStoreImages(RangeIDPair pair)
        {
            // Queues upload jobs from the left Image Store browser, checking the cancel flag once
            // before starting and again before each item.
            if (ImageStoreDelegationModel.Instance.IsCancellingCopy) return;

            List<IDPair> idPairs = GetProcessIDPair(pair);

            new Thread(new ThreadStart(() =>
            {
                lock (this)
                {
                    try
                    {
                        foreach (var item in idPairs)
                        {
                            if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                            {
                                break;
                            }

                            ImageStoreItem sourceImage = this.ImageStoreBrowserLeft.FindImage(item.FromID);

                            // Only transfer the image if it has data
                            if (sourceImage != null && sourceImage.Content == "Y")
                            {
                                if (sourceImage.FileName.Contains(sourceImage.Name))
                                {
                                    // The folder path is built by removing "/Name" and then
                                    // "suiteN/" from the file name. For example,
                                    // "suite2/bank/pic1" with name "pic1" on suite2 becomes
                                    // "bank". Replace removes every occurrence of each piece.
                                    string path = sourceImage.FileName.Replace(string.Format("/{0}", sourceImage.Name), string.Empty);
                                    path = path.Replace(string.Format("{0}/", getSuitName()), string.Empty);

                                        cacheManager.LoadSaveImageStore(path, item.FromID, 
                                            item.ToID, 0, eElements.ELEMENT_0,
                                            sourceImage.Name, eRefType.REF_TYPE_VUI,
                                            eVideoFrameRate.VF_60, eJobActivity.IMAGE_UL, eJobListState.QUEUED);

                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogException(ex);
                        // The first exception stops the remaining items and shows the message.
                        ShowErrorMsg("Load Image File failed " + ex.Message);
                    }
                }
            })).Start();
        }

        #endregion

        #region Save Image to Image Store

        /// <summary>
        /// Handle the Output operation of input device
        /// Save images into Image Store
        /// </summary>
        private void SaveImageStoreImages(RangeIDPair pair)
        {
            // Checks the cancel flag before any validation, so a pending cancel ends the call
            // silently.
            if (ImageStoreDelegationModel.Instance.IsCancellingCopy) return;
            
            List<IDPair> idPairs = GetProcessIDPair(pair);

            //there is no current dir path, hense nowhere to upload
            if ( string.IsNullOrEmpty(ImageStoreBrowserRight.CurrentPath) || 
                 ImageStoreBrowserRight.CurrentPath.Equals(ImageStoreBrowserRight.ViewModel.ImageStoreFTPRootPath))
            {
                ShowErrorMsg(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidDestPath").InnerText);
                return;
            }

            //strip out root path
            string destPath = ImageStoreBrowserRight.CurrentPath.Replace(string.Format("{0}/",ImageStoreBrowserRight.ViewModel.ImageStoreFTPRootPath), string.Empty);
            // The target list is read on the calling thread before the worker starts, so the
            // overwrite check uses this snapshot.
            List<IImageStoreBrowserItem> images = ImageStoreBrowserRight.ViewModel.Images;
            
            new Thread(new ThreadStart(() =>
            {
                lock (this)
                {
                    try
                    {
                        // check if images already exist in target image browser
                        bool hasImageInTarget = false;
                         // An empty target folder cannot hold a conflicting ID, so the overwrite
                         // check is skipped.
                         if (images.Count > 0)
                         {
                            foreach (var image in images)
                            {
                                 IDPair res = idPairs.Find(delegate (IDPair a) { return a.ToID == image.ImageID; });
                                 if (res != null)
                                 {
                                     hasImageInTarget = true;
                                     break;
                                 }
                             }

                            // show dialog box to ask overwrite
                            if (hasImageInTarget)
                            {
                                // Declining the overwrite returns before any job is queued. The
                                // dialog is marshalled to the UI thread while this worker holds
                                // the page lock.
                                if (!ShowOverwriteImagesMsg()) return;
                            }
                         }
                        //cachemanager does all the async ftp transferring of all items in selected range
                        foreach(var item in idPairs)
                        {
                            if (ImageStoreDelegationModel.Instance.IsCancellingCopy)
                            {
                                break;
                            }

                            ImageListItem imageItem = SystemResources.Frame.ImageStore.GetCacheItemByID(item.FromID);

                            //skip this and go to next item in range below this foreach
                            if (imageItem == null)
                            {
                                continue;
                            }

                            ImageListItem sourceImage = SystemResources.Frame.ImageStore.GetCacheItemByID(item.FromID);

                            // Each resolved image is queued as a download job with an empty name
                            // and clip length 0. cacheManager then carries out the transfers
                            // asynchronously.
                            cacheManager.LoadSaveImageStore(destPath, item.FromID, item.ToID, 0, eElements.ELEMENT_0, "", eRefType.REF_TYPE_VUI,
                                    eVideoFrameRate.VF_60, eJobActivity.IMAGE_DL, eJobListState.QUEUED);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogException(ex);
                        // The first exception ends the queueing loop, so the remaining items are
                        // not queued.
                        ShowErrorMsg("Save Image File failed " + ex.Message);
                    }
                }
            })).Start();
        }

        #endregion
    }
}
