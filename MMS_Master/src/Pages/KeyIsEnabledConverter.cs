/*
 * Decides the enabled state of key controls from a multi-binding. In it, values[1]..values[6] hold
 * per-keyer direction values as short, values[Length-3] holds the selected keyer label and
 * values[Length-1] holds a short mode value. The parameter picks one of four rules. "1" and "2"
 * are mirror images for keyers K1–K6 and apply only when the mode is 3 or 4. "EDPMPrimary" and
 * "EDPMSecondary" are mirror images for channels CH1–CH4 and ignore the mode. Each rule reads the
 * direction of the selected keyer or channel and maps 0 and 1 to opposite booleans; anything else
 * returns Binding.DoNothing.
 */
using System;
using System.Windows.Data;
using Devices;
using LogNut;
using System.Windows;

namespace MMS_Master.Pages
{
    public class KeyIsEnabledConverter : IMultiValueConverter
    {
        #region IMultiValueConverter 成员
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Every value must be bound. A null or unset one means the binding isn't ready, so
                // the target keeps its current value.
                foreach (var item in values)
                {
                    if (item == null || item == DependencyProperty.UnsetValue)
                    {
                        return System.Windows.Data.Binding.DoNothing;
                    }
                }
                // Rule "1": outside mode 3 or 4 the control is always enabled; inside those modes,
                // direction 1 disables it and direction 0 enables it.
                if ((string)parameter == "1")
                {
                    // `as string` gives null for a non-string value; null matches no label below,
                    // so direction stays null.
                    string keyerIndex = values[values.Length - 3] as string;
                    // The last value is unboxed as short, so it must be boxed as exactly a short.
                    // An int or any other type throws, and the catch returns DoNothing.
                    if ((short)values[values.Length - 1] != 3 && (short)values[values.Length - 1] != 4)
                    {
                        return true;
                    }
                    short? direction;
                    // Labels K1..K6 pick values[1]..values[6], so this rule needs at least seven
                    // bound values.
                    if (keyerIndex == KeyerLabel.K1)
                    {
                        // `as short?` yields null when the bound value isn't a short, and a null
                        // direction passes neither test below.
                        direction = values[1] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.K2)
                    {
                        direction = values[2] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.K3)
                    {
                        direction = values[3] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.K4)
                    {
                        direction = values[4] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.K5)
                    {
                        direction = values[5] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.K6)
                    {
                        direction = values[6] as short?;
                    }
                    else
                    {
                        direction = null;
                    }
                    // These are lifted comparisons on short?, so a null direction, or any value
                    // other than 0 or 1, falls through to DoNothing at the end.
                    if (direction == 1)
                    {
                        return false;
                    }
                    if (direction == 0)
                    {
                        return true;
                    }
                }
                else if ((string)parameter == "2")
                {
                    // Rule "2" mirrors rule "1": outside mode 3 or 4 the control is always
                    // disabled. Inside those modes, direction 0 disables it and 1 enables it. For
                    // example, label K2 with values[2] = 1 and mode 3 returns true.
                    if ((short)values[values.Length - 1] != 3 && (short)values[values.Length - 1] != 4)
                    {
                        return false;
                    }
                    string keyerIndex = values[values.Length - 3] as string;
                    short? direction;
                    if (keyerIndex == KeyerLabel.K1)
                    {
                        direction = values[1] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.K2)
                    {
                        direction = values[2] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.K3)
                    {
                        direction = values[3] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.K4)
                    {
                        direction = values[4] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.K5)
                    {
                        direction = values[5] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.K6)
                    {
                        direction = values[6] as short?;
                    }
                    else
                    {
                        direction = null;
                    }

                    if (direction == 0)
                    {
                        return false;
                    }
                    if (direction == 1)
                    {
                        return true;
                    }
                }
                else if ((string)parameter == "EDPMPrimary")
                {
                    // EDPMPrimary reads the selected channel's direction from values[1]..values[4]
                    // (CH1..CH4) and does not check the mode value: 0 enables, 1 disables.
                    string keyerIndex = values[values.Length - 3] as string;
                    short? direction;
                    if (keyerIndex == KeyerLabel.CH1)
                    {
                        direction = values[1] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.CH2)
                    {
                        direction = values[2] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.CH3)
                    {
                        direction = values[3] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.CH4)
                    {
                        direction = values[4] as short?;
                    }
                    else
                    {
                        direction = null;
                    }

                    if (direction == 0)
                    {
                        return true;
                    }
                    if (direction == 1)
                    {
                        return false;
                    }
                }
                else if ((string)parameter == "EDPMSecondary")
                {
                    // EDPMSecondary does the same channel lookup with the opposite mapping: 0
                    // disables, 1 enables.
                    string keyerIndex = values[values.Length - 3] as string;
                    short? direction;
                    if (keyerIndex == KeyerLabel.CH1)
                    {
                        direction = values[1] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.CH2)
                    {
                        direction = values[2] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.CH3)
                    {
                        direction = values[3] as short?;
                    }
                    else if (keyerIndex == KeyerLabel.CH4)
                    {
                        direction = values[4] as short?;
                    }
                    else
                    {
                        direction = null;
                    }

                    if (direction == 0)
                    {
                        return false;
                    }
                    if (direction == 1)
                    {
                        return true;
                    }
                }
                // Reached for an unknown parameter, or for a direction that is null or neither 0
                // nor 1.
                return System.Windows.Data.Binding.DoNothing;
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
        public object[] ConvertBack(object values, global::System.Type[] targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
