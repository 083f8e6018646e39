/*
 * Decides, for one definable-sublevel row, whether any row in the definable sublevel list of the
 * CopyEMEMTimelineModel passed as converter parameter has the same display name, and returns true
 * if one does. The names come from the public static helpers of
 * FilterToIsEnabledSublevelConverter. Aux, GPI, PBus and OEM rows use their device name, and all
 * other rows, or rows whose device name is missing or empty, use the localized naming-convention
 * name.
 */
namespace MMS_Master.Pages.CopySwap
{
    #region Using Directives

    //.NET 4.0 namespaces
    using System;
    using System.Windows.Data;

    //CPL namespaces
    using Devices;
    using LogNut;
    using SharedEnums;
    #endregion Using Directives

    /// <summary>
    /// FilterToIsEnabledDefinableSublevelConverter Class.
    /// </summary>
    public class FilterToIsEnabledDefinableSublevelConverter : IValueConverter
    {
        /// <summary>
        /// Builds the name a row is compared by. This version has no catch of its own, so an
        /// unparseable type or an ID outside the short range throws out to Convert.
        /// </summary>
        string GetItemDefinableSublevelNameToFilter(ListDefinableSubLevel.SubLevelListDispItem fromItems)
        {
            string sublevelName = "";

            // Get Item Details
            var fromSublevelType = (eEMemSublevelType)Enum.Parse(typeof(eEMemSublevelType), fromItems.SubLevelType.ToString());
            var fromSublevelID = System.Convert.ToInt16(fromItems.SubLevelID);

            if (FilterToIsEnabledSublevelConverter.IsAuxGPIPBusDev(fromSublevelType))
            {
                // Name Change Requested (Name Change 2)
                // Only AUX, GPI, PBUS, OEM Devices (However we provide device name if in use)
                var subLevelType = (eEMemSublevelType)Enum.Parse(typeof(eEMemSublevelType), fromItems.SubLevelType.ToString());
                var subLevelID = System.Convert.ToInt16(fromItems.SubLevelID);
                var deviceConfig = FilterToIsEnabledSublevelConverter.GetSubLevelNameProperty(subLevelType, subLevelID);
                // A null Property means no device name is available, so the localized name is
                // returned at once.
                if (deviceConfig.Property == null)
                {
                    return FilterToIsEnabledSublevelConverter.GetEmemSubLevelMEeDPMEquivalentName(subLevelType, subLevelID);
                }
                sublevelName = System.Convert.ToString(deviceConfig.Property);

                // If Name is null or empty, then we utilize MED naming instead
                if (sublevelName == string.Empty)
                    sublevelName = FilterToIsEnabledSublevelConverter.GetEmemSubLevelMEeDPMEquivalentName(subLevelType, subLevelID);

            }
            else
            {
                sublevelName = FilterToIsEnabledSublevelConverter.GetEmemSubLevelMEeDPMEquivalentName(fromSublevelType, fromSublevelID);
            }

            return sublevelName;
        }

        #region IValueConverter Members.
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
               var dataToFilter = value as ListDefinableSubLevel.SubLevelListDispItem;
               // The parameter must be an ObjectDataProvider whose Data is a
               // CopyEMEMTimelineModel; otherwise this throws, and the catch below turns that into
               // false.
               var data = (parameter as ObjectDataProvider).Data as CopyEMEMTimelineModel;

               string levelName = GetItemDefinableSublevelNameToFilter(dataToFilter);

               // Returns at the first row whose name matches; an empty list or no match falls
               // through to false. Unlike the multi-value converter, dummy rows are not skipped
               // here.
               foreach (ListDefinableSubLevel.SubLevelListDispItem item in data.MasterToEMemLevel.DefinableSubLevelList.SubLevelList)
                    {
                        string tmpSub = GetItemDefinableSublevelNameToFilter(item);
                        if (tmpSub == levelName)
                            return true;
                    }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The conversion is one-way; DoNothing leaves the bound source unchanged.
            return Binding.DoNothing;
        }
        #endregion
    }
}
