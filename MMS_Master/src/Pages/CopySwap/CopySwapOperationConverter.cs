using System;
using System.Windows.Controls;
using System.Windows.Data;
using LogNut;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// This class includes the converter that checks whether a copy/swap operation is allowed
    /// </summary>
    public class CopySwapOperationConverter : IMultiValueConverter
    {
        /// <summary>
        /// This method is used to check whether the operation is possible or not
        /// </summary>
        /// <param name="values">array contains values of from me index,
        /// from keyer index, from button, curr tab item, to me index, to keyer
        /// index, to button, curr tab item to, value of current from is enabled
        /// value of current to is enabled</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Returns true or false for targeting things</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Input rejected by IsValueValid disables the operation.
                if (Converters.IsValueValid(values))
                {
                    // The slots follow the binding order: 0 to 3 are From (ME index, keyer index,
                    // aux button, tab), 4 to 7 are To in the same order, and 8 and 9 are the
                    // enabled flags. A type mismatch throws and yields false.
                    int fromMeIndex = (int) values[0];
                    int fromKeyerIndex = (int) values[1];
                    var fromButton = (CopySwapAuxModel) values[2];
                    var fromTabItem = (TabItem) values[3];

                    int toMeIndex = (int) values[4];
                    int toKeyerIndex = (int) values[5];
                    var toButton = (CopySwapAuxModel) values[6];
                    var toTabItem = (TabItem) values[7];

                    bool currentFromIsEnabled = (bool)values[8];
                    bool currentToIsEnabled = (bool)values[9];

                    // A keyer index of -1 on either side, or a disabled current ME on either side,
                    // blocks the operation before any tab is looked at.
                    if (fromKeyerIndex == -1 || toKeyerIndex == -1 || currentFromIsEnabled == false || !currentToIsEnabled)
                    {
                        return false;
                    }
                    // The same-bus checks run only when both tabs are of one kind. Mixed kinds,
                    // such as ME to Aux, are allowed. Contains is case-sensitive.
                    if ((fromTabItem.Name.Contains("ME") && toTabItem.Name.Contains("ME"))
                        || (fromTabItem.Name.Contains("Aux") && toTabItem.Name.Contains("Aux")))
                    {
                        if (fromTabItem.Name.Contains("ME"))
                        {
                            // Copying a keyer onto itself is refused. From ME 1 keyer 2 to ME 1
                            // keyer 2 gives false, and to ME 2 keyer 2 gives true.
                            if (fromMeIndex == toMeIndex && fromKeyerIndex == toKeyerIndex)
                            {
                                return false;
                            }
                            return true;
                        }
                        // Aux buses are matched by label text, not AuxBusOffset. A null button
                        // throws here and yields false.
                        if (fromButton.AuxDisplayName.Equals(toButton.AuxDisplayName))
                        {
                            return false;
                        }
                        return true;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception disables the operation.
                LogManager.LogException(ex);
                return false;
            }
        }
        /// <summary>
        /// This is interface method needed.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only. A single DoNothing is returned however many targets the binding has.
            return new[] { Binding.DoNothing };
        }
    }
}
