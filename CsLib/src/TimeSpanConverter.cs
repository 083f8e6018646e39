using System;
using System.Linq;
using System.Windows.Data;

namespace CsLib
{
    /// <summary>
    /// ---------------------------------------------------------------------------------------
    /// 
    /// Convert a TimeSpan object to display a timer styled time
    /// mm:ss.
    ///             Value is binary to the datetime.now-datetime.create subtraction
    ///             in c# indicating how long till now from create
    ///             
    /// ---------------------------------------------------------------------------------------
    /// </summary> 
    public class TimeSpanConverter : IValueConverter
    {
        /// <summary>
        /// ---------------------------------------------------------------------------------------
        /// 
        /// Format is not used in our case because we do not want
        /// the function to display hh:mm  if hours == 0 but
        /// mm:ss that increases from 00:00 to 59:59
        ///
        /// Convert(  Value , Type , Paramter , Culture)
        /// Value    The data member that is bound to.
        /// Type     The type of the binding target property.
        /// Paramter The converter parameter to use.
        /// Culture  The culture to use in the converter.
        /// 
        /// ---------------------------------------------------------------------------------------  
        /// </summary> 
        public object Convert(object value, Type targetType, object parameter,
                                                System.Globalization.CultureInfo culture)
        {
            // A non-TimeSpan value throws InvalidCastException, and null throws on unboxing.
            TimeSpan ts = (TimeSpan)value;

            string ConvertedTimeValue = string.Empty;

            // Only the Minutes and Seconds components are shown. Hours and days are dropped, so
            // 1:02:03 displays as "02:03" and the display wraps after 59:59.
            ConvertedTimeValue = string.Format("{0:D2}:{1:D2}", ts.Minutes, ts.Seconds);
             
            return ConvertedTimeValue;
        }

        /// <summary>
        /// ---------------------------------------------------------------------------------------
        /// 
        /// ConvertBack(Value, Type, Param, Culture)
        /// Value    The object to be converted.
        /// Type     The type to convert to.
        /// Paramter The converter parameter to use.
        /// Culture  The culture to use in the converter.
        /// 
        /// 
        /// ---------------------------------------------------------------------------------------
        /// </summary>
        public object ConvertBack(object value, Type targetType,
                                        object paramter, System.Globalization.CultureInfo culture)
        {
            // Don't need this but have to provide it.
            return null; 
        }
    }
}
