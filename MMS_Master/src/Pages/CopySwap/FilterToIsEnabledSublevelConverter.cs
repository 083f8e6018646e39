/*
 * Gives eMEM timeline sublevels the display names they are compared by, and uses those names to
 * decide whether a sublevel row is enabled. Convert takes the row from the first bound value and
 * the CopyEMEMTimelineModel from an ObjectDataProvider parameter. It names the row and each of the
 * model's sublevels through GetItemSublevelNameToFilter, and returns true at the first non-dummy
 * match. That naming step asks IsAuxGPIPBusDev whether the type is a nameable device. If it is,
 * GetSubLevelNameProperty reads the device's name from SystemResources.Frame, and a missing or
 * empty name falls back to GetEmemSubLevelMEeDPMEquivalentName, which builds a localized name from
 * the type and ID. The definable-sublevel converter calls the same three public helpers.
 */
namespace MMS_Master.Pages.CopySwap
{
    #region Using Directives

    //.NET 4.0 namespaces
    using System;
    using System.Globalization;
    using System.Windows.Data;

    //CPL namespaces
    using Devices;
    using CplParameters = Devices.CplParameters;
    using LogNut;
    using SharedEnums;

    //LiveAir namespaces
    using Localization;
    #endregion Using Directives

    /// <summary>
    /// FilterToIsEnabledSublevelConverter Class.
    /// </summary>
    public class FilterToIsEnabledSublevelConverter : IMultiValueConverter
    {
        /// <summary>
        /// Returns the name a row is matched by. Some lookups can throw, such as a type text that
        /// parses to no enum member, an ID outside the short range, or an index outside a device
        /// array. Any such exception is logged here, and the method returns whatever name had been
        /// set by then, normally the empty string.
        /// </summary>
        private static string GetItemSublevelNameToFilter(ListSubLevel.SubLevelListDispItem fromItems)
        {
            string sublevelName = "";
            try
            {
                // Get Item Details
                eEMemSublevelType fromSublevelType = (eEMemSublevelType)Enum.Parse(typeof(eEMemSublevelType), fromItems.SubLevelType.ToString());
                short fromSublevelID = System.Convert.ToInt16(fromItems.SubLevelID);

                // Aux, GPI, PBus and OEM rows can carry a device name of their own. When present
                // and non-empty, it takes precedence over the generic localized name.
                if (IsAuxGPIPBusDev(fromSublevelType))
                {
                    // Name Change Requested (Name Change 2)
                    // Only AUX, GPI, PBUS, OEM Devices (However we provide device name if in use)
                    eEMemSublevelType subLevelType = (eEMemSublevelType)Enum.Parse(typeof(eEMemSublevelType), fromItems.SubLevelType.ToString());
                    int subLevelID = System.Convert.ToInt16(fromItems.SubLevelID);
                    var deviceConfig = FilterToIsEnabledSublevelConverter.GetSubLevelNameProperty(subLevelType, subLevelID);
                    // A null Property means the device has not been instantiated. The MED name
                    // is then used instead, as for an unnamed device.
                    if (deviceConfig.Property == null)
                    {
                        // This should not happen, but we do have an exception catch so lets just leave it in
                        return FilterToIsEnabledSublevelConverter.GetEmemSubLevelMEeDPMEquivalentName(subLevelType, subLevelID);
                    }
                    // The device name is used as it stands, so two devices with the same name
                    // count as a match in Convert even if their types or IDs differ.
                    sublevelName = deviceConfig.Property.ToString();

                    // If Name is null or empty, then we utilize MED naming instead
                    if (sublevelName == string.Empty)
                        sublevelName = FilterToIsEnabledSublevelConverter.GetEmemSubLevelMEeDPMEquivalentName(subLevelType, subLevelID);
                }
                else
                {
                    // Every other type uses the localized name; for example, eMacroMemory always
                    // gives the Macros text, whatever its ID.
                    sublevelName = FilterToIsEnabledSublevelConverter.GetEmemSubLevelMEeDPMEquivalentName(fromSublevelType, fromSublevelID);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);            
            }
            return sublevelName; 
        }

        /// <summary>
        /// Gets the property holding a devices name for a given sublevel type if applicable
        /// </summary>
        /// <remarks>
        /// This is utilized for Subparts that have already be instantiated (version2 .d files and higher)
        /// </remarks>
        /// <param name="subLevelType"></param>
        /// <param name="subLevelID"></param>
        /// <returns>Returns a DeviceProperty type. If Property field is equal to null, then device has not been instantiated</returns>
        public static CplParameters.DeviceProperty GetSubLevelNameProperty(eEMemSublevelType subLevelType, int subLevelID)
        {
            // Aux and GPI arrays are indexed by the ID as given, OEM by the ID minus one, and PBus
            // through its stored config value. The as casts give null when the stored object is
            // not a DeviceProperty.
            switch (subLevelType)
            {
                case eEMemSublevelType.eAux:
                    return SystemResources.Frame.AuxBus.AuxBusesVVK[subLevelID].BusName.LogAuxBusName as CplParameters.DeviceProperty;

                case eEMemSublevelType.eGpi:
                    return SystemResources.Frame.GPIOutSysConfigs[subLevelID].TriggerName as CplParameters.DeviceProperty;

                case eEMemSublevelType.ePBus:
                    // The PBus name is reached in two steps. The stored value is converted to an
                    // int, and PageHelper.GetPbusIndexFromPbusDeviceConfig maps it to a one-based
                    // index into PBus2DeviceConfigs, so a returned 1 reads entry 0.
                    IProperty prop = SystemResources.Frame.PBus2Devices[subLevelID].PBus2ConfigInfoDID;
                    if (prop.Property != null)
                    {
                        int tempID = System.Convert.ToInt32(prop.Property);
                        // A stored DID of 0 means no device config is assigned. The property then
                        // comes back with a null Property, and the callers fall back to the
                        // localized name.
                        if (tempID != 0)
                        {
                            int pBusDevNum = PageHelper.GetPbusIndexFromPbusDeviceConfig(tempID);
                            return SystemResources.Frame.PBus2DeviceConfigs[pBusDevNum - 1].DeviceName as CplParameters.DeviceProperty;
                        }
                    }
                    // A PBus whose stored value is null or 0 yields a property with a null
                    // Property, which both callers treat as having no name.
                    return new CplParameters.DeviceProperty(null, null);

                case eEMemSublevelType.eOEM:
                    // OEM IDs are one-based here: ID 1 reads ExternalDevices[0]. Matching this,
                    // the localized OEM name appends the ID without adding one.
                    return SystemResources.Frame.ExternalDevices[subLevelID - 1].DeviceName as CplParameters.DeviceProperty;

                default:
                    // Any type other than the four device types has no device name, and this is
                    // signalled by a null Property.
                    return new CplParameters.DeviceProperty(null, null);

            }
        }

        /// <summary>
        /// Gets the MEe/DPM Naming Convention Equivalent Name for an eMEM Timeline Sublevel Device
        /// </summary>
        /// <param name="subLevelType">Timeline Sublevel Device Type</param>
        /// <param name="subLevelID">Timeline Sublevel Device ID</param>
        /// <returns></returns>
        public static String GetEmemSubLevelMEeDPMEquivalentName(eEMemSublevelType subLevelType, int subLevelID)
        {
            // The name starts empty. It stays empty for types with no case below and for AB rows
            // with ID -1.
            string subLevelName = string.Empty;

            switch (subLevelType)
            {
                case eEMemSublevelType.eAux:
                    // Each case reads the type's text from the localization document by XPath. An
                    // ID of -1 leaves the bare text. Otherwise a zero-based ID is shown one-based,
                    // so Aux with ID 0 becomes the Aux text followed by 1, and ID 3 gives 4.
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Aux").InnerText;
                    if (subLevelID != -1) //Only on devices figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eGpi:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/GPI").InnerText;
                    if (subLevelID != -1) //Only on devices figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.ePBus:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/PBUS").InnerText;
                    if (subLevelID != -1) //Only on devices figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eImgStore:
                    // Image store, OEM and DVE append the ID unchanged, so ID 2 shows as 2. Aux,
                    // GPI, PBus and most other numbered types add one instead.
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/IStore").InnerText;
                    if (subLevelID != -1) //Only on devices figure this out
                        subLevelName += subLevelID.ToString();
                    break;
                case eEMemSublevelType.eOEM:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Dev").InnerText;
                    if (subLevelID != -1) //Only on devices figure this out
                        subLevelName += subLevelID.ToString();
                    break;
                case eEMemSublevelType.eBkgdGenSubpart:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/BkgdGen").InnerText;
                    if (subLevelID != -1)
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eDveSubpart:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DVE").InnerText;
                    if (subLevelID != -1)
                        subLevelName += subLevelID.ToString();
                    break;
                case eEMemSublevelType.eMacroMemory:
                    // Macros, Cues, the Part types, Global, BusLink and CameraSrc never get a
                    // number, so every ID of such a type gives the same name.
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Macros").InnerText;
                    break;
                case eEMemSublevelType.eRenderMemorySubpart:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/RMem").InnerText;
                    if (subLevelID != -1) //Only on devices figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eMatchDefMem:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/MatchDef").InnerText;
                    if (subLevelID != -1) //Only on devices figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eSetDef:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/SetDef").InnerText;
                    if (subLevelID != -1) //Only on devices figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eCues:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Cues").InnerText;
                    break;
                case eEMemSublevelType.e2dkME1Part:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/ME1Part").InnerText;
                    break;
                // All five ME and program variants in a grouped case share one name. For example,
                // ME1 and ME2 keyers with ID 0 both give the Keyer text followed by 1, so Convert
                // counts them as a match.
                case eEMemSublevelType.eME1AB:
                case eEMemSublevelType.eME2AB:
                case eEMemSublevelType.eME3AB:
                case eEMemSublevelType.ePGMAB:
                case eEMemSublevelType.eM2PGMAB:
                    // AB rows get no number: ID 0 gives the AB text and any other ID gives the
                    // U1U2 text. ID -1 leaves the name empty, and it becomes "---" below.
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 0)
                        {
                        subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/AB").InnerText;
                        }
                        else
                        {
                            subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/U1U2").InnerText;
                        }
                    }
                    break;
                case eEMemSublevelType.eME1GlobalColor:
                case eEMemSublevelType.eME2GlobalColor:
                case eEMemSublevelType.eME3GlobalColor:
                case eEMemSublevelType.ePGMGlobalColor:
                case eEMemSublevelType.eM2PGMGlobalColor:
                    // All global color variants share one text with no number, whatever the ID.
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Global").InnerText;
                    break;
                case eEMemSublevelType.eME1Transition:
                case eEMemSublevelType.eME2Transition:
                case eEMemSublevelType.eME3Transition:
                case eEMemSublevelType.ePGMTransition:
                case eEMemSublevelType.eM2PGMTransition:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Transition").InnerText;
                    if (subLevelID != -1) //Only on ME Transition figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eME1Wipe:
                case eEMemSublevelType.eME2Wipe:
                case eEMemSublevelType.eME3Wipe:
                case eEMemSublevelType.ePGMWipe:
                case eEMemSublevelType.eM2PGMWipe:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Wipe").InnerText;
                    if (subLevelID != -1) //Only on ME Keyer figure this out
                    {
                        // Wipe IDs 0 and 1 become P1 and P2. IDs 2 and up restart as S1, S2 and so
                        // on, because 2 - 1 = 1 and 3 - 1 = 2.
                        if (subLevelID < 2)
                            subLevelName += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/P").InnerText + (subLevelID + 1).ToString();
                        else
                            subLevelName += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/S").InnerText + (subLevelID - 1).ToString();
                    }
                    break;
                case eEMemSublevelType.eME1KeyerCh1:
                case eEMemSublevelType.eME2KeyerCh1:
                case eEMemSublevelType.eME3KeyerCh1:
                case eEMemSublevelType.ePGMKeyerCh1:
                case eEMemSublevelType.eM2PGMKeyerCh1:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Keyer").InnerText;
                    if (subLevelID != -1) //Only on ME Keyer figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eME1KeyWipes:
                case eEMemSublevelType.eME2KeyWipes:
                case eEMemSublevelType.eME3KeyWipes:
                case eEMemSublevelType.ePGMKeyWipes:
                case eEMemSublevelType.eM2PGMKeyWipes:
                case eEMemSublevelType.eME1eDPMKeyWipes:
                    // eME1eDPMKeyWipes shares the key-wipe text with the ME key wipes, so it names
                    // the same as they do for equal IDs.
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText;
                    if (subLevelID != -1) //Only on ME Keyer figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eME1iDPMCh1:
                case eEMemSublevelType.eME2iDPMCh1:
                case eEMemSublevelType.eME3iDPMCh1:
                case eEMemSublevelType.ePGMiDPMCh1:
                case eEMemSublevelType.eM2PGMiDPMCh1:
                case eEMemSublevelType.eME1eDPMiDPMCh1:
                    // The internal DPM channels, including the eDPM one, get the iDPM text plus
                    // the one-based ID.
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPM").InnerText;
                    if (subLevelID != -1) //Only on ME DME figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.e2dkME2Part:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/ME2Part").InnerText;
                    break;
                case eEMemSublevelType.e2dkME3Part:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/ME3Part").InnerText;
                    break;
                case eEMemSublevelType.e2dkPGMPart:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/PGMPart").InnerText;
                    break;
                // m2PgmPart reads the same PGMPart text as e2dkPGMPart, so the two types cannot be
                // told apart by name.
                case eEMemSublevelType.m2PgmPart:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/PGMPart").InnerText;
                    break;
                case eEMemSublevelType.eME1eDPMCh2:
                    // The eDPM channel 2 type uses its own eDPM text. The eDPM subpart below uses
                    // a separately keyed EDPM text, although both add one to the ID.
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/eDPM").InnerText;
                    if (subLevelID != -1) //Only on ME DME figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                // The eDPM AB, Global, Transition, Keyer and Wipe cases repeat the ME rules, so
                // their names equal the ME names for the same ID.
                case eEMemSublevelType.eME1eDPMAB:
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 0)
                        {
                            subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/AB").InnerText;
                        }
                        else
                        {
                            subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/U1U2").InnerText;
                        }
                    }
                    break;
                case eEMemSublevelType.eME1eDPMGlobal:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Global").InnerText;
                    break;
                case eEMemSublevelType.eME1eDPMTransition:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Transition").InnerText;
                    if (subLevelID != -1) //Only on ME Transition figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eME1eDPMKeyerCh1:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Keyer").InnerText;
                    if (subLevelID != -1) //Only on ME Keyer figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eME1eDPMWipe:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Wipe").InnerText;
                    if (subLevelID != -1) //Only on ME Keyer figure this out
                    {
                        if (subLevelID < 2)
                            subLevelName += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/P").InnerText + (subLevelID + 1).ToString();
                        else
                            subLevelName += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/S").InnerText + (subLevelID - 1).ToString();
                    }
                    break;
                case eEMemSublevelType.eNoSubPart:
                    // eNoSubPart still appends the ID plus one, so ID 0 gives the None text
                    // followed by 1.
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/None").InnerText;
                    if (subLevelID != -1)
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eeDPMSubpart:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/EDPM").InnerText;
                    if (subLevelID != -1) //Only on devices figure this out
                        subLevelName += (subLevelID + 1).ToString();
                    break;
                case eEMemSublevelType.eBusLink:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/BusLink").InnerText;
                    break;
                case eEMemSublevelType.eCameraSrc:
                    subLevelName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/CameraSrc").InnerText;
                    break;
            }

            // Types without a case, AB rows with ID -1 and empty localized text all end up as
            // "---". All such rows therefore share one name and match each other in Convert.
            if (subLevelName == string.Empty)
                subLevelName = "---";
            return subLevelName;
        }

        /// <summary>
        /// Determines if Item is a Name Change Requested Device (NC2)
        /// </summary>
        /// <param name="subLevelType"></param>
        /// <returns></returns>
        public static bool IsAuxGPIPBusDev(eEMemSublevelType subLevelType)
        {
            // True for exactly the four types whose device names GetSubLevelNameProperty looks up
            // in SystemResources.Frame.
            switch (subLevelType)
            {
                case eEMemSublevelType.eAux:
                case eEMemSublevelType.eGpi:
                case eEMemSublevelType.ePBus:
                case eEMemSublevelType.eOEM:
                    return true;
                default:
                    return false;
            }
        } 
        #region IMultiValueConverter Members.
        /// <summary>
        /// Only values[0] is read; any further bound values are not used by this method.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {           
            try
            {
                var dataToFilter = values[0] as ListSubLevel.SubLevelListDispItem; 
                // The parameter must be an ObjectDataProvider whose Data is a
                // CopyEMEMTimelineModel. Otherwise this throws, and the catch below returns false.
                var data = (parameter as ObjectDataProvider).Data as CopyEMEMTimelineModel;

                string levelName = GetItemSublevelNameToFilter(dataToFilter);
                // A dummy row is never enabled, and dummy rows in the model list never count as a
                // match. Names are still computed for them, because the name is built before the
                // dummy check.
                if (!dataToFilter.IsDummy)
                {
                    foreach (ListSubLevel.SubLevelListDispItem item in data.MasterToEMemLevel.SubLevelList.SubLevelList)
                    {
                        // The name is rebuilt for every row on every conversion, each time reading
                        // localization text and, for device types, the frame configuration.
                        string tmpSub = GetItemSublevelNameToFilter(item);
                        if (!item.IsDummy)
                        {
                            if (tmpSub == levelName)
                                return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and falls through to false. This happens, for example, when
                // values is empty, the parameter has the wrong type, or the row is null and its
                // IsDummy read throws.
                LogManager.LogException(ex);            
            }
            return false;                     
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The conversion is one-way; a single DoNothing leaves the bound source unchanged.
            return new object[] { Binding.DoNothing };
        }
        #endregion 
    }
}
