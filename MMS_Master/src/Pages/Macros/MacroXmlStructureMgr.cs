/*
 * Parses a macro registry XML file into a shared, process-wide model of levels, groups, device IDs
 * and components, then answers lookups against it. LoadMacroXML loads the file into the shared
 * XmlDocument and calls ProcessMacroXML. That walks each top-level Level element recursively,
 * giving each group a DID dictionary and a component dictionary of parameters and events keyed by
 * number. Every kept group also goes into one flat list that all lookups scan in load order, so
 * they find nothing before a load. Progress and failures go out through XmlLoadStatusEvent; only
 * ClearMacroXML empties the lists.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Collections.ObjectModel;

namespace MMS_Master.Pages.Macros
{
    public class MacroXmlStructureMgr : IMacroXmlStructureMgr
    {
        public const string macroXmlPath = "Registry.xml";
        public const string macroXmlEnchiladaPath = "EnchiladaRegistry.xml";
        /// <summary>
        /// Exact, case-sensitive bytesInBuffer text that marks an event whose payload size is not
        /// fixed.
        /// </summary>
        private const string variesString = "Varies";

        /// <summary>
        /// Holds the most recently loaded file; Load replaces its content and ProcessMacroXML reads
        /// from it.
        /// </summary>
        protected XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Top-level levels only; sub-levels live in each Level's own Levels collection.
        /// </summary>
        private ObservableCollection<Level> levels = new ObservableCollection<Level>();
        /// <summary>
        /// Flat list of every kept group from every depth, in document order; the lookup methods
        /// below scan it.
        /// </summary>
        private ObservableCollection<Group> groups = new ObservableCollection<Group>();

        private static MacroXmlStructureMgr instance = null;

        public delegate void XmlLoadStatusEventHandler(E_XmlLoadStatus status, string msg);
        public event XmlLoadStatusEventHandler XmlLoadStatusEvent;

        protected MacroXmlStructureMgr()
        {
        }

        /// <summary>
        /// Created on first access and reused afterwards; the constructor is protected, so outside
        /// code reaches the manager through this property.
        /// </summary>
        public static MacroXmlStructureMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MacroXmlStructureMgr();
                }
                return instance;
            }
        }

        public XmlDocument Document
        {
            get
            {
                if (doc == null)
                {
                    doc = new XmlDocument();
                }
                return doc;
            }
        }

        public IList<Level> Levels
        {
            get
            {
                if (levels == null)
                {
                    levels = new ObservableCollection<Level>();
                }
                return levels;
            }
        }

        public ObservableCollection<Group> Groups
        {
            get
            {
                if (groups == null)
                {
                    groups = new ObservableCollection<Group>();
                }
                return groups;
            }
        }

        /// <summary>
        /// Returns true only when the file exists, parses as XML and ProcessMacroXML succeeds;
        /// every failure path fires a status event and returns false.
        /// </summary>
        public Boolean LoadMacroXML(string xmlPath)
        {
            try
            {
                //Register observer if you want to wait for a very large XML file to load
                FireXmlLoadStatusEvent(E_XmlLoadStatus.InProgress, string.Empty);

                if (File.Exists(xmlPath))
                {
                    // With no resolver, references to external resources such as a DTD are not
                    // fetched while the file is parsed.
                    Document.XmlResolver = null;
                    Document.Load(xmlPath);
                    // ProcessMacroXML catches its own errors, so the catch below mainly sees
                    // failures from Load, such as malformed XML or an unreadable file.
                    return ProcessMacroXML();
                }
                else
                {
                    string msg = string.Format("LoadMacroXML failed: {0} does not exist", xmlPath);
                    FireXmlLoadStatusEvent(E_XmlLoadStatus.Error, msg);
                }
            }
            catch (Exception e)
            {
                string msg = "LoadMacroXML failed: " + e.Message;
                LogNut.LogManager.LogException(e);
                FireXmlLoadStatusEvent(E_XmlLoadStatus.Exception, msg);
            }
            return false;
        }

        /// <summary>
        /// Clear XML data and release the reference
        /// </summary>
        public void ClearMacroXML()
        {
            // Locking the instance serializes this with any other code that locks the same
            // manager.
            lock (this)
            {
                // The collections are cleared in place rather than replaced, so holders of the
                // Groups or Levels references see them empty and receive ObservableCollection
                // change notifications.
                Document.RemoveAll();
                Groups.Clear();
                Levels.Clear();

                // Forces a full garbage collection so memory held by a large document can be
                // reclaimed right away.
                GC.Collect();
            }
        }

        /// <summary>
        /// Succeeds whenever at least one Level element sits directly under a Switcher.Document
        /// element, even if none of them yields a kept level; an empty selection is reported as
        /// Error and any exception as Exception.
        /// </summary>
        public Boolean ProcessMacroXML()
        {
            try
            {
                // The // axis matches Switcher.Document elements at any depth, and /Level takes
                // only their direct Level children; deeper levels are reached by ProcessLevelList.
                string searchPath = string.Format("//Switcher.Document/Level");
                XmlNodeList levelNodes = Document.SelectNodes(searchPath);

                if (levelNodes.Count > 0)
                {
                    foreach (XmlNode levelNode in levelNodes)
                    {
                        // Childless level elements are skipped without a status event.
                        if (levelNode.HasChildNodes)
                        {
                            FireXmlLoadStatusEvent(E_XmlLoadStatus.InProgress, string.Empty);

                            string displayName = GetNodeValue(levelNode, "@displayName");
                            string type = GetNodeValue(levelNode, "@type");
                            string name = GetNodeValue(levelNode, "@name");
                            Level level = new Level(displayName, type, name, null);
                            // A level is kept only if ProcessLevelList finds at least one kept
                            // group or sub-level beneath it, so empty branches never reach the
                            // Levels list.
                            Boolean isSuccessful = ProcessLevelList(levelNode, level);
                            if (isSuccessful)
                            {
                                // Contains compares references because Level does not override
                                // Equals; a second load without ClearMacroXML adds a second copy
                                // of each level.
                                if (!levels.Contains(level))
                                {
                                    levels.Add(level);
                                }
                            }
                        }
                    }
                    FireXmlLoadStatusEvent(E_XmlLoadStatus.Successful, string.Empty);
                    return true;
                }
                else
                {
                    string msg = string.Format("ProcessMacroXML failed: {0} is empty", macroXmlPath);
                    FireXmlLoadStatusEvent(E_XmlLoadStatus.Error, msg);
                }
            }
            catch (Exception e)
            {
                string msg = "ProcessMacroXML failed: " + e.Message;
                Trace.WriteLine(msg, "ERROR");
                FireXmlLoadStatusEvent(E_XmlLoadStatus.Exception, msg);
            }
            return false;
        }

        /// <summary>
        /// Recursively attaches kept sub-levels and groups to level and returns whether level ended
        /// up with any. Pruning works bottom-up: if Level A holds only Level B, and every group in
        /// B lacks parameters, events and device IDs, B returns false. A then has nothing and also
        /// returns false. A discarded level's parent link still points at the level it would have
        /// joined.
        /// </summary>
        private Boolean ProcessLevelList(XmlNode levelNode, Level level)
        {
            if (levelNode.HasChildNodes)
            {
                foreach (XmlNode node in levelNode.ChildNodes)
                {
                    // Only children that themselves have child nodes are considered, so empty
                    // Level or Group elements are ignored, as are elements other than Level and
                    // Group.
                    if (node.HasChildNodes)
                    {
                        if (node.Name == "Level")
                        {
                            string displayName = GetNodeValue(node, "@displayName");
                            string type = GetNodeValue(node, "@type");
                            string name = GetNodeValue(node, "@name");
                            Level subLevel = new Level(displayName, type, name, level);
                            Boolean isSuccessful = ProcessLevelList(node, subLevel);
                            if (isSuccessful)
                            {
                                if (!level.Levels.Contains(subLevel))
                                {
                                    level.Levels.Add(subLevel);
                                }
                            }
                        }
                        else if (node.Name == "Group")
                        {
                            string name = GetNodeValue(node, "@name");
                            string displayName = GetNodeValue(node, "@displayName");
                            // Notes is read from a child element, whereas name and displayName are
                            // attributes.
                            string notes = GetNodeValue(node, "Notes");
                            Group group = new Group(name, displayName, notes, level);
                            Boolean isSuccessful = ProcessGroupList(node, group);
                            if (isSuccessful)
                            {
                                if (!level.Groups.Contains(group))
                                {
                                    level.Groups.Add(group);
                                }
                                // A kept group is recorded both under its level and in the flat
                                // list the lookups scan.
                                if (!groups.Contains(group))
                                {
                                    groups.Add(group);
                                }
                            }
                        }
                    }
                }
            }
            if (level.Groups.Count == 0 && level.Levels.Count == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Fills group from its Parameters, DeviceIDs and Events children in document order and
        /// reports whether it has any component or device ID; other child elements are ignored.
        /// </summary>
        private Boolean ProcessGroupList(XmlNode groupNode, Group group)
        {
            if (groupNode.HasChildNodes)
            {
                foreach (XmlNode node in groupNode.ChildNodes)
                {
                    if (node.HasChildNodes)
                    {
                        if (node.Name == "Parameters")
                        {
                            ProcessParameters(node, group);
                        }
                        else if (node.Name == "DeviceIDs")
                        {
                            ProcessDeviceIDs(node, group);
                        }
                        else if (node.Name == "Events")
                        {
                            // Parameters and events share the Components dictionary keyed by
                            // number, so when a parameter and an event use the same number,
                            // whichever section comes first in the XML wins.
                            ProcessEvents(node, group);
                        }
                    }
                }
            }

            // A group with device IDs but no components, or components but no device IDs, is still
            // kept; only one with neither is dropped.
            if (group.Components.Count == 0 && group.Dids.Count == 0)
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Each child becomes a DidInfo keyed by its number attribute exactly as written, and on
        /// duplicates the first entry wins. Integer lookups build keys such as "0x1a", so numbers
        /// written in another form (upper case, decimal) are found only by string lookups using
        /// that same form.
        /// </summary>
        private void ProcessDeviceIDs(XmlNode deviceIDsNode, Group group)
        {
            if (deviceIDsNode.HasChildNodes)
            {
                foreach (XmlNode node in deviceIDsNode.ChildNodes)
                {
                    string didNumber = GetNodeValue(node, "@number");
                    string displayName = GetNodeValue(node, "@displayName");
                    DidInfo did = new DidInfo(didNumber, displayName);
                    if (!group.Dids.ContainsKey(didNumber))
                    {
                        group.Dids.Add(didNumber, did);
                    }
                }
            }
        }

        /// <summary>
        /// SubType and Description come from child elements, the rest from attributes; an absent
        /// value is stored as an empty string. Duplicate numbers keep the first parameter.
        /// </summary>
        private void ProcessParameters(XmlNode parametersNode, Group group)
        {
            if (parametersNode.HasChildNodes)
            {
                foreach (XmlNode node in parametersNode.ChildNodes)
                {
                    string number = GetNodeValue(node, "@number");
                    string name = GetNodeValue(node, "@name");
                    string datatype = GetNodeValue(node, "@datatype");
                    string subtype = GetNodeValue(node, "SubType");
                    string datatypeName = GetNodeValue(node, "@datatypeName");
                    string readOnly = GetNodeValue(node, "@readOnly");
                    string wrap = GetNodeValue(node, "@wrap");
                    string defaultValue = GetNodeValue(node, "@default");
                    string min = GetNodeValue(node, "@min");
                    string max = GetNodeValue(node, "@max");
                    string displayName = GetNodeValue(node, "@displayName");
                    string description = GetNodeValue(node, "Description");

                    EnumSet ems = null;
                    // Only the first Enum child is used; without one the parameter's EnumSet stays
                    // null.
                    if (IsNodeExist(node, "Enum"))
                    {
                        ems = GetEnumSet(node.SelectSingleNode("Enum"));
                    }

                    PidInfo pidInfo = new PidInfo(number, name, datatype, subtype, datatypeName, readOnly, wrap, defaultValue, min, max, displayName, description, ems);
                    if (!group.Components.ContainsKey(number))
                    {
                        group.Components.Add(number, pidInfo);
                    }
                }
            }
        }

        private void ProcessEvents(XmlNode eventsNode, Group group)
        {
            if (eventsNode.HasChildNodes)
            {
                foreach (XmlNode node in eventsNode.ChildNodes)
                {
                    string number = GetNodeValue(node, "@number");
                    string name = GetNodeValue(node, "@name");
                    string expectedSize = GetNodeValue(node, "@bytesInBuffer");
                    string displayName = GetNodeValue(node, "@displayName");
                    string description = GetNodeValue(node, "Description");
                    EidInfo eidInfo = new EidInfo(number, name, expectedSize, displayName, description);
                    if (!group.Components.ContainsKey(number))
                    {
                        group.Components.Add(number, eidInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the value map for a parameter's Enum element, taking min and max from the
        /// enclosing parameter. When both are present, entries outside the inclusive range are
        /// dropped: with min 0 and max 2, entries A=0, B=1 and C=5 keep only A and B. Duplicate
        /// names keep the first.
        /// </summary>
        private EnumSet GetEnumSet(XmlNode enumNode)
        {
            string name = GetNodeValue(enumNode, "@name");
            string numericType = GetNodeValue(enumNode, "@numericType");
            string min = GetNodeValue(enumNode.ParentNode, "@min");
            string max = GetNodeValue(enumNode.ParentNode, "@max");
            
            EnumSet ems = new EnumSet(name, numericType);

            if (enumNode.HasChildNodes)
            {
                foreach (XmlNode node in enumNode.ChildNodes)
                {
                    string enumName = GetNodeValue(node, "@name");
                    // Entry text must be an integer, even for a duplicate name, since it is
                    // converted before the name check. Non-numeric text throws FormatException,
                    // which ends the load in ProcessMacroXML's catch with the levels and groups
                    // built so far left in place.
                    int valToAdd = Convert.ToInt32(node.InnerText);
                    if (!ems.EnumMap.ContainsKey(enumName))
                    {
                        if (!string.IsNullOrEmpty(min) && !string.IsNullOrEmpty(max))
                        {
                            // A min or max that is present but not an integer also throws here.
                            int candidateMin = Convert.ToInt32(min);
                            int candidateMax = Convert.ToInt32(max);
                            if(valToAdd < candidateMin || valToAdd > candidateMax)
                                continue;
                        }
                        ems.EnumMap.Add(enumName, valToAdd);
                    }
                }
            }

            return ems;
        }

        /// <summary>
        /// Returns the InnerText of the first node xPath selects from node, or empty when nothing
        /// matches or the expression fails, so a missing attribute and an empty one look the same
        /// to callers.
        /// </summary>
        private string GetNodeValue(XmlNode node, string xPath)
        {
            try
            {
                XmlNode targetNode = node.SelectSingleNode(xPath);
                if (targetNode == null)
                    return string.Empty;
                return targetNode.InnerText;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Same lookup as GetNodeValue, but tells presence apart from an empty value.
        /// </summary>
        private bool IsNodeExist(XmlNode node, string xPath)
        {
            try
            {
                XmlNode targetNode = node.SelectSingleNode(xPath);
                if (targetNode == null)
                    return false;
                return true;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
                return false;
            }
        }
        
        /// <summary>
        /// Handlers run synchronously on the loading thread, so a slow handler delays parsing.
        /// </summary>
        private void FireXmlLoadStatusEvent(E_XmlLoadStatus status, string msg)
        {
            if (XmlLoadStatusEvent != null)
            {
                XmlLoadStatusEvent(status, msg);
            }
        }

        /// <summary>
        /// Returns the first group in load order that lists both the device ID and the component
        /// number, or null; keys are compared as exact strings.
        /// </summary>
        public Group FindGroup(string didNumber, string componentNumber)
        {
            foreach (Group g in groups)
            {
                if (g.Dids.ContainsKey(didNumber) && g.Components.ContainsKey(componentNumber))
                {
                    return g;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Same search as FindGroup but returns the component; TryGetValue cannot miss because
        /// ContainsKey was just checked.
        /// </summary>
        public IComponent FindIComponent(string didNumber, string componentNumber)
        {
            foreach (Group g in groups)
            {
                if (g.Dids.ContainsKey(didNumber) && g.Components.ContainsKey(componentNumber))
                {
                    IComponent c;
                    g.Components.TryGetValue(componentNumber, out c);
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// The component number comes first in the arguments. Groups with the device but not the
        /// component are passed over, and when nothing matches the component number itself is
        /// returned as the display text.
        /// </summary>
        public string GetComponentDisplayName(string componentNumber, string didNumber)
        {
            foreach (Group g in groups)
            {
                if (g.Dids.ContainsKey(didNumber))
                {
                    if (g.Components.ContainsKey(componentNumber))
                    {
                        return g.Components[componentNumber].DisplayName;
                    }
                }
            }
            return componentNumber;
        }

        /// <summary>
        /// Falls back to a new DidInfo with "---" as its display name; it is not stored, so each
        /// miss returns a fresh object.
        /// </summary>
        public DidInfo GetDid(string didNumber)
        {
            foreach (Group g in groups)
            {
                if (g.Dids.ContainsKey(didNumber))
                {
                    return g.Dids[didNumber];
                }
            }
            return new DidInfo(didNumber, "---");
        }

        /// <summary>
        /// Returns the device ID text itself when no group lists it.
        /// </summary>
        public string GetDidDisplayName(string didNumber)
        {
            foreach (Group g in groups)
            {
                if (g.Dids.ContainsKey(didNumber))
                {
                    DidInfo did = g.Dids[didNumber];
                    return did.DisplayName;
                }
            }
            return didNumber;
        }

        /// <summary>
        /// Parses dataType as a 16-bit integer, adds one and returns the enum value with that
        /// number, e.g. "3" gives value 4. Enum.Parse accepts a number that has no named member,
        /// and an empty or non-numeric dataType throws FormatException.
        /// </summary>
        public E_CPLDataType GetE_CPLDataTypeFromDataType(string dataType)
        {
            int typeIndex = Convert.ToInt16(dataType) + 1;
            return (E_CPLDataType)Enum.Parse(typeof(E_CPLDataType), (typeIndex.ToString()));
        }

        /// <summary>
        /// Maps a raw value back to its enum name: MacroHexMgr turns the hex string into decimal
        /// text, which is compared with each enum value's decimal text. The first name in
        /// dictionary enumeration order with that value wins. Empty means no component, not a
        /// parameter, no enum or no match.
        /// </summary>
        public string GetEnumStringFromNDIDNPID(int nDid, int nPid, string hexString)
        {
            // Formats the device as lower-case hex with a 0x prefix, e.g. 26 becomes "0x1a",
            // matching the keys the XML must use; the component number stays decimal.
            string didString = string.Format("0x{0:X}", nDid).ToLower();
            string pidString = Convert.ToString(nPid);

            IComponent c = Instance.FindIComponent(didString, pidString);
            if (c != null)
            {
                if (MacroMgr.Instance.IsPIDInfoType(c))
                {
                    PidInfo pidInfo = (PidInfo)c;
                    if (pidInfo.EnumSet != null)
                    {
                        List<string> keysAsString = new List<string>(pidInfo.EnumSet.EnumMap.Keys);
                        foreach (string value in keysAsString)
                        {
                            int valAsInt = 0;
                            pidInfo.EnumSet.EnumMap.TryGetValue(value, out valAsInt);
                            if (valAsInt.ToString() == MacroHexMgr.GetInt16StringFromHexString(hexString))
                                return value;
                        }
                    }
                }
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Finds the enum entry whose name equals valueString exactly, case included, and encodes
        /// its value through MacroHexMgr: as a byte string for eBool and as a 16-bit value
        /// otherwise.
        /// </summary>
        public string GetEnumHexFromNDIDNPID(int nDid, int nPid, E_CPLDataType type, string valueString)
        {
            string didString = string.Format("0x{0:X}", nDid).ToLower();
            string pidString = Convert.ToString(nPid);

            IComponent c = Instance.FindIComponent(didString, pidString);
            // The component must exist and be a parameter. If it is missing or an event, empty is
            // returned.
            if (c is PidInfo pidInfo && pidInfo.EnumSet != null)
            {
                List<string> keysAsString = new List<string>(pidInfo.EnumSet.EnumMap.Keys);
                foreach (string key in keysAsString)
                {
                    if (valueString == key)
                    {
                        int valAsInt = 0;
                        pidInfo.EnumSet.EnumMap.TryGetValue(key, out valAsInt);
                        if (type == E_CPLDataType.eBool)
                        {
                            return MacroHexMgr.GetHexStringFromByteString(valAsInt.ToString());
                        }
                        return MacroHexMgr.GetHexStringFromInt16String(valAsInt.ToString());
                    }
                }
            }
            return string.Empty;
        }

        public Boolean IsSubtypeExist(int nDid, int nPid)
        {
            if (!string.IsNullOrEmpty(GetSubtype(nDid, nPid)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans groups in load order and returns the SubType of the first match whose component is
        /// exactly a PidInfo; a match holding an event is skipped and the scan goes on. Empty when
        /// nothing is found or the subtype was absent.
        /// </summary>
        public string GetSubtype(int nDid, int nPid)
        {
            // Lower-case "x" formatting yields the same key as the 0x{0:X} then ToLower form used
            // above.
            string didString = "0x" + nDid.ToString("x");
            string pidString = nPid.ToString();

            foreach (Group g in groups)
            {
                if (g.Dids.ContainsKey(didString) && g.Components.ContainsKey(pidString))
                {
                    IComponent c;
                    g.Components.TryGetValue(pidString, out c);

                    if (c.GetType() == typeof(PidInfo))
                    {
                        PidInfo p = (PidInfo)(c);
                        return p.DataSubType;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Compares with GetType rather than is, so only exact EidInfo instances qualify; a null
        /// component throws NullReferenceException.
        /// </summary>
        public Boolean IsEventPayloadVaries(IComponent component)
        {
            if (component.GetType() == typeof(EidInfo))
            {
                if (((EidInfo)component).BytesInBuffer == variesString)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// BytesInBuffer must be integer text here: "Varies" or an empty string throws
        /// FormatException, so check IsEventPayloadVaries first, as HasEventPayload does.
        /// Non-events return 0.
        /// </summary>
        public int GetBytesInBuffer(IComponent component)
        {
            if (component.GetType() == typeof(EidInfo))
            {
                EidInfo eid = (EidInfo)component;
                int bytesInBuffer = Convert.ToInt32(eid.BytesInBuffer);
                return bytesInBuffer;
            }
            return 0;
        }

        public Boolean HasEventPayload(IComponent component)
        {
            if (component.GetType() == typeof(EidInfo))
            {
                // The Varies check must come before GetBytesInBuffer, which cannot parse that
                // text.
                if (IsEventPayloadVaries(component))
                {
                    return true;
                }

                int bytesInBuffer = GetBytesInBuffer(component);
                if (bytesInBuffer > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the converted data type for a parameter, eEvent for an event, and eUndefined
        /// when no group lists both numbers; the first group that lists both decides.
        /// </summary>
        public E_CPLDataType GetDataType(int nDid, int nPid)
        {
            string didString = "0x" + nDid.ToString("x");
            string pidString = nPid.ToString();

            foreach (Group g in groups)
            {
                if (g.Dids.ContainsKey(didString) && g.Components.ContainsKey(pidString))
                {
                    IComponent c;
                    g.Components.TryGetValue(pidString, out c);

                    if (c.GetType() == typeof(PidInfo))
                    {
                        PidInfo p = (PidInfo)(c);
                        return GetE_CPLDataTypeFromDataType(p.DataType);
                    }
                    if (c.GetType() == typeof(EidInfo))
                    {
                        return E_CPLDataType.eEvent;
                    }
                }
            }
            return E_CPLDataType.eUndefined;
        }
    }
}
