/*
 * Supplies WPF value and multi-value converters for the wipe pages. They turn bound switcher state
 * into what the page shows: the wipe object that a pattern-source number selects, true/false flags
 * for button highlight and enable, pattern icons, and localized labels. Each Convert checks its
 * input, mostly through Converters.IsValueValid. It then maps the numeric selection onto
 * eKeyerPstPttnSource, eWipeTransitionSource or a WipesHelper generator name type, and reads from
 * SystemResources.Frame.ME[..].ComplexWipeGenerators or LocalizationMgr text. Any exception is
 * logged through LogManager and returned as Binding.DoNothing, so the target keeps its previous
 * value. Every ConvertBack returns DoNothing, and most converters return a fixed sample in the
 * designer instead of reading live state.
 */
using System;
using System.Windows;
using System.Windows.Data;
using LogNut;
using MMS_Master.Pages;
using Devices;
using MMS_Master.Localization;
using SharedEnums;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Returns true when the KeyerWipe bound as values[1] has the same DID as the KeyerWipe bound
    /// as values[0], and false when the DIDs differ. It also returns false when
    /// Converters.IsValueValid rejects the inputs. If either value is not a KeyerWipe, the as-cast
    /// yields null, the DID access throws, and the catch turns that into Binding.DoNothing rather
    /// than false.
    /// </summary>
    public class MasterWipePOUConverter : IMultiValueConverter
    {
        /// <summary>
        /// to check whether the wipe is master wipe or not
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // values[0] is the reference device and values[1] the wipe being tested; the
                    // order matters only in that oWipe's DID supplies the Equals call.
                    KeyerWipe oDevice = values[0] as KeyerWipe;
                    KeyerWipe oWipe = values[1] as KeyerWipe;
                    // The comparison uses the Equals of whatever type DID is, so it is value
                    // equality only if that type defines it.
                    if (oWipe.DID.Equals(oDevice.DID))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // DoNothing tells the binding engine to leave the target property as it was, so an
                // error never flips the bound flag.
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        /// <summary>
        /// A one-element array holding DoNothing, so nothing is pushed back to any source and the
        /// binding behaves as one-way.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { System.Windows.Data.Binding.DoNothing };
        }
    }

    /// <summary>
    /// Maps a keyer preset pattern-source number to the Wipe object that drives it, with the
    /// keyer's own Wipe passed as the ConverterParameter. Pattern and SPG sources resolve to a
    /// complex wipe generator on the ME that the parameter's DID belongs to. The two keyer-wiper
    /// sources resolve to the parameter itself.
    /// </summary>
    public class KeyerPresetPatternSourceToWipeConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // In the designer there is no live selection, so the first generator of ME 0 is
                // shown as a sample.
                if (SystemResources.IsInDesignMode)
                {
                    return SystemResources.Frame.ME[0].ComplexWipeGenerators[0].Wipe;
                }

                if (Converters.IsValueValid(value))
                {
                    // Convert.ToInt16 throws for numbers outside the short range or for
                    // non-numeric strings; the catch turns that into DoNothing. Enum.ToObject does
                    // not throw for an undefined number; it yields an unnamed enum value that
                    // falls to the default case.
                    int result = System.Convert.ToInt16(value);
                    eKeyerPstPttnSource wipePattern = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), result);
                    // If the parameter is not a Wipe, oDevice is null, the DID access below
                    // throws, and the result is DoNothing.
                    Wipe oDevice = parameter as Wipe;
                    int iKeyerId;
                    int iVtfId;
                    // GetKeyerID splits the device DID into two out values; only the first is
                    // used, as the ME index below, and iVtfId is not read afterwards.
                    CPLHelper.GetKeyerID(oDevice.DID, out iKeyerId, out iVtfId, true);
                    // Generator slots are fixed per source: ePatt1→0, ePatt2→1, eSPG1→2, eSPG2→3.
                    // For example, a DID whose first out value is 1 with source ePatt2 returns
                    // ME[1].ComplexWipeGenerators[1].Wipe. An index beyond the ME or generator
                    // collections throws and yields DoNothing.
                    switch (wipePattern)
                    {
                        case eKeyerPstPttnSource.ePatt1:
                            return SystemResources.Frame.ME[ iKeyerId ].ComplexWipeGenerators[0].Wipe;
                        case eKeyerPstPttnSource.ePatt2:
                            return SystemResources.Frame.ME[ iKeyerId ].ComplexWipeGenerators[1].Wipe;
                        // Both keyer-wiper selections return the same object, the wipe passed in,
                        // because that wipe is the keyer's own generator.
                        case eKeyerPstPttnSource.eKeyWpr1:
                            return oDevice;
                        case eKeyerPstPttnSource.eKeyWpr2:
                            return oDevice;
                        case eKeyerPstPttnSource.eSPG1:
                            return SystemResources.Frame.ME[ iKeyerId ].ComplexWipeGenerators[2].Wipe;
                        case eKeyerPstPttnSource.eSPG2:
                            return SystemResources.Frame.ME[ iKeyerId ].ComplexWipeGenerators[3].Wipe;
                        // Box, U1, U2 and any undefined number reach here; null is returned, so
                        // the target is cleared instead of kept as DoNothing would.
                        default:
                            return null;
                    }

                }
                else
                {
                    // An invalid value leaves the target untouched rather than clearing it.
                    return System.Windows.Data.Binding.DoNothing;
                }


            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }

    /// <summary>
    /// Maps a transition pattern-source number to a generator Wipe. The ConverterParameter is the
    /// ME index itself, converted with ToInt16, rather than being derived from a device DID. For
    /// example, value ePatt1 with parameter "2" returns ME[2].ComplexWipeGenerators[0].Wipe.
    /// </summary>
    public class PTWPresetPatternSourceToWipeConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return SystemResources.Frame.ME[0].ComplexWipeGenerators[0].Wipe;
                }

                if (Converters.IsValueValid(value))
                {
                    int result = System.Convert.ToInt16(value);
                    eWipeTransitionSource wipePattern = (eWipeTransitionSource)Enum.ToObject(typeof(eWipeTransitionSource), result);
                    // A null parameter converts to 0, so ME 0 is used; a non-numeric parameter
                    // throws and yields DoNothing.
                    int iSelectedPTW = System.Convert.ToInt16(parameter);
                    // Uses the same slot order as the keyer converter above: ePatt1→0, ePatt2→1,
                    // eSPG1→2, eSPG2→3.
                    switch (wipePattern)
                    {
                        case eWipeTransitionSource.ePatt1:
                            return SystemResources.Frame.ME[ iSelectedPTW ].ComplexWipeGenerators[0].Wipe;
                        case eWipeTransitionSource.ePatt2:
                            return SystemResources.Frame.ME[ iSelectedPTW ].ComplexWipeGenerators[1].Wipe;
                        case eWipeTransitionSource.eSPG1:
                            return SystemResources.Frame.ME[ iSelectedPTW ].ComplexWipeGenerators[2].Wipe;
                        case eWipeTransitionSource.eSPG2:
                            return SystemResources.Frame.ME[ iSelectedPTW ].ComplexWipeGenerators[3].Wipe;
                        // U1, U2 and undefined numbers clear the target with null.
                        default:
                            return null;
                    }

                }
                else
                {
                    return System.Windows.Data.Binding.DoNothing;
                }


            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }

    /// <summary>
    /// Like PTWPresetPatternSourceToWipeConverter, but the generator slots are swapped within each
    /// pair. This matches the swapped P1/P2 and S1/S2 header texts that WipePatternHeaderConverter
    /// shows in mix mode.
    /// </summary>
    public class PTWPresetPatternSourceToMixWipeConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return SystemResources.Frame.ME[0].ComplexWipeGenerators[0].Wipe;
                }

                if (Converters.IsValueValid(value))
                {
                    int result = System.Convert.ToInt16(value);
                    eWipeTransitionSource wipePattern = (eWipeTransitionSource)Enum.ToObject(typeof(eWipeTransitionSource), result);
                    int iSelectedPTW = System.Convert.ToInt16(parameter);
                    // Swapped mapping: ePatt1→1, ePatt2→0, eSPG1→3, eSPG2→2. For example, ePatt1
                    // with parameter "0" returns ME[0].ComplexWipeGenerators[1].Wipe.
                    switch (wipePattern)
                    {
                        case eWipeTransitionSource.ePatt1:
                            return SystemResources.Frame.ME[ iSelectedPTW ].ComplexWipeGenerators[1].Wipe;
                        case eWipeTransitionSource.ePatt2:
                            return SystemResources.Frame.ME[ iSelectedPTW ].ComplexWipeGenerators[0].Wipe;
                        case eWipeTransitionSource.eSPG1:
                            return SystemResources.Frame.ME[ iSelectedPTW ].ComplexWipeGenerators[3].Wipe;
                        case eWipeTransitionSource.eSPG2:
                            return SystemResources.Frame.ME[ iSelectedPTW ].ComplexWipeGenerators[2].Wipe;
                        default:
                            // U1, U2 and undefined sources have no mix generator and clear the
                            // target with null.
                            return null;
                    }

                }
                else
                {
                    return System.Windows.Data.Binding.DoNothing;
                }


            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }

    /// <summary>
    /// Mix-mode counterpart for keyer presets. Unlike KeyerPresetPatternSourceToWipeConverter, the
    /// ME index comes straight from the ConverterParameter, not from a device DID. It has no
    /// keyer-wiper cases.
    /// </summary>
    public class KeyerPresetPatternSourceToMixWipeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return SystemResources.Frame.ME[0].ComplexWipeGenerators[0].Wipe;
                }
                if (Converters.IsValueValid(value))
                {
                    int result = System.Convert.ToInt16(value);
                    eKeyerPstPttnSource wipePattern = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), result);
                    int iSelectedKeyer = System.Convert.ToInt16(parameter);
                    // Same swapped slot order as the PTW mix converter: ePatt1→1, ePatt2→0,
                    // eSPG1→3, eSPG2→2.
                    switch (wipePattern)
                    {

                        case eKeyerPstPttnSource.ePatt1:
                            return SystemResources.Frame.ME[ iSelectedKeyer ].ComplexWipeGenerators[1].Wipe;
                        case eKeyerPstPttnSource.ePatt2:
                            return SystemResources.Frame.ME[ iSelectedKeyer ].ComplexWipeGenerators[0].Wipe;
                        case eKeyerPstPttnSource.eSPG1:
                            return SystemResources.Frame.ME[ iSelectedKeyer ].ComplexWipeGenerators[3].Wipe;
                        case eKeyerPstPttnSource.eSPG2:
                            return SystemResources.Frame.ME[ iSelectedKeyer ].ComplexWipeGenerators[2].Wipe;
                        default:
                            // eKeyWpr1, eKeyWpr2, eBox, eU1, eU2 and undefined numbers all return
                            // null here.
                            return null;
                    }

                }
                else
                {
                    return System.Windows.Data.Binding.DoNothing;
                }


            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }

    /// <summary>
    /// Decides whether one generator button is the selected one. values[0] is the numeric pattern
    /// source, values[1] is the designator "Keyer" or "PTW", and the ConverterParameter is the
    /// button label. The result is true only when the label matches the source that the number
    /// names under that designator's enum.
    /// </summary>
    public class WipeGeneratorButtonConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // A null parameter makes parameter.ToString() throw, which ends in DoNothing.
                    int result = System.Convert.ToInt16(values[0]);
                    string button = parameter.ToString();
                    string designator = values[1].ToString();

                    // Designator and button labels are compared with string.Equals, which is exact
                    // and case-sensitive, so "keyer" or "p1" never match.
                    if (designator.Equals("Keyer"))
                    {
                        // Keyer buttons include "KeyWipe 1", "KeyWipe 2" and "Box", which have no
                        // counterpart in the PTW branch.
                        eKeyerPstPttnSource wipePattern = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), result);
                        if ((button.Equals("P1") && wipePattern == eKeyerPstPttnSource.ePatt1))
                        {
                            return true;
                        }
                        else if (button.Equals("P2") && wipePattern == eKeyerPstPttnSource.ePatt2)
                        {
                            return true;
                        }
                        else if (button.Equals("KeyWipe 1") && wipePattern == eKeyerPstPttnSource.eKeyWpr1)
                        {
                            return true;
                        }
                        else if (button.Equals("KeyWipe 2") && wipePattern == eKeyerPstPttnSource.eKeyWpr2)
                        {
                            return true;
                        }
                        else if (button.Equals("Box") && wipePattern == eKeyerPstPttnSource.eBox)
                        {
                            return true;
                        }
                        else if (button.Equals("U1") && wipePattern == eKeyerPstPttnSource.eU1)
                        {
                            return true;
                        }
                        else if (button.Equals("U2") && wipePattern == eKeyerPstPttnSource.eU2)
                        {
                            return true;
                        }
                        else if (button.Equals("S1") && wipePattern == eKeyerPstPttnSource.eSPG1)
                        {
                            return true;
                        }
                        else if (button.Equals("S2") && wipePattern == eKeyerPstPttnSource.eSPG2)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (designator.Equals("PTW"))
                    {
                        // The same number is read as eWipeTransitionSource here, so the same
                        // numeric value can light a different button than under "Keyer" if the two
                        // enums order their members differently.
                        eWipeTransitionSource wipePattern = (eWipeTransitionSource)Enum.ToObject(typeof(eWipeTransitionSource), result);
                        if ((button.Equals("P1") && wipePattern == eWipeTransitionSource.ePatt1))
                        {
                            return true;
                        }
                        else if (button.Equals("P2") && wipePattern == eWipeTransitionSource.ePatt2)
                        {
                            return true;
                        }
                        else if (button.Equals("U1") && wipePattern == eWipeTransitionSource.eU1)
                        {
                            return true;
                        }
                        else if (button.Equals("U2") && wipePattern == eWipeTransitionSource.eU2)
                        {
                            return true;
                        }
                        else if (button.Equals("S1") && wipePattern == eWipeTransitionSource.eSPG1)
                        {
                            return true;
                        }
                        else if (button.Equals("S2") && wipePattern == eWipeTransitionSource.eSPG2)
                        {
                            return true;
                        }
                        else
                        {
                            // A PTW label with no PTW meaning, such as "Box", always yields false.
                            return false;
                        }
                    }
                    else
                    {
                        // Any designator other than "Keyer" or "PTW" leaves the button state
                        // unchanged.
                        return System.Windows.Data.Binding.DoNothing;
                    }
                }
                else
                {
                    return System.Windows.Data.Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { System.Windows.Data.Binding.DoNothing };
        }
    }

    /// <summary>
    /// icon converter for category header in model h and kfshd keyer wipe menus
    /// </summary>
    public class WipePatternIconConverter : IMultiValueConverter
    {
        /// <summary>
        /// Holds the designer-time resource dictionary; it is assigned only when the
        /// DesignerDictionary setter runs in design mode and stays null at run time.
        /// </summary>
        private System.Windows.ResourceDictionary dic;

        /// <summary>
        /// Write-only property, meant to be set from XAML; outside the designer the assigned Uri is
        /// ignored and nothing is loaded.
        /// </summary>
        public Uri DesignerDictionary
        {
            set
            {
                if (SystemResources.IsInDesignMode)
                {
                    dic = new System.Windows.ResourceDictionary();
                    dic.Source = value;
                }
            }
        }

        /// <summary>
        /// This method gives wipe icon image path for input wipe pattern
        /// </summary>
        /// <param name="wipepattern"></param>
        /// <returns></returns>
        private object GetWipeIconResource(int wipepattern)
        {
            // Looks the icon up in the application-wide resources by key. The number-to-key table
            // is not in numeric order: for example 2 gives "Wipe05", 3 gives "Wipe03" and 25 gives
            // "Wipe06". Changing one case changes the icon for that pattern only.
            System.Windows.ResourceDictionary resDict = System.Windows.Application.Current.Resources;
            // Starts as null so every branch below sets it explicitly.
            object icon = null;
            switch (wipepattern)
            {
                case 0:
                    icon = resDict["Wipe01"];
                    break;
                case 1:
                    icon = resDict["Wipe02"];
                    break;
                case 3:
                    icon = resDict["Wipe03"];
                    break;
                case 4:
                    icon = resDict["Wipe04"];
                    break;
                case 2:
                    icon = resDict["Wipe05"];
                    break;
                case 25:
                    icon = resDict["Wipe06"];
                    break;
                case 6:
                    icon = resDict["Wipe07"];
                    break;
                case 5:
                    icon = resDict["Wipe08"];
                    break;
                case 10:
                    icon = resDict["Wipe09"];
                    break;
                case 11:
                    icon = resDict["Wipe10"];
                    break;
                case 23:
                    icon = resDict["Wipe11"];
                    break;
                case 14:
                    icon = resDict["Wipe12"];
                    break;
                case 12:
                    icon = resDict["Wipe13"];
                    break;
                case 26:
                    icon = resDict["Wipe14"];
                    break;
                case 24:
                    icon = resDict["Wipe15"];
                    break;
                case 15:
                    icon = resDict["Wipe16"];
                    break;
                case 20:
                    icon = resDict["Wipe17"];
                    break;
                case 21:
                    icon = resDict["Wipe18"];
                    break;
                case 33:
                    icon = resDict["Wipe19"];
                    break;
                case 17:
                    icon = resDict["Wipe20"];
                    break;
                case 22:
                    icon = resDict["Wipe21"];
                    break;
                case 36:
                    icon = resDict["Wipe22"];
                    break;
                case 16:
                    icon = resDict["Wipe23"];
                    break;
                case 8:
                    icon = resDict["Wipe24"];
                    break;
                case 30:
                    icon = resDict["Wipe25"];
                    break;
                case 31:
                    icon = resDict["Wipe26"];
                    break;
                case 37:
                    icon = resDict["Wipe27"];
                    break;
                case 34:
                    icon = resDict["Wipe28"];
                    break;
                case 32:
                    icon = resDict["Wipe29"];
                    break;
                case 35:
                    icon = resDict["Wipe30"];
                    break;
                case 13:
                    icon = resDict["Wipe31"];
                    break;
                case 18:
                    icon = resDict["Wipe32"];
                    break;
                case 7:
                    icon = resDict["Wipe33"];
                    break;
                case 40:
                    icon = resDict["Wipe34"];
                    break;
                case 41:
                    icon = resDict["Wipe35"];
                    break;
                case 27:
                    icon = resDict["Wipe36"];
                    break;
                case 42:
                    icon = resDict["Wipe37"];
                    break;
                case 43:
                    icon = resDict["Wipe38"];
                    break;
                case 44:
                    icon = resDict["Wipe39"];
                    break;
                case 28:
                    icon = resDict["Wipe40"];
                    break;
                case 59:
                    icon = resDict["Wipe41"];
                    break;
                case 52:
                    icon = resDict["Wipe43"];
                    break;
                case 29:
                    icon = resDict["Wipe44"];
                    break;
                case 49:
                    icon = resDict["Wipe45"];
                    break;
                case 19:
                    icon = resDict["Wipe46"];
                    break;
                case 54:
                    icon = resDict["Wipe47"];
                    break;
                case 56:
                    icon = resDict["Wipe48"];
                    break;
                case 53:
                    icon = resDict["Wipe50"];
                    break;
                case 46:
                    icon = resDict["Wipe57"];
                    break;
                case 51:
                    icon = resDict["Wipe51"];
                    break;
                case 48:
                    icon = resDict["Wipe52"];
                    break;
                case 50:
                    icon = resDict["Wipe53"];
                    break;
                case 47:
                    icon = resDict["Wipe54"];
                    break;
                case 9:
                    icon = resDict["Wipe55"];
                    break;
                case 57:
                    icon = resDict["Wipe56"];
                    break;
                case 55:
                    icon = resDict["Wipe49"];
                    break;
                case 58:
                    icon = resDict["Wipe58"];
                    break;
                case 38:
                    icon = resDict["Wipe59"];
                    break;
                case 39:
                    icon = resDict["Wipe60"];
                    break;
                // Convert passes -1 when no wipe is bound; it gets the same plain white brush as
                // any unlisted number.
                case -1:
                    icon = System.Windows.Media.Brushes.White;
                    break;
                default:
                    icon = System.Windows.Media.Brushes.White;
                    break;
            }
            return icon;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Only dic["Wipe01"] is shown in the designer; if DesignerDictionary was not set,
                // dic is null, the indexer throws, and the catch returns DoNothing.
                if (SystemResources.IsInDesignMode)
                {
                    return dic["Wipe01"];
                }
                // the first check if case of init or erro or system changed in between
                if (values[0] == null || values[0] == DependencyProperty.UnsetValue) return GetWipeIconResource(-1);

                // the second check in case of error or init
                if (values[1] == null || values[1] == DependencyProperty.UnsetValue)
                {
                    // values[1] is only checked here and never read afterwards. It gates the
                    // conversion, and because it is part of the multi-binding, a change to it
                    // re-runs Convert.
                    return Binding.DoNothing;
                }
                else
                {
                    // The initial -1 is always overwritten before use on this path.
                    int result = -1;
                    // If values[0] is not a KeyerWipe, the cast gives null and reading Pattern
                    // throws, which ends in DoNothing.
                    KeyerWipe oKeyerWipe = values[0] as KeyerWipe;
                    // Pattern.Property is narrowed to short, so a value outside the short range
                    // throws instead of choosing an icon.
                    short iCpl_Dve = System.Convert.ToInt16(oKeyerWipe.Pattern.Property);
                    result = System.Convert.ToInt16(iCpl_Dve);
                    // For example, a Property of 25 becomes 25 here and returns the "Wipe06"
                    // resource.
                    return GetWipeIconResource(result);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { System.Windows.Data.Binding.DoNothing };
        }
    }

    /// <summary>
    /// Label converter for wipe generator buttons
    /// </summary>
    public class WipeGeneratorTextConverter : IValueConverter
    {
        /// <summary>
        /// Produces the label for a wipe generator button. The bound value is the pattern number,
        /// and the designator is chosen by whether a ConverterParameter is present. WipesHelper
        /// then maps the pair to a generator name type and text.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    // Designer text comes straight from the localization XML; a missing node would
                    // throw and yield DoNothing.
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText;
                }
                if (Converters.IsValueValid(value))
                {
                    int patId = System.Convert.ToInt16(value);
                    string patType;
                    // Any non-null parameter selects "Keyer", whatever its content, so even a
                    // parameter of "false" or "PTW" yields keyer labels.
                    if (parameter != null)
                    {
                        patType = "Keyer";
                    }
                    else
                    {
                        patType = "PTW";
                    }
                    WipesHelper.EGeneratorNameType eGeneratorNameType = WipesHelper.GetGeneratorNameType(patType, patId);
                    // The second argument is always 0 from this converter.
                    return WipesHelper.GetGeneratorText(eGeneratorNameType, 0);
                }
                else
                {
                    return System.Windows.Data.Binding.DoNothing;
                }


            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }
	
    public class MasterParameterGroupConverter : IValueConverter
    {
        /// <summary>
        /// to check which parameter group it belongs to
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns true when the bound value's text equals the ConverterParameter's text; the
            // comparison is exact, ordinal and case-sensitive. For example, value 3 with parameter
            // "3" gives true, and value 3 with parameter "03" gives false.
            try
            {
                if (Converters.IsValueValid(value))
                {
                    string valuetoCheck = value.ToString();
                    // A null parameter throws here and yields DoNothing.
                    string strParameter = parameter.ToString();
                    if (strParameter.Equals(valuetoCheck))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return System.Windows.Data.Binding.DoNothing;

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }

    public class ModulationTypeConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Only null is screened here, not DependencyProperty.UnsetValue; an unset or
                // non-numeric value makes ToInt16 throw and ends in DoNothing.
                if (value == null)
                    return System.Windows.Data.Binding.DoNothing;
                int invalue = System.Convert.ToInt16(value);
                // The ConverterParameter selects which bit to test and must be 0 or 1.
                int iPower = System.Convert.ToInt16(parameter);
                // Returns whether bit iPower of the bound value is set, as decoded by
                // BitConverterHelper; for example, value 2 with parameter 1 gives true and with
                // parameter 0 gives false.
                if (ModulationTypeConverter.BitConverterHelper(invalue, iPower))
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }

        /// <summary>
        /// converts the input value(integer) to boolean values by setting its flags
        /// </summary>
        /// <param name="value"></param>
        /// <param name="power"></param>
        /// <returns></returns>
        public static bool BitConverterHelper(int value, int power)
        {
            // Decodes the two low flags from high to low. The flag for 2 is checked first, then
            // the flag for 1, each subtracted once found. Traces: 0 gives [false,false], 1 gives
            // [true,false], 2 gives [false,true], 3 gives [true,true]. At 4, 4%2 is 0 and 4 is not
            // 2, then 4%1 is 0 and 4 is not 1, so both stay false. Negative values set nothing.
            bool[] values = new bool[] { false, false };
            for (int i = 1; i >= 0; i--)
            {
                // checkValue is 2 on the first pass and 1 on the second.
                int checkValue = (int)Math.Pow(2, i);
                if (value >= checkValue)
                {
                    // Matches either the exact power or an odd remainder; the subtraction lets the
                    // next, smaller power be tested on what is left.
                    if (value == checkValue || value % checkValue >= 1)
                    {
                        values[i] = true;
                        value = value - checkValue;
                    }
                }

            }

            // A power other than 0 or 1 throws IndexOutOfRangeException; inside Convert it is
            // caught, but a direct caller receives it.
            return values[power];
        }
    }

    public class ModifierControlEnableConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // values[0] is the numeric pattern source and values[1] the designator, as in
                // WipeGeneratorButtonConverter.
                if (Converters.IsValueValid(values))
                {
                    int result = System.Convert.ToInt16(values[0]);
                    string designator = values[1].ToString();
                    // WipesHelper maps the designator and number to a generator name type. Only
                    // P1, P2, S1 and S2 enable the controls; every other type, including keyer
                    // wipers, disables them.
                    WipesHelper.EGeneratorNameType eGeneratorNameType = WipesHelper.GetGeneratorNameType(designator, result);

                    switch (eGeneratorNameType)
                    {
                        case WipesHelper.EGeneratorNameType.ET_P1:
                        case WipesHelper.EGeneratorNameType.ET_P2:
                        case WipesHelper.EGeneratorNameType.ET_S1:
                        case WipesHelper.EGeneratorNameType.ET_S2:
                            return true;
                        default:
                            return false;
                    }
                }
                else
                {
                    return System.Windows.Data.Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { System.Windows.Data.Binding.DoNothing };
        }
    }

    public class PointOfUseEnableConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // The order is the reverse of the other multi-converters here: values[0] is
                    // the designator and values[1] the pattern number.
                    string designator = values[0].ToString();
                    // The number is converted even on the PTW path where it is not used, so a
                    // non-numeric value still ends in DoNothing.
                    int result = System.Convert.ToInt16(values[1]);
                    string converterType = parameter.ToString();
                    // The ConverterParameter names the control being enabled; comparisons are
                    // exact and case-sensitive.
                    if (designator.Equals("PTW"))
                    {
                        // Transitions disable the Box, KeyWipe, Opacity and Size controls and
                        // enable every other named control, whatever pattern is selected.
                        if (converterType.Equals("Box") || converterType.Equals("KeyWipe") || converterType.Equals("Opacity") || converterType.Equals("Size"))
                        {
                            return false;
                        }
                        return true;
                    }
                    else
                    {
                        // Any designator other than "PTW" is treated as a keyer, including
                        // null-free but unexpected strings.
                        eKeyerPstPttnSource keyerWipe = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), result);
                        switch (keyerWipe)
                        {
                            // Pattern, keyer-wiper and U sources disable only FlipFlop; Size stays
                            // enabled.
                            case eKeyerPstPttnSource.ePatt1:
                            case eKeyerPstPttnSource.ePatt2:
                            case eKeyerPstPttnSource.eKeyWpr1:
                            case eKeyerPstPttnSource.eKeyWpr2:
                            case eKeyerPstPttnSource.eU1:
                            case eKeyerPstPttnSource.eU2:
                                if (converterType.Equals("FlipFlop"))
                                {
                                    return false;
                                }
                                return true;
                            // Box, SPG1, SPG2 and undefined numbers disable both FlipFlop and
                            // Size.
                            default:
                                if (converterType.Equals("FlipFlop") || converterType.Equals("Size"))
                                {
                                    return false;
                                }
                                return true;
                        }
                    }
                }
                else
                    return System.Windows.Data.Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { System.Windows.Data.Binding.DoNothing };
        }
    }
	 public class WipePatternHeaderConverter : IMultiValueConverter
    {
        /// <summary>
        /// Produces the header text for the selected generator. values[0] is the pattern number,
        /// values[1] is the WipePOU model and values[2] is the designator. The ConverterParameter,
        /// read as a boolean, chooses mix mode.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1Pattern").InnerText;
                }
                if (Converters.IsValueValid(values))
                {
                    int result = System.Convert.ToInt16(values[0]);
                    // If values[1] is not a WipePOU, wipeModel is null; this only fails, with
                    // DoNothing, when the keyer branch below reads its DID.
                    WipeModelBase.WipePOU wipeModel = values[1] as WipeModelBase.WipePOU;
                    string designator = values[2].ToString();
                    // Convert.ToBoolean of a null parameter gives false; the string "True" gives
                    // true, while a string that is not a boolean throws and ends in DoNothing.
                    bool bIsMixMode = System.Convert.ToBoolean(parameter);
                    WipesHelper.EGeneratorNameType eGeneratorNameType = WipesHelper.GetGeneratorNameType(designator, result);
                    // Mix mode swaps the labels within each pair: P1 shows the P2 mix text and S1
                    // the S2 mix text. This matches the swapped generator slots in the
                    // *MixWipeConverter classes above.
                    if (bIsMixMode)
                    {
                        if (eGeneratorNameType == WipesHelper.EGeneratorNameType.ET_P1)
                        {
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/MixPatternP2").InnerText;
                        }
                        else if (eGeneratorNameType == WipesHelper.EGeneratorNameType.ET_P2)
                        {
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/MixPatternP1").InnerText;
                        }
                        else if (eGeneratorNameType == WipesHelper.EGeneratorNameType.ET_S1)
                        {
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/MixPatternS2").InnerText;
                        }
                        else if (eGeneratorNameType == WipesHelper.EGeneratorNameType.ET_S2)
                        {
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/MixPatternS1").InnerText;
                        }
                        else
                        {
                            // Keyer-wiper and U types have no mix header, so the previous text
                            // stays.
                            return System.Windows.Data.Binding.DoNothing;
                        }
                    }
                    else
                    {
                        if (eGeneratorNameType == WipesHelper.EGeneratorNameType.ET_P1)
                        {
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1Pattern").InnerText; ;
                        }
                        else if (eGeneratorNameType == WipesHelper.EGeneratorNameType.ET_P2)
                        {
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P2Pattern").InnerText; ;
                        }
                        else if (eGeneratorNameType == WipesHelper.EGeneratorNameType.ET_S1)
                        {
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S1Pattern").InnerText; ;
                        }
                        else if (eGeneratorNameType == WipesHelper.EGeneratorNameType.ET_S2)
                        {
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S2Pattern").InnerText; ;
                        }
                        else if (eGeneratorNameType == WipesHelper.EGeneratorNameType.ET_K1 || eGeneratorNameType == WipesHelper.EGeneratorNameType.ET_K2)
                        {
                            int iMeId, iKeyerId;
                            // Here the second out value is used as the keyer index.
                            CPLHelper.GetKeyerID(wipeModel.DID, out iMeId, out iKeyerId, true);
                            // The index is shown one-based; for example, an index of 0 produces
                            // the keyer text followed by "1", a space and the wipe text.
                            iKeyerId = iKeyerId + 1;
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Keyer").InnerText + iKeyerId.ToString() + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Wipe").InnerText;
                        }
                        else
                        {
                            // Any other generator type leaves the header unchanged.
                            return System.Windows.Data.Binding.DoNothing;
                        }
                    }
                }
                else
                {
                    return System.Windows.Data.Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { System.Windows.Data.Binding.DoNothing };
        }
    }

    public class PositionerConverter : IValueConverter
    {
        /// <summary>
        /// Turns a positioner type number into a label: "---" for none, the localized "Norm" text
        /// for normal, and the localized "Auto" text for every other value, including numbers the
        /// enum does not name.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Norm").InnerText;
                }

                if (Converters.IsValueValid(value))
                {
                    // A number outside the short range throws here and yields DoNothing.
                    int result = System.Convert.ToInt16(value);
                    ePositionerIDType enPositionerIDType = (ePositionerIDType)Enum.ToObject(typeof(ePositionerIDType), result);
                    switch (enPositionerIDType)
                    {
                        case ePositionerIDType.enPositionerTypeNone:
                            return "---";
                        case ePositionerIDType.enPositionerTypeNormal:
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Norm").InnerText;
                        default:
                            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Auto").InnerText;
                    }
                }
                else
                {
                    return System.Windows.Data.Binding.DoNothing;
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }

    public class MultiplyConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converter to set Multiply horix or vertical or both 
        /// </summary>
        /// <param name="values">multiple value i.e flip and flop</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Turns the two bound booleans into a localized multiply label. values[0] true alone
            // gives "Horz", values[1] true alone gives "Vert", both true gives "Both", and both
            // false gives "---".
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Horz").InnerText;
                }
                if (Converters.IsValueValid(values))
                {
                    // Convert.ToBoolean accepts bools, numbers and the strings "True"/"False";
                    // other strings throw and end in DoNothing.
                    bool blnResult1 = System.Convert.ToBoolean(values[0]);
                    bool blnResult2 = System.Convert.ToBoolean(values[1]);


                    if (blnResult1 == true && blnResult2 == false)
                    {
                        //flipflop
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Horz").InnerText;
                    }
                    else if (blnResult1 == false && blnResult2 == true)
                    {
                        //updown
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Vert").InnerText;
                    }
                    else if (blnResult1 == true && blnResult2 == true)
                    {
                        //both
                        return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Both").InnerText;
                    }
                    else
                    {

                        return "---";
                    }
                }
                else
                {
                    // Input rejected by IsValueValid returns null rather than DoNothing, so the
                    // target is cleared instead of keeping its previous label.
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return System.Windows.Data.Binding.DoNothing;
            }

        }

        /// <summary>
        /// A one-element array holding DoNothing, so neither flag source is ever written back from
        /// the label.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { System.Windows.Data.Binding.DoNothing };
        }

    }
}
