/*
 * Supplies file-operation pages with shared behaviour around two pairs of file browsers (local
 * disk and FTP, left and right), a utilities panel and the storage tab controls that
 * InitializeFileOpsBasePage stores. Call InitializeFileOpsBasePage before SubscribeEvents, and
 * detach the same handlers later with UnSubscribeEvents. Panel callbacks that arrive off the UI
 * thread are re-posted to the captured dispatcher; on the UI thread they clear selections, refresh
 * browsers and post status text, which a two-second DispatcherTimer partly clears. Helpers check
 * free space before a copy, filter extensions per page, derive register ranges from selected file
 * names, ask for a file name on an on-screen keyboard and confirm overwrites with modal dialogs. A
 * static six-second timer decides whether cancel is refused while the frame reports that it is
 * cancelling.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.IO;                // FileInfo, DirectoryInfo, Path
using System.Windows;        // MessageBoxButton, Visibility
using System.Windows.Threading;
using System.Timers;
using MMS_Master.CustomControls;

// Logging
using LogNut;

using SharedEnums;
using MMS_Master.Localization;
using MMS_Master.Utility;


namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Until InitializeFileOpsBasePage runs, every control field here is null and TimerClock is not
    /// yet created.
    /// </summary>
    public class FileOpsBase : PageBase
    {

        /// <summary>
        /// Holds the current selection (SrcPaths, SrcParentPath, DestPath) that the free-space
        /// checks, the target-path helpers and the register-range helper read, and raises the
        /// events wired in SubscribeEvents.
        /// </summary>
        private UtilitiesPanel UtilitiesPanel;
        /// <summary>
        /// Left disk browser; its path is copied into FileBrowserMasterModel by ChangedPath and
        /// restored by SyncAllFileBrowserCurrentPath.
        /// </summary>
        private FileBrowser FileBrowserLeft;
        private FileBrowser FileBrowserRight;
        /// <summary>
        /// Left FTP browser; it is the only browser whose status event is subscribed, and
        /// SubscribeEvents and UnSubscribeEvents skip it when it is null.
        /// </summary>
        private FTPFileBrowser FTPFileBrowserLeft;
        private FTPFileBrowser FTPFileBrowserRight;
        private TabItem PriRemoteStorage_Tab;
        private TabItem PriSystemStorage_Tab;
        /// <summary>
        /// Left tab control; SelectedIndex 1 makes the free-space checks measure sources on local
        /// disk, and any other index makes them ask FTPManager for the sizes.
        /// </summary>
        private TabControl PriStorageType_Tab;
        private TabItem SecRemoteStorage_Tab;
        private TabItem SecSystemStorage_Tab;
        private TabControl SecStorageType_Tab;
        /// <summary>
        /// A single keyboard window reused by every SetFileName call; its Tag carries the entered
        /// name back from the Enter and Cancel handlers.
        /// </summary>
        private SWR_Keyboard_Input keyboard = new SWR_Keyboard_Input();
        /// <summary>
        /// Kept separate from dialogBox, so the abort error dialog and its click handler work on
        /// their own instance.
        /// </summary>
        private Dialog_Box abortDialogBox;
        /// <summary>
        /// Most recent dialog built by ShowDialogBox; once ShowDialog returns, its Tag holds the
        /// clicked result that CheckTargetPathAvailable reads.
        /// </summary>
        protected Dialog_Box dialogBox;
        /// <summary>
        /// Created in InitializeFileOpsBasePage; each start clears MMS_Window_Model.Message two
        /// seconds later.
        /// </summary>
        public DispatcherTimer TimerClock;
        /// <summary>
        /// Static, so all instances share one abort timer; while it is non-null, IsCancelAllowed
        /// does not show the abort error again.
        /// </summary>
        private static System.Timers.Timer _abortTimer = null;
        public FTPManager FTPManager = new FTPManager();
        protected HDMgr hdManager = new HDMgr();
        private FileOpsHelper fileOpsHelper = new FileOpsHelper();
        private string SuiteTempDir = string.Empty;
        /// <summary>
        /// Captured when the object is constructed, so a WPF Application must already exist; each
        /// callback compares against this dispatcher to decide whether it must marshal.
        /// </summary>
        private System.Windows.Threading.Dispatcher uiDispatcher = System.Windows.Application.Current.Dispatcher;
        
        private delegate void MultiSelectBothSetCallBack(bool isChecked);
        /// <summary>
        /// Each callback delegate matches the signature of its handler, so that handler can
        /// re-invoke itself through uiDispatcher.
        /// </summary>
        private delegate bool OnIsFreeSpaceAvailableInFrameCallBack();
        private delegate bool OnIsFreeSpaceAvailableInHDCallBack();
        private delegate void OnUtilityControlEventIsReadyCallBack(E_UtilityControlEvent utilityControlEvent, bool value);
        private delegate void OnUtilityEventIsReadyCallBack();
        private delegate void OnUtilityPasteStartCallBack(ObservableCollection<string> srcPaths, string srcParentPath, string destPath);
        
        public FileOpsBase()
        {
            
        }

        /// <summary>
        /// Stores the controls and builds TimerClock. It must run before SubscribeEvents, which
        /// dereferences UtilitiesPanel. OnCopyPasteIsReady, MultiSelectBothSet and
        /// ClearBothSelections check browsers for null before use.
        /// </summary>
        public void InitializeFileOpsBasePage(UtilitiesPanel UtilitiesPanel, 
                                              FileBrowser FileBrowserLeft, 
                                              FileBrowser FileBrowserRight,
                                              FTPFileBrowser FTPFileBrowserLeft,
                                              FTPFileBrowser FTPFileBrowserRight,
                                              TabItem PriRemoteStorage_Tab,
                                              TabItem PriSystemStorage_Tab,
                                              TabControl PriStorageType_Tab, 
                                              TabItem SecRemoteStorage_Tab,
                                              TabItem SecSystemStorage_Tab,
                                              TabControl SecStorageType_Tab)
        {
            this.UtilitiesPanel = UtilitiesPanel;
            this.FileBrowserLeft = FileBrowserLeft;
            this.FileBrowserRight = FileBrowserRight;
            this.FTPFileBrowserLeft = FTPFileBrowserLeft;
            this.FTPFileBrowserRight = FTPFileBrowserRight;
            this.PriRemoteStorage_Tab = PriRemoteStorage_Tab;
            this.PriSystemStorage_Tab = PriSystemStorage_Tab;
            this.PriStorageType_Tab = PriStorageType_Tab;
            this.SecRemoteStorage_Tab = SecRemoteStorage_Tab;
            this.SecSystemStorage_Tab = SecSystemStorage_Tab;
            this.SecStorageType_Tab = SecStorageType_Tab;

            TimerClock = new DispatcherTimer();
            // The tick handler is attached once per timer instance, so repeated starts do not add
            // more handlers.
            TimerClock.Tick += new EventHandler(EraseMessageBoxString_Tick);
        }

        /// <summary>
        /// Attaches this page's handlers to five utilities panel events and, when it exists, to the
        /// left FTP browser's status event. Calling it twice without UnSubscribeEvents attaches
        /// each handler twice, and each event then runs it twice.
        /// </summary>
        public void SubscribeEvents()
        {
            UtilitiesPanel.UtilityStatus += new UtilitiesPanel.UtilityStatusHandler(OnUtilityStatusMsg);
            UtilitiesPanel.CopyPasteIsReady += new UtilitiesPanel.CopyPasteIsReadyHandler(OnCopyPasteIsReady);
            UtilitiesPanel.CopyPasteStarted += new UtilitiesPanel.CopyPasteStartedHandler(OnCopyPasteStarted);
            UtilitiesPanel.DeleteIsReady += new UtilitiesPanel.DeleteIsReadyHandler(OnDeleteIsReady);
            UtilitiesPanel.UtilityControlEvent += new UtilitiesPanel.UtilityControlEventHandler(OnUtilityControlEvent);
            if (FTPFileBrowserLeft != null)
            {
                FTPFileBrowserLeft.FTPFileBrowserStatus += new FTPFileBrowser.FTPFileBrowserStatusHandler(OnFTPFileBrowserStatusMsg);
            }
        }

        /// <summary>
        /// Removal works with new delegate instances because delegate equality compares the target
        /// and the method, so each line detaches the handler that SubscribeEvents added.
        /// </summary>
        public void UnSubscribeEvents()
        {
            UtilitiesPanel.UtilityStatus -= new UtilitiesPanel.UtilityStatusHandler(OnUtilityStatusMsg);
            UtilitiesPanel.CopyPasteIsReady -= new UtilitiesPanel.CopyPasteIsReadyHandler(OnCopyPasteIsReady);
            UtilitiesPanel.CopyPasteStarted -= new UtilitiesPanel.CopyPasteStartedHandler(OnCopyPasteStarted);
            UtilitiesPanel.DeleteIsReady -= new UtilitiesPanel.DeleteIsReadyHandler(OnDeleteIsReady);
            UtilitiesPanel.UtilityControlEvent -= new UtilitiesPanel.UtilityControlEventHandler(OnUtilityControlEvent);
            if (FTPFileBrowserLeft != null)
            {
                FTPFileBrowserLeft.FTPFileBrowserStatus -= new FTPFileBrowser.FTPFileBrowserStatusHandler(OnFTPFileBrowserStatusMsg);
            }
        }

        /// <summary>
        /// Returns the byte length of a file, or the total of every file under a folder, walking
        /// subfolders with an explicit stack rather than recursion. Any exception, such as a
        /// missing path or denied access, is logged and the whole result becomes 0 rather than a
        /// partial sum. Example: a folder holding a.txt of 100 bytes and sub\b.txt of 50 bytes pops
        /// the folder, adds 100, pushes sub, pops it, adds 50 and returns 150.
        /// </summary>
        public long GetFolderFileSize(string folderName)
        {
            try
            {
                long FileSize = 0;


                // When folderName refers to a file
                if (File.Exists(folderName))
                {
                    System.IO.FileInfo fileInfo = new FileInfo(folderName);
                    FileSize += fileInfo.Length;
                }
                else
                {
                    // Loop to tally the filesize in this folder and all the folders below it.
                    Stack<string> dirsStack = new Stack<string>(20);

                    // Seeding the stack with the root lets the loop treat it like any other
                    // folder.
                    dirsStack.Push(folderName);

                    while (dirsStack.Count > 0)
                    {
                        string currentDirectory = dirsStack.Pop();

                        String[] FilesArray = Directory.GetFiles(currentDirectory, "*.*");

                        foreach (string fileName in FilesArray)
                        {
                            System.IO.FileInfo fileInfo = new FileInfo(fileName);
                            FileSize += fileInfo.Length;
                        }

                        // Subfolders are pushed after the current folder's files are summed; the
                        // order of visits does not change the total.
                        String[] DirectorysArray = Directory.GetDirectories(currentDirectory, "*.*");

                        foreach (string dir in DirectorysArray)
                        {
                            dirsStack.Push(dir);
                        }
                    }
                }
                return FileSize;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return 0;
            }
        }

        /// <summary>
        /// Returns true when a copy to the frame may go ahead. The check runs only when the frame
        /// IP is neither loopback nor the local IP. The summed size of the selected sources plus a
        /// 1000-byte margin must not exceed the FrameCDriveFreeSpace value; otherwise an
        /// information dialog is shown and false is returned. Exceptions are logged and give false.
        /// </summary>
        public bool OnIsFreeSpaceAvailableInFrame()
        {
            try
            {
                // If called from a non-UI thread, the check runs on the UI thread and its result
                // is returned.
                if (uiDispatcher != null && !uiDispatcher.CheckAccess())
                {
                    // Invoke, not BeginInvoke, because the caller needs the bool back; the
                    // re-entered call then takes the else branch on the UI thread. Send priority
                    // runs it ahead of other queued dispatcher work.
                    return (bool)uiDispatcher.Invoke(DispatcherPriority.Send, new OnIsFreeSpaceAvailableInFrameCallBack(OnIsFreeSpaceAvailableInFrame));
                }
                else
                {
                    string ftpIp_1 = this.FTPManager.GetLocalIp();
                    string ftpIp_2 = this.FTPManager.GetFrameIp();

                    if (ftpIp_2 != "127.0.0.1" && ftpIp_2 != ftpIp_1)
                    {
                        long srcTotalFileSize = 0;
                        // Read as an unsigned 32-bit value and compared directly with byte totals;
                        // a value that does not convert throws, and the catch turns that into
                        // false.
                        uint freeSpaceFrame = Convert.ToUInt32(SystemResources.Frame.SystemFileOpsMgr_Global.FrameCDriveFreeSpace.Property);

                        for (var i = 0; i < this.UtilitiesPanel.SrcPaths.Count; i++)
                        {
                            // The tab index is read for every source, so local sources are sized
                            // on disk and all others over FTP.
                            if (this.PriStorageType_Tab.SelectedIndex == 1) // System(PC) Storage
                            {
                                srcTotalFileSize += GetFolderFileSize(this.UtilitiesPanel.SrcPaths[i]);
                            }
                            else
                            {
                                srcTotalFileSize += this.FTPManager.GetFolderFileSize(this.UtilitiesPanel.SrcPaths[i]);
                            }
                        }

                        // Example: sources of 4,000 bytes against 4,500 free give 5,000 > 4,500,
                        // so the dialog shows and false is returned; with 6,000 free, true is
                        // returned. An empty selection sums to 0 and passes whenever free space is
                        // at least 1000.
                        if (srcTotalFileSize + 1000 > freeSpaceFrame)
                        {
                            Dialog_Box dialogBox = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText,
                                                                           LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInFrameToProceed").InnerText,
                                                                           MessageBoxButton.OK);
                            dialogBox.Owner = Application.Current.MainWindow;
                            dialogBox.Topmost = true;
                            dialogBox.MMS_Icon = DialogBoxIcon.Info;

                            // Panels that are not SWR get the "eDPM" dialog type, the same rule
                            // ShowDialogBox applies.
                            if (!this.UtilitiesPanel.IsSWR)
                                dialogBox.Type = "eDPM";

                            // Modal, so false is returned only after the user dismisses the
                            // dialog.
                            dialogBox.ShowDialog();

                            return false;
                        }

                        return true;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch(Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
            
            // Reached only after an exception, so a failed check blocks the copy.
            return false;

        }

        /// <summary>
        /// Sizes the selection the same way as the frame check and compares it, with the same
        /// 1000-byte margin, against the free space FTPManager reports for UtilitiesPanel.DestPath;
        /// there is no IP test here. Example: 2,000 bytes selected against 2,500 free fails because
        /// 3,000 &gt; 2,500.
        /// </summary>
        public bool OnIsFreeSpaceAvailableInHD()
        {
            try
            {
                // Same threading rule as the frame check: an off-thread call runs the check on the
                // UI thread and returns its result.
                if (uiDispatcher != null && !uiDispatcher.CheckAccess())
                {
                    return (bool)uiDispatcher.Invoke(DispatcherPriority.Send, new OnIsFreeSpaceAvailableInHDCallBack(OnIsFreeSpaceAvailableInHD));
                }
                else
                {
                    long srcTotalFileSize = 0;
                    long freeSpaceRemote;

                    for (var i = 0; i < this.UtilitiesPanel.SrcPaths.Count; i++)
                    {
                        if (this.PriStorageType_Tab.SelectedIndex == 1) // System(PC) Storage
                        {
                            srcTotalFileSize += GetFolderFileSize(this.UtilitiesPanel.SrcPaths[i]);
                        }
                        else
                        {
                            srcTotalFileSize += this.FTPManager.GetFolderFileSize(this.UtilitiesPanel.SrcPaths[i]);
                        }
                    }
                       
                    // Free space is asked for the destination path, so DestPath must be set before
                    // this check runs.
                    freeSpaceRemote = this.FTPManager.HDGetAvailableFreeSpace(this.UtilitiesPanel.DestPath);
                    
                    if (srcTotalFileSize + 1000 > freeSpaceRemote)
                    {
                        Dialog_Box dialogBox = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText,
                                                                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInRemoteStorageToProceed").InnerText,
                                                                        MessageBoxButton.OK);
                        dialogBox.Owner = Application.Current.MainWindow;
                        dialogBox.Topmost = true;
                        dialogBox.MMS_Icon = DialogBoxIcon.Info;
                        if (!this.UtilitiesPanel.IsSWR)
                            dialogBox.Type = "eDPM";
                        dialogBox.ShowDialog();
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }

            return false;
        }

        

        /// <summary>
        /// Reads the global SwitcherFullyOperational property; a null property counts as not
        /// operational.
        /// </summary>
        public bool IsSwitcherFullyOperational()
        {
            if (SystemResources.Frame.SystemFileOpsMgr_Global.SwitcherFullyOperational.Property != null)
            {
                return Convert.ToBoolean(SystemResources.Frame.SystemFileOpsMgr_Global.SwitcherFullyOperational.Property);
            }

            return false;
        }

        /// <summary>
        /// Converts the global DiskOperationMemoryStatus to MemoryCheckResult. Saving is allowed on
        /// Ok or FailedSERDESandPMEIN_OK, and loading on Ok or FailedEDID_OK. Every other job type
        /// gets false.
        /// </summary>
        public bool IsDiskOperationMemoryStatusPermitted(FileOpsMgrBase.E_FileOpsJobTypes jobType)
        {
            MemoryCheckResult memoryStatus = (MemoryCheckResult)Enum.ToObject(typeof(MemoryCheckResult), SystemResources.Frame.SystemFileOpsMgr_Global.DiskOperationMemoryStatus.Property);
            
            switch (jobType)
            {
                case FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving:
                    {
                        if (memoryStatus == MemoryCheckResult.FailedSERDESandPMEIN_OK || memoryStatus == MemoryCheckResult.Ok)
                        {
                            return true;
                        }

                        return false;
                    }
                case FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading:
                    {
                        if (memoryStatus == MemoryCheckResult.FailedEDID_OK || memoryStatus == MemoryCheckResult.Ok)
                        {
                            return true;
                        }

                        return false;
                    }
            }

            return false;
        }

        /// <summary>
        /// A StaticMessage update starts the erase timer, a Message update does not, and other
        /// message types are ignored. The timer clears Message, so a StaticMessage set here stays.
        /// </summary>
        public void OnUtilityStatusMsg(E_UpdateMsgType msgType, string message)
        {
            switch (msgType)
            {
                case E_UpdateMsgType.Message:
                    {
                        MMS_Window_Model.GetInstance().Message = message;
                        break;
                    }

                case E_UpdateMsgType.StaticMessage:
                    {
                        MMS_Window_Model.GetInstance().StaticMessage = message;
                        OnTimerToEraseMessageBoxString();
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs after a delete: it turns multi-select off, clears the left selections, refreshes
        /// both sides and posts a completion message. An off-thread call is queued with BeginInvoke
        /// and returns at once, so the caller does not wait for the refresh.
        /// </summary>
        public void OnDeleteIsReady()
        {
            try
            {
                if (uiDispatcher != null && !uiDispatcher.CheckAccess())
                {
                    uiDispatcher.BeginInvoke(DispatcherPriority.Send, new OnUtilityEventIsReadyCallBack(OnDeleteIsReady));
                }
                else
                {
                    // Browser multi-select and the panel's button state are both reset so that
                    // they stay in step.
                    MultiSelectBothSet(false);
                    UtilitiesPanel.IsMultiSelectButtonChecked = false;

                    ClearBothSelections();

                    // The right side is refreshed first, then the left; RefreshLeftTabs already
                    // scrolls the left browser to the top, so the following ScrollLeftBrowserToTop
                    // scrolls it a second time.
                    RefreshRightTabs();

                    RefreshLeftTabs();

                    ScrollLeftBrowserToTop();
                    
                    // The completion text comes from localization; the erase timer started next
                    // clears Message, not this StaticMessage.
                    MMS_Window_Model.GetInstance().StaticMessage = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteOperationCompleted").InnerText;

                    OnTimerToEraseMessageBoxString();
                }

               
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Counterpart for copy completion: it also releases the copy button, then refreshes each
        /// of the four browsers that exists, right before left, and skips nulls. Unlike
        /// RefreshLeftTabs, this path does not scroll the left browser to the top.
        /// </summary>
        public void OnCopyPasteIsReady()
        {
            try
            {
                if (uiDispatcher != null && !uiDispatcher.CheckAccess())
                {
                    uiDispatcher.BeginInvoke(DispatcherPriority.Send, new OnUtilityEventIsReadyCallBack(OnCopyPasteIsReady));
                }
                else
                {
                    MultiSelectBothSet(false);
                    UtilitiesPanel.IsMultiSelectButtonChecked = false;
                    UtilitiesPanel.IsCopyButtonChecked = false;

                    ClearBothSelections();

                    if (FTPFileBrowserRight != null)
                    {
                        FTPFileBrowserRight.Refresh();
                    }
                    if (FTPFileBrowserLeft != null)
                    {
                        FTPFileBrowserLeft.Refresh();
                    }
                    if (FileBrowserRight != null)
                    {
                        FileBrowserRight.Refresh();
                    }
                    if (FileBrowserLeft != null)
                    {
                        FileBrowserLeft.Refresh();
                    }

                    MMS_Window_Model.GetInstance().StaticMessage = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationCompleted").InnerText;

                    OnTimerToEraseMessageBoxString();
                }

            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }

        }
        
        /// <summary>
        /// Called when the panel starts a paste. On the UI thread it runs UtilitiesPanel.Paste
        /// directly; otherwise it re-posts itself. The lock on this serialises concurrent callers
        /// only while they post or paste, and the queued call takes the lock again when it runs on
        /// the UI thread.
        /// </summary>
        public void OnCopyPasteStarted(ObservableCollection<string> srcPaths, string srcParentPath, string destPath)
        {
            try
            {
                lock (this)
                {
                    Console.WriteLine("OnCopyPasteStarted() @@@@@@@@@@@@@@@");

                    if (uiDispatcher != null && !uiDispatcher.CheckAccess())
                    {
                        // BeginInvoke's trailing params array supplies the remaining arguments, so
                        // the queued call receives srcPaths, srcParentPath and destPath in that
                        // order.
                        uiDispatcher.BeginInvoke(DispatcherPriority.Send, new OnUtilityPasteStartCallBack(OnCopyPasteStarted), srcPaths, new object[] { srcParentPath, destPath });
                    }
                    else
                    {
                        // This runs inside the lock, so the lock is held until Paste returns.
                        this.UtilitiesPanel.Paste(srcPaths, srcParentPath, destPath);
                    }

                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        
        /// <summary>
        /// Reacts to panel toggles. MultiSelect sets both left browsers to value, CreateFolder
        /// refreshes both sides, and Rename refreshes both sides and then clears the left
        /// selections. Other events are ignored, and value matters only for MultiSelect. Off-thread
        /// calls are queued like the other handlers.
        /// </summary>
        public void OnUtilityControlEvent(E_UtilityControlEvent utilityControlEvent, bool value)
        {
            try
            {
                if (uiDispatcher != null && !uiDispatcher.CheckAccess())
                {
                    // Same params packing as the paste handler: value travels in the array after
                    // utilityControlEvent.
                    uiDispatcher.BeginInvoke(DispatcherPriority.Send, new OnUtilityControlEventIsReadyCallBack(OnUtilityControlEvent), utilityControlEvent, new object[] { value });
                }
                else
                {
                    switch (utilityControlEvent)
                    {
                        case E_UtilityControlEvent.MultiSelect:
                            {
                                MultiSelectBothSet(value);
                              
                                break;
                            }
                        case E_UtilityControlEvent.CreateFolder:
                            {
                                RefreshRightTabs();
                                RefreshLeftTabs();
                                break;
                            }
                        case E_UtilityControlEvent.Rename:
                            {
                                RefreshRightTabs();
                                RefreshLeftTabs();
                                ClearBothSelections();
                                break;
                            }
                    }
                }

            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }

        }

        /// <summary>
        /// Only the left browsers take the multi-select mode; the right browsers keep theirs.
        /// </summary>
        public void MultiSelectBothSet(bool isChecked)
        {
            if (FileBrowserLeft != null)
            {
                FileBrowserLeft.IsMultiSelect = isChecked;
            }
            if (FTPFileBrowserLeft != null)
            {
                FTPFileBrowserLeft.IsMultiSelect = isChecked;
            }
        }
    
        /// <summary>
        /// Each call sets the interval to two seconds and starts the timer; the tick stops it, so
        /// each start gives one erase.
        /// </summary>
        public void OnTimerToEraseMessageBoxString()
        {
            // Timer will tick every n sec (sec specified below)
            TimerClock.Interval = TimeSpan.FromSeconds(2);
            TimerClock.Start();
        }

        /// <summary>
        /// Stopping first makes the timer fire once; only Message is cleared.
        /// </summary>
        public void EraseMessageBoxString_Tick(object sender, EventArgs e)
        {
            // Erase string after t sec for each log entry.
            TimerClock.Stop();
            MMS_Window_Model.GetInstance().Message = "";
        }


        /// <summary>
        /// Applies the paths stored in FileBrowserMasterModel and FTPFileBrowserMasterModel to the
        /// left browsers, reselects the left tab recorded by OnTabSelectionChanged, then refreshes
        /// both sides. Nothing happens until a left tab has been recorded.
        /// </summary>
        public void SyncAllFileBrowserCurrentPath()
        {
            try
            {
                if (FileBrowserMasterModel.Instance.MasterSelectedTabItem != null && FileBrowserMasterModel.Instance.MasterSelectedTabItem != null)
                {
                    // A browser already at the stored path is not sent to ChangePath again.
                    if (FileBrowserLeft.CurrentPath != FileBrowserMasterModel.Instance.MasterCurrentPath)
                        FileBrowserLeft.ChangePath(FileBrowserMasterModel.Instance.MasterCurrentPath);

                    if (FTPFileBrowserLeft.CurrentPath != FTPFileBrowserMasterModel.Instance.MasterCurrentPath)
                        FTPFileBrowserLeft.ChangePath(FTPFileBrowserMasterModel.Instance.MasterCurrentPath);

                    // For selecting left tab
                    if (FileBrowserMasterModel.Instance.MasterSelectedTabItem.Name == "PriRemoteStorage_Tab")
                        PriRemoteStorage_Tab.IsSelected = true;
                    else if (FileBrowserMasterModel.Instance.MasterSelectedTabItem.Name == "PriSystemStorage_Tab")
                        PriSystemStorage_Tab.IsSelected = true;

                    RefreshRightTabs();
                    RefreshLeftTabs();

                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        
        /// <summary>
        /// Path-changed handler: only a sender named "FileBrowserLeft" updates MasterCurrentPath,
        /// so moving around on the right never changes the synced path. A sender that is not a
        /// FileBrowser leaves fileBrowser null, and the resulting exception is logged.
        /// </summary>
        public void ChangedPath(object sender, string path)
        {
            try
            {
                bool isSWRStorage = false;

                FileBrowser fileBrowser = sender as FileBrowser;

                if (fileBrowser.Name == "FileBrowserLeft")
                    isSWRStorage = true;

                if (isSWRStorage)
                    FileBrowserMasterModel.Instance.MasterCurrentPath = path;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Decides whether a file extension shows on the page named by parentPageStr. Page keys are
        /// tested by substring in a fixed order and the first match decides, so a string containing
        /// two keys follows the earlier block. The comparison is case-insensitive through ToUpper.
        /// Unknown pages, and a null argument through the catch, give false.
        /// </summary>
        public static bool IsValidExtension(string ext, string parentPageStr)
        {
            try
            {
                // Example: ".lnk" becomes ".LNK" and is rejected, while ".txt" passes.
                if (parentPageStr.Contains("FileOps_AllFiles"))
                {
                    switch (ext.ToUpper())
                    {
                        case ".LNK":
                            return false;
                        default:
                            return true;
                    }
                }


                // Setup .GVS 
                if (parentPageStr.Contains("FileOps_UserSetups"))
                {

                    switch (ext.ToUpper())
                    {

                        case ".GVJ":
                        case ".GVC":
                        case ".GVS":
                        case ".GVM":
                        case ".GVZ":
                        case ".GVW":
                        case ".GVV":
                        // The empty case admits names with no extension; most page lists below
                        // accept their own types, ".GVV" and "".
                        case "":

                            return true;

                        default:

                            return false;

                    }

                }

                //Panel .PMEM

                if (parentPageStr.Contains("FileOps_PanelMEM"))
                {

                    switch (ext.ToUpper())
                    {
                        case ".PMEM":
                        case ".GVV":
                        case "":
                            return true;

                        default:
                            return false;

                    }

                }

                //Switcher EMEM .GVR
                if (parentPageStr.Contains("FileOps_EMEM"))
                {

                    switch (ext.ToUpper())
                    {

                        case ".GVR":
                        case ".GVV":
                        case "":

                            return true;

                        default:

                            return false;

                    }

                }
                //Switcher Macro .GVG
                if (parentPageStr.Contains("FileOps_Macros"))
                {

                    switch (ext.ToUpper())
                    {

                        case ".GVG":
                        case ".GVV":
                        case "":

                            return true;

                        default:

                            return false;

                    }

                }
                //Switcher Source Rules .GVL
                if (parentPageStr.Contains("FileOps_SourceRules"))
                {

                    switch (ext.ToUpper())
                    {

                        case ".GVL":
                        case ".GVV":
                        case "":

                            return true;

                        default:

                            return false;

                    }

                }
                //Switcher Source Table .GVT
                if (parentPageStr.Contains("FileOps_SourceTable"))
                {

                    switch (ext.ToUpper())
                    {

                        case ".GVT":
                        case ".GVV":
                        case "":

                            return true;

                        default:

                            return false;

                    }

                }


                //Panel Cues .GVB
                if (parentPageStr.Contains("FileOps_Cues"))
                {

                    switch (ext.ToUpper())
                    {

                        case ".GVB":
                        case ".GVV":
                        case "":

                            return true;

                        default:

                            return false;

                    }

                }
                // eDPM .DALNONEX
                if (parentPageStr.Contains("FileOps_eDPM"))
                {

                    switch (ext.ToUpper())
                    {

                        case ".DALNONEX":
                        case ".GVV":
                        case "":

                            return true;

                        default:

                            return false;

                    }

                }

                //Router MEM
                if (parentPageStr.Contains("FileOps_RouterMEM"))
                {

                    switch (ext.ToUpper())
                    {

                        case ".GVY":
                        case ".GVV":
                        case "":

                            return true;

                        default:

                            return false;



                    }

                }

                //Event and Snapshot files in Eng_SaveLoad
                if (parentPageStr.Contains("Eng_SaveLoad"))
                {

                    switch (ext.ToUpper())
                    {

                        case ".GVE":
                        case ".GVN":
                        case ".GVV":
                        case "":

                            return true;

                        default:

                            return false;

                    }

                }


                //Event list files
                if (parentPageStr.Contains("Devices_EventList_FileOps")) {

                    // Event-list pages accept ".GVP" and names with no extension, but not ".GVV".
                    switch (ext.ToUpper()) {

                        case ".GVP":
                        case "":

                            return true;

                        default:

                            return false;

                    }

                }

                //Event list for control window
                if (parentPageStr.Contains("Devices_Control_EventList_FileOps")) {

                    switch (ext.ToUpper()) {

                        case ".GVP":
                        case "":

                            return true;

                        default:

                            return false;

                    }

                }

                // Same rule as the all-files page: everything except ".LNK".
                if (parentPageStr.Contains("Eng_Status_FileOps"))
                {
                    switch (ext.ToUpper())
                    {
                        case ".LNK":
                            return false;
                        default:
                            return true;
                    }
                }


                //Show Files and AllFiles for .GVS & .GVM & .GVZ (Show folders and .GVW, .GVZ, .GVS and .GVM files) Also show .GVN, .GVE & .GVV and .GVJ

                if (parentPageStr.Contains("FileOps_ShowFiles"))
                {

                    // The widest list: the per-page extensions above plus ".GVU", ".GVQ" and
                    // ".ZGV".
                    switch (ext.ToUpper())
                    {

                        case ".GVS":
                        case ".GVU":
                        case ".GVM":
                        case ".GVZ":
                        case ".GVQ":
                        case ".GVW":
                        case ".GVE":
                        case ".GVN":
                        case ".GVP":
                        case ".GVG":
                        case ".GVY":
                        case ".GVR":
                        case ".GVB":
                        case ".PMEM":
                        case ".DALNONEX":
                        case ".GVL":
                        case ".GVV":
                        case "":
                        case ".GVJ":
                        case ".GVC":
                        case ".GVT":
                        case ".ZGV":

                            return true;

                        default:

                            return false;
                    }

                }

                if (parentPageStr.Contains("VideoIO_FileOps"))
                {

                    // Accepts only ".XLSX" and ".IPE"; unlike the other lists, a name with no
                    // extension is rejected here.
                    switch (ext.ToUpper())
                    {

                        case ".XLSX":
                        case ".IPE":

                            return true;

                        default:

                            return false;

                    }
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
            // Reached for pages that match no key, or after an exception.
            return false;

        }

        protected delegate void RefreshLeftTabsCallBack();
        protected delegate void ShowDialogBoxCallBack(string title, string msg, MessageBoxButton buttonType);
        protected delegate void UpdateInfoStatusCallBack(FileOpsInfoStatus infoStatus);
        protected delegate void ShowConfirmationDialogBoxCallBack(string title, string msg, MessageBoxButton buttonType);

        /// <summary>
        /// A left tab change clears that side's selections and becomes the master tab that
        /// SyncAllFileBrowserCurrentPath restores; a right tab change only clears the right side.
        /// </summary>
        public void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                TabControl CurrentTabControl = sender as TabControl;
                TabItem SelectedTab = CurrentTabControl.SelectedItem as TabItem;

                // SelectedItem may be null or not a TabItem; then nothing is done.
                if (SelectedTab != null)
                {
                    switch (CurrentTabControl.Name)
                    {
                        case "PriStorageType_Tab":
                            {
                                if (FTPFileBrowserLeft != null)
                                {
                                    FTPFileBrowserLeft.ClearSelection();
                                }

                                if (FileBrowserLeft != null)
                                {
                                    FileBrowserLeft.ClearSelection();
                                }

                                // Recorded only for the left control;
                                // SyncAllFileBrowserCurrentPath reselects this tab by its Name.
                                FileBrowserMasterModel.Instance.MasterSelectedTabItem = SelectedTab;
                            }
                            break;
                        case "SecStorageType_Tab":
                            {
                                if (FTPFileBrowserRight != null)
                                {
                                    FTPFileBrowserRight.ClearSelection();
                                }

                                if (FileBrowserRight != null)
                                {
                                    FileBrowserRight.ClearSelection();
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The first selected item is the target when it is a .GVV folder; otherwise the folder
        /// the selection was made in.
        /// </summary>
        protected string GetTargetDirectoryPath()
        {
            if (UtilitiesPanel.SrcPaths.Count > 0)
            {
                // Strips the parent path plus one separator character. Example: parent "C:\Show"
                // and first path "C:\Show\Day1.gvv" give "Day1.gvv" and extension ".gvv", so the
                // first path is returned, while "C:\Show\a.txt" returns "C:\Show". Only the first
                // selected item is examined.
                string fileName = UtilitiesPanel.SrcPaths[0].Substring(UtilitiesPanel.SrcParentPath.Length + 1);
                if (fileName.Contains("."))
                {
                    // LastIndexOf keeps only the final extension, so "a.b.gvv" still gives ".gvv".
                    int pos = fileName.LastIndexOf(".");
                    string ext = fileName.Substring(pos);
                    if (ext.ToUpper() == ".GVV")//Folder.
                    {
                        return UtilitiesPanel.SrcPaths[0];
                    }
                }
            }

            return UtilitiesPanel.SrcParentPath;
        }

        /// <summary>
        /// With the localized "current directory" choice the parent is used; otherwise the first
        /// selected item when it is a directory on FTP or on disk.
        /// </summary>
        protected string GetTargetDirectoryPathForReg(string targetLocation)
        {
            // The choice is compared with the localized label, so it must be that exact text to
            // select the parent; any other value tries the selection first.
            if (targetLocation != LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/CurrentDirectory").InnerText)//"Current directory"
            {
                if (UtilitiesPanel.SrcPaths.Count > 0)
                {
                    if (UtilitiesPanel.SrcPaths[0].StartsWith("ftp://"))
                    {
                        if (FTPManager.FtpIsDirectory(UtilitiesPanel.SrcPaths[0]))
                        {
                            return UtilitiesPanel.SrcPaths[0];
                        }
                    }
                    else
                    {
                        if (Directory.Exists(UtilitiesPanel.SrcPaths[0]))
                        {
                            return UtilitiesPanel.SrcPaths[0];
                        }
                    }
                }
            }
            return UtilitiesPanel.SrcParentPath;
        }

        /// <summary>
        /// Register range of the selected files of one type, each named as the type name, a
        /// number and the type's extension ("EMEM12.GVR" gives 12). Other files and numbers
        /// outside the type's default range are skipped.
        /// </summary>
        protected string GetSelectedRegRangeInString(SharedEnums.eFileTypes fileType)
        {
            // All three helpers map the same enum, and an unmapped type gives empty strings.
            // PanelMEM has an empty name, so its whole base name must be the number.
            string regFileType = GetRegFileTypeName(fileType);
            string ext = GetRegFileExt(fileType);
            string defaultRegRange = GetDefaultRegRange(fileType);
            List<int> regNumList = new List<int>();

            if (UtilitiesPanel.SrcPaths.Count > 0)
            {
                foreach (string path in UtilitiesPanel.SrcPaths)
                {
                    // Precondition: each path starts with SrcParentPath plus one separator;
                    // Substring throws otherwise, and that exception is not caught here.
                    string fileName = path.Substring(UtilitiesPanel.SrcParentPath.Length + 1);
                    if (fileName.Contains("."))
                    {
                        int pos = fileName.LastIndexOf(".");
                        string filenameWithoutExt = fileName.Remove(pos);
                        string sourceExt = fileName.Substring(pos);
                        // The value from GetRegFileExt is already upper case, so only the source
                        // side is converted.
                        if (sourceExt.ToUpper() == ext)
                        {
                            // The prefix is removed by its length only, not compared, so for
                            // Macro's five-letter "macro" both "MACRO7.GVG" and "ABCDE7.GVG" give
                            // 7. Names shorter than the prefix give "" and fail to parse.
                            string tmpReg = filenameWithoutExt.Length >= regFileType.Length ? filenameWithoutExt.Substring(regFileType.Length) : String.Empty;
                            int reg;
                            // Example: SourceMEM file "EMEM12.GVR" yields "12", which parses to 12
                            // and lies in 0-999, so it is kept; "EMEM1200.GVR" is dropped as out
                            // of range, and "EMEMx.GVR" fails to parse.
                            if (int.TryParse(tmpReg, out reg) && IsValidReg(reg, defaultRegRange))
                            {
                                regNumList.Add(reg);
                            }
                        }
                    }
                }
            }

            // The numbers are sorted before conversion; duplicates from repeated paths are not
            // removed here.
            regNumList = Macro_Numerical_Input.SortIntList(regNumList);
            return Macro_Numerical_Input.ConvertListToRegRange(regNumList);
        }

        /// <summary>
        /// Both right browsers are refreshed inside one try, so an exception from the FTP browser,
        /// including a null one, skips the disk browser.
        /// </summary>
        public void RefreshRightTabs()
        {
            try
            {
                FTPFileBrowserRight.Refresh();

                FileBrowserRight.Refresh();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Same single-try pattern on the left side, ending with a scroll of the left browser to
        /// the top.
        /// </summary>
        public void RefreshLeftTabs()
        {
            try
            {
                FTPFileBrowserLeft.Refresh();

                FileBrowserLeft.Refresh();

                ScrollLeftBrowserToTop();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// With the system tab selected the FTP browser is scrolled, with the remote tab selected
        /// the disk browser; when neither is selected nothing happens.
        /// </summary>
        public void ScrollLeftBrowserToTop()
        {
            try
            {
                if (this.PriSystemStorage_Tab.IsSelected)
                {
                    this.FTPFileBrowserLeft.ScrollToTopWorkaround();
                }
                else if (this.PriRemoteStorage_Tab.IsSelected)
                {
                    this.FileBrowserLeft.ScrollToTopWorkaround();
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Clears only the left browsers and skips nulls; right-side selections stay.
        /// </summary>
        public void ClearBothSelections()
        {
            if(FileBrowserLeft != null)
            {
                FileBrowserLeft.ClearSelection();
            }

            if (FTPFileBrowserLeft != null)
            {
                FTPFileBrowserLeft.ClearSelection();
            }
        }
        
        /// <summary>
        /// Handles the left FTP browser's status messages with the same rules as
        /// OnUtilityStatusMsg.
        /// </summary>
        public void OnFTPFileBrowserStatusMsg(E_UpdateMsgType msgType, string message)
        {
            switch (msgType)
            {
                case E_UpdateMsgType.Message:
                {
                    MMS_Window_Model.GetInstance().Message = message;
                    break;
                }

                case E_UpdateMsgType.StaticMessage:
                {
                    MMS_Window_Model.GetInstance().StaticMessage = message;
                    OnTimerToEraseMessageBoxString();

                    break;
                }
            }
        }

        /// <summary>
        /// Enter handler for the keyboard shown by SetFileName. It strips illegal characters, warns
        /// if any were removed, clears the left selections, hides the keyboard, detaches itself and
        /// leaves the cleaned name in keyboard.Tag. On failure Tag becomes empty, so SetFileName
        /// returns "".
        /// </summary>
        private void Keyboard_Enter(object sender, object value)
        {
            try
            {
                string userInput = (string)value;

                // remove all illegal character except space
                string validInput = RemoveIllegalCharacters(userInput, true);

                // The warning is shown but the cleaned name is still kept, and the user is not
                // asked again; for example "show/1" is stored as "show1".
                if (validInput != userInput)
                {
                    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
                    string msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/IllegalChar").InnerText;

                    this.ShowDialogBox(title, msg, MessageBoxButton.OK);
                }

                FTPFileBrowserLeft.ClearSelection();
                FileBrowserLeft.ClearSelection();

                keyboard.Visibility = Visibility.Hidden;

                keyboard.Enter -= new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);

                // Tag is written after the keyboard is hidden; SetFileName reads it once
                // ShowDialog returns.
                keyboard.Tag = validInput;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);

                keyboard.Visibility = Visibility.Hidden;

                keyboard.Enter -= new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);

                keyboard.Tag = String.Empty;


            }
        }

        /// <summary>
        /// Cancel handler: it hides the keyboard, detaches itself and sets Tag to empty, so
        /// SetFileName returns "", which CheckTargetPathEmpty rejects.
        /// </summary>
        private void Keyboard_Cancel(object sender)
        {
            try
            {
                keyboard.Visibility = Visibility.Hidden;

                keyboard.Cancel -= new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);

                keyboard.Tag = String.Empty;

            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);

                keyboard.Visibility = Visibility.Hidden;

                keyboard.Cancel -= new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);

                keyboard.Tag = String.Empty;

            }


        }

        /// <summary>
        /// Click handler for each dialog from ShowDialogBox: it records e.Result in Tag, detaches
        /// itself and closes the dialog. CheckTargetPathAvailable casts that Tag to
        /// System.Windows.Forms.DialogResult, so the result must be of that type.
        /// </summary>
        private void ErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                dialogBox.Tag = e.Result;

                dialogBox.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);

                dialogBox.Close();
            }
            catch(Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                dialogBox.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);

                dialogBox.Close();
            }
        }
        
        /// <summary>
        /// Removes every character found in the restricted set; when allowSpaces is false, spaces
        /// are removed as well. Example: "a/b c.d" with allowSpaces true gives "ab cd". An empty
        /// input returns "" at once, and exceptions, such as a null input, give "".
        /// </summary>
        private string RemoveIllegalCharacters(string oldName, bool allowSpaces)
        {
            try
            {
                string RESTRICTED_PATH_CHARACTERS = String.Empty;
                string charToCheck;
                string newName = oldName;
                int l;

                if (allowSpaces)
                {
                    // The set includes '.', so an extension typed by the user is stripped along
                    // with its dot.
                    RESTRICTED_PATH_CHARACTERS = @";:""<>*+=|?,\/.";
                }
                else
                {
                    RESTRICTED_PATH_CHARACTERS = @";:""<>*+=|?, \/."; // added space
                }

                l = oldName.Length;

                if (l == 0)
                    return "";

                for (int i = 0; i < l; i++)
                {
                    charToCheck = oldName[i].ToString();

                    if (RESTRICTED_PATH_CHARACTERS.Contains(charToCheck))
                    {
                        // After a removal, l shrinks and i steps back, so the character that slid
                        // into position i is checked next; this is how "a//b" loses both slashes.
                        oldName = oldName.Remove(i, 1); // Remove bad char
                        l--; // adjust length
                        i--; // Adjust iteration
                    }
                }

                return oldName;
            }
            catch(Exception e)
            {
                LogNut.LogManager.LogException(e);
                return "";
            }
        }

        /// <summary>
        /// Gives the prefix that comes before the register number in file names; PanelMEM and
        /// unlisted types have none.
        /// </summary>
        private string GetRegFileTypeName(SharedEnums.eFileTypes fileTypes)
        {
            switch(fileTypes)
            {
                case SharedEnums.eFileTypes.Macro:
                {
                    return "macro";
                }

                case SharedEnums.eFileTypes.SourceMEM:
                {
                    return "EMEM";
                }

                case SharedEnums.eFileTypes.RouterMEM:
                {
                    return "RMEM";
                }
                case SharedEnums.eFileTypes.Cue:
                {
                    return "CMEM";
                }
                case SharedEnums.eFileTypes.EDPM:
                {
                    return "EDPM";
                }
                case SharedEnums.eFileTypes.PanelMEM:
                {
                    return String.Empty;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Gives the upper-case extension for each register type, matching the per-page lists in
        /// IsValidExtension; unlisted types give "".
        /// </summary>
        private string GetRegFileExt(SharedEnums.eFileTypes fileType)
        {
            switch (fileType)
            {
                case SharedEnums.eFileTypes.Macro:
                    {
                        return ".GVG";
                    }

                case SharedEnums.eFileTypes.SourceMEM:
                    {
                        return ".GVR";
                    }

                case SharedEnums.eFileTypes.RouterMEM:
                    {
                        return ".GVY";
                    }
                case SharedEnums.eFileTypes.Cue:
                    {
                        return ".GVB";
                    }
                case SharedEnums.eFileTypes.EDPM:
                    {
                        return ".DALNONEX";
                    }
                case SharedEnums.eFileTypes.PanelMEM:
                    {
                        return ".PMEM";
                    }
            }
            return String.Empty;
        }



        /// <summary>
        /// Shows the keyboard filled with name and limited to 50 characters, and blocks in
        /// ShowDialog until Enter or Cancel handles it. It returns keyboard.Tag, which those
        /// handlers set to the cleaned name or "". Both handlers are added on every call.
        /// </summary>
        protected string SetFileName(string name)
        {

            keyboard.Owner = Application.Current.MainWindow;
            keyboard.Input = name;
            keyboard.InputLimit = 50;
            keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/EnterFileName").InnerText;
            keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);
            keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
            keyboard.ShowDialog();

            return keyboard.Tag.ToString();
        }

        //return true : good
        //return false : bad
        public bool CheckTargetPathEmpty(string targetPath)
        {
            // Null or empty shows a prompt asking for a file name and returns false; any other
            // string, even one of only spaces, passes.
            if (targetPath == String.Empty || targetPath == null)
            {
                string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
                string msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/PleaseEnterAFileName").InnerText;

                this.ShowDialogBox(title, msg, MessageBoxButton.OK);

                return false;
            }
            else
            {
                return true;
            }
        }

        //return true : good
        //return false : bad
        public bool CheckTargetPathAvailable(string targetPath)
        {
            //check for remote file Operations.
            if (targetPath.StartsWith("ftp://"))
            {

                // FTP target: an existing file or folder needs Yes on the overwrite confirmation.
                // ShowDialogBox blocks until it is answered, and the result is then read from
                // dialogBox.Tag. Yes gives true, and nothing is deleted on the FTP side.
                if (this.FTPManager.FtpFileOrFolderExists(targetPath))
                {

                    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;

                    string msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Overwrite").InnerText;

                    this.ShowDialogBox(title, msg, MessageBoxButton.YesNo);

                    System.Windows.Forms.DialogResult tag = (System.Windows.Forms.DialogResult)dialogBox.Tag;

                    if (tag == System.Windows.Forms.DialogResult.Yes)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // A targetPath without a '.' gives an empty ext, so nothing is created.
                    // Example: ".../show.gvv" gives ".gvv".
                    int extentPos = targetPath.LastIndexOf(".");
                    string ext = extentPos >= 0 ? targetPath.Substring(extentPos) : String.Empty;

                    if (ext.ToUpper() == ".GVV")
                    {
                        // A missing ".GVV" target is created as a folder before true is returned;
                        // other missing targets return true without anything being created.
                        this.FTPManager.FtpCreateFolder(targetPath);
                    }

                    return true;
                }
            }

            else
            {
                //local target due to copy back operation.
                if (Directory.Exists(targetPath) || File.Exists(targetPath))
                {
                    // Local target: same confirmation. On Yes, under Linux the existing target is
                    // removed with DeleteDirectory before true is returned; on other systems it is
                    // left in place.
                    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                    string msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Overwrite").InnerText;

                    this.ShowDialogBox(title, msg, MessageBoxButton.YesNo);

                    System.Windows.Forms.DialogResult tag = (System.Windows.Forms.DialogResult)dialogBox.Tag;

                    if (tag == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (MMS_Window_Model.GetInstance().IsLinux)
                        {
                            MMS_Master.Utility.FileFolderSystemHelper.DeleteDirectory(targetPath);
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Same extension rule as the FTP branch, using Directory.CreateDirectory; for
                    // example a missing "C:\Show\Day2.gvv" becomes a new folder.
                    int extentPos = targetPath.LastIndexOf(".");
                    string ext = extentPos >= 0 ? targetPath.Substring(extentPos) : String.Empty;

                    if (ext.ToUpper() == ".GVV")
                    {
                        Directory.CreateDirectory(targetPath);
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Builds and shows a modal dialog and keeps it in dialogBox. The icon is picked by
        /// comparing title with the localized Caution, Confirmation, Error, Information and Warning
        /// titles, so callers must pass those exact texts to get an icon. An Error title also sets
        /// the message font size to 14.
        /// </summary>
        public void ShowDialogBox(string title, string msg, MessageBoxButton buttonType)
        {
            dialogBox = new Dialog_Box(title, msg, buttonType);
            dialogBox.Owner = Application.Current.MainWindow;
            dialogBox.Topmost = true;

            if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText)
            {
                dialogBox.MMS_Icon = DialogBoxIcon.Caution;
            }
            else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText)
            {
                dialogBox.MMS_Icon = DialogBoxIcon.Confirmation;
            }
            else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText)
            {
                dialogBox.MMS_Icon = DialogBoxIcon.Error;
                dialogBox.messageTextBox.FontSize = 14;
            }
            else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText)
            {
                dialogBox.MMS_Icon = DialogBoxIcon.Info;
            }
            else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Warning").InnerText)
            {
                dialogBox.MMS_Icon = DialogBoxIcon.Warning;
            }
            else
            {
                dialogBox.MMS_Icon = DialogBoxIcon.None;
            }

            if (this.UtilitiesPanel != null)
            {
                if (!this.UtilitiesPanel.IsSWR)
                {
                    dialogBox.Type = "eDPM";
                }
            }

            // This handler stores the clicked result in Tag and closes the dialog, which ends
            // ShowDialog.
            dialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
            dialogBox.ShowDialog();
        }

        /// <summary>
        /// Successful and InProgress statuses go to the message window; every other status goes to
        /// the static message window.
        /// </summary>
        public void UpdateWindowStatus(FileOpsInfoStatus infoStatus)
        {
            try
            {
                if (infoStatus.Status == E_FileOpsStatus.Successful || infoStatus.Status == E_FileOpsStatus.InProgress)
                {
                    FileOpsInfoStatus.UpdateMessageWindow(infoStatus);
                }
                else
                {
                    FileOpsInfoStatus.UpdateStaticMessageWindow(infoStatus);
                }

            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Gives inclusive "low-high" ranges for IsValidReg; unlisted types give "".
        /// </summary>
        private string GetDefaultRegRange(SharedEnums.eFileTypes fileType)
        {
            switch (fileType)
            {
                case SharedEnums.eFileTypes.Macro:
                {
                    return "1-999";
                }
                case SharedEnums.eFileTypes.SourceMEM:
                {
                    return "0-999";
                }
                case SharedEnums.eFileTypes.RouterMEM:
                {
                    return "0-99";
                }
                case SharedEnums.eFileTypes.Cue:
                {
                    return "0-999";
                }
                case SharedEnums.eFileTypes.EDPM:
                {
                    return "0-999";
                }
                case SharedEnums.eFileTypes.PanelMEM:
                {
                    return "1-99";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Splits regRange at '-', treats the value after the dash (regMin) as the upper bound and
        /// the value before it (regMax) as the lower bound, and accepts reg between them,
        /// inclusive. Example: "0-99" accepts 0 and 99 and rejects 100 and -1. A range with no dash
        /// uses one number for both bounds, so only that number passes.
        /// </summary>
        public bool IsValidReg(int reg, string regRange)
        {
            string[] regArray = regRange.Split('-');

            int regMin = Convert.ToInt32(regArray[regArray.Length - 1]);

            int regMax = Convert.ToInt32(regArray[0]);

            if(reg > regMin || reg < regMax)
            {
                return false;
            }
            else
            {
                return true;
            }


        }



        /// <summary>
        /// True only while the global SystemConfigDiskStatus reads Cancelling; the other disk
        /// status properties are not consulted.
        /// </summary>
        private bool IsAnyFileOpsAborting()
        {
            if ((eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.SystemConfigDiskStatus.Property) == eDiskStatus.Cancelling)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false and shows the frame-busy error only when a cancel is in progress and no
        /// abort timer is running; it then starts the six-second timer. While that timer runs,
        /// further calls return true even if cancelling continues. With no cancel in progress it
        /// returns true.
        /// </summary>
        public bool IsCancelAllowed()
        {
            if (IsAnyFileOpsAborting() && (_abortTimer == null))
            {
                // The dialog is modal, so the timer starts only after the user closes it.
                ShowAbortErrorDialogBox();
                StartAbortTimer();
                return false;
            }
            else
                return true;
        }

        private void StartAbortTimer()
        {
            if (_abortTimer == null)
            {
                // 6000 ms is six seconds. No SynchronizingObject is set, so Elapsed is raised on a
                // thread-pool thread, not the UI thread.
                _abortTimer = new System.Timers.Timer(6000);// msec
                _abortTimer.Elapsed += new ElapsedEventHandler(OnAbortTimerElapsedEvent);
                _abortTimer.Start();
            }
        }

        /// <summary>
        /// Static because it belongs to the static timer. It stops and releases the timer, which
        /// lets IsCancelAllowed show the error again, then sets every disk status property listed
        /// here to null.
        /// </summary>
        private static void OnAbortTimerElapsedEvent(Object source, ElapsedEventArgs e)
        {
            _abortTimer.Stop();
            _abortTimer = null;

            // Reset all disk status properties
            SystemResources.Frame.FileIO_Global.SuiteConfigDiskStatus.Property = null;
            SystemResources.Frame.FileIO_Global.SystemConfigDiskStatus.Property = null;
            SystemResources.Frame.FileIO_Global.CMemDiskStatus.Property = null;
            SystemResources.Frame.FileIO_Global.EdpmDiskStatus.Property = null;
            SystemResources.Frame.FileIO_Global.EMemDiskStatus.Property = null;
            SystemResources.Frame.FileIO_Global.EventListDiskStatus.Property = null;
            SystemResources.Frame.FileIO_Global.MacroDiskStatus.Property = null;
            SystemResources.Frame.FileIO_Global.PanelConfigDiskStatus.Property = null;
            SystemResources.Frame.FileIO_Global.RMemDiskStatus.Property = null;
            SystemResources.Frame.FileIO_Global.SourceMemDiskStatus.Property = null;
            SystemResources.Frame.FileIO_Global.SourceRulesDiskStatus.Property = null;
            SystemResources.Frame.FileIO_Global.SourceTableDiskStatus.Property = null;
        }

        /// <summary>
        /// Builds its own Error dialog on abortDialogBox with the frame-busy text rather than using
        /// ShowDialogBox, so dialogBox and its Tag are not replaced.
        /// </summary>
        private void ShowAbortErrorDialogBox()
        {
            string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
            string msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/CancelFailedFrameBusy").InnerText;

            MessageBoxButton buttonType = MessageBoxButton.OK;

            abortDialogBox = new Dialog_Box(title, msg, buttonType);
            abortDialogBox.Owner = Application.Current.MainWindow;
            abortDialogBox.Topmost = true;
            abortDialogBox.MMS_Icon = DialogBoxIcon.Error;
            abortDialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(AbortErrorMessage_Dialog);

            if (!this.UtilitiesPanel.IsSWR)
            {
                abortDialogBox.Type = "eDPM";
            }
            abortDialogBox.ShowDialog();
        }

        /// <summary>
        /// Detaches itself and closes the abort dialog on any button; the result is not recorded.
        /// </summary>
        private void AbortErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                abortDialogBox.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(AbortErrorMessage_Dialog);

                abortDialogBox.Close();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                abortDialogBox.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(AbortErrorMessage_Dialog);

                abortDialogBox.Close();
            }
        }
    }
} 
