/*
 * Refreshes the main window's tally lights, row labels, keyer buttons, keyer-chain markers and
 * transition controls from the switcher's current state, and restores the saved row delegation at
 * startup. Most methods start from the ME bank held in delegationManager.CurrentME, ask the ME
 * manager for its state, and write tally, checked or enabled values onto panel controls. Source
 * and aux tallies both use ProcessSourceTally, which sends non-positive source numbers on to
 * ProcessVirtualButtonTally. UpdateKeyerChainState builds the list of keyers to mark as chained,
 * then runs the chain display tick itself and restarts its timer.
 * VerifyAndLoadPreviousRowDelegationXml checks the delegation XML, writing defaults when the check
 * fails, before LoadPreviousRowDelegation reads the settings back.
 */
namespace KSP.Views
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Windows;
    using System.Windows.Controls;

    using CplClient;
    using Devices;
    using Devices.ksp;
    using Keyer = Devices.ksp.Keyer;
    using Partition = Devices.ksp.Partition;
    using KSP.Controls;
    using KSP.Utility;
    using LogNut;

    public partial class KSPMainWindow
    {
        #region Private Methods

        /// <summary>
        /// Tallies the source buttons of a row.
        /// </summary>
        /// <param name="row">The row.</param>
        private void ProcessSourceTallyForRow(KSPPanelRow row)
        {
            // With no manager for the current ME, the method returns and every button keeps its
            // previous tally.
            MEManager manager = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (manager != null)
            {
                // These defaults stay in place when the bus is neither a background nor a keyer
                // bus. Source 0 then matches no positive SourceNumber, so every real-source button
                // in the row goes Off.
                int source = 0;
                bool onAir = false;

                // The bus depends on three things: the current ME, the partition delegated to that
                // ME, and the row. The same row can therefore mean a different bus after a
                // partition change.
                MEBus bus = this.delegationManager.GetBus(this.delegationManager.CurrentME, this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME], row);
                BusType busType = MEManager.GetBusType(bus);
                if (busType == BusType.Background)
                {
                    MEBackgroundBus backgroundBus = MEManager.MEBusToBackGroundBus(bus);
                    source = manager.CrossbarMgr.GetSelectedSource(backgroundBus);
                    onAir = manager.CrossbarMgr.IsBusOnAir(backgroundBus);
                }
                else if (busType == BusType.Keyer)
                {
                    MEKeyBus keyBus = MEManager.MEBusToKeyBus(bus);
                    source = manager.CrossbarMgr.GetSelectedSource(keyBus);
                    onAir = manager.CrossbarMgr.IsBusOnAir(keyBus);
                }

                // The first row is drawn with small buttons and the other rows with big ones. Only
                // the control type searched for differs; both branches tally the same way.
                if (row == KSPPanelRow.First)
                {
                    foreach (KSPSmallPanelButton button in FindVisualChildren<KSPSmallPanelButton>(this.canvasPanel))
                    {
                        if (button.PanelRow == row)
                        {
                            ProcessSourceTally(source, onAir, button);
                        }
                    }
                }
                else
                {
                    foreach (KSPBigPanelButton button in FindVisualChildren<KSPBigPanelButton>(this.canvasPanel))
                    {
                        if (button.PanelRow == row)
                        {
                            ProcessSourceTally(source, onAir, button);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tallies the aux buttons of a row.
        /// </summary>
        /// <param name="row">The row.</param>
        private void ProcessAuxTallyForRow(KSPPanelRow row)
        {
            // The row's aux delegation picks the aux bus manager. If there is none, the row's
            // buttons are left as they are.
            AuxBusManager manager = this.manager.GetKFAuxBusManager(this.delegationManager.RowKFAuxDelgations[row]);
            if (manager != null)
            {
                if (row == KSPPanelRow.First)
                {
                    foreach (KSPSmallPanelButton button in FindVisualChildren<KSPSmallPanelButton>(this.canvasPanel))
                    {
                        if (button.PanelRow == row)
                        {
                            // The aux path always passes false for on-air, so the button for the
                            // selected aux source reaches Preview but never High.
                            ProcessSourceTally(manager.SelectedSource, false, button);
                        }
                    }
                }
                else
                {
                    foreach (KSPBigPanelButton button in FindVisualChildren<KSPBigPanelButton>(this.canvasPanel))
                    {
                        if (button.PanelRow == row)
                        {
                            ProcessSourceTally(manager.SelectedSource, false, button);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tallies the source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="busOnAir">if set to <c>true</c> [bus on air].</param>
        /// <param name="button">The button.</param>
        private void ProcessSourceTally(int source, bool busOnAir, IKSPPanelButton button)
        {
            // A positive SourceNumber is a real source compared against the selected one. Zero and
            // negative numbers mark virtual buttons, which are handled separately.
            if (button.SourceNumber > 0)
            {
                // Worked case: with source 5, a button numbered 5 gets High if the bus is on air
                // and Preview if it is not, while a button numbered 7 gets Off.
                button.Tally = button.SourceNumber == source ? busOnAir ? TallyState.High : TallyState.Preview : TallyState.Off;
                if (button.Tally == TallyState.High)
                {
                    button.Tally = TallyState.High;
                }
            }
            else
            {
                ProcessVirtualButtonTally(button);
            }
        }

        /// <summary>
        /// Processes the virtual button tally.
        /// </summary>
        /// <param name="button">The button.</param>
        private void ProcessVirtualButtonTally(IKSPPanelButton button)
        {
            // Virtual buttons do not follow the bus selection; they reflect the row's shift state
            // from delegationManager.RowShiftStates.
            switch (button.SourceNumber)
            {
                case 0:
                    button.Tally = TallyState.Off;
                    break;
                // If the row's shift state is Second, the -2 button shows Preview; in any other
                // shift state it shows Low. The -3 and -4 buttons follow the same rule with Third
                // and Forth.
                case -2:
                    button.Tally = this.delegationManager.RowShiftStates[button.PanelRow] == ShiftState.Second
                                       ? TallyState.Preview
                                       : TallyState.Low;
                    break;
                case -3:
                    button.Tally = this.delegationManager.RowShiftStates[button.PanelRow] == ShiftState.Third
                                       ? TallyState.Preview
                                       : TallyState.Low;
                    break;
                case -4:
                    button.Tally = this.delegationManager.RowShiftStates[button.PanelRow] == ShiftState.Forth
                                       ? TallyState.Preview
                                       : TallyState.Low;
                    break;
                // Any other non-positive number, such as -1, goes Off.
                default:
                    button.Tally = TallyState.Off;
                    break;
            }
        }

        /// <summary>
        /// Gets the text for the row labes.
        /// </summary>
        /// <returns>The text for the row labes.</returns>
        private string GetRowLabelText(KSPPanelRow row, bool includeSource, bool checkForHold)
        {
            // The label stays empty when the row mode matches none of the cases below, or when the
            // manager it needs is missing.
            string newLabelText = string.Empty;
            RowMode rowMode = this.delegationManager.RowModes[row];
            switch (rowMode)
            {
                case RowMode.Source:

                    MEManager meManager = this.manager.GetMEManager(this.delegationManager.CurrentME);
                    if (meManager != null)
                    {
                        // The first line of the label is the bus name; a second line is appended
                        // only when includeSource is set.
                        MEBus bus = this.delegationManager.GetBus(this.delegationManager.CurrentME, this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME], row);
                        newLabelText = bus.ToString();
                        if (includeSource)
                        {
                            if (MEManager.GetBusType(bus) == BusType.Background)
                            {
                                MEBackgroundBus bkgBus = MEManager.MEBusToBackGroundBus(bus);
                                // When checkForHold is set and the bus is held, "HOLD" takes the
                                // place of the source name on the second line.
                                if (checkForHold && meManager.GetBusHold(bkgBus))
                                {
                                    newLabelText += "\nHOLD";
                                }
                                else
                                {
                                    // The selected source is cast to uint before the alias lookup.
                                    // If the lookup returns null, the label keeps only the bus
                                    // name.
                                    SourceAliasItem source =
                                        this.manager.ManagerSource.GetSource(
                                            (uint)meManager.CrossbarMgr.GetSelectedSource(bkgBus));
                                    if (source != null)
                                    {
                                        newLabelText += "\n" + SourceManager.GetSourceName(source);
                                    }
                                }
                            }
                            else if (MEManager.GetBusType(bus) == BusType.Keyer)
                            {
                                MEKeyBus keyBus = MEManager.MEBusToKeyBus(bus);
                                // Keyer buses follow the same hold-or-source rule as background
                                // buses, using the key bus overloads.
                                if (checkForHold && meManager.GetBusHold(keyBus))
                                {
                                    newLabelText += "\nHOLD";
                                }
                                else
                                {
                                    SourceAliasItem source =
                                        this.manager.ManagerSource.GetSource(
                                            (uint)meManager.CrossbarMgr.GetSelectedSource(keyBus));
                                    if (source != null)
                                    {
                                        newLabelText += "\n" + SourceManager.GetSourceName(source);
                                    }
                                }
                            }
                        }
                    }
                    break;
                case RowMode.Macro:

                    // Macro mode shows the name of the current macro, and EMEM mode the name of
                    // the loaded register. Both ignore the row and the includeSource and
                    // checkForHold flags.
                    newLabelText = "Macro\n" + this.manager.ManagerMacro.GetMacroName((int)this.manager.ManagerMacro.CurrentMacro);
                    break;

                case RowMode.EMEM:
                    newLabelText = "EMEM\n" + this.manager.ManagerEMEM.GetEMEMName(
                        (int)this.manager.ManagerEMEM.LoadedRegister);
                    break;

                case RowMode.AUXSelect:
                    // AUXSelect only shows which aux the row is delegated to, without reading the
                    // bus state.
                    newLabelText = "AUX\n" + this.delegationManager.RowKFAuxDelgations[row];
                    break;
                case RowMode.AUX:
                    // AUX mode builds the same two-line label from the aux bus manager: the bus
                    // name, then either HOLD or the selected source name.
                    AuxBusManager manager = this.manager.GetKFAuxBusManager(this.delegationManager.RowKFAuxDelgations[row]);
                    if (manager != null)
                    {
                        newLabelText = manager.KFBus.ToString();
                        if (checkForHold && manager.BusHold)
                        {
                            newLabelText += "\nHOLD";
                        }
                        else
                        {
                            SourceAliasItem source = this.manager.ManagerSource.GetSource((uint)manager.SelectedSource);
                            if (source != null)
                            {
                                newLabelText += "\n" + SourceManager.GetSourceName(source);
                            }
                        }
                    }
                    break;
            }

            return newLabelText;
        }

        /// <summary>
        /// Mirrors the eight keyers of the current ME onto their status controls, Cut buttons and
        /// Auto buttons. It then switches off the buttons of keyers beyond the ME's keyer count.
        /// </summary>
        private void UpdateKeyerState()
        {
            MEManager manager = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (manager != null)
            {
                // KeyOn and the Cut button both come from the key cut state; the Cut button shows
                // Preview while the key is cut on.
                this.keyStateKey1.KeyOn = manager.TransitionMgr.GetKeyCutState(Keyer.Key1);
                this.buttonKey1Cut.Tally = manager.TransitionMgr.GetKeyCutState(Keyer.Key1) ? TallyState.Preview : TallyState.Off;
                // The Auto button shows Preview only while that key's transition is in progress.
                this.buttonKey1Auto.Tally = manager.TransitionMgr.GetKeyTransInProgress(Keyer.Key1)
                                                ? TallyState.Preview
                                                : TallyState.Off;

                this.keyStateKey2.KeyOn = manager.TransitionMgr.GetKeyCutState(Keyer.Key2);
                this.buttonKey2Cut.Tally = manager.TransitionMgr.GetKeyCutState(Keyer.Key2) ? TallyState.Preview : TallyState.Off;
                this.buttonKey2Auto.Tally = manager.TransitionMgr.GetKeyTransInProgress(Keyer.Key2)
                                                ? TallyState.Preview
                                                : TallyState.Off;

                this.keyStateKey3.KeyOn = manager.TransitionMgr.GetKeyCutState(Keyer.Key3);
                this.buttonKey3Cut.Tally = manager.TransitionMgr.GetKeyCutState(Keyer.Key3) ? TallyState.Preview : TallyState.Off;
                this.buttonKey3Auto.Tally = manager.TransitionMgr.GetKeyTransInProgress(Keyer.Key3)
                                                ? TallyState.Preview
                                                : TallyState.Off;

                this.keyStateKey4.KeyOn = manager.TransitionMgr.GetKeyCutState(Keyer.Key4);
                this.buttonKey4Cut.Tally = manager.TransitionMgr.GetKeyCutState(Keyer.Key4) ? TallyState.Preview : TallyState.Off;
                this.buttonKey4Auto.Tally = manager.TransitionMgr.GetKeyTransInProgress(Keyer.Key4)
                                                ? TallyState.Preview
                                                : TallyState.Off;

                this.keyStateKey5.KeyOn = manager.TransitionMgr.GetKeyCutState(Keyer.Key5);
                this.buttonKey5Cut.Tally = manager.TransitionMgr.GetKeyCutState(Keyer.Key5) ? TallyState.Preview : TallyState.Off;
                this.buttonKey5Auto.Tally = manager.TransitionMgr.GetKeyTransInProgress(Keyer.Key5)
                                                ? TallyState.Preview
                                                : TallyState.Off;

                this.keyStateKey6.KeyOn = manager.TransitionMgr.GetKeyCutState(Keyer.Key6);
                this.buttonKey6Cut.Tally = manager.TransitionMgr.GetKeyCutState(Keyer.Key6) ? TallyState.Preview : TallyState.Off;
                this.buttonKey6Auto.Tally = manager.TransitionMgr.GetKeyTransInProgress(Keyer.Key6)
                                                ? TallyState.Preview
                                                : TallyState.Off;

                this.keyStateKey7.KeyOn = manager.TransitionMgr.GetKeyCutState(Keyer.Key7);
                this.buttonKey7Cut.Tally = manager.TransitionMgr.GetKeyCutState(Keyer.Key7) ? TallyState.Preview : TallyState.Off;
                this.buttonKey7Auto.Tally = manager.TransitionMgr.GetKeyTransInProgress(Keyer.Key7)
                                                ? TallyState.Preview
                                                : TallyState.Off;

                this.keyStateKey8.KeyOn = manager.TransitionMgr.GetKeyCutState(Keyer.Key8);
                this.buttonKey8Cut.Tally = manager.TransitionMgr.GetKeyCutState(Keyer.Key8) ? TallyState.Preview : TallyState.Off;
                this.buttonKey8Auto.Tally = manager.TransitionMgr.GetKeyTransInProgress(Keyer.Key8)
                                                ? TallyState.Preview
                                                : TallyState.Off;

                // The key visibility value is cast straight into KSPKeyStatus.KeyAssignment, so
                // the two enums have to keep matching underlying values.
                this.keyStateKey1.Assignment = (KSPKeyStatus.KeyAssignment)manager.TransitionMgr.GetKeyVisibility(Keyer.Key1);
                this.keyStateKey2.Assignment = (KSPKeyStatus.KeyAssignment)manager.TransitionMgr.GetKeyVisibility(Keyer.Key2);
                this.keyStateKey3.Assignment = (KSPKeyStatus.KeyAssignment)manager.TransitionMgr.GetKeyVisibility(Keyer.Key3);
                this.keyStateKey4.Assignment = (KSPKeyStatus.KeyAssignment)manager.TransitionMgr.GetKeyVisibility(Keyer.Key4);
                this.keyStateKey5.Assignment = (KSPKeyStatus.KeyAssignment)manager.TransitionMgr.GetKeyVisibility(Keyer.Key5);
                this.keyStateKey6.Assignment = (KSPKeyStatus.KeyAssignment)manager.TransitionMgr.GetKeyVisibility(Keyer.Key6);
                this.keyStateKey7.Assignment = (KSPKeyStatus.KeyAssignment)manager.TransitionMgr.GetKeyVisibility(Keyer.Key7);
                this.keyStateKey8.Assignment = (KSPKeyStatus.KeyAssignment)manager.TransitionMgr.GetKeyVisibility(Keyer.Key8);

                // The limits cascade. With 4 keyers, both the "<= 6" and "<= 4" checks pass,
                // turning off keys 5 to 8 and leaving 1 to 4. With 0 keyers, all four checks pass.
                // Only button tallies are cleared; KeyOn and Assignment keep what was read above.
                if (currentMENumberKeyers <= 6)
                {
                    buttonKey7Cut.Tally = TallyState.Off;
                    buttonKey7Auto.Tally = TallyState.Off;
                    buttonKey8Cut.Tally = TallyState.Off;
                    buttonKey8Auto.Tally = TallyState.Off;
                }
                if (currentMENumberKeyers <= 4)
                {
                    buttonKey5Cut.Tally = TallyState.Off;
                    buttonKey5Auto.Tally = TallyState.Off;
                    buttonKey6Cut.Tally = TallyState.Off;
                    buttonKey6Auto.Tally = TallyState.Off;
                }
                if (currentMENumberKeyers <= 2)
                {
                    buttonKey3Cut.Tally = TallyState.Off;
                    buttonKey3Auto.Tally = TallyState.Off;
                    buttonKey4Cut.Tally = TallyState.Off;
                    buttonKey4Auto.Tally = TallyState.Off;
                }
                if (currentMENumberKeyers == 0)
                {
                    buttonKey1Cut.Tally = TallyState.Off;
                    buttonKey1Auto.Tally = TallyState.Off;
                    buttonKey2Cut.Tally = TallyState.Off;
                    buttonKey2Auto.Tally = TallyState.Off;
                }
            }
        }

        /// <summary>
        /// Decides which transition key buttons on the current ME show a chain marker. A marker
        /// appears where a key is chained to a key that is queued in the next transition of any ME.
        /// Exceptions are logged instead of thrown.
        /// </summary>
        private void UpdateKeyerChainState()
        {
            try
            {
                var meKeyersWithTransQueued = new Dictionary<int, List<int>>();
                KeyerChainStateManager chainMgr = this.manager.KeyerChangeStateManager;
                // All chain state is cleared before the null check, so when no chain manager
                // exists every marker is removed and the method returns without touching the
                // timer.
                this.keysThatNeedChainDisplay.Clear();
                displayKeyerChainToggle = false;
                this.transKey1.Chained = false;
                this.transKey2.Chained = false;
                this.transKey3.Chained = false;
                this.transKey4.Chained = false;
                this.transKey5.Chained = false;
                this.transKey6.Chained = false;
                this.transKey7.Chained = false;
                this.transKey8.Chained = false;

                if(chainMgr == null)
                    return;

                MEBank thisMeBank = this.delegationManager.CurrentME;
                // The ME banks are scanned only when the current ME has chained keys. Otherwise
                // the list stays empty, but the display tick and timer restart below still run.
                if (chainMgr.MeHasChainedKeys((int)thisMeBank))
                {
                    // The loop covers ME indexes from ME_STARTING_INDEX up to but not including
                    // MAX_NUM_OF_ME, and includes the current ME. Banks with nothing queued are
                    // left out of the dictionary.
                    for (int i = ME_STARTING_INDEX; i < MAX_NUM_OF_ME; i++)
                    {
                        List<int> keyersInCurrentTransition = FindKeyersInNextTransition((MEBank) i);
                        if (keyersInCurrentTransition.Count > 0)
                            meKeyersWithTransQueued.Add(i, keyersInCurrentTransition);
                    }
                    if (meKeyersWithTransQueued.Count > 0)
                        this.keysThatNeedChainDisplay = FindKeyersThatNeedChainDisplay(
                            thisMeBank, meKeyersWithTransQueued);
                }
                // The display tick is run once at once so markers update without waiting, then the
                // timer is stopped and started again so ticks carry on from this refresh.
                keyChainDisplayTimer_Tick(null, null);
                keyChainTimer.Stop();
                keyChainTimer.Start();
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Returns the 1-based numbers of the keyers in the next transition of the given ME, in
        /// ascending order. The list is empty when the ME has no manager or no primary partition
        /// state.
        /// </summary>
        private List<int> FindKeyersInNextTransition(MEBank meBank)
        {
            var keyersInTransition = new List<int>();
            MEManager meManager = this.manager.GetMEManager(meBank);
            if (meManager != null)
            {
                // Which partitions are read depends on the delegation of the given ME, not of the
                // current one.
                Partition primaryPartitionIndex = this.delegationManager.DelegationMEPartitions[meBank];
                PartitionState primaryState = null;
                PartitionState secondaryState = null;
                this.transTypeWipe1.IsEnabled = this.transTypeWipe2.IsEnabled = this.transTypeUser1.IsEnabled = this.transTypeUser2.IsEnabled = !meManager.IsME50;
                // With Partition.Both, both partition states are read and a keyer counts if either
                // contains it. With a single partition, secondaryState stays null and only that
                // partition is checked.
                if (primaryPartitionIndex != Partition.Both)
                {
                    primaryState = meManager.TransitionMgr.GetPartition(primaryPartitionIndex);
                }
                else
                {
                    primaryState = meManager.TransitionMgr.GetPartition(Partition.Primary);
                    secondaryState = meManager.TransitionMgr.GetPartition(Partition.Secondary);
                }

                if (primaryState != null)
                {
                    bool key1InNextTransition = primaryState.NextTransContainsElement(TransitionElement.Key1) ||
                                                (secondaryState != null &&
                                                 secondaryState.NextTransContainsElement(
                                                     TransitionElement.Key1));
                    bool key2InNextTransition = primaryState.NextTransContainsElement(TransitionElement.Key2) ||
                                                (secondaryState != null &&
                                                 secondaryState.NextTransContainsElement(
                                                     TransitionElement.Key2));
                    bool key3InNextTransition = primaryState.NextTransContainsElement(TransitionElement.Key3) ||
                                                (secondaryState != null &&
                                                 secondaryState.NextTransContainsElement(
                                                     TransitionElement.Key3));
                    bool key4InNextTransition = primaryState.NextTransContainsElement(TransitionElement.Key4) ||
                                                (secondaryState != null &&
                                                 secondaryState.NextTransContainsElement(
                                                     TransitionElement.Key4));
                    bool key5InNextTransition = primaryState.NextTransContainsElement(TransitionElement.Key5) ||
                                                (secondaryState != null &&
                                                 secondaryState.NextTransContainsElement(
                                                     TransitionElement.Key5));
                    bool key6InNextTransition = primaryState.NextTransContainsElement(TransitionElement.Key6) ||
                                                (secondaryState != null &&
                                                 secondaryState.NextTransContainsElement(
                                                     TransitionElement.Key6));
                    bool key7InNextTransition = primaryState.NextTransContainsElement(TransitionElement.Key7) ||
                                                (secondaryState != null &&
                                                 secondaryState.NextTransContainsElement(
                                                     TransitionElement.Key7));
                    bool key8InNextTransition = primaryState.NextTransContainsElement(TransitionElement.Key8) ||
                                                (secondaryState != null &&
                                                 secondaryState.NextTransContainsElement(
                                                     TransitionElement.Key8));

                    keyersInTransition.Clear();
                    if (key1InNextTransition)
                        keyersInTransition.Add(1);
                    if (key2InNextTransition)
                        keyersInTransition.Add(2);
                    if (key3InNextTransition)
                        keyersInTransition.Add(3);
                    if (key4InNextTransition)
                        keyersInTransition.Add(4);
                    if (key5InNextTransition)
                        keyersInTransition.Add(5);
                    if (key6InNextTransition)
                        keyersInTransition.Add(6);
                    if (key7InNextTransition)
                        keyersInTransition.Add(7);
                    if (key8InNextTransition)
                        keyersInTransition.Add(8);
                }
            }
            return keyersInTransition;
        }

        /// <summary>
        /// Sets the chain marker of one transition key button. Indexes outside 1 to 8 change
        /// nothing.
        /// </summary>
        private void SetKeyerTransitionButtonChained(int keyerIndex, bool showChain)
        {
            if (keyerIndex == 1)
                transKey1.Chained = showChain;
            if (keyerIndex == 2)
                transKey2.Chained = showChain;
            if (keyerIndex == 3)
                transKey3.Chained = showChain;
            if (keyerIndex == 4)
                transKey4.Chained = showChain;
            if (keyerIndex == 5)
                transKey5.Chained = showChain;
            if (keyerIndex == 6)
                transKey6.Chained = showChain;
            if (keyerIndex == 7)
                transKey7.Chained = showChain;
            if (keyerIndex == 8)
                transKey8.Chained = showChain;
        }

        /// <summary>
        /// Collects current-ME keyer numbers, from 1 to 8, that are chained to any keyer queued on
        /// any ME in the dictionary. A number can appear more than once if several queued keyers
        /// are chained to it.
        /// </summary>
        private List<int> FindKeyersThatNeedChainDisplay(MEBank meIndex, Dictionary<int, List<int>> meWithKeyersInNextTransition)
        {
            var keysThatNeedChainDisplay = new List<int>();
            KeyerChainStateManager chainMgr = this.manager.KeyerChangeStateManager;
            foreach (int meIdx in meWithKeyersInNextTransition.Keys)
            {
                foreach (int meKeyer in meWithKeyersInNextTransition[meIdx])
                {
                    // Worked case: if ME 1 has keyer 2 queued and that key is chained to key 3 on
                    // meIndex, the check for 3 passes and 3 is added.
                    if (chainMgr.IsMeKeyChainedToMeKey(meIdx, meKeyer, (int)meIndex, 1))
                        keysThatNeedChainDisplay.Add(1);
                    if (chainMgr.IsMeKeyChainedToMeKey(meIdx, meKeyer, (int)meIndex, 2))
                        keysThatNeedChainDisplay.Add(2);
                    if (chainMgr.IsMeKeyChainedToMeKey(meIdx, meKeyer, (int)meIndex, 3))
                        keysThatNeedChainDisplay.Add(3);
                    if (chainMgr.IsMeKeyChainedToMeKey(meIdx, meKeyer, (int)meIndex, 4))
                        keysThatNeedChainDisplay.Add(4);
                    if (chainMgr.IsMeKeyChainedToMeKey(meIdx, meKeyer, (int)meIndex, 5))
                        keysThatNeedChainDisplay.Add(5);
                    if (chainMgr.IsMeKeyChainedToMeKey(meIdx, meKeyer, (int)meIndex, 6))
                        keysThatNeedChainDisplay.Add(6);
                    if (chainMgr.IsMeKeyChainedToMeKey(meIdx, meKeyer, (int)meIndex, 7))
                        keysThatNeedChainDisplay.Add(7);
                    if (chainMgr.IsMeKeyChainedToMeKey(meIdx, meKeyer, (int)meIndex, 8))
                        keysThatNeedChainDisplay.Add(8);
                }
            }
            return keysThatNeedChainDisplay;
        }

        /// <summary>
        /// Syncs the current ME's next-transition controls: the Background and key selectors with
        /// their enabled state, the transition type buttons, the auto rate and the Auto button.
        /// </summary>
        private void UpdateTransState()
        {
            MEManager manager = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (manager != null)
            {
                Partition primaryPartitionIndex = this.delegationManager.DelegationMEPartitions[delegationManager.CurrentME];
                PartitionState primaryState = null;
                PartitionState secondaryState = null;
                this.transTypeWipe1.IsEnabled = this.transTypeWipe2.IsEnabled = this.transTypeUser1.IsEnabled = this.transTypeUser2.IsEnabled = !manager.IsME50;
                // With a single partition, secondaryState stays null and only that partition feeds
                // the key checkboxes.
                if (primaryPartitionIndex != Partition.Both)
                {
                    primaryState = manager.TransitionMgr.GetPartition(primaryPartitionIndex);
                }
                else
                {
                    primaryState = manager.TransitionMgr.GetPartition(Partition.Primary);
                    secondaryState = manager.TransitionMgr.GetPartition(Partition.Secondary);
                }
               
                if (primaryState != null)
                {
                    // The Background selector, the transition type, the rate and the Auto state
                    // come from the primary partition only, even when both partitions are
                    // delegated.
                    this.transBgd.IsChecked = primaryState.NextTransContainsElement(TransitionElement.Background);
                    // In Both mode every key selector starts enabled. Otherwise a key is enabled
                    // only if it is valid for the delegated partition. The keyer count limits
                    // below can still disable it.
                    this.transKey1.IsEnabled = primaryPartitionIndex == Partition.Both || 
                        manager.TransitionMgr.KeyValidForPartition(Keyer.Key1, primaryState.Partition);
                    this.transKey1.IsChecked = primaryState.NextTransContainsElement(TransitionElement.Key1) ||
                                               (secondaryState != null && secondaryState.NextTransContainsElement(TransitionElement.Key1));

                    this.transKey2.IsEnabled = primaryPartitionIndex == Partition.Both || 
                        manager.TransitionMgr.KeyValidForPartition(Keyer.Key2, primaryState.Partition);
                    this.transKey2.IsChecked = primaryState.NextTransContainsElement(TransitionElement.Key2) ||
                                               (secondaryState != null && secondaryState.NextTransContainsElement(TransitionElement.Key2));
                 
                    this.transKey3.IsEnabled = primaryPartitionIndex == Partition.Both || 
                        manager.TransitionMgr.KeyValidForPartition(Keyer.Key3, primaryState.Partition);
                    this.transKey3.IsChecked = primaryState.NextTransContainsElement(TransitionElement.Key3) ||
                                               (secondaryState != null && secondaryState.NextTransContainsElement(TransitionElement.Key3));

                    this.transKey4.IsEnabled = primaryPartitionIndex == Partition.Both || 
                        manager.TransitionMgr.KeyValidForPartition(Keyer.Key4, primaryState.Partition);
                    this.transKey4.IsChecked = primaryState.NextTransContainsElement(TransitionElement.Key4) ||
                                               (secondaryState != null && secondaryState.NextTransContainsElement(TransitionElement.Key4));

                    this.transKey5.IsEnabled = primaryPartitionIndex == Partition.Both ||
                        manager.TransitionMgr.KeyValidForPartition(Keyer.Key5, primaryState.Partition);
                    this.transKey5.IsChecked = primaryState.NextTransContainsElement(TransitionElement.Key5) ||
                                               (secondaryState != null && secondaryState.NextTransContainsElement(TransitionElement.Key5));

                    this.transKey6.IsEnabled = primaryPartitionIndex == Partition.Both ||
                        manager.TransitionMgr.KeyValidForPartition(Keyer.Key6, primaryState.Partition);
                    this.transKey6.IsChecked = primaryState.NextTransContainsElement(TransitionElement.Key6) ||
                                               (secondaryState != null && secondaryState.NextTransContainsElement(TransitionElement.Key6));

                    this.transKey7.IsEnabled = primaryPartitionIndex == Partition.Both ||
                        manager.TransitionMgr.KeyValidForPartition(Keyer.Key7, primaryState.Partition);
                    this.transKey7.IsChecked = primaryState.NextTransContainsElement(TransitionElement.Key7) ||
                                               (secondaryState != null && secondaryState.NextTransContainsElement(TransitionElement.Key7));

                    this.transKey8.IsEnabled = primaryPartitionIndex == Partition.Both ||
                        manager.TransitionMgr.KeyValidForPartition(Keyer.Key8, primaryState.Partition);
                    this.transKey8.IsChecked = primaryState.NextTransContainsElement(TransitionElement.Key8) ||
                                               (secondaryState != null && secondaryState.NextTransContainsElement(TransitionElement.Key8));
                    // Keys 7 and 8 are disabled unless the ME has exactly 8 keyers. The lower
                    // limits then cascade: with 2 keyers, keys 3 to 8 are disabled and only 1 and
                    // 2 stay usable.
                    if (currentMENumberKeyers != 8)
                    {
                        this.transKey7.IsEnabled = false;
                        this.transKey8.IsEnabled = false;
                    }
                    if (currentMENumberKeyers <= 4)
                    {
                        this.transKey5.IsEnabled = false;
                        this.transKey6.IsEnabled = false;
                    }
                    if (currentMENumberKeyers <= 2)
                    {
                        this.transKey3.IsEnabled = false;
                        this.transKey4.IsEnabled = false;
                    }
                    if (currentMENumberKeyers == 0)
                    {
                        this.transKey1.IsEnabled = false;
                        this.transKey2.IsEnabled = false;
                    }

                    // Exactly one type button is checked when the next type is one of these five
                    // values; any other type leaves all five unchecked.
                    this.transTypeMix.IsChecked = primaryState.NextTransitionType == TransitionType.Mix;
                    this.transTypeWipe1.IsChecked = primaryState.NextTransitionType == TransitionType.Wipe1;
                    this.transTypeWipe2.IsChecked = primaryState.NextTransitionType == TransitionType.Wipe2;
                    this.transTypeUser1.IsChecked = primaryState.NextTransitionType == TransitionType.UserWipe1;
                    this.transTypeUser2.IsChecked = primaryState.NextTransitionType == TransitionType.UserWipe2;
                    // The rate is formatted against the window's video frame rate with ":" as the
                    // separator, and prefixed with "Rate ".
                    this.buttonAutoRate.Value = "Rate " + TransitionManager.FormatFrameRateString(primaryState.AutoTransRate, this.VideoFrameRate, ":");
                    this.buttonAuto.IsChecked = primaryState.TransitionInProgress;
                }
            }
        }

        /// <summary>
        /// Loads the previous row delegation.
        /// </summary>
        private void LoadPreviousRowDelegation()
        {
            // Restores the current ME, per-ME partition row delegations, per-row settings and the
            // selected row from the delegation XML. Any exception ends the restore and is logged,
            // leaving the settings applied so far in place.
            try
            {
                Array meBankArray = Enum.GetValues(typeof(MEBank));
                string currentMeName = DelegationXmlManager.ReadDelegationXmlInnerText
                    ("LastDelegation", string.Empty);
                // The last ME name is parsed ignoring case. An empty or unknown name throws here,
                // so nothing further is restored.
                this.delegationManager.CurrentME 
                    = (MEBank)Enum.Parse(typeof (MEBank), currentMeName.ToString(), true);
                // For each ME bank, the row delegations are read for the Primary, Secondary and
                // Both partitions, rows 1 to 3. Each value is passed to SetDelegation with the
                // bank name and its key.
                foreach (MEBank meBankItem in meBankArray)
                {
                    string delegatedPrimaryPartionRow1 = DelegationXmlManager.ReadDelegationXmlInnerText
                        ("PartitionPrimaryRow1", meBankItem.ToString());
                    
                     SetDelegation(meBankItem.ToString(), "PartitionPrimaryRow1", delegatedPrimaryPartionRow1);
                    
                    string delegatedPrimaryPartionRow2 = DelegationXmlManager.ReadDelegationXmlInnerText
                        ("PartitionPrimaryRow2", meBankItem.ToString());
                    SetDelegation(meBankItem.ToString(), "PartitionPrimaryRow2", delegatedPrimaryPartionRow2);
                    
                    string delegatedPrimaryPartionRow3 = DelegationXmlManager.ReadDelegationXmlInnerText
                        ("PartitionPrimaryRow3", meBankItem.ToString());
                    SetDelegation(meBankItem.ToString(), "PartitionPrimaryRow3", delegatedPrimaryPartionRow3);
                    

                    string delegatedSecondaryPartionRow1 = DelegationXmlManager.ReadDelegationXmlInnerText
                        ("PartitionSecondaryRow1", meBankItem.ToString());
                    SetDelegation(meBankItem.ToString(), "PartitionSecondaryRow1", delegatedSecondaryPartionRow1);
                    

                    string delegatedSecondaryPartionRow2 = DelegationXmlManager.ReadDelegationXmlInnerText
                        ("PartitionSecondaryRow2", meBankItem.ToString());
                    SetDelegation(meBankItem.ToString(), "PartitionSecondaryRow2", delegatedSecondaryPartionRow2);
                    

                    string delegatedSecondaryPartionRow3 = DelegationXmlManager.ReadDelegationXmlInnerText
                        ("PartitionSecondaryRow3", meBankItem.ToString());
                    SetDelegation(meBankItem.ToString(), "PartitionSecondaryRow3", delegatedSecondaryPartionRow3);
                  

                    string delegatedBothPartionRow1 = DelegationXmlManager.ReadDelegationXmlInnerText
                        ("PartitionBothRow1", meBankItem.ToString());
                    SetDelegation(meBankItem.ToString(), "PartitionBothRow1", delegatedBothPartionRow1);
                    

                    string delegatedBothPartionRow2 = DelegationXmlManager.ReadDelegationXmlInnerText
                        ("PartitionBothRow2", meBankItem.ToString());
                    SetDelegation(meBankItem.ToString(), "PartitionBothRow2", delegatedBothPartionRow2);
                
                    string delegatedBothPartionRow3 = DelegationXmlManager.ReadDelegationXmlInnerText
                        ("PartitionBothRow3", meBankItem.ToString());
                    SetDelegation(meBankItem.ToString(), "PartitionBothRow3", delegatedBothPartionRow3);
                    string meDelegations = DelegationXmlManager.ReadDelegationXmlInnerText
                                     ("DelegationMEPartitions", meBankItem.ToString());
                    // The ME's partition is changed only when a value was stored. Unlike the ME
                    // and row names, this parse is case-sensitive.
                    if (!string.IsNullOrEmpty(meDelegations))
                    {
                        this.delegationManager.DelegationMEPartitions[meBankItem] = (Partition)Enum.Parse(typeof(Partition), meDelegations);
                    }

                }
                // Per-row settings skip KSPPanelRow.None. This SetDelegation overload takes the
                // row first, then the value, then the key name, and is called only for values that
                // were found.
                foreach (KSPPanelRow row in Enum.GetValues(typeof(KSPPanelRow)))
                {
                    if (row != KSPPanelRow.None)
                    {
                        string rowModes = DelegationXmlManager.ReadDelegationXmlInnerText
                            (string.Format("RowMode{0}", row.ToString()), string.Empty);
                        if (!string.IsNullOrEmpty(rowModes))
                        {
                            SetDelegation(row, rowModes, "RowMode");
                        }
                        string rowAuxdelegations = DelegationXmlManager.ReadDelegationXmlInnerText
                            (string.Format("RowAuxDelegation{0}", row.ToString()), string.Empty);
                        if (!string.IsNullOrEmpty(rowAuxdelegations))
                        {
                            SetDelegation(row, rowAuxdelegations, "RowAuxDelegation");
                        }
                        string rowKFAuxdelegations = DelegationXmlManager.ReadDelegationXmlInnerText
                            (string.Format("RowKFAuxDelegation{0}", row.ToString()), string.Empty);
                        if (!string.IsNullOrEmpty(rowKFAuxdelegations))
                        {
                            SetDelegation(row, rowKFAuxdelegations, "RowKFAuxDelegation");
                        }
                        string rowShiftStates = DelegationXmlManager.ReadDelegationXmlInnerText
                            (string.Format("RowShiftState{0}", row.ToString()), string.Empty);
                        if (!string.IsNullOrEmpty(rowShiftStates))
                        {
                            SetDelegation(row, rowShiftStates, "RowShiftState");
                        }
                    }
                }
                // The delegation panel is refreshed before the current row is restored; the row's
                // tally and assignments are applied after it.
                UpdateDelegationPanel();

                string currentRow = DelegationXmlManager.ReadDelegationXmlInnerText
                    ("CurrentSelectedRow", string.Empty);
                // The saved row name is parsed ignoring case; an empty or unknown value throws
                // into the catch.
                KSPPanelRow savedRow 
                    = (KSPPanelRow)Enum.Parse(typeof (KSPPanelRow), currentRow, true);
                this.delegationManager.CurrentRow = savedRow;
                TallyRowDelegationButtons(savedRow);
                UpdateRowAssignemnts();
            }
            catch (Exception innerXcp)
            {
                LogNut.LogManager.LogException(innerXcp);
            }
        }

        /// <summary>
        /// Checks the delegation XML before loading it. If the check fails, the default
        /// configuration is written first. The aux-select check is applied before the saved
        /// delegation is read back.
        /// </summary>
        private void VerifyAndLoadPreviousRowDelegationXml()
        {
            try
            {
                XmlDocument xmlDocument = DelegationXmlManager.ReadDelegationXmlFile();
                // The two empty strings are passed straight to the verifier. Failed verification
                // is handled by writing defaults rather than by stopping the load.
                if (!DelegationXmlManager.VerifyXmlData(this.delegationManager, xmlDocument, "",""))
                {
                    DelegationXmlManager.CreateDefaultxmlConfiguration();
                }
                // This runs whether or not defaults were written, so it always happens before
                // LoadPreviousRowDelegation.
                DelegationXmlManager.AuxSelectNothingCheck(this.delegationManager);
                LoadPreviousRowDelegation();
            }
            catch (Exception innerXcp)
            {
                LogNut.LogManager.LogException(innerXcp);
            }
        }

        #endregion
    }
}
