/*
 * Shows the scaler count of one software option item in a WPF binding, choosing the item by an
 * index written in square brackets inside the converter parameter. When the install options page
 * reports IsSlapshotMustangOrSalsa and the count is positive, it shows "ALL" instead. Invalid
 * input or any error leaves the target unchanged, and the conversion is one-way.
 */
namespace MMS_Master.Pages.EngSetup.EngInstallOptions
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using LogNut;
    using System.Collections.ObjectModel;
    using SoftwareOptItem = Devices.ListSoftwareOpt.SoftwareOptItem;

    /// <summary>
    /// Convert list of scalers to print out 
    /// </summary>
    public class SWOptionReportListScalersConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>Converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                string indexStr = (string)parameter;
                if (Converters.IsValueValid(value))
                {
                    // For a parameter "Opt[2]", startIdx is 3 and endIdx is 5, so Substring(4, 1)
                    // gives "2"; only the first bracket pair counts.
                    int startIdx = indexStr.IndexOf('[');
                    int endIdx = indexStr.IndexOf(']');
                    string index = indexStr.Substring(startIdx + 1, endIdx - startIdx - 1);
                    int num = System.Convert.ToInt32(index);
                    // A value of another type gives null here, and the Count call then throws into
                    // the catch.
                    ObservableCollection<SoftwareOptItem> opts = value as ObservableCollection<SoftwareOptItem>;
                    // An index past the end falls through to DoNothing; a negative index passes
                    // this test but throws on access and is caught.
                    if (opts.Count > num)
                    {
                        if (Eng_InstallOptions.Instance() != null &&
                            Eng_InstallOptions.Instance().PageModel.IsSlapshotMustangOrSalsa &&
                            opts[num].NumScalers > 0)
                        {
                            return "ALL";
                        }

                        return opts[num].NumScalers;
                    }
                }

                // Binding.DoNothing keeps the target's current value instead of clearing it.
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                // Exceptions are logged, then the target is left as it was.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>Converted value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;    // nothing is done
        }
    }
}
