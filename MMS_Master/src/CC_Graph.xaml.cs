/*
 * Draws a luminance curve graph whose masks, traces and control points follow the lift, luminance
 * gain and gamma dependency properties. These properties are registered without change callbacks,
 * so the drawing updates only when the value-changed handlers run; each handler rereads the
 * properties and calls CalculateMaskAngle, CalculateGammaPoint or both. CalculateMaskAngle reads
 * the third point of LGPoint, which CCLGPointConverter can produce from a 0 to 200 value, and
 * CalculateGammaPoint writes its second point. Setting Type to "eDPM" switches the panel
 * background and text box style. CCTraceVisibilityConverter maps a true flag to Collapsed and
 * false to Visible.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Globalization;
using LogNut;

namespace MMS_Master
{
    public partial class CC_Graph : UserControl
    {

        #region Initialization

        /// <summary>
        /// Starts with the default text box style; a later Type of "eDPM" replaces it.
        /// </summary>
        public CC_Graph()
        {
            try
            {
                InitializeComponent();

                this.Loaded += new RoutedEventHandler(OnLoaded);

                TextBox_Style = (Style)Application.Current.FindResource("swrTextBoxStyle");
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }

        /// <summary>
        /// Runs only the mask step, so rotation and upper-mask visibility reflect the starting
        /// values; the gamma point is not set until a value-changed handler runs.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                CalculateMaskAngle();
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }

        private string type;

        public string Type
        {
            get { return type; }
            // Only "eDPM" changes the look; any other value is stored without resetting background
            // or style. A null value is stored, then throws at Equals, and the exception is caught
            // and logged.
            set
            {
                try
                {
                    type = value;

                    if (type.Equals("eDPM"))
                    {
                        this.Background = (Brush)Application.Current.Resources["eDPMPanelColor"];
                        TextBox_Style = (Style)Application.Current.FindResource("eDPMTextBoxStyle");
                    }
                }
                catch (Exception exc) { LogManager.LogException(exc); }
            }
        }

        #endregion Initialization

        #region Dependency Property(s)

        /// <summary>
        /// Registered without metadata, so there are no change callbacks, and the defaults are
        /// null, 0.0 and false.
        /// </summary>
        public static readonly DependencyProperty TextBox_StyleProperty = DependencyProperty.Register("TextBox_Style", typeof(Style), typeof(CC_Graph));

        public static readonly DependencyProperty MMS_LiftProperty = DependencyProperty.Register("MMS_Lift", typeof(double), typeof(CC_Graph));

        public static readonly DependencyProperty MMS_Lum_GainProperty = DependencyProperty.Register("MMS_Lum_Gain", typeof(double), typeof(CC_Graph));

        public static readonly DependencyProperty MMS_Proc_AmpProperty = DependencyProperty.Register("MMS_Proc_Amp", typeof(bool), typeof(CC_Graph));

        public static readonly DependencyProperty MMS_GammaProperty = DependencyProperty.Register("MMS_Gamma", typeof(double), typeof(CC_Graph));

        public static readonly DependencyProperty MMS_Active_ControlProperty = DependencyProperty.Register("MMS_Active_Control", typeof(bool), typeof(CC_Graph));

        public Style TextBox_Style
        {
            get { return (Style)GetValue(TextBox_StyleProperty); }
            set { SetValue(TextBox_StyleProperty, value); }
        }

        public double MMS_Lift
        {
            get { return (double)GetValue(MMS_LiftProperty); }
            set { SetValue(MMS_LiftProperty, value); }
        }

        public double MMS_Lum_Gain
        {
            get { return (double)GetValue(MMS_Lum_GainProperty); }
            set { SetValue(MMS_Lum_GainProperty, value); }
        }

        public bool MMS_Proc_Amp
        {
            get { return (bool)GetValue(MMS_Proc_AmpProperty); }
            set
            {
                SetValue(MMS_Proc_AmpProperty, value);
            }
        }

        public double MMS_Gamma
        {
            get { return (double)GetValue(MMS_GammaProperty); }
            set { SetValue(MMS_GammaProperty, value); }
        }

        public bool MMS_Active_Control
        {
            get { return (bool)GetValue(MMS_Active_ControlProperty); }
            set { SetValue(MMS_Active_ControlProperty, value); }
        }

        #endregion

        #region Mouse Events

        /// <summary>
        /// Luminance gain feeds both the mask visibility sum and the gamma point height, so both
        /// steps rerun; the event arguments are ignored and the properties are reread.
        /// </summary>
        private void LG_Value_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                CalculateMaskAngle();

                CalculateGammaPoint();
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }

        private void Lift_Value_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                CalculateMaskAngle();

                // At lift -30 the left margin is (10 + -30) * -2 = 40, and each further unit below
                // -10 adds 2.
                if (MMS_Lift <= -10)
                {
                    lower_trace.Visibility = Visibility.Visible;
                    double mLine = (10 + MMS_Lift) * -2;
                    Thickness newMLine = new Thickness(mLine, 0, 0, 0);
                    upper_mask_shape.Margin = newMLine;
                    lower_mask1.Height = 398;
                }
                else if (MMS_Lift > -10)
                {
                    // From above -10 the lower trace is hidden and the margin is reset, undoing
                    // the branch above.
                    lower_trace.Visibility = Visibility.Hidden;
                    upper_mask_shape.Margin = new Thickness(0, 0, 0, 0);
                    // A positive lift shortens the lower mask by 3 per unit, so lift 50 gives a
                    // height of 250. Between -10 and 0, the mask height keeps its previous value.
                    if (MMS_Lift > 0)
                    {
                        lower_mask1.Height = 400 - (MMS_Lift * 3);
                    }
                }

                CalculateGammaPoint();

            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }

        /// <summary>
        /// Gamma moves only the gamma point, so the mask step is not repeated.
        /// </summary>
        private void Gamma_Value_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                CalculateGammaPoint();
            }
            catch (Exception exc) { LogManager.LogException(exc); }
        }

        #endregion Mouse Events

        #region Calculations

        /// <summary>
        /// Negative gamma moves the point right along y 240: gamma -50 gives (40, 240).
        /// Non-negative gamma raises it, scaled by luminance gain: gamma 100 and gain 100 give 240
        /// - 100 * 0.6 * 1 = 180, so (0, 180).
        /// </summary>
        private void CalculateGammaPoint()
        {
            double p2X, p2Y;

            if (MMS_Gamma < 0)
            {
                p2X = -(MMS_Gamma * .8);
                p2Y = 240;
            }
            else
            {
                p2X = 0;
                p2Y = 240 - (MMS_Gamma * (.6 * (MMS_Lum_Gain / 100)));
            }

            Point temp = new Point(p2X, p2Y);

            LGPoint.Point2 = temp;
        }

        /// <summary>
        /// The tilt is measured from y 240 over a run of 120: with Point3.Y at 120, yDiff is 120,
        /// atan(1) is 45 degrees, and both masks rotate by -45, replacing any earlier
        /// RenderTransform.
        /// </summary>
        private void CalculateMaskAngle()
        {
            double yDiff = 240 - LGPoint.Point3.Y;

            double angle = -Math.Atan(yDiff / (240 / 2)) * (180 / Math.PI);

            upper_mask.RenderTransform = new RotateTransform(angle);
            lower_mask.RenderTransform = new RotateTransform(angle);

            // Lift is clamped to -100..100 and gain to 0..200, and the upper mask and trace appear
            // only when their sum exceeds 100. For example, gain 100 with lift 0 hides them, while
            // gain 150 with lift -20 gives 130 and shows them.
            double tempLift = MMS_Lift;
            double tempLG = MMS_Lum_Gain;
            if (tempLift >= 100)
            {
                tempLift = 100;
            }
            if (tempLift <= -100)
            {
                tempLift = -100;
            }
            if (tempLG >= 200)
            {
                tempLG = 200;
            }
            if (tempLG <= 0)
            {
                tempLG = 0;
            }
            if ((tempLG + tempLift) <= 100)
            {
                upper_mask_shape.Visibility = Visibility.Hidden;
                upper_trace.Visibility = Visibility.Hidden;
            }
            else
            {
                upper_mask_shape.Visibility = Visibility.Visible;
                upper_trace.Visibility = Visibility.Visible;
            }
        }

        #endregion Calculations
    }

    #region Converters
    /// <summary>
    /// Maps a value to a point at x 120 whose y drops as the value rises, clamped to 0..200.
    /// </summary>
    public class CCLGPointConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Pages.Converters.IsValueValid(value))
                {
                    double p3y = System.Convert.ToDouble(value);
                    // A value of 50 gives (120, 190), while 250 is clamped to 200 and gives (120,
                    // 40).
                    if (p3y >= 200)
                    {
                        p3y = 200;
                    }
                    if (p3y <= 0)
                    {
                        p3y = 0;
                    }
                    p3y = (-p3y) + 240;
                    Point p3 = new Point(120, p3y);
                    return p3;
                }
                else
                {
                    // DoNothing leaves the bound target at its current value.
                    return System.Windows.Data.Binding.DoNothing;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        /// <summary>
        /// One-way only; nothing is converted back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// A true flag collapses the trace and false shows it.
    /// </summary>
    public class CCTraceVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Pages.Converters.IsValueValid(value))
                {
                    Visibility cc_trace_visibility;

                    bool proc_amp = System.Convert.ToBoolean(value);

                    if (proc_amp)
                    {
                        cc_trace_visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        cc_trace_visibility = Visibility.Visible;
                    }

                    return cc_trace_visibility;
                }
                else
                {
                    // Invalid input and exceptions both collapse the trace, so it stays hidden
                    // when the flag can't be read.
                    return Visibility.Collapsed;
                }
            }
            catch (Exception exc)
            {
                LogManager.LogException(exc);
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
    #endregion
}
