/*
 * Draws a linear greyscale graph whose masks and traces follow a black level and a gain. The value
 * converters below turn bound numbers into a graph point, a bottom margin and a trace brush.
 * CalculateMaskAngle reads the LGPoint, turns both masks by one shared angle, and shows or hides
 * the upper mask and trace from the gain plus black level sum. All three event handlers go through
 * CalculateMaskAngle, and BL_Value_Changed also shifts the upper mask shape and toggles the lower
 * trace. Every event handler, Convert method, the constructor and the Type setter log exceptions
 * through LogNut and swallow them, so a failure leaves the visuals as they were.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Globalization;

namespace MMS_Master
{
    /// <summary>
    /// Interaction logic for Linear_Graph.xaml
    /// </summary>
    public partial class Linear_Graph : UserControl
    {
        #region DependencyProperties
        /// <summary>
        /// Black level read by BL_Value_Changed and CalculateMaskAngle; at -10 or below it shows
        /// the lower trace and moves the upper mask shape right.
        /// </summary>
        public static readonly DependencyProperty MMS_Black_LevelProperty =
            DependencyProperty.Register("MMS_Black_Level", typeof(double), typeof(Linear_Graph));
        public double MMS_Black_Level
        {
            get
            {
                return (double)GetValue(MMS_Black_LevelProperty);
            }
            set
            {
                SetValue(MMS_Black_LevelProperty, value);
            }
        }

        /// <summary>
        /// Holds the text box style: set to swrTextBoxStyle in the constructor and replaced with
        /// eDPMTextBoxStyle by the Type setter.
        /// </summary>
        public static readonly DependencyProperty TextBox_StyleProperty =
            DependencyProperty.Register("TextBox_Style", typeof(Style), typeof(Linear_Graph));
        public Style TextBox_Style
        {
            get
            {
                return (Style)GetValue(TextBox_StyleProperty);
            }
            set
            {
                SetValue(TextBox_StyleProperty, value);
            }
        }

        /// <summary>
        /// Gain that is added to MMS_Black_Level in CalculateMaskAngle to decide whether the upper
        /// mask and trace are visible.
        /// </summary>
        public static readonly DependencyProperty MMS_Lum_GainProperty =
            DependencyProperty.Register("MMS_Lum_Gain", typeof(double), typeof(Linear_Graph));
        public double MMS_Lum_Gain
        {
            get
            {
                return (double)GetValue(MMS_Lum_GainProperty);
            }
            set
            {
                SetValue(MMS_Lum_GainProperty, value);
            }
        }

        public static readonly DependencyProperty MMS_Proc_AmpProperty =
            DependencyProperty.Register("MMS_Proc_Amp", typeof(bool), typeof(Linear_Graph));
        public bool MMS_Proc_Amp
        {
            get
            {
                return (bool)GetValue(MMS_Proc_AmpProperty);
            }
            set
            {
                SetValue(MMS_Proc_AmpProperty, value);
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Backing value for Type; it stays null until Type is set.
        /// </summary>
        private String type;
        #endregion

        #region Constructors
        /// <summary>
        /// A missing swrTextBoxStyle resource makes FindResource throw; the exception is logged and
        /// the control keeps whatever InitializeComponent built.
        /// </summary>
        public Linear_Graph()
        {
            try
            {
                this.InitializeComponent();

                // Insert code required on object creation below this point.
                TextBox_Style = ((Style)Application.Current.FindResource("swrTextBoxStyle"));
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// sets SWR or eDPM style
        /// </summary>
        public string Type
        {
            get
            {
                return type;
            }
            // Only the exact, case-sensitive string eDPM changes the style; any other value leaves
            // the current style in place rather than restoring swrTextBoxStyle. A null value is
            // stored first, then Equals throws and the exception is logged.
            set
            {
                try
                {
                    type = value;

                    if (type.Equals("eDPM"))
                    {
                        TextBox_Style = ((Style)Application.Current.FindResource("eDPMTextBoxStyle"));
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Positions the masks once from the current LGPoint and property values, the same way the
        /// value-change handlers do.
        /// </summary>
        private void InitializeControl(object sender, EventArgs e)
        {
            try
            {
                CalculateMaskAngle();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Visibility of the upper parts still depends on the current gain and black level, not
        /// only on the new value.
        /// </summary>
        private void LG_Value_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                CalculateMaskAngle();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// CalculateMaskAngle runs first; the margin and lower-trace visibility are then set here
        /// on top of its result.
        /// </summary>
        private void BL_Value_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                CalculateMaskAngle();

                // A NaN black level fails both tests, so neither branch runs and the margin and
                // lower-trace visibility stay as they were.
                if (MMS_Black_Level <= -10)
                {
                    lower_trace.Visibility = System.Windows.Visibility.Visible;
                    // The margin grows by 2 per unit below -10: black level -15 gives -(10 - 15) *
                    // 2 = 10, so the shape moves 10 right; -10 gives 0.
                    double margin = -(10 + MMS_Black_Level) * 2;
                    Thickness m1 = new Thickness(margin, 0, 0, 0);
                    upper_mask_shape.Margin = m1;
                }
                else if (MMS_Black_Level > -10)
                {
                    lower_trace.Visibility = System.Windows.Visibility.Collapsed;
                    upper_mask_shape.Margin = new Thickness(0, 0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        #region Private Methods
        private void CalculateMaskAngle()
        {
            double yp = 240 - LGPoint.Point.Y;
            // 57.29577951308232 is 180/pi, turning the arctangent into degrees for
            // RotateTransform. Example: Y 85 gives yp 155, atan(155 / 155) is 45 degrees, so theta
            // is -45. For a point from LGPointConverter, yp equals the value that was converted.
            double theta = -Math.Atan(yp / 155) * 57.29577951308232;
            // One RotateTransform instance is shared by both masks, so they always turn together.
            RotateTransform rt = new RotateTransform(theta);
            upper_mask.RenderTransform = rt;
            lower_mask.RenderTransform = rt;

            //if black level plus gain is below 100, the upper mask and trace are hidden
            if (MMS_Lum_Gain + MMS_Black_Level < 100)
            {
                // Example: gain 100 and black level -10 sum to 90, so both collapse; gain 110 with
                // the same black level sums to 100 and shows them.
                upper_mask_shape.Visibility = System.Windows.Visibility.Collapsed;
                upper_trace.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                upper_mask_shape.Visibility = System.Windows.Visibility.Visible;
                upper_trace.Visibility = System.Windows.Visibility.Visible;
            }
        }
        #endregion

    }

    #region ValueConverters
    /// <summary>
    /// Flips the value around 240 and fixes X at 155, the same constants CalculateMaskAngle uses;
    /// value 40 gives Point(155, 200). Invalid or unconvertible values return Binding.DoNothing,
    /// which leaves the bound target unchanged.
    /// </summary>
    public class LGPointConverter : IValueConverter
    {
        // converts number to Y corrdinate in represented line path for linear greyscale
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Pages.Converters.IsValueValid(value) == true)
                {
                    double y = System.Convert.ToDouble(value);
                    y = -y + 240;
                    Point p = new Point(155, y);
                    return p;
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }

        }


        /// <summary>
        /// Reverse conversion is not performed; null is returned.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Value 12 becomes Thickness(0, 0, 0, 12): only the bottom margin is set, and left, top and
    /// right stay 0.
    /// </summary>
    public class BLPointConverter : IValueConverter
    {
        // converts number to a bottom margin for the linear greyscale trace
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Pages.Converters.IsValueValid(value) == true)
                {
                    double y = System.Convert.ToDouble(value);
                    Thickness m1 = new Thickness(0, 0, 0, y);
                    return m1;
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Expects values[0] convertible to bool and values[1], values[2] as SolidColorBrush; true
    /// returns values[1] and false values[2], as the same brush instances that were passed in. Both
    /// casts run whatever the bool is, so a non-brush in either slot throws InvalidCastException,
    /// which is logged, and Binding.DoNothing is returned.
    /// </summary>
    public class TraceColourConverter : IMultiValueConverter
    {
        // converts boolean to the first or second given brush for trace path
        public object Convert(object[] values, Type targetType, object parameter,
                              CultureInfo culture)
        {
            try
            {
                if (Pages.Converters.IsValueValid(values))
                {
                    bool boolValue = System.Convert.ToBoolean(values[0]);
                    SolidColorBrush norm = (SolidColorBrush)values[1];
                    SolidColorBrush sec = (SolidColorBrush)values[2];
                    SolidColorBrush ret = new SolidColorBrush();
                    if (boolValue == true)
                        ret = norm;
                    else
                        ret = sec;

                    return ret;
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
          object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    #endregion

}
