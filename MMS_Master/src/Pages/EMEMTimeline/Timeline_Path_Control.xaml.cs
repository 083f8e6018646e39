/*
 * Writes path settings (curve type, hold, tension, continuity and bias) into the eDPM levels and
 * background generators held in SystemResources.Frame, and keeps their type and hold change
 * subscriptions attached to this page. OnKeypad_Trim stores the keypad in _keypad, maps its header
 * to tension, continuity or bias, and passes the value to ExecuteLevelSetPathType.
 * SetLevelUnlikeGroup walks every checked eDPM entry and the first background generator, sending
 * each sub-path property to SetPathProperty, which turns the chosen path into the stored value.
 * SetPathProperty reads shared state on each write: _keypad, isKnobHardwareUsed and the hold
 * button. CleanUpResources releases the type and hold subscriptions and Resubscribe makes them
 * again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Pages.EMEMTimeline;
using SharedEnums;
using UIShared;

namespace MMS_Master.Pages.EMEMTimeline
{
    using eDPM = Devices.eDPM;

    public partial class eDPMPathControl
    {
        #region METHODS


        /// <summary>
        /// Applies one path setting (curve type, hold, tension, continuity or bias) to every
        /// sub-path of the selected levels. The keyer/wipe/background group and the background
        /// group are tested separately, so one call can update both. One try covers the whole walk.
        /// An exception raised here, outside SetPathProperty, stops the remaining levels, and
        /// levels already changed stay changed.
        /// </summary>
        private void SetLevelUnlikeGroup(Path path, object value)
        {
            // The selection is tested by membership of a level type. The eDPM walk below depends
            // only on whether the eDPM type is present, and the background write depends only on
            // whether the background type is present. When the eDPM type is absent, none of the
            // keyer, wipe, global transform or transform walks run, and control goes straight to
            // the background test.
            try
            {
                //5690:Edpm Path Enhancement. 2011-04-26
                if (eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Contains(E_LikeLevelInfo.EDPM))
                {
                    // Only eDPM entries whose IsChecked is true are changed. Convert.ToBoolean
                    // treats a null Property as false. A string other than "True" or "False"
                    // throws and ends the whole pass.
                    foreach (eDPM eDPMTemp in SystemResources.Frame.EDPM)
                    {
                        // This checked test wraps all four sub-level walks. An unchecked eDPM
                        // entry therefore skips its keyer, wipe, global transform and transform
                        // paths together, and there is no separate check per sub-level. With three
                        // entries where only the second is unchecked, only the first and third are
                        // written.
                        if (Convert.ToBoolean(eDPMTemp.IsChecked.Property))
                        {
                            // For each keyer entry, the switch writes twelve fixed sub-paths plus
                            // one for each mask setup, chroma and mat fill colour entry. For
                            // example, 3 mask setups, 2 chroma entries and 1 mat fill colour give
                            // 12 + 3 + 2 + 1 = 18 SetPathProperty calls for that keyer entry. An
                            // eDPM entry with two such keyer entries gets 36.
                            foreach (eDPMKeyerPath eDPMKeyerPathTemp in eDPMTemp.eDPMKeyerPath)
                            {
                                #region SetPathProperty
                                // The five cases below list the same keyer sub-paths in the same
                                // order and differ only in which member they pass. A sub-path
                                // added to one case must be added to all five, or that setting
                                // will skip it without any error.
                                switch (path)
                                {
                                    // value is passed along for Hold too, but SetPathProperty
                                    // ignores it and uses the hold button's state.
                                    case Path.Hold:
                                        // Each argument, such as VideoProcPath.Hold, is evaluated
                                        // here, before SetPathProperty is entered. A null sub-path
                                        // object therefore throws in this method rather than
                                        // inside SetPathProperty's own try. It lands in the outer
                                        // catch and ends the walk for every later sub-path and
                                        // level.
                                        SetPathProperty(eDPMKeyerPathTemp.VideoProcPath.Hold, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.KeyerWipePath.Hold, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.KeyerWipe2Path.Hold, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.BoxGenPath.Hold, path, value);
                                        // MaskSetupPath, ChromaPath and MatFillColorPath each hold
                                        // several entries. Every entry gets the value, and an
                                        // empty collection writes nothing.
                                        foreach (eDPMKeyerPath.MaskSetup eDPMKeyerPathMaskSetupTemp in eDPMKeyerPathTemp.MaskSetupPath)
                                        {
                                            // The foreach reads MaskSetupPath in the outer try. If
                                            // a keyer entry's collection is null, the exception
                                            // ends the whole pass, not just this loop.
                                            SetPathProperty(eDPMKeyerPathMaskSetupTemp.Hold, path, value);
                                        }
                                        // OpacityPath and SetupPath sit between the mask setup and
                                        // chroma loops. Each call here is independent, so their
                                        // position decides only the order of the writes.
                                        SetPathProperty(eDPMKeyerPathTemp.OpacityPath.Hold, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.SetupPath.Hold, path, value);
                                        foreach (eDPMKeyerPath.Chroma eDPMKeyerPathChromaTemp in eDPMKeyerPathTemp.ChromaPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathChromaTemp.Hold, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnSizePath.Hold, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnBorderPath.Hold, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnWashPath.Hold, path, value);
                                        foreach (eDPMKeyerPath.MatFillColor eDPMKeyerPathMatFillColorTemp in eDPMKeyerPathTemp.MatFillColorPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathMatFillColorTemp.Hold, path, value);
                                        }
                                        // MatFillWashPath is a single sub-path, unlike the
                                        // MatFillColorPath collection just above. It gets exactly
                                        // one call per keyer entry, however many mat fill colour
                                        // entries exist.
                                        SetPathProperty(eDPMKeyerPathTemp.MatFillWashPath.Hold, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.ShadowPath.Hold, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.GlowPath.Hold, path, value);
                                        break;

                                    // This case, and the continuity and bias cases below, pass the
                                    // same value argument to every property in the pass. Every
                                    // selected sub-path therefore ends with the same number, with
                                    // no scaling or offset per sub-path.
                                    case Path.Tension:
                                        SetPathProperty(eDPMKeyerPathTemp.VideoProcPath.Tension, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.KeyerWipePath.Tension, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.KeyerWipe2Path.Tension, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.BoxGenPath.Tension, path, value);
                                        foreach (eDPMKeyerPath.MaskSetup eDPMKeyerPathMaskSetupTemp in eDPMKeyerPathTemp.MaskSetupPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathMaskSetupTemp.Tension, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.OpacityPath.Tension, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.SetupPath.Tension, path, value);
                                        foreach (eDPMKeyerPath.Chroma eDPMKeyerPathChromaTemp in eDPMKeyerPathTemp.ChromaPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathChromaTemp.Tension, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnSizePath.Tension, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnBorderPath.Tension, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnWashPath.Tension, path, value);
                                        foreach (eDPMKeyerPath.MatFillColor eDPMKeyerPathMatFillColorTemp in eDPMKeyerPathTemp.MatFillColorPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathMatFillColorTemp.Tension, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.MatFillWashPath.Tension, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.ShadowPath.Tension, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.GlowPath.Tension, path, value);
                                        break;

                                    // Continuity follows the tension case member for member. When
                                    // knob hardware is in use, SetPathProperty also sets SetType
                                    // to Sft on each of these properties before writing the value.
                                    case Path.Continuity:
                                        SetPathProperty(eDPMKeyerPathTemp.VideoProcPath.Continuity, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.KeyerWipePath.Continuity, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.KeyerWipe2Path.Continuity, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.BoxGenPath.Continuity, path, value);
                                        foreach (eDPMKeyerPath.MaskSetup eDPMKeyerPathMaskSetupTemp in eDPMKeyerPathTemp.MaskSetupPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathMaskSetupTemp.Continuity, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.OpacityPath.Continuity, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.SetupPath.Continuity, path, value);
                                        foreach (eDPMKeyerPath.Chroma eDPMKeyerPathChromaTemp in eDPMKeyerPathTemp.ChromaPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathChromaTemp.Continuity, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnSizePath.Continuity, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnBorderPath.Continuity, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnWashPath.Continuity, path, value);
                                        foreach (eDPMKeyerPath.MatFillColor eDPMKeyerPathMatFillColorTemp in eDPMKeyerPathTemp.MatFillColorPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathMatFillColorTemp.Continuity, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.MatFillWashPath.Continuity, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.ShadowPath.Continuity, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.GlowPath.Continuity, path, value);
                                        break;

                                    // Bias is the last of the three keypad-driven settings.
                                    // OnKeypad_Trim reaches it only when the keypad header is
                                    // exactly "Bias". A dot entered for bias resets each listed
                                    // property to the default for the keypad's data type instead
                                    // of writing a number.
                                    case Path.Bias:
                                        SetPathProperty(eDPMKeyerPathTemp.VideoProcPath.Bias, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.KeyerWipePath.Bias, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.KeyerWipe2Path.Bias, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.BoxGenPath.Bias, path, value);
                                        foreach (eDPMKeyerPath.MaskSetup eDPMKeyerPathMaskSetupTemp in eDPMKeyerPathTemp.MaskSetupPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathMaskSetupTemp.Bias, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.OpacityPath.Bias, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.SetupPath.Bias, path, value);
                                        foreach (eDPMKeyerPath.Chroma eDPMKeyerPathChromaTemp in eDPMKeyerPathTemp.ChromaPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathChromaTemp.Bias, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnSizePath.Bias, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnBorderPath.Bias, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnWashPath.Bias, path, value);
                                        foreach (eDPMKeyerPath.MatFillColor eDPMKeyerPathMatFillColorTemp in eDPMKeyerPathTemp.MatFillColorPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathMatFillColorTemp.Bias, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.MatFillWashPath.Bias, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.ShadowPath.Bias, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.GlowPath.Bias, path, value);
                                        break;

                                    // default handles the curve types (Linear, SLinear, Curve) and
                                    // any other Path value, all of which write to Type.
                                    // SetPathProperty then chooses the code that is stored.
                                    default:
                                        // Worked example: with path Curve, each Type below gets
                                        // (short)3. If value is a dot, SetPathProperty's dot test
                                        // runs before its switch, so each Type is reset to its
                                        // default whatever curve type was chosen. A Path value
                                        // with no case in SetPathProperty also lands here, but it
                                        // stores nothing unless value is a dot.
                                        SetPathProperty(eDPMKeyerPathTemp.VideoProcPath.Type, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.KeyerWipePath.Type, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.KeyerWipe2Path.Type, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.BoxGenPath.Type, path, value);
                                        foreach (eDPMKeyerPath.MaskSetup eDPMKeyerPathMaskSetupTemp in eDPMKeyerPathTemp.MaskSetupPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathMaskSetupTemp.Type, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.OpacityPath.Type, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.SetupPath.Type, path, value);
                                        foreach (eDPMKeyerPath.Chroma eDPMKeyerPathChromaTemp in eDPMKeyerPathTemp.ChromaPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathChromaTemp.Type, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnSizePath.Type, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnBorderPath.Type, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.PstPtnWashPath.Type, path, value);
                                        foreach (eDPMKeyerPath.MatFillColor eDPMKeyerPathMatFillColorTemp in eDPMKeyerPathTemp.MatFillColorPath)
                                        {
                                            SetPathProperty(eDPMKeyerPathMatFillColorTemp.Type, path, value);
                                        }
                                        SetPathProperty(eDPMKeyerPathTemp.MatFillWashPath.Type, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.ShadowPath.Type, path, value);
                                        SetPathProperty(eDPMKeyerPathTemp.GlowPath.Type, path, value);
                                        break;
                                }
                                #endregion
                            }

                            // Wipe levels carry five sub-paths. The same five must appear in every
                            // case below.
                            foreach (MEWipePath meWipePathTemp in eDPMTemp.WipePath)
                            {
                                #region SetPathProperty
                                // Each wipe entry gets exactly five calls whatever the setting, so
                                // two wipe entries under one checked eDPM entry give ten writes.
                                // The wipe walk runs after the keyer walk for the same eDPM entry.
                                // If a keyer sub-path throws outside SetPathProperty, this entry's
                                // wipes are never reached.
                                switch (path)
                                {
                                    case Path.Hold:
                                        // Each of these five calls stands alone. A property that
                                        // throws inside SetPathProperty is logged there, and the
                                        // next sub-path in the list is still written.
                                        SetPathProperty(meWipePathTemp.AspectOrRotatePath.Hold, path, value);
                                        SetPathProperty(meWipePathTemp.PosPath.Hold, path, value);
                                        SetPathProperty(meWipePathTemp.ModPath.Hold, path, value);
                                        SetPathProperty(meWipePathTemp.SplitsPath.Hold, path, value);
                                        SetPathProperty(meWipePathTemp.PatMixPath.Hold, path, value);
                                        break;

                                    case Path.Tension:
                                        SetPathProperty(meWipePathTemp.AspectOrRotatePath.Tension, path, value);
                                        SetPathProperty(meWipePathTemp.PosPath.Tension, path, value);
                                        SetPathProperty(meWipePathTemp.ModPath.Tension, path, value);
                                        SetPathProperty(meWipePathTemp.SplitsPath.Tension, path, value);
                                        SetPathProperty(meWipePathTemp.PatMixPath.Tension, path, value);
                                        break;

                                    case Path.Continuity:
                                        SetPathProperty(meWipePathTemp.AspectOrRotatePath.Continuity, path, value);
                                        SetPathProperty(meWipePathTemp.PosPath.Continuity, path, value);
                                        SetPathProperty(meWipePathTemp.ModPath.Continuity, path, value);
                                        SetPathProperty(meWipePathTemp.SplitsPath.Continuity, path, value);
                                        SetPathProperty(meWipePathTemp.PatMixPath.Continuity, path, value);
                                        break;

                                    case Path.Bias:
                                        SetPathProperty(meWipePathTemp.AspectOrRotatePath.Bias, path, value);
                                        SetPathProperty(meWipePathTemp.PosPath.Bias, path, value);
                                        SetPathProperty(meWipePathTemp.ModPath.Bias, path, value);
                                        SetPathProperty(meWipePathTemp.SplitsPath.Bias, path, value);
                                        SetPathProperty(meWipePathTemp.PatMixPath.Bias, path, value);
                                        break;

                                    // As in the keyer walk, default covers Linear, SLinear and
                                    // Curve. SetPathProperty maps them to 1, 2 and 3 in each of
                                    // the five Type properties.
                                    default:
                                        SetPathProperty(meWipePathTemp.AspectOrRotatePath.Type, path, value);
                                        SetPathProperty(meWipePathTemp.PosPath.Type, path, value);
                                        SetPathProperty(meWipePathTemp.ModPath.Type, path, value);
                                        SetPathProperty(meWipePathTemp.SplitsPath.Type, path, value);
                                        SetPathProperty(meWipePathTemp.PatMixPath.Type, path, value);
                                        break;
                                }
                                #endregion
                            }

                            // Global transform levels carry eleven sub-paths. Unlike TEPath below,
                            // they have no Skew, Crop, Corner, Interp, Shadow, Kurl or
                            // SplitMirrors path.
                            foreach (MEGlobalTEPath meGlobalTEPathTemp in eDPMTemp.GlobalTEPath)
                            {
                                #region SetPathProperty
                                // Eleven calls per global transform entry: locate, rotate, three
                                // source spins, three target spins, aspect, perspective and
                                // post-transform. One global entry plus one transform entry under
                                // the same eDPM entry give 11 + 18 = 29 writes for those two
                                // walks.
                                switch (path)
                                {
                                    // Hold stores the negated hold button state, not value. Every
                                    // one of these eleven properties gets the same boolean.
                                    case Path.Hold:
                                        SetPathProperty(meGlobalTEPathTemp.LocatePath.Hold, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.RotatePath.Hold, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinXPath.Hold, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinYPath.Hold, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinZPath.Hold, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinXPath.Hold, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinYPath.Hold, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinZPath.Hold, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.AspectPath.Hold, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.PerspPath.Hold, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.PostXformPath.Hold, path, value);
                                        break;

                                    // This is the same eleven sub-paths as the hold case. A dot
                                    // value resets each of them to its default instead of storing
                                    // a tension.
                                    case Path.Tension:
                                        SetPathProperty(meGlobalTEPathTemp.LocatePath.Tension, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.RotatePath.Tension, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinXPath.Tension, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinYPath.Tension, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinZPath.Tension, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinXPath.Tension, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinYPath.Tension, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinZPath.Tension, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.AspectPath.Tension, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.PerspPath.Tension, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.PostXformPath.Tension, path, value);
                                        break;

                                    case Path.Continuity:
                                        SetPathProperty(meGlobalTEPathTemp.LocatePath.Continuity, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.RotatePath.Continuity, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinXPath.Continuity, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinYPath.Continuity, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinZPath.Continuity, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinXPath.Continuity, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinYPath.Continuity, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinZPath.Continuity, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.AspectPath.Continuity, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.PerspPath.Continuity, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.PostXformPath.Continuity, path, value);
                                        break;

                                    case Path.Bias:
                                        SetPathProperty(meGlobalTEPathTemp.LocatePath.Bias, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.RotatePath.Bias, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinXPath.Bias, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinYPath.Bias, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinZPath.Bias, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinXPath.Bias, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinYPath.Bias, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinZPath.Bias, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.AspectPath.Bias, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.PerspPath.Bias, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.PostXformPath.Bias, path, value);
                                        break;

                                    default:
                                        SetPathProperty(meGlobalTEPathTemp.LocatePath.Type, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.RotatePath.Type, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinXPath.Type, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinYPath.Type, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.SourceSpinZPath.Type, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinXPath.Type, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinYPath.Type, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.TargetSpinZPath.Type, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.AspectPath.Type, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.PerspPath.Type, path, value);
                                        SetPathProperty(meGlobalTEPathTemp.PostXformPath.Type, path, value);
                                        break;
                                }
                                #endregion
                            }

                            // Transform levels carry eighteen sub-paths. Keep the list identical
                            // across all five cases.
                            foreach (METEPath meTEPathTemp in eDPMTemp.TEPath)
                            {
                                #region SetPathProperty
                                // The first eleven sub-paths match the global transform list, with
                                // SkewPath inserted after the target spins. The last six, CropPath
                                // through SplitMirrorsPath, are written only on transform entries.
                                // Worked total: one checked eDPM entry with one keyer (no mask,
                                // chroma or mat fill entries), one wipe, one global and one
                                // transform entry makes 12 + 5 + 11 + 18 = 46 calls.
                                switch (path)
                                {
                                    case Path.Hold:
                                        SetPathProperty(meTEPathTemp.LocatePath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.RotatePath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinXPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinYPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinZPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinXPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinYPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinZPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.SkewPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.AspectPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.PerspPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.PostXformPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.CropPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.CornerPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.InterpPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.ShadowPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.KurlPath.Hold, path, value);
                                        SetPathProperty(meTEPathTemp.SplitMirrorsPath.Hold, path, value);
                                        break;

                                    case Path.Tension:
                                        SetPathProperty(meTEPathTemp.LocatePath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.RotatePath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinXPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinYPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinZPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinXPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinYPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinZPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.SkewPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.AspectPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.PerspPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.PostXformPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.CropPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.CornerPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.InterpPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.ShadowPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.KurlPath.Tension, path, value);
                                        SetPathProperty(meTEPathTemp.SplitMirrorsPath.Tension, path, value);
                                        break;

                                    case Path.Continuity:
                                        SetPathProperty(meTEPathTemp.LocatePath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.RotatePath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinXPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinYPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinZPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinXPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinYPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinZPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.SkewPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.AspectPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.PerspPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.PostXformPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.CropPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.CornerPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.InterpPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.ShadowPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.KurlPath.Continuity, path, value);
                                        SetPathProperty(meTEPathTemp.SplitMirrorsPath.Continuity, path, value);
                                        break;

                                    case Path.Bias:
                                        SetPathProperty(meTEPathTemp.LocatePath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.RotatePath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinXPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinYPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinZPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinXPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinYPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinZPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.SkewPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.AspectPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.PerspPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.PostXformPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.CropPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.CornerPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.InterpPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.ShadowPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.KurlPath.Bias, path, value);
                                        SetPathProperty(meTEPathTemp.SplitMirrorsPath.Bias, path, value);
                                        break;

                                    // With path Linear, each of these eighteen Type properties
                                    // gets (short)1. With SLinear each gets (short)2.
                                    default:
                                        SetPathProperty(meTEPathTemp.LocatePath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.RotatePath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinXPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinYPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.SourceSpinZPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinXPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinYPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.TargetSpinZPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.SkewPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.AspectPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.PerspPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.PostXformPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.CropPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.CornerPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.InterpPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.ShadowPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.KurlPath.Type, path, value);
                                        SetPathProperty(meTEPathTemp.SplitMirrorsPath.Type, path, value);
                                        break;
                                }
                                #endregion
                            }
                        }
                    }
                }

                // This is not an else. The background group is tested on its own, so the
                // background is updated whether or not the keyer/wipe/background group was.
                if (eDPMPathControlModel.Instance.SelectedLevelTypeHashtable.Contains(E_LikeLevelInfo.LIKELEVELGROUP_BACKGROUND))
                {
                    // Only the first background generator is written here, although the subscribe
                    // and unsubscribe methods walk all of them. An empty EdpmBckgdGen throws here
                    // and is logged. Keyer, wipe and transform changes made above stay in place.
                    eDPMBkgdGen eDPMBkgdGenTemp = SystemResources.Frame.EdpmBckgdGen[0];
                    // Only this generator's own IsChecked gates the background write. It uses the
                    // same Convert.ToBoolean test as the eDPM entries, so a null state skips the
                    // background. A value that cannot convert throws into the outer catch.
                    if (Convert.ToBoolean(eDPMBkgdGenTemp.IsChecked.Property))
                    {
                        #region SetPathProperty
                        // The background has no fixed sub-paths; every write comes from the colour
                        // and wash collections. With 2 colour entries and 1 wash entry, each case
                        // makes 3 calls. A checked generator with both collections empty receives
                        // nothing.
                        switch (path)
                        {
                            // Background hold reads the same hold button as the eDPM levels. One
                            // pass therefore gives the background and the levels the same hold
                            // state.
                            case Path.Hold:
                                foreach (eDPMBkgdGen.BkgdColor eDPMBkgdGenColorTemp in eDPMBkgdGenTemp.BkgdColorPath)
                                {
                                    SetPathProperty(eDPMBkgdGenColorTemp.Hold, path, value);
                                }
                                foreach (eDPMBkgdGen.BkgdWash eDPMBkgdGenPathWashTemp in eDPMBkgdGenTemp.BkgdWashPath)
                                {
                                    SetPathProperty(eDPMBkgdGenPathWashTemp.Hold, path, value);
                                }
                                break;

                            // The background receives the same keypad value that the keyer, wipe
                            // and transform paths received earlier in this call.
                            case Path.Tension:
                                foreach (eDPMBkgdGen.BkgdColor eDPMBkgdGenColorTemp in eDPMBkgdGenTemp.BkgdColorPath)
                                {
                                    SetPathProperty(eDPMBkgdGenColorTemp.Tension, path, value);
                                }
                                foreach (eDPMBkgdGen.BkgdWash eDPMBkgdGenPathWashTemp in eDPMBkgdGenTemp.BkgdWashPath)
                                {
                                    SetPathProperty(eDPMBkgdGenPathWashTemp.Tension, path, value);
                                }
                                break;

                            case Path.Continuity:
                                foreach (eDPMBkgdGen.BkgdColor eDPMBkgdGenColorTemp in eDPMBkgdGenTemp.BkgdColorPath)
                                {
                                    SetPathProperty(eDPMBkgdGenColorTemp.Continuity, path, value);
                                }
                                foreach (eDPMBkgdGen.BkgdWash eDPMBkgdGenPathWashTemp in eDPMBkgdGenTemp.BkgdWashPath)
                                {
                                    SetPathProperty(eDPMBkgdGenPathWashTemp.Continuity, path, value);
                                }
                                break;

                            case Path.Bias:
                                foreach (eDPMBkgdGen.BkgdColor eDPMBkgdGenColorTemp in eDPMBkgdGenTemp.BkgdColorPath)
                                {
                                    SetPathProperty(eDPMBkgdGenColorTemp.Bias, path, value);
                                }
                                foreach (eDPMBkgdGen.BkgdWash eDPMBkgdGenPathWashTemp in eDPMBkgdGenTemp.BkgdWashPath)
                                {
                                    SetPathProperty(eDPMBkgdGenPathWashTemp.Bias, path, value);
                                }
                                break;

                            default:
                                foreach (eDPMBkgdGen.BkgdColor eDPMBkgdGenColorTemp in eDPMBkgdGenTemp.BkgdColorPath)
                                {
                                    SetPathProperty(eDPMBkgdGenColorTemp.Type, path, value);
                                }
                                foreach (eDPMBkgdGen.BkgdWash eDPMBkgdGenPathWashTemp in eDPMBkgdGenTemp.BkgdWashPath)
                                {
                                    SetPathProperty(eDPMBkgdGenPathWashTemp.Type, path, value);
                                }
                                break;
                        }
                        #endregion
                    }
                }
            }
            catch (Exception exep)
            {
                // The exception is logged and the method returns normally. The caller gets no sign
                // that part of the selection was left unchanged.
                LogManager.LogException(exep);
            }
        }

        /// <summary>
        /// Writes one path setting to one property. Each call has its own try, so a property that
        /// throws is logged and the caller moves on to the next property. The rest of the level is
        /// not abandoned.
        /// </summary>
        private void SetPathProperty(IProperty property, Path path, object value)
        {
            // Every exception from the dot test, the knob step or the write is caught here.
            // SetLevelUnlikeGroup then goes on with the next property in its list.
            try
            {
                // A dot entered on the keypad restores the default. The property gets the default
                // for the keypad's current data type and nothing else is written, so the knob
                // SetType step below is skipped as well. This reads _keypad, which OnKeypad_Trim
                // stores. If _keypad is still null, the exception is logged and the property keeps
                // its value.
                if (MMSMasterHelper.IsDot(value))
                {
                    // The dot test comes before the switch, so it also applies to Type and Hold
                    // properties. Choosing a curve type or hold with a dot value resets those
                    // properties instead of storing 1, 2, 3 or the button state.
                    property.SetDefaultProperty(_keypad.DataType);
                    return;
                }

                // With knob hardware in use, only tension, continuity and bias get SetType Sft.
                // The curve type and hold never do. SetType is assigned ahead of Property below.
                // Nothing in this method sets it back, so it stays Sft for later writes to the
                // same property.
                if (isKnobHardwareUsed)
                {
                    // Example: with knob hardware in use, a tension write sets SetType to Sft and
                    // then stores value. A Linear write to a Type property leaves that property's
                    // SetType as it was. With knob hardware off, this test is never reached and no
                    // SetType is touched.
                    if ((path.Equals(Path.Tension)) || (path.Equals(Path.Continuity)) || (path.Equals(Path.Bias)))
                    {
                        property.SetType = E_Cpl2SetType.Sft;
                    }
                }

                // Curve types are stored as short codes: Linear 1, SLinear 2, Curve 3. They are
                // boxed as short, not int, so the property must accept a short. A Path value with
                // no case here leaves Property unchanged.
                switch (path)
                {
                    case Path.Linear:
                        // Example: Path.SLinear stores (short)2 in every Type property the walk
                        // reaches. Linear and Curve store 1 and 3 the same way.
                        property.Property = (short)1;
                        break;

                    case Path.SLinear:
                        property.Property = (short)2;
                        break;

                    case Path.Curve:
                        property.Property = (short)3;
                        break;

                    // Hold ignores value and stores the negation of the hold button's checked
                    // state. Every property in one pass gets the same result, because the button
                    // does not change during the walk. If IsChecked is null, .Value throws, and
                    // that property is logged and skipped.
                    case Path.Hold:
                        // Example: with the hold button checked, IsChecked.Value is true and every
                        // property gets false. With the button unchecked, every property gets
                        // true. The value argument has no effect here.
                        property.Property = !HoldPath_Button.IsChecked.Value;
                        break;

                    // Tension, continuity and bias store the keypad value exactly as it arrived.
                    // There is no conversion or range check here.
                    case Path.Tension:
                        // The object is assigned as OnKeypad_Trim received it, so its runtime type
                        // is whatever the keypad supplied. If the property rejects it with an
                        // exception, the catch below logs it and only this property is skipped.
                        property.Property = value;
                        break;

                    case Path.Continuity:
                        property.Property = value;
                        break;

                    case Path.Bias:
                        property.Property = value;
                        break;
                }
            }
            catch (Exception exep)
            {
                // Logging ends only this property's write. The caller continues with its next
                // SetPathProperty call.
                LogManager.LogException(exep);
            }
        }

        /// <summary>
        /// Passes UpdateEDPMPathGroupName the stored name list that matches the kind of the first
        /// selected eDPM sub-level. Example: a name containing "WipePath" sends
        /// selectedWipePathName, and a name containing "GlobalTEPath" sends
        /// selectedGlobalTEPathName even though it also contains "TEPath". String.Contains is
        /// ordinal and case-sensitive here, so "tepath" in lower case matches nothing.
        /// </summary>
        private void UpdateIndividualPathGroupNameList()
        {
            // Each test reads FirstSelectedEDPMSubLevelName from the model singleton again, and
            // only the first test that matches runs.
            try
            {
                // The order of these tests matters. "GlobalTEPath" contains "TEPath", so the
                // GlobalTEPath test must stay ahead of the TEPath test. The extra !Contains on the
                // TEPath test also keeps a global name out of that branch. A name that matches
                // none of the four updates nothing. A null name throws and is logged.
                if (eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName.Contains("KeyerPath"))
                    this.UpdateEDPMPathGroupName(this.selectedKeyerPathName);
                else if (eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName.Contains("WipePath"))
                    this.UpdateEDPMPathGroupName(this.selectedWipePathName);
                else if (eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName.Contains("GlobalTEPath"))
                    this.UpdateEDPMPathGroupName(this.selectedGlobalTEPathName);
                else if (eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName.Contains("TEPath") && !eDPMPathControlModel.Instance.FirstSelectedEDPMSubLevelName.Contains("GlobalTEPath"))
                    this.UpdateEDPMPathGroupName(this.selectedTEPathName);
            }
            catch (Exception exep)
            {
                // On failure, the exception is logged and no list reaches UpdateEDPMPathGroupName
                // from this call.
                LogManager.LogException(exep);
            }
        }

        /// <summary>
        /// Toggles selectedPathGroup in nameList: it is removed when present and added when absent,
        /// then the whole list is pushed. The caller's list is changed in place. Since a name is
        /// only added when absent, this method never adds a duplicate. Matching is ordinal, so
        /// names differing only in case count as different.
        /// </summary>
        private void UpdateIndividualPathGroupNameList(List<String> nameList, String selectedPathGroup)
        {
            // Example: nameList ["A", "B"] with selectedPathGroup "B" becomes ["A"]. With "C", it
            // becomes ["A", "B", "C"], with the new name added at the end. A null nameList throws
            // on Contains, is logged, and nothing is pushed. A null selectedPathGroup is toggled
            // like any other entry, since List<String> accepts null.
            try
            {
                // Contains and Remove compare with string equality. Remove takes out the first
                // match only, which is enough because this method never adds a second copy.
                if (nameList.Contains(selectedPathGroup))
                    nameList.Remove(selectedPathGroup);
                else
                    nameList.Add(selectedPathGroup);

                // The whole list is passed every time, including when removing the last name
                // leaves it empty.
                this.UpdateEDPMPathGroupName(nameList);
            }
            catch (Exception exep)
            {
                // If UpdateEDPMPathGroupName throws, the toggle above has already changed the
                // caller's list, and that change stays after the exception is logged.
                LogManager.LogException(exep);
            }
        }

        /// <summary>
        /// Subscribes to path type changes on every eDPM entry, each of its global transform,
        /// keyer, transform and wipe sub-levels, and every background generator. Each sub-level and
        /// background generator subscribes first and then runs its type update. The eDPM entry
        /// itself only subscribes. UnassignTypePropertyChanged releases these subscriptions.
        /// </summary>
        private void AssignTypePropertyChanged()
        {
            // One try covers every level and every generator. An exception from any subscribe or
            // update call stops the rest: earlier subscriptions stay in place and later ones are
            // never made.
            try
            {
                // Levels are read from SystemResources.Frame.EDPM when this runs. The release pass
                // walks whatever that collection holds at the time it runs.
                foreach (eDPM eDPMTemp in SystemResources.Frame.EDPM)
                {
                    // The eDPM entry is subscribed before its sub-levels in both the assign and
                    // the unassign passes.
                    eDPMTemp.AssignTypePropertyChangedEventHandler();
                    // Within each eDPM entry, the sub-levels run in the order global transform,
                    // keyer, transform, wipe. Every assign and unassign method here uses the same
                    // order.
                    foreach (MEGlobalTEPath megTEPathTemp in eDPMTemp.GlobalTEPath)
                    {
                        megTEPathTemp.AssignTypePropertyChangedEventHandler();
                        // The update runs right after this sub-level subscribes, so its type is
                        // refreshed with its handler already attached.
                        megTEPathTemp.UpdateMEGlobalTEPathType();
                    }
                    foreach (eDPMKeyerPath eDPMKeyerPathTemp in eDPMTemp.eDPMKeyerPath)
                    {
                        eDPMKeyerPathTemp.AssignTypePropertyChangedEventHandler();
                        eDPMKeyerPathTemp.UpdateeDPMKeyerPathType();
                    }
                    foreach (METEPath metePathTemp in eDPMTemp.TEPath)
                    {
                        metePathTemp.AssignTypePropertyChangedEventHandler();
                        metePathTemp.UpdateMETEPathType();
                    }
                    foreach (MEWipePath meWipePathTemp in eDPMTemp.WipePath)
                    {
                        meWipePathTemp.AssignTypePropertyChangedEventHandler();
                        meWipePathTemp.UpdateMEWipePathType();
                    }

                }

                // Every background generator is subscribed here, not only the first one that
                // SetLevelUnlikeGroup writes.
                foreach (eDPMBkgdGen eDPMBackgroundTemp in SystemResources.Frame.EdpmBckgdGen)
                {
                    // Generators are handled one at a time, each subscribing and then calling
                    // UpdatePathType, after every eDPM entry is done. A failure in any eDPM
                    // sub-level therefore leaves every generator without a type subscription.
                    eDPMBackgroundTemp.AssignTypePropertyChangedEventHandler();
                    eDPMBackgroundTemp.UpdatePathType();
                }
            }
            catch (Exception exep)
            {
                // The exception is logged here and does not reach Resubscribe, so Resubscribe
                // still goes on to AssignHoldPropertyChanged.
                LogManager.LogException(exep);
            }
        }

        /// <summary>
        /// Same walk and order as AssignTypePropertyChanged, applied to hold. The eDPM entry
        /// subscribes without an update call. Its sub-levels and the background generators
        /// subscribe and then update. UnassignHoldPropertyChanged releases these subscriptions.
        /// </summary>
        private void AssignHoldPropertyChanged()
        {
            // Resubscribe calls this right after AssignTypePropertyChanged, over the same
            // collections. A failure here is logged inside this method, so the model's tension,
            // continuity and bias step in Resubscribe still runs.
            try
            {
                foreach (eDPM eDPMTemp in SystemResources.Frame.EDPM)
                {
                    eDPMTemp.AssignHoldPropertyChangedEventHandler();

                    foreach (MEGlobalTEPath megTEPathTemp in eDPMTemp.GlobalTEPath)
                    {
                        megTEPathTemp.AssignHoldPropertyChangedEventHandler();
                        // The hold update runs right after each sub-level subscribes. If one
                        // sub-level's update throws, every later sub-level and generator is left
                        // without a hold subscription.
                        megTEPathTemp.UpdateMEGlobalTEPathHold();
                    }
                    foreach (eDPMKeyerPath eDPMKeyerPathTemp in eDPMTemp.eDPMKeyerPath)
                    {
                        eDPMKeyerPathTemp.AssignHoldPropertyChangedEventHandler();
                        eDPMKeyerPathTemp.UpdateeDPMKeyerPathHold();
                    }
                    foreach (METEPath metePathTemp in eDPMTemp.TEPath)
                    {
                        metePathTemp.AssignHoldPropertyChangedEventHandler();
                        metePathTemp.UpdateMETEPathHold();
                    }
                    foreach (MEWipePath meWipePathTemp in eDPMTemp.WipePath)
                    {
                        meWipePathTemp.AssignHoldPropertyChangedEventHandler();
                        meWipePathTemp.UpdateMEWipePathHold();
                    }
                }
             
                // Generators come after all eDPM entries. A failure in any eDPM sub-level's hold
                // step leaves every generator without a hold subscription.
                foreach (eDPMBkgdGen eDPMBackgroundTemp in SystemResources.Frame.EdpmBckgdGen)
                {
                    eDPMBackgroundTemp.AssignHoldPropertyChangedEventHandler();
                    eDPMBackgroundTemp.UpdatePathHold();
                }
            }
            catch (Exception exep)
            {
                LogManager.LogException(exep);
            }
        }

        /// <summary>
        /// Releases type subscriptions over the same collections as AssignTypePropertyChanged, with
        /// no update calls. Keep the two methods walking the same levels, so that every
        /// subscription made there is released here.
        /// </summary>
        private void UnassignTypePropertyChanged()
        {
            // Unlike the assign pass, nothing is refreshed here. Only the unassign calls are made,
            // in the same level order.
            try
            {
                foreach (eDPM eDPMTemp in SystemResources.Frame.EDPM)
                {
                    eDPMTemp.UnassignTypePropertyChangedEventHandler();
                    foreach (MEGlobalTEPath megTEPathTemp in eDPMTemp.GlobalTEPath)
                        megTEPathTemp.UnassignTypePropertyChangedEventHandler();
                    foreach (eDPMKeyerPath eDPMKeyerPathTemp in eDPMTemp.eDPMKeyerPath)
                        eDPMKeyerPathTemp.UnassignTypePropertyChangedEventHandler();
                    foreach (METEPath metePathTemp in eDPMTemp.TEPath)
                        metePathTemp.UnassignTypePropertyChangedEventHandler();
                    foreach (MEWipePath meWipePathTemp in eDPMTemp.WipePath)
                        meWipePathTemp.UnassignTypePropertyChangedEventHandler();
                }

                // Generators are released after all eDPM entries. An exception from any eDPM level
                // leaves every generator still subscribed for type.
                foreach (eDPMBkgdGen eDPMBackgroundTemp in SystemResources.Frame.EdpmBckgdGen)
                    eDPMBackgroundTemp.UnassignTypePropertyChangedEventHandler();
            }
            catch (Exception exep)
            {
                // This method logs its own exception. CleanUpResources still goes on to
                // UnassignHoldPropertyChanged and then the base cleanup.
                LogManager.LogException(exep);
            }
        }

        /// <summary>
        /// Release counterpart of AssignHoldPropertyChanged. It must walk the same levels for the
        /// same reason.
        /// </summary>
        private void UnassignHoldPropertyChanged()
        {
            try
            {
                foreach (eDPM eDPMTemp in SystemResources.Frame.EDPM)
                {
                    eDPMTemp.UnassignHoldPropertyChangedEventHandler();
                    foreach (MEGlobalTEPath megTEPathTemp in eDPMTemp.GlobalTEPath)
                        megTEPathTemp.UnassignHoldPropertyChangedEventHandler();
                    foreach (eDPMKeyerPath eDPMKeyerPathTemp in eDPMTemp.eDPMKeyerPath)
                        eDPMKeyerPathTemp.UnassignHoldPropertyChangedEventHandler();
                    foreach (METEPath metePathTemp in eDPMTemp.TEPath)
                        metePathTemp.UnassignHoldPropertyChangedEventHandler();
                    foreach (MEWipePath meWipePathTemp in eDPMTemp.WipePath)
                        meWipePathTemp.UnassignHoldPropertyChangedEventHandler();
                }

                foreach (eDPMBkgdGen eDPMBackgroundTemp in SystemResources.Frame.EdpmBckgdGen)
                    eDPMBackgroundTemp.UnassignHoldPropertyChangedEventHandler();
            }
            catch (Exception exep)
            {
                // Logged here, so CleanUpResources still reaches base.CleanUpResources even if
                // some hold subscriptions were not released.
                LogManager.LogException(exep);
            }
        }

        /// <summary>
        /// Order here: sub-path states are reset first, then the type and hold subscriptions are
        /// released, then the base cleanup runs. All steps share one try. A failure in any step
        /// skips every later step, including base.CleanUpResources.
        /// </summary>
        public override void CleanUpResources()
        {
            // The resets come before the unsubscribe calls, so they run while the type and hold
            // handlers are still attached.
            try
            {
                // Each reset is its own step. Adding a new path family means adding its reset
                // here, next to its subscribe and unsubscribe calls.
                ReseteDPMWipePathState();
                ReseteDPMKeyerPathState();
                ReseteDPMGlobalTEPathState();
                ReseteDPMTEPathState();
                ResetEDPMBkgdPathState();

                //remove type property changed
                UnassignTypePropertyChanged();

                //remove hold property changed
                UnassignHoldPropertyChanged();
                // Base cleanup runs last, after this page's handlers are released. The two
                // unassign methods catch their own exceptions, so only an exception escaping one
                // of the resets can skip this call.
                base.CleanUpResources();
            }
            catch (Exception exep)
            {
                LogManager.LogException(exep);
            }
        }

        /// <summary>
        /// Mirrors CleanUpResources in reverse. The base runs first, then the type and hold
        /// subscriptions are made, then the model's tension, continuity and bias are set. If
        /// base.Resubscribe throws, none of this page's subscriptions are made.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                // The base resubscribe runs first, so its subscriptions exist before this page's
                // type and hold handlers are attached and their update calls run.
                base.Resubscribe();

                //set type property changed
                AssignTypePropertyChanged();

                //set hold property changed
                AssignHoldPropertyChanged();
                // Runs only after both subscription passes have completed without throwing.
                eDPMPathControlModel.Instance.SetTensionContinuityBias();
            }
            catch (Exception exep)
            {
                // The two assign methods log their own exceptions. This catch receives only
                // exceptions from base.Resubscribe or SetTensionContinuityBias.
                LogManager.LogException(exep);
            }
        }
        #endregion

        #region EVENT HANDLERS

        /// <summary> 
        /// Handle a trim value entered on the keypad
        /// </summary>
        private void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                // sender must be an SWR_Num_Input. Anything else throws InvalidCastException,
                // which is logged. The keypad is kept in _keypad because SetPathProperty reads its
                // DataType when a dot is entered.
                this._keypad = (SWR_Num_Input)sender;

                // Each call made while IsUpdateStopAwhile is true adds one more KnobValueChanged
                // subscription to currentKeypadKnob. This handler never removes one.
                if (_keypad.IsUpdateStopAwhile)
                {
                    // If currentKeypadKnob is null, this line throws and the header switch below
                    // is skipped, so the entered value is not applied. The handler added is always
                    // OnKeypadTextInputUpdated.
                    this.currentKeypadKnob.KnobValueChanged += new MMS_Knob_Control.KnobValueEventHandler(this.OnKeypadTextInputUpdated);
                }

                // HeaderMsg is matched exactly and with case. A keypad with any other header
                // applies nothing, so curve type and hold are never set from this handler.
                switch (_keypad.HeaderMsg)
                {
                    // Example: a keypad whose HeaderMsg is "Tension" sends Path.Tension and Value
                    // to ExecuteLevelSetPathType. "tension" in lower case matches no case and
                    // sends nothing.
                    case "Tension":
                        this.ExecuteLevelSetPathType(Path.Tension, Value);
                        break;
                    case "Continuity":
                        this.ExecuteLevelSetPathType(Path.Continuity, Value);
                        break;
                    case "Bias":
                        this.ExecuteLevelSetPathType(Path.Bias, Value);
                        break;
                }
            }
            catch (Exception exep)
            {
                // A failed cast, a null currentKeypadKnob or an exception escaping
                // ExecuteLevelSetPathType ends here. After a successful cast, _keypad keeps the
                // new keypad even if a later step failed. After a failed cast, it keeps its
                // earlier value.
                LogManager.LogException(exep);
            }
        }    
        
        #endregion
    }
}
