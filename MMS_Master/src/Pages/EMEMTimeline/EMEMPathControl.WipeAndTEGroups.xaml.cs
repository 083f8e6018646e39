/*
 * Sends one setting, chosen by a Path value, to the checked sub-path groups of the mix-effect
 * banks in SystemResources.Frame.ME, for the banks' wipe, global TE and TE path entries. Each of
 * the three methods walks the banks and keeps only those whose IsChecked property converts to
 * true. It then walks that bank's own path collection, keeps only the checked entries, and visits
 * every checked group inside an entry. In each group, Hold, Tension, Continuity and Bias select
 * the member of the same name, and any other Path value selects Type; SetPathProperty then
 * receives that member, the Path value and the raw value. The methods keep no state of their own
 * and read the bank collections fresh on each call. An exception stops the walk and is logged, not
 * rethrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using MMS_Master;
using Devices;

namespace MMS_Master.Pages.EMEMTimeline
{
    public partial class EMEMPathControl : PageBase
    {
        /// <summary>
        /// Applies value to up to five groups of every checked wipe path entry of every checked
        /// bank: AspectOrRotatePath, PosPath, ModPath, SplitsPath and PatMixPath. The path argument
        /// does two jobs here: it picks which member of each group is handed over, and it is also
        /// passed on unchanged as SetPathProperty's second argument. Nothing is returned. The
        /// caller cannot tell whether zero, one or many members were reached; with no checked bank,
        /// for example, the loops finish without a single call.
        /// </summary>
        private void SetWipeGroup(Path path, Object value)
        {
            // One try spans the whole walk, so a throw from any conversion or SetPathProperty call
            // ends it at once. With three checked banks and a failure inside the second, the third
            // bank is never visited, while the members already updated in the first bank keep
            // their new setting.
            try
            {
                // The bank collection is read when the method runs, and banks are visited in the
                // collection's own order. That order is also the order of the SetPathProperty
                // calls.
                foreach (MixEffectBase b in SystemResources.Frame.ME)
                {
                    // IsChecked is read through its Property member and passed to
                    // Convert.ToBoolean, not used as a bool directly. When that member holds an
                    // object, null reads as false, and a value Convert cannot turn into a bool
                    // throws into the catch below. An unchecked bank skips its WipePath collection
                    // entirely.
                    if (Convert.ToBoolean(b.IsChecked.Property))
                    {
                        // A bank can hold several wipe path entries, and each one is filtered on
                        // its own flag. Two checked entries in one bank therefore each receive the
                        // value, one after the other.
                        foreach (MEWipePath p in b.WipePath)
                        {
                            // All three levels must be checked before any call happens: the bank,
                            // this entry, and then the group tested below.
                            if (Convert.ToBoolean(p.IsChecked.Property))
                            {
                                // The five group tests are separate if statements, not an else-if
                                // chain. Every checked group in the entry is updated in the same
                                // call, in the order written, starting with AspectOrRotatePath.
                                if (Convert.ToBoolean(p.AspectOrRotatePath.IsChecked.Property))
                                {
                                    // The switch compares path against the four named constants
                                    // and falls to default for everything else. Exactly one member
                                    // of the group is passed per checked group.
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            // Worked case: SetWipeGroup(Path.Hold, 10) with only
                                            // AspectOrRotatePath checked in a checked entry of a
                                            // checked bank makes a single call,
                                            // SetPathProperty(AspectOrRotatePath.Hold, Path.Hold,
                                            // 10).
                                            SetPathProperty(p.AspectOrRotatePath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.AspectOrRotatePath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.AspectOrRotatePath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.AspectOrRotatePath.Bias, path, value);
                                            break;
                                        default:
                                            // Every Path value other than Hold, Tension,
                                            // Continuity and Bias lands here and targets Type. If
                                            // a Path member were added, it would write to Type in
                                            // all forty-two switches of this file until each
                                            // switch gained a case for it.
                                            SetPathProperty(p.AspectOrRotatePath.Type, path, value);
                                            break;
                                    }
                                }
                                // PosPath is tested whether or not AspectOrRotatePath matched.
                                // With both checked, this entry produces two calls:
                                // AspectOrRotatePath first, then PosPath.
                                if (Convert.ToBoolean(p.PosPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.PosPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            // For Path.Tension only the Tension member of PosPath
                                            // is handed over. The group's Hold, Continuity, Bias
                                            // and Type members are left out of this call.
                                            SetPathProperty(p.PosPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.PosPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.PosPath.Bias, path, value);
                                            break;
                                        default:
                                            // Type is reached here only for values outside the
                                            // four named cases, and only when PosPath itself is
                                            // checked. A Type change sent while PosPath is
                                            // unchecked skips this group.
                                            SetPathProperty(p.PosPath.Type, path, value);
                                            break;
                                    }
                                }
                                // The ModPath flag is read per entry. If ModPath is checked on one
                                // wipe path entry and unchecked on another, only the first entry
                                // gets a ModPath call.
                                if (Convert.ToBoolean(p.ModPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.ModPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.ModPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.ModPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            // Bias is passed only from this group's own Bias
                                            // member. A Bias call with ModPath and PosPath both
                                            // checked hands over PosPath.Bias and ModPath.Bias in
                                            // that order.
                                            SetPathProperty(p.ModPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.ModPath.Type, path, value);
                                            break;
                                    }
                                }
                                // Fourth wipe group. For an entry with PosPath and SplitsPath
                                // checked and Path.Continuity as the argument, the calls go to
                                // PosPath.Continuity and then to SplitsPath.Continuity, and to
                                // nothing else.
                                if (Convert.ToBoolean(p.SplitsPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.SplitsPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.SplitsPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.SplitsPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.SplitsPath.Bias, path, value);
                                            break;
                                        default:
                                            // Any unnamed Path value targets SplitsPath.Type, the
                                            // same rule that the other four wipe groups follow.
                                            SetPathProperty(p.SplitsPath.Type, path, value);
                                            break;
                                    }
                                }
                                // Last of the five wipe groups. Once it is handled, the loop moves
                                // to the next wipe path entry, and after the final entry to the
                                // next bank.
                                if (Convert.ToBoolean(p.PatMixPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            // Worked count: with two checked banks, each holding
                                            // one checked entry with only PatMixPath checked, a
                                            // Path.Hold call makes two SetPathProperty calls, both
                                            // on a PatMixPath.Hold member.
                                            SetPathProperty(p.PatMixPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.PatMixPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.PatMixPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.PatMixPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.PatMixPath.Type, path, value);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The exception is logged and swallowed, so the caller carries on as though the
                // call succeeded. Members set before the throw are not restored.
                LogNut.LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Does the same three-level walk as SetWipeGroup, but over each checked bank's
        /// GlobalTEPath entries, with twelve groups per entry instead of five. Compared with
        /// SetTEGroup, this method never touches SkewPath, CropPath, CornerPath, InterpPath,
        /// ShadowPath, KurlPath or SplitMirrorsPath. Of the 2DPM groups it handles only
        /// PostXformPath2DPM, so a value sent here reaches only the twelve groups listed in its
        /// body.
        /// </summary>
        private void SetGlobalTEGroup(Path path, Object value)
        {
            // A single handler covers every bank. A failure on one GlobalTEPath entry also stops
            // the updates to later entries and to later banks.
            try
            {
                // If the ME collection is empty, the method does nothing and logs nothing.
                foreach (MixEffectBase b in SystemResources.Frame.ME)
                {
                    // The bank filter is the same IsChecked flag that SetWipeGroup and SetTEGroup
                    // test. A bank unchecked for one kind of update is skipped by all three
                    // methods.
                    if (Convert.ToBoolean(b.IsChecked.Property))
                    {
                        // The foreach names MEGlobalTEPath explicitly, so each element is cast to
                        // that type. An element of another type would throw InvalidCastException
                        // into the catch.
                        foreach (MEGlobalTEPath p in b.GlobalTEPath)
                        {
                            // When the entry-level flag is false, none of the twelve group flags
                            // below are read.
                            if (Convert.ToBoolean(p.IsChecked.Property))
                            {
                                // First of twelve independent group tests. Each checked group
                                // produces its own SetPathProperty call, so the number of calls
                                // per entry runs from zero to twelve.
                                if (Convert.ToBoolean(p.LocatePath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            // Worked case: with Path.Hold and only LocatePath and
                                            // RotatePath checked, the calls go to LocatePath.Hold
                                            // and then to RotatePath.Hold.
                                            SetPathProperty(p.LocatePath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.LocatePath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.LocatePath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.LocatePath.Bias, path, value);
                                            break;
                                        default:
                                            // A Path value outside the four cases, for example one
                                            // naming the type setting, hands LocatePath.Type to
                                            // SetPathProperty.
                                            SetPathProperty(p.LocatePath.Type, path, value);
                                            break;
                                    }
                                }
                                // RotatePath has its own flag, separate from the spin groups
                                // below. Checking only RotatePath leaves SourceSpinXPath,
                                // SourceSpinYPath and SourceSpinZPath without a call.
                                if (Convert.ToBoolean(p.RotatePath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.RotatePath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.RotatePath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.RotatePath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.RotatePath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.RotatePath.Type, path, value);
                                            break;
                                    }
                                }

                                // The source spin groups are tested one per axis name, so X, Y and
                                // Z can be checked separately. With X and Z checked and
                                // Path.Continuity, the calls target SourceSpinXPath.Continuity and
                                // SourceSpinZPath.Continuity, and Y gets none.
                                if (Convert.ToBoolean(p.SourceSpinXPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.SourceSpinXPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.SourceSpinXPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            // Continuity selects only this group's Continuity
                                            // member. The other members of SourceSpinXPath are not
                                            // passed during this call.
                                            SetPathProperty(p.SourceSpinXPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.SourceSpinXPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.SourceSpinXPath.Type, path, value);
                                            break;
                                    }
                                }
                                // Tested whether or not the X group matched. The order of calls
                                // among the three axes is always X, then Y, then Z.
                                if (Convert.ToBoolean(p.SourceSpinYPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.SourceSpinYPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.SourceSpinYPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.SourceSpinYPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.SourceSpinYPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.SourceSpinYPath.Type, path, value);
                                            break;
                                    }
                                }
                                // Last of the source spin axes. Its call comes before any target
                                // spin call in the same entry.
                                if (Convert.ToBoolean(p.SourceSpinZPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.SourceSpinZPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.SourceSpinZPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.SourceSpinZPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.SourceSpinZPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.SourceSpinZPath.Type, path, value);
                                            break;
                                    }
                                }

                                // The target spin groups follow the same per-axis layout as the
                                // source ones. A value meant for all three target axes needs all
                                // three flags set.
                                if (Convert.ToBoolean(p.TargetSpinXPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.TargetSpinXPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.TargetSpinXPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.TargetSpinXPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.TargetSpinXPath.Bias, path, value);
                                            break;
                                        default:
                                            // For values outside the named cases,
                                            // TargetSpinXPath.Type is the member handed over.
                                            SetPathProperty(p.TargetSpinXPath.Type, path, value);
                                            break;
                                    }
                                }
                                // The Y axis test is independent of X. Having only Y checked
                                // produces a single target spin call.
                                if (Convert.ToBoolean(p.TargetSpinYPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.TargetSpinYPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.TargetSpinYPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.TargetSpinYPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.TargetSpinYPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.TargetSpinYPath.Type, path, value);
                                            break;
                                    }
                                }
                                // Final target spin axis. After it, the walk goes on to the aspect
                                // and perspective groups of the same entry.
                                if (Convert.ToBoolean(p.TargetSpinZPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.TargetSpinZPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.TargetSpinZPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.TargetSpinZPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.TargetSpinZPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.TargetSpinZPath.Type, path, value);
                                            break;
                                    }
                                }

                                // AspectPath is a separate group from the wipe entries'
                                // AspectOrRotatePath. A call here never reaches wipe path entries,
                                // and a wipe call never reaches this group.
                                if (Convert.ToBoolean(p.AspectPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.AspectPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.AspectPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.AspectPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            // Bias here affects only this entry's AspectPath. The
                                            // same bank's TEPath entries are untouched unless
                                            // SetTEGroup is called as well.
                                            SetPathProperty(p.AspectPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.AspectPath.Type, path, value);
                                            break;
                                    }
                                }
                                // PerspPath has its own flag. Checking AspectPath alone does not
                                // bring PerspPath along.
                                if (Convert.ToBoolean(p.PerspPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.PerspPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.PerspPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.PerspPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.PerspPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.PerspPath.Type, path, value);
                                            break;
                                    }
                                }

                                // PostXformPath and PostXformPath2DPM below are distinct groups
                                // with separate flags. If both are checked, one call updates both,
                                // PostXformPath first.
                                if (Convert.ToBoolean(p.PostXformPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.PostXformPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.PostXformPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.PostXformPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.PostXformPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.PostXformPath.Type, path, value);
                                            break;
                                    }
                                }

                                // The only 2DPM group handled for global TE entries, and the last
                                // group. After it, the walk moves to the next GlobalTEPath entry.
                                if (Convert.ToBoolean(p.PostXformPath2DPM.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.PostXformPath2DPM.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.PostXformPath2DPM.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.PostXformPath2DPM.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            // Worked count: one checked bank with two checked
                                            // global TE entries, each with only PostXformPath2DPM
                                            // checked, makes two calls for Path.Bias, one per
                                            // entry.
                                            SetPathProperty(p.PostXformPath2DPM.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.PostXformPath2DPM.Type, path, value);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // As in the other methods, the exception is logged and not passed on. The caller
                // gets no signal, and members already set stay set.
                LogNut.LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Does the same walk over each checked bank's TEPath entries, with twenty-five groups per
        /// entry, the largest set in this file. It covers every group SetGlobalTEGroup covers, plus
        /// SkewPath, CropPath, CornerPath, InterpPath, ShadowPath, KurlPath, SplitMirrorsPath and
        /// the 2DPM groups AspectPath2DPM, RotatePath2DPM, PerspPath2DPM, CropPath2DPM,
        /// BorderPath2DPM and EdgePinPath2DPM. Groups are visited in the order written; with every
        /// group checked, a single call makes twenty-five SetPathProperty calls per checked entry.
        /// </summary>
        private void SetTEGroup(Path path, Object value)
        {
            // The try holds the whole walk, so one failing group stops all groups after it in this
            // entry, as well as every later entry and bank.
            try
            {
                // Banks come from the same collection the other two methods read. A bank added to
                // it before the call takes part like any other.
                foreach (MixEffectBase b in SystemResources.Frame.ME)
                {
                    // The bank flag is tested before TEPath is read. An unchecked bank contributes
                    // no calls, whatever its entries hold.
                    if (Convert.ToBoolean(b.IsChecked.Property))
                    {
                        // Each TEPath element is cast to METEPath by the foreach. Worked count:
                        // two checked banks, each with one checked entry that has three checked
                        // groups, yield six SetPathProperty calls.
                        foreach (METEPath p in b.TEPath)
                        {
                            // Entry filter. An unchecked TE entry is skipped even when all of its
                            // groups are checked.
                            if (Convert.ToBoolean(p.IsChecked.Property))
                            {
                                // First of twenty-five group tests. As in the other methods, each
                                // test is independent of the ones before it.
                                if (Convert.ToBoolean(p.LocatePath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.LocatePath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.LocatePath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.LocatePath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.LocatePath.Bias, path, value);
                                            break;
                                        default:
                                            // LocatePath.Type receives any Path value other than
                                            // Hold, Tension, Continuity and Bias.
                                            SetPathProperty(p.LocatePath.Type, path, value);
                                            break;
                                    }
                                }
                                // RotatePath is handled on its own here, apart from RotatePath2DPM
                                // further down. Each has its own flag.
                                if (Convert.ToBoolean(p.RotatePath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.RotatePath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.RotatePath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.RotatePath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.RotatePath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.RotatePath.Type, path, value);
                                            break;
                                    }
                                }

                                // Start of the three source spin axes, one independent test per
                                // axis.
                                if (Convert.ToBoolean(p.SourceSpinXPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.SourceSpinXPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.SourceSpinXPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.SourceSpinXPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            // With Path.Bias and only SourceSpinXPath checked, the
                                            // entry yields exactly one call, on
                                            // SourceSpinXPath.Bias.
                                            SetPathProperty(p.SourceSpinXPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.SourceSpinXPath.Type, path, value);
                                            break;
                                    }
                                }
                                // Y axis, tested regardless of X.
                                if (Convert.ToBoolean(p.SourceSpinYPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.SourceSpinYPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.SourceSpinYPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.SourceSpinYPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.SourceSpinYPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.SourceSpinYPath.Type, path, value);
                                            break;
                                    }
                                }
                                // Z axis, the last source spin group before SkewPath.
                                if (Convert.ToBoolean(p.SourceSpinZPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.SourceSpinZPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.SourceSpinZPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.SourceSpinZPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.SourceSpinZPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.SourceSpinZPath.Type, path, value);
                                            break;
                                    }
                                }

                                // SkewPath sits between the source and target spin groups. Its
                                // call comes after SourceSpinZPath's and before TargetSpinXPath's,
                                // and global TE entries never reach this group.
                                if (Convert.ToBoolean(p.SkewPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.SkewPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.SkewPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.SkewPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.SkewPath.Bias, path, value);
                                            break;
                                        default:
                                            // For an unnamed Path value, SkewPath.Type is the
                                            // member passed.
                                            SetPathProperty(p.SkewPath.Type, path, value);
                                            break;
                                    }
                                }

                                // Start of the target spin axes. Each axis needs its own flag,
                                // just as the source spin axes do.
                                if (Convert.ToBoolean(p.TargetSpinXPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.TargetSpinXPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.TargetSpinXPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.TargetSpinXPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.TargetSpinXPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.TargetSpinXPath.Type, path, value);
                                            break;
                                    }
                                }
                                // Y axis target spin, independent of X and Z.
                                if (Convert.ToBoolean(p.TargetSpinYPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.TargetSpinYPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.TargetSpinYPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.TargetSpinYPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.TargetSpinYPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.TargetSpinYPath.Type, path, value);
                                            break;
                                    }
                                }
                                // Last target spin axis. Its update, if any, comes before
                                // AspectPath's.
                                if (Convert.ToBoolean(p.TargetSpinZPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.TargetSpinZPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.TargetSpinZPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.TargetSpinZPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.TargetSpinZPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.TargetSpinZPath.Type, path, value);
                                            break;
                                    }
                                }

                                // AspectPath is distinct from AspectPath2DPM further down.
                                // Checking one does not update the other.
                                if (Convert.ToBoolean(p.AspectPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.AspectPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.AspectPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.AspectPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.AspectPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.AspectPath.Type, path, value);
                                            break;
                                    }
                                }
                                // Perspective group with its own flag. PerspPath2DPM below is a
                                // separate group.
                                if (Convert.ToBoolean(p.PerspPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.PerspPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.PerspPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.PerspPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            // Bias selects this group's Bias member only.
                                            // PerspPath2DPM.Bias is passed later, and only if that
                                            // group is checked.
                                            SetPathProperty(p.PerspPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.PerspPath.Type, path, value);
                                            break;
                                    }
                                }

                                // Plain PostXformPath. Its 2DPM counterpart is handled after
                                // AspectPath2DPM.
                                if (Convert.ToBoolean(p.PostXformPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.PostXformPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.PostXformPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.PostXformPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.PostXformPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.PostXformPath.Type, path, value);
                                            break;
                                    }
                                }

                                // CropPath and CropPath2DPM are separate groups with separate
                                // flags. A single call updates both when both are checked,
                                // CropPath first.
                                if (Convert.ToBoolean(p.CropPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.CropPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.CropPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.CropPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.CropPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.CropPath.Type, path, value);
                                            break;
                                    }
                                }
                                // CornerPath appears only in TE entries, not in wipe or global TE
                                // entries.
                                if (Convert.ToBoolean(p.CornerPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.CornerPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.CornerPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.CornerPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.CornerPath.Bias, path, value);
                                            break;
                                        default:
                                            // CornerPath.Type is the target for any Path value
                                            // outside the four named cases.
                                            SetPathProperty(p.CornerPath.Type, path, value);
                                            break;
                                    }
                                }

                                // InterpPath has its own flag and is updated independently of the
                                // groups around it.
                                if (Convert.ToBoolean(p.InterpPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.InterpPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.InterpPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.InterpPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.InterpPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.InterpPath.Type, path, value);
                                            break;
                                    }
                                }

                                // ShadowPath is tested after InterpPath, so when both are checked,
                                // InterpPath's call comes first.
                                if (Convert.ToBoolean(p.ShadowPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.ShadowPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.ShadowPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.ShadowPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.ShadowPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.ShadowPath.Type, path, value);
                                            break;
                                    }
                                }
                                // KurlPath is handled only by this method. A global TE call never
                                // passes a KurlPath member.
                                if (Convert.ToBoolean(p.KurlPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.KurlPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.KurlPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.KurlPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            // With Path.Bias and only KurlPath checked, the one
                                            // call made for this entry is on KurlPath.Bias.
                                            SetPathProperty(p.KurlPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.KurlPath.Type, path, value);
                                            break;
                                    }
                                }
                                // SplitMirrorsPath is the last of the groups without the 2DPM
                                // suffix. The six 2DPM groups start below it.
                                if (Convert.ToBoolean(p.SplitMirrorsPath.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.SplitMirrorsPath.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.SplitMirrorsPath.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.SplitMirrorsPath.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.SplitMirrorsPath.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.SplitMirrorsPath.Type, path, value);
                                            break;
                                    }
                                }

                                // First 2DPM group, checked separately from AspectPath above.
                                if (Convert.ToBoolean(p.AspectPath2DPM.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.AspectPath2DPM.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.AspectPath2DPM.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.AspectPath2DPM.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.AspectPath2DPM.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.AspectPath2DPM.Type, path, value);
                                            break;
                                    }
                                }

                                // PostXformPath2DPM is the one group that all TE-style entries
                                // share with global TE entries among the 2DPM groups.
                                if (Convert.ToBoolean(p.PostXformPath2DPM.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.PostXformPath2DPM.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.PostXformPath2DPM.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.PostXformPath2DPM.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.PostXformPath2DPM.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.PostXformPath2DPM.Type, path, value);
                                            break;
                                    }
                                }

                                // RotatePath2DPM is updated independently of RotatePath. With both
                                // checked and Path.Tension, the calls are RotatePath.Tension
                                // earlier and RotatePath2DPM.Tension here.
                                if (Convert.ToBoolean(p.RotatePath2DPM.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.RotatePath2DPM.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.RotatePath2DPM.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.RotatePath2DPM.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.RotatePath2DPM.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.RotatePath2DPM.Type, path, value);
                                            break;
                                    }
                                }

                                // PerspPath2DPM has its own flag, separate from PerspPath.
                                if (Convert.ToBoolean(p.PerspPath2DPM.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.PerspPath2DPM.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.PerspPath2DPM.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.PerspPath2DPM.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.PerspPath2DPM.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.PerspPath2DPM.Type, path, value);
                                            break;
                                    }
                                }

                                // CropPath2DPM is updated only when its own flag is set, whatever
                                // CropPath's flag says.
                                if (Convert.ToBoolean(p.CropPath2DPM.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.CropPath2DPM.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.CropPath2DPM.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.CropPath2DPM.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.CropPath2DPM.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.CropPath2DPM.Type, path, value);
                                            break;
                                    }
                                }

                                // BorderPath2DPM has no counterpart without the suffix in this
                                // file; it is reached only through TE entries.
                                if (Convert.ToBoolean(p.BorderPath2DPM.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.BorderPath2DPM.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.BorderPath2DPM.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.BorderPath2DPM.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.BorderPath2DPM.Bias, path, value);
                                            break;
                                        default:
                                            // Any unnamed Path value selects BorderPath2DPM.Type.
                                            SetPathProperty(p.BorderPath2DPM.Type, path, value);
                                            break;
                                    }
                                }

                                // Last of the twenty-five groups. After it, the walk goes to the
                                // next TE entry, then to the next bank.
                                if (Convert.ToBoolean(p.EdgePinPath2DPM.IsChecked.Property))
                                {
                                    switch (path)
                                    {
                                        case Path.Hold:
                                            SetPathProperty(p.EdgePinPath2DPM.Hold, path, value);
                                            break;
                                        case Path.Tension:
                                            SetPathProperty(p.EdgePinPath2DPM.Tension, path, value);
                                            break;
                                        case Path.Continuity:
                                            SetPathProperty(p.EdgePinPath2DPM.Continuity, path, value);
                                            break;
                                        case Path.Bias:
                                            SetPathProperty(p.EdgePinPath2DPM.Bias, path, value);
                                            break;
                                        default:
                                            SetPathProperty(p.EdgePinPath2DPM.Type, path, value);
                                            break;
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Logs and swallows the exception. Members set before the throw keep their values,
                // and the caller sees a normal return.
                LogNut.LogManager.LogException(exc);
            }
        }
    }
}
