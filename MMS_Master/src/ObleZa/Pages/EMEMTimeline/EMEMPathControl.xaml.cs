/*
 * Applies one path setting, chosen by path, to the parts of each checked unit in the level types
 * selected in PathControlModel.Instance.SelectedLevelTypeHashtable, as part of the EMEMPathControl
 * page. Three independent blocks run in order: mixer units, background generators and auxiliary
 * units. Each block walks a collection on SystemResources.Frame and keeps only the units whose
 * IsChecked converts to true. In a mixer unit, ABU, keyer and transition paths are always written,
 * while wipe, global TE and TE paths depend on MEAvatar. Every write is a SetPathProperty call
 * with the part's member for the chosen setting, path itself and value, which is passed through
 * unchanged.
 */
using LogNut;
using System;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;

namespace ObleZa.Pages.EMEMTimeline
{ 
	public partial class EMEMPathControl : PageBase
	{
		/// <summary>
        /// 設置共用選中層類型的層共有規則
        /// </summary>
		private void SetLevelUnlikeGroup(Path path, object value)
        {
            // Any exception thrown here ends the whole call, and parts already set keep their new
            // values. A failure on one unit therefore leaves earlier mixer units changed and skips
            // all later mixer, background and auxiliary units.
            try {
                // Selecting either MixEffect or TransitionElements runs this entire block, so
                // selecting only TransitionElements still writes the ABU and keyer paths too.
                // Hashtable.Contains looks up keys only, so the stored values play no part. The
                // three level-type checks are separate ifs, not else-ifs, so one call can cover
                // mixer, background and auxiliary units together.
                if (PathControlModel.Instance.SelectedLevelTypeHashtable.Contains(SharedEnums.E_LikeLevelInfo.MixEffect) || PathControlModel.Instance.SelectedLevelTypeHashtable.Contains(SharedEnums.E_LikeLevelInfo.TransitionElements))
                {
                    // Every unit in Frame.ME is visited and the IsChecked test filters them. An
                    // empty collection makes this block do nothing.
                    foreach (Devices.MixEffectBase me in SystemResources.Frame.ME)
                    {
                        // Convert.ToBoolean on a null Property gives false, so such a unit is
                        // skipped. A string Property must read True or False, and any other value
                        // throws. That exception is caught at the bottom and also stops every unit
                        // after this one.
                        if (Convert.ToBoolean(me.IsChecked.Property))
                        {
                            // ABU paths are written for every checked unit, whatever MEAvatar
                            // holds. Only the wipe and TE groups further down depend on it.
                            foreach (Devices.MEABUPath meabuPath in me.ABUPath)
                            {
                                // The same switch shape repeats for each group below. Hold,
                                // Tension, Continuity and Bias each have their own case, and
                                // default writes Type. Any other Path value, including one added
                                // to the enum later, also lands in default and writes Type.
                                switch (path)
                                {
                                    #region Hold設置
                                    // Each case passes the member named by its label together with
                                    // path itself. A part added to one case has to be added to the
                                    // other four too, or that part will skip some of the five
                                    // settings.
                                    case Path.Hold:
                                    {
                                        // Nine parts per ABU path. MatteFillPath2DPM appears here
                                        // but not in the TE list further down, so the two lists
                                        // cannot be copied one over the other. For example, two
                                        // ABU paths under a checked unit produce 18
                                        // SetPathProperty calls for one setting.
                                        SetPathProperty(meabuPath.VideoProcPath.Hold, path, value);
                                        // The parts from here on carry the 2DPM suffix.
                                        // VideoProcPath, written just above, is the only ABU part
                                        // without it. VideoProcPath also opens the keyer list and
                                        // is the only part written for auxiliary units.
                                        SetPathProperty(meabuPath.AspectPath2DPM.Hold, path, value);
                                        // PostXformPath2DPM is second among the 2DPM parts, which
                                        // is also its position in the TE list's 2DPM run further
                                        // down.
                                        SetPathProperty(meabuPath.PostXformPath2DPM.Hold, path, value);
                                        SetPathProperty(meabuPath.RotatePath2DPM.Hold, path, value);
                                        SetPathProperty(meabuPath.PerspPath2DPM.Hold, path, value);
                                        // Crop, Border and EdgePin follow in the same order as in
                                        // the TE 2DPM run, so the two lists match entry for entry
                                        // up to EdgePinPath2DPM.
                                        SetPathProperty(meabuPath.CropPath2DPM.Hold, path, value);
                                        SetPathProperty(meabuPath.BorderPath2DPM.Hold, path, value);
                                        SetPathProperty(meabuPath.EdgePinPath2DPM.Hold, path, value);
                                        // MatteFillPath2DPM closes the ABU list. It is the one
                                        // entry with no counterpart in the TE 2DPM run, which is
                                        // why this list has nine writes and that run has seven.
                                        SetPathProperty(meabuPath.MatteFillPath2DPM.Hold, path, value);
                                        // C# has no fall-through between cases, so break only
                                        // leaves the switch. The foreach then moves to the next
                                        // ABU path of the same unit and enters the switch again
                                        // with the same path, so it lands in the same case.
                                        break;
                                    }
                                    #endregion
                                    #region Tension設置
                                    // Same nine parts in the same order as the Hold case.
                                    case Path.Tension:
                                    {
                                        // Tension case: the same nine ABU parts, each passing its
                                        // Tension member. Here path is always Path.Tension, so the
                                        // setting reaches SetPathProperty both as the chosen
                                        // member and as the enum value.
                                        SetPathProperty(meabuPath.VideoProcPath.Tension, path, value);
                                        SetPathProperty(meabuPath.AspectPath2DPM.Tension, path, value);
                                        SetPathProperty(meabuPath.PostXformPath2DPM.Tension, path, value);
                                        SetPathProperty(meabuPath.RotatePath2DPM.Tension, path, value);
                                        SetPathProperty(meabuPath.PerspPath2DPM.Tension, path, value);
                                        SetPathProperty(meabuPath.CropPath2DPM.Tension, path, value);
                                        SetPathProperty(meabuPath.BorderPath2DPM.Tension, path, value);
                                        SetPathProperty(meabuPath.EdgePinPath2DPM.Tension, path, value);
                                        SetPathProperty(meabuPath.MatteFillPath2DPM.Tension, path, value);
                                        // Returns to the ABU loop, as in the Hold case.
                                        break;
                                    }
                                    #endregion
                                    #region Continuity設置
                                    // Continuity case: the same nine ABU parts, each passing its
                                    // Continuity member, in the Hold order.
                                    case Path.Continuity:
                                    {
                                        SetPathProperty(meabuPath.VideoProcPath.Continuity, path, value);
                                        SetPathProperty(meabuPath.AspectPath2DPM.Continuity, path, value);
                                        SetPathProperty(meabuPath.PostXformPath2DPM.Continuity, path, value);
                                        SetPathProperty(meabuPath.RotatePath2DPM.Continuity, path, value);
                                        SetPathProperty(meabuPath.PerspPath2DPM.Continuity, path, value);
                                        SetPathProperty(meabuPath.CropPath2DPM.Continuity, path, value);
                                        SetPathProperty(meabuPath.BorderPath2DPM.Continuity, path, value);
                                        SetPathProperty(meabuPath.EdgePinPath2DPM.Continuity, path, value);
                                        SetPathProperty(meabuPath.MatteFillPath2DPM.Continuity, path, value);
                                        break;
                                    }
                                    #endregion
                                    #region Bias設置
                                    // Bias case: the nine ABU parts with their Bias members, in
                                    // the same order as the other cases.
                                    case Path.Bias:
                                    {
                                        SetPathProperty(meabuPath.VideoProcPath.Bias, path, value);
                                        SetPathProperty(meabuPath.AspectPath2DPM.Bias, path, value);
                                        SetPathProperty(meabuPath.PostXformPath2DPM.Bias, path, value);
                                        SetPathProperty(meabuPath.RotatePath2DPM.Bias, path, value);
                                        SetPathProperty(meabuPath.PerspPath2DPM.Bias, path, value);
                                        SetPathProperty(meabuPath.CropPath2DPM.Bias, path, value);
                                        SetPathProperty(meabuPath.BorderPath2DPM.Bias, path, value);
                                        SetPathProperty(meabuPath.EdgePinPath2DPM.Bias, path, value);
                                        SetPathProperty(meabuPath.MatteFillPath2DPM.Bias, path, value);
                                        break;
                                    }
                                        #endregion
                                    #region Type設置
                                    // Type setting. Since this is the default branch, it also
                                    // takes any Path value that matches none of the four named
                                    // cases.
                                    default:
                                    {
                                        // Type members of the nine ABU parts. path is passed on as
                                        // received, so when this branch takes a Path value other
                                        // than the four named ones, SetPathProperty still gets
                                        // that actual value and not a substituted one.
                                        SetPathProperty(meabuPath.VideoProcPath.Type, path, value);
                                        SetPathProperty(meabuPath.AspectPath2DPM.Type, path, value);
                                        SetPathProperty(meabuPath.PostXformPath2DPM.Type, path, value);
                                        SetPathProperty(meabuPath.RotatePath2DPM.Type, path, value);
                                        SetPathProperty(meabuPath.PerspPath2DPM.Type, path, value);
                                        SetPathProperty(meabuPath.CropPath2DPM.Type, path, value);
                                        SetPathProperty(meabuPath.BorderPath2DPM.Type, path, value);
                                        SetPathProperty(meabuPath.EdgePinPath2DPM.Type, path, value);
                                        SetPathProperty(meabuPath.MatteFillPath2DPM.Type, path, value);
                                        // Last write for this ABU path in the default branch. Any
                                        // further ABU path of the unit goes through the same
                                        // branch.
                                        break;
                                    }
                                        #endregion
                                }
                            }

                            // Keyer paths are written for every checked unit regardless of
                            // MEAvatar. Single parts and per-entry collections are mixed together
                            // in one fixed order.
                            foreach (Devices.MEKeyerPath meKeyerPath in me.KeyerPath)
                            {
                                // path does not change during the call, so every keyer path of
                                // every checked unit takes the same case. The switch is evaluated
                                // once per keyer path only because it sits inside the loop.
                                switch (path)
                                {
                                    #region Hold設置
                                    // Hold case for keyer paths. The order is VideoProc,
                                    // KeyerWipe, KeyerWipe2, BoxGen; the MaskSetup entries;
                                    // Opacity, Setup; the Chroma entries; PstPtnSize,
                                    // PstPtnBorder; the PstPtnColor entries; PstPtnWash,
                                    // BLineWash, BLineSetup; the BLineColor entries; the
                                    // MatFillColor entries; then MatFillWash, Shadow and Glow.
                                    case Path.Hold:
                                    {
                                        // Fourteen single parts and five collections. With two
                                        // entries in each collection, one keyer path gets 14 + 10
                                        // = 24 calls for one setting. If a collection is empty,
                                        // that part gets no call at all.
                                        SetPathProperty(meKeyerPath.VideoProcPath.Hold, path, value);
                                        // KeyerWipePath and KeyerWipe2Path are two separate
                                        // members and each gets its own call. Neither one covers
                                        // the other.
                                        SetPathProperty(meKeyerPath.KeyerWipePath.Hold, path, value);
                                        SetPathProperty(meKeyerPath.KeyerWipe2Path.Hold, path, value);
                                        // BoxGenPath is the last single part before the first
                                        // per-entry loop.
                                        SetPathProperty(meKeyerPath.BoxGenPath.Hold, path, value);
                                        // Each MaskSetup entry is set on its own. An empty
                                        // MaskSetupPath gets no call.
                                        foreach (Devices.MEKeyerPath.MaskSetup maskSetup in meKeyerPath.MaskSetupPath)
                                        {
                                            // One call per MaskSetup entry, in the collection's
                                            // own enumeration order, so three entries give three
                                            // calls here.
                                            SetPathProperty(maskSetup.Hold, path, value);
                                        }
                                        // OpacityPath and SetupPath sit between the MaskSetup and
                                        // Chroma loops. Each is written once, however many entries
                                        // those loops have.
                                        SetPathProperty(meKeyerPath.OpacityPath.Hold, path, value);
                                        SetPathProperty(meKeyerPath.SetupPath.Hold, path, value);
                                        // Each Chroma entry is set on its own, in the same way as
                                        // the mask setups.
                                        foreach (Devices.MEKeyerPath.Chroma chroma in meKeyerPath.ChromaPath)
                                        {
                                            // One call per Chroma entry. If ChromaPath is empty,
                                            // control goes straight on to PstPtnSizePath.
                                            SetPathProperty(chroma.Hold, path, value);
                                        }
                                        // PstPtnSizePath and PstPtnBorderPath begin the PstPtn
                                        // parts. The third single PstPtn part, PstPtnWashPath,
                                        // comes after the color loop.
                                        SetPathProperty(meKeyerPath.PstPtnSizePath.Hold, path, value);
                                        SetPathProperty(meKeyerPath.PstPtnBorderPath.Hold, path, value);
                                        // Each PstPtnColor entry gets its own call. PstPtnSizePath
                                        // and PstPtnBorderPath are single parts and are written
                                        // just before this loop.
                                        foreach (Devices.MEKeyerPath.PstPtnColor pstPtnColor in meKeyerPath.PstPtnColorPath)
                                        {
                                            SetPathProperty(pstPtnColor.Hold, path, value);
                                        }
                                        // PstPtnWashPath closes the PstPtn parts, and the two
                                        // BLine singles follow it, so three single parts are
                                        // written back to back here.
                                        SetPathProperty(meKeyerPath.PstPtnWashPath.Hold, path, value);
                                        SetPathProperty(meKeyerPath.BLineWashPath.Hold, path, value);
                                        SetPathProperty(meKeyerPath.BLineSetupPath.Hold, path, value);
                                        // Each BLineColor entry gets its own call. BLineWashPath
                                        // and BLineSetupPath are single parts and are written just
                                        // before this loop.
                                        foreach (Devices.MEKeyerPath.BLineColor bLineColor in meKeyerPath.BLineColorPath)
                                        {
                                            SetPathProperty(bLineColor.Hold, path, value);
                                        }
                                        // Each MatFillColor entry gets its own call.
                                        // MatFillWashPath, ShadowPath and GlowPath follow as
                                        // single parts.
                                        foreach (Devices.MEKeyerPath.MatFillColor matFillColor in meKeyerPath.MatFillColorPath)
                                        {
                                            // This loop comes straight after the BLineColor loop,
                                            // with no single part between them.
                                            SetPathProperty(matFillColor.Hold, path, value);
                                        }
                                        // MatFillWashPath comes after its color loop, as
                                        // PstPtnWashPath comes after the PstPtnColor loop.
                                        // BLineWashPath, by contrast, is written before its color
                                        // loop.
                                        SetPathProperty(meKeyerPath.MatFillWashPath.Hold, path, value);
                                        SetPathProperty(meKeyerPath.ShadowPath.Hold, path, value);
                                        // GlowPath is the last keyer write for this setting.
                                        SetPathProperty(meKeyerPath.GlowPath.Hold, path, value);
                                        // Ends the Hold case for this keyer path. The loop then
                                        // takes the next keyer path, and after the last one
                                        // control moves to the transition loop of the same unit.
                                        break;
                                    }
                                    #endregion
                                    #region Tension設置
                                    // Same fourteen single parts and five collections, in the same
                                    // order as the Hold case.
                                    case Path.Tension:
                                    {
                                        // Each call takes the part's Tension member. The nineteen
                                        // steps, fourteen single parts and five loops, follow the
                                        // Hold case line for line.
                                        SetPathProperty(meKeyerPath.VideoProcPath.Tension, path, value);
                                        SetPathProperty(meKeyerPath.KeyerWipePath.Tension, path, value);
                                        SetPathProperty(meKeyerPath.KeyerWipe2Path.Tension, path, value);
                                        SetPathProperty(meKeyerPath.BoxGenPath.Tension, path, value);
                                        // The five per-entry loops come at the same points as in
                                        // the Hold case, each writing Tension members.
                                        foreach (Devices.MEKeyerPath.MaskSetup maskSetup in meKeyerPath.MaskSetupPath)
                                        {
                                            SetPathProperty(maskSetup.Tension, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.OpacityPath.Tension, path, value);
                                        SetPathProperty(meKeyerPath.SetupPath.Tension, path, value);
                                        foreach (Devices.MEKeyerPath.Chroma chroma in meKeyerPath.ChromaPath)
                                        {
                                            SetPathProperty(chroma.Tension, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.PstPtnSizePath.Tension, path, value);
                                        SetPathProperty(meKeyerPath.PstPtnBorderPath.Tension, path, value);
                                        foreach (Devices.MEKeyerPath.PstPtnColor pstPtnColor in meKeyerPath.PstPtnColorPath)
                                        {
                                            SetPathProperty(pstPtnColor.Tension, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.PstPtnWashPath.Tension, path, value);
                                        SetPathProperty(meKeyerPath.BLineWashPath.Tension, path, value);
                                        SetPathProperty(meKeyerPath.BLineSetupPath.Tension, path, value);
                                        foreach (Devices.MEKeyerPath.BLineColor bLineColor in meKeyerPath.BLineColorPath)
                                        {
                                            SetPathProperty(bLineColor.Tension, path, value);
                                        }
                                        foreach (Devices.MEKeyerPath.MatFillColor matFillColor in meKeyerPath.MatFillColorPath)
                                        {
                                            SetPathProperty(matFillColor.Tension, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.MatFillWashPath.Tension, path, value);
                                        SetPathProperty(meKeyerPath.ShadowPath.Tension, path, value);
                                        SetPathProperty(meKeyerPath.GlowPath.Tension, path, value);
                                        break;
                                    }
                                    #endregion
                                    #region Continuity設置
                                    // Continuity case for keyer paths: the same fourteen single
                                    // parts and five collections, writing Continuity members.
                                    case Path.Continuity:
                                    {
                                        SetPathProperty(meKeyerPath.VideoProcPath.Continuity, path, value);
                                        SetPathProperty(meKeyerPath.KeyerWipePath.Continuity, path, value);
                                        SetPathProperty(meKeyerPath.KeyerWipe2Path.Continuity, path, value);
                                        SetPathProperty(meKeyerPath.BoxGenPath.Continuity, path, value);
                                        foreach (Devices.MEKeyerPath.MaskSetup maskSetup in meKeyerPath.MaskSetupPath)
                                        {
                                            SetPathProperty(maskSetup.Continuity, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.OpacityPath.Continuity, path, value);
                                        SetPathProperty(meKeyerPath.SetupPath.Continuity, path, value);
                                        foreach (Devices.MEKeyerPath.Chroma chroma in meKeyerPath.ChromaPath)
                                        {
                                            SetPathProperty(chroma.Continuity, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.PstPtnSizePath.Continuity, path, value);
                                        SetPathProperty(meKeyerPath.PstPtnBorderPath.Continuity, path, value);
                                        foreach (Devices.MEKeyerPath.PstPtnColor pstPtnColor in meKeyerPath.PstPtnColorPath)
                                        {
                                            SetPathProperty(pstPtnColor.Continuity, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.PstPtnWashPath.Continuity, path, value);
                                        SetPathProperty(meKeyerPath.BLineWashPath.Continuity, path, value);
                                        SetPathProperty(meKeyerPath.BLineSetupPath.Continuity, path, value);
                                        foreach (Devices.MEKeyerPath.BLineColor bLineColor in meKeyerPath.BLineColorPath)
                                        {
                                            SetPathProperty(bLineColor.Continuity, path, value);
                                        }
                                        foreach (Devices.MEKeyerPath.MatFillColor matFillColor in meKeyerPath.MatFillColorPath)
                                        {
                                            SetPathProperty(matFillColor.Continuity, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.MatFillWashPath.Continuity, path, value);
                                        SetPathProperty(meKeyerPath.ShadowPath.Continuity, path, value);
                                        SetPathProperty(meKeyerPath.GlowPath.Continuity, path, value);
                                        break;
                                    }
                                    #endregion
                                    #region Bias設置
                                    // Bias case for keyer paths: the same parts in the same order,
                                    // writing Bias members.
                                    case Path.Bias:
                                    {
                                        SetPathProperty(meKeyerPath.VideoProcPath.Bias, path, value);
                                        SetPathProperty(meKeyerPath.KeyerWipePath.Bias, path, value);
                                        SetPathProperty(meKeyerPath.KeyerWipe2Path.Bias, path, value);
                                        SetPathProperty(meKeyerPath.BoxGenPath.Bias, path, value);
                                        foreach (Devices.MEKeyerPath.MaskSetup maskSetup in meKeyerPath.MaskSetupPath)
                                        {
                                            SetPathProperty(maskSetup.Bias, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.OpacityPath.Bias, path, value);
                                        SetPathProperty(meKeyerPath.SetupPath.Bias, path, value);
                                        foreach (Devices.MEKeyerPath.Chroma chroma in meKeyerPath.ChromaPath)
                                        {
                                            SetPathProperty(chroma.Bias, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.PstPtnSizePath.Bias, path, value);
                                        SetPathProperty(meKeyerPath.PstPtnBorderPath.Bias, path, value);
                                        foreach (Devices.MEKeyerPath.PstPtnColor pstPtnColor in meKeyerPath.PstPtnColorPath)
                                        {
                                            SetPathProperty(pstPtnColor.Bias, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.PstPtnWashPath.Bias, path, value);
                                        SetPathProperty(meKeyerPath.BLineWashPath.Bias, path, value);
                                        SetPathProperty(meKeyerPath.BLineSetupPath.Bias, path, value);
                                        foreach (Devices.MEKeyerPath.BLineColor bLineColor in meKeyerPath.BLineColorPath)
                                        {
                                            SetPathProperty(bLineColor.Bias, path, value);
                                        }
                                        foreach (Devices.MEKeyerPath.MatFillColor matFillColor in meKeyerPath.MatFillColorPath)
                                        {
                                            SetPathProperty(matFillColor.Bias, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.MatFillWashPath.Bias, path, value);
                                        SetPathProperty(meKeyerPath.ShadowPath.Bias, path, value);
                                        SetPathProperty(meKeyerPath.GlowPath.Bias, path, value);
                                        break;
                                    }
                                    #endregion
                                    #region Type設置
                                    // Type setting for keyer parts. As the default branch, it also
                                    // takes any Path value outside the four named ones.
                                    default:
                                    {
                                        // Type members of the keyer parts. For example, a keyer
                                        // path whose five collections hold 1, 2, 0, 0 and 3
                                        // entries gets 14 + 6 = 20 calls from this branch.
                                        SetPathProperty(meKeyerPath.VideoProcPath.Type, path, value);
                                        SetPathProperty(meKeyerPath.KeyerWipePath.Type, path, value);
                                        SetPathProperty(meKeyerPath.KeyerWipe2Path.Type, path, value);
                                        SetPathProperty(meKeyerPath.BoxGenPath.Type, path, value);
                                        foreach (Devices.MEKeyerPath.MaskSetup maskSetup in meKeyerPath.MaskSetupPath)
                                        {
                                            SetPathProperty(maskSetup.Type, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.OpacityPath.Type, path, value);
                                        SetPathProperty(meKeyerPath.SetupPath.Type, path, value);
                                        foreach (Devices.MEKeyerPath.Chroma chroma in meKeyerPath.ChromaPath)
                                        {
                                            SetPathProperty(chroma.Type, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.PstPtnSizePath.Type, path, value);
                                        SetPathProperty(meKeyerPath.PstPtnBorderPath.Type, path, value);
                                        foreach (Devices.MEKeyerPath.PstPtnColor pstPtnColor in meKeyerPath.PstPtnColorPath)
                                        {
                                            SetPathProperty(pstPtnColor.Type, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.PstPtnWashPath.Type, path, value);
                                        SetPathProperty(meKeyerPath.BLineWashPath.Type, path, value);
                                        SetPathProperty(meKeyerPath.BLineSetupPath.Type, path, value);
                                        foreach (Devices.MEKeyerPath.BLineColor bLineColor in meKeyerPath.BLineColorPath)
                                        {
                                            SetPathProperty(bLineColor.Type, path, value);
                                        }
                                        foreach (Devices.MEKeyerPath.MatFillColor matFillColor in meKeyerPath.MatFillColorPath)
                                        {
                                            SetPathProperty(matFillColor.Type, path, value);
                                        }
                                        SetPathProperty(meKeyerPath.MatFillWashPath.Type, path, value);
                                        SetPathProperty(meKeyerPath.ShadowPath.Type, path, value);
                                        SetPathProperty(meKeyerPath.GlowPath.Type, path, value);
                                        // Ends the default branch for this keyer path. The next
                                        // keyer path takes the same branch, because path has not
                                        // changed.
                                        break;
                                    }
                                    #endregion
                                }
                            }

                            // Transition paths are written for every checked unit, without the
                            // MEAvatar test.
                            foreach (Devices.METranPath meTranPath in me.TranPath)
                            {
                                // Transition switch. As in the other groups, path is fixed for the
                                // whole call, so each transition path takes the same branch.
                                switch (path)
                                {
                                    #region Hold設置
                                    // Hold case for transition paths: all Border entries, then all
                                    // MatteColor entries, then all MatteWash entries, then
                                    // TransRampPath.
                                    case Path.Hold:
                                    {
                                        // The three collections come first, then the single
                                        // TransRampPath. TransRampPath is written exactly once per
                                        // transition path even when all three collections are
                                        // empty.
                                        foreach (Devices.METranPath.Border borderPath in meTranPath.BorderPath)
                                        {
                                            // One call for the Hold member of each Border entry.
                                            SetPathProperty(borderPath.Hold, path, value);
                                        }
                                        foreach (Devices.METranPath.MatteColor matteColorPath in meTranPath.MatteColorPath)
                                        {
                                            // MatteColor entries are written only after every
                                            // Border entry. The two loops are not interleaved.
                                            SetPathProperty(matteColorPath.Hold, path, value);
                                        }
                                        foreach (Devices.METranPath.MatteWash matteWashPath in meTranPath.MatteWashPath)
                                        {
                                            // MatteWash entries come last among the three
                                            // collections.
                                            SetPathProperty(matteWashPath.Hold, path, value);
                                        }
                                        // Written once per transition path, after the loops. For
                                        // example, two borders, one matte color and no matte
                                        // washes give 2 + 1 + 0 + 1 = 4 calls.
                                        SetPathProperty(meTranPath.TransRampPath.Hold, path, value);
                                        break;
                                    }
                                    #endregion
                                    #region Tension設置
                                    case Path.Tension:
                                    {
                                        // Same three collections and TransRampPath as the Hold
                                        // case.
                                        foreach (Devices.METranPath.Border borderPath in meTranPath.BorderPath)
                                        {
                                            SetPathProperty(borderPath.Tension, path, value);
                                        }
                                        foreach (Devices.METranPath.MatteColor matteColorPath in meTranPath.MatteColorPath)
                                        {
                                            SetPathProperty(matteColorPath.Tension, path, value);
                                        }
                                        foreach (Devices.METranPath.MatteWash matteWashPath in meTranPath.MatteWashPath)
                                        {
                                            SetPathProperty(matteWashPath.Tension, path, value);
                                        }
                                        SetPathProperty(meTranPath.TransRampPath.Tension, path, value);
                                        break;
                                    }
                                    #endregion
                                    #region Continuity設置
                                    // Continuity case: the three collections in the order Border,
                                    // MatteColor, MatteWash, then TransRampPath, each writing its
                                    // Continuity member.
                                    case Path.Continuity:
                                    {
                                        foreach (Devices.METranPath.Border borderPath in meTranPath.BorderPath)
                                        {
                                            SetPathProperty(borderPath.Continuity, path, value);
                                        }
                                        foreach (Devices.METranPath.MatteColor matteColorPath in meTranPath.MatteColorPath)
                                        {
                                            SetPathProperty(matteColorPath.Continuity, path, value);
                                        }
                                        foreach (Devices.METranPath.MatteWash matteWashPath in meTranPath.MatteWashPath)
                                        {
                                            SetPathProperty(matteWashPath.Continuity, path, value);
                                        }
                                        SetPathProperty(meTranPath.TransRampPath.Continuity, path, value);
                                        break;
                                    }
                                    #endregion
                                    #region Bias設置
                                    // Bias case for transition paths, with the same shape and
                                    // writing Bias members.
                                    case Path.Bias:
                                    {
                                        foreach (Devices.METranPath.Border borderPath in meTranPath.BorderPath)
                                        {
                                            SetPathProperty(borderPath.Bias, path, value);
                                        }
                                        foreach (Devices.METranPath.MatteColor matteColorPath in meTranPath.MatteColorPath)
                                        {
                                            SetPathProperty(matteColorPath.Bias, path, value);
                                        }
                                        foreach (Devices.METranPath.MatteWash matteWashPath in meTranPath.MatteWashPath)
                                        {
                                            SetPathProperty(matteWashPath.Bias, path, value);
                                        }
                                        SetPathProperty(meTranPath.TransRampPath.Bias, path, value);
                                        break;
                                    }
                                    #endregion
                                    #region Type設置
                                    // Type members of the transition parts. As the default label,
                                    // this branch also takes any Path value that none of the four
                                    // cases names.
                                    default:
                                    {
                                        foreach (Devices.METranPath.Border borderPath in meTranPath.BorderPath)
                                        {
                                            SetPathProperty(borderPath.Type, path, value);
                                        }
                                        foreach (Devices.METranPath.MatteColor matteColorPath in meTranPath.MatteColorPath)
                                        {
                                            SetPathProperty(matteColorPath.Type, path, value);
                                        }
                                        foreach (Devices.METranPath.MatteWash matteWashPath in meTranPath.MatteWashPath)
                                        {
                                            SetPathProperty(matteWashPath.Type, path, value);
                                        }
                                        // TransRampPath is the last write here too, as in the
                                        // named cases.
                                        SetPathProperty(meTranPath.TransRampPath.Type, path, value);
                                        break;
                                    }
                                    #endregion
                                }
                            }

                            // Only MEAvatar values 0 and 3 let the wipe, global TE and TE groups
                            // through. For any other value these groups are left as they are,
                            // while the ABU, keyer and transition groups above have already been
                            // written. Convert.ToInt32 on a null Property gives 0, so a null
                            // Property passes the test. A Property that cannot be converted
                            // throws, and that exception ends the whole call.
                            if(Convert.ToInt32(me.MEAvatar.Property) == 0 || Convert.ToInt32(me.MEAvatar.Property) == 3)
                            {
                                // Wipe paths: five single parts each, with no collections.
                                foreach (Devices.MEWipePath mewWipePath in me.WipePath)
                                {
                                    // The MEAvatar test sits inside the per-unit loop, after that
                                    // unit's ABU, keyer and transition writes, so in one call one
                                    // checked unit can have its wipe group written and the next
                                    // not. For example, take a unit with one ABU path, one keyer
                                    // path with one entry per collection, one transition path with
                                    // one entry per collection, and one each of wipe, global TE
                                    // and TE paths. With MEAvatar 0 it gets 9 + 19 + 4 + 5 + 12 +
                                    // 25 = 74 calls, and with MEAvatar 1 it gets 9 + 19 + 4 = 32.
                                    switch (path)
                                    {
                                        #region Hold設置
                                        // Hold case for wipe paths, in the order AspectOrRotate,
                                        // Pos, Mod, Splits, PatMix.
                                        case Path.Hold:
                                        {
                                            // AspectOrRotatePath is a single part, so it is
                                            // written once, not once for aspect and again for
                                            // rotate.
                                            SetPathProperty(mewWipePath.AspectOrRotatePath.Hold, path, value);
                                            // PosPath, ModPath, SplitsPath and PatMixPath follow
                                            // with one call each. Wipe paths have no per-entry
                                            // loops, so each wipe path gets exactly five calls per
                                            // setting.
                                            SetPathProperty(mewWipePath.PosPath.Hold, path, value);
                                            SetPathProperty(mewWipePath.ModPath.Hold, path, value);
                                            SetPathProperty(mewWipePath.SplitsPath.Hold, path, value);
                                            SetPathProperty(mewWipePath.PatMixPath.Hold, path, value);
                                            break;
                                        }
                                        #endregion
                                        #region Tension設置
                                        case Path.Tension:
                                        {
                                            // Same five wipe parts in the same order as the Hold
                                            // case.
                                            SetPathProperty(mewWipePath.AspectOrRotatePath.Tension, path, value);
                                            SetPathProperty(mewWipePath.PosPath.Tension, path, value);
                                            SetPathProperty(mewWipePath.ModPath.Tension, path, value);
                                            SetPathProperty(mewWipePath.SplitsPath.Tension, path, value);
                                            SetPathProperty(mewWipePath.PatMixPath.Tension, path, value);
                                            break;
                                        }
                                        #endregion
                                        #region Continuity設置
                                        // Continuity case for wipe paths, writing the Continuity
                                        // member of the same five parts.
                                        case Path.Continuity:
                                        {
                                            SetPathProperty(mewWipePath.AspectOrRotatePath.Continuity, path, value);
                                            SetPathProperty(mewWipePath.PosPath.Continuity, path, value);
                                            SetPathProperty(mewWipePath.ModPath.Continuity, path, value);
                                            SetPathProperty(mewWipePath.SplitsPath.Continuity, path, value);
                                            SetPathProperty(mewWipePath.PatMixPath.Continuity, path, value);
                                            break;
                                        }
                                        #endregion
                                        #region Bias設置
                                        // Bias case for wipe paths, writing the Bias member of the
                                        // same five parts in the same order.
                                        case Path.Bias:
                                        {
                                            SetPathProperty(mewWipePath.AspectOrRotatePath.Bias, path, value);
                                            SetPathProperty(mewWipePath.PosPath.Bias, path, value);
                                            SetPathProperty(mewWipePath.ModPath.Bias, path, value);
                                            SetPathProperty(mewWipePath.SplitsPath.Bias, path, value);
                                            SetPathProperty(mewWipePath.PatMixPath.Bias, path, value);
                                            break;
                                        }
                                        #endregion
                                        #region Type設置
                                        // Type members of the five wipe parts. As the default
                                        // label, this branch also takes any Path value outside the
                                        // four named cases.
                                        default:
                                        {
                                            SetPathProperty(mewWipePath.AspectOrRotatePath.Type, path, value);
                                            SetPathProperty(mewWipePath.PosPath.Type, path, value);
                                            SetPathProperty(mewWipePath.ModPath.Type, path, value);
                                            SetPathProperty(mewWipePath.SplitsPath.Type, path, value);
                                            SetPathProperty(mewWipePath.PatMixPath.Type, path, value);
                                            // After the last wipe path the loop ends and the
                                            // global TE loop starts for the same unit.
                                            break;
                                        }
                                            #endregion
                                    }
                                }

                                // Global TE paths: twelve single parts each, with no collections.
                                foreach (Devices.MEGlobalTEPath meGlobalTEPath in me.GlobalTEPath)
                                {
                                    // Global TE switch. Like the wipe group, it is reached only
                                    // when the MEAvatar test above passes.
                                    switch (path)
                                    {
                                        #region Hold設置
                                        // Hold case for global TE paths.
                                        case Path.Hold:
                                        {
                                            // This list differs from the per-TE list below. It has
                                            // no Skew, Crop, Corner, Interp, Shadow, Kurl or
                                            // SplitMirrors part, and PostXformPath2DPM is its only
                                            // 2DPM part.
                                            SetPathProperty(meGlobalTEPath.LocatePath.Hold, path, value);
                                            // This list writes RotatePath only, with no 2DPM
                                            // counterpart. The TE list writes both RotatePath and
                                            // RotatePath2DPM.
                                            SetPathProperty(meGlobalTEPath.RotatePath.Hold, path, value);
                                            // Three source spins, X, Y and Z, then three target
                                            // spins in the same axis order. The TE list has the
                                            // same block of six in the same place.
                                            SetPathProperty(meGlobalTEPath.SourceSpinXPath.Hold, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinYPath.Hold, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinZPath.Hold, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinXPath.Hold, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinYPath.Hold, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinZPath.Hold, path, value);
                                            // AspectPath, PerspPath and PostXformPath come in this
                                            // order. The TE list keeps this order but puts
                                            // SkewPath in front of AspectPath.
                                            SetPathProperty(meGlobalTEPath.AspectPath.Hold, path, value);
                                            SetPathProperty(meGlobalTEPath.PerspPath.Hold, path, value);
                                            SetPathProperty(meGlobalTEPath.PostXformPath.Hold, path, value);
                                            // The twelfth and last part of the list.
                                            SetPathProperty(meGlobalTEPath.PostXformPath2DPM.Hold, path, value);
                                            break;
                                        }
                                        #endregion
                                        #region Tension設置
                                        case Path.Tension:
                                        {
                                            // Same twelve parts in the same order as the Hold
                                            // case.
                                            SetPathProperty(meGlobalTEPath.LocatePath.Tension, path, value);
                                            SetPathProperty(meGlobalTEPath.RotatePath.Tension, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinXPath.Tension, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinYPath.Tension, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinZPath.Tension, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinXPath.Tension, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinYPath.Tension, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinZPath.Tension, path, value);
                                            SetPathProperty(meGlobalTEPath.AspectPath.Tension, path, value);
                                            SetPathProperty(meGlobalTEPath.PerspPath.Tension, path, value);
                                            SetPathProperty(meGlobalTEPath.PostXformPath.Tension, path, value);
                                            SetPathProperty(meGlobalTEPath.PostXformPath2DPM.Tension, path, value);
                                            break;
                                        }
                                        #endregion
                                        #region Continuity設置
                                        // Continuity case for global TE paths: the same twelve
                                        // parts, writing Continuity members.
                                        case Path.Continuity:
                                        {
                                            SetPathProperty(meGlobalTEPath.LocatePath.Continuity, path, value);
                                            SetPathProperty(meGlobalTEPath.RotatePath.Continuity, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinXPath.Continuity, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinYPath.Continuity, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinZPath.Continuity, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinXPath.Continuity, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinYPath.Continuity, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinZPath.Continuity, path, value);
                                            SetPathProperty(meGlobalTEPath.AspectPath.Continuity, path, value);
                                            SetPathProperty(meGlobalTEPath.PerspPath.Continuity, path, value);
                                            SetPathProperty(meGlobalTEPath.PostXformPath.Continuity, path, value);
                                            SetPathProperty(meGlobalTEPath.PostXformPath2DPM.Continuity, path, value);
                                            break;
                                        }
                                        #endregion
                                        #region Bias設置
                                        // Bias case for global TE paths: the same twelve parts,
                                        // writing Bias members.
                                        case Path.Bias:
                                        {
                                            SetPathProperty(meGlobalTEPath.LocatePath.Bias, path, value);
                                            SetPathProperty(meGlobalTEPath.RotatePath.Bias, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinXPath.Bias, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinYPath.Bias, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinZPath.Bias, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinXPath.Bias, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinYPath.Bias, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinZPath.Bias, path, value);
                                            SetPathProperty(meGlobalTEPath.AspectPath.Bias, path, value);
                                            SetPathProperty(meGlobalTEPath.PerspPath.Bias, path, value);
                                            SetPathProperty(meGlobalTEPath.PostXformPath.Bias, path, value);
                                            SetPathProperty(meGlobalTEPath.PostXformPath2DPM.Bias, path, value);
                                            break;
                                        }
                                        #endregion
                                        #region Type設置
                                        // Type members of the twelve global TE parts. Any Path
                                        // value the four cases do not name lands here as well.
                                        default:
                                        {
                                            SetPathProperty(meGlobalTEPath.LocatePath.Type, path, value);
                                            SetPathProperty(meGlobalTEPath.RotatePath.Type, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinXPath.Type, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinYPath.Type, path, value);
                                            SetPathProperty(meGlobalTEPath.SourceSpinZPath.Type, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinXPath.Type, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinYPath.Type, path, value);
                                            SetPathProperty(meGlobalTEPath.TargetSpinZPath.Type, path, value);
                                            SetPathProperty(meGlobalTEPath.AspectPath.Type, path, value);
                                            SetPathProperty(meGlobalTEPath.PerspPath.Type, path, value);
                                            SetPathProperty(meGlobalTEPath.PostXformPath.Type, path, value);
                                            SetPathProperty(meGlobalTEPath.PostXformPath2DPM.Type, path, value);
                                            // Ends the writes for this global TE path. The TE loop
                                            // starts once all global TE paths of the unit are
                                            // done.
                                            break;
                                        }
                                            #endregion
                                    }
                                }

                                // TE paths: twenty-five single parts each, the longest list in
                                // this method. For example, one checked unit with four TE paths
                                // gets 100 calls from this loop alone for one setting.
                                foreach (Devices.METEPath meTEPath in me.TEPath)
                                {
                                    // TE switch, the last group in the mixer block. It is still
                                    // inside the MEAvatar test.
                                    switch (path)
                                    {
                                        #region Hold設置
                                        // Hold case for TE paths.
                                        case Path.Hold:
                                        {
                                            // The first eighteen entries are the parts without a
                                            // 2DPM suffix. The last seven are 2DPM parts, and
                                            // MatteFillPath2DPM is not among them, unlike in the
                                            // ABU list.
                                            SetPathProperty(meTEPath.LocatePath.Hold, path, value);
                                            // This opens the same way as the global TE list:
                                            // LocatePath, RotatePath, then the six spin parts.
                                            SetPathProperty(meTEPath.RotatePath.Hold, path, value);
                                            SetPathProperty(meTEPath.SourceSpinXPath.Hold, path, value);
                                            SetPathProperty(meTEPath.SourceSpinYPath.Hold, path, value);
                                            SetPathProperty(meTEPath.SourceSpinZPath.Hold, path, value);
                                            SetPathProperty(meTEPath.TargetSpinXPath.Hold, path, value);
                                            SetPathProperty(meTEPath.TargetSpinYPath.Hold, path, value);
                                            SetPathProperty(meTEPath.TargetSpinZPath.Hold, path, value);
                                            // SkewPath, CornerPath, InterpPath, KurlPath and
                                            // SplitMirrorsPath appear only in the TE lists, not in
                                            // the global TE lists.
                                            SetPathProperty(meTEPath.SkewPath.Hold, path, value);
                                            // AspectPath, PerspPath and PostXformPath keep the
                                            // order they have in the global TE list.
                                            SetPathProperty(meTEPath.AspectPath.Hold, path, value);
                                            SetPathProperty(meTEPath.PerspPath.Hold, path, value);
                                            SetPathProperty(meTEPath.PostXformPath.Hold, path, value);
                                            // CropPath here and CropPath2DPM further down are two
                                            // separate members, and each gets its own call.
                                            SetPathProperty(meTEPath.CropPath.Hold, path, value);
                                            SetPathProperty(meTEPath.CornerPath.Hold, path, value);
                                            SetPathProperty(meTEPath.InterpPath.Hold, path, value);
                                            // This ShadowPath is the TE path's own member. The
                                            // keyer list writes a separate ShadowPath on the keyer
                                            // path.
                                            SetPathProperty(meTEPath.ShadowPath.Hold, path, value);
                                            SetPathProperty(meTEPath.KurlPath.Hold, path, value);
                                            SetPathProperty(meTEPath.SplitMirrorsPath.Hold, path, value);
                                            // Seven 2DPM parts follow. PostXformPath2DPM here is
                                            // the TE path's own member, separate from the one on
                                            // the global TE path.
                                            SetPathProperty(meTEPath.AspectPath2DPM.Hold, path, value);
                                            SetPathProperty(meTEPath.PostXformPath2DPM.Hold, path, value);
                                            SetPathProperty(meTEPath.RotatePath2DPM.Hold, path, value);
                                            SetPathProperty(meTEPath.PerspPath2DPM.Hold, path, value);
                                            SetPathProperty(meTEPath.CropPath2DPM.Hold, path, value);
                                            SetPathProperty(meTEPath.BorderPath2DPM.Hold, path, value);
                                            SetPathProperty(meTEPath.EdgePinPath2DPM.Hold, path, value);
                                            // Ends the case after the twenty-fifth write. The next
                                            // TE path, if any, goes through the same case.
                                            break;
                                        }
                                        #endregion
                                        #region Tension設置
                                        case Path.Tension:
                                        {
                                            // Same twenty-five parts in the same order as the Hold
                                            // case.
                                            SetPathProperty(meTEPath.LocatePath.Tension, path, value);
                                            SetPathProperty(meTEPath.RotatePath.Tension, path, value);
                                            SetPathProperty(meTEPath.SourceSpinXPath.Tension, path, value);
                                            SetPathProperty(meTEPath.SourceSpinYPath.Tension, path, value);
                                            SetPathProperty(meTEPath.SourceSpinZPath.Tension, path, value);
                                            SetPathProperty(meTEPath.TargetSpinXPath.Tension, path, value);
                                            SetPathProperty(meTEPath.TargetSpinYPath.Tension, path, value);
                                            SetPathProperty(meTEPath.TargetSpinZPath.Tension, path, value);
                                            SetPathProperty(meTEPath.SkewPath.Tension, path, value);
                                            SetPathProperty(meTEPath.AspectPath.Tension, path, value);
                                            SetPathProperty(meTEPath.PerspPath.Tension, path, value);
                                            SetPathProperty(meTEPath.PostXformPath.Tension, path, value);
                                            SetPathProperty(meTEPath.CropPath.Tension, path, value);
                                            SetPathProperty(meTEPath.CornerPath.Tension, path, value);
                                            SetPathProperty(meTEPath.InterpPath.Tension, path, value);
                                            SetPathProperty(meTEPath.ShadowPath.Tension, path, value);
                                            SetPathProperty(meTEPath.KurlPath.Tension, path, value);
                                            SetPathProperty(meTEPath.SplitMirrorsPath.Tension, path, value);
                                            SetPathProperty(meTEPath.AspectPath2DPM.Tension, path, value);
                                            SetPathProperty(meTEPath.PostXformPath2DPM.Tension, path, value);
                                            SetPathProperty(meTEPath.RotatePath2DPM.Tension, path, value);
                                            SetPathProperty(meTEPath.PerspPath2DPM.Tension, path, value);
                                            SetPathProperty(meTEPath.CropPath2DPM.Tension, path, value);
                                            SetPathProperty(meTEPath.BorderPath2DPM.Tension, path, value);
                                            SetPathProperty(meTEPath.EdgePinPath2DPM.Tension, path, value);
                                            break;
                                        }
                                        #endregion
                                        #region Continuity設置
                                        // Continuity case for TE paths: all twenty-five parts,
                                        // writing Continuity members.
                                        case Path.Continuity:
                                        {
                                            SetPathProperty(meTEPath.LocatePath.Continuity, path, value);
                                            SetPathProperty(meTEPath.RotatePath.Continuity, path, value);
                                            SetPathProperty(meTEPath.SourceSpinXPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.SourceSpinYPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.SourceSpinZPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.TargetSpinXPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.TargetSpinYPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.TargetSpinZPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.SkewPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.AspectPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.PerspPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.PostXformPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.CropPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.CornerPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.InterpPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.ShadowPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.KurlPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.SplitMirrorsPath.Continuity, path, value);
                                            SetPathProperty(meTEPath.AspectPath2DPM.Continuity, path, value);
                                            SetPathProperty(meTEPath.PostXformPath2DPM.Continuity, path, value);
                                            SetPathProperty(meTEPath.RotatePath2DPM.Continuity, path, value);
                                            SetPathProperty(meTEPath.PerspPath2DPM.Continuity, path, value);
                                            SetPathProperty(meTEPath.CropPath2DPM.Continuity, path, value);
                                            SetPathProperty(meTEPath.BorderPath2DPM.Continuity, path, value);
                                            SetPathProperty(meTEPath.EdgePinPath2DPM.Continuity, path, value);
                                            break;
                                        }
                                        #endregion
                                        #region Bias設置
                                        // Bias case for TE paths: all twenty-five parts, writing
                                        // Bias members.
                                        case Path.Bias:
                                        {
                                            SetPathProperty(meTEPath.LocatePath.Bias, path, value);
                                            SetPathProperty(meTEPath.RotatePath.Bias, path, value);
                                            SetPathProperty(meTEPath.SourceSpinXPath.Bias, path, value);
                                            SetPathProperty(meTEPath.SourceSpinYPath.Bias, path, value);
                                            SetPathProperty(meTEPath.SourceSpinZPath.Bias, path, value);
                                            SetPathProperty(meTEPath.TargetSpinXPath.Bias, path, value);
                                            SetPathProperty(meTEPath.TargetSpinYPath.Bias, path, value);
                                            SetPathProperty(meTEPath.TargetSpinZPath.Bias, path, value);
                                            SetPathProperty(meTEPath.SkewPath.Bias, path, value);
                                            SetPathProperty(meTEPath.AspectPath.Bias, path, value);
                                            SetPathProperty(meTEPath.PerspPath.Bias, path, value);
                                            SetPathProperty(meTEPath.PostXformPath.Bias, path, value);
                                            SetPathProperty(meTEPath.CropPath.Bias, path, value);
                                            SetPathProperty(meTEPath.CornerPath.Bias, path, value);
                                            SetPathProperty(meTEPath.InterpPath.Bias, path, value);
                                            SetPathProperty(meTEPath.ShadowPath.Bias, path, value);
                                            SetPathProperty(meTEPath.KurlPath.Bias, path, value);
                                            SetPathProperty(meTEPath.SplitMirrorsPath.Bias, path, value);
                                            SetPathProperty(meTEPath.AspectPath2DPM.Bias, path, value);
                                            SetPathProperty(meTEPath.PostXformPath2DPM.Bias, path, value);
                                            SetPathProperty(meTEPath.RotatePath2DPM.Bias, path, value);
                                            SetPathProperty(meTEPath.PerspPath2DPM.Bias, path, value);
                                            SetPathProperty(meTEPath.CropPath2DPM.Bias, path, value);
                                            SetPathProperty(meTEPath.BorderPath2DPM.Bias, path, value);
                                            SetPathProperty(meTEPath.EdgePinPath2DPM.Bias, path, value);
                                            break;
                                        }
                                        #endregion
                                        #region Type設置
                                        default:
                                        {
                                            // Type setting for all twenty-five TE parts. As the
                                            // default branch, it also takes any unnamed Path
                                            // value.
                                            SetPathProperty(meTEPath.LocatePath.Type, path, value);
                                            SetPathProperty(meTEPath.RotatePath.Type, path, value);
                                            SetPathProperty(meTEPath.SourceSpinXPath.Type, path, value);
                                            SetPathProperty(meTEPath.SourceSpinYPath.Type, path, value);
                                            SetPathProperty(meTEPath.SourceSpinZPath.Type, path, value);
                                            SetPathProperty(meTEPath.TargetSpinXPath.Type, path, value);
                                            SetPathProperty(meTEPath.TargetSpinYPath.Type, path, value);
                                            SetPathProperty(meTEPath.TargetSpinZPath.Type, path, value);
                                            SetPathProperty(meTEPath.SkewPath.Type, path, value);
                                            SetPathProperty(meTEPath.AspectPath.Type, path, value);
                                            SetPathProperty(meTEPath.PerspPath.Type, path, value);
                                            SetPathProperty(meTEPath.PostXformPath.Type, path, value);
                                            SetPathProperty(meTEPath.CropPath.Type, path, value);
                                            SetPathProperty(meTEPath.CornerPath.Type, path, value);
                                            SetPathProperty(meTEPath.InterpPath.Type, path, value);
                                            SetPathProperty(meTEPath.ShadowPath.Type, path, value);
                                            SetPathProperty(meTEPath.KurlPath.Type, path, value);
                                            SetPathProperty(meTEPath.SplitMirrorsPath.Type, path, value);
                                            SetPathProperty(meTEPath.AspectPath2DPM.Type, path, value);
                                            SetPathProperty(meTEPath.PostXformPath2DPM.Type, path, value);
                                            SetPathProperty(meTEPath.RotatePath2DPM.Type, path, value);
                                            SetPathProperty(meTEPath.PerspPath2DPM.Type, path, value);
                                            SetPathProperty(meTEPath.CropPath2DPM.Type, path, value);
                                            SetPathProperty(meTEPath.BorderPath2DPM.Type, path, value);
                                            SetPathProperty(meTEPath.EdgePinPath2DPM.Type, path, value);
                                            // Last write of the mixer block for this unit. The
                                            // outer loop then takes the next unit in Frame.ME and
                                            // starts again with its IsChecked test.
                                            break;
                                        }
                                            #endregion
                                    }
                                }
                            }
                        }
                    }
                }

                // Checked independently of the mixer block, so background units are written even
                // when no mixer level type is selected. They are not reached if the mixer block
                // has thrown.
                if (PathControlModel.Instance.SelectedLevelTypeHashtable.Contains(SharedEnums.E_LikeLevelInfo.BackgroundGenerator))
                {
                    // Every unit in Frame.BckgdGen is visited, and the IsChecked test does the
                    // filtering.
                    foreach (Devices.BkgdGen bkgdGen in SystemResources.Frame.BckgdGen)
                    {
                        // Same conversion rule as for mixer units: null is skipped, and a value
                        // that cannot be converted throws and ends the whole call.
                        if (Convert.ToBoolean(bkgdGen.IsChecked.Property))
                        {
                            // Background units have no single parts. All their writes go through
                            // the two collections, so a unit with both collections empty gets no
                            // call.
                            switch (path)
                            {
                                #region Hold設置
                                // Hold case for background units.
                                case Path.Hold:
                                {
                                    // The color entries come before the wash entries in every
                                    // case. For example, three colors and one wash give four calls
                                    // for one setting.
                                    foreach (Devices.BkgdGen.BkgdColor bkgdColor in bkgdGen.BkgdColorPath)
                                    {
                                        // Writes the Hold member of each color entry, in the
                                        // collection's enumeration order.
                                        SetPathProperty(bkgdColor.Hold, path, value);
                                    }
                                    // Wash entries are written only after every color entry. The
                                    // two loops are not interleaved.
                                    foreach (Devices.BkgdGen.BkgdWash bkgdWash in bkgdGen.BkgdWashPath)
                                    {
                                        SetPathProperty(bkgdWash.Hold, path, value);
                                    }
                                    // break ends the switch for this unit. The foreach then tests
                                    // the next unit's IsChecked.
                                    break;
                                }
                                #endregion
                                #region Tension設置
                                // Tension case for background units.
                                case Path.Tension:
                                {
                                    // Same two collections in the same order as the Hold case.
                                    foreach (Devices.BkgdGen.BkgdColor bkgdColor in bkgdGen.BkgdColorPath)
                                    {
                                        SetPathProperty(bkgdColor.Tension, path, value);
                                    }
                                    foreach (Devices.BkgdGen.BkgdWash bkgdWash in bkgdGen.BkgdWashPath)
                                    {
                                        SetPathProperty(bkgdWash.Tension, path, value);
                                    }
                                    break;
                                }
                                #endregion
                                #region Continuity設置
                                // Continuity case for background units: colors first, then washes,
                                // writing Continuity members.
                                case Path.Continuity:
                                {
                                    foreach (Devices.BkgdGen.BkgdColor bkgdColor in bkgdGen.BkgdColorPath)
                                    {
                                        SetPathProperty(bkgdColor.Continuity, path, value);
                                    }
                                    foreach (Devices.BkgdGen.BkgdWash bkgdWash in bkgdGen.BkgdWashPath)
                                    {
                                        SetPathProperty(bkgdWash.Continuity, path, value);
                                    }
                                    break;
                                }
                                #endregion
                                #region Bias設置
                                // Bias case for background units: colors first, then washes,
                                // writing Bias members.
                                case Path.Bias:
                                {
                                    foreach (Devices.BkgdGen.BkgdColor bkgdColor in bkgdGen.BkgdColorPath)
                                    {
                                        SetPathProperty(bkgdColor.Bias, path, value);
                                    }
                                    foreach (Devices.BkgdGen.BkgdWash bkgdWash in bkgdGen.BkgdWashPath)
                                    {
                                        SetPathProperty(bkgdWash.Bias, path, value);
                                    }
                                    break;
                                }
                                #endregion
                                #region Type設置
                                // Type setting for background entries. As the default branch, it
                                // also takes any unnamed Path value.
                                default:
                                {
                                    foreach (Devices.BkgdGen.BkgdColor bkgdColor in bkgdGen.BkgdColorPath)
                                    {
                                        SetPathProperty(bkgdColor.Type, path, value);
                                    }
                                    foreach (Devices.BkgdGen.BkgdWash bkgdWash in bkgdGen.BkgdWashPath)
                                    {
                                        SetPathProperty(bkgdWash.Type, path, value);
                                    }
                                    break;
                                }
                                    #endregion
                            }
                        }
                    }
                }

                // AuxilaryVVK is matched by this exact enum member. It is reached only if the
                // mixer and background blocks have not thrown.
                if (PathControlModel.Instance.SelectedLevelTypeHashtable.Contains(SharedEnums.E_LikeLevelInfo.AuxilaryVVK))
                {
                    // Every unit in Frame.AuxVVKs is visited, and the IsChecked test filters them.
                    foreach (Devices.AuxVVK auxVVK in SystemResources.Frame.AuxVVKs)
                    {
                        // Same conversion rule as for the other unit kinds. A null Property skips
                        // the unit, and a value that cannot be converted ends the call.
                        if (Convert.ToBoolean(auxVVK.IsChecked.Property))
                        {
                            // Auxiliary units have one part only, so each checked unit gets
                            // exactly one call per setting.
                            switch (path)
                            {
                                #region Hold設置
                                // Hold case for auxiliary units.
                                case Path.Hold:
                                {
                                    // VideoProcPath is the only path written for auxiliary units.
                                    // None of the keyer, wipe or TE parts apply here.
                                    SetPathProperty(auxVVK.VideoProcPath.Hold, path, value);
                                    // Each checked auxiliary unit gets one call per setting, so
                                    // five checked units give five calls.
                                    break;
                                }
                                #endregion
                                #region Tension設置
                                // Tension case: one call with the Tension member of VideoProcPath.
                                case Path.Tension:
                                {
                                    SetPathProperty(auxVVK.VideoProcPath.Tension, path, value);
                                    break;
                                }
                                #endregion
                                #region Continuity設置
                                // Continuity case: one call with the Continuity member of
                                // VideoProcPath.
                                case Path.Continuity:
                                {
                                    SetPathProperty(auxVVK.VideoProcPath.Continuity, path, value);
                                    break;
                                }
                                #endregion
                                #region Bias設置
                                // Bias case: one call with the Bias member of VideoProcPath.
                                case Path.Bias:
                                {
                                    SetPathProperty(auxVVK.VideoProcPath.Bias, path, value);
                                    break;
                                }
                                #endregion
                                #region Type設置
                                // Type member of VideoProcPath. As the default label, this branch
                                // also takes any Path value outside the four named cases.
                                default:
                                {
                                    SetPathProperty(auxVVK.VideoProcPath.Type, path, value);
                                    // After the last auxiliary unit the try block ends. A call
                                    // that throws nothing has therefore written every checked unit
                                    // of each selected level type before it returns.
                                    break;
                                }
                                    #endregion
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // The exception is only logged and not rethrown, so the caller cannot tell whether
                // all units were updated. Units handled before the failure keep their new values.
                LogManager.LogException(ex);
            }
        }
	}
}
