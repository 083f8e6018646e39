using System.Windows;
using System.Windows.Controls.Primitives;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// A toggle button of the menu: ButtonContent (and ButtonContent2) is its label, Value the text
    /// the page reads back, CmdParams the "bus|label" pair its command works on, and Tag2 a second
    /// tag for the model it stands for.
    /// </summary>
    public class MMS_Toggle_Button : ToggleButton
    {
        public static DependencyProperty ButtonContentProperty =
            DependencyProperty.Register("ButtonContent", typeof(object), typeof(MMS_Toggle_Button), new PropertyMetadata(null, OnLabelChanged));

        public static DependencyProperty ButtonContent2Property =
            DependencyProperty.Register("ButtonContent2", typeof(object), typeof(MMS_Toggle_Button));

        public static DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(MMS_Toggle_Button), new PropertyMetadata(null, OnLabelChanged));

        public static DependencyProperty CmdParamsProperty =
            DependencyProperty.Register("CmdParams", typeof(object), typeof(MMS_Toggle_Button));

        public static DependencyProperty Tag2Property =
            DependencyProperty.Register("Tag2", typeof(object), typeof(MMS_Toggle_Button));

        public object ButtonContent
        {
            get { return GetValue(ButtonContentProperty); }
            set { SetValue(ButtonContentProperty, value); }
        }

        public object ButtonContent2
        {
            get { return GetValue(ButtonContent2Property); }
            set { SetValue(ButtonContent2Property, value); }
        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public object CmdParams
        {
            get { return GetValue(CmdParamsProperty); }
            set { SetValue(CmdParamsProperty, value); }
        }

        public object Tag2
        {
            get { return GetValue(Tag2Property); }
            set { SetValue(Tag2Property, value); }
        }

        /// <summary>
        /// A button with a "bus|label" CmdParams raises its command with { bus, label, index }, the
        /// index (of the M/E or keyer the label names) being its CommandParameter as an int.
        /// </summary>
        protected override void OnClick()
        {
            string cmdParams = CmdParams as string;
            if (cmdParams != null && !(CommandParameter is object[]))
            {
                string[] parts = cmdParams.Split('|');
                CommandParameter = new object[] { parts[0], parts[1], System.Convert.ToInt32(CommandParameter) };
            }
            base.OnClick();
        }

        /// <summary>
        /// A button with no Content shows its label.
        /// </summary>
        private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MMS_Toggle_Button button = (MMS_Toggle_Button)d;
            if (button.Content == null || button.Content == e.OldValue)
            {
                button.Content = e.NewValue;
            }
        }
    }
}
