/*
 * Saves and loads a set of panel preference files (user colours, macro attachments,
 * history/favourites, load-show history and device control prefs) between the application's
 * working directory and a folder named after the job under the chosen target path.
 * CreateFileOpsSaveJob and CreateFileOpsLoadJob check the switcher and disk state, build the
 * shared mCurrfileInfo record and send a Save or Load command to the frame. The overridden steps
 * then do the file work: SaveFilesForSystemStorage and TransferFilesAfterSave write the XML set on
 * save, while TransferFilesBeforeLoad and FileOpsMgrLoad move and read it back on load. Each step
 * finishes by calling its base version. All steps share mCurrfileInfo, mActiveJobQueueItem and the
 * IsOpsCancelled flag, which is polled between steps so a cancel stops the remaining work. Paths
 * are joined with a backslash for IsRemoteStorage or non-FTP targets and with a forward slash for
 * FTP targets.
 */
using Devices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Handles the panel-pref XML file type. It adds the panel-specific save and load work to the
    /// generic job flow of FileOpsMgrBase.
    /// </summary>
    public class FileOpsPanelPrefsMgr : FileOpsMgrBase, IFileOpsFileMgr
    {
        #region Enum
        /// <summary>
        /// Enum for Error code
        /// </summary>
        public enum E_SavePanelXMLError
        {
            /// <summary>
            /// Error codes that record which Panel XML write failed during SavePanelPrefXML.
            /// NoError is the last value, so it is 2 while kUserColorError is 0.
            /// </summary>
            kUserColorError = 0,
            kMacroAttachError,
            NoError
        }
        #endregion
        /// <summary>
        /// Reset to NoError at the start of each SavePanelPrefXML call. Only the colour and
        /// macro-attach steps change it, so a failure while saving history or device prefs still
        /// leaves NoError here. SaveFilesForSystemStorage includes this value in its error log.
        /// </summary>
        public E_SavePanelXMLError SavePanelXMLError = E_SavePanelXMLError.NoError;

        #region constructor
        /// <summary>
        /// Constructor for panel prefs xml save or load
        /// </summary>
        public FileOpsPanelPrefsMgr()
        {
            // Marks every job built by this manager with the panel-pref XML file type.
            FileMgrFileType = SharedEnums.eFileTypes.FILE_TYPE_PANEL_PREF_XML;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Save Panel Preferences
        /// </summary>
        /// <param name="targetPath">Target Destination</param>
        /// <param name="fileName">File Name</param>
        public void CreateFileOpsSaveJob(string targetPath, string fileName)
        {
            // Both checks must pass or nothing is queued; the && short-circuits, so the memory
            // status is not checked when the switcher is not fully operating.
            if (CheckSwitcherFullyOperation() && CheckDiskOperationMemoryStatus(E_FileOpsJobTypes.kFileOpsJobTypeSaving))
            {
                // The next two lines read the job ID and type from mActiveJobQueueItem, so they
                // rely on it describing the job that this call has just set up.
                mCurrfileInfo = CreateCFileInfo(targetPath, _fileMgrFileType, E_FileOpsOperation.Saving, isShowFiles, fileName);
                LogNut.LogManager.LogDebug("***CreateFileOpsSaveJob(PanelPrefsMgr): Sending SAVE Job to frame.  ID = " + mActiveJobQueueItem.JobID + " JobType = " + mActiveJobQueueItem.JobFileType);
                // The frame receives the job's file type and a command path derived from
                // mCurrfileInfo. The rest of the save happens in the overridden steps below.
                SystemResources.Frame.FileIO.Save(mActiveJobQueueItem.JobFileType, GetCommandPath(mCurrfileInfo));
            }           
        }

        /// <summary>
        /// Load Panel Preferences
        /// </summary>
        /// <param name="targetPath">Target Destination</param>
        /// <param name="fileName">File Name</param>
        public void CreateFileOpsLoadJob(string targetPath, string fileName)
        {
            if (CheckSwitcherFullyOperation() && CheckDiskOperationMemoryStatus(E_FileOpsJobTypes.kFileOpsJobTypeLoading))
            {
                mCurrfileInfo = CreateCFileInfo(targetPath, _fileMgrFileType, E_FileOpsOperation.Loading, isShowFiles, fileName);
                // The section mask sent with the load defaults to 0 when there is no active job
                // item.
                UInt16 shortType = 0;

                if (mActiveJobQueueItem != null)
                {
                    shortType = mActiveJobQueueItem.FileSections;
                }
                // This log line reads mActiveJobQueueItem directly, unlike the guarded read of
                // FileSections above.
                LogNut.LogManager.LogDebug("***CreateFileOpsLoadJob(PanelPrefsMgr): Sending LOAD Job to frame.  ID = " + mActiveJobQueueItem.JobID + " JobType = " + mActiveJobQueueItem.JobFileType);
                // The load command carries the FileSections mask, so the frame knows which
                // sections the job covers.
                SystemResources.Frame.FileIO.Load(mActiveJobQueueItem.JobFileType, shortType, GetCommandPath(mCurrfileInfo));
            }
            
        }

        /// <summary>
        /// Cancellation of the FileOperation
        /// </summary>
        public override void Cancel()
        {
            // Adds nothing to the base cancellation; the override only delegates.
            base.Cancel();
        }

        /// <summary>
        /// To set IsOpsCancelled Flase
        /// </summary>
        public void SetIsOpsCancelledFalse()
        {
            // Every transfer and XML step returns early while IsOpsCancelled is true, so a job
            // started after an earlier cancel would stop at its first check unless this is called
            // first.
            IsOpsCancelled = false;
        }
        
        #endregion
        
        #region Protected Handlers
        protected override void FileOpsMgrSave()
        {
            // Saving needs no panel-specific work at this step; the XML set is written in
            // SaveFilesForSystemStorage and TransferFilesAfterSave.
            base.FileOpsMgrSave();
        }
    
        protected override void FileOpsMgrLoad()
        {
            // Reads the selected XML sections from the target folder before the base load step
            // runs. On remote storage, load errors are caught and turned into IsOpsCancelled; on
            // the FTP branch they propagate out of this call.
            LoadPanelPrefXML(mCurrfileInfo);
            base.FileOpsMgrLoad();
        }

        protected override void SaveFilesForSystemStorage()
        {
            // A failure in any XML write is logged together with the SavePanelXMLError code and
            // then swallowed, so the base step below still runs.
            try
            {
                SavePanelPrefXML(mCurrfileInfo);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(String.Format("Error saving panel prefs: {0}", SavePanelXMLError.ToString()), ex);
            }
            base.SaveFilesForSystemStorage();
        }

        protected override void TransferFilesAfterSave()
        {
            LogNut.LogManager.LogDebug(String.Format("FileOpsPanelPrefsMgr-TransferFilesAfterSave entered. Dest:{0}", mActiveJobQueueItem.JobTargetPath));
            // The source defaults to the temp path itself. When the job has a file name it becomes
            // a sub-folder, e.g. "Prefs" gives GetTempPath() + "/Prefs".
            string srcPath = GetTempPath();
            if (mActiveJobQueueItem.JobFileName != string.Empty)
            {
                srcPath = GetTempPath() + "/" + mActiveJobQueueItem.JobFileName;
            }
            LogNut.LogManager.LogDebug(String.Format("FileOpsPanelPrefsMgr-TransferFilesAfterSave Src Path{0}, Dest Path:{1}", srcPath, mActiveJobQueueItem.JobTargetPath));

            // Checked before any copy starts, so a cancel during the frame save leaves the target
            // untouched.
            if (IsOpsCancelled)
                return;
            // Picks one of three copy routes: direct hdManager copy, staging for removable drives,
            // or a plain FTP copy.
            if (Frame.Instance.IsMocha)
            {
                // The destination includes the file name, so the folder lands as
                // target/JobFileName.
                hdManager.HDCopyFolderToHD(srcPath, mActiveJobQueueItem.JobTargetPath + "/" + mActiveJobQueueItem.JobFileName, false, true);
            }
            else if (MMS_Master.Utility.FileFolderSystemHelper.IsRemovableDrive(MMS_Master.Utility.FileFolderSystemHelper.GetRootName(mActiveJobQueueItem.JobTargetPath)))
            {
                // Only Valid Name available is "Cxyz" (Drive Name available in Network Stack. Hence directly used
                string tempFrameLoc = "C:\\MMSTemp1";
                // Removable targets are reached in two hops: FTP to the fixed frame-side folder,
                // then a disk copy. With JobFileName "Prefs", srcPath becomes C:\MMSTemp1\Prefs
                // for the second hop.
                ftpManager.FtpCopyFolderToHD(srcPath, tempFrameLoc, true);
                srcPath = tempFrameLoc + "\\" + mActiveJobQueueItem.JobFileName;

                if (IsOpsCancelled)
                    return;
                // The second hop copies from the staging folder into the removable target.
                hdManager.HDCopyFolderToHD(srcPath, mActiveJobQueueItem.JobTargetPath);

            }
            else
            {
                if (IsOpsCancelled)
                 return;
            // Any other target is copied straight from the frame's temp area over FTP.
            ftpManager.FtpCopyFolderToHD(srcPath, mActiveJobQueueItem.JobTargetPath, true);
            }
            // Once the folder has been copied, the panel XML set is written into targetPath plus
            // name through SavePanelPrefXML. An exception here propagates, and the base step and
            // exit log are skipped.
            SavePanelPrefXML(mCurrfileInfo);
            base.TransferFilesAfterSave();
            LogNut.LogManager.LogDebug(String.Format("FileOpsPanelPrefsMgr-TransferFilesAfterSave exit. Dest:{0}", mActiveJobQueueItem.JobTargetPath));
        }

        protected override void TransferFilesBeforeLoad()
        {
            // The source is the saved folder under the target, joined with a backslash; the
            // destination is the frame's temp area.
            string srcPath = mActiveJobQueueItem.JobTargetPath + "\\" + mActiveJobQueueItem.JobFileName;
            string dstPath = GetTempPath();
            LogNut.LogManager.LogDebug(String.Format("FileOpsPanelPrefsMgr-TransferFilesBeforeLoad entered: Target:{0} Dest:{1}", srcPath, dstPath));

            if (IsOpsCancelled)
                return;
            // The Mocha route copies with hdManager only. It skips the stale-copy cleanup, the
            // space check and the base step.
            if (Frame.Instance.IsMocha)
            {
                hdManager.HDCopyFolderToHD(srcPath, dstPath);
            }
            else
            {
                // Removes any earlier copy of this folder in the temp area, so that old files do
                // not mix with the new transfer.
                if (ftpManager.FtpFileOrFolderExists(dstPath + "/" + mActiveJobQueueItem.JobFileName))
                {
                    ftpManager.FtpDeleteFolderRecursively(dstPath + "/" + mActiveJobQueueItem.JobFileName);
                }
                // When the frame lacks room for the source folder, the job is cancelled and the
                // base step is never reached.
                if (!CheckFreeSpaceAvailableInFrame(srcPath))
                {
                    Cancel();
                    return;
                }
                if (IsOpsCancelled)
                    return;
                // Removable sources are first copied to the fixed frame-side folder and then sent
                // to the temp area over FTP. This is the reverse of the staging used on save.
                if (MMS_Master.Utility.FileFolderSystemHelper.IsRemovableDrive(MMS_Master.Utility.FileFolderSystemHelper.GetRootName(mActiveJobQueueItem.JobTargetPath)))
                {
                    string tempFrameLoc = "C:\\MMSTemp1";
                    hdManager.HDCopyFolderToHD(srcPath, tempFrameLoc);
                    srcPath = tempFrameLoc + "\\" + mActiveJobQueueItem.JobFileName;
                    if (IsOpsCancelled)
                        return;
                    // srcPath now points into the staging folder, e.g. C:\MMSTemp1\Prefs.
                    ftpManager.HDCopyFolderToFTP(srcPath, dstPath, true);
                }
                else
                {
                    if (IsOpsCancelled)
                        return;
                    ftpManager.HDCopyFolderToFTP(srcPath, dstPath, true);
                }
                // Reached only on the non-Mocha route and only when nothing has cancelled the job.
                base.TransferFilesBeforeLoad();
                LogNut.LogManager.LogDebug(String.Format("FileOpsPanelPrefsMgr-TransferFilesBeforeLoad exit. TargetName:{0} Dest:{1}", srcPath, dstPath));
            }
            
           
        }
        protected override void FileOpsJobEnd()
        {
            // Publishes the final status of mCurrfileInfo, which also updates IsOpsInProgress,
            // before the base cleanup runs.
            OnFileOpsStatusEvent(mCurrfileInfo);
            base.FileOpsJobEnd();
        }

        protected override void OnFileOpsStatusEvent(C_FileInfo file)
        {
            // A save counts as in progress from Transferring, and a load from Waiting.
            if ((file.operation == E_FileOpsOperation.Saving && file.status == E_FileOpsStatus.Transferring) || (file.operation == E_FileOpsOperation.Loading && file.status == E_FileOpsStatus.Waiting))
            {
                IsOpsInProgress = true;
            }
            else if ((file.operation == E_FileOpsOperation.Saving && file.status == E_FileOpsStatus.Successful)||
                    (file.operation == E_FileOpsOperation.Loading && file.status == E_FileOpsStatus.Successful)||
                    (file.operation == E_FileOpsOperation.Saving && file.status == E_FileOpsStatus.Aborted) ||
                    (file.operation == E_FileOpsOperation.Loading && file.status == E_FileOpsStatus.Aborted) || 
                    file.status == E_FileOpsStatus.Error || file.status == E_FileOpsStatus.Exception || 
                    file.status == E_FileOpsStatus.Aborted || file.status == E_FileOpsStatus.Confirmation)
            {
                // Cleared on any success, error, exception, abort or confirmation status. Other
                // combinations leave the flag as it was; for example, Loading with Transferring
                // matches neither branch.
                IsOpsInProgress = false;
            }
            // The base handler is always called after the flag update, whatever the status.
            base.OnFileOpsStatusEvent(file);
        }
        #endregion
        #region private methods
        /// <summary>
        /// Save Panel Preferences
        /// </summary>
        /// <param name="fileInfo">file to be saved</param>
        private void SavePanelPrefXML(C_FileInfo fileInfo)
        {
            string dstPath = string.Empty;
            // Cleared here so that a code left from an earlier save does not show up in this
            // save's log.
            SavePanelXMLError = E_SavePanelXMLError.NoError;
            // Remote storage is written with System.IO and backslashes. For example, targetPath
            // "D:\Shows" with name "Prefs" gives "D:\Shows\Prefs". Other targets go through
            // ftpManager with forward slashes.
            if (IsRemoteStorage(fileInfo.targetPath))
            {
                dstPath = fileInfo.targetPath + "\\" + fileInfo.name;
                //Check if the directory exists or not
                if (!System.IO.Directory.Exists(dstPath))
                {
                    // Returns before creating the folder, so a cancelled job leaves no empty
                    // directory behind.
                    if (IsOpsCancelled)
                        return;
                    System.IO.Directory.CreateDirectory(dstPath);
                }
            }
            else
            {
                dstPath = fileInfo.targetPath + "/" + fileInfo.name;
                //Check if the directory exists or not
                if (!ftpManager.FtpFileOrFolderExists(dstPath))
                {
                    if (IsOpsCancelled)
                        return;
                    ftpManager.FtpCreateFolder(dstPath);
                }
            }
            // A cancel at this point leaves the folder in place with no XML files written.
            if (IsOpsCancelled)
                return;
            LogNut.LogManager.LogDebug(String.Format("SavePanelPrefXML Dest Path:{0}", dstPath));

            try
            {
                // User colours are written first. A failure records kUserColorError and rethrows,
                // so none of the later files are written.
                Devices.Panel.Instance.SaveColorXML(dstPath);
            }
            catch (Exception ex)
            {
                SavePanelXMLError = E_SavePanelXMLError.kUserColorError;
                throw ex; 
            }
            if (IsOpsCancelled)
                return;

            try
            {
                // Macro attachments are written second; a failure records kMacroAttachError and
                // rethrows.
                Devices.Panel.Instance.SaveMacroAttachXML(dstPath);
            }
            catch (Exception ex)
            {
                SavePanelXMLError = E_SavePanelXMLError.kMacroAttachError;
                throw ex;
            }

            if (IsOpsCancelled)
                return;

            try
            {
                // From here on, a failure shows a localized status message instead of setting
                // SavePanelXMLError, then rethrows.
                SaveHistoryFavouritesXML(dstPath);
            }
            catch(Exception ex)
            {
                MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SaveHistoryFavouritesFailed").InnerText;
                throw ex;
            }

            try
            {
                // Load-show history is written after history/favourites, and device prefs come
                // last.
                SaveLoadShowHistoryXML(dstPath);
            }
            catch(Exception ex)
            {
                MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SaveLoadShowHistoryFailed").InnerText;
                throw ex;
            }

            try
            {
                SaveDevicePrefsXML(dstPath);
            }
            catch(Exception ex)
            {
                MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SaveDevPrefFailed").InnerText;
                throw ex;
            }
        }

        /// <summary>
        /// Load Panel Preferences
        /// </summary>
        /// <param name="fileInfo">CFileInfo Path</param>
        private void LoadPanelPrefXML(C_FileInfo fileInfo)
        {
            string dstPath = string.Empty;
            // Remote storage uses backslash paths, and each section is wrapped so that a failure
            // shows a message, is logged and cancels the job rather than throwing.
            if (IsRemoteStorage(fileInfo.targetPath))
            {
                dstPath = fileInfo.targetPath + "\\" + fileInfo.name;
                // Each section is loaded only when the active job item selects it. With no active
                // item, nothing is loaded.
                if (mActiveJobQueueItem != null && mActiveJobQueueItem.IsColorSelected)
                {
                    if (IsOpsCancelled)
                        return;
                    try
                    {
                        Devices.Panel.Instance.LoadColorXML(dstPath);
                    }
                    catch(Exception ex)
                    {
                        MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/LoadUsercolorsFailed").InnerText;
                        LogNut.LogManager.LogException(ex);
                        // Setting the cancel flag makes the next selected section return at its
                        // check. Later steps of the job see the flag as well.
                        IsOpsCancelled = true;
                    }
                }
                if (mActiveJobQueueItem != null && mActiveJobQueueItem.IsAttachSelected)
                {
                    if (IsOpsCancelled)
                        return;
                    try
                    {
                        Devices.Panel.Instance.LoadMacroAttachXML(dstPath);
                    }
                    catch(Exception ex)
                    {
                        MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/LoadAttachFailed").InnerText;
                        LogNut.LogManager.LogException(ex);
                        IsOpsCancelled = true;
                    }
                }
                // On this branch the history/favourites flag covers two files:
                // History_Favourite.xml and LoadShowHistory.xml.
                if (mActiveJobQueueItem != null && mActiveJobQueueItem.IsHistoryFavouritesSelected)
                {
                    if (IsOpsCancelled)
                        return;
                    try
                    {
                        LoadHistoryFavouritesXML(dstPath);
                    }
                    catch(Exception ex)
                    {
                        MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/LoadHistoryFavouritesFailed").InnerText;
                        LogNut.LogManager.LogException(ex);
                        IsOpsCancelled = true;
                    }
                    
                    // Checked again here so that a failed history/favourites load stops the
                    // load-show history load.
                    if (IsOpsCancelled)
                        return;
                    try
                    {
                        LoadLoadShowHistoryXML(dstPath);
                    }
                    catch(Exception ex)
                    {
                        MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/LoadLoadShowHistoryFailed").InnerText;
                        LogNut.LogManager.LogException(ex);
                        IsOpsCancelled = true;
                    }
                }
                if (mActiveJobQueueItem != null && mActiveJobQueueItem.IsDeviceControlPrefsSelected)
                {
                    if (IsOpsCancelled)
                        return;
                    try
                    {
                        LoadDeviceControlPrefsXML(dstPath);
                    }
                    catch (Exception ex)
                    {
                        // This message is a fixed English string, unlike the localized messages
                        // used by the other sections.
                        MMS_Window_Model.GetInstance().StaticMessage = "Load Device Control Prefs Failed";
                        LogNut.LogManager.LogException(ex);
                        IsOpsCancelled = true;
                    }
                }
            }
            else
            {
                // The FTP branch has no try/catch, so any section failure propagates to the
                // caller. Here the history flag loads only History_Favourite.xml.
                dstPath = fileInfo.targetPath + "/" + fileInfo.name;
                if (mActiveJobQueueItem != null && mActiveJobQueueItem.IsColorSelected)
                {
                    if (IsOpsCancelled)
                        return;
                    Devices.Panel.Instance.LoadColorXML(dstPath);
                }
                if (mActiveJobQueueItem != null && mActiveJobQueueItem.IsAttachSelected)
                {
                    if (IsOpsCancelled)
                        return;
                    Devices.Panel.Instance.LoadMacroAttachXML(dstPath);
                }
                if (mActiveJobQueueItem != null && mActiveJobQueueItem.IsHistoryFavouritesSelected)
                {
                    if (IsOpsCancelled)
                        return;
                    LoadHistoryFavouritesXML(dstPath);
                }
                if (mActiveJobQueueItem != null && mActiveJobQueueItem.IsDeviceControlPrefsSelected)
                {
                    if (IsOpsCancelled)
                        return;
                    LoadDeviceControlPrefsXML(dstPath);
                }
            }
            
        }

        private void SaveHistoryFavouritesXML(string dirPath)
        {
            string srcPath;

            if (!dirPath.Contains("ftp://"))
            {
                srcPath = dirPath + "\\History_Favourite.xml";
                // Any existing copy in the target has its read-only flag cleared before it is
                // deleted, so the delete is not refused.
                if (System.IO.File.Exists(srcPath))
                {
                    MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeletingHistoryFavourites").InnerText;
                    UnsetReadOnlyAttributes(srcPath);
                    MMS_Master.Utility.FileFolderSystemHelper.DeleteFile(srcPath);
                    MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteHistoryFavouritesCompleted").InnerText;
                }
                MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SavingHistoryFavourites").InnerText;
                // Overwrites the target. If the working copy is missing, File.Copy throws, and
                // SavePanelPrefXML turns that into a failure message.
                System.IO.File.Copy("History_Favourite.xml", srcPath, true);
                MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SaveHistoryFavouritesCompleted").InnerText;

            }
            else
            {
                srcPath = dirPath + "/History_Favourite.xml";
                // On FTP, an existing remote file is deleted first, then the working copy is
                // uploaded with retries.
                if (ftpManager.FtpFileOrFolderExists(srcPath))
                {
                    MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeletingHistoryFavourites").InnerText;
                    ftpManager.FtpDeleteFile(srcPath);
                    MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteHistoryFavouritesCompleted").InnerText;
                }
                MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SavingHistoryFavourites").InnerText;
                ftpManager.RetryHDCopyFileToFTP("History_Favourite.xml", dirPath, true, 5, 200);
                MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SaveHistoryFavouritesCompleted").InnerText;

            }
        }

        /// <summary>
        /// Copies History_Favourite.xml from dirPath back into the working directory. A missing
        /// source file is skipped without any message.
        /// </summary>
        private void LoadHistoryFavouritesXML(string dirPath)
        {
            string srcPath;

            if (!dirPath.Contains("ftp://"))
            {
                srcPath = dirPath + "\\History_Favourite.xml";
                if (System.IO.File.Exists(srcPath))
                {
                    MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/LoadingHistoryFavourites").InnerText;
                    // Overwrites the working copy, then clears its read-only flag so the file can
                    // be written again later.
                    System.IO.File.Copy(srcPath, "History_Favourite.xml", true);
                    UnsetReadOnlyAttributes("History_Favourite.xml");
                    MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("/MMS_Master/Message/LoadHistoryFavouritesCompleted").InnerText;
                }
            }
            else
            {
                srcPath = dirPath + "/History_Favourite.xml";
                if (ftpManager.FtpFileOrFolderExists(srcPath))
                {
                    // GetParent of a bare file name resolves against the current directory, giving
                    // the working directory's full path as the download folder.
                    System.IO.DirectoryInfo di = System.IO.Directory.GetParent("History_Favourite.xml");
                    MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/LoadingHistoryFavourites").InnerText;
                    FileOpError ftpError = ftpManager.FtpCopyFileToHD(srcPath, di.FullName, "");
                    // Running out of disk space opens a dialog; any other error code falls through
                    // with no message.
                    if (ftpError == FileOpError.OutOfDiskSpace)
                    {
                        ShowNotEnoughDiskSpace(dirPath);
                    }
                    else if (ftpError == FileOpError.Success)
                    {
                        UnsetReadOnlyAttributes("History_Favourite.xml");
                        MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/LoadHistoryFavouritesCompleted").InnerText;
                    }
                }
            }
        }

        /// <summary>
        /// Same delete-then-copy pattern as SaveHistoryFavouritesXML, applied to
        /// LoadShowHistory.xml.
        /// </summary>
        private void SaveLoadShowHistoryXML(string dirPath)
        {
            string srcPath; ;
            if (!dirPath.Contains("ftp://"))
            {
                srcPath = dirPath + "\\LoadShowHistory.xml";
                if (System.IO.File.Exists(srcPath))
                {
                    MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeletingLoadShowHistory").InnerText;
                    UnsetReadOnlyAttributes(srcPath);
                    MMS_Master.Utility.FileFolderSystemHelper.DeleteFile(srcPath);
                    MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteLoadShowHistoryCompleted").InnerText;
                }
                // No load-show history has been written yet: there is nothing to save.
                if (System.IO.File.Exists("LoadShowHistory.xml"))
                {
                    MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SavingLoadShowHistory").InnerText;
                    System.IO.File.Copy("LoadShowHistory.xml", srcPath, true);
                    MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SaveLoadShowHistoryCompleted").InnerText;
                }

            }
            else
            {
                srcPath = dirPath + "/LoadShowHistory.xml";
                if (ftpManager.FtpFileOrFolderExists(srcPath))
                {
                    MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeletingLoadShowHistory").InnerText;
                    ftpManager.FtpDeleteFile(srcPath);
                    MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteLoadShowHistoryCompleted").InnerText;
                }
                // On FTP, a missing working copy likewise skips the upload rather than failing.
                if (System.IO.File.Exists("LoadShowHistory.xml"))
                {
                    MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SavingLoadShowHistory").InnerText;
                    ftpManager.RetryHDCopyFileToFTP("LoadShowHistory.xml", dirPath, true, 5, 200);
                    MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SaveLoadShowHistoryCompleted").InnerText;
                }
            }
        }

        /// <summary>
        /// Same pattern for Devices_Control_Pref.xml. A missing working copy is reported as skipped
        /// rather than thrown, on both routes.
        /// </summary>
        private void SaveDevicePrefsXML(string dirPath)
        {
            string srcPath;

            if (!dirPath.Contains("ftp://"))
            {
                srcPath = dirPath + "\\Devices_Control_Pref.xml";
                if (System.IO.File.Exists(srcPath))
                {
                    MMS_Window_Model.GetInstance().Message = "Deleting Device Control Prefs";
                    UnsetReadOnlyAttributes(srcPath);
                    MMS_Master.Utility.FileFolderSystemHelper.DeleteFile(srcPath);
                    MMS_Window_Model.GetInstance().StaticMessage = "Device Control Prefs Delete Completed";
                }
                if (!System.IO.File.Exists("Devices_Control_Pref.xml"))
                {
                    // The local route reports the skip as a static message; the FTP route below
                    // sets Message instead.
                    MMS_Window_Model.GetInstance().StaticMessage = "Device Control Prefs file not found. Skipping...";
                }
                else
                {
                    MMS_Window_Model.GetInstance().Message = "Saving Device Control Prefs";
                    System.IO.File.Copy("Devices_Control_Pref.xml", srcPath, true);
                    MMS_Window_Model.GetInstance().StaticMessage = "Device Control Prefs Save Completed";
                }
            }
            else
            {
                srcPath = dirPath + "/Devices_Control_Pref.xml";
                if (ftpManager.FtpFileOrFolderExists(srcPath))
                {
                    MMS_Window_Model.GetInstance().Message = "Deleting Device Control Prefs";
                    ftpManager.FtpDeleteFile(srcPath);
                    MMS_Window_Model.GetInstance().StaticMessage = "Device Control Prefs Delete Completed";
                }
                if (!System.IO.File.Exists("Devices_Control_Pref.xml"))
                {
                    MMS_Window_Model.GetInstance().Message = "Device Control Prefs file not found. Skipping...";
                }
                else
                {
                    MMS_Window_Model.GetInstance().Message = "Saving Device Control Prefs";
                    ftpManager.RetryHDCopyFileToFTP("Devices_Control_Pref.xml", dirPath, true, 5, 200);
                    MMS_Window_Model.GetInstance().StaticMessage = "Device Control Prefs Save Completed";
                }
            }
        }

        /// <summary>
        /// Copies LoadShowHistory.xml from dirPath into the working directory, following the same
        /// routes as LoadHistoryFavouritesXML.
        /// </summary>
        private void LoadLoadShowHistoryXML(string dirPath)
        {
            string srcPath;

            if (!dirPath.Contains("ftp://"))
            {
                srcPath = dirPath + "\\LoadShowHistory.xml";
                if (System.IO.File.Exists(srcPath))
                {
                    MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/LoadingLoadShowHistory").InnerText;
                    System.IO.File.Copy(srcPath, "LoadShowHistory.xml", true);
                    UnsetReadOnlyAttributes("LoadShowHistory.xml");
                    MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("/MMS_Master/Message/LoadLoadShowHistoryCompleted").InnerText;
                }
            }
            else
            {
                srcPath = dirPath + "/LoadShowHistory.xml";
                if (ftpManager.FtpFileOrFolderExists(srcPath))
                {
                    // History_Favourite.xml is used here only to resolve the working directory
                    // that serves as the download folder.
                    System.IO.DirectoryInfo di = System.IO.Directory.GetParent("History_Favourite.xml");
                    MMS_Window_Model.GetInstance().Message = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/LoadingLoadShowHistory").InnerText;
                    FileOpError ftpError = ftpManager.FtpCopyFileToHD(srcPath, di.FullName, "");
                    if (ftpError == FileOpError.OutOfDiskSpace)
                    {
                        ShowNotEnoughDiskSpace(dirPath);
                    }
                    else if (ftpError == FileOpError.Success)
                    {
                        UnsetReadOnlyAttributes("LoadShowHistory.xml");
                        MMS_Window_Model.GetInstance().StaticMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/LoadLoadShowHistoryCompleted").InnerText;
                    }
                }
            }
        }

        /// <summary>
        /// Copies Devices_Control_Pref.xml into the working directory, then flags the device view
        /// models for refresh.
        /// </summary>
        private void LoadDeviceControlPrefsXML(string dirPath)
        {
            string srcPath;

            if (!dirPath.Contains("ftp://"))
            {
                srcPath = dirPath + "\\Devices_Control_Pref.xml";
                if (System.IO.File.Exists(srcPath))
                {
                    MMS_Window_Model.GetInstance().Message = "Loading Device Control Prefs";
                    System.IO.File.Copy(srcPath, "Devices_Control_Pref.xml", true);
                    UnsetReadOnlyAttributes("Devices_Control_Pref.xml");
                    MMS_Window_Model.GetInstance().StaticMessage = "Device Control Prefs Load Completed";
                }
            }
            else
            {
                srcPath = dirPath + "/Devices_Control_Pref.xml";
                if (ftpManager.FtpFileOrFolderExists(srcPath))
                {
                    // GetParent of the bare file name gives the working directory as the download
                    // folder.
                    System.IO.DirectoryInfo di = System.IO.Directory.GetParent("Devices_Control_Pref.xml");
                    MMS_Window_Model.GetInstance().Message = "Loading Device Control Prefs";
                    FileOpError ftpError = ftpManager.FtpCopyFileToHD(srcPath, di.FullName, "");
                    if (ftpError == FileOpError.OutOfDiskSpace)
                    {
                        ShowNotEnoughDiskSpace(dirPath);
                    }
                    else if (ftpError == FileOpError.Success)
                    {
                        UnsetReadOnlyAttributes("Devices_Control_Pref.xml");
                        MMS_Window_Model.GetInstance().StaticMessage = "Device Control Prefs Load Completed";
                    }
                }
            }

            // The refresh flags are set only when a dispatcher exists and this code runs off its
            // thread. The work is queued with BeginInvoke, so the flags change later on the UI
            // thread.
            if (MMS_Window_Model.GetInstance().Dispatcher != null && !MMS_Window_Model.GetInstance().Dispatcher.CheckAccess())
            {
                // Each view model singleton is null-checked, so views that have not been created
                // yet are skipped.
                MMS_Window_Model.GetInstance().Dispatcher.BeginInvoke(new System.Threading.ThreadStart(delegate
                {
                    if (MMS_Master.ViewModels.Device.Devices_EnablesVM.Instance != null) 
                        MMS_Master.ViewModels.Device.Devices_EnablesVM.Instance.requiresDevicePrefRefresh = true;
                    if (MMS_Master.ViewModels.Device.Devices_ControlVM.Instance != null) 
                        MMS_Master.ViewModels.Device.Devices_ControlVM.Instance.requiresDevicePrefRefresh = true;
                    if (MMS_Master.ViewModels.Device.Devices_ControlTab2VM.Instance != null) 
                        MMS_Master.ViewModels.Device.Devices_ControlTab2VM.Instance.requiresDevicePrefRefresh = true;
                    if (MMS_Master.ViewModels.Device.Devices_ControlTab3VM.Instance != null) 
                        MMS_Master.ViewModels.Device.Devices_ControlTab3VM.Instance.requiresDevicePrefRefresh = true;
                    if (MMS_Master.ViewModels.Device.Devices_TimelineEventsVM.Instance != null) 
                        MMS_Master.ViewModels.Device.Devices_TimelineEventsVM.Instance.requiresDevicePrefRefresh = true;
                    if (MMS_Master.ViewModels.Device.Devices_EventListVM.Instance != null) 
                        MMS_Master.ViewModels.Device.Devices_EventListVM.Instance.requiresDevicePrefRefresh = true;
                    if (MMS_Master.ViewModels.Device.Devices_LinksVM.Instance != null) 
                        MMS_Master.ViewModels.Device.Devices_LinksVM.Instance.requiresDevicePrefRefresh = true;
                }));
            }
        }
        /// <summary>
        /// Shows a modal Yes/No error dialog owned by the main window and kept topmost.
        /// </summary>
        private void ShowNotEnoughDiskSpace(string filepath)
        {
            MMS_Master.CustomControls.Dialog_Box FTP_MMM_1 = new MMS_Master.CustomControls.Dialog_Box(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText, MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Library/NotEnoughFreeSpace").InnerText, System.Windows.MessageBoxButton.YesNo);
            FTP_MMM_1.Owner = System.Windows.Application.Current.MainWindow;
            FTP_MMM_1.Topmost = true;
            FTP_MMM_1.MMS_Icon = MMS_Master.CustomControls.DialogBoxIcon.Error;
            FTP_MMM_1.ShowDialog();
            // Yes calls LoadHistoryFavouritesXML again with the same dirPath, whichever loader
            // opened the dialog.
            if (FTP_MMM_1.IsAccepted)
            {
                LoadHistoryFavouritesXML(filepath);
            }
        }
        /// <summary>
        /// A missing file is ignored, and any exception is logged rather than thrown, so callers
        /// continue even when the flag cannot be cleared.
        /// </summary>
        private void UnsetReadOnlyAttributes(string path)
        {
            try
            {
                if (!System.IO.File.Exists(path))
                {
                    return;
                }
                System.IO.FileAttributes attributes = System.IO.File.GetAttributes(path);
                // Tests the ReadOnly bit in the flags value, and only writes the attributes back
                // when that bit is set.
                if ((attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                {
                    attributes = RemoveAttribute(attributes, System.IO.FileAttributes.ReadOnly);                    
                    System.IO.File.SetAttributes(path, attributes);                    
                    LogNut.LogManager.LogDebug(String.Format("UnsetReadOnlyAttributes : Successfully reset the ReadOnly flag in path:{0}", path));                    
                }
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private static System.IO.FileAttributes RemoveAttribute(System.IO.FileAttributes attributes, System.IO.FileAttributes attributesToRemove)
        {
            // Clears only the given bits. For example, ReadOnly|Archive (1|32 = 33) & ~1 gives 32,
            // leaving just Archive.
            return attributes & ~attributesToRemove;
        }
        #endregion
    }
}
