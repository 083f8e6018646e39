/*
 * Multi-value converter that reports whether a keyer wipe is the most recently selected one by
 * comparing the DIDs of two bound KeyerWipe objects; it yields false for rejected input and never
 * writes back.
 */
using Devices;
using LogNut;
using System;
using System.Windows.Data;


namespace MMS_Master.Pages.eDPM
{
    public class MasterWipePOUConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // values[0] is the last selected wipe and values[1] this item's wipe; if
                    // either is not a KeyerWipe, the DID access throws and the catch returns
                    // Binding.DoNothing instead of false.
                    KeyerWipe lastSelectedWipe = values[0] as KeyerWipe;
                    KeyerWipe keyerWipe = values[1] as KeyerWipe;
                    if (keyerWipe.DID.Equals(lastSelectedWipe.DID)) return true;
                    return false;
                }

                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
