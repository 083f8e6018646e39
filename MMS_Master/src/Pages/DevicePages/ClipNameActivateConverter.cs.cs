using System;
using System.Windows;
using System.Windows.Data;
using SharedEnums;
using LogNut;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Expects the clip path first and the machine protocol second.
    /// </summary>
    public sealed class ClipNameConverter : IMultiValueConverter
    {
        // Constants
        #region Constants
        private const string NoMedia = "NO MEDIA"; // Text if get name string is NULL, not supported so say no media
        private const int maxNumCharacters = 21;

        #endregion

        // Methods
        #region Methods

        // This method sets the full path real name to 'NO MEDIA' if nothing is connected
        public static string Convert(string dirtyName)
        {
            if (String.IsNullOrEmpty(dirtyName))
            {
                return NoMedia;
            }
            else if (dirtyName == " ")        // When we get PLAY (2002) we have an problem getting the three targets that we dont support.
            {                                   // So in our slot manager we have to set it to ' '.
                // A single space from the slot manager means the same as no clip.
                return NoMedia;
            }
            else
            {
                int lastIndexOfBackSlash = dirtyName.LastIndexOf('/');       // Need the file name part after the slash only
                if (lastIndexOfBackSlash < 0)    // If we cant find a slash then there is a bigger problem.
                {
                    // With no '/', the whole name is shown.
                    return dirtyName;            // Just return the dirty name.
                }
                // Keeps only the part after the last '/', so "clips/day1/intro.mov" becomes
                // "intro.mov". A trailing slash gives an empty string, not NO MEDIA.
                return dirtyName.Substring(lastIndexOfBackSlash + 1, dirtyName.Length - lastIndexOfBackSlash - 1);
            }
        }
        #endregion

        #region IMultiValueConverter Members
        //converter that does the conversion when the 2 values change; necessary to filter out the PLAY clip names
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Make sure all the values are valid first to avoid crashes
            if ((Converters.IsValueValid(values) == true))
            {
                try
                {
                    string clipNameText = "";
                    // A value that is not a string becomes null here and is later shown as NO
                    // MEDIA.
                    clipNameText = values[0] as string;
                    

                    // Get the machine protocol type out of it
                    Int16 machineProtocol = System.Convert.ToInt16(values[1]);


                    // Are we are PLAY (2002), Dont want to dirty with the playback clip names!..
                    if (machineProtocol == System.Convert.ToInt16(eSrcMachineProtocolType.eSrcMachineProtocolTypeAswRunClipNameUpdate))
                    {
                        // Playback protocol names are returned as they are, even when null or a
                        // single space.
                        return clipNameText;
                    }

                    // Return the cleaned up clip name
                    return Convert(clipNameText);
                }

                catch (Exception ec)
                {
                    LogManager.LogException(ec);
                }
            }
            // Reached on invalid values or any exception, so the bound text keeps its last value
            // instead of going blank.
            return Binding.DoNothing;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Nothing is ever written back to the source.
            return new object[] { Binding.DoNothing };
        }
        #endregion
    }
}
