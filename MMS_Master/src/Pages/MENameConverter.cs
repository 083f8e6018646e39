/*
 * Builds a priority-stack title from a keyer identifier ME<n>Keyer<k> (n 1–5, k 1–6) and a
 * parameter of "Primary" or "Secondary". The ME number picks a localized ME name, and the
 * parameter appends the localized primary or secondary stack label after a space. An unrecognized
 * identifier, an unknown parameter or a missing localization node yields an empty string. A
 * failure is logged and also yields an empty string.
 */
using System;
using System.Text;
using System.Windows.Data;
using Devices;
using LogNut;
using System.Windows;
using MMS_Master.Localization;

namespace MMS_Master.Pages
{
    public class MENameConverter : IValueConverter
    {
        #region IValueConverter 成员

        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The design-time preview shows the primary stack label alone.
            if (SystemResources.IsInDesignMode)
            {
                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Priority/KeyerPrimaryPriorityStack").InnerText;
            }
            if (value == null || value == DependencyProperty.UnsetValue)
            {
                return "";
            }
            try
            {
                string nameStr;
                string strPath;
                // The keyer number is ignored and only the ME prefix selects the name. ME4
                // identifiers use the PgmPst name and ME5 identifiers use the ME4 name, so
                // "ME5Keyer2" gets the text of Common/ME4.
                switch ((string)value)
                {
                    case "ME1Keyer1":
                    case "ME1Keyer2":
                    case "ME1Keyer3":
                    case "ME1Keyer4":
                    case "ME1Keyer5":
                    case "ME1Keyer6":
                        strPath = "//MMS_Master/Common/ME1";
                        break;

                    case "ME2Keyer1":
                    case "ME2Keyer2":
                    case "ME2Keyer3":
                    case "ME2Keyer4":
                    case "ME2Keyer5":
                    case "ME2Keyer6":
                        strPath = "//MMS_Master/Common/ME2";
                        break;
                    case "ME3Keyer1":
                    case "ME3Keyer2":
                    case "ME3Keyer3":
                    case "ME3Keyer4":
                    case "ME3Keyer5":
                    case "ME3Keyer6":
                        strPath = "//MMS_Master/Common/ME3";
                        break;
                    case "ME4Keyer1":
                    case "ME4Keyer2":
                    case "ME4Keyer3":
                    case "ME4Keyer4":
                    case "ME4Keyer5":
                    case "ME4Keyer6":
                        strPath = "//MMS_Master/Common/PgmPst";
                        break;
                    case "ME5Keyer1":
                    case "ME5Keyer2":
                    case "ME5Keyer3":
                    case "ME5Keyer4":
                    case "ME5Keyer5":
                    case "ME5Keyer6":
                        strPath = "//MMS_Master/Common/ME4";
                        break;
                    default:
                        return "";
                }
                // Each lookup is checked for null before InnerText is read, so a missing node
                // gives an empty title instead of an exception.
                var newNode = LocalizationMgr.Instance.SelectSingleNode(strPath);
                if (newNode != null)
                {
                    nameStr = newNode.InnerText;
                }
                else
                {
                    return "";
                }
                // For example, "ME2Keyer3" with "Primary" gives the ME2 text, a space, then the
                // primary stack text. Any other parameter, including null, returns "".
                if (((string)parameter) == "Primary")
                {
                    newNode = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Priority/KeyerPrimaryPriorityStack");
                    if (newNode != null)
                    {
                        nameStr += " " + newNode.InnerText;
                    }
                    else
                    {
                        return "";
                    }
                }
                else if (((string)parameter) == "Secondary")
                {
                    newNode = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Priority/KeyerSecondaryPriorityStack");
                    if (newNode != null)
                    {
                        nameStr += " " + newNode.InnerText;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
                return nameStr;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return "";
            }
        }

        /// <summary>
        /// Back-conversion leaves the source unchanged.
        /// </summary>
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }
}
