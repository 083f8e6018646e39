/*
 * Writes one new value for a single interpolation property (Hold, Tension, Continuity, Bias, or
 * Type for any other selector) onto every checked animation path of every checked ME in the shared
 * SystemResources.Frame model. Control walks a fixed hierarchy: each ME, then its ABU, keyer and
 * transition paths, and, only for MEs whose MEAvatar converts to 0 or 3, its wipe, global TE and
 * TE paths. At each checked element a switch on the selector picks which member of every sub-path
 * goes to SetPathProperty, together with the selector and the value. Any exception ends the walk
 * and is logged, and writes already made stay in place.
 */
using System;

using Devices;
using LogNut;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Interaction logic for EMEMPathControl.xaml
    /// </summary>
    public partial class EMEMPathControl : PageBase
    {
        /// <summary>
        /// Sets Paths that are not in "like" group.
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="value">New property value</param>
        private void SetSubLevelUnlikeGroup(Path path, object value)
        {
            // One try block spans the whole walk. A single failure stops every remaining write for
            // all later paths and MEs. Such a failure could be a FormatException from converting a
            // checkbox or avatar value, or anything thrown by SetPathProperty. Writes made before
            // the failure are not undone, so the selection can end up partly updated with no sign
            // to the caller.
            try
            {
                // MEs are visited in collection order, and that order decides how far an update
                // gets if an exception interrupts it. No index or group filter is applied here;
                // every ME in the frame is considered and only its checked flag gates it. Example:
                // one checked ME with MEAvatar 1 holds one checked ABU and one checked keyer, each
                // keyer collection has one entry, and it has one checked transition with one entry
                // per collection. That gives 9 + (14 + 5) + (3 + 1) = 32 calls, and the wipe and
                // TE groups are skipped.
                foreach (var me in SystemResources.Frame.ME)
                {
                    // Convert.ToBoolean(object) gives false for a null property. An ME whose
                    // checked state was never set is therefore skipped together with all of its
                    // sub-paths, including the avatar-gated groups below. A string property is
                    // parsed, so "True" passes and "False" skips, but unparsable text throws and
                    // ends the whole walk through the catch.
                    if (Convert.ToBoolean(me.IsChecked.Property)) // Is ME selected?
                    {
                        // ABU paths are handled first within a selected ME. Each ABU entry is
                        // judged on its own flag, so unchecked entries of a checked ME keep their
                        // current values.
                        foreach (var abu in me.ABUPath)
                        {
                            // This test sits inside the ME test, so a checked ABU entry under an
                            // unchecked ME is never reached; both flags must be true.
                            if (Convert.ToBoolean(abu.IsChecked.Property)) // Is ABU path selected?
                            {
                                // The selector decides which member of each sub-path is passed in.
                                // The selector itself and the same value object also go to every
                                // call, so SetPathProperty receives both the target member and the
                                // kind of property being changed. Example: path = Path.Bias on one
                                // checked ABU yields nine calls, each handed a Bias member.
                                switch (path)
                                {
                                    // Each ABU case writes the same nine sub-paths in the same
                                    // order: VideoProcPath first, then the eight paths whose names
                                    // end in 2DPM, from AspectPath2DPM to MatteFillPath2DPM.
                                    case Path.Hold:
                                        SetPathProperty(abu.VideoProcPath.Hold, path, value);
                                        SetPathProperty(abu.AspectPath2DPM.Hold, path, value);
                                        SetPathProperty(abu.PostXformPath2DPM.Hold, path, value);
                                        SetPathProperty(abu.RotatePath2DPM.Hold, path, value);
                                        SetPathProperty(abu.PerspPath2DPM.Hold, path, value);
                                        SetPathProperty(abu.CropPath2DPM.Hold, path, value);
                                        SetPathProperty(abu.BorderPath2DPM.Hold, path, value);
                                        SetPathProperty(abu.EdgePinPath2DPM.Hold, path, value);
                                        SetPathProperty(abu.MatteFillPath2DPM.Hold, path, value);
                                        break;
                                    // Same nine ABU sub-paths and order as the Hold case, with the
                                    // Tension member. A sub-path added to only some of the five
                                    // cases would be left unchanged when the other selectors are
                                    // used.
                                    case Path.Tension:
                                        SetPathProperty(abu.VideoProcPath.Tension, path, value);
                                        SetPathProperty(abu.AspectPath2DPM.Tension, path, value);
                                        SetPathProperty(abu.PostXformPath2DPM.Tension, path, value);
                                        SetPathProperty(abu.RotatePath2DPM.Tension, path, value);
                                        SetPathProperty(abu.PerspPath2DPM.Tension, path, value);
                                        SetPathProperty(abu.CropPath2DPM.Tension, path, value);
                                        SetPathProperty(abu.BorderPath2DPM.Tension, path, value);
                                        SetPathProperty(abu.EdgePinPath2DPM.Tension, path, value);
                                        SetPathProperty(abu.MatteFillPath2DPM.Tension, path, value);
                                        break;
                                    // The Continuity members of the same nine sub-paths are
                                    // written. Keeping the list identical across cases is what
                                    // lets every property be changed for the same set of ABU
                                    // paths.
                                    case Path.Continuity:
                                        SetPathProperty(abu.VideoProcPath.Continuity, path, value);
                                        SetPathProperty(abu.AspectPath2DPM.Continuity, path, value);
                                        SetPathProperty(abu.PostXformPath2DPM.Continuity, path, value);
                                        SetPathProperty(abu.RotatePath2DPM.Continuity, path, value);
                                        SetPathProperty(abu.PerspPath2DPM.Continuity, path, value);
                                        SetPathProperty(abu.CropPath2DPM.Continuity, path, value);
                                        SetPathProperty(abu.BorderPath2DPM.Continuity, path, value);
                                        SetPathProperty(abu.EdgePinPath2DPM.Continuity, path, value);
                                        SetPathProperty(abu.MatteFillPath2DPM.Continuity, path, value);
                                        break;
                                    // The Bias members of the nine ABU sub-paths are written, in
                                    // the same order as the Hold case.
                                    case Path.Bias:
                                        SetPathProperty(abu.VideoProcPath.Bias, path, value);
                                        SetPathProperty(abu.AspectPath2DPM.Bias, path, value);
                                        SetPathProperty(abu.PostXformPath2DPM.Bias, path, value);
                                        SetPathProperty(abu.RotatePath2DPM.Bias, path, value);
                                        SetPathProperty(abu.PerspPath2DPM.Bias, path, value);
                                        SetPathProperty(abu.CropPath2DPM.Bias, path, value);
                                        SetPathProperty(abu.BorderPath2DPM.Bias, path, value);
                                        SetPathProperty(abu.EdgePinPath2DPM.Bias, path, value);
                                        SetPathProperty(abu.MatteFillPath2DPM.Bias, path, value);
                                        break;
                                    // Any selector other than Hold, Tension, Continuity or Bias
                                    // lands here and writes the Type member. No other selector
                                    // value is rejected; any such value, including one added to
                                    // the enumeration later, is handled as a type change.
                                    default:
                                        SetPathProperty(abu.VideoProcPath.Type, path, value);
                                        SetPathProperty(abu.AspectPath2DPM.Type, path, value);
                                        SetPathProperty(abu.PostXformPath2DPM.Type, path, value);
                                        SetPathProperty(abu.RotatePath2DPM.Type, path, value);
                                        SetPathProperty(abu.PerspPath2DPM.Type, path, value);
                                        SetPathProperty(abu.CropPath2DPM.Type, path, value);
                                        SetPathProperty(abu.BorderPath2DPM.Type, path, value);
                                        SetPathProperty(abu.EdgePinPath2DPM.Type, path, value);
                                        SetPathProperty(abu.MatteFillPath2DPM.Type, path, value);
                                        break;
                                }
                            }
                        }

                        // Keyer paths of the same ME are processed after all its ABU entries,
                        // whether or not any ABU was checked. The ABU, keyer and transition checks
                        // are independent of each other.
                        foreach (var keyer in me.KeyerPath)
                        {
                            // Only the keyer entry's own flag is tested. The sub-paths and
                            // collection entries written below have no separate checked test, so
                            // all of them change together.
                            if (Convert.ToBoolean(keyer.IsChecked.Property)) // Is keyer path selected?
                            {
                                // Each keyer case writes 14 single sub-paths plus every element of
                                // five collections: MaskSetupPath, ChromaPath, PstPtnColorPath,
                                // BLineColorPath and MatFillColorPath. An empty collection adds no
                                // calls. Example: 2 masks, 3 chroma entries and 2 entries in each
                                // of the other three collections give 14 + 2 + 3 + 2 + 2 + 2 = 25
                                // calls for one checked keyer.
                                switch (path)
                                {
                                    // Hold case for the keyer. Single members and collection loops
                                    // are interleaved, and the same interleaving is repeated in
                                    // the Tension, Continuity, Bias and Type cases.
                                    case Path.Hold:
                                        SetPathProperty(keyer.VideoProcPath.Hold, path, value);
                                        SetPathProperty(keyer.KeyerWipePath.Hold, path, value);
                                        SetPathProperty(keyer.KeyerWipe2Path.Hold, path, value);
                                        SetPathProperty(keyer.BoxGenPath.Hold, path, value);

                                        // Every mask setup entry gets the new Hold value; the loop
                                        // has no selection test of its own.
                                        foreach (var mask in keyer.MaskSetupPath)
                                            SetPathProperty(mask.Hold, path, value);

                                        // Single members resume after the mask loop: OpacityPath
                                        // and SetupPath.
                                        SetPathProperty(keyer.OpacityPath.Hold, path, value);
                                        SetPathProperty(keyer.SetupPath.Hold, path, value);

                                        // All chroma entries receive the value, however many the
                                        // keyer holds.
                                        foreach (var chroma in keyer.ChromaPath)
                                            SetPathProperty(chroma.Hold, path, value);

                                        SetPathProperty(keyer.PstPtnSizePath.Hold, path, value);
                                        SetPathProperty(keyer.PstPtnBorderPath.Hold, path, value);

                                        // Every entry of PstPtnColorPath is written between the
                                        // PstPtnBorderPath member and the PstPtnWashPath member.
                                        foreach (var pstPtnColor in keyer.PstPtnColorPath)
                                            SetPathProperty(pstPtnColor.Hold, path, value);

                                        SetPathProperty(keyer.PstPtnWashPath.Hold, path, value);
                                        SetPathProperty(keyer.BLineWashPath.Hold, path, value);
                                        SetPathProperty(keyer.BLineSetupPath.Hold, path, value);
                                        // The BLineColorPath loop follows directly after
                                        // BLineSetupPath. Together with the MatFillColorPath loop,
                                        // it is the last collection handled before the final three
                                        // single members.
                                        foreach (var bLineColor in keyer.BLineColorPath)
                                            SetPathProperty(bLineColor.Hold, path, value);

                                        foreach (var matFillColor in keyer.MatFillColorPath)
                                            SetPathProperty(matFillColor.Hold, path, value);

                                        // MatFillWashPath, ShadowPath and GlowPath close the keyer
                                        // sequence, the same three in every case.
                                        SetPathProperty(keyer.MatFillWashPath.Hold, path, value);
                                        SetPathProperty(keyer.ShadowPath.Hold, path, value);
                                        SetPathProperty(keyer.GlowPath.Hold, path, value);
                                        break;
                                    // The Tension member is written for the same 14 single
                                    // sub-paths and five collections, in the Hold order.
                                    case Path.Tension:
                                        SetPathProperty(keyer.VideoProcPath.Tension, path, value);
                                        SetPathProperty(keyer.KeyerWipePath.Tension, path, value);
                                        SetPathProperty(keyer.KeyerWipe2Path.Tension, path, value);
                                        SetPathProperty(keyer.BoxGenPath.Tension, path, value);

                                        // Each mask entry's Tension member is written. The loop
                                        // body is a single statement, so only this call repeats
                                        // per element.
                                        foreach (var mask in keyer.MaskSetupPath)
                                            SetPathProperty(mask.Tension, path, value);

                                        SetPathProperty(keyer.OpacityPath.Tension, path, value);
                                        SetPathProperty(keyer.SetupPath.Tension, path, value);

                                        foreach (var chroma in keyer.ChromaPath)
                                            SetPathProperty(chroma.Tension, path, value);

                                        SetPathProperty(keyer.PstPtnSizePath.Tension, path, value);
                                        SetPathProperty(keyer.PstPtnBorderPath.Tension, path, value);

                                        foreach (var pstPtnColor in keyer.PstPtnColorPath)
                                            SetPathProperty(pstPtnColor.Tension, path, value);

                                        SetPathProperty(keyer.PstPtnWashPath.Tension, path, value);
                                        SetPathProperty(keyer.BLineWashPath.Tension, path, value);
                                        SetPathProperty(keyer.BLineSetupPath.Tension, path, value);
                                        foreach (var bLineColor in keyer.BLineColorPath)
                                            SetPathProperty(bLineColor.Tension, path, value);

                                        foreach (var matFillColor in keyer.MatFillColorPath)
                                            SetPathProperty(matFillColor.Tension, path, value);

                                        SetPathProperty(keyer.MatFillWashPath.Tension, path, value);
                                        SetPathProperty(keyer.ShadowPath.Tension, path, value);
                                        SetPathProperty(keyer.GlowPath.Tension, path, value);
                                        break;
                                    // The Continuity member of every keyer sub-path and collection
                                    // entry is written, matching the Hold list entry for entry.
                                    case Path.Continuity:
                                        SetPathProperty(keyer.VideoProcPath.Continuity, path, value);
                                        SetPathProperty(keyer.KeyerWipePath.Continuity, path, value);
                                        SetPathProperty(keyer.KeyerWipe2Path.Continuity, path, value);
                                        SetPathProperty(keyer.BoxGenPath.Continuity, path, value);

                                        // Mask entries get their Continuity member written, all of
                                        // them with no filter.
                                        foreach (var mask in keyer.MaskSetupPath)
                                            SetPathProperty(mask.Continuity, path, value);

                                        SetPathProperty(keyer.OpacityPath.Continuity, path, value);
                                        SetPathProperty(keyer.SetupPath.Continuity, path, value);

                                        foreach (var chroma in keyer.ChromaPath)
                                            SetPathProperty(chroma.Continuity, path, value);

                                        SetPathProperty(keyer.PstPtnSizePath.Continuity, path, value);
                                        SetPathProperty(keyer.PstPtnBorderPath.Continuity, path, value);

                                        foreach (var pstPtnColor in keyer.PstPtnColorPath)
                                            SetPathProperty(pstPtnColor.Continuity, path, value);

                                        SetPathProperty(keyer.PstPtnWashPath.Continuity, path, value);
                                        SetPathProperty(keyer.BLineWashPath.Continuity, path, value);
                                        SetPathProperty(keyer.BLineSetupPath.Continuity, path, value);
                                        foreach (var bLineColor in keyer.BLineColorPath)
                                            SetPathProperty(bLineColor.Continuity, path, value);

                                        foreach (var matFillColor in keyer.MatFillColorPath)
                                            SetPathProperty(matFillColor.Continuity, path, value);

                                        SetPathProperty(keyer.MatFillWashPath.Continuity, path, value);
                                        SetPathProperty(keyer.ShadowPath.Continuity, path, value);
                                        SetPathProperty(keyer.GlowPath.Continuity, path, value);
                                        break;
                                    // The Bias member of every keyer sub-path and collection entry
                                    // is written, matching the Hold list.
                                    case Path.Bias:
                                        SetPathProperty(keyer.VideoProcPath.Bias, path, value);
                                        SetPathProperty(keyer.KeyerWipePath.Bias, path, value);
                                        SetPathProperty(keyer.KeyerWipe2Path.Bias, path, value);
                                        SetPathProperty(keyer.BoxGenPath.Bias, path, value);

                                        // Every mask entry's Bias member receives the value.
                                        foreach (var mask in keyer.MaskSetupPath)
                                            SetPathProperty(mask.Bias, path, value);

                                        SetPathProperty(keyer.OpacityPath.Bias, path, value);
                                        SetPathProperty(keyer.SetupPath.Bias, path, value);

                                        foreach (var chroma in keyer.ChromaPath)
                                            SetPathProperty(chroma.Bias, path, value);

                                        SetPathProperty(keyer.PstPtnSizePath.Bias, path, value);
                                        SetPathProperty(keyer.PstPtnBorderPath.Bias, path, value);

                                        foreach (var pstPtnColor in keyer.PstPtnColorPath)
                                            SetPathProperty(pstPtnColor.Bias, path, value);

                                        SetPathProperty(keyer.PstPtnWashPath.Bias, path, value);
                                        SetPathProperty(keyer.BLineWashPath.Bias, path, value);
                                        SetPathProperty(keyer.BLineSetupPath.Bias, path, value);
                                        foreach (var bLineColor in keyer.BLineColorPath)
                                            SetPathProperty(bLineColor.Bias, path, value);

                                        foreach (var matFillColor in keyer.MatFillColorPath)
                                            SetPathProperty(matFillColor.Bias, path, value);

                                        SetPathProperty(keyer.MatFillWashPath.Bias, path, value);
                                        SetPathProperty(keyer.ShadowPath.Bias, path, value);
                                        SetPathProperty(keyer.GlowPath.Bias, path, value);
                                        break;
                                    // Any other selector writes the Type member of the keyer's 14
                                    // single sub-paths and of every entry in its five collections.
                                    default:
                                        SetPathProperty(keyer.VideoProcPath.Type, path, value);
                                        SetPathProperty(keyer.KeyerWipePath.Type, path, value);
                                        SetPathProperty(keyer.KeyerWipe2Path.Type, path, value);
                                        SetPathProperty(keyer.BoxGenPath.Type, path, value);

                                        // Mask entries take the Type member in this fallback case.
                                        foreach (var mask in keyer.MaskSetupPath)
                                            SetPathProperty(mask.Type, path, value);

                                        SetPathProperty(keyer.OpacityPath.Type, path, value);
                                        SetPathProperty(keyer.SetupPath.Type, path, value);

                                        foreach (var chroma in keyer.ChromaPath)
                                            SetPathProperty(chroma.Type, path, value);

                                        SetPathProperty(keyer.PstPtnSizePath.Type, path, value);
                                        SetPathProperty(keyer.PstPtnBorderPath.Type, path, value);

                                        foreach (var pstPtnColor in keyer.PstPtnColorPath)
                                            SetPathProperty(pstPtnColor.Type, path, value);

                                        SetPathProperty(keyer.PstPtnWashPath.Type, path, value);
                                        SetPathProperty(keyer.BLineWashPath.Type, path, value);
                                        SetPathProperty(keyer.BLineSetupPath.Type, path, value);
                                        foreach (var bLineColor in keyer.BLineColorPath)
                                            SetPathProperty(bLineColor.Type, path, value);

                                        foreach (var matFillColor in keyer.MatFillColorPath)
                                            SetPathProperty(matFillColor.Type, path, value);

                                        SetPathProperty(keyer.MatFillWashPath.Type, path, value);
                                        SetPathProperty(keyer.ShadowPath.Type, path, value);
                                        SetPathProperty(keyer.GlowPath.Type, path, value);
                                        break;
                                }
                            }
                        }

                        // Transition paths come third. Their cases write mostly collections: every
                        // entry of BorderPath, MatteColorPath and MatteWashPath, plus the single
                        // TransRampPath member. A checked transition with empty collections
                        // therefore still gets exactly one call.
                        foreach (var tran in me.TranPath)
                        {
                            // The transition's own flag gates all of its collections at once;
                            // individual border or matte entries are not tested.
                            if (Convert.ToBoolean(tran.IsChecked.Property)) // Is trans path selected?
                            {
                                // Example: path = Path.Continuity with two border entries, one
                                // matte colour entry and one matte wash entry makes 2 + 1 + 1 + 1
                                // = 5 calls for this transition.
                                switch (path)
                                {
                                    // In the Hold case the three collections are written first and
                                    // TransRampPath last; all five transition cases share this
                                    // order.
                                    case Path.Hold:
                                        foreach (var border in tran.BorderPath)
                                            SetPathProperty(border.Hold, path, value);

                                        foreach (var matteColor in tran.MatteColorPath)
                                            SetPathProperty(matteColor.Hold, path, value);

                                        foreach (var matteWash in tran.MatteWashPath)
                                            SetPathProperty(matteWash.Hold, path, value);

                                        SetPathProperty(tran.TransRampPath.Hold, path, value);
                                        break;
                                    // The Tension member of every border, matte colour and matte
                                    // wash entry is written, then TransRampPath.
                                    case Path.Tension:
                                        foreach (var border in tran.BorderPath)
                                            SetPathProperty(border.Tension, path, value);

                                        foreach (var matteColor in tran.MatteColorPath)
                                            SetPathProperty(matteColor.Tension, path, value);

                                        foreach (var matteWash in tran.MatteWashPath)
                                            SetPathProperty(matteWash.Tension, path, value);

                                        SetPathProperty(tran.TransRampPath.Tension, path, value);
                                        break;
                                    // The Continuity member is written for all three collections
                                    // and TransRampPath.
                                    case Path.Continuity:
                                        foreach (var border in tran.BorderPath)
                                            SetPathProperty(border.Continuity, path, value);

                                        foreach (var matteColor in tran.MatteColorPath)
                                            SetPathProperty(matteColor.Continuity, path, value);

                                        foreach (var matteWash in tran.MatteWashPath)
                                            SetPathProperty(matteWash.Continuity, path, value);

                                        SetPathProperty(tran.TransRampPath.Continuity, path, value);
                                        break;
                                    // The Bias member is written for all three collections and
                                    // TransRampPath.
                                    case Path.Bias:
                                        foreach (var border in tran.BorderPath)
                                            SetPathProperty(border.Bias, path, value);

                                        foreach (var matteColor in tran.MatteColorPath)
                                            SetPathProperty(matteColor.Bias, path, value);

                                        foreach (var matteWash in tran.MatteWashPath)
                                            SetPathProperty(matteWash.Bias, path, value);

                                        SetPathProperty(tran.TransRampPath.Bias, path, value);
                                        break;
                                    // Any other selector writes the Type member of all transition
                                    // collection entries and of TransRampPath.
                                    default:
                                        foreach (var border in tran.BorderPath)
                                            SetPathProperty(border.Type, path, value);

                                        // The loop variable is named differently here than in the
                                        // other cases but iterates the same MatteColorPath
                                        // collection.
                                        foreach (var matteColorPath in tran.MatteColorPath)
                                            SetPathProperty(matteColorPath.Type, path, value);

                                        foreach (var matteWash in tran.MatteWashPath)
                                            SetPathProperty(matteWash.Type, path, value);

                                        SetPathProperty(tran.TransRampPath.Type, path, value);
                                        break;
                                }
                            }
                        }

                        // The wipe, global TE and TE groups run only when MEAvatar converts to 0
                        // or 3; any other avatar value leaves all three groups unchanged even if
                        // their paths are checked. Convert.ToInt32(object) returns 0 for null, so
                        // a null avatar passes this test. A value that cannot be converted throws
                        // and ends the walk. The condition governs only the foreach that follows,
                        // because no braces are used.
                        if (Convert.ToInt32(me.MEAvatar.Property) == 0 || // 3D
                            Convert.ToInt32(me.MEAvatar.Property) == 3) // Rotate
                            foreach (var wipe in me.WipePath)
                            {
                                // Passing the avatar test is not enough on its own; each wipe
                                // entry still needs its own checked flag.
                                if (Convert.ToBoolean(wipe.IsChecked.Property)) // Is wipe path selected?
                                {
                                    // Each wipe case writes five single sub-paths and no
                                    // collections: AspectOrRotatePath, PosPath, ModPath,
                                    // SplitsPath and PatMixPath. Example: two checked wipe entries
                                    // give ten calls.
                                    switch (path)
                                    {
                                        // Hold case for wipes; the other four cases list the same
                                        // five sub-paths in this order.
                                        case Path.Hold:
                                            SetPathProperty(wipe.AspectOrRotatePath.Hold, path, value);
                                            SetPathProperty(wipe.PosPath.Hold, path, value);
                                            SetPathProperty(wipe.ModPath.Hold, path, value);
                                            SetPathProperty(wipe.SplitsPath.Hold, path, value);
                                            SetPathProperty(wipe.PatMixPath.Hold, path, value);
                                            break;
                                        // The Tension member of the five wipe sub-paths is
                                        // written.
                                        case Path.Tension:
                                            SetPathProperty(wipe.AspectOrRotatePath.Tension, path, value);
                                            SetPathProperty(wipe.PosPath.Tension, path, value);
                                            SetPathProperty(wipe.ModPath.Tension, path, value);
                                            SetPathProperty(wipe.SplitsPath.Tension, path, value);
                                            SetPathProperty(wipe.PatMixPath.Tension, path, value);
                                            break;
                                        // The Continuity member of the five wipe sub-paths is
                                        // written.
                                        case Path.Continuity:
                                            SetPathProperty(wipe.AspectOrRotatePath.Continuity, path, value);
                                            SetPathProperty(wipe.PosPath.Continuity, path, value);
                                            SetPathProperty(wipe.ModPath.Continuity, path, value);
                                            SetPathProperty(wipe.SplitsPath.Continuity, path, value);
                                            SetPathProperty(wipe.PatMixPath.Continuity, path, value);
                                            break;
                                        // The Bias member of the five wipe sub-paths is written.
                                        case Path.Bias:
                                            SetPathProperty(wipe.AspectOrRotatePath.Bias, path, value);
                                            SetPathProperty(wipe.PosPath.Bias, path, value);
                                            SetPathProperty(wipe.ModPath.Bias, path, value);
                                            SetPathProperty(wipe.SplitsPath.Bias, path, value);
                                            SetPathProperty(wipe.PatMixPath.Bias, path, value);
                                            break;
                                        // Any other selector writes the Type member of the five
                                        // wipe sub-paths.
                                        default:
                                            SetPathProperty(wipe.AspectOrRotatePath.Type, path, value);
                                            SetPathProperty(wipe.PosPath.Type, path, value);
                                            SetPathProperty(wipe.ModPath.Type, path, value);
                                            SetPathProperty(wipe.SplitsPath.Type, path, value);
                                            SetPathProperty(wipe.PatMixPath.Type, path, value);
                                            break;
                                    }
                                }
                            }

                        // The avatar test is repeated rather than reused, so MEAvatar is read and
                        // converted again here. Any value other than 0 or 3 skips the global TE
                        // entries.
                        if (Convert.ToInt32(me.MEAvatar.Property) == 0 || // 3D
                            Convert.ToInt32(me.MEAvatar.Property) == 3) // Rotate
                            foreach (var globalTe in me.GlobalTEPath)
                            {
                                // Each global TE entry is still gated by its own checked flag.
                                if (Convert.ToBoolean(globalTe.IsChecked.Property)) // Is global TE path selected?
                                {
                                    // Each global TE case writes twelve single sub-paths. Both
                                    // PostXformPath and PostXformPath2DPM are passed. Example: one
                                    // checked global TE entry with path = Path.Hold makes twelve
                                    // calls.
                                    switch (path)
                                    {
                                        // The Hold member is written for LocatePath, RotatePath,
                                        // the six spin paths, AspectPath, PerspPath and both
                                        // post-transform paths.
                                        case Path.Hold:
                                            SetPathProperty(globalTe.LocatePath.Hold, path, value);
                                            SetPathProperty(globalTe.RotatePath.Hold, path, value);
                                            SetPathProperty(globalTe.SourceSpinXPath.Hold, path, value);
                                            SetPathProperty(globalTe.SourceSpinYPath.Hold, path, value);
                                            SetPathProperty(globalTe.SourceSpinZPath.Hold, path, value);
                                            SetPathProperty(globalTe.TargetSpinXPath.Hold, path, value);
                                            SetPathProperty(globalTe.TargetSpinYPath.Hold, path, value);
                                            SetPathProperty(globalTe.TargetSpinZPath.Hold, path, value);
                                            SetPathProperty(globalTe.AspectPath.Hold, path, value);
                                            SetPathProperty(globalTe.PerspPath.Hold, path, value);
                                            SetPathProperty(globalTe.PostXformPath.Hold, path, value);
                                            SetPathProperty(globalTe.PostXformPath2DPM.Hold, path, value);
                                            break;
                                        // The same twelve global TE sub-paths are written, in the
                                        // same order, with the Tension member.
                                        case Path.Tension:
                                            SetPathProperty(globalTe.LocatePath.Tension, path, value);
                                            SetPathProperty(globalTe.RotatePath.Tension, path, value);
                                            SetPathProperty(globalTe.SourceSpinXPath.Tension, path, value);
                                            SetPathProperty(globalTe.SourceSpinYPath.Tension, path, value);
                                            SetPathProperty(globalTe.SourceSpinZPath.Tension, path, value);
                                            SetPathProperty(globalTe.TargetSpinXPath.Tension, path, value);
                                            SetPathProperty(globalTe.TargetSpinYPath.Tension, path, value);
                                            SetPathProperty(globalTe.TargetSpinZPath.Tension, path, value);
                                            SetPathProperty(globalTe.AspectPath.Tension, path, value);
                                            SetPathProperty(globalTe.PerspPath.Tension, path, value);
                                            SetPathProperty(globalTe.PostXformPath.Tension, path, value);
                                            SetPathProperty(globalTe.PostXformPath2DPM.Tension, path, value);
                                            break;
                                        // The same twelve global TE sub-paths are written with the
                                        // Continuity member.
                                        case Path.Continuity:
                                            SetPathProperty(globalTe.LocatePath.Continuity, path, value);
                                            SetPathProperty(globalTe.RotatePath.Continuity, path, value);
                                            SetPathProperty(globalTe.SourceSpinXPath.Continuity, path, value);
                                            SetPathProperty(globalTe.SourceSpinYPath.Continuity, path, value);
                                            SetPathProperty(globalTe.SourceSpinZPath.Continuity, path, value);
                                            SetPathProperty(globalTe.TargetSpinXPath.Continuity, path, value);
                                            SetPathProperty(globalTe.TargetSpinYPath.Continuity, path, value);
                                            SetPathProperty(globalTe.TargetSpinZPath.Continuity, path, value);
                                            SetPathProperty(globalTe.AspectPath.Continuity, path, value);
                                            SetPathProperty(globalTe.PerspPath.Continuity, path, value);
                                            SetPathProperty(globalTe.PostXformPath.Continuity, path, value);
                                            SetPathProperty(globalTe.PostXformPath2DPM.Continuity, path, value);
                                            break;
                                        // The same twelve global TE sub-paths are written with the
                                        // Bias member.
                                        case Path.Bias:
                                            SetPathProperty(globalTe.LocatePath.Bias, path, value);
                                            SetPathProperty(globalTe.RotatePath.Bias, path, value);
                                            SetPathProperty(globalTe.SourceSpinXPath.Bias, path, value);
                                            SetPathProperty(globalTe.SourceSpinYPath.Bias, path, value);
                                            SetPathProperty(globalTe.SourceSpinZPath.Bias, path, value);
                                            SetPathProperty(globalTe.TargetSpinXPath.Bias, path, value);
                                            SetPathProperty(globalTe.TargetSpinYPath.Bias, path, value);
                                            SetPathProperty(globalTe.TargetSpinZPath.Bias, path, value);
                                            SetPathProperty(globalTe.AspectPath.Bias, path, value);
                                            SetPathProperty(globalTe.PerspPath.Bias, path, value);
                                            SetPathProperty(globalTe.PostXformPath.Bias, path, value);
                                            SetPathProperty(globalTe.PostXformPath2DPM.Bias, path, value);
                                            break;
                                        // Any other selector writes the Type member of the twelve
                                        // global TE sub-paths.
                                        default:
                                            SetPathProperty(globalTe.LocatePath.Type, path, value);
                                            SetPathProperty(globalTe.RotatePath.Type, path, value);
                                            SetPathProperty(globalTe.SourceSpinXPath.Type, path, value);
                                            SetPathProperty(globalTe.SourceSpinYPath.Type, path, value);
                                            SetPathProperty(globalTe.SourceSpinZPath.Type, path, value);
                                            SetPathProperty(globalTe.TargetSpinXPath.Type, path, value);
                                            SetPathProperty(globalTe.TargetSpinYPath.Type, path, value);
                                            SetPathProperty(globalTe.TargetSpinZPath.Type, path, value);
                                            SetPathProperty(globalTe.AspectPath.Type, path, value);
                                            SetPathProperty(globalTe.PerspPath.Type, path, value);
                                            SetPathProperty(globalTe.PostXformPath.Type, path, value);
                                            SetPathProperty(globalTe.PostXformPath2DPM.Type, path, value);
                                            break;
                                    }
                                }
                            }

                        // TE paths are processed last and form the largest group. They share the
                        // same avatar gate, read and converted a third time.
                        if (Convert.ToInt32(me.MEAvatar.Property) == 0 || // 3D
                            Convert.ToInt32(me.MEAvatar.Property) == 3) // Rotate
                            foreach (var te in me.TEPath)
                            {
                                // A TE entry is written only when its own flag is true.
                                if (Convert.ToBoolean(te.IsChecked.Property)) // Is TE path selected?
                                {
                                    // Each TE case writes 25 single sub-paths: 18 plain ones from
                                    // LocatePath to SplitMirrorsPath, then 7 whose names end in
                                    // 2DPM. Example: path = Path.Hold with one checked ME of
                                    // avatar 3 holding two checked TE entries produces 50 calls
                                    // from this block alone.
                                    switch (path)
                                    {
                                        // In the Hold case the 18 plain sub-paths are listed first
                                        // and the 2DPM ones last; the other four cases follow this
                                        // order exactly.
                                        case Path.Hold:
                                            SetPathProperty(te.LocatePath.Hold, path, value);
                                            SetPathProperty(te.RotatePath.Hold, path, value);
                                            SetPathProperty(te.SourceSpinXPath.Hold, path, value);
                                            SetPathProperty(te.SourceSpinYPath.Hold, path, value);
                                            SetPathProperty(te.SourceSpinZPath.Hold, path, value);
                                            SetPathProperty(te.TargetSpinXPath.Hold, path, value);
                                            SetPathProperty(te.TargetSpinYPath.Hold, path, value);
                                            SetPathProperty(te.TargetSpinZPath.Hold, path, value);
                                            SetPathProperty(te.SkewPath.Hold, path, value);
                                            SetPathProperty(te.AspectPath.Hold, path, value);
                                            SetPathProperty(te.PerspPath.Hold, path, value);
                                            SetPathProperty(te.PostXformPath.Hold, path, value);
                                            SetPathProperty(te.CropPath.Hold, path, value);
                                            SetPathProperty(te.CornerPath.Hold, path, value);
                                            SetPathProperty(te.InterpPath.Hold, path, value);
                                            SetPathProperty(te.ShadowPath.Hold, path, value);
                                            SetPathProperty(te.KurlPath.Hold, path, value);
                                            SetPathProperty(te.SplitMirrorsPath.Hold, path, value);
                                            SetPathProperty(te.AspectPath2DPM.Hold, path, value);
                                            SetPathProperty(te.PostXformPath2DPM.Hold, path, value);
                                            SetPathProperty(te.RotatePath2DPM.Hold, path, value);
                                            SetPathProperty(te.PerspPath2DPM.Hold, path, value);
                                            SetPathProperty(te.CropPath2DPM.Hold, path, value);
                                            SetPathProperty(te.BorderPath2DPM.Hold, path, value);
                                            SetPathProperty(te.EdgePinPath2DPM.Hold, path, value);
                                            break;
                                        // The Tension member of all 25 TE sub-paths is written.
                                        case Path.Tension:
                                            SetPathProperty(te.LocatePath.Tension, path, value);
                                            SetPathProperty(te.RotatePath.Tension, path, value);
                                            SetPathProperty(te.SourceSpinXPath.Tension, path, value);
                                            SetPathProperty(te.SourceSpinYPath.Tension, path, value);
                                            SetPathProperty(te.SourceSpinZPath.Tension, path, value);
                                            SetPathProperty(te.TargetSpinXPath.Tension, path, value);
                                            SetPathProperty(te.TargetSpinYPath.Tension, path, value);
                                            SetPathProperty(te.TargetSpinZPath.Tension, path, value);
                                            SetPathProperty(te.SkewPath.Tension, path, value);
                                            SetPathProperty(te.AspectPath.Tension, path, value);
                                            SetPathProperty(te.PerspPath.Tension, path, value);
                                            SetPathProperty(te.PostXformPath.Tension, path, value);
                                            SetPathProperty(te.CropPath.Tension, path, value);
                                            SetPathProperty(te.CornerPath.Tension, path, value);
                                            SetPathProperty(te.InterpPath.Tension, path, value);
                                            SetPathProperty(te.ShadowPath.Tension, path, value);
                                            SetPathProperty(te.KurlPath.Tension, path, value);
                                            SetPathProperty(te.SplitMirrorsPath.Tension, path, value);
                                            SetPathProperty(te.AspectPath2DPM.Tension, path, value);
                                            SetPathProperty(te.PostXformPath2DPM.Tension, path, value);
                                            SetPathProperty(te.RotatePath2DPM.Tension, path, value);
                                            SetPathProperty(te.PerspPath2DPM.Tension, path, value);
                                            SetPathProperty(te.CropPath2DPM.Tension, path, value);
                                            SetPathProperty(te.BorderPath2DPM.Tension, path, value);
                                            SetPathProperty(te.EdgePinPath2DPM.Tension, path, value);
                                            break;
                                        // The Continuity member of all 25 TE sub-paths is written.
                                        case Path.Continuity:
                                            SetPathProperty(te.LocatePath.Continuity, path, value);
                                            SetPathProperty(te.RotatePath.Continuity, path, value);
                                            SetPathProperty(te.SourceSpinXPath.Continuity, path, value);
                                            SetPathProperty(te.SourceSpinYPath.Continuity, path, value);
                                            SetPathProperty(te.SourceSpinZPath.Continuity, path, value);
                                            SetPathProperty(te.TargetSpinXPath.Continuity, path, value);
                                            SetPathProperty(te.TargetSpinYPath.Continuity, path, value);
                                            SetPathProperty(te.TargetSpinZPath.Continuity, path, value);
                                            SetPathProperty(te.SkewPath.Continuity, path, value);
                                            SetPathProperty(te.AspectPath.Continuity, path, value);
                                            SetPathProperty(te.PerspPath.Continuity, path, value);
                                            SetPathProperty(te.PostXformPath.Continuity, path, value);
                                            SetPathProperty(te.CropPath.Continuity, path, value);
                                            SetPathProperty(te.CornerPath.Continuity, path, value);
                                            SetPathProperty(te.InterpPath.Continuity, path, value);
                                            SetPathProperty(te.ShadowPath.Continuity, path, value);
                                            SetPathProperty(te.KurlPath.Continuity, path, value);
                                            SetPathProperty(te.SplitMirrorsPath.Continuity, path, value);
                                            SetPathProperty(te.AspectPath2DPM.Continuity, path, value);
                                            SetPathProperty(te.PostXformPath2DPM.Continuity, path, value);
                                            SetPathProperty(te.RotatePath2DPM.Continuity, path, value);
                                            SetPathProperty(te.PerspPath2DPM.Continuity, path, value);
                                            SetPathProperty(te.CropPath2DPM.Continuity, path, value);
                                            SetPathProperty(te.BorderPath2DPM.Continuity, path, value);
                                            SetPathProperty(te.EdgePinPath2DPM.Continuity, path, value);
                                            break;
                                        // The Bias member of all 25 TE sub-paths is written.
                                        case Path.Bias:
                                            SetPathProperty(te.LocatePath.Bias, path, value);
                                            SetPathProperty(te.RotatePath.Bias, path, value);
                                            SetPathProperty(te.SourceSpinXPath.Bias, path, value);
                                            SetPathProperty(te.SourceSpinYPath.Bias, path, value);
                                            SetPathProperty(te.SourceSpinZPath.Bias, path, value);
                                            SetPathProperty(te.TargetSpinXPath.Bias, path, value);
                                            SetPathProperty(te.TargetSpinYPath.Bias, path, value);
                                            SetPathProperty(te.TargetSpinZPath.Bias, path, value);
                                            SetPathProperty(te.SkewPath.Bias, path, value);
                                            SetPathProperty(te.AspectPath.Bias, path, value);
                                            SetPathProperty(te.PerspPath.Bias, path, value);
                                            SetPathProperty(te.PostXformPath.Bias, path, value);
                                            SetPathProperty(te.CropPath.Bias, path, value);
                                            SetPathProperty(te.CornerPath.Bias, path, value);
                                            SetPathProperty(te.InterpPath.Bias, path, value);
                                            SetPathProperty(te.ShadowPath.Bias, path, value);
                                            SetPathProperty(te.KurlPath.Bias, path, value);
                                            SetPathProperty(te.SplitMirrorsPath.Bias, path, value);
                                            SetPathProperty(te.AspectPath2DPM.Bias, path, value);
                                            SetPathProperty(te.PostXformPath2DPM.Bias, path, value);
                                            SetPathProperty(te.RotatePath2DPM.Bias, path, value);
                                            SetPathProperty(te.PerspPath2DPM.Bias, path, value);
                                            SetPathProperty(te.CropPath2DPM.Bias, path, value);
                                            SetPathProperty(te.BorderPath2DPM.Bias, path, value);
                                            SetPathProperty(te.EdgePinPath2DPM.Bias, path, value);
                                            break;
                                        // Any other selector writes the Type member of all 25 TE
                                        // sub-paths.
                                        default:
                                            SetPathProperty(te.LocatePath.Type, path, value);
                                            SetPathProperty(te.RotatePath.Type, path, value);
                                            SetPathProperty(te.SourceSpinXPath.Type, path, value);
                                            SetPathProperty(te.SourceSpinYPath.Type, path, value);
                                            SetPathProperty(te.SourceSpinZPath.Type, path, value);
                                            SetPathProperty(te.TargetSpinXPath.Type, path, value);
                                            SetPathProperty(te.TargetSpinYPath.Type, path, value);
                                            SetPathProperty(te.TargetSpinZPath.Type, path, value);
                                            SetPathProperty(te.SkewPath.Type, path, value);
                                            SetPathProperty(te.AspectPath.Type, path, value);
                                            SetPathProperty(te.PerspPath.Type, path, value);
                                            SetPathProperty(te.PostXformPath.Type, path, value);
                                            SetPathProperty(te.CropPath.Type, path, value);
                                            SetPathProperty(te.CornerPath.Type, path, value);
                                            SetPathProperty(te.InterpPath.Type, path, value);
                                            SetPathProperty(te.ShadowPath.Type, path, value);
                                            SetPathProperty(te.KurlPath.Type, path, value);
                                            SetPathProperty(te.SplitMirrorsPath.Type, path, value);
                                            SetPathProperty(te.AspectPath2DPM.Type, path, value);
                                            SetPathProperty(te.PostXformPath2DPM.Type, path, value);
                                            SetPathProperty(te.RotatePath2DPM.Type, path, value);
                                            SetPathProperty(te.PerspPath2DPM.Type, path, value);
                                            SetPathProperty(te.CropPath2DPM.Type, path, value);
                                            SetPathProperty(te.BorderPath2DPM.Type, path, value);
                                            SetPathProperty(te.EdgePinPath2DPM.Type, path, value);
                                            break;
                                    }
                                }
                            }
                    }
                }
            }

            catch (Exception exc)
            {
                // The exception is logged and swallowed, so the caller gets no sign that the
                // update stopped part way. Paths visited before the failure keep the new value,
                // and later ones keep their old value.
                LogManager.LogException(exc);
            }
        }
    }
}
