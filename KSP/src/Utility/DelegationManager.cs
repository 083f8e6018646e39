using System.Collections;
using System.Collections.Generic;
using Devices.ksp;
using KSP.Controls;

namespace KSP.Utility
{
    /// <summary>
    /// What each panel row is delegated to: its mode, its aux bus, its shift state and, per ME bank
    /// and partition, its M/E bus. Enumerating it gives the bus delegations per bank.
    /// </summary>
    public class DelegationManager : IEnumerable<KeyValuePair<MEBank, Dictionary<Partition, Dictionary<KSPPanelRow, MEBus>>>>
    {
        private Dictionary<MEBank, Dictionary<Partition, Dictionary<KSPPanelRow, MEBus>>> busDelegations;

        public DelegationManager()
        {
            this.busDelegations = new Dictionary<MEBank, Dictionary<Partition, Dictionary<KSPPanelRow, MEBus>>>();
            this.RowModes = new Dictionary<KSPPanelRow, RowMode>();
            this.RowKFAuxDelgations = new Dictionary<KSPPanelRow, KFrameDelegationBus>();
            this.RowShiftStates = new Dictionary<KSPPanelRow, ShiftState>();
            this.DelegationMEPartitions = new Dictionary<MEBank, Partition>();

            // Rows 1 to 3 carry delegations; the top row holds the delegation buttons.
            foreach (KSPPanelRow row in new KSPPanelRow[] { KSPPanelRow.Row1, KSPPanelRow.Row2, KSPPanelRow.Row3 })
            {
                this.RowModes.Add(row, RowMode.Source);
                this.RowKFAuxDelgations.Add(row, KFrameDelegationBus.Nothing);
                this.RowShiftStates.Add(row, ShiftState.None);
            }

            foreach (MEBank bank in System.Enum.GetValues(typeof(MEBank)))
            {
                if (!this.DelegationMEPartitions.ContainsKey(bank))
                {
                    this.DelegationMEPartitions.Add(bank, Partition.Primary);
                }
            }

            this.CurrentME = MEBank.ME1;
            this.CurrentRow = KSPPanelRow.Row1;
        }

        public MEBank CurrentME { get; set; }

        public KSPPanelRow CurrentRow { get; set; }

        public Dictionary<KSPPanelRow, RowMode> RowModes { get; private set; }

        public Dictionary<KSPPanelRow, KFrameDelegationBus> RowKFAuxDelgations { get; private set; }

        public Dictionary<KSPPanelRow, ShiftState> RowShiftStates { get; private set; }

        public Dictionary<MEBank, Partition> DelegationMEPartitions { get; private set; }

        /// <summary>
        /// The bus a row of a bank's partition is delegated to; MEBus.None when none is set.
        /// </summary>
        public MEBus GetBus(MEBank bank, Partition partition, KSPPanelRow row)
        {
            Dictionary<Partition, Dictionary<KSPPanelRow, MEBus>> partitions;
            Dictionary<KSPPanelRow, MEBus> rows;
            MEBus bus;
            if (this.busDelegations.TryGetValue(bank, out partitions) && partitions.TryGetValue(partition, out rows) && rows.TryGetValue(row, out bus))
            {
                return bus;
            }
            return MEBus.None;
        }

        public void SetBus(MEBank bank, Partition partition, KSPPanelRow row, MEBus bus)
        {
            if (!this.busDelegations.ContainsKey(bank))
            {
                this.busDelegations.Add(bank, new Dictionary<Partition, Dictionary<KSPPanelRow, MEBus>>());
            }
            if (!this.busDelegations[bank].ContainsKey(partition))
            {
                this.busDelegations[bank].Add(partition, new Dictionary<KSPPanelRow, MEBus>());
            }
            this.busDelegations[bank][partition][row] = bus;
        }

        public IEnumerator<KeyValuePair<MEBank, Dictionary<Partition, Dictionary<KSPPanelRow, MEBus>>>> GetEnumerator()
        {
            return this.busDelegations.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// What the buttons of a row select.
    /// </summary>
    public enum RowMode
    {
        Source,
        Macro,
        EMEM,
        AUXSelect,
        AUX
    }

    /// <summary>
    /// Source set a row shows: First is the unshifted set. The value casts to
    /// SharedEnums.ePanelShiftLevels and counts the sets to skip.
    /// </summary>
    public enum ShiftState
    {
        First,
        Second,
        Third,
        Forth,
        None = First,
        Shift1 = Second,
        Shift2 = Third,
        Shift3 = Forth
    }
}
