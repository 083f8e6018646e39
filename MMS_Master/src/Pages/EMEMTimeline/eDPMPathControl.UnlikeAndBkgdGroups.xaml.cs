/*
 * Takes one selector and one value and passes them, together with the matching member of many
 * animation sub-paths, to SetPathProperty. SetSubLevelUnlikeGroup walks the keyer, wipe, global TE
 * and TE groups of every checked eDPM in SystemResources.Frame. SetBkgdGroup walks the color and
 * wash groups of the first background generator. In both methods the IsChecked flags are the only
 * filter, so the current check state on screen decides how far one edit reaches. Both use the same
 * switch: Hold, Tension, Continuity and Bias pick that member, and any other selector goes to
 * Type. Neither returns a result; an exception is logged through LogNut and cuts the remaining
 * calls short.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using LogNut;
using Devices;

namespace MMS_Master.Pages.EMEMTimeline
{
    using eDPM = Devices.eDPM;

    /// <summary>
    /// Interaction logic for eDPMPathControl.xaml
    /// </summary>
    public partial class eDPMPathControl : PageBase
    {

        
        /// <summary>
        /// Applies one selector/value pair to every checked sub-path under every checked eDPM. For
        /// each eDPM it runs four independent loops in a fixed order: keyer paths, then wipe paths,
        /// then global TE paths, then TE paths. Each loop tests its own items' IsChecked flags and,
        /// for each checked item, calls SetPathProperty once per sub-path. The member passed is the
        /// one named by the selector, or Type for any selector outside Hold, Tension, Continuity
        /// and Bias. The path and value arguments go to SetPathProperty unchanged on every call.
        /// </summary>
        private void SetSubLevelUnlikeGroup(Path path, object value)
        {
            // One try block covers all four loops of all eDPMs. If any call throws, the rest of
            // the walk is abandoned. Calls already made before the failure are not rolled back, so
            // the model can be left partly updated.
            try
            {
                // Walks every eDPM in the frame, in collection order. When nothing is checked, the
                // method finishes without a single SetPathProperty call.
                foreach (eDPM tEDPM in SystemResources.Frame.EDPM)
                {
                    // The eDPM's own flag gates all four groups below. Sub-paths that are checked
                    // under an unchecked eDPM get nothing. Convert.ToBoolean reads a null value as
                    // false. A value it cannot turn into a boolean throws, and that throw lands in
                    // the catch at the end.
                    if (Convert.ToBoolean(tEDPM.IsChecked.Property) == true)
                    {
                        // Keyer paths come first. This loop does not stop early: every checked
                        // keyer path is handled, not just the first one found.
                        foreach (eDPMKeyerPath tEdpmKeyerPath in tEDPM.eDPMKeyerPath)
                        {
                            // A keyer path is handled only when its own flag is set as well. This
                            // is the second of two required checks, after the eDPM's flag.
                            if (Convert.ToBoolean(tEdpmKeyerPath.IsChecked.Property) == true)
                            {
                                // Picks which member of each sub-path is handed on. All five arms
                                // list the same twelve fixed sub-paths and the same three nested
                                // collections, in the same order. A sub-path added to or removed
                                // from one arm has to be matched in the other four, or that
                                // sub-path will respond to some selectors and not others.
                                switch (path)
                                {
                                    // A checked keyer path gets twelve fixed calls plus one call
                                    // per mask, chroma and fill-color entry. Example: with 2
                                    // masks, 1 chroma and 2 fill colors, selector Hold gives 12 +
                                    // 2 + 1 + 2 = 17 calls, each passing that sub-path's Hold
                                    // member.
                                    case Path.Hold:

                                        SetPathProperty(tEdpmKeyerPath.VideoProcPath.Hold, path, value);
                                        SetPathProperty(tEdpmKeyerPath.KeyerWipePath.Hold, path, value);
                                        SetPathProperty(tEdpmKeyerPath.KeyerWipe2Path.Hold, path, value);
                                        SetPathProperty(tEdpmKeyerPath.BoxGenPath.Hold, path, value);
                                        // Every mask entry gets the value. The entries' own state
                                        // is not tested here; only the parent keyer path's flag
                                        // gates them. An empty mask collection just adds no calls.
                                        foreach (eDPMKeyerPath.MaskSetup tMask in tEdpmKeyerPath.MaskSetupPath)
                                        SetPathProperty(tMask.Hold, path, value);
                                        SetPathProperty(tEdpmKeyerPath.OpacityPath.Hold, path, value);
                                        SetPathProperty(tEdpmKeyerPath.SetupPath.Hold, path, value);
                                        // Chroma entries follow the same rule as masks: all of
                                        // them, no per-entry check, and none when the collection
                                        // is empty.
                                        foreach (eDPMKeyerPath.Chroma tChroma in tEdpmKeyerPath.ChromaPath)
                                        SetPathProperty(tChroma.Hold, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnSizePath.Hold, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnBorderPath.Hold, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnWashPath.Hold, path, value);
                                        // Fill-color entries follow the same rule: every entry is
                                        // passed, and only the keyer path's flag is tested.
                                        foreach (eDPMKeyerPath.MatFillColor tMFill in tEdpmKeyerPath.MatFillColorPath)
                                        SetPathProperty(tMFill.Hold, path, value);
                                        SetPathProperty(tEdpmKeyerPath.MatFillWashPath.Hold, path, value);
                                        SetPathProperty(tEdpmKeyerPath.ShadowPath.Hold, path, value);
                                        SetPathProperty(tEdpmKeyerPath.GlowPath.Hold, path, value);

                                        break;

                                    // Same sub-paths, nested collections and order as the Hold
                                    // arm, but each call passes the Tension member.
                                    case Path.Tension:

                                        SetPathProperty(tEdpmKeyerPath.VideoProcPath.Tension, path, value);
                                        SetPathProperty(tEdpmKeyerPath.KeyerWipePath.Tension, path, value);
                                        SetPathProperty(tEdpmKeyerPath.KeyerWipe2Path.Tension, path, value);
                                        SetPathProperty(tEdpmKeyerPath.BoxGenPath.Tension, path, value);
                                        foreach (eDPMKeyerPath.MaskSetup tMask in tEdpmKeyerPath.MaskSetupPath)
                                        SetPathProperty(tMask.Tension, path, value);
                                        SetPathProperty(tEdpmKeyerPath.OpacityPath.Tension, path, value);
                                        SetPathProperty(tEdpmKeyerPath.SetupPath.Tension, path, value);
                                        foreach (eDPMKeyerPath.Chroma tChroma in tEdpmKeyerPath.ChromaPath)
                                        SetPathProperty(tChroma.Tension, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnSizePath.Tension, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnBorderPath.Tension, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnWashPath.Tension, path, value);
                                        foreach (eDPMKeyerPath.MatFillColor tMFill in tEdpmKeyerPath.MatFillColorPath)
                                            SetPathProperty(tMFill.Tension, path, value);
                                        SetPathProperty(tEdpmKeyerPath.MatFillWashPath.Tension, path, value);
                                        SetPathProperty(tEdpmKeyerPath.ShadowPath.Tension, path, value);
                                        SetPathProperty(tEdpmKeyerPath.GlowPath.Tension, path, value);

                                        break;

                                    // Same layout as the Hold arm, passing each sub-path's
                                    // Continuity member.
                                    case Path.Continuity:

                                        SetPathProperty(tEdpmKeyerPath.VideoProcPath.Continuity, path, value);
                                        SetPathProperty(tEdpmKeyerPath.KeyerWipePath.Continuity, path, value);
                                        SetPathProperty(tEdpmKeyerPath.KeyerWipe2Path.Continuity, path, value);
                                        SetPathProperty(tEdpmKeyerPath.BoxGenPath.Continuity, path, value);
                                        foreach (eDPMKeyerPath.MaskSetup tMask in tEdpmKeyerPath.MaskSetupPath)
                                        SetPathProperty(tMask.Continuity, path, value);
                                        SetPathProperty(tEdpmKeyerPath.OpacityPath.Continuity, path, value);
                                        SetPathProperty(tEdpmKeyerPath.SetupPath.Continuity, path, value);
                                        foreach (eDPMKeyerPath.Chroma tChroma in tEdpmKeyerPath.ChromaPath)
                                        SetPathProperty(tChroma.Continuity, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnSizePath.Continuity, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnBorderPath.Continuity, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnWashPath.Continuity, path, value);
                                        foreach (eDPMKeyerPath.MatFillColor tMFill in tEdpmKeyerPath.MatFillColorPath)
                                        SetPathProperty(tMFill.Continuity, path, value);
                                        SetPathProperty(tEdpmKeyerPath.MatFillWashPath.Continuity, path, value);
                                        SetPathProperty(tEdpmKeyerPath.ShadowPath.Continuity, path, value);
                                        SetPathProperty(tEdpmKeyerPath.GlowPath.Continuity, path, value);

                                        break;

                                    // Same layout as the Hold arm, passing each sub-path's Bias
                                    // member.
                                    case Path.Bias:

                                        SetPathProperty(tEdpmKeyerPath.VideoProcPath.Bias, path, value);
                                        SetPathProperty(tEdpmKeyerPath.KeyerWipePath.Bias, path, value);
                                        SetPathProperty(tEdpmKeyerPath.KeyerWipe2Path.Bias, path, value);
                                        SetPathProperty(tEdpmKeyerPath.BoxGenPath.Bias, path, value);
                                        foreach (eDPMKeyerPath.MaskSetup tMask in tEdpmKeyerPath.MaskSetupPath)
                                        SetPathProperty(tMask.Bias, path, value);
                                        SetPathProperty(tEdpmKeyerPath.OpacityPath.Bias, path, value);
                                        SetPathProperty(tEdpmKeyerPath.SetupPath.Bias, path, value);
                                        foreach (eDPMKeyerPath.Chroma tChroma in tEdpmKeyerPath.ChromaPath)
                                        SetPathProperty(tChroma.Bias, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnSizePath.Bias, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnBorderPath.Bias, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnWashPath.Bias, path, value);
                                        foreach (eDPMKeyerPath.MatFillColor tMFill in tEdpmKeyerPath.MatFillColorPath)
                                        SetPathProperty(tMFill.Bias, path, value);
                                        SetPathProperty(tEdpmKeyerPath.MatFillWashPath.Bias, path, value);
                                        SetPathProperty(tEdpmKeyerPath.ShadowPath.Bias, path, value);
                                        SetPathProperty(tEdpmKeyerPath.GlowPath.Bias, path, value);

                                        break;


                                    // Any selector other than the four named cases ends up here
                                    // and passes each sub-path's Type member. That includes values
                                    // added to the selector later that have no case of their own.
                                    default:

                                        SetPathProperty(tEdpmKeyerPath.VideoProcPath.Type, path, value);
                                        SetPathProperty(tEdpmKeyerPath.KeyerWipePath.Type, path, value);
                                        SetPathProperty(tEdpmKeyerPath.KeyerWipe2Path.Type, path, value);
                                        SetPathProperty(tEdpmKeyerPath.BoxGenPath.Type, path, value);
                                        foreach (eDPMKeyerPath.MaskSetup tMask in tEdpmKeyerPath.MaskSetupPath)
                                        SetPathProperty(tMask.Type, path, value);
                                        SetPathProperty(tEdpmKeyerPath.OpacityPath.Type, path, value);
                                        SetPathProperty(tEdpmKeyerPath.SetupPath.Type, path, value);
                                        foreach (eDPMKeyerPath.Chroma tChroma in tEdpmKeyerPath.ChromaPath)
                                        SetPathProperty(tChroma.Type, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnSizePath.Type, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnBorderPath.Type, path, value);
                                        SetPathProperty(tEdpmKeyerPath.PstPtnWashPath.Type, path, value);
                                        foreach (eDPMKeyerPath.MatFillColor tMFill in tEdpmKeyerPath.MatFillColorPath)
                                        SetPathProperty(tMFill.Type, path, value);
                                        SetPathProperty(tEdpmKeyerPath.MatFillWashPath.Type, path, value);
                                        SetPathProperty(tEdpmKeyerPath.ShadowPath.Type, path, value);
                                        SetPathProperty(tEdpmKeyerPath.GlowPath.Type, path, value);

                                        break;
                                }

                            }
                        }

                        // Wipe paths are handled after all keyer paths of the same eDPM. This loop
                        // runs whether or not any keyer path was checked, because the groups do
                        // not depend on one another.
                        foreach (MEWipePath tMEWipePath in tEDPM.WipePath)
                        {
                            // Each wipe path carries its own flag. Checking one wipe path does not
                            // pull in its siblings.
                            if (Convert.ToBoolean(tMEWipePath.IsChecked.Property) == true)
                            {
                                // A checked wipe path has five sub-paths, so it gets five calls.
                                // Example: two checked wipe paths with selector Tension give 2 × 5
                                // = 10 calls, each passing a Tension member.
                                switch (path)
                                {
                                    // Passes the Hold member of each of the five wipe sub-paths,
                                    // in the same order as the other arms.
                                    case Path.Hold:

                                        SetPathProperty(tMEWipePath.AspectOrRotatePath.Hold, path, value);
                                        SetPathProperty(tMEWipePath.PosPath.Hold, path, value);
                                        SetPathProperty(tMEWipePath.ModPath.Hold, path, value);
                                        SetPathProperty(tMEWipePath.SplitsPath.Hold, path, value);
                                        SetPathProperty(tMEWipePath.PatMixPath.Hold, path, value);

                                        break;

                                    case Path.Tension:

                                        SetPathProperty(tMEWipePath.AspectOrRotatePath.Tension, path, value);
                                        SetPathProperty(tMEWipePath.PosPath.Tension, path, value);
                                        SetPathProperty(tMEWipePath.ModPath.Tension, path, value);
                                        SetPathProperty(tMEWipePath.SplitsPath.Tension, path, value);
                                        SetPathProperty(tMEWipePath.PatMixPath.Tension, path, value);

                                        break;
                                    case Path.Continuity:

                                        SetPathProperty(tMEWipePath.AspectOrRotatePath.Continuity, path, value);
                                        SetPathProperty(tMEWipePath.PosPath.Continuity, path, value);
                                        SetPathProperty(tMEWipePath.ModPath.Continuity, path, value);
                                        SetPathProperty(tMEWipePath.SplitsPath.Continuity, path, value);
                                        SetPathProperty(tMEWipePath.PatMixPath.Continuity, path, value);

                                        break;
                                    case Path.Bias:

                                        SetPathProperty(tMEWipePath.AspectOrRotatePath.Bias, path, value);
                                        SetPathProperty(tMEWipePath.PosPath.Bias, path, value);
                                        SetPathProperty(tMEWipePath.ModPath.Bias, path, value);
                                        SetPathProperty(tMEWipePath.SplitsPath.Bias, path, value);
                                        SetPathProperty(tMEWipePath.PatMixPath.Bias, path, value);

                                        break;
                                    // Any selector other than the four named ones passes the Type
                                    // member of the five wipe sub-paths.
                                    default:

                                        SetPathProperty(tMEWipePath.AspectOrRotatePath.Type, path, value);
                                        SetPathProperty(tMEWipePath.PosPath.Type, path, value);
                                        SetPathProperty(tMEWipePath.ModPath.Type, path, value);
                                        SetPathProperty(tMEWipePath.SplitsPath.Type, path, value);
                                        SetPathProperty(tMEWipePath.PatMixPath.Type, path, value);

                                        break;

                                }
                            }
                        }

                        // Global TE paths come third within the same eDPM. Like the other groups,
                        // this loop is gated only by the eDPM's flag and each item's own flag.
                        foreach (MEGlobalTEPath tMEGlobalTEPath in tEDPM.GlobalTEPath)
                        {
                            if (Convert.ToBoolean(tMEGlobalTEPath.IsChecked.Property) == true)
                            {
                                // A checked global TE path gets twelve calls. Both PostXformPath
                                // and PostXformPath2DPM are passed, so both are reached whatever
                                // the selector.
                                switch (path)
                                {
                                    // Passes the Hold member of all twelve global TE sub-paths.
                                    // The other four arms list the same twelve in the same order.
                                    case Path.Hold:

                                        SetPathProperty(tMEGlobalTEPath.LocatePath.Hold, path, value);
                                        SetPathProperty(tMEGlobalTEPath.RotatePath.Hold, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinXPath.Hold, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinYPath.Hold, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinZPath.Hold, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinXPath.Hold, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinYPath.Hold, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinZPath.Hold, path, value);
                                        SetPathProperty(tMEGlobalTEPath.AspectPath.Hold, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PerspPath.Hold, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PostXformPath.Hold, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PostXformPath2DPM.Hold, path, value);

                                        break;

                                    case Path.Tension:

                                        SetPathProperty(tMEGlobalTEPath.LocatePath.Tension, path, value);
                                        SetPathProperty(tMEGlobalTEPath.RotatePath.Tension, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinXPath.Tension, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinYPath.Tension, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinZPath.Tension, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinXPath.Tension, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinYPath.Tension, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinZPath.Tension, path, value);
                                        SetPathProperty(tMEGlobalTEPath.AspectPath.Tension, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PerspPath.Tension, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PostXformPath.Tension, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PostXformPath2DPM.Tension, path, value);

                                        break;

                                    case Path.Continuity:

                                        SetPathProperty(tMEGlobalTEPath.LocatePath.Continuity, path, value);
                                        SetPathProperty(tMEGlobalTEPath.RotatePath.Continuity, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinXPath.Continuity, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinYPath.Continuity, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinZPath.Continuity, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinXPath.Continuity, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinYPath.Continuity, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinZPath.Continuity, path, value);
                                        SetPathProperty(tMEGlobalTEPath.AspectPath.Continuity, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PerspPath.Continuity, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PostXformPath.Continuity, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PostXformPath2DPM.Continuity, path, value);

                                        break;
                                    case Path.Bias:

                                        SetPathProperty(tMEGlobalTEPath.LocatePath.Bias, path, value);
                                        SetPathProperty(tMEGlobalTEPath.RotatePath.Bias, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinXPath.Bias, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinYPath.Bias, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinZPath.Bias, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinXPath.Bias, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinYPath.Bias, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinZPath.Bias, path, value);
                                        SetPathProperty(tMEGlobalTEPath.AspectPath.Bias, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PerspPath.Bias, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PostXformPath.Bias, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PostXformPath2DPM.Bias, path, value);

                                        break;
                                    // Any unmatched selector passes the Type member of each of the
                                    // twelve global TE sub-paths.
                                    default:

                                        SetPathProperty(tMEGlobalTEPath.LocatePath.Type, path, value);
                                        SetPathProperty(tMEGlobalTEPath.RotatePath.Type, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinXPath.Type, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinYPath.Type, path, value);
                                        SetPathProperty(tMEGlobalTEPath.SourceSpinZPath.Type, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinXPath.Type, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinYPath.Type, path, value);
                                        SetPathProperty(tMEGlobalTEPath.TargetSpinZPath.Type, path, value);
                                        SetPathProperty(tMEGlobalTEPath.AspectPath.Type, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PerspPath.Type, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PostXformPath.Type, path, value);
                                        SetPathProperty(tMEGlobalTEPath.PostXformPath2DPM.Type, path, value);

                                        break;
                                }

                            }


                        }

                        // TE paths are the last group for each eDPM. After this loop the walk
                        // moves on to the next eDPM in the frame.
                        foreach (METEPath tMETEPath in tEDPM.TEPath)
                        {
                            if (Convert.ToBoolean(tMETEPath.IsChecked.Property) == true)
                            {
                                // A checked TE path gets twenty-five calls. That is eight locate,
                                // rotate and spin sub-paths, ten more such as skew, crop, corner
                                // and kurl, and seven 2DPM sub-paths. All of them are passed
                                // together, with no choice made between the 2DPM set and the
                                // others.
                                switch (path)
                                {
                                    // Passes the Hold member of all twenty-five TE sub-paths. This
                                    // list is longer than the global TE list and includes skew,
                                    // crop, corner, interp, shadow, kurl and split-mirror
                                    // sub-paths that the global group does not have.
                                    case Path.Hold:

                                        SetPathProperty(tMETEPath.LocatePath.Hold, path, value);
                                        SetPathProperty(tMETEPath.RotatePath.Hold, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinXPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinYPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinZPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinXPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinYPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinZPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.SkewPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.AspectPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.PerspPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.PostXformPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.CropPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.CornerPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.InterpPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.ShadowPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.KurlPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.SplitMirrorsPath.Hold, path, value);
                                        SetPathProperty(tMETEPath.AspectPath2DPM.Hold, path, value);
                                        SetPathProperty(tMETEPath.RotatePath2DPM.Hold, path, value);
                                        SetPathProperty(tMETEPath.PerspPath2DPM.Hold, path, value);
                                        SetPathProperty(tMETEPath.BorderPath2DPM.Hold, path, value);
                                        SetPathProperty(tMETEPath.CropPath2DPM.Hold, path, value);
                                        SetPathProperty(tMETEPath.EdgePinPath2DPM.Hold, path, value);
                                        SetPathProperty(tMETEPath.PostXformPath2DPM.Hold, path, value);

                                        break;

                                    // Same twenty-five sub-paths in the same order, passing each
                                    // Tension member.
                                    case Path.Tension:

                                        SetPathProperty(tMETEPath.LocatePath.Tension, path, value);
                                        SetPathProperty(tMETEPath.RotatePath.Tension, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinXPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinYPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinZPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinXPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinYPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinZPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.SkewPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.AspectPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.PerspPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.PostXformPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.CropPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.CornerPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.InterpPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.ShadowPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.KurlPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.SplitMirrorsPath.Tension, path, value);
                                        SetPathProperty(tMETEPath.AspectPath2DPM.Tension, path, value);
                                        SetPathProperty(tMETEPath.RotatePath2DPM.Tension, path, value);
                                        SetPathProperty(tMETEPath.PerspPath2DPM.Tension, path, value);
                                        SetPathProperty(tMETEPath.BorderPath2DPM.Tension, path, value);
                                        SetPathProperty(tMETEPath.CropPath2DPM.Tension, path, value);
                                        SetPathProperty(tMETEPath.EdgePinPath2DPM.Tension, path, value);
                                        SetPathProperty(tMETEPath.PostXformPath2DPM.Tension, path, value);

                                        break;
                                    // Same twenty-five sub-paths, passing each Continuity member.
                                    case Path.Continuity:

                                        SetPathProperty(tMETEPath.LocatePath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.RotatePath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinXPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinYPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinZPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinXPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinYPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinZPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.SkewPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.AspectPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.PerspPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.PostXformPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.CropPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.CornerPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.InterpPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.ShadowPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.KurlPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.SplitMirrorsPath.Continuity, path, value);
                                        SetPathProperty(tMETEPath.AspectPath2DPM.Continuity, path, value);
                                        SetPathProperty(tMETEPath.RotatePath2DPM.Continuity, path, value);
                                        SetPathProperty(tMETEPath.PerspPath2DPM.Continuity, path, value);
                                        SetPathProperty(tMETEPath.BorderPath2DPM.Continuity, path, value);
                                        SetPathProperty(tMETEPath.CropPath2DPM.Continuity, path, value);
                                        SetPathProperty(tMETEPath.EdgePinPath2DPM.Continuity, path, value);
                                        SetPathProperty(tMETEPath.PostXformPath2DPM.Continuity, path, value);

                                        break;
                                    // Same twenty-five sub-paths, passing each Bias member.
                                    case Path.Bias:

                                        SetPathProperty(tMETEPath.LocatePath.Bias, path, value);
                                        SetPathProperty(tMETEPath.RotatePath.Bias, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinXPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinYPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinZPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinXPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinYPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinZPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.SkewPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.AspectPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.PerspPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.PostXformPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.CropPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.CornerPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.InterpPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.ShadowPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.KurlPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.SplitMirrorsPath.Bias, path, value);
                                        SetPathProperty(tMETEPath.AspectPath2DPM.Bias, path, value);
                                        SetPathProperty(tMETEPath.RotatePath2DPM.Bias, path, value);
                                        SetPathProperty(tMETEPath.PerspPath2DPM.Bias, path, value);
                                        SetPathProperty(tMETEPath.BorderPath2DPM.Bias, path, value);
                                        SetPathProperty(tMETEPath.CropPath2DPM.Bias, path, value);
                                        SetPathProperty(tMETEPath.EdgePinPath2DPM.Bias, path, value);
                                        SetPathProperty(tMETEPath.PostXformPath2DPM.Bias, path, value);

                                        break;
                                    // Any unmatched selector passes the Type member of each of the
                                    // twenty-five TE sub-paths.
                                    default:

                                        SetPathProperty(tMETEPath.LocatePath.Type, path, value);
                                        SetPathProperty(tMETEPath.RotatePath.Type, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinXPath.Type, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinYPath.Type, path, value);
                                        SetPathProperty(tMETEPath.SourceSpinZPath.Type, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinXPath.Type, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinYPath.Type, path, value);
                                        SetPathProperty(tMETEPath.TargetSpinZPath.Type, path, value);
                                        SetPathProperty(tMETEPath.SkewPath.Type, path, value);
                                        SetPathProperty(tMETEPath.AspectPath.Type, path, value);
                                        SetPathProperty(tMETEPath.PerspPath.Type, path, value);
                                        SetPathProperty(tMETEPath.PostXformPath.Type, path, value);
                                        SetPathProperty(tMETEPath.CropPath.Type, path, value);
                                        SetPathProperty(tMETEPath.CornerPath.Type, path, value);
                                        SetPathProperty(tMETEPath.InterpPath.Type, path, value);
                                        SetPathProperty(tMETEPath.ShadowPath.Type, path, value);
                                        SetPathProperty(tMETEPath.KurlPath.Type, path, value);
                                        SetPathProperty(tMETEPath.SplitMirrorsPath.Type, path, value);
                                        SetPathProperty(tMETEPath.AspectPath2DPM.Type, path, value);
                                        SetPathProperty(tMETEPath.RotatePath2DPM.Type, path, value);
                                        SetPathProperty(tMETEPath.PerspPath2DPM.Type, path, value);
                                        SetPathProperty(tMETEPath.BorderPath2DPM.Type, path, value);
                                        SetPathProperty(tMETEPath.CropPath2DPM.Type, path, value);
                                        SetPathProperty(tMETEPath.EdgePinPath2DPM.Type, path, value);
                                        SetPathProperty(tMETEPath.PostXformPath2DPM.Type, path, value);

                                        break;
                                }

                            }


                        }

                    }

                }

            }
            catch (Exception exc)
            {
                // The exception is logged and not rethrown. The caller gets no signal that the
                // walk stopped, and any calls made before the throw stay in effect.
                LogNut.LogManager.LogException(exc);
            }


        }


        /// <summary>
        /// Applies one selector/value pair to the background color and wash groups of the first
        /// background generator. There are no per-element checks: the first element's flag in each
        /// collection decides whether the whole collection gets the value. The color and wash
        /// blocks are tested separately, so one call can reach both, either one, or neither.
        /// </summary>
        private void SetBkgdGroup(Path path, object value)
        {

            // Covers every lookup below. That includes the index lookups, which can fail before
            // any SetPathProperty call has been made.
            try
            {
                // Only the first generator is read; any further generators in the collection are
                // never visited. If the collection has no first element and the lookup throws, as
                // arrays and lists do, the catch logs the exception and nothing is applied.
                eDPMBkgdGen tBkgd = SystemResources.Frame.EdpmBckgdGen[0];
                // The generator's flag gates both the color block and the wash block.
                // Convert.ToBoolean reads a null value as false.
                if (Convert.ToBoolean(tBkgd.IsChecked.Property) == true)
                {
                    // The flag of the first color entry stands for the whole color collection.
                    // When it is set, every color entry below gets the value, whatever the other
                    // entries' own flags say. An empty color collection makes this index lookup
                    // fail, which goes to the catch and skips the wash block too.
                    if (Convert.ToBoolean(tBkgd.BkgdColorPath[0].IsChecked.Property) == true)
                    {
                        // Chooses the member once; the loop inside the chosen arm then passes that
                        // member for every color entry.
                        switch (path)
                        {
                            case Path.Hold:

                                // Example: with three color entries, the first one checked, and
                                // selector Hold, this loop makes three calls, one per entry's Hold
                                // member.
                                foreach (eDPMBkgdGen.BkgdColor tColor in tBkgd.BkgdColorPath)
                                {
                                    SetPathProperty(tColor.Hold, path, value);
                                }

                                break;

                            case Path.Tension:

                                // Same walk over every color entry, passing each Tension member.
                                foreach (eDPMBkgdGen.BkgdColor tColor in tBkgd.BkgdColorPath)
                                {
                                    SetPathProperty(tColor.Tension, path, value);
                                }

                                break;
                            case Path.Continuity:

                                // Same walk over every color entry, passing each Continuity
                                // member.
                                foreach (eDPMBkgdGen.BkgdColor tColor in tBkgd.BkgdColorPath)
                                {
                                    SetPathProperty(tColor.Continuity, path, value);
                                }

                                break;
                            case Path.Bias:

                                // Same walk over every color entry, passing each Bias member.
                                foreach (eDPMBkgdGen.BkgdColor tColor in tBkgd.BkgdColorPath)
                                {
                                    SetPathProperty(tColor.Bias, path, value);
                                }

                                break;
                            // Any selector other than the four named ones passes the Type member
                            // of every color entry.
                            default:

                                foreach (eDPMBkgdGen.BkgdColor tColor in tBkgd.BkgdColorPath)
                                {
                                    SetPathProperty(tColor.Type, path, value);
                                }

                                break;

                        }


                    }

                    // Tested whether or not the color block ran, so wash can be updated while
                    // color is left alone. Example: three colors and two washes, first color
                    // checked, first wash unchecked, selector Bias: three calls, all on color
                    // entries. The first wash entry's flag gates every wash entry, the same way
                    // color works.
                    if (Convert.ToBoolean(tBkgd.BkgdWashPath[0].IsChecked.Property) == true)
                    {
                        switch (path)
                        {
                            case Path.Hold:

                                // Every wash entry gets the value once the first wash entry is
                                // checked, regardless of the other entries' own flags.
                                foreach (eDPMBkgdGen.BkgdWash tWash in tBkgd.BkgdWashPath)
                                {
                                    SetPathProperty(tWash.Hold, path, value);
                                }

                                break;
                            case Path.Tension:

                                // Same walk over every wash entry, passing each Tension member.
                                foreach (eDPMBkgdGen.BkgdWash tWash in tBkgd.BkgdWashPath)
                                {
                                    SetPathProperty(tWash.Tension, path, value);
                                }

                                break;
                            case Path.Continuity:

                                // Same walk over every wash entry, passing each Continuity member.
                                foreach (eDPMBkgdGen.BkgdWash tWash in tBkgd.BkgdWashPath)
                                {
                                    SetPathProperty(tWash.Continuity, path, value);
                                }

                                break;
                            case Path.Bias:


                                // Same walk over every wash entry, passing each Bias member.
                                foreach (eDPMBkgdGen.BkgdWash tWash in tBkgd.BkgdWashPath)
                                {
                                    SetPathProperty(tWash.Bias, path, value);
                                }

                                break;
                            default:

                                // Any unmatched selector passes the Type member of every wash
                                // entry.
                                foreach (eDPMBkgdGen.BkgdWash tWash in tBkgd.BkgdWashPath)
                                {
                                    SetPathProperty(tWash.Type, path, value);
                                }

                                break;

                        }

                    }


                }

            }
            catch (Exception exc)
            {
                // As in the keyer method, the exception is logged and swallowed. A failure inside
                // the wash loop leaves any color updates already made in place.
                LogNut.LogManager.LogException(exc);
            }


        }
    }
}
