/*
 * Runs the transform page for the keyers, partitions and backgrounds of each ME, keeping its
 * display in step with switcher properties and sending user edits back. ForegroundLoad wires the
 * knobs and watches every ME avatar, then a worker thread attaches PropertyChanged handlers to
 * each qualifying ME and records its index in iListMESubscribtion; initMEKeyers later adds or
 * drops MEs as their avatar or enabled state changes. Each property handler only queues a message
 * from iDPMUIUpdateMessageFactory on UIUpdater. Commands, knobs, joystick and keypad edits all end
 * in OnExecuteParamValueSet or SetPathControl, which write to every item selected on the current
 * tab. CleanUpResources detaches everything again, mostly on a worker thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using CplClient;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Models.KnobControls;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using Panel_Control;
using SharedEnums;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.Transform
{
    /// <summary>
    /// Interaction logic for iDPMTransform.xaml
    /// </summary>
    public partial class iDPMTransform : PageBase
    {
        /// <summary>
        /// Each command is a static RoutedCommand named after itself and owned by this page type,
        /// so one instance is shared by every page built. The Executed handlers further down cast
        /// e.Parameter to iDPMCheckBoxModel, iDPMSpinAxisModel or iDPMParamModel, so whatever
        /// raises a command has to supply the matching model object as its parameter, or the
        /// handler works on null.
        /// </summary>
        public static RoutedCommand CheckedChanged = new RoutedCommand("CheckedChanged", typeof(iDPMTransform));
        public static RoutedCommand Clear = new RoutedCommand("Clear", typeof(iDPMTransform));
        public static RoutedCommand PathControlType = new RoutedCommand("PathControlType", typeof(iDPMTransform));
        public static RoutedCommand Axis = new RoutedCommand("Axis", typeof(iDPMTransform));
        public static RoutedCommand ParamGrp = new RoutedCommand("ParamGrp", typeof(iDPMTransform));

        #region Fields

        /// <summary>
        /// Codes written to the path type PID. They are Int16 because that is the type sent as the
        /// value.
        /// </summary>
        private Dictionary<iDPMFrFeature, Int16> PathTypeLookUpDic = new Dictionary<iDPMFrFeature, Int16>
                                                   {
                                                       {iDPMFrFeature.Linear, 01}, //Liner 
                                                       {iDPMFrFeature.SLinear, 02}, //Slinear
                                                       {iDPMFrFeature.Curve, 03},   //Curve
                                                   };

        /// <summary>
        /// All three path types map to the same path type PID, while hold has its own.
        /// OnExecutePathControlType chooses the value separately.
        /// </summary>
        private Dictionary<iDPMFrFeature, E_PID> PathControlLookUpDic = new Dictionary<iDPMFrFeature, E_PID>
                                                   {
                                                       {iDPMFrFeature.PathHold, E_PID.DPM_TRSM_PATH_HOLD}, //PathHold
                                                       {iDPMFrFeature.Linear, E_PID.DPM_TRSM_PATH_TYPE}, //Linear
                                                       {iDPMFrFeature.SLinear, E_PID.DPM_TRSM_PATH_TYPE},
                                                       {iDPMFrFeature.Curve, E_PID.DPM_TRSM_PATH_TYPE},
                                                       
                                                   };

        /// <summary>
        /// Keys are the text built in SelectSubDelegation. That text is ParameterGroup3 followed by
        /// ParameterGroup1 when ParameterGroup3 is present, otherwise ParameterGroup1 alone. For
        /// example "SOURCE" plus "ROTATION" gives "SOURCEROTATION". Several keys may map to one
        /// feature, such as "SPIN" and "SOURCESPIN".
        /// </summary>
        private Dictionary<string, iDPMFrFeature> DPOPSelect = new Dictionary<string, iDPMFrFeature>()
                                                              {
                                                                  {"SOURCESOURCELOCATE", iDPMFrFeature.TransSrcLocate},
                                                                  {"SOURCEROTATION", iDPMFrFeature.TransSrcRotate},
                                                                  {"SOURCESPIN", iDPMFrFeature.TransSrcSpin},
                                                                  {"SPIN", iDPMFrFeature.TransSrcSpin},
                                                                  {"LOCATE", iDPMFrFeature.TransSrcLocate},
                                                                  {"SOURCEAXIS", iDPMFrFeature.TransSrcAxis},
                                                                  {"TARGETSOURCELOCATE", iDPMFrFeature.TransTrgLocate},
                                                                  {"TARGETROTATION", iDPMFrFeature.TransTrgRotate},
                                                                  {"TARGETSPIN", iDPMFrFeature.TransTrgSpin},
                                                                  {"TARGETAXIS", iDPMFrFeature.TransTrgAxis},
                                                                  {"ASPECT", iDPMFrFeature.TransAspect},
                                                                  {"SKEW", iDPMFrFeature.TransSkew},
                                                                  {"PERSPECTIVE", iDPMFrFeature.TransPer},
                                                                  {"2DLOCATE", iDPMFrFeature.TransXform},
                                                              };


        /// <summary>
        /// The page's view model. The constructor takes it from iDPMTranform_ViewModel.Instance
        /// rather than from the object it has just placed in DataContext. PageModel, ViewModel and
        /// every handler read it from here, and the PageModel setter is the only other place that
        /// replaces it.
        /// </summary>
        private iDPMTranform_ViewModel _viewModel;
        /// <summary>
        /// Owns the two tab contents and tracks currentTab. Nearly every handler and setter reaches
        /// the selection through currentTab.selectionManager, so this manager must exist before any
        /// subscription can fire. InitializeContentManager builds it in the constructor, and it is
        /// never set back to null in this class.
        /// </summary>
        private iDPMTabContentManager<IMEResourceContent> _POUTabContentManager;
        /// <summary>
        /// Backing field for Instance. The constructor writes it unconditionally, so if a second
        /// page is ever built, Instance returns the newer one from then on.
        /// </summary>
        private static iDPMTransform _instance;
        /// <summary>
        /// Guards the check-and-create step in the Instance getter, so two threads asking at once
        /// get the same page.
        /// </summary>
        private static readonly object syncLock = new object();
        /// <summary>
        /// The numeric keypad dialog. ForegroundLoad picks it, the Enter and Trim handlers reassign
        /// it to whichever dialog raised them, and BackgroundCleanup detaches its handlers from
        /// whatever object it refers to at that moment.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// Builds every message this page queues on UIUpdater.Instance.MessageQueue; each message
        /// is created with this page as its target rather than with the property that changed.
        /// </summary>
        private iDPMUIUpdateMessageFactory _uiUpdateMessageFactory = new iDPMUIUpdateMessageFactory();
        /// <summary>
        /// True from Resubscribe until OnPathControlPropertyChanged sees the first change of
        /// lastPropertySubscribed. It only gates the timing log and has no effect on what the page
        /// displays or sends.
        /// </summary>
        private bool initializing = false;
        /// <summary>
        /// Measures the time from Resubscribe to that first change. Resubscribe restarts it, and it
        /// is reset once the duration has been written to the log.
        /// </summary>
        private Stopwatch stopwatch = new Stopwatch();
        /// <summary>
        /// The knob whose value the keypad is editing. The keypad handlers attach and detach
        /// OnKeypadTextInputUpdated on this knob, so it has to remain the same object for as long
        /// as the dialog is open, or the feed is removed from a different knob than it was added
        /// to.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;
        /// <summary>
        /// ME indexes, as returned by CPLHelper.GetMEID, whose handlers are currently attached.
        /// SubscribeKeyeFirstTime and initMEKeyers add to it, initMEKeyers and
        /// UnSubscribeKeyerFromList remove from it, and BackgroundCleanup empties it. An index is
        /// present at most once because every add is guarded by Contains.
        /// </summary>
        private List<int> iListMESubscribtion;
        /// <summary>
        /// The property whose first change after Resubscribe ends the timing. It is the crop-path
        /// continuity of the last partition resizer subscribed, and it stays null until at least
        /// one partition has been subscribed, in which case no timing is ever logged.
        /// </summary>
        private DeviceProperty lastPropertySubscribed;
        #endregion

        public iDPMTransform()
        {
            // _instance is set before any other work, so Instance returns this page even while the
            // constructor is still running.
            _instance = this;
            // DataContext is assigned before InitializeComponent, so the elements created from the
            // XAML start out under that object.
            DataContext = new iDPMTranform_ViewModel();
            _viewModel = iDPMTranform_ViewModel.Instance;
            // The list is created before any subscription starts, because both the first keyer
            // pass and the avatar notifications read it.
            iListMESubscribtion = new List<int>();

            InitializeComponent();
            // After this call _POUTabContentManager is never null, which the handlers below rely
            // on when they test only currentTab.
            InitializeContentManager();
            // Marks the page as one that can take joystick input; the joystick model itself is
            // created later in ForegroundLoad, and only when IsBririlorHardware is true.
            IsJoyablePage = true;
            // Every new page starts on tab 1, regardless of the index ForegroundCleanup last
            // saved.
            iDPMCommonModel.Instance.SelectedTab = 1;
            // The tab control is moved to the index just stored, so the control and
            // iDPMCommonModel agree from the first display.
            PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
        }

        public static iDPMTransform Instance
        {
            // Access is serialised by the lock, and a page is built only when none exists yet.
            get { lock (syncLock) { return _instance ?? (_instance = new iDPMTransform()); } }
        }

        /// <summary>
        /// Handles the page's Loaded event until the first ForegroundLoad removes it. A failure
        /// while resubscribing is only logged, so loading carries on with whatever state
        /// Resubscribe reached.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Resubscribe();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }
        #region Overrides

        /// <summary>
        /// Brings the page forward in a fixed order: knob slots, avatar watching, the first keyer
        /// pass, system-model and view-model subscriptions, joystick, keypad, and finally the
        /// handlers of the current tab. The knob slots must be filled before the joystick model is
        /// built from them.
        /// </summary>
        public override void ForegroundLoad(object sender, EventArgs e)
        {
            // A call from another thread is re-posted to the UI thread at Send priority and this
            // call returns, because the knob and keypad setup below touches UI objects.
            if (Dispatcher != null && !Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() => ForegroundLoad(this, null)));
                return;
            }

            // Knob slots 0 to 4 map to Knob1 to Knob5 in the order they appear on screen, and the
            // joystick model is built from this array.
            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;
            PageModel.KnobControls[4] = Knob5;

            // Avatar watching is attached before the first keyer pass, so an ME that changes
            // during that pass is still caught by initMEKeyers.
            SubscribeToMEProperties();
            // This starts a worker thread and returns at once, so Subscribe and the joystick and
            // keypad setup run while ME handlers may still be being attached; a property change
            // arriving meanwhile only reaches the handlers already in place.
            SubscribeKeyeFirstTime();
            // Attaches the system-model handlers and resubscribes the view model;
            // BackgroundCleanup and ForegroundCleanup undo these two parts separately.
            Subscribe();


            // Joystick support exists only on Bririlor hardware. JoyableControl stays null
            // elsewhere, which is why the cleanup paths check for null before using it.
            if (PageHelper.IsBririlorHardware)
            {
                JoyableControl = new CJoyableKnobModel(PageModel.KnobControls);
                // OnParamGroupChanged is added here only on this hardware, while ForegroundCleanup
                // removes it whatever the hardware.
                ViewModel.ParamGroupChanged += OnParamGroupChanged;
                // The joystick model is initialised before it subscribes, and it was just built
                // from the knob array filled in above, so that array must be complete by now.
                JoyableControl.Initialize();
                JoyableControl.Subscribe();
            }
            // The main window's shared numeric keypad is used when one exists; otherwise the page
            // makes its own.
            _keypad = MMS_Window1.NumericInputDialog ?? new SWR_Num_Input();
            // These four keypad handlers stay attached while the page is loaded and are removed
            // near the end of BackgroundCleanup, on the cleanup thread.
            _keypad.Enter += OnKeypadEnter;
            _keypad.Cancel += OnKeypadCancel;
            _keypad.Trim += OnKeypadTrim;
            _keypad.StopUpdateTextInput += OnStopUpdateTextInput;
            // Setting Owner makes the dialog an owned window of the main window, so it stays above
            // that window while shown.
            _keypad.Owner = Application.Current.MainWindow;
            // After the first foreground load, later Loaded events no longer call Resubscribe.
            Loaded -= OnLoaded;
            // This attaches the current tab's selection-manager handlers and pushes its state,
            // with no outgoing tab to release.
            TabChangedHelper(null, _POUTabContentManager.currentTab);
        }

        /// <summary>
        /// Brings the page back from the background without redoing ForegroundLoad's work: only the
        /// parameter-group handler and an existing joystick model are reattached, and knobs, ME
        /// handlers and the keypad are left as they are.
        /// </summary>
        public override void BackgroundLoad()
        {
            // Re-attaching the joystick runs on a worker thread, so BackgroundLoad returns at
            // once, and exceptions are logged rather than lost with the thread.
            new Thread(() =>
            {
                try
                {

                    // JoyableControl is null until ForegroundLoad creates it, so on this hardware
                    // the Subscribe call is skipped if that has not happened yet, while the
                    // parameter-group handler is still attached.
                    if (PageHelper.IsBririlorHardware)
                    {
                        ViewModel.ParamGroupChanged += OnParamGroupChanged;
                        if (JoyableControl != null) JoyableControl.Subscribe();
                    }

                }
                catch (Exception exc)
                {
                    LogManager.LogException(exc);
                }
            }).Start();
        }

        public void InitializeContentManager()
        {
            // Both tabs are given their content here. This must run after InitializeComponent,
            // because MEResourcesGrid is created there.
            _POUTabContentManager = new iDPMTabContentManager<IMEResourceContent>(MEResourcesGrid.Children);
            // Both tab contents are iDPM_ME instances; only the DPMContent key tells the DPM tab
            // from the resizer tab.
            _POUTabContentManager.Add(DPMContent.IDPMKeyer, new iDPM_ME());
            _POUTabContentManager.Add(DPMContent.ResizerKeyer, new iDPM_ME());
            // This is called directly because no SelectionChanged event fires while the tab
            // control is being built.
            OnTabSelectionChanged(PouTabControl, null);
        }

        public System.Collections.Generic.List<iDPMMECommonModel> SelectedItems
        {
            // This is the selection of the tab that is currently shown. It throws when there is no
            // current tab.
            get { return _POUTabContentManager.currentTab.selectionManager.AssignedList; }
        }

        /// <summary>
        /// Releases the page. If ForegroundCleanup throws, the exception is logged and
        /// BackgroundCleanup is never started, so the worker-thread teardown, including the ME
        /// handler removal, does not happen for that call.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // The UI-side part runs first on the calling thread; the rest of the teardown
                // happens on a worker thread.
                ForegroundCleanup();
                BackgroundCleanup();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        private void ForegroundCleanup()
        {
            // The selected tab index is saved to the shared model before the page's handlers are
            // released.
            iDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
            // From here on the view model no longer hears master-key or assignment changes from
            // any tab, so nothing from the selection managers reaches it during the rest of
            // cleanup.
            TabChangedHelper(_POUTabContentManager.currentTab, null);
            ViewModel.ParamGroupChanged -= OnParamGroupChanged;
            // The view model is cleaned up and then unsubscribed, both after its ParamGroupChanged
            // handler has been removed, so its teardown cannot call back into this page through
            // that event.
            ViewModel.CleanUp();
            ViewModel.Unsubscribe();
        }

        private void BackgroundCleanup()
        {
            // Teardown runs on a worker thread. ME handlers are released before the keyer,
            // partition, background and transform states are reset. base.CleanUpResources runs
            // last, after the keypad handlers are detached.
            new Thread(() =>
            {
                // Avatar watching is removed first, so from here on an avatar change no longer
                // reaches initMEKeyers and cannot add an ME back while the rest is being torn
                // down.
                UnSubscribeFromMEProperties();
                // Undoes the SubscribeToSystemModel call made by Subscribe during ForegroundLoad.
                UnsubscribeToSystemModel();
                if (PageHelper.IsBririlorHardware)
                {
                    if (JoyableControl != null) JoyableControl.Unsubscribe();
                }
                // Walks every ME but releases only those recorded in iListMESubscribtion, so an ME
                // that was never subscribed is not touched.
                UnSubscribeKeyerFromList();
                // The list is emptied after the per-ME release, so the next load starts with no ME
                // recorded as subscribed.
                iListMESubscribtion.Clear();
                // The four reset calls come only after the ME, avatar and system-model handlers of
                // this page have been removed, so property changes they cause do not queue updates
                // from those handlers.
                ResetKeyerState();


                ResetPartitionStates();

                ResetBackgroundState();

                ResetiDPMTransformStates();

                _keypad.Enter -= OnKeypadEnter;
                _keypad.Cancel -= OnKeypadCancel;
                _keypad.Trim -= OnKeypadTrim;
                _keypad.StopUpdateTextInput -= OnStopUpdateTextInput;

                // base.CleanUpResources also runs on this worker thread, after the keypad handlers
                // are gone.
                base.CleanUpResources();
            }).Start();
        }

        /// <summary>
        /// Runs base.Resubscribe with the timing armed. If it throws, the exception is logged and
        /// initializing stays true with the stopwatch still running, so the next change of
        /// lastPropertySubscribed still ends the timing.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // The stopwatch and flag are set before base.Resubscribe, so the timing logged in
                // OnPathControlPropertyChanged includes the whole resubscription.
                stopwatch.Restart();
                initializing = true;
                base.Resubscribe();

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void UnSubscribeKeyerFromList()
        {
            // Only MEs recorded in iListMESubscribtion are released, and each is removed from the
            // list as it is, so the list and the attached handlers stay in step.
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                int MEID;
                // The DID is read as its integer value first so that it can be reparsed as E_DID
                // on the next line.
                int didNumber = (int)me.DID;
                // The DID is converted to E_DID by parsing its number as text before GetMEID maps
                // it to an ME index.
                CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), didNumber.ToString()), out MEID, true);

                if (iListMESubscribtion.Contains(MEID))
                {
                    UnSubscribeByME(me);
                    iListMESubscribtion.Remove(MEID);
                }
            }
        }

        /// <summary>
        /// Runs the first subscription pass on a worker thread. An ME that does not qualify now can
        /// still be subscribed later, when its avatar notifies and initMEKeyers applies the same
        /// test.
        /// </summary>
        private void SubscribeKeyeFirstTime()
        {
            var t = new Thread(() =>
            {

                // MEs are walked from the highest index down on a worker thread, so ForegroundLoad
                // does not wait for the subscriptions.
                for (int i = SystemResources.Frame.ME.Count - 1; i >= 0; i--)
                {

                    MixEffectBase me = SystemResources.Frame.ME[i];

                    // With EnableBMESub off, an ME whose DID is above E_2ME_BASE + 1 is skipped
                    // and the loop carries on with the next lower index; SubscribeToMEProperties
                    // instead stops its whole loop at such an ME.
                    if (!MMS_Window_Model.GetInstance().EnableBMESub)
                        if ((int)me.DID > (int)E_DID.E_2ME_BASE + 1) // if this is bme subscribing
                            continue;

                    int MEID;
                    int didNumber = (int)me.DID;
                    // This is the same DID-to-index conversion as in UnSubscribeKeyerFromList and
                    // initMEKeyers, so all three record and look up the same index for a given ME
                    // in iListMESubscribtion.
                    CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), didNumber.ToString()), out MEID, true);

                    // An ME is subscribed only when both its avatar and its enabled state have
                    // values, the avatar is not Undefined, and the ME is enabled. The same rule
                    // decides subscription in initMEKeyers.
                    if (me.MEAvatar.Property != null && me.IsEnabled.Property != null)
                    {
                        // The avatar value is parsed through its string form, so it must name an
                        // eMEincarnation member; anything else throws.
                        var incarnation = (eMEincarnation)Enum.Parse(typeof(eMEincarnation), me.MEAvatar.Property.ToString());
                        // Convert.ToBoolean accepts a bool, a number (non-zero is true) or the
                        // text True or False in any letter case; any other value throws.
                        bool MEstate = Convert.ToBoolean(me.IsEnabled.Property);
                        if (!(incarnation == eMEincarnation.Undefined) && MEstate)
                        {
                            // iListMESubscribtion records which MEs currently hold handlers.
                            // Checking it keeps this pass and an avatar change from subscribing
                            // the same ME twice.
                            if (!iListMESubscribtion.Contains(MEID))
                            {
                                iListMESubscribtion.Add(MEID);
                                SubscribeByME(me);
                            }
                        }
                    }
                }
            });
            // A new Thread is a foreground thread by default, so the process does not exit while
            // this pass is still running.
            t.Start();
        }

        private void Subscribe()
        {
            SubscribeToSystemModel();
            ViewModel.Resubscribe();
        }

        /// <summary>
        /// Both the first pass and initMEKeyers attach an ME's handlers only through this wrapper,
        /// and UnSubscribeByME is its mirror, so changing what one ME subscribes means changing
        /// SubscribeToEnchiladaByME and its unsubscribe twin together.
        /// </summary>
        private void SubscribeByME(MixEffectBase me)
        {

            SubscribeToEnchiladaByME(me);
        }

        private void UnSubscribeByME(MixEffectBase me)
        {

            UnSubscribeToEnchiladaByME(me);
        }

        private void SubscribeToMEProperties()
        {
            // Each ME avatar gets OnUpdateAvatar, so MEs are subscribed or released as their
            // avatar or enabled state changes while the page is loaded.
            for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub)
                    if ((int)SystemResources.Frame.ME[i].DID > (int)E_DID.E_2ME_BASE + 1) // if this is bme subscribing
                    {
                        // The loop stops at the first ME that fails the BME test, so no later
                        // entry in the list is checked.
                        break;
                    }
                // The avatar must implement INotifyPropertyChanged; otherwise avatar is null and the
                // next line throws.
                INotifyPropertyChanged avatar = SystemResources.Frame.ME[i].MEAvatar as INotifyPropertyChanged;
                avatar.PropertyChanged += OnUpdateAvatar;
            }
        }

        private void UnSubscribeFromMEProperties()
        {
            for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
            {
                // With EnableBMESub off the method returns at the first ME whose DID is above
                // E_2ME_BASE + 1, which ends the walk at the same ME where the subscribe loop
                // breaks, so exactly the avatars that were watched are released.
                if (!MMS_Window_Model.GetInstance().EnableBMESub)
                    if ((int)SystemResources.Frame.ME[i].DID > (int)E_DID.E_2ME_BASE + 1) // if this is bme subscribing
                        return;
                // This releases the same avatars that SubscribeToMEProperties attached, under the
                // same BME limit.
                DeviceProperty avatar = SystemResources.Frame.ME[i].MEAvatar as DeviceProperty;

                avatar.PropertyChanged -= OnUpdateAvatar;
            }
        }

        /// <summary>
        /// Mirror of SubscribeToEnchiladaByME for one ME. Groups are removed in the order keyer
        /// DPM, partitions, keyer resizers, partition resizers, backgrounds; each removal affects
        /// only its own property, so this order does not change which handlers remain.
        /// </summary>
        private void UnSubscribeToEnchiladaByME(MixEffectBase me)
        {

            // This applies the BME limit used when subscribing, so the same MEs are released.
            if (!MMS_Window_Model.GetInstance().EnableBMESub)
                if ((int)me.DID > (int)E_DID.E_2ME_BASE + 1) // if this is bme subscribing
                    return;
            // Counts keyers seen so far. It is tested before it is increased, exactly as on the
            // subscribe side, so the same keyers are released that were subscribed.
            int Count = 0;
            foreach (KeyerBase keyer in me.Keyers)

            {
                // This is the six-keyer limit of the subscribe side: keyers 0 to 5 when
                // Enable8KeyerSub is off.
                if (!MMS_Window_Model.GetInstance().Enable8KeyerSub)
                    if (Count > 5)
                    {
                        break;
                    }
                Count++;

                #region Subscriptions

                #region iDPM Checkboxes

                // Each list here mirrors the matching list in SubscribeToEnchiladaByME and must be
                // kept in step with it, or handlers stay attached to the switcher's properties
                // after the page is cleaned up.
                INotifyPropertyChanged[] iDpmCheckBoxSubscriptions = 
                {
                    // iDPM Global / Easy Assign / Full roster checkboxes
                    keyer.DPM.EnableEasyCube as INotifyPropertyChanged, 
                    keyer.DPM.EnableGlobalAssign as INotifyPropertyChanged,
                    keyer.DPM.EnableFullRoster as INotifyPropertyChanged,

                    // iDPM Flip X/Y Front/Back Checkboxes
                    keyer.DPM.EnableFrontHorizontalReverse as INotifyPropertyChanged,
                    keyer.DPM.EnableFrontVerticalReverse as INotifyPropertyChanged,
                    keyer.DPM.EnableBackHorizontalReverse as INotifyPropertyChanged,
                    keyer.DPM.EnableBackVerticalReverse as INotifyPropertyChanged,

                    // iDPM Resizer
                    keyer.Resizer.EnableFrontHorizontalReverse as INotifyPropertyChanged,
                    keyer.Resizer.EnableFrontVerticalReverse as INotifyPropertyChanged, 
                    keyer.Resizer.EnableBackHorizontalReverse as INotifyPropertyChanged,
                    keyer.Resizer.EnableBackVerticalReverse as INotifyPropertyChanged,               
                };

                foreach (var check in iDpmCheckBoxSubscriptions)
                {
                    check.PropertyChanged -= OnCheckBoxPropertyChanged;
                }

                #endregion

                #region ThreeDimension

                // Twenty-five values: source and target locate, axis, rotate and spin on three
                // axes each, plus size. All of them share OnThreeDimensionPropertyChanged.
                INotifyPropertyChanged[] threeDimensionSubscriptions =
                {
                    // iDPM Trasnform 
                    keyer.DPM.Source.Locate.X as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Y as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Z as INotifyPropertyChanged,
                    keyer.DPM.Size as INotifyPropertyChanged,
                    keyer.DPM.Source.Axis.X as INotifyPropertyChanged,
                    keyer.DPM.Source.Axis.Y as INotifyPropertyChanged,
                    keyer.DPM.Source.Axis.Z as INotifyPropertyChanged,
                    keyer.DPM.Target.Locate.X as INotifyPropertyChanged,
                    keyer.DPM.Target.Locate.Y as INotifyPropertyChanged,
                    keyer.DPM.Target.Locate.Z as INotifyPropertyChanged,
                    keyer.DPM.Target.Axis.X as INotifyPropertyChanged,
                    keyer.DPM.Target.Axis.Y as INotifyPropertyChanged,
                    keyer.DPM.Target.Axis.Z as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.X as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Y as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Z as INotifyPropertyChanged,
                    keyer.DPM.Target.Rotate.X as INotifyPropertyChanged,
                    keyer.DPM.Target.Rotate.Y as INotifyPropertyChanged,
                    keyer.DPM.Target.Rotate.Z as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.X as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.Y as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.Z as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.X as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.Y as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.Z as INotifyPropertyChanged,
                };

                foreach (var threeD in threeDimensionSubscriptions)
                {
                    threeD.PropertyChanged -= OnThreeDimensionPropertyChanged;
                }

                #endregion

                #region TwoDimension

                // Eleven values: skew X and Y, and the X, Y and third member of aspect,
                // perspective and post-locate.
                INotifyPropertyChanged[] twoDimensionSubscriptions =
                {
                    // iDPM Trasnform
                    keyer.DPM.Skew.X as INotifyPropertyChanged,
                    keyer.DPM.Skew.Y as INotifyPropertyChanged,
                    keyer.DPM.Aspect.X as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Y as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Ratio as INotifyPropertyChanged,
                    keyer.DPM.Perspective.X as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Y as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Ratio as INotifyPropertyChanged,   
                    keyer.DPM.PostLocate.X as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Y as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Scale as INotifyPropertyChanged, 
                };

                foreach (var twoD in twoDimensionSubscriptions)
                {
                    twoD.PropertyChanged -= OnTwoDimensionPropertyChanged;
                }

                #endregion

                #region Crop

                // Nine crop properties: four edges, four softness values and the crop enable.
                INotifyPropertyChanged[] cropSubscriptions =
                {
                    keyer.DPM.Crop.Top as INotifyPropertyChanged,
                    keyer.DPM.Crop.Right as INotifyPropertyChanged,
                    keyer.DPM.Crop.Left as INotifyPropertyChanged,
                    keyer.DPM.Crop.Bottom as INotifyPropertyChanged,
                    keyer.DPM.Crop.Softness.Top as INotifyPropertyChanged,
                    keyer.DPM.Crop.Softness.Right as INotifyPropertyChanged, 
                    keyer.DPM.Crop.Softness.Left as INotifyPropertyChanged,
                    keyer.DPM.Crop.Softness.Bottom as INotifyPropertyChanged,
                    keyer.DPM.Crop.Enable as INotifyPropertyChanged,
                };

                foreach (var crop in cropSubscriptions)
                {
                    crop.PropertyChanged -= OnCropPropertyChanged;
                }

                #endregion

                #region  Path Control

                // Twelve animated groups with five path-control properties each, sixty in all.
                // Spin has a separate path per axis on each side, which accounts for six of the
                // groups.
                INotifyPropertyChanged[] pathControlSubscriptions =
                {
                    keyer.DPM.Source.Locate.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Path.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.Source.Rotate.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Path.PathControls.Hold as INotifyPropertyChanged,
                    
                    keyer.DPM.Source.Spin.PathSX.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSX.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSX.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSX.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSX.PathControls.Hold as INotifyPropertyChanged,
                    
                    keyer.DPM.Source.Spin.PathSY.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSY.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSY.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSY.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSY.PathControls.Hold as INotifyPropertyChanged,
                    
                    keyer.DPM.Source.Spin.PathSZ.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSZ.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSZ.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSZ.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSZ.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.Target.Spin.PathTX.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTX.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTX.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTX.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTX.PathControls.Hold as INotifyPropertyChanged,
                    
                    keyer.DPM.Target.Spin.PathTY.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTY.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTY.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTY.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTY.PathControls.Hold as INotifyPropertyChanged,
                    
                    keyer.DPM.Target.Spin.PathTZ.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTZ.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTZ.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTZ.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTZ.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.Aspect.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Path.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.Perspective.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Path.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.PostLocate.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Path.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.CropPath.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.CropPath.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.CropPath.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.CropPath.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.CropPath.Path.PathControls.Hold as INotifyPropertyChanged,
                };

                foreach (var path in pathControlSubscriptions)
                {
                    path.PropertyChanged -= OnPathControlPropertyChanged;
                }

                #endregion

                #region State

                // Ten effect on/off or mode properties, all routed to OnIDPMEffectStateChanged.
                INotifyPropertyChanged[] stateSubscriptions =
                {
                    keyer.DPM.Freeze.State as INotifyPropertyChanged,
                    keyer.DPM.Glow.Mode as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Mode as INotifyPropertyChanged,
                    
                    keyer.DPM.Strobe.Enable as INotifyPropertyChanged, 
                    keyer.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                    keyer.DPM.DropShadow.Enable as INotifyPropertyChanged,
                    keyer.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutputRecursive.Mode as INotifyPropertyChanged, 

                    keyer.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged,
                };

                foreach (var state in stateSubscriptions)
                {
                    state.PropertyChanged -= OnIDPMEffectStateChanged;
                }

                // Lights are read from the keyer at cleanup time, so each light present then has
                // its LightType handler removed.
                foreach (var light in keyer.DPM.Lighting.Lights)
                {

                    var component =
                         light.Light.LightControls.LightType as INotifyPropertyChanged;

                    component.PropertyChanged -= OnIDPMEffectStateChanged;
                }

                #endregion

                #endregion
            }

            #region Partition Subscription

            // Every partition of the ME is walked here with no keyer limit, matching the subscribe
            // side.
            foreach (Partition partition in me.Partitions)
            {
                INotifyPropertyChanged[] partitionThreeDSubscriptions =
                {
                    partition.GlobalSource.Locate.X as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Y as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Z as INotifyPropertyChanged,
                    partition.Size as INotifyPropertyChanged,
                    partition.GlobalSource.Axis.X as INotifyPropertyChanged,
                    partition.GlobalSource.Axis.Y as INotifyPropertyChanged,
                    partition.GlobalSource.Axis.Z as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.X as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Y as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Z as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.X as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.Y as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.Z as INotifyPropertyChanged,
                    partition.GlobalTarget.Locate.X as INotifyPropertyChanged,
                    partition.GlobalTarget.Locate.Y as INotifyPropertyChanged,
                    partition.GlobalTarget.Locate.Z as INotifyPropertyChanged,
                    partition.GlobalTarget.Axis.X as INotifyPropertyChanged,
                    partition.GlobalTarget.Axis.Y as INotifyPropertyChanged,
                    partition.GlobalTarget.Axis.Z as INotifyPropertyChanged,
                    partition.GlobalTarget.Rotate.X as INotifyPropertyChanged,
                    partition.GlobalTarget.Rotate.Y as INotifyPropertyChanged,
                    partition.GlobalTarget.Rotate.Z as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.X as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.Y as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.Z as INotifyPropertyChanged,
                };

                foreach (var threeD in partitionThreeDSubscriptions)
                {
                    threeD.PropertyChanged -= OnThreeDimensionPropertyChanged;
                }

                #region perspection

                // The perspective members expose PropertyChanged directly, so they are detached
                // without going through an INotifyPropertyChanged array.
                partition.GlobalPerspective.X.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.GlobalPerspective.Y.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.GlobalPerspective.Ratio.PropertyChanged -= OnTwoDimensionPropertyChanged;

                #endregion
                // Nine partition path groups with five properties each: source locate and rotate,
                // three source spin axes, three target spin axes and global perspective.
                INotifyPropertyChanged[] partitionPathControlSubscriptions =
                {
                    partition.GlobalSource.Locate.Path.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Path.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Path.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Path.PathControls.Hold as INotifyPropertyChanged,
    
                    partition.GlobalSource.Rotate.Path.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Path.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Path.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Path.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalSource.Spin.PathSX.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSX.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSX.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSX.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSX.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalSource.Spin.PathSY.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSY.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSY.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSY.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSY.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalSource.Spin.PathSZ.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSZ.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSZ.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSZ.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSZ.PathControls.Hold as INotifyPropertyChanged,

                    partition.GlobalTarget.Spin.PathTX.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTX.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTX.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTX.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTX.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalTarget.Spin.PathTY.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTY.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTY.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTY.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTY.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalTarget.Spin.PathTZ.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTZ.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTZ.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTZ.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTZ.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalPerspective.Path.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalPerspective.Path.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalPerspective.Path.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalPerspective.Path.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalPerspective.Path.PathControls.Hold as INotifyPropertyChanged,
                    
                };

                foreach (var path in partitionPathControlSubscriptions)
                {
                    path.PropertyChanged -= OnPathControlPropertyChanged;
                }

            }

            #endregion

            #region Resizer Subscription
            // A separate counter repeats the six-keyer limit for the resizer handlers, so they are
            // released for the same keyers as the DPM ones.
            int id = 0;
            foreach (var keyer in me.Keyers)
            {
                if (!MMS_Window_Model.GetInstance().Enable8KeyerSub)
                    if (id > 5)
                    {
                        break;
                    }
                id++;
                // The resizer checkbox list holds a single entry, GlobalEnable.
                INotifyPropertyChanged[] resizerCheckBoxSubscriptions =
                {
                    keyer.Resizer.GlobalEnable as INotifyPropertyChanged,
                };

                foreach (var resizerCheck in resizerCheckBoxSubscriptions)
                {
                    resizerCheck.PropertyChanged -= OnCheckBoxPropertyChanged;
                }

                #region TwoDimension

                // Resizer rotate values are attached to the 2D handler, unlike DPM rotate values,
                // which use the 3D handler, so they are released from the 2D handler here.
                keyer.Resizer.Source.Rotate.X.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.Source.Rotate.Y.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.Source.Rotate.Z.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.Skew.X.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.Skew.Y.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.Aspect.X.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.Aspect.Y.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.Aspect.Ratio.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.Perspective.X.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.Perspective.Y.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.Perspective.Ratio.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.ScreenUnit.X.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.ScreenUnit.Y.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.ScreenUnit.Z.PropertyChanged -= OnTwoDimensionPropertyChanged;
                keyer.Resizer.ScreenUnit.Size.PropertyChanged -= OnTwoDimensionPropertyChanged;
                #endregion

                #region Crop

                // The crop switch, four edges and four softness values of the resizer all use
                // OnCropPropertyChanged.
                keyer.Resizer.Crop.ResizerCropOn.PropertyChanged -= OnCropPropertyChanged;
                keyer.Resizer.Crop.Edge.Left.PropertyChanged -= OnCropPropertyChanged;
                keyer.Resizer.Crop.Edge.Top.PropertyChanged -= OnCropPropertyChanged;
                keyer.Resizer.Crop.Edge.Right.PropertyChanged -= OnCropPropertyChanged;
                keyer.Resizer.Crop.Edge.Bottom.PropertyChanged -= OnCropPropertyChanged;
                keyer.Resizer.Crop.Softness.SoftnessBottom.PropertyChanged -= OnCropPropertyChanged;
                keyer.Resizer.Crop.Softness.SoftnessLeft.PropertyChanged -= OnCropPropertyChanged;
                keyer.Resizer.Crop.Softness.SoftnessRight.PropertyChanged -= OnCropPropertyChanged;
                keyer.Resizer.Crop.Softness.SoftnessTop.PropertyChanged -= OnCropPropertyChanged;

                #endregion

                #region PathControl

                // Seven resizer path groups with five properties each: the main path plus rotate,
                // skew, aspect, perspective, crop and background colour.
                keyer.Resizer.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;

                keyer.Resizer.Source.Rotate.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Source.Rotate.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Source.Rotate.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Source.Rotate.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Source.Rotate.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Skew.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Skew.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Skew.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Skew.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Skew.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Aspect.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Aspect.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Aspect.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Aspect.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Aspect.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Perspective.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Perspective.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Perspective.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Perspective.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Perspective.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Crop.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Crop.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Crop.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Crop.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.Crop.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.BkgdColor.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.BkgdColor.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.BkgdColor.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.BkgdColor.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                keyer.Resizer.BkgdColor.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                #endregion

                #region State
                // EdgePinOn is the only resizer property treated as an effect state.
                keyer.Resizer.Edge.EdgePinOn.PropertyChanged -= OnIDPMEffectStateChanged;
                #endregion
            }

            #endregion

            #region Partition Resizer Subscription

            foreach (Partition partition in me.Partitions)
            {
                // Every partition resizer handler is removed here without testing IsExtrasOn,
                // including the rotate, skew, aspect, perspective and colour handlers that
                // SubscribeToEnchiladaByME adds only when extras are on.
                partition.Resizer.ScreenUnit.X.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.ScreenUnit.Y.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.ScreenUnit.Z.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.ScreenUnit.Size.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.Source.Rotate.X.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.Source.Rotate.Y.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.Source.Rotate.Z.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.Skew.X.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.Skew.Y.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.Aspect.X.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.Aspect.Y.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.Aspect.Ratio.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.Perspective.X.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.Perspective.Y.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.Perspective.Ratio.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.BkgdColor.ResizerBkgdOn.PropertyChanged -= OnCheckBoxPropertyChanged;
                partition.Resizer.BkgdColor.Hue.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.BkgdColor.Brightness.PropertyChanged -= OnTwoDimensionPropertyChanged;
                partition.Resizer.BkgdColor.Saturation.PropertyChanged -= OnTwoDimensionPropertyChanged;

                partition.Resizer.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Crop.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Crop.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Crop.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Crop.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Crop.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Source.Rotate.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Source.Rotate.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Source.Rotate.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Source.Rotate.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Source.Rotate.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Skew.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Skew.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Skew.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Skew.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Skew.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Aspect.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Aspect.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Aspect.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Aspect.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Aspect.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Perspective.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Perspective.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Perspective.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Perspective.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.Perspective.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.BkgdColor.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.BkgdColor.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.BkgdColor.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.BkgdColor.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                partition.Resizer.BkgdColor.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
            }

            #endregion

            #region Keyer Fill Subscription

            foreach (var bkgd in me.Bkgds)
            {
                // As on the subscribe side, backgrounds without a DPM are skipped.
                var c = (Bkgd)bkgd;
                if (c.DPM == null)
                    continue;


                // Ten background checkboxes: the seven DPM ones plus the resizer background, crop
                // and global enables.
                INotifyPropertyChanged[] keyerFillCheckBoxSubscriptions =
                {
                    c.DPM.EnableEasyCube as INotifyPropertyChanged, 
                    c.DPM.EnableGlobalAssign as INotifyPropertyChanged,
                    c.DPM.EnableFullRoster as INotifyPropertyChanged,
                    //iDPM flip x/y
                    c.DPM.EnableFrontHorizontalReverse as INotifyPropertyChanged,
                    c.DPM.EnableFrontVerticalReverse as INotifyPropertyChanged,
                    c.DPM.EnableBackHorizontalReverse as INotifyPropertyChanged,
                    c.DPM.EnableBackVerticalReverse as INotifyPropertyChanged,

                    c.Resizer.BkgdColor.ResizerBkgdOn as INotifyPropertyChanged, 
                    c.Resizer.Crop.ResizerCropOn as INotifyPropertyChanged,
                    c.Resizer.GlobalEnable as INotifyPropertyChanged
                };
                foreach (var keyerFillCheck in keyerFillCheckBoxSubscriptions)
                {
                    keyerFillCheck.PropertyChanged -= OnCheckBoxPropertyChanged;
                }

                // The background's twenty-five DPM 3D values, the same set as for a keyer.
                INotifyPropertyChanged[] threeDimensionSubscriptions =
                {
                    c.DPM.Source.Locate.X as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Y as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Z as INotifyPropertyChanged,
                    c.DPM.Size as INotifyPropertyChanged,
                    c.DPM.Source.Axis.X as INotifyPropertyChanged,
                    c.DPM.Source.Axis.Y as INotifyPropertyChanged,
                    c.DPM.Source.Axis.Z as INotifyPropertyChanged,
                    c.DPM.Target.Locate.X as INotifyPropertyChanged,
                    c.DPM.Target.Locate.Y as INotifyPropertyChanged,
                    c.DPM.Target.Locate.Z as INotifyPropertyChanged,
                    c.DPM.Target.Axis.X as INotifyPropertyChanged,
                    c.DPM.Target.Axis.Y as INotifyPropertyChanged,
                    c.DPM.Target.Axis.Z as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.X as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Y as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Z as INotifyPropertyChanged,
                    c.DPM.Target.Rotate.X as INotifyPropertyChanged,
                    c.DPM.Target.Rotate.Y as INotifyPropertyChanged,
                    c.DPM.Target.Rotate.Z as INotifyPropertyChanged,
                    c.DPM.Source.Spin.X as INotifyPropertyChanged,
                    c.DPM.Source.Spin.Y as INotifyPropertyChanged,
                    c.DPM.Source.Spin.Z as INotifyPropertyChanged,
                    c.DPM.Target.Spin.X as INotifyPropertyChanged,
                    c.DPM.Target.Spin.Y as INotifyPropertyChanged,
                    c.DPM.Target.Spin.Z as INotifyPropertyChanged,
                    
                };
                foreach (var threeD in threeDimensionSubscriptions)
                {
                    threeD.PropertyChanged -= OnThreeDimensionPropertyChanged;
                }

                // Eleven DPM 2D values followed by seventeen resizer values, twenty-eight in all,
                // all on the 2D handler.
                INotifyPropertyChanged[] twoDimensionSubscriptions =
                {
                    c.DPM.Skew.X as INotifyPropertyChanged,
                    c.DPM.Skew.Y as INotifyPropertyChanged,
                    c.DPM.Aspect.X as INotifyPropertyChanged,
                    c.DPM.Aspect.Y as INotifyPropertyChanged,
                    c.DPM.Aspect.Ratio as INotifyPropertyChanged,
                    c.DPM.Perspective.X as INotifyPropertyChanged,
                    c.DPM.Perspective.Y as INotifyPropertyChanged,
                    c.DPM.Perspective.Ratio as INotifyPropertyChanged,   
                    c.DPM.PostLocate.X as INotifyPropertyChanged,
                    c.DPM.PostLocate.Y as INotifyPropertyChanged,
                    c.DPM.PostLocate.Scale as INotifyPropertyChanged, 
                    //Resizer
                    c.Resizer.Source.Rotate.X as INotifyPropertyChanged,
                    c.Resizer.Source.Rotate.Y as INotifyPropertyChanged,
                    c.Resizer.Skew.X as INotifyPropertyChanged,
                    c.Resizer.Skew.Y as INotifyPropertyChanged,
                    c.Resizer.Aspect.X as INotifyPropertyChanged,
                    c.Resizer.Aspect.Y as INotifyPropertyChanged,
                    c.Resizer.Aspect.Ratio as INotifyPropertyChanged,
                    c.Resizer.Perspective.X as INotifyPropertyChanged,
                    c.Resizer.Perspective.Y as INotifyPropertyChanged,
                    c.Resizer.Perspective.Ratio as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.Hue as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.Saturation as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.Brightness as INotifyPropertyChanged,
                    c.Resizer.ScreenUnit.X as INotifyPropertyChanged,
                    c.Resizer.ScreenUnit.Y as INotifyPropertyChanged,
                    c.Resizer.ScreenUnit.Z as INotifyPropertyChanged,
                    c.Resizer.ScreenUnit.Size as INotifyPropertyChanged,
                    
                };
                foreach (var twoD in twoDimensionSubscriptions)
                {
                    twoD.PropertyChanged -= OnTwoDimensionPropertyChanged;
                }

                // DPM crop (nine properties) and resizer crop (eight) of the background share one
                // list and one handler.
                INotifyPropertyChanged[] cropSubscriptions =
                {
                    //iDPM
                    c.DPM.Crop.Top as INotifyPropertyChanged,
                    c.DPM.Crop.Right as INotifyPropertyChanged,
                    c.DPM.Crop.Left as INotifyPropertyChanged,
                    c.DPM.Crop.Bottom as INotifyPropertyChanged,
                    c.DPM.Crop.Softness.Top as INotifyPropertyChanged,
                    c.DPM.Crop.Softness.Right as INotifyPropertyChanged, 
                    c.DPM.Crop.Softness.Left as INotifyPropertyChanged,
                    c.DPM.Crop.Softness.Bottom as INotifyPropertyChanged,
                    c.DPM.Crop.Enable as INotifyPropertyChanged
                    ,
                    //Resizer
                    c.Resizer.Crop.Edge.Left as INotifyPropertyChanged,
                    c.Resizer.Crop.Edge.Top as INotifyPropertyChanged,
                    c.Resizer.Crop.Edge.Right as INotifyPropertyChanged,
                    c.Resizer.Crop.Edge.Bottom as INotifyPropertyChanged,
                    c.Resizer.Crop.Softness.SoftnessTop as INotifyPropertyChanged,
                    c.Resizer.Crop.Softness.SoftnessRight as INotifyPropertyChanged,
                    c.Resizer.Crop.Softness.SoftnessLeft as INotifyPropertyChanged,
                    c.Resizer.Crop.Softness.SoftnessBottom as INotifyPropertyChanged
                };
                foreach (var crop in cropSubscriptions)
                {
                    crop.PropertyChanged -= OnCropPropertyChanged;
                }

                // Sixty DPM path properties and thirty-five resizer path properties of the
                // background, ninety-five in all.
                INotifyPropertyChanged[] pathControlSubscriptions =
                {
                    c.DPM.Source.Locate.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Path.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.Source.Rotate.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Path.PathControls.Hold as INotifyPropertyChanged,
                    
                    c.DPM.Source.Spin.PathSX.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSX.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSX.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSX.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSX.PathControls.Hold as INotifyPropertyChanged,
                    
                    c.DPM.Source.Spin.PathSY.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSY.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSY.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSY.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSY.PathControls.Hold as INotifyPropertyChanged,
                    
                    c.DPM.Source.Spin.PathSZ.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSZ.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSZ.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSZ.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSZ.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.Target.Spin.PathTX.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTX.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTX.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTX.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTX.PathControls.Hold as INotifyPropertyChanged,
                    
                    c.DPM.Target.Spin.PathTY.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTY.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTY.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTY.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTY.PathControls.Hold as INotifyPropertyChanged,
                    
                    c.DPM.Target.Spin.PathTZ.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTZ.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTZ.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTZ.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTZ.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.Aspect.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Aspect.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Aspect.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Aspect.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Aspect.Path.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.Perspective.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Perspective.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Perspective.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Perspective.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Perspective.Path.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.PostLocate.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.PostLocate.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.PostLocate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.PostLocate.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.PostLocate.Path.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.CropPath.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.CropPath.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.CropPath.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.CropPath.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.CropPath.Path.PathControls.Hold as INotifyPropertyChanged,
                    //Resizer
                    c.Resizer.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.PathControl.Continuity as INotifyPropertyChanged,

                    c.Resizer.Source.Rotate.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.Source.Rotate.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.Source.Rotate.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.Source.Rotate.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.Source.Rotate.PathControl.Continuity as INotifyPropertyChanged,
                    c.Resizer.Skew.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.Skew.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.Skew.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.Skew.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.Skew.PathControl.Continuity as INotifyPropertyChanged,
                    c.Resizer.Aspect.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.Aspect.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.Aspect.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.Aspect.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.Aspect.PathControl.Continuity as INotifyPropertyChanged,
                    c.Resizer.Perspective.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.Perspective.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.Perspective.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.Perspective.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.Perspective.PathControl.Continuity as INotifyPropertyChanged,
                    c.Resizer.Crop.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.Crop.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.Crop.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.Crop.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.Crop.PathControl.Continuity as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.PathControl.Continuity as INotifyPropertyChanged,
                };
                foreach (var path in pathControlSubscriptions)
                {
                    path.PropertyChanged -= OnPathControlPropertyChanged;
                }

                // The same ten effect properties as for a keyer.
                INotifyPropertyChanged[] stateSubscriptions =
                {
                    c.DPM.Freeze.State as INotifyPropertyChanged,
                    c.DPM.Glow.Mode as INotifyPropertyChanged,
                    c.DPM.Kurl.Mode as INotifyPropertyChanged,
                    
                    c.DPM.Strobe.Enable as INotifyPropertyChanged, 
                    c.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                    c.DPM.DropShadow.Enable as INotifyPropertyChanged,
                    c.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                    c.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                    c.DPM.OutputRecursive.Mode as INotifyPropertyChanged,

                    c.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged,                  
                };
                foreach (var state in stateSubscriptions)
                {
                    state.PropertyChanged -= OnIDPMEffectStateChanged;
                }

                // Each background light's LightType is released, mirroring the subscribe side.
                foreach (var light in c.DPM.Lighting.Lights)
                {

                    var component =
                         light.Light.LightControls.LightType as INotifyPropertyChanged;

                    component.PropertyChanged -= OnIDPMEffectStateChanged;
                }


            }



            #endregion
        }

        /// <summary>
        /// Attaches all handlers for one ME. Each property group is routed to one handler:
        /// checkboxes to OnCheckBoxPropertyChanged, 3D values to OnThreeDimensionPropertyChanged,
        /// 2D values to OnTwoDimensionPropertyChanged, crop to OnCropPropertyChanged, path controls
        /// to OnPathControlPropertyChanged and effect states to OnIDPMEffectStateChanged. Resizer
        /// rotate values go to the 2D handler. Any list entry that changes here must also change in
        /// UnSubscribeToEnchiladaByME.
        /// </summary>
        private void SubscribeToEnchiladaByME(MixEffectBase me)
        {
            // This uses the same BME limit as the other loops, so an ME skipped here is also
            // skipped on unsubscribe.
            if (!MMS_Window_Model.GetInstance().EnableBMESub)
                if ((int)me.DID > (int)E_DID.E_2ME_BASE + 1) // if this is bme subscribing
                    return;
            int count = 0;

            foreach (KeyerBase keyer in me.Keyers)
            {
                // count is tested before it is increased, so with Enable8KeyerSub off, keyers 0 to
                // 5 (six in all) are subscribed and the seventh stops the loop. With it on, every
                // keyer is covered.
                if (!MMS_Window_Model.GetInstance().Enable8KeyerSub)
                    if (count > 5)
                    {
                        break;

                    }
                count++;

                #region Subscriptions

                #region iDPM Checkboxes

                // These are held as IProperty and cast on attach, so each entry must also
                // implement INotifyPropertyChanged or the cast throws InvalidCastException.
                IProperty[] iDpmCheckBoxSubscriptions = {
                    // iDPM Global / Easy Assign / Full roster checkboxes
                    keyer.DPM.EnableEasyCube, 
                    keyer.DPM.EnableGlobalAssign,
                    keyer.DPM.EnableFullRoster,

                     // iDPM Flip X/Y Front/Back Checkboxes
                    keyer.DPM.EnableFrontHorizontalReverse,
                    keyer.DPM.EnableFrontVerticalReverse,
                    keyer.DPM.EnableBackHorizontalReverse,
                    keyer.DPM.EnableBackVerticalReverse,

                    // iDPM Resizer
                    keyer.Resizer.EnableFrontHorizontalReverse,
                    keyer.Resizer.EnableFrontVerticalReverse, 
                    keyer.Resizer.EnableBackHorizontalReverse,
                    keyer.Resizer.EnableBackVerticalReverse,  
                };

                foreach (var check in iDpmCheckBoxSubscriptions)
                {
                    ((INotifyPropertyChanged)check).PropertyChanged += OnCheckBoxPropertyChanged;
                }

                #endregion

                #region ThreeDimension

                // These entries use "as", so one that does not implement INotifyPropertyChanged
                // becomes null and throws when its handler is attached.
                INotifyPropertyChanged[] threeDimensionSubscriptions =
                {
                    // iDPM Trasnform 
                    keyer.DPM.Source.Locate.X as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Y as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Z as INotifyPropertyChanged,
                    keyer.DPM.Size as INotifyPropertyChanged,
                    keyer.DPM.Source.Axis.X as INotifyPropertyChanged,
                    keyer.DPM.Source.Axis.Y as INotifyPropertyChanged,
                    keyer.DPM.Source.Axis.Z as INotifyPropertyChanged,
                    keyer.DPM.Target.Locate.X as INotifyPropertyChanged,
                    keyer.DPM.Target.Locate.Y as INotifyPropertyChanged,
                    keyer.DPM.Target.Locate.Z as INotifyPropertyChanged,
                    keyer.DPM.Target.Axis.X as INotifyPropertyChanged,
                    keyer.DPM.Target.Axis.Y as INotifyPropertyChanged,
                    keyer.DPM.Target.Axis.Z as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.X as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Y as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Z as INotifyPropertyChanged,
                    keyer.DPM.Target.Rotate.X as INotifyPropertyChanged,
                    keyer.DPM.Target.Rotate.Y as INotifyPropertyChanged,
                    keyer.DPM.Target.Rotate.Z as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.X as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.Y as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.Z as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.X as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.Y as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.Z as INotifyPropertyChanged,
                };

                // A change in any of these twenty-five values queues the same CreateThreeDMessage
                // update, whichever property sent it.
                foreach (var threeD in threeDimensionSubscriptions)
                {
                    threeD.PropertyChanged += OnThreeDimensionPropertyChanged;
                }

                #endregion

                #region TwoDimension

                INotifyPropertyChanged[] twoDimensionSubscriptions =
                {
                    // iDPM Trasnform
                    keyer.DPM.Skew.X as INotifyPropertyChanged,
                    keyer.DPM.Skew.Y as INotifyPropertyChanged,
                    keyer.DPM.Aspect.X as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Y as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Ratio as INotifyPropertyChanged,
                    keyer.DPM.Perspective.X as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Y as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Ratio as INotifyPropertyChanged,   
                    keyer.DPM.PostLocate.X as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Y as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Scale as INotifyPropertyChanged,          
                };

                // Skew, aspect, perspective and post-locate share OnTwoDimensionPropertyChanged,
                // which queues one 2D update per change.
                foreach (var twoD in twoDimensionSubscriptions)
                {
                    twoD.PropertyChanged += OnTwoDimensionPropertyChanged;
                }
                #endregion

                #region Crop

                IProperty[] cropSubscriptions =
                {   
                    //iDPM
                    keyer.DPM.Crop.Top,
                    keyer.DPM.Crop.Right,
                    keyer.DPM.Crop.Left,
                    keyer.DPM.Crop.Bottom,
                    keyer.DPM.Crop.Softness.Top,
                    keyer.DPM.Crop.Softness.Right, 
                    keyer.DPM.Crop.Softness.Left,
                    keyer.DPM.Crop.Softness.Bottom,
                    keyer.DPM.Crop.Enable,
                };

                // Crop edges, softness and the crop enable share OnCropPropertyChanged.
                foreach (var crop in cropSubscriptions)
                {
                    ((INotifyPropertyChanged)crop).PropertyChanged += OnCropPropertyChanged;
                }
                #endregion

                #region  Path Control

                // Each animated group contributes the same five path-control properties: tension,
                // bias, continuity, type and hold. Target locate and target rotate have no path
                // group in this list.
                INotifyPropertyChanged[] pathControlSubscriptions =
                {
                    keyer.DPM.Source.Locate.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Source.Locate.Path.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.Source.Rotate.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Source.Rotate.Path.PathControls.Hold as INotifyPropertyChanged,
                    
                    keyer.DPM.Source.Spin.PathSX.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSX.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSX.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSX.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSX.PathControls.Hold as INotifyPropertyChanged,
                    
                    keyer.DPM.Source.Spin.PathSY.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSY.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSY.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSY.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSY.PathControls.Hold as INotifyPropertyChanged,
                    
                    keyer.DPM.Source.Spin.PathSZ.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSZ.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSZ.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSZ.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Source.Spin.PathSZ.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.Target.Spin.PathTX.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTX.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTX.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTX.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTX.PathControls.Hold as INotifyPropertyChanged,
                    
                    keyer.DPM.Target.Spin.PathTY.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTY.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTY.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTY.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTY.PathControls.Hold as INotifyPropertyChanged,
                    
                    keyer.DPM.Target.Spin.PathTZ.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTZ.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTZ.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTZ.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Target.Spin.PathTZ.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.Aspect.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Aspect.Path.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.Perspective.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.Perspective.Path.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.PostLocate.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.PostLocate.Path.PathControls.Hold as INotifyPropertyChanged,

                    keyer.DPM.CropPath.Path.PathControls.Tension as INotifyPropertyChanged,
                    keyer.DPM.CropPath.Path.PathControls.Bias as INotifyPropertyChanged,
                    keyer.DPM.CropPath.Path.PathControls.Continuity as INotifyPropertyChanged,
                    keyer.DPM.CropPath.Path.PathControls.Type as INotifyPropertyChanged,
                    keyer.DPM.CropPath.Path.PathControls.Hold as INotifyPropertyChanged,
                };

                // All sixty path properties queue the same path-control update, and any of them
                // can also end the resubscription timing if it is lastPropertySubscribed.
                foreach (var path in pathControlSubscriptions)
                {
                    path.PropertyChanged += OnPathControlPropertyChanged;
                }

                #endregion

                #region State

                // On/off and mode properties of the effects go to OnIDPMEffectStateChanged, which
                // rebuilds the effect state from the whole selection rather than from the one
                // property that changed.
                INotifyPropertyChanged[] stateSubscriptions =
                {
                    keyer.DPM.Freeze.State as INotifyPropertyChanged,
                    keyer.DPM.Glow.Mode as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Mode as INotifyPropertyChanged,
                    
                    keyer.DPM.Strobe.Enable as INotifyPropertyChanged, 
                    keyer.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                    keyer.DPM.DropShadow.Enable as INotifyPropertyChanged,
                    keyer.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutputRecursive.Mode as INotifyPropertyChanged, 

                    keyer.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged,
           
                };

                foreach (var state in stateSubscriptions)
                {
                    state.PropertyChanged += OnIDPMEffectStateChanged;
                }

                // Each light's type change is handled like an effect on/off change.
                foreach (var light in keyer.DPM.Lighting.Lights)
                {

                    // A light whose LightType does not implement INotifyPropertyChanged becomes
                    // null here and throws on the next line.
                    var component =
                         light.Light.LightControls.LightType as INotifyPropertyChanged;

                    component.PropertyChanged += OnIDPMEffectStateChanged;
                }

                #endregion
                #endregion
            }

            #region Partition Subscription

            // Partitions are not subject to the keyer limit; every partition of the ME is
            // subscribed.
            foreach (Partition partition in me.Partitions)
            {
                // Partitions have the same twenty-five 3D values as keyers, read from GlobalSource
                // and GlobalTarget instead of Source and Target.
                INotifyPropertyChanged[] partitionThreeDSubscriptions =
                {
                    partition.GlobalSource.Locate.X as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Y as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Z as INotifyPropertyChanged,
                    partition.Size as INotifyPropertyChanged,
                    partition.GlobalSource.Axis.X as INotifyPropertyChanged,
                    partition.GlobalSource.Axis.Y as INotifyPropertyChanged,
                    partition.GlobalSource.Axis.Z as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.X as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Y as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Z as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.X as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.Y as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.Z as INotifyPropertyChanged,
                    partition.GlobalTarget.Locate.X as INotifyPropertyChanged,
                    partition.GlobalTarget.Locate.Y as INotifyPropertyChanged,
                    partition.GlobalTarget.Locate.Z as INotifyPropertyChanged,
                    partition.GlobalTarget.Axis.X as INotifyPropertyChanged,
                    partition.GlobalTarget.Axis.Y as INotifyPropertyChanged,
                    partition.GlobalTarget.Axis.Z as INotifyPropertyChanged,
                    partition.GlobalTarget.Rotate.X as INotifyPropertyChanged,
                    partition.GlobalTarget.Rotate.Y as INotifyPropertyChanged,
                    partition.GlobalTarget.Rotate.Z as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.X as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.Y as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.Z as INotifyPropertyChanged,
                };

                foreach (var threeD in partitionThreeDSubscriptions)
                {
                    threeD.PropertyChanged += OnThreeDimensionPropertyChanged;
                }

                #region perspection
                // Only the partition's global perspective is subscribed as a 2D value; partitions
                // get no skew, aspect or post-locate handlers here.
                partition.GlobalPerspective.X.PropertyChanged += OnTwoDimensionPropertyChanged;
                partition.GlobalPerspective.Y.PropertyChanged += OnTwoDimensionPropertyChanged;
                partition.GlobalPerspective.Ratio.PropertyChanged += OnTwoDimensionPropertyChanged;
                #endregion

                // Nine partition path groups: source locate and rotate, three source spin axes,
                // three target spin axes and global perspective; no target locate or rotate path
                // is subscribed.
                INotifyPropertyChanged[] partitionPathControlSubscriptions =
                {
                    partition.GlobalSource.Locate.Path.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Path.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Path.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalSource.Locate.Path.PathControls.Hold as INotifyPropertyChanged,
    
                    partition.GlobalSource.Rotate.Path.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Path.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Path.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalSource.Rotate.Path.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalSource.Spin.PathSX.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSX.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSX.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSX.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSX.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalSource.Spin.PathSY.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSY.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSY.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSY.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSY.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalSource.Spin.PathSZ.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSZ.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSZ.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSZ.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalSource.Spin.PathSZ.PathControls.Hold as INotifyPropertyChanged,

                    partition.GlobalTarget.Spin.PathTX.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTX.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTX.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTX.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTX.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalTarget.Spin.PathTY.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTY.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTY.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTY.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTY.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalTarget.Spin.PathTZ.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTZ.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTZ.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTZ.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalTarget.Spin.PathTZ.PathControls.Hold as INotifyPropertyChanged,
                    
                    partition.GlobalPerspective.Path.PathControls.Tension as INotifyPropertyChanged,
                    partition.GlobalPerspective.Path.PathControls.Bias as INotifyPropertyChanged,
                    partition.GlobalPerspective.Path.PathControls.Continuity as INotifyPropertyChanged,
                    partition.GlobalPerspective.Path.PathControls.Type as INotifyPropertyChanged,
                    partition.GlobalPerspective.Path.PathControls.Hold as INotifyPropertyChanged,
                    
                };

                foreach (var path in partitionPathControlSubscriptions)
                {
                    path.PropertyChanged += OnPathControlPropertyChanged;
                }

            }

            #endregion

            #region Resizer Subscription

            // This repeats the same six-keyer limit as the DPM loop above, so resizer handlers
            // cover the same keyers.
            int id = 0;
            foreach (var keyer in me.Keyers)
            {
                if (!MMS_Window_Model.GetInstance().Enable8KeyerSub)
                    if (id > 5)
                    {
                        break;
                    }
                id++;
                // The resizer checkbox list holds one entry, GlobalEnable, attached to
                // OnCheckBoxPropertyChanged.
                INotifyPropertyChanged[] resizerCheckBoxSubscriptions =
                {
                    keyer.Resizer.GlobalEnable as INotifyPropertyChanged,
                };

                foreach (var resizerCheck in resizerCheckBoxSubscriptions)
                {
                    resizerCheck.PropertyChanged += OnCheckBoxPropertyChanged;
                }

                #region TwoDimension

                // Resizer rotate is routed to the 2D handler, unlike DPM rotate, which goes to the
                // 3D handler, so a resizer rotation change queues a 2D update.
                keyer.Resizer.Source.Rotate.X.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.Source.Rotate.Y.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.Source.Rotate.Z.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.Skew.X.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.Skew.Y.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.Aspect.X.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.Aspect.Y.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.Aspect.Ratio.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.Perspective.X.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.Perspective.Y.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.Perspective.Ratio.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.ScreenUnit.X.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.ScreenUnit.Y.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.ScreenUnit.Z.PropertyChanged += OnTwoDimensionPropertyChanged;
                keyer.Resizer.ScreenUnit.Size.PropertyChanged += OnTwoDimensionPropertyChanged;

                #endregion

                #region Crop

                // ResizerCropOn and the resizer's edge and softness values share the crop handler
                // with the DPM crop.
                keyer.Resizer.Crop.ResizerCropOn.PropertyChanged += OnCropPropertyChanged;
                keyer.Resizer.Crop.Edge.Left.PropertyChanged += OnCropPropertyChanged;
                keyer.Resizer.Crop.Edge.Top.PropertyChanged += OnCropPropertyChanged;
                keyer.Resizer.Crop.Edge.Right.PropertyChanged += OnCropPropertyChanged;
                keyer.Resizer.Crop.Edge.Bottom.PropertyChanged += OnCropPropertyChanged;
                keyer.Resizer.Crop.Softness.SoftnessBottom.PropertyChanged += OnCropPropertyChanged;
                keyer.Resizer.Crop.Softness.SoftnessLeft.PropertyChanged += OnCropPropertyChanged;
                keyer.Resizer.Crop.Softness.SoftnessRight.PropertyChanged += OnCropPropertyChanged;
                keyer.Resizer.Crop.Softness.SoftnessTop.PropertyChanged += OnCropPropertyChanged;

                #endregion

                #region PathControl

                // The resizer has one path control for its main transform plus one each for
                // rotate, skew, aspect, perspective, crop and background colour, thirty-five
                // properties in all.
                keyer.Resizer.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;

                keyer.Resizer.Source.Rotate.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Source.Rotate.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Source.Rotate.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Source.Rotate.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Source.Rotate.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Skew.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Skew.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Skew.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Skew.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Skew.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Aspect.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Aspect.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Aspect.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Aspect.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Aspect.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Perspective.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Perspective.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Perspective.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Perspective.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Perspective.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Crop.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Crop.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Crop.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Crop.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.Crop.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.BkgdColor.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.BkgdColor.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.BkgdColor.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.BkgdColor.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                keyer.Resizer.BkgdColor.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                #endregion

                #region State
                // EdgePinOn is the single resizer property treated as an effect state, so turning
                // it on or off rebuilds the effect state of the selection.
                keyer.Resizer.Edge.EdgePinOn.PropertyChanged += OnIDPMEffectStateChanged;
                #endregion
            }

            #endregion

            #region Keyer Fill Subscription

            // Backgrounds without a DPM get no handlers at all, including their resizer ones.
            foreach (var bkgd in me.Bkgds)
            {
                var c = (Bkgd)bkgd;
                if (c.DPM == null)
                    continue;

                // Background checkboxes combine the DPM checkboxes with the resizer's background,
                // crop and global enables, all sent to OnCheckBoxPropertyChanged. The cast in the
                // loop requires each to implement INotifyPropertyChanged.
                IProperty[] keyerFillCheckBoxSubscriptions =
                {
                    c.DPM.EnableEasyCube, 
                    c.DPM.EnableGlobalAssign,
                    c.DPM.EnableFullRoster,
                    //iDPM flip x/y
                    c.DPM.EnableFrontHorizontalReverse,
                    c.DPM.EnableFrontVerticalReverse,
                    c.DPM.EnableBackHorizontalReverse,
                    c.DPM.EnableBackVerticalReverse,

                    c.Resizer.BkgdColor.ResizerBkgdOn, 
                    c.Resizer.Crop.ResizerCropOn,
                    c.Resizer.GlobalEnable 
                };
                foreach (var keyerFillCheck in keyerFillCheckBoxSubscriptions)
                {
                    ((INotifyPropertyChanged)keyerFillCheck).PropertyChanged += OnCheckBoxPropertyChanged;
                }

                INotifyPropertyChanged[] threeDimensionSubscriptions =
                {
                    c.DPM.Source.Locate.X as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Y as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Z as INotifyPropertyChanged,
                    c.DPM.Size as INotifyPropertyChanged,
                    c.DPM.Source.Axis.X as INotifyPropertyChanged,
                    c.DPM.Source.Axis.Y as INotifyPropertyChanged,
                    c.DPM.Source.Axis.Z as INotifyPropertyChanged,
                    c.DPM.Target.Locate.X as INotifyPropertyChanged,
                    c.DPM.Target.Locate.Y as INotifyPropertyChanged,
                    c.DPM.Target.Locate.Z as INotifyPropertyChanged,
                    c.DPM.Target.Axis.X as INotifyPropertyChanged,
                    c.DPM.Target.Axis.Y as INotifyPropertyChanged,
                    c.DPM.Target.Axis.Z as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.X as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Y as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Z as INotifyPropertyChanged,
                    c.DPM.Target.Rotate.X as INotifyPropertyChanged,
                    c.DPM.Target.Rotate.Y as INotifyPropertyChanged,
                    c.DPM.Target.Rotate.Z as INotifyPropertyChanged,
                    c.DPM.Source.Spin.X as INotifyPropertyChanged,
                    c.DPM.Source.Spin.Y as INotifyPropertyChanged,
                    c.DPM.Source.Spin.Z as INotifyPropertyChanged,
                    c.DPM.Target.Spin.X as INotifyPropertyChanged,
                    c.DPM.Target.Spin.Y as INotifyPropertyChanged,
                    c.DPM.Target.Spin.Z as INotifyPropertyChanged,
                    
                };
                foreach (var threeD in threeDimensionSubscriptions)
                {
                    threeD.PropertyChanged += OnThreeDimensionPropertyChanged;
                }

                // Background resizer rotate contributes only X and Y here, while keyer resizers
                // also subscribe Z.
                INotifyPropertyChanged[] twoDimensionSubscriptions =
                {
                    c.DPM.Skew.X as INotifyPropertyChanged,
                    c.DPM.Skew.Y as INotifyPropertyChanged,
                    c.DPM.Aspect.X as INotifyPropertyChanged,
                    c.DPM.Aspect.Y as INotifyPropertyChanged,
                    c.DPM.Aspect.Ratio as INotifyPropertyChanged,
                    c.DPM.Perspective.X as INotifyPropertyChanged,
                    c.DPM.Perspective.Y as INotifyPropertyChanged,
                    c.DPM.Perspective.Ratio as INotifyPropertyChanged,   
                    c.DPM.PostLocate.X as INotifyPropertyChanged,
                    c.DPM.PostLocate.Y as INotifyPropertyChanged,
                    c.DPM.PostLocate.Scale as INotifyPropertyChanged, 
                     //Resizer
                    c.Resizer.Source.Rotate.X as INotifyPropertyChanged,
                    c.Resizer.Source.Rotate.Y as INotifyPropertyChanged,
                    c.Resizer.Skew.X as INotifyPropertyChanged,
                    c.Resizer.Skew.Y as INotifyPropertyChanged,
                    c.Resizer.Aspect.X as INotifyPropertyChanged,
                    c.Resizer.Aspect.Y as INotifyPropertyChanged,
                    c.Resizer.Aspect.Ratio as INotifyPropertyChanged,
                    c.Resizer.Perspective.X as INotifyPropertyChanged,
                    c.Resizer.Perspective.Y as INotifyPropertyChanged,
                    c.Resizer.Perspective.Ratio as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.Hue as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.Saturation as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.Brightness as INotifyPropertyChanged,
                    c.Resizer.ScreenUnit.X as INotifyPropertyChanged,
                    c.Resizer.ScreenUnit.Y as INotifyPropertyChanged,
                    c.Resizer.ScreenUnit.Z as INotifyPropertyChanged,
                    c.Resizer.ScreenUnit.Size as INotifyPropertyChanged,
                    
                };
                foreach (var twoD in twoDimensionSubscriptions)
                {
                    twoD.PropertyChanged += OnTwoDimensionPropertyChanged;
                }

                // The background's DPM crop and resizer crop are mixed in one list; the cast below
                // throws InvalidCastException for any entry that does not implement
                // INotifyPropertyChanged.
                IProperty[] cropSubscriptions =
                {
                    //iDPM
                    c.DPM.Crop.Top,
                    c.DPM.Crop.Right,
                    c.DPM.Crop.Left,
                    c.DPM.Crop.Bottom,
                    c.DPM.Crop.Softness.Top,
                    c.DPM.Crop.Softness.Right, 
                    c.DPM.Crop.Softness.Left,
                    c.DPM.Crop.Softness.Bottom,
                    c.DPM.Crop.Enable
                    ,
                    //Resizer
                    c.Resizer.Crop.Edge.Left,
                    c.Resizer.Crop.Edge.Top,
                    c.Resizer.Crop.Edge.Right,
                    c.Resizer.Crop.Edge.Bottom,
                    c.Resizer.Crop.Softness.SoftnessTop,
                    c.Resizer.Crop.Softness.SoftnessRight,
                    c.Resizer.Crop.Softness.SoftnessLeft,
                    c.Resizer.Crop.Softness.SoftnessBottom
                };
                foreach (var crop in cropSubscriptions)
                {
                    ((INotifyPropertyChanged)crop).PropertyChanged += OnCropPropertyChanged;
                }


                // Backgrounds get both DPM and resizer path controls in this single list, all
                // routed to OnPathControlPropertyChanged.
                INotifyPropertyChanged[] pathControlSubscriptions =
                {
                    c.DPM.Source.Locate.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Source.Locate.Path.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.Source.Rotate.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Source.Rotate.Path.PathControls.Hold as INotifyPropertyChanged,
                    
                    c.DPM.Source.Spin.PathSX.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSX.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSX.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSX.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSX.PathControls.Hold as INotifyPropertyChanged,
                    
                    c.DPM.Source.Spin.PathSY.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSY.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSY.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSY.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSY.PathControls.Hold as INotifyPropertyChanged,
                    
                    c.DPM.Source.Spin.PathSZ.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSZ.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSZ.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSZ.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Source.Spin.PathSZ.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.Target.Spin.PathTX.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTX.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTX.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTX.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTX.PathControls.Hold as INotifyPropertyChanged,
                    
                    c.DPM.Target.Spin.PathTY.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTY.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTY.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTY.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTY.PathControls.Hold as INotifyPropertyChanged,
                    
                    c.DPM.Target.Spin.PathTZ.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTZ.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTZ.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTZ.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Target.Spin.PathTZ.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.Aspect.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Aspect.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Aspect.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Aspect.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Aspect.Path.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.Perspective.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.Perspective.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.Perspective.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.Perspective.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.Perspective.Path.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.PostLocate.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.PostLocate.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.PostLocate.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.PostLocate.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.PostLocate.Path.PathControls.Hold as INotifyPropertyChanged,

                    c.DPM.CropPath.Path.PathControls.Tension as INotifyPropertyChanged,
                    c.DPM.CropPath.Path.PathControls.Bias as INotifyPropertyChanged,
                    c.DPM.CropPath.Path.PathControls.Continuity as INotifyPropertyChanged,
                    c.DPM.CropPath.Path.PathControls.Type as INotifyPropertyChanged,
                    c.DPM.CropPath.Path.PathControls.Hold as INotifyPropertyChanged,

                     //Resizer
                    c.Resizer.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.PathControl.Continuity as INotifyPropertyChanged,

                    c.Resizer.Source.Rotate.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.Source.Rotate.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.Source.Rotate.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.Source.Rotate.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.Source.Rotate.PathControl.Continuity as INotifyPropertyChanged,
                    c.Resizer.Skew.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.Skew.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.Skew.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.Skew.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.Skew.PathControl.Continuity as INotifyPropertyChanged,
                    c.Resizer.Aspect.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.Aspect.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.Aspect.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.Aspect.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.Aspect.PathControl.Continuity as INotifyPropertyChanged,
                    c.Resizer.Perspective.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.Perspective.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.Perspective.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.Perspective.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.Perspective.PathControl.Continuity as INotifyPropertyChanged,
                    c.Resizer.Crop.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.Crop.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.Crop.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.Crop.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.Crop.PathControl.Continuity as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.PathControl.Bias as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.PathControl.Type as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.PathControl.Hold as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.PathControl.Tension as INotifyPropertyChanged,
                    c.Resizer.BkgdColor.PathControl.Continuity as INotifyPropertyChanged,
                };
                foreach (var path in pathControlSubscriptions)
                {
                    path.PropertyChanged += OnPathControlPropertyChanged;
                }

                INotifyPropertyChanged[] stateSubscriptions =
                {
                    c.DPM.Freeze.State as INotifyPropertyChanged,
                    c.DPM.Glow.Mode as INotifyPropertyChanged,
                    c.DPM.Kurl.Mode as INotifyPropertyChanged,
                    
                    c.DPM.Strobe.Enable as INotifyPropertyChanged, 
                    c.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                    c.DPM.DropShadow.Enable as INotifyPropertyChanged,
                    c.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                    c.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                    c.DPM.OutputRecursive.Mode as INotifyPropertyChanged,

                    c.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged,                  
                };
                foreach (var state in stateSubscriptions)
                {
                    state.PropertyChanged += OnIDPMEffectStateChanged;
                }

                foreach (var light in c.DPM.Lighting.Lights)
                {

                    var component =
                         light.Light.LightControls.LightType as INotifyPropertyChanged;

                    component.PropertyChanged += OnIDPMEffectStateChanged;
                }

                
            }



            #endregion

            #region Partition Resizer Subscription

            foreach (Partition partition in me.Partitions)
            {
                // Partition resizers get no crop value handlers and no EdgePinOn handler; only
                // their crop path controls are watched.
                partition.Resizer.ScreenUnit.X.PropertyChanged += OnTwoDimensionPropertyChanged;
                partition.Resizer.ScreenUnit.Y.PropertyChanged += OnTwoDimensionPropertyChanged;
                partition.Resizer.ScreenUnit.Z.PropertyChanged += OnTwoDimensionPropertyChanged;
                partition.Resizer.ScreenUnit.Size.PropertyChanged += OnTwoDimensionPropertyChanged;

                partition.Resizer.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                partition.Resizer.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                partition.Resizer.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                partition.Resizer.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                partition.Resizer.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                partition.Resizer.Crop.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                partition.Resizer.Crop.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                partition.Resizer.Crop.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                partition.Resizer.Crop.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                partition.Resizer.Crop.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;

                // This is overwritten for every partition of every ME that gets subscribed, so it
                // ends up as the last partition of whichever ME was subscribed last.
                // SubscribeKeyeFirstTime walks the ME list from the highest index down, so after
                // that pass it belongs to the lowest-index ME that qualified. A later avatar
                // change that subscribes another ME moves it again.
                lastPropertySubscribed = partition.Resizer.Crop.PathControl.Continuity as DeviceProperty;

                // With IsExtrasOn off, a partition's resizer gets only screen-unit, main path and
                // crop path handlers. Rotate, skew, aspect, perspective and background colour
                // follow only with extras on.
                if (MMS_Window_Model.GetInstance().IsExtrasOn)
                {
                    partition.Resizer.Source.Rotate.X.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.Source.Rotate.Y.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.Source.Rotate.Z.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.Skew.X.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.Skew.Y.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.Aspect.X.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.Aspect.Y.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.Aspect.Ratio.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.Perspective.X.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.Perspective.Y.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.Perspective.Ratio.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.BkgdColor.ResizerBkgdOn.PropertyChanged += OnCheckBoxPropertyChanged;
                    partition.Resizer.BkgdColor.Hue.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.BkgdColor.Brightness.PropertyChanged += OnTwoDimensionPropertyChanged;
                    partition.Resizer.BkgdColor.Saturation.PropertyChanged += OnTwoDimensionPropertyChanged;

                    partition.Resizer.Source.Rotate.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Source.Rotate.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Source.Rotate.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Source.Rotate.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Source.Rotate.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Skew.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Skew.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Skew.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Skew.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Skew.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Aspect.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Aspect.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Aspect.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Aspect.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Aspect.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Perspective.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Perspective.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Perspective.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Perspective.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.Perspective.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.BkgdColor.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.BkgdColor.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.BkgdColor.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.BkgdColor.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    partition.Resizer.BkgdColor.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                }
            }

            #endregion
        }

        #endregion

        #region Event Handlers
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sender must be a Selector. A selection without an iDPMTabViewModel, as on the
            // first call from InitializeContentManager, does nothing.
            var selector = sender as Selector;
            var selectedItem = selector.SelectedItem as iDPMTabViewModel;
            if (selectedItem != null)
            {
                if (_POUTabContentManager != null)
                {
                    // Handlers move from the old tab to the new one before the new content is
                    // shown, so the view model already reflects the new tab.
                    TabChangedHelper(_POUTabContentManager.currentTab, selectedItem);
                    _POUTabContentManager.ShowAsynchronous(selectedItem);
                }
            }
        }

        /// <summary>
        /// Attached to each watched ME avatar. Senders that are not DeviceProperty are ignored, so
        /// only avatar changes from device properties can add or remove an ME.
        /// </summary>
        private void OnUpdateAvatar(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty prop = sender as DeviceProperty;
            if (prop != null)
            {
                // The sender's DID is passed on, and initMEKeyers turns it into an ME index.
                int incarnationIndex = (int)prop.DID;
                initMEKeyers(incarnationIndex);
            }
        }

        /// <summary>
        /// Public entry that re-evaluates one ME and attaches or detaches its handlers to match.
        /// Nothing happens until both its avatar and its enabled state have values, so a
        /// notification that arrives before both are set leaves the ME unchanged.
        /// </summary>
        public void initMEKeyers(int meIndex)
        {
            int MEID;

            // The DID is turned into E_DID by parsing its number as text, and GetMEID maps it to
            // the index into SystemResources.Frame.ME.
            CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), meIndex.ToString()), out MEID, true);
            if (SystemResources.Frame.ME[MEID].MEAvatar.Property != null &&
                SystemResources.Frame.ME[MEID].IsEnabled.Property != null)
            {
                
                // The avatar text must name an eMEincarnation member, as in the first pass; any
                // other text throws to the caller.
                var incarnation = (eMEincarnation)Enum.Parse(typeof(eMEincarnation), SystemResources.Frame.ME[MEID].MEAvatar.Property.ToString());
                bool MEstate = Convert.ToBoolean(SystemResources.Frame.ME[MEID].IsEnabled.Property);
                // This applies the same rule as SubscribeKeyeFirstTime. An ME whose avatar becomes
                // Undefined, or which is disabled, loses its handlers. One that becomes valid
                // gains them. The list check keeps repeated notifications from doing anything
                // twice.
                if (incarnation == eMEincarnation.Undefined || !MEstate)
                {
                    if (iListMESubscribtion.Contains(MEID))
                    {
                        // UnSubscribeByME applies the BME limit, so for a BME with EnableBMESub
                        // off it detaches nothing, while the index still leaves the list;
                        // SubscribeByME behaves the same way when adding.
                        UnSubscribeByME(SystemResources.Frame.ME[MEID]);
                        iListMESubscribtion.Remove(MEID);
                    }
                }
                else
                {
                    if (!iListMESubscribtion.Contains(MEID))
                    {
                        iListMESubscribtion.Add(MEID);
                        SubscribeByME(SystemResources.Frame.ME[MEID]);
                    }
                }
            }
        }

        /// <summary>
        /// Both source/target tab controls share this handler: index 0 is Source and index 1 is
        /// Target, in XAML order.
        /// </summary>
        private void OnSourceTargetSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A sender that is not a Selector leaves selector null and the next line throws.
            var selector = sender as Selector;
            ViewModel.SourceTargetIndex = selector.SelectedIndex;
        }

        #endregion

        #region Methods

        private void TabChangedHelper(iDPMTabViewModel current, iDPMTabViewModel changedTo)
        {
            // Handlers are removed from the outgoing selection manager first, so a hidden tab's
            // master-key or assignment changes no longer reach the page. Passing null on either
            // side only attaches or only detaches.
            if (current != null)
            {
                current.selectionManager.PropertyChanged -= OnMasterKeyChanged;
                current.selectionManager.AssignedListEvent -= OnAssignedListChanged;
            }

            if (changedTo != null)
            {
                changedTo.selectionManager.PropertyChanged += OnMasterKeyChanged;
                changedTo.selectionManager.AssignedListEvent += OnAssignedListChanged;

                // The new tab's type, master key and effect state are pushed at once, because no
                // change event will arrive for values that are already set.
                ViewModel.UpdateTabSelection(changedTo.ContentType);
                // The master key and assignment list come from changedTo's own selection manager,
                // so they are correct even when this runs before the content manager makes that
                // tab current, as it does from OnTabSelectionChanged.
                ViewModel.UpdateMasterKey(changedTo.selectionManager.MasterKey);
                ViewModel.UpdateEffectState(changedTo.selectionManager.AssignedList);
            }

        }

        /// <summary>
        /// Takes a plain RoutedEventArgs, unlike the command handlers below, and does not use its
        /// sender or event data.
        /// </summary>
        protected void OnExecuteAdjustPath(object sender, RoutedEventArgs e)
        {
            try
            {

                // The path adjustment is queued through UIUpdater like every other display update,
                // and any failure is logged rather than thrown.
                var message = _uiUpdateMessageFactory.CreateAdjustPathMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        private void OnExecuteCheckedChanged(object sender, ExecutedRoutedEventArgs e)
        {
            // A parameter that is not an iDPMCheckBoxModel leaves param null, and the first
            // selected item then throws; with no selected items nothing is written at all.
            var param = e.Parameter as iDPMCheckBoxModel;

            foreach (var ki in SelectedItems)
            {
                // The model's IsChecked still holds the state before the click, so each selected
                // item is set to its opposite.
                ki.SetPropertyByEnum(ViewModel.iDPMHelper, param.Type, !param.IsChecked);
            }
        }

        /// <summary>
        /// For example, with two keyers selected, ClearXForm calls ClearXForm on each of them in
        /// selection order. With an empty selection neither case does anything.
        /// </summary>
        private void OnExecuteClearCmd(object sender, ExecutedRoutedEventArgs e)
        {
            var param = e.Parameter as iDPMCheckBoxModel;
            // Only ClearAll and ClearXForm do anything; any other type is ignored.
            switch (param.Type)
            {
                case iDPMFrFeature.ClearAll:
                    foreach (var item in SelectedItems)
                    {
                        item.ClearAll();
                    }
                    break;
                case iDPMFrFeature.ClearXForm:
                    foreach (var item in SelectedItems)
                    {
                        item.ClearXForm();
                    }
                    break;
            }
        }

        /// <summary>
        /// For example, Curve looks up DPM_TRSM_PATH_TYPE and sends the Int16 code 3, while
        /// PathHold with IsChecked true sends false to DPM_TRSM_PATH_HOLD. In every case the value
        /// reaches each selected item through SetPathControl.
        /// </summary>
        private void OnExecutePathControlType(object sender, ExecutedRoutedEventArgs e)
        {
            var param = e.Parameter as iDPMCheckBoxModel;
            Object value = null;
            // The dictionary indexer throws KeyNotFoundException for any feature other than
            // PathHold, Linear, SLinear or Curve.
            E_PID pid = PathControlLookUpDic[param.Type];
            if (param.Type == iDPMFrFeature.PathHold)
            {

                // Hold is sent as the opposite of the model's IsChecked.
                value = !param.IsChecked;

            }
            else
            {
                // The three path types share one PID and differ only by the Int16 code from
                // PathTypeLookUpDic: Linear 1, SLinear 2, Curve 3.
                value = PathTypeLookUpDic[param.Type];
            }
            // Path type and hold are never restricted to Z, so isZOnly is false here.
            SetPathControl(pid, value, null, false); //Pathsettings
        }

        /// <summary>
        /// The chosen axis is stored on the view model first, so the path-control message queued at
        /// the end reflects it.
        /// </summary>
        private void OnExecutePathControlAxis(object sender, ExecutedRoutedEventArgs e)
        {
            var param = e.Parameter as iDPMSpinAxisModel;
            ViewModel.SpinAxisType = param.Type;
            // Choosing the "All" spin axis writes the master key's current path settings to every
            // selected item. Tension, continuity and bias are sent with the Z-only flag; hold and
            // type are sent without it. If the master key has no path control for PCMasterParam,
            // nothing is written, but the display update is still queued.
            if (ViewModel.SpinAxisType == iDPMSpinAxis.All)
            {
                // The master key's current values are read back and written to every selected
                // item, including the master key itself if it is part of the selection.
                var pc = ViewModel.MasterKey.GetPathControlByEnum(ViewModel.iDPMHelper, ViewModel.PCMasterParam);
                if (pc != null)
                {
                    SetPathControl(pc.Tension.PID, pc.Tension.Property, null, true);
                    SetPathControl(pc.Continuity.PID, pc.Continuity.Property, null, true);
                    SetPathControl(pc.Bias.PID, pc.Bias.Property, null, true);

                    SetPathControl(pc.Hold.PID, pc.Hold.Property, null, false);
                    SetPathControl(pc.Type.PID, pc.Type.Property, null, false);
                }
            }
            // The path-control display is refreshed whichever axis was chosen, so the view shows
            // the new axis even when nothing was written.
            var message = _uiUpdateMessageFactory.CreateUpdatePathControlMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// For example, with TransSrcLocate as master, a first Curve press sets Curve and keeps
        /// PreviousMaster at TransSrcLocate; a second press restores TransSrcLocate. A null
        /// parameter does nothing.
        /// </summary>
        private void OnExecuteParamGrpSelect(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter == null)
                return;
            // A parameter of another type throws InvalidCastException here.
            iDPMFrFeature type = ((iDPMParamModel)e.Parameter).Type;

            // Pressing Curve while Curve is already the master toggles back to the parameter that
            // was active before. PreviousMaster never records Curve, so the toggle always leaves
            // Curve.
            if (ViewModel.MasterParam == iDPMFrFeature.Curve && type == iDPMFrFeature.Curve)
            {
                if (ViewModel.CurrTabPage == DPMContent.ResizerKeyer)
                {
                    // ClearXForm is not a parameter to return to, so each tab substitutes its own
                    // default: ResizerXform on the resizer tab and TransSrcLocate elsewhere.
                    if (ViewModel.PreviousMaster == iDPMFrFeature.ClearXForm)
                        ViewModel.PreviousMaster = iDPMFrFeature.ResizerXform;
                }
                else
                {
                    if (ViewModel.PreviousMaster == iDPMFrFeature.ClearXForm)
                        ViewModel.PreviousMaster = iDPMFrFeature.TransSrcLocate;
                }
                ViewModel.MasterParam = ViewModel.PreviousMaster;

            }
            else
            {
                ViewModel.MasterParam = type;
                // Every non-Curve choice is remembered so that a later second press of Curve can
                // return to it.
                if (type != iDPMFrFeature.Curve)
                    ViewModel.PreviousMaster = ViewModel.MasterParam;

                // Knobs are only switched on here, and only when the group exists in ParamGroup
                // and is enabled. This handler never switches them off.
                if (ViewModel.ParamGroup.ContainsKey(ViewModel.MasterParam) && ViewModel.ParamGroup[ViewModel.MasterParam].IsEnabled)
                {
                    ViewModel.IsKnobEnabled = true;
                }
            }


        }

        /// <summary>
        /// The master key is re-read from the current tab's selection manager rather than taken
        /// from the event.
        /// </summary>
        private void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any PropertyChanged from the selection manager lands here, whatever property name it
            // carries, and it reads currentTab, which must not be null at that moment.
            ViewModel.UpdateMasterKey(_POUTabContentManager.currentTab.selectionManager.MasterKey);
        }

        private void OnIDPMEffectStateChanged(object sender, PropertyChangedEventArgs e)
        {
            // Effect on/off changes and assignment changes both rebuild the effect state from the
            // full current selection.
            if (_POUTabContentManager.currentTab == null) return;
            var message = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// This handler has no currentTab check; SelectedItems throws if there is no current tab
        /// when an assignment changes.
        /// </summary>
        private void OnAssignedListChanged(object sender, EventArgs e)
        {
            var message = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// The sender and event data are not used; any 2D change queues the same full 2D update for
        /// the page.
        /// </summary>
        private void OnTwoDimensionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Handlers can fire before the content manager has a current tab. They never touch
            // controls themselves; they queue a message for UIUpdater.
            if (_POUTabContentManager.currentTab != null)
            {
                var message = _uiUpdateMessageFactory.CreateUpdateTwoDMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// As with 2D changes, the sender is ignored and one 3D update message is queued per
        /// change, so a burst of changes queues a burst of messages.
        /// </summary>
        private void OnThreeDimensionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                var message = _uiUpdateMessageFactory.CreateThreeDMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Queues the path-control update, then checks whether this change ends the resubscription
        /// timing. For example, if the last partition resizer's crop-path continuity changes 350 ms
        /// after Resubscribe, the log reads Duration 350 ms and later changes log nothing.
        /// </summary>
        private void OnPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                var message = _uiUpdateMessageFactory.CreateUpdatePathControlMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }

            try
            {
                DeviceProperty prop = sender as DeviceProperty;
                // Only the first change of lastPropertySubscribed after Resubscribe is timed.
                // initializing is cleared here, so later changes of the same property log nothing
                // until Resubscribe sets the flag again. The logged span is the time in
                // milliseconds since Resubscribe restarted the stopwatch. Reset both stops and
                // zeroes it.
                if (initializing && prop == lastPropertySubscribed)
                {
                    long span = stopwatch.ElapsedMilliseconds;
                    stopwatch.Reset();
                    initializing = false;
                    LogManager.Warn(String.Format("Received Last Issue Message for the iDPM Transform Page.  Duration {0} ms", span));

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }


        /// <summary>
        /// Crop changes from DPM, resizer and background properties all queue the same crop update.
        /// </summary>
        private void OnCropPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                var message = _uiUpdateMessageFactory.CreateUpdateCropMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Checkbox changes from every source queue one feature update for the page; the sender
        /// does not choose which feature is refreshed.
        /// </summary>
        private void OnCheckBoxPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                var message = _uiUpdateMessageFactory.CreateFeatureUpdateMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// dataType is passed through unchanged, so a non-null type reaches each item's
        /// SetPathControl. With no selected items, only the flag is set and cleared.
        /// </summary>
        private void SetPathControl(E_PID pid, Object value, Type dataType, Boolean isZOnly)
        {
            // iDPMHelper reads isZOnly while each item applies the path control, so it is true
            // only for the length of the loop and is set back to false afterwards.
            ViewModel.isZOnly = isZOnly;
            foreach (iDPMMECommonModel ctrl in SelectedItems)
                ctrl.SetPathControl(ViewModel.iDPMHelper, pid, value, dataType);

            // This restores the default so that later calls made without this helper see false.
            ViewModel.isZOnly = false;
        }
        
        /// <summary>
        /// Handles a mouse click on a knob: the knob becomes the master knob and, when allowed, the
        /// keypad opens for it. The sender must be an MMS_Knob_Control; otherwise the direct cast
        /// or the KnobProperty access throws.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            // The sender is remembered so the keypad handlers know which knob's value feed to
            // attach and detach.
            _currentKeypadKnob = sender as MMS_Knob_Control;
            var senderElement = (FrameworkElement)sender;
            var senderKnobControl = sender as MMS_Knob_Control;
            // prop is null when KnobProperty is not a DeviceProperty; it is still stored in the
            // keypad Tag, and the Enter and Trim handlers later read its PID.
            DeviceProperty prop = senderKnobControl.KnobProperty as DeviceProperty;
            PageModel.MasterKnobControl = senderKnobControl;

            // The keypad opens only for a knob that has a value and allows keypad entry; otherwise
            // a click only makes it the master knob.
            if (senderKnobControl.KnobValue != null && senderKnobControl.KeypadShowIsEnable)
            {
                // The keypad starts from the knob's current value.
                _keypad.Input = senderKnobControl.KnobValue;
                string headerTitle = senderKnobControl.Title.ToString();


                // Knob titles may span two lines, and the keypad header shows them on one line.
                if (headerTitle.Contains("\n"))
                {
                    headerTitle = headerTitle.Replace("\n", " ");
                }
                  

                _keypad.HeaderMsg = headerTitle;
                // The property travels in the keypad's Tag, and the Enter and Trim handlers read
                // it back to find the PID.
                _keypad.Tag = prop;
                // The knob's maximum and minimum are handed to the keypad along with its value and
                // title.
                _keypad.KnobMax = senderKnobControl.KnobValueMax;
                _keypad.KnobMin = senderKnobControl.KnobValueMin;

                // While the keypad is open, knob movements are copied into its text. ShowDialog
                // blocks until the keypad is closed.
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                _keypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }

        }

        /// <summary>
        /// Turns one knob change into a delta for the master parameter. For example, under
        /// CropSoftness an on-screen knob sending a Degree with ThumbwheelDelta 5 sends Degree(5);
        /// under any Float master a hardware knob reporting 0.25 sends 0.25.
        /// </summary>
        private void OnValueSet(object sender, Object Value)
        {
            MMS_Knob_Control knobSenderControl = (MMS_Knob_Control)sender;
            if (knobSenderControl.KnobProperty != null)
            {
                IProperty prop = knobSenderControl.KnobProperty;
                // Knobs with keypad entry disabled act on the whole crop at once through
                // SetCropAllValue instead of writing their own PID.
                if (knobSenderControl.KeypadShowIsEnable)
                {
                    // With crop softness as master, the knob value arrives either as a Degree or
                    // as a Percent. Anything that is not a Degree is cast to Percent, so a third
                    // type throws InvalidCastException.
                    if (ViewModel.MasterParam == iDPMFrFeature.CropSoftness)
                    {
                        if (Value is Degree)
                        {
                            Degree deltaValue = (Degree)Value;
                            // Non-hardware knobs send their ThumbwheelDelta, wrapped in the same
                            // unit type, instead of the incoming value.
                            if (!knobSenderControl.IsKnobHardware)
                            {
                                deltaValue = new Degree(knobSenderControl.ThumbwheelDelta);
                            }
                            OnExecuteParamValueSet(prop.PID, deltaValue, E_Cpl2SetType.e_Set_CPL2_Delta, null);
                        }
                        else
                        {
                            Percent deltaValue = (Percent)Value;
                            if (!knobSenderControl.IsKnobHardware)
                            {
                                deltaValue = new Percent(knobSenderControl.ThumbwheelDelta);
                            }
                            OnExecuteParamValueSet(prop.PID, deltaValue, E_Cpl2SetType.e_Set_CPL2_Delta, null);
                        }

                    }
                    else
                    {
                        // Every other master parameter expects the value boxed as Float. The
                        // double cast unboxes it to Float and then converts to float, and a
                        // different boxed type throws InvalidCastException.
                        float deltaValue = (float)(Float)Value;
                        // Under the Curve master the knob value is sent as it arrived even from a
                        // thumbwheel. For every other master a non-hardware knob sends its
                        // ThumbwheelDelta.
                        if (!knobSenderControl.IsKnobHardware && ViewModel.MasterParam != iDPMFrFeature.Curve)
                        {
                            deltaValue = knobSenderControl.ThumbwheelDelta;
                        }
                        // The value always goes as a delta. OnExecuteParamValueSet then routes it
                        // to the path controls when the master is Curve.
                        OnExecuteParamValueSet(prop.PID, deltaValue, E_Cpl2SetType.e_Set_CPL2_Delta, null);
                    }

                }
                else
                    //seting crop edge or crop soft
                    SetCropAllValue(Value, knobSenderControl.IsKnobHardware, knobSenderControl.IsValueIncrease);
            }
        }

        /// <summary>
        /// Used for knob changes: the value is applied when the knob has a property, and the knob
        /// then becomes master if it was not already.
        /// </summary>
        protected void OnKnobValueSet(object sender, Object Value)
        {
            MMS_Knob_Control knobSenderControl = (MMS_Knob_Control)sender;
            if (knobSenderControl.KnobProperty != null)
            {
                // The value is applied before the sender becomes the master knob, so a knob
                // without a property can still become master.
                OnValueSet(sender, Value);
            }


            // Comparing first means MasterKnobControl is assigned only when the master knob
            // actually changes.
            if (PageModel.MasterKnobControl != knobSenderControl)
                PageModel.MasterKnobControl = knobSenderControl;

        }

        /// <summary>
        /// Joystick counterpart of OnKnobValueSet, which never changes the master knob. Under
        /// CropSoftness the joystick value is dropped, and under any master other than CropEdge it
        /// goes through OnValueSet.
        /// </summary>
        protected void OnJoyValueSet(object sender, Object Value)
        {
            MMS_Knob_Control knobSenderControl = (MMS_Knob_Control)sender;
            if (knobSenderControl.KnobProperty != null)
            {
                // For the joystick, crop edge is handled here rather than through OnValueSet. A
                // knob with the keypad disabled moves all edges. Otherwise the knob's PID picks
                // the vertical or the horizontal pair, each matched by an E_PID constant or by a
                // literal PID number.
                if (ViewModel.MasterParam == iDPMFrFeature.CropEdge)
                {
                    if (!knobSenderControl.KeypadShowIsEnable)
                        SetAllCropEdge(Value, knobSenderControl.IsKnobHardware, knobSenderControl.IsValueIncrease);
                    else if ((int)knobSenderControl.KnobProperty.PID == (int)E_PID.CPL_TRSM_CROP_VERTICAL || (int)knobSenderControl.KnobProperty.PID == 6479)
                    {
                        SetVerticalCropEdge(Value, knobSenderControl.IsKnobHardware, knobSenderControl.IsValueIncrease);
                    }
                    else if ((int)knobSenderControl.KnobProperty.PID == (int)E_PID.CPL_TRSM_CROP_HORIZONTAL || (int)knobSenderControl.KnobProperty.PID == 6477)
                    {
                        SetHorizontalCropEdge(Value, knobSenderControl.IsKnobHardware, knobSenderControl.IsValueIncrease);
                    }

                }
                else if (ViewModel.MasterParam != iDPMFrFeature.CropSoftness)
                    OnValueSet(sender, Value);
            }

        }

        protected void OnKeypadTrim(object sender, Object Value)
        {
            // The dialog that raised Trim becomes _keypad, so later keypad handlers and
            // BackgroundCleanup use that object.
            _keypad = (SWR_Num_Input)sender;
            DeviceProperty prop = _keypad.Tag as DeviceProperty;
            // While the keypad has paused live updates, Trim reconnects the knob's
            // KnobValueChanged feed that OnStopUpdateTextInput removed, so the keypad text follows
            // the knob again.
            if (_keypad.IsUpdateStopAwhile)
            {
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
            }

            //Current Value is not only dot, send setting to keyer
            if (!MMSMasterHelper.IsDot(Value))
            {
                OnExecuteParamValueSet(prop.PID, Value, prop.SetType, null);
            }
        }

        /// <summary>
        /// Handles the keypad's Enter. For example, typing 12.5 sends 12.5 as an absolute value to
        /// the knob's PID on every selected item, unless Curve is master, in which case it goes
        /// through SetPathControl.
        /// </summary>
        private void OnKeypadEnter(object sender, Object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            DeviceProperty prop = _keypad.Tag as DeviceProperty;

            // A keypad entry that is only a dot passes the keypad's DataType along.
            // OnExecuteParamValueSet takes a non-null type as a request to restore the default, so
            // the entry resets the property instead of setting a number.
            if (MMSMasterHelper.IsDot(Value))
            {
                OnExecuteParamValueSet(prop.PID, Value,
                                               E_Cpl2SetType.e_Set_CPL2_Absolute, _keypad.DataType);
            }
            else
            {
                // Any other entry is sent as an absolute value, while Trim uses the property's own
                // SetType.
                OnExecuteParamValueSet(prop.PID, Value, E_Cpl2SetType.e_Set_CPL2_Absolute, null);
            }
            // The keypad is hidden rather than closed, so the same dialog and its handlers can be
            // reused for the next knob.
            _keypad.Visibility = Visibility.Collapsed;
            // Clearing the master knob ends the keypad session on the page side.
            PageModel.MasterKnobControl = null;
        }


        /// <summary>
        /// Cancel sends no value; it only clears the master knob.
        /// </summary>
        private void OnKeypadCancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// OnKeypadTrim reattaches this feed when the keypad reports IsUpdateStopAwhile.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            // This detaches the live feed so typed input is not overwritten by knob movement.
            _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        /// <summary>
        /// Value is shown through its ToString form, so a null value throws here.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, Object Value)
        {
            // This is called for each knob change while attached and relies on _keypad being the
            // open dialog.
            _keypad.UpdateTextInput(Value.ToString());
        }

        /// <summary>
        /// Central write path for knob, joystick and keypad values. For example, a delta of 2 under
        /// TransSrcLocate with three selected items makes three CPLHelper.SetProperty calls, one
        /// per item DID; under Curve the same call becomes a single SetPathControl over all items
        /// and type is dropped.
        /// </summary>
        private void OnExecuteParamValueSet(E_PID pid, Object value, E_Cpl2SetType type, Type dataType)
        {
            // Under the Curve master every value is treated as a path-control setting. The set
            // type is then not passed on, and the value goes through SetPathControl.
            if (ViewModel.MasterParam == iDPMFrFeature.Curve)
            {
                SetPathControl(pid, value, dataType, false);
            }
            else
            {
                // Each selected item receives the same value at its own DID.
                foreach (iDPMMECommonModel ctrl in SelectedItems)
                {
                    if (dataType == null)
                    {
                        CPLHelper.SetProperty(pid, ctrl.DID, value, type);
                    }
                    else // this clears all the properies
                    {
                        // A non-null dataType switches every item to SetDefaultProperty, so value
                        // is not used on this branch.
                        CPLHelper.SetDefaultProperty(dataType, pid, ctrl.DID);
                    }
                }
            }
        }

        /// <summary>
        /// Any master other than softness or edge leaves the crop untouched.
        /// </summary>
        private void SetCropAllValue(Object value, bool isKnobHardware, bool isIncreased)
        {
            if (ViewModel.MasterParam == iDPMFrFeature.CropSoftness)
            {
                SetAllCropSoft(value, isKnobHardware, isIncreased);
            }
            else if (ViewModel.MasterParam == iDPMFrFeature.CropEdge)
            {

                SetAllCropEdge(value, isKnobHardware, isIncreased);
            }
        }

        private void SetAllCropEdge(Object value, Boolean isKnobHardware, Boolean isIncreased)
        {

            // The value must be boxed as Float; another type throws InvalidCastException.
            float deltaValue = (float)(Float)value;
            if (!isKnobHardware)
            {
                // A non-hardware knob such as an on-screen thumbwheel replaces its raw value with
                // a fixed step: +1 when the knob reports an increase, otherwise -1. Hardware knobs
                // keep the delta they report.
                deltaValue = isIncreased ? 1 * 1 : -1 * 1;
            }
            // The cast assumes that the crop edge group in ParamGroup is a CropEdgeModel; another
            // type throws.
            CropEdgeModel model = (CropEdgeModel)ViewModel.ParamGroup[ViewModel.MasterParam];

            List<E_PID> list = model.GetAllCropEdgePIDList();


            for (int j = 0; j < list.Count; j++)
            {
                float resultDeltaValue;
                // Even positions in the PID list get the negated delta and odd positions get it
                // unchanged. For example, a delta of 2 over four PIDs sends -2, +2, -2, +2. The
                // meaning of each position comes from the order GetAllCropEdgePIDList returns, so
                // reordering that list changes which edges move inward.
                if (j % 2 == 0)
                {
                    resultDeltaValue = -1 * deltaValue;

                }
                else
                {
                    resultDeltaValue = deltaValue;

                }
                OnExecuteParamValueSet(list[j], resultDeltaValue, E_Cpl2SetType.e_Set_CPL2_Delta, null);
            }
        }

        private void SetAllCropSoft(Object value, Boolean isKnobHardware, Boolean isIncreased)
        {
            // The value must be a Percent; otherwise the cast throws.
            Percent deltaValue = (Percent)value;
            if (!isKnobHardware)
            {
                // As with the edges, a non-hardware knob sends a fixed step of one Percent, +1 or
                // -1 by IsValueIncrease, in place of its own value.
                deltaValue = isIncreased ? new Percent(1 * 1) : new Percent(-1 * 1);
            }
            // The cast assumes that the crop softness group is a CropSoftnessModel; another type
            // throws.
            CropSoftnessModel model = (CropSoftnessModel)ViewModel.ParamGroup[ViewModel.MasterParam];

            // Unlike the edges, every softness PID gets the same delta with no sign change; for
            // example, a non-hardware decrease sends Percent(-1) to each.
            foreach (E_PID pid in model.GetAllCropSoftPIDList())
            {
                OnExecuteParamValueSet(pid, deltaValue, E_Cpl2SetType.e_Set_CPL2_Delta, null);
            }
        }

        /// <summary>
        /// Moves the crop edges from list position 2 onward by one unsigned delta; OnJoyValueSet
        /// calls it when the knob's PID is the vertical crop one.
        /// </summary>
        private void SetVerticalCropEdge(Object value, Boolean isKnobHardware, Boolean isIncreased)
        {
            float deltaValue = (float)(Float)value;
            if (!isKnobHardware)
            {
                // A non-hardware knob again sends +1 or -1 by IsValueIncrease instead of its raw
                // value.
                deltaValue = isIncreased ? 1 * 1 : -1 * 1;
            }
            CropEdgeModel model = (CropEdgeModel)ViewModel.ParamGroup[ViewModel.MasterParam];

            List<E_PID> list = model.GetAllCropEdgePIDList();


            // This covers list positions 2 to the end, each with the same unsigned delta, so
            // positions 0 and 1 are left alone. SetHorizontalCropEdge is the mirror that touches
            // only 0 and 1. For example, a delta of -1 over four PIDs sends -1 to positions 2 and
            // 3 only.
            for (int j = 2; j < list.Count; j++)
            {
                float resultDeltaValue;

                resultDeltaValue = deltaValue;

                OnExecuteParamValueSet(list[j], resultDeltaValue, E_Cpl2SetType.e_Set_CPL2_Delta, null);
            }
        }

        /// <summary>
        /// Mirror of SetVerticalCropEdge for list positions 0 and 1, called by OnJoyValueSet when
        /// the knob's PID is the horizontal crop one.
        /// </summary>
        private void SetHorizontalCropEdge(Object value, Boolean isKnobHardware, Boolean isIncreased)
        {
            float deltaValue = (float)(Float)value;
            if (!isKnobHardware)
            {
                deltaValue = isIncreased ? 1 * 1 : -1 * 1;
            }
            CropEdgeModel model = (CropEdgeModel)ViewModel.ParamGroup[ViewModel.MasterParam];

            List<E_PID> list = model.GetAllCropEdgePIDList();


            // This covers positions 0 and 1 only, with the same unsigned delta. The list must hold
            // at least two PIDs, or the indexer throws ArgumentOutOfRangeException.
            for (int j = 0; j <= 1; j++)
            {
                float resultDeltaValue;

                resultDeltaValue = deltaValue;

                OnExecuteParamValueSet(list[j], resultDeltaValue, E_Cpl2SetType.e_Set_CPL2_Delta, null);
            }
        }

        /// <summary>
        /// Applies a delegation from outside the page: it selects the keyer or partition item on
        /// the current tab and sets the master parameter from the ParameterGroup texts. Any
        /// exception inside is logged, and the remaining steps of that call are skipped.
        /// </summary>
        public override void SelectSubDelegation(SubDelegation subdelegation)
        {
            try
            {
                // A "Transform Only" delegation changes only the parameter selection below and
                // leaves the selected keyer as it is.
                if (subdelegation.SpopType != "Transform Only")
                {
                    int meIndex;
                    int keyerIndex;
                    // GetKeyerID splits the delegation's DID into the ME and keyer indexes used
                    // below.
                    CPLHelper.GetKeyerID(subdelegation.DID, out meIndex, out keyerIndex, true);
                    if (subdelegation.ParameterGroup2 != null)
                    {
                        // Partitions sit after the keyers in each ME bus item list, so a partition
                        // index is shifted by 6. For example, partition 2 becomes item 8. The
                        // shift matches the six keyers the subscription loops cover when the
                        // eight-keyer option is off.
                        if (subdelegation.ParameterGroup2.Equals("PART"))
                        {
                            keyerIndex += 6;
                        }
                    }

                    if (_POUTabContentManager.currentTab != null)
                    {
                        // IDPM selects tab 0 and 2DPM tab 2. The index is also stored in the
                        // shared model so the choice is kept for later use.
                        if (subdelegation.ParameterGroup6 != null)
                        {
                            if (subdelegation.ParameterGroup6.Equals("IDPM"))
                            {
                                iDPMCommonModel.Instance.SelectedTab = 0;
                                PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
                            }
                            else if (subdelegation.ParameterGroup6.Equals("2DPM"))
                            {
                                iDPMCommonModel.Instance.SelectedTab = 2;
                                PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
                            }
                        }

                        // meIndex and keyerIndex come from CPLHelper.GetKeyerID on the
                        // delegation's DID. An index outside MEBusList or Items throws, and the
                        // catch below logs it.
                        _POUTabContentManager.currentTab.AssignItem(_POUTabContentManager.currentTab.MEBusList[meIndex].Items[keyerIndex]);
                    }

                }

                if (subdelegation.ParameterGroup1 != null)
                {
                    // For example, ParameterGroup3 SOURCE with ParameterGroup1 SPIN gives
                    // SOURCESPIN, selects source tab 0 and, outside 2DPM, sets the master to
                    // TransSrcSpin.
                    string featureKey = subdelegation.ParameterGroup1;
                    if (!string.IsNullOrEmpty(subdelegation.ParameterGroup3))
                    {
                        // For example, "TARGET" and "ROTATION" give "TARGETROTATION". An empty
                        // ParameterGroup3 leaves ParameterGroup1 as the key.
                        featureKey = String.Format("{0}{1}", subdelegation.ParameterGroup3, subdelegation.ParameterGroup1);
                    }
                    // The source/target tab follows the prefix. Any other prefix leaves the tab as
                    // it is.
                    if (subdelegation.ParameterGroup3 == "SOURCE")
                    {
                        STTabControl.SelectedIndex = 0;
                    }
                    else if (subdelegation.ParameterGroup3 == "TARGET")
                    {
                        STTabControl.SelectedIndex = 1;
                    }

                    // For example, TARGETSPIN maps to TransTrgSpin, which is neither the LOCATE
                    // nor the SPIN feature, so on 2DPM it leaves the master unchanged.
                    if (!string.IsNullOrEmpty(subdelegation.ParameterGroup6) && subdelegation.ParameterGroup6.Equals("2DPM"))
                    {
                       
                        // Here the indexer is used without ContainsKey, so an unknown key throws
                        // and is logged by the catch. The comparison is between mapped features,
                        // not key text, so every key mapping to TransSrcLocate counts as LOCATE
                        // and every key mapping to TransSrcSpin counts as SPIN.
                        if (DPOPSelect[featureKey] == DPOPSelect["LOCATE"])
                        {
                            ViewModel.MasterParam = iDPMFrFeature.ResizerXform;
                        }
                        else if (DPOPSelect[featureKey] == DPOPSelect["SPIN"])
                        {
                            // On 2DPM the spin request selects the aspect group.
                            ViewModel.MasterParam = iDPMFrFeature.TransAspect;
                        }
                       
                    }
                    else
                    {
                        // Outside 2DPM an unknown key is ignored and the master parameter is left
                        // unchanged.
                        if (DPOPSelect.ContainsKey(featureKey))
                        {

                            ViewModel.MasterParam = DPOPSelect[featureKey];
                        }
                    }
                  
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Passthrus

        //Overrides

        public override PageModelBase PageModel
        {
            // Returns the same _viewModel as ViewModel, typed as PageModelBase for the base class.
            get
            {
                return _viewModel;
            }
            protected set
            {
                // The setter accepts only an iDPMTranform_ViewModel; any other PageModelBase
                // throws InvalidCastException.
                _viewModel = (iDPMTranform_ViewModel)value;
            }
        }

        //Additional Stuff
        public iDPMTranform_ViewModel ViewModel
        {
            // Typed access for this page's code; it has no setter, so only the constructor and the
            // PageModel setter change the view model.
            get { return _viewModel; }
        }


        #endregion

    }
}
