/*
 * Keeps the eDPM path control page's selection state in eDPMPathControlModel.Instance. It maps
 * level and sub-level names to their type and 0-based slot, counts selected sub-levels per type to
 * derive a single or mixed type, and picks the master eDPM, background and sub-path from the first
 * selected names. Button toggles change the model's templates; the Update...IsChecked methods then
 * copy those flags onto every eDPM and background generator whose own IsChecked is set. Group
 * copies go through reflection, pairing properties by name and treating any value with a Tension
 * property as a group.
 */
namespace MMS_Master.Pages.EMEMTimeline
{
    using eDPM = Devices.eDPM;

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using Devices;
    using LogNut;
    using SharedEnums;

    /// <summary>
    /// Level and sub-level bookkeeping of the eDPM path control page. Level names are "EDPM{n}" and
    /// "Bkgd{n}"; sub-level names are "KeyerPath{n}", "WipePath{n}", "GlobalTEPath{n}" and
    /// "TEPath{n}", n counting from 1. Path group tags name the group of the sub-path (for example
    /// "KeyerVideoProc" toggles VideoProcPath).
    /// </summary>
    public partial class eDPMPathControl
    {
        #region Level / sub-level names

        /// <summary>
        /// Matches by substring, so "EDPM2" gives EDPM and "Bkgd1" gives Background; any other
        /// name, including an empty one, gives None.
        /// </summary>
        private SharedEnums.E_LikeLevelInfo GetLevelGroup(string levelName)
        {
            if (levelName.Contains("EDPM"))
                return SharedEnums.E_LikeLevelInfo.EDPM;
            if (levelName.Contains("Bkgd"))
                return SharedEnums.E_LikeLevelInfo.Background;
            return SharedEnums.E_LikeLevelInfo.None;
        }

        /// <summary>
        /// GlobalTEPath is tested before TEPath because "GlobalTEPath1" also contains "TEPath"; in
        /// the other order every global TE would be reported as MainTE.
        /// </summary>
        private SharedEnums.E_LikeSubLevelInfo GetSubLevelGroup(string subLevelName)
        {
            if (subLevelName.Contains("KeyerPath"))
                return SharedEnums.E_LikeSubLevelInfo.Key;
            if (subLevelName.Contains("WipePath"))
                return SharedEnums.E_LikeSubLevelInfo.Wipe;
            if (subLevelName.Contains("GlobalTEPath"))
                return SharedEnums.E_LikeSubLevelInfo.GlobalTE;
            if (subLevelName.Contains("TEPath"))
                return SharedEnums.E_LikeSubLevelInfo.MainTE;
            return SharedEnums.E_LikeSubLevelInfo.None;
        }

        /// <summary>
        /// The 0-based slot of a level or sub-level name: its trailing number less one.
        /// </summary>
        private static int GetNameIndex(string name)
        {
            // Walks back over the trailing digits: "TEPath3" gives 3 - 1 = 2 and "EDPM12" gives
            // 11. A name with no trailing digits gives 0, the same slot as a name ending in 1.
            int end = name.Length;
            int start = end;
            while (start > 0 && char.IsDigit(name[start - 1]))
                start--;
            if (start == end)
                return 0;
            return int.Parse(name.Substring(start, end - start)) - 1;
        }

        private void SetAllLevelName()
        {
            // Clears and refills the model's list in place, with one "EDPM{n}" per frame eDPM and
            // exactly one "Bkgd1": two eDPMs give EDPM1, EDPM2, Bkgd1.
            eDPMPathControlModel.Instance.SelectedLevelName.Clear();
            for (int i = 0; i < SystemResources.Frame.EDPM.Count; i++)
                eDPMPathControlModel.Instance.SelectedLevelName.Add("EDPM" + (i + 1));
            eDPMPathControlModel.Instance.SelectedLevelName.Add("Bkgd1");
        }

        /// <summary>
        /// Fills nameList with every sub-level name, in the counts of the select-all handler.
        /// </summary>
        private void SetAllSubLevelName(List<string> nameList)
        {
            // Keyer and wipe counts follow Display8Keyers, while global TE and TE stay at 2 and 4.
            // With 8 keyers the list holds 8 + 8 + 2 + 4 = 22 names; with 6 it holds 18.
            int keyers = Devices.Frame.Instance.Display8Keyers ? 8 : 6;
            nameList.Clear();
            for (int i = 1; i <= keyers; i++)
                nameList.Add("KeyerPath" + i);
            for (int i = 1; i <= keyers; i++)
                nameList.Add("WipePath" + i);
            for (int i = 1; i <= 2; i++)
                nameList.Add("GlobalTEPath" + i);
            for (int i = 1; i <= 4; i++)
                nameList.Add("TEPath" + i);
        }

        private void UpdateEDPMPathGroupName(List<string> nameList)
        {
            // Stores a copy, so later edits to nameList do not change the model's list. An empty
            // list leaves the first name empty.
            eDPMPathControlModel.Instance.SelectedEDPMPathGroupName = new List<string>(nameList);
            eDPMPathControlModel.Instance.FirstSelectedEDPMPathGroupName = nameList.Count > 0 ? nameList[0] : string.Empty;
        }

        /// <summary>
        /// Counts the selected sub-levels per type; the selected type is the single type present,
        /// MixedLike when several are, None when none are.
        /// </summary>
        private void UpdateEDPMSelectedNameHashtableAndFirstSelectedName(bool itemIsChecked, SharedEnums.E_LikeSubLevelInfo subLevelType)
        {
            // Each check adds one to its type's count and each uncheck subtracts one. A count that
            // reaches zero or below drops the entry, so the table holds only types still selected.
            Hashtable table = eDPMPathControlModel.Instance.SelectedEDPMSubLevelTypeHashtable;
            int amount = table.Contains(subLevelType) ? (int)table[subLevelType] : 0;
            amount = itemIsChecked ? amount + 1 : amount - 1;
            if (amount > 0)
                table[subLevelType] = amount;
            else
                table.Remove(subLevelType);

            // For example, two keyer paths and one wipe path checked give {Key: 2, Wipe: 1}, so
            // MixedLike. Unchecking the wipe leaves {Key: 2}, and the loop sets Key from that
            // single entry.
            if (table.Count == 0)
                eDPMPathControlModel.Instance.SelectedEDPMSubLevelType = SharedEnums.E_LikeSubLevelInfo.None;
            else if (table.Count > 1)
                eDPMPathControlModel.Instance.SelectedEDPMSubLevelType = SharedEnums.E_LikeSubLevelInfo.MixedLike;
            else
                foreach (DictionaryEntry element in table)
                    eDPMPathControlModel.Instance.SelectedEDPMSubLevelType = (SharedEnums.E_LikeSubLevelInfo)element.Key;

            // The first sub-level name is read from SelectedEDPMSubLevelName after the counts, so
            // callers must update that list before calling.
            if (eDPMPathControlModel.Instance.SelectedEDPMSubLevelName.Count > 0)
                eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName = eDPMPathControlModel.Instance.SelectedEDPMSubLevelName[0];
            else
                eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName = string.Empty;
        }

        #endregion

        #region Masters

        /// <summary>
        /// The trailing number of the first selected level picks the device: "EDPM3" reads
        /// Frame.EDPM[2]. The master eDPM and its sub-path are replaced only when the DID differs,
        /// so re-selecting the same eDPM keeps the current master sub-path. The background master
        /// is reassigned every time.
        /// </summary>
        private void UpdateMasterLevel()
        {
            try
            {
                string curLevel = eDPMPathControlModel.Instance.FirstSelectedLevelName;
                if (curLevel.Contains("EDPM"))
                {
                    eDPM master = SystemResources.Frame.EDPM[GetNameIndex(curLevel)];
                    if (eDPMPathControlModel.Instance.MasterEDPM == null || !eDPMPathControlModel.Instance.MasterEDPM.DID.Equals(master.DID))
                    {
                        eDPMPathControlModel.Instance.MasterEDPM = master;
                        UpdateMasterSubLevel();
                    }
                }
                else if (curLevel.Contains("Bkgd"))
                    eDPMPathControlModel.Instance.MasterBkgd = SystemResources.Frame.EdpmBckgdGen[GetNameIndex(curLevel)];
            }
            catch (Exception ex)
            {
                // Any exception, such as an index past the frame's lists or a null level name, is
                // logged, and masters not yet reassigned keep their values.
                LogManager.LogException(ex);
            }
        }

        private void UpdateMasterSubLevel()
        {
            try
            {
                eDPM master = eDPMPathControlModel.Instance.MasterEDPM;
                string curSubLevel = eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName;
                // Without a master eDPM or a first sub-level name nothing changes, so the previous
                // master sub-path stays.
                if (master == null || string.IsNullOrEmpty(curSubLevel))
                    return;

                int index = GetNameIndex(curSubLevel);
                // Same test order as GetSubLevelGroup: "WipePath3" selects master.WipePath[2].
                if (curSubLevel.Contains("KeyerPath"))
                    eDPMPathControlModel.Instance.MasterKeyerPath = master.eDPMKeyerPath[index];
                else if (curSubLevel.Contains("WipePath"))
                    eDPMPathControlModel.Instance.MasterWipePath = master.WipePath[index];
                else if (curSubLevel.Contains("GlobalTEPath"))
                    eDPMPathControlModel.Instance.MasterGlobalTEPath = master.GlobalTEPath[index];
                else if (curSubLevel.Contains("TEPath"))
                    eDPMPathControlModel.Instance.MasterTEPath = master.TEPath[index];
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Template -> switcher

        /// <summary>
        /// Toggles the sub-level of the template named by subLevelName and returns its new state.
        /// </summary>
        private bool UpdateEDPMModelIsChecked(MixEffectBase eDPMModel, string subLevelName)
        {
            try
            {
                // Toggles only the template. The result is the new state from ChangeIsChecked. An
                // unknown name gives false, and so does an index out of range or any other
                // exception, which is logged.
                int index = GetNameIndex(subLevelName);
                if (subLevelName.Contains("KeyerPath"))
                    return eDPMModel.eDPMKeyerPath[index].ChangeIsChecked();
                if (subLevelName.Contains("WipePath"))
                    return eDPMModel.WipePath[index].ChangeIsChecked();
                if (subLevelName.Contains("GlobalTEPath"))
                    return eDPMModel.GlobalTEPath[index].ChangeIsChecked();
                if (subLevelName.Contains("TEPath"))
                    return eDPMModel.TEPath[index].ChangeIsChecked();
                return false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// This and the three typed wrappers below all pass straight to ChangePathGroupIsChecked;
        /// the parameter type is their only difference.
        /// </summary>
        private bool UpdateKeyerPathModelIsChecked(eDPMKeyerPath keyerPathModel, string tag)
        {
            return ChangePathGroupIsChecked(keyerPathModel, tag);
        }

        private bool UpdateWipePathModelIsChecked(MEWipePath wipePathModel, string tag)
        {
            return ChangePathGroupIsChecked(wipePathModel, tag);
        }

        private bool UpdateGlobalTEPathModelIsChecked(MEGlobalTEPath globalTEPathModel, string tag)
        {
            return ChangePathGroupIsChecked(globalTEPathModel, tag);
        }

        private bool UpdateTEPathModelIsChecked(METEPath tePathModel, string tag)
        {
            return ChangePathGroupIsChecked(tePathModel, tag);
        }

        /// <summary>
        /// Copies the template's sub-level flags and path group flags onto every checked eDPM.
        /// </summary>
        private void UpdateEDPMLevelIsChecked()
        {
            List<string> names = new List<string>();
            // The walk covers every name SetAllSubLevelName produces, so with Display8Keyers off,
            // keyer and wipe slots 7 and 8 are not copied.
            SetAllSubLevelName(names);
            foreach (string name in names)
                UpdateEDPMSubLevelIsChecked(name);
        }

        /// <summary>
        /// Copies one sub-level's flag (and its path group flags) from the template onto every
        /// checked eDPM.
        /// </summary>
        private void UpdateEDPMSubLevelIsChecked(string subLevelName)
        {
            try
            {
                int index = GetNameIndex(subLevelName);
                MixEffectBase model = eDPMPathControlModel.Instance.EDPMModel;
                // Only eDPMs whose own IsChecked is set are written. The sub-level flag is copied
                // before its path groups. The index is checked against the target's list only, so
                // a target with fewer paths skips that slot.
                foreach (eDPM edpm in SystemResources.Frame.EDPM)
                {
                    if (!Convert.ToBoolean(edpm.IsChecked.Property))
                        continue;

                    if (subLevelName.Contains("KeyerPath") && index < edpm.eDPMKeyerPath.Count)
                    {
                        edpm.eDPMKeyerPath[index].SetIsChecked(Convert.ToBoolean(model.eDPMKeyerPath[index].IsChecked.Property));
                        CopyPathGroupIsChecked(eDPMPathControlModel.Instance.KeyerPathModel, edpm.eDPMKeyerPath[index]);
                    }
                    else if (subLevelName.Contains("WipePath") && index < edpm.WipePath.Count)
                    {
                        edpm.WipePath[index].SetIsChecked(Convert.ToBoolean(model.WipePath[index].IsChecked.Property));
                        CopyPathGroupIsChecked(eDPMPathControlModel.Instance.WipePathModel, edpm.WipePath[index]);
                    }
                    else if (subLevelName.Contains("GlobalTEPath") && index < edpm.GlobalTEPath.Count)
                    {
                        edpm.GlobalTEPath[index].SetIsChecked(Convert.ToBoolean(model.GlobalTEPath[index].IsChecked.Property));
                        CopyPathGroupIsChecked(eDPMPathControlModel.Instance.GlobalTEPathModel, edpm.GlobalTEPath[index]);
                    }
                    else if (subLevelName.Contains("TEPath") && index < edpm.TEPath.Count)
                    {
                        edpm.TEPath[index].SetIsChecked(Convert.ToBoolean(model.TEPath[index].IsChecked.Property));
                        CopyPathGroupIsChecked(eDPMPathControlModel.Instance.TEPathModel, edpm.TEPath[index]);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and ends the walk, so eDPMs after the failing one keep
                // their old flags.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies the path group template flags onto every checked sub-path of every checked eDPM.
        /// </summary>
        private void UpdatePathGroupIsChecked()
        {
            try
            {
                // Unlike UpdateEDPMSubLevelIsChecked, this copies only group flags, and only into
                // sub-paths whose own IsChecked is already true; the sub-level flags are not
                // touched.
                foreach (eDPM edpm in SystemResources.Frame.EDPM)
                {
                    if (!Convert.ToBoolean(edpm.IsChecked.Property))
                        continue;
                    foreach (eDPMKeyerPath path in edpm.eDPMKeyerPath)
                        if (Convert.ToBoolean(path.IsChecked.Property))
                            CopyPathGroupIsChecked(eDPMPathControlModel.Instance.KeyerPathModel, path);
                    foreach (MEWipePath path in edpm.WipePath)
                        if (Convert.ToBoolean(path.IsChecked.Property))
                            CopyPathGroupIsChecked(eDPMPathControlModel.Instance.WipePathModel, path);
                    foreach (MEGlobalTEPath path in edpm.GlobalTEPath)
                        if (Convert.ToBoolean(path.IsChecked.Property))
                            CopyPathGroupIsChecked(eDPMPathControlModel.Instance.GlobalTEPathModel, path);
                    foreach (METEPath path in edpm.TEPath)
                        if (Convert.ToBoolean(path.IsChecked.Property))
                            CopyPathGroupIsChecked(eDPMPathControlModel.Instance.TEPathModel, path);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void UpdateBkgdLevelIsChecked()
        {
            UpdateNonEDPMPathGroupIsChecked();
        }

        /// <summary>
        /// Copies the background template's color and wash flags onto every checked generator.
        /// </summary>
        private void UpdateNonEDPMPathGroupIsChecked()
        {
            try
            {
                // Only the first color and wash entry of each checked generator is set, from the
                // first entries of the background template.
                eDPMBkgdGen model = eDPMPathControlModel.Instance.BkgdModel;
                foreach (eDPMBkgdGen bkgdGen in SystemResources.Frame.EdpmBckgdGen)
                {
                    if (Convert.ToBoolean(bkgdGen.IsChecked.Property))
                    {
                        bkgdGen.BkgdColorPath[0].SetIsChecked(Convert.ToBoolean(model.BkgdColorPath[0].IsChecked.Property));
                        bkgdGen.BkgdWashPath[0].SetIsChecked(Convert.ToBoolean(model.BkgdWashPath[0].IsChecked.Property));
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Writes one path setting to the selected levels: both kinds through the unlike walk when
        /// eDPM and background levels are mixed, the background group alone, or the eDPM sub-level
        /// group that is selected (the sub-level unlike walk when several kinds are).
        /// </summary>
        private void ExecuteLevelSetPathType(Path path, object value)
        {
            try
            {
                // MixedLike covers eDPM and background levels selected together. Within EDPM,
                // MainTE has no case of its own and, like MixedLike, takes the default unlike
                // walk, while sub-level type None writes nothing.
                switch (eDPMPathControlModel.Instance.SelectedLevelType)
                {
                    case SharedEnums.E_LikeLevelInfo.MixedLike:
                        SetLevelUnlikeGroup(path, value);
                        break;
                    case SharedEnums.E_LikeLevelInfo.Background:
                        SetBkgdGroup(path, value);
                        break;
                    case SharedEnums.E_LikeLevelInfo.EDPM:
                        switch (eDPMPathControlModel.Instance.SelectedEDPMSubLevelType)
                        {
                            case SharedEnums.E_LikeSubLevelInfo.Key:
                                SetKeyerGroup(path, value);
                                break;
                            case SharedEnums.E_LikeSubLevelInfo.Wipe:
                                SetWipeGroup(path, value);
                                break;
                            case SharedEnums.E_LikeSubLevelInfo.GlobalTE:
                                SetGlobalTEGroup(path, value);
                                break;
                            case SharedEnums.E_LikeSubLevelInfo.None:
                                break;
                            default:
                                SetSubLevelUnlikeGroup(path, value);
                                break;
                        }
                        break;
                }
                // Runs after every branch, including those that write nothing, such as a level
                // type of None.
                eDPMPathControlModel.Instance.SetTensionContinuityBias();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Path group helpers

        /// <summary>
        /// Toggles the path group of path whose name (less its "Path" ending) the tag contains; the
        /// longest such name wins, so "KeyerWipe2" is not taken for "KeyerWipe". For a group list
        /// the first entry is toggled.
        /// </summary>
        private static bool ChangePathGroupIsChecked(object path, string tag)
        {
            try
            {
                // best holds the candidate with the longest stripped name so far. Equal lengths
                // keep the earlier one, because the test needs a strictly longer name.
                object best = null;
                int bestLength = 0;
                foreach (PropertyInfo info in path.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Strips a trailing "Path", so tag "KeyerVideoProc" matches VideoProcPath
                    // through "VideoProc". A property not ending in "Path" is compared by its
                    // whole name.
                    string name = info.Name.EndsWith("Path") ? info.Name.Substring(0, info.Name.Length - 4) : info.Name;
                    if (name.Length <= bestLength || !tag.Contains(name) || info.GetIndexParameters().Length > 0)
                        continue;
                    // Values are read only for names that pass the tests above. A list stands for
                    // its first entry. A candidate must expose a parameterless ChangeIsChecked and
                    // must not be path itself.
                    object group = GetFirstGroup(info.GetValue(path, null));
                    if (group != null && group != path && group.GetType().GetMethod("ChangeIsChecked", Type.EmptyTypes) != null)
                    {
                        best = group;
                        bestLength = name.Length;
                    }
                }
                if (best == null)
                    return false;
                // The result is cast to bool, so ChangeIsChecked must return bool. A null path, a
                // failing getter or a failed cast is logged and gives false.
                return (bool)best.GetType().GetMethod("ChangeIsChecked", Type.EmptyTypes).Invoke(best, null);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Copies every path group's IsChecked from the template onto the same group of target
        /// (every entry of a group list, by position).
        /// </summary>
        private static void CopyPathGroupIsChecked(object template, object target)
        {
            // Properties come from target's type and are also read on template, so template must
            // be of that type or derived from it. A property that cannot be read on template
            // throws, is logged, and the walk moves on.
            foreach (PropertyInfo info in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (info.GetIndexParameters().Length > 0)
                    continue;
                try
                {
                    object source = info.GetValue(template, null);
                    object destination = info.GetValue(target, null);
                    IList sourceList = source as IList;
                    IList destinationList = destination as IList;
                    if (sourceList != null && destinationList != null)
                    {
                        // Lists pair by position up to the shorter one: an 8-entry template list
                        // and a 6-entry target list copy entries 0 to 5. A non-list property that
                        // returns target itself is skipped.
                        for (int i = 0; i < sourceList.Count && i < destinationList.Count; i++)
                            CopyIsChecked(sourceList[i], destinationList[i]);
                    }
                    else if (destination != target)
                        CopyIsChecked(source, destination);
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        private static void CopyIsChecked(object source, object destination)
        {
            // Copies only when source has both an IsChecked and a Tension IProperty and
            // destination has SetIsChecked(bool). Anything else, including a null on either side,
            // is left alone.
            if (source == null || destination == null)
                return;
            IProperty isChecked = PathControlModel.GetPathProperty(source, "IsChecked");
            MethodInfo setIsChecked = destination.GetType().GetMethod("SetIsChecked", new Type[] { typeof(bool) });
            if (isChecked == null || setIsChecked == null || PathControlModel.GetPathProperty(source, "Tension") == null)
                return;
            setIsChecked.Invoke(destination, new object[] { Convert.ToBoolean(isChecked.Property) });
        }

        private static object GetFirstGroup(object value)
        {
            // An empty list gives null, so callers skip it; a non-list value is returned
            // unchanged.
            IList list = value as IList;
            if (list != null)
                return list.Count > 0 ? list[0] : null;
            return value;
        }

        #endregion
    }
}
