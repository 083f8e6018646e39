/*
 * Wraps one networked clip server behind a lazily created, process-wide object. Initialize starts
 * a background connect; depending on the result, either a reconnect loop or a once-a-second health
 * check runs, and those threads drive IsConnected, which raises the property-change and status
 * events. Clip, bin, thumbnail and channel calls go to the channel controller wrapper. Clip names
 * are resolved against the controller's current bin, and timecode strings are converted to
 * integers by the NTSC or PAL decoder chosen from the reference standard read at connect time.
 * Channel setup methods read and write the configuration through ConfigXMLMgr, and the line-rate
 * and reference setters cascade follow-up changes to compression, data rate, timecode input and
 * output format. _controller, _configXML, _clipStoreIP and the connection flags are shared between
 * the caller's thread and the background threads without locking.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Media.Imaging;
using System.Xml;

using CsLib;
using LogNut;

using MediaServerChannelController;

using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Represents a ClipStore device in the application.
    /// </summary>
    public class ClipStore : INotifyPropertyChanged
    {
        #region Enum and Constant

        /// <summary>
        /// Polling interval and overall limit, both in milliseconds, for the server-ready wait in
        /// InitializeConnection. With 200 and 10000 the loop asks IsServerReady roughly 50 times
        /// before it stops waiting.
        /// </summary>
        public const int WAIT_STATUS_POLL = 200;
        public const int WAIT_STATUS_TIMEOUT = 10000;

        // Contains the ClipStore Board Id value
        // Each ClipStore Box has unique id value
        private int clipStoreBoardId;

        // Contains the local storage media for this ClipStore Box
        private LocalStorageMediaType _clipStoreLocalStorageMedia;

        // Controller used to communicate with the ClipStore
        private MediaServerChannelControllerWrapper _controller;

        /// <summary>
        /// Background loops owned by this instance: the check thread runs CheckConnection and the
        /// reconnect thread runs Reconnect. Each loop reads its matching flag as its continue
        /// condition. The start methods set the flag before starting the thread, and CloseThread
        /// clears it before joining, so a loop ends at its next check of the flag.
        /// </summary>
        private Thread _checkConnectionThread;
        private Thread _reconnectThread;
        private bool _isCheckConnThreadActivated;
        private bool _isReconnectThreadActivated;

        /// <summary>
        /// Aspect ratio conversion mode names that SetAspectRatioConvMode writes to the
        /// configuration. It maps the numbers 1, 2, 3 and 4 onto Bars, Crop, HalfBars and Stretch
        /// in that order.
        /// </summary>
        private const string kBars = "Bars";
        private const string kCrop = "Crop";
        private const string kHalfBars = "HalfBars";
        private const string kStretch = "Stretch";

        /// <summary>
        /// Still play mode names written by SetStillPlayMode: 1 selects Interpolated, but only when
        /// the channel reports output interpolation, and 2 selects Interlaced.
        /// </summary>
        private const string kInterpolated = "Interpolated";
        private const string kInterlaced = "Interlaced";

        private const string Format525 = "Format525";
        private const string Format625 = "Format625";
        private const string Format720 = "Format720";
        private const string Format1080 = "Format1080";

        // The following strings are added to support format enum
        // Description value from MediaServerChannelController
        private const string Format525_29_97Hz_2To1 = "Format525_29_97Hz_2To1";
        /// <summary>
        /// Each name pairs a line count with a field or frame rate. The two SD names also act as
        /// video reference values: in GetVideoFormatFromLineRate and CheckVideoFormat, a 525
        /// reference selects the 59.94/29.97 variants and any other reference selects the 50/25
        /// variants.
        /// </summary>
        private const string Format625_25Hz_2To1 = "Format625_25Hz_2To1";
        private const string Format720_59_94Hz_1To1 = "Format720_59_94Hz_1To1";
        private const string Format720_50Hz_1To1 = "Format720_50Hz_1To1";
        private const string Format1080_29_97Hz_2To1 = "Format1080_29_97Hz_2To1";
        private const string Format1080_25Hz_2To1 = "Format1080_25Hz_2To1";
        private const string Format1080_50Hz_1To1 = "Format1080_50Hz_1To1";
        private const string Format1080_59_94Hz_1To1 = "Format1080_59_94Hz_1To1";
        /// <summary>
        /// The XGA and WXGA output formats are only compared in SetVideoOutputLineRate, where an
        /// output set to one of them forces the HD component type to VESA.
        /// </summary>
        private const string FormatXga_59_94Hz_1To1 = "FormatXga_59_94Hz_1To1";
        private const string FormatWxga_59_94Hz_1To1 = "FormatWxga_59_94Hz_1To1";
        private const string FormatXga_50Hz_1To1 = "FormatXga_50Hz_1To1";
        private const string FormatWxga_50Hz_1To1 = "FormatWxga_50Hz_1To1";

        ////////////////////////////////////////////////////////////////////////////
        // Need to use for the ClipStore
#region // aspectRatioSetting Values
        // The following constants are used in  aspectRatioSetting
        //
        //
        //                                                              BIT11               BIT 0
        // Mapping between Active Format Field and AspectRatioSetting:  w/g/[p/l]/s        3/b/l/s

        private const string HD_16_9FullScreenWith4_3Center = "1111w";
        /// <summary>
        /// HD active format codes end in 'w'. GetInputAspectRatio maps the codes read from the
        /// controller onto VideoInputAspectRatio values, and SetInputAspectRatio writes them back
        /// per channel.
        /// </summary>
        private const string HD_14_9Pillarbox = "1011w";
        private const string HD_16_9FullScreen = "1010w";
        private const string HD_4_3Pillarbox = "1001w";
        private const string HD_Undefined = "0000w";

        /// <summary>
        /// SD codes have no 'w' suffix, except SD_16_9FullSCreen, which holds the same text "1010w"
        /// as HD_16_9FullScreen. Writing 16:9 for an SD channel therefore stores "1010w", while
        /// reading accepts both "1010" and "1010w" as 16:9.
        /// </summary>
        private const string SD_14_9Letterbox = "1011";
        private const string SD_16_9Letterbox = "1010";
        private const string SD_4_3FullScreen = "1001";
        private const string SD_16_9FullSCreen = "1010w";
        private const string SD_Undefined = "0000";
#endregion

        /// <summary>
        /// Timer mode codes written through SetTimerMode and compared as strings against
        /// GetTimerMode in GetTimecodeSource. LTC and VITC each cover both the direct and the ANC
        /// timecode inputs, which are told apart by the current timecode input.
        /// </summary>
        private const string TM_LTC = "0";
        private const string TM_Timer = "1";
        private const string TM_VITC = "2";
        private const string TM_TOD = "3";

        /// <summary>
        /// Current timecode input names paired with the timer modes above. The internal name is
        /// used for both the timer and time-of-day sources, and it is also forced by
        /// SetVideoInputLineRate when a channel crosses between SD and HD.
        /// </summary>
        private const string TC_LTC = "Ltc";
        private const string TC_VITC = "Vitc";
        private const string TC_ANCLTC = "AncLtc";
        private const string TC_ANCVITC = "AncVitc";
        private const string TC_INTERNAL = "Internal";

        /// <summary>
        /// Generator modes written only for the internal and time-of-day timecode sources in
        /// SetTimecodeSource.
        /// </summary>
        private const string GM_FIXEDSTART = "FixedStart";
        private const string GM_TOD = "TimeOfDay";

        /// <summary>
        /// Compression format names as stored in the configuration and returned by the controller.
        /// GetCompressionFormat maps them to eRecordMode, and the line-rate logic compares them
        /// alongside literal names such as Mpeg, Dv25, Dvcam and the Xdcam variants.
        /// </summary>
        private const string RecModeAVCI = "Avci";
        private const string RecModeDVCProHD = "Dv100";
        private const string RecModeDVCPro50 = "Dv50";
        #endregion

        #region IsConnectedChangedEventHandler

        /// <summary>
        /// IsConnectedChangedEvent is raised on every assignment to IsConnected, even when the
        /// value does not change. It runs on whichever thread assigned the value, often a
        /// background thread.
        /// </summary>
        public delegate void IsConnectedChangedEventHandler(bool status);
        public event IsConnectedChangedEventHandler IsConnectedChangedEvent;
        #endregion

        #region constants for ANC calculations
        /// <summary>
        /// ANC calulation information
        /// </summary>
        private const int RIFF_HEADER_SIZE = 0x34;
        private const int FINF_HEADER_SIZE = 0x18;

        private const Int32 ANC_SD_MAX_SAMPLES = 2326;
        private const Int32 ANC_SD_REC_SIZE    = 65536;
        private const Int32 ANC_SD_FIELD_SIZE  = 4676;
        /// <summary>
        /// Only the two fields-per-record counts are used, by SetFieldPerRiff: 14 for SD inputs and
        /// 10 for HD. Each is the largest whole number of fields of the listed field size that fits
        /// in one record: 14 × 4676 = 65464 ≤ 65536 while 15 fields would need 70140, and 10 × 6340
        /// = 63400 while 11 would need 69740.
        /// </summary>
        private const Int32 ANC_SD_F_PER_REC   = 14;

        private const Int32 ANC_HD_MAX_SAMPLES = 3158;
        private const Int32 ANC_HD_REC_SIZE    = 65536;
        private const Int32 ANC_HD_FIELD_SIZE  = 6340;
        private const Int32 ANC_HD_F_PER_REC   = 10;
        #endregion
    

        #region Constructor

        /// <summary>
        /// No setup happens here. The controller, the configuration manager and the threads are all
        /// created by Initialize, so the other methods need Initialize to have run first.
        /// </summary>
        public ClipStore()
        {
            
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Created on first access to Instance and kept for the process lifetime. The public
        /// constructor still allows separate instances, each with its own controller and threads.
        /// </summary>
        static ClipStore _instance;
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static ClipStore Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ClipStore();
                }

                return _instance;
            }
        }
        #endregion

        #region Public Methods and Events

        #region Initialize methods
        /// <summary>
        /// Initializes the ClipStore device with the specified server address.
        /// </summary>
        /// <param name="server"></param>
        public void Initialize(string server)
        {
            // The work runs on a new thread so the caller returns at once; success can only be
            // observed later through IsConnected or the status events. The order is: stop old
            // loops, mark disconnected, store the address, then connect unless the address is
            // 0.0.0.0.
            Thread threadInit = new Thread(() =>
            {
                try
                {
                    // Old check and reconnect loops read _clipStoreIP on every pass. Stopping them
                    // first keeps them from re-initialising the controller against the new address
                    // at the same time as this thread does.
                    CloseThread();
                    IsConnected = false;
                    ClipStoreIP = server;

                    if (server != "0.0.0.0")
                    {
                        // A fresh configuration manager is created on every Initialize with a real
                        // address. The channel Set* methods that write through _configXML need
                        // this to have happened at least once.
                        _configXML = new ConfigXMLMgr();
                        // A failed first connect hands over to the Reconnect loop, which starts
                        // CheckConnection itself once a connect succeeds; a successful one starts
                        // CheckConnection directly. IsConnected stays false here and only becomes
                        // true when CheckConnection next compares it with the controller's state.
                        if (!InitializeConnection(server))
                        {
                            InitializeReconnectThread();
                        }
                        else
                        {
                            InitializeCheckConnectionThread();
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception ends this thread after logging and starts no loop. For
                    // example, an unknown reference standard name thrown from GetVideoRefStandard
                    // leaves the instance disconnected with no retry running.
                    LogManager.LogException(e);
                }
            });
            threadInit.Start();

        }

        /// <summary>
        /// Connects the ClipStore hardware.
        /// </summary>
        /// <param name="server">The IP address of the ClipStore unit.</param>
        /// <returns>Whether the connection was initialized.</returns>
        private bool InitializeConnection(string server)
        {
            // Initialize controller thru wrapper
            if (_controller == null)
                _controller = new MediaServerChannelControllerWrapper("Kayenne.exe", server);

            // Check if connection is available    
            bool status = _controller.Connect(server);
            
            // The wrapper is built only on the first call, so later calls from Reconnect,
            // CheckConnection or a new Initialize reuse the instance built with the first address
            // and pass their own address to Connect. The rest of the setup runs only when Connect
            // succeeds.
            if (status)
            {
                Trace.WriteLine("Clip Store Status: Connected", "OFF");

                bool serverReadyStatus = false;

                // Environment.TickCount is in milliseconds. The difference endTime - startTime
                // stays correct across the counter's wraparound because int subtraction wraps the
                // same way.
                int startTime = Environment.TickCount;
                int endTime = startTime;
                while ((endTime - startTime) < WAIT_STATUS_TIMEOUT)
                {
                    serverReadyStatus = _controller.IsServerReady();
                    // status takes the last readiness result. A server that connects but is never
                    // ready within the limit makes this method return false, so Reconnect keeps
                    // retrying even though version, board id and storage media are still read
                    // below.
                    status = serverReadyStatus;
                    if (serverReadyStatus)
                        break;
                    Thread.Sleep(WAIT_STATUS_POLL);
                    endTime = Environment.TickCount;
                }

                // The reference standard is only refreshed when the server is ready. Otherwise the
                // previous _videoRefStandard, 0 on first use, stays in effect for every timecode
                // conversion.
                if (serverReadyStatus)
                {
                    Trace.WriteLine("Clip Store Status: Server is ready", "OFF");
                    VideoRefStandard = GetVideoRefStandard();
                    // Value 0 of the parsed reference enum selects the NTSC default; every other
                    // value selects the PAL default. The same 0 test picks the NTSC decoders in
                    // TrimClip, CreateSubclip and the other timecode methods.
                    if (VideoRefStandard == 0)  // NTSC_29_97
                        TCSTD.SetDefault(true, false, false);    // NTSC DF
                    else                                           // PAL
                        TCSTD.SetDefault(false, false, false);    // PAL
                }
                else
                {
                    Trace.WriteLine("Clip Store status: Server is not ready", "OFF");
                }

                // Get the software version 
                ClipStoreVersion = _controller.GetSoftwareVersion();

                // Get the Id of Clip Store Box
                ClipStoreBoardId = _controller.GetClipStoreBoardId();

                // Get Local Storage Media
                ClipStoreLocalStorageMediaType = GetLocalStorageMedia();

                // These reads must come before the value sent below: Is1080pEnabled is derived
                // from ClipStoreVersion and ClipStoreLocalStorageMediaType, so it picks 2 only
                // once both are current and otherwise sends 1.
                LogManager.Log("Clip Store Version: " + ClipStoreVersion);
                LogManager.Log("Clip Store Board Id: " + ClipStoreBoardId);
                LogManager.Log("Clip Store Local Storage Media Type: " + ClipStoreLocalStorageMediaType);

                // Send the ClipStore hardware configuration to Frame

                short configClipStore = (short)(Is1080pEnabled ? 2 : 1);

                // /Stream/Configuration/ClipStore
                if (CplClient.CPLProvider.Instance.Command.SetInt16(
                    SharedEnums.E_PID.E_PID_CUSTOMER_REF, (SharedEnums.E_DID)1644167168,
                    SharedEnums.E_Cpl2SetType.E_Cpl2Direct, configClipStore) != 0)
                {
                    // A nonzero result from the CPL command counts as failure but is only logged.
                    // The connection result returned below does not depend on it.
                    LogManager.Log("Failed to detect ClipStore hardware configuration, continuing...");
                }
                else
                {
                    LogManager.Log("ClipStore hardware configuration sent to Frame: " + configClipStore);
                }
            }
            else
            {
                LogManager.Log("Clip Store status: Disconnected");
            }

            // True only when Connect succeeded and the server reported ready within the wait
            // limit.
            return status;
        }

        /// <summary>
        /// Initializes the <see cref="CheckConnection"/> thread.
        /// </summary>
        private void InitializeCheckConnectionThread()
        {
            // The flag must be true before Start, otherwise the new thread could test it, see
            // false and exit at once.
            _isCheckConnThreadActivated = true;
            _checkConnectionThread = new Thread(CheckConnection);
            _checkConnectionThread.Start();
        }

        /// <summary>
        /// Initializes the <see cref="Reconnect"/> thread.
        /// </summary>
        private void InitializeReconnectThread()
        {
            // Same ordering as the check thread: the flag is raised first so the loop condition
            // holds on entry.
            _isReconnectThreadActivated = true;
            _reconnectThread = new Thread(Reconnect);
            _reconnectThread.Start();
        }
        #endregion

        #region Public Event definitions

        /// <summary>
        /// ClipStoreStatus receives "Connected" or "Disconnected" only when IsConnected actually
        /// changes value, unlike IsConnectedChangedEvent.
        /// </summary>
        public delegate void ClipStoreStatusHandler(string message);
        /// <summary>
        /// Invoked when the connection status changes.
        /// </summary>
        public event ClipStoreStatusHandler ClipStoreStatus;
        #endregion

        #region Public Properties

        private ConfigXMLMgr _configXML;
        /// <summary>
        /// Gets the ConfigXML Manager.
        /// </summary>
        public ConfigXMLMgr XmlConfigurationManager
        {
            get { return _configXML; }
        }

        private string _clipStoreIP;
        /// <summary>
        /// Gets or sets the ClipStore IP.
        /// </summary>        
        public string ClipStoreIP
        {
            get
            {
                return _clipStoreIP;
            }

            set
            {
                _clipStoreIP = value;
            }
        }

        private bool _isConnected;
        /// <summary>
        /// The setter raises PropertyChanged and IsConnectedChangedEvent on every assignment and
        /// ClipStoreStatus only on a real change. Assignments come from the init, close and check
        /// threads, so handlers run off the UI thread.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            set
            {
                bool oldStatus = _isConnected;
                _isConnected = value;
                OnPropertyChanged("IsConnected");
                if (IsConnectedChangedEvent != null)
                    IsConnectedChangedEvent(IsConnected);

                // Don't invoke delegate upon initialization
                if (oldStatus != _isConnected)
                {
                    // The old value is captured before the field is overwritten so this comparison
                    // sees the transition. Assigning false while already false, as Initialize and
                    // Close do, therefore raises no status message.
                    if (ClipStoreStatus != null)
                    {
                        if (_isConnected)
                        {
                            ClipStoreStatus("Connected");
                            Trace.WriteLine("Clip Store status: Connected", "OFF");
                        }
                        else
                        {
                            ClipStoreStatus("Disconnected");
                            Trace.WriteLine("Clip Store status: Disconnected", "OFF");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when the value differs; nothing else in this class reads or
        /// writes it.
        /// </summary>
        private int _numOfEnabledClipStore;
        /// <summary>
        /// Gets or sets the number of enabled ClipStore.
        /// </summary>
        public int NumOfEnabledClipStore
        {
            get
            {
                return _numOfEnabledClipStore;
            }

            set
            {
                if (value != _numOfEnabledClipStore)
                {
                    _numOfEnabledClipStore = value;
                    OnPropertyChanged("NumOfEnabledClipStore");
                }
            }
        }

        /// <summary>
        /// Set from GetVideoRefStandard during connect. The timecode methods read the field
        /// directly: 0 selects the NTSC decoder and converter, and any other value selects PAL.
        /// </summary>
        private int _videoRefStandard;
        /// <summary>
        /// Gets or sets the video reference standard.
        /// </summary>
        public int VideoRefStandard
        {
            get
            {
                return _videoRefStandard;
            }
            set
            {
                if (value != _videoRefStandard)
                {
                    _videoRefStandard = value;
                    OnPropertyChanged("VideoRefStandard");
                }
            }
        }

        private string _clipStoreVersion;
        /// <summary>
        /// Gets or sets the ClipStore software version.
        /// </summary>
        public string ClipStoreVersion
        {
            get
            {
                return _clipStoreVersion;
            }

            set
            {
                if (value != _clipStoreVersion)
                {
                    _clipStoreVersion = value;
                    OnPropertyChanged("ClipStoreVersion");
                    // Is1080pEnabled has no field of its own and is computed from the version, so
                    // a version change also notifies listeners of it.
                    OnPropertyChanged("Is1080pEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets ClipStore Board ID
        /// </summary>
        public int ClipStoreBoardId
        {
            get
            {
                return clipStoreBoardId;
            }
            set
            {
                // Unlike the version setter, this one raises PropertyChanged on every assignment,
                // including each reconnect that reads the same board id.
                clipStoreBoardId = value;
                OnPropertyChanged("ClipStoreBoardId");
            }
        }

        /// <summary>
        /// Gets or sets Clip Store Local Storage Media
        /// </summary>
        public LocalStorageMediaType ClipStoreLocalStorageMediaType
        {
            get
            {
                return _clipStoreLocalStorageMedia;
            }
            set
            {
                _clipStoreLocalStorageMedia = value;
                OnPropertyChanged("LocalStorageMediaType");
            }
        }

        /// <summary>
        /// Determines if 1080p should be enabled based on the Clip Store software version
        /// </summary>
        public bool Is1080pEnabled
        {
            get
            {
                bool isEnabled = false;
                try
                {
                    // The first three characters are parsed with the invariant culture. "9.3.1"
                    // gives 9.3 and "10.0" gives "10." = 10, both enabled if storage is solid
                    // state; "8.5" gives 8.5, which is disabled. A non-numeric prefix throws, is
                    // caught below and leaves the result false.
                    if (this.ClipStoreVersion != null && this.ClipStoreVersion.Length >= 3 &&
                        (Convert.ToDouble(ClipStoreVersion.Substring(0, 3), CultureInfo.InvariantCulture) >= 9.3
                        && ClipStoreLocalStorageMediaType == LocalStorageMediaType.SolidState))
                        isEnabled = true;
                }
                catch (Exception exc)
                {
                    // The exception and any inner message are logged, and the property falls back
                    // to false instead of throwing to the binding or caller.
                    string err = "ClipStore.Is1080pEnabled failed: " + Environment.NewLine
                        + exc.Message;
                    if (exc.InnerException != null)
                        err += Environment.NewLine
                            + exc.InnerException.Message;
                    LogManager.LogException(err, exc);
                }

                return isEnabled;
            }
        }
        #endregion

        public void Close()
        {
            // Runs on a new thread like Initialize, so Close returns before the disconnect
            // completes. The address is reset first, then the controller is disconnected, the
            // loops are stopped, and IsConnected is set false last.
            Thread threadInit = new Thread(() =>
            {
                try
                {
                    this.ClipStoreIP = "0.0.0.0";
                    CloseConnection();
                    CloseThread();
                    this.IsConnected = false;
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            });
            threadInit.Start();
        }

        /// <summary>
        /// Closes the ClipStore window validation and connection.
        /// </summary>
        private void CloseConnection()
        {
            // Only disconnects; _controller is kept so a later Initialize reuses the same wrapper.
            if (_controller != null)
                _controller.Disconnect();
        }

        /// <summary>
        /// Terminates check connection thread.
        /// </summary>
        private void CloseThread()
        {
            // Each loop gets up to one second to notice its cleared flag, then is aborted.
            // CheckConnection sleeps one second per pass and Reconnect two, and either may be
            // inside InitializeConnection's ten-second wait, so an abort is a normal outcome; the
            // loops' catch blocks log the resulting ThreadAbortException.
            if (_checkConnectionThread != null)
            {
                _isCheckConnThreadActivated = false;
                // The thread fields are not reset, so a later call joins an already finished
                // thread, which returns immediately.
                if (!_checkConnectionThread.Join(1000))
                    _checkConnectionThread.Abort();
            }
            if (_reconnectThread != null)
            {
                _isReconnectThreadActivated = false;
                if (!_reconnectThread.Join(1000))
                    _reconnectThread.Abort();
            }
        }

        #region Thread Methods
        /// <summary>
        /// Checks the IsConnected status every second.
        /// </summary>
        private void CheckConnection()
        {
            try
            {
                // Each pass compares the controller's live state with the cached IsConnected and
                // then sleeps one second. A pass that re-initialises can take up to the ten-second
                // ready wait.
                while (_isCheckConnThreadActivated)
                {
                    // SM Controller status
                    bool isConnectedStatus = _controller.IsConnected();

                    // On a change to connected, the connection is re-initialised before
                    // IsConnected flips, so listeners woken by the change already see fresh
                    // version, board id, storage media and reference values.
                    if (IsConnected != isConnectedStatus)
                    {
                        if (isConnectedStatus)
                        {
                            // This also covers the first pass after Reconnect succeeds: the cached
                            // flag is still false there, so InitializeConnection runs a second
                            // time before IsConnected becomes true.
                            InitializeConnection(_clipStoreIP);
                        }
                        IsConnected = isConnectedStatus;
                    }

                    if (isConnectedStatus)
                    {
                        // While connected, a suspended application server or a missing media
                        // manager triggers a full re-initialisation on every pass until both
                        // report healthy again.
                        bool appServerStatus = _controller.IsAppServerSuspended();
                        bool mediaServiceStatus = _controller.IsMediaMgrSuspended();

                        if (appServerStatus || mediaServiceStatus)
                        {
                            if (appServerStatus)
                                Trace.WriteLine("App Server is suspended", "OFF");
                            if (mediaServiceStatus)
                                Trace.WriteLine("Media Mgr service is not found", "OFF");
                            InitializeConnection(_clipStoreIP);
                        }
                    }

                    // An exception escaping any call ends this loop for good after logging. No
                    // reconnect loop is started, so IsConnected stays at its last value.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);

            }
        }

        /// <summary>
        /// Constantly searches for a ClipStore to connect to.
        /// </summary>
        private void Reconnect()
        {
            try
            {
                bool isInitSuccessful = false;
                // Retries every two seconds until a connect succeeds or CloseThread clears the
                // flag. A successful pass still sleeps once more before the loop exits.
                while (!isInitSuccessful && _isReconnectThreadActivated)
                {
                    isInitSuccessful = InitializeConnection(_clipStoreIP);
                    if (isInitSuccessful)
                    {
                        // The check loop takes over from here and is the one that sets
                        // IsConnected; this thread then ends on its own.
                        InitializeCheckConnectionThread();
                    }
                    Thread.Sleep(2000);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);

            }
        }

        #endregion

        /// <summary>
        /// Determines if the connection is available using the IP Address.
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public bool isConnectionAvailable(string ipAddress)
        {
            try
            {
                Ping pingSender = new Ping();
                // Uses a 10 ms ping timeout, so only hosts that answer almost at once count as
                // available. Any exception, for example from an unresolvable name, is logged and
                // treated as unavailable.
                PingReply reply = pingSender.Send(ipAddress, 10);
                if (reply.Status == IPStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Gets the zero indexed channel index given a port name.
        /// </summary>
        /// <param name="deviceName"></param>
        /// <returns></returns>
        public int GetChannelIndex(string deviceName)
        {
            try
            {
                // Some records will not have a Devicename column value.
                // This check should be for if ClipStore is enabled
                if (deviceName != "")
                {
                    // Takes the text after the last dash and converts the 1-based number to
                    // 0-based. "Port-3" gives 2, "A-B-12" gives 11, and a name without a dash such
                    // as "5" gives 4.
                    string[] channelIndex = deviceName.Split('-');
                    return Convert.ToInt32(channelIndex[channelIndex.Length - 1]) - 1;
                }
                else
                {
                    // Only the empty string reaches this branch, and the empty-string test inside
                    // it fails, so an empty name returns Int32.MinValue rather than -1.
                    int ret = Int32.MinValue;
                    if (deviceName != string.Empty && deviceName != "---")
                    {
                        int pos = deviceName.LastIndexOf('-');
                        if (pos != -1)
                        {
                            ret = Convert.ToInt32(deviceName.Substring(pos + 1)) - 1;
                        }
                    }
                    return ret;
                }
                
            }
            catch (Exception e)
            {
                // A non-numeric suffix throws FormatException and a null name throws on Split;
                // both are logged and return -1.
                LogManager.LogException(e);
            }

            return -1;
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Invoked when a property value changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Invoked when the property has changed.
        /// </summary>
        /// <param name="name">The name of the changed property.</param>
        private void OnPropertyChanged(string name)
        {
            // The handler is copied to a local before the null check, so a subscriber removed by
            // another thread between the test and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        /// <summary>
        /// Download Instant Replay Clip
        /// </summary>
        /// <param name="imageURI"></param>
        /// <returns></returns>
        private string GetFullURI(string imageURI)
        {
            string currentVolume = string.Empty;
            string currentBin = string.Empty;
            // Asks the controller for its current bin on every call, so the resolved path follows
            // whatever bin the controller has selected at that moment.
            _controller.GetCurrentVolumeBin(out currentBin, out currentVolume);

            string URI = string.Empty;
            if (currentBin != string.Empty)
            {
                // Example: host "srv", current bin "Replay" and image "clip1" give
                // "ed1/cmf//srv/Replay/clip1". When no bin is current, the empty string is
                // returned and passed on unchanged.
                URI = string.Format("ed1/cmf//{0}/{1}/{2}", _clipStoreIP, currentBin, imageURI);
            }
            return URI;
        }

        /// <summary>
        /// Download Instant Replay Clip
        /// </summary>
        /// <param name="imageURI"></param>
        /// <returns></returns>
        private string GetURI(string imageURI)
        {
            string currentVolume = string.Empty;
            string currentBin = string.Empty;
            _controller.GetCurrentVolumeBin(out currentBin, out currentVolume);

            string URI = string.Empty;
            if (currentBin != string.Empty)
            {
                // The bin-relative form used by most clip operations: bin "Replay" and clip
                // "clip1" give "Replay/clip1". With no current bin it returns the empty string.
                URI = string.Format("{0}/{1}", currentBin, imageURI);
            }
            return URI;
        }

        /// <summary>
        /// Get thumbnail from ClipStore
        /// </summary>
        /// <param name="imageURI"></param>
        /// <returns></returns>
        public object GetThumbnail(string imageURI)
        {
            object tbnl = null;
            // Returns null without contacting the controller when disconnected. Thumbnails need
            // the full host-qualified path, not the bin-relative one.
            if (_isConnected)
            {
                string URI = GetFullURI(imageURI);
                _controller.GetThumbnail(URI, out tbnl);
            }
            return tbnl;
        }

        /// <summary>
        /// Convert Thumbnail object to Imagesource usef by DataGrid. This function was created 
        /// to use SetThumbnail function which return thumbnail object type
        /// </summary>
        /// <param name="tbnl"></param>
        /// <returns></returns>
        public System.Windows.Media.ImageSource ConvertToImageSource(object tbnl)
        {
            System.Windows.Media.ImageSource imageSrc = null;

            if (tbnl != null)
            {
                // The object is expected to be a byte array. Any other type becomes null through
                // the cast, and the MemoryStream constructor then throws ArgumentNullException.
                using (System.IO.Stream imageStreamSource = new System.IO.MemoryStream(tbnl as byte[]))
                {
                    BitmapImage myBitmapImage = new BitmapImage();
                    myBitmapImage.BeginInit();
                    // OnLoad makes EndInit read the whole stream into the bitmap, which is what
                    // allows the using block to dispose the stream right after.
                    myBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    myBitmapImage.StreamSource = imageStreamSource;
                    myBitmapImage.EndInit();
                    // A frozen bitmap can be handed to the UI thread from the background thread
                    // that decoded it.
                    if (myBitmapImage.CanFreeze)
                        myBitmapImage.Freeze();
                    imageSrc = myBitmapImage;
                }
            }
            return imageSrc;
        }

        /// <summary>
        /// Get thumbnail from ClipStore
        /// </summary>
        /// <param name="imageURI"></param>
        /// <returns></returns>
        public System.Windows.Media.ImageSource GetThumbnailFromServer(string imageURI)
        {
            System.Windows.Media.ImageSource imageSrc = null;

            object thumbnail = GetThumbnail(imageURI);
            if (thumbnail != null)
            {
                // Same decoding as ConvertToImageSource, but the stream is closed explicitly after
                // EndInit; OnLoad caching keeps the bitmap valid after the close.
                System.IO.Stream imageStreamSource = new System.IO.MemoryStream(thumbnail as byte[]);
                BitmapImage myBitmapImage = new BitmapImage();

                myBitmapImage.BeginInit();
                myBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                myBitmapImage.StreamSource = imageStreamSource;
                myBitmapImage.EndInit();
                if (myBitmapImage.CanFreeze)
                    myBitmapImage.Freeze();
                imageStreamSource.Close();
                imageSrc = myBitmapImage;
            }

            return imageSrc;
        }

        /// <summary>
        /// Gets the attributes of the specified clip 
        /// </summary>
        /// <param name="imageURI"></param>
        /// <returns></returns>
        public MediaServerChannelControllerGlobals.SClipAttributes GetClipAttributes(string imageURI)
        {
            MediaServerChannelControllerGlobals.SClipAttributes clipAttributes = null;
            // Unlike GetClipLength, this makes no connection check; the clip is resolved against
            // the current bin and null is returned if the controller leaves the out value unset.
            _controller.GetClipAttributes(GetURI(imageURI), out clipAttributes);
            return clipAttributes;
        }

        /// <summary>
        /// Gets the attributes of the specified clip
        /// </summary>
        /// <param name="imageURI"></param>
        public string GetClipLength(string imageURI)
        {
            string strClipLength = string.Empty;
            // Returns the empty string without calling the controller when disconnected.
            if (_isConnected)
            {
                _controller.GetStringClipLength(GetURI(imageURI), out strClipLength);
            }
            return strClipLength;
        }

        /// <summary>
        /// Create Bin on ClipStore
        /// </summary>
        /// <param name="strBin"></param>
        /// <returns></returns>
        public bool CreateBin(string strBin)
        {
            // Bin names are passed to the controller as given, without bin resolution, in the bin
            // methods.
            return _controller.CreateBin(strBin);
        }

        /// <summary>
        /// Rename Bin on ClipStore
        /// </summary>
        /// <param name="strBin"></param>
        /// <param name="strNewBinName"></param>
        /// <returns></returns>
        public bool RenameBin(string strBin, string strNewBinName)
        {
            return _controller.RenameBin(strBin, strNewBinName);
        }

        /// <summary>
        /// Delete Bin on ClipStore
        /// </summary>
        /// <param name="strBin"></param>
        /// <returns></returns>
        public bool DeleteBin(string strBin)
        {
            return _controller.DeleteBin(strBin);
        }

        /// <summary>
        /// Rename Clip on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="strNewClipName"></param>
        /// <returns></returns>
        public bool RenameClip(string strClip, string strNewClipName)
        {
            // Only the existing clip is resolved against the current bin; the new name is passed
            // bare.
            return _controller.RenameClip(GetURI(strClip), strNewClipName);
        }

        /// <summary>
        /// Trim clip on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="markIn"></param>
        /// <param name="markOut"></param>
        /// <returns></returns>
        public bool TrimClip(string strClip, string markIn, string markOut)
        {
            int markInTRs = 0;
            int markOutTRs = 0;

            // Mark strings are converted to integers by the decoder that matches the reference
            // standard read at connect time; 0 selects NTSC and every other value selects PAL.
            if (_videoRefStandard == 0) // NTSC
            {
                markInTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markIn);
                markOutTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markOut);
            }
            else
            {
                markInTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markIn);
                markOutTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markOut);
            }

            // Uses the controller overload that takes the decoded integer marks.
            return _controller.TrimClip(GetURI(strClip), markInTRs, markOutTRs);
        }

        /// <summary>
        /// Create Subclip on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="markIn"></param>
        /// <param name="markOut"></param>
        /// <returns></returns>
        public bool CreateSubclip(string strClip, string newStrClip, string markIn, string markOut)
        {
            int markInTRs = 0;
            int markOutTRs = 0;

            if (_videoRefStandard == 0) // NTSC
            {
                markInTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markIn);
                markOutTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markOut);
            }
            else
            {
                markInTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markIn);
                markOutTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markOut);
            }
            // Both the source and the new clip are resolved against the current bin, so a subclip
            // is always created in the bin the source is read from.
            return _controller.CreateSubclip(GetURI(strClip), GetURI(newStrClip), markInTRs, markOutTRs);
        }

        /// <summary>
        /// Create thumbnail of clip on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="thumbnailMark"></param>
        /// <returns></returns>
        public bool CreateThumbnail(string strClip, string thumbnailMark)
        {
            int thumbnailMarkTRs = 0;

            if (_videoRefStandard == 0) // NTSC
            {
                thumbnailMarkTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(thumbnailMark);
            }
            else
            {
                thumbnailMarkTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(thumbnailMark);
            }
            // A single mark is decoded the same way as the trim marks and sent with the clip
            // resolved against the current bin.
            return _controller.CreateThumbnail(GetURI(strClip), thumbnailMarkTRs);
        }

        /// <summary>
        /// Create joined clip on ClipStore
        /// </summary>
        /// <param name="strClip1"></param>
        /// <param name="strClip2"></param>
        /// <param name="newStrClip"></param>
        /// <returns></returns>
        public bool CreateJoinClip(string strClip1, string strClip2, string newStrClip)
        {
            // All three clips are resolved against the same current bin.
            return _controller.CreateJoinClip(GetURI(strClip1), GetURI(strClip2), GetURI(newStrClip));
        }

        /// <summary>
        /// Gets the in point timecode of the clip
        /// </summary>
        /// <param name="strClip"></param>
        /// <returns></returns>
        public string GetCurrentClipMarkIn(string strClip)
        {
            int markIn = 0;

            // Reverse of the mark decoding: the integer mark from the controller is turned back
            // into a timecode string by the NTSC or PAL converter.
            _controller.GetCurrentClipMarkIn(GetURI(strClip), out markIn);
            if (_videoRefStandard == 0) // NTSC
            {
                return MediaServerChannelControllerWrapper.NtscTimecodeConverter(markIn);
            }

            return MediaServerChannelControllerWrapper.PalTimecodeConverter(markIn);
        }

        /// <summary>
        /// Gets the out point timecode of the clip
        /// </summary>
        /// <param name="strClip"></param>
        /// <returns></returns>
        public string GetCurrentClipMarkOut(string strClip)
        {
            int markOut = 0;

            _controller.GetCurrentClipMarkOut(GetURI(strClip), out markOut);
            if (_videoRefStandard == 0) // NTSC
            {
                return MediaServerChannelControllerWrapper.NtscTimecodeConverter(markOut);
            }
            
            return MediaServerChannelControllerWrapper.PalTimecodeConverter(markOut);
        }

        /// <summary>
        /// Check if clip exist on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <returns></returns>
        public bool IsClipExist(string strClip)
        {
            // Resolves the clip against the current bin; when no bin is current the controller is
            // asked about an empty path.
            return _controller.IsClipExist(GetURI(strClip));
        }

        /// <summary>
        /// Check if clip exist on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="showException"></param>
        /// <returns></returns>
        public bool IsClipExist(string strClip, bool showException)
        {
            return _controller.IsClipExist(GetURI(strClip), showException);
        }

        /// <summary>
        /// Delete clip on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <returns></returns>
        public bool DeleteClip(string strClip)
        {
            return _controller.DeleteClip(GetURI(strClip));
        }

        /// <summary>
        /// Start media consolidaion
        /// </summary>
        /// <param name="strClip"></param>
        /// <returns></returns>
        public int StartMediaConsolidation(string strClip)
        {
            // Passes the controller's integer result straight back to the caller.
            return _controller.StartMediaConsolidation(GetURI(strClip));
        }

        /// <summary>
        /// stop media consolidaion
        /// </summary>
        /// <param name="cookie"></param>
        public void CompleteMediaConsolidation(int cookie)
        {
            _controller.CompleteMediaConsolidation(cookie);
        }

        /// <summary>
        /// Get media consolidation status
        /// </summary>
        /// <param name="cookie"></param>
        /// <param name="percentage"></param>
        /// <param name="errorCount"></param>
        /// <returns></returns>
        public bool GetAsyncOperationStatus(int cookie, out int percentage, out int errorCount)
        {
            return _controller.GetAsyncOperationStatus(cookie, out percentage, out errorCount);
        }

        /// <summary>
        /// Delete clip after consolidation
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="errList"></param>
        /// <param name="errUriList"></param>
        /// <param name="exception"></param>
        /// <returns></returns>
        public bool DeleteClipConsolidate(string strClip, out object errList, out object errUriList, out Exception exception)
        {
            return _controller.DeleteClipConsolidate(GetURI(strClip), out errList, out errUriList, out exception);
        }

        /// <summary>
        /// Get complete bin list
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllBins()
        {
            List<string> listBin = new List<string>();
            // The preallocated empty list is what callers get when disconnected; when connected,
            // the controller's out parameter replaces it.
            if (_isConnected)
            {
                _controller.GetAllBins(out listBin);
            }
            return listBin;
        }

        /// <summary>
        /// Get complete clip list
        /// </summary>
        /// <param name="strBin"></param>
        /// <returns></returns>
        public List<string> GetAllClips(string strBin)
        {
            List<string> listClip = new List<string>();
            if (_isConnected)
            {
                // Same pattern as GetAllBins: an empty list when disconnected, otherwise the
                // controller's list for the given bin.
                _controller.GetAllClips(out listClip, strBin);
            }
            return listClip;
        }

        /// <summary>
        /// Gets the local storage media of the ClipStore
        /// </summary>
        /// <returns></returns>
        public LocalStorageMediaType GetLocalStorageMedia()
        {
            // The controller's text is compared with the enum member name. Only "SolidState" maps
            // to SolidState; every other value, including empty, maps to General.
            if (_controller.GetLocalStorageMedia() == LocalStorageMediaType.SolidState.ToString())
            {
                return LocalStorageMediaType.SolidState;
            }
            return LocalStorageMediaType.General;
        }

        /// <summary>
        /// Gets the video reference standard of the ClipStore
        /// </summary>
        /// <returns></returns>
        public int GetVideoRefStandard()
        {
            string videoRefStandard = _controller.GetVideoRefStandard();
            // Parses the controller's name into VideoRefStandardType and returns its numeric
            // value. An unknown name throws ArgumentException, which propagates to
            // InitializeConnection's caller.
            return (int)Enum.Parse(typeof(VideoRefStandardType), videoRefStandard);
        }

        /// <summary>
        /// Upload clip from Summit to clipstore
        /// </summary>
        /// <param name="summitName"></param>
        /// <param name="summitClipPath"></param>
        /// <param name="shareClipUNC"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool ExportClip(string summitName, string summitClipPath, string shareClipUNC, out int token)
        {
            // The token out parameter is the value taken by CheckTransferStatus, AbortClipTransfer
            // and RemoveQueuedClipTransfer.
            return _controller.ExportClip(summitName, summitClipPath, shareClipUNC, out token);
        }

        /// <summary>
        /// Download clip from clipstore to Summit
        /// </summary>
        /// <param name="summitName"></param>
        /// <param name="summitClipPath"></param>
        /// <param name="shareClipUNC"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool ImportClip(string summitName, string summitClipPath, string shareClipUNC, out int token)
        {
            return _controller.ImportClip(summitName, summitClipPath, shareClipUNC, out token);
        }

        /// <summary>
        /// Check if bin exist on clipstore
        /// </summary>
        /// <param name="strBin"></param>
        /// <returns></returns>
        public bool IsBinExist(string strBin)
        {
            return _controller.IsBinExist(strBin);
        }

        /// <summary>
        /// Move clip on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="strNewClip"></param>
        /// <returns></returns>
        public bool MoveClip(string strClip, string strNewClip)
        {
            // Paths are passed as given, without bin resolution, so callers supply complete paths
            // here and in CopyClip and GetClipSize.
            return _controller.MoveClip(strClip, strNewClip);
        }

        /// <summary>
        /// Upload/Download status of clip
        /// </summary>
        /// <param name="token"></param>
        /// <param name="percentage"></param>
        /// <param name="xfrState"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public bool CheckTransferStatus(int token, out float percentage, out string xfrState, out int errorCode)
        {
            // The controller reports the state as an enum; Enum.GetName turns it into its member
            // name and returns null for a value with no name.
            MediaServerChannelControllerGlobals.XfrOpState xfrStateType = MediaServerChannelControllerGlobals.XfrOpState.XOP_STATE_INVALID;
            percentage = 0.0F;
            bool bRet = _controller.CheckTransferStatus(token, out percentage, out xfrStateType, out errorCode);
            xfrState = Enum.GetName(typeof(MediaServerChannelControllerGlobals.XfrOpState), xfrStateType);
            return bRet;
        }

        /// <summary>
        /// Gets the properties of the clips in a bin
        /// </summary>
        /// <param name="strVol"></param>
        /// <param name="strBin"></param>
        /// <param name="clipProp"></param>
        /// <returns></returns>
        public bool GetClipsProperties(string strVol, string strBin, out object clipProp)
        {
            // Volume and bin are passed straight through instead of being taken from the
            // controller's current bin.
            return _controller.GetClipsProperties(strVol, strBin, out clipProp);
        }

        /// <summary>
        /// Adds the audo clip
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="strClipToAdd"></param>
        /// <param name="markIn"></param>
        /// <param name="markOut"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public bool AddAudioTrack(string strClip, string strClipToAdd, string markIn, string markOut, string offset)
        {
            // Both branches below overwrite these defaults, so the decoded marks and offset are
            // what reach the controller.
            int inpoint = Int32.MinValue;
            int outpoint = Int32.MaxValue;
            int dstoffset = 0;

            if (_videoRefStandard == 0) // NTSC
            {
                inpoint = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markIn);
                outpoint = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markOut);
                dstoffset = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(offset);
            }
            else
            {
                inpoint = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markIn);
                outpoint = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markOut);
                dstoffset = MediaServerChannelControllerWrapper.PalTimecodeDecoder(offset);
            }
            // Both clips are resolved against the current bin, along with the decoded in point,
            // out point and destination offset.
            return _controller.AddAudioTrack(GetURI(strClip), GetURI(strClipToAdd), inpoint, outpoint, dstoffset);
        }

        /// <summary>
        /// Removes all the audio clips
        /// </summary>
        /// <param name="strClip"></param>
        /// <returns></returns>
        public bool RemoveAllAudioTracks(string strClip)
        {
            return _controller.RemoveAllAudioTracks(GetURI(strClip));
        }

        /// <summary>
        /// Adds Key clip
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="strClipToAdd"></param>
        /// <param name="markIn"></param>
        /// <param name="markOut"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public bool AddKeyTrack(string strClip, string strClipToAdd, string markIn, string markOut, string offset)
        {
            int inpoint = Int32.MinValue;
            int outpoint = Int32.MaxValue;
            int dstoffset = 0;

            if (_videoRefStandard == 0) // NTSC
            {
                inpoint = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markIn);
                outpoint = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markOut);
                dstoffset = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(offset);
            }
            else
            {
                inpoint = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markIn);
                outpoint = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markOut);
                dstoffset = MediaServerChannelControllerWrapper.PalTimecodeDecoder(offset);
            }
            // Same decoding and bin resolution as AddAudioTrack, but for the key track.
            return _controller.AddKeyTrack(GetURI(strClip), GetURI(strClipToAdd), inpoint, outpoint, dstoffset);
        }

        /// <summary>
        /// Removes Key clip
        /// </summary>
        /// <param name="strClip"></param>
        /// <returns></returns>
        public bool RemoveKeyTrack(string strClip)
        {
            return _controller.RemoveKeyTrack(GetURI(strClip));
        }

        /// <summary>
        /// Gets the filesize of the clip
        /// </summary>
        /// <param name="strClip"></param>
        /// <returns></returns>
        public int GetClipSize(string strClip)
        {
            // Takes the clip path as given, without bin resolution.
            return _controller.GetClipSize(strClip);
        }

        /// <summary>
        /// Loads the clip to the specific channel
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="strClip"></param>
        /// <returns></returns>
        public bool Load(int chanIndex, string strClip)
        {
            // The clip is resolved against the current bin before loading, so the same name loads
            // different clips after a bin change.
            return _controller.Load(chanIndex, GetURI(strClip));
        }

        /// <summary>
        /// Eject the loaded clip from specific channel
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public bool Eject(int chanIndex)
        {
            return _controller.Eject(chanIndex);
        }

        /// <summary>
        /// Set Channel to FastCue
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public bool SetChannelToFastCue(int chanIndex)
        {
            return _controller.SetChannelToFastCue(chanIndex);
        }

        /// <summary>
        /// Set Channel to Default
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public bool SetChannelToDefault(int chanIndex)
        {
            return _controller.SetChannelToDefault(chanIndex);
        }

        /// <summary>
        /// Set Channel to Player
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public bool SetChannelToPlayer(int chanIndex)
        {
            return _controller.SetChannelToPlayer(chanIndex);
        }

        /// <summary>
        /// Set Channel to Recorder
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public bool SetChannelToRecorder(int chanIndex)
        {
            return _controller.SetChannelToRecorder(chanIndex);
        }

        /// <summary>
        /// Gets the frame rate part of a video format name
        /// </summary>
        /// <param name="videoFormat"></param>
        /// <returns></returns>
        private string GetFrameRateFromVideoFormat(string videoFormat)
        {
            string videoFrameRate = string.Empty;

            // Example: "Format1080_29_97Hz_2To1" → text after the first underscore "29_97Hz_2To1"
            // → cut after "Hz" to "29_97Hz" → "29.97Hz". "Format625_25Hz_2To1" gives "25Hz". The
            // sentinel names and names without an underscore give the empty string.
            if (videoFormat != "VideoFormat_NA" && videoFormat != "Unknown")
            {
                int index = videoFormat.IndexOf('_');
                if (index != -1)
                {
                    videoFrameRate = videoFormat.Substring(index + 1);
                    int hzIndex = videoFrameRate.IndexOf("Hz");
                    if (hzIndex != -1)
                    {
                        // Remove(hzIndex + 2) keeps "Hz" and drops the scan suffix such as
                        // "_2To1", so the remaining underscore can only be the decimal point.
                        videoFrameRate = videoFrameRate.Remove(hzIndex + 2);
                        if (videoFrameRate.Contains("_"))
                        {
                            videoFrameRate = videoFrameRate.Replace('_', '.');
                        }
                    }
                }
            }

            return videoFrameRate;
        }
        /// <summary>
        /// Gets the line rate of a video format name
        /// </summary>
        /// <param name="videoFormat"></param>
        /// <returns></returns>
        private string GetLineRateFromVideoFormat(string videoFormat)
        {
            // continue from VideoFramingDialog ComboBox will not be visible for line rate == -1
            if (videoFormat != "VideoFormat_NA" && videoFormat != "Unknown")
            {
                // Known formats pass through unchanged so ConvertLineRateToInt can match them; the
                // two sentinel names become "-1", which matches no case and converts to -1.
                return videoFormat;
            }

            return "-1";
        }
        
        /// <summary>
        /// Gets the video rate for the specific channel
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public string GetStrVideoFrameRate(int chanIndex)
        {
            // The frame rate comes from the controller's reference standard string, not from a
            // channel setting.
            string strVideoFormat = _controller.GetVideoRefStandard();
             string strFrameRate = GetFrameRateFromVideoFormat(strVideoFormat);

            strVideoFormat = null;
            return strFrameRate;
        }

        /// <summary>
        /// Get the Video input format
        /// Format1  = 525
        /// Format2  = 625
        /// Format3  = 720
        /// Format4  = 1080
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public int GetIntVideoInputLineRate(int chanIndex)
        {
            string inputFormat = _controller.GetVideoInputFormat(chanIndex);
            // Gives 0 to 4 for the listed SD, 720 and 1080 formats and -1 for anything else,
            // including XGA names and the sentinel values.
            int ret = ConvertLineRateToInt(GetLineRateFromVideoFormat(inputFormat));

            inputFormat = null;
            return ret;
        }

        /// <summary>
        /// Get the video output format
        /// Format1  = 525
        /// Format2  = 625
        /// Format3  = 720
        /// Format4  = 1080
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public int GetIntVideoOutputLineRate(int chanIndex)
        {
            string outputForamt = _controller.GetVideoOutputFormat(chanIndex);
            // Same mapping as the input line rate, applied to the channel's output format.
            int ret = ConvertLineRateToInt(GetLineRateFromVideoFormat(outputForamt));

            outputForamt = null;
            return ret;
        }

        /// <summary>
        /// Gets the present status of channel
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public bool GetReferencePresentStatus(int chanIndex)
        {
            bool isPresent;
            // The controller fills the result through an out parameter, and its value is returned
            // as-is.
            _controller.GetReferencePresentStatus(chanIndex, out isPresent);
            return isPresent;
        }

        /// <summary>
        /// Gets the locked status of channel
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public bool GetReferenceLockedStatus(int chanIndex)
        {
            bool isLocked;
            _controller.GetReferenceLockedStatus(chanIndex, out isLocked);
            return isLocked;
        }

        /// <summary>
        /// Gets the VITC Present status
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public bool GetANCVITCPresentStatus(int chanIndex)
        {
            bool isPresent;
            _controller.GetANCVITCPresentStatus(chanIndex, out isPresent);
            return isPresent;
        }

        /// <summary>
        /// Gets the LTC Present status
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public bool GetANCLTCPresentStatus(int chanIndex)
        {
            bool isPresent;
            _controller.GetANCLTCPresentStatus(chanIndex, out isPresent);
            return isPresent;
        }

        /// <summary>
        /// Gets the AspectRatioConvMode
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public int GetAspectRatioConvMode(int chanIndex)
        {
            int aspectRatioConvMode = 0;
            string convMode = _controller.GetAspectRatioConversionMode(chanIndex);
            if (convMode != string.Empty)
            {
                // An empty result keeps 0; a name that is not an AspectRatioConvMode member throws
                // ArgumentException to the caller.
                aspectRatioConvMode = (int)Enum.Parse(typeof(AspectRatioConvMode), convMode);
            }
            return aspectRatioConvMode;
        }

        /// <summary>
        /// Gets the StillPlayMode
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public int GetStillPlayMode(int chanIndex)
        {
            int stillPlayMode = 0;
            string stillMode = _controller.GetStillPlayMode(chanIndex);
            if (stillMode != string.Empty)
            {
                // Same parsing rule as the aspect ratio mode: empty gives 0 and an unknown name
                // throws.
                stillPlayMode = (int)Enum.Parse(typeof(StillMode), stillMode);
            }
            return stillPlayMode;
        }

        /// <summary>
        /// Gets the TestMode
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public bool GetTestMode(int chanIndex)
        {
            bool testMode = false;
            string mode = _controller.GetTestMode(chanIndex);
            if (!string.IsNullOrEmpty(mode))
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case; other text
                // throws FormatException to the caller. Null or empty gives false.
                testMode = Convert.ToBoolean(mode);
            }
            mode = null;
            return testMode;
        }

        /// <summary>
        /// Gets the VITC of line 1
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public int GetVITCLine1(int chanIndex)
        {
            return _controller.GetVITCLine1(chanIndex);
        }

        /// <summary>
        /// Gets the VITC of line 2
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public int GetVITCLine2(int chanIndex)
        {
            return _controller.GetVITCLine2(chanIndex);
        }

        /// <summary>
        /// Gets the Sample Offset
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public int GetVideoSampleOffset(int chanIndex)
        {
            return _controller.GetVideoSampleOffset(chanIndex);
        }

        /// <summary>
        /// Gets the Line Offset
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public int GetVideoLineOffset(int chanIndex)
        {
            return _controller.GetVideoLineOffset(chanIndex);
        }

        /// <summary>
        /// Sets the EE Mode
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="bOn"></param>
        /// <returns></returns>
        public bool SetEEMode(int chanIndex, bool bOn)
        {
            return _controller.SetEEMode(chanIndex, bOn);
        }

        /// <summary>
        /// Gets the Compression Format
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public SharedEnums.eRecordMode GetCompressionFormat(int chanIndex)
        {
            // Only Avci, Dv100 and Dv50 have their own mapping. Every other controller value, for
            // example Mpeg or an Xdcam variant, is reported as Mpeg.
            eRecordMode recordMode = eRecordMode.Mpeg;
            string format = _controller.GetCompressionFormat(chanIndex);
            switch (format)
            {
                case RecModeAVCI:
                    recordMode = eRecordMode.Avci;
                    break;
                case RecModeDVCProHD:
                    recordMode = eRecordMode.DvcProHd;
                    break;
                case RecModeDVCPro50:
                    recordMode = eRecordMode.DvcPro50;
                    break;
            }
            format = null;
            return recordMode;
        }

        /// <summary>
        /// Gets the TC Source
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public int GetTimecodeSource(int chanIndex)
        {
            int tcSource = 0;
            string timerMode = _controller.GetTimerMode(chanIndex);
            switch (timerMode)
            {
                //LTC
                case TM_LTC:
                    // Timer mode LTC covers two inputs: the direct LTC input gives 3 and any other
                    // input, such as the ANC one, gives 4.
                    if (_controller.GetCurrentTcInput(chanIndex) == TC_LTC)
                        tcSource = 3;
                    else
                        tcSource = 4;
                    break;

                //INTERNAL
                case TM_Timer:
                    // The timer mode maps to 6 without reading the timecode input.
                    tcSource = 6;
                    break;

                //VITC
                case TM_VITC:
                    // Timer mode VITC gives eVitc when the input is the direct VITC one and 1 for
                    // any other input.
                    if (_controller.GetCurrentTcInput(chanIndex) == TC_VITC)
                        tcSource = (int)TimecodeSource.eVitc;
                    else
                        tcSource = 1;
                    break;

                //TOD
                case TM_TOD:
                    tcSource = (int)TimecodeSource.eTimeOfDay;
                    break;

                // Any unrecognised timer mode, including null or empty, reports 0.
                default:
                    tcSource = 0;
                    break;
            }
            timerMode = null;
            return tcSource;
        }

        /// <summary>
        /// Gets the input AspectRatio
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public int GetInputAspectRatio(int chanIndex)
        {
            int inputAspectRatio = 0;
            string strVideoInputFormat = _controller.GetVideoInputFormat(chanIndex);
            switch (strVideoInputFormat)
            {
                case Format525_29_97Hz_2To1:
                case Format625_25Hz_2To1:
                    // Only the two SD formats read the SD active format default; every other
                    // format, including unknown ones, falls to the HD branch.
                    string defSDAfd = _controller.GetDefaultAfd(chanIndex);
                    switch (defSDAfd)
                    {
                        // Both SD 16:9 texts, "1010" and "1010w", read back as 16:9, and "1001" as
                        // 4:3; 14:9, undefined and any other code report undefined.
                        case SD_16_9Letterbox:
                            inputAspectRatio = (int)VideoInputAspectRatio.e16_9;
                            break;
                        case SD_4_3FullScreen:
                            inputAspectRatio = (int)VideoInputAspectRatio.e4_3;
                            break;
                        case SD_16_9FullSCreen:
                            inputAspectRatio = (int)VideoInputAspectRatio.e16_9;
                            break;
                        case SD_14_9Letterbox:
                        case SD_Undefined:
                        default:
                            inputAspectRatio = (int)VideoInputAspectRatio.eUndefined;
                            break;
                    }
                    break;

                default:
                    // HD full-screen 16:9 with or without the 4:3 centre reads as 16:9, the 4:3
                    // pillarbox as 4:3, and everything else as undefined.
                    string defHDAfd = _controller.GetDefaultAfdHd(chanIndex);
                    switch (defHDAfd)
                    {
                        case HD_16_9FullScreenWith4_3Center:
                        case HD_16_9FullScreen:
                            inputAspectRatio = (int)VideoInputAspectRatio.e16_9;
                            break;
                        case HD_4_3Pillarbox:
                            inputAspectRatio = (int)VideoInputAspectRatio.e4_3;
                            break;
                        case HD_14_9Pillarbox:
                        case HD_Undefined:
                        default:
                            inputAspectRatio = (int)VideoInputAspectRatio.eUndefined;
                            break;
                    }
                    break;
            }
            strVideoInputFormat = null;
            return inputAspectRatio;
        }

        /// <summary>
        /// Converts a video format to its line rate number
        /// </summary>
        /// <param name="lineRate"></param>
        /// <returns></returns>
        private int ConvertLineRateToInt(string lineRate)
        {
            // Need to convert the string to the integer value needed in the DigitalSwitcher
            switch (lineRate)
            {
                // Returns 0 for 525, 1 for 625, 2 for either 720 rate, 3 for either interlaced
                // 1080 and 4 for either progressive 1080. GetVideoFormatFromLineRate maps these
                // numbers back, choosing the rate from the video reference.
                case Format525_29_97Hz_2To1:
                    return 0;    
                case Format625_25Hz_2To1:
                    return 1;
                case Format720_59_94Hz_1To1:
                case Format720_50Hz_1To1:
                    return 2;
                case Format1080_29_97Hz_2To1:
                case Format1080_25Hz_2To1:
                    return 3;
                case Format1080_50Hz_1To1:
                case Format1080_59_94Hz_1To1:
                    return 4;
            }
            // Reached for "-1", the XGA/WXGA names and any other text.
            return -1;
        }

        /// <summary>
        /// Gets the online status of channel
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public bool GetChannelOfflineStatus(int chanIndex)
        {
            bool isOffline;
            // Returns the controller's out value directly; true means the channel reports offline.
            _controller.GetChannelOfflineStatus(chanIndex, out isOffline);
            return isOffline;
        }

        /// <summary>
        /// Abort a scheduled Summit upload.
        /// </summary>
        /// <param name="token">Request previously specified for a transfer operation</param>
        /// <returns></returns>
        public bool AbortClipTransfer(int token)
        {
            // Takes a token from ExportClip or ImportClip.
            return _controller.AbortClipTransfer(token);
        }

        /// <summary>
        /// Remove a queued Summit upload.
        /// </summary>
        /// <param name="token">Request previously specified for a transfer operation</param>
        /// <returns></returns>
        public bool RemoveQueuedClipTransfer(int token)
        {
            return _controller.RemoveQueuedClipTransfer(token);
        }

        /// <summary>
        /// Rename a bin only
        /// </summary>
        /// <param name="oldURI">Original bin name in URI (only bin name will be used)</param>
        /// <param name="newBin">New name for the bin</param>
        /// <param name="errList">List of failed clip URI and failure reasons attached</param>
        /// <param name="errUriList">List of failed clip URI</param>
        /// <returns>true - success; false - otherwise</returns>
        public bool InvokeRenameBin(string oldURI, string newBin, out object errList, out object errUriList)
        {
            // The old bin is given as a URI, of which only the bin name is used; failures for
            // individual clips come back through the two out lists.
            return _controller.InvokeRenameBin(oldURI, newBin, out errList, out errUriList);
        }

        /// <summary>
        /// Copy Clip on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <returns></returns>
        public bool CopyClip(string strClip, string strNewClip)
        {
            // Both paths are passed as given, without bin resolution.
            return _controller.CopyClip(strClip, strNewClip);
        }

        /// <summary>
        /// Set the ConfigXML
        /// </summary>
        /// <param name="xmlData">ASCII-encoded XML string</param>
        /// <returns></returns>
        public bool SetConfigXml(string xmlData)
        {
            // Sends the XML text straight to the controller; the local configuration manager is
            // not updated by this call.
            return _controller.SetConfigXml(xmlData);
        }

        /// <summary>
        /// Validates the ConfigXML
        /// </summary>
        /// <param name="xmlData">ASCII-encoded XML string</param>
        /// <returns></returns>
        public bool ValidateConfigXml(string xmlData)
        {
            return _controller.ValidateConfigXml(xmlData);
        }

        /// <summary>
        /// return the equipment model
        /// </summary>
        /// <returns>equipment model</returns>
        public string GetSystemModel()
        {
            return _controller.GetSystemModel();
        }

        /// <summary>
        /// Restart the system
        /// </summary>
        /// <returns>true - success; false - otherwise</returns>
        public bool SystemRestart()
        {
            return _controller.SystemRestart();
        }

        /// <summary>
        /// Determines whether the specified channel is Default.
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns>
        ///   <c>true</c> if the specified chan index is default; otherwise, <c>false</c>.
        /// </returns>
        public bool IsChannelDefault(int chanIndex)
        {
            return _controller.IsChannelDefault(chanIndex);
        }

        /// <summary>
        /// Determines whether the specified channel is Player.
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns>
        ///   <c>true</c> if the specified channel is Player; otherwise, <c>false</c>.
        /// </returns>
        public bool IsChannelPlayer(int chanIndex)
        {
            return _controller.IsChannelPlayer(chanIndex);
        }

        /// <summary>
        /// Determines whether the specified channel is Recorder.
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns>
        ///   <c>true</c> if the specified channel is Recorder; otherwise, <c>false</c>.
        /// </returns>
        public bool IsChannelRecorder(int chanIndex)
        {
            return _controller.IsChannelRecorder(chanIndex);
        }

        /// <summary>
        /// Validates Timecode
        /// </summary>
        /// <param name="timecode"></param>
        /// <returns></returns>
        private string ValidateTimecode(string timecode)
        {
            // Only a non-empty string without a '.' is rewritten. "01:02:03:04" becomes
            // "01:02:03.04"; text already holding a '.' and strings without exactly four
            // colon-separated parts are returned unchanged.
            if (!timecode.Contains('.') && !string.IsNullOrEmpty(timecode))
            {
                string[] tc = timecode.Split(':');
                if (tc.Length == 4)
                {
                    // Only the last separator becomes a dot, giving the "HH:MM:SS.FF" form that
                    // the TC constructor is given here.
                    string t = string.Format("{0}:{1}:{2}.{3}", tc[0], tc[1], tc[2], tc[3]);
                    tc = null;
                    return t;
                }
                tc = null;
            }
            return timecode;
        }

        /// <summary>
        /// Trim clip on ClipStore
        /// </summary>
        /// <param name="strClip">clip to be trim</param>
        /// <param name="markIn">"HH:MM:SS:FF"</param>
        /// <param name="markOut">"HH:MM:SS:FF"</param>
        /// <param name="timecodeMode">minutes:seconds:frames; native</param>
        /// <returns></returns>
        public bool TrimClip(string strClip, string markIn, string markOut, eTimecodeMode timecodeMode)
        // timecodeMode to support the TCE
        {
            // The TCE mode takes the same decode-to-integer path as the four-argument TrimClip.
            if (timecodeMode == eTimecodeMode.TCE || timecodeMode == eTimecodeMode.TCE) // TCE
            {
                int markInTRs = 0;
                int markOutTRs = 0;
                if (_videoRefStandard == 0) // NTSC
                {
                    markInTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markIn);
                    markOutTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markOut);
                }
                else
                {
                    markInTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markIn);
                    markOutTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markOut);
                }
                return _controller.TrimClip(GetURI(strClip), markInTRs, markOutTRs);
            }
            else  // TimecodeMode value eTimecode (value = 0)
            {
                // Any other mode keeps the timecode as text: the marks are normalised by
                // ValidateTimecode and passed to the controller overload that takes TC values.
                TC newMarkIn = new TC(ValidateTimecode(markIn));
                TC newMarkOut = new TC(ValidateTimecode(markOut));
                return _controller.TrimClip(GetURI(strClip), newMarkIn, newMarkOut);
            }
        }

        /// <summary>
        /// Create Subclip on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="newStrClip"></param>
        /// <param name="markIn"></param>
        /// <param name="markOut"></param>
        /// <param name="timecodeMode"></param>
        /// <returns></returns>
        public bool CreateSubclip(string strClip, string newStrClip, string markIn, string markOut, eTimecodeMode timecodeMode)
        {
            if (timecodeMode == eTimecodeMode.TCE || timecodeMode == eTimecodeMode.TCE) // TCE
            {
                int markInTRs = 0;
                int markOutTRs = 0;
                if (_videoRefStandard == 0) // NTSC
                {
                    markInTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markIn);
                    markOutTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markOut);
                }
                else
                {
                    markInTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markIn);
                    markOutTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markOut);
                }
                return _controller.CreateSubclip(GetURI(strClip), GetURI(newStrClip), markInTRs, markOutTRs);
            }
            else  // TimecodeMode value eTimecode (value = 0)
            {
                // Same split as TrimClip: TCE marks are decoded to integers, other modes pass
                // normalised TC values.
                TC newMarkIn = new TC(ValidateTimecode(markIn));
                TC newMarkOut = new TC(ValidateTimecode(markOut));
                return _controller.CreateSubclip(GetURI(strClip), GetURI(newStrClip), newMarkIn, newMarkOut);
            }
        }

        /// <summary>
        /// Create thumbnail of clip on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="thumbnailMark"></param>
        /// <returns></returns>
        public bool CreateThumbnail(string strClip, string thumbnailMark, eTimecodeMode timecodeMode)
        {
            if (timecodeMode == eTimecodeMode.TCE || timecodeMode == eTimecodeMode.TCE) // TCE
            {
                int thumbnailMarkTRs = 0;

                if (_videoRefStandard == 0) // NTSC
                {
                    thumbnailMarkTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(thumbnailMark);
                }
                else
                {
                    thumbnailMarkTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(thumbnailMark);
                }
                return _controller.CreateThumbnail(GetURI(strClip), thumbnailMarkTRs);
            }
            else  // TimecodeMode value eTimecode (value = 0)
            {
                // The mark is normalised and passed as a TC value, with the clip resolved against
                // the current bin.
                TC newThumbnailMark = new TC(ValidateTimecode(thumbnailMark));
                return _controller.CreateThumbnail(GetURI(strClip), newThumbnailMark);
            }
        }

        /// <summary>
        /// Adds the audo clip
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="strClipToAdd"></param>
        /// <returns></returns>
        public bool AddAudioTrack(string strClip, string strClipToAdd, string markIn, string markOut, string offset, eTimecodeMode timecodeMode)
        {
            // The TCE branch matches the five-argument AddAudioTrack: in point, out point and
            // offset are all decoded by the reference standard.
            if (timecodeMode == eTimecodeMode.TCE || timecodeMode == eTimecodeMode.TCE) // TCE
            {
                int inpoint = Int32.MinValue;
                int outpoint = Int32.MaxValue;
                int dstoffset = 0;

                if (_videoRefStandard == 0) // NTSC
                {
                    inpoint = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markIn);
                    outpoint = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markOut);
                    dstoffset = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(offset);
                }
                else
                {
                    inpoint = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markIn);
                    outpoint = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markOut);
                    dstoffset = MediaServerChannelControllerWrapper.PalTimecodeDecoder(offset);
                }
                return _controller.AddAudioTrack(GetURI(strClip), GetURI(strClipToAdd), inpoint, outpoint, dstoffset);
            }
            else // TimecodeMode value eTimecode (value = 0)
            {
                TC inPoint = new TC(ValidateTimecode(markIn));
                // In this branch the out point is fixed at Int32.MaxValue, and only the in point
                // and offset are built from the caller's strings.
                int outPoint = Int32.MaxValue;
                TC dstOffset = new TC(ValidateTimecode(offset));

                return _controller.AddAudioTrack(GetURI(strClip), GetURI(strClipToAdd), inPoint, outPoint, dstOffset);
            }
        }

        /// <summary>
        /// Adds Key clip
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="strClipToAdd"></param>
        /// <param name="markIn"></param>
        /// <param name="markOut"></param>
        /// <returns></returns>
        public bool AddKeyTrack(string strClip, string strClipToAdd, string markIn, string markOut, string offset, eTimecodeMode timecodeMode)
        {
            // Mirrors the mode-aware AddAudioTrack: TCE decodes all three values; other modes send
            // TC values with the out point fixed at Int32.MaxValue.
            if (timecodeMode == eTimecodeMode.TCE || timecodeMode == eTimecodeMode.TCE) // TCE
            {
                int inpoint = Int32.MinValue;
                int outpoint = Int32.MaxValue;
                int dstoffset = 0;

                if (_videoRefStandard == 0) // NTSC
                {
                    inpoint = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markIn);
                    outpoint = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markOut);
                    dstoffset = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(offset);
                }
                else
                {
                    inpoint = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markIn);
                    outpoint = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markOut);
                    dstoffset = MediaServerChannelControllerWrapper.PalTimecodeDecoder(offset);
                }
                return _controller.AddKeyTrack(GetURI(strClip), GetURI(strClipToAdd), inpoint, outpoint, dstoffset);
            }
            else  // TimecodeMode value eTimecode (value = 0)
            {
                TC inPoint = new TC(ValidateTimecode(markIn));
                int outPoint = Int32.MaxValue;
                TC dstOffset = new TC(ValidateTimecode(offset));

                return _controller.AddKeyTrack(GetURI(strClip), GetURI(strClipToAdd), inPoint, outPoint, dstOffset);
            }
        }
        /// <summary>
        /// Rename Clip on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="strNewClipName"></param>
        /// <param name="exceptionMsg"></param>
        /// <returns></returns>
        public bool RenameClip(string strClip, string strNewClipName, out Exception exceptionMsg)
        {
            // Like the two-argument RenameClip, but the controller's exception is returned through
            // the out parameter.
            return _controller.RenameClip(GetURI(strClip), strNewClipName, out exceptionMsg);
        }

        /// <summary>
        /// Create joined clip on ClipStore
        /// </summary>
        /// <param name="strClip1"></param>
        /// <param name="strClip2"></param>
        /// <param name="newStrClip"></param>
        /// <returns></returns>
        public bool CreateJoinClip(string strClip1, string strClip2, string newStrClip, out Exception exception)
        {
            // All three clips are resolved against the current bin; a failure's exception comes
            // back through the out parameter.
            return _controller.CreateJoinClip(GetURI(strClip1), GetURI(strClip2), GetURI(newStrClip), out exception);
        }

        /// <summary>
        /// Create Subclip on ClipStore
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="newStrClip"></param>
        /// <param name="markIn"></param>
        /// <param name="markOut"></param>
        /// <param name="timecodeMode"></param>
        /// <param name="exception"></param>
        /// <returns></returns>
        public bool CreateSubclip(string strClip, string newStrClip, string markIn, string markOut, eTimecodeMode timecodeMode, out Exception exception)
        {
            // Same mode split as the five-argument CreateSubclip, with the controller's exception
            // returned through the out parameter.
            if (timecodeMode == eTimecodeMode.TCE || timecodeMode == eTimecodeMode.TCE) // TCE
            {
                int markInTRs = 0;
                int markOutTRs = 0;

                if (_videoRefStandard == 0) // NTSC
                {
                    markInTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markIn);
                    markOutTRs = MediaServerChannelControllerWrapper.NtscTimecodeDecoder(markOut);
                }
                else
                {
                    markInTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markIn);
                    markOutTRs = MediaServerChannelControllerWrapper.PalTimecodeDecoder(markOut);
                }
                return _controller.CreateSubclip(GetURI(strClip), GetURI(newStrClip), markInTRs, markOutTRs, out exception);
            }
            else  // TimecodeMode value eTimecode (value = 0)
            {
                TC newMarkIn = new TC(ValidateTimecode(markIn));
                TC newMarkOut = new TC(ValidateTimecode(markOut));
                return _controller.CreateSubclip(GetURI(strClip), GetURI(newStrClip), newMarkIn, newMarkOut, out exception);
            }
        }
        /// <summary>
        /// Rename a bin only
        /// </summary>
        /// <param name="oldURI"></param>
        /// <param name="newBin"></param>
        /// <param name="errList"></param>
        /// <param name="errUriList"></param>
        /// <param name="exception"></param>
        /// <returns></returns>
        public bool InvokeRenameBin(string oldURI, string newBin, out object errList, out object errUriList, out Exception exception)
        {
            // Same as the four-argument InvokeRenameBin, plus the controller's exception.
            return _controller.InvokeRenameBin(oldURI, newBin, out errList, out errUriList, out exception);
        }

        /// <summary>
        /// Gets the VideoCompressionType of clip
        /// </summary>
        /// <param name="imageURI"></param>
        /// <returns></returns>
        public string GetClipCompressionType(string imageURI)
        {
            string strClipProperty = string.Empty;
            // Returns the empty string without calling the controller when disconnected.
            if (_isConnected)
            {
                _controller.GetVideoCompressionType(GetURI(imageURI), out strClipProperty);
            }
            return strClipProperty;
        }

        /// <summary>
        /// Get the clip video format of the clip
        /// </summary>
        /// <param name="imageURI"></param>
        /// <returns></returns>
        public string GetClipVideoFormat(string imageURI)
        {
            string strClipProperty = string.Empty;
            // Same connection guard as GetClipCompressionType; the clip is resolved against the
            // current bin.
            if (_isConnected)
            {
                _controller.GetVideoFormat(GetURI(imageURI), out strClipProperty);
            }
            return strClipProperty;
        }

        /// <summary>
        /// Gets the current loaded clip name for specific channel
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public string GetCurrentLoadedClipName(int chanIndex)
        {
            return _controller.GetCurrentLoadedClipName(chanIndex);
        }
        
        /// <summary>
        /// Gets the channel type
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <returns></returns>
        public eK2SummitChannelType GetChannelTypeEnum(int chanIndex)
        {
            string channelDef = _controller.GetChannelDef(chanIndex);
            switch (channelDef)
            {
                // The "Default" definition is reported as a player. Any definition not listed,
                // including empty, gives eUnknown.
                case "Default":
                    return eK2SummitChannelType.ePlayer;
                case "KeyFillPlayer":
                    return eK2SummitChannelType.eKeyFillPlayer;
                case "KeyFillRecorder":
                    return eK2SummitChannelType.eKeyFillRecorder;
                case "MultiCamRecorder":
                    return eK2SummitChannelType.eMultiCamRecorder;
                case "SloMoRecorder":
                    return eK2SummitChannelType.eSloMoRecorder;
            }

            return eK2SummitChannelType.eUnknown;
        }

        /// <summary>
        /// Strip the TC on the clip
        /// </summary>
        /// <param name="strClip"></param>
        /// <param name="totalFrame"></param>
        /// <param name="dropFrameStatus"></param>
        /// <returns></returns>
        public bool StripeTimeCode(string strClip, int totalFrame, bool dropFrameStatus)
        {
            // The clip is resolved against the current bin; the frame count and drop-frame flag
            // are passed through unchanged.
            return _controller.StripeTimeCode(GetURI(strClip), totalFrame, dropFrameStatus);
        }

        /// <summary>
        /// Gets the Drop Frame Status in a clip
        /// </summary>
        /// <param name="strClip"></param>
        /// <returns></returns>
        public bool GetDropFrameStatus(string strClip)
        {
            bool dropFrame;
            // Returns whatever the controller writes to the out parameter.
            _controller.GetDropFrameStatus(GetURI(strClip), out dropFrame);
            return dropFrame;
        }

        /// <summary>
        /// Get channel's RemainingRecordTime
        /// </summary>
        /// <param name="channelIndex"></param>
        /// <param name="remainingTime"></param>
        /// <returns></returns>
        public bool TryGetRemainingRecordTime(int channelIndex, out string remainingTime)
        {
            // Passes the controller's success flag and remaining-time text back unchanged.
            return _controller.TryGetRemainingRecordTime(channelIndex, out remainingTime);
        }

        /// <summary>
        /// Sets the AspectRatioConvMode
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="aspectRatioConvMode"></param>
        /// <returns></returns>
        public bool SetAspectRatioConvMode(int chanIndex, int aspectRatioConvMode)
        {
            string mode = string.Empty;
            // Numbers outside 1 to 4 return false without touching the configuration.
            switch (aspectRatioConvMode)
            {
                case 1:
                    mode = kBars;
                    break;
                case 2:
                    mode = kCrop;
                    break;
                case 3:
                    mode = kHalfBars;
                    break;
                case 4:
                    mode = kStretch;
                    break;
                default:
                    return false;
            }

            // Writes through the configuration manager rather than the controller, so it needs a
            // prior Initialize with a real address.
            return _configXML.SetAspectRatioConversionMode(chanIndex, mode);
        }
        
        /// <summary>
        /// Sets the StillPLayMode
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="stillPlayMode"></param>
        /// <returns></returns>
        public bool SetStillPlayMode(int chanIndex, int stillPlayMode)
        {
            string mode = string.Empty;
            switch (stillPlayMode)
            {
                case 1:
                    // Interpolated play is refused, and nothing is written, when the channel's
                    // output lacks interpolation support.
                    if (_configXML.HasVideoOutputInterpolation(chanIndex))
                    {
                        mode = kInterpolated;
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case 2:
                    mode = kInterlaced;
                    break;
                default:
                    return false;
            }

            return _configXML.SetStillPlayMode(chanIndex, mode);
        }

        /// <summary>
        /// Sets the TestMode
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="testMode"></param>
        /// <returns></returns>
        public bool SetTestMode(int chanIndex, bool testMode)
        {
            string mode = string.Empty;
            if (testMode)
            {
                mode = "true";
            }
            else
            {
                mode = "false";
            }
            // Video test mode is written first; if that fails, the && skips the audio write. The
            // result is true only when both writes succeed.
            return _configXML.SetTestMode(chanIndex, mode) && _configXML.SetAudioTestMode(chanIndex, mode);
        }

        /// <summary>
        /// Sets the VITC of line 1
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="vitcLine1"></param>
        /// <returns></returns>
        public bool SetVITCLine1(int chanIndex, int vitcLine1)
        {
            // The VITC, sample offset and line offset setters are plain writes through the
            // configuration manager.
            return _configXML.SetVITCLine1(chanIndex, vitcLine1);
        }

        /// <summary>
        /// Sets the VITC of line 2
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="vitcLine2"></param>
        /// <returns></returns>
        public bool SetVITCLine2(int chanIndex, int vitcLine2)
        {
            return _configXML.SetVITCLine2(chanIndex, vitcLine2);
        }

        /// <summary>
        /// Sets the Sample Offset
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="sampleOffset"></param>
        /// <returns></returns>
        public bool SetVideoSampleOffset(int chanIndex, int sampleOffset)
        {
            return _configXML.SetVideoSampleOffset(chanIndex, sampleOffset);
        }

        /// <summary>
        /// Sets the Line Offset
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="lineOffset"></param>
        /// <returns></returns>
        public bool SetVideoLineOffset(int chanIndex, int lineOffset)
        {
            return _configXML.SetVideoLineOffset(chanIndex, lineOffset);
        }

        /// <summary>
        /// Sets the TC Source
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="timecodeSource"></param>
        /// <returns></returns>
        public bool SetTimecodeSource(int chanIndex, int timecodeSource)
        {
            // Each source writes a timer mode and a timecode input, and the internal and
            // time-of-day sources also write a generator mode. Writing stops at the first failure
            // and returns false, leaving any earlier writes in place.
            switch (timecodeSource)
            {
                // LTC
                case (int)TimecodeSource.eLtc:
                    // Direct LTC: timer mode LTC with the LTC input. GetTimecodeSource reads this
                    // back as 3.
                    if (!_configXML.SetTimerMode(chanIndex, TM_LTC))
                    {
                        return false;
                    }
                    if (!_configXML.SetCurrentTcInput(chanIndex, TC_LTC))
                    {
                        return false;
                    }
                    break;

                // ANCLTC
                case (int)TimecodeSource.eAncLtc:
                    if (!_configXML.SetTimerMode(chanIndex, TM_LTC))
                    {
                        return false;
                    }
                    if (!_configXML.SetCurrentTcInput(chanIndex, TC_ANCLTC))
                    {
                        return false;
                    }
                    break;

                // VITC
                case (int)TimecodeSource.eVitc:
                    if (!_configXML.SetTimerMode(chanIndex, TM_VITC))
                    {
                        return false;
                    }
                    if (!_configXML.SetCurrentTcInput(chanIndex, TC_VITC))
                    {
                        return false;
                    }
                    break;

                // ANCVITC
                case (int)TimecodeSource.eAncVitc:
                    if (!_configXML.SetTimerMode(chanIndex, TM_VITC))
                    {
                        return false;
                    }
                    if (!_configXML.SetCurrentTcInput(chanIndex, TC_ANCVITC))
                    {
                        return false;
                    }
                    break;

                // REJAM
                case (int)TimecodeSource.eInternal:
                    // The internal source uses the timer mode, the internal input and a
                    // fixed-start generator. Time of day below shares the internal input but uses
                    // its own timer and generator modes.
                    if (!_configXML.SetTimerMode(chanIndex, TM_Timer))
                    {
                        return false;
                    }
                    if (!_configXML.SetCurrentTcInput(chanIndex, TC_INTERNAL))
                    {
                        return false;
                    }
                    if (!_configXML.SetGeneratorMode(
                        chanIndex, GM_FIXEDSTART))
                    {
                        return false;
                    }
                    break;

                // TOD
                case (int)TimecodeSource.eTimeOfDay:
                    if (!_configXML.SetTimerMode(chanIndex, TM_TOD))
                    {
                        return false;
                    }
                    if (!_configXML.SetCurrentTcInput(chanIndex, TC_INTERNAL))
                    {
                        return false;
                    }
                    if (!_configXML.SetGeneratorMode(chanIndex, GM_TOD))
                    {
                        return false;
                    }
                    break;

                // An unknown source returns false before any write.
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the input AspectRatio
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="inputAspectRatio"></param>
        /// <returns></returns>
        public bool SetInputAspectRatio(int chanIndex, int inputAspectRatio)
        {
            // The SD undefined code is the starting value for both branches, so an out-of-range
            // number writes "0000", even on an HD channel.
            string inputAspect = SD_Undefined; // default value
            string strVideoInputFormat = _configXML.GetVideoInputFormat(chanIndex);

            // The channel's input format is read from the configuration, not from the controller,
            // to decide between the SD and HD codes.
            switch (strVideoInputFormat)
            {
                case Format525_29_97Hz_2To1:
                case Format625_25Hz_2To1:
                    switch (inputAspectRatio)
                    {
                        case 0:
                            inputAspect = SD_Undefined;
                            break;
                        case 1:
                            inputAspect = SD_16_9FullSCreen;
                            break;

                        case 2:
                            inputAspect = SD_4_3FullScreen;
                            break;

                        default:
                            break;
                    }

                    // 0, 1 and 2 become undefined, 16:9 ("1010w") and 4:3 for SD; the write result
                    // is ignored.
                    _configXML.SetDefaultAfd(chanIndex, inputAspect);
                    break;

                default:
                    switch (inputAspectRatio)
                    {
                        case 0:
                            inputAspect = HD_Undefined;
                            break;
                        case 1:
                            inputAspect = HD_16_9FullScreen;
                            break;

                        case 2:
                            inputAspect = HD_4_3Pillarbox;
                            break;

                        default:
                            break;
                    }

                    // For HD, 0, 1 and 2 become "0000w", "1010w" and "1001w"; this write result is
                    // ignored as well, and the method reports true regardless.
                    _configXML.SetDefaultAfdHd(chanIndex, inputAspect);
                    break;
            }
            strVideoInputFormat = null;
            inputAspect = null;
            return true;
        }

        /// <summary>
        /// Sets the Compression Format
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="recordMode"></param>
        /// <returns></returns>
        public bool SetCompressionFormat(int chanIndex, SharedEnums.eRecordMode recordMode)
        {
            string strVideoInputFormat = _configXML.GetVideoInputFormat(chanIndex);

            switch (strVideoInputFormat)
            {
                case Format525_29_97Hz_2To1:
                case Format625_25Hz_2To1:
                    // An SD input is given Dv50 whatever mode was requested.
                    _configXML.SetCompressionFormat(chanIndex, RecModeDVCPro50);
                    break;

                default:
                    switch (recordMode)
                    {
                        case eRecordMode.Avci:
                            _configXML.SetCompressionFormat(chanIndex, RecModeAVCI);
                            break;
                        case eRecordMode.DvcProHd:
                            _configXML.SetCompressionFormat(chanIndex, RecModeDVCProHD);
                            break;
                        // For HD inputs Avci and DvcProHd are honoured and every other mode,
                        // including Mpeg, falls back to Avci. Write results are not checked.
                        default:
                            _configXML.SetCompressionFormat(chanIndex, RecModeAVCI);
                            break;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Sets the video input line rate
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="inputLineRate"></param>
        /// <returns></returns>
        public bool SetVideoInputLineRate(int chanIndex, int inputLineRate)
        {
            // The line rate number is turned into a format name using the current video reference.
            // Example: 3 with a 625 reference gives Format1080_25Hz_2To1. A number outside 0 to 4
            // gives the empty string, which makes the whole method a no-op that returns true.
            string currInputFormat = _configXML.GetVideoInputFormat(chanIndex);
            string newInputFormat = GetVideoFormatFromLineRate(inputLineRate);

            //First thing we do is set video input format in XML,
            //As XCDRServer will use this format while initializating.
            if (currInputFormat != newInputFormat && !string.IsNullOrEmpty(newInputFormat))
            {
                // The new format must be supported by the channel's hardware before anything is
                // written.
                if (!IsInputLineRateSupported(chanIndex, inputLineRate))
                {
                    return false;
                }

                if (!_configXML.SetVideoInputFormat(chanIndex, newInputFormat))
                {
                    return false;
                }

                // The stored value is read back to confirm it, and a mismatch stops the cascade
                // with false.
                if (newInputFormat != _configXML.GetVideoInputFormat(chanIndex))
                {
                    return false;
                }

                //Do rest of the manipulations to make sure settings are proper, like output etc
                //check currInputFormat & newInputFormat is NTSC or PAL
                bool isOldInputFormatSD = (currInputFormat == Format525_29_97Hz_2To1) || (currInputFormat == Format625_25Hz_2To1);
                // SD means the 525 or 625 format; every other format, including 720 and 1080, is
                // treated as HD by the steps below.
                bool isInputFormatSD = (newInputFormat == Format525_29_97Hz_2To1) || (newInputFormat == Format625_25Hz_2To1);

                // The compression is re-read after each change so later checks compare against the
                // value actually stored.
                string compressionType = _configXML.GetCompressionFormat(chanIndex);

                int recsPerField;
                string channelDef;
                string channelType;

                //------------------------------------------------------
                //Check the out video-format with the input video-format
                //------------------------------------------------------
                if ((newInputFormat != Format1080_29_97Hz_2To1)
                    && (newInputFormat != Format1080_25Hz_2To1)
                    && (newInputFormat != Format1080_50Hz_1To1)
                    && (newInputFormat != Format1080_59_94Hz_1To1))
                {
                    // isInputFormat720 is true when the new format is neither 720 variant. So
                    // Xdcam is replaced by Mpeg for any non-1080 input, while Xdcam422 and XdcamEx
                    // are replaced only for SD inputs.
                    bool isInputFormat720 = (newInputFormat != Format720_59_94Hz_1To1)
                       && (newInputFormat != Format720_50Hz_1To1);

                    if ((compressionType == "Xdcam") ||
                        (isInputFormat720 && ((compressionType == "Xdcam422") || (compressionType == "XdcamEx"))))
                    {
                        // A failed compression write aborts with false, and the input format
                        // written above stays in place.
                        if (!_configXML.SetCompressionFormat(chanIndex, "Mpeg"))
                        {
                            return false;
                        }
                        compressionType = _configXML.GetCompressionFormat(chanIndex);
                    }
                }

                //Check the formats
                if (isOldInputFormatSD && !isInputFormatSD && compressionType != "Mpeg" && compressionType != RecModeDVCProHD && compressionType != RecModeAVCI)
                {
                    // Going from SD to HD with a codec other than Mpeg, Dv100 or Avci, for example
                    // Dv50, Dv25 or an Xdcam variant, switches to Dv100.
                    if (!_configXML.SetCompressionFormat(chanIndex, RecModeDVCProHD))
                    {
                        return false;
                    }
                    compressionType = _configXML.GetCompressionFormat(chanIndex);
                }

                if (!isOldInputFormatSD && isInputFormatSD)
                {
                    // Going from HD to SD with an HD-only codec, Dv100 or Avci, switches to Dv50.
                    if (compressionType == RecModeDVCProHD || compressionType == RecModeAVCI)
                    {
                        if (!_configXML.SetCompressionFormat(chanIndex, RecModeDVCPro50))
                        {
                            return false;
                        }
                        compressionType = _configXML.GetCompressionFormat(chanIndex);
                    }
                }

                //We must set proper datarate for setting into proper proportion...
                if (compressionType == "Mpeg")
                {
                    // MPEG keeps its codec, but its stored data rate is clamped to the range
                    // allowed for the new format.
                    string chromaFormat = _configXML.GetMPEGChromaFormat(chanIndex);
                    // A null rate converts to 0 and is raised to the format's minimum by the
                    // clamp; non-numeric text throws FormatException out of this method.
                    long lDataRate = Convert.ToInt64(_configXML.GetMPEGDataRate(chanIndex));
                    long lNewDataRate = 0;

                    // The rate is only written when the clamp changed it.
                    if (CheckVideoDataRate(newInputFormat, chromaFormat, lDataRate, chanIndex, out lNewDataRate))
                    {
                        if (!_configXML.SetMPEGDataRate(chanIndex, lNewDataRate.ToString()))
                        {
                            return false;
                        }
                    }
                }

                if (compressionType == "Xdcam" || compressionType == "Xdcam422" || compressionType == "XdcamEx")
                {
                    // Xdcam variants get their data rate checked against the allowed values for
                    // the new format.
                    CheckVideoXdcamDataRate(chanIndex);
                }

                //Set the correct compression...
                if (isInputFormatSD && compressionType == RecModeDVCProHD)
                {
                    // Second correction pass: an SD input still holding Dv100, for example after
                    // an SD-to-SD change, is moved to Dv50.
                    if (!_configXML.SetCompressionFormat(chanIndex, RecModeDVCPro50))
                    {
                        return false;
                    }
                    compressionType = _configXML.GetCompressionFormat(chanIndex);
                }

                if (!isInputFormatSD)//must be HD
                {
                    // Any HD input still holding an SD DV codec is moved to Dv100, which also
                    // covers HD-to-HD changes.
                    if (compressionType == RecModeDVCPro50 || compressionType == "Dv25" || compressionType == "Dvcam")
                    {
                        if (!_configXML.SetCompressionFormat(chanIndex, RecModeDVCProHD))
                        {
                            return false;
                        }
                        compressionType = _configXML.GetCompressionFormat(chanIndex);
                    }
                }

                //I this is AVC_I we must set proper datarate for setting into 50 or 100 Mb/s ...
                if (compressionType == RecModeAVCI)
                {
                    // The AVC-I sub-format is always rewritten when AVC-I is the compression.
                    if (!_configXML.SetAVCICompressionFormat(chanIndex, RecModeAVCI))
                    {
                        return false;
                    }

                    // A missing rate converts to 0, which is not an allowed value, so it is
                    // replaced by 50.
                    long lAvciDataRate = Convert.ToInt64(_configXML.GetAVCIDataRate(chanIndex));

                    // Only 50 and 100 are kept; any other value, for example 200 or 0, becomes 50.
                    if ((lAvciDataRate != 50) && (lAvciDataRate != 100))
                    {
                        if (!_configXML.SetAVCIDataRate(chanIndex, "50"))
                        {
                            return false;
                        }
                    }
                }

                // If we are switching video is between SD to HD or between HD to SD - set the time source to Internal
                // to prevent confusion with TC source mismatch errors.
                if (isOldInputFormatSD && !isInputFormatSD || (!isOldInputFormatSD && isInputFormatSD))
                {
                    // Only a change between SD and HD resets the input; a change like 720 to 1080
                    // leaves the timecode input as it was.
                    if (!_configXML.SetCurrentTcInput(chanIndex, TC_INTERNAL))
                    {
                        return false;
                    }
                }

                //Force recsPerField to expected values,
                //These are not really proper for HD, but ANC is no longer supported
                recsPerField = isInputFormatSD ? ANC_SD_F_PER_REC : ANC_HD_F_PER_REC;
                // Written on every real format change: 14 fields per record for SD and 10 for HD.
                if (!_configXML.SetFieldPerRiff(chanIndex, recsPerField.ToString()))
                {
                    return false;
                }
                if (isOldInputFormatSD && !isInputFormatSD || (!isOldInputFormatSD && isInputFormatSD))
                {
                    // On an SD/HD crossing, ANC data is marked assigned for an HD target and
                    // unassigned for an SD target.
                    bool isAncDataAssigned = !isInputFormatSD;
                    if (!_configXML.SetAncDataAssigned(chanIndex, isAncDataAssigned))
                    {
                        return false;
                    }
                }

                // A final consistency pass against the compressions the channel supports. It may
                // change the compression or even the input format again, and its failures are only
                // logged.
                CheckVideoFormatAndCompression(chanIndex);

                //Set the output video format to the before and after input video-format is
                //the same (Only for Player Recorder channel and not for Recorder Only channel)
                channelType = _configXML.GetChannelType(chanIndex);
                // Read after the consistency pass so the mirroring below uses the settled channel
                // definition and input format.
                channelDef = _configXML.GetChannelDef(chanIndex);

                if (channelType == "PlayerRecorder")
                {
                    // Only player/recorder channels defined as SloMo or KeyFill recorders copy the
                    // input format to the output.
                    if ((channelDef == "SloMoRecorder") || (channelDef == "KeyFillRecorder"))
                    {
                        if (!_configXML.SetVideoOutputFormat(chanIndex, _configXML.GetVideoInputFormat(chanIndex)))
                        {
                            return false;
                        }
                    }
                }
            }

            // True both when everything above succeeded and when no change was needed.
            return true;
        }

        private bool IsInputLineRateSupported(int chanIndex, int inputLineRate)
        {
            // Both SD numbers check the PAL input capability. Numbers outside 0 to 4 pass
            // unchecked, but the caller never reaches this method with them because their format
            // name is empty.
            if (inputLineRate == 0 || inputLineRate == 1) // Format525_29_97Hz/Format625_25Hz
            {
                if (!_configXML.HasInputFormatPAL(chanIndex))
                {
                    return false;
                }
            }
            else if (inputLineRate == 2) // Format720_50Hz
            {
                if (!_configXML.HasInputFormat720p(chanIndex))
                {
                    return false;
                }
            }
            else if (inputLineRate == 3) // Format1080_25Hz
            {
                if (!_configXML.HasInputFormat1080i(chanIndex))
                {
                    return false;
                }
            }
            else if (inputLineRate == 4) // Format1080_50Hz
            {
                if (!_configXML.HasInputFormat1080p(chanIndex))
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsOutputLineRateSupported(int chanIndex, int outputLineRate)
        {
            // Output counterpart of IsInputLineRateSupported with the same number-to-capability
            // mapping.
            if (outputLineRate == 0 || outputLineRate == 1) // Format525_29_97Hz/Format625_25Hz
            {
                if (!_configXML.HasOutputFormatPAL(chanIndex))
                {
                    return false;
                }
            }
            else if (outputLineRate == 2) // Format720_50Hz
            {
                if (!_configXML.HasOutputFormat720p(chanIndex))
                {
                    return false;
                }
            }
            else if (outputLineRate == 3) // Format1080_25Hz
            {
                if (!_configXML.HasOutputFormat1080i(chanIndex))
                {
                    return false;
                }
            }
            else if (outputLineRate == 4) // Format1080_50Hz
            {
                if (!_configXML.HasOutputFormat1080p(chanIndex))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sets the video output line rate
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="outputLineRate"></param>
        /// <returns></returns>
        public bool SetVideoOutputLineRate(int chanIndex, int outputLineRate)
        {
            // Same guard as the input setter: nothing changes and true is returned when the format
            // is the same or the number has no format name.
            string currOutputFormat = _configXML.GetVideoOutputFormat(chanIndex);
            string newOutputFormat = GetVideoFormatFromLineRate(outputLineRate);

            //First thing we do is set video input format in XML,
            //As XCDRServer will use this format while initializating.
            if (currOutputFormat != newOutputFormat && !string.IsNullOrEmpty(newOutputFormat))
            {
                if (!IsOutputLineRateSupported(chanIndex, outputLineRate))
                {
                    return false;
                }
                if (!_configXML.SetVideoOutputFormat(chanIndex, newOutputFormat))
                {
                    return false;
                }

                // The stored value is read back to confirm it before the dependent settings are
                // touched.
                if (newOutputFormat != _configXML.GetVideoOutputFormat(chanIndex))
                {
                    return false;
                }

                //Force HDComponentType to proper value
                if (newOutputFormat == Format1080_29_97Hz_2To1 || newOutputFormat == Format1080_25Hz_2To1)
                {
                    // An interlaced 1080 output cannot keep a VESA component type; it is switched
                    // to SMPTE_YUV, and other types are left alone.
                    if (_configXML.GetHDComponentType(chanIndex) == "VESA")
                    {
                        if (!_configXML.SetHDComponentType(chanIndex, "SMPTE_YUV"))
                        {
                            return false;
                        }
                    }
                }

                //Force HDComponentType to proper value
                if (newOutputFormat == FormatXga_59_94Hz_1To1 || newOutputFormat == FormatWxga_59_94Hz_1To1 || newOutputFormat == FormatXga_50Hz_1To1 || newOutputFormat == FormatWxga_50Hz_1To1)
                {
                    //Always set HDComponentType to VESA
                    if (_configXML.GetHDComponentType(chanIndex) != "VESA")
                    {
                        if (!_configXML.SetHDComponentType(chanIndex, "VESA"))
                        {
                            return false;
                        }
                    }
                }

                //Set all output related parameters to default values...
                if (!_configXML.SetVideoFieldOffset(chanIndex, 0))
                {
                    return false;
                }
                if (!_configXML.SetVideoLineOffset(chanIndex, 0))
                {
                    return false;
                }
                if (!_configXML.SetVideoSampleOffset(chanIndex, 0))
                {
                    return false;
                }
                if (!_configXML.SetVideoSubpixelOffset(chanIndex, 0))
                {
                    return false;
                }
            }

            // A real change also resets the field, line, sample and subpixel offsets to 0,
            // stopping at the first failed write.
            return true;
        }

        /// <summary>
        /// Check Video DataRate
        /// </summary>
        /// <param name="strInputFmt"></param>
        /// <param name="strChromaFmt"></param>
        /// <param name="lDataRate"></param>
        /// <param name="channelIndex"></param>
        /// <param name="lNewDataRate"></param>
        /// <returns></returns>
        public bool CheckVideoDataRate(string strInputFmt, string strChromaFmt, long lDataRate, int channelIndex, out long lNewDataRate)
        {
            // Both limits are read before the try block, so a failure reading them propagates to
            // the caller instead of being logged.
            long lMaxDataRateSD = _configXML.GetMaxSDDataRate(channelIndex);
            long lMaxMpegDataRate = _configXML.GetMaxMpegDataRate(channelIndex);
            // Formats not listed below, such as progressive 1080, keep the incoming rate, and the
            // method reports no change for them.
            lNewDataRate = lDataRate;
            try
            {
                // SD 4:2:0 is held to 2 through 15. Other SD chroma formats are held to 4 through
                // the channel's SD maximum, and the lower bound wins if that maximum is below 4.
                if (strInputFmt == Format525_29_97Hz_2To1 || strInputFmt == Format625_25Hz_2To1)
                {
                    if (strChromaFmt == "4_2_0")
                    {
                        // Example: 40 with 4:2:0 SD gives Math.Min(15, 40) = 15 and Math.Max(2,
                        // 15) = 15, so the method returns true.
                        lNewDataRate = Math.Min(15, lDataRate);
                        lNewDataRate = Math.Max(2, lNewDataRate);
                    }
                    else
                    {
                        // Example: an SD maximum of 50 and a rate of 2 give Math.Min(50, 2) = 2
                        // and then Math.Max(4, 2) = 4.
                        lNewDataRate = Math.Min(lMaxDataRateSD, lDataRate);
                        lNewDataRate = Math.Max(4, lNewDataRate);
                    }
                }
                else if (strInputFmt == Format1080_29_97Hz_2To1 || strInputFmt == Format1080_25Hz_2To1)
                {
                    if (strChromaFmt == "4_2_0")
                    {
                        // A channel MPEG maximum of 0 means no limit is stored, and the fixed
                        // ceiling of 80 for 4:2:0 or 100 otherwise applies. Interlaced 1080 rates
                        // are never below 20.
                        if (lMaxMpegDataRate != 0)
                        {
                            lNewDataRate = Math.Min(lMaxMpegDataRate, lDataRate);
                        }
                        else
                        {
                            lNewDataRate = Math.Min(80, lDataRate);
                        }

                        lNewDataRate = Math.Max(20, lNewDataRate);
                    }
                    else
                    {
                        if (lMaxMpegDataRate != 0)
                        {
                            lNewDataRate = Math.Min(lMaxMpegDataRate, lDataRate);
                        }
                        else
                        {
                            lNewDataRate = Math.Min(100, lDataRate);
                        }

                        lNewDataRate = Math.Max(20, lNewDataRate);

                    }
                }
                else if (strInputFmt == Format720_59_94Hz_1To1 || strInputFmt == Format720_50Hz_1To1)
                {
                    // 720 uses the same ceilings, with a floor of 12 for 4:2:0 and 20 otherwise.
                    // Example: rate 10, 4:2:0, maximum 0 gives Math.Min(80, 10) = 10 and then
                    // Math.Max(12, 10) = 12.
                    if (strChromaFmt == "4_2_0")
                    {
                        if (lMaxMpegDataRate != 0)
                        {
                            lNewDataRate = Math.Min(lMaxMpegDataRate, lDataRate);
                        }
                        else
                        {
                            lNewDataRate = Math.Min(80, lDataRate);
                        }
                        lNewDataRate = Math.Max(12, lNewDataRate);
                    }
                    else
                    {
                        if (lMaxMpegDataRate != 0)
                        {
                            lNewDataRate = Math.Min(lMaxMpegDataRate, lDataRate);
                        }
                        else
                        {
                            lNewDataRate = Math.Min(100, lDataRate);
                        }
                        lNewDataRate = Math.Max(20, lNewDataRate);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            // True means the caller should store lNewDataRate. An exception inside the try leaves
            // whatever partial result was computed and is only logged.
            return (lNewDataRate != lDataRate);
        }

        /// <summary>
        /// Check Video Format And Compression
        /// </summary>
        /// <param name="m_lChanIndex"></param>
        public void CheckVideoFormatAndCompression(int m_lChanIndex)
        {
            //--------------------------------------
            //FIRST Step - Check Input/Output format 
            //--------------------------------------
            try
            {
                // The flags record whether the input is HD and whether it is in the 59.94/29.97
                // family, and which HD and SD compressions the channel offers and uses.
                bool b_haveHD = false;
                bool b_haveNTSC = false;
                bool b_haveHDCompression = false;
                bool b_haveSDCompression = false;
                bool b_useHDCompression = false;
                bool b_useSDCompression = false;
                bool b_wantOutputSame = false;

                // All settings are read from the configuration once; later writes in this method
                // do not refresh these locals.
                string channelDef = _configXML.GetChannelDef(m_lChanIndex);
                String inputFormat = _configXML.GetVideoInputFormat(m_lChanIndex);
                // For now we are not using the output format, just to avoid name conflict(Warning only.)
                // will use this based on future requirements.
                string outputFormat = _configXML.GetVideoOutputFormat(m_lChanIndex);
                string compression = _configXML.GetCompressionFormat(m_lChanIndex);
                string channelType = _configXML.GetChannelType(m_lChanIndex);

                bool bValidInputFmt = false;

                // Classification: 59.94/29.97 HD sets HD and NTSC; 50/25 HD sets only HD; 525 sets
                // only NTSC; 625 sets neither, but is still valid.
                if (inputFormat == Format720_59_94Hz_1To1
                    || inputFormat == Format1080_29_97Hz_2To1
                    || inputFormat == Format1080_59_94Hz_1To1)
                {
                    b_haveHD = true;
                    b_haveNTSC = true;
                    bValidInputFmt = true;
                }
                else if (inputFormat == Format720_50Hz_1To1
                    || inputFormat == Format1080_25Hz_2To1
                    || inputFormat == Format1080_50Hz_1To1)
                {
                    b_haveHD = true;
                    bValidInputFmt = true;
                }
                else if (inputFormat == Format525_29_97Hz_2To1)
                {
                    b_haveNTSC = true;
                    bValidInputFmt = true;
                }
                else if (inputFormat == Format625_25Hz_2To1)
                {
                    bValidInputFmt = true;
                }

                // Any other input, for example an XGA name or empty, is logged and the method
                // returns without changes.
                if (bValidInputFmt == false)
                {
                    Trace.Write("Invalid video input format: " + inputFormat + " on channel " + m_lChanIndex, "ERROR");
                    return;
                }

                //---------------------------------------
                //SECOND Step - Find support compression
                //In this section we will check what kind of 
                //compression's exist for this channel
                //---------------------------------------
                XmlNodeList spCompNodeList = null;
                // Only SloMo, MultiCam, KeyFill recorder and KeyFill player/recorder definitions
                // yield a node list; the same flag asks for the output to follow the input. Other
                // definitions get null and no change is made.
                b_wantOutputSame = GetWantOutFmtSame(m_lChanIndex, channelDef, out spCompNodeList);
                long nodeCount = 0;
                // A null or empty list skips every step below, so those channels keep their
                // current compression and formats.
                if (spCompNodeList != null)
                {
                    nodeCount = spCompNodeList.Count;
                }

                if (nodeCount > 0)
                {
                    String foundHDDef = string.Empty;
                    String foundSDDef = string.Empty;

                    XmlNode spCompNode;
                    // The enumerator's MoveNext result is not tested; the loop continues until
                    // Current is null.
                    IEnumerator ienum = spCompNodeList.GetEnumerator();

                    ienum.MoveNext();
                    spCompNode = (XmlNode)ienum.Current;

                    while (spCompNode != null)
                    {
                        String nodeName = spCompNode.Name;

                        // Dv100 and Avci count as HD compressions, and Dv25, Dvcam and Dv50 as SD
                        // ones. The first of each kind becomes the fallback; node names of any
                        // other kind are ignored.
                        if ((nodeName == RecModeDVCProHD) || (nodeName == RecModeAVCI))
                        {
                            b_haveHDCompression = true;

                            if (compression == nodeName)
                            {
                                b_useHDCompression = true;
                            }

                            if (foundHDDef == string.Empty)
                            {
                                foundHDDef = nodeName;
                            }
                        }
                        else if ((nodeName == "Dv25") || (nodeName == "Dvcam") || (nodeName == RecModeDVCPro50))
                        {
                            b_haveSDCompression = true;

                            if (compression == nodeName)
                            {
                                b_useSDCompression = true;
                            }

                            if (foundSDDef == string.Empty)
                            {
                                foundSDDef = nodeName;
                            }
                        }

                        // get next node.
                        ienum.MoveNext();
                        spCompNode = (XmlNode)ienum.Current;
                    }
                    //---------------------------
                    //THIRD Step - Last Prepare  
                    //---------------------------

                    String strNewCompression = string.Empty;
                    String strNewInputFormat = string.Empty;

                    // When both kinds are offered, the input format is kept and only the
                    // compression changes: an HD input gets the first HD codec unless an HD one is
                    // already in use, and an SD input likewise gets an SD codec.
                    if ((b_haveHDCompression == true) && (b_haveSDCompression == true))
                    {
                        if (b_haveHD == true)
                        {
                            if (b_useHDCompression == false)
                            {
                                strNewCompression = foundHDDef;
                            }
                        }
                        else if (b_useSDCompression == false)
                        {
                            strNewCompression = foundSDDef;
                        }
                    }
                    else if (b_haveHDCompression == true)
                    {
                        // With only HD codecs, an SD input is moved to interlaced 1080 in its
                        // family. Example: 525 input, nodes Avci then Dv100, current Dv50 → input
                        // Format1080_29_97Hz_2To1, compression Avci.
                        if (b_haveHD == false)
                        {
                            if (b_haveNTSC == true)
                            {
                                strNewInputFormat = Format1080_29_97Hz_2To1;
                            }
                            else
                            {
                                strNewInputFormat = Format1080_25Hz_2To1;
                            }
                        }
                        if (b_useHDCompression == false)
                        {
                            strNewCompression = foundHDDef;
                        }
                    }
                    else if (b_haveSDCompression == true)
                    {
                        // With only SD codecs, an HD input is moved to 525 if it is in the
                        // 59.94/29.97 family and to 625 otherwise; the compression falls back to
                        // the first SD codec when the current one is not SD.
                        if (b_haveHD == true)
                        {
                            if (b_haveNTSC == true)
                            {
                                strNewInputFormat = Format525_29_97Hz_2To1;
                            }
                            else
                            {
                                strNewInputFormat = Format625_25Hz_2To1;
                            }
                        }
                        if (b_useSDCompression == false)
                        {
                            strNewCompression = foundSDDef;
                        }
                    }
                    else
                    {
                        // A channel that offers neither kind is logged and left unchanged.
                        Trace.Write("Couldn't figure out compression and input formats: channel " + m_lChanIndex, "ERROR");
                        return;
                    }

                    if (strNewCompression != string.Empty)
                    {
                        // The results of these writes are not checked.
                        _configXML.SetCompressionFormat(m_lChanIndex, strNewCompression);
                    }

                    if (strNewInputFormat != string.Empty)
                    {
                        _configXML.SetVideoInputFormat(m_lChanIndex, strNewInputFormat);
                    }

                    // The output follows the corrected input on player/recorder channels, or the
                    // original input when no input change was needed.
                    if (b_wantOutputSame == true)
                    {
                        if (channelType == "PlayerRecorder")
                        {
                            string newOutputFormat = "";
                            if (strNewInputFormat == string.Empty)
                            {
                                newOutputFormat = inputFormat;
                            }
                            else
                            {
                                newOutputFormat = strNewInputFormat;
                            }
                            _configXML.SetVideoOutputFormat(m_lChanIndex, newOutputFormat);

                            newOutputFormat = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged; writes made before the failure stay in place.
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Check Video Xdcam DataRate
        /// </summary>
        /// <param name="m_lChanIndex"></param>
        public void CheckVideoXdcamDataRate(int m_lChanIndex)
        {
            try
            {
                // Only the three Xdcam variants are adjusted; any other compression returns
                // without change.
                string compressionType = _configXML.GetCompressionFormat(m_lChanIndex);
                if (compressionType == "Xdcam" || compressionType == "Xdcam422" || compressionType == "XdcamEx")
                {
                    long lDataRate = 0;
                    string sDataRate = _configXML.GetXdcamDataRate(m_lChanIndex);
                    // An empty or missing stored rate leaves the setting as it is.
                    if (string.IsNullOrEmpty(sDataRate))
                    {
                        return;
                    }

                    // Non-numeric text throws FormatException, which the catch below logs, leaving
                    // the rate unchanged.
                    lDataRate = Convert.ToInt64(sDataRate);
                    string inputFormat = _configXML.GetVideoInputFormat(m_lChanIndex);

                    if (compressionType == "Xdcam")
                    {
                        // Plain Xdcam allows 18, 25 or 35 and falls back to 25; Xdcam422 allows
                        // only 50.
                        if (lDataRate != 18 && lDataRate != 25 && lDataRate != 35)
                        {
                            _configXML.SetXdcamDataRate(m_lChanIndex, "25");
                        }
                    }
                    else if (compressionType == "Xdcam422")
                    {
                        if (lDataRate != 50)
                        {
                            _configXML.SetXdcamDataRate(m_lChanIndex, "50");
                        }
                    }
                    else if (compressionType == "XdcamEx")
                    {
                        // XdcamEx allows only 35 on interlaced 1080, and 25 or 35 on 720 with 35
                        // as the fallback. Any other input format leaves the XdcamEx rate
                        // untouched.
                        if (inputFormat == Format1080_29_97Hz_2To1 || inputFormat == Format1080_25Hz_2To1)
                        {
                            if (lDataRate != 35)
                            {
                                _configXML.SetXdcamDataRate(m_lChanIndex, "35");
                            }
                        }
                        else if (inputFormat == Format720_59_94Hz_1To1 || inputFormat == Format720_50Hz_1To1)
                        {
                            if (lDataRate != 25 && lDataRate != 35)
                            {
                                _configXML.SetXdcamDataRate(m_lChanIndex, "35");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// This is not good. Should find a better way of abstracting the xml.
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        private string GetXmlAttributeValue(string xmlPath)
        {
            XmlDocument XML = new XmlDocument();
            // Clearing XmlResolver stops LoadXml from fetching external entities or DTDs.
            XML.XmlResolver = null;

            XML.LoadXml(xmlPath);

            // The same string serves as the XML text to load and as the XPath query; a missing
            // node returns null.
            XmlNode node = XML.SelectSingleNode(xmlPath);

            if (node != null)
            {
                return node.InnerText.Trim();
            }

            return null;

        }

        private XmlNode TrySelectSingleNode(string xmlPath)
        {
            try
            {
                XmlDocument XML = new XmlDocument();
                XML.XmlResolver = null;

                XML.LoadXml(xmlPath);

                // Same load-and-query as GetXmlAttributeValue, but parse or query errors are
                // logged and give null instead of throwing.
                return XML.SelectSingleNode(xmlPath);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return null;
            }

        }

        private XmlNodeList TrySelectNodes(XmlNode node, string xmlPath)
        {
            try
            {
                // A malformed XPath or a null node is logged and yields null instead of an
                // exception.
                return node.SelectNodes(xmlPath);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return null;
            }
        }

        private string TryGetNodeName(XmlNode spCompNode)
        {
            try
            {
                // Returns the empty string, after logging, when the node is null.
                return spCompNode.Name;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Determines whether the output format should follow the input format
        /// and gets the supported compression nodes of the channel
        /// </summary>
        /// <param name="m_lChanIndex"></param>
        /// <param name="strChanDef"></param>
        /// <param name="spCompNodeList"></param>
        /// <returns></returns>
        private bool GetWantOutFmtSame(int m_lChanIndex, string strChanDef, out XmlNodeList spCompNodeList)
        {
            bool flag = false;
            spCompNodeList = null;

            // SloMo recorders and the multi-cam/key-fill group read their compression nodes from
            // different parts of the configuration. Both set the output-follows-input flag.
            if (strChanDef == "SloMoRecorder")
            {
                spCompNodeList = _configXML.GetSloMoRecorderNodeList(m_lChanIndex);
                flag = true;
            }
            else if (strChanDef == "MultiCamRecorder" || strChanDef == "KeyFillRecorder" || strChanDef == "KeyFillPlayerRecorder")
            {
                spCompNodeList = _configXML.GetCamKeyFillPlayerRecorderNodeList(m_lChanIndex);
                flag = true;
            }

            // Any other definition returns false with a null list.
            return flag;
        }

        /// <summary>
        /// Kayenne 3D Support
        /// </summary>
        /// <param name="videoReferenceStd"></param>
        /// <returns></returns>
        public bool SetVideoReference(string videoReferenceStd)
        {
            string currVideoReference = _configXML.GetVideoReference();
            string newVideoReference = videoReferenceStd;

            // Returns false, not true, when the reference is unchanged or empty, unlike the
            // line-rate setters, which report a no-op as success.
            if (currVideoReference != newVideoReference && !string.IsNullOrEmpty(newVideoReference))
            {
                if (!_configXML.SetVideoReference(videoReferenceStd))
                {
                    return false;
                }

                // The stored reference is read back to confirm it before the channels are
                // reconciled.
                if (videoReferenceStd != _configXML.GetVideoReference())
                {
                    return false;
                }

                //Double check - are all input/output codec formats OK?
                if (!CheckVideoInputOutputCodec(0, videoReferenceStd))
                {
                    // Channels 0 through 3 are reconciled in order; the first failure returns
                    // false and leaves later channels unreconciled.
                    return false;
                }

                if (!CheckVideoInputOutputCodec(1, videoReferenceStd))
                {
                    return false;
                }

                if (!CheckVideoInputOutputCodec(2, videoReferenceStd))
                {
                    return false;
                }

                if (!CheckVideoInputOutputCodec(3, videoReferenceStd))
                {
                    return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Kayenne 3D Support
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="videoReferenceStd"></param>
        /// <returns></returns>
        private bool CheckVideoInputOutputCodec(int chanIndex, string videoReferenceStd)
        {
            // The input and output formats are each moved to the new reference family with
            // CheckVideoFormat, written, and confirmed by reading back.
            string strInputFormat = CheckVideoFormat(_configXML.GetVideoInputFormat(chanIndex), videoReferenceStd);
            if (!_configXML.SetVideoInputFormat(chanIndex, strInputFormat))
            {
                return false;
            }
            if (strInputFormat != _configXML.GetVideoInputFormat(chanIndex))
            {
                return false;
            }

            string strOutputFormat = CheckVideoFormat(_configXML.GetVideoOutputFormat(chanIndex), videoReferenceStd);
            if (!_configXML.SetVideoOutputFormat(chanIndex, strOutputFormat))
            {
                return false;
            }
            if (strOutputFormat != _configXML.GetVideoOutputFormat(chanIndex))
            {
                return false;
            }

            //Output aspect ratio mismatch? Reset to safe 4:3
            if (strOutputFormat == videoReferenceStd)
            {
                // An output format equal to the reference, that is an SD output, gets a 4:3 output
                // aspect ratio.
                if (!_configXML.SetVideoOutputAspectRatio(chanIndex, "4:3"))
                {
                    return false;
                }
            }

            // The offsets are reset to 0 in the same order as in SetVideoOutputLineRate.
            if (!_configXML.SetVideoFieldOffset(chanIndex, 0))
            {
                return false;
            }
            if (!_configXML.SetVideoLineOffset(chanIndex, 0))
            {
                return false;
            }
            if (!_configXML.SetVideoSampleOffset(chanIndex, 0))
            {
                return false;
            }
            if (!_configXML.SetVideoSubpixelOffset(chanIndex, 0))
            {
                return false;
            }

            // Only channels with an MPEG node get their data rate clamped for the adjusted input
            // format.
            if (_configXML.HasMpegNode(chanIndex))
            {
                string strChromaFormat = _configXML.GetMPEGChromaFormat(chanIndex);
                long lDataRate = Convert.ToInt64(_configXML.GetMPEGDataRate(chanIndex));
                long lNewDataRate = 0;
                if (CheckVideoDataRate(strInputFormat, strChromaFormat, lDataRate, chanIndex, out lNewDataRate))
                {
                    if (!_configXML.SetMPEGDataRate(chanIndex, lNewDataRate.ToString()))
                    {
                        return false;
                    }
                }
            }

            // Channels with an AVC-I node get the AVC-I sub-format rewritten; the data rate is not
            // checked here.
            if (_configXML.HasAvciNode(chanIndex))
            {
                if (!_configXML.SetAVCICompressionFormat(chanIndex, RecModeAVCI))
                {
                    return false;
                }
            }

            // SD here means the adjusted input is 525 or 625; it decides both the DV codec
            // corrections and the fields-per-record count.
            bool isOnSD = (strInputFormat == Format525_29_97Hz_2To1 || strInputFormat == Format625_25Hz_2To1);

            // The same two DV corrections as in SetVideoInputLineRate: Dv100 on SD becomes Dv50,
            // and SD DV codecs on HD become Dv100.
            if (_configXML.HasDvNode(chanIndex))
            {
                string strCompressionType = _configXML.GetCompressionFormat(chanIndex);

                //Set the correct compression...
                if (isOnSD && strCompressionType == RecModeDVCProHD)
                {
                    if (!_configXML.SetCompressionFormat(chanIndex, RecModeDVCPro50))
                    {
                        return false;
                    }
                }
                if (!isOnSD)
                {
                    if (strCompressionType == RecModeDVCPro50 || strCompressionType == "Dv25" || strCompressionType == "Dvcam")
                    {
                        if (!_configXML.SetCompressionFormat(chanIndex, RecModeDVCProHD))
                        {
                            return false;
                        }
                    }
                }
            }

            // 14 fields per record for SD inputs and 10 for HD, as in SetVideoInputLineRate.
            int nRecsPerField = isOnSD ? ANC_SD_F_PER_REC : ANC_HD_F_PER_REC;
            if (!_configXML.SetFieldPerRiff(chanIndex, nRecsPerField.ToString()))
            {
                return false;
            }

            // ANC data is marked unassigned on every channel, whichever format results.
            if (!_configXML.SetAncDataAssigned(chanIndex, false))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Kayenne 3D Support
        /// </summary>
        /// <param name="videoFormat"></param>
        /// <param name="videoReferenceStd"></param>
        /// <returns></returns>
        private string CheckVideoFormat(string videoFormat, string videoReferenceStd)
        {
            string newVideoFormat = string.Empty;

            // For a 525 reference, interlaced 1080 at 25 becomes 29.97 and 720 at 50 becomes
            // 59.94; for a 625 reference the reverse pairs apply.
            if (videoReferenceStd == Format525_29_97Hz_2To1)
            {
                if (videoFormat == Format1080_25Hz_2To1)        // Convert CCIR HD SDI to SMPTE
                {
                    newVideoFormat = Format1080_29_97Hz_2To1;
                }
                else if (videoFormat == Format720_50Hz_1To1)    // Convert DVE HD SDI to SMPTE
                {
                    newVideoFormat = Format720_59_94Hz_1To1;
                }
            }
            else if (videoReferenceStd == Format625_25Hz_2To1)
            {
                if (videoFormat == Format1080_29_97Hz_2To1)     // Convert SMPTE HD SDI to CCIR
                {
                    newVideoFormat = Format1080_25Hz_2To1;
                }
                else if (videoFormat == Format720_59_94Hz_1To1) // Convert DVE HD SDI to SMPTE
                {
                    newVideoFormat = Format720_50Hz_1To1;
                }
            }

            // Any other combination, including formats already in the reference family, returns
            // the reference format itself. Example: reference 625 with Format1080_25Hz_2To1
            // returns Format625_25Hz_2To1.
            if (string.IsNullOrEmpty(newVideoFormat))
            {
                newVideoFormat = videoReferenceStd;
            }

            return newVideoFormat;
        }

        /// <summary>
        /// Gets the video format for a line rate number
        /// </summary>
        /// <param name="lineRate"></param>
        /// <returns></returns>
        private string GetVideoFormatFromLineRate(int lineRate)
        {
            string videoFormat = string.Empty;
            // The reference decides the family: a 525 reference gives the 59.94/29.97 formats, and
            // any other value, including null or empty, gives the 50/25 formats.
            string videoReference = _configXML.GetVideoReference();
            // Get the Video Format from the Line Rate number
            switch (lineRate)
            {
                // 0 and 1 both select the SD format of the reference family. A stored 625 input
                // thus converts to 1 but maps back to 525 under a 525 reference.
                case 0: // Format525_29_97Hz/Format625_25Hz
                case 1:
                    if (videoReference == Format525_29_97Hz_2To1)
                    {
                        videoFormat = Format525_29_97Hz_2To1;
                    }
                    else
                    {
                        videoFormat = Format625_25Hz_2To1;
                    }
                    break;
                case 2: // Format720
                    if (videoReference == Format525_29_97Hz_2To1)
                    {
                        videoFormat = Format720_59_94Hz_1To1;
                    }
                    else
                    {
                        videoFormat = Format720_50Hz_1To1;
                    }
                    break;
                case 3: // Format1080 interlaced
                    if (videoReference == Format525_29_97Hz_2To1)
                    {
                        videoFormat = Format1080_29_97Hz_2To1;
                    }
                    else
                    {
                        videoFormat = Format1080_25Hz_2To1;
                    }
                    break;
                case 4: // Format1080 progressive
                    if (videoReference == Format525_29_97Hz_2To1)
                    {
                        videoFormat = Format1080_59_94Hz_1To1;
                    }
                    else
                    {
                        videoFormat = Format1080_50Hz_1To1;
                    }
                    break;
            }

            // A number outside 0 to 4 returns the empty string, which both line-rate setters treat
            // as no change.
            return videoFormat;
        }

        /// <summary>
        /// Sets the compression format of the channel
        /// </summary>
        /// <param name="chanIndex"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public bool SetCompressionFormat(int chanIndex, string format)
        {
            // This overload writes through the controller, while the line-rate logic above writes
            // compression through the configuration manager.
            return _controller.SetCompressionFormat(chanIndex, format);
        }
    }
}
