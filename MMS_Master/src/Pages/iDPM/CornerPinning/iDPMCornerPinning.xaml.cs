/*
 * Code-behind for a WPF page that edits corner pinning, crop, edge pin and path-control settings
 * of iDPM and resizer keyers and of background iDPM images, for every item in the current tab's
 * assigned list. The constructor sets up the view model, the tab content manager, five on-screen
 * knobs and a numeric keypad dialog, plus a joyable knob model on Bririlor hardware. Subscribe and
 * Resubscribe attach PropertyChanged handlers to device properties, and CleanUpResources detaches
 * them and resets states. Device changes never touch controls directly: each handler gets a
 * UIUpdateMessage from the shared factory and adds it to UIUpdater's queue. Input flows the other
 * way, from commands, knobs, joystick and keypad through OnParamValueSet or the bulk setters into
 * each selected item's device state.
 */
using DPMLighting = Devices.DPM.DPMLighting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using CsLib;
using Devices;
using Devices.CplParameters;
using MMS_Master.CustomControls;
using MMS_Master.Models.KnobControls;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using EMS.Interfaces.Pages;
using LogNut;

namespace MMS_Master.Pages.iDPM.CornerPinning
{
    public partial class iDPMCornerPinning : PageBase
    {
        /// <summary>
        /// Routed commands owned by this page type. Their handlers below read
        /// ExecutedRoutedEventArgs.Parameter and cast it to a specific model type, so each command
        /// must carry a parameter of the type its handler casts to.
        /// </summary>
        public static RoutedCommand PinningEnabled = new RoutedCommand("PinningEnabled", typeof(iDPMCornerPinning));
        public static RoutedCommand CropEdgeSelect = new RoutedCommand("CropEdgeSelect", typeof(iDPMCornerPinning));
        public static RoutedCommand ParamSelect = new RoutedCommand("ParamSelect", typeof(iDPMCornerPinning));
        public static RoutedCommand PathControlSelect = new RoutedCommand("PathControlSelect", typeof(iDPMCornerPinning));
        public static RoutedCommand ClearAll = new RoutedCommand("ClearAll", typeof(iDPMCornerPinning));
        public static RoutedCommand ClearXForms = new RoutedCommand("ClearXForms", typeof(iDPMCornerPinning));

        /// <summary>
        /// Backing field for both PageModel and ViewModel. It holds the shared
        /// iDPMCornerPinning_ViewModel.Instance, so state set through it is seen by anything else
        /// using that instance.
        /// </summary>
        private iDPMCornerPinning_ViewModel _viewModel = null;
        /// <summary>
        /// Owns the per-tab content shown in MEResourcesGrid. Its currentTab supplies the selection
        /// manager whose assigned list every setter writes to, and the device event handlers test
        /// currentTab for null before using it.
        /// </summary>
        private iDPMTabContentManager<IMEResourceContent> _POUTabContentManager;

        /// <summary>
        /// A single keypad dialog, created once in the constructor and reused for every knob. Its
        /// Tag carries the DeviceProperty being edited from OnExecuteKnobValueEnter to the Trim and
        /// Enter handlers.
        /// </summary>
        private SWR_Num_Input _keypad = null;
        /// <summary>
        /// The knob whose KnobValueChanged is mirrored into the keypad text while the dialog is
        /// open. OnStopUpdateTextInput detaches that link on this knob and OnKeypadTrim reattaches
        /// it.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob = null;

        /// <summary>
        /// Builds every UIUpdateMessage this page queues, and all handlers share this one instance.
        /// </summary>
        private iDPMCPinningUIUpdateMessageFactory _uiUpdateMessageFactory = new iDPMCPinningUIUpdateMessageFactory();

        public iDPMCornerPinning()
        {
            // A view model is set as DataContext before InitializeComponent, so bindings resolve
            // as the controls are created. The page's own code goes through the singleton Instance
            // held in _viewModel.
            DataContext = new iDPMCornerPinning_ViewModel();
            _viewModel = iDPMCornerPinning_ViewModel.Instance;
            InitializeComponent();
            // This call must follow InitializeComponent, because the content manager takes
            // MEResourcesGrid.Children and reads PouTabControl, both of which the XAML creates.
            InitializeContentManager();

            // Register knobs
            PageModel.KnobControls[0] = Knob1;
            // Knob1 to Knob5 exist only after InitializeComponent. These five slots are also what
            // CJoyableKnobModel receives below.
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;
            PageModel.KnobControls[4] = Knob5;

            // Skipped in the designer so the design surface never attaches to live device models.
            if (!CsLib.DesignerProperties.GetIsInDesignMode(this))
            {
                Subscribe();
            }

            // The keypad raises Enter, Cancel, Trim and StopUpdateTextInput. Owning it to the main
            // window ties the modal dialog to that window.
            _keypad = new SWR_Num_Input();
            _keypad.Enter += OnKeypadEnter;
            _keypad.Cancel += OnKeypadCancel;
            _keypad.Trim += OnKeypadTrim;
            _keypad.StopUpdateTextInput += OnStopUpdateTextInput;
            _keypad.Owner = Application.Current.MainWindow;

            // Bririlor HW only
            if (PageHelper.IsBririlorHardware)
            {
                // The joyable model is built from the same five knob slots and hooked to
                // ParameterGroupChanged. It is primed with the current group using the Basic POU,
                // then initialized and subscribed. OnParamGroupChanged may replace that POU with
                // one of the crop variants.
                IsJoyablePage = true;
                JoyableControl = new CJoyableKnobModel(PageModel.KnobControls);
                ViewModel.ParameterGroupChanged += OnParamGroupChanged;
                OnParamGroupChanged(ViewModel.IsKnobEnabled && ViewModel.IsCornerPinOn, CJoyableKnobModel.kPOU_Basic);
                JoyableControl.Initialize();
                JoyableControl.Subscribe();
            }
        }

        #region Private Members

        /// <summary>
        /// The items every setter writes to: the assigned list of the current tab's selection
        /// manager. It dereferences currentTab, which is why the device event handlers check
        /// currentTab for null first.
        /// </summary>
        private List<iDPMMECommonModel> SelectedItems
        {
            get
            {
                return _POUTabContentManager.currentTab.selectionManager.AssignedList;
            }
        }

        /// <summary>
        /// Registers one iDPM_ME content object for each of the two content types. It then runs the
        /// tab-selection handler by hand, so the tab already selected gets its handlers and its
        /// content shown. OnTabSelectionChanged ignores selections made before the manager exists,
        /// which covers any raised during InitializeComponent.
        /// </summary>
        public void InitializeContentManager()
        {
            _POUTabContentManager = new iDPMTabContentManager<IMEResourceContent>(MEResourcesGrid.Children);
            _POUTabContentManager.Add(DPMContent.IDPMKeyer, new iDPM_ME());
            _POUTabContentManager.Add(DPMContent.ResizerKeyer, new iDPM_ME());
            OnTabSelectionChanged(PouTabControl, null);
        }

        /// <summary>
        /// The order matters. The saved tab index is restored first, which can raise
        /// SelectionChanged and move the selection-manager handlers. Only then are the system
        /// model, view model, device properties and joyable model subscribed.
        /// </summary>
        private void Subscribe()
        {
            // Restores the index saved by CleanUpResources.
            PouTabControl.SelectedIndex = iDPMCommonModel.Instance.SelectedTab;
            SubscribeToSystemModel();
            ViewModel.Resubscribe();

            SubscribeToEnchilada();

            if (JoyableControl != null)
                JoyableControl.Subscribe();
        }

        /// <summary>
        /// Attaches the page's five handler kinds to device properties across the frame. The first
        /// pass covers each keyer's DPM block; the second covers each keyer's resizer and each ME's
        /// background DPM. Enable and mode switches go to OnCornerEnabledPropertyChanged, corner
        /// and edge values to OnCornerAdjustPropertyChanged, and crop and softness values to
        /// OnCropAdjustPropertyChanged. Path controls go to OnPathControlPropertyChanged and effect
        /// modes to OnIDPMEffectStateChanged. Each += needs a matching -= in
        /// UnsubscribeToEnchilada, or the handler runs twice after Resubscribe.
        /// </summary>
        private void SubscribeToEnchilada()
        {
            int keyerCount = 0;
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                // Unless EnableBMESub is set, the loop stops at the first ME whose DID exceeds
                // this threshold. That ME and every ME after it in the enumeration are skipped.
                if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)me.DID > 33554436)
                {
                    break;
                }
                keyerCount = 0;
                foreach (KeyerBase keyer in me.Keyers)
                {
                    // The count is checked before it is incremented, so without Enable8KeyerSub
                    // the loop handles six keyers per ME. After the sixth keyer, keyerCount is 6,
                    // and 6 > 5 breaks the loop.
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyerCount > 5)
                    {
                        break;
                    }
                    keyerCount++;
                    //iDPM images
                    keyer.DPM.CornerPin.CornerPinOn.PropertyChanged += OnCornerEnabledPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinSeeThroughModeOn.PropertyChanged += OnCornerEnabledPropertyChanged;
                    keyer.DPM.Crop.Enable.PropertyChanged += OnCornerEnabledPropertyChanged;

                    keyer.DPM.CornerPin.CornerPinTLX.PropertyChanged += OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinTLY.PropertyChanged += OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinTRX.PropertyChanged += OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinTRY.PropertyChanged += OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinBLX.PropertyChanged += OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinBLY.PropertyChanged += OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinBRX.PropertyChanged += OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinBRY.PropertyChanged += OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinSeeThroughModeOpacity.PropertyChanged += OnCornerAdjustPropertyChanged;

                    keyer.DPM.Crop.Top.PropertyChanged += OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Right.PropertyChanged += OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Left.PropertyChanged += OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Bottom.PropertyChanged += OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Softness.Top.PropertyChanged += OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Softness.Right.PropertyChanged += OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Softness.Left.PropertyChanged += OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Softness.Bottom.PropertyChanged += OnCropAdjustPropertyChanged;

                    keyer.DPM.CropPath.Path.PathControls.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.CropPath.Path.PathControls.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.CropPath.Path.PathControls.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.CropPath.Path.PathControls.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.CropPath.Path.PathControls.Type.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.CornerPath.Path.PathControls.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.CornerPath.Path.PathControls.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.CornerPath.Path.PathControls.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.CornerPath.Path.PathControls.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    keyer.DPM.CornerPath.Path.PathControls.Type.PropertyChanged += OnPathControlPropertyChanged;

                    //Koyuri
                    keyer.DPM.Freeze.State.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.Glow.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.Kurl.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.Strobe.Enable.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.Defocus.VideoMode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.DropShadow.Enable.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.OutsideBorder.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.SplitsMirrors.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    keyer.DPM.OutputRecursive.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    // One LightType subscription is added per light in the DPM's lighting list.
                    foreach (DPMLighting.DPMLight light in keyer.DPM.Lighting.Lights)
                    {
                        light.Light.LightControls.LightType.PropertyChanged += OnIDPMEffectStateChanged;
                    }
                }
            }

            //Resizer Keyers
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                // The same ME and keyer limits apply as in the first pass.
                keyerCount = 0;
                if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)me.DID > 33554436)
                {
                    break;
                }
                foreach (KeyerBase eKeyer in me.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyerCount > 5)
                    {
                        break;
                    }
                    keyerCount++;
                    eKeyer.Resizer.Crop.ResizerCropOn.PropertyChanged += OnCornerEnabledPropertyChanged;
                    eKeyer.Resizer.Edge.EdgePinOn.PropertyChanged += OnCornerEnabledPropertyChanged;
                    eKeyer.Resizer.Edge.SeeThruModeEnable.PropertyChanged += OnCornerEnabledPropertyChanged;

                    eKeyer.Resizer.Edge.Opacity.PropertyChanged += OnCornerAdjustPropertyChanged;
                    eKeyer.Resizer.Edge.Bottom.PropertyChanged += OnCornerAdjustPropertyChanged;
                    eKeyer.Resizer.Edge.Left.PropertyChanged += OnCornerAdjustPropertyChanged;
                    eKeyer.Resizer.Edge.Right.PropertyChanged += OnCornerAdjustPropertyChanged;
                    eKeyer.Resizer.Edge.Top.PropertyChanged += OnCornerAdjustPropertyChanged;

                    eKeyer.Resizer.Crop.Edge.Top.PropertyChanged += OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Edge.Right.PropertyChanged += OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Edge.Left.PropertyChanged += OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Edge.Bottom.PropertyChanged += OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Edge.LeftRight.PropertyChanged += OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Edge.TopBottom.PropertyChanged += OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Softness.SoftnessTop.PropertyChanged += OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Softness.SoftnessRight.PropertyChanged += OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Softness.SoftnessLeft.PropertyChanged += OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Softness.SoftnessBottom.PropertyChanged += OnCropAdjustPropertyChanged;

                    eKeyer.Resizer.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    eKeyer.Resizer.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                    eKeyer.Resizer.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    eKeyer.Resizer.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    eKeyer.Resizer.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                    eKeyer.Resizer.Edge.PathControl.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    eKeyer.Resizer.Edge.PathControl.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                    eKeyer.Resizer.Edge.PathControl.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    eKeyer.Resizer.Edge.PathControl.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    eKeyer.Resizer.Edge.PathControl.Type.PropertyChanged += OnPathControlPropertyChanged;
                }

                // The background loop sits inside the ME loop, so it shares the DID cutoff but has
                // no keyer count and covers every background of each ME that passes.
                foreach (var bkgd in me.Bkgds) // Background iDPM images
                {
                    // Backgrounds without a DPM block are skipped.
                    if (bkgd.DPM == null)
                        continue;
                    bkgd.DPM.CornerPin.CornerPinOn.PropertyChanged += OnCornerEnabledPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinSeeThroughModeOn.PropertyChanged += OnCornerEnabledPropertyChanged;
                    bkgd.DPM.Crop.Enable.PropertyChanged += OnCornerEnabledPropertyChanged;

                    bkgd.DPM.CornerPin.CornerPinTLX.PropertyChanged += OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinTLY.PropertyChanged += OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinTRX.PropertyChanged += OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinTRY.PropertyChanged += OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinBLX.PropertyChanged += OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinBLY.PropertyChanged += OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinBRX.PropertyChanged += OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinBRY.PropertyChanged += OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinSeeThroughModeOpacity.PropertyChanged += OnCornerAdjustPropertyChanged;

                    bkgd.DPM.Crop.Top.PropertyChanged += OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Right.PropertyChanged += OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Left.PropertyChanged += OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Bottom.PropertyChanged += OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Softness.Top.PropertyChanged += OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Softness.Right.PropertyChanged += OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Softness.Left.PropertyChanged += OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Softness.Bottom.PropertyChanged += OnCropAdjustPropertyChanged;

                    bkgd.DPM.CropPath.Path.PathControls.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    bkgd.DPM.CropPath.Path.PathControls.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                    bkgd.DPM.CropPath.Path.PathControls.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    bkgd.DPM.CropPath.Path.PathControls.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    bkgd.DPM.CropPath.Path.PathControls.Type.PropertyChanged += OnPathControlPropertyChanged;
                    bkgd.DPM.CornerPath.Path.PathControls.Bias.PropertyChanged += OnPathControlPropertyChanged;
                    bkgd.DPM.CornerPath.Path.PathControls.Continuity.PropertyChanged += OnPathControlPropertyChanged;
                    bkgd.DPM.CornerPath.Path.PathControls.Tension.PropertyChanged += OnPathControlPropertyChanged;
                    bkgd.DPM.CornerPath.Path.PathControls.Hold.PropertyChanged += OnPathControlPropertyChanged;
                    bkgd.DPM.CornerPath.Path.PathControls.Type.PropertyChanged += OnPathControlPropertyChanged;

                    //Koyuri
                    bkgd.DPM.Freeze.State.PropertyChanged += OnIDPMEffectStateChanged;
                    bkgd.DPM.Glow.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    bkgd.DPM.Kurl.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    bkgd.DPM.Strobe.Enable.PropertyChanged += OnIDPMEffectStateChanged;
                    bkgd.DPM.Defocus.VideoMode.PropertyChanged += OnIDPMEffectStateChanged;
                    bkgd.DPM.DropShadow.Enable.PropertyChanged += OnIDPMEffectStateChanged;
                    bkgd.DPM.OutsideBorder.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    bkgd.DPM.SplitsMirrors.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    bkgd.DPM.OutputRecursive.Mode.PropertyChanged += OnIDPMEffectStateChanged;
                    foreach (DPMLighting.DPMLight light in bkgd.DPM.Lighting.Lights)
                    {
                        light.Light.LightControls.LightType.PropertyChanged += OnIDPMEffectStateChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of SubscribeToEnchilada, with the same ME and keyer limits. Both read
        /// EnableBMESub and Enable8KeyerSub at call time, so if those flags change between the two
        /// calls, the sets of properties covered differ.
        /// </summary>
        private void UnsubscribeToEnchilada()
        {
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)me.DID > 33554436)
                {
                    break;
                }
                int keyerCount = 0;
                foreach (KeyerBase keyer in me.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyerCount > 5)
                    {
                        break;
                    }
                    keyerCount++;
                    //iDPM images
                    keyer.DPM.CornerPin.CornerPinOn.PropertyChanged -= OnCornerEnabledPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinSeeThroughModeOn.PropertyChanged -= OnCornerEnabledPropertyChanged;
                    keyer.DPM.Crop.Enable.PropertyChanged -= OnCornerEnabledPropertyChanged;

                    keyer.DPM.CornerPin.CornerPinTLX.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinTLY.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinTRX.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinTRY.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinBLX.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinBLY.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinBRX.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinBRY.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    keyer.DPM.CornerPin.CornerPinSeeThroughModeOpacity.PropertyChanged -= OnCornerAdjustPropertyChanged;

                    keyer.DPM.Crop.Top.PropertyChanged -= OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Right.PropertyChanged -= OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Left.PropertyChanged -= OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Bottom.PropertyChanged -= OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Softness.Top.PropertyChanged -= OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Softness.Right.PropertyChanged -= OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Softness.Left.PropertyChanged -= OnCropAdjustPropertyChanged;
                    keyer.DPM.Crop.Softness.Bottom.PropertyChanged -= OnCropAdjustPropertyChanged;

                    keyer.DPM.CropPath.Path.PathControls.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.CropPath.Path.PathControls.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.CropPath.Path.PathControls.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.CropPath.Path.PathControls.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.CropPath.Path.PathControls.Type.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.CornerPath.Path.PathControls.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.CornerPath.Path.PathControls.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.CornerPath.Path.PathControls.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.CornerPath.Path.PathControls.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                    keyer.DPM.CornerPath.Path.PathControls.Type.PropertyChanged -= OnPathControlPropertyChanged;

                    //Koyuri
                    keyer.DPM.Freeze.State.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.Glow.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.Kurl.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.Strobe.Enable.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.Defocus.VideoMode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.DropShadow.Enable.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.OutsideBorder.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.SplitsMirrors.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    keyer.DPM.OutputRecursive.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    foreach (DPMLighting.DPMLight light in keyer.DPM.Lighting.Lights)
                    {
                        light.Light.LightControls.LightType.PropertyChanged -= OnIDPMEffectStateChanged;
                    }
                }
            }
            //Resizer Keyers
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                if (!MMS_Window_Model.GetInstance().EnableBMESub && (int)me.DID > 33554436)
                {
                    break;
                }
                int keyerCount = 0;
                foreach (KeyerBase eKeyer in me.Keyers)
                {
                    if (!MMS_Window_Model.GetInstance().Enable8KeyerSub && keyerCount > 5)
                    {
                        break;
                    }
                    keyerCount++;
                    eKeyer.Resizer.Crop.ResizerCropOn.PropertyChanged -= OnCornerEnabledPropertyChanged;
                    eKeyer.Resizer.Edge.EdgePinOn.PropertyChanged -= OnCornerEnabledPropertyChanged;
                    eKeyer.Resizer.Edge.SeeThruModeEnable.PropertyChanged -= OnCornerEnabledPropertyChanged;

                    eKeyer.Resizer.Edge.Opacity.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    eKeyer.Resizer.Edge.Bottom.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    eKeyer.Resizer.Edge.Left.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    eKeyer.Resizer.Edge.Right.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    eKeyer.Resizer.Edge.Top.PropertyChanged -= OnCornerAdjustPropertyChanged;

                    eKeyer.Resizer.Crop.Edge.Top.PropertyChanged -= OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Edge.Right.PropertyChanged -= OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Edge.Left.PropertyChanged -= OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Edge.Bottom.PropertyChanged -= OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Edge.LeftRight.PropertyChanged -= OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Edge.TopBottom.PropertyChanged -= OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Softness.SoftnessTop.PropertyChanged -= OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Softness.SoftnessRight.PropertyChanged -= OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Softness.SoftnessLeft.PropertyChanged -= OnCropAdjustPropertyChanged;
                    eKeyer.Resizer.Crop.Softness.SoftnessBottom.PropertyChanged -= OnCropAdjustPropertyChanged;

                    eKeyer.Resizer.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                    eKeyer.Resizer.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                    eKeyer.Resizer.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                    eKeyer.Resizer.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                    eKeyer.Resizer.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                    eKeyer.Resizer.Edge.PathControl.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                    eKeyer.Resizer.Edge.PathControl.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                    eKeyer.Resizer.Edge.PathControl.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                    eKeyer.Resizer.Edge.PathControl.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                    eKeyer.Resizer.Edge.PathControl.Type.PropertyChanged -= OnPathControlPropertyChanged;
                }

                foreach (var bkgd in me.Bkgds) // Background iDPM images
                {
                    // Backgrounds without a DPM are skipped here too, as in the subscribe pass.
                    if (bkgd.DPM == null)
                        continue;
                    bkgd.DPM.CornerPin.CornerPinOn.PropertyChanged -= OnCornerEnabledPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinSeeThroughModeOn.PropertyChanged -= OnCornerEnabledPropertyChanged;
                    bkgd.DPM.Crop.Enable.PropertyChanged -= OnCornerEnabledPropertyChanged;

                    bkgd.Resizer.Crop.ResizerCropOn.PropertyChanged -= OnCornerEnabledPropertyChanged;
                    bkgd.Resizer.Edge.EdgePinOn.PropertyChanged -= OnCornerEnabledPropertyChanged;
                    bkgd.Resizer.Edge.SeeThruModeEnable.PropertyChanged -= OnCornerEnabledPropertyChanged;

                    bkgd.DPM.CornerPin.CornerPinTLX.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinTLY.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinTRX.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinTRY.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinBLX.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinBLY.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinBRX.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinBRY.PropertyChanged -= OnCornerAdjustPropertyChanged;
                    bkgd.DPM.CornerPin.CornerPinSeeThroughModeOpacity.PropertyChanged -= OnCornerAdjustPropertyChanged;

                    bkgd.DPM.Crop.Top.PropertyChanged -= OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Right.PropertyChanged -= OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Left.PropertyChanged -= OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Bottom.PropertyChanged -= OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Softness.Top.PropertyChanged -= OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Softness.Right.PropertyChanged -= OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Softness.Left.PropertyChanged -= OnCropAdjustPropertyChanged;
                    bkgd.DPM.Crop.Softness.Bottom.PropertyChanged -= OnCropAdjustPropertyChanged;

                    bkgd.DPM.CropPath.Path.PathControls.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                    bkgd.DPM.CropPath.Path.PathControls.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                    bkgd.DPM.CropPath.Path.PathControls.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                    bkgd.DPM.CropPath.Path.PathControls.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                    bkgd.DPM.CropPath.Path.PathControls.Type.PropertyChanged -= OnPathControlPropertyChanged;
                    bkgd.DPM.CornerPath.Path.PathControls.Bias.PropertyChanged -= OnPathControlPropertyChanged;
                    bkgd.DPM.CornerPath.Path.PathControls.Continuity.PropertyChanged -= OnPathControlPropertyChanged;
                    bkgd.DPM.CornerPath.Path.PathControls.Tension.PropertyChanged -= OnPathControlPropertyChanged;
                    bkgd.DPM.CornerPath.Path.PathControls.Hold.PropertyChanged -= OnPathControlPropertyChanged;
                    bkgd.DPM.CornerPath.Path.PathControls.Type.PropertyChanged -= OnPathControlPropertyChanged;

                    //Koyuri
                    bkgd.DPM.Freeze.State.PropertyChanged -= OnIDPMEffectStateChanged;
                    bkgd.DPM.Glow.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    bkgd.DPM.Kurl.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    bkgd.DPM.Strobe.Enable.PropertyChanged -= OnIDPMEffectStateChanged;
                    bkgd.DPM.Defocus.VideoMode.PropertyChanged -= OnIDPMEffectStateChanged;
                    bkgd.DPM.DropShadow.Enable.PropertyChanged -= OnIDPMEffectStateChanged;
                    bkgd.DPM.OutsideBorder.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    bkgd.DPM.SplitsMirrors.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    bkgd.DPM.OutputRecursive.Mode.PropertyChanged -= OnIDPMEffectStateChanged;
                    foreach (DPMLighting.DPMLight light in bkgd.DPM.Lighting.Lights)
                    {
                        light.Light.LightControls.LightType.PropertyChanged -= OnIDPMEffectStateChanged;
                    }
                }
            }
        }

        #endregion Private Members

        /// <summary>
        /// Tears the page down in order. It saves the tab index for the next Subscribe, then
        /// detaches the current tab's selection-manager handlers. It drops system-model, device and
        /// joyable subscriptions, cleans the view model, and resets corner-pin, keyer, partition
        /// and background states. Any exception is logged and swallowed, so a failure skips the
        /// remaining steps without reaching the caller.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                //Preserve the tab state
                iDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
                // Called with no target tab, so it only detaches handlers from the tab being left
                // and queues no messages.
                TabChangedHelper(_POUTabContentManager.currentTab, null);

                // Unsubscribe to changes in events
                UnsubscribeToSystemModel();

                Unsubscribe();

                ViewModel.CleanUp();

                // Reset the iDPM CornerPin states
                ResetiDPMCornerPinStates();

                ResetKeyerState();
                ResetPartitionStates();
                ResetBackgroundState();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Reverses CleanUpResources. It reattaches the current tab's selection-manager handlers
        /// and queues tab and effect refresh messages, then re-runs Subscribe and the base
        /// resubscription. Exceptions are logged, not rethrown.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                TabChangedHelper(null, _POUTabContentManager.currentTab);
                Subscribe();
                base.Resubscribe();
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// The setter casts, so assigning any PageModelBase of another type throws
        /// InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = (iDPMCornerPinning_ViewModel)value;
            }
        }

        /// <summary>
        /// A typed view of the same field that PageModel returns.
        /// </summary>
        public iDPMCornerPinning_ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        /// <summary>
        /// Removes the device-property handlers and the joyable model's subscriptions. The
        /// selection-manager handlers are detached separately, through TabChangedHelper.
        /// </summary>
        private void Unsubscribe()
        {
            // Unsubscribe to Enchilada events
            UnsubscribeToEnchilada();

            if (JoyableControl != null)
                JoyableControl.Unsubscribe();
        }

        // iDPM Effect States
        private void OnCornerEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Enable switches affect both the corner-pinning view and the effect indicators of the
            // selected items, so two messages are queued. Nothing is queued while no tab is
            // current.
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateCornerPinningUpdateMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);

                UIUpdateMessage effMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(effMessage);
            }
        }

        /// <summary>
        /// Effect mode changes only refresh the effect state shown for the assigned list.
        /// </summary>
        private void OnIDPMEffectStateChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage effMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(effMessage);
            }
        }

        /// <summary>
        /// Corner and edge value changes queue a corner-adjust refresh. The message is built from
        /// the page, not from the sender, so every changed property yields the same refresh.
        /// </summary>
        private void OnCornerAdjustPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateCornerAdjustUpdateMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Crop and softness changes queue a crop refresh built from the page state.
        /// </summary>
        private void OnCropAdjustPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateCropAdjustUpdateMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Serves the DPM crop-path and corner-path controls as well as both resizer path controls,
        /// all with the same path-control message.
        /// </summary>
        private void OnPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_POUTabContentManager.currentTab != null)
            {
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateDefocusPathControlUpdateMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// Queues an adjust-path message, and any exception from building or queuing it is logged.
        /// </summary>
        protected void OnExecuteAdjustPath(object sender, RoutedEventArgs e)
        {
            try
            {
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateAdjustPathMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Writes the inverse of the feature's IsChecked to each selected item, for the property
        /// chosen by its Type. It then re-evaluates the joystick group, since IsCornerPinOn feeds
        /// the joyable flag.
        /// </summary>
        protected void OnExecutePinningEnabled(object sender, ExecutedRoutedEventArgs e)
        {
            // The parameter must be an iDPMCornerFrFeature.
            var model = e.Parameter as iDPMCornerFrFeature;
            foreach (iDPMMECommonModel mod in SelectedItems)
            {
                mod.SetPropertyByEnum(ViewModel.iDPMHelper, model.Type, !model.IsChecked);
            }
            var _pouType = CJoyableKnobModel.kPOU_Basic;
            OnParamGroupChanged(ViewModel.IsKnobEnabled && ViewModel.IsCornerPinOn, _pouType);
        }

        /// <summary>
        /// Stores the chosen crop mode, which OnCropPanScanKnobValueSet reads later, and
        /// re-evaluates the joystick group.
        /// </summary>
        protected void OnExecuteCropEdgeSelected(object sender, ExecutedRoutedEventArgs e)
        {
            var model = e.Parameter as iDPMCropPanScanModel;
            ViewModel.CropSelected = model.Type;

            var _pouType = CJoyableKnobModel.kPOU_Basic;
            OnParamGroupChanged(ViewModel.IsKnobEnabled && ViewModel.IsCornerPinOn, _pouType);
        }

        /// <summary>
        /// The command parameter must be a ParamGroupBaseModel.
        /// </summary>
        protected void OnExecuteParamSelected(object sender, ExecutedRoutedEventArgs e)
        {
            var model = e.Parameter as ParamGroupBaseModel;
            SetSelectedParameterGroup(model);
        }

        /// <summary>
        /// Makes model the master parameter group and recomputes the joystick POU. OnJoyZClick also
        /// uses it to step through corners.
        /// </summary>
        private void SetSelectedParameterGroup(ParamGroupBaseModel model)
        {
            ViewModel.MasterParam = model;

            var _pouType = CJoyableKnobModel.kPOU_Basic;
            OnParamGroupChanged(ViewModel.IsKnobEnabled && ViewModel.IsCornerPinOn, _pouType);
        }

        /// <summary>
        /// Looks up the PID for the control type, then picks the value. PathHold toggles against
        /// IsChecked, while SLinear, Linear and Curve map to a path-type value from PathTypeDic.
        /// Any other type leaves value null, and the null is passed on to every selected item.
        /// </summary>
        protected void OnExecutePathControlSelect(object sender, ExecutedRoutedEventArgs e)
        {
            dynamic value = null;
            var model = e.Parameter as iDPMPathControlModel;
            // The PID lookup runs before the switch, so PathControlPIDDic is consulted for every
            // type.
            var pid = ViewModel.iDPMHelper.PathControlPIDDic[model.Type];
            switch (model.Type)
            {
                case iDPMFrFeature.PathHold:
                    value = !model.IsChecked;
                    break;
                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    value = ViewModel.iDPMHelper.PathTypeDic[model.Type];
                    break;
            }

            SetPathControl(pid, value, null);
        }

        /// <summary>
        /// Calls ClearAll on every assigned item; with an empty assignment, nothing happens.
        /// </summary>
        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (iDPMMECommonModel m in SelectedItems)
            {
                m.ClearAll();

            }
        }

        /// <summary>
        /// Calls ClearXForm on every assigned item.
        /// </summary>
        private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (iDPMMECommonModel m in SelectedItems)
            {
                m.ClearXForm();
            }
        }

        #region Tab control methods

        /// <summary>
        /// Moves the selection-manager handlers to the newly selected tab before asking the manager
        /// to show its content. A selected item that is not an iDPMTabViewModel is ignored, as is
        /// any selection before the content manager exists.
        /// </summary>
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Selector tabControl = sender as Selector;
            iDPMTabViewModel viewModel = tabControl.SelectedItem as iDPMTabViewModel;
            if (viewModel != null)
            {
                if (_POUTabContentManager != null)
                {
                    TabChangedHelper(_POUTabContentManager.currentTab, viewModel);
                    _POUTabContentManager.ShowAsynchronous(viewModel);
                }
            }
        }

        /// <summary>
        /// Detaches OnMasterKeyChanged and OnAssignedListChanged from the old tab and attaches them
        /// to the new one. It then queues a tab-changed message with the new tab's content type and
        /// master key, and an effect message for its assigned list. That list is passed directly
        /// rather than through SelectedItems, because in OnTabSelectionChanged currentTab is still
        /// the tab being left when this runs.
        /// </summary>
        private void TabChangedHelper(iDPMTabViewModel current, iDPMTabViewModel changedTo)
        {
            // Unsubscribe current
            if (current != null)
            {
                current.selectionManager.PropertyChanged -= OnMasterKeyChanged;
                current.selectionManager.AssignedListEvent -= OnAssignedListChanged;
            }

            if (changedTo != null)
            {
                changedTo.selectionManager.PropertyChanged += OnMasterKeyChanged;
                changedTo.selectionManager.AssignedListEvent += OnAssignedListChanged;
                UIUpdateMessage tabMessage = _uiUpdateMessageFactory.CreateTabChangedMessage(this, changedTo.ContentType, changedTo.selectionManager.MasterKey);
                UIUpdater.Instance.MessageQueue.Add(tabMessage);

                UIUpdateMessage effMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList);
                UIUpdater.Instance.MessageQueue.Add(effMessage);
            }
        }

        /// <summary>
        /// Queues the master key read from the current tab's selection manager, not anything from
        /// the sender.
        /// </summary>
        private void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateMasterKeyMessage(this,
                _POUTabContentManager.currentTab.selectionManager.MasterKey);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// Re-queues the effect state whenever the assigned list changes.
        /// </summary>
        private void OnAssignedListChanged(object sender, EventArgs e)
        {
            UIUpdateMessage effMessage = _uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(effMessage);
        }

        #endregion

        /// <summary>
        /// Applies one path-control PID to every assigned item through the view model's helper,
        /// forwarding dataType unchanged.
        /// </summary>
        private void SetPathControl(E_PID pid, dynamic value, System.Type dataType)
        {
            foreach (iDPMMECommonModel m in SelectedItems)
            {
                m.SetPathControl(ViewModel.iDPMHelper, pid, value, dataType);
            }
        }

        /// <summary>
        /// A knob press makes that knob the master. If it has a value and allows the keypad, the
        /// keypad is filled from it, tagged with its DeviceProperty, bounded by its min and max,
        /// and shown modally. The knob's value changes are mirrored into the keypad text only while
        /// ShowDialog blocks; the handler is removed when it returns.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            _currentKeypadKnob = sender as MMS_Knob_Control;
            FrameworkElement fe = (FrameworkElement)sender;
            MMS_Knob_Control mmsKnobControl = sender as MMS_Knob_Control;
            DeviceProperty prop = mmsKnobControl.KnobProperty as DeviceProperty;

            PageModel.MasterKnobControl = mmsKnobControl;
            if (!(mmsKnobControl.KnobValue == null) && mmsKnobControl.KeypadShowIsEnable)
            {
                _keypad.Input = mmsKnobControl.KnobValue;
                _keypad.HeaderMsg = mmsKnobControl.Title.ToString();
                _keypad.Tag = prop;
                _keypad.KnobMax = mmsKnobControl.KnobValueMax;
                _keypad.KnobMin = mmsKnobControl.KnobValueMin;
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                _keypad.ShowDialog();
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
        }

        /// <summary>
        /// For keypad-enabled knobs, the value goes to that knob's PID alone: as a Delta from a
        /// hardware knob, or Direct otherwise. Other knobs fan out to all corners or crop edges
        /// through OnAllKnobSetHandle.
        /// </summary>
        private void OnValueSet(object sender, dynamic Value)
        {
            MMS_Knob_Control Knob = (MMS_Knob_Control)sender;
            if (Knob.KnobProperty != null)
            {
                IProperty prop = Knob.KnobProperty;

                if (Knob.KeypadShowIsEnable)
                {
                    E_Cpl2SetType setType = Knob.IsKnobHardware ? E_Cpl2SetType.Delta : E_Cpl2SetType.Direct;
                    OnParamValueSet(prop.PID, Value, setType, null);
                }
                else
                {
                    OnAllKnobSetHandle(Knob.IsKnobHardware, Knob.IsValueIncrease, Value);
                }
            }
        }

        /// <summary>
        /// Applies the value only when the knob is bound to a property, then makes this knob the
        /// master in either case.
        /// </summary>
        protected void OnKnobValueSet(object sender, dynamic Value)
        {
            MMS_Knob_Control Knob = (MMS_Knob_Control)sender;
            if (Knob.KnobProperty != null)
            {
                OnValueSet(sender, Value);
            }

            if (PageModel.MasterKnobControl != Knob)
                PageModel.MasterKnobControl = Knob;
        }

        /// <summary>
        /// Joystick input is routed by the master group. In CropEdge, a non-keypad knob moves all
        /// crop edges, PosX or Width drives the scan list, and PosY or Height drives the pan list.
        /// In Edge, EdgeWidthX drives the edge scan list and EdgeWidthY the edge pan list.
        /// CropSoftness input is dropped, other PIDs in those two groups do nothing, and every
        /// other group goes through OnValueSet.
        /// </summary>
        protected void OnJoyValueSet(object sender, dynamic Value)
        {
            MMS_Knob_Control knob = (MMS_Knob_Control)sender;
            if (knob.KnobProperty != null)
            {
                if (ViewModel.MasterParam.Type == CornerCropParam.CropEdge)
                {
                    if (!knob.KeypadShowIsEnable)
                        SetAllCropEdge(Value, knob.IsKnobHardware, knob.IsValueIncrease);
                    else if ((knob.KnobProperty.PID == E_PID.PosXKB) || (knob.KnobProperty.PID == E_PID.WidthKB)) //'PosX & Width' 
                    {
                        SetVerticalCropEdge(Value, knob.IsKnobHardware, knob.IsValueIncrease);
                    }
                    else if ((knob.KnobProperty.PID == E_PID.PosYKB) || (knob.KnobProperty.PID == E_PID.HeightKB)) //'PosY & Height'
                    {
                        SetHorizontalCropEdge(Value, knob.IsKnobHardware, knob.IsValueIncrease);
                    }
                }
                else if (ViewModel.MasterParam.Type == CornerCropParam.Edge)
                {
                    if (knob.KnobProperty.PID == E_PID.EdgeWidthXKB) //'EdgeWidthX' 
                    {
                        SetVerticalEdgePin(Value, knob.IsKnobHardware, knob.IsValueIncrease);
                    }
                    else if (knob.KnobProperty.PID == E_PID.EdgeWidthYKB) //'EdgeWidthY'
                    {
                        SetHorizontalEdgePin(Value, knob.IsKnobHardware, knob.IsValueIncrease);
                    }
                }
                else if (ViewModel.MasterParam.Type != CornerCropParam.CropSoftness)
                    OnValueSet(sender, Value);
            }
        }

        /// <summary>
        /// Steps to the corner that GetNextCorner returns for the Z-click, but only when corner
        /// pinning is the active POU. A null result leaves the group unchanged.
        /// </summary>
        public override void OnJoyZClick(IKnobControl knob)
        {
            if(knob != null && knob.IsZClicked && ViewModel.IsCornerPinningPOUActive)
            {
                var next = ViewModel.GetNextCorner(knob.ZClick);
                if (next != null)
                    SetSelectedParameterGroup(next);
            }
        }

        /// <summary>
        /// Replaces the passed POU with kPOU_Crop for CropEdge or Edge, and with kPOU_CropSoft for
        /// CropSoftness. Other groups keep the caller's value, which every caller here sets to
        /// kPOU_Basic. Z-click is enabled exactly while corner pinning is the active POU, and that
        /// flag is copied to the joyable model before the base class applies the group.
        /// </summary>
        protected override void OnParamGroupChanged(bool joyable, int pouType)
        {
            if (ViewModel.MasterParam != null)
            {
                if (ViewModel.MasterParam.Type == CornerCropParam.CropEdge || ViewModel.MasterParam.Type == CornerCropParam.Edge)// Crop Edge/Edge Pin
                    pouType = CJoyableKnobModel.kPOU_Crop;
                else if (ViewModel.MasterParam.Type == CornerCropParam.CropSoftness)// Crop Softness
                    pouType = CJoyableKnobModel.kPOU_CropSoft;
            }

            if (ViewModel.IsCornerPinningPOUActive)
            {
                IsJoyZClickable = true;
                if (JoyableControl != null)
                    JoyableControl.IsJoyZClickable = IsJoyZClickable;
            }
            else
            {
                IsJoyZClickable = false;
                if (JoyableControl != null)
                    JoyableControl.IsJoyZClickable = IsJoyZClickable;
            }

            base.OnParamGroupChanged(joyable, pouType);
        }

        /// <summary>
        /// Only the CornerPinning and CropEdge path-control types are handled; any other type
        /// ignores the value.
        /// </summary>
        private void OnAllKnobSetHandle(bool isKnobHardware, bool isValueIncrease, dynamic value)
        {
            switch (ViewModel.MasterParam.PathControlType)
            {
                case iDPMFrFeature.CornerPinning:
                    OnAllCornerKnobValueSet(isKnobHardware, isValueIncrease, value);
                    break;
                case iDPMFrFeature.CropEdge:
                    OnAllCropKnobValueSet(isKnobHardware, isValueIncrease, value);
                    break;
            }
        }

        /// <summary>
        /// Software knobs send a unit step of +1 or -1 by direction, while hardware knobs send
        /// their own amount. The TopLeft entry's PostList gets the value and its EveList the
        /// negated value, as Delta sets. With 2, the PostList PIDs move by +2 and the EveList PIDs
        /// by -2.
        /// </summary>
        private void OnAllCornerKnobValueSet(bool isKnobHardware, bool isIncreased, dynamic value)
        {
            // The dynamic value is unboxed through CplClient.Float to a float, which software
            // knobs then overwrite.
            float newValue = (float)(CplClient.Float)value;

            if (!isKnobHardware)
            {
                newValue = isIncreased ? 1 : -1;
            }

            foreach (var m in SelectedItems)
            {
                // For Corner/Edge Pinning
                DeviceState state = ViewModel.IsDPMSelected ? m.CornerPin.State : m.State;
                // With a DPM selected, the corner-pin sub-state is written, otherwise the item's
                // own state. Items whose chosen state is null are skipped.
                if (state != null)
                {
                    // Always uses the TopLeft entry's lists, whatever the master group is.
                    var model = (iDPMCornerParamModel)ViewModel.CornerEdgeDic[CornerCropParam.TopLeft];

                    foreach (var pid in model.PostList)
                    {
                        state[pid].SetType = E_Cpl2SetType.Delta;
                        state[pid].Property = newValue;
                    }
                    foreach (var pid in model.EveList)
                    {
                        state[pid].SetType = E_Cpl2SetType.Delta;
                        state[pid].Property = -newValue;
                    }
                }
            }
        }

        /// <summary>
        /// CropSoftness bulk-sets all softness PIDs. CropEdge turns the knob into a unit or
        /// hardware step and applies it according to the selected crop mode. Other groups do
        /// nothing.
        /// </summary>
        private void OnAllCropKnobValueSet(bool isKnobHardware, bool isIncreased, dynamic value)
        {
            var model = ViewModel.MasterParam as iDPMCropParamModel;

            if (ViewModel.MasterParam.Type == CornerCropParam.CropSoftness)
            {
                SetAllCropSoft(value, isKnobHardware, isIncreased);
            }
            else if (ViewModel.MasterParam.Type == CornerCropParam.CropEdge)
            {
                float newValue = (float)(CplClient.Float)value;
                if (!isKnobHardware)
                {
                    newValue = isIncreased ? 1 : -1;
                }
                OnCropPanScanKnobValueSet(model, newValue);
            }
        }

        /// <summary>
        /// Crop mode alternates the sign along GetAllCropEdgePidList: even indices get the negated
        /// value and odd ones the value, so 1 writes -1, +1, -1, +1 over a four-PID list. Pan and
        /// Scan write the same value to every PID of their list. Any other CropSelected value
        /// writes nothing.
        /// </summary>
        private void OnCropPanScanKnobValueSet(iDPMCropParamModel model, float newValue)
        {
            List<E_PID> list;
            switch (ViewModel.CropSelected)
            {
                case CropEdgeType.Crop:
                    list = model.GetAllCropEdgePidList();
                    foreach (var m in SelectedItems)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            float r = i % 2 == 0 ? -1f * newValue : newValue;
                            m.State[list[i]].SetType = E_Cpl2SetType.Delta;
                            m.State[list[i]].Property = r;
                        }
                    }
                    break;
                case CropEdgeType.Pan:
                    list = model.GetPanPidList();
                    foreach (var m in SelectedItems)
                    {
                        foreach (var pid in list)
                        {
                            m.State[pid].SetType = E_Cpl2SetType.Delta;
                            m.State[pid].Property = newValue;
                        }
                    }
                    break;
                case CropEdgeType.Scan:
                    list = model.GetScanPidList();
                    foreach (var m in SelectedItems)
                    {
                        foreach (var pid in list)
                        {
                            m.State[pid].SetType = E_Cpl2SetType.Delta;
                            m.State[pid].Property = newValue;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Dispatches on the master group to the softness or crop-edge bulk setter; other groups
        /// are ignored.
        /// </summary>
        private void SetCropAllValue(dynamic value, bool isKnobHardware, bool isIncreased)
        {
            if (ViewModel.MasterParam.Type == CornerCropParam.CropSoftness)
            {
                SetAllCropSoft(value, isKnobHardware, isIncreased);
            }
            else if (ViewModel.MasterParam.Type == CornerCropParam.CropEdge)
            {
                SetAllCropEdge(value, isKnobHardware, isIncreased);
            }
        }

        /// <summary>
        /// Uses the same alternating-sign rule as Crop mode in OnCropPanScanKnobValueSet, but
        /// applies it regardless of CropSelected.
        /// </summary>
        private void SetAllCropEdge(dynamic value, bool isKnobHardware, bool isIncreased)
        {
            float newValue = (float)(CplClient.Float)value;
            var model = ViewModel.MasterParam as iDPMCropParamModel;
            if (!isKnobHardware)
            {
                newValue = isIncreased ? 1 : -1;
            }
            var list = model.GetAllCropEdgePidList();
            foreach (var m in SelectedItems)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    float v = i % 2 == 0 ? -1f * newValue : newValue;
                    m.State[list[i]].SetType = E_Cpl2SetType.Delta;
                    m.State[list[i]].Property = v;
                }
            }
        }

        /// <summary>
        /// Works in CplClient.Percent: a software knob steps by Percent(1) or Percent(-1). The same
        /// Delta goes to every softness PID of each item.
        /// </summary>
        private void SetAllCropSoft(dynamic value, bool isKnobHardware, bool isIncreased)
        {
            CplClient.Percent newValue = (CplClient.Percent)value;
            var model = ViewModel.MasterParam as iDPMCropParamModel;
            if (!isKnobHardware)
            {
                newValue = isIncreased ? new CplClient.Percent(1f) : new CplClient.Percent(-1f);
            }
            var list = model.GetAllCropSoftPidList();
            foreach (var m in SelectedItems)
            {
                foreach (var pid in list)
                {
                    m.State[pid].SetType = E_Cpl2SetType.Delta;
                    m.State[pid].Property = newValue;
                }
            }
        }

        /// <summary>
        /// Triggered by EdgeWidthX; writes one Delta to every PID from GetEdgeScanList on each
        /// item.
        /// </summary>
        private void SetVerticalEdgePin(dynamic value, bool isKnobHardware, bool isIncreased)
        {
            float newValue = (float)(CplClient.Float)value;
            if (!isKnobHardware)
            {
                newValue = isIncreased ? 1 : -1;
            }
            var model = ViewModel.MasterParam as iDPMEdgeParamModel;
            var list = model.GetEdgeScanList();
            foreach (var m in SelectedItems)
            {
                foreach (var pid in list)
                {
                    m.State[pid].SetType = E_Cpl2SetType.Delta;
                    m.State[pid].Property = newValue;
                }
            }
        }

        /// <summary>
        /// Triggered by EdgeWidthY; writes one Delta to every PID from GetEdgePanList on each item.
        /// </summary>
        private void SetHorizontalEdgePin(dynamic value, bool isKnobHardware, bool isIncreased)
        {
            float newValue = (float)(CplClient.Float)value;
            if (!isKnobHardware)
            {
                newValue = isIncreased ? 1 : -1;
            }
            var model = ViewModel.MasterParam as iDPMEdgeParamModel;
            var list = model.GetEdgePanList();
            foreach (var m in SelectedItems)
            {
                foreach (var pid in list)
                {
                    m.State[pid].SetType = E_Cpl2SetType.Delta;
                    m.State[pid].Property = newValue;
                }
            }
        }

        /// <summary>
        /// Triggered by PosX or Width; writes to the crop model's scan PIDs.
        /// </summary>
        private void SetVerticalCropEdge(dynamic value, bool isKnobHardware, bool isIncreased)
        {
            float newValue = (float)(CplClient.Float)value;
            if (!isKnobHardware)
            {
                newValue = isIncreased ? 1 : -1;
            }
            var model = ViewModel.MasterParam as iDPMCropParamModel;
            var list = model.GetScanPidList();
            foreach (var m in SelectedItems)
            {
                foreach (var pid in list)
                {
                    m.State[pid].SetType = E_Cpl2SetType.Delta;
                    m.State[pid].Property = newValue;
                }
            }
        }

        /// <summary>
        /// Triggered by PosY or Height; writes to the crop model's pan PIDs.
        /// </summary>
        private void SetHorizontalCropEdge(dynamic value, bool isKnobHardware, bool isIncreased)
        {
            float newValue = (float)(CplClient.Float)value;
            if (!isKnobHardware)
            {
                newValue = isIncreased ? 1 : -1;
            }
            var model = ViewModel.MasterParam as iDPMCropParamModel;
            var list = model.GetPanPidList();
            foreach (var m in SelectedItems)
            {
                foreach (var pid in list)
                {
                    m.State[pid].SetType = E_Cpl2SetType.Delta;
                    m.State[pid].Property = newValue;
                }
            }
        }

        #region Common Parameter Methods

        /// <summary>
        /// The central single-value setter. The Curve group goes to the path control, and groups
        /// whose path-control type is CornerPinning go to the corner-pin state. Everything else
        /// goes to CPLHelper by item DID. A non-null dataType means the target is reset to the
        /// default for that type instead of being given value.
        /// </summary>
        private void OnParamValueSet(E_PID pid, dynamic value, E_Cpl2SetType type, System.Type dataType)
        {
            if (ViewModel.MasterParam.Type == CornerCropParam.Curve)
            {
                SetPathControl(pid, value, dataType);
            }
            else if (ViewModel.MasterParam.PathControlType == iDPMFrFeature.CornerPinning)
            {
                SetCornerPinValue(pid, value, type, dataType);
            }
            else
            {
                foreach (var m in SelectedItems)
                {
                    if (dataType == null)
                    {
                        // Sent with the caller's set type to each item's DID.
                        CPLHelper.SetProperty(pid, m.DID, value, type);
                    }
                    else
                    {
                        CPLHelper.SetDefaultProperty(dataType, pid, m.DID);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the same state as the corner knobs: the corner-pin sub-state when a DPM is
        /// selected, otherwise the item's own state. It writes value with the given set type, or
        /// the default when dataType is given. Null states are skipped.
        /// </summary>
        private void SetCornerPinValue(E_PID pid, dynamic value, E_Cpl2SetType type, System.Type dataType)
        {
            foreach (var m in SelectedItems)
            {
                DeviceState state = ViewModel.IsDPMSelected ? m.CornerPin.State : m.State;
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

        #endregion

        #region Keypad

        /// <summary>
        /// Runs as the keypad edits. _keypad is refreshed from sender, and the DeviceProperty comes
        /// from the Tag set when the keypad was opened. The knob-to-keypad mirror is reattached
        /// when IsUpdateStopAwhile is set. Every value that MMSMasterHelper.IsDot does not accept
        /// is sent, using the property's own set type.
        /// </summary>
        protected void OnKeypadTrim(object sender, dynamic Value)
        {
            _keypad = (SWR_Num_Input)sender;
            DeviceProperty prop = _keypad.Tag as DeviceProperty;

            if (_keypad.IsUpdateStopAwhile)
            {
                _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
            }

            if (!MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(prop.PID, Value, prop.SetType, null);
            }
        }

        /// <summary>
        /// The final entry is written Direct. For a value that IsDot accepts, the keypad's DataType
        /// is passed, so targets are reset to their default rather than given the value. The keypad
        /// is then hidden and the master knob cleared.
        /// </summary>
        private void OnKeypadEnter(object sender, dynamic Value)
        {
            _keypad = (SWR_Num_Input)sender;
            DeviceProperty prop = _keypad.Tag as DeviceProperty;

            if (MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(prop.PID, Value, E_Cpl2SetType.Direct, _keypad.DataType);
            }
            else
            {
                OnParamValueSet(prop.PID, Value, E_Cpl2SetType.Direct, null);
            }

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
        /// Stops mirroring knob changes into the keypad; OnKeypadTrim restores the mirror when
        /// IsUpdateStopAwhile is set.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, dynamic Value)
        {
            _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        /// <summary>
        /// Pushes the knob's new value into the keypad text as a string.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, dynamic Value)
        {
            _keypad.UpdateTextInput(Value.ToString());
        }
        #endregion Keypad
    }
}
