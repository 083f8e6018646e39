/*
 * Compares two multi-bound PhysicalAddress values and yields a white brush when they are equal or
 * a pink brush when they differ. Before any cast, IsValueValid rejects null and
 * DependencyProperty.UnsetValue inputs, and Convert then returns Binding.DoNothing so the target
 * keeps its value. Failures such as a wrong input type are logged and handled the same way.
 */
using LogNut;
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Data;

namespace K_FrameInstaller.ViewModels
{
    public class ChangedTextBoxPhysicalAddressConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (IsValueValid(values) == true)
                {
                    // Both entries must be PhysicalAddress instances, because any other type makes
                    // the cast throw into the catch. Equals compares the address bytes, so two
                    // separate objects holding the same bytes give white.
                    if (((PhysicalAddress)values[0]).Equals((PhysicalAddress)values[1]))
                    {
                        return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                    }
                    else
                    {
                        return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Pink);
                    }
                }
                else
                {
                    return Binding.DoNothing; /* Continue using source value */
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return Binding.DoNothing; /* Continue using source value */
            }
        }

        /// <summary>
        /// Always returns DoNothing, so target edits never flow back to the two sources.
        /// </summary>
        public object[] ConvertBack(object values, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing }; /* Because we cant do this we do nothing */
        }

        public static bool IsValueValid(object[] values)
        {
            foreach (object value in values)
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
