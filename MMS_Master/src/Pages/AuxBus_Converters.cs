/*
 * Binding converters for the aux bus page. AuxBusVisibleConverter turns a number into a boolean
 * that is false only for zero. CorrectionStatusConverter combines the YUV, red, green and blue
 * flags into a localized status text for A type buses. AuxBusVisibilityConverter decides from a
 * bus's type and two flags whether its row is shown, and it can also move AuxBusModel's master
 * aux. All three log conversion errors and return Binding.DoNothing, which leaves the target
 * unchanged, and converting back always returns DoNothing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MMS_Master.Localization;


namespace MMS_Master.Pages
{
    public class AuxBusVisibleConverter : IValueConverter
    {
        public AuxBusVisibleConverter()
        {
        }

        #region IValueConverter Members

        public object Convert(object value,
                              Type targetType,
                              object parameter,
                              CultureInfo culture)
        {
            try
            {
                // Null leaves the target as it was. A value that is not numeric or lies outside
                // the Int16 range, such as 40000, throws into the catch and also gives DoNothing.
                if (value != null)
                {
                    int aux = System.Convert.ToInt16(value);

                    // Any nonzero value, including a negative one such as -1, gives true.
                    if (aux == 0)
                        return false;
                    else
                        return true;
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            catch (Exception exc)
            {
                LogNut.LogManager.LogException(exc);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }

    /// <summary>
    /// Builds the correction status text of an aux bus
    /// </summary>
    public class CorrectionStatusConverter : IMultiValueConverter
    {
        #region IMultiValueConverter members

        /// <summary>
        /// Convert values obtained
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUVRGB").InnerText; // Make it mixed
                }

                // The first four bindings must all have resolved. values[4] is not checked, and
                // Convert.ToString turns a null there into an empty string, which gives the ---
                // text. Fewer than five values throws into the catch.
                if (values[0] != null && values[0] != DependencyProperty.UnsetValue && values[1] != null && values[1] != DependencyProperty.UnsetValue &&
                    values[2] != null && values[2] != DependencyProperty.UnsetValue && values[3] != null && values[3] != DependencyProperty.UnsetValue)
                {
                    string auxState;
                    bool isYUVOn = System.Convert.ToBoolean(values[0]);
                    bool isRedOn = System.Convert.ToBoolean(values[1]);
                    bool isGreenOn = System.Convert.ToBoolean(values[2]);
                    bool isBlueOn = System.Convert.ToBoolean(values[3]);

                    string auxType = System.Convert.ToString(values[4]);

                    // Only A type buses get a status. YUV together with any colour gives the mixed
                    // text, colours alone give RGB, YUV alone gives YUV, and nothing on gives ---.
                    // Example: YUV off, red off, green on, blue off gives RGB.
                    if (auxType == "A")
                    {
                        if (isYUVOn && (isRedOn || isGreenOn || isBlueOn))
                        {
                            auxState = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUVRGB").InnerText;
                        }
                        else if (isRedOn || isGreenOn || isBlueOn)
                        {
                            auxState = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RGB").InnerText;
                        }
                        else if (isYUVOn)
                        {
                            auxState = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUV").InnerText;
                        }
                        else
                        {
                            auxState = "---";
                        }
                    }
                    else
                        auxState = "---";

                    return auxState;
                }

                return Binding.DoNothing;
            }
            catch (Exception exc)
            {
                LogNut.LogManager.LogException(exc);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

        #endregion
    }

    public class AuxBusVisibilityConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return Visibility.Visible;
                }

                // The four values are the bus type text, the off firmware flag, the advanced
                // keying flag and the property group name, and all four must be resolved.
                if (values[0] != null && values[0] != DependencyProperty.UnsetValue && values[1] != null && values[1] != DependencyProperty.UnsetValue &&
                    values[2] != null && values[2] != DependencyProperty.UnsetValue && values[3] != null && values[3] != DependencyProperty.UnsetValue)
                {
                    bool visible = true;
                    string auxTypeString = System.Convert.ToString(values[0]);
                    bool isOffFirmware = System.Convert.ToBoolean(values[1]);
                    bool isAdvancedKeying = System.Convert.ToBoolean(values[2]);
                    string propGroupName = System.Convert.ToString(values[3]);

                    // Only BKey and BVideo rows can be hidden. Both are hidden when the off
                    // firmware flag is false. Otherwise BKey shows only with advanced keying and
                    // BVideo only without it, so exactly one of the pair is visible.
                    if (auxTypeString == "BKey" || auxTypeString == "BVideo")
                    {
                        // Key 1/2
                        if (!isOffFirmware)
                            visible = false;
                        else if (auxTypeString == "BKey" && !isAdvancedKeying)
                            visible = false;
                        else if (auxTypeString == "BVideo" && isAdvancedKeying)
                            visible = false;
                    }

                    // This is for changing masteraux when the aux masterknob is being rotated and you switch from A to B
                    // when on a B  the masterknob doesn't control the B because it is visible only for A busses.
                    // This forces that when switching from A to B while on a B, a new B Master Aux is selected.
                    if (propGroupName == AuxBusModel.Instance.MasterAuxBus.Name)
                    {
                        // This runs during conversion, so evaluating the binding can change
                        // AuxBusModel's master aux and, through its setter, the VVK and clip store
                        // selections.
                        if (auxTypeString != "A")
                        {
                            int auxId = AuxBusModel.Instance.MasterAuxBus.AuxBusID;
                            if (isOffFirmware == false)
                            {
                                // The new source index is three times the aux id minus three: aux
                                // id 1 gives 0, 2 gives 3, and 3 gives 6. An index outside Sources
                                // throws into the catch and leaves the master unchanged.
                                int newId = (auxId * 2) + (auxId - 3);
                                AuxBusModel.Instance.MasterAuxBus = SystemResources.Frame.AuxBus.Sources[newId];
                            }
                        }
                    }

                    // WPF's BooleanToVisibilityConverter maps true to Visible and false to
                    // Collapsed.
                    BooleanToVisibilityConverter converter = new BooleanToVisibilityConverter();
                    return converter.Convert(visible, null, null, null);
                }

                return Binding.DoNothing;
            }
            catch (Exception exc)
            {
                LogNut.LogManager.LogException(exc);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

        #endregion
    }
}
