/*
 * Runs the page behind image-cache backup and restore, plus a separate ReStore save/load mode. A
 * backup or restore goes to an FTP image store path or to a disk path. A user command or the
 * scheduled-backup timer checks the destination or source, then starts a worker thread that has
 * CacheManager queue save or load jobs. The job-list callbacks OnJobListReady and OnJobCompleted
 * report progress. For disk backups they move each finished file out of the FTP temp folder. They
 * end the run by placing MMSTest.xml and calling ResetBackupRestoreFlags. The current operation is
 * recorded in two places: the LocalBackupRestoreControl button string and the main window's
 * JobListProcess, and the Is* properties read both. Flags such as BackupRestoreCanceled, AllJobsIn
 * and PendingJobCount are shared by the UI thread, worker threads and job callbacks. Init loads
 * registry settings and subscribes to job and reserve-list events, and Uninit detaches them.
 */
namespace MMS_Master.Pages.ImageStore
{
    using Devices;
    using Devices.ImageStore;
    using LogNut;
    using MMS_Master.CustomControls;
    using MMS_Master.Localization;
    using MMS_Master.Pages.FileOps;
    using MMS_Master.Utility;
    using SharedEnums;
    using SwitcherMenuShared.Threading;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;
    using System.IO;
    using System.Xml.Serialization;
    using Action = Devices.Shared.Support.Action;
    using Path = System.IO.Path;
    using UIShared.UIUpdate;

    /// <summary>
    /// ViewModel used for Backup Page in System Switcher Client application.
    /// </summary>
    public class ImageStoreBackup_ViewModel : PageModelBase
    {
        #region Construction

        /// <summary>
        /// Milliseconds in one second. WaitForThreadToDie uses it as its polling sleep, and the
        /// clock timer uses it to find the delay to the next whole second.
        /// </summary>
        public const int ONE_SEC = 1000;
        /// <summary>
        /// Limit, in milliseconds, on how long a cancel waits for each worker thread. The waits run
        /// one after another, so a cancel that waits on two threads can take up to 240 seconds in
        /// total.
        /// </summary>
        public const int MAX_CANCEL_TIMEOUT = 1000 * 120;   // 120 seconds
        /// <summary>
        /// Limit, in milliseconds, passed to CacheManager.ClearCacheAndWait before a restore loads
        /// images. If the wait fails, the restore stops with a timeout message.
        /// </summary>
        public const int MAX_CACHE_CLEAR_TIMEOUT = 1000 * 120;   // 120 seconds

        /// <summary>
        /// Filled on first read of Instance. The constructor is protected, so that getter is how
        /// other code gets the object.
        /// </summary>
        private static ImageStoreBackup_ViewModel _instance = null;
        public static ImageStoreBackup_ViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ImageStoreBackup_ViewModel();
                return _instance;
            }
        }

        #region Private variables

        //editable values
        BackgroundWorker bw = new BackgroundWorker();
        /// <summary>
        /// Hour of the scheduled backup in 12-hour form (1 to 12). AutoBackupTimer_Tick combines it
        /// with scheduledTimeType to get a 24-hour value.
        /// </summary>
        private int scheduledHour = 12;
        private int scheduledMin = 0;
        /// <summary>
        /// AM or PM for scheduledHour. Together, 12 with AM means midnight and 12 with PM means
        /// noon.
        /// </summary>
        private E_TimeType scheduledTimeType = E_TimeType.AM;
        private bool scheduleIsEnabled = false;
        /// <summary>
        /// Mirrors the device's auto-ReStore enable parameter. CheckRestoreJobStatus and
        /// UpdateAutoReStoreEnable refresh it.
        /// </summary>
        private bool iSAutoReStoreEnabled = false;
        private bool isRemoteStorage = true;
        /// <summary>
        /// One flag per weekday. The index is cast straight to System.DayOfWeek, so index 0 is
        /// Sunday and 6 is Saturday. The registry keeps the true indices as a comma-separated list.
        /// </summary>
        private bool[] scheduledDaysOfWeek = new bool[7];
        private string scheduledBackPath = string.Empty;
        private string localBackPath = string.Empty;
        /// <summary>
        /// Holds one of four button names that mark the active operation, or empty when idle.
        /// IsRestoring, IsBackuping and the cancel routing in the connection handlers compare
        /// against these exact strings.
        /// </summary>
        private string localBackupRestoreControl = string.Empty;
        private ObservableCollection<string> browserSelectedPaths;
        private string currentPath = string.Empty;
        private string currentBrowserPath = string.Empty;
        private string timeToFinish;

        private DateTime dateTime;
        private FTPManager ftpManager = new FTPManager();
        private bool isAllDaySelected = false;
        /// <summary>
        /// True when the current backup was started by the schedule timer. ExecuteEnableSchedule
        /// cancels a running backup only in that case, so turning the schedule off leaves a manual
        /// backup running.
        /// </summary>
        private bool BackupScheduleTriggered = false;
        private ObservableCollection<string> backUpStatusMsgList;
        /// <summary>
        /// Checked by the worker threads and job callbacks between steps so they stop early once a
        /// cancel, disconnect or copy failure sets it. Each new start clears it.
        /// </summary>
        public bool BackupRestoreCanceled = false;
        /// <summary>
        /// Set when a ReStore save or load is cancelled. UpdateAutoReStoreLoad and
        /// UpdateAutoReStoreSave read it once when the device parameter drops, show the cancel
        /// message, and clear it.
        /// </summary>
        public bool ImageRestoreSaveLoadCancelled = false;
        /// <summary>
        /// Set by restore validation when the user agrees to continue even though MMSTest.xml is
        /// missing or does not match the images. When the last restore job finishes, OnJobCompleted
        /// then writes a fresh metadata file.
        /// </summary>
        private bool UpdateXMLMetadataFile = false;

        /// <summary>
        /// Becomes true only after the worker thread has queued a non-zero number of jobs. The
        /// completion checks require it, so an empty job list at the start of a run is not taken as
        /// the end.
        /// </summary>
        private bool AllJobsIn = false;
        /// <summary>
        /// Counts MoveImageFromISFTPtoDisk threads that have started but not yet entered the lock.
        /// It is changed with Interlocked. The final metadata move only happens when it is zero, so
        /// a later move still waiting for the lock blocks finalisation.
        /// </summary>
        private int PendingJobCount = 0;

        /// <summary>
        /// Shared by every modal prompt in the class. ErrorMessage_Dialog stores the clicked result
        /// in its Tag, and the prompt methods read the Tag after ShowDialog returns. Only one
        /// prompt can therefore be open at a time.
        /// </summary>
        private MMS_Master.CustomControls.Dialog_Box _confirmationDialogBox;
        private DispatcherTimer _autoBackupTimer;
        private DispatcherTimer _eraseMsgTimer;
        private DispatcherTimer _dateTimeTimer;
        /// <summary>
        /// Files bw_DoWork deletes on the background worker. The list is cleared to null once
        /// deleted.
        /// </summary>
        private FileInfo[] filesToBeDeletedBtBW = null;
        private bool isAdditionalInformationNecessary = false;
        /// <summary>
        /// The setter also clears both preload flags when switched off. This ends the sequence in
        /// OnReservedImageListReady.
        /// </summary>
        private bool _isImageEventOn = false;
        /// <summary>
        /// Signalled by bw_DoWork after it finishes deleting files. It resets itself after
        /// releasing one waiter.
        /// </summary>
        private static AutoResetEvent resetEvent = new AutoResetEvent(false);
        private bool _isPreLoad1Done = false;
        private bool _isPreLoad2Done = false;

        /// <summary>
        /// Handles to the worker threads. They are kept so the cancel paths can wait on them with
        /// WaitForThreadToDie. Each start replaces the handle with a new thread.
        /// </summary>
        public Thread RestoreCacheFromImageStoreThread;
        private Thread RestoreCacheFromDiskThread;
        private Thread BackupCacheToImageStoreThread;
        private Thread MoveImageFromISFTPtoDiskThread;

        /// <summary>
        /// The first time the device reports ReStore load or save as off, only this flag is cleared
        /// and the state is not reset. Later off reports reset the flags.
        /// </summary>
        public bool initialSetupLoad = true;
        public bool initialSetupSave = true;
        #endregion

        #region Public Members
        /// <summary>
        /// True only during a local restore. Backup and restore both set JobListProcess to Backup,
        /// so the button string is the only thing that tells them apart.
        /// </summary>
        public bool IsRestoring
        {
            get
            {
                if (MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.Backup && this.LocalBackupRestoreControl.Contains("LocalRestore_Start_Button"))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// True only during a local backup, manual or scheduled. It becomes false as soon as a
        /// cancel switches JobListProcess to BackupCancel, so a second cancel call does nothing.
        /// </summary>
        public bool IsBackuping
        {
            get
            {
                if (MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.Backup && this.LocalBackupRestoreControl.Contains("LocalBackup_Start_Button"))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// True while a device-driven ReStore save is active. Both the process value and the button
        /// string must match.
        /// </summary>
        public bool IsImageReStoreSaving
        {
            get
            {
                if (MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.RestoreSave && this.LocalBackupRestoreControl.Contains("Save_ReStore_Button"))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// True while a device-driven ReStore load is active. It is checked the same way as
        /// IsImageReStoreSaving.
        /// </summary>
        public bool IsImageReStoreLoading
        {
            get
            {
                if (MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.RestoreLoad && this.LocalBackupRestoreControl.Contains("Load_ReStore_Button"))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Gates the preload steps in OnReservedImageListReady.
        /// </summary>
        public bool IsImageEventOn
        {
            get { return _isImageEventOn; }
            set 
            {
                _isImageEventOn = value; 
                if (value == false)
                {
                    _isPreLoad1Done = false;
                    _isPreLoad2Done = false;
                }
            }
        }

        /// <summary>
        /// Owns the cache copy operations. Its FileOpsErrorEvent and UpdateStatus events are wired
        /// in the constructor for the life of this singleton.
        /// </summary>
        private readonly CacheManager _cacheManager = new CacheManager();
        public CacheManager CacheManager
        {
            get { return _cacheManager; }
        }

        /// <summary>
        /// Rows for the cache view. UpdateCacheViewSource clears and rebuilds the whole list each
        /// time it runs.
        /// </summary>
        public ObservableCollection<CacheModel> CacheListModel
        {
            get;
            set;
        }

        /// <summary>
        /// Estimates time left. EstimatedRemainingTimeNeeded restarts it with a job total,
        /// CompleteJob advances it once per finished image, and ResetBackupRestoreFlags stops it.
        /// </summary>
        private TimeEstimator _timeEstimator = new TimeEstimator();
        public TimeEstimator TimeEstimator
        {
            get { return _timeEstimator; }
        }


        public FTPManager FTPManager
        {
            get { return ftpManager; }
        }

        /// <summary>
        /// Source or destination of the run in progress. It is copied from LocalBackPath or
        /// ScheduledBackPath at the start. Whether it contains ImageStoreIP decides between the
        /// image store route and the disk route.
        /// </summary>
        public String BackupPath { get; set; }

        /// <summary>
        /// Schedule properties raise a change notification only when the value changes. Loading the
        /// same registry value twice therefore causes no UI refresh.
        /// </summary>
        public int ScheduledHour
        {
            get
            {
                return scheduledHour;
            }
            set
            {
                if (scheduledHour != value)
                {
                    scheduledHour = value;
                    OnPropertyChanged(UIProps.ScheduledHour);
                }
            }
        }

        public int ScheduledMin
        {
            get
            {
                return scheduledMin;
            }
            set
            {
                if (scheduledMin != value)
                {
                    scheduledMin = value;
                    OnPropertyChanged(UIProps.ScheduledMin);
                }
            }
        }

        private long imageStoreDiskAvailableSpace;
        /// <summary>
        /// Set from the device property ImageStoreDiskSpaceAvailKB by
        /// UpdateImageStoreAvailableDiskSpace.
        /// </summary>
        public long ImageStoreDiskAvailableSpace
        {
            get
            {
                return imageStoreDiskAvailableSpace;
            }
            set
            {
                if (imageStoreDiskAvailableSpace != value)
                {
                    imageStoreDiskAvailableSpace = value;
                    OnPropertyChanged(UIProps.ImageStoreDiskAvailableSpace);
                }
            }
        }

        /// <summary>
        /// Replacing the collection raises a change. Single adds and clears go through
        /// AddBackUpStatusMsgList and ClearBackUpStatusMsgList, which raise it explicitly.
        /// </summary>
        public ObservableCollection<string> BackUpStatusMsgList
        {
            get
            {
                return backUpStatusMsgList;
            }
            set
            {
                if (backUpStatusMsgList != value)
                {
                    backUpStatusMsgList = value;
                    OnPropertyChanged(UIProps.BackUpStatusMsgList);
                }
            }
        }

        /// <summary>
        /// Adds a string to the BackupStatusMsgList.
        /// </summary>
        /// <param name="msg"></param>
        public void AddBackUpStatusMsgList(string msg)
        {
            // Safe to call from worker threads. If called off the UI thread, it re-posts itself
            // with BeginInvoke and returns at once, so the message appears later in posting order.
            try
            {
                //Dispatch to UI thread
                if (base.Dispatcher != null && !base.Dispatcher.CheckAccess())
                {
                    base.Dispatcher.BeginInvoke((Action)(() => AddBackUpStatusMsgList(msg)));
                    return;
                }

                // A message already in the list is ignored. The same message is shown once per run
                // until the list is cleared. A non-empty message is also copied to the main
                // window's static message line.
                if (!backUpStatusMsgList.Contains(msg))
                {
                    if (!String.IsNullOrEmpty(msg))
                        MMS_Window_Model.GetInstance().StaticMessage = msg;

                    backUpStatusMsgList.Add(msg);
                    OnPropertyChanged(UIProps.BackUpStatusMsgList);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void ClearBackUpStatusMsgList()
        {
            // Unlike AddBackUpStatusMsgList, this does not marshal to the UI thread. It runs on
            // the caller's thread.
            try
            {
                backUpStatusMsgList.Clear();
                OnPropertyChanged(UIProps.BackUpStatusMsgList);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public E_TimeType ScheduledTimeType
        {
            get
            {
                return scheduledTimeType;
            }
            set
            {
                if (scheduledTimeType != value)
                {
                    scheduledTimeType = value;
                    OnPropertyChanged(UIProps.ScheduledTimeType);
                }
            }
        }

        public bool ScheduleIsEnabled
        {
            get
            {
                return scheduleIsEnabled;
            }
            set
            {
                if (scheduleIsEnabled != value)
                {
                    scheduleIsEnabled = value;
                    OnPropertyChanged(UIProps.ScheduleIsEnabled);
                }
            }
        }
        public bool ISAutoReStoreEnabled
        {
            get
            {
                return iSAutoReStoreEnabled;
            }
            set
            {
                if (iSAutoReStoreEnabled != value)
                {
                    iSAutoReStoreEnabled = value;
                    OnPropertyChanged(UIProps.ISAutoReStoreEnabled);
                }
            }
        }
        public bool IsRemoteStorage
        {
            get
            {
                return isRemoteStorage;
            }
            set
            {
                if (isRemoteStorage != value)
                {
                    isRemoteStorage = value;
                    OnPropertyChanged(UIProps.IsRemoteStorage);
                }
            }
        }

        /// <summary>
        /// The setter compares array references. Changing the existing array in place raises
        /// nothing through here, so the SetScheduledDays methods raise the notification and refresh
        /// IsAllDaySelected themselves.
        /// </summary>
        public bool[] ScheduledDaysOfWeek
        {
            get
            {
                return scheduledDaysOfWeek;
            }
            set
            {
                if (scheduledDaysOfWeek != value)
                {
                    scheduledDaysOfWeek = value;
                    OnPropertyChanged(UIProps.ScheduledDaysOfWeek);
                    UpdateAllDaySelectedCheckbox();
                }
            }
        }

        /// <summary>
        /// Marks one weekday (0 = Sunday). An index outside 0 to 6 throws IndexOutOfRangeException,
        /// which is caught and logged, and nothing changes.
        /// </summary>
        public void SetScheduledDaysToTrue(int dayIndex)
        {
            try
            {
                if (scheduledDaysOfWeek[dayIndex] == false)
                {
                    scheduledDaysOfWeek[dayIndex] = true;
                    OnPropertyChanged(UIProps.ScheduledDaysOfWeek);
                    UpdateAllDaySelectedCheckbox();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clears one weekday flag. It uses the same index range and error handling as
        /// SetScheduledDaysToTrue.
        /// </summary>
        public void SetScheduledDaysToFalse(int dayIndex)
        {

            try
            {
                if (scheduledDaysOfWeek[dayIndex] == true)
                {
                    scheduledDaysOfWeek[dayIndex] = false;
                    OnPropertyChanged(UIProps.ScheduledDaysOfWeek);
                    UpdateAllDaySelectedCheckbox();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Sets every day, then raises one notification for the whole array rather than one per
        /// day.
        /// </summary>
        public void SetAllDaysToTrue()
        {
            try
            {
                for (int i = 0; i < scheduledDaysOfWeek.Length; i++)
                {
                    scheduledDaysOfWeek[i] = true;
                }
                OnPropertyChanged(UIProps.ScheduledDaysOfWeek);
                UpdateAllDaySelectedCheckbox();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SetAllDaysToFalse()
        {
            try
            {
                for (int i = 0; i < scheduledDaysOfWeek.Length; i++)
                {
                    scheduledDaysOfWeek[i] = false;
                }
                OnPropertyChanged(UIProps.ScheduledDaysOfWeek);
                UpdateAllDaySelectedCheckbox();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// IsAllDaySelected is true only when none of the seven flags is false. For example, six
        /// days ticked and Saturday not gives false.
        /// </summary>
        private void UpdateAllDaySelectedCheckbox()
        {
            var unSelectedDayQuery = scheduledDaysOfWeek.ToList().FindAll(a => a == false);

            if (unSelectedDayQuery.Count > 0)
            {
                IsAllDaySelected = false;
            }
            else
            {
                IsAllDaySelected = true;
            }
        }

        public bool IsAllDaySelected
        {
            get
            {
                return isAllDaySelected;
            }
            set
            {
                if (isAllDaySelected != value)
                {
                    isAllDaySelected = value;
                    OnPropertyChanged(UIProps.IsAllDaySelected);
                }
            }
        }

        /// <summary>
        /// Returns empty when panel connections are unavailable. BackupPath.Contains on an empty
        /// string is true for every path, so callers then take the image store route.
        /// </summary>
        public string ImageStoreIP
        {
            get
            {
                var panelConnections = SystemResources.Frame.ListCollection.PanelConnections as ListPanelConnections;
                if (panelConnections != null)
                {
                    return panelConnections.SystemConfig.ImageStoreIP;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// This property is to keep track of the current path displayed in the File Browser for Backup and Restore in the FTP Browser pop-up.
        /// </summary>
        public String CurrentPath
        {
            get
            {
                return currentPath;
            }
            set
            {
                if (currentPath != value)
                {
                    currentPath = value;
                    OnPropertyChanged(UIProps.CurrentPath);
                }
            }
        }

        /// <summary>
        /// This property is to keep track of the current browser path displayed in the File Browser for Backup and Restore in the Main Window.
        /// </summary>
        public String CurrentBrowserPath
        {
            get
            {
                return currentBrowserPath;
            }
            set
            {
                if (currentBrowserPath != value)
                {
                    currentBrowserPath = value;
                    OnPropertyChanged(UIProps.CurrentBrowserPath);
                }
            }
        }

        /// <summary>
        /// This property is to keep track of the collection of selected paths in the File Browser for Backup and Restore in the Main Window.
        /// </summary>
        public ObservableCollection<string> BrowserSelectedPaths
        {
            get
            {
                return browserSelectedPaths;
            }
            set
            {
                if (browserSelectedPaths != value)
                {
                    browserSelectedPaths = value;
                    OnPropertyChanged(UIProps.BrowserSelectedPaths);
                }
            }
        }

        public String ScheduledBackPath
        {
            get
            {
                return scheduledBackPath;
            }
            set
            {
                if (scheduledBackPath != value)
                {
                    scheduledBackPath = value;
                    OnPropertyChanged(UIProps.ScheduledBackPath);
                }
            }
        }

        public void ValidateScheduledBackPath()
        {
            string pattern = ".*/ahci00:[0-9]*/user/suite[0-9]*"; // use regex to match the path name

            // Linux image stores use an upper-case SUITE folder under /user/imagestore. The other
            // pattern matches the ahci00 device path with a lower-case suite folder.
            if (MMS_Window_Model.GetInstance().IsLinux)
            {
                pattern = @".*/user/imagestore/SUITE[0-9]*";
            }

            Regex reg = new Regex(pattern);

            // Nothing to rewrite for an empty path. Paths that do not match the pattern, such as
            // disk paths, are left unchanged too.
            if (String.IsNullOrEmpty(this.ScheduledBackPath))
                return;

            if (Regex.IsMatch(this.ScheduledBackPath, pattern))
            {
                // Without a known FTP root there is nothing to substitute, so the old path is
                // kept.
                if (String.IsNullOrEmpty(this.FTPManager.ImageStoreFTPRootPath))
                    return;

                // A path that already contains the current root is left alone, so repeated calls
                // do not change it again.
                if (!this.ScheduledBackPath.Contains(this.FTPManager.ImageStoreFTPRootPath))
                {
                    this.ScheduledBackPath = reg.Replace(this.ScheduledBackPath, this.FTPManager.ImageStoreFTPRootPath);
                }
            }
        }

        public String LocalBackPath
        {
            get
            {
                return localBackPath;
            }
            set
            {
                if (localBackPath != value)
                {
                    localBackPath = value;
                    OnPropertyChanged(UIProps.LocalBackPath);
                }
            }
        }

        /// <summary>
        /// Same rewrite as ValidateScheduledBackPath, applied to the manual backup and restore
        /// path.
        /// </summary>
        public void ValidateLocalBackPath()
        {
            string pattern = ".*/ahci00:[0-9]*/user/suite[0-9]*";// use regex to match the path name

            if (MMS_Window_Model.GetInstance().IsLinux)
            {
                pattern = @".*/user/imagestore/SUITE[0-9]*";
            }

            Regex reg = new Regex(pattern);

            if (String.IsNullOrEmpty(this.LocalBackPath))
                return;

            if (Regex.IsMatch(this.LocalBackPath, pattern))
            {
                if (String.IsNullOrEmpty(this.FTPManager.ImageStoreFTPRootPath))
                    return;

                if (!this.LocalBackPath.Contains(this.FTPManager.ImageStoreFTPRootPath))
                {

                    this.LocalBackPath = reg.Replace(this.LocalBackPath, this.FTPManager.ImageStoreFTPRootPath);
                }
            }
        }

        /// <summary>
        /// Empty when idle, otherwise one of the four button names set by the Set*Flags methods.
        /// Changing it raises a notification so bound controls update.
        /// </summary>
        public String LocalBackupRestoreControl
        {
            get
            {
                return localBackupRestoreControl;
            }
            set
            {
                if (localBackupRestoreControl != value)
                {
                    localBackupRestoreControl = value;
                    OnPropertyChanged(UIProps.LocalBackupRestoreControl);
                }
            }
        }

        /// <summary>
        /// Display text for time left. ShowRemainingTime sets it, and ResetBackupRestoreFlags sets
        /// it back to the localized empty text.
        /// </summary>
        public String TimeToFinish
        {
            get
            {
                return timeToFinish;
            }
            set
            {
                if (timeToFinish != value)
                {
                    timeToFinish = value;
                    OnPropertyChanged(UIProps.TimeToFinish);
                }
            }
        }

        /// <summary>
        /// Wall-clock time for display. DateTimeTimer_Tick updates it about once per second.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }
            set
            {
                if (dateTime != value)
                {
                    dateTime = value;
                    OnPropertyChanged(UIProps.DateTime);
                }
            }
        }
        #endregion

        /// <summary>
        /// Computed on every read from FTPManager's root plus the cache temp folder name. A change
        /// of root changes the value between reads.
        /// </summary>
        public string FTPTempFolder
        {
            get { return FTPManager.ImageStoreFTPRootPath + "/" + this.CacheManager.GetFTPTempDir; }
        }

        /// <summary>
        /// The timers start here rather than in Init. Until Init loads the registry settings,
        /// ScheduleIsEnabled is false and each backup tick does nothing.
        /// </summary>
        protected ImageStoreBackup_ViewModel()
                 : base()
        {
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;

            CacheListModel = new ObservableCollection<CacheModel>();
            backUpStatusMsgList = new ObservableCollection<string>();

            //Localization
            timeToFinish = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.EmptyMins).InnerText;

            // Start the scheduled backup timer
            _autoBackupTimer = new DispatcherTimer();
            // One tick per minute. Each tick compares the current hour and minute with the
            // schedule, so one check per minute is enough to catch the scheduled time.
            _autoBackupTimer.Interval = TimeSpan.FromSeconds(60);
            _autoBackupTimer.Tick += new EventHandler(AutoBackupTimer_Tick);
            _autoBackupTimer.Start();

            _dateTimeTimer = new DispatcherTimer();
            // The first tick lands on the next whole second. For example, at x.250 s the interval
            // is 1000 - 250 = 750 ms. Each tick then re-aligns itself the same way.
            _dateTimeTimer.Interval = TimeSpan.FromMilliseconds(ONE_SEC - DateTime.Now.Millisecond);
            _dateTimeTimer.Tick += DateTimeTimer_Tick;
            _dateTimeTimer.Start();

            // CacheManager reports copy errors and status text through these events. Both handlers
            // can run off the UI thread and marshal where they need to.
            _cacheManager.FileOpsErrorEvent += OnFileOpsErrorFound;
            _cacheManager.UpdateStatus += OnRestoreBackupStatusUpdate;

            // No interval is set here. StartTimerToEraseMessageBoxString sets one each time before
            // starting it.
            _eraseMsgTimer = new DispatcherTimer();
            _eraseMsgTimer.Tick += OnEraseMessageBoxStringTick;

            // The background worker deletes filesToBeDeletedBtBW off the UI thread. The completed
            // handler clears the list only after a run that was not cancelled and had no error.
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += bw_DoWork;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
        }

        /// <summary>
        /// Order matters. The registry settings load before the subscriptions, and subscribing to
        /// the reserve list calls its handler once at once, so the cache view fills without waiting
        /// for a device update.
        /// </summary>
        public void Init()
        {
            UpdateDateTime();
            CheckScheduleBackReg();
            CheckLocalBackReg();
            SubscribeToJobList();

            SubscribeToReserveList();

            MMS_Window_Model.GetInstance().PropertyChanged += MainWindowPropertyChanged;
            MMS_Window_Model.GetInstance().ConnectionChanged += this.ImageStore_Backup_ConnectionChanged;

        }

        /// <summary>
        /// Undoes Init in reverse order. Calling it without an earlier Init would detach handlers
        /// that were never attached.
        /// </summary>
        public void Uninit()
        {
            UnsubscribeToJobList();
            UnsubscribeToReserveList();

            MMS_Window_Model.GetInstance().ConnectionChanged -= this.ImageStore_Backup_ConnectionChanged;
            MMS_Window_Model.GetInstance().PropertyChanged -= MainWindowPropertyChanged;
        }

        /// <summary>
        /// JobList must really be a ListJob. A failed cast gives null and the Subscribe call
        /// throws.
        /// </summary>
        private void SubscribeToJobList()
        {
            ListJob theJobList = SystemResources.Frame.ListCollection.JobList as ListJob;

            theJobList.Subscribe();
            theJobList.JobListReady += OnJobListReady;
            theJobList.JobCompleted += OnJobCompleted;
            theJobList.JobCancelled += OnJobCancelled;

        }
        private void UnsubscribeToJobList()
        {
            ListJob theJobList = SystemResources.Frame.ListCollection.JobList as ListJob;
            theJobList.JobListReady -= OnJobListReady;
            theJobList.JobCompleted -= OnJobCompleted;
            theJobList.JobCancelled -= OnJobCancelled;
            theJobList.Unsubscribe();

        }

        /// <summary>
        /// Keeps the exact delegate passed to ListReady so the unsubscribe removes the same
        /// instance.
        /// </summary>
        EventHandler reservedImageListReadyHandler = null;
        private void SubscribeToReserveList()
        {
            reservedImageListReadyHandler = new EventHandler(OnReservedImageListReady);
            SystemResources.Frame.ImageStore.ReserveList.ListReady += reservedImageListReadyHandler;

            // force it to pickup the list update right away
            OnReservedImageListReady(null, null);
        }
        private void UnsubscribeToReserveList()
        {
            // Detaches from the reserve list. The next line then removes the method from the
            // stored delegate, which leaves the field null until the next subscribe.
            SystemResources.Frame.ImageStore.ReserveList.ListReady -= reservedImageListReadyHandler;
            reservedImageListReadyHandler -= OnReservedImageListReady;
        }

        /// <summary>
        /// Values go through the public setters, so the UI gets notified. Setting the day array
        /// also recalculates IsAllDaySelected.
        /// </summary>
        private void CheckScheduleBackReg()
        {
            ScheduleIsEnabled = CsLib.GvRegistry.EnableSchedule;
            ScheduledBackPath = CsLib.GvRegistry.ScheduledBackupPath;
            ScheduledHour = CsLib.GvRegistry.ScheduledBackupHour;
            ScheduledMin = CsLib.GvRegistry.ScheduledBackupMin;
            ScheduledTimeType = (E_TimeType)CsLib.GvRegistry.ScheduledTimeTypeReg;
            ScheduledDaysOfWeek = GetScheduledDaysReg();
        }

        private void CheckLocalBackReg()
        {
            LocalBackPath = CsLib.GvRegistry.BackupPath;
        }

        /// <summary>
        /// Parses the registry list of day indices into a fresh array. For example, "1,3,5" sets
        /// Monday, Wednesday and Friday. Null or empty gives all false. A non-numeric entry or an
        /// index above 6 throws to the caller, because nothing here catches it.
        /// </summary>
        private bool[] GetScheduledDaysReg()
        {
            Object regVal = CsLib.GvRegistry.ScheduledDaysReg;
            bool[] daysArray = new bool[7];
            string[] value = null;

            if (regVal == null || regVal.ToString() == string.Empty)
            {
                return daysArray;
            }
            else
            {
                value = regVal.ToString().Split(new char[] { ',' });

                foreach (string s in value)
                {
                    // Each entry is used directly as an array index, so entries must be 0 to 6.
                    daysArray[Convert.ToInt32(s)] = true;
                }

                return daysArray;
            }
        }

        /// <summary>
        /// Inverse of GetScheduledDaysReg. It writes the indices of true entries joined by commas.
        /// For example, [F,T,F,T,F,T,F] becomes "1,3,5", and an all-false array is stored as an
        /// empty string.
        /// </summary>
        public void SetScheduledDaysReg(bool[] backupDays)
        {
            try
            {
                int i = 0;
                string days = string.Empty;

                foreach (bool b in backupDays)
                {
                    if (b)
                    {
                        if (days == string.Empty)
                            days = i.ToString();
                        else
                            days = days + "," + i.ToString();
                    }
                    i++;
                }

                CsLib.GvRegistry.ScheduledDaysReg = days;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private bool _BackupRestoreFailure = false;
        /// <summary>
        /// Stays true for the rest of a run once any image fails. It chooses between the success
        /// and the completed-with-errors message at the end. The Set*Flags methods clear it when a
        /// new operation starts.
        /// </summary>
        public bool BackupRestoreFailure
        {
            get
            {
                return this._BackupRestoreFailure;
            }
            set
            {
                if (this._BackupRestoreFailure != value)
                {
                    this._BackupRestoreFailure = value;
                    this.OnPropertyChanged(UIProps.BackupRestoreFailure);
                }
            }
        }

        /// <summary>
        /// Called before validation, so IsBackuping is already true while the checks run. Every
        /// early exit must therefore call ResetBackupRestoreFlags.
        /// </summary>
        private void SetBackupFlags()
        {
            BackupRestoreFailure = false;
            this.LocalBackupRestoreControl = "LocalBackup_Start_Button";
            MMS_Window_Model.GetInstance().JobListProcess = E_JobListProcess.Backup;
        }

        /// <summary>
        /// Restore shares JobListProcess.Backup with backup. Only the button string marks this as a
        /// restore.
        /// </summary>
        private void SetRestoreFlags()
        {
            BackupRestoreFailure = false;
            this.LocalBackupRestoreControl = "LocalRestore_Start_Button";
            MMS_Window_Model.GetInstance().JobListProcess = E_JobListProcess.Backup;
        }

        /// <summary>
        /// Marks a ReStore save as active. The device-parameter path and the checkbox path both
        /// reach this.
        /// </summary>
        private void SetImageReStoreSaveFlags()
        {
            BackupRestoreFailure = false;
            this.LocalBackupRestoreControl = "Save_ReStore_Button";
            MMS_Window_Model.GetInstance().JobListProcess = E_JobListProcess.RestoreSave;
        }

        /// <summary>
        /// Marks a ReStore load as active, in the same way as SetImageReStoreSaveFlags.
        /// </summary>
        private void SetImageReStoreLoadFlags()
        {
            BackupRestoreFailure = false;
            this.LocalBackupRestoreControl = "Load_ReStore_Button";
            MMS_Window_Model.GetInstance().JobListProcess = E_JobListProcess.RestoreLoad;
        }

        /// <summary>
        /// Returns to idle. It clears the button string and the window process, tells the library
        /// page no operation is running, resets the time text and stops the estimator.
        /// </summary>
        public void ResetBackupRestoreFlags()
        {
            this.LocalBackupRestoreControl = string.Empty;

            MMS_Window_Model.GetInstance().JobListProcess = E_JobListProcess.None;
            ImageStoreLibrary_ViewModel.Instance.IsImageOpExecuting = false;
            TimeToFinish = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.EmptyMins).InnerText;
            this.TimeEstimator.Stop();
        }

        /// <summary>
        /// Rebuilds the local flags from the window's JobListProcess, for example after the page is
        /// shown again. In the Backup case, IsRestoring reads the current button string, so a
        /// restore in progress stays a restore instead of being turned into a backup.
        /// </summary>
        public void CheckRestoreJobStatus()
        {
            // Reset local UI flags
            switch (MMS_Window_Model.GetInstance().JobListProcess)
            {
                case E_JobListProcess.RestoreLoad:
                    SetImageReStoreLoadFlags();
                    break;

                case E_JobListProcess.RestoreSave:
                    SetImageReStoreSaveFlags();
                    break;

                case E_JobListProcess.Backup:
                    if (this.IsRestoring == true)
                    {
                        SetRestoreFlags();
                    }
                    else
                    {
                        SetBackupFlags();
                    }
                    break;

                default:
                    ResetBackupRestoreFlags();
                    break;
            }

            // Also refreshes the auto-ReStore checkbox from the device parameter. The parameter is
            // converted with Convert.ToBoolean, so a null value gives false.
            this.ISAutoReStoreEnabled = Convert.ToBoolean(SystemResources.Frame.ImageStoreAutoReStoreEnable.ImageStoreAutoEnable.Property);
        }

        /// <summary>
        /// Makes sure the FTP temp folder exists and is empty before files are staged through it.
        /// An existing folder is emptied, and a missing one is created.
        /// </summary>
        private void PrepFTPTempFolder()
        {
            if (FTPManager.FtpFileOrFolderExists(FTPTempFolder))
            {
                if (!this.CacheManager.IsFTPEmpty(FTPTempFolder))
                {
                    this.CacheManager.FTPClearFolder(FTPTempFolder);
                }
            }
            else
            {
                FTPManager.FtpCreateDirectories(FTPTempFolder);
            }
        }

        /// <summary>
        /// Prepares C:\Images\Temp, where the metadata file and removable-drive copies are staged.
        /// An existing folder is emptied, and a missing one is created. Any exception is logged and
        /// returns false, so callers stop before starting work.
        /// </summary>
        private bool PrepLocalTempImageFolder()
        {
            try
            {
                //Create local temp folder
                if (FileFolderSystemHelper.IsDirectoryExist("C:\\Images\\Temp"))
                {
                    FileFolderSystemHelper.CleanupDirectory("C:\\Images\\Temp");
                }
                else
                {
                    FileFolderSystemHelper.CreateFolderRecursively("C:\\Images\\Temp");
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogException("Unable to create temp image folder C:\\Images\\Temp", ex);
                return false;
            }

        }

        /// <summary>
        /// Polls once a second until the thread ends or the timeout passes. A null thread or one
        /// already finished returns true at once. It returns false once elapsed time exceeds the
        /// timeout, so with 120000 ms it can take about 121 seconds to give up.
        /// </summary>
        public bool WaitForThreadToDie(Thread thread, int timeout)
        {
            int startTicks = Environment.TickCount;

            if (thread != null)
            {
                while (thread.IsAlive)
                {
                    if (Environment.TickCount - startTicks > timeout)
                    {
                        return false;
                    }
                    // Environment.TickCount is a signed int that wraps after about 24.9 days. If
                    // it has wrapped below the start value, the start is reset to 0, so elapsed
                    // time is then counted from the wrap.
                    if (Environment.TickCount < startTicks)
                        startTicks = 0;
                    Thread.Sleep(ImageStoreBackup_ViewModel.ONE_SEC);
                }
            }
            return true;
        }

        /// <summary>
        /// Tells whether the image store folder holds backup content. It is true if any .eif or
        /// .isf file is present, otherwise if any .eaf or .iaf file is, otherwise if MMSTest.xml
        /// exists. A missing folder gives false.
        /// </summary>
        public bool ImagestoreBackupContentExist(string imagestore)
        {
            if (!FTPManager.FtpFileOrFolderExists(imagestore))
            {
                return false;
            }
            else
            {
                int eif = FTPManager.FtpGetNumberOfFilesByExtension(imagestore, ".eif");
                int isf = FTPManager.FtpGetNumberOfFilesByExtension(imagestore, ".isf");

                if (eif + isf != 0)
                    return true;
                else
                {
                    int eaf = FTPManager.FtpGetNumberOfFilesByExtension(imagestore, ".eaf");
                    int iaf = FTPManager.FtpGetNumberOfFilesByExtension(imagestore, ".iaf");

                    if (eaf + iaf != 0)
                        return true;
                    else if (FTPManager.FtpFileOrFolderExists(imagestore + "/MMSTest.xml"))
                        return true;
                    else return false;

                }
            }
        }

        /// <summary>
        /// Deletes the backup file types and MMSTest.xml from the image store folder, and leaves
        /// other files in place. Returns false if the folder is missing or any call throws. Files
        /// deleted before the exception stay deleted.
        /// </summary>
        public bool ClearExistingImagestoreCacheBackup(string imagestorePath)
        {
            if (!FTPManager.FtpFileOrFolderExists(imagestorePath))
            {
                return false;
            }
            else
            {
                try
                {
                    FTPManager.FtpFileInfo[] eifInfo = FTPManager.FtpGetFileInfoByExtension(imagestorePath, ".eif");
                    FTPManager.FtpFileInfo[] isfInfo = FTPManager.FtpGetFileInfoByExtension(imagestorePath, ".isf");
                    FTPManager.FtpFileInfo[] imageInfo = new FTPManager.FtpFileInfo[eifInfo.Length + isfInfo.Length];
                    eifInfo.CopyTo(imageInfo, 0);
                    isfInfo.CopyTo(imageInfo, eifInfo.Length);

                    foreach (FTPManager.FtpFileInfo fileInfo in imageInfo)
                    {
                        FTPManager.FtpDeleteFile(imagestorePath + "/" + fileInfo.Name);
                    }

                    FTPManager.FtpFileInfo[] eafInfo = FTPManager.FtpGetFileInfoByExtension(imagestorePath, ".eaf");
                    FTPManager.FtpFileInfo[] iafInfo = FTPManager.FtpGetFileInfoByExtension(imagestorePath, ".iaf");
                    FTPManager.FtpFileInfo[] audioInfo = new FTPManager.FtpFileInfo[eafInfo.Length + iafInfo.Length];
                    eafInfo.CopyTo(audioInfo, 0);
                    iafInfo.CopyTo(audioInfo, eafInfo.Length);

                    foreach (FTPManager.FtpFileInfo fileInfo in audioInfo)
                    {
                        FTPManager.FtpDeleteFile(imagestorePath + "/" + fileInfo.Name);
                    }

                    // clear stale XML meta data file if present
                    string xmlFile = imagestorePath + "/MMSTest.xml";
                    if (FTPManager.FtpFileOrFolderExists(xmlFile))
                    {
                        FTPManager.FtpDeleteFile(xmlFile);
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Disk version of ImagestoreBackupContentExist. It checks the same file types in the same
        /// order, ending with the metadata file.
        /// </summary>
        public bool DiskBackupContentExist(string diskPath)
        {
            if (!FileFolderSystemHelper.IsDirectoryExist(diskPath))
            {
                return false;
            }
            else
            {
                int eif = FileFolderSystemHelper.GetNumberOfFilesByExtension(diskPath, ".eif");
                int isf = FileFolderSystemHelper.GetNumberOfFilesByExtension(diskPath, ".isf");

                if (eif + isf != 0)
                    return true;
                else
                {
                    int eaf = FileFolderSystemHelper.GetNumberOfFilesByExtension(diskPath, ".eaf");
                    int iaf = FileFolderSystemHelper.GetNumberOfFilesByExtension(diskPath, ".iaf");

                    if (eaf + iaf != 0)
                        return true;
                    else
                    {
                        string metadataFile = Path.Combine(diskPath, "MMSTest.xml");

                        if (File.Exists(metadataFile))
                            return true;
                        else return false;
                    }

                }
            }
        }

        /// <summary>
        /// Disk version of ClearExistingImagestoreCacheBackup. It returns false for a missing
        /// folder or on the first exception, and deletions already made are not undone.
        /// </summary>
        public bool ClearExistingDiskCacheBackup(string diskPath)
        {
            if (!FileFolderSystemHelper.IsDirectoryExist(diskPath))
            {
                return false;
            }
            else
            {
                try
                {
                    string filename = string.Empty;
                    FileInfo[] eifInfo = FileFolderSystemHelper.GetFileInfoByExtension(diskPath, ".eif");
                    FileInfo[] isfInfo = FileFolderSystemHelper.GetFileInfoByExtension(diskPath, ".isf");
                    FileInfo[] imageInfo = new FileInfo[eifInfo.Length + isfInfo.Length];
                    eifInfo.CopyTo(imageInfo, 0);
                    isfInfo.CopyTo(imageInfo, eifInfo.Length);

                    foreach (FileInfo fileInfo in imageInfo)
                    {
                        filename = Path.Combine(diskPath, fileInfo.Name);
                        File.Delete(filename);
                    }

                    FileInfo[] eafInfo = FileFolderSystemHelper.GetFileInfoByExtension(diskPath, ".eaf");
                    FileInfo[] iafInfo = FileFolderSystemHelper.GetFileInfoByExtension(diskPath, ".iaf");
                    FileInfo[] audioInfo = new FileInfo[eafInfo.Length + iafInfo.Length];
                    eafInfo.CopyTo(audioInfo, 0);
                    iafInfo.CopyTo(audioInfo, eafInfo.Length);

                    foreach (FileInfo fileInfo in audioInfo)
                    {
                        filename = Path.Combine(diskPath, fileInfo.Name);
                        File.Delete(filename);
                    }

                    // delete stale XML meta data if it exists
                    string xmlFile = filename = Path.Combine(diskPath, "MMSTest.xml");
                    if (File.Exists(xmlFile))
                    {
                        File.Delete(xmlFile);
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    return false;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts or cancels a manual backup, depending on the state of the originating check box.
        /// Start order: reset the run state, mark backup active, check the temp folder, the path
        /// and a non-empty cache, then send to the image store or the disk route.
        /// </summary>
        public void ExecuteBackupCache(object sender, System.Windows.Input.ExecutedRoutedEventArgs args)
        {
            try
            {
                // The command must come from an MMS_Check_Box. Otherwise the cast gives null, and
                // the exception is caught below, logged and shown.
                var originSource = args.OriginalSource as MMS_Check_Box;
                if (originSource.IsChecked.Value == false)
                {
                    BackupRestoreCanceled = false;
                    ImageRestoreSaveLoadCancelled = false;
                    BackupPath = LocalBackPath;

                    ClearBackUpStatusMsgList();
                    AllJobsIn = false;
                    PendingJobCount = 0;

                    SetBackupFlags();
                    BackupScheduleTriggered = false;

                    if (!PrepLocalTempImageFolder())
                    {
                        //Update BackupStatusBox and display error dialog.
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.Backup_UnableToCreateTempFolder).InnerText);
                        ResetBackupRestoreFlags();
                        return;
                    }

                    if (String.IsNullOrEmpty(BackupPath))
                    {
                        //Update BackupStatusBox and display error dialog.
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoDefinedBackupPath).InnerText);
                        ResetBackupRestoreFlags();
                        return;
                    }

                    if (this.CacheManager.getCacheCount() <= 0)
                    {
                        //Update BackupStatusBox and display error dialog.
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupFailedNoImagesInCache).InnerText);
                        ResetBackupRestoreFlags();
                        return;
                    }

                    // Image store route: the cache is saved straight to BackupPath and the job
                    // callbacks finish the run.
                    if (BackupPath.Contains(ImageStoreIP))
                    {
                        // Image store return value validation
                        if (!ImageStoreBackupValidation(BackupPath))
                        {
                            ResetBackupRestoreFlags();
                            return;
                        }

                        // Proceed to copy cache to Imagestore
                        BackupCacheToImageStore(BackupPath);

                    }
                    else
                    {
                        // Disk type storage backup return value Validation
                        if (!DiskBackupValidation(BackupPath))
                        {
                            ResetBackupRestoreFlags();
                            return;
                        }

                        PrepFTPTempFolder();

                        BackupCacheToImageStore(FTPTempFolder);

                    }

                }
                else
                {
                    BackupCacheCancel();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupCacheFailed).InnerText + ": " + ex.Message);
                ResetBackupRestoreFlags();
            }
        }

        /// <summary>
        /// Only acts during a backup. It sets the cancel flag and switches JobListProcess to
        /// BackupCancel, which makes later calls do nothing. It then stops the cache and FTP
        /// operations and waits on a separate thread, so the UI thread is never blocked for up to
        /// two minutes.
        /// </summary>
        public void BackupCacheCancel()
        {
            try
            {
                if (IsBackuping)
                {
                    MMS_Window_Model.GetInstance().SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.StoppingBackup).InnerText);
                    BackupRestoreCanceled = true;
                    MMS_Window_Model.GetInstance().JobListProcess = E_JobListProcess.BackupCancel;
                    this.CacheManager.CancelSaveAll(BackupPath);
                    FTPManager.StopOperation();

                    // Spawn a thread to cleanup menu
                    Thread cancelThread = new Thread(() =>
                    {
                        // The two waits run one after another. If the first times out, the second
                        // thread is not waited on, and the error path resets the flags at once.
                        if (!WaitForThreadToDie(BackupCacheToImageStoreThread, MAX_CANCEL_TIMEOUT))
                        {
                            LogManager.LogError("ImageStore_Backup::BackupCacheCancel(): Timed out waiting for BackupCacheToImageStoreThread to stop running.");
                            ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupIssueCancelling).InnerText);
                            ResetBackupRestoreFlags();
                        }
                        else if (!WaitForThreadToDie(MoveImageFromISFTPtoDiskThread, MAX_CANCEL_TIMEOUT))
                        {
                            LogManager.LogError("ImageStore_Backup::BackupCacheCancel(): Timed out waiting for MoveImageFromISFTPtoDiskThread to stop running.");
                            ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupIssueCancelling).InnerText);
                            ResetBackupRestoreFlags();
                        }
                        else
                        {
                            // Shows the cancelled message and resets the flags only after both
                            // worker threads have finished. This keeps a new run from starting
                            // while an old thread is still running.
                            AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.BackupCacheWasCancelled).InnerText);
                            ResetBackupRestoreFlags();
                        }
                    });
                    cancelThread.Start();

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                ResetBackupRestoreFlags();
            }
        }

        /// <summary>
        /// Entry point used when the device reports that ReStore save is on. It only arms the run
        /// state when a save is not already active, so repeated reports do not restart counters.
        /// </summary>
        public void ExecuteImageReStoreSave()
        {
            if (!IsImageReStoreSaving)
            {
                ImageRestoreSaveLoadCancelled = false;
                BackupRestoreCanceled = false;

                AllJobsIn = false;
                PendingJobCount = 0;
                SetImageReStoreSaveFlags();

            }
        }

        /// <summary>
        /// Checkbox handler for ReStore save. After the user confirms and the cache is not empty,
        /// it asks the device to start the save. The local flags are set later, when the device
        /// parameter change reaches UpdateAutoReStoreSave.
        /// </summary>
        public void ExecuteImageReStoreSave(object sender, System.Windows.Input.ExecutedRoutedEventArgs args)
        {
            var originSource = args.OriginalSource as MMS_Check_Box;
            if (originSource.IsChecked.Value == false)
            {
                if (PromptUserToDeleteNonEmptyReStoreSaveLocationMsg() == true)
                {
                    if (this.CacheManager.getCacheCount() <= 0)
                    {
                        //Update BackupStatusBox and display error dialog.
                        ShowErrorMsg(Properties.Resources.IMAGE_RESTORE_SAVE_ABORTED);
                        ResetBackupRestoreFlags();
                        return;
                    }

                    Commons.SendPID(E_PID.ImageStoreAutoReStoreSave, UCPPConstants.DEFAULT_DID, E_Cpl2SetType.Status, true);

                    ClearBackUpStatusMsgList();
                }
                else
                {
                    AddBackUpStatusMsgList(Properties.Resources.IMAGE_RESTORE_SAVE_CANCELLED);
                    ResetBackupRestoreFlags();
                }
            }
            else
            {
                ImageReStoreSaveCancel();
            }
            return;
        }

        /// <summary>
        /// Entry point used when the device reports ReStore load on. Unlike the save version, it
        /// re-arms the state every time it is called.
        /// </summary>
        public void ExecuteImageReStoreLoad()
        {
            ImageRestoreSaveLoadCancelled = false;
            BackupRestoreCanceled = false;
            AllJobsIn = false;
            PendingJobCount = 0;
            SetImageReStoreLoadFlags();
        }


        /// <summary>
        /// Checkbox handler for ReStore load. It prompts only if the cache already holds images,
        /// then checks that the suite's DEFAULT/ReStore folder has .eif or .isf files before asking
        /// the device to start the load.
        /// </summary>
        public void ExecuteImageReStoreLoad(object sender, System.Windows.Input.ExecutedRoutedEventArgs args)
        {
            var originSource = args.OriginalSource as MMS_Check_Box;
            if (originSource.IsChecked.Value == false)
            {
                if (this.CacheManager.getCacheCount() > 0)
                {
                    if (!PromptUserToDeleteNonEmptyReStoreLoadLocationMsg())
                    {
                        AddBackUpStatusMsgList(Properties.Resources.IMAGE_RESTORE_LOAD_CANCELLED);
                        ResetBackupRestoreFlags();
                        return;
                    }
                }
                   
                // Uses this class's own FTP root, built from the suite ID, rather than
                // FTPManager's root that FTPTempFolder uses.
                string isftp = ImageStoreFTPRootPath + "/DEFAULT/ReStore";
                int eif = FTPManager.FtpGetNumberOfFilesByExtension(isftp, ".eif");
                int isf = FTPManager.FtpGetNumberOfFilesByExtension(isftp, ".isf");
                if (eif + isf == 0)
                {
                    AddBackUpStatusMsgList(Properties.Resources.IMAGE_RESTORE_SAVE_CANCELLED);
                    AddBackUpStatusMsgList("No Images in ReStore Directory");
                }
                else
                {
                    Commons.SendPID(E_PID.ImageStoreAutoReStoreLoad, UCPPConstants.DEFAULT_DID, E_Cpl2SetType.Status, true);
                    ClearBackUpStatusMsgList();
                }
            }
            else
            {
                ImageReStoreLoadCancel();
            }
            return;
        }

        private string ImageStoreFTPRootPath
        {
            get
            {
                StringBuilder ftpAddress = new StringBuilder();
                string ftpRoot = string.Empty;
                string imageStoreRoot = Devices.Frame.Instance.ResourceModel.ImageStoreRootPath;  
                SharedEnums.SuiteIDType suiteEnum = SuiteIDType.Suite1;
                string suiteName = "suite1";
                // Falls back to suite1 when the suite property is null or holds an unknown value.
                // It only logs, and the path is still built.
                if (SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property != null)
                {
                    suiteEnum = (SuiteIDType)Enum.ToObject(typeof(SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property);
                    switch (suiteEnum)
                    {
                        case SuiteIDType.Suite1:
                            suiteName = "suite1";
                            break;
                        case SuiteIDType.Suite2:
                            suiteName = "suite2";
                            break;
                        case SuiteIDType.Suite3:
                            suiteName = "suite3";
                            break;
                        case SuiteIDType.Suite4:
                            suiteName = "suite4";
                            break;
                        default:
                            LogManager.LogDebug("ImageStoreFTPRootPath invalid current suite ID. Continuing...");
                            break;
                    }
                }
                else
                {
                    LogManager.LogDebug("ImageStoreFTPRootPath null WhatSuiteAmI property. Continuing...");
                }

                var panelConnections = SystemResources.Frame.ListCollection.PanelConnections as ListPanelConnections;
                if (panelConnections != null)
                {
                    // Linux image stores use upper-case suite folders. For example, suite 2
                    // becomes SUITE2.
                    if (MMS_Window_Model.GetInstance().IsLinux)
                        suiteName = suiteName.ToUpper();
                    ftpAddress.Append("ftp://");
                    ftpAddress.Append(panelConnections.SystemConfig.ImageStoreIP);
                    ftpAddress.Append("/%2F");
                    ftpAddress.Append(imageStoreRoot);
                    ftpAddress.Append(suiteName);
                    
                    ftpRoot = ftpAddress.ToString();
                }

                return ftpRoot;
            }
        }

        /// <summary>
        /// Maps a suite ID to its lower-case folder name. Any value outside Suite1 to Suite4 maps
        /// to suite1.
        /// </summary>
        private string getSuiteNameFromEnum(SharedEnums.SuiteIDType suite)
        {
            switch (suite)
            {
                case SuiteIDType.Suite1:
                    return "suite1";
                case SuiteIDType.Suite2:
                    return "suite2";
                case SuiteIDType.Suite3:
                    return "suite3";
                case SuiteIDType.Suite4:
                    return "suite4";
                default:
                    return "suite1";
            }
        }

        /// <summary>
        /// Starts or cancels a manual restore. Start order: reset run state, mark restore active,
        /// prepare the temp folder, check the path, confirm clearing a non-empty cache, validate
        /// the source, then start the image store or disk restore thread.
        /// </summary>
        public void ExecuteRestoreCache(object sender, System.Windows.Input.ExecutedRoutedEventArgs args)
        {
            bool isMocha = Devices.Frame.Instance.IsMocha;

            try
            {
                var originSource = args.OriginalSource as MMS_Check_Box;
                if (originSource.IsChecked.Value == false)
                {
                    BackupRestoreCanceled = false;
                    ImageRestoreSaveLoadCancelled = false;
                    BackupPath = LocalBackPath;

                    ClearBackUpStatusMsgList();
                    AllJobsIn = false;

                    SetRestoreFlags();

                    // Create Local Temp Folder-C:\\Images\\Temp
                    if (!PrepLocalTempImageFolder())
                    {
                        //Update BackupStatusBox and display error dialog.
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.Restore_UnableToCreateTempFolder).InnerText);
                        ResetBackupRestoreFlags();
                        return;
                    }

                    if (String.IsNullOrEmpty(BackupPath))
                    {
                        //Update BackupStatusBox and display error dialog.
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoDefinedRestorePath).InnerText);
                        ResetBackupRestoreFlags();
                        return;
                    }

                    // A restore replaces the cache, so the user must agree before existing images
                    // are cleared. Declining ends the run with an aborted message.
                    if (this.CacheManager.getCacheCount() > 0)
                    {
                        if (PromptUserToClearCache() == false)
                        {
                            AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestoreCacheAborted).InnerText);
                            ResetBackupRestoreFlags();
                            return;
                        }
                    }
                    if (BackupPath.Contains(ImageStoreIP))
                    {

                        if (!ImageStoreRestoreValidation(BackupPath))
                        {//Image store return value validation
                            ResetBackupRestoreFlags();
                            return;
                        }

                        RestoreCacheFromImageStore(BackupPath);

                    }
                    else
                    {
                        if (!DiskRestoreValidation(BackupPath))
                        {// Disk type storage return value validation
                            ResetBackupRestoreFlags();
                            return;
                        }

                        RestoreCacheFromDisk(BackupPath);
                    }
                }
                // Cancel Restore
                else
                {
                    RestoreCacheCancel();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestoreCacheFailed).InnerText + ": " + ex.Message);
                ResetBackupRestoreFlags();
            }
        }

        /// <summary>
        /// Tells the device to stop the load and resets the local state. The cancelled flag is set
        /// last, so the following off report in UpdateAutoReStoreLoad shows the cancelled message
        /// once.
        /// </summary>
        public void ImageReStoreLoadCancel()
        {
            if (IsImageReStoreLoading)
            {
                Commons.SendPID(E_PID.ImageStoreAutoReStoreLoad, UCPPConstants.DEFAULT_DID, E_Cpl2SetType.Status, false);
                ResetBackupRestoreFlags();
                ImageRestoreSaveLoadCancelled = true;
            }
        }

        /// <summary>
        /// Save counterpart of ImageReStoreLoadCancel. It sends the stop request, resets the state
        /// and then marks the cancellation.
        /// </summary>
        public void ImageReStoreSaveCancel()
        {
            if (IsImageReStoreSaving)
            {
                Commons.SendPID(E_PID.ImageStoreAutoReStoreSave, UCPPConstants.DEFAULT_DID, E_Cpl2SetType.Status, false);
                ResetBackupRestoreFlags();
                ImageRestoreSaveLoadCancelled = true;
            }
        }

        /// <summary>
        /// Used when the image store or frame connection drops during a ReStore save. No stop
        /// request is sent to the device. It sets the flags, resets at once and adds a status line.
        /// </summary>
        public void ISRestoreSaveCancel()
        {
            try
            {
                if (IsImageReStoreSaving)
                {
                    MMS_Window_Model.GetInstance().SetStaticMessage(Properties.Resources.IS_AUTO_RESTORE_STOP_SAVE);

                    ImageRestoreSaveLoadCancelled = true;
                    MMS_Window_Model.GetInstance().JobListProcess = E_JobListProcess.BackupCancel;
                    ResetBackupRestoreFlags();
                    AddBackUpStatusMsgList("ReStore Save was Cancelled.");

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                ResetBackupRestoreFlags();
            }
        }


        /// <summary>
        /// Load counterpart of ISRestoreSaveCancel. It also sends no stop request to the device.
        /// </summary>
        public void ISRestoreLoadCancel()
        {
            try
            {
                if (IsImageReStoreLoading)
                {
                    MMS_Window_Model.GetInstance().SetStaticMessage(Properties.Resources.IS_AUTO_RESTORE_STOP_LOAD);

                    ImageRestoreSaveLoadCancelled = true;
                    MMS_Window_Model.GetInstance().JobListProcess = E_JobListProcess.BackupCancel;
                    ResetBackupRestoreFlags();
                    AddBackUpStatusMsgList("ReStore Load was Cancelled.");

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                ResetBackupRestoreFlags();
            }
        }

        /// <summary>
        /// Restore counterpart of BackupCacheCancel. It sets the cancel flags, stops cache and FTP
        /// work, and waits for the image store thread, then the disk thread, on a separate thread.
        /// </summary>
        public void RestoreCacheCancel()
        {
            try
            {
                if (IsRestoring)
                {
                    MMS_Window_Model.GetInstance().SetStaticMessage(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.StoppingRestore).InnerText);

                    BackupRestoreCanceled = true;
                    MMS_Window_Model.GetInstance().JobListProcess = E_JobListProcess.BackupCancel;
                    this.CacheManager.CancelSaveAll(BackupPath);
                    FTPManager.StopOperation();

                    // Spawn a thread to cleanup menu
                    Thread cancelThread = new Thread(() =>
                    {
                        if (!WaitForThreadToDie(RestoreCacheFromImageStoreThread, MAX_CANCEL_TIMEOUT))
                        {
                            LogManager.LogError("ImageStore_Backup::ExecuteRestoreCache(): Timed out waiting for RestoreCacheFromImageStoreThread to stop running.");
                            ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestoreIssueCancelling).InnerText);
                            ResetBackupRestoreFlags();
                        }
                        else if (!WaitForThreadToDie(RestoreCacheFromDiskThread, MAX_CANCEL_TIMEOUT))
                        {
                            LogManager.LogError("ImageStore_Backup::ExecuteRestoreCache(): Timed out waiting for RestoreCacheFromDiskThread to stop running.");
                            ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestoreIssueCancelling).InnerText);
                            ResetBackupRestoreFlags();
                        }
                        else
                        {
                            AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.RestoreCacheWasCancelled).InnerText);
                            ResetBackupRestoreFlags();
                        }
                    });
                    cancelThread.Start();

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                ResetBackupRestoreFlags();
            }
        }

        /// <summary>
        /// Toggles the schedule and saves the new state to the registry. Turning it on requires a
        /// path and at least one day, otherwise an information dialog appears and nothing changes.
        /// Turning it off cancels a running backup only if the timer started it.
        /// </summary>
        public void ExecuteEnableSchedule(object sender, System.Windows.Input.ExecutedRoutedEventArgs args)
        {
            try
            {
                bool curScheduleState = ScheduleIsEnabled;

                if (curScheduleState)
                {
                    // if Stop Backup button pressed and scheduled backup is triggered, cancel the backup else..
                    if (IsBackuping)
                    {
                        if (BackupScheduleTriggered)
                            BackupCacheCancel();
                    }
                }
                else
                {
                    // if scheduled backup is enabled and the schedule related values are not set, show error and dismiss the cancellation
                    if (!CheckScheduledSettings())
                    {
                        string title = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.Information).InnerText;
                        string message = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.EnterScheduledBackupSettings).InnerText;

                        _confirmationDialogBox = new Dialog_Box(title, message, MessageBoxButton.OK);
                        _confirmationDialogBox.DialogBoxClicked += ErrorMessage_Dialog;
                        _confirmationDialogBox.Owner = Application.Current.MainWindow;
                        _confirmationDialogBox.Topmost = true;
                        _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
                        _confirmationDialogBox.ShowDialog();

                        return;
                    }

                }

                // finally, Toggle the state of the schedule and save it in registry as enabled/disabled setting
                ScheduleIsEnabled = !curScheduleState;
                CsLib.GvRegistry.EnableSchedule = ScheduleIsEnabled;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Timer-driven backup. It follows the manual flow, but an empty cache only adds a status
        /// line and validation deletes old backup content without asking.
        /// </summary>
        public void ExecuteScheduleBackup()
        {
            try
            {
                // update backuppath with the most up to date version based on IP address changes
                ValidateScheduledBackPath();
                BackupPath = this.ScheduledBackPath;

                ClearBackUpStatusMsgList();
                BackupRestoreCanceled = false;
                AllJobsIn = false;
                PendingJobCount = 0;

                SetBackupFlags();
                BackupScheduleTriggered = true;

                if (!PrepLocalTempImageFolder())
                {
                    //Update BackupStatusBox and display error dialog.
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.Backup_UnableToCreateTempFolder).InnerText);
                    ResetBackupRestoreFlags();
                    return;
                }

                if (this.CacheManager.getCacheCount() <= 0)
                {
                    AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ScheduleBackupCancelled_NoImagesInCache).InnerText);
                    ResetBackupRestoreFlags();
                    return;
                }
                if (String.IsNullOrEmpty(BackupPath))
                {
                    string msg = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoDefinedBackupPath).InnerText;
                    ShowErrorMsg(msg);
                    AddBackUpStatusMsgList(msg);
                    ResetBackupRestoreFlags();
                    return;
                }

                if (BackupPath.Contains(ImageStoreIP))
                {
                    // Image store return value validation
                    if (!ImageStoreScheduleBackupValidation(BackupPath))
                    {
                        ResetBackupRestoreFlags();
                        return;
                    }

                    // Proceed to copy cache to Imagestore
                    BackupCacheToImageStore(BackupPath);

                }
                else
                {
                    // Disk type storage backup return value Validation
                    if (!DiskScheduleBackupValidation(BackupPath))
                    {
                        ResetBackupRestoreFlags();
                        return;
                    }

                    PrepFTPTempFolder();

                    BackupCacheToImageStore(FTPTempFolder);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ScheduleBackupCacheFailed).InnerText + ": " + ex.Message);
                ResetBackupRestoreFlags();
            }
        }

        /// <summary>
        /// A schedule needs a non-empty path and at least one of the seven days. Both checks must
        /// pass for true.
        /// </summary>
        public bool CheckScheduledSettings()
        {
            // return false when at least one of the settings is not set
            if ((ScheduledBackPath == string.Empty) || (!scheduledDaysOfWeek[0] && !scheduledDaysOfWeek[1] && !scheduledDaysOfWeek[2] && !scheduledDaysOfWeek[3] && !scheduledDaysOfWeek[4] && !scheduledDaysOfWeek[5] && !scheduledDaysOfWeek[6]))
            {
                return false;
            }
            else
                return true;
        }

        #endregion

        /// <summary>
        /// Decides whether an image store restore may go ahead. The folder must exist and hold .eif
        /// or .isf files. A missing or mismatched MMSTest.xml is accepted only if the user chooses
        /// to continue, and then UpdateXMLMetadataFile asks for a rebuilt file when the run ends.
        /// </summary>
        private bool ImageStoreRestoreValidation(string imagestoreSource)
        {
            UpdateXMLMetadataFile = false;
            // Validate Source:
            if (!FTPManager.FtpFileOrFolderExists(imagestoreSource))
            {
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestorePathIsNotFound).InnerText);
                return false;
            }
            else
            {
                int eif = FTPManager.FtpGetNumberOfFilesByExtension(imagestoreSource, ".eif");
                int isf = FTPManager.FtpGetNumberOfFilesByExtension(imagestoreSource, ".isf");

                if (eif + isf == 0)
                {
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoAvailableImagesFound).InnerText);
                    return false;
                }
                else
                {
                    // Validate that XML exist
                    string xmlFile = imagestoreSource + "/MMSTest.xml";

                    if (!FTPManager.FtpFileOrFolderExists(xmlFile))
                    {
                        //Prompt to continue
                        if (ShowRestoreMishapMsgAndPromptForContinuation() == true)
                        {
                            UpdateXMLMetadataFile = true;
                            return true;
                        }

                        AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestoreCacheAborted).InnerText);
                        return false;
                    }
                    else
                    {
                        //Verify XML file for imported images are present. Otherwise Prompt to continue or not
                        bool imagesExists = false;
                        bool xmlValidated = ImageStoreXMLValid(imagestoreSource, out imagesExists);
                        if (xmlValidated)
                        {
                            return true;
                        }
                        else if (!xmlValidated && imagesExists)
                        {
                            if (ShowRestoreMishapMsgAndPromptForContinuation() == true)
                            {
                                UpdateXMLMetadataFile = true;
                                return true;
                            }

                            AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestoreCacheAborted).InnerText);
                            return false;
                        }
                        // Reached when no image ID was in range. ImageStoreXMLValid has already
                        // shown the error, so this returns false without another prompt.
                        return false;


                    }
                }
            }
        }

        /// <summary>
        /// Copies MMSTest.xml to C:\Images\Temp and reads its entries. It then walks the .eif files
        /// and then the .isf files, in listing order. Each file whose ID is in range must match the
        /// next metadata entry in order. imagesExists reports whether any in-range file was seen.
        /// </summary>
        private bool ImageStoreXMLValid(string imagestoreSource, out bool imagesExists)
        {
            int index = 0;
            uint imageID;
            bool xmlValidated = false;
            imagesExists = false;

            string imagestoreXMLFile = imagestoreSource + "/MMSTest.xml";

            if (this.CacheManager.FTPToHDCopyFile(imagestoreXMLFile, "C:\\Images\\Temp") != FileOpError.Success)
            {
                LogManager.LogError("ImageStore_Backup::ImageStoreXMLValid(): Issue copying metadata file from FTP location to local disk");
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.UnableToGetMetadataFile).InnerText);
                return false;

            }

            ImageListItem[] imageInfo = this.CacheManager.GetImageMetaDataFromXML("C:\\Images\\Temp\\MMSTest.xml");
            if (imageInfo == null || imageInfo.Length == 0)
            {
                LogManager.LogError("ImageStore_Backup::ImageStoreXMLValid(): Metadata file read is invalid");
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestoreCacheFailed).InnerText + ": " + LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.InvalidMetadataFile).InnerText);
                return false;
            }
            FTPManager.FtpFileInfo[] eifInfo = FTPManager.FtpGetFileInfoByExtension(imagestoreSource, ".eif");
            FTPManager.FtpFileInfo[] isfInfo = FTPManager.FtpGetFileInfoByExtension(imagestoreSource, ".isf");
            FTPManager.FtpFileInfo[] imageInfoArray = new FTPManager.FtpFileInfo[eifInfo.Length + isfInfo.Length];
            eifInfo.CopyTo(imageInfoArray, 0);
            isfInfo.CopyTo(imageInfoArray, eifInfo.Length);

            if (imageInfoArray == null || imageInfoArray.Length == 0)
            {
                LogManager.LogError("ImageStore_Backup::ImageStoreXMLValid(): Imagestore returned a null or 0 image listing.");
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoAvailableImagesFound).InnerText);
                return false;
            }

            foreach (FTPManager.FtpFileInfo info in imageInfoArray)
            {
                // The ID is the file name with its extension removed. For example, 0012.eif parses
                // to 12. A name that does not parse leaves imageID as 0.
                if (info.Name.Contains(".eif"))
                    UInt32.TryParse(info.Name.Replace(".eif", ""), out imageID);
                else if (info.Name.Contains(".isf"))
                    UInt32.TryParse(info.Name.Replace(".isf", ""), out imageID);
                else
                    imageID = 0;

                if (this.CacheManager.isWithinMaxRange(imageID))
                {
                    imagesExists = true;

                    // More in-range files than metadata entries fails the check. For example,
                    // files 1, 2 and 3 against entries [1, 2] fail on the third file.
                    if (index >= imageInfo.Length)
                    {
                        xmlValidated = false;
                        break;
                    }

                    // Matching is by position, not by lookup. Files 1 then 2 against entries [1,
                    // 2] pass, but against [2, 1] they fail on the first file. Extra entries
                    // beyond the last file are not checked.
                    if (imageInfo[index++].ImageID == imageID)
                    {
                        xmlValidated = true;
                    }
                    else
                    {
                        xmlValidated = false;
                        break;
                    }
                }
            }

            // so that ImageStoreRestoreValidation can be used to see if user wants to continue or not
            if (!xmlValidated && !imagesExists)
            {
                LogManager.LogError("ImageStore_Backup::ImageStoreXMLValid(): No valid image found from path.");
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoValidImageFound).InnerText);
            }

            return xmlValidated;
        }

        /// <summary>
        /// Disk version of ImageStoreRestoreValidation. When IsMocha is set, any file in the folder
        /// counts and the metadata check is skipped.
        /// </summary>
        private bool DiskRestoreValidation(string diskSource)
        {
            UpdateXMLMetadataFile = false;

            // Validate Source:
            if (!FileFolderSystemHelper.IsDirectoryExist(diskSource))
            {
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestorePathIsNotFound).InnerText);
                return false;
            }
            else
            {
                bool isMocha = Devices.Frame.Instance.IsMocha;
                FileInfo[] imageInfo;

                // Verify directory contains valid images (eif or isf file)
                if (isMocha)
                {
                    DirectoryInfo imagestoreDirectory = new DirectoryInfo(diskSource);
                    imageInfo = imagestoreDirectory.GetFiles("*.*");
                }
                else 
                {
                    FileInfo[] eifInfo = FileFolderSystemHelper.GetFileInfoByExtension(diskSource, ".eif");
                    FileInfo[] isfInfo = FileFolderSystemHelper.GetFileInfoByExtension(diskSource, ".isf");
                    imageInfo = new FileInfo[eifInfo.Length + isfInfo.Length];
                    eifInfo.CopyTo(imageInfo, 0);
                    isfInfo.CopyTo(imageInfo, eifInfo.Length);
                }

                if (imageInfo == null || imageInfo.Length == 0)
                {
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoAvailableImagesFound).InnerText);
                    return false;
                }
                else if (isMocha)
                {
                    return true;
                }
                else
                {
                    // Validate that XML exist
                    string xmlFile = diskSource + "\\MMSTest.xml";

                    // Collapses a doubled backslash. A source ending in a separator, such as D:\,
                    // would otherwise give D:\\MMSTest.xml.
                    xmlFile = xmlFile.Replace("\\\\", "\\");

                    if (!File.Exists(xmlFile))
                    {
                        //Prompt to continue
                        if (ShowRestoreMishapMsgAndPromptForContinuation() == true)
                        {
                            UpdateXMLMetadataFile = true;
                            return true;
                        }

                        AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestoreCacheAborted).InnerText);
                        return false;
                    }
                    else
                    {
                        //Verify XML file for imported images are present. Otherwise Prompt to continue or not

                        bool imagesExists = false;
                        bool xmlValidated = DiskXMLValid(diskSource, out imagesExists);
                        if (xmlValidated)
                        {
                            return true;
                        }
                        else if (!xmlValidated && imagesExists)
                        {
                            if (ShowRestoreMishapMsgAndPromptForContinuation() == true)
                            {
                                UpdateXMLMetadataFile = true;
                                return true;
                            }

                            AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestoreCacheAborted).InnerText);
                            return false;
                        }
                        return false;


                    }

                }
            }

        }

        /// <summary>
        /// Disk version of ImageStoreXMLValid. It reads the XML in place and starts from valid. It
        /// also requires the number of image files to equal the number of entries. For example,
        /// three files against two matching entries fail even though the first two line up.
        /// </summary>
        private bool DiskXMLValid(string diskSource, out bool imagesExists)
        {
            int index = 0;
            uint imageID;
            bool xmlValidated = true;
            imagesExists = false;

            string diskXMLFile = diskSource + "\\MMSTest.xml";
            diskXMLFile = diskXMLFile.Replace("\\\\", "\\");

            ImageListItem[] imageInfo = this.CacheManager.GetImageMetaDataFromXML(diskXMLFile);
            if (imageInfo == null || imageInfo.Length == 0)
            {
                LogManager.LogError("ImageStore_Backup::DiskXMLValid(): Metadata file read is invalid");
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestoreCacheFailed).InnerText + ": " + LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.InvalidMetadataFile).InnerText);
                return false;
            }

            FileInfo[] eifInfo = FileFolderSystemHelper.GetFileInfoByExtension(diskSource, ".eif");
            FileInfo[] isfInfo = FileFolderSystemHelper.GetFileInfoByExtension(diskSource, ".isf");
            FileInfo[] imageInfoArray = new FileInfo[eifInfo.Length + isfInfo.Length];
            eifInfo.CopyTo(imageInfoArray, 0);
            isfInfo.CopyTo(imageInfoArray, eifInfo.Length);

            if (imageInfoArray == null || imageInfoArray.Length == 0)
            {
                LogManager.LogError("ImageStore_Backup::ImageStoreXMLValid(): Imagestore returned a null or 0 image listing.");
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoAvailableImagesFound).InnerText);
                return false;
            }

            foreach (FileInfo info in imageInfoArray)
            {
                if (imageInfoArray.Length != imageInfo.Length)
                {
                    xmlValidated = false;
                }

                if (info.Name.Contains(".eif"))
                    UInt32.TryParse(info.Name.Replace(".eif", ""), out imageID);
                else if (info.Name.Contains(".isf"))
                    UInt32.TryParse(info.Name.Replace(".isf", ""), out imageID);
                else
                    imageID = 0;

                if (this.CacheManager.isWithinMaxRange(imageID))
                {
                    imagesExists = true;
                    if (index >= imageInfo.Length)
                    {
                        xmlValidated = false;
                        break;
                    }

                    if (imageInfo[index++].ImageID != imageID)
                    {
                        xmlValidated = false;
                        break;
                    }
                }
            }

            if (!xmlValidated && !imagesExists)
            {
                LogManager.LogError("ImageStore_Backup::DiskXMLValid(): No valid image found from path.");
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoValidImageFound).InnerText);
            }

            return xmlValidated;
        }

        /// <summary>
        /// Result is the user's answer to the ReStore save confirmation. Only an explicit No gives
        /// false.
        /// </summary>
        private bool ImageStoreReStoreSaveValidation(string ImageStoreDestination)
        {
            if (PromptUserToDeleteNonEmptyReStoreSaveLocationMsg())
            {
                return true;
            }
              
            return false;

        }

        /// <summary>
        /// Result is the user's answer to the ReStore load confirmation, in the same way as the
        /// save version.
        /// </summary>
        private bool ImageStoreReStoreLoadValidation(string ImageStoreDestination)
        {
            if (PromptUserToDeleteNonEmptyReStoreLoadLocationMsg())
            {
                return true;
            }

            return false;
            
        }


        /// <summary>
        /// Prepares an image store backup target. A missing folder is created. An existing folder
        /// with backup content is cleared only after the user agrees, and declining aborts. An
        /// empty existing folder passes unchanged.
        /// </summary>
        private bool ImageStoreBackupValidation(string ImageStoreDestination)
        {
            if (!FTPManager.FtpFileOrFolderExists(ImageStoreDestination))
            {
                if (!this.CacheManager.FTPCreateFolderRecursively(ImageStoreDestination))
                {
                    LogManager.LogError("ImageStore_Backup::ImageStoreBackupValidation(): Backup path does not exist and unable to create folder to location.");
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathCreationFailure).InnerText);
                    return false;
                }
            }
            else if (ImagestoreBackupContentExist(ImageStoreDestination))
            {
                if (PromptUserToDeleteNonEmptyBackupLocationMsg())
                {
                    if (!ClearExistingImagestoreCacheBackup(ImageStoreDestination))
                    {
                        LogManager.LogError("ImageStore_Backup::DiskBackupValidation(): One or more files were not able to be deleted from backup destination.");
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathDeletionFailure).InnerText);
                        return false;
                    }
                }
                else
                {
                    AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupCacheAborted).InnerText);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Prepares a disk backup target. The root from GetRootName must exist, so an unplugged
        /// drive fails first. A missing folder is then created, and existing backup content is
        /// cleared only after the user agrees.
        /// </summary>
        private bool DiskBackupValidation(string backupPath)
        {
            if (!FileFolderSystemHelper.IsDirectoryExist(FileFolderSystemHelper.GetRootName(backupPath)))
            {
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.Backup_ExternalDeviceMissing).InnerText + ": " + FileFolderSystemHelper.GetRootName(backupPath));
                return false;
            }

            if (!FileFolderSystemHelper.IsDirectoryExist(backupPath))
            {
                // Success is confirmed by checking that the folder now exists, not by a return
                // value.
                FileFolderSystemHelper.CreateFolderRecursively(backupPath);
                if (!FileFolderSystemHelper.IsDirectoryExist(backupPath))
                {
                    LogManager.LogError("ImageStore_Backup::DiskBackupValidation(): Backup path does not exist and unable to create folder to location.");
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathCreationFailure).InnerText);
                    return false;
                }
            }
            else if (DiskBackupContentExist(backupPath))
            {
                if (PromptUserToDeleteNonEmptyBackupLocationMsg())
                {
                    if (!ClearExistingDiskCacheBackup(backupPath))
                    {
                        LogManager.LogError("ImageStore_Backup::DiskBackupValidation(): One or more files were not able to be deleted from backup destination.");
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathDeletionFailure).InnerText);
                        return false;
                    }
                }
                else
                {
                    AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupCacheAborted).InnerText);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Same as ImageStoreBackupValidation but without asking. Existing backup files are deleted
        /// so a timer-driven run never waits on a dialog.
        /// </summary>
        private bool ImageStoreScheduleBackupValidation(string ImageStoreDestination)
        {
            // Schedule backup is silent. container folder creation and content deletion if any.

            if (!FTPManager.FtpFileOrFolderExists(ImageStoreDestination))
            {
                if (!this.CacheManager.FTPCreateFolderRecursively(ImageStoreDestination))
                {
                    LogManager.LogError("ImageStore_Backup::ImageStoreScheduleBackupValidation(): Backup path does not exist and unable to create folder to location.");
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathCreationFailure).InnerText);
                    return false;
                }
            }
            else if (ImagestoreBackupContentExist(ImageStoreDestination))
            {
                if (!ClearExistingImagestoreCacheBackup(ImageStoreDestination))
                {
                    LogManager.LogError("ImageStore_Backup::DiskBackupValidation(): One or more files were not able to be deleted from backup destination.");
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathDeletionFailure).InnerText);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same create-or-clear steps as the scheduled image store check, also without a prompt.
        /// </summary>
        private bool ImageStoreReStoreValidation(string ImageStoreDestination)
        {
            if (!FTPManager.FtpFileOrFolderExists(ImageStoreDestination))
            {
                if (!this.CacheManager.FTPCreateFolderRecursively(ImageStoreDestination))
                {
                    LogManager.LogError("ImageStore_Backup::ImageStoreScheduleBackupValidation(): Backup path does not exist and unable to create folder to location.");
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathCreationFailure).InnerText);
                    return false;
                }
            }
            else if (ImagestoreBackupContentExist(ImageStoreDestination))
            {
                if (!ClearExistingImagestoreCacheBackup(ImageStoreDestination))
                {
                    LogManager.LogError("ImageStore_Backup::DiskBackupValidation(): One or more files were not able to be deleted from backup destination.");
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathDeletionFailure).InnerText);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Silent disk check for scheduled backups. It also rejects an empty path, then checks the
        /// drive root, creates the folder or deletes old content without asking.
        /// </summary>
        private bool DiskScheduleBackupValidation(string backupPath)
        {
            if (String.IsNullOrEmpty(backupPath))
            {
                string msg = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoDefinedBackupPath).InnerText;
                ShowErrorMsg(msg);
                AddBackUpStatusMsgList(msg);
                return false;

                
            }
            if (!FileFolderSystemHelper.IsDirectoryExist(FileFolderSystemHelper.GetRootName(backupPath)))
            {
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.Backup_ExternalDeviceMissing).InnerText + ": " + FileFolderSystemHelper.GetRootName(backupPath));
                return false;
            }

            if (!FileFolderSystemHelper.IsDirectoryExist(backupPath))
            {
                FileFolderSystemHelper.CreateFolderRecursively(backupPath);
                if (!FileFolderSystemHelper.IsDirectoryExist(backupPath))
                {
                    LogManager.LogError("ImageStore_Backup::DiskScheduleBackupValidation(): Backup path does not exist and unable to create folder to location.");
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathCreationFailure).InnerText);
                    return false;
                }
            }
            else if (DiskBackupContentExist(backupPath))
            {
                if (!ClearExistingDiskCacheBackup(backupPath))
                {
                    LogManager.LogError("ImageStore_Backup::DiskScheduleBackupValidation(): One or more files were not able to be deleted from backup destination.");
                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathDeletionFailure).InnerText);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the main window's static message after the given number of seconds. Calling it
        /// again before then restarts the countdown with the new interval.
        /// </summary>
        private void StartTimerToEraseMessageBoxString(int seconds)
        {
            _eraseMsgTimer.Interval = TimeSpan.FromSeconds(seconds);
            _eraseMsgTimer.Start();
        }

        /// <summary>
        /// True when the displayed job list is empty. Completion checks require this as well as
        /// AllJobsProcessed, so both the display and the job count must reach zero.
        /// </summary>
        private bool AllJobsCompleted()
        {
            ObservableCollection<ListJob.JobDispItem> jobInstanceList = SystemResources.Frame.ListCollection.JobList.ItemList as ObservableCollection<ListJob.JobDispItem>;
            if (jobInstanceList.Count == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when ListJob reports no jobs left.
        /// </summary>
        private bool AllJobsProcessed()
        {
            ListJob theJobList = SystemResources.Frame.ListCollection.JobList as ListJob;
            if (theJobList.GetJobCount() == 0)
                return true;
            else
                return false;
        }

        private void UpdateDateTime()
        {
            DateTime = System.DateTime.Now;
        }

        /// <summary>
        /// Modal yes/no prompt. ErrorMessage_Dialog writes the clicked result into the dialog's Tag
        /// before closing it, and only an explicit No returns false.
        /// </summary>
        private bool PromptUserToDeleteNonEmptyBackupLocationMsg()
        {
            string title = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.Confirmation).InnerText;
            string message = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageBackupDeletionConfirmation).InnerText;

            _confirmationDialogBox = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            _confirmationDialogBox.DialogBoxClicked += ErrorMessage_Dialog;
            _confirmationDialogBox.Owner = Application.Current.MainWindow;
            _confirmationDialogBox.Topmost = true;
            _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
            _confirmationDialogBox.ShowDialog();

            if ((System.Windows.Forms.DialogResult)_confirmationDialogBox.Tag == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same prompt pattern, with the ReStore save confirmation text.
        /// </summary>
        private bool PromptUserToDeleteNonEmptyReStoreSaveLocationMsg()
        {
            string title = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.Confirmation).InnerText;
            string message = Properties.Resources.IMAGESTORE_RESTORE_CONFIRMATION_SAVE;

            _confirmationDialogBox = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            _confirmationDialogBox.DialogBoxClicked += ErrorMessage_Dialog;
            _confirmationDialogBox.Owner = Application.Current.MainWindow;
            _confirmationDialogBox.Topmost = true;
            _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
            _confirmationDialogBox.ShowDialog();

            if ((System.Windows.Forms.DialogResult)_confirmationDialogBox.Tag == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same prompt pattern, with the ReStore load confirmation text.
        /// </summary>
        private bool PromptUserToDeleteNonEmptyReStoreLoadLocationMsg()
        {
            string title = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.Confirmation).InnerText;
            string message = Properties.Resources.IMAGESTORE_RESTORE_CONFIRMATION_LOAD;

            _confirmationDialogBox = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            _confirmationDialogBox.DialogBoxClicked += ErrorMessage_Dialog;
            _confirmationDialogBox.Owner = Application.Current.MainWindow;
            _confirmationDialogBox.Topmost = true;
            _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
            _confirmationDialogBox.ShowDialog();

            if ((System.Windows.Forms.DialogResult)_confirmationDialogBox.Tag == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same prompt pattern, asking before a restore replaces the current cache.
        /// </summary>
        private bool PromptUserToClearCache()
        {
            string title = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.Confirmation).InnerText;
            string message = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ClearCachePrompt).InnerText;

            _confirmationDialogBox = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            _confirmationDialogBox.DialogBoxClicked += ErrorMessage_Dialog;
            _confirmationDialogBox.Owner = Application.Current.MainWindow;
            _confirmationDialogBox.Topmost = true;
            _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
            _confirmationDialogBox.ShowDialog();

            if ((System.Windows.Forms.DialogResult)_confirmationDialogBox.Tag == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same prompt pattern, shown when the metadata file is missing or does not match the
        /// images. Yes continues and rebuilds the metadata later.
        /// </summary>
        private bool ShowRestoreMishapMsgAndPromptForContinuation()
        {
            string title = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.Confirmation).InnerText;
            string message = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageXMLMismatchPrompt).InnerText;

            _confirmationDialogBox = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            _confirmationDialogBox.DialogBoxClicked += ErrorMessage_Dialog;
            _confirmationDialogBox.Owner = Application.Current.MainWindow;
            _confirmationDialogBox.Topmost = true;
            _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
            _confirmationDialogBox.ShowDialog();

            if ((System.Windows.Forms.DialogResult)_confirmationDialogBox.Tag == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Worker thread for an image store restore. It clears the cache, waiting up to two
        /// minutes, then asks CacheManager to queue a load for every image at the source. The
        /// returned count sets AllJobsIn and starts the estimator, and OnJobCompleted handles each
        /// finished load. Zero images ends with an error.
        /// </summary>
        public void RestoreCacheFromImageStore(string imagestoreSource)
        {
            RestoreCacheFromImageStoreThread = new Thread(() =>
            {
                if (BackupRestoreCanceled)
                    return;

                // Static message changes go through the dispatcher because this code runs on the
                // worker thread.
                base.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (ThreadStart)delegate
                {
                    MMS_Window_Model.GetInstance().StaticMessage = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.ClearingCache).InnerText;
                });

                // Clear Cache
                if (!this.CacheManager.ClearCacheAndWait(MAX_CACHE_CLEAR_TIMEOUT))
                {
                    LogManager.LogError("ImageStore_Backup::RestoreCacheFromImageStore(): Timeout waiting to clear cache.");

                    base.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (ThreadStart)delegate
                    {
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.TimeoutClearingCache).InnerText);
                        ResetBackupRestoreFlags();
                    });
                }
                else
                {
                    // Checked again after the slow cache clear, so a cancel made during the clear
                    // stops the restore before any load is queued.
                    if (BackupRestoreCanceled)
                        return;

                    AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.RestoringImages).InnerText);
                    int imageCount = this.CacheManager.LoadAllFromISToCache(imagestoreSource);
                    if (imageCount > 0)
                    {
                        AllJobsIn = true;
                        EstimatedRemainingTimeNeeded(imageCount);
                    }
                    else
                    {
                        LogManager.LogError("ImageStore_Backup::RestoreCacheFromImageStore(): No images found to load.");

                        base.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (ThreadStart)delegate
                        {
                            ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoAvailableImagesFound).InnerText);
                            ResetBackupRestoreFlags();
                        });
                    }
                }
            });
            RestoreCacheFromImageStoreThread.Start();
        }

        /// <summary>
        /// Disk restore. With IsMocha set, files are copied straight into the configured shared
        /// directory, so that directory must be set. Otherwise each in-range image, and its audio
        /// file if it has one, is staged into the FTP temp folder and CacheManager is asked to load
        /// it from there.
        /// </summary>
        private void RestoreCacheFromDisk(string diskSource)
        {
            bool isMocha = Devices.Frame.Instance.IsMocha;
            string mochaPath = SystemResources.Frame.SystemConfig.MochaSharedDirectoryImageStore;
            if (isMocha && (mochaPath == null || mochaPath.Length == 0))
            {
                string title = "Shared Directory Not Set";
                string message = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.EngSetupTable.Mocha.SharedDirectoryNotSet).InnerText;
                Dialog_Box _confirmationDialogBox = new Dialog_Box(title, message, MessageBoxButton.OK);
                _confirmationDialogBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                _confirmationDialogBox.Owner = Application.Current.MainWindow;
                _confirmationDialogBox.Topmost = true;
                _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Caution;
                _confirmationDialogBox.ShowDialog();

                ResetBackupRestoreFlags();
                return;
            }

            RestoreCacheFromDiskThread = new Thread(() =>
            {
                string filePath = string.Empty;
                string destFilePath = string.Empty;
                string nonExt = "";
                string hdFTPPath = "";
                uint imageID;

                bool isRemovable = false;
                int restoreCtr = 0;

                if (BackupRestoreCanceled)
                {
                    return;
                }

                // Create temp folder on FTP share location
                PrepFTPTempFolder();

                // Check if disk destination is a removable drive
                if (FileFolderSystemHelper.IsRemovableDrive(diskSource))
                    isRemovable = true;

                // Get a file listing of images from backup disk
                FileInfo[] imageFiles;

                if (isMocha)
                {
                    DirectoryInfo imagestoreDirectory = new DirectoryInfo(diskSource);
                    imageFiles = imagestoreDirectory.GetFiles("*.*");
                }
                else
                {
                    FileInfo[] eifInfo = FileFolderSystemHelper.GetFileInfoByExtension(diskSource, ".eif");
                    FileInfo[] isfInfo = FileFolderSystemHelper.GetFileInfoByExtension(diskSource, ".isf");
                    imageFiles = new FileInfo[eifInfo.Length + isfInfo.Length];
                    eifInfo.CopyTo(imageFiles, 0);
                    isfInfo.CopyTo(imageFiles, eifInfo.Length);
                }

                if (imageFiles == null || imageFiles.Length == 0)
                {
                    LogManager.LogError("ImageStore_Backup::RestoreCacheFromDisk(): Imagestore returned a null or 0 image listing.");
                    base.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (ThreadStart)delegate
                    {
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.NoAvailableImagesFound).InnerText);
                        ResetBackupRestoreFlags();
                    });
                }

                // The estimator is started with the number of files listed, before the cache is
                // cleared.
                EstimatedRemainingTimeNeeded(imageFiles.Length);

                base.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (ThreadStart)delegate
                {
                    MMS_Window_Model.GetInstance().StaticMessage = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.ClearingCache).InnerText;
                });

                // Clear Cache
                if (!this.CacheManager.ClearCacheAndWait(MAX_CACHE_CLEAR_TIMEOUT))
                {
                    LogManager.LogError("ImageStore_Backup::RestoreCacheFromImageStore(): Timeout waiting to clear cache.");

                    base.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (ThreadStart)delegate
                    {
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.TimeoutClearingCache).InnerText);
                        ResetBackupRestoreFlags();
                    });
                }
                else
                {
                    if (BackupRestoreCanceled)
                    {
                        return;
                    }
                    AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.RestoringImages).InnerText);
                    foreach (FileInfo imageFile in imageFiles)
                    {
                        // Builds the source path and the staging path for each file. For example,
                        // source E:\Bk and file 0012.eif give E:\Bk\0012.eif, the audio file
                        // E:\Bk\0012.eaf, its staged copy C:\Images\Temp\0012.eaf, and imageID 12.
                        filePath = diskSource + "\\" + imageFile.Name;

                        filePath = filePath.Replace("\\\\", "\\");

                        destFilePath = "C:\\Images\\Temp\\" + imageFile.Name;

                        if (isMocha)
                        {
                            UInt32.TryParse(CsLib.StringLib.FilenameWithoutExtension(imageFile.Name), out imageID);
                        }
                        else if (imageFile.Name.Contains(".eif"))
                        {
                            UInt32.TryParse(imageFile.Name.Replace(".eif", ""), out imageID);
                            nonExt = filePath.Replace(".eif", ".eaf");
                            hdFTPPath = destFilePath.Replace(".eif", ".eaf");
                        }
                        else if (imageFile.Name.Contains(".isf"))
                        {
                            UInt32.TryParse(imageFile.Name.Replace(".isf", ""), out imageID);
                            nonExt = filePath.Replace(".isf", ".iaf");
                            hdFTPPath = destFilePath.Replace(".isf", ".iaf");
                        }
                        else
                            imageID = 0;


                        if (BackupRestoreCanceled)
                        {
                            return;
                        }

                        // Check if directory is still available. (Check for removable/network path access)
                        if (!System.IO.Directory.Exists(diskSource))
                        {
                            BackupRestoreCanceled = true;
                            ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestorePathDisconnected).InnerText + " " + diskSource);
                            ResetBackupRestoreFlags();
                            return;
                        }

                        FileInfo imageFileInfo = new FileInfo(filePath);
                        if (isMocha)
                        {
                            try
                            {
                                imageFileInfo.CopyTo(mochaPath + "\\" + imageFile.Name, true);
                                this.TimeEstimator.CompleteJob();
                                ShowRemainingTime(this.TimeEstimator.MiliRemaining);
                            }
                            catch (Exception ex)
                            {
                                this.BackupRestoreFailure = true;
                                AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageLoadFailed).InnerText + ": " + imageFile.Name);
                                LogManager.LogDebug("RestoreCacheFromDisk() failed to copy Image = " + imageFile.Name + " to " + diskSource + ". Reason: " + ex.ToString());
                            }
                        }
                        else 
                        {
                            // HasAudio on this item decides whether the audio file is staged too
                            // and whether the load asks for image and audio or image only.
                            IImageItem imageItem = new ImageItem(imageFileInfo);

                            if (this.CacheManager.isWithinMaxRange(imageID))
                            {
                                if (isRemovable)
                                {
                                    try
                                    {
                                        // File.Copy without overwrite relies on
                                        // PrepLocalTempImageFolder having emptied the folder at
                                        // the start.
                                        System.IO.File.Copy(filePath, destFilePath);
                                        if (!FTPManager.HDMoveFileToFTP(destFilePath, FTPTempFolder))
                                        {
                                            this.BackupRestoreFailure = true;
                                            AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageLoadFailed).InnerText + ": " + imageID);
                                            // A failed staging step marks the run as failed and
                                            // moves on to the next file. One bad image does not
                                            // stop the restore.
                                            continue;
                                        }

                                        if (imageItem.HasAudio)
                                        {
                                            System.IO.File.Copy(nonExt, hdFTPPath);
                                            if (!FTPManager.HDMoveFileToFTP(hdFTPPath, FTPTempFolder))
                                            {
                                                this.BackupRestoreFailure = true;
                                                AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageLoadFailed).InnerText + ": " + imageID);
                                                continue;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        this.BackupRestoreFailure = true;
                                        AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageLoadFailed).InnerText + ": " + imageID);
                                        LogManager.LogDebug("RestoreCacheFromDisk() failed to copy Image = " + imageFile.Name + " to " + diskSource + ". Possibly due to external disk removal.");
                                        continue;
                                    }
                                }
                                else
                                {
                                    if (!FTPManager.HDCopyFileToFTP(filePath, FTPTempFolder))
                                    {
                                        this.BackupRestoreFailure = true;
                                        AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageLoadFailed).InnerText + ": " + imageID);
                                        continue;
                                    }

                                    if (imageItem.HasAudio)
                                    {
                                        if (!FTPManager.HDCopyFileToFTP(nonExt, FTPTempFolder))
                                        {
                                            this.BackupRestoreFailure = true;
                                            AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageLoadFailed).InnerText + ": " + imageID);
                                            continue;
                                        }
                                    }
                                }

                                if (BackupRestoreCanceled)
                                {
                                    return;
                                }


                                if (imageItem.HasAudio)
                                {
                                    // The cache loads from the FTP temp folder name, not the full
                                    // URI. The element choice tracks whether the audio file was
                                    // staged.
                                    this.CacheManager.LoadFTPImage(this.CacheManager.GetFTPTempDir, imageID, 0, eElements.Both, "", eRefType.Disk, eVideoFrameRate.F30);
                                }
                                else
                                {
                                    this.CacheManager.LoadFTPImage(this.CacheManager.GetFTPTempDir, imageID, 0, eElements.Image, "", eRefType.Disk, eVideoFrameRate.F30);
                                }

                                // Counts images handed to CacheManager. AllJobsIn is set only if
                                // at least one was handed over, so completion is never declared
                                // for an empty run.
                                restoreCtr++;
                            }
                            else
                            {
                                LogManager.LogError("ImageStore_Backup::RestoreCacheFromDisk(): Invalid image: " + imageFile.Name);
                            }
                        }
                    }

                    // IsMocha copies create no jobs, so the run ends here and the lists are
                    // refreshed to show the copied files.
                    if (isMocha)
                    {
                        ResetBackupRestoreFlags();
                        SystemResources.Frame.SystemConfig.ImageStoreRefreshLists();
                    }
                    if (restoreCtr > 0)
                    {
                        AllJobsIn = true;
                    }

                }
            });
            RestoreCacheFromDiskThread.Start();
        }


        /// <summary>
        /// Worker thread that asks CacheManager to queue a save of every cached image to the
        /// destination, with BackupPath passed too. For disk backups the destination is the FTP
        /// temp folder and BackupPath is the disk. A count above zero sets AllJobsIn and starts the
        /// estimator, and zero ends the run with a failure message.
        /// </summary>
        public void BackupCacheToImageStore(string ImageStoreDestination)
        {
            AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.SavingImages).InnerText);
            BackupCacheToImageStoreThread = new Thread(() =>
            {
                // Create filters from parameters to specify which cache to copy to image store then call copy to imagestore function.

                int imageCount = this.CacheManager.SaveAllFromCacheToIS(ImageStoreDestination, BackupPath);

                if (IsMocha)
                {
                    ResetBackupRestoreFlags();
                }
                else if (imageCount > 0)
                {
                    AllJobsIn = true;
                    EstimatedRemainingTimeNeeded(imageCount);
                }
                else
                {
                    LogManager.LogError("ImageStore_Backup::BackupCacheToImageStore(): CacheManager.SaveAllFromCacheToIS() return count = 0.");
                    AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.BackupCacheFailed).InnerText);
                    ResetBackupRestoreFlags();
                }

            });
            BackupCacheToImageStoreThread.Start();
        }


        /// <summary>
        /// Runs for each finished disk-backup job. It finds the image (.eif or .isf) in the FTP
        /// temp folder, deletes any files for that ID already on the disk, moves the image and then
        /// its audio file, and removes a partial file on failure. The last move also places
        /// MMSTest.xml.
        /// </summary>
        private void MoveImageFromISFTPtoDisk(CplClient.JobItem jobItem)
        {
            // Incremented before the thread starts. A move thread that finishes at the same moment
            // then sees this one pending and does not finalise too early.
            Interlocked.Increment(ref PendingJobCount);
            MoveImageFromISFTPtoDiskThread = new Thread(() =>
            {
                // lock(this) makes moves run one at a time. The lock is shared with the message
                // update threads, so those wait behind a move in progress.
                lock (this)
                {
                    Interlocked.Decrement(ref PendingJobCount);

                    if (BackupRestoreCanceled)
                    {
                        return;
                    }

                    // Check if directory is still available. (Check for removable/network path access)
                    if (!System.IO.Directory.Exists(BackupPath))
                    {
                        BackupRestoreCanceled = true;
                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathDisconnected).InnerText + " " + BackupPath);
                        ResetBackupRestoreFlags();
                    }

                    // Do a check for EIF/ISF, EAF/IAF which ever one has a hit
                    string isftp_path = "";
                    // IDs are padded to four digits. For example, image 7 becomes
                    // FTPTempFolder/0007.eif.
                    string EIF = string.Format("{0}/{1}{2}", FTPTempFolder, jobItem.ImageID.ToString("0000"), ".eif");
                    string ISF = string.Format("{0}/{1}{2}", FTPTempFolder, jobItem.ImageID.ToString("0000"), ".isf");
                    string isftp_nonExtPath = "";
                    string diskext = "";
                    string isftpext = "";

                    if (FTPManager.FtpFileOrFolderExists(EIF))
                    {
                        isftp_path = EIF;
                        isftp_nonExtPath = isftp_path.Replace(".eif", ".eaf");
                        diskext = ".eif";
                        isftpext = ".eaf";
                    }
                    else if (FTPManager.FtpFileOrFolderExists(ISF))
                    {
                        isftp_path = ISF;
                        isftp_nonExtPath = isftp_path.Replace(".isf", ".iaf");
                        diskext = ".isf";
                        isftpext = ".iaf";
                    }


                    //since we are having both an ahead, we need to clean up the eif/isf before trying to copy over and
                    //still have it fail to do so; otherwise we prob leave a stale isf/eif(eif/isf) file on the backup disk
                    ImageStore_Library.DeleteAllImageFilesIfPresentOnDisk(BackupPath, jobItem.ImageID); 

                    //Copy to Backuppath
                    if (this.CacheManager.MoveFromISFTPtoDisk(isftp_path, BackupPath, "", false))
                    {
                        // The audio file moves only after the image succeeds. If the audio move
                        // fails, only the leftover audio file is removed and the moved image stays
                        // on disk.
                        if (ImageHasAudio(jobItem))
                        {
                            if (this.CacheManager.MoveFromISFTPtoDisk(isftp_nonExtPath, BackupPath, "", false))
                            {
                                AddBackUpStatusMsgList(String.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageSaved).InnerText, jobItem.ImageID.ToString("0000")));
                            }
                            else
                            {
                                this.BackupRestoreFailure = true;

                                AddBackUpStatusMsgList(String.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageSavedFailed).InnerText, jobItem.ImageID.ToString("0000")));

                                // MOVE FAILED, MAKE SURE NO GARBAGE LEFT ON DISK
                                LogManager.LogError("MoveImageFromISFTPtoDisk() failed to move " + jobItem.ImageID.ToString("0000") + isftpext);
                                string garbageFileName = BackupPath + "\\" + jobItem.ImageID.ToString("0000") + isftpext;
                                garbageFileName = garbageFileName.Replace("\\\\", "\\");

                                if (System.IO.File.Exists(garbageFileName))
                                {
                                    try
                                    {
                                        System.IO.File.Delete(garbageFileName);
                                    }
                                    catch
                                    {
                                        LogManager.LogDebug("MoveImageFromISFTPtoDisk(): Unable to delete " + garbageFileName);
                                    }
                                }
                            }
                        }
                        else
                        {
                            AddBackUpStatusMsgList(String.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageSaved).InnerText, jobItem.ImageID.ToString("0000")));
                        }
                    }
                    else
                    {
                        this.BackupRestoreFailure = true;

                        AddBackUpStatusMsgList(String.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageSavedFailed).InnerText, jobItem.ImageID.ToString("0000")));

                        // MOVE FAILED, MAKE SURE NO GARBAGE LEFT ON DISK
                        LogManager.LogError("MoveImageFromISFTPtoDisk() failed to move " + jobItem.ImageID.ToString("0000") + diskext);
                        string garbageFileName = BackupPath + "\\" + jobItem.ImageID.ToString("0000") + diskext;
                        garbageFileName = garbageFileName.Replace("\\\\", "\\");

                        if (System.IO.File.Exists(garbageFileName))
                        {
                            try
                            {
                                System.IO.File.Delete(garbageFileName);
                            }
                            catch
                            {
                                LogManager.LogDebug("MoveImageFromISFTPtoDisk(): Unable to delete " + garbageFileName);
                            }
                        }
                    }
                    // The estimator advances whether the move succeeded or failed, so the time
                    // left keeps falling.
                    this.TimeEstimator.CompleteJob();
                    ShowRemainingTime(this.TimeEstimator.MiliRemaining);

                    // Finalises only when every job is queued, both job lists are empty and no
                    // other move thread is waiting for the lock.
                    if (AllJobsIn && AllJobsCompleted() && AllJobsProcessed() && (PendingJobCount == 0))
                    {
                        if (BackupRestoreCanceled)
                        {
                            return;
                        }

                        string metadataFile = BackupPath + "\\MMSTest.xml";
                        metadataFile = metadataFile.Replace("\\\\", "\\");

                        //Move XML file to image location
                        try
                        {
                            // File.Move fails if the destination already exists. Validation
                            // removed any earlier MMSTest.xml from the disk folder. Any failure
                            // here is reported as a disconnected backup path.
                            System.IO.File.Move("C:\\Images\\Temp\\MMSTest.xml", metadataFile);
                        }
                        catch
                        {
                            BackupRestoreCanceled = true;
                            ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupPathDisconnected).InnerText + " " + BackupPath);
                            ResetBackupRestoreFlags();
                            return;
                        }

                        if (BackupRestoreCanceled)
                        {
                            return;
                        }

                        AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.BackupCacheCompletedSuccessfully).InnerText);
                        // The completion text stays on the static line for two seconds before the
                        // erase timer clears it.
                        StartTimerToEraseMessageBoxString(2);
                        ResetBackupRestoreFlags();
                    }
                }
            });
            MoveImageFromISFTPtoDiskThread.Start();
        }

        /// <summary>
        /// Reads free space from the device property. The unboxing cast to Int64 works only if the
        /// boxed value is a long, otherwise it throws InvalidCastException.
        /// </summary>
        public void UpdateImageStoreAvailableDiskSpace()
        {
            Devices.CplParameters.DeviceProperty diskAvailProperty = (Devices.CplParameters.DeviceProperty)SystemResources.Frame.SystemSwitcher_Global.ImageStoreDiskSpaceAvailKB;
            if (diskAvailProperty.Property != null)
            {
                ImageStoreDiskAvailableSpace = (Int64)diskAvailProperty.Property;
            }
        }

        /// <summary>
        /// Progress line for backup and restore jobs. The activity text depends on whether
        /// BackupPath targets the image store. The percentage is rounded to two places, so 45.678
        /// shows as 45.68 in a message like "Saving 0012: 45.68%". Updates stop at 100 or while a
        /// copy is being cancelled.
        /// </summary>
        public void ShowProgress(ListJob.JobDispItem job)
        {
            // Only keep updating if progress has not hit 100%
            if ((job.Progress != 100) && (ImageStoreDelegationModel.Instance.IsCancellingCopy == false))
            {
                double percentage = Math.Round(job.Progress, 2);

                MMS_Window_Model.GetInstance().StaticMessage = ((BackupPath.Contains(ImageStoreIP)) ? GetCurrentJobActivity(job.Activity) : GetCopyToHDCurrentJobActivity(job.Activity)) + " " + job.ImageID.ToString("0000") + ": " + percentage.ToString() + "%";
            }
        }

        /// <summary>
        /// ReStore save progress line, in the form "Image ReStore Save: 0012: 45.68%". The same
        /// limits apply: no update at 100 percent or while a copy is being cancelled.
        /// </summary>
        public void ShowProgressAutoRestoreSave(ListJob.JobDispItem job)
        {
            // Only keep updating if progress has not hit 100%
            if ((job.Progress != 100) && (ImageStoreDelegationModel.Instance.IsCancellingCopy == false))
            {
                double percentage = Math.Round(job.Progress, 2);

                MMS_Window_Model.GetInstance().StaticMessage = "Image ReStore Save: " + job.ImageID.ToString("0000") + ": " + percentage.ToString() + "%";
            }
        }

        /// <summary>
        /// ReStore load counterpart of ShowProgressAutoRestoreSave.
        /// </summary>
        public void ShowProgressAutoRestoreLoad(ListJob.JobDispItem job)
        {
            // Only keep updating if progress has not hit 100%
            if ((job.Progress != 100) && (ImageStoreDelegationModel.Instance.IsCancellingCopy == false))
            {
                double percentage = Math.Round(job.Progress, 2);

                MMS_Window_Model.GetInstance().StaticMessage = "Image ReStore Load: " + job.ImageID.ToString("0000") + ": " + percentage.ToString() + "%";
            }
        }

        /// <summary>
        /// Adds the message to the status list and shows a modal error dialog on the UI thread.
        /// Calls from other threads are re-posted and return at once, so a worker thread never
        /// blocks on the dialog.
        /// </summary>
        public void ShowErrorMsg(string message)
        {
            try
            {
                //Dispatch to UI thread
                if (base.Dispatcher != null && !base.Dispatcher.CheckAccess())
                {
                    base.Dispatcher.BeginInvoke((Action)(() => ShowErrorMsg(message)));
                    return;
                }

                AddBackUpStatusMsgList(message);
                Dialog_Box dialog = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.Error).InnerText, message, MessageBoxButton.OK);
                dialog.messageTextBox.FontSize = 14;
                dialog.MMS_Icon = DialogBoxIcon.Error;
                dialog.Owner = Application.Current.MainWindow;
                dialog.Topmost = true;
                dialog.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UpdateAutoReStoreEnable()
        {
            ISAutoReStoreEnabled = Convert.ToBoolean(SystemResources.Frame.ImageStoreAutoReStoreEnable.ImageStoreAutoEnable.Property);
        }

        /// <summary>
        /// Reacts to the device's ReStore load parameter. On: arm a load. Off: if a cancel was
        /// recorded, report it once and reset; otherwise reset, except the very first off report
        /// only clears initialSetupLoad.
        /// </summary>
        public void UpdateAutoReStoreLoad()
        {
            if (Convert.ToBoolean(SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreLoad.Property))
            {
                AddBackUpStatusMsgList("Loading Images.  This may take several minutes...");
                ExecuteImageReStoreLoad();
            }
            else
            {
                if (ImageRestoreSaveLoadCancelled)
                {
                    AddBackUpStatusMsgList(Properties.Resources.IMAGE_RESTORE_LOAD_CANCELLED);
                    ImageRestoreSaveLoadCancelled = false;
                    ResetBackupRestoreFlags();
                }
                else if (!initialSetupLoad && !ImageRestoreSaveLoadCancelled)
                {
                    ResetBackupRestoreFlags();
                }
                else
                    initialSetupLoad = false;
            }
        }

        /// <summary>
        /// Save counterpart of UpdateAutoReStoreLoad. The same three-way handling applies when the
        /// parameter is off.
        /// </summary>
        public void UpdateAutoReStoreSave()
        {
            if (Convert.ToBoolean(SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreSave.Property))
            {
                AddBackUpStatusMsgList("Saving Images.  This may take several minutes...");
                ExecuteImageReStoreSave();
            }
            else
            {
                if (ImageRestoreSaveLoadCancelled)
                {
                    AddBackUpStatusMsgList(Properties.Resources.IMAGE_RESTORE_SAVE_CANCELLED);
                    ImageRestoreSaveLoadCancelled = false;
                    ResetBackupRestoreFlags();
                }
                else if (!initialSetupSave && !ImageRestoreSaveLoadCancelled)
                {
                    ResetBackupRestoreFlags();
                }
                else
                    initialSetupSave = false;
            }
        }

        /// <summary>
        /// Rebuilds the cache view under each list's data lock. Normal, non-cache images come from
        /// the main image list, marked as having content, then from the reserved list, marked as
        /// not having content. One notification is raised after both passes.
        /// </summary>
        public void UpdateCacheViewSource()
        {
            try
            {
                ImageStoreSourceList theImageStoreSourceList = SystemResources.Frame.ImageStore.ImageList;

                using (theImageStoreSourceList.DataLock.AcquireLock())
                {
                    CacheListModel.Clear();
                    foreach (ImageListItem item in theImageStoreSourceList.ItemList)
                    {
                        if ((item.State == eImageState.Normal) && (item.IsCacheImage == false))
                        {
                            CacheModel cache = new CacheModel(item.ImageID);
                            cache.ImageName = item.ImageName;
                            cache.ImageType = CacheManager.GetImageType(item.ClipLength, item.ImageLineRate, item.ImageComponents);
                            cache.ImageLength = CacheManager.GetDurationDisplayFromInt(item.ClipLength, item.ImageLineRate);
                            cache.ImageLineRate = CacheManager.GetImageLineRateText(item.ImageLineRate);
                            cache.HasContent = CacheManager.GetYNFromBoolean(true);
                            cache.State = item.State;

                            CacheListModel.Add(cache);
                        }
                    }
                }
                ImageStoreSourceList theReservedImageStoreSourceList = SystemResources.Frame.ImageStore.ReserveList;
                using (theReservedImageStoreSourceList.DataLock.AcquireLock())
                {
                    foreach (ImageListItem item in theReservedImageStoreSourceList.ItemList)
                    {
                        if ((item.State == eImageState.Normal) && (item.IsCacheImage == false))
                        {
                            CacheModel cache = new CacheModel(item.ImageID);
                            cache.ImageName = item.ImageName;
                            cache.ImageType = CacheManager.GetImageType(item.ClipLength, item.ImageLineRate, item.ImageComponents);
                            cache.ImageLength = CacheManager.GetDurationDisplayFromInt(item.ClipLength, item.ImageLineRate);
                            cache.ImageLineRate = CacheManager.GetImageLineRateText(item.ImageLineRate);
                            cache.HasContent = CacheManager.GetYNFromBoolean(false);
                            cache.State = item.State;

                            CacheListModel.Add(cache);
                        }
                    }
                }

                OnPropertyChanged(UIProps.CacheListModel);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }


        }

        /// <summary>
        /// Sets the window message on a new thread that takes lock(this). An update waits while a
        /// MoveImageFromISFTPtoDisk thread holds the lock.
        /// </summary>
        public void UpdateMessageWindow(string message)
        {
            Thread massageUpdateThread = new Thread(() =>
            {
                lock (this)
                {
                    MMS_Window_Model.GetInstance().Message = message;
                }
            });
            massageUpdateThread.Start();
        }

        /// <summary>
        /// Same pattern as UpdateMessageWindow, for the static message line.
        /// </summary>
        public void UpdateStaticMessageWindow(string message)
        {
            Thread massageUpdateThread = new Thread(() =>
            {
                lock (this)
                {
                    MMS_Window_Model.GetInstance().StaticMessage = message;
                }
            });
            massageUpdateThread.Start();
        }

        /// <summary>
        /// Restarts the estimator with a new total. The first display passes the job count to
        /// ShowRemainingTime, so 90 jobs first shows as 001 with the minutes label until a job
        /// finishes.
        /// </summary>
        public void EstimatedRemainingTimeNeeded(int totalJob)
        {
            _timeEstimator.Stop();
            _timeEstimator.TotalJob = totalJob;
            _timeEstimator.Start();

            ShowRemainingTime(totalJob);
        }

        /// <summary>
        /// Formats time left. At 60 or more it shows whole minutes in three digits, so 150 shows as
        /// 002. Below 60 the value is rounded to three digits, so 42.7 shows as 043. Zero or less
        /// shows the empty-time text.
        /// </summary>
        public void ShowRemainingTime(double second)
        {
            if (second > 0)
            {
                if (second >= 60)
                {
                    int minute = (int)(second / 60);
                    TimeToFinish = (String.Format("{0:000}", minute)) + LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.mins).InnerText;
                }
                else
                {
                    TimeToFinish = (String.Format("{0:000}", second)) + LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.secs).InnerText;
                }
            }
            else
            {
                TimeToFinish = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.EmptyMins).InnerText;
            }
        }

        /// <summary>
        /// Enum.Parse accepts any numeric string, even one that is not a defined member. An unknown
        /// activity code returns an empty string rather than throwing.
        /// </summary>
        public static string GetCurrentJobActivity(UInt32 jobActivity)
        {
            switch ((eJobActivity)Enum.Parse(typeof(eJobActivity), jobActivity.ToString()))
            {
                case eJobActivity.Restore:
                    return LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreLibraryTable.Loading).InnerText;

                case eJobActivity.Backup:
                    return LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreLibraryTable.Saving).InnerText;
    
            }
            return String.Empty;
        }

        /// <summary>
        /// Failure text by activity. It uses the same parse and the same empty-string fallback as
        /// GetCurrentJobActivity.
        /// </summary>
        public static string GetCurrentJobActivityFailure(UInt32 jobActivity)
        {
            switch ((eJobActivity)Enum.Parse(typeof(eJobActivity), jobActivity.ToString()))
            {
                case eJobActivity.Restore:
                    return LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageLoadFailed).InnerText;

                case eJobActivity.Backup:
                    return LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageSavedFailed).InnerText;

            }
            return String.Empty;
        }

        /// <summary>
        /// End-of-run error text by activity, with an empty string for unknown codes.
        /// </summary>
        public static string GetJobActivityCompleteFailureMessage(UInt32 jobActivity)
        {
            switch ((eJobActivity)Enum.Parse(typeof(eJobActivity), jobActivity.ToString()))
            {
                case eJobActivity.Restore:
                    return LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.RestoreCacheCompletedError).InnerText;

                case eJobActivity.Backup:
                    return LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.BackupCacheCompletedError).InnerText;
            }
            return String.Empty;
        }

        /// <summary>
        /// Disk-backup progress text. A backup job is shown as copying to the FTP share, because
        /// disk backups are staged there first.
        /// </summary>
        public static string GetCopyToHDCurrentJobActivity(UInt32 jobActivity)
        {
            switch ((eJobActivity)Enum.Parse(typeof(eJobActivity), jobActivity.ToString()))
            {
                case eJobActivity.Restore:
                    return LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreLibraryTable.Loading).InnerText;

                case eJobActivity.Backup:
                    return LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreLibraryTable.CopyingFrameFTPShareLocation).InnerText;
            }
            return String.Empty;
        }

        /// <summary>
        /// Both and ForceAudioExportToPCA mean the job carries an audio file. Image-only jobs and
        /// unknown element values mean no audio.
        /// </summary>
        private Boolean ImageHasAudio(CplClient.JobItem jobItem)
        {
           bool hasAudio = false;

           switch ((eElements)jobItem.Elements)
            {
                case eElements.Both:
                case eElements.ForceAudioExportToPCA:
                    hasAudio = true;
                    break;

                case eElements.Image:
                default:
                    break;
            }
           return hasAudio;

        }

        #region Timer Handling

        /// <summary>
        /// Runs once a minute. It converts the schedule to 24-hour time, where 12 AM gives 0, 12 PM
        /// gives 12 and 3 PM gives 15, then starts a backup when a ticked day matches today and the
        /// hour and minute match now.
        /// </summary>
        private void AutoBackupTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (ScheduleIsEnabled)
                {
                    bool[] boolArray = ScheduledDaysOfWeek;
                    int minute = ScheduledMin;
                    int hour = ScheduledHour;

                    // Make hour to a 24 hour format
                    if (ScheduledTimeType == E_TimeType.PM)
                    {
                        if (hour != 12)
                        {
                            hour = hour + 12;
                        }
                    }

                    if (ScheduledTimeType == E_TimeType.AM)
                    {
                        if (hour == 12)
                        {
                            hour = 0;
                        }
                    }

                    DateTime datetime = DateTime.Now;

                    int i = 0;
                    foreach (bool b in boolArray)
                    {
                        if (b)
                        {
                            // The day index is cast straight to DayOfWeek, so index 0 is Sunday.
                            System.DayOfWeek targetWeek = (System.DayOfWeek)i;
                            if (datetime.DayOfWeek == targetWeek && datetime.Hour == hour && datetime.Minute == minute)
                            {
                                // A backup is never stacked on a running operation. The scheduled
                                // run is dropped with a message and is not retried later.
                                if (MMS_Window_Model.GetInstance().JobListProcess != E_JobListProcess.None)
                                {
                                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ScheduleBackupCancelled_RunningTask).InnerText);
                                    return;
                                }

                                ExecuteScheduleBackup();
                            }
                        }
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ScheduleBackupCacheFailed).InnerText + ": " + ex.Message);
            }
        }

        // For only time updating
        private void DateTimeTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                UpdateDateTime();

                // Restart time according to ms
                _dateTimeTimer.Interval = TimeSpan.FromMilliseconds(ONE_SEC - DateTime.Now.Millisecond);
                _dateTimeTimer.Start();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Each reserved-list update queues a cache-view refresh through UIUpdater. When
        /// IsImageEventOn is set, the reserved images are preloaded, then everything is loaded from
        /// BackupPath, and the event flag is cleared.
        /// </summary>
        void OnReservedImageListReady(object sender, EventArgs e)
        {
            UIUpdateMessage theUpdateMessage = ImageStoreBackUpUpdateUIMessageFactory.CreateUpdateCacheViewSourceRefreshMessage(this, (int)UpdateRequest.CacheViewSource);
            UIUpdater.Instance.MessageQueue.Add(theUpdateMessage);


            try
            {
                if (IsImageEventOn)
                {
                    if (_isPreLoad1Done)
                    {
                        this.CacheManager.PreLoadAllModifyReservedImage(BackupPath);
                        _isPreLoad2Done = true;
                    }

                    if (_isPreLoad1Done && _isPreLoad2Done)
                    {
                        this.CacheManager.LoadAll(BackupPath);
                        IsImageEventOn = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                string msg = "Operation failed";
                ShowErrorMsg(msg + ": " + ex.Message);
            }
        }
        /// <summary>
        /// A missing file only updates the static line. Running out of disk space cancels the
        /// backup, which does nothing if no backup is active.
        /// </summary>
        protected void OnFileOpsErrorFound(string fileName, FileOpError status)
        {
            try
            {
                switch (status)
                {
                    case FileOpError.FileNotFound:
                        UpdateStaticMessageWindow(fileName + " not found");
                        break;
                    case FileOpError.OutOfDiskSpace:
                        BackupCacheCancel();
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Status text from CacheManager can arrive on any thread. It is moved to the UI thread
        /// before being added to the list.
        /// </summary>
        private void OnRestoreBackupStatusUpdate(string message)
        {
            try
            {
                //Dispatch to UI thread
                if (base.Dispatcher != null && !base.Dispatcher.CheckAccess())
                {
                    base.Dispatcher.BeginInvoke((Action)(() => OnRestoreBackupStatusUpdate(message)));
                    return;
                }

                AddBackUpStatusMsgList(message);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handles job-list updates only during a backup, restore or ReStore operation. The first
        /// job in the list decides the message: an error state shows a failure and marks the run
        /// failed, a missing audio file shows a warning, and anything else shows progress for the
        /// current mode.
        /// </summary>
        private void OnJobListReady()
        {
            try
            {
                switch (MMS_Window_Model.GetInstance().JobListProcess)
                {
                    case E_JobListProcess.Backup:
                    case E_JobListProcess.RestoreSave:
                    case E_JobListProcess.RestoreLoad:
                        break;
                    default:
                        return;
                }

                var jobList = SystemResources.Frame.ListCollection.JobList.ItemList as ObservableCollection<ListJob.JobDispItem>;

                if (jobList.Count > 0 && jobList != null)
                {
                    SharedEnums.eJobListState state = (eJobListState)Enum.ToObject(typeof(eJobListState), jobList[0].State);

                    isAdditionalInformationNecessary = IsAdditionalInformationNecessary(state);

                    if (IsJobListStateError(state))
                    {
                        MMS_Window_Model.GetInstance().StaticMessage = GetCurrentJobActivityFailure(jobList[0].Activity) + " " + GetFileNameWithExt(jobList[0].ImageID);
                        LogManager.LogError("Job task issue with Image ID: " + jobList[0].ImageID + ". Job Task error code: " + state);
                        BackupRestoreFailure = true;
                    }
                    else if (isAdditionalInformationNecessary)
                    {
                        // put out a warning message
                        string msg = String.Format("{0} {1}: {2} {3}", GetCurrentJobActivity(jobList[0].Activity), GetFileNameWithExt(jobList[0].ImageID, true), LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.Error).InnerText, GetJobListStateInformation(state));
                        
                        ObjectExtension.SetMessage(this, msg);

                        LogManager.LogDebug("Job task information with Image ID: " + jobList[0].ImageID + ". Job Task information code: " + state);

                        isAdditionalInformationNecessary = false;
                    }
                    else
                    {
                        switch (MMS_Window_Model.GetInstance().JobListProcess)
                        {
                            case E_JobListProcess.Backup:
                                ShowProgress(jobList[0]);
                                break;
                            case E_JobListProcess.RestoreLoad:
                                ShowProgressAutoRestoreLoad(jobList[0]);
                                break;
                            case E_JobListProcess.RestoreSave:
                                ShowProgressAutoRestoreSave(jobList[0]);
                                break;
                            default:
                                ShowProgress(jobList[0]);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                AddBackUpStatusMsgList(ex.Message);
                StartTimerToEraseMessageBoxString(2);
                ResetBackupRestoreFlags();
            }
        }

        /// <summary>
        /// These states make a job count as failed. ChecksumError is left out on purpose, so such a
        /// job is still treated as processing.
        /// </summary>
        private bool IsJobListStateError(SharedEnums.eJobListState state)
        {
            switch (state)
            {
                case eJobListState.GenericFileError:
                case eJobListState.CannotOpenFile:
                case eJobListState.CannotFindFile:
                case eJobListState.SocketCreateFailed:
                case eJobListState.FtpLogInFailed:
                case eJobListState.FileReadZero:
                case eJobListState.FileRecvFail:
                case eJobListState.FileSendFail:
                case eJobListState.MetadataTxFailed:
                case eJobListState.AudioTxFailed:
                case eJobListState.InvalidImageID:
                case eJobListState.FTPServerConnectFailed:
                case eJobListState.FTPNotConnected:
                case eJobListState.FulfillReqFailed:
                    return true;
                case eJobListState.ChecksumError:   // however, still want the state to be treated as Processing
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only a missing audio file needs the extra warning message.
        /// </summary>
        private bool IsAdditionalInformationNecessary(SharedEnums.eJobListState state)
        {
            switch (state)
            {
                case eJobListState.AudioFileNotFound:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds the displayed file name. For example, ID 12 gives 0012.eif, or 0012.eaf when
        /// isAudio is true.
        /// </summary>
        private string GetFileNameWithExt(uint imageID, bool isAudio = false)
        {
            if (isAudio)
                return imageID.ToString("0000") + ".eaf";
            else
                return imageID.ToString("0000") + ".eif";
        }

        private string GetJobListStateInformation(SharedEnums.eJobListState state)
        {
            string info = "";

            try
            {
                switch (state)
                {
                    case eJobListState.AudioFileNotFound:
                        info = LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.AudioFileNotFoundForLoad).InnerText;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return "";
            }
            return info;
        }

        /// <summary>
        /// Runs for each finished job while an operation is active. A successful backup into the
        /// FTP temp folder is handed to the disk move. Other results update the status, and when
        /// all jobs are done they place or rebuild the metadata file and post the final message.
        /// Otherwise the estimator advances.
        /// </summary>
        private void OnJobCompleted(CplClient.JobItem jobItem)
        {
            try
            {
                switch (MMS_Window_Model.GetInstance().JobListProcess)
                {
                    case E_JobListProcess.Backup:
                    case E_JobListProcess.RestoreSave:
                    case E_JobListProcess.RestoreLoad:
                        break;
                    default:
                        return;

                }

                // process next job
                SharedEnums.eJobListState state = (eJobListState)Enum.ToObject(typeof(eJobListState), jobItem.State);

                // Every state that IsJobListStateError does not list counts as success, including
                // ChecksumError.
                bool success = !IsJobListStateError(state);

                if (jobItem.Activity == (uint)eJobActivity.Backup)
                {   // Backup complete
                    if (success && jobItem.Path.Contains(this.CacheManager.GetFTPTempDir))
                    {   // Move to disk only if it is to backup to a disk location
                        MoveImageFromISFTPtoDisk(jobItem);
                    }
                    else
                    {
                        if (success)
                        {
                            AddBackUpStatusMsgList(String.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageSaved).InnerText, jobItem.ImageID.ToString("0000")));
                        }
                        else
                        {
                            AddBackUpStatusMsgList(String.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageSavedFailed).InnerText, jobItem.ImageID.ToString("0000")));
                        }

                        // ReStore save and load never set AllJobsIn, so for them empty job lists
                        // alone mean the run is complete.
                        if ((AllJobsIn && AllJobsCompleted() && AllJobsProcessed())
                            || ((MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.RestoreSave || MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.RestoreLoad) && AllJobsCompleted() && AllJobsProcessed()))
                        {   //This means that all the jobs has completed
                            if (BackupRestoreCanceled)
                            {
                                return;
                            }

                            if (MMS_Window_Model.GetInstance().JobListProcess != E_JobListProcess.RestoreSave &&
                                MMS_Window_Model.GetInstance().JobListProcess != E_JobListProcess.RestoreLoad &&
                                success)
                            {
                                // For image store backups, the metadata file written during the
                                // save is uploaded to BackupPath. If the upload fails, any partial
                                // copy on the server is removed and the run ends with an error.
                                if (!FTPManager.HDMoveFileToFTP("C:\\Images\\Temp\\MMSTest.xml", BackupPath))
                                {
                                    //remove potentially corrupt xml
                                    string diskXmlPathFile = BackupPath + "/MMSTest.xml";
                                    if (FTPManager.FtpFileOrFolderExists(diskXmlPathFile))
                                    {
                                        FTPManager.FtpDeleteFile(diskXmlPathFile);

                                        if (BackupRestoreCanceled)
                                        {
                                            return;
                                        }
                                    
                                        ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.BackupCacheFailed).InnerText);
                                        LogManager.LogError("ImageStore_Backup::OnJobCompleted(): Unknow issue copying XML metadata over to imagestore");
                                        ResetBackupRestoreFlags();
                                    }
                                }
                            }

                            if (!BackupRestoreFailure)
                            {
                                if (MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.Backup)
                                    AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.BackupCacheCompletedSuccessfully).InnerText);
                                else
                                    AddBackUpStatusMsgList(Properties.Resources.SAVE_CACHE_COMPLETED_SUCCESSFULLY);
                            }
                            else
                            {
                                if (MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.Backup)
                                    AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.BackupCacheCompletedError).InnerText);
                                else
                                    AddBackUpStatusMsgList(Properties.Resources.SAVE_CACHE_COMPLETED_ERROR);
                            }

                            StartTimerToEraseMessageBoxString(2);
                            ResetBackupRestoreFlags();
                        }
                        else
                        {
                            this.TimeEstimator.CompleteJob();
                            ShowRemainingTime(this.TimeEstimator.MiliRemaining);
                        }
                    }

                    return;
                }
                else if (jobItem.Activity == (uint)eJobActivity.Restore)
                {
                    // After a restored image has been loaded, its staged copies are deleted. That
                    // covers the FTP temp folder and, for removable drives, C:\Images\Temp.
                    if (success && jobItem.Path.Contains(this.CacheManager.GetFTPTempDir))
                    {
                        try
                        {
                            string isfFTPFile = this.FTPTempFolder + "/" + jobItem.ImageID.ToString("0000") + ".eif";
                            string iafFTPFile = this.FTPTempFolder + "/" + jobItem.ImageID.ToString("0000") + ".eaf";

                            string eifHDDFile = "C:\\Images\\Temp\\" + jobItem.ImageID.ToString("0000") + ".eif";
                            string eafHDDFile = "C:\\Images\\Temp\\" + jobItem.ImageID.ToString("0000") + ".eaf";

                            string espFTPFile = this.FTPTempFolder + "/" + jobItem.ImageID.ToString("0000") + ".isf";
                            string epaFTPFile = this.FTPTempFolder + "/" + jobItem.ImageID.ToString("0000") + ".iaf";

                            string espHDDFile = "C:\\Images\\Temp\\" + jobItem.ImageID.ToString("0000") + ".isf";
                            string epaHDDFile = "C:\\Images\\Temp\\" + jobItem.ImageID.ToString("0000") + ".iaf";

                            // Clear files on FTP Temp Directory
                            if (FTPManager.FtpFileOrFolderExists(isfFTPFile))
                                FTPManager.FtpDeleteFile(isfFTPFile);
                            else if(FTPManager.FtpFileOrFolderExists(espFTPFile))
                                FTPManager.FtpDeleteFile(espFTPFile);

                                 // Clear files on backup disk
                            if (FileFolderSystemHelper.IsRemovableDrive(BackupPath))
                            {
                                if (File.Exists(eifHDDFile))
                                    File.Delete(eifHDDFile);
                                else if (File.Exists(espHDDFile))
                                    File.Delete(espHDDFile);
                            }

                            if (ImageHasAudio(jobItem))
                            {
                                // Clear FTP Temp Directory
                                if (FTPManager.FtpFileOrFolderExists(iafFTPFile))
                                    FTPManager.FtpDeleteFile(iafFTPFile);
                                else if (FTPManager.FtpFileOrFolderExists(epaFTPFile))
                                    FTPManager.FtpDeleteFile(epaFTPFile);

                                // Clear backup disk
                                 if (FileFolderSystemHelper.IsRemovableDrive(BackupPath))
                                {
                                    if (File.Exists(eafHDDFile))
                                        File.Delete(eafHDDFile);
                                    else if (File.Exists(epaHDDFile))
                                        File.Delete(epaHDDFile);
                                }
                            }
                        }
                        catch
                        {
                            LogManager.LogDebug("ImageStore_Backup::OnJobCompleted(): Unable to delete temp image = " + jobItem.ImageID.ToString("0000"));
                        }
                    }

                    if (success)
                    {
                        AddBackUpStatusMsgList(String.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageRestored).InnerText, jobItem.ImageID.ToString("0000")));
                    }
                    else
                    {
                        AddBackUpStatusMsgList(String.Format("{0} {1}", LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.ImageLoadFailed).InnerText, jobItem.ImageID.ToString("0000")));
                    }

                    if ((AllJobsIn && AllJobsCompleted() && AllJobsProcessed()) 
                        || ((MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.RestoreSave || MMS_Window_Model.GetInstance().JobListProcess == E_JobListProcess.RestoreLoad) && AllJobsCompleted() && AllJobsProcessed()))
                    {   //This means that all the jobs has completed
                        if (BackupRestoreCanceled || ImageRestoreSaveLoadCancelled)
                        {
                            return;
                        }

                        // If the user chose to continue past bad metadata, a new MMSTest.xml is
                        // built from the sorted current image list. It is then placed at the
                        // source: moved on disk, or deleted and uploaded again on the image store.
                        if (MMS_Window_Model.GetInstance().JobListProcess != E_JobListProcess.RestoreSave &&
                            MMS_Window_Model.GetInstance().JobListProcess != E_JobListProcess.RestoreLoad &&
                            success && UpdateXMLMetadataFile)
                        {
                            ImageStoreSourceList theImages = SystemResources.Frame.ImageStore.ImageList;
                            ImageStoreList theList = new ImageStoreList();
                            List<ImageListItem> items = this.CacheManager.SortCacheList(theImages.ItemList);
                            foreach (ImageListItem item in items)
                            {
                                theList.CacheList.Add(this.CacheManager.GetCacheWithAttributes(item));
                            }

                            ObjectXMLSerializer<ImageStoreList>.Save(theList, "C:\\Images\\Temp\\MMSTest.xml");

                            // Move to specified backup path.
                            if (jobItem.Path.Contains(this.CacheManager.GetFTPTempDir))
                            {
                                try
                                {
                                    string destXMLFile = BackupPath + "\\MMSTest.xml";
                                    destXMLFile = destXMLFile.Replace("\\\\", "\\");

                                    if (File.Exists(destXMLFile))
                                    {
                                        File.Delete(destXMLFile);
                                    }
                                    File.Move("C:\\Images\\Temp\\MMSTest.xml", destXMLFile);
                                }
                                catch
                                {
                                    LogManager.LogDebug("ImageStore_Backup::OnJobCompleted(): Unable to overwrite metadata file.");
                                }
                            }
                            else
                            {
                                // Clear existing XML before continuing.
                                string diskXMLFile = BackupPath + "/MMSTest.xml";
                                if (FTPManager.FtpFileOrFolderExists(diskXMLFile))
                                {
                                    FTPManager.FtpDeleteFile(diskXMLFile);
                                }

                                if (!FTPManager.HDCopyFileToFTP("C:\\Images\\Temp\\MMSTest.xml", BackupPath))
                                {
                                    FTPManager.FtpDeleteFile(diskXMLFile);

                                    if (BackupRestoreCanceled)
                                    {
                                        return;
                                    }

                                    ShowErrorMsg(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.ImageStoreBackupRestoreTable.RestoreCacheFailed).InnerText);
                                    LogManager.LogError("ImageStore_Backup::OnJobCompleted(): Unknow issue copying XML metadata over to imagestore");
                                    ResetBackupRestoreFlags();
                                }
                            }
                        }

                        if (BackupRestoreCanceled)
                        {
                            return;
                        }

                        if (!BackupRestoreFailure)
                            AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.RestoreCacheCompletedSuccessfully).InnerText);
                        else
                            AddBackUpStatusMsgList(LocalizationMgr.Instance.SelectSingleNode(LocalizationTable.MessageViewTable.RestoreCacheCompletedError).InnerText);
                        StartTimerToEraseMessageBoxString(2);
                        ResetBackupRestoreFlags();
                    }
                    else
                    {
                        this.TimeEstimator.CompleteJob();
                        ShowRemainingTime(this.TimeEstimator.MiliRemaining);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                AddBackUpStatusMsgList(ex.Message);
                StartTimerToEraseMessageBoxString(2);
                ResetBackupRestoreFlags();
            }
        }

        private void OnJobCancelled(CplClient.JobItem jobItem)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                AddBackUpStatusMsgList(ex.Message);
                StartTimerToEraseMessageBoxString(2);
                ResetBackupRestoreFlags();
            }
        }

        /// <summary>
        /// One-shot timer. It stops itself and clears the static message.
        /// </summary>
        private void OnEraseMessageBoxStringTick(object sender, EventArgs e)
        {
            try
            {
                _eraseMsgTimer.Stop();
                MMS_Window_Model.GetInstance().StaticMessage = String.Empty;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                AddBackUpStatusMsgList(ex.Message);
                StartTimerToEraseMessageBoxString(2);
                ResetBackupRestoreFlags();
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// When the image store disconnects, the active operation, found from the button string, is
        /// cancelled by the matching method.
        /// </summary>
        private void MainWindowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsImageStoreConnected"))
            {
                if (!MMS_Window_Model.GetInstance().IsImageStoreConnected)
                {
                    if (this.LocalBackupRestoreControl.Equals("LocalRestore_Start_Button"))
                    {
                        RestoreCacheCancel();
                    }
                    else if (this.LocalBackupRestoreControl.Equals("LocalBackup_Start_Button"))
                    {
                        BackupCacheCancel();
                    }
                    else if (this.LocalBackupRestoreControl.Equals("Save_ReStore_Button"))
                    {
                        ISRestoreSaveCancel();
                    }
                    else if (this.LocalBackupRestoreControl.Equals("Load_ReStore_Button"))
                    {
                        ISRestoreLoadCancel();
                    }
                }
            }
        }

        /// <summary>
        /// The status list is cleared on every connection change. When the frame connection is
        /// lost, the active operation is cancelled and an error dialog is posted, unless the main
        /// window is minimized or iconic.
        /// </summary>
        private void ImageStore_Backup_ConnectionChanged(object sender, bool isConnected)
        {
            ClearBackUpStatusMsgList();
            if (isConnected) return;

            AddBackUpStatusMsgList("Frame Connection Lost. Operation Cancelled.");
            if (this.LocalBackupRestoreControl.Equals("LocalRestore_Start_Button"))
            {
                RestoreCacheCancel();
            }
            else if (this.LocalBackupRestoreControl.Equals("LocalBackup_Start_Button"))
            {
                BackupCacheCancel();
            }
            else if (this.LocalBackupRestoreControl.Equals("Save_ReStore_Button"))
            {
                ISRestoreSaveCancel();
            }
            else if (this.LocalBackupRestoreControl.Equals("Load_ReStore_Button"))
            {
                ISRestoreLoadCancel();
            }


            if ((Application.Current.MainWindow.WindowState == WindowState.Minimized) || MMSMasterHelper.IsIconicWindow())
                return;
            
            base.Dispatcher.BeginInvoke(DispatcherPriority.Background, (ThreadStart)delegate
            {
                        Dialogs.ShowErrorDialog(LocalizationTable.MessageViewTable.Error, LocalizationTable.MessageViewTable.OperationAbortedNoFrameCom);
            });

        }

        /// <summary>
        /// Stores the clicked result in the shared dialog's Tag and closes the dialog. It
        /// unsubscribes first, so each dialog reports only once.
        /// </summary>
        private void ErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                _confirmationDialogBox.DialogBoxClicked -= ErrorMessage_Dialog;
                _confirmationDialogBox.Tag = e.Result;

                if (e.Result == System.Windows.Forms.DialogResult.OK)
                {
                    _confirmationDialogBox.Close();
                }
                else if (e.Result == System.Windows.Forms.DialogResult.Yes)
                {
                    _confirmationDialogBox.Close();
                }
                else if (e.Result == System.Windows.Forms.DialogResult.No)
                {
                    _confirmationDialogBox.Close();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }
        /// <summary>
        /// Deletes each file in the list, clears the list, then signals resetEvent so a waiter can
        /// continue.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            if (filesToBeDeletedBtBW != null)
            {
                foreach (FileInfo file in filesToBeDeletedBtBW) FileFolderSystemHelper.DeleteFile(file.FullName);
                filesToBeDeletedBtBW = null;
            }
            resetEvent.Set();

        }

        /// <summary>
        /// The list is cleared only after a run that was not cancelled and had no error.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                filesToBeDeletedBtBW = null;
            }
            else
                return;
        }
        #endregion
    }
}
