/*
 * Backs a page that sets the network addresses and ports of slots numbered 0 to 31, along with the
 * page's mode, auto flag and scroll state. The bindable properties raise a change notification
 * only when the new value differs from the stored one. The local and receive address setters turn
 * their input into a UInt32 and write it into the slot's entry in _modIPList1 or _modIPList2, and
 * port values go into the IsDesired field of _modIPList2 and _modIPList3. The transmit-port
 * command reads a slot's text, resolves it through GetNewPort, writes the result back, and calls
 * AutoCompleteTxPort when IsAuto is set. Restoring defaults asks for confirmation, then on a new
 * thread shows a message, broadcasts the defaults event, waits, and runs the three restore
 * routines before it clears the message.
 */
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows;
using CplClient;
using EMS.Interfaces;
using LogNut;
using MMS_Master.Localization;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class ModIPControlVM : PageModelBase
    {
        #region Properties

        /// <summary>
        /// Typed as Visibility rather than bool, so a binding can show or hide the mode chooser
        /// without a converter. Like the other simple properties here, the setter returns early on
        /// an equal value, so bound controls are not refreshed for a no-op assignment.
        /// </summary>
        public Visibility IsModeChooserVisible
        {
            get
            {
                return this.isModeChooserVisible;
            }
            set
            {
                if (this.isModeChooserVisible == value) return;
                this.isModeChooserVisible = value;
                OnPropertyChanged("IsModeChooserVisible");
            }
        }

        /// <summary>
        /// The early return uses exact double equality. Any change to the offset, however small,
        /// raises ScrollBoardsOffset, while assigning the same value again raises nothing.
        /// </summary>
        public double ScrollBoardsOffset
        {
            get
            {
                return this._scrollBoardsVertOffset;
            }
            set
            {
                if (this._scrollBoardsVertOffset == value) return;
                this._scrollBoardsVertOffset = value;
                OnPropertyChanged("ScrollBoardsOffset");
            }
        }

        /// <summary>
        /// ExecuteCmdTxPort reads this flag after it writes a slot's transmit port. While it is
        /// true, every port change made through that command goes on to AutoCompleteTxPort for the
        /// same slot.
        /// </summary>
        public bool IsAuto
        {
            get
            {
                return this._isAuto;
            }
            set
            {
                if (this._isAuto == value) return;
                this._isAuto = value;
                OnPropertyChanged("IsAuto");
            }
        }

        /// <summary>
        /// Replacing the collection is what the view observes here. Changes to items inside the
        /// collection are not reported through this property.
        /// </summary>
        public ObservableCollection<ModIOConfigModel> ModIOConfigModelList
        {
            get
            {
                return this._modIOConfigModelList;
            }
            set
            {
                try
                {
                    // ObservableCollection does not overload ==, so this is a reference check. A
                    // new collection with the same items still counts as a change and raises the
                    // notification.
                    if (this._modIOConfigModelList == value) return;
                    this._modIOConfigModelList = value;
                    OnPropertyChanged("ModIOConfigModelList");
                }
                catch (Exception ex)
                {
                    // An exception thrown by a PropertyChanged handler during the notification is
                    // logged here and not passed on to the code that assigned the list.
                    LogManager.LogException(ex);
                }
            }
        }

        /// <summary>
        /// The comparison is written value-first, but it keeps the same rule as the other setters:
        /// an equal value is ignored and raises nothing.
        /// </summary>
        public int ScrollGridHeight
        {
            get
            {
                return this._scrollGridHeight;
            }
            set
            {
                if (value == this._scrollGridHeight) return;
                this._scrollGridHeight = value;
                OnPropertyChanged("ScrollGridHeight");
            }
        }

        /// <summary>
        /// The four IsCheckedMode flags are independent fields. Setting one here does not clear the
        /// others, so any one-of-four rule has to come from the binding or from the code that sets
        /// them.
        /// </summary>
        public bool IsCheckedMode1
        {
            get
            {
                return _isCheckedMode1;
            }
            set
            {
                if (this._isCheckedMode1 == value) return;
                this._isCheckedMode1 = value;
                OnPropertyChanged("IsCheckedMode1");
            }
        }

        public bool IsCheckedMode2
        {
            get
            {
                return _isCheckedMode2;
            }
            set
            {
                if (this._isCheckedMode2 == value) return;
                this._isCheckedMode2 = value;
                OnPropertyChanged("IsCheckedMode2");
            }
        }

        public bool IsCheckedMode3
        {
            get
            {
                return _isCheckedMode3;
            }
            set
            {
                if (this._isCheckedMode3 == value) return;
                this._isCheckedMode3 = value;
                OnPropertyChanged("IsCheckedMode3");
            }
        }

        public bool IsCheckedMode4
        {
            get
            {
                return _isCheckedMode4;
            }
            set
            {
                if (this._isCheckedMode4 == value) return;
                this._isCheckedMode4 = value;
                OnPropertyChanged("IsCheckedMode4");
            }
        }

        /// <summary>
        /// String == in C# compares content, so assigning the same text from a different string
        /// instance does not raise BoardMode0. The eight BoardMode properties follow this pattern.
        /// </summary>
        public string BoardMode0
        {
            get
            {
                return this._mode0;
            }
            set
            {
                if (this._mode0 == value) return;
                this._mode0 = value;
                OnPropertyChanged("BoardMode0");
            }
        }

        public string BoardMode1
        {
            get
            {
                return this._mode1;
            }
            set
            {
                if (this._mode1 == value) return;
                this._mode1 = value;
                OnPropertyChanged("BoardMode1");
            }
        }

        public string BoardMode2
        {
            get
            {
                return this._mode2;
            }
            set
            {
                if (this._mode2 == value) return;
                this._mode2 = value;
                OnPropertyChanged("BoardMode2");
            }
        }

        public string BoardMode3
        {
            get
            {
                return this._mode3;
            }
            set
            {
                if (this._mode3 == value) return;
                this._mode3 = value;
                OnPropertyChanged("BoardMode3");
            }
        }

        public string BoardMode4
        {
            get
            {
                return this._mode4;
            }
            set
            {
                if (this._mode4 == value) return;
                this._mode4 = value;
                OnPropertyChanged("BoardMode4");
            }
        }

        public string BoardMode5
        {
            get
            {
                return this._mode5;
            }
            set
            {
                if (this._mode5 == value) return;
                this._mode5 = value;
                OnPropertyChanged("BoardMode5");
            }
        }

        public string BoardMode6
        {
            get
            {
                return this._mode6;
            }
            set
            {
                if (this._mode6 == value) return;
                this._mode6 = value;
                OnPropertyChanged("BoardMode6");
            }
        }

        public string BoardMode7
        {
            get
            {
                return this._mode7;
            }
            set
            {
                if (this._mode7 == value) return;
                this._mode7 = value;
                OnPropertyChanged("BoardMode7");
            }
        }

        #region Slots

        /// <summary>
        /// Local addresses are stored in _modIPList1, receive addresses and ports in _modIPList2,
        /// and transmit addresses and ports in _modIPList3. All three are indexed by slot.
        /// </summary>
        private void SetIPLocal(int index, System.Net.IPAddress ip)
        {
            UInt32 newVal = ConvertIPtoUint(ip);
            // The entry's LogicalDID property is assigned through the result of ElementAt, which
            // only compiles if the entry is a class. The write therefore changes the shared object
            // held in _modIPList1. An index past the end of the list makes ElementAt throw.
            _modIPList1.ElementAt(index).LogicalDID = newVal;
        }

        /// <summary>
        /// The "Use Local IP" string makes the slot receive on the local address held at index 0 of
        /// _modIPList1, not on this slot's own local entry. Any other text must parse as an IP
        /// address, or IPAddress.Parse throws.
        /// </summary>
        private void SetIP(int index, string ip)
        {
            // Starts at 0, but both branches below overwrite it before it is stored.
            UInt32 newVal = 0;
            if (ip == "Use Local IP")
            {
                // The copy is taken at the moment of the call. If LocalSlot0 changes later, a
                // receive slot that was set to use the local IP keeps the old number until its
                // receive text is set again.
                newVal = _modIPList1.ElementAt(0).LogicalDID; // Local ip is at 0 
            }
            else
            {
                var UIIP = System.Net.IPAddress.Parse(ip);
                newVal = ConvertIPtoUint(UIIP);
            }
            // The address goes into LogicalDID of the _modIPList2 entry, the same field name that
            // _modIPList1 and _modIPList3 use for their addresses.
            _modIPList2.ElementAt(index).LogicalDID = newVal;
        }

        /// <summary>
        /// Stores the receive port for a slot in the IsDesired field of the _modIPList2 entry. The
        /// menu default text, text that does not parse, or a value above FRAME_PORT_HIGH all store
        /// FRAME_PORT_HIGH. For example, "70000" is stored as FRAME_PORT_HIGH when that limit is
        /// lower.
        /// </summary>
        private void SetRxPort(int index, string port)
        {
            // Starting at FRAME_PORT_HIGH makes the menu default text store the marker value
            // without any parsing.
            uint newVal = FRAME_PORT_HIGH;
            if (port != MENU_RX_PORT_DEFAULT)
            {
                // uint.TryParse writes 0 into newVal when it fails, which overwrites the starting
                // value. That is why the marker is assigned again. For example, "abc", "" and "-1"
                // all fail to parse as uint and store FRAME_PORT_HIGH.
                if (!uint.TryParse(port, out newVal)) newVal = FRAME_PORT_HIGH;
                // newVal is a uint, so only the upper bound can apply.
                if (newVal < 0 || newVal > FRAME_PORT_HIGH) newVal = FRAME_PORT_HIGH;
            }
            _modIPList2.ElementAt(index).IsDesired = newVal;
        }

        /// <summary>
        /// Writes the transmit address for a slot into LogicalDID of the _modIPList3 entry. A null
        /// address stores 0 through ConvertIPtoUint.
        /// </summary>
        private void SetTxIP(int index, System.Net.IPAddress ip)
        {
            UInt32 newVal = ConvertIPtoUint(ip);
            _modIPList3.ElementAt(index).LogicalDID = newVal;
        }

        /// <summary>
        /// Uses the same rules as SetRxPort, including the check against the receive-menu default
        /// text, but writes to the _modIPList3 entry.
        /// </summary>
        private void SetTxPort(int index, string port)
        {
            uint newVal = FRAME_PORT_HIGH;
            if (port != MENU_RX_PORT_DEFAULT)
            {
                // "0" parses and passes the upper bound, so a typed 0 is stored as 0 and not
                // replaced by the marker.
                if (!uint.TryParse(port, out newVal)) newVal = FRAME_PORT_HIGH;
                if (newVal < 0 || newVal > FRAME_PORT_HIGH) newVal = FRAME_PORT_HIGH;
            }
            // The transmit port shares the IsDesired field name with the receive port, but it is
            // kept in the separate _modIPList3 entry for the same slot index.
            _modIPList3.ElementAt(index).IsDesired = newVal;
        }

        /// <summary>
        /// Each LocalSlotN setter writes straight into the slot's model entry. A null value throws
        /// at the Equals call, because Equals is called on value.
        /// </summary>
        public IPAddress LocalSlot0
        {
            get
            {
                return _LocalSlot0;
            }
            set
            {
                // IPAddress.Equals compares the address value, not the object reference. A new
                // IPAddress instance that holds the same address returns here without touching the
                // model. While _LocalSlot0 is still null, Equals(null) is false, so the first
                // assignment always goes through.
                if (value.Equals(_LocalSlot0)) return;
                _LocalSlot0 = value;
                // Index 0 of _modIPList1 is also the value SetIP copies when a receive slot is set
                // to "Use Local IP". Setting this property therefore changes what those receive
                // slots get the next time their text is set.
                SetIPLocal(0, value);
                OnPropertyChanged("LocalSlot0");
            }
        }

        public IPAddress LocalSlot1
        {
            get
            {
                return _LocalSlot1;
            }
            set
            {
                if (value.Equals(_LocalSlot1)) return;
                _LocalSlot1 = value;
                // Slot 1 writes entry 1 of _modIPList1. Only entry 0 is read back by SetIP, so the
                // local addresses of slots 1 to 31 affect only their own entries and the display
                // check in GetIPDisplay.
                SetIPLocal(1, value);
                OnPropertyChanged("LocalSlot1");
            }
        }

        public IPAddress LocalSlot2
        {
            get
            {
                return _LocalSlot2;
            }
            set
            {
                if (value.Equals(_LocalSlot2)) return;
                _LocalSlot2 = value;
                SetIPLocal(2, value);
                OnPropertyChanged("LocalSlot2");
            }
        }

        public IPAddress LocalSlot3
        {
            get
            {
                return _LocalSlot3;
            }
            set
            {
                if (value.Equals(_LocalSlot3)) return;
                _LocalSlot3 = value;
                SetIPLocal(3, value);
                OnPropertyChanged("LocalSlot3");
            }
        }

        public IPAddress LocalSlot4
        {
            get
            {
                return _LocalSlot4;
            }
            set
            {
                if (value.Equals(_LocalSlot4)) return;
                _LocalSlot4 = value;
                SetIPLocal(4, value);
                OnPropertyChanged("LocalSlot4");
            }
        }

        public IPAddress LocalSlot5
        {
            get
            {
                return _LocalSlot5;
            }
            set
            {
                if (value.Equals(_LocalSlot5)) return;
                _LocalSlot5 = value;
                SetIPLocal(5, value);
                OnPropertyChanged("LocalSlot5");
            }
        }
        
        public IPAddress LocalSlot6
        {
            get
            {
                return _LocalSlot6;
            }
            set
            {
                if (value.Equals(_LocalSlot6)) return;
                _LocalSlot6 = value;
                SetIPLocal(6, value);
                OnPropertyChanged("LocalSlot6");
            }
        }

        public IPAddress LocalSlot7
        {
            get
            {
                return _LocalSlot7;
            }
            set
            {
                if (value.Equals(_LocalSlot7)) return;
                _LocalSlot7 = value;
                // The setter order is the same for every local slot: the backing field is updated
                // first, then the model entry, then the notification. So a handler for LocalSlot7
                // already sees the new model value.
                SetIPLocal(7, value);
                OnPropertyChanged("LocalSlot7");
            }
        }

        public IPAddress LocalSlot8
        {
            get
            {
                return _LocalSlot8;
            }
            set
            {
                if (value.Equals(_LocalSlot8)) return;
                _LocalSlot8 = value;
                SetIPLocal(8, value);
                OnPropertyChanged("LocalSlot8");
            }
        }

        public IPAddress LocalSlot9
        {
            get
            {
                return _LocalSlot9;
            }
            set
            {
                if (value.Equals(_LocalSlot9)) return;
                _LocalSlot9 = value;
                SetIPLocal(9, value);
                OnPropertyChanged("LocalSlot9");
            }
        }

        public IPAddress LocalSlot10
        {
            get
            {
                return _LocalSlot10;
            }
            set
            {
                if (value.Equals(_LocalSlot10)) return;
                _LocalSlot10 = value;
                SetIPLocal(10, value);
                OnPropertyChanged("LocalSlot10");
            }
        }

        public IPAddress LocalSlot11
        {
            get
            {
                return _LocalSlot11;
            }
            set
            {
                if (value.Equals(_LocalSlot11)) return;
                _LocalSlot11 = value;
                SetIPLocal(11, value);
                OnPropertyChanged("LocalSlot11");
            }
        }

        public IPAddress LocalSlot12
        {
            get
            {
                return _LocalSlot12;
            }
            set
            {
                if (value.Equals(_LocalSlot12)) return;
                _LocalSlot12 = value;
                SetIPLocal(12, value);
                OnPropertyChanged("LocalSlot12");
            }
        }

        public IPAddress LocalSlot13
        {
            get
            {
                return _LocalSlot13;
            }
            set
            {
                if (value.Equals(_LocalSlot13)) return;
                _LocalSlot13 = value;
                SetIPLocal(13, value);
                OnPropertyChanged("LocalSlot13");
            }
        }

        public IPAddress LocalSlot14
        {
            get
            {
                return _LocalSlot14;
            }
            set
            {
                if (value.Equals(_LocalSlot14)) return;
                _LocalSlot14 = value;
                SetIPLocal(14, value);
                OnPropertyChanged("LocalSlot14");
            }
        }

        public IPAddress LocalSlot15
        {
            get
            {
                return _LocalSlot15;
            }
            set
            {
                if (value.Equals(_LocalSlot15)) return;
                _LocalSlot15 = value;
                // As in the other local slots, the field is assigned before SetIPLocal runs. If
                // the model write throws, for example because the list is shorter than the index,
                // the field already holds the new address.
                SetIPLocal(15, value);
                OnPropertyChanged("LocalSlot15");
            }
        }

        public IPAddress LocalSlot16
        {
            get
            {
                return _LocalSlot16;
            }
            set
            {
                if (value.Equals(_LocalSlot16)) return;
                _LocalSlot16 = value;
                SetIPLocal(16, value);
                OnPropertyChanged("LocalSlot16");
            }
        }

        public IPAddress LocalSlot17
        {
            get
            {
                return _LocalSlot17;
            }
            set
            {
                if (value.Equals(_LocalSlot17)) return;
                _LocalSlot17 = value;
                SetIPLocal(17, value);
                OnPropertyChanged("LocalSlot17");
            }
        }

        public IPAddress LocalSlot18
        {
            get
            {
                return _LocalSlot18;
            }
            set
            {
                if (value.Equals(_LocalSlot18)) return;
                _LocalSlot18 = value;
                SetIPLocal(18, value);
                OnPropertyChanged("LocalSlot18");
            }
        }

        public IPAddress LocalSlot19
        {
            get
            {
                return _LocalSlot19;
            }
            set
            {
                if (value.Equals(_LocalSlot19)) return;
                _LocalSlot19 = value;
                SetIPLocal(19, value);
                OnPropertyChanged("LocalSlot19");
            }
        }

        public IPAddress LocalSlot20
        {
            get
            {
                return _LocalSlot20;
            }
            set
            {
                if (value.Equals(_LocalSlot20)) return;
                _LocalSlot20 = value;
                SetIPLocal(20, value);
                OnPropertyChanged("LocalSlot20");
            }
        }

        public IPAddress LocalSlot21
        {
            get
            {
                return _LocalSlot21;
            }
            set
            {
                if (value.Equals(_LocalSlot21)) return;
                _LocalSlot21 = value;
                SetIPLocal(21, value);
                OnPropertyChanged("LocalSlot21");
            }
        }

        public IPAddress LocalSlot22
        {
            get
            {
                return _LocalSlot22;
            }
            set
            {
                if (value.Equals(_LocalSlot22)) return;
                _LocalSlot22 = value;
                SetIPLocal(22, value);
                OnPropertyChanged("LocalSlot22");
            }
        }

        public IPAddress LocalSlot23
        {
            get
            {
                return _LocalSlot23;
            }
            set
            {
                if (value.Equals(_LocalSlot23)) return;
                _LocalSlot23 = value;
                SetIPLocal(23, value);
                OnPropertyChanged("LocalSlot23");
            }
        }

        public IPAddress LocalSlot24
        {
            get
            {
                return _LocalSlot24;
            }
            set
            {
                if (value.Equals(_LocalSlot24)) return;
                _LocalSlot24 = value;
                SetIPLocal(24, value);
                OnPropertyChanged("LocalSlot24");
            }
        }

        public IPAddress LocalSlot25
        {
            get
            {
                return _LocalSlot25;
            }
            set
            {
                if (value.Equals(_LocalSlot25)) return;
                _LocalSlot25 = value;
                SetIPLocal(25, value);
                OnPropertyChanged("LocalSlot25");
            }
        }

        public IPAddress LocalSlot26
        {
            get
            {
                return _LocalSlot26;
            }
            set
            {
                if (value.Equals(_LocalSlot26)) return;
                _LocalSlot26 = value;
                SetIPLocal(26, value);
                OnPropertyChanged("LocalSlot26");
            }
        }

        public IPAddress LocalSlot27
        {
            get
            {
                return _LocalSlot27;
            }
            set
            {
                if (value.Equals(_LocalSlot27)) return;
                _LocalSlot27 = value;
                SetIPLocal(27, value);
                OnPropertyChanged("LocalSlot27");
            }
        }

        public IPAddress LocalSlot28
        {
            get
            {
                return _LocalSlot28;
            }
            set
            {
                if (value.Equals(_LocalSlot28)) return;
                _LocalSlot28 = value;
                SetIPLocal(28, value);
                OnPropertyChanged("LocalSlot28");
            }
        }

        public IPAddress LocalSlot29
        {
            get
            {
                return _LocalSlot29;
            }
            set
            {
                if (value.Equals(_LocalSlot29)) return;
                _LocalSlot29 = value;
                SetIPLocal(29, value);
                OnPropertyChanged("LocalSlot29");
            }
        }

        public IPAddress LocalSlot30
        {
            get
            {
                return _LocalSlot30;
            }
            set
            {
                if (value.Equals(_LocalSlot30)) return;
                _LocalSlot30 = value;
                SetIPLocal(30, value);
                OnPropertyChanged("LocalSlot30");
            }
        }

        /// <summary>
        /// Index 31 is the highest local slot, so _modIPList1 needs at least 32 entries before any
        /// LocalSlotN setter runs, or ElementAt throws.
        /// </summary>
        public IPAddress LocalSlot31
        {
            get
            {
                return _LocalSlot31;
            }
            set
            {
                if (value.Equals(_LocalSlot31)) return;
                _LocalSlot31 = value;
                SetIPLocal(31, value);
                OnPropertyChanged("LocalSlot31");
            }
        }

        private string GetIPDisplay(string rxIp, IPAddress localIp)
        {
            string defaultDisplay = UseLocalIP;

            // A slot with no receive text yet, or with no local address assigned, falls back to
            // the UseLocalIP text instead of showing an empty box.
            if (string.IsNullOrEmpty(rxIp) || localIp == null) return defaultDisplay;
            
            // The comparison is on strings. An address written differently from
            // IPAddress.ToString(), for example with leading zeros, is treated as different from
            // the local address.
            if (rxIp != "0.0.0.0" && rxIp != localIp.ToString()) defaultDisplay = rxIp;

            return defaultDisplay;
        }
        /// <summary>
        /// The getter can return different text than the setter stored, because it shows the
        /// UseLocalIP text for unset or local addresses. The setter calls Equals on value, so a
        /// null value throws.
        /// </summary>
        public string RxIPSlot0
        {
            get
            {
                // The getter passes the slot's own _LocalSlot0, while SetIP copies entry 0 of
                // _modIPList1. For slot 0 these are the same address.
                return GetIPDisplay(_RxIPSlot0, _LocalSlot0);
            }
            set
            {
                if (value.Equals(_RxIPSlot0)) return;
                _RxIPSlot0 = value;
                SetIP(0, value);
                OnPropertyChanged("RxIPSlot0");
                
            }
        }

        public string RxIPSlot1
        {
            get
            {
                return GetIPDisplay(_RxIPSlot1, _LocalSlot1);
            }
            set
            {
                if (value.Equals(_RxIPSlot1)) return;
                _RxIPSlot1 = value;
                // From slot 1 on, "Use Local IP" still copies the slot-0 local value into this
                // slot's _modIPList2 entry, while the getter compares against _LocalSlot1 to
                // decide what to show.
                SetIP(1, value);
                OnPropertyChanged("RxIPSlot1");
            }
        }

        public string RxIPSlot2
        {
            get
            {
                return GetIPDisplay(_RxIPSlot2, _LocalSlot2);
            }
            set
            {
                if (value.Equals(_RxIPSlot2)) return;
                _RxIPSlot2 = value;
                SetIP(2, value);
                OnPropertyChanged("RxIPSlot2");
            }
        }

        public string RxIPSlot3
        {
            get
            {
                return GetIPDisplay(_RxIPSlot3, _LocalSlot3);
            }
            set
            {
                if (value.Equals(_RxIPSlot3)) return;
                _RxIPSlot3 = value;
                SetIP(3, value);
                OnPropertyChanged("RxIPSlot3");
            }
        }

        public string RxIPSlot4
        {
            get
            {
                return GetIPDisplay(_RxIPSlot4, _LocalSlot4);
            }
            set
            {
                if (value.Equals(_RxIPSlot4)) return;
                _RxIPSlot4 = value;
                SetIP(4, value);
                OnPropertyChanged("RxIPSlot4");
            }
        }
        public string RxIPSlot5
        {
            get
            {
                return GetIPDisplay(_RxIPSlot5, _LocalSlot5);
            }
            set
            {
                if (value.Equals(_RxIPSlot5)) return;
                _RxIPSlot5 = value;
                SetIP(5, value);
                OnPropertyChanged("RxIPSlot5");
            }
        }

        public string RxIPSlot6
        {
            get
            {
                return GetIPDisplay(_RxIPSlot6, _LocalSlot6);
            }
            set
            {
                if (value.Equals(_RxIPSlot6)) return;
                _RxIPSlot6 = value;
                SetIP(6, value);
                OnPropertyChanged("RxIPSlot6");
            }
        }

        public string RxIPSlot7
        {
            get
            {
                return GetIPDisplay(_RxIPSlot7, _LocalSlot7);
            }
            set
            {
                if (value.Equals(_RxIPSlot7)) return;
                _RxIPSlot7 = value;
                SetIP(7, value);
                OnPropertyChanged("RxIPSlot7");
            }
        }

        public string RxIPSlot8
        {
            get
            {
                return GetIPDisplay(_RxIPSlot8, _LocalSlot8);
            }
            set
            {
                if (value.Equals(_RxIPSlot8)) return;
                _RxIPSlot8 = value;
                SetIP(8, value);
                OnPropertyChanged("RxIPSlot8");
            }
        }

        public string RxIPSlot9
        {
            get
            {
                return GetIPDisplay(_RxIPSlot9, _LocalSlot9);
            }
            set
            {
                if (value.Equals(_RxIPSlot9)) return;
                _RxIPSlot9 = value;
                SetIP(9, value);
                OnPropertyChanged("RxIPSlot9");
            }
        }

        public string RxIPSlot10
        {
            get
            {
                return GetIPDisplay(_RxIPSlot10, _LocalSlot10);
            }
            set
            {
                if (value.Equals(_RxIPSlot10)) return;
                _RxIPSlot10 = value;
                // Each RxIPSlotN setter passes its own index to SetIP, so the text typed for slot
                // 10 lands only in entry 10 of _modIPList2.
                SetIP(10, value);
                OnPropertyChanged("RxIPSlot10");
            }
        }

        public string RxIPSlot11
        {
            get
            {
                return GetIPDisplay(_RxIPSlot11, _LocalSlot11);
            }
            set
            {
                if (value.Equals(_RxIPSlot11)) return;
                _RxIPSlot11 = value;
                SetIP(11, value);
                OnPropertyChanged("RxIPSlot11");
            }
        }

        public string RxIPSlot12
        {
            get
            {
                return GetIPDisplay(_RxIPSlot12, _LocalSlot12);
            }
            set
            {
                if (value.Equals(_RxIPSlot12)) return;
                _RxIPSlot12 = value;
                SetIP(12, value);
                OnPropertyChanged("RxIPSlot12");
            }
        }

        public string RxIPSlot13
        {
            get
            {
                return GetIPDisplay(_RxIPSlot13, _LocalSlot13);
            }
            set
            {
                if (value.Equals(_RxIPSlot13)) return;
                _RxIPSlot13 = value;
                SetIP(13, value);
                OnPropertyChanged("RxIPSlot13");
            }
        }

        public string RxIPSlot14
        {
            get
            {
                return GetIPDisplay(_RxIPSlot14, _LocalSlot14);
            }
            set
            {
                if (value.Equals(_RxIPSlot14)) return;
                _RxIPSlot14 = value;
                SetIP(14, value);
                OnPropertyChanged("RxIPSlot14");
            }
        }

        public string RxIPSlot15
        {
            get
            {
                return GetIPDisplay(_RxIPSlot15, _LocalSlot15);
            }
            set
            {
                if (value.Equals(_RxIPSlot15)) return;
                // A typed address that IPAddress.Parse rejects throws out of this setter through
                // SetIP. The notification below is then not raised.
                _RxIPSlot15 = value;
                SetIP(15, value);
                OnPropertyChanged("RxIPSlot15");
            }
        }
        public string RxIPSlot16
        {
            get
            {
                return GetIPDisplay(_RxIPSlot16, _LocalSlot16);
            }
            set
            {
                if (value.Equals(_RxIPSlot16)) return;
                _RxIPSlot16 = value;
                SetIP(16, value);
                OnPropertyChanged("RxIPSlot16");
            }
        }

        public string RxIPSlot17
        {
            get
            {
                return GetIPDisplay(_RxIPSlot17, _LocalSlot17);
            }
            set
            {
                if (value.Equals(_RxIPSlot17)) return;
                _RxIPSlot17 = value;
                SetIP(17, value);
                OnPropertyChanged("RxIPSlot17");
            }
        }

        public string RxIPSlot18
        {
            get
            {
                return GetIPDisplay(_RxIPSlot18, _LocalSlot18);
            }
            set
            {
                if (value.Equals(_RxIPSlot18)) return;
                _RxIPSlot18 = value;
                SetIP(18, value);
                OnPropertyChanged("RxIPSlot18");
            }
        }

        public string RxIPSlot19
        {
            get
            {
                return GetIPDisplay(_RxIPSlot19, _LocalSlot19);
            }
            set
            {
                if (value.Equals(_RxIPSlot19)) return;
                _RxIPSlot19 = value;
                SetIP(19, value);
                OnPropertyChanged("RxIPSlot19");
            }
        }

        public string RxIPSlot20
        {
            get
            {
                return GetIPDisplay(_RxIPSlot20, _LocalSlot20);
            }
            set
            {
                if (value.Equals(_RxIPSlot20)) return;
                _RxIPSlot20 = value;
                SetIP(20, value);
                OnPropertyChanged("RxIPSlot20");
            }
        }

        public string RxIPSlot21
        {
            get
            {
                return GetIPDisplay(_RxIPSlot21, _LocalSlot21);
            }
            set
            {
                if (value.Equals(_RxIPSlot21)) return;
                _RxIPSlot21 = value;
                SetIP(21, value);
                OnPropertyChanged("RxIPSlot21");
            }
        }

        public string RxIPSlot22
        {
            get
            {
                return GetIPDisplay(_RxIPSlot22, _LocalSlot22);
            }
            set
            {
                if (value.Equals(_RxIPSlot22)) return;
                _RxIPSlot22 = value;
                SetIP(22, value);
                OnPropertyChanged("RxIPSlot22");
            }
        }

        public string RxIPSlot23
        {
            get
            {
                return GetIPDisplay(_RxIPSlot23, _LocalSlot23);
            }
            set
            {
                if (value.Equals(_RxIPSlot23)) return;
                _RxIPSlot23 = value;
                SetIP(23, value);
                OnPropertyChanged("RxIPSlot23");
            }
        }

        public string RxIPSlot24
        {
            get
            {
                return GetIPDisplay(_RxIPSlot24, _LocalSlot24);
            }
            set
            {
                if (value.Equals(_RxIPSlot24)) return;
                _RxIPSlot24 = value;
                SetIP(24, value);
                OnPropertyChanged("RxIPSlot24");
            }
        }

        public string RxIPSlot25
        {
            get
            {
                return GetIPDisplay(_RxIPSlot25, _LocalSlot25);
            }
            set
            {
                if (value.Equals(_RxIPSlot25)) return;
                _RxIPSlot25 = value;
                SetIP(25, value);
                OnPropertyChanged("RxIPSlot25");
            }
        }

        public string RxIPSlot26
        {
            get
            {
                return GetIPDisplay(_RxIPSlot26, _LocalSlot26);
            }
            set
            {
                if (value.Equals(_RxIPSlot26)) return;
                _RxIPSlot26 = value;
                SetIP(26, value);
                OnPropertyChanged("RxIPSlot26");
            }
        }

        public string RxIPSlot27
        {
            get
            {
                return GetIPDisplay(_RxIPSlot27, _LocalSlot27);
            }
            set
            {
                if (value.Equals(_RxIPSlot27)) return;
                _RxIPSlot27 = value;
                SetIP(27, value);
                OnPropertyChanged("RxIPSlot27");
            }
        }

        /// <summary>
        /// Index 28 of _modIPList2 receives this slot's address, so that list must hold at least 29
        /// entries for this setter to succeed.
        /// </summary>
        public string RxIPSlot28
        {
            get
            {
                return GetIPDisplay(_RxIPSlot28, _LocalSlot28);
            }
            set
            {
                if (value.Equals(_RxIPSlot28)) return;
                _RxIPSlot28 = value;
                SetIP(28, value);
                OnPropertyChanged("RxIPSlot28");
            }
        }
        #endregion

        #endregion Properties

        #region Methods
        /// <summary>
        /// Command handler for a slot's transmit-port button. slotNbr is the command parameter. A
        /// value that does not parse as an int returns without change.
        /// </summary>
        private void ExecuteCmdTxPort(object slotNbr)
        {
            int slot = 0;
            // slotNbr.ToString() is called before the parse, so a null command parameter throws
            // NullReferenceException instead of returning quietly.
            if (!int.TryParse(slotNbr.ToString(), out slot)) return;

            string txPort = "";
            // A slot outside 0 to 31 leaves txPort empty, and no property below is set. The
            // ElementAt call further down still uses that index.
            switch (slot)
            {
                case 0:
                    // Each case reads the slot's current TxPortSlotN property, which is the text
                    // GetNewPort receives as its starting point.
                    txPort = TxPortSlot0; break;
                case 1:
                    txPort = TxPortSlot1; break;
                case 2:
                    txPort = TxPortSlot2; break;
                case 3:
                    txPort = TxPortSlot3; break;
                case 4:
                    txPort = TxPortSlot4; break;
                case 5:
                    txPort = TxPortSlot5; break;
                case 6:
                    txPort = TxPortSlot6; break;
                case 7:
                    txPort = TxPortSlot7; break;
                case 8:
                    txPort = TxPortSlot8; break;
                case 9:
                    txPort = TxPortSlot9; break;
                case 10:
                    txPort = TxPortSlot10; break;
                case 11:
                    txPort = TxPortSlot11; break;
                case 12:
                    txPort = TxPortSlot12; break;
                case 13:
                    txPort = TxPortSlot13; break;
                case 14:
                    txPort = TxPortSlot14; break;
                case 15:
                    txPort = TxPortSlot15; break;
                case 16:
                    txPort = TxPortSlot16; break;
                case 17:
                    txPort = TxPortSlot17; break;
                case 18:
                    txPort = TxPortSlot18; break;
                case 19:
                    txPort = TxPortSlot19; break;
                case 20:
                    txPort = TxPortSlot20; break;
                case 21:
                    txPort = TxPortSlot21; break;
                case 22:
                    txPort = TxPortSlot22; break;
                case 23:
                    txPort = TxPortSlot23; break;
                case 24:
                    txPort = TxPortSlot24; break;
                case 25:
                    txPort = TxPortSlot25; break;
                case 26:
                    txPort = TxPortSlot26; break;
                case 27:
                    txPort = TxPortSlot27; break;
                case 28:
                    txPort = TxPortSlot28; break;
                case 29:
                    txPort = TxPortSlot29; break;
                case 30:
                    txPort = TxPortSlot30; break;
                case 31:
                    txPort = TxPortSlot31; break;
            }
            bool gid = true;
            // The menu default text is the fallback display. It is replaced below only when
            // GetNewPort returns a real port number.
            string defaultPort = MENU_TX_PORT_DEFAULT;
            // FRAME_TX_PORT_DEFAULT is passed to GetNewPort with the slot's current text, so that
            // method has a numeric default to work from.
            uint txPortVal = FRAME_TX_PORT_DEFAULT;
            // gid is passed by ref and may be changed by GetNewPort. Its value is not read
            // afterwards in this method.
            uint newVal = GetNewPort(slot, txPort, txPortVal, ref gid);

            // FRAME_PORT_HIGH works as the "no explicit port" marker. In that case the menu
            // default text is shown instead of a number.
            if (newVal != FRAME_PORT_HIGH)
            {
                // For example, if GetNewPort returns 5001, defaultPort becomes "5001" and that
                // text is written back to the slot. If it returns FRAME_PORT_HIGH, the slot shows
                // the menu default text.
                defaultPort = newVal.ToString();
            }

            // The second switch must match the first case for case, so the result is written back
            // to the same slot property it was read from.
            switch (slot)
            {
                case 0:
                    TxPortSlot0 = defaultPort; break;
                case 1:
                    TxPortSlot1 = defaultPort; break;
                case 2:
                    TxPortSlot2 = defaultPort; break;
                case 3:
                    TxPortSlot3 = defaultPort; break;
                case 4:
                    TxPortSlot4 = defaultPort; break;
                case 5:
                    TxPortSlot5 = defaultPort; break;
                case 6:
                    TxPortSlot6 = defaultPort; break;
                case 7:
                    TxPortSlot7 = defaultPort; break;
                case 8:
                    TxPortSlot8 = defaultPort; break;
                case 9:
                    TxPortSlot9 = defaultPort; break;
                case 10:
                    TxPortSlot10 = defaultPort; break;
                case 11:
                    TxPortSlot11 = defaultPort; break;
                case 12:
                    TxPortSlot12 = defaultPort; break;
                case 13:
                    TxPortSlot13 = defaultPort; break;
                case 14:
                    TxPortSlot14 = defaultPort; break;
                case 15:
                    TxPortSlot15 = defaultPort; break;
                case 16:
                    TxPortSlot16 = defaultPort; break;
                case 17:
                    TxPortSlot17 = defaultPort; break;
                case 18:
                    TxPortSlot18 = defaultPort; break;
                case 19:
                    TxPortSlot19 = defaultPort; break;
                case 20:
                    TxPortSlot20 = defaultPort; break;
                case 21:
                    TxPortSlot21 = defaultPort; break;
                case 22:
                    TxPortSlot22 = defaultPort; break;
                case 23:
                    TxPortSlot23 = defaultPort; break;
                case 24:
                    TxPortSlot24 = defaultPort; break;
                case 25:
                    TxPortSlot25 = defaultPort; break;
                case 26:
                    TxPortSlot26 = defaultPort; break;
                case 27:
                    TxPortSlot27 = defaultPort; break;
                case 28:
                    TxPortSlot28 = defaultPort; break;
                case 29:
                    TxPortSlot29 = defaultPort; break;
                case 30:
                    TxPortSlot30 = defaultPort; break;
                case 31:
                    TxPortSlot31 = defaultPort; break;
            }

            // The raw number goes into IsDesired even when it is FRAME_PORT_HIGH, so the model
            // keeps the marker while the UI shows the default text.
            _modIPList3.ElementAt(slot).IsDesired = newVal;
            // In auto mode, a change to one slot's port is passed to AutoCompleteTxPort for that
            // slot.
            if (IsAuto) AutoCompleteTxPort(slot);
        }
        /// <summary>
        /// Runs only after the user confirms. The reset and its waits run on a background thread so
        /// the UI thread is not blocked for about four seconds.
        /// </summary>
        private void SetDefaults()
        {
            // ConfirmDefaults gates the whole reset. When it returns false, no thread is started
            // and nothing is sent.
            if (!ConfirmDefaults()) return;
            // A new Thread is not marked IsBackground, so the process waits for this work,
            // including both two-second sleeps, to finish before it can exit.
            Thread t = new Thread(() =>
            {
                FetchFrameDefaults();
                // Holds the status message on screen for two seconds after the restore, then
                // clears it.
                Thread.Sleep(2000);
                MMS_Window_Model.GetInstance().Message = string.Empty;
            });
            // No reference to the thread is kept. Pressing the command again before the first run
            // ends starts another thread that repeats the broadcast and the restore.
            t.Start();
        }

        /// <summary>
        /// The order matters here. The status message is shown first, then the defaults event is
        /// broadcast to all modules. The thread waits two seconds before the local, receive and
        /// transmit settings are restored, so those reads happen after the frame has applied the
        /// defaults.
        /// </summary>
        private void FetchFrameDefaults()
        {
            // The status text is taken from the localization tree by path, so its wording follows
            // the loaded language and not a literal in this class.
            string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SettingFrameDefaults").InnerText;
            MMS_Window_Model.GetInstance().Message = message;

            // DID_BROADCAST sends the reset to every module at once, not to one slot.
            CPLProvider.Instance.Command.SetEvent(E_EID.EID_MOD_IO_SET_DEFAULTS, E_DID.DID_BROADCAST, 0, sizeof(int));
           
            Thread.Sleep(2000);
            // The three restores run in sequence on this same worker thread after the wait, first
            // the locals, then the receivers, then the transmitters.
            RestoreLocals();
            RestoreReceivers();
            RestoreTransmitters();
        }

        private static IPAddress FetchAddress(string key)
        {
            IPAddress addr = new IPAddress(0);
            try
            {
                // An empty key returns before AppSettings is touched.
                if (string.IsNullOrEmpty(key)) return addr;
                string ip = ConfigurationManager.AppSettings[key];
                if (string.IsNullOrEmpty(ip)) return addr;
                // Only octets[0..3] are read. A value with fewer than four parts throws
                // IndexOutOfRangeException, which the catch below logs, and the result stays
                // 0.0.0.0.
                string[] octets = ip.Split('.');
                // walk the octets in reverse order
                StringBuilder sb = new StringBuilder();
                string hexOctet = string.Empty;
                int parts = 0;
                // Octets are appended from last to first, so the first octet ends up in the lowest
                // byte of the number. IPAddress(long) reads the first octet from that lowest byte.
                // Parts after the fourth are ignored, so "1.2.3.4.5" is read as 1.2.3.4.
                for (int i = 3; i >= 0; i--)
                {
                    // An octet that fails to parse is skipped, not zero-filled. The hex string
                    // then gets shorter and the remaining octets shift into other byte positions.
                    if (int.TryParse(octets[i], out parts))
                    {
                        hexOctet = parts.ToString("X");
                        // Every octet must take exactly two hex digits so its byte position is
                        // fixed. Without the pad, 10 ("A") and 3 ("3") would merge into "A3".
                        if (hexOctet.Length == 1)
                        {
                            sb.Append("0");
                        }
                        sb.Append(hexOctet);
                    }
                }

                string tempString = sb.ToString();
                // If every octet was skipped, the string is empty and Parse throws, so the catch
                // path returns 0.0.0.0.
                long tempval = Int64.Parse(tempString, System.Globalization.NumberStyles.HexNumber);

                // The IPAddress(long) constructor throws ArgumentOutOfRangeException for values
                // above 0xFFFFFFFF. In that case addr is not reassigned, so the catch path keeps
                // 0.0.0.0.
                addr = new IPAddress(tempval);

            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Callers such as FetchIP cannot tell a
                // failed read from a setting that really is 0.0.0.0.
                LogManager.LogException("FetchAddress failed: ", ex);
            }
            return addr;
        }

        /// <summary>
        /// Builds the same value as ConvertIPtoUint but from a config key. A missing or bad key
        /// gives 0, because FetchAddress returns 0.0.0.0.
        /// </summary>
        private static UInt32 FetchIP(string key)
        {
            uint ip = 0;
            IPAddress address = FetchAddress(key);
            if (address != null)
            {
                byte[] ipBytes = address.GetAddressBytes();

                // On a little-endian machine those bytes read as 0x0A01A8C0, with the first octet
                // in the lowest byte, before FlipAddress is applied.
                uint IPasUInt32 = BitConverter.ToUInt32(ipBytes, 0);

                ip = FlipAddress(IPasUInt32);
            }
            return ip;
        }
        /// <summary>
        /// Converts an IPv4 address to the UInt32 stored in LogicalDID. A null address gives 0.
        /// BitConverter reads the bytes in machine order, and FlipAddress is then applied to that
        /// value. An address with fewer than four bytes makes ToUInt32 throw. An IPv6 address uses
        /// only its first four bytes.
        /// </summary>
        private static UInt32 ConvertIPtoUint(IPAddress address)
        {
            uint retValue = 0;
            if (address != null)
            {
                byte[] ipBytes = address.GetAddressBytes();

                uint IPasUInt32 = BitConverter.ToUInt32(ipBytes, 0);

                // The value from FlipAddress is what SetIPLocal, SetIP and SetTxIP store in
                // LogicalDID. FetchIP produces config values through the same steps, so the two
                // compare directly.
                retValue = FlipAddress(IPasUInt32);
            }
            return retValue;
        }

        #endregion Methods       
    }
}
