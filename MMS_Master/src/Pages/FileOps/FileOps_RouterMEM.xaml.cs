/*
 * Drives the router-memory (R-MEM) save and load page: the user picks a register range, from all
 * registers 0-99, a range typed on a keypad, or a file chosen in a browser, and the page queues a
 * save or load job for file type kFileRouterMEM on the shared main queue. Status events from the
 * R-MEM manager come back into OnFileMgr_FileOpsStatusEvent. That handler marshals to the UI
 * thread, updates the status display, opens error or confirmation dialogs, and refreshes tabs once
 * no operation is in progress. Two modal keypads collect the range and an optional start register.
 * Their Enter and Cancel handlers write a Tag that the click handlers read after ShowDialog
 * returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Parameter_Group;
using Panel_Control;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.CustomControls;
using CustomControlsAlias = MMS_Master.CustomControls;

namespace MMS_Master.Pages.FileOps
{
    public partial class FileOps_RouterMEM : FileOpsBasePage
    {
        /// <summary>
        /// Range keypad, built on demand in OnRegisterTB_Click and unhooked and nulled in its
        /// finally block, so every click builds a fresh keypad.
        /// </summary>
        private Macro_Numerical_Input _keypad;
        /// <summary>
        /// Start-register keypad, with the same per-click lifetime as _keypad, managed by
        /// OnStartRegisterTBInput_Click.
        /// </summary>
        private SWR_Num_Input swrKeypad;
        /// <summary>
        /// Kept as a field so ErrorMessage_Dialog can close the invalid-range dialog when its OK
        /// button is pressed.
        /// </summary>
        private CustomControlsAlias.Dialog_Box confirmationDialogBox;
        /// <summary>
        /// Compared with the string form of the range keypad's ErrorCode in Register_Enter to mark
        /// the entry as invalid.
        /// </summary>
        private const string ERRORCODE = "OutOfRange";

        private FileOps_RouterMEM_ViewModel _viewModel;
        /// <summary>
        /// The setter casts, so assigning a model of any other type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel { get { return _viewModel; } protected set { _viewModel = (FileOps_RouterMEM_ViewModel)value; } }
        public FileOps_RouterMEM_ViewModel ViewModel { get { return _viewModel; } }

        /// <summary>
        /// Set to true after a save or load job is queued; cleared by OnCancel or by the first
        /// InitializingTemp InProgress status event.
        /// </summary>
        bool initializeTemp = false;

        #region Constructors
        public FileOps_RouterMEM()
        {
            try
            {
                _viewModel = FileOps_RouterMEM_ViewModel.Instance;

                // Must run before InitializeFileOpsBasePage, which receives the named controls
                // that InitializeComponent creates.
                InitializeComponent();

                InitializeFileOpsBasePage(UtilitiesPanel, FileBrowserLeft, FileBrowserRight, FTPFileBrowserLeft, FTPFileBrowserRight,
                                    PriRemoteStorage_Tab , PriSystemStorage_Tab, PriStorageType_Tab , SecRemoteStorage_Tab , SecSystemStorage_Tab, SecStorageType_Tab);

                System.Collections.Generic.List<SharedEnums.eFileTypes> memFileType = new System.Collections.Generic.List<SharedEnums.eFileTypes>();
                memFileType.Add(SharedEnums.eFileTypes.kFileRouterMEM);
             
                // Only the left local and FTP browsers get click handlers; a click on an R-MEM
                // file switches the page to selected-register mode.
                FileBrowserLeft.ClickFile += new CustomControlsAlias.FileBrowser.ClickFileDelegate(FileBrowserFileClick); 
                FTPFileBrowserLeft.ClickFile += new CustomControlsAlias.FTPFileBrowser.ClickFileDelegate(FTPFileBrowserFileClick);
                FileBrowserLeft.CurrentPathChanged += new CustomControlsAlias.BrowserStatusEventHandler(ChangedPath);
                this.SyncAllFileBrowserCurrentPath();

                SubscribeEvents();

                // Status events can arrive off the UI thread, which is why the handler checks
                // Dispatcher access before touching controls.
                ShowFilesMgrModel.Instance.RmemMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(OnFileMgr_FileOpsStatusEvent);
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }

        public override void Resubscribe()
        {
            try
            {
                base.Resubscribe();

                // Both browsers reload before their paths are synced, so the sync works on fresh
                // listings.
                FileBrowserLeft.Reload();
                FileBrowserRight.Reload();
                this.SyncAllFileBrowserCurrentPath();
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }

        public override void CleanUpResources()
        {
            try
            {
                // Resets the copy toggle and clears the shared window message so neither carries
                // over once the page is cleaned up.
                UtilitiesPanel.IsCopyButtonChecked = false;
                MMS_Window_Model.GetInstance().Message = string.Empty;

                FileBrowserLeft.Unload();
                FileBrowserRight.Unload();

                // The base cleanup runs last, after this page has unloaded its own browsers.
                base.CleanUpResources();
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }

        #endregion

        private void All_Button_Click(object sender, RoutedEventArgs e)
        {
            // Display only; GetRegRangeInString returns "0-99" whenever All_btn is checked,
            // whatever the box shows.
            RegisterTB.Text = "0-99".ToString();
        }

        private void EnterReg_Button_Click(object sender, RoutedEventArgs e)
        {
            // Cleared so the user enters a fresh range through the keypad.
            RegisterTB.Text = "";
        }

        private void SelectReg_Button_Click(object sender, RoutedEventArgs e)
        {
            // Cleared because in select mode the range comes from the chosen file, not from this
            // box.
            RegisterTB.Text = "";
        }

        private void OnRegisterTB_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Any sender that is not a TextBox makes textBox null, and the Focus call then
                // throws into the catch below.
                TextBox textBox = sender as TextBox;
                textBox.Focus();

                if (null == _keypad)
                {
                    _keypad = new Macro_Numerical_Input();
                    _keypad.Enter += new Macro_Numerical_Input.EnterEventHandler(Register_Enter);
                    _keypad.Cancel += new Macro_Numerical_Input.CancelEventHandler(Register_Cancel);
                    _keypad.Owner = Application.Current.MainWindow;
                }

                // initialize input to be understood in any case as invalid;
                _keypad.Tag = false;

                // Same 0-99 bound used by the All option and by the start-register check in
                // StartRegister_Enter.
                _keypad.LimitedRegRange = "0-99";
                _keypad.Input = textBox.Text;

                string Macro_Input = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterARegisterOrRange").InnerText;

                _keypad.HeaderMsg = Macro_Input;
                _keypad.Topmost = true;
                // Blocks until Register_Enter or Register_Cancel has run and the keypad is closed.
                var returnValue = _keypad.ShowDialog();

                // Tag is set only in Register_Enter, true unless the keypad reports ERRORCODE. The
                // text box is updated only when Tag is true; Cancel clears Tag and shows nothing;
                // otherwise the invalid-range dialog is shown.
                if (returnValue.HasValue && true.Equals(_keypad.Tag))
                {
                    //If True
                    textBox.Text = _keypad.Input.ToString();
                }
                else
                {
                    // A Tag still false after Enter means the keypad reported out of range, so the
                    // invalid-range dialog is shown.
                    if (returnValue.HasValue && _keypad.Tag != null)
                    {
                        //If False
                        ShowErrorDialog();
                    }
                }

                // Turned off after the keypad session, so later focus goes through this click
                // handler again rather than straight to the box.
                if (textBox.Focusable)
                    textBox.Focusable = false;
            }
            catch (Exception ex) { LogManager.LogException(ex); }
            finally
            {
                // Runs on every exit, so handlers never pile up on a keypad instance and the next
                // click starts clean.
                _keypad.Enter -= new Macro_Numerical_Input.EnterEventHandler(Register_Enter);
                _keypad.Cancel -= new Macro_Numerical_Input.CancelEventHandler(Register_Cancel);
                _keypad = null;
            }
        }

        /// <summary>
        /// Opens the numeric keypad on Numeric Keypad 
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void OnStartRegisterTBInput_Click(object sender, MouseButtonEventArgs e)
        {
            // Empty text seeds the keypad with 0; text that is not an unsigned number makes
            // Convert.ToUInt32 throw, which is caught and logged, so no keypad opens.
            try
            {
                TextBox textBox = sender as TextBox;
                textBox.Focus();

                if (null == swrKeypad)
                {
                    swrKeypad = new SWR_Num_Input();
                    swrKeypad.Enter += new SWR_Num_Input.EnterEventHandler(StartRegister_Enter);
                    swrKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(StartRegister_Cancel);
                    swrKeypad.Owner = Application.Current.MainWindow;
                }

                // initialize input to be understood in any case as invalid;
                swrKeypad.Tag = false;

                if (textBox.Text != "")
                {
                    swrKeypad.Input = Convert.ToUInt32(textBox.Text);
                }
                else
                {
                    swrKeypad.Input = Convert.ToUInt32(0);
                }

                string macroInputMacroName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterStartRegister").InnerText;

                swrKeypad.HeaderMsg = macroInputMacroName;
                var returnValue = swrKeypad.ShowDialog();

                // The keypad Input holds the text copied in StartRegister_Enter, so the box shows
                // exactly what was typed.
                if (returnValue.HasValue && true.Equals(swrKeypad.Tag))
                {
                    //If True
                    textBox.Text = swrKeypad.Input.ToString();
                }
                else
                {
                    if (returnValue.HasValue && swrKeypad.Tag != null)
                    {
                        //If False
                        ShowErrorDialog();
                    }
                }

                if (textBox.Focusable)
                    textBox.Focusable = false;
            }
            catch (Exception ex) { LogManager.LogException(ex); }
            finally
            {
                swrKeypad.Enter -= new SWR_Num_Input.EnterEventHandler(StartRegister_Enter);
                swrKeypad.Cancel -= new SWR_Num_Input.CancelEventHandler(StartRegister_Cancel);
                swrKeypad = null;
            }
        }

        private void OnSave_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                //set false
                ShowFilesMgrModel.Instance.RmemMgr.SetIsOpsCancelledFalse();

                string regRange = GetRegRangeInString();

                // An empty range, such as when no mode button is checked, queues nothing and
                // leaves initializeTemp unchanged.
                if (regRange != string.Empty)
                {
                    E_RegFileFlags regFileFlags = E_RegFileFlags.kClearRange;

                    ShowFilesMgrModel.Instance.RmemMgr.IsShowFiles = false;
                    // Saves always use offset 0 and kClearRange, whichever mode button is checked.
                    FileOpsMgrBase.AddRegJobToMainQueue(GetTargetDirectoryPathForReg(TargetLocationPG.Field1), regRange, 0, regFileFlags, E_FileOpsOperation.Saving, SharedEnums.eFileTypes.kFileRouterMEM,
                        FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving);

                    initializeTemp = true;
                }
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }

        private void OnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            OnCancel();
        }

        void OnCancel()
        {
            try
            {
                // IsCancelAllowed comes from the base page; when it is false, jobs, the Cancel
                // button and initializeTemp all stay as they are.
                if (IsCancelAllowed())
                {
                    // Cancels every job held by ShowFilesMgrModel, not only R-MEM jobs.
                    ShowFilesMgrModel.Instance.CancelAllJobs();
                    ViewModel.IsCancelEnabled = false;
                    this.initializeTemp = false;
                }
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }

        private void OnLoad_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                //set false
                ShowFilesMgrModel.Instance.RmemMgr.SetIsOpsCancelledFalse();

                string regRange = GetRegRangeInString();
                int regOffset = 0;
                // Convert.ToBoolean(null) is false, so an unset IsChecked counts as not All. An
                // offset applies only to typed or selected ranges.
                if (false == Convert.ToBoolean(All_btn.IsChecked))
                {
                     // Exceptions from GetRegOffset, such as a non-numeric start register, land in
                     // the catch below, so nothing is queued.
                     regOffset = GetRegOffset();
                }
                

                if (regRange != string.Empty)
                {
                    E_RegFileFlags regFileFlags;

                    // Loading all registers clears every register first; typed and selected ranges
                    // clear only that range, so the last two branches set the same flag.
                    if (this.All_btn.IsChecked == true)
                    {
                        regFileFlags = E_RegFileFlags.kClearAllRegisters;
                    }
                    else if (this.EnterReg_btn.IsChecked == true)
                    {
                        regFileFlags = E_RegFileFlags.kClearRange;
                    }
                    else
                    {
                        regFileFlags = E_RegFileFlags.kClearRange;
                    }

                    ShowFilesMgrModel.Instance.RmemMgr.IsShowFiles = false;
                    FileOpsMgrBase.AddRegJobToMainQueue(GetTargetDirectoryPathForReg(TargetLocationPG.Field1), regRange, regOffset, regFileFlags, E_FileOpsOperation.Loading, SharedEnums.eFileTypes.kFileRouterMEM,
                        FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading);

                    initializeTemp = true;
                }

                // Runs even when nothing was queued, so the Cancel button follows the queue state.
                ViewModel.UpdateCancelEnabled(this.IsVisible);
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }

        #region Events Handler

        #region File/ FTPFile Mgr Event Handler
        private void OnFileMgr_FileOpsStatusEvent(FileOpsStatusArgs args)
        {
            // Events with IsShowFiles true are file-listing updates and are ignored here. Save and
            // load set it false before queuing.
            if (args.IsShowFiles == false)
            {
                FileOpsInfoStatus fileOpsInfoStatus = new FileOpsInfoStatus();
                fileOpsInfoStatus.FileName = FileOpsInfoStatus.GetDisplayRegFileName(args.FileType, args.RegRange);
                fileOpsInfoStatus.FileTypes = args.FileType;
                fileOpsInfoStatus.Operation = args.Operation;
                fileOpsInfoStatus.Status = args.Status;

                // With no remark, the display name built from the file type and range is used, so
                // the status line and any dialog always have text.
                if (args.Remark != string.Empty)
                {
                    fileOpsInfoStatus.Remark = args.Remark;
                }
                else
                {
                    fileOpsInfoStatus.Remark = fileOpsInfoStatus.FileName;
                }

                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                {
                    // BeginInvoke at Send priority queues the update asynchronously on the UI
                    // thread; the handler returns without waiting for it.
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send,
                           new UpdateInfoStatusCallBack(this.UpdateWindowStatus), fileOpsInfoStatus);
                }
                else
                {
                    this.UpdateWindowStatus(fileOpsInfoStatus);
                }

                // Exception opens an OK dialog, Confirmation opens an OK/Cancel dialog whose OK
                // cancels all jobs, and OutOfSpace cancels at once without a dialog.
                if (args.Status == E_FileOpsStatus.Exception)
                {
                    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
                    string message = fileOpsInfoStatus.Remark;

                    if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                    {
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send,
                               new ShowDialogBoxCallBack(this.ShowDialogBox), title, message, MessageBoxButton.OK);
                    }
                    else
                    {
                        this.ShowDialogBox(title, message, MessageBoxButton.OK);
                    }
                }
                else if(args.Status == E_FileOpsStatus.Confirmation)
                {
                    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                    string message = fileOpsInfoStatus.Remark;

                    if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                    {
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new ShowDialogBoxCallBack(this.ShowConfirmationDialogBox), title, message, MessageBoxButton.OKCancel);
                    }
                    else
                    {
                        this.ShowConfirmationDialogBox(title, message, MessageBoxButton.OKCancel);
                    }
                }
                else if (args.Status == E_FileOpsStatus.OutOfSpace)
                {
                    // Called directly on the event's thread, unlike the dialogs, which are
                    // marshalled.
                    this.OnCancel();
                }


                // The temp-initialization step of either load or save reaching InProgress clears
                // the flag that queuing set.
                if ((args.Operation == E_FileOpsOperation.InitializingTempBeforeLoad && args.Status == E_FileOpsStatus.InProgress) || (args.Operation == E_FileOpsOperation.InitializingTempBeforeSave && args.Status == E_FileOpsStatus.InProgress))
                {
                    if (this.initializeTemp)
                    {
                        this.initializeTemp = false;
                    }
                }

                // Success, error, exception and abort all end an operation; the message and left
                // tabs are reset only once the manager reports nothing still in progress.
                if ((args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful) ||
                    (args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful) ||
                    (args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful) ||
                    (args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful) || 
                                    (args.Status == E_FileOpsStatus.Error || args.Status == E_FileOpsStatus.Exception) || 
                    (args.Status == E_FileOpsStatus.Aborted))
                {
                    if (!ShowFilesMgrModel.Instance.RmemMgr.IsOpsInProgress)
                    {
                        this.OnTimerToEraseMessageBoxString();

                        if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                        {
                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new FileOpsBasePage.RefreshLeftTabsCallBack(this.RefreshLeftTabs));
                        }
                        else
                        {
                            this.RefreshLeftTabs();
                        }
                    }
                }
                // Runs for every register event that passed the IsShowFiles filter, whatever its
                // status.
                ViewModel.UpdateCancelEnabled(this.IsVisible);
            }
        }
        #endregion
        #endregion

        #region Dialog Box
        public void ShowConfirmationDialogBox(string title, string msg, MessageBoxButton buttonType)
        {
            // Assigns dialogBox, which is not declared in this class.
            dialogBox = new CustomControlsAlias.Dialog_Box(title, msg, buttonType);
            dialogBox.Owner = Application.Current.MainWindow;
            dialogBox.Topmost = true;
            dialogBox.MMS_Icon = CustomControlsAlias.DialogBoxIcon.Confirmation;
            // The eDPM type is applied only when the utilities panel is not in SWR mode.
            if (false == UtilitiesPanel.IsSWR)
            {
                dialogBox.Type = "eDPM";
            }
            dialogBox.ShowDialog();

            // The dialog reports its result through Tag; only OK leads to OnCancel, and other
            // results leave the jobs running.
            System.Windows.Forms.DialogResult result = (System.Windows.Forms.DialogResult)dialogBox.Tag;

            // Check result value 
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                OnCancel();
            }
        }

        public void ShowErrorDialog()
        {
            string titleText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
            string messageText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidRange").InnerText;
            // A new dialog is built on each call, each with its own DialogBoxClicked subscription.
            confirmationDialogBox = new CustomControlsAlias.Dialog_Box(titleText, messageText, MessageBoxButton.OK);
            confirmationDialogBox.Owner = Application.Current.MainWindow;
            confirmationDialogBox.Topmost = true;
            confirmationDialogBox.MMS_Icon = CustomControlsAlias.DialogBoxIcon.Info;
            confirmationDialogBox.DialogBoxClicked += new CustomControlsAlias.Dialog_Box.DialogBoxEventHandler(this.ErrorMessage_Dialog);
            // Title and message fonts are set after construction, overriding whatever the dialog
            // sets itself.
            confirmationDialogBox.messageBoxTitle.FontSize = 20;
            confirmationDialogBox.messageTextBox.FontSize = 20;
            confirmationDialogBox.ShowDialog();
        }

        private void ErrorMessage_Dialog(object sender, CustomControlsAlias.DialogBoxEventArgs e)
        {
            try
            {
                // Check result value 
                if (e.Result == System.Windows.Forms.DialogResult.OK)
                {
                    this.confirmationDialogBox.Close();
                }
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }
        #endregion

        #region Keypad Event Handlers
        private void Register_Enter(object sender, object value)
        {
            try
            {
                // The sender is the keypad opened in OnRegisterTB_Click, so the field keeps
                // pointing at the same instance.
                _keypad = (Macro_Numerical_Input)sender;
                // Collapsing the keypad hides it; OnRegisterTB_Click then reads Tag and Input once
                // ShowDialog returns.
                _keypad.Visibility = Visibility.Collapsed;

                // The keypad decides validity against LimitedRegRange; this method only turns its
                // ErrorCode into Tag.
                if (_keypad.ErrorCode.ToString() == ERRORCODE)
                {
                    _keypad.Tag = false;
                }
                else
                {
                    _keypad.Tag = true;
                }

                // Copies the typed text so OnRegisterTB_Click can write it into RegisterTB.
                _keypad.Input = _keypad.Text_Input.Text;
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }

        private void Register_Cancel(object sender)
        {
            try
            {
                // A null Tag tells OnRegisterTB_Click to change nothing and show no error.
                _keypad.Tag = null;
                _keypad.Visibility = Visibility.Collapsed;
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }

        private void StartRegister_Enter(object sender, object value)
        {
            try
            {
                swrKeypad = (SWR_Num_Input)sender;
                swrKeypad.Visibility = Visibility.Collapsed;

                //if start register management
                int min = 0;
                int max = 0;
                // Reads the bounds from the same "0-99" string used elsewhere, for example min 0
                // and max 99.
                CustomControlsAlias.RegisterHelper.GetRegisterMinMax("0-99", out min, out max);

                // With those bounds, 42 gives Tag true and 150 gives Tag false and the error
                // dialog. Non-numeric text throws, and Tag keeps the false set before the dialog
                // opened.
                if (Convert.ToInt32(swrKeypad.Text_Input.Text) > max || Convert.ToInt32(swrKeypad.Text_Input.Text) < min)
                {
                    swrKeypad.Tag = false;
                }
                else
                {
                    swrKeypad.Tag = true;
                }

                swrKeypad.Input = swrKeypad.Text_Input.Text;
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }

        private void StartRegister_Cancel(object sender)
        {
            try
            {
                // A null Tag makes OnStartRegisterTBInput_Click leave the box unchanged and skip
                // the error dialog.
                swrKeypad.Tag = null;
                swrKeypad.Visibility = Visibility.Collapsed;
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }
        #endregion

        #region Dependance File Browsers Event Handler
        protected void FileBrowserFileClick(object sender)
        {
            try
            {
                CustomControlsAlias.MMS_Toggle_Button button = sender as CustomControlsAlias.MMS_Toggle_Button;

                // Only files whose value contains "R-MEM" switch to select mode; clicks on other
                // files leave the mode as it is.
                if (button.Value.Contains("R-MEM"))
                {
                    SelectReg_btn.IsChecked = true;
                    RegisterTB.Text = "";
                }
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }

        protected void FTPFileBrowserFileClick(object sender)
        {
            try
            {
                // The FTP browser follows the same rule as the local browser handler above.
                CustomControlsAlias.MMS_Toggle_Button button = sender as CustomControlsAlias.MMS_Toggle_Button;

                if (button.Value.Contains("R-MEM"))
                {
                    SelectReg_btn.IsChecked = true;
                    RegisterTB.Text = "";
                }
            }
            catch (Exception exp) { LogManager.LogException(exp); }
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Get Register Range in string form
        /// </summary>
        /// <returns></returns>
        private string GetRegRangeInString()
        {
            // The checked mode sets the result in priority order All, then typed, then selected.
            // With none checked, or on an exception, the empty string is returned and callers
            // queue nothing.
            string regRange = "";
            try
            {
                if (this.All_btn.IsChecked == true)
                {
                    regRange = "0-99";
                }
                else if (this.EnterReg_btn.IsChecked == true)
                {
                    regRange = this.RegisterTB.Text;
                }
                else if (this.SelectReg_btn.IsChecked == true)
                {
                    // In select mode the range comes from the base page, which reads the browser
                    // selection for this file type.
                    regRange = GetSelectedRegRangeInString(SharedEnums.eFileTypes.kFileRouterMEM);
                }
            }
            catch (Exception exp) { LogManager.LogException(exp); }

            return regRange;
        }

        /// <summary>
        /// Shifts a load so that its first register lands on the start register the user chose. The
        /// first register is the part before any dash in the first comma-separated part. For
        /// example, "5-10,20" gives start 5, and a start register of 12 gives offset 7. Without the
        /// checkbox the offset is 0, and any conversion error propagates to the caller.
        /// </summary>
        private int GetRegOffset()
        {
            string regInput = GetRegRangeInString();

            // If it's a range that starts in a value other than 0
            string startReg = string.Empty;
            int regOffset = 0;

            if (regInput.Contains(",") || regInput.Contains("-"))
            {
                string[] range;
                range = regInput.Split(',');
                // A lone value such as "7,9" has no dash, so its first piece, 7, becomes the start
                // register.
                range = range[0].Split('-');

                startReg = range[0];
            }
            else
            {
                startReg = regInput;
            }
            if (this.StartRegister_chkBox.IsChecked == true)
            {
                // A start register below the range start gives a negative offset, for example
                // start 2 against range 5-10 gives -3.
                regOffset = Convert.ToInt32(this.StartRegister_TB.Text) - Convert.ToInt32(startReg);
            }

            return regOffset;

        }
        #endregion

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Refreshes Cancel availability on each show or hide and drops any file selected in
            // the left browsers.
            ViewModel.UpdateCancelEnabled(this.IsVisible);
            ViewModel.ClearSelection(FileBrowserLeft);
            ViewModel.ClearSelection(FTPFileBrowserLeft);
        }
    }
}
