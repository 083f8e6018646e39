/*
 * Converts macro parameter values between their display text and space-separated hexadecimal byte
 * strings such as "3F C0 00 00". GetHexStringFromDisplayValue picks a path by data type and, for
 * numeric types, by the component's sub-type. Most values then go to
 * GetHexStringFromDisplayValueEx1, which switches to one of the per-type encoders. Each encoder
 * writes the value most significant digit first and groups it into byte pairs with
 * InsertSpaceForHexData, while each decoder strips those spaces with RemoveSpaceForHexData before
 * parsing. Float-based types keep raw IEEE 754 bits, percent types store the value divided by 100,
 * and most helpers log exceptions and return an empty string.
 */
#region Using directives

using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Pages.DevicePages;
using SharedEnums;
using MMS_Master.Pages.ImageStore;
using SourceDispItem = Devices.ListSrcAliasNames.SourceDispItem;


#endregion

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Holds no state: every member is static, so the conversions can be called from anywhere
    /// without an instance.
    /// </summary>
    public class MacroHexMgr
    {
		/// <summary>
		/// Both fields sit at offset 0, so writing the double and reading the ulong (or the
		/// reverse) gives the raw 64-bit IEEE 754 pattern without any numeric conversion, e.g. 1.0
		/// reads back as 0x3FF0000000000000.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
		private struct Double2ulong
		{
			[System.Runtime.InteropServices.FieldOffset(0)]
			public Double d;
			[System.Runtime.InteropServices.FieldOffset(0)]
			public ulong ul;
		}

	    /// <summary>
	    /// Encodes a display value for the given data type and returns the spaced hex string, or an
	    /// empty string when no branch produces a value. The eBool, eState and eString types, and
	    /// numeric types without sub-type data, go straight to GetHexStringFromDisplayValueEx1 with
	    /// SetAbs. Numeric types with a known sub-type are handled here, and the duration and
	    /// timecode sub-types return directly instead of breaking.
	    /// </summary>
	    public static string GetHexStringFromDisplayValue(E_CPLDataType valueType, string displayValue, string hexValue, E_CplToken eCplToken,
		                                                  int nPID, int nDID, IComponent iComponent)
	    {
			string strValue = string.Empty;
		    switch (valueType)
		    {
				case E_CPLDataType.eBool:
					strValue = GetHexStringFromDisplayValueEx1(valueType, displayValue, E_CplToken.SetAbs, nPID, nDID, iComponent);
				    break;
				case E_CPLDataType.eState:
					strValue = GetHexStringFromDisplayValueEx1(valueType, displayValue, E_CplToken.SetAbs, nPID, nDID, iComponent);
				    break;
				case E_CPLDataType.eString:
					strValue = GetHexStringFromDisplayValueEx1(valueType, displayValue, E_CplToken.SetAbs, nPID, nDID, iComponent);
				    break;
				case E_CPLDataType.eInt16:
				case E_CPLDataType.eInt32:
				case E_CPLDataType.eUInt16:
				case E_CPLDataType.eUInt32:
				case E_CPLDataType.eFloat:
				case E_CPLDataType.eInt64:
				case E_CPLDataType.eDouble:
				case E_CPLDataType.eClock:
				case E_CPLDataType.eDegree:
				case E_CPLDataType.eIRE:
				case E_CPLDataType.ePercent:
				case E_CPLDataType.eRevolution:
				case E_CPLDataType.eScreenUnit:
				case E_CPLDataType.eSPercent:
				    // Sub-type data decides whether the number is a source reference, a duration
				    // or a timecode; any sub-type not matched below leaves strValue empty.
				    if (InsertIntDialogBoxModel.IsSubTypeDataExist(iComponent))
				    {
				        switch (InsertIntDialogBoxModel.GetSubTypeFromIComponent(iComponent))
				        {
							// Uses the incoming hexValue rather than displayValue. For example,
							// hexValue "00 00 00 05" parses to 5, and if a logical source has
							// SourceAliasID 5 then "5" is encoded. If no source matches, the
							// result stays empty.
							case "LogicalSource":
							    {
							        int frameStoreAliasId = 0;
									ObservableCollection<SourceDispItem> LogicalSources =
										SystemResources.Frame.ListCollection.LogicalSources.ItemList as
										ObservableCollection<SourceDispItem>;

							        // The loop stops at the first matching alias ID, so duplicates
							        // after it are never looked at.
							        foreach (SourceDispItem logicalSource in LogicalSources)
							        {
                                        if (logicalSource.SourceAliasID == MacroHexMgr.GetIntFromHexString(hexValue))
										{
                                            frameStoreAliasId = logicalSource.SourceAliasID;
											strValue = GetHexStringFromDisplayValueEx1(valueType, frameStoreAliasId.ToString(), E_CplToken.SetAbs, nPID, nDID, iComponent);
                                            break;
                                        }
                                    }
                                }
								break;
							case "Float_Duration":
							case "UInt32_Duration":
                                // The Store_Duration parameter takes its bytes from
                                // EditLineModel.Instance.HexValue and ignores displayValue
                                // entirely.
                                if (nPID == Convert.ToInt32(E_PID.Store_Duration))
								{
									#region EDL Edit window timing fields
									return EditLineModel.Instance.HexValue;
									#endregion EDL Edit window timing fields
                                }
                                else
								{
									#region Timing fields : MCS/EDL , MERC/Macro Editor etc
                                    float durationInSec = SecFrameHelper.SecFrameSecondToSingle(displayValue, (eVideoFrameRate)Enum.ToObject(typeof(eVideoFrameRate), MacroMgr.Instance.FrameRate));
                                    //Fill values in MacroHexMgr.GetHexStringFromFloatString
                                    return GetHexStringFromFloatString(durationInSec.ToString());
									#endregion Timing fields : MCS/EDL , MERC/Macro Editor etc
								}
							case "Float_Timecode":
								// Both timecode sub-types convert the text with the macro frame
								// rate. This one stores the result as float bits, while
								// UInt32_Timecode below stores it as a signed 32-bit integer.
								return GetHexStringFromFloatString(TimeCodeConverter.GetTimeCodeFromString(displayValue, Convert.ToInt32(MacroMgr.Instance.FrameRate), false).ToString());
							case "UInt32_Timecode":
                                return GetHexStringFromInt32String(TimeCodeConverter.GetTimeCodeFromString(displayValue, Convert.ToInt32(MacroMgr.Instance.FrameRate), false).ToString());
				        }
				    }
				    else
				    {
						strValue = GetHexStringFromDisplayValueEx1(valueType, displayValue, E_CplToken.SetAbs, nPID, nDID, iComponent);
				    }
				    break;
		    }

			return strValue;
	    }

		/// <summary>
		/// Encodes valueString for data type dt. A Comment token returns the text unchanged, an
		/// Event token returns empty, and any other token converts by type. Unknown types and any
		/// exception give an empty string.
		/// </summary>
		static string GetHexStringFromDisplayValueEx1(E_CPLDataType dt, string valueString, E_CplToken eCplToken, int nPID,
			                                          int nDID, IComponent component)
		{
			try
			{
				if (eCplToken == E_CplToken.Comment)
				{
					return valueString;
				}
				else if (eCplToken == E_CplToken.Event)
				{
					return string.Empty;
				}
				else
				{
					string returnString = string.Empty;
                    // The enum hex is fetched for every type. eBool and eState return it as is,
                    // and when the component carries PID enum data it also replaces valueString,
                    // so the enum's integer is encoded instead of the display text.
                    string strHexString = MacroXmlStructureMgr.Instance.GetEnumHexFromNDIDNPID(nDID, nPID, dt, valueString);
			        if (InsertIntDialogBoxModel.IsPIDEnumDataExist(component))
			        {
                        // Example: an enum hex of "00 00 00 03" turns valueString into "3", which
                        // the numeric cases below then encode at their own width.
                        valueString = GetIntFromHexString(strHexString).ToString();
			        }
			        switch (dt)
					{
						case E_CPLDataType.eInt16:
							return GetHexStringFromInt16String(valueString);
						case E_CPLDataType.eInt32:
							return GetHexStringFromInt32String(valueString);
						case E_CPLDataType.eUInt16:
							return GetHexStringFromUInt16String(valueString);
						case E_CPLDataType.eUInt32:
								return GetHexStringFromUInt32String(valueString);
						case E_CPLDataType.eBool:
								return strHexString;
						case E_CPLDataType.eFloat:
								return GetHexStringFromFloatString(valueString);
						case E_CPLDataType.eInt64:
							return GetHexStringFromInt64String(valueString);
						case E_CPLDataType.eString:
							return GetHexStringFromString(valueString);
						case E_CPLDataType.eDouble:
							return GetHexStringFromDoubleString(valueString);
						case E_CPLDataType.eState:
								return strHexString;
						// A bit mask is encoded like an unsigned 32-bit number, so "255" becomes
						// "00 00 00 FF".
						case E_CPLDataType.eBitMask:
							return GetHexStringFromUInt32String(valueString);
						case E_CPLDataType.eClock:
							//in this case HexString ==floatString and vice-versa
							returnString = GetHexStringFromDegreeString(valueString);
							return returnString;
						case E_CPLDataType.eDegree:
							//in this case HexString ==floatString and vice-versa
							returnString = GetHexStringFromDegreeString(valueString);
							return returnString;
						case E_CPLDataType.eIRE:
							//in this case HexString ==floatString and vice-versa
							returnString = GetHexStringFromPercentString(valueString);
							return returnString;
						case E_CPLDataType.ePercent:
							//in this case HexString ==floatString and vice-versa
							returnString = GetHexStringFromPercentString(valueString);
							return returnString;
						case E_CPLDataType.eRevolution:
							//in this case HexString ==floatString and vice-versa
							returnString = GetHexStringFromFloatString(valueString);
							return returnString;
						case E_CPLDataType.eScreenUnit:
							//in this case HexString ==floatString and vice-versa
							returnString = GetHexStringFromFloatString(valueString);
							return returnString;
						case E_CPLDataType.eSPercent:
							//in this case HexString ==floatString and vice-versa
							returnString = GetHexStringFromPercentString(valueString);
							return returnString;
						case E_CPLDataType.eUndefined:
							// Undefined and byte-array values are taken to be hex text already and
							// are returned unchanged.
							return valueString;
						case E_CPLDataType.eByteArray:
							return valueString;
						default:
							break;
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
			return string.Empty;
		}

        //Get Global Coordinates  from HEX string
        public static uint GetUIntFromHexString(string hexString)
        {
            // Unlike most helpers here, neither this method nor GetIntFromHexString catches
            // exceptions, so bad or overlong input throws to the caller.
            hexString = RemoveSpaceForHexData(hexString);
            return UInt32.Parse(hexString, NumberStyles.AllowHexSpecifier);
        }

        //Get Global Coordinates  from HEX string
        public static int GetIntFromHexString(string hexString)
        {
            hexString = RemoveSpaceForHexData(hexString);
            // Convert.ToInt32 with base 16 reads eight digits as a two's complement value, so "FF
            // FF FF FF" returns -1 instead of overflowing.
            return Convert.ToInt32(hexString, 16);
        }

        /// <summary>
        /// Stores a decimal string as the bit pattern of a 32-bit float. Example: "1.5" becomes
        /// 0x3FC00000, which is returned as "3F C0 00 00".
        /// </summary>
        public static string GetHexStringFromFloatString(string fString)
        {
            try
            {
                string str = fString;

                //for .NET framework 2.0 we do the same job through the following two line.
                double dbVal = Convert.ToDouble(str);
                // Narrowing to float sets the stored precision to single, so digits beyond about
                // seven significant places are lost.
                float savedVal = (float)dbVal;

                byte[] byteArray = BitConverter.GetBytes(savedVal);
                // GetBytes and ToInt32 use the same byte order, so castedInt holds the float's
                // bits exactly and X8 prints them most significant byte first on any platform.
                int castedInt = BitConverter.ToInt32(byteArray, 0);
                string hexStr = string.Format("{0:X8}", castedInt);

                return InsertSpaceForHexData(hexStr);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same encoding as GetHexStringFromFloatString, except that only the first space-separated
        /// token is parsed, so a trailing unit is ignored.
        /// </summary>
        public static string GetHexStringFromDegreeString(string fString)
        {
            try
            {
                string[] split = fString.Split(' ');

                string str = split[0];

                //for .NET framework 2.0 we do the same job through the following two line.
                double dbVal = Convert.ToDouble(str);
                float savedVal = (float)dbVal;

                byte[] byteArray = BitConverter.GetBytes(savedVal);
                int castedInt = BitConverter.ToInt32(byteArray, 0);

                string hexStr = string.Format("{0:X8}", castedInt);
                return InsertSpaceForHexData(hexStr);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Example: "50 %" splits to "50", is divided by 100 to 0.5f and encodes as "3F 00 00 00".
        /// GetPercentStringFromHexString reverses it.
        /// </summary>
        public static string GetHexStringFromPercentString(string fString)
        {
            try
            {
                string[] split = fString.Split(' ');

                string str = split[0];

                //for .NET framework 2.0 we do the same job through the following two line.
                double dbVal = Convert.ToDouble(str);
                float savedVal = (float)dbVal / 100;

                byte[] byteArray = BitConverter.GetBytes(savedVal);
                int castedInt = BitConverter.ToInt32(byteArray, 0);

                string hexStr = string.Format("{0:X8}", castedInt);
                return InsertSpaceForHexData(hexStr);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads up to eight hex digits as float bits and prints seven decimals in the current
        /// culture, e.g. "3F C0 00 00" gives "1.5000000".
        /// </summary>
        public static string GetFloatStringFromHexString(string hexString)
        {
            try
            {
                hexString = RemoveSpaceForHexData(hexString);

                UInt32 castedUint = UInt32.Parse(hexString, NumberStyles.AllowHexSpecifier);
                byte[] byteArray = BitConverter.GetBytes(castedUint);
                float floatValue= BitConverter.ToSingle(byteArray, 0);

                return floatValue.ToString("0.0000000");
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetPercentStringFromHexString(string hexString)
        {
            try
            {
                hexString = RemoveSpaceForHexData(hexString);

                UInt32 castedUint = UInt32.Parse(hexString, NumberStyles.AllowHexSpecifier);
                byte[] byteArray = BitConverter.GetBytes(castedUint);
                float floatValue = BitConverter.ToSingle(byteArray, 0);

                // Multiplies by 100 to undo the division done when percent values are encoded, so
                // "3F 00 00 00" gives "50.0000000".
                floatValue *= 100;

                return floatValue.ToString("0.0000000");
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetInt32StringFromHexString(string hexString)
        {
            try
            {
                hexString = RemoveSpaceForHexData(hexString);

                // HexNumber parses as two's complement, so "FF FF FF FF" gives "-1". More than
                // eight digits overflows, and the caught exception returns empty.
                int int32 = Int32.Parse(hexString, NumberStyles.HexNumber);
                return int32.ToString();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetHexStringFromInt32String(string decimalNumber)
        {
            try
            {
                int int32 = Int32.Parse(decimalNumber);
                // X8 on a negative int prints its two's complement, so "-1" gives "FF FF FF FF"
                // and "255" gives "00 00 00 FF".
                string hexStr = string.Format("{0:X8}", int32);

                return InsertSpaceForHexData(hexStr);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetInt64StringFromHexString(string hexString)
        {
            try
            {
                hexString = RemoveSpaceForHexData(hexString);

                long longNumber = Int64.Parse(hexString, NumberStyles.HexNumber);
                return longNumber.ToString();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetHexStringFromInt64String(string decimalNumber)
        {
            try
            {
                long longNumber = Int64.Parse(decimalNumber);
                // X16 always pads to sixteen digits, giving eight byte groups.
                string hexStr = string.Format("{0:X16}", longNumber);

                return InsertSpaceForHexData(hexStr);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetInt16StringFromHexString(string hexString)
        {
            try
            {
                hexString = RemoveSpaceForHexData(hexString);
                // Four digits are read as a signed short, so "FF FF" returns "-1".
                short short16 = Int16.Parse(hexString, NumberStyles.HexNumber);
                return short16.ToString();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetHexStringFromInt16String(string decimalNumber)
        {
            try
            {
                short short16 = Int16.Parse(decimalNumber);
                // X4 prints a negative short as its own 16-bit pattern, so "-1" gives "FF FF";
                // text outside -32768..32767 throws and returns empty.
                string hexStr = string.Format("{0:X4}", short16);

                return InsertSpaceForHexData(hexStr);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetUInt32StringFromHexString(string hexString)
        {
            try
            {
                hexString = RemoveSpaceForHexData(hexString);

                // Only non-negative values come back; "FF FF FF FF" yields "4294967295".
                uint unit32 = UInt32.Parse(hexString, NumberStyles.HexNumber);
                return unit32.ToString();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetHexStringFromUInt32String(string decimalNumber)
        {
            try
            {
                uint uint32 = UInt32.Parse(decimalNumber);
                string hexStr = string.Format("{0:X8}", uint32);

                return InsertSpaceForHexData(hexStr);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Takes a number that is already parsed, so only the formatting step can fail here.
        /// </summary>
        public static string GetHexStringFromUInt32Number(uint number)
        {
            try
            {
                string hexStr = string.Format("{0:X8}", number);

                return InsertSpaceForHexData(hexStr);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetUInt16StringFromHexString(string hexString)
        {
            try
            {
                hexString = RemoveSpaceForHexData(hexString);

                // More than four hex digits overflows a ushort and returns empty.
                ushort unit16 = UInt16.Parse(hexString, NumberStyles.HexNumber);
                return unit16.ToString();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetHexStringFromUInt16String(string decimalNumber)
        {
            try
            {
                ushort uint16 = UInt16.Parse(decimalNumber);
                string hexStr = string.Format("{0:X4}", uint16);

                return InsertSpaceForHexData(hexStr);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

		/// <summary>
		/// Reads sixteen hex digits into the overlapping struct and prints the double they encode,
		/// e.g. "3F F0 00 00 00 00 00 00" gives "1.0000000".
		/// </summary>
		public static string GetDoubleStringFromHexString(string hexString)
		{
			try
			{
				hexString = RemoveSpaceForHexData(hexString);

				Double2ulong dul;
				dul = new Double2ulong();
				dul.ul = UInt64.Parse(hexString, NumberStyles.AllowHexSpecifier);

				string newStr = dul.d.ToString("0.0000000");

				return newStr;
			}
			catch (System.Exception ex)
			{
				LogManager.LogException(ex);
				return string.Empty;
			}
		}

		public static string GetHexStringFromDoubleString(string decimalNumber)
		{
			try
			{
				// Writing d and reading ul yields the double's raw bits, so "1" encodes as "3F F0
				// 00 00 00 00 00 00".
				Double2ulong dul = new Double2ulong();
				dul.d = Convert.ToDouble(decimalNumber);
				string hexStr = dul.ul.ToString("X16");
				return InsertSpaceForHexData(hexStr);
			}
			catch (System.Exception ex)
			{
				LogManager.LogException(ex);
				return string.Empty;
			}
		}

        /// <summary>
        /// Reads each space-separated token as a hex code point, e.g. "48 69 00" becomes "Hi". A
        /// failed token anywhere makes the whole result empty.
        /// </summary>
        public static string GetStringFromHexString(string hexString)
        {
            try
            {
                string strReturn = string.Empty;
                string[] strArrNumbers = hexString.Split(' ');
                foreach (var strItem in strArrNumbers)
                {
                    int iValue = Convert.ToInt32(strItem, 16);
                    string str = System.Char.ConvertFromUtf32(iValue);

                    // NUL characters are dropped, which removes the terminator that
                    // GetHexStringFromString appends.
                    if (str != "\0")
                        strReturn += str;
                }

                return strReturn;
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetHexStringFromString(string myString)
        {
            try
            {
                // Appends a NUL terminator before encoding, so "Hi" becomes "48 69 00". ASCII
                // encoding replaces characters above 0x7F with "?".
                myString += "\0";
                // BitConverter.ToString joins bytes with dashes, and the dashes are swapped for
                // spaces to match the format of the other encoders.
                string str = BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(myString));
                return str.Replace("-", " ");
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Adds a space after every second character except the last, so "3FC00000" becomes "3F C0
        /// 00 00". With an odd length the last group holds one character, as in "AB C", and empty
        /// input returns empty.
        /// </summary>
        public static string InsertSpaceForHexData(string hexString)
        {
            try
            {
                int i = 0;
                string newStr = string.Empty;
                foreach (char ch in hexString)
                {
                    newStr += ch;

                    if (i % 2 == 1 && i != hexString.Length - 1)
                        newStr += " ";

                    i++;
                }

                return newStr;
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetHexStringFromByteString(string byteString)
        {
            try
            {
                // Accepts only 0..255, so "255" gives "FF" and "256" returns empty.
                byte byteValue = byte.Parse(byteString);
                string hexStr = string.Format("{0:X2}", byteValue);

                return InsertSpaceForHexData(hexStr);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        public static string GetByteStringFromHexString(string hexString)
        {
            try
            {
                hexString = RemoveSpaceForHexData(hexString);

                byte byteValue = byte.Parse(hexString, NumberStyles.HexNumber);
                return byteValue.ToString();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Chooses the encoder by byte width: 1 is an unsigned byte, 2 and 4 are signed integers, 3
        /// uses Get3BytesHexString. Any other width returns empty.
        /// </summary>
        public static string GetHexStringFor(int numberOfBytes, string value)
        {
            try
            {
                switch (numberOfBytes)
                {
                    case 1:
                        return GetHexStringFromByteString(value);
                    case 2:
                        return GetHexStringFromInt16String(value);
                    case 3:
                        return Get3BytesHexString(value);
                    case 4:
                        return GetHexStringFromInt32String(value);
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return string.Empty;
        }

        public static string RemoveSpaceForHexData(string hexString)
        {
            try
            {
                // Removes only plain spaces. A null input throws inside Replace and comes back as
                // an empty string, which the parsing callers then reject.
                return hexString.Replace(" ", "");
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// Decodes the float first and passes it with the frame rate to SecFrame for display. There
        /// is no catch here, so an empty float string makes Convert.ToSingle throw to the caller.
        /// </summary>
        public static string GetSecFrameStringFromHexString(string hexString, eVideoFrameRate currentFrameRate)
        {
            string floatStr = MacroHexMgr.GetFloatStringFromHexString(hexString);

            CplClient.SecFrame sec = new CplClient.SecFrame(Convert.ToSingle(floatStr), currentFrameRate);
            return sec.ToString();
            
        }

        public static string GetTimeCodeStringFromHexString(string hexString, eVideoFrameRate currentFrameRate)
        {
            string floatStr = MacroHexMgr.GetFloatStringFromHexString(hexString);

            // The float frame count is rounded to the nearest whole number by Convert.ToUInt32. A
            // negative value throws OverflowException.
            uint framestore = Convert.ToUInt32(Convert.ToSingle(floatStr));
            // The frame rate enum is passed on as its numeric value.
            UInt16 fr = Convert.ToUInt16(currentFrameRate);

            return TimeCodeConverter.GetTimeCodeString(framestore, fr, "", false);
        }

        /// <summary>
        /// Mirrors GetTimeCodeStringFromHexString: the parsed timecode is stored as float bits, the
        /// same layout as the Float_Timecode sub-type.
        /// </summary>
        public static string GetHexStringFromTimeCodeString(string timeCodeString, eVideoFrameRate currentFrameRate)
        {
            return MacroHexMgr.GetHexStringFromFloatString(
                        TimeCodeConverter.GetTimeCodeFromString(timeCodeString, (int)currentFrameRate, false).ToString());
        }

        /// <summary>
        /// Joins numberOfBytes tokens starting at startByteIndex and decodes them as an unsigned
        /// value. Example: "00 12 34 56" with start 1 and count 2 joins "1234" and returns "4660".
        /// Widths other than 1, 2 and 4, or an index past the end, return empty.
        /// </summary>
        public static string GetValueStringFromEIDHexString(int startByteIndex, int numberOfBytes, string strValue)
        {
            try
            {
                string[] strArrNumbers = strValue.Split(' ');
                string strHexString = string.Empty;
                for (int i = startByteIndex; i < startByteIndex + numberOfBytes; i++)
                {
                    strHexString += strArrNumbers[i];
                }

                switch (numberOfBytes)
                {
                    case 1:
                        return GetByteStringFromHexString(strHexString);
                    case 2:
                        return GetUInt16StringFromHexString(strHexString);
                    case 4:
                        return GetUInt32StringFromHexString(strHexString);
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return string.Empty;
        }

        public static string Get3BytesHexString(string decimalNumber)
        {
            try
            {
                int int24 = Int32.Parse(decimalNumber);
                // X6 is only a minimum width, so values above 0xFFFFFF or below zero print eight
                // digits and four groups; 4660 gives "00 12 34".
                string hexStr = string.Format("{0:X6}", int24);

                return InsertSpaceForHexData(hexStr);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                return string.Empty;
            }
        }
    }
}
