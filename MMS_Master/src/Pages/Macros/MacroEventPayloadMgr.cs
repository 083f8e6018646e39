/*
 * Loads an XML description of macro events into a tree held by one shared instance, then answers
 * lookups on that tree and converts between space-separated hex byte strings and display text.
 * Loading walks EID elements, their DeviceIDs groups, each group's DeviceID and Payload children,
 * each payload's Data and each Data's BitData, and attaches optional Enum maps at group, Data and
 * BitData level. Load outcomes reach subscribers through XmlLoadStatusEvent and a false return
 * rather than an exception. LoadMacroEventPayloadXML must run first; before it, every finder
 * returns null or an empty value. Decoding and default building choose a layout per EID and
 * address fields by their position in document order.
 */
using System;
using System.Xml;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using LogNut;
using SharedEnums;
using System.IO;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// One process-wide instance owns the parsed document and the EID tree. Every lookup below is a
    /// linear scan from the EID list downwards, matching numbers as exact, case-sensitive strings.
    /// </summary>
    public class MacroEventPayloadMgr
    {
        /// <summary>
        /// Created on the first read of Instance and kept for the life of the process; nothing in
        /// this class resets it.
        /// </summary>
        private static MacroEventPayloadMgr instance = null;
        /// <summary>
        /// A bare file name, so File.Exists resolves it against the process's current directory;
        /// the check therefore depends on where the process was started.
        /// </summary>
        private const string _macroEventPayloadXml = "MacroEventPayload.xml";

        /// <summary>
        /// Protected, so only Instance or a derived type can construct one; Instance itself only
        /// ever creates this base type.
        /// </summary>
        protected MacroEventPayloadMgr() { }

        /// <summary>
        /// Reused for every load. XmlDocument.Load replaces its content, while eids keeps whatever
        /// earlier loads added.
        /// </summary>
        protected XmlDocument _doc = new XmlDocument();

        /// <summary>
        /// Root of the parsed tree. This class only appends to it, so a second successful load adds
        /// a second copy of each EID after the first, and FindEidInfo keeps returning the earlier
        /// copy.
        /// </summary>
        ObservableCollection<MacroEvent_EidInfo> eids = new ObservableCollection<MacroEvent_EidInfo>();

        /// <summary>
        /// Receives the status and a message; the message is empty for InProgress and Successful
        /// and carries a readable reason for Error and Exception.
        /// </summary>
        public delegate void XmlLoadStatusEventHandler(E_XmlLoadStatus status, string msg);
        /// <summary>
        /// Raised synchronously on the loading thread: InProgress at the start and once per EID,
        /// then one final status of Successful, Error or Exception.
        /// </summary>
        public event XmlLoadStatusEventHandler XmlLoadStatusEvent;
        /// <summary>
        /// Lazily creates the single instance on first access, so every caller shares the same
        /// document and EID tree.
        /// </summary>
        public static MacroEventPayloadMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MacroEventPayloadMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns the live XmlDocument field. Edits made through it reach Eids only if
        /// ProcessMacroEventPayloadXML runs again, because the tree is built only there.
        /// </summary>
        public XmlDocument Document
        {
            get
            {
                return _doc;
            }
        }

        /// <summary>
        /// Returns the live collection. As an ObservableCollection it raises a change notification
        /// for each EID added during a load, so bound views update while parsing runs.
        /// </summary>
        public ObservableCollection<MacroEvent_EidInfo> Eids
        {
            get
            {
                return eids;
            }
        }

        /// <summary>
        /// Loads the default file name; see LoadMacroEventPayloadXMLEx for the outcomes. Returns
        /// true only when at least one EID element was found and the whole tree parsed without an
        /// exception.
        /// </summary>
        public bool LoadMacroEventPayloadXML()
        {
            return LoadMacroEventPayloadXMLEx(_macroEventPayloadXml);
        }

        /// <summary>
        /// Loads path into _doc and hands off to ProcessMacroEventPayloadXML. Returns false and
        /// raises Error when the file is missing, or raises Exception when loading throws, for
        /// example on malformed XML; exceptions raised while building the tree are caught inside
        /// ProcessMacroEventPayloadXML instead.
        /// </summary>
        protected bool LoadMacroEventPayloadXMLEx(string path)
        {
            try
            {
                // Signals the start before the existence check, so subscribers see InProgress even
                // when the file turns out to be missing.
                FireXmlLoadStatusEvent(E_XmlLoadStatus.InProgress, string.Empty);
                // File.Exists returns false rather than throwing for null, empty or inaccessible
                // paths, so those cases land in the Error branch.
                if (File.Exists(path))
                {
                    // If this throws, the catch below reports it and the parse step never runs, so
                    // eids is left as it was.
                    _doc.Load(path);
                    // The parse result becomes the load result; its own status events follow the
                    // InProgress raised above.
                    return ProcessMacroEventPayloadXML();
                }
                else
                {
                    string errMsg = string.Format("LoadMacroEventPayloadXML failed: {0} does not exist", path);
                    FireXmlLoadStatusEvent(E_XmlLoadStatus.Error, errMsg);
                }
            }
            catch(Exception e)
            {
                string errMsg = "LoadMacroEventPayloadXML failed: " + e.Message;
                // Logging happens before the event, so the exception is recorded even if a
                // subscriber throws.
                LogManager.LogException(e);
                FireXmlLoadStatusEvent(E_XmlLoadStatus.Exception, errMsg);
            }
            
            return false;
        }

        /// <summary>
        /// Builds MacroEvent_EidInfo objects from the EID elements already in _doc and appends them
        /// to eids. Being public, it can also run on a document edited through Document; each run
        /// appends again. Returns true when at least one EID was found and every level parsed
        /// without throwing.
        /// </summary>
        public bool ProcessMacroEventPayloadXML()
        {
            try
            {
                // string.Format with no arguments returns the pattern unchanged. The XPath selects
                // EID elements that are direct children of a Menu.Document element anywhere in the
                // document; EID elements placed elsewhere are ignored.
                string macroEventPayloadXmlPath = string.Format("//Menu.Document/EID");
                XmlNodeList eidNodes = _doc.SelectNodes(macroEventPayloadXmlPath);
                // Zero matches, including a well-formed file with a differently named root, is
                // reported as an Error stating that the default file is empty, even when another
                // path was loaded.
                if (eidNodes.Count > 0)  
                {
                    foreach (XmlNode eNode in eidNodes)
                    {
                        // One InProgress per EID, so a subscriber counting events during a full
                        // load sees the EID count plus the one raised by
                        // LoadMacroEventPayloadXMLEx.
                        FireXmlLoadStatusEvent(E_XmlLoadStatus.InProgress, string.Empty);
                        // Missing attributes become empty strings, so an EID without a number is
                        // still added but can only be found by FindEidInfo with an empty string.
                        string eidName = GetNodeValue(eNode, "@name");
                        string eidNumber = GetNodeValue(eNode, "@number");
                        MacroEvent_EidInfo eInfo = new MacroEvent_EidInfo(eidName, eidNumber);
                        // Added before its children are parsed: if a nested step throws, the catch
                        // below reports failure but this EID stays in eids with only the children
                        // built so far.
                        eids.Add(eInfo);
                        ProcessEids(eNode, eInfo);
                    }
                    // Reached only when every EID parsed without an exception.
                    FireXmlLoadStatusEvent(E_XmlLoadStatus.Successful, string.Empty);
                    return true;
                }
                else
                {
                    string errMsg = string.Format("ProcessMacroEventPayloadXML failed: {0} is empty", _macroEventPayloadXml);
                    FireXmlLoadStatusEvent(E_XmlLoadStatus.Error, errMsg);
                }
            }
            catch (Exception e)
            {
                // Catches exceptions from any nested step, such as the integer conversion and
                // duplicate-name failures in GetEnumSet; eids keeps the entries added before the
                // failure.
                LogManager.LogException(e);
                string errMsg = "ProcessMacroEventPayloadXML failed: " + e.Message;
                FireXmlLoadStatusEvent(E_XmlLoadStatus.Exception, errMsg);
            }
                      
            return false;
        }

        /// <summary>
        /// Turns each DeviceIDs child of an EID into a MacroEvent_DeviceIDs, in document order,
        /// which is the order FindDeviceIDs scans. Children with other names are skipped.
        /// </summary>
        private void ProcessEids(XmlNode eidNode, MacroEvent_EidInfo eid)
        {
            if (eidNode.HasChildNodes)
            {
                foreach (XmlNode devIDsNode in eidNode.ChildNodes)
                {
                    if (devIDsNode.Name == "DeviceIDs")
                    {
                        MacroEvent_EnumSet enumSet = null;
                        // Only the first Enum child is used. This group-level set is what
                        // GetEnumListForDifferentSize and the payload-number lookups read; without
                        // one those return null or 0.
                        if (IsNodeExist(devIDsNode, "Enum"))
                        {
                            enumSet = GetEnumSet(devIDsNode.SelectSingleNode("Enum"));
                        }
                        // The group is attached to the EID before ProcessDeviceIDs fills in its
                        // DeviceID and Payload lists on the same object.
                        MacroEvent_DeviceIDs mcDev = new MacroEvent_DeviceIDs(enumSet);
                        eid.DeviceIDs.Add(mcDev);
                        ProcessDeviceIDs(devIDsNode, mcDev);
                    }
                }
            }
        }

        /// <summary>
        /// Splits a DeviceIDs group into its DID entries and its payloads. DeviceID and Payload
        /// elements may be interleaved; each list keeps its own document order, and a payload's
        /// position in Payloads is the payloadIndex used by GetDatas and, plus one, the
        /// payloadNumber in enum maps.
        /// </summary>
        private void ProcessDeviceIDs(XmlNode deviceIDsNode, MacroEvent_DeviceIDs deviceIDs)
        {
            if (deviceIDsNode.HasChildNodes)
            {
                foreach (XmlNode node in deviceIDsNode.ChildNodes)
                {
                    if (node.Name == "DeviceID")
                    {
                        // Values are kept as strings; the number is later matched by exact string
                        // comparison in FindDeviceIDs and FindDidInfo, so its spelling and letter
                        // case matter.
                        string disPlayName = GetNodeValue(node, "@displayName");
                        string number = GetNodeValue(node, "@number");

                        MacroEvent_DidInfo info = new MacroEvent_DidInfo(disPlayName, number);
                        deviceIDs.Dids.Add(info);
                    }
                    else if (node.Name == "Payload")
                    {
                        // totalBytes stays a string here; GetEnumPayloadSize converts it to int
                        // only when asked.
                        string number = GetNodeValue(node, "@number");
                        string totalBytes = GetNodeValue(node, "@totalBytes");

                        MacroEvent_Payload payload = new MacroEvent_Payload(number, totalBytes);
                        deviceIDs.Payloads.Add(payload);
                        // The payload is attached before its Data entries are read, as at the
                        // other levels.
                        ProcessPayloads(node, payload);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the Data entries of one payload. Only Data children are added, so their order
        /// becomes the dataIndex used by GetDatas, GetEnumList, GetDisplayName and the
        /// default-value getters.
        /// </summary>
        private void ProcessPayloads(XmlNode payloadNode, MacroEvent_Payload payload)
        {
            if (payloadNode.HasChildNodes)
            {
                foreach(XmlNode dataNode in payloadNode.ChildNodes)
                {
                    if (dataNode.Name == "Data")
                    {
                        string disPlayName = GetNodeValue(dataNode, "@displayName");
                        string number = GetNodeValue(dataNode, "@number");
                        string totalBytes = GetNodeValue(dataNode, "@totalBytes");
                        string type = GetNodeValue(dataNode, "@type");
                        // default, min and max are stored as text; GetDataDefaultIntValue,
                        // GetDataMinValue and GetDataMaxValue convert them with Convert.ToInt32
                        // and return 0 when the attribute was absent.
                        string defaultValue = GetNodeValue(dataNode, "@default");
                        string minValue = GetNodeValue(dataNode, "@min");
                        string maxValue = GetNodeValue(dataNode, "@max");
                        MacroEvent_EnumSet enumSet = null;
                        // A Data-level enum set is what GetEnumList returns for this entry.
                        if (IsNodeExist(dataNode, "Enum"))
                        {
                            enumSet = GetEnumSet(dataNode.SelectSingleNode("Enum"));
                        }

                        MacroEvent_Data data = new MacroEvent_Data(disPlayName, number, totalBytes, type, defaultValue, minValue, maxValue, enumSet);
                        payload.Datas.Add(data);
                        ProcessDatas(dataNode, data); 
                    }
                }
            }
        }

        /// <summary>
        /// Adds the BitData entries of one Data entry; they have no further levels. Their order is
        /// bitDataIndex, and the decoders below pass the bit number as that index, so bit 6 reads
        /// the seventh BitData entry.
        /// </summary>
        private void ProcessDatas(XmlNode dataNode, MacroEvent_Data data)
        {
            if (dataNode.HasChildNodes)
            {
                foreach (XmlNode bitDataNode in dataNode.ChildNodes)
                {
                    if (bitDataNode.Name == "BitData")
                    {
                        string disPlayName = GetNodeValue(bitDataNode, "@displayName");
                        string number = GetNodeValue(bitDataNode, "@number");
                        string totalBytes = GetNodeValue(bitDataNode, "@totalBytes");
                        string type = GetNodeValue(bitDataNode, "@type");
                        string defaultValue = GetNodeValue(bitDataNode, "@default");
                        MacroEvent_EnumSet enumSet = null;
                        if (IsNodeExist(bitDataNode, "Enum"))
                        {
                            enumSet = GetEnumSet(bitDataNode.SelectSingleNode("Enum"));
                        }

                        MacroEvent_BitData bitData = new MacroEvent_BitData(disPlayName, number, totalBytes, type, defaultValue, enumSet);
                        data.BitDatas.Add(bitData);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a name-to-value map from every child of an Enum element, taking the name from its
        /// name attribute and the value from its text. An entry with a payloadNumber attribute also
        /// goes into EnumPayloadMap, linking that name to a 1-based payload position. An Enum with
        /// no children yields an empty, non-null set.
        /// </summary>
        private MacroEvent_EnumSet GetEnumSet(XmlNode enumNode)
        {
            MacroEvent_EnumSet enumSet = new MacroEvent_EnumSet();
            if (enumNode.HasChildNodes)
            {
                foreach (XmlNode eNode in enumNode.ChildNodes)
                {
                    string enumDisplayName = GetNodeValue(eNode, "@name");
                    // Convert.ToInt32 throws FormatException for empty or non-numeric text, which
                    // aborts the whole load through the catch in ProcessMacroEventPayloadXML.
                    int enumValue = Convert.ToInt32(eNode.InnerText);
                    // Dictionary.Add throws on a repeated name, so two entries sharing a name also
                    // fail the load; repeated values are allowed, and FindDisplayNameForValue then
                    // returns the first such name.
                    enumSet.EnumMap.Add(enumDisplayName, enumValue);
                    string enumPayloadNumber = GetNodeValue(eNode, "@payloadNumber");
                    // An absent or empty payloadNumber means the name has no payload link, and
                    // GetEnumPayloadNumber reports 0 for it.
                    if (!string.IsNullOrEmpty(enumPayloadNumber))
                    {
                        enumSet.EnumPayloadMap.Add(enumDisplayName, Convert.ToInt32(enumPayloadNumber));
                    }
                }
            }
            return enumSet;
        }

        /// <summary>
        /// Returns the text of the first node the XPath selects relative to node, or an empty
        /// string when nothing matches or the XPath is invalid; errors are logged, not thrown.
        /// </summary>
        private string GetNodeValue(XmlNode node, string xPath)
        {
            try
            {
                XmlNode tempNode = node.SelectSingleNode(xPath);
                if (tempNode != null) return tempNode.InnerText;
                else return string.Empty;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same lookup as GetNodeValue, but only reports whether a match exists; an invalid XPath
        /// is logged and treated as absent.
        /// </summary>
        private bool IsNodeExist(XmlNode node, string xPath)
        {
            try
            {
                XmlNode tempNode = node.SelectSingleNode(xPath);
                if (tempNode != null) return true;
                else return false;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Handlers run synchronously, so one that throws propagates into the caller's try block.
        /// </summary>
        private void FireXmlLoadStatusEvent(E_XmlLoadStatus status, string msg)
        {
            // Invoke event if there is at least one event subscriber
            if (XmlLoadStatusEvent != null)
                XmlLoadStatusEvent(status, msg);
        }

        #region Find Info's
        /// <summary>
        /// Linear search by exact string match on the EID number; returns the first match or null.
        /// The number must be written exactly as in the XML attribute.
        /// </summary>
        public MacroEvent_EidInfo FindEidInfo(string eidNumber)
        {
            foreach (MacroEvent_EidInfo eInfo in eids)
            {
                if (eInfo.Number == eidNumber)
                    return eInfo;
            }
            return null;
        }

        /// <summary>
        /// Finds the DeviceIDs group under an EID that lists a DeviceID with the given number and
        /// returns the whole group, so all DIDs in a group share its payloads and enum set. Returns
        /// null when the EID or DID is unknown; the first matching group wins.
        /// </summary>
        public MacroEvent_DeviceIDs FindDeviceIDs(string eidNumber, string didNumber)
        {
            MacroEvent_EidInfo temp = FindEidInfo(eidNumber);
            if (temp != null)
            {
                foreach (MacroEvent_DeviceIDs did in temp.DeviceIDs)
                {
                    foreach (MacroEvent_DidInfo d in did.Dids)
                    {
                        if (d.Number == didNumber) return did;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as FindDeviceIDs, but returns the matching DeviceID entry instead of its
        /// group.
        /// </summary>
        public MacroEvent_DidInfo FindDidInfo(string eidNumber, string didNumber)
        {
            MacroEvent_EidInfo temp = FindEidInfo(eidNumber);
            if (temp != null)
            {
                foreach (MacroEvent_DeviceIDs did in temp.DeviceIDs)
                {
                    foreach (MacroEvent_DidInfo d in did.Dids)
                    {
                        if (d.Number == didNumber) return d;
                    }
                }
            }
            return null;
        }

        #endregion

        #region Payload and Data getter's and setter's

        /// <summary>
        /// True only when the DID's group declares two or more Payload elements; one, none, or an
        /// unknown EID or DID gives false.
        /// </summary>
        public bool HasDifferentPayloadSize(string eidNumber, string didNumber)
        {
            MacroEvent_DeviceIDs temp = FindDeviceIDs(eidNumber, didNumber);
            if (temp != null)
            {
                if (temp.Payloads.Count > 1)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the payload at payloadIndex has one or more Data entries, so a single
        /// entry already counts. An index past the payload list gives false; a negative index
        /// reaches the indexer and throws.
        /// </summary>
        public bool HasMoreThanOneChunkOfData(string eidNumber, string didNumber, int payloadIndex)
        {
            ObservableCollection<MacroEvent_Payload> payloads = GetPayloads(eidNumber, didNumber);
            if (payloads != null && payloads.Count > payloadIndex)
            {
                if (payloads[payloadIndex].Datas.Count > 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the group's live Payloads collection, or null for an unknown EID or DID. Takes
        /// eidNumber first, unlike GetEnumList and the other didNumber-first getters.
        /// </summary>
        public ObservableCollection<MacroEvent_Payload> GetPayloads(string eidNumber, string didNumber)
        {
            MacroEvent_DeviceIDs temp = FindDeviceIDs(eidNumber, didNumber);
            if (temp != null)
            {
                return temp.Payloads;
            }
            return null;
        }

        /// <summary>
        /// Resolves a payload by zero-based position and returns its live Data collection; null
        /// when the DID is unknown or payloadIndex is past the end. Every dataIndex-based getter
        /// below goes through this.
        /// </summary>
        public ObservableCollection<MacroEvent_Data> GetDatas(string eidNumber, string didNumber, int payloadIndex)
        {
            ObservableCollection<MacroEvent_Payload> payloads = GetPayloads(eidNumber, didNumber);
            if (payloads != null && payloads.Count > payloadIndex)
            {
                return payloads[payloadIndex].Datas;
            }
            return null;
        }

        /// <summary>
        /// Reverse lookup from value to name. Returns the first key in the dictionary's enumeration
        /// order whose value matches, or an empty string when the map is null or lacks the value,
        /// never null. For a map of Off to 0 and On to 1, the value 1 gives On.
        /// </summary>
        public string FindDisplayNameForValue(Dictionary<string, int> enumSet, int value)
        {
            if (enumSet != null && enumSet.ContainsValue(value))
            {
                foreach (KeyValuePair<string, int> pair in enumSet)
                {
                    if (pair.Value == value)
                        return pair.Key;
                }
            }
            return "";
        }

        /// <summary>
        /// Turns a space-separated hex byte string for one EID and DID into display text. The EID
        /// picks a fixed byte layout, and each field's label and enum come from the parsed tree by
        /// payload and data position. A value missing from its enum shows as an empty name, a token
        /// count that matches no branch leaves the result empty, and EIDs without a layout echo the
        /// input. Tokens are split on single spaces, so doubled spaces produce empty tokens.
        /// </summary>
        public string GetDisplayValueFromHexString(string eidNumber, string didNumber, string hexString)
        {
            string value = string.Empty;
            if (!string.IsNullOrEmpty(hexString))
            {
                // Enum.Parse throws ArgumentException when eidNumber is neither an E_EID name nor
                // a number it accepts; nothing here catches it.
                E_EID eid = (E_EID)Enum.Parse(typeof(E_EID), eidNumber);
                switch (eid)
                {
                    // Single-enum layouts: only the first byte is read and shown as its name in
                    // data entry 0's enum; further bytes are ignored.
                    case E_EID.RegisterForRemoteInput:              // 0x02
                    case E_EID.ReadRemoteState:                     // 0x04
                    case E_EID.VideoModeSelect:                     // 0x6C
                    case E_EID.AudioChMute:                         // 0x72
                    case E_EID.AudioChSelect:                       // 0x74
                    case E_EID.AudioChMode:                         // 0x75
                        {
                            string[] hexStrArray = hexString.Split(' ');
                            // Split returns at least one element, so this is always true for the
                            // non-empty input that reaches here.
                            if (hexStrArray.Length >= 1)
                            {
                                Dictionary<string, int> enumMap = GetEnumList(didNumber, eidNumber, 0, 0);
                                // The token goes through MacroHexMgr and then Convert.ToInt32,
                                // which throws on text it cannot parse.
                                int intValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(hexStrArray[0]));
                                string displayName = FindDisplayNameForValue(enumMap, intValue);
                                value = displayName;
                            }
                        }
                        break;

                    // Layout by token count: two or more give a number from tokens 0 and 1
                    // labelled by data 0; seven or more add flag names from token 2 and a frame
                    // value from tokens 3 to 6; eight or more add an enum from token 7. The result
                    // reads as label, two spaces, number, then comma-separated bit-1 name, bit-6
                    // name, frame and enum name.
                    case E_EID.MultiRead:                           // 0x40
                        {
                            string[] hexStrArray = hexString.Split(' ');
                            if (hexStrArray.Length >= 2)
                            {
                                string number = MacroHexMgr.GetInt32StringFromHexString(hexStrArray[0] + hexStrArray[1]);
                                value = GetDisplayName(didNumber, eidNumber, 0, 0) + "  " + number;
                            }

                            // With fewer than seven tokens the flag and frame parts are skipped,
                            // so a three-to-six-token string shows only the labelled number.
                            if (hexStrArray.Length >= 7)
                            {
                                string bitDataStr = string.Empty;
                                // Token 2 is a flag byte. Bits 1 and 6 each pick a name from the
                                // BitData entry of the same index under payload 0, data 1, looked
                                // up with 1 when the bit is set and 0 when clear; bit 0 is cleared
                                // without being shown.
                                int bitDataInt = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(hexStrArray[2]));
                                int testValue = 0;
                                if ((bitDataInt & Convert.ToInt32(Math.Pow(2, testValue))) != 0)
                                {
                                    bitDataInt -= Convert.ToInt32(Math.Pow(2, testValue));
                                }
                                testValue = 1;
                                // For example, a flag byte converting to 66 (bits 1 and 6 set)
                                // looks up value 1 in both BitData maps, while 0 looks up value 0
                                // in both.
                                if ((bitDataInt & Convert.ToInt32(Math.Pow(2, testValue))) != 0)
                                {
                                    bitDataInt -= Convert.ToInt32(Math.Pow(2, testValue));
                                    Dictionary<string, int> bitDataValue = GetEnumListForBitData(didNumber, eidNumber, 0, 1, testValue);
                                    bitDataStr += FindDisplayNameForValue(bitDataValue, 1) + ", ";
                                }
                                else
                                {
                                    Dictionary<string, int> bitDataValue = GetEnumListForBitData(didNumber, eidNumber, 0, 1, testValue);
                                    bitDataStr += FindDisplayNameForValue(bitDataValue, 0) + ", ";
                                }
                                
                                testValue = 6;
                                if ((bitDataInt & Convert.ToInt32(Math.Pow(2, testValue))) != 0)
                                {
                                    bitDataInt -= Convert.ToInt32(Math.Pow(2, testValue));
                                    Dictionary<string, int> bitDataValue = GetEnumListForBitData(didNumber, eidNumber, 0, 1, testValue);
                                    bitDataStr += FindDisplayNameForValue(bitDataValue, 1);
                                }
                                else
                                {
                                    Dictionary<string, int> bitDataValue = GetEnumListForBitData(didNumber, eidNumber, 0, 1, testValue);
                                    bitDataStr += FindDisplayNameForValue(bitDataValue, 0);
                                }

                                testValue = 7;
                                if (bitDataInt != 0 && bitDataInt % Convert.ToInt32(Math.Pow(2, testValue)) == 0)
                                {
                                    bitDataInt -= Convert.ToInt32(Math.Pow(2, testValue));
                                }

                                // The four frame tokens are concatenated without spaces and
                                // converted with the frame rate held by MacroMgr's shared
                                // instance, so the text depends on that rate at call time.
                                string frameValue = MacroHexMgr.GetSecFrameStringFromHexString(hexStrArray[3] + hexStrArray[4] + hexStrArray[5] + hexStrArray[6], MacroMgr.Instance.FrameRate);
                                value += ", " + bitDataStr + ", " + frameValue;
                            }

                            if (hexStrArray.Length >= 8)
                            {
                                // The enum for token 7 comes from data entry 3 of payload 0.
                                Dictionary<string, int> enumMap = GetEnumList(didNumber, eidNumber, 0, 3);
                                int enumValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(hexStrArray[7]));
                                string displayName = FindDisplayNameForValue(enumMap, enumValue);
                                value += ", " + displayName;
                            }
                        }
                        break;

                    // GPI and GPO share one layout: the first byte names an enum entry.
                    // Router-input DIDs read the DeviceIDs-level enum, all other DIDs read data
                    // entry 0's enum.
                    case E_EID.RemoteGpi:                           // 0x43
                    case E_EID.RemoteGpo:                           // 0x44
                        {
                            string[] hexStrArray = hexString.Split(' ');
                            if (hexStrArray.Length >= 1)
                            {
                                // The DID constant is formatted as lower-case hex with a 0x
                                // prefix, so a value of 26 gives 0x1a. The test is a substring
                                // match: didNumber must be lower-case, and any DID containing that
                                // text also takes this branch.
                                string didString = string.Format("0x{0:X}", (int)E_DID.RouterInput).ToLower();
                                if (didNumber.Contains(didString))
                                {
                                    Dictionary<string, int> enumMap = GetEnumListForDifferentSize(didNumber, eidNumber);
                                    int intValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(hexStrArray[0]));
                                    string displayName = FindDisplayNameForValue(enumMap, intValue);

                                    value = displayName;
                                }
                                else
                                {
                                    Dictionary<string, int> enumMap = GetEnumList(didNumber, eidNumber, 0, 0);
                                    int intValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(hexStrArray[0]));
                                    string displayName = FindDisplayNameForValue(enumMap, intValue);
                                    value = displayName;
                                }
                            }
                        }
                        break;

                    // Exactly two tokens form a pin number labelled by data 0. Otherwise, seven or
                    // more tokens give a pin number from tokens 4 and 5 labelled by data 1 plus
                    // flag names from token 6, and eight or more add an enum from token 7 via data
                    // 3. One token, or three to six, give an empty result.
                    case E_EID.PinTrace:                           // 0x41
                        {
                            string[] hexStrArray = hexString.Split(' ');
                            if (hexStrArray.Length == 2)
                            {
                                string pinNum = MacroHexMgr.GetInt32StringFromHexString(hexStrArray[0] + hexStrArray[1]);
                                value = GetDisplayName(didNumber, eidNumber, 0, 0) + "  " + pinNum;
                            }
                            else
                            {
                                if (hexStrArray.Length >= 7)
                                {
                                    string pinNum = MacroHexMgr.GetInt32StringFromHexString(hexStrArray[4] + hexStrArray[5]);
                                    value = GetDisplayName(didNumber, eidNumber, 0, 1) + "  " + pinNum;

                                    string bitDataStr = string.Empty;
                                    int bitDataInt = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(hexStrArray[6]));
                                    // Token 6 is parsed directly as base 16 and written as eight
                                    // binary digits, most significant first, so character 6 is bit
                                    // 1 and character 7 is bit 0. For 02 the digits are 00000010:
                                    // bit 1 is 1 and bit 0 is 0.
                                    string binaryEquivalent = Convert.ToString(Convert.ToInt32(hexStrArray[6], 16), 2).PadLeft(8, '0');

                                    int testValue = 0;
                                    Dictionary<string, int> element = GetEnumListForBitData(didNumber, eidNumber, 0, 2, testValue);
                                    testValue = 1;
                                    element = GetEnumListForBitData(didNumber, eidNumber, 0, 2, testValue);
                                    // Bit 1 is looked up in BitData entry 1 and bit 0 in BitData
                                    // entry 2, both under payload 0, data 2; each binary digit is
                                    // used directly as the enum value 0 or 1.
                                    bitDataStr += FindDisplayNameForValue(element, Convert.ToInt32(binaryEquivalent[6].ToString())) + ", ";

                                    testValue = 2;
                                    element = GetEnumListForBitData(didNumber, eidNumber, 0, 2, testValue);
                                    bitDataStr += FindDisplayNameForValue(element, Convert.ToInt32(binaryEquivalent[7].ToString()));

                                    value += ", " + bitDataStr;
                                }

                                if (hexStrArray.Length >= 8)
                                {
                                    Dictionary<string, int> enumMap = GetEnumList(didNumber, eidNumber, 0, 3);
                                    int enumValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(hexStrArray[7]));
                                    string displayName = FindDisplayNameForValue(enumMap, enumValue);
                                    value += ", " + displayName;
                                }
                            }
                        }
                        break;

                    // Two or more tokens give a number from tokens 0 and 1 labelled by data 0. An
                    // enum from token 2 via data 1 is appended only when there are exactly three
                    // tokens, so a four-token string shows the number alone.
                    case E_EID.AncLines:
                    case E_EID.CropMulticast:
                        {
                            string[] hexStrArray = hexString.Split(' ');
                            string str = string.Empty;
                            if (hexStrArray.Length >= 2)
                            {
                                str = MacroHexMgr.GetInt32StringFromHexString(hexStrArray[0] + hexStrArray[1]);
                                value = GetDisplayName(didNumber, eidNumber, 0, 0) + "  " + str;
                            }
                            if (hexStrArray.Length == 3)
                            {
                                Dictionary<string, int> element = GetEnumList(didNumber, eidNumber, 0, 1);
                                int value1 = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(hexStrArray[2]));
                                string name = FindDisplayNameForValue(element, value1);
                                value += ", " + name;
                            }
                        }
                        break;

                    // Up to two enum bytes: token 0 through data 0's map and, when present, token
                    // 1 through data 1's, joined by a comma and space.
                    case E_EID.RtpUrlSelect:                      // 0x10
                        {
                            string[] hexStrArray = hexString.Split(' ');
                            if (hexStrArray.Length >= 1)
                            {
                                Dictionary<string, int> element = GetEnumList(didNumber, eidNumber, 0, 0);
                                int elementValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(hexStrArray[0]));
                                string displayName = FindDisplayNameForValue(element, elementValue);
                                value = displayName;
                            }
                            if (hexStrArray.Length >= 2)
                            {
                                Dictionary<string, int> element = GetEnumList(didNumber, eidNumber, 0, 1);
                                int elementValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(hexStrArray[1]));
                                string displayName = FindDisplayNameForValue(element, elementValue);
                                value += ", " + displayName;
                            }
                        }
                        break;

                    // Expects at least three tokens: a source table number and two bytes that
                    // InsertDialogHelper turns into logical source names. No length check is made,
                    // so fewer tokens throw IndexOutOfRangeException to the caller.
                    case E_EID.kEIDBusLinkingChangeLink:                 // 0x514
                        {
                            string[] elements = hexString.Split(' ');
                            string sourceTableNo = MacroHexMgr.GetInt32StringFromHexString(elements[0]);
                            string controlSrcName = InsertDialogHelper.GetLogicalSourceNameFromHex(elements[1]);
                            string linkedSrcName = InsertDialogHelper.GetLogicalSourceNameFromHex(elements[2]);
                            // Field labels come from data entries 0 to 2 of payload 0;
                            // GetkEIDBusLinkingChangeLinkDisplayValue builds the joined text.
                            string displayValue = GetkEIDBusLinkingChangeLinkDisplayValue(sourceTableNo, controlSrcName, linkedSrcName, didNumber, eidNumber);
                            value = displayValue;
                        }
                        break;               
              
                    // The whole string, spaces included, is formatted by InsertDialogHelper.
                    case E_EID.IsolatedDelay:                          // 0x7C
                        {
                            value = InsertDialogHelper.GetDelayString(hexString);
                        }
                        break;

                    // Needs exactly four tokens: tokens 0 and 1 together name a logical source,
                    // and tokens 2 and 3 are enums from data 1 and data 2. Any other count leaves
                    // the result empty.
                    case E_EID.kEIDBusSourceSelect:                 // 0x7E
                        {
                            string[] elements = hexString.Split(' ');
                            if (elements.Length == 4)
                            {
                                string srcName = InsertDialogHelper.GetLogicalSourceNameFromHex(elements[0] + elements[1]);
                                Dictionary<string, int> enum1 = GetEnumList(didNumber, eidNumber, 0, 1);
                                int enumValue1 = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[2]));
                                string enumName1 = FindDisplayNameForValue(enum1, enumValue1);
                                Dictionary<string, int> enum2 = GetEnumList(didNumber, eidNumber, 0, 2);
                                int enumValue2 = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[3]));
                                string enumName2 = FindDisplayNameForValue(enum2, enumValue2);

                                value = InsertDialogHelper.GetkEIDBusSourceSelectDisplayValue(srcName, enumName1, enumName2);
                            }
                        }
                        break;

                    // Five or more tokens give an enum name from data 0 followed by a space and a
                    // frame value from tokens 1 to 4; shorter strings give an empty result.
                    case E_EID.AudioTrace:                  // 0x70
                    case E_EID.AudioChMeter:                // 0x71
                        {
                            string[] elements = hexString.Split(' ');
                            if (elements.Length >= 5)
                            {
                                Dictionary<string, int> enumMap = GetEnumList(didNumber, eidNumber, 0, 0);
                                int intValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[0]));
                                string displayName = FindDisplayNameForValue(enumMap, intValue);
                                string frameValue = MacroHexMgr.GetSecFrameStringFromHexString(elements[1] + elements[2] + elements[3] + elements[4], MacroMgr.Instance.FrameRate);
                                value = displayName + " " + frameValue;
                            }
                        }
                        break;

                    // The first byte uses the DeviceIDs-level enum rather than a Data entry's.
                    // Five or more tokens add a frame value from tokens 1 to 4; one to four tokens
                    // show the name alone.
                    case E_EID.BaseVideoSource:             // 0x6F
                        {
                            string[] elements = hexString.Split(' ');
                            if (elements.Length >= 5)
                            {
                                Dictionary<string, int> enumMap = GetEnumListForDifferentSize(didNumber, eidNumber);
                                int intValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[0]));
                                string displayName = FindDisplayNameForValue(enumMap, intValue);
                                string frameValue = MacroHexMgr.GetSecFrameStringFromHexString(elements[1] + elements[2] + elements[3] + elements[4], MacroMgr.Instance.FrameRate);
                                value = displayName + " " + frameValue;
                            }
                            else if (elements.Length >= 1)
                            {
                                Dictionary<string, int> enumMap = GetEnumListForDifferentSize(didNumber, eidNumber);
                                int intValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[0]));
                                string displayName = FindDisplayNameForValue(enumMap, intValue);
                                value = displayName;
                            }
                        }
                        break;

                    // Same leading DeviceIDs-level enum as BaseVideoSource, then by count: five or
                    // more tokens add a frame value from tokens 1 to 4, three or four add a 16-bit
                    // value from tokens 1 and 2, and one or two show the name alone.
                    case E_EID.AudioBaseVideoSource:        // 0x6B
                        {
                            string[] elements = hexString.Split(' ');
                            if (elements.Length >= 5)
                            {
                                Dictionary<string, int> enumMap = GetEnumListForDifferentSize(didNumber, eidNumber);
                                int intValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[0]));
                                string displayName = FindDisplayNameForValue(enumMap, intValue);
                                string frameValue = MacroHexMgr.GetSecFrameStringFromHexString(elements[1] + elements[2] + elements[3] + elements[4], MacroMgr.Instance.FrameRate);
                                value = displayName + " " + frameValue;
                            }
                            else if (elements.Length >= 3)
                            {
                                Dictionary<string, int> enumMap = GetEnumListForDifferentSize(didNumber, eidNumber);
                                int intValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[0]));
                                string displayName = FindDisplayNameForValue(enumMap, intValue);
                                string shortValue = MacroHexMgr.GetInt16StringFromHexString(elements[1] + elements[2]);
                                value = displayName + " " + shortValue;
                            }
                            else if (elements.Length >= 1)
                            {
                                Dictionary<string, int> enumMap = GetEnumListForDifferentSize(didNumber, eidNumber);
                                int intValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[0]));
                                string displayName = FindDisplayNameForValue(enumMap, intValue);
                                value = displayName;
                            }
                        }
                        break;

                    // Four or more tokens give two numbers, tokens 0 and 1 labelled by data 0 and
                    // tokens 2 and 3 labelled by data 1; exactly five add an enum from token 4 via
                    // data 2. Six or more show the two numbers only, and fewer than four leave the
                    // result empty.
                    case E_EID.OutputFormatSelect:          // 0x5E
                        {
                            string[] elements = hexString.Split(' ');
                            string str = string.Empty;
                            if (elements.Length >= 4)
                            {
                                string hex = MacroHexMgr.GetInt32StringFromHexString(elements[0] + elements[1]);
                                value = GetDisplayName(didNumber, eidNumber, 0, 0) + "  " + hex;
                                string hex1 = MacroHexMgr.GetInt32StringFromHexString(elements[2] + elements[3]);
                                value += ", " + GetDisplayName(didNumber, eidNumber, 0, 1) + "  " + hex1;
                            }
                            if (elements.Length == 5)
                            {
                                Dictionary<string, int> enumMap = GetEnumList(didNumber, eidNumber, 0, 2);
                                int enumValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[4]));
                                string displayName = FindDisplayNameForValue(enumMap, enumValue);
                                value += ", " + displayName;
                            }
                        }
                        break;

                    // Token 0 picks a DeviceIDs-level enum entry, and that entry's payloadNumber
                    // selects the payload whose totalBytes decides whether the rest is decoded.
                    // With six or more declared bytes and six or more tokens, bit 1 of token 1 and
                    // a frame value from tokens 2 to 5 are appended.
                    case E_EID.IOFrameInfo:          // 0x6D

                        {
                            string[] elements = hexString.Split(' ');
                            if (elements.Length >= 1)
                            {
                                Dictionary<string, int> enumMap = GetEnumListForDifferentSize(didNumber, eidNumber);
                                int intValue = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[0]));
                                string displayName = FindDisplayNameForValue(enumMap, intValue);
                                // Returns 0 when the chosen name has no payloadNumber link, which
                                // skips the extra fields and shows the name alone.
                                int testDataSize = GetEnumPayloadSize(eidNumber, didNumber, displayName);
                                value = displayName;
                                if (testDataSize >= 6 && elements.Length >= 6)
                                {
                                    string bitDataStr = string.Empty;
                                    // Flag names come from payload index 1, data 1, with bit 1
                                    // looked up in BitData entry 1; only bit 1 is shown, and bit 0
                                    // is cleared without output.
                                    int bitDataInt = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[1]));

                                    int testValue = 0;
                                    if ((bitDataInt & Convert.ToInt32(Math.Pow(2, testValue))) != 0)
                                    {
                                        bitDataInt -= Convert.ToInt32(Math.Pow(2, testValue));
                                    }
                                    testValue = 1;
                                    if ((bitDataInt & Convert.ToInt32(Math.Pow(2, testValue))) != 0)
                                    {
                                        bitDataInt -= Convert.ToInt32(Math.Pow(2, testValue));
                                        Dictionary<string, int> bitDataValue = GetEnumListForBitData(didNumber, eidNumber, 1, 1, testValue);
                                        bitDataStr += FindDisplayNameForValue(bitDataValue, 1);
                                    }
                                    else
                                    {
                                        Dictionary<string, int> bitDataValue = GetEnumListForBitData(didNumber, eidNumber, 1, 1, testValue);
                                        bitDataStr += FindDisplayNameForValue(bitDataValue, 0);
                                    }

                                    testValue = 7;
                                    if (bitDataInt != 0 && bitDataInt % Convert.ToInt32(Math.Pow(2, testValue)) == 0)
                                    {
                                        bitDataInt -= Convert.ToInt32(Math.Pow(2, testValue));
                                    }

                                    string frameValue = MacroHexMgr.GetSecFrameStringFromHexString(elements[2] + elements[3] + elements[4] + elements[5], MacroMgr.Instance.FrameRate);
                                    value += ", " + bitDataStr + ", " + frameValue;
                                }
                            }
                        }
                        break;

                    // The two bytes are swapped before conversion: for tokens AB CD the string
                    // CDAB is converted. GetDefaultHexValue swaps the default's tokens the same
                    // way, so the two stay consistent. Fewer than two tokens give an empty result.
                    case E_EID.WordValue:                   // 0x47
                        {
                            string[] elements = hexString.Split(' ');
                            string wordValue = string.Empty;
                            if (elements.Length >= 2)
                            {
                                wordValue = MacroHexMgr.GetUInt16StringFromHexString(elements[1] + elements[0]);
                            }
                            value = wordValue;
                        }
                        break;

                    // Two or more tokens give enum names for token 0 from data 0 and token 1 from
                    // data 1, joined by a space; extra tokens are ignored.
                    case E_EID.DualEnumSelect:              // 0xA0
                        {
                            string[] elements = hexString.Split(' ');
                            if (elements.Length >= 2)
                            {
                                Dictionary<string, int> enumMap1 = GetEnumList(didNumber, eidNumber, 0, 0);
                                int intValue1 = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[0]));
                                string displayName1 = FindDisplayNameForValue(enumMap1, intValue1);
                                Dictionary<string, int> enumMap2 = GetEnumList(didNumber, eidNumber, 0, 1);
                                int intValue2 = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(elements[1]));
                                string displayName2 = FindDisplayNameForValue(enumMap2, intValue2);
                                value = displayName1 + " " + displayName2;
                            }
                        }
                        break;

                    // Tokens 0 to 3 form a number, and any tokens after them are rejoined with
                    // single spaces and converted to text. The result is number, comma, text with
                    // no space, and either part can be empty: three or fewer tokens give just a
                    // comma.
                    case E_EID.IndexedString:               // 0x4E6
                        {
                            string[] elements = hexString.Split(' ');
                            string number = string.Empty;
                            string text = string.Empty;
                            if (elements.Length >= 4)
                            {
                                // For AA BB CC DD EE FF the number comes from AABBCCDD and the
                                // text from EE FF.
                                number = MacroHexMgr.GetInt32StringFromHexString(elements[0] + elements[1] + elements[2] + elements[3]);
                            }
                            if (elements.Length > 4)
                            {
                                for (int i = 4; i < elements.Length; i++)
                                {
                                    text += elements[i];
                                    if (i < elements.Length - 1)
                                    {
                                        text += " ";
                                    }
                                }
                                text = MacroHexMgr.GetStringFromHexString(text);
                            }
                            value = number + "," + text;
                        }
                        break;

                    // Only a DID written exactly as 0x1007003, letter case included, is decoded;
                    // any other DID echoes the hex string. The decoded form needs at least 24
                    // tokens: the action in token 1, options in tokens 4 and 5, and two buses in
                    // tokens 16 to 19 and 20 to 23.
                    case E_EID.CopySwapAction:
                        {
                            if (didNumber.Equals("0x1007003"))
                            {
                                string[] elements = hexString.Split(' ');
                                eCopySwapAction action = (eCopySwapAction)Convert.ToInt16(MacroHexMgr.GetUInt16StringFromHexString(elements[1]));
                                // The first four characters of the enum name are dropped; a name
                                // shorter than four characters throws ArgumentOutOfRangeException.
                                string vAction = Convert.ToString(action).Substring(4);

                                Int16 option = Convert.ToInt16(MacroHexMgr.GetUInt16StringFromHexString(elements[4] + elements[5]));
                                string vOptions = "";
                                // Option values 0 to 4 map to fixed texts; any other value leaves
                                // the options text empty.
                                switch (option)
                                {
                                    case 0:
                                        vOptions = "No Action";
                                        break;
                                    case 1:
                                        vOptions = "Far To Near";
                                        break;
                                    case 2:
                                        vOptions = "Near To Far";
                                        break;
                                    case 3:
                                        vOptions = "Near To Far, Far To Near";
                                        break;
                                    case 4:
                                        vOptions = "Far To Far";
                                        break;
                                    default:
                                        break;

                                }
                                eBus from = ((eBus)Convert.ToInt32(MacroHexMgr.GetUInt32StringFromHexString(elements[16] + elements[17] + elements[18] + elements[19])));
                                eBus to = ((eBus)Convert.ToInt32(MacroHexMgr.GetUInt32StringFromHexString(elements[20] + elements[21] + elements[22] + elements[23])));

                                string vFrom = CopySwapParseHelper(from);
                                string vTo = CopySwapParseHelper(to);

                                // The result spans two lines, separated by a newline character.
                                value = $"Action: {vAction}, Options: {vOptions}\nFrom: {vFrom}, To: {vTo}";
                            }
                            else
                            {
                                value = hexString;
                            }

                        }
                        break;

                        // For DIDs whose number contains 0x3e, the bytes hold two text fields
                        // separated by 00: a name whose first character is a format flag, then a
                        // command. Other DIDs echo the hex string.
                        case E_EID.Default2130:
                            {
                                if (didNumber.Contains("0x3e"))
                                {
                                    // Splitting on the text 00 with empty entries removed drops
                                    // the separators, and Trim removes the spaces left at each
                                    // piece's ends. At least two pieces are needed; fewer throw
                                    // IndexOutOfRangeException.
                                    string[] strArr = hexString.Split(new string[] {"00"}, StringSplitOptions.RemoveEmptyEntries);
                                    
                                    for (int i = 0; i < strArr.Length; i++)
                                    {
                                        strArr[i] = strArr[i].Trim();
                                    }

                                    string name = MacroHexMgr.GetStringFromHexString(strArr[0]);
                                    string command = MacroHexMgr.GetStringFromHexString(strArr[1]);

                                    // A leading 0 character in the decoded name means ASCII,
                                    // anything else Hex, and the flag character is then removed;
                                    // an empty decoded name throws at the index.
                                    string format = (name[0] == '0') ? "ASCII" : "Hex";

                                    name = name.Substring(1);
                                    
                                    value = $"Name: {name}, Format: {format}, Command: {command}";
                                }
                                else
                                {
                                    value = hexString;
                                }
                            }
                            break;

                    // EIDs without a layout above are returned as the raw hex string.
                    default:
                        {
                            value = hexString;
                        }
                        break;
                }
            }
            else//If hexString values are Empty check if it null case
            {
                // Only reached for null or empty input; Enum.Parse still runs and throws on an
                // unknown EID.
                E_EID eid = (E_EID)Enum.Parse(typeof(E_EID), eidNumber);

                switch (eid)
                {
                    case E_EID.RemoteGpi:                           // 0x43
                    case E_EID.RemoteGpo:                           // 0x44
                        {
                            // For router-input GPI or GPO DIDs with no bytes, the text is the name
                            // of the DeviceIDs-level enum entry whose value is 99999, with every $
                            // removed, returned at once. Every other EID or DID returns an empty
                            // string.
                            string didString = string.Format("0x{0:X}", (int)E_DID.RouterInput).ToLower();
                            if (didNumber.Contains(didString))
                            {
                                Dictionary<string, int> enumMap = GetEnumListForDifferentSize(didNumber, eidNumber);
                                string displayValue = FindDisplayNameForValue(enumMap, 99999);
                                displayValue = displayValue.Replace("$", "");
                                return displayValue;
                            }
                        }
                        break;
                }
            }

            // Holds the decoded text, or an empty string when no branch set it.
            return value;
        }
        /// <summary>
        /// Rewrites an eBus name for CopySwapAction: the first four characters are dropped and the
        /// rest is spaced into words. With the prefix gone, AuxBus12 becomes Aux 12, ME1Key2
        /// becomes ME 1 Key 2, PGMKey3 becomes PGM Key 3, and names matching no pattern pass
        /// through unchanged.
        /// </summary>
        public string CopySwapParseHelper(eBus bus)
        {
            var str = Convert.ToString(bus).Substring(4);
            // Aux is tested first, so a name containing both Aux and ME takes this branch; its
            // first six characters are replaced by Aux and a space.
            if (str.Contains("Aux"))
            {
                var end = str.Substring(6);
                str = "Aux " + end;
            }
            else if (str.Contains("ME") || str.Contains("PGM"))
            {
                string preKey = "";
                if (str.Contains("ME"))
                {
                    preKey = "ME " + str.Substring(2, 1);
                }
                else
                {
                    preKey = "PGM";
                }
                // The postfix starts at index 3 for both ME and PGM names, so the part before it
                // is three characters in either case, such as ME1 or PGM; a UT postfix keeps what
                // follows its two letters.
                var postKey = str.Substring(3);
                if (postKey.Contains("Key"))
                {
                    postKey = "Key " + postKey.Substring(3);
                }
                else if (postKey.Contains("UT"))
                {
                    postKey = "UT " + postKey.Substring(2);
                }
                str = preKey + " " + postKey;
            }
            else if (str.Contains("EDPM"))
            {
                // Everything from index 11 on becomes the channel text, prefixed EDPM Channel; a
                // name shorter than 11 characters throws ArgumentOutOfRangeException.
                var oldPartMeta = "Channel " + str.Substring(11);
                str = "EDPM " + oldPartMeta;
            }
            return str;
        }
        /// <summary>
        /// Returns the enum map of one Data entry, or null when the DID, payload or data position
        /// is unknown or the entry has no Enum. Takes didNumber before eidNumber, the reverse of
        /// GetDatas; swapping them finds nothing and yields null.
        /// </summary>
        public Dictionary<string, int> GetEnumList(string didNumber, string eidNumber, 
            int payloadIndex, int dataIndex)
        {
            ObservableCollection<MacroEvent_Data> datas = GetDatas(eidNumber, didNumber,
                payloadIndex);
            if (datas != null && datas.Count > dataIndex && datas[dataIndex].EnumSet != null)
            {
                return datas[dataIndex].EnumSet.EnumMap;
            }
            return null;
        }

        /// <summary>
        /// Declared byte size of a Data entry from its totalBytes attribute; 0 when the entry or
        /// attribute is missing, and Convert.ToInt32 throws on non-numeric text.
        /// </summary>
        public int GetDataBufferSize(string didNumber, string eidNumber, 
            int payloadIndex, int dataIndex)
        {
            ObservableCollection<MacroEvent_Data> datas = GetDatas(eidNumber, didNumber,
                payloadIndex);
            if (datas != null && datas.Count > dataIndex &&
                !string.IsNullOrEmpty(datas[dataIndex].TotalBytes))
            {
                return Convert.ToInt32(datas[dataIndex].TotalBytes);
            }
            return 0;
        }

        /// <summary>
        /// The default attribute as an int, or 0 when missing; a default written with a 0x prefix
        /// or a fraction makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public int GetDataDefaultIntValue(string didNumber, string eidNumber,
            int payloadIndex, int dataIndex)
        {
            ObservableCollection<MacroEvent_Data> datas = GetDatas(eidNumber, didNumber,
                payloadIndex);
            if (datas != null && datas.Count > dataIndex &&
                !string.IsNullOrEmpty(datas[dataIndex].DefaultValue))
            {
                return Convert.ToInt32(datas[dataIndex].DefaultValue);
            }
            return 0;
        }

        /// <summary>
        /// Combines the two getters: the default is passed as decimal text, together with the byte
        /// size, to MacroHexMgr.GetHexStringFor. A missing entry gives size 0 and value 0, and the
        /// result is whatever that helper returns for them.
        /// </summary>
        public string GetDataDefaultHexValue(string didNumber, string eidNumber,
            int payloadIndex, int dataIndex)
        {
            int defaultIntValue = GetDataDefaultIntValue(didNumber, eidNumber, payloadIndex, dataIndex);
            int dataSize = GetDataBufferSize(didNumber, eidNumber, payloadIndex, dataIndex);
            return MacroHexMgr.GetHexStringFor(dataSize, defaultIntValue.ToString());
        }

        /// <summary>
        /// Builds the default hex string for an EID and DID by joining per-field defaults from
        /// payload 0 with single spaces, choosing the field count per EID and, for some EIDs, per
        /// DID. Takes eidNumber first. EIDs without a case give an empty string, and Enum.Parse
        /// throws for EID numbers it cannot map.
        /// </summary>
        public string GetDefaultHexValue(string eidNumber, string didNumber)
        {
            E_EID eid = (E_EID)Enum.Parse(typeof(E_EID), eidNumber);
            string value = string.Empty;
            switch (eid)
            {
                case E_EID.RegisterForRemoteInput:              // 0x02
                case E_EID.ReadRemoteState:                     // 0x04
                case E_EID.VideoModeSelect:                     // 0x6C
                case E_EID.AudioChMute:                         // 0x72
                case E_EID.AudioChSelect:                       // 0x74
                case E_EID.AudioChMode:                         // 0x75
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        value = str;
                    }
                    break;

                // MultiRead defaults depend on which known DID text the number contains: one
                // field, three or four. Any other DID gives an empty string, and a DID containing
                // more than one of these texts takes the first check that matches.
                case E_EID.MultiRead:                           // 0x40
                    {
                        string didString = string.Format("0x{0:X}", (int)E_DID.CurrentMethodType_OutputVideo).ToLower();
                        string didString1 = string.Format("0x{0:X}", (int)E_DID.CurrentFormat_OutputVideo).ToLower();
                        string didString2 = string.Format("0x{0:X}", (int)E_DID.MultiviewerCurrentLayout).ToLower();

                        if (didNumber.Contains(didString))
                        {
                            string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                            value = str;
                        }
                        else if (didNumber.Contains(didString1))
                        {
                            string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                            string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                            string str2 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 2);
                            value = str + " " + str1 + " " + str2;
                        }
                        else if (didNumber.Contains(didString2))
                        {
                            string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                            string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                            string str2 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 2);
                            string str3 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 3);
                            value = str + " " + str1 + " " + str2 + " " + str3;
                        }
                    }
                    break;

                // GPI and GPO use data entry 0's default for every DID.
                case E_EID.RemoteGpi:                           // 0x43
                case E_EID.RemoteGpo:                           // 0x44
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        value = str;
                    }
                    break;

                // Either method-type DID gives one field, the format DID three, the layout DID
                // four, and any other DID an empty string.
                case E_EID.PinTrace:                           // 0x41
                    {
                        string didString = string.Format("0x{0:X}", (int)E_DID.CurrentMethodType_OutputVideo).ToLower();
                        string didString1 = string.Format("0x{0:X}", (int)E_DID.CurrentMethodType_OutputVideo1).ToLower();
                        string didString2 = string.Format("0x{0:X}", (int)E_DID.CurrentFormat_OutputVideo).ToLower();
                        string didString3 = string.Format("0x{0:X}", (int)E_DID.MultiviewerCurrentLayout).ToLower();

                        if (didNumber.Contains(didString) || didNumber.Contains(didString1))
                        {
                            string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                            value = str;
                        }
                        else if (didNumber.Contains(didString2))
                        {
                            string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                            string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                            string str2 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 2);
                            value = str + " " + str1 + " " + str2;
                        }
                        else if (didNumber.Contains(didString3))
                        {
                            string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                            string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                            string str2 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 2);
                            string str3 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 3);
                            value = str + " " + str1 + " " + str2 + " " + str3;
                        }
                    }
                    break;

                // Three fields, one for each of the three tokens the decoder reads.
                case E_EID.kEIDBusLinkingChangeLink:           // 0x514
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                        string str2 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 2);
                        value = str + " " + str1 + " " + str2;
                    }
                    break;
                
                // Two fields; the decoder passes the whole joined string to
                // InsertDialogHelper.GetDelayString.
                case E_EID.IsolatedDelay:                         // 0x7C
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                        value = str + " " + str1;
                    }
                    break;

                case E_EID.kEIDBusSourceSelect:                // 0x7E
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                        string str2 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 2);
                        value = str + " " + str1 + " " + str2;
                    }
                    break;

                case E_EID.AudioTrace:                  // 0x70
                case E_EID.AudioChMeter:                // 0x71
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                        value = str + " " + str1;
                    }
                    break;

                // One field; decoded, its first byte is shown as a DeviceIDs-level enum name.
                case E_EID.BaseVideoSource:             // 0x6F
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        value = str;
                    }
                    break;

                case E_EID.AudioBaseVideoSource:        // 0x6B
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                        value = str + " " + str1;
                    }
                    break;

                case E_EID.OutputFormatSelect:          // 0x5E
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                        string didString = string.Format("0x{0:X}", (int)E_DID.MultiviewerCurrentLayout).ToLower();
                        // Two fields, plus a third from data 2 when the DID contains the layout
                        // DID's text.
                        if (!didNumber.Contains(didString))
                        {
                            value = str + " " + str1;
                        }
                        else
                        {
                            string str2 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 2);
                            value = str + " " + str1 + " " + str2;
                        }
                    }
                    break;

                case E_EID.IOFrameInfo:          // 0x6D
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        value = str;
                    }
                    break;

                case E_EID.AncLines:
                case E_EID.CropMulticast:
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        string didString = string.Format("0x{0:X}", (int)E_DID.MultiviewerCurrentLayout).ToLower();

                        // One field, plus data 1's default when the DID contains the layout DID's
                        // text.
                        if (didNumber.Contains(didString))
                        {
                            string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                            value = str + " " + str1;
                        }
                        else
                        {
                            value = str;
                        }
                    }
                    break;

                case E_EID.RtpUrlSelect:                      // 0x10
                    {
                        string didString = string.Format("0x{0:X}", (int)E_DID.MultiviewerCurrentLayout).ToLower();

                        // Same rule for RtpUrlSelect: two fields for DIDs containing the layout
                        // DID's text, one for all others.
                        if (didNumber.Contains(didString))
                        {
                            string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                            string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                            value = str + " " + str1;
                        }
                        else
                        {
                            string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                            value = str;
                        }
                    }
                    break;

                case E_EID.DualEnumSelect:              // 0xA0
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        string str1 = GetDataDefaultHexValue(didNumber, eidNumber, 0, 1);
                        value = str + " " + str1;
                    }
                    break;

                case E_EID.IndexedString:               // 0x4E6
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        value = str;
                    }
                    break;

                case E_EID.WordValue:                   // 0x47
                    {
                        string str = GetDataDefaultHexValue(didNumber, eidNumber, 0, 0);
                        string[] elements = str.Split(' ');
                        // The default's first two tokens are swapped, matching the swap done when
                        // decoding WordValue; tokens after the second are dropped, and a one-token
                        // default is returned unchanged.
                        if (elements.Length >= 2)
                        {
                            value = elements[1] + " " + elements[0];
                        }
                        else
                        {
                            value = str;
                        }
                    }
                    break;

                default:
                    {
                        // EIDs not listed get no default.
                        value = string.Empty;
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// Decodes the built default into display text. An empty default takes the empty-input path
        /// of GetDisplayValueFromHexString, which yields text only for router-input GPI and GPO
        /// DIDs.
        /// </summary>
        public string GetDefaultDisplayValue(string eidNumber, string didNumber)
        {
            string hexString = GetDefaultHexValue(eidNumber, didNumber);
            return GetDisplayValueFromHexString(eidNumber, didNumber, hexString);
        }

        /// <summary>
        /// Enum map attached directly to the DeviceIDs group rather than to a Data entry, or null
        /// when the group or its Enum is missing. BaseVideoSource, AudioBaseVideoSource,
        /// IOFrameInfo and router-input GPI and GPO decoding read it.
        /// </summary>
        public Dictionary<string, int> GetEnumListForDifferentSize(string didNumber, string eidNumber)
        {
            MacroEvent_DeviceIDs temp = FindDeviceIDs(eidNumber, didNumber);
            if (temp != null && temp.EnumSet != null)
            {
                return temp.EnumSet.EnumMap;
            }
            return null;
        }

        /// <summary>
        /// The same group-level Enum, but its name-to-payloadNumber map; names without a
        /// payloadNumber attribute are absent from it.
        /// </summary>
        public Dictionary<string, int> GetEnumPayloadListForDifferentSize(string didNumber, string eidNumber)
        {
            MacroEvent_DeviceIDs temp = FindDeviceIDs(eidNumber, didNumber);
            if (temp != null && temp.EnumSet != null)
            {
                return temp.EnumSet.EnumPayloadMap;
            }
            return null;
        }

        /// <summary>
        /// Byte size of the payload linked to an enum name. payloadNumber is 1-based, so a name
        /// with payloadNumber 2 reads payloads[1].TotalBytes. Returns 0 when the name has no link,
        /// the number exceeds the payload count, or totalBytes is missing.
        /// </summary>
        public int GetEnumPayloadSize(string eidNumber, string didNumber, string enumKey)
        {
            int payloadNumber = GetEnumPayloadNumber(eidNumber, didNumber, enumKey);
            if (payloadNumber != 0)
            {
                ObservableCollection<MacroEvent_Payload> payloads = GetPayloads(eidNumber, didNumber);
                if (payloads != null && payloads.Count >= payloadNumber &&
                    !string.IsNullOrEmpty(payloads[payloadNumber - 1].TotalBytes))
                {
                    return Convert.ToInt32(payloads[payloadNumber - 1].TotalBytes);
                }
            }
            return 0;
        }

        /// <summary>
        /// Number of Data entries in the payload linked to an enum name, using the same 1-based
        /// mapping; 0 when unlinked or out of range.
        /// </summary>
        public int GetNumberOfEnumDatas(string eidNumber, string didNumber, string enumKey)
        {
            int payloadNumber = GetEnumPayloadNumber(eidNumber, didNumber, enumKey);
            if (payloadNumber != 0)
            {
                ObservableCollection<MacroEvent_Payload> payloads = GetPayloads(eidNumber, didNumber);
                if (payloads != null && payloads.Count >= payloadNumber &&
                    payloads[payloadNumber - 1].Datas != null)
                {
                    return payloads[payloadNumber - 1].Datas.Count;
                }
            }
            return 0;
        }

        /// <summary>
        /// Byte size of one Data entry in the enum-linked payload, turning the 1-based
        /// payloadNumber into the zero-based index GetDatas expects.
        /// </summary>
        public int GetEnumDataSize(string eidNumber, string didNumber, string enumKey, int dataIndex)
        {
            int payloadNumber = GetEnumPayloadNumber(eidNumber, didNumber, enumKey);
            if (payloadNumber != 0)
            {
                ObservableCollection<MacroEvent_Data> datas = GetDatas(eidNumber, didNumber, payloadNumber - 1);
                if (datas != null && datas.Count > dataIndex && 
                    !string.IsNullOrEmpty(datas[dataIndex].TotalBytes))
                {
                    return Convert.ToInt32(datas[dataIndex].TotalBytes);
                }
            }
            return 0;
        }

        public int GetEnumPayloadNumber(string eidNumber, string didNumber, string enumKey)
        {
            int payloadNumber = 0;
            Dictionary<string, int> dict = GetEnumPayloadListForDifferentSize(didNumber, eidNumber);
            if (dict != null)
            {
                // TryGetValue leaves payloadNumber at 0 when the name is absent, so 0 means not
                // linked and callers test for it before subtracting one. A payloadNumber of 0
                // written in the XML cannot be told apart from no link.
                dict.TryGetValue(enumKey, out payloadNumber);
            }
            return payloadNumber;
        }

        /// <summary>
        /// Type text of one Data entry in the enum-linked payload, or empty when unlinked or out of
        /// range.
        /// </summary>
        public string GetEnumDataType(string eidNumber, string didNumber, string enumKey, int dataIndex)
        {
            int payloadNumber = GetEnumPayloadNumber(eidNumber, didNumber, enumKey);
            if (payloadNumber != 0)
            {
                ObservableCollection<MacroEvent_Data> datas = GetDatas(eidNumber, didNumber, payloadNumber - 1);
                if (datas != null && datas.Count > dataIndex)
                {
                    return datas[dataIndex].Type;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Default hex string for the whole enum-linked payload: each Data entry's default in
        /// order, joined by single spaces. An unlinked name, or a payload without Data, gives an
        /// empty string.
        /// </summary>
        public string GetEnumDefaultHexValue(string eidNumber, string didNumber, string enumKey)
        {
            string value = string.Empty;
            int payloadNumber = GetEnumPayloadNumber(eidNumber, didNumber, enumKey);
            int count = GetNumberOfEnumDatas(eidNumber, didNumber, enumKey);
            if (payloadNumber != 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        value = GetDataDefaultHexValue(didNumber, eidNumber, payloadNumber - 1, i);
                    }
                    else
                    {
                        value = value + " " + GetDataDefaultHexValue(didNumber, eidNumber, payloadNumber - 1, i);
                    }
                }
            }
            return value;
        }
       
        /// <summary>
        /// Display name of one Data entry in the enum-linked payload, or empty when unlinked or out
        /// of range.
        /// </summary>
        public string GetEnumDataDisplayName(string eidNumber, string didNumber, string enumKey, int dataIndex)
        {
            int payloadNumber = GetEnumPayloadNumber(eidNumber, didNumber, enumKey);
            if (payloadNumber != 0)
            {
                ObservableCollection<MacroEvent_Data> datas = GetDatas(eidNumber, didNumber, payloadNumber - 1);
                if (datas != null && datas.Count > dataIndex)
                {
                    return datas[dataIndex].DisplayName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Minimum from the min attribute, or 0 when missing; since 0 is also a valid minimum, the
        /// result alone cannot show whether the attribute existed.
        /// </summary>
        public int GetDataMinValue(string didNumber, string eidNumber, 
            int payloadIndex, int dataIndex)
        {
            ObservableCollection<MacroEvent_Data> datas = GetDatas(eidNumber, didNumber,
                payloadIndex);
            if (datas != null && datas.Count > dataIndex &&
                !string.IsNullOrEmpty(datas[dataIndex].MinValue))
            {
                return Convert.ToInt32(datas[dataIndex].MinValue);
            }
            return 0;
        }

        /// <summary>
        /// Maximum from the max attribute, or 0 when missing, so an absent maximum reads as 0.
        /// </summary>
        public int GetDataMaxValue(string didNumber, string eidNumber,
            int payloadIndex, int dataIndex)
        {
            ObservableCollection<MacroEvent_Data> datas = GetDatas(eidNumber, didNumber,
                payloadIndex);
            if (datas != null && datas.Count > dataIndex &&
                !string.IsNullOrEmpty(datas[dataIndex].MaxValue))
            {
                return Convert.ToInt32(datas[dataIndex].MaxValue);
            }
            return 0;
        }

        /// <summary>
        /// Type text of a Data entry, or empty when the DID, payload or data position is unknown.
        /// </summary>
        public string GetDataType(string didNumber, string eidNumber,
            int payloadIndex, int dataIndex)
        {
            ObservableCollection<MacroEvent_Data> datas = GetDatas(eidNumber, didNumber,
                payloadIndex);
            if (datas != null && datas.Count > dataIndex)
            {
                return datas[dataIndex].Type;
            }
            return string.Empty;
        }

        /// <summary>
        /// Live BitData list of a Data entry, or null when anything on the path is unknown; takes
        /// eidNumber first, unlike the other positional getters.
        /// </summary>
        public  ObservableCollection<MacroEvent_BitData> GetBitDatas(string eidNumber, string didNumber,
           int payloadIndex, int dataIndex)
        {
            ObservableCollection<MacroEvent_Data> datas = GetDatas(eidNumber, didNumber,
                payloadIndex);
            if (datas != null && datas.Count > dataIndex)
            {
                return datas[dataIndex].BitDatas;
            }
            return null;
        }

        /// <summary>
        /// Enum map of one BitData entry, or null when it is missing; the flag decoders pass the
        /// bit number as bitDataIndex.
        /// </summary>
        public Dictionary<string, int> GetEnumListForBitData(string didNumber, string eidNumber,
            int payloadIndex, int dataIndex, int bitDataIndex)
        {
            ObservableCollection<MacroEvent_BitData> datas = GetBitDatas(eidNumber, didNumber,
                payloadIndex, dataIndex);
            if (datas != null && datas.Count > bitDataIndex && datas[bitDataIndex].EnumSet != null)
            {
                return datas[bitDataIndex].EnumSet.EnumMap;
            }
            return null;
        }


        /// <summary>
        /// Display name of one BitData entry, or empty when anything on the path is unknown.
        /// </summary>
        public string GetBitDataDisplayName(string didNumber, string eidNumber,
            int payloadIndex, int dataIndex, int bitDataIndex)
        {
            ObservableCollection<MacroEvent_BitData> datas = GetBitDatas(eidNumber, didNumber,
                payloadIndex, dataIndex);
            if (datas != null && datas.Count > bitDataIndex)
            {
                return datas[bitDataIndex].DisplayName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Label of one Data entry, used as the field caption in decoded text; empty when anything
        /// on the path is unknown.
        /// </summary>
        public string GetDisplayName(string didNumber, string eidNumber,
            int payloadIndex, int dataIndex)
        {
            ObservableCollection<MacroEvent_Data> datas = GetDatas(eidNumber, didNumber,
                payloadIndex);
            if (datas != null && datas.Count > dataIndex)
            {
                return datas[dataIndex].DisplayName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds selectable items from one Data entry's enum, marking the one whose name equals
        /// selectedEnumString. Runs only when component's runtime type is exactly EidInfo, not a
        /// subclass; otherwise the list is empty. When the entry has no enum, GetEnumList returns
        /// null and the foreach throws NullReferenceException.
        /// </summary>
        public List<MacroEnumData> GetEnumDisplayList(DidInfo didInfo, IComponent component, 
            int payloadIndex, int dataIndex, string selectedEnumString)
        {
            List<MacroEnumData> enumList = new List<MacroEnumData>();            
            if (component.GetType() == typeof(EidInfo))
            {
                foreach (KeyValuePair<string, int> item in GetEnumList(didInfo.Number, component.Number, payloadIndex, dataIndex))
                {
                    if (item.Key == selectedEnumString)
                    {
                        enumList.Add(new MacroEnumData(item.Key, true, item.Value));
                    }
                    else
                    {
                        enumList.Add(new MacroEnumData(item.Key, false, item.Value));
                    }
                }
            }
            return enumList;
        }

        /// <summary>
        /// Maps a selected name back to its number: the Number of the first item whose display name
        /// matches, as text, or an empty string when none does.
        /// </summary>
        public string GetSelectedEnumNum(List<MacroEnumData> enumList, string selectedEnumValue)
        {
            foreach(MacroEnumData enumData in enumList)
            {
                if(enumData.DisplayName == selectedEnumValue)
                {
                    int selectedEnumNum = enumData.Number;
                    return selectedEnumNum.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Joins labels from data entries 0 to 2 of payload 0 with the three values as label0
        /// value, label1 value, label2 value, comma-separated. Label 0 is followed by one space and
        /// labels 1 and 2 by two; missing labels leave just the spacing.
        /// </summary>
        public string GetkEIDBusLinkingChangeLinkDisplayValue(string sourceTableNo, string controlSrcName, string linkedSrcName,
            string didInfoNum, string eidInfoNum)
        {
            string displayValue = string.Empty;

            string srcName = GetDisplayName(didInfoNum, eidInfoNum, 0, 0) + " ";
            string srcNumber = GetDisplayName(didInfoNum, eidInfoNum, 0, 1) + "  ";
            string linkName = GetDisplayName(didInfoNum, eidInfoNum, 0, 2) + "  ";

            displayValue = srcName + sourceTableNo + ", " + srcNumber + controlSrcName + ", " + linkName + linkedSrcName;

            return displayValue;
        }
        #endregion
    }
}
