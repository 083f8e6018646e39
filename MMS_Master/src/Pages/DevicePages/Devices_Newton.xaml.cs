/*
 * Drives a page of four knob controls bound to the Newton device view model, plus channel, setup
 * and preview-bus selection. A 150 ms DispatcherTimer refreshes the bound text, knobs and setup
 * buttons by pulling binding targets, then applies hardware knob deltas gathered between ticks.
 * Clicking a knob opens a numeric keypad for PARAM knobs or a list selector for ENUM knobs, and
 * the mouse wheel steps ENUM values forward. Changes to the engineering source list and to the
 * near source of each ME's second background queue a device list update on UIUpdater.
 * CleanUpResources undoes what Resubscribe sets up, and the constructor calls Resubscribe once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using SharedEnums;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using MMS_Master.CustomControls;

using Devices;
using Devices.CplList;
using Devices.NewtonDotNet;
using Devices.Shared;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Interaction logic for Devices_Newton.xaml
    /// </summary>
	public partial class Devices_Newton : PageBase
	{
        /// <summary>
        /// Commands owned by this page type; their handlers read args.Parameter as a
        /// PreviewBusModel, a setup number, an eSourceKeyType value or nothing.
        /// </summary>
        public static RoutedCommand PreviewBusSelect = new RoutedCommand("PreviewBusSelect", typeof(Devices_Newton));
        public static RoutedCommand SetupSelect = new RoutedCommand("SetupSelect", typeof(Devices_Newton));
        public static RoutedCommand InputTypeSelect = new RoutedCommand("InputTypeSelect", typeof(Devices_Newton));
        public static RoutedCommand AccelerateKnobsToggle = new RoutedCommand("AccelerateKnobsToggle", typeof(Devices_Newton));

        

        /// <summary>
        /// Builds the UIUpdateMessage that is queued whenever the engineering source list or a
        /// watched near source changes.
        /// </summary>
        private DevicesNewtonUpdateUIMessageFactory _uiUpdateMessageFactory = new DevicesNewtonUpdateUIMessageFactory();
        private DispatcherTimer _updateTimer = new DispatcherTimer();
        /// <summary>
        /// Holds the delegate given to SubscribeToEngineeringSources so the same instance can be
        /// passed back to UnsubscribeFromEngineeringSources.
        /// </summary>
        private EventHandler engListReadyHandler;

        private const int _updateInterval = 150; //Milliseconds    
        /// <summary>
        /// One pending hardware delta per knob, indexed by the knob's Tag (0 to 3); events add to
        /// it and each timer tick drains it.
        /// </summary>
        private int[] _accumulatedDeltas = new int[4];

        private SWR_Num_Input _keypad;
        private GenericSelector _genericSelector;
        /// <summary>
        /// The knob whose KnobValueChanged event is tied to the keypad so turning it updates the
        /// keypad's text while the dialog is open.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob = null;
        private DevicesNewtonModel _viewModel = null;
        public Devices_Newton()
        {           
            InitializeComponent();

            InitializeInput();
            this.DataContext = new DevicesNewtonModel();
            _viewModel = DevicesNewtonModel.Instance;
         
            // Registers the four knob controls at indices 0 to 3 of the page model's knob array.
            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;

            _keypad = new SWR_Num_Input();
            // The keypad is created once and reused; its Enter, Cancel and Trim events write back
            // to the NewtonKnob stored in its Tag.
            _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
            _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            _keypad.Trim +=new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            // The keypad and selector are owned by the main window so their modal dialogs sit
            // above it.
            _keypad.Owner = Application.Current.MainWindow;
            _keypad.Header_Label.FontSize = 16.0;
           
            _genericSelector = new GenericSelector();
            _genericSelector.Owner = Application.Current.MainWindow;

            _updateTimer.Interval = TimeSpan.FromMilliseconds(_updateInterval);
            _updateTimer.Tick += new EventHandler(OnTimerTick);
            _updateTimer.Start();

            Resubscribe();
		}
        
        #region Subscribe/UnsubScribe
        /// <summary>
        /// Subscribes to the list first, then keeps the handler in engListReadyHandler so
        /// unsubscription removes the same delegate.
        /// </summary>
        private void SubscribeToEngSrcList()
        {
            SystemResources.Frame.ListCollection.EngSourceList.Subscribe();
            engListReadyHandler = new EventHandler(OnEngSourceListReady);
            SubscribeToEngineeringSources(engListReadyHandler);
        }
        
        private void SubscribeMEBkgdProperty()
        {
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                // Only MEs with at least two backgrounds are watched, and only the near source ID
                // of background index 1; UnsubscribeMEBkgdProperty applies the same test so add
                // and remove stay paired.
                if(me.Bkgds.Count>1)
                 ((INotifyPropertyChanged)me.Bkgds[1].Sources.Near.ID).PropertyChanged += new PropertyChangedEventHandler(OnNewtonSourceNearChanged);
            }
        }
       
        private void UnsubscribeFromEngSrcList()
        {
            UnsubscribeFromEngineeringSources(engListReadyHandler);
            // Removing a delegate with the same target and method leaves engListReadyHandler null
            // after unsubscription.
            engListReadyHandler -= new EventHandler(OnEngSourceListReady);
            SystemResources.Frame.ListCollection.EngSourceList.Unsubscribe();
        }

        private void UnsubscribeMEBkgdProperty()
        {
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                if (me.Bkgds.Count > 1)
                ((INotifyPropertyChanged)me.Bkgds[1].Sources.Near.ID).PropertyChanged -= new PropertyChangedEventHandler(OnNewtonSourceNearChanged);
            }
        }

        /// <summary>
        /// Does not update the page directly; it queues a device list update for UIUpdater with a
        /// count of 16 passed to the factory.
        /// </summary>
        private void OnEngSourceListReady(object sender, EventArgs e)
        {
            Int32 processCount = 16;
            UIUpdateMessage msg = _uiUpdateMessageFactory.CreateUpdateNewtonDeviceListMessage(this, processCount);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        private void OnNewtonSourceNearChanged(object sender, PropertyChangedEventArgs e)
        {
            Int32 processCount = 16;
            UIUpdateMessage msg = _uiUpdateMessageFactory.CreateUpdateNewtonDeviceListMessage(this, processCount);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }
        #endregion

        #region Command Handlers
        /// <summary>
        /// A parameter that is not a PreviewBusModel throws InvalidCastException, which is logged
        /// and leaves the master preview bus unchanged.
        /// </summary>
        protected void ExecutePreviewBusSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                PreviewBusModel model = (PreviewBusModel)(args.Parameter);
                ViewModel.MasterPreviewBus = model;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        protected void ExecuteSetupSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Convert.ToInt32 accepts a numeric or numeric-string parameter, e.g. "3" becomes
                // setup 3; the buttons are refreshed at once instead of waiting for the next tick.
                int setup = Convert.ToInt32(args.Parameter);
                ViewModel.MasterSetup.Number=setup;

                UpdateSetupButtons();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        protected void ExecuteInputTypeSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Enum.ToObject needs an integral parameter; any other type throws and is logged,
                // leaving InputType unchanged.
                eSourceKeyType type = (eSourceKeyType)Enum.ToObject(typeof(eSourceKeyType), args.Parameter);
                ViewModel.InputType = type;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        protected void ExecuteAccelerateKnobsToggle(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                ViewModel.IsAccelerateKnobs = !ViewModel.IsAccelerateKnobs;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// If the keypad has paused live updates, the knob-to-keypad echo is attached again; then
        /// the trimmed value is written to the NewtonKnob unless it is only a dot.
        /// </summary>
        protected void OnKeypadTrim(object sender, object Value)
        {
            try
            {
 
                if (_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
                if (!MMSMasterHelper.IsDot(Value))
                {
                    NewtonKnob newtonKnob = _keypad.Tag as NewtonKnob;
                    newtonKnob.Value = Value.ToString();
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Mirrors each knob change into the keypad's text while the keypad dialog is showing.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object Value)
        {
            try
            {
                _keypad.UpdateTextInput(Value.ToString());
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Detaches the knob-to-keypad echo when the keypad asks to stop live text updates.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Clears the master knob so no knob stays selected after the keypad is dismissed without a
        /// value.
        /// </summary>
        protected void OnKeypadCancel(object sender)
        {
            try
            {
                PageModel.MasterKnobControl = null;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        protected void OnKeypadEnter(object sender, object Value)
        {
            try
            {
                // A lone dot is not written, so a value is set only when the entry holds more than
                // a decimal point.
                if (!MMSMasterHelper.IsDot(Value))
                {
                    NewtonKnob newtonKnob = _keypad.Tag as NewtonKnob;                    
                    newtonKnob.Value = Value.ToString();
                }
                _keypad.Visibility = Visibility.Hidden;
                PageModel.MasterKnobControl = null;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }

        }

        /// <summary>
        /// Runs every 150 ms: refreshes channel and setup text, knob bindings and setup buttons,
        /// then applies the deltas collected since the last tick.
        /// </summary>
        protected void OnTimerTick(object sender, EventArgs e)
        {
            try
            {
                UpdateChannelSetup();
                UpdateKnobs();
                UpdateSetupButtons();
                RotateKnobs();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// A knob showing an empty value opens nothing; otherwise it becomes the master knob before
        /// a dialog opens.
        /// </summary>
        protected void OnKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _currentKeypadKnob = sender as MMS_Knob_Control;

                MMS_Knob_Control knob = sender as MMS_Knob_Control;
          
                if (knob.KnobValue.ToString() != string.Empty)
                {
                    PageModel.MasterKnobControl = knob;
                   
                    NewtonKnob newtonKnob = knob.DataContext as NewtonKnob;

                    // PARAM knobs get the keypad prefilled with the current value and a localized
                    // prompt plus the knob description; the NewtonKnob goes in Tag for the Enter
                    // and Trim handlers.
                    if (newtonKnob.Type == KnobType.PARAM)
                    {
                        _keypad.Input = (string)knob.KnobValue;
                        _keypad.HeaderMsg = Devices.Shared.LocalizationManager.Instance.SelectSingleNode("//MMS_Master/Devices/Newton/EnterAValueFor").InnerText + newtonKnob.Description;
                        _keypad.Tag = newtonKnob;                    
                        _keypad.IsKnobValue = false;

                        // The echo is attached only for the modal ShowDialog call and removed once
                        // it returns; Enter or Cancel clears the master knob.
                        _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                        _keypad.ShowDialog();
                        _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    }
                    else if (newtonKnob.Type == KnobType.ENUM)
                    {
                        // ENUM knobs refill the shared selector from scratch each time and
                        // preselect the current value.
                        _genericSelector.ClearItems();
                        foreach (string str in newtonKnob.Enums)
                        {
                            _genericSelector.AddItem(str);
                        }
                        _genericSelector.SelectedItem = newtonKnob.Value;
                        _genericSelector.Header = newtonKnob.Description;
                        _genericSelector.ShowDialog();
                        // An empty selection leaves the knob value unchanged; the master knob is
                        // cleared either way.
                        if (_genericSelector.SelectedItem != string.Empty)
                        {
                            newtonKnob.Value = _genericSelector.SelectedItem;
                        }

                        PageModel.MasterKnobControl = null;
                        
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Hardware turns are not applied here but summed into _accumulatedDeltas; PARAM deltas are
        /// scaled by AcceleratorFactor, e.g. a delta of 2 with a factor of 5 adds 10, while ENUM
        /// deltas are added as is.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control knob = sender as MMS_Knob_Control;
                // Makes the turned knob the master knob if it is not already.
                if (PageModel.MasterKnobControl != knob) PageModel.MasterKnobControl = knob;

                NewtonKnob newtonKnob = knob.DataContext as NewtonKnob;
                int index = Convert.ToInt32(knob.Tag);                
                if (knob.IsKnobHardware)
                {
                    int accumulator;
                    if (newtonKnob.Type == KnobType.PARAM)
                    {
                        accumulator = Convert.ToInt32(Value) * ViewModel.AcceleratorFactor;
                    }
                    else
                        accumulator = Convert.ToInt32(Value);
                    
                    _accumulatedDeltas[index] += accumulator;
                }
                else
                    newtonKnob.Value = Value.ToString();
               
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Only ENUM knobs or knobs with an empty value handle the wheel; wheel direction is not
        /// read, so each notch steps forward one entry.
        /// </summary>
        protected void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                MMS_Knob_Control knob = sender as MMS_Knob_Control;
                NewtonKnob newtonKnob = knob.DataContext as NewtonKnob;

                if (newtonKnob.Value == string.Empty || newtonKnob.Type == KnobType.ENUM)
                {
                    if (PageModel.MasterKnobControl != knob) PageModel.MasterKnobControl = knob;

                    List<string> items = new List<string>();

                    foreach (string str in newtonKnob.Enums)
                    {
                        items.Add(str);
                    }
                    // Wraps from the last entry to the first, e.g. with entries A, B, C and value
                    // C the index 2 equals Count - 1 so A is chosen; a value not in the list gives
                    // -1 and also selects the first entry.
                    Int32 index = items.IndexOf(newtonKnob.Value);
                    // With no entries both sides are -1, so items[0] throws and the exception is
                    // logged.
                    if (index == items.Count - 1)
                    {
                        newtonKnob.Value = items[0];
                    }
                    else
                    {
                        newtonKnob.Value = items[index + 1];
                    }
                    e.Handled = true;
                    items.Clear();
                    items = null;
                }
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion
        #region Base Members
        /// <summary>
        /// Reverses Resubscribe: drops the system model, background and engineering list
        /// subscriptions, resets state, and stops the timer so no tick refreshes bindings after
        /// cleanup.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                UnsubscribeToSystemModel();

                UnsubscribeMEBkgdProperty();
                               
                UnsubscribeFromEngSrcList();               

                ResetSystemConfigState();
                ResetBackgroundState();

                _updateTimer.Stop();
                base.CleanUpResources();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Adds the subscriptions CleanUpResources removes and restarts the timer.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                SubscribeToSystemModel();                
               
                SubscribeToEngSrcList();
                
                SubscribeMEBkgdProperty();
                
                _updateTimer.Start();
                base.Resubscribe();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        #endregion
        #region Properties
        public override PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                // The setter casts, so assigning any model other than a DevicesNewtonModel throws
                // InvalidCastException.
                _viewModel = (DevicesNewtonModel)value;
            }
        }
       
        /// <summary>
        /// Typed access to the same model that PageModel returns.
        /// </summary>
        public DevicesNewtonModel ViewModel
        {
            get 
            {
                return _viewModel;
            }
           
        }
        #endregion
        #region UI Updates

        private void UpdateChannelSetup()
        {
            // Assigning the property to itself runs its setter again with the current bus before
            // the text boxes pull their bound values.
            ViewModel.MasterPreviewBus = ViewModel.MasterPreviewBus;
            ChannelName.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            SetupName.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            ModuleFrameName.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            IPAddress.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            Slot.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            

        }

        /// <summary>
        /// The value and interval use MultiBindings, so they need
        /// BindingOperations.GetMultiBindingExpression; GetBindingExpression returns only single
        /// Binding expressions.
        /// </summary>
        private void UpdateKnob(MMS_Knob_Control knob)
        {

            knob.GetBindingExpression(MMS_Knob_Control.TitleProperty).UpdateTarget();
            BindingOperations.GetMultiBindingExpression(knob, MMS_Knob_Control.KnobValueProperty).UpdateTarget();
            knob.GetBindingExpression(MMS_Knob_Control.IsEnabledProperty).UpdateTarget();
            BindingOperations.GetMultiBindingExpression(knob, MMS_Knob_Control.IntervalProperty).UpdateTarget();
        }

        /// <summary>
        /// Refreshes all four knobs, then their description and status fields.
        /// </summary>
        private void UpdateKnobs()
        {
            UpdateKnob(Knob1);
            UpdateKnob(Knob2);
            UpdateKnob(Knob3);
            UpdateKnob(Knob4);

            UpdateKnobDescriptions();
        }

        private void UpdateKnobDescriptions()
        {
            Knob1Description.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            Knob2Description.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            Knob3Description.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            Knob4Description.GetBindingExpression(TextBox.TextProperty).UpdateTarget();

            Knob1Status.GetBindingExpression(Status.statusProperty).UpdateTarget();
            Knob2Status.GetBindingExpression(Status.statusProperty).UpdateTarget();
            Knob3Status.GetBindingExpression(Status.statusProperty).UpdateTarget();
            Knob4Status.GetBindingExpression(Status.statusProperty).UpdateTarget();
        }

        /// <summary>
        /// Pulls IsChecked for all five setup buttons so the active setup shows as checked.
        /// </summary>
        private void UpdateSetupButtons()
        {
            Setup1_btn.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateTarget();
            Setup2_btn.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateTarget();
            Setup3_btn.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateTarget();
            Setup4_btn.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateTarget();
            Setup5_btn.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateTarget();

        }
        #endregion

        /// <summary>
        /// Applies the pending delta of each of the four knobs.
        /// </summary>
        private void RotateKnobs()
        {
            RotataKnob(Knob1);
            RotataKnob(Knob2);
            RotataKnob(Knob3);
            RotataKnob(Knob4);
        }

        /// <summary>
        /// Knob Tag must be 0 to 3 to index _accumulatedDeltas; all turns since the last tick go to
        /// Rotate as one call, e.g. +3, +2 and -1 become Rotate(4), and the slot is then reset to
        /// zero.
        /// </summary>
        private void RotataKnob(MMS_Knob_Control knob)
        {
            int index = Convert.ToInt32(knob.Tag);
            NewtonKnob newtonKnob = knob.DataContext as NewtonKnob;
          
            if (_accumulatedDeltas[index] != 0)
            {
                newtonKnob.Rotate(_accumulatedDeltas[index]);
                _accumulatedDeltas[index] = 0;                          
            }        
        }
    }
}
