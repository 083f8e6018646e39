using System;
using System.Collections;
using System.Windows.Data;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Class to tell whether the item a control stands for is the model's selection.
    /// </summary>
    public class ValueSelectedConverter : IMultiValueConverter
    {
        #region Members of IMultiValueConverter

        /// <summary>
        /// Converts the values.
        /// </summary>
        /// <param name="values">values[0] is the control's item, values[1] the model's selected item or list of items.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>True when values[0] equals values[1] or is in the list values[1], false otherwise.</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IList list = values[1] as IList;
            return Converters.IsValueValid(values[0]) && (values[0].Equals(values[1]) || (list != null && list.Contains(values[0])));
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetTypes">The types to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Binding.DoNothing for every source, as the binding is one-way.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

        #endregion
    }
}
