using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace KSP.Controls
{
    /// <summary>
    /// A ToggleButton that carries a string Value, as KSPButton and KSPRadioButton do. A chained
    /// button (a keyer chained into the next transition) shows a gold frame.
    /// </summary>
    public class KSPToggleButton : ToggleButton
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(String), typeof(KSPToggleButton));

        /// <summary>
        /// The default is false, so a button starts without the frame, and the callback runs only
        /// when the value changes.
        /// </summary>
        public static readonly DependencyProperty ChainedProperty = DependencyProperty.Register(
            "Chained", typeof(bool), typeof(KSPToggleButton), new PropertyMetadata(false, OnChainedChanged));

        public KSPToggleButton()
        {
        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public bool Chained
        {
            get { return (bool)GetValue(ChainedProperty); }
            set { SetValue(ChainedProperty, value); }
        }

        private static void OnChainedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            KSPToggleButton button = (KSPToggleButton)d;
            if ((bool)e.NewValue)
            {
                // These local values override any border the style sets.
                button.BorderBrush = Brushes.Gold;
                button.BorderThickness = new Thickness(3);
            }
            else
            {
                // ClearValue returns the border to what the style or template gives, instead of
                // fixing a value.
                button.ClearValue(Control.BorderBrushProperty);
                button.ClearValue(Control.BorderThicknessProperty);
            }
        }
    }
}
