/*
 * Runs save and load jobs for one file type: it sends the command to the frame through
 * SystemResources.Frame.FileIO, then its transfer overrides move the file between the frame's temp
 * folder and the job's target. After a save, the temp file is copied to the target in one of three
 * ways: directly on Mocha frames, through a local C:\MMSTemp1 staging folder for removable drives,
 * or by an FTP copy otherwise. Before a load, the source file is moved into the frame temp folder
 * the same ways. Every transfer step checks IsOpsCancelled between copies, and
 * OnFileOpsStatusEvent keeps IsOpsInProgress, IsLoading and IsSaving in step with the statuses it
 * sees.
 */
using System;
using System.Linq;
using System.Windows;
using SwitcherMenuShared;
using MMS_Master.Utility;
using System.Windows.Threading;
using MMS_Master.CustomControls;
using LogNut;

namespace MMS_Master.Pages.FileOps
{
    public class FileOpsFileMgr : FileOpsMgrBase, IFileOpsFileMgr
    {
        public FileOpsFileMgr()
        {            
        }

        /// <summary>
        /// Does nothing unless the switcher is fully operational and the disk-operation memory
        /// check for saving passes. mActiveJobQueueItem must already be set, since its fields are
        /// read here. mCurrfileInfo is stored before the command is sent, so GetCommandPath and the
        /// later FileOpsJobEnd both work from the same file info.
        /// </summary>
        public void CreateFileOpsSaveJob(string targetDirectory, string fileName)
        {
            if ( CheckSwitcherFullyOperation() )
            {
                if ( CheckDiskOperationMemoryStatus( E_FileOpsJobTypes.kFileOpsJobTypeSaving ) )
                {
                    mCurrfileInfo = CreateCFileInfo( targetDirectory, 
                                                     _fileMgrFileType, 
                                                     E_FileOpsOperation.Saving, 
                                                     isShowFiles, 
                                                     fileName );

                    LogManager.LogDebug( "***CreateFileOpsSaveJob(FIleOpsMgr): Sending SAVE Job to frame.  ID = " + mActiveJobQueueItem.JobID +
                                         " JobType = " + mActiveJobQueueItem.JobFileType );

                    SystemResources.Frame.FileIO.Save( mActiveJobQueueItem.JobFileType , GetCommandPath( mCurrfileInfo ) );
                }
            }
        }

        /// <summary>
        /// Same gating and order as the save job, but it checks memory for loading and sends a Load
        /// command.
        /// </summary>
        public void CreateFileOpsLoadJob(string targetDirectory, string fileName)
        {
            if ( CheckSwitcherFullyOperation() )
            {
                if ( CheckDiskOperationMemoryStatus( E_FileOpsJobTypes.kFileOpsJobTypeLoading ) )
                { 
                    mCurrfileInfo = CreateCFileInfo( targetDirectory, 
                                                     _fileMgrFileType, 
                                                     E_FileOpsOperation.Loading, 
                                                     isShowFiles, 
                                                     fileName );

                    LogManager.LogDebug( "***CreateFileOpsLoadJob(FileOpsMgr): Sending LOAD Job to frame.  ID = " + mActiveJobQueueItem.JobID +
                                         " JobType = " + mActiveJobQueueItem.JobFileType );

                    SystemResources.Frame.FileIO.Load( mActiveJobQueueItem.JobFileType , GetCommandPath( mCurrfileInfo ) );
                }
            }
        }

        public override void Cancel()
        {
            base.Cancel();            
        }

        /// <summary>
        /// The transfer steps in this class return early while IsOpsCancelled is true, so it has to
        /// be cleared before a new job can copy anything after a cancel.
        /// </summary>
        public void SetIsOpsCancelledFalse()
        {
            IsOpsCancelled = false;
        }
        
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
        
        protected override void TransferFilesAfterSave()
        {
            // copy from Frame C:/MMSTemp to HD/MMS folder OR copy from Frame C:/MMSTemp to FTP folder
            LogManager.LogDebug( string.Format( "FileOpsFileMgr-TransferFilesAfterSave entered. Dest:{0}", mActiveJobQueueItem.JobTargetPath ) );

            // With an empty JobFileName the source is the temp folder itself. With a name such as
            // "a.gvl" it becomes GetTempPath() + "/a.gvl".
            string strTempFilePathInFrame = GetTempPath();

            if ( mActiveJobQueueItem.JobFileName != string.Empty )
            {
                strTempFilePathInFrame = GetTempPath() + "/" + mActiveJobQueueItem.JobFileName;
            }

            if ( IsOpsCancelled )
                return;

            // On a Mocha frame the HD manager copies the temp file straight to the target, with no
            // FTP copy and no staging folder.
            if ( Devices.Frame.Instance.IsMocha )
            {
                hdManager.HDCopyFileToHD( strTempFilePathInFrame , mActiveJobQueueItem.JobTargetPath );
            }
            else if ( Utility.FileFolderSystemHelper.IsRemovableDrive( Utility.FileFolderSystemHelper.GetRootName( mActiveJobQueueItem.JobTargetPath ) ) )        // If save the file in USB, copy to HD first
            {
                // Local staging folder on this machine: the file is first fetched here over FTP
                // and then copied to the removable drive.
                string toHDPath = "C:\\MMSTemp1";
                // If this copy does not return Success, nothing reaches the USB drive and the job
                // is cancelled.
                if ( ftpManager.RetryFtpCopyFileToHD( strTempFilePathInFrame , toHDPath , true , 5 , 100 ) == FileOpError.Success )
                {
                    // From here on the source is the staged copy, for example C:\MMSTemp1\a.gvl.
                    strTempFilePathInFrame = toHDPath + "\\" + mActiveJobQueueItem.JobFileName;

                    if(IsOpsCancelled)
                        return;

                    hdManager.HDCopyFileToHD( strTempFilePathInFrame , mActiveJobQueueItem.JobTargetPath );
                }
                else
                {
                    Cancel();
                    return;
                }
            }
            else // If save the file in HD/ftp
            {               
                if ( IsOpsCancelled )
                    return;

                ftpManager.RetryFtpCopyFileToHD( strTempFilePathInFrame , mActiveJobQueueItem.JobTargetPath , true , 5 , 100 );
            }

            // Every path reaches this call except the cancel returns and a staging copy
            // that did not succeed.
            base.TransferFilesAfterSave();

            LogManager.Log( string.Format( "FileOpsFileMgr-TransferFilesAfterSave exit. Dest:{0}", mActiveJobQueueItem.JobTargetPath ) );

        }

        /// <summary>
        /// JobTargetPath is treated as a folder and joined with a backslash. For example,
        /// "D:\Files" and "a.gvl" give "D:\Files\a.gvl".
        /// </summary>
        protected override void TransferFilesBeforeLoad()
        {
            // copy from HD folder to Frame temp folder: C:\\MMSTemp, say the file we want to load is C:\\MMSTemp\\abc.bmp
            string targetPath = mActiveJobQueueItem.JobTargetPath + "\\" + mActiveJobQueueItem.JobFileName;
            string destPath = GetTempPath();
            LogManager.LogDebug( string.Format( "FileOpsFileMgr-TransferFilesBeforeLoad entered: Target:{0} Dest:{1}", targetPath, destPath ) );

            if ( IsOpsCancelled )
                return;

            // On Mocha the file is copied straight into the temp path. That branch skips the
            // stale-file delete, the free-space check and base.TransferFilesBeforeLoad.
            if ( Devices.Frame.Instance.IsMocha )
            {
                hdManager.HDCopyFileToHD( targetPath , destPath );
            }
            else
            {
                // Removes any file of the same name already in the frame temp folder before the
                // new copy is placed there.
                if ( ftpManager.FtpFileOrFolderExists( destPath + "/" + mActiveJobQueueItem.JobFileName ) ) //Check if file exists then delete from temp
                {
                    ftpManager.FtpDeleteFile( destPath + "/" + mActiveJobQueueItem.JobFileName );
                }

                // The frame must have room for the source file, or the job is cancelled and
                // nothing is copied.
                if ( !CheckFreeSpaceAvailableInFrame( targetPath ) )
                {
                    Cancel();
                    return;
                }

                if ( IsOpsCancelled )
                    return;

                // If from the USB Drive, need to copy to the HD first, else if from FTP, no need this step
                if ( Utility.FileFolderSystemHelper.IsRemovableDrive( Utility.FileFolderSystemHelper.GetRootName( mActiveJobQueueItem.JobTargetPath ) ) )
                {
                    string toHDPath = "C:\\MMSTemp1";
                    // A removable-drive source is staged in C:\MMSTemp1 first, and that staged
                    // copy is then uploaded to the frame.
                    hdManager.HDCopyFileToHD( targetPath , toHDPath );

                    targetPath = toHDPath + "\\" + mActiveJobQueueItem.JobFileName;

                    if ( IsOpsCancelled )
                        return;

                    ftpManager.RetryHDCopyFileToFTP( targetPath , destPath , true , 5 , 200 );
                }
                else
                {
                    if ( IsOpsCancelled )
                        return;

                    ftpManager.RetryHDCopyFileToFTP( targetPath , destPath , true , 5 , 200 );
                }

                // Reached only on the non-Mocha path, and only when no cancel or free-space
                // failure returned early.
                base.TransferFilesBeforeLoad();

                LogManager.LogDebug( string.Format( "FileOpsFileMgr-TransferFilesBeforeLoad exit. TargetName:{0} Dest:{1}", targetPath, destPath ) );
            }
        }

        /// <summary>
        /// Reports mCurrfileInfo's status once more before the base ends the job. If that status is
        /// a finishing one, the progress flags are cleared first.
        /// </summary>
        protected override void FileOpsJobEnd()
        {
            OnFileOpsStatusEvent( mCurrfileInfo );
            base.FileOpsJobEnd();
        }

        /// <summary>
        /// A Waiting status sets IsOpsInProgress and the flag for its operation. Successful,
        /// Aborted, Error, Exception or Confirmation clears all three flags, whatever the
        /// operation. Any other status leaves them unchanged, and the base handler runs in every
        /// case.
        /// </summary>
        protected override void OnFileOpsStatusEvent( C_FileInfo file )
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
    }
}
