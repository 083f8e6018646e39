/*
 * Runs the save or load of a whole show through the shared FileOps main queue and reports its
 * progress. SaveShow and LoadShow hand the file list to FileOpsMgrBase.AddShowToMainQueue and set
 * IsShowFilesOpsInProgress, which refuses a second request until FileOpsShowFileJobEnd or
 * CancelShow clears it. Status events from the per-file-type managers held by ShowFilesMgrModel
 * arrive at FileMgr_FileOpsStatusEvent, which forwards those for the active job and tells
 * FileOpsMgrBase to start the next queue entry when the step allows it. Outgoing status and done
 * events go either to the software-diagnostics subscribers or to the show-files subscribers,
 * chosen by IsSWDiagInProgress. WireUpFileOpsHandlers must run before any of the managers' status
 * events can reach this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using SharedEnums;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that bindings can follow IsShowFilesOpsInProgress.
    /// </summary>
    public class FileOpsShowFilesMgr : INotifyPropertyChanged
    {
        #region Event declaration

        /// <summary>
        /// The two status delegates share one signature; of the two done delegates, only the
        /// show-files one carries the finished operation, while the diagnostics one carries
        /// nothing.
        /// </summary>
        public delegate void FileOpsStatusEventHandler(FileOpsStatusArgs args);
        public delegate void SWDiagStatusEventHandler(FileOpsStatusArgs args);
        public delegate void ShowFilesOpsDoneEventHandler(E_FileOpsOperation args);
        public delegate void SWDiagDoneEventHandler();

        #endregion

        #region Properties

        /// <summary>
        /// Created on first access and reused afterwards; ShowFilesMgrModel.CancelAllJobs reaches
        /// this manager through it.
        /// </summary>
        public static FileOpsShowFilesMgr Instance
        { 
            get 
            {
                if (instance == null) instance = new FileOpsShowFilesMgr();
                return instance; 
            }
        }

        /// <summary>
        /// SaveShow and LoadShow set this to true after queuing a show, and FileOpsShowFileJobEnd
        /// and CancelShow set it back to false; while it is true, both SaveShow and LoadShow return
        /// false without queuing anything.
        /// </summary>
        public bool IsShowFilesOpsInProgress
        {
            get { return isShowFilesOpsInProgress; }
            set
            {
                // PropertyChanged is raised on every set, even when the value does not change.
                isShowFilesOpsInProgress = value;
                OnPropertyChanged("IsShowFilesOpsInProgress");

                initializeTemp = value;
            }
        }

      
        /// <summary>
        /// Decides which event pair FireFileOpsStatusEvent and FireShowFilesOpsDoneEvent raise;
        /// unlike IsShowFilesOpsInProgress, setting it raises no PropertyChanged.
        /// </summary>
        public bool IsSWDiagInProgress
        {
            get { return isSWDiagInProgress; }
            set
            {
                isSWDiagInProgress = value;
            }
        }
        #endregion

        #region Privates

        private bool isShowFilesOpsInProgress = false;
        private bool isSWDiagInProgress = false;

        private bool initializeTemp = false;

        Queue<C_QueueItem> queue = new Queue<C_QueueItem>();
        /// <summary>
        /// Holds the register flag of the current show: kClearRange after SaveShow, or the caller's
        /// flag after LoadShow, and is passed on to AddShowToMainQueue.
        /// </summary>
        private E_RegFileFlags regFileFlag;

        #endregion

        #region Constructor

        public FileOpsShowFilesMgr()
        {
        }

        /// <summary>
        /// Need to unregister first
        /// </summary>
        public void WireUpFileOpsHandlers()
        {
            // Handlers are removed before they are added, so calling this again leaves one
            // subscription per manager instead of adding a second one.
            RemoveFileOpsEventHandlers();
            RemoveOnDiskStatusChangedHandlers();

            BuildFileOpsEventHandlers();
            BuildOnDiskStatusChangedHandlers();
        }

        /// <summary>
        /// Halted and then restarted here for twelve managers; PmemMgr and CubeFileMgr are not
        /// touched.
        /// </summary>
        private void BuildOnDiskStatusChangedHandlers()
        {
            
            // One try covers every call, so an exception from one manager skips the managers after
            // it; the failure is only logged, and the caller carries on.
            try
            {
                // rebuild onDiskStatusChangedEvent
                ShowFilesMgrModel.Instance.EngSetupMgr.startOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.SuitePrefsMgr.startOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.PanelPrefsMgr.startOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.SourceMemoryMgr.startOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.SourceRulesMgr.startOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.SourceTableMgr.startOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.EventListMgr.startOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.EmemMgr.startOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.MacroMgr.startOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.CmemMgr.startOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.EdpmMgr.startOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.RmemMgr.startOnDiskStatusChangedHandler();
                
                LogNut.LogManager.LogDebug("Successfully created new OnDiskStatusChanged handlers.");
            }
            catch (Exception e)
            {
                string m = "OnDiskStatusChanged handler setup FAILED: ";
                // Only the inner exception's message is added to the text, because the outer
                // exception itself is passed to LogException.
                if (e.InnerException != null && e.InnerException.Message != null) m += e.InnerException.Message;

                LogNut.LogManager.LogException(m, e);

                return;
            }
        }

        private void RemoveOnDiskStatusChangedHandlers()
        {
            try
            {
                // remove onDiskStatusChangedEvent
                ShowFilesMgrModel.Instance.EngSetupMgr.haltOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.SuitePrefsMgr.haltOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.PanelPrefsMgr.haltOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.SourceMemoryMgr.haltOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.SourceRulesMgr.haltOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.SourceTableMgr.haltOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.EventListMgr.haltOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.EmemMgr.haltOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.MacroMgr.haltOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.CmemMgr.haltOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.EdpmMgr.haltOnDiskStatusChangedHandler();
                ShowFilesMgrModel.Instance.RmemMgr.haltOnDiskStatusChangedHandler();

                LogNut.LogManager.LogDebug("Successfully destroyed old OnDiskStatusChanged handlers.");
            }
            catch (Exception e)
            {
                string m = "Remove OnDiskStatusChanged EventHandlers FAILED: ";
                if (e.InnerException != null && e.InnerException.Message != null) m += e.InnerException.Message;

                LogNut.LogManager.LogException(m, e);

                return;
            }
        }

        /// <summary>
        /// Subscribes the same handler to the status event of thirteen managers, PmemMgr and
        /// EventListMgr included; PmemMgr's event needs its own delegate type,
        /// FileOpsPmemMgr.FileOpsStatusEventHandler.
        /// </summary>
        private void BuildFileOpsEventHandlers()
        {
            try  // manager's operation status event
            {
                ShowFilesMgrModel.Instance.EngSetupMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.SuitePrefsMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.PanelPrefsMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.SourceMemoryMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.SourceRulesMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);

                ShowFilesMgrModel.Instance.SourceTableMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.EmemMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.MacroMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.CmemMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.EdpmMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.RmemMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                
                ShowFilesMgrModel.Instance.PmemMgr.FileOpsStatusEvent += new FileOpsPmemMgr.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.EventListMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);

                LogNut.LogManager.LogDebug("Successfully created new FileOps handlers.");
            }
            catch (Exception e)
            {
                string m = "WireUpEventHandlers FAILED: ";
                if (e.InnerException != null && e.InnerException.Message != null) m += e.InnerException.Message;

                LogNut.LogManager.LogException(m, e);

                return;
            }
        }

        /// <summary>
        /// Removing with a newly built delegate still works, because delegates compare equal when
        /// their target and method match.
        /// </summary>
        private void RemoveFileOpsEventHandlers()
        {
            try  // manager's operation status event
            {
                ShowFilesMgrModel.Instance.EngSetupMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.SuitePrefsMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.PanelPrefsMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.SourceMemoryMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.SourceRulesMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);

                ShowFilesMgrModel.Instance.SourceTableMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.EmemMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.MacroMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.CmemMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.EdpmMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.RmemMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);

                ShowFilesMgrModel.Instance.PmemMgr.FileOpsStatusEvent -= new FileOpsPmemMgr.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);
                ShowFilesMgrModel.Instance.EventListMgr.FileOpsStatusEvent -= new FileOpsMgrBase.FileOpsStatusEventHandler(FileMgr_FileOpsStatusEvent);

                LogNut.LogManager.LogDebug("Successfully destroyed old FileOps handlers.");
            }
            catch (Exception e)
            {
                string m = "RemoveEventHandlers FAILED: ";
                if (e.InnerException != null && e.InnerException.Message != null) m += e.InnerException.Message;

                LogNut.LogManager.LogException(m, e);

                return;
            }
        }

       

        /// <summary>
        /// Shared by all the managers' status events; it reads the active job from the static
        /// FileOpsMgrBase.mActiveJobQueueItem, so it acts only while such a job exists.
        /// </summary>
        void FileMgr_FileOpsStatusEvent(FileOpsStatusArgs args)
        {
            // Ignores status that is not about show files, and status from a manager whose file
            // type differs from the active job's file type.
            if (args.IsShowFiles &&
                (FileOpsMgrBase.mActiveJobQueueItem.JobFileType == args.FileType))
            {
                // Forwarded before any queue decision, so subscribers see the status before the
                // next job can start.
                FireFileOpsStatusEvent(args);

                initializeTemp = false;

                // Running out of space stops the whole show through CancelShow instead of going on
                // to the next file.
                if (args.Status == E_FileOpsStatus.OutOfSpace)
                {
                    CancelShow();
                }
                else if (!(FileOpsMgrBase.MenuJobState != SharedEnums.E_MenuJobStates.FILES_PREP_SAVE
                         && FileOpsMgrBase.MenuJobState != SharedEnums.E_MenuJobStates.FILES_PREP_LOAD
                         && args.Status != E_FileOpsStatus.Error 
                         && args.Status != E_FileOpsStatus.Confirmation
                         && args.Status != E_FileOpsStatus.Exception)
                            || (args.Status == E_FileOpsStatus.Aborted))
                {
                    // Reached when the menu job state is FILES_PREP_SAVE or FILES_PREP_LOAD, or
                    // when the status is Error, Confirmation, Exception or Aborted; for example,
                    // an Error status advances the queue in any menu state, but a status outside
                    // these values with the state outside both prep states leaves the queue where
                    // it is.
                    bool isOpsInProgress=false;
                    if (FileOpsMgrBase.mActiveJobQueueItem.JobFileOpsMgr is IFileOpsFileMgr)
                    {
                        var fileOpsMgr = FileOpsMgrBase.mActiveJobQueueItem.JobFileOpsMgr as IFileOpsFileMgr;
                        isOpsInProgress = fileOpsMgr.IsOpsInProgress;
                    }
                    else
                    {
                        var fileOpsMgr = FileOpsMgrBase.mActiveJobQueueItem.JobFileOpsMgr as IFileOpsRegMgr;
                        isOpsInProgress = fileOpsMgr.IsOpsInProgress;
                    }
                    LogNut.LogManager.LogDebug("FileMgr_FileOpsStatusEvent running next job");
                    // Moves the main queue on to its next entry, so each file of the show starts
                    // only after a status event from the one before it.
                    FileOpsMgrBase.ProcessNextMainQueueEntry();
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Add the file for execution
        /// </summary>
        public bool SaveShow(string targetPath, List<C_ShowFileInfo> showFileList)
        {
            bool ret = true;

            if (!IsShowFilesOpsInProgress)
            {
                // A save always uses kClearRange, whatever flag an earlier LoadShow stored.
                regFileFlag = E_RegFileFlags.kClearRange;
                FileOpsMgrBase.AddShowToMainQueue(targetPath, showFileList, E_FileOpsOperation.Saving, true, FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving, this.regFileFlag);
                // The flag is set only after the show is queued, and it stays set until the end of
                // the job or a cancel.
                IsShowFilesOpsInProgress = true;
            }
            else
                ret = false;

            return ret;
        }

        /// <summary>
        /// Add the file for execution
        /// </summary>
        public bool LoadShow(string targetPath, List<C_ShowFileInfo> showFileList, E_RegFileFlags regFileFlag)
        {
            bool ret = true;

            if (!IsShowFilesOpsInProgress)
            {
                // The caller's flag is stored before queuing, so that the same value reaches
                // AddShowToMainQueue.
                this.regFileFlag = regFileFlag;
                FileOpsMgrBase.AddShowToMainQueue(targetPath, showFileList, E_FileOpsOperation.Loading, true, FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading, this.regFileFlag);
                IsShowFilesOpsInProgress = true;
            }
            else
                ret = false;

            return ret;
        }

        #region Cancel

        /// <summary>
        /// Called by ShowFilesMgrModel.CancelAllJobs and by FileMgr_FileOpsStatusEvent when space
        /// runs out.
        /// </summary>
        public void CancelShow()
        {
            LogNut.LogManager.LogDebug(string.Format("Is Show Files Operation in Progress State {0}", isShowFilesOpsInProgress.ToString()));
            // With a show running, cancelling is handed to FileOpsMgrBase; with none running,
            // nothing is queued, so subscribers get a done event with Cancel at once instead.
            if(IsShowFilesOpsInProgress)
                FileOpsMgrBase.CancelShow();
            else
                FireShowFilesOpsDoneEvent(E_FileOpsOperation.Cancel);
            
            // Cleared in both branches, so the next SaveShow or LoadShow is accepted.
            IsShowFilesOpsInProgress = false;
        }


        /// <summary>
        /// Cancels only the manager for args.FileType; panel memory, the event list and any other
        /// type fall through the switch and nothing is cancelled.
        /// </summary>
        public void CancelConfirmationStatusErrorShow(FileOpsStatusArgs args)
        {
            switch (args.FileType)
            {
                case eFileTypes.kFileTypeEngineeringSetup:
                    ShowFilesMgrModel.Instance.EngSetupMgr.Cancel();
                    break;

                case eFileTypes.kFileTypeSuitePrefs:
                    ShowFilesMgrModel.Instance.SuitePrefsMgr.Cancel();
                    break;

                case eFileTypes.kFileTypePanelPrefs:
                    ShowFilesMgrModel.Instance.PanelPrefsMgr.Cancel();
                    break;

                case eFileTypes.kFileTypeSourceMemory:
                    ShowFilesMgrModel.Instance.SourceMemoryMgr.Cancel();
                    break;

                case eFileTypes.kFileTypeExtendedMemory:
                    ShowFilesMgrModel.Instance.EmemMgr.Cancel();
                    break;
                case eFileTypes.kFileTypeMacroEngines :
                    ShowFilesMgrModel.Instance.MacroMgr.Cancel();
                    break;
                case eFileTypes.kFileTypeSystemProcessingMemory:
                    ShowFilesMgrModel.Instance.RmemMgr.Cancel();
                    break;
                
                case eFileTypes.kFileTypeConfigurationMemory:
                    ShowFilesMgrModel.Instance.CmemMgr.Cancel();
                    break;

                case eFileTypes.kFileTypeEventDataProcessingMemory:
                    ShowFilesMgrModel.Instance.EdpmMgr.Cancel();
                    break;

                case eFileTypes.kFileTypeSourceRules:
                    ShowFilesMgrModel.Instance.SourceRulesMgr.Cancel();
                    break;

                case eFileTypes.kFileTypeSourceTable:
                    ShowFilesMgrModel.Instance.SourceTableMgr.Cancel();
                    break;
            }
        }

        /// <summary>
        /// Resets the cancelled state of eleven managers; EventListMgr, PmemMgr and CubeFileMgr are
        /// not reset here.
        /// </summary>
        public void SetIsOpsCancelledFalse()
        {
            ShowFilesMgrModel.Instance.EngSetupMgr.SetIsOpsCancelledFalse();
            ShowFilesMgrModel.Instance.SuitePrefsMgr.SetIsOpsCancelledFalse();
            ShowFilesMgrModel.Instance.PanelPrefsMgr.SetIsOpsCancelledFalse();
            ShowFilesMgrModel.Instance.SourceMemoryMgr.SetIsOpsCancelledFalse();
            ShowFilesMgrModel.Instance.SourceRulesMgr.SetIsOpsCancelledFalse();
            ShowFilesMgrModel.Instance.SourceTableMgr.SetIsOpsCancelledFalse();
            ShowFilesMgrModel.Instance.EmemMgr.SetIsOpsCancelledFalse();
            ShowFilesMgrModel.Instance.MacroMgr.SetIsOpsCancelledFalse();
            ShowFilesMgrModel.Instance.CmemMgr.SetIsOpsCancelledFalse();
            ShowFilesMgrModel.Instance.EdpmMgr.SetIsOpsCancelledFalse();
            ShowFilesMgrModel.Instance.RmemMgr.SetIsOpsCancelledFalse();
        }

        /// <summary>
        /// Enqueue all the files to be saved
        /// </summary>
        private void AddQueue(string targetPath, List<C_ShowFileInfo> showFileList, E_FileOpsOperation operation )
        {
            // Clearing first makes each call replace the earlier entries rather than add to them.
            queue.Clear();

            if (showFileList.Count > 0)
            {
                foreach (C_ShowFileInfo item in showFileList)
                {
                    C_QueueItem queueItem = new C_QueueItem();

                    // An entry marked as an empty file gets an empty target path instead of the
                    // show's path.
                    queueItem.TargetPath = item.IsEmptyFile ? string.Empty : targetPath;
                    queueItem.Operation = operation;
                    queueItem.ShowFileInfo = item;
                    queueItem.FileOpsMgr = ShowFilesMgrModel.Instance.GetFileOpsManager(item.FileType);
                    queue.Enqueue(queueItem);
                }
            }
        }

        #endregion

        #region Events and Events Handling

        /// <summary>
        /// Acts only while a show is marked in progress, so a second call for the same show does
        /// nothing; the done event carries the operation of the active job item.
        /// </summary>
        public void FileOpsShowFileJobEnd()
        {
            if (IsShowFilesOpsInProgress)
            {
                IsShowFilesOpsInProgress = false;

                LogNut.LogManager.LogDebug("FileOpsShowFileJobEnd - Show File Job Complete");
                FireShowFilesOpsDoneEvent(FileOpsMgrBase.mActiveJobQueueItem.JobOperation);
            }
        }

        /// <summary>
        /// Lets other code send status through the same split between diagnostics and show files.
        /// </summary>
        public void FileShowFileStatusEvent(FileOpsStatusArgs args)
        {
            FireFileOpsStatusEvent(args);
        }

        /// <summary>
        /// Only one of the two events is raised for each status; when that event has no
        /// subscribers, the status is dropped.
        /// </summary>
        private void FireFileOpsStatusEvent(FileOpsStatusArgs args)
        {
            if (IsSWDiagInProgress)
            {
                if (SWDiagStatusEvent != null)
                {
                    SWDiagStatusEvent(args);
                }
            }
            else
            {
                if (FileOpsStatusEvent != null)
                {
                    FileOpsStatusEvent(args);
                }
            }
        }

        /// <summary>
        /// Chooses between the events in the same way as FireFileOpsStatusEvent; the diagnostics
        /// done event does not pass on the operation.
        /// </summary>
        private void FireShowFilesOpsDoneEvent(E_FileOpsOperation fileOperation)
        {
            if (IsSWDiagInProgress)
            {
                if (SWDiagDoneEvent != null)
                {
                    SWDiagDoneEvent();
                }
            }
            else
            {
                if (ShowFilesOpsDoneEvent != null)
                {
                    ShowFilesOpsDoneEvent(fileOperation);
                }
            }
        }
        
        /// <summary>
        /// Show-files subscribers receive these events only while IsSWDiagInProgress is false; the
        /// two SWDiag events are used only while it is true.
        /// </summary>
        public event FileOpsStatusEventHandler FileOpsStatusEvent;
        public event SWDiagStatusEventHandler SWDiagStatusEvent;
        public event ShowFilesOpsDoneEventHandler ShowFilesOpsDoneEvent;
        public event SWDiagDoneEventHandler SWDiagDoneEvent;

        #endregion

        #endregion 

        #region Helpers

        private C_Reg GetFirstRegRange(string regRanges)
        {
            if (regRanges != string.Empty && regRanges != null)
            {
                int offset = 0;
                string[] SplitRange = regRanges.Split(',');

                foreach (string SplitLine in SplitRange)
                {
                    C_Reg reg = new C_Reg();
                    reg.offset = offset;

                    if (SplitLine.Contains("-"))
                    {
                        string[] rangReg = SplitLine.Split('-');
                        reg.beginReg = Convert.ToInt32(rangReg[0]);
                        reg.endReg = Convert.ToInt32(rangReg[rangReg.Length - 1]);
                    }
                    else
                    {
                        reg.beginReg = Convert.ToInt32(SplitLine);
                        reg.endReg = Convert.ToInt32(SplitLine);
                    }
                    return reg;
                }
            }
            return null;
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// In the code shown, this is raised only for IsShowFilesOpsInProgress.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Backing field for Instance, filled on its first read.
        /// </summary>
        private static FileOpsShowFilesMgr instance = null;

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means that a subscriber removed between the
            // null check and the call cannot turn the call into a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
