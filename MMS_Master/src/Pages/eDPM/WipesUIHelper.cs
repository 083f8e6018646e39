/*
 * Turns wipe-related device values into localized display text and into enabled or visibility
 * states for the eDPM wipes page, and packages page refresh requests as UI update messages.
 * WipesHelper's static methods look up captions through LocalizationMgr.Instance by XPath. Several
 * of them first resolve a wipe's IDs from WipePOUDID through Devices.CPLHelper, then read live
 * properties of the first EDPM entry of SystemResources.Frame. Generator names built by
 * GetGeneratorText are later matched against the same localized strings, so the header and
 * function methods rely on identical lookups. WipesUpdateUIMessageFactory pairs an eDPM_Wipes_Main
 * control with an index in a message, and each message class shown here passes that index to a
 * matching view-model update when UpdateUI runs.
 */
using System;
using System.Linq;
using Devices.CplParameters;
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM
{
    /// <summary>
    /// Holds no state of its own. Every method is static and reads shared state only from
    /// LocalizationMgr.Instance and SystemResources.Frame, so its results follow the loaded
    /// language and the current device properties.
    /// </summary>
    public class WipesHelper
    {
        #region WipePattern
        /// <summary>
        /// Maps a raw source number to a generator label. sourceID is converted with Enum.ToObject
        /// into the keyer preset pattern enum when type is Keyer, and into the transition source
        /// enum otherwise. The same number can therefore name different generators depending on
        /// type. Pattern generators get localized text, and keyer sources get literal K-prefixed
        /// text.
        /// </summary>
        public static string GetGeneratorText(E_WipePOUType type, int sourceID, int keyerDisplayIndex, int keyerPartIndex)
        {
            string generatorText = string.Empty;
            if (type.Equals(E_WipePOUType.Keyer))
            {
                // Enum.ToObject does not check that the number names a defined member, so an
                // unknown ID still converts and simply matches none of the branches below.
                eKeyerPstPttnSource wipeSource = (eKeyerPstPttnSource)System.Enum.ToObject(typeof(eKeyerPstPttnSource), sourceID);
                if (wipeSource == eKeyerPstPttnSource.kPP_SourceIntPattP1)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText;
                }
                else if (wipeSource == eKeyerPstPttnSource.kPP_SourceIntPattP2)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P2").InnerText;
                }
                else if (wipeSource == eKeyerPstPttnSource.kPP_SourceIntPattBox)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Box").InnerText;
                }
                else if (wipeSource == eKeyerPstPttnSource.kPP_SourceIntPattU1)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/U1").InnerText;
                }
                else if (wipeSource == eKeyerPstPttnSource.kPP_SourceIntPattU2)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/U2").InnerText;
                }
                else if (wipeSource == eKeyerPstPttnSource.kPP_SourceIntPattS1)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S1").InnerText;
                }
                else if (wipeSource == eKeyerPstPttnSource.kPP_SourceIntPattS2)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S2").InnerText;
                }
                else if (wipeSource == eKeyerPstPttnSource.kPP_SourceKeyer1)
                {
                    // Keyer sources are not localized: the literal K prefix is what
                    // GetPatternTabHeaderText and GetWipeFunction later test with Contains("K").
                    generatorText = "K1";
                }
                else if (wipeSource == eKeyerPstPttnSource.kPP_SourceKeyer2)
                {
                    generatorText = "K2";
                }
                else
                {
                    // Any keyer source not matched above, including an undefined ID, falls back to
                    // K plus keyerPartIndex. The callers in this file pass 0, giving K0.
                    generatorText = "K" + keyerPartIndex.ToString();
                }
            }
            else
            {
                // The transition branch has no fallback: a Box source, a keyer source or any
                // unmatched ID leaves the result as the empty string.
                eWipeTransitionSource wipeSource = (eWipeTransitionSource)System.Enum.ToObject(typeof(eWipeTransitionSource), sourceID);
                if (wipeSource == eWipeTransitionSource.kWT_TranPattP1)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText;
                }
                else if (wipeSource == eWipeTransitionSource.kWT_TranPattP2)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P2").InnerText;
                }
                else if (wipeSource == eWipeTransitionSource.kWT_TranPattU1)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/U1").InnerText;
                }
                else if (wipeSource == eWipeTransitionSource.kWT_TranPattU2)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/U2").InnerText;
                }
                else if (wipeSource == eWipeTransitionSource.kWT_TranPattS1)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S1").InnerText;
                }
                else if (wipeSource == eWipeTransitionSource.kWT_TranPattS2)
                {
                    generatorText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S2").InnerText;
                }
            }
            return generatorText;
        }
        /// <summary>
        /// Builds the caption of a pattern tab. For MixPattern the caption names the partner
        /// generator, pairing P1 with P2 and S1 with S2 in both directions. For example, if
        /// GetGeneratorText returns the P1 label, the result is the Mix word, the Pattern word and
        /// the P2 label joined by single spaces.
        /// </summary>
        public static string GetPatternTabHeaderText(E_WipePOUType wipePOUType, int sourceID, int keyerDisplayIndex, E_WipePatternType wipePatternType)
        {
            // keyerPartIndex is passed as 0, so an unmatched keyer source yields K0. That text
            // still contains K and reaches the keyer caption below.
            string generatorText = WipesHelper.GetGeneratorText(wipePOUType, sourceID, keyerDisplayIndex, 0);             
                        
            string patternTabHeaderText = string.Empty;

            if (wipePatternType.Equals(E_WipePatternType.MixPattern))
            {
                string generator2Text = string.Empty;
                // Matching uses localized text rather than enum values, so it depends on
                // GetGeneratorText using exactly these lookups. U1, U2, Box and keyer labels have
                // no partner and leave generator2Text empty, so the caption then ends in a space.
                if (generatorText.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText))
                {
                    generator2Text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P2").InnerText;
                }
                else if (generatorText.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P2").InnerText))
                {
                    generator2Text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText;
                }
                else if (generatorText.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S1").InnerText))
                {
                    generator2Text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S2").InnerText;
                }
                else if (generatorText.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S2").InnerText))
                {
                    generator2Text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S1").InnerText;
                }
                patternTabHeaderText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Mix").InnerText + " " + MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Pattern").InnerText + " " + generator2Text;
            }
            else
            {
                // Any generator text containing an uppercase K is captioned as a keyer: the Keyer
                // word, then keyerDisplayIndex with no space between, then a space and the Wipe
                // word. A localized pattern label that contained K would also take this branch.
                if(generatorText.Contains("K"))
                    patternTabHeaderText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Keyer").InnerText + keyerDisplayIndex.ToString() + " " + MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Wipe").InnerText;
                else
                    patternTabHeaderText = generatorText + " " + MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Pattern").InnerText;
            }    
            return patternTabHeaderText;
        }
        /// <summary>
        /// Applies the same partner lookup as the MixPattern branch of GetPatternTabHeaderText, but
        /// always, and captions the result as the partner label plus the Pattern word. The value of
        /// wipePatternType does not change the result.
        /// </summary>
        public static string GetEnchiladaPatternTabHeaderText(E_WipePOUType wipePOUType, int sourceID, int keyerDisplayIndex, E_WipePatternType wipePatternType)
        {            
           string generatorText = WipesHelper.GetGeneratorText(wipePOUType, sourceID, keyerDisplayIndex, 0);            
            
            string patternTabHeaderText = string.Empty;
            string generator2Text = string.Empty;
            if (generatorText.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText))
            {
                generator2Text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P2").InnerText;
            }
            else if (generatorText.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P2").InnerText))
            {
                generator2Text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText;
            }
            else if (generatorText.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S1").InnerText))
            {
                generator2Text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S2").InnerText;
            }
            else if (generatorText.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S2").InnerText))
            {
                generator2Text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S1").InnerText;
            }
            // With no partner, as for U1, U2, Box or a keyer source, the caption is a leading
            // space followed by the Pattern word.
            patternTabHeaderText = generator2Text + " " + MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Pattern").InnerText;
            
            return patternTabHeaderText;
        }
        /// <summary>
        /// Returns the localized name of a pattern mix type. Any value other than the three handled
        /// cases keeps the empty string.
        /// </summary>
        public static string GetMixTypeText(ePatternMixType mixType)
        {
            string mixTypeText = string.Empty;

            switch (mixType)
            {

                case ePatternMixType.kPatternMixMix:
                    mixTypeText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Mix").InnerText;
                    break;
                case ePatternMixType.kPatternMixNamPlus:
                    mixTypeText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/NamPlusSmall").InnerText;
                    break;
                case ePatternMixType.kPatternMixNamMinus:
                    mixTypeText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/NamMinusSmall").InnerText;
                    break;
            }

            return mixTypeText;
        }
        /// <summary>
        /// True when the current modulation type equals the target or is Both, so a Both setting
        /// enables the vertical and the horizontal controls alike. For example, current Vert with
        /// target Horiz gives false, while current Both with target Horiz gives true.
        /// </summary>
        public static bool GetModulationEnableState(eModulationType modulationtype, eModulationType targetType)
        {
            bool state = false;

            if (modulationtype.Equals(targetType))
                state = true;
            else if (modulationtype.Equals((eModulationType.kModTypeBoth)))
                state = true;
            return state;
        }
        /// <summary>
        /// Types other than Vert, Horiz and Both keep the placeholder --- instead of an empty
        /// string.
        /// </summary>
        public static string GetModulationTypeText(eModulationType modulationtype)
        {
            string text = "---";

            if (modulationtype.Equals(eModulationType.kModTypeVert))
                text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Vert").InnerText;
            else if (modulationtype.Equals(eModulationType.kModTypeHoriz))
                text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Horz").InnerText;
            else if (modulationtype.Equals(eModulationType.kModTypeBoth))
                text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Both").InnerText;
            return text;
        }
        /// <summary>
        /// Turns two independent on/off flags into a direction label. Only horizontal gives Horz,
        /// only vertical gives Vert, both give Both, and neither keeps ---. The single &amp; used
        /// below gives the same result as &amp;&amp; here because both operands are plain bools
        /// with no side effects.
        /// </summary>
        public static string GetVertHorzText(bool vState, bool hState)
        {
            string vertText = "---";

            if (hState && !vState)
                vertText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Horz").InnerText;
            else if (!hState & vState)
                vertText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Vert").InnerText;
            else if (hState & vState)
                vertText = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Both").InnerText;
            return vertText;
        }
        /// <summary>
        /// Picks the waveform label or labels that apply to the modulation type. For Both, vertical
        /// is listed before horizontal with a slash between them, e.g. the Sine and Tri labels
        /// become Sine/Tri.
        /// </summary>
        public static string GetModulationWaveFormText(eModulationWaveform vertWaveform, eModulationWaveform horzWaveform, eModulationType modulationtype)
        {
            string waveformText = "---";

            if (modulationtype.Equals(eModulationType.kModTypeVert))
                waveformText = GetWaveFormText(vertWaveform);
            else if (modulationtype.Equals(eModulationType.kModTypeHoriz))
                waveformText = GetWaveFormText(horzWaveform);
            else if (modulationtype.Equals(eModulationType.kModTypeBoth))
                waveformText = GetWaveFormText(vertWaveform) + "/" + GetWaveFormText(horzWaveform);
            return waveformText;
        }
        /// <summary>
        /// A plain equality test that tells whether a waveform option is the one currently set.
        /// </summary>
        public static bool GetModulationWaveformState(eModulationWaveform modWaveform, eModulationWaveform targetWaveform)
        {
            bool state = false;

            if (modWaveform.Equals(targetWaveform))
                state = true;

            return state;
        }
        /// <summary>
        /// The parameters come horizontal first and vertical second, but the Both text shows
        /// vertical first. In the single-axis cases the value's own ToString is used with no
        /// rounding, and a null value there throws NullReferenceException.
        /// </summary>
        public static string GetModulationAmpFreqValueText(eModulationType modulationtype, object horzValue, object vertValue)
        {
            string text = "---";

            if (modulationtype.Equals(eModulationType.kModTypeVert))
                text = vertValue.ToString();
            else if (modulationtype.Equals(eModulationType.kModTypeHoriz))
                text = horzValue.ToString();
            else if (modulationtype.Equals(eModulationType.kModTypeBoth))
            {
                // For Both, each object is cast to CplClient.Float and then to double, so values
                // of that type are required on this path. Rounding to one decimal turns 2.46 and
                // 0.5 into 2.5/0.5, formatted with the current culture.
                double vertvalue = (double)(CplClient.Float)vertValue;
                double horzvalue = (double)(CplClient.Float)horzValue;
                text = Math.Round(vertvalue, 1).ToString() + "/" + Math.Round(horzvalue, 1).ToString();
            }
            return text;
        }
        /// <summary>
        /// None shows ---, positioner 1 shows the Norm label, and every other positioner value
        /// shows the Auto label.
        /// </summary>
        public static string GetPositionerText(ePositionerIDType positioner)
        {
            string text = string.Empty;
            if (positioner.Equals(ePositionerIDType.kPosition_None))
                text = "---";
            else if (positioner.Equals(ePositionerIDType.kPosition_1))
                text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Norm").InnerText;
            else
                text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Auto").InnerText;
            return text;
        }
        /// <summary>
        /// Normal and reverse directions get localized labels. Any other value returns an empty
        /// string, not the --- placeholder used by the modulation helpers.
        /// </summary>
        public static string GetGeneratorDirectionTest(eWipeDirection direction)
        {
            string text = string.Empty;
            if(direction.Equals(eWipeDirection.kWipeDirNorm))
                text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Norm").InnerText;
            else if(direction.Equals(eWipeDirection.kWipeDirRvrs))
                text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Revr").InnerText;
            
            return text;
        }

        /// <summary>
        /// Decides whether a generator control is enabled. Partition wipes turn off Box, KeyerWipe,
        /// Opacity and Size whatever the device state, and IsEnabled is not checked for them. Keyer
        /// wipes read the keyer's current preset pattern source from the device and turn controls
        /// off according to that source.
        /// </summary>
        public static bool GetGenControlEnableState(WipePOUModel wipeModel, E_GenControlName control)
        {
            bool state = true;

            if (wipeModel.Type.Equals(E_WipePOUType.Partition))
            {
                switch (control)
                {
                    case E_GenControlName.Box:
                    case E_GenControlName.KeyerWipe:
                    case E_GenControlName.Opacity:
                    case E_GenControlName.Size:
                        state = false;
                        break;
                }
            }
            else
            {
                int mixEffectID;
                int keyerID;
                int wipeID;

                // Only keyerID is used. It indexes the Channel collection of the first EDPM entry,
                // and the channel found there is cast to KeyerBase.
                Devices.CPLHelper.GetChannelWipeID(wipeModel.WipePOUDID, out mixEffectID, out keyerID, out wipeID);

                Devices.KeyerBase keyer = (Devices.KeyerBase)SystemResources.Frame.EDPM[0].Channel[keyerID];
                DeviceProperty pttnSource = (object)keyer.PresetPatternSource as DeviceProperty;

                // When the device has not yet reported a source, the switch is skipped and only
                // IsEnabled can turn the control off.
                if (pttnSource.Property != null)
                {
                    // Narrowing through Int16 needs the stored value to fit in -32768..32767,
                    // otherwise Convert throws OverflowException. The number is then turned into
                    // the keyer source enum as in GetGeneratorText.
                    Int16 tempvalue = Convert.ToInt16(pttnSource.Property);

                    eKeyerPstPttnSource wipeSource = (eKeyerPstPttnSource)System.Enum.ToObject(typeof(eKeyerPstPttnSource), tempvalue);

                    switch (wipeSource)
                    {
                        // P1, P2, U1, U2 and the two keyer sources turn off only FlipFlop.
                        case eKeyerPstPttnSource.kPP_SourceIntPattP1:
                        case eKeyerPstPttnSource.kPP_SourceIntPattP2:
                        case eKeyerPstPttnSource.kPP_SourceKeyer1:
                        case eKeyerPstPttnSource.kPP_SourceIntPattU1:
                        case eKeyerPstPttnSource.kPP_SourceIntPattU2:
                        case eKeyerPstPttnSource.kPP_SourceKeyer2:
                            if (control.Equals(E_GenControlName.FlipFlop))
                                state = false;
                            break;
                        // Box, S1 and S2 turn off FlipFlop and Size. Sources not listed in either
                        // group leave every control enabled.
                        case eKeyerPstPttnSource.kPP_SourceIntPattBox:
                        case eKeyerPstPttnSource.kPP_SourceIntPattS1:
                        case eKeyerPstPttnSource.kPP_SourceIntPattS2:
                            if (control.Equals(E_GenControlName.FlipFlop) || control.Equals(E_GenControlName.Size))
                                state = false;
                            break;
                    }
                }

                // Applied after the switch, so a disabled keyer wipe turns off every control
                // whatever its source.
                if (!wipeModel.IsEnabled)
                    state = false;
            }

            return state;
        }
        /// <summary>
        /// Returns the raw source number the device currently holds for this wipe, or 0 when the
        /// property is null. Keyer wipes read the keyer's preset pattern source, and partition
        /// wipes read the transition source of their partition transition wipe. The result is meant
        /// to go to GetGeneratorText with the same wipe type, since the number means different
        /// enums in the two cases.
        /// </summary>
        public static int GetWipeGeneratorSource(WipePOUModel wipeModel)
        {
            int source = 0;
            if (wipeModel.Type.Equals(E_WipePOUType.Keyer))
            {
                int mixEffectID;
                int keyerID;
                int wipeID;

                Devices.CPLHelper.GetChannelWipeID(wipeModel.WipePOUDID, out mixEffectID, out keyerID, out wipeID);


                Devices.KeyerBase keyer = (Devices.KeyerBase)SystemResources.Frame.EDPM[0].Channel[keyerID];
                DeviceProperty pttnSource = (object)keyer.PresetPatternSource as DeviceProperty;

                if (pttnSource.Property != null)
                {
                    source = Convert.ToInt16(pttnSource.Property);
                }
            }
            else
            {
                int mixEffectId;
                int partitionId;
                int partTransWipeId;

                // partitionId and partTransWipeId index the Partitions and
                // PartitionTransitionWipes collections of the first EDPM entry read below.
                Devices.CPLHelper.GetPartTransWipeID(wipeModel.WipePOUDID, out mixEffectId, out partitionId, out partTransWipeId, true);

                Devices.MixEffectBase evdpm = (Devices.MixEffectBase)SystemResources.Frame.EDPM[0];

                DeviceProperty wipeSource = (object)evdpm.Partitions[partitionId].PartitionTransitionWipes[partTransWipeId].eWipeTransitionSource as DeviceProperty;
                if (wipeSource.Property != null)
                {
                    source = Convert.ToInt16(wipeSource.Property);
                }
            }

            return source;
        }
        /// <summary>
        /// Decides whether a wipe generator button is enabled. The ME mode is read from the device
        /// first. If it is not known yet the generator stays enabled unless the model is disabled.
        /// Outside partition mode, S1 and S2 are off and every other generator is on.
        /// </summary>
        public static bool GetWipeGeneratorEnable(WipePOUModel wipeModel, E_WipeGenerator generator)
        {
            bool state = true;
            int meId;
            Devices.CPLHelper.GetMEID(wipeModel.WipePOUDID, out meId, true);
            if (((Devices.MixEffectBase)(SystemResources.Frame.EDPM[0])).Mode.Property != null)
            {
                Devices.MixEffectBase ev = (Devices.MixEffectBase)SystemResources.Frame.EDPM[0];

                // Enum.Parse works on the property's string form, so it accepts either a member
                // name or a numeric string. Text that is neither throws.
                eMEModeType curMode = (eMEModeType)System.Enum.Parse(typeof(eMEModeType), ev.Mode.Property.ToString());
                if (curMode.Equals(eMEModeType.kModePartition))
                {
                    if (wipeModel.Type.Equals(E_WipePOUType.Partition))
                    {
                        int partitionId;
                        int partTransWipeId;

                        Devices.CPLHelper.GetPartTransWipeID(wipeModel.WipePOUDID, out meId, out partitionId, out partTransWipeId, true);

                        // Partition 0 may use P generators but not S ones, and any other partition
                        // may use S but not P. For example, partitionId 1 with kWipeGenP2 gives
                        // false.
                        if (partitionId == 0)
                        {
                            if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                                state = false;
                        }
                        else
                        {
                            if (generator.Equals(E_WipeGenerator.kWipeGenP1) || generator.Equals(E_WipeGenerator.kWipeGenP2))
                                state = false;
                        }

                        // U1 and U2 are re-enabled after the partition test, so they stay
                        // available in every partition.
                        if (generator.Equals(E_WipeGenerator.kWipeGenU1) || generator.Equals(E_WipeGenerator.kWipeGenU2))
                            state = true;
                    }
                    else
                    {
                        int keyerId;
                        Devices.CPLHelper.GetKeyerID(wipeModel.WipePOUDID, out meId, out keyerId, true);

                        // If the keyer's split assignment is still null, the part A/B rules are
                        // skipped, but the overrides after this block still apply.
                        if (((Devices.KeyerBase)SystemResources.Frame.EDPM[0].Channel[keyerId]).SplitAssign.Property != null)
                        {
                            Devices.KeyerBase kb = (Devices.KeyerBase)SystemResources.Frame.EDPM[0].Channel[keyerId];

                            // The split assignment places the keyer in a partition: part A loses
                            // S1, S2 and U2, and part B loses P1, P2 and U1.
                            eMEPartitionType keyerType = (eMEPartitionType)System.Enum.Parse(typeof(eMEPartitionType), kb.SplitAssign.Property.ToString());
                            if (keyerType.Equals(eMEPartitionType.kMEPartA))
                            {
                                if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2) || generator.Equals(E_WipeGenerator.kWipeGenU2))
                                    state = false;
                            }
                            else if (keyerType.Equals(eMEPartitionType.kMEPartB))
                            {
                                if (generator.Equals(E_WipeGenerator.kWipeGenP1) || generator.Equals(E_WipeGenerator.kWipeGenP2) || generator.Equals(E_WipeGenerator.kWipeGenU1))
                                    state = false;
                            }
                        }
                        // These two overrides run after the split-assignment result and take
                        // precedence over it. In partition mode a keyer wipe ends with U1 and U2
                        // enabled and P1, P2, S1 and S2 disabled, whatever part A or B decided.
                        if (generator.Equals(E_WipeGenerator.kWipeGenU1) || generator.Equals(E_WipeGenerator.kWipeGenU2))
                            state = true;
                        if (generator.Equals(E_WipeGenerator.kWipeGenP1) || generator.Equals(E_WipeGenerator.kWipeGenP2) || generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                            state = false;
                    }

                }
                else
                {
                    if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                        state = false;
                    else
                        state = true;
                }
            }
            // Checked last, so a disabled model turns off every generator in every mode, including
            // when the mode is unknown.
            if (!wipeModel.IsEnabled)
                state = false;


            return state;
        }
        /// <summary>
        /// Visibility counterpart of GetWipeGeneratorEnable: it collapses generators instead of
        /// disabling them. It applies the same partition and split-assignment rules, but without
        /// the U1/U2 and keyer overrides and without looking at IsEnabled. An unknown mode leaves
        /// every generator Visible.
        /// </summary>
        public static System.Windows.Visibility GetWipeGeneratorVisibilityForEnchilada(WipePOUModel wipeModel, E_WipeGenerator generator)
        {
            System.Windows.Visibility state = System.Windows.Visibility.Visible;
            int meId;
            Devices.CPLHelper.GetMEID(wipeModel.WipePOUDID, out meId, true);

            if (((Devices.MixEffectBase)(SystemResources.Frame.EDPM[0])).Mode.Property != null)
            {
                Devices.MixEffectBase ev = (Devices.MixEffectBase)SystemResources.Frame.EDPM[0];

                eMEModeType curMode = (eMEModeType)System.Enum.Parse(typeof(eMEModeType), ev.Mode.Property.ToString());
                if (curMode.Equals(eMEModeType.kModePartition))
                {
                    if (wipeModel.Type.Equals(E_WipePOUType.Partition))
                    {
                        int partitionId;
                        int partTransWipeId;

                        Devices.CPLHelper.GetPartTransWipeID(wipeModel.WipePOUDID, out meId, out partitionId, out partTransWipeId, true);

                        // For example, partition 0 collapses S1 and S2, and partition 1 collapses
                        // P1 and P2. U1 and U2 are never collapsed here.
                        if (partitionId == 0)
                        {
                            if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                                state = System.Windows.Visibility.Collapsed;
                        }
                        else
                        {
                            if (generator.Equals(E_WipeGenerator.kWipeGenP1) || generator.Equals(E_WipeGenerator.kWipeGenP2))
                                state = System.Windows.Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        int keyerId;

                        Devices.CPLHelper.GetKeyerID(wipeModel.WipePOUDID, out meId, out keyerId, true);

                        if (((Devices.KeyerBase)SystemResources.Frame.EDPM[0].Channel[keyerId]).SplitAssign.Property != null)
                        {
                            Devices.KeyerBase kb = (Devices.KeyerBase)SystemResources.Frame.EDPM[0].Channel[keyerId];

                            eMEPartitionType keyerType = (eMEPartitionType)System.Enum.Parse(typeof(eMEPartitionType), kb.SplitAssign.Property.ToString());
                            // A keyer on part A hides S1 and S2, and one on part B hides P1 and
                            // P2. Any other split value, or a null split assignment, hides
                            // nothing.
                            if (keyerType.Equals(eMEPartitionType.kMEPartA))
                            {
                                if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                                    state = System.Windows.Visibility.Collapsed;
                            }
                            else if (keyerType.Equals(eMEPartitionType.kMEPartB))
                            {
                                if (generator.Equals(E_WipeGenerator.kWipeGenP1) || generator.Equals(E_WipeGenerator.kWipeGenP2))
                                    state = System.Windows.Visibility.Collapsed;
                            }
                        }
                    }
                }
                else
                {
                    // Outside partition mode only the S generators are hidden, for both partition
                    // and keyer wipes.
                    if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                        state = System.Windows.Visibility.Collapsed;
                    else
                        state = System.Windows.Visibility.Visible;
                }
            }

            return state;
        }
        /// <summary>
        /// When the Box generator is checked the size shows as ---. Otherwise clipSize is returned
        /// unchanged, null included.
        /// </summary>
        public static string GetSizeText(bool genBoxChecked, string clipSize)
        {
            string sizeText = "---";
            if (!genBoxChecked)
                sizeText = clipSize;

            return sizeText;
        }
        /// <summary>
        /// A null model or a null generator name gives false for every function. P1, P2, S1 and S2
        /// allow every function. Box, U1 and U2 allow only Generator. Any other name containing an
        /// uppercase K allows all but PatternMix and Modulation, and any other name allows none.
        /// </summary>
        public static bool GetWipeFunction(WipePOUModel wipePOUModel, E_WipeFunction function)
        {
            bool state = false;

            if (wipePOUModel != null)
            {
                if (wipePOUModel.GeneratorName != null)
                {
                    string generatorName = wipePOUModel.GeneratorName;
                    // Comparison is against the currently loaded localized labels, so
                    // GeneratorName must have been built under the same language for these
                    // branches to match.
                    if (generatorName.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText)
                        || generatorName.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P2").InnerText)
                        || generatorName.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S1").InnerText)
                        || generatorName.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S2").InnerText))
                    {
                        state = true;
                    }
                    else if (generatorName.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Box").InnerText)
                            || generatorName.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/U1").InnerText)
                            || generatorName.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/U2").InnerText))
                    {
                        if (function.Equals(E_WipeFunction.Generator))
                        {
                            state = true;
                        }
                        else
                        { state = false; }
                    }
                    else if (generatorName.Contains("K"))
                    {
                        // Contains is ordinal and case-sensitive here, so only an uppercase K
                        // sends a name to this keyer branch.
                        if (function.Equals(E_WipeFunction.PatternMix) || function.Equals(E_WipeFunction.Modulation))
                        {
                            state = false;
                        }
                        else
                        { state = true; }
                    }

                }
            }
            return state;

        }

        /// <summary>
        /// Used by GetModulationWaveFormText. An unhandled waveform gives an empty string, so a
        /// Both text can show an empty side next to the slash.
        /// </summary>
        private static string GetWaveFormText(eModulationWaveform state)
        {
            string text = string.Empty;
            switch (state)
            {

                case eModulationWaveform.kModWaveSaw:
                    text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Saw").InnerText;
                    break;
                case eModulationWaveform.kModWaveSine:
                    text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Sine").InnerText;
                    break;
                case eModulationWaveform.kModWaveSquare:
                    text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Sq").InnerText;
                    break;
                case eModulationWaveform.kModWaveTri:
                    text = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Tri").InnerText;
                    break;
            }
            return text;
        }
        #endregion
    }

    /// <summary>
    /// Each method wraps the target page control and an index in a new message and returns it as
    /// the base UIUpdateMessage type. Nothing is queued or sent here, and the index is stored
    /// without any range check.
    /// </summary>
    public class WipesUpdateUIMessageFactory
    {
        /// <summary>
        /// Builds a message that carries the ME index for the wipes page.
        /// </summary>
        public UIUpdateMessage CreateUpdateMEMessage(eDPM_Wipes_Main control, int index)
        {
            UpdateMEEnabledMessage message = new UpdateMEEnabledMessage() { TargetControl = control, MEIndex = index };
            return message;
        }
        /// <summary>
        /// Builds a message that carries the wipe index for the wipes page.
        /// </summary>
        public UIUpdateMessage CreateUpdateWipesMessage(eDPM_Wipes_Main control, int index)
        {
            UpdateWipesMessage message = new UpdateWipesMessage() { TargetControl = control, WipeIndex = index };
            return message;
        }
        /// <summary>
        /// Builds a message that carries the index of the selected wipe for the wipes page.
        /// </summary>
        public UIUpdateMessage CreateUpdateSelectedWipePOUMessage(eDPM_Wipes_Main control, int index)
        {
            UpdateSelectedWipePOUMessage message = new UpdateSelectedWipePOUMessage() { TargetControl = control, SelectedWipePOUIndex = index };
            return message;
        }
        /// <summary>
        /// Builds a message that carries the index of the selected wipe function for the wipes
        /// page.
        /// </summary>
        public UIUpdateMessage CreateUpdateSelectedWipeFunctionMessage(eDPM_Wipes_Main control, int index)
        {
            UpdateSelectedWipeFunctionMessage message = new UpdateSelectedWipeFunctionMessage() { TargetControl = control, SelectedWipeFunctionIndex = index };
            return message;
        }
        public UIUpdateMessage CreateUpdatePatternMixMessage(eDPM_Wipes_Main control, int index)
        {
            UpdatePatternMixMessage message = new UpdatePatternMixMessage() { TargetControl = control, PatternMixIndex = index };
            return message;
        }
        public UIUpdateMessage CreateUpdateModulationMessage(eDPM_Wipes_Main control, int index)
        {
            UpdateModulationMessage message = new UpdateModulationMessage() { TargetControl = control, ModulationIndex = index };
            return message;
        }
        public UIUpdateMessage CreateUpdateModifiersMessage(eDPM_Wipes_Main control, int index)
        {
            UpdateModifiersMessage message = new UpdateModifiersMessage() { TargetControl = control, ModifiersIndex = index };
            return message;
        }
        /// <summary>
        /// Builds a message that, when UpdateUI runs, asks the page's view model to refresh the
        /// generator with this index.
        /// </summary>
        public UIUpdateMessage CreateUpdateGeneratorMessage(eDPM_Wipes_Main control, int index)
        {
            UpdateGeneratorMessage message = new UpdateGeneratorMessage() { TargetControl = control, GeneratorIndex = index };
            return message;
        }
        public UIUpdateMessage CreateUpdateSeparateSidesMessage(eDPM_Wipes_Main control, int index)
        {
            UpdateSeparateSidesMessage message = new UpdateSeparateSidesMessage() { TargetControl = control, SeparateSidesIndex = index };
            return message;
        }
    }
    /// <summary>
    /// Carries one index for the wipes page. UpdateUI dereferences TargetControl and its ViewModel,
    /// so both must be set, as the factory does, before the message is run.
    /// </summary>
    public class UpdateSeparateSidesMessage : UIUpdateMessage<eDPM_Wipes_Main>
    {
        public int SeparateSidesIndex { get; set; }
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateSeparateSides(SeparateSidesIndex);
        }

        /// <summary>
        /// Combines the base hash with the index by XOR, so the index takes part in the hash. With
        /// index 0 the result equals the base hash, since x ^ 0 = x, because int.GetHashCode
        /// returns the value itself.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode() ^ SeparateSidesIndex.GetHashCode();
        }
    }
    /// <summary>
    /// Same shape as UpdateSeparateSidesMessage, except that UpdateUI passes GeneratorIndex to the
    /// view model's UpdateGenerator.
    /// </summary>
    public class UpdateGeneratorMessage : UIUpdateMessage<eDPM_Wipes_Main>
    {
        public int GeneratorIndex { get; set; }
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateGenerator(GeneratorIndex);
        }

        /// <summary>
        /// Mixes GeneratorIndex into the base hash with XOR, so messages for different generators
        /// usually hash differently.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode() ^ GeneratorIndex.GetHashCode();
        }
    }
    /// <summary>
    /// Passes ModifiersIndex to the view model's UpdateModifiers when UpdateUI runs. TargetControl
    /// must already be set.
    /// </summary>
    public class UpdateModifiersMessage : UIUpdateMessage<eDPM_Wipes_Main>
    {
        public int ModifiersIndex { get; set; }
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateModifiers(ModifiersIndex);
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode() ^ ModifiersIndex.GetHashCode();
        }
    }
    /// <summary>
    /// Passes ModulationIndex to the view model's UpdateModulation when UpdateUI runs.
    /// TargetControl must already be set.
    /// </summary>
    public class UpdateModulationMessage : UIUpdateMessage<eDPM_Wipes_Main>
    {
        public int ModulationIndex { get; set; }
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateModulation(ModulationIndex);
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode() ^ ModulationIndex.GetHashCode();
        }
    }
    /// <summary>
    /// Passes PatternMixIndex to the view model's UpdatePatternMix when UpdateUI runs. Its hash
    /// combines the base hash with the index by XOR, like the other messages here.
    /// </summary>
    public class UpdatePatternMixMessage : UIUpdateMessage<eDPM_Wipes_Main>
    {
        public int PatternMixIndex { get; set; }
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdatePatternMix(PatternMixIndex);
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode() ^ PatternMixIndex.GetHashCode();
        }
    }
}
