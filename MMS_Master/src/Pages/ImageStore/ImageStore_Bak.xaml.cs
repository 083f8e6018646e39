/*
 * Code-behind for the image store backup page. It wires UI commands, two file browsers, schedule
 * controls and keypad and keyboard dialogs to the shared backup view model. Browser selections and
 * paths are copied into the view model from whichever browser the storage tab makes active.
 * Schedule edits are written both to the view model and to GvRegistry. Device property and image
 * list events are not applied here directly; each becomes a factory-built message added to the
 * UIUpdater queue. Subscribe and Unsubscribe are paired through the constructor, Resubscribe and
 * CleanUpResources, so that each page visit attaches its handlers exactly once.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using LogNut;
using CsLib;
using SharedEnums;
using Devices;
using Devices.ImageStore;
using UIShared;
using UIShared.UIUpdate;
using MMS_Master.Localization;
using MMS_Master.CustomControls;
using MMS_Master.Utility;
using SwitcherMenuShared.Threading;
using Devices.CplList;
using Devices.CplParameters;
using MMS_Master.Pages.ImageStore;

namespace MMS_Master.Pages.ImageStore
{
    public partial class ImageStore_Backup : PageBase
    {
        /// <summary>
        /// The command objects are static, so every instance of the page shares them; each one is
        /// identified by its name and has this page type as its owner.
        /// </summary>
        public static RoutedCommand Delete = new RoutedCommand("Delete", typeof(ImageStore_Backup));
        public static RoutedCommand CreateFolder = new RoutedCommand("CreateFolder", typeof(ImageStore_Backup));
        public static RoutedCommand Rename = new RoutedCommand("Rename", typeof(ImageStore_Backup));
        public static RoutedCommand AcceptFolderSelection = new RoutedCommand("AcceptFolderSelection", typeof(ImageStore_Backup));
        public static RoutedCommand CancelFolderSelection = new RoutedCommand("CancelFolderSelection", typeof(ImageStore_Backup));
        public static RoutedCommand BackupCache = new RoutedCommand("BackupCache", typeof(ImageStore_Backup));
        public static RoutedCommand RestoreCache = new RoutedCommand("RestoreCache", typeof(ImageStore_Backup));
        public static RoutedCommand ImageRestoreSave = new RoutedCommand("ImageRestoreSave", typeof(ImageStore_Backup));
        public static RoutedCommand ImageRestoreLoad = new RoutedCommand("ImageRestoreLoad", typeof(ImageStore_Backup));
        public static RoutedCommand EnableSchedule = new RoutedCommand("EnableSchedule", typeof(ImageStore_Backup));
        public static RoutedCommand DayOfWeekSelect = new RoutedCommand("DayOfWeekSelect", typeof(ImageStore_Backup));
        public static RoutedCommand TimeTypeSelect = new RoutedCommand("TimeTypeSelect", typeof(ImageStore_Backup));
        public static RoutedCommand SetBackupPath = new RoutedCommand("SetBackupPath", typeof(ImageStore_Backup));

        #region Variable

        /// <summary>
        /// Holds the singleton view model fetched in the constructor; the PageModel setter can
        /// replace it, but only with an ImageStoreBackup_ViewModel.
        /// </summary>
        private ImageStoreBackup_ViewModel _viewModel = null;

        /// <summary>
        /// Performs delete, create-folder and rename operations on paths taken from
        /// FileBrowserLeft.
        /// </summary>
        private FileManager _fileManager = new FileManager();
        /// <summary>
        /// Numeric keypad dialog for the hour and minute knobs; its Tag carries the knob name that
        /// the Enter and Trim handlers switch on.
        /// </summary>
        private SWR_Num_Input _keypad = new SWR_Num_Input();
        /// <summary>
        /// Keyboard dialog shared by create-folder and rename; its Tag ("CreateFolder" or "Rename")
        /// tells OnKeyboardEnter which action to perform.
        /// </summary>
        private SWR_Keyboard_Input _keyboard = new SWR_Keyboard_Input();
        /// <summary>
        /// Keeps the exact delegate added to ImageList.ListReady, so that UnsubscribeToImageList
        /// can remove that same delegate.
        /// </summary>
        private EventHandler imageStillsReadyHandler = null;

        /// <summary>
        /// The knob that opened the keypad; its KnobValueChanged event is used to mirror knob turns
        /// into the keypad text while the dialog is up.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob = null;

		/// <summary>
		/// Shared file-operations helper; it is given this page's panel, browsers and tabs in the
		/// constructor and then has its events subscribed.
		/// </summary>
		private FileOpsBase _fileOpsBase = new FileOpsBase();

        private delegate void RestoreBackupStatusCallBack(String message);
        /// <summary>
        /// Used by ScrollToBottomWorkaround to re-queue itself on the dispatcher thread.
        /// </summary>
        private delegate void ScrollToTopBottomCallBack();

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Construction order matters: the view model is fetched first, and the named controls
        /// exist only after InitializeComponent. Any exception is logged, which can leave the page
        /// only partly wired.
        /// </summary>
        public ImageStore_Backup()
        {
            try
            {
                _viewModel = ImageStoreBackup_ViewModel.Instance;
                InitializeComponent();

                // Must follow InitializeComponent, because the named controls passed here are
                // still null before it runs; the null arguments fill slots this page does not
                // supply.
                _fileOpsBase.InitializeFileOpsBasePage(UtilitiesPanel, FileBrowserLeft, null, ImageStoreBrowserLeft, null, PriRemoteStorage_Tab, ToImageStore_Tab, PriStorageType_Tab, null, null, null);

                InitializeInput();              

                // The page's own file commands are delete, create folder and rename, so the copy,
                // multi-select and paste buttons are turned off.
                UtilitiesPanel.Copy_Button.IsEnabled = false;
                UtilitiesPanel.MultiSelect_Button.IsEnabled = false;
                UtilitiesPanel.Paste_Button.IsEnabled = false;

                _keypad = new SWR_Num_Input();
                // Enter commits the typed value, Cancel only hides the dialog, Trim applies an
                // intermediate value, and StopUpdateTextInput stops knob turns from being mirrored
                // into the keypad.
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                // Making the main window the owner keeps the dialog on top of it and ties the
                // dialog's minimizing and closing to it.
                _keypad.Owner = Application.Current.MainWindow;

                _keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(OnKeyboardEnter);
                _keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(OnKeyboardCancel);
                _keyboard.Owner = Application.Current.MainWindow;
                
                // Page-level subscriptions are attached before the file-ops helper attaches its
                // own events.
                Subscribe();
                
				_fileOpsBase.SubscribeEvents();
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }

        } // end of Constructor ()

        /// <summary>
        /// Re-attaches what CleanUpResources removed, sets both initial-setup flags back to true,
        /// and reloads the file browser that CleanUpResources unloaded.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                Subscribe();
                ViewModel.initialSetupLoad = true;
                ViewModel.initialSetupSave = true;
                
                FileBrowserLeft.Reload();
                base.Resubscribe();
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }

        } // end of Resubscribe ()

        /// <summary>
        /// Mirrors Resubscribe: it detaches the handlers, unloads the file browser and resets the
        /// restore state before the base cleanup runs.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                Unsubscribe();
                FileBrowserLeft.Unload();
                ResetImageStoreRestoreState();

                base.CleanUpResources();
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        } // end of CleanUpResources ()

        #endregion

        #region Accessor

        /// <summary>
        /// Exposes the view model as the base page type, so base-page code such as
        /// MasterKnobControl and KnobControls works against it; the setter's cast throws for any
        /// other model type.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = (ImageStoreBackup_ViewModel)value;
            }
        }

        public ImageStoreBackup_ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        #endregion        
        #region Publis Operations

        /// <summary>
        /// Besides attaching handlers, this runs one-shot refreshes: the image-list handler is
        /// invoked immediately, the restore job status is checked, and the disk space is read once,
        /// because the subscriptions only catch later changes.
        /// </summary>
        private void Subscribe()
        {
            SubscribeToImageList();
            SubscribeToImageStoreAutoRestore();
            CheckRestoreJobStatus();
            SubscribeToPageProperty();
            SubscribeToFileBrowserProperty();
            SubscribeImageStoreDiskSpaceAvailProperties();

            ViewModel.UpdateImageStoreAvailableDiskSpace();

        } // end of Subscribe ()

        /// <summary>
        /// Only the event subscriptions are undone; the one-shot refresh calls in Subscribe have
        /// nothing to reverse.
        /// </summary>
        private void Unsubscribe()
        {
            UnsubscribeToImageList();
            UnsubscribeToImageStoreAutoRestore();
            UnsubscribeToPageProperty();
            UnsubscribeToFileBrowserProperty();
            UnSubscribeImageStoreDiskSpaceAvailProperties();

        } // end of Unsubscribe ()

        private void SubscribeToPageProperty()
        {
            // Removal in UnsubscribeToPageProperty works with a fresh delegate instance, because
            // C# delegates compare equal by target and method.
            ViewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPagePropertyChangedTrigger);
        }

        private void UnsubscribeToPageProperty()
        {
            ViewModel.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnPagePropertyChangedTrigger);
        }

        private void SubscribeToFileBrowserProperty()
        {
            // Both browsers feed the same handlers; those handlers ignore the sender and read from
            // whichever browser IsRemoteStorage marks as active.
            FileBrowserLeft.CurrentPathChanged += OnLeftBrowserCurrentPathChanged;
            ImageStoreBrowserLeft.CurrentPathChanged += OnLeftBrowserCurrentPathChanged;

            FileBrowserLeft.PropertyChanged += OnFileBrowserPropertyChanged;
            ImageStoreBrowserLeft.PropertyChanged += OnFileBrowserPropertyChanged;
        }

        private void UnsubscribeToFileBrowserProperty()
        {
            FileBrowserLeft.CurrentPathChanged -= OnLeftBrowserCurrentPathChanged;
            ImageStoreBrowserLeft.CurrentPathChanged -= OnLeftBrowserCurrentPathChanged;

            FileBrowserLeft.PropertyChanged -= OnFileBrowserPropertyChanged;
            ImageStoreBrowserLeft.PropertyChanged -= OnFileBrowserPropertyChanged;
        }

        /// <summary>
        /// Only SelectedPaths changes are handled. Even when the inactive browser raises the event,
        /// the active browser's selection is the one copied; for example, with IsRemoteStorage
        /// false, the selection comes from ImageStoreBrowserLeft.
        /// </summary>
        private void OnFileBrowserPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedPaths"))
            {
                if (!ViewModel.IsRemoteStorage)
                {
                    ViewModel.BrowserSelectedPaths = ImageStoreBrowserLeft.SelectedPaths;
                }
                else
                {
                    ViewModel.BrowserSelectedPaths = FileBrowserLeft.SelectedPaths;
                }
            }
        }

        /// <summary>
        /// The path argument is unused; the view model's CurrentBrowserPath is re-read from the
        /// active browser, so OnBrowserTabSelectionChanged can call this method with an empty
        /// string.
        /// </summary>
        private void OnLeftBrowserCurrentPathChanged(object sender, string path)
        {
            if (!ViewModel.IsRemoteStorage)
            {
                ViewModel.CurrentBrowserPath = ImageStoreBrowserLeft.CurrentPath;
            }
            else
            {
                ViewModel.CurrentBrowserPath = FileBrowserLeft.CurrentPath;
            }
        }

        /// <summary>
        /// Each change to the status message list scrolls the log to its newest entry.
        /// </summary>
        private void OnPagePropertyChangedTrigger(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
           if (e.PropertyName.Equals("BackUpStatusMsgList"))
           {
              ScrollToBottomWorkaround();
           }
        }

        /// <summary>
        /// The direct cast throws if the global property is not a DeviceProperty; the same property
        /// instance is used again for unsubscribing.
        /// </summary>
        private void SubscribeImageStoreDiskSpaceAvailProperties()
        {
            DeviceProperty ImageStoreDiskSpaceAvailKB = (DeviceProperty)SystemResources.Frame.SystemSwitcher_Global.ImageStoreDiskSpaceAvailKB;
            ImageStoreDiskSpaceAvailKB.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnImageStoreAvailableDiskSpaceChanged);

        }

        private void UnSubscribeImageStoreDiskSpaceAvailProperties()
        {
            DeviceProperty ImageStoreDiskSpaceAvailKB = (DeviceProperty)SystemResources.Frame.SystemSwitcher_Global.ImageStoreDiskSpaceAvailKB;
            ImageStoreDiskSpaceAvailKB.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnImageStoreAvailableDiskSpaceChanged);
        }

        private void SubscribeToImageList()
        {
            imageStillsReadyHandler = new EventHandler(OnImageListReady);
            // The handler is stored in imageStillsReadyHandler before it is added, so that
            // Unsubscribe removes the same delegate; the explicit call that follows queues a
            // cache-view refresh right away instead of waiting for the next ListReady.
            SystemResources.Frame.ImageStore.ImageList.ListReady += imageStillsReadyHandler;

            // Intentionally call eventhandler as subscription for the first time.
            OnImageListReady(null, null);
        }

        /// <summary>
        /// Listens to the auto-restore load, save and enable device properties. The "as" casts give
        /// null for other types, which then throws here; the handlers also check that their sender
        /// is a DeviceProperty.
        /// </summary>
        private void SubscribeToImageStoreAutoRestore()
        {
            (SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreLoad as DeviceProperty).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnImageStoreAutoRestoreLoad);
            (SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreSave as DeviceProperty).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnImageStoreAutoRestoreSave);
            (SystemResources.Frame.ImageStoreAutoReStoreEnable.ImageStoreAutoEnable as DeviceProperty).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnImageStoreAutoRestoreEnable);
        }

        private void UnsubscribeToImageStoreAutoRestore()
        {
            (SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreLoad as DeviceProperty).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnImageStoreAutoRestoreLoad);
            (SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreSave as DeviceProperty).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnImageStoreAutoRestoreSave);
            (SystemResources.Frame.ImageStoreAutoReStoreEnable.ImageStoreAutoEnable as DeviceProperty).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnImageStoreAutoRestoreEnable);
        }
        /// <summary>
        /// Removes the stored delegate from ListReady; this must run before imageStillsReadyHandler
        /// is replaced by a later SubscribeToImageList.
        /// </summary>
        private void UnsubscribeToImageList()
        {
            SystemResources.Frame.ImageStore.ImageList.ListReady -= imageStillsReadyHandler;
            imageStillsReadyHandler -= new EventHandler(OnImageListReady);
        }

        private void CheckRestoreJobStatus()
        {
            ViewModel.CheckRestoreJobStatus();
        }

        #endregion

        #region Command Handler

        /// <summary>
        /// The backup, restore and schedule-enable command handlers pass their arguments straight
        /// to the view model, which does the actual work.
        /// </summary>
        protected void ExecuteBackupCache(object sender, ExecutedRoutedEventArgs args)
        {
            ViewModel.ExecuteBackupCache(sender, args);
        }

        protected void ExecuteRestoreCache(object sender, ExecutedRoutedEventArgs args)
        {
            ViewModel.ExecuteRestoreCache(sender, args);
        }

        protected void ExecuteImageReStoreSave(object sender, ExecutedRoutedEventArgs args)
        {
            ViewModel.ExecuteImageReStoreSave(sender, args);
        }

        protected void ExecuteImageReStoreLoad(object sender, ExecutedRoutedEventArgs args)
        {
            ViewModel.ExecuteImageReStoreLoad(sender, args);
        }

        protected void ExecuteEnableSchedule(object sender, ExecutedRoutedEventArgs args)
        {
            ViewModel.ExecuteEnableSchedule(sender, args);
        }

        /// <summary>
        /// The command parameter selects either one weekday or AllDays. A single day flips its
        /// entry in ScheduledDaysOfWeek, indexed by the day's integer value. AllDays instead copies
        /// the state of the checkbox that raised the command.
        /// </summary>
        protected void ExecuteDayOfWeekSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int day = Convert.ToInt32(args.Parameter);

                switch (day)
                {
                    case (int)E_DayType.Sunday:
                    case (int)E_DayType.Monday:
                    case (int)E_DayType.Tuesday:
                    case (int)E_DayType.Wednesday:
                    case (int)E_DayType.Thursday:
                    case (int)E_DayType.Friday:
                    case (int)E_DayType.Saturday:
                        // The view model's day array is indexed directly by the enum's integer
                        // value, so each individual weekday value must be a valid index into it.
                        bool isDayChecked = ViewModel.ScheduledDaysOfWeek[day];
                        if (isDayChecked)
                            ViewModel.SetScheduledDaysToFalse(day);
                        else
                            ViewModel.SetScheduledDaysToTrue(day);
                        break;

                    case (int)E_DayType.AllDays:
                        // For AllDays the checkbox's current IsChecked decides the outcome; a null
                        // IsChecked makes the bool cast throw, and the exception is logged with
                        // nothing saved.
                        MMS_Check_Box_Simple checkbox = args.OriginalSource as MMS_Check_Box_Simple;
                        bool allDaysIsChecked = (bool)checkbox.IsChecked;
                        if (allDaysIsChecked)
                            ViewModel.SetAllDaysToTrue();
                        else
                            ViewModel.SetAllDaysToFalse();
                        break;
                }

                // The whole day array is written back on every call, even for a parameter that
                // matched no case. If the combined settings then fail validation, the schedule is
                // switched off and that is persisted too.
                ViewModel.SetScheduledDaysReg(ViewModel.ScheduledDaysOfWeek);
                // Invalid T:Hour,D:Days schedule settings
                if (!ViewModel.CheckScheduledSettings())
                {
                    ViewModel.ScheduleIsEnabled = false;
                    GvRegistry.EnableSchedule = ViewModel.ScheduleIsEnabled;
                }
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Flips between AM and PM: any value other than AM becomes AM. The result is stored in the
        /// registry as an int.
        /// </summary>
        protected void ExecuteTimeTypeSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int timeType = (int)ViewModel.ScheduledTimeType;

                if (timeType == (int)E_TimeType.AM)
                    ViewModel.ScheduledTimeType = E_TimeType.PM;
                else
                    ViewModel.ScheduledTimeType = E_TimeType.AM;

                GvRegistry.ScheduledTimeTypeReg = (int)ViewModel.ScheduledTimeType;
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Reads the directory held in the Parameter_Group that raised the command. It navigates
        /// the file browser there, or to an empty path when none is set, and clears the selection.
        /// It then loads CurrentPath from the registry entry that matches whichever
        /// backup-directory option is checked.
        /// </summary>
        protected void ExecuteSetBackupPath(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                Parameter_Group.Parameter_Group dirParam = args.OriginalSource as Parameter_Group.Parameter_Group;
                string dirValue = dirParam.Value1;

                if (dirValue != string.Empty)
                {
                    FileBrowserLeft.ChangePath(dirValue);
                }
                else
                {
                    FileBrowserLeft.ChangePath(string.Empty);
                }

                FileBrowserLeft.ClearSelection();

                if ((bool)SchedBackupDir_Params.IsChecked)
                {
                    ViewModel.CurrentPath = GvRegistry.ScheduledBackupPath;
                }
                else if ((bool)LocalBackupDir_Params.IsChecked)
                {
                    ViewModel.CurrentPath = GvRegistry.BackupPath;
                }
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Refreshes CurrentPath from the checked backup-directory option, then maps the tab index
        /// to the storage mode: 0 is remote, 1 is image store, and any other index falls back to
        /// remote.
        /// </summary>
        private void OnBrowserTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((bool)SchedBackupDir_Params.IsChecked)
            {
                ViewModel.CurrentPath = GvRegistry.ScheduledBackupPath;
            }
            else if ((bool)LocalBackupDir_Params.IsChecked)
            {
                ViewModel.CurrentPath = GvRegistry.BackupPath;
            }

            TabControl tabControl = sender as TabControl;

            if (tabControl != null)
            {
                switch (tabControl.SelectedIndex)
                {
                    case 0:
                        ViewModel.IsRemoteStorage = true;
                        break;

                    case 1:
                        ViewModel.IsRemoteStorage = false;
                        break;

                    default:
                        ViewModel.IsRemoteStorage = true;
                        break;
                }
            }

            // Switching tabs raises neither browser event, so both handlers are called directly to
            // copy the newly active browser's path and selection into the view model.
            OnLeftBrowserCurrentPathChanged(null, string.Empty);
            OnFileBrowserPropertyChanged(null, new System.ComponentModel.PropertyChangedEventArgs("SelectedPaths"));
        }
        /// <summary>
        /// Detaches the knob mirroring, so that later knob turns stop overwriting what the user is
        /// typing on the keypad.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, Object Value)
        {
            try
            {
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;

            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// When the keypad reports that updates are paused, mirroring from the knob is re-attached.
        /// A non-dot value is then applied and persisted at once, the same way Enter does it, so
        /// trimmed values stick even if the keypad is later cancelled.
        /// </summary>
        protected void OnKeypadTrim(object sender, Object Value)
        {
            try
            {
                if (_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }

                if (!MMSMasterHelper.IsDot(Value))
                {
                    switch (_keypad.Tag.ToString())
                    {
                        case "Hours_Knob":
                            ViewModel.ScheduledHour = Convert.ToInt32(Value);
                            GvRegistry.ScheduledBackupHour = ViewModel.ScheduledHour;
                            break;
                        case "Minutes_Knob":
                            ViewModel.ScheduledMin = Convert.ToInt32(Value);
                            GvRegistry.ScheduledBackupMin = ViewModel.ScheduledMin;
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Pushes the knob's new value into the keypad display as text.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, Object Value)
        {
            try
            {
                _keypad.UpdateTextInput(Value.ToString());
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Device-side events do not touch the UI here; each handler builds a message with
        /// ImageStoreBackUpUpdateUIMessageFactory and adds it to the UIUpdater message queue.
        /// </summary>
        private void OnImageListReady(object sender, EventArgs e)
        {
            UIUpdateMessage updateUIMsg = ImageStoreBackUpUpdateUIMessageFactory.CreateUpdateCacheViewSourceRefreshMessage(ViewModel, 0);
            UIUpdater.Instance.MessageQueue.Add(updateUIMsg);
        }

        /// <summary>
        /// Events whose sender is not a DeviceProperty are dropped; this handler and the two that
        /// follow differ only in which factory message they queue.
        /// </summary>
        private void OnImageStoreAutoRestoreEnable(object sender, EventArgs e)
        {
            DeviceProperty sender2 = sender as DeviceProperty;
            if (sender2 != null)
            {
                UIUpdateMessage updateUIMsg =
                    ImageStoreBackUpUpdateUIMessageFactory.CreateImageStoreAutoRestoreMessageEnable(this);
                UIUpdater.Instance.MessageQueue.Add(updateUIMsg);
            }
        }

        private void OnImageStoreAutoRestoreLoad(object sender, EventArgs e)
        {
            DeviceProperty sender2 = sender as DeviceProperty;
            if (sender2 != null)
            {
                UIUpdateMessage updateUIMsg =
                    ImageStoreBackUpUpdateUIMessageFactory.CreateImageStoreAutoRestoreMessageLoad(this);
                UIUpdater.Instance.MessageQueue.Add(updateUIMsg);
            }
        }

        private void OnImageStoreAutoRestoreSave(object sender, EventArgs e)
        {
            DeviceProperty sender2 = sender as DeviceProperty;
            
            if (sender2 != null)
            {
                UIUpdateMessage updateUIMsg =
                    ImageStoreBackUpUpdateUIMessageFactory.CreateImageStoreAutoRestoreMessageSave(this);
                UIUpdater.Instance.MessageQueue.Add(updateUIMsg);
            }
        }

        /// <summary>
        /// Unlike the auto-restore handlers, this one queues its message without checking the
        /// sender.
        /// </summary>
        private void OnImageStoreAvailableDiskSpaceChanged(object sender, EventArgs e)
        {
            UIUpdateMessage updateUIMsg =
                ImageStoreBackUpUpdateUIMessageFactory.CreateUpdateImageStoreAvailableDiskSpaceMessage(this);
            UIUpdater.Instance.MessageQueue.Add(updateUIMsg);
        }

        #endregion

        #region Input Method Handler

        /// <summary>
        /// Makes the tapped knob the master knob and loads the keypad with its value, name, title
        /// and range before showing the dialog. Convert.ToUInt32 throws for a negative knob value;
        /// that exception is logged and the keypad is not shown.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _currentKeypadKnob = sender as MMS_Knob_Control;

                MMS_Knob_Control knobCtrl = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = knobCtrl;
                _keypad.Input = Convert.ToUInt32(knobCtrl.KnobValue);
                _keypad.Tag = knobCtrl.Name;
                _keypad.HeaderMsg = knobCtrl.Title;
                _keypad.KnobMax = knobCtrl.KnobValueMax;
                _keypad.KnobMin = knobCtrl.KnobValueMin;
                // Starts mirroring knob turns into the keypad; OnStopUpdateTextInput and
                // OnKeypadTrim later detach and re-attach this handler.
                _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                _keypad.ShowDialog();
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }

        }//end of OnExecuteKnobValueEnter ()

        /// <summary>
        /// Commits the keypad value to the knob named in the Tag. For example, Tag "Hours_Knob"
        /// with value 7 sets ScheduledHour to 7 and saves 7 to ScheduledBackupHour. A dot entry is
        /// ignored. The keypad is hidden and the master knob cleared, and the keypad is hidden even
        /// when an error occurs.
        /// </summary>
        protected void OnKeypadEnter(object sender, Object Value)
        {
            try
            {
                if (!MMSMasterHelper.IsDot(Value))
                {
                    switch (_keypad.Tag.ToString())
                    {
                        case "Hours_Knob":
                            ViewModel.ScheduledHour = Convert.ToInt32(Value);
                            GvRegistry.ScheduledBackupHour = ViewModel.ScheduledHour;
                            break;
                        case "Minutes_Knob":
                            ViewModel.ScheduledMin = Convert.ToInt32(Value);
                            GvRegistry.ScheduledBackupMin = ViewModel.ScheduledMin;
                            break;
                    }
                }

                _keypad.Visibility = Visibility.Hidden;
                PageModel.MasterKnobControl = null;
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
                _keypad.Visibility = Visibility.Hidden;
            }

        }

        /// <summary>
        /// Only hides the keypad and releases the master knob; values already applied through
        /// OnKeypadTrim are not rolled back.
        /// </summary>
        private void OnKeypadCancel(object sender)
        {
            try
            {
                _keypad.Visibility = Visibility.Hidden;
                PageModel.MasterKnobControl = null;
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
                _keypad.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Handles a value set straight on a knob, without the keypad. The knob becomes the master
        /// if it is not already, and the value is persisted by knob name; other knob names are
        /// ignored. A sender that is not a knob makes the cast throw.
        /// </summary>
        protected void OnKnobValueSet(object sender, Object Value)
        {
            try
            {
                MMS_Knob_Control knobCtrl = (MMS_Knob_Control)sender;

                if (PageModel.MasterKnobControl != knobCtrl)
                    PageModel.MasterKnobControl = knobCtrl;

                switch (knobCtrl.Name)
                {
                    case "Hours_Knob":
                        ViewModel.ScheduledHour = Convert.ToInt32(Value);
                        GvRegistry.ScheduledBackupHour = ViewModel.ScheduledHour;
                        break;
                    case "Minutes_Knob":
                        ViewModel.ScheduledMin = Convert.ToInt32(Value);
                        GvRegistry.ScheduledBackupMin = ViewModel.ScheduledMin;
                        break;
                }
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Reads IsChecked from the originating checkbox and stores the opposite value in
        /// ISAutoReStoreEnabled, sending that same value to the device through SendPID.
        /// </summary>
        public void ExecuteImageReStoreEnable(object sender, RoutedEventArgs args)
        {
            MMS_Check_Box sender2 = args.OriginalSource as MMS_Check_Box;

            if (((bool)sender2.IsChecked) == false)
            {
                ViewModel.ISAutoReStoreEnabled = true;
                MMS_Master.Utility.Commons.SendPID(E_PID.PID_SystemSwitcher_ImageStoreAutoReStore_Enable, E_DID.MMS_Master, 0, true);
            }
            else
            {
                ViewModel.ISAutoReStoreEnabled = false;
                MMS_Master.Utility.Commons.SendPID(E_PID.PID_SystemSwitcher_ImageStoreAutoReStore_Enable, E_DID.MMS_Master, 0, false);
            }
        }

        /// <summary>
        /// When a canvas becomes visible, the master knob is released. For TimeKnobs_Canvas, knob
        /// slots 2 and 3 get the hour and minute knobs and the other three are cleared, so
        /// KnobControls needs at least five entries; other canvases leave the slots untouched.
        /// </summary>
        private void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                Boolean isVisible = Convert.ToBoolean(e.NewValue);

                if (isVisible)
                {
                    PageModel.MasterKnobControl = null;

                    FrameworkElement Source = sender as FrameworkElement;
                    String CanvasName = Source.Name;

                    if (CanvasName.Equals("TimeKnobs_Canvas"))
                    {
                        PageModel.KnobControls[0] = null;
                        PageModel.KnobControls[1] = null;
                        PageModel.KnobControls[2] = Hours_Knob;
                        PageModel.KnobControls[3] = Minutes_Knob;
                        PageModel.KnobControls[4] = null;
                    }
                }
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Caches in the Done state are shown and those in the None state are hidden. Any other
        /// state leaves FilterEventArgs.Accepted at its default of true, so those caches are shown
        /// as well.
        /// </summary>
        private void OnCacheViewSourceFilter(object sender, FilterEventArgs e)
        {
            try
            {
                CacheModel cache = e.Item as CacheModel;
                if (cache.State == eImageState.Done)
                {
                    e.Accepted = true;
                }
                else if (cache.State == eImageState.None)
                {
                    e.Accepted = false;
                }
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Takes the current path from the active browser and stores it as the scheduled or the
        /// local backup path, according to which option is checked. Both options are then
        /// unchecked, and if the schedule no longer validates, it is disabled and the disabled
        /// state is persisted.
        /// </summary>
        protected void ExecuteAcceptFolderSelection(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                string currentDir = FileBrowserLeft.CurrentPath;
                if (!ViewModel.IsRemoteStorage)
                {
                    currentDir = ImageStoreBrowserLeft.CurrentPath;
                }
                ViewModel.CurrentPath = currentDir;


                if ((bool)SchedBackupDir_Params.IsChecked)
                {
                    ViewModel.ScheduledBackPath = currentDir;
                    GvRegistry.ScheduledBackupPath = ViewModel.ScheduledBackPath;
                }
                else if ((bool)LocalBackupDir_Params.IsChecked)
                {
                    ViewModel.LocalBackPath = currentDir;
                    GvRegistry.BackupPath = ViewModel.LocalBackPath;
                }
                SchedBackupDir_Params.IsChecked = false;
                LocalBackupDir_Params.IsChecked = false;

                //Invalid  Time and Day
                if (!ViewModel.CheckScheduledSettings())
                {
                    ViewModel.ScheduleIsEnabled = false;
                    GvRegistry.EnableSchedule = ViewModel.ScheduleIsEnabled;
                }
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Unchecks both directory options without storing any path.
        /// </summary>
        protected void ExecuteCancelFolderSelection(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                SchedBackupDir_Params.IsChecked = false;
                LocalBackupDir_Params.IsChecked = false;                
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// The selected paths are copied into an array before deleting, because the live list is
        /// cleared afterwards; only FileBrowserLeft's selection is used.
        /// </summary>
        protected void ExecuteDelete(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                string[] itemList = new string[FileBrowserLeft.SelectedPaths.Count];

                for (int i = 0; i < FileBrowserLeft.SelectedPaths.Count; i++)
                {
                    itemList[i] = FileBrowserLeft.SelectedPaths[i];
                }

                // Clearing the selection afterwards keeps rename from acting on a path that was
                // just deleted.
                _fileManager.Delete(itemList);

                //After delete, clear selection
                FileBrowserLeft.SelectedPaths.Clear();

                FileBrowserLeft.Refresh();
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Opens the keyboard with the localized default folder name; the Tag routes the entered
        /// text to folder creation in OnKeyboardEnter.
        /// </summary>
        protected void ExecuteCreateFolder(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                _keyboard.Input = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/NewFolder").InnerText;
                _keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/CreateFolder").InnerText;
                _keyboard.Tag = "CreateFolder";
                _keyboard.ShowDialog();
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Only the first selected path is renamed, and nothing happens when the selection is
        /// empty. FileInfo.Name supplies the last path segment as the text to edit.
        /// </summary>
        protected void ExecuteRename(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                if (FileBrowserLeft.SelectedPaths.Count > 0)
                {
                    FileInfo srcInfo = new FileInfo(FileBrowserLeft.SelectedPaths[0]);

                    _keyboard.Input = srcInfo.Name;
                    _keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/FileOps/Common/Rename").InnerText;
                    _keyboard.Tag = "Rename";
                    _keyboard.ShowDialog();
                }
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// For CreateFolder, the current path and the typed name are joined with a backslash, so
        /// "D:\Backup" plus "New" becomes "D:\Backup\New". For Rename, the first selected path is
        /// renamed and then rewritten in place so the selection still points at the item.
        /// </summary>
        private void OnKeyboardEnter(object sender, object value)
        {
            try
            {
                if (_keyboard.Tag.ToString().Equals("CreateFolder"))
                {
                    _fileManager.CreateFolder(FileBrowserLeft.CurrentPath + "\\" + value.ToString());
                }
                else if (_keyboard.Tag.ToString().Equals("Rename"))
                {
                    try
                    {
                        _fileManager.Rename(FileBrowserLeft.SelectedPaths[0], value.ToString());

                        // For example, for "D:\Backup\old.img" the last backslash is at index 9,
                        // so Remove(10) keeps "D:\Backup\" and appending "new.img" gives the new
                        // path.
                        int pathLastIndex = FileBrowserLeft.SelectedPaths[0].LastIndexOf("\\");
                        string newFilePath = FileBrowserLeft.SelectedPaths[0].Remove(pathLastIndex + 1)
                                                                             + value.ToString();
                        FileBrowserLeft.SelectedPaths[0] = newFilePath;
                    }
                    catch(System.IO.IOException err)
                    {
                        // Rename IO errors are shown to the user and still fall through to refresh
                        // and hide; any other exception skips both and is only logged.
                        ViewModel.ShowErrorMsg(err.Message);                   
                    }
                }
                FileBrowserLeft.Refresh();
                _keyboard.Visibility = Visibility.Hidden;
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Nothing needs undoing here, because keyboard text is applied only on Enter.
        /// </summary>
        private void OnKeyboardCancel(object sender) { }

        /// <summary>
        /// Lets the browser list drive roots and folders only. Drive roots are matched by comparing
        /// the item's full name with DriveInfo.Name, as in "C:\". Folders are accepted, files are
        /// rejected, and items that are neither keep the default of accepted.
        /// </summary>
        private void OnFileBrowserFilter(object sender, FilterEventArgs e)
        {
            try
            {
                IBrowserItem item = e.Item as IBrowserItem;

                //Accept all drive roots
                DriveInfo[] driveInfo = DriveInfo.GetDrives();
                foreach (DriveInfo info in driveInfo)
                {
                    if (item.FullName.Equals(info.Name))
                    {
                        e.Accepted = true;
                        return;
                    }
                }

                if (Directory.Exists(item.FullName))
                {
                    e.Accepted = true;
                }
                else if (File.Exists(item.FullName))
                {
                    e.Accepted = false;
                }
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Shows the localized "changing directory" message while the browser loads, and copies the
        /// active browser's selection into the view model.
        /// </summary>
        private void OnDirectoryLoading(object sender, string path)
        {
            try
            {
                MMS_Window_Model.GetInstance().Message
                    = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ChangingDirectory").InnerText;

				if (ViewModel.IsRemoteStorage)
					ViewModel.BrowserSelectedPaths = FileBrowserLeft.SelectedPaths;
				else
					ViewModel.BrowserSelectedPaths = ImageStoreBrowserLeft.SelectedPaths;
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Clears the status message once the directory has finished loading.
        /// </summary>
        private void OnDirectoryLoaded(object sender, string path)
        {
            try
            {
                MMS_Window_Model.GetInstance().Message = string.Empty;
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// If it is called from a thread without dispatcher access, it re-posts itself at Send
        /// priority, the highest, and returns. The scroll itself happens only on the UI thread,
        /// because property change events may be raised from other threads.
        /// </summary>
        public void ScrollToBottomWorkaround()
        {
           try
           {
              if (Dispatcher != null && !Dispatcher.CheckAccess())
              {
                 Dispatcher.BeginInvoke(DispatcherPriority.Send, new ScrollToTopBottomCallBack(ScrollToBottomWorkaround));
              }
              else
              {
                 BackupStatusMsgScrollViewer.ScrollToBottom();
              }
           }
           catch (Exception err)
           {
              LogManager.LogException(err);
           }
        }
        #endregion
    }
}
