/*
 * Splits a comma-separated list of register ranges into a queue and sends each range to the frame
 * as one save or load job, one at a time. SaveReg and LoadReg build the shared file-info record,
 * run the frame and disk checks, fill the queue and call ProcessNext. Each later FileOpsJobEnd
 * call dequeues the next range, and only when nothing more starts does it clear IsOpsInProgress,
 * report status and run the base end handling. The overridden transfer hooks move individual
 * register files between the job's target path and the temporary path, over FTP or by local copy,
 * before a load and after a save, and compare listings of register numbers to find files to copy
 * again. ProcessQueue stores each range it sends into mCurrfileInfo.regRange, which the transfer
 * and cleanup hooks then read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO;
using MMS_Master.Utility;
using SharedEnums;
using LogNut;
using Devices;


namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// The Register file operation manager
    /// </summary>
    public class FileOpsRegMgr : FileOpsMgrBase, IFileOpsRegMgr
    {

        /// <summary>
        /// The range currently sent to the frame. ProcessNext sets it on dequeue and the two
        /// Send...JobToFrame methods read its bounds, flag and offset from it; it is null until the
        /// first range is dequeued.
        /// </summary>
        private C_Reg regInProgress = null;

        //CTOR
        public FileOpsRegMgr(UInt16 min, UInt16 max, eFileTypes fileType)
        {
            // The file type chosen here drives the file-name prefix, the extension and the
            // macro-register shift; MaxReg is the bound AddQueue checks each queued range against.
            MinReg = min;   
            MaxReg = max;
            FileMgrFileType = fileType;

        }

        #region private members

        /// <summary>
        /// Ranges still waiting to be sent. SaveReg and LoadReg replace it with a new queue, so
        /// ranges pending from an earlier call are dropped, and Cancel empties it;
        /// OnFileOpsStatusEvent reads its count to decide whether the whole list has ended.
        /// </summary>
        Queue<C_Reg> queue = new Queue<C_Reg>();

        /// <summary>
        /// Upper bound for both ends of a range after the offset is added; AddQueue rejects the
        /// whole list when any entry exceeds it.
        /// </summary>
        private UInt16 maxReg = 0;

        /// <summary>
        /// Gets or sets the maximum reg.
        /// </summary>
        /// <value>The maximum reg.</value>
        public UInt16 MaxReg
        {
            get { return maxReg; }
            set { maxReg = value; }
        }

        private UInt16 minReg = 0;

        /// <summary>
        /// Gets or sets the minimum reg.
        /// </summary>
        /// <value>The minimum reg.</value>
        public UInt16 MinReg
        {
            get { return minReg; }
            set { minReg = value; }
        }

        #endregion

        /// <summary>
        /// Save registers
        /// </summary>
        /// <param name="targetPath">Save directory</param>
        /// <param name="regRanges">Registers range, comma separated list </param>
        /// <param name="regFlag">Load Flags</param>
        public void SaveReg(string targetPath, string regRanges, E_RegFileFlags regFlag)
        {
            // The active job item is dereferenced here, so it must be set before SaveReg is
            // called.
            LogNut.LogManager.LogDebug("***SaveReg for Range(" + regRanges + ") fileType = " + mActiveJobQueueItem.JobFileType + " Targetpath = " + targetPath);

            // mCurrfileInfo is seeded with only the first range of the list, so status events
            // raised before the first dequeue report that range; ProcessQueue later overwrites
            // regRange with each range it sends. When either check fails nothing is queued and no
            // status event is raised from this method.
            this.mCurrfileInfo = CreateCFileInfo(targetPath, _fileMgrFileType, E_FileOpsOperation.Saving, isShowFiles, GetFirstRegRange(regRanges), regRanges);
            if( CheckSwitcherFullyOperation() && CheckDiskOperationMemoryStatus(FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving) ) 
            {
                // Replacing the queue and calling ProcessNext starts the first range at once; the
                // rest follow one per FileOpsJobEnd. If AddQueue rejected the list, the queue is
                // empty and ProcessNext only marks the main queue job as ended.
                queue = AddQueue(regRanges, 0, regFlag);
                ProcessNext();
            }
        }

        /// <summary>
        /// Load registers
        /// </summary>
        /// <param name="targetPath">Source directory</param>
        /// <param name="regRanges">Registers range, comma separated list </param>
        /// <param name="regFileFlag">Load Flags</param>
        public void LoadReg(string targetPath, string regRanges, E_RegFileFlags regFileFlag)
        {
            // Delegates with an offset of 0, so loaded registers keep the numbers given in the
            // range list.
            LoadReg(targetPath, regRanges, 0, regFileFlag);
        }

        /// <summary>
        /// Load registers
        /// </summary>
        /// <param name="targetPath">Source directory</param>
        /// <param name="regRanges">Registers range, comma separeated list </param>
        /// <param name="offset">Registers offset</param>
        /// <param name="regFlag">Load Flags</param>
        [Obsolete]
        public void LoadReg(string targetPath, string regRanges, int offset, E_RegFileFlags regFlag)
        {
            // As in SaveReg, mCurrfileInfo starts with the first range of the list before any
            // range is dequeued.
            this.mCurrfileInfo = CreateCFileInfo(targetPath, _fileMgrFileType, E_FileOpsOperation.Loading, isShowFiles,
                GetFirstRegRange(regRanges), regRanges);

            // An empty job file never reaches the frame: the file info is marked Successful and
            // reported at once, with nothing queued and neither check run.
            if (mActiveJobQueueItem.JobIsEmptyFile)
            {
                LogNut.LogManager.LogDebug("***LoadReg(AlexR - I don't think we should ever get here.  Empty Job, not added to queue) for Range(" + regRanges + ") fileType = " + mActiveJobQueueItem.JobFileType + " Targetpath = " + targetPath);
                this.mCurrfileInfo.status = E_FileOpsStatus.Successful;
                this.OnFileOpsStatusEvent(this.mCurrfileInfo);
            }
            else
            {
                // The offset is copied into every queued range, checked with each range against
                // MaxReg in AddQueue and sent to the frame with each load. When either check fails
                // only a debug line is logged and no status event is raised from this method.
                if (CheckSwitcherFullyOperation() && CheckDiskOperationMemoryStatus(FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading))
                {
                    LogNut.LogManager.LogDebug("***LoadReg for Range(" + regRanges + ") fileType = " + mActiveJobQueueItem.JobFileType + " Targetpath = " + targetPath);
                    queue = AddQueue(regRanges, offset, regFlag);
                    ProcessNext();
                }
                else
                {
                    LogNut.LogManager.LogDebug("***LoadReg(ERROR - Unable to add to queue) for Range(" + regRanges + ") fileType = " + mActiveJobQueueItem.JobFileType + " Targetpath = " + targetPath);
                }
            }
        }

        /// <summary>
        /// Clearing the pending ranges first means a later ProcessNext finds the queue empty and
        /// ends the main queue job instead of sending another range.
        /// </summary>
        public override void Cancel()
        {
            if (queue.Count > 0) queue.Clear();
            base.Cancel();
        }

        /// <summary>
        /// The copy, upload and delete steps in this class return early while IsOpsCancelled is
        /// true, so it has to be reset to false before another operation can move any files.
        /// </summary>
        public void SetIsOpsCancelledFalse()
        {
            this.IsOpsCancelled = false;
        }

        /// <summary>
        /// Split reg range input string and add it to the queue.
        /// </summary>
        /// <param name="regRanges">Regisrters files range to load, comma separated list</param>
        /// <param name="offset">Offset</param>
        /// <param name="regFlag">Rrigster flags</param>
        /// <returns>The queue list</returns>
        private Queue<C_Reg> AddQueue(string regRanges, int offset, E_RegFileFlags regFlag)
        {
            // Entries that are not numbers make Convert.ToInt32 throw FormatException, which is
            // not caught here or in SaveReg or LoadReg.
            LogNut.LogManager.LogDebug("***AddQueue for Range(" + regRanges + ") fileType = " + mActiveJobQueueItem.JobFileType);

            Queue<C_Reg> regQueue = new Queue<C_Reg>();

            string[] queueArray = regRanges.Split(',');
            foreach (string regRange in queueArray)
            {
                C_Reg reg = new C_Reg();
                reg.regJobFlag = regFlag;
                reg.offset = offset;

                // An entry with a dash is a range: for "5-9" the first part 5 becomes beginReg and
                // the last part 9 becomes endReg, so middle parts of "a-b-c" are ignored.
                if (regRange.Contains("-"))
                {
                    string[] range = regRange.Split('-');
                    reg.beginReg = Convert.ToInt32(range[0]);
                    reg.endReg = Convert.ToInt32(range[range.Length - 1]);

                }
                else
                {
                    // A lone number is a one-register range with begin equal to end.
                    reg.beginReg = Convert.ToInt32(regRange);
                    reg.endReg = Convert.ToInt32(regRange);

                }

                // Both ends are tested after adding the offset: with MaxReg 999 and offset 0,
                // "990-1000" fails because 1000 > 999. A rejected entry empties the queue built so
                // far, so none of the list runs even when earlier entries were valid.
                if ((reg.beginReg + reg.offset > this.MaxReg) || (reg.endReg + reg.offset > this.MaxReg))
                {
                    if (regQueue.Count > 0)
                    {
                        regQueue.Clear();
                    }

                    LogNut.LogManager.Log(string.Concat("FileOpsRegMgr - AddQueue: Invalid range(", regRanges, ") or StartReg(", reg.offset, ")"));
                    // Cancel clears the instance queue, not regQueue, and runs the base cancel;
                    // the status event then reports mCurrfileInfo, and the empty queue returned is
                    // assigned to the field by the caller.
                    this.Cancel();
                    this.OnFileOpsStatusEvent(this.mCurrfileInfo);
                    break;
                }

                regQueue.Enqueue(reg);
                // Only the first queued range carries the caller's flag; every later one uses
                // kClearRange. For "1-10,20" with flag F and offset 0 the queue holds {1,10,F}
                // then {20,20,kClearRange}.
                regFlag = E_RegFileFlags.kClearRange;
            }
			return regQueue;
        }

        /// <summary>
        /// Advances only when MenuJobState is one of the four states tested below. While a range is
        /// running, ProcessQueue has set RegQueueJobInProgress, so this returns false and leaves
        /// the queue untouched; it returns true only when a job was sent to the frame.
        /// </summary>
        private bool ProcessNext()
        {
            bool fileOpsBeingProcessed = false;
            LogNut.LogManager.LogDebug("***ProcessNext(Reg) for fileType = " + mActiveJobQueueItem.JobFileType);

            if ((MenuJobState == E_MenuJobStates.E_MenuJobStateRegQueueJobEnd)
                || (MenuJobState == E_MenuJobStates.E_MenuJobStateRegMainQueueJobStart)
                || (MenuJobState == E_MenuJobStates.E_MenuJobStateRegMainQueueJobEnd)
                || (MenuJobState == E_MenuJobStates.E_MenuJobStateIdle))
            {
                // An empty queue marks the main queue job as ended and returns false, which
                // FileOpsJobEnd treats as the end of the whole list.
                if( queue.Count > 0 )
                {
                    regInProgress = queue.Dequeue();
                    fileOpsBeingProcessed = ProcessQueue();
                    
                }
                else
                {
                    MenuJobState = E_MenuJobStates.E_MenuJobStateRegMainQueueJobEnd;
                    LogNut.LogManager.LogDebug("MenuJobState(ProcessNext) changed, new value = E_MenuJobStateMainQueueJobEnd");
                }
            }
            return fileOpsBeingProcessed;
        }

        /// <summary>
        /// Publishes the dequeued range through mCurrfileInfo.regRange, which the transfer, cleanup
        /// and status code read for the current step.
        /// </summary>
        private bool ProcessQueue()
        {
            bool fileOpsBeingProcessed = false;
            this.mCurrfileInfo.regRange = regInProgress;

            LogNut.LogManager.LogDebug("***ProcessQueue(Reg) for fileType = " + mActiveJobQueueItem.JobFileType);

            CurrentJobFileType = mActiveJobQueueItem.JobFileType;
            LogNut.LogManager.LogDebug("CurrentJobFileType(Reg-ProcessQueue): New Value = " + mActiveJobQueueItem.JobFileType);

            // Setting the in-progress state before sending keeps ProcessNext from dequeuing
            // another range until the state is changed again.
            MenuJobState = E_MenuJobStates.E_MenuJobStateRegQueueJobInProgress;
            LogNut.LogManager.LogDebug("MenuJobState(Reg-ProcessQueue) changed, new value = E_MenuJobStateRegQueueJobInProgress");

            // The direction comes from the active job item, not from which public method queued
            // the ranges. Any other job type sends nothing and returns false, leaving the state at
            // in progress.
            if (mActiveJobQueueItem.JobType == E_FileOpsJobTypes.kFileOpsJobTypeSaving)
            {
                CurrentFileOpsJobType = E_FileOpsJobTypes.kFileOpsJobTypeSaving;
                LogNut.LogManager.LogDebug("CurrentFileOpsJobType(Reg-ProcessQueue): New Value = " + CurrentFileOpsJobType);

                SendSaveJobToFrame();
                IsOpsInProgress = true;
                LogNut.LogManager.LogDebug("ProcessQueue(RegMgr) Saving file: Type: " + CurrentJobFileType);

                fileOpsBeingProcessed = true;
            }
            else if (mActiveJobQueueItem.JobType == E_FileOpsJobTypes.kFileOpsJobTypeLoading)
            {
                CurrentFileOpsJobType = E_FileOpsJobTypes.kFileOpsJobTypeLoading;
                LogNut.LogManager.LogDebug("CurrentFileOpsJobType(Reg-ProcessQueue): New Value = " + CurrentFileOpsJobType);

                SendLoadJobToFrame();
                IsOpsInProgress = true;
                LogNut.LogManager.LogDebug("ProcessQueue(RegMgr) Loading file: Type: " + CurrentJobFileType);
                fileOpsBeingProcessed = true;
            }

            return fileOpsBeingProcessed;
        }

        /// <summary>
        /// Handles the end of a job and starts the next queued range
        /// </summary>
        protected override void FileOpsJobEnd()
        {
            // Each finished range re-enters here. The final status event and base end handling run
            // once, when ProcessNext starts no further range, either because the queue is empty or
            // because MenuJobState is not one it accepts.
            bool fileOpsBeingProcessed = ProcessNext();
            if (fileOpsBeingProcessed == false)
            {
                IsOpsInProgress = false;
                OnFileOpsStatusEvent(mCurrfileInfo);
                base.FileOpsJobEnd();
            }
        }

        /// <summary>
        /// A save that is InProgress or a load that is Waiting marks the operation busy. Final
        /// statuses (Successful, Aborted, Error, Exception, Confirmation) clear the flag only when
        /// no ranges remain queued, so it stays set between the ranges of one list.
        /// </summary>
        protected override void OnFileOpsStatusEvent(C_FileInfo file)
        {
            if ((file.operation == E_FileOpsOperation.Saving && file.status == E_FileOpsStatus.InProgress)
                || (file.operation == E_FileOpsOperation.Loading && file.status == E_FileOpsStatus.Waiting))
            {
                IsOpsInProgress = true;
            }
            else if ((file.operation == E_FileOpsOperation.Saving && file.status == E_FileOpsStatus.Successful)
                || (file.operation == E_FileOpsOperation.Loading && file.status == E_FileOpsStatus.Successful)
                || (file.operation == E_FileOpsOperation.Saving && file.status == E_FileOpsStatus.Aborted) 
                || (file.operation == E_FileOpsOperation.Loading && file.status == E_FileOpsStatus.Aborted) 
                || file.status == E_FileOpsStatus.Error
                || file.status == E_FileOpsStatus.Exception
                || file.status == E_FileOpsStatus.Confirmation)
            {
                // future operations (add them with add queue call) will continue or IsOpsInProgress remains false -we are done
                if (this.queue.Count == 0)
                {
                    IsOpsInProgress = false;
                }
              
            }
            else if (file.status == E_FileOpsStatus.Aborted)
            {
                IsOpsInProgress = false;
            }

            // Every status, whichever branch ran, is passed on to the base class.
            base.OnFileOpsStatusEvent(file);
        }
    
        private void SendSaveJobToFrame()
        {
            // The int bounds and the flag are narrowed to UInt16 for the frame call.
            UInt16 startReg = (UInt16)regInProgress.beginReg;
            UInt16 endReg = (UInt16)regInProgress.endReg;
            UInt16 loadFlags = (UInt16)regInProgress.regJobFlag;

            // Example: a macro range 1-100 is sent as 0-99.
            if (FileMgrFileType == eFileTypes.kFileTypeMacroRegisters)
            {
                //Offset macro registers by -1 because file has been normalized to 0-99 and not 1-100
                startReg = (UInt16)(regInProgress.beginReg - 1);
                endReg = (UInt16)(regInProgress.endReg - 1);
            }

            // On the local simulator only bit 0 of the flag is kept: a flag of 3 is sent as 1 and
            // a flag of 2 as 0.
            if (IsLocalSimulator())
            {
                if ((loadFlags & 1) > 0)
                    loadFlags = 1;
                else
                    loadFlags = 0;
            }

            LogNut.LogManager.LogDebug("***SendSaveJobToFrame(RegMgr): Sending SAVE Job to frame.  ID = " + mActiveJobQueueItem.JobID + " JobType = " + mActiveJobQueueItem.JobFileType + " Reg Range(" + startReg + "-" + endReg + ")");

            // The frame receives the manager's file type, the flag, the command path built from
            // mCurrfileInfo and the two bounds; saving sends no offset.
            SystemResources.Frame.FileIO.SaveReg(
                          _fileMgrFileType,
                          loadFlags,
                          this.GetCommandPath(mCurrfileInfo),
                          startReg,
                          endReg);
        }

        protected override void FileOpsMgrSave()
        {
            base.FileOpsMgrSave();
        }

        private void SendLoadJobToFrame()
        {
            // Computes the bounds and flag exactly as SendSaveJobToFrame does, including the macro
            // shift and simulator masking, and adds the range's offset.
            UInt16 startReg = (UInt16)regInProgress.beginReg;
            UInt16 endReg = (UInt16)regInProgress.endReg;
            UInt16 loadFlags = (UInt16)regInProgress.regJobFlag;

            if (FileMgrFileType == eFileTypes.kFileTypeMacroRegisters)
            {
                //Offset macro registers by -1 because file has been normalized to 0-99 and not 1-100
                startReg = (UInt16)(regInProgress.beginReg - 1);
                endReg = (UInt16)(regInProgress.endReg - 1);
            }
  
            if (IsLocalSimulator())
            {
                if ((loadFlags & 1) > 0)
                    loadFlags = 1;
                else
                    loadFlags = 0;
            }

            LogNut.LogManager.LogDebug("***SendLoadJobToFrame(RegMgr): Sending LOAD Job to frame.  ID = " + mActiveJobQueueItem.JobID + " JobType = " + mActiveJobQueueItem.JobFileType + " Reg Range(" + startReg + "-" + endReg + ")");
        
            // Logs the same arguments, including the offset already narrowed to short, that are
            // passed to LoadReg below.
            string cmdStr = string.Format("FileOpsRegMgr.SendLoadJobToFrame: type={0} flag={1} path={2} begin={3} end={4} offset={5}",
                                              this._fileMgrFileType,
                                              loadFlags,
                                              this.GetCommandPath(mCurrfileInfo),
                                              startReg,
                                              endReg,
                                              (short)regInProgress.offset);
            LogManager.LogDebug(cmdStr);

            SystemResources.Frame.FileIO.LoadReg(
                          _fileMgrFileType,
                          loadFlags,
                          this.GetCommandPath(mCurrfileInfo),
                          startReg,
                          endReg,
                          (short)regInProgress.offset);
        }

        protected override void FileOpsMgrLoad()
        {
            base.FileOpsMgrLoad();
        }
        #region Custom operations

        protected override void SaveFilesForSystemStorage()
        {
            base.SaveFilesForSystemStorage(); 
        }

        protected override void TransferFilesAfterSave()
        {
            // Lists the register numbers present in the temporary path, then copies out each one
            // that lies in the current range; numbers outside mCurrfileInfo.regRange are not
            // copied by this call.
            string tempPath = GetTempPath();

            List<int> previousRegsInBundle = GetRegInBundle(tempPath);
            LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-TransferFilesAfterSave entered. Dest:{0}", mActiveJobQueueItem.JobTargetPath));

            for (int indx = this.mCurrfileInfo.regRange.beginReg; indx <= this.mCurrfileInfo.regRange.endReg; indx++)
            {
                if (previousRegsInBundle.Contains(indx))
                {
                    DownloadShowFile(tempPath, indx);
                }
            }

            // For show files, and only when not cancelled, the temporary path is listed again
            // after a 10000 ms wait and every number that differs is copied again; this check
            // covers every listed number, not only the current range.
            if (this.mCurrfileInfo.isShowFiles && (IsOpsCancelled == false))
            {
                VerifyFileDownloadOperation(previousRegsInBundle, tempPath);
            }

            base.TransferFilesAfterSave();

            LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-TransferFilesAfterSave exit. Dest:{0}", mActiveJobQueueItem.JobTargetPath));
        }

        protected override void ValidateUploadFileAfterLoad()
        {
            // Runs the base validation first, then compares the numbers in the job's target path
            // with those in the temporary path after a 10 ms wait; differences are only logged and
            // nothing is copied again.
            base.ValidateUploadFileAfterLoad();

            string tempPath = GetTempPath();
            LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-ValidateUploadFileAfterLoad: entered - Dest:{0}", tempPath));

            List<int> previousRegsInBundle = GetRegInBundle(mActiveJobQueueItem.JobTargetPath);

            List<int> missingFiles = MMSTempValidation(previousRegsInBundle, tempPath, 10);

            if (missingFiles.Count > 0)
            {
                foreach (int mf in missingFiles)
                {
                    LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-ValidateUploadFileAfterLoad: File Missing :{0} FileNumber :{1}", mActiveJobQueueItem.JobFileType, mf));
                }   
            }
            else
            {
                LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-ValidateUploadFileAfterLoad: Upload and load operation success, no file missing"));   
            }

            LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-ValidateUploadFileAfterLoad: exit"));
        }

        private void DownloadShowFile(string tempPath, int fileNumber)
        {
            // The source name is joined with a forward slash. The cancel check comes after the
            // name is built and before any copy, so a cancelled operation copies nothing.
            string regFileName = GetRegFileName(mActiveJobQueueItem.JobFileType, fileNumber);
            string mxfSourceFileName = tempPath + "/" + regFileName;

            if (IsOpsCancelled) return;

            // Three routes: with IsMocha set, the HD manager copies the file straight to the
            // target; when the target's root is a removable drive, the file is first fetched over
            // FTP into C:\MMSTemp1 and then copied on, and only when the FTP copy returned
            // Success; otherwise it is fetched over FTP straight into the target.
            if (Frame.Instance.IsMocha)
            {
                // If we are on a mocha, the current directory is the hard drive
                hdManager.HDCopyFileToHD(mxfSourceFileName, 
                    mActiveJobQueueItem.JobTargetPath);
            }
            else if (FileFolderSystemHelper.IsRemovableDrive(FileFolderSystemHelper.GetRootName(mActiveJobQueueItem.JobTargetPath)))
            {
                // If we are on Sleuth or Apollo, and the target is a Thumb drive
                //  we download to the path C:\MMSTemp1, and then use the HDManager
                 if (ftpManager.RetryFtpCopyFileToHD(mxfSourceFileName,
                        @"C:\MMSTemp1", true, 5, 100) == FileOpError.Success)
                 {
                     // The source now points at the staging copy, and cancellation is checked
                     // again between the two copies.
                     mxfSourceFileName = @"C:\MMSTemp1\" + regFileName;
                     if (IsOpsCancelled) return;
                     hdManager.HDCopyFileToHD(mxfSourceFileName,
                         mActiveJobQueueItem.JobTargetPath );
                 }
            }
            else
            {
                // If we are on Sleuth or Apollo, and the target is not a Thumb drive
                //  we download it directly there.
                if (IsOpsCancelled) return;
                ftpManager.RetryFtpCopyFileToHD(mxfSourceFileName,
                        mActiveJobQueueItem.JobTargetPath, true, 5, 100);
            }
        }

        /// <summary>
        /// Every number in the symmetric difference returned by MMSTempValidation is copied again
        /// through DownloadShowFile, so a number found only in the fresh listing is copied as well.
        /// </summary>
        private void VerifyFileDownloadOperation(List<int> previousRegsInBundle, string tempPath)
        {
            LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-VerifyFileDownloadOperation: entered - Dest:{0}", tempPath));

            List<int> missingFiles = MMSTempValidation(previousRegsInBundle, tempPath, 10000);

            if (missingFiles.Count > 0)
            {
                foreach (int mf in missingFiles)
                {
                    LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-VerifyFileDownloadOperation: File Missing :{0} FileNumber :{1}", mActiveJobQueueItem.JobFileType, mf));

                    //Re-Download File                    
                    DownloadShowFile(tempPath, mf);
                }
            }
            else
            {
                LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-VerifyFileDownloadOperation: Download operation success, no file missing"));
            }          

            LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-VerifyFileDownloadOperation: exit"));
        }

        /// <summary>
        /// Lists the job's target path, compares it with the temporary path after a 10 ms wait, and
        /// uploads each differing number again; a number with no file in the target path is only
        /// logged by UploadShowFile.
        /// </summary>
        private void VerifyFTPUploadOperation(string tempPath)
        {
            LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-VerifyFTPUploadOperation: entered - Dest:{0}", tempPath));
            List<int> previousRegsInBundle = GetRegInBundle(mActiveJobQueueItem.JobTargetPath);
            List<int> missingFiles = MMSTempValidation(previousRegsInBundle, tempPath, 10);

            if (missingFiles.Count > 0)
            {
                foreach (int mf in missingFiles)
                {
                    LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-VerifyFTPUploadOperation: File Missing :{0} FileNumber :{1}", mActiveJobQueueItem.JobFileType, mf));
                    UploadShowFile(tempPath, mf);
                }
            }
            else
            {
                LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-VerifyFTPUploadOperation: Upload operation success, no file missing"));
            }

            LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-VerifyFTPUploadOperation: exit"));
        }

        private void UploadShowFile(string destDirName, int fileNumber)
        {
            // We are uploading to FTP
            // We first have to copy the file to a local HD...
            // Note : When copy the file to local HD, we are creating
            // an FTP connection from the FTPHDManager.  We have to exit that interface
            // in order to launch a new FTP online connection...
            // so, we cannot copy directly the HD to FTP. We have to copy
            // the file 2 time, from FTP to local HD, and from Local HD to FTP...

            // first prepare the source... source has to be a temporary file...
            string regFileName = GetRegFileName(mActiveJobQueueItem.JobFileType, fileNumber);
            // The source is looked up in the job's target path; a number with no file there is
            // logged below and skipped without any status event.
            string targetName = mActiveJobQueueItem.JobTargetPath + @"\" + regFileName;

            if (File.Exists(targetName))
            {
                if (IsOpsCancelled) return;
                if (Frame.Instance.IsMocha)
                {
                    // With IsMocha set a plain HD copy to destDirName replaces the FTP upload.
                    hdManager.HDCopyFileToHD(targetName, destDirName);
                }
                else if (FileFolderSystemHelper.IsRemovableDrive(FileFolderSystemHelper.GetRootName(mActiveJobQueueItem.JobTargetPath)))
                {
                    // If we are on Sleuth, we download it from thumb drive to the path C:\MMSTemp1, 
                    //  and then upload it to the FTP server.

                    // Copy thumb drive files to c:\MMSTemp1.
                    hdManager.HDCopyFileToHD(targetName, @"C:\MMSTemp1");
                    // The source now points at the staging copy, so the FTP upload reads from
                    // C:\MMSTemp1 rather than the removable drive.
                    targetName = @"C:\MMSTemp1\" + regFileName;

                    // Now copy C:\MMSTemp1. to FTP.
                    if (IsOpsCancelled) return;
                    ftpManager.RetryHDCopyFileToFTP(targetName,
                        destDirName, true, 5, 200);
                }
                else
                {
                    // If the source is not a thumb drive, we upload it directly.
                    if (IsOpsCancelled) return;
                    ftpManager.RetryHDCopyFileToFTP(targetName,
                        destDirName, true, 5, 200);
                }

                
            }
            else
            {
                LogManager.LogDebug("!!!!UploadShowFile-FILE DOES NOT EXIST. Targetname = " + targetName + " DestName = " + destDirName + " Number = " + fileNumber);
            }
        }

        /// <summary>
        /// Thread.Sleep takes milliseconds, so the callers' 10 waits 10 ms and 10000 waits 10 s
        /// before tempPath is listed. retVal is the same list object as previousRegsInBundle, not a
        /// copy.
        /// </summary>
        private List<int> MMSTempValidation(List<int> previousRegsInBundle, string tempPath, int sec)
        {
            List<int> retVal = previousRegsInBundle;

            Thread.Sleep(sec);

            string regFileType = GetRegFileTypeName(mActiveJobQueueItem.JobFileType);

            List<int> tempRegsInBundle = GetRegInBundle(tempPath);

            // SequenceEqual is order-sensitive: the same numbers in another order count as
            // unequal, but the set arithmetic below then yields an empty list.
            bool equal = retVal.SequenceEqual(tempRegsInBundle);
            if (!equal) //find missing file
            {
                // Symmetric difference of the two listings. Example: previous [1,2,3] and temp
                // [1,3,4] give union [1,3,4,2] minus intersection [1,3], that is [4,2]; duplicates
                // collapse because these are set operations.
                return tempRegsInBundle.Union(previousRegsInBundle).Except(tempRegsInBundle.Intersect(previousRegsInBundle)).ToList();           
            }

            return new List<int>();
        }

        /// <summary>
        /// The first pass only collects the paths of existing files in the current range to
        /// size-check them; a cancel seen during it returns before any upload and without calling
        /// the base.
        /// </summary>
        protected override void TransferFilesBeforeLoad()
        {
            string tempPath = GetTempPath();

            List<int> regInBundle = GetRegInBundle(mActiveJobQueueItem.JobTargetPath);

            LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-TransferFilesBeforeLoad entered: Target:{0} Dest:{1}", mActiveJobQueueItem.JobTargetPath, tempPath));

            List<string> regFilesList = new List<string>();
            for (int indx = this.mCurrfileInfo.regRange.beginReg; indx <= this.mCurrfileInfo.regRange.endReg; indx++)
            {
                if (regInBundle.Contains(indx))
                {
                    string regFileName = GetRegFileName(mActiveJobQueueItem.JobFileType, indx);
                    string regSourceFileName = mActiveJobQueueItem.JobTargetPath + @"\" + regFileName;

                    if (File.Exists(regSourceFileName))
                    {
                        if (IsOpsCancelled) return;
                        regFilesList.Add(regSourceFileName);             
                    }
                }

            }


            // When the frame lacks space for the collected files the operation is cancelled and
            // the base step is skipped.
            if (!CheckFreeSpaceAvailableInFrameForRegs(regFilesList))
            {
                LogNut.LogManager.LogDebug("TransferFilesBeforeLoad: ERROR, not enough free space for regs.  Range = " +
                    mCurrfileInfo.regRange.beginReg + " to " + mCurrfileInfo.regRange.endReg);
                Cancel();
            }
            else
            {

                // Uploads each number in the range that the earlier listing found; UploadShowFile
                // checks again that its file exists.
                for (int indx = this.mCurrfileInfo.regRange.beginReg; indx <= this.mCurrfileInfo.regRange.endReg; indx++)
                {
                    if (regInBundle.Contains(indx))
                    {
                        UploadShowFile(tempPath, indx);
                    }
                }

                // The upload check runs only for show files, when not cancelled, and when the
                // job's range string is exactly "0-999", "0-99" or "1-999"; any other string, such
                // as "0-999,5", skips it.
                if (this.mCurrfileInfo.isShowFiles && (IsOpsCancelled == false) &&
                    ((mActiveJobQueueItem.JobRegRanges.Equals("0-999")) || (mActiveJobQueueItem.JobRegRanges.Equals("0-99"))
                    || (mActiveJobQueueItem.JobRegRanges.Equals("1-999"))))
                {
                    VerifyFTPUploadOperation(tempPath);
                }

                base.TransferFilesBeforeLoad();

                LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-TransferFilesBeforeLoad exit. TargetName:{0} Dest:{1}", mActiveJobQueueItem.JobTargetPath, tempPath));
            }
        }

        protected override void CleanupDestination()
        {
            // Only saves clear old files first; loads leave the destination as it is.
            if (CurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeSaving)
            {
                DeleteAvailableRegBeforeSave();
            }
        }

        /// <summary>
        /// Deletes only files whose numbers lie in the current range and appear in the target
        /// listing, so files for numbers outside the range stay in place.
        /// </summary>
        private void DeleteAvailableRegBeforeSave()
        {
            LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-DeleteAvailableRegBeforeSave entered. TargetName:{0}", mActiveJobQueueItem.JobTargetPath));

            // The lock on this instance serializes the deletion against other code locking the
            // same object. Returning on cancel inside it releases the lock through the lock
            // statement and skips the exit log line.
            lock (this)
            {
                List<int> regInBundle = GetRegInBundle(mActiveJobQueueItem.JobTargetPath);
                for (int indx = this.mCurrfileInfo.regRange.beginReg; indx <= this.mCurrfileInfo.regRange.endReg; indx++)
                {
                    if (regInBundle.Contains(indx))
                    {
                        string regFileName = GetRegFileName(mActiveJobQueueItem.JobFileType, indx);
                        string regSourceFileName = mActiveJobQueueItem.JobTargetPath + @"\" + regFileName;

                        if (File.Exists(regSourceFileName))
                        {
                            if (IsOpsCancelled) return;
                            

                            FileFolderSystemHelper.DeleteFile(regSourceFileName);
                        }
                    }

                }
            }

            

            LogNut.LogManager.LogDebug(string.Format("FileOpsRegMgr-DeleteAvailableRegBeforeSave exit. TargetName:{0}", mActiveJobQueueItem.JobTargetPath));
        }

        /// <summary>
        /// Used to retrieve register files from FTP or standard directory[based on MXF]
        /// </summary>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        private List<int> GetRegInBundle(string targetPath)
        {
            string regFileType = GetRegFileTypeName(mActiveJobQueueItem.JobFileType);
            List<int> retVal = new List<int>();

            if( targetPath.StartsWith("ftp://") )
            {
                if (ftpManager.FtpFileOrFolderExists(targetPath))
                {
                    //Retrieve the files of between (0-99 then 100-199 then 200-299 then 300-399)
                    FTPManager.FtpFileInfo[] files = ftpManager.FtpGetListDirectoryDetails(targetPath);
                    LogManager.LogDebug(string.Format("Total FTP file count: {0}", files.Length));

                    foreach (FTPManager.FtpFileInfo f in files)
                    {
                        // Three filters apply in turn: the name must contain the type prefix
                        // (case-sensitive), the extension must be one of the five register
                        // extensions (compared upper-case and not tied to the type), and the whole
                        // name must be 4 or 5 letters, 2 or 3 digits, a dot and a 3- or 8-letter
                        // extension.
                        if (f.Name.Contains(regFileType) &&
                           ((f.Extension.ToUpper() == ".GVG") || (f.Extension.ToUpper() == ".GVR")
                               || (f.Extension.ToUpper() == ".GVY") || (f.Extension.ToUpper() == ".GVB")
                               || (f.Extension.ToUpper() == ".DALNONEX")))
                        {
                            Match verificationMatch = Regex.Match(f.Name, @"^[A-Za-z]{4,5}[0-9]{2,3}\.([A-Za-z]{3}|[A-Za-z]{8})$");
                            if (verificationMatch.Success)
                            {
                                // The first run of digits becomes the register number:
                                // "EMEM042.gvr" gives 42 and "macro005.gvg" gives 5.
                                string reg3datDigit = Regex.Match(f.Name, @"\d+").Value;
                                retVal.Add(Convert.ToInt32(reg3datDigit));
                            }
                        }
                    }
                }
            }
            else
            {
                if (Directory.Exists(targetPath))
                {
                    //Retrieve the files of between (0-99 then 100-199 then 200-299 then 300-399)                   
                    DirectoryInfo dirFile = new DirectoryInfo(targetPath);
                    FileInfo[] files = dirFile.GetFiles();
                    LogManager.LogDebug(string.Format("FTP file count: {0}", files.Length));

                    foreach (FileInfo f in files)
                    {
                        // Same filters and number extraction as the FTP branch, applied to the
                        // local directory listing.
                        if (f.Name.Contains(regFileType) &&
                           ((f.Extension.ToUpper() == ".GVG") || (f.Extension.ToUpper() == ".GVR")
                               || (f.Extension.ToUpper() == ".GVY") || (f.Extension.ToUpper() == ".GVB")
                               || (f.Extension.ToUpper() == ".DALNONEX")))
                        {
                            Match verificationMatch = Regex.Match(f.Name, @"^[A-Za-z]{4,5}[0-9]{2,3}\.([A-Za-z]{3}|[A-Za-z]{8})$");
                            if (verificationMatch.Success)
                            {
                                string reg3datDigit = Regex.Match(f.Name, @"\d+").Value;
                                retVal.Add(Convert.ToInt32(reg3datDigit));
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary> 
        /// Used for Retrieve reg file type
        /// </summary>
        /// <param name="fileTypes"></param>
        /// <returns></returns>
        private string GetRegFileTypeName(eFileTypes fileTypes)
        {
             // Maps each of the five register file types to the prefix used in its file names; any
             // other type gets string.Empty.
             switch (fileTypes)
             {
                 case eFileTypes.kFileTypeMacroRegisters:
                     return "macro";
                 case eFileTypes.kFileTypeExtendedMemoryRegisters:
                     return "EMEM";
                 case eFileTypes.kFileTypeSuperExtMemoryRegisters:
                     return "RMEM";
                 case eFileTypes.kFileTypeClockRegisters:
                     return "CMEM";
                 case eFileTypes.kFileTypeExtendedDPRegisters:
                     return "EDPM";
             }

            return string.Empty;
        }

        private string GetRegFileExt(eFileTypes fileType)
        {
            // Extensions are returned lower-case, giving names such as "EMEM042.gvr";
            // GetRegInBundle compares extensions upper-case, so both cases are matched there.
            switch (fileType)
            {
                case eFileTypes.kFileTypeMacroRegisters:
                    return @".GVG".ToLower();
                case eFileTypes.kFileTypeExtendedMemoryRegisters:
                    return ".GVR".ToLower();
                case eFileTypes.kFileTypeSuperExtMemoryRegisters:
                    return ".GVY".ToLower();
                case eFileTypes.kFileTypeClockRegisters:
                    return ".GVB".ToLower();
                case eFileTypes.kFileTypeExtendedDPRegisters:
                    return ".DALNONEX".ToLower();

            }
            return string.Empty;
        }

        /// <summary>
        /// Returns reg file name, according to reg file type and reg number
        /// </summary>
        /// <param name="fileType"></param>
        /// <param name="reg"></param>
        /// <returns></returns>
        private string GetRegFileName(eFileTypes fileType, int reg)
        {
            // The name is prefix, zero-padded number and extension joined in that order.
            string extn = GetRegFileExt(fileType);
            string regFileName = reg.ToString();
            string otp = GetRegFileTypeName(fileType);

            // macro, CMEM, EDPM and EMEM numbers are padded to three digits and RMEM numbers to
            // two: macro 5 gives "macro005.gvg", EMEM 42 gives "EMEM042.gvr", RMEM 5 gives
            // "RMEM05.gvy". Numbers already at the padded width or longer are used as they are.
            if ((otp.ToUpper() == "MACRO") || (otp == "CMEM") || (otp == "EDPM")
                || (otp == "EMEM"))
            {
                if (regFileName.Length == 2)
                    regFileName = "0" + regFileName;

                if (regFileName.Length == 1)
                    regFileName = "00" + regFileName;
            }
            else
            {
                if (regFileName.Length == 1)
                    regFileName = "0" + regFileName;
            }

            regFileName = otp + regFileName + extn;

            return regFileName;           
        }

        /// <summary>
        /// Returns the first range of a comma separated register range list
        /// </summary>
        /// <param name="regRanges">Registers range, comma separated list</param>
        /// <returns>The first range, or null when the list is empty</returns>
        private C_Reg GetFirstRegRange(string regRanges)
        {
            // Parses only the first comma-separated entry, the same way AddQueue does but without
            // a flag or the MaxReg check: "3-7,20" gives begin 3, end 7, offset 0. A null or empty
            // string returns null, so the file info then starts with no range.
            if (regRanges != string.Empty && regRanges != null)
            {
                string firstRange = regRanges.Split(',')[0];

                C_Reg reg = new C_Reg();
                reg.offset = 0;

                if (firstRange.Contains("-"))
                {
                    string[] range = firstRange.Split('-');
                    reg.beginReg = Convert.ToInt32(range[0]);
                    reg.endReg = Convert.ToInt32(range[range.Length - 1]);
                }
                else
                {
                    reg.beginReg = Convert.ToInt32(firstRange);
                    reg.endReg = Convert.ToInt32(firstRange);
                }

                return reg;
            }

            return null;
        }

        #endregion
    }
}
