/*
 * Reads fields out of a macro line that has already been split into hex-text chunks, each getter
 * picking a fixed chunk index and parsing it as base 16. The layout the getters assume is: chunk 0
 * is the macro type, 1 the length, 2–3 a two-chunk ID, 4–5 the value type, transition mode, set
 * type or PAD, 6–9 a four-chunk ID, and 10 onward the data bytes. Chunks 4 and 5 are read by more
 * than one getter, so the caller must pick the getter that fits the macro type. Each getter
 * returns a sentinel when the array is too short. The class also normalises hex data by value type
 * and maps set types to CPL tokens.
 */
using System;
using System.Linq;

using CsLib;
using SharedEnums;

namespace MMS_Master.Pages.Macros
{
    #region Macro Line Manager
    public class MacroLineMgr
    {

        #region Variables 

        /// <summary>
        /// Stores parsed macro line information
        /// </summary>
        MacroLineInfo macroLineInfo = new MacroLineInfo();

        #endregion

        #region Properties 
        /// <summary>
        /// Gets and sets the MacroLine Information
        /// </summary>
        public MacroLineInfo MacroLineInfo
        {
            // Swaps the whole stored object rather than copying fields, so callers holding the old
            // reference no longer see changes made through this property.
            get
            {
                return (macroLineInfo);
            }
            set
            {
                macroLineInfo = value;
            }
        }
        #endregion

        #region Class Methods 
        /// <summary>
        /// Gets the Macro Type for chunks
        /// </summary>
        public E_MacroType GetMacroType(string[] chunks)
        {

            // Chunk 0 holds the macro type as hex text.
            int chunkIdx = 0;

            if (chunks.Length > chunkIdx)
            {
                // "1A" parses to 26, and Convert throws FormatException if the chunk is not valid
                // hex.
                int intValue = Convert.ToInt32(chunks[chunkIdx], 16);
                // Enum.Parse takes the decimal text, so "26" yields the value 26 even if
                // E_MacroType defines no member with that number.
                E_MacroType macroType = (E_MacroType)Enum.Parse(typeof(E_MacroType), Convert.ToString(intValue));
                return macroType;
            }

            // Only an empty array reaches this fallback.
            return E_MacroType.MACRO_UNKNOWN;
        }

        /// <summary>
        /// Gets the DataValue Type
        /// </summary>
        public E_CPLDataType GetValueType(string[] chunks)
        {
            // Chunk 4 is read here as the data type code, the same position that GetTMP and the
            // first half of GetPAD read.
            int chunkIdx = 4;

            if (chunks.Length > chunkIdx)
            {
                int intValue = Convert.ToInt32(chunks[chunkIdx], 16);
                E_CPLDataType valueType = (E_CPLDataType)Enum.Parse(typeof(E_CPLDataType), Convert.ToString(intValue));
                return valueType;
            }

            // Returned when the array has four or fewer chunks.
            return E_CPLDataType.eUndefined;
        }

        /// <summary>
        /// Gets the Length of CPL HexDataString
        /// </summary>
        public int GetLength(string[] chunks)
        {
            int chunkIdx = 1;

            if (chunks.Length > chunkIdx)
            {
                // A length of "10" decodes to 16.
                int intValue = Convert.ToInt32(chunks[chunkIdx], 16);
                return intValue;
            }

            // int.MinValue marks a missing chunk, and the other int getters use the same marker.
            return int.MinValue;
        }

        /// <summary>
        /// Gets the Panel ID
        /// </summary>
        public int GetPID(string[] chunks)
        {
            int chunkIdx = 2;

            if (chunks.Length > chunkIdx)
            {
                // Joins two chunks big-endian before parsing, so "01" and "2C" give "012C", which
                // is 300.
                int intValue = Convert.ToInt32(chunks[chunkIdx] + chunks[chunkIdx + 1], 16);
                return intValue;
            }

            return int.MinValue;
        }

        /// <summary>
        /// Gets the EID
        /// </summary>
        public int GetEID(string[] chunks)
        {
            int chunkIdx = 2;

            if (chunks.Length > chunkIdx)
            {
                // Reads the same two chunks in the same way as GetPID, so both getters return the
                // same number for the same line.
                int intValue = Convert.ToInt32(chunks[chunkIdx] + chunks[chunkIdx + 1], 16);
                return intValue;
            }

            return int.MinValue;
        }

        /// <summary>
        /// Gets the Parameter ID
        /// </summary>
        public int GetDID(string[] chunks)
        {
            int chunkIdx = 6;

            if (chunks.Length > chunkIdx)
            {
                // Joins four chunks into one 32-bit hex number: "00","00","01","00" gives 256.
                // Eight hex digits with the top bit set come back negative, so "FFFFFFFF" gives
                // -1.
                int intValue = Convert.ToInt32(chunks[chunkIdx] + chunks[chunkIdx + 1] + chunks[chunkIdx + 2] + chunks[chunkIdx + 3], 16);
                return intValue;
            }

            return int.MinValue;
        }

        /// <summary>
        /// Gets the PAD
        /// </summary>
        public int GetPAD(string[] chunks)
        {
            int chunkIdx = 4;

            if (chunks.Length > chunkIdx)
            {
                // Joins chunks 4 and 5 as high and low bytes: "00" and "FF" give 255.
                int intValue = Convert.ToInt32(chunks[chunkIdx] + chunks[5], 16);
                return intValue;
            }

            return int.MinValue;
        }

        /// <summary>
        /// Gets the Transition mode
        /// </summary>
        public int GetTMP(string[] chunks)
        {
            int chunkIdx = 4;

            if (chunks.Length > chunkIdx)
            {
                // Uses only chunk 4 as a single byte, unlike GetPAD, which combines it with chunk
                // 5.
                int intValue = Convert.ToInt32(chunks[chunkIdx], 16);
                return intValue;
            }

            return int.MinValue;
        }

        /// <summary>
        /// Gets the set type
        /// </summary>
        public int GetSetType(string[] chunks)
        {
            int chunkIdx = 5;

            if (chunks.Length > chunkIdx)
            {
                // The result is a plain int; callers cast it to E_Cpl2SetType before calling
                // GetCPLTokenForSetType.
                int intValue = Convert.ToInt32(chunks[chunkIdx], 16);
                return intValue;
            }

            return int.MinValue;
        }

        /// <summary>
        /// Gets the value string
        /// </summary>
        public string GetDataValue(string[] chunks)
        {
            // Data bytes start at chunk 10 and run to the end of the array.
            int chunkIdx = 10;

            if (chunks.Length > chunkIdx)
            {
                string dataValue = string.Empty;

                // Rejoins the remaining chunks with single spaces: "3F","80","00","00" gives "3F
                // 80 00 00".
                for (int idx = chunkIdx; idx < chunks.Length; idx++)
                {
                    // A separator is added only once the result is non-empty, so leading empty
                    // chunks leave no leading space.
                    if (string.IsNullOrEmpty(dataValue))
                    {
                        dataValue = chunks[idx];
                    }
                    else
                    {
                        dataValue = dataValue + " " + chunks[idx];
                    }
                }

                return dataValue;
            }

            // A line with no data bytes gives an empty string, not null.
            return string.Empty;
        }

        /// <summary>
        /// Gets the new data value of a specific type
        /// </summary>
        public string GetNewHexDataValue(string hexString, E_CPLDataType valueType)
        {
            // Sends the hex text through a decode step into decimal text and then back through the
            // matching encode step, so the output is the value re-encoded in the format for its
            // type.
            string decString = string.Empty;

            switch (valueType)
            {
                // State values are handled as Int16, and the other grouped cases below likewise
                // share one conversion pair.
                case E_CPLDataType.eInt16:
                case E_CPLDataType.eState:
                    decString = MacroHexMgr.GetInt16StringFromHexString(hexString);
                    return MacroHexMgr.GetHexStringFromInt16String(decString);
                    
                case E_CPLDataType.eInt32:
                    decString = MacroHexMgr.GetInt32StringFromHexString(hexString);
                    return MacroHexMgr.GetHexStringFromInt32String(decString);
                    
                case E_CPLDataType.eUInt16:
                    decString = MacroHexMgr.GetUInt16StringFromHexString(hexString);
                    return MacroHexMgr.GetHexStringFromUInt16String(decString);

                case E_CPLDataType.eUInt32:
                case E_CPLDataType.eBitMask:
                    decString = MacroHexMgr.GetUInt32StringFromHexString(hexString);
                    return MacroHexMgr.GetHexStringFromUInt32String(decString);

                case E_CPLDataType.eFloat:
                case E_CPLDataType.eClock:
                case E_CPLDataType.eDegree:
                case E_CPLDataType.eRevolution:
                case E_CPLDataType.eScreenUnit:
                    decString = MacroHexMgr.GetFloatStringFromHexString(hexString);
                    return MacroHexMgr.GetHexStringFromFloatString(decString);

                case E_CPLDataType.eInt64:
                    decString = MacroHexMgr.GetInt64StringFromHexString(hexString);
                    return MacroHexMgr.GetHexStringFromInt64String(decString);

                case E_CPLDataType.eDouble:
                    decString = MacroHexMgr.GetDoubleStringFromHexString(hexString);
                    return MacroHexMgr.GetHexStringFromDoubleString(decString);

                case E_CPLDataType.eIRE:
                case E_CPLDataType.ePercent:
                case E_CPLDataType.eSPercent:
                    decString = MacroHexMgr.GetPercentStringFromHexString(hexString);
                    return MacroHexMgr.GetHexStringFromPercentString(decString);
            }
            // Types with no case, including eUndefined, come back unchanged.
            return hexString;
        }

        /// <summary>
        /// Convert the CPL set Type value to the appropriate enum value and return it.
        /// </summary>
        /// <param name="eSetType">SetType value from Macro line</param>
        public E_CplToken GetCPLTokenForSetType(E_Cpl2SetType  eSetType)
        {
            // This starting value is always replaced, because the default branch below sets Set.
            E_CplToken eToken = E_CplToken.Unknown;

            switch (eSetType)
            {
                case E_Cpl2SetType.eAbs :
                    eToken = E_CplToken.SetAbs;
                    break;
                case E_Cpl2SetType.eRel :
                        eToken = E_CplToken.SetRel;
                    break;
                case E_Cpl2SetType.eDetent :
                        eToken = E_CplToken.SetDetent;
                    break;
                case E_Cpl2SetType.eDefault:
                        eToken = E_CplToken.SetDefault;
                    break;
                case E_Cpl2SetType.eToggle:
                        eToken = E_CplToken.Toggle;
                    break;
                case E_Cpl2SetType.eFactoryDefault:
                        eToken = E_CplToken.SetFactoryDefault;
                    break;
                case E_Cpl2SetType.eInvalidSet:
                        eToken = E_CplToken.InvalidSet;
                    break;
                // Any set type not listed, including numbers with no enum member, becomes the
                // generic Set token and never Unknown.
                default:
                    eToken = E_CplToken.Set;
                    break;
            }

            return eToken;
        }


        #endregion
    }
    #endregion
}
