using System.Windows;
using System.Windows.Data;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Checks the converters of the pages share.
    /// </summary>
    public static class Converters
    {
        /// <summary>
        /// Whether every bound value has arrived: none is null, unset or left undone by its
        /// binding. Converters leave their target as it is until then.
        /// </summary>
        public static bool IsValueValid(object[] values)
        {
            if (values == null)
            {
                return false;
            }
            foreach (object value in values)
            {
                if (!IsValueValid(value))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Whether a bound value has arrived: it is neither null, unset nor left undone.
        /// </summary>
        public static bool IsValueValid(object value)
        {
            return value != null && value != DependencyProperty.UnsetValue && value != Binding.DoNothing;
        }
    }
}
