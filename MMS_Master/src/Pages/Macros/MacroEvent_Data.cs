/*
 * Describes one data field of a payload with the same string attributes as a bit field, plus
 * minimum and maximum value strings, and owns a list of bit-level sub-fields. The constructor
 * fixes the scalar values, while the BitDatas list starts empty and callers fill it through its
 * property.
 */
using System;
using System.Collections.ObjectModel;

namespace MMS_Master.Pages.Macros
{
    public class MacroEvent_Data
    {
        string displayName = string.Empty;
        string number = string.Empty;
        string totalBytes = string.Empty;
        string type = string.Empty;
        string defaultValue = string.Empty;
        string minValue = string.Empty;
        string maxValue = string.Empty;
        MacroEvent_EnumSet enumSet;
        /// <summary>
        /// Created along with the object, so BitDatas is never null, and it raises change
        /// notifications as bit fields are added or removed.
        /// </summary>
        ObservableCollection<MacroEvent_BitData> bitDatas = new ObservableCollection<MacroEvent_BitData>();

        public string DisplayName { get { return displayName; } }
        public string Number { get { return number; } }
        public string TotalBytes { get { return totalBytes; } }
        public string Type { get { return type; } }
        public string DefaultValue { get { return defaultValue; } }
        public string MinValue { get { return minValue; } }
        public string MaxValue { get { return maxValue; } }
        public MacroEvent_EnumSet EnumSet { get { return enumSet; } }
        public ObservableCollection<MacroEvent_BitData> BitDatas { get { return bitDatas; } }

        /// <summary>
        /// Min and max stay strings here; nothing parses them or checks that min is below max.
        /// </summary>
        public MacroEvent_Data(string displayName, string number, string totalBytes, string type, string defaultValue, string minValue, string maxValue, MacroEvent_EnumSet enumSet)
        {
            this.displayName = displayName;
            this.number = number;
            this.totalBytes = totalBytes;
            this.type = type;
            this.defaultValue = defaultValue;
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.enumSet = enumSet;
        }
    }
}
