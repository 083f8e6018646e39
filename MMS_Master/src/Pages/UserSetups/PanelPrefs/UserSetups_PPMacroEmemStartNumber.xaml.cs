/*
 * Edits the Macro and EMem start-number offsets held in SystemResources.Frame.SurfacePanelOffsets
 * through a WPF page, a one-way mode converter and two small models. On load, the page subscribes
 * to every macro offset, to the EMem offsets whose DID passes GetStripeIndex, and to the window
 * model's PanelType. It turns each change into a message on UIUpdater.Instance.MessageQueue rather
 * than touching controls directly. Values are written either by turning a knob or through one
 * shared SWR_Num_Input keypad opened from a knob, and both paths end in IProperty.Property.
 * CleanUpResources removes these subscriptions and Resubscribe restores them, while OffsetModel
 * shows one offset as text and OffsetItem tracks whether it is the master item of its mode.
 */
namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Markup;

    using Devices;
    using Devices.CplParameters;

    using LogNut;

    using MMS_Master.CustomControls;

    using SharedEnums;

    using UIShared;
    using UIShared.UIUpdate;
    using UIShared.ViewModel;

    /// <summary>
    ///     Surface Panel Macro & EMem Start Number Page
    /// </summary>
    public partial class UserSetups_PPMacroEmemStartNumber : PageBase
    {
        #region View Model Instantiation

        /// <summary>
        /// Backing field returned by both PageModel and ViewModel; apart from the constructor, the
        /// PageModel setter is the only place that replaces it.
        /// </summary>
        private MacroEMEMStartNumber_ViewModel _viewModel;

        #endregion

        #region Commands

        /// <summary>
        /// Routed command whose parameter is the OffsetItem the user picked;
        /// ExecuteOffsetItemSelect makes that item the master for the current offset mode.
        /// </summary>
        public static RoutedCommand OffsetItemSelect = new RoutedCommand("OffsetItemSelect", typeof(UserSetups_PPMacroEmemStartNumber));

        #endregion

        /// <summary>
        /// One keypad per page, created in OnLoaded and reused for every knob; each handler that
        /// dereferences it runs inside a try block, so use before OnLoaded is logged rather than
        /// thrown.
        /// </summary>
        private SWR_Num_Input _keypad;

        /// <summary>
        /// Knob whose value the keypad is editing; set in OnExecuteKnobValueEnter and used by the
        /// trim and stop-update handlers to attach or detach OnKeypadTextInputUpdated.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;

        /// <summary>
        ///     Initialize Factory for UIUpdateMessage, this is used to update the UI from the main UI thread
        /// </summary>
        private UpdateUIMessageFactory _uiUpdateMessageFactory = new UpdateUIMessageFactory();

        public UserSetups_PPMacroEmemStartNumber()
        {
            // A failure during construction is logged and swallowed, so the page object still
            // exists but may lack its components or input setup.
            try
            {
                this.DataContext = new MacroEMEMStartNumber_ViewModel();
                // ViewModel and PageModel both return this field, which is taken from the static
                // Instance rather than read back from the DataContext assigned just above.
                this._viewModel = MacroEMEMStartNumber_ViewModel.Instance;

                this.InitializeComponent();

                this.InitializeInput();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void SubscribeToPanelType()
        {
            var mmsWindowModel = MMS_Window_Model.GetInstance();
            mmsWindowModel.PropertyChanged += this.OnPanelTypePropertyChanged;
            
            // Calls the handler once with a synthetic "PanelType" event, so the current panel type
            // is queued for display without waiting for the next real change.
            this.OnPanelTypePropertyChanged(null, new PropertyChangedEventArgs("PanelType"));
        }
        /// <summary>
        ///     Subscribe to The Macro & EMEM Start Number changed event
        /// </summary>
        private void SubscribeToMacroEMEMStartMember()
        {
            // Visits every offset array of every surface panel offset item; each array is
            // two-dimensional, with dimension 0 walked as shift and dimension 1 as row, and the
            // loops read both bounds instead of assuming zero-based indexes.
            foreach (var surfacePanelOffsetItem in SystemResources.Frame.SurfacePanelOffsets.SurfacePanelOffsetItems)
            {
                var offsetItems = surfacePanelOffsetItem.ArrayItem;
                var shiftUpperBound = offsetItems.GetUpperBound(0);
                var rowUpperBound = offsetItems.GetUpperBound(1);

                for (var shiftIndex = offsetItems.GetLowerBound(0); shiftIndex <= shiftUpperBound; shiftIndex++)
                {
                    for (var rowIndex = offsetItems.GetLowerBound(1); rowIndex <= rowUpperBound; rowIndex++)
                    {
                        var offsetItem = offsetItems[shiftIndex, rowIndex];
                        var macroOffset = offsetItem.MacroOffset as DeviceProperty;
                        // Every macro offset is watched, whatever its DID.
                        macroOffset.PropertyChanged += this.MarcoOffsetPropertyChanged;

                        // EMem offsets are watched only when GetStripeIndex returns true;
                        // UnSubscribeToMacroEMEMStartMember applies the same test, so it detaches
                        // the same set of handlers attached here.
                        if (this.GetStripeIndex(offsetItem.DID))
                        {
                            var ememOffset = offsetItem.EMEMOffset as DeviceProperty;
                            ememOffset.PropertyChanged += this.EMEMOffsetPropertyChanged;
                        }
                    }
                }
            }
        }

        private void UnSubscribeToPanelType()
        {
            var mmsWindowModel = MMS_Window_Model.GetInstance();
            mmsWindowModel.PropertyChanged -= this.OnPanelTypePropertyChanged;
        }

        /// <summary>
        /// Mirrors SubscribeToMacroEMEMStartMember with the same traversal and the same DID filter,
        /// using -= to remove the handlers attached there.
        /// </summary>
        private void UnSubscribeToMacroEMEMStartMember()
        {
            foreach (var surfacePanelOffsetItem in SystemResources.Frame.SurfacePanelOffsets.SurfacePanelOffsetItems)
            {
                var offsetItems = surfacePanelOffsetItem.ArrayItem;
                var shiftUpperBound = offsetItems.GetUpperBound(0);
                var rowUpperBound = offsetItems.GetUpperBound(1);

                for (var shiftIndex = offsetItems.GetLowerBound(0); shiftIndex <= shiftUpperBound; shiftIndex++)
                {
                    for (var rowIndex = offsetItems.GetLowerBound(1); rowIndex <= rowUpperBound; rowIndex++)
                    {
                        var offsetItem = offsetItems[shiftIndex, rowIndex];
                        var macroOffset = offsetItem.MacroOffset as DeviceProperty;
                        macroOffset.PropertyChanged -= this.MarcoOffsetPropertyChanged;

                        if (this.GetStripeIndex(offsetItem.DID))
                        {
                            var ememOffset = offsetItem.EMEMOffset as DeviceProperty;
                            ememOffset.PropertyChanged -= this.EMEMOffsetPropertyChanged;
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Returns FALSE when the stripe nibble of the DID is 4, otherwise TRUE
        /// </summary>
        /// <param name="did">DID</param>
        /// <returns>return false if the stripe nibble of the DID is 4.</returns>
        private bool GetStripeIndex(E_DID did)
        {
            // Masks bits 4 to 7 of the DID and shifts them down. For example, DID 0x0145 gives
            // 0x0145 & 0xF0 = 0x40, then >> 4 = 4, so the method returns false, while DID 0x0132
            // gives 3 and returns true.
            var stripeIndex = ((uint)did & 0xF0) >> 4;
               if (stripeIndex == 4)
               {
                   return false;
               }

               return true;
        }

        private void OnPanelTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other window model properties are ignored; for PanelType the page queues a
            // factory-built message so UIUpdater applies it, instead of updating controls from the
            // raising thread.
            if (e.PropertyName.Equals("PanelType"))
            {
                var uIUpdatePanelTypeMessage = this._uiUpdateMessageFactory.CreateUpdatE_PanelTypeMessage(this);
                UIUpdater.Instance.MessageQueue.Add(uIUpdatePanelTypeMessage);
            }
        }

        private void MarcoOffsetPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender is the macro offset DeviceProperty that changed, and its PID, cast to
            // int, goes into the message to identify that offset; senders that are not
            // DeviceProperty are ignored.
            var deviceProperty = sender as DeviceProperty;
            if (deviceProperty != null)
            {
                var pid = (int)deviceProperty.PID;
                var uiUpdateMessage = this._uiUpdateMessageFactory.CreateUpdateMacroUIMessage(this, pid);
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
            }
        }

        private void EMEMOffsetPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same pattern as the macro handler but builds an EMEM update message; only EMem
            // offsets that passed GetStripeIndex are subscribed to it.
            var deviceProperty = sender as DeviceProperty;
            if (deviceProperty != null)
            {
                var pid = (int)deviceProperty.PID;
                var uiUpdateMessage = this._uiUpdateMessageFactory.CreateUpdateEMEMUIMessage(this, pid);
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
            }
        }

        /// <summary>
        /// The sender becomes the current keypad, and its Tag, set in OnExecuteKnobValueEnter to
        /// the knob's IProperty, receives the typed value. A value that MMSMasterHelper.IsDot
        /// accepts is not written; instead the property is reset through SetDefaultProperty with
        /// the keypad's DataType. If the write throws, the exception is logged and the keypad is
        /// still collapsed, but MasterKnobControl is left as it was.
        /// </summary>
        protected void OnKeypadEnter(object sender, object Value)
        {
            this._keypad = (SWR_Num_Input)sender;
            try
            {
                var selectedProperty = this._keypad.Tag as IProperty;
                if (!MMSMasterHelper.IsDot(Value))
                {
                    selectedProperty.Property = Value;
                }
                else 
                {
                    selectedProperty.SetDefaultProperty(this._keypad.DataType);
                }

                this._keypad.Visibility = Visibility.Collapsed;
                this.PageModel.MasterKnobControl = null;
                                                                                             
            }
            catch (Exception Ex)
            {
                LogManager.LogException(Ex);
                this._keypad.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Cancel only clears the master knob; the property keeps its current value, including
        /// anything already written by trim.
        /// </summary>
        private void OnKeypadCancel(object sender)
        {
            this.PageModel.MasterKnobControl = null;
        }

        protected void OnKeypadTrim(object sender, object Value)
        {
            try
            {
                // OnStopUpdateTextInput detaches the knob listener, so a trim while
                // IsUpdateStopAwhile is set reattaches it and knob changes again reach the keypad
                // text.
                if (this._keypad.IsUpdateStopAwhile)
                {
                    this._currentKeypadKnob.KnobValueChanged += this.OnKeypadTextInputUpdated;
                }

                // The trimmed value is written immediately unless IsDot accepts it; unlike
                // OnKeypadEnter, a dot value does not reset the property to its default here.
                if (!MMSMasterHelper.IsDot(Value))
                {
                    var selectedProperty = this._keypad.Tag as IProperty;
                    selectedProperty.Property = Value;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Echoes a knob value into the keypad input as a string; it is attached to the current
        /// knob's KnobValueChanged while the keypad is in use.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                this._keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Detaches the knob-to-keypad echo; OnKeypadTrim reattaches it when the keypad reports
        /// IsUpdateStopAwhile.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                this._currentKeypadKnob.KnobValueChanged -= this.OnKeypadTextInputUpdated;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Only the mode that is current at execution is updated. The parameter becomes that mode's
        /// master item, and its position in the matching list becomes the selected index. A
        /// parameter that is not an OffsetItem becomes null, and an item missing from the list
        /// yields -1. OffsetItem instances re-evaluate IsChecked when the view model raises
        /// PropertyChanged for MasterMacroOffsetItem or MasterEMemOffsetItem.
        /// </summary>
        protected void ExecuteOffsetItemSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (this.ViewModel.CurrentOffsetMode == E_PanelOffsetMode.Macro)
                {
                    this.ViewModel.MasterMacroOffsetItem = e.Parameter as OffsetItem;
                    this.ViewModel.MasterMacroSelectedIndex = this.ViewModel.MacroOffsetItemsList.IndexOf(this.ViewModel.MasterMacroOffsetItem);
                }

                if (this.ViewModel.CurrentOffsetMode == E_PanelOffsetMode.EMem)
                {
                    this.ViewModel.MasterEMemOffsetItem = e.Parameter as OffsetItem;
                    this.ViewModel.EMEMMacroSelectedIndex = this.ViewModel.EMEMOffsetItemsList.IndexOf(this.ViewModel.MasterEMemOffsetItem);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnExecuteOffsetMode(object sender, RoutedEventArgs e)
        {
            try
            {
                var mode = sender as MMS_Toggle_Button;
                // The toggle button's Tag selects the mode; any other tag leaves CurrentOffsetMode
                // unchanged.
                switch (mode.Tag as string)
                {
                    case "Macro":
                        this.ViewModel.CurrentOffsetMode = E_PanelOffsetMode.Macro;
                        break;
                    case "EMem":
                        this.ViewModel.CurrentOffsetMode = E_PanelOffsetMode.EMem;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        
        /// <summary>
        /// Makes the clicked knob the master knob and copies its title, range and current value
        /// into the keypad. It also tags the keypad with the knob's IProperty, which OnKeypadEnter
        /// and OnKeypadTrim write to.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this._currentKeypadKnob = sender as MMS_Knob_Control;
                var knobProperty = this._currentKeypadKnob.KnobProperty;
                this.PageModel.MasterKnobControl = this._currentKeypadKnob;
                this._keypad.HeaderMsg = this._currentKeypadKnob.Title;
                this._keypad.KnobMax = this._currentKeypadKnob.KnobValueMax;
                this._keypad.KnobMin = this._currentKeypadKnob.KnobValueMin;
                this._keypad.Input = this._currentKeypadKnob.KnobValue;
                this._keypad.Tag = knobProperty;
                // While the keypad is shown, knob turns are echoed into its text; the handler is
                // removed once ShowDialog returns, so it lasts only for this keypad session.
                this._currentKeypadKnob.KnobValueChanged += this.OnKeypadTextInputUpdated;

                this._keypad.ShowDialog();
                this._currentKeypadKnob.KnobValueChanged -= this.OnKeypadTextInputUpdated;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Direct knob edit without the keypad: the sending knob becomes the master knob if it is
        /// not already, and its IProperty, when present, receives the value as is, with no IsDot
        /// handling.
        /// </summary>
        private void OnKnobValueSet(object sender, object Value)
        {
            IProperty knobProperty = null;
            try
            {
                var knobControl = (MMS_Knob_Control)sender;
                knobProperty = knobControl.KnobProperty;

                if (this.PageModel.MasterKnobControl != knobControl)
                {
                    this.PageModel.MasterKnobControl = knobControl;
                }

                if (knobProperty != null)
                {
                    knobProperty.Property = Value;
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Subscribes to the offsets and panel type, starts in Macro mode, and creates the keypad
        /// owned by the application's main window with its four handlers. It then queues one EMEM
        /// and one macro update, both with PID 0.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SubscribeToMacroEMEMStartMember();
                this.SubscribeToPanelType();
                this.ViewModel.CurrentOffsetMode = E_PanelOffsetMode.Macro;
                
                this._keypad = new SWR_Num_Input();
                this._keypad.Enter += this.OnKeypadEnter;
                this._keypad.Cancel += this.OnKeypadCancel;
                this._keypad.Trim += this.OnKeypadTrim;
                this._keypad.StopUpdateTextInput += this.OnStopUpdateTextInput;
                this._keypad.Owner = Application.Current.MainWindow;

                // Update all property and UI.
                var uiUpdateMessage = this._uiUpdateMessageFactory.CreateUpdateEMEMUIMessage(this, 0);
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);

                uiUpdateMessage = this._uiUpdateMessageFactory.CreateUpdateMacroUIMessage(this, 0);
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);

                // Reached only if every earlier step succeeded; after an exception the handler
                // stays attached and runs again on the next Loaded event.
                this.Loaded -= this.OnLoaded;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Re-attaches the panel type and offset handlers in the reverse of OnLoaded's order before
        /// the base class resubscribes; the PanelType subscription also queues an immediate update.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                this.SubscribeToPanelType();
                this.SubscribeToMacroEMEMStartMember();
                base.Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Detaches the page from the window model and the device properties, so they stop calling
        /// into it, then resets offset state and lets the base class clean up. An exception is
        /// logged and skips the remaining steps.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                this.UnSubscribeToPanelType();
                this.UnSubscribeToMacroEMEMStartMember();

                this.ResetSurfacePanelOffsetsState();
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Acts only when the canvas becomes visible, that is when NewValue converts to true;
        /// hiding a canvas changes nothing. The visible canvas decides which four knobs fill
        /// KnobControls slots 0 to 3, slot 4 is always set to null, and an unrecognised canvas name
        /// clears all five slots.
        /// </summary>
        protected void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var isValid = Convert.ToBoolean(e.NewValue);
                if (isValid)
                {
                    // Cleared first so that no knob from the previously shown canvas remains the
                    // master knob.
                    this.PageModel.MasterKnobControl = null;
                    var fe = sender as FrameworkElement;
                    switch (fe.Name)
                    {
                        case "MacroStartCanvas":
                            this.PageModel.KnobControls[0] = this.Macro_Shift1_Knob;
                            this.PageModel.KnobControls[1] = this.Macro_Shift2_Knob;
                            this.PageModel.KnobControls[2] = this.Macro_Shift3_Knob;
                            this.PageModel.KnobControls[3] = this.Macro_Shift4_Knob;
                            this.PageModel.KnobControls[4] = null;
                            break;
                        case "EmemStartCanvas":
                            this.PageModel.KnobControls[0] = this.EMem_Shift1_Knob;
                            this.PageModel.KnobControls[1] = this.EMem_Shift2_Knob;
                            this.PageModel.KnobControls[2] = this.EMem_Shift3_Knob;
                            this.PageModel.KnobControls[3] = this.EMem_Shift4_Knob;
                            this.PageModel.KnobControls[4] = null;
                            break;
                        default:
                            this.PageModel.KnobControls[0] = null;
                            this.PageModel.KnobControls[1] = null;
                            this.PageModel.KnobControls[2] = null;
                            this.PageModel.KnobControls[3] = null;
                            this.PageModel.KnobControls[4] = null;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Properties

        public override PageModelBase PageModel
        {
            get
            {
                return this._viewModel;
            }

            protected set
            {
                // The cast means assigning any PageModelBase other than
                // MacroEMEMStartNumber_ViewModel throws InvalidCastException.
                this._viewModel = (MacroEMEMStartNumber_ViewModel)value;
            }
        }        

        /// <summary>
        ///     Gets the Macro & EMem Start Number View Model
        /// </summary>
        public MacroEMEMStartNumber_ViewModel ViewModel
        {
            get
            {
                return this._viewModel;
            }
        }

        #endregion
    }

    /// <summary>
    ///     Converter for Mode where value = Macro or EMem
    /// </summary>
    public class ModeIsCheckedConverter : IValueConverter
    {
        /// <summary>
        /// Returns whether the bound E_PanelOffsetMode equals the mode named by the parameter; for
        /// example, value Macro with parameter "EMem" gives false. Values failing
        /// Converters.IsValueValid, unknown parameters and exceptions all return Binding.DoNothing,
        /// leaving the target unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    var mode = (E_PanelOffsetMode)value;
                    switch (parameter as string)
                    {
                        case "Macro":
                            return mode == E_PanelOffsetMode.Macro;
                        case "EMem":
                            return mode == E_PanelOffsetMode.EMem;
                        default:
                            return Binding.DoNothing;
                    }
                }

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way: a bound toggle writes nothing back through the converter, and
            // OnExecuteOffsetMode sets the mode instead.
            return Binding.DoNothing;
        }
    }

    #region Offset Item Model

    /// <summary>
    ///     Offset Model of Macro and EMem
    /// </summary>
    public class OffsetModel : ModelBase
    {
        /// <summary>
        /// IProperty of one offset, either its EMEM offset or its macro offset, chosen by the
        /// constructor.
        /// </summary>
        private IProperty item;
        
        private string number;

        /// <summary>
        /// Looks up SurfacePanelOffsetItems[stripeIndex], then its array at [shiftIndex, rowIndex].
        /// The mode picks EMEMOffset or MacroOffset, and any other mode leaves Item and Number
        /// unset.
        /// </summary>
        public OffsetModel(int shiftIndex, int stripeIndex, int rowIndex, E_PanelOffsetMode offsetMode, MacroEMEMStartNumber_ViewModel parent)
        {
            switch (offsetMode)
            {
                case E_PanelOffsetMode.EMem:
                    this.Item = SystemResources.Frame.SurfacePanelOffsets.SurfacePanelOffsetItems[stripeIndex].ArrayItem[shiftIndex, rowIndex].EMEMOffset;
                    break;
                case E_PanelOffsetMode.Macro:
                    this.Item = SystemResources.Frame.SurfacePanelOffsets.SurfacePanelOffsetItems[stripeIndex].ArrayItem[shiftIndex, rowIndex].MacroOffset;
                    break;
            }
        }

        public IProperty Item
        {
            get
            {
                return this.item;
            }

            // Setting Item also copies the property's current value as text into Number; a null
            // Property leaves Number as it was.
            set
            {
                this.item = value;
                if (this.Item.Property != null)
                {
                    this.Number = this.Item.Property.ToString();

                }
            }
        }

        public string Number
        {
            get
            {
                return this.number;
            }

            set
            {
                // Raises PropertyChanged only when the text actually changes.
                if (this.number != value)
                {
                    this.number = value;
                    this.OnPropertyChanged("Number");
                }
            }
        }
    }

    /// <summary>
    ///     Shift Column Model represent a column on the UI for Macro & EMem Start Number
    /// </summary>
    public class OffsetItem : ModelBase
    {
        /// <summary>
        /// View model this item listens to; it holds the master items that OnParentPropertyChanged
        /// compares against.
        /// </summary>
        private MacroEMEMStartNumber_ViewModel parent;        
        private Visibility isVisible;
        private bool isChecked;

        /// <summary>
        /// Subscribes to the parent's PropertyChanged at construction, so every OffsetItem follows
        /// master-item changes from then on.
        /// </summary>
        public OffsetItem(E_PanelOffsetMode mode, MacroEMEMStartNumber_ViewModel parent)
        {
            this.Mode = mode;
            this.parent = parent;
            this.parent.PropertyChanged += this.OnParentPropertyChanged;
        }

        /// <summary>
        ///     Gets Mode (Macro or EMem)
        /// </summary>
        public E_PanelOffsetMode Mode { get; private set; }

        /// <summary>
        ///     Gets or sets list of offset model represent a shift column
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<OffsetModel> OffsetModelList { get; set; }

        /// <summary>
        ///     Gets or sets IsVisible (Visible or Collapsed)
        /// </summary>
        public Visibility IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                if (this.isVisible != value)
                {
                   this.isVisible = value;
                   this.OnPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        ///     Gets or sets IsChecked (true or false)        
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }

            set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }
        /// <summary>
        /// Each item reacts only to the master property of its own mode and compares by reference:
        /// the item that is now the master becomes checked, and every other listening item of that
        /// mode becomes unchecked.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterMacroOffsetItem", StringComparison.Ordinal) 
                & this.Mode == E_PanelOffsetMode.Macro)
            {
                this.IsChecked = this == this.parent.MasterMacroOffsetItem;
            }
            else if (e.PropertyName.Equals("MasterEMemOffsetItem", StringComparison.Ordinal) 
                & this.Mode == E_PanelOffsetMode.EMem)
            {
                this.IsChecked = this == this.parent.MasterEMemOffsetItem;
            }
        }
    }

    #endregion
}
