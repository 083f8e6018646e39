/*
 * Multi-binding converter that shows the short name of a source, given a 1-based source number and
 * the collection of source display items. Number 0 shows a single space, and names longer than
 * eight characters are cut to their first eight. Missing or unset inputs, a number beyond the
 * collection, or any exception give Binding.DoNothing.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using LogNut;
using SourceDispItem = Devices.ListSrcAliasNames.SourceDispItem;

namespace MMS_Master.Pages.SourceOps
{
    public class AuxSourceTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return "Source";
                }

                if (values[0] != null && values[0] != DependencyProperty.UnsetValue && values[1] != null && values[1] != DependencyProperty.UnsetValue)
                {
                    string sourceText;
                    // Convert.ToInt16 throws for values outside the short range; the catch turns
                    // that into Binding.DoNothing.
                    int sourceNumber = System.Convert.ToInt16(values[0]);
                    ObservableCollection<SourceDispItem> sourceDispItems = null;
                    // If the second value is not this collection type, the "as" cast gives null
                    // and the Count access below throws, which is caught.
                    sourceDispItems = values[1] as ObservableCollection<SourceDispItem>;
                    SourceDispItem sourceDispItem = null;
                    // Numbers are 1-based, so Count equal to sourceNumber is still valid; a
                    // negative number passes this check and throws at the indexer instead.
                    if (sourceDispItems.Count < sourceNumber)
                        return Binding.DoNothing;

                    // A single space rather than an empty string keeps the text element showing a
                    // blank value.
                    if (sourceNumber == 0)
                    {
                        sourceText = " ";
                        return sourceText;
                    }
                    sourceDispItem = sourceDispItems[sourceNumber - 1];  // must minus 1 sice device side starts from 1

                    sourceText = sourceDispItem.Name;

                    // Example: "CAMERA_LEFT" becomes "CAMERA_L"; a null Name throws here and is
                    // caught.
                    if (sourceText.Length > 8)
                        sourceText = sourceText.Substring(0, 8);

                    return sourceText;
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
