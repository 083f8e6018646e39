/*
 * Holds one decoded macro line for display, raising PropertyChanged when the displayed text fields
 * change so a bound UI refreshes. SetNDidAndNPid stores the numeric ids and fills the Did and Pid
 * display text from MacroXmlStructureMgr lookups. Assigning HexDataValue then decodes the raw hex
 * into DataValue, using those ids, ECplToken and ValueType as they stand at that moment. So
 * ECplToken must be set before SetNDidAndNPid, which checks for SetListElement. The ids, token and
 * ValueType must all be set before HexDataValue. OrigMacroLine and MacroLineLength are plain
 * stored values with no notification.
 */
using System;
using System.ComponentModel;
using CplClient;
using Devices;
using MMS_Master.Pages.ImageStore;
using SharedEnums;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// This class represents an interpreted Macro line used to display
    /// Macro information in a UI.
    /// The original macro line value, and the original macro line length are
    /// needed for later processing
    /// </summary>
    public class MacroLineInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The delegate is copied to a local so that a subscriber removed between the null
            // check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public MacroLineInfo()
       	{
        }
        #region data members

        private string lineNumber;
        private string cplToken;
        private string pid;
        private string did;
        private string dataValue;
        private string hexDataValue;
        private string origMacroLine = "";
        private int macroLinelength = 0;
        /// <summary>
        /// Until ECplToken is assigned, the cplToken text field stays null even though the enum
        /// reads Unknown.
        /// </summary>
        private E_CplToken eCplToken = E_CplToken.Unknown;
        /// <summary>
        /// nPid and nDid stay 0 until SetNDidAndNPid runs, because NPid and NDid have no setters.
        /// </summary>
        private int nPid = 0;
        private int nDid = 0;
        private E_CPLDataType valueType;

        #endregion data members

        #region properties

        public string LineNumber
        {
            get { return lineNumber; }
            set
            {
                lineNumber = value;
                OnPropertyChanged("LineNumber");
            }

        }
        public string CplToken
        {
            get { return cplToken; }
            set
            {
                cplToken = value;
                OnPropertyChanged("CplToken");
            }
        }
        public string Pid
        {
            get { return pid; }
            set
            {
                pid = value;
                OnPropertyChanged("Pid");
                
            }
        }
        public string Did
        {
            get { return did; }
            set
            {
                did = value;
                OnPropertyChanged("Did");
            }
        }
        public string DataValue
        {
            get { return dataValue; }
            set
            {
                dataValue = value;
                OnPropertyChanged("DataValue");
            }
        }
        public string OrigMacroLine
        {
            get { return origMacroLine; }
            set { origMacroLine = value; }
        }
        public int MacroLineLength
        {
            get { return macroLinelength; }
            set { macroLinelength = value; }
        }
        /// <summary>
        /// The setter writes the cplToken field directly rather than through CplToken, so no
        /// "CplToken" change notification is raised. The text is the enum member's name, for
        /// example Comment gives "Comment".
        /// </summary>
        public E_CplToken ECplToken
        {
            get { return eCplToken; }
            set
            {
                eCplToken = value;
                cplToken = Convert.ToString(eCplToken);
            }
        }
        public int NPid
        {
            get { return nPid; }
        }
        public int NDid
        {
            get { return nDid; }
        }
        /// <summary>
        /// Raises no notification and changes nothing already displayed; it only affects the next
        /// HexDataValue assignment, which reads it.
        /// </summary>
        public E_CPLDataType ValueType
        {
            get { return valueType; }
            set
            {
                valueType = value;
            }
        }
        /// <summary>
        /// Stores the raw hex and recomputes DataValue on every assignment; DataValue raises the UI
        /// notification, this property does not.
        /// </summary>
        public string HexDataValue
        {
            get { return hexDataValue; }
            set
            {
                hexDataValue = value;
                // The delay case is checked first, so it wins even if a subtype is also registered
                // for these ids.
                if (IsDelayDataValue())
                {
                    DataValue = InsertDialogHelper.GetDelayString(hexDataValue);
                }
                else 
                {
                    // A subtype registered for the (nDid, nPid) pair replaces the generic
                    // type-based decoding below.
                    if (MacroXmlStructureMgr.Instance.IsSubtypeExist(nDid, nPid))
                    {
                        // Spaces are removed before decoding, so "00 00 00 03" becomes "00000003".
                        string val = value.Replace(" ", "");
                        switch (MacroXmlStructureMgr.Instance.GetSubtype(nDid, nPid))
                        {
                            case "LogicalSource":
                                {
                                    // The value is a 1-based source number, so "00000003" gives 3
                                    // and selects logSrc[2]. A value of 0 or one larger than the
                                    // list count makes the indexer throw, and nothing in this
                                    // setter catches it.
                                    int nLSNum = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(val));
                                    System.Collections.ObjectModel.ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> logSrc = SystemResources.Frame.ListCollection.LogicalSources.ItemList as System.Collections.ObjectModel.ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;
                                    DataValue = logSrc[nLSNum - 1].Name;
                                }
                                break;
                            case "Float_Duration":
                            case "UInt32_Duration":
                                // For pid 7026 the hex is parsed as an unsigned 32-bit integer;
                                // every other duration pid is read as a float and passed to
                                // SecFrame.
                                if (NPid == 7026)
                                {
                                    String hexSubtypeValue = HexDataValue.Replace(" ", "");
                                    // AllowHexSpecifier parses bare hex digits without a "0x"
                                    // prefix, so "0000001E" gives 30.
                                    uint uiduration = uint.Parse(hexSubtypeValue, System.Globalization.NumberStyles.AllowHexSpecifier);
                                    String sDuration = SecFrameHelper.GetDurationValueFormatted(uiduration,
                                        (eVideoFrameRate)Enum.ToObject(typeof(eVideoFrameRate), MacroMgr.Instance.FrameRate));
                                    DataValue = sDuration;
                                }
                                else
                                {
                                    String hexSubtypeValue2 = MacroHexMgr.GetFloatStringFromHexString(val);
                                    // MacroMgr.Instance.FrameRate is shared state, so the same hex
                                    // can display differently after the frame rate changes.
                                    eVideoFrameRate frameRate = (eVideoFrameRate)Enum.ToObject(typeof(eVideoFrameRate), MacroMgr.Instance.FrameRate);
                                    SecFrame secFrame = new SecFrame(Convert.ToSingle(hexSubtypeValue2), frameRate);
                                    DataValue = secFrame.ToString();
                                }
                                break;
                            case "Float_Timecode":
                                String hexSubtypeValue1 = MacroHexMgr.GetFloatStringFromHexString(val);
                                // Convert.ToUInt32 rounds the float to the nearest integer with
                                // ties to even, so 12.5 gives 12 and 13.5 gives 14; a negative
                                // value throws.
                                uint uiFrames = Convert.ToUInt32(Convert.ToSingle(hexSubtypeValue1));
                                ushort usFrameRate = Convert.ToUInt16(MacroMgr.Instance.FrameRate);
                                DataValue = MMS_Master.Pages.DevicePages.TimeCodeConverter.GetTimeCodeString(uiFrames, usFrameRate, "", false);
                                break;
                            case "UInt32_Timecode":
                            {
                                // The integer is cast to uint for the converter, so a value with
                                // the high bit set wraps to a large frame count rather than
                                // failing.
                                int nFrames = MacroHexMgr.GetIntFromHexString(val);
                                ushort usFrameRate2 = Convert.ToUInt16(MacroMgr.Instance.FrameRate);
                                DataValue = MMS_Master.Pages.DevicePages.TimeCodeConverter.GetTimeCodeString((uint)nFrames, usFrameRate2, "", false);
                                break;
                            }
                            // An unrecognised subtype leaves DataValue unchanged from its previous
                            // value.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // With no subtype, generic decoding runs; its empty-string result on
                        // failure becomes the displayed value.
                        DataValue = GetDisplayValueFromHexString(valueType, hexDataValue, eCplToken);
                    }
                }
            }
        }
        #endregion properties

        /// <summary>
        /// Both ids must match; the Delay pid alone also makes SetNDidAndNPid show "Insert Delay",
        /// but the delay string is only decoded here with the Unit did.
        /// </summary>
        private bool IsDelayDataValue()
        {
            return NPid == Convert.ToInt32(SharedEnums.E_EID.Delay) &&
                NDid == Convert.ToInt32(SharedEnums.E_DID.Unit);

        }
        /// <summary>
        /// Returns the display text for the hex payload, or String.Empty when the data type has no
        /// case or when decoding throws.
        /// </summary>
        private string GetDisplayValueFromHexString(E_CPLDataType dt, string hexString, E_CplToken eCplToken)
        {
            try
            {
                // Comment payloads are returned untouched, spaces included.
                if (eCplToken == E_CplToken.Comment)
                {
                    return hexString;
                }
                else if (eCplToken == E_CplToken.Event)
                {                    
                   // The did is formatted as lowercase hex with a prefix, so 255 becomes "0xff",
                   // while the pid stays decimal; the event payload lookup is keyed that way.
                   string ndidStr = String.Format("0x{0:X}", nDid).ToLower();
                   string npidStr = Convert.ToString(nPid);
                   return MacroEventPayloadMgr.Instance.GetDisplayValueFromHexString(npidStr, ndidStr, hexString);
                }
                else
                {
                    string retString = String.Empty;
                    // Only string payloads keep their spaces, since a space may be part of the
                    // text.
                    if (dt != E_CPLDataType.eString)
                    {
                        // Strip the hex string spaces
                        hexString = hexString.Replace(" ", "");
                    }

                    // An enumeration name defined for these ids takes precedence over numeric
                    // conversion.
                    string val = MacroXmlStructureMgr.Instance.GetEnumStringFromNDIDNPID(nDid, nPid, hexString);

                    if (!string.IsNullOrEmpty(val))
                        return val;

                    switch (dt)
                    {
                        case E_CPLDataType.eInt16:
                            return MacroHexMgr.GetInt16StringFromHexString(hexString);
                        case E_CPLDataType.eInt32:
                            return MacroHexMgr.GetInt32StringFromHexString(hexString);
                        case E_CPLDataType.eUInt16:
                            return MacroHexMgr.GetUInt16StringFromHexString(hexString);
                        case E_CPLDataType.eUInt32:
                            return MacroHexMgr.GetUInt32StringFromHexString(hexString);
                        case E_CPLDataType.eBool:
                            // Only the exact text "01" is true; "1", "0001" or "FF" all show
                            // false.
                            if (hexString == "01")
                                return "true";
                            else
                                return "false";
                        case E_CPLDataType.eFloat:
                            return MacroHexMgr.GetFloatStringFromHexString(hexString);
                        case E_CPLDataType.eInt64:
                            return MacroHexMgr.GetInt64StringFromHexString(hexString);
                        case E_CPLDataType.eString:
                            return MacroHexMgr.GetStringFromHexString(hexString);
                        case E_CPLDataType.eDouble:
                            return MacroHexMgr.GetDoubleStringFromHexString(hexString);
                        // State values are shown as signed 16-bit numbers.
                        case E_CPLDataType.eState:
                            retString = MacroHexMgr.GetInt16StringFromHexString(hexString);
                            return retString;
                            
                        case E_CPLDataType.eBitMask:
                            return MacroHexMgr.GetUInt32StringFromHexString(hexString);
                        case E_CPLDataType.eClock:
                            retString = MacroHexMgr.GetFloatStringFromHexString(hexString);
                            // The clock, degree, IRE and percent cases append a unit word after
                            // the converted number; revolution and screen units append nothing.
                            return retString + " pixel";
                        case E_CPLDataType.eDegree:
                            retString = MacroHexMgr.GetFloatStringFromHexString(hexString);
                            return retString + " degrees";
                        case E_CPLDataType.eIRE:
                            retString = MacroHexMgr.GetPercentStringFromHexString(hexString);
                            return retString + " IRE";
                        case E_CPLDataType.ePercent:
                            retString = MacroHexMgr.GetPercentStringFromHexString(hexString);
                            return retString + " percent";
                        case E_CPLDataType.eRevolution:
                            retString = MacroHexMgr.GetFloatStringFromHexString(hexString);
                            return retString;
                        case E_CPLDataType.eScreenUnit:
                            retString = MacroHexMgr.GetFloatStringFromHexString(hexString);
                            return retString;
                        case E_CPLDataType.eSPercent:
                            retString = MacroHexMgr.GetPercentStringFromHexString(hexString);
                            return retString + " percent";

                        // Undefined data keeps its stripped hex after the label, for example
                        // "Undefined: 00FF".
                        case E_CPLDataType.eUndefined:
                            string result = "Undefined: ";
                            result += hexString;
                            return result;

                        case E_CPLDataType.eByteArray:
                            return hexString;

                        // An unlisted data type leaves the switch and ends up returning
                        // String.Empty.
                        default:
                            break;
                    }
                }
            }
            catch (Exception exUnhandled)
            {
                // Exceptions are logged and swallowed, so the caller always gets a string and
                // never an exception.
                LogNut.LogManager.LogException(exUnhandled);
             }
            return String.Empty;
        }

        /// <summary>
        /// Stores both numeric ids and sets the Did and Pid display text; the did is handled first,
        /// then the pid.
        /// </summary>
        public void SetNDidAndNPid(int nDid, int nPID)
        {
            this.nDid = nDid;
            // Int32.MinValue marks an absent id. Here the field is cleared directly, so no "Did"
            // notification is raised.
            if (nDid == Int32.MinValue)
            {
                did = string.Empty;
            }
            else if (ECplToken == E_CplToken.SetListElement)
            {
                // List elements show no did text at all.
                Did = string.Empty;
            }
            else
            {
                // The display-name lookup is keyed by lowercase hex, so 4096 becomes "0x1000".
                string ndidStr = String.Format("0x{0:X}", nDid).ToLower();
                Did = MacroXmlStructureMgr.Instance.GetDidDisplayName(ndidStr);
            }
            nPid = nPID;
            // An absent pid clears the text through the property, unlike the did branch above.
            if (nPid == Int32.MinValue)
                Pid = string.Empty;
            else if (nPid == Convert.ToInt32(SharedEnums.E_EID.Delay))
            {
                // The Delay pid is checked before the token and regardless of the did, so it
                // always shows "Insert Delay".
                Pid = "Insert Delay";
            }
            else if (ECplToken == E_CplToken.SetListElement)
            {
                // Only three list ids get a name; any other list id leaves Pid holding its
                // previous text.
                if (nPid == Convert.ToInt32(SharedEnums.E_LID.SourceAlias))
                {
                    Pid = "Source Alias Names";
                }
                else if (nPid == Convert.ToInt32(SharedEnums.E_LID.RuleSource))
                {
                    Pid = "Source Rules";
                }
                else if (nPid == Convert.ToInt32(SharedEnums.E_LID.RuleSrcPtn))
                {
                    Pid = "Source Rules Pattern";
                }
            }
            else
            {
                // Component names are looked up by decimal pid together with the lowercase hex
                // did.
                string ndidStr = String.Format("0x{0:X}", nDid).ToLower();
                 Pid = MacroXmlStructureMgr.Instance.GetComponentDisplayName(Convert.ToString(nPid), ndidStr);
            }

        }
    }
}
