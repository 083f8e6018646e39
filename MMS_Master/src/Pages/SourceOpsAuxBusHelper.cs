/*
 * Derives display values for aux bus sources from raw bus state: visibility, bracket and
 * key-indicator visibility, enablement, labels and the correction status text. All methods are
 * static and read only their arguments, a fixed prefix table and localized strings. They branch on
 * the bus type strings "A", "BKey" and "BVideo", and auxBusType must not be null because Equals is
 * called on it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MMS_Master.Pages.SourceOps;

namespace MMS_Master.Pages
{
    public class SourceOpsAuxBusHelper
    {
        /// <summary>
        /// Correction text prefix per transition mode: None and Cut add nothing, Mix adds "M " and
        /// Wipe adds "W ".
        /// </summary>
        static Dictionary<AuxTrans, string> dic = new Dictionary<AuxTrans, string>()
        {
            {AuxTrans.None ,string.Empty},
            {AuxTrans.Cut ,string.Empty},
            {AuxTrans.Mix ,"M "},
            {AuxTrans.Wipe ,"W "},
        };

        /// <summary>
        /// Only "BKey" and "BVideo" can be hidden, and every other type stays Visible. A B-bus
        /// needs pairing on; then BKey shows only with the video-key flag on and BVideo only with
        /// it off. For example, BKey, paired, with the flag false gives Collapsed.
        /// </summary>
        public static Visibility GetAuxBusVisibility(string auxBusType, bool statusPair, bool statusVideKey, string auxName)
        {
            Visibility auxBusSrcVisibility = Visibility.Visible;
            var isVisible = true;

            if (auxBusType.Equals("BKey") || auxBusType.Equals("BVideo"))
            {
                if (statusPair.Equals(false))
                {
                    isVisible = false;
                }

                else if (auxBusType.Equals("BKey") && statusVideKey.Equals(false))
                {
                    isVisible = false;
                }

                else if (auxBusType.Equals("BVideo") && statusVideKey.Equals(true))
                {
                    isVisible = false;
                }

                else
                {
                    isVisible = true;
                }
            }
    
           
            if (isVisible.Equals(false))
            {
                auxBusSrcVisibility = Visibility.Collapsed;
            }

            return auxBusSrcVisibility;
        }

        public static Visibility GetBBusIsKeyVisibility(string auxBusType)
        {
            Visibility bbusIsKeyVisibility = Visibility.Visible;

            // Hidden, unlike the Collapsed used in the other methods, keeps the slot's layout
            // space.
            if(auxBusType.Equals("A"))
            {
                bbusIsKeyVisibility = Visibility.Hidden;
            }

            return bbusIsKeyVisibility;
        }

        public static string GetAuxBusLabel(string auxBusType, bool statusPair, string label)
        {
            string auxBusSrcLabel = label;
            // A paired "A" bus gets "A" appended, so "3" becomes "3A"; every other case returns
            // the label unchanged.
            if (auxBusType.Equals("A") && statusPair==true)
            {
                auxBusSrcLabel = label + "A";
            }

            return auxBusSrcLabel;
        }

        public static bool GetAuxBusEnabled(int nearState)
        {
            bool auxBusSrcEnabled = true;

            // Only exactly zero disables; any other value, negative included, enables.
            if (nearState == 0)
            {
                auxBusSrcEnabled = false;
            }

            return auxBusSrcEnabled;
        }


        public static string GetAuxBusCorrectionStatus(bool isTranOn, AuxTrans mode, bool statusYUV, bool statusRed,bool statusBlue,bool statusGreen, string auxBusType)
        {
            // The mode prefix appears only while isTranOn is true, and the table is read only
            // then. For example, Mix with isTranOn set and no flags gives "M ---".
            string modeString = isTranOn ? dic[mode]: string.Empty;
            string auxBusSrcCorrection = string.Format("{0}{1}", modeString, "---");

            // Non-"A" buses keep "---" whatever the flags are. For "A", YUV plus any color picks
            // YUVRGB, any color alone picks RGB, YUV alone picks YUV, and nothing set keeps "---".
            if (auxBusType.Equals("A"))
            {
                if (statusYUV == true && (statusRed == true || statusGreen == true || statusBlue == true))
                {
                    auxBusSrcCorrection = string.Format("{0}{1}", modeString, MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUVRGB").InnerText);
                }
                else if (statusRed == true || statusGreen == true || statusBlue == true)
                {
                    auxBusSrcCorrection = string.Format("{0}{1}", modeString, MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RGB").InnerText);
                }
                else
                {
                    if (statusYUV == true)
                    {
                        auxBusSrcCorrection = string.Format("{0}{1}", modeString, MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUV").InnerText);
                    }
                }
            }


            return auxBusSrcCorrection;
        }

        public static Visibility GetAuxBusUpperBracketVisibility(string auxBusType, bool statusPair)
        {
            Visibility upperBracketVis = Visibility.Collapsed;

            // When paired, exactly one bracket shows: the upper one for "A" and the lower one for
            // any other type. An unpaired bus shows neither.
            if (statusPair && auxBusType.Equals("A"))
            {
                upperBracketVis = Visibility.Visible;
            }

            return upperBracketVis;
        }

        public static Visibility GetAuxBusLowerBracketVisibility(string auxBusType, bool statusPair)
        {
            Visibility lowerBracketVis = Visibility.Collapsed;

            if (statusPair && !auxBusType.Equals("A"))
            {
                lowerBracketVis = Visibility.Visible;
            }

            return lowerBracketVis;
        }

        public static bool GetYUVRGBEnableStatus(ushort cs1, ushort cs2, ushort cs3, ushort cs4, string auxBusType)
        {
            var yuvRGBEnableFlag = true;

            // Only the value 1 disables. Other values, such as 0,2,0,0, fall through, and then
            // only an "A" bus stays enabled.
            if (cs1 == 1 || cs2 == 1 || cs3 == 1 || cs4 == 1)
            {
                yuvRGBEnableFlag = false;
            }

            else
            {
                if (!auxBusType.Equals("A"))
                {
                    yuvRGBEnableFlag = false;
                }
            }

            return yuvRGBEnableFlag;

        }
    }
}
