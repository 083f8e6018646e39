/*
 * Lets the user save the current source-table data to a file or load it back, by queuing save and
 * load jobs with a file-ops manager. The manager reports progress through a status event that may
 * arrive on a worker thread. Each UI update from that event is therefore posted to the page's
 * dispatcher, or run directly when already on the UI thread. The handler also shows error and
 * confirmation dialogs, refreshes the left tabs when a job ends, and keeps the Cancel button's
 * enabled state current. The constructor must run InitializeComponent before handing the named
 * controls to the base page, and must create the file-type list before filling it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using MMS_Master.Localization;
using MMS_Master.CustomControls;
using System.Windows.Forms;

using LogNut;
using SharedEnums;
using Panel_Control;
using Parameter_Group;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Interaction logic for FileOps_SourceTable.xaml
    /// </summary>
    public partial class FileOps_SourceTable : FileOpsBasePage, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the shared singleton view model, so every instance of this page reads and writes
        /// the same view-model state.
        /// </summary>
        private FileOps_SourceTable_ViewModel _viewModel;
        private List<eFileTypes> fileType;

        #region Public Properties
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                // Throws InvalidCastException when given a model that is not a
                // FileOps_SourceTable_ViewModel.
                _viewModel = (FileOps_SourceTable_ViewModel)value;
            }
        }

        public FileOps_SourceTable_ViewModel ViewModel
        {
            get { return _viewModel; }
        }

        /// <summary>
        /// Registered without metadata, so the value is null until the constructor sets it to an
        /// empty string.
        /// </summary>
        public static DependencyProperty FileInputNameProperty = DependencyProperty.Register("FileInputName", typeof(string), typeof(FileOps_SourceTable));
        public string FileInputName
        {
            get { return (string)GetValue(FileInputNameProperty); }
            set { SetValue(FileInputNameProperty, value); }
        }

        // Eng_SaveLoad and FileOps_SourceRules are this page over their own file type, manager,
        // extension and view model.
        protected virtual eFileTypes PageFileType { get { return eFileTypes.kFileTypeSourceTables; } }
        protected virtual FileOpsFileMgr FileMgr { get { return ShowFilesMgrModel.Instance.SourceTableMgr; } }
        protected virtual string FileExtension { get { return ".GVT"; } }
        protected virtual void UpdateCancelEnabled(bool isVisible) { this.ViewModel.UpdateCancelEnabled(isVisible); }
        protected virtual void DisableCancel() { this.ViewModel.IsCancelEnabled = false; }

        public List<eFileTypes> FileType
        {
            get { return fileType; }
        }

        /// <summary>
        /// Clears the list before adding, so it always holds exactly one entry, the most recent
        /// type. Failures are logged and not rethrown.
        /// </summary>
        public void AddFileType(eFileTypes fileType)
        {
            try
            {
                this.fileType.Clear();

                this.fileType.Add(fileType);
                this.OnPropertyChanged("FileType");
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means a subscriber that detaches between the
            // null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region Constructor
        public FileOps_SourceTable()
        {
			try
			{
            _viewModel = FileOps_SourceTable_ViewModel.Instance;
            InitializeComponent();

            // WPF assigns named element fields inside InitializeComponent, so this call must come
            // after it or the base page would receive nulls.
            InitializeFileOpsBasePage(UtilitiesPanel, FileBrowserLeft, FileBrowserRight, FTPFileBrowserLeft, FTPFileBrowserRight,
                                PriRemoteStorage_Tab, PriSystemStorage_Tab, PriStorageType_Tab, SecRemoteStorage_Tab, 
                                SecSystemStorage_Tab, SecStorageType_Tab);

            this.FileInputName = string.Empty;
            // The list must exist before AddFileType clears it; in the other order AddFileType
            // would log a NullReferenceException and FileType would stay null.
            fileType = new List<eFileTypes>();
            AddFileType(PageFileType);

            this.FileBrowserLeft.CurrentPathChanged += ChangedPath;
            // Runs after the left browser's path handler is attached, so the sync also raises
            // ChangedPath.
            this.SyncAllFileBrowserCurrentPath();
            this.SubscribeEvents();

            FileMgr.FileOpsStatusEvent += OnFileMgr_FileOpsStatusEvent;
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
        }

        /// <summary>
        /// Acts only on events whose IsShowFiles is false. A Confirmation status opens an OK/Cancel
        /// dialog. OutOfSpace cancels all jobs. Success of a load or save, Error, Exception and
        /// Aborted all clear the message and refresh the left tabs. For example, Saving+Successful
        /// refreshes the tabs, while Confirmation does not.
        /// </summary>
        void OnFileMgr_FileOpsStatusEvent(FileOpsStatusArgs args)
        {
            if (!args.IsShowFiles)
            {
                FileOpsInfoStatus info = new FileOpsInfoStatus(args.FileName, args.FileType, args.Operation,
                                                               args.Status, args.Remark);

                // BeginInvoke only queues the call at Send priority, so when raised off the UI
                // thread this handler returns before the status is shown.
                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new UpdateInfoStatusCallBack(UpdateWindowStatus), info);
                else
                    UpdateWindowStatus(info);
                
                if (args.Status == E_FileOpsStatus.Exception)
                {
                    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
                    string message = info.Remark;

                    if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new ShowDialogBoxCallBack(ShowDialogBox), title, message, MessageBoxButton.OK);
                    else
                        ShowDialogBox(title, message, MessageBoxButton.OK);
                }

                else if (args.Status == E_FileOpsStatus.Confirmation)
                {
                    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                    string message = info.Remark;
                    if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new ShowConfirmationDialogBoxCallBack(ShowConfirmationDialogBox), title, message, MessageBoxButton.OKCancel);
                    else
                        ShowConfirmationDialogBox(title, message, MessageBoxButton.OKCancel);
                }

                else if (args.Status == E_FileOpsStatus.OutOfSpace)
                    OnCancel();

                //update gui view
                if ((args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful)
                    || (args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful)
                    || (args.Operation == E_FileOpsOperation.Loading && args.Status == E_FileOpsStatus.Successful)
                    || (args.Operation == E_FileOpsOperation.Saving && args.Status == E_FileOpsStatus.Successful)
                    || args.Status == E_FileOpsStatus.Error
                    || args.Status == E_FileOpsStatus.Exception
                    || args.Status == E_FileOpsStatus.Aborted)
                {                    
                    this.OnTimerToEraseMessageBoxString();

                    if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new RefreshLeftTabsCallBack(RefreshLeftTabs));
                    else
                        RefreshLeftTabs();
                }
                // Runs for every handled event, whatever its status, so Cancel tracks whether jobs
                // are still running.
                UpdateCancelEnabled(IsVisible);
            }
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes. The dialog returns its choice through Tag as
        /// a Windows Forms DialogResult, and only OK goes on to cancel all jobs.
        /// </summary>
        public void ShowConfirmationDialogBox(string title, string msg, MessageBoxButton buttonType)
        {
            dialogBox = new Dialog_Box(title, msg, buttonType);
            dialogBox.Owner = System.Windows.Application.Current.MainWindow;
            dialogBox.Topmost = true;
            dialogBox.MMS_Icon = DialogBoxIcon.Confirmation;
            if (!UtilitiesPanel.IsSWR)
            {
                dialogBox.Type = "eDPM";
            }
            dialogBox.ShowDialog();
            var result = (DialogResult)dialogBox.Tag;

            if (result == DialogResult.OK)
            {
                this.OnCancel();
            }
        }

        #endregion

        /// <summary>
        /// Reloads both browsers after the base resubscribes, then syncs their current paths so all
        /// browsers point at the same folder again.
        /// </summary>
        public override void Resubscribe()
        {
			try
			{
            base.Resubscribe();

            this.FileBrowserLeft.Reload();
            this.FileBrowserRight.Reload();
            this.SyncAllFileBrowserCurrentPath();
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
        }

        /// <summary>
        /// Unchecks Copy and clears the shared main-window message, so neither carries over to the
        /// next page. Then unloads the browsers before the base cleanup runs.
        /// </summary>
        public override void CleanUpResources()
        {
			try
			{
            this.UtilitiesPanel.IsCopyButtonChecked = false;                
            MMS_Window_Model.GetInstance().Message = string.Empty;

            this.FileBrowserLeft.Unload();
            this.FileBrowserRight.Unload();
            
            base.CleanUpResources();
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
        }

        #region Event Handler
        private void OnTargetLocation_Click(object sender, RoutedEventArgs e)
        {
			try
			{
            // If the sender is not an MMS_Parameter_Group, the cast yields null, and reading
            // Field1 throws an exception that is logged.
            var output = sender as MMS_Parameter_Group;
            this.FileInputName = this.SetFileName(output.Field1);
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
            // Clears any earlier cancel request so the new job is not treated as cancelled.
            FileMgr.SetIsOpsCancelledFalse();            
            UpdateCancelEnabled(IsVisible);

            // Builds the checked path with "/" and a lower-cased extension. For example, parent
            // "C:/Data" and name "Table1" give "C:/Data/Table1.gvt". Both checks must pass or
            // nothing is queued.
            if (CheckTargetPathEmpty(TargetLocationPG.Field1) && CheckTargetPathAvailable(UtilitiesPanel.SrcParentPath + "/" + TargetLocationPG.Field1 + FileExtension.ToLower()))
            {
                // Puts the manager out of show-files mode before queuing the job.
                FileMgr.IsShowFiles = false;
                FileOpsMgrBase.AddFileOpsJobToMainQueue(GetTargetDirectoryPath(), TargetLocationPG.Field1 + FileExtension.ToLower(), E_FileOpsOperation.Saving, PageFileType,
                                                        FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving);
            }

            // Clears the name box whether or not a job was queued.
            this.FileInputName = "";
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
        }
        
        private void OnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.OnCancel();
        }

        /// <summary>
        /// Cancels every job held by ShowFilesMgrModel, not only this page's manager, but only when
        /// IsCancelAllowed permits it.
        /// </summary>
        private void OnCancel()
        {
			try
			{
            if (IsCancelAllowed())
            {
                ShowFilesMgrModel.Instance.CancelAllJobs();
                DisableCancel();
            }
			}
			catch (Exception e)
			{
				LogManager.LogException(e);
			}
        }

        private void OnLoad_Click(object sender, RoutedEventArgs e)
        {
			try
			{
            FileMgr.SetIsOpsCancelledFalse();            
            // Loading needs a non-empty name and exactly one selected source path. Otherwise
            // nothing is queued, though the cancel flag has already been reset.
            if (TargetLocationPG.Field1 != string.Empty && UtilitiesPanel.SrcPaths.Count == 1)
            {                
                FileMgr.IsShowFiles = false;
                FileOpsMgrBase.AddFileOpsJobToMainQueue(GetTargetDirectoryPath(), TargetLocationPG.Field1 + FileExtension.ToLower(), E_FileOpsOperation.Loading, PageFileType,
                                                        FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading);

                // Unlike saving, Cancel is updated only after a job has actually been queued.
                UpdateCancelEnabled(IsVisible);
            }
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
        }
        #endregion

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each show or hide updates Cancel and clears the selections in the left local and FTP
            // browsers, so a stale selection is not reused.
            UpdateCancelEnabled(IsVisible);
            this.ViewModel.ClearSelection(this.FileBrowserLeft);
            this.ViewModel.ClearSelection(this.FTPFileBrowserLeft);
        }
    }
}
