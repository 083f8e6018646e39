/*
 * Code-behind for a macro run page that selects one entry of the view model's macro log and
 * scrolls the list so that entry shows. A selection can come from a knob, from a pop-up numeric
 * keypad, or from a toggle button on a log row. Each of these sets SelectedLogIndex, checks only
 * the entry whose Index matches, and calls BringSysSourceIntoView. The keypad is built once on
 * load. While it is open it mirrors the tapped knob's value through a KnobValueChanged
 * subscription. Two converters follow: one turns a macro status into a label, the other passes
 * bound values through as an array.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MMS_Master.CustomControls;
using MMS_Master.Pages;
using SharedEnums;


namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Macro run page (PageBase)
    /// </summary>
    public partial class Macro_Run : PageBase
    {
        /// <summary>
        /// Created once in OnLoaded and reused for every keypad session.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// Knob whose value the keypad is editing, set in OnExecuteKnobValueEnter. The Trim and
        /// StopUpdateTextInput handlers attach to and detach from its KnobValueChanged event.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob = null;

        public Macro_Run()
        {
            // DataContext is assigned before InitializeComponent, so bindings created while the
            // XAML loads find the view model already in place.
            DataContext = new MacroRunVM();
            InitializeComponent();
        }

        public override PageModelBase PageModel
        {
            get { return (MacroRunVM)DataContext; }
            // The cast means assigning anything other than a MacroRunVM throws
            // InvalidCastException.
            protected set { DataContext = (MacroRunVM)value; }
        }

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            _keypad = new SWR_Num_Input();
            // Keypad entry is limited to five characters.
            _keypad.CharLimit = 5;
            _keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
            _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
            _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
            _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            // With the main window as owner, the dialog opened by ShowDialog stays above it.
            _keypad.Owner = Application.Current.MainWindow;
            ((MacroRunVM)DataContext).KnobControls[0] = KnobControl_SystemIndex;
            Resubscribe();
         
		    // The handler detaches itself, so a later Loaded does not build a second keypad or
		    // repeat the subscriptions.
		    Loaded -= OnLoaded;
        }

        /// <summary>
        /// Paired with CleanUpResources: the view model subscribes first, then the base class runs
        /// its own resubscription.
        /// </summary>
        public override void Resubscribe()
        {
            MacroRunVM.Instance.Subscribe();
            base.Resubscribe();
        }

        public override void CleanUpResources()
        {
            MacroRunVM.Instance.Unsubscribe();
            base.CleanUpResources();
        }
        
        /// <summary>
        /// Called when the keypad entry is confirmed. For example, "7" sets SelectedLogIndex to 7,
        /// checks the entry with Index 7 and unchecks the rest. The keypad is then hidden and the
        /// master knob cleared.
        /// </summary>
        private void keypad_Enter(object sender, object value)
        {
            int index = Convert.ToInt32(value);
            MacroRunVM.Instance.SelectedLogIndex = index;
            for (int i = 0; i < MacroRunVM.Instance.MacroLog.Count(); i++)
            {
                // Every entry is rewritten, so at most one stays checked; if no Index matches, all
                // end up unchecked.
                MacroRunVM.Instance.MacroLog[i].IsChecked = ((MacroRunVM.Instance.MacroLog[i].Index == index) ? true : false);
            }
			BringSysSourceIntoView(index);

            _keypad.Visibility = Visibility.Hidden;
            PageModel.MasterKnobControl = null;
        }

        private void keypad_Cancel(object sender)
        {
            try
            {
                _keypad.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// If the keypad reports IsUpdateStopAwhile, knob mirroring is attached again. The typed
        /// value is then applied as a selection, the same way Enter applies it.
        /// </summary>
        protected void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                if (_keypad.IsUpdateStopAwhile)
                {
                    _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                }
                // A bare dot cannot be converted to an int, so selection waits until a number is
                // present.
                if (!MMSMasterHelper.IsDot(Value))
                {
                    int index = Convert.ToInt32(Value);
                    MacroRunVM.Instance.SelectedLogIndex = index;
                    for (int i = 0; i < MacroRunVM.Instance.MacroLog.Count(); i++)
                    {
                        MacroRunVM.Instance.MacroLog[i].IsChecked = ((MacroRunVM.Instance.MacroLog[i].Index == index) ? true : false);
                    }
                    BringSysSourceIntoView(index);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Pushes the knob's new value into the keypad text, so turning the knob while the keypad
        /// is open updates the number shown.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Detaches knob mirroring; OnKeypad_Trim attaches it again when IsUpdateStopAwhile is set.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Applies the knob's value as the selected log index and makes this knob the page's master
        /// knob.
        /// </summary>
        private void OnSystemIndexKnobValueSet(object sender, object Value)
        {
            var senderKnobControl = (MMS_Knob_Control)sender;
            if (senderKnobControl != null)
            {
                int index = Convert.ToInt32(Value);
                MacroRunVM.Instance.SelectedLogIndex = index;
                for (int i = 0; i < MacroRunVM.Instance.MacroLog.Count(); i++)
                {
                    MacroRunVM.Instance.MacroLog[i].IsChecked = ((MacroRunVM.Instance.MacroLog[i].Index == index) ? true : false);
                }
                BringSysSourceIntoView(index);

                // The master knob is reassigned only when it changes.
                if (PageModel.MasterKnobControl != senderKnobControl)
                {
                    PageModel.MasterKnobControl = senderKnobControl;
                }
            }
        }

        /// <summary>
        /// Estimates row positions by assuming 13 rows fill the viewport. Both branches scroll so
        /// the row's estimated bottom edge meets the viewport's bottom. For example, with a 260
        /// viewport each row is 20, and the 20th item gives val 400. From offset 0, 400 &gt;= 260,
        /// so it scrolls to 140. If no item matches, val covers every row and the list scrolls
        /// toward its end.
        /// </summary>
        private void BringSysSourceIntoView(int index)
        {
            try
            {
                ScrollViewer sr = (ScrollViewer)this.FindName("scrollMacroList");
                ItemsControl sList = (ItemsControl)this.FindName("MacroRunLogList");

                if (sr != null)
                {
                    double val = 0;
                    foreach (MacroLogModel item in sList.ItemsSource)
                    {
                        // Rows are counted up to and including the match, so val is the bottom
                        // edge of the matched row.
                        val += sr.ViewportHeight / 13.0;

                        if (item.Index.Equals(index))
                            break;
                    }
                    if ((val - sr.ViewportHeight) < sr.VerticalOffset)
                        sr.ScrollToVerticalOffset(val - sr.ViewportHeight);
                    else if (val >= sr.ViewportHeight + sr.VerticalOffset)
                        sr.ScrollToVerticalOffset(val - sr.ViewportHeight);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);                
            }
        }

        /// <summary>
        /// Copies the tapped knob's value, limits and tag into the keypad and opens it modally.
        /// ShowDialog blocks until the keypad closes, so mirroring is subscribed only for that
        /// span. If KnobValue is null, no keypad opens, but the knob still becomes the master.
        /// </summary>
        private void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _currentKeypadKnob = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = _currentKeypadKnob;
                if (_currentKeypadKnob.KnobValue != null)
                {
                    _keypad.Input = _currentKeypadKnob.KnobValue;
                    _keypad.HeaderMsg = "Scroll Run Log";
                    _keypad.Tag = _currentKeypadKnob.Tag;
                    _keypad.KnobMax = _currentKeypadKnob.KnobValueMax;
                    _keypad.KnobMin = _currentKeypadKnob.KnobValueMin;
                    _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                    _keypad.ShowDialog();
                    _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies the number and name of the RegisterItem passed as the command parameter into the
        /// view model. A parameter of another type gives null, and the resulting exception is
        /// logged.
        /// </summary>
        private void ExecuteRegisterPopUpSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                Register.RegisterItem SelectedItem = e.Parameter as Register.RegisterItem;
                MacroRunVM.Instance.MasterRegisterPopUpNumber = SelectedItem.RegisterNumber;
                MacroRunVM.Instance.MasterRegisterPopUpName = SelectedItem.RegisterName;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            } 
        }

        private void SelectMacroLogEntry( object sender, System.Windows.RoutedEventArgs e )
        {
            MMS_Toggle_Button senderCBox = sender as MMS_Toggle_Button;
            // The toggle button's Value holds the log index of its row.
            var index = Convert.ToInt32(senderCBox.Value);
            MacroRunVM.Instance.SelectedLogIndex = index;
            for (int i = 0; i < MacroRunVM.Instance.MacroLog.Count(); i++)
            {
                MacroRunVM.Instance.MacroLog[i].IsChecked = ((MacroRunVM.Instance.MacroLog[i].Index == index) ? true : false);
            }
            BringSysSourceIntoView(index);
        }
    }

    /// <summary>
    /// MacroStateConverter (IValueConverter)
    /// </summary>
    public sealed class MacroStateConverter : IValueConverter
    {
        /// <summary>
        /// macroStatusLoad is shown as "Play". Any status not listed falls back to "Stop".
        /// </summary>
        public string GetStatusLabel(eMacroStatus type)
        {
            switch (type)
            {
                case eMacroStatus.macroStatusStop:
                    return "Stop";
                case eMacroStatus.macroStatusLoad:
                    return "Play";
                case eMacroStatus.macroStatusPause:
                    return "Pause";
            }
            return "Stop";
        }

        /// <summary>
        /// An invalid value returns the boolean false rather than a label. The string form is
        /// parsed as an enum name or number, so "macroStatusPause" becomes "Pause". A parse failure
        /// is logged, and false is returned.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!Converters.IsValueValid(value))
                return false;

            try
            {
                var state = (eMacroStatus)Enum.Parse(typeof(eMacroStatus), value.ToString());
                return (GetStatusLabel(state));
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns an array holding Binding.DoNothing rather than Binding.DoNothing itself.
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// ListConverter (IMultiValueConverter)
    /// </summary>
    public class ListConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns a new array with the same elements, so later changes to the incoming array
            // do not alter the result.
            return ((object[])(values.Clone()));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: no values are pushed back to the sources.
            return null;
        }
    }
}
