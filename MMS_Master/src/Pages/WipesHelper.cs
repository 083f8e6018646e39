/*
 * Turns wipe generator, modulation, positioner and direction settings into localized display text,
 * and decides which wipe generators, controls and functions a wipe page should show or enable. A
 * generator's identity flows from a POU type and source ID through GetGeneratorNameType into
 * EGeneratorNameType, then into GetGeneratorText, which the tab-header builders and
 * GetWipeFunction reuse. The visibility and enable checks read live state from
 * SystemResources.Frame. They index its M/E, keyer and partition collections with IDs that
 * CPLHelper decodes from the model's WipePOUDID. All members are static and keep no state of their
 * own, and localized strings are looked up through LocalizationMgr on every call.
 */
using System;
using System.Windows;
using Devices;
using MMS_Master.Localization;
using SharedEnums;
using Math = System.Math;
using MMS_Master.Pages.eDPM;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Has only static members and no fields, so results depend only on the arguments, the
    /// localization document and the frame state read at call time.
    /// </summary>
    public class WipesHelper
    {
        /// <summary>
        /// Generator identities shared by keyer and partition wipes. ET_Unknown (0) is the result
        /// when a partition source ID has no mapping, and ET_Kx covers any keyer source ID that has
        /// no entry of its own.
        /// </summary>
        public enum EGeneratorNameType
        {
            ET_Unknown = 0,
            ET_P1 = 1,
            ET_P2 = 2,
            ET_U1 = 3,
            ET_U2 = 4,
            ET_S1 = 5,
            ET_S2 = 6,
            ET_Box = 7,
            ET_K1 = 8,
            ET_K2 = 9,
            ET_Kx = 10
        }

        /// <summary>
        /// Only the exact, case-sensitive string "Keyer" selects keyer numbering. Every other
        /// string, including "keyer" or an empty string, is treated as a partition, and a null type
        /// throws on the Equals call.
        /// </summary>
        public static EGeneratorNameType GetGeneratorNameType(string type, int state)
        {
            EGeneratorNameType returnVal = EGeneratorNameType.ET_Unknown;
            if (type.Equals("Keyer"))
            {
                returnVal = GetGeneratorNameType(E_WipePOUType.Keyer, state);
            }
            else
            {
                returnVal = GetGeneratorNameType(E_WipePOUType.Partition, state);
            }
            return returnVal;
        }

        /// <summary>
        /// Get Generator name type
        /// </summary>
        /// <param name="type">wipepou type</param>
        /// <param name="sourceID">source id of the current source type</param>
        public static EGeneratorNameType GetGeneratorNameType(E_WipePOUType type, int sourceID)
        {
            // Keyer and partition source IDs share values only for P1 and P2 (1 and 2); beyond
            // those the numbering differs, e.g. U1 is keyer 5 but partition 3. Partition IDs
            // outside 1 to 6 fall through to ET_Unknown, while any keyer ID not matched earlier,
            // such as 0, 10 or a negative value, ends as ET_Kx. The branches are tested in order,
            // so the first matching pair wins.
            EGeneratorNameType ret = EGeneratorNameType.ET_Unknown;

            if ((type == E_WipePOUType.Keyer && sourceID == 1 )|| (type == E_WipePOUType.Partition && sourceID == 1))
            {
                ret = EGeneratorNameType.ET_P1;
            }
            else if ((type == E_WipePOUType.Keyer && sourceID == 2 )|| (type == E_WipePOUType.Partition && sourceID == 2))
            {
                ret = EGeneratorNameType.ET_P2;
            }
            else if ((type == E_WipePOUType.Keyer && sourceID == 5) || (type == E_WipePOUType.Partition && sourceID == 3))
            {
                ret = EGeneratorNameType.ET_U1;
            }
            else if ((type == E_WipePOUType.Keyer && sourceID == 6) || (type == E_WipePOUType.Partition && sourceID == 4))
            {
                ret = EGeneratorNameType.ET_U2;
            }
            else if ((type == E_WipePOUType.Keyer && sourceID == 7) || (type == E_WipePOUType.Partition && sourceID == 5))
            {
                ret = EGeneratorNameType.ET_S1;
            }
            else if ((type == E_WipePOUType.Keyer && sourceID == 8) || (type == E_WipePOUType.Partition && sourceID == 6))
            {
                ret = EGeneratorNameType.ET_S2;
            }
            else if ((type == E_WipePOUType.Keyer && sourceID == 4))
            {
                ret = EGeneratorNameType.ET_Box;
            }
            else if ((type == E_WipePOUType.Keyer && sourceID == 3))
            {
                ret = EGeneratorNameType.ET_K1;
            }

            else if ((type == E_WipePOUType.Keyer && sourceID == 9))
            {
                ret = EGeneratorNameType.ET_K2;
            }
            else if (type == E_WipePOUType.Keyer)
            {
                ret = EGeneratorNameType.ET_Kx;
            }
            return ret;
        }

        /// <summary>
        /// Get generator text
        /// </summary>
        public static string GetGeneratorText(EGeneratorNameType myType, Int32 keyerPartIndex = 0)
        {
            // ET_Unknown, and any value not listed below, returns an empty string, so callers that
            // concatenate the result get blank text rather than an exception.
            string ret = string.Empty;
            if (myType == EGeneratorNameType.ET_P1)
            {
                ret = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P1").InnerText;
            }
            else if (myType == EGeneratorNameType.ET_P2)
            {
                ret = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/P2").InnerText;
            }
            else if (myType == EGeneratorNameType.ET_Box)
            {
                ret = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Box").InnerText;
            }
            else if (myType == EGeneratorNameType.ET_U1)
            {
                // The U1 label depends on the frame's resource model, read on every call. The same
                // generator therefore shows the C-U1 node text on Schooner or Slapshot frames and
                // the U1 node text elsewhere, and text compared against this result must be
                // fetched again rather than cached.
                if (SystemResources.Frame.ResourceModel.IsSchooner || SystemResources.Frame.ResourceModel.IsSlapshot)
                    ret = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/C-U1").InnerText;
                else
                    ret = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/U1").InnerText;
            }
            else if (myType == EGeneratorNameType.ET_U2)
            {
                if (SystemResources.Frame.ResourceModel.IsSchooner || SystemResources.Frame.ResourceModel.IsSlapshot)
                    ret = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/D-U2").InnerText;
                else
                    ret = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/U2").InnerText;
            }
            else if (myType == EGeneratorNameType.ET_S1)
            {
                ret = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S1").InnerText;
            }
            else if (myType == EGeneratorNameType.ET_S2)
            {
                ret = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/S2").InnerText;
            }
            else if (myType == EGeneratorNameType.ET_K1)
            {
                // The keyer labels K1 and K2 are fixed literals, not localized text.
                ret = "K1";
            }
            else if (myType == EGeneratorNameType.ET_K2)
            {
                ret = "K2";
            }
            else if (myType == EGeneratorNameType.ET_Kx)
            {
                // keyerPartIndex is appended as is, so a caller that relies on the default of 0
                // gets "K0" for an ET_Kx generator.
                ret = "K" + keyerPartIndex;
            }
            return ret;
        }
        /// <summary>
        /// Maps a POU type and source ID to a generator identity and then to its label. For
        /// example, Partition with source 4 maps to ET_U2 and yields the U2 or D-U2 text, depending
        /// on the frame model.
        /// </summary>
        public static string GetGeneratorText(E_WipePOUType type, Int32 sourceID, Int32 keyerPartIndex)
        {
            string ret = string.Empty;
            EGeneratorNameType eType = GetGeneratorNameType(type, sourceID);

            return GetGeneratorText(eType, keyerPartIndex);

        }
        /// <summary>
        /// For a mix pattern the header names the partner of the selected generator rather than the
        /// generator itself: P1 gives the P2 text, P2 gives the P1 text, and S1 and S2 swap the
        /// same way.
        /// </summary>
        public static string GetPatternTabHeaderText(E_WipePOUType wipePOUType, int sourceID, Int32 keyerDisplayIndex, E_WipePatternType wipePatternType)
        {
            WipesHelper.EGeneratorNameType type = GetGeneratorNameType(wipePOUType, sourceID);

            string strHeader = string.Empty;
            if (wipePatternType.Equals(E_WipePatternType.MixPattern))
            {
                string lngSrc = string.Empty;
                // Only P1, P2, S1 and S2 have a partner. Any other generator leaves lngSrc empty,
                // so the header ends with the Pattern text followed by a trailing space.
                if (type == EGeneratorNameType.ET_P1)
                {
                    lngSrc = GetGeneratorText(EGeneratorNameType.ET_P2);
                }
                else if (type == EGeneratorNameType.ET_P2)
                {
                    lngSrc = GetGeneratorText(EGeneratorNameType.ET_P1);
                }
                else if (type == EGeneratorNameType.ET_S1)
                {
                    lngSrc = GetGeneratorText(EGeneratorNameType.ET_S2);
                }
                else if (type == EGeneratorNameType.ET_S2)
                {
                    lngSrc = GetGeneratorText(EGeneratorNameType.ET_S1);
                }
                // For example, a mix pattern on P1 produces the Mix text, a space, the Pattern
                // text, a space and then the P2 text.
                strHeader = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Mix").InnerText + " " +
                LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Pattern").InnerText + " " + lngSrc;
            }
            else
            {
                switch (type)
                {
                    // All keyer generators share one header built from the caller's
                    // keyerDisplayIndex instead of the K1, K2 or Kx label. The index is appended
                    // directly after the Keyer text with no space, then a space and the Wipe text
                    // follow.
                    case EGeneratorNameType.ET_K1:
                    case EGeneratorNameType.ET_K2:
                    case EGeneratorNameType.ET_Kx:
                        strHeader = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Keyer").InnerText + keyerDisplayIndex + " " +
                        LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Wipe").InnerText;
                        break;
                    default:
                        // Non-keyer generators use their own label followed by the Pattern text.
                        // An ET_Unknown generator has an empty label, so its header starts with a
                        // space.
                        string strGenText = GetGeneratorText(type);
                        strHeader = strGenText + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Pattern").InnerText;
                        break;
                }

            }
            return strHeader;
        }

        /// <summary>
        /// Get Enchilada Pattern Tab HeaderText
        /// Enchilada needs to be click on pattern1 or pattern2 to enable background generate dependently.
        /// To do that , it needs a question popupbox those message is depended on generater selected.
        /// </summary>
        public static string GetEnchiladaPatternTabHeaderText(E_WipePOUType wipePOUType, int sourceID, Int32 keyerDisplayIndex, E_WipePatternType wipePatternType)
        {
            // The result is always the partner generator's label plus the Pattern text, with no
            // Mix prefix and no keyer branch, whatever pattern type is passed. Keyer, U1, U2 and
            // Box generators have no partner, so for them the result is a leading space followed
            // by the Pattern text.
            WipesHelper.EGeneratorNameType type = GetGeneratorNameType(wipePOUType, sourceID);

            string strHeader = string.Empty;
            string lngSrc = string.Empty;
            if (type == EGeneratorNameType.ET_P1)
            {
                lngSrc = GetGeneratorText(EGeneratorNameType.ET_P2);
            }
            else if (type == EGeneratorNameType.ET_P2)
            {
                lngSrc = GetGeneratorText(EGeneratorNameType.ET_P1);
            }
            else if (type == EGeneratorNameType.ET_S1)
            {
                lngSrc = GetGeneratorText(EGeneratorNameType.ET_S2);
            }
            else if (type == EGeneratorNameType.ET_S2)
            {
                lngSrc = GetGeneratorText(EGeneratorNameType.ET_S1);
            }
            strHeader =lngSrc + " " +
            LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Pattern").InnerText;
            
            return strHeader;
        }

        /// <summary>
        /// Get mix Type Text
        /// </summary>
        public static string GetMixTypeText(ePatternMixType mixType)
        {
            // Each listed mix type reads its own localization node; a value not listed leaves the
            // text empty.
            string strMix = string.Empty;
            switch (mixType)
            {
                case ePatternMixType.Mix:
                    strMix = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Mix").InnerText;
                    break;
                case ePatternMixType.AMinus:
                    strMix = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/NamPlusSmall").InnerText;
                    break;
                case ePatternMixType.AB:
                    strMix = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/NamMinusSmall").InnerText;
                    break;
            }
            return strMix;

        }


        /// <summary>
        /// Get Modulation Enable state
        /// </summary>
        public static bool GetModulationEnableState(eModulationType modulationtype, eModulationType targetType)
        {
            // A modulation setting enables a target axis when it matches the target exactly or
            // when it is Both. For example, Both with target VertMod gives true, and HorizMod with
            // target VertMod gives false.
            bool returnVal = false;
            if (modulationtype.Equals(targetType))
            {
                returnVal = true;
            }
            else if (modulationtype.Equals(eModulationType.Both))
            {
                returnVal = true;
            }
            return returnVal;
        }


        /// <summary>
        /// Get Modulation Type Text
        /// </summary>
        public static string GetModulationTypeText(eModulationType modulationtype)
        {
            // "---" is the placeholder shown when the type is none of VertMod, HorizMod or Both.
            string strMod = "---";
            if (modulationtype.Equals(eModulationType.VertMod))
            {
                strMod = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Vert").InnerText;
            }
            else if (modulationtype.Equals(eModulationType.HorizMod))
            {
                strMod = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Horz").InnerText;
            }
            else if (modulationtype.Equals(eModulationType.Both))
            {
                strMod = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Both").InnerText;
            }

            return strMod;
        }


        /// <summary>
        /// Get Vertical and Horizontal Text
        /// </summary>
        public static string GetVertHorzText(bool vState, bool hState)
        {
            // Maps the two axis flags to text: only hState gives Horz, only vState gives Vert,
            // both give Both, and neither leaves "---". The non-short-circuit & gives the same
            // result as && here, since both operands are plain bools.
            string strText = "---";
            if (hState && !vState)
            {
                strText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Horz").InnerText;
            }
            else if (!hState & vState)
            {
                strText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Vert").InnerText;
            }
            else if (hState & vState)
            {
                strText = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Both").InnerText;
            }
            return strText;
        }


        /// <summary>
        /// GetModulationWaveFormText
        /// </summary>
        public static string GetModulationWaveFormText(eModulationWaveform vertWaveform, eModulationWaveform horzWaveform, eModulationType modulationtype)
        {
            // Picks the waveform of the active axis. For Both the vertical waveform comes first,
            // so Sine vertical with Square horizontal gives the Sine text, a slash, then the Sq
            // text. Any other modulation type keeps "---".
            string strModWaveform = "---";

            if (modulationtype.Equals(eModulationType.VertMod))
            {
                strModWaveform = GetWaveFormText(vertWaveform);
            }
            else if (modulationtype.Equals(eModulationType.HorizMod))
            {
                strModWaveform = GetWaveFormText(horzWaveform);
            }
            else if (modulationtype.Equals(eModulationType.Both))
            {
                strModWaveform = GetWaveFormText(vertWaveform) + "/" + GetWaveFormText(horzWaveform);
            }

            return strModWaveform;

        }

        /// <summary>
        /// GetModulationWaveformState
        /// </summary>
        public static bool GetModulationWaveformState(eModulationWaveform modWaveform, eModulationWaveform targetWaveform)
        {
            // Returns true only when both arguments are the same enum value.
            bool returnVal = false;
            if (modWaveform.Equals(targetWaveform))
            {
                returnVal = true;
            }
            return returnVal;
        }

        /// <summary>
        /// GetModulationAmpFreqValueText
        /// </summary>
        public static string GetModulationAmpFreqValueText(eModulationType modulationtype, object horzValue, object vertValue)
        {
            // A single-axis value is shown through ToString without rounding, so a null value for
            // the active axis throws. The other axis value is never read in that case.
            string strValue = "---";
            if (modulationtype.Equals(eModulationType.VertMod))
            {
                strValue = vertValue.ToString();
            }
            else if (modulationtype.Equals(eModulationType.HorizMod))
            {
                strValue = horzValue.ToString();
            }
            else if (modulationtype.Equals(eModulationType.Both))
            {
                // For Both, each object must be a CplClient.Float, otherwise the cast throws
                // InvalidCastException. Values are rounded to one decimal with Math.Round's
                // default round-half-to-even rule and printed vertical first, using the current
                // culture's decimal separator: 2.345 and 1.06 give "2.3/1.1", and 0.25 rounds to
                // 0.2.
                var valueX = (CplClient.Float)vertValue;
                double xval = (double)valueX;
                var valueY = (CplClient.Float)horzValue;
                double yval = (double)valueY;
                strValue = Math.Round(xval, 1) + "/" + Math.Round(yval, 1);
            }
            return strValue;
        }

        /// <summary>
        /// GetPositionerText
        /// </summary>
        public static string GetPositionerText(ePositionerIDType positioner)
        {
            // None shows "---" and Normalizer shows the Norm text. Every other positioner value
            // shows the Auto text.
            string strValue = string.Empty;
            if (positioner.Equals(ePositionerIDType.None))
            {
                strValue = "---";
            }
            else if (positioner.Equals(ePositionerIDType.Normalizer))
            {
                strValue = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Norm").InnerText;
            }
            else
            {
                strValue = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Auto").InnerText;
            }
            return strValue;
        }


        /// <summary>
        /// GetGeneratorDirectionTest
        /// </summary>
        public static string GetGeneratorDirectionTest(eWipeDirection direction)
        {
            // Normal and reverse directions use the Norm and Revr pattern nodes; the Norm node is
            // the same one GetPositionerText shows for the normalizer. Any other direction value
            // returns an empty string.
            string strDesc = string.Empty;
            if (direction.Equals(eWipeDirection.Norml))
            {
                strDesc = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Norm").InnerText;
            }
            else if (direction.Equals(eWipeDirection.Rev))
            {
                strDesc = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Revr").InnerText;
            }
            return strDesc;
        }

        /// <summary>
        /// GetGenControlEnableState
        /// </summary>
        public static bool GetGenControlEnableState(WipePOUModel wipeModel, E_GenControlName control)
        {
            // The flag starts enabled and every later step only clears it, so no check can
            // re-enable a control and their order does not change the result. FlipFlop is disabled
            // on Mocha frames for both POU types.
            bool ret = true;
            if (control == E_GenControlName.FlipFlop && Devices.Frame.Instance.IsMocha)
            {
                ret = false;
            }
            // Partition wipes never offer the Box, KeyerWipe, Opacity or Size controls. The
            // model's IsEnabled flag is checked only in the keyer branch below.
            if (wipeModel.Type.Equals(E_WipePOUType.Partition))
            {
                switch (control)
                {
                    case E_GenControlName.Box:
                    case E_GenControlName.KeyerWipe:
                    case E_GenControlName.Opacity:
                    case E_GenControlName.Size:
                        ret = false;
                        break;
                }
            }
            else
            {
                int kID = 0;
                int partindex = 0;
                int transej = 0;
                // GetKeyerWipeID decodes the model's DID. Its first output indexes
                // SystemResources.Frame.ME and its second selects the keyer within that M/E, the
                // same way GetWipeGeneratorSource uses this call.
                CPLHelper.GetKeyerWipeID(wipeModel.WipePOUDID, out kID, out partindex, out transej);

                // The preset pattern source is held on a DeviceProperty whose Property value is
                // converted to a 16-bit integer and then to eKeyerPstPttnSource. Convert.ToInt16
                // throws if the value is out of range or not convertible. Enum.ToObject does not
                // validate, so an undefined number reaches the default case and leaves every
                // control as it was.
                Int32 presetPatterSource = Convert.ToInt16(((Devices.CplParameters.DeviceProperty)
                    SystemResources.Frame.ME[kID].Keyers[partindex].PresetPatternSource).Property);
                switch ((eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), presetPatterSource))
                {
                    // Pattern, matte and key sources support every keyer control except FlipFlop.
                    case eKeyerPstPttnSource.Pat1:
                    case eKeyerPstPttnSource.Pat2:
                    case eKeyerPstPttnSource.Matte1:
                    case eKeyerPstPttnSource.Matte2:
                    case eKeyerPstPttnSource.Key3:
                    case eKeyerPstPttnSource.KeyA:
                        if (control.Equals(E_GenControlName.FlipFlop))
                        {
                            ret = false;
                        }
                        break;

                    // User shape generators and the DVI mode source lose both FlipFlop and Size.
                    case eKeyerPstPttnSource.UserShapeGen1:
                    case eKeyerPstPttnSource.UserShapeGen2:
                    case eKeyerPstPttnSource.DviMode:
                        if (control.Equals(E_GenControlName.FlipFlop) || control.Equals(E_GenControlName.Size))
                        {
                            ret = false;
                        }
                        break;
                    default:
                        break;
                }
                // A disabled keyer wipe model disables every control, whatever its source.
                if(!wipeModel.IsEnabled)
                    ret = false;
            }
            return ret;
        }

        /// <summary>
        /// GetWipeGeneratorSource
        /// </summary>
        public static Int32 GetWipeGeneratorSource(WipePOUModel wipeModel)
        {
            // Returns the raw source number from the frame rather than an enum. Keyer wipes read
            // the keyer's preset pattern source, and all other types read the partition transition
            // wipe's source. Convert.ToInt16 throws OverflowException for values outside the Int16
            // range before the result is widened to Int32.
            Int32 genSource = 0;
            if (wipeModel.Type.Equals(E_WipePOUType.Keyer))
            {
                int meID = 0;
                int kID = 0;
                int ewipeID = 0;
                Devices.CPLHelper.GetKeyerWipeID(wipeModel.WipePOUDID, out meID, out kID, out ewipeID);

                genSource = Convert.ToInt16(((Devices.CplParameters.DeviceProperty)
                    SystemResources.Frame.ME[meID].Keyers[kID].PresetPatternSource).Property);
            }
            else
            {
                int meID = 0;
                int pID = 0;
                int sourceID = 0;
                // The third output of GetPartTransWipeID selects which entry of
                // PartitionTransitionWipes is read.
                CPLHelper.GetPartTransWipeID(wipeModel.WipePOUDID, out meID, out pID, out sourceID, true);

                genSource = Convert.ToInt16(((Devices.CplParameters.DeviceProperty)
                    SystemResources.Frame.ME[meID].Partitions[pID].PartitionTransitionWipes[sourceID].eWipeTransitionSource).Property);

            }
            return genSource;
        }
        /// <summary>
        /// Recognizes a fixed set of twenty DIDs: the WipeR2 FlipTrans entry and the four modifier
        /// source entries for each of K1, K2, ME2 K1 and ME2 K2. GetWipeGeneratorEnable uses it to
        /// exempt these DIDs from the Slapshot U2 restriction.
        /// </summary>
        private static bool isWipe(E_DID did)
        {
            switch (did)
            {
                case E_DID.kK1WipeR2FlipTrans:
                case E_DID.kK1WipeR2ModifierSource:
                case E_DID.kK1WipeR2Modifier1Source:
                case E_DID.kK1WipeR2Modifier2Source:
                case E_DID.kK1WipeR2Modifier3Source:
                case E_DID.kK2WipeR2FlipTrans:
                case E_DID.kK2WipeR2ModifierSource:
                case E_DID.kK2WipeR2Modifier1Source:
                case E_DID.kK2WipeR2Modifier2Source:
                case E_DID.kK2WipeR2Modifier3Source:
                case E_DID.kME2K1WipeR2FlipTrans:
                case E_DID.kME2K1WipeR2ModifierSource:
                case E_DID.kME2K1WipeR2Modifier1Source:
                case E_DID.kME2K1WipeR2Modifier2Source:
                case E_DID.kME2K1WipeR2Modifier3Source:
                case E_DID.kME2K2WipeR2FlipTrans:
                case E_DID.kME2K2WipeR2ModifierSource:
                case E_DID.kME2K2WipeR2Modifier1Source:
                case E_DID.kME2K2WipeR2Modifier2Source:
                case E_DID.kME2K2WipeR2Modifier3Source:
                    return true;
                default:
                    return false;

            }
        }
        /// <summary>
        /// GetWipeGeneratorVisibilityForEnchilada
        /// </summary>
        public static Visibility GetWipeGeneratorVisibilityForEnchilada(WipePOUModel wipeModel, E_WipeGenerator generator)
        {
            // Unlike GetWipeGeneratorEnable, this never checks the frame type or the model's
            // IsEnabled flag. Because it starts visible, a null M/E mode leaves every generator
            // shown.
            Visibility visible = Visibility.Visible;
            //Check for current M/E mode
            int meID = 0;
            // The meID decoded here selects the M/E whose mode is read. The later decoders
            // overwrite meID through their out parameters before it is used again.
            CPLHelper.GetMEID(wipeModel.WipePOUDID, out meID, true);
            if (SystemResources.Frame.ME[meID].Mode.Property != null)
            {
                // The mode is parsed from the property's string form, so a value that is neither
                // an eMEModeType name nor a number makes Enum.Parse throw.
                var currentMode = (eMEModeType)Enum.Parse(typeof(eMEModeType), SystemResources.Frame.ME[meID].Mode.Property.ToString());
                if (currentMode.Equals(eMEModeType.SplitScreen))
                {
                    if (wipeModel.Type.Equals(E_WipePOUType.Partition))
                    {
                        int partIndex = 0;
                        int transIndex = 0;
                        CPLHelper.GetPartTransWipeID(wipeModel.WipePOUDID, out meID, out partIndex, out transIndex, true);
                        //Partition 0 allows P1 and P2 and hides S1 and S2; Partition 1 allows S1 and S2 and hides P1 and P2
                        if (partIndex == 0)
                        {
                            if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                            {
                                visible = Visibility.Collapsed;
                            }
                        }
                        else
                        {                           
                            // Any partition index other than 0, not only 1, hides P1 and P2.
                            if (generator.Equals(E_WipeGenerator.kWipeGenP1) || generator.Equals(E_WipeGenerator.kWipeGenP2))
                            {
                                visible = Visibility.Collapsed;
                            }
                        }
                    }
                    else
                    {
                        //Keyer type
                        int keyerIndex = 0;
                        CPLHelper.GetKeyerID(wipeModel.WipePOUDID, out meID, out keyerIndex, true);
                        if (SystemResources.Frame.ME[meID].Keyers[keyerIndex].SplitAssign.Property != null)
                        {
                            // A keyer assigned to P1 hides S1 and S2, and one assigned to P2 hides
                            // P1 and P2. Any other assignment, or a null SplitAssign, leaves all
                            // generators visible.
                            var kPartition = (eMEPartitionType)Enum.Parse(typeof(eMEPartitionType), SystemResources.Frame.ME[meID].Keyers[keyerIndex].SplitAssign.Property.ToString());
                            if (kPartition.Equals(eMEPartitionType.P1))
                            {
                                if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                                {
                                    visible = Visibility.Collapsed;
                                }
                            }
                            else if (kPartition.Equals(eMEPartitionType.P2))
                            {
                                if (generator.Equals(E_WipeGenerator.kWipeGenP1) || generator.Equals(E_WipeGenerator.kWipeGenP2))
                                {
                                    visible = Visibility.Collapsed;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Outside split screen, S1 and S2 are always hidden and every other generator
                    // is shown.
                    if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                    {
                        visible = Visibility.Collapsed;
                    }
                    else
                    {
                        visible = Visibility.Visible;
                    }
                }
            }
            return visible;


        }

        /// <summary>
        /// GetWipeGeneratorEnable
        /// </summary>
        public static bool GetWipeGeneratorEnable(WipePOUModel wipeModel, E_WipeGenerator generator)
        {
            // Mocha frames refuse U1, U2 and Box at once, returning before the model's IsEnabled
            // flag is consulted.
            bool ret = true;
            if (Devices.Frame.Instance.IsMocha)
            {
                switch (generator)
                {
                    case E_WipeGenerator.kWipeGenU1:
                    case E_WipeGenerator.kWipeGenU2:
                    case E_WipeGenerator.kWipeGenBox:
                        {
                            return false;
                        }
                }
            }
            //Check for current M/E mode
            int meID = 0;
            CPLHelper.GetMEID(wipeModel.WipePOUDID, out meID, true);
            // kId is bits 4 to 7 of the DID's numeric value: the low byte is masked and shifted
            // right by four, so 0x0123 gives 0x23 and then 2. That index selects the keyer whose
            // DPM internal enable is read.
            int genId = (int)wipeModel.WipePOUDID;
            int kId = (genId & 0x00FF) >> 4;
            // On Slapshot, U2 is refused when the keyer's DPM internal enable is set, unless the
            // DID belongs to the isWipe set. The conditions short-circuit, so the keyer lookup
            // happens only for U2 on Slapshot with a DID outside that set. Besides returning
            // false, this changes the model's GeneratorName from the literal "D-U2" to "*", a name
            // GetWipeFunction matches to no rule, so every wipe function then reports disabled.
            if (Devices.Frame.Instance.IsSlapshot && generator == E_WipeGenerator.kWipeGenU2 && !isWipe(wipeModel.WipePOUDID) && Convert.ToBoolean(SystemResources.Frame.ME[meID].Keyers[kId].DPM.EnableInternal.Property))
            {
                ret = false;
                if (wipeModel.GeneratorName.Equals("D-U2"))
                    wipeModel.GeneratorName = "*";
                return ret;
            }

            // A null mode skips all mode checks and leaves the generator enabled, subject only to
            // the final IsEnabled test.
            if (SystemResources.Frame.ME[meID].Mode.Property != null)
            {
                var currentMode = (eMEModeType)Enum.Parse(typeof(eMEModeType), SystemResources.Frame.ME[meID].Mode.Property.ToString());
                if (currentMode.Equals(eMEModeType.SplitScreen))
                {
                    if (wipeModel.Type.Equals(E_WipePOUType.Partition))
                    {
                        int partIndex = 0;
                        int transIndex = 0;
                        // As in the visibility check, partition 0 keeps P1 and P2 and every other
                        // partition keeps S1 and S2.
                        CPLHelper.GetPartTransWipeID(wipeModel.WipePOUDID, out meID, out partIndex, out transIndex, true);
                        //Partition 0 allows P1 and P2 and disables S1 and S2; Partition 1 allows S1 and S2 and disables P1 and P2
                        if (partIndex == 0)
                        {
                            if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                            {
                                ret = false;
                            }
                        }
                        else
                        {
                            if (generator.Equals(E_WipeGenerator.kWipeGenP1) || generator.Equals(E_WipeGenerator.kWipeGenP2))
                            {
                                ret = false;
                            }

                        }
                        // U1 and U2 are forced back on after the P and S checks, so in a
                        // split-screen partition nothing above can disable them.
                        if (generator.Equals(E_WipeGenerator.kWipeGenU1) || generator.Equals(E_WipeGenerator.kWipeGenU2))
                        {
                            ret = true;
                        }
                    }
                    else
                    {
                        //Keyer type
                        int keyerIndex = 0;
                        // In a split-screen keyer, the SplitAssign branch disables the opposite
                        // pair and one U generator: an assignment to P1 clears S1, S2 and U2, and
                        // an assignment to P2 clears P1, P2 and U1.
                        CPLHelper.GetKeyerID(wipeModel.WipePOUDID, out meID, out keyerIndex, true);
                        if (SystemResources.Frame.ME[meID].Keyers[keyerIndex].SplitAssign.Property != null)
                        {
                            var kPartition = (eMEPartitionType)Enum.Parse(typeof(eMEPartitionType), SystemResources.Frame.ME[meID].Keyers[keyerIndex].SplitAssign.Property.ToString());
                            if (kPartition.Equals(eMEPartitionType.P1))
                            {
                                if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                                {
                                    ret = false;
                                }
                                if (generator.Equals(E_WipeGenerator.kWipeGenU2))
                                {
                                    ret = false;
                                }
                            }
                            else if (kPartition.Equals(eMEPartitionType.P2))
                            {
                                if (generator.Equals(E_WipeGenerator.kWipeGenP1) || generator.Equals(E_WipeGenerator.kWipeGenP2))
                                {
                                    ret = false;
                                }
                                if (generator.Equals(E_WipeGenerator.kWipeGenU1))
                                {
                                    ret = false;
                                }
                            }
                        }
                        // These two overrides run after the SplitAssign checks. In a split-screen
                        // keyer, U1 and U2 therefore always end enabled, and P1, P2, S1 and S2
                        // always end disabled, whatever SplitAssign holds. SplitAssign must still
                        // parse, because a bad value throws before this point.
                        if (generator.Equals(E_WipeGenerator.kWipeGenU1) || generator.Equals(E_WipeGenerator.kWipeGenU2))
                        {
                            ret = true;
                        }
                        if (generator.Equals(E_WipeGenerator.kWipeGenP1) || generator.Equals(E_WipeGenerator.kWipeGenP2) || generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                        {
                            ret = false;
                        }
                    }
                }
                else
                {
                    // Outside split screen, S1 and S2 are disabled and every other generator,
                    // including P1, P2 and Box, is enabled.
                    if (generator.Equals(E_WipeGenerator.kWipeGenS1) || generator.Equals(E_WipeGenerator.kWipeGenS2))
                    {
                        ret = false;
                    }
                    else
                    {
                        ret = true;
                    }
                }
            }
            // A disabled model disables every generator that reaches this point; the Mocha and
            // Slapshot early returns have already given false.
            if(!wipeModel.IsEnabled)
                ret = false;
            return ret;
        }

        /// <summary>
        /// GetSizeText
        /// </summary>
        public static string GetSizeText(bool genBoxChecked, object clipSizeProperty)
        {
            // Size text is shown only when the box generator is unchecked and a clip size exists;
            // otherwise "---" is returned.
            string strSize = "---";
            if (!genBoxChecked && clipSizeProperty != null)
            {
                strSize = clipSizeProperty.ToString();
            }
            return strSize;
        }

        /// <summary>
        /// GetWipeFunction
        /// </summary>
        public static bool GetWipeFunction(WipePOUModel wipePOUModel, E_WipeFunction function)
        {           
            // The flag starts disabled, so a null model, a null GeneratorName or a name that
            // matches no rule gives false for every function.
            bool isEnabled = false;

            // Mocha frames lose Modifiers, Modulation and PatternMix for every generator; other
            // functions go on to the name checks.
            if (Devices.Frame.Instance.IsMocha )
            {
                switch (function)
                {
                    case E_WipeFunction.Modifiers:
                    case E_WipeFunction.Modulation:
                    case E_WipeFunction.PatternMix:
                        {
                            return false;
                        }
                }
            }
            
          
                if (wipePOUModel != null)
                {
                    if (wipePOUModel.GeneratorName != null)
                    {
                         string generatorSource = wipePOUModel.GeneratorName;
                        // Names are matched against the localized text from GetGeneratorText, so
                        // GeneratorName must come from that same source. Any other name containing
                        // an uppercase K, such as K1 or K3, enables all but PatternMix and Modulation.
                        if (generatorSource.Equals(WipesHelper.GetGeneratorText(WipesHelper.EGeneratorNameType.ET_P1 , 0))
                            || generatorSource.Equals(WipesHelper.GetGeneratorText(WipesHelper.EGeneratorNameType.ET_P2 , 0))
                            || generatorSource.Equals(WipesHelper.GetGeneratorText(WipesHelper.EGeneratorNameType.ET_S1 , 0))
                            || generatorSource.Equals(WipesHelper.GetGeneratorText(WipesHelper.EGeneratorNameType.ET_S2, 0)))
                        {
                            // P1, P2, S1 and S2 enable every function that passed the Mocha check.
                            isEnabled = true;
                        }
                        else if (generatorSource.Equals(WipesHelper.GetGeneratorText(WipesHelper.EGeneratorNameType.ET_Box , 0))
                            || generatorSource.Equals(WipesHelper.GetGeneratorText(WipesHelper.EGeneratorNameType.ET_U1 , 0))
                            || generatorSource.Equals(WipesHelper.GetGeneratorText(WipesHelper.EGeneratorNameType.ET_U2 , 0)))
                        {
                            // Box, U1 and U2 support only the Generator function. The U1 and U2
                            // texts depend on the frame model, so GeneratorName matches here only
                            // when it holds the variant for the current frame, e.g. the C-U1 text
                            // on Schooner or Slapshot.
                            if (function.Equals(E_WipeFunction.Generator))
                            {
                                isEnabled = true;
                            }
                            else
                            {
                                isEnabled = false;
                            }

                        }
                        else if (generatorSource.Contains("K"))
                        {
                            if (function.Equals(E_WipeFunction.PatternMix) || function.Equals(E_WipeFunction.Modulation))
                            {
                                isEnabled = false;
                            }
                            else
                            {
                                isEnabled = true;
                            }
                        }

                    }
                }
            
            return isEnabled;

        }

        /// <summary>
        /// GetWaveFormText
        /// </summary>
        private static string GetWaveFormText(eModulationWaveform state)
        {
            // An unlisted waveform value gives an empty string. With Both in
            // GetModulationWaveFormText, an unlisted horizontal waveform therefore yields the
            // vertical text followed by a bare slash.
            string strWaveform = string.Empty;
            switch (state)
            {
                case eModulationWaveform.SawTooth:
                    strWaveform = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Saw").InnerText;
                    break;
                case eModulationWaveform.Sine:
                    strWaveform = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Sine").InnerText;
                    break;
                case eModulationWaveform.Square:
                    strWaveform = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Sq").InnerText;
                    break;
                case eModulationWaveform.Triangle:
                    strWaveform = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Wipe/Patterns/Tri").InnerText;
                    break;
            }
            return strWaveform;
        }

    }
}
