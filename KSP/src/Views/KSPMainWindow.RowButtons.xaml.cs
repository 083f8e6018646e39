/*
 * Drives the rows of panel buttons on the main window and the transition controls beside them.
 * Each row has a mode in delegationManager.RowModes (source bus, macro, EMEM register, aux bus
 * selection or aux source). UpdateRowAssignemnts uses that mode to give every button a
 * SourceNumber, name and colour, and UpdateTallyState then reads those numbers to light the
 * buttons. PanelButton_MouseDown sends a press through the same mode to the crossbar, macro, EMEM
 * or aux managers. Shift presses change RowShiftStates and reassign the rows. Transition handlers
 * forward to the current ME's TransitionMgr with that ME's delegated partition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;

using System.Windows.Forms;                                         // Used by PowerOff button

using SharedEnums;

using KSP.Utility;
using KSP.Controls;
using KSP.Communications;

using LogNut;
using Devices.ksp;

using CplClient;

namespace KSP.Views
{
	public partial class KSPMainWindow : Window
	{
		#region Private Methods

		/// <summary>
		/// Lights the delegation-panel button that matches the given row's mode, after first
		/// resetting all of them to Low. The caller passes the row explicitly, so the result does
		/// not depend on delegationManager.CurrentRow. The info-row handlers rely on this and call
		/// it before they change CurrentRow.
		/// </summary>
		private void TallyRowDelegationButtons(KSPPanelRow row)
		{
			// Default the button tall states
			this.buttonDelA.Tally = TallyState.Low;
			this.buttonDelB.Tally = TallyState.Low;
			this.buttonDelC.Tally = TallyState.Low;
			this.buttonDelD.Tally = TallyState.Low;
			this.buttonDelKey1.Tally = TallyState.Low;
			this.buttonDelKey2.Tally = TallyState.Low;
			this.buttonDelKey3.Tally = TallyState.Low;
			this.buttonDelKey4.Tally = TallyState.Low;
			this.buttonDelKey5.Tally = TallyState.Low;
			this.buttonDelKey6.Tally = TallyState.Low;
			this.buttonDelKey7.Tally = TallyState.Low;
			this.buttonDelKey8.Tally = TallyState.Low;
			this.buttonDelU1.Tally = TallyState.Low;
			this.buttonDelU2.Tally = TallyState.Low;
			this.buttonDelU1Enchilada.Tally = TallyState.Low;
			this.buttonDelU2Enchilada.Tally = TallyState.Low;
			this.buttonDelMacro.Tally = TallyState.Low;
			this.buttonDelEMEM.Tally = TallyState.Low;
            this.buttonDelAUX.Tally = TallyState.Low;

			// Bail if the row is not active
			if (row == KSPPanelRow.None)
			{
				// Returning here leaves every delegation button at Low and keeps None from being
				// used as a key into RowModes.
				return;
			}

			// Get the current row mode
			RowMode mode = delegationManager.RowModes[row];
			switch (mode)
			{
				case RowMode.Source:
					// In Source mode the row's bus is resolved from the current ME and its
					// partition, and only the buttons mapped to that bus go High.
					MEBus bus = delegationManager.GetBus(delegationManager.CurrentME, delegationManager.DelegationMEPartitions[delegationManager.CurrentME], row);
					this.buttonDelA.Tally = (row != KSPPanelRow.None) && (bus == MEBus.BG1) ? TallyState.High : TallyState.Low;
					this.buttonDelB.Tally = (row != KSPPanelRow.None) && (bus == MEBus.BG2) ? TallyState.High : TallyState.Low;
					this.buttonDelC.Tally = (row != KSPPanelRow.None) && (bus == MEBus.BG3) ? TallyState.High : TallyState.Low;
					this.buttonDelD.Tally = (row != KSPPanelRow.None) && (bus == MEBus.BG4) ? TallyState.High : TallyState.Low;
                    // With two bus pairs, U1/U2 follow BG3/BG4, the same buses as C/D. For
                    // example, bus BG3 lights both C and U1. Otherwise U1/U2 follow BG5/BG6. The
                    // Enchilada buttons follow BG5/BG6 in both cases.
                    if (SystemResources.MainApp.Frame.ResourceModel.NumberOfBusPair == 2)
                    {
                        this.buttonDelU1.Tally = (row != KSPPanelRow.None) && (bus == MEBus.BG3) ? TallyState.High : TallyState.Low;
                        this.buttonDelU2.Tally = (row != KSPPanelRow.None) && (bus == MEBus.BG4) ? TallyState.High : TallyState.Low;
                    }
                    else
                    {
                        this.buttonDelU1.Tally = (row != KSPPanelRow.None) && (bus == MEBus.BG5) ? TallyState.High : TallyState.Low;
                        this.buttonDelU2.Tally = (row != KSPPanelRow.None) && (bus == MEBus.BG6) ? TallyState.High : TallyState.Low;
                    }
					this.buttonDelU1Enchilada.Tally = (row != KSPPanelRow.None) && (bus == MEBus.BG5) ? TallyState.High : TallyState.Low;
					this.buttonDelU2Enchilada.Tally = (row != KSPPanelRow.None) && (bus == MEBus.BG6) ? TallyState.High : TallyState.Low;
					this.buttonDelKey1.Tally = (row != KSPPanelRow.None) && (bus == MEBus.K1) ? TallyState.High : TallyState.Low;
					this.buttonDelKey2.Tally = (row != KSPPanelRow.None) && (bus == MEBus.K2) ? TallyState.High : TallyState.Low;
					this.buttonDelKey3.Tally = (row != KSPPanelRow.None) && (bus == MEBus.K3) ? TallyState.High : TallyState.Low;
					this.buttonDelKey4.Tally = (row != KSPPanelRow.None) && (bus == MEBus.K4) ? TallyState.High : TallyState.Low;
					this.buttonDelKey5.Tally = (row != KSPPanelRow.None) && (bus == MEBus.K5) ? TallyState.High : TallyState.Low;
					this.buttonDelKey6.Tally = (row != KSPPanelRow.None) && (bus == MEBus.K6) ? TallyState.High : TallyState.Low;
					this.buttonDelKey7.Tally = (row != KSPPanelRow.None) && (bus == MEBus.K7) ? TallyState.High : TallyState.Low;
					this.buttonDelKey8.Tally = (row != KSPPanelRow.None) && (bus == MEBus.K8) ? TallyState.High : TallyState.Low;

					break;

				case RowMode.Macro:
					this.buttonDelMacro.Tally = (row != KSPPanelRow.None) ? TallyState.High : TallyState.Low;
					break;

				case RowMode.EMEM:
					this.buttonDelEMEM.Tally = (row != KSPPanelRow.None) ? TallyState.High : TallyState.Low;
					break;

				case RowMode.AUX:
					this.buttonDelAUX.Tally = (row != KSPPanelRow.None) ? TallyState.High : TallyState.Low;
					break;

				case RowMode.AUXSelect:
					// AUXSelect shows the AUX button at Med, while AUX mode (an aux bus already
					// chosen) shows it at High.
					this.buttonDelAUX.Tally = (row != KSPPanelRow.None) ? TallyState.Med : TallyState.Low;       
					break;
			}
		}

        /// <summary>
        /// Presses are split by SourceNumber. A non-negative number is an assignment, acted on
        /// according to the row's mode. A negative number is a shift key (-2, -3, -4) or a blank
        /// button, and other negative values send nothing.
        /// </summary>
        private void PanelButton_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                MEManager mgr = manager.GetMEManager(delegationManager.CurrentME);
                if (mgr != null)
                {
                    IKSPPanelButton button = sender as IKSPPanelButton;
                    // Buttons tallied None carry no usable assignment and ignore presses.
                    if (button != null && button.Tally != TallyState.None)
                    {
                        if (button.SourceNumber >= 0)
                        {
                            if (button.Tally == TallyState.None)
                            {
                                return;         // No commands to be sent to the production processor
                            }
                            else
                            {
                                switch (delegationManager.RowModes[button.PanelRow])
                                {
                                    case RowMode.Source:
                                        SelectSourceForButton(mgr, button);
                                        break;

                                    case RowMode.Macro:
                                        RunMacroForButton(button);
                                        break;

									case RowMode.EMEM:
										LoadRegisterForButton(button);
										break;

									case RowMode.AUXSelect:
										 SelectAuxBusForButton(button);
										break;

                                    case RowMode.AUX:
                                        SelectAuxSourceForButton(button);
                                        break;
                                }
                            }
                        }
                        else
                        {
                            switch (button.SourceNumber)
                            {
                                case -2:
                                    // This works as a toggle. A Low shift button moves the row to
                                    // that shift level, and pressing it again returns the row to
                                    // None. The row is then reassigned, so its buttons show the
                                    // shifted page of sources.
                                    delegationManager.RowShiftStates[button.PanelRow] = button.Tally == Controls.TallyState.Low ? ShiftState.Shift1 : ShiftState.None;
                                    UpdateRowAssignemnts();
                                    break;

                                case -3:
                                    delegationManager.RowShiftStates[button.PanelRow] = button.Tally == Controls.TallyState.Low ? ShiftState.Shift2 : ShiftState.None;
                                    UpdateRowAssignemnts();
                                    break;

                                case -4:
                                    delegationManager.RowShiftStates[button.PanelRow] = button.Tally == Controls.TallyState.Low ? ShiftState.Shift3 : ShiftState.None;
                                    UpdateRowAssignemnts();
                                    break;

                                default:
                                    break;         // No commands to be sent to the production processor
                            }
                        }
					}
				}

                // Runs after every press that did not throw, including presses that were ignored
                // or that found no ME manager.
                SaveLastDelegation("", "");     // Save last delegation
			}
			catch (Exception ex)
			{
                // The exception is logged with any inner message appended and is not rethrown, so
                // a failed press does not escape the WPF input handler.
                String msg = "PanelButton_MouseDown FAILED: " + ex.Message;
                if (ex.InnerException != null)
                {
                    msg += Environment.NewLine + ex.InnerException.Message;
                }
                LogManager.LogException(msg, ex);
            }
        }

        private void SelectAuxSourceForButton(IKSPPanelButton button)
        {
            // The aux bus comes from the row's aux delegation, which SelectAuxBusForButton sets.
            // If no manager exists for that bus, the press does nothing.
            AuxBusManager mgr = manager.GetKFAuxBusManager(delegationManager.RowKFAuxDelgations[button.PanelRow]);
            if (mgr != null)
            {
                mgr.SelectSource(button.SourceNumber);
            }
        }

        /// <summary>
        /// In AUXSelect mode a button's SourceNumber holds a KFrameDelegationBus value, set by
        /// AssignRowButtonToAuxSelect. Choosing it stores that bus for the row and switches the row
        /// to AUX mode. The three refreshes then retally the delegation panel and reassign the
        /// buttons so the row lists that bus's sources.
        /// </summary>
        private void SelectAuxBusForButton(IKSPPanelButton button)
        {
            delegationManager.RowKFAuxDelgations[button.PanelRow] = (KFrameDelegationBus)button.SourceNumber;
            delegationManager.RowModes[button.PanelRow] = RowMode.AUX;

            TallyRowDelegationButtons(delegationManager.CurrentRow);
            UpdateDelegationPanel();
            UpdateRowAssignemnts();
        }

		private void LoadRegisterForButton(IKSPPanelButton button)
		{
			// The uint cast is safe because PanelButton_MouseDown only reaches this with a
			// SourceNumber of zero or more.
			manager.ManagerEMEM.LoadRegister((uint)button.SourceNumber);
		}

		/// <summary>
		/// The same press toggles a macro. A playing macro stops, a paused one resumes, a recording
		/// ends, and anything else starts playback. The checks run in this order, so a macro that
		/// reports several states takes the first match.
		/// </summary>
		private void RunMacroForButton(IKSPPanelButton button)
		{
			// If the macro is currently playing, then stop it
			if (manager.ManagerMacro.MacroPlaying((uint)button.SourceNumber))
			{
				manager.ManagerMacro.StopMacro((uint)button.SourceNumber);
			}

			// If the macro is paused, then resume it
			else if (manager.ManagerMacro.MacroPaused((uint)button.SourceNumber))
			{
				manager.ManagerMacro.ResumeMacro((uint)button.SourceNumber);
			}

			// If the macro is recording then stop it
			else if (manager.ManagerMacro.MacroRecording((uint)button.SourceNumber))
			{
				// Stopping a recording takes no macro number, so this ends whichever recording is
				// active.
				manager.ManagerMacro.StopMacroRecord();
			}

			// the macro is stopped, then start playback
			else
			{
				manager.ManagerMacro.RunMacro((uint)button.SourceNumber);
			}
		}

		private void SelectSourceForButton(MEManager mgr, IKSPPanelButton button)
		{
			// The row's bus is resolved from the current ME and partition, then converted to a
			// background or key bus for the crossbar. Bus types other than those two send nothing.
			MEBus bus = delegationManager.GetBus(delegationManager.CurrentME, delegationManager.DelegationMEPartitions[delegationManager.CurrentME], button.PanelRow);
			BusType type = MEManager.GetBusType(bus);
			switch (type)
			{
				case BusType.Background:
					MEBackgroundBus bkgBus = MEManager.MEBusToBackGroundBus(bus);
					mgr.CrossbarMgr.SelectSource(bkgBus, button.SourceNumber);
					break;

				case BusType.Key:
					MEKeyBus keyBus = MEManager.MEBusToKeyBus(bus);
					mgr.CrossbarMgr.SelectSource(keyBus, button.SourceNumber);
					break;
			}
		}

		#endregion


		#region Control Event Methods

		/// <summary>
		/// Unlike the other transition handlers, this one also tolerates a null manager, so lever
		/// movement before setup is ignored.
		/// </summary>
		private void leverArmMain_TransitionPositionChanged(System.Windows.Controls.Control sender, uint newPosition)
		{
			if (manager != null)
			{
				MEManager mgr = manager.GetMEManager(delegationManager.CurrentME);
				if (mgr != null)
				{
					mgr.TransitionMgr.SetLeverArmPosition((int)newPosition, delegationManager.DelegationMEPartitions[delegationManager.CurrentME]);
				}
			}
		}

		private void buttonAuto_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MEManager mgr = manager.GetMEManager(delegationManager.CurrentME);
			if (mgr != null)
			{
				// Auto transition and cut act on the current ME's delegated partition only.
				mgr.TransitionMgr.AutoTrans(delegationManager.DelegationMEPartitions[delegationManager.CurrentME]);
			}
		}

		private void buttonCut_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MEManager mgr = manager.GetMEManager(delegationManager.CurrentME);
			if (mgr != null)
			{
				mgr.TransitionMgr.Cut(delegationManager.DelegationMEPartitions[delegationManager.CurrentME]);
			}
		}

		/// <summary>
		/// The first checked type in the order Mix, Wipe 1, Wipe 2, User 1, User 2 is sent. If none
		/// is checked, nothing is sent.
		/// </summary>
		private void TransTypeButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MEManager mgr = manager.GetMEManager(delegationManager.CurrentME);
			if (mgr != null)
			{
				// Mix
				if (transTypeMix.IsChecked.Value)
				{
					mgr.TransitionMgr.SetTransitionType(TransitionType.Mix, delegationManager.DelegationMEPartitions[delegationManager.CurrentME]);
				}

				// Wipe 1
				else if (transTypeWipe1.IsChecked.Value)
				{
					mgr.TransitionMgr.SetTransitionType(TransitionType.WipeDVEPat, delegationManager.DelegationMEPartitions[delegationManager.CurrentME]);
				}

				// Wipe 2
				else if (transTypeWipe2.IsChecked.Value)
				{
					mgr.TransitionMgr.SetTransitionType(TransitionType.WipeDualPat, delegationManager.DelegationMEPartitions[delegationManager.CurrentME]);
				}

				// User 1
				else if (transTypeUser1.IsChecked.Value)
				{
					mgr.TransitionMgr.SetTransitionType(TransitionType.User1, delegationManager.DelegationMEPartitions[delegationManager.CurrentME]);
				}

				// User 2
				else if (transTypeUser2.IsChecked.Value)
				{
					mgr.TransitionMgr.SetTransitionType(TransitionType.User2, delegationManager.DelegationMEPartitions[delegationManager.CurrentME]);
				}
			}
		}

		private void NextTransButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MEManager mgr = manager.GetMEManager(delegationManager.CurrentME);
			if (mgr != null)
			{
				// Checked elements are collected in the fixed order Background, Key1 to Key8. The
				// list is sent even when empty.
				List<TransitionElement> items = new List<TransitionElement>();

				// Background
				if (transBgd.IsChecked.Value)
				{
					items.Add(TransitionElement.Background);
				}

				// Key 1
				if (transKey1.IsChecked.Value)
				{
					items.Add(TransitionElement.Key1);
				}

				// Key 2
				if (transKey2.IsChecked.Value)
				{
					items.Add(TransitionElement.Key2);
				}

				// Key 3
				if (transKey3.IsChecked.Value)
				{
					items.Add(TransitionElement.Key3);
				}

				// Key 4
				if (transKey4.IsChecked.Value)
				{
					items.Add(TransitionElement.Key4);
				}

				// Key 5
				if (transKey5.IsChecked.Value)
				{
					items.Add(TransitionElement.Key5);
				}

				// Key 6
				if (transKey6.IsChecked.Value)
				{
					items.Add(TransitionElement.Key6);
				}

				// Key 7
				if (transKey7.IsChecked.Value)
				{
					items.Add(TransitionElement.Key7);
				}

				// Key 8
				if (transKey8.IsChecked.Value)
				{
					items.Add(TransitionElement.Key8);
				}

				mgr.TransitionMgr.SetNextTransitionElements(items, delegationManager.DelegationMEPartitions[delegationManager.CurrentME]);
			}
		}

		private void buttonAutoRate_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MEManager mgr = manager.GetMEManager(delegationManager.CurrentME);
			if (mgr != null)
			{
				// Freeze the keyboard input if it is currently active
				bool activeValue = this.keyboardActive;
				if (keyboardActive)
				{
					keyboardActive = false;
				}

				// Determine the partition so we can get the parition data
				Partition partition = delegationManager.DelegationMEPartitions[delegationManager.CurrentME];
				if (partition == Partition.PartitionB)
				{
					partition = Partition.PartitionA;            // Partition B shares it data store with Partition A
				}
				// The state is read from the remapped partition, but SetAutoTransRate below is
				// given the unremapped partition of the current ME.
				PartitionState pState = mgr.TransitionMgr.GetPartition(partition);
				if (pState != null)
				{
                    KSPNumericalInput input = new KSPNumericalInput();

					input.Left = this.Left + 120;
                    input.Top = this.Top + 100;

                    input.SetHeaderMsg("Auto Trans Rate (" + delegationManager.CurrentME.ToString() + ")");
					// The current rate is shown in frames-dot-fields form built by
					// FormatFrameRateString for the window's frame rate.
					input.Input = TransitionManager.FormatFrameRateString(pState.AutoTransRate, this.VideoFrameRate, ".");
					if (input.ShowDialog().Value)
					{
						int rate = 0;

						// source number can have two formats depending on ME level
						string transStr = input.Input.ToString();
						// "a.b" becomes b + a × (VideoFrameRate cast to int / 2). For example, a
						// value of 60 gives a multiplier of 30, so "1.15" becomes 15 + 30 = 45.
						// With nothing before the dot the whole part stays 0, so ".10" gives 10.
						if (transStr.Contains("."))
						{
							int frameInt = 0, fieldInt = 0;
							int decimalAt = transStr.IndexOf(".");

							// integer part
							if (decimalAt > 0)
							{
								int.TryParse(transStr.Substring(0, decimalAt), out frameInt);
							}

							// decimal part
							int.TryParse(transStr.Substring(decimalAt + 1, transStr.Length - decimalAt - 1), out fieldInt);
							rate = fieldInt + (frameInt * ((int)this.VideoFrameRate / 2));
						}
						else
						{
							// Without a dot the whole text is the rate. Text that fails to parse,
							// here or in either part above, counts as 0.
							int.TryParse(transStr.ToString(), out rate);
						}

						mgr.TransitionMgr.SetAutoTransRate(rate, this.VideoFrameRate, delegationManager.DelegationMEPartitions[delegationManager.CurrentME]);
					}

					keyboardActive = activeValue;
				}
			}
		}

		private void buttonInfoRow1_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Tab index 2 is the delegation tab. The delegation buttons are tallied for the
			// clicked row before it becomes CurrentRow, and the panel is then redrawn for it.
			tabControlMain.SelectedIndex = 2;		// Delegation tab
			TallyRowDelegationButtons(KSPPanelRow.Row1);
			delegationManager.CurrentRow = KSPPanelRow.Row1;
			UpdateDelegationPanel();
		}

		private void buttonInfoRow2_MouseDown(object sender, MouseButtonEventArgs e)
		{
			tabControlMain.SelectedIndex = 2;		// Delegation tab
			TallyRowDelegationButtons(KSPPanelRow.Row2);
			delegationManager.CurrentRow = KSPPanelRow.Row2;
			UpdateDelegationPanel();
		}

		private void buttonInfoRow3_MouseDown(object sender, MouseButtonEventArgs e)
		{
			tabControlMain.SelectedIndex = 2;		// Delegation tab
			TallyRowDelegationButtons(KSPPanelRow.Row3);
			delegationManager.CurrentRow = KSPPanelRow.Row3;
			UpdateDelegationPanel();
		}

		#endregion


		#region Internal Methods

		/// <summary>
		/// Every row is reassigned for buttons 1 to SourceButtonCount before any tally is computed.
		/// Tallying reads the SourceNumber values set here.
		/// </summary>
		private void UpdateRowAssignemnts()
		{
			for (int button = 1; button <= this.SourceButtonCount; ++button)
			{
				AssignRowButton(KSPPanelRow.Row1, button);
				AssignRowButton(KSPPanelRow.Row2, button);
				AssignRowButton(KSPPanelRow.Row3, button);
			}

			this.UpdateTallyState();
		}

		private void AssignRowButton(KSPPanelRow row, int button)
		{
			// Each assigner checks for a null button itself, so GetPanelButton returning null for
			// a position is tolerated.
			RowMode mode = delegationManager.RowModes[row];
			switch (mode)
			{
				case RowMode.Source:
					AssignRowButtonToSourceBus(GetPanelButton(row, button));
					break;

				case RowMode.Macro:
					AssignRowButtonToMacro(GetPanelButton(row, button));
					break;

				case RowMode.EMEM:
					AssignRowButtonToEMEM(GetPanelButton(row, button));
					break;

				case RowMode.AUXSelect:
					 AssignRowButtonToAuxSelect(GetPanelButton(row, button));
					break;

                case RowMode.AUX:
                    AssignRowButtonToAusBus(GetPanelButton(row, button));
                    break;
			}
		}

		/// <summary>
		/// Aux-select buttons use a zero-based key (ButtonNumber - 1) into the system's
		/// button-to-aux-bus table. A mapped bus other than Unknown gives the enum value and name.
		/// Any other button becomes blank with SourceNumber 0.
		/// </summary>
		private void AssignRowButtonToAuxSelect(IKSPPanelButton button)
		{
			if (button != null)
			{
				button.ButtonColor = ColorSet.LightBlue;

				int buttonNum = (int)(button.ButtonNumber - 1);
				if (manager.ManagerSystem.KFAuxDelegationButtonMappings.ContainsKey(buttonNum))
				{
					KFrameDelegationBus aux = manager.ManagerSystem.KFAuxDelegationButtonMappings[buttonNum];
					if (aux != KFrameDelegationBus.Unknown)
					{
						button.SourceNumber = (int)aux;
						button.SourceName = aux.ToString();
						return;
					}
				}

				button.SourceName = string.Empty;
				button.SourceNumber = 0;
			}
		}

		private void AssignRowButtonToEMEM(IKSPPanelButton button)
		{
			if (button != null)
			{
				button.ButtonColor = this.buttonDelEMEM.ButtonColor;

				// Buttons 13 and 14 are always shift keys in EMEM, macro, source and aux rows.
				if (button.ButtonNumber == 13)		// SHIFT1 button
				{
					AssignVirtualSourceToButton(button, (int)ButtonBusOptions.Shift1);
				}
				else if (button.ButtonNumber == 14)		// SHIFT2 button
				{
					AssignVirtualSourceToButton(button, (int)ButtonBusOptions.Shift2);
				}
				else
				{
					// The row and shift state are converted to the EMEM manager's own row and
					// level types by numeric value.
					uint offset = manager.ManagerEMEM.GetShiftOffset((PanelStripeButtonRows)button.PanelRow, (ePanelShiftLevels)delegationManager.RowShiftStates[button.PanelRow]);
					// EMEM ids are zero-based: ButtonNumber - 1 plus the system offset, or plus
					// shift level × NonSourceButtonCount when the offset is 0. For example, button
					// 5 at level 1 with 12 non-source buttons and offset 0 gives 4 + 12 = 16.
					int id = (int)button.ButtonNumber - 1;
					if (offset > 0)
					{// Use the system defined source offsets
						id += (int)offset;
					}
					else
					{
						id += ((int)delegationManager.RowShiftStates[button.PanelRow] * this.NonSourceButtonCount);
					}
					string name = manager.ManagerEMEM.GetEMEMName(id);
					if (name != string.Empty)
					{
						button.SourceNumber = id;
						button.SourceName = name;
					}
					else
					{
						button.SourceName = string.Empty;
						// An unnamed register gets SourceNumber -1. Being negative, presses on it
						// reach the shift switch and send nothing, and its tally goes through
						// ProcessVirtualButtonTally.
						button.SourceNumber = unchecked((int)0xFFFFFFFF);
					}
				}
			}
		}

		private void AssignRowButtonToMacro(IKSPPanelButton button)
		{
			if (button != null)
			{
				button.ButtonColor = this.buttonDelMacro.ButtonColor;

				if (button.ButtonNumber == 13)		// SHIFT1 button
				{
					AssignVirtualSourceToButton(button, (int)ButtonBusOptions.Shift1);
				}
				else if (button.ButtonNumber == 14)		// SHIFT2 button
				{
					AssignVirtualSourceToButton(button, (int)ButtonBusOptions.Shift2);
				}
				else
				{
					// Macro ids are one-based: ButtonNumber plus offset - 1 when the offset is
					// above 1, otherwise plus shift level × NonSourceButtonCount. For example,
					// button 3 with offset 25 gives 27.
					uint offset = manager.ManagerMacro.GetShiftOffset((PanelStripeButtonRows)button.PanelRow, (ePanelShiftLevels)delegationManager.RowShiftStates[button.PanelRow]);
					int id = (int)button.ButtonNumber;
					if (offset > 1)
					{// Use the system defined source offsets
						id += (int)offset - 1;
					}
					else
					{
						id += ((int)delegationManager.RowShiftStates[button.PanelRow] * this.NonSourceButtonCount);
					}
					
					string name = manager.ManagerMacro.GetMacroName(id);
					if (name != string.Empty)
					{
						button.SourceNumber = id;
						button.SourceName = name;
					}
					else
					{
						button.SourceName = string.Empty;
						// An unnamed macro gets 65536, which is positive. A press still reaches
						// RunMacroForButton, and its tally depends on whether Macros contains that
						// number.
						button.SourceNumber = UInt16.MaxValue + 1;
					}
				}
			}
		}

		private void AssignRowButtonToSourceBus(IKSPPanelButton button)
		{
			// Source-bus buttons use the crossbar mappings of the current ME. The colour is taken
			// from that ME and the row's bus, so it changes with delegation.
			MEManager mgr = manager.GetMEManager(delegationManager.CurrentME);
			if (mgr != null)
			{
				Dictionary<int, int> mappings = mgr.CrossbarMgr.ButtonMappings;
				if (button != null && mappings != null)
				{
					MEBus bus = delegationManager.GetBus(delegationManager.CurrentME, delegationManager.DelegationMEPartitions[delegationManager.CurrentME], button.PanelRow);
					button.ButtonColor = MEBusColors.BusColor(delegationManager.CurrentME, bus);

					if (button.ButtonNumber == 13)		// SHIFT1 button
					{
						AssignVirtualSourceToButton(button, (int)ButtonBusOptions.Shift1);
					}
					else if (button.ButtonNumber == 14)		// SHIFT2 button
					{
						AssignVirtualSourceToButton(button, (int)ButtonBusOptions.Shift2);
					}
					else 
					{
						// Here ids are ButtonNumber + shift level × SourceButtonCount. For
						// example, button 5 at level 1 with 24 source buttons gives 29.
						int id = (int)button.ButtonNumber + ((int)delegationManager.RowShiftStates[button.PanelRow] * this.SourceButtonCount);

						int busSource = 0;
						// The mapping is read only when the dictionary holds more entries than id.
						// Otherwise busSource stays 0 and the button becomes blank.
						if (mappings.Count > id)
						{
							busSource = mappings[id];
						}
						if (busSource > 0)
						{
							SourceAliasItem source = manager.ManagerSource.GetSource((uint)busSource);
							if (source != null)
							{
								// A positive logical source is shown with its alias name. If the
								// source manager has no entry for it, the button keeps its
								// previous name and number.
								AssignSourceToButton(button, busSource, source);
							}
						}
						else
						{
							// Zero or negative mapped values are treated as virtual sources: none,
							// shift, or blank.
							AssignVirtualSourceToButton(button, busSource);
						}
					}
				}
			}
		}

		private void AssignRowButtonToAusBus(IKSPPanelButton button)
		{
			if (button != null)
			{
                // Aux rows read mappings from the aux bus delegated to the row. Unlike source
                // rows, they use a key-presence check, so gaps in the mapping keys are handled.
                AuxBusManager mgr = manager.GetKFAuxBusManager(delegationManager.RowKFAuxDelgations[button.PanelRow]);
				if (mgr != null)
				{
					Dictionary<int, int> mappings = mgr.ButtonMappings;
					if (mappings != null)
					{
						button.ButtonColor = this.buttonDelAUX.ButtonColor;

						if (button.ButtonNumber == 13)		// SHIFT1 button
						{
							AssignVirtualSourceToButton(button, (int)ButtonBusOptions.Shift1);
						}
						else if (button.ButtonNumber == 14)		// SHIFT2 button
						{
							AssignVirtualSourceToButton(button, (int)ButtonBusOptions.Shift2);
						}
						else
						{
							int id = (int)button.ButtonNumber + ((int)delegationManager.RowShiftStates[button.PanelRow] * this.SourceButtonCount);

							int busSource = 0;
							if (mappings.ContainsKey(id))
							{
								busSource = mappings[id];
							}

							if (busSource > 0)
							{
								SourceAliasItem source = manager.ManagerSource.GetSource((uint)busSource);
								if (source != null)
								{
									AssignSourceToButton(button, busSource, source);
								}
							}
							else
							{
								AssignVirtualSourceToButton(button, busSource);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Virtual sources keep their number only for "none" and the three shift options, which are
		/// labelled 2nd, 3rd and 4th. Any other value is reset to a blank button with SourceNumber
		/// 0.
		/// </summary>
		private void AssignVirtualSourceToButton(IKSPPanelButton button, int virtualSource)
		{
			if (button != null)
			{
				button.SourceNumber = virtualSource;
				switch (virtualSource)
				{
					case (int)CPLIndexInfo.PKC_SOURCE_NONE:
						button.SourceName = string.Empty;
						break;

					case (int)ButtonBusOptions.Shift1:
						button.SourceName = "2nd";
						break;

					case (int)ButtonBusOptions.Shift2:
						button.SourceName = "3rd";
						break;

					case (int)ButtonBusOptions.Shift3:
						button.SourceName = "4th";
						break;

					default:
						button.SourceName = string.Empty;
                        button.SourceNumber = 0;
						break;
				}
			}
		}

		private void AssignSourceToButton(IKSPPanelButton button, int logicalSource, SourceAliasItem source)
		{
			if (button != null)
			{
				button.SourceNumber = logicalSource;
				// The displayed name comes from SourceManager's formatting of the alias item, not
				// from the logical number.
				button.SourceName = SourceManager.GetSourceName(source);
			}
		}

		/// <summary>
		/// Rows 1 to 3 are tallied first, then their name labels are rebuilt.
		/// </summary>
		private void UpdateTallyState()
		{
			this.ProcessTallyForRow(KSPPanelRow.Row1);
			this.ProcessTallyForRow(KSPPanelRow.Row2);
			this.ProcessTallyForRow(KSPPanelRow.Row3);

			labelRow1Name.Text = GetRowLabelText(KSPPanelRow.Row1, true, false);
			labelRow2Name.Text = GetRowLabelText(KSPPanelRow.Row2, true, false);
			labelRow3Name.Text = GetRowLabelText(KSPPanelRow.Row3, true, false);
		}

		private void ProcessTallyForRow(KSPPanelRow row)
		{
			// Source, aux and any mode without a case here are handled by methods outside this
			// section or not at all.
			switch (delegationManager.RowModes[row])
			{
				case RowMode.Source:
					ProcessSourceTallyForRow(row);
					break;

				case RowMode.Macro:
					ProcessMacroTallyForRow(row);
					break;

				case RowMode.EMEM:
					ProcessEMEMTallyForRow(row);
					break;

				case RowMode.AUXSelect:
					ProcessAuxSelectTallyForRow(row);
					break;

                case RowMode.AUX:
                    ProcessAuxTallyForRow(row);
                    break;
			}
		}

		private void ProcessAuxSelectTallyForRow(KSPPanelRow row)
		{
			// The row's delegated aux bus, as an integer, is compared with each button's
			// SourceNumber.
			int auxValue = (int)delegationManager.RowKFAuxDelgations[row];

			// Need to process alternate size button in the top row to prevent overlap with HDRM and the Delegation panel
			if (row == KSPPanelRow.Row0)
			{
                // The visual tree of canvasPanel is searched on every call, and only buttons whose
                // PanelRow matches are tallied.
                foreach (KSPSmallPanelButton button in FindVisualChildren<KSPSmallPanelButton>(canvasPanel))
				{
					if (button.PanelRow == row)
					{
						ProcessAuxSelectTally(auxValue, button);
					}
				}
			}
			else
			{
                foreach (KSPBigPanelButton button in FindVisualChildren<KSPBigPanelButton>(canvasPanel))
				{
					if (button.PanelRow == row)
					{
						ProcessAuxSelectTally(auxValue, button);
					}
				}
			}
		}

		/// <summary>
		/// Tallies an aux-select button High when its bus is the row's aux bus, Low when it is
		/// another valid bus, and Off otherwise.
		/// </summary>
		private void ProcessAuxSelectTally(int currentAux, IKSPPanelButton button)
		{
            // Hide top row buttons that don't have a connected bus when 8 keyer hardware is present
			if (Devices.Frame.Instance.Display8Keyers && button.SourceNumber >= 0)
			{
				// With 8-keyer display, Key7 and Key8 are valid alongside values up to Key2K. For
				// example, a Key7 button lights High when Key7 is delegated, whereas without 8
				// keyers it is Off.
				if (button.SourceNumber <= (int)KFrameDelegationBus.Key2K || button.SourceNumber == (int)KFrameDelegationBus.Key7 || button.SourceNumber == (int)KFrameDelegationBus.Key8)
				{
					button.Tally = button.SourceNumber == currentAux ? TallyState.High : TallyState.Low;
					return;
				}
			}

			// Values from 0 to Key2K are tallied by equality. Negative numbers and anything above
			// Key2K are Off.
			if (button.SourceNumber >= 0 && button.SourceNumber <= (int)KFrameDelegationBus.Key2K)
			{
				button.Tally = button.SourceNumber == currentAux ? TallyState.High : TallyState.Low;
			}
			else
			{
				button.Tally = TallyState.Off;
			}
		}

		private void ProcessEMEMTallyForRow(KSPPanelRow row)
		{
			// The loaded register number is fetched once per row and compared with every button in
			// it.
			int currentEMEM = (int)manager.ManagerEMEM.LoadedRegister;
			if (row == KSPPanelRow.Row0)
			{
                foreach (KSPSmallPanelButton button in FindVisualChildren<KSPSmallPanelButton>(canvasPanel))
				{
					if (button.PanelRow == row)
					{
						ProcessEMEMTally(currentEMEM, button);
					}
				}
			}
			else
			{
                foreach (KSPBigPanelButton button in FindVisualChildren<KSPBigPanelButton>(canvasPanel))
				{
					if (button.PanelRow == row)
					{
						ProcessEMEMTally(currentEMEM, button);
					}
				}
			}
		}

		private void ProcessEMEMTally(int currentEMEM, IKSPPanelButton button)
		{
			// A non-negative number tallies High if it is the loaded register, Low if the register
			// exists, and Off if not. Negative numbers, such as shift keys and blank buttons, use
			// the virtual tally.
			if (button.SourceNumber >= 0)
			{
				if (manager.ManagerEMEM.Registers.ContainsKey((uint)button.SourceNumber))
				{
					button.Tally = button.SourceNumber == currentEMEM ? TallyState.High : TallyState.Low;
				}
				else
				{
					button.Tally = TallyState.Off;
				}
			}
			else
			{
				ProcessVirtualButtonTally(button);
			}
		}

		private void ProcessMacroTallyForRow(KSPPanelRow row)
		{
			// The current macro number is fetched once per row and compared with every button in
			// it.
			int currentMacro = (int)manager.ManagerMacro.CurrentMacro;
			if (row == KSPPanelRow.Row0)
			{
                foreach (KSPSmallPanelButton button in FindVisualChildren<KSPSmallPanelButton>(canvasPanel))
				{
					if (button.PanelRow == row)
					{
						ProcessMacroTally(currentMacro, button);
					}
				}
			}
			else
			{
                foreach (KSPBigPanelButton button in FindVisualChildren<KSPBigPanelButton>(canvasPanel))
                {
					if (button.PanelRow == row)
					{
						ProcessMacroTally(currentMacro, button);
					}
				}
			}
		}

		private void ProcessMacroTally(int currentMacro, IKSPPanelButton button)
		{
			// Here 0 is not a macro and falls to the virtual tally, as do shift keys.
			if (button.SourceNumber > 0)
			{
				if (manager.ManagerMacro.Macros.ContainsKey((uint)button.SourceNumber))
				{
					// While the macro system is playing back or blocked by playback, only the
					// current macro shows, at Med, and per-macro colours are left as they are.
					if (manager.ManagerMacro.Status == MacroSystemStatus.BlockedByPlayback || manager.ManagerMacro.Status == MacroSystemStatus.PlayingBack)
					{
						button.Tally = button.SourceNumber == currentMacro ? TallyState.Med : TallyState.Low;
					}
					else
					{
						button.Tally = button.SourceNumber == currentMacro ? TallyState.High : TallyState.Low;

						// The macro's own state sets the final tally and colour. Playing shows
						// orange and High, paused shows purple and High, and recently played shows
						// High. Anything else returns to the default macro colour at Low, which
						// also clears a colour set earlier.
						if (manager.ManagerMacro.MacroPlaying((uint)button.SourceNumber))
						{
							button.ButtonColor = ColorSet.Orange;
							button.Tally = TallyState.High;
						}
						else if (manager.ManagerMacro.MacroPaused((uint)button.SourceNumber))
						{
							button.ButtonColor = ColorSet.Purple;
							button.Tally = TallyState.High;
						}
						else if (manager.ManagerMacro.MacroRecentlyPlayed((uint)button.SourceNumber))
						{
							button.ButtonColor = this.buttonDelMacro.ButtonColor;
							button.Tally = TallyState.High;
						}
						else
						{
							button.ButtonColor = this.buttonDelMacro.ButtonColor;
							button.Tally = TallyState.Low;
						}
					}
				}
				else
				{
					// A number not found in Macros, such as the 65536 blank value, tallies Off.
					button.Tally = TallyState.Off;
				}
			}
			else
			{
				ProcessVirtualButtonTally(button);
			}
		}


		#endregion
	}
}
