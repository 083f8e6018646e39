/*
 * Holds the description of one bit-level field: its name, number, byte count, type and default,
 * kept exactly as the strings given, plus a reference to an enum set. MacroEvent_Data collects
 * these in its BitDatas list.
 */
using System;

namespace MMS_Master.Pages.Macros
{
    public class MacroEvent_BitData
    {
        string displayName = string.Empty;
        string number = string.Empty;
        string totalBytes = string.Empty;
        string type = string.Empty;
        string defaultValue = string.Empty;
        MacroEvent_EnumSet enumSet;

        public string DisplayName { get { return displayName; } }
        public string Number { get { return number; } }
        public string TotalBytes { get { return totalBytes; } }
        public string Type { get { return type; } }
        public string DefaultValue { get { return defaultValue; } }
        public MacroEvent_EnumSet EnumSet { get { return enumSet; } }

        /// <summary>
        /// Arguments are stored without checks, so a null argument replaces the empty-string
        /// default and the matching property then returns null.
        /// </summary>
        public MacroEvent_BitData(string displayName, string number, string totalBytes, string type, string defaultValue, MacroEvent_EnumSet enumSet)
        {
            this.displayName = displayName;
            this.number = number;
            this.totalBytes = totalBytes;
            this.type = type;
            this.defaultValue = defaultValue;
            this.enumSet = enumSet;
        }
    }
}
