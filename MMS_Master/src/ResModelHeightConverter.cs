namespace MMS_Master {
  using System;
  using System.Windows.Data;
  using System.Windows;
  using System.Globalization;
  using System.Text.RegularExpressions;
  using LogNut;

  /// <summary>
  /// Gives a row its height from the parameter, or 0 when the keyer count leaves no room for it.
  /// Any exception is logged and the height falls back to 0.
  /// </summary>
  public class ResModelHeightConverter : IValueConverter {


    /// <summary>
    /// Converts the.
    /// </summary>
    /// <param name="value">The value. Holds the ME keyer number of the row.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter. Holds the height used when the row is shown.</param>
    /// <param name="culture">The culture.</param>
    /// <returns></returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

      int returnValue = 0;

      try {
        if(parameter != null) {
          // remove everything but number.
          string strippedParameter = Regex.Replace(parameter.ToString(), "[^0-9]", "");
          if(Int32.TryParse(strippedParameter, out returnValue)) {
            // In design mode, or with an empty value, the parameter height is kept as it is. A
            // null value throws here and lands in the catch.
            if(!SystemResources.IsInDesignMode && !string.IsNullOrEmpty(value.ToString())) {
              int meKeyerNumber = 0;
              strippedParameter = Regex.Replace(value.ToString(), "[^0-9]", "");
              // A value with no digits keeps the parameter height.
              if(Int32.TryParse(strippedParameter, out meKeyerNumber)) {
                switch(meKeyerNumber) {
                  case 5:
                  case 6:
                    // Keyers 5 and 6 collapse only on a 4-keyer model.
                    if(SystemResources.Frame.ResourceModel.NumberOfMEKeyer == 4) { returnValue = 0; }
                    break;
                  case 7:
                  case 8:
                    // Keyers 7 and 8 keep their height only on an 8-keyer model.
                    if(SystemResources.Frame.ResourceModel.NumberOfMEKeyer != 8) { returnValue = 0; }
                    break;
                  default:
                    // Any other keyer number, 1 to 4 included, always gets height 0.
                    returnValue = 0;
                    break;
                }
              }
            }
          }
        }
      } catch(Exception ex) {
        string error = "ResModelHeightConverter FAILED: " + ex.Message;
        if(ex.InnerException != null) {
          error += ex.InnerException.Message;
        }
        LogManager.LogException(error, ex);
        returnValue = 0;
      }
      return returnValue;
    }

    /// <summary>
    /// Converts the back.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns></returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      return Binding.DoNothing;
    }
  }
}
