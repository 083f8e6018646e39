using Devices;
using Devices.ksp;
using Keyer = Devices.ksp.Keyer;
using MacroManager = Devices.ksp.MacroManager;
using Partition = Devices.ksp.Partition;
using KSP.Controls;
using KSP.Utility;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace KSP.Views
{
    /// <summary>
    /// Logic for ME Delegation.
    /// </summary> 
    public partial class KSPMainWindow
    {
        #region Keyer Auto

        /// <summary>
        /// Event handler for the Key 1 Auto button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonKey1Auto_Click(object sender, MouseButtonEventArgs e)
        {
            // Clicks are ignored while this button is tallied None, and nothing is sent when the
            // current ME has no manager. Keys 2 to 8 follow the same rules.
            if (this.buttonKey1Auto.Tally == TallyState.None)
            {
                return;
            }

            MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (mgr != null)
            {
                SendKeyAutoEvent(this.keyStateKey1.KeyOn, mgr, Keyer.Key1);
            }
        }

        /// <summary>
        /// Event handler for the Key 2 Auto button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonKey2Auto_Click(object sender, MouseButtonEventArgs e)
        {
            if (this.buttonKey2Auto.Tally == TallyState.None)
            {
                return;
            }

            MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (mgr != null)
            {
                SendKeyAutoEvent(this.keyStateKey2.KeyOn, mgr, Keyer.Key2);
            }
        }

        /// <summary>
        /// Event handler for the Key 3 Auto button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonKey3Auto_Click(object sender, MouseButtonEventArgs e)
        {
            if (this.buttonKey3Auto.Tally == TallyState.None)
            {
                return;
            }

            MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (mgr != null)
            {
                SendKeyAutoEvent(this.keyStateKey3.KeyOn, mgr, Keyer.Key3);
            }
        }

        /// <summary>
        /// Event handler for the Key 4 Auto button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonKey4Auto_Click(object sender, MouseButtonEventArgs e)
        {
            if (this.buttonKey4Auto.Tally == TallyState.None)
            {
                return;
            }

            MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (mgr != null)
            {
                SendKeyAutoEvent(this.keyStateKey4.KeyOn, mgr, Keyer.Key4);
            }
        }

        /// <summary>
        /// Event handler for the Key 5 Auto button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonKey5Auto_Click(object sender, MouseButtonEventArgs e)
        {
            if (this.buttonKey5Auto.Tally == TallyState.None)
            {
                return;
            }

            MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (mgr != null)
            {
                SendKeyAutoEvent(this.keyStateKey5.KeyOn, mgr, Keyer.Key5);
            }
        }

        /// <summary>
        /// Event handler for the Key 6 Auto button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonKey6Auto_Click(object sender, MouseButtonEventArgs e)
        {
            if (this.buttonKey6Auto.Tally == TallyState.None)
            {
                return;
            }

            MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (mgr != null)
            {
                SendKeyAutoEvent(this.keyStateKey6.KeyOn, mgr, Keyer.Key6);
            }
        }

        /// <summary>
        /// Event handler for the Key 7 Auto button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonKey7Auto_Click(object sender, MouseButtonEventArgs e)
        {
            if (this.buttonKey7Auto.Tally == TallyState.None)
            {
                return;
            }

            MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (mgr != null)
            {
                SendKeyAutoEvent(this.keyStateKey7.KeyOn, mgr, Keyer.Key7);
            }
        }

        /// <summary>
        /// Event handler for the Key 8 Auto button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonKey8Auto_Click(object sender, MouseButtonEventArgs e)
        {
            if (this.buttonKey8Auto.Tally == TallyState.None)
            {
                return;
            }

            MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (mgr != null)
            {
                SendKeyAutoEvent(this.keyStateKey8.KeyOn, mgr, Keyer.Key8);
            }
        }

        /// <summary>
        /// Sends a key auto transition, toward the opposite of the keyer's current state.
        /// </summary>
        /// <param name="keyerState">True if the keyer is currently on.</param>
        /// <param name="mgr">The ME manager owning the keyer.</param>
        /// <param name="key">The keyer to transition.</param>
        private void SendKeyAutoEvent(bool keyerState, MEManager mgr, Keyer key)
        {
            // The auto transition goes toward the opposite of the keyer's present state: an off
            // keyer is taken on and an on keyer is taken off.
            if (!keyerState)
            {
                mgr.TransitionMgr.KeyAuto(key, AutoTransType.On);
                return;
            }

            mgr.TransitionMgr.KeyAuto(key, AutoTransType.Off);
        }

        /// <summary>
        /// Event handler for the Keyboard toggle button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked.Value throws if the button is left indeterminate, so the keyboard button
            // must stay a two-state toggle.
            this.keyboardActive = this.buttonKeyboard.IsChecked.Value;
        }
        #endregion

        #region Row Delegation
        /// <summary>
        /// Event handler for the ME Button... indicating which ME we are programming.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ButtonMEDelegation_Click(object sender, MouseButtonEventArgs e)
        {
            KSPSmallPanelButton button = sender as KSPSmallPanelButton;
            MEBank bank;
            // Only a Low tally acts. UpdateDelegationPanel gives the current ME High and an absent
            // ME Off, so this only switches to a present ME other than the current one. Tag is
            // read only after the tally check and must be non-null by then. Enum.TryParse also
            // accepts a numeric string, which yields an MEBank even when that number is not a
            // defined member.
            if (button != null && button.Tally == TallyState.Low && Enum.TryParse(button.Tag.ToString(), out bank))
            {
                // CurrentME is set first because the keyer count lookup and every refresh below
                // read it.
                this.delegationManager.CurrentME = bank;

                // update the number of keyers for hte new ME
                var actualList = MainApp.Frame.ListCollection.AcquireMEList.ItemList;
                var meList = actualList as System.Collections.ObjectModel.ObservableCollection<MEAcquireResourceItem>; // meList will be null if no ME
                MEBank num = this.delegationManager.CurrentME;
                // The bank's numeric value indexes the acquired ME list. If it is out of range, or
                // the list is not an ObservableCollection, currentMENumberKeyers keeps the
                // previous ME's count.
                if (meList != null && (int)num < meList.Count)
                {
                    this.currentMENumberKeyers = meList[(int)num].KeyerCount;
                }



                // update the UI
                UpdateDelegationPanel();
                UpdateRowAssignemnts();
                // Keyer and transition state are refreshed after CurrentME and the keyer count
                // change, so they reflect the new ME.
                UpdateKeyerState();
                UpdateTransState();
                UpdateKeyerChainState();

                TallyRowDelegationButtons(this.delegationManager.CurrentRow);

                SaveLastDelegation("", "");
            }
        }

        /// <summary>
        /// Event handler for the PRIMARY ME Button... indicating whether we are programming the primary bank.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonMEPri_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The primary button toggles the primary half while keeping at least one half
            // delegated. Both drops to Secondary and Secondary grows to Both. Primary stays
            // Primary, because clearing it would leave nothing.
            switch (this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME])
            {
                case Partition.Both:
                    this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME] = Partition.Secondary;
                    SaveLastDelegation(string.Format("{0}//{1}", this.delegationManager.CurrentME.ToString(), "DelegationMEPartitions"), "Secondary");
                    break;

                case Partition.Secondary:
                    this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME] = Partition.Both;
                    SaveLastDelegation(string.Format("{0}//{1}", this.delegationManager.CurrentME.ToString(), "DelegationMEPartitions"), "Both");
                    break;

                case Partition.Primary:
                    this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME] = Partition.Primary;
                    SaveLastDelegation(string.Format("{0}//{1}", this.delegationManager.CurrentME.ToString(), "DelegationMEPartitions"), "Primary");
                    break;
            }

            // UpdateDelegationPanel can still overwrite the partition with Primary when the ME is
            // not split.
            UpdateDelegationPanel();
            UpdateRowAssignemnts();
            UpdateTransState();
            UpdateKeyerChainState();

            TallyRowDelegationButtons(this.delegationManager.CurrentRow);
        }

        /// <summary>
        /// Event handler for the SECONDARY ME Button... indicating whether we are programming the secondary bank.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonMESec_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // This mirrors the primary button. Both drops to Primary and Primary grows to Both.
            // Secondary stays Secondary, so one half always remains delegated.
            switch (this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME])
            {
                case Partition.Both:
                    this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME] = Partition.Primary;
                    SaveLastDelegation(string.Format("{0}//{1}", this.delegationManager.CurrentME.ToString(), "DelegationMEPartitions"), "Primary");
                    break;

                case Partition.Primary:
                    this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME] = Partition.Both;
                    SaveLastDelegation(string.Format("{0}//{1}", this.delegationManager.CurrentME.ToString(), "DelegationMEPartitions"), "Both");
                    break;

                case Partition.Secondary:
                    this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME] = Partition.Secondary;
                    SaveLastDelegation(string.Format("{0}//{1}", this.delegationManager.CurrentME.ToString(), "DelegationMEPartitions"), "Secondary");
                    break;
            }
            UpdateDelegationPanel();
            UpdateRowAssignemnts();
            UpdateTransState();
            UpdateKeyerChainState();

            TallyRowDelegationButtons(this.delegationManager.CurrentRow);
        }

        /// <summary>
        /// Event handler for the Row Delegation Button (selecting which row to program).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RowDelegation_Click(object sender, MouseButtonEventArgs e)
        {
            KSPSmallPanelButton button = sender as KSPSmallPanelButton;
            if (button != null)
            {
                // Low means this is not the current row, because ProcessDelegationButtonState
                // tallies the current row High. Clicking it selects that row, and clicking the
                // current row again clears the selection to None.
                if (button.Tally == TallyState.Low)
                {
                    KSPPanelRow row = KSPPanelRow.None;
                    if (Enum.TryParse(button.Tag.ToString(), out row))
                    {
                        TallyRowDelegationButtons(row);
                        this.delegationManager.CurrentRow = row;
                        // update the state of the panel
                        UpdateDelegationPanel();
                    }
                }
                else
                {
                    TallyRowDelegationButtons(KSPPanelRow.None);
                    this.delegationManager.CurrentRow = KSPPanelRow.None;
                    UpdateDelegationPanel();
                }

                SaveLastDelegation("", "");
            }
        }

        /// <summary>
        /// Event handler for a Bus Delegation Button (selecting mode type or bus type association for a row).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BusButton_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                KSPSmallPanelButton button = sender as KSPSmallPanelButton;                
                if (button != null && button.Tag != null)
                {
                    // AUX is accepted at any tally so it can be pressed again while already
                    // selected. Every other button acts only when Low, and nothing happens while
                    // no row is delegated.
                    if (button.Tally == TallyState.Low || button.Tag.ToString() == AUX)
                    {
                        if (this.delegationManager.CurrentRow != KSPPanelRow.None)
                        {
                            MEBus bus;
                            // The tag is tried as an MEBus first, so the Macro, EMEM and AUX tags
                            // reach their branches only while they do not parse as MEBus names. A
                            // numeric tag also parses as a bus here.
                            if (Enum.TryParse(button.Tag.ToString(), out bus))
                            {
                                // We have a row delegated, and we are selecting a bus.
                                this.delegationManager.RowModes[this.delegationManager.CurrentRow] = KSP.Utility.RowMode.Source;
                                // The bus is stored per ME, partition and row. The same row can
                                // therefore carry a different bus for each ME and each partition.
                                this.delegationManager.SetBus(this.delegationManager.CurrentME, this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME], this.delegationManager.CurrentRow, bus);
                            }
                            else if (button.Tag.ToString() == Macro)
                            {
                                // We have a row delegated, and we are selecting a Macro.
                                this.delegationManager.RowModes[this.delegationManager.CurrentRow] = KSP.Utility.RowMode.Macro;
                            }
                            else if (button.Tag.ToString() == EMEM)
                            {
                                // We have a row delegated, and we are selecting EMEM
                                this.delegationManager.RowModes[this.delegationManager.CurrentRow] = KSP.Utility.RowMode.EMEM;
                            }
                            else if (button.Tag.ToString() == AUX)
                            {
                                // We have a row delegated, and we are selecting AUX.
                                this.delegationManager.RowModes[this.delegationManager.CurrentRow] = KSP.Utility.RowMode.AUXSelect;
                            }

                            // All branches end here. A tag matching none of them still retallies,
                            // refreshes and saves without changing the row mode. AUX leaves the
                            // row in AUXSelect rather than AUX.
                            TallyRowDelegationButtons(this.delegationManager.CurrentRow);
                            UpdateDelegationPanel();
                            UpdateRowAssignemnts();

                            SaveLastDelegation("", "");
                        }
                    }
                }                   
            }
            catch (Exception busEx)
            {
                // Exceptions are logged and not rethrown, so any refresh after the failing step is
                // skipped. The inner exception's message is appended when one exists.
                string msg = "KSPMainWindow.BusButton_Click FAILED: " + busEx.Message;
                if (busEx.InnerException != null)
                {
                    msg += " " + busEx.InnerException.Message;
                }
                LogNut.LogManager.LogException(msg, busEx);
            }            
        }

        /// <summary>
        /// Event handler for the Rules Hold Button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonMERulesHold_Click(object sender, MouseButtonEventArgs e)
        {
            MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (mgr != null)
            {
                // Low means rules hold is currently off, because UpdateDelegationPanel shows High
                // when RulesHold is set. The click therefore requests the opposite state.
                mgr.SetRulesHold(this.buttonMERulesHold.Tally == TallyState.Low);
            }
        }

        /// <summary>
        /// Event handler for each row's hold button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RowSourceHold_Click(object sender, MouseButtonEventArgs e)
        {
            KSPSmallPanelButton button = sender as KSPSmallPanelButton;
            if (button != null)
            {
                // Only Source and AUX rows carry a hold. Macro, EMEM and AUXSelect rows send
                // nothing, but the row labels below are still rebuilt.
                if (this.delegationManager.RowModes[button.PanelRow] == KSP.Utility.RowMode.Source)
                {
                    // Get the bus delegation for the button pushed
                    MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
                    if (mgr != null)
                    {
                        MEBus bus = delegationManager.GetBus(this.delegationManager.CurrentME, this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME], button.PanelRow);
                        BusType busType = MEManager.GetBusType(bus);
                        // The requested hold is the inverse of the shown tally, so Low asks for
                        // true. Bus types other than background and key have no hold, and the
                        // click is ignored for them.
                        if (BusType.Background == busType)
                        {
                            MEBackgroundBus backBus = MEManager.MEBusToBackGroundBus(bus);
                            mgr.SetBusHold(backBus, (button.Tally == TallyState.Low));
                        }
                        else if (BusType.Key == busType)
                        {
                            MEKeyBus keyBus = MEManager.MEBusToKeyBus(bus);
                            mgr.SetBusHold(keyBus, (button.Tally == TallyState.Low));
                        }
                    }
                }
                else if (this.delegationManager.RowModes[button.PanelRow] == RowMode.AUX)
                {
                    // Get the bus delegation for the button pushed
                    AuxBusManager mgr = this.manager.GetKFAuxBusManager(this.delegationManager.RowKFAuxDelgations[button.PanelRow]);
                    // The AUX bus comes from the row's own AUX delegation, not from the current
                    // ME.
                    if (mgr != null)
                    {
                        mgr.SetBusHold(button.Tally == TallyState.Low);
                    }
                }

                // update the state of the bus holds.....
                labelRow1Name.Text = this.GetRowLabelText(KSPPanelRow.Row1, true, false);
                labelRow2Name.Text = this.GetRowLabelText(KSPPanelRow.Row2, true, false);
                labelRow3Name.Text = this.GetRowLabelText(KSPPanelRow.Row3, true, false);
            }
        }
        #endregion

        #region EMEM Handling

        /// <summary>
        /// Update all the controls on the EMEM Panel.
        /// </summary>
        private void UpdateEMEMControls()
        {
            // Nothing is refreshed without an EMEM manager. UpdateEmemListLabels reads ManagerEMEM
            // without checking it, so it relies on this test.
            if (this.manager != null && this.manager.ManagerEMEM != null)
            {
                EMEMManager emem = this.manager.ManagerEMEM;

                // update the window for the currently loaded EMEM.
                if (emem.LoadedRegister != EMEMManager.NoSelectedRegister)
                {
                    // Register 1023 replaces these four fields with dashes instead.
                    this.groupEmem.Value1 = emem.LoadedRegister.ToString();
                    this.groupEmem.Value2 = emem.LoadedRegisterName;
                    this.groupEmem.Value3 = emem.EffectsDissolve ? "Yes" : "No";
                    this.groupEmem.Value4 = emem.Sequence ? "Yes" : "No";
                }
                else
                {
                    this.groupEmem.Value1 = "---";
                    this.groupEmem.Value2 = "---";
                    this.groupEmem.Value3 = "---";
                    this.groupEmem.Value4 = "---";
                }
                // The next empty register is shown even when the loaded-register fields are
                // dashed.
                this.groupEmem.Value5 = emem.NextEmptyRegister.ToString();

                // update the toggle buttons for the EMEM command
                this.buttonEmemAutoRun.IsChecked = emem.AutoRun;
                this.buttonEmemAutoRecall.IsChecked = emem.AutoRecall;
                this.buttonEmemReverse.IsChecked = emem.Reverse;
                this.buttonEmemPause.IsChecked = emem.Pause;
                this.buttonEmemStop.IsChecked = emem.StopNext;

                // update the indications for the base emem selection numbers.
                this.UpdateEmemButtons(emem.LoadedRegister);
                // This must follow UpdateEmemButtons, because the name list takes its range from
                // the plane and bank radios that call checks.
                this.UpdateEmemListLabels();
            }
        }

        /// <summary>
        /// Update the key panel indicators.
        /// </summary>
        /// <param name="register"></param>
        private void UpdateEmemButtons(uint register)
        {
            // 255 is kept when the register is 1023. Its string never equals the one-character
            // digit taken from a button name, so every plane and bank radio ends up unchecked.
            uint plane = 255;
            uint bank = 255;

            // update the plane/bank indicators.
            if (register != EMEMManager.NoSelectedRegister)
            {
                // This splits the register into its hundreds and tens digits. For 347, plane = 3
                // and bank = (347 - 300) / 10 = 4, which checks p3 and b4.
                plane = register / 100;
                bank = (register - (plane * 100)) / 10;
            }

            //Radio Buttons are false if register is (255)
            foreach (KSPRadioButton button in FindVisualChildren<KSPRadioButton>(this.canvasEmem))
            {
                if (button.Tag != null && button.Tag.ToString() == EMEM)
                {
                    // EMEM radio names must be at least two characters long, or Substring throws.
                    // Names starting with p or b compare their second character with the digit,
                    // and any other name is skipped.
                    switch (button.Name.Substring(0, 1))
                    {
                        case "p":
                            button.IsChecked = button.Name.Substring(1, 1).Equals(plane.ToString());
                            break;

                        case "b":
                            button.IsChecked = button.Name.Substring(1, 1).Equals(bank.ToString());
                            break;

                        default:
                            continue;
                    }                    
                }
            }
        }

        /// <summary>
        /// Update the EMEM Panel Names List
        /// </summary>
        private void UpdateEmemListLabels()
        {
            // first figure out the current selection
            uint num = 0;
            uint bank = 0;
            uint plane = 0;

            //Radio Buttons are false if register is (255)
            foreach (ToggleButton button in FindVisualChildren<ToggleButton>(this.canvasEmem))
            {
                if (button.Tag != null && button.Tag.ToString() == EMEM)
                {
                    if (button.IsChecked.Value)
                    {
                        // A checked EMEM toggle must have a name of at least two characters. When
                        // it starts with p or b, its second character must be a digit, or
                        // uint.Parse throws.
                        switch (button.Name.Substring(0, 1))
                        {
                            case "p":
                                // 100's per plane
                                plane = uint.Parse(button.Name.Substring(1, 1)) * 100;
                                break;

                            case "b":
                                // 10's per bank
                                bank = uint.Parse(button.Name.Substring(1, 1)) * 10;
                                break;

                            default:
                                break;
                        }
                    }
                }
            }

            // now that we know the current range, update the list of names
            num = plane + bank;
            // num is the first register of the range shown. With p3 and b4 checked it is 300 + 40
            // = 340, and with nothing checked it stays 0.
            Dictionary<uint, ListEmemName.EmemNameItem> dict = this.manager.ManagerEMEM.Registers;
            int i = 0;
            for (uint macro = num; macro <= num + 10; macro++)
            {                
                // A row whose radio or either text box is not found by name is skipped. i still
                // advances, so later rows keep their positions.
                KSPRadioButton macroRadio = this.canvasEmem.FindName("r" + i.ToString()) as KSPRadioButton;
                TextBox ememName = this.canvasEmem.FindName("name" + i.ToString()) as TextBox;                
                TextBox comment = this.canvasEmem.FindName("comment" + i.ToString()) as TextBox;

                // the IDs are the same now, so let it go.
                if (macroRadio != null && ememName != null && comment != null)
                {
                    macroRadio.Value = macro.ToString();
                    macroRadio.IsChecked = (this.manager.ManagerEMEM.LoadedRegister.ToString().Equals(macroRadio.Value));
                    // Registers with no entry get blank fields, so names from the previously shown
                    // range do not linger.
                    if (dict.ContainsKey(macro))
                    {
                        ListEmemName.EmemNameItem macroItem = dict[macro];
                        ememName.Text = macroItem.EMEMName;
                        comment.Text = macroItem.EMEMComment;
                    }
                    else
                    {
                        ememName.Text = string.Empty;
                        comment.Text = string.Empty;
                    }
                }

                i++;
            }
        }
        #endregion

        #region Macro Handling

        /// <summary>
        /// Update all the controls on the macro panel.
        /// </summary>
        private void UpdateMacroControls()
        {
            MacroManager macroManager = this.manager.ManagerMacro;

            // update if we are recording or not .. but allow play  OR delay while recording.
            this.uiSelectedMacro = macroManager.GetCurrentMacro();

            // Stop / Play / Rec / Store / Append / Delete
            this.buttonMacroStop.IsEnabled = (macroManager.Status != MacroSystemStatus.Ready);
            // Stop is enabled in every state but Ready. Play is enabled only in Ready or Playing.
            if (macroManager.Status == MacroSystemStatus.Ready || macroManager.Status == MacroSystemStatus.Playing)
            {
                this.buttonMacroPlay.IsEnabled = true;
            }
            else
            {
                this.buttonMacroPlay.IsEnabled = false;
            }

            // Delay/Accept
            if (macroManager.Status == MacroSystemStatus.Recording || macroManager.Status == MacroSystemStatus.AppendRecording)
            {
                this.buttonMacroDelay.IsEnabled = true;
            }
            else
            {
                this.buttonMacroDelay.IsEnabled = false;
            }

            // rec, append and delete all go together
            this.buttonMacroRecord.IsEnabled = (this.uiSelectedMacro != NoMacroSelected);
            // When GetCurrentMacro returns 65536, record, append and delete are all disabled
            // together.
            this.buttonMacroAppend.IsEnabled = (this.uiSelectedMacro != NoMacroSelected);
            this.buttonMacroDelete.IsEnabled = (this.uiSelectedMacro != NoMacroSelected);

            // toggle are set correctly here, but all the transitions between states are handled by the function buttonMacroAppend_Click
            if (macroManager.Status == MacroSystemStatus.AppendRecording)
            {
                // AppendRecording checks both append and record. Plain Recording checks only
                // record, and every other status clears both along with appendRecording.
                this.appendRecording = true;
                this.buttonMacroAppend.IsChecked = true;
                this.buttonMacroRecord.IsChecked = true;
            }
            else if (macroManager.Status == MacroSystemStatus.Recording)
            {
                this.buttonMacroAppend.IsChecked = false;
                this.buttonMacroRecord.IsChecked = true;
                this.appendRecording = false;
            }
            else
            {
                this.buttonMacroAppend.IsChecked = false;
                this.buttonMacroRecord.IsChecked = false;
                this.appendRecording = false;                
            }

            // update the buttons for the currently loaded macro...
            this.UpdateMacroButtons(macroManager.GetCurrentMacro());           
            
            // update the indications for the macro macro selection numbers.
            this.UpdateMacroListLabels();
        }

        /// <summary>
        /// Update all the controls on the macro panel.
        /// </summary>
        /// <param name="macro"></param>
        private void UpdateMacroButtons(uint macro)
        {
            uint plane = 255;
            uint bank = 255;

            // nothing is updated if no macro is selected (65536)
            if (macro != NoMacroSelected)
            {
                // update the plane/bank indicators.
                plane = macro / 100;
                bank = (macro - (plane * 100)) / 10;

                foreach (KSPRadioButton button in FindVisualChildren<KSPRadioButton>(this.canvasMacro))
                {
                    if (button.Tag != null && button.Tag.ToString() == Macro)
                    {
                        // Macro radio names must be at least two characters long, and mp or mb
                        // names at least three, or Substring throws.
                        switch (button.Name.Substring(0,2))
                        {
                            case "mp":
                                button.IsChecked = button.Name.Substring(2, 1).Equals(plane.ToString());
                                break;

                            case "mb":
                                button.IsChecked = button.Name.Substring(2, 1).Equals(bank.ToString());
                                break;

                            default:
                                continue;
                        }
                    }
                }

                // update the list of names for the newly selected bank.
                this.UpdateMacroListLabels();

                // last update the macro panel macro selector
                foreach (KSPRadioButton button in FindVisualChildren<KSPRadioButton>(this.canvasMacro))
                {
                    // The mr radios are matched by the Value that UpdateMacroListLabels just
                    // assigned, so that call must run first. It in turn reads the mp and mb radios
                    // set by the loop above.
                    if (button.Tag != null && button.Tag.ToString() == Macro)
                    {
                        if (button.Name.Substring(0, 2).CompareTo("mr") == 0)
                        {
                            button.IsChecked = button.Value.Equals(macro.ToString());
                        }
                    }
                }
                this.uiSelectedMacro = macro;
            }
        }

        /// <summary>
        /// Update the Macro Panel Names List
        /// </summary>
        private void UpdateMacroListLabels()
        {
            // first figure out the current selection
            uint num = 0;
            uint bank = 0;
            uint plane = 0;

            foreach (ToggleButton button in FindVisualChildren<ToggleButton>(this.canvasMacro))
            {
                if (button.Tag != null && button.Tag.ToString() == Macro)
                {
                    if (button.IsChecked.Value)
                    {
                        // A checked macro toggle must have a name of at least two characters. When
                        // it starts with mp or mb, its third character must be a digit, or
                        // uint.Parse throws.
                        switch (button.Name.Substring(0, 2))
                        {
                            case "mp":
                                // 100's per plane
                                plane = uint.Parse(button.Name.Substring(2, 1)) * 100;
                                break;

                            case "mb":
                                // 10's per bank
                                bank = uint.Parse(button.Name.Substring(2, 1)) * 10;
                                break;

                            default:
                                break;
                        }                        
                    }
                }
            }

            // now that we know the current range, update the list of names
            num = plane + bank;
            // mp5 and mb8 give 500 + 80 = 580, so rows mr0 to mr9 show macros 580 to 589. With
            // nothing checked the range is 0 to 9.
            Dictionary<uint, ListMacroName.MacroNameItem> dict = this.manager.ManagerMacro.Macros;
            int i = 0;
            for (uint macro = num; macro < num + 10; macro++)
            {
                // A row whose radio or any of its three text boxes is not found by name is
                // skipped. i still advances, so later rows keep their positions.
                KSPRadioButton macroRadio = this.canvasMacro.FindName("mr" + i.ToString()) as KSPRadioButton;
                TextBox oledName = this.canvasMacro.FindName("oledName" + i.ToString()) as TextBox;
                TextBox panelName = this.canvasMacro.FindName("panelName" + i.ToString()) as TextBox;
                TextBox comment = this.canvasMacro.FindName("macroComment" + i.ToString()) as TextBox;

                // the IDs are the same now, so let it go.
                if (macroRadio != null && oledName != null && comment != null && panelName != null)
                {
                    macroRadio.Value = macro.ToString();
                    // Macro 0 can never be selected. It only appears in the first row of plane 0,
                    // bank 0.
                    macroRadio.IsEnabled = (macro != 0);
                    // With 65536 the radio keeps whatever check state it already had.
                    if (this.manager.ManagerMacro.CurrentMacro != MacroManager.NoSelectedRegister)
                    {
                        macroRadio.IsChecked = this.manager.ManagerMacro.CurrentMacro.ToString().Equals(macroRadio.Value);
                    }

                    // we want to update the textboxes EVEN IF IT HAS FOCUS
                    if (dict.ContainsKey(macro))
                    {
                        ListMacroName.MacroNameItem macroItem = dict[macro];
                        oledName.Text = macroItem.MacroName;
                        panelName.Text = macroItem.MacroPanelName;
                        comment.Text = macroItem.MacroComment;
                    }
                    else
                    {
                        // Blanking clears names left from the previously shown range.
                        oledName.Text = string.Empty;
                        panelName.Text = string.Empty;
                        comment.Text = string.Empty;
                    }
                }

                i++;
            }
        }
        #endregion

        #region ME Delegation Panel

        /// <summary>
        /// Updates the state of the ME Delegation Window, from the Delegation Manager.
        /// All states should be updated in the Delegation Manager which will be the single source of information for this window
        /// </summary>
        private void UpdateDelegationPanel()
        {
            // update the state of the panel
            MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (mgr != null)
            {
                // High means rules hold is on. buttonMERulesHold_Click relies on Low meaning off.
                this.buttonMERulesHold.Tally = mgr.RulesHold ? TallyState.High : TallyState.Low;

                // If the current ME does not support split keyer assignments force a delegation of the primary bank
                if (!mgr.Split)
                {
                    // Forcing Primary means every later GetBus call for an unsplit ME uses the
                    // primary partition, whatever the primary and secondary buttons last stored.
                    this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME] = Partition.Primary;
                }

                // Both buttons are Off when the ME is not split. Otherwise each is High when the
                // delegated partition includes its half, that is its own half or Both.
                this.buttonMEPri.Tally = mgr.Split ? (this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME] == Partition.Primary || this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME] == Partition.Both ? TallyState.High : TallyState.Low) : TallyState.Off;
                this.buttonMESec.Tally = mgr.Split ? (this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME] == Partition.Secondary || this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME] == Partition.Both ? TallyState.High : TallyState.Low) : TallyState.Off;
            }

            // Update the ME banks
            this.buttonME1.Tally = this.manager.ManagerSystem.IsMEPresent(MEBank.ME1) ? (this.delegationManager.CurrentME == MEBank.ME1 ? TallyState.High : TallyState.Low) : TallyState.Off;
            this.buttonME2.Tally = this.manager.ManagerSystem.IsMEPresent(MEBank.ME2) ? (this.delegationManager.CurrentME == MEBank.ME2 ? TallyState.High : TallyState.Low) : TallyState.Off;
            this.buttonME3.Tally = this.manager.ManagerSystem.IsMEPresent(MEBank.ME3) ? (this.delegationManager.CurrentME == MEBank.ME3 ? TallyState.High : TallyState.Low) : TallyState.Off;
            // The fourth ME button is bound to ME67.
            this.buttonME4.Tally = this.manager.ManagerSystem.IsMEPresent(MEBank.ME67) ? (this.delegationManager.CurrentME == MEBank.ME67 ? TallyState.High : TallyState.Low) : TallyState.Off;
            this.buttonPGM.Tally = this.manager.ManagerSystem.IsMEPresent(MEBank.PGM) ? (this.delegationManager.CurrentME == MEBank.PGM ? TallyState.High : TallyState.Low) : TallyState.Off;

            // Update the bus colors
            this.buttonDelA.ButtonColor = MEBusColors.BusColor(this.delegationManager.CurrentME, MEBus.A);
            this.buttonDelB.ButtonColor = MEBusColors.BusColor(this.delegationManager.CurrentME, MEBus.B);
            this.buttonDelC.ButtonColor = MEBusColors.BusColor(this.delegationManager.CurrentME, MEBus.C);
            this.buttonDelD.ButtonColor = MEBusColors.BusColor(this.delegationManager.CurrentME, MEBus.D);
            // With two bus pairs, U1 and U2 take the C and D colors, and otherwise E and F. The
            // Enchilada buttons always use E and F.
            if (KSP.Utility.SystemResources.MainApp.Frame.ResourceModel.NumberOfBusPair == 2)
            {
                this.buttonDelU1.ButtonColor = MEBusColors.BusColor(this.delegationManager.CurrentME, MEBus.C);
                this.buttonDelU2.ButtonColor = MEBusColors.BusColor(this.delegationManager.CurrentME, MEBus.D);
            }
            else
            {
                this.buttonDelU1.ButtonColor = MEBusColors.BusColor(this.delegationManager.CurrentME, MEBus.E);
                this.buttonDelU2.ButtonColor = MEBusColors.BusColor(this.delegationManager.CurrentME, MEBus.F); 
            }

            this.buttonDelU1Enchilada.ButtonColor = MEBusColors.BusColor(this.delegationManager.CurrentME, MEBus.E);
            this.buttonDelU2Enchilada.ButtonColor = MEBusColors.BusColor(this.delegationManager.CurrentME, MEBus.F);

            // tally the source button state on the delegation panel
            ProcessDelegationButtonState(this.buttonRow1Del, KSPPanelRow.Row1);
            TallyBusHoldButtons(this.buttonRow1SourceHold, KSPPanelRow.Row1);
            ProcessDelegationButtonState(this.buttonRow2Del, KSPPanelRow.Row2);
            TallyBusHoldButtons(this.buttonRow2SourceHold, KSPPanelRow.Row2);
            ProcessDelegationButtonState(this.buttonRow3Del, KSPPanelRow.Row3);
            TallyBusHoldButtons(this.buttonRow3SourceHold, KSPPanelRow.Row3);

            // update the row's source assignments
            UpdateRowAssignemnts();

            // update the selected ROW button
            TallyRowDelegationButtons(this.delegationManager.CurrentRow);
        }

        /// <summary>
        /// Sets attributes of the passed button based on the passed KSPPanelRow.
        /// The KSPPanelRow is the enumeration generically identifying the row, 
        /// and the row's mode, that is used to setup the attributes of the button passed.
        /// </summary>
        /// <param name="button">Button whose attributes we'll set.</param>
        /// <param name="row">Dictates how the attributes are set.</param>
        private void ProcessDelegationButtonState(KSPSmallPanelButton button, KSPPanelRow row)
        {
            RowMode mode = this.delegationManager.RowModes[row];

            switch (mode)
            {
                #region Source
                // Row mode is Source -- Set the color and text based upon the selected bus.
                case RowMode.Source:
                    MEBus mebus = this.delegationManager.GetBus(this.delegationManager.CurrentME, this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME], row);

                    // Label the button based on the messaging labels.
                    button.ButtonText = this.GetRowLabelText(row, false, false);

                    button.ButtonColor = MEBusColors.BusColor(this.delegationManager.CurrentME, mebus);
                    break;
                #endregion

                #region Macro
                case RowMode.Macro:
                    button.ButtonText = this.buttonDelMacro.ButtonText; ;

                    button.ButtonColor = this.buttonDelMacro.ButtonColor;
                    break;
                #endregion

                #region EMEM
                case RowMode.EMEM:
                    button.ButtonText = this.buttonDelEMEM.ButtonText;

                    button.ButtonColor = this.buttonDelEMEM.ButtonColor;
                    break;
                #endregion

                #region KF AUX
                case RowMode.AUX:
                    // AUX rows show the AUX label with the delegated AUX bus on a second line.
                    // AUXSelect rows show the label without a bus.
                    button.ButtonText = this.buttonDelAUX.ButtonText + "\n" + this.delegationManager.RowKFAuxDelgations[row].ToString();
                    button.ButtonColor = this.buttonDelAUX.ButtonColor;
                    break;
                #endregion

                #region Pending Selection
                case RowMode.AUXSelect:
                    button.ButtonText = this.buttonDelAUX.ButtonText;
                    button.ButtonColor = this.buttonDelAUX.ButtonColor;
                    break;
                #endregion  

                // Any other mode keeps the button's previous text and color, and only the tally
                // below changes.
                default:
                    break;
            }

            // set the tally based on the current row selection.
            button.Tally = (this.delegationManager.CurrentRow == row) ? TallyState.High : TallyState.Low;
        }

        /// <summary>
        /// Tallies the Source Hold on the Delegation Tab for the Button that is passed.
        /// </summary>
        /// <param name="button">The button to tally.</param>
        /// <param name="row">The row is used to determine wheter to check the key or the background busses.</param>
        private void TallyBusHoldButtons(KSPSmallPanelButton button, KSPPanelRow row)
        {
            // Source and AUX rows mirror the hold read back from their managers, and every other
            // mode is Off. When a manager is missing, or a Source bus is neither background nor
            // key, the tally keeps its previous value.
            if (this.delegationManager.RowModes[row] == RowMode.Source)
            {
                // Get the bus delegation for the button pushed
                MEManager mgr = this.manager.GetMEManager(this.delegationManager.CurrentME);
                if (mgr != null)
                {
                    MEBus bus = delegationManager.GetBus(this.delegationManager.CurrentME,  this.delegationManager.DelegationMEPartitions[this.delegationManager.CurrentME], row);
                    BusType busType = MEManager.GetBusType(bus);
                    if (BusType.Background == busType)
                    {
                        MEBackgroundBus backBus = MEManager.MEBusToBackGroundBus(bus);
                        button.Tally = mgr.GetBusHold(backBus) ? TallyState.High : TallyState.Low;
                    }
                    else if (BusType.Key == busType)
                    {
                        MEKeyBus keyBus = MEManager.MEBusToKeyBus(bus);
                        button.Tally = mgr.GetBusHold(keyBus) ? TallyState.High : TallyState.Low;
                    }
                }
            }
            else if (this.delegationManager.RowModes[row] == RowMode.AUX)
            {
                // Get the bus delegation for the button pushed
                AuxBusManager mgr = this.manager.GetKFAuxBusManager(this.delegationManager.RowKFAuxDelgations[row]);
                if (mgr != null)
                {
                    button.Tally = mgr.BusHold ? TallyState.High : TallyState.Low;
                }
            }
            else
            {
                button.Tally = TallyState.Off;
            }
        }
        #endregion
    }
}
