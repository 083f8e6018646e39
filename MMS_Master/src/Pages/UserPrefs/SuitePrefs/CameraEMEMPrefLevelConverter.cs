/*
 * Builds the display label for a camera E-MEM recall level inside a multi-binding. It picks one of
 * two bound level numbers, depending on whether the local suite is the main ME, and casts that
 * number to E_EMemRecallLevel. It then works from the enum member's name: fragments of the name
 * choose which LocalizationMgr labels are looked up and how they are joined with the digits that
 * remain. Lookups that find nothing drop through to a final shared lookup or to an empty string.
 * Exceptions are logged and give Binding.DoNothing.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Xml;
using CplClient;
using MMS_Master.Localization;

using System.Windows.Markup;
using LogNut;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public class CameraEMEMPrefLevelConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            
            try
            {
                if (Converters.IsValueValid(values))
                {
                    int level = 0; 
                    // values[0] is read when WhatSuiteAmI reports kMainME and values[1] otherwise,
                    // so the binding must supply both values in that order. ToInt16 throws for
                    // numbers outside the short range, which ends in the catch.
                    if ((SharedEnums.SuiteIDType)SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property == SharedEnums.SuiteIDType.kMainME)
                    {
                        level = System.Convert.ToInt16(values[0]);
                    }
                    else
                    {
                        level = System.Convert.ToInt16(values[1]);
                    }

                    // Enum.ToObject accepts numbers that match no member. ToString then yields
                    // plain digits, none of the name tests below match, and the final lookup runs
                    // with an empty xPath.
                    E_EMemRecallLevel EMEMLevel = (E_EMemRecallLevel)Enum.ToObject(typeof(E_EMemRecallLevel), level);
                    string title = EMEMLevel.ToString();
                    string xPath = "";
                    // The kEMemME prefix is stripped so that only the level part of the name
                    // remains. Names containing Sec get the secondary label and all others get the
                    // primary label.
                    if (EMEMLevel.ToString().Contains("kEMemME"))
                    {
                        title = EMEMLevel.ToString().Replace("kEMemME", "");

                        if (EMEMLevel.ToString().Contains("Sec"))
                        {
                            xPath = ("//MMS_Master/UserSetups/SuitePrefs/Sec");
                            XmlNode xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                            if (xmldata != null)
                            {
                                string sec = xmldata.InnerText;

                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/ME");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                {
                                    // After SecLevel is removed, only the level digits are left. A
                                    // remaining "4" is shown as the PGM label plus the Sec label.
                                    // A remaining "5" is shown as ME 4, so it yields the ME text,
                                    // " 4 ", then the Sec text.
                                    title = title.Replace("SecLevel", "");
                                    if (title == "4")
                                    {
                                        title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/PGM").InnerText;
                                        return title + " " + sec;

                                    }
                                    else if (title == "5")
                                    {
                                        title = "4";
                                        return xmldata.InnerText + " " + title + " " + sec;
                                    }
                                }

                                // Reached when the ME node was not found or the stripped title was
                                // neither 4 nor 5. These steps select the same ME node again.
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null && ((title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/PGM").InnerText) ||
                                    (title == "5")))
                                {
                                    return title + " " + xmldata.InnerText;
                                }

                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                // Ordinary secondary levels read as ME label, digits, Sec label;
                                // for example, a remaining "2" gives the ME text, " 2 ", then the
                                // Sec text.
                                if (xmldata != null)
                                {
                                    return xmldata.InnerText + " " + title + " " + sec;

                                }
                            }

                        }
                        else
                        {
                            xPath = ("//MMS_Master/UserSetups/SuitePrefs/Pri");
                            XmlNode xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                            if (xmldata != null)
                            {
                                string pri = xmldata.InnerText;

                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/ME");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                {
                                    // Mirrors the secondary branch, but strips Level instead of
                                    // SecLevel and appends the Pri label, so a remaining "4"
                                    // becomes the PGM label plus Pri.
                                    title = title.Replace("Level", "");
                                    if (title == "4")
                                    {
                                        title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/PGM").InnerText;
                                        return title + " " + pri;

                                    }
                                    else if (title == "5")
                                    {
                                        title = "4";
                                        return xmldata.InnerText + " " + title + " " + pri;
                                    }
                                }

                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null && ((title == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/PGM").InnerText) ||
                                    (title == "5")))
                                {
                                    return title + " " + xmldata.InnerText;
                                }

                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                {
                                    // For example, a remaining "1" gives the ME text, " 1 ", then
                                    // the Pri text.
                                    return xmldata.InnerText + " " + title + " " + pri;

                                }
                            }

                        }

                    }
                    else if (EMEMLevel.ToString().Contains("kEMemMisc"))
                    {
                        // Misc levels drop both the kEMemMisc prefix and Level, and return the
                        // Misc label followed by whatever remains of the name.
                        title = EMEMLevel.ToString().Replace("kEMemMisc", "");
                        title = title.Replace("Level", "");

                        xPath = ("//MMS_Master/UserSetups/SuitePrefs/Misc");
                        XmlNode xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                        if (xmldata != null)
                        {
                            return xmldata.InnerText + " " + title;
                        }
                    }
            
                    else if (EMEMLevel.ToString().Contains("kEMemEDPM"))
                    {
                        // The eDPM, unassignable and none/count branches only choose an xPath;
                        // their text comes from the shared lookup below.
                        if( EMEMLevel.ToString().Contains("Sec") )
                            xPath = ("//MMS_Master/UserSetups/SuitePrefs/eDPMSec");
                        else
                            xPath = ("//MMS_Master/UserSetups/SuitePrefs/eDPMPri");

                    }
                    else if (EMEMLevel.ToString().Contains("kEMemLevelUnassignable"))
                    {
                        xPath = ("//MMS_Master/UserSetups/SuitePrefs/UnAssign");
                    }
                    else if (EMEMLevel.ToString().Contains("kEMemLevelNone") ||
                            EMEMLevel.ToString().Contains("kEMemLevelCount"))
                    {
                        xPath = ("//MMS_Master/UserSetups/SuitePrefs/Definable");
                    }
                    // This shared lookup also runs for ME names whose earlier lookups came back
                    // empty, with xPath still holding the last path tried.
                    XmlNode xmlData = LocalizationMgr.Instance.SelectSingleNode(xPath);

                    if (xmlData != null )
                    {
                        return xmlData.InnerText;
                    }

                   
                }
                // Reached when IsValueValid rejects the values or no node was found, so the label
                // becomes empty rather than staying unchanged.
                return "";
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }


        /// <summary>
        /// One-way: nothing is written back to the sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {

            return new object[] { Binding.DoNothing };

        }


    }
}
