/*
 * Value converters turn raw wipe and modulation settings from the device into short localized
 * indicator texts and generator enable flags. A template selector also picks the layout for wipe
 * POU items. When SystemResources.IsInDesignMode is set, each text converter returns a fixed
 * sample. Otherwise it validates its input, turns the number into the matching enum with
 * Enum.ToObject, and looks up a text node through LocalizationMgr. Input that cannot be mapped
 * mostly yields Binding.DoNothing or null, and every caught exception is logged first. All
 * ConvertBack methods return DoNothing, so these bindings work one way only.
 */
using System;
using System.Linq.Expressions;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Data;
using MMS_Master.Localization;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using LogNut;
using SharedEnums;
using MMS_Master.Pages.Shared;
using Devices;
using MMS_Master.Pages.eDPM;

namespace MMS_Master.Pages.eDPM
{
    /// <summary>
    /// Maps the modulation type to an axis label: NEITHER gives the literal ---, while VERTICAL,
    /// HORIZONTAL and BOTH give localized names.
    /// </summary>
    public class ModulationIndicatorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Horz").InnerText;
                }
                else
                {
                    if (Converters.IsValueValid(value))
                    {
                        int iModType = System.Convert.ToInt16(value);
                        // Enum.ToObject does not reject undefined numbers, so an unknown value
                        // reaches the final else and returns DoNothing, which leaves the target
                        // text unchanged. A value outside the Int16 range makes ToInt16 throw
                        // OverflowException, which is logged and also yields DoNothing.
                        eModulationType type = (eModulationType)Enum.ToObject(typeof(eModulationType), iModType);

                        if (type == eModulationType.NEITHER)
                            return "---";
                        else if (type == eModulationType.VERTICAL)
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Vert").InnerText;
                        else if (type == eModulationType.HORIZONTAL)
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Horz").InnerText;
                        else if (type == eModulationType.BOTH)
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Both").InnerText;
                        else
                            return Binding.DoNothing;
                    }
                    else
                    {
                        return Binding.DoNothing;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
    /// <summary>
    /// Expects three bound values in order: modulation type, horizontal waveform and vertical
    /// waveform. The waveform shown follows the active axis, and BOTH joins vertical then
    /// horizontal with a slash. Example: BOTH with horizontal SINE and vertical SQUARE gives the Sq
    /// text, a slash, then the Sine text.
    /// </summary>
    public class WaveFormIndicatorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Saw").InnerText;
                }
                else
                {
                    if (Converters.IsValueValid(values))
                    {
                        // Modulation Type
                        int iModType = System.Convert.ToInt16(values[0]);
                        eModulationType modulationType = (eModulationType)Enum.ToObject(typeof(eModulationType), iModType);

                        // Horizontal Waveform
                        int iHorzMod = System.Convert.ToInt16(values[1]);
                        eModulationWaveform horzWaveForm = (eModulationWaveform)Enum.ToObject(typeof(eModulationWaveform), iHorzMod);

                        // Vertical Waveform
                        int iVertMod = System.Convert.ToInt16(values[2]);
                        eModulationWaveform vertWaveForm = (eModulationWaveform)Enum.ToObject(typeof(eModulationWaveform), iVertMod);

                        if (modulationType == eModulationType.NEITHER)
                        {
                            return "---";
                        }
                        else if (modulationType == eModulationType.VERTICAL)
                        {
                            return GetWaveFormText(vertWaveForm);
                        }
                        else if (modulationType == eModulationType.HORIZONTAL)
                        {
                            return GetWaveFormText(horzWaveForm);
                        }
                        else if (modulationType == eModulationType.BOTH)
                        {
                            // GetWaveFormText returns null for an undefined waveform, and null
                            // concatenates as an empty string, so such a value leaves its side of
                            // the slash blank.
                            return GetWaveFormText(vertWaveForm) + "/" + GetWaveFormText(horzWaveForm);
                        }
                        else
                        {
                            // Unknown types and invalid input return null here, not DoNothing as
                            // in the single-value converters, so the target text is cleared rather
                            // than kept.
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Maps the four known waveforms to their localized short names; any other value returns
        /// null.
        /// </summary>
        private string GetWaveFormText(eModulationWaveform state)
        {
            if (state == eModulationWaveform.SAWTOOTH)
                return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Saw").InnerText;
            else if (state == eModulationWaveform.TRIANGLE)
                return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Tri").InnerText;
            else if (state == eModulationWaveform.SQUARE)
                return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Sq").InnerText;
            else if (state == eModulationWaveform.SINE)
                return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Sine").InnerText;
            else
                return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
    /// <summary>
    /// Takes the modulation type, then the horizontal and vertical amplitude or frequency. The
    /// single-axis cases pass the bound value through ToString unrounded, while BOTH converts both
    /// values to double and rounds each to one decimal.
    /// </summary>
    public class AmpFreqIndicatorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return "Value";
                }
                else
                {
                    if (Converters.IsValueValid(values))
                    {
                        // Modulation Type
                        int iModType = System.Convert.ToInt16(values[0]);
                        eModulationType modulationType = (eModulationType)Enum.ToObject(typeof(eModulationType), iModType);

                        // Horizontal Amplitude or Frequency
                        string HorzAmpFreq = values[1].ToString();

                        // Vertical Amplitude or Frequency
                        string VertAmpFreq = values[2].ToString();

                        if (modulationType == eModulationType.NEITHER)
                        {
                            return "---";
                        }
                        else if (modulationType == eModulationType.VERTICAL)
                        {
                            return VertAmpFreq;
                        }
                        else if (modulationType == eModulationType.HORIZONTAL)
                        {
                            return HorzAmpFreq;
                        }
                        else if (modulationType == eModulationType.BOTH)
                        {
                            ToDoubleConverter converter = new ToDoubleConverter();
                            double dHorzAmpFreq = (double)converter.Convert(values[1], null, null, null);
                            double dVertAmpFreq = (double)converter.Convert(values[2], null, null, null);
                            // Math.Round rounds halves to even, so horizontal 12.34 and vertical
                            // 0.25 give 12.3/0.2. ToString uses the current culture, so the
                            // decimal separator can differ by locale.
                            return Math.Round(dHorzAmpFreq, 1).ToString() + "/" + Math.Round(dVertAmpFreq, 1).ToString();
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// Maps MIX, NAM_PLUS and NAM_MINUS to localized labels, using the small-text nodes for the
    /// plus and minus types. Any other value returns DoNothing.
    /// </summary>
    public class MixTypeIndicatorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Mix").InnerText;
                }
                else
                {
                    if (Converters.IsValueValid(value))
                    {
                        int MixType = System.Convert.ToInt16(value);
                        ePatternMixType type = (ePatternMixType)Enum.ToObject(typeof(ePatternMixType), MixType);

                        if (type == ePatternMixType.MIX)
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Mix").InnerText;
                        else if (type == ePatternMixType.NAM_PLUS)
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/NamPlusSmall").InnerText;
                        else if (type == ePatternMixType.NAM_MINUS)
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/NamMinusSmall").InnerText;

                        else
                            return Binding.DoNothing;
                    }
                    else
                    {
                        return Binding.DoNothing;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }


    /// <summary>
    /// Bound values are the mix type, the KeyerWipe device object and the generator text.
    /// WipeModel.GetGeneratorText combines the text and mix type into the key that picks the label.
    /// </summary>
    public class GeneratorIndicatorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/P1").InnerText;
                }
                else
                {
                    if (Converters.IsValueValid(values))
                    {
                        int MixType = System.Convert.ToInt16(values[0]);

                        KeyerWipe keyerWipe = values[1] as KeyerWipe;

                        string GenText = values[2].ToString();

                        string generator = WipeModel.GetGeneratorText(GenText, MixType);

                        // Keys are matched case-sensitively with string.Equals, and a key with no
                        // branch falls through to DoNothing.
                        if (generator.Equals("P1"))
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/P1").InnerText;
                        else if (generator.Equals("P2"))
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/P2").InnerText;
                        else if (generator.Equals("S1"))
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/S1").InnerText;
                        else if (generator.Equals("S2"))
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/S2").InnerText;
                        else if (generator.Equals("Box"))
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Box").InnerText;
                        else if (generator.Equals("U1"))
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/U1").InnerText;
                        else if (generator.Equals("U2"))
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/U2").InnerText;
                        else if (generator.Equals("KeyerWipe1") || generator.Equals("KeyerWipe2"))
                        {

                            // Both keyer keys share this path, and the number shown comes from the
                            // device DID, not the key name. The label is K plus the fill index
                            // from GetChannelWipeID plus one, so fill 0 shows K1 and fill 1 shows
                            // K2. If values[1] is not a KeyerWipe, the as cast gives null, reading
                            // DID throws, and the catch returns DoNothing.
                            int iClean;
                            int iBorder;
                            int iFill;
                            CPLHelper.GetChannelWipeID(keyerWipe.DID, out iClean, out iBorder, out iFill);
                            iBorder++;
                            iFill++;
                            return @"K" + iFill;
                        }

                        else
                            return Binding.DoNothing;


                    }
                    else
                    {
                        return Binding.DoNothing;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    /// <summary>
    /// NORMAL and REVERSE map to the Norm and Revr labels, and anything else returns DoNothing.
    /// </summary>
    public class DirectionIndicatorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Norm").InnerText;
                }
                else
                {
                    if (Converters.IsValueValid(value))
                    {

                        int WipeDir = System.Convert.ToInt16(value);
                        eWipeDirection dir = (eWipeDirection)Enum.ToObject(typeof(eWipeDirection), WipeDir);

                        if (dir == eWipeDirection.NORMAL)
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Norm").InnerText;
                        else if (dir == eWipeDirection.REVERSE)
                            return LocalizationMgr.Instance.SelectSingleNode(@"//MMS_Master/Wipe/Patterns/Revr").InnerText;
                        else
                            return Binding.DoNothing;
                    }
                    else
                    {
                        return Binding.DoNothing;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// values[0] is a disabled flag and values[1] the size. A true flag shows --- in place of the
    /// size; otherwise the size's ToString is shown as is.
    /// </summary>
    public class SizeIndicatorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return "Value";
                }
                else
                {
                    if (Converters.IsValueValid(values))
                    {
                        // Convert.ToBoolean on a non-boolean string such as yes throws
                        // FormatException, which is logged and becomes DoNothing.
                        bool bIsDisabled = System.Convert.ToBoolean(values[0]);
                        string Size = values[1].ToString();
                        String DisabledText = "---";
                        if (bIsDisabled)
                            return DisabledText;
                        else
                            return Size;
                    }
                    else
                    {
                        return Binding.DoNothing;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    public class GeneratorEnableConverter : IMultiValueConverter // only disable in L/R, and check value scenario
    {
        /// <summary>
        /// Decides whether the generator named by ConverterParameter may be chosen; the result is
        /// compared against P1, P2, S1 and S2, and any other name is allowed. It uses the ME mode
        /// in values[0], the wipe POU in values[1], the generator text in values[2] and, for
        /// non-PTW mixes, the partition type in values[3]. It checks the first three values for
        /// null and UnsetValue itself rather than calling Converters.IsValueValid.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values[0] != null && values[1] != null && values[2] != null &&
                    values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue && values[2] != DependencyProperty.UnsetValue)
                {
                    // Mixeffect type / device type
                    int iMEType = System.Convert.ToInt16(values[0]);
                    eMEModeType METype = (eMEModeType)Enum.ToObject(typeof(eMEModeType), iMEType);

                    string strGenText = values[2].ToString();

                    // parameter must be set in the binding. A null parameter makes ToString throw
                    // NullReferenceException, which is logged and yields DoNothing.
                    string paramGenerator = parameter.ToString();

                    if (METype == eMEModeType.MIX)
                    {
                        if (strGenText.Equals(@"PTW")) // if device is PTW
                        {
                            WipeModelBase.WipePOU wipePOU = values[1] as WipeModelBase.WipePOU;
                            int iClean;
                            int iBorder;
                            // GetWipeID splits the POU's DID. A border index of 0 is the L/R case,
                            // which blocks S1 and S2, and any other index blocks P1 and P2.
                            // Example: border 0 with parameter S2 returns false; with P1 it
                            // returns true.
                            CPLHelper.GetWipeID(wipePOU.DID, out iClean, out iBorder);
                            if (iBorder == 0) // if L/R
                            {
                                if (paramGenerator.Equals(@"S1") || paramGenerator.Equals(@"S2")) // if the parameter is either S1 or S2
                                {
                                    return false;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                if (paramGenerator.Equals(@"P1") || paramGenerator.Equals(@"P2")) // if the parameter is either P1 or P2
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
                            // values[3] is read only on this path. VERTICAL partitions block S1
                            // and S2, HORIZONTAL partitions block P1 and P2, QUAD allows all four,
                            // and any other type returns DoNothing.
                            if (values[3] != DependencyProperty.UnsetValue) // if object is not a PTW
                            {
                                // Partition type
                                int iPartitionType = System.Convert.ToInt16(values[3]);
                                eMEPartitionType partitionType = (eMEPartitionType)Enum.ToObject(typeof(eMEPartitionType), iPartitionType);

                                if (partitionType == eMEPartitionType.VERTICAL)
                                {
                                    if (paramGenerator.Equals(@"S1") || paramGenerator.Equals(@"S2")) // if the parameter is either S1 or S2
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                                else if (partitionType == eMEPartitionType.HORIZONTAL)
                                {
                                    if (paramGenerator.Equals(@"P1") || paramGenerator.Equals(@"P2")) // check P1/P2 only
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                                else if (partitionType == eMEPartitionType.QUAD)
                                {
                                    return true;
                                }
                                else
                                {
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
                        // Any mode other than MIX blocks S1 and S2 and allows every other
                        // parameter, whatever the POU or partition type.
                        if (paramGenerator.Equals(@"S1") ||
                            paramGenerator.Equals(@"S2"))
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

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }


    /// <summary>
    /// Chooses between the full and the empty wipe POU templates. A keyer POU gets the full
    /// template only when GetChannelWipeID reports a border index below 4 and a fill index of 0.
    /// Example: border 2 with fill 0 gives WipePOU_Template, while border 2 with fill 1, or border
    /// 4 with fill 0, gives WipeEmptyPOU_Template. Non-keyer POUs get the full template.
    /// </summary>
    public class KayenneDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
 
            // Items that are not WipePOUModel, or a container that is not a FrameworkElement,
            // return null, so this selector picks no template for them.
            if(element != null && item != null && item is WipePOUModel)
            {
                WipePOUModel wipePOUModel = item as WipePOUModel;

                int iClean;
                int iBorder;
                int iFill;

                if(wipePOUModel.Type.Equals(E_WipePOUType.Keyer))
                {
                    CPLHelper.GetChannelWipeID(wipePOUModel.WipePOUDID, out iClean, out iBorder, out iFill);
                    // FindResource searches upward from the container and throws
                    // ResourceReferenceKeyNotFoundException for a missing key; nothing here
                    // catches it. A resource of another type becomes null through the as cast.
                    if(iBorder < 4 && iFill < 1)
                        return element.FindResource(@"WipePOU_Template") as DataTemplate;
                    else
                        return element.FindResource(@"WipeEmptyPOU_Template") as DataTemplate;
                }
                else
                {
                    return element.FindResource(@"WipePOU_Template") as DataTemplate;
                }
            }
            else
                return null;
        }
    }
}
