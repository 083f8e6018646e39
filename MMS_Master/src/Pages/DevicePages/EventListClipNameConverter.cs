/*
 * Turns a bound clip name plus either a protocol number or a device index into the text shown in
 * an event list. By default, values[0] is the clip name and values[1] is a protocol number. When
 * the parameter is "Current", values[1] is instead a one-based index into
 * SystemResources.Frame.ExternalDevices, and that device's protocol is used. Names for the ITEC
 * protocol pass through unchanged, and all others go through the static Convert.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LogNut;


namespace MMS_Master.Pages.DevicePages
{
    public sealed class EventListClipNameConverter : IMultiValueConverter
    {
        #region Fields
        private const string NoMedia = "NO MEDIA";
        private const int maxNumCharacters = 21;
        #endregion Fields



        #region Methods
        /// <summary>
        /// Keeps the text after the last '/', or cuts a name without a slash to 21 characters. For
        /// example, "a/b/CLIP01" has its last slash at 3, so Substring(4, 10 - 3 - 1) gives
        /// "CLIP01".
        /// </summary>
        public static string Convert(string dirtyName)
        {
            if (string.IsNullOrEmpty(dirtyName))
                return NoMedia;


            // This means there's no media loaded.
            if (dirtyName == " ")
                return NoMedia;


            int start = dirtyName.LastIndexOf('/');


            if (start < 0)
            {
                // There's no path in the name, so return the name, cut to the maximum length.
                if (dirtyName.Length > maxNumCharacters)
                    return dirtyName.Substring(0, maxNumCharacters);
                else
                    return dirtyName;
            }
            else
            {
                // This tail is not cut to the maximum length, and a name ending in '/' yields an
                // empty string.
                return dirtyName.Substring(start + 1, dirtyName.Length - start - 1);
            }
        }
        #endregion Methods



        #region IMultiValueConverter implementation
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (Converters.IsValueValid(values))
            {
                try
                {
                    string clipName = "";


                    if (parameter != null && parameter.ToString() == "Current")
                    {
                        // ToUInt16 throws on negative or too large values; the catch below logs
                        // them.
                        var index = System.Convert.ToUInt16(values[1]);


                        // The index is one-based, so 0 or a value past the device count gives
                        // empty text.
                        if (index > 0 && index <= SystemResources.Frame.ExternalDevices.Count)
                        {
                            clipName = values[0] as string;
                            short pro = System.Convert.ToInt16(SystemResources.Frame.ExternalDevices[index - 1].Extra.ExternalDeviceAcquiredDeviceInfo.VtrIfProtocol.Property);


                            if (pro == System.Convert.ToInt16(SharedEnums.eSrcMachineProtocolType.ITEC))
                            {
                                return clipName;
                            }
                            else
                            {
                                return Convert(clipName);
                            }
                        }
                        else
                        { 
                            return ""; 
                        }
                    }


                    clipName = values[0] as string;
                    short protocolType = System.Convert.ToInt16(values[1]);    // Could be a valid or invalid int at this point.


                    if (protocolType == System.Convert.ToInt16(SharedEnums.eSrcMachineProtocolType.ITEC))
                    {
                        return clipName;  // No conversion.
                    }


                    return Convert(clipName);
                }
                catch (Exception exception)
                {
                    LogManager.LogException(exception);
                }
            }


            // Reached after invalid values or a logged exception, so the target keeps its current
            // value.
            return Binding.DoNothing;
        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is one-way; nothing is written back to the sources.
            return new object[] { Binding.DoNothing };
        }
        #endregion IMultiValueConverter implementation
    }
}
