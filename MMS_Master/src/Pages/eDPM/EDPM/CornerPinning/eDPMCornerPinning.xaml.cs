/*
 * A WPF page that edits corner pinning, edge pinning, crop, crop softness and path controls for
 * the items assigned in the selected tab, and keeps its display in step with the channel model.
 * The constructor builds the view model, the two-tab content manager, the five knob slots and one
 * reusable numeric keypad, and, when PageHelper.IsBririlorHardware is true, a joyable knob model.
 * Subscribe hooks PropertyChanged on per-channel properties of SystemResources.Frame.EDPM[0] and
 * on the current tab's selection manager, and each handler turns a change into a UIUpdateMessage
 * from _uiUpdateMessageFactory queued on UIUpdater.Instance.MessageQueue. Input flows the other
 * way: command, knob, joystick and keypad values are written into the device state of every item
 * in SelectedItems, routed by ViewModel.MasterParam, ViewModel.PathType and
 * ViewModel.CropSelected. CleanUpResources and Resubscribe form a pair that detaches and then
 * reattaches the same handlers.
 */
using DPMLighting = Devices.DPM.DPMLighting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using SharedEnums;
using LogNut;
using UIShared.UIUpdate;
using Devices;

using MMS_Master.Models;
using MMS_Master.Models.KnobControls;
using MMS_Master.Pages.Shared;
using MMS_Master.ViewModels;
using MMS_Master.CustomControls;
using MMS_Master.Pages.eDPM.Common;


namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    /// <summary>
    /// Interaction logic for eDPMCornerPinning.xaml
    /// </summary>
    public partial class eDPMCornerPinning : PageBase
    {
        /// <summary>
        /// Static routed commands with this page as their owner type, so one command object is
        /// shared by every instance of the page; the OnExecute handlers further down take
        /// ExecutedRoutedEventArgs and read the command parameter from it.
        /// </summary>
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(eDPMCornerPinning));
        public static RoutedCommand CommonFr = new RoutedCommand("CommonFr", typeof(eDPMCornerPinning));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(eDPMCornerPinning));
        public static RoutedCommand CropEdgeSelect = new RoutedCommand("CropEdgeSelect", typeof(eDPMCornerPinning));
        public static RoutedCommand ParamGrpSelect = new RoutedCommand("ParamGrpSelect", typeof(eDPMCornerPinning));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(eDPMCornerPinning));

        /// <summary>
        /// Backs both PageModel and ViewModel. It is assigned once in the constructor, before
        /// DataContext and InitializeComponent, so XAML bindings resolve against it.
        /// </summary>
        private eDPMCornerPinning_ViewModel _viewModel;
        /// <summary>
        /// Holds the content for each tab and the currentTab, whose selectionManager supplies
        /// MasterKey and the AssignedList that every setter on this page loops over. It is created
        /// in InitializeContentManager, so code that runs before that call sees null here.
        /// </summary>
        DPMTabManager<IMEResourceContent, eDPMTabViewModel> _POUTabContentManager;
        /// <summary>
        /// A single keypad dialog reused for every knob. OnExecuteKnobValueEnter loads it with the
        /// clicked knob's value, limits and DeviceProperty (kept in Tag), and the keypad event
        /// handlers read that Tag back to know which parameter to write.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// The knob that last opened the keypad. OnKeypadTrim and OnStopUpdateTextInput attach and
        /// detach OnKeypadTextInputUpdated on this knob, so it must stay set while the keypad is
        /// open.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;
        /// <summary>
        /// Builds every UIUpdateMessage this page queues. Each message is built with this page as
        /// its first argument.
        /// </summary>
        private eDPMCPinningUIUpdateMessageFactory _uiUpdateMessageFactory = new eDPMCPinningUIUpdateMessageFactory();

        #region Properties
        /// <summary>
        /// Exposes the same object as ViewModel through the base page type. The setter casts, so
        /// assigning any PageModelBase that is not an eDPMCornerPinning_ViewModel throws
        /// InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            protected set { _viewModel = (eDPMCornerPinning_ViewModel)value; }
        }
        public eDPMCornerPinning_ViewModel ViewModel
        { get { return _viewModel; } }
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Construction order matters: DataContext is set before InitializeComponent so bindings
        /// find the view model, InitializeContentManager needs MEResourcesGrid and PouTabControl
        /// that InitializeComponent creates, and the knob slots are filled before CJoyableKnobModel
        /// is built from them. Any exception is logged and swallowed, so a failure leaves the page
        /// only partly set up.
        /// </summary>
        public eDPMCornerPinning()
        {
            try
            {
                _viewModel = new eDPMCornerPinning_ViewModel();
                DataContext = _viewModel;
                InitializeComponent();
                InitializeContentManager();

                // Slots 0 to 4 of KnobControls map to Knob1 to Knob5 in order; the joyable model
                // created below is given this same collection.
                PageModel.KnobControls[0] = this.Knob1;
                PageModel.KnobControls[1] = this.Knob2;
                PageModel.KnobControls[2] = this.Knob3;
                PageModel.KnobControls[3] = this.Knob4;
                PageModel.KnobControls[4] = this.Knob5;

                // Besides attaching the model handlers, Subscribe restores
                // PouTabControl.SelectedIndex from eDPMCommonModel.Instance.SelectedTab.
                this.Subscribe();

                // The keypad events route to OnKeypadEnter, OnKeypadCancel, OnKeypadTrim and
                // OnStopUpdateTextInput; they are attached once here and stay attached for the
                // life of the page.
                _keypad = new SWR_Num_Input();
                _keypad.Type = "eDPM";
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                // Setting Owner to the main window makes the modal ShowDialog call in
                // OnExecuteKnobValueEnter belong to that window.
                _keypad.Owner = Application.Current.MainWindow;

                // Hardware
                if (PageHelper.IsBririlorHardware)
                {
                    // Only on this hardware is JoyableControl created; elsewhere it stays null,
                    // which is why Subscribe, UnSubscribe and OnParamGroupChanged test it before
                    // use.
                    this.IsJoyablePage = true;
                    this.JoyableControl = new CJoyableKnobModel(PageModel.KnobControls);

                    // Routes the view model's ParameterGroupChanged event into the
                    // OnParamGroupChanged override below.
                    ViewModel.ParameterGroupChanged += new ParameterGroupChangedHandler(this.OnParamGroupChanged);
                    // kPOU_Basic is only the starting value; OnParamGroupChanged replaces it with
                    // kPOU_Crop or kPOU_CropSoft when MasterParam calls for it.
                    int pouType = CJoyableKnobModel.kPOU_Basic;

                    // Runs the override once so the panel, Z-click flag and POU type match the
                    // current MasterParam before the joyable model is initialized and subscribed.
                    this.OnParamGroupChanged(this.ViewModel.IsPanelEnabled, pouType);
                    this.JoyableControl.Initialize();
                    this.JoyableControl.Subscribe();
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and continues; the page object is still returned to its
                // creator.
                LogManager.LogException(ex);
            }
        }
        #endregion

        /// <summary>
        /// The current tab's assigned list. It reads currentTab without a null test, so callers
        /// rely on a tab being current; the model handlers check currentTab first. An empty list
        /// makes every setter on this page write nothing.
        /// </summary>
        private List<eDPMBusCommonModel> SelectedItems
        {
            get { return _POUTabContentManager.currentTab.selectionManager.AssignedList; }
        }

        #region POU Resource stuff
        /// <summary>
        /// Both content kinds get their own eDPM_Channel instance. The closing call passes
        /// PouTabControl as sender and null args, which OnTabSelectionChanged accepts because it
        /// never reads the args; that call attaches the selection handlers to the initially
        /// selected tab and shows its content.
        /// </summary>
        public void InitializeContentManager()
        {
            // The manager receives the Children collection of MEResourcesGrid.
            _POUTabContentManager = new DPMTabManager<IMEResourceContent, eDPMTabViewModel>(this.MEResourcesGrid.Children);
            _POUTabContentManager.Add(DPMContent.IDPMKeyer, new eDPM_Channel());//Default MKey selection is Channel
            _POUTabContentManager.Add(DPMContent.ResizerKeyer, new eDPM_Channel());//Default MKey selection is Channel
            this.OnTabSelectionChanged(this.PouTabControl, null);
        }
        #endregion


        /// <summary>
        /// Tears down in a set order: the tab index is saved into the shared eDPMCommonModel so the
        /// next Subscribe can restore it, then TabChangedHelper with a null target only detaches
        /// the current tab's handlers and queues nothing, then the view model and all model
        /// subscriptions are released and the cached states are reset.
        /// </summary>
        public override void CleanUpResources()
        {
            this.UnsubscribeToSystemModel();
            // Saved before anything else runs, so the index reflects the tab shown at cleanup
            // time.
            eDPMCommonModel.Instance.SelectedTab = this.PouTabControl.SelectedIndex;
            this.TabChangedHelper(_POUTabContentManager.currentTab, null);
            this.ViewModel.CleanUp();

            //turn off subscriptions
            UnSubscribe();

            // Clear state for hardware optimization
            this.ReseteDPMCornerPinStates();
            // These reset calls come after UnSubscribe, so no model handler is attached while the
            // states are cleared.
            this.ResetEDPMChannelPartitionStates();
            this.ResetChannelStates();
            this.ResetEDPMStates();
        }

        /// <summary>
        /// Mirror of CleanUpResources: passing null as the old tab only attaches handlers to
        /// currentTab and queues its three refresh messages, and Subscribe then reattaches the
        /// model handlers.
        /// </summary>
        public override void Resubscribe()
        {
            TabChangedHelper(null, _POUTabContentManager.currentTab);
            this.Subscribe();
        }

        #region Subscribe/Unsubscribe
        /// <summary>
        /// Attaches handlers in five groups: enable flags go to OnCornerEnabledPropertyChanged,
        /// corner and edge positions and opacities to OnCornerAdjustPropertyChanged, crop edges and
        /// softness to OnCropAdjustPropertyChanged, path control values to
        /// OnPathControlPropertyChanged, and effect modes and each light's type to
        /// OnEDPMEffectStateChanged. Each += has a matching -= in UnSubscribe, so calling Subscribe
        /// twice without UnSubscribe in between attaches every handler twice and each change then
        /// queues duplicate messages.
        /// </summary>
        private void Subscribe()
        {
            // The view model resubscribes first, before any model handler here can fire.
            this.ViewModel.Resubscribe();
            this.SubscribeToSystemModel();
            // Covers every channel of EDPM[0] only; other EDPM units are never hooked. Each
            // property object is cast to INotifyPropertyChanged, which throws InvalidCastException
            // for an object that does not implement it.
            foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinOn).PropertyChanged += OnCornerEnabledPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinSeeThroughModeOn).PropertyChanged += OnCornerEnabledPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Enable).PropertyChanged += OnCornerEnabledPropertyChanged;

                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinTLX).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinTLY).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinTRX).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinTRY).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinBLX).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinBLY).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinBRX).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinBRY).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinSeeThroughModeOpacity).PropertyChanged += OnCornerAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.DPM.Crop.Top).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Right).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Left).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Bottom).PropertyChanged += OnCropAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.DPM.Crop.Softness.Top).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Softness.Right).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Softness.Left).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Softness.Bottom).PropertyChanged += OnCropAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.DPM.CropPath.Path.PathControls.Bias).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CropPath.Path.PathControls.Continuity).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CropPath.Path.PathControls.Tension).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CropPath.Path.PathControls.Hold).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CropPath.Path.PathControls.Type).PropertyChanged += OnPathControlPropertyChanged;

                ((INotifyPropertyChanged)channel.DPM.CornerPath.Path.PathControls.Bias).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPath.Path.PathControls.Continuity).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPath.Path.PathControls.Tension).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPath.Path.PathControls.Hold).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPath.Path.PathControls.Type).PropertyChanged += OnPathControlPropertyChanged;

                // Resizer corner pinning values
                ((INotifyPropertyChanged)channel.Resizer.Crop.ResizerCropOn).PropertyChanged += OnCornerEnabledPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.EdgePinOn).PropertyChanged += OnCornerEnabledPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.SeeThruModeEnable).PropertyChanged += OnCornerEnabledPropertyChanged;

                ((INotifyPropertyChanged)channel.Resizer.Edge.Opacity).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.Bottom).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.Left).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.Right).PropertyChanged += OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.Top).PropertyChanged += OnCornerAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.Resizer.Crop.Edge.Top).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Edge.Right).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Edge.Left).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Edge.Bottom).PropertyChanged += OnCropAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.Resizer.Crop.Softness.SoftnessTop).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Softness.SoftnessRight).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Softness.SoftnessLeft).PropertyChanged += OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Softness.SoftnessBottom).PropertyChanged += OnCropAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.Resizer.PathControl.Bias).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.PathControl.Continuity).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.PathControl.Tension).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.PathControl.Hold).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.PathControl.Type).PropertyChanged += OnPathControlPropertyChanged;

                ((INotifyPropertyChanged)channel.Resizer.Edge.PathControl.Bias).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.PathControl.Continuity).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.PathControl.Tension).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.PathControl.Hold).PropertyChanged += OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.PathControl.Type).PropertyChanged += OnPathControlPropertyChanged;

                // DPM Effect Side panel (Freeze, Kurl, Glow,etc)
                ((INotifyPropertyChanged)channel.DPM.Freeze.State).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.Glow.Mode).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.Kurl.Mode).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.Strobe.Enable).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.Defocus.VideoMode).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.DropShadow.Enable).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.OutsideBorder.Mode).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.SplitsMirrors.Mode).PropertyChanged += OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.OutputRecursive.Mode).PropertyChanged += OnEDPMEffectStateChanged;

                //DPM 3-D Lighting effect side panel
                foreach (DPMLighting.DPMLight light in channel.DPM.Lighting.Lights)
                {
                    ((INotifyPropertyChanged)light.Light.LightControls.LightType).PropertyChanged += OnEDPMEffectStateChanged;
                }
            }

            // Null unless the hardware check in the constructor created it.
            if (this.JoyableControl != null)
                this.JoyableControl.Subscribe();

            // Restores the tab saved by CleanUpResources; giving the tab control a different index
            // raises its SelectionChanged event.
            PouTabControl.SelectedIndex = eDPMCommonModel.Instance.SelectedTab;
        }
        /// <summary>
        /// Must name exactly the same property objects as Subscribe. A handler left attached keeps
        /// this page referenced by the channel model and keeps queueing UI messages after the page
        /// is cleaned up.
        /// </summary>
        private void UnSubscribe()
        {
            foreach (eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinOn).PropertyChanged -= OnCornerEnabledPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinSeeThroughModeOn).PropertyChanged -= OnCornerEnabledPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Enable).PropertyChanged -= OnCornerEnabledPropertyChanged;

                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinTLX).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinTLY).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinTRX).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinTRY).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinBLX).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinBLY).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinBRX).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinBRY).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinSeeThroughModeOpacity).PropertyChanged -= OnCornerAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.DPM.Crop.Top).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Right).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Left).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Bottom).PropertyChanged -= OnCropAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.DPM.Crop.Softness.Top).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Softness.Right).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Softness.Left).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.Crop.Softness.Bottom).PropertyChanged -= OnCropAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.DPM.CropPath.Path.PathControls.Bias).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CropPath.Path.PathControls.Continuity).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CropPath.Path.PathControls.Tension).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CropPath.Path.PathControls.Hold).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CropPath.Path.PathControls.Type).PropertyChanged -= OnPathControlPropertyChanged;

                ((INotifyPropertyChanged)channel.DPM.CornerPath.Path.PathControls.Bias).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPath.Path.PathControls.Continuity).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPath.Path.PathControls.Tension).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPath.Path.PathControls.Hold).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.DPM.CornerPath.Path.PathControls.Type).PropertyChanged -= OnPathControlPropertyChanged;

                // Resizer corner pinning values
                ((INotifyPropertyChanged)channel.Resizer.Crop.ResizerCropOn).PropertyChanged -= OnCornerEnabledPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.EdgePinOn).PropertyChanged -= OnCornerEnabledPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.SeeThruModeEnable).PropertyChanged -= OnCornerEnabledPropertyChanged;

                ((INotifyPropertyChanged)channel.Resizer.Edge.Opacity).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.Bottom).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.Left).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.Right).PropertyChanged -= OnCornerAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.Top).PropertyChanged -= OnCornerAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.Resizer.Crop.Edge.Top).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Edge.Right).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Edge.Left).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Edge.Bottom).PropertyChanged -= OnCropAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.Resizer.Crop.Softness.SoftnessTop).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Softness.SoftnessRight).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Softness.SoftnessLeft).PropertyChanged -= OnCropAdjustPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Crop.Softness.SoftnessBottom).PropertyChanged -= OnCropAdjustPropertyChanged;

                ((INotifyPropertyChanged)channel.Resizer.PathControl.Bias).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.PathControl.Continuity).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.PathControl.Tension).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.PathControl.Hold).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.PathControl.Type).PropertyChanged -= OnPathControlPropertyChanged;

                ((INotifyPropertyChanged)channel.Resizer.Edge.PathControl.Bias).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.PathControl.Continuity).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.PathControl.Tension).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.PathControl.Hold).PropertyChanged -= OnPathControlPropertyChanged;
                ((INotifyPropertyChanged)channel.Resizer.Edge.PathControl.Type).PropertyChanged -= OnPathControlPropertyChanged;

                // DPM Effect Side panel (Freeze, Kurl, Glow,etc)
                ((INotifyPropertyChanged)channel.DPM.Freeze.State).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.Glow.Mode).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.Kurl.Mode).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.Strobe.Enable).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.Defocus.VideoMode).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.DropShadow.Enable).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.OutsideBorder.Mode).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.SplitsMirrors.Mode).PropertyChanged -= OnEDPMEffectStateChanged;
                ((INotifyPropertyChanged)channel.DPM.OutputRecursive.Mode).PropertyChanged -= OnEDPMEffectStateChanged;

                //DPM 3-D Lighting effect side panel
                foreach (DPMLighting.DPMLight light in channel.DPM.Lighting.Lights)
                {
                    ((INotifyPropertyChanged)light.Light.LightControls.LightType).PropertyChanged -= OnEDPMEffectStateChanged;
                }
            }

            // Releases the joyable model's subscriptions only when the hardware check created it.
            if (this.JoyableControl != null)
                this.JoyableControl.Unsubscribe();
        }
        #endregion




        #region Tab (POU) changed
        /// <summary>
        /// Ignores a selection that is not an eDPMTabViewModel. The manager is null only before
        /// InitializeContentManager creates it, so a selection change raised earlier is skipped.
        /// </summary>
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector selector = sender as Selector;
            eDPMTabViewModel tabselected = selector.SelectedItem as eDPMTabViewModel;

            if (tabselected != null)
            {
                if (_POUTabContentManager != null)
                {
                    // Passes whatever currentTab holds before the new content is shown as the tab
                    // to detach from, then attaches to the chosen tab.
                    this.TabChangedHelper(_POUTabContentManager.currentTab, tabselected);
                    //We display the content associated to the Selected Tab
                    _POUTabContentManager.ShowAsynchronous(tabselected);
                }
            }
        }

        /// <summary>
        /// Either argument may be null: (tab, null) only detaches, and (null, tab) only attaches
        /// and refreshes. For a new tab it queues three messages in this order: content type,
        /// master key, then effect state for its assigned list.
        /// </summary>
        private void TabChangedHelper(eDPMTabViewModel current, eDPMTabViewModel changedTo)
        {
            if (current != null)
            {
                current.selectionManager.PropertyChanged -= OnMasterKeyChanged;
                current.selectionManager.AssignedListEvent -= OnAssignedListChanged;
            }

            if (changedTo != null)
            {
                changedTo.selectionManager.PropertyChanged += OnMasterKeyChanged;
                changedTo.selectionManager.AssignedListEvent += OnAssignedListChanged;

                UIUpdateMessage typeMessage = _uiUpdateMessageFactory.CreateTabChangedMessage(this, changedTo.ContentType);
                UIUpdater.Instance.MessageQueue.Add(typeMessage);

                UIUpdateMessage uiMasterKeyMessage = _uiUpdateMessageFactory.CreateMasterKeyMessage(this, changedTo.selectionManager.MasterKey);
                UIUpdater.Instance.MessageQueue.Add(uiMasterKeyMessage);

                UIUpdateMessage editMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList);
                UIUpdater.Instance.MessageQueue.Add(editMessage);
            }
        }
        #endregion

        #region UI Update
        /// <summary>
        /// The sender is the changed property object; its DID picks what the corner pinning message
        /// refreshes. Enable flags also change the assigned list's effect display, so a second
        /// message refreshes that. Nothing is queued while no tab is current.
        /// </summary>
        private void OnCornerEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                IProperty property = sender as IProperty;
                UIUpdateMessage msg = _uiUpdateMessageFactory.CreateCornerPinningUpdateMessage(this, property.DID);
                UIUpdater.Instance.MessageQueue.Add(msg);

                UIUpdateMessage editMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(editMessage);
            }
        }

        /// <summary>
        /// Reads neither the sender nor the args: any effect mode or light type change on any
        /// channel re-queues the effect refresh for the whole assigned list.
        /// </summary>
        private void OnEDPMEffectStateChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage editMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(editMessage);
            }
        }

        /// <summary>
        /// Same pattern as the other adjust handlers, but it sends the changed property's DID to
        /// CreateCornerEdgeUpdateMessage.
        /// </summary>
        private void OnCornerAdjustPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                IProperty property = sender as IProperty;
                UIUpdateMessage msg = _uiUpdateMessageFactory.CreateCornerEdgeUpdateMessage(this, property.DID);
                UIUpdater.Instance.MessageQueue.Add(msg);
            }
        }

        /// <summary>
        /// Sends the changed path control property's DID to CreatePathControlMessage.
        /// </summary>
        private void OnPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                IProperty property = sender as IProperty;
                UIUpdateMessage msg = _uiUpdateMessageFactory.CreatePathControlMessage(this, property.DID);
                UIUpdater.Instance.MessageQueue.Add(msg);
            }
        }

        /// <summary>
        /// Sends the changed crop edge or softness property's DID to CreateCropUpdateMessage.
        /// </summary>
        private void OnCropAdjustPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                IProperty property = sender as IProperty;
                UIUpdateMessage msg = _uiUpdateMessageFactory.CreateCropUpdateMessage(this, property.DID);
                UIUpdater.Instance.MessageQueue.Add(msg);
            }
        }

        /// <summary>
        /// Attached to the selection manager's PropertyChanged for every property name, so any
        /// change there refreshes both the master key display and the edge and corner pinning
        /// values.
        /// </summary>
        private void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage msg = _uiUpdateMessageFactory.CreateMasterKeyMessage(this, _POUTabContentManager.currentTab.selectionManager.MasterKey);
                UIUpdater.Instance.MessageQueue.Add(msg);

                msg = _uiUpdateMessageFactory.CreateEdgeCornerPinningUpdateMessage(this);
                UIUpdater.Instance.MessageQueue.Add(msg);
            }
        }

        /// <summary>
        /// Has no currentTab test; it is attached only through TabChangedHelper to a tab's
        /// selection manager.
        /// </summary>
        private void OnAssignedListChanged(object sender, EventArgs e)
        {
            UIUpdateMessage editMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, this.SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(editMessage);
        }
        #endregion

        #region ExecuteCommands
        /// <summary>
        /// The command parameter must be an eDPMChkBoxBaseModel; its SetValue is applied to every
        /// assigned item. OnParamGroupChanged is then run again to refresh the panel and the POU
        /// type.
        /// </summary>
        private void OnExecuteFrButtonSelectCmd(object sender, ExecutedRoutedEventArgs e)
        {
            eDPMChkBoxBaseModel item = e.Parameter as eDPMChkBoxBaseModel;

            foreach (var ckeyer in this.SelectedItems)
            {
                item.SetValue(ckeyer);
            }

            int pouType = CJoyableKnobModel.kPOU_Basic;
            this.OnParamGroupChanged(this.ViewModel.IsPanelEnabled, pouType);
        }
        /// <summary>
        /// The PID comes from PathControlPIDDic keyed by item.Type, which throws
        /// KeyNotFoundException for a type not in it. Types other than the four cases below leave
        /// value null, and that null is still passed on to every assigned item.
        /// </summary>
        private void OnExecutePathControlSelect(object sender, ExecutedRoutedEventArgs e)
        {
            object value = null;
            eDPMPathControlModel item = e.Parameter as eDPMPathControlModel;
            E_PID pid = this.ViewModel.eDPMHelper.PathControlPIDDic[item.Type];

            switch (item.Type)
            {
                case iDPMFrFeature.PathHold:
                    // Writes the opposite of the current checked state, so each command press
                    // toggles hold.
                    value = !item.IsChecked;//Who knew a OneWay binding couldnt convert from int to bool? huh??
                    break;
                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    // The three path shapes map to their stored value through PathTypeDic, keyed
                    // by the same item.Type.
                    value = this.ViewModel.eDPMHelper.PathTypeDic[item.Type];
                    break;
                default:
                    break;
            }
            this.SetPathControl(pid, value, null);
        }
        /// <summary>
        /// Takes plain RoutedEventArgs, not ExecutedRoutedEventArgs. It only queues an adjust-path
        /// message; any exception from building or queueing it is logged.
        /// </summary>
        protected void OnExecuteAdjustPath(object sender, RoutedEventArgs e)
        {
            try
            {
                UIUpdateMessage editMessage = _uiUpdateMessageFactory.CreateAdjustPathMessage(this);
                UIUpdater.Instance.MessageQueue.Add(editMessage);
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }
        /// <summary>
        /// ClearAll runs on each assigned item in list order; nothing is refreshed here, so the
        /// display updates through the model handlers.
        /// </summary>
        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (eDPMBusCommonModel ckeyer in this.SelectedItems)
            {
                ckeyer.ClearAll();
            }
        }
        /// <summary>
        /// Same as the clear-all command, but calls ClearXForm on each assigned item.
        /// </summary>
        private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (eDPMBusCommonModel ckeyer in this.SelectedItems)
            {
                ckeyer.ClearXForm();
            }

        }
        /// <summary>
        /// CropSelected chosen here is what OnCropPanScanKnobValueSet switches on to pick the crop,
        /// pan or scan list.
        /// </summary>
        protected void OnExecuteCropEdgeSelected(object sender, ExecutedRoutedEventArgs e)
        {
            eDPMCropPanScanModel model = e.Parameter as eDPMCropPanScanModel;
            ViewModel.CropSelected = model.Type;
            int pouType = CJoyableKnobModel.kPOU_Basic;
            this.OnParamGroupChanged(this.ViewModel.IsPanelEnabled, pouType);
        }
        /// <summary>
        /// The parameter must be an eDPMParamGroupBaseModel.
        /// </summary>
        private void OnExecuteParamGroupSelect(object sender, ExecutedRoutedEventArgs e)
        {
            eDPMParamGroupBaseModel item = e.Parameter as eDPMParamGroupBaseModel;
            this.SetSelectedParameterGroup(item);
        }

        /// <summary>
        /// Shared by the command above and OnJoyZClick. MasterParam is set first because
        /// OnParamGroupChanged picks the POU type from it.
        /// </summary>
        private void SetSelectedParameterGroup(eDPMParamGroupBaseModel model)
        {
            this.ViewModel.MasterParam = model.Type;
            int pouType = CJoyableKnobModel.kPOU_Basic;
            this.OnParamGroupChanged(this.ViewModel.IsPanelEnabled, pouType);
        }

        #region Path Control(s)
        /// <summary>
        /// Passes the pid, value and dataType unchanged to each assigned item together with the
        /// view model's eDPMHelper; a non-null dataType is what OnKeypadEnter sends for a dot
        /// value.
        /// </summary>
        private void SetPathControl(E_PID pid, object value, Type dataType)
        {
            foreach (eDPMBusCommonModel ckeyer in this.SelectedItems)
            {
                ckeyer.SetPathControl(this.ViewModel.eDPMHelper, pid, value, dataType);
            }

        }
        #endregion
        #endregion

        #region Knob/Keypad value manipulation
        /// <summary>
        /// The clicked knob becomes the master knob whether or not the keypad opens; the keypad
        /// opens only when the knob has a value and KeypadShowIsEnable is set. Tag holds the knob's
        /// DeviceProperty, or null if KnobProperty is another type. ShowDialog blocks until the
        /// keypad closes, and the mirroring handler is detached right after.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            _currentKeypadKnob = sender as MMS_Knob_Control;

            MMS_Knob_Control knobControl = _currentKeypadKnob;
            Devices.CplParameters.DeviceProperty knobProp = knobControl.KnobProperty as Devices.CplParameters.DeviceProperty;

            this.PageModel.MasterKnobControl = knobControl;
            if (knobControl.KnobValue != null && knobControl.KeypadShowIsEnable)
            {
                _keypad.Input = knobControl.KnobValue;
                _keypad.HeaderMsg = knobControl.Title.ToString();
                _keypad.Tag = knobProp;

                _keypad.Type = "eDPM";
                _keypad.KnobMax = knobControl.KnobValueMax;
                _keypad.KnobMin = knobControl.KnobValueMin;

                // This mirrors knob changes into the keypad text while the keypad is open.
                // OnStopUpdateTextInput or the close removes this subscription.
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                _keypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
        }

        /// <summary>
        /// Needs a knob with a KnobProperty. A knob with KeypadShowIsEnable writes its own PID
        /// through OnParamValueSet, with Hardware set type when the knob is hardware and Software
        /// otherwise; any other knob drives a whole group of values through OnAllKnobSetHandle
        /// using its increase direction.
        /// </summary>
        private void OnValueSet(object sender, object Value)
        {
            MMS_Knob_Control knob = (MMS_Knob_Control)sender;

            if (knob.KnobProperty != null)
            {
                Devices.IProperty iProp = knob.KnobProperty;

                if (knob.KeypadShowIsEnable)
                {
                    E_Cpl2SetType setType = knob.IsKnobHardware ? E_Cpl2SetType.Hardware : E_Cpl2SetType.Software;
                    this.OnParamValueSet(iProp.PID, Value, setType);
                }
                else
                {
                    this.OnAllKnobSetHandle(knob.IsKnobHardware, knob.IsValueIncrease, Value);
                }
            }
        }

        /// <summary>
        /// After writing, the knob becomes the master knob if it is not already.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            MMS_Knob_Control knob = (MMS_Knob_Control)sender;
            if (knob.KnobProperty != null)
            {
                this.OnValueSet(sender, Value);
            }

            if (PageModel.MasterKnobControl != knob)
                PageModel.MasterKnobControl = knob;
        }

        /// <summary>
        /// Routes joystick input by MasterParam. In CropEdge a knob without keypad drives all crop
        /// edges, while the StretchEnd Y and X PIDs (DPM or resize) drive the scan and pan lists;
        /// other PIDs there are ignored. In Edge only the Resize_Edge_Bottom and Resize_Edge_Left
        /// PIDs act, on the edge scan and pan lists. CropSoftness input is dropped; other groups
        /// use OnValueSet.
        /// </summary>
        protected void OnJoyValueSet(object sender, object Value)
        {
            MMS_Knob_Control knob = (MMS_Knob_Control)sender;

            if (knob.KnobProperty != null)
            {
                if (this.ViewModel.MasterParam == CornerCropParam.CropEdge)
                {
                    if (!knob.KeypadShowIsEnable)
                        this.SetAllCropEdge(Value, knob.IsKnobHardware, knob.IsValueIncrease);
                    else if ((int)knob.KnobProperty.PID == (int)E_PID.eDPM_DPM_Cropping_StretchEnd_Y || (int)knob.KnobProperty.PID == (int)E_PID.eDPM_DPM_Resize_CropStretchEnd_Y)
                    {
                        this.SetVerticalCropEdge(Value, knob.IsKnobHardware, knob.IsValueIncrease);
                    }
                    else if ((int)knob.KnobProperty.PID == (int)E_PID.eDPM_DPM_Cropping_StretchEnd_X || (int)knob.KnobProperty.PID == (int)E_PID.eDPM_DPM_Resize_CropStretchEnd_X)
                    {
                        this.SetHorizontalCropEdge(Value, knob.IsKnobHardware, knob.IsValueIncrease);
                    }
                }
                else if (this.ViewModel.MasterParam == CornerCropParam.Edge)
                {
                    if ((int)knob.KnobProperty.PID == (int)E_PID.eDPM_DPM_Resize_Edge_Bottom)
                    {
                        this.SetVerticalEdgePin(Value, knob.IsKnobHardware, knob.IsValueIncrease);
                    }
                    else if ((int)knob.KnobProperty.PID == (int)E_PID.eDPM_DPM_Resize_Edge_Left)
                    {
                        this.SetHorizontalEdgePin(Value, knob.IsKnobHardware, knob.IsValueIncrease);
                    }
                }
                else if (this.ViewModel.MasterParam != CornerCropParam.CropSoftness)
                    this.OnValueSet(sender, Value);
            }
        }

        /// <summary>
        /// Steps to the next corner only when the knob reports a Z click and the corner pinning POU
        /// is active; a null result from GetNextCorner leaves the group unchanged.
        /// </summary>
        public override void OnJoyZClick(EMS.Interfaces.Pages.IKnobControl knob)
        {
            // Toggle Between corner pins/ Crop
            if (knob != null)
            {
                if (knob.IsZClicked && this.ViewModel.IsCornerPinningPOUActive)
                {
                    eDPMParamGroupBaseModel item = this.ViewModel.GetNextCorner(knob.ZClick);
                    if (item != null)
                        this.SetSelectedParameterGroup(item);
                }
            }
        }

        /// <summary>
        /// Replaces the caller's POU type: CropEdge or Edge give kPOU_Crop, CropSoftness gives
        /// kPOU_CropSoft, others keep the value passed in. For example, with MasterParam
        /// CropSoftness and kPOU_Basic passed, the base receives kPOU_CropSoft. Z-click is on
        /// exactly when the corner pinning POU is active, and that flag is copied to JoyableControl
        /// when it exists.
        /// </summary>
        protected override void OnParamGroupChanged(bool joyable, int pouType)
        {
            if (this.ViewModel.MasterParam == CornerCropParam.CropEdge || this.ViewModel.MasterParam == CornerCropParam.Edge)
            {
                pouType = CJoyableKnobModel.kPOU_Crop;
            }
            else if (this.ViewModel.MasterParam == CornerCropParam.CropSoftness)
                pouType = CJoyableKnobModel.kPOU_CropSoft;

            // UpdatePanel runs before IsCornerPinningPOUActive is read for the Z-click flag.
            this.ViewModel.UpdatePanel();
            if (this.ViewModel.IsCornerPinningPOUActive)
            {
                this.IsJoyZClickable = true;
                if (this.JoyableControl != null) this.JoyableControl.IsJoyZClickable = this.IsJoyZClickable;
            }
            else
            {
                this.IsJoyZClickable = false;
                if (this.JoyableControl != null) this.JoyableControl.IsJoyZClickable = this.IsJoyZClickable;
            }

            // The joyable flag goes to the base unchanged; only pouType may have been replaced.
            base.OnParamGroupChanged(joyable, pouType);
        }

        /// <summary>
        /// Reads the target DeviceProperty from the keypad's Tag. When the keypad reports
        /// IsUpdateStopAwhile, knob mirroring into the keypad text is turned back on. Values that
        /// MMSMasterHelper.IsDot accepts are not written here; others are written with the
        /// property's own SetType.
        /// </summary>
        protected void OnKeypadTrim(object sender, object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            Devices.CplParameters.DeviceProperty knobProp = _keypad.Tag as Devices.CplParameters.DeviceProperty;

            if (_keypad.IsUpdateStopAwhile)
            {
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
            }

            if (!MMSMasterHelper.IsDot(Value))
            {
                this.OnParamValueSet(knobProp.PID, Value, knobProp.SetType);
            }
        }
        /// <summary>
        /// Keypad values are always written with Software set type. A dot value also sends the
        /// keypad's DataType, which makes the writers below take their default-property branch
        /// instead of writing the value. The keypad is then hidden and the master knob cleared.
        /// </summary>
        private void OnKeypadEnter(object sender, object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            Devices.CplParameters.DeviceProperty knobProp = _keypad.Tag as Devices.CplParameters.DeviceProperty;

            if (MMSMasterHelper.IsDot(Value))
            {
                this.OnParamValueSet(knobProp.PID, Value, E_Cpl2SetType.Software, _keypad.DataType);
            }
            else
            {
                this.OnParamValueSet(knobProp.PID, Value, E_Cpl2SetType.Software);
            }

            _keypad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }
        /// <summary>
        /// Clears only the master knob; no value is written.
        /// </summary>
        private void OnKeypadCancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }
        /// <summary>
        /// Stops the knob from updating the keypad text; OnKeypadTrim can turn it back on.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }
        /// <summary>
        /// Pushes the knob's latest value into the keypad as text while mirroring is attached.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object Value)
        {
            _keypad.UpdateTextInput(Value.ToString());
        }

        #region Param/Path Control(s)
        /// <summary>
        /// A null dataType makes every writer set the value itself rather than a default.
        /// </summary>
        private void OnParamValueSet(E_PID pid, object value, E_Cpl2SetType type)
        {
            this.OnParamValueSet(pid, value, type, null);
        }


        /// <summary>
        /// Routing order matters: MasterParam Curve is checked first, so path controls win even
        /// when PathType is CornerPinning; corner pinning comes next; anything else is written per
        /// item through CPLHelper using the item's DID.
        /// </summary>
        private void OnParamValueSet(E_PID pid, object value, E_Cpl2SetType type, Type dataType)
        {
            if (this.ViewModel.MasterParam == CornerCropParam.Curve)
            {
                this.SetPathControl(pid, value, dataType);
            }
            else if (this.ViewModel.PathType == iDPMFrFeature.CornerPinning)
            {
                this.SetCornerPinValue(pid, value, type, dataType);
            }
            else
            {
                foreach (eDPMBusCommonModel ckeyer in this.SelectedItems)
                {
                    if (dataType == null)
                    {
                        Devices.CPLHelper.SetProperty(pid, ckeyer.DID, value, type);
                    }
                    else
                    {
                        Devices.CPLHelper.SetDefaultProperty(dataType, pid, ckeyer.DID);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the corner pin value.
        /// </summary>
        /// <param name="pid">The pid.</param>
        /// <param name="value">The value.</param>
        /// <param name="type">The type.</param>
        /// <param name="dataType">Type of the data.</param>
        private void SetCornerPinValue(E_PID pid, object value, E_Cpl2SetType type, Type dataType)
        {
            // On a DPM view model each item's CornerPin device state is written, otherwise the
            // item's own State; an item without a state is skipped. SetType is assigned before
            // Property, the same order every writer on this page uses.
            foreach (eDPMBusCommonModel item in this.SelectedItems)
            {
                Devices.CplParameters.DeviceState state = (ViewModel.IsDPM) ? ((Devices.CplParameters.DeviceBase)item.CornerPin).State : item.State;
                if (state != null)
                {
                    if (dataType == null)
                    {
                        state[pid].SetType = type;
                        state[pid].Property = value;
                    }
                    else
                    {
                        state[pid].SetDefaultProperty(dataType);
                    }
                }
            }
        }


        /// <summary>
        /// Picks the group writer from PathType; a PathType other than these three does nothing.
        /// </summary>
        private void OnAllKnobSetHandle(bool isKnobHardware, bool isValueIncrease, object value)
        {
            switch (this.ViewModel.PathType)
            {
                case iDPMFrFeature.CornerPinning:
                    this.OnAllCornerKnobValueSet(isKnobHardware, isValueIncrease, value);
                    break;
                case iDPMFrFeature.CropEdge:
                    this.OnAllCropKnobValueSet(isKnobHardware, isValueIncrease, value);
                    break;
                case iDPMFrFeature.EdgePinning:
                    this.OnAllEdgeKnobValueSet(isKnobHardware, isValueIncrease, value);
                    break;
            }
        }
        /// <summary>
        /// Value must box a CplClient.Float, or the cast throws. A hardware knob's value is used as
        /// given; a software knob sends 1 or -1 by direction. All four X parameters get that value
        /// and all four Y parameters its negative: a hardware value of 0.5 sets every X to 0.5 and
        /// every Y to -0.5. Items with no CornerPin are skipped.
        /// </summary>
        private void OnAllCornerKnobValueSet(bool isKnobHardware, bool isIncreased, object value)
        {
            float newValue = (float)(CplClient.Float)value;
            newValue = (isKnobHardware) ? newValue : isIncreased ? 1.0f : -1.0f;

            foreach (eDPMBusCommonModel ckeyer in this.SelectedItems)
            {
                Devices.CornerPin cornerpin = ckeyer.CornerPin;
                if (cornerpin != null)
                {
                    List<IProperty> values = new List<IProperty> { cornerpin.State[(E_PID)eDPMParamId.eDPMCornerPin_BRX], cornerpin.State[(E_PID)eDPMParamId.eDPMCornerPin_TRX], cornerpin.State[(E_PID)eDPMParamId.eDPMCornerPin_TLX], cornerpin.State[(E_PID)eDPMParamId.eDPMCornerPin_BLX] };
                    foreach (var prop in values)
                    {
                        prop.SetType = E_Cpl2SetType.Hardware;
                        prop.Property = newValue;
                    }

                    values = new List<IProperty> { cornerpin.State[(E_PID)eDPMParamId.eDPMCornerPin_BRY], cornerpin.State[(E_PID)eDPMParamId.eDPMCornerPin_BLY], cornerpin.State[(E_PID)eDPMParamId.eDPMCornerPin_TRY], cornerpin.State[(E_PID)eDPMParamId.eDPMCornerPin_TLY] };
                    foreach (var prop in values)
                    {
                        prop.SetType = E_Cpl2SetType.Hardware;
                        prop.Property = -newValue;
                    }
                }
            }
        }

        /// <summary>
        /// Same value rule as the corner writer, but all four edges (bottom, left, top, right) get
        /// the same sign; null items in the list are skipped.
        /// </summary>
        private void OnAllEdgeKnobValueSet(bool isKnobHardware, bool isIncreased, object value)
        {
            float newValue = (float)(CplClient.Float)value;
            newValue = (isKnobHardware) ? newValue : isIncreased ? 1.0f : -1.0f;

            foreach (eDPMBusCommonModel ckeyer in this.SelectedItems)
            {
                if (ckeyer != null)
                {
                    List<IProperty> values = new List<IProperty> { ckeyer.State[(E_PID)eDPMParamId.eDPMEdgePin_Bottom],
                                                                   ckeyer.State[(E_PID)eDPMParamId.eDPMEdgePin_Left],
                                                                   ckeyer.State[(E_PID)eDPMParamId.eDPMEdgePin_Top],
                                                                   ckeyer.State[(E_PID)eDPMParamId.eDPMEdgePin_Right]};

                    foreach (var prop in values)
                    {
                        prop.SetType = E_Cpl2SetType.Hardware;
                        prop.Property = newValue;
                    }
                }
            }
        }

        /// <summary>
        /// Called when [all crop knob value set].
        /// </summary>
        /// <param name="isKnobHardware">if set to <c>true</c> [is knob hardware].</param>
        /// <param name="isIncreased">if set to <c>true</c> [is increased].</param>
        /// <param name="value">The value.</param>
        private void OnAllCropKnobValueSet(bool isKnobHardware, bool isIncreased, object value)
        {
            // Softness needs the value as a CplClient.Percent, and a software knob sends
            // Percent(1) or Percent(-1). The PID list always comes from CropList[0] and is applied
            // to every assigned item. CropEdge goes through OnCropPanScanKnobValueSet; any other
            // MasterParam writes nothing.
            if (this.ViewModel.MasterParam == CornerCropParam.CropSoftness)
            {
                CplClient.Percent newValue = (CplClient.Percent)value;
                newValue = (isKnobHardware) ? newValue : isIncreased ? new CplClient.Percent(1.0f) : new CplClient.Percent(-1.0f);

                List<E_PID> cropList = this.ViewModel.CropPanel.CropList[0].GetAllCropSoftPidList();

                foreach (eDPMBusCommonModel item in SelectedItems)
                {
                    foreach (E_PID pid in cropList)
                    {
                        item.State[pid].SetType = E_Cpl2SetType.Hardware;
                        item.State[pid].Property = newValue;
                    }
                }
            }
            else if (this.ViewModel.MasterParam == CornerCropParam.CropEdge)
            {
                float newValue = (float)(CplClient.Float)value;
                newValue = (isKnobHardware) ? newValue : isIncreased ? 1.0f : -1.0f;
                this.OnCropPanScanKnobValueSet(newValue);
            }
        }

        /// <summary>
        /// The crop case alternates signs across the edge list, while pan and scan write the same
        /// value to every PID in their list; any other CropSelected writes nothing.
        /// </summary>
        private void OnCropPanScanKnobValueSet(float newValue)
        {
            switch (this.ViewModel.CropSelected)
            {
                case CropEdgeType.Crop:
                    List<E_PID> cropList = this.ViewModel.CropPanel.CropList[0].GetAllCropEdgePidList();
                    foreach (eDPMBusCommonModel item in SelectedItems)
                    {
                        for (int i = 0; i < cropList.Count; i++)
                        {
                            // Even indices get the negated value and odd ones the value itself:
                            // with four edges and 1.0, the writes are -1, 1, -1, 1 in list order.
                            float newVal = (i % 2 == 0) ? -1.0f * newValue : newValue;

                            item.State[cropList[i]].SetType = E_Cpl2SetType.Hardware;
                            item.State[cropList[i]].Property = newVal;
                        }
                    }
                    break;
                case CropEdgeType.Pan:
                    List<E_PID> panList = this.ViewModel.CropPanel.CropList[0].GetPanPidList();
                    foreach (eDPMBusCommonModel item in SelectedItems)
                    {
                        foreach (E_PID pid in panList)
                        {
                            item.State[pid].SetType = E_Cpl2SetType.Hardware;
                            item.State[pid].Property = newValue;
                        }
                    }
                    break;
                case CropEdgeType.Scan:
                    List<E_PID> scanList = this.ViewModel.CropPanel.CropList[0].GetScanPidList();
                    foreach (eDPMBusCommonModel item in SelectedItems)
                    {
                        foreach (E_PID pid in scanList)
                        {
                            item.State[pid].SetType = E_Cpl2SetType.Hardware;
                            item.State[pid].Property = newValue;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Chooses softness or crop edge by MasterParam; other groups write nothing.
        /// </summary>
        private void SetCropAllValue(object value, bool isKnobHardware, bool isIncreased)
        {
            if (this.ViewModel.MasterParam == CornerCropParam.CropSoftness)
            {
                this.SetAllCropSoft(value, isKnobHardware, isIncreased);
            }
            else if (this.ViewModel.MasterParam == CornerCropParam.CropEdge)
            {
                this.SetAllCropEdge(value, isKnobHardware, isIncreased);
            }
        }

        /// <summary>
        /// Same alternating-sign write as the crop case of OnCropPanScanKnobValueSet, but it does
        /// not look at CropSelected; the joystick path calls it for a knob without keypad in
        /// CropEdge.
        /// </summary>
        private void SetAllCropEdge(object value, bool isKnobHardware, bool isIncreased)
        {
            float newValue = (float)(CplClient.Float)value;
            newValue = (isKnobHardware) ? newValue : isIncreased ? 1.0f : -1.0f;

            List<E_PID> cropList = this.ViewModel.CropPanel.CropList[0].GetAllCropEdgePidList();

            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                for (int i = 0; i < cropList.Count; i++)
                {
                    float newVal = (i % 2 == 0) ? -1f * newValue : newValue;
                    item.State[cropList[i]].SetType = E_Cpl2SetType.Hardware;
                    item.State[cropList[i]].Property = newVal;
                }
            }
        }

        /// <summary>
        /// Same logic as the softness branch of OnAllCropKnobValueSet, taking its PID list from
        /// CropList[0].
        /// </summary>
        private void SetAllCropSoft(object value, bool isKnobHardware, bool isIncreased)
        {
            CplClient.Percent newValue = (CplClient.Percent)value;
            newValue = (isKnobHardware) ? newValue : isIncreased ? new CplClient.Percent(1.0f) : new CplClient.Percent(-1.0f);

            List<E_PID> cropList = this.ViewModel.CropPanel.CropList[0].GetAllCropSoftPidList();

            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                foreach (E_PID pid in cropList)
                {
                    item.State[pid].SetType = E_Cpl2SetType.Hardware;
                    item.State[pid].Property = newValue;
                }
            }
        }

        /// <summary>
        /// Sets the vertical edge pin.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isKnobHardware">if set to <c>true</c> [is knob hardware].</param>
        /// <param name="isIncreased">if set to <c>true</c> [is increased].</param>
        private void SetVerticalEdgePin(object value, bool isKnobHardware, bool isIncreased)
        {
            // Uses entry 1 of EdgePanel.EdgeList; the "as" cast gives null if that entry is not an
            // eDPMEdgeParamModel. The vertical writer uses the edge scan list and the horizontal
            // one the edge pan list.
            float newValue = (float)(CplClient.Float)value;
            newValue = (isKnobHardware) ? newValue : isIncreased ? 1.0f : -1.0f;

            eDPMEdgeParamModel edgeParam = this.ViewModel.EdgePanel.EdgeList[1] as eDPMEdgeParamModel;
            List<E_PID> edgeList = edgeParam.GetEdgeScanList();

            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                foreach (E_PID pid in edgeList)
                {
                    item.State[pid].SetType = E_Cpl2SetType.Hardware;
                    item.State[pid].Property = newValue;
                }
            }

        }
        /// <summary>
        /// Sets the horizontal edge pin.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isKnobHardware">if set to <c>true</c> [is knob hardware].</param>
        /// <param name="isIncreased">if set to <c>true</c> [is increased].</param>
        private void SetHorizontalEdgePin(object value, bool isKnobHardware, bool isIncreased)
        {
            // Same as SetVerticalEdgePin except that it takes the PID list from GetEdgePanList.
            float newValue = (float)(CplClient.Float)value;
            newValue = (isKnobHardware) ? newValue : isIncreased ? 1.0f : -1.0f;

            eDPMEdgeParamModel edgeParam = this.ViewModel.EdgePanel.EdgeList[1] as eDPMEdgeParamModel;
            List<E_PID> edgeList = edgeParam.GetEdgePanList();

            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                foreach (E_PID pid in edgeList)
                {
                    item.State[pid].SetType = E_Cpl2SetType.Hardware;
                    item.State[pid].Property = newValue;
                }
            }

        }
        /// <summary>
        /// Sets the vertical crop edge.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isKnobHardware">if set to <c>true</c> [is knob hardware].</param>
        /// <param name="isIncreased">if set to <c>true</c> [is increased].</param>
        private void SetVerticalCropEdge(object value, bool isKnobHardware, bool isIncreased)
        {
            // Vertical crop movement reuses the scan list from CropList[0], the same list the Scan
            // case of OnCropPanScanKnobValueSet writes.
            float newValue = (float)(CplClient.Float)value;
            newValue = (isKnobHardware) ? newValue : isIncreased ? 1.0f : -1.0f;

            List<E_PID> edgeList = this.ViewModel.CropPanel.CropList[0].GetScanPidList();

            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                foreach (E_PID pid in edgeList)
                {
                    item.State[pid].SetType = E_Cpl2SetType.Hardware;
                    item.State[pid].Property = newValue;
                }
            }
        }

        /// <summary>
        /// Sets the horizontal crop edge.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isKnobHardware">if set to <c>true</c> [is knob hardware].</param>
        /// <param name="isIncreased">if set to <c>true</c> [is increased].</param>
        private void SetHorizontalCropEdge(object value, bool isKnobHardware, bool isIncreased)
        {
            // Horizontal crop movement reuses the pan list from CropList[0], matching the Pan case
            // of OnCropPanScanKnobValueSet.
            float newValue = (float)(CplClient.Float)value;
            newValue = (isKnobHardware) ? newValue : isIncreased ? 1.0f : -1.0f;

            List<E_PID> edgeList = this.ViewModel.CropPanel.CropList[0].GetPanPidList();

            foreach (eDPMBusCommonModel item in SelectedItems)
            {
                foreach (E_PID pid in edgeList)
                {
                    item.State[pid].SetType = E_Cpl2SetType.Hardware;
                    item.State[pid].Property = newValue;
                }
            }
        }
        #endregion
        #endregion
    }
}
