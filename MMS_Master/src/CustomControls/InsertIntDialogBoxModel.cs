using System;
using MMS_Master.Pages.Macros;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// What the macro insert-value dialogs read from a macro component: whether a parameter (a
    /// PidInfo) names a data sub type or an enum set, and how a value shows in the entry box.
    /// </summary>
    public class InsertIntDialogBoxModel
    {
        /// <summary>
        /// True when the component is a PidInfo with a data sub type.
        /// </summary>
        public static bool IsSubTypeDataExist(IComponent component)
        {
            return !string.IsNullOrEmpty(GetSubTypeFromIComponent(component));
        }

        /// <summary>
        /// The data sub type of a PidInfo ("LogicalSource", ...); an empty string for any other
        /// component.
        /// </summary>
        public static string GetSubTypeFromIComponent(IComponent component)
        {
            if (component != null && component.GetType() == typeof(PidInfo))
            {
                return ((PidInfo)component).DataSubType ?? "";
            }
            return "";
        }

        /// <summary>
        /// True when the component is a PidInfo whose enum set holds at least one name.
        /// </summary>
        public static bool IsPIDEnumDataExist(IComponent component)
        {
            if (component != null && component.GetType() == typeof(PidInfo))
            {
                EnumSet enumSet = ((PidInfo)component).EnumSet;
                return enumSet != null && enumSet.EnumMap != null && enumSet.EnumMap.Count > 0;
            }
            return false;
        }

        /// <summary>
        /// The value as the entry box shows it: the real-number types with at most two decimals,
        /// every other type unchanged. Text that is not a number is returned unchanged.
        /// </summary>
        public static string GetInputValueForDisplay(E_CPLDataType dataType, string value)
        {
            switch (dataType)
            {
                case E_CPLDataType.eFloat:
                case E_CPLDataType.eDouble:
                case E_CPLDataType.eDegree:
                case E_CPLDataType.eIRE:
                case E_CPLDataType.ePercent:
                case E_CPLDataType.eRevolution:
                case E_CPLDataType.eScreenUnit:
                case E_CPLDataType.eSPercent:
                    double number;
                    if (double.TryParse(value, out number))
                        return Math.Round(number, 2).ToString();
                    break;
            }
            return value ?? "";
        }
    }
}
