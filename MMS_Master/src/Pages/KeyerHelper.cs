/*
 * Static helpers for the keyer status pages. They turn numeric keyer settings (mode, border type,
 * mask source, fill/cut selection pairs and packed priority stacks) into display text, mostly by
 * looking up an XPath in the LocalizationMgr document and returning the node's text. Wipe pattern
 * ids are mapped to DrawingBrush resources from the WPF application. Priority-stack visibility is
 * decided by reading the master ME's live keyer state from SystemResources.Frame. The helpers
 * share no fields; IsPriorityEnabled reads per-keyer level-assign values through
 * getPriorityEnabled, and the priority decoders pass packed values to
 * KeyPriorityConverter.IntToKeyer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using Devices;
using CsLib;

using MMS_Master.Localization;
using System.Xml;
using CplClient;
using SharedEnums;
using LogNut;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Every member is static and the class holds no fields, so calls can come in any order. The
    /// only state read is the localization manager, the application resources and the frame's ME
    /// objects.
    /// </summary>
    class KeyerHelper
    {
        #region Keyer Swap Related

        /// <summary>
        /// Identity mapping: every input, including negative or out-of-range indexes, is returned
        /// unchanged and without any check.
        /// </summary>
        public static int GetMEKeyerStatusMEIndex(int meIndex)
        {
            return meIndex;
        }

        #endregion

        #region Mode

        /// <summary>
        /// Maps a keyer mode number to its localized label. The number picks an XPath into the
        /// localization document and that node's text is returned. Only 0 to 4 are recognised; any
        /// other number returns an empty string without touching the localization data.
        /// </summary>
        public static string KeyerMode_IntToMode(int no)
        {
            string path;
            switch (no)
            {
                case 0:
                    path = "//MMS_Master/Keyer/Common/FixLin";
                    break;
                case 1:
                    path = "//MMS_Master/Keyer/Common/AdjLin";
                    break;
                case 2:
                    path = "//MMS_Master/Keyer/Common/Luma";
                    break;
                case 3:
                    path = "//MMS_Master/Keyer/Common/Chroma";
                    break;
                case 4:
                    path = "//MMS_Master/Keyer/Common/Pattern";
                    break;
                // Unknown modes leave here, before the lookup, so they cannot fail on a missing
                // node.
                default:
                    return "";
            }
            // If this lookup returns null, reading InnerText throws NullReferenceException, so
            // each path in the switch must exist in the localization document.
            XmlNode node = LocalizationMgr.Instance.SelectSingleNode(path);
            return node.InnerText;
        }

        /// <summary>
        /// Uses the same lookup pattern as the mode converter, but the case labels are the
        /// BorderType enum values cast to int, so the accepted numbers follow that enum's values.
        /// Any number that matches none of the five listed types returns an empty string.
        /// </summary>
        public static string Borderline_IntToMode(int no)
        {
            string path;
            switch (no)
            {
                case (int)BorderType.kNone:
                    path = "//MMS_Master/Keyer/Common/None";
                    break;
                case (int)BorderType.kBorder:
                    path = "//MMS_Master/Keyer/Common/Border";
                    break;
                case (int)BorderType.kShadow:
                    path = "//MMS_Master/Keyer/Common/Shadow";
                    break;
                case (int)BorderType.kExtrude:
                    path = "//MMS_Master/Keyer/Common/Extrude";
                    break;
                case (int)BorderType.kOutline:
                    path = "//MMS_Master/Keyer/Common/OutLine";
                    break;
                default:
                    return "";
            }
            // The null-node rule also applies here: a missing entry for a recognised border type
            // throws instead of returning empty text.
            XmlNode node = LocalizationMgr.Instance.SelectSingleNode(path);
            return node.InnerText;
        }
        #endregion

        #region Source

        /// <summary>
        /// Turns a mask source number, compared against LPD_Process.Source values, into display
        /// text. Most sources go through the localization lookup. The two internal sources return
        /// fixed text directly, and unlisted numbers return an empty string.
        /// </summary>
        public static string Source_IntToMode(int no, int keyerIndex)
        {
            string path;
            switch (no)
            {
                // The case labels are enum members cast to int, so the accepted numbers come from
                // LPD_Process.Source and not from a 0..n sequence.
                case (int)LPD_Process.Source.NONE:
                    path = "//MMS_Master/Keyer/Mask/None";
                    break;
                case (int)LPD_Process.Source.BOX:
                    path = "//MMS_Master/Keyer/Mask/Box";
                    break;
                // The internal sources skip localization and return literal text. Their labels are
                // the same in every language and cannot fail on a missing node.
                case (int)LPD_Process.Source.INTERNAL1:
                    return "KW1";
                case (int)LPD_Process.Source.PATTERN1:
                    path = "//MMS_Master/Keyer/Mask/P1";
                    break;
                case (int)LPD_Process.Source.PATTERN2:
                    path = "//MMS_Master/Keyer/Mask/P2";
                    break;
                case (int)LPD_Process.Source.USER1:
                    // The user sources pick a different localization key when the frame's resource
                    // model reports either of these two model flags; otherwise they use the plain
                    // key. For example, USER1 on a frame where IsSchooner is true resolves the
                    // C-U1 entry instead of U1.
                    if (SystemResources.Frame.ResourceModel.IsSchooner || SystemResources.Frame.ResourceModel.IsSlapshot)
                        path = "//MMS_Master/Keyer/Mask/C-U1";
                    else
                        path = "//MMS_Master/Keyer/Mask/U1";
                    break;
                case (int)LPD_Process.Source.USER2:
                    // The second user source makes the same model-dependent choice. The flags are
                    // read from SystemResources on every call, so the label follows the current
                    // frame model.
                    if (SystemResources.Frame.ResourceModel.IsSchooner || SystemResources.Frame.ResourceModel.IsSlapshot)
                        path = "//MMS_Master/Keyer/Mask/D-U2";
                    else
                        path = "//MMS_Master/Keyer/Mask/U2";
                    break;
                // The shape sources use fixed keys with no model check, unlike the user sources
                // above.
                case (int)LPD_Process.Source.SHAPE1:
                    path = "//MMS_Master/Keyer/Mask/S1";
                    break;
                case (int)LPD_Process.Source.SHAPE2:
                    path = "//MMS_Master/Keyer/Mask/S2";
                    break;
                case (int)LPD_Process.Source.INTERNAL2:
                    return "KW2";
                // Numbers that match no source, including values outside the enum, return empty
                // text without a lookup.
                default:
                    return "";
            }
            // Reached only by the cases that assigned a path; a missing node throws on InnerText.
            XmlNode node = LocalizationMgr.Instance.SelectSingleNode(path);
            return node.InnerText;
        }
        /// <summary>
        /// Builds a localized status label from a fill/cut selection pair by matching the exact
        /// combination. Pairs are tested in the listed order and the first match picks the XPath.
        /// Only combinations of 3, 6 and 7 are recognised; the pair 7 and 7, or any pair with
        /// another value, returns an empty string without a lookup. For example, fill 3 with cut 6
        /// selects _1V-2K, while fill 6 with cut 3 selects _2V-1K, so argument order matters.
        /// </summary>
        public static string GetKeyStoreStatus(short fillSelection, short cutSelection)
        {
            String keywords;
            if (((fillSelection == 3) && (cutSelection == 3)))
                keywords = "//MMS_Master/Keyer/Common/_1V-1K";
            else if (((fillSelection == 6) && (cutSelection == 6)))
                keywords = "//MMS_Master/Keyer/Common/_2V-2K";
            else if (((fillSelection == 3) && (cutSelection == 6)))
                keywords = "//MMS_Master/Keyer/Common/_1V-2K";
            else if (((fillSelection == 6) && (cutSelection == 3)))
                keywords = "//MMS_Master/Keyer/Common/_2V-1K";
            else if (((fillSelection == 3) && (cutSelection == 7)))
                keywords = "//MMS_Master/Keyer/Common/_1V";
            else
                if ((fillSelection == 6 && cutSelection == 7))
                    keywords = "//MMS_Master/Keyer/Common/_2V";
                else if ((fillSelection == 7 && cutSelection == 6))
                    keywords = "//MMS_Master/Keyer/Common/_2K";
                else if ((fillSelection == 7 && cutSelection == 3))
                    keywords = "//MMS_Master/Keyer/Common/_1K";
                else if ((fillSelection == 7 && cutSelection == 7))
                    return string.Empty;
                else
                    return string.Empty;

            // Reached only when one of the eight recognised pairs set keywords; every empty-result
            // case has already returned.
            XmlNode node = LocalizationMgr.Instance.SelectSingleNode(keywords);
            return node.InnerText;
        }

        /// <summary>
        /// Reports which slot of a priority stack a keyer occupies, as the localized level label
        /// followed by a space and the slot number. When the partition link is on and the ME mode
        /// is normal partition or cross plane, it uses the secondary label and part2Priority; other
        /// cases use the primary label and part1Priority. Each packed priority value is expanded
        /// into eight per-slot keyer names by KeyPriorityConverter.IntToKeyer.
        /// </summary>
        public static string GetPriortyStatus(eMEPartitionType levelAssign, int keyerIndex, SharedEnums.eMEModeType meMode, int part1Priority, int part2Priority)
        {
            // LVL holds the localized level prefix, and x1 to x8 hold the keyer name that
            // IntToKeyer reports for slots 1 to 8 of the chosen priority value.
            string LVL, x1, x2, x3, x4, x5, x6, x7, x8;
            if (levelAssign == eMEPartitionType.kPartitionLinkOn && (meMode == SharedEnums.eMEModeType.kNormalPartition || meMode == SharedEnums.eMEModeType.kCrossPlane)) //UK Partition Mode Info are in Part2 priority
            {
                // The label is read by XPath; a missing node throws on InnerText before any slot
                // is decoded.
                LVL = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Sec").InnerText;
                // All eight slots of part2Priority are decoded up front, so IntToKeyer runs eight
                // times even when the keyer sits in slot 1.
                x1 = KeyPriorityConverter.IntToKeyer(part2Priority, KeyPriorityConverter.E_PriorityNum.Priority1);
                x2 = KeyPriorityConverter.IntToKeyer(part2Priority, KeyPriorityConverter.E_PriorityNum.Priority2);
                x3 = KeyPriorityConverter.IntToKeyer(part2Priority, KeyPriorityConverter.E_PriorityNum.Priority3);
                x4 = KeyPriorityConverter.IntToKeyer(part2Priority, KeyPriorityConverter.E_PriorityNum.Priority4);
                x5 = KeyPriorityConverter.IntToKeyer(part2Priority, KeyPriorityConverter.E_PriorityNum.Priority5);
                x6 = KeyPriorityConverter.IntToKeyer(part2Priority, KeyPriorityConverter.E_PriorityNum.Priority6);
                x7 = KeyPriorityConverter.IntToKeyer(part2Priority, KeyPriorityConverter.E_PriorityNum.Priority7);
                x8 = KeyPriorityConverter.IntToKeyer(part2Priority, KeyPriorityConverter.E_PriorityNum.Priority8);
            }
            else if (levelAssign != eMEPartitionType.kPartitionLinkOn
                  || meMode != SharedEnums.eMEModeType.kNormalPartition
                  || meMode != SharedEnums.eMEModeType.kCrossPlane)
            {
                // All other combinations use the primary label and decode part1Priority slot by
                // slot instead.
                LVL = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Pri").InnerText;
                x1 = KeyPriorityConverter.IntToKeyer(part1Priority, KeyPriorityConverter.E_PriorityNum.Priority1);
                x2 = KeyPriorityConverter.IntToKeyer(part1Priority, KeyPriorityConverter.E_PriorityNum.Priority2);
                x3 = KeyPriorityConverter.IntToKeyer(part1Priority, KeyPriorityConverter.E_PriorityNum.Priority3);
                x4 = KeyPriorityConverter.IntToKeyer(part1Priority, KeyPriorityConverter.E_PriorityNum.Priority4);
                x5 = KeyPriorityConverter.IntToKeyer(part1Priority, KeyPriorityConverter.E_PriorityNum.Priority5);
                x6 = KeyPriorityConverter.IntToKeyer(part1Priority, KeyPriorityConverter.E_PriorityNum.Priority6);
                x7 = KeyPriorityConverter.IntToKeyer(part1Priority, KeyPriorityConverter.E_PriorityNum.Priority7);
                x8 = KeyPriorityConverter.IntToKeyer(part1Priority, KeyPriorityConverter.E_PriorityNum.Priority8);
            }
            else
            {
                return null;
            }
            // keyerIndex is zero-based, so adding one lines it up with the K1 to K8 labels.
            // Indexes outside 0 to 7 reach the default and return an empty string.
            switch (keyerIndex + 1)
            {
                case 1:
                    // Slots are checked from 1 to 8 and the first slot whose decoded name equals
                    // the localized K1 text wins, so a keyer listed in two slots reports the lower
                    // one. A match therefore depends on IntToKeyer returning text equal to the
                    // localized label. For example, if x1 decodes to the K3 label and x2 to the K1
                    // label, keyer index 0 returns the level label followed by 2.
                    if (x1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
                        return LVL + " 1";
                    else if (x2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
                        return LVL + " 2";
                    else if (x3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
                        return LVL + " 3";
                    else if (x4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
                        return LVL + " 4";
                    else if (x5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
                        return LVL + " 5";
                    else if (x6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
                        return LVL + " 6";
                    else if (x7 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
                        return LVL + " 7";
                    else if (x8 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
                        return LVL + " 8";
                    else
                        return string.Empty;
                // Keyer 2 repeats the same slot scan against the K2 label. A keyer found in no
                // slot returns an empty string, as in every case.
                case 2:
                    if (x1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
                        return LVL + " 1";
                    else if (x2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
                        return LVL + " 2";
                    else if (x3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
                        return LVL + " 3";
                    else if (x4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
                        return LVL + " 4";
                    else if (x5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
                        return LVL + " 5";
                    else if (x6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
                        return LVL + " 6";
                    else if (x7 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
                        return LVL + " 7";
                    else if (x8 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
                        return LVL + " 8";
                    else
                        return string.Empty;
                // Keyer 3 uses the identical scan against the K3 label. Each comparison looks up
                // the label node again, so the scan costs up to eight lookups.
                case 3:
                    if (x1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
                        return LVL + " 1";
                    else if (x2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
                        return LVL + " 2";
                    else if (x3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
                        return LVL + " 3";
                    else if (x4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
                        return LVL + " 4";
                    else if (x5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
                        return LVL + " 5";
                    else if (x6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
                        return LVL + " 6";
                    else if (x7 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
                        return LVL + " 7";
                    else if (x8 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
                        return LVL + " 8";
                    else
                        return string.Empty;
                case 4:
                    if (x1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
                        return LVL + " 1";
                    else if (x2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
                        return LVL + " 2";
                    else if (x3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
                        return LVL + " 3";
                    else if (x4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
                        return LVL + " 4";
                    else if (x5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
                        return LVL + " 5";
                    else if (x6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
                        return LVL + " 6";
                    else if (x7 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
                        return LVL + " 7";
                    else if (x8 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
                        return LVL + " 8";
                    else
                        return string.Empty;
                case 5:
                    if (x1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
                        return LVL + " 1";
                    else if (x2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
                        return LVL + " 2";
                    else if (x3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
                        return LVL + " 3";
                    else if (x4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
                        return LVL + " 4";
                    else if (x5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
                        return LVL + " 5";
                    else if (x6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
                        return LVL + " 6";
                    else if (x7 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
                        return LVL + " 7";
                    else if (x8 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
                        return LVL + " 8";
                    else
                        return string.Empty;
                case 6:
                    if (x1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
                        return LVL + " 1";
                    else if (x2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
                        return LVL + " 2";
                    else if (x3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
                        return LVL + " 3";
                    else if (x4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
                        return LVL + " 4";
                    else if (x5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
                        return LVL + " 5";
                    else if (x6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
                        return LVL + " 6";
                    else if (x7 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
                        return LVL + " 7";
                    else if (x8 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
                        return LVL + " 8";
                    else
                        return string.Empty;
                case 7:
                    if (x1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K7").InnerText)
                        return LVL + " 1";
                    else if (x2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K7").InnerText)
                        return LVL + " 2";
                    else if (x3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K7").InnerText)
                        return LVL + " 3";
                    else if (x4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K7").InnerText)
                        return LVL + " 4";
                    else if (x5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K7").InnerText)
                        return LVL + " 5";
                    else if (x6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K7").InnerText)
                        return LVL + " 6";
                    else if (x7 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K7").InnerText)
                        return LVL + " 7";
                    else if (x8 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K7").InnerText)
                        return LVL + " 8";
                    else
                        return string.Empty;
                // Keyer 8 is the last case handled. The scan stops at the first equal slot, so
                // only one slot number is ever reported.
                case 8:
                    if (x1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K8").InnerText)
                        return LVL + " 1";
                    else if (x2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K8").InnerText)
                        return LVL + " 2";
                    else if (x3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K8").InnerText)
                        return LVL + " 3";
                    else if (x4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K8").InnerText)
                        return LVL + " 4";
                    else if (x5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K8").InnerText)
                        return LVL + " 5";
                    else if (x6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K8").InnerText)
                        return LVL + " 6";
                    else if (x7 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K8").InnerText)
                        return LVL + " 7";
                    else if (x8 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K8").InnerText)
                        return LVL + " 8";
                    else
                        return string.Empty;
                // Reached for keyerIndex below 0 or above 7.
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region IsEnabled

        /// <summary>
        /// A disabled state always shows three dashes, whatever the value. Otherwise the value's
        /// own ToString text is shown, so a null value throws NullReferenceException when enabled.
        /// </summary>
        public static string StatePresenterConverter(bool isEnabled, object       value)
        {
            if (isEnabled == false)
                return "---";
            else
                return value.ToString();
        }

        /// <summary>
        /// In this typed overload, an enabled value is cast to the CplClient type chosen by the
        /// property type and formatted by that type's ToString. Only the degree and percent types
        /// are formatted; every other property type shows three dashes, even when enabled.
        /// </summary>
        public static string StatePresenterConverter(bool isEnabled, object value, E_PropertyType type)
        {
            if (isEnabled == false)
                return "---";
            else
            {
                switch (type)
                {
                    case E_PropertyType.kDegree:
                        // The cast throws InvalidCastException if value is not a Degree, so the
                        // type argument must match the object actually passed.
                        return ((CplClient.Degree)value).ToString();
                    case E_PropertyType.kPercent:
                        // The same rule holds for Percent: the property type and the value's type
                        // must agree or the cast throws.
                        return ((CplClient.Percent)value).ToString();
                    default:
                        return "---";
                }
            }
        }
        #endregion

        /// <summary>
        /// Picks one of two objects by the flag and converts it with Convert.ToString. That method
        /// returns an empty string for a null object, so a null selection shows as empty text
        /// instead of throwing.
        /// </summary>
        public static string GetValueSelectionBasedOnBool(bool isFirstSelection, object firstSelection, object secondSelection)
        {
            if (isFirstSelection == true)
                return Convert.ToString(firstSelection);
            else if (isFirstSelection == false)
                return Convert.ToString(secondSelection);
            else
                return string.Empty;
        }

        /// <summary>
        /// Resolves a wipe pattern id to a DrawingBrush from the application resources. The
        /// id-to-key mapping is a lookup table, not arithmetic: the ids are not in resource order,
        /// so id 2 gives Wipe05 and id 25 gives Wipe06. Id 45, negative ids and ids above 59 match
        /// no case and yield null, as does an id whose resource key is not found.
        /// </summary>
        public static DrawingBrush GetWipePattern(Int16 patternID)
        {
            // Starts as null so that unmatched ids fall through to the null return below.
            object resourceObj = null;
            switch (patternID)
            {
                // TryFindResource returns null instead of throwing when the key is absent, and the
                // null check below relies on that.
                case 0: resourceObj = Application.Current.TryFindResource("Wipe01");
                    break;
                case 1: resourceObj = Application.Current.TryFindResource("Wipe02");
                    break;
                case 3: resourceObj = Application.Current.TryFindResource("Wipe03");
                    break;
                case 4: resourceObj = Application.Current.TryFindResource("Wipe04");
                    break;
                case 2: resourceObj = Application.Current.TryFindResource("Wipe05");
                    break;
                // Id 25 sits between ids 2 and 6 in key order, which shows the table is sorted by
                // key name and not by id.
                case 25: resourceObj = Application.Current.TryFindResource("Wipe06");
                    break;
                case 6: resourceObj = Application.Current.TryFindResource("Wipe07");
                    break;
                case 5: resourceObj = Application.Current.TryFindResource("Wipe08");
                    break;
                case 10: resourceObj = Application.Current.TryFindResource("Wipe09");
                    break;
                case 11: resourceObj = Application.Current.TryFindResource("Wipe10");
                    break;
                case 23: resourceObj = Application.Current.TryFindResource("Wipe11");
                    break;
                case 14: resourceObj = Application.Current.TryFindResource("Wipe12");
                    break;
                case 12: resourceObj = Application.Current.TryFindResource("Wipe13");
                    break;
                case 26: resourceObj = Application.Current.TryFindResource("Wipe14");
                    break;
                case 24: resourceObj = Application.Current.TryFindResource("Wipe15");
                    break;
                case 15: resourceObj = Application.Current.TryFindResource("Wipe16");
                    break;
                case 20: resourceObj = Application.Current.TryFindResource("Wipe17");
                    break;
                case 21: resourceObj = Application.Current.TryFindResource("Wipe18");
                    break;
                case 33: resourceObj = Application.Current.TryFindResource("Wipe19");
                    break;
                case 17: resourceObj = Application.Current.TryFindResource("Wipe20");
                    break;
                case 22: resourceObj = Application.Current.TryFindResource("Wipe21");
                    break;
                case 36: resourceObj = Application.Current.TryFindResource("Wipe22");
                    break;
                case 16: resourceObj = Application.Current.TryFindResource("Wipe23");
                    break;
                case 8: resourceObj = Application.Current.TryFindResource("Wipe24");
                    break;
                case 30: resourceObj = Application.Current.TryFindResource("Wipe25");
                    break;
                case 31: resourceObj = Application.Current.TryFindResource("Wipe26");
                    break;
                case 37: resourceObj = Application.Current.TryFindResource("Wipe27");
                    break;
                case 34: resourceObj = Application.Current.TryFindResource("Wipe28");
                    break;
                case 32: resourceObj = Application.Current.TryFindResource("Wipe29");
                    break;
                case 35: resourceObj = Application.Current.TryFindResource("Wipe30");
                    break;
                case 13: resourceObj = Application.Current.TryFindResource("Wipe31");
                    break;
                case 18: resourceObj = Application.Current.TryFindResource("Wipe32");
                    break;
                case 7: resourceObj = Application.Current.TryFindResource("Wipe33");
                    break;
                case 40: resourceObj = Application.Current.TryFindResource("Wipe34");
                    break;
                case 41: resourceObj = Application.Current.TryFindResource("Wipe35");
                    break;
                case 27: resourceObj = Application.Current.TryFindResource("Wipe36");
                    break;
                case 42: resourceObj = Application.Current.TryFindResource("Wipe37");
                    break;
                case 43: resourceObj = Application.Current.TryFindResource("Wipe38");
                    break;
                case 44: resourceObj = Application.Current.TryFindResource("Wipe39");
                    break;
                case 28: resourceObj = Application.Current.TryFindResource("Wipe40");
                    break;
                case 59: resourceObj = Application.Current.TryFindResource("Wipe41");
                    break;
                case 52: resourceObj = Application.Current.TryFindResource("Wipe43");
                    break;
                case 29: resourceObj = Application.Current.TryFindResource("Wipe44");
                    break;
                case 49: resourceObj = Application.Current.TryFindResource("Wipe45");
                    break;
                case 19: resourceObj = Application.Current.TryFindResource("Wipe46");
                    break;
                case 54: resourceObj = Application.Current.TryFindResource("Wipe47");
                    break;
                case 56: resourceObj = Application.Current.TryFindResource("Wipe48");
                    break;
                case 53: resourceObj = Application.Current.TryFindResource("Wipe49");
                    break;
                // Here the key suffix moves further from the id: 46 maps to Wipe57, 57 maps to
                // Wipe56 and 55 maps to Wipe50. Edits must follow the table, not a formula.
                case 46: resourceObj = Application.Current.TryFindResource("Wipe57");
                    break;
                case 51: resourceObj = Application.Current.TryFindResource("Wipe51");
                    break;
                case 48: resourceObj = Application.Current.TryFindResource("Wipe52");
                    break;
                case 50: resourceObj = Application.Current.TryFindResource("Wipe53");
                    break;
                case 47: resourceObj = Application.Current.TryFindResource("Wipe54");
                    break;
                case 9: resourceObj = Application.Current.TryFindResource("Wipe55");
                    break;
                case 57: resourceObj = Application.Current.TryFindResource("Wipe56");
                    break;
                case 55: resourceObj = Application.Current.TryFindResource("Wipe50");
                    break;
                case 58: resourceObj = Application.Current.TryFindResource("Wipe58");
                    break;
                case 38: resourceObj = Application.Current.TryFindResource("Wipe59");
                    break;
                case 39: resourceObj = Application.Current.TryFindResource("Wipe60");
                    break;
            }

            // A resource that exists but is not a DrawingBrush makes this cast throw
            // InvalidCastException. Only a missing resource or an unmatched id returns null.
            if (resourceObj != null)
            {
                return (DrawingBrush)resourceObj;
            }

            return null;
        }

        #region Priority Info
        /// <summary>
        /// Decodes one slot of a packed priority value into its keyer label through
        /// KeyPriorityConverter.IntToKeyer. The as uint? conversion succeeds only for a boxed uint;
        /// null, a boxed int, a short or any other type gives null, and the method returns an empty
        /// string.
        /// </summary>
        public static string GetPriorityValue(object keyPriority, KeyPriorityConverter.E_PriorityNum priorityNum)
        {

            uint? InputMode = keyPriority as uint?;
            if (InputMode == null)
                return "";

            // The uint is cast to int, so unless the project enables checked arithmetic, values
            // above int.MaxValue reach IntToKeyer as negative numbers.
            return KeyPriorityConverter.IntToKeyer((int)InputMode.Value, priorityNum);
        }

        /// <summary>
        /// UK priority is based on boolean, to add to control we have to get the MEObject, after getting the ME Object we have to get the value for toggle
        /// so that we know it is DSK or not so that we can decide the priority value is enabled or not.
        /// </summary>
        public static bool IsPriorityEnabled(string priorityValue, E_PriorityPriSec parameter)
        {
            // Every path below reads the live state of the master ME chosen by
            // ME_KeyerStatusCollection. Any exception, such as a failed Enum.Parse or a failed
            // keyer lookup, is logged and then rethrown with its original stack trace, so callers
            // still see it.
            try
            {
                // The level-assign values of all eight keyer slots are read up front, whatever the
                // parameter. A slot past the ME's keyer count, or one with no LevelAssign, comes
                // back as null (see getPriorityEnabled).
                short? KP1 = getPriorityEnabled(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex], 0);
                short? KP2 = getPriorityEnabled(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex], 1);
                short? KP3 = getPriorityEnabled(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex], 2);
                short? KP4 = getPriorityEnabled(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex], 3);
                short? KP5 = getPriorityEnabled(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex], 4);
                short? KP6 = getPriorityEnabled(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex], 5);
                short? KP7 = getPriorityEnabled(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex], 6);
                short? KP8 = getPriorityEnabled(SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex], 7);
                // The ME mode is read as a boxed short. Null or any other boxed type leaves
                // TypeOfME null, and the method answers false before looking at the label.
                short? TypeOfME = SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Mode.Property as short?;

                if (TypeOfME == null)
                {
                    return false;
                }
                // Declared without a value; each label branch below assigns it before it is read.
                short? keyStorePriority;
                // For the primary stack, the label picks keyer 1 to 8 by comparing against
                // KeyerLabel.K1 to K8, and that keyer's incarnation is parsed from the text of its
                // KeyerAvatar property.
                if (parameter == E_PriorityPriSec.kPriPriority)
                {
                    // This stays true when the label matches none of K1 to K8, so an unknown label
                    // on an ME whose mode is neither 3 nor 4 still returns true below.
                    bool isKeyEnabled = true;
                    if (priorityValue == KeyerLabel.K1)
                    {
                        // Enum.Parse accepts either a member name or a numeric string, so the
                        // property's ToString text must be one of those. Any other text throws
                        // ArgumentException, which the catch logs and rethrows.
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[0].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP1;
                    }
                    else if (priorityValue == KeyerLabel.K2)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[1].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP2;
                    }
                    else if (priorityValue == KeyerLabel.K3)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[2].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP3;
                    }
                    else if (priorityValue == KeyerLabel.K4)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[3].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP4;
                    }
                    else if (priorityValue == KeyerLabel.K5)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[4].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP5;
                    }
                    else if (priorityValue == KeyerLabel.K6)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[5].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP6;
                    }
                    else if (priorityValue == KeyerLabel.K7)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[6].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP7;
                    }
                    else if (priorityValue == KeyerLabel.K8)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[7].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP8;
                    }
                    else
                    {
                        keyStorePriority = null;
                    }
                    // For ME modes other than 3 and 4, the level-assign value is ignored and a
                    // keyer that is not disabled always appears on the primary stack. For example,
                    // mode 2 with keyer 2 not disabled returns true even if KP2 is 1.
                    if (TypeOfME != 3 && TypeOfME != 4)
                    {
                        if (isKeyEnabled)
                        {
                            return true;
                        }
                    }
                    // Otherwise the keyer's own level-assign decides. A null value, or any value
                    // other than 0 and 1, skips both checks, fails the later parameter tests and
                    // returns false at the end.
                    if (keyStorePriority == 1) //Partition
                    {
                        return false;
                    }
                    else if (keyStorePriority == 0) //Level
                    {
                        return isKeyEnabled;
                    }
                }
                // The secondary stack applies only in ME modes 3 and 4. In any other mode it
                // returns false at once, before any keyer property is read.
                if (parameter == E_PriorityPriSec.kSecPriority)
                {
                    if (TypeOfME != 3 && TypeOfME != 4)
                    {
                        return false;
                    }
                    // This repeats the label-to-keyer resolution of the primary branch, so both
                    // blocks must change together when the keyer set changes.
                    bool isKeyEnabled = true;
                    if (priorityValue == KeyerLabel.K1)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[0].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP1;
                    }
                    else if (priorityValue == KeyerLabel.K2)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[1].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP2;
                    }
                    else if (priorityValue == KeyerLabel.K3)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[2].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP3;
                    }
                    else if (priorityValue == KeyerLabel.K4)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[3].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP4;
                    }
                    else if (priorityValue == KeyerLabel.K5)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[4].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP5;
                    }
                    else if (priorityValue == KeyerLabel.K6)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[5].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP6;
                    }
                    else if (priorityValue == KeyerLabel.K7)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[6].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP7;
                    }
                    else if (priorityValue == KeyerLabel.K8)
                    {
                        SharedEnums.eKeyerIncarnation K1 = (SharedEnums.eKeyerIncarnation)Enum.Parse(typeof(SharedEnums.eKeyerIncarnation), SystemResources.Frame.ME[ME_KeyerStatusCollection.Instance.MasterMEIndex].Keyers[7].KeyerAvatar.Property.ToString());
                        isKeyEnabled = (K1 != SharedEnums.eKeyerIncarnation.kDisable);
                        keyStorePriority = KP8;
                    }
                    else
                    {
                        keyStorePriority = null;
                    }
                    // This mirrors the primary branch: level-assign 0 hides the entry from the
                    // secondary stack, and 1 shows it when the keyer is not disabled. For example,
                    // keyer 3 with KP3 equal to 1 and incarnation kDisable returns false.
                    if (keyStorePriority == 0) //Level
                    {
                        return false;
                    }
                    else if (keyStorePriority == 1) //Partition
                    {
                        return isKeyEnabled;
                    }
                }
                else if (parameter == E_PriorityPriSec.kEDPMPrimary)
                {
                    // For the EDPM primary parameter, labels CH1 to CH4 map to the first four
                    // level-assign values only. No keyer incarnation or mode check is made here
                    // beyond the earlier null test of TypeOfME. Value 0 gives true, 1 gives false,
                    // and an unmatched label or any other value falls through to false.
                    short? KP_EDPM = null;
                    if (priorityValue == KeyerLabel.CH1)
                    {
                        KP_EDPM = KP1;
                    }
                    else if (priorityValue == KeyerLabel.CH2)
                    {
                        KP_EDPM = KP2;
                    }
                    else if (priorityValue == KeyerLabel.CH3)
                    {
                        KP_EDPM = KP3;
                    }
                    else if (priorityValue == KeyerLabel.CH4)
                    {
                        KP_EDPM = KP4;
                    }
                    if (KP_EDPM == 0)
                    {
                        return true;
                    }
                    if (KP_EDPM == 1)
                    {
                        return false;
                    }
                }
                else if (parameter == E_PriorityPriSec.kEDPMSecondary)
                {
                    // The EDPM secondary parameter is the inverse of the primary: 0 gives false
                    // and 1 gives true, and everything else reaches the final false.
                    short? KP_EDPM = null;
                    if (priorityValue == KeyerLabel.CH1)
                    {
                        KP_EDPM = KP1;
                    }
                    else if (priorityValue == KeyerLabel.CH2)
                    {
                        KP_EDPM = KP2;
                    }
                    else if (priorityValue == KeyerLabel.CH3)
                    {
                        KP_EDPM = KP3;
                    }
                    else if (priorityValue == KeyerLabel.CH4)
                    {
                        KP_EDPM = KP4;
                    }
                    if (KP_EDPM == 0)
                    {
                        return false;
                    }
                    if (KP_EDPM == 1)
                    {
                        return true;
                    }
                }
                // This is the default answer for every case not decided above, including parameter
                // values that no branch handles.
                return false;
            }
            catch (Exception ex )
            {
                LogManager.LogException(ex);
                throw;
            }
        }
        /// <summary>
        /// Gets the priority enabled.
        /// </summary>
        /// <param name="ME">The me</param>
        /// <param name="keyIndex">Index of the key.</param>
        /// <returns></returns>
        public static short? getPriorityEnabled(MixEffectBase ME, int keyIndex)
        {
            // When keyIndex is inside the keyer list, the level-assign property object is boxed as
            // it is; a null LevelAssign gives null through the ?. operator. Outside the list, the
            // literal 0 is boxed as an int, and as short? on a boxed int yields null, so an index
            // past the end also returns null. Only a property that holds a boxed short comes back
            // as a value.
            return (ME.Keyers.Count > keyIndex ? (object)ME.Keyers[keyIndex].LevelAssign?.Property : (object)0) as short?;
        }
        /// <summary>
        /// Gets the priority ME keyer name.
        /// </summary>
        /// <param name="masterKeyerName">Name of the master keyer.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        public static string GetPriorityMEKeyerName(string masterKeyerName, E_PriorityPriSec parameter)
        {
            // Builds a heading from the localized ME name followed by the primary or secondary
            // stack label. The master keyer name must be exactly ME0 to ME4 followed by Keyer1 to
            // Keyer8. ME index n maps to the label for ME n+1, except ME3, which maps to the
            // PgmPst label. For example, ME1Keyer4 with kSecPriority returns the ME2 text, a
            // space, then the secondary stack text.
            try
            {
                string LVL;
                switch (masterKeyerName)
                {
                    case "ME0Keyer1":
                    case "ME0Keyer2":
                    case "ME0Keyer3":
                    case "ME0Keyer4":
                    case "ME0Keyer5":
                    case "ME0Keyer6":
                    case "ME0Keyer7":
                    case "ME0Keyer8":
                        LVL = "//MMS_Master/Common/ME1";
                        break;
                    case "ME1Keyer1":
                    case "ME1Keyer2":
                    case "ME1Keyer3":
                    case "ME1Keyer4":
                    case "ME1Keyer5":
                    case "ME1Keyer6":
                    case "ME1Keyer7":
                    case "ME1Keyer8":
                        LVL = "//MMS_Master/Common/ME2";
                        break;
                    case "ME2Keyer1":
                    case "ME2Keyer2":
                    case "ME2Keyer3":
                    case "ME2Keyer4":
                    case "ME2Keyer5":
                    case "ME2Keyer6":
                    case "ME2Keyer7":
                    case "ME2Keyer8":
                        LVL = "//MMS_Master/Common/ME3";
                        break;
                    case "ME3Keyer1":
                    case "ME3Keyer2":
                    case "ME3Keyer3":
                    case "ME3Keyer4":
                    case "ME3Keyer5":
                    case "ME3Keyer6":
                    case "ME3Keyer7":
                    case "ME3Keyer8":
                        LVL = "//MMS_Master/Common/PgmPst";
                        break;
                    case "ME4Keyer1":
                    case "ME4Keyer2":
                    case "ME4Keyer3":
                    case "ME4Keyer4":
                    case "ME4Keyer5":
                    case "ME4Keyer6":
                    case "ME4Keyer7":
                    case "ME4Keyer8":
                        LVL = "//MMS_Master/Common/ME4";
                        break;
                    // Names not in the list, including ME indexes above 4 or keyers above 8,
                    // return an empty string before any lookup.
                    default:
                        return "";
                }

                string priority;
                XmlNode node = LocalizationMgr.Instance.SelectSingleNode(LVL);
                LVL = null;
                priority = node.InnerText;
                // Only the primary and secondary stack parameters produce text. The EDPM
                // parameters and any other value return an empty string, even though the ME label
                // was already looked up.
                if (parameter == E_PriorityPriSec.kPriPriority)
                {
                    node = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Priority/KeyerPrimaryPriorityStack");
                    priority = priority + " " + node.InnerText;
                }
                else if (parameter == E_PriorityPriSec.kSecPriority)
                {
                    node = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Priority/KeyerSecondaryPriorityStack");
                    priority = priority + " " + node.InnerText;
                }
                else
                {
                    return "";
                }
                return priority;
            }
            catch (Exception ex)
            {
                // Failures such as a missing localization node are logged and swallowed here, so
                // callers get an empty string. IsPriorityEnabled, by contrast, rethrows.
                LogManager.LogException(ex);            
            }
            return string.Empty;
        }

        #endregion
    }
}
