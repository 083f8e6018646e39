/*
 * Fills the page's receiver and transmitter slot properties from two device lists, and runs the
 * modal keypads used to enter ports and IP addresses. Each subscribe method stores a ListReady
 * handler, attaches it, subscribes, and then calls the handler once at once. The list 2 and list 3
 * handlers turn each entry's LogicalDID into an address through a byte swap, and each IsDesired
 * into text. The keypad methods reuse or create a keypad window, reset its Tag to false, show it
 * modally, and take the entry only when an Enter handler has set Tag to true. A cancelled or
 * rejected entry falls back to the value passed in or to a default.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows;
using SharedEnums;



using LogNut;
using MMS_Master.Pages;
using MMS_Master.CustomControls;


namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIPControlVM : PageModelBase
    {
        #region Public methods           

        /// <summary>
        /// Refreshes the Receivers IP Addresses
        /// </summary>
        private void RefreshReceivers()
        {
            // Fills RxIPSlot0–31 and RxPortSlot0–31 from _modIPList2. Slots 0–15 are written when
            // the list has at least 16 entries, and slots 16–31 only when it has exactly 32. With
            // 20 entries, for example, slots 0–15 update and 16–31 keep their old values. An
            // exception is logged and swallowed, so slots written before it keep their new values
            // and the rest keep their old ones.
            try
            {
                // A null list leaves every slot at its current value.
                if (_modIPList2 == null) return;

                // Check to see if the list has at least 16 listitems
                if (_modIPList2.GetList() != null && _modIPList2.GetList().Count >= 16)
                {
                    // These are for ModularOutput0 - 15
                    RxIPSlot0 = ConvertUintToIPAddress(_modIPList2.ElementAt(0).LogicalDID).ToString();
                    // Each LogicalDID holds the address with its first octet in the most
                    // significant byte; ConvertUintToIPAddress reorders the bytes, and the slot
                    // stores the dotted text.
                    RxIPSlot1 = ConvertUintToIPAddress(_modIPList2.ElementAt(1).LogicalDID).ToString();
                    RxIPSlot2 = ConvertUintToIPAddress(_modIPList2.ElementAt(2).LogicalDID).ToString();
                    RxIPSlot3 = ConvertUintToIPAddress(_modIPList2.ElementAt(3).LogicalDID).ToString();
                    RxIPSlot4 = ConvertUintToIPAddress(_modIPList2.ElementAt(4).LogicalDID).ToString();
                    RxIPSlot5 = ConvertUintToIPAddress(_modIPList2.ElementAt(5).LogicalDID).ToString();
                    RxIPSlot6 = ConvertUintToIPAddress(_modIPList2.ElementAt(6).LogicalDID).ToString();
                    RxIPSlot7 = ConvertUintToIPAddress(_modIPList2.ElementAt(7).LogicalDID).ToString();
                    RxIPSlot8 = ConvertUintToIPAddress(_modIPList2.ElementAt(8).LogicalDID).ToString();
                    RxIPSlot9 = ConvertUintToIPAddress(_modIPList2.ElementAt(9).LogicalDID).ToString();
                    RxIPSlot10 = ConvertUintToIPAddress(_modIPList2.ElementAt(10).LogicalDID).ToString();
                    RxIPSlot11 = ConvertUintToIPAddress(_modIPList2.ElementAt(11).LogicalDID).ToString();
                    RxIPSlot12 = ConvertUintToIPAddress(_modIPList2.ElementAt(12).LogicalDID).ToString();
                    RxIPSlot13 = ConvertUintToIPAddress(_modIPList2.ElementAt(13).LogicalDID).ToString();
                    RxIPSlot14 = ConvertUintToIPAddress(_modIPList2.ElementAt(14).LogicalDID).ToString();
                    RxIPSlot15 = ConvertUintToIPAddress(_modIPList2.ElementAt(15).LogicalDID).ToString();

                    // For ports 
                    RxPortSlot0 = _modIPList2.ElementAt(0).IsDesired.ToString();
                    // The port slots hold the text of the entry's IsDesired value, not a port
                    // number.
                    RxPortSlot1 = _modIPList2.ElementAt(1).IsDesired.ToString();
                    RxPortSlot2 = _modIPList2.ElementAt(2).IsDesired.ToString();
                    RxPortSlot3 = _modIPList2.ElementAt(3).IsDesired.ToString();
                    RxPortSlot4 = _modIPList2.ElementAt(4).IsDesired.ToString();
                    RxPortSlot5 = _modIPList2.ElementAt(5).IsDesired.ToString();
                    RxPortSlot6 = _modIPList2.ElementAt(6).IsDesired.ToString();
                    RxPortSlot7 = _modIPList2.ElementAt(7).IsDesired.ToString();
                    RxPortSlot8 = _modIPList2.ElementAt(8).IsDesired.ToString();
                    RxPortSlot9 = _modIPList2.ElementAt(9).IsDesired.ToString();
                    RxPortSlot10 = _modIPList2.ElementAt(10).IsDesired.ToString();
                    RxPortSlot11 = _modIPList2.ElementAt(11).IsDesired.ToString();
                    RxPortSlot12 = _modIPList2.ElementAt(12).IsDesired.ToString();
                    RxPortSlot13 = _modIPList2.ElementAt(13).IsDesired.ToString();
                    RxPortSlot14 = _modIPList2.ElementAt(14).IsDesired.ToString();
                    RxPortSlot15 = _modIPList2.ElementAt(15).IsDesired.ToString();
                }

                // The upper half needs exactly 32 entries; a list of 33 or more leaves slots 16–31
                // untouched.
                if (_modIPList2.GetList() != null && _modIPList2.GetList().Count == 32)
                {
                    // These are for ModularOutput16 - 31
                    RxIPSlot16 = ConvertUintToIPAddress(_modIPList2.ElementAt(16).LogicalDID).ToString();
                    RxIPSlot17 = ConvertUintToIPAddress(_modIPList2.ElementAt(17).LogicalDID).ToString();
                    RxIPSlot18 = ConvertUintToIPAddress(_modIPList2.ElementAt(18).LogicalDID).ToString();
                    RxIPSlot19 = ConvertUintToIPAddress(_modIPList2.ElementAt(19).LogicalDID).ToString();
                    RxIPSlot20 = ConvertUintToIPAddress(_modIPList2.ElementAt(20).LogicalDID).ToString();
                    RxIPSlot21 = ConvertUintToIPAddress(_modIPList2.ElementAt(21).LogicalDID).ToString();
                    RxIPSlot22 = ConvertUintToIPAddress(_modIPList2.ElementAt(22).LogicalDID).ToString();
                    RxIPSlot23 = ConvertUintToIPAddress(_modIPList2.ElementAt(23).LogicalDID).ToString();
                    RxIPSlot24 = ConvertUintToIPAddress(_modIPList2.ElementAt(24).LogicalDID).ToString();
                    RxIPSlot25 = ConvertUintToIPAddress(_modIPList2.ElementAt(25).LogicalDID).ToString();
                    RxIPSlot26 = ConvertUintToIPAddress(_modIPList2.ElementAt(26).LogicalDID).ToString();
                    RxIPSlot27 = ConvertUintToIPAddress(_modIPList2.ElementAt(27).LogicalDID).ToString();
                    RxIPSlot28 = ConvertUintToIPAddress(_modIPList2.ElementAt(28).LogicalDID).ToString();
                    RxIPSlot29 = ConvertUintToIPAddress(_modIPList2.ElementAt(29).LogicalDID).ToString();
                    RxIPSlot30 = ConvertUintToIPAddress(_modIPList2.ElementAt(30).LogicalDID).ToString();
                    RxIPSlot31 = ConvertUintToIPAddress(_modIPList2.ElementAt(31).LogicalDID).ToString();

                    // For ports
                    RxPortSlot16 = _modIPList2.ElementAt(16).IsDesired.ToString();
                    RxPortSlot17 = _modIPList2.ElementAt(17).IsDesired.ToString();
                    RxPortSlot18 = _modIPList2.ElementAt(18).IsDesired.ToString();
                    RxPortSlot19 = _modIPList2.ElementAt(19).IsDesired.ToString();
                    RxPortSlot20 = _modIPList2.ElementAt(20).IsDesired.ToString();
                    RxPortSlot21 = _modIPList2.ElementAt(21).IsDesired.ToString();
                    RxPortSlot22 = _modIPList2.ElementAt(22).IsDesired.ToString();
                    RxPortSlot23 = _modIPList2.ElementAt(23).IsDesired.ToString();
                    RxPortSlot24 = _modIPList2.ElementAt(24).IsDesired.ToString();
                    RxPortSlot25 = _modIPList2.ElementAt(25).IsDesired.ToString();
                    RxPortSlot26 = _modIPList2.ElementAt(26).IsDesired.ToString();
                    RxPortSlot27 = _modIPList2.ElementAt(27).IsDesired.ToString();
                    RxPortSlot28 = _modIPList2.ElementAt(28).IsDesired.ToString();
                    RxPortSlot29 = _modIPList2.ElementAt(29).IsDesired.ToString();
                    RxPortSlot30 = _modIPList2.ElementAt(30).IsDesired.ToString();
                    RxPortSlot31 = _modIPList2.ElementAt(31).IsDesired.ToString();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown to the caller.
                LogManager.LogException("RefreshInputVideo FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Refreshes the Transmitters IP Addresses
        /// </summary>
        private void RefreshTransmitters()
        {
            // Same layout as RefreshReceivers, but for _modIPList3. Slots 0–15 are written for 16
            // or more entries and slots 16–31 only at exactly 32, with errors logged and
            // swallowed.
            try
            {
                if (_modIPList3 == null) return;

                // Check to see if the list has at least 16 listitems
                if (_modIPList3.GetList() != null && _modIPList3.GetList().Count >= 16)
                {
                    // These are for ModularInput0 - 15
                    TxIPSlot0 = ConvertUintToIPAddress(_modIPList3.ElementAt(0).LogicalDID);
                    // Unlike the receiver slots, the transmitter IP slots receive the IPAddress
                    // object itself rather than its text.
                    TxIPSlot1 = ConvertUintToIPAddress(_modIPList3.ElementAt(1).LogicalDID);
                    TxIPSlot2 = ConvertUintToIPAddress(_modIPList3.ElementAt(2).LogicalDID);
                    TxIPSlot3 = ConvertUintToIPAddress(_modIPList3.ElementAt(3).LogicalDID);
                    TxIPSlot4 = ConvertUintToIPAddress(_modIPList3.ElementAt(4).LogicalDID);
                    TxIPSlot5 = ConvertUintToIPAddress(_modIPList3.ElementAt(5).LogicalDID);
                    TxIPSlot6 = ConvertUintToIPAddress(_modIPList3.ElementAt(6).LogicalDID);
                    TxIPSlot7 = ConvertUintToIPAddress(_modIPList3.ElementAt(7).LogicalDID);
                    TxIPSlot8 = ConvertUintToIPAddress(_modIPList3.ElementAt(8).LogicalDID);
                    TxIPSlot9 = ConvertUintToIPAddress(_modIPList3.ElementAt(9).LogicalDID);
                    TxIPSlot10 = ConvertUintToIPAddress(_modIPList3.ElementAt(10).LogicalDID);
                    TxIPSlot11 = ConvertUintToIPAddress(_modIPList3.ElementAt(11).LogicalDID);
                    TxIPSlot12 = ConvertUintToIPAddress(_modIPList3.ElementAt(12).LogicalDID);
                    TxIPSlot13 = ConvertUintToIPAddress(_modIPList3.ElementAt(13).LogicalDID);
                    TxIPSlot14 = ConvertUintToIPAddress(_modIPList3.ElementAt(14).LogicalDID);
                    TxIPSlot15 = ConvertUintToIPAddress(_modIPList3.ElementAt(15).LogicalDID);

                    // For ports 
                    TxPortSlot0 = _modIPList3.ElementAt(0).IsDesired.ToString();
                    TxPortSlot1 = _modIPList3.ElementAt(1).IsDesired.ToString();
                    TxPortSlot2 = _modIPList3.ElementAt(2).IsDesired.ToString();
                    TxPortSlot3 = _modIPList3.ElementAt(3).IsDesired.ToString();
                    TxPortSlot4 = _modIPList3.ElementAt(4).IsDesired.ToString();
                    TxPortSlot5 = _modIPList3.ElementAt(5).IsDesired.ToString();
                    TxPortSlot6 = _modIPList3.ElementAt(6).IsDesired.ToString();
                    TxPortSlot7 = _modIPList3.ElementAt(7).IsDesired.ToString();
                    TxPortSlot8 = _modIPList3.ElementAt(8).IsDesired.ToString();
                    TxPortSlot9 = _modIPList3.ElementAt(9).IsDesired.ToString();
                    TxPortSlot10 = _modIPList3.ElementAt(10).IsDesired.ToString();
                    TxPortSlot11 = _modIPList3.ElementAt(11).IsDesired.ToString();
                    TxPortSlot12 = _modIPList3.ElementAt(12).IsDesired.ToString();
                    TxPortSlot13 = _modIPList3.ElementAt(13).IsDesired.ToString();
                    TxPortSlot14 = _modIPList3.ElementAt(14).IsDesired.ToString();
                    TxPortSlot15 = _modIPList3.ElementAt(15).IsDesired.ToString();                    
                }

                // As for the receivers, the upper half is filled only when the list has exactly 32
                // entries.
                if (_modIPList3.GetList() != null && _modIPList3.GetList().Count == 32)
                {
                    // These are for ModularInput16 - 31
                    TxIPSlot16 = ConvertUintToIPAddress(_modIPList3.ElementAt(16).LogicalDID);
                    TxIPSlot17 = ConvertUintToIPAddress(_modIPList3.ElementAt(17).LogicalDID);
                    TxIPSlot18 = ConvertUintToIPAddress(_modIPList3.ElementAt(18).LogicalDID);
                    TxIPSlot19 = ConvertUintToIPAddress(_modIPList3.ElementAt(19).LogicalDID);
                    TxIPSlot20 = ConvertUintToIPAddress(_modIPList3.ElementAt(20).LogicalDID);
                    TxIPSlot21 = ConvertUintToIPAddress(_modIPList3.ElementAt(21).LogicalDID);
                    TxIPSlot22 = ConvertUintToIPAddress(_modIPList3.ElementAt(22).LogicalDID);
                    TxIPSlot23 = ConvertUintToIPAddress(_modIPList3.ElementAt(23).LogicalDID);
                    TxIPSlot24 = ConvertUintToIPAddress(_modIPList3.ElementAt(24).LogicalDID);
                    TxIPSlot25 = ConvertUintToIPAddress(_modIPList3.ElementAt(25).LogicalDID);
                    TxIPSlot26 = ConvertUintToIPAddress(_modIPList3.ElementAt(26).LogicalDID);
                    TxIPSlot27 = ConvertUintToIPAddress(_modIPList3.ElementAt(27).LogicalDID);
                    TxIPSlot28 = ConvertUintToIPAddress(_modIPList3.ElementAt(28).LogicalDID);
                    TxIPSlot29 = ConvertUintToIPAddress(_modIPList3.ElementAt(29).LogicalDID);
                    TxIPSlot30 = ConvertUintToIPAddress(_modIPList3.ElementAt(30).LogicalDID);
                    TxIPSlot31 = ConvertUintToIPAddress(_modIPList3.ElementAt(31).LogicalDID);

                    // For ports
                    TxPortSlot16 = _modIPList3.ElementAt(16).IsDesired.ToString();
                    TxPortSlot17 = _modIPList3.ElementAt(17).IsDesired.ToString();
                    TxPortSlot18 = _modIPList3.ElementAt(18).IsDesired.ToString();
                    TxPortSlot19 = _modIPList3.ElementAt(19).IsDesired.ToString();
                    TxPortSlot20 = _modIPList3.ElementAt(20).IsDesired.ToString();
                    TxPortSlot21 = _modIPList3.ElementAt(21).IsDesired.ToString();
                    TxPortSlot22 = _modIPList3.ElementAt(22).IsDesired.ToString();
                    TxPortSlot23 = _modIPList3.ElementAt(23).IsDesired.ToString();
                    TxPortSlot24 = _modIPList3.ElementAt(24).IsDesired.ToString();
                    TxPortSlot25 = _modIPList3.ElementAt(25).IsDesired.ToString();
                    TxPortSlot26 = _modIPList3.ElementAt(26).IsDesired.ToString();
                    TxPortSlot27 = _modIPList3.ElementAt(27).IsDesired.ToString();
                    TxPortSlot28 = _modIPList3.ElementAt(28).IsDesired.ToString();
                    TxPortSlot29 = _modIPList3.ElementAt(29).IsDesired.ToString();
                    TxPortSlot30 = _modIPList3.ElementAt(30).IsDesired.ToString();
                    TxPortSlot31 = _modIPList3.ElementAt(31).IsDesired.ToString();                    
                }                
            }
            catch (Exception ex)
            {
                // Logged and swallowed; slots already written before the exception keep their new
                // values.
                LogManager.LogException("Refresh Transmitters FAILED: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Convert uint value to IP Address format
        /// </summary>
        /// <param name="source">The address to convert</param>
        /// <returns>IPAddress format</returns>
        private static IPAddress ConvertUintToIPAddress(uint source)
        {
            // Reversing the byte order puts the first octet in the low byte, which is where the
            // IPAddress(long) constructor takes the first octet from. Example: 0xC0A8010A becomes
            // 0x0A01A8C0, which IPAddress shows as 192.168.1.10.
            uint newValue = FlipAddress(source);
            // A uint always fits in a long, so this conversion cannot overflow, and the value
            // stays within the 0 to 0xFFFFFFFF range the constructor accepts.
            long longVal = Convert.ToInt64(newValue);
            return new IPAddress(longVal);
        }

        /// <summary>
        /// Flips the IP Address
        /// </summary>
        /// <param name="source">The source address to flip</param>
        /// <returns>flipped IP Address</returns>
        private static uint FlipAddress(uint source)
        {
            // Each mask isolates one byte, and the shifts swap byte 0 with byte 3 and byte 1 with
            // byte 2. For example, 0x11223344 becomes 0x44332211, and applying the swap twice
            // gives back the original value.
            return (source & 0x000000ff) << 24 | (source & 0x0000ff00) << 8 | (source & 0x00ff0000) >> 8 | (source & 0xff000000) >> 24;
        }
        #endregion
        #region Private methods

        #region ListManger Subscribe/Unsubscribe

        /// <summary>
        /// Subscribe to the ListManager ModularIPList1
        /// </summary>
        private void SubscribeModularIPList1()
        {
            // The delegate is stored before it is attached, so ModularIPList1ReadyHandler refers
            // to the exact instance added to ListReady.
            ModularIPList1ReadyHandler = new EventHandler(OnModularIPList1Ready);
            // Attaches the handler and starts the subscription; any failure there is logged
            // inside, and this method carries on either way.
            SubscribeModularIPList1(ModularIPList1ReadyHandler);
            // Calling the handler directly fills the view from what the list holds now, instead of
            // waiting for the next ListReady. The handler ignores its arguments, so passing null
            // is fine.
            OnModularIPList1Ready(null, EventArgs.Empty);
        }

        /// <summary>
        /// Subscribe to the ListManager ModularIPList2
        /// </summary>
        private void SubscribeModularIPList2()
        {
            // Same steps as for list 1: store the delegate, attach it and subscribe, then refresh
            // the receivers once straight away.
            ModularIPList2ReadyHandler = new EventHandler(OnModularIPList2Ready);
            SubscribeModularIPList2(ModularIPList2ReadyHandler);
            OnModularIPList2Ready(null, EventArgs.Empty);
        }

        /// <summary>
        /// Subscribe to the ListManager ModularIPList3
        /// </summary>
        private void SubscribeModularIPList3()
        {
            // Same steps for list 3, ending with an immediate transmitter refresh.
            ModularIPList3ReadyHandler = new EventHandler(OnModularIPList3Ready);
            SubscribeModularIPList3(ModularIPList3ReadyHandler);
            OnModularIPList3Ready(null, EventArgs.Empty);
        }
        
        /// <summary>
        /// Unsubscribe ModularIPList1
        /// </summary>
        private static void UnsubscribeModularIPList1()
        {
            // Only the list's Unsubscribe is called; the ListReady handler attached in
            // SubscribeModularIPList1 is not removed by this method.
            Frame.ListCollection.ModularIPList1.Unsubscribe();
        }

        /// <summary>
        /// Unsubscribe ModularIPList2
        /// </summary>
        private static void UnsubscribeModularIPList2()
        {
            // Calls Unsubscribe only; the handler attached to ListReady for list 2 stays in place.
            Frame.ListCollection.ModularIPList2.Unsubscribe();
        }

        /// <summary>
        /// Unsubscribe ModularIPList3
        /// </summary>
        private static void UnsubscribeModularIPList3()
        {
            // Calls Unsubscribe only; the handler attached to ListReady for list 3 stays in place.
            Frame.ListCollection.ModularIPList3.Unsubscribe();
        }

        /// <summary>
        /// Subscribe ModularIPList1 for data updates
        /// </summary>        
        private static void SubscribeModularIPList1(EventHandler listReadyHandler)
        {
            try
            {
                // The handler is attached before Subscribe runs, so any ListReady raised after the
                // subscription starts already reaches it.
                Frame.ListCollection.ModularIPList1.ListReady += listReadyHandler;
                // If Subscribe throws, the exception is logged and swallowed, but the handler
                // added just above stays attached.
                Frame.ListCollection.ModularIPList1.Subscribe();
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        /// <summary>
        /// Subscribe ModularIPList2 for data updates
        /// </summary>        
        private static void SubscribeModularIPList2(EventHandler listReadyHandler)
        {
            try
            {
                // Attached before subscribing, as for list 1.
                Frame.ListCollection.ModularIPList2.ListReady += listReadyHandler;
                Frame.ListCollection.ModularIPList2.Subscribe();
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        /// <summary>
        /// Subscribe ModularIPList3 for data updates
        /// </summary>        
        private static void SubscribeModularIPList3(EventHandler listReadyHandler)
        {
            try
            {
                // Attached before subscribing, as for list 1.
                Frame.ListCollection.ModularIPList3.ListReady += listReadyHandler;
                Frame.ListCollection.ModularIPList3.Subscribe();
            }
            catch (Exception ex) { LogManager.LogException(ex); }
        }

        /// <summary>
        /// Handler for ModularIPList1 ListReady event
        /// </summary>        
        void OnModularIPList1Ready(object sender, EventArgs e)
        {
            // Sender and args are unused, which is why the subscribe method can call this handler
            // directly with null.
            RefreshLocals();
        }

        /// <summary>
        /// Handler for ModularIPList2 ListReady event
        /// </summary>        
        void OnModularIPList2Ready(object sender, EventArgs e)
        {
            // Runs on every ListReady of list 2, and once right after subscribing.
            RefreshReceivers();
        }

        /// <summary>
        /// Handler for ModularIPList3 ListReady event
        /// </summary>        
        void OnModularIPList3Ready(object sender, EventArgs e)
        {
            // Runs on every ListReady of list 3, and once right after subscribing.
            RefreshTransmitters();
        }

        /// <summary>
        /// Enter handler for the IP keypad. It accepts empty text, ".", "0", or any text that
        /// PageHelper.IsValidIP passes, by setting Tag to true; anything else sets Tag to false and
        /// shows a warning. The keypad is hidden in both cases, and DisplayIPAddressKeyPad then
        /// reads Tag to choose between the entry and the starting value.
        /// </summary>
        void OnIPAddressEnter(object sender, object Value)
        {
            // sender must be an IP_Numerical_Input; any other sender makes obj null, and the next
            // line throws.
            IP_Numerical_Input obj = sender as IP_Numerical_Input;
            // Validation reads the text box content, while DisplayIPAddressKeyPad later reads the
            // keypad's Input property.
            string ipAddress = obj.Text_Input.Text;

            // Check if the entered IP is valid.
            // We assigned the tag to false so as not to allow the user to enter into the IP textboxes that
            // are invalid.
            if (string.IsNullOrEmpty(ipAddress) || ipAddress == "." || ipAddress == "0" || PageHelper.IsValidIP(ipAddress, true))
            {
                // Empty, "." and "0" pass here because DisplayIPAddressKeyPad turns them into
                // 0.0.0.0.
                _ipKeypad.Tag = true;
                _ipKeypad.Visibility = Visibility.Collapsed;
            }
            else
            {
                // With Tag false, DisplayIPAddressKeyPad ignores the entry and parses again the
                // value it was given, so the previous address stays in place.
                _ipKeypad.Tag = false;
                _ipKeypad.Visibility = Visibility.Collapsed;

                // The warning is modal, so this handler does not return until the user dismisses
                // it.
                DisplayWarningMessage();
            }            
        }

        /// <summary>
        /// This method displays the warning message to enter into the IP textboxes that
        /// are invalid.
        /// </summary>
        private void DisplayWarningMessage()
        {
            // The header and body texts are looked up by XPath in the localization data.
            string messageHeader = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
            string messageBody = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidIPAddress").InnerText;

            // The dialog takes only an OK button and is given the main window as Owner.
            Dialog_Box _dialog_box = new Dialog_Box(messageHeader, messageBody, MessageBoxButton.OK);
            _dialog_box.Owner = Application.Current.MainWindow;
            // Topmost keeps the warning in front; ShowDialog then blocks until OK is pressed.
            _dialog_box.Topmost = true;
            _dialog_box.MMS_Icon = DialogBoxIcon.Info;
            _dialog_box.ShowDialog();
        }

        /// <summary>
        /// Cancel leaves Tag false, so DisplayIPAddressKeyPad treats it like a rejected entry and
        /// falls back to the starting value.
        /// </summary>
        void OnIPKeypadCancel(object sender)
        {
            // Setting false again covers a keypad whose Tag was set to true by an earlier Enter.
            _ipKeypad.Tag = false;
        }

        /// <summary>
        /// Show a number keypad on top of the page
        /// </summary>
        /// <returns>number in uint represenatation</returns>
        public uint DisplayKeyPad(string msgHeader, string value, bool isShowDeletePort)
        {
            // Starts at FRAME_PORT_HIGH (65536). The result is the parsed entry after Enter, 65536
            // after cancel, an exception, or a "." entry (OnKeypadEnter turns "." into KnobMax),
            // and 65537 when the entry is not a valid uint.
            uint number = FRAME_PORT_HIGH;
            try
            {
                // This overload creates the keypad only when _keypad is null and never clears it,
                // so later calls reuse the same window and its event wiring until the
                // five-argument overload clears the field.
                if (_keypad == null)
                {
                    _keypad = new SWR_Num_Input();
                    _keypad.Enter += OnKeypadEnter;
                    _keypad.Cancel += OnKeypadCancel;
                    // The keypad range runs from 0 to 65536.
                    _keypad.KnobMax = FRAME_PORT_HIGH;
                    _keypad.KnobMin = 0;
                    _keypad.Owner = Application.Current.MainWindow;
                }
                _keypad.HeaderMsg = msgHeader;
                _keypad.Input = value;
                // Tag is reset before every show so that an earlier Enter cannot count as a new
                // one; ShowDialog().HasValue alone does not separate Enter from cancel, and only
                // OnKeypadEnter sets Tag to true.
                _keypad.Tag = false;
                // The height is 52% of the main window, for example 520 for a window 1000 units
                // high.
                _keypad.Height = Application.Current.MainWindow.Height * 0.52;

                // check the dialog response
                if (_keypad.ShowDialog().HasValue && (bool)_keypad.Tag)
                {
                    // read the result from the keypad result
                    string keypadResult = _keypad.Input.ToString();

                    // convert the keypad result to numeric value
                    if (!UInt32.TryParse(keypadResult, out number)) number = FRAME_PORT_HIGH + 1; // invalid
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. Nothing after TryParse can throw, so the
                // method then returns the starting 65536.
                LogManager.LogException(ex);
            }

            return number;
        }

        /// <summary>
        /// Show a number keypad on top of the page
        /// </summary>
        /// <returns>number in uint represenatation</returns>
        public uint DisplayKeyPad(string msgHeader, string value, bool isShowDeletePort, uint defaultPort, ref bool useDefault)
        {
            // Starts at defaultPort. With defaultPort 1000 and value "5004": Enter with "6000"
            // gives 6000, and Enter with "abc" gives 1000. An empty entry gives 1000 and sets
            // useDefault. Cancel gives 5004, or 1000 if value is not a number.
            uint number = defaultPort;

            try
            {
                // The wiring matches the three-argument overload, but here the finally block
                // clears _keypad, so each call builds a new keypad with fresh handlers.
                if (_keypad == null)
                {
                    _keypad = new SWR_Num_Input();
                    _keypad.Enter += OnKeypadEnter;
                    _keypad.Cancel += OnKeypadCancel;
                    _keypad.KnobMax = FRAME_PORT_HIGH;
                    _keypad.KnobMin = 0;
                    _keypad.Owner = Application.Current.MainWindow;
                }
                _keypad.HeaderMsg = msgHeader;
                _keypad.Input = value;
                // As in the other overload, only OnKeypadEnter turns Tag true, so cancelling leads
                // to the else branch.
                _keypad.Tag = false;
                _keypad.Height = Application.Current.MainWindow.Height * 0.52;

                // check the dialog response
                if (_keypad.ShowDialog().HasValue && (bool)_keypad.Tag)
                {
                    // read the result from the keypad result
                    string keypadResult = _keypad.Input.ToString();

                    // empty means the user want to use default network port
                    if (String.IsNullOrEmpty(keypadResult) || keypadResult == ".")
                    {
                        // useDefault is only ever set to true in this method; every other path
                        // leaves the caller's value unchanged, and here number stays at
                        // defaultPort.
                        useDefault = true;
                    }
                    // convert the keypad result to numeric value
                    else if (!UInt32.TryParse(keypadResult, out number)) number = defaultPort;
                }
                else
                {
                    // On cancel the starting text is parsed again. TryParse writes 0 when it
                    // fails, so defaultPort has to be assigned again in both branches.
                    if (!UInt32.TryParse(value, out number)) number = defaultPort;
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the method returns whatever number held when the exception
                // occurred, normally defaultPort.
                LogManager.LogException(ex);
            }
            finally
            {
                // Dropping the reference makes the next call, of either overload, build a new
                // keypad.
                _keypad = null;
            }

            return number;
        }

        /// <summary>
        /// Handle the ENTER event from the NumKeypad interface
        /// </summary>
        /// <param name="sender">sender interface</param>
        /// <param name="Value">NumKeypad value</param>
        void OnKeypadEnter(object sender, object Value)
        {
            // The keypad that raised the event becomes _keypad, so DisplayKeyPad reads Input and
            // Tag from the window that was actually used.
            _keypad = (SWR_Num_Input)sender;

            // A "." entered on the numeric pad is not accepted as a value;
            // it is replaced by the keypad's maximum value.
            if (MMSMasterHelper.IsDot(Value))
            {
                // "." becomes KnobMax, which both DisplayKeyPad overloads set to 65536, so a dot
                // cannot be told apart from typing 65536.
                _keypad.Input = _keypad.KnobMax;
            }
            else
            {
                // Any other value is stored as given; DisplayKeyPad does the parsing and fallback.
                _keypad.Input = Value;
            }

            // Tag true is the only signal DisplayKeyPad treats as an accepted entry.
            _keypad.Tag = true;    // set tag to TRUE to indicate success
            // The keypad is hidden rather than closed, and the parent page stays open.
            _keypad.Visibility = Visibility.Collapsed;

            // do not close the parent page
        }

        /// <summary>
        /// Handle the CANCEL event from the NumKeypad interface
        /// </summary>
        /// <param name="sender">sender interface</param>
        void OnKeypadCancel(object sender)
        {
            // do not close the parent page
        }

        /// <summary>
        /// Show an IP address keypad on top of the page
        /// </summary>
        /// <param name="msgHeader">keypad header string</param>
        /// <param name="value">string containing the IP address</param>
        /// <param name="isShowDeleteIP">true to show button to delete IP Address</param>
        /// <returns>IP Address in IPAddress class</returns>
        public IPAddress DisplayIPAddressKeyPad(string msgHeader, string value, bool isShowDeleteIP)
        {
            IPAddress result = null;
            try
            {
                // Created if absent. Because finally clears _ipKeypad, each call builds a new
                // window and attaches OnIPAddressEnter and OnIPKeypadCancel again.
                if (_ipKeypad == null)
                {
                    _ipKeypad = new IP_Numerical_Input();
                    _ipKeypad.Enter += OnIPAddressEnter;
                    _ipKeypad.Cancel += OnIPKeypadCancel;
                    _ipKeypad.Owner = Application.Current.MainWindow;
                }

                _ipKeypad.HeaderMsg = msgHeader;
                _ipKeypad.Input = value;
                // Reset so that only an Enter accepted by OnIPAddressEnter counts; a rejected
                // entry and a cancel both leave it false.
                _ipKeypad.Tag = false;

                // With the delete hint, the localized text is shown and the height is fixed at
                // 455. Without it, the hint is cleared and hidden, and the height is 52% of the
                // main window.
                if (isShowDeleteIP)
                {
                    _ipKeypad.Msg_Box.Text = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/EnterEmptyFieldToDeleteIP").InnerText;
                    _ipKeypad.Msg_Box_Border.Visibility = System.Windows.Visibility.Visible;
                    _ipKeypad.Height = 455;

                }
                else
                {
                    _ipKeypad.Msg_Box.Text = String.Empty;
                    _ipKeypad.Msg_Box_Border.Visibility = Visibility.Collapsed;
                    _ipKeypad.Height = Application.Current.MainWindow.Height * 0.52;
                }

                // check the dialog response
                if (_ipKeypad.ShowDialog().HasValue && (bool)_ipKeypad.Tag)
                {
                    // Input is read with as, so a non-string Input gives null, which is handled
                    // like an empty entry.
                    string str = _ipKeypad.Input as string;

                    // An empty entry, "." or "0" gives 0.0.0.0, which means the local IP address
                    // is to be used for any subnet.
                    if (String.IsNullOrEmpty(str) || str == "." || str == "0")
                    {
                        result = new IPAddress(0);
                    }
                    else
                    {
                        // Parse throws FormatException on text it cannot read; the catch below
                        // handles it and leaves result null.
                        result = IPAddress.Parse(str);
                    }                        
                }
                else
                {
                    // On cancel or a rejected entry, the original value is parsed again, so the
                    // caller gets back the address it started with, or null if that value is not
                    // an address.
                    result = IPAddress.Parse(value);
                }
            }
            catch (FormatException)
            {
                //no logging for this
            }
            catch (Exception ex)
            {
                // Other failures are logged and also give null; an example is the
                // ArgumentNullException that IPAddress.Parse throws for a null value.
                LogManager.LogException("DisplayIPAddressKeyPad FAILED: " + ex.Message.ToString(), ex);
            }
            finally
            {
                // Clearing the field means no IP keypad outlives the call.
                _ipKeypad = null;
            }

            return result;
        }

        /// <summary>
        /// Show an IP address keypad on top of the page
        /// </summary>
        /// <param name="msgHeader">keypad header string</param>
        /// <param name="value">string containing the IP address</param>
        /// <param name="isShowDeleteIP">true to show button to delete IP Address</param>
        /// <returns>IP Address in IPAddress class</returns>
        public IPAddress DisplayIPAddressKeyPad(string msgHeader, string value, bool isShowDeleteIP, ref bool useLocal)
        {
            IPAddress result = new IPAddress(0);
            try
            {
                if (_ipKeypad == null)
                {
                    _ipKeypad = new IP_Numerical_Input();
                    _ipKeypad.Enter += OnIPAddressEnter;
                    _ipKeypad.Cancel += OnIPKeypadCancel;
                    _ipKeypad.Owner = Application.Current.MainWindow;
                }

                _ipKeypad.HeaderMsg = msgHeader;
                _ipKeypad.Input = value;
                _ipKeypad.Tag = false;

                // The hint and height are handled as in the three-argument overload.
                if (isShowDeleteIP)
                {
                    _ipKeypad.Msg_Box.Text = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/EnterEmptyFieldToDeleteIP").InnerText;
                    _ipKeypad.Msg_Box_Border.Visibility = System.Windows.Visibility.Visible;
                    _ipKeypad.Height = 455;

                }
                else
                {
                    _ipKeypad.Msg_Box.Text = String.Empty;
                    _ipKeypad.Msg_Box_Border.Visibility = Visibility.Collapsed;
                    _ipKeypad.Height = Application.Current.MainWindow.Height * 0.52;
                }

                // check the dialog response
                if (_ipKeypad.ShowDialog().HasValue && (bool)_ipKeypad.Tag)
                {
                    // A non-string Input becomes null here and counts as an empty entry.
                    string str = _ipKeypad.Input as string;

                    // An empty entry, "." or "0" gives 0.0.0.0; "." or "0" means the local IP address
                    // is to be used for any subnet.
                    if (String.IsNullOrEmpty(str) || str == "." || str == "0")
                    {
                        if (str == "." || str == "0")
                            useLocal = true;
                        result = new IPAddress(0);
                    }
                    else
                    {
                        // If Parse throws, useLocal is not updated because the next line never
                        // runs, and the caller receives 0.0.0.0.
                        result = IPAddress.Parse(str);
                        useLocal = false;
                    }
                }
                else
                {
                    // keep the address already in use unless it is the local IP marker
                    if (value != UseLocalIP)
                        result = IPAddress.Parse(value);
                }
            }
            catch (FormatException)
            {
                //no logging for this
            }
            catch (Exception ex)
            {
                LogManager.LogException("DisplayIPAddressKeyPad FAILED: " + ex.Message.ToString(), ex);
            }
            finally
            {
                // Cleared so that the next call builds a new IP keypad.
                _ipKeypad = null;
            }

            return result;
        }

        #endregion        

        #endregion

        #region Private fields
        private static readonly object syncLock = new object();
        private static readonly string UseLocalIP = "Use Local IP";
        private static readonly string MENU_RX_PORT_DEFAULT = "NA";
        /// <summary>
        /// Text form of the same 1000 held in FRAME_TX_PORT_DEFAULT.
        /// </summary>
        private static readonly string MENU_TX_PORT_DEFAULT = (1000).ToString();
        /// <summary>
        /// Text form of the same 65536 held in FRAME_PORT_HIGH.
        /// </summary>
        private static readonly string MENU_PORT_HIGH = (65536).ToString();
        private static readonly uint FRAME_TX_PORT_DEFAULT = (1000);
        /// <summary>
        /// Used as the port keypad's KnobMax, as the three-argument DisplayKeyPad's result on
        /// cancel, and plus one (65537) as its result for an unparsable entry.
        /// </summary>
        private static readonly uint FRAME_PORT_HIGH = (65536);
        #endregion
        #region Private member variables

        static readonly object padlock = new object();
        #endregion
    }
}
