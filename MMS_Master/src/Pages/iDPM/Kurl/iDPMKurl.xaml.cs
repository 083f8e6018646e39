/*
 * Drives a WPF page that edits Kurl effect settings (mode, page turn and roll, modulation, ripple,
 * slits, sphere and path controls) for the items assigned in its current tab, and keeps the page
 * in step with device state. It watches the device properties of each enabled ME's keyers, and of
 * background DPMs when extras are on, through INotifyPropertyChanged. Each change posts a message
 * built by iDPMKurlUIUpdateMessageFactory to the shared UIUpdater queue rather than touching
 * controls directly. User input from routed commands, knobs and one shared numeric keypad flows
 * the other way, writing values through CPLHelper or the item models for every assigned item. The
 * constructor and Resubscribe attach the handlers, CleanUpResources removes them, and
 * MEIDSubscribeList records which MEs hold keyer handlers so that each attach has a matching
 * detach.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

namespace MMS_Master.Pages.iDPM.Kurl
{
    /// <summary>
    /// Interaction logic for iDPMKurl.xaml
    /// </summary>
    public partial class iDPMKurl : PageBase
    {
        /// <summary>
        /// Routed commands are static, so every instance of the page shares them; each one is
        /// identified by its name string and this owner type. The handlers below that take
        /// ExecutedRoutedEventArgs read their model from e.Parameter.
        /// </summary>
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(iDPMKurl));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(iDPMKurl));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(iDPMKurl));
        public static RoutedCommand ChkBox = new RoutedCommand("ChkBox", typeof(iDPMKurl));
        public static RoutedCommand ModMode = new RoutedCommand("ModMode", typeof(iDPMKurl));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(iDPMKurl));

        #region Private Member

        /// <summary>
        /// Both PageModel and ViewModel return this field, so the knob array and MasterKnobControl
        /// set through PageModel live on the same object that ViewModel exposes.
        /// </summary>
        private iDPMKurl_ViewModel _viewModel; //referenceing PageModelBase.PageModel
        /// <summary>
        /// Owns the tab contents placed in MEResourcesGrid. Its currentTab supplies the selection
        /// manager whose AssignedList is the set of items that every command and knob write
        /// reaches.
        /// </summary>
        private iDPMTabContentManager<IMEResourceContent> _POUTabContentManager; 
        /// <summary>
        /// One keypad window is created in the constructor and reused for every knob. OnKeypadEnter
        /// and OnKeypadTrim reassign this field from their sender, which is that same keypad.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// Knob whose value the keypad is editing. The keypad handlers add and remove the live
        /// text-update handler on this knob, so it must be set before the keypad opens.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;
        /// <summary>
        /// Holds ME DIDs, as ints, for which SubscribeToKeyerPropertiesByME has run. InitMEKeyers
        /// checks it so a keyer subscription is never attached twice, and UnSubscribe walks it to
        /// detach exactly those MEs, then clears it.
        /// </summary>
        private List<int> MEIDSubscribeList = new List<int>();
        #endregion

        #region UIUpdate Private Members
        /// <summary>
        /// Builds every UI update message this page posts to UIUpdater.Instance.MessageQueue; each
        /// handler passes the page itself so the message can act on its controls.
        /// </summary>
        private iDPMKurlUIUpdateMessageFactory _uiUpdateMessageFactory = new iDPMKurlUIUpdateMessageFactory();
        #endregion
        #region Public Member

        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// Order matters here: InitializeComponent must run before InitializeContentManager,
        /// because that method uses MEResourcesGrid and PouTabControl from the XAML. InitMEList
        /// then attaches keyer handlers for enabled MEs, and Subscribe attaches the rest. The knob
        /// array and the keypad events are wired last.
        /// </summary>
        public iDPMKurl()
        {
            // The DataContext gets a fresh view model object, while _viewModel takes the object
            // that iDPMKurl_ViewModel.Instance returns.
            DataContext = new iDPMKurl_ViewModel();
            _viewModel = iDPMKurl_ViewModel.Instance;
            // Building the XAML can raise SelectionChanged on the tab control before the content
            // manager exists; OnTabSelectionChanged checks _POUTabContentManager for null for that
            // reason.
            InitializeComponent();

            InitializeContentManager();

            InitMEList();
            Subscribe();

            // Registers the five on-screen knobs in slots 0 to 4 of the page model's knob array.
            PageModel.KnobControls[0] = this.Knob1;
            PageModel.KnobControls[1] = this.Knob2;
            PageModel.KnobControls[2] = this.Knob3;
            PageModel.KnobControls[3] = this.Knob4;
            PageModel.KnobControls[4] = this.Knob5;

            // The keypad's Enter, Cancel, Trim and StopUpdateTextInput events drive the value
            // writes and the live-update handler on the current knob. The main window is set as
            // owner so the keypad opens modally over it.
            _keypad = new SWR_Num_Input();
            


            _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
            _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            _keypad.Owner = Application.Current.MainWindow;
        }
        #endregion

        #region public method
        #region Properities
        /// <summary>
        /// Every command, knob and keypad write loops over this list. It reads currentTab without a
        /// null check, so callers that can run with no tab shown test currentTab first.
        /// </summary>
        private List<iDPMMECommonModel> SelectedItems
        {
            get { return _POUTabContentManager.currentTab.selectionManager.AssignedList; }
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Creates the tab content manager over MEResourcesGrid's children and registers the
        /// IDPMKeyer content. It then calls OnTabSelectionChanged by hand with a null event
        /// argument, so whatever tab the XAML selected is attached and shown without waiting for a
        /// selection event.
        /// </summary>
        public void InitializeContentManager()
        {
            _POUTabContentManager = new iDPMTabContentManager<IMEResourceContent>(MEResourcesGrid.Children);
            _POUTabContentManager.Add(DPMContent.IDPMKeyer, new iDPM_ME());
            OnTabSelectionChanged(PouTabControl, null);
        }

        #endregion

        #region Base Class Virtual Method Override
        /// <summary>
        /// Teardown when the page leaves. It saves the selected tab index for Resubscribe, then
        /// detaches the tab's selection handlers by passing null as the target tab. Next come the
        /// base system model subscriptions, this page's device subscriptions and the view model,
        /// and finally the reset helpers for transform, Kurl, keyer and partition state. Any
        /// exception is logged and swallowed, so a failing step skips the steps after it.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // The index is kept in the shared iDPMCommonModel, so Resubscribe can restore it
                // even though this page object stays alive.
                iDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
                TabChangedHelper(_POUTabContentManager.currentTab, null);
                UnsubscribeToSystemModel();
                UnSubscribe();
                ViewModel.CleanUp();
                ResetiDPMTransformStates();
                ResetiDPMKurlStates();
                ResetKeyerState();
                ResetPartitionStates();
            }
            catch (Exception ex)
            {

                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reverses CleanUpResources. InitMEList rebuilds MEIDSubscribeList, which UnSubscribe
        /// emptied, before the tab handlers are reattached. The saved tab index is then restored
        /// and Subscribe runs, ahead of base.Resubscribe. Exceptions are logged and swallowed.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                InitMEList();
                // Reattaches the master key and assigned list handlers to the tab that was current
                // at cleanup and queues refresh messages for it. If restoring SelectedIndex next
                // raises a selection change that reaches OnTabSelectionChanged, that handler
                // detaches this tab before attaching the new one.
                TabChangedHelper(null, _POUTabContentManager.currentTab);
                PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
                Subscribe();

                base.Resubscribe();
            }

            catch ( Exception ex )
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region Subscription
        /// <summary>
        /// Attaches the system model subscriptions, the view model, and the ME avatar and enable
        /// watchers. Keyer handlers are not attached here; InitMEList does that per ME. The rest of
        /// the method handles background DPMs.
        /// </summary>
        private void Subscribe()
        {
            SubscribeToSystemModel();
            ViewModel.Resubscribe();
            SubscribeToMEProperties();

            // Background DPM subscriptions exist only while IsExtrasOn is set. UnSubscribe reads
            // the same flag to decide whether to remove them.
            if (!MMS_Window_Model.GetInstance().IsExtrasOn) return;
            // Walks every ME and every background on it. Each DPM property gets one handler,
            // chosen by the group it belongs to, so a change refreshes only that group's part of
            // the page.
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                foreach (IBkgd bkgd in me.Bkgds)
                {
                    // A background without a DPM has no Kurl state to watch and is skipped;
                    // UnSubscribe skips it the same way.
                    if (bkgd.DPM == null)
                    {
                        continue;
                    }
                    (bkgd.DPM.Kurl.Mode as INotifyPropertyChanged).PropertyChanged += onKurlModePropertyChanged;
                    // The page turn and roll group covers the split axis flags and positions, the
                    // back matte colour, radius, angle, offset, mode and direction; any of them
                    // firing queues one CreatePageTurnRollMessage.
                    INotifyPropertyChanged[] kurlPageTurnStates = 
	                {
		                bkgd.DPM.Kurl.PageRoll.SplitAxis.HorizontalEnable as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.SplitAxis.VerticalEnable as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.SplitAxis.ShowSlides as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.SplitAxis.AxisPosH as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.SplitAxis.AxisPosV as INotifyPropertyChanged,

		                bkgd.DPM.Kurl.PageRoll.Back.IsMatte as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.Back.Hue as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.Back.Saturation as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.PageRoll.Back.Brightness as INotifyPropertyChanged,

                        bkgd.DPM.Kurl.PageRoll.Radius as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.PageRoll.Angle as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.PageRoll.Offset as INotifyPropertyChanged,

                        bkgd.DPM.Kurl.PageRoll.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.PageRoll.Direction as INotifyPropertyChanged,
	                };

                    // Each array element is attached to the same handler. UnSubscribe builds the
                    // identical array and removes that handler, so a property added here must also
                    // be added there, or it keeps its handler after cleanup.
                    foreach (INotifyPropertyChanged item in kurlPageTurnStates) { item.PropertyChanged += onPageTurnRollPropertyChanged; }

                    // Path control properties are read from KurlPath rather than Kurl. They feed
                    // the bias, continuity, tension, hold and type display.
                    INotifyPropertyChanged[] kurlPathState = 
	                {
                         bkgd.DPM.KurlPath.Path.PathControls.Bias as INotifyPropertyChanged,
                         bkgd.DPM.KurlPath.Path.PathControls.Continuity as INotifyPropertyChanged,
                         bkgd.DPM.KurlPath.Path.PathControls.Tension as INotifyPropertyChanged,
                         bkgd.DPM.KurlPath.Path.PathControls.Hold as INotifyPropertyChanged,
                         bkgd.DPM.KurlPath.Path.PathControls.Type as INotifyPropertyChanged,
	                };

                    foreach (INotifyPropertyChanged item in kurlPathState) { item.PropertyChanged += onPathControlPropertyChanged; }

                    // Both the Horizontal and Vertical modulation sections are listed, plus X, Y
                    // and Vertical.FollowHorizontal. All of them post the same modulation message
                    // whichever one changed.
                    INotifyPropertyChanged[] modulationStates = 
	                {
                        bkgd.DPM.Kurl.Modulation.X as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Y as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.PhaseLocked as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.PatternPlusOnly as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.CycleLimitEnable as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.Pattern as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.Amplitude as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.Frequency as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.Phase as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.PhaseSpeed as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.PhaseLocked as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.PatternPlusOnly as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.CycleLimitEnable as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.Pattern as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.Amplitude as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.Frequency as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.Phase as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.PhaseSpeed as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.FollowHorizontal as INotifyPropertyChanged,
	                };

                    foreach (INotifyPropertyChanged item in modulationStates) { item.PropertyChanged += onModulationPropertyChanged; }

                    // The ripple pattern, cycle limit, modulation and position properties all
                    // refresh the ripple section through onRipplePropertyChanged.
                    INotifyPropertyChanged[] rippleStates = 
	                {
                         bkgd.DPM.Kurl.Ripple.ModPhaseLocked as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.PatternPlusOnly as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.Pattern as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.CycleLimitEnable as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.ModAmp as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.ModFreq as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.ModPhase as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.ModPhaseSpeed as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.PosAngle as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.PosAspect as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.PosHor as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.PosVert as INotifyPropertyChanged,
	                };

                    foreach (INotifyPropertyChanged item in rippleStates) { item.PropertyChanged += onRipplePropertyChanged; }

                    // The slits group includes the slit count and width randomness as well as the
                    // pattern and modulation properties shared with ripple.
                    INotifyPropertyChanged[] slitsStates = 
	                {
                        bkgd.DPM.Kurl.Slits.Pattern as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.CycleLimitEnable as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.PatternPlusOnly as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModPhaseLocked as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModAmp as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModFreq as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModPhase as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModPhaseSpeed as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.PosOffset as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.PosSlitAngle as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.NumOfSlits as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModHor as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.WidthRandomness as INotifyPropertyChanged,
	                };

                    foreach (INotifyPropertyChanged item in slitsStates) { item.PropertyChanged += onSlitsPropertyChanged; }
                    
                    // The sphere size, aspect, wrap and position properties all post a single
                    // sphere message.
                    INotifyPropertyChanged[] sphereStates = 
	                {
                        bkgd.DPM.Kurl.Sphere.Size as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Sphere.Aspect as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Sphere.HorWrap as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Sphere.PositionHor as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Sphere.PositionVert as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Sphere.VertWrap as INotifyPropertyChanged,
	                };

                    foreach (INotifyPropertyChanged item in sphereStates) { item.PropertyChanged += onSpherePropertyChanged; }

                    // These are the on or off state properties of the other DPM effects. They go
                    // to OnIDPMEffectStateChanged, which refreshes only the assigned list's effect
                    // display and not any Kurl section.
                    var extraStates = new[]
                    {
                        bkgd.DPM.Freeze.State as INotifyPropertyChanged,
                        bkgd.DPM.Glow.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Strobe.Enable as INotifyPropertyChanged,
                        bkgd.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                        bkgd.DPM.DropShadow.Enable as INotifyPropertyChanged,
                        bkgd.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                        bkgd.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                        bkgd.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                        bkgd.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged
                    };
                  
                    foreach (INotifyPropertyChanged item in extraStates) { item.PropertyChanged += OnIDPMEffectStateChanged; }

                    // Each light's LightType also counts as an effect state, so a change to it
                    // refreshes the assigned list's effect display too. The cast is a direct cast,
                    // unlike the as casts above.
                    foreach(var light in bkgd.DPM.Lighting.Lights)
                    {
                        ((INotifyPropertyChanged)light.Light.LightControls.LightType)
                            .PropertyChanged += OnIDPMEffectStateChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Teardown mirror of Subscribe plus the keyer subscriptions. It first detaches keyers for
        /// every ME recorded in MEIDSubscribeList and clears the list, then the ME avatar and
        /// enable watchers, then the background DPM handlers when extras are on.
        /// </summary>
        private void UnSubscribe()
        {
            foreach (int meIdint in MEIDSubscribeList)
            {
                int me;//coming back as console index (me many add complexity)..
                // The stored value is the ME's DID as an int. Parsing its decimal string gives
                // back the E_DID, and GetMEID turns that into the index into
                // SystemResources.Frame.ME, which the existing comment calls the console index.
                CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), meIdint.ToString()), out me, true);


                if (MEIDSubscribeList.Contains(meIdint))
                {
                    UnSubscribeToKeyerPropertiesByME(SystemResources.Frame.ME[me]);
                }
            }
            // Emptying the list lets a later InitMEList subscribe every enabled ME again; if the
            // list were left full, InitMEKeyers would skip them all as already subscribed.
            MEIDSubscribeList.Clear();

            UnSubscribeFromMEProperties();

            // Same IsExtrasOn gate and the same traversal as Subscribe. Every array below must
            // list the same properties as its twin there, so each += has its -=.
            if (!MMS_Window_Model.GetInstance().IsExtrasOn) return;
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                foreach (IBkgd bkgd in me.Bkgds)
                {
                    if (bkgd.DPM == null)
                    {
                        continue;
                    }
                    (bkgd.DPM.Kurl.Mode as INotifyPropertyChanged).PropertyChanged -= onKurlModePropertyChanged;
                    //Kurl Page Turn and Roll
                    INotifyPropertyChanged[] kurlPageTurnStates = 
	                {
		                bkgd.DPM.Kurl.PageRoll.SplitAxis.HorizontalEnable as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.SplitAxis.VerticalEnable as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.SplitAxis.ShowSlides as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.SplitAxis.AxisPosH as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.SplitAxis.AxisPosV as INotifyPropertyChanged,

		                bkgd.DPM.Kurl.PageRoll.Back.IsMatte as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.Back.Hue as INotifyPropertyChanged,
		                bkgd.DPM.Kurl.PageRoll.Back.Saturation as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.PageRoll.Back.Brightness as INotifyPropertyChanged,

                        bkgd.DPM.Kurl.PageRoll.Radius as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.PageRoll.Angle as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.PageRoll.Offset as INotifyPropertyChanged,

                        bkgd.DPM.Kurl.PageRoll.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.PageRoll.Direction as INotifyPropertyChanged,
	                };

                    // Removing a handler that was never added is harmless for a standard event, so
                    // the arrays can be walked in full.
                    foreach (INotifyPropertyChanged item in kurlPageTurnStates) { item.PropertyChanged -= onPageTurnRollPropertyChanged; }

                    INotifyPropertyChanged[] kurlPathState = 
	                {
                         bkgd.DPM.KurlPath.Path.PathControls.Bias as INotifyPropertyChanged,
                         bkgd.DPM.KurlPath.Path.PathControls.Continuity as INotifyPropertyChanged,
                         bkgd.DPM.KurlPath.Path.PathControls.Tension as INotifyPropertyChanged,
                         bkgd.DPM.KurlPath.Path.PathControls.Hold as INotifyPropertyChanged,
                         bkgd.DPM.KurlPath.Path.PathControls.Type as INotifyPropertyChanged,
	                };

                    foreach (INotifyPropertyChanged item in kurlPathState) { item.PropertyChanged -= onPathControlPropertyChanged; }

                    INotifyPropertyChanged[] modulationStates = 
	                {
                        bkgd.DPM.Kurl.Modulation.X as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Y as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.PhaseLocked as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.PatternPlusOnly as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.CycleLimitEnable as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.Pattern as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.Amplitude as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.Frequency as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.Phase as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Horizontal.PhaseSpeed as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.PhaseLocked as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.PatternPlusOnly as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.CycleLimitEnable as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.Pattern as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.Amplitude as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.Frequency as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.Phase as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.PhaseSpeed as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Modulation.Vertical.FollowHorizontal as INotifyPropertyChanged,
	                };

                    foreach (INotifyPropertyChanged item in modulationStates) { item.PropertyChanged -= onModulationPropertyChanged; }

                    INotifyPropertyChanged[] rippleStates = 
	                {
                         bkgd.DPM.Kurl.Ripple.ModPhaseLocked as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.PatternPlusOnly as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.Pattern as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.CycleLimitEnable as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.ModAmp as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.ModFreq as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.ModPhase as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.ModPhaseSpeed as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.PosAngle as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.PosAspect as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.PosHor as INotifyPropertyChanged,
                         bkgd.DPM.Kurl.Ripple.PosVert as INotifyPropertyChanged,
	                };

                    foreach (INotifyPropertyChanged item in rippleStates) { item.PropertyChanged -= onRipplePropertyChanged; }

                    INotifyPropertyChanged[] slitsStates = 
	                {
                        bkgd.DPM.Kurl.Slits.Pattern as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.CycleLimitEnable as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.PatternPlusOnly as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModPhaseLocked as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModAmp as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModFreq as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModPhase as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModPhaseSpeed as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.PosOffset as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.PosSlitAngle as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.NumOfSlits as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.ModHor as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Slits.WidthRandomness as INotifyPropertyChanged,
	                };

                    foreach (INotifyPropertyChanged item in slitsStates) { item.PropertyChanged -= onSlitsPropertyChanged; }

                    INotifyPropertyChanged[] sphereStates = 
	                {
                        bkgd.DPM.Kurl.Sphere.Size as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Sphere.Aspect as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Sphere.HorWrap as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Sphere.PositionHor as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Sphere.PositionVert as INotifyPropertyChanged,
                        bkgd.DPM.Kurl.Sphere.VertWrap as INotifyPropertyChanged,
	                };

                    foreach (INotifyPropertyChanged item in sphereStates) { item.PropertyChanged -= onSpherePropertyChanged; }

                    
                    var extraStates = new[]
                    {
                        bkgd.DPM.Freeze.State as INotifyPropertyChanged,
                        bkgd.DPM.Glow.Mode as INotifyPropertyChanged,
                        bkgd.DPM.Strobe.Enable as INotifyPropertyChanged,
                        bkgd.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                        bkgd.DPM.DropShadow.Enable as INotifyPropertyChanged,
                        bkgd.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                        bkgd.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                        bkgd.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                        bkgd.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged
                    };

                    // Unhooks the other DPM effect states and, below, every light's LightType from
                    // OnIDPMEffectStateChanged.
                    foreach (INotifyPropertyChanged item in extraStates) { item.PropertyChanged -= OnIDPMEffectStateChanged; }
                    foreach (var light in bkgd.DPM.Lighting.Lights)
                    {
                        ((INotifyPropertyChanged)light.Light.LightControls.LightType)
                            .PropertyChanged -= OnIDPMEffectStateChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Runs InitMEKeyers for every ME in the frame, using the ME's DID as the key. MEs that are
        /// enabled and have a non-NONE avatar get their keyer handlers attached and their DID
        /// recorded in MEIDSubscribeList.
        /// </summary>
        private void InitMEList()
        {
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                int meIndex = (int)me.DID;
                InitMEKeyers(meIndex);
            }
        }

        /// <summary>
        /// Both MEAvatar and IsEnabled go to OnUpdateMEAvatar. So when an ME is switched on or off,
        /// or its avatar changes, its keyer subscriptions are added or removed while the page is
        /// live.
        /// </summary>
        private void SubscribeToMEProperties()
        {
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                (me.MEAvatar as INotifyPropertyChanged).PropertyChanged += OnUpdateMEAvatar;
                (me.IsEnabled as INotifyPropertyChanged).PropertyChanged += OnUpdateMEAvatar;
            }
        }

        private void UnSubscribeFromMEProperties()
        {
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                (me.MEAvatar as INotifyPropertyChanged).PropertyChanged -= OnUpdateMEAvatar;
                (me.IsEnabled as INotifyPropertyChanged).PropertyChanged -= OnUpdateMEAvatar;
            }
        }

        /// <summary>
        /// Attaches the Kurl, path and effect state handlers to the keyers of one ME. It is reached
        /// only through InitMEKeyers, which first records the ME in MEIDSubscribeList.
        /// </summary>
        private void SubscribeToKeyerPropertiesByME(MixEffectBase me)
        {
            // When EnableBMESub is off, MEs whose DID is above this value get no keyer handlers.
            // UnSubscribeToKeyerPropertiesByME has the same test, so for those MEs both attach and
            // detach do nothing.
            if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)me.DID > 33554436) return;
            // keyerCnt counts the keyers already handled. With Enable8KeyerSub off, the test lets
            // keyers 1 to 6 through: at the seventh keyer keyerCnt is 6, 6 > 5 holds and the loop
            // stops. With the flag on, every keyer is handled.
            int keyerCnt = 0;
            foreach (KeyerBase keyer in me.Keyers)
            {
                if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyerCnt > 5)
                {
                    break;
                }
                // The counter is raised before the keyer is handled, so the limit test always sees
                // the number of keyers already done.
                keyerCnt++;

                (keyer.DPM.Kurl.Mode as INotifyPropertyChanged).PropertyChanged += onKurlModePropertyChanged;
                //Kurl Modulation
                INotifyPropertyChanged[] kurlModulationStates = 
                {
                    keyer.DPM.Kurl.Modulation.X as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Y as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.Mode as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.PhaseLocked as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.PatternPlusOnly as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.CycleLimitEnable as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.Pattern as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.Amplitude as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.Frequency as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.Phase as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.PhaseSpeed as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.PhaseLocked as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.Mode as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.PatternPlusOnly as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.CycleLimitEnable as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.Pattern as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.Amplitude as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.Frequency as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.Phase as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.PhaseSpeed as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.FollowHorizontal as INotifyPropertyChanged,
                };
                // Keyer modulation lists the same properties as the background modulation array
                // and feeds the same handler. Background and keyer changes therefore produce the
                // same message, and the sender is never inspected.
                foreach (INotifyPropertyChanged item in kurlModulationStates) { item.PropertyChanged += onModulationPropertyChanged; }

                //Kurl Page Turn and Roll
                INotifyPropertyChanged[] kurlPageTurnStates = 
                {
	                keyer.DPM.Kurl.PageRoll.SplitAxis.HorizontalEnable as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.SplitAxis.VerticalEnable as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.SplitAxis.ShowSlides as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.SplitAxis.AxisPosH as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.SplitAxis.AxisPosV as INotifyPropertyChanged,

	                keyer.DPM.Kurl.PageRoll.Back.IsMatte as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.Back.Hue as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.Back.Saturation as INotifyPropertyChanged,
                    keyer.DPM.Kurl.PageRoll.Back.Brightness as INotifyPropertyChanged,

                    keyer.DPM.Kurl.PageRoll.Radius as INotifyPropertyChanged,
                    keyer.DPM.Kurl.PageRoll.Angle as INotifyPropertyChanged,
                    keyer.DPM.Kurl.PageRoll.Offset as INotifyPropertyChanged,

                    keyer.DPM.Kurl.PageRoll.Mode as INotifyPropertyChanged,
                    keyer.DPM.Kurl.PageRoll.Direction as INotifyPropertyChanged,
                };

                // The page turn and roll, ripple, slits, sphere and path arrays that follow repeat
                // the background groups property for property. UnSubscribeToKeyerPropertiesByME
                // must list the same properties, or some handlers stay attached.
                foreach (INotifyPropertyChanged item in kurlPageTurnStates) { item.PropertyChanged += onPageTurnRollPropertyChanged; }

                //Kurl Ripple
                INotifyPropertyChanged[] kurlRippleStates = 
	                {
                         keyer.DPM.Kurl.Ripple.ModPhaseLocked as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.PatternPlusOnly as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.Pattern as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.CycleLimitEnable as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.ModAmp as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.ModFreq as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.ModPhase as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.ModPhaseSpeed as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.PosAngle as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.PosAspect as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.PosHor as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.PosVert as INotifyPropertyChanged,
	                };

                foreach (INotifyPropertyChanged item in kurlRippleStates) { item.PropertyChanged += onRipplePropertyChanged; }

                //Kurl Slits
                INotifyPropertyChanged[] kurlSlitsStates = 
	                {
                        keyer.DPM.Kurl.Slits.Pattern as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.CycleLimitEnable as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.PatternPlusOnly as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModPhaseLocked as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModAmp as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModFreq as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModPhase as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModPhaseSpeed as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.PosOffset as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.PosSlitAngle as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.NumOfSlits as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModHor as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.WidthRandomness as INotifyPropertyChanged,
	                };

                foreach (INotifyPropertyChanged item in kurlSlitsStates) { item.PropertyChanged += onSlitsPropertyChanged; }

                //Kurl Sphere
                INotifyPropertyChanged[] kurlSpheresStates = 
	                {
                        keyer.DPM.Kurl.Sphere.Size as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Sphere.Aspect as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Sphere.HorWrap as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Sphere.PositionHor as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Sphere.PositionVert as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Sphere.VertWrap as INotifyPropertyChanged,
	                };

                foreach (INotifyPropertyChanged item in kurlSpheresStates) { item.PropertyChanged += onSpherePropertyChanged; }

                //Kurl Path
                INotifyPropertyChanged[] kurlPathStates = 
	                {
                        keyer.DPM.KurlPath.Path.PathControls.Bias as INotifyPropertyChanged,
                        keyer.DPM.KurlPath.Path.PathControls.Continuity as INotifyPropertyChanged,
                        keyer.DPM.KurlPath.Path.PathControls.Tension as INotifyPropertyChanged,
                        keyer.DPM.KurlPath.Path.PathControls.Hold as INotifyPropertyChanged,
                        keyer.DPM.KurlPath.Path.PathControls.Type as INotifyPropertyChanged,
	                };

                // Path properties are read from keyer.DPM.KurlPath, as for backgrounds.
                foreach (INotifyPropertyChanged item in kurlPathStates) { item.PropertyChanged += onPathControlPropertyChanged; }

                var extraStates = new[]
                {
                    keyer.DPM.Freeze.State as INotifyPropertyChanged,
                    keyer.DPM.Glow.Mode as INotifyPropertyChanged,
                    keyer.DPM.Strobe.Enable as INotifyPropertyChanged,
                    keyer.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                    keyer.DPM.DropShadow.Enable as INotifyPropertyChanged,
                    keyer.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                    keyer.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged
                };
                // Effect state properties and, below, each light's LightType refresh only the
                // assigned list's effect display.
                foreach(INotifyPropertyChanged item in extraStates) { item.PropertyChanged += OnIDPMEffectStateChanged; }

                foreach(var light in keyer.DPM.Lighting.Lights)
                {
                    ((INotifyPropertyChanged)light.Light.LightControls.LightType)
                        .PropertyChanged += OnIDPMEffectStateChanged;
                }
            }
        }

        /// <summary>
        /// Detach mirror of SubscribeToKeyerPropertiesByME, with the same DID gate and the same
        /// limit of six keyers when Enable8KeyerSub is off. If either flag changes between the two
        /// calls, the keyers each one visits can differ.
        /// </summary>
        private void UnSubscribeToKeyerPropertiesByME(MixEffectBase me)
        {
            if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)me.DID > 33554436) return;
            int keyerCnt = 0;
            foreach (KeyerBase keyer in me.Keyers)
            {
                if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyerCnt > 5)
                {
                    break;
                }
                keyerCnt++;

                (keyer.DPM.Kurl.Mode as INotifyPropertyChanged).PropertyChanged -= onKurlModePropertyChanged;
                //Kurl Modulation
                INotifyPropertyChanged[] kurlModulationStates = 
                {
                    keyer.DPM.Kurl.Modulation.X as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Y as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.Mode as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.PhaseLocked as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.PatternPlusOnly as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.CycleLimitEnable as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.Pattern as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.Amplitude as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.Frequency as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.Phase as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Horizontal.PhaseSpeed as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.PhaseLocked as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.Mode as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.PatternPlusOnly as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.CycleLimitEnable as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.Pattern as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.Amplitude as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.Frequency as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.Phase as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.PhaseSpeed as INotifyPropertyChanged,
                    keyer.DPM.Kurl.Modulation.Vertical.FollowHorizontal as INotifyPropertyChanged,
                };
                // Each -= pairs with a += in the subscribe method; the arrays are rebuilt from the
                // same keyer properties so the same objects are unhooked.
                foreach (INotifyPropertyChanged item in kurlModulationStates) { item.PropertyChanged -= onModulationPropertyChanged; }

                //Kurl Page Turn and Roll
                INotifyPropertyChanged[] kurlPageTurnStates = 
                {
	                keyer.DPM.Kurl.PageRoll.SplitAxis.HorizontalEnable as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.SplitAxis.VerticalEnable as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.SplitAxis.ShowSlides as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.SplitAxis.AxisPosH as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.SplitAxis.AxisPosV as INotifyPropertyChanged,

	                keyer.DPM.Kurl.PageRoll.Back.IsMatte as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.Back.Hue as INotifyPropertyChanged,
	                keyer.DPM.Kurl.PageRoll.Back.Saturation as INotifyPropertyChanged,
                    keyer.DPM.Kurl.PageRoll.Back.Brightness as INotifyPropertyChanged,

                    keyer.DPM.Kurl.PageRoll.Radius as INotifyPropertyChanged,
                    keyer.DPM.Kurl.PageRoll.Angle as INotifyPropertyChanged,
                    keyer.DPM.Kurl.PageRoll.Offset as INotifyPropertyChanged,

                    keyer.DPM.Kurl.PageRoll.Mode as INotifyPropertyChanged,
                    keyer.DPM.Kurl.PageRoll.Direction as INotifyPropertyChanged,
                };

                foreach (INotifyPropertyChanged item in kurlPageTurnStates) { item.PropertyChanged -= onPageTurnRollPropertyChanged; }

                //Kurl Ripple
                INotifyPropertyChanged[] kurlRippleStates = 
	                {
                         keyer.DPM.Kurl.Ripple.ModPhaseLocked as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.PatternPlusOnly as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.Pattern as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.CycleLimitEnable as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.ModAmp as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.ModFreq as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.ModPhase as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.ModPhaseSpeed as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.PosAngle as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.PosAspect as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.PosHor as INotifyPropertyChanged,
                         keyer.DPM.Kurl.Ripple.PosVert as INotifyPropertyChanged,
	                };

                foreach (INotifyPropertyChanged item in kurlRippleStates) { item.PropertyChanged -= onRipplePropertyChanged; }

                //Kurl Slits
                INotifyPropertyChanged[] kurlSlitsStates = 
	                {
                        keyer.DPM.Kurl.Slits.Pattern as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.CycleLimitEnable as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.PatternPlusOnly as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModPhaseLocked as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModAmp as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModFreq as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModPhase as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModPhaseSpeed as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.PosOffset as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.PosSlitAngle as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.NumOfSlits as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.ModHor as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Slits.WidthRandomness as INotifyPropertyChanged,
	                };

                foreach (INotifyPropertyChanged item in kurlSlitsStates) { item.PropertyChanged -= onSlitsPropertyChanged; }

                //Kurl Sphere
                INotifyPropertyChanged[] kurlSpheresStates = 
	                {
                        keyer.DPM.Kurl.Sphere.Size as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Sphere.Aspect as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Sphere.HorWrap as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Sphere.PositionHor as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Sphere.PositionVert as INotifyPropertyChanged,
                        keyer.DPM.Kurl.Sphere.VertWrap as INotifyPropertyChanged,
	                };

                foreach (INotifyPropertyChanged item in kurlSpheresStates) { item.PropertyChanged -= onSpherePropertyChanged; }

                //Kurl Path
                INotifyPropertyChanged[] kurlPathStates = 
	                {
                        keyer.DPM.KurlPath.Path.PathControls.Bias as INotifyPropertyChanged,
                        keyer.DPM.KurlPath.Path.PathControls.Continuity as INotifyPropertyChanged,
                        keyer.DPM.KurlPath.Path.PathControls.Tension as INotifyPropertyChanged,
                        keyer.DPM.KurlPath.Path.PathControls.Hold as INotifyPropertyChanged,
                        keyer.DPM.KurlPath.Path.PathControls.Type as INotifyPropertyChanged,
	                };

                foreach (INotifyPropertyChanged item in kurlPathStates) { item.PropertyChanged -= onPathControlPropertyChanged; }

                var extraStates = new[]
                {
                    keyer.DPM.Freeze.State as INotifyPropertyChanged,
                    keyer.DPM.Glow.Mode as INotifyPropertyChanged,
                    keyer.DPM.Strobe.Enable as INotifyPropertyChanged,
                    keyer.DPM.Defocus.VideoMode as INotifyPropertyChanged,
                    keyer.DPM.DropShadow.Enable as INotifyPropertyChanged,
                    keyer.DPM.SplitsMirrors.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutsideBorder.Mode as INotifyPropertyChanged,
                    keyer.DPM.OutputRecursive.Mode as INotifyPropertyChanged,
                    keyer.DPM.CornerPin.CornerPinOn as INotifyPropertyChanged
                };
                // Ends the detach with the effect states and light types, matching the tail of the
                // subscribe method.
                foreach (INotifyPropertyChanged item in extraStates) { item.PropertyChanged -= OnIDPMEffectStateChanged; }
                foreach(var light in keyer.DPM.Lighting.Lights)
                {
                    ((INotifyPropertyChanged)light.Light.LightControls.LightType)
                        .PropertyChanged -= OnIDPMEffectStateChanged;
                }
            }
        }
        #endregion

        #region OnPropertyChanged

        /// <summary>
        /// Fires for changes to an ME's MEAvatar or IsEnabled. A sender that is not a
        /// DeviceProperty is ignored; otherwise the property's DID is passed to InitMEKeyers as the
        /// ME key, and the ME's keyer subscriptions are added or dropped to match its new state.
        /// </summary>
        private void OnUpdateMEAvatar( object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty meProperty = sender as DeviceProperty;
            if (meProperty != null)
            {
                int meIndex = (int)meProperty.DID;
                InitMEKeyers(meIndex);
            }

        }

        /// <summary>
        /// Makes one ME's keyer subscriptions match its state. meIndex is the ME's DID as an int,
        /// the same key kept in MEIDSubscribeList; GetMEID turns it into the index into
        /// SystemResources.Frame.ME. If either property value is still null, nothing changes.
        /// </summary>
        public void InitMEKeyers(int meIndex)
        {
            int me;//coming back as console index (me many add complexity)..
            CPLHelper.GetMEID((E_DID)Enum.Parse(typeof(E_DID), meIndex.ToString()), out me, true);

            if ((SystemResources.Frame.ME[me].MEAvatar.Property != null) && (SystemResources.Frame.ME[me].IsEnabled.Property != null))
            {
                // IsEnabled's value goes through Convert.ToBoolean. MEAvatar's value is turned
                // into eMEincarnation by parsing its string form, so it must be a name or number
                // that the enum knows, or Enum.Parse throws.
                bool isEnable = Convert.ToBoolean(SystemResources.Frame.ME[me].IsEnabled.Property);
                eMEincarnation eAvatar = (eMEincarnation)Enum.Parse(typeof(eMEincarnation), SystemResources.Frame.ME[me].MEAvatar.Property.ToString());
                
                // An ME counts as off when its avatar is NONE or it is disabled. In that case a
                // recorded ME is removed from the list and its keyers are unhooked; an unrecorded
                // one needs nothing.
                if ((eAvatar == eMEincarnation.NONE) || !isEnable)
                {
                    if (MEIDSubscribeList.Contains(meIndex))
                    {
                        MEIDSubscribeList.Remove(meIndex);
                        UnSubscribeToKeyerPropertiesByME(SystemResources.Frame.ME[me]);
                        LogManager.LogDebug(String.Format("----------------UnSubscribe to ME properties MEID-{0}-------------------", me));
                    }
                }
                else if (isEnable == true)
                {
                    // The Contains test keeps handlers from being attached twice when avatar and
                    // enable events both fire for the same ME. For example, turning an ME on with
                    // a valid avatar subscribes it once, and the second event finds its DID
                    // already in the list.
                    if (!MEIDSubscribeList.Contains(meIndex))
                    {
                        MEIDSubscribeList.Add(meIndex);
                        SubscribeToKeyerPropertiesByME(SystemResources.Frame.ME[me]);
                        LogManager.LogDebug(String.Format("----------------Subscribe to ME properties MEID-{0}-------------------", me));
                    }
                }

            }
        }
        #region OnPropertyChanged Kurl

        /// <summary>
        /// Any Kurl mode change queues two messages: the Kurl mode refresh and the assigned list
        /// effect refresh for the current tab's assigned items. Both are skipped while no tab is
        /// current, since SelectedItems would have nothing to read.
        /// </summary>
        private void onKurlModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {

                var kurlModeMessage = _uiUpdateMessageFactory.CreateKurlModeMessage(this);
                UIUpdater.Instance.MessageQueue.Add(kurlModeMessage);

                var assignListMessageKurlMode = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(assignListMessageKurlMode);
            }
        }
		/// <summary>
		/// Shared by every non-Kurl effect state and every light type. It only refreshes the
		/// assigned list's effect display, and does nothing while no tab is current.
		/// </summary>
		private void OnIDPMEffectStateChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab == null) return;
            var kurlMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);

            UIUpdater.Instance.MessageQueue.Add(kurlMessage);
        }

        /// <summary>
        /// The group handlers that follow each guard on a current tab and queue one factory message
        /// for their section. The message is built without the sender, so the refresh covers the
        /// section rather than the one property that fired.
        /// </summary>
        private void onPageTurnRollPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {

                var pageTurnRoll = _uiUpdateMessageFactory.CreatePageTurnRollMessage(this);
                UIUpdater.Instance.MessageQueue.Add(pageTurnRoll);
            }
        }

        private void onPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {

                var pathControls = _uiUpdateMessageFactory.CreatePathControlMessage(this);
                UIUpdater.Instance.MessageQueue.Add(pathControls);
            }
        }

        private void onModulationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {

                var modulation = _uiUpdateMessageFactory.CreateModulationMessage(this);
                UIUpdater.Instance.MessageQueue.Add(modulation);
            }
        }

        private void onRipplePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {

                var ripple = _uiUpdateMessageFactory.CreateRippleMessage(this);
                UIUpdater.Instance.MessageQueue.Add(ripple);
            }
        }

        private void onSlitsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {

                var slits = _uiUpdateMessageFactory.CreateSlitsMessage(this);
                UIUpdater.Instance.MessageQueue.Add(slits);
            }
        }

        private void onSpherePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {

                var sphere = _uiUpdateMessageFactory.CreateSphereMessage(this);
                UIUpdater.Instance.MessageQueue.Add(sphere);
            }
        }

        #endregion


        #endregion
        #region CommandBindings
        /// <summary>
        /// Runs on tab selection changes and once from InitializeContentManager with a null event.
        /// A selected item that is not an iDPMTabViewModel is ignored. Handlers are moved to the
        /// new tab before ShowAsynchronous is called, so currentTab is still the tab being left
        /// when TabChangedHelper runs.
        /// </summary>
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector selector = sender as Selector;
            iDPMTabViewModel seltectedTab = selector.SelectedItem as iDPMTabViewModel;

            if (seltectedTab != null)
            {
                if (_POUTabContentManager != null)
                {
                    TabChangedHelper(_POUTabContentManager.currentTab, seltectedTab);
                    _POUTabContentManager.ShowAsynchronous(seltectedTab);
                }
            }
        }

        /// <summary>
        /// Moves the master key and assigned list handlers from one tab to another; either side may
        /// be null, which is how cleanup detaches and resubscribe reattaches. For the new tab it
        /// also queues its master key and assigned list messages right away, so the page shows that
        /// tab's state without waiting for a change.
        /// </summary>
        void TabChangedHelper(iDPMTabViewModel current, iDPMTabViewModel changedTo)
        {
            if (current != null)
            {
                current.selectionManager.PropertyChanged -= OnMasterKeyChanged;
                current.selectionManager.AssignedListEvent -= OnAssignedListChanged;
            }
            if (changedTo != null)
            {

                //Update to current master key
                changedTo.selectionManager.PropertyChanged += OnMasterKeyChanged;
                changedTo.selectionManager.AssignedListEvent += OnAssignedListChanged;

                //this is for the tab

                var mkMessage = _uiUpdateMessageFactory.CreateMasterKeyMessage(this, changedTo.selectionManager.MasterKey);
                UIUpdater.Instance.MessageQueue.Add(mkMessage);

                var listMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList);
                UIUpdater.Instance.MessageQueue.Add(listMessage);


            }
        }

        /// <summary>
        /// Any property change on the selection manager re-sends the current tab's master key,
        /// whatever the property's name. It reads currentTab directly, relying on the handler being
        /// attached only to the current tab.
        /// </summary>
        void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            var message = _uiUpdateMessageFactory.CreateMasterKeyMessage(this,
                                                                             _POUTabContentManager.currentTab.selectionManager.MasterKey);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// Rebuilds the assigned list effect display from SelectedItems whenever the tab's
        /// selection manager raises AssignedListEvent.
        /// </summary>
        void OnAssignedListChanged(object sender, EventArgs e)
        {
            var message = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// The clear commands act on every assigned item; with an empty list they do nothing.
        /// </summary>
        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (iDPMMECommonModel vm in SelectedItems)
            {
                vm.ClearAll();
            }
        }

        private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (iDPMMECommonModel vm in SelectedItems)
            {
                vm.ClearXForm();
            }
        }

        /// <summary>
        /// Adjusting the path posts a message only and writes no device values.
        /// </summary>
        private void OnExecuteAdjustPath(object sender, RoutedEventArgs e)
        {
            var adjustPathMessage = _uiUpdateMessageFactory.CreateAdjustPathMessage(this);

            UIUpdater.Instance.MessageQueue.Add(adjustPathMessage);
        }

        /// <summary>
        /// The mode to apply is taken from the clicked element's Tag and written to each assigned
        /// item through the mode model's SetValue.
        /// </summary>
        private void onExecuteKurlMode(object sender, RoutedEventArgs e)
        {
            FrameworkElement source = (FrameworkElement)sender;
            iDPMKurlModeModel modeModel = source.Tag as iDPMKurlModeModel;
            foreach (iDPMMECommonModel vm in SelectedItems)
            {
                modeModel.SetValue(vm);
            }
        }

        /// <summary>
        /// Looks up the path control's PID from its Type. PathHold sends the inverse of IsChecked;
        /// SLinear, Linear and Curve send the path type value from PathTypeDic. Any other type
        /// leaves value null, and null is still passed on to SetPathControl. A Type missing from
        /// PathControlPIDDic makes the lookup throw before the switch.
        /// </summary>
        private void OnExecutePathControlSelect(object sender, ExecutedRoutedEventArgs e)
        {
            object value = null;
            iDPMPathControlModel pathControlModel = e.Parameter as iDPMPathControlModel;
            E_PID pid = ViewModel.iDPMHelper.PathControlPIDDic[pathControlModel.Type];
            switch (pathControlModel.Type)
            {
                //This is a hack we do not understand and have no idea why PathHold property acts like it does
                case iDPMFrFeature.PathHold:
                    value = !pathControlModel.IsChecked;
                    break;
                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    value = ViewModel.iDPMHelper.PathTypeDic[pathControlModel.Type];
                    break;

                default :
                    break;
            }

            SetPathControl(pid, value, null);
        }

        /// <summary>
        /// Like onExecuteKurlMode, the pattern model comes from the sender's Tag and is applied to
        /// each assigned item.
        /// </summary>
        private void onExecuteKurlPattern(object sender, RoutedEventArgs e)
        {
            FrameworkElement source = (FrameworkElement)sender;
            iDPMPatternModel patternModel = source.Tag as iDPMPatternModel;
            foreach (iDPMMECommonModel vm in SelectedItems)
            {
                patternModel.SetValue(vm);
            }
        }

        /// <summary>
        /// The checkbox and mode commands get their model from the command parameter and let it
        /// write itself to each assigned item.
        /// </summary>
        private void OnExecuteChkBoxCheckedChanged(object sender, ExecutedRoutedEventArgs e)
        {
            iDPMKurlChkBoxBaseModel chkVM = e.Parameter as iDPMKurlChkBoxBaseModel;
            foreach (iDPMMECommonModel vm in SelectedItems)
            {
                chkVM.SetValue(vm);
            }
        }

        private void OnExecuteModeChanged(object sender, ExecutedRoutedEventArgs e)
        {
            iDPMKurlFrBaseModel modeVM = e.Parameter as iDPMKurlFrBaseModel;
            foreach (iDPMMECommonModel vm in SelectedItems)
            {
                modeVM.SetValue(vm);
            }
        }

        /// <summary>
        /// Only records which parameter group is master. OnParamValueSet reads it later: when it is
        /// Curve, knob and keypad values go to the path controls instead of plain properties.
        /// </summary>
        private void OnExecuteParamGroupSelect(object sender, ExecutedRoutedEventArgs e)
        {
            iDPMKurlGroupBaseModel groupVM = e.Parameter as iDPMKurlGroupBaseModel;
            ViewModel.MasterParam = groupVM.Type;
        }
        #endregion

        #region KnobUpdate

        #region OnPropertyChanged
        #endregion
        #region UserInput
        /// <summary>
        /// Opens the keypad for a clicked knob. It sets that knob as the master knob even when the
        /// keypad is not shown. The keypad is loaded with the knob's value, title, limits and
        /// device property, which OnKeypadEnter and OnKeypadTrim later read back from Tag.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            _currentKeypadKnob = sender as MMS_Knob_Control;
            FrameworkElement element = (FrameworkElement)sender;
            MMS_Knob_Control knobControl = sender as MMS_Knob_Control;
            DeviceProperty deviceProperty = knobControl.KnobProperty as DeviceProperty;
            PageModel.MasterKnobControl = knobControl;

            if (knobControl.KnobValue != null && knobControl.KeypadShowIsEnable)
            {
                _keypad.Input = knobControl.KnobValue;
                _keypad.HeaderMsg = knobControl.Title.ToString();
                _keypad.Tag = deviceProperty;
                _keypad.KnobMax = knobControl.KnobValueMax;
                _keypad.KnobMin = knobControl.KnobValueMin;
                // While the keypad is open, turning the knob updates its text. A handler is added
                // on each opening, and OnStopUpdateTextInput or the close removes it.
                _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);


                // ShowDialog blocks until the keypad closes. Removing a new delegate for the same
                // method and target then detaches the handler added before it, because delegates
                // compare by target and method.
                _keypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                
            }
        }

        /// <summary>
        /// Knob writes go through OnParamValueSet. A hardware knob sends Relative, so its value is
        /// taken as a change; a screen knob sends Direct. The knob then becomes the master knob if
        /// it is not already.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            MMS_Knob_Control knobControl = (MMS_Knob_Control)sender;

            if (knobControl.KnobProperty != null)
            {
                IProperty property = knobControl.KnobProperty;
                E_Cpl2SetType type = knobControl.IsKnobHardware ? E_Cpl2SetType.Relative : E_Cpl2SetType.Direct;
                OnParamValueSet(property.PID, Value, type, null);

            }
            if (PageModel.MasterKnobControl != knobControl)
                PageModel.MasterKnobControl = knobControl;

        }

        /// <summary>
        /// Handles a trimmed keypad value. If the keypad has paused live updates, the knob's
        /// text-update handler is attached again. The value is written only when IsDot does not
        /// report it; the property's own SetType is used.
        /// </summary>
        protected void OnKeypadTrim(object sender, object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            DeviceProperty property = _keypad.Tag as DeviceProperty;
            if (_keypad.IsUpdateStopAwhile)
            {
                _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }

            if (!MMSMasterHelper.IsDot(Value))
                OnParamValueSet(property.PID, Value, property.SetType, null);
        }
        /// <summary>
        /// Commits the keypad value as Direct. When IsDot reports the value, the keypad's DataType
        /// is passed as well, which leads OnParamValueSet to call SetDefaultProperty instead of
        /// SetProperty. The keypad is then hidden and the master knob cleared.
        /// </summary>
        private void OnKeypadEnter(object sender, object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            DeviceProperty property = _keypad.Tag as DeviceProperty;

            if (MMSMasterHelper.IsDot(Value))
                OnParamValueSet(property.PID, Value, E_Cpl2SetType.Direct, _keypad.DataType);
            else
                OnParamValueSet(property.PID, Value, E_Cpl2SetType.Direct, null);
            
            _keypad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }
        /// <summary>
        /// Cancel writes nothing; it only clears the master knob.
        /// </summary>
        private void OnKeypadCancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }
        /// <summary>
        /// Lets the keypad stop the knob from overwriting its text while the user types;
        /// OnKeypadTrim can attach the handler again.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
        }
        /// <summary>
        /// Copies each new knob value into the keypad's text as a string while the keypad is open.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object Value)
        {
            _keypad.UpdateTextInput(Value.ToString());
        }

        /// <summary>
        /// Writes one value to every assigned item. With Curve as master, everything goes to
        /// SetPathControl, including dataType. Otherwise a null dataType means SetProperty with the
        /// given set type, and a non-null one means SetDefaultProperty. For example, a Direct value
        /// with no dataType and two assigned items gives two SetProperty calls, one for each item's
        /// DID.
        /// </summary>
        private void OnParamValueSet(E_PID pid, object value, E_Cpl2SetType type, Type dataType)
        {
            if (ViewModel.MasterParam == ParamType.Curve)
            {
                SetPathControl(pid, value, dataType);
                return;
            }
            foreach (iDPMMECommonModel vm in SelectedItems)
            {

                if (dataType == null)
                {
                    CPLHelper.SetProperty(pid, vm.DID, value, type);
                }
                else
                {
                    CPLHelper.SetDefaultProperty(dataType, pid, vm.DID);
                }
            }
        }

        /// <summary>
        /// Hands the PID and value to each assigned item's own SetPathControl, with the view
        /// model's iDPMHelper, so each item model performs the write.
        /// </summary>
        private void SetPathControl(E_PID pid, object value, Type dataType)
        {
            foreach (iDPMMECommonModel vm in SelectedItems)
            {
                vm.SetPathControl(ViewModel.iDPMHelper, pid, value, dataType);
            }
        }
        #endregion
        #endregion

        #endregion

        #region Properities
        /// <summary>
        /// The base page reads the view model through this override. The setter casts to
        /// iDPMKurl_ViewModel, so assigning any other PageModelBase throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }

            protected set
            {
                _viewModel = (iDPMKurl_ViewModel)value;
            }
        }

        /// <summary>
        /// Typed access to the same object as PageModel, used for MasterParam, iDPMHelper and the
        /// view model's subscription calls.
        /// </summary>
        public iDPMKurl_ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }
        #endregion


        #region Private Methods

        #endregion

    }
}
