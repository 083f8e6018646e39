/*
 * A WPF user control that runs file-management commands (copy and paste, delete, create folder,
 * rename, multi-select) over two kinds of storage. One is a disk reached through System.IO with
 * backslash paths. The other is a remote store reached through FTPManager with forward-slash
 * paths. FileOpsHelper.GetFileBrowserTabFromPath picks the kind from a path. The host supplies
 * SrcPaths, SrcParentPath and DestPath as dependency properties. Click handlers check the
 * selection, open modal keyboard or dialog windows, and then start new threads for the slow work.
 * Each worker locks on the control instance, so these workers run one after another. Progress and
 * results go out through UtilityStatus, and completion goes out through DeleteIsReady,
 * CopyPasteIsReady and UtilityControlEvent. Paste takes the same three values that
 * CopyPasteStarted delivers. It filters the list through overwrite prompts, checks free space, and
 * copies each item on a worker using one of four direction-specific methods.
 */
using MMS_Master.Localization;
using MMS_Master.Pages.FileOps;
using MMS_Master.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Interaction logic for UtilitiesPanel.xaml
    /// </summary>
    public partial class UtilitiesPanel : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// The folder whose contents are selected. Handlers pass it to GetFileBrowserTabFromPath to
        /// choose between FTP and disk handling, and create-folder uses it as the parent of the new
        /// folder.
        /// </summary>
        public static readonly DependencyProperty SrcParentPathProperty = DependencyProperty.Register("SrcParentPath", typeof(String), typeof(UtilitiesPanel));
        /// <summary>
        /// The folder that Paste targets. The paste click reads it once, before its thread starts,
        /// so later changes don't affect a paste already under way.
        /// </summary>
        public static readonly DependencyProperty DestPathProperty = DependencyProperty.Register("DestPath", typeof(String), typeof(UtilitiesPanel));
        /// <summary>
        /// Full paths of the selected items. Most handlers read this live. The paste and delete
        /// handlers copy it first, because their threads run after the user may have changed the
        /// selection.
        /// </summary>
        public static readonly DependencyProperty SrcPathsProperty = DependencyProperty.Register("SrcPaths", typeof(ObservableCollection<String>), typeof(UtilitiesPanel));
        /// <summary>
        /// When this is false, every keyboard and dialog this control opens gets its Type set to
        /// "eDPM" before it is shown.
        /// </summary>
        public static readonly DependencyProperty IsSWRProperty = DependencyProperty.Register("IsSWR", typeof(Boolean), typeof(UtilitiesPanel));
        /// <summary>
        /// Code that assigns through the CLR setter also updates the private mirror flag. A WPF
        /// binding writes through SetValue and skips that setter, so the mirror then stays as it
        /// was.
        /// </summary>
        public static readonly DependencyProperty IsCopyButtonCheckedProperty = DependencyProperty.Register("IsCopyButtonChecked", typeof(Boolean), typeof(UtilitiesPanel));
        public static readonly DependencyProperty IsMultiSelectButtonCheckedProperty = DependencyProperty.Register("IsMultiSelectButtonChecked", typeof(Boolean), typeof(UtilitiesPanel));
        /// <summary>
        /// The most recent dialog opened by ShowDialogBox or by the create-folder space check. Each
        /// call replaces it. The dialog click handlers close whatever it points to.
        /// ConfirmToAllDialogResult, PromptRenamingFileForShow and IsRenameToShowAllowed read its
        /// Tag after ShowDialog returns.
        /// </summary>
        private Dialog_Box confirmationDialogBox;
        /// <summary>
        /// The keyboard window created by the latest ShowKeyboard call. The Enter handlers hide it
        /// and read its Tag, which holds the parent folder for create-folder or the item path for
        /// rename.
        /// </summary>
        private SWR_Keyboard_Input keyboard;
        public delegate void DeleteIsReadyHandler();
        /// <summary>
        /// Raised on the delete worker thread, and only after every selected item was deleted
        /// without an exception.
        /// </summary>
        public event DeleteIsReadyHandler DeleteIsReady;
        public delegate void CopyPasteIsReadyHandler();
        /// <summary>
        /// Raised by Paste when nothing is left to copy after filtering. The paste worker also
        /// raises it after its loop, even when the loop stopped on an exception.
        /// </summary>
        public event CopyPasteIsReadyHandler CopyPasteIsReady;
        public delegate void CopyPasteStartedHandler(ObservableCollection<String> srcPaths, String srcParentPath, String destPath);
        /// <summary>
        /// Raised on a new thread by the paste click. It receives a copy of the selection and the
        /// source and destination paths as they were at the click.
        /// </summary>
        public event CopyPasteStartedHandler CopyPasteStarted;
        public delegate void UtilityStatusHandler(E_UpdateMsgType msgType, String message);
        /// <summary>
        /// Message carries in-progress text such as "Deleting name". StaticMessage carries outcomes
        /// and failures, and Paste sends an empty StaticMessage when it stops early.
        /// </summary>
        public event UtilityStatusHandler UtilityStatus;
        public delegate void UtilityControlEventHandler(E_UtilityControlEvent controlEvent, Boolean value);
        /// <summary>
        /// Reports the multi-select toggle with its new state. It also reports CreateFolder and
        /// Rename with true once their worker thread has finished without an exception.
        /// </summary>
        public event UtilityControlEventHandler UtilityControlEvent;
        private Boolean isUtilitiesPanelCopyButtonChecked = false;     
        private Boolean IsUtilitiesPanelCopyButtonChecked     // This property is for Import and Export Button usage
        {
            get
            {
                return isUtilitiesPanelCopyButtonChecked;
            }
            set
            {
                if (value != isUtilitiesPanelCopyButtonChecked)
                {
                    isUtilitiesPanelCopyButtonChecked = value;
                    // PropertyChanged fires only when the value really changes, so assigning the
                    // same value twice notifies once.
                    OnPropertyChanged("IsUtilitiesPanelCopyButtonChecked");
                }
            }
        }
        public String SrcParentPath
        {
            get
            {
                return (String)GetValue(SrcParentPathProperty);
            }
            set
            {
                SetValue(SrcParentPathProperty, value);
            }
        }
        public String DestPath
        {
            get
            {
                return (String)GetValue(DestPathProperty);
            }
            set
            {
                SetValue(DestPathProperty, value);
            }
        }
        public ObservableCollection<String> SrcPaths
        {
            get
            {
                return (ObservableCollection<String>)GetValue(SrcPathsProperty);
            }
            set
            {
                SetValue(SrcPathsProperty, value);
            }
        }
        public Boolean IsSWR
        {
            get
            {
                return (Boolean)GetValue(IsSWRProperty);
            }
            set
            {
                SetValue(IsSWRProperty, value);
            }
        }
        public Boolean IsCopyButtonChecked     // This property is for Import and Export Button usage
        {
            get
            {
                return (Boolean)GetValue(IsCopyButtonCheckedProperty);
            }
            set
            {
                SetValue(IsCopyButtonCheckedProperty, value);
                // This mirrors the dependency property into the notifying private flag, so both
                // hold the same value whenever code sets this property.
                IsUtilitiesPanelCopyButtonChecked = value;
            }
        }
        public Boolean IsMultiSelectButtonChecked     // This property is for Import and Export Button usage
        {
            get
            {
                return (Boolean)GetValue(IsMultiSelectButtonCheckedProperty);
            }
            set
            {
                SetValue(IsMultiSelectButtonCheckedProperty, value);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The delegate is copied to a local before the null test. An unsubscribe on another thread
        /// between the test and the call then can't leave a null to invoke.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Each control owns its own FTPManager, HDMgr and FileOpsHelper. The constructor
        /// subscribes to the events of the two managers, so progress from operations started
        /// through these instances reaches the status handlers below.
        /// </summary>
        private FTPManager FTPManager = new FTPManager();
        private HDMgr HDMgr = new HDMgr();
        private FileOpsHelper FileOpsHelper = new FileOpsHelper();

        public UtilitiesPanel()
        {
            try
            {
                // Language resources are loaded before InitializeComponent, so they are in place
                // when the XAML is loaded.
                App.LoadLangResource(this);

                InitializeComponent();

                // In the designer the manager events aren't wired, so no status traffic is
                // produced there. Any exception in construction is logged and swallowed, which can
                // leave a partly built control.
                if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
                {
                    FTPManager.FtpEvent += OnFtpEvent;
                    HDMgr.HDEvent += OnHDEvent;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Turns FTP progress events into localized status lines of the form "{verb} {name}...".
        /// Only Progress events for delete, download, upload and copy produce a line; the other
        /// statuses produce none. Create-folder and rename events are ignored. Downloads, uploads
        /// and copies all use the Copying text.
        /// </summary>
        private void OnFtpEvent(FtpEventArgs args)
        {
            try
            {
                FtpStatus status = args.Status;
                String targetPath = args.TargetPath;
                String path = FileOpsHelper.GetNameExtFromFullPath(args.SourcePath);
                // When GetNameExtFromFullPath yields an empty string, the full source path is
                // shown instead, so the status line is never left without a subject.
                if (path == "")
                {
                    path = args.SourcePath;
                }
                switch (args.Operation)
                {
                    case FtpOperation.CreateFolder:
                        break;
                    case FtpOperation.DeleteFile:
                    case FtpOperation.DeleteFolder:
                        if (args.Status == FtpStatus.Progress)
                        {
                            UtilityStatus.Invoke(E_UpdateMsgType.Message, String.Format("{0} {1}...", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText, path));
                        }
                        break;
                    case FtpOperation.DownloadFile:
                    case FtpOperation.DownloadFolder:
                        if (args.Status == FtpStatus.Progress)
                        {
                            UtilityStatus.Invoke(E_UpdateMsgType.Message, String.Format("{0} {1}...", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText, path));
                        }
                        break;
                    case FtpOperation.RenameFile:
                    case FtpOperation.RenameFolder:
                    case FtpOperation.RenameBundle:
                        break;
                    case FtpOperation.UploadFile:
                    case FtpOperation.UploadFolder:
                        if (args.Status == FtpStatus.Progress)
                        {
                            UtilityStatus.Invoke(E_UpdateMsgType.Message, String.Format("{0} {1}...", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText, path));
                        }
                        break;
                    case FtpOperation.CopyFile:
                    case FtpOperation.CopyFolder:
                        if (args.Status == FtpStatus.Progress)
                        {
                            UtilityStatus.Invoke(E_UpdateMsgType.Message, String.Format("{0} {1}...", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText, path));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The event arguments are logged with the exception, so a failed status update can
                // be traced back to the operation that caused it.
                LogNut.LogManager.LogException("args = " + args.ToString(), ex);
            }
        }

        /// <summary>
        /// Does the same mapping as OnFtpEvent for disk operations, but HDMgr reports no download
        /// or upload cases here. This handler has no try block, so an exception thrown while
        /// formatting propagates back to whoever raised the HDEvent.
        /// </summary>
        private void OnHDEvent(HDEventArgs args)
        {
            HDStatus status = args.Status;
            String targetPath = args.TargetPath;
            String path = FileOpsHelper.GetNameExtFromFullPath(args.SourcePath);
            if (path == "")
            {
                path = args.SourcePath;
            }
            switch (args.Operation)
            {
                case HDOperation.CreateFolder:
                    break;
                case HDOperation.DeleteFile:
                case HDOperation.DeleteFolder:
                    if (args.Status == HDStatus.Progress)
                    {
                        UtilityStatus.Invoke(E_UpdateMsgType.Message, String.Format("{0} {1}...", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText, path));
                    }
                    break;
                case HDOperation.RenameFile:
                case HDOperation.RenameFolder:
                case HDOperation.RenameBundle:
                    break;
                case HDOperation.CopyFile:
                case HDOperation.CopyFolder:
                    if (args.Status == HDStatus.Progress)
                    {
                        UtilityStatus.Invoke(E_UpdateMsgType.Message, String.Format("{0} {1}...", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Copying").InnerText, path));
                    }
                    break;
            }
        }

        /// <summary>
        /// Whenever the copy check box becomes enabled, the copy state is reset to false, so a
        /// re-enabled button always starts unchecked. Disabling the box leaves the state as it was.
        /// </summary>
        private void OnCopyButtonIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                MMS_Check_Box other = sender as MMS_Check_Box;
                if (other != null)
                {
                    if (other.IsEnabled)
                        IsCopyButtonChecked = false;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Stores the opposite of the box's IsChecked as it reads when this handler runs. If
        /// IsChecked is null, negating it stays null and Convert.ToBoolean turns that into false.
        /// </summary>
        private void OnCopyButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box other = sender as MMS_Check_Box;
                if (other != null)
                {
                    IsCopyButtonChecked = Convert.ToBoolean(!other.IsChecked);

                    IsUtilitiesPanelCopyButtonChecked = IsCopyButtonChecked;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Returns without any message when IsFileOrFolderSelected reports no selection. Otherwise
        /// it posts an initializing status, snapshots the selection and paths, and starts a thread
        /// that only raises CopyPasteStarted. The actual copying happens in whatever handles that
        /// event, on that worker thread rather than the UI thread.
        /// </summary>
        private void OnPasteButton_Click(object sender, RoutedEventArgs e)
        {
            try 
            {
                if (!FileOpsHelper.IsFileOrFolderSelected(SrcPaths))
                    return;

                UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InitializingCopyOperation").InnerText);

                /*
                 * Variables local to the new thread should be copied to other variable that are only used in this work area.
                 * This is to stop the variables from updating when the user trying to delete from a differrent folder (Source Folder).
                */

                ObservableCollection<String> pasteList = new ObservableCollection<String>();
                foreach (String item in SrcPaths)
                    pasteList.Add(item);

                // Both path strings are read here on the UI thread, because dependency properties
                // can only be read on the dispatcher thread that owns the control.
                String pasteSrcParentPath = SrcParentPath;
                String pasteDestPath = DestPath;

                // The lock on the control instance puts this worker in line behind any delete,
                // create-folder, rename or copy worker, since they lock the same object. Monitor
                // locks are reentrant, so if the handler calls Paste on this control from this
                // thread, Paste takes the lock again without blocking.
                Thread newThread = new Thread(() =>
                {
                    lock (this)
                    {
                        try
                        {
                            if (CopyPasteStarted != null)
                            {
                                CopyPasteStarted(pasteList, pasteSrcParentPath, pasteDestPath);
                            }

                        }
                        catch (Exception exc)
                        {
                            LogNut.LogManager.LogException(exc);
                            UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);
                        }
                    }
                });

                newThread.Start();

                // The copy state is cleared as soon as the thread starts, not when the copy
                // finishes, so the button unchecks immediately after a paste click.
                IsCopyButtonChecked = false;
                IsUtilitiesPanelCopyButtonChecked = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);
            }
        }

        /// <summary>
        /// Builds the delete confirmation. If any selected file is read-only, or any selected
        /// folder holds a read-only file, the stronger read-only message is used. The scan stops at
        /// the first hit. The dialog is modal, and a Yes answer is handled by OnDelete_Enter, which
        /// ShowDialogBox wires for the Delete usage.
        /// </summary>
        private void OnDeleteButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!FileOpsHelper.IsFileOrFolderSelected(SrcPaths))
                    return;

                String title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                String message = "";
                Boolean isReadOnly = false;
                if (SrcPaths != null || SrcPaths.Count < 1)
                {
                    // A path for which neither File.Exists nor Directory.Exists is true adds
                    // nothing to the read-only check, so such items always get the plain delete
                    // message.
                    foreach (String path in SrcPaths)
                    {
                        if (File.Exists(path))
                        {
                            if (FileFolderSystemHelper.IsReadOnlyFile(path))
                            {
                                isReadOnly = true;
                                break;
                            }
                        }
                        else if (Directory.Exists(path))
                        {
                            if (FileFolderSystemHelper.IsFolderConsistReadOnlyFile(path))
                            {
                                isReadOnly = true;
                                break;
                            }
                        }
                    }
                }

                if (isReadOnly)
                {
                    message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteReadOnlyFolder").InnerText;
                }
                else
                {
                    message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Delete").InnerText;
                }

                ShowDialogBox(title, message, MessageBoxButton.YesNo, DialogBoxIcon.Confirmation, E_DialogUsage.Delete, null);

                // ShowDialog is modal, so multi-select is cleared only after the user has
                // answered. On Yes, that is after OnDelete_Enter has already started its delete
                // thread.
                IsMultiSelectButtonChecked = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteOperationFailed").InnerText);
            }
        }

        /// <summary>
        /// An empty SrcParentPath means no folder is open, so nothing happens. Otherwise the
        /// keyboard opens with the localized default folder name as its input, a 50-character
        /// limit, and SrcParentPath in its Tag. Its Enter goes to OnCreateFolder_Enter.
        /// </summary>
        private void OnCreateFolder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (SrcParentPath == "")
                    return;

                ShowKeyboard(E_KeyboardUsage.CreateFolder, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/NewFolder").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/TypeInNewFolderName").InnerText, SrcParentPath, 50);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CreateFolderOperationFailed").InnerText);
            }
        }

        private void OnRenameButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The tab is taken from the parent folder rather than from the item itself. The
                // rename worker later uses that same rule to decide between FTP and disk calls.
                E_FileBrowserTab srcCurrentTab = FileOpsHelper.GetFileBrowserTabFromPath(SrcParentPath);

                // Rename works on exactly one item. Zero or several selected items make the click
                // do nothing.
                if (SrcPaths.Count != 1)
                    return;

                if (srcCurrentTab == E_FileBrowserTab.SystemStorageTab)
                {
                    // Only FTP items are tested. The last '/' segment is split on '.', and its
                    // final piece is upper-cased with a dot added. For example "/a/b/clip.mov"
                    // gives ".MOV". A name with no dot yields the whole name, so "folder" gives
                    // ".FOLDER". If IsARegisterFile accepts the result, rename is refused with a
                    // status message.
                    String[] items = SrcPaths[0].Split(new Char[] { '/' });
                    String[] itemSplit = items[items.Length - 1].Split(new Char[] { '.' });
                    if (FileOpsHelper.IsARegisterFile("." + itemSplit[itemSplit.Length - 1].ToUpper()))
                    {
                        UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DenyRenameInFrameError").InnerText);
                        return;
                    }
                }

                // The keyboard is preloaded with the item's name as GetNameOnlyFromFilePathStr
                // returns it. Its Tag carries the full source path, which OnRename_Enter later
                // uses as the item to rename.
                ShowKeyboard(E_KeyboardUsage.Renaming, FileOpsHelper.GetNameOnlyFromFilePathStr(SrcPaths[0], E_FileStringType.FullPath), LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/TypeInNewFileName").InnerText, SrcPaths[0], 50);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RenameOperationFailed").InnerText);
            }
        }

        /// <summary>
        /// Reports the negated IsChecked to listeners and stores the same value. If sender isn't an
        /// MMS_Check_Box, or IsChecked is null so .Value throws, the exception is logged and
        /// neither the event nor the property changes.
        /// </summary>
        private void OnMultiSelect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box checkBox = sender as MMS_Check_Box;
                UtilityControlEvent(E_UtilityControlEvent.MultiSelect, !checkBox.IsChecked.Value);
                IsMultiSelectButtonChecked = !checkBox.IsChecked.Value;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Records the answer in the dialog's own Tag as a Boolean (true only for Yes) before
        /// closing the dialog held in the field. Callers that opened the dialog read Tag after
        /// ShowDialog returns.
        /// </summary>
        private void OnOverwriteEnter(object sender, DialogBoxEventArgs e)
        {
            try
            {
                Dialog_Box other = sender as Dialog_Box;

                if (e.Result == System.Windows.Forms.DialogResult.Yes)
                    other.Tag = true;
                else
                    other.Tag = false;

                confirmationDialogBox.Close();
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// A result other than OK leaves the dialog open, but the handler still unsubscribes, so a
        /// later click on that dialog is no longer handled here.
        /// </summary>
        private void OnErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                if (e.Result == System.Windows.Forms.DialogResult.OK)
                {
                    confirmationDialogBox.Close();
                }

                // Unregister the event to prevent from double click (duplicate handle.)
                confirmationDialogBox.DialogBoxClicked -= OnErrorMessage_Dialog;
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Hides the keyboard before any checks, so it disappears even when the free-space test
        /// fails. If the typed name loses characters to RemoveIllegalCharacters, an information
        /// dialog is shown and creation continues with the cleaned name. A name cleaned down to
        /// nothing stops here.
        /// </summary>
        private void OnCreateFolder_Enter(object sender, Object value)
        {
            try
            {
                keyboard.Visibility = Visibility.Collapsed;
                if (!IsFreeSpaceAvailableToCreateFolder())
                {
                    return;
                }

                UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CreateFolderOperationStarted").InnerText);

                E_FileBrowserTab priCurrentTab = FileOpsHelper.GetFileBrowserTabFromPath(SrcParentPath);

                // The value is cast to String, so a non-string value throws InvalidCastException,
                // which the outer catch reports as a create-folder failure together with the
                // exception message.
                if (FileOpsHelper.RemoveIllegalCharacters(value.ToString(), true) != (String)value)
                {
                    // Display error message box for the illegal character was detected.
                    value = FileOpsHelper.RemoveIllegalCharacters(value.ToString(), true);
                    String title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
                    String message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/IllegalChar").InnerText;
                    ShowDialogBox(title, message, MessageBoxButton.OK, DialogBoxIcon.Info, E_DialogUsage.Error, null);

                    if (value.ToString() == "")
                        return;
                }

                // The name and parent are copied into locals, so the worker uses the values from
                // this moment even if SrcParentPath changes before it runs.
                String folderPath = "";
                String longName = value.ToString();
                String srcParentPath = SrcParentPath;

                Thread newThread = new Thread(() =>
                {
                    lock (this)
                    {
                        try
                        {
                            // If the chosen name is taken, a numeric suffix is added until a free
                            // name is found. For example, with "New" and "New(1)" present, the
                            // loop tries "" then "(1)" then "(2)", and creates "New(2)". FTP paths
                            // join with '/', disk paths with '\\'.
                            switch (priCurrentTab)
                            {
                                case E_FileBrowserTab.SystemStorageTab:

                                    folderPath = srcParentPath + "/" + longName;
                                    String increment = "";
                                    int incrementNum = 0;
                                    // Each test is a separate FTP existence query, so a folder
                                    // with many numbered copies costs one round trip per number
                                    // tried.
                                    while (FTPManager.FtpFileOrFolderExists(folderPath + increment))
                                    {
                                        incrementNum++;
                                        increment = "(" + incrementNum.ToString() + ")";
                                    }
                                    longName += increment;
                                    folderPath = srcParentPath + "/" + longName;

                                    FTPManager.FtpCreateFolder(folderPath);
                                    UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, String.Format("{0}.", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CreateFolderOperationCompleted").InnerText));
                                    break;
                                case E_FileBrowserTab.RemoteStorageTab:

                                    folderPath = srcParentPath + "\\" + longName;
                                    String increment1 = String.Empty;
                                    int incrementNum1 = 0;
                                    while (Directory.Exists(folderPath + increment1))
                                    {
                                        incrementNum1++;
                                        increment1 = "(" + incrementNum1.ToString() + ")";
                                    }
                                    longName += increment1;
                                    folderPath = srcParentPath + "\\" + longName;

                                    Directory.CreateDirectory(folderPath);
                                    UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, String.Format("{0}.", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CreateFolderOperationCompleted").InnerText));
                                    break;
                            }

                            // This is raised after the switch whenever no exception occurred,
                            // including when the tab matched neither case and nothing was created.
                            UtilityControlEvent(E_UtilityControlEvent.CreateFolder, true);
                        }
                        catch (Exception ex)
                        {
                            LogNut.LogManager.LogException(ex);
                            UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, String.Format("{0}: {1}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CreateFolderOperationFailed").InnerText, ex.Message));
                        }
                    }
                });

                newThread.Start();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, String.Format("{0}: {1}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CreateFolderOperationFailed").InnerText, ex.Message));
            }
        }

        /// <summary>
        /// Hides the keyboard, then rejects empty input and strips illegal characters, showing an
        /// information dialog if any were removed. If the cleaned name equals the item's current
        /// name and extension, it returns silently. The rename itself runs on a worker, and names
        /// that already exist get a "(n)" suffix there.
        /// </summary>
        private void OnRename_Enter(object sender, Object value)
        {
            try
            {
                keyboard.Visibility = Visibility.Collapsed;

                E_FileBrowserTab priCurrentTab = FileOpsHelper.GetFileBrowserTabFromPath(SrcParentPath);

                if (value.ToString() == "")
                    return;

                if (FileOpsHelper.RemoveIllegalCharacters(value.ToString(), true) != (String)value)
                {
                    // Display error message box for the illegal character was detected.
                    value = FileOpsHelper.RemoveIllegalCharacters(value.ToString(), true);
                    String title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
                    String message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/IllegalChar").InnerText;
                    ShowDialogBox(title, message, MessageBoxButton.OK, DialogBoxIcon.Info, E_DialogUsage.Error, null);

                    if (value.ToString() == "")
                        return;
                }

                // SrcPaths[0] is read live here. The worker, by contrast, renames the path held in
                // the keyboard's Tag.
                if (FileOpsHelper.GetNameExtFromFullPath(SrcPaths[0]) == value.ToString())
                    return;

                UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RenameOperationStarted").InnerText);

                // The suffix counter and text are captured by the lambda. Only one of the switch
                // branches below runs, so they start from zero for that branch.
                Int32 increment = 0;
                String strIncrement = "";
                // The Tag is read now because a later ShowKeyboard call replaces the keyboard
                // field before the worker might run.
                object keyboardTag = keyboard.Tag;

                Thread newThread = new Thread(() =>
                {
                    lock (this)
                    {
                        try
                        {
                            switch (priCurrentTab)
                            {
                                case E_FileBrowserTab.SystemStorageTab:
                                    // If the FTP item no longer exists, nothing is renamed and no
                                    // status is posted, but the Rename control event below is
                                    // still raised.
                                    if (FTPManager.FtpFileOrFolderExists(keyboardTag.ToString()))
                                    {
                                        if (FTPManager.FtpIsDirectory(keyboardTag.ToString()))
                                        {
                                            // The new path keeps the old folder's text after its
                                            // last dot as an extension. For example, target
                                            // "/root/Old.abc" with input "New" gives path
                                            // "/root/New" and extension ".abc". The loop then
                                            // tests "/root/New.abc", "/root/New(1).abc" and so on
                                            // until it finds a free name.
                                            String target = keyboardTag.ToString();
                                            Int32 targetIndex = target.LastIndexOf("/");
                                            String targetFolderPath = target.Remove(targetIndex + 1) + value.ToString();
                                            String targetFolderName = target.Substring(targetIndex + 1);
                                            String targetFolderExt = String.Empty;
                                            if (targetFolderName.Contains("."))
                                            {
                                                targetIndex = targetFolderName.LastIndexOf(".");
                                                targetFolderExt = targetFolderName.Substring(targetIndex);
                                            }
                                            while (FTPManager.FtpFileOrFolderExists(targetFolderPath + strIncrement + targetFolderExt))
                                            {
                                                increment++;
                                                strIncrement = "(" + increment.ToString() + ")";
                                            }
                                            targetFolderPath = targetFolderPath + strIncrement + targetFolderExt;

                                            // Folders whose extension IsABundle accepts are moved
                                            // with FTPRenameBundle from full path to full path.
                                            // Other folders go to FtpRenameFolder, which receives
                                            // only the new name and suffix, not a path.
                                            if (FileOpsHelper.IsABundle(targetFolderExt))
                                            {
                                                FTPManager.FTPRenameBundle(target, targetFolderPath);
                                            }
                                            else
                                            {
                                                FTPManager.FtpRenameFolder(target, value.ToString() + strIncrement);
                                            }
                                            UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, String.Format("{0}.", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RenameOperationCompleted").InnerText));

                                        }
                                        else
                                        {
                                            // Files keep their original extension. The typed name
                                            // gets the suffix and then the old extension, so
                                            // "clip.mov" renamed to "take2" becomes "take2.mov",
                                            // or "take2(1).mov" if that name is taken.
                                            // FtpRenameFile receives that bare name.
                                            String target = keyboardTag.ToString();
                                            Int32 targetIndex = target.LastIndexOf("/");
                                            String targetFilePath = target.Remove(targetIndex + 1) + value.ToString();
                                            String targetFileName = target.Substring(targetIndex + 1);
                                            String targetFileExt = String.Empty;
                                            if (targetFileName.Contains("."))
                                            {
                                                targetIndex = targetFileName.LastIndexOf(".");
                                                targetFileExt = targetFileName.Substring(targetIndex);
                                            }
                                            while (FTPManager.FtpFileOrFolderExists(targetFilePath + strIncrement + targetFileExt))
                                            {
                                                increment++;
                                                strIncrement = "(" + increment.ToString() + ")";
                                            }

                                            String targetFile = value.ToString() + strIncrement + targetFileExt;
                                            FTPManager.FtpRenameFile(target, targetFile);
                                            UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, String.Format("{0}.", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RenameOperationCompleted").InnerText));
                                        }
                                    }
                                    break;
                                case E_FileBrowserTab.RemoteStorageTab:
                                    // Disk folder rename. DirectoryInfo.Extension supplies the
                                    // text from the last dot of the folder name, and the new
                                    // folder is placed in the same parent. Bundles go through
                                    // HDMgr.HDRenameBundle. Plain folders are moved with
                                    // DirectoryInfo.MoveTo, which throws if the target appears
                                    // between the check and the move.
                                    if (Directory.Exists(keyboardTag.ToString()))
                                    {
                                        DirectoryInfo dirPath = new DirectoryInfo(keyboardTag.ToString());
                                        String target = dirPath.FullName;
                                        String targetFolderPath = dirPath.Parent.FullName + "\\" + value.ToString();
                                        String targetFolderExt = dirPath.Extension;
                                        while (Directory.Exists(targetFolderPath + strIncrement + targetFolderExt))
                                        {
                                            increment++;
                                            strIncrement = "(" + increment.ToString() + ")";
                                        }
                                        targetFolderPath = targetFolderPath + strIncrement + targetFolderExt;

                                        if (FileOpsHelper.IsABundle(targetFolderExt))
                                        {
                                            HDMgr.HDRenameBundle(target, targetFolderPath);
                                        }
                                        else
                                        {
                                            DirectoryInfo dir = new DirectoryInfo(target);
                                            dir.MoveTo(targetFolderPath);
                                        }
                                        UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, String.Format("{0}.", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RenameOperationCompleted").InnerText));

                                    }
                                    else if (File.Exists(keyboardTag.ToString()))
                                    {
                                        FileInfo target = new FileInfo(keyboardTag.ToString());
                                        String targetFile = target.FullName;
                                        String targetFilePath = target.DirectoryName + "\\" + value.ToString();
                                        String targetFileExt = target.Extension;
                                        while (File.Exists(targetFilePath + strIncrement + targetFileExt))
                                        {
                                            increment++;
                                            strIncrement = "(" + increment.ToString() + ")";
                                        }
                                        targetFilePath = targetFilePath + strIncrement + targetFileExt;
                                        target.MoveTo(targetFilePath);
                                        UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, String.Format("{0}.", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RenameOperationCompleted").InnerText));
                                    }
                                    break;
                            }

                            UtilityControlEvent(E_UtilityControlEvent.Rename, true);
                        }
                        catch (Exception ex)
                        {
                            LogNut.LogManager.LogException(ex);
                            UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, String.Format("{0}: {1}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RenameOperationFailed").InnerText, ex.Message));
                        }
                    }
                });

                newThread.Start();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, String.Format("{0}: {1}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/RenameOperationFailed").InnerText, ex.Message));
            }
        }

        /// <summary>
        /// Cancelling the keyboard does nothing here. No file is touched and no event is raised.
        /// </summary>
        private void OnKeyboard_Cancel(object sender)
        {
        }

        /// <summary>
        /// Runs only when the answer is Yes. The tab comes from SrcParentPath at confirmation time
        /// and then applies to every snapshotted path. The dialog is closed whatever the answer,
        /// and on Yes only after the delete thread has started.
        /// </summary>
        private void OnDelete_Enter(object sender, DialogBoxEventArgs e)
        {
            try
            {
                if (e.Result == System.Windows.Forms.DialogResult.Yes)
                {
                    UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteOperationStarted").InnerText);

                    E_FileBrowserTab priCurrentTab = FileOpsHelper.GetFileBrowserTabFromPath(SrcParentPath);

                    /*
                    * Variables local to the new thread should be copied to other variable that are only used in this work area.
                    * This is to stop the variables from updating when the user trying to delete from a differrent folder (Source Folder).
                    */
                    ObservableCollection<String> selectedPath = new ObservableCollection<String>();
                    foreach (String stringToCheckStr in SrcPaths)
                        selectedPath.Add(stringToCheckStr);

                    String parentPath = SrcParentPath;

                    Thread newThread = new Thread(() =>
                    {
                        lock (this)
                        {
                            try
                            {
                                // Items are deleted in selection order. The first exception ends
                                // the loop, leaves later items in place, reports
                                // DeleteOperationFailed, and skips DeleteIsReady.
                                for (Int32 i = 0; i < selectedPath.Count; i++)
                                {
                                    String[] items;
                                    switch (priCurrentTab)
                                    {
                                        case E_FileBrowserTab.SystemStorageTab:
                                            items = selectedPath[i].Split(new Char[] { '/' });
                                            // FTP folders are removed recursively and FTP files
                                            // singly. This branch posts no status of its own; any
                                            // progress lines come through OnFtpEvent.
                                            if (FTPManager.FtpIsDirectory(selectedPath[i]))
                                            {
                                                FTPManager.FtpDeleteFolderRecursively(selectedPath[i], true);
                                            }
                                            else
                                            {
                                                FTPManager.FtpDeleteFile(selectedPath[i]);
                                            }
                                            break;
                                        case E_FileBrowserTab.RemoteStorageTab:
                                            items = selectedPath[i].Split(new Char[] { '\\' });
                                            // The status shows the last backslash segment, so
                                            // "D:\\data\\a.txt" reports "Deleting a.txt". Both
                                            // existence tests run, so a path that is a file is
                                            // removed as a file and the folder test then finds
                                            // nothing.
                                            UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " " + items[items.Length - 1]);

                                            if (File.Exists(selectedPath[i]))
                                                FileFolderSystemHelper.DeleteFile(selectedPath[i]);

                                            if (Directory.Exists(selectedPath[i]))
                                                FileFolderSystemHelper.DeleteDirectory(selectedPath[i]);

                                            break;
                                    }

                                }

                                if (DeleteIsReady != null)
                                {
                                    DeleteIsReady();
                                }
                            }
                            catch (Exception exc)
                            {
                                LogNut.LogManager.LogException(exc);
                                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/DeleteOperationFailed").InnerText);
                            }
                        }
                    });
                    newThread.Start();
                }
                confirmationDialogBox.Close();
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// A new keyboard window is built on every call. Only the Enter handler for the given usage
        /// is attached, so one keyboard never triggers both create and rename. ShowDialog is modal
        /// and returns after the keyboard closes. Any exception while building or showing it is
        /// logged, and no operation starts.
        /// </summary>
        private void ShowKeyboard(E_KeyboardUsage keyboardUsage, String keyboardInput, String headerMsg, String keyboardTag, int keyboardInputLimit)
        {
            try
            {
                keyboard = new SWR_Keyboard_Input();
                switch (keyboardUsage)
                {
                    case E_KeyboardUsage.CreateFolder:
                        keyboard.Enter += OnCreateFolder_Enter;
                        break;
                    case E_KeyboardUsage.Renaming:
                        keyboard.Enter += OnRename_Enter;
                        break;

                }
                keyboard.Cancel += OnKeyboard_Cancel;
                keyboard.Owner = App.Current.MainWindow;
                if (!IsSWR)
                    keyboard.Type = "eDPM";
                keyboard.Input = keyboardInput;
                keyboard.InputLimit = keyboardInputLimit;
                keyboard.HeaderMsg = headerMsg;
                keyboard.Tag = keyboardTag;
                keyboard.ShowDialog();
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Replaces confirmationDialogBox with a new topmost modal dialog and attaches exactly one
        /// click handler chosen by usage. A null fontSize keeps the dialog's own text size, while
        /// callers pass 12 or 20 for long messages. Because ShowDialog blocks, callers can read the
        /// dialog's Tag as soon as this method returns.
        /// </summary>
        private void ShowDialogBox(String title, String message, MessageBoxButton messageBoxButton, DialogBoxIcon dialogBoxIcon, E_DialogUsage dialogUsage, int? fontSize)
        {
            try
            {
                confirmationDialogBox = new Dialog_Box(title, message, messageBoxButton);
                confirmationDialogBox.Topmost = true;
                confirmationDialogBox.MMS_Icon = dialogBoxIcon;
                switch (dialogUsage)
                {
                    case E_DialogUsage.Delete:
                        confirmationDialogBox.DialogBoxClicked += OnDelete_Enter;
                        break;
                    case E_DialogUsage.Error:
                        confirmationDialogBox.DialogBoxClicked += OnErrorMessage_Dialog;
                        break;
                    case E_DialogUsage.Override:
                        confirmationDialogBox.DialogBoxClicked += OnOverwriteEnter;
                        break;

                }

                if (fontSize != null)
                {
                    confirmationDialogBox.messageTextBox.FontSize = Convert.ToDouble(fontSize);
                }

                confirmationDialogBox.Owner = App.Current.MainWindow;
                if (!IsSWR)
                    confirmationDialogBox.Type = "eDPM";
                confirmationDialogBox.ShowDialog();
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// With several files, a to-all dialog returns its own result, which can include YesToAll
        /// or NoToAll. With one file, a Yes/No Override dialog is shown, and its Tag is mapped: Yes
        /// is returned when the Tag's string form equals "Yes", and No otherwise, including when
        /// Tag is null.
        /// </summary>
        private MMS_DialogResult ConfirmToAllDialogResult(String title, String message, Boolean isMultiFiles)
        {           
            if (isMultiFiles)
            {
                // This local shares the field's name and hides it, so the to-all dialog never
                // replaces the confirmationDialogBox field.
                MMS_ToAll_Dialog_Box confirmationDialogBox = new MMS_ToAll_Dialog_Box(title, message);
                confirmationDialogBox.Owner = App.Current.MainWindow;
                confirmationDialogBox.MMS_Icon = DialogBoxIcon.Confirmation;
                confirmationDialogBox.ShowDialog();

                return confirmationDialogBox.Result;
            }
            else
            {
                ShowDialogBox(title, message, MessageBoxButton.YesNo, DialogBoxIcon.Confirmation, E_DialogUsage.Override, null);
                if (confirmationDialogBox.Tag != null)
                {
                    if (confirmationDialogBox.Tag.ToString().Equals("Yes"))
                    {
                        return MMS_DialogResult.Yes;
                    }
                    else
                    {
                        return MMS_DialogResult.No;
                    }
                }
                return MMS_DialogResult.No;
            }
        }

        /// <summary>
        /// Shows one combined prompt for all conflicting names, joined with commas, so
        /// ["a.x","b.y"] becomes "a.x,b.y" before the overwrite text. It returns false when the
        /// Tag's string form is "No", and true otherwise. An empty list returns true without a
        /// dialog. An exception, such as a null Tag, is logged and yields false.
        /// </summary>
        private Boolean PromptRenamingFileForShow(ObservableCollection<String> overrideList)
        {
            try
            {
                if (overrideList.Count > 0)
                {
                    String doubleQuoteStr = "";
                    foreach (string item in overrideList)
                    {
                        if (doubleQuoteStr == "")
                        {
                            doubleQuoteStr = doubleQuoteStr + item;
                        }
                        else
                            doubleQuoteStr = doubleQuoteStr + "," + item;
                    }

                    ShowDialogBox(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText, doubleQuoteStr + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/FileNameOverwrite").InnerText, MessageBoxButton.YesNo, DialogBoxIcon.Confirmation, E_DialogUsage.Override, null);
                    if (confirmationDialogBox.Tag.ToString().Equals("No"))
                    {
                        return false;
                    }
                    else
                        return true;
                }
                else if (overrideList.Count == 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// The Boolean from PromptRenamingFileForShow arrives here as isOverrideAllowed. When it is
        /// true, the result is the SrcPaths collection itself, not a copy. When it is false, the
        /// sources that would overwrite a listed name are removed. An exception part way returns
        /// whatever was built so far, possibly empty.
        /// </summary>
        private ObservableCollection<String> GetFileToCopyInShowBaseOnIsOverrideAllowed(ObservableCollection<String> overrideList, Boolean isOverrideAllowed)
        {
            ObservableCollection<String> fileToCopyInShow = new ObservableCollection<String>();
            try
            {
                if (!isOverrideAllowed)
                {
                    // Update selected path to avoid duplicate instance of file to be overwritten.
                    ObservableCollection<String> updatedSelectedPath = new ObservableCollection<String>();
                    foreach (String path in SrcPaths)
                    {
                        updatedSelectedPath.Add(path);
                    }

                    // Bundles other than ".GVV" and file-op files are copied under the
                    // destination's name, so a conflict is recognized by extension alone. For
                    // example, with extension ".abc", any listed name containing ".abc" removes
                    // that source. Other items are removed only when a listed name equals their
                    // own name and extension exactly.
                    foreach (string srcPath in SrcPaths)
                    {
                        String item = FileOpsHelper.GetNameExtFromFullPath(srcPath);
                        String ext = FileOpsHelper.GetExtFromFilePathStr(srcPath, E_FileStringType.FullPath);
                        Boolean? isANonShowBundle = IsANonShowBundle(ext);
                        foreach (String overrideItem in overrideList)
                        {
                            if ((isANonShowBundle == true) || FileOpsHelper.IsAFileOpFile(ext))
                            {
                                if (overrideItem.Contains(ext))
                                {
                                    // Remove drops the first equal entry, and removing a path that
                                    // is already gone does nothing. A source matched by several
                                    // listed names therefore disappears once without error.
                                    updatedSelectedPath.Remove(srcPath);
                                }
                            }
                            else
                            {
                                if (overrideItem == item)
                                {
                                    updatedSelectedPath.Remove(srcPath);
                                }
                            }
                        }
                    }

                    foreach (String path in updatedSelectedPath)
                    {
                        fileToCopyInShow.Add(path);
                    }
                }
                else if (isOverrideAllowed)
                {
                    // Copy to show the default file/folder and also overwrite as instruccted by confirmation dialog.
                    fileToCopyInShow = SrcPaths;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return fileToCopyInShow;
        }

        /// <summary>
        /// Both branches add SrcPaths[i] unchanged, so the result holds the same entries as
        /// SrcPaths in the same order, whatever the extension or destination. DestPath must be
        /// non-null, or Contains throws. There is no try block here, so that exception reaches the
        /// caller.
        /// </summary>
        private ObservableCollection<String> GetRenamePathList()
        {
            ObservableCollection<String> fileToCopyInShow = new ObservableCollection<String>();
            for (Int32 i = 0; i < SrcPaths.Count; i++)
            {
                String destPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(DestPath, E_FileStringType.FullPath);
                String ext = FileOpsHelper.GetExtFromFilePathStr(SrcPaths[i], E_FileStringType.FullPath);
                Boolean? isANonShowBundle = IsANonShowBundle(ext);
                if ((isANonShowBundle == true) || FileOpsHelper.IsAFileOpFile(ext))
                {
                    String tempPath = "";
                    if (DestPath.Contains(":\\"))
                    {
                        tempPath = DestPath + "\\" + destPathName + ext;
                    }
                    else
                    {
                        tempPath = DestPath + "/" + destPathName + ext;
                    }
                    fileToCopyInShow.Add(SrcPaths[i]);
                }
                else
                {
                    String srcPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(SrcPaths[i], E_FileStringType.FullPath);
                    String tempPath = "";
                    if (DestPath.Contains(":\\"))
                    {
                        tempPath = DestPath + "\\" + srcPathName + ext;
                    }
                    else
                    {
                        tempPath = DestPath + "/" + srcPathName + ext;
                    }
                    fileToCopyInShow.Add(SrcPaths[i]);
                }
            }

            return fileToCopyInShow;
        }

        /// <summary>
        /// Shows a fixed localized question in 12-point text, whatever destPath holds. It returns
        /// true only when the dialog's Tag has the string form "Yes". A missing Tag or any
        /// exception gives false.
        /// </summary>
        private Boolean IsRenameToShowAllowed(String destPath)
        {
            try
            {
                String ext = FileOpsHelper.GetExtFromFilePathStr(destPath, E_FileStringType.FullPath);
                String destName = FileOpsHelper.GetNameExtFromFullPath(destPath);
                ShowDialogBox(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/PasteToShowRenameMessage").InnerText, MessageBoxButton.YesNo, DialogBoxIcon.Confirmation, E_DialogUsage.Override, 12);
                if (confirmationDialogBox.Tag != null)
                {
                    if (confirmationDialogBox.Tag.ToString().Equals("Yes"))
                    {
                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// Three-valued. It returns null when IsABundle rejects the extension, false for a ".GVV"
        /// bundle in any letter case (".gvv" included), and true for every other bundle. Callers
        /// test == true, so null and false lead to the same branch.
        /// </summary>
        private Boolean? IsANonShowBundle(String ext)
        {
            if (FileOpsHelper.IsABundle(ext))
            {
                if (ext.ToUpper() != ".GVV")
                {
                    return true;
                }
                else
                    return false;
            }

            return null;
        }

        /// <summary>
        /// Collects the names at the destination that a paste into a ".GVV" destination would
        /// overwrite. A destPath containing ":\\" is treated as a disk path checked with System.IO,
        /// and any other as an FTP path. The prompt and filter then turn those names into the list
        /// of source paths to copy. Any exception returns null, which Paste treats as nothing to
        /// copy.
        /// </summary>
        private ObservableCollection<String> GetFilesToBeCopyToShow(String destPath, Boolean isRenameAllowed)
        {
            try
            {
                ObservableCollection<String> fileToCopyInShow = new ObservableCollection<String>();
                String destPathExt = FileOpsHelper.GetExtFromFilePathStr(destPath, E_FileStringType.FullPath);
                String destName = FileOpsHelper.GetNameExtFromFullPath(destPath);
                if (isRenameAllowed)
                {
                    // Check if Source File have a matching path name in GVV. Replace the Path Name with Source File Name
                    for (Int32 i = 0; i < SrcPaths.Count; i++)
                    {
                        String destPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(destPath, E_FileStringType.FullPath);
                        String ext = FileOpsHelper.GetExtFromFilePathStr(SrcPaths[i], E_FileStringType.FullPath);
                        Boolean? isANonShowBundle = IsANonShowBundle(ext);
                        // With renaming allowed, bundles and file-op files are checked under the
                        // destination's own name plus their extension. For example, if
                        // destPathName is "Show1" and the source extension is ".abc", the
                        // candidate is destPath + "\\Show1.abc" on disk or destPath + "/Show1.abc"
                        // over FTP. Other items keep their own name.
                        if ((isANonShowBundle == true) || FileOpsHelper.IsAFileOpFile(ext))
                        {
                            String tempPath = "";
                            if (destPath.Contains(":\\"))
                            {
                                tempPath = destPath + "\\" + destPathName + ext;
                                if (Directory.Exists(tempPath) || File.Exists(tempPath))
                                {
                                    fileToCopyInShow.Add(destPathName + ext);
                                }
                            }
                            else
                            {
                                tempPath = destPath + "/" + destPathName + ext;
                                if (FTPManager.FtpFileOrFolderExists(tempPath))
                                {
                                    fileToCopyInShow.Add(destPathName + ext);
                                }
                            }

                        }
                        else
                        {
                            String srcPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(SrcPaths[i], E_FileStringType.FullPath);

                            String tempPath = "";
                            if (destPath.Contains(":\\"))
                            {
                                tempPath = destPath + "\\" + srcPathName + ext;
                                if (Directory.Exists(tempPath) || File.Exists(tempPath))
                                {
                                    fileToCopyInShow.Add(srcPathName + ext);
                                }
                            }
                            else
                            {
                                tempPath = destPath + "/" + srcPathName + ext;
                                if (FTPManager.FtpFileOrFolderExists(tempPath))
                                {
                                    fileToCopyInShow.Add(srcPathName + ext);
                                }
                            }

                        }
                    }
                }
                else
                {
                    // Unchanged default file/folder to be replaced to Show
                    for (Int32 i = 0; i < SrcPaths.Count; i++)
                    {
                        String ext = FileOpsHelper.GetExtFromFilePathStr(SrcPaths[i], E_FileStringType.FullPath);
                        String pathName = FileOpsHelper.GetNameOnlyFromFilePathStr(SrcPaths[i], E_FileStringType.FullPath);

                        String tempPath = "";
                        if (destPath.Contains(":\\"))
                        {
                            tempPath = destPath + "\\" + pathName + ext;
                            if (Directory.Exists(tempPath) || File.Exists(tempPath))
                            {
                                fileToCopyInShow.Add(pathName + ext);
                            }
                        }
                        else
                        {
                            tempPath = destPath + "/" + pathName + ext;
                            if (FTPManager.FtpFileOrFolderExists(tempPath))
                            {
                                fileToCopyInShow.Add(pathName + ext);
                            }
                        }
                    }
                }

                // PromptRenamingFileForShow runs first and shows the dialog. Its answer then
                // decides which sources GetFileToCopyInShowBaseOnIsOverrideAllowed keeps.
                ObservableCollection<String> updatedFileToCopyInShow = GetFileToCopyInShowBaseOnIsOverrideAllowed(fileToCopyInShow, PromptRenamingFileForShow(fileToCopyInShow));
                return updatedFileToCopyInShow;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return null;
        }

        /// <summary>
        /// Only an empty string counts as invalid here. It shows an error dialog and returns true,
        /// which makes Paste stop. A null path passes, and so does any other text.
        /// </summary>
        private Boolean IsSrcOrDestPathTopDialog(String path)
        {
            try
            {
                if (path == "")
                {
                    ShowDialogBox(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/EitherSourceOrDestPathNotValid").InnerText, MessageBoxButton.OK, DialogBoxIcon.Error, E_DialogUsage.Error, null);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// Uses ordinal string equality, so paths differing only in letter case or separator style
        /// are treated as different. On a match it shows a two-part error message in 20-point text.
        /// </summary>
        private Boolean IsCopyPasteSrcAndDestPathSame(String src, String dest)
        {
            try
            {
                if (src == dest)
                {
                    ShowDialogBox(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/CopyFailDueDestFolderSameAsSrcFolder1").InnerText + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/CopyFailDueDestFolderSameAsSrcFolder2").InnerText, MessageBoxButton.OK, DialogBoxIcon.Error, E_DialogUsage.Error, 20);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// Walks SrcPaths, builds each target path under DestPath, and asks about existing targets.
        /// It edits fileFolderCopyList in place: No drops that item, NoToAll empties the list, and
        /// YesToAll stops asking and keeps the rest. Items whose target is free stay with result
        /// None. The return is null when a source equals its target or an exception occurs.
        /// </summary>
        private ObservableCollection<String> GetFilesToBeCopy(E_FileBrowserTab destCurrentTab, ObservableCollection<String> fileFolderCopyList)
        {
            try
            {
                for (Int32 i = 0; i < SrcPaths.Count; i++)
                {
                    MMS_DialogResult confirmToAllDialogResult = MMS_DialogResult.None;
                    String tempDestPath = DestPath;
                    String srcPathName = FileOpsHelper.GetNameExtFromFullPath(SrcPaths[i]);
                    String seperator = "";     // "\\" for HD, "/" for FTP
                    // The separator follows the destination tab. For example, DestPath "D:\\Dst"
                    // and source name "a.txt" give "D:\\Dst\\a.txt", and a trailing backslash
                    // isn't doubled. For any other tab the separator is empty; EndsWith("") is
                    // true, so the name is appended directly.
                    if (destCurrentTab == E_FileBrowserTab.RemoteStorageTab)
                    {
                        seperator = "\\";
                    }
                    else if (destCurrentTab == E_FileBrowserTab.SystemStorageTab)
                    {
                        seperator = "/";
                    }
                    if (tempDestPath.EndsWith(seperator))
                        tempDestPath = DestPath + srcPathName;
                    else
                        tempDestPath = DestPath + seperator + srcPathName;

                    if (IsCopyPasteSrcAndDestPathSame(SrcPaths[i], tempDestPath))
                    {
                        // One source that equals its own target cancels the whole paste. The list
                        // is cleared and null is returned before any later item is examined.
                        fileFolderCopyList.Clear();
                        return null;
                    }

                    Boolean isMutilFiles = false;
                    // More than one selected item switches the prompt to the to-all dialog, even
                    // if only one target already exists.
                    if (SrcPaths.Count > 1)
                        isMutilFiles = true;
                    if (IsFileExist(destCurrentTab, tempDestPath))
                    {
                        confirmToAllDialogResult = ConfirmToAllDialogResult(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText, srcPathName + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/FileNameOverwrite").InnerText, isMutilFiles);
                    }

                    if (confirmToAllDialogResult == MMS_DialogResult.No)
                    {
                        fileFolderCopyList.Remove(SrcPaths[i]);
                    }
                    else if (confirmToAllDialogResult == MMS_DialogResult.NoToAll)
                    {
                        fileFolderCopyList.Clear();
                        break;
                    }
                    else if (confirmToAllDialogResult == MMS_DialogResult.YesToAll)
                    {
                        // After YesToAll the loop ends, so the remaining items are kept without an
                        // existence prompt and without the same-path test.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);
                return null;
            }

            return fileFolderCopyList;
        }

        /// <summary>
        /// Sends the check to the disk or FTP test according to the destination tab. Any other tab,
        /// or an exception, answers false, which makes Paste stop.
        /// </summary>
        public Boolean IsFreeSpaceAvailable(E_FileBrowserTab destCurrentTab, ObservableCollection<String> srcPaths, String srcParentPath, String destPath)
        {
            try
            {
                if (destCurrentTab == E_FileBrowserTab.RemoteStorageTab)
                {
                    if (IsFreeSpaceAvailableInHDForPaste(srcPaths, srcParentPath, destPath))
                    {
                        return true;
                    }
                }
                else if (destCurrentTab == E_FileBrowserTab.SystemStorageTab)
                {
                    if (IsFreeSpaceAvailableInFrameForPaste(srcPaths, srcParentPath))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// Adds up the size of every selected item, using local sizing for disk sources and
        /// FTPManager.GetFolderFileSize for FTP sources. It then requires the total plus 1000 to
        /// fit in the free space reported for destPath. For example, 5,000 selected against 5,500
        /// free gives 6,000 &gt; 5,500, so an information dialog appears and false is returned.
        /// </summary>
        public Boolean IsFreeSpaceAvailableInHDForPaste(ObservableCollection<String> srcPaths, String srcParentPath, String destPath)
        {
            try
            {
                Int64 copyFilesSize = 0;
                for (Int32 i = 0; i < srcPaths.Count; i++)
                {
                    // The source tab comes from srcParentPath, so it is the same on every pass,
                    // and all items are sized the same way.
                    if (FileOpsHelper.GetFileBrowserTabFromPath(srcParentPath) == E_FileBrowserTab.RemoteStorageTab)
                    {
                        copyFilesSize += GetFolderFileSize(srcPaths[i]);
                    }
                    else
                    {
                        copyFilesSize += FTPManager.GetFolderFileSize(srcPaths[i]);
                    }
                }

                Int64 availableDataDestSize = FTPManager.HDGetAvailableFreeSpace(destPath);
                if (copyFilesSize + 1000 > availableDataDestSize)
                {
                    Dialog_Box noSpaceDialogBox = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInRemoteStorageToProceed").InnerText, MessageBoxButton.OK);
                    noSpaceDialogBox.Owner = App.Current.MainWindow;
                    noSpaceDialogBox.Topmost = true;
                    noSpaceDialogBox.MMS_Icon = DialogBoxIcon.Info;
                    if (!IsSWR)
                        noSpaceDialogBox.Type = "eDPM";
                    noSpaceDialogBox.ShowDialog();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return false;
        }

        public Boolean IsFreeSpaceAvailableInFrameForPaste(ObservableCollection<String> srcPaths, String srcParentPath)
        {
            try
            {
                String localIpStr = FTPManager.GetLocalIp();
                String frameIP = FTPManager.GetFrameIp();

                if (frameIP != "127.0.0.1" && frameIP != localIpStr)
                {
                    Int64 copyFilesSize = 0;
                    // Convert.ToUInt32 throws when the property value is out of range or isn't
                    // numeric. The catch logs that and the method returns false.
                    UInt32 availableDataDestSize = Convert.ToUInt32(SystemResources.Frame.SystemFileOpsMgr_Global.FrameCDriveFreeSpace.Property);
                    for (Int32 i = 0; i < srcPaths.Count; i++)
                    {
                        if (FileOpsHelper.GetFileBrowserTabFromPath(srcParentPath) == E_FileBrowserTab.RemoteStorageTab)
                        {
                            copyFilesSize += GetFolderFileSize(srcPaths[i]);
                        }
                        else
                        {
                            copyFilesSize += FTPManager.GetFolderFileSize(srcPaths[i]);
                        }
                    }

                    if (copyFilesSize + 1000 > availableDataDestSize)
                    {
                        Dialog_Box noSpaceDialogBox = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInFrameToProceed").InnerText, MessageBoxButton.OK);
                        noSpaceDialogBox.Owner = App.Current.MainWindow;
                        noSpaceDialogBox.Topmost = true;
                        noSpaceDialogBox.MMS_Icon = DialogBoxIcon.Info;
                        if (!IsSWR)
                            noSpaceDialogBox.Type = "eDPM";
                        noSpaceDialogBox.ShowDialog();
                        return false;
                    }
                    return true;
                }
                else
                    return true;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// For a file, returns its length. Otherwise it sums the length of every file under the
        /// folder with an explicit stack, visiting subfolders depth-first without recursion. The
        /// stack starts with room for 20 entries and grows as needed. Any exception, such as a
        /// missing path or denied access, is logged and gives 0, so that item adds nothing to a
        /// space check.
        /// </summary>
        public Int64 GetFolderFileSize(String folderName)
        {
            try
            {
                Int64 size = 0;
                if (File.Exists(folderName))
                {
                    FileInfo fi = new FileInfo(folderName);
                    size += fi.Length;
                }
                else
                {
                    Stack<String> dirs = new Stack<String>(20);
                    dirs.Push(folderName);
                    while (dirs.Count > 0)
                    {
                        String currDir = dirs.Pop();
                        // On Windows the "*.*" pattern also matches files with no extension, so
                        // every file in each folder is counted.
                        String[] files = Directory.GetFiles(currDir, "*.*");
                        foreach (String file in files)
                        {
                            FileInfo fi = new FileInfo(file);
                            size += fi.Length;
                        }
                        String[] subDir = Directory.GetDirectories(currDir, "*.*");
                        foreach (String str in subDir)
                        {
                            dirs.Push(str);
                        }
                    }
                }
                return size;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return 0;
        }

        /// <summary>
        /// Runs on the caller's thread. In order, it checks the destination path, copies the
        /// selection, tests free space for the whole unfiltered selection, and filters through
        /// overwrite prompts. Then it starts a worker that copies item by item. Prompts run while
        /// the lock is held. The worker takes the same lock, so it waits until this method returns.
        /// </summary>
        public void Paste(ObservableCollection<String> srcPaths, String srcParentPath, String destPath)
        {
            try
            {
                lock (this)
                {
                    Boolean isShowRenameAllowed = false;
                    E_FileBrowserTab srcCurrentTab = FileOpsHelper.GetFileBrowserTabFromPath(srcParentPath);
                    E_FileBrowserTab destCurrentTab = FileOpsHelper.GetFileBrowserTabFromPath(destPath);

                    if (IsSrcOrDestPathTopDialog(destPath))
                    {
                        // Each early exit clears the status line with an empty StaticMessage, so
                        // the initializing text doesn't stay on screen.
                        UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, "");
                        return;
                    }

                    ObservableCollection<String> fileFolderCopyList = new ObservableCollection<String>();

                    foreach (String stringToCheckStr in srcPaths)
                        fileFolderCopyList.Add(stringToCheckStr);

                    if (!IsFreeSpaceAvailable(destCurrentTab, srcPaths, srcParentPath, destPath))
                    {
                        UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, "");
                        return;
                    }

                    // Check files/folders to be overwritten
                    if (FileOpsHelper.GetExtFromFilePathStr(destPath, E_FileStringType.FullPath).ToUpper() == ".GVV")
                    {
                        isShowRenameAllowed = IsRenameToShowAllowed(destPath);
                        fileFolderCopyList = GetFilesToBeCopyToShow(destPath, isShowRenameAllowed);
                    }
                    else
                    {
                        fileFolderCopyList = GetFilesToBeCopy(destCurrentTab, fileFolderCopyList);
                    }

                    // Null comes from a same-path error or an exception, and an empty list from
                    // NoToAll or filtering. Either way listeners still get CopyPasteIsReady, so
                    // they can leave the busy state.
                    if (fileFolderCopyList == null || fileFolderCopyList.Count == 0)
                    {
                        if (CopyPasteIsReady != null)
                        {
                            CopyPasteIsReady();
                        }

                        UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, "");
                        return;
                    }

                    UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationStarted").InnerText);

                    Thread newThread = new Thread(() =>
                    {
                        lock (this)
                        {
                            try
                            {
                                for (int i = 0; i < fileFolderCopyList.Count; i++)
                                {
                                    String currentCheckedIteam = fileFolderCopyList[i];
                                    String currentCheckedFileNameWithExt = FileOpsHelper.GetCurrentCheckedFileNameWithExt(currentCheckedIteam);
                                    // The direction is chosen per item from the source and
                                    // destination tabs. A pair that matches none of the four cases
                                    // skips the item silently.
                                    if (srcCurrentTab == E_FileBrowserTab.RemoteStorageTab && destCurrentTab == E_FileBrowserTab.RemoteStorageTab)
                                    {
                                        PasteHDtoHD(fileFolderCopyList[i], destPath, isShowRenameAllowed);
                                    }
                                    else if (srcCurrentTab == E_FileBrowserTab.SystemStorageTab && destCurrentTab == E_FileBrowserTab.SystemStorageTab)
                                    {
                                        PasteFTPtoFTP(fileFolderCopyList[i], destPath, isShowRenameAllowed);
                                    }
                                    else if (srcCurrentTab == E_FileBrowserTab.RemoteStorageTab && destCurrentTab == E_FileBrowserTab.SystemStorageTab)
                                    {
                                        PasteHDtoFTP(fileFolderCopyList[i], destPath, isShowRenameAllowed);
                                    }
                                    else if (srcCurrentTab == E_FileBrowserTab.SystemStorageTab && destCurrentTab == E_FileBrowserTab.RemoteStorageTab)
                                    {
                                        PasteFTPtoHD(fileFolderCopyList[i], destPath, isShowRenameAllowed);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogNut.LogManager.LogException(ex);
                                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);
                            }

                            // This is raised after the loop whether it completed or stopped early.
                            // The direction methods log, report and rethrow, so the first failed
                            // item ends the loop.
                            if (CopyPasteIsReady != null)
                            {
                                CopyPasteIsReady();
                            }
                        }
                    });

                    newThread.Start();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);
            }
        }

        /// <summary>
        /// Copies one disk item into a disk folder and replaces any same-named item there first, so
        /// folders are replaced rather than merged. When renaming is allowed, it first prepares the
        /// item in the temporary folder C:\\MMSTemp1 under the destination's own name. Failures are
        /// logged, reported and rethrown to the paste loop.
        /// </summary>
        private void PasteHDtoHD(String srcPath, String destCurrentPath, Boolean isShowRenameAllowed)
        {
            try
            {
                String[] items = srcPath.Split(new Char[] { '\\' });
                String destPath = destCurrentPath;
                String srcPathName = items[items.Length - 1];
                if (destPath.EndsWith("\\"))
                    destPath += srcPathName;
                else
                    destPath = destPath + "\\" + srcPathName;

                if (Directory.Exists(srcPath))
                {
                    // For a folder with a non-empty extension other than ".GVV", any existing
                    // folder named destPathName + srcExt is deleted. The source is then copied
                    // into C:\\MMSTemp1, renamed there, and copied from there into the
                    // destination. For example, with destPathName "Show1", "D:\\Src\\clip.abc"
                    // arrives as "Show1.abc". A folder without an extension falls through to the
                    // plain copy.
                    if (isShowRenameAllowed)
                    {
                        String[] itemsWithShow = srcPath.Split(new Char[] { '\\' });
                        String destPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(destCurrentPath, E_FileStringType.FullPath);
                        String srcExt = FileOpsHelper.GetExtFromFilePathStr(srcPath, E_FileStringType.FullPath);
                        if ((srcExt != "") && (srcExt.ToUpper() != ".GVV"))
                        {
                            if (Directory.Exists(destCurrentPath + "\\" + destPathName + srcExt))
                            {
                                UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " " + destPathName + srcExt);

                                FileFolderSystemHelper.DeleteDirectory(destCurrentPath + "\\" + destPathName + srcExt);
                            }

                            String mmsFolderPath = "C:\\MMSTemp1";
                            FileOpsHelper.InitializeMMSTempFolder(mmsFolderPath);
                            HDMgr.HDCopyFolderToHD(srcPath, mmsFolderPath, true, false);

                            HDMgr.HDRenameBundle(mmsFolderPath + "\\" + itemsWithShow[itemsWithShow.Length - 1], mmsFolderPath + "\\" + destPathName + srcExt);
                            HDMgr.HDCopyFolderToHD(mmsFolderPath + "\\" + destPathName + srcExt, destCurrentPath);
                            return;
                        }
                    }

                    if (Directory.Exists(destPath))
                    {
                        UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " " + srcPathName);

                        FileFolderSystemHelper.DeleteDirectory(destPath);
                    }

                    HDMgr.HDCopyFolderToHD(srcPath, destCurrentPath, true, false);
                }
                else if (File.Exists(srcPath))
                {
                    // Files take the rename path only when IsAFileOpFile accepts their extension.
                    // The file is copied to the temporary folder, renamed there with File.Move,
                    // and then copied to the destination. File.Move throws if a file of the new
                    // name is already in the temporary folder.
                    if (isShowRenameAllowed)
                    {
                        String[] itemsWithShow = srcPath.Split(new Char[] { '\\' });
                        String destPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(destCurrentPath, E_FileStringType.FullPath);
                        String srcExt = FileOpsHelper.GetExtFromFilePathStr(srcPath, E_FileStringType.FullPath);
                        if (FileOpsHelper.IsAFileOpFile(srcExt))
                        {
                            if (File.Exists(destCurrentPath + "\\" + destPathName + srcExt))
                            {
                                FileFolderSystemHelper.DeleteFile(destCurrentPath + "\\" + destPathName + srcExt);
                            }

                            String mmsFolderPath = "C:\\MMSTemp1";
                            FileOpsHelper.InitializeMMSTempFolder(mmsFolderPath);
                            HDMgr.HDCopyFileToHD(srcPath, mmsFolderPath, true);

                            File.Move(mmsFolderPath + "\\" + itemsWithShow[itemsWithShow.Length - 1], mmsFolderPath + "\\" + destPathName + srcExt);
                            HDMgr.HDCopyFileToHD(mmsFolderPath + "\\" + destPathName + srcExt, destCurrentPath);
                            return;
                        }
                    }

                    if (File.Exists(destPath))
                    {
                        UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " " + srcPathName);

                        FileFolderSystemHelper.DeleteFile(destPath);
                    }

                    HDMgr.HDCopyFileToHD(srcPath, destCurrentPath, true);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);
                throw ex;
            }

        }

        /// <summary>
        /// Copies one FTP item into an FTP folder. The target path always gets "/" added, with no
        /// trailing-separator check. In rename mode the item is downloaded to C:\\MMSTemp1, renamed
        /// locally, and uploaded again, because the rename happens on the local copy.
        /// </summary>
        private void PasteFTPtoFTP(String srcPath, String destCurrentPath, Boolean isShowRenameAllowed)
        {
            try
            {
                String[] items = srcPath.Split(new Char[] { '/' });
                String srcPathName = items[items.Length - 1];
                String destPath = destCurrentPath + "/" + srcPathName;

                if (FTPManager.FtpIsDirectory(srcPath))
                {
                    if (isShowRenameAllowed)
                    {
                        String[] itemsWithShow = srcPath.Split(new Char[] { '/' });
                        String destPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(destCurrentPath, E_FileStringType.FullPath);
                        String srcExt = FileOpsHelper.GetExtFromFilePathStr(srcPath, E_FileStringType.FullPath);
                        if ((srcExt != "") && (srcExt.ToUpper() != ".GVV"))
                        {
                            if (FTPManager.FtpFileOrFolderExists(destCurrentPath + "/" + destPathName + srcExt))
                            {
                                FTPManager.FtpDeleteFolderRecursively(destCurrentPath + "/" + destPathName + srcExt, true);
                            }

                            String mmsFolderPath = "C:\\MMSTemp1";
                            FileOpsHelper.InitializeMMSTempFolder(mmsFolderPath);
                            FTPManager.FtpCopyFolderToHD(srcPath, mmsFolderPath, true);

                            String srcFolderWithExt = mmsFolderPath + "\\" + itemsWithShow[itemsWithShow.Length - 1];
                            String destFolderWithExt = mmsFolderPath + "\\" + destPathName + srcExt;

                            HDMgr.HDRenameBundle(srcFolderWithExt, destFolderWithExt);
                            FTPManager.HDCopyFolderToFTP(mmsFolderPath + "\\" + destPathName + srcExt, destCurrentPath);
                            return;
                        }
                    }

                    // Only an existing folder is removed before a folder copy. A file with the
                    // same name is left for FTPCopyFolderToFTP to deal with.
                    if (FTPManager.FtpFileOrFolderExists(destPath))
                    {
                        if (FTPManager.FtpIsDirectory(destPath))
                        {
                            UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " " + srcPathName);

                            FTPManager.FtpDeleteFolderRecursively(destPath);
                        }
                    }

                    FTPManager.FTPCopyFolderToFTP(srcPath, destCurrentPath, true);
                }
                else
                {
                    if (isShowRenameAllowed)
                    {
                        String[] itemsWithShow = srcPath.Split(new Char[] { '/' });
                        String destPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(destCurrentPath, E_FileStringType.FullPath);
                        String srcExt = FileOpsHelper.GetExtFromFilePathStr(srcPath, E_FileStringType.FullPath);
                        if (FileOpsHelper.IsAFileOpFile(srcExt))
                        {
                            if (FTPManager.FtpFileOrFolderExists(destCurrentPath + "/" + destPathName + srcExt))
                            {
                                FTPManager.FtpDeleteFile(destCurrentPath + "/" + destPathName + srcExt);
                            }

                            String mmsFolderPath = "C:\\MMSTemp1";
                            FileOpsHelper.InitializeMMSTempFolder(mmsFolderPath);
                            // If the download does not return Success, nothing is renamed or
                            // uploaded, and the failure is thrown to the catch below.
                            if (FTPManager.RetryFtpCopyFileToHD(srcPath, mmsFolderPath, true, 5, 100) == FileOpError.Success)
                            {
                                File.Move(mmsFolderPath + "\\" + itemsWithShow[itemsWithShow.Length - 1], mmsFolderPath + "\\" + destPathName + srcExt);
                                FTPManager.RetryHDCopyFileToFTP(mmsFolderPath + "\\" + destPathName + srcExt, destCurrentPath, true, 5, 200);
                            }
                            else
                                throw new IOException(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);

                            return;
                        }
                    }

                    // Only an existing file is removed before a file copy. A folder with the same
                    // name is left in place.
                    if (FTPManager.FtpFileOrFolderExists(destPath))
                    {
                        if (!FTPManager.FtpIsDirectory(destPath))
                        {
                            UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " " + srcPathName);

                            FTPManager.FtpDeleteFile(destPath);
                        }
                    }

                    FTPManager.FTPCopyFileToFTP(srcPath, destCurrentPath, true);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);
                throw ex;
            }

        }

        /// <summary>
        /// Copies one disk item to an FTP folder. A folder in rename mode is staged in C:\\MMSTemp1
        /// under the destination's name and uploaded with HDCopyFolderToFTP. A file in rename mode
        /// is renamed locally and uploaded through RetryHDCopyFileToFTP. Failures are logged,
        /// reported and rethrown.
        /// </summary>
        private void PasteHDtoFTP(String checkedItem, String destCurrentPath, Boolean isShowRenameAllowed)
        {
            try
            {
                String[] items = checkedItem.Split(new Char[] { '\\' });
                String srcPathName = items[items.Length - 1];
                String destPath = destCurrentPath + "/" + srcPathName;

                if (Directory.Exists(checkedItem))
                {
                    if (isShowRenameAllowed)
                    {
                        String[] itemsWithShow = checkedItem.Split(new Char[] { '\\' });
                        String destPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(destCurrentPath, E_FileStringType.FullPath);
                        String srcExt = FileOpsHelper.GetExtFromFilePathStr(checkedItem, E_FileStringType.FullPath);
                        if ((srcExt != "") && (srcExt.ToUpper() != ".GVV"))
                        {
                            if (FTPManager.FtpFileOrFolderExists(destCurrentPath + "/" + destPathName + srcExt))
                            {
                                FTPManager.FtpDeleteFolderRecursively(destCurrentPath + "/" + destPathName + srcExt, true);
                            }

                            String mmsFolderPath = "C:\\MMSTemp1";
                            FileOpsHelper.InitializeMMSTempFolder(mmsFolderPath);
                            HDMgr.HDCopyFolderToHD(checkedItem, mmsFolderPath, true, false);

                            HDMgr.HDRenameBundle(mmsFolderPath + "\\" + itemsWithShow[itemsWithShow.Length - 1], mmsFolderPath + "\\" + destPathName + srcExt);
                            FTPManager.HDCopyFolderToFTP(mmsFolderPath + "\\" + destPathName + srcExt, destCurrentPath);
                            return;
                        }
                    }

                    // The Deleting status is posted whenever the target exists, but removal
                    // happens only when the target is a folder, matching the folder being copied.
                    if (FTPManager.FtpFileOrFolderExists(destPath))
                    {
                        UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " " + srcPathName);

                        if (FTPManager.FtpIsDirectory(destPath))
                        {
                            FTPManager.FtpDeleteFolderRecursively(destPath);
                        }
                    }

                    FTPManager.HDCopyFolderToFTP(checkedItem, destCurrentPath, true);
                }
                else if (File.Exists(checkedItem))
                {
                    if (isShowRenameAllowed)
                    {
                        String[] itemsWithShow = checkedItem.Split(new Char[] { '\\' });
                        String destPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(destCurrentPath, E_FileStringType.FullPath);
                        String srcExt = FileOpsHelper.GetExtFromFilePathStr(checkedItem, E_FileStringType.FullPath);
                        if (FileOpsHelper.IsAFileOpFile(srcExt))
                        {
                            if (FTPManager.FtpFileOrFolderExists(destCurrentPath + "/" + destPathName + srcExt))
                            {
                                FTPManager.FtpDeleteFile(destCurrentPath + "/" + destPathName + srcExt);
                            }

                            String mmsFolderPath = "C:\\MMSTemp1";
                            FileOpsHelper.InitializeMMSTempFolder(mmsFolderPath);
                            HDMgr.HDCopyFileToHD(checkedItem, mmsFolderPath, true);

                            File.Move(mmsFolderPath + "\\" + itemsWithShow[itemsWithShow.Length - 1], mmsFolderPath + "\\" + destPathName + srcExt);
                            FTPManager.RetryHDCopyFileToFTP(mmsFolderPath + "\\" + destPathName + srcExt, destCurrentPath, true, 5, 200);
                            return;
                        }
                    }

                    // The Deleting status is posted whenever the target exists, but only a
                    // non-folder target is removed before the file upload.
                    if (FTPManager.FtpFileOrFolderExists(destPath))
                    {
                        UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " " + srcPathName);

                        if (!FTPManager.FtpIsDirectory(destPath))
                        {
                            FTPManager.FtpDeleteFile(destPath);
                        }
                    }

                    FTPManager.RetryHDCopyFileToFTP(checkedItem, destCurrentPath, true, 5, 200);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);
                throw ex;
            }
        }

        /// <summary>
        /// Copies one FTP item into a disk folder. An existing disk item of the same name and kind
        /// is deleted first. In rename mode the item is downloaded to C:\\MMSTemp1, renamed there,
        /// and copied to the destination with HDMgr.
        /// </summary>
        private void PasteFTPtoHD(String checkedItem, String destCurrentPath, Boolean isShowRenameAllowed)
        {
            try
            {
                String[] items = checkedItem.Split(new Char[] { '/' });
                String destPath = destCurrentPath;
                String srcPathName = items[items.Length - 1];
                if (destPath.EndsWith("\\"))
                    destPath += srcPathName;
                else
                    destPath = destPath + "\\" + srcPathName;

                if (FTPManager.FtpIsDirectory(checkedItem))
                {
                    if (isShowRenameAllowed)
                    {
                        String[] itemsWithShow = checkedItem.Split(new Char[] { '/' });
                        String destPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(destCurrentPath, E_FileStringType.FullPath);
                        String srcExt = FileOpsHelper.GetExtFromFilePathStr(checkedItem, E_FileStringType.FullPath);
                        if ((srcExt != "") && (srcExt.ToUpper() != ".GVV"))
                        {
                            if (Directory.Exists(destCurrentPath + "\\" + destPathName + srcExt))
                            {
                                UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " " + destPathName + srcExt);

                                FileFolderSystemHelper.DeleteDirectory(destCurrentPath + "\\" + destPathName + srcExt);
                            }

                            String mmsFolderPath = "C:\\MMSTemp1";
                            FileOpsHelper.InitializeMMSTempFolder(mmsFolderPath);
                            FTPManager.FtpCopyFolderToHD(checkedItem, mmsFolderPath, true);

                            HDMgr.HDRenameBundle(mmsFolderPath + "\\" + itemsWithShow[itemsWithShow.Length - 1], mmsFolderPath + "\\" + destPathName + srcExt);
                            HDMgr.HDCopyFolderToHD(mmsFolderPath + "\\" + destPathName + srcExt, destCurrentPath);
                            return;
                        }
                    }

                    if (Directory.Exists(destPath))
                    {
                        UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " " + srcPathName);

                        FileFolderSystemHelper.DeleteDirectory(destPath);
                    }

                    FTPManager.FtpCopyFolderToHD(checkedItem, destCurrentPath, true);
                }
                else
                {
                    if (isShowRenameAllowed)
                    {
                        String[] itemsWithShow = checkedItem.Split(new Char[] { '/' });
                        String destPathName = FileOpsHelper.GetNameOnlyFromFilePathStr(destCurrentPath, E_FileStringType.FullPath);
                        String srcExt = FileOpsHelper.GetExtFromFilePathStr(checkedItem, E_FileStringType.FullPath);
                        if (FileOpsHelper.IsAFileOpFile(srcExt))
                        {
                            if (File.Exists(destCurrentPath + "\\" + destPathName + srcExt))
                            {
                                FileFolderSystemHelper.DeleteFile(destCurrentPath + "\\" + destPathName + srcExt);
                            }

                            String mmsFolderPath = "C:\\MMSTemp1";
                            FileOpsHelper.InitializeMMSTempFolder(mmsFolderPath);
                            // The rename and local copy happen only when the download returns
                            // Success. Any other result throws an IOException with the localized
                            // failure text, which the catch below logs, reports and rethrows.
                            if (FTPManager.RetryFtpCopyFileToHD(checkedItem, mmsFolderPath, true, 5, 100) == FileOpError.Success)
                            {
                                File.Move(mmsFolderPath + "\\" + itemsWithShow[itemsWithShow.Length - 1], mmsFolderPath + "\\" + destPathName + srcExt);
                                HDMgr.HDCopyFileToHD(mmsFolderPath + "\\" + destPathName + srcExt, destCurrentPath);
                            }
                            else
                                throw new IOException(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);

                            return;
                        }
                    }

                    if (File.Exists(destPath))
                    {
                        UtilityStatus.Invoke(E_UpdateMsgType.Message, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Deleting").InnerText + " " + srcPathName);

                        FileFolderSystemHelper.DeleteFile(destPath);
                    }

                    // The plain file download is also checked. A result other than Success becomes
                    // an IOException, so the paste loop stops at this item.
                    if (FTPManager.RetryFtpCopyFileToHD(checkedItem, destCurrentPath, true, 5, 100) != FileOpError.Success)
                        throw new IOException(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                UtilityStatus.Invoke(E_UpdateMsgType.StaticMessage, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/CopyOperationFailed").InnerText);
                throw ex;
            }

        }

        /// <summary>
        /// Checks that the folder being browsed has at least 1000 units of free space before a
        /// folder is created. An FTP folder uses the FrameCDriveFreeSpace property with no
        /// local-address shortcut, and a disk folder asks FTPManager.HDGetAvailableFreeSpace. For
        /// any other tab the size stays 0, so the dialog appears and false is returned.
        /// </summary>
        private Boolean IsFreeSpaceAvailableToCreateFolder()
        {
            try
            {
                E_FileBrowserTab srcCurrentTab = FileOpsHelper.GetFileBrowserTabFromPath(SrcParentPath);
                Int64 destDataDestSize = 0;

                if (srcCurrentTab == E_FileBrowserTab.SystemStorageTab)
                {
                    destDataDestSize = Convert.ToUInt32(SystemResources.Frame.SystemFileOpsMgr_Global.FrameCDriveFreeSpace.Property);
                }
                else if (srcCurrentTab == E_FileBrowserTab.RemoteStorageTab)
                {
                    destDataDestSize = FTPManager.HDGetAvailableFreeSpace(SrcParentPath);
                }

                if (destDataDestSize < 1000)
                {
                    // The warning dialog is stored in confirmationDialogBox and replaces whatever
                    // dialog it held before.
                    confirmationDialogBox = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NotEnoughSpaceAvailableInFrameToProceed").InnerText, MessageBoxButton.OK);
                    confirmationDialogBox.Owner = App.Current.MainWindow;
                    confirmationDialogBox.Topmost = true;
                    confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
                    if (!IsSWR)
                        confirmationDialogBox.Type = "eDPM";
                    confirmationDialogBox.ShowDialog();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Disk targets count when either a folder or a file has the path. FTP targets use one
        /// combined existence query. Any other tab reports false, so GetFilesToBeCopy never prompts
        /// for it.
        /// </summary>
        private Boolean IsFileExist(E_FileBrowserTab destCurrentTab, String filePath)
        {
            Boolean isExist = false;

            if (destCurrentTab == E_FileBrowserTab.RemoteStorageTab)
            {
                if (Directory.Exists(filePath) || File.Exists(filePath))
                {
                    isExist = true;
                }
            }
            else if (destCurrentTab == E_FileBrowserTab.SystemStorageTab)
            {
                if (FTPManager.FtpFileOrFolderExists(filePath))
                {
                    isExist = true;
                }
            }

            return isExist;
        }


    }
}
