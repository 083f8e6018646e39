/*
 * Saves and loads eDPM register files for a range of registers: all registers (0-999), a typed
 * range, or a range taken from a file picked in the browsers. Load and Save build the range with
 * GetRegRangeInString, set the eDPM manager's IsShowFiles to false and queue a job through
 * FileOpsMgrBase.AddRegJobToMainQueue. The manager reports progress back through
 * OnFileMgr_FileOpsStatusEvent, which moves UI work onto the dispatcher, updates the status line,
 * shows error or confirmation dialogs and refreshes the left tabs when work ends. Two keypad
 * dialogs fill RegisterTB and StartRegister_TB, and Load uses the start register to compute a file
 * offset.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using Devices.CPLClientDotNet;
using MMS_Master.CustomControls;
using System.Windows.Threading;
using LogNut;
using System.Linq;

namespace MMS_Master.Pages.FileOps
{
	public partial class FileOps_eDPM : FileOpsBasePage
	{
		#region Fields
		/// <summary>
		/// Keypad for the register range; Register_Enter and Register_Cancel read this field back,
		/// so it must hold the keypad that raised the event.
		/// </summary>
		private Macro_Numerical_Input _keypad;
		/// <summary>
		/// Keypad for the start register used by Load; StartRegister_Enter and StartRegister_Cancel
		/// read it back.
		/// </summary>
		private SWR_Num_Input swrKeypad;
		#endregion

		#region Properties
		public override PageModelBase PageModel
		{
			get
			{
				return _viewModel;
			}
			protected set
			{
				// A value that is not a FileOps_eDPM_ViewModel throws InvalidCastException here.
				this._viewModel = (FileOps_eDPM_ViewModel)value; //cast from  PageModelBase to specific model type
			}
		}
		public FileOps_eDPM_ViewModel ViewModel
		{
			get { return _viewModel; }
		}
		#endregion

		#region Constructors and Methods
		private MMS_Master.CustomControls.Dialog_Box confirmationDialogBox;
		/// <summary>
		/// Compared with the keypad's ErrorCode.ToString(), so that error code's name must match
		/// this text exactly.
		/// </summary>
		private const string ERRORCODE = "OutOfRange";
		/// <summary>
		/// Set when a load or save job is queued, and cleared on cancel or when the manager reports
		/// temp initialisation in progress.
		/// </summary>
		private bool initializeTemp = false;
		private FileOps_eDPM_ViewModel _viewModel;
		public FileOps_eDPM()
		{
			try
			{
				// The view model is created before InitializeComponent, so ViewModel is not null
				// once the XAML is loaded.
				this._viewModel = new FileOps_eDPM_ViewModel();
				InitializeComponent();

				// Initialize local references, all except Load and Save button is link to buttons in panel_control
				InitializeFileOpsBasePage(UtilitiesPanel, FileBrowserLeft, FileBrowserRight, FTPFileBrowserLeft, FTPFileBrowserRight, PriRemoteStorage_Tab, PriSystemStorage_Tab, PriStorageType_Tab, SecRemoteStorage_Tab, SecSystemStorage_Tab, SecStorageType_Tab);

				// This list is filled but is not passed to anything below.
				List<SharedEnums.eFileTypes> eFileTypes = new List<SharedEnums.eFileTypes>();
				//eDPM
				eFileTypes.Add(SharedEnums.eFileTypes.FILE_TYPE_EDPM);

				// Both the local and FTP browsers route file clicks to handlers that switch the
				// page to the Select mode.
				FileBrowserLeft.ClickFile += new FileBrowser.ClickFileDelegate(FileBrowserFileClick);
				FTPFileBrowserLeft.ClickFile += new FTPFileBrowser.ClickFileDelegate(FTPFileBrowserFileClick);

				FileBrowserLeft.CurrentPathChanged += new BrowserStatusEventHandler(ChangedPath);
				SyncAllFileBrowserCurrentPath();

				SubscribeEvents();

				// The handler is attached to the shared EdpmMgr instance, so this page gets status
				// for every eDPM job that manager runs.
				ShowFilesMgrModel.Instance.EdpmMgr.FileOpsStatusEvent += new FileOpsMgrBase.FileOpsStatusEventHandler(OnFileMgr_FileOpsStatusEvent);
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}

		}

		public override void Resubscribe()
		{
			try
			{
				// Base resubscription runs first; then both browsers reload and paths are synced
				// again so they show the current directory.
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
		///@override@
		public override void CleanUpResources()
		{
			try
			{
				// Page state is reset and the browsers unloaded before base cleanup runs.
				this.UtilitiesPanel.IsCopyButtonChecked = false;
				MMS_Window_Model.GetInstance().Message = String.Empty;
				FileBrowserLeft.Unload();
				FileBrowserRight.Unload();
				base.CleanUpResources();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		#region Radio Buttons and Register Boxes
		private void All_Button_Click(object sender, RoutedEventArgs e)
		{
			// The "All" mode shows the full range; GetRegRangeInString returns the same "0-999"
			// for this mode and ignores the text box.
			RegisterTB.Text = "0-999".ToString();
		}

		private void EnterReg_Button_Click(object sender, RoutedEventArgs e)
		{
			RegisterTB.Text = "";
		}

		private void SelectReg_Button_Click(object sender, RoutedEventArgs e)
		{
			RegisterTB.Text = "";
		}
		#endregion

		#region Keypad
		/// <summary>
		/// Opens the range keypad for the clicked text box, which is stored in Tag so
		/// Register_Enter knows where to write the result.
		/// </summary>
		private void OnRegisterTB_Click(object sender, MouseButtonEventArgs e)
		{
			try
			{
				TextBox txtBox = sender as TextBox;
				txtBox.Focus();

				_keypad = new Macro_Numerical_Input();

				_keypad.Enter += new Macro_Numerical_Input.EnterEventHandler(Register_Enter);
				_keypad.Cancel += new Macro_Numerical_Input.CancelEventHandler(Register_Cancel);

				_keypad.Owner = Application.Current.MainWindow;
				_keypad.Tag = txtBox;

				// The keypad is limited to registers 0-999 and starts from the text box's current
				// text.
				_keypad.LimitedRegRange = "0-999";
				_keypad.Input = txtBox.Text;

				string MsgValue = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterARegisterOrRange").InnerText;
				
				_keypad.HeaderMsg = MsgValue;
				// ShowDialog blocks until the keypad is hidden or closed, and the Enter/Cancel
				// handlers run while it is open.
				_keypad.ShowDialog();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnStartRegisterTBInput_Click(object sender, MouseButtonEventArgs e)
		{
			try
			{
				TextBox txtBox = sender as TextBox;
				txtBox.Focus();

				swrKeypad = new SWR_Num_Input();

				swrKeypad.Enter += new SWR_Num_Input.EnterEventHandler(StartRegister_Enter);
				swrKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(StartRegister_Cancel);

				swrKeypad.Owner = Application.Current.MainWindow;
				swrKeypad.Tag = txtBox;

				// An empty box starts the keypad at 0; text that is not a number makes ToUInt32
				// throw, which is logged, and no keypad opens.
				if (txtBox.Text != "")
				{
					swrKeypad.Input = Convert.ToUInt32(txtBox.Text);
				}
				else
				{
					swrKeypad.Input = Convert.ToUInt32(0);
				}

				string MsgValue = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterStartRegister").InnerText;

				swrKeypad.HeaderMsg = MsgValue;
				swrKeypad.ShowDialog();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void OnSave_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// The manager's cancelled flag is cleared before queueing so that an earlier
				// cancel does not stop the new job.
				ShowFilesMgrModel.Instance.EdpmMgr.SetIsOpsCancelledFalse();
				ViewModel.IsCancelEnabled = true;

				String regRange = GetRegRangeInString();
				// An empty range means no mode is selected or nothing was entered, and then no job
				// is queued.
				if (regRange != String.Empty)
				{
					// Save always uses kClearRange and a file offset of 0, whatever mode is
					// selected.
					E_RegFileFlags eDPM_Flag = E_RegFileFlags.kClearRange;
					// Setting IsShowFiles to false makes the status events from this job pass the
					// filter in OnFileMgr_FileOpsStatusEvent.
					ShowFilesMgrModel.Instance.EdpmMgr.IsShowFiles = false;
					FileOpsMgrBase.AddRegJobToMainQueue(
						GetTargetDirectoryPathForReg(TargetLocationPG.Field1), regRange, 0, eDPM_Flag,
						E_FileOpsOperation.Saving, SharedEnums.eFileTypes.FILE_TYPE_EDPM, FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving);
					initializeTemp = true;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}

		}

		private void OnCancel_Click(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			OnCancel();
		}
		private void OnCancel()
		{
			try
			{
				// Nothing happens unless the base page allows cancelling; otherwise every job in
				// the shared ShowFilesMgrModel is cancelled.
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

		private void OnLoad_Click(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				ShowFilesMgrModel.Instance.EdpmMgr.SetIsOpsCancelledFalse();

				String regRange = GetRegRangeInString();
				Int32 regFileOffset = 0;
				// IsChecked is a nullable bool; Convert.ToBoolean turns null into false, so the
				// offset is computed unless "All" is checked.
				if (!Convert.ToBoolean(this.All_btn.IsChecked))
				{
					regFileOffset = this.GetRegOffset();
				}
				if (regRange != String.Empty)
				{
					E_RegFileFlags eDPM_Flag;

					// Only the "All" mode clears all registers; typed and selected ranges both
					// clear only their range.
					if (this.All_btn.IsChecked == true)
					{
						eDPM_Flag = E_RegFileFlags.kClearAllRegisters;
					}
					else if (this.EnterReg_btn.IsChecked == true)
					{
						eDPM_Flag = E_RegFileFlags.kClearRange;
					}
					else
					{
						eDPM_Flag = E_RegFileFlags.kClearRange;
					}

					ShowFilesMgrModel.Instance.EdpmMgr.IsShowFiles = false;
					FileOpsMgrBase.AddRegJobToMainQueue(
						GetTargetDirectoryPathForReg(TargetLocationPG.Field1), regRange, regFileOffset, eDPM_Flag,
						E_FileOpsOperation.Loading, SharedEnums.eFileTypes.FILE_TYPE_EDPM, FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading);
					initializeTemp = true;
				}

				// Runs even when nothing was queued, so the Cancel button state always matches the
				// manager after a Load click.
				this.ViewModel.UpdateCancelEnabled(this.IsVisible);
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}

		}
		#endregion

		#region Event Handlers
		private void OnFileMgr_FileOpsStatusEvent(FileOpsStatusArgs args)
		{
			// Added the below condition(s) to fix issue where -
			// On clicking Load/Save button, the default PISA directory got updated with 0-999 in FOPS_1 mode.
			if (!args.IsShowFiles)
			{
				// Builds the status line from the event; the display name comes from file type and
				// range, and Remark falls back to that name.
				FileOpsInfoStatus status = new FileOpsInfoStatus();

				status.FileName = FileOpsInfoStatus.GetDisplayRegFileName(args.FileType, args.RegRange);  // Removed Directory from FileName as it had caused the file name to be longer than the visible part available on the screen.
				status.FileTypes = args.FileType;
				status.Operation = args.Operation;
				status.Status = args.Status;

				if (args.Remark != String.Empty)
					status.Remark = args.Remark;
				else
					status.Remark = status.FileName;

				// Events may come from a worker thread, so UI work runs directly only when there
				// is no dispatcher or this thread owns it; otherwise it is posted with BeginInvoke
				// at Send priority.
				if (this.Dispatcher == null || this.Dispatcher.CheckAccess())
					UpdateWindowStatus(status);
				else
				{
					this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new FileOpsBasePage.UpdateInfoStatusCallBack(UpdateWindowStatus), status);
				}


				if (args.Status == E_FileOpsStatus.Exception)
				{
					String title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
					String msg = status.Remark;

					if (this.Dispatcher == null || this.Dispatcher.CheckAccess())
						ShowDialogBox(title, msg, MessageBoxButton.OK);
					else
						this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new ShowDialogBoxCallBack(ShowDialogBox), title, msg, MessageBoxButton.OK);
				}
				else if (args.Status == E_FileOpsStatus.Confirmation)
				{
					String title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
					String msg = status.Remark;

					if (this.Dispatcher == null || this.Dispatcher.CheckAccess())
						ShowConfirmationDialogBox(title, msg, MessageBoxButton.OKCancel);
					else
						this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new ShowDialogBoxCallBack(ShowConfirmationDialogBox), title, msg, MessageBoxButton.OKCancel);

				}
				else if (args.Status == E_FileOpsStatus.OutOfSpace)
				{
					// Running out of space cancels all jobs through the same path as the Cancel
					// button.
					OnCancel();
				}
				if (args.Operation == E_FileOpsOperation.InitializingTempBeforeLoad && args.Status == E_FileOpsStatus.InProgress ||
					args.Operation == E_FileOpsOperation.InitializingTempBeforeSave && args.Status == E_FileOpsStatus.InProgress)
				{
					if (initializeTemp)
					{
						initializeTemp = false;
					}
				}

				// When a load or save succeeds, fails or aborts, and the manager reports nothing
				// still running, the message is erased and the left tabs are refreshed.
				if ((args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful) ||
					(args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful) ||
					(args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful) ||
					(args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful) ||
					(args.Status == E_FileOpsStatus.Error || args.Status == E_FileOpsStatus.Exception) ||
					(args.Status == E_FileOpsStatus.Aborted))
				{
					if (!ShowFilesMgrModel.Instance.EdpmMgr.IsOpsInProgress)
					{
						OnTimerToEraseMessageBoxString();
						if (this.Dispatcher == null || this.Dispatcher.CheckAccess())
							RefreshLeftTabs();
						else
							this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new RefreshLeftTabsCallBack(RefreshLeftTabs));
					}
				}

				// Called for every event that passes the filter, so the Cancel button follows the
				// job state.
				this.ViewModel.UpdateCancelEnabled(this.IsVisible);
			}

		}
		#endregion
		/// <summary>		
		/// This function shows confirmation dialog box with the given title , message and button		
		/// </summary>		
		public void ShowConfirmationDialogBox(String title, String msg, MessageBoxButton buttonType)
		{
			// dialogBox is a field that this page shares with its base; ShowDialog blocks, and the
			// result is then read from the dialog's Tag.
			dialogBox = new Dialog_Box(title, msg, buttonType);
			dialogBox.Owner = Application.Current.MainWindow;
			dialogBox.Topmost = true;
			dialogBox.MMS_Icon = DialogBoxIcon.Confirmation;// Icon as Confirmation.
															//Give the type of dialog box to be used.
			if (!this.UtilitiesPanel.IsSWR)
			{
				// The "eDPM" dialog type is set only when the utilities panel is not in SWR mode.
				dialogBox.Type = "eDPM";
			}
			dialogBox.ShowDialog();
			System.Windows.Forms.DialogResult res = (System.Windows.Forms.DialogResult)dialogBox.Tag;  // Result of the function which is displayed in Dialog Box.
			// OK on a confirmation cancels all jobs; any other result leaves them running.
			if (res == System.Windows.Forms.DialogResult.OK)
			{
				OnCancel();
			}
		}
		/// <summary>
		/// On Closing of Message Box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ErrorMessage_Dialog(Object sender, DialogBoxEventArgs e)
		{
			// Closes the error dialog opened by Register_Enter or StartRegister_Enter when the
			// user presses OK.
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

		private void Register_Enter(Object sender, Object value)
		{
			try
			{
				// The keypad is hidden, not closed, before the result is checked.
				_keypad.Visibility = Visibility.Hidden;
				// An out-of-range entry shows an information dialog and returns without writing,
				// so the text box keeps its old value.
				if (_keypad.ErrorCode.ToString() == ERRORCODE)
				{
					String title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText; ;
					String msg = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidRange").InnerText;
					confirmationDialogBox = new MMS_Master.CustomControls.Dialog_Box(title, msg, MessageBoxButton.OK);
					confirmationDialogBox.Owner = Application.Current.MainWindow;
					confirmationDialogBox.Topmost = true;
					confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
					confirmationDialogBox.messageBoxTitle.FontSize = 20;
					confirmationDialogBox.messageTextBox.FontSize = 20;
					confirmationDialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
					confirmationDialogBox.ShowDialog();
					return;
				}
				// The target text box is the one stored in Tag when the keypad was opened.
				TextBox txtBox = _keypad.Tag as TextBox;
				txtBox.Text = value.ToString();

				//Disable focus to prevent txtbox containing "1 - 999" from being overwrite with single number
				if (txtBox.Focusable)
					txtBox.Focusable = false;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}

		}

		private void Register_Cancel(Object sender)
		{
			try
			{
				// Cancel writes nothing and only removes focus from the text box, as Enter does.
				_keypad.Visibility = Visibility.Hidden;
				TextBox txtBox = _keypad.Tag as TextBox;

				//Disable focus to prevent txtbox containing "1 - 999" from being overwrite with single number
				if (txtBox.Focusable)
					txtBox.Focusable = false;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void StartRegister_Enter(Object sender, Object value)
		{
			try
			{
				swrKeypad.Visibility = Visibility.Hidden;

				//To validate limitied range, we try to get the min and max value and compare with the user input and display expcetion when out of range.
				Int32 regMin = 0;
				Int32 regMax = 0;
				// The bounds come from the same "0-999" text the range keypad uses, so both
				// keypads accept the same registers.
				MMS_Master.CustomControls.RegisterHelper.GetRegisterMinMax("0-999", out regMin, out regMax);

				// For example, 1200 is above regMax and shows the dialog; text that is not a
				// number makes ToInt32 throw, which is logged, and the box is left unchanged.
				if (Convert.ToInt32(swrKeypad.Text_Input.Text) > regMax || Convert.ToInt32(swrKeypad.Text_Input.Text) < regMin)
				{
					String title = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText; ;
					String msg = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidRange").InnerText;
					confirmationDialogBox = new MMS_Master.CustomControls.Dialog_Box(title, msg, MessageBoxButton.OK);
					confirmationDialogBox.Topmost = true;
					confirmationDialogBox.Owner = Application.Current.MainWindow;
					confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
					confirmationDialogBox.messageBoxTitle.FontSize = 20;
					confirmationDialogBox.messageTextBox.FontSize = 20;
					confirmationDialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
					confirmationDialogBox.ShowDialog();
					return;
				}
				TextBox txtBox = swrKeypad.Tag as TextBox;
				txtBox.Text = swrKeypad.Text_Input.Text.ToString();

				//Disable focus to prevent txtbox containing "1 - 999" from being overwrite with single number
				if (txtBox.Focusable)
					txtBox.Focusable = false;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void StartRegister_Cancel(Object sender)
		{
			try
			{
				swrKeypad.Visibility = Visibility.Hidden;
				TextBox txtBox = swrKeypad.Tag as TextBox;

				//Disable focus to prevent txtbox containing "1 - 999" from being overwrite with single number
				if (txtBox.Focusable)
					txtBox.Focusable = false;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// When the clicked file's value contains "eDPM", the page switches to the Select mode and
		/// clears the typed range so the range comes from the selection.
		/// </summary>
		protected void FileBrowserFileClick(Object sender)
		{
			try
			{
				// A sender that is not an MMS_Toggle_Button leaves fileButton null; the exception
				// that follows is logged.
				MMS_Toggle_Button fileButton = sender as MMS_Toggle_Button;
				if (fileButton.Value.Contains("eDPM"))
				{
					this.SelectReg_btn.IsChecked = true;
					this.RegisterTB.Text = "";
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		protected void FTPFileBrowserFileClick(Object sender)
		{
			try
			{
				MMS_Toggle_Button fileButton = sender as MMS_Toggle_Button;
				if (fileButton.Value.Contains("eDPM"))
				{
					this.SelectReg_btn.IsChecked = true;
					this.RegisterTB.Text = "";
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		#region Miscellaneous Function
		/// <summary>
		/// Returns "" when no mode is checked or an exception is logged; Load and Save treat "" as
		/// nothing to do.
		/// </summary>
		private String GetRegRangeInString()
		{
			String regRange = "";
			try
			{
				if (this.All_btn.IsChecked == true)
				{
					regRange = "0-999";
				}
				else if (this.EnterReg_btn.IsChecked == true)
				{
					regRange = RegisterTB.Text; ;
				}
				else if (this.SelectReg_btn.IsChecked == true)
				{
					// In Select mode the range comes from the file selected for the eDPM type, not
					// from RegisterTB.
					regRange = GetSelectedRegRangeInString(SharedEnums.eFileTypes.FILE_TYPE_EDPM);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
			return regRange;

		}

		/// <summary>
		/// The offset is the start register minus the first register of the range; it is 0 when the
		/// start register box is unchecked.
		/// </summary>
		private Int32 GetRegOffset()
		{
			string regRange = GetRegRangeInString();
			string regFileName = string.Empty;
			int regFileOffset = 0;

			// For "10-20,30" the split on ',' gives "10-20", the split on '-' gives "10", and a
			// start register of 15 then gives an offset of 5.
			if (regRange.Contains(",") || regRange.Contains("-"))
			{
				var splitRange = regRange.Split(new char[] { ',' });
				splitRange = splitRange[0].Split(new char[] { '-' });
				regFileName = splitRange[0];
			}
			else
			{
				regFileName = regRange;
			}

			if (StartRegister_chkBox.IsChecked == true)
			{
				// A start register or range start that is not a number makes ToInt32 throw; in
				// OnLoad_Click that is logged and no job is queued.
				regFileOffset = Convert.ToInt32(StartRegister_TB.Text) - Convert.ToInt32(regFileName);
			}

			return regFileOffset;
		}
		#endregion

		/// <summary>
		/// Each time the page is shown or hidden, the Cancel state is refreshed and the selections
		/// in the local and FTP browsers are cleared.
		/// </summary>
		private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			this.ViewModel.UpdateCancelEnabled(this.IsVisible);
			this.ViewModel.ClearSelection(FileBrowserLeft);
			this.ViewModel.ClearSelection(FTPFileBrowserLeft);
		}
		#endregion
	}
}
