/*
 * Holds the one Frame object that connects to the control server through CPLProvider and then
 * builds and keeps every device proxy, list subscription and keyframe-timeline parameter the rest
 * of the program reads. Initialize or InitializeForKSP opens the connection and creates the
 * suite-wide objects under lockObject. It then fixes a starting SystemModel through
 * InitializeResource, which sets ResourceModel's counts, and only after that calls
 * InitializeDevicesWithList, InitializeLists and InitializeDevices in that order, because every
 * loop in those methods is sized by ResourceModel. When the server later reports a different
 * model, OnSystemModelPropertyChanged updates ResourceModel and ResubscribeForSystemModel rebuilds
 * the devices on the UI dispatcher thread, but not the lists. Close stops pump threads and
 * subscriptions and then closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CplClient;
using SharedEnums;
using System.Collections.ObjectModel;
using System.ComponentModel;
using CsLib;
using Devices.Shared;
using LogNut;
using Devices.CplParameters;
using Devices.CPLClientDotNet;
using System.Threading;
using System.Windows.Threading;
using System.Windows;

using Devices.ResourceAcquisition;
using Devices.ImageStore;
using Devices.ksp;

namespace Devices
{
    /// <summary>
    /// Singleton reached through Instance or GetDummyInstance. Almost every member is a property
    /// with a private setter that is filled in during initialization and may be filled again on a
    /// model change. Many collections are replaced by new instances on a rebuild, while ME,
    /// ME_Global, EDPM, ExternalDevices, AltExternalDevices and ImageStoreDevices are refilled in
    /// place. Code that keeps a reference to a replaced collection still holds the old objects
    /// afterwards.
    /// </summary>
    public class Frame : INotifyPropertyChanged
    {
        /// <summary>
        /// Source of every NumberOf... count used below. A new one is made at the start of
        /// Initialize and InitializeForKSP, and InitializeResource calls UpdateStrategy on it, so
        /// its counts only match a system model after that call.
        /// </summary>
        public ResourceModel ResourceModel { get; private set; }
        /// <summary>
        /// Signature shared by both events below; each passes a single string.
        /// </summary>
        public delegate void SystemStatusHandler(string Message);
        /// <summary>
        /// Raised by _subSystem_Receive with the value of each system status notification, which is
        /// null when that value is not a string.
        /// </summary>
        public event SystemStatusHandler SystemStatus;
        /// <summary>
        /// Raised with the ImageStoreIP of the panel-connections system config the first time that
        /// property changes; the handler then detaches itself, so later changes are not forwarded.
        /// </summary>
        public event SystemStatusHandler StillStoreIPSet;
        /// <summary>
        /// Set only by InitializeForKSP; Close calls Deinitialise on it when it is not null.
        /// </summary>
        Devices.ksp.CPLManager kspCplManager;
        /// <summary>
        /// Guards the blocks that build the object graph. The initialization methods take it one
        /// after another instead of nesting, and the property getters never take it, so readers on
        /// other threads can see a graph that is still being built.
        /// </summary>
        protected object lockObject = new object();

        /// <summary>
        /// Timeline state: CreateTimeline fills masterEMEM, levels and edpmLevels, and
        /// TimeLineSubscribeAll creates the three sub-level parameter holders and kfTimelineMgr.
        /// The public properties in the Timeline region expose them.
        /// </summary>
        private MasterEMemLevel masterEMEM;
        private ObservableCollection<EMemLevel> levels;
        private ObservableCollection<EMemLevel> edpmLevels;
        private SubLevelParam subLevelParam;
        private SubLevelEnableParam subLevelEnableParam;
        private SubLevelDefineParam subLevelDefineParam;
        private KFTimelineMgr kfTimelineMgr;

        public Devices.ksp.CPLManager KSPCplManager { get { return kspCplManager; } private set { kspCplManager = value; } }

        /// <summary>
        /// Backing field for the singleton; GetDummyInstance may replace it.
        /// </summary>
        private static Frame _instance;
        public static Frame Instance
        {
            // Creates the instance on first access. The constructor only sets SystemModel to
            // kNone, so the object stays empty until Initialize or InitializeForKSP runs.
            get
            {
                if (_instance == null)
                {
                    _instance = new Frame();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Returns an instance built against a dummy connection. It builds a new one when there is
        /// none or when AuxBus is still null; AuxBus is only set inside InitializeDevices, so an
        /// instance that never got that far is replaced.
        /// </summary>
        public static Frame GetDummyInstance()
        {
            if (_instance == null || _instance.AuxBus == null)
            {
                _instance = new Frame();
                // Set before Initialize so that Close later skips the whole teardown, including
                // closing CPLProvider, for this instance.
                _instance._isInDesignMode = true;

                _instance.Initialize("0.0.0.0", 0, eConnType.kDummyConnection);
            }

            return _instance;
        }

        /// <summary>
        /// True only on an instance made by GetDummyInstance; Close reads it.
        /// </summary>
        bool _isInDesignMode;

        /// <summary>
        /// One entry per ME ID, filled in InitializeDevices with the primary partition DID of each
        /// ME; MEPartitionSecondaries below holds the second partition at the same index.
        /// </summary>
        public ObservableCollection<SuiteProfileForDevice> MEPartitionPrimaries { get; private set; }
        public ObservableCollection<SuiteProfileForDevice> MEPartitionSecondaries { get; private set; }
        public SuiteProfileForDevice SwPvw { get; private set; }
        public SuiteProfileForDevice SuiteSurfaceCtlPoint { get; private set; }
        public SuiteProfileForDevice MultiViewer1 { get; private set; }
        public SuiteProfileForDevice MultiViewer2 { get; private set; }
        public SuiteProfileForDevice MultiViewer3 { get; private set; }
        public SuiteProfileForDevice MultiViewer4 { get; private set; }
        /// <summary>
        /// Holds the multiviewer count device (kDIDMultiViewerCount); despite the name it is a
        /// device proxy, not a number.
        /// </summary>
        public SuiteProfileForDevice MultiviewerCount { get; private set; }
        /// <summary>
        /// Set on a separate thread started by BackgroundLoad, so it stays null until that thread
        /// finishes and is null for good if the SourceRules constructor throws.
        /// </summary>
        public SourceRules SourceRule { get; private set; }
        public ObservableCollection<GPIOutput> GPIOutputs { get; private set; }
        public ObservableCollection<GPIOutSysConfig> GPIOutSysConfigs { get; private set; }
        public GPIOutPhysicalManager GPIOutPhysicalManager { get; private set; }
        public ObservableCollection<GPIInSysConfig> GPIInSysConfigs { get; private set; }
        public ObservableCollection<Editor> Editors { get; private set; }
        public ObservableCollection<PBus2PortParams> PBus2PortParams { get; private set; }
        public ObservableCollection<PBusII> PBus2DeviceConfigs { get; private set; }
        public ObservableCollection<PBus2Device> PBus2Devices { get; private set; }
        public ObservableCollection<PBus2Trigger> PBus2Triggers { get; private set; }
        public ObservableCollection<PBus2Device> PBus2DeviceProfiles { get; private set; }
        public RemoteAuxPanel RemoteAuxPanel { get; private set; }
        public SystemResourceMgr SystemResourceMgr { get; private set; }
        public Router Router { get; private set; }
        public RouterSuite RtrSuite { get; private set; }
        public CueDevice CueDevices { get; private set; }
        public ObservableCollection<DveDeviceType> DveDeviceTypes { get; private set; }
        public ObservableCollection<ExternalDevice> ExternalDevices { get; private set; }
        /// <summary>
        /// Holds the same ExternalDevice objects as ExternalDevices, minus the ones reserved for
        /// clip store channels, plus every graphics device.
        /// </summary>
        public ObservableCollection<ExternalDevice> AltExternalDevices { get; private set; }
        public ObservableCollection<ImageStoreDevice> ImageStoreDevices { get; private set; }
        public ObservableCollection<RouterType> RouterTypes { get; private set; }
        public ObservableCollection<StillStoreOutput> StillStoreOutputs { get; private set; }
        public ObservableCollection<StillStoreInput> StillStoreInputs { get; private set; }
        /// <summary>
        /// Two entries: SurfaceCtlPoint and a second point whose DID is one above it.
        /// </summary>
        public List<SurfaceCtlPoint> SurfaceCtlPoints { get; private set; }
        public ObservableCollection<Macro> Macros { get; private set; }
        public MacroManager MacroManager { get; private set; }
        public EMemPrefs EmemPrefs { get; private set; }
        public ExtDeviceEditor ExtDeviceEditor { get; private set; }
        public ExtDeviceSrcMaps ExtDeviceSourceMaps { get; private set; }
        public EngSetup EngSetups { get; private set; }
        public EngSetup_Global EngSetups_Global { get; private set; }
        public MultipleBusLinking MultipleBusLink { get; private set; }
        public ObservableCollection<MatchDef> MatchDefs { get; private set; }
        public ObservableCollection<SetDef> SetDefs { get; private set; }
        public ObservableCollection<MediaPortMatchDef> MediaPortMatchDefs { get; private set; }
        public ObservableCollection<MediaPortSetDef> MediaPortSetDefs { get; private set; }
        public ObservableCollection<MatchDef> MatchDefsEng { get; private set; }
        public ObservableCollection<SetDefEng> SetDefsEng { get; private set; }
        /// <summary>
        /// One array per suite, each with one entry per aux bus, built in InitializeDevices.
        /// </summary>
        public ObservableCollection<AuxBusMappingPerSuite[]> AuxMappingPerSuite { get; private set; }
        public AuxVVK[] AuxVVKs { get; private set; }
        public AuxVVK[] AuxBusVVKs { get; private set; }
        /// <summary>
        /// Video outputs first, then modular IO outputs and then HDMI outputs, each group with its
        /// own numbering offset.
        /// </summary>
        public List<OutputMapping> OutputMapping { get; private set; }
        public ObservableCollection<RouterSuitePref> RtrSuitePrefSuite { get; private set; }
        public ObservableCollection<RouterSource> RtrSource { get; private set; }
        public ObservableCollection<TallyCalc> TallyCalculator { get; private set; }
        public ObservableCollection<TallyRelayBlk> TallyRelayBlks { get; private set; }
        public ObservableCollection<TallyCameraColor> TallyCameraColor { get; private set; }
        public ObservableCollection<TallyMVColor> TallyMVColor { get; private set; }
        public ObservableCollection<EthernetTally> EthernetTally { get; private set; }
        public ObservableCollection<ExternalIF> ExternalIFs { get; private set; }
        public ObservableCollection<ExtDevSrcMachine> ExtDevSrcMachines { get; private set; }
        public ListCollection ListCollection { get; private set; }
        public ListNamePlus RouterDestinations { get; private set; }
        public ListSuiteDesiredDev MatchSetDefScalars { get; private set; }
        public ListCacheReserved ImageList { get; private set; }
        /// <summary>
        /// MixEffect objects for the NumberOfMEPerFrame MEs come first, followed by MixEffectBME
        /// objects, so the first BME sits at index NumberOfMEPerFrame. ME_Global uses the same
        /// indexes.
        /// </summary>
        public ObservableCollection<MixEffectBase> ME { get; private set; }
        public ObservableCollection<MixEffect_Global> ME_Global { get; private set; }
        public ObservableCollection<BkgdGen> BckgdGen { get; private set; }
        public ObservableCollection<eDPMBkgdGen> EdpmBckgdGen { get; private set; }
        public ObservableCollection<SystemNode> SystemNodes { get; private set; }
        public ObservableCollection<eDPM> EDPM { get; private set; }
        public ObservableCollection<StillStoreInputBus> StillStoreInputBuss { get; private set; }
        public AuxBus AuxBus { get; private set; }
        public Surface Surface { get; private set; }
        public Surface_Global Surface_Global { get; private set; }
        public NmosConfig NmosConfig { get; private set; }
        public SystemFrame SystemFrame { get; private set; }
        public SystemSwitcher_Global SystemSwitcher_Global { get; private set; }
        public SystemSwitcher SystemSwitcher { get; private set; }
        public FileIO FileIO { get; private set; }
        public FileIO_Global FileIO_Global { get; private set; }
        public SourceAdjust SourceAdjust { get; private set; }
        public SurfaceCtlPoint SurfaceCtlPoint { get; private set; }

        public SystemConfig SystemConfig { get; private set; }
        public SyncOutputConfig SyncOutputConfig1 { get; private set; }
        public SyncOutputConfig SyncOutputConfig2 { get; private set; }
        public ImageStoreAutoReStoreSaveLoad ImageStoreAutoReStoreSaveLoad { get; private set; }
        public ImageStoreAutoReStoreEnable ImageStoreAutoReStoreEnable { get; private set; }
        public RemAuxMapButton RemAuxMapButton { get; private set; }

        public SystemConfigSuite2 SystemConfigSuite2 { get; private set; }
        public SystemConfigSuite3 SystemConfigSuite3 { get; private set; }
        public SystemConfigSuite4 SystemConfigSuite4 { get; private set; }
        public SystemConfig_Global SystemConfig_Global { get; private set; }
        public MachineSuitePreference MachineSuitePreference { get; private set; }
        public Tally Tally { get; private set; }
        public EthernetTally TSLUMDTally { get; private set; }
        public ObservableCollection<AuxBusPanel> AuxBusPanels { get; private set; }
        public Sys Sys { get; private set; }
        public SysSuite2 SysSuite2 { get; private set; }
        public SysSuite3 SysSuite3 { get; private set; }
        public SysSuite4 SysSuite4 { get; private set; }
        public Sys_Global Sys_Global { get; private set; }
        public SysSuite2_Global SysSuite2_Global { get; private set; }
        public SysSuite3_Global SysSuite3_Global { get; private set; }
        public SysSuite4_Global SysSuite4_Global { get; private set; }
        public SystemFileOpsManager_Global SystemFileOpsMgr_Global { get; private set; }
        public SysResourceMgr SysResourceMgr { get; private set; }
        public SurfacePanelMappingButtons SurfacePanelMappingButtons { get; private set; }
        public SurfacePanelOffsets SurfacePanelOffsets { get; private set; }
        public ObservableCollection<MachineControlDevice> MachineControlDev { get; private set; }
        public SurfacePanelGlobalButtons SurfacePanelGlobalButtons { get; private set; }
        public SurfacePanelStripeMEBusses SurfacePanelStripeMEBusses { get; private set; }
        public StillStore StillStore { get; private set; }
        public Int32 MaxCache { get; private set; }
        public ObservableCollection<EMemLevel> EMemLevels { get; private set; }
        public ObservableCollection<SurfaceMEBus> SurfaceMEBuses { get; private set; }
        public SurfaceMEBus SurfaceAux { get; private set; }
        public ObservableCollection<AuxBusDelegation> LocalAuxBusDelegButtonMap { get; private set; }
        public ObservableCollection<GPIOutputEnable> GPIOutEnables { get; private set; }

        public ObservableCollection<ChannelPair> ChannelPairs { get; private set; }
        public ObservableCollection<StillStoreInputPair> StillStoreInputPairs { get; private set; }

        public ObservableCollection<KacheBack> KacheBacks { get; private set; }

        public ListEmemName RMEMNameList { get; private set; }
        public ListEmemName EDPMEMEMNameList { get; private set; }
        public MachineControlMapper MachineCtrlMapper { get; private set; }
        public CopySwapME CopySwapME { get; private set; }
        public CopySwapMatte CopySwapWipe { get; private set; }
        public CopySwapMatte CopySwapMatte { get; private set; }
        public CopySwapKeyer CopySwapKeyer { get; private set; }
        public CopySwapBus CopySwapBus { get; private set; }
        public CopySwapSource CopySwapSource { get; private set; }
        public CopySwapTimeline CopySwapTimeline { get; private set; }
        public CameraC2IP CameraC2IP { get; private set; }

        public CameraConfigEMem CamConfigEmem { get; private set; }
        /// <summary>
        /// Indexed by suite, then aux bus, then clip store channel, all from zero; built in
        /// InitializeDevices.
        /// </summary>
        public ObservableCollection<ObservableCollection<AuxBusClipStoreChannel[]>> AuxClipStoreChannel { get; private set; }
        public Devices.ResourceAcquisition.ResourceAcquisition ResourceAcquisition { get; private set; }
        public Devices.ImageStore.ImageStore ImageStore { get; private set; }
        public SystemSourceMachinePool SystemSourceMachinePool { get; private set; }
        /// <summary>
        /// This and the five flags below compare only SystemModel, so they return false until
        /// InitializeResource has set a model and change whenever it is set again.
        /// </summary>
        public bool IsEnchilada { get { return SystemModel == E_SystemModel.kEnchiladaRev1 || SystemModel == E_SystemModel.kEnchiladaRev2; } }
        public bool IsSchooner { get { return SystemModel == E_SystemModel.kSchooner1M || SystemModel == E_SystemModel.kSchooner2M_Or_4MMinus; } }
        public bool IsSlapshot { get { return SystemModel == E_SystemModel.kSlapshotRev1; } }
        public bool IsMustang { get { return SystemModel == E_SystemModel.kMustang; } }
        public bool IsMocha { get { return SystemModel == E_SystemModel.kMochaRev1; } }
        public bool IsSalsa { get { return SystemModel == E_SystemModel.kSalsaRev1; } }
        /// <summary>
        /// Copied from SystemConfig.ImageStoreRootPath as text by OnImageStoreRootPathChanged; it
        /// keeps its last value when the device property is null.
        /// </summary>
        public string ImageStoreRootPath { get; private set; }
        /// <summary>
        /// kNone from the constructor until InitializeResource sets it;
        /// OnSystemModelPropertyChanged compares incoming values against it.
        /// </summary>
        public E_SystemModel SystemModel { get; private set; }

        /// <summary>
        /// Private, so Instance and GetDummyInstance are the only ways to get a Frame.
        /// </summary>
        private Frame()
        {
            SystemModel = E_SystemModel.kNone;

        }

        /// <summary>
        /// Set straight from the caller in Initialize, only for Salsa in InitializeForKSP, and
        /// recomputed from configuration in ResubscribeForSystemModel.
        /// </summary>
        public bool Display8Keyers { get; set; }

        /// <summary>
        /// Connects to the server and builds the full object graph. Any exception is logged and not
        /// rethrown, so the caller gets no signal of failure and the properties set before the
        /// failing step keep their values while later ones stay null or keep values from an earlier
        /// run.
        /// </summary>
        public void Initialize(string address, int port, eConnType connType, bool display8Keyers = false, bool enableHDR = false)
        {
            try
            {
                Display8Keyers = display8Keyers;
                // Taken as given here; ResubscribeForSystemModel later limits it to Salsa and
                // Slapshot models.
                IsHdrEnabled = enableHDR;

                // The source port is read from the registry in this path; InitializeForKSP takes
                // it from its caller.
                int port_source = GvRegistry.CplSourcePort;

                string logPath = @"C:\K-FrameLog\MenuDllLogs";
                // Logging is enabled before Connect, so the connection attempt itself is logged.
                CPLProvider.Instance.EnableDllLogging(logPath);
                // Runs before any device object exists, since objects created afterwards, such as
                // ResourceAcquisition and the status subscription, subscribe through
                // CPLProvider.Instance.
                CPLProvider.Instance.Connect(address, port, port_source, connType);

                lock (lockObject)
                {
                    // Must be created before InitializeResource calls UpdateStrategy on it further
                    // down.
                    ResourceModel = new ResourceModel();
                    SystemConfig_Global = new SystemConfig_Global();
                    SystemResourceMgr = new SystemResourceMgr("SystemResourceMgr", E_DID.kDIDSystemResourceMgr);
                    SystemSwitcher_Global = new SystemSwitcher_Global();
                    Surface_Global = new Surface_Global();
                    NmosConfig = new NmosConfig();

                    ResourceAcquisition = new Devices.ResourceAcquisition.ResourceAcquisition();
                    // Starts the physical resource subscription right after the object is built,
                    // before the suite objects that follow.
                    ResourceAcquisition.SubscribeToPhysicalResource();

                    Sys_Global = new Sys_Global();
                    // Suites 2 to 4 get their DIDs from GetSystemDID with the system-suite
                    // component and each suite ID; suite 1's counterparts (Sys and so on) are
                    // built later in InitializeDevices.
                    SysSuite2_Global = new SysSuite2_Global("SysSuite2", Devices.Shared.Support.GetSystemDID(eSystemComponents.kSystemSuite, SuiteIDType.kUIProfileSuite2));
                    SysSuite3_Global = new SysSuite3_Global("SysSuite3", Devices.Shared.Support.GetSystemDID(eSystemComponents.kSystemSuite, SuiteIDType.kUIProfileSuite3));
                    SysSuite4_Global = new SysSuite4_Global("SysSuite4", Devices.Shared.Support.GetSystemDID(eSystemComponents.kSystemSuite, SuiteIDType.kUIProfileSuite4));

                    // Created only on this path; InitializeForKSP leaves MachineSuitePreference
                    // null.
                    MachineSuitePreference = new MachineSuitePreference();

                    (SystemSwitcher_Global.SystemModel as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnSystemModelPropertyChanged);
                    (SystemSwitcher_Global.SystemModelIsLarge as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnSystemModelIsLargePropertyChanged);
                    // A value reported before the hook was attached is taken once here.
                    OnSystemModelIsLargePropertyChanged(SystemSwitcher_Global.SystemModelIsLarge, null);

                    // SystemConfig must exist before its ImageStoreRootPath property can be hooked
                    // just below.
                    SystemConfig = new SystemConfig("SystemConfig", CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite1));

                    (SystemConfig.ImageStoreRootPath as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnImageStoreRootPathChanged);
                    // Called once by hand, with null arguments that the handler ignores, to copy a
                    // root path that is already known before any change is reported.
                    OnImageStoreRootPathChanged(null, null);
                    // Two sync outputs, both for suite 1, told apart by their eSyncOutputIDs
                    // value.
                    SyncOutputConfig1 = new SyncOutputConfig("SyncOutputConfig1", CPLHelper.EncodeDIDSyncOutputConfigSuite(SuiteIDType.kUIProfileSuite1, eSyncOutputIDs.kSyncOutput1));
                    SyncOutputConfig2 = new SyncOutputConfig("SyncOutputConfig2", CPLHelper.EncodeDIDSyncOutputConfigSuite(SuiteIDType.kUIProfileSuite1, eSyncOutputIDs.kSyncOutput2));
                    ImageStoreAutoReStoreSaveLoad = new ImageStoreAutoReStoreSaveLoad("ImageStoreAutoReStoreSaveLoad", CPLHelper.EncodeDIDImageStoreAutoReStoreSaveLoad());
                    // The second argument of the encoder is passed as true; its meaning lies in
                    // CPLHelper.
                    ImageStoreAutoReStoreEnable = new ImageStoreAutoReStoreEnable("ImageStoreAutoReStoreEnable", CPLHelper.EncodeDIDImageStoreAutoReStoreEnable(eSuitePref.kEnable, true));

                    // Created here, inside the lock, because InitializeLists adds every list into
                    // it later.
                    ListCollection = new ListCollection();

                    // The subscription is only kept in this local; the Receive handler routes
                    // status values to SystemStatus.
                    CplClient.CPLSubscription subSystem = CPLProvider.Instance.CreateSubscription();
                    subSystem.Receive += new CplClient.CPLSubscription.ReceiveEventHandler(_subSystem_Receive);
                    // kSubNotify together with kSubWaitFirstReq is the flag pair used for almost
                    // every subscription in this class.
                    subSystem.Subscribe(E_PID.kPIDSystemStatus, E_DID.kDIDSystemSubscriberInfo,
                        E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                }

                // Starts from kEnchiladaRev2 so ResourceModel has counts before anything is built;
                // a different model reported by the server later goes through
                // OnSystemModelPropertyChanged.
                InitializeResource(E_SystemModel.kEnchiladaRev2);
                // Order matters: this call creates ImageStore, used two lines below, and the
                // external devices; InitializeLists needs ListCollection from above;
                // InitializeDevices sizes everything from ResourceModel and ends with the timeline
                // subscriptions.
                InitializeDevicesWithList();
                InitializeLists();
                InitializeDevices();

                // Needs the ImageStore created by InitializeDevicesWithList; InitializeForKSP does
                // not make this call.
                this.ImageStore.ImageList.SubscribeToPanelList();
                // Runs last, after all devices and lists exist; only this path builds
                // MultipleBusLink, which Close later unsubscribes.
                InitializeMultipleBuslink();
            }
            catch (Exception e)
            {
                // InitializeResource rethrows its exceptions, so a failing UpdateStrategy also
                // ends here and skips every later step.
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Set by OnSystemModelIsLargePropertyChanged; false until a non-null value arrives.
        /// </summary>
        public bool IsSystemModelLarge { get; private set; }

        public bool IsHdrEnabled { get; set; }

        /// <summary>
        /// Variant of Initialize with a caller-given source port and a separate log folder. It
        /// leaves out NmosConfig, MachineSuitePreference, the sync output and image store restore
        /// objects, the SystemModelIsLarge hook, the panel list subscription and MultipleBusLink,
        /// starts from kEnchiladaRev1, and ends by creating and initialising a ksp CPLManager.
        /// </summary>
        public void InitializeForKSP(string address, int port, int sourcePort, eConnType connType, bool display8Keyers = false)
        {
            try
            {
                // IsSalsa reads SystemModel, which on a fresh instance is still kNone here, so the
                // flag comes out false; ResubscribeForSystemModel recomputes it after a model
                // change.
                Display8Keyers = display8Keyers && IsSalsa;

                string logPath = @"C:\K-FrameLog\KspDllLogs";
                CPLProvider.Instance.EnableDllLogging(logPath);
                CPLProvider.Instance.Connect(address, port, sourcePort, connType);

                lock (lockObject)
                {
                    ResourceModel = new ResourceModel();
                    SystemConfig_Global = new SystemConfig_Global();
                    SystemResourceMgr = new SystemResourceMgr("SystemResourceMgr", E_DID.kDIDSystemResourceMgr);
                    SystemSwitcher_Global = new SystemSwitcher_Global();
                    Surface_Global = new Surface_Global();

                    ResourceAcquisition = new Devices.ResourceAcquisition.ResourceAcquisition();
                    ResourceAcquisition.SubscribeToPhysicalResource();

                    Sys_Global = new Sys_Global();
                    SysSuite2_Global = new SysSuite2_Global("SysSuite2", Devices.Shared.Support.GetSystemDID(eSystemComponents.kSystemSuite, SuiteIDType.kUIProfileSuite2));
                    SysSuite3_Global = new SysSuite3_Global("SysSuite3", Devices.Shared.Support.GetSystemDID(eSystemComponents.kSystemSuite, SuiteIDType.kUIProfileSuite3));
                    SysSuite4_Global = new SysSuite4_Global("SysSuite4", Devices.Shared.Support.GetSystemDID(eSystemComponents.kSystemSuite, SuiteIDType.kUIProfileSuite4));

                    (SystemSwitcher_Global.SystemModel as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnSystemModelPropertyChanged);

                    SystemConfig = new SystemConfig("SystemConfig", CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite1));

                    (SystemConfig.ImageStoreRootPath as INotifyPropertyChanged).PropertyChanged += new PropertyChangedEventHandler(OnImageStoreRootPathChanged);
                    // Same one-time copy of an already known root path as in Initialize.
                    OnImageStoreRootPathChanged(null, null);

                    ListCollection = new ListCollection();

                    CplClient.CPLSubscription subSystem = CPLProvider.Instance.CreateSubscription();
                    subSystem.Receive += new CplClient.CPLSubscription.ReceiveEventHandler(_subSystem_Receive);
                    subSystem.Subscribe(E_PID.kPIDSystemStatus, E_DID.kDIDSystemSubscriberInfo,
                        E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                }

                // A different starting model than Initialize, so ResourceModel counts can differ
                // between the two paths until the server reports its real model.
                InitializeResource(E_SystemModel.kEnchiladaRev1);
                InitializeDevicesWithList();
                InitializeLists();
                InitializeDevices();

                // Created last, after every device and list exists; Close calls Deinitialise on
                // it.
                kspCplManager = new Devices.ksp.CPLManager();
                kspCplManager.Initialise();
            }
            catch (Exception e)
            {
                // As in Initialize, failures are only logged, and kspCplManager stays null if any
                // earlier step threw.
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Builds the image store, source rules, cue device, external, graphics and image store
        /// devices, the cache list, still store outputs and inputs, and the timeline levels. On a
        /// repeated call it stops the pump threads of the old devices and clears ExternalDevices,
        /// AltExternalDevices and ImageStoreDevices in place, so anything bound to those collection
        /// instances stays bound.
        /// </summary>
        private void InitializeDevicesWithList()
        {
            lock (lockObject)
            {
                // Set once ExternalDevices already existed, that is on every call after the first.
                bool isNeedUnsubscribe = false;

                ImageStore = new Devices.ImageStore.ImageStore();

                // Returns at once; SourceRule is filled in on another thread while the rest of
                // this method runs.
                BackgroundLoad();

                // DID encoded from the zero value of both suite and device-select enums.
                SharedEnums.E_DID cueDeviceDID = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode((SharedEnums.SuiteIDType)0, (SharedEnums.eDeviceSelectIDType)0);
                CueDevices = new CueDevice("Cue Device", cueDeviceDID);

                // On a rebuild each old external device has its clip and event pump threads
                // stopped before the collection is cleared, so no pump keeps running for an object
                // that is no longer listed; the null checks skip devices with no Extra, Clips or
                // Events.
                if (ExternalDevices != null)
                {
                    foreach (ExternalDevice extDev in ExternalDevices)
                    {
                        if (extDev != null)
                        {
                            if (extDev.Extra != null)
                            {
                                if (extDev.Extra.Clips != null)
                                {
                                    extDev.Extra.Clips.StopPumpThread();
                                }

                                if (extDev.Extra.Events != null)
                                {
                                    extDev.Extra.Events.StopPumpThread();
                                }
                            }
                        }
                    }
                    // Clear keeps the same collection instance, so observers receive a reset
                    // notification instead of losing their collection.
                    ExternalDevices.Clear();

                    isNeedUnsubscribe = true;
                }
                else
                {
                    // First call: no devices yet, so there are no pump threads to stop.
                    ExternalDevices = new ObservableCollection<ExternalDevice>();
                }

                if (AltExternalDevices != null)
                {
                    if (isNeedUnsubscribe == true)
                    {
                        foreach (ExternalDevice extDev in ExternalDevices)
                        {
                            extDev.Extra.Clips.StopPumpThread();
                            extDev.Extra.Events.StopPumpThread();
                        }
                    }

                    // AltExternalDevices holds the same objects as ExternalDevices, so clearing it
                    // only drops references; the devices were already handled above.
                    AltExternalDevices.Clear();
                }
                else
                {
                    AltExternalDevices = new ObservableCollection<ExternalDevice>();
                }

                // Devices are numbered from 1. The first NumberOfExtDevice minus
                // NumberOfClipStoreChannel of them also go into AltExternalDevices; for example
                // with 8 external devices and 2 clip store channels, devices 1 to 6 are in both
                // lists and 7 and 8 only in ExternalDevices.
                for (int i = 1; i <= ResourceModel.NumberOfExtDevice; i++)
                {
                    // The third constructor argument is a fixed 5 passed to every external device.
                    ExternalDevice customExternalDevice = new ExternalDevice(string.Format("External Device {0}", i), i, 5);
                    ExternalDevices.Add(customExternalDevice);
                    if (i <= (ResourceModel.NumberOfExtDevice - ResourceModel.NumberOfClipStoreChannel))
                    {
                        AltExternalDevices.Add(customExternalDevice);
                    }
                }

                int numGFXDevice = ResourceModel.NumberOfGFXDevice;
                int numAdded = ResourceModel.NumberOfExtDevice + 1;

                // Graphics devices are appended after the external devices in both collections;
                // with 8 external and 2 graphics devices, ExternalDevices holds 10 entries and the
                // graphics devices sit at indexes 8 and 9.
                for (int i = 1; i <= numGFXDevice; i++)
                {
                    GraphicDevice gfxDevice = new GraphicDevice(string.Format("Gfx Device {0}", i), i);
                    ExternalDevices.Add(gfxDevice);
                    AltExternalDevices.Add(gfxDevice);
                    numAdded++;
                }

                // Pump threads of the old image store devices are stopped before the collection is
                // cleared, the same as for external devices above.
                if (ImageStoreDevices != null)
                {
                    foreach (ImageStoreDevice ist in ImageStoreDevices)
                    {
                        ist.Extra.Clips.StopPumpThread();
                        ist.Extra.Events.StopPumpThread();
                    }
                    ImageStoreDevices.Clear();
                }
                else
                {
                    ImageStoreDevices = new ObservableCollection<ImageStoreDevice>();
                }

                // One-based numbering, so names run "ImageStore 1" to "ImageStore N".
                for (int i = 1; i <= ResourceModel.NumberOfImgeStoreDevices; i++)
                {
                    ImageStoreDevice customImageStoreDevice = new ImageStoreDevice(string.Format("ImageStore {0}", i), i);
                    ImageStoreDevices.Add(customImageStoreDevice);
                }

                // A new cache list object and subscription on every call; the previous ImageList
                // is replaced, not cleared.
                ImageList = new ListCacheReserved();
                ImageList.Subscribe();

                StillStoreOutputs = new ObservableCollection<StillStoreOutput>();

                // Each DID is found by enum member name, "kDIDStillStoreOutput" followed by the
                // number. Enum.Parse throws ArgumentException when the count goes past the defined
                // members, and that exception leaves this method and the lock and is caught by the
                // caller.
                for (int i = 1; i <= ResourceModel.NumberOfStillStoreOutput; i++)
                {
                    string name = string.Format("StillStoreOutput {0}", i);
                    E_DID did = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDStillStoreOutput{0}", i));
                    StillStoreOutput stillstoreOutput = new StillStoreOutput(name, i, did);
                    StillStoreOutputs.Add(stillstoreOutput);
                }

                // A new collection each call, unlike ExternalDevices, so older references keep the
                // old objects.
                StillStoreInputs = new ObservableCollection<StillStoreInput>();

                for (int i = 1; i <= ResourceModel.NumberOfStillStoreInput; i++)
                {
                    string name = string.Format("StillStoreInput {0}", i);
                    // Same lookup by name as for outputs, with the prefix "kDIDStillStoreInput".
                    E_DID did = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDStillStoreInput{0}", i));
                    StillStoreInput stillstoreInput = new StillStoreInput(name, i, did);
                    StillStoreInputs.Add(stillstoreInput);
                }

                // Runs last, still inside the lock, and replaces masterEMEM, levels and edpmLevels
                // on every call.
                CreateTimeline();
            }
        }

        /// <summary>
        /// Builds SourceRules off the calling thread. The exception is logged inside the thread
        /// because an unhandled exception on a plain Thread would end the process. A new Thread is
        /// a foreground thread by default, so it keeps the process alive until the constructor
        /// returns.
        /// </summary>
        private void BackgroundLoad()
        {
            new Thread(() =>
            {
                try
                {
                    SourceRule = new SourceRules();
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }
            ).Start();
        }

        /// <summary>
        /// Public so MultipleBusLink can be rebuilt alone; the exception is logged with a fixed
        /// text label.
        /// </summary>
        public void InitializeMultipleBuslink()
        {
            try
            {
                lock (lockObject)
                {
                    MultipleBusLink = new MultipleBusLinking();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException("in Frame.InitializeDevices", e);
            }
        }

        /// <summary>
        /// Creates every per-frame device proxy, sized by ResourceModel counts, with DIDs taken
        /// either from the encoder helpers or from fixed bases plus an instance offset. ME,
        /// ME_Global and EDPM are updated in place on later calls; almost every other member gets a
        /// new object or collection. It ends with TimeLineSubscribeAll and the KacheBacks. The
        /// first exception is logged and stops everything after it, leaving those members as they
        /// were.
        /// </summary>
        private void InitializeDevices()
        {
            try
            {
                lock (lockObject)
                {
                    // Rebuild path: the ME collections already exist, so their slots are
                    // overwritten to keep the same collection instances.
                    if (ME != null && ME_Global != null)
                    {
                        for (int i = 1; i <= ResourceModel.NumberOfMEPerFrame; i++)
                        {
                            string name;
                            // Only this rebuild path renames slots: with five MEs the names become
                            // "ME 1", "ME 2", "ME 3", "PGM/PST" and "ME 4", while the first-time
                            // path below names them "ME 1" to "ME 5".
                            if (i == 4)
                            {
                                name = string.Format(@"PGM/PST");
                            }
                            else if (i == 5)
                            {
                                name = string.Format(@"ME 4");
                            }
                            else
                            {
                                name = string.Format("ME {0}", i);
                            }
                            // The DID is always looked up by index, so slot 4 is still kDIDME4
                            // even though its name is "PGM/PST".
                            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}", i));
                            // Index assignment needs an existing slot; if the new model has more
                            // MEs than the collection holds, ObservableCollection throws
                            // ArgumentOutOfRangeException and the catch at the end logs it and
                            // skips the rest of the method.
                            ME[i - 1] = new MixEffect(name, did);
                            ME_Global[i - 1] = new MixEffect_Global(name, did);
                        }

                        for (int i = 1; i <= ResourceModel.NumberOfBMEPerFrame; i++)
                        {
                            string name = string.Format("BME {0}", i);
                            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDBME{0}", i));

                            // BME slots follow the ME slots at index NumberOfMEPerFrame + i - 1.
                            // When that slot is missing, an entry is appended first and then
                            // replaced by the assignment below; with 5 MEs and 6 entries, BME 2
                            // maps to index 6, which is first appended and then overwritten.
                            if (i - 1 + ResourceModel.NumberOfMEPerFrame >= ME.Count)
                            {
                                MixEffectBME bme = new MixEffectBME(name, did);
                                ME.Add(bme);
                            }
                            ME[i - 1 + ResourceModel.NumberOfMEPerFrame] = new MixEffectBME(name, did);
                            // The same append-then-overwrite step keeps ME_Global aligned with ME.
                            if (i - 1 + ResourceModel.NumberOfMEPerFrame >= ME_Global.Count)
                            {
                                MixEffect_Global me_g = new MixEffect_Global(name, did);
                                ME_Global.Add(me_g);
                            }
                            ME_Global[i - 1 + ResourceModel.NumberOfMEPerFrame] = new MixEffect_Global(name, did);
                        }
                    }
                    else
                    {
                        // First call: the collections are built by appending, MEs first and then
                        // BMEs, which fixes the index layout the rebuild path relies on.
                        ME = new ObservableCollection<MixEffectBase>();
                        ME_Global = new ObservableCollection<MixEffect_Global>();

                        for (int i = 1; i <= ResourceModel.NumberOfMEPerFrame; i++)
                        {
                            string name = string.Format("ME {0}", i);
                            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDME{0}", i));
                            MixEffect me = new MixEffect(name, did);
                            ME.Add(me);
                            MixEffect_Global me_g = new MixEffect_Global(name, did);
                            ME_Global.Add(me_g);
                        }

                        for (int i = 1; i <= ResourceModel.NumberOfBMEPerFrame; i++)
                        {
                            string name = string.Format("BME {0}", i);
                            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDBME{0}", i));
                            MixEffectBME bme = new MixEffectBME(name, did);
                            ME.Add(bme);
                            MixEffect_Global me_g = new MixEffect_Global(name, did);
                            ME_Global.Add(me_g);
                        }
                    }
                    // The loop runs exactly once, for kMEId5, so EDPM always has a single entry at
                    // index 0. An enum formats as its member name, giving "EDPMkMEId5".
                    if (EDPM != null)
                    {
                        for (eLogicalMEId i = eLogicalMEId.kMEId5; i <= eLogicalMEId.kMEId5; i++)
                        {

                            string name = string.Format("EDPM{0}", i);
                            // DID of the primary partition of that ME.
                            E_DID did = CPLHelper.EncodeDIDMEPartition(i, eMEPartitionType.kPartitionTypePrimary);
                            EDPM[0] = new eDPM(name, did);

                        }
                    }
                    else
                    {
                        // First call: the one-entry EDPM collection is created.
                        EDPM = new ObservableCollection<eDPM>();

                        for (eLogicalMEId i = eLogicalMEId.kMEId5; i <= eLogicalMEId.kMEId5; i++)
                        {

                            string name = string.Format("EDPM{0}", i);
                            eDPM me = new eDPM(name, CPLHelper.EncodeDIDMEPartition(i, eMEPartitionType.kPartitionTypePrimary));
                            EDPM.Add(me);

                        }

                    }
                    // Engineering MatchDefs are numbered by enum value and named by enum member,
                    // for example "MatchDef kMatchDef1"; a count of zero leaves the collection
                    // empty.
                    MatchDefsEng = new ObservableCollection<MatchDef>();
                    int matchDefCount = ResourceModel.NumberOfMatchDef;
                    // One MatchDef per source from kMatchDef1 (the first, 0) up to NumberOfMatchDef.
                    // The SetDef loop below works the same way.
                    for (eMatchDefSource i = eMatchDefSource.kMatchDef1; (int)i < matchDefCount; i++)
                    {
                        string name = string.Format("MatchDef {0}", i);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode(i);
                        MatchDef matchDef = new MatchDef(name, did);
                        MatchDefsEng.Add(matchDef);
                    }

                    // Same enum-driven pattern as the engineering MatchDefs, with SetDefEng
                    // objects.
                    SetDefsEng = new ObservableCollection<SetDefEng>();
                    int setDefCount = ResourceModel.NumberOfSetDef;
                    for (eSetDefConfig i = eSetDefConfig.kSetDef1; (int)i < setDefCount; i++)
                    {
                        string name = string.Format("SetDef {0}", i);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode(i);
                        SetDefEng setDef = new SetDefEng(name, did);
                        SetDefsEng.Add(setDef);
                    }

                    // RouterTypes is replaced again further down in this method with two fixed
                    // entries.
                    RouterTypes = new ObservableCollection<RouterType>();

                    // Suite 2 to 4 config objects; suite 1's SystemConfig was built in Initialize.
                    SystemConfigSuite2 = new SystemConfigSuite2("SystemConfigSuite2", CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite2));
                    SystemConfigSuite3 = new SystemConfigSuite3("SystemConfigSuite3", CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite3));
                    SystemConfigSuite4 = new SystemConfigSuite4("SystemConfigSuite4", CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite4));
                    Surface = new Surface("Surface", CPLHelper.EncodeDIDSurface());

                    SurfaceMEBuses = new ObservableCollection<SurfaceMEBus>();

                    // Each ME ID gets a parent bus with the kSurfaceBusMiddle DID, and children
                    // for bus IDs 1 to NumberOfMEBusID, named like "SurfaceME 0 Bus 1"; the ME
                    // index starts at 0 while the bus index starts at 1.
                    for (int i = 0; i < ResourceModel.NumberOfMEID; i++)
                    {
                        eLogicalMEId MEid = (eLogicalMEId)i;
                        SharedEnums.E_DID SurfMEDid = (E_DID)CPLDeviceIdEncoder.Encode(MEid, eMEBusIDType.kSurfaceBusMiddle);
                        SurfaceMEBus surfMEBus = new SurfaceMEBus(string.Format("SurfaceME {0}", i), SurfMEDid);
                        for (int j = 1; j <= ResourceModel.NumberOfMEBusID; j++)
                        {
                            string name = string.Format("SurfaceME {0} Bus {1}", i, j);
                            SharedEnums.E_DID did = (E_DID)CPLDeviceIdEncoder.Encode(MEid, (eMEBusIDType)j);
                            surfMEBus.AddSurfaceMEBus(new SurfaceMEBus(name, did));
                        }
                        SurfaceMEBuses.Add(surfMEBus);
                    }

                    LocalAuxBusDelegButtonMap = new ObservableCollection<AuxBusDelegation>();
                    // One parent per crossbar type, built from delegation button small0 in section
                    // 0.
                    for (int i = 0; i < ResourceModel.NumberOfCrossButtonMap; i++)
                    {
                        E_DID surfAuxMapDID = (E_DID)CPLDeviceIdEncoder.Encode((CrossbarTypes)i, eAuxBusDelegationButton.kDelegButtonSmall0, eAuxBusDelegSection.kSection0);
                        AuxBusDelegation surfAuxMap = new AuxBusDelegation(string.Format("AuxBusDelegation {0}", i), surfAuxMapDID);
                        for (int j = 0; j < ResourceModel.NumberOfLocalAuxDelegation; j++)
                        {
                            // Format arguments are swapped in the text: with i = 0 and j = 2 the
                            // name is "AuxBusDelegation 2 Button 1", so the button index comes
                            // first and the crossbar number, counted from 1, comes second.
                            string name = string.Format("AuxBusDelegation {1} Button {0}", i + 1, j);
                            SharedEnums.E_DID did = (E_DID)CPLDeviceIdEncoder.Encode((CrossbarTypes)i, (eAuxBusDelegationButton)j, eAuxBusDelegSection.kSection0);
                            surfAuxMap.AddAuxBusDelegation(new AuxBusDelegation(name, did));
                        }
                        LocalAuxBusDelegButtonMap.Add(surfAuxMap);
                    }

                    GPIOutEnables = new ObservableCollection<GPIOutputEnable>();

                    // Two-step encoding: the output index is encoded with the GPI output type,
                    // that number is turned into an eSuiteProfileDeviceIDType with Enum.ToObject,
                    // and then encoded again to get the suite profile DID.
                    for (int i = 0; i < ResourceModel.NumberOfGPIOutput; i++)
                    {
                        uint enc = CPLDeviceIdEncoder.Encode((eGpiOutputDeviceType)eSuiteProfileDeviceIDType.kGpiOutput, (eGPIOutType)i);
                        E_DID enode = (E_DID)CPLDeviceIdEncoder.Encode((eSuiteProfileDeviceIDType)Enum.ToObject(typeof(eSuiteProfileDeviceIDType), enc));
                        string name = string.Format("GPIOutputEnable{0}", i);

                        GPIOutEnables.Add(new GPIOutputEnable(name, enode));
                    }

                    MEPartitionPrimaries = new ObservableCollection<SuiteProfileForDevice>();
                    MEPartitionSecondaries = new ObservableCollection<SuiteProfileForDevice>();

                    // For each ME ID, the partition DID for the video level is encoded first, then
                    // wrapped in the suite profile encoding, once for the primary and once for the
                    // second partition, so both lists share indexes.
                    for (int i = 0; i < ResourceModel.NumberOfMEID; ++i)
                    {
                        int MENum = i;
                        E_DID partnDev = (E_DID)CPLDeviceIdEncoder.Encode((eSuiteProfileDeviceIDType)Enum.ToObject(typeof(eSuiteProfileDeviceIDType), CPLDeviceIdEncoder.Encode((eLogicalMEId)MENum, eMEPartitionType.kPartitionTypePrimary, eEMemLevel.kLevelVideo)));
                        SuiteProfileForDevice device1 = new SuiteProfileForDevice(@"MEPartitionPrimary" + i, partnDev);
                        MEPartitionPrimaries.Add(device1);

                        partnDev = (E_DID)CPLDeviceIdEncoder.Encode((eSuiteProfileDeviceIDType)Enum.ToObject(typeof(eSuiteProfileDeviceIDType), CPLDeviceIdEncoder.Encode((eLogicalMEId)MENum, eMEPartitionType.kPartitionTypeSecond, eEMemLevel.kLevelVideo)));
                        SuiteProfileForDevice device2 = new SuiteProfileForDevice(@"MEPartitionSecondary" + i, partnDev);
                        MEPartitionSecondaries.Add(device2);
                    }
                    // Fixed DIDs for preview routing, the suite surface control point and the four
                    // multiviewer inputs; the same multiviewer DIDs key the input lists in
                    // InitializeLists.
                    SwPvw = new SuiteProfileForDevice(@"SwitchPreview", E_DID.kDIDPartitionMaskRoutingPreview);
                    SuiteSurfaceCtlPoint = new SuiteProfileForDevice(@"SuiteSurfaceCtlPoint", E_DID.kDIDSuiteSurfaceCtlPoint);

                    MultiViewer1 = new SuiteProfileForDevice(@"MultiViewer1", E_DID.kDIDMultiviewerInput1);
                    MultiViewer2 = new SuiteProfileForDevice(@"MultiViewer2", E_DID.kDIDMultiviewerInput2);
                    MultiViewer3 = new SuiteProfileForDevice(@"MultiViewer3", E_DID.kDIDMultiviewerInput3);
                    MultiViewer4 = new SuiteProfileForDevice(@"MultiViewer4", E_DID.kDIDMultiviewerInput4);
                    MultiviewerCount = new SuiteProfileForDevice(@"MultiviewerCount", E_DID.kDIDMultiViewerCount);

                    RemAuxMapButton = new RemAuxMapButton("RemAuxMapButton", E_DID.kDIDRemAuxMapButton);

                    // Suite 1 system frame, encoded from the frame component and kPerSuite1.
                    SystemFrame = new SystemFrame("SystemFrame", (E_DID)CPLDeviceIdEncoder.Encode(eSystemComponents.kFrame, eCopySwapObjID.kPerSuite1));
                    AuxBus = new AuxBus();
                    SourceAdjust = new SourceAdjust("SourceAdjust", E_DID.kDIDSourceAdjust);
                    ExtDeviceEditor = new ExtDeviceEditor("ExtDevEditor");
                    ExtDeviceSourceMaps = new ExtDeviceSrcMaps();
                    SystemSwitcher = new SystemSwitcher("SystemSwitcher", (E_DID)CPLDeviceIdEncoder.Encode(eSystemComponents.kSwitcher, eCopySwapObjID.kPerSuite1));

                    // First of two surface control points; its DID comes from the suite preference
                    // encoder.
                    SurfaceCtlPoint = new SurfaceCtlPoint("SuiteSurfaceCtlPoint", CPLHelper.EncodeDIDSuitePreference());
                    SurfaceCtlPoints = new List<SurfaceCtlPoint>();
                    SurfaceCtlPoints.Add(this.SurfaceCtlPoint);
                    // The second point's DID is the first one plus one.
                    SurfaceCtlPoint scp2 = new SurfaceCtlPoint("SuiteSurfaceCtlPoint1", CPLHelper.EncodeDIDSuitePreference() + 1);
                    SurfaceCtlPoints.Add(scp2);
                    FileIO = new FileIO("FileIO", (E_DID)CPLDeviceIdEncoder.Encode(eSystemConfig.kFileSave, SuiteIDType.kUIProfileSuite1));
                    FileIO_Global = new FileIO_Global();
                    EngSetups_Global = new EngSetup_Global();
                    // Suite 1 engineering setup; SysResourceMgr below is encoded from the same
                    // kEngSetup and kPerSuite1 components, so the two share a DID.
                    EngSetups = new EngSetup("EngSetup", (E_DID)CPLDeviceIdEncoder.Encode(eSystemComponents.kEngSetup, eCopySwapObjID.kPerSuite1));

                    Tally = new Tally("Tally", E_DID.kDIDTally);
                    RemoteAuxPanel = new RemoteAuxPanel("Remote Aux Panel", (E_DID)CPLDeviceIdEncoder.Encode(eRemAuxPanelDevice.kRemoteAux0));

                    EmemPrefs = new EMemPrefs("EMEMPrefs");
                    // Suite 1 system object; suites 2 to 4 follow with the same helper and their
                    // suite IDs.
                    Sys = new Sys("System", Devices.Shared.Support.GetSystemDID(eSystemComponents.kSystemSuite, SuiteIDType.kUIProfileSuite1));
                    SysSuite2 = new SysSuite2("SysSuite2", Devices.Shared.Support.GetSystemDID(eSystemComponents.kSystemSuite, SuiteIDType.kUIProfileSuite2));
                    SysSuite3 = new SysSuite3("SysSuite3", Devices.Shared.Support.GetSystemDID(eSystemComponents.kSystemSuite, SuiteIDType.kUIProfileSuite3));
                    SysSuite4 = new SysSuite4("SysSuite4", Devices.Shared.Support.GetSystemDID(eSystemComponents.kSystemSuite, SuiteIDType.kUIProfileSuite4));
                    SysResourceMgr = new SysResourceMgr("SystemResourceMgr", (E_DID)CPLDeviceIdEncoder.Encode(eSystemComponents.kEngSetup, eCopySwapObjID.kPerSuite1));
                    SystemFileOpsMgr_Global = new SystemFileOpsManager_Global();
                    SystemSourceMachinePool = new SystemSourceMachinePool("SystemSourceMachinePool", (E_DID)CPLDeviceIdEncoder.Encode(eSystemComponents.kSystemSourceMachinePool, eCopySwapObjID.kPerSuite1));

                    SurfacePanelMappingButtons = new SurfacePanelMappingButtons();
                    SurfacePanelOffsets = new SurfacePanelOffsets();

                    MachineControlDev = new ObservableCollection<MachineControlDevice>();

                    // Fixed at eight slots, 0 to 7, named "MC 1" to "MC 8", regardless of the
                    // model's counts.
                    for (int i = 0; i <= 7; i++)
                    {
                        MachineControlDevice mcdx = new MachineControlDevice("MC " + (i + 1), (E_DID)CPLDeviceIdEncoder.Encode((PanelMachineControlDeviceSlots)i));
                        MachineControlDev.Add(mcdx);
                    }

                    SurfacePanelGlobalButtons = new SurfacePanelGlobalButtons();
                    SurfacePanelStripeMEBusses = new SurfacePanelStripeMEBusses();
                    StillStore = new StillStore("StillStore", CPLHelper.EncodeDIDImageStore());

                    MachineCtrlMapper = new MachineControlMapper("MachineControlMapper", (E_DID)CPLDeviceIdEncoder.Encode(eMachineControlMapperObjectType.kMappingBypass, eInstanceIDType.kClassObject));

                    // Local aux 1 on surface 1, section 0.
                    SurfaceAux = new SurfaceMEBus("Surface Local Aux", (E_DID)CPLDeviceIdEncoder.Encode(eCtrlSurface.kSurface1, eAuxPanelIDType.kLocalAux1, eAuxBusDelegSection.kSection0));
                    BckgdGen = new ObservableCollection<BkgdGen>();

                    // Background generators are indexed from 0 and named from 1.
                    for (int i = 0; i < ResourceModel.NumberOfBkgdGenPerFrame; i++)
                    {
                        string name = string.Format("Background Generator {0}", i + 1);
                        E_DID bkgdGen = (E_DID)CPLDeviceIdEncoder.Encode((BkgdGenIDType)i, eEMemLevel.kLevelVideo);
                        BkgdGen bg = new BkgdGen(name, bkgdGen);
                        BckgdGen.Add(bg);
                    }

                    EdpmBckgdGen = new ObservableCollection<eDPMBkgdGen>();
                    // One-iteration loop for kMEId5; the generator uses the same partition DID as
                    // the EDPM entry above.
                    for (eLogicalMEId i = eLogicalMEId.kMEId5; i <= eLogicalMEId.kMEId5; i++)
                    {
                        string name = string.Format("EDPM Background Generator {0}", i);
                        E_DID bkgdGen = CPLHelper.EncodeDIDMEPartition(i, eMEPartitionType.kPartitionTypePrimary);
                        eDPMBkgdGen bg = new eDPMBkgdGen(name, bkgdGen);
                        EdpmBckgdGen.Add(bg);
                    }
                    SystemNodes = new ObservableCollection<SystemNode>();
                    // Each node DID pairs the zero value of eSystemNode with the control point
                    // index.
                    for (int i = 0; i < ResourceModel.NumberOfSystemNode; i++)
                    {
                        string name = string.Format("System Node {0}", i + 1);
                        E_DID systemNode = (E_DID)CPLDeviceIdEncoder.Encode(default(eSystemNode), (CtrlPointIDType)i);
                        SystemNode sn = new SystemNode(name, systemNode);
                        SystemNodes.Add(sn);
                    }

                    MatchDefs = new ObservableCollection<MatchDef>();

                    // Named from 1 but with DIDs from a fixed base plus the zero-based index, so
                    // the third MatchDef gets 0x7F000000 + 2 = 0x7F000002.
                    for (int i = 0; i < ResourceModel.NumberOfMatchDef; i++)
                    {
                        string name = string.Format("MatchDef {0}", i + 1);
                        E_DID matchdef = (E_DID)(0x7F000000 + i);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode((eMatchDef)i, eEMemLevel.kLevelVideo);
                        MatchDef md = new MatchDef(name, matchdef);
                        MatchDefs.Add(md);
                    }

                    SetDefs = new ObservableCollection<SetDef>();

                    // Same layout with base 0x82000000; the second SetDef gets 0x82000001.
                    for (int i = 0; i < ResourceModel.NumberOfSetDef; i++)
                    {
                        string name = string.Format("SetDef {0}", i + 1);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode((eSetDefID)i, eEMemLevel.kLevelVideo);
                        SetDef md = new SetDef(name, (E_DID)(0x82000000 + i));
                        SetDefs.Add(md);
                    }

                    MediaPortMatchDefs = new ObservableCollection<MediaPortMatchDef>();

                    // One entry per HDMI input, indexed from 0.
                    for (int i = 0; i < ResourceModel.NumberOfHDMIInput; i++)
                    {
                        string name = string.Format("MediaPort MatchDef {0}", i + 1);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode((eMatchDefHDMISource)i);
                        MediaPortMatchDef mpmd = new MediaPortMatchDef(name, did);
                        MediaPortMatchDefs.Add(mpmd);
                    }

                    MediaPortSetDefs = new ObservableCollection<MediaPortSetDef>();

                    // One entry per HDMI output, indexed from 0.
                    for (int i = 0; i < ResourceModel.NumberOfHDMIOutput; i++)
                    {
                        string name = string.Format("MediaPort SetDef {0}", i + 1);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode((eSetDefHDMIConfig)i);
                        MediaPortSetDef mpsd = new MediaPortSetDef(name, did);
                        MediaPortSetDefs.Add(mpsd);
                    }

                    RtrSuitePrefSuite = new ObservableCollection<RouterSuitePref>();

                    // Source IDs start at kSrcID01 for instance 1, so instance i maps to kSrcID01
                    // + i - 1.
                    for (int i = 1; i <= ResourceModel.NumberOfDynamicEngID; i++)
                    {
                        string name = string.Format("RouterSuitePref {0}", i);
                        // Inst number starts from 1
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode(eSuitePref.kTempPrefEng, eRouterIDType.kSuite, eSourceIDType.kSrcID01 + i - 1);
                        RouterSuitePref Rsp = new RouterSuitePref(name, did);
                        RtrSuitePrefSuite.Add(Rsp);
                    }

                    RtrSource = new ObservableCollection<RouterSource>();

                    // DIDs step by 16: RouterSource 1 is 0x61000010 and RouterSource 2 is
                    // 0x61000020.
                    for (int i = 1; i <= ResourceModel.NumberOfDynamicEngID; i++)
                    {
                        string name = string.Format("RouterSource {0}", i);
                        // Inst number starts from 1
                        E_DID did = (E_DID)(0x61000000 + (i * 16));
                        CPLDeviceIdEncoder.Encode(eRouterIDType.kSuite, eSourceIDType.kSrcID01 + i - 1);
                        RouterSource Rsrc = new RouterSource(name, did);
                        RtrSource.Add(Rsrc);
                    }

                    // The frame-wide router DID; RouterSuite below adds suite 1 to the same
                    // encoding.
                    E_DID routerSuiteDID = (E_DID)CPLDeviceIdEncoder.Encode(eRouterIDType.kRouter, eEMemLevel.kLevelVideo);
                    Router = new Router("Router", routerSuiteDID);

                    E_DID routerDID = (E_DID)CPLDeviceIdEncoder.Encode(eRouterIDType.kRouter, SuiteIDType.kUIProfileSuite1, eEMemLevel.kLevelVideo);
                    RtrSuite = new RouterSuite("RouterSuite", routerDID);
                    DveDeviceTypes = new ObservableCollection<DveDeviceType>();

                    // Exactly two DVE device types, instances 0 and 1.
                    for (int i = 0; i <= 1; i++)
                    {
                        string name = string.Format("DveDeviceType {0}", i);
                        E_DID customDveDevice = (E_DID)CPLDeviceIdEncoder.Encode(eExternalDeviceType.kDVE, (eInstanceIDType)i);
                        DveDeviceType dveDeviceType = new DveDeviceType(name, customDveDevice);
                        DveDeviceTypes.Add(dveDeviceType);
                    }

                    AuxMappingPerSuite = new ObservableCollection<AuxBusMappingPerSuite[]>();

                    // Suites and aux buses are numbered from 1. The DID adds aux - 1 plus (suite -
                    // 1) times 1048576 (0x100000) to 0x75000000, so suite 2 aux 3 becomes
                    // 0x75100002.
                    for (int i = 1; i <= ResourceModel.NumberOfSuites; i++)
                    {
                        AuxBusMappingPerSuite[] outputs = new AuxBusMappingPerSuite[ResourceModel.NumberOfAuxBusses];

                        for (int j = 1; j <= ResourceModel.NumberOfAuxBusses; j++)
                        {
                            AuxBusMappingPerSuite aux = new AuxBusMappingPerSuite(string.Format("Aux {0}", j), j, (E_DID)(0x75000000 + (j - 1) + ((i - 1) * 1048576)));
                            outputs[j - 1] = aux;
                        }

                        AuxMappingPerSuite.Add(outputs);
                    }

                    // One VVK per aux bus at 0x18000000 + (aux - 1); AuxBusVVKs below uses base
                    // 0x19000000 in the same way.
                    AuxVVKs = new AuxVVK[ResourceModel.NumberOfAuxBusses];
                    for (int i = 1; i <= ResourceModel.NumberOfAuxBusses; i++)
                    {
                        AuxVVK outputs = new AuxVVK(string.Format("Aux {0}", i),
                            (E_DID)(0x18000000 + (i - 1)));
                        AuxVVKs[i - 1] = outputs;
                    }

                    AuxBusVVKs = new AuxVVK[ResourceModel.NumberOfAuxBusses];
                    for (int i = 1; i <= ResourceModel.NumberOfAuxBusses; i++)
                    {
                        AuxVVK outputs = new AuxVVK(string.Format("AuxBusVVK {0}", i), (E_DID)(0x19000000 + (i - 1)));
                        AuxBusVVKs[i - 1] = outputs;
                    }

                    this.OutputMapping = new List<OutputMapping>();

                    // Output i gets number i and DID 0x33000000 + i.
                    for (int i = 1; i <= ResourceModel.NumberOfVideoOutput; i++)
                    {
                        OutputMapping output = new OutputMapping(string.Format("Output {0}", i), i, (E_DID)(0x33000000 + i));
                        this.OutputMapping.Add(output);
                    }

                    // Modular IO outputs are numbered after an offset of 64, or 80 on Mustang and
                    // Salsa models; with the default offset the first two are "Output 65" and
                    // "Output 66".
                    int numFirstOption = 64;
                    if (IsMustang)
                    {
                        numFirstOption = 80;
                    }
                    else if (IsSalsa)
                    {
                        numFirstOption = 80;     // Salsa-specific ModularIO mapping offset (x+16)
                    }
                    for (int i = 1; i <= ResourceModel.NumberOfModularIO; i++)
                    {
                        OutputMapping output = new OutputMapping(string.Format("Output {0}", i + numFirstOption), i + numFirstOption, (E_DID)(0x33000000 + i + numFirstOption));
                        this.OutputMapping.Add(output);
                    }

                    // HDMI outputs start at 501, so the first is "Output 501" with DID 0x33000000
                    // + 501.
                    for (int i = 1; i <= ResourceModel.NumberOfHDMIOutput; i++)
                    {
                        OutputMapping output = new OutputMapping(string.Format("Output {0}", i + 500), i + 500, (E_DID)(0x33000000 + i + 500));
                        this.OutputMapping.Add(output);
                    }

                    TallyCalculator = new ObservableCollection<TallyCalc>();

                    // Each calculator has a parent at 0x58000000 + i and one child per tally type
                    // at that value plus type times 16; calculator 2 type 3 gives 0x58000000 + 2 +
                    // 48 = 0x58000032.
                    for (int i = 1; i <= ResourceModel.NumberOfTallyCalculator; i++)
                    {
                        TallyCalc tc = new TallyCalc(string.Format("Tally Calculator {0}", i), (E_DID)(0x58000000 + i));
                        for (int j = 1; j <= ResourceModel.NumberOfTallyType; j++)
                        {
                            string name = string.Format("Tally Calculator {0} Type {1}", i, j);
                            tc.AddTallyType(new TallyCalc(name, (E_DID)(0x58000000 + i + (j * 16))));
                        }
                        TallyCalculator.Add(tc);
                    }

                    EthernetTally = new ObservableCollection<EthernetTally>();

                    // Five Ethernet tallies, IDs 0 to 4, named from 1.
                    for (int i = 0; i <= 4; i++)
                    {
                        string name = string.Format("EthernetTally {0}", i + 1);
                        E_DID did = CPLHelper.EncodeDIDEthernetTally((eEthernetTallyID)i);
                        Devices.EthernetTally et = new Devices.EthernetTally(name, did);
                        EthernetTally.Add(et);
                    }

                    // A separate tally object for the TSL UMD preview ID, outside the five above.
                    TSLUMDTally = new EthernetTally("TSLUMDTally", CPLHelper.EncodeDIDEthernetTally(eEthernetTallyID.kTslUmdTallyPreview));

                    ExternalIFs = new ObservableCollection<ExternalIF>();
                    // The instance number is shifted left four bits: remote aux 3 gives 0x40000007
                    // + 0x20 = 0x40000027.
                    for (int i = 1; i <= ResourceModel.NumberOfRemoteAuxPanel; i++)
                    {
                        Devices.ExternalIF ext1 = new ExternalIF(string.Format("External IF Remote Aux {0}", i),
                            (E_DID)(0x40000007 + ((i - 1) << 4)));
                        ExternalIFs.Add(ext1);
                    }

                    ExtDevSrcMachines = new ObservableCollection<ExtDevSrcMachine>();
                    // Four source machines numbered 29 to 32; the first DID is 0x40000008 + (29 <<
                    // 4) = 0x400001D8.
                    for (int i = 1; i <= 4; i++)
                    {
                        Devices.ExtDevSrcMachine sourceMachine = new ExtDevSrcMachine(string.Format("External IF Source Machine {0}", i + 28),
                            (E_DID)(0x40000008 + ((i + 28) << 4)));
                        ExtDevSrcMachines.Add(sourceMachine);
                    }

                    AuxBusPanels = new ObservableCollection<AuxBusPanel>();

                    // Panel DIDs step by 16 from 0x45000000, starting at offset 0 for panel 1.
                    for (int i = 1; i <= ResourceModel.NumberOfRemoteAuxPanel; i++)
                    {
                        string name = string.Format("RemoteAuxPanel{0}", i);
                        E_DID auxPanel = (E_DID)(0x45000000 + ((i - 1) * 16));
                        AuxBusPanels.Add(new AuxBusPanel(name, auxPanel));
                    }

                    TallyRelayBlks = new ObservableCollection<TallyRelayBlk>();

                    // Each relay block holds 32 instances; block 1 instance 32 gets 0x68000000 + 1
                    // + 512 = 0x68000201.
                    for (int i = 1; i <= ResourceModel.NumberOfTallyRelayBlk; i++)
                    {
                        TallyRelayBlk tread = new TallyRelayBlk(string.Format("RelayBlk {0}", i), (E_DID)(0x68000000 + i));
                        for (int j = 1; j <= 32; j++)
                        {
                            string name = string.Format("RelayBlk {0} Instance {1}", i, j);
                            tread.AddTallyRelay(new TallyRelayBlk(name, (E_DID)(0x68000000 + i + (j * 16))));
                        }
                        TallyRelayBlks.Add(tread);
                    }

                    this.TallyCameraColor = new ObservableCollection<TallyCameraColor>();
                    // Same layout as the tally calculators on base 0x98000000, with one child per
                    // calculator.
                    for (int i = 1; i <= ResourceModel.NumberOfTallyRelayColor; i++)
                    {
                        TallyCameraColor tcc = new TallyCameraColor(string.Format("Tally Camera Color {0}", i), (E_DID)(0x98000000 + i));
                        for (int j = 1; j <= ResourceModel.NumberOfTallyCalculator; j++)
                        {
                            string name = string.Format("Tally Camera Color {0} Calc {1}", i, j);
                            tcc.AddTallyRelayColorCalc(new TallyCameraColor(name, (E_DID)(0x98000000 + i + (j * 16))));
                        }
                        this.TallyCameraColor.Add(tcc);
                    }

                    this.TallyMVColor = new ObservableCollection<TallyMVColor>();
                    // Suites step by 16 and calculators by 256, plus a fixed 2; suite 1 calculator
                    // 1 gives 0xB4000000 + 0 + 256 + 2 = 0xB4000102.
                    for (int i = 1; i <= ResourceModel.NumberOfTallyMVSuite; i++)
                    {
                        TallyMVColor tmcc = new TallyMVColor(string.Format("Tally MV Suite {0}", i), (E_DID)(0xB4000000 + ((i - 1) * 16)));
                        for (int j = 1; j <= ResourceModel.NumberOfTallyCalculator; j++)
                        {
                            string name = string.Format("Tally MV Suite {0} Green Calc {1}", i, j);
                            tmcc.AddTallyMVColorCalc(new TallyMVColor(name, (E_DID)(0xB4000000 + ((i - 1) * 16) + (j * 256) + 2)));
                        }
                        this.TallyMVColor.Add(tmcc);
                    }

                    this.PBus2DeviceConfigs = new ObservableCollection<PBusII>();

                    // PBus numbers in names start at 1, while the encoders take the zero-based
                    // value i - 1; the same holds for the three PBus loops that follow.
                    for (int i = 1; i <= ResourceModel.NumberOfPBus; i++)
                    {
                        string name = string.Format("PBus2DeviceConfig{0}", i);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode((ePBus2DeviceConfigNumberType)(i - 1), ePBus2Trigger.kPBus2TriggerA, eEMemLevel.kLevelVideo);
                        PBusII pbus = new PBusII(name, i, did);
                        PBus2DeviceConfigs.Add(pbus);
                    }

                    this.PBus2PortParams = new ObservableCollection<PBus2PortParams>();

                    // Port parameter DIDs run from 0x7C000000 upward by one per PBus.
                    for (int i = 1; i <= ResourceModel.NumberOfPBus; i++)
                    {
                        PBus2PortParams pbus = new PBus2PortParams(string.Format("PBus2PortParams{0}", i), (E_DID)(0x7C000000 + (i - 1)));
                        this.PBus2PortParams.Add(pbus);
                    }

                    this.PBus2Devices = new ObservableCollection<PBus2Device>();

                    for (int i = 1; i <= ResourceModel.NumberOfPBus; i++)
                    {
                        string name = string.Format("PBus2Device{0}", i);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode((ePBus2NumberType)(i - 1), eEMemLevel.kLevelVideo);
                        PBus2Device pbus = new PBus2Device(name, did);
                        this.PBus2Devices.Add(pbus);
                    }

                    this.PBus2Triggers = new ObservableCollection<PBus2Trigger>();

                    for (int i = 1; i <= ResourceModel.NumberOfPBus; i++)
                    {
                        string name = string.Format("PBus2Trigger{0}", i);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode((ePBus2NumberType)(i - 1), ePBus2Trigger.kPBus2TriggerA, eEMemLevel.kLevelVideo);
                        PBus2Trigger pbus = new PBus2Trigger(name, i, did);
                        this.PBus2Triggers.Add(pbus);
                    }

                    this.PBus2DeviceProfiles = new ObservableCollection<PBus2Device>();

                    for (int i = 1; i <= ResourceModel.NumberOfPBus; i++)
                    {
                        string name = string.Format("PBus2DeviceProfile{0}", i);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode((ePBus2DeviceProfileNumberType)(i - 1), ePBus2Trigger.kPBus2TriggerA, eEMemLevel.kLevelVideo);
                        PBus2Device pbus = new PBus2Device(name, did);
                        this.PBus2DeviceProfiles.Add(pbus);
                    }

                    this.GPIOutputs = new ObservableCollection<GPIOutput>();

                    // Physical GPI outputs indexed from 0; GPIOutEnables above uses the same count
                    // with the suite profile encoding.
                    for (int i = 0; i < ResourceModel.NumberOfGPIOutput; i++)
                    {
                        string name = string.Format("GPIOutput {0}", i);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode(eGpiOutputDeviceType.kPhysicalGpiOutput, (eGPIOutType)i);
                        GPIOutput gpiOutput = new GPIOutput(name, did);
                        GPIOutputs.Add(gpiOutput);
                    }

                    this.GPIInSysConfigs = new ObservableCollection<GPIInSysConfig>();
                    // GPI inputs are named from 1 with DIDs 0x3B000000 + the zero-based index.
                    for (int i = 0; i < ResourceModel.NumberOfGPIInput; i++)
                    {
                        GPIInSysConfig gpiInput = new GPIInSysConfig(string.Format("GPIInSysConfig {0}", i + 1), (E_DID)(0x3B000000 + i));
                        this.GPIInSysConfigs.Add(gpiInput);
                    }
                    this.GPIOutSysConfigs = new ObservableCollection<GPIOutSysConfig>();
                    // Indexed from 1 in names, encoded with i - 1.
                    for (int i = 1; i <= ResourceModel.NumberOfGPIOutputPhysical; i++)
                    {
                        string name = string.Format("GPIOutSysConfig {0}", i);
                        E_DID did = CPLHelper.EncodeDIDGPIOut((eGPIOutType)(i - 1));
                        GPIOutSysConfig gpiOutput = new GPIOutSysConfig(name, did);
                        GPIOutSysConfigs.Add(gpiOutput);
                    }
                    this.GPIOutPhysicalManager = new GPIOutPhysicalManager("GPIOutPhysicalManager", CPLHelper.EncodeDIDGPIOutputPhysicalManager());

                    this.StillStoreInputBuss = new ObservableCollection<StillStoreInputBus>();

                    // DIDs found by member name "kDIDStillStoreInputBus" followed by the number; a
                    // count past the defined members makes Enum.Parse throw, and the catch below
                    // logs it.
                    for (int i = 1; i <= ResourceModel.NumberOfStillStoreInputBus; i++)
                    {
                        string name = string.Format("StillStoreInputBus {0}", i);
                        E_DID did = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDStillStoreInputBus{0}", i));
                        StillStoreInputBus stillStoreInputBus = new StillStoreInputBus(name, did);
                        StillStoreInputBuss.Add(stillStoreInputBus);
                    }

                    this.StillStoreInputPairs = new ObservableCollection<StillStoreInputPair>();
                    // Single pair with a fixed DID.
                    for (int i = 1; i <= 1; i++)
                    {
                        string name = string.Format("StillStoreInputPair {0}", i);
                        E_DID did = E_DID.kDIDStillStoreInputPair1;
                        StillStoreInputPair stpair = new StillStoreInputPair(name, did);
                        StillStoreInputPairs.Add(stpair);
                    }

                    MacroManager = new MacroManager("MacroManager", E_DID.kDIDMacroManager);
                    Macros = new ObservableCollection<Macro>();
                    // Macro DIDs run from 0x77000000, the same base used by the macro status and
                    // macro name lists in InitializeLists.
                    for (int i = 0; i < ResourceModel.NumberOfMacro; i++)
                    {
                        Macro macro = new Macro(string.Format("MacroMgr {0}", i + 1), (E_DID)(0x77000000 + i));
                        Macros.Add(macro);
                    }

                    // One level per enum value from kLevelKeySource up to, but not including,
                    // kLevelMaster. CreateTimeline builds the same range into its own levels
                    // collection, as separate objects.
                    EMemLevels = new ObservableCollection<EMemLevel>();
                    for (eEMemLevels i = eEMemLevels.kLevelKeySource; i < eEMemLevels.kLevelMaster; i++)
                    {
                        string name = string.Format("EMemLevel {0}", (int)i);
                        E_DID did = (E_DID)CPLDeviceIdEncoder.Encode(eEMemLevel.kLevelEmem, i);
                        EMemLevel eml = new EMemLevel(name, did, (int)i);
                        EMemLevels.Add(eml);
                    }

                    this.ChannelPairs = new ObservableCollection<ChannelPair>();

                    for (int i = 1; i <= ResourceModel.NumberOfChannelPair; i++)
                    {
                        string name = string.Format("ChannelPair {0}", i);
                        // Looked up by member name "kDIDStillStoreChannelPair" plus the number,
                        // with the same Enum.Parse failure as the other name lookups.
                        E_DID did = (E_DID)Enum.Parse(typeof(E_DID), string.Format("kDIDStillStoreChannelPair{0}", i));
                        ChannelPair chanpair = new ChannelPair(name, did);
                        ChannelPairs.Add(chanpair);
                    }

                    // Replaces the empty collection created earlier in this method with two fixed
                    // router types.
                    RouterTypes = new ObservableCollection<RouterType>();
                    RouterTypes.Add(new RouterType("RouterType1", E_DID.kDIDRouterType1));
                    RouterTypes.Add(new RouterType("RouterType2", E_DID.kDIDRouterType2));

                    // Four editors with fixed DIDs.
                    Editors = new ObservableCollection<Editor>();
                    Editors.Add(new Editor("Editor1", E_DID.kDIDEditor1));
                    Editors.Add(new Editor("Editor2", E_DID.kDIDEditor2));
                    Editors.Add(new Editor("Editor3", E_DID.kDIDEditor3));
                    Editors.Add(new Editor("Editor4", E_DID.kDIDEditor4));

                    CopySwapME = new CopySwapME("CopySwapME", E_DID.kDIDCopySwapsMEs);
                    CopySwapWipe = new CopySwapMatte("CopySwapWipe", E_DID.kDIDCopySwapsWipePatterns);
                    CopySwapMatte = new CopySwapMatte("CopySwapMatte", E_DID.kDIDCopySwapsMattes);
                    CopySwapKeyer = new CopySwapKeyer("CopySwapKeyer", E_DID.kDIDCopySwapsKeyers);
                    CopySwapSource = new CopySwapSource("CopySwapSource", E_DID.kDIDCopySwapsSources);
                    CopySwapTimeline = new CopySwapTimeline("CopySwapTimeline", E_DID.kDIDCopySwapsTimeline);
                    CopySwapBus = new CopySwapBus("CopySwapBuses", E_DID.kDIDCopySwapsBuses);
                    CameraC2IP = new CameraC2IP("CameraC2IP", E_DID.kDIDCameraC2IP);

                    // DID_CameraConfigEmem contains EMEM Camera SS/CB update
                    CamConfigEmem = new CameraConfigEMem("CameraConfigEmem", unchecked((E_DID)0x9D000000));

                    AuxClipStoreChannel = new ObservableCollection<ObservableCollection<AuxBusClipStoreChannel[]>>();

                    // Three levels: suites, then aux buses, then clip store channels. The DID adds
                    // aux - 1, (suite - 1) times 1048576 and channel times 256 to 0x9C000000, so
                    // suite 1 aux 2 channel 1 gives 0x9C000101.
                    for (int i = 1; i <= ResourceModel.NumberOfSuites; i++)
                    {
                        ObservableCollection<AuxBusClipStoreChannel[]> auxClipMapPerSuite = new ObservableCollection<AuxBusClipStoreChannel[]>();
                        AuxClipStoreChannel.Add(auxClipMapPerSuite);

                        for (int j = 1; j <= ResourceModel.NumberOfAuxBusses; j++)
                        {
                            AuxBusClipStoreChannel[] aux = new AuxBusClipStoreChannel[ResourceModel.NumberOfClipStoreChannel];
                            auxClipMapPerSuite.Add(aux);

                            for (int k = 1; k <= ResourceModel.NumberOfClipStoreChannel; k++)
                            {
                                string name = string.Format("Aux{0}CSChannel{1}Suite{2}", j, k, i);
                                E_DID did = (E_DID)(0x9C000000 + j - 1 + ((i - 1) * 1048576) + (k * 256));
                                aux[k - 1] = new AuxBusClipStoreChannel(name, k, did);
                            }
                        }
                    }
                    // Run KeyframeMgr timeline sub sweep after initializing all globals
                    // (we need to initialize global device subscriptions
                    // for their per_suite counterparts to use in subscription)
                    TimeLineSubscribeAll();

                    // Only suites 1 and 2 get one, each using its suite's SystemConfig DID.
                    KacheBacks = new ObservableCollection<KacheBack>();

                    KacheBacks.Add(new KacheBack("KacheBack Suite1", CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite1)));
                    KacheBacks.Add(new KacheBack("KacheBack Suite2", CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite2)));

                }
            }
            catch (Exception e)
            {
                // Every member assigned after the failing step keeps its old value, or stays null
                // on the first run.
                LogManager.LogException("in Frame.InitializeDevices", e);
            }
        }

        /// <summary>
        /// Creates every list subscription and registers it in ListCollection, keyed by list ID
        /// alone or by list ID plus a sub key (a ushort or a DID). Some lists call Subscribe here
        /// and others are only registered. Only Initialize and InitializeForKSP call it, so a model
        /// change does not rebuild the lists.
        /// </summary>
        private void InitializeLists()
        {
            lock (lockObject)
            {
                // Switcher options; the ListReady handler passes the clip store input count to
                // ClipStore.
                ListSoftwareOpt switcherOptions = new ListSoftwareOpt(E_LID.kListSoftwareOpt,
                    E_DID.kDIDUserPrefSwitcherOpts, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListSoftwareOpt, switcherOptions);
                switcherOptions.Subscribe();
                switcherOptions.ListReady += new EventHandler(SWOption_ListReady);

                // Kept as a property only: neither added to ListCollection nor subscribed here.
                RouterDestinations = new ListNamePlus(E_LID.kListDestinationPlusName, CPLHelper.EncodeDIDRouter(),
                    (int)SetType.kCompetitorOutputBus, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);

                // Names for ME ID 5, subscribed at once and kept as a property.
                EDPMEMEMNameList = new ListEmemName(E_LID.kListEMemName, CPLHelper.EncodeDIDME(eLogicalMEId.kMEId5),
                    (int)SetType.kGlobal, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                EDPMEMEMNameList.Subscribe();

                // Router suite names, kept as a property without a Subscribe call here.
                RMEMNameList = new ListEmemName(E_LID.kListEMemName, CPLHelper.EncodeDIDRouterSuite(eEMemLevel.kLevelVideo),
                    (int)SetType.kGlobal, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);

                ListPanelConnections listPanelConnections = new ListPanelConnections(E_LID.kListPanelConnections,
                    E_DID.kDIDSystemConfigSuite1, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListPanelConnections, listPanelConnections);
                // The handler detaches itself after its first ImageStoreIP call, see
                // OnListPanelSystemConfigPropertyChanged.
                listPanelConnections.SystemConfig.PropertyChanged += new PropertyChangedEventHandler(OnListPanelSystemConfigPropertyChanged);

                // Job list on the image store DID, registered but not subscribed here.
                ListJob jobList = new ListJob(E_LID.kListJobs,
                    CPLHelper.EncodeDIDImageStore(), E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListJobs, jobList);

                ListRouterExtDev routerExtDevList = new ListRouterExtDev(E_LID.kListRouterExtDev,
                    CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite1),
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListRouterExtDev, routerExtDevList);

                // Its own list ID is kListDestinationPlusName, but it is registered under
                // kListNames; the registration key and the subscribed ID differ.
                ListNamePlus sourceListWithDynamic = new ListNamePlus(E_LID.kListDestinationPlusName,
                    CPLHelper.EncodeDIDRouter(),
                    (int)SetType.kFrameInputSource, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListNames, sourceListWithDynamic);

                ListUInt32 videoStandardList = new ListUInt32(E_LID.kListVideoStandard,
                    CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite1), 0,
                        E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListVideoStandard, videoStandardList);

                // Uses 0x35000001, the same DID CreateTimeline gives masterEMEM; registered under
                // kListEMemName with no sub key.
                ListEmemName multiViewerSourceList = new ListEmemName(E_LID.kListEMemName, (E_DID)0x35000001,
                    (int)SetType.kGlobal, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListEMemName, multiViewerSourceList);
                multiViewerSourceList.Subscribe();

                // Registered under E_DesiredLogicalResources even though the list subscribes with
                // kListSuitePreferences.
                ListSuiteDesiredDev matchDefEngNames = new ListSuiteDesiredDev(E_LID.kListSuitePreferences,
                    CPLHelper.EncodeDIDSuitePreference(), (int)SetType.kCompetitorSuiteID,
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.E_DesiredLogicalResources, matchDefEngNames);
                matchDefEngNames.Subscribe();

                // Kept as a property and registered under E_MatchSetDefScalars.
                MatchSetDefScalars = new ListSuiteDesiredDev(E_LID.kListSuitePreferences,
                    CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite1), 0,
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.E_MatchSetDefScalars, MatchSetDefScalars);

                ListSuiteDesiredDev auxDevPanelNames = new ListSuiteDesiredDev(E_LID.kListSuitePreferences,
                    E_DID.kDIDSourceAdjust, (int)SetType.kCompetitorSuiteID,
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.E_SWPWSources, auxDevPanelNames);

                ListResourceAllocation resourceAllocationList = new ListResourceAllocation(E_LID.kListResourceAllocation,
                    CPLHelper.EncodeDIDSuitePreference(), E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListResourceAllocation, resourceAllocationList);

                // Four physical resource lists on the same DID, one per resource type. The ME,
                // image store and router lists are registered with their type as a ushort sub key;
                // the external device list is registered under the bare list ID.
                ListPhysicalResource physicalResourceListME = new ListPhysicalResource(E_LID.kListPhysicalResource,
                    (E_DID)(0x01000000), (int)eResourceType.kME, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListPhysicalResource, (ushort)eResourceType.kME, physicalResourceListME);

                ListPhysicalResource physicalResourceListExt = new ListPhysicalResource(E_LID.kListPhysicalResource,
                    (E_DID)(0x01000000), (int)eResourceType.kExternalDevice, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListPhysicalResource, physicalResourceListExt);

                ListPhysicalResource physicalResourceListStillStore = new ListPhysicalResource(E_LID.kListPhysicalResource,
                    (E_DID)(0x01000000), (int)eResourceType.kImageStore, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListPhysicalResource, (ushort)eResourceType.kImageStore, physicalResourceListStillStore);

                ListPhysicalResource physicalResourceListRouterType = new ListPhysicalResource(E_LID.kListPhysicalResource,
                    (E_DID)(0x01000000), (int)eResourceType.kRouter, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListPhysicalResource, (ushort)eResourceType.kRouter, physicalResourceListRouterType);

                // The board status lists: the modular boards under the bare list ID, and one list
                // per board type, whose number is also its key.
                ListPhysicalResource modularBoardStatus = new ListPhysicalResource(E_LID.E_BoardStatus,
                    (E_DID)(0x01000000), 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.E_BoardStatus, modularBoardStatus);
                modularBoardStatus.Subscribe();
                foreach (E_BoardStatus board in new E_BoardStatus[] { E_BoardStatus.REF_8x4, E_BoardStatus.VIDEO_16x8, E_BoardStatus.VIDEO_8x4 })
                {
                    ListCollection.Add(E_LID.E_BoardStatus, (ushort)board, new ListPhysicalResource(E_LID.E_BoardStatus,
                        (E_DID)(0x01000000), (ushort)board, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq));
                }

                // Adds kSubForceUpdates to the usual flag pair, as the source adjust list below
                // does.
                ListSrcAliasNames sourceListWithUserNames = new ListSrcAliasNames(E_LID.kListSrcAliasNames,
                    E_DID.kDIDSuitePreferences, E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubForceUpdates);
                ListCollection.Add(E_LID.kListSrcAliasNames, sourceListWithUserNames);
                sourceListWithUserNames.Subscribe();

                // Created before the source adjust list but registered after it.
                ListSrcAliasSrcColors colorAssigned = new ListSrcAliasSrcColors(E_LID.kListSrcAliasSrcColors,
                    CPLHelper.EncodeDIDSurface(), E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);

                ListSrcAdjust referencedSourceList = new ListSrcAdjust(E_LID.kListSrcAdjust,
                    E_DID.kDIDSourceAdjust, E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubForceUpdates);
                ListCollection.Add(E_LID.kListSrcAdjust, referencedSourceList);
                referencedSourceList.Subscribe();
                ListCollection.Add(E_LID.kListSrcAliasSrcColors, colorAssigned);

                // These four lists are built with no arguments and registered; only AcquireMEList
                // is subscribed here.
                ListCameraSource referencedCamSourceList = new ListCameraSource();
                ListCollection.Add(E_LID.kListCameraSrcAssignment, referencedCamSourceList);

                ListMacroName macroNameList = new ListMacroName();
                ListCollection.Add(E_LID.kListMacroNames, macroNameList);

                ListEngSource engSources = new ListEngSource();
                ListCollection.Add(E_LID.kListEngSources, engSources);

                AcquireMEList acquireMEList = new AcquireMEList();
                ListCollection.Add(E_LID.kListAcquisitionMEs, acquireMEList);
                acquireMEList.Subscribe();

                ListDPM listDPM = new ListDPM(E_LID.kListDPM, CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite1),
                    (int)SetType.kCompetitorSuiteID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListDPM, listDPM);

                ListKeyChain keyChainList = new ListKeyChain(E_LID.kListKeyChains, CPLHelper.EncodeDIDSuitePreference(),
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListKeyChains, keyChainList);

                ListBkdChain bkdChainList = new ListBkdChain(E_LID.kListBkdChains, CPLHelper.EncodeDIDSuitePreference(),
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListBkdChains, bkdChainList);

                // One input list per multiviewer, keyed by the same DIDs given to MultiViewer1 to
                // MultiViewer4 in InitializeDevices, each subscribed immediately.
                ListMuViewerInput multiViewInputList1 = new ListMuViewerInput(E_LID.kListMultiviewerInput,
                    E_DID.kDIDMultiviewerInput1, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListMultiviewerInput, E_DID.kDIDMultiviewerInput1, multiViewInputList1);
                multiViewInputList1.Subscribe();

                ListMuViewerInput multiViewInputList2 = new ListMuViewerInput(E_LID.kListMultiviewerInput,
                    E_DID.kDIDMultiviewerInput2, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListMultiviewerInput, E_DID.kDIDMultiviewerInput2, multiViewInputList2);
                multiViewInputList2.Subscribe();

                ListMuViewerInput multiViewInputList3 = new ListMuViewerInput(E_LID.kListMultiviewerInput,
                    E_DID.kDIDMultiviewerInput3, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListMultiviewerInput, E_DID.kDIDMultiviewerInput3, multiViewInputList3);
                multiViewInputList3.Subscribe();

                ListMuViewerInput multiViewInputList4 = new ListMuViewerInput(E_LID.kListMultiviewerInput,
                    E_DID.kDIDMultiviewerInput4, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListMultiviewerInput, E_DID.kDIDMultiviewerInput4, multiViewInputList4);
                multiViewInputList4.Subscribe();

                // Three suite preference lists keyed by DID, 0x62000000, 0x62000100 and
                // 0x62000200, paired with the competitor suite set types 1, 2 and 3.
                ListSuiteDesiredDev matchnameNum0List = new ListSuiteDesiredDev(E_LID.kListSuitePreferences,
                    (E_DID)0x62000000, (int)SetType.kCompetitorSuiteID,
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListSuitePreferences, (E_DID)0x62000000, matchnameNum0List);
                matchnameNum0List.Subscribe();

                ListSuiteDesiredDev matchnameNum1List = new ListSuiteDesiredDev(E_LID.kListSuitePreferences,
                    (E_DID)0x62000100, (int)SetType.kCompetitorSuiteID2,
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListSuitePreferences, (E_DID)0x62000100, matchnameNum1List);
                matchnameNum1List.Subscribe();

                ListSuiteDesiredDev matchnameNum2List = new ListSuiteDesiredDev(E_LID.kListSuitePreferences,
                    (E_DID)0x62000200, (int)SetType.kCompetitorSuiteID3,
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListSuitePreferences, (E_DID)0x62000200, matchnameNum2List);
                matchnameNum2List.Subscribe();


                // User-named local buses, registered under kListDestinationPlusName.
                ListNamePlus outList = new ListNamePlus(E_LID.kListDestinationPlusName, CPLHelper.EncodeDIDRouter(), (int)SetType.kUserNamedLocalBusAll, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListDestinationPlusName, outList);
                outList.Subscribe();

                // IP configuration lists are each keyed by their own DID, so two lists of the same
                // type never collide; the third argument is 0 for most of them and 1 for the
                // entries on 0x62012120 and 0x62013120.
                ListIPIOConfig IPIOConfig1 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002110, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002110, IPIOConfig1);
                IPIOConfig1.Subscribe();

                ListIPIOConfig IPIOConfig2 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002120, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002120, IPIOConfig2);
                IPIOConfig2.Subscribe();

                ListIPSFPConfig IPSFPConfig1 = new ListIPSFPConfig(E_LID.kListIPSFPConfig, (SharedEnums.E_DID)0x62002030, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPSFPConfig, (SharedEnums.E_DID)0x62002030, IPSFPConfig1);
                IPSFPConfig1.Subscribe();

                ListIPIOConfig IPIOConfig11 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62012120, 1, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62012120, IPIOConfig11);
                IPIOConfig11.Subscribe();

                ListIPIOConfig IPIOConfig3 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002210, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002210, IPIOConfig3);
                IPIOConfig3.Subscribe();

                ListIPIOConfig IPIOConfig4 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002220, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002220, IPIOConfig4);
                IPIOConfig4.Subscribe();

                ListIPIOConfig IPIOConfig5 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002310, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002310, IPIOConfig5);
                IPIOConfig5.Subscribe();

                ListIPIOConfig IPIOConfig6 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002320, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62002320, IPIOConfig6);
                IPIOConfig6.Subscribe();

                // Board-level SFP configuration on 0x62005000; a second one on 0x62006000 follows
                // later.
                ListIPSFPBoardConfig IPSFPBoardConfig1 = new ListIPSFPBoardConfig(E_LID.kListIPSFPBoardConfig, (SharedEnums.E_DID)0x62005000, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPSFPBoardConfig, (SharedEnums.E_DID)0x62005000, IPSFPBoardConfig1);
                IPSFPBoardConfig1.Subscribe();

                ListIPIOConfig IPIOConfig7 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003110, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003110, IPIOConfig7);
                IPIOConfig7.Subscribe();

                ListIPIOConfig IPIOConfig8 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003120, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003120, IPIOConfig8);
                IPIOConfig8.Subscribe();

                ListIPIOConfig IPIOConfig12 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62013120, 1, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62013120, IPIOConfig12);
                IPIOConfig12.Subscribe();

                ListIPSFPConfig IPSFPConfig2 = new ListIPSFPConfig(E_LID.kListIPSFPConfig, (SharedEnums.E_DID)0x62003030, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPSFPConfig, (SharedEnums.E_DID)0x62003030, IPSFPConfig2);
                IPSFPConfig2.Subscribe();

                ListIPIOConfig IPIOConfig9 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003210, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003210, IPIOConfig9);
                IPIOConfig9.Subscribe();

                ListIPIOConfig IPIOConfig10 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003220, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003220, IPIOConfig10);
                IPIOConfig10.Subscribe();

                ListIPIOConfig IPIOConfig13 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003310, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003310, IPIOConfig13);
                IPIOConfig13.Subscribe();

                ListIPIOConfig IPIOConfig14 = new ListIPIOConfig(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003320, 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPIOConfig, (SharedEnums.E_DID)0x62003320, IPIOConfig14);
                IPIOConfig14.Subscribe();

                ListIPSFPBoardConfig IPIPSFPBoardConfig2 = new ListIPSFPBoardConfig(E_LID.kListIPSFPBoardConfig, (SharedEnums.E_DID)(0x62006000), 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPSFPBoardConfig, (SharedEnums.E_DID)(0x62006000), IPIPSFPBoardConfig2);
                IPIPSFPBoardConfig2.Subscribe();

                ListIPSFPConfig IPSFPConfig5 = new ListIPSFPConfig(E_LID.kListIPSFPConfig, (SharedEnums.E_DID)(0x62009030), 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPSFPConfig, (SharedEnums.E_DID)(0x62009030), IPSFPConfig5);
                IPSFPConfig5.Subscribe();

                // PTP configuration list, keyed by its DID like the IP lists.
                ListPtpConfig PtpConfig1 = new ListPtpConfig(E_LID.kListPtpConfigSFP, (SharedEnums.E_DID)(0x62004010), 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListPtpConfigSFP, (SharedEnums.E_DID)(0x62004010), PtpConfig1);
                PtpConfig1.Subscribe();

                ListIPSFPConfig IPSFPConfig3 = new ListIPSFPConfig(E_LID.kListIPSFPConfig, (SharedEnums.E_DID)(0x62004020), 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListIPSFPConfig, (SharedEnums.E_DID)(0x62004020), IPSFPConfig3);
                IPSFPConfig3.Subscribe();

                // Flow list, registered under kListFlows with DID key 0x62000000.
                ListFlows flowList = new ListFlows(E_LID.kListFlows, (SharedEnums.E_DID)(0x62000000), 1, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListFlows, (SharedEnums.E_DID)(0x62000000), flowList);
                flowList.Subscribe();

                // Two macro status lists on the macro base DID, keyed 0 and 1 by the value also
                // passed as their third argument.
                ListMacroStatus MacroStatus_1 = new ListMacroStatus(E_LID.kListMacroStatus, (SharedEnums.E_DID)(0x77000000), 0, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListMacroStatus, (ushort)0, MacroStatus_1);
                MacroStatus_1.Subscribe();
                ListMacroStatus MacroStatus_2 = new ListMacroStatus(E_LID.kListMacroStatus, (SharedEnums.E_DID)(0x77000000), 1, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListMacroStatus, (ushort)1, MacroStatus_2);
                MacroStatus_2.Subscribe();

                // Macro names are registered under kListNames with the macro base DID as key,
                // separate from the bare kListNames entry added earlier.
                ListNames macroNames = new ListNames(E_DID.kDIDMacroManager, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq, 0);
                this.ListCollection.Add(E_LID.kListNames, (SharedEnums.E_DID)(0x77000000), macroNames);
                macroNames.Subscribe();

                // Subscribes only with kSubWaitFirstReq and is registered without a Subscribe call
                // here.
                ListGearBox gearBoxList = new ListGearBox(E_LID.kListGearBox, (SharedEnums.E_DID)(0x62007010), 0, E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListGearBox, gearBoxList);

                ListNmosControllers nmosControllers = new ListNmosControllers(E_LID.kListNmosControllers, (SharedEnums.E_DID)(0x62008010), 0, E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListNmosControllers, nmosControllers);
                nmosControllers.Subscribe();
                // Registered under kListEMemName with sub key 0, beside the multiviewer list under
                // the bare ID and the output name list keyed by DID below.
                ListEmemName switcherSlots = new ListEmemName(E_LID.kListEMemName, (SharedEnums.E_DID)(0x01000010), 0,
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                this.ListCollection.Add(E_LID.kListEMemName, (ushort)0, switcherSlots);
                switcherSlots.Subscribe();

                // Two HDR lists on the same DID, keyed by kPhysicalSourceSetStart plus 0 and plus
                // 1, the same values passed as their set types.
                ListHDRProperties sourceHdrSettings = new ListHDRProperties(E_LID.kListHDRProperties,
                    (E_DID)(0x01000010), (int)SetType.kPhysicalSourceSetStart + 0,
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListHDRProperties, (ushort)(SetType.kPhysicalSourceSetStart + 0), sourceHdrSettings);
                sourceHdrSettings.Subscribe();

                ListHDRProperties dveHdrSettings = new ListHDRProperties(E_LID.kListHDRProperties,
                    (E_DID)(0x01000010), (int)SetType.kPhysicalSourceSetStart + 1,
                    E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                ListCollection.Add(E_LID.kListHDRProperties, (ushort)(SetType.kPhysicalSourceSetStart + 1), dveHdrSettings);
                dveHdrSettings.Subscribe();

                // Registered under kListEMemName with the suite preference DID as key.
                ListEmemName outputNames = new ListEmemName(E_LID.kListEMemName,
                CPLHelper.EncodeDIDSuitePreference(), (int)SetType.kCompetitorSuiteID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);

                this.ListCollection.Add(E_LID.kListEMemName, CPLHelper.EncodeDIDSuitePreference(), outputNames);
                outputNames.Subscribe();
            }
        }

        /// <summary>
        /// Rebuilds the devices but not the lists. It takes no lock itself; each of the two methods
        /// takes lockObject on its own.
        /// </summary>
        private void Reinitialize()
        {
            InitializeDevicesWithList();
            InitializeDevices();
        }

        /// <summary>
        /// SystemModel is assigned before UpdateStrategy, so the Is... flags already report the new
        /// model while ResourceModel updates. Exceptions are logged and rethrown, so Initialize
        /// stops at its catch and OnSystemModelPropertyChanged passes them on.
        /// </summary>
        private void InitializeResource(E_SystemModel newSystemModel)
        {
            try
            {
                SystemModel = newSystemModel;

                ResourceModel.UpdateStrategy(SystemModel);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                throw;
            }
        }

        /// <summary>
        /// Forwards ImageStoreIP changes to StillStoreIPSet. The handler removes itself after the
        /// first ImageStoreIP notification, so later changes are not forwarded. A sender that is
        /// not a SysConfig gives null, and the resulting exception is logged.
        /// </summary>
        void OnListPanelSystemConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                ListPanelConnections.SysConfig customSystemConfig = sender as ListPanelConnections.SysConfig;

                // Other property names are ignored and the handler stays attached until
                // ImageStoreIP changes.
                if (e.PropertyName.Equals("ImageStoreIP"))
                {
                    if (this.StillStoreIPSet != null)
                        this.StillStoreIPSet(customSystemConfig.ImageStoreIP);

                    customSystemConfig.PropertyChanged -= new PropertyChangedEventHandler(OnListPanelSystemConfigPropertyChanged);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Ignores its arguments and rereads the value from SystemConfig, which is why Initialize
        /// can call it with nulls; a null property leaves the previous root path in place.
        /// </summary>
        void OnImageStoreRootPathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (this.SystemConfig.ImageStoreRootPath.Property != null)
                    this.ImageStoreRootPath = this.SystemConfig.ImageStoreRootPath.Property.ToString();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Runs when the server reports a system model. An unchanged model does nothing; a changed
        /// one updates ResourceModel and rebuilds the devices. Exceptions are logged and rethrown
        /// to whatever raised PropertyChanged.
        /// </summary>
        protected void OnSystemModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                DeviceProperty deviceProperty = sender as DeviceProperty;

                // Enum.ToObject throws on a null value, and the exception is logged and rethrown
                // below.
                E_SystemModel newModel = (E_SystemModel)Enum.ToObject(typeof(E_SystemModel), deviceProperty.Property);

                if (!SystemModel.Equals(newModel))
                {
                    // Counts must change before the rebuild, because every rebuild loop reads
                    // ResourceModel.
                    InitializeResource(newModel);

                    ResubscribeForSystemModel();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Initialize calls this directly once, with the property as sender and no event args, to
        /// pick up a value that arrived before the hook. A null value leaves IsSystemModelLarge
        /// unchanged; otherwise Convert.ToBoolean decides it.
        /// </summary>
        protected void OnSystemModelIsLargePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                DeviceProperty deviceProperty = sender as DeviceProperty;

                if (deviceProperty.Property != null)
                {
                    bool isLarge = Convert.ToBoolean(deviceProperty.Property);
                    IsSystemModelLarge = isLarge;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the devices for a new model on the UI thread. Called from another thread, it
        /// queues itself on UIDispatcher at Send priority and returns at once, so the rebuild
        /// happens later; with no dispatcher it runs on the calling thread. Lists from
        /// InitializeLists are left as they are.
        /// </summary>
        private void ResubscribeForSystemModel()
        {
            try
            {
                if (Devices.Shared.Support.UIDispatcher != null && !Devices.Shared.Support.UIDispatcher.CheckAccess())
                {
                    Devices.Shared.Support.UIDispatcher.BeginInvoke(DispatcherPriority.Send, (Action)delegate()
                    {
                        ResubscribeForSystemModel();
                    });
                    return;
                }

                // Unlike Initialize, both flags are read from configuration and limited by model:
                // eight keyers only on Salsa, HDR only on Salsa or Slapshot.
                bool display8Keyers = false;
                Devices.Shared.Support.GetConfig("Display8Keyers", ref display8Keyers);
                Display8Keyers = display8Keyers && IsSalsa;

                bool enableHDR = false;
                Devices.Shared.Support.GetConfig("EnableHDR", ref enableHDR);
                IsHdrEnabled = enableHDR && (IsSalsa || IsSlapshot);

                // Same pair of calls as Reinitialize; exceptions are logged and not rethrown,
                // unlike in the caller.
                InitializeDevicesWithList();
                InitializeDevices();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Forwards only kPIDSystemStatus notifications, and only when someone listens to
        /// SystemStatus.
        /// </summary>
        void _subSystem_Receive(object sender, CplClient.EventNameEventArgs e)
        {
            try
            {
                if (e.PID == E_PID.kPIDSystemStatus && this.SystemStatus != null)
                {
                    this.SystemStatus(e.Value as string);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reads the list through Frame.Instance rather than this. If ItemList is not a List of
        /// SoftwareOptItem the cast gives null and the Count access throws, which is logged. Only
        /// the first item's clip store input count is used.
        /// </summary>
        protected void SWOption_ListReady(object sender, EventArgs e)
        {
            try
            {
                List<ListSoftwareOpt.SoftwareOptItem> sw_options =
                    Frame.Instance.ListCollection.SoftwareOptions.ItemList as List<ListSoftwareOpt.SoftwareOptItem>;

                if (sw_options.Count != 0)
                {
                    ClipStore.Instance.NumOfEnabledClipStore = sw_options[0].NumClipStoreInputs;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name when there are subscribers.
        /// </summary>
        private void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region Timeline
        /// <summary>
        /// Built by CreateTimeline with DID 0x35000001.
        /// </summary>
        public MasterEMemLevel MasterEMEMLevel
        {
            get { return masterEMEM; }
        }

        public ObservableCollection<EMemLevel> Levels
        {
            get { return levels; }
        }

        public ObservableCollection<EMemLevel> EdpmLevels
        {
            get { return edpmLevels; }
        }

        /// <summary>
        /// These three holders have public setters, but TimeLineSubscribeAll replaces them with new
        /// objects on each device build.
        /// </summary>
        public SubLevelParam SubLevelParam
        {
            get { return subLevelParam; }
            set { subLevelParam = value; }
        }

        public SubLevelEnableParam SubLevelEnableParam
        {
            get { return subLevelEnableParam; }
            set { subLevelEnableParam = value; }
        }
        public SubLevelDefineParam SubLevelDefineParam
        {
            get { return subLevelDefineParam; }
            set { subLevelDefineParam = value; }
        }

        public KFTimelineMgr KFTimelineMgr
        {
            get { return kfTimelineMgr; }
        }

        /// <summary>
        /// Creates the timeline levels. levels covers the same enum range as EMemLevels in
        /// InitializeDevices, as separate objects. edpmLevels gets two fixed entries whose last
        /// constructor arguments are 5 and 30.
        /// </summary>
        private void CreateTimeline()
        {
            masterEMEM = new MasterEMemLevel("MasterEMEMLevel", (E_DID)0x35000001);

            levels = new ObservableCollection<EMemLevel>();
            edpmLevels = new ObservableCollection<EMemLevel>();
            for (eEMemLevels i = eEMemLevels.kLevelKeySource; i < eEMemLevels.kLevelMaster; i++)
            {
                E_DID did = (E_DID)CPLDeviceIdEncoder.Encode(eEMemLevel.kLevelEmem, i);
                EMemLevel eml = new EMemLevel(string.Format("EMemLevel {0}", (int)i), did, (int)i);
                levels.Add(eml);
            }
            edpmLevels.Add(new EMemLevel(string.Format("eDPMLevel 1"), (E_DID)0x34000051, 0, 5));
            edpmLevels.Add(new EMemLevel(string.Format("eDPMLevel 2"), (E_DID)0x340001E1, 1, 30));
        }

        /// <summary>
        /// Creates new parameter holders and a new timeline manager, then lets each Subscribe
        /// method below add its DIDs to them. The holders must exist before any of those calls,
        /// which dereference them. InitializeDevices calls this after all its devices exist.
        /// </summary>
        private void TimeLineSubscribeAll()
        {
            subLevelParam = new SubLevelParam();
            subLevelEnableParam = new SubLevelEnableParam();
            subLevelDefineParam = new SubLevelDefineParam();
            kfTimelineMgr = new KFTimelineMgr();

            //Create Aux Param Subscription
            SubscribeAuxSubLevels();

            //Create GPIOut Param Subscription
            SubscribeGPIOutSubLevels();

            //Create PBus2 Param Subscription
            SubscribePBusSubLevels();

            //Create Istore Param Subscription
            SubscribeIStoreSubLevels();

            //Create Extdev Param Subscription
            SubscribeExtDevSubLevels();

            //Create Bkgd Param Subscription
            SubscribeBkgdSubLevels();
            //Create Macro Param Subscription
            SubscribeMacroSubLevels();

            //Create RMEM Param Subscription
            SubscribeRMEMSubLevels();

            //Create MatchDef Param Subscription
            SubscribeMatchDefSubLevels();

            //Create SetDef Param Subscription
            SubscribeSetDefSubLevels();

            //Create Cue Param Subscription
            SubscribeCueSubLevels();

            //Create ME Param Subscription
            SubscribeMEsSubLevels();

            //create Keyers,lumakeys and chromakey param Subscription
            SubscribeKeyersSubLevels();

            //Create Wipes Params Subscription
            SubscribeWipeSubLevels();

            //Create BkgdBusses Params Subscription
            SubscribeBkgdBusSubLevels();

            //Create PartionBusses Params Subscription
            SubscribePartitionSubLevels();

            //Create iDPM Params Subscription
            SubscribeiDPMSubLevels();

            //Create Keywipe Params Subscription
            SubscribeKeyWipeSubLevels();

            //Create GLobal Resizers Params Subscription
            SubscribeGlobelResizers();

            //Create Keyer Resizers Params Subscription
            SubscribeKeyerResizers();

            //Create bkgd Resizers Params Subscription
            SubscribeBkgdResizers();
        }

        /// <summary>
        /// For each aux bus it creates a sub-level parameter, a keyframe timeline list on the same
        /// DID and an enable parameter, all for the aberration level. It then creates define
        /// parameters for 33 EMEM levels (0x00 to 0x20 inclusive) times 0x60 = 96 entities, which
        /// is 3168 DIDs.
        /// </summary>
        private void SubscribeAuxSubLevels()
        {
            //eAux
            for (int i = 0; i < ResourceModel.NumberOfAuxBusses; i++)
            {
                SharedEnums.E_DID did;

                //eAberration
                did = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineAux.kAuxAberration);
                this.SubLevelParam.CreateParam(did);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, did, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                did = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineAux.kAuxAberration);
                this.SubLevelEnableParam.CreateParam(did);
            }

            //Create eDefineKeyFrameMotionLevelsListPerSuite for EMEM Levels for Suite Entities
            for (int aemLevels = 0x00; aemLevels <= 0x20; aemLevels++) 
                    {
                        // The entity count here is a fixed 0x60, independent of NumberOfAuxBusses
                        // used in the loop above.
                        for (int i = 0; i < 0x60; i++)
                        {
                            SharedEnums.E_DID DefineDID= ListSubLevel.EncodeDefineEmenDID(i, (int)eTimelineMotionLevels.kTimelineAux,aemLevels);
                            this.SubLevelDefineParam.CreateParam(DefineDID);
                        }
                    }
        }

        /// <summary>
        /// Sixteen fixed GPI outputs, each with a parameter, a keyframe list and an enable; the
        /// define loop adds 33 levels times 16 = 528 DIDs.
        /// </summary>
        private void SubscribeGPIOutSubLevels()
        {
            //eGpiOut
            for (int i = 0; i < 16; i++)
            {
                SharedEnums.E_DID did;

                did = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineGpiOut);
                this.SubLevelParam.CreateParam(did);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, did, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                did = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineGpiOut);
                this.SubLevelEnableParam.CreateParam(did);
            }

            //Create eDefineKeyFrameMotionLevelsListPerSuite for EMEM Levels for Suite Entities
            for (int aemLevels = 0x00; aemLevels <= 0x20; aemLevels++)
            {
                for (int i = 0; i < 0x10; i++)
                {
                    SharedEnums.E_DID DefineDID = ListSubLevel.EncodeDefineEmenDID(i, (int)eTimelineMotionLevels.kTimelineGpiOut, aemLevels);
                    this.SubLevelDefineParam.CreateParam(DefineDID);
                }
            }
        }

        /// <summary>
        /// Eight fixed PBus instances; define entries come to 33 times 8 = 264.
        /// </summary>
        private void SubscribePBusSubLevels()
        {
            //ePBus
            for (int i = 0; i < 8; i++)
            {
                SharedEnums.E_DID did;
                did = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelinePBus);
                this.SubLevelParam.CreateParam(did);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, did, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);
                did = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelinePBus);
                this.SubLevelEnableParam.CreateParam(did);
            }

            //Create eDefineKeyFrameMotionLevelsListPerSuite for EMEM Levels for Suite Entities
            for (int aemLevels = 0x00; aemLevels <= 0x20; aemLevels++)
            {
                for (int i = 0; i < 0x8; i++)
                {
                    SharedEnums.E_DID DefineDID;

                    DefineDID = ListSubLevel.EncodeDefineEmenDID(i, (int)eTimelineMotionLevels.kTimelinePBus, aemLevels);
                    this.SubLevelDefineParam.CreateParam(DefineDID);
                }
            }
        }

        /// <summary>
        /// Parameters and enables follow NumberOfImageStorePair, while the define loop uses a fixed
        /// 6 entities per level, 33 times 6 = 198 DIDs.
        /// </summary>
        private void SubscribeIStoreSubLevels()
        {
            //eStillStore
            for (int i = 0; i < ResourceModel.NumberOfImageStorePair; i++)
            {
                SharedEnums.E_DID did;

                did = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineStillStore);
                this.SubLevelParam.CreateParam(did);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, did, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                did = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineStillStore);
                this.SubLevelEnableParam.CreateParam(did);
            }

            //Create eDefineKeyFrameMotionLevelsListPerSuite for EMEM Levels for Suite Entities
            for (int aemLevels = 0x00; aemLevels <= 0x20; aemLevels++)
            {
                for (int i = 0; i < 0x6; i++)
                {
                    SharedEnums.E_DID DefineDID;

                    DefineDID = ListSubLevel.EncodeDefineEmenDID(i, (int)eTimelineMotionLevels.kTimelineStillStore, aemLevels);
                    this.SubLevelDefineParam.CreateParam(DefineDID);
                }
            }
        }

        /// <summary>
        /// Thirty-two fixed external device entries; define entries come to 33 times 32 = 1056.
        /// </summary>
        private void SubscribeExtDevSubLevels()
        {
            //eExternal
            for (int i = 0; i < 32; i++)
            {
                SharedEnums.E_DID did;

                did = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineExternal);
                this.SubLevelParam.CreateParam(did);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, did, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                did = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineExternal);
                this.SubLevelEnableParam.CreateParam(did);
            }

            //Create eDefineKeyFrameMotionLevelsListPerSuite for EMEM Levels for Suite Entities
            for (int aemLevels = 0x00; aemLevels <= 0x20; aemLevels++)
            {
                for (int i = 0; i < 0x20; i++)
                {
                    SharedEnums.E_DID DefineDID = ListSubLevel.EncodeDefineEmenDID(i, (int)eTimelineMotionLevels.kTimelineExternal, aemLevels);
                    this.SubLevelDefineParam.CreateParam(DefineDID);
                }
            }
        }

        /// <summary>
        /// Two background instances; define entries come to 33 times 2 = 66.
        /// </summary>
        private void SubscribeBkgdSubLevels()
        {
            //eBkgds
            for (int i = 0; i < 2; i++)
            {
                SharedEnums.E_DID did;

                did = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBkgd);
                this.SubLevelParam.CreateParam(did);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, did, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                did = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBkgd);
                this.SubLevelEnableParam.CreateParam(did);
            }

            //Create eDefineKeyFrameMotionLevelsListPerSuite for EMEM Levels for Suite Entities
            for (int aemLevels = 0x00; aemLevels <= 0x20; aemLevels++)
            {
                for (int i = 0; i < 0x2; i++)
                {
                    SharedEnums.E_DID DefineDID;

                    DefineDID = ListSubLevel.EncodeDefineEmenDID(i, (int)eTimelineMotionLevels.kTimelineBkgd, aemLevels);
                    this.SubLevelDefineParam.CreateParam(DefineDID);
                }
            }
        }

        /// <summary>
        /// One macro instance, index 0, with one define entry per level, 33 in all.
        /// </summary>
        private void SubscribeMacroSubLevels()
        {
            //AMEM Level
            SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(0, (int)eTimelineMotionLevels.kTimelineMacro);
            this.SubLevelParam.CreateParam(ID);
            this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

            SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(0, (int)eTimelineMotionLevels.kTimelineMacro);
            this.SubLevelEnableParam.CreateParam(ID1);


            for (int aemLevels = 0x00; aemLevels <= 0x20; aemLevels++)
            {
                //Create eDefineKeyFrameMotionLevelsListPerSuite for AEMEM Levels
                SharedEnums.E_DID DefineDID;

                DefineDID = ListSubLevel.EncodeDefineEmenDID(0, (int)eTimelineMotionLevels.kTimelineMacro, aemLevels);
                this.SubLevelDefineParam.CreateParam(DefineDID);
            }
        }

        /// <summary>
        /// One remote aux instance, index 0, laid out like the macro level.
        /// </summary>
        private void SubscribeRMEMSubLevels()
        {
            //RMEM Level
            SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(0, (int)eTimelineMotionLevels.kTimelineRemAux);
            this.SubLevelParam.CreateParam(ID);
            this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

            SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(0, (int)eTimelineMotionLevels.kTimelineRemAux);
            this.SubLevelEnableParam.CreateParam(ID1);

            for (int aemLevels = 0x00; aemLevels <= 0x20; aemLevels++)
            {
                //Create eDefineKeyFrameMotionLevelsListPerSuite for EMEM Levels for Suite Entities 
                SharedEnums.E_DID DefineDID;
                DefineDID = ListSubLevel.EncodeDefineEmenDID(0, (int)eTimelineMotionLevels.kTimelineRemAux, aemLevels);
                this.SubLevelDefineParam.CreateParam(DefineDID);
            }
        }

        /// <summary>
        /// The parameter and keyframe DID come from CPLDeviceIdEncoder instead of
        /// EncodeSubLevelDID. There are 16 enable entries and 8 define entries per level, 264 in
        /// all.
        /// </summary>
        private void SubscribeMatchDefSubLevels()
        {
            //MatchDef EMEM Level
            SharedEnums.E_DID ID = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode(eMatchDefEmem.kMatchDefTlkyEmemLevel, eEMemLevel.kLevelEmem);
            this.SubLevelParam.CreateParam(ID);
            this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

            for (int i = 0; i < 16; i++)
            {
                SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineMatchDef);
                this.SubLevelEnableParam.CreateParam(ID1);
            }

            //Create eDefineKeyFrameMotionLevelsListPerSuite for EMEM Levels for Suite Entities
            for (int aemLevels = 0x00; aemLevels <= 0x20; aemLevels++)
            {
                for (int i = 0; i < 0x8; i++)
                {
                    SharedEnums.E_DID DefineDID;

                    DefineDID = ListSubLevel.EncodeDefineEmenDID(i, (int)eTimelineMotionLevels.kTimelineMatchDef, aemLevels);
                    this.SubLevelDefineParam.CreateParam(DefineDID);
                }
            }
        }

        /// <summary>
        /// Same pattern as MatchDef with 8 enable entries and 8 define entries per level.
        /// </summary>
        private void SubscribeSetDefSubLevels()
        {
            //SetDef EMEM Level
            SharedEnums.E_DID ID = (SharedEnums.E_DID)CPLDeviceIdEncoder.Encode(eSetDefEmem.kSetDefEmemLevel, eEMemLevel.kLevelEmem);
            this.SubLevelParam.CreateParam(ID);
            this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

            for (int i = 0; i < 8; i++)
            {
                SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineSetDef);
                this.SubLevelEnableParam.CreateParam(ID1);
            }

            //Create eDefineKeyFrameMotionLevelsListPerSuite for EMEM Levels for Suite Entities
            for (int aemLevels = 0x00; aemLevels <= 0x20; aemLevels++)
            {
                for (int i = 0; i < 0x8; i++)
                {
                    SharedEnums.E_DID DefineDID;

                    DefineDID = ListSubLevel.EncodeDefineEmenDID(i, (int)eTimelineMotionLevels.kTimelineSetDef, aemLevels);
                    this.SubLevelDefineParam.CreateParam(DefineDID);
                }
            }
        }

        /// <summary>
        /// One cue device instance, index 0, with 33 define entries.
        /// </summary>
        private void SubscribeCueSubLevels()
        {
            //Cue Level
            SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(0, (int)eTimelineMotionLevels.kTimelineCueDevice);
            this.SubLevelParam.CreateParam(ID);
            this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

            SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(0, (int)eTimelineMotionLevels.kTimelineCueDevice);
            this.SubLevelEnableParam.CreateParam(ID1);

            for (int aemLevels = 0x00; aemLevels <= 0x20; aemLevels++)
            {
                //Create eDefineKeyFrameMotionLevelsListPerSuite for EMEM Levels for Suite Entities 
                SharedEnums.E_DID DefineDID;

                DefineDID = ListSubLevel.EncodeDefineEmenDID(0, (int)eTimelineMotionLevels.kTimelineCueDevice, aemLevels);
                this.SubLevelDefineParam.CreateParam(DefineDID);
            }
        }

        /// <summary>
        /// Five ME motion levels, all for instance 0: preset keys, timer, master fader, transparent
        /// background and transition time. Each gets a parameter, a keyframe list and an enable,
        /// with no define entries.
        /// </summary>
        private void SubscribeMEsSubLevels()
        {
            //PST Keys
            SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(0, (int)eTimelineMotionLevels.kTimelinePS);
            this.SubLevelParam.CreateParam(ID);
            this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

            SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(0, (int)eTimelineMotionLevels.kTimelinePS);
            this.SubLevelEnableParam.CreateParam(ID1);

            //Timer
            ID = CPLHelper.EncodeSubLevelDID(0, (int)eTimelineMotionLevels.kTimelineMETimer);
            this.SubLevelParam.CreateParam(ID);
            this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

            ID1 = CPLHelper.EncodeSubLevelEnableDID(0, (int)eTimelineMotionLevels.kTimelineMETimer);
            this.SubLevelEnableParam.CreateParam(ID1);

            //Master Fader
            ID = CPLHelper.EncodeSubLevelDID(0, (int)eTimelineMotionLevels.kTimelineMEFader);
            this.SubLevelParam.CreateParam(ID);
            this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

            ID1 = CPLHelper.EncodeSubLevelEnableDID(0, (int)eTimelineMotionLevels.kTimelineMEFader);
            this.SubLevelEnableParam.CreateParam(ID1);

            //Transparent Background
            ID = CPLHelper.EncodeSubLevelDID(0, (int)eTimelineMotionLevels.kTimelineMEBackground);
            this.SubLevelParam.CreateParam(ID);
            this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

            ID1 = CPLHelper.EncodeSubLevelEnableDID(0, (int)eTimelineMotionLevels.kTimelineMEBackground);
            this.SubLevelEnableParam.CreateParam(ID1);


            //Transition Time
            ID = CPLHelper.EncodeSubLevelDID(0, (int)eTimelineMotionLevels.kTimelineMETransition);
            this.SubLevelParam.CreateParam(ID);
            this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

            ID1 = CPLHelper.EncodeSubLevelEnableDID(0, (int)eTimelineMotionLevels.kTimelineMETransition);
            this.SubLevelEnableParam.CreateParam(ID1);
        }

        private void SubscribeKeyersSubLevels()
        {
            // For each keyer, nine motion levels each get a parameter, a keyframe list and an
            // enable; with four keyers that is 36 of each.
            for (int i = 0; i <= (ResourceModel.NumberOfMEKeyer - 1); i++)
            {
                //kDIDMEkeyerLumakeyOutputEmemLevelEmem
                SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineLumaKeyOutput);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineLumaKeyOutput);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerLumaKeySelectEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineLumaKeyFG);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineLumaKeyFG);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerCWOSelectEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyCWO);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyCWO);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerKeySelectEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeySrcSelect);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeySrcSelect);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerOutputEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyOutput);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyOutput);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerFillEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyFill);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyFill);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerLumaKeyFillEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyFillLuma);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyFillLuma);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerOverlapEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyOverlap);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyOverlap);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerFillerEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyFiller);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyFiller);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerClipEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyClip);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyClip);
                this.SubLevelEnableParam.CreateParam(ID1);
            }
        }

        private void SubscribeWipeSubLevels()
        {
            //reverse dve
            //wipeBorder
            //pattern
            //position
            //size

            for (int i = 0; i <= 3; i++)
            {
                //kDIDMESWipeReverseDveEmemLevelEmem
                SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineWipeReverseDve);
                // Four wipe instances, 0 to 3, each with five wipe levels.
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineWipeReverseDve);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEMotionWipeBorderPerMESuite
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineWipe);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineWipe);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEMotionWipePatternPerMESuite
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineWipePattern);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineWipePattern);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEMotionWipePositionPerMESuite
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineWipePosition);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineWipePosition);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEMotionWipeSizePerMESuite
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineWipeSize);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineWipeSize);
                this.SubLevelEnableParam.CreateParam(ID1);
            }
        }

        private void SubscribeBkgdBusSubLevels()
        {
            //Mask
            //shadow
            //brightness
            //gain
            //gamma
            //BorderWidth
            //BorderSoftness
            //BorderHue
            //BorderSaturation
            //BorderLuma      

            for (int i = 0; i < ResourceModel.NumberOfBkgdBusPair; i++)
            {
                // Ten levels per background bus pair, each with a parameter, a keyframe list and
                // an enable.
                SharedEnums.E_DID ID;

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineMask);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineMask);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineDropShadow);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineDropShadow);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBrightness);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBrightness);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineGain);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineGain);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineGamma);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineGamma);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBorderSoftness);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBorderSoftness);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBorderWidth);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBorderWidth);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBorderHue);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBorderHue);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBorderSaturation);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBorderSaturation);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBorderLuma);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBorderLuma);
                this.SubLevelEnableParam.CreateParam(ID1);
            }
        }

        private void SubscribePartitionSubLevels()
        {
            // Two partitions, 0 and 1, each with five wipe levels.
            for (int i = 0; i <= 1; i++)
            {
                //kDIDMEMotionWipeReverseDveLocal
                SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelinePartWipeReverseDVE);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelinePartWipeReverseDVE);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEMotionWipeMaskLocal                                                           
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelinePartWipeMask);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelinePartWipeMask);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEMotionWipeBorderLocal                                                         
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelinePartWipeBorder);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelinePartWipeBorder);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelinePartWipePattern);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelinePartWipePattern);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelinePartWipePosition);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelinePartWipePosition);
                this.SubLevelEnableParam.CreateParam(ID1);
            }
        }

        private void SubscribeiDPMSubLevels()
        {
            //crop
            //rotater
            //shadow
            //sizing
            //softedge

            for (int i = 0; i <= 11; i++)
            {
                //kDIDiDPMCropEmemLevelEmem
                SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineEDPMCrop);
                // Twelve fixed instances, 0 to 11, each with five levels, so 60 parameters, lists
                // and enables.
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineEDPMCrop);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDiDPMRotatorEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineEDPMRotator);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineEDPMRotator);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDiDPMShadowEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineEDPMShadow);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineEDPMShadow);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDiDPMSizingEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineEDPMSizing);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineEDPMSizing);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDiDPMSoftEdgeEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineEDPMSoftEdge);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineEDPMSoftEdge);
                this.SubLevelEnableParam.CreateParam(ID1);
            }
        }

        private void SubscribeGlobelResizers()
        {
            //Clip Add
            //Size Add
            //ImagePos Add
            //cropsize
            //CropColSize

            for (int i = 0; i <= 1; i++)
            {
                // Two global resizers, 0 and 1, each with five resizer levels.
                SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineResizerClip);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineResizerClip);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineResizerSize);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineResizerSize);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineResizerPosition);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineResizerPosition);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineResizerCropSize);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineResizerCropSize);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineResizerCrop);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineResizerCrop);
                this.SubLevelEnableParam.CreateParam(ID1);
            }
        }

        private void SubscribeKeyerResizers()
        {
            //Clip Add
            //Size Add
            //ImagePos Add
            //cropsize
            //CropCol

            for (int i = 0; i <= (ResourceModel.NumberOfMEKeyer - 1); i++)
            {
                // One set of five resizer levels per keyer, sized by NumberOfMEKeyer.
                SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyerResizerClip);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyerResizerClip);
                this.SubLevelEnableParam.CreateParam(ID1);


                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyerResizerSize);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyerResizerSize);
                this.SubLevelEnableParam.CreateParam(ID1);


                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyerResizerPosition);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyerResizerPosition);
                this.SubLevelEnableParam.CreateParam(ID1);


                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyerResizerCropSize);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyerResizerCropSize);
                this.SubLevelEnableParam.CreateParam(ID1);


                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyerResizerCrop);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyerResizerCrop);
                this.SubLevelEnableParam.CreateParam(ID1);
            }
        }

        private void SubscribeBkgdResizers()
        {
            //Clip Add
            //Size Add
            //ImagePos Add
            //cropsize
            //CropCol

            for (int i = 0; i <= 3; i++)
            {
                // Four background resizers, 0 to 3, each with five levels.
                SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBkdResizerClip);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBkdResizerClip);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBkdResizerSize);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBkdResizerSize);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBkdResizerPosition);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBkdResizerPosition);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBkdResizerCropSize);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBkdResizerCropSize);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineBkdResizerCrop);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineBkdResizerCrop);
                this.SubLevelEnableParam.CreateParam(ID1);
            }
        }

        private void SubscribeKeyWipeSubLevels()
        {
            // Four key wipe instances, 0 to 3, each with five levels.
            for (int i = 0; i <= 3; i++)
            {
                //kDIDMEkeyerMotionWipeReverseDveEmemLevelEmem
                SharedEnums.E_DID ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyWipeReverseDve);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                SharedEnums.E_DID ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyWipeReverseDve);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerMotionWipeBorderEmemLevelEmem
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyWipeBorder);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyWipeBorder);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerMotionWipeMaskEmemLevelEmem                                                   
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyWipeMask);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyWipeMask);
                this.SubLevelEnableParam.CreateParam(ID1);

                //kDIDMEkeyerMotionWipeTransAspectEmemLevelEmem                                            
                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyWipeTransAspect);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyWipeTransAspect);
                this.SubLevelEnableParam.CreateParam(ID1);

                ID = CPLHelper.EncodeSubLevelDID(i, (int)eTimelineMotionLevels.kTimelineKeyWipePattern);
                this.SubLevelParam.CreateParam(ID);
                this.kfTimelineMgr.CreateKF(E_LID.kListKeyFrameTimeline, ID, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq | E_SubscribeFlags.kSubForceUpdates);

                ID1 = CPLHelper.EncodeSubLevelEnableDID(i, (int)eTimelineMotionLevels.kTimelineKeyWipePattern);
                this.SubLevelEnableParam.CreateParam(ID1);
            }
        }

        /// <summary>
        /// Needs SystemNodes from InitializeDevices; before that the collection is null and the
        /// foreach throws.
        /// </summary>
        public void ResetSystemNodesStates()
        {
            foreach (SystemNode temp in SystemNodes)
            {
                temp.State.ResetState();
            }
        }
        #endregion
        #region Subscription
        /// <summary>
        /// Tears down a live instance: substitution table subscriptions, the KSP manager, external
        /// device pump threads and finally the connection. A design-mode instance skips all of it,
        /// CPLProvider.Close included.
        /// </summary>
        public void Close()
        {
            if (!_isInDesignMode)
            {
                if (MultipleBusLink != null)
                {
                    // Each substitution table in the bus-linking list is unsubscribed while the
                    // connection is still open.
                    for (int i = 0; i < MultipleBusLink.MultipleBusLinkingList.SubstitutionTableListArray.Length; i++)
                        MultipleBusLink.MultipleBusLinkingList.SubstitutionTableListArray[i].Unsubscribe();
                }
                if (kspCplManager != null)
                {
                    kspCplManager.Deinitialise();
                }
                // ExternalDevices exists only once InitializeDevicesWithList has run.
                if (ExternalDevices != null)
                foreach (ExternalDevice extDev in ExternalDevices)
                {
                    // Both pump threads of a device are stopped only when Extra, Clips and Events
                    // are all set.
                    if (extDev.Extra != null)
                    {
                        if (extDev.Extra.Clips != null)
                        {
                            if (extDev.Extra.Events != null)
                            {
                                extDev.Extra.Clips.StopPumpThread();
                                extDev.Extra.Events.StopPumpThread();
                            }
                        }
                    }
                }

                // Runs last, after the teardown steps that still use objects created over this
                // connection.
                CPLProvider.Instance.Close();
            }
        }
        #endregion
    }
}
