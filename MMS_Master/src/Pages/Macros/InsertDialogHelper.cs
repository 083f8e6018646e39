using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using System.Windows;
using System.Xml;

namespace MMS_Master.Pages.Macros
{
    public class InsertDialogHelper
    {
        #region Private Member

        private static Dialog_Box errorDlgBox;

        #endregion

        #region Method
        /// <summary>
        /// Checks whether the input value is between Maximum Value and Minimum Value
        /// </summary>
        /// <param name="inputValue">input Value</param>
        /// <param name="maxValue">Maximum Value</param>
        /// <param name="minValue">Minimum Value</param>
        /// <returns>true if the input value is between maximum and minimum value, false otherwise.</returns>
        public static bool IsInputInAllowedRange(float inputValue, float maxValue, float minValue)
        {
            // The bounds are inclusive, so a value equal to maxValue or minValue passes. On
            // failure a modal dialog is shown, and this call blocks until the user closes it.
            if (inputValue > maxValue || inputValue < minValue)
            {
                XmlNode Information = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information");
                XmlNode insertMinOrMaxValue = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CustomControl/Macro_InsertValue_Dialog_Box/InsertMinOrMaxValue");
                // Each failing check creates a new dialog and stores it in the shared static
                // field, replacing any earlier one.
                errorDlgBox = new Dialog_Box(Information.InnerText, insertMinOrMaxValue.InnerText, MessageBoxButton.OK);
                errorDlgBox.Owner = Application.Current.MainWindow;
                errorDlgBox.Topmost = true;
                errorDlgBox.MMS_Icon = DialogBoxIcon.Info;
                errorDlgBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(OnDialogBoxClicked);
                errorDlgBox.ShowDialog();
                return false;
            }
            else
            {
                return true;
            }
        }

        static void OnDialogBoxClicked(object sender, DialogBoxEventArgs e)
        {
            try
            {
                // The dialog is closed here, so the caller of ShowDialog resumes only after the OK
                // click.
                Dialog_Box dlgBox = sender as Dialog_Box;
                dlgBox.Close();
                // Removing a newly created delegate still detaches the handler, because delegates
                // compare equal when their target and method match.
                dlgBox.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(OnDialogBoxClicked);
            }
            catch (Exception err)
            {
                // Errors while closing are logged and not rethrown, so a failed close never
                // reaches the UI thread.
                LogManager.LogException(err);
            }
        }

        /// <summary>
        /// Get a Logical Source Number from the given logical source name.
        /// </summary>
        /// <param name="name">Logical Source name we want to get.</param>
        /// <returns>Logical Source number of the requested name, if it fails, 0 will be returned.</returns>
        public static Int32 GetLogicalSourceNumberFromName(string name)
        {
            // ItemList must be an ObservableCollection of SourceDispItem. Otherwise the cast gives
            // null and the loop below throws.
            ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> sourceItem = SystemResources.Frame.ListCollection.LogicalSources.ItemList as
                ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;
            foreach (Devices.ListSrcAliasNames.SourceDispItem item in sourceItem)
            {
                // Names are compared exactly and case-sensitively. With duplicate names, the first
                // one in list order wins.
                if (item.Name == name)
                {
                    return item.SourceAliasID;
                }
            }

            return 0;
        }

        /// <summary>
        /// Get a Logical Source name from the given logical source ID.
        /// </summary>
        /// <param name="ID">Logical Source ID we want to get.</param>
        /// <returns>Logical Source name of the requested ID, if it fails, string.empty will be returned.</returns>
        public static string GetLogicalSourceNameFromID(Int32 ID)
        {
            ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> sourceItem = SystemResources.Frame.ListCollection.LogicalSources.ItemList as
                ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;
            foreach (Devices.ListSrcAliasNames.SourceDispItem item in sourceItem)
            {
                // If IDs repeat, the first match in list order wins.
                if (item.SourceAliasID == ID)
                {
                    return item.Name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Get a Logical Source name from the given hexData string.
        /// </summary>
        /// <param name="hexString">String of hex data which represent a Logical Source contains ' ' between one hex string and the other.</param>
        /// <returns>Logical Source Name.</returns>
        public static string GetLogicalSourceNameFromHex(string hexString)
        {
            // Unlike the name and ID lookups, this one uses list position, not SourceAliasID. It
            // assumes item n sits at index n-1. A number of 0 or above the count throws
            // ArgumentOutOfRangeException.
            Int32 sourceNumber = Convert.ToInt32(MacroHexMgr.GetInt32StringFromHexString(hexString));

            ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> sourceItem = SystemResources.Frame.ListCollection.LogicalSources.ItemList as
                ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;

            return sourceItem[sourceNumber - 1].Name; //LogicalSource Number starts from '1', so substract '1' to retrive an index from the ItemList.
        }

        /// <summary>
        /// Get a hex formatted delay string.
        /// </summary>
        /// <param name="type">DelayType to be used.</param>
        /// <param name="delay">delay string</param>
        public static string GetHexDelay(DelayTimeType type, string delay)
        {
            string hexString = "";
            Byte[] delayValue = null;
            switch (type)
            {
                case DelayTimeType.Second:
                    {

                        // Seconds are stored as whole tenths. "2.57" becomes 25.7, which is
                        // floored to 25 and read back as "2.5".
                        double seconds = double.Parse(delay);
                        seconds *= 10d;
                        seconds = Math.Floor(seconds);

                        // Flooring leaves a whole number, so its text parses as an int.
                        delayValue = BitConverter.GetBytes(int.Parse(seconds.ToString()));
                        break;
                    }
                case DelayTimeType.Field:
                    {
                        double field = double.Parse(delay);
                        // Fields round up, while seconds and frames round down. "3.2" fields
                        // becomes 4.
                        field = Math.Ceiling(field);
                        delayValue = BitConverter.GetBytes(int.Parse(field.ToString()));
                        break;
                    }
                case DelayTimeType.Frame:
                    {
                        double frame = double.Parse(delay);
                        frame = Math.Floor(frame);
                        delayValue = BitConverter.GetBytes(int.Parse(frame.ToString()));
                        break;
                    }
                case DelayTimeType.UserPause:
                    {
                        // A user pause carries no duration. The fixed value 1 only fills the data
                        // bytes.
                        delayValue = BitConverter.GetBytes(1);
                        break;
                    }
                default:
                    {
                        // An unknown type yields an empty string instead of a hex delay.
                        return "";
                    }
            }

            //Swap the order of the first two bytes.
            SwapByteOrder(ref delayValue, 0, 1);

            //The third byte holds the delay type.
            delayValue[2] = (Byte)Convert.ToInt32(type);
            // Take the value 25. On a little-endian host it gives {25,0,0,0}. After the swap it is
            // {0,25,0,0}, and then the type overwrites index 2. Only the first two bytes carry the
            // delay, so values above 65535 do not read back.
            foreach (Byte item in delayValue)
            {
                hexString += MacroHexMgr.GetHexStringFromByteString(item.ToString());
            }

            hexString = MacroHexMgr.InsertSpaceForHexData(hexString);

            //Get reed of the one space at the end of hexadecimal string.
            hexString = hexString.Remove(hexString.LastIndexOf(' '));
            return hexString;
        }

        /// <summary>
        /// Get a delay string.
        /// </summary>
        /// <param name="hexDataValue">Hex delay string.</param>
        public static string GetDelayString(string hexDataValue)
        {
            string[] hexValues = hexDataValue.Split(' ');
            // Text without a space is taken as already readable and returned as it is.
            if (2 > hexValues.Length)
            {
                return hexDataValue;
            }

            Int32 index = 0;
            string delayData = "";
            // The first two tokens form the two-byte delay value written by GetHexDelay. The third
            // token holds the type.
            foreach (string start in hexValues)
            {
                if (2 > index)
                {
                    delayData += start;
                }
                else
                {
                    break;
                }
                index++;
            }

            string delayString = "";
            string dislayValueString = "";
            Int32 delayEnum = System.Convert.ToInt32(hexValues[2].ToString());
            switch ((DelayTimeType)Enum.ToObject(typeof(DelayTimeType), delayEnum))
            {
                case DelayTimeType.Field:
                    {
                        dislayValueString = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/fields").InnerText;
                        delayString = MacroHexMgr.GetIntFromHexString(delayData).ToString();
                        break;
                    }
                case DelayTimeType.Frame:
                    {
                        dislayValueString = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/frames").InnerText;
                        delayString = MacroHexMgr.GetIntFromHexString(delayData).ToString();
                        break;
                    }
                case DelayTimeType.Second:
                    {
                        dislayValueString = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/secs").InnerText;
                        UInt32 time = MacroHexMgr.GetUIntFromHexString(delayData);
                        // Seconds are stored in tenths, so 25 becomes "2.5". The decimal separator
                        // follows the current culture.
                        Single seconds = (Convert.ToSingle(time) / 10f);
                        delayString = seconds.ToString("0.0");
                        break;
                    }
                case DelayTimeType.UserPause:
                    {
                        dislayValueString = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/UserPause").InnerText;
                        delayString = "";
                        break;
                    }
            }
            // For a user pause the number is empty, so the result starts with a space before the
            // label.
            return delayString + " " + dislayValueString;
        }

        /// <summary>
        /// Change the byte order
        /// </summary>
        /// <param name="data">byte array data.</param>
        /// <param name="startPosition">start position index of the data.</param>
        /// <param name="endPosition">end position index of the data.</param>
        public static void SwapByteOrder(ref Byte[] data, Int32 startPosition, Int32 endPosition)
        {
            try
            {
                // The do-while swaps at least once. With start equal to end, it swaps an element
                // with itself. Bad indices or a null array are logged, not thrown.
                Int32 start = startPosition;
                Int32 end = endPosition;
                do
                {
                    Byte value = data[start];
                    data[start] = data[end];
                    data[end] = value;
                    start++;
                    end--;
                }
                while (start < end);
            }
            catch (Exception err)
            {
                LogManager.LogException(err);
            }
        }
        /// <summary>
        /// Get delayNumString from displayValue.
        /// </summary>
        /// <param name="displayValue">Full displayValueString.</param>
        /// <returns>DelayNumString</returns>
        public static string GetDelayNumStringFromDisplayValue(string displayValue)
        {
            if (!string.IsNullOrEmpty(displayValue))
            {
                string value = string.Empty;
                // The first label found wins. This order must match
                // GetDelayTimeTypeFromDisplayValue so that the number and the type agree. Replace
                // removes every occurrence of the label.
                if (displayValue.Contains(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/fields").InnerText))
                {
                    value = displayValue.Replace(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/fields").InnerText, "");
                }

                else if (displayValue.Contains(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/frames").InnerText))
                {
                    value = displayValue.Replace(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/frames").InnerText, "");
                }

                else if (displayValue.Contains(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/secs").InnerText))
                {
                    value = displayValue.Replace(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/secs").InnerText, "");
                }

                else if (displayValue.Contains(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/UserPause").InnerText))
                {
                    //There is no need to display the delaynum for UserPause.
                    value = displayValue;
                }
                // If no label matches, the result is an empty string.
                return value.Trim();
            }
            else return string.Empty;
        }

        /// <summary>
        /// Reads the delay type from the localized label in the display text. Labels are checked in
        /// the same order as in GetDelayNumStringFromDisplayValue.
        /// </summary>
        public static DelayTimeType GetDelayTimeTypeFromDisplayValue(string displayValue)
        {
            if (!string.IsNullOrEmpty(displayValue))
            {
                if (displayValue.Contains(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/fields").InnerText))
                {
                    return DelayTimeType.Field;
                }

                else if (displayValue.Contains(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/frames").InnerText))
                {
                    return DelayTimeType.Frame;
                }

                else if (displayValue.Contains(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/secs").InnerText))
                {
                    return DelayTimeType.Second;
                }

                else if (displayValue.Contains(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Macro/MacroEditor/UserPause").InnerText))
                {
                    return DelayTimeType.UserPause;
                }
            }
            // Null, empty or unrecognized text falls back to Frame.
            return DelayTimeType.Frame; //Default Delay Type

        }

        /// <summary> 
        /// Get value from full displayValue string
        /// </summary>
        /// <param name="fullDisplayStr">full displayValue string</param>
        /// <param name="dataLabelEqualSign">DataLabel=  ex: Preview Independent=</param>
        /// <returns>displayValue string corresponding to the 'dataLabelEqualSign'</returns>
        public static string GetValueFromFullDisplayString(string fullDisplayStr, string dataLabelEqualSign, char separator)
        {
            // Given "A=1, B=2" with separator ',' and label "B=", this returns "2". Matching is by
            // substring, and the first segment containing the label wins.
            string[] displayValues = fullDisplayStr.Split(separator);
            foreach (string str in displayValues)
            {
                if (str.Contains(dataLabelEqualSign))
                {
                    return str.Replace(dataLabelEqualSign, "").Trim();
                }
            }

            return string.Empty; //if no part contains the label then return empty string.
        }

        /// <summary>
        /// The parts are joined with ", " in a fixed order: source name, transition flag, near/far.
        /// </summary>
        public static string GetkEIDBusSourceSelectDisplayValue(string logicalSrcName, string transitionFlag, string nearFar)
        {
            //ex: Logical Input 1, T-on, Near
            return logicalSrcName + ", " + transitionFlag + ", " + nearFar;
        }

        #endregion
    }
}
