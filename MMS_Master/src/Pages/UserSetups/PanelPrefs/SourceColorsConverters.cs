using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Devices;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// True when the value is more than the number in the parameter.
    /// </summary>
    public class TypeMorethanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double val, limit;
            if (value == null || parameter == null
                || !double.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out val)
                || !double.TryParse(parameter.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out limit))
                return false;
            return val > limit;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Visible when the value is true (or, not being a boolean, is there at all); collapsed otherwise.
    /// </summary>
    public class IsValVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isVal = (value is bool) ? (bool)value : value != null;
            return isVal ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// The check state of a logical source row (or color) from its model's IsChecked.
    /// </summary>
    public class BooleanToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is LogicalIDModel)
                return ((LogicalIDModel)value).IsChecked;
            if (value is SourceColorModel)
                return ((SourceColorModel)value).IsChecked;
            if (value is UserColorModel)
                return ((UserColorModel)value).IsChecked;
            return (value is bool) ? (bool)value : false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Colors of the source color names (E_SystemUserColors names): the system colors are fixed,
    /// USER1..USER5 are the panel's user colors.
    /// </summary>
    public static class SourceColorNames
    {
        private static readonly Dictionary<E_SystemUserColors, Color> systemColors = new Dictionary<E_SystemUserColors, Color>
        {
            { E_SystemUserColors.RED, Color.FromRgb(0xFF, 0x00, 0x00) },
            { E_SystemUserColors.LIGHT_RED, Color.FromRgb(0xFF, 0x80, 0x80) },
            { E_SystemUserColors.WHITE, Color.FromRgb(0xFF, 0xFF, 0xFF) },
            { E_SystemUserColors.PURPLE, Color.FromRgb(0x80, 0x00, 0x80) },
            { E_SystemUserColors.TALLY_RED, Color.FromRgb(0xC0, 0x00, 0x00) },
            { E_SystemUserColors.BLUE, Color.FromRgb(0x00, 0x00, 0xFF) },
            { E_SystemUserColors.LIGHT_BLUE, Color.FromRgb(0x80, 0x80, 0xFF) },
            { E_SystemUserColors.YELLOW, Color.FromRgb(0xFF, 0xFF, 0x00) },
            { E_SystemUserColors.LIGHT_YELLOW, Color.FromRgb(0xFF, 0xFF, 0x80) },
            { E_SystemUserColors.ORANGE, Color.FromRgb(0xFF, 0x80, 0x00) },
            { E_SystemUserColors.LIGHT_ORANGE, Color.FromRgb(0xFF, 0xC0, 0x80) },
            { E_SystemUserColors.CYAN, Color.FromRgb(0x00, 0xFF, 0xFF) },
            { E_SystemUserColors.LIGHT_CYAN, Color.FromRgb(0x80, 0xFF, 0xFF) },
            { E_SystemUserColors.MAGENTA, Color.FromRgb(0xFF, 0x00, 0xFF) },
            { E_SystemUserColors.LIGHT_MAGENTA, Color.FromRgb(0xFF, 0x80, 0xFF) },
            { E_SystemUserColors.GREEN, Color.FromRgb(0x00, 0xFF, 0x00) },
            { E_SystemUserColors.LIGHT_GREEN, Color.FromRgb(0x80, 0xFF, 0x80) },
            { E_SystemUserColors.SALMON, Color.FromRgb(0xFA, 0x80, 0x72) },
            { E_SystemUserColors.AQUA, Color.FromRgb(0x00, 0xC0, 0xC0) },
        };

        /// <summary>
        /// The color of a color name (or number); null for INV and names that are no color.
        /// </summary>
        public static Color? GetColor(string colorName)
        {
            E_SystemUserColors colorId;
            if (string.IsNullOrEmpty(colorName) || !Enum.TryParse(colorName, true, out colorId))
                return null;
            return GetColor(colorId);
        }

        public static Color? GetColor(E_SystemUserColors colorId)
        {
            Color color;
            if (systemColors.TryGetValue(colorId, out color))
                return color;
            if (colorId >= E_SystemUserColors.USER1 && colorId <= E_SystemUserColors.USER5)
            {
                var userColors = Panel.Instance.UserColors;
                if ((int)colorId < userColors.Count)
                    return GetColor(userColors[(int)colorId]);
            }
            return null;
        }

        /// <summary>
        /// A panel user color from its hex RGB value; null while the panel has not given it.
        /// </summary>
        public static Color? GetColor(PanelColor panelColor)
        {
            if (panelColor == null || panelColor.HiTally.Property == null)
                return null;
            return PageHelper.GetPanelUserSwatchColor(panelColor.HiTally.Property.ToString()).Color;
        }

        /// <summary>
        /// Black text on light colors, white on dark ones.
        /// </summary>
        public static Color GetTextColor(Color background)
        {
            double luminance = 0.299 * background.R + 0.587 * background.G + 0.114 * background.B;
            return luminance > 128 ? Colors.Black : Colors.White;
        }
    }

    /// <summary>
    /// The background of a logical source row: its alias color, or, when the source display is
    /// inverted, the text color that goes with it.
    /// </summary>
    public class AliasNameToBackgroundColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            LogicalIDModel model = value as LogicalIDModel;
            Color? color = (model != null) ? SourceColorNames.GetColor(model.SourceAliasColor) : SourceColorNames.GetColor(value as string);
            if (color == null)
                return DependencyProperty.UnsetValue;
            if (model != null && model.IsInverted)
                return new SolidColorBrush(SourceColorNames.GetTextColor(color.Value));
            return new SolidColorBrush(color.Value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// The text color of a logical source row: black or white against its alias color, or, when
    /// the source display is inverted, the alias color itself.
    /// </summary>
    public class AliasNameToForegroundColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            LogicalIDModel model = value as LogicalIDModel;
            Color? color = (model != null) ? SourceColorNames.GetColor(model.SourceAliasColor) : SourceColorNames.GetColor(value as string);
            if (color == null)
                return DependencyProperty.UnsetValue;
            if (model != null && model.IsInverted)
                return new SolidColorBrush(color.Value);
            return new SolidColorBrush(SourceColorNames.GetTextColor(color.Value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// The Color of a system color (SourceColorModel), a panel user color (PanelColor, hex RGB), an
    /// ARGB number or a color text ("#AARRGGBB", "0xRRGGBB" or a color name).
    /// </summary>
    public class ARGBToColorHexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Color? color = null;
            if (value is SourceColorModel)
                color = SourceColorNames.GetColor(((SourceColorModel)value).ColorId);
            else if (value is UserColorModel)
                color = SourceColorNames.GetColor(((UserColorModel)value).ColorId);
            else if (value is PanelColor)
                color = SourceColorNames.GetColor((PanelColor)value);
            else if (value is E_SystemUserColors)
                color = SourceColorNames.GetColor((E_SystemUserColors)value);
            else if (value is int || value is uint || value is long)
            {
                uint argb = unchecked((uint)System.Convert.ToInt64(value));
                color = Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
            }
            else if (value is string)
            {
                string text = (string)value;
                color = SourceColorNames.GetColor(text);
                if (color == null)
                {
                    try
                    {
                        color = (Color)ColorConverter.ConvertFromString(text.StartsWith("0x") ? "#" + text.Substring(2) : text);
                    }
                    catch (FormatException)
                    {
                    }
                }
            }
            return color ?? DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
