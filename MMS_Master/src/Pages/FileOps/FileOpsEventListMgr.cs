using System;
using System.Linq;
using System.Windows;
using SwitcherMenuShared;
using System.Windows.Threading;
using MMS_Master.Utility;
using MMS_Master.CustomControls;
using LogNut;
using SharedEnums;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Event list variant of the file manager. The file type is fixed to EventListFile, and every
    /// job also carries a JobDevice.
    /// </summary>
    public class FileOpsEventListMgr : FileOpsMgrBase, IFileOpsFileMgr
    {
        #region Constructor
        public FileOpsEventListMgr()
        {
            // Set here so that every job created by this manager uses the event list file type.
            FileMgrFileType = eFileTypes.EventListFile;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Uses the same gating as the general manager, but JobDevice is passed both to
        /// CreateCFileInfo and to the frame command.
        /// </summary>
        public void CreateFileOpsSaveJob(string targetDirectory, string fileName)
        {
            if (this.CheckSwitcherFullyOperation())
            {
                if (this.CheckDiskOperationMemoryStatus(E_FileOpsJobTypes.kFileOpsJobTypeSaving))
                {
                    mCurrfileInfo = CreateCFileInfo(targetDirectory, _fileMgrFileType, E_FileOpsOperation.Saving, isShowFiles, fileName,mActiveJobQueueItem.JobDevice);
                    LogManager.LogDebug("***CreateFileOpsSaveJob(FileOpsEventListMgr): Sending SAVE Job to frame.  ID = " + mActiveJobQueueItem.JobID +
                                        " JobType = " + mActiveJobQueueItem.JobFileType);

                    SystemResources.Frame.FileIO.Save( mActiveJobQueueItem.JobFileType, mActiveJobQueueItem.JobDevice , GetCommandPath(mCurrfileInfo));

                    //OnFileOpsStatusEvent swallows up saving operation for Eventlist, so registering initial saving status for progress info panel
                    OnFileOpsStatusEvent(mCurrfileInfo);
                }
            }
        }

        public void CreateFileOpsLoadJob(string targetDirectory, string fileName)
        {
            if (this.CheckSwitcherFullyOperation())
            {
                if (this.CheckDiskOperationMemoryStatus(E_FileOpsJobTypes.kFileOpsJobTypeLoading))
                {
                    mCurrfileInfo = CreateCFileInfo(targetDirectory, _fileMgrFileType, E_FileOpsOperation.Loading, isShowFiles, fileName, mActiveJobQueueItem.JobDevice);
                    LogManager.LogDebug("***CreateFileOpsLoadJob(FileOpsEventListMgr): Sending LOAD Job to frame.  ID = " + mActiveJobQueueItem.JobID +
                                        " JobType = " + mActiveJobQueueItem.JobFileType);

                    SystemResources.Frame.FileIO.Load(mActiveJobQueueItem.JobFileType, mActiveJobQueueItem.JobDevice, GetCommandPath(mCurrfileInfo));

                    // As with saving, the newly created file info is reported at once, so the
                    // progress panel has a status before the frame replies.
                    OnFileOpsStatusEvent(mCurrfileInfo);
                }
            }
        }

        public override void Cancel()
        {
            base.Cancel();
       }

        public void SetIsOpsCancelledFalse()
        {
            IsOpsCancelled = false;
        }
        
        #endregion

        #region protected methods

        protected override void FileOpsMgrSave()
        {
            base.FileOpsMgrSave();
        }

        protected override void FileOpsMgrLoad()
        {
            base.FileOpsMgrLoad();
        }

        protected override void SaveFilesForSystemStorage()
        {
            base.SaveFilesForSystemStorage();
        }
        
        /// <summary>
        /// Unlike the general manager, there is no IsMocha branch, and base.TransferFilesAfterSave
        /// is never called from here.
        /// </summary>
        protected override void TransferFilesAfterSave()
        {
            // copy from Frame C:/MMSTemp to HD/MMS folder OR copy from Frame C:/MMSTemp to FTP folder
            LogManager.LogDebug(string.Format("FileOpsEventListMgr-TransferFilesAfterSave entered. Dest:{0}", mActiveJobQueueItem.JobTargetPath));

            string strTempFilePathInFrame = GetTempPath();

            if (mActiveJobQueueItem.JobFileName != string.Empty)
            {
                strTempFilePathInFrame = GetTempPath() + "/" + mActiveJobQueueItem.JobFileName;
            }
            
            if (IsOpsCancelled)
                return;

            if (FileFolderSystemHelper.IsRemovableDrive(FileFolderSystemHelper.GetRootName(mActiveJobQueueItem.JobTargetPath)))        // Save the file in USB, copy to HD first
            {
                string toHDPath = "C:\\MMSTemp1";
                // If this copy does not return Success, the USB target receives nothing and the
                // job is cancelled.
                if (ftpManager.RetryFtpCopyFileToHD(strTempFilePathInFrame, toHDPath, true, 5, 100) == FileOpError.Success)
                {
                    strTempFilePathInFrame = toHDPath + "\\" + mActiveJobQueueItem.JobFileName;

                    if (IsOpsCancelled)
                        return;

                    hdManager.HDCopyFileToHD(strTempFilePathInFrame, mActiveJobQueueItem.JobTargetPath);
                }
                else
                {
                    Cancel();
                    return;
                }
            }
            else
            {
                if (IsOpsCancelled)
                    return;

                ftpManager.RetryFtpCopyFileToHD(strTempFilePathInFrame, mActiveJobQueueItem.JobTargetPath, true, 5, 100);
            }
            
            LogManager.LogDebug(string.Format("FileOpsEventListMgr-TransferFilesAfterSave exit. Dest:{0}", mActiveJobQueueItem.JobTargetPath));

        }

        /// <summary>
        /// Unlike the general manager, the stale-file delete and the free-space check run for every
        /// frame, and the base is called at the end.
        /// </summary>
        protected override void TransferFilesBeforeLoad()
        {
            // copy from HD folder to Frame temp folder: C:\\MMSTemp, say the file we want to load is C:\\MMSTemp\\abc.bmp
            string targetPath = mActiveJobQueueItem.JobTargetPath + "\\" + mActiveJobQueueItem.JobFileName;
            string destPath = GetTempPath();

            LogManager.LogDebug(string.Format("FileOpsEventListMgr-TransferFilesBeforeLoad entered: Target:{0} Dest:{1}", targetPath, destPath));

            if (IsOpsCancelled)
                return;

            //Delete existing file first for RadiantMocha as it does not do it automatically
            if (ftpManager.FtpFileOrFolderExists(destPath + "/" + mActiveJobQueueItem.JobFileName)) //Check if file exists then delete from temp
            {
                ftpManager.FtpDeleteFile(destPath + "/" + mActiveJobQueueItem.JobFileName);
            }

            // Space is checked before any copy. A shortage cancels the job and skips the upload.
            if (!CheckFreeSpaceAvailableInFrame(targetPath))
            {
                Cancel();
                return;
            }
            
            if (IsOpsCancelled)
                return;

            // If from the USB Drive, need to copy to the HD first, else if from FTP, no need this step
            if (FileFolderSystemHelper.IsRemovableDrive(FileFolderSystemHelper.GetRootName(mActiveJobQueueItem.JobTargetPath)))
            {
                string toHDPath = "C:\\MMSTemp1";
                // The staging copy result is not checked before the upload reads the staged path.
                hdManager.HDCopyFileToHD(targetPath, toHDPath);

                targetPath = toHDPath + "\\" + mActiveJobQueueItem.JobFileName;

                if (IsOpsCancelled)
                    return;

                ftpManager.RetryHDCopyFileToFTP(targetPath, destPath, true, 5, 200);
            }
            else
            {
                if (IsOpsCancelled)
                    return;

                ftpManager.RetryHDCopyFileToFTP(targetPath, destPath, true, 5, 200);
            }

            base.TransferFilesBeforeLoad();

            LogManager.LogDebug(string.Format("FileOpsEventListMgr-TransferFilesBeforeLoad exit. TargetName:{0} Dest:{1}", targetPath, destPath));
        }

        /// <summary>
        /// Reports the final file status first so the progress flags settle before the base ends
        /// the job.
        /// </summary>
        protected override void FileOpsJobEnd()
        {
            OnFileOpsStatusEvent( mCurrfileInfo );
            base.FileOpsJobEnd();
        }

        /// <summary>
        /// Same flag rules as the general manager: Waiting sets the flags, and terminal statuses
        /// clear all three.
        /// </summary>
        protected override void OnFileOpsStatusEvent(C_FileInfo file)
        {
            if( ( file.operation == E_FileOpsOperation.Saving && file.status == E_FileOpsStatus.Waiting ) ||// Got this confirmation from the frame
                ( file.operation == E_FileOpsOperation.Loading && file.status == E_FileOpsStatus.Waiting ) )// Got this confirmation from the frame
            {
                IsOpsInProgress = true;

                if( file.operation == E_FileOpsOperation.Loading )
                {
                    IsLoading = true;
                }
                else if( file.operation == E_FileOpsOperation.Saving )
                {
                    IsSaving = true;
                }
            }
            else if( ( file.operation == E_FileOpsOperation.Saving && file.status == E_FileOpsStatus.Successful ) ||// Set saving flag to false if file op is completed.
                     ( file.operation == E_FileOpsOperation.Loading && file.status == E_FileOpsStatus.Successful ) ||// Set loading flag to false if file op is completed.
                     ( file.operation == E_FileOpsOperation.Saving && file.status == E_FileOpsStatus.Aborted ) ||// Set saving flag to false if file op is cancelled
                     ( file.operation == E_FileOpsOperation.Loading && file.status == E_FileOpsStatus.Aborted ) ||// Set loading flag to false if file op is cancelled
                     ( file.status == E_FileOpsStatus.Error || file.status == E_FileOpsStatus.Exception || file.status == E_FileOpsStatus.Aborted ) ||
                     ( file.status == E_FileOpsStatus.Confirmation ) )
            {
                IsOpsInProgress = false;
                IsLoading = false;
                IsSaving = false;
            }

            base.OnFileOpsStatusEvent( file );
        }
        #endregion

    }

}
