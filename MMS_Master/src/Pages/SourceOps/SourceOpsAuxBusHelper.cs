/*
 * Static helpers that compute aux bus display state from plain values, without bindings or
 * design-mode checks. They cover visibility, label, enabled state, correction-status text, the
 * visibility of the upper and lower pairing brackets, and whether YUV/RGB may be enabled. The
 * visibility, label and correction rules match the multi-value converters; GetAuxBusVisibility
 * leaves MasterAuxBus unchanged, and the status text can carry a transition-mode prefix. A null
 * auxBusType throws on the Equals calls.
 */
using MMS_Master.ViewModels.SourceOps;
using MMS_Master.Localization;
using MMS_Master.Models.SourceOps;
using System.Windows;
using System.Collections.Generic;
using Devices;

namespace MMS_Master.Pages.SourceOps
{
    public class SourceOpsAuxBusHelper
    {
        /// <summary>
        /// Maps a transition mode to its status prefix, where None and Cut add nothing; a mode
        /// missing from this table throws KeyNotFoundException when transitions are on.
        /// </summary>
        private static Dictionary<AuxTrans, string> dic = new Dictionary<AuxTrans, string>()
        {
            { AuxTrans.None, string.Empty},
            { AuxTrans.Cut, string.Empty},
            { AuxTrans.Mix,"M "},
            { AuxTrans.Wipe,"W "}
        };

        /// <summary>
        /// Returns Collapsed instead of Visible for the same B-bus cases as
        /// AuxBusVisibilityConverter.
        /// </summary>
        public static Visibility GetAuxBusVisibility(string auxBusType, bool statusPair, bool statusVideKey, string auxName)
        {
            Visibility visibility = Visibility.Visible;
            bool visible = true;
            //if the left button is a or b type pair
            if (auxBusType.Equals("BKey") || auxBusType.Equals("BVideo"))
            {
                //if not paired
                if (statusPair.Equals(false))
                {
                    visible = false;
                }
                // paired, it is a b key bus, but has no key
                else if (auxBusType.Equals("BKey") && statusVideKey.Equals(false))
                {
                    visible = false;
                }
                //paired, it's a b-video, but has key
                else if (auxBusType.Equals("BVideo") && statusVideKey.Equals(true))
                {
                    visible = false;
                }
            }


            if (visible.Equals(false))
            {
                visibility = System.Windows.Visibility.Collapsed;
            }
            return visibility;
        }

        /// <summary>
        /// Hidden keeps the element's layout space for "A" buses, unlike Collapsed.
        /// </summary>
        public static Visibility GetBBusIsKeyVisibility(string auxBusType)
        {
            Visibility res = System.Windows.Visibility.Visible;
            if (auxBusType.Equals("A"))
            {
                res = System.Windows.Visibility.Hidden;
            }
            return res;
        }

        public static string GetAuxBusLabel(string auxBusType, bool statusPair, string label)
        {
            string Label = label;
            if (auxBusType.Equals("A") && statusPair.Equals(true))
            {
                Label = label + "A";
            }
            return Label;
        }

        /// <summary>
        /// Only a near state of exactly 0 disables the bus; any other value, including negative
        /// ones, enables it.
        /// </summary>
        public static bool GetAuxBusEnabled(int nearState)
        {
            bool enabled = true;
            if (nearState == 0)
            {
                enabled = false;
            }
            return enabled;
        }

        /// <summary>
        /// The colour flags are only ORed, so the swapped blue/green order in the signature does
        /// not change the result. Example: transition on, mode Mix, YUV and Red set, type "A" gives
        /// "M " followed by the YUVRGB text; type "B" gives "M ---".
        /// </summary>
        public static string GetAuxBusCorrectionStatus(bool isTranOn, AuxTrans mode, bool statusYUV, bool statusRed, bool statusBlue, bool statusGreen, string auxBusType)
        {
            string trans = isTranOn ? dic[mode] : string.Empty;       

            string auxStatus = string.Format("{0}---", trans);
            if (auxBusType.Equals("A"))
            {
                if (statusYUV && (statusRed || statusGreen || statusBlue))
                {
                    auxStatus = string.Format("{0}{1}", trans, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUVRGB").InnerText);
                }
                else
                    if (statusRed || statusGreen || statusBlue)
                {
                    auxStatus = string.Format("{0}{1}", trans, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RGB").InnerText);
                }
                else
                    if (statusYUV)
                {
                    auxStatus = string.Format("{0}{1}", trans, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/YUV").InnerText);
                }
            }
            return auxStatus;
        }

        /// <summary>
        /// The upper bracket is shown only for a paired "A" bus and the lower one only for a paired
        /// bus of any other type; when unpaired, both are collapsed.
        /// </summary>
        public static Visibility GetAuxBusUpperBracketVisibility(string auxBusType, bool statusPair)
        {
            Visibility visibility = System.Windows.Visibility.Collapsed;
            if ((statusPair == true) && auxBusType.Equals("A"))
            {
                visibility = System.Windows.Visibility.Visible;
            }
            return visibility;
        }

        public static Visibility GetAuxBusLowerBracketVisibility(string auxBusType, bool statusPair)
        {
            Visibility visibility = System.Windows.Visibility.Collapsed;
            if ((statusPair == true) && (!auxBusType.Equals("A")))
            {
                visibility = System.Windows.Visibility.Visible;
            }
            return visibility;
        }

        /// <summary>
        /// True only when none of cs1..cs4 equals 1 and the type is "A". Example: 0,0,0,0 on "A"
        /// gives true; 0,1,0,0, or all zeros on a "BKey" bus, gives false.
        /// </summary>
        public static bool GetYUVRGBEnableStatus(ushort cs1, ushort cs2, ushort cs3, ushort cs4, string auxBusType)
        {
            bool activeFlag = true;

            if (!((cs1 != (ushort)1) && (cs2 != (ushort)1) && (cs3 != (ushort)1)) || (cs4 == (ushort)1))
            {
                activeFlag = false;
            }
            else
            {
                if (!auxBusType.Equals("A"))
                {
                    activeFlag = false;
                }
            }

            return activeFlag;
        }
    }
}
