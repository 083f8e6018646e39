/*
 * Gates the window on the license flag, writes bus, row-mode, key-frame aux and shift-state
 * assignments into the shared delegationManager, and finds panel buttons by walking the visual
 * tree under canvasPanel. Assignments given as strings are parsed into enums before anything is
 * written, so text that does not parse is silently ignored rather than raising. Button lookups
 * search big buttons first, then small buttons, and return the first match or null.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Keys = System.Windows.Forms.Keys;

using Device = Devices.ksp;
using KSP.Controls;
using KSP.Utility;

#endregion

namespace KSP.Views {
    public partial class KSPMainWindow : Window {
        /// <summary>
        /// When unlicensed, the whole window is disabled and the license rectangle and label are
        /// shown over it; otherwise the window is enabled and both are hidden. Hidden keeps their
        /// layout space, unlike Collapsed.
        /// </summary>
        private void ValidateLicense() {
            if (!IsLicensed) {
                this.IsEnabled = false;
                rectLicense.Visibility = lblLicense.Visibility = System.Windows.Visibility.Visible;
            } else {
                this.IsEnabled = true;
                rectLicense.Visibility = lblLicense.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Assigns a fixed bus to each of the three rows for Part1, Part2 and Both in the given
        /// bank. Both reuses exactly the Part1 buses, so the two layouts match until one is
        /// changed.
        /// </summary>
        private void DefaultDelegationForME(Device.MEBank bank) {
            delegationManager.SetBus(bank, Device.Partition.Part1, KSPPanelRow.Row1, Device.MEBus.CplAuxMeBus);
            delegationManager.SetBus(bank, Device.Partition.Part1, KSPPanelRow.Row2, Device.MEBus.CplMeBus);
            delegationManager.SetBus(bank, Device.Partition.Part1, KSPPanelRow.Row3, Device.MEBus.ILoopMeBus);

            delegationManager.SetBus(bank, Device.Partition.Part2, KSPPanelRow.Row1, Device.MEBus.CplAux2MeBus);
            delegationManager.SetBus(bank, Device.Partition.Part2, KSPPanelRow.Row2, Device.MEBus.ILoop2MeBus);
            delegationManager.SetBus(bank, Device.Partition.Part2, KSPPanelRow.Row3, Device.MEBus.IntegrationMeBus);

            delegationManager.SetBus(bank, Device.Partition.Both, KSPPanelRow.Row1, Device.MEBus.CplAuxMeBus);
            delegationManager.SetBus(bank, Device.Partition.Both, KSPPanelRow.Row2, Device.MEBus.CplMeBus);
            delegationManager.SetBus(bank, Device.Partition.Both, KSPPanelRow.Row3, Device.MEBus.ILoopMeBus);
        }

        /// <summary>
        /// Nothing is written unless the bus and the bank strings are both non-empty and both
        /// parse. Enum.TryParse also accepts numeric text, so a string such as "3" parses to
        /// whatever value 3 is in that enum. A node name that matches no case is ignored.
        /// </summary>
        private void SetDelegation(String bank, String xmlNodeSelection, String selectionValue) {
            Device.MEBus mEBus;
            Device.MEBank meBank;
            if (!String.IsNullOrEmpty(selectionValue)
                && Enum.TryParse(selectionValue, out mEBus)
                && !String.IsNullOrEmpty(bank)
                && Enum.TryParse(bank, out meBank)) {
                // Primary names map to Partition.Part1 and Secondary names to Partition.Part2; the
                // row number at the end of the name picks the panel row.
                switch (xmlNodeSelection) {
                    case "PartitionPrimaryRow1":
                        delegationManager.SetBus(meBank, Device.Partition.Part1, KSPPanelRow.Row1, mEBus);
                        break;
                    case "PartitionPrimaryRow2":
                        delegationManager.SetBus(meBank, Device.Partition.Part1, KSPPanelRow.Row2, mEBus);
                        break;
                    case "PartitionPrimaryRow3":
                        delegationManager.SetBus(meBank, Device.Partition.Part1, KSPPanelRow.Row3, mEBus);
                        break;
                    case "PartitionSecondaryRow1":
                        delegationManager.SetBus(meBank, Device.Partition.Part2, KSPPanelRow.Row1, mEBus);
                        break;
                    case "PartitionSecondaryRow2":
                        delegationManager.SetBus(meBank, Device.Partition.Part2, KSPPanelRow.Row2, mEBus);
                        break;
                    case "PartitionSecondaryRow3":
                        delegationManager.SetBus(meBank, Device.Partition.Part2, KSPPanelRow.Row3, mEBus);
                        break;
                    case "PartitionBothRow1":
                        delegationManager.SetBus(meBank, Device.Partition.Both, KSPPanelRow.Row1, mEBus);
                        break;
                    case "PartitionBothRow2":
                        delegationManager.SetBus(meBank, Device.Partition.Both, KSPPanelRow.Row2, mEBus);
                        break;
                    case "PartitionBothRow3":
                        delegationManager.SetBus(meBank, Device.Partition.Both, KSPPanelRow.Row3, mEBus);
                        break;
                }
            }
        }

        /// <summary>
        /// delegationSetter picks which per-row dictionary is updated. A value is stored only when
        /// the row is already a key, so this never adds rows. An unknown setter name or unparseable
        /// text leaves all state unchanged.
        /// </summary>
        private void SetDelegation(KSPPanelRow row, String selectionValue, String delegationSetter) {
            switch (delegationSetter) {
                case "RowMode":
                    // This starting value is never stored: the assignment below runs only after
                    // TryParse succeeds and has overwritten it.
                    RowMode rowMode = RowMode.Source; // default value
                    if (delegationManager.RowModes.ContainsKey(row)
                        && Enum.TryParse(selectionValue, out rowMode)) {
                        delegationManager.RowModes[row] = rowMode;
                    }
                    break;
                case "RowKFAuxDelegation":
                    Device.KFrameDelegationBus kframeAuxBus;
                    if (delegationManager.RowKFAuxDelgations.ContainsKey(row)
                        && Enum.TryParse(selectionValue, out kframeAuxBus)) {
                        delegationManager.RowKFAuxDelgations[row] = kframeAuxBus;
                    }
                    break;
                case "RowShiftState":
                    ShiftState shiftState;
                    if (delegationManager.RowShiftStates.ContainsKey(row)
                        && Enum.TryParse(selectionValue, out shiftState)) {
                        delegationManager.RowShiftStates[row] = shiftState;
                    }
                    break;
            }
        }

        /// <summary>
        /// Lazy depth-first pre-order walk: a match is yielded before its descendants, and the
        /// descendants of a match are still searched. A null root yields nothing. Each tree level
        /// adds a nested iterator, and only elements present in the visual tree are found.
        /// </summary>
        private static IEnumerable<T> FindVisualChildren<T> (DependencyObject depObj) where T : DependencyObject {
            if (depObj != null) {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++) {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T) {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child)) {
                        yield return childOfChild;
                    }
                }
            }
        }

        /// <summary>
        /// A big button must match both the row and the number. A small button matches on number
        /// alone, whatever its row, so for any row a small button with that number is returned when
        /// no big button matches. Each call walks the tree afresh, up to twice.
        /// </summary>
        private IKSPPanelButton GetPanelButton(KSPPanelRow panelBus, Int32 position) {
            foreach (KSPBigPanelButton button in FindVisualChildren<KSPBigPanelButton>(this.canvasPanel)) {
                if (button.PanelRow == panelBus && button.ButtonNumber == position) return button;
            }
            foreach (KSPSmallPanelButton button in FindVisualChildren<KSPSmallPanelButton>(this.canvasPanel)) {
                if (button.ButtonNumber == position) return button;
            }
            return null;
        }

        /// <summary>
        /// Same search order as the row lookup. If several buttons share a key binding, the first
        /// big button in tree order wins, and a small button is returned only when no big button
        /// has that key.
        /// </summary>
        private IKSPPanelButton GetPanelButton(Keys key) {
            foreach (KSPBigPanelButton button in FindVisualChildren<KSPBigPanelButton>(this.canvasPanel)) {
                if (button.KeyBinding == key) return button;
            }
            foreach (KSPSmallPanelButton button in FindVisualChildren<KSPSmallPanelButton>(this.canvasPanel)) {
                if (button.KeyBinding == key) return button;
            }
            return null;
        }
    }
}
