/*
 * Keeps the shared PathControlModel.Instance state in step with the devices in
 * SystemResources.Frame. It picks which ME, background or aux is the master and which of its paths
 * is the master for the first selected level and sub-level name. It maintains the selected path
 * group name lists, and copies per-parameter checked flags from template models onto device path
 * objects. The string "FullME" or "HalfME" chooses which set of templates and selection lists is
 * used, and level and sub-level names are matched by substring. UpdateMasterLevel assigns MasterME
 * before UpdateMasterSubLevel reads its path arrays. Every method except
 * SetKeyerPathGroupIsCheckedProperty catches and logs its own exceptions, so a failure can leave
 * state partly updated without the caller seeing it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Devices;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    public partial class EMEMPathControl
    {
        #region Private Methods
        /// <summary>
        /// Copies checked flags onto path using the routine that fits the keyer's type. `me` and
        /// keyerIndex are only used to read that type; path alone receives the flags. This method
        /// has no try/catch, so an out-of-range keyerIndex or a Property that will not convert
        /// throws to the caller, while failures inside the two copy routines are logged there.
        /// </summary>
        private void SetKeyerPathGroupIsCheckedProperty(MixEffectBase me, string meType, int keyerIndex, MEKeyerPath path)
        {
            // The Int16 result is widened to int. Types 0 and 3 share one branch and 1 takes the
            // other; any other value, such as 2, leaves every flag on path unchanged.
            int keyerType = Convert.ToInt16(me.Keyers[keyerIndex].KeyerAvatar.Property);
            // Key only through HV(key plane)
            if (keyerType == 0 || keyerType == 3)
            {
                // Applies all nineteen flags from the keyer template that matches meType.
                SetAllKeyerPathGroupIsCheckedProperty(meType, path);
            }
            // Simple Key without key clips
            else if (keyerType == 1)
            {
                // Applies only the four flags that the simple copy handles; the other fifteen
                // keyer flags on path keep whatever values they already had.
                SetAllSimpleKeyerPathGroupIsCheckedProperty(meType, path);
            }
        }

        /// <summary>
        /// Pushes template checked flags onto every checked background generator or aux, depending
        /// on which word the tag contains. "Bkgd" is tested first, so a tag containing both words
        /// takes the background branch. A tag with neither word does nothing, and a null tag throws
        /// inside the try and is only logged.
        /// </summary>
        private void UpdateNonMEPathGroupIsChecked(string tag)
        {
            try
            {
                if (tag.Contains("Bkgd"))
                {
                    // Generators whose own IsChecked is false keep their previous flags. Each
                    // checked generator receives the same two values from the single BkgdModel
                    // template.
                    foreach (BkgdGen bkgd in SystemResources.Frame.BckgdGen)
                    {
                        if (Convert.ToBoolean(bkgd.IsChecked.Property))
                        {
                            // Only element 0 of the color path array, on both the template and the
                            // generator, is read and set. Any further elements are left as they
                            // are.
                            bkgd.BkgdColorPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.BkgdModel.BkgdColorPath[0].IsChecked.Property));
                            bkgd.BkgdWashPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.BkgdModel.BkgdWashPath[0].IsChecked.Property));
                        }
                    }
                }
                else if (tag.Contains("Aux"))
                {
                    // The same filter applies to aux: only auxes whose own IsChecked is true are
                    // updated.
                    foreach (AuxVVK vi in SystemResources.Frame.AuxVVKs)
                    {
                        if (Convert.ToBoolean(vi.IsChecked.Property))
                        {
                            // VideoProcPath is the only flag copied for an aux.
                            vi.VideoProcPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.AuxModel.VideoProcPath.IsChecked.Property));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Points one Master*Path of the shared model at the matching path inside the current
        /// MasterME, chosen from the first selected sub-level name. Only the category that matches
        /// changes; the other master path references keep their old targets. The method reads
        /// MasterME's arrays, so MasterME must already be the intended ME when it is called, as
        /// UpdateMasterLevel ensures.
        /// </summary>
        private void UpdateMasterSubLevel(string meType)
        {
            try
            {
                // Starts empty so that an meType other than "FullME" or "HalfME" makes every
                // Contains test below fail and nothing is reassigned.
                string curSubLevel = string.Empty;
                switch (meType)
                {
                    case "FullME":
                        curSubLevel = PathControlModel.Instance.FirstSelectedFullMESubLevelName;
                        break;
                    case "HalfME":
                        curSubLevel = PathControlModel.Instance.FirstSelectedHalfMESubLevelName;
                        break;
                }

                // The category is found by substring, and the branch order matters because names
                // nest. For example, "GlobalTEPathPri" also contains "TEPath", which is why
                // GlobalTEPath is tested before the plain TEPath branch.
                if (curSubLevel.Contains("ABUPath"))
                {
                    // The suffixes map to indices in the order A, B, U1, U2, C, D, which is not
                    // alphabetical. For example, a name containing "ABUPathC" selects ABUPath[4].
                    // A name with none of these suffixes leaves MasterABUPath unchanged.
                    if (curSubLevel.Contains("ABUPathA"))
                        PathControlModel.Instance.MasterABUPath = PathControlModel.Instance.MasterME.ABUPath[0];
                    else if (curSubLevel.Contains("ABUPathB"))
                        PathControlModel.Instance.MasterABUPath = PathControlModel.Instance.MasterME.ABUPath[1];
                    else if (curSubLevel.Contains("ABUPathU1"))
                        PathControlModel.Instance.MasterABUPath = PathControlModel.Instance.MasterME.ABUPath[2];
                    else if (curSubLevel.Contains("ABUPathU2"))
                        PathControlModel.Instance.MasterABUPath = PathControlModel.Instance.MasterME.ABUPath[3];
                    else if (curSubLevel.Contains("ABUPathC"))
                        PathControlModel.Instance.MasterABUPath = PathControlModel.Instance.MasterME.ABUPath[4];
                    else if (curSubLevel.Contains("ABUPathD"))
                        PathControlModel.Instance.MasterABUPath = PathControlModel.Instance.MasterME.ABUPath[5];
                }
                else if (curSubLevel.Contains("KeyerPath"))
                {
                    // K1 to K8 map to KeyerPath[0] to [7]; for example, a name containing
                    // "KeyerPathK3" selects KeyerPath[2]. Because the test is a substring test,
                    // any sub-level name that contains "KeyerPathKn" lands here, whatever prefix
                    // it has.
                    if (curSubLevel.Contains("KeyerPathK1"))
                        PathControlModel.Instance.MasterKeyerPath = PathControlModel.Instance.MasterME.KeyerPath[0];
                    else if(curSubLevel.Contains("KeyerPathK2"))
                        PathControlModel.Instance.MasterKeyerPath = PathControlModel.Instance.MasterME.KeyerPath[1];
                    else if(curSubLevel.Contains("KeyerPathK3"))
                        PathControlModel.Instance.MasterKeyerPath = PathControlModel.Instance.MasterME.KeyerPath[2];
                    else if (curSubLevel.Contains("KeyerPathK4"))
                        PathControlModel.Instance.MasterKeyerPath = PathControlModel.Instance.MasterME.KeyerPath[3];
                    else if (curSubLevel.Contains("KeyerPathK5"))
                        PathControlModel.Instance.MasterKeyerPath = PathControlModel.Instance.MasterME.KeyerPath[4];
                    else if (curSubLevel.Contains("KeyerPathK6"))
                        PathControlModel.Instance.MasterKeyerPath = PathControlModel.Instance.MasterME.KeyerPath[5];
                    else if (curSubLevel.Contains("KeyerPathK7"))
                        PathControlModel.Instance.MasterKeyerPath = PathControlModel.Instance.MasterME.KeyerPath[6];
                    else if (curSubLevel.Contains("KeyerPathK8"))
                        PathControlModel.Instance.MasterKeyerPath = PathControlModel.Instance.MasterME.KeyerPath[7];
                }
                else if (curSubLevel.Contains("TranPath"))
                {
                    // Pri selects index 0 and Sec selects index 1. A name with neither leaves
                    // MasterTranPath unchanged.
                    if (curSubLevel.Contains("TranPathPriTran"))
                        PathControlModel.Instance.MasterTranPath = PathControlModel.Instance.MasterME.TranPath[0];
                    else if (curSubLevel.Contains("TranPathSecTran"))
                        PathControlModel.Instance.MasterTranPath = PathControlModel.Instance.MasterME.TranPath[1];
                }
                else if (curSubLevel.Contains("WipePath"))
                {
                    // Pri1, Pri2, Sec1 and Sec2 map to WipePath[0] to [3], in that order.
                    if (curSubLevel.Contains("WipePathPriWipe1"))
                        PathControlModel.Instance.MasterWipePath = PathControlModel.Instance.MasterME.WipePath[0];
                    else if (curSubLevel.Contains("WipePathPriWipe2"))
                        PathControlModel.Instance.MasterWipePath = PathControlModel.Instance.MasterME.WipePath[1];
                    else if (curSubLevel.Contains("WipePathSecWipe1"))
                        PathControlModel.Instance.MasterWipePath = PathControlModel.Instance.MasterME.WipePath[2];
                    else if (curSubLevel.Contains("WipePathSecWipe2"))
                        PathControlModel.Instance.MasterWipePath = PathControlModel.Instance.MasterME.WipePath[3];
                }
                else if (curSubLevel.Contains("GlobalTEPath"))
                {
                    // Pri selects GlobalTEPath[0] and Sec selects [1].
                    if (curSubLevel.Contains("GlobalTEPathPri"))
                        PathControlModel.Instance.MasterGlobalTEPath = PathControlModel.Instance.MasterME.GlobalTEPath[0];
                    else if (curSubLevel.Contains("GlobalTEPathSec"))
                        PathControlModel.Instance.MasterGlobalTEPath = PathControlModel.Instance.MasterME.GlobalTEPath[1];
                }
                else if (curSubLevel.Contains("TEPath") && !curSubLevel.Contains("GlobalTEPath"))
                {
                    // K1 to K8 map to TEPath[0] to [7]. The explicit GlobalTEPath exclusion in the
                    // condition above keeps global names out of this branch even if the branches
                    // were reordered.
                    if (curSubLevel.Contains("TEPathK1"))
                        PathControlModel.Instance.MasterTEPath = PathControlModel.Instance.MasterME.TEPath[0];
                    else if (curSubLevel.Contains("TEPathK2"))
                        PathControlModel.Instance.MasterTEPath = PathControlModel.Instance.MasterME.TEPath[1];
                    else if (curSubLevel.Contains("TEPathK3"))
                        PathControlModel.Instance.MasterTEPath = PathControlModel.Instance.MasterME.TEPath[2];
                    else if (curSubLevel.Contains("TEPathK4"))
                        PathControlModel.Instance.MasterTEPath = PathControlModel.Instance.MasterME.TEPath[3];
                    else if (curSubLevel.Contains("TEPathK5"))
                        PathControlModel.Instance.MasterTEPath = PathControlModel.Instance.MasterME.TEPath[4];
                    else if (curSubLevel.Contains("TEPathK6"))
                        PathControlModel.Instance.MasterTEPath = PathControlModel.Instance.MasterME.TEPath[5];
                    else if (curSubLevel.Contains("TEPathK7"))
                        PathControlModel.Instance.MasterTEPath = PathControlModel.Instance.MasterME.TEPath[6];
                    else if (curSubLevel.Contains("TEPathK8"))
                        PathControlModel.Instance.MasterTEPath = PathControlModel.Instance.MasterME.TEPath[7];
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Resolves the first selected level name to a master device. The mapping is ME1 to ME[0],
        /// ME2 to ME[1], ME3 to ME[2], PgmPst to ME[3] and ME4 to ME[4]. Only ME4 looks up its
        /// sub-level through the HalfME name. Bkgd1 and Bkgd2 pick BckgdGen[0] and [1] and are
        /// assigned on every call, with no change check. A name matching nothing leaves all masters
        /// as they were.
        /// </summary>
        private void UpdateMasterLevel()
        {
            try
            {
                string curLevel = PathControlModel.Instance.FirstSelectedLevelName;
                if (curLevel.Contains("ME1"))
                {
                    // Reselecting the ME that is already master does nothing, so the sub-level
                    // refresh and SetTensionContinuityBias run only when the master ME actually
                    // changes.
                    if (!PathControlModel.Instance.MasterME.DID.Equals(SystemResources.Frame.ME[0].DID))
                    {
                        // MasterME is assigned before UpdateMasterSubLevel because that method
                        // indexes MasterME's path arrays. In the other order, the sub-level
                        // masters would be taken from the previous ME.
                        PathControlModel.Instance.MasterME = SystemResources.Frame.ME[0];
                        UpdateMasterSubLevel("FullME");
                        PathControlModel.Instance.SetTensionContinuityBias();
                    }
                }
                else if (curLevel.Contains("ME2"))
                {
                    if (!PathControlModel.Instance.MasterME.DID.Equals(SystemResources.Frame.ME[1].DID))
                    {
                        PathControlModel.Instance.MasterME = SystemResources.Frame.ME[1];
                        UpdateMasterSubLevel("FullME");
                        PathControlModel.Instance.SetTensionContinuityBias();
                    }
                }
                else if (curLevel.Contains("ME3"))
                {
                    if (!PathControlModel.Instance.MasterME.DID.Equals(SystemResources.Frame.ME[2].DID))
                    {
                        PathControlModel.Instance.MasterME = SystemResources.Frame.ME[2];
                        UpdateMasterSubLevel("FullME");
                        PathControlModel.Instance.SetTensionContinuityBias();
                    }
                }
                else if (curLevel.Contains("PgmPst"))
                {
                    if (!PathControlModel.Instance.MasterME.DID.Equals(SystemResources.Frame.ME[3].DID))
                    {
                        PathControlModel.Instance.MasterME = SystemResources.Frame.ME[3];
                        UpdateMasterSubLevel("FullME");
                        PathControlModel.Instance.SetTensionContinuityBias();
                    }
                }
                else if (curLevel.Contains("ME4"))
                {
                    // This branch mirrors the ones above, except that it passes "HalfME", so the
                    // half-ME sub-level name decides which path becomes master.
                    if (!PathControlModel.Instance.MasterME.DID.Equals(SystemResources.Frame.ME[4].DID))
                    {
                        PathControlModel.Instance.MasterME = SystemResources.Frame.ME[4];
                        UpdateMasterSubLevel("HalfME");
                        PathControlModel.Instance.SetTensionContinuityBias();
                    }
                }
                else if (curLevel.Contains("Bkgd1"))
                    PathControlModel.Instance.MasterBkgd = SystemResources.Frame.BckgdGen[0];
                else if (curLevel.Contains("Bkgd2"))
                    PathControlModel.Instance.MasterBkgd = SystemResources.Frame.BckgdGen[1];
                else if (curLevel.Contains("Aux"))
                {
                    // An aux is matched by exact Equals on Field, unlike the substring tests used
                    // for the other levels. The loop does not stop at a match, so if two entries
                    // share a Field the last one wins. With no match, MasterAux is left unchanged.
                    // AuxIndex indexes directly into AuxVVKs.
                    foreach (AuxBusModel auxBusModel in PathControlModel.Instance.AuxBusList)
                    {
                        if (curLevel.Equals(auxBusModel.Field))
                            PathControlModel.Instance.MasterAux = SystemResources.Frame.AuxVVKs[auxBusModel.AuxIndex];
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Replaces the selected path group names with the stored selection list for the category
        /// of the first selected sub-level. The category is chosen in the order ABU, full keyer,
        /// simple keyer, transition, wipe, global TE, then TE. Unlike UpdateMasterSubLevel, this
        /// method tells FullKeyerPath and SimpleKeyerPath names apart. A sub-level name that fits
        /// no category leaves the current selection as it is.
        /// </summary>
        private void UpdateIndividualPathGroupNameList(string meType)
        {
            try
            {
                switch (meType)
                {
                    case "FullME":
                        if (PathControlModel.Instance.FirstSelectedFullMESubLevelName.Contains("ABUPath"))
                        {
                            // The stored list is copied by UpdateFullMEPathGroupName, so later
                            // edits to selectedFullABUPathName do not reach the model until this
                            // method runs again.
                            UpdateFullMEPathGroupName(selectedFullABUPathName);
                        }
                        else if (PathControlModel.Instance.FirstSelectedFullMESubLevelName.Contains("FullKeyerPath"))
                            UpdateFullMEPathGroupName(selectedFullKeyerPathName);
                        else if (PathControlModel.Instance.FirstSelectedFullMESubLevelName.Contains("SimpleKeyerPath"))
                            UpdateFullMEPathGroupName(selectedFullSimpleKeyerPathName);
                        else if (PathControlModel.Instance.FirstSelectedFullMESubLevelName.Contains("TranPath"))
                            UpdateFullMEPathGroupName(selectedFullTranPathName);
                        else if (PathControlModel.Instance.FirstSelectedFullMESubLevelName.Contains("WipePath"))
                            UpdateFullMEPathGroupName(selectedFullWipePathName);
                        else if (PathControlModel.Instance.FirstSelectedFullMESubLevelName.Contains("GlobalTEPath"))
                            UpdateFullMEPathGroupName(selectedFullGlobalTEPathName);
                        else if (PathControlModel.Instance.FirstSelectedFullMESubLevelName.Contains("TEPath") && 
                                 !PathControlModel.Instance.FirstSelectedFullMESubLevelName.Contains("GlobalTEPath"))
                            UpdateFullMEPathGroupName(selectedFullTEPathName);
                        break;
                    // The HalfME case mirrors FullME, using the selectedHalf* lists and the
                    // half-ME sub-level name.
                    case "HalfME":
                        if (PathControlModel.Instance.FirstSelectedHalfMESubLevelName.Contains("ABUPath"))
                            UpdateHalfMEPathGroupName(selectedHalfABUPathName);
                        else if (PathControlModel.Instance.FirstSelectedHalfMESubLevelName.Contains("FullKeyerPath"))
                            UpdateHalfMEPathGroupName(selectedHalfKeyerPathName);
                        else if (PathControlModel.Instance.FirstSelectedHalfMESubLevelName.Contains("SimpleKeyerPath"))
                            UpdateHalfMEPathGroupName(selectedHalfSimpleKeyerPathName);
                        else if (PathControlModel.Instance.FirstSelectedHalfMESubLevelName.Contains("TranPath"))
                            UpdateHalfMEPathGroupName(selectedHalfTranPathName);
                        else if (PathControlModel.Instance.FirstSelectedHalfMESubLevelName.Contains("WipePath"))
                            UpdateHalfMEPathGroupName(selectedHalfWipePathName);
                        else if (PathControlModel.Instance.FirstSelectedHalfMESubLevelName.Contains("GlobalTEPath"))
                            UpdateHalfMEPathGroupName(selectedHalfGlobalTEPathName);
                        else if (PathControlModel.Instance.FirstSelectedHalfMESubLevelName.Contains("TEPath") && 
                                 !PathControlModel.Instance.FirstSelectedHalfMESubLevelName.Contains("GlobalTEPath"))
                            UpdateHalfMEPathGroupName(selectedHalfTEPathName);
                        break;
                    // Any other meType changes nothing.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Toggles one path group name in a caller-owned list and then publishes a copy of that
        /// list as the selection. nameList itself is changed in place, so the caller's stored list
        /// keeps the toggle for later calls.
        /// </summary>
        private void UpdateIndividualPathGroupNameList(string meType, List<string> nameList, string selectedPathGroup)
        {
            try
            {
                // The toggle works like this. Start with ["Color","Wash"]. Toggling "Color"
                // removes it, giving ["Wash"] with first name "Wash". Toggling "Color" again
                // appends it, giving ["Wash","Color"], and the first name stays "Wash". Remove
                // drops only the first occurrence, so the toggle is exact only while the list
                // holds no duplicates.
                if (nameList.Contains(selectedPathGroup))
                    nameList.Remove(selectedPathGroup);
                else
                    nameList.Add(selectedPathGroup);

                // For an meType other than FullME or HalfME, nameList has already been toggled but
                // nothing is published to the model.
                switch (meType)
                {
                    case "FullME":
                        UpdateFullMEPathGroupName(nameList);
                        break;
                    case "HalfME":
                        UpdateHalfMEPathGroupName(nameList);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Stores a copy of nameList as the full-ME selection and keeps
        /// FirstSelectedFullMEPathGroupName equal to its first element.
        /// </summary>
        private void UpdateFullMEPathGroupName(List<string> nameList)
        {
            try
            {
                // Clear empties the previously stored list before the copy is made. If nameList
                // were that same instance, the new selection would come out empty. Any other
                // holder of the old list reference also sees it emptied.
                PathControlModel.Instance.SelectedFullMEPathGroupName.Clear();
                PathControlModel.Instance.SelectedFullMEPathGroupName = new List<string>(nameList);
                // An empty selection gives an empty first name rather than null, so later Contains
                // tests on it simply match nothing.
                if (PathControlModel.Instance.SelectedFullMEPathGroupName.Count > 0)
                    PathControlModel.Instance.FirstSelectedFullMEPathGroupName = PathControlModel.Instance.SelectedFullMEPathGroupName[0];
                else
                    PathControlModel.Instance.FirstSelectedFullMEPathGroupName = string.Empty;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Stores a copy of nameList as the half-ME selection, with the same rules as the full-ME
        /// version: the old list is cleared first, and the first name becomes string.Empty when the
        /// list is empty.
        /// </summary>
        private void UpdateHalfMEPathGroupName(List<string> nameList)
        {
            try
            {
                PathControlModel.Instance.SelectedHalfMEPathGroupName.Clear();
                PathControlModel.Instance.SelectedHalfMEPathGroupName = new List<string>(nameList);
                if (PathControlModel.Instance.SelectedHalfMEPathGroupName.Count > 0)
                    PathControlModel.Instance.FirstSelectedHalfMEPathGroupName = PathControlModel.Instance.SelectedHalfMEPathGroupName[0];
                else
                    PathControlModel.Instance.FirstSelectedHalfMEPathGroupName = string.Empty;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies nine ABU path checked flags from the Full or Half ABU template onto path.
        /// Convert.ToBoolean turns a null Property into false. The catch is outside the switch, so
        /// an exception partway through keeps the flags already set and skips the rest.
        /// </summary>
        private void SetAllABUPathGroupIsCheckedProperty(string meType, MEABUPath path)
        {
            try
            {
                switch (meType)
                {
                    case "FullME":
                        // Each line reads the template's flag and writes it to the matching member
                        // of path. The order of the lines is only the order in which flags are
                        // applied if a later one fails.
                        path.VideoProcPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullABUPathModel.VideoProcPath.IsChecked.Property));
                        path.AspectPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullABUPathModel.AspectPath2DPM.IsChecked.Property));
                        path.PostXformPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullABUPathModel.PostXformPath2DPM.IsChecked.Property));
                        path.RotatePath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullABUPathModel.RotatePath2DPM.IsChecked.Property));
                        path.PerspPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullABUPathModel.PerspPath2DPM.IsChecked.Property));
                        path.CropPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullABUPathModel.CropPath2DPM.IsChecked.Property));
                        path.BorderPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullABUPathModel.BorderPath2DPM.IsChecked.Property));
                        path.EdgePinPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullABUPathModel.EdgePinPath2DPM.IsChecked.Property));
                        path.MatteFillPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullABUPathModel.MatteFillPath2DPM.IsChecked.Property));
                        break;
                    // HalfME reads HalfABUPathModel and writes the same nine members.
                    case "HalfME":
                        path.VideoProcPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfABUPathModel.VideoProcPath.IsChecked.Property));
                        path.AspectPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfABUPathModel.AspectPath2DPM.IsChecked.Property));
                        path.PostXformPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfABUPathModel.PostXformPath2DPM.IsChecked.Property));
                        path.RotatePath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfABUPathModel.RotatePath2DPM.IsChecked.Property));
                        path.PerspPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfABUPathModel.PerspPath2DPM.IsChecked.Property));
                        path.CropPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfABUPathModel.CropPath2DPM.IsChecked.Property));
                        path.BorderPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfABUPathModel.BorderPath2DPM.IsChecked.Property));
                        path.EdgePinPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfABUPathModel.EdgePinPath2DPM.IsChecked.Property));
                        path.MatteFillPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfABUPathModel.MatteFillPath2DPM.IsChecked.Property));
                        break;
                    // Any other meType leaves path untouched.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies nineteen keyer path checked flags from the Full or Half keyer template onto path,
        /// including wipe, mask, pattern, border line, matte fill, shadow and glow members. A
        /// failure partway through leaves the earlier flags applied.
        /// </summary>
        private void SetAllKeyerPathGroupIsCheckedProperty(string meType, MEKeyerPath path)
        {
            try
            {
                switch (meType)
                {
                    case "FullME":
                        path.VideoProcPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.VideoProcPath.IsChecked.Property));
                        path.KeyerWipePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.KeyerWipePath.IsChecked.Property));
                        path.KeyerWipe2Path.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.KeyerWipe2Path.IsChecked.Property));
                        path.BoxGenPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.BoxGenPath.IsChecked.Property));
                        // For array-valued paths (mask setup, chroma, pattern color, border line
                        // color, matte fill color), only element 0 is read from the template and
                        // written to path; any other elements are not touched.
                        path.MaskSetupPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.MaskSetupPath[0].IsChecked.Property));
                        path.OpacityPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.OpacityPath.IsChecked.Property));
                        path.SetupPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.SetupPath.IsChecked.Property));
                        path.ChromaPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.ChromaPath[0].IsChecked.Property));
                        path.PstPtnSizePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.PstPtnSizePath.IsChecked.Property));
                        path.PstPtnBorderPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.PstPtnBorderPath.IsChecked.Property));
                        path.PstPtnColorPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.PstPtnColorPath[0].IsChecked.Property));
                        path.PstPtnWashPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.PstPtnWashPath.IsChecked.Property));
                        path.BLineWashPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.BLineWashPath.IsChecked.Property));
                        path.BLineSetupPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.BLineSetupPath.IsChecked.Property));
                        path.BLineColorPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.BLineColorPath[0].IsChecked.Property));
                        path.MatFillColorPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.MatFillColorPath[0].IsChecked.Property));
                        path.MatFillWashPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.MatFillWashPath.IsChecked.Property));
                        path.ShadowPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.ShadowPath.IsChecked.Property));
                        path.GlowPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullKeyerPathModel.GlowPath.IsChecked.Property));
                        break;
                    // HalfME reads HalfKeyerPathModel for the same nineteen members.
                    case "HalfME":
                        path.VideoProcPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.VideoProcPath.IsChecked.Property));
                        path.KeyerWipePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.KeyerWipePath.IsChecked.Property));
                        path.KeyerWipe2Path.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.KeyerWipe2Path.IsChecked.Property));
                        path.BoxGenPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.BoxGenPath.IsChecked.Property));
                        path.MaskSetupPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.MaskSetupPath[0].IsChecked.Property));
                        path.OpacityPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.OpacityPath.IsChecked.Property));
                        path.SetupPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.SetupPath.IsChecked.Property));
                        path.ChromaPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.ChromaPath[0].IsChecked.Property));
                        path.PstPtnSizePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.PstPtnSizePath.IsChecked.Property));
                        path.PstPtnBorderPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.PstPtnBorderPath.IsChecked.Property));
                        path.PstPtnColorPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.PstPtnColorPath[0].IsChecked.Property));
                        path.PstPtnWashPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.PstPtnWashPath.IsChecked.Property));
                        path.BLineWashPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.BLineWashPath.IsChecked.Property));
                        path.BLineSetupPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.BLineSetupPath.IsChecked.Property));
                        path.BLineColorPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.BLineColorPath[0].IsChecked.Property));
                        path.MatFillColorPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.MatFillColorPath[0].IsChecked.Property));
                        path.MatFillWashPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.MatFillWashPath.IsChecked.Property));
                        path.ShadowPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.ShadowPath.IsChecked.Property));
                        path.GlowPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.GlowPath.IsChecked.Property));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies only four flags: video proc, opacity, setup and matte fill color element 0. The
        /// other keyer flags on path are left as they are.
        /// </summary>
        private void SetAllSimpleKeyerPathGroupIsCheckedProperty(string meType, MEKeyerPath path)
        {
            try
            {
                switch (meType)
                {
                    case "FullME":
                        // FullME reads the dedicated FullSimpleKeyerPathModel template.
                        path.VideoProcPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullSimpleKeyerPathModel.VideoProcPath.IsChecked.Property));
                        path.OpacityPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullSimpleKeyerPathModel.OpacityPath.IsChecked.Property));
                        path.SetupPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullSimpleKeyerPathModel.SetupPath.IsChecked.Property));
                        path.MatFillColorPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullSimpleKeyerPathModel.MatFillColorPath[0].IsChecked.Property));
                        break;
                    case "HalfME":
                        // HalfME reads HalfKeyerPathModel, the same template the full keyer copy
                        // uses. For a half ME, these four flags therefore get identical values
                        // whichever keyer routine runs.
                        path.VideoProcPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.VideoProcPath.IsChecked.Property));
                        path.OpacityPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.OpacityPath.IsChecked.Property));
                        path.SetupPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.SetupPath.IsChecked.Property));
                        path.MatFillColorPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfKeyerPathModel.MatFillColorPath[0].IsChecked.Property));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies four transition checked flags from the Full or Half transition template. Border,
        /// matte color and matte wash use element 0 only, while TransRampPath is a single member.
        /// </summary>
        private void SetAllTranPathGroupIsCheckedProperty(string meType, METranPath path)
        {
            try
            {
                switch (meType)
                {
                    case "FullME":
                        path.BorderPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTranPathModel.BorderPath[0].IsChecked.Property));
                        path.MatteColorPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTranPathModel.MatteColorPath[0].IsChecked.Property));
                        path.MatteWashPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTranPathModel.MatteWashPath[0].IsChecked.Property));
                        path.TransRampPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTranPathModel.TransRampPath.IsChecked.Property));
                        break;
                    case "HalfME":
                        // HalfME reads HalfTranPathModel for the same four members.
                        path.BorderPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTranPathModel.BorderPath[0].IsChecked.Property));
                        path.MatteColorPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTranPathModel.MatteColorPath[0].IsChecked.Property));
                        path.MatteWashPath[0].SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTranPathModel.MatteWashPath[0].IsChecked.Property));
                        path.TransRampPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTranPathModel.TransRampPath.IsChecked.Property));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies five wipe checked flags from the Full or Half wipe template: aspect or rotate,
        /// position, modulation, splits and pattern mix.
        /// </summary>
        private void SetAllWipePathGroupIsCheckedProperty(string meType, MEWipePath path)
        {
            try
            {
                switch (meType)
                {
                    case "FullME":
                        path.AspectOrRotatePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullWipePathModel.AspectOrRotatePath.IsChecked.Property));
                        path.PosPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullWipePathModel.PosPath.IsChecked.Property));
                        path.ModPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullWipePathModel.ModPath.IsChecked.Property));
                        path.SplitsPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullWipePathModel.SplitsPath.IsChecked.Property));
                        path.PatMixPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullWipePathModel.PatMixPath.IsChecked.Property));
                        break;
                    case "HalfME":
                        // HalfME reads HalfWipePathModel for the same five members. Any other
                        // meType falls to default and changes nothing.
                        path.AspectOrRotatePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfWipePathModel.AspectOrRotatePath.IsChecked.Property));
                        path.PosPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfWipePathModel.PosPath.IsChecked.Property));
                        path.ModPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfWipePathModel.ModPath.IsChecked.Property));
                        path.SplitsPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfWipePathModel.SplitsPath.IsChecked.Property));
                        path.PatMixPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfWipePathModel.PatMixPath.IsChecked.Property));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion
    }
}
