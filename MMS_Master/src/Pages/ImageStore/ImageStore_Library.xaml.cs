/*
 * Code-behind for the image store library page. It declares the page's routed commands and builds
 * the keyboard and keypad dialogs, then reloads the left and right browsers. It also wires the
 * page to frame properties, image, reserve and job lists, clip store state, FTP events and
 * connection changes. The singleton ImageStoreLibrary_ViewModel is both the DataContext and the
 * viewModel field, so bindings and code share one state. Subscribe and Unsubscribe are paired and
 * flip isShown, while the job list is subscribed once in the constructor. Losing the frame
 * connection during an image operation cancels it and, unless the window is minimized, shows an
 * error dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using LogNut;
using SharedEnums;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using UIShared.ViewModel;

using CustomControls = MMS_Master.CustomControls;
using Devices.ImageStore;
using Devices.CplParameters;
using MMS_Master.Pages.FileOps;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.ImageStore
{
	public partial class ImageStore_Library : PageBase
	{
        /// <summary>
        /// Static commands owned by this page type, so every instance shares the same command
        /// objects; the handlers are bound through command bindings that are not in this
        /// code-behind.
        /// </summary>
        public static RoutedCommand FileCopy = new RoutedCommand("FileCopy", typeof(ImageStore_Library));
        public static RoutedCommand FileCut = new RoutedCommand("FileCut", typeof(ImageStore_Library));
        public static RoutedCommand FilePaste = new RoutedCommand("FilePaste", typeof(ImageStore_Library));
        public static RoutedCommand FileDelete = new RoutedCommand("FileDelete", typeof(ImageStore_Library));
        public static RoutedCommand FolderCreate = new RoutedCommand("FolderCreate", typeof(ImageStore_Library));
        public static RoutedCommand MultiSelectToggle = new RoutedCommand("MultiSelectToggle", typeof(ImageStore_Library));
        public static RoutedCommand SelectAllToggle = new RoutedCommand("SelectAllToggle", typeof(ImageStore_Library));
        public static RoutedCommand ImageOperationSelect = new RoutedCommand("ImageOperationSelect", typeof(ImageStore_Library));
        public static RoutedCommand ImageOperationCancel = new RoutedCommand("ImageOperationCancel", typeof(ImageStore_Library));
        public static RoutedCommand ImageOperationExecute = new RoutedCommand("ImageOperationExecute", typeof(ImageStore_Library));

		#region DLLImport

        /// <summary>
        /// Win32 call that fills the passed FILE_TIME with the current system time in UTC, in
        /// FILETIME form; the struct must keep the two-DWORD FILETIME layout for the marshalled
        /// reference to be filled correctly.
        /// </summary>
        [DllImport("kernel32")]
        public static extern void GetSystemTimeAsFileTime(ref FILE_TIME lpSystemTimeAsFileTime);

		#endregion

		#region Private Data
		SWR_Num_Input swrKeypad;
        SWR_Keyboard_Input keyboard;
		Macro_Numerical_Input keypad;

        /// <summary>
        /// Created in the constructor without an interval or start; on each tick it calls
        /// OnEraseMessageBoxStringTick on the UI thread, as a DispatcherTimer does.
        /// </summary>
        private DispatcherTimer EraseWindowMessageTimerClock;
        private const string ERRORCODE = "OutOfRange";
        private System.Timers.Timer BroswerRefreshTimer;
        private string summitIP;
		#endregion Private Data
        Thread CopyImageStoreImagesToFolderThread;
        private AutoResetEvent _outputWaitHandle;
        private DispatcherTimer dispTimerClock;
        private string timingWindow;
        private System.Timers.Timer TimerClock;
        private ImageStoreLibrary_ViewModel viewModel;

        /// <summary>
        /// Maps each image operation to the strategy object that carries it out; only Copy, Swap,
        /// Move and Delete have entries, so looking up any other ImageOperation through the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<ImageOperation, IStrategyImageOperation> _dictionaryStrategyImageOperations = new Dictionary<ImageOperation, IStrategyImageOperation>()
        {
            { ImageOperation.Copy, new StrategyImageOperationCopy() },
            { ImageOperation.Swap, new StrategyImageOperationSwap() },
            { ImageOperation.Move, new StrategyImageOperationMove() },
            { ImageOperation.Delete, new StrategyImageOperationDelete() }
        };
        private HDMgr HDMgr = new HDMgr();
        private FileManager fileManager = new FileManager();
        private CacheManager cacheManager = new CacheManager();
        private FileOpsHelper FileOpsHelper = new FileOpsHelper();
        private bool isShown = false;
        private Dictionary<uint, string> convertedImagePaths = new Dictionary<uint, string>();
        private string oriTargetPathDir = string.Empty;
        private bool isJobItemStateError = false;
        private bool isAdditionalInformationNecessary = false;
        /// <summary>
        /// Both wait handles start unsignaled; each Set releases a single waiting thread and then
        /// resets on its own, so every wait needs its own Set.
        /// </summary>
        private EventWaitHandle threadWaitHandle = new AutoResetEvent(false);
        private EventWaitHandle conversionConfirmWaitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Marked volatile because it is written and read on different threads, which makes every
        /// read see the latest write instead of a cached value.
        /// </summary>
        private volatile bool shouldDoConversion = false;
        private MMS_Master.CustomControls.MMS_DialogResult conversionErrorDlgResult = MMS_Master.CustomControls.MMS_DialogResult.None;
        private List<string> failedConvertList = new List<string>();
        private List<MMS_Master.CustomControls.MMS_AllOkCancel_Dialog_Box> dlgBoxes = new List<MMS_Master.CustomControls.MMS_AllOkCancel_Dialog_Box>();
        private bool isForceAbortAll = false;
        private bool _isTransferringToTemp = false;
        private ImageStoreLibraryUpdateUIMessageFactory uiUpdateMessageFactory = new ImageStoreLibraryUpdateUIMessageFactory();
        public bool isYesToAll = false;
        private int lastIDUsed = -1;
        private bool isDownloading = false;
        private Queue<uint> queue = new Queue<uint>();
        private List<FtpDetail> enqueueSaveItem = new List<FtpDetail>();
        public ushort totalEifFrameLenght = 0;
        private int numQuads = 4;
        private bool splitSource = false;

		#region constructor, destructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ImageStore_Library()
		{
			// Every setup step runs inside one try block, so an exception is only logged and the
			// steps after the failing one never run, leaving the page partly wired.
			try
			{
                // The singleton view model must be assigned before InitializeComponent so that
                // XAML bindings resolve against it as soon as the elements are created.
                this.DataContext = ImageStoreLibrary_ViewModel.Instance;
                viewModel = ImageStoreLibrary_ViewModel.Instance;
                InitializeComponent();

                // Subscribe must come after InitializeComponent because it attaches handlers to
                // named browser controls that InitializeComponent creates; it also sets isShown to
                // true.
                this.Subscribe();
                this.SubscribeToJobList();
                // Any change on the WhatSuiteAmI object raises OnWhatSuiteAmIPropertyChanged; this
                // handler is attached here only and is not removed by Unsubscribe.
                SystemResources.Frame.Surface_Global.WhatSuiteAmI.PropertyChanged += new PropertyChangedEventHandler(OnWhatSuiteAmIPropertyChanged);					

				keyboard = new SWR_Keyboard_Input();
				keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(OnKeyboardEnter);
				keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(OnKeyboardCancel);
				keyboard.Owner = Application.Current.MainWindow;

                keypad = new Macro_Numerical_Input();
                keypad.Enter += new Macro_Numerical_Input.EnterEventHandler(OnRegistryKeyPadEnter);
                keypad.Cancel += new Macro_Numerical_Input.CancelEventHandler(OnRegistryKeyPadCancel);
                // Built with String.Format, so the keypad receives the text "1-8999" as its
                // allowed register range.
                keypad.LimitedRegRange = String.Format("{0}-{1}", 1, 8999);
                keypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterARegisterOrRange").InnerText;
                keypad.Owner = Application.Current.MainWindow;

                swrKeypad = new SWR_Num_Input();
                // With CharLimit set to 4, the start-ID keypad accepts at most four characters,
                // for example 8999 but not 10000.
                swrKeypad.CharLimit = 4;
                swrKeypad.Enter += new SWR_Num_Input.EnterEventHandler(OnStartRegisterKeyPadEnter);
                swrKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnStartRegisterKeyPadCancel);				
                swrKeypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EnterAStartID").InnerText;
                swrKeypad.Owner = Application.Current.MainWindow;

                // Only the Tick handler is attached here; until something sets an interval and
                // starts the timer, OnEraseMessageBoxStringTick never fires.
                EraseWindowMessageTimerClock = new DispatcherTimer();
                EraseWindowMessageTimerClock.Tick += new EventHandler(OnEraseMessageBoxStringTick);

				// The file and image browsers on both sides are reloaded once at construction; the
				// clip thumbnail and image store browsers are not reloaded here.
				FileBrowserLeft.Reload();
				FileBrowserRight.Reload();
				ImageBrowserLeft.Reload();
				ImageBrowserRight.Reload();

				// In the designer the connection handler and TimerClock are skipped, so TimerClock
				// stays null there and any code that uses it must allow for that.
				if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
				{
					MMS_Window_Model.GetInstance().ConnectionChanged += new MMS_Window_Model.ConnectionChangedHandler(OnConnectionChanged);
                    // The 500 ms timer is created but not started here. Once started, it raises
                    // ClipStoreTimerClock_Tick on a thread-pool thread, not on the UI thread.
                    TimerClock = new System.Timers.Timer();
                    TimerClock.Interval = 500;
                    TimerClock.Elapsed += new System.Timers.ElapsedEventHandler(ClipStoreTimerClock_Tick);

				}

                // FTP events from FTPManager are routed to OnFtpEvent for the life of the page;
                // Unsubscribe does not remove this handler.
                FTPManager.FtpEvent +=new FTPManager.FtpEventHandler(OnFtpEvent);
                //reset the current path view to root path
                ViewModel.LeftBrowserDic[BrowserView.ImageStore].CurrentPath = ImageStoreBrowserLeft.ViewModel.ImageStoreFTPRootPath;
                // Does for the right image store view what the line above does for the left, so
                // both sides start at the same FTP root path.
                ViewModel.RightBrowserDic[BrowserView.ImageStore].CurrentPath = ImageStoreBrowserRight.ViewModel.ImageStoreFTPRootPath;

                // The refresh timer fires every 5000 ms once started, but it is not started here.
                // Its Elapsed handler runs on a thread-pool thread.
                BroswerRefreshTimer = new System.Timers.Timer(5000);
                BroswerRefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(BroswerRefreshTimer_Elapsed);


			}
			catch (Exception e)
			{
				// The error is logged and swallowed, so construction always completes and callers
				// get a page object even when setup failed.
				LogManager.LogException(e);
			}

		}

		/// <summary>
		/// Helper method to determine whether the frame video mode is in the pre-defined Quad mode
		/// </summary>
		static bool IsQuadLinkMode()
		{
			// The property is read as an untyped object; a null value, meaning no mode known yet,
			// makes every mode check below return false.
			object frameVideoModeProp = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
			if (frameVideoModeProp == null)
				return false;

			// The value is unboxed as Int16 and then converted to the enum, so the property must
			// hold a boxed Int16; any other boxed type throws InvalidCastException here.
			eFrameVideoMode frameVideoMode = (eFrameVideoMode)(Int16)frameVideoModeProp;
			if (PageModelBase.isQuadLinkFrameVideoMode(frameVideoMode))
			{
				return true;
			}

			return false;
		}

		static bool Is4kMode()
		{
			object frameVideoModeProp = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
			if (frameVideoModeProp == null)
				return false;

			eFrameVideoMode frameVideoMode = (eFrameVideoMode)(Int16)frameVideoModeProp;
			if (PageModelBase.is4kFrameVideoMode(frameVideoMode))
			{
				return true;
			}

			return false;
		}

		bool Is4k2SIMode()
		{
			object frameVideoModeProp = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
			if (frameVideoModeProp == null)
				return false;

			eFrameVideoMode frameVideoMode = (eFrameVideoMode)(Int16)frameVideoModeProp;
			if (PageModelBase.is4k2SIFrameVideoMode(frameVideoMode))
			{
				return true;
			}

			return false;
		}

		bool Is8k2SIMode()
		{
			object frameVideoModeProp = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
			if (frameVideoModeProp == null)
				return false;

			eFrameVideoMode frameVideoMode = (eFrameVideoMode)(Int16)frameVideoModeProp;
			if (PageModelBase.is8k2SIFrameVideoMode(frameVideoMode))
			{
				return true;
			}

			return false;
		}

		bool Is8kQuadMode()
		{
			object frameVideoModeProp = SystemResources.Frame.SystemConfig.FrameVideoMode.Property;
			if (frameVideoModeProp == null)
				return false;

			eFrameVideoMode frameVideoMode = (eFrameVideoMode)(Int16)frameVideoModeProp;
			if (PageModelBase.is8kQuadFrameVideoMode(frameVideoMode))
			{
				return true;
			}

			return false;
		}


		bool Is8kMode()
		{
			// True when the frame is in either 8k variant, so a caller does not have to check 2SI
			// and quad separately.
			return Is8k2SIMode() || Is8kQuadMode();
		}

		bool Is2SIMode()
		{
			// True for the 2SI layout at either resolution, 4k or 8k.
			return Is4k2SIMode() || Is8k2SIMode();
		}

        #endregion constructor, destructor

        #region Event Subscription

        /// <summary>
        /// Subscribes all events needed
        /// </summary>
        private void Subscribe()
        {
			// isShown is set before any subscription, so a handler called synchronously during
			// subscribing, such as OnImageListReady below, already sees the page as shown.
			isShown = true;
			ViewModel.UpdateImageStoreAvailableDiskSpace();
			SubscribeToImageList();
			SubscribeToSystemModel();
			SubscribeToReserveList();
			SubscribeToJobListProcess();
			SubscribeToFrameVideoMode();
            SubscribeToClipStoreProperties();
            SubscribeToFileBrowserProperty();
            SubscribetoFrameConnectionStatus();
            SubscribeToMaxClipLength();
            SubscribeImageStoreDiskSpaceAvailProperties();
        }

        /// <summary>
        /// Unsubscribes all events needed
        /// </summary>
        private void Unsubscribe()
        {
			// Clears the flag first, then detaches the same set of handlers that Subscribe
			// attached, one matching Unsubscribe call for each Subscribe call.
			isShown = false;
			UnsubscribeToImageList();
			UnsubscribeToSystemModel();
			UnsubscribeToReserveList();
			UnsubscribeToJobListProcess();
			UnsubscribeToFrameVideoMode();
            UnSubscribeToClipStoreProperties();
            UnsubscribeToFileBrowserProperty();
            UnsubscribetoFrameConnectionStatus();
            UnsubscribeToMaxClipLength();
            UnSubscribeImageStoreDiskSpaceAvailProperties();
        }

		/// <summary>
		/// Subscribes the JobList from CPLClient.dll
		/// </summary>
		private void SubscribeToJobList()
		{
			// JobList is expected to be a Devices.ListJob; the as cast yields null for any other
			// type, and the next line would then throw NullReferenceException.
			Devices.ListJob listJob		= SystemResources.Frame.ListCollection.JobList as Devices.ListJob;
			// The list is subscribed before the handlers are attached, and UnsubscribeToJobList
			// reverses this order by detaching the handlers before calling Unsubscribe.
			listJob.Subscribe();
			listJob.JobListReady		+= new Devices.ListJob.JobListReadyDeleg(OnJobListReady);
			listJob.JobCompleted		+= new Devices.ListJob.JobCompletedDeleg(OnJobCompleted);
			listJob.JobCancelled		+= new Devices.ListJob.JobCancelledDeleg(OnJobCancelled);
		}

		/// <summary>
		/// Unsubscrbes the JobList from CPLClient.dll
		/// </summary>
		private void UnsubscribeToJobList()
		{
			Devices.ListJob listJob		= SystemResources.Frame.ListCollection.JobList as Devices.ListJob;
			// Removing a freshly created delegate works because delegates compare equal when their
			// target and method match, so the handler added earlier is the one removed.
			listJob.JobListReady		-= new Devices.ListJob.JobListReadyDeleg(OnJobListReady);
			listJob.JobCompleted		-= new Devices.ListJob.JobCompletedDeleg(OnJobCompleted);
			listJob.JobCancelled		-= new Devices.ListJob.JobCancelledDeleg(OnJobCancelled);
			listJob.Unsubscribe();
		}
		
		/// <summary>
		/// Subscribes to the CPLParam VideoModeValue property change notification
		/// </summary>
		private void SubscribeToFrameVideoMode()
		{
			SystemResources.Frame.SystemConfig.FrameVideoMode.PropertyChanged += new PropertyChangedEventHandler(OnUpdateFrameVideoModeChanged);
		}

		/// <summary>
		/// Unsubscribes to the CPLParam VideoModeValue property change notification
		/// </summary>
		private void UnsubscribeToFrameVideoMode()
		{
			SystemResources.Frame.SystemConfig.FrameVideoMode.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateFrameVideoModeChanged);
		}

        /// <summary>
        /// Subscribes to the CPLParam ImageStoreMaxClipLength property change notification
        /// </summary>
        private void SubscribeToMaxClipLength()
        {
            SystemResources.Frame.SystemConfig.ImageStoreMaxClipLength.PropertyChanged += new PropertyChangedEventHandler(OnUpdateMaxClipLength);
        }
        
        /// <summary>
        /// Unsubscribes to the CPLParam ImageStoreMaxClipLength property change notification
        /// </summary>
        private void UnsubscribeToMaxClipLength()
        {
            SystemResources.Frame.SystemConfig.ImageStoreMaxClipLength.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateMaxClipLength);
        }



        /// <summary>
        /// Subscribe the Reserve List ready event
        /// </summary>
		private void SubscribeToReserveList()
        {

			// The reserve list and the image list share the OnImageListReady handler, so a ready
			// event from either list triggers the same refresh.
			SystemResources.Frame.ImageStore.ReserveList.ListReady += new EventHandler(OnImageListReady);
			// Calls the handler at once with null arguments, so the page shows the list's current
			// state without waiting for the next ListReady event; the handler must accept null
			// sender and args.
			OnImageListReady(null, null);
        }

        /// <summary>
        /// Unsubscribes the Reserve List ready event
        /// </summary>
        private void UnsubscribeToReserveList()
        {
			SystemResources.Frame.ImageStore.ReserveList.ListReady -= new EventHandler(OnImageListReady);
        }

		/// <summary>
		/// Subscribe the JobListProcess (the jobs that are in queue, conversion, etc..) property changed event
		/// </summary>
		private void SubscribeToJobListProcess()
        {
			MMS_Window_Model.GetInstance().PropertyChanged += new PropertyChangedEventHandler(OnJobListProcessPropertyChanged);

			// Queues one update message right after subscribing, so the job process display is
			// brought up to date once even if no property changes afterwards.
			UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateJobistProcessMessage(this);
			UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// Unsubscribe the JobListProcess (the jobs that are in queue, conversion, etc..) property changed event
        /// </summary>
        private void UnsubscribeToJobListProcess()
        {
			MMS_Window_Model.GetInstance().PropertyChanged -= new PropertyChangedEventHandler(OnJobListProcessPropertyChanged);
        }

        private void SubscribeImageStoreDiskSpaceAvailProperties()
        {
            // The method group is converted to a delegate in a local variable; the unsubscribe
            // method builds an equal delegate the same way, which lets the -= there remove this
            // one.
            System.ComponentModel.PropertyChangedEventHandler imageStoreAvailableDiskSpaceKBChanged = OnImageStoreAvailableDiskSpaceChanged;

            // An explicit cast, so the property must really be a DeviceProperty or the cast throws
            // InvalidCastException before any handler is attached.
            Devices.CplParameters.DeviceProperty imageStoreDiskSpaceKBAvailProp = (Devices.CplParameters.DeviceProperty)SystemResources.Frame.SystemSwitcher_Global.ImageStoreDiskSpaceAvailKB;

            imageStoreDiskSpaceKBAvailProp.PropertyChanged += imageStoreAvailableDiskSpaceKBChanged;
        }

        private void UnSubscribeImageStoreDiskSpaceAvailProperties()
        {
            System.ComponentModel.PropertyChangedEventHandler onImageStoreAvailableDiskSpaceChanged = OnImageStoreAvailableDiskSpaceChanged;
            Devices.CplParameters.DeviceProperty imageStoreDiskSpaceKBAvailProp = (Devices.CplParameters.DeviceProperty)SystemResources.Frame.SystemSwitcher_Global.ImageStoreDiskSpaceAvailKB;
            imageStoreDiskSpaceKBAvailProp.PropertyChanged -= onImageStoreAvailableDiskSpaceChanged;
        }

        /// <summary>
        /// Subscribe the Clip Store window message property changed
        /// </summary>
        private void SubscribeToClipStoreProperties()
        {
            SystemResources.Frame.SystemConfig.ClipStoreIPAddress.PropertyChanged += new PropertyChangedEventHandler(OnUpdateClipStorePropertyChanged);
			// Subscribes to external devices 28 through 31, four entries, with the same handler
			// used for the clip store IP, server control and resolution properties; the
			// unsubscribe loop uses the same bounds.
			for (int i = 28; i < 32; ++i)
			{
				SystemResources.Frame.ExternalDevices[i].Extra.IsEnabled.PropertyChanged += new PropertyChangedEventHandler(OnUpdateClipStorePropertyChanged);
			}
            SystemResources.Frame.SystemConfig.ServerControlEnable.PropertyChanged += new PropertyChangedEventHandler(OnUpdateClipStorePropertyChanged);
            // The clip store connection change uses its own delegate type and handler, unlike the
            // property changes above, which all go to OnUpdateClipStorePropertyChanged.
            Devices.ClipStore.Instance.IsConnectedChangedEvent += new Devices.ClipStore.IsConnectedChangedEventHandler(OnClipStoreConnectedChangedEvent);
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady += new EventHandler(OnSoftwareOptionsListReady);
			SystemResources.Frame.SystemSwitcher.VideoImageResolution.PropertyChanged += new PropertyChangedEventHandler(OnUpdateClipStorePropertyChanged);
        }

        /// <summary>
        /// Unsubscribe the Clip Store window message property changed
        /// </summary>
        private void UnSubscribeToClipStoreProperties()
        {
            SystemResources.Frame.SystemConfig.ClipStoreIPAddress.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateClipStorePropertyChanged);
			for (int i = 28; i < 32; ++i)
			{
				SystemResources.Frame.ExternalDevices[i].Extra.IsEnabled.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateClipStorePropertyChanged);
			}
            SystemResources.Frame.SystemConfig.ServerControlEnable.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateClipStorePropertyChanged);
            Devices.ClipStore.Instance.IsConnectedChangedEvent -= new Devices.ClipStore.IsConnectedChangedEventHandler(OnClipStoreConnectedChangedEvent);
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady -= new EventHandler(OnSoftwareOptionsListReady);
			SystemResources.Frame.SystemSwitcher.VideoImageResolution.PropertyChanged -= new PropertyChangedEventHandler(OnUpdateClipStorePropertyChanged);
        }

        /// <summary>
        /// Subscribe ImageList event
        /// </summary>
        private void SubscribeToImageList()
        {
			SystemResources.Frame.ImageStore.ImageList.ListReady += new EventHandler(OnImageListReady);
            OnImageListReady(null, null);
        }

        /// <summary>
        /// Unsubscribe ImageList event
        /// </summary>
        private void UnsubscribeToImageList()
        {
			SystemResources.Frame.ImageStore.ImageList.ListReady -= new EventHandler(OnImageListReady);
        }

		/// <summary>
		/// The properties can affect the update of the layout 
		/// </summary>
		private void SubscribeToFileBrowserProperty()
		{
			// Each side has four browser kinds. Property changes from all eight share one handler,
			// while path changes go to a handler for each side, so the handler can tell left from
			// right.
			FileBrowserLeft.PropertyChanged += new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ImageBrowserLeft.PropertyChanged += new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ClipThumbnailBrowserLeft.PropertyChanged += new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ImageStoreBrowserLeft.PropertyChanged += new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			FileBrowserLeft.CurrentPathChanged += new MMS_Master.CustomControls.BrowserStatusEventHandler(OnLeftBrowserCurrentPathChanged);
			ImageBrowserLeft.CurrentPathChanged += new MMS_Master.CustomControls.BrowserStatusEventHandler(OnLeftBrowserCurrentPathChanged);
			ClipThumbnailBrowserLeft.CurrentPathChanged += new MMS_Master.CustomControls.BrowserStatusEventHandler(OnLeftBrowserCurrentPathChanged);
			ImageStoreBrowserLeft.CurrentPathChanged += new MMS_Master.CustomControls.BrowserStatusEventHandler(OnLeftBrowserCurrentPathChanged);

			FileBrowserRight.PropertyChanged += new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ImageBrowserRight.PropertyChanged += new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ClipThumbnailBrowserRight.PropertyChanged += new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ImageStoreBrowserRight.PropertyChanged += new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			FileBrowserRight.CurrentPathChanged += new MMS_Master.CustomControls.BrowserStatusEventHandler(OnRightBrowserCurrentPathChanged);
			ImageBrowserRight.CurrentPathChanged += new MMS_Master.CustomControls.BrowserStatusEventHandler(OnRightBrowserCurrentPathChanged);
			ClipThumbnailBrowserRight.CurrentPathChanged += new MMS_Master.CustomControls.BrowserStatusEventHandler(OnRightBrowserCurrentPathChanged);
			ImageStoreBrowserRight.CurrentPathChanged += new MMS_Master.CustomControls.BrowserStatusEventHandler(OnRightBrowserCurrentPathChanged);
		}

		/// <summary>
		/// The properties can affect the update of the layout 
		/// </summary>
		private void UnsubscribeToFileBrowserProperty()
		{
			FileBrowserLeft.PropertyChanged -= new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ImageBrowserLeft.PropertyChanged -= new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ClipThumbnailBrowserLeft.PropertyChanged -= new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ImageStoreBrowserLeft.PropertyChanged -= new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			FileBrowserLeft.CurrentPathChanged -= new MMS_Master.CustomControls.BrowserStatusEventHandler(OnLeftBrowserCurrentPathChanged);
			ImageBrowserLeft.CurrentPathChanged -= new MMS_Master.CustomControls.BrowserStatusEventHandler(OnLeftBrowserCurrentPathChanged);
			ClipThumbnailBrowserLeft.CurrentPathChanged -= new MMS_Master.CustomControls.BrowserStatusEventHandler(OnLeftBrowserCurrentPathChanged);
			ImageStoreBrowserLeft.CurrentPathChanged -= new MMS_Master.CustomControls.BrowserStatusEventHandler(OnLeftBrowserCurrentPathChanged);

			FileBrowserRight.CurrentPathChanged -= new MMS_Master.CustomControls.BrowserStatusEventHandler(OnRightBrowserCurrentPathChanged);
			ImageBrowserRight.CurrentPathChanged -= new MMS_Master.CustomControls.BrowserStatusEventHandler(OnRightBrowserCurrentPathChanged);
			ClipThumbnailBrowserRight.CurrentPathChanged -= new MMS_Master.CustomControls.BrowserStatusEventHandler(OnRightBrowserCurrentPathChanged);
			ImageStoreBrowserRight.PropertyChanged -= new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			FileBrowserRight.PropertyChanged -= new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ImageBrowserRight.PropertyChanged -= new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ClipThumbnailBrowserRight.PropertyChanged -= new PropertyChangedEventHandler(OnFileBrowserPropertyChanged);
			ImageStoreBrowserRight.CurrentPathChanged -= new MMS_Master.CustomControls.BrowserStatusEventHandler(OnRightBrowserCurrentPathChanged);
		}		

        private void SubscribetoFrameConnectionStatus()
        {
            MMS_Window_Model.GetInstance().ConnectionChanged += new MMS_Window_Model.ConnectionChangedHandler(ImageStore_Library_ConnectionChanged);
        }

        private void UnsubscribetoFrameConnectionStatus()
        {
            MMS_Window_Model.GetInstance().ConnectionChanged -= new MMS_Window_Model.ConnectionChangedHandler(ImageStore_Library_ConnectionChanged);
        }

        private void ImageStore_Library_ConnectionChanged(object sender, bool isConnected)
        {
            // Only a disconnect matters here; a reconnect is ignored by this handler.
            if (isConnected == false)
            {
				// The operation is cancelled only when one is running, so a disconnect while idle
				// shows no dialog.
				if (ViewModel.IsImageOpExecuting)
				{
					// The running operation is cancelled before the window state is checked, so it
					// is stopped even when no dialog will be shown.
					CancelImageOperation();
					// When the main window is minimized or iconic, the error dialog is skipped and
					// the user gets no notice of the abort.
					if (Application.Current.MainWindow.WindowState == WindowState.Minimized || MMSMasterHelper.IsIconicWindow())
						return;

					// The dialog is queued at Background priority rather than shown inline, so
					// this handler returns at once and the dialog opens after higher-priority
					// dispatcher work.
					Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(
						delegate
						{
							MMS_Master.Utility.Dialogs.ShowErrorDialog("//MMS_Master/Message/Error", "//MMS_Master/Message/OperationAbortedNoFrameCom");
						}
					));
				}
            }
        }
        #endregion Event Subscription

        #region Event Handlers

        /// <summary>
        /// Refreshes the image browser when the refresh timer elapses
        /// </summary>
        private void BroswerRefreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so ImageBrowserRefresh
            // is called off the UI thread with an empty path argument.
            ImageBrowserRefresh(string.Empty);
        }
        #endregion Event Handlers



    }
}
