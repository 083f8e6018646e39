/*
 * Four one-way WPF converters that turn a numeric pattern-source setting into the Wipe object a
 * view binds to. They read the ComplexWipeGenerators list of one mix-effect in
 * SystemResources.Frame.EDPM. Each Convert casts the incoming number to a source enum, picks the
 * mix-effect, and returns the Wipe of generator 0 to 3 for pattern and solid-pattern sources. It
 * returns null for sources with no generator, and Binding.DoNothing when the value is rejected or
 * any step throws. The keyer variants read eKeyerPstPttnSource and the PTW variants
 * eWipeTransitionSource; the Mix variants swap generator 0 with 1 and 2 with 3.
 */
using System;
using System.Windows.Data;
using Devices;
using LogNut;

namespace MMS_Master.Pages.eDPM
{
    /// <summary>
    /// Keyer form: the ConverterParameter must be the keyer's own Wipe. Its DID decides which
    /// mix-effect supplies the generators, and that same Wipe is returned for both keyer-wipe
    /// sources.
    /// </summary>
    public class KeyerPresetPatternSourceToWipeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Design-time previews get a fixed sample, generator 0 of mix-effect 0, without
                // reading the value or the parameter.
                if (SystemResources.IsInDesignMode)
                {
                    MixEffectBase me = SystemResources.Frame.EDPM[0];
                    return me.ComplexWipeGenerators[0].Wipe;
                }

                // Only values accepted by Converters.IsValueValid are converted; anything else
                // reaches Binding.DoNothing at the end and leaves the bound property unchanged.
                if (Converters.IsValueValid(value))
                {
                    // Convert.ToInt16 throws for non-numeric input or numbers outside the short
                    // range; the catch below turns that into Binding.DoNothing.
                    short power = System.Convert.ToInt16(value);
                    // Enum.ToObject accepts numbers with no named member, so an unknown source
                    // matches none of the checks below and ends in null.
                    SharedEnums.eKeyerPstPttnSource source = (SharedEnums.eKeyerPstPttnSource)Enum.ToObject(typeof(SharedEnums.eKeyerPstPttnSource), power);
                    // A missing or non-Wipe parameter leaves localwipe null, so reading its DID
                    // throws and the catch returns Binding.DoNothing, even for sources that would
                    // not use it.
                    Wipe localwipe = parameter as Wipe;

                    int meIndex; int keyerIndex;
                    // GetKeyerID splits the DID into mix-effect and keyer indices; only the
                    // mix-effect index is needed to pick the generator set.
                    CPLHelper.GetKeyerID(localwipe.DID, out meIndex, out keyerIndex, true);
                    MixEffectBase me = SystemResources.Frame.EDPM[meIndex];

                    // Pattern1 and Pattern2 read generators 0 and 1 of that mix-effect, the
                    // opposite order from the Mix converters further down.
                    if (source == SharedEnums.eKeyerPstPttnSource.Pattern1)
                        return me.ComplexWipeGenerators[0].Wipe;
                    if (source == SharedEnums.eKeyerPstPttnSource.Pattern2)
                        return me.ComplexWipeGenerators[1].Wipe;

                    // Both keyer-wipe sources give back the parameter Wipe itself, so each keyer's
                    // binding shows its own wipe.
                    if (source == SharedEnums.eKeyerPstPttnSource.KeyerWipe1)
                        return localwipe;
                    if (source == SharedEnums.eKeyerPstPttnSource.KeyerWipe2)
                        return localwipe;

                    // Solid patterns use generators 2 and 3.
                    if (source == SharedEnums.eKeyerPstPttnSource.SolidPattern1)
                        return me.ComplexWipeGenerators[2].Wipe;
                    if (source == SharedEnums.eKeyerPstPttnSource.SolidPattern2)
                        return me.ComplexWipeGenerators[3].Wipe;

                    // Sources with no generator here, such as Box or the solid color fills, return
                    // null and so clear the target, unlike rejected input, which keeps the old
                    // value.
                    return null;
                }

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                // Every failure is logged and swallowed so a bad value never breaks the binding;
                // the target keeps its previous Wipe.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// One-way only: edits on the target side never reach the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// PTW form: the ConverterParameter is the mix-effect index itself, used directly as the EDPM
    /// index, and there are no keyer-wipe sources.
    /// </summary>
    public class PTWPresetPatternSourceToWipeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    MixEffectBase me = SystemResources.Frame.EDPM[0];
                    return me.ComplexWipeGenerators[0].Wipe;
                }

                if (Converters.IsValueValid(value))
                {
                    short power = System.Convert.ToInt16(value);
                    SharedEnums.eWipeTransitionSource source = (SharedEnums.eWipeTransitionSource)Enum.ToObject(typeof(SharedEnums.eWipeTransitionSource), power);
                    // A parameter that is not a number, or an index outside EDPM, throws and ends
                    // in Binding.DoNothing.
                    short id = System.Convert.ToInt16(parameter);

                    if (source == SharedEnums.eWipeTransitionSource.Pattern1)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[0].Wipe;
                    if (source == SharedEnums.eWipeTransitionSource.Pattern2)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[1].Wipe;

                    if (source == SharedEnums.eWipeTransitionSource.SolidPattern1)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[2].Wipe;
                    if (source == SharedEnums.eWipeTransitionSource.SolidPattern2)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[3].Wipe;

                    // Sources with no generator, such as the solid color fills, give null.
                    return null;
                }

                return Binding.DoNothing;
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
    /// Mix form of the PTW converter: same inputs, but Pattern1 and Pattern2 read generators 1 and
    /// 0, and SolidPattern1 and SolidPattern2 read 3 and 2.
    /// </summary>
    public class PTWPresetPatternSourceToMixWipeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    MixEffectBase me = SystemResources.Frame.EDPM[0];
                    return me.ComplexWipeGenerators[0].Wipe;
                }

                if (Converters.IsValueValid(value))
                {
                    short power = System.Convert.ToInt16(value);
                    SharedEnums.eWipeTransitionSource source = (SharedEnums.eWipeTransitionSource)Enum.ToObject(typeof(SharedEnums.eWipeTransitionSource), power);
                    short id = System.Convert.ToInt16(parameter);

                    if (source == SharedEnums.eWipeTransitionSource.Pattern1)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[1].Wipe;
                    if (source == SharedEnums.eWipeTransitionSource.Pattern2)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[0].Wipe;

                    // The solid checks appear in reverse order here; the two tests exclude each
                    // other, so the order does not change the result.
                    if (source == SharedEnums.eWipeTransitionSource.SolidPattern2)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[2].Wipe;
                    if (source == SharedEnums.eWipeTransitionSource.SolidPattern1)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[3].Wipe;

                    return null;
                }

                return Binding.DoNothing;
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
    /// Mix form for keyers: the parameter is the mix-effect index rather than a Wipe. Generators
    /// are swapped as in PTWPresetPatternSourceToMixWipeConverter, and keyer-wipe sources fall
    /// through to null.
    /// </summary>
    public class KeyerPresetPatternSourceToMixWipeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    MixEffectBase me = SystemResources.Frame.EDPM[0];
                    return me.ComplexWipeGenerators[0].Wipe;
                }

                if (Converters.IsValueValid(value))
                {
                    short power = System.Convert.ToInt16(value);
                    SharedEnums.eKeyerPstPttnSource source = (SharedEnums.eKeyerPstPttnSource)Enum.ToObject(typeof(SharedEnums.eKeyerPstPttnSource), power);

                    short id = System.Convert.ToInt16(parameter);

                    // Example: source Pattern1 with parameter 1 returns
                    // EDPM[1].ComplexWipeGenerators[1].Wipe.
                    if (source == SharedEnums.eKeyerPstPttnSource.Pattern1)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[1].Wipe;
                    if (source == SharedEnums.eKeyerPstPttnSource.Pattern2)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[0].Wipe;

                    if (source == SharedEnums.eKeyerPstPttnSource.SolidPattern1)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[3].Wipe;
                    if (source == SharedEnums.eKeyerPstPttnSource.SolidPattern2)
                        return SystemResources.Frame.EDPM[id].ComplexWipeGenerators[2].Wipe;

                    return null;
                }

                return Binding.DoNothing;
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
}
