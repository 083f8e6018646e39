/*
 * Exposes each numbered slot's receive IP, receive port, transmit IP and transmit port as bindable
 * properties of the ModIPControlVM view model. Every setter follows one sequence: return early
 * when the new value equals the stored field, store it, pass the slot number and value to the
 * matching helper (SetIP, SetRxPort, SetTxIP or SetTxPort), then raise OnPropertyChanged with the
 * property's own name. The port getters show a per-direction default in place of a stored
 * MENU_PORT_HIGH. The receive IP getters build their text through GetIPDisplay together with the
 * slot's local field, and the transmit IP getters return the stored IPAddress unchanged.
 */
using System;
using System.Net;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIPControlVM : MMS_Master.Pages.PageModelBase
    {
        #region RX IP
        /// <summary>
        /// Receive address of slot 29 as a string. Three things are copied by hand in this property
        /// and must be edited together: the backing field, the slot literal 29 given to SetIP, and
        /// the name "RxIPSlot29" raised afterwards. If one of them is left out of step, the helper
        /// or the binding works on the wrong slot.
        /// </summary>
        public string RxIPSlot29
        {
            get
            {
                // The text the view reads comes from GetIPDisplay, which gets both the stored
                // receive string and _LocalSlot29. What is shown can therefore differ from what
                // was last assigned, and the setter below compares against the raw field, not
                // against this displayed text.
                return GetIPDisplay(_RxIPSlot29, _LocalSlot29);
            }
            set
            {
                // String Equals compares content, so assigning the text already stored does
                // nothing: SetIP is not called and no notification is raised. The incoming value
                // must be non-null, because Equals is called on it.
                if (value.Equals(_RxIPSlot29)) return;
                // The field is written before SetIP runs, so anything that reads _RxIPSlot29
                // during that call already sees the new string.
                _RxIPSlot29 = value;
                SetIP(29, value);
                // This is raised last, after SetIP has returned, so a bound view re-reads the
                // getter and its GetIPDisplay result after the helper's work. If SetIP throws, the
                // field already holds the new value but no notification is raised.
                OnPropertyChanged("RxIPSlot29");
            }
        }

        /// <summary>
        /// Slot 30 repeats the slot 29 scheme. Its display pairs _RxIPSlot30 with _LocalSlot30, and
        /// its writes go to SetIP with index 30.
        /// </summary>
        public string RxIPSlot30
        {
            get
            {
                return GetIPDisplay(_RxIPSlot30, _LocalSlot30);
            }
            set
            {
                if (value.Equals(_RxIPSlot30)) return;
                _RxIPSlot30 = value;
                SetIP(30, value);
                OnPropertyChanged("RxIPSlot30");
            }
        }

        /// <summary>
        /// Slot 31 is the last receive-address property in this region. It pairs _RxIPSlot31 with
        /// _LocalSlot31 for display.
        /// </summary>
        public string RxIPSlot31
        {
            get
            {
                return GetIPDisplay(_RxIPSlot31, _LocalSlot31);
            }
            set
            {
                // Example: the field holds "A" and the view assigns "B". The field becomes "B",
                // SetIP(31, "B") runs once, and RxIPSlot31 is announced. Assigning "B" again stops
                // here.
                if (value.Equals(_RxIPSlot31)) return;
                _RxIPSlot31 = value;
                SetIP(31, value);
                OnPropertyChanged("RxIPSlot31");
            }
        }
        #endregion
        #region RX PORT
        /// <summary>
        /// Receive port of slot 0, kept as a string with no parsing or range check in this
        /// property. Slots 0 through 31 follow, each with its own backing field and its own index
        /// for SetRxPort.
        /// </summary>
        public string RxPortSlot0
        {
            // A stored MENU_PORT_HIGH is never shown as such. When the field's content equals it,
            // the view reads MENU_RX_PORT_DEFAULT, while the field itself keeps MENU_PORT_HIGH.
            get { return _RxPortSlot0 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot0; }
            set
            {
                // This check uses the raw field, not the substituted display. Suppose the field
                // holds MENU_PORT_HIGH and the user enters MENU_RX_PORT_DEFAULT, which is the text
                // they already see. Whenever the two constants differ, the check fails, the field
                // is overwritten, and SetRxPort(0, ...) is still called.
                if (value.Equals(_RxPortSlot0)) return;
                _RxPortSlot0 = value;
                // The string goes to SetRxPort exactly as entered, together with slot index 0.
                SetRxPort(0, value);
                // The name raised must equal the property name for a binding keyed by that name to
                // refresh. A renamed property needs this literal changed too.
                OnPropertyChanged("RxPortSlot0");
            }
        }

        /// <summary>
        /// Slot 1 uses the same substitution and change check as slot 0, with index 1 passed to
        /// SetRxPort.
        /// </summary>
        public string RxPortSlot1
        {
            get { return _RxPortSlot1 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot1; }
            set
            {
                if (value.Equals(_RxPortSlot1)) return;
                _RxPortSlot1 = value;
                SetRxPort(1, value);
                OnPropertyChanged("RxPortSlot1");
            }
        }

        /// <summary>
        /// Each receive-port property owns a separate field. Nothing in these properties keeps
        /// slots consistent with one another, so two slots can hold the same port string.
        /// </summary>
        public string RxPortSlot2
        {
            get { return _RxPortSlot2 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot2; }
            set
            {
                if (value.Equals(_RxPortSlot2)) return;
                _RxPortSlot2 = value;
                SetRxPort(2, value);
                OnPropertyChanged("RxPortSlot2");
            }
        }

        public string RxPortSlot3
        {
            get { return _RxPortSlot3 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot3; }
            set
            {
                // A value is written only when it differs from the stored field, so typing the
                // same text twice in a row calls SetRxPort once.
                if (value.Equals(_RxPortSlot3)) return;
                _RxPortSlot3 = value;
                SetRxPort(3, value);
                OnPropertyChanged("RxPortSlot3");
            }
        }

        public string RxPortSlot4
        {
            get { return _RxPortSlot4 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot4; }
            set
            {
                if (value.Equals(_RxPortSlot4)) return;
                _RxPortSlot4 = value;
                // If SetRxPort throws for slot 4, _RxPortSlot4 already holds the new string and
                // RxPortSlot4 is not announced. The view keeps its old text until it re-reads the
                // property.
                SetRxPort(4, value);
                OnPropertyChanged("RxPortSlot4");
            }
        }

        /// <summary>
        /// Slot 5 sends its writes through SetRxPort(5, value). The index literal, the field and
        /// the notification name are repeated in each property rather than computed.
        /// </summary>
        public string RxPortSlot5
        {
            get { return _RxPortSlot5 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot5; }
            set
            {
                if (value.Equals(_RxPortSlot5)) return;
                _RxPortSlot5 = value;
                SetRxPort(5, value);
                OnPropertyChanged("RxPortSlot5");
            }
        }

        public string RxPortSlot6
        {
            get { return _RxPortSlot6 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot6; }
            set
            {
                if (value.Equals(_RxPortSlot6)) return;
                _RxPortSlot6 = value;
                SetRxPort(6, value);
                OnPropertyChanged("RxPortSlot6");
            }
        }

        public string RxPortSlot7
        {
            get { return _RxPortSlot7 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot7; }
            set
            {
                if (value.Equals(_RxPortSlot7)) return;
                _RxPortSlot7 = value;
                SetRxPort(7, value);
                OnPropertyChanged("RxPortSlot7");
            }
        }

        /// <summary>
        /// Example for slot 8: the field holds "A" and the new value is "B". The result is field
        /// "B", one SetRxPort(8, "B") call and one RxPortSlot8 notification.
        /// </summary>
        public string RxPortSlot8
        {
            get { return _RxPortSlot8 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot8; }
            set
            {
                if (value.Equals(_RxPortSlot8)) return;
                _RxPortSlot8 = value;
                SetRxPort(8, value);
                OnPropertyChanged("RxPortSlot8");
            }
        }

        public string RxPortSlot9
        {
            get { return _RxPortSlot9 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot9; }
            set
            {
                if (value.Equals(_RxPortSlot9)) return;
                _RxPortSlot9 = value;
                SetRxPort(9, value);
                OnPropertyChanged("RxPortSlot9");
            }
        }

        public string RxPortSlot10
        {
            get { return _RxPortSlot10 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot10; }
            set
            {
                if (value.Equals(_RxPortSlot10)) return;
                _RxPortSlot10 = value;
                SetRxPort(10, value);
                OnPropertyChanged("RxPortSlot10");
            }
        }

        public string RxPortSlot11
        {
            get { return _RxPortSlot11 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot11; }
            set
            {
                if (value.Equals(_RxPortSlot11)) return;
                _RxPortSlot11 = value;
                SetRxPort(11, value);
                OnPropertyChanged("RxPortSlot11");
            }
        }

        public string RxPortSlot12
        {
            // The string == operator compares content. A null field is therefore unequal to
            // MENU_PORT_HIGH unless that constant is itself null, and the getter returns the null
            // unchanged.
            get { return _RxPortSlot12 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot12; }
            set
            {
                if (value.Equals(_RxPortSlot12)) return;
                _RxPortSlot12 = value;
                SetRxPort(12, value);
                OnPropertyChanged("RxPortSlot12");
            }
        }

        public string RxPortSlot13
        {
            get { return _RxPortSlot13 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot13; }
            set
            {
                if (value.Equals(_RxPortSlot13)) return;
                _RxPortSlot13 = value;
                SetRxPort(13, value);
                OnPropertyChanged("RxPortSlot13");
            }
        }

        public string RxPortSlot14
        {
            get { return _RxPortSlot14 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot14; }
            set
            {
                if (value.Equals(_RxPortSlot14)) return;
                _RxPortSlot14 = value;
                SetRxPort(14, value);
                OnPropertyChanged("RxPortSlot14");
            }
        }

        public string RxPortSlot15
        {
            get { return _RxPortSlot15 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot15; }
            set
            {
                if (value.Equals(_RxPortSlot15)) return;
                _RxPortSlot15 = value;
                SetRxPort(15, value);
                OnPropertyChanged("RxPortSlot15");
            }
        }

        /// <summary>
        /// Slots 16 to 31 continue the receive-port run. Only the field, the index and the
        /// notification name change from one property to the next.
        /// </summary>
        public string RxPortSlot16
        {
            get { return _RxPortSlot16 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot16; }
            set
            {
                if (value.Equals(_RxPortSlot16)) return;
                _RxPortSlot16 = value;
                SetRxPort(16, value);
                OnPropertyChanged("RxPortSlot16");
            }
        }

        public string RxPortSlot17
        {
            get { return _RxPortSlot17 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot17; }
            set
            {
                if (value.Equals(_RxPortSlot17)) return;
                _RxPortSlot17 = value;
                SetRxPort(17, value);
                OnPropertyChanged("RxPortSlot17");
            }
        }

        public string RxPortSlot18
        {
            get { return _RxPortSlot18 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot18; }
            set
            {
                if (value.Equals(_RxPortSlot18)) return;
                _RxPortSlot18 = value;
                SetRxPort(18, value);
                OnPropertyChanged("RxPortSlot18");
            }
        }

        public string RxPortSlot19
        {
            get { return _RxPortSlot19 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot19; }
            set
            {
                if (value.Equals(_RxPortSlot19)) return;
                _RxPortSlot19 = value;
                SetRxPort(19, value);
                OnPropertyChanged("RxPortSlot19");
            }
        }

        public string RxPortSlot20
        {
            get { return _RxPortSlot20 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot20; }
            set
            {
                if (value.Equals(_RxPortSlot20)) return;
                _RxPortSlot20 = value;
                // Index 20 must match this property's slot, or SetRxPort would receive slot 20's
                // port for a different slot.
                SetRxPort(20, value);
                OnPropertyChanged("RxPortSlot20");
            }
        }

        public string RxPortSlot21
        {
            get { return _RxPortSlot21 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot21; }
            set
            {
                if (value.Equals(_RxPortSlot21)) return;
                _RxPortSlot21 = value;
                SetRxPort(21, value);
                OnPropertyChanged("RxPortSlot21");
            }
        }

        public string RxPortSlot22
        {
            get { return _RxPortSlot22 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot22; }
            set
            {
                if (value.Equals(_RxPortSlot22)) return;
                _RxPortSlot22 = value;
                SetRxPort(22, value);
                OnPropertyChanged("RxPortSlot22");
            }
        }

        public string RxPortSlot23
        {
            get { return _RxPortSlot23 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot23; }
            set
            {
                if (value.Equals(_RxPortSlot23)) return;
                _RxPortSlot23 = value;
                SetRxPort(23, value);
                OnPropertyChanged("RxPortSlot23");
            }
        }

        /// <summary>
        /// For slot 24, a stored MENU_PORT_HIGH again reads back as MENU_RX_PORT_DEFAULT, never as
        /// the marker itself.
        /// </summary>
        public string RxPortSlot24
        {
            get { return _RxPortSlot24 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot24; }
            set
            {
                if (value.Equals(_RxPortSlot24)) return;
                _RxPortSlot24 = value;
                SetRxPort(24, value);
                OnPropertyChanged("RxPortSlot24");
            }
        }

        public string RxPortSlot25
        {
            get { return _RxPortSlot25 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot25; }
            set
            {
                if (value.Equals(_RxPortSlot25)) return;
                _RxPortSlot25 = value;
                SetRxPort(25, value);
                OnPropertyChanged("RxPortSlot25");
            }
        }

        public string RxPortSlot26
        {
            get { return _RxPortSlot26 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot26; }
            set
            {
                if (value.Equals(_RxPortSlot26)) return;
                _RxPortSlot26 = value;
                SetRxPort(26, value);
                OnPropertyChanged("RxPortSlot26");
            }
        }

        public string RxPortSlot27
        {
            get { return _RxPortSlot27 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot27; }
            set
            {
                if (value.Equals(_RxPortSlot27)) return;
                _RxPortSlot27 = value;
                SetRxPort(27, value);
                OnPropertyChanged("RxPortSlot27");
            }
        }

        /// <summary>
        /// Slot 28 follows the same early return, store, helper call and notification order as
        /// every other receive-port slot.
        /// </summary>
        public string RxPortSlot28
        {
            get { return _RxPortSlot28 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot28; }
            set
            {
                if (value.Equals(_RxPortSlot28)) return;
                _RxPortSlot28 = value;
                SetRxPort(28, value);
                OnPropertyChanged("RxPortSlot28");
            }
        }

        public string RxPortSlot29
        {
            get { return _RxPortSlot29 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot29; }
            set
            {
                if (value.Equals(_RxPortSlot29)) return;
                _RxPortSlot29 = value;
                SetRxPort(29, value);
                OnPropertyChanged("RxPortSlot29");
            }
        }

        public string RxPortSlot30
        {
            get { return _RxPortSlot30 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot30; }
            set
            {
                if (value.Equals(_RxPortSlot30)) return;
                _RxPortSlot30 = value;
                SetRxPort(30, value);
                OnPropertyChanged("RxPortSlot30");
            }
        }

        /// <summary>
        /// Slot 31 closes the receive-port run. Its index matches the highest receive-IP slot
        /// above.
        /// </summary>
        public string RxPortSlot31
        {
            get { return _RxPortSlot31 == MENU_PORT_HIGH ? MENU_RX_PORT_DEFAULT : _RxPortSlot31; }
            set
            {
                if (value.Equals(_RxPortSlot31)) return;
                _RxPortSlot31 = value;
                SetRxPort(31, value);
                OnPropertyChanged("RxPortSlot31");
            }
        }


        #endregion
        #region TX IP
        /// <summary>
        /// Transmit address of slot 0, held as an IPAddress rather than a string. Unlike the
        /// receive side, the getter returns the stored object with no display substitution.
        /// </summary>
        public IPAddress TxIPSlot0
        {
            get { return _TxIPSlot0; }
            set
            {
                // IPAddress.Equals compares the address value, so assigning a new instance with
                // the same address returns early. A null value cannot be passed, because Equals is
                // called on it.
                if (value.Equals(_TxIPSlot0)) return;
                _TxIPSlot0 = value;
                // The IPAddress goes to SetTxIP as it is, with slot index 0. No text conversion
                // happens in this property.
                SetTxIP(0, value);
                // This is raised after SetTxIP, so a bound view re-reads the address once the
                // helper has run.
                OnPropertyChanged("TxIPSlot0");
            }
        }

        public IPAddress TxIPSlot1
        {
            get { return _TxIPSlot1; }
            set
            {
                if (value.Equals(_TxIPSlot1)) return;
                _TxIPSlot1 = value;
                SetTxIP(1, value);
                OnPropertyChanged("TxIPSlot1");
            }
        }

        public IPAddress TxIPSlot2
        {
            get { return _TxIPSlot2; }
            set
            {
                if (value.Equals(_TxIPSlot2)) return;
                _TxIPSlot2 = value;
                SetTxIP(2, value);
                OnPropertyChanged("TxIPSlot2");
            }
        }

        public IPAddress TxIPSlot3
        {
            get { return _TxIPSlot3; }
            set
            {
                if (value.Equals(_TxIPSlot3)) return;
                _TxIPSlot3 = value;
                SetTxIP(3, value);
                OnPropertyChanged("TxIPSlot3");
            }
        }

        public IPAddress TxIPSlot4
        {
            get { return _TxIPSlot4; }
            set
            {
                if (value.Equals(_TxIPSlot4)) return;
                _TxIPSlot4 = value;
                SetTxIP(4, value);
                OnPropertyChanged("TxIPSlot4");
            }
        }

        public IPAddress TxIPSlot5
        {
            get { return _TxIPSlot5; }
            set
            {
                if (value.Equals(_TxIPSlot5)) return;
                _TxIPSlot5 = value;
                SetTxIP(5, value);
                OnPropertyChanged("TxIPSlot5");
            }
        }

        public IPAddress TxIPSlot6
        {
            get { return _TxIPSlot6; }
            set
            {
                if (value.Equals(_TxIPSlot6)) return;
                _TxIPSlot6 = value;
                SetTxIP(6, value);
                OnPropertyChanged("TxIPSlot6");
            }
        }

        /// <summary>
        /// Slot 7 keeps its own _TxIPSlot7 field. Changing one transmit slot never touches another
        /// slot's field here.
        /// </summary>
        public IPAddress TxIPSlot7
        {
            get { return _TxIPSlot7; }
            set
            {
                if (value.Equals(_TxIPSlot7)) return;
                _TxIPSlot7 = value;
                SetTxIP(7, value);
                OnPropertyChanged("TxIPSlot7");
            }
        }

        public IPAddress TxIPSlot8
        {
            get { return _TxIPSlot8; }
            set
            {
                if (value.Equals(_TxIPSlot8)) return;
                _TxIPSlot8 = value;
                SetTxIP(8, value);
                OnPropertyChanged("TxIPSlot8");
            }
        }

        public IPAddress TxIPSlot9
        {
            get { return _TxIPSlot9; }
            set
            {
                if (value.Equals(_TxIPSlot9)) return;
                _TxIPSlot9 = value;
                SetTxIP(9, value);
                OnPropertyChanged("TxIPSlot9");
            }
        }

        public IPAddress TxIPSlot10
        {
            get { return _TxIPSlot10; }
            set
            {
                if (value.Equals(_TxIPSlot10)) return;
                _TxIPSlot10 = value;
                SetTxIP(10, value);
                OnPropertyChanged("TxIPSlot10");
            }
        }

        public IPAddress TxIPSlot11
        {
            get { return _TxIPSlot11; }
            set
            {
                if (value.Equals(_TxIPSlot11)) return;
                _TxIPSlot11 = value;
                SetTxIP(11, value);
                OnPropertyChanged("TxIPSlot11");
            }
        }

        public IPAddress TxIPSlot12
        {
            get { return _TxIPSlot12; }
            set
            {
                if (value.Equals(_TxIPSlot12)) return;
                _TxIPSlot12 = value;
                SetTxIP(12, value);
                OnPropertyChanged("TxIPSlot12");
            }
        }

        /// <summary>
        /// Example for slot 13: an address equal to the one stored changes nothing. Any other
        /// address replaces _TxIPSlot13 and calls SetTxIP(13, value) once.
        /// </summary>
        public IPAddress TxIPSlot13
        {
            get { return _TxIPSlot13; }
            set
            {
                if (value.Equals(_TxIPSlot13)) return;
                _TxIPSlot13 = value;
                SetTxIP(13, value);
                OnPropertyChanged("TxIPSlot13");
            }
        }

        public IPAddress TxIPSlot14
        {
            get { return _TxIPSlot14; }
            set
            {
                if (value.Equals(_TxIPSlot14)) return;
                _TxIPSlot14 = value;
                SetTxIP(14, value);
                OnPropertyChanged("TxIPSlot14");
            }
        }

        public IPAddress TxIPSlot15
        {
            get { return _TxIPSlot15; }
            set
            {
                if (value.Equals(_TxIPSlot15)) return;
                _TxIPSlot15 = value;
                SetTxIP(15, value);
                OnPropertyChanged("TxIPSlot15");
            }
        }

        public IPAddress TxIPSlot16
        {
            get { return _TxIPSlot16; }
            set
            {
                if (value.Equals(_TxIPSlot16)) return;
                _TxIPSlot16 = value;
                SetTxIP(16, value);
                OnPropertyChanged("TxIPSlot16");
            }
        }

        public IPAddress TxIPSlot17
        {
            get { return _TxIPSlot17; }
            set
            {
                if (value.Equals(_TxIPSlot17)) return;
                _TxIPSlot17 = value;
                SetTxIP(17, value);
                OnPropertyChanged("TxIPSlot17");
            }
        }

        public IPAddress TxIPSlot18
        {
            get { return _TxIPSlot18; }
            set
            {
                if (value.Equals(_TxIPSlot18)) return;
                _TxIPSlot18 = value;
                SetTxIP(18, value);
                OnPropertyChanged("TxIPSlot18");
            }
        }

        public IPAddress TxIPSlot19
        {
            get { return _TxIPSlot19; }
            set
            {
                if (value.Equals(_TxIPSlot19)) return;
                _TxIPSlot19 = value;
                SetTxIP(19, value);
                OnPropertyChanged("TxIPSlot19");
            }
        }

        /// <summary>
        /// Transmit-address slots run from 0 to 31, the same range as the receive ports.
        /// </summary>
        public IPAddress TxIPSlot20
        {
            get { return _TxIPSlot20; }
            set
            {
                if (value.Equals(_TxIPSlot20)) return;
                _TxIPSlot20 = value;
                SetTxIP(20, value);
                OnPropertyChanged("TxIPSlot20");
            }
        }

        public IPAddress TxIPSlot21
        {
            get { return _TxIPSlot21; }
            set
            {
                if (value.Equals(_TxIPSlot21)) return;
                _TxIPSlot21 = value;
                SetTxIP(21, value);
                OnPropertyChanged("TxIPSlot21");
            }
        }

        public IPAddress TxIPSlot22
        {
            get { return _TxIPSlot22; }
            set
            {
                if (value.Equals(_TxIPSlot22)) return;
                _TxIPSlot22 = value;
                SetTxIP(22, value);
                OnPropertyChanged("TxIPSlot22");
            }
        }

        public IPAddress TxIPSlot23
        {
            get { return _TxIPSlot23; }
            set
            {
                if (value.Equals(_TxIPSlot23)) return;
                _TxIPSlot23 = value;
                SetTxIP(23, value);
                OnPropertyChanged("TxIPSlot23");
            }
        }

        public IPAddress TxIPSlot24
        {
            get { return _TxIPSlot24; }
            set
            {
                if (value.Equals(_TxIPSlot24)) return;
                _TxIPSlot24 = value;
                SetTxIP(24, value);
                OnPropertyChanged("TxIPSlot24");
            }
        }

        public IPAddress TxIPSlot25
        {
            get { return _TxIPSlot25; }
            set
            {
                if (value.Equals(_TxIPSlot25)) return;
                _TxIPSlot25 = value;
                SetTxIP(25, value);
                OnPropertyChanged("TxIPSlot25");
            }
        }

        /// <summary>
        /// Slot 26 follows the same early return, store, helper call and notification order as the
        /// other transmit-address slots.
        /// </summary>
        public IPAddress TxIPSlot26
        {
            get { return _TxIPSlot26; }
            set
            {
                if (value.Equals(_TxIPSlot26)) return;
                _TxIPSlot26 = value;
                SetTxIP(26, value);
                OnPropertyChanged("TxIPSlot26");
            }
        }

        public IPAddress TxIPSlot27
        {
            get { return _TxIPSlot27; }
            set
            {
                if (value.Equals(_TxIPSlot27)) return;
                _TxIPSlot27 = value;
                SetTxIP(27, value);
                OnPropertyChanged("TxIPSlot27");
            }
        }

        public IPAddress TxIPSlot28
        {
            get { return _TxIPSlot28; }
            set
            {
                if (value.Equals(_TxIPSlot28)) return;
                _TxIPSlot28 = value;
                SetTxIP(28, value);
                OnPropertyChanged("TxIPSlot28");
            }
        }

        public IPAddress TxIPSlot29
        {
            get { return _TxIPSlot29; }
            set
            {
                if (value.Equals(_TxIPSlot29)) return;
                _TxIPSlot29 = value;
                SetTxIP(29, value);
                OnPropertyChanged("TxIPSlot29");
            }
        }

        public IPAddress TxIPSlot30
        {
            get { return _TxIPSlot30; }
            set
            {
                if (value.Equals(_TxIPSlot30)) return;
                _TxIPSlot30 = value;
                SetTxIP(30, value);
                OnPropertyChanged("TxIPSlot30");
            }
        }

        /// <summary>
        /// Slot 31 is the last transmit-address property. Its index 31 must stay aligned with the
        /// field and the raised name.
        /// </summary>
        public IPAddress TxIPSlot31
        {
            get { return _TxIPSlot31; }
            set
            {
                if (value.Equals(_TxIPSlot31)) return;
                _TxIPSlot31 = value;
                SetTxIP(31, value);
                OnPropertyChanged("TxIPSlot31");
            }
        }
        #endregion
        #region TX PORT
        /// <summary>
        /// Transmit port of slot 0. It uses the same MENU_PORT_HIGH substitution as the receive
        /// ports but shows MENU_TX_PORT_DEFAULT, so the two directions can display different
        /// defaults for the same stored marker.
        /// </summary>
        public string TxPortSlot0
        {
            get { return _TxPortSlot0 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot0; }
            set
            {
                // The comparison again uses the raw field. When the field holds MENU_PORT_HIGH and
                // the user enters MENU_TX_PORT_DEFAULT, SetTxPort(0, ...) still runs whenever the
                // two constants differ.
                if (value.Equals(_TxPortSlot0)) return;
                _TxPortSlot0 = value;
                // The port string goes to SetTxPort unparsed, together with index 0.
                SetTxPort(0, value);
                OnPropertyChanged("TxPortSlot0");
            }
        }

        public string TxPortSlot1
        {
            get { return _TxPortSlot1 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot1; }
            set
            {
                if (value.Equals(_TxPortSlot1)) return;
                _TxPortSlot1 = value;
                SetTxPort(1, value);
                OnPropertyChanged("TxPortSlot1");
            }
        }

        public string TxPortSlot2
        {
            get { return _TxPortSlot2 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot2; }
            set
            {
                if (value.Equals(_TxPortSlot2)) return;
                _TxPortSlot2 = value;
                SetTxPort(2, value);
                OnPropertyChanged("TxPortSlot2");
            }
        }

        public string TxPortSlot3
        {
            get { return _TxPortSlot3 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot3; }
            set
            {
                if (value.Equals(_TxPortSlot3)) return;
                _TxPortSlot3 = value;
                SetTxPort(3, value);
                OnPropertyChanged("TxPortSlot3");
            }
        }

        public string TxPortSlot4
        {
            get { return _TxPortSlot4 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot4; }
            set
            {
                if (value.Equals(_TxPortSlot4)) return;
                _TxPortSlot4 = value;
                SetTxPort(4, value);
                OnPropertyChanged("TxPortSlot4");
            }
        }

        public string TxPortSlot5
        {
            get { return _TxPortSlot5 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot5; }
            set
            {
                if (value.Equals(_TxPortSlot5)) return;
                _TxPortSlot5 = value;
                SetTxPort(5, value);
                OnPropertyChanged("TxPortSlot5");
            }
        }

        /// <summary>
        /// Slot 6 repeats the slot 0 pattern with its own field and with index 6 passed to
        /// SetTxPort.
        /// </summary>
        public string TxPortSlot6
        {
            get { return _TxPortSlot6 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot6; }
            set
            {
                if (value.Equals(_TxPortSlot6)) return;
                _TxPortSlot6 = value;
                SetTxPort(6, value);
                OnPropertyChanged("TxPortSlot6");
            }
        }

        public string TxPortSlot7
        {
            get { return _TxPortSlot7 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot7; }
            set
            {
                if (value.Equals(_TxPortSlot7)) return;
                _TxPortSlot7 = value;
                SetTxPort(7, value);
                OnPropertyChanged("TxPortSlot7");
            }
        }

        public string TxPortSlot8
        {
            get { return _TxPortSlot8 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot8; }
            set
            {
                if (value.Equals(_TxPortSlot8)) return;
                _TxPortSlot8 = value;
                SetTxPort(8, value);
                OnPropertyChanged("TxPortSlot8");
            }
        }

        public string TxPortSlot9
        {
            get { return _TxPortSlot9 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot9; }
            set
            {
                if (value.Equals(_TxPortSlot9)) return;
                _TxPortSlot9 = value;
                SetTxPort(9, value);
                OnPropertyChanged("TxPortSlot9");
            }
        }

        public string TxPortSlot10
        {
            get { return _TxPortSlot10 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot10; }
            set
            {
                if (value.Equals(_TxPortSlot10)) return;
                _TxPortSlot10 = value;
                SetTxPort(10, value);
                OnPropertyChanged("TxPortSlot10");
            }
        }

        /// <summary>
        /// Example for slot 11: the field holds "A" and the new value is "B". The field becomes
        /// "B", SetTxPort(11, "B") is called, and TxPortSlot11 is announced. A repeated "B" returns
        /// early.
        /// </summary>
        public string TxPortSlot11
        {
            get { return _TxPortSlot11 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot11; }
            set
            {
                if (value.Equals(_TxPortSlot11)) return;
                _TxPortSlot11 = value;
                SetTxPort(11, value);
                OnPropertyChanged("TxPortSlot11");
            }
        }

        public string TxPortSlot12
        {
            get { return _TxPortSlot12 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot12; }
            set
            {
                if (value.Equals(_TxPortSlot12)) return;
                _TxPortSlot12 = value;
                SetTxPort(12, value);
                OnPropertyChanged("TxPortSlot12");
            }
        }

        public string TxPortSlot13
        {
            get { return _TxPortSlot13 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot13; }
            set
            {
                if (value.Equals(_TxPortSlot13)) return;
                _TxPortSlot13 = value;
                SetTxPort(13, value);
                OnPropertyChanged("TxPortSlot13");
            }
        }

        public string TxPortSlot14
        {
            get { return _TxPortSlot14 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot14; }
            set
            {
                if (value.Equals(_TxPortSlot14)) return;
                _TxPortSlot14 = value;
                SetTxPort(14, value);
                OnPropertyChanged("TxPortSlot14");
            }
        }

        public string TxPortSlot15
        {
            get { return _TxPortSlot15 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot15; }
            set
            {
                if (value.Equals(_TxPortSlot15)) return;
                _TxPortSlot15 = value;
                SetTxPort(15, value);
                OnPropertyChanged("TxPortSlot15");
            }
        }

        /// <summary>
        /// If SetTxPort throws for slot 16, the new string stays in _TxPortSlot16 but TxPortSlot16
        /// is not announced.
        /// </summary>
        public string TxPortSlot16
        {
            get { return _TxPortSlot16 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot16; }
            set
            {
                if (value.Equals(_TxPortSlot16)) return;
                _TxPortSlot16 = value;
                SetTxPort(16, value);
                OnPropertyChanged("TxPortSlot16");
            }
        }

        public string TxPortSlot17
        {
            get { return _TxPortSlot17 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot17; }
            set
            {
                if (value.Equals(_TxPortSlot17)) return;
                _TxPortSlot17 = value;
                SetTxPort(17, value);
                OnPropertyChanged("TxPortSlot17");
            }
        }

        public string TxPortSlot18
        {
            get { return _TxPortSlot18 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot18; }
            set
            {
                if (value.Equals(_TxPortSlot18)) return;
                _TxPortSlot18 = value;
                SetTxPort(18, value);
                OnPropertyChanged("TxPortSlot18");
            }
        }

        public string TxPortSlot19
        {
            get { return _TxPortSlot19 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot19; }
            set
            {
                if (value.Equals(_TxPortSlot19)) return;
                _TxPortSlot19 = value;
                SetTxPort(19, value);
                OnPropertyChanged("TxPortSlot19");
            }
        }

        public string TxPortSlot20
        {
            get { return _TxPortSlot20 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot20; }
            set
            {
                if (value.Equals(_TxPortSlot20)) return;
                _TxPortSlot20 = value;
                SetTxPort(20, value);
                OnPropertyChanged("TxPortSlot20");
            }
        }

        /// <summary>
        /// Slot 21 is the highest transmit-port property here, so transmit-port indices run from 0
        /// to 21, while the receive-port and transmit-address groups run to 31.
        /// </summary>
        public string TxPortSlot21
        {
            get { return _TxPortSlot21 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot21; }
            set
            {
                if (value.Equals(_TxPortSlot21)) return;
                _TxPortSlot21 = value;
                // Index 21 is the last slot that reaches SetTxPort through these properties.
                SetTxPort(21, value);
                OnPropertyChanged("TxPortSlot21");
            }
        }
        #endregion
    }
}
