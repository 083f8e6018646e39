/*
 * Converts between a bound value and its text for WPF bindings: Convert turns any value into its
 * string form, and ConvertBack parses text back to an int, falling back to "?" or 0 and logging to
 * the console instead of throwing.
 */
using System;
using System.Windows.Data;

namespace CsLib
{
    public class IntegerToStringConverter : IValueConverter
    {
        #region Member Functions

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If value is null, ToString throws, the catch logs it and "?" is returned.
            string returnValue = "?";
            try
            {
                returnValue = value.ToString();
            }
            catch (Exception ee)
            {
                System.Console.WriteLine("There was an exception within IntegerToStringConverter: " + ee.Message);
            }

            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int iReturnValue = 0;
            string sInputValue = value as string;

            if (!String.IsNullOrWhiteSpace(sInputValue))
            {
                // A failed TryParse sets iReturnValue to 0, so text such as "12a" comes back as 0.
                if (!Int32.TryParse(sInputValue, out iReturnValue))
                {
                    System.Console.WriteLine("in IntegerToStringConverter.ConvertBack, parse of sInputValue \"" + sInputValue + "\" failed.");
                }
            }
            else
            {
                System.Console.WriteLine("in IntegerToStringConverter.ConvertBack, sInputValue is null or empty.");
            }

            return iReturnValue;
        }

        #endregion
    }
}
