using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// The on-screen numeric keypad of the pages. The page sets Input, HeaderMsg and the knob range,
    /// subscribes to the events and shows it; Enter and Trim hand the typed value to the page, which
    /// hides the keypad. While the keypad is open the page mirrors its knob into it through
    /// UpdateTextInput, until the first key typed raises StopUpdateTextInput.
    /// </summary>
    public class SWR_Num_Input : NumericKeypad
    {
        #region Delegates
        public delegate void TrimEventHandler(object sender, object Value);
        public event TrimEventHandler Trim;

        public delegate void StopUpdateTextInputEventHandler(object sender, object Value);
        public event StopUpdateTextInputEventHandler StopUpdateTextInput;

        public delegate void CalculateTrimEventHandler(object sender, object value);
        public event CalculateTrimEventHandler CalculateTrim;
        #endregion Delegates

        private const string KeyTrimUp = "TRIM +";
        private const string KeyTrimDown = "TRIM -";

        private string type;

        public SWR_Num_Input()
            : base(new Border(), new[]
            {
                new[] { "7", "8", "9", KeyBack },
                new[] { "4", "5", "6", KeyClear },
                new[] { "1", "2", "3", ":" },
                new[] { "-", "0", ".", KeyTrimDown, KeyTrimUp },
                new[] { KeyCancel, KeyEnter },
            })
        {
            this.IsKnobValue = true;
            this.IsTrimEnabled = true;
            this.IsAllowEmptyInput = true;
            this.Text_Input.PreviewTextInput += (sender, e) => this.OnTyping();
        }

        #region Properties
        /// <summary>
        /// The value shown when the keypad opens; its type becomes DataType.
        /// </summary>
        public override object Input
        {
            get { return base.Input; }
            set
            {
                if (value != null)
                {
                    this.DataType = value.GetType();
                }
                base.Input = value;
                this.IsUpdateStopAwhile = false;
            }
        }

        /// <summary>
        /// The type of the value being entered, from Input.
        /// </summary>
        public Type DataType { get; set; }

        /// <summary>
        /// Only "eDPM" changes the look.
        /// </summary>
        public string Type
        {
            get { return this.type; }
            set
            {
                this.type = value;
                if ("eDPM".Equals(value) && Application.Current != null)
                {
                    this.Background = Application.Current.TryFindResource("eDPMPanelColor") as System.Windows.Media.Brush ?? this.Background;
                    this.Text_Input.Style = Application.Current.TryFindResource("eDPMTextBoxStyle") as Style ?? this.Text_Input.Style;
                }
            }
        }

        public double KnobMax { get; set; }

        public double KnobMin { get; set; }

        /// <summary>
        /// With a knob value the entry is kept within KnobMin..KnobMax on Enter.
        /// </summary>
        public bool IsKnobValue { get; set; }

        /// <summary>
        /// With a knob value past a limit, whether it wraps to the other limit instead of stopping.
        /// </summary>
        public bool IsValueRestart { get; set; }

        public bool IsTrimEnabled { get; set; }

        /// <summary>
        /// The amount of the last trim, signed ("-75").
        /// </summary>
        public object TrimValue { get; set; }

        /// <summary>
        /// Whether the page works out a trim itself (CalculateTrim) rather than taking the trim amount.
        /// </summary>
        public bool IsCalculateTrimInPage { get; set; }

        public bool IsAllowEmptyInput { get; set; }

        /// <summary>
        /// Whether ':' may be typed (time codes).
        /// </summary>
        public bool IsSpecialCharAllow { get; set; }

        /// <summary>
        /// Set by the first key typed; the page then stops mirroring its knob into the keypad.
        /// </summary>
        public bool IsUpdateStopAwhile { get; private set; }
        #endregion Properties

        /// <summary>
        /// Shows the knob's value while the user has not typed.
        /// </summary>
        public void UpdateTextInput(string text)
        {
            if (!this.IsUpdateStopAwhile)
            {
                this.Text_Input.Text = text;
                this.Text_Input.SelectAll();
            }
        }

        /// <summary>
        /// The entry as a number the pages can convert: only digits, one '.', a leading '-' and, when
        /// allowed, ':'; "0" when nothing is left.
        /// </summary>
        public string GetValidInputString(string text)
        {
            StringBuilder valid = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                if (char.IsDigit(c) || (c == ':' && this.IsSpecialCharAllow) ||
                    (c == '.' && valid.ToString().IndexOf('.') < 0) || (c == '-' && valid.Length == 0))
                {
                    valid.Append(c);
                }
            }
            string result = valid.ToString();
            return (result.Length == 0 || result == "-" || result == ".") ? "0" : result;
        }

        protected override void OnKey(string key)
        {
            if (key == KeyTrimUp || key == KeyTrimDown)
            {
                this.OnTrim(key == KeyTrimDown);
            }
            else if (key != ":" || this.IsSpecialCharAllow)
            {
                base.OnKey(key);
            }
        }

        /// <summary>
        /// The first key typed stops the page mirroring its knob into the keypad.
        /// </summary>
        protected override void OnTyping()
        {
            if (!this.IsUpdateStopAwhile)
            {
                this.IsUpdateStopAwhile = true;
                if (this.StopUpdateTextInput != null)
                {
                    this.StopUpdateTextInput(this, this.Text_Input.Text);
                }
            }
        }

        /// <summary>
        /// Hands the entry to the page, kept within the knob's range.
        /// </summary>
        protected override void OnEnter()
        {
            string text = this.Text_Input.Text;
            if (text.Length == 0 && !this.IsAllowEmptyInput)
            {
                return;
            }
            double number;
            if (this.IsKnobValue && this.KnobMax > this.KnobMin && double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
            {
                if (number > this.KnobMax)
                {
                    number = this.IsValueRestart ? this.KnobMin : this.KnobMax;
                }
                else if (number < this.KnobMin)
                {
                    number = this.IsValueRestart ? this.KnobMax : this.KnobMin;
                }
                text = number.ToString(CultureInfo.CurrentCulture);
            }
            this.input = text;
            this.RaiseEnter(text);
        }

        private void OnTrim(bool down)
        {
            if (!this.IsTrimEnabled)
            {
                return;
            }
            string amount = this.Text_Input.Text;
            this.TrimValue = down ? "-" + amount : amount;
            if (this.IsCalculateTrimInPage)
            {
                // The page works the trim out from the value shown when the keypad opened and
                // writes the result into Input.
                if (this.CalculateTrim != null)
                {
                    this.CalculateTrim(this, Convert.ToString(this.input, CultureInfo.CurrentCulture));
                }
                if (this.Trim != null)
                {
                    this.Trim(this, this.Input);
                }
            }
            else if (this.Trim != null)
            {
                this.Trim(this, this.TrimValue);
            }
        }
    }
}
