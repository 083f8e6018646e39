/*
 * Queues frame file loads and saves and drives each one through the frame's DiskState handshake.
 * Static Add methods put C_MainJobQueueItem entries on one shared queue; ProcessNextMainQueueEntry
 * starts the next entry only when MenuJobState is idle or at job end, and ProcessMainQueue hands
 * it to the file or register manager it names. Manager instances subscribe to DiskState through
 * startOnDiskStatusChangedHandler. kDiskJobStart is acknowledged and starts the subclass load or
 * save, kDiskFTPStart runs the transfer and answers kDiskFTPComplete, and a job end cleans up,
 * reports status and pulls the next entry. The queue, the active job and the job states are
 * static, shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Windows;
using System.Diagnostics;
using LogNut;
using CsLib;
using SharedEnums;
using Devices.CplParameters;


namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Instance members belong to one manager per file type, while everything static is shared by
    /// all of them, subclasses included. PropertyChanged is raised only by the IsOpsInProgress,
    /// IsLoading, IsSaving and IsOpsCancelled setters, on every assignment, even when the value
    /// does not change.
    /// </summary>
    public class FileOpsMgrBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Created on first use by InitializeSendSaveFTPCompleteTimer and then reused. While it
        /// runs, each 20-second tick writes the next kDiskWaitingFTP1/kDiskWaitingFTP2 value to
        /// DiskState.
        /// </summary>
        System.Timers.Timer kDiskFTPCompleteTimer;
        protected FTPManager ftpManager = new FTPManager();
        protected HDMgr hdManager = new HDMgr();
        /// <summary>
        /// The file this manager is working on. OnDiskStatusChanged ignores every change while it
        /// is null. The job threads it starts read and update its status and operation, and
        /// OnFtpEvent assumes it is set.
        /// </summary>
        protected C_FileInfo mCurrfileInfo;
        /// <summary>
        /// File type this instance serves. OnDiskStatusChanged acts only while it equals the shared
        /// CurrentJobFileType, so managers of other types that are subscribed to the same DiskState
        /// property stay quiet during another type's job.
        /// </summary>
        protected eFileTypes _fileMgrFileType;
        /// <summary>
        /// Frame's remote IP as last seen through RemoteIPAddress, shared by every instance.
        /// OnDiskStatusChanged drops any change that arrives while the frame's current remote IP
        /// differs from it.
        /// </summary>
        private static string _currentMenu = "0.0.0.0";
        private string SuiteTempDir = string.Empty;
        private bool isOpsInProgress;
        private bool isLoading;
        private bool isSaving;
        private bool isOpsCancelled;
        bool _isCurrentIP = false;
        bool _jobStarted = false;
        bool _jobEnded = false;
        protected bool isShowFiles;
        /// <summary>
        /// File type of the running job. ProcessMainQueue sets it from the dequeued entry, and the
        /// constructor and FileOpsCleanupAfterJobFinished reset it to kFileTypeNone.
        /// </summary>
        private static eFileTypes mCurrentJobFileType = eFileTypes.kFileTypeSys;
        /// <summary>
        /// Last DiskState value accepted by OnDiskStatusChanged in any instance; used to drop a
        /// repeated kDiskJobEnd or kDiskJobEndWithError.
        /// </summary>
        private static eDiskStatus _onDiskStatusChangedLastDiskStatus = eDiskStatus.kDiskUnknown;
        /// <summary>
        /// Gate for the main queue. ProcessNextMainQueueEntry dequeues only from E_MenuJobStateIdle
        /// or E_MenuJobStateMainQueueJobEnd, ProcessMainQueue moves it to JobPrep, and the job-end
        /// paths move it on to JobEnd.
        /// </summary>
        private static E_MenuJobStates mMenuJobState = E_MenuJobStates.E_MenuJobStateIdle;
        /// <summary>
        /// Incremented once per Add call rather than once per entry, so every file queued by one
        /// AddShowToMainQueue call carries the same ID. It is not protected by mMainQueueLock.
        /// </summary>
        private static uint mJobIDCntr = 0;
        private static Queue<C_MainJobQueueItem> mMainFileOpsJobQueue = new Queue<C_MainJobQueueItem>();
        /// <summary>
        /// Taken for every Enqueue, Dequeue and Clear of the queue. ProcessNextMainQueueEntry also
        /// holds it while ProcessMainQueue calls the job's manager; a C# lock is re-entrant, so a
        /// manager that queues more work on the same thread does not block.
        /// </summary>
        private static readonly object mMainQueueLock = new object();
        /// <summary>
        /// Entry most recently dequeued. It is not cleared when its job ends, so once the queue
        /// drains it still names the last job. ProcessNextMainQueueEntry uses that to tell whether
        /// a show has just finished.
        /// </summary>
        public static C_MainJobQueueItem mActiveJobQueueItem = null;
        /// <summary>
        /// Last value written by the keep-alive timer. It is static, so the alternation carries
        /// over between jobs and managers.
        /// </summary>
        private static eDiskStatus mFtpLastToggleState = eDiskStatus.kDiskWaitingFTP1;
        /// <summary>
        /// True from ProcessMainQueue until kDiskJobStart is handled or Cancel clears it. While it
        /// is true, a kDiskIdle from the frame is ignored instead of ending the job. All instances
        /// share it through IsBeforeJobStart.
        /// </summary>
        private static bool gbBeforeJobStart = true;
        /// <summary>
        /// Load, save or none for the running job. It chooses the branch in StartJob,
        /// ProcessFileTransfer, SendJobEndAck and CancelShow.
        /// </summary>
        private static E_FileOpsJobTypes mCurrentFileOpsJobType = E_FileOpsJobTypes.kFileOpsJobTypeNone;

        /// <summary>
        /// Full register range per file type, written as first-last text. AddShowToMainQueue
        /// compares a file's RegRanges string with these exactly, so "0-999" matches but "0 - 999"
        /// does not.
        /// </summary>
        private const string scDefaultRegRange = "1-99";
        private const string scCMemDefaultRegRange = "0-999";
        private const string scEMemDefaultRegRange = "0-999";
        private const string scMacroDefaultRegRange = "1-999";
        private const string scRMemDefaultRegRange = "0-99";
        private const string scEDPMDefaultRegRange = "0-999";
        /// <summary>
        /// Lists used instead of the full range when a split-capable file covers all of it. Only
        /// the EMEM and Macro lists differ from their full range; each cuts it into four
        /// comma-separated blocks.
        /// </summary>
        private const string scSplitDefaultRegRange = "1-99";
        private const string scCMemSplitDefaultRegRange = "0-999";
        private const string scEMemSplitDefaultRegRange = "0-250,251-500,501-750,751-999";
        private const string scMacroSplitDefaultRegRange = "1-250,251-500,501-750,751-999";
        private const string scRMemSplitDefaultRegRange = "0-99";
        private const string scEDPMSplitDefaultRegRange = "0-999";

        /// <summary>
        /// One queued load or save, built by the Add methods and read by ProcessMainQueue,
        /// CancelShow and the status paths. Every value is fixed at construction except JobRegFlag,
        /// which has a setter.
        /// </summary>
        public class C_MainJobQueueItem
        {
            private uint mJobID;
            private string mJobTargetPath;
            private E_FileOpsOperation mJobOperation;
            /// <summary>
            /// Manager returned by ShowFilesMgrModel for the file type. It is treated as
            /// IFileOpsFileMgr when it implements that interface and as IFileOpsRegMgr otherwise.
            /// </summary>
            private object mJobFileOpsMgr;
            private eFileTypes mJobFileType;
            private string mJobFileName;
            /// <summary>
            /// Comma-separated range list for register jobs, such as "1-250,251-500". It is empty
            /// for file jobs queued through AddFileOpsJobToMainQueue.
            /// </summary>
            private string mJobRegRanges;
            private int mJobOffset;
            private bool mJobIsEmptyFile;
            /// <summary>
            /// Show entries report progress to FileOpsShowFilesMgr. The show is closed once a show
            /// entry is followed by a non-show entry or by an empty queue.
            /// </summary>
            private bool mJobIsPartOfShow;
            private E_FileOpsJobTypes mJobType;
            private E_RegFileFlags mJobRegFlag;

            private UInt16 mFileSections;
            /// <summary>
            /// PanelPref entries from AddShowToMainQueue set all four selection flags. The other
            /// Add paths pass the caller's values or false.
            /// </summary>
            private bool mIsAttachSelected;
            private bool mIsColorSelected;
            private bool mIsHistoryFavouritesSelected;
            private bool mIsDeviceControlPrefsSelected;
            /// <summary>
            /// Device number from AddEventListJobToMainQueue; zero on every other path.
            /// </summary>
            private uint mJobDevice;

            public C_MainJobQueueItem(
                uint jobID,
                string tgtPath,
                E_FileOpsOperation operation,
                object mgr,
                eFileTypes fileType,
                string fileName,
                string regRanges,
                int offset,
                bool emptyFile,
                bool partOfShow,
                E_FileOpsJobTypes jType,
                E_RegFileFlags jobRegFlag,
                UInt16 fileSections,
                bool isAttachSelected,
                bool isColorSelected,
                bool isHistoryFavouritesSelected,
                bool isDeviceControlPrefsSelected,
                uint device)
            {
                mJobID = jobID;
                mJobTargetPath = tgtPath;
                mJobOperation = operation;
                mJobFileOpsMgr = mgr;
                mJobFileType = fileType;
                mJobFileName = fileName;
                mJobRegRanges = regRanges;
                mJobOffset = offset; // Used to offset read/write address by 256 (e.g. re-base register range at zero)
                mJobIsEmptyFile = emptyFile;
                mJobIsPartOfShow = partOfShow;
                mJobType = jType;
                mJobRegFlag = jobRegFlag;
                mFileSections = fileSections;
                mIsAttachSelected = isAttachSelected;
                mIsColorSelected = isColorSelected;
                mIsHistoryFavouritesSelected = isHistoryFavouritesSelected;
                mIsDeviceControlPrefsSelected = isDeviceControlPrefsSelected;
                mJobDevice = device;
            }

            public uint JobDevice { get { return mJobDevice; } }

            public string JobTargetPath { get { return mJobTargetPath; } }

            public E_FileOpsOperation JobOperation { get { return mJobOperation; } }

            public object JobFileOpsMgr { get { return mJobFileOpsMgr; } }

            public eFileTypes JobFileType { get { return mJobFileType; } }

            public string JobFileName { get { return mJobFileName; } }

            public string JobRegRanges { get { return mJobRegRanges; } }

            public int JobOffset { get { return mJobOffset; } }

            public bool JobIsEmptyFile { get { return mJobIsEmptyFile; } }

            public bool JobIsPartOfShow { get { return mJobIsPartOfShow; } }

            public  E_FileOpsJobTypes JobType { get { return mJobType; } }

            public  E_RegFileFlags JobRegFlag { get { return mJobRegFlag; } set { mJobRegFlag = value; } }

            public uint JobID { get { return mJobID; } }

            public UInt16 FileSections { get { return mFileSections; } }

            public bool IsAttachSelected { get { return mIsAttachSelected; } }

            public bool IsColorSelected { get { return mIsColorSelected; } }

            public bool IsHistoryFavouritesSelected { get { return mIsHistoryFavouritesSelected; } }

            public bool IsDeviceControlPrefsSelected { get { return mIsDeviceControlPrefsSelected; } }


        }

        /// <summary>
        /// ProcessMainQueue and StartJob act only on Loading and Saving; an entry of any other type
        /// is logged and not sent to a manager. SetState refuses kDiskAborting while the current
        /// type is Aborting.
        /// </summary>
        public enum E_FileOpsJobTypes
        {
            kFileOpsJobTypeNone,
            kFileOpsJobTypeLoading,
            kFileOpsJobTypeSaving,
            kFileOpsJobTypeAborting,
        }

        /// <summary>
        /// Raised through FireFileOpsStatusEvent, synchronously on whichever thread reports the
        /// change. That is often one of the worker threads started in OnDiskStatusChanged.
        /// </summary>
        public event FileOpsStatusEventHandler FileOpsStatusEvent;
        public delegate void FileOpsStatusEventHandler(FileOpsStatusArgs args);

        public C_FileInfo CurrFileInfo
        {
            get { return mCurrfileInfo;}
            set { mCurrfileInfo = value;}
        }

        public eFileTypes FileMgrFileType
        {
            set { _fileMgrFileType = value; }
            get { return _fileMgrFileType; }
        }
        public bool IsOpsInProgress
        {
            set
            {
                isOpsInProgress = value;
                OnPropertyChanged("IsOpsInProgress");
            }
            get { return isOpsInProgress; }
        }

        public bool IsLoading
        {
            set
            {
                isLoading = value;
                OnPropertyChanged("IsLoading");
            }
            get { return isLoading; }
        }

        public bool IsSaving
        {
            set
            {
                isSaving = value;
                OnPropertyChanged("IsSaving");
            }
            get { return isSaving; }
        }

        /// <summary>
        /// Setting it also sets the FTP manager's cancel flag. When the new value is true and there
        /// is a current file, that file is marked Aborted and reported. Setting false clears both
        /// flags but leaves the file's status as it is.
        /// </summary>
        public bool IsOpsCancelled
        {
            set
            {
                isOpsCancelled = value;
                ftpManager.IsOpCancelled = value;
                OnPropertyChanged("IsOpsCancelled");
                if (IsOpsCancelled && mCurrfileInfo != null)
                {
                    mCurrfileInfo.status = E_FileOpsStatus.Aborted;
                    OnFileOpsStatusEvent(mCurrfileInfo);
                }
            }
            get { return isOpsCancelled; }
        }

        public bool IsShowFiles
        {
            set { isShowFiles = value; }
            get { return isShowFiles; }
        }

        public bool IsCurrentIP
        {
            set { _isCurrentIP = value; }
            get { return _isCurrentIP; }
        }

        /// <summary>
        /// Set by SendJobStartAck when the frame's kDiskJobStart is acknowledged, and cleared by
        /// FileOpsCleanupAfterJobFinished.
        /// </summary>
        public bool IsJobStarted
        {
            set { _jobStarted = value; }
            get { return _jobStarted; }
        }

        public bool IsJobEnded
        {
            set { _jobEnded = value; }
            get { return _jobEnded; }
        }

        /// <summary>
        /// Static, and written by every instance's RemoteIPAddress handler and by SendIPRelease, so
        /// all managers share one view of the frame's remote IP.
        /// </summary>
        public static String FramesCurrentMenuIP
        {
            set { _currentMenu = value; }
            get { return _currentMenu; }
        }

        public static eFileTypes CurrentJobFileType
        {
            set { mCurrentJobFileType = value; }
            get { return mCurrentJobFileType; }
        }

        public static eDiskStatus onDiskStatusChangedLastDiskStatus 
        {
            set { _onDiskStatusChangedLastDiskStatus = value; }
            get { return _onDiskStatusChangedLastDiskStatus; }
        }

        /// <summary>
        /// Written without the queue lock by ProcessMainQueue, FileOpsCleanupAfterJobFinished and
        /// PMemSetState, and read under the lock by ProcessNextMainQueueEntry.
        /// </summary>
        public static E_MenuJobStates MenuJobState
        {
            set
            {
                mMenuJobState = value;
            }
            get { return mMenuJobState; }
        }

        /// <summary>
        /// Subscribes OnDiskStatusChanged to the DiskState property, but only when that property
        /// already holds a value, and returns whether it did. Each successful call adds another
        /// subscription, so calling it twice without haltOnDiskStatusChangedHandler makes the
        /// handler run twice per change.
        /// </summary>
        public bool startOnDiskStatusChangedHandler()
        {
            bool result = false;


            E_PID diskState = GetDiskStatusPID(FileMgrFileType);

            // The State entry must be a DeviceProperty; a null from the as-cast makes the next
            // line throw NullReferenceException.
            DeviceProperty diskStatus = SystemResources.Frame.FileIO_Global.State[diskState] as DeviceProperty;

            if (diskStatus.Property != null)
            {

                LogNut.LogManager.LogDebug("startOnDiskStatusChangedHandler: OnDiskStatusChanged handler setup.  FileType: " + _fileMgrFileType);

                diskStatus.PropertyChanged += OnDiskStatusChanged;
                result = true;
            }
            else
            {
                LogNut.LogManager.LogDebug("startOnDiskStatusChangedHandler: Unable to setup OnDiskStatusChanged handler.  FileType: " + _fileMgrFileType);
            }

            return result;

        }
         
        /// <summary>
        /// Removes the subscription made by startOnDiskStatusChangedHandler. Removing a handler
        /// that was never added has no effect, so the result only says whether the property held a
        /// value.
        /// </summary>
        public bool haltOnDiskStatusChangedHandler()
        {

            bool result = false;

            E_PID diskState = GetDiskStatusPID(FileMgrFileType);

            DeviceProperty diskStatus = SystemResources.Frame.FileIO_Global.State[diskState] as DeviceProperty;

            if (diskStatus.Property != null)
            {

                LogNut.LogManager.LogDebug("haltOnDiskStatusChangedHandler: OnDiskStatusChanged handler removed.  FileType: " + _fileMgrFileType);

                diskStatus.PropertyChanged -= OnDiskStatusChanged;
                result = true;
            }
            else
            {
                LogNut.LogManager.LogDebug("haltOnDiskStatusChangedHandler: Unable to remove OnDiskStatusChanged handler.  FileType: " + _fileMgrFileType);
            }

            return result;

        }

        public static E_FileOpsJobTypes CurrentFileOpsJobType
        {
            set { mCurrentFileOpsJobType = value; }
            get { return mCurrentFileOpsJobType; }
        }

        public static C_MainJobQueueItem ActiveJob
        {
            set
            {
                if (mActiveJobQueueItem != value)
                    mActiveJobQueueItem = value;
            }
            get { return mActiveJobQueueItem; }
        }


        /// <summary>
        /// Queues one job per show file that survives filtering, then tries to start the next job.
        /// An empty list does nothing at all. System-configuration files are always skipped, and
        /// ProcessNextMainQueueEntry is still called when every file was skipped. The
        /// C_ShowFileInfo objects passed in may be changed in place, because the empty-file
        /// handling rewrites their IsEmptyFile and RegRanges.
        /// </summary>
        public static void AddShowToMainQueue(string targetPath, List<C_ShowFileInfo> showFileList, E_FileOpsOperation operation, bool isPartOfShow, E_FileOpsJobTypes jType, E_RegFileFlags regFileFlag)
        {
            if (showFileList.Count > 0)
            {
                // Limits kDeleteFolderContents to at most one job per call: the first
                // split-capable file whose target path does not start with ftp.
                bool isClear = false;
                foreach (C_ShowFileInfo file in showFileList)
                {
                    if (file.FileType == eFileTypes.kFileTypeSys)
                        continue;

                    if ((file.IsEmptyFile) && (jType == E_FileOpsJobTypes.kFileOpsJobTypeLoading))
                    {
                        // if it is empty file and a 'file' that needs to be cleared, the old show editor won't display it), 
                        // then when a show is loaded, we need to clear that file since the user may have stored a show with that file and then deleted the 
                        // command.  We need to replicate DCP behavior, which clears all commands if the user deletes just one of them, or all commands if the user deletes all the commands in the range
                        switch (file.FileType)
                        {
                            case eFileTypes.kFileTypeEMEM:
                            case eFileTypes.kFileTypeRouter:
                            case eFileTypes.kFileTypeMacro:
                            case eFileTypes.kFileTypeCMEM:
                            case eFileTypes.kFileTypeEDPM:
                               // Unless the caller set kClearRange, the empty file becomes a
                               // normal job over a fixed range so that it gets queued. With
                               // kClearRange set it stays empty, and the IsEmptyFile check below
                               // drops it.
                               if ((regFileFlag & E_RegFileFlags.kClearRange) == 0)
                                {
                                    LogNut.LogManager.LogDebug("***AddShowToMainQueue - Setting up fake job to clear registers for filetype " + file.FileType);
                                    
                                    file.IsEmptyFile = false;
                                    file.RegRanges = "97-98";
                                    
                                }
                                break;

                            case eFileTypes.kFileTypePMem:
                                // PMem uses its full 1-99 range rather than the fixed range used
                                // by the five register types above.
                                if ((regFileFlag & E_RegFileFlags.kClearRange) == 0)
                                {
                                    LogNut.LogManager.LogDebug("***AddShowToMainQueue - Setting up fake job to clear registers for filetype " + file.FileType);
                                    file.IsEmptyFile = false;
                                    file.RegRanges = "1-99";
                                 }
                                break;
                            default: break;
                        }
                       
                    }

                    // Files still marked empty here are not queued. That covers every empty file
                    // in a save, and empty files in a load with kClearRange.
                    if (!file.IsEmptyFile)
                    {
                        bool isSplitCapable = false;
                        string regRange;
                        string splitRegRange;
                        bool isAttachSelected = false;
                        bool isColorSelected = false;
                        bool isHistoryFavouritesSelected = false;
                        bool isDeviceControlPrefsSelected = false;

                        // Chooses the full range and the split range for the file type. The five
                        // split-capable types are the only ones whose range can be replaced, and
                        // PanelPref is the only type with the four selection flags set.
                        switch (file.FileType)
                        {
                            //NOTE: The CMEM, EMEM, EDPM, Router and Macro files are the only ones that are split capable at the moment.
                            case eFileTypes.kFileTypeCMEM:
                                regRange = scCMemDefaultRegRange;
                                splitRegRange = scCMemSplitDefaultRegRange;
                                isSplitCapable = true;
                                break;

                            case eFileTypes.kFileTypeEDPM:
                                regRange = scEDPMDefaultRegRange;
                                splitRegRange = scEDPMSplitDefaultRegRange;
                                isSplitCapable = true;
                                break;

                            case eFileTypes.kFileTypeEMEM:
                                regRange = scEMemDefaultRegRange;
                                splitRegRange = scEMemSplitDefaultRegRange;
                                isSplitCapable = true;
                                break;

                            case eFileTypes.kFileTypeMacro:
                                regRange = scMacroDefaultRegRange;
                                splitRegRange = scMacroSplitDefaultRegRange;
                                isSplitCapable = true;
                                break;

                            case eFileTypes.kFileTypeRouter:
                                regRange = scRMemDefaultRegRange;
                                splitRegRange = scRMemSplitDefaultRegRange;
                                isSplitCapable = true;
                                break;

                            case eFileTypes.kFileTypePanelPref:
                                regRange = scDefaultRegRange;
                                splitRegRange = scDefaultRegRange;
                                isAttachSelected = true;
                                isColorSelected = true;
                                isHistoryFavouritesSelected = true;
                                isDeviceControlPrefsSelected = true;
                                break;
                            default:
                                regRange = scDefaultRegRange;
                                splitRegRange = scDefaultRegRange;
                                break;
                        }

                        // Copies of the caller's flag and the file's range; changes below affect
                        // only this file's job.
                        E_RegFileFlags regFlagForTargetPath = regFileFlag;
                        string frameRegRanges =  file.RegRanges;

                        // Split capble commands need modificatons
                        if (isSplitCapable)
                        {
                            if ((!isClear) && (ClearDirBeforeLoad(targetPath)))
                            {
                                //Deletes the folder contents before any files are loaded
                                isClear = true;
                                regFlagForTargetPath |= E_RegFileFlags.kDeleteFolderContents;
                            }

                            // Example: an EMEM file with RegRanges "0-999" equals
                            // scEMemDefaultRegRange, so its job goes out with
                            // "0-250,251-500,501-750,751-999" and kClearRange. An EMEM file with
                            // "10-20" keeps its own range and only the caller's flags. For CMEM,
                            // EDPM and Router a match keeps the same range text and only adds
                            // kClearRange.
                            if ((file.RegRanges == regRange) && (isSplitCapable))
                            {
                                // A clear/split has been selected for one of the commands, so we need to use the split-based register file for every command 
                                frameRegRanges = splitRegRange;

                                // And we definitely need to clear all the registers on the Frame so the clear operation works as it should
                                regFlagForTargetPath |= E_RegFileFlags.kClearRange;
                            }
                        }

                        // Show entries get offset 0, FileSections 0 and device 0; the manager
                        // comes from ShowFilesMgrModel by file type.
                        C_MainJobQueueItem jobEntry = new C_MainJobQueueItem( 
                                mJobIDCntr, 
                                targetPath,
                                operation,
                                ShowFilesMgrModel.Instance.GetFileOpsManager(file.FileType),
                                file.FileType,
                                file.FileName,
                                frameRegRanges,
                                0,
                                file.IsEmptyFile,
                                isPartOfShow,
                                jType,
                                regFlagForTargetPath,
                                0, isAttachSelected, isColorSelected, isHistoryFavouritesSelected, isDeviceControlPrefsSelected, 0);
                        lock (mMainQueueLock) { mMainFileOpsJobQueue.Enqueue(jobEntry); }
                    }

                }
                // Runs once per show, after the loop, so all entries from this call share one job
                // ID.
                mJobIDCntr++;
                ProcessNextMainQueueEntry();
            }
            
        }
       

        /// <summary>
        /// Queues one register load or save over an explicit range list and offset. A target path
        /// that does not start with ftp adds kDeleteFolderContents. The entry has no file name and
        /// is never part of a show.
        /// </summary>
        public static void AddRegJobToMainQueue(string targetPath,
            string regRanges, 
            int offset,
            E_RegFileFlags regFlag,
            E_FileOpsOperation operation, 
            eFileTypes FileType,
            E_FileOpsJobTypes jType)
        {
            E_RegFileFlags jobRegFlag = regFlag;

            if (ClearDirBeforeLoad(targetPath))
            {
                jobRegFlag |= E_RegFileFlags.kDeleteFolderContents;
            }

            C_MainJobQueueItem jobEntry = new C_MainJobQueueItem(
                mJobIDCntr,
                targetPath,
                operation,
                ShowFilesMgrModel.Instance.GetFileOpsManager(FileType),
                FileType,
                string.Empty,
                regRanges,
                offset,
                false,
                false,
                jType,
                jobRegFlag,
                0, false, false, false, false, 0);

            lock (mMainQueueLock) { mMainFileOpsJobQueue.Enqueue(jobEntry); }
            mJobIDCntr++;
            ProcessNextMainQueueEntry();
        }

        /// <summary>
        /// Event-list jobs are plain file jobs that also carry a device number; every selection
        /// flag is false and FileSections is 0.
        /// </summary>
        public static void AddEventListJobToMainQueue(string targetPath, string fileName, uint device, E_FileOpsOperation operation, eFileTypes FileType, E_FileOpsJobTypes jType)
        {
            AddFileOpsJobToMainQueue(targetPath, fileName, (UInt16)0, operation, FileType, jType, false, false, false, false, device);
        }

        /// <summary>
        /// These overloads all forward to the eleven-parameter version. Whenever the caller does
        /// not give them, fileSections is filled with 0, the four selection flags with false and
        /// device with 0.
        /// </summary>
        public static void AddFileOpsJobToMainQueue(string targetPath, string fileName, UInt16 fileSections, 
            E_FileOpsOperation operation, eFileTypes FileType, E_FileOpsJobTypes jType)
        {
            AddFileOpsJobToMainQueue(targetPath, fileName, fileSections, operation, FileType, jType, false, false, false, false, 0);
        }

        public static void AddFileOpsJobToMainQueue(string targetPath, string fileName, E_FileOpsOperation operation,
            eFileTypes FileType, E_FileOpsJobTypes jType)
        {
            AddFileOpsJobToMainQueue(targetPath, fileName, (UInt16)0, operation, FileType, jType, false, false, false, false, 0);
        }
        
        public static void AddFileOpsJobToMainQueue(string targetPath, string fileName, E_FileOpsOperation operation,
            eFileTypes FileType, E_FileOpsJobTypes jType, bool isAttachSelected, bool isColorSelected,
            bool isHistoryFavouritesSelected, bool isDeviceControlPrefsSelected)
        {
            AddFileOpsJobToMainQueue(targetPath, fileName, (UInt16)0, operation, FileType, jType, isAttachSelected,
                isColorSelected, isHistoryFavouritesSelected, isDeviceControlPrefsSelected, 0);
        }

        public static void AddFileOpsJobToMainQueue(string targetPath, string fileName, UInt16 fileSections,
            E_FileOpsOperation operation, eFileTypes FileType, E_FileOpsJobTypes jType, bool isAttachSelected,
            bool isColorSelected, bool isHistoryFavouritesSelected, bool isDeviceControlPrefsSelected)
        {
            AddFileOpsJobToMainQueue(targetPath, fileName, fileSections, operation, FileType, jType, isAttachSelected, isColorSelected,
                isHistoryFavouritesSelected, isDeviceControlPrefsSelected, 0);
        }

        /// <summary>
        /// Every entry queued here carries kClearAllRegisters, an empty range list and offset 0,
        /// and is neither empty nor part of a show. Status for it therefore never goes to
        /// FileOpsShowFilesMgr.
        /// </summary>
        public static void AddFileOpsJobToMainQueue(string targetPath, string fileName, UInt16 fileSections, 
                    E_FileOpsOperation operation, eFileTypes FileType, E_FileOpsJobTypes jType, bool isAttachSelected,
                    bool isColorSelected, bool isHistoryFavouritesSelected, bool isDeviceControlPrefsSelected, 
                    uint device)
        {
            C_MainJobQueueItem jobEntry = new C_MainJobQueueItem(
                    mJobIDCntr,
                    targetPath,
                    operation,
                    ShowFilesMgrModel.Instance.GetFileOpsManager(FileType),
                    FileType,
                    fileName,
                    string.Empty,  // Not needed for the loads/saves who end up here.
                    0,      // Not needed for the loads/saves who end up here.
                    false,  // Not needed for the loads/saves who end up here.
                    false,  // Not needed for the loads/saves who end up here.
                    jType,
                    E_RegFileFlags.kClearAllRegisters,
                    fileSections, isAttachSelected, isColorSelected, isHistoryFavouritesSelected, isDeviceControlPrefsSelected, device);

            lock (mMainQueueLock) { mMainFileOpsJobQueue.Enqueue(jobEntry); }
            mJobIDCntr++;
            ProcessNextMainQueueEntry();
        }

        /// <summary>
        /// Starts the next queued entry when no job is running. It is called after every enqueue
        /// and again when a job ends (FileOpsJobEnd, PMemSetState), often from worker threads. A
        /// call made while MenuJobState is JobPrep only logs, and the entry waits until the running
        /// job's end calls this again.
        /// </summary>
        public static void ProcessNextMainQueueEntry()
        {
            LogNut.LogManager.LogDebug("***ProcessNextMainQueueEntry ");

            lock (mMainQueueLock)
            {
            if ((MenuJobState == E_MenuJobStates.E_MenuJobStateIdle) ||
                (MenuJobState == E_MenuJobStates.E_MenuJobStateMainQueueJobEnd))
            {
                // Read before the dequeue replaces mActiveJobQueueItem; it says whether the job
                // that just ended belonged to a show.
                bool lastWasPartOfShow = false;
                if (mActiveJobQueueItem != null)
                {
                    lastWasPartOfShow = mActiveJobQueueItem.JobIsPartOfShow;
                }

                if (mMainFileOpsJobQueue.Count > 0)
                {
                    mActiveJobQueueItem = mMainFileOpsJobQueue.Dequeue();

                    // Moving from a show entry to a non-show entry closes the show; consecutive
                    // show entries keep it open.
                    if (lastWasPartOfShow && !mActiveJobQueueItem.JobIsPartOfShow)
                    {
                        FileOpsShowFilesMgr.Instance.FileOpsShowFileJobEnd();
                    }
                    LogNut.LogManager.LogDebug("ProcessNextMainQueueEntry: JobID = " + mActiveJobQueueItem.JobID + " JobType = " + mActiveJobQueueItem.JobFileType + " TargetPath = " + mActiveJobQueueItem.JobTargetPath);

                    ProcessMainQueue();
                }
                else
                {
                    LogNut.LogManager.LogDebug("***ProcessNextMainQueueEntry: Queue empty - add call to cleanup here");
                    // With the queue empty, a finished show is closed. Otherwise, if the last job
                    // was PMem, the PMem view model re-enables cancel. mActiveJobQueueItem still
                    // holds the finished job afterwards.
                    if (lastWasPartOfShow)
                    {
                        FileOpsShowFilesMgr.Instance.FileOpsShowFileJobEnd();
                    }
                    else if (mActiveJobQueueItem != null && mActiveJobQueueItem.JobFileType == eFileTypes.kFileTypePMem)
                    {
                        FileOps_PanelMEM_ViewModel.Instance.UpdateCancelEnabled(true);
                    }
                }
            }  
            else
            {
                LogNut.LogManager.LogDebug("***ProcessNextMainQueueEntry - Invalid Job State , MenuJobState = " + MenuJobState);
            }
            }
        }

        /// <summary>
        /// Runs with mMainQueueLock held and mActiveJobQueueItem just dequeued. It moves
        /// MenuJobState to JobPrep and publishes the entry's file type so the matching manager's
        /// OnDiskStatusChanged will act. It then re-arms gbBeforeJobStart and hands the entry to
        /// its manager.
        /// </summary>
        private static void ProcessMainQueue()
        {
            LogNut.LogManager.LogDebug("***ProcessMainQueue: JobID = " + mActiveJobQueueItem.JobID + " JobFileType = " + mActiveJobQueueItem.JobFileType + " JobType = " + mActiveJobQueueItem.JobType);
            MenuJobState = E_MenuJobStates.E_MenuJobStateMainQueueJobPrep;

            LogNut.LogManager.LogDebug("MenuJobState(ProcessQueue) changed, new value = " + MenuJobState);
            CurrentJobFileType = mActiveJobQueueItem.JobFileType;
            LogNut.LogManager.LogDebug("CurrentJobFileType(ProcessQueue): New Value = " + CurrentJobFileType);
            gbBeforeJobStart = true;

            if (mActiveJobQueueItem.JobType == E_FileOpsJobTypes.kFileOpsJobTypeSaving)
            {
                CurrentFileOpsJobType = mActiveJobQueueItem.JobType;
                LogNut.LogManager.LogDebug("CurrentFileOpsJobType(ProcessQueue): New Value = " + CurrentFileOpsJobType);
                // File managers get only the target path and file name. Register managers get the
                // range list and flags, and loads also get the offset. The stored manager must
                // implement one of the two interfaces, or the as-cast yields null and the call
                // throws.
                if (mActiveJobQueueItem.JobFileOpsMgr is IFileOpsFileMgr)
                {
                    IFileOpsFileMgr fileOpsFileMgr = mActiveJobQueueItem.JobFileOpsMgr as IFileOpsFileMgr;

                    fileOpsFileMgr.CreateFileOpsSaveJob(mActiveJobQueueItem.JobTargetPath, mActiveJobQueueItem.JobFileName);
                    LogNut.LogManager.LogDebug("ProcessQueue saving a non-register file: " + mActiveJobQueueItem.JobFileName + " Type: " + mActiveJobQueueItem.JobFileType);
                }
                else
                {
                    IFileOpsRegMgr fileOpsRegMgr = mActiveJobQueueItem.JobFileOpsMgr as IFileOpsRegMgr;

                    fileOpsRegMgr.SaveReg(mActiveJobQueueItem.JobTargetPath, mActiveJobQueueItem.JobRegRanges, mActiveJobQueueItem.JobRegFlag);
                    LogNut.LogManager.LogDebug("ProcessQueue saving a register file: " + mActiveJobQueueItem.JobFileName + " Type: " + mActiveJobQueueItem.JobFileType);
                }
            }
            else if (mActiveJobQueueItem.JobType == E_FileOpsJobTypes.kFileOpsJobTypeLoading)
            {
                CurrentFileOpsJobType = mActiveJobQueueItem.JobType;
                LogNut.LogManager.LogDebug("CurrentFileOpsJobType(ProcessQueue): New Value = " + CurrentFileOpsJobType);
                if (mActiveJobQueueItem.JobFileOpsMgr is IFileOpsFileMgr)
                {
                    IFileOpsFileMgr fileOpsFileMgr = mActiveJobQueueItem.JobFileOpsMgr as IFileOpsFileMgr;
                    fileOpsFileMgr.CreateFileOpsLoadJob(mActiveJobQueueItem.JobTargetPath, mActiveJobQueueItem.JobFileName);
                    LogNut.LogManager.LogDebug("ProcessQueue loading a non-register file: " + mActiveJobQueueItem.JobFileName + " Type: " + mActiveJobQueueItem.JobFileType);
                }
                else
                {
                    IFileOpsRegMgr fileOpsRegMgr = mActiveJobQueueItem.JobFileOpsMgr as IFileOpsRegMgr;

                    fileOpsRegMgr.LoadReg(mActiveJobQueueItem.JobTargetPath, mActiveJobQueueItem.JobRegRanges, mActiveJobQueueItem.JobOffset, mActiveJobQueueItem.JobRegFlag);
                    LogNut.LogManager.LogDebug("ProcessQueue loading a register file: " + mActiveJobQueueItem.JobFileName + " Type: " + mActiveJobQueueItem.JobFileType);
                }

            }
            else
            {
                LogNut.LogManager.LogDebug("ProcessQueue detected unknown show file:  " + mActiveJobQueueItem.JobFileType);
            }
        }

        /// <summary>
        /// Empties the pending queue, then asks the active entry's manager to cancel, but only
        /// while a load or save is recorded as running; otherwise only the queue is cleared.
        /// MenuJobState and CurrentFileOpsJobType are not changed here.
        /// </summary>
        public static void CancelShow()
        {
            lock (mMainQueueLock) { mMainFileOpsJobQueue.Clear(); }
            if ((CurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeLoading) ||
                (CurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeSaving))
            {
                if (mActiveJobQueueItem != null)
                {
                    if (mActiveJobQueueItem.JobFileOpsMgr is IFileOpsFileMgr)
                    {
                        IFileOpsFileMgr fileOpsFileMgr = mActiveJobQueueItem.JobFileOpsMgr as IFileOpsFileMgr;
                        fileOpsFileMgr.Cancel();
                    }
                    else
                    {
                        IFileOpsRegMgr fileOpsRegMgr = mActiveJobQueueItem.JobFileOpsMgr as IFileOpsRegMgr;
                        fileOpsRegMgr.Cancel();
                    }
                }
            }
        }

        /// <summary>
        /// Every new manager resets the shared CurrentJobFileType and CurrentFileOpsJobType to
        /// None, so constructing one while a job runs clears those shared values. If
        /// RemoteIPAddress is not a DeviceProperty, the subscription throws and the exception is
        /// logged. The resets below are then skipped, but the object is still created.
        /// </summary>
        public FileOpsMgrBase()
        {
            try
            {
                ftpManager.FtpEvent += OnFtpEvent;
                DeviceProperty remoteIPAddress = SystemResources.Frame.FileIO.RemoteIPAddress as DeviceProperty;
                remoteIPAddress.PropertyChanged += RemoteIpAddressPropertyChanged;

                CurrentJobFileType = eFileTypes.kFileTypeNone;
                LogNut.LogManager.LogDebug("CurrentJobFileType(FileOpsMgrBase): New Value = kFileTypeNone");
                CurrentFileOpsJobType = E_FileOpsJobTypes.kFileOpsJobTypeNone;
                LogNut.LogManager.LogDebug("CurrentFileOpsJobType(FileOpsMgrBase): New Value = kFileOpsJobTypeNone");
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread every 20 seconds while a transfer runs. When
        /// this manager's DiskState property holds a value, it writes the opposite of the last
        /// toggle: the first tick ever writes kDiskWaitingFTP2, the next kDiskWaitingFTP1, and so
        /// on. Without a value, nothing is written and the toggle does not advance.
        /// </summary>
        private void SendkDiskFTPCompleteTimerEvent(
           Object source,
           System.Timers.ElapsedEventArgs e)
        {

            DeviceProperty property = GetDevicePropertyByFileType();

            if ((property != null) && (property.Property != null))
            {
                // The property value must be a boxed Int16; any other boxed type throws
                // InvalidCastException here.
                Int16 state1 = (Int16)property.Property;

                eDiskStatus currentState = (eDiskStatus)state1;

                if (mFtpLastToggleState == eDiskStatus.kDiskWaitingFTP1)
                {
                    mFtpLastToggleState = eDiskStatus.kDiskWaitingFTP2;
                    LogNut.LogManager.LogDebug(string.Format("SendkDiskFTPCompleteTimerEvent set {0} eDiskStatus status to {1} after 20 sec", property.Name, Convert.ToInt16(eDiskStatus.kDiskWaitingFTP2)));
                }
                else 
                {
                    mFtpLastToggleState = eDiskStatus.kDiskWaitingFTP1;
                    LogNut.LogManager.LogDebug(string.Format("SendkDiskFTPCompleteTimerEvent set {0} eDiskStatus status to {1} after 20 sec", property.Name, Convert.ToInt16(eDiskStatus.kDiskWaitingFTP1)));
                }
                SetState(mFtpLastToggleState);
            }
        }

        /// <summary>
        /// Handles a change of the frame's remote IP. Every instance stores the new IP in the
        /// shared FramesCurrentMenuIP, then claims or releases it depending on whether
        /// SystemResources.VerifyIsMenuLocalAndWifiIpAddress accepts it. Exceptions are logged and
        /// rethrown to the code raising PropertyChanged.
        /// </summary>
        private void RemoteIpAddressPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if ((SystemResources.Frame.FileIO.RemoteIPAddress != null) && (SystemResources.Frame.FileIO.RemoteIPAddress.Property != null))
                {
                    String newMenu = PageHelper.IPToString(SystemResources.Frame.FileIO.RemoteIPAddress);

                    FramesCurrentMenuIP = newMenu;

                    if (SystemResources.VerifyIsMenuLocalAndWifiIpAddress(SystemResources.Frame.FileIO.RemoteIPAddress))
                    {
                        // Only managers of type kFileTypeSys write the kDiskIPReceived answer;
                        // every accepted manager records that it holds the current IP.
                        if (FileMgrFileType == eFileTypes.kFileTypeSys)
                        {
                            SendIPAck(FramesCurrentMenuIP);
                        }
                        IsCurrentIP = true;
                    }
                    else if (IsCurrentIP)
                    {
                        SendIPRelease(FramesCurrentMenuIP);
                    }

                }
                else
                {
                    LogManager.LogDebug("$$$$RemoteIpAddressPropertyChanged: invalid SystemResources objects found. Unable to determine current remote IP.");
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Reads DiskState and answers kDiskIPReceived only outside the listed job and error
        /// states. An IP change during a job or after an error therefore does not overwrite the
        /// handshake value.
        /// </summary>
        private void SendIPAck(String ip)
        {
            eDiskStatus state = GetState();
            switch (state)
            {
                case eDiskStatus.kDiskWaitingFTP1:
                case eDiskStatus.kDiskWaitingFTP2:
                case eDiskStatus.kDiskJobStart:
                case eDiskStatus.kDiskJobStartAck:
                case eDiskStatus.kDiskFTPStart:
                case eDiskStatus.kDiskFTPComplete:
                    LogManager.LogDebug("SendIPAck: We are inside a job state, so no ack sent to frame.  ip = " + ip + " State = " + state);
                    break;
                case eDiskStatus.kDiskExitedWithError:
                case eDiskStatus.kDiskAborting:
                case eDiskStatus.kDiskFTPStartWithError:
                    LogManager.LogDebug("SendIPAck: We are in an error state, so no ack sent to frame.  ip = " + ip + " State = " + state);
                    break;
                default:
                    SetState(eDiskStatus.kDiskIPReceived);
                    LogManager.LogDebug("ACKNOWLEDGE CURRENT IP IS NOW: ip = " + ip + " State = " + state);
                    break;
            }
        }

        /// <summary>
        /// Writes kDiskIPReleased whatever the current state is, including during a job, and stores
        /// the new IP in the shared FramesCurrentMenuIP.
        /// </summary>
        private void SendIPRelease(String ip)
        {
            SetState(eDiskStatus.kDiskIPReleased);
            IsCurrentIP = false;
            FramesCurrentMenuIP = ip;
            LogManager.LogDebug("RELEASED IP to new address: " + ip);
        }

        /// <summary>
        /// Runs on the kDiskJobStart worker thread after the acknowledgement. It chooses the
        /// virtual load or save hook from the shared CurrentFileOpsJobType and does nothing for
        /// None or Aborting.
        /// </summary>
        private void StartJob()
        {
            if (CurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeLoading)
            {
                FileOpsMgrLoad();
            }
            else if (CurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeSaving)
            {
                FileOpsMgrSave();
            }
        }

        /// <summary>
        /// Called during a save while the keep-alive timer runs, and only when the frame IP is
        /// neither loopback nor this machine's IP. The base does nothing.
        /// </summary>
        protected virtual void CleanupDestination()
        {
        }

        /// <summary>
        /// Writes kDiskJobStartAck and marks IsJobStarted. The file type text is only used for the
        /// log, and a null file logs UNKNOWN.
        /// </summary>
        private void SendJobStartAck(ref C_FileInfo file)
        {
            String fileType = "UNKNOWN";

            if (file != null)
            {
                fileType = GetFileType(ref file);
            }

            SetState(eDiskStatus.kDiskJobStartAck);
            IsJobStarted = true;
            LogManager.LogDebug("ACKNOWLEDGE Job Started: " + fileType);
        }

        /// <summary>
        /// Writes kDiskJobEndAck before the caller clears the shared job state.
        /// CurrentFileOpsJobType therefore still holds the finished job's type, which picks the log
        /// line.
        /// </summary>
        private void SendJobEndAck(ref C_FileInfo file)
        {
            String fileType = "UNKNOWN";

            if (file != null)
            {
                fileType = GetFileType(ref file);
            }

            SetState(eDiskStatus.kDiskJobEndAck);

            if (CurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeSaving)
            {
                LogNut.LogManager.LogDebug("ACKNOWLEDGE Save Job Ended: " + fileType);
            }
            else if (CurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeLoading)
            {
                LogNut.LogManager.LogDebug("ACKNOWLEDGE Load Job Ended: " + fileType);
            }
            else
            {
                LogNut.LogManager.LogDebug("SendJobEndAck: UNKNOWN JOB TYPE - fileType: " + fileType + " Job Progress: " + MenuJobState);
            }

        }

        /// <summary>
        /// Maps the file's type to a label for logging; any type not listed gives UNKNOWN. A null
        /// file throws inside the try, is logged, and also gives UNKNOWN.
        /// </summary>
        public String GetFileType(ref C_FileInfo file)
        {

            String fileType = "UNKNOWN";

            try
            {
                eFileTypes fileT = file.fileType;

                switch (fileT)
                {
                    case eFileTypes.kFileTypeNone:
                        fileType = "NONE";
                        break;

                    case eFileTypes.kFileTypeSys:
                        fileType = "Sys Config";
                        break;

                    case eFileTypes.kFileTypeUser:
                        fileType = "User Prefs";
                        break;

                    case eFileTypes.kFileTypeEMEM:
                        fileType = "EMEM";
                        break;

                    case eFileTypes.kFileTypeSuite:
                        fileType = "Suite Profile";
                        break;

                    case eFileTypes.kFileTypeSource:
                        fileType = "Keyer Source MEM";
                        break;

                    case eFileTypes.kFileTypeRouter:
                        fileType = "RMEM";
                        break;

                    case eFileTypes.kFileTypeDeviceEvent:
                        fileType = "Ext Dev Event List";
                        break;

                    case eFileTypes.kFileTypeBus:
                        fileType = "User Transitions";
                        break;

                    case eFileTypes.kFileTypePerNode:
                        fileType = "Persitent Nodes";
                        break;

                    case eFileTypes.kFileTypeBackgroundSourceMem:
                        fileType = "Background Source MEM";
                        break;

                    case eFileTypes.kFileTypeRemoteAuxAssign:
                        fileType = "Remote Aux Assign";
                        break;

                    case eFileTypes.kFileTypeStillStoreSourceMem:
                        fileType = "Still Store Source MEM";
                        break;

                    case eFileTypes.kFileTypeRemoteAuxPref:
                        fileType = "Remote Aux Prefs";
                        break;

                    case eFileTypes.kFileTypeMacro:
                        fileType = "Macros";
                        break;

                    case eFileTypes.kFileTypePanelPref:
                        fileType = "Panel Prefs";
                        break;

                    case eFileTypes.kFileTypeCMEM:
                        fileType = "CMEM";
                        break;

                    case eFileTypes.kFileTypeSrcRules:
                        fileType = "Source Rules";
                        break;

                    case eFileTypes.kFileTypeEDPM:
                        fileType = "EDPM";
                        break;

                    case eFileTypes.kFileTypeCacheMgr:
                        fileType = "Cache Manager";
                        break;

                    case eFileTypes.kFileTypeSrcTbl:
                        fileType = "Source Table";
                        break;

                    case eFileTypes.kFileTypeCube:
                        fileType = "Cube";
                        break;

                    case eFileTypes.kFileTypeError:
                        fileType = "Error";
                        break;

                    case eFileTypes.kFileTypePMem:
                        fileType = "PMEM";
                        break;
                    default:
                        fileType = "UNKNOWN";
                        break;
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
            return fileType;
        }

        /// <summary>
        /// Turns FTP manager callbacks into status events, but only while the current file's
        /// operation is TransferringAfterSave or TransferringBeforeLoad; callbacks at other times
        /// are ignored. mCurrfileInfo and mActiveJobQueueItem must both be set.
        /// </summary>
        private void OnFtpEvent(FtpEventArgs args)
        {
            if ((mCurrfileInfo.operation == E_FileOpsOperation.TransferringAfterSave) || (mCurrfileInfo.operation == E_FileOpsOperation.TransferringBeforeLoad))
            {
                // Downloads are reported as TransferringAfterSave and uploads as
                // TransferringBeforeLoad, whatever mCurrfileInfo.operation holds. The remark is
                // the transferred file's own name.
                if ((args.Operation == FtpOperation.DownloadFile) || (args.Operation == FtpOperation.DownloadFolder))
                {
                    // Download paths are split on '/': "dir/sub/file1" gives "file1". A path
                    // without '/' gives LastIndexOf -1, so the whole path is used.
                    int lastSlash = args.SourcePath.LastIndexOf('/');
                    String fileName = args.SourcePath.Substring(lastSlash + 1);

                    if (args.Status == FtpStatus.Cancelled)
                    {
                        FireFileOpsStatusEvent(mActiveJobQueueItem.JobFileName,
                                                mActiveJobQueueItem.JobFileType,
                                                E_FileOpsOperation.TransferringAfterSave,
                                                E_FileOpsStatus.Aborted,
                                                mCurrfileInfo.regRange,
                                                fileName,
                                                mCurrfileInfo.isShowFiles);
                    }
                    else if (args.Status == FtpStatus.Progress)
                    {
                        FireFileOpsStatusEvent(mActiveJobQueueItem.JobFileName,
                                                mActiveJobQueueItem.JobFileType,
                                                E_FileOpsOperation.TransferringAfterSave,
                                                E_FileOpsStatus.InProgress,
                                                mCurrfileInfo.regRange,
                                                fileName,
                                                mCurrfileInfo.isShowFiles);
                    }
                    else if (args.Status == FtpStatus.RetryError)
                    {
                        // A failed retry ends the job by writing kDiskExitedWithError instead of
                        // raising a status event. Statuses not listed in this chain raise nothing.
                        SetkDiskExitedWithError();
                        LogNut.LogManager.LogDebug(string.Format("Retry FTP Operation failed for {0}, Status {1}, File Name {2}", args.Operation.ToString(), args.Status.ToString(), mActiveJobQueueItem.JobFileName));
                    }
                    else if (args.Status == FtpStatus.OutOfSpace)
                    {
                        FireFileOpsStatusEvent(mActiveJobQueueItem.JobFileName,
                                                mActiveJobQueueItem.JobFileType,
                                                E_FileOpsOperation.TransferringAfterSave,
                                                E_FileOpsStatus.OutOfSpace,
                                                mCurrfileInfo.regRange,
                                                fileName,
                                                mCurrfileInfo.isShowFiles);
                    }               
                }
                else if ((args.Operation == FtpOperation.UploadFile) || (args.Operation == FtpOperation.UploadFolder))
                {
                    // Upload source paths are split on backslash instead, and only Cancelled and
                    // Progress are reported for uploads.
                    int lastSlash = args.SourcePath.LastIndexOf('\\');
                    String fileName = args.SourcePath.Substring(lastSlash + 1);

                    if (args.Status == FtpStatus.Cancelled)
                    {
                        FireFileOpsStatusEvent(mActiveJobQueueItem.JobFileName,
                                                mActiveJobQueueItem.JobFileType,
                                                E_FileOpsOperation.TransferringBeforeLoad,
                                                E_FileOpsStatus.Aborted,
                                                mCurrfileInfo.regRange,
                                                fileName,
                                                mCurrfileInfo.isShowFiles);
                    }
                    else if (args.Status == FtpStatus.Progress)
                    {
                        FireFileOpsStatusEvent(mActiveJobQueueItem.JobFileName,
                                                mActiveJobQueueItem.JobFileType,
                                                E_FileOpsOperation.TransferringBeforeLoad,
                                                E_FileOpsStatus.InProgress,
                                                mCurrfileInfo.regRange,
                                                fileName,
                                                mCurrfileInfo.isShowFiles);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up DiskState for this manager's file type; GetDiskStatusPID maps every type to the
        /// same PID. Returns null when the entry is not a DeviceProperty.
        /// </summary>
        private DeviceProperty GetDevicePropertyByFileType()
        {
            DeviceProperty diskStatus = null;

            E_PID diskState = GetDiskStatusPID(FileMgrFileType);

            diskStatus = SystemResources.Frame.FileIO_Global.State[diskState] as DeviceProperty;

            return diskStatus;
        }

        /// <summary>
        /// Writes kDiskExitedWithError only when DiskState holds a value; otherwise it does nothing
        /// and logs nothing.
        /// </summary>
        private void SetkDiskExitedWithError()
        {
            DeviceProperty property = GetDevicePropertyByFileType();

            if (property != null && property.Property != null)
            {
                SetState(eDiskStatus.kDiskExitedWithError);
                LogNut.LogManager.LogDebug(string.Format("{0} set to status SetkDiskExitedWithError() {1}", property.Name, property.Property));
            }
        }

        /// <summary>
        /// Instance view of the static gbBeforeJobStart, so setting it on one manager affects all
        /// of them.
        /// </summary>
        public bool IsBeforeJobStart
        {
            set { gbBeforeJobStart = value; }
            get { return gbBeforeJobStart; }

        }

        /// <summary>
        /// Reacts to each DiskState change. It returns early when there is no current file, when
        /// the frame's remote IP differs from FramesCurrentMenuIP, or when this manager's file type
        /// is not the shared CurrentJobFileType, so only managers of the running job's type act.
        /// Work for job states runs on a fresh thread each time. The handler therefore returns
        /// before acknowledgements, transfers or queue advances finish, and those threads can
        /// overlap.
        /// </summary>
        private void OnDiskStatusChanged(Object sender, PropertyChangedEventArgs e)
        {

            if (mCurrfileInfo != null)
            {
                string remoteHostIpAddress = PageHelper.GetIPAddressString(SystemResources.Frame.FileIO.RemoteIPAddress);
                if ( remoteHostIpAddress != FramesCurrentMenuIP )
                {
                    return;
                }

                if (FileMgrFileType != CurrentJobFileType)
                {
                    return;
                }

                DeviceProperty prop = sender as DeviceProperty;

                // The property value is turned into an eDiskStatus with Enum.ToObject. A value
                // with no matching name still converts and simply matches no case below.
                eDiskStatus diskStatus = (eDiskStatus)System.Enum.ToObject(typeof(eDiskStatus), prop.Property);

                LogNut.LogManager.LogDebug("OnDiskStatusChanged entered - Handler FileType= " + FileMgrFileType + " Current File Type = " + CurrentJobFileType +
                                           " DiskStatus = " + diskStatus.ToString());

                // Example: kDiskJobEnd arriving twice in a row runs the end path once, while
                // kDiskJobEnd after kDiskFTPComplete runs it. Only the two end states are
                // filtered, so other repeated values are handled every time.
                if ((diskStatus == eDiskStatus.kDiskJobEnd || diskStatus == eDiskStatus.kDiskJobEndWithError) &&
                     diskStatus == onDiskStatusChangedLastDiskStatus)
                {
                    //Job end has probably been received multiple times from sever, so ignore all but the first occurrence
                    LogNut.LogManager.LogDebug("OnDiskStatusChanged Exiting due to multiple EndJob ");                    
                }
                else
                {

                    // Updated for every accepted change, including values the switch ignores, so
                    // any value in between re-arms the end-state filter.
                    onDiskStatusChangedLastDiskStatus = diskStatus;

                    try
                    {
                        switch (diskStatus)
                        {

                            case eDiskStatus.kDiskLoading:
                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - kDiskLoading");
                                break;

                            case eDiskStatus.kDiskSaving:
                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - kDiskSaving");
                                break;

                            case eDiskStatus.kDiskIdle:
                                if (gbBeforeJobStart)
                                {
                                    // Ignore this if we haven't yet started the job.  This will prevent
                                    // Server bugs/changes from breaking us
                                    LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskIdle before JobStart - IGNORING");
                                }
                                else
                                {
                                    LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskIdle");


                                    // After the job has started, an idle frame ends it like
                                    // kDiskJobEnd, but without writing kDiskJobEndAck or setting
                                    // Successful. FileOpsJobEnd therefore reports Error unless the
                                    // file was already Successful.
                                    Thread kDiskIdleThread = new Thread(
                                            () =>
                                            {
                                                HandleDiskIdle(prop);

                                            });

                                    kDiskIdleThread.Start();
                                }
                                break;
                            case eDiskStatus.kDiskFTPStart:
                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskFTPStart");
                                // Both FTP start values run ProcessFileTransfer with the value
                                // received; for saves, that value decides whether the file ends as
                                // Error or Successful.
                                Thread kDiskFtpStartThread = new Thread(
                                        () =>
                                        {
                                            ProcessFileTransfer(ref prop, diskStatus);
                                        });
                                kDiskFtpStartThread.Start();
                                break;
                            case eDiskStatus.kDiskFTPStartWithError:
                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskFTPStartWithError");
                                Thread kDiskFtpStartErrorThread = new Thread(
                                        () =>
                                        {
                                            ProcessFileTransfer(ref prop, diskStatus);
                                        });
                                kDiskFtpStartErrorThread.Start();
                                break;
                            case eDiskStatus.kDiskWaitingFTP1:
                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskWaitingFTP1");
                                break;
                            case eDiskStatus.kDiskWaitingFTP2:
                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskWaitingFTP2");
                                break;

                            case eDiskStatus.kDiskExitedWithError:
                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskExitedWithError");


                                Thread kDiskExitedWithError = new Thread(
                                    () =>
                                    {
                                        HandleDiskExitedWithError(ref prop);
                                    }

                                    );

                                kDiskExitedWithError.Start();
                                break;
                            case eDiskStatus.kDiskAborting:
                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskAborting");

                                // The frame's abort only marks the file Aborted and reports it; no
                                // cleanup, acknowledgement or queue advance happens on this path.
                                Thread kDiskAborting = new Thread(
                                    () =>
                                    {
                                        mCurrfileInfo.status = E_FileOpsStatus.Aborted;

                                        OnFileOpsStatusEvent(mCurrfileInfo);

                                    });
                                kDiskAborting.Start();
                                break;

                            case eDiskStatus.kDiskJobStart:
                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskJobStart");
                                // Acknowledges first, then clears gbBeforeJobStart so that a later
                                // kDiskIdle counts as job end, then starts the subclass load or
                                // save.
                                Thread kDiskJobStart = new Thread(
                                () =>
                                {
                                    SendJobStartAck(ref mCurrfileInfo);
                                    gbBeforeJobStart = false;
                                    StartJob();

                                }
                                );
                                kDiskJobStart.Start();
                                break;
                            case eDiskStatus.kDiskJobEnd:
                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskJobEnd");
                                // Order matters. The acknowledgement needs CurrentFileOpsJobType
                                // still set, FileOpsCleanupAfterJobFinished moves MenuJobState
                                // from JobPrep to JobEnd, and only after that can
                                // ProcessNextMainQueueEntry, called from FileOpsJobEnd, start the
                                // next entry.
                                Thread kDiskJobEndThread = new Thread(
                                () =>
                                {
                                    SendJobEndAck(ref mCurrfileInfo);
                                    mCurrfileInfo.status = E_FileOpsStatus.Successful;
                                    FileOpsCleanupAfterJobFinished();
                                    FileOpsJobEnd();
                                }
                                );
                                kDiskJobEndThread.Start();
                                break;
                            case eDiskStatus.kDiskJobEndWithError:

                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskJobEndWithError. Filename: " + mCurrfileInfo.name + " type: " + mCurrfileInfo.fileType);
                                // Same sequence as kDiskJobEnd with the file marked Error, which
                                // FileOpsJobEnd reports as Error.
                                Thread kDiskJobEndErrorThread = new Thread(
                                () =>
                                {
                                    SendJobEndAck(ref mCurrfileInfo);
                                    mCurrfileInfo.status = E_FileOpsStatus.Error;
                                    FileOpsCleanupAfterJobFinished();
                                    FileOpsJobEnd();
                                }
                                );
                                kDiskJobEndErrorThread.Start();
                                break;

                            case eDiskStatus.kDiskIPSet:
                                LogNut.LogManager.LogDebug("OnDiskStatusChanged - Received state change to kDiskIPSet");
                                break;

                        }
                        LogNut.LogManager.LogDebug("OnDiskStatusChanged end - Handler FileType= " + FileMgrFileType + " Current File Type = " + CurrentJobFileType +
                                           " DiskStatus = " + diskStatus.ToString());
                    }
                    catch (Exception ex)
                    {
                        // Only failures while preparing or starting the threads land here, not
                        // failures inside them. OnFileOpsStatusEvent does not forward the
                        // Exception status, so the direct FireFileOpsStatusEvent is what delivers
                        // the exception text as the remark. That call needs mActiveJobQueueItem to
                        // be set.
                        mCurrfileInfo.status = E_FileOpsStatus.Exception;
                        FileOpsHelper.LogFrameIsNotFullyOperationalStatus();
                        OnFileOpsStatusEvent(mCurrfileInfo);

                        FireFileOpsStatusEvent(mActiveJobQueueItem.JobFileName,
                                              mActiveJobQueueItem.JobFileType,
                                              mCurrfileInfo.operation,
                                              mCurrfileInfo.status,
                                              mCurrfileInfo.regRange,
                                              ex.Message,
                                              mCurrfileInfo.isShowFiles
                                              );

                    }
                }

            }

        }

        /// <summary>
        /// Runs on its own thread when the frame reports kDiskExitedWithError. Setting
        /// IsOpsCancelled reports the file as Aborted, then kDiskIdle is written and the file is
        /// reported as Error, so listeners see Aborted followed by Error. The queue is not advanced
        /// here.
        /// </summary>
        private void HandleDiskExitedWithError(ref DeviceProperty prop)
        {

            String message = string.Format("HandleDiskExitWithError() {0} Value:{1} File Operation:{2}", prop.Name, prop.Property, mCurrfileInfo.operation.ToString());

            LogNut.LogManager.LogDebug(message, null, "K-Frame Menu", System.Diagnostics.EventLogEntryType.Information, Convert.ToInt32(prop.PID), Convert.ToInt16(prop.Property));

            IsOpsCancelled = true;
            IsOpsInProgress = false;

            SetState(eDiskStatus.kDiskIdle);

            mCurrfileInfo.status = E_FileOpsStatus.Error;
            OnFileOpsStatusEvent(mCurrfileInfo);
        }

        /// <summary>
        /// Runs on its own thread after kDiskFTPStart or kDiskFTPStartWithError. When no exception
        /// occurs, the frame is told kDiskFTPComplete after the copy returns; after one, it is told
        /// kDiskExitedWithError.
        /// </summary>
        private void ProcessFileTransfer(ref DeviceProperty prop, eDiskStatus statusType)
        {
            try
            {
                string statusMsg;
                switch(statusType)
                {
                    case eDiskStatus.kDiskFTPStart:
                        statusMsg = string.Format("Received kDiskFTPStart{0} Value:{1} File Operation:{2}", prop.Name, prop.Property, mCurrfileInfo.operation.ToString());
                        break;
                    case eDiskStatus.kDiskFTPStartWithError:
                        statusMsg = string.Format("Received kDiskFTPStartWithError{0} Value:{1} File Operation:{2}", prop.Name, prop.Property, mCurrfileInfo.operation.ToString());
                        break;
                    default:
                        statusMsg = string.Format("Received illegal kDiskFTPxxx status {0} Value:{1} File Operation:{2}", prop.Name, prop.Property, mCurrfileInfo.operation.ToString());
                        break;
                }

                LogNut.LogManager.LogDebug(statusMsg, null, "K-Frame Menu", System.Diagnostics.EventLogEntryType.Information, Convert.ToInt32(prop.PID), Convert.ToInt16(prop.Property));

                // Loads copy files to the frame first only when the target path does not start
                // with ftp and the frame is not on this machine; otherwise nothing is copied.
                // Either way, kDiskFTPComplete is written afterwards.
                if (CurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeLoading)
                {
                    if (IsRemoteStorage(mActiveJobQueueItem.JobTargetPath) && !IsLocalSimulator())
                    {
                        if (IsRegister(mActiveJobQueueItem.JobFileType))
                        {
                            // Register loads run with the 20-second keep-alive timer, which is
                            // stopped once TransferFilesBeforeLoad returns. Unlike other file
                            // types, their operation and status are left unchanged.
                            InitializeSendSaveFTPCompleteTimer();
                            LogNut.LogManager.LogDebug(String.Format("Starts TransferFilesBeforeLoad(); for {0} Value:{1} Range {2}-{3}", prop.Name, prop.Property, mCurrfileInfo.regRange.beginReg, mCurrfileInfo.regRange.endReg));
                            TransferFilesBeforeLoad();
                            LogNut.LogManager.LogDebug(String.Format("Completed TransferFilesBeforeLoad(); for {0} Value:{1} Range {2}-{3}", prop.Name, prop.Property, mCurrfileInfo.regRange.beginReg, mCurrfileInfo.regRange.endReg));
                            kDiskFTPCompleteTimer.Stop();
                            LogNut.LogManager.LogDebug(String.Format("kDiskFTPCompleteTimer.Stop(); for {0} Value:{1} Range {2}-{3}", prop.Name, prop.Property, mCurrfileInfo.regRange.beginReg, mCurrfileInfo.regRange.endReg));
                        }
                        else
                        {
                            mCurrfileInfo.operation = E_FileOpsOperation.TransferringBeforeLoad;
                            mCurrfileInfo.status = E_FileOpsStatus.InProgress;
                            LogNut.LogManager.LogDebug(String.Format("Starts TransferFilesBeforeLoad(); for {0} Value:{1}", prop.Name, prop.Property));
                            TransferFilesBeforeLoad();
                            LogNut.LogManager.LogDebug(String.Format("Completed TransferFilesBeforeLoad(); for {0} Value:{1}", prop.Name, prop.Property));
                        }
                    }
                    else
                    {
                        LogNut.LogManager.LogDebug("HandleDiskFTPStart - Using Simulator or System Storage, No files to load, sending kDiskFTPComplete ");
                    }
                    SetState(eDiskStatus.kDiskFTPComplete);
                    LogNut.LogManager.LogDebug(String.Format("Set eDiskStatus.kDiskFTPComplete for {0} Value:{1}", prop.Name, prop.Property));
                }
                else if (CurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeSaving)
                {
                    // Saves start the keep-alive timer before CleanupDestination and stop it
                    // before the transfer decision; register transfers restart it for their own
                    // duration.
                    String localIP = ftpManager.GetLocalIp();
                    String frameIP = ftpManager.GetFrameIp();

                    InitializeSendSaveFTPCompleteTimer();
                    if (frameIP != "127.0.0.1" && frameIP != localIP)
                    {
                        //Do not clean up for 127.0.0.1, ie. DCP & Switcher are on the same machine for Focus
                        //Do not clean up for remote host CP ip address, ie MMS_Master delete incomplete files from remote host
                        CleanupDestination();
                    }

                    kDiskFTPCompleteTimer.Stop();

                    // Saves whose target does not start with ftp, on a frame that is not on this
                    // machine, are reported as TransferringAfterSave and copied. Other saves go
                    // through SaveFilesForSystemStorage and are marked Successful.
                    if (IsRemoteStorage(mActiveJobQueueItem.JobTargetPath) && !IsLocalSimulator())
                    {
                        mCurrfileInfo.operation = E_FileOpsOperation.TransferringAfterSave;
                        mCurrfileInfo.status = E_FileOpsStatus.InProgress;

                        OnFileOpsStatusEvent(mCurrfileInfo);

                        if (IsRegister(mActiveJobQueueItem.JobFileType))
                        {
                            InitializeSendSaveFTPCompleteTimer();
                            TransferFilesAfterSave();
                            kDiskFTPCompleteTimer.Stop();
                        }
                        else
                        {
                            TransferFilesAfterSave();
                        }
                    }
                    else
                    {
                        SaveFilesForSystemStorage();
                        mCurrfileInfo.status = E_FileOpsStatus.Successful;
                    }
                    // The operation is set back to Saving before kDiskFTPComplete is written. The
                    // final status depends only on whether the frame sent the WithError value, and
                    // replaces whatever the transfer set.
                    mCurrfileInfo.operation = E_FileOpsOperation.Saving;
                    SetState(eDiskStatus.kDiskFTPComplete);

                    if (statusType == eDiskStatus.kDiskFTPStartWithError)
                    {
                        LogNut.LogManager.LogDebug(String.Format("TransferFilesAfterSave(); completed with file error {0} set to status kDiskFTPComplete {1}", prop.Name, (int)eDiskStatus.kDiskFTPComplete));
                        mCurrfileInfo.status = E_FileOpsStatus.Error;
                    }
                    else
                    {
                        LogNut.LogManager.LogDebug(String.Format("TransferFilesAfterSave(); completed {0} set to status kDiskFTPComplete {1}", prop.Name, (int)eDiskStatus.kDiskFTPComplete));
                        mCurrfileInfo.status = E_FileOpsStatus.Successful;
                    }
                }
                // Reported on every branch. A load reports whatever status the transfer left, for
                // example InProgress for non-register loads.
                OnFileOpsStatusEvent(mCurrfileInfo);
            }
            catch (Exception ex)
            {
                // The inner exception message is appended to the log entry. The Exception status
                // set here is not forwarded by OnFileOpsStatusEvent; writing kDiskExitedWithError
                // ends the job and reports Error, as a failed download retry does.
                mCurrfileInfo.status = E_FileOpsStatus.Exception;
                if (kDiskFTPCompleteTimer != null) kDiskFTPCompleteTimer.Stop();
                string fileOpsFormat = "FileOpsBundleMgr.ProcessFileTransfer FAILED: {0}";
                string message = string.Format(fileOpsFormat, ex.Message);

                if (ex.InnerException != null)
                    message += Environment.NewLine + ex.InnerException.Message;

                LogNut.LogManager.LogException(message, ex);
                SetkDiskExitedWithError();
            }
        }

        /// <summary>
        /// Runs on its own thread for a kDiskIdle received after job start. It cleans up and
        /// reports exactly as the job-end paths do, but without an acknowledgement.
        /// </summary>
        private void HandleDiskIdle(DeviceProperty prop)
        {
            LogNut.LogManager.LogDebug(String.Format("Received kDiskIdle {0} Value:{1} File Operation:{2}", prop.Name, prop.Property, mCurrfileInfo.operation.ToString()));
            FileOpsCleanupAfterJobFinished();
            FileOpsJobEnd();
        }

        /// <summary>
        /// Reads DiskState directly on the calling thread and returns kDiskUnknown when it holds no
        /// value. The value must be a boxed Int16.
        /// </summary>
        public static eDiskStatus GetState()
        {
            eDiskStatus currentState = eDiskStatus.kDiskUnknown;
            E_PID diskStatus = GetDiskStatusPID();

            DeviceProperty disk = SystemResources.Frame.FileIO_Global.State[diskStatus] as DeviceProperty;

            if (disk.Property != null)
            {
                Int16 state2 = (Int16)disk.Property;

                currentState = (eDiskStatus)state2;
            }

            return currentState;
        }

        /// <summary>
        /// Writes DiskState on a new thread and returns at once. A GetState straight after may
        /// still see the old value, and two quick calls may land in either order. With no value in
        /// the property, nothing is written; exceptions from the write are logged on the worker
        /// thread.
        /// </summary>
        public static void SetState(eDiskStatus state)
        {

            E_PID diskStatus = GetDiskStatusPID();

            DeviceProperty disk = SystemResources.Frame.FileIO_Global.State[diskStatus] as DeviceProperty;

            if (disk.Property == null)
            {
                LogNut.LogManager.LogDebug("SetState: ERROR - Property null, unable to SetState");
            }
            else
            {
                Thread workerThread =
                    new Thread(

                        () =>
                        {
                            try
                            {
                                if (state == eDiskStatus.kDiskAborting)
                                {
                                    // The condition covers Loading, Saving and None, so
                                    // kDiskAborting is refused only while CurrentFileOpsJobType is
                                    // kFileOpsJobTypeAborting.
                                    if ((mCurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeLoading ||
                                        mCurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeSaving) ||
                                        (mCurrentFileOpsJobType == E_FileOpsJobTypes.kFileOpsJobTypeNone))
                                    {
                                        disk.Property = Convert.ToInt16(state);
                                        LogNut.LogManager.LogDebug(string.Format("SetState: Successfully Set State PID {0} New State:{1} SetState:{2}", diskStatus, disk.Property, state));
                                    }
                                    else
                                    {
                                        LogNut.LogManager.LogDebug("SetState - Attempt to set state to kDiskAborting when a load/save job is not active - Ignoring");
                                    }
                                }
                                else
                                {
                                    disk.Property = Convert.ToInt16(state);
                                }
                            }
                            catch (Exception exception)
                            {
                                LogNut.LogManager.LogException(exception);
                                LogNut.LogManager.LogDebug(string.Format("SetState: Exception Occurred"));
                            }
                        });

                try
                {
                    workerThread.Start();
                }
                catch (Exception exception)
                {
                    LogNut.LogManager.LogException("SetState FAILED: Unable to start worker thread. ", exception);
                }               
            }
        }

        /// <summary>
        /// PMem jobs end here instead of through the DiskState end states. For an active PMem
        /// entry, an error, an abort or a completion each reports to the show screen, sets
        /// MenuJobState to JobEnd, clears the job type and starts the next entry. Any other status,
        /// or a non-PMem active entry, changes nothing.
        /// </summary>
        public static void PMemSetState(FileOpsPmemMgr.E_PMemStatus status)
        {
            if (mActiveJobQueueItem != null)
            {
                if (mActiveJobQueueItem.JobFileType == eFileTypes.kFileTypePMem)
                {
                    switch (status)
                    {
                        case FileOpsPmemMgr.E_PMemStatus.kPMemStatusExitedWithError:
                            LogNut.LogManager.LogDebug("PMemSetState - Error occurred, status = " + status);
                            FileOpsMgrBase.UpdateScreenStatus(E_FileOpsStatus.Error, false);
                            MenuJobState = E_MenuJobStates.E_MenuJobStateMainQueueJobEnd;
                            CurrentFileOpsJobType = E_FileOpsJobTypes.kFileOpsJobTypeNone;
                            ProcessNextMainQueueEntry();
                            break;

                        case FileOpsPmemMgr.E_PMemStatus.kPMemStatusAborting:
                            LogNut.LogManager.LogDebug("PMemSetState - Abort occurred, status = " + status);
                            FileOpsMgrBase.UpdateScreenStatus(E_FileOpsStatus.Aborted, false);
                            MenuJobState = E_MenuJobStates.E_MenuJobStateMainQueueJobEnd;
                            CurrentFileOpsJobType = E_FileOpsJobTypes.kFileOpsJobTypeNone;
                            ProcessNextMainQueueEntry();
                            break;

                        case FileOpsPmemMgr.E_PMemStatus.kPMemStatusJobComplete:
                            LogNut.LogManager.LogDebug("PMemSetState - PMem job completed!");

                            FileOpsMgrBase.UpdateScreenStatus(E_FileOpsStatus.Successful, false);
                            MenuJobState = E_MenuJobStates.E_MenuJobStateMainQueueJobEnd;
                            CurrentFileOpsJobType = E_FileOpsJobTypes.kFileOpsJobTypeNone;
                            ProcessNextMainQueueEntry();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Called by StartJob for loads after kDiskJobStart is acknowledged. The base only reports
        /// InProgress, which reaches the screen only for show jobs.
        /// </summary>
        protected virtual void FileOpsMgrLoad()
        {
            // This is used by some sub classes
            UpdateScreenStatus(E_FileOpsStatus.InProgress);
        }

        /// <summary>
        /// Save counterpart of FileOpsMgrLoad, with the same base behavior.
        /// </summary>
        protected virtual void FileOpsMgrSave()
        {
            // This is used by some sub classes
            UpdateScreenStatus(E_FileOpsStatus.InProgress);
        }

        /// <summary>
        /// Marks this manager idle and cancelled, which also cancels FTP and reports the file as
        /// Aborted, then writes kDiskAborting through SetState.
        /// </summary>
        public virtual void Cancel()
        {
            IsOpsInProgress = false;
            IsSaving = false;
            IsLoading = false;
            IsOpsCancelled = true;
            // Cleared so that a later kDiskIdle from the frame is treated as the end of the job
            // rather than ignored; all managers share this flag.
            IsBeforeJobStart = false;
            SetState(eDiskStatus.kDiskAborting);
        }

        /// <summary>
        /// Resets the shared job state after any job end; clearing CurrentJobFileType makes
        /// OnDiskStatusChanged ignore further changes for this job. MenuJobState moves from
        /// MainQueueJobPrep to MainQueueJobEnd, or from RegQueueJobPrep to RegQueueJobEnd. Other
        /// states are kept, so a second call changes nothing.
        /// </summary>
        private void FileOpsCleanupAfterJobFinished()
        {
            String fileType = "UNKNOWN";

            fileType = GetFileType(ref mCurrfileInfo);

            DeviceProperty property = GetDevicePropertyByFileType();

            LogNut.LogManager.LogDebug("FileOpsJobEnd: fileType: " + fileType + " Job Progress: " + MenuJobState);

            IsJobStarted = false;
            CurrentJobFileType = eFileTypes.kFileTypeNone;
            LogNut.LogManager.LogDebug("CurrentJobFileType(FileOpsJobEnd): New Value = kFileTypeNone");
            CurrentFileOpsJobType = E_FileOpsJobTypes.kFileOpsJobTypeNone;
            LogNut.LogManager.LogDebug("CurrentFileOpsJobType(FileOpsJobEnd): New Value = kFileOpsJobTypeNone");

            switch (MenuJobState)
            {
                case E_MenuJobStates.E_MenuJobStateMainQueueJobPrep:
                    MenuJobState = E_MenuJobStates.E_MenuJobStateMainQueueJobEnd;
                    LogNut.LogManager.LogDebug("MenuJobState(FileOpsJobEnd) changed, new value = E_MenuJobStateMainQueueJobEnd");
                    break;

                case E_MenuJobStates.E_MenuJobStateRegQueueJobPrep:
                    MenuJobState = E_MenuJobStates.E_MenuJobStateRegQueueJobEnd;
                    LogNut.LogManager.LogDebug("MenuJobState(FileOpsJobEnd) changed, new value = E_MenuJobStateRegQueueJobEnd");
                    break;
                case E_MenuJobStates.E_MenuJobStateIdle:
                    break;
                case E_MenuJobStates.E_MenuJobStateRegQueueJobEnd:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Reports the file to the show screen as either Successful or Error, so Aborted or
        /// InProgress shows as Error, then tries the next entry. An override that skips
        /// ProcessNextMainQueueEntry leaves the queue waiting until the next Add call.
        /// </summary>
        protected virtual void FileOpsJobEnd()
        {
            E_FileOpsStatus status = E_FileOpsStatus.Successful;

            if (mCurrfileInfo.status != E_FileOpsStatus.Successful)
            {
               status = E_FileOpsStatus.Error;
            }
            UpdateScreenStatus(status);
            // Process next job:
            ProcessNextMainQueueEntry();
        }

        /// <summary>
        /// Only show entries are reported, to FileOpsShowFilesMgr, with this manager's current
        /// operation and range; other entries get no screen update here. An active entry is
        /// required.
        /// </summary>
        private void UpdateScreenStatus(E_FileOpsStatus status)
        {
            if (mActiveJobQueueItem.JobIsPartOfShow)
            {
                FileOpsStatusArgs args = new FileOpsStatusArgs(
                    mActiveJobQueueItem.JobFileName,
                    mActiveJobQueueItem.JobFileType,
                    mCurrfileInfo.operation,
                    status,
                    mCurrfileInfo.regRange,
                    string.Empty,
                    mActiveJobQueueItem.JobIsPartOfShow);
                FileOpsShowFilesMgr.Instance.FileShowFileStatusEvent(args);
            }
        }

        /// <summary>
        /// Static form for code without a C_FileInfo, such as PMemSetState. It does nothing for
        /// register files or non-show entries. Otherwise it sends the queued entry's operation with
        /// a fixed range of beginReg 0, endReg 1, offset 0.
        /// </summary>
        public static void UpdateScreenStatus(E_FileOpsStatus status, bool regFile)
        {
            if (mActiveJobQueueItem.JobIsPartOfShow && !regFile)
            {
                C_Reg tmpReg = new C_Reg();
                tmpReg.beginReg = 0;
                tmpReg.endReg = 1;
                tmpReg.offset = 0;

                FileOpsStatusArgs args = new FileOpsStatusArgs(
                    mActiveJobQueueItem.JobFileName,
                    mActiveJobQueueItem.JobFileType,
                    mActiveJobQueueItem.JobOperation,
                    status,
                    tmpReg,
                    string.Empty,
                    mActiveJobQueueItem.JobIsPartOfShow);
                FileOpsShowFilesMgr.Instance.FileShowFileStatusEvent(args);
            }
        }

        /// <summary>
        /// Forwards a file's status, using its name as both file name and remark. Exception and
        /// Confirmation are never forwarded here, so callers reporting those use
        /// FireFileOpsStatusEvent directly.
        /// </summary>
        protected virtual void OnFileOpsStatusEvent(C_FileInfo file)
        {
            if (file.status != E_FileOpsStatus.Exception && file.status != E_FileOpsStatus.Confirmation)
            {
                FireFileOpsStatusEvent(file.name, file.fileType, file.operation, file.status, file.regRange, file.name, file.isShowFiles);
            }
        }

        #region Virtual functions for specific derived classes to override
        /// <summary>
        /// Hooks called from ProcessFileTransfer. This one runs for saves whose target starts with
        /// ftp or whose frame runs on this machine; the two transfer hooks below run for other
        /// targets. The base versions do nothing except as noted.
        /// </summary>
        protected virtual void SaveFilesForSystemStorage()
        {
        }

        protected virtual void TransferFilesBeforeLoad()
        {
        }

        protected virtual void TransferFilesAfterSave()
        {
            // The base stops DeleteTempOldThread's pump, which InitializeTemp may start.
            DeleteTempOldThread.Instance.StopPumpThread();
        }

        /// <summary>
        /// The base only logs.
        /// </summary>
        protected virtual void ValidateUploadFileAfterLoad()
        {
            LogNut.LogManager.LogDebug("Validate the Upload file after load command");
        }
        #endregion
      
        /// <summary>
        /// Prepares a fresh FTP temp folder MMSTemp/&lt;suite&gt;/&lt;local IP&gt;/&lt;Show or file
        /// type&gt; on the frame, creating each missing level in turn. An existing leaf is renamed
        /// to the first unused Old name and queued for background deletion, an empty leaf is
        /// created, and the local temp folder is reset. Needs mCurrfileInfo and, for non-show
        /// files, an active entry.
        /// </summary>
        public void InitializeTemp()
        {
            LogNut.LogManager.LogDebug("InitializeTemp - Initializing mmsTemp folder");

            string tempFolderPath = "ftp://" + ftpManager.GetFrameIp() + "/MMSTemp";
            string showName = string.Empty;

            if (!ftpManager.FtpFileOrFolderExists(tempFolderPath))
            {
                // A cancellation check comes before each remote change. Returning early keeps
                // whatever folders already exist and skips the local reset.
                if (IsOpsCancelled) return;
                ftpManager.FtpCreateFolder(tempFolderPath);
            }
            // A login mode that GetSuiteTempDirName does not list gives an empty suite segment.
            tempFolderPath = tempFolderPath + "/" + GetSuiteTempDirName(SystemResources.EICLoginMode);

            if (!ftpManager.FtpFileOrFolderExists(tempFolderPath))
            {
                if (IsOpsCancelled) return;
                ftpManager.FtpCreateFolder(tempFolderPath);
            }
            tempFolderPath = tempFolderPath + "/" + ftpManager.GetLocalIp();

            if (!ftpManager.FtpFileOrFolderExists(tempFolderPath))
            {
                if (IsOpsCancelled) return;
                ftpManager.FtpCreateFolder(tempFolderPath);
            }
            if (mCurrfileInfo.isShowFiles)
            {
                tempFolderPath += "/Show";
                showName = "Show";
            }
            else
            {
                tempFolderPath = tempFolderPath + "/" + mActiveJobQueueItem.JobFileType;
                showName = mActiveJobQueueItem.JobFileType.ToString();
            }

            if (ftpManager.FtpFileOrFolderExists(tempFolderPath))
            {
                if (IsOpsCancelled) return;
                string oldTempPath = tempFolderPath + "Old";
                string tempSuffix = string.Empty;
                // Example: with Show, ShowOld and ShowOld.1 all present, the loop stops at count
                // 2, the folder is renamed ShowOld.2, and that path is queued for deletion.
                int count = 0;
                while (ftpManager.FtpFileOrFolderExists(oldTempPath + tempSuffix))
                {
                    ++count;
                    tempSuffix = "." + count.ToString();
                }
                string renameName = showName + "Old" + tempSuffix;
                oldTempPath += tempSuffix;

                if (IsOpsCancelled) return;
                // FtpRenameFolder is given only the new leaf name, while the deletion queue gets
                // the full old path.
                ftpManager.FtpRenameFolder(tempFolderPath, renameName);

                DeleteTempOldThread.Instance.AddQueueForTempDelete(oldTempPath);
                // The pump starts for non-show files and for show saves during
                // InitializingTempBeforeSave; in other show operations the old folder is only
                // queued.
                if (!mCurrfileInfo.isShowFiles || mCurrfileInfo.operation == E_FileOpsOperation.InitializingTempBeforeSave)
                {
                    DeleteTempOldThread.Instance.StartPumpThread();
                }
            }
            if (!ftpManager.FtpFileOrFolderExists(tempFolderPath))
            {
                if (IsOpsCancelled) return;
                ftpManager.FtpCreateFolder(tempFolderPath);
            }

            //Initialize LocaL C:/MMSTemp1 directory
            InitializeLocalMMSTemp("C:\\MMSTemp1");

            LogNut.LogManager.LogDebug("InitializeTemp - Completed Init of mmsTemp folder");
        }

        /// <summary>
        /// Sends a marker message to the frame's event log, to the panel trace and to the local
        /// trace with an ISO 8601 round-trip timestamp. A null or empty message does nothing.
        /// </summary>
        public static void LogTimeStamp(String message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                // One byte per character plus a trailing zero byte, which the loop never writes.
                // Convert.ToByte throws OverflowException for any character above 255, so the
                // message must be single-byte text.
                Byte[] buffer = new Byte[message.Length + 1];
                for (int loop = 0; loop < message.Length; ++loop)
                {
                    buffer[loop] = Convert.ToByte(message[loop]);
                }
                SystemResources.Frame.SysResourceMgr.SendEventLogTimestamp(buffer);
                
                // Panel pipe trace logging
                Devices.Panel.Instance.LogTimestamp(message);
                
                //Trace logging
                var timeStr = DateTime.Now.ToString("o");
                // The round-trip ("o") timestamp is stored in GvRegistry and read back for the
                // trace line.
                GvRegistry.TimeStampLog = timeStr;
                var line = string.Format("{0} {1} ", GvRegistry.TimeStampLog, message);
                Trace.WriteLine(line, "OFF");
            }
        }

        /// <summary>
        /// The three protected overloads forward to the private builder. Named files get an empty
        /// range list and a null range, register files get an empty name, and device is 0 unless
        /// given.
        /// </summary>
        protected C_FileInfo CreateCFileInfo(String targetPath, eFileTypes fileType, E_FileOpsOperation operation, bool isShowFiles, String name)
        {
            return CreateCFileInfo(targetPath, fileType, operation, isShowFiles, name, string.Empty, null, 0);
        }

        protected C_FileInfo CreateCFileInfo(String targetPath, eFileTypes fileType, E_FileOpsOperation operation, bool isShowFiles, String name, uint device)
        {
            return CreateCFileInfo(targetPath, fileType, operation, isShowFiles, name, string.Empty, null, device);
        }

        protected C_FileInfo CreateCFileInfo(String targetPath, eFileTypes fileType, E_FileOpsOperation operation, bool isShowFiles, C_Reg regRange, String regRanges)
        {
            return CreateCFileInfo(targetPath, fileType, operation, isShowFiles, string.Empty, regRanges, regRange, 0);
        }

        /// <summary>
        /// Builds the bundle file path from the name without its last extension: "Setup.abc" of
        /// type kFileTypeSys gives "\Setup.GVE", and "a.b.c" keeps "a.b". A name without a dot
        /// makes Remove throw. Types other than the three bundle types give an empty string.
        /// </summary>
        protected String GetBundleFile(C_FileInfo fileInfo)
        {
            int lastDotIndex = fileInfo.name.LastIndexOf('.');
            String bundleFile = fileInfo.name.Remove(lastDotIndex);

            switch (fileInfo.fileType)
                {
                    case eFileTypes.kFileTypeSys:
                        return "\\" + bundleFile + ".GVE";
                    case eFileTypes.kFileTypePanelPref:
                        return "\\" + bundleFile + ".GVC";
                    case eFileTypes.kFileTypeSuite:
                        return "\\" + bundleFile + ".GVS";
                    default:
                        return "";
                }
        }

        /// <summary>
        /// Covers three cases. A non-ftp target with the frame on this machine uses the target path
        /// itself. A non-ftp target with a separate frame uses the FTP temp folder mapped to C:. An
        /// ftp target is mapped to C: directly. Bundle types then get their bundle file appended.
        /// </summary>
        protected String GetCommandPath(C_FileInfo item)
        {
            String path = string.Empty;

            if (IsRemoteStorage(item.targetPath) && IsLocalSimulator())
            {
                path = item.targetPath + "\\" + item.name;
            }
            else if (IsRemoteStorage(item.targetPath))
            {
                path = GetLocalizedFramePath(GetTempPath()) + "\\" + item.name;
            }
            else
            {
                path = GetLocalizedFramePath(item.targetPath) + "\\" + item.name;
            }

            if (IsBundle(item.fileType))
            {
                path = path + GetBundleFile(item);
            }

            return path;
        }

        /// <summary>
        /// Builds the per-job temp folder that InitializeTemp creates, from one of three roots: the
        /// shared directory on Mocha, the /user FTP root when the window model reports Linux, or
        /// the plain FTP root. Non-show jobs need an active entry.
        /// </summary>
        protected String GetTempPath()
        {
            String backslash = "/";
            String suiteDir = string.Empty;
            String typeDir = string.Empty;

            suiteDir = GetSuiteTempDirName(SystemResources.EICLoginMode);

            bool isPartOfShow = false;
            if (mActiveJobQueueItem != null)
            {
                isPartOfShow = mActiveJobQueueItem.JobIsPartOfShow;
            }

            // Show entries share one Show folder. Single-file entries use the type's enum name,
            // except Cube, which uses "kFiletypeCube".
            if (!isPartOfShow)
            {
                if (mActiveJobQueueItem.JobFileType == eFileTypes.kFileTypeCube)
                {
                    typeDir = "kFiletypeCube";
                }
                else
                {
                    typeDir = mActiveJobQueueItem.JobFileType.ToString();
                }
            }
            else
            {
                typeDir = "Show";
            }

            if (Devices.Frame.Instance.IsMocha)
            {
                string RootShareEnvMocha = SystemResources.Frame.SystemConfig.MochaSharedDirectoryFull;
                return RootShareEnvMocha + backslash + MMS_Master.CustomControls.FTPFileBrowserModel.Instance.systemStorageDirectory + backslash + "MMSTemp" + backslash + suiteDir + backslash + ftpManager.GetLocalIp() + backslash + typeDir;
            }
            else if (MMS_Window_Model.GetInstance().IsLinux)
            {
                return "ftp://" + ftpManager.GetFrameIp() + "/%2fuser/" + MMS_Master.CustomControls.FTPFileBrowserModel.Instance.systemStorageDirectory + backslash + "MMSTemp" + backslash + suiteDir + backslash + ftpManager.GetLocalIp() + backslash + typeDir;
            }
            else
            {
                return "ftp://" + ftpManager.GetFrameIp() + backslash + "MMSTemp" + backslash + suiteDir + backslash + ftpManager.GetLocalIp() + backslash + typeDir;
            }
        }

        /// <summary>
        /// Sys, Suite and PanelPref are the bundle types: CreateCFileInfo marks them kBundle, and
        /// GetCommandPath appends their bundle file.
        /// </summary>
        protected bool IsBundle(eFileTypes fileTypes)
        {
            switch (fileTypes)
            {
                case eFileTypes.kFileTypeSys:
                case eFileTypes.kFileTypeSuite:
                case eFileTypes.kFileTypePanelPref:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// These six types are the ones ProcessFileTransfer wraps in the keep-alive timer.
        /// </summary>
        protected bool IsRegister(eFileTypes fileTypes)
        {
            switch (fileTypes)
            {
                case eFileTypes.kFileTypeEMEM:
                case eFileTypes.kFileTypeRouter:
                case eFileTypes.kFileTypeMacro:
                case eFileTypes.kFileTypeCMEM:
                case eFileTypes.kFileTypeEDPM:
                case eFileTypes.kFileTypePMem:
                    return true;
                default:
                    return false;
            }
        }

        protected  static bool IsRemoteStorage(string path)
        {
            // Determine if the show files will be transfered through FTP or local diskio between frame and CP
            // This check for the transfer between Frame and MC (System storage - frame file system)
            if (path.StartsWith("ftp"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Gives the same answer as IsRemoteStorage: true for every path not starting with ftp. The
        /// Add methods turn that answer into kDeleteFolderContents.
        /// </summary>
        public static bool ClearDirBeforeLoad(string path)
        {
            bool returnValue = false;
            if (IsRemoteStorage(path))
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Always the opposite of IsRemoteStorage for the same path.
        /// </summary>
        protected bool IsSystemStorage(string path)
        {
            // Determine if the show files will be transfered through FTP or local diskio between frame and CP
            // This check for the transfer between Frame and MC (System storage - frame file system)
            if (path.StartsWith("ftp"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True when the frame reports this machine's IP or loopback, meaning frame and menu run on
        /// the same machine. GetCommandPath and ProcessFileTransfer then skip the copy to or from
        /// the temp folder.
        /// </summary>
        protected bool IsLocalSimulator()
        {
            // This check for the transfer between Frame and MC (System storage - frame file system)
            if ((ftpManager.GetLocalIp() == ftpManager.GetFrameIp()) || (ftpManager.GetFrameIp() == "127.0.0.1"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// On failure it marks the file Exception, logs, and sends the localized message as the
        /// remark through FireFileOpsStatusEvent, because OnFileOpsStatusEvent does not forward
        /// Exception; it then returns false. The check methods below follow the same pattern.
        /// </summary>
        protected bool CheckSwitcherFullyOperation()
        {
            if (!IsSwitcherFullyOperational())
            {
                mCurrfileInfo.status = E_FileOpsStatus.Exception;
                string operationMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/FrameIsNotFullyOperational").InnerText;
                FileOpsHelper.LogFrameIsNotFullyOperationalStatus();
                OnFileOpsStatusEvent(mCurrfileInfo);

                FireFileOpsStatusEvent(mActiveJobQueueItem.JobFileName,
                                             mActiveJobQueueItem.JobFileType,
                                             mCurrfileInfo.operation,
                                             mCurrfileInfo.status,
                                             mCurrfileInfo.regRange,
                                             operationMessage,
                                             mCurrfileInfo.isShowFiles
                                             );
                 return false;
            }
            else return true;
        }

        /// <summary>
        /// Checks a local file or folder against the frame's free space;
        /// IsFreeSpaceAvailableInFrame holds the rule.
        /// </summary>
        protected bool CheckFreeSpaceAvailableInFrame(string path)
        {
            if (!IsFreeSpaceAvailableInFrame(path))
            {
                mCurrfileInfo.status = E_FileOpsStatus.Exception;
                FileOpsHelper.LogFrameIsNotFullyOperationalStatus();
                string operationMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInFrameToProceed").InnerText;

                OnFileOpsStatusEvent(mCurrfileInfo);

                FireFileOpsStatusEvent(mActiveJobQueueItem.JobFileName,
                                             mActiveJobQueueItem.JobFileType,
                                             mCurrfileInfo.operation,
                                             mCurrfileInfo.status,
                                             mCurrfileInfo.regRange,
                                             operationMessage,
                                             mCurrfileInfo.isShowFiles
                                             );
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Same as CheckFreeSpaceAvailableInFrame, with the sizes of every listed register file
        /// added together.
        /// </summary>
        protected bool CheckFreeSpaceAvailableInFrameForRegs(List<string> regPathList)
        {
            if (!IsFreeSpaceAvailableInFrameForRegs(regPathList))
            {
                mCurrfileInfo.status = E_FileOpsStatus.Exception;
                FileOpsHelper.LogFrameIsNotFullyOperationalStatus();
                string operationMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInFrameToProceed").InnerText;

                OnFileOpsStatusEvent(mCurrfileInfo);

                FireFileOpsStatusEvent(mActiveJobQueueItem.JobFileName,
                                             mActiveJobQueueItem.JobFileType,
                                             mCurrfileInfo.operation,
                                             mCurrfileInfo.status,
                                             mCurrfileInfo.regRange,
                                             operationMessage,
                                             mCurrfileInfo.isShowFiles
                                             );
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Uses IsDiskOperationMemoryStatusPermitted's answer for the job type and picks the save
        /// or load message; any job type other than Saving gets the load message.
        /// </summary>
        protected bool CheckDiskOperationMemoryStatus(E_FileOpsJobTypes jobType)
        {
            if (!IsDiskOperationMemoryStatusPermitted(jobType))
            {
                mCurrfileInfo.status = E_FileOpsStatus.Exception;

                String operationMessage = String.Empty;

                if (jobType == E_FileOpsJobTypes.kFileOpsJobTypeSaving)
                {
                    operationMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/MemoryCheckOperationSaveNotPermitted").InnerText;
                }
                else
                {
                    operationMessage = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/MemoryCheckOperationLoadNotPermitted").InnerText;
                }

                FileOpsHelper.LogFrameIsNotFullyOperationalStatus();

                OnFileOpsStatusEvent(mCurrfileInfo);

                FireFileOpsStatusEvent(mActiveJobQueueItem.JobFileName,
                                             mActiveJobQueueItem.JobFileType,
                                             mCurrfileInfo.operation,
                                             mCurrfileInfo.status,
                                             mCurrfileInfo.regRange,
                                             operationMessage,
                                             mCurrfileInfo.isShowFiles
                                             );
                return false;

            }
            else return true;
        }

        /// <summary>
        /// Sends the current status with a remark made of the localized clearing text, a space, the
        /// file name and a trailing space.
        /// </summary>
        protected void UpdateTransferLoadClearingStatus(String fileName)
        {
            String status = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ClearingComandtoRemoveMMSTemp").InnerText;
            String operationMessage = string.Format("{0} {1} ", status, fileName);
            OnFileOpsStatusEvent(mCurrfileInfo);

            FireFileOpsStatusEvent(mActiveJobQueueItem.JobFileName,
                                         mActiveJobQueueItem.JobFileType,
                                         mCurrfileInfo.operation,
                                         mCurrfileInfo.status,
                                         mCurrfileInfo.regRange,
                                         operationMessage,
                                         mCurrfileInfo.isShowFiles
                                         );
        }

        /// <summary>
        /// Deletes the folder if present and recreates it, so the caller always starts with an
        /// empty local temp folder.
        /// </summary>
        protected void InitializeLocalMMSTemp(String localTempPath)
        {
            if (System.IO.Directory.Exists(localTempPath))
            {
                MMS_Master.Utility.FileFolderSystemHelper.DeleteDirectory(localTempPath);
            }
            System.IO.Directory.CreateDirectory(localTempPath);
        }
        #region Private Utility Functions

        /// <summary>
        /// Every new file info starts with status Waiting; bundle types become kBundle and all
        /// others kRegister.
        /// </summary>
        private C_FileInfo CreateCFileInfo(String targetPath, 
          eFileTypes fileType,
          E_FileOpsOperation operation,
          bool isShowFiles,
          String name,
          String regRanges,
          C_Reg regRange,
          uint device)
        {
            C_FileInfo cFileInfo = new C_FileInfo();

            cFileInfo.targetPath = targetPath;
            cFileInfo.fileType = fileType;
            cFileInfo.operation = operation;
            cFileInfo.name = name;
            cFileInfo.isShowFiles = isShowFiles;
            cFileInfo.regRange = regRange;
            cFileInfo.device = device;
            cFileInfo.status = E_FileOpsStatus.Waiting;
            if (IsBundle(fileType))
            {
                cFileInfo.itemType = E_ItemType.kBundle;
            }
            else
            {
                cFileInfo.itemType = E_ItemType.kRegister;
            }

            return cFileInfo;
        }

        private String GetLocalizedFramePath(String path)
        {
            // This function change the /System Drive or /System Drive to C: (simulate file path between frame and MC are on the same local PC)
            path = ChangeSlash(path);
            String pathFtp = "ftp:\\" + ftpManager.GetFrameIp();
            if (MMS_Window_Model.GetInstance().IsLinux) pathFtp = "ftp:\\" + ftpManager.GetFrameIp() + @"\%2fuser";

            String pathSys = "C:";
            path = path.Replace(pathFtp, pathSys);
            return path;
        }

        /// <summary>
        /// Static code has no file type, so it uses DiskState directly. The instance overload below
        /// returns the same PID for every type, so both address one property.
        /// </summary>
        private static E_PID GetDiskStatusPID()
        {
            return E_PID.DiskState;
        }

        /// <summary>
        /// Every case, default included, returns E_PID.DiskState.
        /// </summary>
        private E_PID GetDiskStatusPID(eFileTypes fileTypes)
        {
            switch (fileTypes)
            {
                case eFileTypes.kFileTypeSys:
                    return E_PID.DiskState;

                case eFileTypes.kFileTypeUser:
                    return E_PID.DiskState;

                case eFileTypes.kFileTypeSuite:
                    return E_PID.DiskState;

                case eFileTypes.kFileTypeMacro:
                    return E_PID.DiskState;

                case eFileTypes.kFileTypeEMEM:
                    return E_PID.DiskState;

                case eFileTypes.kFileTypeCMEM:
                    return E_PID.DiskState;

                case eFileTypes.kFileTypeSource:
                    return E_PID.DiskState;

                case eFileTypes.kFileTypeRouter:
                    return E_PID.DiskState;

                case eFileTypes.kFileTypeRemoteAuxPref:
                    return E_PID.DiskState;

                case eFileTypes.kFileTypeDeviceEvent:
                    return E_PID.DiskState;

                case eFileTypes.kFileTypeEDPM:
                    return E_PID.DiskState;

                default:
                    return E_PID.DiskState;
            }
        }

        /// <summary>
        /// Creates the 20,000 ms (20 s) timer on first use and wires its tick; later calls reuse
        /// it. Setting Enabled already starts it, so the Start below only matters when the timer
        /// already existed and was stopped.
        /// </summary>
        private void InitializeSendSaveFTPCompleteTimer()
        {
            if (kDiskFTPCompleteTimer == null)
            {
                kDiskFTPCompleteTimer = new System.Timers.Timer(20000);
                kDiskFTPCompleteTimer.Elapsed += SendkDiskFTPCompleteTimerEvent;
                kDiskFTPCompleteTimer.Enabled = true;
            }

            if (kDiskFTPCompleteTimer != null)
            {
                kDiskFTPCompleteTimer.Start();
                LogNut.LogManager.LogDebug("kDiskFTPCompleteTimer.Start();");
            }
        }

        /// <summary>
        /// Maps each of the eight listed access maps to its own suite folder name; any other mode
        /// gives an empty string.
        /// </summary>
        private string GetSuiteTempDirName(eAccessMapID eicLoginMode)
        {
            switch (eicLoginMode)
            {
                case eAccessMapID.kPrimaryFocus_SuiteAdmin_AM: // Suite 1 Admin
                    return "Suite1A";
                case eAccessMapID.kPrimaryFocus_Operator_AM: // Suite 1 Operator
                    return "Suite1B";
                case eAccessMapID.kSecondaryFocus_SuiteAdmin_AM: // Suite 2 Admin
                    return "Suite2A";
                case eAccessMapID.kSecondaryFocus_Operator_AM: // Suite 2 Operator
                    return "Suite2B";
                case eAccessMapID.kPanelPre_SuiteAdmin_AM: // Panel Suite Admin  || use for Focus Switcher (FocusPre)
                    return "Suite3A";
                case eAccessMapID.kPanelPre_Operator_AM: // Panel Operator    || use for Focus Switcher (FocusPre)
                    return "Suite3B";
                case eAccessMapID.kECP_SuiteAdmin_AM: // Panel Suite Admin
                    return "Suite4A";
                case eAccessMapID.kECP_Operator_AM: // Panel Operator
                    return "Suite4B";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Flips the separator style. A path containing '/' is rejoined with '\'; otherwise a path
        /// containing '\' is rejoined with '/'. Empty segments are dropped, so "a//b/" gives "a\b".
        /// A path with neither separator returns an empty string.
        /// </summary>
        private string ChangeSlash(string path)
        {
            string newPath = "";
            if (path.Contains("/"))
            {
                string[] slashArray = path.Split('/');
                foreach (string s in slashArray)
                {
                    if (s != "")
                    {
                        if (newPath == "") newPath = s;
                        else newPath = newPath + "\\" + s;
                    }
                }
            }
            else if (path.Contains("\\"))
            {
                string[] slashArray = path.Split('\\');
                foreach (string s in slashArray)
                {
                    if (s != "")
                    {
                        if (newPath == "") newPath = s;
                        else newPath = newPath + "/" + s;
                    }
                }
            }
            return newPath;
        }

        private void DeleteTempOld(string oldTempPath)
        {
            Thread deleteThread =
             new Thread(

               () =>
               {
                   try
                   {
                       lock (this)
                       {
                           // find the directory name mmsTempOld* file name from path
                           int lastSlash = oldTempPath.LastIndexOf('/');
                           string parentDir = oldTempPath.Remove(lastSlash);
                           string fileType = oldTempPath.Substring(lastSlash + 1);

                           lastSlash = fileType.LastIndexOf("Old");

                           string oldFileToDelete = fileType.Remove(lastSlash);

                           FTPManager.FtpFileInfo[] ftpFileInfos = ftpManager.FtpGetListDirectoryDetails(parentDir);

                           foreach (FTPManager.FtpFileInfo ftpFileInfo in ftpFileInfos)
                           {
                               if (ftpFileInfo.Name.Contains(oldFileToDelete + "Old"))
                               {
                                   FtpDeleteFolderRecursively(ftpFileInfo.BasePath);
                               }
                           }
                       }
                   }
                   catch (Exception ex)
                   {
                       LogNut.LogManager.LogException(ex);
                   }
               });

            deleteThread.Start();
        }

        /// <summary>
        /// Walks the tree depth first with dirDeleteStack, deleting each file as it is listed and
        /// recording each folder in dirList. Enumerating a Stack yields the last pushed item first,
        /// and every folder is pushed after its parent, so children are deleted before parents and
        /// the starting folder last. Any exception stops the walk and is logged, leaving the rest
        /// in place.
        /// </summary>
        private void FtpDeleteFolderRecursively(string oldTempPath)
        {
            try
            {
                Stack<string> dirDeleteStack = new Stack<string>(20);
                dirDeleteStack.Push(oldTempPath);
                Stack<string> dirList = new Stack<string>(100);
                dirList.Push(oldTempPath);

                // Delete all files of .Dve .MIX .CMD .EMD, .KDIR
                while (dirDeleteStack.Count > 0)
                {
                    // Stack type: LIFO type to delete lower level directory first
                    string dir = dirDeleteStack.Pop();
                    FTPManager.FtpFileInfo[] ftpFileInfos = ftpManager.FtpGetListDirectoryDetails(dir);


                    foreach (FTPManager.FtpFileInfo ftpFileInfo in ftpFileInfos)
                    {
                        if (ftpFileInfo.IsDirectory)
                        {
                            dirDeleteStack.Push(ftpFileInfo.BasePath);
                            dirList.Push(ftpFileInfo.BasePath);
                        }
                        else
                        {
                            ftpManager.FtpDeleteFile(ftpFileInfo.BasePath);
                        }
                    }
                }

                // Delete folder Paramater is the directory fully qualified name
                foreach (string dir in dirList)
                {
                   ftpManager.FtpDeleteFolder(dir);
                }
                dirList.Clear();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Does nothing without subscribers; handlers run synchronously on the calling thread.
        /// </summary>
        private void FireFileOpsStatusEvent(String fileName, eFileTypes fileType, E_FileOpsOperation operation, E_FileOpsStatus status, C_Reg regRange, String remark, bool isShowFiles)
        {
            if (FileOpsStatusEvent != null)
            {
                FileOpsStatusArgs args = new FileOpsStatusArgs(fileName, fileType, operation, status, regRange, remark, isShowFiles);
                FileOpsStatusEvent(args);
            }
        }

        /// <summary>
        /// False when the frame has not reported the value yet.
        /// </summary>
        private bool IsSwitcherFullyOperational()
        {
            if (SystemResources.Frame.SystemFileOpsMgr_Global.SwitcherFullyOperational.Property != null)
                return Convert.ToBoolean(SystemResources.Frame.SystemFileOpsMgr_Global.SwitcherFullyOperational.Property);

            return false;
        }

        /// <summary>
        /// The size of a local file or folder plus a 1000 margin must not exceed the frame's
        /// reported free space. Example: a 4,000 file with 4,500 free gives 5,000 &gt; 4,500, so
        /// false. A missing path counts as 0, and a property with no value converts to 0, which
        /// always gives false.
        /// </summary>
        private bool IsFreeSpaceAvailableInFrame(string path)
        {
            long pathSize = 0;
            uint frameFreeSpace = Convert.ToUInt32(SystemResources.Frame.SystemFileOpsMgr_Global.FrameCDriveFreeSpace.Property);

            if (File.Exists(path))
            {
                pathSize = hdManager.GetFileSize(path);
            }
            else if (Directory.Exists(path))
            {
                pathSize = hdManager.GetDirectorySize(path);
            }

            if ((pathSize + 1000) > frameFreeSpace)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same rule with the register file sizes summed; an empty list needs only the margin.
        /// </summary>
        private bool IsFreeSpaceAvailableInFrameForRegs(List<string> regPathList)
        {
            long pathSize = 0;
            uint frameFreeSpace = Convert.ToUInt32(SystemResources.Frame.SystemFileOpsMgr_Global.FrameCDriveFreeSpace.Property);

            foreach (string path in regPathList)
            {
                pathSize += hdManager.GetFileSize(path);
            }

            if ((pathSize + 1000) > frameFreeSpace)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Converts the frame's memory-check property to MemoryCheckResult; job types other than
        /// Saving and Loading always return false.
        /// </summary>
        private bool IsDiskOperationMemoryStatusPermitted(E_FileOpsJobTypes jobType)
        {
            MemoryCheckResult diskOpsMemChkResult = (MemoryCheckResult)Enum.ToObject(typeof(MemoryCheckResult), SystemResources.Frame.SystemFileOpsMgr_Global.DiskOperationMemoryStatus.Property);
            switch (jobType)
            {
                case E_FileOpsJobTypes.kFileOpsJobTypeSaving:
                    {
                        if (diskOpsMemChkResult == MemoryCheckResult.kMemCheckNotPermittedOnLoad ||
                            diskOpsMemChkResult == MemoryCheckResult.kMemCheckNotPermittedOnLoadAndSave)
                        {
                            return true;
                        }
                        return false;
                    }
                case E_FileOpsJobTypes.kFileOpsJobTypeLoading:
                    {
                        if (diskOpsMemChkResult == MemoryCheckResult.kMemCheckNotPermittedOnSave ||
                            diskOpsMemChkResult == MemoryCheckResult.kMemCheckNotPermittedOnLoadAndSave)
                        {
                            return true;
                        }
                        return false;
                    }
            }
            return false;
        }

        #region Property changed implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot make it null.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
