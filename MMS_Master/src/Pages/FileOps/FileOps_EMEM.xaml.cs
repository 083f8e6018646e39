/*
 * Builds a page that queues save and load jobs for E-MEM register files and shows their progress.
 * GetRegRangeInString turns the three radio buttons (all registers, a typed range, or a selected
 * file) into a range string. Keypad dialogs fill the register and start-register boxes, and their
 * Enter and Cancel handlers report the outcome through the dialog's Tag. OnSave_Click and
 * OnLoad_Click put a job on FileOpsMgrBase's main queue. The shared EmemMgr then raises
 * FileOpsStatusEvent, whose handler moves status updates and dialogs onto the UI thread, cancels
 * on out-of-space or a confirmed prompt, and refreshes the left tabs once no operation is in
 * progress.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using Panel_Control;
using SharedEnums;
using Parameter_Group;
using System.Windows.Threading;
#endregion

namespace MMS_Master.Pages.FileOps
{
	/// <summary>
	/// Interaction logic for FileOps_EMEM.xaml.
	/// </summary>
	public partial class FileOps_EMEM : FileOpsBasePage
	{
		/// <summary>
		/// Keypad for the register-range box. OnRegisterTB_Click creates it for each click and sets
		/// it back to null in its finally block, so every click builds a new one.
		/// </summary>
		private Macro_Numerical_Input _keypad = null;
		/// <summary>
		/// Keypad for the start-register box, created and discarded on every click in the same way
		/// as _keypad.
		/// </summary>
		private SWR_Num_Input _swrKeypad = null;
		/// <summary>
		/// Held in a field so that ErrorMessage_Dialog can close this dialog when its OK button
		/// raises DialogBoxClicked.
		/// </summary>
		private Dialog_Box _confirmationDialogBox;
		/// <summary>
		/// Compared with the text of the keypad's ErrorCode in Register_Enter. A match marks the
		/// entered range as rejected.
		/// </summary>
		private const string ERRORCODE = "OutOfRange";
		/// <summary>
		/// Set to true when a save or load job is queued. It is cleared by OnCancel, or by the
		/// first InProgress status of an InitializingTempBefore operation.
		/// </summary>
		private bool _initializeTemp = false;
		/// <summary>
		/// Holds FileOps_EMEM_ViewModel.Instance, so state such as IsCancelEnabled is shared with
		/// any other holder of that instance.
		/// </summary>
		FileOps_EMEM_ViewModel _viewModel;
        
        /// <summary>
        /// Exposes the view model to the base page. The setter casts, so assigning a model of any
        /// other type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }

            protected set
            {
                _viewModel = (FileOps_EMEM_ViewModel)value;
            }
        }

        /// <summary>
        /// Typed access to the same instance that PageModel returns, used by the handlers below.
        /// </summary>
        public FileOps_EMEM_ViewModel ViewModel
        {
            get { return _viewModel; }
        }
        
		/******************************************************************/
		#region Constructor
		public FileOps_EMEM()
		{
			try
			{
                // Uses the singleton rather than a new instance, so this page and anything else
                // bound to Instance see the same cancel and selection state.
                _viewModel = FileOps_EMEM_ViewModel.Instance;
                
				InitializeComponent();
				// Gives the base page the browsers, storage tabs and utilities panel from the
				// XAML. The base helpers used later work on these controls.
				InitializeFileOpsBasePage(UtilitiesPanel, FileBrowserLeft, FileBrowserRight, FTPFileBrowserLeft, FTPFileBrowserRight, PriRemoteStorage_Tab, PriSystemStorage_Tab, PriStorageType_Tab, SecRemoteStorage_Tab, SecSystemStorage_Tab, SecStorageType_Tab);
				List<eFileTypes> exclusiveTypeList = new List<eFileTypes>();
				exclusiveTypeList.Add(eFileTypes.FileTypes_EMem);
				// Clicking an E-MEM entry in either left browser switches the register choice to
				// select-register mode (see FileBrowserFileClick).
				FileBrowserLeft.ClickFile+= new FileBrowser.ClickFileDelegate(FileBrowserFileClick);
                FTPFileBrowserLeft.ClickFile += new FTPFileBrowser.ClickFileDelegate(FTPFileBrowserFileClick);
				FileBrowserLeft.CurrentPathChanged += new BrowserStatusEventHandler(ChangedPath);
                // Aligns the browsers' current paths after the path-change handler is attached and
                // before the other events are subscribed.
                SyncAllFileBrowserCurrentPath();
                SubscribeEvents();
                // EmemMgr can raise this event from outside the UI thread, which is why the
                // handler checks Dispatcher.CheckAccess before touching controls.
                ShowFilesMgrModel.Instance.EmemMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(OnFileMgr_FileOpsStatusEvent);
            }
			catch (Exception e)
			{
				// Any failure during construction is logged and swallowed, so handlers after the
				// failing step may be left unattached.
				LogManager.LogException(e);
			}
		}

        /// <summary>
        /// Use to resubscribe events due to the folder change event delegate is unsubscribed on Page unload.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // Lets the base page resubscribe first. The browsers then reload their listings
                // and the paths are realigned.
                base.Resubscribe();
                FileBrowserLeft.Reload();
                FileBrowserRight.Reload();
                SyncAllFileBrowserCurrentPath();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                 // Clears the copy toggle and the window status message before the browsers are
                 // unloaded and the base releases its own resources.
                 UtilitiesPanel.IsCopyButtonChecked = false;
                 MMS_Window_Model.GetInstance().Message = string.Empty;
                 FileBrowserLeft.Unload();
                 FileBrowserRight.Unload();
                 base.CleanUpResources();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
		#endregion

		#region EventHandler
        
		#region Radio button event
		/******************************************************************/
		private void All_Button_Click(object sender, RoutedEventArgs e)
		{
			// Update register textbox
				RegisterTB.Text = ("0-999").ToString();
		}

		/******************************************************************/
		private void EnterReg_Button_Click(object sender, RoutedEventArgs e)
		{
			// Update register textbox
				RegisterTB.Text = "";
		}

		/******************************************************************/
		private void SelectReg_Button_Click(object sender, RoutedEventArgs e)
		{
			// Update register textbox
				RegisterTB.Text = "";
		}

		#endregion

		#region Register
		/******************************************************************/
		private void OnRegisterTB_Click(object sender, MouseButtonEventArgs e)
		{
            try
            {
                var registerTB = sender as TextBox;
                registerTB.Focus();
                if (_keypad == null)
                {
                    _keypad = new Macro_Numerical_Input();
                    _keypad.Enter += new Macro_Numerical_Input.EnterEventHandler(Register_Enter);
                    _keypad.Cancel += new Macro_Numerical_Input.CancelEventHandler(Register_Cancel);
                    _keypad.Owner = Application.Current.MainWindow;
                }

                // Tag starts at false. Register_Enter sets it to true or false and Register_Cancel
                // sets it to null. After the dialog, true means accept the input, false means show
                // the invalid-range error, and null means leave the box unchanged.
                _keypad.Tag = false;
                // Bounds the keypad to the same range string that the All option and
                // GetRegRangeInString use.
                _keypad.LimitedRegRange = "0-999";
                _keypad.Input = registerTB.Text;

                string headMsg = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Message/EnterARegisterOrRange").InnerText;
                _keypad.HeaderMsg = headMsg;
                _keypad.Topmost = true;

                // Blocks until the keypad's Enter or Cancel handler hides it.
                bool? result = _keypad.ShowDialog();

                // Tag is an object, so true.Equals tests it for a boxed true without a cast that
                // could fail on null.
                if (result.HasValue && true.Equals(_keypad.Tag))
                {
                    registerTB.Text = _keypad.Input.ToString();
                }
                else if (result.HasValue && _keypad.Tag != null)
                {
                    ShowErrorDialog();
                }

                // Focusable is turned off after the dialog, so later clicks reach this handler
                // through the mouse event rather than through keyboard focus.
                if (registerTB.Focusable)
                { registerTB.Focusable = false; }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
            finally
            {
                // Detaches the handlers and drops the keypad, so the next click starts with a new
                // dialog and no handlers are left attached twice.
                _keypad.Enter -= new Macro_Numerical_Input.EnterEventHandler(Register_Enter);
                _keypad.Cancel -= new Macro_Numerical_Input.CancelEventHandler(Register_Cancel);
                _keypad = null;
            }
		}
		/******************************************************************/
		private void OnStartRegisterTBInput_Click(object sender, MouseButtonEventArgs e)
		{
            try
            {
                var startRegisterTB = sender as TextBox;
                startRegisterTB.Focus();
                if (_swrKeypad == null)
                {
                    _swrKeypad = new SWR_Num_Input();
                    _swrKeypad.Enter += new SWR_Num_Input.EnterEventHandler(StartRegister_Enter);
                    _swrKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(StartRegister_Cancel);
                    _swrKeypad.Owner = Application.Current.MainWindow;
                }

                _swrKeypad.Tag = false;
                // An empty box starts the keypad at 0. Non-numeric text makes Convert.ToUInt32
                // throw, which is caught and logged, and the finally block still runs.
                if (startRegisterTB.Text != "")
                {
                    _swrKeypad.Input = Convert.ToUInt32(startRegisterTB.Text);
                }
                else
                {
                    _swrKeypad.Input = Convert.ToUInt32(0);
                }

                string headMsg = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Message/EnterStartRegister").InnerText;
                _swrKeypad.HeaderMsg = headMsg;

                // Like the register keypad, Tag is true for an accepted value, false for one out
                // of bounds and null for cancel.
                bool? result = _swrKeypad.ShowDialog();

                if (result.HasValue && true.Equals(_swrKeypad.Tag))
                {
                    startRegisterTB.Text = _swrKeypad.Input.ToString();
                }
                else if (result.HasValue && _swrKeypad.Tag != null)
                {
                    ShowErrorDialog();
                }

                if (startRegisterTB.Focusable)
                { startRegisterTB.Focusable = false; }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
            finally
            {
                // Same cleanup as the register keypad, so every click builds a new SWR_Num_Input.
                _swrKeypad.Enter -= new SWR_Num_Input.EnterEventHandler(StartRegister_Enter);
                _swrKeypad.Cancel -= new SWR_Num_Input.CancelEventHandler(StartRegister_Cancel);
                _swrKeypad = null;
            }
		}
		#endregion

		#region Save Button
		/******************************************************************/
		private void OnSave_Click(object sender, RoutedEventArgs e)
		{
			try
			{
                // Clears EmemMgr's cancelled flag before queuing, so an earlier cancel does not
                // affect this job.
                ShowFilesMgrModel.Instance.EmemMgr.SetIsOpsCancelledFalse();
                // Enables Cancel as soon as the save is requested, before any status event
                // arrives.
                ViewModel.IsCancelEnabled = true;
                string regRange = GetRegRangeInString();

				// An empty range queues nothing. This happens with an empty typed range or with no
				// register option checked.
				if (regRange != string.Empty)
				{
					// Saving always uses kClearRange, whichever option produced the range.
					E_RegFileFlags regFlag = E_RegFileFlags.kClearRange;

                    //Reset Is ShowFiles
                    ShowFilesMgrModel.Instance.EmemMgr.IsShowFiles = false;

                    // A save is queued with register offset 0, into the directory that
                    // GetTargetDirectoryPathForReg builds from TargetLocationPG.Field1.
                    FileOpsMgrBase.AddRegJobToMainQueue(GetTargetDirectoryPathForReg(TargetLocationPG.Field1), regRange, 0,
                                                   regFlag, E_FileOpsOperation.Saving, eFileTypes.FileTypes_EMem,
                                                   FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving);

                    _initializeTemp = true;
				}
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}
		}

		/******************************************************************/
		private void OnCancel_Click(object sender, RoutedEventArgs e)
		{
            // The button handler delegates to OnCancel, which the status handler and the
            // confirmation dialog also call.
            OnCancel();
		}

        /******************************************************************/
        private void OnCancel()
        {
            try
            {
                // The cancel only takes effect when the base page's IsCancelAllowed agrees.
                // Otherwise the click changes nothing.
                if (IsCancelAllowed())
                {
                    // Cancels through ShowFilesMgrModel as a whole rather than through EmemMgr,
                    // then disables Cancel and clears the pending temp-initialization flag.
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

		#endregion

		#region Load Button
		/******************************************************************/
		private void OnLoad_Click(object sender, RoutedEventArgs e)
		{
            try
            {
                //Reset operation in progress flag
                ShowFilesMgrModel.Instance.EmemMgr.SetIsOpsCancelledFalse();
                // GetRegOffset computes the range again itself. The value here is only used to
                // decide whether to queue and what to queue.
                string regRange = GetRegRangeInString();
                int regOffset = 0;

                // The offset only applies to a partial range. With All checked the load uses
                // offset 0.
                if (!Convert.ToBoolean(All_btn.IsChecked))
                {
                    regOffset = GetRegOffset();
                }

                if (regRange != string.Empty)
                {
                    E_RegFileFlags regFlag;

                    // All uses kClearAllRegisters. A typed range and a file-selected range both
                    // use kClearRange.
                    if (All_btn.IsChecked == true)
                    {
                        regFlag = E_RegFileFlags.kClearAllRegisters;
                    }
                    else if (EnterReg_btn.IsChecked == true)
                    {
                        regFlag = E_RegFileFlags.kClearRange;
                    }
                    else
                    {
                        regFlag = E_RegFileFlags.kClearRange;
                    }

                    //Reset Is ShowFiles
                    ShowFilesMgrModel.Instance.EmemMgr.IsShowFiles = false;

                    // Unlike a save, a load passes the offset, so registers can be placed starting
                    // at the chosen start register.
                    FileOpsMgrBase.AddRegJobToMainQueue(GetTargetDirectoryPathForReg(TargetLocationPG.Field1), regRange, regOffset,
                                                    regFlag, E_FileOpsOperation.Loading, eFileTypes.FileTypes_EMem,
                                                    FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading);

                    _initializeTemp = true;

                    // Cancel is enabled through the view model, which takes the page's visibility
                    // into account, rather than being set directly as in OnSave_Click.
                    ViewModel.UpdateCancelEnabled(IsVisible);
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
		}


		#endregion

        // this methodis responsible to update status to UI down here.
        /******************************************************************/
        private void OnFileMgr_FileOpsStatusEvent(FileOpsStatusArgs args)
        {
            // Only jobs not flagged as show-files operations update this page. Both buttons set
            // IsShowFiles to false before queuing.
            if (args.IsShowFiles == false)
            {
                FileOpsInfoStatus fi = new FileOpsInfoStatus();
                fi.FileName = FileOpsInfoStatus.GetDisplayRegFileName(args.FileType, args.RegRange);
                fi.FileTypes = args.FileType;
                fi.Operation = args.Operation;
                fi.Status = args.Status;
                // An empty remark falls back to the display file name, so the status line and any
                // dialog always have text.
                if (args.Remark != String.Empty)
                {
                    fi.Remark = args.Remark;
                }
                else
                {
                    fi.Remark = fi.FileName;
                }
                
                // Status updates are posted to the UI thread at Send priority when the event comes
                // from another thread, and run directly otherwise. The dialog and refresh calls
                // below follow the same pattern.
                if (this.Dispatcher != null && this.Dispatcher.CheckAccess() == false)
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send,
                        new UpdateInfoStatusCallBack(UpdateWindowStatus), fi);
                }
                else
                {
                    UpdateWindowStatus(fi);
                }

                // An Exception status shows an error box with the remark. A Confirmation status
                // shows OK/Cancel, and OK there calls OnCancel. An OutOfSpace status cancels
                // straight away.
                if (args.Status == E_FileOpsStatus.Exception)
                {
                    string title = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Message/Error").InnerText;
                    string message = fi.Remark;

                    if (this.Dispatcher != null && this.Dispatcher.CheckAccess() == false)
                    {
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send,
                            new ShowDialogBoxCallBack(ShowDialogBox), title, message, MessageBoxButton.OK);
                    }
                    else
                    {
                        ShowDialogBox(title, message, MessageBoxButton.OK);
                    }
                }
                else if (args.Status == E_FileOpsStatus.Confirmation)
                {
                    string title = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Message/Confirmation").InnerText;
                    string message = fi.Remark;

                    if (this.Dispatcher != null && this.Dispatcher.CheckAccess() == false)
                    {
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send,
                            new ShowDialogBoxCallBack(ShowConfirmationDialogBox), title, message, MessageBoxButton.OKCancel);
                    }
                    else
                    {
                        ShowConfirmationDialogBox(title, message, MessageBoxButton.OKCancel);
                    }
                }
                else if (args.Status == E_FileOpsStatus.OutOfSpace)
                {
                    OnCancel();
                }

                // The first InProgress status of a temp-initialization step before a load or save
                // clears the flag set when the job was queued.
                if ((args.Operation == E_FileOpsOperation.InitializingTempBeforeLoad && args.Status == E_FileOpsStatus.InProgress)
                    || (args.Operation == E_FileOpsOperation.InitializingTempBeforeSave && args.Status == E_FileOpsStatus.InProgress))
                {
                    if (_initializeTemp)
                    {
                        _initializeTemp = false;
                    }
                }
                //As Multiple can be 1 AND 2...it can't be ELSE IF
                if ((args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful)
                    || (args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful)
                    || (args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful)
                    || (args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful)
                    || args.Status == E_FileOpsStatus.Error || args.Status == E_FileOpsStatus.Exception || args.Status == E_FileOpsStatus.Aborted)
                {
                    //If 1 task failed and have others standby the queue,
                    //it will refresh until last job
                    if (ShowFilesMgrModel.Instance.EmemMgr.IsOpsInProgress == false)
                    {
                        // Terminal statuses refresh the view only when EmemMgr reports nothing in
                        // progress. This way a failed job with others still queued does not
                        // refresh until the last one ends.
                        OnTimerToEraseMessageBoxString();

                        if (this.Dispatcher != null && this.Dispatcher.CheckAccess() == false)
                        {
                            this.Dispatcher.BeginInvoke(DispatcherPriority.Send,
                                new RefreshLeftTabsCallBack(RefreshLeftTabs));
                        }
                        else
                        {
                            RefreshLeftTabs();
                        }
                    }
                }

                // Runs for every status this page handles, so the Cancel button follows the
                // manager's progress.
                ViewModel.UpdateCancelEnabled(IsVisible);
            }
        }

		/// <summary>
		/// Opens a modal confirmation box. Its Tag is read back as a Windows Forms DialogResult,
		/// and OK cancels the queued jobs through OnCancel. The box's Type is set to "eDPM" only
		/// when the utilities panel is not in SWR mode.
		/// </summary>
		public void ShowConfirmationDialogBox(string title, string msg, MessageBoxButton buttonType)
		{
			dialogBox = new Dialog_Box(title, msg, buttonType);
			dialogBox.Owner = Application.Current.MainWindow;
			dialogBox.Topmost = true;
			dialogBox.MMS_Icon = DialogBoxIcon.Confirmation;

            if (!UtilitiesPanel.IsSWR)
                dialogBox.Type = "eDPM";

			dialogBox.ShowDialog();
			System.Windows.Forms.DialogResult result = (System.Windows.Forms.DialogResult)dialogBox.Tag;
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				OnCancel();
			}
		}

		/// <summary>
		/// Shows the localized invalid-range message at font size 20. It is closed by
		/// ErrorMessage_Dialog when OK is clicked.
		/// </summary>
		public void ShowErrorDialog()
		{
			string title = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Message/Information").InnerText;
			string msg = LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Message/InvalidRange").InnerText;

			_confirmationDialogBox = new Dialog_Box(title, msg, MessageBoxButton.OK);
			_confirmationDialogBox.Owner = Application.Current.MainWindow;
			_confirmationDialogBox.Topmost = true;
			_confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
			_confirmationDialogBox.DialogBoxClicked+=new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
			_confirmationDialogBox.messageBoxTitle.FontSize = Convert.ToDouble(20);
			_confirmationDialogBox.messageTextBox.FontSize = Convert.ToDouble(20);
			_confirmationDialogBox.ShowDialog();
		}

		private void ErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
		{
			try
			{
				// Only an OK result closes the box. Other results leave it as it is.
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

		/******************************************************************/
		private void Register_Enter(object sender, object value)
		{
			try
			{
				// Hiding the keypad lets the blocked ShowDialog in OnRegisterTB_Click continue,
				// and the Tag set here decides whether the text box is updated or the error dialog
				// is shown.
				_keypad = (Macro_Numerical_Input)sender;
				_keypad.Visibility = Visibility.Hidden;

				// The keypad does its own range check. Only its OutOfRange error code rejects the
				// value, and any other code counts as accepted.
				if (_keypad.ErrorCode.ToString() == ERRORCODE)
				{
					_keypad.Tag = false;
				}
				else
				{
					_keypad.Tag = true;
				}
				// Copies the typed text into Input, which OnRegisterTB_Click writes into
				// RegisterTB when Tag is true.
				_keypad.Input = _keypad.Text_Input.Text;

			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}
		}

		/******************************************************************/
		private void Register_Cancel(object sender)
		{
			try
			{
				// A null Tag tells OnRegisterTB_Click that the user cancelled, so neither the text
				// update nor the error dialog happens.
				_keypad.Tag = null;
				_keypad.Visibility = Visibility.Hidden;
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}
		}

		/******************************************************************/
		private void StartRegister_Enter(object sender, object value)
		{
			try
			{
				_swrKeypad = (SWR_Num_Input)sender;
				_swrKeypad.Visibility = Visibility.Hidden;

				int min = 0;
				int max = 0;

				// Gets the bounds from the same "0-999" range string used elsewhere on the page.
				// Unlike Register_Enter, this handler checks the value itself.
				CustomControls.RegisterHelper.GetRegisterMinMax("0-999", out min, out max);

				// A value above max or below min sets Tag to false. If the text is not a number,
				// Convert.ToInt32 throws before Tag is set, so Tag keeps the false set before
				// ShowDialog and the caller shows the error dialog.
				if (Convert.ToInt32(_swrKeypad.Text_Input.Text) > max || Convert.ToInt32(_swrKeypad.Text_Input.Text) < min)
				{
					_swrKeypad.Tag = false;
				}
				else
				{
					_swrKeypad.Tag = true;
				}
				// Input receives the raw text. OnStartRegisterTBInput_Click writes it back through
				// ToString when Tag is true.
				_swrKeypad.Input = _swrKeypad.Text_Input.Text;
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}
		}

		/******************************************************************/
		private void StartRegister_Cancel(object sender)
		{
			try
			{
				// A null Tag marks a cancel, so the start-register box is left unchanged.
				_swrKeypad.Tag = null;
				_swrKeypad.Visibility = Visibility.Hidden;
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}
		}

        protected void FileBrowserFileClick(object sender)
        {
            try
            {
                MMS_Toggle_Button button = sender as MMS_Toggle_Button;
                // Only entries whose value contains "E-MEM" switch the page to select-register
                // mode and clear the typed range. Other files change nothing.
                if (button.Value.Contains("E-MEM"))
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

        protected void FTPFileBrowserFileClick(object sender)
        {
            try
            {
                MMS_Toggle_Button button = sender as MMS_Toggle_Button;
                // Same behaviour as FileBrowserFileClick, for the FTP browser.
                if (button.Value.Contains("E-MEM"))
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

		#endregion

        #region Helper Functions
        
		/// <summary>
		/// Returns the range for whichever option is checked, or an empty string when none is
		/// checked or an error was logged. The callers treat an empty string as "queue nothing".
		/// </summary>
		private string GetRegRangeInString()
		{
			string regRange = "";

			try
			{
				if (All_btn.IsChecked == true)
				{
					regRange = "0-999";
				}
				else if (EnterReg_btn.IsChecked == true)
				{
					regRange = RegisterTB.Text;
				}
				else if (SelectReg_btn.IsChecked == true)
				{
					// In select mode the range comes from the base page's selection for the E-MEM
					// file type, not from the text box.
					regRange = GetSelectedRegRangeInString(eFileTypes.FileTypes_EMem);
				}
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}

			return regRange;
		}
        
		/// <summary>
		/// Offset equals start register minus the first register of the range. For "5-10,20" with
		/// start register 100, the split on ',' gives "5-10", the split on '-' gives "5", and the
		/// offset is 100 - 5 = 95. With the start-register box unchecked the offset is 0.
		/// </summary>
		private int GetRegOffset()
		{
			string regRange = GetRegRangeInString();
			string firstReg = string.Empty;
			int regOffset = 0;

			string[] multipleRegister;
			if (regRange.Contains(",") || regRange.Contains("-"))
			{
				multipleRegister = regRange.Split(new char[] { ',' });
				multipleRegister = multipleRegister[0].Split(new char[] { '-' });
				firstReg = multipleRegister[0];
			}
			else
			{
				firstReg = regRange;
			}

			if (StartRegister_chkBox.IsChecked == true)
			{
				// Non-numeric text in either box makes Convert.ToInt32 throw. The exception
				// reaches OnLoad_Click's catch, so no load is queued.
				regOffset = System.Convert.ToInt32(StartRegister_TB.Text) - System.Convert.ToInt32(firstReg);
			}
			return regOffset;
		}

        /// <summary>
        /// On every show or hide, updates Cancel for the new visibility and clears the selection in
        /// both left browsers.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ViewModel.UpdateCancelEnabled(IsVisible);
            ViewModel.ClearSelection(FileBrowserLeft);
            ViewModel.ClearSelection(FTPFileBrowserLeft);
        }
		#endregion
	}
}
