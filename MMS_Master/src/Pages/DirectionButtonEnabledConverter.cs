/*
 * Takes a set of bound booleans and the button name given as the converter parameter, and returns
 * whether that Top, Move Up, Bottom or Move Down button is enabled. If no flag is true, the button
 * is disabled. Upward buttons are disabled when the first flag is true. Downward buttons are
 * disabled when the flag at the last-row index is true, and that index is 5 or 3 depending on the
 * frame type. Null, unset or bad inputs return Binding.DoNothing, so the button keeps its current
 * state.
 */
using System;
using System.Windows.Data;
using Devices;
using LogNut;
using System.Windows;

namespace MMS_Master.Pages
{
    public class DirectionButtonEnabledConverter : IMultiValueConverter
    {
        #region IMultiValueConverter 成员
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null or unset input means the multi-binding has not fully resolved yet, so the
                // target is left as it is.
                foreach (var item in values)
                {
                    if (item == null || item == DependencyProperty.UnsetValue)
                    {
                        return System.Windows.Data.Binding.DoNothing;
                    }
                }
                // Counts the true flags. Every value is unboxed as bool, so a non-bool input
                // throws and ends in the catch below.
                var refreshNum = 0;
                for (int i = 0; i < values.Length; i++)
                {
                    if (!(bool)values[i])
                    {
                        refreshNum = refreshNum;    
                    }
                    else
                    {
                        refreshNum++;
                    }
                }
                // With no flag set there is nothing to move, so every direction button is
                // disabled.
                if (refreshNum == 0)
                {
                    return false;
                }
                // The double negation equals IsEnchilada || IsMustang || IsSalsa: those frames
                // treat index 5 as the last item and other frames use index 3. values needs more
                // elements than this index; otherwise the lookup throws and the catch returns
                // DoNothing.
                int actualItemsCount = !(!Frame.Instance.IsEnchilada && !Frame.Instance.IsMustang && !Frame.Instance.IsSalsa) ? 5 : 3;
                switch ((string)parameter)
                {
                    // Top and Move Up share one rule: they are off when values[0] is true, so
                    // [true,false,false,false] disables both.
                    case "Top":
                        if ((bool)values[0])
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    case "Move Up":
                        if ((bool)values[0])
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    // Bottom and Move Down are off when the flag at the last index is true. With
                    // four values on a frame that uses index 3, [false,false,false,true] disables
                    // both.
                    case "Bottom":
                        if ((bool)values[actualItemsCount] || (bool)values[actualItemsCount])
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    case "Move Down":
                        if ((bool)values[actualItemsCount] == true)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    // An unknown parameter leaves the target unchanged.
                    default:
                        return System.Windows.Data.Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        /// <summary>
        /// This is a one-way converter: nothing is produced back for the sources.
        /// </summary>
        public object[] ConvertBack(object values, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
