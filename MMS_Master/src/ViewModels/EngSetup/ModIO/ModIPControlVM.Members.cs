/*
 * Singleton page model of the modular IP page. Its one instance is built lazily under a lock and
 * subscribes to the frame's three modular IP lists when it is built. Transmit port properties 22
 * to 31 store the entered text, push it with SetTxPort and raise a change notification.
 * AutoCompleteTxPort and RestoreLocals write through such properties by name with reflection, so
 * each slot index needs a matching public property. Unsubscribe, run from Dispose, detaches the
 * list handlers again.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Forms;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// Fields, construction and the transmit slots 22 to 31 of the modular IP page.
    /// </summary>
    public partial class ModIPControlVM : PageModelBase
    {
        #region Construction

        private static ModIPControlVM _instance;

        /// <summary>
        /// Lazily builds the single instance under syncLock, so concurrent first calls still create
        /// only one instance and its constructor subscribes only once.
        /// </summary>
        public static ModIPControlVM Instance
        {
            get
            {
                lock (syncLock)
                {
                    return _instance ?? (_instance = new ModIPControlVM());
                }
            }
        }

        /// <summary>
        /// Private, so the instance can come only from Instance.
        /// </summary>
        private ModIPControlVM()
        {
            Subscribe();
        }

        private static Devices.Frame Frame
        {
            get { return SystemResources.Frame; }
        }

        /// <summary>
        /// Takes the three modular IP lists (local, receive, transmit) and subscribes to them.
        /// </summary>
        public override void Subscribe()
        {
            // The as casts leave a field null when a list is not a ListSuiteDesiredDev, which is
            // why AutoCompleteTxPort checks _modIPList3 first.
            _modIPList1 = Frame.ListCollection.ModularIPList1 as ListSuiteDesiredDev;
            _modIPList2 = Frame.ListCollection.ModularIPList2 as ListSuiteDesiredDev;
            _modIPList3 = Frame.ListCollection.ModularIPList3 as ListSuiteDesiredDev;
            SubscribeModularIPList1();
            SubscribeModularIPList2();
            SubscribeModularIPList3();
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            // Removing a handler that is null or not attached is a no-op for a C# event, so this
            // can run even if some handlers were never hooked.
            Frame.ListCollection.ModularIPList1.ListReady -= ModularIPList1ReadyHandler;
            Frame.ListCollection.ModularIPList2.ListReady -= ModularIPList2ReadyHandler;
            Frame.ListCollection.ModularIPList3.ListReady -= ModularIPList3ReadyHandler;
            UnsubscribeModularIPList1();
            UnsubscribeModularIPList2();
            UnsubscribeModularIPList3();
            base.Unsubscribe();
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false, nothing is detached from the lists.
            if (disposing) Unsubscribe();
            base.Dispose(disposing);
        }

        #endregion

        #region Transmit ports 22 to 31

        /// <summary>
        /// A backing value equal to MENU_PORT_HIGH is read as MENU_TX_PORT_DEFAULT. The setter
        /// compares the new text with the raw backing field, so writing the same text again skips
        /// both SetTxPort and the notification, and a null value throws at Equals. Slots 23 to 31
        /// follow the same pattern.
        /// </summary>
        public string TxPortSlot22
        {
            get { return _TxPortSlot22 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot22; }
            set
            {
                if (value.Equals(_TxPortSlot22)) return;
                _TxPortSlot22 = value;
                SetTxPort(22, value);
                OnPropertyChanged("TxPortSlot22");
            }
        }

        public string TxPortSlot23
        {
            get { return _TxPortSlot23 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot23; }
            set
            {
                if (value.Equals(_TxPortSlot23)) return;
                _TxPortSlot23 = value;
                SetTxPort(23, value);
                OnPropertyChanged("TxPortSlot23");
            }
        }

        public string TxPortSlot24
        {
            get { return _TxPortSlot24 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot24; }
            set
            {
                if (value.Equals(_TxPortSlot24)) return;
                _TxPortSlot24 = value;
                SetTxPort(24, value);
                OnPropertyChanged("TxPortSlot24");
            }
        }

        public string TxPortSlot25
        {
            get { return _TxPortSlot25 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot25; }
            set
            {
                if (value.Equals(_TxPortSlot25)) return;
                _TxPortSlot25 = value;
                SetTxPort(25, value);
                OnPropertyChanged("TxPortSlot25");
            }
        }

        /// <summary>
        /// Same as TxPortSlot22, for slot 26. The slot number passed to SetTxPort must match the
        /// property name, since AutoCompleteTxPort reaches these properties by name.
        /// </summary>
        public string TxPortSlot26
        {
            get { return _TxPortSlot26 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot26; }
            set
            {
                if (value.Equals(_TxPortSlot26)) return;
                _TxPortSlot26 = value;
                SetTxPort(26, value);
                OnPropertyChanged("TxPortSlot26");
            }
        }

        public string TxPortSlot27
        {
            get { return _TxPortSlot27 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot27; }
            set
            {
                if (value.Equals(_TxPortSlot27)) return;
                _TxPortSlot27 = value;
                SetTxPort(27, value);
                OnPropertyChanged("TxPortSlot27");
            }
        }

        public string TxPortSlot28
        {
            get { return _TxPortSlot28 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot28; }
            set
            {
                if (value.Equals(_TxPortSlot28)) return;
                _TxPortSlot28 = value;
                SetTxPort(28, value);
                OnPropertyChanged("TxPortSlot28");
            }
        }

        public string TxPortSlot29
        {
            get { return _TxPortSlot29 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot29; }
            set
            {
                if (value.Equals(_TxPortSlot29)) return;
                _TxPortSlot29 = value;
                SetTxPort(29, value);
                OnPropertyChanged("TxPortSlot29");
            }
        }

        public string TxPortSlot30
        {
            get { return _TxPortSlot30 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot30; }
            set
            {
                if (value.Equals(_TxPortSlot30)) return;
                _TxPortSlot30 = value;
                SetTxPort(30, value);
                OnPropertyChanged("TxPortSlot30");
            }
        }

        /// <summary>
        /// Last transmit slot. AutoCompleteTxPort stops below index 32, so no property beyond 31 is
        /// ever looked up.
        /// </summary>
        public string TxPortSlot31
        {
            get { return _TxPortSlot31 == MENU_PORT_HIGH ? MENU_TX_PORT_DEFAULT : _TxPortSlot31; }
            set
            {
                if (value.Equals(_TxPortSlot31)) return;
                _TxPortSlot31 = value;
                SetTxPort(31, value);
                OnPropertyChanged("TxPortSlot31");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Asks for the transmit port of a slot. An empty entry gives the default port.
        /// </summary>
        private uint GetNewPort(int slot, string oldPort, uint defaultPort, ref bool useDefault)
        {
            // Starts at the default, so a failing keypad still yields defaultPort.
            uint newPort = defaultPort;
            try
            {
                // The caption numbers slots from 1, so slot 0 shows as 1.
                string caption = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/ModIPDefaultPort").InnerText + " " + (slot + 1);
                // useDefault is passed on by reference, so DisplayKeyPad decides what the caller
                // sees in it.
                newPort = DisplayKeyPad(caption, oldPort, false, defaultPort, ref useDefault);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
            return newPort;
        }

        /// <summary>
        /// In auto mode the slots after the changed one take the next ports in turn. A slot left on
        /// the default port stops nothing: the following slots keep their ports.
        /// </summary>
        private void AutoCompleteTxPort(int slot)
        {
            // Returns quietly while _modIPList3 or its items are missing, for example when the
            // cast in Subscribe gave null.
            if (_modIPList3 == null || _modIPList3.GetList() == null) return;
            // The base of the run is read from the changed slot's list item, through its IsDesired
            // value.
            uint port = _modIPList3.ElementAt(slot).IsDesired;
            // A base at or above FRAME_PORT_HIGH fills no slots.
            if (port >= FRAME_PORT_HIGH) return;

            int count = _modIPList3.GetList().Count;
            // Bounded by both the list length and 32, the number of TxPortSlot properties.
            for (int i = slot + 1; i < count && i < 32; i++)
            {
                // Example: slot 3 on port 5000 gives slot 4 port 5001 and slot 5 port 5002.
                uint next = port + (uint)(i - slot);
                // The run stops at the first port that would reach FRAME_PORT_HIGH, and later
                // slots keep their ports.
                if (next >= FRAME_PORT_HIGH) break;
                // Going through the public property setter means each filled slot is also sent
                // with SetTxPort and raises its own change notification.
                GetType().GetProperty("TxPortSlot" + i).SetValue(this, next.ToString());
            }
        }

        /// <summary>
        /// Asks for confirmation before restoring frame defaults. Only a Yes result read from the
        /// dialog's Tag gives true.
        /// </summary>
        private bool ConfirmDefaults()
        {
            bool result = false;

            var title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
            var message = "Restore Frame Defaults?";
            var dlg = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            dlg.Owner = System.Windows.Application.Current.MainWindow;
            dlg.Topmost = true;
            dlg.MMS_Icon = DialogBoxIcon.Info;
            dlg.ShowDialog();

            if ((DialogResult)dlg.Tag == DialogResult.Yes)
                result = true;

            return result;
        }

        /// <summary>
        /// Fills LocalSlot0 to LocalSlot31 from ModularIPList1, the way RestoreReceivers fills the
        /// receive slots. On a Schooner frame only slots 0 to 15 are touched.
        /// </summary>
        private void RestoreLocals()
        {
            try
            {
                var localIPList = SystemResources.Frame.ListCollection.ModularIPList1;
                if (localIPList == null)
                    return;

                // A list with another item type fails this cast, and the exception is caught below
                // and logged.
                var item = ((IItemList<ListSuiteDesiredDev.SuiteDesiredDevDispItem>)localIPList).ItemList;
                int last = IsSchooner ? 16 : 32;
                // If the list has fewer items than the slot count, ElementAt throws partway
                // through. Slots already set keep their new addresses, and the rest stay as they
                // were.
                for (int i = 0; i < last; i++)
                {
                    // Each item's LogicalDID is converted by ConvertUintToIPAddress and written
                    // through the LocalSlotN setter.
                    GetType().GetProperty("LocalSlot" + i).SetValue(this, ConvertUintToIPAddress(item.ElementAt(i).LogicalDID));
                }
            }
            catch (Exception runtimeException)
            {
                LogManager.LogException("Restore Locals FAILED: " + runtimeException.Message, runtimeException);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The mode chooser starts hidden.
        /// </summary>
        private Visibility isModeChooserVisible = Visibility.Collapsed;
        private double _scrollBoardsVertOffset;
        private bool _isAuto;
        private ObservableCollection<ModIOConfigModel> _modIOConfigModelList;
        private int _scrollGridHeight;
        private bool _isCheckedMode1;
        private bool _isCheckedMode2;
        private bool _isCheckedMode3;
        private bool _isCheckedMode4;
        private string _mode0;
        private string _mode1;
        private string _mode2;
        private string _mode3;
        private string _mode4;
        private string _mode5;
        private string _mode6;
        private string _mode7;

        /// <summary>
        /// Set by Subscribe from the frame's list collection. Each is null until then, or when its
        /// list has another type.
        /// </summary>
        private ListSuiteDesiredDev _modIPList1;
        private ListSuiteDesiredDev _modIPList2;
        private ListSuiteDesiredDev _modIPList3;
        /// <summary>
        /// Handlers that Unsubscribe removes from each list's ListReady event.
        /// </summary>
        private EventHandler ModularIPList1ReadyHandler;
        private EventHandler ModularIPList2ReadyHandler;
        private EventHandler ModularIPList3ReadyHandler;
        private SWR_Num_Input _keypad;
        private IP_Numerical_Input _ipKeypad;

        /// <summary>
        /// One backing field per slot and column, numbered 0 to 31, used by properties such as
        /// LocalSlotN and TxPortSlotN that carry the same name without the underscore. Reflection
        /// reaches those properties by name.
        /// </summary>
        private IPAddress _LocalSlot0, _LocalSlot1, _LocalSlot2, _LocalSlot3, _LocalSlot4, _LocalSlot5, _LocalSlot6, _LocalSlot7, _LocalSlot8, _LocalSlot9, _LocalSlot10, _LocalSlot11, _LocalSlot12, _LocalSlot13, _LocalSlot14, _LocalSlot15, _LocalSlot16, _LocalSlot17, _LocalSlot18, _LocalSlot19, _LocalSlot20, _LocalSlot21, _LocalSlot22, _LocalSlot23, _LocalSlot24, _LocalSlot25, _LocalSlot26, _LocalSlot27, _LocalSlot28, _LocalSlot29, _LocalSlot30, _LocalSlot31;
        private string _RxIPSlot0, _RxIPSlot1, _RxIPSlot2, _RxIPSlot3, _RxIPSlot4, _RxIPSlot5, _RxIPSlot6, _RxIPSlot7, _RxIPSlot8, _RxIPSlot9, _RxIPSlot10, _RxIPSlot11, _RxIPSlot12, _RxIPSlot13, _RxIPSlot14, _RxIPSlot15, _RxIPSlot16, _RxIPSlot17, _RxIPSlot18, _RxIPSlot19, _RxIPSlot20, _RxIPSlot21, _RxIPSlot22, _RxIPSlot23, _RxIPSlot24, _RxIPSlot25, _RxIPSlot26, _RxIPSlot27, _RxIPSlot28, _RxIPSlot29, _RxIPSlot30, _RxIPSlot31;
        private string _RxPortSlot0, _RxPortSlot1, _RxPortSlot2, _RxPortSlot3, _RxPortSlot4, _RxPortSlot5, _RxPortSlot6, _RxPortSlot7, _RxPortSlot8, _RxPortSlot9, _RxPortSlot10, _RxPortSlot11, _RxPortSlot12, _RxPortSlot13, _RxPortSlot14, _RxPortSlot15, _RxPortSlot16, _RxPortSlot17, _RxPortSlot18, _RxPortSlot19, _RxPortSlot20, _RxPortSlot21, _RxPortSlot22, _RxPortSlot23, _RxPortSlot24, _RxPortSlot25, _RxPortSlot26, _RxPortSlot27, _RxPortSlot28, _RxPortSlot29, _RxPortSlot30, _RxPortSlot31;
        private IPAddress _TxIPSlot0, _TxIPSlot1, _TxIPSlot2, _TxIPSlot3, _TxIPSlot4, _TxIPSlot5, _TxIPSlot6, _TxIPSlot7, _TxIPSlot8, _TxIPSlot9, _TxIPSlot10, _TxIPSlot11, _TxIPSlot12, _TxIPSlot13, _TxIPSlot14, _TxIPSlot15, _TxIPSlot16, _TxIPSlot17, _TxIPSlot18, _TxIPSlot19, _TxIPSlot20, _TxIPSlot21, _TxIPSlot22, _TxIPSlot23, _TxIPSlot24, _TxIPSlot25, _TxIPSlot26, _TxIPSlot27, _TxIPSlot28, _TxIPSlot29, _TxIPSlot30, _TxIPSlot31;
        private string _TxPortSlot0, _TxPortSlot1, _TxPortSlot2, _TxPortSlot3, _TxPortSlot4, _TxPortSlot5, _TxPortSlot6, _TxPortSlot7, _TxPortSlot8, _TxPortSlot9, _TxPortSlot10, _TxPortSlot11, _TxPortSlot12, _TxPortSlot13, _TxPortSlot14, _TxPortSlot15, _TxPortSlot16, _TxPortSlot17, _TxPortSlot18, _TxPortSlot19, _TxPortSlot20, _TxPortSlot21, _TxPortSlot22, _TxPortSlot23, _TxPortSlot24, _TxPortSlot25, _TxPortSlot26, _TxPortSlot27, _TxPortSlot28, _TxPortSlot29, _TxPortSlot30, _TxPortSlot31;

        #endregion
    }
}
