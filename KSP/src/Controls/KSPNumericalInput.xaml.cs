namespace KSP.Controls
{
    using System ;
    using System.Diagnostics ;
    using System.Windows ;
    using System.Windows.Controls ;
    using System.Windows.Input;
    

    public partial class KSPNumericalInput : Window
    {

        #region Events
        public delegate void EnterEventHandler( object sender, Object Value );
        public delegate void CancelEventHandler( object sender );

        public event EnterEventHandler Enter;
        public event CancelEventHandler Cancel;
        #endregion


        #region Members
        double maxRange;
        double minRange;
        double knobMax;
        double knobMin;
        /// <summary>
        /// Holds the value handed in by the caller. Undo restores from it, and Enter replaces it
        /// with the typed string.
        /// </summary>
        Object input;
        #endregion


        #region Properties
        public double MaxRange
        {
            get
            {
                return maxRange;
            }
            set
            {
                maxRange = value;
            }
        }
        public double MinRange
        {
            get
            {
                return minRange;
            }
            set
            {
                minRange = value;
            }
        }
        public double KnobMax
        {
            get
            {
                return knobMax;
            }
            set
            {
                knobMax = value;
            }
        }
        public double KnobMin
        {
            get
            {
                return knobMin;
            }
            set
            {
                knobMin = value;
            }
        }
        public Object Input
        {
            get
            {
                return input;
            }
            set
            {
                input = value;
                // Assigning Input also loads it into the textbox, without any unit sign, and
                // selects it.
                PropertyButton_Clicked();
            }
        }
        #endregion


        public KSPNumericalInput()
        {
            InitializeComponent();
        }


        #region Events

        /// <summary>
        /// Occurs whenever an key is pressed
        /// </summary>
        /// <param name="e">event info</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch ( e.Key )
            {
                case Key.Return:
                    this.OnButtonEnter( button_enter, null ) ;
                    break ;

                case Key.Escape:
                    this.OnCancel( button_Cancel, null ) ;
                    break ;
            }
        }

        /// <summary>
        /// When window opens or has focus again puts the cursor in the textbox
        /// </summary>
        private void NumericalInput_Activated(object sender, EventArgs e)
        {
            this.Topmost = true;
            Text_Input.Focus();
        }

        /// <summary>
        /// When window closes it is no longer topmost
        /// </summary>
        private void NumericalInput_Closed(object sender, EventArgs e)
        {
            this.Topmost = false;
        }
        #endregion


        #region Input Handling
        /// <summary>
        /// Shows the current input value in the textbox, without any unit sign,
        /// and selects it
        /// </summary>
        private void PropertyButton_Clicked()
        {
            // Any exception while loading the value is swallowed.
            try
            {
                if (input != null)
                {
                    int position;
                    string newValue = Input.ToString();
                    // if value contains unit type(%,°), crop off
                    position = newValue.IndexOfAny(new char[] { '%', '°' });
                    if (position >= 0)
                    {
                        // Everything from the first unit sign on is dropped: "45°" becomes "45",
                        // and "50 %" keeps a trailing space.
                        newValue = newValue.Remove(position);
                    }
                    Text_Input.Text = newValue;  
                    Text_Input.SelectAll();
                }
                Text_Input.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the header text shown above the textbox
        /// </summary>
        public void SetHeaderMsg(string headerMsg)
        {
            Header_Label.Text = headerMsg;
        }

        /// <summary>
        /// Handles adding numbers to the textbox
        /// </summary>
        private void OnNumClick(object sender, RoutedEventArgs e)
        {
            // A lone "0" is cleared so the digit replaces it: "0" then 5 gives "5".
            if (Text_Input.Text == "0")
            {
                Text_Input.Text = "";
            }
            // Any selection is deleted first, so the digit replaces the selected text.
            if (Text_Input.SelectionLength != 0)
            {
                Text_Input.SelectedText = "";
            }
            String preConv = Text_Input.Text;
            // Digits are refused while the caret sits directly before a minus sign. With no minus,
            // IndexOf returns -1, which never matches.
            if (Text_Input.Text.IndexOf('-') == Text_Input.SelectionStart)
            {
                Text_Input.Focus();
                return;
            }
            // The result is discarded. This only throws FormatException when the text plus the
            // digit is not a number, and then nothing is inserted.
            try
            {
                Convert.ToDouble(preConv + Convert.ToDouble((sender as KSPButton).Value));
            }
            catch (FormatException)
            {
                Text_Input.Focus();
                return;
            }
            // Insertion is refused at 8 characters, the same limit onTextChanged enforces.
            if (Text_Input.Text.Length < 8)
            {
                Text_Input.Text = Text_Input.Text.Insert(Text_Input.SelectionStart,
                    Convert.ToString((sender as KSPButton).Value));
                // The caret goes to the end even when the digit was inserted mid-text.
                Text_Input.SelectionStart = Text_Input.Text.Length;
                Text_Input.Select(Text_Input.SelectionStart, Text_Input.SelectionStart);
            }
            Text_Input.Focus();
        }

        /// <summary>
        /// Handles adding/subtracting the "-" symbol
        /// </summary>
        private void OnPosNegClick(object sender, RoutedEventArgs e)
        {
            int currentPos = Text_Input.SelectionStart;
            // Only a leading minus is expected: Substring(1) drops the first character, whatever
            // it is.
            if (Text_Input.Text.IndexOf('-') >= 0)
            {
                Text_Input.Text = Text_Input.Text.Substring(1);
                if (Text_Input.SelectionStart == 0)
                {
                  Text_Input.SelectionStart = 0;
                }
                else
                {
                    Text_Input.SelectionStart = currentPos - 1;
                }
            }
            else
            {
                Text_Input.Text = "-" + Text_Input.Text;
                Text_Input.SelectionStart = currentPos + 1;
            }
            // This overrides the positions set above, so the caret always finishes at the end.
            Text_Input.CaretIndex = Text_Input.Text.Length;
            Text_Input.Focus();
        }

        /// <summary>
        /// Handles adding the "." symbol
        /// </summary>
        private void OnDotClick(object sender, RoutedEventArgs e)
        {
            // This is also true for an empty box (0 == 0), so a dot on empty input gives ".".
            if (Text_Input.SelectionLength == Text_Input.Text.Length)
            {
                Text_Input.Text = ".";
                Text_Input.SelectionStart = Text_Input.Text.Length;
            }
            else if (Text_Input.Text.IndexOfAny(new char[] { '.' }) < 0)
            {
                // At most one decimal point is allowed; a second press is ignored.
                Text_Input.Text = Text_Input.Text.Insert(Text_Input.SelectionStart, ".");
                Text_Input.SelectionStart = Text_Input.Text.Length;
            }
            Text_Input.Focus();
        }

        /// <summary>
        /// Handles the clearing of the textbox
        /// </summary>
        private void OnCEClick(object sender, RoutedEventArgs e)
        {
            Text_Input.Text = "";
            Text_Input.Focus();
            return;
        }

        /// <summary>
        /// Handles the back arrow and forward arrow functions on the keypad
        /// functionality: it shifts the position of the cursor based on the input
        /// </summary>
        private void OnShiftClick(object sender, RoutedEventArgs e)
        {
            if (Convert.ToString((sender as KSPButton).Value) == "Back")
            {
                // With a selection, the arrows collapse it to the matching edge instead of moving.
                if (Text_Input.SelectionLength != 0)
                {
                    Text_Input.CaretIndex = Text_Input.SelectionStart;
                }
                else if (Text_Input.SelectionStart != 0)
                {
                    // At index 0 the left arrow does nothing.
                    Text_Input.CaretIndex = Text_Input.CaretIndex - 1;
                }
            }
            else if (Convert.ToString((sender as KSPButton).Value) == "Forward")
            {
                if (Text_Input.SelectionLength != 0)
                {
                    Text_Input.CaretIndex = Text_Input.SelectionStart + Text_Input.SelectionLength;
                }
                else
                {
                    Text_Input.CaretIndex = Text_Input.CaretIndex + 1;
                }
            }
            Text_Input.Focus();
        }

        /// <summary>
        /// Handles the deletion of one character to the direct
        /// left of the text cursor.
        /// </summary>
        private void OnBackClick(object sender, RoutedEventArgs e)
        {
            // No selection deletes the character left of the caret, a selection is deleted whole,
            // and at index 0 with no selection nothing happens.
            if (Text_Input.SelectionLength == 0 && Text_Input.SelectionStart != 0)
            {
                Text_Input.SelectionStart -= 1;
                Text_Input.SelectionLength = 1;
                Text_Input.SelectedText = "";
            }
            else if (Text_Input.SelectionLength > 0)
            {
                Text_Input.SelectedText = "";
            }
            Text_Input.Focus();
        }

        /// <summary>
        /// Sets input to the input from the textbox, raises the Enter event
        /// and closes the window
        /// </summary>
        private void OnButtonEnter(object sender, RoutedEventArgs e)
        {
            try
            {
                // Empty text keeps the dialog open and raises nothing.
                if (Text_Input.Text == "")
                {
                    Text_Input.Focus();
                    return;
                }
                // From here Input holds the typed string, so a later Undo restores what was
                // entered rather than the value first supplied.
                input = Text_Input.Text;

                if (input == null)
                { this.Close(); return; }
                // Handlers receive the raw textbox string, not a parsed number.
                if (Enter != null) Enter(this, input);

                Text_Input.Text = "";

                // DialogResult throws InvalidOperationException unless the window was shown with
                // ShowDialog. The catch only traces it, and the window stays open.
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("SWR_Num_Input.OnButtonEnter:" + ex.Message);
            }
        }

        /// <summary>
        /// Clicking on the 'CANCEL' button without changing any field values
        /// Closes the window without updating any values within the input
        /// </summary>
        /// <param name="sender">Button being clicked</param>
        /// <param name="e">button click</param>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // DialogResult is never set here, so Cancel also closes a window shown without
            // ShowDialog.
            if (Cancel != null) Cancel(this);
            this.Close();
        }

        /// <summary>
        /// Undo's the operation by restoring the original input value
        /// </summary>
        /// <param name="sender">Button being clicked</param>
        /// <param name="e">the RoutedEventArgs event for button click</param>
        private void OnUndo(object sender, RoutedEventArgs e)
        {
            // This strips unit signs the same way as PropertyButton_Clicked, but without its
            // try/catch.
            if (input != null)
            {
                int position;
                string newValue = Input.ToString();
                // if value contains unit type(%,°), crop off
                position = newValue.IndexOfAny(new char[] { '%', '°' });
                if (position >= 0)
                {
                    newValue = newValue.Remove(position);
                }
                Text_Input.Text = newValue; 
                Text_Input.SelectAll();
            }
            Text_Input.Focus();
        }

        /// <summary>
        /// Validates the input implemented so far so it is not able to input more than 8 characters
        /// Also if 8 characters are reached finds the current text_input and cuts off the rest
        /// </summary>
        /// <param name="sender">The textbox source</param>
        /// <param name="e">The Changed event being sent from the textbox</param>
        private void onTextChanged(object sender, TextChangedEventArgs e)
        {
            int width = 8;
            // Caps the text at 8 characters: pasting "123456789" leaves "12345678". The truncation
            // raises TextChanged again, and that nested pass finds 8 characters and changes
            // nothing.
            if (width > 0 && Text_Input.Text.Length > width - 1)
            {
                Text_Input.Text = leftString(Text_Input.Text, width);
                // The caret goes to the end; the one-character selection there is empty, so
                // clearing it removes nothing.
                Text_Input.SelectionStart = width;
                Text_Input.SelectionLength = 1;
                Text_Input.SelectedText = "";
            }
        }

        /// <summary>
        /// Finds the left string from a string which falls within the length specified( see onTextChanged)
        /// </summary>
        private string leftString(string text, int length)
        {
            // A negative length throws. Zero length or empty text gives "", and shorter text is
            // returned as it is.
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length",
                          length, "length must be > 0");
            }
            else if (length == 0 || text.Length == 0)
            {
                return "";
            }
            else if (text.Length <= length)
            {
                return text;
            }
            else
            {
                return text.Substring(0, length);
            }
        }
        #endregion
    }
}
