/*
 * Decides whether the priority up and down buttons are enabled. The bound booleans are treated as
 * two equal halves, and the direction comes in as an E_PriorityDirection parameter. Up is disabled
 * when the first flag of either half is set. Down is disabled when the last flag of either half is
 * set, and on Schooner or Slapshot frames also when the third-from-last flag of either half is
 * set.
 */
using System;
using System.Windows.Data;
using Devices;
using LogNut;
using System.Windows;

namespace MMS_Master.Pages
{
    public class PriorityDirectionButtonEnabledConverter : IMultiValueConverter
    {
        #region IMultiValueConverter 成员
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // When the Converters.IsValueValid check fails, the target is left unchanged.
            if (Converters.IsValueValid(values))
            {
                bool hasValue = false;
                // Every value is unboxed as bool.
                for (int i = 0; i < values.Length; i++)
                {
                    if ((bool)values[i])
                    {
                        hasValue = true;
                    }
                }
                // With no flag set, both directions are disabled.
                if (!hasValue)
                {
                    return false;
                }
                // The parameter must be a boxed E_PriorityDirection. This method has no try block,
                // so a bad cast is not caught here.
                switch ((E_PriorityDirection)parameter)
                {
                    case E_PriorityDirection.kUp:
                        // With 12 values the halves are 0–5 and 6–11, and Up checks values 0 and
                        // 6.
                        if ((bool)values[0] || (bool)values[values.Length / 2])
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    case E_PriorityDirection.kDown:
                        // With 12 values, Schooner and Slapshot frames check values 3 and 9 here;
                        // every frame then checks 5 and 11.
                        if ((bool)values[values.Length / 2 - 3] || (bool)values[values.Length - 3])
                        {
                            if (Frame.Instance.IsSchooner || Frame.Instance.IsSlapshot)
                            {
                                return false;
                            }
                        }
                        if ((bool)values[values.Length / 2 - 1] || (bool)values[values.Length - 1])
                        {
                            return false;
                        }
                        else 
                        {
                            return true;
                        }
                    default:
                        return System.Windows.Data.Binding.DoNothing;
                }
            }
            return System.Windows.Data.Binding.DoNothing;
        }

        public object[] ConvertBack(object values, global::System.Type[] targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
