/*
 * Code-behind for the aux button map page. It subscribes to the panel properties of every
 * ExternalIF and to every button source ID in SystemResources.Frame. Each notification only queues
 * a UIUpdateMessage on UIUpdater, and the view model is refreshed later when that message runs
 * UpdateUI. Input comes from routed commands, the source list, a knob, a numeric keypad and a
 * filter keyboard. Each path that writes a source ends in SetSourceValue, which writes the ID for
 * every selected panel and asks once before moving a source that is already mapped.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Pages;
using UIShared.UIUpdate;
using UIShared.ViewModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using SharedEnums;
using LogNut;
using System.Windows.Threading;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    /// <summary>
    /// Interaction logic for Eng_AuxButtonMap.xaml
    /// </summary>
    public partial class Eng_AuxButtonMap : PageBase
    {
        #region Public Commands
        /// <summary>
        /// Routed commands owned by this page type; their handlers take the clicked panel or shift
        /// model from the command parameter.
        /// </summary>
        public static RoutedCommand AuxPanelClick = new RoutedCommand("AuxPanelClick", typeof(Eng_AuxButtonMap));
        public static RoutedCommand AuxButtonClick = new RoutedCommand("AuxButtonClick", typeof(Eng_AuxButtonMap));
        public static RoutedCommand NoneClick = new RoutedCommand("NoneClick", typeof(Eng_AuxButtonMap));
        public static RoutedCommand ShowAllSelect = new RoutedCommand("ShowAllSelect", typeof(Eng_AuxButtonMap));
        #endregion

        #region Private Variables

        /// <summary>
        /// Holds EngAuxButtonMap_ViewModel.Instance; both ViewModel and PageModel return this
        /// field.
        /// </summary>
        private EngAuxButtonMap_ViewModel _viewModel;
        /// <summary>
        /// Kept so that the same delegate instance can later be passed to
        /// UnsubscribeFromLogicalSources.
        /// </summary>
        private EventHandler logicallistReadyHandler;
        public CollectionViewSource LogSrcCollectionView;
        private SWR_Num_Input keypad;
        private SWR_Keyboard_Input filterkeyboard;

        /// <summary>
        /// Confirmation state for one SetSourceValue call: whether the dialog has been shown, and
        /// what it answered.
        /// </summary>
        private bool isDisplayed = false;
        private bool isConfirmed = false;

        private delegate void BringIntoViewCallBack(int id);

        #endregion

        #region Keep track of property changed events from other pages

        private EngAuxButtonMappingUpdateMessageFactory uiUpdateMessageFactory = new EngAuxButtonMappingUpdateMessageFactory();

        private void Subscribe()
        {
            SubscribeToLogicalSrcList();
            SubscribeToSystemModel();

            foreach (ExternalIF externalIF in (SystemResources.Frame.ExternalIFs))
            {
                (externalIF.RemAuxPanelNam as INotifyPropertyChanged).PropertyChanged += OnEngAuxPropertyChanged;
                (externalIF.RemDestinationType as INotifyPropertyChanged).PropertyChanged += OnEngAuxPropertyChanged;
                (externalIF.RemAuxPanelOnline as INotifyPropertyChanged).PropertyChanged += OnEngAuxPropertyChanged;
                (externalIF.RemAuxConfigured as INotifyPropertyChanged).PropertyChanged += OnEngAuxPropertyChanged;
            }

            // Walks every shift level of every button of every panel map. A change on any panel,
            // not only a selected one, queues a button map refresh.
            foreach (var auxbuspanelmap in SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps)
            {
                foreach (var buttonmap in auxbuspanelmap.ButtonMaps)
                {
                    foreach (var shiftlevel in buttonmap.ShiftLevels)
                    {
                        (shiftlevel.ButtonSourceID as INotifyPropertyChanged).PropertyChanged += OnAuxButtonMapPropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Removes exactly the handlers that Subscribe added, over the same collections, so the two
        /// methods must stay mirrored.
        /// </summary>
        private void Unsubscribe()
        {
            UnsubscribeToSystemModel();
            UnsubscribeFromLogicalSrcList();

            foreach (ExternalIF externalIF in (SystemResources.Frame.ExternalIFs))
            {
                (externalIF.RemAuxPanelNam as INotifyPropertyChanged).PropertyChanged -= OnEngAuxPropertyChanged;
                (externalIF.RemDestinationType as INotifyPropertyChanged).PropertyChanged -= OnEngAuxPropertyChanged;
                (externalIF.RemAuxPanelOnline as INotifyPropertyChanged).PropertyChanged -= OnEngAuxPropertyChanged;
                (externalIF.RemAuxConfigured as INotifyPropertyChanged).PropertyChanged -= OnEngAuxPropertyChanged;
            }

            foreach (var auxbuspanelmap in SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps)
            {
                foreach (var buttonmap in auxbuspanelmap.ButtonMaps)
                {
                    foreach (var shiftlevel in buttonmap.ShiftLevels)
                    {
                        (shiftlevel.ButtonSourceID as INotifyPropertyChanged).PropertyChanged -= OnAuxButtonMapPropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Clean up the event bindings and reset status 
        /// </summary>
        public override void CleanUpResources()
        {
            // Detaching first stops change notifications from queuing messages for this page while
            // the states are reset.
            Unsubscribe();
            // turns off the behavior of status when the page is shown
            ResetSystemConfigSuite2State();
            ResetSystemConfigSuite3State();
            ResetSystemConfigSuite4State();
            ResetExternalIFState();
            ResetSystemConfigState();
            ResetAuxBusPanelMapsState();
            ResetShiftLevelState();
            ResetAuxBusDelegationsState();
            ResetRemAuxMapButtonState();
            ResetAuxBusPanelMapsState();
            ResetButtonMapsState();
        }

        /// <summary>
        /// Reattaches the handlers removed in CleanUpResources before the base class resubscribes.
        /// </summary>
        public override void Resubscribe()
        {
            Subscribe();
            base.Resubscribe();
        }

        /// <summary>
        /// Subscribe to logical source list
        /// </summary>
        private void SubscribeToLogicalSrcList()
        {
            // After subscribing, the handler is called once directly, so a source list refresh is
            // queued at once instead of waiting for the next ready event.
            logicallistReadyHandler = new EventHandler(OnLogicalSourceListReady);
            SubscribeToLogicalSources(logicallistReadyHandler);
            OnLogicalSourceListReady(null, EventArgs.Empty);
        }

        private void UnsubscribeFromLogicalSrcList()
        {
            UnsubscribeFromLogicalSources(logicallistReadyHandler);
            logicallistReadyHandler -= OnLogicalSourceListReady;
        }

        #endregion

        #region Event handling

        private void OnEngAuxPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IProperty property = sender as IProperty;
            // The panel index is taken from bits 4 to 7 of the DID. For example, DID 0x123 shifts
            // to 0x12 and masks to 2, so the result always lies between 0 and 15.
            int index = (((int)property.DID) >> 4) & 0x0F;

            UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateAuxPanelPropertyMessage(index, this);

            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }


        private void OnLogicalSourceListReady(object sender, EventArgs e)
        {
            // This fixed index only feeds the message's hash, since
            // UpdateLogicalSrcListMessage.UpdateUI does not read it.
            int index = 12;
            UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateLogicalSrcListMessage(index, this);

            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        private void OnAuxButtonMapPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any source ID change on any panel queues the same message, which re-reads the first
            // selected panel's buttons.
            UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateUpdateButtonMappingMessage(this);

            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        private void OnExecuteAuxPanelClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            AuxPanelNameModel auxmodel = e.Parameter as AuxPanelNameModel;

            if (auxmodel != null)
            {
                ViewModel.ToggleSelection(auxmodel);
            }
        }

        /// <summary>
        /// Setting AuxButton checks the clicked shift model and, through
        /// ShiftModel.OnParentPropertyChanged, moves the source list selection to its source.
        /// </summary>
        private void OnExecuteAuxButtonClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            ShiftModel auxbuttonmodel = e.Parameter as ShiftModel;

            if (auxbuttonmodel != null)
            {
                ViewModel.AuxButton = auxbuttonmodel;
            }
        }

        /// <summary>
        /// Source 0 clears the mapping. IsAssigned never treats 0 as assigned, so no confirmation
        /// is asked.
        /// </summary>
        private void OnExecuteNoneClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            if (ViewModel.AuxButton != null)
            {
                SetSourceValue(0);
            }
        }

        /// <summary>
        /// Narrowing to short throws OverflowException for an ID outside the short range.
        /// </summary>
        private void OnSourceIDSelect(int selectedID)
        {
            if (ViewModel.AuxButton != null)
            {
                SetSourceValue(Convert.ToInt16(selectedID));
            }
        }

        protected void OnExecuteFilterKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            // The knob becomes the master knob even when it has no value and no keyboard opens.
            MMS_Knob_Control knob = sender as MMS_Knob_Control;
            PageModel.MasterKnobControl = knob;

            if (knob != null && knob.KnobValue != null)
            {
                filterkeyboard.Input = knob.KnobValue;
                filterkeyboard.HeaderMsg = knob.Title.ToString();
                filterkeyboard.ShowDialog();
            }
        }

        private void ExecuteShowAllSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box checkbox = e.OriginalSource as MMS_Check_Box;

                // Unchecking resets the filter label to None and clears the list filter; checking
                // does nothing here. If the source is not a checkbox, the null cast throws, and
                // the exception is logged rather than rethrown.
                if (checkbox.IsChecked == false)
                {
                    ViewModel.LogSrcFilterModel.FilterText = "None";
                    ViewModel.SourceListInstance.SetFilterText(string.Empty);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void FilterKeyboard_Enter(object sender, object value)
        {
            // The typed text goes both to the view model's filter label and to the source list's
            // filter.
            string text = value.ToString();
            ViewModel.LogSrcFilterModel.FilterText = text;
            ViewModel.SourceListInstance.SetFilterText(text);
            filterkeyboard.Visibility = Visibility.Collapsed;
        }

        private void FilterKeyboard_Cancel(object sender)
        {
            PageModel.MasterKnobControl = null;
            filterkeyboard.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// On Knob Value Enter event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            MMS_Knob_Control knob = sender as MMS_Knob_Control;
            PageModel.MasterKnobControl = knob;

            if (knob.KnobValue != null)
            {
                // The keypad accepts values from 0 up to the number of logical sources.
                keypad.Input = Convert.ToInt16(knob.KnobValue);
                keypad.HeaderMsg = knob.Title.ToString();
                keypad.KnobMax = ViewModel.LogicalSourceListModel.Count;
                keypad.KnobMin = 0;
                keypad.ShowDialog();
            }
        }

        private void OnKnobValueSet(object sender, object Value)
        {
            MMS_Knob_Control knob = (MMS_Knob_Control)sender;
            // In filter mode, GetSourceInt steps from the knob's current index in the direction of
            // its turn. Nothing is written when no source is found.
            if (ViewModel.LogSrcFilterModel.IsFilter)
            {
                short source = short.MinValue;
                int index = Convert.ToInt32(knob.KnobValue);

                if (ViewModel.LogSrcFilterModel.GetSourceInt(knob.IsValueIncrease, index, out source))
                {
                    SetSourceValue(source);
                }
            }
            else
            {
                short srcid;
                // A hardware knob reports a step that is added to the current value: KnobValue 10
                // with Value -1 gives source 9. A software knob reports the target ID directly.
                if (knob.IsKnobHardware)
                {
                    short feederValue = Convert.ToInt16(Value);
                    srcid = Convert.ToInt16(Convert.ToInt16(knob.KnobValue) + feederValue);
                }
                else
                {
                    srcid = Convert.ToInt16(Value);
                }

                SetSourceValue(srcid);
            }

            if (PageModel.MasterKnobControl != knob) PageModel.MasterKnobControl = knob;
        }

        private void keypad_Enter(object sender, object Value)
        {
            // Dot input is ignored, but the master knob is cleared in either case.
            if (!MMSMasterHelper.IsDot(Value))
            {
                keypad = (SWR_Num_Input)sender;

                SetSourceValue(Convert.ToInt16(Value));

                keypad.Visibility = Visibility.Collapsed;
            }
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        ///  To deal with cancel event in numeric keypad
        /// </summary>
        /// <param name="sender">object source</param>
        private void keypad_Cancel(object sender)
        {
            keypad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// isDisplayed is reset here, so each call asks at most once and that one answer applies to
        /// every selected panel. Each write goes to the current AuxButton's shift level and button
        /// index in that panel's map.
        /// </summary>
        private void SetSourceValue(short newValue)
        {
            if (ViewModel.AuxButton != null)
            {
                isDisplayed = false;

                foreach (AuxPanelNameModel model in ViewModel.SelectedItems)
                {
                    IProperty property = null;
                    bool isAssigned = IsAssigned(model.Index, newValue, ViewModel.AuxButton.Index, out property);

                    // A source that is not yet used is written at once. A source already used
                    // needs the dialog; after the first dialog, DisplayConfirmationMessage returns
                    // the first answer without asking again.
                    if (!isAssigned || (isAssigned && DisplayConfirmationMessage()))
                    {
                        // Zeroing the slot that already held the source moves the source to the
                        // new button instead of leaving it mapped twice. If that slot is the
                        // current button itself, it is zeroed and then set again.
                        if (isAssigned && property != null)
                            property.Property = 0;
                        ViewModel.AuxButton.SetValue(model.Index, newValue);
                    }
                }
            }
        }

        /// <summary>
        /// Searches the target panel's button maps in the same group as the button (numbered or
        /// JSO). It returns the first shift level already holding val, with that property in prop.
        /// Shift levels with a null value are skipped, and the target's own slot is searched too.
        /// </summary>
        public bool IsAssigned(int auxIndex, short val, int auxButtonIndex, out IProperty prop)
        {
            prop = null;

            if (val == 0)
                return false;

            bool isJSO = auxButtonIndex >= 32;           // JSO 

            var aux = SystemResources.Frame.RemAuxMapButton.AuxBusPanelMaps[auxIndex].ButtonMaps;

            foreach (var auxmap in aux)
            {
                if (Validate(isJSO, auxmap.Name))
                {
                    foreach (var shift in auxmap.ShiftLevels)
                    {
                        if (shift.ButtonSourceID.Property != null && val == Convert.ToInt16(shift.ButtonSourceID.Property))
                        {
                            prop = shift.ButtonSourceID;
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        // check if the button name is JSO or remote aux buttons
        bool Validate(bool isJSO, string name)
        {
            // The group comes from the first run of digits in the name. For example, "Button 5"
            // gives 5 and falls in the numbered group, 33 falls in the JSO group, and a name with
            // no digits falls in neither.
            Match match = Regex.Match(name, @"\d+");
            if (match.Success)
            {
                int num = int.Parse(match.Value);
                return (isJSO && num > 32) || (!isJSO && num <= 32);
            }
            return false;
        }

        /// <summary>
        /// Shows the Yes/No dialog only on the first call after SetSourceValue resets isDisplayed;
        /// later calls return the stored answer.
        /// </summary>
        public bool DisplayConfirmationMessage()
        {
            if (!isDisplayed)
            {
                isDisplayed = true;
                string title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
                string message = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ButtonMappingChange").InnerText;
                Dialog_Box msgBox = new Dialog_Box(title, message, MessageBoxButton.YesNo);

                msgBox.Owner = Application.Current.MainWindow;
                msgBox.Topmost = true;
                msgBox.MMS_Icon = DialogBoxIcon.Info;
                msgBox.messageTextBox.FontSize = 16;
                msgBox.ShowDialog();

                // The dialog's answer is read from its Tag as a Windows Forms DialogResult.
                isConfirmed = (System.Windows.Forms.DialogResult)msgBox.Tag == System.Windows.Forms.DialogResult.Yes;
                return isConfirmed;
            }
            return isConfirmed;
        }

        #endregion

        public Eng_AuxButtonMap()
        {
            // Manually assign the ViewModel into page's DataContext
            this.DataContext = new EngAuxButtonMap_ViewModel();
            // The view model's constructor registers the new object as the shared instance. So
            // Instance returns that same object, and DataContext, ViewModel and PageModel all
            // refer to one view model.
            _viewModel = EngAuxButtonMap_ViewModel.Instance;

            InitializeComponent();

            // Subscribe event
            Subscribe();

            // keyboard-filtering
            filterkeyboard = new SWR_Keyboard_Input();
            filterkeyboard.Enter += FilterKeyboard_Enter;
            filterkeyboard.Cancel += FilterKeyboard_Cancel;
            filterkeyboard.Owner = Application.Current.MainWindow;

            keypad = new SWR_Num_Input();
            keypad.Enter += keypad_Enter;
            keypad.Cancel += keypad_Cancel;
            keypad.Owner = Application.Current.MainWindow;
            keypad.IsTrimEnabled = false;

            // SourceList and SourceKnob are created by InitializeComponent, so these assignments
            // must come after it. SelectedLogicalID depends on SourceListInstance being set.
            ViewModel.SourceListInstance = SourceList;
            ViewModel.KnobControls[0] = SourceKnob;
        }

        #region Properties

        // The PageModel will return EngAuxButtonMap_ViewModel as the view-model
        // associated with the page
        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            // Assigning anything other than an EngAuxButtonMap_ViewModel throws
            // InvalidCastException.
            protected set { _viewModel = (EngAuxButtonMap_ViewModel)value; }
        }

        // Added property that will return a view-model as EngAuxButtonMap_ViewModel
        public EngAuxButtonMap_ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        #endregion
    }
}
