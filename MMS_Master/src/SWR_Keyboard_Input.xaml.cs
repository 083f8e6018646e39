/*
 * Runs an on-screen keyboard window that edits one text value in its text box and hands the result
 * to whoever listens to the Enter event. A caller sets Input, and optionally HeaderMsg, Type and
 * InputLimit, then shows the window. The key buttons, the physical keyboard and the context menu
 * all edit Text_Input. Every change passes through OnTextChanged, which strips blocked characters
 * and trims the text to the limit. On each of the three Enter paths the text is checked against
 * the reserved names and blocked characters, then either reported in an error dialog or raised
 * through Enter, and the box is cleared. Closing only hides the window, so one instance can be
 * reused until CloseDialog is called.
 */
using LogNut;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MMS_Master
{
    public partial class SWR_Keyboard_Input : Window, INotifyPropertyChanged
    {
        #region Delegates
        /// <summary>
        /// Raised with the accepted text when Enter is pressed and the text passes the
        /// reserved-name and blocked-character checks; it is not raised when an error dialog is
        /// shown.
        /// </summary>
        public delegate void EnterEventHandler(object sender, object Value);
        public event EnterEventHandler Enter;

        /// <summary>
        /// Raised by the Cancel key just before the window collapses; the sender is this window.
        /// </summary>
        public delegate void CancelEventHandler(object sender);
        public event CancelEventHandler Cancel;
        #endregion Delegates
        #region Fields

        /// <summary>
        /// Holds the value the keyboard was opened with, which is what Undo restores. Every Enter
        /// attempt overwrites it with the typed text, even one that is then rejected.
        /// </summary>
        private object input;
        /// <summary>
        /// Maximum text length; zero or a negative value means OnTextChanged applies no limit.
        /// </summary>
        private int inputLimit;
        private string headerMsg;
        private string type;
        private bool isCapsLock;
        private bool isShift;
        /// <summary>
        /// False by default, so OnClosing turns a close into a hide; only CloseDialog sets it
        /// before closing for real.
        /// </summary>
        private bool closeDialog = false;
        private bool isSpecialCharAllow = true;
        private bool isSpecialStringAllow = true;

        /// <summary>
        /// Windows virtual-key code for Caps Lock, sent through keybd_event when the on-screen Caps
        /// Lock key is pressed.
        /// </summary>
        private const byte CAPS_LOCK = 0x14;

        /// <summary>
        /// Characters that are stripped from the text box as they appear and rejected on Enter, but
        /// only while isSpecialCharAllow is false.
        /// </summary>
        private static char[] CHARS_SPECIAL = { ':', '/', '\\', '?', '<', '>', '*', '|', '¦', '"', '%' };
        /// <summary>
        /// Rejected on Enter only when the whole text equals one of these, ignoring case, and
        /// isSpecialStringAllow is false. For example, "COM1" is rejected but "com10" is accepted.
        /// </summary>
        private static string[] STRS_SPECIAL =  { "com1", "com2", "com3", "com4", "com5", "com6", "com7", "com8", "com9"
                                                , "lpt1", "lpt2", "lpt3", "lpt4", "lpt5", "lpt6", "lpt7", "lpt8", "lpt9"
                                                , "con", "nul", "prn"};



        #endregion Fields

        #region Properties
        public object Input
        {
            get { return input; }
            // Setting Input loads the value into the text box and selects all of it, so the first
            // key typed replaces the old value.
            set {
                input = value;
                init();
            }
        }

        /// <summary>
        /// Read by OnTextChanged on every change; raising it does not trim text that is already in
        /// the box until the next edit.
        /// </summary>
        public int InputLimit
        {
            get { return inputLimit; }
            set { inputLimit = value; }
        }

        public string HeaderMsg
        {
            get { return headerMsg; }
            set
            {
                headerMsg = value;
                SetHeaderMsg(headerMsg);
            }
        }
        /// <summary>
        /// Type must not be null, because Equals is called on it. Only "eDPM" swaps the background
        /// brush and the text box style from application resources; any other value leaves the look
        /// unchanged.
        /// </summary>
        public string Type {
            get { return type; }
            set
            {
                type = value;
                if (type.Equals("eDPM"))
                {
                    Background = (System.Windows.Media.Brush)Application.Current.Resources["eDPMPanelColor"];
                    Text_Input.Style = (Style)Application.Current.FindResource("eDPMTextBoxStyle");
                }
            }
        }
        /// <summary>
        /// Raises PropertyChanged so that bindings, such as the Caps Lock toggle, follow the real
        /// keyboard state read by SetCapsLock.
        /// </summary>
        public bool IsCapsLock
        {
            get { return isCapsLock; }
            set
            {
                isCapsLock = value;
                OnPropertyChanged("IsCapsLock");
            }
        }
        public bool IsShift
        {
            get { return isShift; }
            set
            {
                isShift = value;
                OnPropertyChanged("IsShift");
            }
        }

        /// <summary>
        /// A public setter for the same flag that CloseDialog sets; when it is true, the next close
        /// is not turned into a hide.
        /// </summary>
        public bool CloseDialogFlag
        {
            get { return closeDialog; }
            set { closeDialog = value; }
        }

        public bool IsSpecialCharAllow
        {
            get { return isSpecialCharAllow; }
            set { isSpecialCharAllow = value; }
        }

        public bool IsSpecialStringAllow
        {
            get { return isSpecialStringAllow; }
            set { isSpecialStringAllow = value; }
        }
        
        #endregion Properties

        /// <summary>
        /// InitializeComponent must run first, because the key pad and this.Height/Width come from
        /// the XAML. Any failure, such as a missing main window, is logged and leaves the window
        /// uncentred.
        /// </summary>
        public SWR_Keyboard_Input()
        {
            try
            {
                this.InitializeComponent();
                // A key marks its own mouse-up handled when it clicks, so the key pad takes handled
                // ones too: after each key the focus goes back to the text box.
                key_pad.AddHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(OnMouseButtonUp), true);
                // Centres on the main window. For example, a main window of height 800 at Top 0
                // and a dialog height of 480 give Top = 0 + 400 - 240 = 160.
                Top = Application.Current.MainWindow.Top + ((Application.Current.MainWindow.Height / 2) - (this.Height / 2));
                Left = Application.Current.MainWindow.Left + ((Application.Current.MainWindow.Width / 2) - (this.Width / 2));
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            
        }

        #region Text_Input
        //this method is used to set cursor in the text box.
        private void OnTextBoxMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TextBox textBox = sender as TextBox;
                Point point = e.GetPosition(textBox);
                Double hzOffset = textBox.Margin.Left;
                point.X += hzOffset;
                // Passing false as the second argument returns -1 when the click is not over a
                // character, for example to the right of the last one.
                int charIndex = textBox.GetCharacterIndexFromPoint(point, false);
                if (Text_Input.Text != "" && charIndex >= 0)
                {
                    Text_Input.CaretIndex = charIndex;//set cursor at mouse pointer
                }
                else if (Text_Input.Text != "" && charIndex == -1)
                {
                    // A click past the text snaps to the nearest character and puts the caret
                    // after it. For example, clicking right of "abc" snaps to index 2, and the
                    // caret goes to 3.
                    charIndex = textBox.GetCharacterIndexFromPoint(point, true);
                    Text_Input.CaretIndex = charIndex + 1;
                }
                Text_Input.Focus();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //this method is used to focus text box after clicking any button.
        private void OnMouseButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Marking the event handled keeps the mouse-up from going further once focus has
                // been returned to the text box.
                Text_Input.Focus();
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnMouseButtonUpForEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Mouse-up twin of the button_enter case, with the same checks. It also refocuses
                // the box and marks the event handled.
                input = Text_Input.Text;
                // The reserved-name check runs before the character check, so text that fails both
                // shows only the reserved-name message.
                if (ContainsAnyOf(Text_Input.Text, STRS_SPECIAL) && !isSpecialStringAllow)
                {
                    ShowErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ReservedNamesNotAllowed").InnerText);
                }
                else if (Text_Input.Text.IndexOfAny(CHARS_SPECIAL) >= 0 && !isSpecialCharAllow)
                {
                    ShowErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/IllegalCharsNotAllowed").InnerText);
                }
                else
                {
                    if (Enter != null)
                        Enter(this, input);
                }
                // The box is cleared whether the text was accepted or rejected, so a rejected
                // entry has to be typed again.
                Text_Input.Text = "";
                Text_Input.Focus();
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        //this method is used for special buttons like Delete, Enter, Space,undo,beg,end,tab,back,forwrd,Cancel
        private void OnSpecialButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The key is chosen by the control's XAML Name, so renaming a button in XAML
                // silently stops its case from matching.
                int cursorPosition = 0;
                if (sender is MMS_Master.CustomControls.MMS_Button)
                {
                    switch ((sender as MMS_Master.CustomControls.MMS_Button).Name)
                    {
                        case "button_space":
                            {
                                // Typing over a selection first deletes it, then inserts at the
                                // caret, which now sits at the start of the old selection.
                                if (Text_Input.SelectionLength != 0)
                                {
                                    Text_Input.SelectedText = "";
                                }
                                cursorPosition = Text_Input.CaretIndex;
                                Text_Input.Text = Text_Input.Text.Insert(Text_Input.CaretIndex, " ");
                                Text_Input.CaretIndex = cursorPosition + 1;
                            }
                            break;
                        case "button_tab":
                            {
                                if (Text_Input.SelectionLength != 0)
                                {
                                    Text_Input.SelectedText = "";
                                }
                                cursorPosition = Text_Input.CaretIndex;
                                Text_Input.Text = Text_Input.Text.Insert(Text_Input.CaretIndex, "\t");
                                Text_Input.CaretIndex = cursorPosition + 1;
                            }
                            break;
                        case "button_delete":
                            {
                                // Behaves like Backspace: with no selection it selects the single
                                // character left of the caret and removes it. At position 0 with
                                // no selection, nothing happens.
                                if (Text_Input.SelectionLength == 0 && Text_Input.SelectionStart != 0)
                                {
                                    Text_Input.SelectionStart = Text_Input.SelectionStart - 1;
                                    Text_Input.SelectionLength = 1;
                                    Text_Input.SelectedText = "";
                                }
                                else if (Text_Input.SelectionLength > 0)
                                {
                                    Text_Input.SelectedText = "";
                                }
                            }
                            break;
                        case "button_back":
                            {
                                // Back with a selection collapses it to its start without moving
                                // further; without one, it moves one character left unless already
                                // at 0.
                                if (Text_Input.SelectionLength != 0)
                                {
                                    Text_Input.CaretIndex = Text_Input.SelectionStart;
                                }
                                else
                                {
                                    if (Text_Input.SelectionStart != 0)
                                    {
                                        Text_Input.CaretIndex = Text_Input.CaretIndex - 1;
                                    }
                                }
                            }
                            break;
                        case "button_forward":
                            {
                                // Forward with a selection jumps to the selection's end; otherwise
                                // it moves one character right.
                                if (Text_Input.SelectionLength != 0)
                                {
                                    Text_Input.CaretIndex = Text_Input.SelectionStart + Text_Input.SelectionLength;
                                }
                                else
                                    Text_Input.CaretIndex = Text_Input.CaretIndex + 1;
                            }
                            break;
                        case "button_Beg":
                            {
                                Text_Input.CaretIndex = 0;
                            }
                            break;
                        case "button_End":
                            {
                                Text_Input.CaretIndex = Text_Input.Text.Length;
                            }
                            break;
                        case "button_undo":
                            {
                                // Restores the last value in input, which is the opening value or
                                // the text of the last Enter attempt, and selects it so the next
                                // key replaces it.
                                if (input != null)
                                {
                                    Text_Input.Text = input.ToString();
                                    Text_Input.SelectAll();
                                }
                                else
                                    Text_Input.Text = "";
                            }
                            break;
                        case "button_enter":
                            {
                                // The same checks as Text_Input_KeyDown, but the event is not
                                // marked handled and focus is not reset.
                                input = Text_Input.Text;
                                if (ContainsAnyOf(Text_Input.Text, STRS_SPECIAL) && !isSpecialStringAllow)
                                {
                                    ShowErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ReservedNamesNotAllowed").InnerText);
                                }
                                else if (Text_Input.Text.IndexOfAny(CHARS_SPECIAL) >= 0 && !isSpecialCharAllow)
                                {
                                    ShowErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/IllegalCharsNotAllowed").InnerText);
                                }
                                else
                                {
                                    if (Enter != null)
                                        Enter(this, input);
                                }
                                Text_Input.Text = "";
                            }
                            break;
                        case "button_Cancel":
                            {
                                // Raises Cancel first so listeners see the window still visible,
                                // then collapses it instead of closing it.
                                if (Cancel != null)
                                    Cancel(this);
                                //while closing SWR Keyboard Input , dete text boxes in screeen will get deleted due to binding section , does not restore until we shut down and restart the K-Frame.
                                Visibility = Visibility.Collapsed;
                            }
                            break;
                    }
                }
                else if (sender is MMS_Master.CustomControls.MMS_Check_Box_Simple)//if caps_lock button is pressed
                {
                    if ((sender as MMS_Master.CustomControls.MMS_Check_Box_Simple).Name == "button_caps_lock")
                    {
                        // The second call adds the key-up flag to the first one's flags, so the
                        // pair presses and releases Caps Lock and toggles the system state. The
                        // check box itself is not changed here.
                        keybd_event(CAPS_LOCK, 0x45, 1, (System.UIntPtr)0);
                        keybd_event(CAPS_LOCK, 0x45, 3, (System.UIntPtr)0);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Win32 keyboard input function, used only to toggle the system Caps Lock state.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);//to press any kerybad key

        //This method is used for writing text inside text area but on textbox buttons like "1 2 3 4...."
        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // A key's Value holds one character or two separated by spaces, for example "! 1".
                // Spaces are dropped, and the shifted character goes into slot 0 and the plain one
                // into slot 1. A Value with more than two non-space characters overruns the array;
                // the exception is caught and logged, and nothing is typed.
                char[] charArray = new char[2];
                string text = null;
                int i = 0;
                int specialCharIndex;
                string value = Convert.ToString((sender as MMS_Master.CustomControls.MMS_Button).Value);
                foreach (char c in value)
                {
                    if (c != ' ')
                    {
                        charArray[i] = c;
                        i++;
                    }
                }
                // An empty slot 1 marks a single-character key, which is used as is. On a
                // two-character key, Shift picks slot 0 and no Shift picks slot 1; for "! 1" that
                // is "!" with Shift and "1" without.
                if (charArray[1] == '\0')
                {
                    text = charArray[0].ToString();
                }
                else if (button_shift.IsChecked == true)
                {
                    text = charArray[0].ToString();
                }
                else
                {
                    text = charArray[1].ToString();    // for numbers
                }
                //for uppercase controll
                if (button_caps_lock.IsChecked == true && button_shift.IsChecked == true)
                {
                    // Caps Lock and Shift cancel each other out, exactly one of them keeps the
                    // character as written, and neither lowers it. For example, key "A" gives "a",
                    // "A" with Shift, and "a" with both. Digits and symbols are not affected by
                    // ToLower.
                    text = text.ToLower();
                }
                else if (button_caps_lock.IsChecked == true || button_shift.IsChecked == true)
                {

                }
                else
                {
                    text = text.ToLower();
                }
                // A selection is replaced by the typed key.
                if (Text_Input.SelectionLength != 0)
                {
                    Text_Input.SelectedText = "";
                }
                specialCharIndex = text.IndexOfAny(CHARS_SPECIAL);
                // A blocked character is dropped here before it reaches the box. Otherwise the key
                // is inserted at the caret, and the caret moves one place on, since every key
                // yields one character.
                if (specialCharIndex < 0 || isSpecialCharAllow)
                {
                    int cursorPos = Text_Input.CaretIndex;
                    Text_Input.Text = Text_Input.Text.Insert(Text_Input.CaretIndex, text);
                    Text_Input.CaretIndex = cursorPos + 1;
                }
                // Shift is one-shot: it is released after any key, even one that was blocked.
                button_shift.IsChecked = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        //this all method is used to overcome the allowance of special chars , input count limits in textbox
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Only the first blocked character is removed. Setting Text raises this handler
                // again, so each pass removes one more until none are left.
                int specialCharIndex = Text_Input.Text.IndexOfAny(CHARS_SPECIAL);
                if (specialCharIndex >= 0 && !isSpecialCharAllow)
                {
                    Text_Input.Text = Text_Input.Text.Remove(specialCharIndex, 1);
                    Text_Input.CaretIndex = specialCharIndex;
                }
                // With a limit, for example 5, a sixth character makes the length 6 > 4, so the
                // text is cut to its first five characters. Deleting at index 5 then removes
                // nothing, and the caret goes back to where it was, clamped to the new length. At
                // exactly five characters the text is kept as it is.
                if (inputLimit > 0)
                {
                    if (Text_Input.Text.Length > inputLimit - 1)
                    {
                        int cursorPosition = Text_Input.CaretIndex;
                        Text_Input.Text = this.LeftString(Text_Input.Text, inputLimit);
                        Text_Input.SelectionStart = inputLimit;
                        Text_Input.SelectionLength = 1;
                        Text_Input.SelectedText = "";
                        Text_Input.CaretIndex = cursorPosition;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Returns the first length characters of text, or all of it when it is shorter. A negative
        /// length throws, and a length of zero or an empty text returns "".
        /// </summary>
        private string LeftString(string text, int length)
        {
            if (length < 0)
                throw new ArgumentOutOfRangeException("length", length, "length must be > 0");
            if (length == 0 || text.Length == 0)
                return "";
            if (text.Length > length)//cut a length of string from 1st char to count using LEFT function
                return text.Substring(0, length);
            return text;
        }
        /// <summary>
        /// Bound to window activation, so keystrokes land in the text box whenever the window comes
        /// to the front.
        /// </summary>
        private void PageActivated(object sender, EventArgs e)
        {
            Text_Input.Focus();
        }
        private void Text_Input_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return is handled here. Other keys are left to the text box and pass through
            // OnTextChanged.
            if (e.Key == Key.Return)
            {
                try
                {
                    input = Text_Input.Text;
                    if (ContainsAnyOf(Text_Input.Text, STRS_SPECIAL) && !isSpecialStringAllow)
                    {
                        ShowErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ReservedNamesNotAllowed").InnerText);
                    }
                    else if (Text_Input.Text.IndexOfAny(CHARS_SPECIAL) >= 0 && !isSpecialCharAllow)
                    {
                        ShowErrorMsg(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/IllegalCharsNotAllowed").InnerText);
                    }
                    else
                    {
                        if (Enter != null)
                            Enter(this, input);
                        // Only an accepted entry stops the Return key from going further; a
                        // rejected one still clears the box below.
                        e.Handled = true;
                    }
                    Text_Input.Text = "";
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        //this method is automatically fired whenever SWR keyboard is called
        private void OnIsTextInputVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // On showing, the Caps Lock and Shift indicators are re-read from the physical
                // keyboard, since they may have changed while the window was hidden.
                Boolean isVisible = Convert.ToBoolean(e.NewValue);

                if (isVisible)
                {
                    Text_Input.Focus();
                    SetCapsLock();
                    SetShift();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion Text_Input
        //these two methods used for button bindings like casps lock , shift
        #region Shift_And_CapsLock

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Caps Lock is read in preview, before the text box sees the key, so the indicator
                // follows presses made on the physical keyboard.
                if (e.Key == Key.Capital)
                {
                    SetCapsLock();
                }
                else if (e.Key == Key.LeftShift || e.Key == Key.RightShift)
                {
                    SetShift();
                }
                else if (e.Key == Key.Tab)
                {
                    // A physical Tab inserts a tab character through SetTab. The event is not
                    // marked handled, so the key still goes on to its normal handling.
                    SetTab();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnPreviewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.LeftShift || e.Key == Key.RightShift)
                {
                    SetShift();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion Shift_And_CapsLock

        #region Private

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Closing is cancelled and the window hidden, so the same instance and its Enter
                // and Cancel subscribers can be shown again. Only CloseDialog, or setting
                // CloseDialogFlag to true, lets the close go ahead.
                if (!closeDialog)
                {
                    e.Cancel = true;
                    Hide();
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }


        private void OnWindowVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                Boolean isVisible = Convert.ToBoolean(e.NewValue);
                if (isVisible)
                {
                    // Every time the window is shown, it takes 80% of the main window's width and
                    // 60% of its height and centres on it. For example, a 1000x800 main window at
                    // 0,0 gives 800x480 at Left 100 and Top 160.
                    this.Width = Application.Current.MainWindow.Width * 0.8;
                    this.Height = Application.Current.MainWindow.Height * 0.6;
                    Top = Application.Current.MainWindow.Top + ((Application.Current.MainWindow.Height / 2) - (this.Height / 2));
                    Left = Application.Current.MainWindow.Left + ((Application.Current.MainWindow.Width / 2) - (this.Width / 2));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        private void SetShift()
        {
            // True while either physical Shift key is held; it is called on both key-down and
            // key-up so the indicator drops when Shift is released.
            IsShift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
        }

        private void SetCapsLock()
        {
            // Reads the toggled state, not the pressed state, so the indicator shows whether Caps
            // Lock is on.
            IsCapsLock = Keyboard.IsKeyToggled(Key.Capital);
        }
               
        #endregion

        #region init and Property setter
        private void init()
        {
            try
            {
                // A null input leaves whatever text is already in the box.
                if (input != null)
                {
                    Text_Input.Text = input.ToString();
                }
                Text_Input.Focus();
                Text_Input.SelectAll();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void SetHeaderMsg(string headerMsg)
        {
            try
            {
                // A null header leaves the previous label text in place.
                if (headerMsg != null)
                {
                    Header_Label.Text = headerMsg;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion init and Property setter

        #region Copy_Paste
        private void CopyPasteContextMenu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MenuItem menuItem = sender as MenuItem;
                switch (menuItem.Name)
                {
                    case "Copy_MenuItem":
                        Clipboard.SetText(Text_Input.Text);
                        break;
                    case "Paste_MenuItem":
                        // Paste replaces the whole text instead of inserting at the caret, then
                        // puts the caret at the end. OnTextChanged still strips blocked characters
                        // and applies the limit.
                        Text_Input.Text = Clipboard.GetText();
                        Text_Input.SelectionStart = Text_Input.Text.Length;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion Copy_Paste

        /// <summary>
        /// The same insertion as button_tab: remove any selection, insert a tab at the caret and
        /// step the caret past it.
        /// </summary>
        private void SetTab()
        {
            if (Text_Input.SelectionLength != 0)
            {
                Text_Input.SelectedText = "";
            }
            int cursorPosition = Text_Input.CaretIndex;
            Text_Input.Text = Text_Input.Text.Insert(Text_Input.CaretIndex, "\t");
            Text_Input.CaretIndex = cursorPosition + 1;
        }

        /// <summary>
        /// Shows a modal, topmost error dialog owned by the main window, with the title read from
        /// localization. It blocks until the dialog is dismissed, so the Enter paths clear the box
        /// only afterwards.
        /// </summary>
        private void ShowErrorMsg(string message)
        {
            CustomControls.Dialog_Box dialog = new CustomControls.Dialog_Box(Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText, message, MessageBoxButton.OK);
            dialog.messageTextBox.FontSize = 14;
            dialog.MMS_Icon = CustomControls.DialogBoxIcon.Error;
            dialog.Owner = Application.Current.MainWindow;
            dialog.Topmost = true;
            dialog.ShowDialog();
        }
        //to check whether the text equals any of the reserved names
        private bool ContainsAnyOf(string text, string[] searchKeys)
        {
            foreach (var key in searchKeys)
            {
                // Whole-text comparison after upper-casing both sides; a reserved name inside
                // longer text does not match.
                if (text.ToUpper() == key.ToUpper())
                    return true;
            }
            return false;
        }
        public event PropertyChangedEventHandler PropertyChanged;
         protected void OnPropertyChanged(string name)
         {
             // The handler is copied to a local first so that a subscriber leaving between the
             // null check and the call cannot cause a null call.
             PropertyChangedEventHandler handler = PropertyChanged;
             if (handler != null)
             {
                 handler(this, new PropertyChangedEventArgs(name));
             }
         }

         public void CloseDialog()
         {
             // The flag must be set before Close, otherwise OnClosing would cancel the close and
             // only hide the window.
             closeDialog = true;
             Close();
         }
    }
}
