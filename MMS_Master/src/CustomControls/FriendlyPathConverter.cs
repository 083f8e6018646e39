using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace MMS_Master.CustomControls
{
    public class FriendlyPathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, 
            object parameter, CultureInfo culture)
        {
            try
            {
                // Designers get fixed placeholder text instead of touching runtime state.
                if (SystemResources.IsInDesignMode)
                {
                    return "Value";
                }
                if (Pages.Converters.IsValueValid(value))
                {
                    string sFullpath = value.ToString();
                    //else come up with string that represents full path less name.
                    if (sFullpath != String.Empty)
                    {
                        //SS/2024/03/04/1516/S8UR4036TASP0D9N1AB5%2F83E9245F-108B-4810-BCD0-FD60FD24260A_raw.ts
                        int idx = sFullpath.IndexOf("%2F");
                        // If the marker is missing or sits at index 0, the path is returned
                        // unchanged.
                        if (idx > 0)
                        {
                            //carve off filename..
                            string sFullpathnoname = sFullpath.Substring(0, idx);
                            int pos = sFullpath.IndexOf("/user");
                            if(MMS_Window_Model.GetInstance().IsLinux)
                            {
                                pos = sFullpath.IndexOf("/user/imagestore");
                            }
                            // Without the user folder there is nothing to carve off, and the
                            // path is returned unchanged.
                            if (pos >= 0)
                            {
                                // carve off beginning of path..
                                string sTheRest = sFullpath.Substring(pos + 6);
                                // Example: "SS/x%2F/user/f.ts" gives prefix "SS/x", pos 7 and result
                                // "SS/xf.ts".
                                sFullpath = sFullpathnoname + sTheRest;
                            }
                        }
                    }
                    return sFullpath;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            // Invalid values and exceptions leave the target's current value untouched.
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

    }
}
