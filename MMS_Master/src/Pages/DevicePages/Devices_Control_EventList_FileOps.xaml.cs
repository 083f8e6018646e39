using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.ComponentModel;
using LogNut;
using SharedEnums;
using Parameter_Group;
using MMS_Master.Pages.FileOps;
using MMS_Master.Localization;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Interaction logic for Devices_Control_EventList_FileOps.xaml
    /// </summary>
    public partial class Devices_Control_EventList_FileOps : FileOpsBasePage, INotifyPropertyChanged
    {
        /// <summary>
        /// This dependency property is used to reference it's binded object.
        /// </summary>
        public static DependencyProperty FileInputNameProperty = DependencyProperty.Register("FileInputName", typeof(string), typeof(Devices_Control_EventList_FileOps));
        /// <summary>
        /// This dependency property is used to reference it's binded object.
        /// </summary>
        public static DependencyProperty FileOpsOperationProperty = DependencyProperty.Register("FileOpsOperation", typeof(Int32), typeof(Devices_Control_EventList_FileOps));
        /// <summary>
        /// This dependency property is used to reference it's binded object.
        /// </summary>
        public static DependencyProperty MultiSelectEnableProperty = DependencyProperty.Register("MultiSelectEnableProperty", typeof(bool), typeof(Devices_Control_EventList_FileOps));
        /// <summary>
        /// This dependency property is used to reference it's binded object.
        /// </summary>
        public static DependencyProperty DeviceDIDProperty = DependencyProperty.Register("DeviceDID", typeof(E_DID), typeof(Devices_Control_EventList_FileOps));

        /// <summary>
        /// This property is to retrieve the Label Name for Saving option.
        /// </summary>
        public string FileInputName
        {
            get { return (string)GetValue(FileInputNameProperty); }
            set { SetValue(FileInputNameProperty, value); }
        }
        /// <summary>
        /// This property is to return the type of operation performed on file ops.
        /// </summary>
        public Int32 FileOpsOperation
        {
            get { return (Int32)GetValue(FileOpsOperationProperty); }
            set { SetValue(FileOpsOperationProperty, value); }
        }
        /// <summary>
        /// This property is to get and set whether multiple selection is enabled.
        /// </summary>
        public bool MultiSelectEnable
        {
            get { return (bool)GetValue(MultiSelectEnableProperty); }
            set { SetValue(MultiSelectEnableProperty, value); }
        }
        /// <summary>
        /// This property is to get and set the device DID so that the caller can set this as either source or destination.
        /// </summary>
        public E_DID DeviceDID
        {
            get { return (E_DID)GetValue(DeviceDIDProperty); }
            set { SetValue(DeviceDIDProperty, value); }
        }

        private List<eFileTypes> fileType;
        /// <summary>
        /// This list is used to reference the selected file type of this page.
        /// </summary>
        public List<eFileTypes> FileType
        {
            get { return fileType; }
        }
        /// <summary>
        /// This method is used to set the file type of the selected item.
        /// </summary>
        /// <param name="fileType"></param>
        public void AddFileType(eFileTypes fileType)
        {
            try
            {
                // Replaces the list's contents rather than appending to it, so FileType never
                // holds more than one entry.
                this.fileType.Clear();
                this.fileType.Add(fileType);
                OnPropertyChanged("FileType");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Copies the delegate to a local first, so a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// This event handler is for returning to the last control menu.
        /// </summary>
        public event EventHandler ReturnToMenuEvent;

        /// <summary>
        /// This method is the constructor of the class.
        /// </summary>
        public Devices_Control_EventList_FileOps()
        {
            // Records the last step that finished, so the logged exception shows which step
            // failed. The exception is swallowed, so a partly initialised page can still be
            // returned.
            int marker = 0;
            try
            {
                App.LoadLangResource(this);
                marker = 1;
                this.InitializeComponent();
                marker = 2;
                FileInputName = string.Empty;
                // Must come before AddFileType below, because AddFileType calls Clear on this
                // list. If the order were swapped, the resulting NullReferenceException would only
                // be logged.
                fileType = new List<eFileTypes>();
                marker = 3;
                AddFileType(eFileTypes.kEventListFileType);
                marker = 4;
                InitializeFileOpsBasePage(UtilitiesPanel, FileBrowserLeft, FileBrowserRight, FTPFileBrowserLeft, FTPFileBrowserRight,
                PriRemoteStorage_Tab, PriSystemStorage_Tab, PriStorageType_Tab, SecRemoteStorage_Tab, SecSystemStorage_Tab, SecStorageType_Tab);
                marker = 5;
                SubscribeEvents();
                marker = 6;
                // This event can be raised off the UI thread, which is why the handler marshals
                // every UI update through the Dispatcher.
                ShowFilesMgrModel.Instance.EventListMgr.FileOpsStatusEvent += OnFileMgr_FileOpsStatusEvent;
                marker = 7;
            }
            catch (Exception ex)
            {
                LogManager.LogException("marker=" + marker, ex);
            }
        }
        /// <summary>
        /// This method is used to reload the file browsers.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                FileBrowserLeft.Reload();
                FileBrowserRight.Reload();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// This method is used to unload the file browsers.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                FileBrowserLeft.Unload();
                FileBrowserRight.Unload();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This method is used handle any operations where the user clicks on the Save button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Save the files to the same directory. Append .gvp to the filename.
                if (CheckTargetPathEmpty(TargetLocationPG.Field1) &&
                    CheckTargetPathAvailable(UtilitiesPanel.SrcParentPath + "/" + TargetLocationPG.Field1 + ".GVP".ToLower()))
                {
                    // Reached only when the name is non-empty and free. For example, Field1
                    // "show1" is checked as SrcParentPath + "/show1.gvp" and queued as
                    // "show1.gvp". Converting a negative enum value here throws OverflowException,
                    // which is caught below.
                    UInt32 deviceDID = Convert.ToUInt32(DeviceDID);
                    // Cleared before queuing because the status handler ignores any event whose
                    // IsShowFiles is true.
                    ShowFilesMgrModel.Instance.EventListMgr.IsShowFiles = false;
                    FileOpsMgrBase.AddEventListJobToMainQueue(GetTargetDirectoryPath(), TargetLocationPG.Field1 + ".GVP".ToLower(),
                    deviceDID, E_FileOpsOperation.Saving, eFileTypes.kEventListFileType,
                    FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeSaving);
                }
                // Runs whether or not a save was queued, so the label is always reset.
                FileInputName = string.Empty;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This method is used to handle cancel operation..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cancel is forwarded to the manager only while IsCancelAllowed reports true.
                if (IsCancelAllowed())
                {
                    ShowFilesMgrModel.Instance.EventListMgr.Cancel();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This method is to handle the Load button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A load needs a non-empty name and exactly one selected source path. With zero or
                // several selections nothing is queued.
                if (TargetLocationPG.Field1 != string.Empty && UtilitiesPanel.SrcPaths.Count == 1)
                {
                    UInt32 deviceDID = Convert.ToUInt32(DeviceDID);
                    ShowFilesMgrModel.Instance.EventListMgr.IsShowFiles = false;
                    FileOpsMgrBase.AddEventListJobToMainQueue(GetTargetDirectoryPath(), TargetLocationPG.Field1 + ".GVP".ToLower(),
                    deviceDID, E_FileOpsOperation.Loading, eFileTypes.kEventListFileType,
                    FileOpsMgrBase.E_FileOpsJobTypes.kFileOpsJobTypeLoading);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This method is to handle the FileOpsStatusEvent event.
        /// </summary>
        /// <param name="args"></param>
        void OnFileMgr_FileOpsStatusEvent(FileOpsStatusArgs args)
        {
            if (args.IsShowFiles == false)
            {
                // Built once and reused for both the window status and the error dialog text.
                FileOpsInfoStatus infoStatus = new FileOpsInfoStatus(args.FileName, args.FileType, args.Operation, args.Status, args.Remark);

                // BeginInvoke at Send priority runs ahead of other queued dispatcher work but does
                // not wait. If there is no Dispatcher, the update runs on the calling thread.
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new
                    FileOpsBasePage.UpdateInfoStatusCallBack(UpdateWindowStatus), infoStatus);
                }
                else
                {
                    UpdateWindowStatus(infoStatus);
                }

                // Exception status shows a dialog with a localized caption, and then also falls
                // into the terminal-status block below.
                if(args.Status == E_FileOpsStatus.Exception)
                {
                    // Display a message box indicating the exception.
                    string caption = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
                    string message = infoStatus.Remark;
                    if (Dispatcher != null && !Dispatcher.CheckAccess())
                    {
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send,
                        new ShowDialogBoxCallBack(ShowDialogBox), caption, new Object[] { message, MessageBoxButton.OK });
                    }
                    else
                    {
                        ShowDialogBox(caption, message, MessageBoxButton.OK);
                    }
                }
                else if (args.Status == E_FileOpsStatus.OutOfSpace)
                {
                    // Cancel if there is not enough space to save event list files.
                    if (IsCancelAllowed())
                    {
                        // Not enough space ends the job through the same cancel path the Cancel
                        // button uses.
                        ShowFilesMgrModel.Instance.EventListMgr.Cancel();
                    }
                }

                // These four statuses finish a job. Only save and load jobs clear the message text
                // and refresh the left tabs.
                if (args.Status == E_FileOpsStatus.Aborted || args.Status == E_FileOpsStatus.Error ||
                    args.Status == E_FileOpsStatus.Exception || args.Status == E_FileOpsStatus.Successful)
                {
                    if (args.Operation == E_FileOpsOperation.Saving || args.Operation == E_FileOpsOperation.Loading)
                    {
                        OnTimerToEraseMessageBoxString();
                        if (Dispatcher != null && !Dispatcher.CheckAccess())
                        {
                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new FileOpsBasePage.RefreshLeftTabsCallBack(RefreshLeftTabs));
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
        /// This method is to handle target parameter group click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTargetLocation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If sender is not a parameter group, pg is null and the resulting exception is
                // only logged.
                MMS_Parameter_Group pg = sender as MMS_Parameter_Group;
                // Set FileInputName label with the pg.Field1
                FileInputName = SetFileName(pg.Field1);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This method is the handler for MMS_Button Click Event which return to device menu page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MMS_Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Inform Devices_Control page to return to menu panel.
                if (ReturnToMenuEvent != null)
                    ReturnToMenuEvent(this, EventArgs.Empty);
                // Runs after every ReturnToMenuEvent handler has returned.
                Devices_Control_BaseVM.Instance.DisplayTabs = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
