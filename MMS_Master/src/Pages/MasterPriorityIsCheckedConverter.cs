/*
 * Decides in WPF whether one priority radio button should show as checked, from a multi-binding
 * that supplies a name string and an enable flag, plus a converter parameter naming the button's
 * group and level. Convert first gives up quietly on null or unset inputs, then returns false
 * while the enable flag is off. Otherwise the name and the parameter must both fall in the same
 * one of four groups (secondary current, secondary next, primary current, primary next), and then
 * share a digit from 1 to 8. ConvertBack returns null.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Data;
using System.Globalization;
using LogNut;

namespace MMS_Master.Pages
{
    public class MasterPriorityIsCheckedConverter : IMultiValueConverter
    {
        /// <summary>
        /// values[0] is read as the name string and values[1] as a bool enable flag, while
        /// parameter is read as a string carrying a group tag and a level digit.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any cast or other failure below is logged and answered with Binding.DoNothing, so
            // the target keeps its current value instead of the binding failing.
            try
            {
                
                // We need all values to be non-null
                foreach (object value in values)
                {
                    // Binding.DoNothing here leaves the radio button untouched while any source is
                    // not yet available.
                    if (value == null || value == DependencyProperty.UnsetValue)
                        return Binding.DoNothing;
                }

                //// If the priority radio box is not enabled, return false
                if (!(bool)values[1])
                    return false;

                string BitMapUri_NamePassed = (string)values[0];
                string Prioritylevel = (string)parameter;

                // Secondary groups are tested before primary ones, because the name "SCurrent P"
                // also contains "Current P".
                if (BitMapUri_NamePassed.Contains("SCurrent P") && Prioritylevel.Contains("_SecondaryCurrentP"))
                {
                    // Digits are tried from 1 upward, and the first digit found anywhere in both
                    // strings returns true. For example, the name "SCurrent P3" with the parameter
                    // "_SecondaryCurrentP3" fails on 1 and 2, then matches on 3.
                    if (BitMapUri_NamePassed.Contains("1") && Prioritylevel.Contains("1"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("2") && Prioritylevel.Contains("2"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("3") && Prioritylevel.Contains("3"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("4") && Prioritylevel.Contains("4"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("5") && Prioritylevel.Contains("5"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("6") && Prioritylevel.Contains("6"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("7") && Prioritylevel.Contains("7"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("8") && Prioritylevel.Contains("8"))
                        return true;
                    // The group matched but no digit from 1 to 8 is shared, so this button is not
                    // the selected level.
                    return false;
                }

                // The same digit test applies to the secondary next group, keyed by "SNext P" in
                // the name and "_SecondaryNextP" in the parameter.
                if (BitMapUri_NamePassed.Contains("SNext P") && Prioritylevel.Contains("_SecondaryNextP"))
                {
                    if (BitMapUri_NamePassed.Contains("1") && Prioritylevel.Contains("1"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("2") && Prioritylevel.Contains("2"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("3") && Prioritylevel.Contains("3"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("4") && Prioritylevel.Contains("4"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("5") && Prioritylevel.Contains("5"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("6") && Prioritylevel.Contains("6"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("7") && Prioritylevel.Contains("7"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("8") && Prioritylevel.Contains("8"))
                        return true;
                    return false;
                }

                // Excluding "SCurrent P" keeps secondary current names out of the primary current
                // group.
                if (!BitMapUri_NamePassed.Contains("SCurrent P") && BitMapUri_NamePassed.Contains("Current P") && Prioritylevel.Contains("_PrimaryCurrentP"))
                {
                    if (BitMapUri_NamePassed.Contains("1") && Prioritylevel.Contains("1"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("2") && Prioritylevel.Contains("2"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("3") && Prioritylevel.Contains("3"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("4") && Prioritylevel.Contains("4"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("5") && Prioritylevel.Contains("5"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("6") && Prioritylevel.Contains("6"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("7") && Prioritylevel.Contains("7"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("8") && Prioritylevel.Contains("8"))
                        return true;
                    return false;
                }

                // For example, the name "SNext P3" with the parameter "_PrimaryNextP3" is rejected
                // here, after also failing the secondary next test at its parameter check, and so
                // ends at the final false.
                if (!BitMapUri_NamePassed.Contains("SNext P") && BitMapUri_NamePassed.Contains("Next P") && Prioritylevel.Contains("_PrimaryNextP"))
                {
                    if (BitMapUri_NamePassed.Contains("1") && Prioritylevel.Contains("1"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("2") && Prioritylevel.Contains("2"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("3") && Prioritylevel.Contains("3"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("4") && Prioritylevel.Contains("4"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("5") && Prioritylevel.Contains("5"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("6") && Prioritylevel.Contains("6"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("7") && Prioritylevel.Contains("7"))
                        return true;
                    if (BitMapUri_NamePassed.Contains("8") && Prioritylevel.Contains("8"))
                        return true;
                    return false;
                }

                // Reached when the name and the parameter fall in no common group.
                return false;
            }
            catch(Exception ex)
            {
                // The exception goes to the shared log before the binding is told to do nothing.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// The parameters are named as in IMultiValueConverter.ConvertBack, with values holding the
        /// single target value and targetType the source types.
        /// </summary>
        public object[] ConvertBack(
            object values, Type[] targetType, object parameter,
            
            CultureInfo culture)
        {

            // No source values are produced from the target.
            return null;
        }

       

    }
}
