/*
 * Backs a WPF page that saves or loads PMEM register ranges, 1 to 99, through the shared file-ops
 * job queue. The user picks a range with the All, Enter or Select buttons, or types one through
 * modal keypads whose Enter and Cancel handlers write Tag and Input, which the click handlers read
 * once ShowDialog returns. Save and Load build a range string, an optional start-register offset
 * and a target directory, then queue one job with FileOpsMgrBase.AddRegJobToMainQueue. The PmemMgr
 * status event returns progress that may arrive off the UI thread, so each UI step checks
 * Dispatcher.CheckAccess and goes through BeginInvoke when needed. Cancel availability is kept in
 * step by calling ViewModel.UpdateCancelEnabled after each of these actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Resources;
using System.Windows.Shapes;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using LogNut;
using System.Media;
using MMS_Master.CustomControls;
using SharedEnums;
using System.Windows.Controls.Primitives;




using MMS_Master.Localization;
using SwitcherMenuShared;
using System.Management;
using System.Windows.Controls.Primitives;
using System.Text.RegularExpressions;
using eFileOpsStatus = MMS_Master.Pages.FileOps.E_FileOpsStatus;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Interaction logic for FileOps_PanelMEM.xaml
    /// </summary>
    public partial class FileOps_PanelMEM : FileOpsBasePage
    {

        /// <summary>
        /// Range keypad. It is created in OnRegisterTB_Click and set back to null in its finally
        /// block, so Register_Enter and Register_Cancel only work while that dialog is open.
        /// </summary>
        private Macro_Numerical_Input _keypad;
        /// <summary>
        /// Start-register keypad, with the same per-click lifetime as _keypad. StartRegister_Enter
        /// also reassigns it from its sender.
        /// </summary>
        private SWR_Num_Input _swrKeypad;
        /// <summary>
        /// Holds the invalid-range dialog so ErrorMessage_Dialog can close it and detach its
        /// handler.
        /// </summary>
        private Dialog_Box _confirmationDialogBox;
        
        /// <summary>
        /// Register_Enter compares the keypad ErrorCode with this constant, but OnRegisterTB_Click
        /// compares with the same literal written out, so a change must be made in both places.
        /// </summary>
        private const string ERRORCODE = "OutOfRange";

        /// <summary>
        /// The setter casts, so assigning any other model type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel { get { return _viewModel; } protected set { _viewModel = (FileOps_PanelMEM_ViewModel)value; } }
        public FileOps_PanelMEM_ViewModel ViewModel { get { return _viewModel; } }
        private FileOps_PanelMEM_ViewModel _viewModel;

        public FileOps_PanelMEM()
        {
            // One try block covers all setup, so an exception skips every hookup after it,
            // including the PmemMgr status subscription, and is only logged.
            try
            {                
                // Set the data context for the page
                _viewModel = FileOps_PanelMEM_ViewModel.Instance;

                InitializeComponent();

                // Must follow InitializeComponent, because the named panels, browsers and tabs
                // passed to the base page are only created there.
                InitializeFileOpsBasePage(this.UtilitiesPanel, this.FileBrowserLeft, this.FileBrowserRight, this.FTPFileBrowserLeft, this.FTPFileBrowserRight,
                    this.PriRemoteStorage_Tab, this.PriSystemStorage_Tab, this.PriStorageType_Tab, this.SecRemoteStorage_Tab, this.SecSystemStorage_Tab, this.SecStorageType_Tab);

                // Register File Group
                List<eFileTypes> fileGroup = new List<eFileTypes>();
                fileGroup.Add(eFileTypes.kFileTypesPMReg);

                // Hook up file browser events
                this.FileBrowserLeft.ClickFile += FileBrowserFileClick;
                // Only the left local and FTP browsers change the register selection when a file
                // is clicked; clicks in the right browsers do nothing here.
                this.FTPFileBrowserLeft.ClickFile += FTPFileBrowserFileClick;
                this.FileBrowserLeft.CurrentPathChanged += ChangedPath;

                // Sync Initial File Browser Path when nControlling Page is Active
                this.SyncAllFileBrowserCurrentPath();
                

                SubscribeEvents();

                // Hook up events
                ShowFilesMgrModel.Instance.PmemMgr.FileOpsStatusEvent += new FileOpsPmemMgr.FileOpsStatusEventHandler(this.OnFileMgr_FileOpsStatusEvent);
                
            }
            catch (Exception e)
            {
                // The page is still constructed; only the log records that setup was partial.
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Resubscribe for events
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // Base resubscription runs first; the browsers are then reloaded and their paths
                // synced, so the page shows current contents when it becomes active again.
                base.Resubscribe();

                // Refresh Models
                FileBrowserLeft.Reload();
                FileBrowserRight.Reload();

                // Sync Initial File Browser Path when nControllingPage becomes Active again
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
                // Resets the copy toggle so the utilities panel does not stay in copy mode for the
                // next visit.
                this.UtilitiesPanel.IsCopyButtonChecked = false;
                // CLear Message Box
                MMS_Window_Model.GetInstance().Message = string.Empty;

                // Unload Model and Unsubscribe Events
                FileBrowserLeft.Unload();
                FileBrowserRight.Unload();

                // Base cleanup runs last, so if an earlier step throws, base cleanup is skipped
                // and the exception is only logged.
                base.CleanUpResources();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            
        }

        private void All_Button_Click(object sender, RoutedEventArgs e)
        {
            // Shows the same full range that GetRegRangeInString returns for the All button.
            RegisterTB.Text = "1-99".ToString();
        }

        private void EnterReg_Button_Click(object sender, RoutedEventArgs e)
        {
            // Cleared so the user starts a new entry; the range is then read from RegisterTB.
            RegisterTB.Text = "";
            
        }

        private void SelectReg_Button_Click(object sender, RoutedEventArgs e)
        {
            // Cleared because in this mode GetRegRangeInString takes the range from the selected
            // files instead of this text.
            RegisterTB.Text = "";
        }

        private void OnRegisterTB_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A non-TextBox sender gives null here, and the following call then throws into
                // the catch block.
                TextBox tb = sender as TextBox;
                tb.Focus();
                if (_keypad == null)
                {
                    _keypad = new Macro_Numerical_Input();
                    _keypad.Enter += new Macro_Numerical_Input.EnterEventHandler(Register_Enter);
                    _keypad.Cancel += new Macro_Numerical_Input.CancelEventHandler(Register_Cancel);
                    _keypad.Owner = Application.Current.MainWindow;
                }
                // Reset to false before showing, so a close without a valid Enter leaves the box
                // text unchanged.
                _keypad.Tag = false;
                // The keypad is limited to the same range that the All button uses.
                _keypad.LimitedRegRange = "1-99";
                _keypad.Input = tb.Text;
                String headerMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterARegisterOrRange").InnerText;
                _keypad.HeaderMsg = headerMsg;

                _keypad.Topmost = true;
                // Blocks until the keypad is dismissed; Register_Enter or Register_Cancel run
                // during this call and set Tag and Input.
                bool? result = _keypad.ShowDialog();

                // Tag true means Register_Enter accepted the entry. Otherwise an OutOfRange error
                // code brings up the invalid-range dialog, and any other outcome leaves the text
                // as it was.
                if (result.HasValue && (bool)_keypad.Tag)
                {
                    tb.Text = _keypad.Input.ToString();
                }
                else if (result.HasValue && (_keypad.ErrorCode.ToString() == "OutOfRange"))
                {                         
                    ShowErrorDialog();               
                }
                // After the first keypad use the box can no longer take keyboard focus, so the
                // Focus call on later clicks has no effect and edits go through the keypad.
                if (tb.Focusable) tb.Focusable = false; 
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                // Detaching and nulling here means the null check above always builds a fresh
                // keypad on each click.
                _keypad.Enter -= new Macro_Numerical_Input.EnterEventHandler(Register_Enter);
                _keypad.Cancel -= new Macro_Numerical_Input.CancelEventHandler(Register_Cancel);
                _keypad = null;
            }
        }
        private void OnStartRegisterTBInput_Click(object sender, MouseButtonEventArgs e)
        {
            
            try
            {
                TextBox tb = sender as TextBox;
                tb.Focus();
                if (_swrKeypad == null)
                {
                    _swrKeypad = new SWR_Num_Input();                  
                    _swrKeypad.Enter += new SWR_Num_Input.EnterEventHandler(StartRegister_Enter);
                    _swrKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(StartRegister_Cancel);
                    _swrKeypad.Owner = Application.Current.MainWindow;
                }
                _swrKeypad.Tag = false;
                // Empty text starts the keypad at 0. Non-numeric text makes Convert.ToUInt32 throw
                // FormatException, so the keypad is never shown and the exception is logged.
                if (tb.Text != "")
                {
                    _swrKeypad.Input = Convert.ToUInt32(tb.Text);
                }
                else
                {
                    _swrKeypad.Input = Convert.ToUInt32(0);
                }
                string headerMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterStartRegister").InnerText;
                _swrKeypad.HeaderMsg = headerMsg;
                _swrKeypad.Topmost = true;
                bool? result = _swrKeypad.ShowDialog();

                // Tag is a boxed value. True means accepted, false means out of range or
                // unparsable (the invalid-range dialog is shown), and null means
                // StartRegister_Cancel ran and nothing happens.
                if (result.HasValue && true.Equals(_swrKeypad.Tag))
                {
                    tb.Text = _swrKeypad.Input.ToString();
                }
                else if (result.HasValue && _swrKeypad.Tag != null)
                {
                    ShowErrorDialog();                    
                }
                if (tb.Focusable) tb.Focusable = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                // Same per-click teardown as the range keypad, so StartRegister_Enter always sees
                // the keypad created by this click.
                _swrKeypad.Enter -= new SWR_Num_Input.EnterEventHandler(StartRegister_Enter);
                _swrKeypad.Cancel -= new SWR_Num_Input.CancelEventHandler(StartRegister_Cancel);
                _swrKeypad = null;
            }

        }

        private void OnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears any earlier cancel before a new job is queued.
                ShowFilesMgrModel.Instance.PmemMgr.SetIsOpsCancelledFalse();
                ViewModel.UpdateCancelEnabled(this.IsVisible);
                string regRangeInString = GetRegRangeInString();
                
                // An empty string means no range mode produced a value, so no job is queued.
                if (regRangeInString != string.Empty)
                {                    
                    E_RegFileFlags regFileFlags = E_RegFileFlags.kClearRange;
                    // IsShowFiles is turned off before queueing; OnFileMgr_FileOpsStatusEvent only
                    // builds status output for events whose IsShowFiles is false.
                    ShowFilesMgrModel.Instance.PmemMgr.IsShowFiles = false;
                    // Saving always passes offset 0. The directory comes from the target-location
                    // selector through GetTargetDirectoryPathForPMEMReg.
                    FileOpsMgrBase.AddRegJobToMainQueue(GetTargetDirectoryPathForPMEMReg(TargetLocationPG.Field1), regRangeInString, 0, regFileFlags, E_FileOpsOperation.Saving, eFileTypes.kFileTypesPMReg, FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        private void OnCancel_Click(object sender, RoutedEventArgs e)
        {
            OnCancel(); 
        }

        private void OnCancel()
        {
            try
            {
                // Cancels every job held by ShowFilesMgrModel, not only PMEM ones, then disables
                // the Cancel button.
                ShowFilesMgrModel.Instance.CancelAllJobs();
                ViewModel.IsCancelEnabled = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            
        }

        /// <summary>
        /// event handler for Load button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowFilesMgrModel.Instance.PmemMgr.SetIsOpsCancelledFalse();
                string regRangeInString = GetRegRangeInString();

                int regOffset = 0;
                // Convert.ToBoolean(null) is false, so an unset All button counts as unchecked and
                // the offset is computed.
                if (!Convert.ToBoolean(All_btn.IsChecked))
                {
                    // An unparsable start register or range start throws here, and the catch below
                    // logs it without queueing a job.
                    regOffset = GetRegOffset();
                }

                if (regRangeInString != string.Empty)
                {                    
                    ShowFilesMgrModel.Instance.PmemMgr.IsShowFiles = false;
                    FileOpsMgrBase.AddRegJobToMainQueue(GetTargetDirectoryPathForPMEMReg(TargetLocationPG.Field1), regRangeInString, regOffset, E_RegFileFlags.kClearRange, E_FileOpsOperation.Loading, eFileTypes.kFileTypesPMReg, FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading);
                    // Unlike Save, Cancel is updated after the job is queued.
                    ViewModel.UpdateCancelEnabled(this.IsVisible);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnFileMgr_FileOpsStatusEvent(FileOpsStatusArgs args)
        {
            // Events with IsShowFiles set get no status, dialog or refresh handling; only the
            // Cancel update at the end runs for them.
            if(!args.IsShowFiles)
            {
                // Prepare Info
                FileOpsInfoStatus fileInfo = new FileOpsInfoStatus();
                fileInfo.FileName = FileOpsInfoStatus.GetDisplayRegFileName(args.FileType, args.RegRange) ;
                fileInfo.FileTypes = args.FileType;
                fileInfo.Operation = args.Operation;
                fileInfo.Status = args.Status;


                // With no remark, the display name of the register file is used, so the status
                // line and any dialog still name the file.
                if (args.Remark != string.Empty)
                {
                    fileInfo.Remark = args.Remark;
                }
                else
                {
                    fileInfo.Remark = fileInfo.FileName;
                }

                // Update info to UI                                            
                if ((this.Dispatcher != null) && !(this.Dispatcher.CheckAccess()))
                {
                    this.Dispatcher.BeginInvoke(
                      DispatcherPriority.Send,
                      new UpdateInfoStatusCallBack(UpdateWindowStatus),
                      fileInfo);
                }
                else
                {
                    UpdateWindowStatus(fileInfo);
                }

                // Exception status both opens an error dialog and counts as a finished state in
                // the check further down.
                if (args.Status == E_FileOpsStatus.Exception)
                {
                    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
                    string message = fileInfo.Remark;

                    if ((this.Dispatcher != null) && !(this.Dispatcher.CheckAccess()))
                    {
                        this.Dispatcher.BeginInvoke(
                          DispatcherPriority.Send,
                          new ShowDialogBoxCallBack(ShowDialogBox),
                          title, new object[] { message, MessageBoxButton.OK});
                    }
                    else
                    {
                        ShowDialogBox(title, message, MessageBoxButton.OK);

                    }
                }
                // Shows OK and Cancel; ShowConfirmationDialogBox treats OK as a request to cancel
                // the operations.
                if (args.Status == E_FileOpsStatus.Confirmation )
                {
                    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                    string message = fileInfo.Remark;

                    if ((this.Dispatcher != null) && !(this.Dispatcher.CheckAccess()))
                    {
                        this.Dispatcher.BeginInvoke(
                          DispatcherPriority.Send,
                          new ShowDialogBoxCallBack(ShowConfirmationDialogBox),
                          title, new object[] { message, MessageBoxButton.OKCancel });
                    }
                    else
                    {
                        ShowConfirmationDialogBox(title, message, MessageBoxButton.OKCancel);
                    }
                }

                // Terminal states of a save or load erase the message and refresh the left tabs,
                // but only when ShowFilesMgrModel's EdpmMgr reports no operation in progress.
                if ((args.Status == E_FileOpsStatus.Aborted) || (args.Status == E_FileOpsStatus.Error) || (args.Status == E_FileOpsStatus.Exception) || (args.Status == E_FileOpsStatus.Successful))
                {
                    if ((args.Operation == E_FileOpsOperation.Saving) || (args.Operation == E_FileOpsOperation.Loading))
                    {
                        // Activate Timer
                        if (!ShowFilesMgrModel.Instance.EdpmMgr.IsOpsInProgress)
                        {
                            OnTimerToEraseMessageBoxString();

                            if ((this.Dispatcher != null) && !(this.Dispatcher.CheckAccess()))
                            {
                                this.Dispatcher.BeginInvoke(
                                    DispatcherPriority.Send,
                                    new RefreshLeftTabsCallBack(RefreshLeftTabs));
                            }
                            else
                            {
                                RefreshLeftTabs();
                            }
                        }
                    }
                }
            }
            // Runs for every event, including those with IsShowFiles set that were skipped above.
            ViewModel.UpdateCancelEnabled(this.IsVisible);
        }

        #region Dialog Box Helpers

        public void ShowConfirmationDialogBox(string title, string msg, MessageBoxButton buttonType)
        {
            // dialogBox is not declared in this class and is overwritten on each call.
            dialogBox = new MMS_Master.CustomControls.Dialog_Box(title, msg, buttonType);
            dialogBox.Owner = Application.Current.MainWindow;
            dialogBox.Topmost = true;
            dialogBox.MMS_Icon = DialogBoxIcon.Confirmation;

            // Only when the utilities panel is not in SWR mode is the dialog Type set to "eDPM";
            // otherwise Type keeps the value the dialog was constructed with.
            if (!UtilitiesPanel.IsSWR)
            {
                dialogBox.Type = "eDPM";
            }

            dialogBox.ShowDialog();

            // User click OK means user wants to cancel the ops.
            System.Windows.Forms.DialogResult result = (System.Windows.Forms.DialogResult)dialogBox.Tag;
            // The dialog Tag is cast straight to DialogResult after the modal closes, so a Tag
            // that is not a DialogResult throws here.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                OnCancel();
            }
        }

        public void ShowErrorDialog()
        {
            string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
            string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidRange").InnerText;
            // A new dialog is built on each call and replaces the field, so ErrorMessage_Dialog
            // always acts on the latest one.
            _confirmationDialogBox = new MMS_Master.CustomControls.Dialog_Box(title, message, MessageBoxButton.OK);
            _confirmationDialogBox.Owner = Application.Current.MainWindow;
            _confirmationDialogBox.Topmost = true;
            _confirmationDialogBox.MMS_Icon = DialogBoxIcon.Info;
            _confirmationDialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
            // Title and message are enlarged to 20 for this information dialog only.
            _confirmationDialogBox.messageBoxTitle.FontSize = 20d;
            _confirmationDialogBox.messageTextBox.FontSize = 20d;
            _confirmationDialogBox.ShowDialog();
        }

        void ErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                System.Windows.Forms.DialogResult result = e.Result;
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // Only OK closes the dialog, but the handler below is detached after any
                    // result, even when the close throws.
                    _confirmationDialogBox.Close();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            _confirmationDialogBox.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
        }


        #endregion

        #region KeyPad

        void Register_Enter(object sender, object value)
        {
            try
            {
                // Collapses the keypad first, then records whether the entry passed the keypad
                // range check.
                _keypad.Visibility = Visibility.Collapsed;
                // An OutOfRange error code sets Tag false, which makes OnRegisterTB_Click show the
                // invalid-range dialog; any other code sets Tag true and the text is accepted.
                if (_keypad.ErrorCode.ToString() == ERRORCODE)
                {
                    _keypad.Tag = false;
                }
                else
                {
                    _keypad.Tag = true;
                }
                // The raw typed text becomes Input, which OnRegisterTB_Click copies into
                // RegisterTB when Tag is true.
                _keypad.Input = _keypad.Text_Input.Text;

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void Register_Cancel(object sender)
        {
            try
            {
                // Tag is left false as set before ShowDialog, so the caller keeps the old text
                // unless the keypad already holds an OutOfRange error code.
                _keypad.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void StartRegister_Enter(object sender, object value)
        {
            try
            {
                // Takes the keypad from the sender, which is the instance created by the current
                // click.
                _swrKeypad = (SWR_Num_Input)sender;
                _swrKeypad.Visibility = Visibility.Collapsed;

                int minReg = 0;
                int maxReg = 0;
                // Bounds come from the same "1-99" range text used elsewhere. For example, if the
                // helper yields 1 and 99, an entry of 100 sets Tag false and the caller shows the
                // invalid-range dialog.
                RegisterHelper.GetRegisterMinMax("1-99", out minReg, out maxReg);
                // Non-numeric text throws here, so Tag stays false from the caller's reset and the
                // invalid-range dialog follows.
                if (Convert.ToInt32(_swrKeypad.Text_Input.Text) > maxReg || Convert.ToInt32(_swrKeypad.Text_Input.Text) < minReg)
                {
                    _swrKeypad.Tag = false;
                }
                else
                {
                    _swrKeypad.Tag = true;
                }
                _swrKeypad.Input = _swrKeypad.Text_Input.Text;

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void StartRegister_Cancel(object sender)
        {
            try
            {
                // Null, unlike false, tells OnStartRegisterTBInput_Click that the user cancelled,
                // so no error dialog is shown.
                _swrKeypad.Tag = null;
                _swrKeypad.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
       
        #endregion KeyPad

        protected void FileBrowserFileClick(object sender)
        {
            try
            {
                MMS_Toggle_Button btn = sender as MMS_Toggle_Button;
                // Contains is case-sensitive; on a matching item the page switches to Select mode
                // so the range is taken from the selected files.
                if (btn.Value.Contains("Pmem"))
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

        protected void FTPFileBrowserFileClick(object sender)
        {
            try
            {
                MMS_Toggle_Button btn = sender as MMS_Toggle_Button;
                // Same rule as for the local browser, applied to items in the FTP browser.
                if (btn.Value.Contains("Pmem"))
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

        private string GetRegRangeInString()
        {
            string regRangeInString = "";
            try
            {
                // Checks run in order All, Enter, Select; the first checked button decides. With
                // none checked, or if an exception is logged, the result is an empty string and
                // callers queue nothing.
                if (All_btn.IsChecked == true)  //All
                {
                    regRangeInString = "1-99";
                }
                else if (EnterReg_btn.IsChecked == true) // EnterReg_btn
                {
                    regRangeInString = RegisterTB.Text;
                }
                else if ( SelectReg_btn.IsChecked == true )   // from file
                {
                    regRangeInString = GetSelectedRegRangeInString(eFileTypes.kFileTypesPMReg);

                }

            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            return regRangeInString;
        }

        private int GetRegOffset()
        {
            // The range is rebuilt from the current buttons, so it matches the range that
            // OnLoad_Click queues.
            string regRangeInString = GetRegRangeInString();
            string regStartner = string.Empty;
            int regOffset = 0;

            // Get the starting register number
            if (regRangeInString.Contains(",") || regRangeInString.Contains("-"))
            {
                string[] arrSplit = null;
                arrSplit = regRangeInString.Split(',');
                arrSplit = arrSplit[0].Split('-');
                regStartner = arrSplit[0];
            }
            else
            {
                regStartner = regRangeInString;
            }

            // With the start-register box unchecked the offset stays 0, so registers load to their
            // own numbers.
            if (StartRegister_chkBox.IsChecked == true)
            {
                regOffset = Convert.ToInt32(StartRegister_TB.Text) - Convert.ToInt32(regStartner);
            }

            return regOffset;
        }

        #region Private Helper for Utility Path
        private string GetTargetDirectoryPathForPMEMReg(string targetLocation)
        {
            // Two cases. For a specific target, a selected directory that is not the pmem folder
            // is used. For the current directory, a parent path that ends in a pmem folder is
            // replaced by its own parent. Everything else falls back to SrcParentPath.
            if (targetLocation != LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/CurrentDirectory").InnerText)
            {
                if (UtilitiesPanel.SrcPaths.Count > 0)
                {
                    if (UtilitiesPanel.SrcPaths[0].StartsWith("ftp://"))
                    {
                        if (FTPManager.FtpIsDirectory(UtilitiesPanel.SrcPaths[0]))
                        {
                            // The +1 skips the separator after the parent path. For example,
                            // parent "D:\show" and selection "D:\show\regs" give "regs", so
                            // "D:\show\regs" is returned.
                            String subDir = UtilitiesPanel.SrcPaths[0].Substring(UtilitiesPanel.SrcParentPath.Length + 1);
                            if (subDir != "pmem")
                            {
                                // single PM reg select pmem folder for FTP only not needed to enter the pmem folder
                                return UtilitiesPanel.SrcPaths[0];
                            }
                        }
                    }
                    else
                    {
                        // Local paths are checked on disk; a file or a missing path falls through
                        // to SrcParentPath.
                        if (System.IO.Directory.Exists(UtilitiesPanel.SrcPaths[0]))
                        {
                            String subDir = UtilitiesPanel.SrcPaths[0].Substring(UtilitiesPanel.SrcParentPath.Length + 1);
                            if (subDir != "pmem")
                            {
                                // single PM reg select
                                return UtilitiesPanel.SrcPaths[0];
                            }
                        }
                    }
                }
            }
            else
            {
                if (UtilitiesPanel.SrcParentPath.StartsWith("ftp://"))
                {
                    Int32 myPathIndex = UtilitiesPanel.SrcParentPath.LastIndexOf("/");
                    String myRootPath = UtilitiesPanel.SrcParentPath.Remove(myPathIndex);
                    String myFileName = UtilitiesPanel.SrcParentPath.Substring(myPathIndex + 1);
                    if (myFileName == "pmem")
                    {
                        // selecting many pm reg and selecting pmem folder
                        return myRootPath;
                    }
                }
                else
                {
                    if (System.IO.Directory.Exists(UtilitiesPanel.SrcParentPath))
                    {
                        // Local paths split on a backslash. For example, "D:\show\pmem" returns
                        // "D:\show".
                        Int32 myPathIndex = UtilitiesPanel.SrcParentPath.LastIndexOf("\\");
                        String myRootPath = UtilitiesPanel.SrcParentPath.Remove(myPathIndex);
                        String myFileName = UtilitiesPanel.SrcParentPath.Substring(myPathIndex + 1);
                        if (myFileName == "pmem")
                        {
                            // selecting many pm reg and selecting pmem folder
                            return myRootPath;
                        }
                    }
                }

            }
            return UtilitiesPanel.SrcParentPath;
        }
        #endregion Private Helper for Utility Path

        #region private event handler
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // On both show and hide, Cancel availability is refreshed and the left browser
            // selections are cleared, so an old file selection does not carry into Select mode.
            ViewModel.UpdateCancelEnabled(this.IsVisible);

            ViewModel.ClearSelection(FileBrowserLeft);
            ViewModel.ClearSelection(FTPFileBrowserLeft);
        }
        #endregion private event handler







    }
}
