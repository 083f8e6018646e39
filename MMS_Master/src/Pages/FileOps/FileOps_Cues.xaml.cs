/*
 * A cues page lets the user choose a register range (all of 0-999, a typed range, or one taken
 * from a selected cue file) and queue a save or a load job with the file operations manager.
 * Keypad dialogs fill the register and start-register text boxes. OnSave_Click and OnLoad_Click
 * read the range through GetRegRangeInString and queue one register job each. Progress comes back
 * through the file manager's status event, whose handler moves UI work onto the dispatcher, shows
 * error or confirmation dialogs, cancels on out-of-space, and refreshes the left browsers once no
 * operation is left running. The initializeTemp flag is set when a job is queued and cleared by
 * cancel or by an in-progress temp-initialization status.
 */
namespace MMS_Master.Pages.FileOps
{
    using System;
    using System.Runtime.Serialization.Json;    
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using System.Collections.Generic;

    using LogNut;

    using MMS_Master.CustomControls;
    using MMS_Master.Localization;

    /// <summary>
    /// Cues Menu Code Behind.
    /// </summary>
    public partial class FileOps_Cues : FileOpsBasePage 
    {
        /// <summary>
        /// Range keypad for RegisterTB. OnRegisterTB_Click creates it and sets it back to null in
        /// its finally block; Register_Enter and Register_Cancel report the outcome through its
        /// Tag.
        /// </summary>
        private Macro_Numerical_Input _keypad;
        /// <summary>
        /// Start-register keypad for StartRegister_TB. It is created and released per click like
        /// _keypad, and its outcome is reported through Tag by StartRegister_Enter and
        /// StartRegister_Cancel.
        /// </summary>
        private SWR_Num_Input swrKeypad;

        /// <summary>
        /// Compared with the keypad's ErrorCode text in Register_Enter; a match marks the entered
        /// range as invalid.
        /// </summary>
        private const string ERRORCODE = "OutOfRange";

        #region Model_References
        /// <summary>
        /// Shares the backing field with ViewModel. The setter casts, so assigning a non-null model
        /// of any other type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            protected set { _viewModel = (FileOps_Cues_ViewModel)value; }
        }

        private FileOps_Cues_ViewModel _viewModel;
        public FileOps_Cues_ViewModel ViewModel
        {
            get { return _viewModel; }
        }
        #endregion

        #region Constructors And Intializers
        /// <summary>
        /// Class Constructor.
        /// </summary>
        private bool initializeTemp = false;
        /// <summary>
        /// Builds the page, hands its storage and browser controls to the base page, wires
        /// file-click and path-change handlers, and subscribes to file manager status events. Any
        /// failure is only logged, so the page can be left partly wired.
        /// </summary>
        public FileOps_Cues()
        {
            try
            {
                // All instances of this page share the singleton view model.
                _viewModel = FileOps_Cues_ViewModel.Instance;

                InitializeComponent();

                // Passes the XAML-created utility panel, local and FTP browsers, and primary and
                // secondary storage tabs to the base page, so this must follow
                // InitializeComponent.
                InitializeFileOpsBasePage(UtilitiesPanel, FileBrowserLeft, FileBrowserRight, FTPFileBrowserLeft, FTPFileBrowserRight, PriRemoteStorage_Tab, PriSystemStorage_Tab, PriStorageType_Tab, SecRemoteStorage_Tab, SecSystemStorage_Tab, SecStorageType_Tab);
                List<SharedEnums.eFileTypes> fileTypes = new List<SharedEnums.eFileTypes>();
				fileTypes.Add(SharedEnums.eFileTypes.kFileTypeCues);

                // Clicking a file in either left browser switches the range mode to Select
                // Register (see FileBrowserFileClick).
                FileBrowserLeft.ClickFile += FileBrowserFileClick;
                FTPFileBrowserLeft.ClickFile += FTPFileBrowserFileClick;

                // Keeps the browsers on the same path when the left local browser navigates, and
                // aligns them once now.
                FileBrowserLeft.CurrentPathChanged += ChangedPath;             
                SyncAllFileBrowserCurrentPath();
                    
                SubscribeEvents();


                // Status events may arrive off the UI thread, which is why the handler checks
                // Dispatcher.CheckAccess before touching controls.
                ShowFilesMgrModel.Instance.CmemMgr.FileOpsStatusEvent += OnFileMgr_FileOpsStatusEvent;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        #endregion

        #region base handling...

        /// <summary>
        /// Called when the page is reused. It re-subscribes in the base page, reloads both local
        /// browsers, and resyncs their paths.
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
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Releases page state in order: it unchecks Copy and clears the window message, unloads
        /// both local browsers, and then runs the base cleanup.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // for copy status message clearing
                UtilitiesPanel.IsCopyButtonChecked = false;
                MMS_Window_Model.GetInstance().Message = string.Empty;

                FileBrowserLeft.Unload();
                FileBrowserRight.Unload();
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion
        #region Register
        /// <summary>
        /// All mode always covers the full register range 0-999, the same string
        /// GetRegRangeInString returns for this mode.
        /// </summary>
        private void All_Button_Click(object sender, RoutedEventArgs e)
        {
            RegisterTB.Text = "0-999".ToString();
        }
        /// <summary>
        /// Switching to Enter Register clears any previous range, so the user must type a new one.
        /// </summary>
        private void EnterReg_Button_Click(object sender, RoutedEventArgs e)
        {
            RegisterTB.Text = "";
        }
        /// <summary>
        /// Switching to Select Register clears the typed range; the range then comes from the
        /// selected file.
        /// </summary>
        private void SelectReg_Button_Click(object sender, RoutedEventArgs e)
        {
           RegisterTB.Text = "";
        }
        #endregion

        #region Event-Handlers

        /// <summary>
        /// Open dialog to enter start register.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void OnRegisterTB_Click(object sender, MouseButtonEventArgs e)
        {
            // Opens the range keypad as a modal dialog. Tag is preset to false, and the Enter and
            // Cancel handlers set it to true (valid), false (out of range) or null (cancelled).
            // Only true copies the input into the text box, and false shows the invalid-range
            // dialog. For example, entering a range the keypad flags as OutOfRange leaves Tag
            // false, so the error dialog appears.
            try
            {
                TextBox text = sender as TextBox;
                text.Focus();

                // setup and open keypad input
                if (_keypad == null)
                {
                    _keypad = new Macro_Numerical_Input();
                    _keypad.Enter += Register_Enter;
                    _keypad.Cancel += Register_Cancel;
                    _keypad.Owner = System.Windows.Application.Current.MainWindow;
                }

                _keypad.Tag = false;
                // Limits the keypad to the same 0-999 span used by All mode.
                _keypad.LimitedRegRange = "0-999";
                _keypad.Input = text.Text;
                string headerMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterARegisterOrRange").InnerText;
                _keypad.HeaderMsg = headerMsg;
                _keypad.Topmost = true;
                // Blocks here until the keypad closes; Register_Enter or Register_Cancel has set
                // Tag by then.
                bool? result = _keypad.ShowDialog();

                // non-cancelled (valid input) close
                if (result.HasValue && true.Equals(_keypad.Tag))
                {
                    text.Text = _keypad.Input.ToString();
                }
                else if (result.HasValue && false.Equals(_keypad.Tag))
                {
                    ShowErrorDialog();
                }
                
                if (text.Focusable)
                    text.Focusable = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                // The handlers are detached and the keypad dropped on every exit, so the next
                // click builds a fresh keypad with exactly one subscription each.
                _keypad.Enter -= Register_Enter;
                _keypad.Cancel -= Register_Cancel;
                _keypad = null;
            }
        }

        /// <summary>
        /// Opens the start-register keypad with the same Tag protocol as OnRegisterTB_Click. An
        /// in-range number is written back to StartRegister_TB, and GetRegOffset later reads that
        /// text.
        /// </summary>
        private void OnStartRegisterTBInput_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TextBox text = sender as TextBox;
                text.Focus();

                // setup and open keypad input
                if (swrKeypad == null)
                {
                    swrKeypad = new SWR_Num_Input();
                    swrKeypad.Enter += StartRegister_Enter;
                    swrKeypad.Cancel += StartRegister_Cancel;
                    swrKeypad.Owner = System.Windows.Application.Current.MainWindow;
                }

                swrKeypad.Tag = false;
                // Seeds the keypad with the current value: "" gives 0 and "12" gives 12.
                // Non-numeric text throws FormatException here, which is logged, and no dialog
                // opens.
                swrKeypad.Input = text.Text != "" ? Convert.ToUInt32(text.Text) : Convert.ToUInt32(0);
                string headerMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterStartRegister").InnerText;
                swrKeypad.HeaderMsg = headerMsg;
                bool? result = swrKeypad.ShowDialog();

                // non-cancelled (valid input) close
                if (result.HasValue && true.Equals(swrKeypad.Tag))
                {
                    text.Text = swrKeypad.Input.ToString();
                }
                else if (result.HasValue && false.Equals(swrKeypad.Tag))
                {
                    ShowErrorDialog();
                }
                if (text.Focusable)
                    text.Focusable = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                swrKeypad.Enter -= StartRegister_Enter;
                swrKeypad.Cancel -= StartRegister_Cancel;
                swrKeypad = null;
            }
        }

        /// <summary>
        /// To save Cues.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void OnSave_Click(object sender, RoutedEventArgs e)
        {
            // Queues a cue save for the current range. The save always clears by range and uses
            // offset 0, whatever mode is selected. An empty range queues nothing.
            try
            {
                // Resets the manager's cancelled flag before queuing, so a previous cancel does
                // not affect the new job.
                ShowFilesMgrModel.Instance.CmemMgr.SetIsOpsCancelledFalse();
                ViewModel.IsCancelEnabled = true;
                string rangeInString = GetRegRangeInString();

                if (rangeInString != string.Empty)
                {
					 E_RegFileFlags ops = E_RegFileFlags.kClearRange;
					 // The status handler below acts only on events whose IsShowFiles is false.
					 ShowFilesMgrModel.Instance.CmemMgr.IsShowFiles = false;
					 // The destination directory is derived from TargetLocationPG.Field1.
					 FileOpsMgrBase.AddRegJobToMainQueue(GetTargetDirectoryPathForReg(TargetLocationPG.Field1), rangeInString,0,
					 ops, E_FileOpsOperation.Saving, SharedEnums.eFileTypes.kFileTypeCues, FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving);
					 initializeTemp = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// for cancel event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void OnCancel_Click(object sender, RoutedEventArgs e)
        {
            OnCancel();
        }

        /// <summary>
        /// Runs only when the base page allows cancel. It cancels every job held by
        /// ShowFilesMgrModel, not just the ones this page queued, then disables Cancel and clears
        /// initializeTemp.
        /// </summary>
        private void OnCancel()
        {
            try
            {
                if (IsCancelAllowed())
                {
                    ShowFilesMgrModel.Instance.CancelAllJobs();
                    ViewModel.IsCancelEnabled = false;     
					initializeTemp = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Queues a cue load. All mode clears all registers with offset 0. Enter and Select modes
        /// clear only the range, and they shift registers by GetRegOffset when the start-register
        /// box is checked. An empty range queues nothing.
        /// </summary>
        private void OnLoad_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowFilesMgrModel.Instance.CmemMgr.SetIsOpsCancelledFalse();

                string rangeInString = GetRegRangeInString();
                int offset = 0;
                // Convert.ToBoolean on a null IsChecked gives false, so an indeterminate All
                // button is treated as unchecked.
                if (!Convert.ToBoolean(All_btn.IsChecked))
                {
                    offset = GetRegOffset();
                }

                if (rangeInString != string.Empty)
                {
                    E_RegFileFlags ops;
                    if (All_btn.IsChecked == true)
                    {
                        ops = E_RegFileFlags.kClearAllRegisters;
                    }
                    else if (EnterReg_btn.IsChecked == true)
                    {
                        ops = E_RegFileFlags.kClearRange;
                    }
                    else // SelectReg_btn.IsChecked == true
                    {
                        ops = E_RegFileFlags.kClearRange;
                    }
					ShowFilesMgrModel.Instance.CmemMgr.IsShowFiles = false;
					 FileOpsMgrBase.AddRegJobToMainQueue(GetTargetDirectoryPathForReg(TargetLocationPG.Field1), rangeInString, offset,
					ops, E_FileOpsOperation.Loading, SharedEnums.eFileTypes.kFileTypeCues, FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading);
					initializeTemp = true;
					// Cancel availability is recomputed from visibility after queuing, unlike in
					// save, which enables Cancel directly.
					ViewModel.UpdateCancelEnabled(this.IsVisible);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handles register-job status only (IsShowFiles false). It builds a display status whose
        /// remark falls back to the register file name, and pushes it to the window. It then reacts
        /// to the status: Exception shows an error, Confirmation asks the user (OK cancels all
        /// jobs), and OutOfSpace cancels at once. Off the UI thread, each UI call is queued with
        /// BeginInvoke at Send priority, so it runs after this method returns.
        /// </summary>
        private void OnFileMgr_FileOpsStatusEvent(FileOpsStatusArgs args)
        {
            if (!args.IsShowFiles)
            {
                FileOpsInfoStatus filestatus = new FileOpsInfoStatus();
                filestatus.FileName = FileOpsInfoStatus.GetDisplayRegFileName(args.FileType, args.RegRange);
                filestatus.FileTypes = args.FileType;
                filestatus.Operation = args.Operation;
                filestatus.Status = args.Status;
                if (args.Remark != string.Empty)
                {
                    filestatus.Remark = args.Remark;
                }
                else
                {
                    filestatus.Remark = filestatus.FileName;
                }

                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.BeginInvoke(
                        DispatcherPriority.Send,
                        new UpdateInfoStatusCallBack(UpdateWindowStatus),
                        filestatus
                    );
                }
                else
                {
                    UpdateWindowStatus(filestatus);
                }

                // The error dialog text is the job's remark, or the register file name when no
                // remark was given.
                if (args.Status == E_FileOpsStatus.Exception)
                {
					string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
                    string msg = filestatus.Remark;

                    if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                    {
                        this.Dispatcher.BeginInvoke(
                            DispatcherPriority.Send,
                            new ShowDialogBoxCallBack(ShowDialogBox), title, msg, MessageBoxButton.OK
                        );
                    }
                    else
                    {
                        ShowDialogBox(title, msg, MessageBoxButton.OK);
                    }
                }
                else if (args.Status == E_FileOpsStatus.Confirmation)
                {
				    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                    string msg = filestatus.Remark;

                    if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                    {
                        this.Dispatcher.BeginInvoke(
                            DispatcherPriority.Send,
                            new ShowDialogBoxCallBack(ShowConfirmationDialogBox), title, msg, MessageBoxButton.OKCancel
                        );
                    }
                    else
                    {
                        ShowConfirmationDialogBox(title, msg, MessageBoxButton.OKCancel);
                    }
                }
                else if (args.Status == E_FileOpsStatus.OutOfSpace)
                {
                    OnCancel();
                }

                // A temp-initialization step reporting InProgress for either load or save clears
                // initializeTemp.
                if ((args.Operation == E_FileOpsOperation.InitializingTempBeforeLoad && args.Status == E_FileOpsStatus.InProgress)
					   || (args.Operation == E_FileOpsOperation.InitializingTempBeforeSave && args.Status == E_FileOpsStatus.InProgress))
                {
                    if (initializeTemp)
                    {
                        initializeTemp = false;
                    }
                }

                // Terminal outcomes are a successful load or save, Error, Exception or Aborted.
                if ((args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful)
                    || (args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful)
                    || (args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful)
                    || (args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful)
                    || (args.Status == E_FileOpsStatus.Error || args.Status == E_FileOpsStatus.Exception) || (args.Status == E_FileOpsStatus.Aborted))
                {
                    // The message is cleared and the browsers refreshed only once no operation
                    // remains in progress, so a batch refreshes once at its end.
                    if (!ShowFilesMgrModel.Instance.CmemMgr.IsOpsInProgress)
                    {
                        OnTimerToEraseMessageBoxString();
                        //Need to refresh browsers after saving cues to refresh timestamp
                        if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                        {
                            this.Dispatcher.BeginInvoke(
                                DispatcherPriority.Send,
                                new RefreshLeftTabsCallBack(RefreshLeftTabs)
                            );
                        }
                        else
                        {
                            RefreshLeftTabs();
                        }
                    }
                }
				  // Runs for every register status event, on whatever thread raised it.
				  ViewModel.UpdateCancelEnabled(this.IsVisible);
            }
        }

        /// <summary>
        /// Shows a modal confirmation. The box is marked "eDPM" when the utility panel is not in
        /// SWR mode. After it closes, Tag holds a Windows Forms DialogResult, and OK cancels all
        /// queued jobs through OnCancel.
        /// </summary>
        public void ShowConfirmationDialogBox(string title, string msg, MessageBoxButton buttonType)
        {
            dialogBox = new Dialog_Box(title, msg, buttonType);
            dialogBox.Owner = System.Windows.Application.Current.MainWindow;
            dialogBox.Topmost = true;
            dialogBox.MMS_Icon = DialogBoxIcon.Confirmation;
            if (!UtilitiesPanel.IsSWR) //SWR bit
            {
                dialogBox.Type = "eDPM";
            }
            dialogBox.ShowDialog();

            System.Windows.Forms.DialogResult res = (System.Windows.Forms.DialogResult)dialogBox.Tag;
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                OnCancel();
            }
        }

        /// <summary>
        /// Kept as a field so ErrorMessage_Dialog can close the same invalid-range dialog it was
        /// raised from.
        /// </summary>
        Dialog_Box confirmationDialogBox;

        /// <summary>
        /// Displays error message when user enter invalid Register value.
        /// </summary>
        public void ShowErrorDialog()
        {
			// Shows the localized invalid-range message in a modal dialog with 20-point text. Its
			// OK click is routed to ErrorMessage_Dialog, which closes it.
			string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
			string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidRange").InnerText;
            confirmationDialogBox = new Dialog_Box(title, message, MessageBoxButton.OK);
            confirmationDialogBox.Owner = System.Windows.Application.Current.MainWindow;
            confirmationDialogBox.Topmost = true;
            confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
            confirmationDialogBox.DialogBoxClicked += ErrorMessage_Dialog;
            confirmationDialogBox.messageBoxTitle.FontSize = 20;
            confirmationDialogBox.messageTextBox.FontSize = 20;
            confirmationDialogBox.ShowDialog();
        }

        /// <summary>
        /// Dialog box OK button event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DialogBoxEventArgs</param>
        private void ErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
        {
            // Closes the invalid-range dialog when OK is clicked; other results leave it open.
            try
            {
                if (e.Result == System.Windows.Forms.DialogResult.OK)
                {
                    confirmationDialogBox.Close();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
       

        /// <summary>
        /// keypad input range check and error throw 
        /// </summary>
        /// <param name="sender">ThumbWheel_Num_Input</param>
        /// <param name="value">obj</param>
        private void Register_Enter(object sender, object value)
        {
            // Records the range keypad's result for OnRegisterTB_Click. The range is not checked
            // here: the keypad's own ErrorCode decides validity, and OutOfRange sets Tag false.
            // The typed text is then copied into Input for the caller to read.
            try
            {
                // trap valid range entered
                _keypad = (Macro_Numerical_Input)sender;
                // Hides the keypad while the result is recorded.
                _keypad.Visibility = System.Windows.Visibility.Collapsed;
                // error comparison, invalid sets tag to false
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
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Cancel event handles
        /// </summary>
        /// <param name="sender">ThumbWheel_Num_Input</param>
        private void Register_Cancel(object sender)
        {
            // A null Tag means cancelled, so OnRegisterTB_Click neither updates the text nor shows
            // an error.
            try
            {
                _keypad.Tag = null;
                _keypad.Visibility = System.Windows.Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// keypad input range check and error throw 
        /// </summary>
        /// <param name="sender">ThumbWheel_Num_Input</param>
        /// <param name="value">obj</param>
        private void StartRegister_Enter(object sender, object value)
        {
            // Validates the start register against the bounds parsed from "0-999"; for example,
            // 1200 is above max, so Tag is set to false. Non-numeric text throws before Tag
            // changes, so the preset false stays and the caller shows the invalid-range dialog.
            try
            {
                // trap valid range entered
                swrKeypad = (SWR_Num_Input)sender;
                swrKeypad.Visibility = System.Windows.Visibility.Collapsed;

                int min = 0;
                int max = 0;
                RegisterHelper.GetRegisterMinMax("0-999", out min, out max);

                // error comparison, invalid sets tag to false
                if (Convert.ToInt32(swrKeypad.Text_Input.Text) > max ||
                    Convert.ToInt32(swrKeypad.Text_Input.Text) < min)
                {
                    swrKeypad.Tag = false;
                }
                else
                {
                    swrKeypad.Tag = true;
                }
                swrKeypad.Input = swrKeypad.Text_Input.Text;
                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Cancel event handles
        /// </summary>
        /// <param name="sender">ThumbWheel_Num_Input</param>
        private void StartRegister_Cancel(object sender)
        {
            try
            {
                // A null Tag means cancelled, so OnStartRegisterTBInput_Click leaves
                // StartRegister_TB unchanged and shows no error.
                swrKeypad.Tag = null;
                swrKeypad.Visibility = System.Windows.Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Checks Select Register radiobutton and clears the register text if the clicked item is a cue file
        /// </summary>
        /// <param name="sender"></param>
        protected void FileBrowserFileClick(object sender)
        {
            // Clicking a local file whose Value contains "Cue" (case-sensitive) switches to Select
            // Register and clears the typed range. GetRegRangeInString then takes the range from
            // the selected file.
            try
            {
                MMS_Toggle_Button fileButton = sender as MMS_Toggle_Button;
                if (fileButton.Value.Contains("Cue"))
                {
                    SelectReg_btn.IsChecked = true;
                    RegisterTB.Text = "";
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same switch as FileBrowserFileClick, for files clicked in the left FTP browser.
        /// </summary>
        protected void FTPFileBrowserFileClick(object sender)
        {
            try
            {
                MMS_Toggle_Button fileButton = sender as MMS_Toggle_Button;
                if (fileButton.Value.Contains("Cue"))
                {
                    SelectReg_btn.IsChecked = true;
                    RegisterTB.Text = "";
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Helpers

        /// <summary>
        /// Returns the range for the checked mode, testing All, then Enter, then Select. With no
        /// mode checked, or on an exception, it returns "", which save and load treat as nothing to
        /// do. Select mode derives the range from the selected cue file.
        /// </summary>
        private string GetRegRangeInString()
        {
            string rangeInString = "";
            try
            {
                if (All_btn.IsChecked == true)
                {
					rangeInString = "0-999";
                }
                else if (EnterReg_btn.IsChecked == true)
                {
                    rangeInString = RegisterTB.Text;
                }
                else if (SelectReg_btn.IsChecked == true)
                {
                    rangeInString = GetSelectedRegRangeInString(SharedEnums.eFileTypes.kFileTypeCues);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return rangeInString;
        }

        /// <summary>
        /// Gives the load shift from the range's first register to StartRegister_TB. For example,
        /// range "10-20,30" gives start "10", and a start-register box holding "15" gives an offset
        /// of 5. With the box unchecked the offset is 0. An empty range with the box checked throws
        /// FormatException, which OnLoad_Click logs without queuing.
        /// </summary>
        private int GetRegOffset()
        {
            string rangeInString = GetRegRangeInString();
            string startRegStr = string.Empty;
            int offset = 0;

            if (rangeInString.Contains(",") || rangeInString.Contains("-"))
            {
                string[] split = rangeInString.Split(',');
                split = split[0].Split('-');
                startRegStr = split[0];
            }
            else
            {
                startRegStr = rangeInString;
            }

            if (StartRegister_chkBox.IsChecked == true)
            {
                offset = Convert.ToInt32(StartRegister_TB.Text) - Convert.ToInt32(startRegStr);
            }

            return offset;
        }
        #endregion 

        /// <summary>
        /// Each time the page is shown or hidden, Cancel availability is recomputed and the
        /// selections in both left browsers are cleared.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
         {
            ViewModel.UpdateCancelEnabled(this.IsVisible);
            ViewModel.ClearSelection(FileBrowserLeft);
            ViewModel.ClearSelection(FTPFileBrowserLeft);
        }
    }
}
