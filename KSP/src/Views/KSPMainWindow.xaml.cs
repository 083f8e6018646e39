/*
 * Code-behind for the KSP main window. The constructor picks a TCP or UDP connection from config
 * and initializes the frame with fixed ports before building the UI. It then hooks frame lists and
 * device properties, and each subscription is followed by an immediate handler call so current
 * state is applied without waiting for a first event. Property and list events can arrive off the
 * UI thread, so handlers re-post themselves to the Dispatcher before touching controls.
 * HandleEvent maps CPL state events to refresh methods, and delegation state lives in a
 * DelegationManager that is saved on a background thread.
 */
using CsLib;
using Devices;
using Devices.ksp;
using Devices.Shared;
using KSP.Utility;
using KSP.Utility.KeyboardInput;
using LogNut;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Threading;
using Devices.CplParameters;
using System.Timers;

namespace KSP.Views
{
    /// <summary>
    /// Interaction logic for KSPMainWindow.xaml
    /// </summary>
    public partial class KSPMainWindow : Window
    {
        private SharedEnums.E_SystemModel systemModel;
        /// <summary>
        /// The setter assigns only when the value differs, and raises no change notification either
        /// way.
        /// </summary>
        public SharedEnums.E_SystemModel SystemModel
        {
            get { return systemModel; }
            set
            {
                if (systemModel != value)
                {
                    systemModel = value;
                }
            }
        }
        /// <summary>
        /// Yields null when the current Application is not an App, so every MainApp.Frame access
        /// relies on the host being App.
        /// </summary>
        public App MainApp
        {
            get
            {
                return System.Windows.Application.Current as App;
            }
        }

        // Private members

        private const string EMEM = "EMEM";
        private const string Macro = "Macro";
        private const string AUX = "AUX";

        /// <summary>
        /// Both ports go to Frame.InitializeForKSP in the constructor, 6100 locally and 5000
        /// remotely, for both TCP and UDP connections.
        /// </summary>
        private const int LocalPort = 6100;
        private const int RemotePort = 5000;

        /// <summary>
        /// Matches the signature of OnSystemPropertyChanged, so that handler can re-post itself
        /// through Dispatcher.BeginInvoke with the same sender and args.
        /// </summary>
        private delegate void SystemModelCallBackParameter(object sender, PropertyChangedEventArgs e);

        /// <summary>
        /// Property IDs compared with IProperty.PID in OnSystemPropertyChanged to tell a
        /// system-model change from a video frame rate change.
        /// </summary>
        private const int PID_SYSTEM_SWITCH = 4610;
        private const int PID_VIDEO_FRAME_RATE = 5157;

        List<int> keysThatNeedChainDisplay = new List<int> { };

        private CPLManager manager;
        private EventHandler softwareOptionsListHandler;
        private uint uiSelectedMacro;
        private bool appendRecording;

        DelegationManager delegationManager;
        bool keyboardActive;
        Message message;
        private IKeyboardInput keyboard;
        private DispatcherTimer holdsTimer;
        private bool holdVisible;
        private uint macroDelayFieldsDefault;
        private const int CPL_CONNECTION_MESSAGE_TOKEN = 2425;
        private const int CPL_CONNECTION_NO_CONNECTION = 0;

        private DispatcherTimer keyChainTimer;
        bool displayKeyerChainToggle;

        private readonly int SourceButtonCount = 15;

        private readonly int NonSourceButtonCount = 12;

        private const int MAX_NUM_OF_KEYERS = 6;
        private const int MAX_NUM_OF_ME = 5;

        private const int KEYER_STARTING_INDEX = 1;
        private const int ME_STARTING_INDEX = 0;

        /// <summary>
        /// Cached only from the PID_VIDEO_FRAME_RATE property, and left at the enum default until
        /// that property has been reported.
        /// </summary>
        private SharedEnums.eVideoFrameRate videoFrameRate;
        public SharedEnums.eVideoFrameRate VideoFrameRate
        {
            get { return videoFrameRate; }
        }

        //Boolean used to determine when SoftwareOption should be valid
        private bool isLicensed;
        /// <summary>
        /// Set only by updateLicense from the first software option item, so it stays false until a
        /// non-empty option list has been read.
        /// </summary>
        public bool IsLicensed
        {
            get { return isLicensed; }
        }
        private KSP.ViewModels.KSPViewModel _kspViewModel;

        // View Methods

        public KSPMainWindow()
        {
            Boolean IsInDesignMode = CsLib.DesignerProperties.GetIsInDesignMode(this);

            bool display8Keyers = false;
            Support.GetConfig("Display8Keyers", ref display8Keyers);

            bool useTcpIpConnection = false;
            Support.GetConfig("UseTcpConnectionType", ref useTcpIpConnection);
            // Example: UseTcpConnectionType read as true selects CONN_TCPIP, otherwise CONN_UDPIP
            // is used.
            SharedEnums.eConnType connectionType = (useTcpIpConnection) ? eConnType.CONN_TCPIP : eConnType.CONN_UDPIP;

            // The frame is set up before InitializeComponent, and the MainApp.Frame members used
            // further down (lists, system properties, KSPCplManager) are read only after this
            // call.
            this.MainApp.Frame.InitializeForKSP(this.MainApp.Host, RemotePort, LocalPort, connectionType, display8Keyers);

            InitializeComponent();
            // Called after InitializeComponent because updateUI does nothing while enchiladaRect
            // is still null.
            updateUI();

            // Subscribing already runs VerifySoftwareLicense once through
            // OnSoftwareOptionsListReady, and the explicit call below runs it again.
            SubscribeToSoftwareOptionsList();

            // Also applies the current system model at once, which can call updateUI a second
            // time.
            SubscribeToSystemPropChanged();

            VerifySoftwareLicense();

            manager = this.MainApp.Frame.KSPCplManager;

            buttonEmemRecall.IsChecked = true;
            uiSelectedMacro = NoMacroSelected;
            appendRecording = false;
            delegationManager = new DelegationManager();

            // Each ME bank gets its default delegation before the saved row delegation XML is
            // verified and loaded.
            DefaultDelegationForME(MEBank.ME1);
            DefaultDelegationForME(MEBank.ME2);
            DefaultDelegationForME(MEBank.ME3);
            DefaultDelegationForME(MEBank.ME5);
            DefaultDelegationForME(MEBank.ME4);
            VerifyAndLoadPreviousRowDelegationXml();

            TallyRowDelegationButtons(delegationManager.CurrentRow);

            // Both timers are DispatcherTimers, so their one-second ticks run on the UI thread and
            // may touch controls directly.
            holdsTimer = new DispatcherTimer();
            holdsTimer.Interval = TimeSpan.FromSeconds(1);
            holdsTimer.Tick += new EventHandler(holdsTimer_Tick);
            holdsTimer.Start();
            holdVisible = false;

            keyChainTimer = new DispatcherTimer();
            keyChainTimer.Interval = TimeSpan.FromSeconds(1);
            keyChainTimer.Tick += new EventHandler(keyChainDisplayTimer_Tick);
            keyChainTimer.Start();

            macroDelayFieldsDefault = 0;


            // _kspViewModel is taken from the static Instance rather than from the object just
            // assigned as DataContext.
            DataContext = new ViewModels.KSPViewModel();
            _kspViewModel = ViewModels.KSPViewModel.Instance;

            // This stays last because the immediate OnAcquireMEListReady call does nothing while
            // delegationManager is null.
            SubscribeToAcquireMEList();
        }

        internal void ShutdownKeyboardInput()
        {
            this.keyboard.Shutdown();
        }

        /// <summary>
        /// Keyer count of the current ME. It starts at 6, matching MAX_NUM_OF_KEYERS, and is
        /// replaced when the acquire-ME list has an entry for the current ME.
        /// </summary>
        private int currentMENumberKeyers = 6;

        /// <summary>
        /// Routes each CPL state event to the refreshes it affects. For example, KEYER_MODE
        /// refreshes keyer, transition and keyer-chain state, while PANEL_RESET refreshes only the
        /// keyer chain. Unlisted types are ignored.
        /// </summary>
        public void HandleEvent(CPLStateEventType type)
        {
            switch (type)
            {
                case CPLStateEventType.EMEM:
                    UpdateEMEMControls();
                    UpdateRowAssignemnts();
                    break;
                case CPLStateEventType.MACRO:
                    UpdateMacroControls();
                    UpdateRowAssignemnts();
                    break;
                case CPLStateEventType.REMOTE:
                    UpdateTallyState();
                    UpdateDelegationPanel();
                    break;
                case CPLStateEventType.ROUTER:
                    UpdateRowAssignemnts();
                    break;
                case CPLStateEventType.TALLY:
                    UpdateTallyState();
                    break;
                case CPLStateEventType.KEYER_MODE:
                    UpdateKeyerState();
                    UpdateTransState();
                    UpdateKeyerChainState();
                    break;
                case CPLStateEventType.XPOINTCLICK:
                    UpdateTransState();
                    UpdateKeyerChainState();
                    break;
                case CPLStateEventType.DELEGATION:
                    this.UpdateDelegationPanel();
                    this.ValidateLicense();
                    break;
                case CPLStateEventType.CUT:
                    UpdateDelegationPanel();
                    UpdateTransState();
                    UpdateKeyerChainState();
                    break;
                case CPLStateEventType.PANEL_RESET:
                    UpdateKeyerChainState();
                    break;
            }
        }

        /// <summary>
        /// Serves both the system-model and video-frame-rate properties. Off the UI thread it
        /// queues itself at Send priority with BeginInvoke and returns, so the work runs later on
        /// the Dispatcher. Any exception, including one from the refreshes, is logged and not
        /// rethrown.
        /// </summary>
        protected void OnSystemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new SystemModelCallBackParameter(OnSystemPropertyChanged), sender, e);
                }
                else
                {
                    IProperty prop = sender as IProperty;
                    // Nothing is done while the property value is still null.
                    if (prop.Property != null)
                    {
                        switch ((int)prop.PID)
                        {
                            case PID_SYSTEM_SWITCH:
                                {
                                    // Customize the busses when the system changes
                                    Devices.ksp.MEManager.customizeBusses();

                                    bool display8Keyers = false;
                                    Support.GetConfig("Display8Keyers", ref display8Keyers);

                                    E_SystemModel systemModel = (E_SystemModel)Enum.ToObject(typeof(E_SystemModel), prop.Property);
                                    // Eight keyers are shown only when the config flag is set and
                                    // the model is M_15X8. Example: flag true with any other model
                                    // gives false.
                                    Devices.Frame.Instance.Display8Keyers = (display8Keyers && systemModel == E_SystemModel.M_15X8);

                                    updateUI();
                                    break;
                                }
                            case PID_VIDEO_FRAME_RATE:
                                {
                                    // The new rate is cached first, then transition and
                                    // keyer-chain state are refreshed.
                                    this.videoFrameRate = (eVideoFrameRate)Enum.ToObject(typeof(eVideoFrameRate), prop.Property);

                                    UpdateTransState();
                                    UpdateKeyerChainState();
                                    break;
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
        /// Re-posts itself to the UI thread when needed. Only the first software option item is
        /// checked, and an empty or non-List item collection leaves isLicensed unchanged and skips
        /// ValidateLicense.
        /// </summary>
        protected void VerifySoftwareLicense()
        {
            try
            {
                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.BeginInvoke(new System.Action(() => VerifySoftwareLicense()));
                }
                else
                {
                    List<Devices.ListSoftwareOpt.SoftwareOptItem> softwareOptItemList = (MainApp.Frame.ListCollection.SoftwareOptions.ItemList as List<Devices.ListSoftwareOpt.SoftwareOptItem>);

                    if (softwareOptItemList != null && softwareOptItemList.Count > 0)
                    {
                        updateLicense(softwareOptItemList[0].SoftPanelEnable);
                        ValidateLicense();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        protected void OnSoftwareOptionsListReady(object sender, EventArgs e)
        {
            VerifySoftwareLicense();
        }

        protected void OnAcquireMEListReady(object sender, EventArgs e)
        {
            // The list is read as an ObservableCollection, and the current ME enum value is used
            // directly as an index into it.
            var itemList = ((Devices.CplList.ListBase<Devices.MEAcquireResourceItem>)MainApp.Frame.ListCollection.AcquireMEList).ItemList as System.Collections.ObjectModel.ObservableCollection<Devices.MEAcquireResourceItem>;
            if (delegationManager != null)
            {
                var currentME = delegationManager.CurrentME;
                // Example: with three items, an ME value of 3 or higher is out of range and the
                // previous keyer count is kept without refreshing.
                if ((int)currentME < itemList.Count)
                {
                    currentMENumberKeyers = itemList[(int)currentME].KeyerCount;
                    this.UpdateKeyerState();
                    this.UpdateTransState();
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive match: only "Yes" licenses, so "yes" or any other value clears the
        /// flag.
        /// </summary>
        private void updateLicense(string softPanelEnable)
        {
            if (softPanelEnable.Equals("Yes"))
            {
                isLicensed = true;
            }
            else
            {
                isLicensed = false;
            }
        }

        private void SubscribeToSystemPropChanged()
        {
            try
            {
                (MainApp.Frame.SystemSwitcher_Global.SystemModel as DeviceProperty).PropertyChanged += OnSystemPropertyChanged;
                (MainApp.Frame.SystemSwitcher.VideoFrameRate as DeviceProperty).PropertyChanged += OnSystemPropertyChanged;
                // Called once with null args to apply the current system model immediately, while
                // the frame rate is picked up only on its first change.
                OnSystemPropertyChanged(MainApp.Frame.SystemSwitcher_Global.SystemModel, null);

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UnSubscribeToSystemPropChanged()
        {
            try
            {
                (MainApp.Frame.SystemSwitcher_Global.SystemModel as DeviceProperty).PropertyChanged -= OnSystemPropertyChanged;
                (MainApp.Frame.SystemSwitcher.VideoFrameRate as DeviceProperty).PropertyChanged -= OnSystemPropertyChanged;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void SubscribeToAcquireMEList()
        {
            ((Devices.CplList.ListBase<Devices.MEAcquireResourceItem>)MainApp.Frame.ListCollection.AcquireMEList).ListReady += OnAcquireMEListReady;
            // Runs the handler once so the list's current contents are applied immediately.
            OnAcquireMEListReady(MainApp.Frame.ListCollection.AcquireMEList, null);
        }

        private void UnSubscribeToAcquireMEList()
        {
            ((Devices.CplList.ListBase<Devices.MEAcquireResourceItem>)MainApp.Frame.ListCollection.AcquireMEList).ListReady -= OnAcquireMEListReady;
        }

        private void SubscribeToSoftwareOptionsList()
        {
            // The handler is kept in a field so UnsubscribeToSoftwareOptionsList removes the same
            // delegate instance.
            softwareOptionsListHandler = new EventHandler(OnSoftwareOptionsListReady);
            MainApp.Frame.ListCollection.SoftwareOptions.ListReady += softwareOptionsListHandler;
            OnSoftwareOptionsListReady(MainApp.Frame.ListCollection.SoftwareOptions, null);
        }


        /// <summary>
        /// Saves on a new thread, so the method returns before the XML is written, and lock(this)
        /// stops overlapping saves from interleaving. The catch here covers only creating and
        /// starting the thread.
        /// </summary>
        public void SaveLastDelegation(String mePartitionNode = "", String mePartitionInnerText = "")
        {
            try
            {
                Thread thr = new Thread(() =>
                {
                    lock (this)
                    {
                        DelegationXmlManager.SaveDelegationXml(delegationManager, mePartitionNode, mePartitionInnerText);

                        DelegationXmlManager.AuxSelectNothingCheck(delegationManager);
                    }
                });

                thr.Start();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void UnsubscribeToSoftwareOptionsList()
        {
            MainApp.Frame.ListCollection.SoftwareOptions.ListReady -= softwareOptionsListHandler;
        }

        /// <summary>
        /// Returns early until InitializeComponent has created enchiladaRect. U1 and U2 are always
        /// hidden and C and D always shown. The Enchilada U1/U2 buttons and their rectangle are
        /// hidden for IsSchooner or IsSlapshot resource models and shown otherwise.
        /// </summary>
        public void updateUI()
        {
            if (enchiladaRect != null)
            {
                this.buttonDelU1.Visibility = Visibility.Hidden;
                this.buttonDelU2.Visibility = Visibility.Hidden;


                if (MainApp.Frame.ResourceModel.IsSchooner || MainApp.Frame.ResourceModel.IsSlapshot)
                {
                    this.buttonDelU1Enchilada.Visibility = Visibility.Hidden;
                    this.buttonDelU2Enchilada.Visibility = Visibility.Hidden;
                    this.enchiladaRect.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.buttonDelU1Enchilada.Visibility = Visibility.Visible;
                    this.buttonDelU2Enchilada.Visibility = Visibility.Visible;
                    this.enchiladaRect.Visibility = Visibility.Visible;
                }

                this.buttonDelC.Visibility = Visibility.Visible;
                this.buttonDelD.Visibility = Visibility.Visible;
            }
        }
    }
}
