/*
 * Value converters for WPF bindings that turn numeric inputs into clamped, rescaled doubles or a
 * Thickness margin. Each Convert converts its inputs with System.Convert, then clamps and scales
 * them. On any exception it logs through LogManager and returns Binding.DoNothing, so the bound
 * target keeps its current value. The multi-value converters also return Binding.DoNothing while
 * values[0] is DependencyProperty.UnsetValue. No converter works in reverse: every ConvertBack
 * returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;


namespace MMS_Master
{
    /// <summary>
    /// Clamps the value to [-359.5, 359.5] and negates it. For example, 400 clamps to 359.5 and
    /// returns -359.5, and 90 returns -90.
    /// </summary>
    public class HueRotConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null value converts to 0, and a non-numeric string throws, which lands in the
                // catch below.
                double _value = System.Convert.ToDouble(value);
              
                if (_value >= 359.5)
                {
                    _value = 359.5;
                }
                if (_value <= -359.5)
                {
                    _value = -359.5;
                }
               
                _value = -_value;

                return (_value);
            }
            catch (Exception f)
            {
                LogNut.LogManager.LogException(f);
                return (Binding.DoNothing);
            }

        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
    /// <summary>
    /// Returns values[1] divided by 0.047, with a floor of 1.0. All of values[0..3] must convert (a
    /// bool, then three doubles), or the catch returns Binding.DoNothing, though only values[1]
    /// affects the result.
    /// </summary>
    public class CbCrConverter_Width : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] != DependencyProperty.UnsetValue)
            {
                try
                {
                    bool IsRecord = System.Convert.ToBoolean(values[0]);
                    double _value = System.Convert.ToDouble(values[1]);  //cbScale
                    double _widthValue = System.Convert.ToDouble(values[2]);
                    double _heightValue = System.Convert.ToDouble(values[3]);

                    // Example: 0.094 / 0.047 = 2.0 is returned unchanged, while 0.02 / 0.047 ≈
                    // 0.43 is raised to 1.0, as are zero and negative inputs.
                    _value = _value / 0.047;
                    if (_value <= 1.0)
                    {
                        _value = 1.0;
                    }

                    return (_value);
                }
                catch (Exception f)
                {
                    LogNut.LogManager.LogException("values[0] is " + values[0].ToString(), f);
                    return (Binding.DoNothing);
                }

            }
            return (Binding.DoNothing);

        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Follows the same steps as CbCrConverter_Width, but the result is values[2] divided by 0.047,
    /// with the same 1.0 floor.
    /// </summary>
    public class CbCrConverter_Height : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] != DependencyProperty.UnsetValue)
            {
                try
                {
                    bool IsRecord = System.Convert.ToBoolean(values[0]);
                    double _value = System.Convert.ToDouble(values[1]);  //cbScale
                    double _widthValue = System.Convert.ToDouble(values[2]);
                    double _heightValue = System.Convert.ToDouble(values[3]);
                    
                    // Example: 0.47 gives 10.0, and anything at or below 0.047 gives 1.0.
                    _widthValue = _widthValue / 0.047;
                    if (_widthValue <= 1.0)
                    {
                        _widthValue = 1.0;
                    }

                    return (_widthValue);
                }
                catch (Exception f)
                {
                    LogNut.LogManager.LogException("values[0] is " + values[0].ToString(), f);
                    return (Binding.DoNothing);
                }

            }
            return (Binding.DoNothing);

        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
    /// <summary>
    /// Clamps to [-100, 100] and scales by 0.4, so the result lies in [-40, 40]. For example, 50
    /// gives 20 and 250 gives 40.
    /// </summary>
    public class HueXOffsetConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                double _value = System.Convert.ToDouble(value);
                if (_value >= 100.0)
                {
                    _value = 100.0;
                }
                if (_value <= -100.0)
                {
                    _value = -100.0;
                }

                _value = _value * 0.4;
                return (_value);
            }
            catch (Exception f)
            {
                LogNut.LogManager.LogException(f);
                return (Binding.DoNothing);
            }

        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
    /// <summary>
    /// Uses the same clamp as HueXOffsetConverter but scales by -0.4, so the sign flips: 50 gives
    /// -20 and -250 gives 40.
    /// </summary>
    public class HueYOffsetConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                double _value = System.Convert.ToDouble(value);
                if (_value >= 100.0)
                {
                    _value = 100.0;
                }
                if (_value <= -100.0)
                {
                    _value = -100.0;
                }

                _value = _value * -0.4;
                return (_value);
            }
            catch (Exception f)
            {
                LogNut.LogManager.LogException(f);
                return (Binding.DoNothing);
            }

        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
    /// <summary>
    /// Only values[0] is checked for UnsetValue, so an unconvertible values[1] ends in the catch
    /// instead.
    /// </summary>
    public class CbCrOffsetConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] != DependencyProperty.UnsetValue)
            {
                try
                {

                    double _cbvalue = System.Convert.ToDouble(values[0]);
                    double _crvalue = System.Convert.ToDouble(values[1]);
                    // Each input maps to input * -0.8 - 1000. For example, cb = 10 gives -1008 and
                    // cb = -50 gives -960.
                    _cbvalue = _cbvalue * -0.8 - 1000;
                    _crvalue = _crvalue * -0.8 - 1000;


                    // Thickness takes left, top, right, bottom, so left and bottom stay at -1000,
                    // cr sets the top margin and cb sets the right margin.
                    Thickness _annThickness = new Thickness(-1000, _crvalue, _cbvalue, -1000);

                    return (_annThickness);
                }
                catch (Exception f)
                {
                    LogNut.LogManager.LogException("values[0] is " + values[0].ToString(), f);
                    return (Binding.DoNothing);
                }

            }
            return (Binding.DoNothing);

        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
