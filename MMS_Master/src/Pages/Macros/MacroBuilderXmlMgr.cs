/*
 * Maps a nested macro catalog onto XmlSerializer classes and keeps one loaded copy in a singleton
 * manager. The catalog is a tree of containers, each holding parameters, events, compounds and
 * child containers. LoadMacroXML fills the shared _macroBuilderObject field. FindItem,
 * FindItemInContainer and GetItems read that field, and CleanUp clears it, so searches return null
 * and GetItems returns an empty list until a load succeeds. A search walks the tree depth-first
 * and returns the chain of containers from the top level down to the matching entry.
 */
using LogNut;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Root of the deserialized catalog; the manager holds one instance of it.
    /// </summary>
    public class MacroBuilderXML
    {
        /// <summary>
        /// Because XmlElement is on the list, each top-level Container element sits directly under
        /// the root with no wrapping list element.
        /// </summary>
        [XmlElement("Container")]
        public List<Container> List { get; set; }
        public MacroBuilderXML()
        {
        }
    }

    public class Container
    {
        [XmlAttribute]
        public string displayName { get; set; }
        /// <summary>
        /// Child containers use the same element name, which makes the tree recursive;
        /// FindItemInContainer descends through this list.
        /// </summary>
        [XmlElement("Container", IsNullable = true)]
        public List<Container> Containers { get; set; }
        [XmlElement(IsNullable = true)]
        public Parameters Parameters { get; set; }
        [XmlElement(IsNullable = true)]
        public Events Events { get; set; }
        [XmlElement(IsNullable=true)]
        public Compounds Compounds { get; set; }
    }

    [XmlRoot(ElementName = "Parameters")]
    public class Parameters
    {
        [XmlElement("Parameter")]
        public List<Parameter> List { get; set; }
    }

    /// <summary>
    /// Every attribute is kept as a string, so searches compare DeviceID and number as exact text;
    /// "05" and "5" do not match.
    /// </summary>
    public class Parameter
    {
        [XmlAttribute]
        public string displayName { get; set; }
        [XmlAttribute]
        public string DeviceID { get; set; }
        [XmlAttribute]
        public string name { get; set; }
        [XmlAttribute]
        public string number { get; set; }
        [XmlAttribute]
        public string datatype { get; set; }
        [XmlAttribute]
        public string datatypeName { get; set; }
        /// <summary>
        /// Read from the XML attribute named "default"; compound searches compare it with the
        /// requested display value.
        /// </summary>
        [XmlAttribute("default")]
        public string defaultValue { get; set; }
        [XmlAttribute]
        public string min { get; set; }
        [XmlAttribute]
        public string max { get; set; }
        [XmlAttribute]
        public string position { get; set; }
        [XmlElement(IsNullable=true)]
        public string Description { get; set; }
        /// <summary>
        /// Its Value entries pair a name with text, which lets a compound search turn a display
        /// name into the stored default.
        /// </summary>
        [XmlElement(IsNullable=true)]
        public MacroEnum Enum { get; set; }
        [XmlElement(IsNullable=true)]
        public string SubType { get; set; }
    }

    [XmlRoot(ElementName = "Enum")]
    public class MacroEnum
    {
        [XmlAttribute]
        public string name { get; set; }
        [XmlAttribute]
        public string numericType { get; set; }
        [XmlElement("Value")]
        public List<Value> List { get; set; }
    }

    public class Value
    {
        [XmlAttribute]
        public string name { get; set; }
        [XmlText]
        public string text { get; set; }
    }

    public class Events
    {
        [XmlElement("Event")]
        public List<Event> List { get; set; }
    }

    public class Event
    {
        [XmlAttribute]
        public string displayName { get; set; }
        [XmlAttribute]
        public string DeviceID { get; set; }
        [XmlAttribute]
        public string name { get; set; }
        [XmlAttribute]
        public string number { get; set; }
        /// <summary>
        /// HasEventPayload treats "Varies" or a positive integer here as a sign that the event may
        /// carry a payload.
        /// </summary>
        [XmlAttribute]
        public string bytesInBuffer { get; set; }
        [XmlElement(IsNullable=true)]
        public string Description {get;set;}
        [XmlAttribute("default")]
        public string defaultValue { get; set; }
        [XmlAttribute]
        public string position { get; set; }
    }

    [XmlRoot(ElementName = "Compounds")]
    public class Compounds
    {
        [XmlElement("Compound")]
        public List<Compound> List { get; set; }
    }

    /// <summary>
    /// FindItemInContainer treats compoundType "0" as a parameter compound and "0e" as an event
    /// compound.
    /// </summary>
    public class Compound
    {
        [XmlAttribute]
        public string displayName { get; set; }
        [XmlAttribute]
        public string compoundType { get; set; }
        [XmlAttribute]
        public string position { get; set; }
        [XmlElement(IsNullable = true)]
        public Parameters Parameters { get; set; }
        [XmlElement(IsNullable = true)]
        public Events Events { get; set; }
    }


	/// <summary>Macro Builder XML Manager</summary>
	public class MacroBuilderXmlMgr: IMacroBuilderXmlMgr
	{
        public const string macroXSLTfile = "MacroBuilderTransformer.xsl";
        public const string macroXMLfile = "EnchiladaMacroBuilder.xml";
        /// <summary>
        /// Shared state for every search; it is null before loading and after CleanUp.
        /// </summary>
        MacroBuilderXML _macroBuilderObject;

		//constructor for the class
        protected MacroBuilderXmlMgr()
		{ }

		//method for retrieving the only instance of this class 
		public static MacroBuilderXmlMgr Instance
		{
            get{ return _Instance; }
		}

        /// <summary>
        /// Built eagerly by the static initializer, so Instance never returns null.
        /// </summary>
        private static MacroBuilderXmlMgr _Instance = new MacroBuilderXmlMgr();

        /// <summary>
        /// A missing file or malformed XML throws out of this method and leaves the previously
        /// loaded catalog in place. It returns true only when deserialization produced an object.
        /// </summary>
        public bool LoadMacroXML(string xmlPath)
        {           
            // When no path is given, the fixed file name is used and resolved against the current
            // working directory.
            if (string.IsNullOrEmpty(xmlPath))
                xmlPath = MacroBuilderXmlMgr.macroXMLfile;
            using (StreamReader reader = new StreamReader(xmlPath))
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(MacroBuilderXML));

                MacroBuilderXML parameterData = (MacroBuilderXML)deserializer.Deserialize(reader);
                if (parameterData != null)
                {
                    _macroBuilderObject = parameterData;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Later calls to FindItem return null and GetItems returns an empty list until
        /// LoadMacroXML runs again.
        /// </summary>
        public void CleanUp()
        {
            _macroBuilderObject = null;
            GC.Collect();
        }

        /// <summary>
        /// Tries the top-level containers in file order and returns the first path found, so an
        /// earlier container wins over a later one.
        /// </summary>
        public List<object> FindItem(string didNumber, string componentNumber, string strDisplay, string strHex) 
        {
            if(_macroBuilderObject == null)
                return null;
            foreach (Container container in _macroBuilderObject.List)
            {
                //doing a deep first search to find all items that have a matching did and component number. Once found return all the components in a linked list all the way up to the main node.
                var result = this.FindItemInContainer(container, didNumber, componentNumber, strDisplay, strHex);
                if(result != null)
                    return result;
            }
            return null;
        }
        /// <summary>
        /// The checks run in a fixed order: parameters, events, compounds, then child containers,
        /// so a match held directly in a container wins over one in any descendant. A direct hit
        /// returns [c, item], and nested hits get each ancestor in front. For example, root A
        /// holding child B, which holds parameter P, gives [A, B, P].
        /// </summary>
        public List<object> FindItemInContainer(Container c, string didNumber, string componentNumber, string displayValue, string hexValue)
        {
            if (c.Parameters != null)
            {
                var doestheparamexist = c.Parameters.List.FirstOrDefault(x => x.DeviceID == didNumber && x.number == componentNumber);
                if(doestheparamexist != null)
                {
                    return new List<object>(){c,doestheparamexist};
                }
            }
            if (c.Events != null)
            {
                var doestheeventexist = c.Events.List.FirstOrDefault(x => x.DeviceID == didNumber && x.number == componentNumber);
                if(doestheeventexist != null)
                {
                    return new List<object>() { c , doestheeventexist };
                }
            }
            if (c.Compounds != null)
            {
                //param Compound
                var compound = c.Compounds.List.FirstOrDefault(x => x.compoundType == "0" && x.Parameters != null && x.Parameters.List != null && x.Parameters.List.Count > 0 && x.Parameters.List.FirstOrDefault(y => y.DeviceID == didNumber && y.number == componentNumber 
                                                                                                                        && (y.defaultValue == displayValue || (y.Enum != null && y.Enum.List != null && y.Enum.List.Count > 0 && y.defaultValue == y.Enum.List.Where(z=>z.name == displayValue).Select(z=>z.text).FirstOrDefault()))) != null);
                if (compound != null)
                {
                    return new List<object>() { c, compound };
                }

                //event Compound
                var compound1 = c.Compounds.List.FirstOrDefault(x => x.compoundType == "0e" && x.Events != null && x.Events.List != null && x.Events.List.Count > 0 && x.Events.List.FirstOrDefault(y => y.DeviceID == didNumber && y.number == componentNumber 
                                                                                                                        && (y.defaultValue == displayValue || displayValue == MacroEventPayloadMgr.Instance.GetDisplayValueFromHexString(y.number, y.DeviceID, MacroHexMgr.GetHexStringFromByteString(y.defaultValue)))) != null);
                if (compound1 != null)
                {
                    return new List<object>() { c, compound1 };
                }
            }
            if (c.Containers != null && c.Containers.Count > 0)
            {
                foreach (Container childC in c.Containers)
                {
                    var result = this.FindItemInContainer(childC, didNumber, componentNumber, displayValue, hexValue);
                    if (result != null)
                    {
                        // The current container is put ahead of the child's result, so the
                        // returned list runs from outermost container to matched item.
                        List<object> list = new List<object>(){c};
                        list.AddRange(result);
                        return list;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A null bytesInBuffer converts to 0 and yields false. Non-numeric text other than
        /// "Varies" throws FormatException, which is logged and also yields false. The payload
        /// lookup runs only after the size test passes.
        /// </summary>
        public bool HasEventPayload(string bytesInBuffer, string number, string didNumber)
        {
            try
            {
                return (bytesInBuffer == "Varies" || Convert.ToInt32(bytesInBuffer) > 0) && MacroEventPayloadMgr.Instance.GetPayloads(number, didNumber) != null;
            }
            catch(FormatException ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the loaded list itself, not a copy, so changes made by callers change the shared
        /// catalog.
        /// </summary>
        public List<Container> GetItems()
        {
            if (_macroBuilderObject == null || _macroBuilderObject.List == null)
                return new List<Container>();
            return _macroBuilderObject.List;
        }
	}
}
