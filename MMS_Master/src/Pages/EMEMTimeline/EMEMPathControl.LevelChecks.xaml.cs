/*
 * Copies check states from the shared PathControlModel.Instance templates onto the device objects
 * held in SystemResources.Frame, and changes only devices whose own IsChecked is true.
 * UpdateMESubLevelIsChecked picks one mix-effect path by matching a tag string.
 * UpdateMELevelIsChecked copies every path of each checked mix-effect. UpdateBkgdLevelIsChecked
 * and UpdateAuxLevelIsChecked do the same for background generators and aux units.
 * UpdatePathGroupIsChecked writes no path state and only passes paths that are already checked to
 * the group helpers. Mix-effects use FullMEModel or HalfMEModel according to MEAvatar, and every
 * method logs and swallows its exceptions.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LogNut;
using System.Windows.Media.Animation;
using System.Media;
using Devices;

namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// Interaction logic for EMEMPathControl.xaml
    /// </summary>
    public partial class EMEMPathControl : PageBase
    {
        #region Path Control

        /// <summary>
        /// Sets one path on every checked mix-effect from the matching template, and picks that
        /// path with substring tests on tag. The category is tested first (ABUPath, KeyerPath,
        /// TranPath, WipePath, GlobalTEPath, then TEPath) and the item second, and the first match
        /// wins. A tag that matches a category but none of its items, or no category at all,
        /// changes nothing. The tag is read only inside the IsChecked test, so a null tag throws
        /// only when at least one mix-effect is checked, and the catch below logs that exception.
        /// </summary>
        private void UpdateMESubLevelIsChecked(string tag)
        {
            // The try wraps the whole loop rather than each pass. An exception on one mix-effect,
            // such as an index past the end of a path array or a property that cannot be
            // converted, therefore also skips every mix-effect after it. Paths already set on
            // earlier mix-effects keep their new state.
            try
            {
                // Every checked mix-effect of the same kind reads the same template entry, so
                // after this loop two checked Full-kind mix-effects hold the same check state for
                // the chosen item.
                foreach (MixEffectBase mixEffect in SystemResources.Frame.ME)
                {
                    // Convert.ToBoolean turns a null Property into false, so such a mix-effect is
                    // skipped. A string value must parse as "True" or "False" in any letter case,
                    // or a FormatException goes to the catch.
                    if (Convert.ToBoolean(mixEffect.IsChecked.Property))
                    {
                        // string.Contains compares ordinally and case-sensitively, so a tag
                        // written as "abupatha" matches no category and leaves the mix-effect
                        // unchanged.
                        if (tag.Contains("ABUPath"))
                        {
                            // MEAvatar values 0 and 3 share the FullMEModel template.
                            // Convert.ToInt32 turns a null Property into 0, which also lands here.
                            // Any other value, such as 1 or 2, falls through to the HalfMEModel
                            // branch.
                            if (Convert.ToInt32(mixEffect.MEAvatar.Property) == 0 || Convert.ToInt32(mixEffect.MEAvatar.Property) == 3)
                            {//FULL ME or FLEX ME
                                // Example: a tag containing "ABUPathA" stops here. The index from
                                // enumPST.ABUPathItem.A both reads the template array and writes
                                // the mix-effect array, so the two arrays must list their items in
                                // the same order.
                                if (tag.Contains("ABUPathA"))
                                {
                                    // This line only reads the template's IsChecked for item A and
                                    // writes it into the mix-effect's own path through
                                    // SetIsChecked.
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.A].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.ABUPath[(int)enumPST.ABUPathItem.A].IsChecked).Property));
                                    // This call runs after SetIsChecked, so the group helper
                                    // receives the path with its new state. The "FullME" string
                                    // selects which model family the helper works with.
                                    SetAllABUPathGroupIsCheckedProperty("FullME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.A]);
                                }
                                else if (tag.Contains("ABUPathB"))
                                {
                                    // Works the same way as item A but for item B. Because A is
                                    // tested first, a tag that held both "ABUPathA" and "ABUPathB"
                                    // would update only A.
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.B].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.ABUPath[(int)enumPST.ABUPathItem.B].IsChecked).Property));
                                    SetAllABUPathGroupIsCheckedProperty("FullME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.B]);
                                }
                                else if (tag.Contains("ABUPathU1"))
                                {
                                    // "ABUPathU1" and "ABUPathU2" differ in their last character,
                                    // so neither test matches the other's tag and the order of
                                    // these two branches does not matter for single-item tags.
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.U1].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.ABUPath[(int)enumPST.ABUPathItem.U1].IsChecked).Property));
                                    // Each ABU item calls the same
                                    // SetAllABUPathGroupIsCheckedProperty helper. Only the path
                                    // object passed to it differs from branch to branch.
                                    SetAllABUPathGroupIsCheckedProperty("FullME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.U1]);
                                }
                                else if (tag.Contains("ABUPathU2"))
                                {
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.U2].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.ABUPath[(int)enumPST.ABUPathItem.U2].IsChecked).Property));
                                    SetAllABUPathGroupIsCheckedProperty("FullME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.U2]);
                                }
                                else if (tag.Contains("ABUPathC"))
                                {
                                    // C and D are tested after the U items. The order among the
                                    // six ABU tests matters only when one tag names more than one
                                    // item.
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.C].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.ABUPath[(int)enumPST.ABUPathItem.C].IsChecked).Property));
                                    SetAllABUPathGroupIsCheckedProperty("FullME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.C]);
                                }
                                else if (tag.Contains("ABUPathD"))
                                {
                                    // D is the last ABU test. A tag such as "ABUPathX" passes the
                                    // category test but no item test, and the mix-effect is left
                                    // unchanged.
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.D].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.ABUPath[(int)enumPST.ABUPathItem.D].IsChecked).Property));
                                    SetAllABUPathGroupIsCheckedProperty("FullME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.D]);
                                }
                            }
                            else
                            {//HALF ME
                                // The Half branch follows the Full branch item for item, but it
                                // reads HalfMEModel and passes "HalfME". A Half-kind mix-effect
                                // therefore never takes its values from the Full template.
                                if (tag.Contains("ABUPathA"))
                                {
                                    // Example: with MEAvatar 1 and a tag containing "ABUPathA",
                                    // item A is copied from HalfMEModel.ABUPath at the A index.
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.A].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.ABUPath[(int)enumPST.ABUPathItem.A].IsChecked).Property));
                                    SetAllABUPathGroupIsCheckedProperty("HalfME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.A]);
                                }
                                else if (tag.Contains("ABUPathB"))
                                {
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.B].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.ABUPath[(int)enumPST.ABUPathItem.B].IsChecked).Property));
                                    SetAllABUPathGroupIsCheckedProperty("HalfME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.B]);
                                }
                                else if (tag.Contains("ABUPathU1"))
                                {
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.U1].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.ABUPath[(int)enumPST.ABUPathItem.U1].IsChecked).Property));
                                    SetAllABUPathGroupIsCheckedProperty("HalfME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.U1]);
                                }
                                else if (tag.Contains("ABUPathU2"))
                                {
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.U2].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.ABUPath[(int)enumPST.ABUPathItem.U2].IsChecked).Property));
                                    SetAllABUPathGroupIsCheckedProperty("HalfME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.U2]);
                                }
                                else if (tag.Contains("ABUPathC"))
                                {
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.C].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.ABUPath[(int)enumPST.ABUPathItem.C].IsChecked).Property));
                                    SetAllABUPathGroupIsCheckedProperty("HalfME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.C]);
                                }
                                else if (tag.Contains("ABUPathD"))
                                {
                                    mixEffect.ABUPath[(int)enumPST.ABUPathItem.D].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.ABUPath[(int)enumPST.ABUPathItem.D].IsChecked).Property));
                                    SetAllABUPathGroupIsCheckedProperty("HalfME", mixEffect.ABUPath[(int)enumPST.ABUPathItem.D]);
                                }
                            }
                        }
                        else if (tag.Contains("KeyerPath"))
                        {
                            // Each category repeats the same avatar test per mix-effect. A
                            // Full-kind mix-effect and a Half-kind mix-effect can both be updated
                            // by one call, each from its own template.
                            if (Convert.ToInt32(mixEffect.MEAvatar.Property) == 0 || Convert.ToInt32(mixEffect.MEAvatar.Property) == 3)
                            {//FULL ME or FLEX ME
                                // In the Full branch, keyers K1 to K4 go to
                                // SetAllKeyerPathGroupIsCheckedProperty, which receives only the
                                // model name and the path.
                                if (tag.Contains("KeyerPathK1"))
                                {
                                    // Example: a tag containing "KeyerPathK1" copies
                                    // FullMEModel.KeyerPath at the K1 index onto the same index of
                                    // this mix-effect.
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K1].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K1].IsChecked).Property));
                                    SetAllKeyerPathGroupIsCheckedProperty("FullME", mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K1]);
                                }
                                else if (tag.Contains("KeyerPathK2"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K2].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K2].IsChecked).Property));
                                    SetAllKeyerPathGroupIsCheckedProperty("FullME", mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K2]);
                                }
                                else if (tag.Contains("KeyerPathK3"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K3].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K3].IsChecked).Property));
                                    SetAllKeyerPathGroupIsCheckedProperty("FullME", mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K3]);
                                }
                                else if (tag.Contains("KeyerPathK4"))
                                {
                                    // K4 is the last keyer item that uses the two-argument SetAll
                                    // helper in this branch.
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K4].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K4].IsChecked).Property));
                                    SetAllKeyerPathGroupIsCheckedProperty("FullME", mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K4]);
                                }
                                else if (tag.Contains("KeyerPathK5"))
                                {
                                    // The copy of the check state works exactly as for K1 to K4.
                                    // Only the group call below differs.
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K5].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K5].IsChecked).Property));
                                    // From K5 onward the helper is
                                    // SetKeyerPathGroupIsCheckedProperty, which also receives the
                                    // mix-effect itself and the item position as an int cast from
                                    // enumPST.KeyerPathItem.K5. The calls for K1 to K4 pass
                                    // neither of these.
                                    SetKeyerPathGroupIsCheckedProperty(mixEffect, "FullME", (int)enumPST.KeyerPathItem.K5, mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K5]);
                                }
                                else if (tag.Contains("KeyerPathK6"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K6].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K6].IsChecked).Property));
                                    // Same pattern as K5: the helper gets the mix-effect, "FullME"
                                    // and the K6 position as an int.
                                    SetKeyerPathGroupIsCheckedProperty(mixEffect, "FullME", (int)enumPST.KeyerPathItem.K6, mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K6]);
                                }
                                else if (tag.Contains("KeyerPathK7"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K7].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K7].IsChecked).Property));
                                    SetKeyerPathGroupIsCheckedProperty(mixEffect, "FullME", (int)enumPST.KeyerPathItem.K7, mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K7]);
                                }
                                else if (tag.Contains("KeyerPathK8"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K8].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K8].IsChecked).Property));
                                    // K8 is the last keyer test. A tag such as "KeyerPathK9"
                                    // matches none of the eight and changes nothing.
                                    SetKeyerPathGroupIsCheckedProperty(mixEffect, "FullME", (int)enumPST.KeyerPathItem.K8, mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K8]);
                                }
                            }
                            else
                            {//HALF ME
                                // The Half branch keeps the same split: K1 to K4 use the SetAll
                                // helper, and K5 to K8 use the helper that takes the mix-effect
                                // and the position.
                                if (tag.Contains("KeyerPathK1"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K1].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K1].IsChecked).Property));
                                    SetAllKeyerPathGroupIsCheckedProperty("HalfME", mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K1]);
                                }
                                else if (tag.Contains("KeyerPathK2"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K2].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K2].IsChecked).Property));
                                    SetAllKeyerPathGroupIsCheckedProperty("HalfME", mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K2]);
                                }
                                else if (tag.Contains("KeyerPathK3"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K3].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K3].IsChecked).Property));
                                    SetAllKeyerPathGroupIsCheckedProperty("HalfME", mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K3]);
                                }
                                else if (tag.Contains("KeyerPathK4"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K4].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K4].IsChecked).Property));
                                    SetAllKeyerPathGroupIsCheckedProperty("HalfME", mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K4]);
                                }
                                else if (tag.Contains("KeyerPathK5"))
                                {
                                    // Example: with MEAvatar 2 and a tag containing "KeyerPathK5",
                                    // HalfMEModel.KeyerPath at the K5 index is copied, and then
                                    // the helper receives this mix-effect, "HalfME" and that
                                    // index.
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K5].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K5].IsChecked).Property));
                                    SetKeyerPathGroupIsCheckedProperty(mixEffect, "HalfME", (int)enumPST.KeyerPathItem.K5, mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K5]);
                                }
                                else if (tag.Contains("KeyerPathK6"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K6].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K6].IsChecked).Property));
                                    SetKeyerPathGroupIsCheckedProperty(mixEffect, "HalfME", (int)enumPST.KeyerPathItem.K6, mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K6]);
                                }
                                else if (tag.Contains("KeyerPathK7"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K7].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K7].IsChecked).Property));
                                    SetKeyerPathGroupIsCheckedProperty(mixEffect, "HalfME", (int)enumPST.KeyerPathItem.K7, mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K7]);
                                }
                                else if (tag.Contains("KeyerPathK8"))
                                {
                                    mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K8].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.KeyerPath[(int)enumPST.KeyerPathItem.K8].IsChecked).Property));
                                    SetKeyerPathGroupIsCheckedProperty(mixEffect, "HalfME", (int)enumPST.KeyerPathItem.K8, mixEffect.KeyerPath[(int)enumPST.KeyerPathItem.K8]);
                                }
                            }
                        }
                        else if (tag.Contains("TranPath"))
                        {
                            // The transition category has two items, PriTran and SecTran. Each is
                            // copied from the template chosen by MEAvatar.
                            if (Convert.ToInt32(mixEffect.MEAvatar.Property) == 0 || Convert.ToInt32(mixEffect.MEAvatar.Property) == 3)
                            {//FULL ME or FLEX ME
                                // "TranPathPriTran" and "TranPathSecTran" differ in their prefix,
                                // so neither test matches the other's tag.
                                if (tag.Contains("TranPathPriTran"))
                                {
                                    mixEffect.TranPath[(int)enumPST.TranPathItem.PriTran].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TranPath[(int)enumPST.TranPathItem.PriTran].IsChecked).Property));
                                    SetAllTranPathGroupIsCheckedProperty("FullME", mixEffect.TranPath[(int)enumPST.TranPathItem.PriTran]);
                                }
                                else if (tag.Contains("TranPathSecTran"))
                                {
                                    mixEffect.TranPath[(int)enumPST.TranPathItem.SecTran].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TranPath[(int)enumPST.TranPathItem.SecTran].IsChecked).Property));
                                    SetAllTranPathGroupIsCheckedProperty("FullME", mixEffect.TranPath[(int)enumPST.TranPathItem.SecTran]);
                                }
                            }
                            else
                            {//HALF ME
                                // For Half-kind mix-effects, both transition items are read from
                                // HalfMEModel.TranPath.
                                if (tag.Contains("TranPathPriTran"))
                                {
                                    mixEffect.TranPath[(int)enumPST.TranPathItem.PriTran].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TranPath[(int)enumPST.TranPathItem.PriTran].IsChecked).Property));
                                    SetAllTranPathGroupIsCheckedProperty("HalfME", mixEffect.TranPath[(int)enumPST.TranPathItem.PriTran]);
                                }
                                else if (tag.Contains("TranPathSecTran"))
                                {
                                    mixEffect.TranPath[(int)enumPST.TranPathItem.SecTran].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TranPath[(int)enumPST.TranPathItem.SecTran].IsChecked).Property));
                                    SetAllTranPathGroupIsCheckedProperty("HalfME", mixEffect.TranPath[(int)enumPST.TranPathItem.SecTran]);
                                }
                            }
                        }
                        else if (tag.Contains("WipePath"))
                        {
                            // The wipe category has four items: Pri and Sec, each with 1 and 2.
                            if (Convert.ToInt32(mixEffect.MEAvatar.Property) == 0 || Convert.ToInt32(mixEffect.MEAvatar.Property) == 3)
                            {//FULL ME or FLEX ME
                                // Example: a tag containing "WipePathSecWipe2" fails the first
                                // three tests and matches the fourth, so only the SecWipe2 entry
                                // is copied.
                                if (tag.Contains("WipePathPriWipe1"))
                                {
                                    mixEffect.WipePath[(int)enumPST.WipePathItem.PriWipe1].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.WipePath[(int)enumPST.WipePathItem.PriWipe1].IsChecked).Property));
                                    SetAllWipePathGroupIsCheckedProperty("FullME", mixEffect.WipePath[(int)enumPST.WipePathItem.PriWipe1]);
                                }
                                else if (tag.Contains("WipePathPriWipe2"))
                                {
                                    mixEffect.WipePath[(int)enumPST.WipePathItem.PriWipe2].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.WipePath[(int)enumPST.WipePathItem.PriWipe2].IsChecked).Property));
                                    SetAllWipePathGroupIsCheckedProperty("FullME", mixEffect.WipePath[(int)enumPST.WipePathItem.PriWipe2]);
                                }
                                else if (tag.Contains("WipePathSecWipe1"))
                                {
                                    mixEffect.WipePath[(int)enumPST.WipePathItem.SecWipe1].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.WipePath[(int)enumPST.WipePathItem.SecWipe1].IsChecked).Property));
                                    SetAllWipePathGroupIsCheckedProperty("FullME", mixEffect.WipePath[(int)enumPST.WipePathItem.SecWipe1]);
                                }
                                else if (tag.Contains("WipePathSecWipe2"))
                                {
                                    mixEffect.WipePath[(int)enumPST.WipePathItem.SecWipe2].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.WipePath[(int)enumPST.WipePathItem.SecWipe2].IsChecked).Property));
                                    SetAllWipePathGroupIsCheckedProperty("FullME", mixEffect.WipePath[(int)enumPST.WipePathItem.SecWipe2]);
                                }
                            }
                            else
                            {//HALF ME
                                // These four wipe tests mirror the Full branch but read
                                // HalfMEModel.WipePath.
                                if (tag.Contains("WipePathPriWipe1"))
                                {
                                    mixEffect.WipePath[(int)enumPST.WipePathItem.PriWipe1].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.WipePath[(int)enumPST.WipePathItem.PriWipe1].IsChecked).Property));
                                    SetAllWipePathGroupIsCheckedProperty("HalfME", mixEffect.WipePath[(int)enumPST.WipePathItem.PriWipe1]);
                                }
                                else if (tag.Contains("WipePathPriWipe2"))
                                {
                                    mixEffect.WipePath[(int)enumPST.WipePathItem.PriWipe2].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.WipePath[(int)enumPST.WipePathItem.PriWipe2].IsChecked).Property));
                                    SetAllWipePathGroupIsCheckedProperty("HalfME", mixEffect.WipePath[(int)enumPST.WipePathItem.PriWipe2]);
                                }
                                else if (tag.Contains("WipePathSecWipe1"))
                                {
                                    mixEffect.WipePath[(int)enumPST.WipePathItem.SecWipe1].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.WipePath[(int)enumPST.WipePathItem.SecWipe1].IsChecked).Property));
                                    SetAllWipePathGroupIsCheckedProperty("HalfME", mixEffect.WipePath[(int)enumPST.WipePathItem.SecWipe1]);
                                }
                                else if (tag.Contains("WipePathSecWipe2"))
                                {
                                    mixEffect.WipePath[(int)enumPST.WipePathItem.SecWipe2].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.WipePath[(int)enumPST.WipePathItem.SecWipe2].IsChecked).Property));
                                    SetAllWipePathGroupIsCheckedProperty("HalfME", mixEffect.WipePath[(int)enumPST.WipePathItem.SecWipe2]);
                                }
                            }
                        }
                        else if (tag.Contains("GlobalTEPath"))
                        {
                            // This branch must come before the TEPath test. Example:
                            // "GlobalTEPathSec" also contains "TEPath", and because this test runs
                            // first, that tag updates GlobalTEPath at the Sec index and never
                            // reaches the TEPath branch.
                            if (Convert.ToInt32(mixEffect.MEAvatar.Property) == 0 || Convert.ToInt32(mixEffect.MEAvatar.Property) == 3)
                            {//FULL ME or FLEX ME
                                // The two global items are told apart by their "Pri" or "Sec"
                                // suffix after "GlobalTEPath".
                                if (tag.Contains("GlobalTEPathPri"))
                                {
                                    mixEffect.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Pri].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Pri].IsChecked).Property));
                                    SetAllGlobalTEPathGroupIsCheckedProperty("FullME", mixEffect.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Pri]);
                                }
                                else if (tag.Contains("GlobalTEPathSec"))
                                {
                                    mixEffect.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Sec].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Sec].IsChecked).Property));
                                    SetAllGlobalTEPathGroupIsCheckedProperty("FullME", mixEffect.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Sec]);
                                }
                            }
                            else
                            {//HALF ME
                                // A Half-kind mix-effect reads its global entries from
                                // HalfMEModel.GlobalTEPath.
                                if (tag.Contains("GlobalTEPathPri"))
                                {
                                    mixEffect.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Pri].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Pri].IsChecked).Property));
                                    SetAllGlobalTEPathGroupIsCheckedProperty("HalfME", mixEffect.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Pri]);
                                }
                                else if (tag.Contains("GlobalTEPathSec"))
                                {
                                    mixEffect.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Sec].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Sec].IsChecked).Property));
                                    SetAllGlobalTEPathGroupIsCheckedProperty("HalfME", mixEffect.GlobalTEPath[(int)enumPST.GlobalTEPathItem.Sec]);
                                }
                            }
                        }
                        else if (tag.Contains("TEPath") && !tag.Contains("GlobalTEPath"))  //Keep also GlobalTE from match this constion since the str end with "TEPath"
                        {
                            // Example: a tag containing "TEPathK3" fails the ABUPath, KeyerPath,
                            // TranPath, WipePath and GlobalTEPath tests. It enters this branch and
                            // stops at the K3 test, so only TEPath at Path_K3 is copied.
                            if (Convert.ToInt32(mixEffect.MEAvatar.Property) == 0 || Convert.ToInt32(mixEffect.MEAvatar.Property) == 3)
                            {//FULL ME or FLEX ME                            
                                // The index comes from enumPST.TEPathItem (Path_K1 to Path_K8),
                                // not from KeyerPathItem, even though the tag suffixes look alike.
                                if (tag.Contains("TEPathK1"))
                                {
                                    // All eight TE items use SetAllTEPathGroupIsCheckedProperty.
                                    // The TE category has no split between K1 to K4 and K5 to K8
                                    // like the keyer category has.
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K1].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TEPath[(int)enumPST.TEPathItem.Path_K1].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("FullME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K1]);
                                }
                                else if (tag.Contains("TEPathK2"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K2].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TEPath[(int)enumPST.TEPathItem.Path_K2].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("FullME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K2]);
                                }
                                else if (tag.Contains("TEPathK3"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K3].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TEPath[(int)enumPST.TEPathItem.Path_K3].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("FullME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K3]);
                                }
                                else if (tag.Contains("TEPathK4"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K4].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TEPath[(int)enumPST.TEPathItem.Path_K4].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("FullME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K4]);
                                }
                                else if (tag.Contains("TEPathK5"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K5].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TEPath[(int)enumPST.TEPathItem.Path_K5].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("FullME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K5]);
                                }
                                else if (tag.Contains("TEPathK6"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K6].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TEPath[(int)enumPST.TEPathItem.Path_K6].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("FullME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K6]);
                                }
                                else if (tag.Contains("TEPathK7"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K7].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TEPath[(int)enumPST.TEPathItem.Path_K7].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("FullME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K7]);
                                }
                                else if (tag.Contains("TEPathK8"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K8].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TEPath[(int)enumPST.TEPathItem.Path_K8].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("FullME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K8]);
                                }
                            }
                            else
                            {//HALF ME                            
                                // Same eight tests as in the Full branch, reading
                                // HalfMEModel.TEPath.
                                if (tag.Contains("TEPathK1"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K1].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TEPath[(int)enumPST.TEPathItem.Path_K1].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("HalfME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K1]);
                                }
                                else if (tag.Contains("TEPathK2"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K2].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TEPath[(int)enumPST.TEPathItem.Path_K2].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("HalfME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K2]);
                                }
                                else if (tag.Contains("TEPathK3"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K3].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TEPath[(int)enumPST.TEPathItem.Path_K3].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("HalfME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K3]);
                                }
                                else if (tag.Contains("TEPathK4"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K4].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TEPath[(int)enumPST.TEPathItem.Path_K4].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("HalfME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K4]);
                                }
                                else if (tag.Contains("TEPathK5"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K5].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TEPath[(int)enumPST.TEPathItem.Path_K5].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("HalfME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K5]);
                                }
                                else if (tag.Contains("TEPathK6"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K6].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TEPath[(int)enumPST.TEPathItem.Path_K6].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("HalfME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K6]);
                                }
                                else if (tag.Contains("TEPathK7"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K7].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TEPath[(int)enumPST.TEPathItem.Path_K7].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("HalfME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K7]);
                                }
                                else if (tag.Contains("TEPathK8"))
                                {
                                    mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K8].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TEPath[(int)enumPST.TEPathItem.Path_K8].IsChecked).Property));
                                    SetAllTEPathGroupIsCheckedProperty("HalfME", mixEffect.TEPath[(int)enumPST.TEPathItem.Path_K8]);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The exception is logged through LogNut and the method returns normally. The
                // caller gets no sign that the update stopped partway.
                LogNut.LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Copies every path of every checked mix-effect from its template by position: the nth
        /// entry of each mix-effect path array reads the nth entry of the same array in the
        /// template. Each template array must be at least as long as the matching mix-effect array.
        /// A shorter one throws an out-of-range exception, the catch logs it, and no further
        /// mix-effects are updated.
        /// </summary>
        private void UpdateMELevelIsChecked()
        {
            try
            {
                foreach (MixEffectBase mixEffect in SystemResources.Frame.ME)
                {
                    // index is declared for each mix-effect and reset to 0 before each path loop,
                    // so each loop counts positions from the start of its own array.
                    int index = 0;
                    // Unchecked mix-effects are skipped entirely, so their paths keep whatever
                    // state they had.
                    if (Convert.ToBoolean(mixEffect.IsChecked.Property))
                    {
                        // The same avatar rule as in UpdateMESubLevelIsChecked: 0, 3 or a null
                        // Property take the Full template, and any other value takes the Half
                        // template.
                        if (Convert.ToInt32(mixEffect.MEAvatar.Property) == 0 || Convert.ToInt32(mixEffect.MEAvatar.Property) == 3)
                        {//FULL ME or FLEX ME
                            index = 0;
                            // Example: the fourth ABU path of this mix-effect reads
                            // FullMEModel.ABUPath[3] and is then passed to the group helper with
                            // "FullME".
                            foreach (MEABUPath path in mixEffect.ABUPath)
                            {//6 Elements, so index will be 0,1,2,3,4,5
                                path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.ABUPath[index].IsChecked).Property));
                                // The group helper runs once per path, right after that path's own
                                // state is set. Later paths in the loop are therefore still unset
                                // when it runs for earlier ones.
                                SetAllABUPathGroupIsCheckedProperty("FullME", path);
                                index++;
                            }

                            // Each category reuses the same counter after resetting it, so a
                            // leftover value from the ABU loop never shifts the keyer positions.
                            index = 0;
                            foreach (MEKeyerPath path in mixEffect.KeyerPath)
                            {
                                // Example with eight keyer paths: positions 0 to 3 take this arm,
                                // and positions 4 to 7 take the else arm.
                                if (index < 4)//P only path
                                {
                                    // The state is copied the same way in both arms. Only the
                                    // group helper called afterwards differs.
                                    path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.KeyerPath[index].IsChecked).Property));
                                    SetAllKeyerPathGroupIsCheckedProperty("FullME", path);
                                }
                                else
                                {
                                    path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.KeyerPath[index].IsChecked).Property));
                                    // Positions from 4 onward go to
                                    // SetAllSimpleKeyerPathGroupIsCheckedProperty with "FullME"
                                    // instead of the SetAll keyer helper.
                                    SetAllSimpleKeyerPathGroupIsCheckedProperty("FullME", path);
                                }

                                // The counter advances after either arm, so it stays equal to the
                                // path's position in the array.
                                index++;
                            }

                            index = 0;
                            // The transition paths are copied position by position from
                            // FullMEModel.TranPath.
                            foreach (METranPath path in mixEffect.TranPath)
                            {//2 Elements, so index will be 0, 1
                                path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TranPath[index].IsChecked).Property));
                                SetAllTranPathGroupIsCheckedProperty("FullME", path);
                                index++;
                            }

                            index = 0;
                            // The wipe paths are copied position by position from
                            // FullMEModel.WipePath.
                            foreach (MEWipePath path in mixEffect.WipePath)
                            {//4 Elements, so index will be 0,1,2,3
                                path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.WipePath[index].IsChecked).Property));
                                SetAllWipePathGroupIsCheckedProperty("FullME", path);
                                index++;
                            }

                            index = 0;
                            // The global paths are copied position by position from
                            // FullMEModel.GlobalTEPath.
                            foreach (MEGlobalTEPath path in mixEffect.GlobalTEPath)
                            {//2 Elements, so index will be 0,1
                                path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.GlobalTEPath[index].IsChecked).Property));
                                SetAllGlobalTEPathGroupIsCheckedProperty("FullME", path);
                                index++;
                            }

                            index = 0;
                            // The TE paths are copied from FullMEModel.TEPath, and every position
                            // goes to the same SetAll TE helper.
                            foreach (METEPath path in mixEffect.TEPath)
                            {//8 Elements, so index will be 0,1,2,3,4,5,6,7
                                path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.FullMEModel.TEPath[index].IsChecked).Property));
                                SetAllTEPathGroupIsCheckedProperty("FullME", path);
                                index++;
                            }
                        }
                        else
                        {//HALF ME
                            // For Half-kind mix-effects each category reads HalfMEModel, and each
                            // group helper receives "HalfME".
                            index = 0;
                            foreach (MEABUPath path in mixEffect.ABUPath)
                            {//6 Elements, so index will be 0,1,2,3,4,5
                                path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.ABUPath[index].IsChecked).Property));
                                SetAllABUPathGroupIsCheckedProperty("HalfME", path);
                                index++;
                            }

                            index = 0;
                            // Half-kind keyers go to SetAllKeyerPathGroupIsCheckedProperty at
                            // every position. The Full branch splits at position 4; this loop does
                            // not.
                            foreach (MEKeyerPath path in mixEffect.KeyerPath)
                            {//Half ME had 8 Elements, So Index will be 0,1,2,3,4,5,6,7
                                path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.KeyerPath[index].IsChecked).Property));
                                SetAllKeyerPathGroupIsCheckedProperty("HalfME", path);
                                index++;
                            }

                            index = 0;
                            foreach (METranPath path in mixEffect.TranPath)
                            {//2 Elements, so index will be 0, 1
                                path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TranPath[index].IsChecked).Property));
                                SetAllTranPathGroupIsCheckedProperty("HalfME", path);
                                index++;
                            }

                            index = 0;
                            foreach (MEWipePath path in mixEffect.WipePath)
                            {//4 Elements, so index will be 0,1,2,3
                                path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.WipePath[index].IsChecked).Property));
                                SetAllWipePathGroupIsCheckedProperty("HalfME", path);
                                index++;
                            }

                            index = 0;
                            foreach (MEGlobalTEPath path in mixEffect.GlobalTEPath)
                            {//2 Elements, so index will be 0,1
                                path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.GlobalTEPath[index].IsChecked).Property));
                                SetAllGlobalTEPathGroupIsCheckedProperty("HalfME", path);
                                index++;
                            }

                            index = 0;
                            // The TE paths are copied position by position from
                            // HalfMEModel.TEPath. The existing count comments do not cover this
                            // loop, so its length is bounded only by the template array.
                            foreach (METEPath path in mixEffect.TEPath)
                            {
                                path.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.HalfMEModel.TEPath[index].IsChecked).Property));
                                SetAllTEPathGroupIsCheckedProperty("HalfME", path);
                                index++;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Same handling as the other methods: the exception is logged and swallowed, and
                // states copied before it stay in place.
                LogNut.LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Copies background check states from BkgdModel to every checked background generator.
        /// Only entry 0 of BkgdColorPath and of BkgdWashPath is touched, so any further entries
        /// keep their state. No group helper is called here.
        /// </summary>
        private void UpdateBkgdLevelIsChecked()
        {
            try
            {
                foreach (BkgdGen bkgdGen in SystemResources.Frame.BckgdGen)
                {
                    // A generator whose IsChecked Property is null converts to false and is left
                    // unchanged.
                    if (Convert.ToBoolean(bkgdGen.IsChecked.Property))
                    {
                        // Color is set before wash. If this generator's or the template's
                        // BkgdColorPath is empty, index 0 throws: the wash is then not set and the
                        // remaining generators are skipped.
                        bkgdGen.BkgdColorPath[0].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.BkgdModel.BkgdColorPath[0].IsChecked).Property));
                        // The wash entry also reads index 0 of the template, so both color and
                        // wash come from a single template entry each.
                        bkgdGen.BkgdWashPath[0].SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.BkgdModel.BkgdWashPath[0].IsChecked).Property));
                    }
                }
            }
            catch (Exception exc)
            {
                LogNut.LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Copies the single VideoProcPath check state from AuxModel to every checked aux unit. The
        /// path is a single object rather than an array, and no group helper is called.
        /// </summary>
        private void UpdateAuxLevelIsChecked()
        {
            try
            {
                foreach (AuxVVK auxVVK in SystemResources.Frame.AuxVVKs)
                {
                    // An unchecked aux unit, or one whose IsChecked Property is null, keeps its
                    // current VideoProcPath state.
                    if (Convert.ToBoolean(auxVVK.IsChecked.Property))
                    {
                        // Every checked aux unit receives the same value, read from the template
                        // again on each pass of the loop.
                        auxVVK.VideoProcPath.SetIsChecked(Convert.ToBoolean((PathControlModel.Instance.AuxModel.VideoProcPath.IsChecked).Property));
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception here stops the loop for the remaining aux units. Units already
                // updated keep their new state.
                LogNut.LogManager.LogException(exc);
            }
        }

        /// <summary>
        /// Calls the group helpers again for every path that is already checked on each checked
        /// mix-effect. It reads no template and calls no SetIsChecked, so it works on whatever
        /// IsChecked values the paths hold when it runs. Unchecked paths, and mix-effects that are
        /// not checked, are skipped.
        /// </summary>
        private void UpdatePathGroupIsChecked()
        {
            try
            {
                foreach (MixEffectBase mixEffect in SystemResources.Frame.ME)
                {
                    if (Convert.ToBoolean(mixEffect.IsChecked.Property))
                    {
                        // The avatar test only chooses which model name string goes to the helpers
                        // ("FullME" or "HalfME"). No template values are read in either branch.
                        if (Convert.ToInt32(mixEffect.MEAvatar.Property) == 0 || Convert.ToInt32(mixEffect.MEAvatar.Property) == 3)
                        {//FULL ME or FLEX ME
                            foreach (MEABUPath path in mixEffect.ABUPath)
                            {
                                // An unchecked ABU path is skipped, so its group helper is not
                                // called for it.
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                    SetAllABUPathGroupIsCheckedProperty("FullME", path);
                            }

                            // index counts every keyer position, checked or not, so the value
                            // passed is the path's true position. Example: if only the third keyer
                            // is checked, the helper receives index 2.
                            int index = 0;
                            foreach (MEKeyerPath path in mixEffect.KeyerPath)
                            {
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                {
                                    // In this method every checked Full-kind keyer, at any
                                    // position, goes through SetKeyerPathGroupIsCheckedProperty
                                    // together with the mix-effect and its position.
                                    SetKeyerPathGroupIsCheckedProperty(mixEffect, "FullME", index, path);
                                }
                                index++;
                            }

                            // Transition, wipe, global and TE paths in the Full branch each use
                            // their category's SetAll helper, called only for checked entries.
                            foreach (METranPath path in mixEffect.TranPath)
                            {
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                    SetAllTranPathGroupIsCheckedProperty("FullME", path);
                            }

                            foreach (MEWipePath path in mixEffect.WipePath)
                            {
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                    SetAllWipePathGroupIsCheckedProperty("FullME", path);
                            }

                            foreach (MEGlobalTEPath path in mixEffect.GlobalTEPath)
                            {
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                    SetAllGlobalTEPathGroupIsCheckedProperty("FullME", path);
                            }

                            foreach (METEPath path in mixEffect.TEPath)
                            {
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                    SetAllTEPathGroupIsCheckedProperty("FullME", path);
                            }
                        }
                        else
                        {//HALF ME
                            // The Half branch makes the same checked-only calls, passing "HalfME".
                            foreach (MEABUPath path in mixEffect.ABUPath)
                            {
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                    SetAllABUPathGroupIsCheckedProperty("HalfME", path);
                            }

                            // Half-kind keyers go to SetAllKeyerPathGroupIsCheckedProperty without
                            // a position, so no counter is kept in this branch.
                            foreach (MEKeyerPath path in mixEffect.KeyerPath)
                            {
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                    SetAllKeyerPathGroupIsCheckedProperty("HalfME", path);
                            }

                            foreach (METranPath path in mixEffect.TranPath)
                            {
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                    SetAllTranPathGroupIsCheckedProperty("HalfME", path);
                            }

                            foreach (MEWipePath path in mixEffect.WipePath)
                            {
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                    SetAllWipePathGroupIsCheckedProperty("HalfME", path);
                            }

                            foreach (MEGlobalTEPath path in mixEffect.GlobalTEPath)
                            {
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                    SetAllGlobalTEPathGroupIsCheckedProperty("HalfME", path);
                            }

                            foreach (METEPath path in mixEffect.TEPath)
                            {
                                if (Convert.ToBoolean(path.IsChecked.Property))
                                    SetAllTEPathGroupIsCheckedProperty("HalfME", path);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The exception is logged and swallowed. Helpers already called for earlier paths
                // are not undone.
                LogNut.LogManager.LogException(exc);
            }
        }
        #endregion
    }
}
