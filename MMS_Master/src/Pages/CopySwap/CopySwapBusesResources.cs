/*
 * Gives the bus copy/swap page two WPF helpers: a converter between booleans and bus name text,
 * and a template selector that builds the aux output buttons in code. The selector picks a From or
 * To template by the Name of the ItemsControl that owns the item's container. It builds each
 * template once and seals it for reuse. Each button binds its command on the nearest CopySwapBuses
 * ancestor. The Checked handler climbs the visual tree to that page, and AuxButtonChecked sends it
 * to the From or To handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Gives the text for a bus name: a boolean becomes TrueValue or FalseValue (a side left unset
    /// gives the boolean's own text), any other value its own text.
    /// </summary>
    public class TextValueConverter : IValueConverter
    {
        public string TrueValue { get; set; }

        public string FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                // For example, with TrueValue "On" and FalseValue unset, true gives "On" and false
                // gives "False".
                string text = (bool)value ? TrueValue : FalseValue;
                return text ?? value.ToString();
            }
            // Null gives empty text rather than a null target value.
            return value == null ? string.Empty : value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string)
            {
                // Only an exact, case-sensitive match maps back. With TrueValue "On", the text
                // "on" returns DoNothing and leaves the source unchanged.
                if (TrueValue != null && (string)value == TrueValue)
                    return true;
                if (FalseValue != null && (string)value == FalseValue)
                    return false;
            }
            return Binding.DoNothing;
        }
    }
}

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// Picks the aux button template for a CopySwapAuxModel: the From line's button
    /// (FromAuxOutputSelect, OnFromAuxButtonChecked) in FromAuxItemsControl, the To line's button
    /// (ToAuxOutputSelect, OnToAuxButtonChecked) in any other list.
    /// </summary>
    public class AuxBusTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// These are static caches, so every selector instance and every item shares one template
        /// per line.
        /// </summary>
        private static DataTemplate fromAuxTemplate;
        private static DataTemplate toAuxTemplate;

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // For any other item type, this selector supplies no template.
            if (!(item is CopySwapAuxModel))
                return null;

            ItemsControl owner = ItemsControl.ItemsControlFromItemContainer(container);
            // The match is on the exact control name, so renaming it in XAML would give the From
            // items the To template.
            if (owner != null && owner.Name == "FromAuxItemsControl")
                return fromAuxTemplate ?? (fromAuxTemplate = CreateTemplate(true));
            return toAuxTemplate ?? (toAuxTemplate = CreateTemplate(false));
        }

        private static DataTemplate CreateTemplate(bool fromLine)
        {
            FrameworkElementFactory button = new FrameworkElementFactory(typeof(MMS_Toggle_Button));
            button.SetValue(FrameworkElement.HeightProperty, 35.0);
            button.SetValue(FrameworkElement.WidthProperty, 104.0);
            button.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 2, 2));
            button.SetBinding(MMS_Toggle_Button.ButtonContentProperty, new Binding("AuxDisplayName"));
            // The binding is two-way, so a click writes the new state back into the item's
            // IsChecked.
            button.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsChecked") { Mode = BindingMode.TwoWay });
            // This finds the nearest CopySwapBuses ancestor and binds the command matching the
            // line.
            button.SetBinding(ButtonBase.CommandProperty,
                new Binding(fromLine ? "FromAuxOutputSelect" : "ToAuxOutputSelect")
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(CopySwapBuses), 1)
                });
            // A binding with no path passes the item itself, the CopySwapAuxModel, as the command
            // parameter.
            button.SetBinding(ButtonBase.CommandParameterProperty, new Binding());
            // Checked is raised only when a button becomes checked, not when it is unchecked.
            button.AddHandler(ToggleButton.CheckedEvent,
                new RoutedEventHandler(fromLine ? (RoutedEventHandler)OnFromChecked : OnToChecked));

            DataTemplate template = new DataTemplate(typeof(CopySwapAuxModel));
            template.VisualTree = button;
            // Sealing makes the template immutable so all the buttons can share it.
            template.Seal();
            return template;
        }

        private static void OnFromChecked(object sender, RoutedEventArgs e)
        {
            CopySwapBuses page = FindPage(sender as DependencyObject);
            if (page != null)
                page.AuxButtonChecked(true, sender, e);
        }

        private static void OnToChecked(object sender, RoutedEventArgs e)
        {
            CopySwapBuses page = FindPage(sender as DependencyObject);
            if (page != null)
                page.AuxButtonChecked(false, sender, e);
        }

        private static CopySwapBuses FindPage(DependencyObject element)
        {
            // This climbs visual parents until it reaches the page. If the button is not inside
            // one, the result is null and the click is ignored.
            while (element != null && !(element is CopySwapBuses))
                element = VisualTreeHelper.GetParent(element);
            return element as CopySwapBuses;
        }
    }

    public partial class CopySwapBuses
    {
        /// <summary>
        /// Hands a checked aux button of the From or To line to its handler.
        /// </summary>
        internal void AuxButtonChecked(bool fromLine, object sender, RoutedEventArgs e)
        {
            if (fromLine)
                OnFromAuxButtonChecked(sender, e);
            else
                OnToAuxButtonChecked(sender, e);
        }
    }
}
