/*
 * Picks the wipe object that a pattern tab binds to, from bound device objects. The parameter
 * selects the mode: one containing "MEWipe" maps a mix-effect wipe to a clean-wipe partition wipe
 * of that mix effect, and "KeyerWipe" maps a keyer's mask generator source to one of the keyer's
 * own wipes or to the wipe bound as values[2]. Inputs rejected by Converters.IsValueValid, unknown
 * modes and exceptions give Binding.DoNothing.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Devices;
using System.Windows;
using LogNut;
using System.Xaml;
using SharedEnums;

namespace MMS_Master.Pages
{
    public class PatternTabSelectorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Substring match, so any parameter containing "MEWipe" takes this branch; a null
                // parameter throws NullReferenceException here and ends in the catch.
                if (((string)parameter).Contains("MEWipe"))
                {
                    if (Converters.IsValueValid(values))
                    {
                        Wipe currentWipe = (Wipe)values[0];
                        string currentWipeName = currentWipe.Name;
                        MixEffect currentWipeME = (MixEffect)values[1];
                        // Names map crosswise onto CWPartition indices: P1 to 1, P2 to 0, S1 to 3,
                        // S2 to 2. values[0] must be a Wipe and values[1] a MixEffect, or the
                        // casts throw.
                        if (currentWipeName == "CW Partition P1")
                        {
                            return currentWipeME.CWPartition[1].Wipe;
                        }
                        else if (currentWipeName == "CW Partition P2")
                        {
                            return currentWipeME.CWPartition[0].Wipe;
                        }
                        else if (currentWipeName == "CW Partition S1")
                        {
                            return currentWipeME.CWPartition[3].Wipe;
                        }
                        else if (currentWipeName == "CW Partition S2")
                        {
                            return currentWipeME.CWPartition[2].Wipe;
                        }
                        else 
                        {
                            // Null sets the target to null instead of keeping its previous value,
                            // as DoNothing would.
                            return null;
                        }
                    }
                    else
                        return Binding.DoNothing;
                }
                else if ((string)parameter == "KeyerWipe")
                {
                    if (Converters.IsValueValid(values))
                    {
                        // values[0] must be a boxed short. Title_1 and Title_2 pick elements 0 and
                        // 1 of EnchiladaKeyerWipe; DVE, FramePak, Multi_Shaped_Key and
                        // Wipe_Pattern pass values[2] through; other sources, such as
                        // Title_Resolver or the bars, keep the target as it is.
                        if ((short)values[0] == (short)eMaskGenSource.Title_1)
                        {
                            KeyerBase currentWipe = (KeyerBase)values[1];
                            return currentWipe.EnchiladaKeyerWipe[0];
                        }
                        else if ((short)values[0] == (short)eMaskGenSource.Title_2)
                        {
                            KeyerBase currentWipe = (KeyerBase)values[1];
                            return currentWipe.EnchiladaKeyerWipe[1];
                        }
                        else if ((short)values[0] == (short)eMaskGenSource.DVE)
                            return values[2];
                        else if ((short)values[0] == (short)eMaskGenSource.FramePak)
                            return values[2];
                        else if ((short)values[0] == (short)eMaskGenSource.Multi_Shaped_Key)
                            return values[2];
                        else if ((short)values[0] == (short)eMaskGenSource.Wipe_Pattern)
                            return values[2];
                        else 
                            return Binding.DoNothing;
                    }
                    else
                        return Binding.DoNothing;                    
                }
                else
                    return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Reverse conversion returns a single DoNothing element for every input.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

    }

}
