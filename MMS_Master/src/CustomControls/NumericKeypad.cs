using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using LogNut;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// What the on-screen keypads share: a header, the entry box, a message line and rows of keys.
    /// The page sets Input and HeaderMsg and shows the keypad; Enter hands the entry to the page,
    /// which hides the keypad; Cancel hides it.
    /// </summary>
    public class NumericKeypad : Window
    {
        public delegate void EnterEventHandler(object sender, object Value);
        public event EnterEventHandler Enter;

        public delegate void CancelEventHandler(object sender);
        public event CancelEventHandler Cancel;

        protected const string KeyBack = "<-";
        protected const string KeyClear = "CLR";
        protected const string KeyEnter = "ENTER";
        protected const string KeyCancel = "CANCEL";

        protected object input;
        private int charLimit;

        public TextBlock Header_Label = new TextBlock { FontSize = 16 };
        public TextBox Text_Input = new TextBox { FontSize = 20, Margin = new Thickness(0, 4, 0, 4) };

        /// <summary>
        /// The Enter key.
        /// </summary>
        public Button button_enter;

        protected NumericKeypad(Border message, string[][] rows)
        {
            this.WindowStyle = WindowStyle.ToolWindow;
            this.ResizeMode = ResizeMode.NoResize;
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.ShowInTaskbar = false;

            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(this.Header_Label);
            panel.Children.Add(this.Text_Input);
            message.Visibility = Visibility.Collapsed;
            panel.Children.Add(message);
            foreach (string[] row in rows)
            {
                UniformGrid keys = new UniformGrid { Rows = 1, Columns = row.Length };
                foreach (string key in row)
                {
                    Button button = new Button { Content = key, MinWidth = 56, MinHeight = 48, Margin = new Thickness(2), FontSize = 18 };
                    button.Click += (sender, e) => this.OnKeyPressed(key);
                    if (key == KeyEnter)
                    {
                        this.button_enter = button;
                    }
                    keys.Children.Add(button);
                }
                panel.Children.Add(keys);
            }
            this.Content = panel;
        }

        /// <summary>
        /// The value shown when the keypad opens, selected so that the first key typed replaces it.
        /// </summary>
        public virtual object Input
        {
            get { return this.input; }
            set
            {
                this.input = value;
                this.Text_Input.Text = Convert.ToString(value);
                this.Text_Input.SelectAll();
                this.Text_Input.Focus();
            }
        }

        public string HeaderMsg
        {
            get { return this.Header_Label.Text; }
            set { this.Header_Label.Text = value; }
        }

        /// <summary>
        /// The most characters the entry takes; 0 for no limit.
        /// </summary>
        public int CharLimit
        {
            get { return this.charLimit; }
            set
            {
                this.charLimit = value;
                this.Text_Input.MaxLength = value;
            }
        }

        /// <summary>
        /// Handles a key; the keypads add their own keys before these.
        /// </summary>
        protected virtual void OnKey(string key)
        {
            switch (key)
            {
                case KeyEnter:
                    this.OnEnter();
                    break;
                case KeyCancel:
                    this.Visibility = Visibility.Collapsed;
                    if (this.Cancel != null)
                    {
                        this.Cancel(this);
                    }
                    break;
                case KeyClear:
                    this.OnTyping();
                    this.Text_Input.Text = string.Empty;
                    break;
                case KeyBack:
                    this.OnTyping();
                    if (this.Text_Input.SelectionLength > 0)
                    {
                        this.Text_Input.SelectedText = string.Empty;
                    }
                    else if (this.Text_Input.CaretIndex > 0)
                    {
                        int caret = this.Text_Input.CaretIndex;
                        this.Text_Input.Text = this.Text_Input.Text.Remove(caret - 1, 1);
                        this.Text_Input.CaretIndex = caret - 1;
                    }
                    break;
                default:
                    this.OnTyping();
                    this.Type(key);
                    break;
            }
        }

        /// <summary>
        /// Hands the entry to the page.
        /// </summary>
        protected virtual void OnEnter()
        {
            this.input = this.Text_Input.Text;
            this.RaiseEnter(this.input);
        }

        protected void RaiseEnter(object value)
        {
            if (this.Enter != null)
            {
                this.Enter(this, value);
            }
        }

        /// <summary>
        /// Called before a key changes the entry.
        /// </summary>
        protected virtual void OnTyping()
        {
        }

        /// <summary>
        /// Puts the key's text in place of the selection, within CharLimit.
        /// </summary>
        private void Type(string text)
        {
            string rest = this.Text_Input.Text.Remove(this.Text_Input.SelectionStart, this.Text_Input.SelectionLength);
            if (this.charLimit > 0 && rest.Length + text.Length > this.charLimit)
            {
                return;
            }
            int caret = this.Text_Input.SelectionStart;
            this.Text_Input.Text = rest.Insert(caret, text);
            this.Text_Input.CaretIndex = caret + text.Length;
        }

        private void OnKeyPressed(string key)
        {
            try
            {
                this.OnKey(key);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
    }
}
