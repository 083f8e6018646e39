/*
 * Builds the multi-line title shown for an E-MEM preference entry. The ConverterParameter names
 * the kind of entry, and the bound value's text must contain the matching EMEM_ keyword. The
 * keyword is removed, any numeric remainder is parsed as an index, and LocalizationMgr labels are
 * joined around that index with "\r\n" line breaks. Some kinds show the index as stored, while
 * others add one to make it one-based. Unknown kinds, values without their keyword and rejected
 * values give an empty string; exceptions are logged and give Binding.DoNothing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using MMS_Master;
using MMS_Master.Localization;
using CplClient;
using Devices;
using E_DID = SharedEnums.E_DID;


namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public class EMEMPrefTitleConverter : IValueConverter
    {
        public EMEMPrefTitleConverter() { }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value))
                {
                    
                    // xmldata, temp and eMEM2 are scratch holders shared by every case. temp and
                    // eMEM2 stay empty when their label is not found, which leaves a blank line in
                    // the title.
                    XmlNode xmldata;
                    string xPath = "";
                    string temp = "";
                    string eMEM2 = "";
                    int n = 0;

                    // parameter.ToString() throws for a null ConverterParameter, which ends in the
                    // catch and gives Binding.DoNothing.
                    switch (parameter.ToString())
                    {
                        case "ME":
                            // Contains is used, so the keyword may appear anywhere in the text.
                            // Replace removes every occurrence before the remainder is parsed, and
                            // a non-numeric remainder makes ToInt32 throw.
                            if (value.ToString().Contains("EMEM_ME"))
                            {
                                // The suffix is shown one-based: "EMEM_ME0" gives n = 1 and a
                                // title made of the ME label and " 1", then the Partition label
                                // and the Control label on their own lines.
                                n = System.Convert.ToInt32(value.ToString().Replace("EMEM_ME", "")) + 1;

                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Partition");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    eMEM2 = xmldata.InnerText;

                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Control");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    temp = xmldata.InnerText;

                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/ME");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                // xPath is reused to hold the ME label once its query is done, and
                                // that label starts the returned text.
                                if (xmldata != null)
                                    xPath = xmldata.InnerText;

                                return (xPath + " " + n.ToString() + "\r\n" + eMEM2 + "\r\n" + temp);

                            }
                            break;
                        case "PGM":
                            // The PGM title keeps the same Partition and Control lines, but uses
                            // the common PGM label and shows no number.
                            if (value.ToString().Contains("EMEM_ME"))
                            {
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Partition");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    eMEM2 = xmldata.InnerText;

                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Control");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    temp = xmldata.InnerText;

                                xPath = ("//MMS_Master/Common/PGM");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    xPath = xmldata.InnerText;

                                return (xPath + "\r\n" + eMEM2 + "\r\n" + temp);

                            }
                            break;
                        case "ME4":
                            if (value.ToString().Contains("EMEM_ME"))
                            {

                                // Unlike the ME case, the suffix is shown without adding one, so
                                // "EMEM_ME3" is titled ME 3.
                                n = System.Convert.ToInt32(value.ToString().Replace("EMEM_ME", ""));

                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Partition");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    eMEM2 = xmldata.InnerText;

                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Control");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    temp = xmldata.InnerText;

                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/ME");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    xPath = xmldata.InnerText;

                                return (xPath + " " + n.ToString() + "\r\n" + eMEM2 + "\r\n" + temp);

                            }

                            break;
                        case "ExternalDevice":
                            if (value.ToString().Contains("EMEM_Machine"))
                            {
                                // External device numbers are shown as stored: "EMEM_Machine7"
                                // gives the ExtDev label, a line break, then 7.
                                n = System.Convert.ToInt32(value.ToString().Replace("EMEM_Machine", ""));
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/ExtDev");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    temp = xmldata.InnerText;

                                return (temp + "\r\n" + n.ToString());

                            }

                            break;
                        case "Pbus":
                            if (value.ToString().Contains("EMEM_PBus"))
                            {
                                // PBus, GPIOut, background generator and aux entries all add one
                                // to their suffix; for example, "EMEM_PBus0" shows as the PBus
                                // label over 1. These cases return only when their label is found;
                                // otherwise they break to the empty result.
                                n = System.Convert.ToInt32(value.ToString().Replace("EMEM_PBus", "")) + 1;
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/PBus");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    return (xmldata.InnerText + "\r\n" + n.ToString());

                            }
                            break;
                        case "MatchDef":
                            // MatchDef, SetDef, Macro, Cue, BusLink and Camera entries carry no
                            // number and show only their single label.
                            if (value.ToString().Contains("EMEM_MatchDef"))
                            {
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/MatchDef");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    return (xmldata.InnerText);

                            }
                            break;
                        case "SetDef":
                            if (value.ToString().Contains("EMEM_SetDef"))
                            {
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/SetDef");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    return (xmldata.InnerText);

                            }
                            break;
                        case "ImageStore":
                            if (value.ToString().Contains("EMEM_StillStoreOut"))
                            {
                                // Image store numbers are shown as stored, beneath the Image and
                                // Store labels on two lines.
                                n = System.Convert.ToInt32(value.ToString().Replace("EMEM_StillStoreOut", ""));
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Image");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    temp = xmldata.InnerText;

                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Store");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    eMEM2 = xmldata.InnerText;

                                return (temp + "\r\n" + eMEM2 + "\r\n" + n.ToString());

                            }
                            break;
                        case "GPIOut":
                            if (value.ToString().Contains("EMEM_GPIOut"))
                            {
                                // For example, "EMEM_GPIOut2" shows the GPIOut label over 3.
                                n = System.Convert.ToInt32(value.ToString().Replace("EMEM_GPIOut", "")) + 1;
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/GPIOut");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    return (xmldata.InnerText + "\r\n" + n.ToString());

                            }
                            break;
                        case "BkgndGen":
                            if (value.ToString().Contains("EMEM_BkgdGen"))
                            {
                                // The parameter is spelled BkgndGen, but the value keyword
                                // searched for is EMEM_BkgdGen.
                                n = System.Convert.ToInt32(value.ToString().Replace("EMEM_BkgdGen", "")) + 1;
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/BkgndGen");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    return (xmldata.InnerText + "\r\n" + n.ToString());

                            }
                            break;
                        case "Macro":
                            // The keyword is EMEM_MacroManager, and the label comes from the
                            // Macros node.
                            if (value.ToString().Contains("EMEM_MacroManager"))
                            {
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Macros");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    return (xmldata.InnerText);

                            }
                            break;
                        case "Aux":
                            if (value.ToString().Contains("EMEM_AuxVVK"))
                            {
                                // Aux entries use the EMEM_AuxVVK keyword and the AuxBus label;
                                // for example, "EMEM_AuxVVK0" shows as the AuxBus label over 1.
                                n = System.Convert.ToInt32(value.ToString().Replace("EMEM_AuxVVK", "")) + 1;
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/AuxBus");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    return (xmldata.InnerText + "\r\n" + n.ToString());

                            }
                            break;

                        case "Rmem":
                            if (value.ToString().Contains("EMEM_RouterSuite"))
                            {
                                // The router entry joins the Router and Rmem labels on two lines,
                                // with no number.
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Router");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    temp = xmldata.InnerText;

                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Rmem");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    eMEM2 = xmldata.InnerText;

                                return (temp + "\r\n" + eMEM2);

                            }
                            break;


                        case "Cue":
                            
                            if (value.ToString().Contains("EMEM_Cue"))
                            {
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/Cues");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    return (xmldata.InnerText);

                            }
                            break;
                        case "EDPMExtLevelProxy":
                            if (value.ToString().Contains("EMEM_EDPMExtLevelProxy"))
                            {
                                // Only suffixes 0 and 1 are handled: they become n = 1 and n = 2
                                // and map to the primary and secondary eDPM labels. Any other
                                // suffix returns an empty string before any lookup.
                                n = System.Convert.ToInt32(value.ToString().Replace("EMEM_EDPMExtLevelProxy", "")) + 1;

                                if(n == 1 ) 
                                    xPath = ("//MMS_Master/UserSetups/SuitePrefs/eDPMPri");
                                else if( n == 2)
                                    xPath = ("//MMS_Master/UserSetups/SuitePrefs/eDPMSec");
                                else return string.Empty;

                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    return (xmldata.InnerText);

                            }
                            break;

                        case "BusLink":
                            if (value.ToString().Contains("EMEM_BusLink"))
                            {
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/BusLink");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    return (xmldata.InnerText);

                            }
                            break;

                        case "Camera":
                            if (value.ToString().Contains("EMEM_CameraSource"))
                            {
                                xPath = ("//MMS_Master/UserSetups/SuitePrefs/CameraSource");
                                xmldata = LocalizationMgr.Instance.SelectSingleNode(xPath);

                                if (xmldata != null)
                                    return (xmldata.InnerText);

                            }
                            break;

                        // ClipStore does not test the value's text. The value must be an E_DID,
                        // otherwise the unboxing cast throws and the result is Binding.DoNothing.
                        case "ClipStore":
                           
                                E_DID cDID = (E_DID)value;
                                int num = CPLHelper.GetExtDevID(cDID);

                                // InnerText is read here without a null test, so if a lookup
                                // returns null the exception ends in the catch.
                                string text = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/ExternalDevice").InnerText;

                                int n2 = num;
                                // Device IDs 29 through 32 are relabeled as clip stores numbered
                                // from 1; for example, ID 31 gives n2 = 31 - 29 + 1 = 3. Other IDs
                                // keep the external device label and show the ID itself.
                                if (num >= 29 && num <= 32)
                                {
                                    text = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Devices/ClipStore").InnerText;
                                    n2 = num - 29 + 1;
                                }
                                return text + "\r\n" + n2.ToString();
                        default:
                            // An unrecognized parameter gives an empty title.
                            return "";
                    }
                    // Exit just in case value does not contain key word
                    return "";

                }

                // Values that IsValueValid rejects also give an empty title rather than leaving
                // the target unchanged.
                return "";

            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }


        /// <summary>
        /// One-way: nothing is written back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;

        }
    }

}
