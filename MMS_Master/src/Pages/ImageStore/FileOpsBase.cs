/*
 * Shared logic for file-operation pages that show a local browser and an image-store or FTP
 * browser on each side, switched by primary and secondary storage tabs. A page passes its controls
 * to InitializeFileOpsBasePage and then calls SubscribeEvents. After that, copy, delete, status
 * and control events from the utilities panel reset selections, refresh the browsers and post
 * status text that a two-second timer clears. Helpers check free space before copying, filter
 * items by page-specific extensions, take file names from an on-screen keyboard, confirm
 * overwrites through a modal dialog and extract register numbers from selected file names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using MMS_Master;
using MMS_Master.CustomControls;
using MMS_Master.Pages.FileOps;
using System.IO;
using MMS_Master.Localization;
using SharedEnums;
using LogNut;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Members that touch the browsers, tabs or UtilitiesPanel expect InitializeFileOpsBasePage to
    /// have run first, because those fields stay null until it does.
    /// </summary>
    public class FileOpsBase
    {
        #region Global Declaration

        /// <summary>
        /// Set only by InitializeFileOpsBasePage. Its SrcPaths, SrcParentPath and DestPath describe
        /// the current selection and destination, and the space checks and register helpers read
        /// them.
        /// </summary>
        private UtilitiesPanel UtilitiesPanel;
        /// <summary>
        /// The left-hand browsers are the source side: multi-select, selection clearing, sorting
        /// and scrolling act on them rather than on the right-hand pair.
        /// </summary>
        private FileBrowser FileBrowserLeft;
        private FileBrowser FileBrowserRight;
        /// <summary>
        /// Image-store browser on the primary system-storage tab; OnSort_Click re-sorts the
        /// FTPFileBrowserModel held in its resources.
        /// </summary>
        private ImageStoreBrowser FTPFileBrowserLeft;
        private FTPFileBrowser FTPFileBrowserRight;
        /// <summary>
        /// The primary remote-storage tab pairs with the local FileBrowser and the system-storage
        /// tab with the image-store browser, as the sender-type checks in OnDirectoryLoading and
        /// OnDirectoryLoaded show.
        /// </summary>
        private TabItem PriRemoteStorage_Tab;
        private TabItem PriSystemStorage_Tab;
        private TabControl PriStorageType_Tab;
        /// <summary>
        /// The secondary tabs hold the destination browsers. When SecStorageType_Tab is not visible
        /// the page works in single-pane mode, and the directory-status checks compare against the
        /// source path instead of DestPath.
        /// </summary>
        private TabItem SecRemoteStorage_Tab;
        private TabItem SecSystemStorage_Tab;
        private TabControl SecStorageType_Tab;
        /// <summary>
        /// Separate from dialogBox, so showing the abort error leaves dialogBox and the result
        /// stored in its Tag untouched.
        /// </summary>
        private Dialog_Box abortDialogBox;
        /// <summary>
        /// Last dialog opened by ShowDialogBox. ErrorMessage_Dialog stores the clicked result in
        /// its Tag, and CheckTargetPathAvailable reads it after ShowDialog returns.
        /// </summary>
        private Dialog_Box dialogBox;
        /// <summary>
        /// One-shot timer. OnTimerToEraseMessageBoxString starts it with a two-second interval, and
        /// the tick handler stops it and clears Message.
        /// </summary>
        public DispatcherTimer TimerClock;

        /// <summary>
        /// A single keyboard instance is reused by every SetFileName call; its Tag carries the
        /// entered or cancelled value back to the caller.
        /// </summary>
        SWR_Keyboard_Input keyboard = new SWR_Keyboard_Input();
        protected FTPManager FTPManager = new FTPManager();
        protected HDMgr hdManager = new HDMgr();
        private FileOpsHelper fileOpsHelper = new FileOpsHelper();
        private string SuiteTempDir = string.Empty;
        /// <summary>
        /// Captured once at construction, so instances must be created while Application.Current
        /// exists. The handlers below compare the calling thread against it to decide whether to
        /// re-dispatch.
        /// </summary>
        private Dispatcher uiDispatcher = Application.Current.Dispatcher;

        #endregion

        #region Initialization

        public FileOpsBase()
        {
        }

        /// <summary>
        /// Must run before SubscribeEvents or any handler, since it fills the control fields and
        /// creates TimerClock.
        /// </summary>
        public void InitializeFileOpsBasePage(UtilitiesPanel UtilitiesPanel,
                                              FileBrowser FileBrowserLeft,
                                              FileBrowser FileBrowserRight,
                                              ImageStoreBrowser FTPFileBrowserLeft,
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

            this.TimerClock = new DispatcherTimer();
            // The tick handler is attached once here; each later start needs only Interval and
            // Start.
            TimerClock.Tick += new EventHandler(this.EraseMessageBoxString_Tick);
        }

        /// <summary>
        /// Hooks UtilitiesPanel's events to this object's handlers. Pair each call with
        /// UnSubscribeEvents; calling it twice makes each handler run twice per event.
        /// </summary>
        public void SubscribeEvents()
        {
            UtilitiesPanel.UtilityStatus += new UtilitiesPanel.UtilityStatusHandler(OnUtilityStatusMsg);
            UtilitiesPanel.CopyPasteIsReady += new UtilitiesPanel.CopyPasteIsReadyHandler(OnCopyPasteIsReady);
            UtilitiesPanel.CopyPasteStarted += new UtilitiesPanel.CopyPasteStartedHandler(OnCopyPasteStarted);
            UtilitiesPanel.DeleteIsReady += new UtilitiesPanel.DeleteIsReadyHandler(OnDeleteIsReady);
            UtilitiesPanel.UtilityControlEvent += new UtilitiesPanel.UtilityControlEventHandler(OnUtilityControlEvent);
        }

        /// <summary>
        /// Removal works with fresh delegate instances because delegates compare equal when their
        /// target and method match.
        /// </summary>
        public void UnSubscribeEvents()
        {
            UtilitiesPanel.UtilityStatus -= new UtilitiesPanel.UtilityStatusHandler(OnUtilityStatusMsg);
            UtilitiesPanel.CopyPasteIsReady -= new UtilitiesPanel.CopyPasteIsReadyHandler(OnCopyPasteIsReady);
            UtilitiesPanel.CopyPasteStarted -= new UtilitiesPanel.CopyPasteStartedHandler(OnCopyPasteStarted);
            UtilitiesPanel.DeleteIsReady -= new UtilitiesPanel.DeleteIsReadyHandler(OnDeleteIsReady);
            UtilitiesPanel.UtilityControlEvent -= new UtilitiesPanel.UtilityControlEventHandler(OnUtilityControlEvent);
        }

        /// <summary>
        /// Gets the size of the folder file.
        /// </summary>
        /// <param name="folderName">Provide the directory name to get its size.</param>
        /// <returns>(Long) Returns Folder file size. If it is empty, returns 0(bytes)</returns>
        public Int64 GetFolderFileSize(String folderName)
        {
            try
            {
                Int64 folderSize = 0;
                // A path that names a file returns just that file's length; anything else is
                // treated as a directory root.
                if (File.Exists(folderName))
                {
                    FileInfo file = new FileInfo(folderName);
                    folderSize += file.Length;
                }
                else
                {
                    // Walks the tree with an explicit stack instead of recursion, and 20 is only
                    // the starting capacity. Example: a root holding a.txt (100 bytes) and
                    // sub\b.txt (50 bytes) pops the root, adds 100 and pushes sub, then pops sub
                    // and adds 50, giving 150.
                    Stack<string> dirs = new Stack<string>(20);

                    dirs.Push(folderName);
                    while (dirs.Count > 0)
                    {
                        String currentDir = dirs.Pop();
                        String[] fileNames = Directory.GetFiles(currentDir, "*.*");
                        foreach (String fileName in fileNames)
                        {
                            FileInfo file = new FileInfo(fileName);
                            folderSize += file.Length;
                        }
                        String[] directories = Directory.GetDirectories(currentDir, "*.*");
                        foreach (String dir in directories)
                        {
                            dirs.Push(dir);
                        }
                    }
                }

                return folderSize;
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing path or a folder that cannot be listed, discards
                // the partial sum and reports 0. Callers therefore cannot tell an error from an
                // empty folder.
                LogManager.LogException(ex);
                return 0;
            }

        }

        /// <summary>
        /// Delegate used to re-enter OnIsFreeSpaceAvailableInFrame on the UI thread.
        /// </summary>
        private delegate bool OnIsFreeSpaceAvailableInFrameCallBack();
        public bool OnIsFreeSpaceAvailableInFrame()
        {
            try
            {
                // Invoke is synchronous, so a worker thread blocks until the UI thread has run the
                // check, possibly shown the dialog, and produced the bool.
                if (uiDispatcher != null && !uiDispatcher.CheckAccess())
                {
                    return (bool)uiDispatcher.Invoke(DispatcherPriority.Send, new OnIsFreeSpaceAvailableInFrameCallBack(OnIsFreeSpaceAvailableInFrame));
                }
                else
                {
                    String localIpAddress = FTPManager.GetLocalIp();
                    String frameIpAddress = FTPManager.GetFrameIp();

                    // The check runs only for a remote frame; a loopback or local frame address
                    // skips it and returns true.
                    if ((frameIpAddress != "127.0.0.1") && (frameIpAddress != localIpAddress))
                    {
                        Int64 availableFreeSpace = 0;
                        // Frame free space comes from a frame property converted to UInt32, while
                        // the source total is an Int64, so the comparison below widens the UInt32.
                        UInt32 frameFreeSpace = Convert.ToUInt32(SystemResources.Frame.SystemFileOpsMgr_Global.FrameCDriveFreeSpace.Property);

                        // Sums every selected source path. SelectedIndex 1 on the primary tab
                        // reads sizes from the local file system through GetFolderFileSize, and
                        // any other index asks FTPManager.
                        for (int count = 0; count < UtilitiesPanel.SrcPaths.Count; count++)
                        {
                            if (PriStorageType_Tab.SelectedIndex == 1)
                            {
                                availableFreeSpace += GetFolderFileSize(UtilitiesPanel.SrcPaths[count]);
                            }
                            else
                            {
                                availableFreeSpace += FTPManager.GetFolderFileSize(UtilitiesPanel.SrcPaths[count]);
                            }
                        }
                        // Example: sources totalling 5,000 with 5,500 free give 6,000 > 5,500, so
                        // the dialog shows and false is returned. With 6,000 free, 6,000 is not
                        // greater and the copy may proceed.
                        if (availableFreeSpace + 1000 > frameFreeSpace)//Keeps 1000 additional free space in Frame for keeping data safe.
                        {
                            Dialog_Box m_errorCheckCapacity_DialogBox = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText,
                            LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInFrameToProceed").InnerText, MessageBoxButton.OK);

                            m_errorCheckCapacity_DialogBox.Owner = Application.Current.MainWindow;
                            m_errorCheckCapacity_DialogBox.Topmost = true;
                            m_errorCheckCapacity_DialogBox.MMS_Icon = DialogBoxIcon.Info;

                            // IsSWR false switches the dialog's Type to "eDPM"; every dialog built
                            // in this class follows the same rule.
                            if (UtilitiesPanel.IsSWR == false)
                                m_errorCheckCapacity_DialogBox.Type = "eDPM";

                            m_errorCheckCapacity_DialogBox.ShowDialog();

                            return false;
                        }
                        return true;

                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // An exception, for example a property value that does not convert, is logged and
                // falls through to false, which blocks the operation.
                LogManager.LogException(ex);
            }
            return false;
        }

        private delegate bool OnIsFreeSpaceAvailableInHDCallBack();
        public bool OnIsFreeSpaceAvailableInHD()
        {
            try
            {
                if (uiDispatcher != null && !uiDispatcher.CheckAccess())
                {
                    // Same synchronous marshalling as the frame check, so the caller always
                    // receives the bool computed on the UI thread.
                    return (bool)uiDispatcher.Invoke(DispatcherPriority.Send, new OnIsFreeSpaceAvailableInHDCallBack(OnIsFreeSpaceAvailableInHD));
                }
                else
                {
                    Int64 availableFreeSpace = 0;
                    for (int count = 0; count < UtilitiesPanel.SrcPaths.Count; count++)
                    {
                        if (PriStorageType_Tab.SelectedIndex == 1)
                        {
                            availableFreeSpace += GetFolderFileSize(UtilitiesPanel.SrcPaths[count]);
                        }
                        else
                        {
                            availableFreeSpace += FTPManager.GetFolderFileSize(UtilitiesPanel.SrcPaths[count]);
                        }
                    }

                    // Unlike the frame check there is no address shortcut; FTPManager is always
                    // asked for the free space at the destination path.
                    Int64 HDFreeSpace = FTPManager.HDGetAvailableFreeSpace(UtilitiesPanel.DestPath);

                    // Same 1000 margin. Example: sources of 2,000 fail against 2,999 free (3,000 >
                    // 2,999) and pass against 3,000 free.
                    if ((availableFreeSpace + 1000) > HDFreeSpace)//File size in HD has 1000 Bytes additional free space for keeping data safe.
                    {
                        Dialog_Box m_errorCheckCapacity_DialogBox = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText,
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInRemoteStorageToProceed").InnerText, MessageBoxButton.OK);

                        m_errorCheckCapacity_DialogBox.Owner = Application.Current.MainWindow;
                        m_errorCheckCapacity_DialogBox.Topmost = true;
                        m_errorCheckCapacity_DialogBox.MMS_Icon = DialogBoxIcon.Info;

                        if (UtilitiesPanel.IsSWR == false)
                            m_errorCheckCapacity_DialogBox.Type = "eDPM";

                        m_errorCheckCapacity_DialogBox.ShowDialog();

                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }

        /// <summary>
        /// Reads the frame's operational flag. Convert.ToBoolean throws if the property value
        /// cannot be converted, and nothing here catches it.
        /// </summary>
        public Boolean IsSwitcherFullyOperational()
        {
            return Convert.ToBoolean(SystemResources.Frame.SystemFileOpsMgr_Global.SwitcherFullyOperational.Property);
        }

        /// <summary>
        /// Only Saving and Loading can pass. Each accepts its own pass value or the combined
        /// Save_Load_OK, and every other operation falls through to false.
        /// </summary>
        public Boolean IsDiskOperationMemoryStatusPermitted(E_FileOpsOperation operation)
        {
            // The frame property holds the numeric status. Enum.ToObject maps it to
            // MemoryCheckResult without checking that the value is defined, so an unknown number
            // matches none of the comparisons below and yields false.
            MemoryCheckResult diskOpsMemoryStatus = (MemoryCheckResult)Enum.ToObject(typeof(MemoryCheckResult), SystemResources.Frame.SystemFileOpsMgr_Global.DiskOperationMemoryStatus.Property);

            switch (operation)
            {
                case E_FileOpsOperation.Saving:
                    if (diskOpsMemoryStatus == MemoryCheckResult.Pass_Save || diskOpsMemoryStatus == MemoryCheckResult.Save_Load_OK)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case E_FileOpsOperation.Loading:
                    if (diskOpsMemoryStatus == MemoryCheckResult.Pass_Load || diskOpsMemoryStatus == MemoryCheckResult.Save_Load_OK)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Message text is shown as is. StaticMessage text also starts the clear timer, whose tick
        /// empties Message rather than StaticMessage.
        /// </summary>
        public void OnUtilityStatusMsg(E_UpdateMsgType msgType, String message)
        {
            switch (msgType)
            {
                case E_UpdateMsgType.Message:
                    MMS_Window_Model.GetInstance().Message = message;
                    break;
                case E_UpdateMsgType.StaticMessage:
                    MMS_Window_Model.GetInstance().StaticMessage = message;
                    OnTimerToEraseMessageBoxString();
                    break;
            }
        }

        /// <summary>
        /// Shared by OnDeleteIsReady and OnCopyPasteIsReady so that each can re-enter itself on the
        /// UI thread.
        /// </summary>
        private delegate void OnUtilityEventIsReadyCallBack();
        public void OnDeleteIsReady()
        {
            try
            {
                // BeginInvoke queues the call and returns at once, so the raising thread does not
                // wait for the refresh.
                if (uiDispatcher != null && !uiDispatcher.CheckAccess())
                {
                    uiDispatcher.BeginInvoke(DispatcherPriority.Send, new OnUtilityEventIsReadyCallBack(OnDeleteIsReady));
                }
                else
                {
                    // Leaves multi-select and unchecks its button, drops selections that may point
                    // at deleted items, and reloads both sides before posting the completion text
                    // and starting the clear timer.
                    MultiSelectBothSet(false);
                    UtilitiesPanel.IsMultiSelectButtonChecked = false;
                    ClearBothSelections();
                    RefreshRightTabs();
                    RefreshLeftTabs();
                    ScrollLeftBrowserToTop();
                    MMS_Window_Model.GetInstance().StaticMessage = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteOperationCompleted").InnerText;//"Delete Operation Completed.";
                    OnTimerToEraseMessageBoxString();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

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
                    // Same reset as after a delete, plus unchecking the copy button. Each browser
                    // is refreshed only when its field is set, unlike in RefreshLeftTabs and
                    // RefreshRightTabs.
                    MultiSelectBothSet(false);
                    UtilitiesPanel.IsMultiSelectButtonChecked = false;
                    UtilitiesPanel.IsCopyButtonChecked = false;
                    ClearBothSelections();

                    if (FTPFileBrowserRight != null)
                        FTPFileBrowserRight.Refresh();
                    if (FTPFileBrowserLeft != null)
                        FTPFileBrowserLeft.Refresh();
                    if (FileBrowserRight != null)
                        FileBrowserRight.Refresh();
                    if (FileBrowserLeft != null)
                        FileBrowserLeft.Refresh();
                    MMS_Window_Model.GetInstance().StaticMessage = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationCompleted").InnerText;//"Copy Operation Completed.";
                    OnTimerToEraseMessageBoxString();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private delegate void OnUtilityPasteStartCallBack(ObservableCollection<string> srcPaths, string srcParentPath, string destPath);
        public void OnCopyPasteStarted(ObservableCollection<string> srcPaths, string srcParentPath, string destPath)
        {
            try
            {
                // The lock covers only the dispatch decision. When called off the UI thread the
                // paste runs later, after the lock has been released.
                lock (this)
                {
                    Console.WriteLine("OnCopyPasteStarted() @@@@@@@@@@@@@@@");

                    if (uiDispatcher != null && !uiDispatcher.CheckAccess())
                    {
                        // BeginInvoke's params overload passes srcPaths as the first argument and
                        // the array as the rest, so the re-entered call receives srcPaths,
                        // srcParentPath and destPath in that order.
                        uiDispatcher.BeginInvoke(DispatcherPriority.Send, new OnUtilityPasteStartCallBack(OnCopyPasteStarted), srcPaths, new object[] { srcParentPath, destPath });
                    }
                    else
                    {
                        // On the UI thread the work goes straight back to UtilitiesPanel.Paste.
                        UtilitiesPanel.Paste(srcPaths, srcParentPath, destPath);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private delegate void OnUtilityControlEventIsReadyCallBack(E_UtilityControlEvent utilityControlEvent, bool value);
        public void OnUtilityControlEvent(E_UtilityControlEvent utilityControlEvent, bool value)
        {
            try
            {
                if (uiDispatcher != null && !uiDispatcher.CheckAccess())
                {
                    // Arguments travel as in OnCopyPasteStarted: the event kind first, then value
                    // inside the trailing array.
                    uiDispatcher.BeginInvoke(DispatcherPriority.Send, new OnUtilityControlEventIsReadyCallBack(OnUtilityControlEvent), utilityControlEvent, new object[] { value });
                }
                else
                {
                    switch (utilityControlEvent)
                    {
                        // MultiSelect mirrors the flag onto the left browsers. CreateFolder and
                        // Rename reload both sides, and Rename also clears selections because the
                        // renamed item's old path no longer exists. Other events are ignored.
                        case E_UtilityControlEvent.MultiSelect:
                            MultiSelectBothSet(value);
                            break;
                        case E_UtilityControlEvent.CreateFolder:
                            RefreshRightTabs();
                            RefreshLeftTabs();
                            break;
                        case E_UtilityControlEvent.Rename:
                            RefreshRightTabs();
                            RefreshLeftTabs();
                            ClearBothSelections();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Only the left (source) browsers change; the right side keeps its own mode.
        /// </summary>
        private delegate void MultiSelectBothSetCallBack(Boolean isChecked);
        public void MultiSelectBothSet(Boolean isChecked)
        {
            FileBrowserLeft.IsMultiSelect = isChecked;
            FTPFileBrowserLeft.IsMultiSelect = isChecked;
        }

        /// <summary>
        /// Restarts the two-second countdown. The tick stops the timer, so each start produces one
        /// tick.
        /// </summary>
        public void OnTimerToEraseMessageBoxString()
        {
            TimerClock.Interval = TimeSpan.FromSeconds(2);
            TimerClock.Start();
        }

        public void EraseMessageBoxString_Tick(Object sender, EventArgs e)
        {
            TimerClock.Stop();
            MMS_Window_Model.GetInstance().Message = "";
        }

        /// <summary>
        /// Shows the localized changing-directory text when a browser starts loading a path that
        /// differs from the panel's current one. Browsers are told apart by their exact runtime
        /// type name, so a subclass of either browser matches neither branch.
        /// </summary>
        private void OnDirectoryLoading(Object sender, String path)
        {
            try
            {
                if (PriSystemStorage_Tab != null && SecSystemStorage_Tab != null && PriRemoteStorage_Tab != null && SecRemoteStorage_Tab != null
                    && SecStorageType_Tab != null && UtilitiesPanel != null)
                {
                    Type senderType = sender.GetType();

                    if (senderType.Name == "FTPFileBrowser")
                    {
                        // In single-pane mode (secondary tabs hidden), the image-store browser's
                        // path is compared with SrcParentPath while the primary system tab is
                        // selected.
                        if (SecStorageType_Tab.Visibility != Visibility.Visible &&
                            PriSystemStorage_Tab.IsSelected == true)
                        {
                            if (UtilitiesPanel.SrcParentPath != path)
                                MMS_Window_Model.GetInstance().Message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ChangingDirectory").InnerText;//"Changing directory.";
                        }

                        // In two-pane mode the same text appears when the secondary system tab is
                        // selected and the path differs from DestPath.
                        if (SecStorageType_Tab.Visibility == Visibility.Visible &&
                            SecSystemStorage_Tab.IsSelected == true)
                        {
                            if (UtilitiesPanel.DestPath != path)
                                MMS_Window_Model.GetInstance().Message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ChangingDirectory").InnerText;//"Changing directory.";
                        }
                    }
                    else if (senderType.Name == "FileBrowser")
                    {
                        // The local browser follows the same two rules, using the remote-storage
                        // tabs.
                        if (SecStorageType_Tab.Visibility != Visibility.Visible &&
                            PriRemoteStorage_Tab.IsSelected == true)
                        {
                            if (UtilitiesPanel.SrcParentPath != path)
                                MMS_Window_Model.GetInstance().Message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ChangingDirectory").InnerText;//"Changing directory.";
                        }

                        if (SecStorageType_Tab.Visibility == Visibility.Visible &&
                            SecRemoteStorage_Tab.IsSelected == true)
                        {
                            if (UtilitiesPanel.DestPath != path)
                                MMS_Window_Model.GetInstance().Message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ChangingDirectory").InnerText;//"Changing directory.";
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Counterpart of OnDirectoryLoading: once a browser or its model finishes loading, the
        /// text is removed only if Message still contains it, so a different message posted in
        /// between survives. Model type names are accepted here too, and the secondary tab's
        /// visibility is not checked.
        /// </summary>
        private void OnDirectoryLoaded(Object sender, String path)
        {
            try
            {
                if (PriSystemStorage_Tab != null && SecSystemStorage_Tab != null && PriRemoteStorage_Tab != null && SecRemoteStorage_Tab != null)
                {
                    Type senderType = sender.GetType();                    

                    if (senderType.Name == "FTPFileBrowserModel" || senderType.Name == "FTPFileBrowser")
                    {
                        if (PriSystemStorage_Tab.IsSelected == true || SecSystemStorage_Tab.IsSelected == true)
                        {
                            if (MMS_Window_Model.GetInstance().Message.Contains(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ChangingDirectory").InnerText))//"Changing directory."
                                MMS_Window_Model.GetInstance().Message = String.Empty;
                        }
                    }
                    else if (senderType.Name == "FileBrowserModel" || senderType.Name == "FileBrowser")
                    {
                        if (PriRemoteStorage_Tab.IsSelected == true || SecRemoteStorage_Tab.IsSelected == true)
                        {
                            if (MMS_Window_Model.GetInstance().Message.Contains(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ChangingDirectory").InnerText))// "Changing directory."
                                MMS_Window_Model.GetInstance().Message = String.Empty;
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Brings the left browsers back to the paths and tab last recorded in the master models,
        /// which ChangedPath and OnTabSelectionChanged keep up to date, then reloads both sides.
        /// ChangePath is called only when the path actually differs.
        /// </summary>
        public void SyncAllFileBrowserCurrentPath()
        {
            try
            {
                if (FileBrowserMasterModel.Instance.MasterSelectedTabItem != null && FileBrowserMasterModel.Instance.MasterSelectedTabItem != null)
                {
                    if (FileBrowserLeft.CurrentPath != FileBrowserMasterModel.Instance.MasterCurrentPath)
                        FileBrowserLeft.ChangePath(FileBrowserMasterModel.Instance.MasterCurrentPath);

                    if (FTPFileBrowserLeft.CurrentPath != FTPFileBrowserMasterModel.Instance.MasterCurrentPath)
                        FTPFileBrowserLeft.ChangePath(FTPFileBrowserMasterModel.Instance.MasterCurrentPath);

                    // The tab is matched by its Name; a recorded tab with any other name leaves
                    // the current selection as it is.
                    if (FileBrowserMasterModel.Instance.MasterSelectedTabItem.Name == "PriRemoteStorage_Tab")
                        PriRemoteStorage_Tab.IsSelected = true;
                    else if (FileBrowserMasterModel.Instance.MasterSelectedTabItem.Name == "PriSystemStorage_Tab")
                        PriSystemStorage_Tab.IsSelected = true;
                    
                    RefreshRightTabs();
                    RefreshLeftTabs();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Records only the left local browser's path as the master path. A sender that is not a
        /// FileBrowser gives null, and the resulting exception is logged.
        /// </summary>
        protected void ChangedPath(Object sender, String path)
        {
            try
            {
                FileBrowser registeredFileBrowser;
                registeredFileBrowser = sender as FileBrowser;

                if (registeredFileBrowser.Name == "FileBrowserLeft")
                {
                    FileBrowserMasterModel.Instance.MasterCurrentPath = path;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Decides whether an extension is shown on a page. Pages are recognised by substring in
        /// parentPageStr, tested top to bottom, and the first match decides; an unrecognised page
        /// returns false. Comparison is case-insensitive through ToUpper.
        /// </summary>
        public static Boolean IsValidExtension(String ext, String parentPageStr)
        {
            try
            {
                // All-files pages accept everything except shortcuts (.LNK); Eng_Status_FileOps
                // further down uses the same rule.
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
                else if (parentPageStr.Contains("FileOps_UserSetups"))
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
                        // Most pages accept the empty extension so that extensionless items stay
                        // visible, and accept .GVV alongside their own types;
                        // CheckTargetPathAvailable and GetTargetDirectoryPath treat .GVV as a
                        // folder.
                        case "":
                            return true;
                        default:
                            return false;
                    }
                }
                else if (parentPageStr.Contains("FileOps_PanelMEM"))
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
                else if (parentPageStr.Contains("FileOps_EMEM"))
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
                else if (parentPageStr.Contains("FileOps_Macros"))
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
                else if (parentPageStr.Contains("FileOps_SourceRules"))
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
                else if (parentPageStr.Contains("FileOps_SourceTable"))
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
                else if (parentPageStr.Contains("FileOps_Cues"))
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
                else if (parentPageStr.Contains("FileOps_eDPM"))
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
                else if (parentPageStr.Contains("FileOps_RouterMEM"))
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
                else if (parentPageStr.Contains("Eng_SaveLoad"))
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
                else if (parentPageStr.Contains("Devices_EventList_FileOps"))
                {
                    // The event-list page accepts .GVP and no extension, but not .GVV.
                    switch (ext.ToUpper())
                    {
                        case ".GVP":
                        case "":
                            return true;
                        default:
                            return false;
                    }
                }
                else if (parentPageStr.Contains("Eng_Status_FileOps"))
                {
                    switch (ext.ToUpper())
                    {                        
                        case ".LNK":
                            return false;
                        default:
                            return true;
                    }
                }
                else if(parentPageStr.Contains("FileOps_ShowFiles"))
                {
                    // Show-files pages accept every extension listed for the typed pages above,
                    // plus .GVU, .GVQ and .CUBE.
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
                        case ".CUBE":
                            return true;
                        default:
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // A null ext or parentPageStr ends up here, and the item is rejected.
                LogManager.LogException(ex);
            }            
            return false;
        }

        private void FileBrowser_Filter(Object sender, FilterEventArgs e)
        {
            try
            {
                //FilterItem The filtered item in the list

                if (UtilitiesPanel != null)
                {
                    IBrowserItem pbi = e.Item as IBrowserItem;
                    // ToString() supplies the page identity. It is the runtime type's full name
                    // unless a derived page overrides it, and IsValidExtension matches page names
                    // inside it.
                    string parentPageStr = ToString();

                    //List is sorted in the SortOrder method of FileBrowserModel. Here we only need to detemine whether item object
                    //is a directory or a file, then to display proper ones.
                    //When the item is a real Drive, the pbi.FullName will be the Drive.
                    foreach (DriveInfo driveInfo in DriveInfo.GetDrives())
                    {
                        // Drive roots are always shown, before any extension logic runs.
                        if (pbi.FullName.Equals(driveInfo.Name))
                        {
                            e.Accepted = true;
                            return;
                        }
                    }

                    if (Directory.Exists(pbi.FullName))
                    {
                        // Takes the folder's last path segment and the text after its final dot.
                        // Example: C:\Data\Show1.GVV gives "GVV", while a plain folder
                        // C:\Data\Shows gives "Shows", so IsABundle sees ".Shows".
                        string[] pbit = pbi.FullName.Split('\\');
                        pbit = pbit[pbit.Length - 1].Split('.');
                        if (!fileOpsHelper.IsABundle("." + pbit[pbit.Length - 1]))//showing directory only if they are directory not bundle
                        {
                            e.Accepted = true;
                        }
                        else
                        {
                            // Bundles are directories filtered like files by their extension, so a
                            // .GVV folder shows only on pages that list .GVV.
                            string filenameWithoutPath = pbit[pbit.Length - 1];
                            if (IsValidExtension("." + filenameWithoutPath, parentPageStr))
                            {
                                e.Accepted = true;
                            }
                            else
                                e.Accepted = false; 
                        }
                    }
                    else if (File.Exists(pbi.FullName))
                    {
                        // Files use FileInfo.Extension, which includes the dot and is empty for
                        // names without one.
                        FileInfo fi = new FileInfo(pbi.FullName);
                        if (IsValidExtension(fi.Extension, parentPageStr))
                        {
                            e.Accepted = true;
                        }
                        else
                            e.Accepted = false;
                    }
                    else
                    {
                        //either it's directory nor file. strange case. 
                        e.Accepted = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void FTPFileBrowser_Filter(Object sender, FilterEventArgs e)
        {
            // The cast happens outside the try, but a null item fails only at the FullName access
            // inside it, where the exception is logged.
            IFTPBrowserItem pbi = e.Item as IFTPBrowserItem;
            try
            {
                string curpath = ToString();
                string[] pbit = pbi.FullName.Split('/');

                if (!pbit[pbit.Length - 1].Contains("."))
                {
                    e.Accepted = true;
                }
                else
                {
                    pbit = pbit[pbit.Length - 1].Split('.');
                    if (IsValidExtension("." + pbit[pbit.Length - 1], curpath))
                    {
                        e.Accepted = true;
                    }
                    else
                        e.Accepted = false;
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reacts only to the two storage tab controls, identified by Name; switching storage type
        /// clears the selections on that side. The primary tab choice is saved in the master model
        /// for SyncAllFileBrowserCurrentPath, but the secondary choice is not stored.
        /// </summary>
        public void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                TabControl CurrentTabControl = sender as TabControl;
                TabItem SelectedTab = CurrentTabControl.SelectedItem as TabItem;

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
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Applies sort settings to the left local browser and to the image-store browser's model,
        /// looked up in its resources under "FTPFileBrowserModel". Type and name sorts reset
        /// reverse order; ReverseOrder_btn sets it and keeps the current sort type.
        /// </summary>
        public void OnSort_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Radio_Button temp_MMS_Radio_Button = sender as MMS_Radio_Button;
                FTPFileBrowserModel tempFTPFileBrowserModel = FTPFileBrowserLeft.Resources["FTPFileBrowserModel"] as FTPFileBrowserModel;
                String tempPath = "";

                switch (temp_MMS_Radio_Button.Name)
                {
                    case "SortType_btn":
                        FileBrowserLeft.IsReverse = false;
                        tempFTPFileBrowserModel.IsReverse = false;
                        FileBrowserLeft.SortType = FileSorter.E_SortType.Type;
                        tempFTPFileBrowserModel.SortType = FileSorter.E_SortType.Type;
                        // CurrentPath is read and written back unchanged after the sort fields
                        // change; the local browser gets no such step.
                        tempPath = tempFTPFileBrowserModel.CurrentPath;
                        tempFTPFileBrowserModel.CurrentPath = tempPath;                        
                        break;
                    case "SortName_btn":
                        FileBrowserLeft.IsReverse = false;
                        tempFTPFileBrowserModel.IsReverse = false;
                        FileBrowserLeft.SortType = FileSorter.E_SortType.Name;
                        tempFTPFileBrowserModel.SortType = FileSorter.E_SortType.Name;
                        tempPath = tempFTPFileBrowserModel.CurrentPath;
                        tempFTPFileBrowserModel.CurrentPath = tempPath;
                        break;
                    case "ReverseOrder_btn":
                        FileBrowserLeft.IsReverse = true;
                        tempFTPFileBrowserModel.IsReverse = true;
                        tempPath = tempFTPFileBrowserModel.CurrentPath;
                        tempFTPFileBrowserModel.CurrentPath = tempPath;
                        break;
                }
  
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected delegate void RefreshLeftTabsCallBack();

        /// <summary>
        /// There are no null checks: if the first browser is null the exception is logged and the
        /// second is not refreshed.
        /// </summary>
        public void RefreshRightTabs()
        {
            try
            {
                FTPFileBrowserRight.Refresh();
                FileBrowserRight.Refresh();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reloads the left side, then scrolls the local browser to the top when its tab is
        /// showing.
        /// </summary>
        public void RefreshLeftTabs()
        {
            try
            {
                FTPFileBrowserLeft.Refresh();
                FileBrowserLeft.Refresh();
                ScrollLeftBrowserToTop();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Scrolls only when the primary remote-storage tab, the one holding FileBrowserLeft, is
        /// selected.
        /// </summary>
        public void ScrollLeftBrowserToTop()
        {
            try
            {
                if (PriRemoteStorage_Tab.IsSelected == true)
                {
                    FileBrowserLeft.ScrollToTopWorkaround();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clears only the left (source) browsers, each one only if present.
        /// </summary>
        public void ClearBothSelections()
        {
            if (FileBrowserLeft != null)
            {
                FileBrowserLeft.ClearSelection();                
            }
            if (FTPFileBrowserLeft != null)
            {
                FTPFileBrowserLeft.ClearSelection();
            }
        }

        /// <summary>
        /// Same routing as OnUtilityStatusMsg, for status raised by an FTP browser.
        /// </summary>
        public void OnFTPFileBrowserStatusMsg(E_UpdateMsgType msgType, String message)
        {
            switch (msgType)
            {
                case E_UpdateMsgType.Message:
                    MMS_Window_Model.GetInstance().Message = message;
                    break;
                case E_UpdateMsgType.StaticMessage:
                    MMS_Window_Model.GetInstance().StaticMessage = message;
                    OnTimerToEraseMessageBoxString();
                    break;
            }
        }

        #region Keyboard

        /// <summary>
        /// Enter handler for the on-screen keyboard. It cleans the typed name and warns if anything
        /// was removed, then hides the keyboard and leaves the cleaned text in its Tag for
        /// SetFileName to return.
        /// </summary>
        private void Keyboard_Enter(Object sender, Object value)
        {
            string tempValue = RemoveIllegalCharacters((string)value, true);
            if (tempValue != (string)value)
            {
                //The file name has some illegal charaters.
                string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
                string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/IllegalChar").InnerText;
                ShowDialogBox(title, message, MessageBoxButton.OK);
            }

            FTPFileBrowserLeft.ClearSelection();
            FileBrowserLeft.ClearSelection();
            keyboard.Visibility = Visibility.Hidden;
            // Detaches itself, so the next SetFileName call, which subscribes again, does not run
            // this handler twice.
            keyboard.Enter -= new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);
            keyboard.Tag = tempValue;
        }

        private void Keyboard_Cancel(Object sender)
        {
            keyboard.Visibility = Visibility.Hidden;
            keyboard.Cancel -= new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
            keyboard.Tag = String.Empty;
        }

        /// <summary>
        /// Stores the button result in the dialog's Tag before closing; this is how ShowDialogBox
        /// callers learn the answer once ShowDialog returns.
        /// </summary>
        private void ErrorMessage_Dialog(Object sender, DialogBoxEventArgs e)
        {
            dialogBox.Tag = e.Result;
            dialogBox.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(this.ErrorMessage_Dialog);
            dialogBox.Close();
        }

        /// <summary>
        /// Strips every character found in illegalChars; allowSpaces only decides whether the space
        /// belongs to that set. The dot is always removed, so a typed extension does not survive.
        /// </summary>
        private String RemoveIllegalCharacters(String oldName, Boolean allowSpaces)
        {
            String illegalChars;            
            String oldNameChar = oldName;
            char tempChar;
            String newName = oldName;

            if (allowSpaces)
                illegalChars = ";:\"\"<>*+=|?,\\/.";
            else
                illegalChars = ";:\"\"<>*+=|?, \\/.";

            

            int oldLength = oldName.Length;
            if (oldLength == 0)
                return ""; // string is empty

            // After a removal, i is stepped back so the character that slid into position i is
            // checked too. Example: "a::b" loses ':' at index 1 and becomes "a:b"; index 1 is
            // checked again, that ':' is removed, and the result is "ab".
            int i = 0;
            while (i < oldLength)
            {
                tempChar = oldName[i];
                oldNameChar = tempChar.ToString();
                if (illegalChars.Contains(oldNameChar))
                {
                    oldName = oldName.Remove(i, 1);
                    oldLength--;
                    i--;
                }

                i++;
            }

            return oldName;
        }

        /// <summary>
        /// Gives the name prefix of register files for each type. eFileNone and unknown types give
        /// an empty prefix, which GetSelectedRegRangeInString then strips as zero characters.
        /// </summary>
        private String GetRegFileTypeName(eFileTypes fileTypes)
        {
            switch (fileTypes)
            {
                case eFileTypes.eFileMacro:
                    return "macro";
                case eFileTypes.eFileEMem:
                    return "EMEM";
                case eFileTypes.eFileRMem:
                    return "RMEM";
                case eFileTypes.eFileCMem:
                    return "CMEM";
                case eFileTypes.eFileEDPM:
                    return "EDPM";
                case eFileTypes.eFileNone:
                    return String.Empty;
                default:
                    break;
            }
            return String.Empty;
        }

        /// <summary>
        /// Gives the upper-case extension for each register type, compared against the upper-cased
        /// source extension; eFileNone maps to .PMEM.
        /// </summary>
        private String GetRegFileExt(eFileTypes fileType)
        {
            switch (fileType)
            {
                case eFileTypes.eFileMacro:
                    return ".GVG";
                case eFileTypes.eFileEMem:
                    return ".GVR";
                case eFileTypes.eFileRMem:
                    return ".GVY";
                case eFileTypes.eFileCMem:
                    return ".GVB";
                case eFileTypes.eFileEDPM:
                    return ".DALNONEX";
                case eFileTypes.eFileNone:
                    return ".PMEM";
                default:
                    break;
            }
            return String.Empty;
        }

        /// <summary>
        /// Shows the modal keyboard, capped at 50 characters, and returns its Tag: the cleaned name
        /// after Enter or an empty string after Cancel. keyboard.Tag must be non-null when
        /// ShowDialog returns, because ToString is called on it.
        /// </summary>
        protected String SetFileName(String name)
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

        #endregion
        /// <summary>
        /// A null or empty target shows the enter-a-file-name prompt and returns false; any other
        /// text, including whitespace, passes.
        /// </summary>
        protected bool CheckTargetPathEmpty(String targetPath)
        {
            if (targetPath == String.Empty || targetPath == null)
            {
                string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
                string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/PleaseEnterAFileName").InnerText;
                ShowDialogBox(title, message, MessageBoxButton.OK);                
                return false;                
            }
            else
            {
                return true;
            }
        }
        protected bool CheckTargetPathAvailable(String targetPath)
        {
            if (targetPath.StartsWith("ftp://"))
            {
                if (FTPManager.FtpFileOrFolderExists(targetPath))
                {
                    String title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;//"Confirmation";
                    String message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Overwrite").InnerText;//"Another file has existed in the same name, Are you sure you want to overwrite?";
                    ShowDialogBox(title, message, MessageBoxButton.YesNo);

                    // Reads the result that ErrorMessage_Dialog put in dialogBox.Tag while the
                    // modal dialog was open.
                    System.Windows.Forms.DialogResult dialogResult = (System.Windows.Forms.DialogResult)dialogBox.Tag;

                    if (dialogResult == System.Windows.Forms.DialogResult.Yes)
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
                    int pos = targetPath.LastIndexOf(".");
                    String targetExt = pos >= 0 ? targetPath.Substring(pos) : String.Empty;
                    if (targetExt.ToUpper() == ".GVV")//Folder.
                    {
                        FTPManager.FtpCreateDirectories(targetPath);
                    }
                    return true;
                }
            }
            else
            {
                if (Directory.Exists(targetPath) || File.Exists(targetPath))
                {
                    String title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;//"Confirmation";
                    String message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Overwrite").InnerText;//"Another file has existed in the same name, Are you sure you want to overwrite?";
                    ShowDialogBox(title, message, MessageBoxButton.YesNo);
                    System.Windows.Forms.DialogResult dialogResult = (System.Windows.Forms.DialogResult)dialogBox.Tag;

                    if (dialogResult == System.Windows.Forms.DialogResult.Yes)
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
                    // Local counterpart of the FTP branch; Directory.CreateDirectory also creates
                    // any missing parent folders.
                    int pos = targetPath.LastIndexOf(".");
                    String targetExt = pos >= 0 ? targetPath.Substring(pos) : String.Empty;
                    if (targetExt.ToUpper() == ".GVV")//Folder.
                    {
                        Directory.CreateDirectory(targetPath);
                    }
                    return true;
                }
            }
        }

        protected delegate void ShowDialogBoxCallBack(String title, String msg, MessageBoxButton buttonType);
        /// <summary>
        /// Opens a modal dialog stored in dialogBox and picks the icon by matching the title
        /// against the localized caution, confirmation, error, information and warning titles;
        /// error dialogs also get message font size 14. Any other title gives no icon. It returns
        /// after the dialog closes, with the result in dialogBox.Tag.
        /// </summary>
        protected void ShowDialogBox(String title, String msg, MessageBoxButton buttonType)
        {
            dialogBox = new Dialog_Box(title, msg, buttonType);
            dialogBox.Owner = Application.Current.MainWindow;
            dialogBox.Topmost = true;

            if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText)
                dialogBox.MMS_Icon = DialogBoxIcon.Caution;
            else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText)
                dialogBox.MMS_Icon = DialogBoxIcon.Confirmation;
            else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText)
            {
                dialogBox.MMS_Icon = DialogBoxIcon.Error;
                dialogBox.messageTextBox.FontSize = 14;
            }
            else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText)
                dialogBox.MMS_Icon = DialogBoxIcon.Info;
            else if (title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Warning").InnerText)
                dialogBox.MMS_Icon = DialogBoxIcon.Warning;
            else
                dialogBox.MMS_Icon = DialogBoxIcon.None;

            if (UtilitiesPanel.IsSWR == false)
            {
                dialogBox.Type = "eDPM";
            }
            
            // Subscribed once per new dialog; ErrorMessage_Dialog removes it again before closing.
            dialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(this.ErrorMessage_Dialog);
            dialogBox.ShowDialog();
        }

        protected delegate void UpdateInfoStatusCallBack(FileOpsInfoStatus infoStatus);
        /// <summary>
        /// A status equal to zero or InProgress goes to the transient message area; any other
        /// status goes to the static one.
        /// </summary>
        protected void UpdateWindowStatus(FileOpsInfoStatus infoStatus)
        {
            try
            {
                if (infoStatus.Status == 0 || infoStatus.Status == E_FileOpsStatus.InProgress)
                {
                    FileOpsInfoStatus.UpdateMessageWindow(infoStatus);
                }
                else
                {
                    FileOpsInfoStatus.UpdateStaticMessageWindow(infoStatus);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Picks the directory to act on: the first selected item itself when its name ends in
        /// .GVV, otherwise the parent path. It assumes each SrcPaths entry begins with
        /// SrcParentPath plus one separator. Example: with parent C:\Shows, selecting
        /// C:\Shows\Show1.GVV returns that path, while C:\Shows\EMEM5.GVR returns C:\Shows.
        /// </summary>
        protected String GetTargetDirectoryPath()
        {
            if (UtilitiesPanel.SrcPaths.Count > 0)
            {
                String fileName = UtilitiesPanel.SrcPaths[0].Substring(UtilitiesPanel.SrcParentPath.Length + 1);
                if (fileName.Contains("."))
                {
                    int pos = fileName.LastIndexOf(".");
                    String ext = fileName.Substring(pos);
                    if (ext.ToUpper() == ".GVV")//Folder.
                    {
                        return UtilitiesPanel.SrcPaths[0];
                    }

                }
            }

            return UtilitiesPanel.SrcParentPath;
        }

        protected String GetTargetDirectoryPathForReg(String targetLocation)
        {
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
        /// Collects register numbers from the selected file names of the given type, sorts them and
        /// turns them into a range string through Macro_Numerical_Input. Files of other types,
        /// numbers that do not parse and numbers outside the type's default range are skipped.
        /// Example for eFileEMem: EMEM5.GVR, EMEM12.gvr and EMEM1000.GVR give 5 and 12, because
        /// 1000 exceeds 0-999.
        /// </summary>
        protected String GetSelectedRegRangeInString(eFileTypes fileType)
        {
            String regFileType = GetRegFileTypeName(fileType);
            String ext = GetRegFileExt(fileType);
            String defaultRegRange = GetDefaultRegRange(fileType);
            List<int> regNumList = new List<int>();
            String regRangeStr;

            if (UtilitiesPanel.SrcPaths.Count > 0)
            {
                foreach (String path in UtilitiesPanel.SrcPaths)
                {
                    // Same prefix assumption as GetTargetDirectoryPath: each path must start with
                    // SrcParentPath and one separator, or Substring throws and nothing here
                    // catches it.
                    String fileName = path.Substring(UtilitiesPanel.SrcParentPath.Length + 1);
                    if (fileName.Contains("."))
                    {
                        int pos = fileName.LastIndexOf(".");
                        String filenameWithoutExt = fileName.Remove(pos);
                        String sourceExt = fileName.Substring(pos);
                        if (sourceExt.ToUpper() == ext)
                        {
                            // Only the length of the type-name prefix is used; the prefix text
                            // itself is never compared. "EMEM5.GVR" and "xxxx5.GVR" both give 5.
                            // If the remainder is not a number, the file is skipped.
                            String tmpReg = filenameWithoutExt.Length >= regFileType.Length ? filenameWithoutExt.Substring(regFileType.Length) : String.Empty;
                            int reg;
                            if (Int32.TryParse(tmpReg, out reg) && IsValidReg(reg, defaultRegRange))
                            {
                                regNumList.Add(reg);
                            }
                        }
                    }
                }
            }

            // Sorting comes first, so ConvertListToRegRange receives the numbers in ascending
            // order; an empty list is passed on as well.
            regNumList = Macro_Numerical_Input.SortIntList(regNumList);
            regRangeStr = Macro_Numerical_Input.ConvertListToRegRange(regNumList);

            return regRangeStr;
        }

        /// <summary>
        /// Gives the allowed register range for each type as "min-max", which IsValidReg reads;
        /// unknown types give an empty string.
        /// </summary>
        private String GetDefaultRegRange(eFileTypes fileType)
        {
            switch (fileType)
            {
                case eFileTypes.eFileMacro:
                    return "1-999";
                case eFileTypes.eFileEMem:
                    return "0-999";
                case eFileTypes.eFileRMem:
                    return "0-99";
                case eFileTypes.eFileCMem:
                    return "0-999";
                case eFileTypes.eFileEDPM:
                    return "0-999";
                case eFileTypes.eFileNone:
                    return "1-99";
                default:
                    break;
            }
            return String.Empty;
        }

        /// <summary>
        /// Inclusive check in which the first piece of the range is the minimum and the last the
        /// maximum. "0-99" accepts 0 and 99 and rejects 100, and a single number such as "5" makes
        /// both bounds 5. An empty range makes Convert.ToInt32 throw.
        /// </summary>
        protected Boolean IsValidReg(int reg, String regRange)
        {
            String[] arrRange = regRange.Split('-');
            int max = Convert.ToInt32(arrRange[arrRange.Length - 1]);
            int min = Convert.ToInt32(arrRange[0]);

            if (reg > max || reg < min)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true when any of the twelve frame disk-status properties reads aborting; false
        /// requires all twelve to hold some other status.
        /// </summary>
        private bool IsAnyFileOpsAborting()
        {
            if ((eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.CMemDiskStatus.Property) != eDiskStatus.aborting &&
                (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.EdpmDiskStatus.Property) != eDiskStatus.aborting &&
                (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.EMemDiskStatus.Property) != eDiskStatus.aborting &&
                (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.EventListDiskStatus.Property) != eDiskStatus.aborting &&
                (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.MacroDiskStatus.Property) != eDiskStatus.aborting &&
                (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.PanelConfigDiskStatus.Property) != eDiskStatus.aborting &&
                (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.RMemDiskStatus.Property) != eDiskStatus.aborting &&
                (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.SourceMemDiskStatus.Property) != eDiskStatus.aborting &&
                (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.SourceRulesDiskStatus.Property) != eDiskStatus.aborting &&
                (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.SourceTableDiskStatus.Property) != eDiskStatus.aborting &&
                (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.SuiteConfigDiskStatus.Property) != eDiskStatus.aborting &&
                (eDiskStatus)Enum.ToObject(typeof(eDiskStatus), SystemResources.Frame.FileIO_Global.SystemConfigDiskStatus.Property) != eDiskStatus.aborting)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Refuses a cancel while the frame is already aborting any file operation, and tells the
        /// user through the abort error dialog.
        /// </summary>
        protected bool IsCancelAllowed()
        {
            if (IsAnyFileOpsAborting())
            {
                ShowAbortErrorDialogBox();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Modal error dialog kept in abortDialogBox; AbortErrorMessage_Dialog unsubscribes from it
        /// and closes it.
        /// </summary>
        private void ShowAbortErrorDialogBox()
        {
            string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
            string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/CancelFailedFrameBusy").InnerText;
            MessageBoxButton buttonType = MessageBoxButton.OK;

            abortDialogBox = new Dialog_Box(title, message, buttonType);
            abortDialogBox.Owner = Application.Current.MainWindow;            
            abortDialogBox.Topmost = true;
            abortDialogBox.MMS_Icon = DialogBoxIcon.Error;

            abortDialogBox.DialogBoxClicked += AbortErrorMessage_Dialog;
            if (UtilitiesPanel.IsSWR == false)
            {
                abortDialogBox.Type = "eDPM";
            }
            abortDialogBox.ShowDialog();
        }

        /// <summary>
        /// If the first unsubscribe and close fail, the same steps run once more after logging; a
        /// second failure is not caught.
        /// </summary>
        private void AbortErrorMessage_Dialog(Object sender, DialogBoxEventArgs e)
        {
            try
            {
                abortDialogBox.DialogBoxClicked -= AbortErrorMessage_Dialog;
                abortDialogBox.Close();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                abortDialogBox.DialogBoxClicked -= AbortErrorMessage_Dialog;
                abortDialogBox.Close();
            }
        }

        #endregion
    }
}
