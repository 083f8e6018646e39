/*
 * Holds the in-memory description of macro groups and their entries as plain, validation-free
 * records. A Group owns two keyed collections: components holding PidInfo or EidInfo values
 * through IComponent, and a separate map of DidInfo values. A PidInfo may point to an EnumSet that
 * maps names to integer values. All attributes are kept as strings exactly as passed, so any
 * parsing or range checking happens elsewhere.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;


namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Constructor arguments are stored unchanged, nulls included; the group adds nothing to the
    /// Level it is given, so any link from the level back to the group must be made by the caller.
    /// </summary>
    public class Group
    {   
        private string name;
        private string displayName;
        private string notes;
        private Level parentLevel;
        /// <summary>
        /// Both dictionaries are created empty with the group, and the getters return these same
        /// instances, so callers fill them through Components and Dids; Dictionary.Add throws on a
        /// duplicate key, while indexer assignment replaces the earlier entry.
        /// </summary>
        private Dictionary<string, IComponent> components = new Dictionary<string, IComponent>();
        private Dictionary<string, DidInfo> dids = new Dictionary<string, DidInfo>();

        public string Name { get { return name; } }
        public string DisplayName { get { return displayName; } }
        public string Notes { get { return notes; } }
        public Level ParentLevel { get { return parentLevel; } }
        public Dictionary<string, IComponent> Components { get { return components; } }
        public Dictionary<string, DidInfo> Dids { get { return dids; } }

        public Group(string name,
                     string displayName,
                     string notes,
                     Level parentLevel)
        {  
            this.name = name;
            this.displayName = displayName;
            this.notes = notes;
            this.parentLevel = parentLevel;
        }

    }

    /// <summary>
    /// Number, Min, Max and DefaultValue stay text, so Min "10" and Max "9" are both accepted
    /// without complaint. default(PidInfo) has every field null.
    /// </summary>
    public struct PidInfo : IComponent
    {
        private string number;
        private string name;
        private string dataType;
        private string dataSubType;
        private string dataTypeName;
        private string readOnly;
        private string wrap;
        private string defaultValue;
        private string min;
        private string max;
        private string displayName;
        private string description;
        /// <summary>
        /// EnumSet is a class, so every copy of this struct refers to the same EnumSet and sees any
        /// change made to its EnumMap.
        /// </summary>
        private EnumSet enumSet; 

        public string Number { get { return number; } }
        public string Name { get { return name; } }
        public string DataType { get { return dataType; } }
        public string DataSubType { get { return dataSubType; } }
        public string DataTypeName { get { return dataTypeName; } }
        public string ReadOnly { get { return readOnly; } }
        public string Wrap { get { return wrap; } }
        public string DefaultValue { get { return defaultValue; } }
        public string Min { get { return min; } }
        public string Max { get { return max; } }
        public string DisplayName { get { return displayName; } }
        public string Description { get { return description; } }
        public EnumSet EnumSet { get { return enumSet; } }
        
        public PidInfo(string number,
                       string name,
                       string dataType,
                       string dataSubType,
                       string dataTypeName,
                       string readOnly,
                       string wrap,
                       string defaultValue,
                       string min,
                       string max,
                       string displayName,
                       string description,
                       EnumSet enumSet)
        {
            this.number = number;
            this.name = name;
            this.dataType = dataType;
            this.dataSubType = dataSubType;
            this.dataTypeName = dataTypeName;
            this.readOnly = readOnly;
            this.wrap = wrap;
            this.defaultValue = defaultValue;
            this.min = min;
            this.max = max;
            this.displayName = displayName;
            this.description = description;
            this.enumSet = enumSet;
        }
    }

    /// <summary>
    /// DidInfo does not implement IComponent, so it cannot go into Group.Components and is stored
    /// in Group.Dids instead.
    /// </summary>
    public struct DidInfo
    {
        private string number;
        private string displayName;
        
        public string Number { get { return number; } }
        public string DisplayName { get { return displayName; } }

        public DidInfo(string number,
                       string displayName)
        {
            this.number = number;
            this.displayName = displayName;
        }
    }

    public struct EidInfo : IComponent
    {
        private string number;
        private string name;
        /// <summary>
        /// Buffer size is kept as text and is never converted to a number here.
        /// </summary>
        private string bytesInBuffer;
        private string displayName;
        private string description;

        public string Number { get { return number; } }
        public string Name { get { return name; } }
        public string BytesInBuffer { get { return bytesInBuffer; } }
        public string DisplayName { get { return displayName; } }
        public string Description { get { return description; } }
        
        public EidInfo(string number,
                       string name,
                       string bytesInBuffer,
                       string displayName,
                       string description)
        {
            this.number = number;
            this.name = name;
            this.bytesInBuffer = bytesInBuffer;
            this.displayName = displayName;
            this.description = description;
        }
    }

    public class EnumSet
    {
        private string name;
        private string numericType;
        /// <summary>
        /// Starts empty and is filled through EnumMap, each name mapping to one int. The
        /// numericType string is stored beside it but is not applied to these values.
        /// </summary>
        private Dictionary<string, int> enumMap = new Dictionary<string, int>();

        public string Name { get { return name; } }
        public string NumericType { get { return numericType; } }
        public Dictionary<string, int> EnumMap { get { return enumMap; } }

        public EnumSet(string name,
                       string numericType)
        {
            this.name = name;
            this.numericType = numericType;
        }
    }
}
