/*
 * Translates packed priority words into keyer and channel labels. A 32-bit priority value holds
 * eight 4-bit slots, with slot 1 in the lowest bits and slot 8 in the highest. Convert turns
 * values[1] into a 32-character binary string with DecimalToBase and passes the four characters of
 * the requested slot to StringToChannel. The static helpers IntToKeyer, IntToChannel and
 * IntToKeyerIndex extract the same nibble arithmetically with masks and shifts. Codes 0 to 7 map
 * to K1–K8 or CH1–CH8, and the CH5–CH8 labels come from the localization document.
 */
using System;
using System.Windows.Data;
using Devices;
using LogNut;
using System.Windows;
using MMS_Master.Localization;

namespace MMS_Master.Pages
{
    public class KeyPriorityConverter : IMultiValueConverter
    {
        #region IMultiValueConverter 成员
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // In the designer the binding has no data, so a fixed keyer label is shown as a
                // preview.
                if (SystemResources.IsInDesignMode)
                {
                    return KeyerLabel.K1;
                }
                foreach (var item in values)
                {
                    if (item == null || item == DependencyProperty.UnsetValue)
                    {
                        return System.Windows.Data.Binding.DoNothing;
                    }
                }
                // values[1] must be boxed as uint; any other type makes `as uint?` null and shows
                // an empty string. values[0] is only checked for null or unset above.
                uint? value = values[1] as uint?;
                if (value == null)
                    return "";
                // The string is always 32 characters with index 0 as the most significant bit, so
                // slot n starts at character 32 - 4n.
                string strInt32 = DecimalToBase(value.Value);
                switch ((string)parameter)
                {
                    // EDPM_P1 takes characters 28–31, the lowest nibble. For value 33 (0x21),
                    // which ends in "00100001", P1 gets "0001" → CH2 and P2 gets "0010" → CH3.
                    case "EDPM_P1":
                        return StringToChannel(strInt32[28].ToString() + strInt32[29].ToString() + strInt32[30].ToString() + strInt32[31].ToString());
                    case "EDPM_P2":
                        return StringToChannel(strInt32[24].ToString() + strInt32[25].ToString() + strInt32[26].ToString() + strInt32[27].ToString());
                    case "EDPM_P3":
                        return StringToChannel(strInt32[20].ToString() + strInt32[21].ToString() + strInt32[22].ToString() + strInt32[23].ToString());
                    case "EDPM_P4":
                        return StringToChannel(strInt32[16].ToString() + strInt32[17].ToString() + strInt32[18].ToString() + strInt32[19].ToString());
                    case "EDPM_P5":
                        return StringToChannel(strInt32[12].ToString() + strInt32[13].ToString() + strInt32[14].ToString() + strInt32[15].ToString());
                    case "EDPM_P6":
                        return StringToChannel(strInt32[8].ToString() + strInt32[9].ToString() + strInt32[10].ToString() + strInt32[11].ToString());
                    case "EDPM_P7":
                        return StringToChannel(strInt32[4].ToString() + strInt32[5].ToString() + strInt32[6].ToString() + strInt32[7].ToString());
                    case "EDPM_P8":
                        // EDPM_P8 takes the top nibble, characters 0–3.
                        return StringToChannel(strInt32[0].ToString() + strInt32[1].ToString() + strInt32[2].ToString() + strInt32[3].ToString());
                    default:
                        break;
                }
                // An unknown or null parameter shows an empty label.
                return "";
            }
            catch (Exception ex)
            {
                // A non-string parameter throws on the cast above; the failure is logged and the
                // target keeps its value.
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        /// <summary>
        /// Returns the keyer label for one 4-bit slot of value. The slot's mask and shift isolate
        /// the nibble, nibbles 0–7 map to K1–K8, and 8–15 give "". For example, 0x352 with
        /// Priority2 gives (0x352 &amp; 0xF0) &gt;&gt; 4 = 5 → K6.
        /// </summary>
        public static string IntToKeyer(int value,E_PriorityNum priorityNum)
        {
            // The value is widened to long so the Priority8 mask, which is beyond int's range, is
            // applied in 64-bit arithmetic. A negative int sign-extends, but the mask keeps only
            // bits 28–31, so the result after the shift is 0–15.
            long longValue = value;
            switch (priorityNum)
            {
                case E_PriorityNum.Priority1:
                    longValue = value & 15;
                    break;
                case E_PriorityNum.Priority2:
                    longValue = (value & 240) >> 4;
                    break;
                case E_PriorityNum.Priority3:
                    longValue = (value & 3840) >> 8;
                    break;
                case E_PriorityNum.Priority4:
                    longValue = (value & 61440) >> 12;
                    break;
                case E_PriorityNum.Priority5:
                    longValue = (value & 983040) >> 16;
                    break;
                case E_PriorityNum.Priority6:
                    longValue = (value & 15728640) >> 20;
                    break;
                case E_PriorityNum.Priority7:
                    longValue = (value & 251658240) >> 24;
                    break;
                case E_PriorityNum.Priority8:
                    longValue = (value & 4026531840) >> 28;
                    break;
            }
            long result = longValue;
            switch (result)
            {
                case 0:
                    return KeyerLabel.K1;
                case 1:
                    return KeyerLabel.K2;
                case 2:
                    return KeyerLabel.K3;
                case 3:
                    return KeyerLabel.K4;
                case 4:
                    return KeyerLabel.K5;
                case 5:
                    return KeyerLabel.K6;
                case 6:
                    return KeyerLabel.K7;
                case 7:
                    return KeyerLabel.K8;
                default:
                    break;
            }
            // Nibbles 8–15 have no keyer label.
            return "";
        }

        /// <summary>
        /// Uses the same nibble extraction as IntToKeyer but returns channel labels. Nibbles 0–3
        /// give the CH1–CH4 constants, 4–7 give localized CH5–CH8 text, and others give "". For
        /// example, 0x40 with Priority2 gives 4 → CH5 text.
        /// </summary>
        public static string IntToChannel(int value,E_PriorityNum priorityNum)
        {
            switch (priorityNum)
            {
                case E_PriorityNum.Priority1:
                    value = value & 15;
                    break;
                case E_PriorityNum.Priority2:
                    value = (value & 240) >> 4;
                    break;
                case E_PriorityNum.Priority3:
                    value = (value & 3840) >> 8;
                    break;
                case E_PriorityNum.Priority4:
                    value = (value & 61440) >> 12;
                    break;
                case E_PriorityNum.Priority5:
                    value = (value & 983040) >> 16;
                    break;
                case E_PriorityNum.Priority6:
                    value = (value & 15728640) >> 20;
                    break;
                case E_PriorityNum.Priority7:
                    value = (value & 251658240) >> 24;
                    break;
                case E_PriorityNum.Priority8:
                    // The arithmetic shift of a negative int brings in sign bits, and & 15 cuts
                    // them off, so the nibble stays in 0–15.
                    value = (value >> 28) & 15;
                    break;
            }
            switch (value)
            {
                case 0:
                    return KeyerLabel.CH1;
                case 1:
                    return KeyerLabel.CH2;
                case 2:
                    return KeyerLabel.CH3;
                case 3:
                    return KeyerLabel.CH4;
                case 4:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH5").InnerText;
                case 5:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH6").InnerText;
                case 6:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH7").InnerText;
                case 7:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH8").InnerText;
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Returns the slot's nibble plus one as a 1-based index, with no range check. For example,
        /// 0x30 with Priority2 gives 3 → 4, and a nibble of 15 gives 16.
        /// </summary>
        public static int IntToKeyerIndex(uint value, E_PriorityNum priorityNum)
        {
            int result = 0;
            switch (priorityNum)
            {
                case E_PriorityNum.Priority1:
                    result = (int)(value & 15);
                    break;
                case E_PriorityNum.Priority2:
                    result = (int)((value & 240) >> 4);
                    break;
                case E_PriorityNum.Priority3:
                    result = (int)((value & 3840) >> 8);
                    break;
                case E_PriorityNum.Priority4:
                    result = (int)((value & 61440) >> 12);
                    break;
                case E_PriorityNum.Priority5:
                    result = (int)((value & 983040) >> 16);
                    break;
                case E_PriorityNum.Priority6:
                    result = (int)((value & 15728640) >> 20);
                    break;
                case E_PriorityNum.Priority7:
                    result = (int)((value & 251658240) >> 24);
                    break;
                case E_PriorityNum.Priority8:
                    result = (int)((value & 4026531840) >> 28);
                    break;
            }
            return result + 1;
        }

        /// <summary>
        /// The keyer form of StringToChannel: a 2-digit or 4-digit binary code gives the keyer label,
        /// "01" and "0001" both K2, "0111" K8. Any other string is returned unchanged.
        /// </summary>
        public static string StringToKeyer(string str)
        {
            switch (str)
            {
                case "00":
                case "0000":
                    return KeyerLabel.K1;
                case "01":
                case "0001":
                    return KeyerLabel.K2;
                case "10":
                case "0010":
                    return KeyerLabel.K3;
                case "11":
                case "0011":
                    return KeyerLabel.K4;
                case "0100":
                    return KeyerLabel.K5;
                case "0101":
                    return KeyerLabel.K6;
                case "0110":
                    return KeyerLabel.K7;
                case "0111":
                    return KeyerLabel.K8;
                default:
                    return str;
            }
        }

        /// <summary>
        /// Maps a 2- or 4-digit binary code to a channel label: "01" and "0001" both give CH2, and
        /// "0100"–"0111" give localized CH5–CH8. Any other string, such as "1000", is returned
        /// unchanged.
        /// </summary>
        public static string StringToChannel(string str)
        {
            try
            {
                switch (str)
                {
                    case "00":
                        return KeyerLabel.CH1;
                    case "01":
                        return KeyerLabel.CH2;
                    case "10":
                        return KeyerLabel.CH3;
                    case "11":
                        return KeyerLabel.CH4;
                    case "0000":
                        return KeyerLabel.CH1;
                    case "0001":
                        return KeyerLabel.CH2;
                    case "0010":
                        return KeyerLabel.CH3;
                    case "0011":
                        return KeyerLabel.CH4;
                    case "0100":
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH5").InnerText;
                    case "0101":
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH6").InnerText;
                    case "0110":
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH7").InnerText;
                    case "0111":
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH8").InnerText;
                    default:
                        return str;
                }
            }
            catch (Exception ex)
            {
                // If a localized lookup fails, the error is logged and an empty label is returned.
                LogManager.LogException(ex);
                return "";
            }
        }

        /// <summary>
        /// Renders iDec as a 32-digit binary string, most significant bit first. Remainders of
        /// repeated division by 2 fill result from its right end, so unused leading slots stay 0.
        /// For example, 5 gives 29 zeros followed by "101", and 0 gives 32 zeros.
        /// </summary>
        public static string DecimalToBase(uint iDec)  //32位标准
        {
            try
            {
                Int32 iTo = 2;  //二进制
                char[] theLetter = { 'A', 'B', 'C', 'D', 'E', 'F' };  //十进制以上需表示字母
                string sTo = "";  //返回值
                UInt32[] result = new UInt32[32];
                Int32 iIndex = 32;

                // Each pass yields the next low bit. A uint has at most 32 bits, so --iIndex never
                // goes below 0.
                while (iDec != 0)
                {
                    UInt32 iChu = iDec % (UInt32)iTo;
                    result[--iIndex] = iChu;
                    iDec /= (UInt32)iTo;
                }
                for (int i = 0; i < result.Length; i++)
                {
                    if (((UInt32)result.GetValue(i)) < 10)
                        sTo += result.GetValue(i);
                    else
                        sTo += theLetter[((UInt32)result.GetValue(i) % 10)].ToString();
                }
                // All 32 digits were written above, so trimming leading zeros and padding back to
                // 32 gives the same string, including 32 zeros for input 0.
                sTo = sTo.TrimStart(new char[] { '0' });
                while (sTo.Length < 32)
                {
                    sTo = "0" + sTo;
                }
                return sTo;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return "";
            }
        }
        /// <summary>
        /// Same binary rendering, but after trimming, the string is padded only up to
        /// returnStrlength. For example, 5 with length 8 gives "00000101". Longer results are not
        /// cut: 300 with length 4 gives "100101100", and 0 with length 0 gives "".
        /// </summary>
        public static string DecimalToBase(uint iDec,uint returnStrlength)  //针对单片机32位数据传输，如SlapShot，M/E
        {
            try
            {
                char[] theLetter = { 'A', 'B', 'C', 'D', 'E', 'F' };  //十进制以上需表示字母
                string sTo = "";  //返回值
                Int32[] result = new Int32[32];
                Int32 iIndex = 32;  //临时

                Int32 iTo = 2;  //二进制
                while (iDec != 0)
                {
                    Int32 iChu = (Int32)(iDec % (UInt32)iTo);
                    result[--iIndex] = iChu;
                    iDec /= (UInt32)iTo;
                }
                for (int i = 0; i < result.Length; i++)
                {
                    if (((Int32)result.GetValue(i)) < 10)
                        sTo += result.GetValue(i);
                    else
                        sTo += theLetter[(((Int32)result.GetValue(i)) % 10)].ToString();
                }
                sTo = sTo.TrimStart(new char[] { '0' });
                while (sTo.Length < returnStrlength)
                {
                    sTo = "0" + sTo;
                }
                return sTo;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return "";
            }
        }

        /// <summary>
        /// This is a one-way converter: nothing is produced back for the sources.
        /// </summary>
        public object[] ConvertBack(object values, global::System.Type[] targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Selects a slot for the Int* helpers: Priority1 (0) is the lowest nibble and Priority8
        /// the highest.
        /// </summary>
        public enum E_PriorityNum
        {
            Priority1 = 0,
            Priority2,
            Priority3,
            Priority4,
            Priority5,
            Priority6,
            Priority7,
            Priority8
        }
    }
}
