/*
 * Turns keyer and wipe state from WPF bindings into localized caption strings for the UI. Both
 * converters follow the same path: the converter parameter picks a branch, the bound value picks
 * an XPath into the document held by LocalizationMgr.Instance, and the matched node's InnerText is
 * returned, or an empty string when no node matches. Some states return a literal "---" or ""
 * without any lookup. Missing inputs, unrecognized parameters and caught exceptions give
 * Binding.DoNothing, which keeps the target's current value; exceptions are logged first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using Devices;
using System.Windows;
using LogNut;
using System.Xml;
using System.Xaml;
using SharedEnums;


namespace MMS_Master.Pages
{
    /// <summary>
    /// Multi-binding converter whose parameter ("Pos", "Rotate", "Aspect" or "Split") decides how
    /// values[4] is read; values[0] and values[1] are the ones screened for null and UnsetValue
    /// before that.
    /// </summary>
    public class WipeValueSelectorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Stays true throughout, so a true input leads to the Mask/On caption.
            bool bPolarity = true;

            // Design-time placeholder so the XAML designer shows text without loading the
            // localization data.
            if (SystemResources.IsInDesignMode)
            {
                return "Value";
            }
            if (((values[0] != null) && (values[1] != null)) && ((values[0] != DependencyProperty.UnsetValue) && (values[1] != DependencyProperty.UnsetValue)))
            {
                try
                {
                    string sAQXPath;
                    XmlNode xnItem;

                    // Position mode needs values[4] to be a boxed short; a boxed int or any other
                    // type makes the as-cast yield null, and the result is an empty string.
                    // Example: (short)1 looks up Wipe/Patterns/Norm, (short)2 looks up Auto, and 0
                    // shows "---".
                    if ((string)parameter == "Pos")
                    {
                        short? pos;
                        pos = new short?();
                        if (values[0] != null)
                            pos = values[4] as short?;
                        else
                            return Binding.DoNothing;

                        if (!pos.HasValue)
                            return "";
                        short? nullable6 = pos;
                        if (nullable6.HasValue)
                        {
                            switch (nullable6.GetValueOrDefault())
                            {
                                // Zero is shown as the literal "---" without a localized lookup.
                                case 0:
                                    sAQXPath = "//MMS_Master/Keyer/Mask/Off";
                                    return "---";
                                case 1:
                                    sAQXPath = "//MMS_Master/Wipe/Patterns/Norm";
                                    break;
                                case 2:
                                    sAQXPath = "//MMS_Master/Wipe/Patterns/Auto";
                                    break;
                                default:
                                    return "";
                            }
                        }
                        else
                        {
                            return "";
                        }

                    }
                    else if ((string)parameter == "Rotate" || (string)parameter == "Aspect")
                    {

                        // Rotate and Aspect share one rule on values[4] as a boxed bool: false
                        // gives "---" and true gives the localized Mask/On text, while a non-bool
                        // leaves pos null and yields "".
                        bool? pos;
                        pos = new bool?();
                        if (values[0] != null)
                            pos = values[4] as bool?;
                        else
                            return Binding.DoNothing;

                        if (!pos.HasValue)
                            return "";
                        bool? nullable6 = pos;
                        if (nullable6.HasValue)
                        {
                            bool isOn = nullable6.GetValueOrDefault();
                            if (!isOn)
                            {
                                sAQXPath = "//MMS_Master/Keyer/Mask/Off";
                                return "---";
                            }
                            else if (isOn == bPolarity)
                                sAQXPath = "//MMS_Master/Keyer/Mask/On";
                            else
                                return "";
                        }
                        else
                        {
                            return "";
                        }

                    }
                    else if ((string)parameter == "Split")
                    {
                        // Default for Split: if values[4] is null or UnsetValue, the lookup still
                        // runs with this Off path, so the localized Off text is shown rather than
                        // "---".
                        sAQXPath = "//MMS_Master/Keyer/Mask/Off";
                        if ((values[4] != null) && (values[4] != DependencyProperty.UnsetValue))
                        {
                            // Direct unboxing, so a value that is not a bool throws
                            // InvalidCastException, which the catch below logs and turns into
                            // DoNothing.
                            bool bSplit = (bool)values[4];
                            if (false == bSplit)
                            {
                                sAQXPath = "//MMS_Master/Keyer/Mask/Off";
                                return "---";
                            }
                            else if (bPolarity == bSplit)
                                sAQXPath = "//MMS_Master/Keyer/Mask/On";
                            else
                                return "";
                        }
                    }
                    else
                    {
                        // Any other parameter, including null, leaves the target unchanged; a
                        // non-string parameter fails the cast and ends in the catch.
                        return Binding.DoNothing;
                    }
                    // Every branch that did not return early arrives here with sAQXPath set. A
                    // missing node yields an empty caption rather than DoNothing.
                    xnItem = Localization.LocalizationMgr.Instance.SelectSingleNode(sAQXPath);
                    if (null != xnItem)
                        return xnItem.InnerText;
                    else
                        return "";
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                    return Binding.DoNothing;
                }
            }
            else
                return Binding.DoNothing;

        }
        /// <summary>
        /// Reverse conversion returns null for every input.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }


    /// <summary>
    /// Chooses the caption for a mask slider from the mask generator source: "ClipSize" yields the
    /// Size or Clip text and "GainSoftness" yields the Soft or Gain text.
    /// </summary>
    public class SourceToFieldConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return "Value";
                }
                if (((value != null) && (parameter != null)))
                {
                    string sAQXPath;
                    Int32 data;
                    // A value outside the short range or not convertible throws and is logged by
                    // the catch. Enum.ToObject keeps numbers that have no named member, and such a
                    // number matches no group below.
                    data = System.Convert.ToInt16(value);
                    eMaskGenSource maskGenSource = (eMaskGenSource)Enum.ToObject(typeof(eMaskGenSource), data);

                    // Example: Bars_RGB with "GainSoftness" selects Keyer/Mask/Gain, and Title_1
                    // with the same parameter selects Keyer/Mask/Soft. A source in neither group,
                    // or any other parameter, returns DoNothing before the lookup.
                    switch ((string)parameter)
                    {
                        case "ClipSize":
                            if ((eMaskGenSource.Title_1 == maskGenSource) || (eMaskGenSource.Title_2 == maskGenSource) ||
                                (eMaskGenSource.DVE == maskGenSource) || (eMaskGenSource.FramePak == maskGenSource) ||
                                (eMaskGenSource.Multi_Shaped_Key == maskGenSource) || (eMaskGenSource.Wipe_Pattern == maskGenSource) ||
                                (eMaskGenSource.Title_Resolver == maskGenSource))
                            {
                                sAQXPath = "//MMS_Master/Keyer/Mask/Size";
                            }
                            else if ((eMaskGenSource.Bars_RGB == maskGenSource) || (eMaskGenSource.Bars_Luma == maskGenSource))
                            {
                                sAQXPath = "//MMS_Master/Keyer/Mask/Clip";
                            }
                            else
                            {
                                return Binding.DoNothing;
                            }

                            break;

                        case "GainSoftness":
                            if ((eMaskGenSource.Title_1 == maskGenSource) || (eMaskGenSource.Title_2 == maskGenSource) ||
                                (eMaskGenSource.DVE == maskGenSource) || (eMaskGenSource.FramePak == maskGenSource) ||
                                (eMaskGenSource.Multi_Shaped_Key == maskGenSource) || (eMaskGenSource.Wipe_Pattern == maskGenSource) ||
                                (eMaskGenSource.Title_Resolver == maskGenSource))
                            {
                                sAQXPath = "//MMS_Master/Keyer/Mask/Soft";
                            }
                            else if ((eMaskGenSource.Bars_RGB == maskGenSource) || (eMaskGenSource.Bars_Luma == maskGenSource))
                            {
                                sAQXPath = "//MMS_Master/Keyer/Mask/Gain";
                            }
                            else
                            {
                                return Binding.DoNothing;
                            }

                            break;

                        default:
                            return Binding.DoNothing;
                    }

                    // A missing node gives an empty string, as in the multi-value converter.
                    XmlNode xnItem = Localization.LocalizationMgr.Instance.SelectSingleNode(sAQXPath);
                    if (null != xnItem)
                        return xnItem.InnerText;
                    else
                        return "";
                }
                else
                    return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Reverse conversion leaves the source untouched for every input.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
