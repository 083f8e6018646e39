/*
 * Pushes one edited timeline-path setting out to the selected parameter blocks of the device
 * model, split into four setting groups: keyer, transition, wipe and global TE. Each Set...Group
 * method walks SystemResources.Frame.EDPM and keeps entries whose IsChecked converts to true. It
 * casts each kept entry to MixEffectBase, walks that entry's own sub-path collection and keeps the
 * checked ones. Inside a checked sub-path, each parameter block whose own flag is true gets
 * SetPathProperty calls: the Path argument picks the Hold, Tension, Continuity, Bias or Type
 * member as target, and value is passed on untouched. All three selection levels must be true. Any
 * exception ends the rest of the pass and is only logged, so writes already made stay in place.
 */
using System;
using System.Windows;
using Devices;
using LogNut;
using UIShared;

namespace MMS_Master.Pages.EMEMTimeline
{
    using eDPM = Devices.eDPM;

	/// <summary>
	/// Interaction logic for eDPMPathControl.xaml
	/// </summary>
	public partial class eDPMPathControl : PageBase
	{
        #region Keyer Setting Group
        /// <summary>
        /// Applies one Path setting to every checked parameter block of every checked keyer path on
        /// every checked eDPM entry. Path both picks the member (Hold, Tension, Continuity, Bias,
        /// or Type for anything else) and is forwarded to SetPathProperty; value is never inspected
        /// here. Example: path Path.Bias, one checked keyer path, and only ShadowPath and GlowPath
        /// checked inside it, gives exactly two calls, ShadowPath.Bias then GlowPath.Bias.
        /// </summary>
        private void SetKeyerGroup(Path path, object value)
        {
            // One try wraps the whole nested walk. The first failure anywhere (the cast, an
            // element-0 read, a boolean conversion or SetPathProperty itself) abandons every
            // remaining block, keyer path and entry, and calls already made are not rolled back.
            try
            {
                // The entry collection is read from SystemResources on each call rather than held
                // by the page, so the selection reflects the frame model at call time; the loop
                // variable is typed through the eDPM alias for Devices.eDPM.
                foreach (eDPM me in SystemResources.Frame.EDPM)
                {
                    // Convert.ToBoolean returns false for a null property, so an entry with no
                    // flag value is skipped. A numeric flag counts as true when non-zero, a string
                    // must parse as True or False, and anything unconvertible throws into the
                    // catch and ends the pass.
                    if (Convert.ToBoolean(me.IsChecked.Property))
                    {
                        // The keyer path collection is reached through MixEffectBase. An entry of
                        // any other type makes the cast throw InvalidCastException, which is
                        // logged and stops the update for that entry and all later ones.
                        foreach (eDPMKeyerPath eDPMKeyerPath in ((MixEffectBase)me).eDPMKeyerPath)
                        {
                            // Second selection level: a keyer path is visited only when its own
                            // flag is set, even under a checked entry. Unchecked keyer paths of a
                            // checked entry keep their current settings.
                            if (Convert.ToBoolean(eDPMKeyerPath.IsChecked.Property))
                            {
                                // Third selection level. Each of the fifteen blocks below is
                                // tested on its own, so one call can write any subset of them,
                                // always in the fixed order written here.
                                if (Convert.ToBoolean(eDPMKeyerPath.VideoProcPath.IsChecked.Property))
                                {
                                    // Picks which member of VideoProcPath receives the write. The
                                    // switch is evaluated per block, and the same five-way mapping
                                    // recurs for every block in this file.
                                    switch (path)
                                    {
                                        // Hold maps to the block's Hold member. Path is still
                                        // forwarded, so SetPathProperty receives both the chosen
                                        // target and which setting it stands for.
                                        case Path.Hold:
                                            SetPathProperty(eDPMKeyerPath.VideoProcPath.Hold, path, value);
                                            break;
                                        // Tension maps to the Tension member; no other member of
                                        // the block is touched by this call.
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.VideoProcPath.Tension, path, value);
                                            break;
                                        // Continuity maps to the Continuity member of the same
                                        // block.
                                        case Path.Continuity:
                                            SetPathProperty(eDPMKeyerPath.VideoProcPath.Continuity, path, value);
                                            break;
                                        // Bias is the last named case; only these four Path values
                                        // are matched explicitly in every switch of this file.
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.VideoProcPath.Bias, path, value);
                                            break;
                                        // Any Path value not matched above, whatever its name,
                                        // falls through to Type. A newly added Path member would
                                        // therefore land on Type in every switch here unless a
                                        // case is added for it.
                                        default:
                                            SetPathProperty(eDPMKeyerPath.VideoProcPath.Type, path, value);
                                            break;
                                    }
                                }
                                // KeyerWipePath is tested whether or not VideoProcPath was
                                // written, so both blocks can receive the same value in one call.
                                if (Convert.ToBoolean(eDPMKeyerPath.KeyerWipePath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        // Same mapping as the VideoProcPath switch, now aimed at
                                        // the KeyerWipePath members.
                                        case Path.Hold:
                                            SetPathProperty(eDPMKeyerPath.KeyerWipePath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.KeyerWipePath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(eDPMKeyerPath.KeyerWipePath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.KeyerWipePath.Bias, path, value);
                                            break;
                                        // For KeyerWipePath too, the catch-all default writes the
                                        // Type member.
                                        default:
                                            SetPathProperty(eDPMKeyerPath.KeyerWipePath.Type, path, value);
                                            break;
                                    }
                                }
                                // KeyerWipe2Path is a separate block from KeyerWipePath with its
                                // own flag, so selecting one of the two does not select the other.
                                if (Convert.ToBoolean(eDPMKeyerPath.KeyerWipe2Path.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        // Hold goes to KeyerWipe2Path.Hold only; KeyerWipePath was
                                        // handled, or skipped, by its own check above.
                                        case Path.Hold:
                                            SetPathProperty(eDPMKeyerPath.KeyerWipe2Path.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.KeyerWipe2Path.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(eDPMKeyerPath.KeyerWipe2Path.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.KeyerWipe2Path.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(eDPMKeyerPath.KeyerWipe2Path.Type, path, value);
                                            break;
                                    }
                                }
                                // BoxGenPath is a single block gated by its own flag.
                                if (Convert.ToBoolean(eDPMKeyerPath.BoxGenPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(eDPMKeyerPath.BoxGenPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.BoxGenPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(eDPMKeyerPath.BoxGenPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.BoxGenPath.Bias, path, value);
                                            break;
                                        // Unmatched Path values write BoxGenPath.Type.
                                        default:
                                            SetPathProperty(eDPMKeyerPath.BoxGenPath.Type, path, value);
                                            break;
                                    }
                                }
                                // MaskSetupPath is a collection whose selection is read from
                                // element 0 alone. If that element is checked, every element is
                                // written; if not, none are, whatever the other elements' flags
                                // hold. With an empty array or list the [0] access throws into the
                                // catch.
                                if (Convert.ToBoolean(eDPMKeyerPath.MaskSetupPath[0].IsChecked.Property))
                                {
                                    // The switch is outside the loops, so the member is chosen
                                    // once and then applied to each mask setup in turn.
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            // Example: four mask setups, element 0 checked,
                                            // element 2 unchecked, path Path.Hold. This makes four
                                            // SetPathProperty calls, one per element's Hold in
                                            // enumeration order, including element 2.
                                            foreach (eDPMKeyerPath.MaskSetup ms in eDPMKeyerPath.MaskSetupPath)
                                            {
                                                // Each element gets its own call with the same path
                                                // and the same value object; nothing here adjusts
                                                // the value per element.
                                                SetPathProperty(ms.Hold, path, value);
                                            }
                                            break;
                                        case Path.Tension:
                                            // The loop repeats inside each case so that only the
                                            // selected member is written on all mask setups.
                                            foreach (eDPMKeyerPath.MaskSetup ms in eDPMKeyerPath.MaskSetupPath)
                                            {
                                                SetPathProperty(ms.Tension, path, value);
                                            }
                                            break;
                                        case Path.Continuity:
                                            // Continuity is likewise written on all mask setups
                                            // once element 0 is checked.
                                            foreach (eDPMKeyerPath.MaskSetup ms in eDPMKeyerPath.MaskSetupPath)
                                            {
                                                SetPathProperty(ms.Continuity, path, value);
                                            }
                                            break;
                                        case Path.Bias:
                                            // Bias on every mask setup; a throw from any one
                                            // element stops the loop and every later block.
                                            foreach (eDPMKeyerPath.MaskSetup ms in eDPMKeyerPath.MaskSetupPath)
                                            {
                                                SetPathProperty(ms.Bias, path, value);
                                            }
                                            break;
                                        default:
                                            // The catch-all Type branch also covers every mask
                                            // setup, not just element 0.
                                            foreach (eDPMKeyerPath.MaskSetup ms in eDPMKeyerPath.MaskSetupPath)
                                            {
                                                SetPathProperty(ms.Type, path, value);
                                            }
                                            break;
                                    }
                                }
                                // OpacityPath is tested after the mask setups, with its own
                                // independent flag.
                                if (Convert.ToBoolean(eDPMKeyerPath.OpacityPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            // Hold maps to OpacityPath.Hold; path and value are
                                            // the unchanged method arguments.
                                            SetPathProperty(eDPMKeyerPath.OpacityPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.OpacityPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(eDPMKeyerPath.OpacityPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.OpacityPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(eDPMKeyerPath.OpacityPath.Type, path, value);
                                            break;
                                    }
                                }
                                // SetupPath comes next. If SetPathProperty threw for any earlier
                                // block, this block and all later ones are skipped for the
                                // remaining keyer paths and entries too.
                                if (Convert.ToBoolean(eDPMKeyerPath.SetupPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(eDPMKeyerPath.SetupPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.SetupPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(eDPMKeyerPath.SetupPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.SetupPath.Bias, path, value);
                                            break;
                                        default:
                                            // Default again writes the Type member, here for
                                            // SetupPath.
                                            SetPathProperty(eDPMKeyerPath.SetupPath.Type, path, value);
                                            break;
                                    }
                                }
                                // ChromaPath uses the same element-0 gate as MaskSetupPath: the
                                // first chroma entry's flag decides for the whole collection.
                                if (Convert.ToBoolean(eDPMKeyerPath.ChromaPath[0].IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            // Example: three chroma entries, entry 0 checked, path
                                            // Path.Continuity. This is read through the Continuity
                                            // case below and gives three calls, one for each
                                            // entry's Continuity.
                                            foreach (eDPMKeyerPath.Chroma chroma in eDPMKeyerPath.ChromaPath)
                                            {
                                                SetPathProperty(chroma.Hold, path, value);
                                            }
                                            break;
                                        case Path.Tension:
                                            // Tension goes to every chroma entry, not only to the
                                            // checked first one.
                                            foreach (eDPMKeyerPath.Chroma chroma in eDPMKeyerPath.ChromaPath)
                                            {
                                                SetPathProperty(chroma.Tension, path, value);
                                            }
                                            break;
                                        case Path.Continuity:
                                            foreach (eDPMKeyerPath.Chroma chroma in eDPMKeyerPath.ChromaPath)
                                            {
                                                SetPathProperty(chroma.Continuity, path, value);
                                            }
                                            break;
                                        case Path.Bias:
                                            foreach (eDPMKeyerPath.Chroma chroma in eDPMKeyerPath.ChromaPath)
                                            {
                                                SetPathProperty(chroma.Bias, path, value);
                                            }
                                            break;
                                        default:
                                            // Unmatched Path values write Type on every chroma
                                            // entry.
                                            foreach (eDPMKeyerPath.Chroma chroma in eDPMKeyerPath.ChromaPath)
                                            {
                                                SetPathProperty(chroma.Type, path, value);
                                            }
                                            break;
                                    }
                                }
                                // The three PstPtn blocks (size, border, wash) each carry their
                                // own flag, so any one of them can be selected without the others.
                                if (Convert.ToBoolean(eDPMKeyerPath.PstPtnSizePath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        // Hold maps to PstPtnSizePath.Hold only.
                                        case Path.Hold:
                                            SetPathProperty(eDPMKeyerPath.PstPtnSizePath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.PstPtnSizePath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(eDPMKeyerPath.PstPtnSizePath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.PstPtnSizePath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(eDPMKeyerPath.PstPtnSizePath.Type, path, value);
                                            break;
                                    }
                                }
                                // PstPtnBorderPath is gated separately from PstPtnSizePath above.
                                if (Convert.ToBoolean(eDPMKeyerPath.PstPtnBorderPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(eDPMKeyerPath.PstPtnBorderPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.PstPtnBorderPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(eDPMKeyerPath.PstPtnBorderPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.PstPtnBorderPath.Bias, path, value);
                                            break;
                                        default:
                                            // Default writes PstPtnBorderPath.Type.
                                            SetPathProperty(eDPMKeyerPath.PstPtnBorderPath.Type, path, value);
                                            break;
                                    }
                                }
                                // PstPtnWashPath is the last of the three PstPtn blocks, with its
                                // own flag.
                                if (Convert.ToBoolean(eDPMKeyerPath.PstPtnWashPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(eDPMKeyerPath.PstPtnWashPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.PstPtnWashPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(eDPMKeyerPath.PstPtnWashPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.PstPtnWashPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(eDPMKeyerPath.PstPtnWashPath.Type, path, value);
                                            break;
                                    }
                                }
                                // MatFillColorPath is the third collection in this method gated by
                                // element 0; MatFillWashPath below is a single block with its own
                                // flag.
                                if (Convert.ToBoolean(eDPMKeyerPath.MatFillColorPath[0].IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            // Example: two fill colours with element 0 checked and
                                            // path Path.Hold give two calls, one to each element's
                                            // Hold, in enumeration order.
                                            foreach (eDPMKeyerPath.MatFillColor mfc in eDPMKeyerPath.MatFillColorPath)
                                            {
                                                SetPathProperty(mfc.Hold, path, value);
                                            }
                                            break;
                                        case Path.Tension:
                                            foreach (eDPMKeyerPath.MatFillColor mfc in eDPMKeyerPath.MatFillColorPath)
                                            {
                                                SetPathProperty(mfc.Tension, path, value);
                                            }
                                            break;
                                        case Path.Continuity:
                                            foreach (eDPMKeyerPath.MatFillColor mfc in eDPMKeyerPath.MatFillColorPath)
                                            {
                                                SetPathProperty(mfc.Continuity, path, value);
                                            }
                                            break;
                                        case Path.Bias:
                                            foreach (eDPMKeyerPath.MatFillColor mfc in eDPMKeyerPath.MatFillColorPath)
                                            {
                                                SetPathProperty(mfc.Bias, path, value);
                                            }
                                            break;
                                        default:
                                            // The catch-all Type write also reaches every fill
                                            // colour element.
                                            foreach (eDPMKeyerPath.MatFillColor mfc in eDPMKeyerPath.MatFillColorPath)
                                            {
                                                SetPathProperty(mfc.Type, path, value);
                                            }
                                            break;
                                    }
                                }
                                // MatFillWashPath is independent of MatFillColorPath: a fill wash
                                // can be written while the fill colours are not, and the other way
                                // round.
                                if (Convert.ToBoolean(eDPMKeyerPath.MatFillWashPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(eDPMKeyerPath.MatFillWashPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.MatFillWashPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(eDPMKeyerPath.MatFillWashPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.MatFillWashPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(eDPMKeyerPath.MatFillWashPath.Type, path, value);
                                            break;
                                    }
                                }
                                // ShadowPath is a single block gated by its own flag.
                                if (Convert.ToBoolean(eDPMKeyerPath.ShadowPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(eDPMKeyerPath.ShadowPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.ShadowPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            // Continuity maps to ShadowPath.Continuity.
                                            SetPathProperty(eDPMKeyerPath.ShadowPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.ShadowPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(eDPMKeyerPath.ShadowPath.Type, path, value);
                                            break;
                                    }
                                }
                                // GlowPath is the last block for a keyer path. After it the loop
                                // moves to the next keyer path of the same entry, and only after
                                // all of those to the next eDPM entry.
                                if (Convert.ToBoolean(eDPMKeyerPath.GlowPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(eDPMKeyerPath.GlowPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(eDPMKeyerPath.GlowPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(eDPMKeyerPath.GlowPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(eDPMKeyerPath.GlowPath.Bias, path, value);
                                            break;
                                        default:
                                            // Default writes GlowPath.Type, closing the
                                            // fifteen-block sequence.
                                            SetPathProperty(eDPMKeyerPath.GlowPath.Type, path, value);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller gets no sign that only part
                // of the selection was written.
                LogManager.LogException(ex);
            }
        }
        #endregion Keyer Setting Group

        #region Tran Setting Group
        /// <summary>
        /// Applies one Path setting to the checked blocks of every checked transition path on every
        /// checked eDPM entry. Three of its four blocks are collections gated by their first
        /// element; only TransRampPath is a single block. Example: path Path.Tension with
        /// BorderPath[0] and TransRampPath checked writes every border's Tension, then
        /// TransRampPath.Tension.
        /// </summary>
        private void SetTranGroup(Path path, object value)
        {
            // As in the keyer method, one try covers the whole walk, so a failure on one entry
            // also cancels every later entry.
            try
            {
                // Entries are again read fresh from the frame model on each call.
                foreach (eDPM me in SystemResources.Frame.EDPM)
                {
                    // Same outer filter as the keyer method: null flags convert to false and their
                    // entries are skipped.
                    if (Convert.ToBoolean(me.IsChecked.Property))
                    {
                        // TranPath is read through MixEffectBase; an entry of another type throws
                        // on the cast, and that shows only in the log.
                        foreach (METranPath METranPath in ((MixEffectBase)me).TranPath)
                        {
                            // Only transition paths whose own flag is true are visited; unchecked
                            // ones keep their current values.
                            if (Convert.ToBoolean(METranPath.IsChecked.Property))
                            {
                                // BorderPath's selection comes from element 0 alone. When it is
                                // set, every border element is written, including any whose own
                                // flag is clear; an empty array or list makes the [0] access throw
                                // into the catch.
                                if (Convert.ToBoolean(METranPath.BorderPath[0].IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            // The loop is repeated inside each case so that only
                                            // the chosen member is written across all borders.
                                            foreach (METranPath.Border bd in METranPath.BorderPath)
                                            {
                                                SetPathProperty(bd.Hold, path, value);
                                            }
                                            break;
                                        case Path.Tension:
                                            foreach (METranPath.Border bd in METranPath.BorderPath)
                                            {
                                                // Tension is written on every border in enumeration
                                                // order.
                                                SetPathProperty(bd.Tension, path, value);
                                            }
                                            break;
                                        case Path.Continuity:
                                            foreach (METranPath.Border bd in METranPath.BorderPath)
                                            {
                                                SetPathProperty(bd.Continuity, path, value);
                                            }
                                            break;
                                        case Path.Bias:
                                            foreach (METranPath.Border bd in METranPath.BorderPath)
                                            {
                                                SetPathProperty(bd.Bias, path, value);
                                            }
                                            break;
                                        default:
                                            foreach (METranPath.Border bd in METranPath.BorderPath)
                                            {
                                                // Unmatched Path values write Type on every border.
                                                SetPathProperty(bd.Type, path, value);
                                            }
                                            break;
                                    }
                                }

                                // MatteColorPath uses its own element-0 gate, independent of
                                // BorderPath, so borders and matte colours can be selected
                                // separately.
                                if (Convert.ToBoolean(METranPath.MatteColorPath[0].IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            // Example: two matte colours, element 0 checked, path
                                            // Path.Hold gives two calls, to the first and then the
                                            // second element's Hold.
                                            foreach (METranPath.MatteColor mc in METranPath.MatteColorPath)
                                            {
                                                SetPathProperty(mc.Hold, path, value);
                                            }
                                            break;
                                        case Path.Tension:
                                            foreach (METranPath.MatteColor mc in METranPath.MatteColorPath)
                                            {
                                                SetPathProperty(mc.Tension, path, value);
                                            }
                                            break;
                                        case Path.Continuity:
                                            foreach (METranPath.MatteColor mc in METranPath.MatteColorPath)
                                            {
                                                SetPathProperty(mc.Continuity, path, value);
                                            }
                                            break;
                                        case Path.Bias:
                                            foreach (METranPath.MatteColor mc in METranPath.MatteColorPath)
                                            {
                                                SetPathProperty(mc.Bias, path, value);
                                            }
                                            break;
                                        default:
                                            foreach (METranPath.MatteColor mc in METranPath.MatteColorPath)
                                            {
                                                // Default writes Type on every matte colour.
                                                SetPathProperty(mc.Type, path, value);
                                            }
                                            break;
                                    }
                                }

                                // MatteWashPath is the third element-0-gated collection here; its
                                // first element's flag alone decides for all its elements.
                                if (Convert.ToBoolean(METranPath.MatteWashPath[0].IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            foreach (METranPath.MatteWash mw in METranPath.MatteWashPath)
                                            {
                                                // Each matte wash gets its own call with the same
                                                // path and value.
                                                SetPathProperty(mw.Hold, path, value);
                                            }
                                            break;
                                        case Path.Tension:
                                            foreach (METranPath.MatteWash mw in METranPath.MatteWashPath)
                                            {
                                                SetPathProperty(mw.Tension, path, value);
                                            }
                                            break;
                                        case Path.Continuity:
                                            foreach (METranPath.MatteWash mw in METranPath.MatteWashPath)
                                            {
                                                SetPathProperty(mw.Continuity, path, value);
                                            }
                                            break;
                                        case Path.Bias:
                                            foreach (METranPath.MatteWash mw in METranPath.MatteWashPath)
                                            {
                                                SetPathProperty(mw.Bias, path, value);
                                            }
                                            break;
                                        default:
                                            foreach (METranPath.MatteWash mw in METranPath.MatteWashPath)
                                            {
                                                // Type is again the catch-all target, applied to
                                                // every matte wash.
                                                SetPathProperty(mw.Type, path, value);
                                            }
                                            break;
                                    }
                                }

                                // TransRampPath is a single block gated by its own flag rather
                                // than by an element-0 check.
                                if (Convert.ToBoolean(METranPath.TransRampPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            // Hold maps to TransRampPath.Hold; this is the last
                                            // write for one transition path before the loop moves
                                            // on.
                                            SetPathProperty(METranPath.TransRampPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(METranPath.TransRampPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(METranPath.TransRampPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(METranPath.TransRampPath.Bias, path, value);
                                            break;
                                        default:
                                            // Default writes TransRampPath.Type.
                                            SetPathProperty(METranPath.TransRampPath.Type, path, value);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; earlier transition writes in this call stay applied.
                LogManager.LogException(ex);
            }
        }
        #endregion Tran Setting Group

        #region Wipe Setting Group
        /// <summary>
        /// Applies one Path setting to the checked blocks of every checked wipe path on every
        /// checked eDPM entry. All five wipe blocks are single objects with their own flag, so no
        /// element-0 gate is used in this method. Example: path Path.Hold with only PosPath and
        /// SplitsPath checked writes PosPath.Hold and then SplitsPath.Hold.
        /// </summary>
        private void SetWipeGroup(Path path, object value)
        {
            // A throw anywhere below ends the whole wipe pass for the remaining blocks, wipe paths
            // and entries.
            try
            {
                // Walks the same shared entry collection as the other three methods.
                foreach (eDPM me in SystemResources.Frame.EDPM)
                {
                    // Entries whose flag does not convert to true contribute no wipe writes.
                    if (Convert.ToBoolean(me.IsChecked.Property))
                    {
                        // WipePath is read through MixEffectBase; an entry of another type throws
                        // on the cast into the catch.
                        foreach (MEWipePath MEWipePath in ((MixEffectBase)me).WipePath)
                        {
                            // Second selection level for wipes: only checked wipe paths of a
                            // checked entry are visited.
                            if (Convert.ToBoolean(MEWipePath.IsChecked.Property))
                            {
                                // AspectOrRotatePath is the first wipe block; its own flag alone
                                // decides whether it is written.
                                if (Convert.ToBoolean(MEWipePath.AspectOrRotatePath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEWipePath.AspectOrRotatePath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEWipePath.AspectOrRotatePath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEWipePath.AspectOrRotatePath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEWipePath.AspectOrRotatePath.Bias, path, value);
                                            break;
                                        default:
                                            // Unmatched Path values write AspectOrRotatePath.Type.
                                            SetPathProperty(MEWipePath.AspectOrRotatePath.Type, path, value);
                                            break;
                                    }
                                }
                                // PosPath is tested regardless of the outcome for
                                // AspectOrRotatePath.
                                if (Convert.ToBoolean(MEWipePath.PosPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEWipePath.PosPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            // Tension maps to PosPath.Tension.
                                            SetPathProperty(MEWipePath.PosPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEWipePath.PosPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEWipePath.PosPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEWipePath.PosPath.Type, path, value);
                                            break;
                                    }
                                }
                                // ModPath is a single block with its own flag.
                                if (Convert.ToBoolean(MEWipePath.ModPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEWipePath.ModPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEWipePath.ModPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            // Continuity maps to ModPath.Continuity.
                                            SetPathProperty(MEWipePath.ModPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEWipePath.ModPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEWipePath.ModPath.Type, path, value);
                                            break;
                                    }
                                }
                                // SplitsPath is a single block with its own flag, written
                                // independently of the blocks before it.
                                if (Convert.ToBoolean(MEWipePath.SplitsPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEWipePath.SplitsPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEWipePath.SplitsPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEWipePath.SplitsPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            // Bias maps to SplitsPath.Bias.
                                            SetPathProperty(MEWipePath.SplitsPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEWipePath.SplitsPath.Type, path, value);
                                            break;
                                    }
                                }

                                // PatMixPath is the last wipe block; a failure in any earlier
                                // block's SetPathProperty means it is not reached.
                                if (Convert.ToBoolean(MEWipePath.PatMixPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEWipePath.PatMixPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEWipePath.PatMixPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEWipePath.PatMixPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEWipePath.PatMixPath.Bias, path, value);
                                            break;
                                        default:
                                            // Default writes PatMixPath.Type.
                                            SetPathProperty(MEWipePath.PatMixPath.Type, path, value);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller gets no result and no exception; the log entry is the only trace of a
                // partial update.
                LogManager.LogException(ex);
            }
        }
        #endregion Wipe Setting Group

        #region GlobalTE Setting Group
        /// <summary>
        /// Applies one Path setting to the checked blocks of every checked global TE path on every
        /// checked eDPM entry. There are twelve single blocks, each with its own flag, visited in
        /// this order: LocatePath, RotatePath, SourceSpinXPath, SourceSpinYPath, SourceSpinZPath,
        /// TargetSpinXPath, TargetSpinYPath, TargetSpinZPath, AspectPath, PerspPath, PostXformPath
        /// and PostXformPath2DPM.
        /// </summary>
        private void SetGlobalTEGroup(Path path, object value)
        {
            // One try again: a throw from any block stops every later block, global TE path and
            // entry.
            try
            {
                foreach (eDPM me in SystemResources.Frame.EDPM)
                {
                    // Entries not checked contribute no global TE writes.
                    if (Convert.ToBoolean(me.IsChecked.Property))
                    {
                        // GlobalTEPath is reached through MixEffectBase; the cast throws for an
                        // entry of another type.
                        foreach (MEGlobalTEPath MEGlobalTEPath in ((MixEffectBase)me).GlobalTEPath)
                        {
                            // Only global TE paths with their own flag set are visited.
                            if (Convert.ToBoolean(MEGlobalTEPath.IsChecked.Property))
                            {
                                // LocatePath is the first global TE block and is gated by its own
                                // flag.
                                if (Convert.ToBoolean(MEGlobalTEPath.LocatePath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.LocatePath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.LocatePath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.LocatePath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.LocatePath.Bias, path, value);
                                            break;
                                        default:
                                            // Unmatched Path values write LocatePath.Type.
                                            SetPathProperty(MEGlobalTEPath.LocatePath.Type, path, value);
                                            break;
                                    }
                                }
                                // RotatePath is independent of LocatePath; both can be written in
                                // one call.
                                if (Convert.ToBoolean(MEGlobalTEPath.RotatePath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.RotatePath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.RotatePath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.RotatePath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.RotatePath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEGlobalTEPath.RotatePath.Type, path, value);
                                            break;
                                    }
                                }
                                // Each source spin axis is its own block with its own flag.
                                // Example: with only SourceSpinYPath checked and path Path.Bias,
                                // SourceSpinYPath.Bias is the only spin write for that global TE
                                // path.
                                if (Convert.ToBoolean(MEGlobalTEPath.SourceSpinXPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinXPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinXPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinXPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinXPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinXPath.Type, path, value);
                                            break;
                                    }
                                }
                                // SourceSpinYPath is gated separately from the X and Z source
                                // axes.
                                if (Convert.ToBoolean(MEGlobalTEPath.SourceSpinYPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinYPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinYPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinYPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinYPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinYPath.Type, path, value);
                                            break;
                                    }
                                }
                                // SourceSpinZPath completes the three source axes.
                                if (Convert.ToBoolean(MEGlobalTEPath.SourceSpinZPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinZPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinZPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinZPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinZPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEGlobalTEPath.SourceSpinZPath.Type, path, value);
                                            break;
                                    }
                                }
                                // The target spin axes mirror the source axes, one block and one
                                // flag per axis, and are visited after all three source axes.
                                if (Convert.ToBoolean(MEGlobalTEPath.TargetSpinXPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinXPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinXPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinXPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinXPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinXPath.Type, path, value);
                                            break;
                                    }
                                }
                                // TargetSpinYPath is gated independently of TargetSpinXPath and
                                // TargetSpinZPath.
                                if (Convert.ToBoolean(MEGlobalTEPath.TargetSpinYPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinYPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinYPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinYPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinYPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinYPath.Type, path, value);
                                            break;
                                    }
                                }
                                // TargetSpinZPath is the last spin block.
                                if (Convert.ToBoolean(MEGlobalTEPath.TargetSpinZPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinZPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinZPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinZPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinZPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEGlobalTEPath.TargetSpinZPath.Type, path, value);
                                            break;
                                    }
                                }
                                // AspectPath is a single block gated by its own flag.
                                if (Convert.ToBoolean(MEGlobalTEPath.AspectPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.AspectPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.AspectPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.AspectPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.AspectPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEGlobalTEPath.AspectPath.Type, path, value);
                                            break;
                                    }
                                }
                                // PerspPath is a single block gated by its own flag.
                                if (Convert.ToBoolean(MEGlobalTEPath.PerspPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.PerspPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.PerspPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.PerspPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.PerspPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEGlobalTEPath.PerspPath.Type, path, value);
                                            break;
                                    }
                                }
                                // PostXformPath and PostXformPath2DPM below are separate blocks
                                // with separate flags; selecting one does not select the other.
                                if (Convert.ToBoolean(MEGlobalTEPath.PostXformPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.PostXformPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.PostXformPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.PostXformPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.PostXformPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(MEGlobalTEPath.PostXformPath.Type, path, value);
                                            break;
                                    }
                                }
                                // PostXformPath2DPM is the last block for a global TE path. After
                                // it the loop goes on to the next global TE path, then to the next
                                // entry.
                                if (Convert.ToBoolean(MEGlobalTEPath.PostXformPath2DPM.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(MEGlobalTEPath.PostXformPath2DPM.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(MEGlobalTEPath.PostXformPath2DPM.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(MEGlobalTEPath.PostXformPath2DPM.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(MEGlobalTEPath.PostXformPath2DPM.Bias, path, value);
                                            break;
                                        default:
                                            // Default writes PostXformPath2DPM.Type, the final
                                            // possible write in this method.
                                            SetPathProperty(MEGlobalTEPath.PostXformPath2DPM.Type, path, value);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed like the other three methods, so the caller cannot tell a
                // full update from a partial one.
                LogManager.LogException(ex);
            }
        }
        #endregion GlobalTE Setting Group
    }
}
