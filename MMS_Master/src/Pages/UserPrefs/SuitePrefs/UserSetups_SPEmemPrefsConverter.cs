/*
 * WPF value converters that turn an EMem level into UI state for the suite EMem preferences page.
 * Two of them return a bool that says whether the bound level equals the level passed as
 * ConverterParameter. The third returns a localized label by mapping each level to a node path in
 * the localization document. All three work one way only: ConvertBack returns Binding.DoNothing.
 * Any exception inside Convert is logged and also answered with Binding.DoNothing, so the bound
 * target keeps its previous value.
 */
using LogNut;
using SharedEnums;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using MMS_Master.Localization;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    /// <summary>
    /// Checks a numeric level against an eEMemLevels parameter. The bound value has to arrive as a
    /// boxed Int16.
    /// </summary>
    public class EMEMLevelIsCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    // The value is unboxed directly as Int16, so a boxed int or enum throws
                    // InvalidCastException and ends in the catch. The parameter must be an
                    // eEMemLevels and is converted to Int16 for the comparison. For example, value
                    // (short)5 with a parameter whose numeric value is 5 yields true.
                    if ((Int16)value == System.Convert.ToInt16((eEMemLevels)parameter))
                        return true;
                }
                // Reached both when the value fails Converters.IsValueValid and when the levels
                // differ, so an invalid value reads as unchecked.
                return false;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                // DoNothing leaves the bound target as it was instead of forcing it to false.
                return Binding.DoNothing;
            }
        }
        
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The checked state is never written back to the source.
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Produces the display label for a level, read from the localization document, or an empty
    /// string when no label is found.
    /// </summary>
    public class EMEMPrefLevelLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // An empty-string value is rejected here as well, because Convert.ToInt16 on an
                // empty string would throw.
                if (Converters.IsValueValid(value) && value.ToString() != String.Empty)
                {
                    // Unlike the direct unbox in the other two converters, Convert.ToInt16 accepts
                    // any convertible number or numeric string. The result is cast to the enum
                    // without checking that the value is defined.
                    Int16 intValue = System.Convert.ToInt16(value);
                    eEMemLevels currentLevel = (eEMemLevels)Enum.ToObject(typeof(eEMemLevels), intValue);
                    // nodeName stays empty for any level that none of the branches below matches.
                    string label, nodeName = "";

                    if (currentLevel == eEMemLevels.ME1_Pri)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/ME1Pri";
                    }
                    else if (currentLevel == eEMemLevels.ME1_Sec)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/ME1Sec";
                    }
                    else if (currentLevel == eEMemLevels.ME2_Pri)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/ME2Pri";
                    }
                    else if (currentLevel == eEMemLevels.ME2_Sec)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/ME2Sec";
                    }
                    else if (currentLevel == eEMemLevels.ME3_Pri)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/ME3Pri";
                    }
                    else if (currentLevel == eEMemLevels.ME3_Sec)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/ME3Sec";
                    }
                    else if (currentLevel == eEMemLevels.ME4_Pri)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/PGMPri";
                    }
                    else if (currentLevel == eEMemLevels.ME4_Sec)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/PGMSec";
                    }
                    else if (currentLevel == eEMemLevels.Prod_Pri)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/ME4Pri";
                    }
                    else if (currentLevel == eEMemLevels.Prod_Sec)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/ME4Sec";
                    }
                    else if (currentLevel >= eEMemLevels.Misc_1 && currentLevel <= eEMemLevels.Misc_19)
                    {
                        string num = (currentLevel - eEMemLevels.Misc_1 + 1).ToString();
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/Misc";
                        // Unlike the other branches, this one returns straight away and does not
                        // check the node for null.
                        label = LocalizationMgr.Instance.SelectSingleNode(nodeName).InnerText + " " + num;
                        return label;
                    }
                    else if (currentLevel == eEMemLevels.eDPM_Pri)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/eDPMPri";
                    }
                    else if (currentLevel == eEMemLevels.eDPM_Sec)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/eDPMSec";
                    }
                    else if (currentLevel == eEMemLevels.Unassigned)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/UnAssign";
                    }
                    else if (currentLevel == eEMemLevels.DefinablePresets)
                    {
                        nodeName = "//MMS_Master/UserSetups/SuitePrefs/Definable";
                    }

                    // Every non-misc branch ends here. A node that is not found falls through to
                    // the empty string.
                    XmlNode emmemInfo = LocalizationMgr.Instance.SelectSingleNode(nodeName);
                    if (emmemInfo != null)
                    {
                        label = emmemInfo.InnerText;
                        return label;
                    }
                }
                // An empty label is returned for an invalid or empty value, or when the node is
                // not found.
                return "";
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Works like the first converter but compares enum to enum. The value must unbox as
    /// eEMemLevels or its underlying type, and the parameter must be an eEMemLevels.
    /// </summary>
    public class EMEMRecallIsCheckedIfEqualConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    if ((eEMemLevels)value == (eEMemLevels)parameter)
                        return true;
                }
                return false;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// No use in this converter as target will never change
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
