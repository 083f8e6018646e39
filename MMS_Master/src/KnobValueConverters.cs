using System;
using System.Globalization;
using System.Windows.Data;
using CplClient;
using MMS_Master.Pages;

namespace MMS_Master
{
    /// <summary>
    /// Reads a knob's value as a double: the plain numbers, enums and bools, and the parameter
    /// value types (Float, Percent, SPercent, Degree, IRE, SecFrame in their units, CycleSecFrame in
    /// its count). Null stays null.
    /// </summary>
    public class ToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;
            if (value is Float)
                return (double)(Float)value;
            if (value is Percent)
                return (double)(Percent)value;
            if (value is SPercent)
                return (double)(SPercent)value;
            if (value is Degree)
                return (double)(Degree)value;
            if (value is IRE)
                return (double)(IRE)value;
            if (value is SecFrame)
                return (double)(SecFrame)value;
            if (value is CycleSecFrame)
                return (double)(int)(CycleSecFrame)value;
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new DoubleToObjectConverter().Convert(value, targetType, parameter, culture);
        }
    }

    /// <summary>
    /// Makes a knob's new value (a double) into the type of the value it sets: the parameter value
    /// types, enums, bool (non-zero is true) and the plain numbers, whole numbers rounded to the
    /// nearest.
    /// </summary>
    public class DoubleToObjectConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double number = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (targetType == null || targetType == typeof(double) || targetType == typeof(object))
                return number;
            if (targetType == typeof(Float))
                return new Float(number);
            if (targetType == typeof(Percent))
                return new Percent(number);
            if (targetType == typeof(SPercent))
                return new SPercent(number);
            if (targetType == typeof(Degree))
                return new Degree(number);
            if (targetType == typeof(IRE))
                return new IRE(number);
            if (targetType == typeof(SecFrame))
                return new SecFrame(number, PageHelper.GetVideoFrameRate());
            if (targetType == typeof(CycleSecFrame))
                return new CycleSecFrame((int)Math.Round(number), PageHelper.GetVideoFrameRate());
            if (targetType == typeof(bool))
                return number != 0;
            if (targetType == typeof(float) || targetType == typeof(decimal))
                return System.Convert.ChangeType(number, targetType, CultureInfo.InvariantCulture);
            if (targetType.IsEnum)
                return Enum.ToObject(targetType, (long)Math.Round(number));
            return System.Convert.ChangeType(Math.Round(number), targetType, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new ToDoubleConverter().Convert(value, targetType, parameter, culture);
        }
    }

    /// <summary>
    /// As DoubleToObjectConverter, for the hardware knobs whose value may be a step (a relative
    /// set): a negative step for an unsigned whole-number type comes back in the signed type of the
    /// same size (-1 for a ushort value is the short -1).
    /// </summary>
    public class DoubleToObjectRelativeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double number = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (number < 0)
            {
                if (targetType == typeof(byte))
                    targetType = typeof(sbyte);
                else if (targetType == typeof(ushort))
                    targetType = typeof(short);
                else if (targetType == typeof(uint))
                    targetType = typeof(int);
                else if (targetType == typeof(ulong))
                    targetType = typeof(long);
            }
            return new DoubleToObjectConverter().Convert(number, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new ToDoubleConverter().Convert(value, targetType, parameter, culture);
        }
    }
}
