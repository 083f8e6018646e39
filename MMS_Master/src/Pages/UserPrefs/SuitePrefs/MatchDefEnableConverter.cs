/*
 * Maps a bound suite ID to a bool: true only for kMainME and false for any other suite ID.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using LogNut;
using CplClient;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public class MatchDefEnableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            try
            {
                if (Converters.IsValueValid(value))
                {
                    // A value that is not a SuiteIDType throws on unboxing and gives
                    // Binding.DoNothing.
                    if ((SharedEnums.SuiteIDType)value == SharedEnums.SuiteIDType.kMainME)
                        return true;
                    else
                        return false;

                }
                
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }

            // Values that IsValueValid rejects fall out of the try and also give false. Exceptions
            // give Binding.DoNothing instead.
            return false;

        }


        /// <summary>
        /// One-way: nothing is written back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            return Binding.DoNothing;

        }


    }
}
