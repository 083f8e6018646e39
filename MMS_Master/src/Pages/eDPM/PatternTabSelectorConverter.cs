/*
 * Supplies WPF binding converters for the eDPM pages, each turning bound values plus a string
 * converter parameter into something a control shows. PatternTabSelectorConverter picks which wipe
 * object a pattern tab should edit. WipeValueSelectorConverter and SourceToFieldConverter turn
 * wipe state or a mask generator source into a caption by querying the LocalizationMgr singleton
 * with an XPath key. IsEnabled_MEAvatar_Converter derives an enabled flag from two bound values.
 * Most conversion paths catch exceptions, log them through LogManager and return
 * Binding.DoNothing, so a bad input leaves the target property unchanged rather than breaking the
 * binding.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Devices;
using LogNut;
using Devices.CplParameters;
using System.Linq;
using SharedEnums;
using System.Windows;

namespace MMS_Master.Pages.eDPM
{
    #region PatternTabSelectorConverter

    /// <summary>
    /// КОНВЕРТЕР ДЛЯ АВАТАРОВ(возвращает объект Wipe однv из 4)
    /// или объект KeyerWipe в зависимости от имени канала из списка Уайпов
    /// </summary>
    public class PatternTabSelectorConverter : IMultiValueConverter
    {
        /// <summary>
        /// Метод преобразующий данные 
        /// </summary>
        /// <param name="values">Массив данных используемых в преобразовании</param>
        /// <param name="targetType">Тип спользуемый для привязки данных</param>
        /// <param name="parameter">Параметр преобразования</param>
        /// <param name="culture">Культура</param>
        /// <returns>Преобразованый набор данных</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Every cast below sits inside this try: a non-string or null parameter, or values of
            // unexpected types, end up logged and turned into Binding.DoNothing.
            try
            {
                string s = (string)parameter;
                // Matched with Contains, so any parameter that includes this text selects this
                // branch, while the keyer branch below needs an exact match.
                if (s.Contains("MEWipe"))
                {
                    // The values array is used only when Converters.IsValueValid accepts it;
                    // otherwise the target keeps its current value.
                    if (Converters.IsValueValid(values))
                    {
                        // Expects values[0] to be the selected Wipe and values[1] the eDPM device
                        // that owns the CW partitions.
                        Wipe wipe = (Wipe)values[0];
                        string wipeName = wipe.Name;
                        Devices.eDPM edpm = (Devices.eDPM)values[1];

                        // The wipe name picks a CWPartition slot, with the indices swapped inside
                        // each pair: "CW Partition P1" reads slot 1, P2 slot 0, S1 slot 3 and S2
                        // slot 2.
                        switch (wipeName)
                        {
                            case "CW Partition P1":
                                {
                                    return edpm.CWPartition[1].Wipe;
                                }
                            case "CW Partition P2":
                                {
                                    return edpm.CWPartition[0].Wipe;
                                }
                            case "CW Partition S1":
                                {
                                    return edpm.CWPartition[3].Wipe;
                                }
                            case "CW Partition S2":
                                {
                                    return edpm.CWPartition[2].Wipe;
                                }
                        }

                        // An unrecognised wipe name returns null, which clears the target, unlike
                        // the Binding.DoNothing used for invalid input.
                        return null;
                    }
                    else
                        return Binding.DoNothing;


                }
                else if (s == "KeyerWipe")
                {
                    if (Converters.IsValueValid(values))
                    {
                        // values[0] is unboxed as short, so a boxed value of any other numeric
                        // type throws InvalidCastException and lands in the catch; 3 selects the
                        // first EnchiladaKeyerWipe entry.
                        if ((short)(values[0]) == 3)
                        {
                            eDPMChannel eDPMChannel = (eDPMChannel)values[1];
                            return eDPMChannel.EnchiladaKeyerWipe[0];
                        }
                        else if ((short)(values[0]) == 9)
                        {
                            // A selector of 9 picks the second EnchiladaKeyerWipe entry of the
                            // channel passed in values[1].
                            eDPMChannel eDPMChannel = (eDPMChannel)values[1];
                            return eDPMChannel.EnchiladaKeyerWipe[1];
                        }
                        else if ((short)(values[0]) == 1 ||
                            (short)(values[0]) == 2 ||
                            (short)(values[0]) == 7 ||
                            (short)(values[0]) == 8)
                        {
                            // For selector values 1, 2, 7 and 8 the third bound value is passed
                            // through unchanged.
                            return values[2];

                        }
                        else
                            return Binding.DoNothing;

                    }
                    else
                        return Binding.DoNothing;
                }

                // Reached when the parameter matches neither branch.
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                // Logs the failure and returns Binding.DoNothing so the bound control keeps its
                // last value.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }
        /// <summary>
        /// Метод конвертирующий данные из целового типа 
        /// </summary>
        /// <param name="value">Данные для конвертации в тип, который используется для привязки данных</param>
        /// <param name="targetTypes">Тип привязки данных</param>
        /// <param name="parameter">Параметр конвертера</param>
        /// <param name="culture">Культура</param>
        /// <returns>Конвертированный объект</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Nothing is converted back; a single Binding.DoNothing is handed back to the binding.
            return new object[] { Binding.DoNothing };
        }
    }

    #endregion
    #region WipeValueSelectorConverter

    /// <summary>
    /// Конвертер выводящий в окошечки значение параметров уайпа
    /// </summary>
    public class WipeValueSelectorConverter : IMultiValueConverter
    {
        /// <summary>
        /// Метод возвращающий определенное значени из массива привязанных параметров
        /// Представляет собой некий огромный switch-case
        /// </summary>
        /// <param name="values">Значения привязанных полей</param>
        /// <param name="targetType">Тип привязки</param>
        /// <param name="parameter">Параметр</param>
        /// <param name="culture">Культура</param>
        /// <returns>Конвертированная строка</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Gives the designer a fixed placeholder so the view renders without a live device.
            if (SystemResources.IsInDesignMode)
            {
                return "Value";
            }

            // Only the first three values are checked here; values[4], which holds the field state
            // read below, is checked per branch or not at all, and values[3] is not read.
            if (values[0] != null && values[1] != null && values[2] != null
                    && values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue
                    && values[2] != DependencyProperty.UnsetValue)
            {
                try
                {

                    string key;
                    // The parameter names the wipe field whose caption is wanted: "Pos", "Rotate",
                    // "Aspect" or "Split".
                    string exeparameterWipeType = (string)parameter;

                    //Разделение полей
                    if (exeparameterWipeType == "Pos")
                    {
                        #region Обработка поля Wipe->Position

                        short? WipeType = null;
                        if (values[0] != null)
                        {
                            // Read with as, so a value that is not a boxed short, such as
                            // UnsetValue, becomes null and the field shows an empty string.
                            WipeType = (values[4] as short?);

                        }
                        else
                            return Binding.DoNothing;

                        if (WipeType == null)
                            return "";

                        // Position 0 shows "---", 1 shows the localized Norm caption, 2 the Auto
                        // caption, and any other number an empty string.
                        switch (WipeType)
                        {
                            case 0://позиция уаайп0
                                {
                                    key = "//MMS_Master/Keyer/Mask/Off";
                                    return "---";


                                }
                            case 1:
                                key = "//MMS_Master/Wipe/Patterns/Norm";
                                break;
                            case 2:
                                key = "//MMS_Master/Wipe/Patterns/Auto";
                                break;
                            default:
                                return "";

                        }
                        /////////////////////////////
                        #endregion
                    }
                    else if (exeparameterWipeType == "Rotate" || exeparameterWipeType == "Aspect")
                    {
                        #region Обработка поля Wipe->Rotation, Wipe->Aspect

                        bool? RotateFlag = null;
                        if (values[0] != null)
                        {
                            // Rotate and Aspect share one flag: false shows "---", true shows the
                            // localized On caption, and a non-bool value yields null and an empty
                            // string.
                            RotateFlag = values[4] as bool?;

                        }
                        else
                            return Binding.DoNothing;

                        if (RotateFlag == null)
                            return "";
                        switch (RotateFlag)
                        {
                            case false:
                                {
                                    key = "//MMS_Master/Keyer/Mask/Off";
                                    return "---";


                                }
                            case true:
                                {
                                    key = "//MMS_Master/Keyer/Mask/On";
                                    break;
                                }
                            default:
                                return "";

                        }
                        #endregion
                    }
                    else if (exeparameterWipeType == "Split")
                    {
                        #region Обработка поля Wipe->Split

                        // The Split state is examined twice; this first pass runs only when
                        // values[4] is set, and for false it already returns "---".
                        key = "//MMS_Master/Keyer/Mask/Off";
                        if (values[4] != null && values[4] != DependencyProperty.UnsetValue)
                        {
                            // A direct cast rather than as, so a non-bool values[4] throws and
                            // ends in the catch with Binding.DoNothing.
                            bool? Split = (bool?)values[4];
                            switch (Split)
                            {
                                case false:
                                    {
                                        key = "//MMS_Master/Keyer/Mask/Off";
                                        return "---";
                                    }
                                case true:
                                    {
                                        key = "//MMS_Master/Keyer/Mask/On";
                                        break;
                                    }
                                default:
                                    return "";

                            }
                        }
                        

                        // When values[0] is true the Split field is blanked regardless of its own
                        // state; for example values[0] = true with values[4] = true gives "",
                        // while values[0] = false with values[4] = true gives the On caption.
                        if (values[0] == null ? false : (bool)values[0])
                        {
                            return string.Empty;
                        }
                        // Unboxing to a plain bool means a null or unset values[4], which skipped
                        // the first pass, throws here and the converter returns Binding.DoNothing
                        // via the catch.
                        bool Split2 = (bool)values[4];
                        switch (Split2)
                        {
                            case false:
                                {
                                    key = "//MMS_Master/Keyer/Mask/Off";
                                    return "---";
                                }
                            case true:
                                {
                                    key = "//MMS_Master/Keyer/Mask/On";
                                    break;
                                }
                            default:
                                return "";

                        }
                        /////////////////////////////
                        #endregion
                    }
                    else
                    {
                        // Unknown parameters leave the target untouched.
                        return Binding.DoNothing;
                    }

                    /////////////////////////////
                    System.Xml.XmlNode temp = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(key);

                    // The key is an XPath into the localization document; if no node matches, an
                    // empty string is shown instead of the key.
                    if (temp != null)
                        return temp.InnerText;
                    else
                        return "";

                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    return Binding.DoNothing;
                }

            }//big if
            // Reached when any of the first three bound values is null or unset.
            return Binding.DoNothing;
        }
        /// <summary>
        /// No reverse conversion: null is returned for any two-way update.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    #endregion

    #region SourceToFieldConverter

    /// <summary>
    /// Chooses the caption for a mask generator control based on the selected source, so matte
    /// sources and the other sources can label the same control differently.
    /// </summary>
    public class SourceToFieldConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Same design-time placeholder as the wipe converter.
                if (SystemResources.IsInDesignMode)
                {
                    return "Value";
                }
                if (value != null && parameter != null)
                {
                    string key;
                    // System.Convert.ToInt16 accepts any convertible value, for example a boxed
                    // int 5 or the string "5"; a value outside the short range throws
                    // OverflowException and is caught below.
                    int tempInt = System.Convert.ToInt16(value);
                    // Enum.ToObject does not reject undefined numbers; such a value matches no
                    // case below and falls to the default branch, leaving the target unchanged.
                    eMaskGenSource tempSource = (eMaskGenSource)Enum.ToObject(typeof(eMaskGenSource), tempInt);
                    string exeparameterSourceSetType = (string)parameter;


                    //Разделение полей
                    switch (exeparameterSourceSetType)
                    {
                        // For ClipSize, MATTE_1 and MATTE_2 get the Clip caption and the seven
                        // other listed sources get the Size caption.
                        case "ClipSize":
                            #region Обработка поля ClipSize
                            switch (tempSource)
                            {
                                
                                case eMaskGenSource.ALPHA:
                                case eMaskGenSource.BLACK:
                                case eMaskGenSource.EXTERNAL:
                                case eMaskGenSource.ME_BKGD:
                                case eMaskGenSource.MATTE_3:
                                case eMaskGenSource.MATTE_4:
                                case eMaskGenSource.WIPE:
                                    key = "//MMS_Master/Keyer/Mask/Size";
                                    break;

                                case eMaskGenSource.MATTE_1:
                                case eMaskGenSource.MATTE_2:
                                    key = "//MMS_Master/Keyer/Mask/Clip";
                                    break;
                                default:
                                    return Binding.DoNothing;

                            }
                            break;
                            #endregion
                        // For GainSoftness, MATTE_1 and MATTE_2 get the Gain caption and the same
                        // seven other sources get the Soft caption.
                        case "GainSoftness":
                            #region Обработка поля GainSoftness
                            switch (tempSource)
                            {
                               

                                case eMaskGenSource.ALPHA:
                                case eMaskGenSource.BLACK:
                                case eMaskGenSource.EXTERNAL:
                                case eMaskGenSource.ME_BKGD:
                                case eMaskGenSource.MATTE_3:
                                case eMaskGenSource.MATTE_4:
                                case eMaskGenSource.WIPE:
                                    key = "//MMS_Master/Keyer/Mask/Soft";
                                    break;

                                case eMaskGenSource.MATTE_1:
                                case eMaskGenSource.MATTE_2:
                                    key = "//MMS_Master/Keyer/Mask/Gain";
                                    break;
                                default:
                                    return Binding.DoNothing;
                            }
                            break;

                            #endregion
                        // Any other parameter leaves the caption as it is.
                        default:
                            return Binding.DoNothing;
                    }

                    // Looks up the chosen caption in the localization document; a missing node
                    // yields an empty string.
                    System.Xml.XmlNode temp = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(key);
                    if (temp != null)
                        return temp.InnerText;
                    else
                        return "";

                }//big if
                // A null value or parameter leaves the target unchanged.
                return Binding.DoNothing;

            }
            catch (Exception ex)
            {
                // Conversion or lookup failures are logged and the target keeps its current value.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }//end convert

        /// <summary>
        /// One-way only; nothing is written back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    #endregion

    #region IsEnabled_MEAvatar_Converter

    /// <summary>
    /// Computes whether an ME avatar control is enabled from a bool flag in values[0] and a short
    /// in values[1].
    /// </summary>
    public class IsEnabled_MEAvatar_Converter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Any null or unset entry, in any position, stops the conversion and keeps the
                // current IsEnabled value.
                foreach (object x in values)
                {
                    if (x == null || x == DependencyProperty.UnsetValue)
                        return Binding.DoNothing;
                }

                // Disabled when the flag is false or the short is -1; for example (true, -1) gives
                // false, (true, 5) gives true and (false, 5) gives false. A values[1] that is not
                // a boxed short throws and is caught.
                if (!(bool)values[0] || (((short)values[1]) == -1))
                {
                    return false;
                }
                else if ((bool)values[0])
                {
                    return true;
                }

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                // Casting failures are logged and the current IsEnabled value is kept.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }
        /// <summary>
        /// The enabled state is never pushed back to the sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    #endregion


}
