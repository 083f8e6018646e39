/*
 * Turns a numeric video aspect code into localized display text for one-way bindings, reading the
 * 4:3 and 16:9 labels from the localization manager by path on each call.
 */
using System;
using System.Windows.Data;
using SharedEnums;
using System.Windows;
using MMS_Master.Localization;
using LogNut;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public class AspectRatioConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Null and UnsetValue both mean the binding has no value yet, so the target is
                // left as it is.
                if (value != null && value != DependencyProperty.UnsetValue)
                {
                    var val = System.Convert.ToInt16(value);
                    // ToInt16 accepts a boxed enum, an integer or a numeric string, and
                    // Enum.ToObject also succeeds for numbers with no named member, which fall to
                    // the default branch.
                    switch ((eVideoAspect)Enum.ToObject(typeof(eVideoAspect), val))
                    {
                        case eVideoAspect.FOUR_BY_THREE:
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/kAspectRatio4X3").InnerText;
                        case eVideoAspect.SIXTEEN_BY_NINE:
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/kAspectRatio16X9").InnerText;
                        default:
                            return Binding.DoNothing;
                    }
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                // A value outside Int16 range, or any exception from the label lookup, ends here
                // and the binding keeps its last value.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
