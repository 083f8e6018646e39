using CsLib;
using Devices;
using LogNut;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Threading;

namespace MMS_Master.Pages.FileOps
{
    public class FileOpsPmemMgr : INotifyPropertyChanged, IFileOpsRegMgr
    {
        /// <summary>
        /// States sent to FileOpsMgrBase.PMemSetState: Aborting comes from the IsOpsCancelled
        /// setter, JobComplete from a worker's success path, and ExitedWithError from its catch
        /// block.
        /// </summary>
        public enum E_PMemStatus
        {
            kPMemStatusNone,
            kPMemStatusAborting,
            kPMemStatusJobComplete,
            kPMemStatusExitedWithError
        };

        public delegate void FileOpsStatusEventHandler(FileOpsStatusArgs args);  //FileOpsMgr get PMEM Load/Save status
        public event FileOpsStatusEventHandler FileOpsStatusEvent;

        private const string PMEMDIR = "pmem";

        /// <summary>
        /// Holds the info of the most recent SaveReg or LoadReg call. A worker copies it into a
        /// local before starting, so a later call that replaces this field does not change what
        /// that worker reports.
        /// </summary>
        private C_FileInfo mPMemFileInfo;
        private Thread workerThread;
        private FTPManager ftpManager = new FTPManager();
        private eFileTypes fileType;
        private bool isOpsInProgress;
        private bool isOpsCancelled;
        private bool isShowFiles;
        public FileOpsPmemMgr()
        {
            fileType = eFileTypes.kFileTypePmem;
        }

        public eFileTypes FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        public bool IsOpsInProgress
        {
            get { return isOpsInProgress; }
            // Setting this also sets the cancel flag here, in ftpManager and in Panel to the
            // opposite value. It writes the isOpsCancelled field directly, so setting false marks
            // the operation cancelled without the abort reporting in IsOpsCancelled.
            set 
            {
                isOpsInProgress = value;
                isOpsCancelled = !value;
                ftpManager.IsOpCancelled = !value;
                Panel.Instance.IsOpCancelled = !value;
                OnPropertyChanged("IsOpsInProgress");
            }
        }

        public bool IsOpsCancelled
        {
            get { return isOpsCancelled; }
            // The Panel flag follows every write. The abort path runs only when the value is true:
            // it raises the change, marks the current file Aborted and sets Aborting if the active
            // job is a PMEM job. Setting false clears only this flag and Panel's.
            set 
            { 
                isOpsCancelled = value;
                Panel.Instance.IsOpCancelled = value;
                if (isOpsCancelled) 
                {
                    // Sets in-progress to false, whose setter writes isOpsCancelled true again, so
                    // the two flags stay opposite.
                    IsOpsInProgress = !value;
                    ftpManager.IsOpCancelled = value;
                    OnPropertyChanged("IsOpsCancelled");

                    if (null != mPMemFileInfo)
                    {
                        mPMemFileInfo.status = E_FileOpsStatus.Aborted;
                        OnFileOpsStatusEvent(mPMemFileInfo);
                    }

                    if (FileOpsMgrBase.mActiveJobQueueItem != null &&
                        FileOpsMgrBase.mActiveJobQueueItem.JobFileType == eFileTypes.kFileTypePmem)
                    {
                        FileOpsMgrBase.PMemSetState(E_PMemStatus.kPMemStatusAborting);
                    }
                }
            }
        }

        public bool IsShowFiles 
        {
            set { isShowFiles = value; }
            get { return isShowFiles; }
        }

        #region IFileOpsRegMgr members
        /// <summary>
        /// The worker reads its register ranges from FileOpsMgrBase.mActiveJobQueueItem, not from
        /// regRanges, so an active job item must be set before this is called.
        /// </summary>
        public void SaveReg(string targetPath, string regRanges, E_RegFileFlags regFileFlag)
        {
            mPMemFileInfo = CreateCFileInfo(targetPath, eFileTypes.kFileTypePmem, E_FileOpsOperation.Saving, regRanges);
            // The screen shows the job in progress before the worker starts, and this method
            // returns as soon as the thread is started.
            FileOpsMgrBase.UpdateScreenStatus(E_FileOpsStatus.InProgress, false);

            SaveThread();
        }

        /// <summary>
        /// Reads the offset from the active job item, so a null mActiveJobQueueItem throws here.
        /// The worker itself also reads the offset from that item.
        /// </summary>
        public void LoadReg (string targetPath, string regRanges, E_RegFileFlags regFileFlag)
        {
            FileOpsMgrBase.UpdateScreenStatus(E_FileOpsStatus.InProgress, false);
            LoadReg(targetPath, regRanges, FileOpsMgrBase.mActiveJobQueueItem.JobOffset);
        }

        public void LoadReg(string targetPath, string regRanges, int offset)
        {
            LoadReg(targetPath, regRanges, offset, FileOpsMgrBase.mActiveJobQueueItem.JobRegFlag);
        }

        public void LoadReg(string targetPath, string regRanges, int offset, E_RegFileFlags regFileFlag)
        {
            mPMemFileInfo = CreateCFileInfo(targetPath, eFileTypes.kFileTypePmem, E_FileOpsOperation.Loading, regRanges);
            LoadThread();
        }

        /// <summary>
        /// IsOpsCancelled runs the abort reporting first. IsOpsInProgress = false then raises
        /// another change notification and leaves every cancel flag set.
        /// </summary>
        public void Cancel()
        {
            IsOpsCancelled = true;
            IsOpsInProgress = false;
            FileOps_ShowFiles.Instance.OnCancel();
        }

        /// <summary>
        /// The ftpManager flag is left as it is here. It is cleared when the next worker sets
        /// IsOpsInProgress to true.
        /// </summary>
        public void SetIsOpsCancelledFalse()
        {
            IsOpsCancelled = false;
        }
        #endregion

        private void SaveThread()
        {
            C_FileInfo fileInfo = mPMemFileInfo;
            workerThread = new Thread(() =>
            {
                // Locking on this instance serialises the workers. A second SaveReg or LoadReg
                // starts a thread that waits here until the first one finishes.
                lock (this)
                {
                    try
                    {
                        // Setting this true clears every cancel flag, so a cancel made before the
                        // worker reaches this point does not stop the job.
                        IsOpsInProgress = true;
                        fileInfo.status = E_FileOpsStatus.InProgress;
                        OnFileOpsStatusEvent(fileInfo);

                        List<int> regList = AddRegInList(FileOpsMgrBase.mActiveJobQueueItem.JobRegRanges);
                        if (IsRemoteStorage(fileInfo.targetPath))
                        {
                            if (!Directory.Exists(fileInfo.targetPath + "\\" + PMEMDIR))
                            {
                                // An early return skips the success status and PMemSetState,
                                // because the abort was already reported by the IsOpsCancelled
                                // setter.
                                if (isOpsCancelled) return; //abort check
                                Directory.CreateDirectory(fileInfo.targetPath + "\\" + PMEMDIR);
                            }
                            if (isOpsCancelled) return; //abort check
                            Panel.Instance.SavePMEMFile(fileInfo.targetPath + "\\" + PMEMDIR, regList);
                        }
                        else
                        {
                            // FTP branch: the folder existence check and folder creation go
                            // through FTPManager.
                            if (!ftpManager.FtpFileOrFolderExists(fileInfo.targetPath + "/" + PMEMDIR))
                            {
                                if (isOpsCancelled) return; //abort check
                                ftpManager.FtpCreateFolder(fileInfo.targetPath + "/" + PMEMDIR);
                            }
                            if (isOpsCancelled) return; //abort check
                            Panel.Instance.SavePMEMFile(fileInfo.targetPath + "/" + PMEMDIR, regList);
                        }
                        // A cancel that arrives while SavePMEMFile runs still stops the success
                        // report.
                        if (isOpsCancelled) return; //abort check
                        // Through the setter this also sets the cancel flags to true, without
                        // raising the Aborted status.
                        IsOpsInProgress = false;
                        fileInfo.status = E_FileOpsStatus.Successful;
                        OnFileOpsStatusEvent(fileInfo);

                        FileOpsMgrBase.PMemSetState(E_PMemStatus.kPMemStatusJobComplete);
                    }
                    catch (Exception ex)
                    {
                        // Any exception lands here, including a FormatException from parsing a
                        // malformed range such as "1-". The exception message is sent as the event
                        // remark before the error state is set.
                        IsOpsInProgress = false;
                        fileInfo.status = E_FileOpsStatus.Exception;
                        FileOpsHelper.LogFrameIsNotFullyOperationalStatus();
                        FireFileOpsStatusEvent(fileInfo.name, fileInfo.fileType, fileInfo.operation,
                                               fileInfo.status, fileInfo.regRange, ex.Message );
                        LogManager.LogException(ex);
                        
                        FileOpsMgrBase.PMemSetState(E_PMemStatus.kPMemStatusExitedWithError);
                    }                          
                }
            });
            workerThread.Start();
        }

        private void LoadThread()
        {
            C_FileInfo fileInfo = mPMemFileInfo;
            workerThread = new Thread(() => 
            { 
                lock (this)
                {
                    try
                    {
                        IsOpsInProgress = true;
                        fileInfo.status = E_FileOpsStatus.InProgress;
                        OnFileOpsStatusEvent(fileInfo);

                        LogManager.LogDebug("***PMem LoadReg for Range(" + FileOpsMgrBase.mActiveJobQueueItem.JobRegRanges +
                                            ") offset (" + FileOpsMgrBase.mActiveJobQueueItem.JobOffset + 
                                            ") Targetpath = " + fileInfo.targetPath);

                        List<int> regList = AddRegInList(FileOpsMgrBase.mActiveJobQueueItem.JobRegRanges);
 
                        if (IsRemoteStorage(fileInfo.targetPath))
                        {
                            if (isOpsCancelled) return; //abort check
                            // The offset is read again from the active job item and passed to the
                            // panel along with the register list.
                            Panel.Instance.LoadPMEMFile(fileInfo.targetPath + "\\" + PMEMDIR, regList, FileOpsMgrBase.mActiveJobQueueItem.JobOffset);
                        }
                        else
                        {
                            if (isOpsCancelled) return; //abort check
                            Panel.Instance.LoadPMEMFile(fileInfo.targetPath + "/" + PMEMDIR, regList, FileOpsMgrBase.mActiveJobQueueItem.JobOffset);
                        }

                        if (isOpsCancelled) return; //abort check
                        IsOpsInProgress = false;
                        fileInfo.status = E_FileOpsStatus.Successful;
                        OnFileOpsStatusEvent(fileInfo);
                        FileOpsMgrBase.PMemSetState(E_PMemStatus.kPMemStatusJobComplete);
                    }
                    catch (Exception ex)
                    {
                        IsOpsInProgress = false;
                        fileInfo.status = E_FileOpsStatus.Exception;
                        FileOpsHelper.LogFrameIsNotFullyOperationalStatus();
                        FireFileOpsStatusEvent(fileInfo.name, fileInfo.fileType, fileInfo.operation,
                            fileInfo.status, fileInfo.regRange, ex.Message);
                        LogManager.LogException(ex);
                        
                        FileOpsMgrBase.PMemSetState(E_PMemStatus.kPMemStatusExitedWithError);
                    }
                }
            });
            workerThread.Start();
        }

        /// <summary>
        /// The name is always empty, so the status events raised from OnFileOpsStatusEvent carry an
        /// empty name and remark.
        /// </summary>
        private C_FileInfo CreateCFileInfo(string targetPath, eFileTypes fileType, E_FileOpsOperation operation, string regRanges)
        {
            C_FileInfo fileInfo = new C_FileInfo();

            fileInfo.targetPath = targetPath;
            fileInfo.fileType = fileType;
            fileInfo.operation = operation;
            fileInfo.name = string.Empty;
            fileInfo.device = 0;
            fileInfo.status = E_FileOpsStatus.Waiting;

            // PMEM is not one of the bundle types, so PMEM jobs get kItemTypeFile.
            if (IsBundle(fileType))
                fileInfo.itemType = E_ItemType.kItemTypeBundle;
            else
                fileInfo.itemType = E_ItemType.kItemTypeFile;

            return fileInfo;
        }

        /// <summary>
        /// Expands a range string in order and keeps duplicates. Example: "1,4-6,4" becomes
        /// [1,4,5,6,4]. An empty string splits into [""], which is skipped, so the result is an
        /// empty list.
        /// </summary>
        private List<int> AddRegInList(string regRange)
        {
            List<int> regList = new List<int>();

            string[] splitByComma = SplitCommaString(regRange);

            foreach (string subStr in splitByComma)
            {
                if (subStr.Contains("-")) //hyphen case
                {
                    string regString = ChangeDashToComma(subStr);
                    string[] splitByCommaString = SplitCommaString(regString);

                    foreach (string item in splitByCommaString)
                    {
                        if (regString != "")
                        {
                            regList.Add(Convert.ToInt32(item));
                        }
                    }
                }
                else if (subStr != "") //comma case
                {
                    regList.Add(Convert.ToInt32(subStr));
                }
            }

            return regList;
        }

        private string[] SplitCommaString(string commaStr)
        {
            return commaStr.Split(',');
        }

        /// <summary>
        /// Only the first and last parts around dashes are used, so "1-2-5" expands as 1 to 5. A
        /// leading minus leaves an empty first part, and Convert.ToInt32 then throws.
        /// </summary>
        private string ChangeDashToComma(string dashStr)
        {
            //ex) dashStr = "1-3" => regIntStr="1,2,3"
            int start = Int32.MaxValue;
            int end = Int32.MaxValue;

            string[] splitByDash = dashStr.Split('-');
            start = Convert.ToInt32(splitByDash[0]);
            end = Convert.ToInt32(splitByDash[splitByDash.Length - 1]);

            // Swapping the bounds makes a reversed range produce ascending output: "3-1" gives
            // "1,2,3".
            if (start > end) //ex) 3-1
            {
                int temp = start;
                start = end;
                end = temp;
            }
            else if (start == end) // ex) 3-3
            {
                // Equal bounds give a single number, such as "3" for "3-3".
                return start.ToString();
            }

            string regIntStr = "";

            for (int i = start; i <= end; i++)
            {
                // A comma follows every value except the last, so the result splits cleanly on
                // commas in AddRegInList.
                if (i != end)
                {
                    regIntStr += i + ",";
                }
                else
                {
                    regIntStr += i;
                }
            }

            return regIntStr;
        }

        private bool IsRemoteStorage(string path)
        {
            if (path.StartsWith("ftp://")) //if the path is ftp server path
                return false;
            return true;
        }

        private bool IsBundle(eFileTypes fileTypes)
        {
            switch (fileTypes)
            {
                case eFileTypes.kFileTypeTar:
                case eFileTypes.kFileTypeZip:
                case eFileTypes.kFileTypeImageBundle:
                    return true;

                default:
                    return false;

            }
        }

        /// <summary>
        /// Also passes isShowFiles into the args. Nothing is raised when there are no subscribers.
        /// </summary>
        private void FireFileOpsStatusEvent(string fileName, eFileTypes fileType, E_FileOpsOperation operation, 
                                          E_FileOpsStatus status, C_Reg regRange, string remark)
        {
            if (null != FileOpsStatusEvent)
            {
                FileOpsStatusArgs args = new FileOpsStatusArgs(fileName, fileType, operation, status, regRange, remark, isShowFiles);
                FileOpsStatusEvent(args);
            }
        }

        /// <summary>
        /// The file name is sent as the remark. Workers call this, so handlers run on the worker
        /// thread.
        /// </summary>
        public virtual void OnFileOpsStatusEvent(C_FileInfo file)
        {
            FireFileOpsStatusEvent(file.name, file.fileType, file.operation, file.status, file.regRange, file.name);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The delegate is copied to a local first, so an unsubscribe between the null check
            // and the call cannot leave it null. The PropertyChanged event is also raised from
            // worker threads.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
