using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// A check box of the menu drawn as a button: ButtonContent is its label, Value the text the page
    /// reads back and CmdParams the parameter its command works on.
    /// </summary>
    public class MMS_Check_Box : CheckBox
    {
        public static DependencyProperty ButtonContentProperty =
            DependencyProperty.Register("ButtonContent", typeof(object), typeof(MMS_Check_Box), new PropertyMetadata(null, OnLabelChanged));

        public static DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(MMS_Check_Box), new PropertyMetadata(null, OnLabelChanged));

        public static DependencyProperty CmdParamsProperty =
            DependencyProperty.Register("CmdParams", typeof(object), typeof(MMS_Check_Box));

        public object ButtonContent
        {
            get { return GetValue(ButtonContentProperty); }
            set { SetValue(ButtonContentProperty, value); }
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

        /// <summary>
        /// A box whose IsChecked is bound two-way to its model toggles it when pressed, and one bound
        /// one-way or one-time shows its model. A box whose IsChecked is not bound raises Click and
        /// the command with IsChecked as it stood and then toggles, unless the handler set IsChecked
        /// itself.
        /// </summary>
        protected override void OnToggle()
        {
            BindingExpression binding = GetBindingExpression(IsCheckedProperty);
            if (binding != null && binding.ParentBinding.Mode != BindingMode.OneWay && binding.ParentBinding.Mode != BindingMode.OneTime)
                base.OnToggle();
        }

        protected override void OnClick()
        {
            bool? state = IsChecked;
            bool bound = BindingOperations.IsDataBound(this, IsCheckedProperty);
            base.OnClick();
            if (!bound && IsChecked == state)
                base.OnToggle();
        }

        /// <summary>
        /// A check box with no Content shows its label.
        /// </summary>
        private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MMS_Check_Box box = (MMS_Check_Box)d;
            if (box.Content == null || box.Content == e.OldValue)
            {
                box.Content = e.NewValue;
            }
        }
    }
}
