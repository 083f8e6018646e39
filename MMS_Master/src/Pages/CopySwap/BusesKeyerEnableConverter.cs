using System;
using System.Windows.Data;
using Devices;
using LogNut;
using MMS_Master;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// This class includes the Enable Converter which check the victim keyer to
    /// avoid wrong operation.
    /// </summary>
    public class BusesKeyerEnableConverter : IMultiValueConverter
    {
        /// <summary>
        /// This method is used to check whether the victim is allowed to operate or not
        /// </summary>
        /// <param name="values">Array of values contains currently selected me as value[0] and Keyer index as value[1].</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Returns true or false based on the check</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if(Converters.IsValueValid(values))
                {
                    // Keyer avatars are consulted only when the frame reports IsSalsa. Otherwise
                    // every keyer stays enabled.
                    if(Frame.Instance.IsSalsa)
                    {
                        int meIndex = 0;
                        var toggleButton = (MMS_Toggle_Button) values[0];
                        // This maps button labels to ME indices. "PGM/PST" is 3 and "ME 4" is 4,
                        // so label order and index order differ. Any other label leaves meIndex at
                        // 0.
                        switch (toggleButton.Value)
                        {
                            case "ME 1":
                                meIndex = 0;
                                break;
                            case "ME 2":
                                meIndex = 1;
                                break;
                            case "ME 3":
                                meIndex = 2;
                                break;
                            case "PGM/PST":
                                meIndex = 3;
                                break;
                            case "ME 4":
                                meIndex = 4;
                                break;
                        }

                        var currentME = SystemResources.Frame.ME[meIndex];
                        // values[1] indexes the keyers directly. An out-of-range index throws and
                        // disables the keyer.
                        var currentKeyer = currentME.Keyers[(int)values[1]];
                        // Convert.ToInt32 returns 0 for a null Property, which counts as
                        // available.
                        int index = System.Convert.ToInt32(currentKeyer.KeyerAvatar.Property);
                        if (index == -1) return false; // Avatar property for given keyer is unavailable
                        else
                            return true;
                    }
                    return true;
                }
                // Unlike CopySwapOperationConverter, input rejected by IsValueValid leaves the
                // keyer enabled.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception disables the keyer.
                LogManager.LogException(ex);
                return false;
            }
        }
        /// <summary>
        /// Unused Interface members
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new[] { Binding.DoNothing };
        }
    }
}
