/*
 * Turns an eDPM E-MEM recall value into the checked state of a check box, where each box is
 * identified by its ConverterParameter.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using LogNut;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public class EDPMEMEMRecallIsCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            
            try
            {
                if (Converters.IsValueValid(value))
                {
                    uint index = System.Convert.ToUInt32(value);
                    uint parm = System.Convert.ToUInt32(parameter);

                    // A value of 3 checks every box, 2 checks only the box with parameter 2, and 1
                    // checks only the box with parameter 1. Any other value, or a rejected one,
                    // gives false; for example, value 2 with parameter 1 gives false.
                    switch (index)
                    {
                        case 3:
                            return (true);
                        case 2:
                            return (parm == 2);
                        case 1:
                            return (parm == 1);
                        default:

                            break;
                    }
                }
                return (false);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }

        }


        /// <summary>
        /// One-way: nothing flows back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            return Binding.DoNothing;

        }
    }


}
