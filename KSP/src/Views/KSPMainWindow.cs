/*
 * Code-behind for the soft panel's main window that turns mouse clicks, keyboard-device key
 * presses and window messages into calls on the manager, the delegation manager, and the macro and
 * EMEM managers. OnSourceInitialized must run first: it hooks WndProc into the window's message
 * loop and creates the keyboard object. From then on every message is forwarded to that object,
 * and its KeyPressed events come back through keyboard_KeyPressed. A key press either fires the
 * matching panel button's MouseDown handler or goes to ProcessKeyPress, which calls the same click
 * handlers the on-screen controls use, so keyboard and mouse share one path. Fields such as
 * keyboardActive, uiSelectedMacro and appendRecording carry state between handlers, and two timer
 * handlers flip a flag on each tick to make labels and keyer buttons blink.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using LogNut;
using Devices;
using Devices.ksp;
using CplClient;
using SharedEnums;
using KSP.Controls;
using KSP.Utility;
using KSP.Utility.KeyboardInput;

namespace KSP.Views
{
    /// <summary>
    /// Class module for communicating with the KSPMainWindow.xaml. The child forms that will collect the information
    /// needed for the macro recording, emem learning, next transition delegation. 
    /// </summary>

    public partial class KSPMainWindow : Window
    {
        /// <summary>
        /// Sentinel for uiSelectedMacro. When a register button carrying this value is clicked,
        /// record, append and delete are disabled, and the delete, append, record and play handlers
        /// do nothing while it stays selected.
        /// </summary>
        private const uint NoMacroSelected = 65536;

        /// <summary>
        /// The action which will occur after the HWND is initialzied in the OnSourceInit method.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSourceInitialized(System.EventArgs e)
        {
            // The window handle is only available from this point in the WPF lifecycle, so the
            // hook and the keyboard device are set up here. If reading the handle throws, a
            // warning is shown, hwnd stays IntPtr.Zero and setup carries on with that value.
            IntPtr hwnd = IntPtr.Zero;
            try
            {
                hwnd = new WindowInteropHelper(this).Handle;
            }
            catch (Exception exc)
            {
                MessageBox.Show(string.Concat("Could not intialize the Keyboard Device, keyboard control of the Soft Panel will be disabled. \n", exc.GetBaseException().Message), "Device Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            HwndSource hsourceHWND = HwndSource.FromHwnd(hwnd);
            // Routes every Win32 message of this window through WndProc. The hook is added before
            // the keyboard object exists, which is why WndProc checks keyboard for null.
            hsourceHWND.AddHook(WndProc);

            keyboard = KeyboardInputFactory.GetKeyboardInputInstance(hsourceHWND.Handle);
            // Keyboard control starts enabled or disabled according to the keyboard toggle
            // button's current state; keyboard_KeyPressed ignores keys while keyboardActive is
            // false.
            keyboardActive = buttonKeyboard.IsChecked.Value;
            keyboard.KeyPressed += keyboard_KeyPressed;

            //Display the KSP version in title bar.
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            Title = "IxmeZo KSP " + SystemResources.GetKSPVersion();
            if (this.MainApp != null)
            {
                // Shows the frame host from MainApp; without a MainApp the label is blanked
                // instead.
                lblFrameIP.Content = "Frame: " + this.MainApp.Host;
            }
            else
            {
                lblFrameIP.Content = string.Empty;
            }

            base.OnSourceInitialized(e);

            //send the HWND to the cpl
            IntPtr handle = new WindowInteropHelper(this).Handle; 
            // The handle is passed to the CPL as a 32-bit integer, after the base initialization
            // has run. CPL_CONNECTION_MESSAGE_TOKEN messages are handled in WndProc.
            CPLProvider.Instance.SetStatusHandle(handle.ToInt32());
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            // Keeps the menu aligned to this window's top-left corner and top-most whenever the
            // window moves.
            if (this.MainApp != null)
            {
                this.MainApp.MenuManager.SetMenuPos((int)Left, (int)Top);
                this.MainApp.MenuManager.SetMenuTopMost(true);
            }
            base.OnLocationChanged(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            // Same menu re-positioning as OnLocationChanged, run each time the window is
            // activated.
            if (this.MainApp != null)
            {
                this.MainApp.MenuManager.SetMenuPos((int)Left, (int)Top);
                this.MainApp.MenuManager.SetMenuTopMost(true);
            }
            base.OnActivated(e);
        }

        private void holdsTimer_Tick(object sender, EventArgs e)
        {
            // Flips on every tick. Each row whose hold button has a High tally gets its label
            // redrawn alternately with holdVisible true and false, which makes it blink. Rows not
            // in High keep whatever text they last had.
            this.holdVisible = !this.holdVisible;
            if (this.buttonRow1SourceHold.Tally == TallyState.High)
            {
                this.labelRow1Name.Text = this.GetRowLabelText(KSPPanelRow.Row1, true, this.holdVisible);
            }

            if (this.buttonRow2SourceHold.Tally == TallyState.High)
            {
                this.labelRow2Name.Text = this.GetRowLabelText(KSPPanelRow.Row2, true, this.holdVisible);
            }

            if (this.buttonRow3SourceHold.Tally == TallyState.High)
            {
                this.labelRow3Name.Text = this.GetRowLabelText(KSPPanelRow.Row3, true, this.holdVisible);
            }
        }

        private void keyChainDisplayTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                this.displayKeyerChainToggle = !this.displayKeyerChainToggle;
                // Each tick covers every keyer index from KEYER_STARTING_INDEX to
                // MAX_NUM_OF_KEYERS inclusive. Keyers in keysThatNeedChainDisplay follow the
                // flipping flag and blink. All others are forced off, so a keyer removed from the
                // set ends in the off state.
                for (int iKey = KEYER_STARTING_INDEX; iKey <= MAX_NUM_OF_KEYERS; iKey++)
                {
                    if (this.keysThatNeedChainDisplay.Contains(iKey))
                    {
                        this.SetKeyerTransitionButtonChained(iKey, this.displayKeyerChainToggle);
                    }
                    else
                    {
                        this.SetKeyerTransitionButtonChained(iKey, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged here rather than rethrown out of the timer callback.
                LogManager.LogError("Exception occured");
                LogManager.LogException(ex);
            }
        }

        private void keyboard_KeyPressed(object sender, KeyControlEventArgs e)
        {
            try
            {
                // Keys are dropped while the keyboard toggle is off or the window is minimized.
                // Any exception from either path below is swallowed by the empty catch.
                if (this.keyboardActive && this.WindowState != WindowState.Minimized)
                {
                    // The device's key code is cast to a Windows Forms Keys value so it can be
                    // matched both by GetPanelButton and by the switch in ProcessKeyPress.
                    System.Windows.Forms.Keys key = (System.Windows.Forms.Keys)e.Keyboard.key;
                    var btn = this.GetPanelButton(key);
                    if (btn != null)
                    {
                        // Was a row button pressed...
                        this.PanelButton_MouseDown(btn, null);
                    }
                    else
                    {
                        // ..or should we do something for one of these other key?
                        this.ProcessKeyPress(key);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// These keys are NOT row buttons on the soft panel, they are keys that have other uses, such as transition button emualtion, and so on.
        /// </summary>
        private void ProcessKeyPress(System.Windows.Forms.Keys key)
        {
            // Each case calls the handler an on-screen control would, passing that control as
            // sender and null as event args; the keyer cut handlers in this file never read their
            // args. For toggle buttons IsChecked is flipped first, as a real click does before its
            // handler runs. Keys with no case fall out of the switch with no effect.
            switch (key)
            {
                case System.Windows.Forms.Keys.Insert:
                    this.buttonKey1Cut_Click(this.buttonKey1Cut, null);
                    break;
                case System.Windows.Forms.Keys.Home:
                    this.buttonKey2Cut_Click(this.buttonKey2Cut, null);
                    break;
                case System.Windows.Forms.Keys.Prior:
                    this.buttonKey3Cut_Click(this.buttonKey3Cut, null);
                    break;
                case System.Windows.Forms.Keys.Delete:
                    this.buttonKey4Cut_Click(this.buttonKey4Cut, null);
                    break;
                case System.Windows.Forms.Keys.End:
                    this.buttonKey5Cut_Click(this.buttonKey5Cut, null);
                    break;
                case System.Windows.Forms.Keys.Next:
                    this.buttonKey6Cut_Click(this.buttonKey6Cut, null);
                    break;
                case System.Windows.Forms.Keys.Return:
                    this.buttonAuto_Click(this.buttonAuto, null);
                    break;
                case System.Windows.Forms.Keys.Space:
                    this.buttonCut_Click(this.buttonCut, null);
                    break;
                case System.Windows.Forms.Keys.Right:
                    this.buttonAutoRate_Click(this.buttonAutoRate, null);
                    break;
                case System.Windows.Forms.Keys.Up:
                    // Up moves the lever one step toward 0 and Down one step toward 100, each only
                    // while inside that range. For example, from 0 Up does nothing, and from 99
                    // Down reaches 100 and then stops.
                    if (this.leverArmMain.Position > 0)
                    {
                        this.leverArmMain.Position -= 1;
                    }
                    break;
                case System.Windows.Forms.Keys.Down:
                    if (this.leverArmMain.Position < 100)
                    {
                        this.leverArmMain.Position += 1;
                    }
                    break;
                case System.Windows.Forms.Keys.ShiftKey:
                    // Shift toggles all three rows together. A row in Second goes to None, and a
                    // row in any other state, Third included, goes to Second. UpdateRowAssignemnts
                    // then refreshes the rows for the new states.
                    this.delegationManager.RowShiftStates[KSPPanelRow.Row1] = this.delegationManager.RowShiftStates[KSPPanelRow.Row1] == ShiftState.Second ? ShiftState.None : ShiftState.Second;
                    this.delegationManager.RowShiftStates[KSPPanelRow.Row2] = this.delegationManager.RowShiftStates[KSPPanelRow.Row2] == ShiftState.Second ? ShiftState.None : ShiftState.Second;
                    this.delegationManager.RowShiftStates[KSPPanelRow.Row3] = this.delegationManager.RowShiftStates[KSPPanelRow.Row3] == ShiftState.Second ? ShiftState.None : ShiftState.Second;
                    this.UpdateRowAssignemnts();
                    break;
                case System.Windows.Forms.Keys.ControlKey:
                    // Control does the same for Third: a row in Third returns to None, and any
                    // other row, including one in Second, moves to Third.
                    this.delegationManager.RowShiftStates[KSPPanelRow.Row1] = this.delegationManager.RowShiftStates[KSPPanelRow.Row1] == ShiftState.Third ? ShiftState.None : ShiftState.Third;
                    this.delegationManager.RowShiftStates[KSPPanelRow.Row2] = this.delegationManager.RowShiftStates[KSPPanelRow.Row2] == ShiftState.Third ? ShiftState.None : ShiftState.Third;
                    this.delegationManager.RowShiftStates[KSPPanelRow.Row3] = this.delegationManager.RowShiftStates[KSPPanelRow.Row3] == ShiftState.Third ? ShiftState.None : ShiftState.Third;
                    this.UpdateRowAssignemnts();
                    break;
                case System.Windows.Forms.Keys.Z:
                    // Z, X, C, V, B, N and M select transBgd and transKey1 to transKey6 in
                    // keyboard-row order: Z is the background, X is key 1 and so on, up to M as
                    // key 6.
                    this.transBgd.IsChecked = !this.transBgd.IsChecked;
                    this.NextTransButton_Click(this.transBgd, null);
                    break;
                case System.Windows.Forms.Keys.C:
                    this.transKey2.IsChecked = !this.transKey2.IsChecked;
                    this.NextTransButton_Click(this.transKey2, null);
                    break;
                case System.Windows.Forms.Keys.X:
                    this.transKey1.IsChecked = !this.transKey1.IsChecked;
                    this.NextTransButton_Click(this.transKey1, null);
                    break;
                case System.Windows.Forms.Keys.B:
                    this.transKey4.IsChecked = !this.transKey4.IsChecked;
                    this.NextTransButton_Click(this.transKey4, null);
                    break;
                case System.Windows.Forms.Keys.N:
                    this.transKey5.IsChecked = !this.transKey5.IsChecked;
                    this.NextTransButton_Click(this.transKey5, null);
                    break;
                case System.Windows.Forms.Keys.V:
                    this.transKey3.IsChecked = !this.transKey3.IsChecked;
                    NextTransButton_Click(this.transKey3, null);
                    break;
                case System.Windows.Forms.Keys.M:
                    this.transKey6.IsChecked = !this.transKey6.IsChecked;
                    this.NextTransButton_Click(this.transKey6, null);
                    break;
                case System.Windows.Forms.Keys.Oemcomma:
                    // Comma, period and slash toggle the mix, wipe 1 and wipe 2 transition type
                    // buttons.
                    this.transTypeMix.IsChecked = !this.transTypeMix.IsChecked;
                    this.TransTypeButton_Click(this.transTypeMix, null);
                    break;
                case System.Windows.Forms.Keys.OemPeriod:
                    this.transTypeWipe1.IsChecked = !this.transTypeWipe1.IsChecked;
                    this.TransTypeButton_Click(this.transTypeWipe1, null);
                    break;
                case System.Windows.Forms.Keys.OemQuestion:
                    this.transTypeWipe2.IsChecked = !this.transTypeWipe2.IsChecked;
                    this.TransTypeButton_Click(this.transTypeWipe2, null);
                    break;
                // These keys are listed explicitly but have no action, the same result as a key
                // with no case.
                case System.Windows.Forms.Keys.OemMinus:
                case System.Windows.Forms.Keys.Y:
                case System.Windows.Forms.Keys.W:
                case System.Windows.Forms.Keys.Left:
                case System.Windows.Forms.Keys.LWin:
                case System.Windows.Forms.Keys.RWin:
                case System.Windows.Forms.Keys.Snapshot:
                case System.Windows.Forms.Keys.Execute:
                case System.Windows.Forms.Keys.Print:
                case System.Windows.Forms.Keys.Select:
                    //do nothing now.
                    break;
                // F1 to F12 each run a macro chosen by the key.
                case System.Windows.Forms.Keys.F1:
                case System.Windows.Forms.Keys.F2:
                case System.Windows.Forms.Keys.F3:
                case System.Windows.Forms.Keys.F4:
                case System.Windows.Forms.Keys.F5:
                case System.Windows.Forms.Keys.F6:
                case System.Windows.Forms.Keys.F7:
                case System.Windows.Forms.Keys.F8:
                case System.Windows.Forms.Keys.F9:
                case System.Windows.Forms.Keys.F10:
                case System.Windows.Forms.Keys.F11:
                case System.Windows.Forms.Keys.F12:
                    this.ProcessFunctionKeyPress(key);
                    break;
            }
        }

        private void ProcessFunctionKeyPress(System.Windows.Forms.Keys key)
        {
            // Keys.F1 to Keys.F12 are consecutive enum values, so subtracting F1 and adding one
            // gives the macro number. For example, F1 gives 1, F5 gives 5 and F12 gives 12.
            uint keyPressed = ((uint)key) - ((uint)System.Windows.Forms.Keys.F1) + 1;
            this.manager.ManagerMacro.RunMacro(keyPressed);
        }

        public IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Every message is copied into the shared message field and handed to the keyboard
            // object before any other check, so the keyboard object sees all traffic for this
            // window.
            if (keyboard != null)
            {
                message.HWnd = hwnd;
                message.Msg = msg;
                message.LParam = lParam;
                message.WParam = wParam;
                keyboard.ProcessMessage(message);
            }

            //Note: The following is for getting the USB connect/diconnects from windows so we can update the status or keyboard connected flag.
            if (keyboard != null && msg == keyboard.DEVICE_CHANGE_EVENT_CODE)
            {
                // On a device-change message, the keyboard object is also told which USB change
                // occurred, passed as the integer value of wParam.
                keyboard.USBDeviceConnectionChangeOccured((int)wParam);
            }
            
            // A CPL connection message carries its state in wParam. On a connection the version,
            // build and network details are pushed out, while the no-connection value is only
            // logged.
            if (msg == CPL_CONNECTION_MESSAGE_TOKEN)
            {
                //connected to frame
                if (wParam.ToInt32() == CPL_CONNECTION_NO_CONNECTION)
                {
                    LogManager.LogDebug("KSP is not connected to Frame");
                }
                else
                {
                    LogManager.LogDebug("KSP is connected to frame");
                    //send info
                    SendConnectionStatusInfoViaCPL();
                    
                }
                
            }
            // handled is never set and zero is returned, so WPF goes on with its normal processing
            // of every message after this hook.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Sends the version, build and network information the CPL needs.
        /// </summary>
        private void SendConnectionStatusInfoViaCPL()
        {
            // The build number and date come back through out parameters. They are sent along with
            // the version, all three addressed to the UI CPU's device id.
            string buildNum = null;
            string buildDate = null;
            SystemResources.GetKSPBuildInfo(out buildNum, out buildDate);

            //This first call sends up the KSP version.
            CPLHelper.SetProperty(E_PID.SYSTEM_EMPS_VERSION, SystemResources.GetCpuDID(SharedEnums.eCpuType.UI_CPU), SystemResources.GetKSPVersion());

            //This second two calls send the build number and date up.
            CPLHelper.SetProperty(E_PID.SYSTEM_EPLD_VERSION, SystemResources.GetCpuDID(SharedEnums.eCpuType.UI_CPU), buildNum);
            CPLHelper.SetProperty(E_PID.SYSTEM_FPGA_VERSION, SystemResources.GetCpuDID(SharedEnums.eCpuType.UI_CPU), buildDate);

            //This sends new device product id, and new device type as KSP.  
            CPLHelper.SetProperty(E_PID.CONNECTOR_DEVICEPRODUCTID, E_DID.THIS_DID, (ushort)CPLHelper.Devices.K2KSP);

            //send the subnet mask and default gateway
            CPLHelper.SetProperty(E_PID.NET_NETMASK, E_DID.THIS_DID, (uint)CsLib.SystemResourcesBase.IPAddressToDouble(Utility.SystemResources.GetSubnetMask()));
            // Like the netmask, the gateway string is converted with IPAddressToDouble and cast to
            // uint, and addressed to THIS_DID rather than the UI CPU's device id.
            CPLHelper.SetProperty(E_PID.NET_GATEWAY, E_DID.THIS_DID, (uint)CsLib.SystemResourcesBase.IPAddressToDouble(Utility.SystemResources.GetGateWay()));
        }

        private void tabControlMain_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A tab's controls are refreshed from current manager state each time it becomes
            // selected; tabs other than EMEM, macro and delegates get no refresh. The selection is
            // read from the tab control itself and cast, so an empty or non-TabItem selection is
            // skipped.
            if (this.tabControlMain.SelectedItem != null)
            {
                var selectedTab = this.tabControlMain.SelectedItem as TabItem;
                if (selectedTab != null)
                {
                    if (selectedTab == this.tabItemEmem)
                    {
                        this.UpdateEMEMControls();
                    }
                    else if (selectedTab == this.tabItemMacro)
                    {
                        this.UpdateMacroControls();
                    }
                    else if (selectedTab == this.tabItemDelegates)
                    {
                        this.UpdateDelegationPanel();
                    }
                }
            }
        }

        /// <summary>
        /// Notes: This method will cause the arrowkeys to no longer move about the tabItems, thus killing the way it was used, which was, to change selected items.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlMain_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Every key is marked as handled in the preview pass, so no key press reaches the tab
            // control or anything inside it through normal WPF key routing.
            e.Handled = true;
        }

        private void EmemButton_PageClicked(object sender, RoutedEventArgs e)
        {
            // Changing the EMEM page or bank only relabels the register buttons; nothing is loaded
            // until a register button is clicked.
            this.UpdateEmemListLabels();
        }

        private void EmemButton_BankClicked(object sender, RoutedEventArgs e)
        {
            this.UpdateEmemListLabels();
        }

        private void EmemButton_RegisterClicked(object sender, RoutedEventArgs e)
        {
            KSPRadioButton button = sender as KSPRadioButton;
            if (button != null)
            {
                // The register number is parsed from the button's Value, so every register button
                // needs a value that parses as an unsigned integer; UInt32.Parse throws otherwise.
                uint iRegister = UInt32.Parse(button.Value.ToString());

                // In recall mode an unlearned register is not loaded, and its button is unchecked
                // again. In learn mode the register is learned and the panel switches back to
                // recall, so each learn needs a fresh press of the learn button. If neither mode
                // button is checked, the click has no effect.
                if (this.buttonEmemRecall.IsChecked.Value)
                {
                    if (this.manager.ManagerEMEM.Registers.ContainsKey(iRegister))
                    {
                        this.manager.ManagerEMEM.LoadRegister(iRegister);
                    }
                    else
                    {
                        button.IsChecked = false;
                    }
                }
                else if (this.buttonEmemLearn.IsChecked.Value)
                {
                    this.manager.ManagerEMEM.LearnRegister(iRegister);
                    this.buttonEmemRecall.IsChecked = true;
                }
            }
        }

        private void buttonEmemAutoRun_Click(object sender, RoutedEventArgs e)
        {
            // Each EMEM toggle reads the current state from the EMEM manager and sends the
            // opposite. The manager's flag, not the button's checked state, decides what a click
            // does.
            this.manager.ManagerEMEM.SetAutoRun(!this.manager.ManagerEMEM.AutoRun);
        }

        private void buttonEmemAutoRecall_Click(object sender, RoutedEventArgs e)
        {
            this.manager.ManagerEMEM.SetAutoRecall(!this.manager.ManagerEMEM.AutoRecall);
        }

        private void buttonEmemPause_Click(object sender, RoutedEventArgs e)
        {
            this.manager.ManagerEMEM.SetPauseState(!this.manager.ManagerEMEM.Pause);
        }

        private void buttonEmemStop_Click(object sender, RoutedEventArgs e)
        {
            this.manager.ManagerEMEM.SetStopNextKF(!this.manager.ManagerEMEM.StopNext);
        }

        private void buttonEmemReverse_Click(object sender, RoutedEventArgs e)
        {
            this.manager.ManagerEMEM.SetReverse(!this.manager.ManagerEMEM.Reverse);
        }

        private void buttonEmemRewind_Click(object sender, RoutedEventArgs e)
        {
            // Rewind and run are plain commands with no toggled state kept in this window.
            this.manager.ManagerEMEM.Rewind();
        }

        private void buttonEmemRun_Click(object sender, RoutedEventArgs e)
        {
            this.manager.ManagerEMEM.Run();
        }

        private void MacroPage_Click(object sender, RoutedEventArgs e)
        {
            // Page and bank buttons only relabel the macro register list; the selection is made in
            // MacroRegister_Click.
            this.UpdateMacroListLabels();
        }

        private void MacroBank_Click(object sender, RoutedEventArgs e)
        {
            this.UpdateMacroListLabels();
        }

        private void MacroRegister_Click(object sender, RoutedEventArgs e)
        {
            KSPRadioButton button = sender as KSPRadioButton;
            if (button != null)
            {
                // Stores the clicked register's number for the record, append, delete and play
                // handlers. The three editing buttons are enabled unless the sentinel was chosen.
                this.uiSelectedMacro = UInt32.Parse(button.Value.ToString());
                this.buttonMacroRecord.IsEnabled = (this.uiSelectedMacro != NoMacroSelected);
                this.buttonMacroAppend.IsEnabled = (this.uiSelectedMacro != NoMacroSelected);
                this.buttonMacroDelete.IsEnabled = (this.uiSelectedMacro != NoMacroSelected);
            }
        }

        private void buttonMacroDelete_Click(object sender, RoutedEventArgs e)
        {
            // Acts only on a real selection. uiSelectedMacro keeps its value after the delete.
            if (this.uiSelectedMacro != NoMacroSelected)
            {
                this.manager.ManagerMacro.DeleteMacro(this.uiSelectedMacro);
            }
        }

        private void buttonMacroDelay_Click(object sender, RoutedEventArgs e)
        {
            // Keyboard control is switched off while the modal delay dialog is open, so key
            // presses there do not reach keyboard_KeyPressed. Afterwards it is restored to its
            // earlier value, whether the dialog was accepted or cancelled.
            var oldKeyboardActivaed = this.keyboardActive;
            if (this.keyboardActive)
            {
                this.keyboardActive = false;
            }
            var frmDelay = new KSPMacroDelay(this.VideoFrameRate);
            frmDelay.Fields = this.macroDelayFieldsDefault;
            // The dialog opens at a fixed offset of 130 and 150 from this window's top-left
            // corner, prefilled with the last accepted field count.
            frmDelay.Left = this.Left + 130;
            frmDelay.Top = this.Top + 150;
            // Only an accepted dialog inserts a delay, of the one unit the user picked: a user
            // pause, or a count of fields, seconds or frames. The field count becomes the next
            // default even when another unit was chosen.
            if (frmDelay.ShowDialog().Value)
            {
                if (frmDelay.DelayType == KSPMacroDelay.DelayUnit.Pause)
                {
                    this.manager.ManagerMacro.InsertUserPause();
                }
                else if ((frmDelay.DelayType == KSPMacroDelay.DelayUnit.Field))
                {
                    this.manager.ManagerMacro.InsertDelayFields(frmDelay.Fields);
                }
                else if (frmDelay.DelayType == KSPMacroDelay.DelayUnit.Second)
                {
                    this.manager.ManagerMacro.InsertDelaySeconds(frmDelay.Seconds);
                }
                else if (frmDelay.DelayType == KSPMacroDelay.DelayUnit.Frame)
                {
                    this.manager.ManagerMacro.InsertDelayFrames(frmDelay.Frames);
                }
                this.macroDelayFieldsDefault = frmDelay.Fields;
            }
            this.keyboardActive = oldKeyboardActivaed;
        }

        private void buttonMacroAppend_Click(object sender, RoutedEventArgs e)
        {
            // The first click appends to the selected macro and sets appendRecording. Later clicks
            // while appending only re-check the button so it stays lit; only buttonMacroStop_Click
            // clears the flag. With no real selection, nothing happens.
            if (!this.appendRecording)
            {
                if (this.uiSelectedMacro != NoMacroSelected)
                {
                    this.manager.ManagerMacro.AppendMacro(this.uiSelectedMacro);
                    this.appendRecording = true;
                }
            }
            else
            {
                this.buttonMacroAppend.IsChecked = true;
            }
        }

        private void buttonMacroRecord_Click(object sender, RoutedEventArgs e)
        {
            // Recording starts only with a real selection and while the macro system is not
            // already recording. A click during recording re-checks the button so it stays on
            // until stop. With no selection and no recording, the button's toggled state is left
            // as it is.
            if ((this.uiSelectedMacro != NoMacroSelected) && (this.manager.ManagerMacro.Status != MacroSystemStatus.Record))
            {
                this.manager.ManagerMacro.RecordMacro(this.uiSelectedMacro);
            }
            else
            {
                if (this.manager.ManagerMacro.Status == MacroSystemStatus.Record)
                {
                    this.buttonMacroRecord.IsChecked = true;
                }
            }
        }

        private void buttonMacroStop_Click(object sender, RoutedEventArgs e)
        {
            // Stopping ends either a record or an append. It clears the append flag and unchecks
            // the append button but does not touch the record button.
            this.manager.ManagerMacro.StopMacroRecord();
            this.appendRecording = false;
            this.buttonMacroAppend.IsChecked = false;
        }

        private void buttonMacroPlay_Click(object sender, RoutedEventArgs e)
        {
            if (this.uiSelectedMacro != NoMacroSelected)
            {
                // The macro system status is read from the frame's macro manager. Nothing is
                // started while that status is Record or ManualRun.
                int status = Convert.ToInt32(Devices.Frame.Instance.MacroManager.Status.Property);
                switch (status)
                {
                        // for the following behaviors don't do anything as they would be bad for the device should they occur
                    case (int)MacroSystemStatus.Record:
                    case (int)MacroSystemStatus.ManualRun:
                        // nothing        
                        break;
                    default:
                        // Otherwise the action depends on the selected macro's own status: EMPTY
                        // runs it, PAUSE resumes it, and any other status does nothing.
                        SharedEnums.eMacroStatus currentlySelectedMacroStatus = this.GetCurrentlySelectedMacroStatus((int)this.uiSelectedMacro);
                        switch (currentlySelectedMacroStatus)
                        {
                            case SharedEnums.eMacroStatus.EMPTY:
                                this.manager.ManagerMacro.RunMacro(this.uiSelectedMacro);
                                break;
                            case SharedEnums.eMacroStatus.PAUSE:
                                this.manager.ManagerMacro.ResumeMacro(this.uiSelectedMacro);
                                break;
                        }
                        break;



                }
            }
        }

        private void buttonKey1Cut_Click(object sender, MouseButtonEventArgs e)
        {
            // Works on the ME that the delegation manager currently selects, and picks the cut
            // type from this button's tally. None does nothing, Low sends a fast cut, High sends a
            // slow cut, and any other tally sends the default KeyCut. If there is no manager for
            // that ME, the click is ignored.
            var meManager = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (meManager != null)
            {
                if (this.buttonKey1Cut.Tally == TallyState.None)
                {
                    return;
                }
                else if (this.buttonKey1Cut.Tally == TallyState.Low)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key1, CutType.KP_CUT_TYPE_FAST_CUT);
                }
                else if (this.buttonKey1Cut.Tally == TallyState.High)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key1, CutType.KP_CUT_TYPE_SLOW_CUT);
                }
                else
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key1);
                }
            }
        }

        private void buttonKey2Cut_Click(object sender, MouseButtonEventArgs e)
        {
            // Same tally-to-cut rules as key 1, for Keyer.Key2; ProcessKeyPress also calls this
            // handler for the Home key.
            var meManager = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (meManager != null)
            {
                if (this.buttonKey2Cut.Tally == TallyState.None)
                {
                    return;
                }
                else if (this.buttonKey2Cut.Tally == TallyState.Low)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key2, CutType.KP_CUT_TYPE_FAST_CUT);
                }
                else if (this.buttonKey2Cut.Tally == TallyState.High)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key2, CutType.KP_CUT_TYPE_SLOW_CUT);
                }
                else
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key2);
                }
            }
        }

        private void buttonKey3Cut_Click(object sender, MouseButtonEventArgs e)
        {
            // Same rules for Keyer.Key3; the Prior (Page Up) key also calls this handler.
            var meManager = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (meManager != null)
            {
                if (this.buttonKey3Cut.Tally == TallyState.None)
                {
                    return;
                }
                else if (this.buttonKey3Cut.Tally == TallyState.Low)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key3, CutType.KP_CUT_TYPE_FAST_CUT);
                }
                else if (this.buttonKey3Cut.Tally == TallyState.High)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key3, CutType.KP_CUT_TYPE_SLOW_CUT);
                }
                else
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key3);
                }
            }
        }

        private void buttonKey4Cut_Click(object sender, MouseButtonEventArgs e)
        {
            // Same rules for Keyer.Key4; the Delete key also calls this handler.
            var meManager = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (meManager != null)
            {
                if (this.buttonKey4Cut.Tally == TallyState.None)
                {
                    return;
                }
                else if (this.buttonKey4Cut.Tally == TallyState.Low)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key4, CutType.KP_CUT_TYPE_FAST_CUT);
                }
                else if (this.buttonKey4Cut.Tally == TallyState.High)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key4, CutType.KP_CUT_TYPE_SLOW_CUT);
                }
                else
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key4);
                }
            }
        }

        private void buttonKey5Cut_Click(object sender, MouseButtonEventArgs e)
        {
            // Same rules for Keyer.Key5; the End key also calls this handler.
            var meManager = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (meManager != null)
            {
                if (this.buttonKey5Cut.Tally == TallyState.None)
                {
                    return;
                }
                else if (this.buttonKey5Cut.Tally == TallyState.Low)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key5, CutType.KP_CUT_TYPE_FAST_CUT);
                }
                else if (this.buttonKey5Cut.Tally == TallyState.High)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key5, CutType.KP_CUT_TYPE_SLOW_CUT);
                }
                else
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key5);
                }
            }
        }

        private void buttonKey6Cut_Click(object sender, MouseButtonEventArgs e)
        {
            // Same rules for Keyer.Key6; the Next (Page Down) key also calls this handler.
            var meManager = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (meManager != null)
            {
                if (this.buttonKey6Cut.Tally == TallyState.None)
                {
                    return;
                }
                else if (this.buttonKey6Cut.Tally == TallyState.Low)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key6, CutType.KP_CUT_TYPE_FAST_CUT);
                }
                else if (this.buttonKey6Cut.Tally == TallyState.High)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key6, CutType.KP_CUT_TYPE_SLOW_CUT);
                }
                else
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key6);
                }
            }
        }

        private void buttonKey7Cut_Click(object sender, MouseButtonEventArgs e)
        {
            // Same rules for Keyer.Key7. Unlike keys 1 to 6, no case in ProcessKeyPress calls this
            // handler.
            var meManager = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (meManager != null)
            {
                if (this.buttonKey7Cut.Tally == TallyState.None)
                {
                    return;
                }
                else if (this.buttonKey7Cut.Tally == TallyState.Low)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key7, CutType.KP_CUT_TYPE_FAST_CUT);
                }
                else if (this.buttonKey7Cut.Tally == TallyState.High)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key7, CutType.KP_CUT_TYPE_SLOW_CUT);
                }
                else
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key7);
                }
            }
        }

        private void buttonKey8Cut_Click(object sender, MouseButtonEventArgs e)
        {
            // Same rules for Keyer.Key8; like key 7, it has no keyboard mapping in
            // ProcessKeyPress.
            var meManager = this.manager.GetMEManager(this.delegationManager.CurrentME);
            if (meManager != null)
            {
                if (this.buttonKey8Cut.Tally == TallyState.None)
                {
                    return;
                }
                else if (this.buttonKey8Cut.Tally == TallyState.Low)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key8, CutType.KP_CUT_TYPE_FAST_CUT);
                }
                else if (this.buttonKey8Cut.Tally == TallyState.High)
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key8, CutType.KP_CUT_TYPE_SLOW_CUT);
                }
                else
                {
                    meManager.TransitionMgr.KeyCut(Devices.ksp.Keyer.Key8);
                }
            }
        }


    }
}
