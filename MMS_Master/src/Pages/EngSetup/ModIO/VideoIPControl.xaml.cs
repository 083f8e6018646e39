/*
 * Code-behind for a page that selects a video IO system index, either by turning a knob control or
 * by typing into a popup numeric keypad. Every chosen value goes through GetAlteredIndex, then to
 * the view model's ExecuteCmdSelectInput, and BringSysSourceIntoView scrolls the matching row into
 * view. The keypad is built once in the constructor and reused. While it is open, knob value
 * changes are echoed into its text. The keypad's StopUpdateTextInput and Trim events detach and
 * reattach that echo. The view model is the DataContext, and every view model access reads it back
 * through a cast.
 */
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Models;
using MMS_Master.Models.EngSetup;
using MMS_Master.ViewModels.EngSetup.ModIO;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    public partial class VideoIPControl : PageBase
    {
        #region Declarations
        public VideoIPControl()
        {
            // Set before InitializeComponent so XAML bindings resolve against the view model from
            // the start; the ViewModel property reads DataContext, so replacing it later changes
            // what every handler talks to.
            DataContext = new VideoIPControlVM();

            // One keypad instance serves every entry on this page; its Enter, Cancel, Trim and
            // StopUpdateTextInput events drive the selection logic below.
            _keypad = new SWR_Num_Input();
            _keypad.CharLimit = 5;
            _keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            _keypad.Owner = Application.Current.MainWindow;

            InitializeComponent();
        }
        #endregion

        #region Overriden Functions
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only slot 0 of KnobControls is assigned, and it is filled before base.OnLoaded
                // runs.
                ViewModel.KnobControls[0] = KnobControl_SystemIndex;
                
                base.OnLoaded(sender, e);

                // Detaching from Loaded keeps a later Loaded event from running this setup a
                // second time.
                Loaded -= OnLoaded;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private MMS_Knob_Control _currentKeypadKnob = null;
        private SWR_Num_Input _keypad = null;

        #endregion

        #region PageModel Connections 

        /// <summary>
        /// The setter casts to VideoIPControlVM, so assigning any other PageModelBase type throws
        /// InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel { get { return ViewModel; } protected set { DataContext = (VideoIPControlVM)value; } }

        /// <summary>
        /// Re-attaches the view model and the shared VideoIO_FileOps singleton before the base
        /// class; CleanUpResources undoes both.
        /// </summary>
        public override void Resubscribe()
        {
            ViewModel.Subscribe();
            VideoIO_FileOps.Instance.Resubscribe();

            base.Resubscribe();
        }

        public override void CleanUpResources()
        {
            ViewModel.Dispose();
            VideoIO_FileOps.Instance.CleanUpResources();

            base.CleanUpResources();
        }

        public VideoIPControlVM ViewModel { get { return (VideoIPControlVM)DataContext; } }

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
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void FileOps_Ctrl_ImportFileEvent(object sender, EventArgs e)
        {
            try
            {
                // The file path arrives as the sender; a non-string sender reaches ImportFile as
                // null.
                ViewModel.ImportFile(sender as string);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void BringSysSourceIntoView(int index)
        {
            try
            {
                // Row positions are estimated, not measured: each row counts as a fraction of the
                // viewport height, and the sum is the estimated bottom edge of the target row.
                ScrollViewer scroller;
                ItemsControl itemsControl;

                if (ViewModel.IsCheckedSFPs)
                {
                    scroller = (ScrollViewer)FindName("scrollSFPList");
                    itemsControl = (ItemsControl)FindName("VideoIOSFPList");
                }
                else
                {
                    scroller = (ScrollViewer)FindName("scrollVideoIOIPList");
                    itemsControl = (ItemsControl)FindName("VideoIOIPList");
                }

                if (scroller != null)
                {
                    double remainingHeight = 0.0;
                    // Starts at a quarter of the viewport per row and switches to a half once a
                    // JPEG XS row is seen; it is never reset, so every later row also counts as a
                    // half.
                    int jpegXSAdjustment = 4;
                    foreach (VideoIPControlModel source in itemsControl.ItemsSource)
                    {
                        if (source.SupportsJPEGXS)
                            jpegXSAdjustment = 2;

                        remainingHeight = remainingHeight + scroller.ViewportHeight / jpegXSAdjustment;
                        // If no row matches, the sum covers the whole list and the scroll goes to
                        // the end.
                        if (source.SystemIndex.Equals(index))
                        {
                            break;
                        }
                    }

                    // Both branches put the row's estimated bottom at the viewport's bottom.
                    // Example with viewport 400 and four-per-viewport rows: a 6th-row target gives
                    // 600. At offset 0, 600 is at least 400, so it scrolls to 200. At offset 500,
                    // a 3rd-row target gives 300, and -100 is less than 500, so it scrolls up.
                    if ((remainingHeight - scroller.ViewportHeight) < scroller.VerticalOffset)
                        scroller.ScrollToVerticalOffset(remainingHeight - scroller.ViewportHeight);
                    else if (remainingHeight >= (scroller.ViewportHeight + scroller.VerticalOffset))
                        scroller.ScrollToVerticalOffset(remainingHeight - scroller.ViewportHeight);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnSystemIndexKnobValueSet(object sender, object Value)
        {
            // A direct cast throws for a sender that is not a knob, so the null check only catches
            // a null sender.
            MMS_Knob_Control knob = (MMS_Knob_Control)sender;
            if (knob != null)
            {
                int iValue = Convert.ToInt32(Value);
                // The raw knob value is compared with the current selection before adjustment, so
                // turning to the already selected index does nothing.
                if (iValue == ViewModel.SelectedSystemIndex) return;
                iValue = GetAlteredIndex(iValue);
                ViewModel.ExecuteCmdSelectInput(iValue);
                BringSysSourceIntoView(iValue);

                // The knob that was last turned becomes the page's master knob.
                if (PageModel.MasterKnobControl != knob)
                {
                    PageModel.MasterKnobControl = knob;
                }
            }
        }

        private int GetAlteredIndex(int value)
        {
            // Direction comes from comparing with the current selection: a value at or above it is
            // treated as stepping up, below it as stepping down.
            int iValue = value;

            if (ViewModel.SelectedSystemIndex <= iValue)
            {
                if (ViewModel.IsCheckedInputs)
                {
                    // Stepping up into the range above InputMax16x8 up to NumberOfVideoIOInput16x8
                    // jumps past it. Otherwise the value is capped at InputMax8x4. With limits 16
                    // and 24, a value of 17 becomes 25. The jump result is not checked against the
                    // cap.
                    if (iValue > SystemResources.Frame.ResourceModel.InputMax16x8 && iValue <= SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8)
                    {
                        iValue = SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 + 1;
                    }
                    else if (iValue > SystemResources.Frame.ResourceModel.InputMax8x4)
                    {
                        iValue = SystemResources.Frame.ResourceModel.InputMax8x4;
                    }
                }
                else if (ViewModel.IsCheckedOutputs)
                {
                    if (iValue > SystemResources.Frame.ResourceModel.OutputMax16x8 && iValue <= SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8)
                    {
                        iValue = SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + 1;
                    }
                    else if (iValue > SystemResources.Frame.ResourceModel.OutputMax8x4)
                    {
                        iValue = SystemResources.Frame.ResourceModel.OutputMax8x4;
                    }
                }
                else
                {
                    // With neither inputs nor outputs checked, the output limits apply.
                    if (iValue > SystemResources.Frame.ResourceModel.OutputMax16x8 && iValue <= SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8)
                    {
                        iValue = SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 + 1;
                    }
                    else if (iValue > SystemResources.Frame.ResourceModel.OutputMax8x4)
                    {
                        iValue = SystemResources.Frame.ResourceModel.OutputMax8x4;
                    }

                    if (ViewModel.IsJPEGXSBoard(ViewModel.currentVideoBoard))
                    {
                        // On a JPEG XS board, stepping up adds 3 after the range checks.
                        iValue = iValue + 3;
                    }
                }
            }
            else
            {
                if (ViewModel.IsCheckedInputs)
                {
                    // Stepping down into the skipped range snaps to its lower edge. With limits 16
                    // and 24, a value of 20 becomes 16.
                    if (iValue > SystemResources.Frame.ResourceModel.InputMax16x8 && iValue <= SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8)
                    {
                        iValue = SystemResources.Frame.ResourceModel.InputMax16x8;
                    }
                }
                else if (ViewModel.IsCheckedOutputs)
                {
                    if (iValue > SystemResources.Frame.ResourceModel.OutputMax16x8 && iValue <= SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8)
                    {
                        iValue = SystemResources.Frame.ResourceModel.OutputMax16x8 ;
                    }
                }
                else
                {
                    if (iValue > SystemResources.Frame.ResourceModel.OutputMax16x8 && iValue <= SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8)
                    {
                        iValue = SystemResources.Frame.ResourceModel.OutputMax16x8;
                    }

                    if (ViewModel.IsJPEGXSBoard(ViewModel.currentVideoBoard))
                    {
                        // On a JPEG XS board, stepping down subtracts 3 unless the value is a
                        // multiple of 8: 13 becomes 10, 16 stays 16.
                        if (iValue % 8 != 0)
                            iValue = iValue - 3;
                    }
                }
            }

            return iValue;
        }

        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // An as-cast; a null knob fails at the KnobValue read, and the exception is
                // logged.
                _currentKeypadKnob = (sender as MMS_Knob_Control);
                PageModel.MasterKnobControl = _currentKeypadKnob;

                if (_currentKeypadKnob.KnobValue != null)
                {
                    // The keypad is seeded with the knob's current value, tag and min/max range.
                    _keypad.Input = _currentKeypadKnob.KnobValue;
                    _keypad.HeaderMsg = "System Index";
                    _keypad.Tag = _currentKeypadKnob.Tag;
                    _keypad.KnobMax = _currentKeypadKnob.KnobValueMax;
                    _keypad.KnobMin = _currentKeypadKnob.KnobValueMin;
                    // ShowDialog blocks until the keypad closes, so knob changes are echoed into
                    // the keypad only while it is open and are detached right after.
                    _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                    _keypad.ShowDialog();
                    _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Has no try/catch, so a non-numeric value throws to the caller. Unlike the knob handler,
        /// it does not skip a value equal to the current selection.
        /// </summary>
        private void keypad_Enter(object sender, object value)
        {
            int iValue = Convert.ToInt32(value);
            iValue = GetAlteredIndex(iValue);
            ViewModel.ExecuteCmdSelectInput(iValue);
            BringSysSourceIntoView(iValue);
            _keypad.Visibility = Visibility.Collapsed;
            // Clearing the master knob ends knob focus after a confirmed entry; Cancel only hides
            // the keypad.
            PageModel.MasterKnobControl = null;
        }

        private void keypad_Cancel(object sender)
        {
            try
            {
                _keypad.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                // If the keypad reports that echo updates were paused through
                // OnStopUpdateTextInput, the knob-to-keypad echo is reattached here.
                if (_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += (OnKeypadTextInputUpdated);
                }

                // A dot is skipped, since it cannot convert to an index.
                if (!MMSMasterHelper.IsDot(Value))
                {

                    int iValue = Convert.ToInt32(Value);
                    iValue = GetAlteredIndex(iValue);
                    // The selected index is set before the select command, so the next
                    // GetAlteredIndex call uses this value as its direction reference.
                    ViewModel.SelectedSystemIndex = iValue;
                    ViewModel.ExecuteCmdSelectInput(iValue);
                    BringSysSourceIntoView(iValue);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                // Mirrors the knob's new value into the keypad text; a null value throws, and the
                // exception is logged.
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
                // Detaches the echo so typed input is not overwritten by knob changes; Trim
                // reattaches it.
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion
    }
}
