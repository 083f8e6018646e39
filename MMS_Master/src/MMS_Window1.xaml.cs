/*
 * Code-behind for the application's main WPF window, which starts the switcher menu. It reads
 * config flags, connects the frame, control panel, knob hardware and clip store, loads the
 * navigation XML menus into MenuMgr and registers a page container against each menu ID. Device
 * callbacks are marshalled onto the UI dispatcher, where they update the shared MMS_Window_Model
 * singleton, open dialogs or queue UIUpdater messages. ExecuteSwitchPageCommand syncs the nav
 * radio buttons and raises ChangePageCommand. ExecuteChangePageCommand resolves the id through
 * GetUserChildLevel and shows the container through PageContentManager, and drop tabs reuse those
 * containers through the QuickLink XML. The constructor's order matters: InitializeSystem runs
 * before InitializeComponent, the menu XML must be in MenuMgr before pages and drop tab labels are
 * built, and closing tears the devices down and ends the process.
 */
namespace MMS_Master
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Management;
	using System.Reflection;
	using System.Text.RegularExpressions;
	using System.Threading;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Interop;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;
	using System.Xml;
	using CsLib;
	using CustomControls;
	using EMS.Interfaces.Pages;
	using LogNut;
	using Localization;
	using MMS_DropTab;
	using MMS_Master.Models.HardwareControls;
	using MMS_Master.Pages.SourceOps;
	using MMS_Main_Nav_Temp;
	using MMS_Tabs;
	using UIShared.UIUpdate;
	using UIShared.Utility;
	using Utility;
	using SharedEnums;
	using SwitcherMenuShared.Utility;
	using Pages;
	using MMS_Master.Pages.Macros;
	using Pages.FileOps;
	using MMS_Master.Pages.ImageStore;
	using MMS_Master.Pages.eDPM.SourceOps;
	using MMS_Master.Pages.ImageStore.Image;
	using MMS_Master.Pages.UserPrefs.SuitePrefs;
	using MMS_Master.Pages.UserSetups.PanelPrefs;
	using im = MMS_Master.Pages.iDPM;
	using MMS_Master.Pages.eDPM.EDPM.Borderline;
	using MMS_Master.Pages.eDPM.EDPM.Defocus;
	using MMS_Master.Pages.eDPM.EDPM.SplitMirror;
	using MMS_Master.Pages.eDPM.EDPM.Kurl;
	using MMS_Master.Pages.eDPM.EDPM.FilmLook;
	using MMS_Master.Pages.eDPM.EDPM.Border;
	using MMS_Master.Pages.eDPM.EDPM.Transform;
	using MMS_Master.Pages.eDPM.EDPM.CornerPinning;
	using MMS_Master.Pages.eDPM.EDPM.OuputRecursive;
	using MMS_Master.Pages.eDPM.EDPM.Lighting;
	using MMS_Master.Pages.EngSetup.EngVideoSetting;
	using MMS_Master.Pages.EngSetup.EngNodeSetting;
	using MMS_Master.Pages.EngSetup.EngInstallOptions;
	using MMS_Master.Pages.EngSetup.EngSwitcherTally;
	using MMS_Master.Pages.EngSetup.EngAcquire;
	using MMS_Master.Pages.EngSetup.ModIO;
	using MMS_Master.Pages.EngSetup;
	using MMS_Master.Pages.DevicePages;
	using MMS_Master.Pages.EMEMTimeline;
	using MMS_Master.Pages.Router;
	using MMS_Master.Pages.CopySwap;

	using System.Windows.Threading;

	using Devices;
	using Devices.CplParameters;
	using ResourceAcquisition = Devices.ResourceAcquisition;


	using DevicesCpl= Devices.CPLHelper; 
	/// <summary>
	/// Logic for MMS_Window1.xaml
	/// </summary>
	public partial class MMS_Window1 : Window
	{
		#region private member variable

		/// <summary>
		/// Window message number matched in WndProc. OnSourceInitialized gives this window's handle
		/// to CplClient.CPLProvider. When this message arrives, a wParam of 0 reports lost frame
		/// communication and any other wParam reports a connection.
		/// </summary>
		private const int WM_COMM_STATUS = 2425;

		/// <summary>
		/// Held around InitializeSystem and InitializeComponent in the constructor, so those two
		/// steps cannot overlap with other code that locks the same object; only the constructor
		/// takes it.
		/// </summary>
		private readonly object _locker = new object();
        /// <summary>
        /// True while OnSystemModelPropertyChanged is attached to SystemModel.
        /// OnEICLoginModeChanged sets it when it attaches the handler, and WndProc clears it and
        /// detaches the handler on frame loss, so the first login mode change after a reconnect
        /// attaches the handler again rather than a second time.
        /// </summary>
        private bool _isSysModelSubscribed;
        /// <summary>
        /// Owns the content and tabContent panels. Assigned in the constructor's third stage, after
        /// InitializeComponent has created those panels, and used by every page, tab and knob
        /// routing path below.
        /// </summary>
        private readonly PageContentManager _pageContentManager;
        /// <summary>
        /// The first menu intensity change seen with knob hardware present is applied between two
        /// hardware acceleration changes; OnMenuDisplayIntensityChanged clears this flag after that
        /// first pass.
        /// </summary>
        private bool _isFirstBrightnessChange = true;
        /// <summary>
        /// Every page container collection built by the Initialize...Pages methods. It is searched
        /// by main level and menu id when a page or drop tab is shown, and walked by
        /// InitializeDropTabLabel.
        /// </summary>
        private readonly UserControlContainerCollections userControlContainerCollections = new UserControlContainerCollections();
        /// <summary>
        /// Assigned only in the constructor, and only on hardware flagged by
        /// PageHelper.IsBririlorHardware; null elsewhere.
        /// </summary>
        private readonly IJoystickControlModel joystickControls = null;
        /// <summary>
        /// Keeps NotifyMenuNotInList to one modal dialog at a time: set just before ShowDialog and
        /// cleared after it returns.
        /// </summary>
        private bool _isMenuNotInNodeListWindowPresent = false;
        /// <summary>
        /// Set by InitializeKnobComPort when the second listed USB device id is found.
        /// InitializeSystem then passes it to KnobHWInitialize and uses it to run the MCU info and
        /// init tools, so the port detection must come first.
        /// </summary>
        private bool isKayenneMCU = false;

        /// <summary>
        /// Together with endIndexClipstore, a half-open range of ExternalDevices slots treated as
        /// clip stores. With 28 and 31, slots 28, 29 and 30 are checked by UpdateClipstoreState and
        /// subscribed by SubscribeToClipStoreProperties, each loop also bounded by
        /// ExternalDevices.Count.
        /// </summary>
        private int startIndexClipstore = 28;
        private int endIndexClipstore = 31;

		/// <summary>
		/// Assigned as the constructor's first step, so Instance returns this window even while
		/// construction is still running.
		/// </summary>
		private static MMS_Window1 _instance;
		/// <summary>
		/// Created in OnLoaded with a five second interval. It runs only after
		/// OnTimerToEraseMessageBoxString starts it, and its tick stops it and blanks the main
		/// message window, so each start clears the window once.
		/// </summary>
		private DispatcherTimer TimerClock;
		/// <summary>
		/// UI dispatcher, captured before InitializeSystem because the device event lambdas
		/// registered there Invoke onto it.
		/// </summary>
		private Dispatcher _dispatcher;
		/// <summary>
		/// The frame singleton, initialised in InitializeSystem and published to XAML through an
		/// ObjectDataProvider.
		/// </summary>
		private Devices.Frame _frame;
		/// <summary>
		/// Builds UIUpdateMessage objects for drop tabs, sub-delegation and eDPM or clip store
		/// state. It is created only after InitializeComponent succeeds, so handlers that use it
		/// rely on construction having got that far.
		/// </summary>
		private MainWindowUpdateUIMessageFactory _updateUIMessageFactory;
        #endregion
        
        #region type create related member variables
        /// <summary>
        /// One-based ME and keyer numbers, combined into an E_DID name such as kDIDME1Keyer1. SPOP
        /// 'ME Only' and 'Keyer Only' events each replace one number and keep the other, so the
        /// pair tracks the last delegated ME and keyer.
        /// </summary>
        private int _SPOPiDPMME = 1;
        private int _SPOPiDPMKeyer = 1;
        #endregion
        #region constructor and destructor
		/// <summary>
		/// Initializes a new instance of the <see cref="MMS_Window1"/> class.
		/// </summary>
		public MMS_Window1()
		{
			// Done before any step that can fail, so code reached during initialisation through
			// Instance already sees this window.
			_instance = this;
			string systemStr = MMS_Master.Properties.Resources.MESSAGE_INIT_SYSTEM;
			try
			{
				// Culture is set before any localized text is read. The BME and eight-keyer flags
				// are read before InitializeSystem because Frame.Initialize takes Display8Keyers
				// from the model.
				Commons.EstablishCurrentCulture();
				CheckBMEsAnd8Keyers();
				// The dispatcher is stored, and shared with the device layer, before
				// InitializeSystem subscribes lambdas that Invoke onto it.
				_dispatcher = Dispatcher;
				Devices.Shared.Support.UIDispatcher = _dispatcher;
				systemStr = MMS_Master.Properties.Resources.MESSAGE_INIT_SYSTEM;
				// Window lifecycle handlers and splash text are set up only outside the designer.
				if (Commons.InDesigner == false)
				{
					Loaded += OnLoaded;
					ContentRendered += OnContentRendered;
					SourceInitialized += OnSourceInitialized;
					Closing += OnClosing;

					SplashScreen.SetCommentaryString(systemStr);
				}

				lock (_locker)
				{
					InitializeSystem();
				}
			}
			catch (Exception ex)
			{
                // A failure in either of the first two stages is logged with message and stack,
                // plus the inner exception's when present, then rethrown wrapped so that
                // construction aborts.
                systemStr = string.Format("MMS_Window1.InitializeSystem FAILED: {0} STACK: {1}",
                                          ex.Message, ex.StackTrace);
				if (ex.InnerException != null)
                    systemStr += string.Format(" INNER: {0} INNER STACK: {1}",
                                          ex.InnerException.Message, ex.InnerException.StackTrace);
				LogManager.LogException(systemStr, ex);
				throw new Exception(systemStr, ex);
			}
			try
			{
				systemStr = MMS_Master.Properties.Resources.MESSAGE_INIT_COMPONENT;
				if (Commons.InDesigner == false)
				{
					SplashScreen.SetCommentaryString(systemStr);
				}

				lock (_locker)
				{
					// InitializeComponent creates the named XAML elements used by the third stage:
					// content, tabContent, the nav controls and the message windows.
					InitializeComponent();
				}

				if (Commons.InDesigner == false)
				{
					SplashScreen.SetCommentaryString(systemStr);
				}
			}
			catch (Exception ex)
			{
				systemStr += string.Format(".InitializeComponent FAILED: {0} STACK: {1}",
				                          ex.Message, ex.StackTrace);
				if (ex.InnerException != null)
					systemStr += string.Format(" INNER: {0} INNER STACK: {1}",
					                           ex.InnerException.Message, ex.InnerException.StackTrace);
				LogManager.LogException(systemStr, ex);
				throw new Exception(systemStr, ex);
			}
			try
			{
				// Both objects need this window and its XAML panels, so they are created only
				// after InitializeComponent has succeeded.
				_updateUIMessageFactory = new MainWindowUpdateUIMessageFactory(this);
				_pageContentManager = new PageContentManager(content.Children, tabContent.Children);
				
				systemStr = MMS_Master.Properties.Resources.MESSAGE_LOADING_XML;

				if (Commons.InDesigner == false)
				{
					SplashScreen.SetCommentaryString(systemStr);
				}
				
				// The four navigation XML files are read by relative path and stored in MenuMgr
				// under fixed keys. InitializePages reads 'SWR' and 'eDPM' and
				// InitializeDropTabLabel reads 'QuickLink', so these loads must come first. A
				// missing file throws into the catch below, which ends the process.
				XmlDocument menuDoc = new XmlDocument();
				menuDoc.Load("SWR_Main_Nav.xml");
				MenuMgr.Instance.Add("SWR", menuDoc);

				menuDoc = new XmlDocument();
				menuDoc.Load("eDPM_Main_Nav.xml");
				MenuMgr.Instance.Add("eDPM", menuDoc);

				menuDoc = new XmlDocument();
				menuDoc.Load("QuickLinkTab.xml");
				MenuMgr.Instance.Add("QuickLink", menuDoc);

				menuDoc = new XmlDocument();
				menuDoc.Load("ShuttleProKeySettings.xml");
				MenuMgr.Instance.Add("ShuttlePro", menuDoc);

				systemStr = MMS_Master.Properties.Resources.MESSAGE_INIT_NAVMENU;

				if (Commons.InDesigner == false)
				{
					SplashScreen.SetCommentaryString(systemStr);
				}

				// Registers every page container, then builds the three drop tab columns for each
				// menu id those containers hold, so the order of these two calls matters.
				InitializePages();
				InitializeDropTabLabel();

				// Both login properties are fetched here but subscribed below only outside the
				// designer.
				DeviceProperty eicLoginDevice =
					SystemResources.Frame.EngSetups_Global.EICLoginOn as DeviceProperty;

				DeviceProperty eicLoginModeDevice =
					SystemResources.Frame.EngSetups_Global.EICLoginMode as DeviceProperty;

				// Only on hardware flagged by PageHelper.IsBririlorHardware. The joystick model
				// starts on the DID built from the one-based ME and keyer fields, both still 1
				// here, giving kDIDME1Keyer1, and on the currently selected menu.
				if (PageHelper.IsBririlorHardware)
				{
					joystickControls = new CBririlorJoystickControlModel();
					E_DID initialDID = 
						(E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", _SPOPiDPMME,_SPOPiDPMKeyer));
					string menuID = MMS_Window_Model.GetInstance().SelectedMenuID;
					joystickControls.InitializeControls(initialDID, menuID);
				}

				if (Commons.InDesigner == false)
				{
					eicLoginDevice.PropertyChanged += OnEICLoginOnChanged;
					
				}

				if (Commons.InDesigner == false)
				{
					eicLoginModeDevice.PropertyChanged += OnEICLoginModeChanged;
					// Both model messages are cleared before OnMsgChanged is attached on the next
					// lines, so this reset does not reach the secondary message window.
					MMS_Window_Model.GetInstance().Message = "";
					MMS_Window_Model.GetInstance().StaticMessage = "";
				}
				if (Commons.InDesigner == false)
				{
					MMS_Window_Model.GetInstance().PropertyChanged += OnMsgChanged;
				}
				// The theme is read before LoadGraphics, which picks the grey nav frame from it.
				bool isDarkTheme = false;
				Commons.GetConfig("DarkTheme", ref isDarkTheme);
				// Stored on the model so that LoadGraphics and bindings see the theme; the local
				// copy also selects the brush set at the end of this block.
				MMS_Window_Model.GetInstance().IsDarkTheme = isDarkTheme;
				if (Commons.InDesigner == false)
				{
					DeviceProperty menuDispIntensityDevice =
						SystemResources.Frame.Surface.MenuDisplayIntensity as DeviceProperty;

					// Intensity changes go to OnMenuDisplayIntensityChanged, which acts only when
					// knob hardware is present.
					menuDispIntensityDevice.PropertyChanged += OnMenuDisplayIntensityChanged;

					// Attaches the ME avatar, eDPM, suite, clip store, image store, shared
					// directory and auto-restore handlers. The eDPM subscription also calls its
					// handler once, so the initial state is queued.
					SubscribeToMEAvatarPropChanged();
					SubscribeToEDPMPropChanged();
					SubscribeToSuiteChanged();
					SubscribeToClipStoreProperties();
					SubscribeToImageStoreIPChanged();
					SubscribeToSharedDirectoryChanged();
					SubscribeToImageStoreAutoRestore();


					// Fixed working and log folders are created when absent.
					if (!Directory.Exists(@"C:\K_FRAME\user"))
					{
						Directory.CreateDirectory(@"C:\K_FRAME\user");
					}

					if (!Directory.Exists(@"C:\K-FrameLog"))
					{
						Directory.CreateDirectory(@"C:\K-FrameLog");
					}
					// Order matters here: ClearLocalMMSTemp deletes the three MMSTemp folders and
					// InitializeLocalMMSTemp recreates them, so each start begins with them empty.
					InitializeTempImageDir();
					ClearLocalMMSTemp();
					InitializeLocalMMSTemp();
					InitializeMacroTempDir();

					// LoadGraphics needs IsDarkTheme, set above, and the GraphicNavFrame element
					// created by InitializeComponent.
					LoadGraphics();
					// Removes WPF tablet devices unless the enableStylus setting is true;
					// OnPanelStatusChanged repeats this on each panel status change.
					DisableWPFTabletSupport();
					BuildSharedlDialogs();
					SetIsLinux();

					// Opens the engineering status page at startup. The id has three parts, which
					// ExecuteSwitchPageCommand requires.
					Commands.PageCommands.SwitchPageCommand.Execute("SWR:Eng_Setup:Status", this);

					// Without knob hardware, and unless the registry forces full screen, the
					// window gets a normal border, becomes resizable and is sized App.DisplayWidth
					// by App.DisplayHeight.
					if (!KnobHwControl.Instance.KnobHWAvailable() && !CsLib.GvRegistry.IsForcingFullScreen)
					{
						WindowStyle = WindowStyle.SingleBorderWindow;
						ResizeMode = ResizeMode.CanResize;
						Width = App.DisplayWidth;
						Height = App.DisplayHeight;
					}
				}

				// Ends a leftover converter, ffmpeg or ffprobe process. Only the first process
				// found under each name is killed.
				Process[] processes;
				processes = Process.GetProcessesByName("ImageStoreConverterApp");
				if (processes.Length != 0) processes[0].Kill();
				processes = Process.GetProcessesByName("ffmpeg");
				if (processes.Length != 0) processes[0].Kill();
				processes = Process.GetProcessesByName("ffprobe");
				if (processes.Length != 0) processes[0].Kill();

				// Brushes are written into application resources under fixed keys, replacing any
				// earlier values. The dark set uses a nav button border thickness of 1 and the
				// other set uses 3.
				if (isDarkTheme)
				{
					Color swrPanelColor = (Color) ColorConverter.ConvertFromString("#FF232b36");
					Application.Current.Resources["SWRPanelColor"] = new SolidColorBrush(swrPanelColor);

					Color swrColor = (Color) ColorConverter.ConvertFromString("#FF365488");
					Application.Current.Resources["SWRColor"] = new SolidColorBrush(swrColor);

					Color navButtonColor = (Color) ColorConverter.ConvertFromString("#FF333b46");
					Application.Current.Resources["NavButtonColor"] = new SolidColorBrush(navButtonColor);

					Color navPanelColor = (Color) ColorConverter.ConvertFromString("#FF242a36");
					Application.Current.Resources["NavPanelColor"] = new SolidColorBrush(navPanelColor);

					Color navButtonStrokeColor = Colors.Black;
					Application.Current.Resources["NavButtonStrokeColor"] = new SolidColorBrush(navButtonStrokeColor);
					Application.Current.Resources["NavButtonBorderThickness"] = new Thickness(1);
				}
				else
				{
					Color swrPanelColor = (Color) ColorConverter.ConvertFromString("#FF0A3734");
					Application.Current.Resources["SWRPanelColor"] = new SolidColorBrush(swrPanelColor);

					Color swrColor = (Color) ColorConverter.ConvertFromString("#FF006861");
					Application.Current.Resources["SWRColor"] = new SolidColorBrush(swrColor);

					Color navButtonColor = (Color) ColorConverter.ConvertFromString("#FF333333");
					Application.Current.Resources["NavButtonColor"] = new SolidColorBrush(navButtonColor);

					Color navPanelColor = (Color) ColorConverter.ConvertFromString("#FF252525");
					Application.Current.Resources["NavPanelColor"] = new SolidColorBrush(navPanelColor);

					Color navButtonStrokeColor = (Color) ColorConverter.ConvertFromString("#FF6E6E6E");
					Application.Current.Resources["NavButtonStrokeColor"] = new SolidColorBrush(navButtonStrokeColor);
					Application.Current.Resources["NavButtonBorderThickness"] = new Thickness(3);
				}
			}
			catch (Exception ex)
			{
				// A failure in the third stage is logged, shown in a message box and ends the
				// process with exit code 1 instead of rethrowing.
				systemStr = " MainWindow initialization FAILED: " + ex.Message + " STACK: " + ex.StackTrace;
				if (ex.InnerException != null)
					systemStr += " INNER: " + ex.InnerException.Message + " INNER STACK: " + ex.InnerException.StackTrace;
				LogManager.LogException(systemStr, ex);
				MessageBox.Show(ex.ToString());
				Environment.Exit(1);
			}
		}
		#endregion

		#region property
		/// <summary>
		/// Shared numeric and keyboard input dialogs, created by BuildSharedlDialogs during startup
		/// and reused through these static properties.
		/// </summary>
		public static SWR_Num_Input NumericInputDialog { get; private set; }
		public static SWR_Keyboard_Input KeyboardInputDialog { get; private set; }
		#endregion 

		/// <summary>
		/// Replaces both shared dialogs with new instances each time it runs; the constructor calls
		/// it once.
		/// </summary>
		public static void BuildSharedlDialogs()
		{

			MMS_Window1.NumericInputDialog = new SWR_Num_Input();
			MMS_Window1.KeyboardInputDialog = new SWR_Keyboard_Input();
		}

        // When in standalone mode, the PC may be running both the Menu and the Panel applications.
        // In this case (only), each of the applications will attempt to set up their own Wintab connecion.
        // In the case of any application connecting via wintab it is guaranteed that one will fail, and
        // multiple active WinTab connections are known to cause the Panel to
        // freeze up on a random Wintab Activate(0) from the Menu. (SoftKnobs no longer pick up events.)
        // This at least allows one (Panel in this case) to grab it and work normally, while the other
        // can still receive mouse input. This resolves the random freezing that occurred when both
        // were to compete for Wintab control at once.
        public static void DisableWPFTabletSupport()
        {
            // But in standalone mode, the Menu and Panel will run on the same box and they'll each want 
            // to load the wintab dll and whack the eraser button. This can lead to a failure to initialize
            // and eventual freezes in the Panel when the Menu and Panel ask for Activate(0) and Activate(1)
            // at different times.
            bool enableStylus = false;
            // When enableStylus is true, WPF keeps its tablet handling and nothing below runs.
            Commons.GetConfig("enableStylus", ref enableStylus);
            if (enableStylus == true)
            {
                return;
            }

            // Getting the collection of Tablets currently connected.
            System.Windows.Input.TabletDeviceCollection tabletDevices = System.Windows.Input.Tablet.TabletDevices;

			// Checking whether there are in fact any Tablets connected
			if (tabletDevices.Count > 0)
			{
				System.Type inputManagerType = typeof(System.Windows.Input.InputManager);

				// Getting the value of the internal static property StylusLogic
				// associated with the System.Windows.Input.InputManager
				// Type (or object if you work with non-static members) 
				object stylusLogicValue = inputManagerType.InvokeMember("StylusLogic", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty, null, System.Windows.Input.InputManager.Current, null);

				// Checking whether the value of the property is not null
				if (stylusLogicValue != null)
				{
					// Using remove operation for all tablets connected in order to invoke the
					// System.Windows.Input.StylusLogic.OnTabletRemoved method that
					// is private instance method and accessible through reflection
					System.Type stylusLogicType = stylusLogicValue.GetType();

					// The bailout counter allows 50 OnTabletRemoved calls in a row that remove
					// nothing. Each time TabletDevices.Count drops, the counter goes back to 50
					// and devCount follows the new count. With 2 tablets, a call that removes one
					// sets devCount to 1 and restores 50 tries; a count that never drops ends the
					// loop after 50 calls.
					int outerBailout = 50;
					int devCount = tabletDevices.Count;
					while (tabletDevices.Count > 0 && outerBailout > 0)
					{
						stylusLogicType.InvokeMember("OnTabletRemoved", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, stylusLogicValue, new object[] { (uint)0 });
						outerBailout--;
						if (devCount > tabletDevices.Count)
						{
							outerBailout = 50;
							devCount = tabletDevices.Count;
						}
						if(outerBailout <= 0)
							Tracer.Verbose("Bailing out of stylus disable");
					}
				}
			}
		}
        /// <summary>
        /// Copies the DisplayBMEs and Display8Keyers config flags into the model. The constructor
        /// runs this before InitializeSystem, which passes Display8Keyers to Frame.Initialize, and
        /// OnSystemModelPropertyChanged later copies it to the frame again.
        /// </summary>
        public void CheckBMEsAnd8Keyers()
        {
            bool enableFlag = false;
            Commons.GetConfig("DisplayBMEs", ref enableFlag);
            MMS_Window_Model.GetInstance().DisplayBMEs = enableFlag;

            enableFlag = false;
            Commons.GetConfig("Display8Keyers", ref enableFlag);
            MMS_Window_Model.GetInstance().Display8Keyers = enableFlag;
        }
		
		#region 

		/// <summary>
		/// Static access to the window most recently constructed; the getter reads it under
		/// syncLock, declared at the end of the class.
		/// </summary>
		public static MMS_Window1 Instance
		{
			get
			{
				lock (syncLock)
				{
					return _instance;
				}
			}
		}

		/// <summary>
		/// Picks the nav frame bitmap from the display height and theme, and loads it through a
		/// relative pack URI into the calling assembly's Resources folder. A height within 0.01 of
		/// 800 selects the 1280x800 image and any other height the 1280x768 one, each with a _grey
		/// variant for the dark theme. For example, height 768 with the dark theme gives
		/// '/&lt;assembly&gt;;component/Resources/NavFrame.1280x768_grey.png'. Load errors are
		/// logged and leave the frame image unchanged.
		/// </summary>
		public void LoadGraphics()
		{
			try
			{
			string callingAssemblyName = Assembly.GetCallingAssembly().GetName().Name;
			string uriString = "/" + callingAssemblyName + ";component/Resources/";

				string navfileNameForFrame =
					Math.Abs(App.DisplayHeight - 800.00) > .01 ? "NavFrame.1280x768.png" : "NavFrame.1280x800.png";
				if(MMS_Window_Model.GetInstance().IsDarkTheme)
					navfileNameForFrame =
					Math.Abs(App.DisplayHeight - 800.00) > .01 ? "NavFrame.1280x768_grey.png" : "NavFrame.1280x800_grey.png";
				uriString += navfileNameForFrame;
			
				BitmapImage graphicImage = new BitmapImage(new Uri(uriString, UriKind.Relative));
			
				this.GraphicNavFrame.Source = graphicImage;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}

		}
		#endregion
        
        #region event receiver
		/// <summary>
		/// Runs once the window has loaded. It binds the window to the model, prepares the clearing
		/// timer, hooks disk status and history/favourites clicks, and sets the first panel status
		/// text. It also loads the macro XML and image store backup state, and starts the
		/// dispatcher watchdog when the model enables it. Errors are shown, logged and rethrown.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			try
			{

				DataContext = MMS_Window_Model.GetInstance();

				TimerClock = new System.Windows.Threading.DispatcherTimer();
				TimerClock.Interval = TimeSpan.FromSeconds(5);
				TimerClock.Tick += TimerClock_Tick;

				DeviceProperty diskStatusMessageDevice =
					SystemResources.Frame.FileIO_Global.DiskStatusMessage as DeviceProperty;

				diskStatusMessageDevice.PropertyChanged += DiskStatusMessage_PropertyChanged;
				// No status text is set when the panel IP is empty or 0.0.0.0. Otherwise the text
				// follows the panel's IsConnected value at load time. The disconnected text must
				// be the localized NoPanelCom string, because OnPanelStatusChanged compares
				// against it to set IsPanelConnected.
				string ip = CsLib.GvRegistry.PanelIPAddress;
				if (string.IsNullOrEmpty(ip) || ip.Equals("0.0.0.0"))
				{
				}
				else if ((Boolean) Devices.Panel.Instance.IsConnected.Property == false)
				{
					OnPanelStatusChanged(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NoPanelCom").InnerText);
				}
				else
				{
					OnPanelStatusChanged(Devices.Shared.LocalizationManager.Instance.SelectSingleNode("//MMS_Master/Message/PanelConnect").InnerText);
				}

				His_Fav_Control.History_radio.Click += OnHisFavRadioClicked;
				His_Fav_Control.Favorites_radio.Click += OnHisFavRadioClicked;
				MMS_Window_Model.GetInstance().LoadMacroXML();

				MMS_Master.Pages.Macros.MacroEventPayloadMgr.Instance.LoadMacroEventPayloadXML();
				ImageStoreBackup_ViewModel.Instance.Init();
				// The watchdog handlers are attached only when IsDispatcherWatchdogOn is set, and
				// OnClosing detaches them under the same check.
				if (MMS_Window_Model.GetInstance().IsDispatcherWatchdogOn)
				{
					DispatcherWatchdog.GetInstance().DispatcherBlocked += MMS_Window1_DispatcherBlocked;
					DispatcherWatchdog.GetInstance().DispatcherUnblocked += MMS_Window1_DispatcherUnblocked;
					DispatcherWatchdog.GetInstance().Start();

				}


			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
				LogManager.LogException(ex);
				throw;
			}
		}

		/// <summary>
		/// Raised by the watchdog when the UI thread stops responding: logs the reported culprit
		/// and shows the global wait overlay, which stays until the unblocked event ends it.
		/// </summary>
		private void MMS_Window1_DispatcherBlocked(object sender, DispatcherWatchdog.DispatcherBlockEventArgs args)
		{
			LogManager.Warn(string.Format("DispatcherWatchdog caught UI lock at [{0}]", args.Culprit));
			MMS_Master.CustomControls.GlobalWait.DoWait("Someone is holding the UI thread...");//弹出进度框
		}

		/// <summary>
		/// Ends the wait overlay opened by the blocked handler.
		/// </summary>
		private void MMS_Window1_DispatcherUnblocked(object sender, EventArgs e)
		{
			LogManager.Warn("DispatcherWatchdog - release");
			MMS_Master.CustomControls.GlobalWait.EndWait();
		}

		/// <summary>
		/// Window position recorded at the first render; OnContentRendered is the only place these
		/// setters are called.
		/// </summary>
		public double CurrentTopPosition { get; private set; }
		public double CurrentLeftPosition { get; private set; }

		/// <summary>
		/// Runs after the first render. It closes the splash screen, starts the panel status
		/// message, and switches this window's HwndTarget to software-only rendering when the
		/// registry asks for it on this hardware. It then records the window's top-left position.
		/// </summary>
		private void OnContentRendered(object sender, EventArgs e)
		{
			try
			{
				SplashScreen.EndDisplay();
				Devices.Panel.Instance.InitStatusMessage();

				//hack to get around windows issue where the window becomes stale and no longer rendering.
				if (CsLib.GvRegistry.TryGetIsRenderingInSoftwareOnly(KnobHwControl.Instance.IsPCU))
				{
					var wpfWindow = PresentationSource.FromVisual(this) as HwndSource;
					HwndTarget target = wpfWindow.CompositionTarget;
					target.RenderMode = RenderMode.SoftwareOnly;
				}

				CurrentTopPosition = this.Top;
				CurrentLeftPosition = this.Left;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
				throw;
			}
		}

		/// <summary>
		/// Runs once the Win32 handle exists, the earliest point at which it can be passed on. The
		/// handle is registered with CPLProvider as the status window, and WndProc is hooked so
		/// that messages to this handle pass through it.
		/// </summary>
		private void OnSourceInitialized(object sender, EventArgs e)
		{
			try
			{
				SplashScreen.SetCommentaryString(MMS_Master.Properties.Resources.MESSAGE_REGISTER_WINDOW_MESSAGES);

				IntPtr windowHandler = new WindowInteropHelper(this).Handle;
				CplClient.CPLProvider.Instance.SetStatusHandle(windowHandler.ToInt32());
				HwndSource wpfWindow = System.Windows.Interop.HwndSource.FromHwnd(windowHandler);
				wpfWindow.AddHook(new System.Windows.Interop.HwndSourceHook(WndProc));
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
				throw;
			}
		}

		/// <summary>
		/// While an image store backup or restore is running, the user is asked first. Closing the
		/// dialog without choosing (index -1) or choosing continue (index 0) cancels the close and
		/// keeps the job, and the other button cancels the job. Otherwise, and after an abort,
		/// subscriptions are removed, devices are shut down and Environment.Exit(0) ends the
		/// process from inside the Closing handler.
		/// </summary>
		private void OnClosing(object sender, CancelEventArgs e)
		{
			if (ImageStoreBackup_ViewModel.Instance.IsBackuping == true)
			{
				var customDialog = new MMS_Custom_Dialog(
					LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Warning").InnerText,
					LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ConfirmExitFromBackup").InnerText,
					MMS_Custom_Dialog_Icon.Warning,
					new MMS_Custom_Dialog_Button_data[] { 
					new MMS_Custom_Dialog_Button_data{Display = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ConfirmContinueBackup").InnerText,IsDefault = false,IsCancel = true},
					new MMS_Custom_Dialog_Button_data{Display = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ConfirmAbortBackup").InnerText,IsDefault = true,IsCancel = false}
					});
					
					customDialog.Owner = Application.Current.MainWindow;
					customDialog.messageTextBox.FontSize = 15;
					customDialog.ShowDialog();

				if (customDialog.PressedButtonIndex == -1 || customDialog.PressedButtonIndex == 0)//continue bak
				{
					e.Cancel = true;//hold closing
					return ;
				}
				else //cancel backup
				{
					ImageStoreBackup_ViewModel.Instance.BackupCacheCancel();
				}

			}
			else if (ImageStoreBackup_ViewModel.Instance.IsRestoring == true)
			{
				var customDialog = new MMS_Custom_Dialog(
					LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Warning").InnerText,
					LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ConfirmExitFromRestore").InnerText,
					MMS_Custom_Dialog_Icon.Warning,
					new MMS_Custom_Dialog_Button_data[] { 
					new MMS_Custom_Dialog_Button_data{Display = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ConfirmContinueRestore").InnerText,IsDefault = false,IsCancel = true},
					new MMS_Custom_Dialog_Button_data{Display = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ConfirmAbortRestore").InnerText,IsDefault = true,IsCancel = false}
					});

					customDialog.Owner = Application.Current.MainWindow;
					customDialog.messageTextBox.FontSize = 15;
					customDialog.ShowDialog();
				if (customDialog.PressedButtonIndex == -1 || customDialog.PressedButtonIndex == 0)//continue
				{
					e.Cancel = true;
					return ;
				}
				else //Abort restore
				{
					ImageStoreBackup_ViewModel.Instance.RestoreCacheCancel();
				}

				
			}

			// An empty Invoke at Render priority returns only after the dispatcher has run the
			// queued work of higher priority, so pending UI updates are processed before teardown
			// starts.
			this.Dispatcher.Invoke(new Action(() =>
				{
				}),
				DispatcherPriority.Render);

			// Unsubscribing comes before PrepareForApplicationClose closes the frame and panel
			// that raise these events.
			UnSubscribeToEDPMPropChanged();
			UnSubscribeToSuiteChanged();
		    UnSubscribeToClipStoreProperties();
            UnSubscribeToSharedDirectoryChanged();
            PrepareForApplicationClose();

			if (MMS_Window_Model.GetInstance().IsDispatcherWatchdogOn)
			{
				DispatcherWatchdog.GetInstance().DispatcherBlocked -= MMS_Window1_DispatcherBlocked;
				DispatcherWatchdog.GetInstance().DispatcherUnblocked -= MMS_Window1_DispatcherUnblocked;
			}
			// Environment.Exit ends the process here, so the window's Closed event and later
			// shutdown handlers do not run.
			Environment.Exit(0);
		}

		/// <summary>
		/// Handles frame status text from Frame.SystemStatus and from WndProc. A leading '*' marks
		/// an active message that also opens an error dialog, and a leading '!' marks a warning
		/// that only enters the list. TrimStart drops every repeat of that one character, so
		/// '**Fan' becomes 'Fan', while '*!Fan' is active and keeps '!Fan'. Active messages and
		/// warnings are logged as errors; plain text only enters the main message list.
		/// </summary>
		private void OnSystemStatusChanged(string message)
		{
			try
			{
				bool isWarning = false;
				bool isMsgActive = false;
				if (message != "")
				{
					if (message.StartsWith("*"))
					{
						message = message.TrimStart('*');
						isMsgActive = true;
					}
					else if (message.StartsWith("!"))
					{
						message = message.TrimStart('!');
						isWarning = true;
					}

				}
				if (mainMessageWindow != null)
					mainMessageWindow.AddMessage(new MsgListItem(message, isMsgActive, isWarning));

				if (isMsgActive == true)
				{
					ShowMessage(isWarning, message);
				}
				if ((isMsgActive | isWarning) == true)
					LogManager.LogError(string.Format("[Frame]: {0}", message));
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Panel event adapter: a null message is ignored and any other message goes to
		/// OnPanelStatusChanged.
		/// </summary>
		private void PanelStatusChanged(object sender, Devices.Panel.PanelMessageEventArgs e)
		{
			if (e.PanelMessage != null)
			{
			    string panelMessage = e.PanelMessage;
                OnPanelStatusChanged(panelMessage);
			}
        }

        /// <summary>
        /// Shows the panel status as the static message and sets IsPanelConnected from the text.
        /// Only a message equal to the localized NoPanelCom text counts as disconnected; any other
        /// text counts as connected. Tablet devices are then removed again, queued on the UI
        /// dispatcher.
        /// </summary>
        private void OnPanelStatusChanged(string message)
        {
			try
			{
                MMS_Window_Model.GetInstance().StaticMessage = message;
				if (message.Equals(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NoPanelCom").InnerText))
				{
					MMS_Window_Model.GetInstance().IsPanelConnected = false;
				}
				else
				{
					MMS_Window_Model.GetInstance().IsPanelConnected = true;
				}
				LogManager.Log(string.Format("{0}: {1}", message, CsLib.GvRegistry.PanelIPAddress));
				this.Dispatcher.BeginInvoke(new ThreadStart(() => DisableWPFTabletSupport()));
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Re-initialises the panel at the registry's panel IP after a panel type change. On
		/// flagged hardware the frame address is sent again when the panel reports connected.
		/// </summary>
		private void PanelRefreshConnectionState()
		{
			Devices.Panel panel = Devices.Panel.Instance;
			if (panel != null)
			{
				panel.InitClasses(GvRegistry.PanelIPAddress);
				if (PageHelper.IsBririlorHardware && (bool)panel.IsConnected.Property == true)
				{
					panel.SendFrameAddress(CsLib.GvRegistry.FrameIPAddress, true);
				}
			}

			LogManager.Log(string.Format("Change in Panel Type Connection to {0}", GvRegistry.InstalledPanelType));
		}
		
	    /// <summary>
	    /// Shows knob hardware temperature messages, with msgs[0] as heading and msgs[1] as text.
	    /// The icon and log level come from comparing the heading with the localized Error and
	    /// Warning strings; any other heading keeps the dialog's default icon and logs nothing. The
	    /// window is restored first, and the dialog opens only when the main window is neither
	    /// minimized nor iconic.
	    /// </summary>
	    private void OnPanelKnobFrameErrorDetected(object[] msgs)
		{
			try
			{
				if (IsVisible == true)
				{

					WindowState = WindowState.Normal;
					var DialogBox = new Dialog_Box(msgs[0].ToString(), msgs[1].ToString(), MessageBoxButton.OK);
					DialogBox.Topmost = true;
					
					string eventheading = msgs[0].ToString();

					string eventMessage;
					eventMessage = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
				    string warningMesage =
				        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Warning").InnerText;
					if (eventheading == eventMessage)
					{
						DialogBox.MMS_Icon = DialogBoxIcon.Error;
						LogManager.LogError(msgs[1].ToString());
					}
					else if (eventheading == warningMesage)
					{
						DialogBox.MMS_Icon = DialogBoxIcon.Warning;
						LogManager.Log(string.Format("Warning {0} ", msgs[1].ToString()));
					}
					DialogBox.DialogBoxClicked +=
						new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
					DialogBox.Owner = Application.Current.MainWindow;
				    if (Application.Current.MainWindow.WindowState != WindowState.Minimized && !MMSMasterHelper.IsIconicWindow())
				    {
				        DialogBox.ShowDialog();
				    }
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

	    /// <summary>
	    /// Turns a panel hardware fault flag into a localized message. Each case picks a message
	    /// key from the flag's boolean value: the fault state opens a dialog, and the cleared state
	    /// only enters the main message list. Only the PCU fan cases, including the FaultInt ones,
	    /// count as warnings; power supply and temperature faults open an error dialog. Every
	    /// message found is logged as an error, cleared states included.
	    /// </summary>
	    private void OnPanelErrorStatus(object sender, Devices.Panel.PanelErrorStatusEventArgs e)
		{
			bool isWarning = false;
			bool isMessageNeedToBeUpdated = true;
			string errorMessageID = string.Empty;
			try
			{
				PanelDeviceProperty panelError = sender as PanelDeviceProperty;

			    // Message keys gain the prefix held in karerra for every panel type except the one
			    // compared here. For example, PCUFan1Fault set on another panel looks up
			    // '//MMS_Master/Message/' + prefix + 'PanelPCUFan1Slow'.
			    string karerra = MMS_Window_Model.GetInstance().PanelType == E_PanelType.KayennePanel
			                         ? string.Empty
			                         : "Karrera";

				switch (e.PanelError)
				{
					case PanelErrorMsg.PCUFan1Fault:
						{
							if (Convert.ToBoolean(panelError.Property) == true)
							{
								isWarning = true;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan1Slow", karerra);
							}
							else
							{
								isMessageNeedToBeUpdated = false;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan1OK", karerra);
							}
						}
						break; 
					case PanelErrorMsg.PCUFan2Fault:
						{
							if (Convert.ToBoolean(panelError.Property) == true)
							{
								isWarning = true;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan2Slow", karerra);
							}
							else
							{
								isMessageNeedToBeUpdated = false;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan2OK", karerra);
							}
						}
						break; 
					case PanelErrorMsg.PCUFan3Fault:
						{
							if (Convert.ToBoolean(panelError.Property) == true)
							{
								isWarning = true;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan3Slow", karerra);
							}
							else
							{
								isMessageNeedToBeUpdated = false;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan3OK", karerra);
							}
						}
						break; 
					case PanelErrorMsg.PS1FanFault:
						{
							if (Convert.ToBoolean(panelError.Property) == true)
							{
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPS1FanNotWork", karerra);
							}
							else
							{
								isMessageNeedToBeUpdated = false;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPS1FanWorking", karerra);
							}
						}
						break;
					// Unlike most cases, the fault message here is chosen when the value is false
					// and the OK message when it is true; PS2FailAlarm below works the same way.
					case PanelErrorMsg.PS1FailAlarm:
						{
							if (Convert.ToBoolean(panelError.Property) == false)
							{
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPS1NotPresent", karerra);
							}
							else
							{
								isMessageNeedToBeUpdated = false;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPS1Present", karerra);
							}
						}
						break; 
					case PanelErrorMsg.PS1Off:
						{
							if (Convert.ToBoolean(panelError.Property) == true)
							{
								errorMessageID =  string.Format("//MMS_Master/Message/{0}PanelPS1OFF", karerra);
							}
							else
							{
								isMessageNeedToBeUpdated = false;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPS1ON", karerra);
							}
						}
						break; 
					case PanelErrorMsg.PS2FanFault:
						{
							if (Convert.ToBoolean(panelError.Property) == true)
							{
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPS2FanNotWork", karerra);
							}
							else
							{
								isMessageNeedToBeUpdated = false;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPS2FanWorking", karerra);
							}
						}
						break;
					case PanelErrorMsg.PS2FailAlarm:
						{
							if (Convert.ToBoolean(panelError.Property) == false)
							{
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPS2NotPresent", karerra);
							}
							else
							{
								isMessageNeedToBeUpdated = false;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPS2Present", karerra);
							}
						}
						break; 
					case PanelErrorMsg.PS2Off:
						{
							if (Convert.ToBoolean(panelError.Property) == true)
							{
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPS2OFF", karerra);
							}
							else
							{
								isMessageNeedToBeUpdated = false;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPS2ON", karerra);
							}
						}
						break; 
					case PanelErrorMsg.PCUTempHi:
						{
							if (Convert.ToBoolean(panelError.Property) == true)
							{
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUTempHigh", karerra);
							}
							else
							{
								isMessageNeedToBeUpdated = false;
								errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUTempOK", karerra);
							}
						}
						break;
					    case PanelErrorMsg.PCUFan1FaultInt:
						    {
							    if (Convert.ToBoolean(panelError.Property) == true)
							    {
								    isWarning = true;
								    errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan1Fault", karerra);
							    }
							    else
							    {
								    isMessageNeedToBeUpdated = false;
								    errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan1FaultClear", karerra);
							    }
						    }
						    break; 
					    case PanelErrorMsg.PCUFan2FaultInt:
						    {
							    if (Convert.ToBoolean(panelError.Property) == true)
							    {
								    isWarning = true;
								    errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan2Fault", karerra);
							    }
							    else
							    {
								    isMessageNeedToBeUpdated = false;
								    errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan2FaultClear", karerra);
							    }
						    }
						    break; 
					    case PanelErrorMsg.PCUFan3FaultInt:
						    {
							    if (Convert.ToBoolean(panelError.Property) == true)
							    {
								    isWarning = true;
								    errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan3Fault", karerra);
							    }
							    else
							    {
								    isMessageNeedToBeUpdated = false;
								    errorMessageID = string.Format("//MMS_Master/Message/{0}PanelPCUFan3FaultClear", karerra);
							    }
						    }
						    break; 
				}
				// Nothing is shown or logged unless a key was chosen and the localization XML has
				// a node for it.
				XmlNode node = LocalizationMgr.Instance.SelectSingleNode(errorMessageID);
				if (!string.IsNullOrEmpty(errorMessageID) && node != null)
				{
					if (isMessageNeedToBeUpdated)
                    {
                        ShowMessage(isWarning, node.InnerText);
                    }
					else
					{
                        mainMessageWindow.AddMessage(new MsgListItem(node.InnerText, false, false));
					}
                    
					LogManager.LogError(node.InnerText);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

	    /// <summary>
	    /// Panel knob turns go to the page in the drop-down tab when one is open, otherwise to the
	    /// main page; with neither page present nothing happens.
	    /// </summary>
	    private void OnPanelKnobEvent(object sender, Devices.Panel.PanelKnobEventArgs e)
		{
			PageBase p = _pageContentManager.CurrentTabPage != null ? _pageContentManager.CurrentTabPage : _pageContentManager.CurrentPage;
			if (p != null)
				p.OnPanelKnobTrigger(e.Index, e.Value);
		}

		/// <summary>
		/// Only the exact string 'Connected' counts as connected, and any other status text shows
		/// the disconnected message. The clip store IP is logged with it.
		/// </summary>
		private void OnClipStoreStatusChanged(string message)
		{
			try
			{
				string msg = string.Empty;
				if (message == "Connected")
				{
					msg = Devices.Shared.LocalizationManager.Instance.SelectSingleNode("//MMS_Master/Message/ClipStoreConnected").InnerText;
				}
				else
				{
					msg =Devices.Shared.LocalizationManager.Instance.SelectSingleNode("//MMS_Master/Message/ClipStoreDisconnected").InnerText;                    
				}
                
                MMS_Window_Model.GetInstance().StaticMessage = msg;
				LogManager.Log(string.Format("{0}: {1}", msg, PageHelper.IPToString(SystemResources.Frame.SystemConfig_Global.ClipStoreIPAddress)));
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Runs on the UI thread when the frame reports a still store IP. The server is initialised
		/// with that IP before the image list subscribes.
		/// </summary>
		private void OnStillStoreIPSet(string ip)
		{
			try
			{
                Devices.StillStoreServer.Instance.Initialize(ip);

				SystemResources.Frame.ImageList.Subscribe();

			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

	    /// <summary>
	    /// Acts on the menu display intensity property only when knob hardware is present. The
	    /// first such change is applied with the hardware acceleration level set to 0 and then back
	    /// to 5; later changes are applied directly.
	    /// </summary>
	    protected void OnMenuDisplayIntensityChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
			    if (KnobHwControl.Instance.KnobHWAvailable())
			    {
			        if (_isFirstBrightnessChange)
			        {
			            MenuAppearance.ChangeHWAccelerationLevel(0);
			            SystemResources.Frame.Surface.OnMenuDisplayIntensityPropertyChanged();
			            MenuAppearance.ChangeHWAccelerationLevel(5);
			            _isFirstBrightnessChange = false;
			        }
			        else
			        {
			            SystemResources.Frame.Surface.OnMenuDisplayIntensityPropertyChanged();
			        }
			    }
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Clicking either the History or Favorites radio collapses both message windows.
		/// </summary>
		private void OnHisFavRadioClicked(object sender, RoutedEventArgs e)
		{
			try
			{
				CloseMessageWindows();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
		
		
		#endregion

        #region 

		/// <summary>
		/// Re-initialises the clip store when the property with PID 0x1199 changes and server
		/// control is enabled. The uint goes through IPAddress(long), which takes the low byte as
		/// the first octet, so 0x0100007F yields 127.0.0.1.
		/// </summary>
		private void clipStoreIpAddProp_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				IProperty prop = sender as IProperty;
				if ((int)prop.PID == 0x1199)
				{
					bool isEnabled = Convert.ToBoolean(SystemResources.Frame.SystemConfig_Global.ServerControlEnable.Property);
					if (isEnabled == true)
					{
						uint ip = Convert.ToUInt32(prop.Property);
						string stringIP = new System.Net.IPAddress(ip).ToString();
						InitializeClipStore(stringIP);
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Watches the property with PID 0x1C21. Turning it on connects the clip store at the
		/// configured IP, converted as in the handler above, and turning it off closes the clip
		/// store.
		/// </summary>
		private void serverCtrlEnableProp_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				IProperty prop = sender as IProperty;
				if ((int)prop.PID == 0x1C21)
				{
					bool isEnabled = Convert.ToBoolean(prop.Property);
					if (isEnabled == true)
					{
						uint ip = Convert.ToUInt32(SystemResources.Frame.SystemConfig_Global.ClipStoreIPAddress.Property);
						string stringIP = new System.Net.IPAddress(ip).ToString();
						InitializeClipStore(stringIP);
					}
					else
					{
						Devices.ClipStore.Instance.Close();
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
		/// <summary>
		/// Does nothing when the clip store already uses this IP. Otherwise the connection handler
		/// is removed first, so it is never attached twice. The store is initialised and the
		/// handler re-attached only when NumOfEnabledClipStore is 2 or 4; any other count leaves
		/// the store uninitialised and without the handler.
		/// </summary>
		private static void InitializeClipStore(string stringIP)
		{
			if (Devices.ClipStore.Instance.ClipStoreIP == stringIP) return;
			Devices.ClipStore.Instance.IsConnectedChangedEvent -= Instance_IsConnectedChangedEvent;

			if (Devices.ClipStore.Instance.NumOfEnabledClipStore == 2 ||
			    Devices.ClipStore.Instance.NumOfEnabledClipStore == 4)
			{
				Devices.ClipStore.Instance.Initialize(stringIP);
				Devices.ClipStore.Instance.IsConnectedChangedEvent += Instance_IsConnectedChangedEvent;
			}
		}

		/// <summary>
		/// Clip store connection callback; disconnects are ignored. On connect, an
		/// Extra_ClipStore_Fastcue app setting equal to 'on', in any letter case, puts channels 0
		/// to NumOfEnabledClipStore-1 into fast cue, so a count of 4 sets four channels. The
		/// window's clip store flag is then recomputed through Instance.
		/// </summary>
		static void Instance_IsConnectedChangedEvent(bool status)
		{
			if (status == false) return;

			var preFastCueControl = System.Configuration.ConfigurationManager.AppSettings["Extra_ClipStore_Fastcue"];
			if (!string.IsNullOrEmpty(preFastCueControl) && string.Compare(preFastCueControl, "on", true) == 0)
			{
				for (int i = 0; i < Devices.ClipStore.Instance.NumOfEnabledClipStore; i++)
					Devices.ClipStore.Instance.SetChannelToFastCue(i);
			}
			Instance.UpdateClipstoreState();
		}
        #endregion
        #region
		/// <summary>
		/// Mirrors model message changes into the secondary message window, re-posting itself at
		/// Send priority when raised off the UI thread. Texts are compared with all dots removed.
		/// When the window's message ends up empty, a blank entry is added as well.
		/// </summary>
		protected void OnMsgChanged(object sender, PropertyChangedEventArgs e)
		{

			try
			{
				if (this.Dispatcher != null && this.Dispatcher.CheckAccess() == false)
				{
					this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new MsgChangedrCallBackParameter(OnMsgChanged), sender, e);
				}
				else
				{
					string oldMessage;
					if (e.PropertyName == "Message")
					{
						oldMessage = secMessageWindow.Message;
						string msg = MMS_Window_Model.GetInstance().Message;

						secMessageWindow.Message = msg;

						// Between these two branches, a non-empty Message is added whether or not
						// it matches the old text apart from dots; for example, 'Saving..' after
						// 'Saving.' is still added. An empty Message after non-empty text adds
						// nothing here.
						if (oldMessage == null || (msg != "" && msg.Replace(".", "") != oldMessage.Replace(".", "")))
						{
							secMessageWindow.AddMessage(new MsgListItem(msg));
						}
						else if (oldMessage == "" || msg.Replace(".", "") == oldMessage.Replace(".", ""))
						{
							secMessageWindow.AddMessage(new MsgListItem(msg));
						}
					}
					else if (e.PropertyName == "StaticMessage")
					{
						oldMessage = secMessageWindow.Message;
						string msg = MMS_Window_Model.GetInstance().StaticMessage;

						secMessageWindow.Message = msg;

						// A StaticMessage is added only when the old text was null or the new text
						// is non-empty and differs apart from dots, so 'Panel OK.' after 'Panel
						// OK' replaces the shown text without a new list entry.
						if (oldMessage == null || (msg != "" && msg.Replace(".", "") != oldMessage.Replace(".", "")))
						{
							secMessageWindow.AddMessage(new MsgListItem(msg));
						}
					}
					if (secMessageWindow.Message == "")
					{
						secMessageWindow.AddMessage(new MsgListItem(""));
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

	    /// <summary>
	    /// Routes disk status text into the model, ignoring empty text. Text containing LOAD
	    /// COMPLETE or SAVE COMPLETE, in any case, also sets Message with a 'Temporary files: '
	    /// prefix. The exact text 'Clearing Registers' goes to Message, and every other text,
	    /// including the complete messages, becomes the StaticMessage.
	    /// </summary>
	    private void DiskStatusMessage_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				IProperty prop = sender as IProperty;

				if (prop.Property.ToString() != string.Empty)
				{
					LogManager.Log(string.Format("DiskStatusMessage_PropertyChanged Message:{0}", prop.Property));

					string value = prop.Property.ToString().ToUpper();
					if (value.Contains("LOAD COMPLETE") || value.Contains("SAVE COMPLETE"))
					{
						MMS_Window_Model.GetInstance().Message = "Temporary files: " + prop.Property.ToString();
					}

					if (prop.Property.ToString().Equals("Clearing Registers"))
					{
						MMS_Window_Model.GetInstance().Message = prop.Property.ToString();
					}
					else
					{
						MMS_Window_Model.GetInstance().StaticMessage = prop.Property.ToString();
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Starts the five second timer whose single tick blanks the main message window.
		/// </summary>
		private void OnTimerToEraseMessageBoxString()
		{
			try
			{
				this.TimerClock.Start();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		private void TimerClock_Tick(object sender, EventArgs e)
		{
			try
			{
				TimerClock.Stop();

				this.mainMessageWindow.AddMessage(new MsgListItem(""));
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
		#endregion
        
        #region

		/// <summary>
		/// On any login mode other than Disable, attaches OnSystemModelPropertyChanged once and
		/// calls it at once with the current SystemModel, so the model is checked without waiting
		/// for a change. The login state is then re-applied.
		/// </summary>
		protected void OnEICLoginModeChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				if (SystemResources.Frame.EngSetups_Global.EICLoginMode.Property != null)
				{
					SharedEnums.eAccessMapID accessMapID = (SharedEnums.eAccessMapID) Enum.Parse(typeof (SharedEnums.eAccessMapID), SystemResources.Frame.EngSetups_Global.EICLoginMode.Property.ToString());
					if (accessMapID != SharedEnums.eAccessMapID.Disable && !_isSysModelSubscribed)
					{
						_isSysModelSubscribed = true;
						DeviceProperty sysModeDevice =
						SystemResources.Frame.SystemSwitcher_Global.SystemModel as DeviceProperty;
						sysModeDevice.PropertyChanged += OnSystemModelPropertyChanged;
						OnSystemModelPropertyChanged(SystemResources.Frame.SystemSwitcher_Global.SystemModel, null);
					}
				}
				OnEICLoginChanged();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Any change of the login-on flag re-applies the login state through OnEICLoginChanged.
		/// </summary>
		protected void OnEICLoginOnChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				OnEICLoginChanged();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Folds each group of equivalent access map ids onto one value. For example, Engineer3 and
		/// OperatorFullMinusVitalUtil both become OperatorFullMinusVitalUtil, and Disable, Operator
		/// and SupFull become OperatorLowUserLevel. Values not listed are returned unchanged.
		/// </summary>
		private eAccessMapID NormalizeAccessMapID(eAccessMapID accessMapID)
		{		
			eAccessMapID normalizedAccessMapID = accessMapID;

			switch(accessMapID)
			{
				case eAccessMapID.Disable:
				case eAccessMapID.Operator:
				case eAccessMapID.SupFull:
				case eAccessMapID.OperatorLowUserLevel:
					normalizedAccessMapID = eAccessMapID.OperatorLowUserLevel;
					break;
				case eAccessMapID.HigherUserLevee:
				case eAccessMapID.OperatorHigherUserLevel:
					normalizedAccessMapID = eAccessMapID.OperatorHigherUserLevel;
					break;
				case eAccessMapID.Engineer1:
				case eAccessMapID.SupFullMinusVitalUtil:
					normalizedAccessMapID = eAccessMapID.SupFullMinusVitalUtil;
					break;
				case eAccessMapID.Engineer2:
				case eAccessMapID.SupFullMinusKritikalUtil:
					normalizedAccessMapID = eAccessMapID.SupFullMinusKritikalUtil;
					break;
				case eAccessMapID.Engineer3:
				case eAccessMapID.OperatorFullMinusVitalUtil:
					normalizedAccessMapID = eAccessMapID.OperatorFullMinusVitalUtil;
					break;
				case eAccessMapID.Engineer4:
				case eAccessMapID.OperatorFullMinusKritikalUtil:
					normalizedAccessMapID = eAccessMapID.OperatorFullMinusKritikalUtil;
					break;
				case eAccessMapID.Engineer5:
				case eAccessMapID.OperatorFull:
					normalizedAccessMapID = eAccessMapID.OperatorFull;
					break;
				case eAccessMapID.Engineer6:
				case eAccessMapID.SupLowUserLevel:
					normalizedAccessMapID = eAccessMapID.SupLowUserLevel;
					break;
			}
			return normalizedAccessMapID;
		}

		/// <summary>
		/// Acts only when login is off. It sends a login request with an empty password, a session
		/// time of 0 and the normalised login mode, and records that mode in SystemResources.
		/// IsMenuInNodeList is taken from the raw mode, before Disable is folded into
		/// OperatorLowUserLevel; when it is false, the user is told on the UI thread.
		/// </summary>
		private void OnEICLoginChanged()
		{
			if (SystemResources.Frame.EngSetups_Global.EICLoginOn.Property != null && (Boolean)SystemResources.Frame.EngSetups_Global.EICLoginOn.Property == false)
			{
				// The empty password becomes the single byte 0, so the length sent with the
				// request is 1.
				byte[] password = BuildByteString(string.Empty);
				SystemResources.Frame.EngSetups.EngLogon.EICTimePerSession.Property = (short) 0;

				if(SystemResources.Frame.EngSetups_Global.EICLoginMode.Property != null)
				{
					var accessMapID = (eAccessMapID) Enum.Parse(typeof(eAccessMapID), SystemResources.Frame.EngSetups_Global.EICLoginMode.Property.ToString());

					MMS_Window_Model.GetInstance().IsMenuInNodeList = accessMapID != eAccessMapID.Disable;

					eAccessMapID normalizedAccessMapID = NormalizeAccessMapID(accessMapID);
					SystemResources.Frame.EngSetups.EngLogon.EICLoginMode.Property = (short)normalizedAccessMapID;
					SystemResources.EICLoginMode = normalizedAccessMapID;
					SystemResources.Frame.EngSetups.SendEICLoginRequest(password, (short)password.Length);

					if (!MMS_Window_Model.GetInstance().IsMenuInNodeList)
					{
						Dispatcher.Invoke(new Action(NotifyMenuNotInList));
					}
				}
			}
		}

	    /// <summary>
	    /// Sets the not-in-node-list static message and queues a caution dialog at Background
	    /// priority, unless one is already open or the main window is minimized or iconic. If the
	    /// main window has not loaded yet, the method runs again from its Loaded event.
	    /// </summary>
	    private void NotifyMenuNotInList()
	    {
	        if (Application.Current.MainWindow.IsLoaded)
	        {
	            string originalmessage = LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/Message/Caution");
	            string message = LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/Message/MenuNotInNodeList");
	            MMS_Window_Model.GetInstance().StaticMessage = message;

	            var dialogBox = new Dialog_Box(originalmessage, message, MessageBoxButton.OK);
	            dialogBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
	            dialogBox.Owner = Application.Current.MainWindow;
	            dialogBox.Topmost = true;
	            dialogBox.MMS_Icon = DialogBoxIcon.Caution;

	            if (Application.Current.MainWindow.WindowState != WindowState.Minimized && !MMSMasterHelper.IsIconicWindow())
	            {
	                Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
	                    {
	                        if (!_isMenuNotInNodeListWindowPresent)
	                        {
	                            _isMenuNotInNodeListWindowPresent = true;
	                            dialogBox.ShowDialog();
	                            _isMenuNotInNodeListWindowPresent = false;
	                        }
	                    }));
	            }
	        }
	        else
	        {
	            Application.Current.MainWindow.Loaded += (s, e) =>
	                {
	                    Dispatcher.Invoke(new Action(NotifyMenuNotInList));
	                };
	        }
	    }

		/// <summary>
		/// ASCII bytes of the password followed by a null terminator; 'ab' gives three bytes 0x61
		/// 0x62 0x00. Returns null after logging when encoding throws.
		/// </summary>
		private byte[] BuildByteString(String sPassword)
		{
			try
			{
				return System.Text.Encoding.ASCII.GetBytes(sPassword + "\0");
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
				return null;
			}
		}
        #endregion

        #region drop tab

		

		/// <summary>
		/// Collapses both message windows; called before page and drop tab changes.
		/// </summary>
		private void CloseMessageWindows()
		{
			mainMessageWindow.Collapse();
			secMessageWindow.Collapse();
		}

		/// <summary>
		/// For each non-empty menu id of each registered page collection, builds drop tab columns 1
		/// to 3 from the QuickLink XML and stores them under that id. Does nothing when QuickLink
		/// was not loaded; an exception stops the remaining ids and is logged.
		/// </summary>
		private void InitializeDropTabLabel()
		{
			try
			{
				XmlDocument quickLinkDoc;
				if (MenuMgr.Instance.TryGet("QuickLink", out quickLinkDoc))
				{
					foreach (UserControlContainerCollection userControlContainerCollection in userControlContainerCollections)
					{
						foreach (string menuID in userControlContainerCollection.UserControlContainerNames)
						{
							if (!string.IsNullOrEmpty(menuID))
							{
								DropTabContainerCollection dropTabCol = new DropTabContainerCollection();
								InitializeDropTabColumn(dropTabCol, 1, menuID, quickLinkDoc);
								InitializeDropTabColumn(dropTabCol, 2, menuID, quickLinkDoc);
								InitializeDropTabColumn(dropTabCol, 3, menuID, quickLinkDoc);
								DropTabContainerCollections.Instance.Add(menuID, dropTabCol);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Reads one column's tab id, sub-page id and label; each is empty when the XML has no
		/// matching node.
		/// </summary>
		private void InitializeDropTabColumn(DropTabContainerCollection dropTabCol, int index, string menuID, XmlDocument quickLinkDoc)
		{
			string tabID = GetDropTabId(quickLinkDoc, index, menuID);
			string subPageID = GetDropTabSubPageId(quickLinkDoc, index, menuID);
			string tabLabel = GetDropTabLabel(quickLinkDoc, index, menuID);

			dropTabCol.AddDropTabContainer(index, new DropTabContainer(tabID, subPageID, tabLabel));
		}

		private string GetDropTabId(XmlDocument quickLinkDoc, int index, string menuID)
		{
			string dropTabID = string.Empty;
			string path = string.Format("//QuickLink/Page[@ID = '{0}']/Tab{1}/@ID", menuID, index);
			XmlNode dropTabIDNode = quickLinkDoc.SelectSingleNode(path);
			if (dropTabIDNode != null)
			{
				dropTabID = dropTabIDNode.InnerText;
			}
			return dropTabID;
		}

		/// <summary>
		/// Same lookup one level down: the ID attribute of the column's SubPage element.
		/// </summary>
		private string GetDropTabSubPageId(XmlDocument quickLinkDoc, int index, string menuID)
		{
			string subPageID = string.Empty;
			string path = string.Format("//QuickLink/Page[@ID = '{0}']/Tab{1}/SubPage/@ID", menuID, index);
			XmlNode dropTabIDNode = quickLinkDoc.SelectSingleNode(path);
			if (dropTabIDNode != null)
			{
				subPageID = dropTabIDNode.InnerText;
			}
			return subPageID;
		}

		/// <summary>
		/// The Label attribute holds a key rather than display text. A non-empty value is looked up
		/// under //MMS_Master/DropTabLabel/ in the localization XML, and that node's text is
		/// returned.
		/// </summary>
		private string GetDropTabLabel(XmlDocument quickLinkDoc, int index, string menuId)
		{
			string menuTabLabel = string.Empty;
			string path = string.Format("//QuickLink/Page[@ID = '{0}']/Tab{1}/@Label", menuId, index);
			XmlNode dropTabLabelNode = quickLinkDoc.SelectSingleNode(path);
			if (dropTabLabelNode != null)
			{
				string labelName = dropTabLabelNode.InnerText;
				if (!string.IsNullOrEmpty(labelName))
				{
					string localizedXmlPath = "//MMS_Master/DropTabLabel/" + labelName;
					XmlNode labelNode = LocalizationMgr.Instance.SelectSingleNode(localizedXmlPath);
					menuTabLabel = labelNode.InnerText;
				}
			}
			return menuTabLabel ;
		}

		/// <summary>
		/// Refreshes the drop tab labels for a menu id; an id with no stored columns leaves the
		/// labels as they are.
		/// </summary>
		private void ShowDropTabLabel(string menuId)
		{
			try
			{
				DropTabContainerCollection tabContainerCol = null;
				if (DropTabContainerCollections.Instance.TryGetValue(menuId, out tabContainerCol))
				{
					DropTab.UpdateLabels(tabContainerCol);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// A drop tab press does not change the page here; outside design mode a message built by
		/// the factory is queued on UIUpdater's drop tab queue.
		/// </summary>
		private void OnDropTabDown(object sender, DropTabEventArgs e)
		{
			if (!CsLib.DesignerProperties.IsInDesignMode)
			{
				var updateMessage = _updateUIMessageFactory.CreateDropTabDownMessage(e.TabNumber);
                UIUpdater.Instance.MessageQueue.AddDropTabMessage(updateMessage);
			}
		}

		/// <summary>
		/// The release is queued the same way.
		/// </summary>
		private void OnDropTabUp(object sender, DropTabEventArgs e)
		{
			if (!CsLib.DesignerProperties.IsInDesignMode)
			{
				var updateMessage = _updateUIMessageFactory.CreateDropTabUpMessage(e.TabNumber);
                UIUpdater.Instance.MessageQueue.AddDropTabMessage(updateMessage);
			}
		}




		/// <summary>
		/// Opens drop tab tabNo for the current menu. It maps the column's container id to a page,
		/// shows that page in the drop-down area and selects its sub-page when the column names
		/// one. IsDropTabDropping is true while this runs, and DropTabStatus becomes true on
		/// success. With no current menu id nothing is shown; errors are logged and rethrown.
		/// </summary>
		public void DoDropTabDown(int tabNo)
		{
			try
			{
				CloseMessageWindows();
				MMS_Window_Model.GetInstance().IsDropTabDropping = true;

				string menuId = this._pageContentManager.CurrentMenuID;

				if (!string.IsNullOrEmpty(menuId))
				{
					DropTabContainerCollection dropTabContainerCol = DropTabContainerCollections.Instance[menuId];
					DropTabContainer dropTabContainer = dropTabContainerCol.GetDropTabContainer(tabNo);
					this.PopulateDropDownContentControl(dropTabContainer.ID);

					if (!string.IsNullOrEmpty(dropTabContainer.SubPageID))
					{
						_pageContentManager.CurrentTabPage.SelectDropTabMenu(dropTabContainer.SubPageID);
					}
					MMS_Window_Model.GetInstance().DropTabStatus = true;
					MMS_Window_Model.GetInstance().IsDropTabDropping = false;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
				throw;
			}
		}



		
		/// <summary>
		/// Closes the drop tab: collapses the message windows, removes the drop-down page and
		/// clears DropTabStatus. tabNo is not used.
		/// </summary>
		public void DoDropTabUp(int tabNo)
		{
			try
			{
				CloseMessageWindows();

				_pageContentManager.ClearPageInDropDownTab();

				MMS_Window_Model.GetInstance().DropTabStatus = false;
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}


		/// <summary>
		/// Sets IsEDPMEnabled to the first eDPM's IsEnabled value when its IsEnabledPresent
		/// property has a value. When that is false or absent, the result is whether the ME
		/// assignment list has an entry with logical device id 0x200000A for the current suite. The
		/// list is copied under its data lock before the search.
		/// </summary>
		public void UpdateEDPMState()
		{
			bool status = false;

			if (SystemResources.Frame.EDPM[0].IsEnabledPresent.Property != null)
			{
			    status = Convert.ToBoolean(SystemResources.Frame.EDPM[0].IsEnabled.Property);
			}

			if (!status)
			{
				if (SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property != null)
				{
					SuiteIDType currentSuite = (SuiteIDType) Enum.ToObject(typeof (SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property);

					ResourceAcquisition.MixEffectAssignmentList meList = SystemResources.Frame.ResourceAcquisition.MixEffects;
					using (meList.DataLock.AcquireLock())
					{
						List<ResourceAcquisition.PhysicalResourceAssignmentListItem> meAssignments =
							meList.ItemList.ToList();
						if (meAssignments != null)
						{
							ResourceAcquisition.PhysicalResourceAssignmentListItem edpmForSuiteAssignment =
								meAssignments.Find(a => (int)a.LogicalDeviceID == 0x200000A && a.Suite == currentSuite);

							status = edpmForSuiteAssignment != null;
						}
					}
				}
			}

			MMS_Window_Model.GetInstance().IsEDPMEnabled = status;
		}

		/// <summary>
		/// Sets IsClipStoreEnabled. It is true only when the clip store is connected and at least
		/// one slot in the clip store range is marked existing through Extra.IsEnabled, is Enabled,
		/// and reports EN_STATUS_CONNECTED. A slot whose status cannot be converted is skipped.
		/// </summary>
		public void UpdateClipstoreState()
		{
			bool state = false;

			if (Devices.ClipStore.Instance != null && Devices.ClipStore.Instance.IsConnected)
			{
				for (int i = startIndexClipstore; i < SystemResources.Frame.ExternalDevices.Count && i < endIndexClipstore; ++i)
				{
					Devices.ExternalDevice clipstore = SystemResources.Frame.ExternalDevices[i];

					string externalDeviceName = Convert.ToString(clipstore.Extra.LogicalDeviceName.Property);

					bool isExistingStillStore = Convert.ToBoolean(clipstore.Extra.IsEnabled.Property);

					if (isExistingStillStore == false)
					{
						continue;
					}

					bool isClipStoreEnabled =
						Convert.ToBoolean(clipstore.Enabled.Property);


					try
					{
						int status = Convert.ToInt32(clipstore.Extra.Status.Property);
						if (status == (int)ExternalDevice.ExternalDeviceStatus.EN_STATUS_CONNECTED && isClipStoreEnabled)
						{
							state = true;
						}
					}
					catch
					{

					}

				}
			}
			
			if (state)
			{
				MMS_Window_Model.GetInstance().IsClipStoreEnabled = true;
			}
			else
			{
				MMS_Window_Model.GetInstance().IsClipStoreEnabled = false;
			}
		}
        

		/// <summary>
		/// When a drop tab is open, collapses the message windows and resets DropTabStatus and
		/// DropTabNo to 0; PopulateContentControl calls this before showing a page.
		/// </summary>
		private void OnExecuteDropTabUp()
		{
			try
			{
				if(MMS_Window_Model.GetInstance().DropTabStatus)
				{
					CloseMessageWindows();

					MMS_Window_Model.GetInstance().DropTabStatus = false;
					MMS_Window_Model.GetInstance().DropTabNo = 0;
				}


			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Shows a page in the drop-down area. The id goes through GetUserChildLevel and its main
		/// level, and when no container matches, the area is cleared instead.
		/// </summary>
		private void PopulateDropDownContentControl(string menuId)
		{
			try
			{
				string dropDownMenuID = this.GetUserChildLevel(menuId);
				string mainlevelId = SystemResources.GetMainLevel(dropDownMenuID);

				IUserControlContainer userControlContain = this.userControlContainerCollections.Find(mainlevelId, dropDownMenuID);

				if (userControlContain != null)
				{
					this._pageContentManager.ShowPageInDropDownTab(userControlContain, menuId);
				}
				else
				{
					this._pageContentManager.ClearPageInDropDownTab();
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Maps menu ids that reuse another page onto the id whose container is registered, so
		/// 'SWR:Keyer:Mattes' becomes 'SWR:ME:Mattes'. Any id missing from the table is returned as
		/// given. The table is rebuilt on each call.
		/// </summary>
		private string GetUserChildLevel(string menuId)
		{
			string userMenuId;
			Dictionary<string, string> menuIdMap = new Dictionary<string,string>{                                                                      
				{"SWR:Wipes:Mattes", "SWR:ME:Mattes"},
				{"SWR:Keyer:Mattes", "SWR:ME:Mattes"},
				{"eDPM:Source_Ops:eDPM","SWR:Source_Ops:eDPM"},
				{"eDPM:Wipes:Mattes","eDPM:Keyer:Mattes"},
				{"SWR:Eng_Setup:Save_Load","SWR:File_Ops:Eng_Setup"},
				{"eDPM:File_Ops:eDPM_Files","SWR:File_Ops:eDPM"},
				{"eDPM:File_Ops:All_Files","SWR:File_Ops:All_Files"},
				{"SWR:Copy_Swap:Macro","SWR:Macros:Copy_Swap"}
			};

			if(!menuIdMap.TryGetValue(menuId, out userMenuId))
			{
				userMenuId = menuId;
			}

			return userMenuId;
		}

        /// <summary>
        /// Handles panel POP requests, but only while DPOPEnable is set. iDPM POPs switch the page
        /// and queue the sub-delegation for it. SPOP POPs pass the sub-delegation to the current
        /// page only when that page is listed for the given SpopType. Macro POPs reach only the
        /// macro attach page.
        /// </summary>
        private void OnPanelPOP(POPDelegation popDelegation)
		{
			try
			{
				if (MMS_Window_Model.GetInstance().DPOPEnable)
				{
					if (popDelegation.POPType == Devices.POPType.iDPM)
					{
						// The user transition page opens only when that ME is fully acquired.
						if (popDelegation.MenuID == "SWR:ME:User_Trans")
						{
							int me = popDelegation.SubDelegation.ME;
							bool isEnable = Convert.ToBoolean(SystemResources.Frame.ME[me].IsEnabled.Property);
							if (SystemResources.Frame.ME_Global[me].IsFullMEAcq)
							{
								Commands.PageCommands.SwitchPageCommand.Execute(popDelegation.MenuID, this);
								if (CsLib.DesignerProperties.GetIsInDesignMode(this) == false)
								{
									var updateMessage = _updateUIMessageFactory.CreateSelectSubDelegationMessage(_pageContentManager, popDelegation.SubDelegation);
                                    UIUpdater.Instance.MessageQueue.AddSelectSubDelegationMessage(updateMessage);
								}
							}
						}
						else
						{
							// POPs for the match set definition page are ignored.
							if (popDelegation.MenuID == "SWR:Source_Ops:Set_Match_Def")
							{
								return;
							}
							Commands.PageCommands.SwitchPageCommand.Execute(popDelegation.MenuID, this);
							if (CsLib.DesignerProperties.GetIsInDesignMode(this) == false)
							{
								var updateMessage = _updateUIMessageFactory.CreateSelectSubDelegationMessage(_pageContentManager, popDelegation.SubDelegation);
                                UIUpdater.Instance.MessageQueue.AddSelectSubDelegationMessage(updateMessage);
							}
						}

					}
					else if (popDelegation.POPType == Devices.POPType.SPOP)
					{
						String currentmenuID = MMS_Window_Model.GetInstance().SelectedMenuID;				
						// 'All Keyers' passes the sub-delegation's own DID to the joystick model
						// and leaves the stored ME and keyer numbers alone.
						if (popDelegation.SubDelegation.SpopType == "All Keyers")
						{
							if (currentmenuID ==  "SWR:Keyer:Mode" ||
								currentmenuID == "SWR:Keyer:Priority" ||
								currentmenuID == "SWR:Keyer:Key_Store" ||
								currentmenuID == "SWR:Keyer:Mask" ||
								currentmenuID == "SWR:Keyer:Borderline" ||
								currentmenuID == "SWR:Keyer:Mattes" ||
								currentmenuID == "SWR:ME:Mattes" ||
								currentmenuID == "SWR:Wipes:Mattes" ||
								currentmenuID == "SWR:ME:Video_Proc" ||
								currentmenuID == "SWR:ME:RGB_Color_Correct" ||
								currentmenuID == "SWR:ME:Effects_Send" ||
								currentmenuID == "SWR:Source_Ops:MEs")
							{
								
								_pageContentManager.CurrentPage.SelectSubDelegation(popDelegation.SubDelegation);
							}
							if(joystickControls != null) 
							{
								E_DID delegateDID = popDelegation.SubDelegation.DID;
								joystickControls.DelegatedDID = delegateDID;
							}
						}
						else if (popDelegation.SubDelegation.SpopType == "Keyer Only")
						{
							// The sub-delegation's keyer is zero-based, so keyer 2 with stored ME
							// 1 builds kDIDME1Keyer3. Transform and borderline pages get the
							// sub-delegation with its DID replaced by this one; the other listed
							// pages get it unchanged.
							_SPOPiDPMKeyer = popDelegation.SubDelegation.Keyer + 1;
							E_DID delegatedDid =
								(E_DID) Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", _SPOPiDPMME, _SPOPiDPMKeyer));
							if(joystickControls != null) joystickControls.DelegatedDID = delegatedDid;

							if (currentmenuID == "SWR:iDPM:Transform" || currentmenuID == "SWR:Keyer:Borderline" || currentmenuID == "SWR:iDPM:Borderline")
							{
								popDelegation.SubDelegation.DID = delegatedDid;
								_pageContentManager.CurrentPage.SelectSubDelegation(popDelegation.SubDelegation);
							}
							else if (currentmenuID == "SWR:Keyer:Mode" ||
								currentmenuID == "SWR:Keyer:Priority" ||
								currentmenuID == "SWR:Keyer:Key_Store" ||
								currentmenuID == "SWR:Keyer:Mask" ||
								currentmenuID == "SWR:Keyer:Mattes" ||
								currentmenuID == "SWR:ME:Mattes" ||
								currentmenuID == "SWR:Wipes:Mattes" ||
								currentmenuID == "SWR:ME:Video_Proc" ||
								currentmenuID == "SWR:ME:RGB_Color_Correct" ||
								currentmenuID == "SWR:ME:Effects_Send"||
								currentmenuID == "SWR:Source_Ops:MEs")
							{
								
								_pageContentManager.CurrentPage.SelectSubDelegation(popDelegation.SubDelegation);
							}


						}
						else if (popDelegation.SubDelegation.SpopType == "ME Only")
						{
							// Same for the ME number, which keeps the stored keyer: ME 0 with
							// stored keyer 3 gives kDIDME1Keyer3. This page list also includes the
							// ME mode, transition and user transition pages.
							_SPOPiDPMME = popDelegation.SubDelegation.ME + 1;
							E_DID delegatedDid =
								(E_DID) Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}Keyer{1}", _SPOPiDPMME, _SPOPiDPMKeyer));
							if(joystickControls != null) joystickControls.DelegatedDID = delegatedDid;

							if (currentmenuID == "SWR:iDPM:Transform" ||
								currentmenuID == "SWR:Keyer:Borderline" ||
								currentmenuID == "SWR:iDPM:Borderline")
							{
								popDelegation.SubDelegation.DID = delegatedDid;
								_pageContentManager.CurrentPage.SelectSubDelegation(popDelegation.SubDelegation);
							}
							else if (currentmenuID == "SWR:Keyer:Mode" ||
								currentmenuID == "SWR:Keyer:Priority" ||
								currentmenuID == "SWR:Keyer:Key_Store" ||
								currentmenuID == "SWR:Keyer:Mask" ||
								currentmenuID == "SWR:Keyer:Mattes" ||
								currentmenuID == "SWR:ME:Mattes" ||
								currentmenuID == "SWR:Wipes:Mattes" ||
								currentmenuID == "SWR:ME:Mode" ||
								currentmenuID == "SWR:ME:Video_Proc" ||
								currentmenuID == "SWR:ME:RGB_Color_Correct" ||
								currentmenuID == "SWR:ME:Transition" ||
								currentmenuID == "SWR:ME:Effects_Send" ||
								currentmenuID == "SWR:Source_Ops:MEs" ||
								currentmenuID == "SWR:ME:User_Trans")
							{
								_pageContentManager.CurrentPage.SelectSubDelegation(popDelegation.SubDelegation);
							}

						}
						else if (popDelegation.SubDelegation.SpopType == "Background Only")
						{
							if (currentmenuID == "SWR:ME:Video_Proc" ||
								currentmenuID == "SWR:ME:RGB_Color_Correct"||
								currentmenuID == "SWR:Source_Ops:MEs")
							{
								_pageContentManager.CurrentPage.SelectSubDelegation(popDelegation.SubDelegation);
							}

						}
						else if (popDelegation.SubDelegation.SpopType == "Transform Only")
						{
							// Transform POPs reach the SWR or eDPM transform page only when
							// ParameterGroup5 names the matching side.
							if (currentmenuID == "SWR:iDPM:Transform" && popDelegation.SubDelegation.ParameterGroup5 == "SWR" ||
								(currentmenuID == "eDPM:eDPM:Transform" && popDelegation.SubDelegation.ParameterGroup5 == "eDPM"))
							{
								_pageContentManager.CurrentPage.SelectSubDelegation(popDelegation.SubDelegation);
							}
						}
						else if (popDelegation.SubDelegation.SpopType == "Channel Only")
						{
							if (currentmenuID == "eDPM:eDPM:Transform" )
							{
								_pageContentManager.CurrentPage.SelectSubDelegation(popDelegation.SubDelegation);
							}

						}
						else
						{
							// Any other SPOP type reaches the page only when the page is the POP's
							// own menu.
							if (MMS_Window_Model.GetInstance().SelectedMenuID == popDelegation.MenuID)
							{
								_pageContentManager.CurrentPage.SelectSubDelegation(popDelegation.SubDelegation);
							}
						}
					}
					else if (MMS_Window_Model.GetInstance().SelectedMenuID == "SWR:Macros:Attach" && popDelegation.POPType == Devices.POPType.Macro)
					{
						_pageContentManager.CurrentPage.SelectSubDelegation(popDelegation.SubDelegation);
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Maps the panel's type string to E_PanelType, so 'TAKO' gives TakoPanel, and unknown
		/// strings keep the default assigned first. When the registry holds a different type, the
		/// new one is written and the panel connection refreshed. The model's PanelType is then
		/// always parsed back from the registry string.
		/// </summary>
		private void PanelTypeChanged(object sender, Devices.Panel.PanelMessageEventArgs e)
		{
			string panelType = e.PanelMessage;
            E_PanelType installedPanelType = E_PanelType.KayennePanel;
			if (panelType.Equals("KAYENNE_V3"))
			{
                installedPanelType = E_PanelType.Kayenne_V3Panel;
			}
            else if (panelType.Equals("KARRERA") || panelType.Equals("TAKO"))
			{
                installedPanelType = E_PanelType.TakoPanel;
			}
			else if (panelType.Equals("ZEPHYR") || panelType.Equals("BRIRILOR"))
			{ 
                installedPanelType = E_PanelType.BririlorPanel;
			}
            Trace.WriteLine("Current Panel Type = " + MMS_Window_Model.GetInstance().PanelType.ToString(), "INFO");
            if (GvRegistry.InstalledPanelType != installedPanelType.ToString())
            {
                GvRegistry.InstalledPanelType = installedPanelType.ToString();
                PanelRefreshConnectionState();
            }
            MMS_Window_Model.GetInstance().PanelType = (E_PanelType)Enum.Parse(typeof(E_PanelType), GvRegistry.InstalledPanelType);
            Trace.WriteLine("Panel Type Detected = " + MMS_Window_Model.GetInstance().PanelType.ToString(), "INFO");
		}

	    /// <summary>
	    /// Shared directory changes copy the property's value into the model.
	    /// </summary>
	    protected void OnMochaSharedDirectoryPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateMochaSharedDirectory();
		}

		//Linux variant
		protected void OnMochaSharedDirectoryLinuxPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateMochaSharedDirectoryLinux();
		}

		/// <summary>
		/// Keeps IsFullMEAcq in step for the ME owning the changed avatar or enable property. The
		/// DID is mapped to an ME index, and that entry is used only when its DID matches. The flag
		/// is true only while the ME is enabled and its avatar is Primary or DNRPrimary; if either
		/// property has no value, the flag is left as it was.
		/// </summary>
		protected void OnMEAvatarPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				IProperty prop = sender as IProperty;
				if (prop.Property != null)
				{   
					int index = 0;
                    Devices.CPLHelper.GetMEID(prop.DID, out index, true);
					MixEffect_Global global = SystemResources.Frame.ME_Global[index];
					if (global.DID.Equals(prop.DID))
					{
                        if (global.IsEnabled.Property != null && global.MEAvatar.Property!=null)
                        {
                            bool isenable = Convert.ToBoolean(global.IsEnabled.Property);
                            if (isenable)
                            {
                                int avatar = Convert.ToInt16(global.MEAvatar.Property);
                                eMEincarnation avatarType = (eMEincarnation)Enum.ToObject(typeof(eMEincarnation), avatar);
                                if (avatarType == eMEincarnation.Primary ||avatarType == eMEincarnation.DNRPrimary)
                                    global.IsFullMEAcq = true;
                                else
                                    global.IsFullMEAcq = false;
                            }
                            else
                            {
                                global.IsFullMEAcq = false;
                            }
                        }

					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Delegate types used to re-post handlers onto the UI dispatcher with BeginInvoke.
		/// </summary>
		private delegate void MsgChangedrCallBackParameter(object sender, PropertyChangedEventArgs e);

		private delegate void SystemModelCallBackParameter(object sender, PropertyChangedEventArgs e);

		/// <summary>
		/// Checks the connected frame's system model on the UI thread, re-posting itself at Send
		/// priority otherwise. A model outside the eight E_SystemModel values listed below opens a
		/// caution dialog. An accepted model is written to the registry under the matching
		/// E_RegistrySystemModel name and to the model. Macros are then reloaded, eDPM and clip
		/// store state recomputed, file ops handlers wired, and the frame given the keyer, HDR and
		/// resource strategy settings.
		/// </summary>
		protected void OnSystemModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				if (this.Dispatcher != null && this.Dispatcher.CheckAccess() == false)
				{
					this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new SystemModelCallBackParameter(OnSystemModelPropertyChanged), sender, e);
				}
				else
				{
					IProperty prop = sender as IProperty;
					if (prop.Property != null)
					{
						E_SystemModel deviceName = (E_SystemModel)Enum.ToObject(typeof(E_SystemModel), prop.Property);

						if (deviceName != E_SystemModel.Kayenne15VfiveME &&
							deviceName != E_SystemModel.Kayenne2VfiveME &&
							deviceName != E_SystemModel.Kayenne25VfiveME &&
							deviceName != E_SystemModel.Kayenne3VfiveME &&
							deviceName != E_SystemModel.Kayenne3_5VfiveME &&
							deviceName != E_SystemModel.Kayenne4VfiveME &&
							deviceName != E_SystemModel.Kayenne4VfiveMEAndfiveDVE_SDOnly &&
							deviceName != E_SystemModel.Kayenne4VfiveMEAndfiveDVE)
						{
							Dialog_Box DialogBox = new Dialog_Box(
								MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText,
								MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ConnectedFrameNotKayenne").InnerText,
								MessageBoxButton.OK);

							DialogBox.messageTextBox.FontSize = 16;
							DialogBox.DialogBoxClicked +=
								new Dialog_Box.DialogBoxEventHandler(SystemModelCheckingDialog);
							DialogBox.Owner = Application.Current.MainWindow;
							DialogBox.Topmost = true;

							DialogBox.MMS_Icon = DialogBoxIcon.Caution;
                            if (Application.Current.MainWindow.WindowState != WindowState.Minimized && !MMSMasterHelper.IsIconicWindow())
							    DialogBox.ShowDialog();
							
						}
						else
						{
							// This line runs before SystemModel is updated below, so it logs the
							// model held before this change.
							LogManager.Log("Current System Model = " + MMS_Window_Model.GetInstance().SystemModel.ToString());
							switch(deviceName)
							{
								case E_SystemModel.Kayenne15VfiveME:
									GvRegistry.SwitcherSystemType = GvRegistry.E_RegistrySystemModel.Kayenne15VfiveME.ToString();
									break;
								case E_SystemModel.Kayenne2VfiveME:
									GvRegistry.SwitcherSystemType = GvRegistry.E_RegistrySystemModel.Kayenne2VfiveME.ToString();
									break;
								case E_SystemModel.Kayenne25VfiveME:
									GvRegistry.SwitcherSystemType = GvRegistry.E_RegistrySystemModel.Kayenne25VfiveME.ToString();
									break;
								case E_SystemModel.Kayenne3VfiveME:
									GvRegistry.SwitcherSystemType = GvRegistry.E_RegistrySystemModel.Kayenne3VfiveME.ToString();
									break;
								case E_SystemModel.Kayenne3_5VfiveME:
									GvRegistry.SwitcherSystemType = GvRegistry.E_RegistrySystemModel.Kayenne3_5VfiveME.ToString();
									break;
								case E_SystemModel.Kayenne4VfiveME:
									GvRegistry.SwitcherSystemType = GvRegistry.E_RegistrySystemModel.Kayenne4VfiveME.ToString();
									break;
								case E_SystemModel.Kayenne4VfiveMEAndfiveDVE:
									GvRegistry.SwitcherSystemType = GvRegistry.E_RegistrySystemModel.Kayenne4VfiveMEAndfiveDVE.ToString();
                                    break;
								case E_SystemModel.Kayenne4VfiveMEAndfiveDVE_SDOnly:
								    GvRegistry.SwitcherSystemType = GvRegistry.E_RegistrySystemModel.Kayenne4VfiveMEAndfiveDVE_SDOnly.ToString();
                                    break;
							}
							MMS_Window_Model.GetInstance().SystemModel = deviceName;
							MMS_Window_Model.GetInstance().LoadMacroXML();
							UpdateEDPMState();
							UpdateClipstoreState();
							FileOpsShowFilesMgr.Instance.WireUpFileOpsHandlers();

							Devices.Frame.Instance.Display8Keyers = MMS_Window_Model.GetInstance().Display8Keyers;
							Devices.Frame.Instance.IsHdrEnabled = MMS_Window_Model.GetInstance().IsHDREnabled;
							Devices.Frame.Instance.ResourceModel.UpdateStrategy(deviceName);
							Trace.WriteLine("System Model Detected = " + MMS_Window_Model.GetInstance().SystemModel.ToString(), "INFO");
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

	    /// <summary>
	    /// Closes the caution dialog when it reports OK.
	    /// </summary>
	    private void SystemModelCheckingDialog(object sender, DialogBoxEventArgs e)
		{
			try
			{
				MMS_Master.CustomControls.Dialog_Box DialogBox = sender as MMS_Master.CustomControls.Dialog_Box;
				if (e.Result == System.Windows.Forms.DialogResult.OK)
				{
					DialogBox.Close();
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// eDPM and clip store state are not recomputed in these handlers; a state message is
		/// queued on UIUpdater instead.
		/// </summary>
		private void OnEDPMAcquiredStateListReady(object sender, EventArgs e)
		{
			UIUpdateMessage message = _updateUIMessageFactory.CreateEDPMStateMessage();
            UIUpdater.Instance.MessageQueue.Add(message);
		}

		private void OnClipstoreStatePropertyChanged(object sender, EventArgs e)
		{
			UIUpdateMessage message = _updateUIMessageFactory.CreateClipstoreStateMessage();
            UIUpdater.Instance.MessageQueue.Add(message);
		}

		private void OnEDPMStatePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UIUpdateMessage message = _updateUIMessageFactory.CreateEDPMStateMessage();
            UIUpdater.Instance.MessageQueue.Add(message);
		}

		/// <summary>
		/// A suite change queues both the eDPM and the clip store state message.
		/// </summary>
		private void OnSuitePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UIUpdateMessage message = _updateUIMessageFactory.CreateEDPMStateMessage();
            UIUpdater.Instance.MessageQueue.Add(message);

			message = _updateUIMessageFactory.CreateClipstoreStateMessage();
            UIUpdater.Instance.MessageQueue.Add(message);
		}

	    /// <summary>
	    /// Handles ChangePageCommand with a 'Main:Group:Page' menu id; a bare 'eDPM' opens the eDPM
	    /// transform page. The Group and Group_Page radio buttons are checked, then page content,
	    /// drop tab labels and SelectedMenuID follow, and the joystick model is told. Reselecting
	    /// the current path is skipped unless a drop tab is open. An id with fewer than three parts
	    /// throws, and the catch hides the current page.
	    /// </summary>
	    protected void ExecuteChangePageCommand(object sender, ExecutedRoutedEventArgs args)
		{
			try
			{
				CloseMessageWindows();

				string value = args.Parameter.ToString();

				if (value == "eDPM")
				{
					value = "eDPM:eDPM:Transform";
				}

				string[] splitItems = value.Split(new Char[] { ':' });

				object navigationObject = null;
				object subnavigationObject = null;

				if (splitItems[0] == "SWR")
				{
					navigationObject = SWR_Main_Nav.FindName(splitItems[1]);
					subnavigationObject = SWR_Main_Nav.FindName(splitItems[1] + "_" + splitItems[2]);
				}
				else if (splitItems[0] == "eDPM")
				{
					navigationObject = eDPM_Main_Nav.FindName(splitItems[1]);
					subnavigationObject = eDPM_Main_Nav.FindName(splitItems[1] + "_" + splitItems[2]);
				}

				if (navigationObject is RadioButton)
				{
					((RadioButton)navigationObject).IsChecked = true;
				}
				if (subnavigationObject is RadioButton)
				{
					((RadioButton)subnavigationObject).IsChecked = true;
				}

				if (MMS_Window_Model.GetInstance().DropTabStatus == false)
				{
					if (SystemResources.PathName == value)
						return;
				}
				PopulateContentControl(value);
				ShowDropTabLabel(value);
				MMS_Window_Model.GetInstance().SelectedMenuID = value;
                
				// Only hardware with a joystick model has one to notify.
				if (joystickControls != null) joystickControls.NotifySelectedMenuChange(MMS_Window_Model.GetInstance().SelectedMenuID);
			}
			catch (Exception ex)
			{
				//  if curr menupage is not there , use the hide command instead of Clear().
				_pageContentManager.HideCurrentPage();
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Records the id in SystemResources.PathName before anything else, then maps it through
		/// GetUserChildLevel. It returns without showing anything when the main level is 'SWR' or
		/// 'eDPM'. Otherwise any open drop tab is reset, and the registered container is shown
		/// asynchronously and added to the side tab history.
		/// </summary>
		private void PopulateContentControl(string menuId)
		{
			try
			{
				SystemResources.PathName = menuId;

				string userMenuId = this.GetUserChildLevel(menuId);
				string mainlevelId = SystemResources.GetMainLevel(userMenuId);

				if (mainlevelId == "SWR"
					|| mainlevelId == "eDPM")
				{
					return;
				}

			    OnExecuteDropTabUp();
				IUserControlContainer userControlContain = userControlContainerCollections.Find(mainlevelId, userMenuId);

				if (userControlContain != null)
				{
					this._pageContentManager.ShowPageAsync(userControlContain, menuId);
					SideTabMgr.Instance.AddHistory(menuId);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Adds a menu id to the side tab history, logging any failure.
		/// </summary>
		private void AddHistory(string menuId)
		{

			try
			{

				SideTabMgr.Instance.AddHistory(menuId);


			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}

		}

        /// <summary>
        /// Handles SwitchPageCommand with a three-part id. It selects the SWR or eDPM side, where
        /// any first part other than 'SWR' counts as eDPM, records the selected button, raises
        /// ChangePageCommand and checks the Group and Group_Page radio buttons. The two router ids
        /// listed are ignored, and ids with any other number of parts do nothing.
        /// </summary>
        private void ExecuteSwitchPageCommand(object sender, ExecutedRoutedEventArgs e)
		{
			string value = e.Parameter.ToString();
			string[] splitItems = value.Split(new Char[] { ':' });

			try
			{
				if (value == "SWR:Router:Jupiter_BasicXY" || value == "SWR:Router:Jupiter_MultiLevelXY")
				{
					return;
				}

				if (splitItems.Length == 3)
				{
					if (splitItems[0] == "SWR")
					{
						if (swr_radio.IsChecked == false)								
							swr_radio.IsChecked = true;
						
						SWR_Main_Nav.SelectedButtonID = value;

						Commands.PageCommands.ChangePageCommand.Execute(value, this);

						object navObject = SWR_Main_Nav.FindName(splitItems[1]);
						if (navObject is RadioButton)
							((RadioButton)navObject).IsChecked = true;
						navObject = SWR_Main_Nav.FindName(splitItems[1] + "_" + splitItems[2]);
						if (navObject is RadioButton)
							((RadioButton)navObject).IsChecked = true;
					}
					else
					{
						if (eDPM_radio.IsChecked == false)
							eDPM_radio.IsChecked = true;

						eDPM_Main_Nav.SelectedButtonID = value;

						Commands.PageCommands.ChangePageCommand.Execute(value, this);
						object navObject = eDPM_Main_Nav.FindName(splitItems[1]);
						if (navObject is RadioButton)
							((RadioButton)navObject).IsChecked = true;
						navObject = eDPM_Main_Nav.FindName(splitItems[1] + "_" + splitItems[2]);
						if (navObject is RadioButton)
							((RadioButton)navObject).IsChecked = true;
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
        #endregion
		
        #region 
        /// <summary>
        /// Connects the devices during construction. It logs menu and build details and initialises
        /// the frame, then publishes it as an application resource. It detects the knob COM port
        /// before initialising the panel and knob hardware, and hooks clip store events. Device
        /// events are Invoked synchronously onto the UI dispatcher.
        /// </summary>
        private void InitializeSystem()
        {
			// A loopback panel address selects KSPPanel, except on hardware flagged by
			// PageHelper.IsBririlorHardware.
			if (string.Equals(CsLib.GvRegistry.PanelIPAddress, "127.0.0.1") && !PageHelper.IsBririlorHardware)
			{
				MMS_Window_Model.GetInstance().PanelType = E_PanelType.KSPPanel;
			}
			
			LogManager.Log(string.Format("Menu PC IP {0}", SystemResources.LocalIPAddress()));
			LogManager.Log(string.Format("Menu Version {0}", SystemResources.GetMenuVersion()));
			LogManager.Log(string.Format("Menu Build Date {0}", SystemResources.GetMenuLastModifiedDate()));
            
            String user = System.Configuration.ConfigurationManager.AppSettings["BuiltBy"];
            LogManager.Log(string.Format("Username: '{0}'", user));
            String gitHash = System.Configuration.ConfigurationManager.AppSettings["GitHash"];
            LogManager.Log(string.Format("git hash: '{0}'", gitHash));
            String gitBranch = System.Configuration.ConfigurationManager.AppSettings["GitBranch"];
            LogManager.Log(string.Format("git branch: '{0}'", gitBranch));
            String buildNumber = System.Configuration.ConfigurationManager.AppSettings["BuildNumber"];
            LogManager.Log(string.Format("build number: '{0}'", buildNumber));

            // UseTcpConnectionType selects TCP, otherwise the single connection type is used; the
            // frame then connects to the registry's frame IP on port 5000.
            bool useTcp = false;
            Commons.GetConfig("UseTcpConnectionType", ref useTcp);

            eConnType connType = useTcp ? eConnType.e_CONN_TCP : eConnType.e_CONN_SINGLE;
				
            _frame = Devices.Frame.Instance;
            _frame.Initialize(GvRegistry.FrameIPAddress, 5000, connType, MMS_Window_Model.GetInstance().Display8Keyers, MMS_Window_Model.GetInstance().IsHDREnabled);
            
			// The frame is published through an ObjectDataProvider stored in application resources
			// under SystemResources.FrameName.
			var objectDataProvider = new ObjectDataProvider();
			objectDataProvider.ObjectInstance = _frame;
			System.Windows.Application.Current.Resources[SystemResources.FrameName] = objectDataProvider;



			// Frame events are Invoked synchronously at Normal priority, so the raising thread
			// waits until the UI handler has finished.
			_frame.SystemStatus += (string Message) =>
			{
				_dispatcher.Invoke(DispatcherPriority.Normal, new Devices.Frame.SystemStatusHandler(OnSystemStatusChanged), Message);
			};

			_frame.StillStoreIPSet += (string ip) =>
			{
				_dispatcher.Invoke(DispatcherPriority.Normal,
					new Devices.Frame.SystemStatusHandler(OnStillStoreIPSet), ip);
			};

			// Must run before KnobHWInitialize below, which takes the MCU flag this detection
			// sets.
			InitializeKnobComPort();

			// The panel gets the UI dispatcher and connects to the registry's panel IP on port
			// 56662. On flagged hardware, a connected panel is sent the frame address.
			Devices.Panel panel = Devices.Panel.Instance;
			panel.DispatcherUIThread = this.Dispatcher;
			panel.Initialize(GvRegistry.PanelIPAddress, 56662);
			if (PageHelper.IsBririlorHardware && (bool)panel.IsConnected.Property == true)
			{
				panel.SendFrameAddress(CsLib.GvRegistry.FrameIPAddress, true);
			}
			panel.PanelStatusChanged += PanelStatusChanged;

			// Invoke's params overload passes sender and eventArg as the handler's two arguments.
			panel.PanelErrorStatus += (object sender, Devices.Panel.PanelErrorStatusEventArgs eventArg) =>
			{
				_dispatcher.Invoke(DispatcherPriority.Normal,
					new EventHandler<Devices.Panel.PanelErrorStatusEventArgs>(OnPanelErrorStatus), sender,
					new object[] { eventArg });
			};

			panel.POP += OnPanelPOP;
			panel.PanelKnobEvent += OnPanelKnobEvent;
			InitializE_PanelTypeDetection();


			KnobHwControl.Instance.KnobHWInitialize(isKayenneMCU);
			KnobHwControl knobHw = KnobHwControl.Instance;
			knobHw.DispatcherUIThread = this.Dispatcher;
            knobHw.KnobHwCtrl += knobHw_KnobHwCtrl;
			knobHw.KnobHWTempStatus += new KnobHwControl.KnobHWTempStatusHandler(
				(object[] msgs) =>
				{
					_dispatcher.Invoke(DispatcherPriority.Normal,
						new KnobHwControl.KnobHWTempStatusHandler(OnPanelKnobFrameErrorDetected),
						(object)msgs);
				});
			if (KnobHwControl.Instance.IsPCU)
				LogManager.Log("Hardware Platform PCU dectected");
			if( isKayenneMCU)
				LogManager.Log("Hardware Platform Kayenne MCU detected");
			if(PageHelper.IsBririlorHardware)
				LogManager.Log("Hardware Platform Bririlor detected");
			
			LogManager.Log(string.Format("Attached Panel Type Detected = {0}",MMS_Window_Model.GetInstance().PanelType.ToString()));

			// MCU hardware only: logs the loader's version line, then runs the four init commands.
			if (isKayenneMCU)
			{
				string retstr = ShellExecuteSysMCUInfo();
				LogManager.Log(retstr);

				ShellExecuteSysMCUInit();
			}

			// Clip store IP and server control changes re-initialise or close the clip store
			// through the handlers defined earlier in this class.
			DeviceProperty clipStoreIpAdd = SystemResources.Frame.SystemConfig_Global.ClipStoreIPAddress as DeviceProperty;
			clipStoreIpAdd.PropertyChanged += new PropertyChangedEventHandler(clipStoreIpAddProp_PropertyChanged);

			DeviceProperty serverCtrlEnable = SystemResources.Frame.SystemConfig_Global.ServerControlEnable as DeviceProperty;
			serverCtrlEnable.PropertyChanged += new PropertyChangedEventHandler(serverCtrlEnableProp_PropertyChanged);

			Devices.ClipStore.Instance.ClipStoreStatus += (string Message) =>
			{
				_dispatcher.Invoke(DispatcherPriority.Normal, new Devices.ClipStore.ClipStoreStatusHandler(OnClipStoreStatusChanged), Message);
			};
            
		}

        /// <summary>
        /// Prepares C:\Images\Temp. When the folder is missing it is created and C:\Images is
        /// shared. When present, C:\Images and each USBTemp1 to 3 folder have their share and
        /// permissions redone if not writable. The files directly in Temp are then deleted, and the
        /// USBTemp folders are removed.
        /// </summary>
        private void InitializeTempImageDir()
        {
            if (!Directory.Exists(@"C:\Images\Temp"))
            {
                Directory.CreateDirectory(@"C:\Images\Temp");
                MMS_Master.Utility.FileFolderSystemHelper.CreateSharedFolderIfNo(@"C:\Images");
            }
            else
            {
                if (!MMS_Master.Utility.FileFolderSystemHelper.IsFolderSecuritySetWritable(@"C:\Images")
                    || !MMS_Master.Utility.FileFolderSystemHelper.IsShareFolderWritable(@"C:\Images"))
                {
                    MMS_Master.Utility.FileFolderSystemHelper.CreateSharedFolderIfNo(@"C:\Images");
                }
                 
                foreach (string file in Directory.GetFiles(@"C:\Images\Temp"))
                {
                    MMS_Master.Utility.FileFolderSystemHelper.DeleteFile(file);
                }
                if (Directory.Exists(@"C:\Images\Temp\USBTemp1"))
                {
                    if (!MMS_Master.Utility.FileFolderSystemHelper.IsFolderSecuritySetWritable(@"C:\Images\Temp\USBTemp1")
                        || !MMS_Master.Utility.FileFolderSystemHelper.IsShareFolderWritable(@"C:\Images\Temp\USBTemp1"))
                    {
                        MMS_Master.Utility.FileFolderSystemHelper.CreateSharedFolderIfNo(@"C:\Images\Temp\USBTemp1");
                    }
                    MMS_Master.Utility.FileFolderSystemHelper.DeleteDirectory(@"C:\Images\Temp\USBTemp1");
                }
                if (Directory.Exists(@"C:\Images\Temp\USBTemp2"))
                {
                    if (!MMS_Master.Utility.FileFolderSystemHelper.IsFolderSecuritySetWritable(@"C:\Images\Temp\USBTemp2")
                        || !MMS_Master.Utility.FileFolderSystemHelper.IsShareFolderWritable(@"C:\Images\Temp\USBTemp2"))
                    {
                        MMS_Master.Utility.FileFolderSystemHelper.CreateSharedFolderIfNo(@"C:\Images\Temp\USBTemp2");
                    }
                    MMS_Master.Utility.FileFolderSystemHelper.DeleteDirectory(@"C:\Images\Temp\USBTemp2");
                }
                if (Directory.Exists(@"C:\Images\Temp\USBTemp3"))
                {
                    if (!MMS_Master.Utility.FileFolderSystemHelper.IsFolderSecuritySetWritable(@"C:\Images\Temp\USBTemp3")
                        || !MMS_Master.Utility.FileFolderSystemHelper.IsShareFolderWritable(@"C:\Images\Temp\USBTemp3"))
                    {
                        MMS_Master.Utility.FileFolderSystemHelper.CreateSharedFolderIfNo(@"C:\Images\Temp\USBTemp3");
                    }
                    MMS_Master.Utility.FileFolderSystemHelper.DeleteDirectory(@"C:\Images\Temp\USBTemp3");
                }
            }

        }

        /// <summary>
        /// Creates C:\MacroTemp or deletes the files directly in it, leaving subfolders; errors are
        /// logged.
        /// </summary>
        private void InitializeMacroTempDir()
        {
            try
            {
                if (!Directory.Exists(@"C:\MacroTemp"))
                {
                    Directory.CreateDirectory(@"C:\MacroTemp");                    
                }
                else
                {
                    foreach (string file in Directory.GetFiles(@"C:\MacroTemp"))
                    {
                        MMS_Master.Utility.FileFolderSystemHelper.DeleteFile(file);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Initialize user local temp folder, every time the menu startup. the the local temp folder should be clear
        /// </summary>
        private void InitializeLocalMMSTemp()
        {
            try
            {
                // Creates any of the three MMSTemp folders that are missing; run right after
                // ClearLocalMMSTemp, this recreates all three.
                string path = @"C:\MMSTemp";
                string path1 = @"C:\MMSTemp1";
                string path2 = @"C:\MMSTemp2";
                if (!Directory.Exists(path))
                {
                    MMS_Master.Utility.FileFolderSystemHelper.CreateDirectory(path);
                }
                if (!Directory.Exists(path1))
                {
                    MMS_Master.Utility.FileFolderSystemHelper.CreateDirectory(path1);
                }
                if (!Directory.Exists(path2))
                {
                    MMS_Master.Utility.FileFolderSystemHelper.CreateDirectory(path2);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Deletes the three MMSTemp folders when present; the constructor runs this just before
        /// InitializeLocalMMSTemp.
        /// </summary>
        private void ClearLocalMMSTemp()
        {
            try
            {
                string path = @"C:\MMSTemp";
                string path1 = @"C:\MMSTemp1";
                string path2 = @"C:\MMSTemp2";
                if (Directory.Exists(path))
                {
                    MMS_Master.Utility.FileFolderSystemHelper.DeleteDirectory(path);
                }
                if (Directory.Exists(path1))
                {
                    MMS_Master.Utility.FileFolderSystemHelper.DeleteDirectory(path1);
                }
                if (Directory.Exists(path2))
                {
                    MMS_Master.Utility.FileFolderSystemHelper.DeleteDirectory(path2);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

		/// <summary>
		/// For detecting platform type 
		/// </summary>
	    private void SetIsLinux()
	    {
			bool enableFlag = false;
			// The IsLinux config flag is copied to the model as read.
			Commons.GetConfig("IsLinux", ref enableFlag);
			MMS_Window_Model.GetInstance().IsLinux = enableFlag;
		}

	    /// <summary>
	    /// Attaches PanelTypeChanged when the panel singleton exists.
	    /// </summary>
	    private void InitializE_PanelTypeDetection()
		{
			Devices.Panel panel = Devices.Panel.Instance;
			if (panel != null)
			{
				panel.PanelTypeChanged += PanelTypeChanged;

			}
		}
		/// <summary>
		/// Initializes knobs communication 
		/// </summary>
		public void InitializeKnobComPort()
		{
			try
			{
				// Only on non-PCU hardware. A WMI Win32_PnPEntity is a candidate when its caption
				// contains '(COM' and its device id holds one of the two listed USB ids; the
				// second id also sets the MCU flag. The port is the text between the parentheses,
				// so 'USB Serial Port (COM7)' gives 'COM7' and KnobComPort 7. Each matching device
				// overwrites the registry value, so the last one found wins.
				if (KnobHwControl.Instance.IsPCU == false)
				{
					LogManager.LogDebug("Detecting USB Serial Com Port Number");
					ManagementObjectSearcher searcher =
						new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity");

					foreach (ManagementObject item in searcher.Get())
					{
						if (item["Caption"] != null)
						{
							string desc = item["Caption"].ToString();
							if (desc.Contains("(COM"))
							{
								if (item["DeviceID"] != null)
								{
									string deviceID = item["DeviceID"].ToString();
								
									if (deviceID.Contains(@"FTDIBUS\VID_0403+PID_6001") || deviceID.Contains(@"VID_0483&PID_5740"))
									{
										if (deviceID.Contains(@"VID_0483&PID_5740"))
											isKayenneMCU = true;
										string[] portInformation = item["Caption"].ToString().Split(new Char[] { '(', ')' });
										// The port name must be three letters followed by 1 to 99,
										// or by three digits that are 1-2, 0-5 and 0-6 in turn.
										// COM7 and COM100 pass; COM0 and COM300 fail.
										Match controlPortName = Regex.Match(portInformation[1], @"^[A-Za-z]{3}([1-9]|[1-9][0-9]|[1-2][0-5][0-6])$");
										if (controlPortName.Success == true)
										{
											string portNumber = Regex.Match(portInformation[1], @"\d+").Value;

                                            CsLib.GvRegistry.KnobComPort =
												System.Convert.ToInt32(portNumber);
											LogManager.Log(string.Format(
												"Update the KnobComPort to COM{0} : KnobComPort Description : {1} and Device ID: {2}",
												portNumber, desc, deviceID));
										}
									}
								}
							}
						}
					}
				}
				else
				{
					LogManager.Log(string.Format(
						"HW board is PCU not fanless : No need to update knobComPort registry"));
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

        /// <summary>
        /// Runs the MCU tool four times in a fixed order, each run starting after the previous one
        /// exits. Logs and returns when the tool is missing.
        /// </summary>
        private void ShellExecuteSysMCUInit()
        {
            if (File.Exists(@"C:\Drivers\mcusys.exe") == false)
            {
                LogManager.Log(string.Format("MCU hardware initialization file missing : {0}", @"C:\Drivers\mcusys.exe"));
                return;
            }
            ShellExecuteSysmcusys(@"C:\Drivers\mcusys.exe", "fn g 0 0");
            ShellExecuteSysmcusys(@"C:\Drivers\mcusys.exe", "f1 g 0 0");
            ShellExecuteSysmcusys(@"C:\Drivers\mcusys.exe", "f2 g 0 0");
            ShellExecuteSysmcusys(@"C:\Drivers\mcusys.exe", "DP S MENU");
        }

        /// <summary>
        /// Runs a program hidden with the given arguments and blocks until it exits.
        /// </summary>
        private void ShellExecuteSysmcusys(string file, string args)
        {
            if (File.Exists(file) == true)
            {
                Process P = new Process();
                P.StartInfo.UseShellExecute = false;
                P.StartInfo.RedirectStandardOutput = true;
                P.StartInfo.CreateNoWindow = true;
                P.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                P.StartInfo.FileName = file;
                P.StartInfo.Arguments = args;
                P.Start();
                P.WaitForExit();
            }
        }

        /// <summary>
        /// Returns 'MCU ' plus either a missing-file note or the version line. The loader runs
        /// hidden with -i, and its whole output is read before WaitForExit. The text from 'HAD
        /// Num.Ver.Rev' up to the next CRLF is appended when the marker sits past index 0 and the
        /// length is 1 to 79. A match at 120 with CRLF at 150 appends 30 characters; with no CRLF
        /// the length is negative and nothing is added.
        /// </summary>
        private string ShellExecuteSysMCUInfo()
        {
            string ret = "MCU ";
            if (File.Exists(@"C:\Drivers\MCU-HAD-Loader.exe") == false)
                ret = ret + string.Format(
                    "HAD loader file missing : {0}", @"C:\Drivers\MCU-HAD-Loader.exe");
            else
            {
                Process P = new Process();
                P.StartInfo.UseShellExecute = false;
                P.StartInfo.RedirectStandardOutput = true;
                P.StartInfo.CreateNoWindow = true;
                P.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                P.StartInfo.FileName = @"C:\Drivers\MCU-HAD-Loader.exe";
                P.StartInfo.Arguments = " -i";

                P.Start();
                string output = P.StandardOutput.ReadToEnd();
                P.WaitForExit();
                int ind = output.IndexOf("HAD Num.Ver.Rev");

                if (ind > 0)
                {
                    int lineEnd = output.IndexOf("\r\n", ind);
                    int len = lineEnd - ind;
                    if (len > 0 && len < 80)
                        ret = ret + output.Substring(ind, len);
                }
            }
            return ret;
        }
        #region

		/// <summary>
		/// Registers page containers for the SWR and eDPM navigation groups. Each builder finds a
		/// top-level Button_NN in its menu XML and names a collection after that button's ID
		/// attribute. It then adds one typed container per Second_Level button found, keyed by that
		/// button's ID, so a missing button leaves its page unregistered. One try covers all
		/// builders, so an exception stops the builders after it.
		/// </summary>
		private void InitializePages()
		{
			try
			{
				InitializeMEPages();
				InitializeSourcesPages();
				InitializeKeyerPages();
				InitializeEngSetupPages();
				InitializeWipePages();
				InitializeiDPMPages();
				InitializeFileOpsPages();
				InitializeeDPMKeyerPages();
				InitializeeDPMWipePages();
				InitializeeDPMiDPMPages();
				InitializeeDPMSourceOpsPages();
				InitializeeDPMPicturePages();
				InitializeImageStorePages();
				InitializeEMemTimelinePages();
				InitializeUserPrefsPages();
				InitializePanelPrefsPages();
				InitializeDevicesPages();
				InitializeeDPMEmemTimelinePages();
				InitializeRouterPages();
				InitializeMacrosPages();
				InitializeCopySwapPages();
				InitializeeDPMFileOpsPages();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// ME group, SWR Button_07. Containers are added in code order, not button order.
		/// </summary>
		private void InitializeMEPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_07");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.ME_Mode>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.ME_VidProc>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.ME.ME_Trans>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_07/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.ME.ME_EffectSend>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_08/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.ME_Matte>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(
						new UserControlContainer<Pages.ME_RGBCorrection>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_05/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.ME.ME_UserTrans>(secondLevelNode.InnerText));


				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// Source operations, SWR Button_06, which also registers the eDPM source page under SWR.
		/// </summary>
		private void InitializeSourcesPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_06");
			if (node != null)
			{
				IUserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.ME_SourceSelect>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<SourceOps_AuxBus>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<SourceOps_ImageStore>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.SourceOps.eDPM>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_05/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<SourceOps_BusLink>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_06/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.EngSetup.EngMatchSetDefSetup.Eng_MatchSetDefSetup>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_07/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<SourceOps_SourceRules>(secondLevelNode.InnerText));

			    secondLevelNode =
			        node.SelectSingleNode("Second_Level/Button_08/@ID");
			    if (secondLevelNode != null)
			        userControlContainerCollection.AddUserControlContainer(
			            new UserControlContainer<SourceOps_Camera>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		

		/// <summary>
		/// Wipes, SWR Button_10; the second button reuses the ME matte page type.
		/// </summary>
		private void InitializeWipePages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_10");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Wipes_Main>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.ME_Matte>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// Keyers, SWR Button_08; reuses the iDPM borderline and ME matte page types.
		/// </summary>
		private void InitializeKeyerPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_08");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<MMS_Master.Pages.Keyer_Mode>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.iDPM.Borderline.iDPMBorderline>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.Keyer_Priority>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(
						new UserControlContainer<Pages.Keyer_FrameStore>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_05/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.Keyer_Mask>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_06/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.ME_Matte>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// Engineering setup, SWR Button_15, with fifteen pages; the save/load page type is also
		/// registered under file operations.
		/// </summary>
		private void InitializeEngSetupPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_15");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_EngLogon>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
				{
					UserControlContainer<Eng_VideoIO>
						userControlContainer = new UserControlContainer<Eng_VideoIO>(secondLevelNode.InnerText);
					userControlContainerCollection.AddUserControlContainer(userControlContainer);
				}

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_SourceDef>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");
				if (secondLevelNode != null)
				{
					UserControlContainer<Eng_Outputs>
						userControlContainer = new UserControlContainer<Eng_Outputs>(secondLevelNode.InnerText);
					userControlContainerCollection.AddUserControlContainer(userControlContainer);
				}
				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_05/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_PortsDevices>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_06/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_SwitcherTally>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_07/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_Router>(secondLevelNode.InnerText));

			    secondLevelNode =
			        node.SelectSingleNode("Second_Level/Button_08/@ID");
                if (secondLevelNode != null)
                    userControlContainerCollection.AddUserControlContainer(new UserControlContainer<MMS_Master.Pages.EngSetup.Eng_ClipStoreSetup>(secondLevelNode.InnerText));

			    secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_09/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_VideoSetting>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_10/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_NodeSettingBase>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_11/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_InstallOptions>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_12/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_TestPatterns>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_13/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_Status>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_14/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_SaveLoad>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_15/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_Acquire>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// Internal DPM effects, SWR Button_09, ten pages.
		/// </summary>
		private void InitializeiDPMPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_09");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.iDPM.Transform.iDPMTransform>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.iDPM.CornerPinning.iDPMCornerPinning>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.iDPM.Border.iDPMBorder>(secondLevelNode.InnerText));


				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<im.Borderline.iDPMBorderline>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_05/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.iDPM.FilmLook.iDPMFilmlook>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_06/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.iDPM.Kurl.iDPMKurl>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_07/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.iDPM.SplitMirror.iDPMSplitMirror>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_08/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.iDPM.Defocus.iDPMDefocus>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_09/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.iDPM.Lighting.iDPMLighting>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_10/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.iDPM.OutputRecursive.iDPMOutputRecursive>(secondLevelNode.InnerText));


				userControlContainerCollections.Add(userControlContainerCollection);
			}

		}

		/// <summary>
		/// File operations, SWR Button_02; second-level Button_12 gets no page here.
		/// </summary>
		private void InitializeFileOpsPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_02");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);
				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.FileOps.FileOps_ShowFiles>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.FileOps.FileOps_AllFiles>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.FileOps.FileOps_UserSetups>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.FileOps.FileOps_PanelMEM>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_05/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.FileOps.FileOps_SourceTable>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_06/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.FileOps.FileOps_EMEM>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_07/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.FileOps.FileOps_Macros>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_08/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.FileOps.FileOps_SourceRules>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_09/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.FileOps.FileOps_Cues>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_10/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.FileOps.FileOps_eDPM>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_11/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.FileOps.FileOps_RouterMEM>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_13/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(
						new UserControlContainer<Pages.FileOps.FileOps_Cube>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_14/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Eng_SaveLoad>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		#endregion

		#region eDPM 

		/// <summary>
		/// eDPM keyer pages from Button_08 of the eDPM XML.
		/// </summary>
		private void InitializeeDPMKeyerPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("eDPM", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_08");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM_KeyerMode>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<MMS_Master.Pages.eDPM.EDPM.Borderline.eDPMBorderline>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM_FrameStore>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(
						new UserControlContainer<Pages.eDPM_Priority>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_05/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.eDPM_Mask>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_06/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM_Matte>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// eDPM wipes; only second-level buttons 01 and 06 are read.
		/// </summary>
		private void InitializeeDPMWipePages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("eDPM", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_10");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.eDPM_Wipes_Main>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_06/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM_Matte>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// eDPM effects from eDPM Button_09, ten pages.
		/// </summary>
		private void InitializeeDPMiDPMPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("eDPM", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_09");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.EDPM.Transform.eDPMTransform>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.EDPM.CornerPinning.eDPMCornerPinning>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.EDPM.Border.eDPMBorder>(secondLevelNode.InnerText));


				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.EDPM.Borderline.eDPMBorderline>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_05/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.EDPM.FilmLook.eDPMFilmLook>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_06/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.EDPM.Kurl.eDPMKurl>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_07/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.EDPM.SplitMirror.eDPMSplitMirror>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_08/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.EDPM.Defocus.eDPMDefocus>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_09/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.EDPM.Lighting.eDPMLighting>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_10/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.EDPM.OuputRecursive.eDPMOutputRecursive>(secondLevelNode.InnerText));


				userControlContainerCollections.Add(userControlContainerCollection);
			}

		}

		/// <summary>
		/// eDPM source operations, one page.
		/// </summary>
		private void InitializeeDPMSourceOpsPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("eDPM", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_06");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.eDPM.SourceOps.eDPM>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// eDPM picture group, Button_07; reuses the ME effects send page type.
		/// </summary>
		private void InitializeeDPMPicturePages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("eDPM", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_07");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<eDPM_Combiner>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<eDPM_VidProc>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<eDPM_RGBCorrection>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.ME.ME_EffectSend>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// eDPM file operations reuse the SWR file operation page types.
		/// </summary>
		private void InitializeeDPMFileOpsPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("eDPM", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_02");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);
				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<FileOps_eDPM>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<FileOps_AllFiles>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// Image store, SWR Button_13.
		/// </summary>
		private void InitializeImageStorePages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_13");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<ImageStore_Base>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<ImageStorePlayBack>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<ImageStore_Library>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<ImageStore_Backup>(secondLevelNode.InnerText));



				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// Router, SWR Button_14.
		/// </summary>
		private void InitializeRouterPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_14");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);
				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Router_Control>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Router_RMem>(secondLevelNode.InnerText));


				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}



		/// <summary>
		/// Macros, SWR Button_05.
		/// </summary>
		private void InitializeMacrosPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_05");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Macro_Catalog>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

                if (secondLevelNode != null)
                    userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Macro_CopySwap>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Macro_Attach>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Macro_Run>(secondLevelNode.InnerText));


				userControlContainerCollections.Add(userControlContainerCollection);
			}

		}

		/// <summary>
		/// E-MEM timeline, SWR Button_04; when that node is missing the method returns before
		/// creating a collection. Second-level buttons 03 and 04 both wrap the single EMemTimeline
		/// container created below, so those two menu ids share it.
		/// </summary>
		private void InitializeEMemTimelinePages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_04");
			if (node == null) return;
			UserControlContainerCollection userControlContainerCollection =
				new UserControlContainerCollection(node.Attributes["ID"].InnerText);

			XmlNode secondLevelNode;

			secondLevelNode =
				node.SelectSingleNode("Second_Level/Button_01/@ID");

			if (secondLevelNode != null)
				userControlContainerCollection.AddUserControlContainer(new UserControlContainer<EMEMSourceHolds>(secondLevelNode.InnerText));

			secondLevelNode =
				node.SelectSingleNode("Second_Level/Button_02/@ID");

			if (secondLevelNode != null)
				userControlContainerCollection.AddUserControlContainer(new UserControlContainer<EMEMRecallRun>(secondLevelNode.InnerText));

			// One container named by a fixed string rather than an XML id, shared by the two
			// embedded entries that follow.
			UserControlContainer<EMemTimeline> userControlContainer = new UserControlContainer<EMemTimeline>("Embedded E-MEM Timeline Page");

			secondLevelNode =
				node.SelectSingleNode("Second_Level/Button_03/@ID");
			if (secondLevelNode != null)
				userControlContainerCollection.AddUserControlContainer(new EmbeddedUserControlContainer(secondLevelNode.InnerText,
					userControlContainer));

			secondLevelNode =
				node.SelectSingleNode("Second_Level/Button_04/@ID");
			if (secondLevelNode != null)
				userControlContainerCollection.AddUserControlContainer(new EmbeddedUserControlContainer(secondLevelNode.InnerText,
					userControlContainer));
			
			secondLevelNode =
				node.SelectSingleNode("Second_Level/Button_06/@ID");
			if (secondLevelNode != null)
				userControlContainerCollection.AddUserControlContainer(
					new UserControlContainer<EMEMRegisterOps>(secondLevelNode.InnerText));

			secondLevelNode =
				node.SelectSingleNode("Second_Level/Button_05/@ID");
			if (secondLevelNode != null)
				userControlContainerCollection.AddUserControlContainer(new UserControlContainer<EMEMPathControl>(secondLevelNode.InnerText));

			userControlContainerCollections.Add(userControlContainerCollection);
		}

		/// <summary>
		/// User preferences and panel preferences both read Button_01, so two collections carry the
		/// same ID: this one holds the suite preferences page from second-level button 02.
		/// </summary>
		private void InitializeUserPrefsPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_01");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<UserSetups_SuitePrefs>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// The second collection for Button_01, holding the panel preferences page from
		/// second-level button 01.
		/// </summary>
		private void InitializePanelPrefsPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_01");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<UserSetups_PanelPrefs>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// Devices, SWR Button_12; second-level buttons 08 to 11 are added before 01 to 07.
		/// </summary>
		private void InitializeDevicesPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_12");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_08/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Devices_Pbus>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_09/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Devices_GPIOutputs>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_10/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Devices_PBusGPIEnablesTab>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_11/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Devices_PBUS_Enables>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Devices_DeviceEnables>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Devices_TimelineEvents>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Devices_Control_Base>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Devices_EventList>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_05/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Devices_Links>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_06/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<DevicesGfx>(secondLevelNode.InnerText));
				
				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_07/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<DevicesUserProtocol>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		
		/// <summary>
		/// eDPM E-MEM timeline pages from eDPM Button_04.
		/// </summary>
		private void InitializeeDPMEmemTimelinePages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("eDPM", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_04");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<eDPMSourceHolds>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<eDPMRecallRun>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<eDPMTimeline>(secondLevelNode.InnerText));
				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<eDPMTimeline_View>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_05/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<eDPMPathControl>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_06/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<eDPMRegisterOps>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}

		/// <summary>
		/// Copy/swap, SWR Button_11; reuses the macro copy/swap page type.
		/// </summary>
		private void InitializeCopySwapPages()
		{
			XmlDocument menuDoc;
			if (!MenuMgr.Instance.TryGet("SWR", out menuDoc))
				return;

			XmlNode node =
				menuDoc.SelectSingleNode("//MainNavRoot/Button_11");
			if (node != null)
			{
				UserControlContainerCollection userControlContainerCollection =
					new UserControlContainerCollection(node.Attributes["ID"].InnerText);

				XmlNode secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_01/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Pages.CopySwap.CopySwapME>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_02/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<CopySwapWipes>(secondLevelNode.InnerText));


				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_03/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<CopySwapMattes>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_04/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<CopySwapKeyers>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_05/@ID");
				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<CopySwapBuses>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_06/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(new UserControlContainer<Macro_CopySwap>(secondLevelNode.InnerText));

				secondLevelNode =
					node.SelectSingleNode("Second_Level/Button_07/@ID");

				if (secondLevelNode != null)
					userControlContainerCollection.AddUserControlContainer(
						new UserControlContainer<CopyEMEMTimelines>(secondLevelNode.InnerText));

				userControlContainerCollections.Add(userControlContainerCollection);
			}
		}
		#endregion


		#region register collection changed event

		/// <summary>
		/// Attaches OnMEAvatarPropertyChanged to both the avatar and the enable property of every
		/// ME, so IsFullMEAcq follows either change. A failure stops the loop and is logged.
		/// </summary>
		private void SubscribeToMEAvatarPropChanged()
		{
			try
			{
				foreach (var me in SystemResources.Frame.ME_Global)
				{
					var avatar = me.MEAvatar as DeviceProperty;
					avatar.PropertyChanged += OnMEAvatarPropertyChanged;
					var isEnabled = me.IsEnabled as DeviceProperty;
					isEnabled.PropertyChanged += OnMEAvatarPropertyChanged;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
		/// <summary>
		/// Detaches the handlers attached by SubscribeToMEAvatarPropChanged.
		/// </summary>
		private void UnSubscribeToMEAvatarPropChanged()
		{

			try
			{
				foreach (var me in SystemResources.Frame.ME_Global)
				{
					DeviceProperty avatar = me.MEAvatar as DeviceProperty;
					avatar.PropertyChanged -= OnMEAvatarPropertyChanged;
					var isEnabled = me.IsEnabled as DeviceProperty;
					isEnabled.PropertyChanged -= OnMEAvatarPropertyChanged;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Both shared directory properties are watched; each handler copies its own value into the
		/// model.
		/// </summary>
		private void SubscribeToSharedDirectoryChanged()
		{
			(SystemResources.Frame.SystemConfig.MochaSharedDirectory as INotifyPropertyChanged).PropertyChanged += OnMochaSharedDirectoryPropertyChanged;
			(SystemResources.Frame.SystemConfig.MochaSharedDirectoryLinux as INotifyPropertyChanged).PropertyChanged += OnMochaSharedDirectoryLinuxPropertyChanged;
		}

		private void UnSubscribeToSharedDirectoryChanged()
		{
			(SystemResources.Frame.SystemConfig.MochaSharedDirectory as INotifyPropertyChanged).PropertyChanged -= OnMochaSharedDirectoryPropertyChanged;
			(SystemResources.Frame.SystemConfig.MochaSharedDirectoryLinux as INotifyPropertyChanged).PropertyChanged -= OnMochaSharedDirectoryLinuxPropertyChanged;
		}

		/// <summary>
		/// Copies the shared directory into the model when the property has a value; WndProc also
		/// calls this on connection for one system model.
		/// </summary>
		public void UpdateMochaSharedDirectory()
		{
			IProperty prop = SystemResources.Frame.SystemConfig.MochaSharedDirectory;
			if (prop.Property != null)
			{
				MMS_Window_Model.GetInstance().MochaSharedDirectory = prop.Property.ToString();
			}
		}

		public void UpdateMochaSharedDirectoryLinux()
		{
			IProperty prop = SystemResources.Frame.SystemConfig.MochaSharedDirectoryLinux;
			if (prop.Property != null)
			{
				MMS_Window_Model.GetInstance().MochaSharedDirectoryLinux = prop.Property.ToString();
			}
		}

		/// <summary>
		/// For each ExternalDevices slot in the clip store range, the existing, enabled, status and
		/// name properties each queue a clip store state update.
		/// </summary>
		private void SubscribeToClipStoreProperties()
		{
			for (int i = startIndexClipstore; i < endIndexClipstore && i < SystemResources.Frame.ExternalDevices.Count; ++i)
			{

				DeviceProperty prop = SystemResources.Frame.ExternalDevices[i].Extra.IsEnabled as DeviceProperty;
				prop.PropertyChanged += OnClipstoreStatePropertyChanged;
				prop = SystemResources.Frame.ExternalDevices[i].Enabled as DeviceProperty;
				prop.PropertyChanged += OnClipstoreStatePropertyChanged;
				prop = SystemResources.Frame.ExternalDevices[i].Extra.Status as DeviceProperty;
				prop.PropertyChanged += OnClipstoreStatePropertyChanged;
				prop = SystemResources.Frame.ExternalDevices[i].Extra.LogicalDeviceName as DeviceProperty;
				prop.PropertyChanged += OnClipstoreStatePropertyChanged;
			}


		}

        /// <summary>
        /// Detaches the same handlers, walking downward from endIndexClipstore toward
        /// startIndexClipstore; the loop ends as soon as the index is not below
        /// ExternalDevices.Count.
        /// </summary>
        private void UnSubscribeToClipStoreProperties()
        {
			for (int i = endIndexClipstore; i >= startIndexClipstore && i < SystemResources.Frame.ExternalDevices.Count; --i)
			{
                DeviceProperty prop = SystemResources.Frame.ExternalDevices[i].Extra.IsEnabled as DeviceProperty;
                prop.PropertyChanged -= OnClipstoreStatePropertyChanged;
                prop = SystemResources.Frame.ExternalDevices[i].Enabled as DeviceProperty;
                prop.PropertyChanged -= OnClipstoreStatePropertyChanged;
                prop = SystemResources.Frame.ExternalDevices[i].Extra.Status as DeviceProperty;
                prop.PropertyChanged -= OnClipstoreStatePropertyChanged;
                prop = SystemResources.Frame.ExternalDevices[i].Extra.LogicalDeviceName as DeviceProperty;
                prop.PropertyChanged -= OnClipstoreStatePropertyChanged;
			}
        }

		/// <summary>
		/// After subscribing, the handler is called once, so the eDPM state is queued at startup as
		/// well.
		/// </summary>
		private void SubscribeToEDPMPropChanged()
		{
			SystemResources.Frame.ResourceAcquisition.MixEffects.ListReady += OnEDPMAcquiredStateListReady;
			((DeviceProperty)SystemResources.Frame.EDPM[0].IsEnabledPresent).PropertyChanged += OnEDPMStatePropertyChanged;
			OnEDPMStatePropertyChanged(SystemResources.Frame.EDPM[0].IsEnabledPresent, null);
		}

		private void UnSubscribeToEDPMPropChanged()
		{
			SystemResources.Frame.ResourceAcquisition.MixEffects.ListReady -= OnEDPMAcquiredStateListReady;
			((DeviceProperty)SystemResources.Frame.EDPM[0].IsEnabledPresent).PropertyChanged -= OnEDPMStatePropertyChanged;
		}

		/// <summary>
		/// Suite changes queue both eDPM and clip store state messages.
		/// </summary>
		private void SubscribeToSuiteChanged()
		{
			(SystemResources.Frame.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged += OnSuitePropertyChanged;
		}

		private void UnSubscribeToSuiteChanged()
		{
			(SystemResources.Frame.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged -= OnSuitePropertyChanged;
		}

		/// <summary>
		/// Subscribes only when the panel connections list and its SystemConfig exist; the list's
		/// ready event decides whether an image store is present.
		/// </summary>
		private void SubscribeToImageStoreIPChanged()
		{
			ListPanelConnections listPanels = SystemResources.Frame.ListCollection.PanelConnections as ListPanelConnections;
			if (listPanels != null && listPanels.SystemConfig != null)
			{
				listPanels.ListReady += OnListPanelReady;
			}
		}

		private void UnsubscribeToImageStoreIPChanged()
		{
			ListPanelConnections listPanels = SystemResources.Frame.ListCollection.PanelConnections as ListPanelConnections;
			if (listPanels != null && listPanels.SystemConfig != null)
			{
				listPanels.ListReady -= OnListPanelReady;
			}
		}
        
		/// <summary>
		/// Auto-restore load and save flags each set the model's job type when they turn true.
		/// </summary>
		private void SubscribeToImageStoreAutoRestore()
		{
			DeviceProperty autoLoad = SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreLoad as DeviceProperty;
			autoLoad.PropertyChanged += OnImageStoreAutoRestoreLoad;

			DeviceProperty autoSave = SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreSave as DeviceProperty;
			autoSave.PropertyChanged += OnImageStoreAutoRestoreSave;
		}

		private void UnsubscribeToImageStoreAutoRestore()
		{
			DeviceProperty autoLoad = SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreLoad as DeviceProperty;
			autoLoad.PropertyChanged -= OnImageStoreAutoRestoreLoad;

			DeviceProperty autoSave = SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreSave as DeviceProperty;
			autoSave.PropertyChanged -= OnImageStoreAutoRestoreSave;
		}
		
		/// <summary>
		/// IsImageStoreConnected is true when any panel connection item reports an Image CPU type.
		/// It is false otherwise, including when the list is not an ObservableCollection of
		/// VersionDispItem.
		/// </summary>
		private void OnListPanelReady(object sender, EventArgs e)
		{
			bool findImageStore = false;
            ObservableCollection<ListPanelConnections.VersionDispItem> dispItems = SystemResources.Frame.ListCollection.PanelConnections.ItemList as ObservableCollection<ListPanelConnections.VersionDispItem>;
            if (dispItems != null)
            {
                foreach (ListPanelConnections.VersionDispItem item in dispItems)
                {
                    if (item.CpuType.Equals(eCpuType.Image))
                    {
                        findImageStore = true;
                        break;
                    }
                }
            }

			MMS_Window_Model.GetInstance().IsImageStoreConnected = findImageStore;
		}

		/// <summary>
		/// A load request sets the job type only when the flag is true; a false value leaves the
		/// current job as it was, and the save handler below works the same way.
		/// </summary>
		private void OnImageStoreAutoRestoreLoad(object sender, EventArgs e)
		{
			DeviceProperty autoLoad = sender as DeviceProperty;
            if (autoLoad != null)
            {
				if (Convert.ToBoolean(SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreLoad.Property))
				{
					MMS_Window_Model.GetInstance().JobListProcess = E_JobListProcess.RestoreLoad;
				}
            }
		}

		private void OnImageStoreAutoRestoreSave(object sender, EventArgs e)
		{
			DeviceProperty autoSave = sender as DeviceProperty;
            if (autoSave != null)
            {
				if (Convert.ToBoolean(SystemResources.Frame.ImageStoreAutoReStoreSaveLoad.ImageStoreAutoReStoreSave.Property))
				{
					MMS_Window_Model.GetInstance().JobListProcess = E_JobListProcess.RestoreSave;
				}
            }
		}


		#endregion
        
		/// <summary>
		/// Shuts everything down in order: UI updater, clip store, progress timer, shares, frame,
		/// panel reconnect thread, panel config, knob thread and app, then leftover converter
		/// processes and KSP. The first exception skips the remaining steps and is logged.
		/// </summary>
		public static void PrepareForApplicationClose()
		{
			try
			{
                UIUpdater.Instance.Dispose();
                Devices.ClipStore.Instance.Close();
				MMS_Window_Model.GetInstance().ProgressTimer.Stop();
				ShareManagerModel.Instance.DeleteAllShare();
				Devices.Frame.Instance.Close();
				Devices.Panel.Instance.StopReconnectThread();
                UIUpdater.Instance.Stop();
				PanelConfig.Instance.Disconnect();
				KnobHwControl.Instance.AbortKnobHWThread();
				App.PrepareForClose();

				//Stop all process related to Image Converter
				Process[] processes;
				processes = Process.GetProcessesByName("ImageStoreConverterApp");
				if (processes.Length != 0) processes[0].Kill();
				processes = Process.GetProcessesByName("ffmpeg");
				if (processes.Length != 0) processes[0].Kill();
				processes = Process.GetProcessesByName("ffprobe");
				if (processes.Length != 0) processes[0].Kill();
			    SystemResources.ShutdownKSP();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Routes a knob action to the drop-down tab page when one is open, otherwise to the main
		/// page. When a joystick model exists, controls it treats as default for that page are not
		/// passed on. Otherwise a Z click goes to OnJoyZClick when the page accepts it, and any
		/// other action goes to OnKnobHwTrigger. Errors are logged and rethrown.
		/// </summary>
		void knobHw_KnobHwCtrl(IKnobControl knobControl)
		{
			try
			{
				PageBase p = _pageContentManager.CurrentTabPage ??
				             _pageContentManager.CurrentPage;
				if (p == null)
					return;
				if (joystickControls == null || !joystickControls.IsDefaultControl(knobControl, p))
				{
					if (knobControl.IsZClicked && p.IsJoyZClickable)
						p.OnJoyZClick(knobControl);
					else
						p.OnKnobHwTrigger(knobControl);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
				throw;
			}
		}

	    /// <summary>
	    /// Opens a modal warning or error dialog with a localized header, only while this window is
	    /// visible. The window is set to Normal first, and the dialog is skipped if the main window
	    /// is still minimized or iconic. ShowDialog blocks the caller until the dialog closes.
	    /// </summary>
	    private void ShowMessage(bool isWarning, string msg)
		{
			if (IsVisible == true)
			{
				string strHeader;
				DialogBoxIcon dialogBoxIcon = DialogBoxIcon.None;

				if (isWarning == true)
				{
					dialogBoxIcon = DialogBoxIcon.Warning;
					strHeader = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Warning").InnerText;
				}
				else
				{
					dialogBoxIcon = DialogBoxIcon.Error;
					strHeader = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText;
				}

				WindowState = WindowState.Normal;
				Dialog_Box DialogBox = new Dialog_Box(strHeader, msg, MessageBoxButton.OK);
				DialogBox.MMS_Icon = dialogBoxIcon;
				DialogBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
				DialogBox.Owner = Application.Current.MainWindow;
				DialogBox.Topmost = true;
                if (Application.Current.MainWindow.WindowState != WindowState.Minimized && !MMSMasterHelper.IsIconicWindow())
				    DialogBox.ShowDialog();
			}
		}

	    /// <summary>
	    /// Click handler shared by the error dialogs: closes the sender on OK.
	    /// </summary>
	    private void ErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
		{
			try
			{
				MMS_Master.CustomControls.Dialog_Box DialogBox = sender as MMS_Master.CustomControls.Dialog_Box;
				if (e.Result == System.Windows.Forms.DialogResult.OK)
				{ 
					DialogBox.Close();
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}
        #endregion 
		/// <summary>
		/// Window message hook. WM_COMM_STATUS with wParam 0 reports lost frame communication: the
		/// NoFrameCom text is shown and listeners told, then the model is marked disconnected, the
		/// file-ops job reset and the system model handler detached. Any other wParam reports a
		/// connection: menu version, name, description and network settings are set on the frame
		/// and the status and listeners updated. The shared directory is also refreshed for one
		/// system model. Other messages are left unhandled.
		/// </summary>
		private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
            if (msg == WM_COMM_STATUS)
            {
                handled = true;
                string message = "";
                if (wParam.ToInt32() == 0)
                {
                    // No Frame communication    
                    XmlNode node = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NoFrameCom");
                    if (node != null)
                        message = node.InnerText;
                    OnSystemStatusChanged(message);
                    Utility.Commons.Events.RaiseFrameComLost(EventArgs.Empty);
                    MMS_Window_Model.GetInstance().IsConnected = false;
                    FileOpsMgrBase.MenuJobState = E_MenuJobStates.NoJob; 
					
					if (_isSysModelSubscribed)
					{
						_isSysModelSubscribed = false;
						DeviceProperty sysModeDevice =
						SystemResources.Frame.SystemSwitcher_Global.SystemModel as DeviceProperty;
						sysModeDevice.PropertyChanged -= OnSystemModelPropertyChanged;
					}
                    Trace.WriteLine(message, "WARNING");
                }
                else
                {
					String name;
					String description;
					XmlNode node = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/FrameConnected");
					if (node != null)
						message = node.InnerText;
					SystemResources.GetMenuBuildInfo(out name, out description);
					DevicesCpl.SetProperty(SharedEnums.E_PID.MENU_VERSION,
										SystemResources.GetCpuDID(SharedEnums.eCpuType.Menu),
										SystemResources.GetMenuVersion(), SharedEnums.E_Cpl2SetType.eSET_INTERNALLY);
					DevicesCpl.SetProperty(SharedEnums.E_PID.MENU_VERSION_DESCRIPTION,
										SystemResources.GetCpuDID(SharedEnums.eCpuType.Menu),
										description, SharedEnums.E_Cpl2SetType.eSET_INTERNALLY);
					DevicesCpl.SetProperty(SharedEnums.E_PID.MENU_VERSION_NAME,
										SystemResources.GetCpuDID(SharedEnums.eCpuType.Menu),
										name, SharedEnums.E_Cpl2SetType.eSET_INTERNALLY);
					//set up network things
					DevicesCpl.SetProperty(SharedEnums.E_PID.kPID_Menu_Ethernet_Status, SharedEnums.E_DID.kDIDMenuNetwork, System.Convert.ToUInt16(3), SharedEnums.E_Cpl2SetType.eSET_INTERNALLY);
					// Subnet mask and gateway are turned into a number by IPAddressToDouble and
					// cast to uint for the property.
					DevicesCpl.SetProperty(SharedEnums.E_PID.kPID_Local_Network_Subnet_Mask, SharedEnums.E_DID.kDIDMenuNetwork, (uint)CsLib.SystemResourcesBase.IPAddressToDouble(CsLib.SystemResourcesBase.GetSubnetMask()), SharedEnums.E_Cpl2SetType.eSET_INTERNALLY);
					DevicesCpl.SetProperty(SharedEnums.E_PID.kPID_Local_Network_Gateway, SharedEnums.E_DID.kDIDMenuNetwork, (uint)CsLib.SystemResourcesBase.IPAddressToDouble(CsLib.SystemResourcesBase.GetGateWay()), SharedEnums.E_Cpl2SetType.eSET_INTERNALLY);

					OnSystemStatusChanged(message);
                    MMS_Window_Model.GetInstance().IsConnected = true;
                    Utility.Commons.Events.RaiseFrameComFound(EventArgs.Empty);
                    Trace.WriteLine(message, "INFO");
					if (MMS_Window_Model.GetInstance().SystemModel == E_SystemModel.Kayenne4VfiveMEAndfiveDVE)
					{
						UpdateMochaSharedDirectory();
					}
					
                }
                LogManager.Log(string.Format("{0}: {1}", message, CsLib.GvRegistry.FrameIPAddress));
			}
			return IntPtr.Zero;
		}

        /// <summary>
        /// Static lock for the Instance getter.
        /// </summary>
        private static readonly Object syncLock = new object();
    }
}
