/*
 * Turns an edit-memory sublevel type and its numeric sublevel ID into the label a WPF timeline
 * shows, and lets four types show a user-set custom name in place of that label. A MultiBinding
 * hands Convert three values: the type (as an enum name or value), the ID, and an optional custom
 * name. Convert parses the first two and calls IsAuxGPIPBusDev to decide whether the custom name
 * applies. If it does not, or the custom name is empty, Convert falls through to the static
 * GetEmemSubLevelName. GetEmemSubLevelName looks up localized text under the
 * //MMS_Master/EMEM/Timeline/ path, often adds a number derived from the ID, and returns "---"
 * when nothing was produced.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Used as a multi-value converter, so the order of the bound values matters: index 0 is the
    /// sublevel type, index 1 is the ID, index 2 is the custom name. Index 2 is read only for the
    /// four custom-nameable types.
    /// </summary>
    public class SubLevelNameConverter : IMultiValueConverter
    {
        /// <summary>
        /// Returns a display string, or Binding.DoNothing when the inputs are incomplete or
        /// anything throws. The catch turns every parse, conversion, index or lookup failure into a
        /// logged exception rather than a binding error.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Both the type and the ID must pass the shared validity check before anything is
                // parsed. If either fails, control skips to the Binding.DoNothing return at the
                // end of the try block.
                if (Converters.IsValueValid(values[0]) && Converters.IsValueValid(values[1]))
                {
                    // Enum.Parse accepts either a member name such as "ME1_AUX" or a numeric
                    // string. A name that is not defined throws and lands in the catch. A numeric
                    // string with no matching member parses without error, matches no case below,
                    // and ends up as "---".
                    SharedEnums.eEMemSublevelType subLevelType = (SharedEnums.eEMemSublevelType)Enum.Parse(typeof(SharedEnums.eEMemSublevelType), values[0].ToString());
                    // The ID goes through Int16, so values outside -32768..32767 throw
                    // OverflowException and the converter returns Binding.DoNothing. For example,
                    // 40000 fails here, while 3 becomes 3. The value -1 is the "no specific
                    // instance" marker that GetEmemSubLevelName tests throughout.
                    int subLevelID = System.Convert.ToInt16(values[1]);

                    // Only ME1_AUX, ME1_GPI, ME1_PBUS and ME1_DEV take this branch. Every other
                    // type goes straight to the generated name, and any third binding value is
                    // ignored for them.
                    if (IsAuxGPIPBusDev(subLevelType))
                    {
                        // For a custom-nameable type whose third value fails the validity check,
                        // nothing is returned inside this block. Execution falls out to
                        // Binding.DoNothing rather than to the generated name. The generated name
                        // is used only when a valid but empty custom name arrives.
                        if (Converters.IsValueValid(values[2]))
                        {
                            // ToString on the third value is used as is. Any non-empty text, even
                            // whitespace, counts as a custom name and replaces the generated
                            // label.
                            string customName = values[2].ToString();

                            //if no custom subLevelName, call the standard rule to generate name
                            if (string.IsNullOrEmpty(customName))
                                return GetEmemSubLevelName(subLevelType, subLevelID);
                            else
                                return customName;
                        }
                    }
                    else
                        return GetEmemSubLevelName(subLevelType, subLevelID);

                }
                //if missing argument, then return binding.donothing to let WPF use 'fallbackvalue'
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                // The exception is logged before falling back, so a bad binding shows up in the
                // log while the UI keeps running.
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Public and static, so other code can build the same label without going through a
        /// binding. It returns a non-empty string: either the composed text or "---".
        /// </summary>
        public static string GetEmemSubLevelName(SharedEnums.eEMemSublevelType subLevelType, int subLevelID)
        {
            // Starts empty so that any case that assigns nothing, including every case in the
            // Unassigned region and some cases when the ID is -1, is caught by the "---" fallback
            // at the end.
            string levelName = string.Empty;
            // Each case either assigns a localized base label, appends a number derived from the
            // ID, or swaps in a separate localized label for particular IDs. Types with no case at
            // all leave levelName empty.
            switch (subLevelType)
            {
                #region ME1
                // The five ME1 key types share one rule, and for them the ID -1 yields no label,
                // so the result becomes "---".
                case SharedEnums.eEMemSublevelType.ME1_KEY1:
                case SharedEnums.eEMemSublevelType.ME1_KEY2:
                case SharedEnums.eEMemSublevelType.ME1_KEY3:
                case SharedEnums.eEMemSublevelType.ME1_KEY4:
                case SharedEnums.eEMemSublevelType.ME1_KEY5:
                    if (subLevelID != -1)
                    {
                        // IDs 0 and 1 produce a literal "U" plus the one-based number: 0 gives
                        // "U1" and 1 gives "U2". Any ID of 2 or more uses the localized "U1U2"
                        // entry instead. Negative IDs other than -1 also satisfy "< 2", so -2
                        // would give "U-1".
                        if (subLevelID < 2)
                        {
                            levelName = "U" + (subLevelID + 1).ToString();
                        }
                        else
                        {
                            // The doubled semicolon is an empty statement and has no effect.
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/U1U2").InnerText; ;
                        }
                    }
                    break;


                // The six ME1_DPM types all start from the localized "DPM2" text. With the ID -1
                // that text stands alone; otherwise the one-based ID is appended, so ID 2 gives
                // the "DPM2" text followed by "3".
                case SharedEnums.eEMemSublevelType.ME1_DPM_0:
                case SharedEnums.eEMemSublevelType.ME1_DPM_1:
                case SharedEnums.eEMemSublevelType.ME1_DPM_2:
                case SharedEnums.eEMemSublevelType.ME1_DPM_3:
                case SharedEnums.eEMemSublevelType.ME1_DPM_4:
                case SharedEnums.eEMemSublevelType.ME1_DPM_5:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPM2").InnerText;
                    // Repeated pattern throughout this switch: -1 means "no instance", so only the
                    // base label is shown. Any other ID is shown one-based, as ID + 1.
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;

                // These iDPM types reuse the "DPM2" text as their default, not an iDPM-specific
                // entry. IDs 0 to 3 are then replaced by their own entries.
                case SharedEnums.eEMemSublevelType.ME1_iDPM_0:
                case SharedEnums.eEMemSublevelType.ME1_iDPM_1:
                case SharedEnums.eEMemSublevelType.ME1_iDPM_2:
                case SharedEnums.eEMemSublevelType.ME1_iDPM_3:
                case SharedEnums.eEMemSublevelType.ME1_iDPM_4:
                case SharedEnums.eEMemSublevelType.ME1_iDPM_5:
                    // Assigned first so it survives for ID -1 and serves as the prefix when the ID
                    // falls outside 0..3.
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPM2").InnerText;
                    if (subLevelID != -1)
                    {
                        // IDs 0, 1, 2 and 3 map to the "DPMA2", "DPMB2", "DPMC2" and "DPMD2"
                        // entries, which replace the default entirely. Any other ID, for example
                        // 4, keeps the "DPM2" text and appends ID + 1, giving "DPM2" text plus
                        // "5".
                        if (subLevelID == 0)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPMA2").InnerText;
                        else if (subLevelID == 1)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPMB2").InnerText;
                        else if (subLevelID == 2)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPMC2").InnerText;
                        else if (subLevelID == 3)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPMD2").InnerText;
                        else
                            levelName += (subLevelID + 1).ToString();
                    }
                    break;
                #endregion

                #region Common
                // The Common region uses one prefix per type. For AUX, GPI, PBUS, background
                // generator and RMem, the number appended is one-based.
                case SharedEnums.eEMemSublevelType.ME1_AUX:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Aux").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.ME1_GPI:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/GPI").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.ME1_PBUS:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/PBUS").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // Unlike most cases here, the IStore suffix is the raw ID, not ID + 1. ID 0
                // appends "0" and ID 3 appends "3".
                case SharedEnums.eEMemSublevelType.ME1_IS:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/IStore").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID).ToString();
                    break;
                // ME1_DEV also appends the raw ID. It is one of the four types whose custom name,
                // when present, bypasses this method in Convert.
                case SharedEnums.eEMemSublevelType.ME1_DEV:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Dev").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.ME1_BKGD_GEN:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/BkgdGen").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // DVE likewise appends the raw ID without the one-based shift.
                case SharedEnums.eEMemSublevelType.ME1_DVE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DVE").InnerText; ;
                    if (subLevelID != -1)
                        levelName += subLevelID.ToString();
                    break;
                // Macros, MatchDef and SetDef ignore the ID entirely, so every ID, including -1,
                // gives the same label.
                case SharedEnums.eEMemSublevelType.ME1_MACROS:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Macros").InnerText; ;
                    break;
                // RMem appends ID + 1 like the AUX group.
                case SharedEnums.eEMemSublevelType.ME1_RMEM:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/RMem").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // The ID has no effect for this type or for SetDef below.
                case SharedEnums.eEMemSublevelType.ME1_MATCH:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/MatchDef").InnerText;
                    break;
                case SharedEnums.eEMemSublevelType.ME1_SDEF:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/SetDef").InnerText;
                    break;
                #endregion

                #region Cues
                // The global cues label is a fixed entry, independent of the ID.
                case SharedEnums.eEMemSublevelType.Global_Cues:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Cues").InnerText;
                    break;
                #endregion

                #region ME1
                // Part types of each bus give a fixed label and never look at the ID.
                case SharedEnums.eEMemSublevelType.ME1_ME1P:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/ME1Part").InnerText;
                    break;
                // The PEC-style cases give no label for -1, so the result becomes "---". ID 0
                // selects the "AB" entry and every other ID selects "CD", including negative
                // values other than -1.
                case SharedEnums.eEMemSublevelType.ME1_M1PEC:
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 0)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/AB").InnerText;
                        else
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/CD").InnerText;
                    }
                    break;
                // Global sublevels of each bus give a fixed label regardless of the ID.
                case SharedEnums.eEMemSublevelType.ME1_GLOBAL:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Global").InnerText; ;
                    break;
                // Transition labels append ID + 1: ID 0 gives the "Transition" text plus "1".
                case SharedEnums.eEMemSublevelType.ME1_TRAN:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Transition").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // Wipe IDs split into two groups of two. IDs 0 and 1 append the "P" entry plus ID
                // + 1, giving P1 and P2. IDs 2 and up append the "S" entry plus ID - 1, giving S1
                // for 2 and S2 for 3. The same rule is repeated for ME2, ME3, PGM, PVW and
                // EDPM_SWIPE.
                case SharedEnums.eEMemSublevelType.ME1_WIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Wipe").InnerText; ;
                    // The unbraced nested if/else binds the else to the inner "< 2" test, so the
                    // ID -1 leaves just the "Wipe" text.
                    if (subLevelID != -1)
                        if (subLevelID < 2)
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/P").InnerText + (subLevelID + 1).ToString();
                        else
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/S").InnerText + (subLevelID - 1).ToString();
                    break;
                // Keyer and key-wipe labels append ID + 1, so keyer ID 0 ends with "1".
                case SharedEnums.eEMemSublevelType.ME1_KEY:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Keyer").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.ME1_KWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // For the per-bus iDPM types the special IDs are 8 through 11, not 0 through 3 as
                // in the ME1_iDPM_n cases above. They select the "iDPMA" to "iDPMD" entries.
                case SharedEnums.eEMemSublevelType.ME1_IDPM:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPM").InnerText; ;
                    if (subLevelID != -1)
                    {
                        // IDs 8, 9, 10 and 11 replace the label outright. Any other ID keeps the
                        // "iDPM" text and appends ID + 1, so ID 0 appends "1" and ID 12 appends
                        // "13".
                        if (subLevelID == 8)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMA").InnerText;
                        else if (subLevelID == 9)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMB").InnerText;
                        else if (subLevelID == 10)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMC").InnerText;
                        else if (subLevelID == 11)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMD").InnerText;
                        else
                            levelName += (subLevelID + 1).ToString();
                    }
                    break;
                // The global key-wipe label uses the same "KeyWipes" entry and one-based suffix as
                // the per-bus key wipes, so both read alike.
                case SharedEnums.eEMemSublevelType.Global_KWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;

                // DPM global types show the "DPMGLOBAL2" entry only when the ID is not -1. No
                // number is appended, and -1 yields "---".
                case SharedEnums.eEMemSublevelType.ME1_DPM_GLOBAL:
                    if (subLevelID != -1)
                    {
                        levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPMGLOBAL2").InnerText;
                    }
                    break;

                #endregion

                #region ME2
                // The ME2 region repeats the ME1 bus rules: fixed part and global labels, the
                // AB/CD split, one-based transition, keyer and key-wipe suffixes, and the P/S wipe
                // split.
                case SharedEnums.eEMemSublevelType.ME2_ME2P:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/ME2Part").InnerText; ;
                    break;
                // Same AB/CD rule as ME1_M1PEC: 0 gives "AB", any other ID except -1 gives "CD",
                // and -1 gives "---".
                case SharedEnums.eEMemSublevelType.ME2_M2PEC:
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 0)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/AB").InnerText;
                        else
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/CD").InnerText;
                    }
                    break;
                case SharedEnums.eEMemSublevelType.ME2_GLOBAL:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Global").InnerText; ;
                    break;
                // One-based transition number, as for the other buses.
                case SharedEnums.eEMemSublevelType.ME2_TRAN:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Transition").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // Same P/S split as ME1_WIPE: 0 to P1, 1 to P2, 2 to S1, 3 to S2.
                case SharedEnums.eEMemSublevelType.ME2_WIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Wipe").InnerText; ;
                    if (subLevelID != -1)
                        if (subLevelID < 2)
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/P").InnerText + (subLevelID + 1).ToString();
                        else
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/S").InnerText + (subLevelID - 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.ME2_KEY:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Keyer").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.ME2_KWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // ME2 iDPM uses the 8..11 special IDs, like ME1_IDPM.
                case SharedEnums.eEMemSublevelType.ME2_IDPM:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPM").InnerText; ;
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 8)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMA").InnerText;
                        else if (subLevelID == 9)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMB").InnerText;
                        else if (subLevelID == 10)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMC").InnerText;
                        else if (subLevelID == 11)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMD").InnerText;
                        else
                            levelName += (subLevelID + 1).ToString();
                    }
                    break;
                // Global key wipe for this bus, with the same one-based suffix.
                case SharedEnums.eEMemSublevelType.ME2_Global_KWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // Label only when the ID is not -1, and no number.
                case SharedEnums.eEMemSublevelType.ME2_DPM_GLOBAL:
                    if (subLevelID != -1)
                    {
                        levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPMGLOBAL2").InnerText;
                    }
                    break;
                #endregion

                #region ME3
                // The ME3 region follows the same rules as ME1 and ME2, with its own "ME3Part"
                // entry for the part label.
                case SharedEnums.eEMemSublevelType.ME3_ME3P:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/ME3Part").InnerText; ;
                    break;
                // 0 gives "AB", any other ID except -1 gives "CD", and -1 gives "---".
                case SharedEnums.eEMemSublevelType.ME3_M3PEC:
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 0)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/AB").InnerText;
                        else
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/CD").InnerText;
                    }
                    break;
                case SharedEnums.eEMemSublevelType.ME3_GLOBAL:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Global").InnerText; ;
                    break;
                case SharedEnums.eEMemSublevelType.ME3_TRAN:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Transition").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // Same P/S wipe split as the other buses.
                case SharedEnums.eEMemSublevelType.ME3_WIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Wipe").InnerText; ;
                    if (subLevelID != -1)
                        if (subLevelID < 2)
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/P").InnerText + (subLevelID + 1).ToString();
                        else
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/S").InnerText + (subLevelID - 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.ME3_KEY:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Keyer").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.ME3_KWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // Special IDs 8..11 again. Other IDs append ID + 1.
                case SharedEnums.eEMemSublevelType.ME3_IDPM:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPM").InnerText; ;
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 8)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMA").InnerText;
                        else if (subLevelID == 9)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMB").InnerText;
                        else if (subLevelID == 10)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMC").InnerText;
                        else if (subLevelID == 11)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMD").InnerText;
                        else
                            levelName += (subLevelID + 1).ToString();
                    }
                    break;
                case SharedEnums.eEMemSublevelType.ME3_Global_KWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.ME3_DPM_GLOBAL:
                    if (subLevelID != -1)
                    {
                        levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPMGLOBAL2").InnerText;
                    }
                    break;
                #endregion

                #region PGM
                // The PGM region repeats the bus rules with the "PGMPart" entry for its part
                // label.
                case SharedEnums.eEMemSublevelType.PGM_PGMP:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/PGMPart").InnerText; ;
                    break;
                // AB/CD split, and -1 gives "---".
                case SharedEnums.eEMemSublevelType.PGM_PPEC:
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 0)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/AB").InnerText;
                        else
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/CD").InnerText;
                    }
                    break;
                case SharedEnums.eEMemSublevelType.PGM_GLOBAL:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Global").InnerText; ;
                    break;
                case SharedEnums.eEMemSublevelType.PGM_TRAN:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Transition").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // 0 to P1, 1 to P2, 2 to S1, 3 to S2.
                case SharedEnums.eEMemSublevelType.PGM_WIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Wipe").InnerText; ;
                    if (subLevelID != -1)
                        if (subLevelID < 2)
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/P").InnerText + (subLevelID + 1).ToString();
                        else
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/S").InnerText + (subLevelID - 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.PGM_KEY:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Keyer").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.PGM_KWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // IDs 8..11 use the lettered iDPM entries, the rest append ID + 1.
                case SharedEnums.eEMemSublevelType.PGM_IDPM:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPM").InnerText; ;
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 8)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMA").InnerText;
                        else if (subLevelID == 9)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMB").InnerText;
                        else if (subLevelID == 10)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMC").InnerText;
                        else if (subLevelID == 11)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMD").InnerText;
                        else
                            levelName += (subLevelID + 1).ToString();
                    }
                    break;
                case SharedEnums.eEMemSublevelType.PGM_Global_KWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.PGM_DPM_GLOBAL:
                    if (subLevelID != -1)
                    {
                        levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPMGLOBAL2").InnerText;
                    }
                    break;
                #endregion

                #region PVW
                // The PVW part type reads the "PGMPart" entry, so it shows the same text as
                // PGM_PGMP.
                case SharedEnums.eEMemSublevelType.PVW_PVWP:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/PGMPart").InnerText;
                    break;
                // AB/CD split as for the other buses.
                case SharedEnums.eEMemSublevelType.PVW_PPEC:
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 0)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/AB").InnerText;
                        else
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/CD").InnerText;
                    }
                    break;
                case SharedEnums.eEMemSublevelType.PVW_GLOBAL:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Global").InnerText;
                    break;
                case SharedEnums.eEMemSublevelType.PVW_TRAN:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Transition").InnerText;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // Same P/S wipe split as the other buses.
                case SharedEnums.eEMemSublevelType.PVW_WIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Wipe").InnerText;
                    if (subLevelID != -1)
                        if (subLevelID < 2)
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/P").InnerText + (subLevelID + 1).ToString();
                        else
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/S").InnerText + (subLevelID - 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.PVW_KEY:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Keyer").InnerText;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.PVW_KWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // The same 8..11 mapping as the other iDPM types.
                case SharedEnums.eEMemSublevelType.PVW_IDPM:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPM").InnerText;
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 8)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMA").InnerText;
                        else if (subLevelID == 9)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMB").InnerText;
                        else if (subLevelID == 10)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMC").InnerText;
                        else if (subLevelID == 11)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/iDPMD").InnerText;
                        else
                            levelName += (subLevelID + 1).ToString();
                    }
                    break;
                case SharedEnums.eEMemSublevelType.PVW_Global_KWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.PVW_DPM_GLOBAL:
                    if (subLevelID != -1)
                    {
                        levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPMGLOBAL2").InnerText;
                    }
                    break;
                #endregion

                #region EDPM
                // The EDPM region has its own part label and some rules that differ from the buses
                // above.
                case SharedEnums.eEMemSublevelType.EDPM_EDPMP:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/eDPMPart").InnerText; ;
                    break;
                // AB/CD split, with no label for -1.
                case SharedEnums.eEMemSublevelType.EDPM_EDPMEC:
                    if (subLevelID != -1)
                    {
                        if (subLevelID == 0)
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/AB").InnerText;
                        else
                            levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/CD").InnerText;
                    }
                    break;
                case SharedEnums.eEMemSublevelType.EDPM_GLOBAL:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Global").InnerText; ;
                    break;
                // EDPM_WIPE shows the "Transition" entry rather than "Wipe", only when the ID is
                // not -1, and without a number. The ID -1 yields "---".
                case SharedEnums.eEMemSublevelType.EDPM_WIPE:
                    if (subLevelID != -1)
                        levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Transition").InnerText;
                    break;
                // Keyer, channel wipe, DPM, EDPM and key-wipe labels here all append ID + 1 unless
                // the ID is -1.
                case SharedEnums.eEMemSublevelType.EDPM_KEY:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Keyer").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                case SharedEnums.eEMemSublevelType.EDPM_CWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/ChannelWipe").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;
                // Uses the plain "DPM" entry, not the "DPM2" entry used by the ME1_DPM_n cases.
                case SharedEnums.eEMemSublevelType.EDPM_DPM:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPM").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();
                    break;

                // EDPM_SWIPE applies the P/S wipe split: 0 to P1, 1 to P2, 2 to S1, 3 to S2.
                case SharedEnums.eEMemSublevelType.EDPM_SWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/Wipe").InnerText; ;
                    if (subLevelID != -1)
                        if (subLevelID < 2)
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/P").InnerText + (subLevelID + 1).ToString();
                        else
                            levelName += Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/S").InnerText + (subLevelID - 1).ToString();

                    break;
                // NONE still gets a localized label, so it does not show "---".
                case SharedEnums.eEMemSublevelType.NONE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/None").InnerText;
                    break;
                // The EDPM label with a one-based suffix.
                case SharedEnums.eEMemSublevelType.EDPM_EDPM:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/EDPM").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();

                    break;
                // EDPM key wipes share the "KeyWipes" entry with the buses.
                case SharedEnums.eEMemSublevelType.EDPM_KWIPE:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/KeyWipes").InnerText; ;
                    if (subLevelID != -1)
                        levelName += (subLevelID + 1).ToString();

                    break;
                #endregion

                #region Cuts Only
                // Cuts-only types give fixed labels and ignore the ID.
                case SharedEnums.eEMemSublevelType.CUTS_BUSLN:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/BusLink").InnerText;
                    break;
                case SharedEnums.eEMemSublevelType.CUTS_CACWS:
                    levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/CameraSrc").InnerText;
                    break;
                #endregion

                #region Dpm Global
                // The top-level DPM global type follows the per-bus DPM global rule: label only
                // when the ID is not -1.
                case SharedEnums.eEMemSublevelType.Global_DPM_GLOBAL:
                    if (subLevelID != -1)
                    {
                        levelName = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EMEM/Timeline/DPMGLOBAL2").InnerText;
                    }
                    break;
                #endregion

                #region Unassigned
                // Every case in this region only breaks, leaving levelName empty, so each of these
                // types is shown as "---". Listing them explicitly gives the same result as
                // omitting them.
                case SharedEnums.eEMemSublevelType.Global_ADVD:
                    break;
                case SharedEnums.eEMemSublevelType.ME1_ME1V:
                    break;
                case SharedEnums.eEMemSublevelType.ME1_GLOBAL_CUT:
                    break;
                case SharedEnums.eEMemSublevelType.ME1_GLOBAL_EFF:
                    break;
                case SharedEnums.eEMemSublevelType.ME2_ME2V:
                    break;
                case SharedEnums.eEMemSublevelType.ME2_GLOBAL_CUT:
                    break;
                case SharedEnums.eEMemSublevelType.ME2_GLOBAL_EFF:
                    break;
                case SharedEnums.eEMemSublevelType.ME3_ME3V:
                    break;
                case SharedEnums.eEMemSublevelType.ME3_GLOBAL_CUT:
                    break;
                case SharedEnums.eEMemSublevelType.ME3_GLOBAL_EFF:
                    break;
                case SharedEnums.eEMemSublevelType.PGM_PGMV:
                    break;
                case SharedEnums.eEMemSublevelType.PGM_GLOBAL_CUT:
                    break;
                case SharedEnums.eEMemSublevelType.PGM_GLOBAL_EFF:
                    break;
                case SharedEnums.eEMemSublevelType.PVW_PVWV:
                    break;
                case SharedEnums.eEMemSublevelType.PVW_GLOBAL_CUT:
                    break;
                case SharedEnums.eEMemSublevelType.PVW_GLOBAL_EFF:
                    break;
                case SharedEnums.eEMemSublevelType.EDPM_KLK:
                    break;
                case SharedEnums.eEMemSublevelType.EDPM_DKW:
                    break;
                case SharedEnums.eEMemSublevelType.EDPM_GLOBAL_CUT:
                    break;
                case SharedEnums.eEMemSublevelType.EDPM_GLOBAL_EFF:
                    break;
                case SharedEnums.eEMemSublevelType.CUT_GLOBAL_CUT:
                    break;
                case SharedEnums.eEMemSublevelType.CUT_GLOBAL_EFF:
                    break;
                case SharedEnums.eEMemSublevelType.ME_1_ADEV:
                    break;
                case SharedEnums.eEMemSublevelType.ME4_ME4P:
                    break;
                case SharedEnums.eEMemSublevelType.ME4_ME4V:
                    break;
                case SharedEnums.eEMemSublevelType.ME4_GLOBAL_CUT:
                    break;
                case SharedEnums.eEMemSublevelType.ME4_GLOBAL_EFF:
                    break;
                // Unassigned also produces "---" through the empty-name fallback.
                case SharedEnums.eEMemSublevelType.Unassigned:
                    break;
                case SharedEnums.eEMemSublevelType.Global_VDEV:
                    break;
                case SharedEnums.eEMemSublevelType.Menu:
                    break;
                case SharedEnums.eEMemSublevelType.VDEV_VDEVP:
                    break;
                case SharedEnums.eEMemSublevelType.VDEV_VDEVV:
                    break;
                case SharedEnums.eEMemSublevelType.MCRO_MCROP:
                    break;
                case SharedEnums.eEMemSublevelType.MCRO_MCROV:
                    break;
                case SharedEnums.eEMemSublevelType.ME1_GLOBAL_TIY:
                    break;
                case SharedEnums.eEMemSublevelType.ME2_GLOBAL_TIY:
                    break;
                case SharedEnums.eEMemSublevelType.ME3_GLOBAL_TIY:
                    break;
                case SharedEnums.eEMemSublevelType.ME4_GLOBAL_TIY:
                    break;
                case SharedEnums.eEMemSublevelType.PGM_GLOBAL_TIY:
                    break;
                case SharedEnums.eEMemSublevelType.PVW_GLOBAL_TIY:
                    break;
                case SharedEnums.eEMemSublevelType.EDPM_GLOBAL_TIY:
                    break;
                case SharedEnums.eEMemSublevelType.CUT_GLOBAL_TIY:
                    break;
                case SharedEnums.eEMemSublevelType.ME1_GLOBAL_USD:
                    break;
                case SharedEnums.eEMemSublevelType.ME2_GLOBAL_USD:
                    break;
                case SharedEnums.eEMemSublevelType.ME3_GLOBAL_USD:
                    break;
                case SharedEnums.eEMemSublevelType.ME4_GLOBAL_USD:
                    break;
                case SharedEnums.eEMemSublevelType.PGM_GLOBAL_USD:
                    break;
                case SharedEnums.eEMemSublevelType.PVW_GLOBAL_USD:
                    break;
                case SharedEnums.eEMemSublevelType.EDPM_GLOBAL_USD:
                    break;
                case SharedEnums.eEMemSublevelType.CUT_GLOBAL_USD:
                    break;
                #endregion

            }
            // This fallback covers every case that assigned nothing: the Unassigned region, the -1
            // branches that skip assignment, enum values with no case, and localized entries whose
            // text is empty. It guarantees a non-empty result.
            if (string.IsNullOrEmpty(levelName))
                levelName = "---";

            // The result is plain text. Convert returns it unchanged, with no further formatting.
            return levelName;
        }

        /// <summary>
        /// A constraint rule to specified if a SublevelName should have custom name or not.
        /// </summary>
        /// <param name="subLevelType"></param>
        /// <returns></returns>
        public bool IsAuxGPIPBusDev(SharedEnums.eEMemSublevelType subLevelType)
        {
            // Returns true for exactly four types: ME1_AUX, ME1_GPI, ME1_PBUS and ME1_DEV. Every
            // other type, including the same kinds on other buses, returns false and so never
            // shows a custom name.
            switch (subLevelType)
            {
                // Stacked case labels share the single true result.
                case SharedEnums.eEMemSublevelType.ME1_AUX:
                case SharedEnums.eEMemSublevelType.ME1_GPI:
                case SharedEnums.eEMemSublevelType.ME1_PBUS:
                case SharedEnums.eEMemSublevelType.ME1_DEV:
                    return true;
                // Every type not listed falls here, so Convert ignores the custom name for it.
                default:
                    return false;

            }
        }

        /// <summary>
        /// Null Method
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is effectively one-way. A value coming back from the target yields a
            // single Binding.DoNothing element, however many target types were requested, so no
            // source value is updated.
            return new object[] { Binding.DoNothing };
        }

    }


}
