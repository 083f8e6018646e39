/*
 * Picks the icon for a keyer wipe's pattern from the application resources, or, in the designer,
 * from a dictionary loaded through DesignerDictionary. Convert reads the pattern number from
 * values[0]'s Pattern.Property, and GetWipeIconResource maps it through a fixed table to a
 * resource key. The table is not in numeric order, so a key's digits cannot be computed from the
 * pattern number. A missing first value or an unknown number gives a white brush, and values[1]
 * only decides whether a conversion happens at all.
 */
using System;

using System.Windows;
using System.Windows.Data;

using Devices;
using LogNut;

namespace MMS_Master.Pages.eDPM
{
    public class WipePatternIconConverter : IMultiValueConverter
    {
        // per design time binding, so that page does not require System.Windows.Application to be initiated
        private ResourceDictionary dic;
        /// <summary>
        /// Write-only property set from XAML; it loads the dictionary only in design mode, so at
        /// run time setting it does nothing and dic stays null.
        /// </summary>
        public Uri DesignerDictionary
        {
            set
            {
                if (SystemResources.IsInDesignMode)
                {
                    // Each assignment builds a fresh dictionary, and setting Source loads its
                    // resources from the given Uri.
                    dic = new ResourceDictionary();
                    dic.Source = value;
                }
            }
        }

        /// <summary>
        /// Looks the icon up in Application.Current.Resources, so at run time it needs a running
        /// Application with those Wipe keys merged in.
        /// </summary>
        private object GetWipeIconResource(int wipepattern)
        {
            // Returns the DynamicResource depending on the wipenumber selected
            ResourceDictionary resources = System.Windows.Application.Current.Resources;

            // Every case, including default, overwrites this, so the method returns whatever the
            // resource lookup gives.
            object returnlocalResource = null;

            // The table is keyed by pattern number, not by icon order: 2 gives Wipe05, 3 gives
            // Wipe03 and 55 gives Wipe49. Changing a case changes which icon a pattern shows, so
            // keep each number paired with its key.
            switch (wipepattern)
            {
                case 0:
                    // Pattern 0 uses Wipe01, the same key the designer sample shows.
                    returnlocalResource = resources["Wipe01"];
                    break;
                case 1:
                    returnlocalResource = resources["Wipe02"];
                    break;
                case 3:
                    returnlocalResource = resources["Wipe03"];
                    break;
                case 4:
                    returnlocalResource = resources["Wipe04"];
                    break;
                case 2:
                    returnlocalResource = resources["Wipe05"];
                    break;
                case 25:
                    returnlocalResource = resources["Wipe06"];
                    break;
                case 6:
                    returnlocalResource = resources["Wipe07"];
                    break;
                case 5:
                    returnlocalResource = resources["Wipe08"];
                    break;
                case 10:
                    returnlocalResource = resources["Wipe09"];
                    break;
                case 11:
                    returnlocalResource = resources["Wipe10"];
                    break;
                case 23:
                    returnlocalResource = resources["Wipe11"];
                    break;
                case 14:
                    returnlocalResource = resources["Wipe12"];
                    break;
                case 12:
                    returnlocalResource = resources["Wipe13"];
                    break;
                case 26:
                    returnlocalResource = resources["Wipe14"];
                    break;
                case 24:
                    returnlocalResource = resources["Wipe15"];
                    break;
                case 15:
                    returnlocalResource = resources["Wipe16"];
                    break;
                case 20:
                    returnlocalResource = resources["Wipe17"];
                    break;
                case 21:
                    returnlocalResource = resources["Wipe18"];
                    break;
                case 33:
                    returnlocalResource = resources["Wipe19"];
                    break;
                case 17:
                    returnlocalResource = resources["Wipe20"];
                    break;
                case 22:
                    returnlocalResource = resources["Wipe21"];
                    break;
                case 36:
                    returnlocalResource = resources["Wipe22"];
                    break;
                case 16:
                    returnlocalResource = resources["Wipe23"];
                    break;
                case 8:
                    returnlocalResource = resources["Wipe24"];
                    break;
                case 30:
                    returnlocalResource = resources["Wipe25"];
                    break;
                case 31:
                    returnlocalResource = resources["Wipe26"];
                    break;
                case 37:
                    returnlocalResource = resources["Wipe27"];
                    break;
                case 34:
                    returnlocalResource = resources["Wipe28"];
                    break;
                case 32:
                    returnlocalResource = resources["Wipe29"];
                    break;
                case 35:
                    returnlocalResource = resources["Wipe30"];
                    break;
                case 13:
                    returnlocalResource = resources["Wipe31"];
                    break;
                case 18:
                    returnlocalResource = resources["Wipe32"];
                    break;
                case 7:
                    returnlocalResource = resources["Wipe33"];
                    break;
                case 40:
                    returnlocalResource = resources["Wipe34"];
                    break;
                case 41:
                    returnlocalResource = resources["Wipe35"];
                    break;
                case 27:
                    returnlocalResource = resources["Wipe36"];
                    break;
                case 42:
                    returnlocalResource = resources["Wipe37"];
                    break;
                case 43:
                    returnlocalResource = resources["Wipe38"];
                    break;
                case 44:
                    returnlocalResource = resources["Wipe39"];
                    break;
                case 28:
                    returnlocalResource = resources["Wipe40"];
                    break;
                case 59:
                    returnlocalResource = resources["Wipe41"];
                    break;
                case 52:
                    returnlocalResource = resources["Wipe43"];
                    break;
                case 29:
                    returnlocalResource = resources["Wipe44"];
                    break;
                case 49:
                    returnlocalResource = resources["Wipe45"];
                    break;
                case 19:
                    returnlocalResource = resources["Wipe46"];
                    break;
                case 54:
                    returnlocalResource = resources["Wipe47"];
                    break;
                case 56:
                    returnlocalResource = resources["Wipe48"];
                    break;
                case 53:
                    returnlocalResource = resources["Wipe50"];
                    break;
                case 46:
                    returnlocalResource = resources["Wipe57"];
                    break;
                case 51:
                    returnlocalResource = resources["Wipe51"];
                    break;
                case 48:
                    returnlocalResource = resources["Wipe52"];
                    break;
                case 50:
                    returnlocalResource = resources["Wipe53"];
                    break;
                case 47:
                    returnlocalResource = resources["Wipe54"];
                    break;
                case 9:
                    returnlocalResource = resources["Wipe55"];
                    break;
                case 57:
                    returnlocalResource = resources["Wipe56"];
                    break;
                case 55:
                    returnlocalResource = resources["Wipe49"];
                    break;
                case 58:
                    returnlocalResource = resources["Wipe58"];
                    break;
                case 38:
                    returnlocalResource = resources["Wipe59"];
                    break;
                case 39:
                    returnlocalResource = resources["Wipe60"];
                    break;
                    
                // -1 is what Convert passes when no wipe is bound; it gets the same white brush as
                // the default.
                case -1:
                    returnlocalResource = System.Windows.Media.Brushes.White;
                    break;
                    
                // Any number without a case, such as a negative value or one above 59, shows white
                // instead of an icon.
                default:
                    returnlocalResource = System.Windows.Media.Brushes.White;
                    break;
            }

            return returnlocalResource;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    // Needs DesignerDictionary to have been set first; otherwise dic is null, the
                    // lookup throws and the catch returns Binding.DoNothing.
                    return dic["Wipe01"];
                }

                // WPF passes DependencyProperty.UnsetValue while a binding part has not resolved;
                // an unset or null wipe shows the white placeholder.
                if (values[0] == null || values[0] == DependencyProperty.UnsetValue)
                    return GetWipeIconResource(-1);

                // values[1] only gates the conversion and its content is never read; while it is
                // null or unset the icon is left as it was.
                if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
                {
                    // values[0] must be a KeyerWipe; another type leaves wipe null, so the Pattern
                    // read throws and ends in Binding.DoNothing.
                    KeyerWipe wipe = values[0] as KeyerWipe;
                    // The pattern property is narrowed to short, so a number outside the short
                    // range throws; the result is widened back to int for the lookup.
                    short patternID = System.Convert.ToInt16(wipe.Pattern.Property);
                    int val = System.Convert.ToInt16(patternID);
                    return GetWipeIconResource(val);
                }

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                // Errors are logged and the current icon is kept.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Icons never flow back to the source; the single-element array tells WPF to leave the
        /// bound values alone.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,

        System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
