/*
 * Runs the page for importing a cube LUT file. The user picks a file in the left browser, enters a
 * LUT number and name, and chooses input and output mode, colour space and LUT type in popups.
 * Each choice is written to a property on hdrManager, not to the view model. The handlers attached
 * in SubscribePIDS copy reported changes back into the shared FileOps_Cube_ViewModel and rebuild
 * its display strings. Load puts a loading job on the file-ops main queue, and CmemMgr status
 * events are moved onto the UI thread to update status, show error dialogs and refresh the left
 * tabs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;

using SharedEnums;

using LogNut;
using System.Windows.Threading;
using MMS_Master.CustomControls;
using System.Windows.Forms;
using MMS_Master.Utility;
using MMS_Master.Localization;
using Devices;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Interaction logic for FileOps_Cube.xaml
    /// </summary>
    public partial class FileOps_Cube : FileOpsBasePage
    {
        #region --- Variable Declarations ---

        /// <summary>
        /// Created once in the constructor and shown or hidden through Visibility. OnKeypadEnter
        /// reassigns it from its sender.
        /// </summary>
        private SWR_Num_Input numKeypad;
        private SWR_Keyboard_Input keyboard;
        /// <summary>
        /// Closed by ErrorMessage_Dialog when the user answers OK.
        /// </summary>
        private Dialog_Box confirmationDialogBox;

        private const string ERRORCODE = "OutOfRange";

        /// <summary>
        /// Get-only auto property, so it can be assigned only in the constructor. It must exist
        /// before SubscribePIDS runs, because that method reads its properties.
        /// </summary>
        private HDR_Manager hdrManager { get; }

        /// <summary>
        /// Holds FileOps_Cube_ViewModel.Instance, a singleton, so every FileOps_Cube instance reads
        /// and writes the same cube state.
        /// </summary>
        private FileOps_Cube_ViewModel _viewModel;
        public FileOps_Cube_ViewModel ViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>
        /// Copied from the window model once in the constructor. Nothing shown here updates it
        /// later.
        /// </summary>
        public bool IsHDREnabled { get; set; }

        #endregion

        #region --- Constructors and Destructors ---

        /// <summary>
        /// Order matters. The view model is set before InitializeComponent so ViewModel is non-null
        /// while the XAML loads. InitializeComponent runs before InitializeFileOpsBasePage because
        /// the named controls passed there exist only after it. hdrManager is created before
        /// SubscribePIDS. Any exception is logged and swallowed, so the steps after the failing one
        /// are skipped and the page is left partly wired.
        /// </summary>
        public FileOps_Cube()
        {
            try
            {

                // Sets IsHDREnabled to the window model's value. The comparison only skips the
                // assignment when the values already match.
                if (IsHDREnabled != MMS_Window_Model.GetInstance().IsHDREnabled)
                    IsHDREnabled = MMS_Window_Model.GetInstance().IsHDREnabled;

                _viewModel = FileOps_Cube_ViewModel.Instance;

                InitializeComponent();

                // Hands the named browsers and storage tabs to the base page, which needs them
                // before any path syncing or reloading.
                InitializeFileOpsBasePage(null, FileBrowserLeft, FileBrowserRight, FTPFileBrowserLeft, 
                    FTPFileBrowserRight, PriRemoteStorage_Tab, PriSystemStorage_Tab, PriStorageType_Tab, 
                    SecRemoteStorage_Tab, SecSystemStorage_Tab, SecStorageType_Tab);

                List<eFileTypes> filterArray = new List<eFileTypes>();

                filterArray.Add(eFileTypes.kSupplemental);

                //Subcribe Click File Event
                FileBrowserLeft.ClickFile += new FileBrowser.ClickFileDelegate(FileBrowserFileClick);
                // Only the left local and left FTP browsers get click handlers. The right browsers
                // raise nothing to this page.
                FTPFileBrowserLeft.ClickFile += new FTPFileBrowser.ClickFileDelegate(FTPFileBrowserFileClick);
            
                // Path changes are reported only from the left local browser.
                FileBrowserLeft.CurrentPathChanged += new BrowserStatusEventHandler(ChangedPath);

                // Runs after the handlers are attached, so a path change raised during the sync
                // reaches ChangedPath.
                SyncAllFileBrowserCurrentPath();

                // Initialize the Numerical Keypad.
                this.numKeypad = new SWR_Num_Input();
                this.numKeypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                this.numKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                // The main window owns the keypad and keyboard windows.
                this.numKeypad.Owner = System.Windows.Application.Current.MainWindow;
                this.numKeypad.IsKnobValue = false;

                // Initialize the Keyboard.
                this.keyboard = new SWR_Keyboard_Input();
                this.keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(OnKeyboardEnter);
                this.keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(OnKeyboardCancel);
                this.keyboard.Owner = System.Windows.Application.Current.MainWindow;

                // Must come before SubscribePIDS, which dereferences each hdrManager property.
                hdrManager = new HDR_Manager();

                SubscribeEvents();
                SubscribeLUTNameList();
                
                SubscribePIDS();

                // Status events can arrive off the UI thread, so the handler checks Dispatcher
                // access before touching the UI.
                ShowFilesMgrModel.Instance.CmemMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(OnFileMgr_FileOpsStatusEvent);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Attaches one handler to each of the nine hdrManager properties through
        /// INotifyPropertyChanged. If a property does not implement that interface, the as cast
        /// yields null and the += throws. Each further call adds another copy of every handler, and
        /// each copy then runs once per change.
        /// </summary>
        public void SubscribePIDS()
        {
            (hdrManager.CubeLUTType as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(LUTTypeChanged);
            (hdrManager.CubeInputColorSpace as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CubeInputColorSpaceChanged);
            (hdrManager.CubeOutputColorSpace as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CubeOutputColorSpaceChanged);
            (hdrManager.CubeInputMode as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CubeInputModeChanged);
            (hdrManager.CubeOutputMode as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CubeOutputModeChanged);
            (hdrManager.CubeFileName as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CubeFileNameChanged);
            (hdrManager.CubeLUTName as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CubeLUTNameChanged);
            (hdrManager.CubeImportControl as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CubeStateChanged);
            (hdrManager.CubeLUTNumber as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CubeNumberChanged);
        }

        /// <summary>
        /// After the base resubscribes, both recall-list browsers reload, then all browser paths
        /// are synced again.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                base.Resubscribe();

                //Pri & Sec RECALL List
                FileBrowserLeft.Reload();
                FileBrowserRight.Reload();
                SyncAllFileBrowserCurrentPath();
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        #endregion
        #region --- Cube Panel PID Callbacks ---

        /// <summary>
        /// Reads the reported value as Int16 and casts it to the enum. TypeText is then rebuilt,
        /// for example CUBE_LUT_TYPE_I gives "- Type I -". A value LUTTypeToString does not list
        /// gives "-  -".
        /// </summary>
        private void LUTTypeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var LutType = Convert.ToInt16(hdrManager.CubeLUTType.Property);

            _viewModel.LUTType = (eCubeConvertLutType)LutType;
            ViewModel.TypeText = "- " + LUTTypeToString(ViewModel.LUTType) + " -";
        }

        /// <summary>
        /// InputText combines the new mode with the current input colour space.
        /// CubeInputColorSpaceChanged builds the same string, so either change keeps both parts
        /// current. For example HLG with REC2020 gives "- HLG; Rec 2020 -".
        /// </summary>
        private void CubeInputModeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            short InputMode = Convert.ToInt16(hdrManager.CubeInputMode.Property);
            _viewModel.InputMode = (eCubeConvertMode)InputMode;
            ViewModel.InputText = "- " + HDRModeToString(ViewModel.InputMode) + "; " + HDRColorspaceToString(ViewModel.InputColorSpace) + " -";
        }

        /// <summary>
        /// Mirror of CubeInputModeChanged for the output side. It rebuilds OutputText from the new
        /// mode and the current output colour space.
        /// </summary>
        private void CubeOutputModeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            short OutputMode = Convert.ToInt16(hdrManager.CubeOutputMode.Property);
            _viewModel.OutputMode = (eCubeConvertMode)OutputMode;
            ViewModel.OutputText = "- " + HDRModeToString(ViewModel.OutputMode) + "; " + HDRColorspaceToString(ViewModel.OutputColorSpace) + " -";
        }

        /// <summary>
        /// Rebuilds InputText with the stored input mode and the newly reported colour space.
        /// </summary>
        private void CubeInputColorSpaceChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var inputCls = Convert.ToInt16(hdrManager.CubeInputColorSpace.Property);
            _viewModel.InputColorSpace = (eCubeConvertColorSpace)inputCls;
            ViewModel.InputText = "- " + HDRModeToString(ViewModel.InputMode) + "; " + HDRColorspaceToString(ViewModel.InputColorSpace) + " -";
        }

        /// <summary>
        /// Rebuilds OutputText with the stored output mode and the newly reported colour space.
        /// </summary>
        private void CubeOutputColorSpaceChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var outputCls = Convert.ToInt16(hdrManager.CubeOutputColorSpace.Property);
            _viewModel.OutputColorSpace = (eCubeConvertColorSpace)outputCls;
            ViewModel.OutputText = "- " + HDRModeToString(ViewModel.OutputMode) + "; " + HDRColorspaceToString(ViewModel.OutputColorSpace) + " -";
        }

        private void CubeFileNameChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Convert.ToString turns a null Property into an empty string.
            var fileName =  Convert.ToString(hdrManager.CubeFileName.Property);
            _viewModel.CubeFileName = fileName;
        }

        private void CubeLUTNameChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var lutName = Convert.ToString(hdrManager.CubeLUTName.Property);
            _viewModel.CubeLUTName = lutName;
        }

        /// <summary>
        /// Copies the import-control state into ConvertControl. OnLoad_Click also sets this value
        /// locally before queuing a job.
        /// </summary>
        private void CubeStateChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var state =  Convert.ToInt16(hdrManager.CubeImportControl.Property);
            _viewModel.ConvertControl = (eCubeConvertControl)state;
        }

        /// <summary>
        /// Clamps the reported number to 1..16 before it reaches the view model. For example 0
        /// becomes 1, -3 becomes 1, 20 becomes 16 and 7 stays 7. Values outside the Int16 range
        /// make Convert.ToInt16 throw before clamping.
        /// </summary>
        private void CubeNumberChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            int lutNumber = Convert.ToInt16(hdrManager.CubeLUTNumber.Property);
            lutNumber = lutNumber > 16 ? 16 : lutNumber <= 0 ? 1 : lutNumber;
            _viewModel.CubeLUTNumber = lutNumber;
        }
        #endregion

        #region --- Keypad and Keyboard Methods ---

        /// <summary>
        /// Closes the popups and the keyboard so only one entry control is visible. The keypad
        /// opens pre-filled with the current LUT number.
        /// </summary>
        private void OpenKeypad(object sender, RoutedEventArgs e)
        {
            CollapsePopUps();
            keyboard.Visibility = Visibility.Collapsed;
            numKeypad.Visibility = Visibility.Visible;
            numKeypad.HeaderMsg = "Enter LUT Number";
            numKeypad.Input = _viewModel.CubeLUTNumber;
        }

        /// <summary>
        /// Opens the keyboard pre-filled with the current LUT name, after hiding the popups and the
        /// keypad.
        /// </summary>
        private void OpenTextEntry(object sender, RoutedEventArgs e)
        {
            CollapsePopUps();
            numKeypad.Visibility = Visibility.Collapsed;
            keyboard.Visibility = Visibility.Visible;
            keyboard.HeaderMsg = "Enter LUT Name";
            keyboard.Input = _viewModel.CubeLUTName;
        }

        /// <summary>
        /// Value must be a boxed int, or the cast throws and the exception is logged. The value is
        /// clamped the same way as in CubeNumberChanged, so 25 is sent as 16 and 0 as 1. The view
        /// model is not written here. CubeNumberChanged updates it if CubeLUTNumber raises
        /// PropertyChanged.
        /// </summary>
        private void OnKeypadEnter(object sender, object Value)
        {
            try
            {
                numKeypad = (SWR_Num_Input)sender;
                numKeypad.Visibility = Visibility.Collapsed;

                hdrManager.CubeLUTNumber.Property = (int)Value > 16 ? 16 : (int)Value <= 0 ? 1 : (int)Value;
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        private void OnKeypadCancel(object sender)
        {
            try
            {
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        /// <summary>
        /// Hides the keyboard and sends the name to hdrManager, cut to 31 characters. A
        /// 40-character entry is sent as its first 31 characters. A null Value throws at
        /// input.Length, and the exception is logged.
        /// </summary>
        private void OnKeyboardEnter(object sender, object Value)
        {
            try
            {
                string input = (string)Value;
                keyboard = (SWR_Keyboard_Input)sender;
                keyboard.Visibility = Visibility.Collapsed;

                string valueTogo = input.Length > 31 ? input.Substring(0, 31) : input;

                hdrManager.CubeLUTName.Property = valueTogo;
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        private void OnKeyboardCancel(object sender)
        {
            try
            {
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }
        #endregion

        #region --- LUT name query ---

        /// <summary>
        /// The handler is kept in a field so UnsubscribeLUTNameList can remove the same delegate.
        /// It is attached before Subscribe, so a ListReady raised during Subscribe is not missed.
        /// </summary>
        private void SubscribeLUTNameList()
        {
            #region LUT Name Update
            VideoLUTNameListReadyHandler = new EventHandler(OnLUTNameListReady);
            SystemResources.Frame.ListCollection.LUTNames.ListReady += VideoLUTNameListReadyHandler;

            SystemResources.Frame.ListCollection.LUTNames.Subscribe();
            #endregion
        }

        /// <summary>
        /// Called from CleanUpResources. It detaches the stored handler, then ends the list
        /// subscription.
        /// </summary>
        private void UnsubscribeLUTNameList()
        {
            #region LUT Name Update
            SystemResources.Frame.ListCollection.LUTNames.ListReady -= VideoLUTNameListReadyHandler;
            SystemResources.Frame.ListCollection.LUTNames.Unsubscribe();
            #endregion
        }

        /// <summary>
        /// Set by SubscribeLUTNameList and read back by UnsubscribeLUTNameList.
        /// </summary>
        private EventHandler VideoLUTNameListReadyHandler;

        /// <summary>
        /// Acts only when e is the EventArgs.Empty instance itself; any other EventArgs is ignored.
        /// If ItemList is not the expected collection type, the as cast yields null and SetLUTNames
        /// throws.
        /// </summary>
        private void OnLUTNameListReady(object sender, EventArgs e)
        {
            if (e == EventArgs.Empty)
            {
                var list = SystemResources.Frame.ListCollection.LUTNames.ItemList as ObservableCollection<Devices.ListEmemName.EmemNameItem>;
                ViewModel.SetLUTNames(list);
            }
        }

        private void OnLUTNumberClick(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region --- Base Page Overrides

        /// <summary>
        /// Detaches the LUT name list, clears the window message and unloads both local browsers
        /// before the base cleanup.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                UnsubscribeLUTNameList();

                MMS_Window_Model.GetInstance().Message = String.Empty;

                FileBrowserLeft.Unload();
                FileBrowserRight.Unload();

                base.CleanUpResources();
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }
        #endregion

        #region --- File Ops Methods ---

        /// <summary>
        /// Cleared in OnFileMgr_FileOpsStatusEvent when a temp-initialisation step reports
        /// InProgress.
        /// </summary>
        private bool initializeTemp = false;

        /// <summary>
        /// Clears the ops-cancelled flag and IsShowFiles on SourceRulesMgr, then returns if nothing
        /// is selected. OnFileMgr_FileOpsStatusEvent handles only events whose IsShowFiles is
        /// false.
        /// </summary>
        private void OnLoad_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowFilesMgrModel.Instance.SourceRulesMgr.SetIsOpsCancelledFalse();
                ShowFilesMgrModel.Instance.SourceRulesMgr.IsShowFiles = false;
                if (FileBrowserLeft.SelectedPaths.Count == 0) return;

                // Only the first selected path is used. It is split at the last backslash, so
                // "D:\Luts\grade.cube" gives dirPath "D:\Luts" and fileName "grade.cube". A path
                // with no backslash makes Substring(0, -1) throw, and the exception is logged.
                var srcPath = FileBrowserLeft.SelectedPaths[0];
                string dirPath = srcPath.Substring(0, srcPath.LastIndexOf("\\"));
                var fileName = srcPath.Substring(srcPath.LastIndexOf("\\") + 1);

                // disable button
                _viewModel.ConvertControl = eCubeConvertControl.PARAM_CUBE_IMPORT_BROWSING;

                // Queues the load as a 3D video LUT loading job. The result comes back
                // asynchronously through OnFileMgr_FileOpsStatusEvent, not from this call.
                FileOpsMgrBase.AddFileOpsJobToMainQueue(dirPath, fileName,
                                E_FileOpsOperation.Loading, eFileTypes.kVideoLutPotential3D,
                                FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading);
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        /// <summary> 
        /// Handler method to handle events triggered from the FileOpsManager. 
        /// </summary> 
        /// <param name="args">Status of the event.</param> 
        void OnFileMgr_FileOpsStatusEvent(FileOpsStatusArgs args)
        {
            // Events whose IsShowFiles is true are ignored entirely.
            if (!(args.IsShowFiles))
            {
                FileOpsInfoStatus status = new FileOpsInfoStatus();
                // The display name comes from the file type and register range, not from the
                // selected file name.
                status.FileName = FileOpsInfoStatus.GetDisplayRegFileName(args.FileType, args.RegRange);
                status.FileTypes = args.FileType;
                status.Operation = args.Operation;
                status.Status = args.Status;

                // Falls back to the file name only when Remark equals the empty string. A null
                // Remark is passed through as null.
                if (args.Remark != string.Empty)
                {
                    status.Remark = args.Remark;
                }
                else
                {
                    status.Remark = status.FileName;
                }

                // BeginInvoke queues the update at Send priority without waiting, so the rest of
                // this handler may run before the window status changes.
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Send,
                        new UpdateInfoStatusCallBack(UpdateWindowStatus), status);
                }
                else
                {
                    UpdateWindowStatus(status);
                }

                // An Exception status shows an OK dialog with a localized error title and the
                // remark as its text.
                if (args.Status == E_FileOpsStatus.Exception)
                {
                    string dlgStr = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
                    string content = status.Remark;

                    if (Dispatcher != null && !Dispatcher.CheckAccess())
                    {
                        Dispatcher.BeginInvoke(DispatcherPriority.Send,
                            new ShowDialogBoxCallBack(ShowDialogBox), dlgStr, content, MessageBoxButton.OK);
                    }
                    else
                    {
                        ShowDialogBox(dlgStr, content, MessageBoxButton.OK);
                    }
                }
                else if (args.Status == E_FileOpsStatus.Confirmation)
                {
                    string confirm = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                    string content = status.Remark;

                    if (Dispatcher != null && !Dispatcher.CheckAccess())
                    {
                    }
                    else
                    { }
                }
                else if (args.Status == E_FileOpsStatus.OutOfSpace)
                {
                }

                // Reset back flag after finish operation
                if ((args.Operation == E_FileOpsOperation.InitializingTempBeforeLoad
                    && args.Status == E_FileOpsStatus.InProgress) ||
                    (args.Operation == E_FileOpsOperation.InitializingTempBeforeSave) &&
                    args.Status == E_FileOpsStatus.InProgress)
                {
                    // Clears initializeTemp when the temp initialisation before a load or save
                    // reports InProgress.
                    if (initializeTemp == true)
                    {
                        initializeTemp = false;
                    }
                }

                // The operation counts as finished on a successful Loading or Saving, or on any
                // Error, Exception or Aborted status. In that case, if CmemMgr reports no
                // operation in progress, the message-erase timer starts on the current thread and
                // the left tabs refresh on the UI thread.
                if ((args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful) ||
                    (args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful) ||
                    (args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful) ||
                    (args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful) ||
                    (args.Status == E_FileOpsStatus.Error ||
                    args.Status == E_FileOpsStatus.Exception) || args.Status == E_FileOpsStatus.Aborted)
                {
                    // loading or Saving file from filebrowser
                    if (!ShowFilesMgrModel.Instance.CmemMgr.IsOpsInProgress)
                    {
                        //Run it in timer to delay erasing of message box;
                        OnTimerToEraseMessageBoxString();
                        //refresh left panel
                        if (Dispatcher != null && !Dispatcher.CheckAccess())
                        {
                            Dispatcher.BeginInvoke(DispatcherPriority.Send, new RefreshLeftTabsCallBack(RefreshLeftTabs));
                        }
                        else
                        {
                            RefreshLeftTabs();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any result other than OK leaves the dialog open.
        /// </summary>
        private void ErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                if (e.Result == DialogResult.OK)
                {
                    // Close the Dialog.
                    confirmationDialogBox.Close();
                }
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        #endregion

        #region Popup Buttons

        /// <summary>
        /// Tag must hold a boxed eCubeConvertMode (or its underlying type), or the unboxing cast
        /// throws. A sender that is not an MMS_Radio_Button gives a null button, and the Tag read
        /// throws. Nothing here catches either. The enum is sent to hdrManager as int, and the view
        /// model changes only through CubeInputModeChanged.
        /// </summary>
        private void Input_Mode_Button_Click(object sender, RoutedEventArgs e)
        {
            MMS_Radio_Button button = sender as MMS_Radio_Button;
            eCubeConvertMode mode = (eCubeConvertMode)(button).Tag;
            hdrManager.CubeInputMode.Property = (int)mode;
        }

        /// <summary>
        /// Same pattern for the output mode. The view model is updated through
        /// CubeOutputModeChanged.
        /// </summary>
        private void Output_Mode_Button_Click(object sender, RoutedEventArgs e)
        {
            MMS_Radio_Button button = sender as MMS_Radio_Button;
            eCubeConvertMode mode = (eCubeConvertMode)(button).Tag;
            hdrManager.CubeOutputMode.Property = (int)mode;
        }

        /// <summary>
        /// Tag must hold a boxed eCubeConvertColorSpace. The value reaches the view model through
        /// CubeInputColorSpaceChanged.
        /// </summary>
        private void Input_ColorSpace_Click(object sender, RoutedEventArgs e)
        {
            MMS_Radio_Button button = sender as MMS_Radio_Button;
            eCubeConvertColorSpace mode = (eCubeConvertColorSpace)(button).Tag;
            hdrManager.CubeInputColorSpace.Property = (int)mode;
        }

        /// <summary>
        /// Output counterpart of Input_ColorSpace_Click. It relies on CubeOutputColorSpaceChanged
        /// to update the view model.
        /// </summary>
        private void Output_ColorSpace_Click(object sender, RoutedEventArgs e)
        {
            MMS_Radio_Button button = sender as MMS_Radio_Button;
            eCubeConvertColorSpace mode = (eCubeConvertColorSpace)(button).Tag;
            hdrManager.CubeOutputColorSpace.Property = (int)mode;
        }

        /// <summary>
        /// Tag must hold a boxed eCubeConvertLutType. The value reaches the view model through
        /// LUTTypeChanged.
        /// </summary>
        private void LUT_Type_Click(object sender, RoutedEventArgs e)
        {
            MMS_Radio_Button button = sender as MMS_Radio_Button;
            eCubeConvertLutType type = (eCubeConvertLutType)(button).Tag;
            hdrManager.CubeLUTType.Property = (int)type;
        }

        /// <summary>
        /// Toggles the input popup and closes the other two. The three popup handlers together keep
        /// at most one popup visible.
        /// </summary>
        private void InputPopupClick(object sender, RoutedEventArgs e)
        {
            ViewModel.InputSelectorVisible = (ViewModel.InputSelectorVisible == Visibility.Collapsed) ? Visibility.Visible : Visibility.Collapsed;
            ViewModel.OutputSelectorVisible = Visibility.Collapsed;
            ViewModel.TypeSelectorVisible = Visibility.Collapsed;
        }

        private void OutputPopupClick(object sender, RoutedEventArgs e)
        {
            ViewModel.OutputSelectorVisible = (ViewModel.OutputSelectorVisible == Visibility.Collapsed) ? Visibility.Visible : Visibility.Collapsed;
            ViewModel.InputSelectorVisible = Visibility.Collapsed;
            ViewModel.TypeSelectorVisible = Visibility.Collapsed;
        }

        private void TypePopupClick(object sender, RoutedEventArgs e)
        {
            ViewModel.TypeSelectorVisible = (ViewModel.TypeSelectorVisible == Visibility.Collapsed) ? Visibility.Visible : Visibility.Collapsed;
            ViewModel.InputSelectorVisible = Visibility.Collapsed;
            ViewModel.OutputSelectorVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// Called before opening the keypad or keyboard and on any file click, so no popup stays
        /// open over them.
        /// </summary>
        private void CollapsePopUps()
        {
            ViewModel.InputSelectorVisible = Visibility.Collapsed;
            ViewModel.OutputSelectorVisible = Visibility.Collapsed;
            ViewModel.TypeSelectorVisible = Visibility.Collapsed;
        }
        #endregion

        /// <summary>
        /// Hides every popup and both entry controls on a file click. A sender that is not an
        /// MMS_Toggle_Button gives null, and the Value read throws; that exception is logged.
        /// </summary>
        protected void FileBrowserFileClick(object sender)
        {
            try
            {
                CollapsePopUps();

                //Hidden the numKeypad 
                this.numKeypad.Visibility = Visibility.Collapsed;

                //Hidden the keyboard
                this.keyboard.Visibility = Visibility.Collapsed;

                MMS_Toggle_Button btnSender = sender as MMS_Toggle_Button;
                if (btnSender.Value.Contains("Cue"))
                {
                }

            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        /// <summary>
        /// Same hiding steps as FileBrowserFileClick, for clicks in the left FTP browser.
        /// </summary>
        protected void FTPFileBrowserFileClick(object sender)
        {
            try
            {
                CollapsePopUps();

                //Hidden the numKeypad 
                this.numKeypad.Visibility = Visibility.Collapsed;

                //Hidden the keyboard
                this.keyboard.Visibility = Visibility.Collapsed;

                MMS_Toggle_Button btnSender = sender as MMS_Toggle_Button;
                if (btnSender.Value.Contains("Cue"))
                {
                }

            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        /// <summary>
        /// Runs when the page is shown and when it is hidden. Either way, the left local and FTP
        /// selections are cleared, so a load never uses a selection left over from an earlier
        /// visit.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ViewModel.ClearSelection(FileBrowserLeft);
            ViewModel.ClearSelection(FTPFileBrowserLeft);
        }

        private void OnLUTViewSourceFilter(object sender, FilterEventArgs e)
        {
        }
        /// <summary>
        /// Maps each listed mode to its label. Any other value returns the empty string, which
        /// leaves only the separators in InputText or OutputText.
        /// </summary>
        private string HDRModeToString(eCubeConvertMode mode)
        {
            string str = "";
            switch (mode)
            {
                case eCubeConvertMode.PARAM_CONVERT_MODE_SDR_DISPLAY:
                    str = "SDR Display Light";
                    break;
                case eCubeConvertMode.PARAM_CONVERT_MODE_SDR_SQRT:
                    str = "√ SDR Scene Light";
                    break;
                case eCubeConvertMode.PARAM_CONVERT_MODE_SDR_STRICT_709:
                    str = "SDR Scene Light 709";
                    break;
                case eCubeConvertMode.PARAM_CONVERT_MODE_HLG:
                    str = "HLG";
                    break;
                case eCubeConvertMode.PARAM_CONVERT_MODE_S_Log3:
                    str = "S-Log 3";
                    break;
                case eCubeConvertMode.PARAM_CONVERT_MODE_SMPTE_st_2084:
                    str = "PQ";
                    break;
            }

            return str;
        }

        /// <summary>
        /// Only REC709 and REC2020 have labels. Other values return the empty string.
        /// </summary>
        private string HDRColorspaceToString(eCubeConvertColorSpace csp)
        {
            string str = "";

            switch (csp)
            {
                case (eCubeConvertColorSpace.PARAM_COLOR_SPACE_REC709):
                    str = "Rec 709";
                    break;
                case (eCubeConvertColorSpace.PARAM_COLOR_SPACE_REC2020):
                    str = "Rec 2020";
                    break;
                default:
                    break;
            }

            return str;
        }

        private string LUTTypeToString(eCubeConvertLutType type)
        {
            string str = "";
            switch (type)
            {

                case eCubeConvertLutType.CUBE_LUT_TYPE_I:
                    str = "Type I";
                    break;
                case eCubeConvertLutType.CUBE_LUT_TYPE_III:
                    str = "Type III";
                    break;
                default:
                    break;
            }

            return str;
        }

        /// <summary>
        /// Singleton reached only through Instance, because the constructor is private. It holds
        /// the cube settings mirrored from hdrManager, the popup visibility, the display strings
        /// and the LUT list. Every setter raises PropertyChanged only when the value actually
        /// changes.
        /// </summary>
        public class FileOps_Cube_ViewModel : PageModelBase
        {
            private static FileOps_Cube_ViewModel _instance;
            /// <summary>
            /// Created once in the constructor. SetLUTNames clears and refills this same
            /// collection, so bound controls keep the same reference.
            /// </summary>
            public ObservableCollection<ILUTItem> LUTListModel { get; private set; }
            
            private Visibility _inputSelectorVisible = Visibility.Collapsed;
            private Visibility _outputSelectorVisible = Visibility.Collapsed;
            private Visibility _typeSelectorVisible = Visibility.Collapsed;


            private FileOps_Cube_ViewModel()
            {
                LUTListModel = new ObservableCollection<ILUTItem>();
            }

            public static FileOps_Cube_ViewModel Instance
            {
                get
                {
                    // Created on first access. Later calls return the same instance.
                    if (_instance == null)
                        _instance = new FileOps_Cube_ViewModel();
                    return _instance;
                }
            }
            /// <summary>
            /// The backing fields are public. Assigning one directly skips OnPropertyChanged, so
            /// bound controls will not update; set the property instead.
            /// </summary>
            public eCubeConvertLutType _LUTType;
            public eCubeConvertLutType LUTType
            {
                get { return _LUTType; }
                set
                {
                    if (value != _LUTType)
                    {
                        _LUTType = value;
                        OnPropertyChanged("LUTType");
                    }
                }
            }


            public eCubeConvertMode _InputMode;
            public eCubeConvertMode InputMode
            {
                get { return _InputMode; }
                set
                {
                    if (value != _InputMode)
                    {
                        _InputMode = value;
                        OnPropertyChanged("InputMode");
                    }
                }
            }

            public eCubeConvertMode _OutputMode;
            public eCubeConvertMode OutputMode
            {
                get { return _OutputMode; }
                set
                {
                    if (value != _OutputMode)
                    {
                        _OutputMode = value;
                        OnPropertyChanged("OutputMode");
                    }
                }
            }

            public eCubeConvertColorSpace _InputColorSpace;
            public eCubeConvertColorSpace InputColorSpace
            {
                get { return _InputColorSpace; }
                set
                {
                    if (value != _InputColorSpace)
                    {
                        _InputColorSpace = value;
                        OnPropertyChanged("InputColorSpace");
                    }
                }
            }

            public eCubeConvertColorSpace _OutputColorSpace;
            public eCubeConvertColorSpace OutputColorSpace
            {
                get { return _OutputColorSpace; }
                set
                {
                    if (value != _OutputColorSpace)
                    {
                        _OutputColorSpace = value;
                        OnPropertyChanged("OutputColorSpace");
                    }
                }
            }

            public string _CubeFileName;
            public string CubeFileName
            {
                get { return _CubeFileName; }
                set
                {
                    if (value != _CubeFileName)
                    {
                        _CubeFileName = value;
                        OnPropertyChanged("CubeFileName");
                    }
                }
            }

            public string _CubeLUTName;
            public string CubeLUTName
            {
                get { return _CubeLUTName; }
                set
                {
                    if (value != _CubeLUTName)
                    {
                        _CubeLUTName = value;
                        OnPropertyChanged("CubeLUTName");
                    }
                }
            }

            /// <summary>
            /// The setter does not clamp. CubeNumberChanged and OnKeypadEnter keep the value within
            /// 1..16.
            /// </summary>
            public int _CubeLUTNumber;
            public int CubeLUTNumber
            {
                get { return _CubeLUTNumber; }
                set
                {
                    if (value != _CubeLUTNumber)
                    {
                        _CubeLUTNumber = value;
                        OnPropertyChanged("CubeLUTNumber");
                    }
                }
            }

            public eCubeConvertControl _ConvertControl;
            public eCubeConvertControl ConvertControl
            {
                get { return _ConvertControl; }
                set
                {
                    if (value != _ConvertControl)
                    {
                        _ConvertControl = value;
                        OnPropertyChanged("ConvertControl");
                    }
                }
            }

            /// <summary>
            /// Rebuilds the list in input order, passing each EMEMName and EMEMComment through
            /// Commons.removeCRandLimitStrSize with 30. EMEMName fills Description, EMEMComment
            /// fills Name, and RegisterID becomes LUTID. A null list throws at list.Count after the
            /// old items have already been cleared. An empty list leaves the collection empty.
            /// </summary>
            public void SetLUTNames(ObservableCollection<Devices.ListEmemName.EmemNameItem> list)
            {
                LUTListModel.Clear();
                for (int i = 0; i < list.Count; i++)
                {
                    ILUTItem item = new ILUTItem();
                    item.Description = Commons.removeCRandLimitStrSize(list[i].EMEMName, 30);
                    item.Name = Commons.removeCRandLimitStrSize(list[i].EMEMComment, 30);
                    item.LUTID = list[i].RegisterID;
                    
                    LUTListModel.Add(item);
                }

                OnPropertyChanged("LUTListModel");
            }

            /// <summary>
            /// InputPopupClick, OutputPopupClick, TypePopupClick and CollapsePopUps set this and
            /// the other two visibility properties. All three start Collapsed.
            /// </summary>
            public Visibility InputSelectorVisible
            {
                get { return _inputSelectorVisible; }
                set
                {
                    if (_inputSelectorVisible != value)
                    {
                        _inputSelectorVisible = value;
                        OnPropertyChanged("InputSelectorVisible");
                    }
                }
            }

            public Visibility OutputSelectorVisible
            {
                get { return _outputSelectorVisible; }
                set
                {
                    if (_outputSelectorVisible != value)
                    {
                        _outputSelectorVisible = value;
                        OnPropertyChanged("OutputSelectorVisible");
                    }
                }
            }

            public Visibility TypeSelectorVisible
            {
                get { return _typeSelectorVisible; }
                set
                {
                    if (_typeSelectorVisible != value)
                    {
                        _typeSelectorVisible = value;
                        OnPropertyChanged("TypeSelectorVisible");
                    }
                }
            }

            /// <summary>
            /// Built only by the page's input mode and colour-space callbacks, in the form "- mode;
            /// colour space -".
            /// </summary>
            private string _inputText;
            public string InputText
            {
                get { return _inputText; }
                set
                {
                    if (_inputText != value)
                    {
                        _inputText = value;
                        OnPropertyChanged("InputText");
                    }
                }
            }

            /// <summary>
            /// Built only by the output mode and colour-space callbacks, in the same form as
            /// InputText.
            /// </summary>
            private string _outputText;
            public string OutputText
            {
                get { return _outputText; }
                set
                {
                    if (_outputText != value)
                    {
                        _outputText = value;
                        OnPropertyChanged("OutputText");
                    }
                }
            }

            /// <summary>
            /// Built only by LUTTypeChanged, in the form "- type -".
            /// </summary>
            private string _typeText;
            public string TypeText
            {
                get { return _typeText; }
                set
                {
                    if (_typeText != value)
                    {
                        _typeText = value;
                        OnPropertyChanged("TypeText");
                    }
                }
            }

        }
    }
}
