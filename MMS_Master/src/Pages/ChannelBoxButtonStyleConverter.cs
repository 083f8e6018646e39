/*
 * Picks a button style from the application's resources for a system model value: eight listed
 * models get one style, any other model gets the bottom style, and input that is rejected or fails
 * leaves the target unchanged.
 */
using System;
using System.Windows;
using System.Windows.Data;
using LogNut;
using SharedEnums;
namespace MMS_Master.Pages
{
    public class ChannelBoxButtonStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    // Parsing the string form accepts an enum value or its name, and an unknown
                    // name throws into the catch below.
                    E_SystemModel model = (E_SystemModel)Enum.Parse(typeof(E_SystemModel), value.ToString());

                    switch (model)
                    {
                        case E_SystemModel.Model3110A:
                        case E_SystemModel.Model3120A:
                        case E_SystemModel.Model3130A:
                        case E_SystemModel.Model3140A:
                        case E_SystemModel.Model3150A:
                        case E_SystemModel.Model3110AE:
                        case E_SystemModel.Model3120AE:
                        case E_SystemModel.Model3130AE:
                            return Application.Current.FindResource("toggleRadioButtonStyle");

                        default:
                            return Application.Current.FindResource("toggleRadioButtonBottomStyle");
                    }
                }
                else
                    return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                // Catches both parse failures and FindResource throwing when a style key is
                // missing from the resources.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion only goes one way, so binding back yields null.
            return null;
        }
    }
}
