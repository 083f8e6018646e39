using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// A push button of the menu: ButtonContent or Text is its label, Value the text the page reads
    /// back (a keyboard key, a file type) and GlowBrush the colour it glows in when pressed.
    /// </summary>
    public class MMS_Button : Button
    {
        public static DependencyProperty ButtonContentProperty =
            DependencyProperty.Register("ButtonContent", typeof(object), typeof(MMS_Button), new PropertyMetadata(null, OnLabelChanged));

        public static DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(MMS_Button), new PropertyMetadata(null, OnLabelChanged));

        public static DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(MMS_Button), new PropertyMetadata(null, OnLabelChanged));

        public static DependencyProperty GlowBrushProperty =
            DependencyProperty.Register("GlowBrush", typeof(Brush), typeof(MMS_Button));

        public object ButtonContent
        {
            get { return GetValue(ButtonContentProperty); }
            set { SetValue(ButtonContentProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Brush GlowBrush
        {
            get { return (Brush)GetValue(GlowBrushProperty); }
            set { SetValue(GlowBrushProperty, value); }
        }

        /// <summary>
        /// A button with no Content shows its label.
        /// </summary>
        private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MMS_Button button = (MMS_Button)d;
            if (button.Content == null || button.Content == e.OldValue)
            {
                button.Content = e.NewValue;
            }
        }
    }
}
