/*
 * Code-behind for a WPF page that edits lighting, shadow, light-path and effect parameters for the
 * channels of the first eDPM device. The constructor sets the view model as DataContext, builds
 * the tab content manager, subscribes to view-model and device property notifications, maps five
 * on-screen knobs into the page model and prepares one reusable numeric keypad dialog. Device
 * property changes never touch controls directly: each handler asks the message factory for a
 * message and adds it to the UIUpdater queue. Knob, joystick and keypad edits all end in
 * OnParamValueSet, which writes to the items in the current tab's assigned list. CleanUpResources
 * and Resubscribe must alternate, so that handlers added by one are removed by the other.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using MMS_Master.CustomControls;
using MMS_Master.Pages.eDPM.Common;
using System.Windows.Media;
using SharedEnums;
using MMS_Master.Pages.Shared;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM.EDPM.Lighting
{
    /// <summary>
    /// Interaction logic for eDPMLighting.xaml
    /// </summary>
    public partial class eDPMLighting : PageBase
    {
        /// <summary>
        /// Builds the UIUpdateMessage objects this page posts to UIUpdater; each handler asks it
        /// for one kind of message and passes this page as the target.
        /// </summary>
        private eDPMLightingUIUpdateMessageFactory uiUpdateMessageFactory = new eDPMLightingUIUpdateMessageFactory();
        /// <summary>
        /// Backing field shared by PageModel and ViewModel; the PageModel setter casts, so
        /// assigning a model of another type throws InvalidCastException.
        /// </summary>
        private eDPMLighting_ViewModel viewModel;
        /// <summary>
        /// One keypad dialog is created in the constructor and reused for every knob; OnKeypadEnter
        /// and OnKeypadTrim reassign this field from the event sender.
        /// </summary>
        private SWR_Num_Input keypad;
        /// <summary>
        /// The knob whose keypad is open. OnKeypadTrim and OnStopUpdateTextInput attach and detach
        /// OnKeypadTextInputUpdated on it, so it must be set by OnExecuteKnobValueEnter before
        /// those keypad events fire.
        /// </summary>
        private MMS_Knob_Control currentKeypadKnob;
        /// <summary>
        /// Holds the tab content inside MEResourcesGrid and tracks currentTab, whose
        /// selectionManager supplies the master key and the assigned list that every edit and
        /// command on this page works on.
        /// </summary>
        private DPMTabManager<IMEResourceContent, eDPMTabViewModel> pouTabContentManager;

        public eDPMLighting()
        {
            // The view model is created and set as DataContext before InitializeComponent, so the
            // bindings the XAML creates already find it.
            viewModel = new eDPMLighting_ViewModel();
            DataContext = viewModel;
            InitializeComponent();
            // InitializeContentManager uses the XAML elements MEResourcesGrid and PouTabControl,
            // so it has to run after InitializeComponent.
            InitializeContentManager();
            Subscribe();
            // Knob1 to Knob5 exist only after InitializeComponent; they fill indices 0 to 4 in
            // knob order, and the joyable model built below receives this same array.
            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;
            PageModel.KnobControls[4] = Knob5;
            // The keypad's four events route back to this page, and it is owned by the main window
            // so the modal dialog belongs to that window.
            keypad = new SWR_Num_Input();
            keypad.Type = "eDPM";
            keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
            keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
            keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            keypad.Owner = Application.Current.MainWindow;

            // Joyable support exists only on Bririlor hardware. CleanUpResources and Resubscribe
            // repeat this check, so the event handlers are added and removed in matching pairs.
            if (PageHelper.IsBririlorHardware)
            {
                IsJoyablePage = true;
                JoyableControl = new MMS_Master.Models.KnobControls.CJoyableKnobModel(PageModel.KnobControls);
                ViewModel.ParamGroupChanged += new eDPMLighting_ViewModel.ParamGroupChangedHandler(OnParamGroupChanged);
                ViewModel.KnobPanel.ParamGroupChanged += new eDPMKnobPanelModel.ParamGroupChangedHandler(OnParamGroupChanged);

                // Called once by hand so the joyable state matches the current panels before any
                // ParamGroupChanged event arrives; the flag is true only when both IsPanelEnabled
                // and KnobPanel.IsEnabled are true, and kPOU_Basic is passed as the group.
                OnParamGroupChanged(ViewModel.IsPanelEnabled && ViewModel.KnobPanel.IsEnabled, Models.KnobControls.CJoyableKnobModel.kPOU_Basic);
                // Initialize runs once here; afterwards CleanUpResources and Resubscribe only
                // toggle the subscription.
                JoyableControl.Initialize();
                JoyableControl.Subscribe();
            }
        }

        /// <summary>
        /// Registers the single tab content, an eDPM_Channel under IDPMKeyer, then calls the
        /// tab-selection handler by hand with null event args so the selected tab is shown and its
        /// selection manager hooked; the handler reads only the sender, so null args are enough.
        /// </summary>
        public void InitializeContentManager()
        {
            // The manager places tab content into MEResourcesGrid.Children.
            this.pouTabContentManager = new DPMTabManager<IMEResourceContent, eDPMTabViewModel>(MEResourcesGrid.Children);
            pouTabContentManager.Add(DPMContent.IDPMKeyer, new eDPM_Channel());
            OnTabSelectionChanged(PouTabControl, null);
        }

        /// <summary>
        /// PageBase reaches the view model through this property; it and ViewModel read and write
        /// the same field.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return viewModel; }
            protected set { viewModel = (eDPMLighting_ViewModel)value; }
        }

        public eDPMLighting_ViewModel ViewModel
        {
            get { return viewModel; }
        }

        /// <summary>
        /// The items that commands and value edits apply to: the assigned list of the current tab's
        /// selection manager. It needs a current tab, which is why OnEDPMEffectStateChanged checks
        /// currentTab before reading it.
        /// </summary>
        private List<eDPMBusCommonModel> SelectedItems
        {
            get
            {
                return pouTabContentManager.currentTab.selectionManager.AssignedList;
            }
        }

        /// <summary>
        /// Subscribe and Unsubscribe mirror each other: the view model's own subscriptions, then
        /// the system model, then the per-channel light properties.
        /// </summary>
        private void Subscribe()
        {
            ViewModel.Resubscribe();
            SubscribeToSystemModel();
            SubscribeToLightProperties();
        }

        /// <summary>
        /// ViewModel.CleanUp is the counterpart of the ViewModel.Resubscribe call in Subscribe.
        /// </summary>
        private void Unsubscribe()
        {
            ViewModel.CleanUp();
            UnsubscribeToSystemModel();
            UnsubscribeToLightProperties();
        }
        
        /// <summary>
        /// Hooks PropertyChanged on the shadow, light, path, colour and effect properties of each
        /// channel of EDPM[0], and on each light within each channel. Each group of properties has
        /// one handler that queues a redraw of that section of the page. The casts to
        /// INotifyPropertyChanged throw if a property object does not implement it. The same
        /// collections are walked again at unsubscribe time, so they must hold the same objects
        /// then for the handlers to come off.
        /// </summary>
        private void SubscribeToLightProperties()
        {
            // Only the first eDPM device is watched; index 0 must exist when the page subscribes.
            foreach (Devices.eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                // ##### Shadow Color
                ((INotifyPropertyChanged)channel.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorHue).PropertyChanged += new PropertyChangedEventHandler(OnShadowControlPropertyChanged);
                ((INotifyPropertyChanged)channel.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorSat).PropertyChanged += new PropertyChangedEventHandler(OnShadowControlPropertyChanged);
                ((INotifyPropertyChanged)channel.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorBright).PropertyChanged += new PropertyChangedEventHandler(OnShadowControlPropertyChanged);
                ((INotifyPropertyChanged)channel.DPM.Lighting.ShadIntensity).PropertyChanged += new PropertyChangedEventHandler(OnShadowControlPropertyChanged);
                // Every light in the channel gets the same handlers, so a change on any one light
                // queues the same section redraw.
                foreach (Devices.DPM.DPMLighting.DPMLight light in channel.DPM.Lighting.Lights)
                {
                    // ##### Light Source
                    ((INotifyPropertyChanged)light.Light.LightControls.LightType).PropertyChanged += new PropertyChangedEventHandler(OnLightTypePropertyChanged);
                    // ##### Light Path
                    ((INotifyPropertyChanged)light.Path.PathControls.Bias).PropertyChanged += new PropertyChangedEventHandler(OnPathControlPropertyChanged);
                    ((INotifyPropertyChanged)light.Path.PathControls.Hold).PropertyChanged += new PropertyChangedEventHandler(OnPathControlPropertyChanged);
                    ((INotifyPropertyChanged)light.Path.PathControls.Type).PropertyChanged += new PropertyChangedEventHandler(OnPathControlPropertyChanged);
                    ((INotifyPropertyChanged)light.Path.PathControls.Tension).PropertyChanged += new PropertyChangedEventHandler(OnPathControlPropertyChanged);
                    ((INotifyPropertyChanged)light.Path.PathControls.Continuity).PropertyChanged += new PropertyChangedEventHandler(OnPathControlPropertyChanged);
                    // ##### Position
                    ((INotifyPropertyChanged)light.Light.LightControls.PosX).PropertyChanged += new PropertyChangedEventHandler(OnPositionPropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.PosY).PropertyChanged += new PropertyChangedEventHandler(OnPositionPropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.PosZ).PropertyChanged += new PropertyChangedEventHandler(OnPositionPropertyChanged);
                    // ##### Rotation
                    ((INotifyPropertyChanged)light.Light.LightControls.RotX).PropertyChanged += new PropertyChangedEventHandler(OnRotationPropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.RotY).PropertyChanged += new PropertyChangedEventHandler(OnRotationPropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.RotZ).PropertyChanged += new PropertyChangedEventHandler(OnRotationPropertyChanged);
                    // ##### Appearance
                    ((INotifyPropertyChanged)light.Light.LightControls.SpecIntensity).PropertyChanged += new PropertyChangedEventHandler(OnAppearancePropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.SpecGloss).PropertyChanged += new PropertyChangedEventHandler(OnAppearancePropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.FlareSoftness).PropertyChanged += new PropertyChangedEventHandler(OnAppearancePropertyChanged);
                    // ##### Flare
                    ((INotifyPropertyChanged)light.Light.LightControls.FlareGlare).PropertyChanged += new PropertyChangedEventHandler(OnFlarePropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.FlareIntensity).PropertyChanged += new PropertyChangedEventHandler(OnFlarePropertyChanged);
                    // ##### Color Light
                    ((INotifyPropertyChanged)light.LightColor.LightColorControls.LightColorSat).PropertyChanged += new PropertyChangedEventHandler(OnLightColorPropertyChanged);
                    ((INotifyPropertyChanged)light.LightColor.LightColorControls.LightColorHue).PropertyChanged += new PropertyChangedEventHandler(OnLightColorPropertyChanged);
                    ((INotifyPropertyChanged)light.LightColor.LightColorControls.LightColorBright).PropertyChanged += new PropertyChangedEventHandler(OnLightColorPropertyChanged);
                    // ##### Color Flare
                    ((INotifyPropertyChanged)light.FlareColor.LightColorControls.LightColorSat).PropertyChanged += new PropertyChangedEventHandler(OnFlareColorPropertyChanged);
                    ((INotifyPropertyChanged)light.FlareColor.LightColorControls.LightColorHue).PropertyChanged += new PropertyChangedEventHandler(OnFlareColorPropertyChanged);
                    ((INotifyPropertyChanged)light.FlareColor.LightColorControls.LightColorBright).PropertyChanged += new PropertyChangedEventHandler(OnFlareColorPropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.IndependentFlareIntensity).PropertyChanged += new PropertyChangedEventHandler(OnFlareIntensityPropertyChanged);                    
                }
                // ##### eDPM Effects
                ((INotifyPropertyChanged)channel.DPM.Freeze.State).PropertyChanged += new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.Glow.Mode).PropertyChanged += new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.Kurl.Mode).PropertyChanged += new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.Strobe.Enable).PropertyChanged += new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.Defocus.VideoMode).PropertyChanged += new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.DropShadow.Enable).PropertyChanged += new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.SplitsMirrors.Mode).PropertyChanged += new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.OutsideBorder.Mode).PropertyChanged += new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.OutputRecursive.Mode).PropertyChanged += new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinOn).PropertyChanged += new PropertyChangedEventHandler(OnEDPMEffectStateChanged);

            }

        }

        /// <summary>
        /// Mirror of SubscribeToLightProperties. Removing with a freshly created delegate works
        /// because delegates for the same method on the same target compare equal. A property added
        /// to the subscribe list must be added here as well, or its handler keeps this page
        /// referenced.
        /// </summary>
        private void UnsubscribeToLightProperties()
        {
            foreach (Devices.eDPMChannel channel in SystemResources.Frame.EDPM[0].Channel)
            {
                // ##### Shadow Color
                ((INotifyPropertyChanged)channel.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorHue).PropertyChanged -= new PropertyChangedEventHandler(OnShadowControlPropertyChanged);
                ((INotifyPropertyChanged)channel.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorSat).PropertyChanged -= new PropertyChangedEventHandler(OnShadowControlPropertyChanged);
                ((INotifyPropertyChanged)channel.DPM.Lighting.ShadowColor.ShadowColor.ShadowColorControls.ShadowColorBright).PropertyChanged -= new PropertyChangedEventHandler(OnShadowControlPropertyChanged);
                ((INotifyPropertyChanged)channel.DPM.Lighting.ShadIntensity).PropertyChanged -= new PropertyChangedEventHandler(OnShadowControlPropertyChanged);
                // Must walk the same lights as the subscribe loop so each removal matches an
                // earlier addition.
                foreach (Devices.DPM.DPMLighting.DPMLight light in channel.DPM.Lighting.Lights)
                {
                    // ##### Light Source
                    ((INotifyPropertyChanged)light.Light.LightControls.LightType).PropertyChanged -= new PropertyChangedEventHandler(OnLightTypePropertyChanged);
                    // ##### Light Path
                    ((INotifyPropertyChanged)light.Path.PathControls.Bias).PropertyChanged -= new PropertyChangedEventHandler(OnPathControlPropertyChanged);
                    ((INotifyPropertyChanged)light.Path.PathControls.Hold).PropertyChanged -= new PropertyChangedEventHandler(OnPathControlPropertyChanged);
                    ((INotifyPropertyChanged)light.Path.PathControls.Type).PropertyChanged -= new PropertyChangedEventHandler(OnPathControlPropertyChanged);
                    ((INotifyPropertyChanged)light.Path.PathControls.Tension).PropertyChanged -= new PropertyChangedEventHandler(OnPathControlPropertyChanged);
                    ((INotifyPropertyChanged)light.Path.PathControls.Continuity).PropertyChanged -= new PropertyChangedEventHandler(OnPathControlPropertyChanged);
                    // ##### Position
                    ((INotifyPropertyChanged)light.Light.LightControls.PosX).PropertyChanged -= new PropertyChangedEventHandler(OnPositionPropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.PosY).PropertyChanged -= new PropertyChangedEventHandler(OnPositionPropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.PosZ).PropertyChanged -= new PropertyChangedEventHandler(OnPositionPropertyChanged);
                    // ##### Rotation
                    ((INotifyPropertyChanged)light.Light.LightControls.RotX).PropertyChanged -= new PropertyChangedEventHandler(OnRotationPropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.RotY).PropertyChanged -= new PropertyChangedEventHandler(OnRotationPropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.RotZ).PropertyChanged -= new PropertyChangedEventHandler(OnRotationPropertyChanged);
                    // ##### Appearance
                    ((INotifyPropertyChanged)light.Light.LightControls.SpecIntensity).PropertyChanged -= new PropertyChangedEventHandler(OnAppearancePropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.SpecGloss).PropertyChanged -= new PropertyChangedEventHandler(OnAppearancePropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.FlareSoftness).PropertyChanged -= new PropertyChangedEventHandler(OnAppearancePropertyChanged);
                    // ##### Flare
                    ((INotifyPropertyChanged)light.Light.LightControls.FlareGlare).PropertyChanged -= new PropertyChangedEventHandler(OnFlarePropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.FlareIntensity).PropertyChanged -= new PropertyChangedEventHandler(OnFlarePropertyChanged);
                    // ##### Color Light
                    ((INotifyPropertyChanged)light.LightColor.LightColorControls.LightColorSat).PropertyChanged -= new PropertyChangedEventHandler(OnLightColorPropertyChanged);
                    ((INotifyPropertyChanged)light.LightColor.LightColorControls.LightColorHue).PropertyChanged -= new PropertyChangedEventHandler(OnLightColorPropertyChanged);
                    ((INotifyPropertyChanged)light.LightColor.LightColorControls.LightColorBright).PropertyChanged -= new PropertyChangedEventHandler(OnLightColorPropertyChanged);
                    // ##### Color Flare
                    ((INotifyPropertyChanged)light.FlareColor.LightColorControls.LightColorSat).PropertyChanged -= new PropertyChangedEventHandler(OnFlareColorPropertyChanged);
                    ((INotifyPropertyChanged)light.FlareColor.LightColorControls.LightColorHue).PropertyChanged -= new PropertyChangedEventHandler(OnFlareColorPropertyChanged);
                    ((INotifyPropertyChanged)light.FlareColor.LightColorControls.LightColorBright).PropertyChanged -= new PropertyChangedEventHandler(OnFlareColorPropertyChanged);
                    ((INotifyPropertyChanged)light.Light.LightControls.IndependentFlareIntensity).PropertyChanged -= new PropertyChangedEventHandler(OnFlareIntensityPropertyChanged);
                }
                // ##### eDPM Effects
                ((INotifyPropertyChanged)channel.DPM.Freeze.State).PropertyChanged -= new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.Glow.Mode).PropertyChanged -= new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.Kurl.Mode).PropertyChanged -= new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.Strobe.Enable).PropertyChanged -= new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.Defocus.VideoMode).PropertyChanged -= new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.DropShadow.Enable).PropertyChanged -= new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.SplitsMirrors.Mode).PropertyChanged -= new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.OutsideBorder.Mode).PropertyChanged -= new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.OutputRecursive.Mode).PropertyChanged -= new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
                ((INotifyPropertyChanged)channel.DPM.CornerPin.CornerPinOn).PropertyChanged -= new PropertyChangedEventHandler(OnEDPMEffectStateChanged);
            }
        }

        /// <summary>
        /// Called when the page goes away. Passing the current tab as the old tab and null as the
        /// new one only detaches its selection handlers; then the selected tab index is stored in
        /// the shared eDPMCommonModel, all subscriptions are dropped and lighting and channel
        /// states are reset. JoyableControl is null-checked because the constructor sets it only
        /// inside the hardware branch.
        /// </summary>
        public override void CleanUpResources()
        {
            TabChangedHelper(pouTabContentManager.currentTab , null);
            // Saves the selected tab index in the shared singleton before the page's subscriptions
            // are torn down.
            eDPMCommonModel.Instance.SelectedTab = PouTabControl.SelectedIndex;
            Unsubscribe();
            ReseteDPMLightingStates();
            ResetChannelStates();
            if (PageHelper.IsBririlorHardware)
            {
                if (JoyableControl != null) JoyableControl.Unsubscribe();
                ViewModel.ParamGroupChanged -= new eDPMLighting_ViewModel.ParamGroupChangedHandler(OnParamGroupChanged);
                ViewModel.KnobPanel.ParamGroupChanged -= new eDPMKnobPanelModel.ParamGroupChangedHandler(OnParamGroupChanged);
            }
        }

        /// <summary>
        /// Reverse of CleanUpResources: re-attaching the current tab also queues master-key and
        /// assigned-list refreshes, then all subscriptions are restored, and on that hardware the
        /// param-group and joyable handlers too.
        /// </summary>
        public override void Resubscribe()
        {
            TabChangedHelper(null , pouTabContentManager.currentTab);
            Subscribe();
            if (PageHelper.IsBririlorHardware)
            {
                ViewModel.ParamGroupChanged += new eDPMLighting_ViewModel.ParamGroupChangedHandler(OnParamGroupChanged);
                ViewModel.KnobPanel.ParamGroupChanged += new eDPMKnobPanelModel.ParamGroupChangedHandler(OnParamGroupChanged);
                if (JoyableControl != null) JoyableControl.Subscribe();
            }
        }

        /// <summary>
        /// Moves the selection-manager handlers from one tab to another; either side may be null,
        /// which CleanUpResources and Resubscribe use to only detach or only attach. On attach it
        /// also queues a master-key message and an assigned-list effect message so the new tab's
        /// buttons are redrawn at once rather than at the next change event.
        /// </summary>
        private void TabChangedHelper(eDPMTabViewModel current , eDPMTabViewModel changedTo)
        {
            if (current != null)
            {
                // The old tab is detached first, so it stops raising master-key and assigned-list
                // events to this page once another tab is shown.
                current.selectionManager.PropertyChanged -= new PropertyChangedEventHandler(OnMasterKeyChanged);
                current.selectionManager.AssignedListEvent -= new EventHandler(OnAssignedListChanged);
            }

            if (changedTo != null)
            {
                changedTo.selectionManager.PropertyChanged += new PropertyChangedEventHandler(OnMasterKeyChanged);
                changedTo.selectionManager.AssignedListEvent += new EventHandler(OnAssignedListChanged);
                // The master key is read from the new tab directly rather than through currentTab,
                // which still refers to the previous tab during a switch.
                UIUpdateMessage message = uiUpdateMessageFactory.CreateMasterKeyMessage(this , changedTo.selectionManager.MasterKey);
                UIUpdater.Instance.MessageQueue.Add(message);
                // We need this because the Assigned list state may be set from a different menu, and here we are simply updating ME button states appropriately.
                // It needs to be updated since each item in the assigned list has its own state variables.
                UIUpdateMessage message2 = uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, changedTo.selectionManager.AssignedList);
                UIUpdater.Instance.MessageQueue.Add(message2);
            }
        }

        /// <summary>
        /// Runs on tab changes and once from InitializeContentManager. A selection that is not an
        /// eDPMTabViewModel is ignored, and the manager null check covers selection events raised
        /// before the manager field is assigned. currentTab is read before ShowAsynchronous is
        /// called, so the old tab is passed as the one to detach and the selected tab as the one to
        /// attach.
        /// </summary>
        void OnTabSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            Selector tabControl = sender as Selector;
            eDPMTabViewModel selectedItem = tabControl.SelectedItem as eDPMTabViewModel;
            if (selectedItem != null)
            {
                if (pouTabContentManager != null)
                {
                    TabChangedHelper(pouTabContentManager.currentTab , selectedItem);
                    pouTabContentManager.ShowAsynchronous(selectedItem);
                }
            }
        }

        /// <summary>
        /// A light tab change only queues a light-tab message carrying the new SelectedIndex, and
        /// nothing is queued while no POU tab is current.
        /// </summary>
        void OnLightTabSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            Selector tabControl = sender as Selector;
            if (pouTabContentManager != null)
            {
                if (pouTabContentManager.currentTab != null)
                {
                    UIUpdateMessage message = uiUpdateMessageFactory.CreateLightTabUpdateMessage(this, tabControl.SelectedIndex);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
        }

        /// <summary>
        /// Clear commands run on every item in the assigned list; an empty list does nothing.
        /// </summary>
        private void OnExecuteClearAllCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (eDPMBusCommonModel model in SelectedItems)
            {
                model.ClearAll();
            }
        }

        private void OnExecuteClearXFormsCmd(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (eDPMBusCommonModel model in SelectedItems)
            {
                model.ClearXForm();
            }
        }

        /// <summary>
        /// The command parameter is the group model whose Type becomes MasterParam, which later
        /// decides how OnParamValueSet and GetDID route knob and keypad values.
        /// </summary>
        private void OnExecuteParamGroupSelect(object sender, ExecutedRoutedEventArgs e)
        {
            eDPMParamGroupBaseModel viewModel = e.Parameter as eDPMParamGroupBaseModel;
            ViewModel.MasterParam = viewModel.Type;
            // Update tracker buttons
            OnParamGroupChanged(ViewModel.IsPanelEnabled, Models.KnobControls.CJoyableKnobModel.kPOU_Basic);
        }

        /// <summary>
        /// The parameter model applies its own value to each assigned item through SetValue.
        /// </summary>
        private void OnExecuteLightSourceCmd(object sender, ExecutedRoutedEventArgs e)
        {
            eDPMBaseModel viewModel = e.Parameter as eDPMBaseModel;
            foreach (eDPMBusCommonModel model in SelectedItems)
            {
                viewModel.SetValue(model);
            }
        }

        /// <summary>
        /// Turns a path-control button into a PID and a value. PathHold toggles, so its value is
        /// the inverse of the button's current IsChecked; SLinear, Linear and Curve map to a
        /// path-type value from PathTypeDic. Any other type leaves the value null, which is still
        /// passed on. The PID lookup throws KeyNotFoundException for a type missing from
        /// PathControlPIDDic.
        /// </summary>
        private void OnExecutePathControlSelect(object sender, ExecutedRoutedEventArgs e)
        {
            object value = null;
            eDPMPathControlModel viewModel = e.Parameter as eDPMPathControlModel;
            E_PID pid = ViewModel.eDPMHelper.PathControlPIDDic[viewModel.Type];
            switch (viewModel.Type)
            {
                case iDPMFrFeature.PathHold: value = !viewModel.IsChecked; break;
                case iDPMFrFeature.SLinear:
                case iDPMFrFeature.Linear:
                case iDPMFrFeature.Curve:
                    value = ViewModel.eDPMHelper.PathTypeDic[viewModel.Type];
                    break;
            }
            SetPathControl(pid, value, null);
        }

        /// <summary>
        /// Applies one path-control PID to every assigned item; a non-null dataType arrives from
        /// the keypad's dot entry through OnParamValueSet.
        /// </summary>
        private void SetPathControl(E_PID pid, object value, Type dataType)
        {
            foreach (eDPMBusCommonModel model in SelectedItems)
            {
                model.SetPathControl(ViewModel.eDPMHelper, pid, value , dataType);
            }
        }

        /// <summary>
        /// Opens the keypad when a knob is clicked. The knob becomes MasterKnobControl first. The
        /// keypad opens only when the knob has a value and allows keypad entry. While the modal
        /// ShowDialog is open, KnobValueChanged on the knob feeds OnKeypadTextInputUpdated so
        /// outside changes show in the keypad text; that handler is removed when ShowDialog
        /// returns. The knob's DeviceProperty travels in keypad.Tag to the enter and trim handlers.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            currentKeypadKnob = sender as MMS_Knob_Control;
            FrameworkElement groupContainer = (FrameworkElement)sender;
            MMS_Knob_Control knob = sender as MMS_Knob_Control;
            Devices.CplParameters.DeviceProperty deviceProperty = knob.KnobProperty as Devices.CplParameters.DeviceProperty;
            PageModel.MasterKnobControl = knob;
            // With a null KnobValue or KeypadShowIsEnable false, the click only makes the knob
            // master.
            if (knob.KnobValue != null && knob.KeypadShowIsEnable)
            {
                keypad.Input = knob.KnobValue;
                keypad.HeaderMsg = knob.Title.ToString();
                keypad.Tag = deviceProperty;
                keypad.KnobMax = knob.KnobValueMax;
                keypad.KnobMin = knob.KnobValueMin;
                currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                keypad.ShowDialog();
                currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
        }

        /// <summary>
        /// Knob turns are written with Cpl2SetHard when the knob reports hardware input and
        /// Cpl2SetLocal otherwise. A knob without a property writes nothing but still becomes
        /// master. Exceptions are logged and not rethrown, so a failed write does not escape the
        /// event.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            MMS_Knob_Control knob = null;
            try
            {
                knob = (MMS_Knob_Control)sender;
                if (knob.KnobProperty != null)
                {
                    Devices.IProperty prop = knob.KnobProperty;
                    SharedEnums.E_Cpl2SetType type = knob.IsKnobHardware == true ? E_Cpl2SetType.Cpl2SetHard : E_Cpl2SetType.Cpl2SetLocal;
                    OnParamValueSet(prop.PID, Value, type, null);
                }
                if (PageModel.MasterKnobControl != knob) PageModel.MasterKnobControl = knob;
            }
            catch (Exception error)
            {
                LogNut.LogManager.LogException("in iDPMOutputRecursive.OnKnobValueSet, kc=" + CsLib.StringLib.AsNonNullString(knob), error);
            }
        }

        /// <summary>
        /// Same write path as OnKnobValueSet for joystick input, but it leaves MasterKnobControl
        /// unchanged and does not catch exceptions.
        /// </summary>
        protected void OnJoyValueSet(object sender, object Value)
        {
            MMS_Knob_Control knob = (MMS_Knob_Control)sender;
            if (knob.KnobProperty != null)
            {
                Devices.IProperty prop = knob.KnobProperty;
                SharedEnums.E_Cpl2SetType type = knob.IsKnobHardware == true ? E_Cpl2SetType.Cpl2SetHard : E_Cpl2SetType.Cpl2SetLocal;
                OnParamValueSet(prop.PID, Value, type, null);
            }
        }

        /// <summary>
        /// Trim writes intermediate keypad values while the dialog stays open. If the keypad had
        /// paused text updates, the knob handler is attached again so outside knob changes reach
        /// the keypad text; OnStopUpdateTextInput is the matching detach. A value for which IsDot
        /// is true is not written, and other values use the property's own SetType.
        /// </summary>
        protected void OnKeypadTrim(object sender, object Value)
        {
            keypad = (SWR_Num_Input)sender;
            Devices.CplParameters.DeviceProperty deviceProperty = keypad.Tag as Devices.CplParameters.DeviceProperty;
            // Clear updateTextInoutOnly state and reset
            if (keypad.IsUpdateStopAwhile)
            {
                currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            
            if (!MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(deviceProperty.PID, Value, deviceProperty.SetType, null);
            }
        }

        /// <summary>
        /// The final keypad entry always writes with Cpl2SetLocal. When IsDot is true for the
        /// value, the keypad's DataType is passed on, which OnParamValueSet turns into a
        /// SetDefaultProperty call; otherwise the value is set directly. The keypad is then hidden
        /// and no knob stays master.
        /// </summary>
        private void OnKeypadEnter(object sender, object Value)
        {
            keypad = (SWR_Num_Input)sender;
            Devices.CplParameters.DeviceProperty deviceProperty = keypad.Tag as Devices.CplParameters.DeviceProperty;
            if (MMSMasterHelper.IsDot(Value))
            {
                OnParamValueSet(deviceProperty.PID, Value, E_Cpl2SetType.Cpl2SetLocal, keypad.DataType);
            }
            else
            {
                OnParamValueSet(deviceProperty.PID, Value, E_Cpl2SetType.Cpl2SetLocal, null);
            }
            keypad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }

        private void OnKeypadCancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Detaches the knob-to-keypad mirroring while the keypad pauses text updates; OnKeypadTrim
        /// attaches it again.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
        }

        /// <summary>
        /// Copies the knob's new value, as text, into the open keypad.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object Value)
        {
            keypad.UpdateTextInput(Value.ToString());
        }

        /// <summary>
        /// Central writer for knob, joystick and keypad edits. In Curve mode the PID, value and
        /// dataType go to each assigned item's SetPathControl. Otherwise each item gets either
        /// SetProperty at the DID from GetDID or, when dataType is set, SetDefaultProperty at the
        /// item's own DID. With an empty assigned list nothing is written. Any exception is logged
        /// with pid, value and dataType and swallowed.
        /// </summary>
        private void OnParamValueSet(E_PID pid, object value, E_Cpl2SetType type , Type dataType)
        {
            try
            {
                if (ViewModel.MasterParam == ParamType.Curve)
                {
                    SetPathControl(pid, value ,dataType);
                }
                else
                {
                    foreach (eDPMBusCommonModel model in SelectedItems)
                    {
                        if (dataType == null)
                        {
                            // Resolved inside the loop because GetDID maps each assigned item to
                            // its own device id.
                            E_DID did = GetDID(model, pid);
                            Devices.CPLHelper.SetProperty(pid, did, value, type);
                        }
                        else
                        {
                            Devices.CPLHelper.SetDefaultProperty(dataType, pid, model.DID);
                        }
                        
                    }
                }
                
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException("pid=" + pid + ",value=" + CsLib.StringLib.AsNonNullString(value) + ",dataType=" + CsLib.StringLib.AsNonNullString(dataType), e);
            }
        }

        /// <summary>
        /// Picks the device id to write. DPM_SET_SHADOW_COLOR targets the item itself; in
        /// ShadowColor mode the shadow param model resolves it; in any other mode the light panel's
        /// entry for MasterParam does, which throws KeyNotFoundException if Params has no such key.
        /// DID_NONE is only the starting value, since every branch assigns did.
        /// </summary>
        private E_DID GetDID(eDPMBusCommonModel item, E_PID pid)
        {
            E_DID did = E_DID.DID_NONE;

            if (pid == E_PID.DPM_SET_SHADOW_COLOR)
            {
                did = item.DID;
            }
            else if (ViewModel.MasterParam == ParamType.ShadowColor)

            {
                did = ViewModel.ShadowParam.GetDID(item);
            }
            else
            {
                did = ViewModel.LightPanel.Params[ViewModel.MasterParam].GetDID(item);
            }
            return did;
        }

        /// <summary>
        /// Fires on any selection-manager property change, not only the master key, and queues the
        /// current tab's MasterKey each time.
        /// </summary>
        private void OnMasterKeyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateMasterKeyMessage(this, this.pouTabContentManager.currentTab.selectionManager.MasterKey);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// A change to the assigned list redraws the effect states for the items now in it.
        /// </summary>
        private void OnAssignedListChanged(object sender, EventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// A light type change queues two messages: one for the light-source section and one for
        /// the assigned-list effect states.
        /// </summary>
        private void OnLightTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateLightSourceUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
            // We need this because the states of LightType may be set from a different menu, and here we are simply updating ME button states appropriately.
            // It needs to be updated since each item in the assigned list has its own state variables.
            UIUpdateMessage message2 = uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
            UIUpdater.Instance.MessageQueue.Add(message2);
        }

        /// <summary>
        /// Effect changes on any channel redraw the assigned-list effect states; the currentTab
        /// check is needed because SelectedItems reads through it.
        /// </summary>
        private void OnEDPMEffectStateChanged(object sender, PropertyChangedEventArgs e)
        {
            if (pouTabContentManager.currentTab != null)
            {
                UIUpdateMessage message = uiUpdateMessageFactory.CreateAssignedListEffectUpdateMessage(this, SelectedItems);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        /// <summary>
        /// This and the remaining handlers ignore sender and args and queue one section redraw;
        /// which light or channel changed is not passed along, so each message is built from the
        /// page alone.
        /// </summary>
        private void OnShadowControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateShadowControlUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnPathControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateLightPathControlUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnPositionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreatePositionControlUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnRotationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateRotationControlUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnAppearancePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateAppearanceControlUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnFlarePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateFlareControlUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnLightColorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateLightColorUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnFlareColorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateFlareColorUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// Independent flare intensity has its own message kind, separate from the flare section
        /// handled by OnFlarePropertyChanged.
        /// </summary>
        private void OnFlareIntensityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateFlareIntensityUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }
    }
}
