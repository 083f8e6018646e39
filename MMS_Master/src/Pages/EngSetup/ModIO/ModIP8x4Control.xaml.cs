/*
 * Code-behind for a page where a knob or a popup numeric keypad picks a system index, which the
 * view model selects and the page then scrolls into view. The constructor makes the view model the
 * DataContext and prepares one keypad that is reused for every entry. OnLoaded then hands the knob
 * to the view model. Knob sets, keypad Enter and keypad Trim all end in ExecuteCmdSelectInput
 * followed by BringSysSourceIntoView. While the keypad is open, knob value changes are mirrored
 * into its text through a handler that is attached and detached as live updating starts and stops.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using LogNut;

using MMS_Master.CustomControls;
using MMS_Master.Models.EngSetup;
using MMS_Master.ViewModels.EngSetup.ModIO;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    /// <summary>
    /// Interaction logic for ModIP8x4Control.xaml
    /// </summary>
    public partial class ModIP8x4Control : PageBase
    {
        /// <summary>
        /// Knob that opened the keypad; kept so the Trim and stop-update handlers attach or detach
        /// the mirroring handler on that same knob.
        /// </summary>
        MMS_Knob_Control _currentKeypadKnob = null;
        SWR_Num_Input _keypad = null;

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public ModIP8x4Control()
        {
            // DataContext is set first, so ViewModel and PageModel, which both cast it back, are
            // usable as soon as the XAML is loaded.
            this.DataContext = new ModIP8x4ControlVM();

            // A single keypad window is created here and reused for every entry; input is capped
            // at five characters, its events route to the handlers below, and it is owned by the
            // main window.
            _keypad = new SWR_Num_Input();
            _keypad.CharLimit = 5;
            _keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            _keypad.Owner = App.Current.MainWindow;

            InitializeComponent();
        }

        /// <summary>
        /// Override "OnLoaded" method, for INTERNAL use only
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //Set related UI knob controls to the respective viewmodel knobs arrays
                ViewModel.KnobControls[0] = this.KnobControl_SystemIndex;

                // The knob is registered with the view model before base.OnLoaded runs; the
                // handler then unhooks itself so it runs only once.
                base.OnLoaded(sender, e);
                
                //Unhook the OnLoaded event (no longer needed)
                this.Loaded -= OnLoaded;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Properties

        public override PageModelBase PageModel
        {
            get
            {
                // The setter throws InvalidCastException for a non-null model of any other type.
                return (ModIP8x4ControlVM)this.DataContext;
            }
            protected set
            {
                this.DataContext = (ModIP8x4ControlVM)value;
            }
        }

        public override void Resubscribe()
        {
            // The view model resubscribes before the base page does; CleanUpResources mirrors this
            // by disposing the view model before base cleanup.
            ViewModel.Subscribe();
            base.Resubscribe();
        }

        public override void CleanUpResources()
        {
            ViewModel.Dispose();
            base.CleanUpResources();
        }

        /// <summary>
        /// ViewModel
        /// </summary>
        public ModIP8x4ControlVM ViewModel
        {
            get
            {
                return (ModIP8x4ControlVM)this.DataContext;
            }
        }

        #endregion // Properties

        #region Methods

        #region File Ops

        private void FileOps_Ctrl_ReturnToMenuEvent(object sender, EventArgs e)
        {
            try
            {
                // Leaving file operations restores the IP configuration view and board buttons,
                // hides both file-ops panels and resets the grid width to 1000.
                ViewModel.IPConfigVisibility = Visibility.Visible;
                ViewModel.FileOpsVisibility = Visibility.Collapsed;
                ViewModel.BoardButtonsVisibility = Visibility.Visible;
                ViewModel.BulkConfigFileOpsVisibility = Visibility.Collapsed;
                ViewModel.GridWidth = 1000;
            }
            catch(Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion // File Ops

        #region Event Handlers

        private void FileOps_Ctrl_ImportFileEvent(object sender, EventArgs e)
        {
            try
            {
                // The file path arrives as the sender; a sender that is not a string passes null
                // to ImportFile.
                ViewModel.ImportFile(sender as string);
            }
            catch(Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void BringSysSourceIntoView(int index)
        {
            try
            {
                // The SFP toggle picks which named scroll viewer and list to position; if the
                // scroll viewer is not found, no scrolling happens.
                var sysSrcScrollViewer = null as ScrollViewer;
                var videoIoIpItemsCtrl = null as ItemsControl;
                if (ViewModel.IsCheckedSFPs)
                {
                    sysSrcScrollViewer = this.FindName("scrollSFPList") as ScrollViewer;
                    videoIoIpItemsCtrl = this.FindName("VideoIOSFPList") as ItemsControl;
                }
                else
                {
                    sysSrcScrollViewer = this.FindName("scrollVideoIOIPList") as ScrollViewer;
                    videoIoIpItemsCtrl = this.FindName("VideoIOIPList") as ItemsControl;
                }

                if (sysSrcScrollViewer != null)
                {
                    double selectedOffset = 0;
                    // Every item counts as a quarter of the viewport tall, and the sum stops at
                    // the item whose SystemIndex matches, so selectedOffset is that item's bottom
                    // edge; with no match it is the full list height.
                    foreach (var item in videoIoIpItemsCtrl.ItemsSource)
                    {
                        selectedOffset = selectedOffset + sysSrcScrollViewer.ViewportHeight / 4;
                        if (((VideoIPControlModel)item).SystemIndex.Equals(index))
                        {
                            break;
                        }
                    }
                    // Both branches align the item's bottom with the viewport's bottom. Example
                    // with ViewportHeight 400 and VerticalOffset 0: item 6 gives 600, which is at
                    // least 400, so the viewer scrolls to 200 and shows items 3 to 6. Item 3 gives
                    // 300, and 300 - 400 < 0 takes the first branch with a target of -100.
                    if (selectedOffset - sysSrcScrollViewer.ViewportHeight < sysSrcScrollViewer.VerticalOffset)
                        sysSrcScrollViewer.ScrollToVerticalOffset(selectedOffset - sysSrcScrollViewer.ViewportHeight);
                    else if(selectedOffset >= (sysSrcScrollViewer.ViewportHeight + sysSrcScrollViewer.VerticalOffset))
                        sysSrcScrollViewer.ScrollToVerticalOffset(selectedOffset - sysSrcScrollViewer.ViewportHeight);
                }
            }
            catch(Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region System Index Knob

        protected void OnSystemIndexKnobValueSet(object sender, object Value)
        {  
            // The direct cast throws for a sender of another type; the null check only catches a
            // null sender.
            MMS_Knob_Control knobControl = (MMS_Knob_Control)sender;
            if (knobControl != null)
            {
                var index = Convert.ToInt32(Value);
                // An unchanged index is ignored, so a repeated knob value triggers no selection or
                // scroll; otherwise the knob also becomes the master knob.
                if (index == ViewModel.SelectedSystemIndex) return;
                ViewModel.ExecuteCmdSelectInput(index);

                //Bring the input source into view in case a scroll is necessary
                BringSysSourceIntoView(index);

                if (PageModel.MasterKnobControl != knobControl)
                {
                    PageModel.MasterKnobControl = knobControl;                    
                }
            }
        }

        protected void OnExecuteKnobValueEnter(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                _currentKeypadKnob = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = _currentKeypadKnob;

                if (_currentKeypadKnob.KnobValue != null)
                {
                    // The keypad opens seeded with the knob's value, tag and range; a knob with no
                    // value opens no keypad.
                    _keypad.Input = _currentKeypadKnob.KnobValue;
                    _keypad.HeaderMsg = "System Index";
                    _keypad.Tag = _currentKeypadKnob.Tag;
                    _keypad.KnobMax = _currentKeypadKnob.KnobValueMax;
                    _keypad.KnobMin = _currentKeypadKnob.KnobValueMin;
                    // While the keypad is open, knob turns are mirrored into the keypad text.
                    // OnStopUpdateTextInput or closing the keypad removes this handler.
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    // ShowDialog blocks until the keypad closes, and the handler is removed right
                    // after, so the next opening does not add a second copy.
                    _keypad.ShowDialog();
                    _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
            }
            catch(Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void keypad_Enter(object sender, object value)
        {
            // Unlike the knob path, Enter does not skip an unchanged index; it reselects, scrolls,
            // hides the keypad and clears the master knob.
            int index = Convert.ToInt32(value);

            ViewModel.ExecuteCmdSelectInput(index);
            //Bring the input source into view in case a scroll is necessary
            BringSysSourceIntoView(index);
            _keypad.Visibility = Visibility.Collapsed;

            //De-select the master knob
            PageModel.MasterKnobControl = null;
        }

        void keypad_Cancel(object sender)
        {
            try
            {
                // Cancel only hides the keypad; the selection and master knob stay as they were.
                _keypad.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Keypad

        protected void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                //After stop updating and trimming text boxes need event hook
                if (_keypad.IsUpdateStopAwhile)
                {
                    // OnStopUpdateTextInput detached the mirroring handler; once the keypad
                    // reports it has paused updating, Trim attaches it again so knob turns show in
                    // the keypad once more.
                    _currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
                //Ignore the '.'
                if (!MMSMasterHelper.IsDot(Value))
                {
                    // Values other than a dot are converted to int and applied at once, in the
                    // same select-then-scroll order as the knob and Enter paths.
                    int index = Convert.ToInt32(Value);

                    //Update the corresponding viewmodel property to update the Description
                    ViewModel.SelectedSystemIndex = index;

                    ViewModel.ExecuteCmdSelectInput(index);
                    //Bring the input source into view in case a scroll is necessary
                    BringSysSourceIntoView(index);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Update Keypad updated value
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="value">New value</param>
        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                // Each knob change is written into the keypad as its ToString text.
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                // Detaches the mirroring when the keypad pauses updates; OnKeypad_Trim attaches it
                // again.
                _currentKeypadKnob.KnobValueChanged -= new MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            }
            catch(Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #endregion

        #endregion // Event Handlers

        #endregion // Methods
    }
}
