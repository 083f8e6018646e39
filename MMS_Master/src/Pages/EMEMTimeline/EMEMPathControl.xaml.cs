/*
 * Turns a button tag string into one path object inside a mix-effect model and flips that path's
 * checked state with ChangeIsChecked, passing its bool result back. UpdateMEModelIsChecked works
 * at the top level: it picks a path family (ABU, keyer, transition, wipe, global TE or TE) and an
 * index into that family's list. Each of the other methods picks a named sub-path inside one path
 * object of a single family. Tags are matched with substring Contains tests run in order, so the
 * first hit wins and the order matters wherever one tag name is contained in another. An unmatched
 * tag returns false, and so does any exception, which is logged first; all state lives on the
 * model objects passed in.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Devices;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    public partial class EMEMPathControl
    {

        #region Private Methods

        /// <summary>
        /// Converting TAG to find exact path and send back Uncheck the corresponding
        /// </summary>
        /// <param name="meModel">MixEffect class</param>
        /// <param name="tag">PathControlButton Tag</param>
        private bool UpdateMEModelIsChecked(MixEffectBase meModel, string tag)
        {
            // Exceptions are caught here, such as a null tag failing on Contains or an index past
            // the end of a shorter path list; they end up as a logged false instead of reaching
            // the caller.
            try
            {

                // Family branches are exclusive, so only the first family name found in the tag is
                // ever looked at. GlobalTEPath is tested before TEPath because "GlobalTEPath"
                // itself contains "TEPath".
                if (tag.Contains("ABUPath"))
                {

                    // ABU letters map to fixed list slots: A→0, B→1, U1→2, U2→3, C→4, D→5. For
                    // example, "ABUPathU2" toggles ABUPath[3]. A tag such as "ABUPathX" matches
                    // none of these and falls out to the final return false.
                    if (tag.Contains("ABUPathA"))
                        return meModel.ABUPath[0].ChangeIsChecked();
                    if (tag.Contains("ABUPathB"))
                        return meModel.ABUPath[1].ChangeIsChecked();
                    if (tag.Contains("ABUPathU1"))
                        return meModel.ABUPath[2].ChangeIsChecked();
                    if (tag.Contains("ABUPathU2"))
                        return meModel.ABUPath[3].ChangeIsChecked();
                    if (tag.Contains("ABUPathC"))
                        return meModel.ABUPath[4].ChangeIsChecked();
                    if (tag.Contains("ABUPathD"))
                        return meModel.ABUPath[5].ChangeIsChecked();
                }
                else if (tag.Contains("KeyerPath"))
                {
                    // Keyer numbers are one-based in the tag and zero-based in the list, so
                    // "KeyerPathK3" toggles KeyerPath[2] and "KeyerPathK8" toggles KeyerPath[7].
                    // The list must therefore hold at least eight entries for every button to
                    // work; a shorter list throws and is caught below.
                    if (tag.Contains("KeyerPathK1"))
                        return meModel.KeyerPath[0].ChangeIsChecked();
                    if (tag.Contains("KeyerPathK2"))
                        return meModel.KeyerPath[1].ChangeIsChecked();
                    if (tag.Contains("KeyerPathK3"))
                        return meModel.KeyerPath[2].ChangeIsChecked();
                    if (tag.Contains("KeyerPathK4"))
                        return meModel.KeyerPath[3].ChangeIsChecked();
                    if (tag.Contains("KeyerPathK5"))
                        return meModel.KeyerPath[4].ChangeIsChecked();
                    if (tag.Contains("KeyerPathK6"))
                        return meModel.KeyerPath[5].ChangeIsChecked();
                    if (tag.Contains("KeyerPathK7"))
                        return meModel.KeyerPath[6].ChangeIsChecked();
                    if (tag.Contains("KeyerPathK8"))
                        return meModel.KeyerPath[7].ChangeIsChecked();



                }
                else if (tag.Contains("TranPath"))
                {
                    // Primary transition is slot 0 and secondary is slot 1.
                    if (tag.Contains("TranPathPriTran"))
                        return meModel.TranPath[0].ChangeIsChecked();
                    if (tag.Contains("TranPathSecTran"))
                        return meModel.TranPath[1].ChangeIsChecked();
                }
                else if (tag.Contains("WipePath"))
                {
                    // Wipes are laid out primary first, then secondary, two each: PriWipe1→0,
                    // PriWipe2→1, SecWipe1→2, SecWipe2→3.
                    if (tag.Contains("WipePathPriWipe1"))
                        return meModel.WipePath[0].ChangeIsChecked();
                    if (tag.Contains("WipePathPriWipe2"))
                        return meModel.WipePath[1].ChangeIsChecked();
                    if (tag.Contains("WipePathSecWipe1"))
                        return meModel.WipePath[2].ChangeIsChecked();
                    if (tag.Contains("WipePathSecWipe2"))
                        return meModel.WipePath[3].ChangeIsChecked();
                }
                else if (tag.Contains("GlobalTEPath"))
                {
                    // Global TE uses the same primary/secondary layout as transitions: Pri→0,
                    // Sec→1.
                    if (tag.Contains("GlobalTEPathPri"))
                        return meModel.GlobalTEPath[0].ChangeIsChecked();
                    if (tag.Contains("GlobalTEPathSec"))
                        return meModel.GlobalTEPath[1].ChangeIsChecked();

                }
                else if (tag.Contains("TEPath") & !tag.Contains("GlobalTEPath"))
                {
                    // This branch also refuses any tag containing GlobalTEPath, so only plain TE
                    // tags reach it. K1..K8 map to TEPath[0]..TEPath[7], in the same one-based to
                    // zero-based way as the keyer paths, e.g. "TEPathK5" → TEPath[4].
                    if (tag.Contains("TEPathK1"))
                        return meModel.TEPath[0].ChangeIsChecked();
                    if (tag.Contains("TEPathK2"))
                        return meModel.TEPath[1].ChangeIsChecked();
                    if (tag.Contains("TEPathK3"))
                        return meModel.TEPath[2].ChangeIsChecked();
                    if (tag.Contains("TEPathK4"))
                        return meModel.TEPath[3].ChangeIsChecked();
                    if (tag.Contains("TEPathK5"))
                        return meModel.TEPath[4].ChangeIsChecked();
                    if (tag.Contains("TEPathK6"))
                        return meModel.TEPath[5].ChangeIsChecked();
                    if (tag.Contains("TEPathK7"))
                        return meModel.TEPath[6].ChangeIsChecked();
                    if (tag.Contains("TEPathK8"))
                        return meModel.TEPath[7].ChangeIsChecked();
                }
                // Reached when no family name matched, or when a family matched but none of its
                // numbered or lettered suffixes did.
                return false;
            }
            catch (Exception e)
            {
                // The exception is only logged. The caller gets the same false as for an unknown
                // tag, so it cannot tell a failure from a no-match.
                LogManager.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Depending on the coressponding string we should do the correct ButtonActiveChangeCommand ABU
        /// </summary>
        /// <param name="abuPathModel">MEABUPath Class</param>
        /// <param name="tag">PathControlButton Tag</param>
        private bool UpdateABUPathModelIsChecked(Devices.MEABUPath abuPathModel, string tag)
        {
            try
            {
                // ABU sub-path tag names are all distinct and none contains another, so the order
                // of these tests does not change which path is toggled.
                if (tag.Contains("ABUVideoProc"))
                    return abuPathModel.VideoProcPath.ChangeIsChecked();
                if (tag.Contains("ABUAspectPath2DPM"))
                    return abuPathModel.AspectPath2DPM.ChangeIsChecked();
                if (tag.Contains("ABUPostXformPath2DPM"))
                    return abuPathModel.PostXformPath2DPM.ChangeIsChecked();
                if (tag.Contains("ABURotatePath2DPM"))
                    return abuPathModel.RotatePath2DPM.ChangeIsChecked();
                if (tag.Contains("ABUPerspPath2DPM"))
                    return abuPathModel.PerspPath2DPM.ChangeIsChecked();
                if (tag.Contains("ABUCropPath2DPM"))
                    return abuPathModel.CropPath2DPM.ChangeIsChecked();
                if (tag.Contains("ABUBorderPath2DPM"))
                    return abuPathModel.BorderPath2DPM.ChangeIsChecked();
                if (tag.Contains("ABUEdgePinPath2DPM"))
                    return abuPathModel.EdgePinPath2DPM.ChangeIsChecked();
                if (tag.Contains("ABUMatteFillPath2DPM"))
                    return abuPathModel.MatteFillPath2DPM.ChangeIsChecked();

                // No ABU sub-path tag matched, so nothing is toggled.
                return false;

            }
            catch (Exception e)
            {
                // Logged and reported as false, the same as an unmatched tag.
                LogManager.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Depending on the coressponding string we should do the correct ButtonActiveChangeCommand KEYER
        /// </summary>
        /// <param name="keyerPathModel">MEKeyerPath Class</param>
        /// <param name="tag">PathControlButton Tag</param>
        private bool UpdateKeyerPathModelIsChecked(Devices.MEKeyerPath keyerPathModel, string tag)
        {
            try
            {
                // Each keyer sub-path is chosen by its own tag fragment. Some targets are lists,
                // and for those only element 0 is toggled.
                if (tag.Contains("KeyerVideoProc"))
                    return keyerPathModel.VideoProcPath.ChangeIsChecked();
                // "KeyerKeyerWipe" is a prefix of "KeyerKeyerWipe2", so the Wipe2 case is excluded
                // here. Without that check, a "KeyerKeyerWipe2" tag would toggle KeyerWipePath
                // instead of KeyerWipe2Path.
                if (tag.Contains("KeyerKeyerWipe")&!tag.Contains("KeyerKeyerWipe2"))
                    return keyerPathModel.KeyerWipePath.ChangeIsChecked();
                if (tag.Contains("KeyerKeyerWipe2"))
                    return keyerPathModel.KeyerWipe2Path.ChangeIsChecked();
                if (tag.Contains("KeyerBoxGen"))
                    return keyerPathModel.BoxGenPath.ChangeIsChecked();
                // MaskSetupPath is indexed, and only its first entry is toggled by this button.
                if (tag.Contains("KeyerMaskSetup"))
                    return keyerPathModel.MaskSetupPath[0].ChangeIsChecked();
                if (tag.Contains("KeyerOpacity"))
                    return keyerPathModel.OpacityPath.ChangeIsChecked();
                // "KeyerMaskSetup" and "KeyerBLineSetup" do not contain "KeyerSetup" as a
                // substring, so this test does not catch them even though it comes after the mask
                // test and before the B-line test.
                if (tag.Contains("KeyerSetup"))
                    return keyerPathModel.SetupPath.ChangeIsChecked(); 
                // Only the first chroma path entry is affected.
                if (tag.Contains("KeyerChroma"))
                    return keyerPathModel.ChromaPath[0].ChangeIsChecked();
                if (tag.Contains("KeyerPstPtnSize"))
                    return keyerPathModel.PstPtnSizePath.ChangeIsChecked();
                if (tag.Contains("KeyerPstPtnBorder"))
                    return keyerPathModel.PstPtnBorderPath.ChangeIsChecked();
                // The pattern colour path is a list; entry 0 is toggled.
                if (tag.Contains("KeyerPstPtnColor"))
                    return keyerPathModel.PstPtnColorPath[0].ChangeIsChecked();
                if (tag.Contains("KeyerPstPtnWash"))
                    return keyerPathModel.PstPtnWashPath.ChangeIsChecked();
                if (tag.Contains("KeyerBLineWash"))
                    return keyerPathModel.BLineWashPath.ChangeIsChecked();
                if (tag.Contains("KeyerBLineSetup"))
                    return keyerPathModel.BLineSetupPath.ChangeIsChecked();
                // Same first-entry rule as the other colour paths.
                if (tag.Contains("KeyerBLineColor"))
                    return keyerPathModel.BLineColorPath[0].ChangeIsChecked();
                // MatFillColorPath also toggles only entry 0, while MatFillWashPath below is a
                // single path.
                if (tag.Contains("KeyerMatFillColor"))
                    return keyerPathModel.MatFillColorPath[0].ChangeIsChecked();
                if (tag.Contains("KeyerMatFillWash"))
                    return keyerPathModel.MatFillWashPath.ChangeIsChecked();
                if (tag.Contains("KeyerShadow"))
                    return keyerPathModel.ShadowPath.ChangeIsChecked();
                if (tag.Contains("KeyerGlow"))
                    return keyerPathModel.GlowPath.ChangeIsChecked();
                // No keyer sub-path tag matched.
                return false;
            }
            catch (Exception e)
            {
                // Logged and turned into false.
                LogManager.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Depending on the coressponding string we should do the correct ButtonActiveChangeCommand Transition
        /// </summary>
        /// <param name="tranPathModel">METranPath Class</param>
        /// <param name="tag">PathControlButton Tag</param>
        private bool UpdateTranPathModelIsChecked(Devices.METranPath tranPathModel, string tag)
        {
            try
            {
                // TransRampPath is a single path, while the border and matte paths are lists of
                // which only entry 0 is toggled.
                if (tag.Contains("TranTransRampPath"))
                    return tranPathModel.TransRampPath.ChangeIsChecked();
                if (tag.Contains("TranBorderPath"))
                    return tranPathModel.BorderPath[0].ChangeIsChecked();
                if (tag.Contains("TranMatteColorPath"))
                    return tranPathModel.MatteColorPath[0].ChangeIsChecked();
                if (tag.Contains("TranMatteWashPath"))
                    return tranPathModel.MatteWashPath[0].ChangeIsChecked();
                // No transition sub-path tag matched.
                return false;
            }
            catch (Exception e)
            {
                // Logged and reported as false.
                LogManager.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Depending on the coressponding string we should do the correct ButtonActiveChangeCommand WIPE
        /// </summary>
        /// <param name="wipePathModel">MEWipePath Class</param>
        /// <param name="tag">PathControlButton Tag</param>
        private bool UpdateWipePathModelIsChecked(Devices.MEWipePath wipePathModel, string tag)
        {
            try
            {
                // Five independent wipe sub-paths; none of their tag names contains another, so
                // the order of these tests is free.
                if (tag.Contains("WipeAspectOrRotatePath"))
                    return wipePathModel.AspectOrRotatePath.ChangeIsChecked();
                if (tag.Contains("WipePosPath"))
                    return wipePathModel.PosPath.ChangeIsChecked();
                if (tag.Contains("WipeModPath"))
                    return wipePathModel.ModPath.ChangeIsChecked();
                if (tag.Contains("WipeSplitsPath"))
                    return wipePathModel.SplitsPath.ChangeIsChecked();
                if (tag.Contains("WipePatMixPath"))
                    return wipePathModel.PatMixPath.ChangeIsChecked();
           
                // No wipe sub-path tag matched.
                return false;
            }
            catch (Exception e)
            {
                // Logged and reported as false.
                LogManager.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Depending on the coressponding string we should do the correct ButtonActiveChangeCommand GLOBAL TRANSITION EFFECT
        /// </summary>
        /// <param name="globalTEPathModel">MEGlobalTEPath Class</param>
        /// <param name="tag">PathControlButton Tag</param>
        private bool UpdateGlobalTEPathModelIsChecked(Devices.MEGlobalTEPath globalTEPathModel, string tag)
        {
            try
            {
                // Global TE sub-paths are all single path objects, not lists, so no index is
                // involved.
                if (tag.Contains("GlobalTELocatePath"))
                    return globalTEPathModel.LocatePath.ChangeIsChecked();
                if (tag.Contains("GlobalTERotatePath"))
                    return globalTEPathModel.RotatePath.ChangeIsChecked();
                if (tag.Contains("GlobalTESourceSpinXPath"))
                    return globalTEPathModel.SourceSpinXPath.ChangeIsChecked();
                if (tag.Contains("GlobalTESourceSpinYPath"))
                    return globalTEPathModel.SourceSpinYPath.ChangeIsChecked();
                if (tag.Contains("GlobalTESourceSpinZPath"))
                    return globalTEPathModel.SourceSpinZPath.ChangeIsChecked();
                if (tag.Contains("GlobalTETargetSpinXPath"))
                    return globalTEPathModel.TargetSpinXPath.ChangeIsChecked();
                if (tag.Contains("GlobalTETargetSpinYPath"))
                    return globalTEPathModel.TargetSpinYPath.ChangeIsChecked();
                if (tag.Contains("GlobalTETargetSpinZPath"))
                    return globalTEPathModel.TargetSpinZPath.ChangeIsChecked();
                if (tag.Contains("GlobalTEAspectPath"))
                    return globalTEPathModel.AspectPath.ChangeIsChecked();
                if (tag.Contains("GlobalTEPerspPath"))
                    return globalTEPathModel.PerspPath.ChangeIsChecked();
                // "GlobalTEPostXformPath" is a prefix of "GlobalTEPostXformPath2DPM", so the 2DPM
                // test must come first. Swapping the two tests would send every 2DPM tag to
                // PostXformPath.
                if (tag.Contains("GlobalTEPostXformPath2DPM"))
                    return globalTEPathModel.PostXformPath2DPM.ChangeIsChecked();
                if (tag.Contains("GlobalTEPostXformPath"))
                    return globalTEPathModel.PostXformPath.ChangeIsChecked();
                // No global TE sub-path tag matched.
                return false;
            }
            catch (Exception e)
            {
                // Logged and reported as false.
                LogManager.LogException(e);
                return false;
            }

        }

        /// <summary>
        /// Depending on the coressponding string we should do the correct ButtonActiveChangeCommand TE
        /// </summary>
        /// <param name="tePathModel">METEPath Class</param>
        /// <param name="tag">PathControlButton Tag</param>
        private bool UpdateTEPathModelIsChecked(Devices.METEPath tePathModel, string tag)
        {
            try
            {
                // Matching is by substring, so any tag that contains "TELocatePath" is taken here,
                // including one that carries a longer prefix in front of it.
                if (tag.Contains("TELocatePath"))
                    return tePathModel.LocatePath.ChangeIsChecked();
                // Every 2DPM variant is tested before its plain name, because the plain name is a
                // prefix of it. Tested in the other order, "TERotatePath2DPM" would toggle
                // RotatePath instead.
                if (tag.Contains("TERotatePath2DPM"))
                    return tePathModel.RotatePath2DPM.ChangeIsChecked();
                if (tag.Contains("TERotatePath"))
                    return tePathModel.RotatePath.ChangeIsChecked();
                // Source spin X, Y and Z are three separate paths, one per axis, picked by the
                // final letter before "Path".
                if (tag.Contains("TESourceSpinXPath"))
                    return tePathModel.SourceSpinXPath.ChangeIsChecked();
                if (tag.Contains("TESourceSpinYPath"))
                    return tePathModel.SourceSpinYPath.ChangeIsChecked();
                if (tag.Contains("TESourceSpinZPath"))
                    return tePathModel.SourceSpinZPath.ChangeIsChecked();
                if (tag.Contains("TESkewPath"))
                    return tePathModel.SkewPath.ChangeIsChecked();
                // Target spin follows the same per-axis split as source spin.
                if (tag.Contains("TETargetSpinXPath"))
                    return tePathModel.TargetSpinXPath.ChangeIsChecked();
                if (tag.Contains("TETargetSpinYPath"))
                    return tePathModel.TargetSpinYPath.ChangeIsChecked();
                if (tag.Contains("TETargetSpinZPath"))
                    return tePathModel.TargetSpinZPath.ChangeIsChecked();
                // Same 2DPM-first ordering: "TEAspectPath2DPM" has to be ruled out before the
                // plain "TEAspectPath" test.
                if (tag.Contains("TEAspectPath2DPM"))
                    return tePathModel.AspectPath2DPM.ChangeIsChecked();
                if (tag.Contains("TEAspectPath"))
                    return tePathModel.AspectPath.ChangeIsChecked();
                // Perspective keeps the 2DPM-before-plain order.
                if (tag.Contains("TEPerspPath2DPM"))
                    return tePathModel.PerspPath2DPM.ChangeIsChecked();
                if (tag.Contains("TEPerspPath"))
                    return tePathModel.PerspPath.ChangeIsChecked();
                // PostXform keeps the 2DPM-before-plain order as well.
                if (tag.Contains("TEPostXformPath2DPM"))
                    return tePathModel.PostXformPath2DPM.ChangeIsChecked();
                if (tag.Contains("TEPostXformPath"))
                    return tePathModel.PostXformPath.ChangeIsChecked();
                // Crop is the last pair that needs the 2DPM test first.
                if (tag.Contains("TECropPath2DPM"))
                    return tePathModel.CropPath2DPM.ChangeIsChecked();
                if (tag.Contains("TECropPath"))
                    return tePathModel.CropPath.ChangeIsChecked();
                // Corner, interpolation, shadow, curl and split-mirror paths each have only one
                // form, so they are not affected by ordering.
                if (tag.Contains("TECornerPath"))
                    return tePathModel.CornerPath.ChangeIsChecked();
                if (tag.Contains("TEInterpPath"))
                    return tePathModel.InterpPath.ChangeIsChecked();
                if (tag.Contains("TEShadowPath"))
                    return tePathModel.ShadowPath.ChangeIsChecked();
                if (tag.Contains("TEKurlPath"))
                    return tePathModel.KurlPath.ChangeIsChecked();
                if (tag.Contains("TESplitMirrorsPath"))
                    return tePathModel.SplitMirrorsPath.ChangeIsChecked();
                // Border and edge-pin exist here only in 2DPM form; there is no plain variant to
                // shadow them.
                if (tag.Contains("TEBorderPath2DPM"))
                    return tePathModel.BorderPath2DPM.ChangeIsChecked();
                if (tag.Contains("TEEdgePinPath2DPM"))
                    return tePathModel.EdgePinPath2DPM.ChangeIsChecked();
                // No TE sub-path tag matched.
                return false;
            }
            catch (Exception e)
            {
                // Logged and reported as false, consistent with every other method here.
                LogManager.LogException(e);
                return false;
            }
        }

        #endregion // Private Methods
    }
}
