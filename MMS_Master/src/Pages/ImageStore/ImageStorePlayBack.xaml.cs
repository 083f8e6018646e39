/*
 * Code-behind for the image store playback page, which ties named routed commands, popup input
 * windows and timers to the shared ImageStorePlayBackModel singleton. The command handlers either
 * flip a flag on that model or build a message with ImageStoreUpdateUIMessageFactory and add it to
 * UIUpdater's message queue, so the real work runs later from that queue. The constructor sets the
 * page model and starts a thread-pool timer that polls the ClipStore remaining record time every
 * two seconds. OnLoaded must run before keypad, keyboard or timer callbacks can fire: it builds
 * the input windows, creates the dispatcher timers, subscribes to device and property changes, and
 * then fills the UI from the master external device's current values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using LogNut;
using Devices;
using Devices.CplParameters;
using MMS_Master;
using MMS_Master.CustomControls;
using SwitcherMenuShared;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using SharedEnums;

namespace MMS_Master.Pages.ImageStore
{
    public partial class ImageStorePlayBack : PageBase
    {
        /// <summary>
        /// Each command is public and static, so one instance is shared by every page object and
        /// markup can refer to it by name; the owner type is this page.
        /// </summary>
        public static RoutedCommand KFToggle = new RoutedCommand("KFToggle", typeof(ImageStorePlayBack));
        public static RoutedCommand AutoLoadToggle = new RoutedCommand("AutoLoadToggle", typeof(ImageStorePlayBack));
        public static RoutedCommand ViewTypePanel = new RoutedCommand("ViewTypePanel", typeof(ImageStorePlayBack));
        public static RoutedCommand ImageViewToggle = new RoutedCommand("ImageViewToggle", typeof(ImageStorePlayBack));
        public static RoutedCommand AutoScrollToggle = new RoutedCommand("AutoScrollToggle", typeof(ImageStorePlayBack));
        public static RoutedCommand CurrentFolderChange = new RoutedCommand("CurrentFolderChange", typeof(ImageStorePlayBack));
        public static RoutedCommand ChooseFolder = new RoutedCommand("ChooseFolder", typeof(ImageStorePlayBack));
        public static RoutedCommand ChooseClip = new RoutedCommand("ChooseClip", typeof(ImageStorePlayBack));
        public static RoutedCommand ClipStoreChannelSelect = new RoutedCommand("ClipStoreChannelSelect", typeof(ImageStorePlayBack));
        public static RoutedCommand ClipDelete = new RoutedCommand("ClipDelete", typeof(ImageStorePlayBack));
        public static RoutedCommand Rewind = new RoutedCommand("Rewind", typeof(ImageStorePlayBack));
        public static RoutedCommand FastForward = new RoutedCommand("FastForward", typeof(ImageStorePlayBack));
        public static RoutedCommand GoToBegin = new RoutedCommand("GoToBegin", typeof(ImageStorePlayBack));
        public static RoutedCommand PlayReverse = new RoutedCommand("PlayReverse", typeof(ImageStorePlayBack));
        public static RoutedCommand Stop = new RoutedCommand("Stop", typeof(ImageStorePlayBack));
        public static RoutedCommand Play = new RoutedCommand("Play", typeof(ImageStorePlayBack));
        public static RoutedCommand GoToEnd = new RoutedCommand("GoToEnd", typeof(ImageStorePlayBack));
        public static RoutedCommand SetTimeCode = new RoutedCommand("SetTimeCode", typeof(ImageStorePlayBack));
        public static RoutedCommand MarkIn = new RoutedCommand("MarkIn", typeof(ImageStorePlayBack));
        public static RoutedCommand MarkOut = new RoutedCommand("MarkOut", typeof(ImageStorePlayBack));
        public static RoutedCommand CueToIn = new RoutedCommand("CueToIn", typeof(ImageStorePlayBack));
        public static RoutedCommand RecordEnable = new RoutedCommand("RecordEnable", typeof(ImageStorePlayBack));
        public static RoutedCommand EmemMarkIn = new RoutedCommand("EmemMarkIn", typeof(ImageStorePlayBack));
        public static RoutedCommand EmemPlay = new RoutedCommand("EmemPlay", typeof(ImageStorePlayBack));
        public static RoutedCommand EmemReversePlay = new RoutedCommand("EmemReversePlay", typeof(ImageStorePlayBack));
        public static RoutedCommand EmemStop = new RoutedCommand("EmemStop", typeof(ImageStorePlayBack));
        public static RoutedCommand EmemGoToBegin = new RoutedCommand("EmemGoToBegin", typeof(ImageStorePlayBack));
        public static RoutedCommand EmemGoToEnd = new RoutedCommand("EmemGoToEnd", typeof(ImageStorePlayBack));
        public static RoutedCommand ClipRename = new RoutedCommand("ClipRename", typeof(ImageStorePlayBack));
        public static RoutedCommand FolderCreate = new RoutedCommand("FolderCreate", typeof(ImageStorePlayBack));
        public static RoutedCommand FolderRename = new RoutedCommand("FolderRename", typeof(ImageStorePlayBack));
        public static RoutedCommand ClipModeSelect = new RoutedCommand("ClipModeSelect", typeof(ImageStorePlayBack));
        public static RoutedCommand EditTypeSelect = new RoutedCommand("EditTypeSelect", typeof(ImageStorePlayBack));
        public static RoutedCommand CutEditMark = new RoutedCommand("CutEditMark", typeof(ImageStorePlayBack));
        public static RoutedCommand CutEditGoTo = new RoutedCommand("CutEditGoTo", typeof(ImageStorePlayBack));
        public static RoutedCommand CurrentClipChange = new RoutedCommand("CurrentClipChange", typeof(ImageStorePlayBack));
        public static RoutedCommand TrimClip = new RoutedCommand("TrimClip", typeof(ImageStorePlayBack));
        public static RoutedCommand CreateSubclip = new RoutedCommand("CreateSubclip", typeof(ImageStorePlayBack));
        public static RoutedCommand SetCutEditMarkIn = new RoutedCommand("SetCutEditMarkIn", typeof(ImageStorePlayBack));
        public static RoutedCommand SetCutEditMarkOut = new RoutedCommand("SetCutEditMarkOut", typeof(ImageStorePlayBack));
        public static RoutedCommand SetCutEditMarkSplit = new RoutedCommand("SetCutEditMarkSplit", typeof(ImageStorePlayBack));
        public static RoutedCommand SetCutEditMarkThumb = new RoutedCommand("SetCutEditMarkThumb", typeof(ImageStorePlayBack));

        private MMS_Master.CustomControls.Stripe_Numerical_Input stripeKeypad;
        private SWR_Num_Input _keypad;
        private SWR_Num_Input jogMovieKeypad;
        private SWR_Num_Input secFrameKeypad;
        private SWR_Num_Input resRecordDurKeypad;
        /// <summary>
        /// Static, so each OnLoaded run replaces the keyboard seen by every instance of the page.
        /// </summary>
        public static SWR_Keyboard_Input keyboard;
        private SWR_Keyboard_Input keyboard1;
        private SWR_Keyboard_Input keyboard2;
        private MMS_Master.CustomControls.FreezeModeSelector freezeModeSelector;
        private MMS_Master.CustomControls.Dialog_Box confirmationDialogBox;
        public static SWR_Num_Input clipsKeypad;
        private MMS_Master.CustomControls.MMS_Knob_Control currentKeypadKnob;
        private SWR_Num_Input goToClipIDKeypad;
        private Parameter_Group.MMS_Parameter_Group_Event keypadSrcParameterGroup;
        private System.Windows.Controls.TextBox keypadSrcTextBox;
        /// <summary>
        /// Static and recreated in OnLoaded with a 50 second interval; it is not started there.
        /// </summary>
        public static System.Windows.Threading.DispatcherTimer timesUpTimer;
        private System.Windows.Threading.DispatcherTimer addAudioTrackTimer;
        private System.Windows.Threading.DispatcherTimer addKeyTrackTimer;
        /// <summary>
        /// Every message this factory builds is given this page as its first argument.
        /// </summary>
        private ImageStoreUpdateUIMessageFactory uiUpdateMessageFactory = new ImageStoreUpdateUIMessageFactory();
        /// <summary>
        /// A System.Threading.Timer calls back on a thread-pool thread, not the dispatcher, which
        /// is why its callback posts a message instead of touching controls.
        /// </summary>
        private System.Threading.Timer recordTimeRemaining;
        private EventHandler engListReadyHandler;

        /// <summary>
        /// Everything is inside one try, so if InitializeComponent throws, PageModel is never set
        /// and the record-time timer never starts; the exception is logged and not rethrown.
        /// </summary>
        public ImageStorePlayBack()
        {
            try
            {
                InitializeComponent();
                // The page model is the singleton, so every instance of the page reads and writes
                // the same state.
                PageModel = ImageStorePlayBackModel.Instance;

                // Started at construction, before OnLoaded; the first callback comes after 2000
                // ms.
                StartRecordTimeRemainingTimer();
            }
            catch (System.Exception ex)
            {
                // ** log the error **
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Unlike the constructor, this has no try/catch, so an exception here propagates. Each run
        /// creates new input windows and adds another handler to the MMS_Window_Model,
        /// KnobHwControl and ClipStore singletons.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {

            //*** build keypads & keyboards:
            _keypad = new SWR_Num_Input();
            // _keypad is the only keypad here wired for Enter, Cancel, Trim and
            // StopUpdateTextInput together; every keypad shares OnKeypadCancel for Cancel.
            _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
            _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            // Setting Owner to the main window ties each popup to that window rather than leaving
            // it free-standing.
            _keypad.Owner = Application.Current.MainWindow;

            

            // The jog, seconds/frames and record-duration keypads each get their own Enter handler
            // and only the shared cancel handler.
            jogMovieKeypad = new SWR_Num_Input();
            jogMovieKeypad.Enter += new SWR_Num_Input.EnterEventHandler(OnJogMovieEnter);
            jogMovieKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            jogMovieKeypad.Owner = Application.Current.MainWindow;

            secFrameKeypad = new SWR_Num_Input();
            secFrameKeypad.Enter += new SWR_Num_Input.EnterEventHandler(OnSecFrameEnter);
            secFrameKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            secFrameKeypad.Owner = Application.Current.MainWindow;

            resRecordDurKeypad = new SWR_Num_Input();
            resRecordDurKeypad.Enter += new SWR_Num_Input.EnterEventHandler(OnResRecordDurKeypadEnter);
            resRecordDurKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            resRecordDurKeypad.Owner = Application.Current.MainWindow;

            // Assigns the static keyboard field, so the most recently loaded page's handlers
            // receive its Enter and Cancel.
            keyboard = new SWR_Keyboard_Input();
            keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(OnKeyboardEnter);
            keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(OnKeyboardCancel);

            keyboard.Owner = Application.Current.MainWindow;

            freezeModeSelector = new FreezeModeSelector();
            freezeModeSelector.Owner = Application.Current.MainWindow;
            // The freeze mode selector has no Enter or Cancel; the page reacts when the window
            // loses activation.
            freezeModeSelector.Deactivated += new EventHandler(freezeModeSelector_Deactivated);

            // The only keypad wired for CalculateTrim; it also has its own Trim and
            // StopUpdateTextInput handlers.
            goToClipIDKeypad = new SWR_Num_Input();
            goToClipIDKeypad.Enter += new SWR_Num_Input.EnterEventHandler(OnGoToClipIDEnter);
            goToClipIDKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            goToClipIDKeypad.Trim += new SWR_Num_Input.TrimEventHandler(OnGoToClipIDTrim);
            goToClipIDKeypad.CalculateTrim += new SWR_Num_Input.CalculateTrimEventHandler(OnGoToClipIDCalculateTrim);
            goToClipIDKeypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateClipID);

            goToClipIDKeypad.Owner = Application.Current.MainWindow;
           
            // Runs after every input window above exists.
            InitializeInput();

            MMS_Window_Model.GetInstance().ConnectionChanged += new MMS_Window_Model.ConnectionChangedHandler(OnConnectionChanged);

            KnobHwControl.Instance.KnobPress += new KnobHwControl.KnobPressHandler(OnKnobPressed);


            timesUpTimer = new DispatcherTimer();
            // 50000 ms is 50 seconds.
            timesUpTimer.Interval = TimeSpan.FromMilliseconds(50000);
            timesUpTimer.Tick += new EventHandler(OnTimesUpTimerTick);

            // This timer lives on the model singleton and is replaced on each load. Its Tag holds
            // a bool that starts as false.
            ImageStorePlayBackModel.Instance.loadClipTimer = new DispatcherTimer();
            ImageStorePlayBackModel.Instance.loadClipTimer.Interval = TimeSpan.FromMilliseconds(2000);
            ImageStorePlayBackModel.Instance.loadClipTimer.Tick += new EventHandler(OnLoadClipTimerTick);
            ImageStorePlayBackModel.Instance.loadClipTimer.Tag = false;

            // TryFindResource returns null when the key is missing, and the cast passes null
            // through, so the model's views can be null; a resource of another type would throw
            // InvalidCastException.
            ImageStorePlayBackModel.Instance.ClipCollectionView = (System.Windows.Data.CollectionViewSource)TryFindResource("ClipViewSource");
            ImageStorePlayBackModel.Instance.EventCollectionView = (System.Windows.Data.CollectionViewSource)TryFindResource("EventViewSource");

            // Both track timers tick every 100 ms once started; they are not started here.
            addAudioTrackTimer = new DispatcherTimer();
            addAudioTrackTimer.Interval = TimeSpan.FromMilliseconds(100);
            addAudioTrackTimer.Tick += new EventHandler(addAudioTrackTimerTick);

            addKeyTrackTimer = new DispatcherTimer();
            addKeyTrackTimer.Interval = TimeSpan.FromMilliseconds(100);
            addKeyTrackTimer.Tick += new EventHandler(addKeyTrackTimerTick);

            ClipStore.Instance.IsConnectedChangedEvent += new ClipStore.IsConnectedChangedEventHandler(OnIsConnectedChangedEvent);

            

            // The `as` cast yields null if the configured value is not a DeviceProperty, and the
            // next line would then throw.
            DeviceProperty dpClipStoreIP = SystemResources.Frame.SystemConfig.ClipStoreIPAddress as DeviceProperty;
            dpClipStoreIP.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnClipStoreIpAddPropertyChanged);

            // The address is converted only when a value is present; otherwise prevClipStoreIp
            // keeps its earlier value.
            if(dpClipStoreIP.Property != null)
            {
                uint clipStoreIpAdd = System.Convert.ToUInt32(dpClipStoreIP.Property);
                ImageStorePlayBackModel.Instance.prevClipStoreIp = new System.Net.IPAddress(clipStoreIpAdd).ToString();
            }

            //***subscription to property changes:
            SubscribeToEngSrcList();
            SubscribeToExternalDeviceProperty();
            SubscribeToFolderAndClipList();
            SubscribeLoadedClipNamePropChanged();
            SubscribeMasterExtDevChanged();
            SubscribeCurrTimeCodePropChanged();
            SubscribeBuildTrackTypeChanged();
            SubscribeRecordEnablePropChanged();
            SubscribeTimecodeModePropChanged();
            SubscribeExtDevCommandResultPropChanged();
            SubscribeToExtDevExPIDs();
            // These subscriptions are set up before the direct calls below, so changes that arrive
            // after the initial fill still reach the page.
            SetCplPidSubscriptions();
            SubscribeToClipStoreProperties();

            //*** populate UI elements:
            OnLoadedClipNamePropChanged(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.LoadedClipName, null);
            // The change handler is called directly with the current value as sender and null
            // arguments, so the UI shows the present time code and out point before any change
            // event arrives.
            OnCurrTimeCodePropChanged(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.CurrTimeCodeField, null);
            OnCurrTimeCodePropChanged(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.OutPoint, null);
        }

        /// <summary>
        /// Due time and period are both 2000 ms, so the callback runs every two seconds until the
        /// timer is disposed.
        /// </summary>
        private void StartRecordTimeRemainingTimer()
        {
            recordTimeRemaining = new System.Threading.Timer(OnRecordTimeRemainingCallback, null,
                2000, 2000);
        }

        /// <summary>
        /// Disposing stops future callbacks; the field is then cleared.
        /// </summary>
        private void StopRecordTimeRemainingTimer()
        {
            recordTimeRemaining.Dispose();
            recordTimeRemaining = null;
        }

        /// <summary>
        /// Runs on a thread-pool thread. It does nothing unless ClipStore reports a connection and
        /// the acquired device's channel index is below the frame's ClipStore channel count; with
        /// two channels, indexes 0 and 1 are polled and 2 is skipped.
        /// </summary>
        private void OnRecordTimeRemainingCallback(object state)
        {
            try
            {
                if (Devices.ClipStore.Instance.IsConnected)
                {
                    int selectedChannel = ImageStorePlayBackModel.GetChannelIndex(ImageStorePlayBackModel.Instance.MasterExtDevice.Extra.AcquiredDeviceID.DID);
                    if (selectedChannel < SystemResources.Frame.ResourceModel.NumberOfClipStoreChannel)
                    {
                        string remainingRecordTimeString;
                        UIUpdateMessage message = null;

                        // On success the message carries true and the time string; on failure it
                        // carries false and whatever string the out parameter was left with.
                        if (ClipStore.Instance.TryGetRemainingRecordTime(selectedChannel, out remainingRecordTimeString))
                        {
                            // Make the ClipStore remaining record time available to the UI
                            message = uiUpdateMessageFactory.UpdateRecordTimeRemainingMessage(this, true, remainingRecordTimeString);
                        }
                        else
                        {
                            message = uiUpdateMessageFactory.UpdateRecordTimeRemainingMessage(this, false, remainingRecordTimeString);
                        }

                        // Adding to the UIUpdater queue hands the update to that queue's consumer,
                        // so this thread never touches controls directly.
                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        protected void ExecuteKFToggle(object sender, ExecutedRoutedEventArgs args)
        {
            // Flips the key-frame trigger flag on the shared model; nothing is queued.
            ImageStorePlayBackModel.Instance.IsKFTrigsOn = !ImageStorePlayBackModel.Instance.IsKFTrigsOn;
        }

        protected void ExecuteAutoLoadToggle(object sender, ExecutedRoutedEventArgs args)
        {
            // Unlike the flag toggles, auto-load is not flipped here; the factory's message
            // carries out the change through the queue.
            UIUpdateMessage msg = uiUpdateMessageFactory.AutoLoadMessage(this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        protected void ExecuteViewTypePanel(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Only shows the panel; ExecuteImageViewToggle hides it again after a choice.
                ImageStorePlayBackModel.Instance.IsViewTypePanelVisible = true;
            }
            catch (System.Exception ex)
            {
                // ** log the error **
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteImageViewToggle(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Convert.ToInt32 turns a null parameter into 0, so it selects list view; a
                // non-numeric string throws FormatException, which is logged and leaves the panel
                // open.
                int selectedViewType = System.Convert.ToInt32(args.Parameter);
                // Only 0 sets IsListView true and only 1 sets it false; 2 and 3 change just the
                // label, so list mode keeps its previous value. A value outside 0 to 3 leaves the
                // label unchanged but is still stored in ViewType below.
                switch (selectedViewType)
                {
                    case 0:
                        ImageStorePlayBackModel.Instance.IsListView = true;
                        ImageStorePlayBackModel.Instance.ViewTypeName = string.Format("- {0} -    ", MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/List"));
                        break;
                    case 1:
                        ImageStorePlayBackModel.Instance.ViewTypeName = string.Format("- {0} -   ", MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/Small"));
                        ImageStorePlayBackModel.Instance.IsListView = false;
                        break;
                    case 2:
                        ImageStorePlayBackModel.Instance.ViewTypeName = string.Format("- {0} - ", MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/Medium"));
                        break;
                    case 3:
                        ImageStorePlayBackModel.Instance.ViewTypeName = string.Format("- {0} -   ", MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/Large"));
                        break;
                }
                // Runs for every parsed value, including ones with no matching case, and then
                // closes the panel.
                ImageStorePlayBackModel.Instance.ViewType = selectedViewType;
                ImageStorePlayBackModel.Instance.IsViewTypePanelVisible = false;
            }
            catch (Exception ex)
            {
                // ** log the error **
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteAutoScrollToggle(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Flips the auto-scroll flag on the shared model.
                ImageStorePlayBackModel.Instance.IsAutoScroll = !ImageStorePlayBackModel.Instance.IsAutoScroll;
            }
            catch (System.Exception ex)
            {
                // ** log the error **
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteCurrentFolderChange(object sender, ExecutedRoutedEventArgs args)
        {
            // The factory's message decides which folder becomes current.
            UIUpdateMessage msg = uiUpdateMessageFactory.ChangeCurrentFolderMessage(this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        protected void ExecuteChooseFolder(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // IsDeleteFolder changes what a folder click means: a choose message when it is
                // off, a direct delete when it is on. A delete is skipped while IsBusyDeleting is
                // set.
                if (ImageStorePlayBackModel.Instance.IsDeleteFolder == false)
                {
                    UIUpdateMessage msg = uiUpdateMessageFactory.ChooseFolderMessage(this, System.Convert.ToString(args.Parameter));
                    UIUpdater.Instance.MessageQueue.Add(msg);
                }
                else
                {
                    if (ImageStorePlayBackModel.Instance.IsBusyDeleting == false)
                    {
                        DeleteFolder(args.Parameter.ToString());
                    }
                }

                // These run in both modes. With a null parameter the choose message is still
                // queued with an empty name, because Convert.ToString gives an empty string, but
                // ToString then throws, so the scroll, bring-into-view and filter reset are
                // skipped and the exception is logged.
                ScrollToTop();
                BringFolderIntoView(args.Parameter.ToString());

                // Clearing the filter after a folder change keeps an old search from hiding the
                // new folder's contents.
                ImageStorePlayBackModel.Instance.FilterString = "";
            }
            catch (System.Exception ex)
            {
                // ** log the error **
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteChooseClip(object sender, ExecutedRoutedEventArgs args)
        {
            // A null parameter becomes an empty clip name through Convert.ToString.
            UIUpdateMessage msg = uiUpdateMessageFactory.ChooseClipMessage(this, System.Convert.ToString(args.Parameter));
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        protected void ExecuteClipStoreChannelSelect(object sender, ExecutedRoutedEventArgs args)
        {
            // A direct cast: a parameter of another type throws InvalidCastException, and this
            // handler has no try/catch.
            UIUpdateMessage msg = uiUpdateMessageFactory.SelectClipStoreChannelMessage(this, (ClipStoreChannel)args.Parameter);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        protected void ExecuteClipDelete(object sender, ExecutedRoutedEventArgs args)
        {
            // The delete request carries no clip name; the message works from the model's state.
            UIUpdateMessage msg = uiUpdateMessageFactory.DeleteClipMessage(this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        protected void ExecuteRewind(object sender, ExecutedRoutedEventArgs args)
        {
            // Rewind, like the other transport actions, goes through the message queue rather than
            // running here.
            UIUpdateMessage msg = uiUpdateMessageFactory.RewinMessage(this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }
    }
}
