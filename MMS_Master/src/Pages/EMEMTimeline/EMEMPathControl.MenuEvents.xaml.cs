/*
 * Handles the menu, keypad and knob input of the EMEM path control page and writes path settings
 * to the frame's devices. Level buttons toggle ME, background and aux devices, then
 * UpdateSelectedLevelTypes recounts the checked levels into the model's
 * SelectedLevelTypeHashtable. Sub-level and path group buttons toggle the model's template paths
 * and keep name lists per ME type, whose first entry is published to the model. A path type
 * command, keypad entry or knob move ends in ExecuteLevelSetPathType, which reads that table to
 * choose which level families get the write, so with no level checked nothing is written.
 * Selection changes and writes end with the model's SetTensionContinuityBias.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using SharedEnums;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Menu events of the EMEM path control page. Level tags are "ME1", "ME2", "ME3", "PgmPst",
    /// "ME4", "Bkgd1", "Bkgd2" and "Aux{n}". Sub-level tags are the ME type ("FullME" or "HalfME")
    /// and the sub-level ("FullME_ABUPathA", "HalfME_SimpleKeyerPathK5", ...). Path group tags are
    /// the ME type and the group ("FullME_ABUVideoProc", ...), or "BkgdColor", "BkgdWash" and
    /// "AuxVideoProc".
    /// </summary>
    public partial class EMEMPathControl
    {
        /// <summary>
        /// Sub-level tags in the order they were checked, one list per ME type. The first tag still
        /// checked is published as the model's FirstSelectedFullMESubLevelName or
        /// FirstSelectedHalfMESubLevelName.
        /// </summary>
        private readonly List<string> selectedFullMESubLevelName = new List<string>();
        private readonly List<string> selectedHalfMESubLevelName = new List<string>();

        #region Levels

        /// <summary>
        /// The tag is a level name such as "ME2", "Bkgd1" or "Aux3". The device is toggled first,
        /// so the recount and refreshes below already see its new state.
        /// </summary>
        private void OnExecuteLevelsSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                string levelName = (sender as FrameworkElement).Tag as string;
                bool isChecked = ChangeLevelIsChecked(levelName);

                // Names are appended on check, so the first entry is the earliest level still
                // checked: check ME2 then ME1 and the first is ME2; uncheck ME2 and it becomes
                // ME1. The Contains test keeps a name from being added twice.
                List<string> names = PathControlModel.Instance.SelectedLevelName;
                if (isChecked && !names.Contains(levelName))
                    names.Add(levelName);
                else if (!isChecked)
                    names.Remove(levelName);
                PathControlModel.Instance.SelectedLevelName = names;
                PathControlModel.Instance.FirstSelectedLevelName = names.Count > 0 ? names[0] : string.Empty;

                // The type count reads each device's IsChecked, so it must run after the toggle
                // above; ExecuteLevelSetPathType later reads the same table.
                UpdateSelectedLevelTypes();
                UpdateMasterLevel();

                // Only the button family of the toggled level is refreshed: a tag containing
                // "Bkgd", else one containing "Aux", else the ME levels.
                if (levelName.Contains("Bkgd"))
                    UpdateBkgdLevelIsChecked();
                else if (levelName.Contains("Aux"))
                    UpdateAuxLevelIsChecked();
                else
                    UpdateMELevelIsChecked();

                PathControlModel.Instance.SetTensionContinuityBias();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Toggles the level's device and returns its new state.
        /// </summary>
        private bool ChangeLevelIsChecked(string levelName)
        {
            // Background and aux numbers are one-based: "Bkgd2" is BckgdGen[1] and "Aux12" is
            // AuxVVKs[11].
            if (levelName.StartsWith("Bkgd"))
                return SystemResources.Frame.BckgdGen[GetTrailingNumber(levelName) - 1].ChangeIsChecked();
            if (levelName.StartsWith("Aux"))
                return SystemResources.Frame.AuxVVKs[GetTrailingNumber(levelName) - 1].ChangeIsChecked();
            return SystemResources.Frame.ME[GetMEIndex(levelName)].ChangeIsChecked();
        }

        /// <summary>
        /// ME1 to ME3 are MEs 0 to 2, PgmPst is ME 3 and ME4 is ME 4 (as in UpdateMasterLevel).
        /// </summary>
        private static int GetMEIndex(string levelName)
        {
            // "PgmPst" has no trailing digits, and "ME4" would otherwise give 3, the PgmPst slot,
            // so both are tested before the general rule that maps "ME2" to 1.
            if (levelName.Contains("PgmPst"))
                return 3;
            if (levelName.Contains("ME4"))
                return 4;
            return GetTrailingNumber(levelName) - 1;
        }

        /// <summary>
        /// Scans back from the end over digits, so "Aux12" gives 12. A name with no trailing digits
        /// leaves an empty string, on which int.Parse throws FormatException; the click handlers
        /// catch and log it.
        /// </summary>
        private static int GetTrailingNumber(string name)
        {
            int start = name.Length;
            while (start > 0 && char.IsDigit(name[start - 1]))
                start--;
            return int.Parse(name.Substring(start));
        }

        /// <summary>
        /// Counts the checked levels per like-level type; the selected type is the single type
        /// present, MixedLike when several are, None when none are.
        /// </summary>
        private void UpdateSelectedLevelTypes()
        {
            // The table belongs to the model and is rebuilt from scratch each time, keyed by
            // like-level type with a count. With ME1 (full) and Bkgd1 checked it holds {MixEffect:
            // 1, Background: 1}, so the type is MixedLike. With ME1 and ME2, both full, it holds
            // {MixEffect: 2}, so the type is MixEffect. A full and a half ME are different keys
            // and also give MixedLike.
            Hashtable table = PathControlModel.Instance.SelectedLevelTypeHashtable;
            table.Clear();
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                if (Convert.ToBoolean(me.IsChecked.Property))
                    Count(table, IsFullME(me) ? E_LikeLevelInfo.MixEffect : E_LikeLevelInfo.HalfMELikeLevel);
            }
            foreach (BkgdGen bkgd in SystemResources.Frame.BckgdGen)
            {
                if (Convert.ToBoolean(bkgd.IsChecked.Property))
                    Count(table, E_LikeLevelInfo.Background);
            }
            foreach (AuxVVK aux in SystemResources.Frame.AuxVVKs)
            {
                if (Convert.ToBoolean(aux.IsChecked.Property))
                    Count(table, E_LikeLevelInfo.AuxilaryVVK);
            }

            // With exactly one key left for this branch, the loop runs once and takes that key.
            if (table.Count == 0)
                PathControlModel.Instance.SelectedLevelType = E_LikeLevelInfo.None;
            else if (table.Count > 1)
                PathControlModel.Instance.SelectedLevelType = E_LikeLevelInfo.MixedLike;
            else
                foreach (DictionaryEntry entry in table)
                    PathControlModel.Instance.SelectedLevelType = (E_LikeLevelInfo)entry.Key;
        }

        private static void Count(Hashtable table, E_LikeLevelInfo type)
        {
            // Hashtable stores the count boxed, so it is unboxed as int before one is added.
            table[type] = table.Contains(type) ? (int)table[type] + 1 : 1;
        }

        /// <summary>
        /// A full or flex ME (avatar 0 or 3) uses the full ME templates, any other the half ones.
        /// </summary>
        private static bool IsFullME(MixEffectBase me)
        {
            int avatar = Convert.ToInt32(me.MEAvatar.Property);
            return avatar == 0 || avatar == 3;
        }

        #endregion

        #region Sub-levels and path groups

        /// <summary>
        /// The tag is the ME type then the sub-level, e.g. "HalfME_SimpleKeyerPathK5". Any tag not
        /// starting with "HalfME" is treated as FullME and works on the full ME template and list.
        /// </summary>
        private void OnExecuteMESubLevelsSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                string tag = (sender as FrameworkElement).Tag as string;
                string meType = tag.StartsWith("HalfME") ? "HalfME" : "FullME";
                MixEffectBase model = meType == "HalfME" ? PathControlModel.Instance.HalfMEModel : PathControlModel.Instance.FullMEModel;
                List<string> names = meType == "HalfME" ? selectedHalfMESubLevelName : selectedFullMESubLevelName;

                // The bool returned by UpdateMEModelIsChecked decides whether the tag is added
                // (without duplicates) or removed.
                if (UpdateMEModelIsChecked(model, tag))
                {
                    if (!names.Contains(tag))
                        names.Add(tag);
                }
                else
                    names.Remove(tag);

                // An empty list publishes an empty string. OnExecutePathGroupSelect then finds no
                // "SimpleKeyerPath" in it and uses the plain keyer model.
                string first = names.Count > 0 ? names[0] : string.Empty;
                if (meType == "HalfME")
                    PathControlModel.Instance.FirstSelectedHalfMESubLevelName = first;
                else
                    PathControlModel.Instance.FirstSelectedFullMESubLevelName = first;

                UpdateMasterSubLevel(meType);
                UpdateIndividualPathGroupNameList(meType);
                UpdateMESubLevelIsChecked(tag);
                PathControlModel.Instance.SetTensionContinuityBias();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnExecutePathGroupSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                string tag = (sender as FrameworkElement).Tag as string;
                PathControlModel model = PathControlModel.Instance;

                if (tag.Contains("Bkgd"))
                {
                    // Only the first color or wash path is toggled; SetBkgdGroup reads that first
                    // path's flag to decide whether the whole group gets a write.
                    if (tag.Contains("BkgdColor"))
                        model.BkgdModel.BkgdColorPath[0].ChangeIsChecked();
                    else if (tag.Contains("BkgdWash"))
                        model.BkgdModel.BkgdWashPath[0].ChangeIsChecked();
                    UpdateNonMEPathGroupIsChecked(tag);
                }
                else if (tag.Contains("Aux"))
                {
                    // The aux template has a single video processing path, which is toggled
                    // directly.
                    model.AuxModel.VideoProcPath.ChangeIsChecked();
                    UpdateNonMEPathGroupIsChecked(tag);
                }
                else
                {
                    bool half = tag.StartsWith("HalfME");
                    string meType = half ? "HalfME" : "FullME";
                    // The group is the text after the first underscore: "FullME_ABUVideoProc"
                    // gives "ABUVideoProc", which is matched below by prefix.
                    string group = tag.Substring(tag.IndexOf('_') + 1);
                    // The simple keyer choice depends on the first checked sub-level of this ME
                    // type, not on the tag. With no sub-level checked that name is empty and the
                    // plain keyer branch runs.
                    string subLevel = half ? model.FirstSelectedHalfMESubLevelName : model.FirstSelectedFullMESubLevelName;

                    if (group.StartsWith("ABU"))
                    {
                        UpdateABUPathModelIsChecked(half ? model.HalfABUPathModel : model.FullABUPathModel, group);
                        UpdateIndividualPathGroupNameList(meType, half ? selectedHalfABUPathName : selectedFullABUPathName, group);
                    }
                    else if (group.StartsWith("Keyer") && subLevel.Contains("SimpleKeyerPath"))
                    {
                        // A half ME's simple keyers take their groups from the half keyer template.
                        UpdateKeyerPathModelIsChecked(half ? model.HalfKeyerPathModel : model.FullSimpleKeyerPathModel, group);
                        UpdateIndividualPathGroupNameList(meType, half ? selectedHalfSimpleKeyerPathName : selectedFullSimpleKeyerPathName, group);
                    }
                    else if (group.StartsWith("Keyer"))
                    {
                        // This branch is reached for a Keyer group only when the first sub-level
                        // is not a simple keyer path. The simple keyer test has to stay above it,
                        // since both branches match "Keyer".
                        UpdateKeyerPathModelIsChecked(half ? model.HalfKeyerPathModel : model.FullKeyerPathModel, group);
                        UpdateIndividualPathGroupNameList(meType, half ? selectedHalfKeyerPathName : selectedFullKeyerPathName, group);
                    }
                    else if (group.StartsWith("Tran"))
                    {
                        UpdateTranPathModelIsChecked(half ? model.HalfTranPathModel : model.FullTranPathModel, group);
                        UpdateIndividualPathGroupNameList(meType, half ? selectedHalfTranPathName : selectedFullTranPathName, group);
                    }
                    else if (group.StartsWith("Wipe"))
                    {
                        UpdateWipePathModelIsChecked(half ? model.HalfWipePathModel : model.FullWipePathModel, group);
                        UpdateIndividualPathGroupNameList(meType, half ? selectedHalfWipePathName : selectedFullWipePathName, group);
                    }
                    else if (group.StartsWith("GlobalTE"))
                    {
                        UpdateGlobalTEPathModelIsChecked(half ? model.HalfGlobalTEPathModel : model.FullGlobalTEPathModel, group);
                        UpdateIndividualPathGroupNameList(meType, half ? selectedHalfGlobalTEPathName : selectedFullGlobalTEPathName, group);
                    }
                    else if (group.StartsWith("TE"))
                    {
                        UpdateTEPathModelIsChecked(half ? model.HalfTEPathModel : model.FullTEPathModel, group);
                        UpdateIndividualPathGroupNameList(meType, half ? selectedHalfTEPathName : selectedFullTEPathName, group);
                    }
                    // Runs for every ME group tag, even one that matches none of the prefixes, in
                    // which case nothing was toggled.
                    UpdatePathGroupIsChecked();
                }

                model.SetTensionContinuityBias();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Path type, tension, continuity, bias

        /// <summary>
        /// The parameter names a path type: Linear, SLinear and Curve go to the group's Type
        /// property and Hold to its Hold property (see GetPathProperty). Any other parameter does
        /// nothing.
        /// </summary>
        private void OnExecutePathTypeSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // A menu change, not a knob change.
                isKnobHardwareUsed = false;
                switch (e.Parameter as string)
                {
                    case "Linear":
                        ExecuteLevelSetPathType(Path.Linear, 0);
                        break;
                    case "SLinear":
                        ExecuteLevelSetPathType(Path.SLinear, 0);
                        break;
                    case "Curve":
                        ExecuteLevelSetPathType(Path.Curve, 0);
                        break;
                    case "Hold":
                        ExecuteLevelSetPathType(Path.Hold, 0);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Writes one path setting to every checked group of the checked levels: the MEs' sub
        /// paths, the backgrounds' color and wash, the aux buses' video processing.
        /// </summary>
        private void ExecuteLevelSetPathType(Path path, object value)
        {
            try
            {
                // Each like-level type present in the table gets its own write, so a mixed
                // selection writes to several families. With ME1 and Aux2 checked the table holds
                // MixEffect and AuxilaryVVK, so both SetSubLevelUnlikeGroup and SetAuxGroup run.
                // With nothing checked the table is empty and nothing is written.
                Hashtable table = PathControlModel.Instance.SelectedLevelTypeHashtable;
                if (table.Contains(E_LikeLevelInfo.MixEffect) || table.Contains(E_LikeLevelInfo.HalfMELikeLevel))
                    SetSubLevelUnlikeGroup(path, value);
                if (table.Contains(E_LikeLevelInfo.Background))
                    SetBkgdGroup(path, value);
                if (table.Contains(E_LikeLevelInfo.AuxilaryVVK))
                    SetAuxGroup(path, value);

                PathControlModel.Instance.SetTensionContinuityBias();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void SetBkgdGroup(Path path, object value)
        {
            // Unchecked backgrounds are skipped. For a checked one, the first path's IsChecked
            // stands for its whole color or wash group, and every path in that group gets the
            // value.
            foreach (BkgdGen bkgd in SystemResources.Frame.BckgdGen)
            {
                if (!Convert.ToBoolean(bkgd.IsChecked.Property))
                    continue;
                if (Convert.ToBoolean(bkgd.BkgdColorPath[0].IsChecked.Property))
                    foreach (var color in bkgd.BkgdColorPath)
                        SetPathProperty(GetPathProperty(color, path), path, value);
                if (Convert.ToBoolean(bkgd.BkgdWashPath[0].IsChecked.Property))
                    foreach (var wash in bkgd.BkgdWashPath)
                        SetPathProperty(GetPathProperty(wash, path), path, value);
            }
        }

        private void SetAuxGroup(Path path, object value)
        {
            foreach (AuxVVK aux in SystemResources.Frame.AuxVVKs)
            {
                // Both the aux level and its video processing path must be checked.
                if (Convert.ToBoolean(aux.IsChecked.Property) && Convert.ToBoolean(aux.VideoProcPath.IsChecked.Property))
                    SetPathProperty(GetPathProperty(aux.VideoProcPath, path), path, value);
            }
        }

        /// <summary>
        /// The property of a path group a setting goes to: Hold, Tension, Continuity or Bias by
        /// name, the curve type for the others.
        /// </summary>
        private static IProperty GetPathProperty(object group, Path path)
        {
            switch (path)
            {
                case Path.Hold:
                case Path.Tension:
                case Path.Continuity:
                case Path.Bias:
                    return PathControlModel.GetPathProperty(group, path.ToString());
                default:
                    return PathControlModel.GetPathProperty(group, "Type");
            }
        }

        #endregion

        #region Knobs and keypad

        void Keypad_Enter(object sender, object Value)
        {
            try
            {
                // Enter writes the value and closes the keypad; Cancel below only clears the
                // master knob, so nothing is written.
                _keypad = (SWR_Num_Input)sender;
                SetFromKeypad(Value);
                _keypad.Visibility = Visibility.Collapsed;
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        void Keypad_Cancel(object sender)
        {
            try
            {
                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                _keypad = (SWR_Num_Input)sender;
                // While IsUpdateStopAwhile is set, the keypad text follows the current knob
                // through OnKeypadTextInputUpdated until OnStopUpdateTextInput removes the
                // handler. Each Trim made while the flag is set adds one more handler.
                if (_keypad.IsUpdateStopAwhile)
                    currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                SetFromKeypad(Value);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The keypad's header is the knob title, "Tension", "Continuity" or "Bias".
        /// </summary>
        private void SetFromKeypad(object value)
        {
            // Unlike OnKnobValueSet, this passes the keypad value on as given, not converted to
            // float. Any other header writes nothing.
            switch (_keypad.HeaderMsg)
            {
                case "Tension":
                    ExecuteLevelSetPathType(Path.Tension, value);
                    break;
                case "Continuity":
                    ExecuteLevelSetPathType(Path.Continuity, value);
                    break;
                case "Bias":
                    ExecuteLevelSetPathType(Path.Bias, value);
                    break;
            }
        }

        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                // Removes one handler of those added by OnKeypad_Trim.
                currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The knob becomes the master knob even when it has no value; only the keypad is
                // skipped then.
                MMS_Knob_Control knob = sender as MMS_Knob_Control;
                currentKeypadKnob = knob;
                isKnobHardwareUsed = false;
                PageModel.MasterKnobControl = knob;

                if (knob.KnobValue == null)
                    return;
                // The keypad takes the knob's value, range and restart flag. Its header takes the
                // knob title, which SetFromKeypad switches on.
                _keypad.Input = knob.KnobValue;
                _keypad.HeaderMsg = knob.Title.ToString();
                _keypad.KnobMax = knob.KnobValueMax;
                _keypad.KnobMin = knob.KnobValueMin;
                _keypad.IsValueRestart = knob.IsValueRestart;
                // ShowDialog blocks until the keypad closes, so the keypad follows knob changes
                // only while it is open; the handler is removed right after.
                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                _keypad.ShowDialog();
                currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control knob = (MMS_Knob_Control)sender;
                // isKnobHardwareUsed holds the knob's hardware flag only while the value is
                // written, and is cleared afterwards.
                isKnobHardwareUsed = knob.IsKnobHardware;
                switch (knob.Title.ToString())
                {
                    case "Tension":
                        // The value is read through its text as a float in the current culture,
                        // e.g. "0.5" gives 0.5f.
                        ExecuteLevelSetPathType(Path.Tension, Convert.ToSingle(Value.ToString()));
                        break;
                    case "Continuity":
                        ExecuteLevelSetPathType(Path.Continuity, Convert.ToSingle(Value.ToString()));
                        break;
                    case "Bias":
                        ExecuteLevelSetPathType(Path.Bias, Convert.ToSingle(Value.ToString()));
                        break;
                }
                if (PageModel.MasterKnobControl != knob)
                    PageModel.MasterKnobControl = knob;
                isKnobHardwareUsed = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only a change to visible acts: the master knob is cleared and the first three of
                // the model's five knob slots get this page's tension, continuity and bias knobs.
                // Slots 3 and 4 stay as they were.
                if (!Convert.ToBoolean(e.NewValue))
                    return;
                PageModel.MasterKnobControl = null;
                PageModel.KnobControls[0] = Tension_Knob;
                PageModel.KnobControls[1] = Continuity_Knob;
                PageModel.KnobControls[2] = Bias_Knob;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion
    }
}
