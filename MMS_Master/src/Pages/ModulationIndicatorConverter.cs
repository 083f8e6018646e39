/*
 * WPF binding converters and a template selector for the wipe pattern screens, turning raw device
 * states into the short text or flags shown in each generator row. The indicator converters return
 * a fixed sample in design mode, pass their inputs to Converters.IsValueValid, turn integers into
 * the device enums and map them to localized strings looked up under //MMS_Master/Wipe/Patterns.
 * Multi-value converters read their inputs by position, so the binding order in the markup must
 * match the indexes used here. Exceptions are logged and turned into Binding.DoNothing, which
 * leaves the target showing its previous value. None of the ConvertBack methods writes anything
 * back to the source.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Devices;
using SharedEnums;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Pages.eDPM;
namespace MMS_Master.Pages
{
    /// <summary>
    /// Shows which axes a wipe is modulated on: "---" when off, or the localized vertical,
    /// horizontal or both label.
    /// </summary>
    public class ModulationIndicatorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // In the designer there is no live device data, so a sample label is returned to
                // give the layout some text to measure.
                if (SystemResources.IsInDesignMode == true)
                {
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Horz").InnerText;
                }
                if (Converters.IsValueValid(value) == true)
                {
                    // Convert.ToInt16 throws for values outside the short range; the catch below
                    // logs that and returns DoNothing. Enum.ToObject does not check that the
                    // number is a defined member, so an unknown number reaches the final DoNothing
                    // return instead of throwing.
                    int intState = System.Convert.ToInt16(value);
                    eModulationType state = (eModulationType)Enum.ToObject(typeof(eModulationType), intState);

                    if (state == eModulationType.MT_OFF) return "---";
                    if (state == eModulationType.MT_VERT_MOD) return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Vert").InnerText;
                    if (state == eModulationType.MT_HORZ_MOD) return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Horz").InnerText;
                    if (state == eModulationType.MT_BOTH_MOD) return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Both").InnerText;

                    // A number that is none of the four modulation types leaves the displayed text
                    // unchanged.
                    return Binding.DoNothing;
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                // Logging here keeps a bad binding value from surfacing as a binding error; the
                // target simply keeps its last text.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// The indicator is display-only, so a two-way binding never pushes anything back to the
        /// source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Shows the waveform of the active modulation. values[0] is the modulation type, values[1] the
    /// horizontal waveform and values[2] the vertical waveform; only the waveforms of the active
    /// axes appear. For example, both axes with vertical triangle and horizontal sine give the Tri
    /// text, a slash, then the Sine text.
    /// </summary>
    public class WaveFormIndicatorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode == true)
                {
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Saw").InnerText;
                }
                if (Converters.IsValueValid(values) == true)
                {
                    // All three inputs are converted before the type is checked, so an
                    // out-of-range waveform throws even when modulation is off.
                    int intType = System.Convert.ToInt16(values[0]);
                    eModulationType modType = (eModulationType)Enum.ToObject(typeof(eModulationType), intType);

                    int intHorzWaveform = System.Convert.ToInt16(values[1]);
                    eModulationWaveform horzWaveform = (eModulationWaveform)Enum.ToObject(typeof(eModulationWaveform), intHorzWaveform);

                    int intVertWaveform = System.Convert.ToInt16(values[2]);
                    eModulationWaveform vertWaveform = (eModulationWaveform)Enum.ToObject(typeof(eModulationWaveform), intVertWaveform);

                    if (modType == eModulationType.MT_OFF)
                        return "---";

                    else if (modType == eModulationType.MT_VERT_MOD)
                    {
                        return GetWaveFormText(vertWaveform);
                    }
                    else if (modType == eModulationType.MT_HORZ_MOD)
                    {
                        return GetWaveFormText(horzWaveform);
                    }
                    else if (modType == eModulationType.MT_BOTH_MOD)
                    {
                        // Vertical comes first in the combined text. If either waveform is
                        // unmapped, GetWaveFormText returns null, which concatenates as an empty
                        // string, giving text such as "Tri/".
                        String sWaveform = GetWaveFormText(vertWaveform) + "/" + GetWaveFormText(horzWaveform);
                        return sWaveform;
                    }
                    // Unlike the single-value converters, an unknown type or failed validation
                    // returns null, so the target's text is cleared rather than kept.
                    return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Maps a waveform to its localized short name. MODWF_NONE is shown with the Saw label; any
        /// other unmatched value yields null.
        /// </summary>
        private String GetWaveFormText(eModulationWaveform state)
        {
            if (state == eModulationWaveform.MODWF_NONE)
                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Saw").InnerText;
            else if (state == eModulationWaveform.MODWF_TRIANGLE)
                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Tri").InnerText;
            else if (state == eModulationWaveform.MODWF_SQUARE)
                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Sq").InnerText;
            else if (state == eModulationWaveform.MODWF_SINE)
                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Sine").InnerText;
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Shows the modulation amount or frequency. values[1] is the horizontal value and values[2]
    /// the vertical one; a single active axis shows that value's own ToString text unchanged.
    /// </summary>
    public class AmpFreqIndicatorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode == true)
                {
                    return "Value";
                }
                if (Converters.IsValueValid(values) == true)
                {
                    int intType = System.Convert.ToInt16(values[0]);
                    eModulationType modType = (eModulationType)Enum.ToObject(typeof(eModulationType), intType);

                    // Both strings are built before the type check, so a null in either slot
                    // throws and is caught, whatever the modulation type.
                    String hAmpFreq = values[1].ToString();
                    String vAmpFreq = values[2].ToString();

                    if (modType == eModulationType.MT_OFF)
                        return "---";

                    else if (modType == eModulationType.MT_VERT_MOD)
                    {
                        return vAmpFreq;
                    }
                    else if (modType == eModulationType.MT_HORZ_MOD)
                    {
                        return hAmpFreq;
                    }
                    else if (modType == eModulationType.MT_BOTH_MOD)
                    {
                        ToDoubleConverter conv = new ToDoubleConverter();
                        Double dh = (Double)conv.Convert(values[1], null, null, null);
                        Double dv = (Double)conv.Convert(values[2], null, null, null);

                        // Horizontal comes first here, the opposite order to the waveform
                        // indicator. Math.Round uses banker's rounding: 2.46 and 0.85 give
                        // "2.5/0.8". The numbers are formatted with the thread's current culture,
                        // not the culture argument.
                        String returnVal = Math.Round(dh, 1) + "/" + Math.Round(dv, 1);
                        return returnVal;
                    }
                    return null;
                }
                else
                {
                    return null;
                }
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

    /// <summary>
    /// Shows the pattern mix mode as the localized Mix, NAM plus or NAM minus label; other values
    /// leave the text unchanged.
    /// </summary>
    public class MixTypeIndicatorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode == true)
                {
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Mix").InnerText;
                }
                if (Converters.IsValueValid(value) == true)
                {
                    int intState = System.Convert.ToInt16(value);
                    ePatternMixType state = (ePatternMixType)Enum.ToObject(typeof(ePatternMixType), intState);
                    switch (state)
                    {
                        case ePatternMixType.MIX_MIX:
                            {
                                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Mix").InnerText;
                            }
                        case ePatternMixType.MIX_PLUS_NAM:
                            {
                                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/NamPlusSmall").InnerText;
                            }
                        case ePatternMixType.MIX_MINUS_NAM:
                            {
                                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/NamMinusSmall").InnerText;
                            }
                        default:
                            {
                                return Binding.DoNothing;
                            }
                    }
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Names the generator for a row. values[0] is the generator number, values[1] the keyer wipe
    /// object and values[2] the function suffix; WipesHelper.GetGeneratorNameType combines the
    /// suffix and number to pick the name type.
    /// </summary>
    public class GeneratorIndicatorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode == true)
                {
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText;
                }
                if (Converters.IsValueValid(values) == true)
                {
                    int gen = System.Convert.ToInt16(values[0]);
                    // If values[1] is not a KeyerWipe, this is null and reading DID below throws;
                    // the catch logs it and returns DoNothing.
                    KeyerWipe keyerWipe = values[1] as KeyerWipe;
                    String funcSuffix = values[2].ToString();

                    WipesHelper.EGeneratorNameType genType = WipesHelper.GetGeneratorNameType(funcSuffix, gen);
                    // Keyer generators are labelled from the keyer wipe's id instead of the
                    // generic generator text.
                    if (genType == WipesHelper.EGeneratorNameType.ET_K1 ||
                        genType == WipesHelper.EGeneratorNameType.ET_K2)
                    {
                        int kg, k, a;
                        CPLHelper.GetKeyerWipeID(keyerWipe.DID, out kg, out k, out a);
                        k += 1;
                        // The third id part is shifted by one for display, so a value of 0 shows
                        // as "K1" and 1 as "K2".
                        a += 1;

                        String keyerWipeName = "K" + a;
                        return keyerWipeName;
                    }
                    else
                    {
                        return WipesHelper.GetGeneratorText(genType, 0);
                    }
                }
                else
                {
                    return Binding.DoNothing;
                }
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

    /// <summary>
    /// Shows the wipe direction as the localized Norm or Revr label; other values leave the text
    /// unchanged.
    /// </summary>
    public class DirectionIndicatorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode == true)
                {
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Norm").InnerText;
                }
                if (Converters.IsValueValid(value) == true)
                {
                    int intState = System.Convert.ToInt16(value);
                    eWipeDirection state = (eWipeDirection)Enum.ToObject(typeof(eWipeDirection), intState);
                    switch (state)
                    {
                        case eWipeDirection.WIPEDYNAMIC_DIR_NORM:
                            {
                                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Norm").InnerText;
                            }
                        case eWipeDirection.WIPEDYNAMIC_DIR_REVR:
                            {
                                return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Revr").InnerText;
                            }
                        default:
                            {
                                return Binding.DoNothing;
                            }
                    }
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Shows a wipe size. values[0] is a flag that is true when the wipe is off, and values[1] the
    /// size; when the flag is set, "---" replaces the size.
    /// </summary>
    public class SizeIndicatorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode == true)
                {
                    return "Value";
                }
                if (Converters.IsValueValid(values) == true)
                {
                    // Convert.ToBoolean accepts booleans, numbers (non-zero is true) and the
                    // strings "True"/"False"; anything else throws and is caught.
                    bool isWipeOff = System.Convert.ToBoolean(values[0]);
                    String xSize = values[1].ToString();

                    String str = "---";
                    if (isWipeOff)
                        return str;
                    return xSize;
                }
                else
                {
                    return Binding.DoNothing;
                }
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

    /// <summary>
    /// Produces the IsEnabled flag for one generator button, named by the converter parameter (S1,
    /// S2, P1 or P2). values[0] is the ME mode, values[1] the wipe model, values[2] the function
    /// suffix and values[3] the partition type. There is no design-mode branch.
    /// </summary>
    public class GeneratorEnableConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The null and UnsetValue checks are done here rather than through
                // Converters.IsValueValid. They cover only the first three inputs; values[3] is
                // checked only in the branch that reads it.
                if (values[0] != null && values[1] != null && values[2] != null &&
                    values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue && 
                    values[2] != DependencyProperty.UnsetValue)
                {
                    int intMEType = System.Convert.ToInt16(values[0]);
                    eMEModeType meType = (eMEModeType)Enum.ToObject(typeof(eMEModeType), intMEType);
                    String funcSuffix = values[2].ToString();

                    // A missing converter parameter throws here and ends in the catch, so every
                    // binding using this converter must set one.
                    String currPAT = parameter.ToString();
                    
                    // Outside PTW mode the S buttons are always disabled and the P buttons always
                    // enabled. In PTW mode the rule depends on the function suffix and then on the
                    // wipe id or partition type.
                    if (meType == eMEModeType.MODE_PTW)
                    {
                        if (funcSuffix.Equals("PTW"))
                        {
                            WipeModelBase.WipePOU model = values[1] as WipeModelBase.WipePOU;

                            int wg, w;
                            // The second part of the wipe id picks which button pair is switched
                            // off. If values[1] is not a WipePOU, model is null and this line
                            // throws into the catch.
                            CPLHelper.GetWipeID(model.DID, out wg, out w);

                            // Example: with w of 0, parameter "S2" returns false and "P1" returns
                            // true; with any other w, "P1" returns false and "S2" returns true.
                            if (w == 0)
                            {
                                if (currPAT.Equals("S1") || currPAT.Equals("S2"))
                                    return false;
                                else
                                    return true;
                            }
                            else
                            {
                                if (currPAT.Equals("P1") || currPAT.Equals("P2"))
                                    return false;
                                else
                                    return true;
                            }
                        }
                        else
                        {
                            // Other suffixes in PTW mode depend on the partition type in
                            // values[3]. A binding with fewer than four values throws on this
                            // index and ends in the catch.
                            if (values[3] != DependencyProperty.UnsetValue)
                            {
                                int intPType = System.Convert.ToInt16(values[3]);
                                eMEPartitionType pType = (eMEPartitionType)Enum.ToObject(typeof(eMEPartitionType), intPType);
                                // TDW partitions disable the S pair, KEY partitions disable the P
                                // pair, and FILL partitions leave every button enabled.
                                if (pType == eMEPartitionType.mePART_TDW)
                                {
                                    if (currPAT.Equals("S1") || currPAT.Equals("S2"))
                                        return false;
                                    else
                                        return true;
                                }
                                else if (pType == eMEPartitionType.mePART_KEY)
                                {
                                    if (currPAT.Equals("P1") || currPAT.Equals("P2"))
                                       return false;
                                    else
                                        return true;
                                }
                                else if (pType == eMEPartitionType.mePART_FILL)
                                {
                                    return true;
                                }
                                else
                                {
                                    // Any other partition type leaves IsEnabled unchanged.
                                    return Binding.DoNothing;
                                }
                            }
                            else
                            {
                                return Binding.DoNothing;
                            }
                        }
                    }
                    else
                    {
                        if (currPAT.Equals("S1") || currPAT.Equals("S2"))
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return Binding.DoNothing;
                }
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

    /// <summary>
    /// Chooses the list template for each wipe POU model. Keyer entries whose keyer index is below
    /// 4 and whose third id part is 0 get the full template; other keyer entries get the empty one.
    /// Non-keyer entries always get the full template.
    /// </summary>
    public class KayenneDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as FrameworkElement;
            // Items that are not WipePOUModel, or a container that is not a FrameworkElement,
            // return null, so WPF falls back to its default template.
            if (element != null && item != null && item is WipePOUModel)
            {
                WipePOUModel model = item as WipePOUModel;
                int kg = 0, k = 0, a = 0;
                if (model.Type.Equals(E_WipePOUType.Keyer))
                {
                    // Example: k of 3 with a of 0 selects WipePOU_Template, while k of 4 or a of 1
                    // selects WipeEmptyPOU_Template. FindResource throws if the key cannot be
                    // found from the container.
                    CPLHelper.GetKeyerWipeID(model.WipePOUDID, out kg, out k, out a);
                    if (k < 4 && a < 1)
                        return element.FindResource("WipePOU_Template") as DataTemplate;
                    else
                        return element.FindResource("WipeEmptyPOU_Template") as DataTemplate;
                }
                else
                {
                    return element.FindResource("WipePOU_Template") as DataTemplate;
                }
            }

            return null;
        }
    }
}
