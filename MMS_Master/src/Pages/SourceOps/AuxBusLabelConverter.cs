/*
 * Multi-binding converter that builds the caption for an aux bus button from three bound values:
 * the bus type, the pairing flag and the base label. It appends "A" to the label only when the
 * type is "A" and the bus is paired. In design mode it returns Visibility.Visible instead of a
 * string. A null or unset input, or any exception, yields Binding.DoNothing so the target keeps
 * its current value, and ConvertBack never pushes anything back to the sources.
 */
using System;
using System.Windows;
using System.Windows.Data;
using LogNut;

namespace MMS_Master.Pages.SourceOps
{
    public class AuxBusLabelConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return Visibility.Visible;
                }

                // The binding must supply at least three values; a shorter array throws here and
                // the catch turns that into Binding.DoNothing.
                if ((values[0] != null) && values[0] != DependencyProperty.UnsetValue && values[1] != null && values[1] != DependencyProperty.UnsetValue && values[2] != null && values[2] != DependencyProperty.UnsetValue)
                {
                    string auxBusType = System.Convert.ToString(values[0]);
                    bool statusPair = System.Convert.ToBoolean(values[1]);
                    string label = System.Convert.ToString(values[2]);
                    string auxLabel = label;
                    // Example: type "A", paired true and label "Aux3" give "Aux3A"; type "A"
                    // unpaired, or any other type, returns "Aux3" unchanged.
                    if (auxBusType == "A")
                    {
                        if (statusPair == true)
                        {
                            auxLabel = label + "A";
                        }
                    }

                    return auxLabel;
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
