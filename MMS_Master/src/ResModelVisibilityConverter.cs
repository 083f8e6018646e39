namespace MMS_Master {
  using System;
  using System.Windows.Data;
  using System.Windows;
  using System.Globalization;

  /// <summary>
  /// Maps a keyer row name to Visibility from the current resource model's ME keyer count. Binding
  /// only, so ConvertBack does nothing.
  /// </summary>
  public class ResModelVisibilityConverter : IValueConverter {

    /// <summary>
    /// Converts the.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter. The keyer row as text: "1" to "8", or "4END". Rows 1, 2 and 3 are always hidden; the others are hidden or not depending on the number of ME keyers in the current resource model.</param>
    /// <param name="culture">The culture.</param>
    /// <returns></returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      //Default behaviour
      Visibility hide = Visibility.Visible;

      // The designer has no frame or resource model to read, so every row is shown there.
      if(SystemResources.IsInDesignMode) {
        return hide;
      } else {
        if(parameter != null) {
          // A null or unrecognised parameter leaves the row Visible.
          switch(parameter.ToString()) {
            case "1":
            case "2":
            case "3":
              hide = Visibility.Hidden;
              break;
            case "4END":
              // The "4END" row only shows while the model has fewer than 6 keyers.
              if(SystemResources.Frame.ResourceModel.NumberOfMEKeyer >= 6) { hide = Visibility.Hidden; }
              break;
            case "4":
            case "5":
            case "6":
              // Rows 4 to 6 hide only when there are exactly 4 keyers, so 5 keyers still shows all
              // three.
              if(SystemResources.Frame.ResourceModel.NumberOfMEKeyer == 4) { hide = Visibility.Hidden; }
              break;
            case "7":
            case "8":
              // Rows 7 and 8 need more than 6 keyers; with 6 or fewer they are hidden.
              if(SystemResources.Frame.ResourceModel.NumberOfMEKeyer <= 6) {
                hide = Visibility.Hidden;
              }
              break;
          }
        }
        return hide;
      }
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
