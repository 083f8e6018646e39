/*
 * Copies each transform-path group's checked state from the shared PathControlModel singleton onto
 * a path object passed in, choosing the full or half model by an ME type string.
 * SetAllGlobalTEPathGroupIsCheckedProperty handles the twelve groups of an MEGlobalTEPath, and
 * SetAllTEPathGroupIsCheckedProperty handles the twenty-five groups of an METEPath. Each line
 * reads the model group's IsChecked.Property, turns it into a bool with Convert.ToBoolean, and
 * passes it to SetIsChecked on the same-named group of the target. Groups are written one at a
 * time inside a single try block, so an exception partway through leaves the earlier groups
 * already updated and the rest unchanged. The exception is logged and not rethrown.
 */
using Devices;
using LogNut;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using UIShared;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Interaction logic for EMEMPathControl.xaml
    /// </summary>
    public partial class EMEMPathControl : PageBase
    {
        /// <summary>
        /// Mirrors the model's checked flags onto the global path, group by group, with nothing
        /// read back from path. Both meType and path are used as given. A meType matching neither
        /// case leaves path untouched without any log entry.
        /// </summary>
        private void SetAllGlobalTEPathGroupIsCheckedProperty(string meType, MEGlobalTEPath path)
        {
            // One try wraps the whole switch, so it catches a failure at any single group,
            // including a null path or a value Convert.ToBoolean rejects. Those failures stop the
            // remaining groups from being set.
            try
            {
            // Matching is exact and case-sensitive, so "fullme" or a value with spaces around it
            // selects no case.
            switch (meType)
            {
                // Reads from FullGlobalTEPathModel. The HalfME case below reads the same twelve
                // groups, in the same order, from HalfGlobalTEPathModel.
                case "FullME":
                    // Convert.ToBoolean on an object gives false for null, parses the strings
                    // "True" and "False" in any case, and throws FormatException for any other
                    // string. If Property holds a bool, the value passes through unchanged.
                    path.LocatePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.LocatePath.IsChecked.Property));
                    path.RotatePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.RotatePath.IsChecked.Property));
                    path.SourceSpinXPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.SourceSpinXPath.IsChecked.Property));
                    path.SourceSpinYPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.SourceSpinYPath.IsChecked.Property));
                    path.SourceSpinZPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.SourceSpinZPath.IsChecked.Property));
                    path.TargetSpinXPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.TargetSpinXPath.IsChecked.Property));
                    path.TargetSpinYPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.TargetSpinYPath.IsChecked.Property));
                    path.TargetSpinZPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.TargetSpinZPath.IsChecked.Property));
                    path.AspectPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.AspectPath.IsChecked.Property));
                    path.PerspPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.PerspPath.IsChecked.Property));
                    path.PostXformPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.PostXformPath.IsChecked.Property));
                    // PostXformPath2DPM is the only 2DPM group the global path carries. Any 2DPM
                    // group added to MEGlobalTEPath needs a matching line in both cases.
                    path.PostXformPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullGlobalTEPathModel.PostXformPath2DPM.IsChecked.Property));
                    break;
                // Mirrors the FullME case line for line, changing only the source model. The two
                // cases must keep the same groups so that full and half paths stay in step.
                case "HalfME":
                    path.LocatePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.LocatePath.IsChecked.Property));
                    path.RotatePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.RotatePath.IsChecked.Property));
                    path.SourceSpinXPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.SourceSpinXPath.IsChecked.Property));
                    path.SourceSpinYPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.SourceSpinYPath.IsChecked.Property));
                    path.SourceSpinZPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.SourceSpinZPath.IsChecked.Property));
                    path.TargetSpinXPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.TargetSpinXPath.IsChecked.Property));
                    path.TargetSpinYPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.TargetSpinYPath.IsChecked.Property));
                    path.TargetSpinZPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.TargetSpinZPath.IsChecked.Property));
                    path.AspectPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.AspectPath.IsChecked.Property));
                    path.PerspPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.PerspPath.IsChecked.Property));
                    path.PostXformPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.PostXformPath.IsChecked.Property));
                    path.PostXformPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfGlobalTEPathModel.PostXformPath2DPM.IsChecked.Property));
                    break;

            }
            }
            catch (Exception ex)
            {
                // Logging here is the only sign of a failed copy, and the caller gets no result to
                // check. The target path may be left with some groups set from the model and
                // others still holding their earlier state.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Does the same job as the global variant, but for the larger METEPath group set. The
        /// per-TE models are FullTEPathModel and HalfTEPathModel, not the global ones.
        /// </summary>
        private void SetAllTEPathGroupIsCheckedProperty(string meType, METEPath path)
        {
            // Same error handling as the global method. One bad group stops every group after it
            // in the list, so in a partial failure the order of the lines decides which groups get
            // updated.
            try
            {
            // Only "FullME" and "HalfME" do anything. Any other string, including an empty one or
            // null, drops through the switch and leaves path as it was.
            switch (meType)
            {
                // Reads all twenty-five groups from FullTEPathModel. Each group on path is paired
                // with the model group of the same name, so a group missing from either type stops
                // the build rather than failing at run time.
                case "FullME":
                    path.LocatePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.LocatePath.IsChecked.Property));
                    path.RotatePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.RotatePath.IsChecked.Property));
                    path.SourceSpinXPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.SourceSpinXPath.IsChecked.Property));
                    path.SourceSpinYPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.SourceSpinYPath.IsChecked.Property));
                    path.SourceSpinZPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.SourceSpinZPath.IsChecked.Property));
                    // SkewPath exists only on the per-TE path and has no counterpart in the global
                    // method.
                    path.SkewPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.SkewPath.IsChecked.Property));
                    path.TargetSpinXPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.TargetSpinXPath.IsChecked.Property));
                    path.TargetSpinYPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.TargetSpinYPath.IsChecked.Property));
                    path.TargetSpinZPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.TargetSpinZPath.IsChecked.Property));
                    path.AspectPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.AspectPath.IsChecked.Property));
                    path.PerspPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.PerspPath.IsChecked.Property));
                    path.PostXformPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.PostXformPath.IsChecked.Property));
                    // CropPath, CornerPath, InterpPath, ShadowPath, KurlPath and SplitMirrorsPath
                    // are per-TE groups that the global path does not have.
                    path.CropPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.CropPath.IsChecked.Property));
                    path.CornerPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.CornerPath.IsChecked.Property));
                    path.InterpPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.InterpPath.IsChecked.Property));
                    path.ShadowPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.ShadowPath.IsChecked.Property));
                    path.KurlPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.KurlPath.IsChecked.Property));
                    path.SplitMirrorsPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.SplitMirrorsPath.IsChecked.Property));
                    // The 2DPM groups start here. Per-TE paths carry seven of them, while the
                    // global path carries only PostXformPath2DPM.
                    path.AspectPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.AspectPath2DPM.IsChecked.Property));
                    path.PostXformPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.PostXformPath2DPM.IsChecked.Property));
                    path.RotatePath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.RotatePath2DPM.IsChecked.Property));
                    path.PerspPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.PerspPath2DPM.IsChecked.Property));
                    path.CropPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.CropPath2DPM.IsChecked.Property));
                    path.BorderPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.BorderPath2DPM.IsChecked.Property));
                    path.EdgePinPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.FullTEPathModel.EdgePinPath2DPM.IsChecked.Property));
                    break;
                // Same twenty-five groups in the same order, read from HalfTEPathModel. If a group
                // is added to or removed from FullME, this case needs the same change.
                case "HalfME":
                    path.LocatePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.LocatePath.IsChecked.Property));
                    path.RotatePath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.RotatePath.IsChecked.Property));
                    path.SourceSpinXPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.SourceSpinXPath.IsChecked.Property));
                    path.SourceSpinYPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.SourceSpinYPath.IsChecked.Property));
                    path.SourceSpinZPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.SourceSpinZPath.IsChecked.Property));
                    path.SkewPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.SkewPath.IsChecked.Property));
                    path.TargetSpinXPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.TargetSpinXPath.IsChecked.Property));
                    path.TargetSpinYPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.TargetSpinYPath.IsChecked.Property));
                    path.TargetSpinZPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.TargetSpinZPath.IsChecked.Property));
                    path.AspectPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.AspectPath.IsChecked.Property));
                    path.PerspPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.PerspPath.IsChecked.Property));
                    path.PostXformPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.PostXformPath.IsChecked.Property));
                    path.CropPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.CropPath.IsChecked.Property));
                    path.CornerPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.CornerPath.IsChecked.Property));
                    path.InterpPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.InterpPath.IsChecked.Property));
                    path.ShadowPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.ShadowPath.IsChecked.Property));
                    path.KurlPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.KurlPath.IsChecked.Property));
                    path.SplitMirrorsPath.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.SplitMirrorsPath.IsChecked.Property));
                    path.AspectPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.AspectPath2DPM.IsChecked.Property));
                    path.PostXformPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.PostXformPath2DPM.IsChecked.Property));
                    path.RotatePath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.RotatePath2DPM.IsChecked.Property));
                    path.PerspPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.PerspPath2DPM.IsChecked.Property));
                    path.CropPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.CropPath2DPM.IsChecked.Property));
                    path.BorderPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.BorderPath2DPM.IsChecked.Property));
                    path.EdgePinPath2DPM.SetIsChecked(Convert.ToBoolean(PathControlModel.Instance.HalfTEPathModel.EdgePinPath2DPM.IsChecked.Property));
                    break;

            }
            }
            catch (Exception ex)
            {
                // Swallows the exception after logging it, so the caller goes on as if the copy
                // had succeeded.
                LogManager.LogException(ex);
            }
        }

    }
}
