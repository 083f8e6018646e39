/*
 * Provides the page for loading and saving register macro files over a chosen register range. The
 * range comes from one of three toggle buttons: All, which means the fixed "1-999"; Enter, which
 * uses text typed through a keypad dialog; and Select, which uses the selection in the file
 * browser. Load builds the range, the offset and the clear flags on the UI thread and queues a
 * job. Save captures the same inputs on the UI thread from a worker thread and then queues the job
 * there. Progress comes back through MacroMgr's FileOpsStatusEvent, which drives the status
 * display, error and confirmation dialogs, cancellation and tab refresh. The keypad dialogs report
 * their outcome through Tag: true means accepted, false means out of range, and null means
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Threading;
using MMS_Master.CustomControls;
using System.ComponentModel;
using LogNut;
using SharedEnums;




namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Interaction logic for FileOps_Macros.xaml
    /// </summary>
    public partial class FileOps_Macros : FileOpsBasePage
    {
        /// <summary>
        /// Written by SaveFileHelper on the UI thread and read by SaveFilesWorker on its own
        /// thread. Dispatcher.Invoke is synchronous, so both values are set before the save job is
        /// queued.
        /// </summary>
        private string _regRanges = string.Empty;
        private string _sourcePath = string.Empty;
        /// <summary>
        /// Each click creates a new keypad, and the click handler's finally block sets the field
        /// back to null. A later click therefore always builds a fresh window with fresh handlers.
        /// </summary>
        private Macro_Numerical_Input _keypad;
        private SWR_Num_Input _swrKeypad;
        private Dialog_Box _confirmationDialogBox;
        /// <summary>
        /// Compared with the keypad's ErrorCode.ToString() in Register_Enter to mark an entry as
        /// out of range.
        /// </summary>
        private const string ERRORCODE = "OutOfRange";
        /// <summary>
        /// Set to true after a load or save job is queued. It is cleared by OnCancel, or when an
        /// InitializingTemp operation reports InProgress.
        /// </summary>
        private bool _initializeTemp = false;
        private FileOps_Macros_ViewModel _viewModel;

        /// <summary>
        /// Exposes the view model to the base page. The setter casts, so assigning any other model
        /// type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = (FileOps_Macros_ViewModel)value;
            }
        }

        public FileOps_Macros_ViewModel ViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FileOps_Macros()
        {
            try
            {
                // Uses the shared singleton instance, so every instance of this page works on the
                // same view-model state.
                _viewModel = FileOps_Macros_ViewModel.Instance;
                InitializeComponent();

                // Hands the utilities panel, the four browsers and the storage tabs to the base
                // page, which manages them from then on.
                InitializeFileOpsBasePage(UtilitiesPanel,
                 FileBrowserLeft, FileBrowserRight,
                 FTPFileBrowserLeft, FTPFileBrowserRight,
                 PriRemoteStorage_Tab, PriSystemStorage_Tab,
                 PriStorageType_Tab,
                 SecRemoteStorage_Tab, SecSystemStorage_Tab,
                 SecStorageType_Tab);

                List<eFileTypes> fileTypes = new List<eFileTypes>();
                fileTypes.Add(eFileTypes.kFileTypeRegFile);
                // Clicking a file in either left browser (local or FTP) can switch the page into
                // Select mode; see FileBrowserFileClick.
                FileBrowserLeft.ClickFile += new FileBrowser.ClickFileDelegate(FileBrowserFileClick);
                FTPFileBrowserLeft.ClickFile += new FTPFileBrowser.ClickFileDelegate(FTPFileBrowserFileClick);
                FileBrowserLeft.CurrentPathChanged += ChangedPath;
                SyncAllFileBrowserCurrentPath();
                SubscribeEvents();

                // The status event may be raised off the UI thread, which is why the handler
                // checks Dispatcher access before touching controls. Any failure in this
                // constructor is logged and not rethrown, so the page is still created.
                ShowFilesMgrModel.Instance.MacroMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(OnFileMgr_FileOpsStatusEvent);

            }
            catch (System.Exception exc)
            {
                LogNut.LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Mirrors CleanUpResources: after the base resubscribes, the two local browsers are
        /// reloaded and their paths are synchronized again.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                base.Resubscribe();
                FileBrowserLeft.Reload();
                FileBrowserRight.Reload();
                SyncAllFileBrowserCurrentPath();
            }
            catch (System.Exception exc)
            {
                LogNut.LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Turns off the copy toggle, clears the shared window message and unloads both local
        /// browsers before the base cleanup runs.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                UtilitiesPanel.IsCopyButtonChecked = false;
                MMS_Window_Model.GetInstance().Message = string.Empty;
                FileBrowserLeft.Unload();
                FileBrowserRight.Unload();
                base.CleanUpResources();
            }
            catch (System.Exception exc)
            {
                LogNut.LogManager.LogException(exc);
            }
        }

        #region Event Handlers

        /// <summary>
        /// Only shows the full range. GetRegRangeInString returns "1-999" for All no matter what
        /// the text box holds.
        /// </summary>
        private void All_Button_Click(object sender, RoutedEventArgs e)
        {
            RegisterTB.Text = "1-999".ToString();
        }

        /// <summary>
        /// Clears any earlier range so the user starts from an empty entry.
        /// </summary>
        private void EnterReg_Button_Click(object sender, RoutedEventArgs e)
        {
            RegisterTB.Text = "";
        }

        private void SelectReg_Button_Click(object sender, RoutedEventArgs e)
        {
            RegisterTB.Text = "";
        }

        /// <summary>
        /// Opens the range keypad modally, pre-filled with the current text. Register_Enter or
        /// Register_Cancel set Tag, and this method reads Tag once ShowDialog returns.
        /// </summary>
        private void OnRegisterTB_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {

                TextBox textBox = sender as TextBox;

                textBox.Focus();

                // Always true in practice, because the finally block below sets _keypad to null
                // after every use.
                if (_keypad == null)
                {
                    _keypad = new Macro_Numerical_Input();
                    _keypad.Enter += new Macro_Numerical_Input.EnterEventHandler(Register_Enter);
                    _keypad.Cancel += new Macro_Numerical_Input.CancelEventHandler(Register_Cancel);
                    _keypad.Owner = Application.Current.MainWindow;
                }

                // Tag is reset so that only a fresh acceptance by Register_Enter updates the text
                // box. Cancel clears Tag and shows nothing; any other return that has a value
                // shows the invalid-range dialog.
                _keypad.Tag = false;
                _keypad.LimitedRegRange = "1-999";
                _keypad.Input = textBox.Text;

                string headerMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterARegisterOrRange").InnerText;
                _keypad.HeaderMsg = headerMsg;
                _keypad.Topmost = true;

                bool? result = _keypad.ShowDialog();
                // Tag is an object, so true.Equals compares it with the boxed bool that
                // Register_Enter stores.
                if (result.HasValue && true.Equals(_keypad.Tag))
                {
                    textBox.Text = _keypad.Input.ToString();
                }
                else if (result.HasValue && _keypad.Tag != null)
                {
                    ShowErrorDialog();
                }

                // After the first click the box can no longer take keyboard focus, so later input
                // can only come through the keypad. Later Focus calls then have no effect.
                if (textBox.Focusable)
                    textBox.Focusable = false;

            }
            catch (System.Exception exc)
            {
                LogNut.LogManager.LogException(exc);
            }
            finally
            {
                // Detaches both handlers and drops the window so the next click starts clean.
                _keypad.Enter -= new Macro_Numerical_Input.EnterEventHandler(Register_Enter);
                _keypad.Cancel -= new Macro_Numerical_Input.CancelEventHandler(Register_Cancel);
                _keypad = null;
            } 
        }

        /// <summary>
        /// Opens the start-register keypad with the box's number, or 0 when the box is empty. Text
        /// that Convert.ToUInt32 cannot parse throws; the exception is logged and no dialog opens.
        /// </summary>
        private void OnStartRegisterTBInput_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TextBox textBox = sender as TextBox;

                textBox.Focus();
                if (_swrKeypad == null)
                {
                    _swrKeypad = new SWR_Num_Input();
                    _swrKeypad.Enter += new SWR_Num_Input.EnterEventHandler(StartRegister_Enter);
                    _swrKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(StartRegister_Cancel);
                    _swrKeypad.Owner = Application.Current.MainWindow;
                }

                // Uses the same Tag convention as the range keypad: true means accepted, false
                // means out of range, null means cancelled.
                _swrKeypad.Tag = false;

                if (textBox.Text != "")
                {
                    _swrKeypad.Input = Convert.ToUInt32(textBox.Text);
                }
                else
                {
                    _swrKeypad.Input = Convert.ToUInt32(0);
                }

                string headerMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterStartRegister").InnerText;
                _swrKeypad.HeaderMsg = headerMsg;
                bool? result = _swrKeypad.ShowDialog();
                if (result.HasValue && true.Equals(_swrKeypad.Tag))
                {
                    textBox.Text = _swrKeypad.Input.ToString();
                }
                else if (result.HasValue && _swrKeypad.Tag != null)
                {
                    ShowErrorDialog();
                }

                if (textBox.Focusable)
                    textBox.Focusable = false;

            }
            catch (System.Exception exc)
            {
                LogNut.LogManager.LogException(exc);
            }
            finally
            {
                _swrKeypad.Enter -= new SWR_Num_Input.EnterEventHandler(StartRegister_Enter);
                _swrKeypad.Cancel -= new SWR_Num_Input.CancelEventHandler(StartRegister_Cancel);
                _swrKeypad = null;
            }
               
        }

        /// <summary>
        /// Suspends screen updates on the left browser before the save starts. The worker thread
        /// resumes them later with the save path.
        /// </summary>
        private void OnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FileBrowserLeft.SuspendScreenUpdates(true, null);
                Thread caller = new Thread(() => SaveFilesWorker());
                caller.Start();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Dispatcher.Invoke blocks this thread until SaveFileHelper has read the controls, so
        /// _regRanges and _sourcePath are filled before queueing. A save always uses offset 0 and
        /// kClearRange.
        /// </summary>
        private void SaveFilesWorker()
        {
            this.Dispatcher.Invoke(new SaveFilesHelperDelegate(SaveFileHelper));  
            FileOpsMgrBase.AddRegJobToMainQueue(_sourcePath,
                                               _regRanges, 0,
                                               E_RegFileFlags.kClearRange,
                                               E_FileOpsOperation.Saving,
                                               eFileTypes.kFileTypeRegFile,
                                               FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving);
            // Resumes left-browser updates through the dispatcher from a separate thread. This
            // runs as soon as AddRegJobToMainQueue returns, not when the job reports completion.
            new Thread(() =>
                {
                    try
                    {
                        this.Dispatcher.Invoke(
                            new ThreadStart(() => { FileBrowserLeft.SuspendScreenUpdates(false, _sourcePath); }), System.Windows.Threading.DispatcherPriority.Normal);
                    }
                    catch (Exception exc)
                    {
                        String excString = "SaveFilesWorker failed: " + exc.Message;
                        if (exc.InnerException != null)
                            excString = excString + Environment.NewLine + exc.InnerException.Message;
                        LogManager.LogException(excString, exc);
                    }
                }).Start();
            _initializeTemp = true;
        }

        private delegate void SaveFilesHelperDelegate();

        /// <summary>
        /// Runs on the UI thread. It leaves show-files mode, clears the cancelled flag, refreshes
        /// the Cancel button, and captures the range and the target folder from
        /// TargetLocationPG.Field1.
        /// </summary>
        private void SaveFileHelper()
        {
            ShowFilesMgrModel.Instance.MacroMgr.IsShowFiles = false;
            ShowFilesMgrModel.Instance.MacroMgr.SetIsOpsCancelledFalse();
            this.ViewModel.UpdateCancelEnabled(this.IsVisible);
            _regRanges = GetRegRangeInString();
            _sourcePath = GetTargetDirectoryPathForReg(TargetLocationPG.Field1);
        }

        private void OnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            OnCancel();
        }

        /// <summary>
        /// Does nothing unless IsCancelAllowed returns true. Otherwise it cancels every job held by
        /// ShowFilesMgrModel, not only macro jobs. It is also reached from an out-of-space status
        /// and from an OK in the confirmation dialog.
        /// </summary>
        private void OnCancel()
        {
            try
            {
                if (IsCancelAllowed())
                {
                    ShowFilesMgrModel.Instance.CancelAllJobs();
                    ViewModel.IsCancelEnabled = false;
                    _initializeTemp = false;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Queues a load job on the UI thread. If the range string is empty, nothing is queued.
        /// Example: Enter mode with "10-20", the start-register box checked and 50 entered gives
        /// offset 40.
        /// </summary>
        private void OnLoad_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowFilesMgrModel.Instance.MacroMgr.SetIsOpsCancelledFalse();
                string regRangesInString = GetRegRangeInString();
                int regOffsetInString = 0;

                // Convert.ToBoolean(null) returns false, so an indeterminate All button counts as
                // unchecked and the offset is computed.
                if (!Convert.ToBoolean(All_btn.IsChecked))
                {
                    regOffsetInString = GetRegOffset();
                }

                if (regRangesInString != string.Empty)
                {
                    E_RegFileFlags regFileFlages;

                    // All clears every register. Enter and Select both clear only the given range.
                    if (All_btn.IsChecked == true)
                        regFileFlages = E_RegFileFlags.kClearAllRegisters;
                    else if (EnterReg_btn.IsChecked == true)
                        regFileFlages = E_RegFileFlags.kClearRange;
                    else
                        regFileFlages = E_RegFileFlags.kClearRange;

                    ShowFilesMgrModel.Instance.MacroMgr.IsShowFiles = false;

                    FileOpsMgrBase.AddRegJobToMainQueue(GetTargetDirectoryPathForReg(TargetLocationPG.Field1),
                                                       regRangesInString, regOffsetInString, regFileFlages,
                                                       E_FileOpsOperation.Loading, eFileTypes.kFileTypeRegFile,
                                                       FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading);
                    _initializeTemp = true;
                    this.ViewModel.UpdateCancelEnabled(this.IsVisible);
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        #region FileManagement 
        /// <summary>
        /// Handles macro job progress only when the event is not for show-files mode. It builds a
        /// status record, shows it on the UI thread, raises dialogs for exceptions and
        /// confirmations, and cancels on out-of-space. Once no operation remains in progress after
        /// a terminal status, it clears the message and refreshes the left tabs.
        /// </summary>
        private void OnFileMgr_FileOpsStatusEvent(FileOpsStatusArgs args)
        {
            if (args.IsShowFiles == false)
            {
                FileOpsInfoStatus info = new FileOpsInfoStatus();
                info.FileName = FileOpsInfoStatus.GetDisplayRegFileName(args.FileType, args.RegRange);
                info.FileTypes = args.FileType;
                info.Operation = args.Operation;
                info.Status = args.Status;
                // An empty Remark falls back to the display file name, so the status line and
                // dialogs still name the file.
                if (args.Remark != string.Empty)
                {
                    info.Remark = args.Remark;
                }
                else
                {
                    info.Remark = info.FileName;
                }

                // When there is no dispatcher, or the caller already has access, the update runs
                // directly on the calling thread.
                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                {
                    // BeginInvoke at Send priority queues the update at the highest priority
                    // without making the event thread wait.
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new UpdateInfoStatusCallBack(UpdateWindowStatus), info);
                }
                else
                {
                    UpdateWindowStatus(info);
                }

                if (args.Status == E_FileOpsStatus.Exception)
                {
                    string title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
                    string msg = info.Remark;
                    if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                    {
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send,
                            new ShowDialogBoxCallBack(ShowDialogBox), title, msg, MessageBoxButton.OK);
                    }
                    else
                    {
                        ShowDialogBox(title, msg, MessageBoxButton.OK);
                    }
                }
                else if (args.Status == E_FileOpsStatus.Confirmation)
                {
                    string title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                    string msg = info.Remark;
                    if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                    {
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send,
                            new ShowDialogBoxCallBack(ShowConfirmationDialogBox), title, msg, MessageBoxButton.OKCancel);
                    }
                    else
                    {
                        ShowConfirmationDialogBox(title, msg, MessageBoxButton.OKCancel);
                    }
                }
                //added to call OnCancel when we have Out Of Space issue
                else if (args.Status == E_FileOpsStatus.OutOfSpace)
                {
                    // Called directly on the event thread, without going through the dispatcher.
                    OnCancel();
                }


                // When either InitializingTemp operation reports InProgress, the pending flag set
                // by load or save is cleared.
                if ((args.Operation == E_FileOpsOperation.InitializingTempBeforeLoad && args.Status == E_FileOpsStatus.InProgress) ||
                    (args.Operation == E_FileOpsOperation.InitializingTempBeforeSave && args.Status == E_FileOpsStatus.InProgress))
                {
                    if (_initializeTemp)
                    {
                        _initializeTemp = false;
                    }
                }

                // Terminal outcomes are a successful load or save, or any Error, Exception or
                // Aborted status. After a run of several queued jobs, the refresh below happens
                // only once IsOpsInProgress is false.
                if (((args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful)) ||
                     ((args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful)) ||
                     ((args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful)) ||
                     ((args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful)) ||
                     (args.Status == E_FileOpsStatus.Error) || (args.Status == E_FileOpsStatus.Exception) ||
                     (args.Status == E_FileOpsStatus.Aborted))
                {
                    if (!ShowFilesMgrModel.Instance.MacroMgr.IsOpsInProgress)
                    {
                        OnTimerToEraseMessageBoxString();
                        if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                        {
                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new RefreshLeftTabsCallBack(RefreshLeftTabs));
                        }
                        else
                        {
                            RefreshLeftTabs();
                        }
                    }
                }
                // The Cancel button state is refreshed on every event this handler processes.
                this.ViewModel.UpdateCancelEnabled(this.IsVisible);
            }
        }

        /// <summary>
        /// Shows a modal confirmation and reads its Tag as a WinForms DialogResult. OK confirms the
        /// request and calls OnCancel.
        /// </summary>
        public void ShowConfirmationDialogBox(string title, string msg, MessageBoxButton buttonType)
        {
            dialogBox = new Dialog_Box(title, msg, buttonType);
            dialogBox.Owner = Application.Current.MainWindow;
            dialogBox.Topmost = true;
            dialogBox.MMS_Icon = DialogBoxIcon.Confirmation;
            if (!UtilitiesPanel.IsSWR)
            {
                dialogBox.Type = "eDPM";
            }
            dialogBox.ShowDialog();
            System.Windows.Forms.DialogResult result = (System.Windows.Forms.DialogResult)dialogBox.Tag;
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                OnCancel();
            }
        }

        // Show Invalid Range Dialog
        public void ShowErrorDialog()
        {
            // Builds the localized invalid-range message. The dialog is kept in a field so that
            // ErrorMessage_Dialog can close it.
            string title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
            string msg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidRange").InnerText;

            _confirmationDialogBox = new Dialog_Box(title, msg, MessageBoxButton.OK);
            _confirmationDialogBox.Owner = Application.Current.MainWindow;
            _confirmationDialogBox.Topmost = true;
            _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;

            _confirmationDialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);

            // Sets the title and message text to font size 20.
            _confirmationDialogBox.messageBoxTitle.FontSize = 20;
            _confirmationDialogBox.messageTextBox.FontSize = 20;
            _confirmationDialogBox.ShowDialog();
        }

        /// <summary>
        /// Closes the invalid-range dialog only when its result is OK.
        /// </summary>
        private void ErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                if (e.Result == System.Windows.Forms.DialogResult.OK)
                {
                    _confirmationDialogBox.Close();
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }
        #endregion
        
        #region ValueInputs
        /// <summary>
        /// The sender is cast back to the keypad, which is then hidden. Tag becomes false when
        /// ErrorCode reads "OutOfRange" and true otherwise. The raw text is copied into Input, and
        /// OnRegisterTB_Click writes that into the text box.
        /// </summary>
        private void Register_Enter(object sender, object value)
        {
            try
            {
                _keypad = (Macro_Numerical_Input)sender;
                _keypad.Visibility = Visibility.Hidden;
                if (_keypad.ErrorCode.ToString() == ERRORCODE)
                {
                    _keypad.Tag = false;
                }
                else
                {
                    _keypad.Tag = true;
                }

                _keypad.Input = _keypad.Text_Input.Text;
            }
            catch (System.Exception exc)
            {
                LogNut.LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Setting Tag to null makes OnRegisterTB_Click show neither a new value nor the error
        /// dialog.
        /// </summary>
        private void Register_Cancel(object sender)
        {
            try
            {
                _keypad.Tag = null;
                _keypad.Visibility = Visibility.Hidden;
            }
            catch (System.Exception exc)
            {
                LogNut.LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Checks the entered start register against bounds that RegisterHelper parses from
        /// "1-999". If the text is not numeric, Convert.ToInt32 throws and the exception is logged;
        /// Tag keeps the false set before the dialog opened, which the caller treats as an invalid
        /// range.
        /// </summary>
        private void StartRegister_Enter(object sender, object value)
        {
            try
            {
                _swrKeypad = (SWR_Num_Input)sender;
                _swrKeypad.Visibility = Visibility.Hidden;
                int minRegRange = 0;
                int maxRegRange = 0;
                MMS_Master.CustomControls.RegisterHelper.GetRegisterMinMax("1-999",
                                out minRegRange, out maxRegRange);

                // Bounds are inclusive: a value equal to either limit is accepted.
                if (Convert.ToInt32(_swrKeypad.Text_Input.Text) > maxRegRange || Convert.ToInt32(_swrKeypad.Text_Input.Text) < minRegRange)
                {
                    _swrKeypad.Tag = false;
                }
                else
                {
                    _swrKeypad.Tag = true;
                }
                _swrKeypad.Input = _swrKeypad.Text_Input.Text;
            }
            catch (System.Exception exc)
            {
                LogNut.LogManager.LogException(exc);
            }
        }

        private void StartRegister_Cancel(object sender)
        {
            try
            {
                _swrKeypad.Tag = null;
                _swrKeypad.Visibility = Visibility.Hidden;
            }
            catch (System.Exception exc)
            {
                LogNut.LogManager.LogException(exc);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// When the clicked toggle's Value contains "Macro", the page switches to Select mode and
        /// the typed range is cleared, so the range comes from the browser selection. A sender that
        /// is not an MMS_Toggle_Button ends in a logged NullReferenceException.
        /// </summary>
        protected void FileBrowserFileClick(object sender)
        {
            try
            {
                MMS_Toggle_Button btn = sender as MMS_Toggle_Button;
                if (btn.Value.Contains("Macro"))
                {
                    SelectReg_btn.IsChecked = true;
                    RegisterTB.Text = "";
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Applies the same rule as FileBrowserFileClick to clicks in the left FTP browser.
        /// </summary>
        protected void FTPFileBrowserFileClick(object sender)
        {
            try
            {
                MMS_Toggle_Button btn = sender as MMS_Toggle_Button;
                if (btn.Value.Contains("Macro"))
                {
                    SelectReg_btn.IsChecked = true;
                    RegisterTB.Text = "";
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Returns the range for whichever toggle is checked, or "" when none is checked or an
        /// exception is logged. OnLoad treats "" as nothing to load.
        /// </summary>
        private string GetRegRangeInString()
        {
            string regRange = "";

            try
            {
                if (All_btn.IsChecked == true)
                    regRange = "1-999";
                else if (EnterReg_btn.IsChecked == true)
                    regRange = RegisterTB.Text;
                else if (SelectReg_btn.IsChecked == true)
                    regRange = GetSelectedRegRangeInString(eFileTypes.kFileTypeRegFile);

            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }

            return regRange;

        }

        /// <summary>
        /// Takes the low end from the text before the first hyphen of the first comma-separated
        /// item: "10-20,30" gives 10, and "7" gives 7. When the start-register box is checked,
        /// offset = start − low end, so a start of 50 gives 40 and a start of 5 gives −5. Otherwise
        /// it is 0. An empty range with the box checked throws FormatException, which OnLoad
        /// catches, so no job is queued.
        /// </summary>
        private int GetRegOffset()
        {
            string regRangeString = GetRegRangeInString();
            string lowEndString = string.Empty;
            int regOffset = 0;
            string[] strSplitCommaArr;
            string[] strSplitHyphenArr;

            if (regRangeString.Contains(",") || regRangeString.Contains("-"))
            {
                strSplitCommaArr = regRangeString.Split(',');
                strSplitHyphenArr = strSplitCommaArr[0].Split('-');
                lowEndString = strSplitHyphenArr[0];
            }
            else
            {
                lowEndString = regRangeString;
            }

            if (StartRegister_chkBox.IsChecked == true)
            {
                regOffset = (Convert.ToInt32(StartRegister_TB.Text) - Convert.ToInt32(lowEndString));
            }

            return regOffset;

        }

        #endregion

        #endregion

        /// <summary>
        /// Whenever the page is shown or hidden, the Cancel button state is refreshed and the
        /// selections in both left browsers are cleared.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.ViewModel.UpdateCancelEnabled(this.IsVisible);
            this.ViewModel.ClearSelection(this.FileBrowserLeft);
            this.ViewModel.ClearSelection(this.FTPFileBrowserLeft);
        }
    }
}
