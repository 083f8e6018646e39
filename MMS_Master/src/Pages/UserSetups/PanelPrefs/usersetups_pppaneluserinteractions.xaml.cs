/*
 * Code-behind for the panel user-interaction preferences page, linking controls bound to a shared
 * view model with device properties on the surface, panel, machine-control, external-device and
 * M/E objects. The subscribe methods run from the constructor and from Resubscribe, and they hook
 * PropertyChanged on those properties. Most handlers turn a change into a UIUpdateMessage from the
 * page's message factory and add it to UIUpdater's queue; a few call the view model directly. User
 * actions go the other way: toggles, check boxes, routed commands, knobs and two on-screen keypads
 * write new values into device properties, and brightness values are first scaled from percent to
 * a 0 to 4095 range. Selecting a machine-control slot or changing its assignment scrolls the
 * external-device list to the assigned device, and CleanUpResources removes the subscriptions and
 * resets device state before the base cleanup.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Parameter_Group;
using System.ComponentModel;
using System.Collections.Generic;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Models.UserSetups;
using Devices;
using Devices.CplParameters;
using CsLib;
using MMS_Master.Properties;
using CplClient;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using UIShared;
using Panel_Control;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Interaction logic for UserSetups_PPPanelUserInteractions.xaml
    /// </summary>
    public partial class UserSetups_PPPanelUserInteractions : PageBase
    {
        #region Variables

        /// <summary>
        /// Singleton view model; the same instance is the DataContext and is returned by both
        /// PageModel and ViewModel, so XAML bindings and this code-behind read and write the same
        /// state.
        /// </summary>
        private UserSetups_PPPanelUserInteractions_ViewModel _viewModel;

        // KeyPad reference
        private SWR_Num_Input _keypad;

        // Brightness KeyPad reference
        private SWR_Num_Input _brightnessKeypad;

        // Generic Knob Input
        private MMS_Knob_Control _currentKeypadKnob;

        // Restart dialog
        private MMS_Restart_Dialog_Box _restartDialogBox;
        // Generic Selector
        GenericSelector _langSelector;

        // External device source ItemsControl reference
        private ItemsControl _extDev_ItemsControl;

        // Property Dictionary
        private Dictionary<E_LeftRightToggleItem, LeftRightToggleItemStructure> userPanelLeftRightItemControlList = new Dictionary<E_LeftRightToggleItem, LeftRightToggleItemStructure>
        { 
            { E_LeftRightToggleItem.AdjustLinearClipHighLow, new LeftRightToggleItemStructure() { PID = SystemResources.Frame.Surface.DisplayLinKeyAsClipGain.PID, Value = false } },
            { E_LeftRightToggleItem.AdjustLinearClipGain, new LeftRightToggleItemStructure() { PID = SystemResources.Frame.Surface.DisplayLinKeyAsClipGain.PID, Value = true } },
            { E_LeftRightToggleItem.LuminanceClipHighLow, new LeftRightToggleItemStructure() { PID = SystemResources.Frame.Surface.DisplayLumaKeyAsClipGain.PID, Value = false } },            
            { E_LeftRightToggleItem.LuminanceClipGain, new LeftRightToggleItemStructure() { PID = SystemResources.Frame.Surface.DisplayLumaKeyAsClipGain.PID, Value = true } },            
            { E_LeftRightToggleItem.ChromaClipHighLow, new LeftRightToggleItemStructure() { PID = SystemResources.Frame.Surface.DisplayChromaKeyAsClipGain.PID, Value = false } },
            { E_LeftRightToggleItem.ChromaClipGain, new LeftRightToggleItemStructure() { PID = SystemResources.Frame.Surface.DisplayChromaKeyAsClipGain.PID, Value = true } },            
            { E_LeftRightToggleItem.AutoTransRateDisplayInTime, new LeftRightToggleItemStructure() { PID = SystemResources.Frame.Surface.TransRateDisplay.PID, Value = Convert.ToInt16(SharedEnums.PanelTransRateDisplay.Timing) } },
            { E_LeftRightToggleItem.AutoTransRateDisplayInFrame, new LeftRightToggleItemStructure() { PID = SystemResources.Frame.Surface.TransRateDisplay.PID, Value = Convert.ToInt16(SharedEnums.PanelTransRateDisplay.Frame) } },            
            { E_LeftRightToggleItem.TransitionCutAutoButtonLayoutLeft, new LeftRightToggleItemStructure() { PID = SystemResources.Frame.Surface.TransCutButtonLayout.PID, Value = Convert.ToInt16(SharedEnums.PanelTransCutButtonLayout.Left) } },            
            { E_LeftRightToggleItem.TransitionCutAutoButtonLayoutRight, new LeftRightToggleItemStructure() { PID = SystemResources.Frame.Surface.TransCutButtonLayout.PID, Value = Convert.ToInt16(SharedEnums.PanelTransCutButtonLayout.Right) } }
        };

        /// <summary>
        /// Builds the messages that the property handlers add to UIUpdater's queue, each tied to
        /// this page and to a PID, DID or index taken from the changed property.
        /// </summary>
        private PPPanelUserInteractionsUpdateUIMessageFactory _uiUpdateMessageFactory = new PPPanelUserInteractionsUpdateUIMessageFactory();
        private string _initialLanguage = string.Empty;
        #endregion Variables

        #region Commands

        /// <summary>
        /// Routed commands registered with this page as owner type. The ExecuteLockSelect,
        /// ExecuteNoneSelect and ExecuteBkdSelectPos handlers below have the executed-command
        /// signature, and ExecuteBkdSelectPos reads its new selector position from the command
        /// parameter.
        /// </summary>
        public static RoutedCommand LockSelect = new RoutedCommand("LockSelect", typeof(UserSetups_PPPanelUserInteractions));
        public static RoutedCommand NoneSelect = new RoutedCommand("NoneSelect", typeof(UserSetups_PPPanelUserInteractions));
        public static RoutedCommand BkdSelectPos = new RoutedCommand("BkdSelectPos", typeof(UserSetups_PPPanelUserInteractions));

        #endregion Commands

        #region Constructor/Destructor

        /// <summary>
        /// All setup runs inside one try block, so a failure at any step is only logged and every
        /// later step is skipped, leaving the page created but only partly wired.
        /// </summary>
        public UserSetups_PPPanelUserInteractions()
        {
            try
            {
                // DataContext and _viewModel are set before InitializeComponent and
                // SubscribePageEvent because XAML bindings and the subscribe methods, such as
                // SubscribeToKeyerProperties filling MEListModel, read the view model.
                DataContext = UserSetups_PPPanelUserInteractions_ViewModel.Instance;
                _viewModel = UserSetups_PPPanelUserInteractions_ViewModel.Instance;

                InitializeComponent();

                InitializeInput();

                SubscribePageEvent();

                // Registers the five knobs in PageModel.KnobControls at fixed slots 0 to 4; the
                // knob elements exist only after InitializeComponent, so this must come after it.
                PageModel.KnobControls[0] = OLED_Brightness_Knob;
                PageModel.KnobControls[1] = TextTft_Brightness_Knob;
                PageModel.KnobControls[2] = Menu_Brightness_Knob;
                PageModel.KnobControls[3] = HiTallyKnob;
                PageModel.KnobControls[4] = LoTallyKnob;
                // The same IsBririlorPanel test picks TFTBrightness over TextBrightness in the knob
                // subscriptions, so the title and the watched property stay matched.
                if (PageHelper.IsBririlorPanel)
                {
                    TextTft_Brightness_Knob.Title = MMS_Master.Properties.Resources.USERSETUPS_PANELPREFS_TFT;
                }
                else
                {
                    TextTft_Brightness_Knob.Title = MMS_Master.Properties.Resources.USERSETUPS_PANELPREFS_LED;
                }

                // Get Usersetup External Device Source ItemsControl reference
                _extDev_ItemsControl = this.FindName("ExtDevItemsControl") as ItemsControl;

                // The general keypad writes through CPLHelper. Its Enter, Trim and
                // StopUpdateTextInput handlers expect Tag to hold the DeviceProperty that
                // OnExecuteKnobValueEnter puts there before showing the keypad.
                _keypad = new SWR_Num_Input();
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                // Owned by the main window, so when ShowDialog opens it, it stays above that
                // window.
                _keypad.Owner = Application.Current.MainWindow;

                // A second keypad for the brightness knobs. Its handlers expect a
                // PanelDeviceProperty in Tag and write percent values scaled to 0 to 4095 straight
                // into Property instead of going through CPLHelper. Cancel shares OnKeypadCancel
                // with the general keypad.
                _brightnessKeypad = new SWR_Num_Input();
                _brightnessKeypad.Enter += new SWR_Num_Input.EnterEventHandler(OnBrightnessKeypadEnter);
                _brightnessKeypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                _brightnessKeypad.Trim += new SWR_Num_Input.TrimEventHandler(OnBrightnessTrim);
                _brightnessKeypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateBrightness);
                _brightnessKeypad.Owner = Application.Current.MainWindow;

                // assign master language to ViewModel
                ViewModel.MasterLanguage = LocalizationMgr.Instance.SelectedLanguageInfo;

                // One selector instance is reused; OnLanguageOption clears and refills it each
                // time the language option is opened.
                _langSelector = new GenericSelector();
                _langSelector.Owner = Application.Current.MainWindow;

                // Bring active external device into view
                if (SystemResources.Frame.MachineControlDev[ViewModel.SelectedMachineCtriIndex].MachineCtrlAssignment.Property != null)
                {
                    // The assignment stores the external device index plus one, as OnExecuteExtDev
                    // writes it, and 0 is written for None. Only a positive value scrolls the
                    // list, so a page built with no assignment keeps its scroll position.
                    int numeric = Convert.ToInt16(SystemResources.Frame.MachineControlDev[ViewModel.SelectedMachineCtriIndex].MachineCtrlAssignment.Property);                    
                    if(numeric > 0)
                        BringExtDevIntoView(numeric, _extDev_ItemsControl);
                }

                ViewModel.GetMacroAttachConfig();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion Constructor/Destructor

        /// <summary>
        /// Subscribe Events here
        /// </summary>        
        private void SubscribePageEvent()
        {            
            // Called from the constructor and again from Resubscribe. UnSubscribePageEvent in
            // CleanUpResources must remove each hook first; otherwise a later Resubscribe adds the
            // same handlers again and every change is handled more than once.
            SubscribeToKnobsValue();

            SubscribeToUserInteraction();

            SubscribeToMCAssignName();

            SubscribeToMCAssignment();

            SubscribeExtDevs();

            SubscribeToExtDevViewChange();

            // Kept last: SubscribeToKeyerProperties rethrows after logging, and in this position
            // its exception cannot skip any of the other subscriptions.
            SubscribeToKeyerProperties();
        }

        /// <summary>
        /// Unsubscribe Events here
        /// </summary>
        private void UnSubscribePageEvent()
        {
            // Mirror of SubscribePageEvent. Delegate removal matches by target and method, so the
            // new delegate instances created in each unsubscribe method detach the ones added
            // earlier.
            UnSubscribeToUserInteraction();

            UnSubscribeToKnobsValue();

            UnSubscribeToMCAssignName();

            UnSubscribeFromMCAssignment();

            UnSubscribeExtDevs();

            UnSubscribeToExtDevViewChange();

            UnSubscribeToKeyerProperties();
        }

        private void SubscribeToMCAssignName()
        {
            try
            {
                // Hooks the assignment property of every machine-control device.
                // SubscribeToMCAssignment hooks the same properties with a second handler: this
                // one queues a name message and the other scrolls the device list.
                for (int i = 0; i < SystemResources.Frame.MachineControlDev.Count; i++)
                {
                    DeviceProperty mcAssName = SystemResources.Frame.MachineControlDev[i].MachineCtrlAssignment as DeviceProperty;
                    mcAssName.PropertyChanged += new PropertyChangedEventHandler(UpdateMachineControlAssignmentName);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UnSubscribeToMCAssignName()
        {
            try
            {
                foreach (MachineControlDevice machineControllerDevice in SystemResources.Frame.MachineControlDev)
                {
                    DeviceProperty mcAssName = machineControllerDevice.MachineCtrlAssignment as DeviceProperty;
                    mcAssName.PropertyChanged -= new PropertyChangedEventHandler(UpdateMachineControlAssignmentName);                    
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void SubscribeToUserInteraction()
        {
            try
            {
                // Hook up to MMS_Window_Model
                MMS_Window_Model model = MMS_Window_Model.GetInstance();
                // The window model raises many property names; OnPanelTypePropertyChanged reacts
                // only to PanelType.
                model.PropertyChanged += new PropertyChangedEventHandler(OnPanelTypePropertyChanged);
                // Called once by hand with a null sender, so a PanelType message is queued as soon
                // as the subscription is made, before the model raises any change.
                OnPanelTypePropertyChanged(null, new PropertyChangedEventArgs("PanelType"));

                // Each surface property below sends its change to UpdateUserInteraction, which
                // queues a message keyed by the property's PID, so one handler serves all of them.
                DeviceProperty linKeyClipGain = SystemResources.Frame.Surface.DisplayLinKeyAsClipGain as DeviceProperty;
                linKeyClipGain.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);
                DeviceProperty lumKeyClipGain = SystemResources.Frame.Surface.DisplayLumaKeyAsClipGain as DeviceProperty;
                lumKeyClipGain.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);
                DeviceProperty chromKeyClipGain = SystemResources.Frame.Surface.DisplayChromaKeyAsClipGain as DeviceProperty;
                chromKeyClipGain.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);

                DeviceProperty autoTransRateDisplay = SystemResources.Frame.Surface.TransRateDisplay as DeviceProperty;
                autoTransRateDisplay.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);
                DeviceProperty autoTransLayout = SystemResources.Frame.Surface.TransCutButtonLayout as DeviceProperty;
                autoTransLayout.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);
                // MenuDisplayIntensity is hooked here and again in SubscribeToKnobsValue with the
                // same handler, so it holds two subscriptions. UnSubscribeToUserInteraction and
                // UnSubscribeToKnobsValue each remove one of them.
                DeviceProperty toggleMenuColor = SystemResources.Frame.Surface.MenuDisplayIntensity as DeviceProperty;
                toggleMenuColor.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);

                DeviceProperty dpopPgmPri = SystemResources.Frame.Surface.DPOPAddKeyTrans as DeviceProperty;
                dpopPgmPri.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);

                DeviceProperty transPVWAutoOff = SystemResources.Frame.Surface.TransPreviewAutoOff as DeviceProperty;
                transPVWAutoOff.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);

                DeviceProperty bgpos_current0 = SystemResources.Frame.Surface.BackgroundTransitionSelectorPosition as DeviceProperty;
                bgpos_current0.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);

                DeviceProperty macroAttachable = SystemResources.Frame.Surface.MacroAttachable as DeviceProperty;
                macroAttachable.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);

                // NumericEMEMOps and Enable8KeyerLayout go to their own handlers, which call the
                // view model directly instead of queuing a UI message.
                DeviceProperty numEMEMop = SystemResources.Frame.Surface.NumericEMEMOps as DeviceProperty;
                numEMEMop.PropertyChanged += new PropertyChangedEventHandler(UpdateNumericEMEMProperty);

                DeviceProperty enable8KeyerLayout = SystemResources.Frame.Surface.Enable8KeyerLayout as DeviceProperty;
                enable8KeyerLayout.PropertyChanged += new PropertyChangedEventHandler(Update8KeyerLayoutProperty);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UnSubscribeToUserInteraction()
        {
            try
            {
                // Unhook MMS_Window_Model
                MMS_Window_Model model = MMS_Window_Model.GetInstance();
                model.PropertyChanged -= new PropertyChangedEventHandler(OnPanelTypePropertyChanged);

                DeviceProperty linKeyClipGain = SystemResources.Frame.Surface.DisplayLinKeyAsClipGain as DeviceProperty;
                linKeyClipGain.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);
                DeviceProperty lumKeyClipGain = SystemResources.Frame.Surface.DisplayLumaKeyAsClipGain as DeviceProperty;
                lumKeyClipGain.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);
                DeviceProperty chromKeyClipGain = SystemResources.Frame.Surface.DisplayChromaKeyAsClipGain as DeviceProperty;
                chromKeyClipGain.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);

                DeviceProperty autoTransRateDisplay = SystemResources.Frame.Surface.TransRateDisplay as DeviceProperty;
                autoTransRateDisplay.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);
                DeviceProperty autoTransLayout = SystemResources.Frame.Surface.TransCutButtonLayout as DeviceProperty;
                autoTransLayout.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);
                DeviceProperty toggleMenuColor = SystemResources.Frame.Surface.MenuDisplayIntensity as DeviceProperty;
                toggleMenuColor.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);

                DeviceProperty dpopPgmPri = SystemResources.Frame.Surface.DPOPAddKeyTrans as DeviceProperty;
                dpopPgmPri.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);

                DeviceProperty transPVWAutoOff = SystemResources.Frame.Surface.TransPreviewAutoOff as DeviceProperty;
                transPVWAutoOff.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);

                DeviceProperty bgpos_current0 = SystemResources.Frame.Surface.BackgroundTransitionSelectorPosition as DeviceProperty;
                bgpos_current0.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);

                DeviceProperty macroAttachable = SystemResources.Frame.Surface.MacroAttachable as DeviceProperty;
                macroAttachable.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);

                DeviceProperty numEMEMop = SystemResources.Frame.Surface.NumericEMEMOps as DeviceProperty;
                numEMEMop.PropertyChanged -= new PropertyChangedEventHandler(UpdateNumericEMEMProperty);

                DeviceProperty enable8KeyerLayout = SystemResources.Frame.Surface.Enable8KeyerLayout as DeviceProperty;
                enable8KeyerLayout.PropertyChanged -= new PropertyChangedEventHandler(Update8KeyerLayoutProperty);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }


        private void SubscribeToKnobsValue()
        {
            try
            {
                // Unlike SubscribeToUserInteraction, each property here is null-checked, so a
                // panel that lacks one of these brightness properties still gets the rest hooked.
                DeviceProperty toggleMenuColor = SystemResources.Frame.Surface.MenuDisplayIntensity as DeviceProperty;
                if (toggleMenuColor != null)
                    toggleMenuColor.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);

                PanelDeviceProperty menuBrightness = Devices.Panel.Instance.OLEDBrightness;
                if (menuBrightness != null)
                    menuBrightness.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);

                PanelDeviceProperty hiTallyBrightness = Devices.Panel.Instance.HiTallyBrightness;
                if (hiTallyBrightness != null)
                    hiTallyBrightness.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);

                PanelDeviceProperty loTallyBrightness = Devices.Panel.Instance.LowTallyBrightness;
                if (loTallyBrightness != null)
                    loTallyBrightness.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);

                // Chooses the TFT or the text brightness property with the same IsBririlorPanel
                // test that the constructor uses for the knob title and that
                // UnSubscribeToKnobsValue uses. The property unhooked is therefore the one hooked
                // here, as long as the flag does not change between the two calls.
                PanelDeviceProperty textBrightness = PageHelper.IsBririlorPanel ? Devices.Panel.Instance.TFTBrightness : Devices.Panel.Instance.TextBrightness;
                if (textBrightness != null)
                    textBrightness.PropertyChanged += new PropertyChangedEventHandler(UpdateUserInteraction);
            }

            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UnSubscribeToKnobsValue()
        {
            try
            {
                DeviceProperty toggleMenuColor = SystemResources.Frame.Surface.MenuDisplayIntensity as DeviceProperty;
                if (toggleMenuColor != null)
                    toggleMenuColor.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);

                PanelDeviceProperty menuK4IntensityAdj = Devices.Panel.Instance.OLEDBrightness;
                if (menuK4IntensityAdj != null)
                    menuK4IntensityAdj.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);

                PanelDeviceProperty hitallyIntensityAdj = Devices.Panel.Instance.HiTallyBrightness;
                if (hitallyIntensityAdj != null)
                    hitallyIntensityAdj.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);

                PanelDeviceProperty lowtallyIntensityAdj = Devices.Panel.Instance.LowTallyBrightness;
                if (lowtallyIntensityAdj != null)
                    lowtallyIntensityAdj.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);

                PanelDeviceProperty textIntensityAdj = PageHelper.IsBririlorPanel ? Devices.Panel.Instance.TFTBrightness : Devices.Panel.Instance.TextBrightness;
                if (textIntensityAdj != null)
                    textIntensityAdj.PropertyChanged -= new PropertyChangedEventHandler(UpdateUserInteraction);
            }

            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void SubscribeExtDevs()
        {
            try
            {
                // For each external device, six properties feed UpdateExtDevs. That handler queues
                // one refresh message no matter which property changed or on which device.
                foreach (ExternalDevice extDev in SystemResources.Frame.ExternalDevices)
                {
                    DeviceProperty logicalDevName = extDev.Extra.LogicalDeviceName as DeviceProperty;
                    logicalDevName.PropertyChanged += new PropertyChangedEventHandler(UpdateExtDevs);

                    DeviceProperty mcControl = extDev.MachineControl as DeviceProperty;
                    mcControl.PropertyChanged += new PropertyChangedEventHandler(UpdateExtDevs);

                    DeviceProperty protocal = extDev.Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol as DeviceProperty;
                    protocal.PropertyChanged += new PropertyChangedEventHandler(UpdateExtDevs);

                    DeviceProperty acqID = extDev.Extra.AcquiredDeviceID as DeviceProperty;
                    acqID.PropertyChanged += new PropertyChangedEventHandler(UpdateExtDevs);

                    DeviceProperty portNum = extDev.Extra.ExternalDeviceAcquiredDeviceInfo.SerialPortNum as DeviceProperty;
                    portNum.PropertyChanged += new PropertyChangedEventHandler(UpdateExtDevs);

                    DeviceProperty ipAddress = extDev.Extra.ExternalDeviceAcquiredDeviceInfo.OmnibusDeviceIPAddress as DeviceProperty;
                    ipAddress.PropertyChanged += new PropertyChangedEventHandler(UpdateExtDevs);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void UnSubscribeExtDevs()
        {
            try
            {
                foreach (ExternalDevice extDev in SystemResources.Frame.ExternalDevices)
                {
                    DeviceProperty logicalDevName = extDev.Extra.LogicalDeviceName as DeviceProperty;
                    logicalDevName.PropertyChanged -= new PropertyChangedEventHandler(UpdateExtDevs);

                    DeviceProperty mcControl = extDev.MachineControl as DeviceProperty;
                    mcControl.PropertyChanged -= new PropertyChangedEventHandler(UpdateExtDevs);

                    DeviceProperty protocal = extDev.Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol as DeviceProperty;
                    protocal.PropertyChanged -= new PropertyChangedEventHandler(UpdateExtDevs);

                    DeviceProperty acqID = extDev.Extra.AcquiredDeviceID as DeviceProperty;
                    acqID.PropertyChanged -= new PropertyChangedEventHandler(UpdateExtDevs);

                    DeviceProperty portNum = extDev.Extra.ExternalDeviceAcquiredDeviceInfo.SerialPortNum as DeviceProperty;
                    portNum.PropertyChanged -= new PropertyChangedEventHandler(UpdateExtDevs);

                    DeviceProperty ipAddress = extDev.Extra.ExternalDeviceAcquiredDeviceInfo.OmnibusDeviceIPAddress as DeviceProperty;
                    ipAddress.PropertyChanged -= new PropertyChangedEventHandler(UpdateExtDevs);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void SubscribeToKeyerProperties()
        {
            try
            {
                // For each M/E, hooks IsEnabled. When it already holds a value, that value is
                // copied into MEListModel at the index GetMEID extracts from the DID, so the page
                // starts in step without waiting for a change.
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    DeviceProperty IsEnabled = me.IsEnabled as DeviceProperty;
                    IsEnabled.PropertyChanged += new PropertyChangedEventHandler(OnMEEnabledPropertyChanged);

                    if (IsEnabled.Property != null)
                    {
                        int meIndex = 0;
                        CPLHelper.GetMEID(IsEnabled.DID, out meIndex, true);
                        ViewModel.MEListModel[meIndex].IsEnabled = Convert.ToBoolean(IsEnabled.Property);                        
                    }

                    int keyerIndex = 0;
                    for (int i = 0; i < me.Keyers.Count; i++)
                    {
                        DeviceProperty KeyerAvatar = me.Keyers[i].KeyerAvatar as DeviceProperty;
                        KeyerAvatar.PropertyChanged += new PropertyChangedEventHandler(OnKeyerAvatarChanged);

                        if (KeyerAvatar.Property != null)
                        {
                            // keyerIndex is filled by GetMEID from the M/E's IsEnabled DID, so it
                            // carries the M/E index while i is the keyer's position within that
                            // M/E. A stored value of -1 maps to non-avatar mode and any other
                            // value to avatar mode.
                            CPLHelper.GetMEID(IsEnabled.DID, out keyerIndex, true);
                            bool isAvatarMode = (Convert.ToInt16(KeyerAvatar.Property) == -1) ? false : true;
                            ViewModel.UpdateKeyerAvatar(keyerIndex, i, isAvatarMode);
                        }
                    }
                }

                // Hooks KeyButtonAutoTransEnables for the first NumberOfMEKeyer entries of every
                // surface M/E bus. Each bus must hold at least that many entries; otherwise the
                // index throws, and the error is logged and rethrown.
                for (int i = 0; i < SystemResources.Frame.SurfaceMEBuses.Count; i++)
                {
                    for (int j = 0; j < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; j++)
                    {
                        DeviceProperty UKBAutoTransEnable = SystemResources.Frame.SurfaceMEBuses[i].Bus[j].KeyButtonAutoTransEnables as DeviceProperty;
                        UKBAutoTransEnable.PropertyChanged += new PropertyChangedEventHandler(OnAutoTransEnablesPropertyChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                // Rethrown after logging, so the caller sees the failure; the catch blocks in both
                // the constructor and Resubscribe log it a second time.
                throw;
            }
        }

        private void UnSubscribeToKeyerProperties()
        {
            // Has no try block, so an exception here propagates through UnSubscribePageEvent to
            // CleanUpResources, whose catch then skips the state resets and base cleanup that
            // follow.
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                DeviceProperty IsEnabled = me.IsEnabled as DeviceProperty;
                IsEnabled.PropertyChanged -= new PropertyChangedEventHandler(OnMEEnabledPropertyChanged);

                for (int i = 0; i < me.Keyers.Count; i++)
                {
                    DeviceProperty KeyerAvatar = me.Keyers[i].KeyerAvatar as DeviceProperty;
                    KeyerAvatar.PropertyChanged -= new PropertyChangedEventHandler(OnKeyerAvatarChanged);
                }
            }

            for (int i = 0; i < SystemResources.Frame.SurfaceMEBuses.Count; i++)
            {
                for (int j = 0; j < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; j++)
                {
                    DeviceProperty UKBAutoTransEnable = SystemResources.Frame.SurfaceMEBuses[i].Bus[j].KeyButtonAutoTransEnables as DeviceProperty;
                    UKBAutoTransEnable.PropertyChanged -= new PropertyChangedEventHandler(OnAutoTransEnablesPropertyChanged);
                }
            }
        }

        private void SubscribeToMCAssignment()
        {
            try
            {
                // Every machine-control device is hooked, but OnMCAssignmentPropertyChanged acts
                // only for the device whose index matches the selected slot.
                foreach (MachineControlDevice mcDevice in SystemResources.Frame.MachineControlDev)
                {
                    DeviceProperty mcAssignment = mcDevice.MachineCtrlAssignment as DeviceProperty;
                    mcAssignment.PropertyChanged += new PropertyChangedEventHandler(OnMCAssignmentPropertyChanged);                    
                }                
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UnSubscribeFromMCAssignment()
        {
            try
            {
                foreach (MachineControlDevice mcDevice in SystemResources.Frame.MachineControlDev)
                {
                    DeviceProperty mcAssignment = mcDevice.MachineCtrlAssignment as DeviceProperty;
                    mcAssignment.PropertyChanged -= new PropertyChangedEventHandler(OnMCAssignmentPropertyChanged);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void SubscribeToExtDevViewChange()
        {            
            // PageModel is the view model cast to INotifyPropertyChanged.
            // ExtDevViewPropertyChanged filters for IsExtDevViewChangedFlag, so other view-model
            // changes pass through it without effect.
            INotifyPropertyChanged iNotifyPropertyChange = PageModel as INotifyPropertyChanged;
            iNotifyPropertyChange.PropertyChanged += new PropertyChangedEventHandler(ExtDevViewPropertyChanged);
        }

        private void UnSubscribeToExtDevViewChange()
        {
            INotifyPropertyChanged iNotifyPropertyChange = PageModel as INotifyPropertyChanged;
            iNotifyPropertyChange.PropertyChanged -= new PropertyChangedEventHandler(ExtDevViewPropertyChanged);
        }

        #region Event Handlers

        /// <summary>
        /// Shows the language list. When a different language is picked, it stores the language's
        /// short name, updates MasterLanguage and opens a restart dialog; picking the current
        /// language or leaving the selection empty changes nothing.
        /// </summary>
        private void OnLanguageOption(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // clear items before populating
                _langSelector.ClearItems();

                // Fills the selector with display names only, so the chosen string is later mapped
                // back to its LanguageInfo by comparing names.
                foreach (LanguageInfo langInfo in LocalizationMgr.Instance.LanguageInfos)
                {
                    _langSelector.AddItem(langInfo.Name);
                }

                _langSelector.SelectedItem = ViewModel.MasterLanguage.Name;
                _langSelector.Header = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/LanguageOption").InnerText;

                // ShowDialog blocks until the selector closes, and SelectedItem is read
                // afterwards. It starts as the current language name, so if it keeps that name,
                // the comparison below finds no change and nothing is saved.
                _langSelector.ShowDialog();

                if (! string.IsNullOrEmpty(_langSelector.SelectedItem))
                {
                    // look for the name associated with the language selected
                    LanguageInfo languageInfoSelected = null;
                    // Linear search by Name in which the first match wins; if nothing matches,
                    // languageInfoSelected stays null and nothing is stored.
                    foreach (LanguageInfo langInfo in LocalizationMgr.Instance.LanguageInfos)
                    {
                        if (langInfo.Name.Equals(_langSelector.SelectedItem))
                        {
                            languageInfoSelected = langInfo;
                            break;
                        }
                    }
                    if (languageInfoSelected != null)
                    {
                        if (languageInfoSelected.Name != ViewModel.MasterLanguage.Name)
                        {
                            // Only process when user selects a different language from MasterLanguage
                            // Save this filename's "Language Code" in the registry:
                            SetLanguageRegistry(languageInfoSelected.ShortName);

                            // Update MasterLangauge reference in viewmodel
                            ViewModel.MasterLanguage = languageInfoSelected;

                            // A new dialog is built for every change, with its texts taken from
                            // the localization nodes. OnRestartDialogClick detaches its handler
                            // again, so each dialog holds at most this one subscription.
                            _restartDialogBox = new MMS_Restart_Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/NoChangeUntilRestart").InnerText, MMS_Restart_Dialog_Box.ButtonSets.RestartCancel);
                            _restartDialogBox.DialogBoxClicked += new MMS_Restart_Dialog_Box.DialogBoxEventHandler(OnRestartDialogClick);
                            _restartDialogBox.Owner = Application.Current.MainWindow;
                            _restartDialogBox.MMS_Icon = DialogBoxIcon.Caution;
                            _restartDialogBox.ShowDialog();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Called by the brightness keypad to pause the echo of knob movement into its text;
        /// OnBrightnessTrim adds the handler back when IsUpdateStopAwhile is set.
        /// </summary>
        protected void OnStopUpdateBrightness(object sender, object Value)
        {
            try
            {
                //Unsubscribe Knob_ValueChanged to stop updating of text input
                _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnBrightnessInputUpdated);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// OnBrightnessTrim - OnScreenKeypad function template.
        /// Called when the trim button is pressed to apply the keypad value
        /// to the brightness property.
        /// </summary>
        /// <param name="sender">SWR_Num_Input instance</param>
        protected void OnBrightnessTrim(object sender, object Value)
        {
            try
            {
                // Reassigns the field from the sender. In the code shown only _brightnessKeypad
                // raises this Trim handler, so the field keeps the same keypad.
                _brightnessKeypad = (SWR_Num_Input)sender;               

                if (_brightnessKeypad.IsUpdateStopAwhile)
                {
                    //Resubscribe the knob to update the brightness value
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnBrightnessInputUpdated);                    
                }

                // If user clicked "Enter" key, update the Keypad value accordingly, else revert
                if (!MMSMasterHelper.IsDot(Value))
                {
                    // Send keypad value to knob based on the operating mode
                    Percent percentValue = (Percent)Value;
                    // Percent converts implicitly to double, and the percent is scaled to the 0 to
                    // 4095 device range. For example, 50 gives 2047.5, which Convert.ToInt32
                    // rounds to the even 2048, and 100 gives 4095.
                    double dblValue = percentValue;
                    // Tag was set to the knob's PanelDeviceProperty in
                    // OnExecuteBrightnessValueEnter; writing Property sets the panel value
                    // directly, without CPLHelper.
                    PanelDeviceProperty dp = _brightnessKeypad.Tag as PanelDeviceProperty;
                    dp.Property = Convert.ToInt32(dblValue * 4095 / 100);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        protected void OnBrightnessInputUpdated(object sender, object Value)
        {
            try
            {
                // Echoes the knob's new value into the brightness keypad's text while it is open;
                // it is hooked and unhooked around ShowDialog in OnExecuteBrightnessValueEnter.
                _brightnessKeypad.UpdateTextInput(Value.ToString());
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Counterpart of OnStopUpdateBrightness for the general keypad; OnKeypadTrim adds the echo
        /// back when the keypad reports IsUpdateStopAwhile.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                //to unsubscribe Knob_ValueChanged to stop updating of text input
                _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        protected void OnKeypadTrim(object sender, object Value)
        {
            try
            {
                // Tag holds the DeviceProperty placed there by OnExecuteKnobValueEnter. Trimming
                // sends the value through CPLHelper.SetProperty with that property's PID, DID and
                // SetType but, unlike OnKeypadEnter, does not hide the keypad or clear the master
                // knob.
                _keypad = (SWR_Num_Input)sender;
                DeviceProperty dp = _keypad.Tag as DeviceProperty;

                // If OnStopUpdateTextInput paused the echo, it is hooked again here, so later knob
                // turns show up in the keypad text once more.
                if (_keypad.IsUpdateStopAwhile)
                {
                    //Resubscribe the knob to update the textinput value
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }

                //To send knob to users, when default property or trimming values are accepted.
                // If user clicked "Enter" key, update the Keypad value accordingly, else revert
                if (!MMSMasterHelper.IsDot(Value))
                {
                    CPLHelper.SetProperty(dp.PID, dp.DID, Value, dp.SetType);
                }
            }

            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        protected void OnKeypadTextInputUpdated(object sender, object Value)
        {
            try
            {
                // Echo for the general keypad, hooked only while OnExecuteKnobValueEnter has the
                // dialog open and the echo has not been paused.
                _keypad.UpdateTextInput(Value.ToString());
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void OnKeypadEnter(object sender, object Value)
        {
            try
            {
                // Tag holds the DeviceProperty set by OnExecuteKnobValueEnter. A Set Default press
                // resets it according to the keypad's DataType, and any other value is written
                // with the property's own SetType.
                _keypad = (SWR_Num_Input)sender;
                DeviceProperty dp = _keypad.Tag as DeviceProperty;

                // If user clicked "Set Default" key, set to default property
                if (MMSMasterHelper.IsDot(Value))
                {
                    CPLHelper.SetDefaultProperty(_keypad.DataType, dp.PID, dp.DID);
                }
                // If user clicked "Enter" key, update the Knob value accordingly
                else
                {
                    CPLHelper.SetProperty(dp.PID, dp.DID, Value, dp.SetType);
                }

                // Closing steps: hides the keypad and clears MasterKnobControl, so no knob stays
                // marked as master after the entry.
                _keypad.Visibility = Visibility.Hidden;
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void OnBrightnessKeypadEnter(object sender, object Value)
        {
            try
            {
                // Uses the same scale as OnBrightnessTrim: for example, 25 percent gives 25 * 4095
                // / 100 = 1023.75, written as 1024. A Set Default press writes nothing here but
                // still hides the keypad and clears the master knob.
                _brightnessKeypad = (SWR_Num_Input)sender;

                // If user clicked "Enter" key, update the Keypad value accordingly, else revert
                if (!MMSMasterHelper.IsDot(Value))
                {
                    Percent percentValue = (Percent)Value;
                    double dblValue = percentValue;
                    PanelDeviceProperty dp = _brightnessKeypad.Tag as PanelDeviceProperty;
                    dp.Property = Convert.ToInt32(dblValue * 4095 / 100);
                }
                _brightnessKeypad.Visibility = Visibility.Hidden;
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Shared by both keypads; it only clears the master knob and writes no value.
        /// </summary>
        private void OnKeypadCancel(object sender)
        {
            try
            {
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Opens the general keypad for a clicked knob. It records the knob as current and master,
        /// loads its value, title, DeviceProperty and range into the keypad, then blocks in
        /// ShowDialog. A knob with a null value does not open the keypad but still becomes master.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _currentKeypadKnob = sender as MMS_Knob_Control;

                MMS_Knob_Control knob = _currentKeypadKnob;

                DeviceProperty dp = knob.KnobProperty as DeviceProperty;

                PageModel.MasterKnobControl = knob;

                if (knob.KnobValue != null)
                {
                    _keypad.Input = knob.KnobValue;
                    _keypad.HeaderMsg = (knob.Title).ToString();
                    _keypad.Tag = dp;
                    _keypad.KnobMax = knob.KnobValueMax;
                    _keypad.KnobMin = knob.KnobValueMin;
                    // While the keypad is open, knob movement is echoed into its text through
                    // OnKeypadTextInputUpdated until OnStopUpdateTextInput or the close removes it.
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    _keypad.ShowDialog();
                    // Removes the echo after the dialog closes. If OnStopUpdateTextInput has
                    // already removed it, this removal does nothing.
                    _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Brightness version of OnExecuteKnobValueEnter; it keeps the knob's PanelDeviceProperty
        /// in Tag for the brightness handlers, which write Property directly.
        /// </summary>
        protected void OnExecuteBrightnessValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {                
                _currentKeypadKnob = sender as MMS_Knob_Control;
                FrameworkElement element = (FrameworkElement)sender;
                MMS_Knob_Control knob = sender as MMS_Knob_Control;

                PanelDeviceProperty dp = knob.KnobProperty as PanelDeviceProperty;
                PageModel.MasterKnobControl = knob;

                if (knob.KnobValue != null)
                {
                    _brightnessKeypad.Input = knob.KnobValue;
                    _brightnessKeypad.HeaderMsg = (knob.Title).ToString();
                    _brightnessKeypad.Tag = dp;
                    _brightnessKeypad.KnobMax = knob.KnobValueMax;
                    _brightnessKeypad.KnobMin = knob.KnobValueMin;
                    // Same echo as for the general keypad, through OnBrightnessInputUpdated until
                    // OnStopUpdateBrightness or the close removes it.
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnBrightnessInputUpdated);
                    _brightnessKeypad.ShowDialog();
                    _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnBrightnessInputUpdated);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Knob control value was set from Knobs
        /// </summary>
        /// <param name="sender">knob control</param>
        /// <param name="Value">obtained value</param>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                // Writes the new value through CPLHelper using the knob's own property's PID, DID
                // and SetType, then makes this knob the master.
                MMS_Knob_Control knob = (MMS_Knob_Control)sender;

                if (knob.KnobProperty != null)
                {
                    CPLHelper.SetProperty(knob.KnobProperty.PID, knob.KnobProperty.DID, Value, knob.KnobProperty.SetType);
                }
                else
                {
                    knob.KnobProperty.Property = Value;
                }

                // MasterKnobControl is assigned only when a different knob is turned, so repeated
                // turns of the master knob leave it untouched.
                if (PageModel.MasterKnobControl != knob)
                    PageModel.MasterKnobControl = knob;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Known control value was set from Knobs
        /// </summary>
        /// <param name="sender">knob control</param>
        /// <param name="Value">obtained value</param>
        protected void OnBrightnessKnobValueSet(object sender, object Value)
        {
            try
            {
                // The value arrives as Percent and goes through the same percent-to-4095 scaling
                // as the brightness keypad; for example, 10 percent gives 409.5, written as 410.
                Percent percentValue = (Percent)Value;
                double dblValue = percentValue;
                MMS_Knob_Control knob = (MMS_Knob_Control)sender;
                PanelDeviceProperty dp = knob.KnobProperty as PanelDeviceProperty;
                dp.Property = Convert.ToInt32(dblValue * 4095 / 100);

                if (PageModel.MasterKnobControl != knob)
                    PageModel.MasterKnobControl = knob;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        protected void OnBrightnessMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // Steps the knob by its Interval through GetNewKnobValue and writes the scaled
                // result only when it stays inside the knob's minimum and maximum. For example, 40
                // with Interval 5 and a forward wheel gives 45, written as 1842.75 rounded to
                // 1843. A step past either limit writes nothing, but the knob still becomes
                // master.
                MMS_Knob_Control knob = sender as MMS_Knob_Control;
                double newKnobValue = GetNewKnobValue(knob, e);

                if (newKnobValue <= knob.KnobValueMax && newKnobValue >= knob.KnobValueMin)
                {
                    knob.KnobProperty.Property = Convert.ToInt32(newKnobValue * 4095 / 100);
                }

                if (PageModel.MasterKnobControl != knob)
                    PageModel.MasterKnobControl = knob;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }

        private void OnExecuteUserPanelInteration(object sender, RoutedEventArgs e)
        {
            try
            {
                FrameworkElement command = sender as FrameworkElement;
                if (command.Tag != null)
                {
                    // The element's Tag is turned into an E_LeftRightToggleItem and looked up in
                    // userPanelLeftRightItemControlList, whose entries pair a surface PID with the
                    // value for that side. Both items of a pair share one PID, so picking one side
                    // overwrites the other: AdjustLinearClipGain writes true to
                    // DisplayLinKeyAsClipGain, and AdjustLinearClipHighLow writes false.
                    E_LeftRightToggleItem toggleValue = (E_LeftRightToggleItem)Enum.ToObject(typeof(E_LeftRightToggleItem), command.Tag);                    
                    // The surface State is indexed by that PID. A Tag with no dictionary entry
                    // throws KeyNotFoundException, which is logged, and a null state entry is
                    // skipped. The trans-rate and cut-layout items store the Int16 of their enum
                    // instead of a bool.
                    IProperty pidObj = ((DeviceBase)SystemResources.Frame.Surface).State[userPanelLeftRightItemControlList[toggleValue].PID];
                    if (pidObj != null)
                    {
                        pidObj.Property = userPanelLeftRightItemControlList[toggleValue].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void OnExecuteMC(object sender, RoutedEventArgs e)
        {
            try
            {
                // The toggle's Tag is the machine-control slot index. It becomes the selected slot
                // before the assignment is read, so the scroll and the None state follow the newly
                // chosen slot.
                MMS_Toggle_Button command = sender as MMS_Toggle_Button;
                ViewModel.SelectedMachineCtriIndex = Convert.ToInt16(command.Tag);

                if (SystemResources.Frame.MachineControlDev[ViewModel.SelectedMachineCtriIndex].MachineCtrlAssignment.Property != null)
                {
                    int numeric = Convert.ToInt16(SystemResources.Frame.MachineControlDev[ViewModel.SelectedMachineCtriIndex].MachineCtrlAssignment.Property);                    

                    // A positive assignment scrolls to its device and clears None, zero checks
                    // None, and a null assignment leaves the None state as it was.
                    if (numeric > 0)
                    {
                        // Bring external device into view
                        BringExtDevIntoView(numeric, _extDev_ItemsControl);                        

                        ViewModel.IsNoneButtonChecked = false;
                    }
                    else
                    {
                        ViewModel.IsNoneButtonChecked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void OnExecuteExtDev(object sender, RoutedEventArgs e)
        {
            try
            {
                Parameter_Group.MMS_Parameter_Group command = sender as Parameter_Group.MMS_Parameter_Group;
                // The assignment stores the group's Tag plus one, so Tag 0 writes 1 and 0 stays
                // free for None. The change then reaches OnMCAssignmentPropertyChanged, which
                // scrolls the list for the selected slot.
                if (command.Tag != null)
                {
                    // Update Machine Control model with new property
                    SystemResources.Frame.MachineControlDev[ViewModel.SelectedMachineCtriIndex].MachineCtrlAssignment.Property = Convert.ToUInt32(command.Tag) + 1;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        protected void OnEngSrcScrollViewerButtonChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Corresponds to all external devs multi-ccontrol items
                MMS_Parameter_Group mmsGroup = sender as MMS_Parameter_Group;
                // Each checked device group scrolls itself into view only while auto-scroll is on,
                // the same flag BringExtDevIntoView checks.
                if (ViewModel.IsAutoScroll)
                {
                    mmsGroup.BringIntoView();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void ExecuteLockSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // The check box and LockButton are kept opposite. Checking the box unchecks
                // LockButton and turns auto-scroll on; unchecking it checks LockButton and turns
                // auto-scroll off.
                MMS_Check_Box command = e.OriginalSource as MMS_Check_Box;

                if (command.IsChecked == true)
                {
                    LockButton.IsChecked = false;
                    ViewModel.IsAutoScroll = true;
                }
                else
                {
                    LockButton.IsChecked = true;
                    ViewModel.IsAutoScroll = false;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);

            }
        }

        private void ExecuteNoneSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Writing 0u clears the selected slot's assignment. The rest of the page reads 0
                // as None and never scrolls for it.
                SystemResources.Frame.MachineControlDev[ViewModel.SelectedMachineCtriIndex].MachineCtrlAssignment.Property = 0u;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);

            }
        }

        private void ExecuteBkdSelectPos(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Writes the command parameter, converted to Int16, as the background transition
                // selector position; a parameter that does not convert throws and is logged.
                SystemResources.Frame.Surface.BackgroundTransitionSelectorPosition.Property = Convert.ToInt16(e.Parameter);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);

            }
        }

        private void OnMEKeyerClick(object sender, RoutedEventArgs e)
        {
            try
            {
                bool readvalue;
                MMS_Check_Box command = e.OriginalSource as MMS_Check_Box;
                // Writes the opposite of IsChecked, as read at this point, to the bus entry chosen
                // by the keyer model's MEIndex and KeyerIndex. When that property raises
                // PropertyChanged, OnAutoTransEnablesPropertyChanged queues a keyer message.
                readvalue = (bool)!command.IsChecked;

                if (command != null)
                {
                    // Only a check box whose DataContext is a KeyerModel writes anything; any
                    // other source falls through without a change.
                    KeyerModel keyerModel = command.DataContext as KeyerModel;

                    if (keyerModel != null)
                    {
                        DeviceProperty autoTransEn = SystemResources.Frame.SurfaceMEBuses[keyerModel.MEIndex].Bus[keyerModel.KeyerIndex].KeyButtonAutoTransEnables as DeviceProperty;
                        autoTransEn.Property = readvalue;
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void OnDPOPAddKeyTransClick(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Master.CustomControls.MMS_Check_Box command = e.OriginalSource as MMS_Master.CustomControls.MMS_Check_Box;
                // Writes the negation of IsChecked. As in OnTransPVWAutoOffClick, the exception is
                // rethrown after logging instead of being swallowed.
                SystemResources.Frame.Surface.DPOPAddKeyTrans.Property = !command.IsChecked;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                throw;
            }
        }

        private void OnTransPVWAutoOffClick(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Master.CustomControls.MMS_Check_Box command = e.OriginalSource as MMS_Master.CustomControls.MMS_Check_Box;
                SystemResources.Frame.Surface.TransPreviewAutoOff.Property = !command.IsChecked;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                throw;
            }
        }
        #endregion Event Handlers

        #region Framework UIUpdates

        private void OnPanelTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("PanelType"))
            {
                // UI changes happen later, when UIUpdater processes the queued message, not inside
                // this handler.
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdatE_PanelTypeMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }
        }

        private void OnAutoTransEnablesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                DeviceProperty dp = sender as DeviceProperty;
                if (dp != null)
                {
                    // The changed property's DID, cast to int, goes into the keyer message; errors
                    // are rethrown after logging.
                    int Did = (int)dp.DID;
                    UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateKeyerMessage(this, Did);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                throw;
            }
        }

        #endregion Framework UIUpdates
        #region Supporting Functions

        private double GetNewKnobValue(MMS_Knob_Control knobControl, MouseWheelEventArgs e)
        {
            // Returns 0 when KnobValue or Interval fails to convert, because the catch leaves
            // newValue at its starting value.
            double newValue = 0;

            try
            {
                var currentValue = Convert.ToDouble(knobControl.KnobValue);

                // A positive wheel delta steps up by Interval; a zero or negative delta steps
                // down.
                if (e.Delta > 0)
                {
                    newValue = currentValue + Convert.ToDouble(knobControl.Interval);
                }
                else
                {
                    newValue = currentValue - Convert.ToDouble(knobControl.Interval);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return newValue;
        }

        private void SetLanguageRegistry(string language)
        {
            // A null or empty code is ignored, leaving the stored language code as it was.
            if (!string.IsNullOrEmpty(language))
                GvRegistry.LanguageCode = language;
        }

        // Restart Dialog
        private void OnRestartDialogClick(object sender, DialogBoxEventArgs e)
        {
            try
            {
                // Stores the button result as a string on the dialog's Tag, hides the dialog and
                // detaches this handler, undoing the subscription made in OnLanguageOption.
                MMS_Restart_Dialog_Box rsMsgBox = sender as MMS_Restart_Dialog_Box;
                rsMsgBox.Tag = e.Result.ToString();
                _restartDialogBox.Visibility = System.Windows.Visibility.Hidden;
                _restartDialogBox.DialogBoxClicked -= new MMS_Restart_Dialog_Box.DialogBoxEventHandler(OnRestartDialogClick);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Delegate with BringExtDevIntoView's signature, used to re-invoke it on the dispatcher
        /// thread.
        /// </summary>
        delegate void bringSourceIntoViewCallBack(int srcID, ItemsControl ctrl);
        private void BringExtDevIntoView(int value, ItemsControl ctrl)
        {
            try
            {
                // A call from another thread is posted to the UI dispatcher at Send priority and
                // returns at once; the posted call then repeats this method on the UI thread,
                // where the visual tree may be read.
                if ((this.Dispatcher != null) && (!this.Dispatcher.CheckAccess()))
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new bringSourceIntoViewCallBack(this.BringExtDevIntoView), value, ctrl);
                    return;
                }

                // Does nothing when auto-scroll is off, the control is null, or the items control
                // has no visual children yet.
                if (ViewModel.IsAutoScroll && ctrl != null)
                {
                    ItemsControl itemCtrl = ctrl;
                    if ((itemCtrl != null) && (VisualTreeHelper.GetChildrenCount(itemCtrl) > 0))
                    {
                        // Exclude npon-existing CS view locations 
                        if (!ViewModel.IsCSViewAvailable() && (value >= 29 && value <= 32))
                        {
                            return;
                        }

                        // Walks the template: the first child is taken as the ScrollViewer, its
                        // content as the ItemsPresenter, and that presenter's first child as the
                        // VirtualizingWrapPanel that supplies item sizes and offsets.
                        ScrollViewer scrollViewer = VisualTreeHelper.GetChild(itemCtrl, 0) as ScrollViewer;
                        ItemsPresenter itemPresenter = (ItemsPresenter)scrollViewer.Content;
                        VirtualizingWrapPanel contentPanel = VisualTreeHelper.GetChild(itemPresenter, 0) as VirtualizingWrapPanel;

                        // Get the number of columns per row
                        int colSpacing    = (int)(contentPanel.ViewportWidth  / contentPanel.ChildWidth);
                        // colSpacing is the number of columns per row; for example, a 600-wide
                        // viewport with 150-wide children gives 4.
                        double offsetTotal = 0.0;
                        // After the loop, offsetTotal minus ChildHeight is the top of the target
                        // row. If that top is at or above VerticalOffset, the view scrolls up to
                        // it; if the row's bottom is at or past the viewport's lower edge, it
                        // scrolls so the row sits at the bottom. For example, a row from 100 to
                        // 200 with offset 150 scrolls to 100, and a fully visible row causes no
                        // scroll.
                        int srcCount = 0;

                        // Calculate the vertical offset for the active source
                        foreach (ExtDevModel dev in itemCtrl.ItemsSource)
                        {
                            // Whenever srcCount is one more than a multiple of colSpacing, a new
                            // row starts and ChildHeight is added, so offsetTotal ends at the
                            // bottom of the target's row. With 4 columns and height 100,
                            // assignment 6 matches the sixth item; rows start at items 1 and 5,
                            // giving 200.
                            srcCount++;
                            if ((srcCount % colSpacing) == 1)
                            {
                                offsetTotal += contentPanel.ChildHeight;
                            }                            

                            // Stops at the device whose DevIndex equals value minus 1, undoing the
                            // plus one stored in the assignment. If none matches, offsetTotal
                            // covers every row.
                            if (dev.DevIndex == Convert.ToInt16(value) - 1)
                            {
                                break;
                            }
                        }

                        // Scroll up cases
                        if ((offsetTotal - contentPanel.ChildHeight) <= contentPanel.VerticalOffset)
                            scrollViewer.ScrollToVerticalOffset(offsetTotal - contentPanel.ChildHeight);

                        // Scroll down cases                        
                        else if (offsetTotal >= contentPanel.ViewportHeight + contentPanel.VerticalOffset)
                            scrollViewer.ScrollToVerticalOffset(offsetTotal - contentPanel.ViewportHeight);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion Supporting Functions
        #region Derived Classes
        /// <summary>
        /// Value type holding the surface PID a toggle writes and the boxed value for that side.
        /// userPanelLeftRightItemControlList maps each E_LeftRightToggleItem to one of these, and
        /// the two sides of each pair share a PID.
        /// </summary>
        private struct LeftRightToggleItemStructure
        {
            public SharedEnums.E_PID PID;
            public Object Value;
        }
        #endregion Derived Classes
        #region Property Handlers

        private void OnMCAssignmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // For example, for DID 0x35, 0x35 & 0xF0 is 0x30, and shifting right by 4 gives
                // slot 3; only a change on the selected slot scrolls the list.
                DeviceProperty dp = sender as DeviceProperty;
                // MC idx is bits 4-7, so use & 0xf0
                int mcIdx = ((Int32)dp.DID & 0x0F0) >> 4;

                // if MC assignment changed for corresponding MC Device
                if (ViewModel.SelectedMachineCtriIndex == mcIdx)
                {
                    // Bring external device into view
                    if (SystemResources.Frame.MachineControlDev[ViewModel.SelectedMachineCtriIndex].MachineCtrlAssignment.Property != null)
                    {
                        int numeric = Convert.ToInt16(SystemResources.Frame.MachineControlDev[ViewModel.SelectedMachineCtriIndex].MachineCtrlAssignment.Property);
                        
                        if (numeric > 0)
                        {
                            BringExtDevIntoView(numeric, _extDev_ItemsControl);                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void ExtDevViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "IsExtDevViewChangedFlag")
                {
                    // The list must hold more entries than the selected index plus one before the
                    // selected slot's assignment is read.
                    if ((SystemResources.Frame.MachineControlDev.Count > 0) &&
                        (SystemResources.Frame.MachineControlDev.Count > ViewModel.SelectedMachineCtriIndex + 1))
                    {
                        // Convert.ToInt16 of a null Property gives 0, so an unset assignment falls
                        // under the positive check and does not scroll.
                        if (SystemResources.Frame.MachineControlDev[ViewModel.SelectedMachineCtriIndex].MachineCtrlAssignment != null) 
                        { 
                            // Bring external device into view
                            int numeric = Convert.ToInt16(SystemResources.Frame.MachineControlDev[ViewModel.SelectedMachineCtriIndex].MachineCtrlAssignment.Property);

                            if (numeric > 0)
                            {
                                BringExtDevIntoView(numeric, _extDev_ItemsControl);                            
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion Property Handlers

        #region UIUpdate Handlers

        private void UpdateMachineControlAssignmentName(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                DeviceProperty property = sender as DeviceProperty;
                if (property != null)
                {                    
                    // Passes the changed property's PID to the factory; every machine-control
                    // device's assignment uses this same handler.
                    int PID = (int)property.PID;
                    UIUpdateMessage message = _uiUpdateMessageFactory.CreateMCAssignmentNameMessage(this, PID);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UpdateUserInteraction(object sender, PropertyChangedEventArgs e)
        {
            try
            {                
                // An exact type test: a plain DeviceProperty takes the first branch, and any other
                // sender, including the brightness values hooked in SubscribeToKnobsValue, is
                // tried as PanelDeviceProperty. Both branches queue a message keyed by PID.
                if (sender.GetType() == typeof(DeviceProperty))
                {
                    DeviceProperty dp = sender as DeviceProperty;
                    if(dp != null)
                    {
                        int PID = (int)dp.PID;
                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUserInteractionMessage(this, PID);
                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
                else
                {
                    PanelDeviceProperty dp = sender as PanelDeviceProperty;
                    if (dp != null)
                    {
                        int PID = (int)dp.PID;
                        UIUpdateMessage message = _uiUpdateMessageFactory.CreateUserInteractionMessage(this, PID);
                        UIUpdater.Instance.MessageQueue.Add(message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UpdateNumericEMEMProperty(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Runs on the thread that raised the change and calls the view model directly, not
                // through UIUpdater's queue.
                ViewModel.UpdateNumericEMEMOps();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void Update8KeyerLayoutProperty(object sender, PropertyChangedEventArgs e)
        {
            // Has no try block, unlike its neighbours, so an exception in the view model goes back
            // to whoever raised the change.
            ViewModel.Update8KeyerLayoutProperty();
        }

        /// <summary>
        /// Every one of the six external-device properties hooked in SubscribeExtDevs lands here.
        /// The sender is not inspected, and each change queues the same refresh message with a
        /// fixed argument.
        /// </summary>
        private void UpdateExtDevs(object sender, PropertyChangedEventArgs e)
        {
            //extDevModels, updates UI
            //External Deivice information changed from CPL, update ExtDev Models           
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateExtDevViewSourceRefreshMessage(this, 1073741824);
            UIUpdater.Instance.MessageQueue.Add(message);            
        }

        private void OnMEEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                DeviceProperty dp = sender as DeviceProperty;
                if (dp != null)
                {
                    int MEIndex = 0;
                    // GetMEID takes the M/E index out of the DID, and the queued message is built
                    // for that index.
                    CPLHelper.GetMEID(dp.DID, out MEIndex, true);
                    UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateMEMessage(this, MEIndex);
                    UIUpdater.Instance.MessageQueue.Add(message);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void OnKeyerAvatarChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty dp = sender as DeviceProperty;
            if (dp != null)
            {
                // A null value is ignored. Otherwise GetKeyerID splits the DID into M/E and keyer
                // indices, and -1 maps to non-avatar mode, as during subscription.
                if (dp.Property == null)
                    return;

                int MEIndex = 0; int KeyerIndex = 0;
                CPLHelper.GetKeyerID(dp.DID, out MEIndex, out KeyerIndex, true);
                bool isAvatarMode = (Convert.ToInt16(dp.Property) == -1) ? false : true;
                ViewModel.UpdateKeyerAvatar(MEIndex, KeyerIndex, isAvatarMode);
            }
        }
        #endregion UIUpdate Handlers

        #region Resource Management

        public override void Resubscribe()
        {
            try
            {
                // Subscribes before the hardware knob setting and the base call; a failure at any
                // step is logged and the remaining steps are skipped.
                SubscribePageEvent();
                // Change the acceleration level setting to 0
                if (KnobHwControl.Instance.KnobHWAvailable())
                {
                    // Level 0 here pairs with level 5 in CleanUpResources; both calls run only
                    // when the knob hardware reports itself available.
                    Devices.MenuAppearance.ChangeHWAccelerationLevel(0);
                }
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public override void CleanUpResources()
        {
            try
            {
                // Change the acceleration level setting to 5
                if (KnobHwControl.Instance.KnobHWAvailable())
                {
                    Devices.MenuAppearance.ChangeHWAccelerationLevel(5);
                }

                // Subscriptions are removed before the Reset calls and the base cleanup. If any
                // step throws, the catch logs it and the rest, including base.CleanUpResources, is
                // skipped.
                UnSubscribePageEvent();                

                ResetSurfaceState();

                ResetExternalDeviceState();

                ResetMachineControlDeviceState();

                ResetSurfaceMEBusesBusState();

                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }     

        #endregion Resource Management  

        #region Properties

        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            // The setter casts, so assigning any model that is not this page's view model type
            // throws InvalidCastException.
            protected set { _viewModel = (UserSetups_PPPanelUserInteractions_ViewModel)value; }
        }

        public UserSetups_PPPanelUserInteractions_ViewModel ViewModel
        {
            get { return _viewModel; }
        }
        #endregion Properties

        private void OnMenuColorClick(object sender, RoutedEventArgs e)
        {            
            // Flips the window model's theme and copies the new value into the view model's
            // IsDarkTheme and IsDarkThemeChecked; the window model stays the source of the current
            // theme.
            bool currentColor = MMS_Window_Model.GetInstance().IsDarkTheme;
            MMS_Window_Model.GetInstance().IsDarkTheme = !currentColor;
            ViewModel.IsDarkTheme = MMS_Window_Model.GetInstance().IsDarkTheme;
            ViewModel.IsDarkThemeChecked = !currentColor;
        }
    }
}
