/*
 * Lets the user edit a table of user-protocol command slots (name, command text and a hex/ASCII
 * flag) and send the checked slot to a chosen external device as a CPL event. Subscribe hooks the
 * command list's ListReady event, which fills the shared protModel slots, and hooks device
 * property changes so that device names and images are refreshed from the logical source list.
 * Name and command clicks open a modal on-screen keyboard; its Enter handler and the hex/ASCII
 * toggle write the slot back through SetEMEMItem with a packed flag-and-index word. Sending needs
 * both ValidProtocol, set when the picked device uses a user interface protocol, and ValidSend,
 * set when a slot is checked and, in hex mode, its command holds only hex digits. selectedIndex,
 * SelectedCommandItem and nameSelected are shared between the selection, keyboard and toggle
 * handlers.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using MMS_Master.Pages.DevicePages;
using UserProtocolModel = MMS_Master.Pages.DevicePages.DevicesUserProtocol.UserProtocolModel;
using SharedEnums;
using Devices;
using CsLib;
using CplClient;
using System.Text.RegularExpressions;

#endregion

namespace MMS_Master.ViewModels.Device
{
    public partial class DevicesUserProtocolVM : MMS_Master.Pages.PageModelBase
    {
        private static readonly int kGfxStandardTabIndex = 0;
        private static readonly int kGfxExtendedTabIndex = 1;
        /// <summary>
        /// Guards the lazy creation in Instance so that two threads cannot both build a view model.
        /// </summary>
        private static readonly object syncLock = new object();
        private System.EventHandler UserProtocolCommandListReadyHandler;
        /// <summary>
        /// Assigned by the constructor itself, so Instance returns whichever view model was
        /// constructed most recently, however it was created.
        /// </summary>
        private static DevicesUserProtocolVM _instance = null;

        /// <summary>
        /// The keyboard dialog that is currently open; name and command clicks set it, and Enter or
        /// Cancel closes it and sets it back to null.
        /// </summary>
        private SWR_Keyboard_Input keyboard = null;
        /// <summary>
        /// True only while the keyboard is editing a Name field; OnKeyboardEnter reads it to decide
        /// which field the input replaces, then clears it.
        /// </summary>
        private bool nameSelected = false;

        /// <summary>
        /// Zero-based slot index, taken as the slot Tag minus one; for example Tag 3 gives index 2.
        /// </summary>
        private int selectedIndex = 0;
        /// <summary>
        /// These three fields track the control surface between calls to SubscribeToDevices.
        /// </summary>
        private bool firstTimeIntoMenu = true;
        private SharedEnums.CtrlSurfaceIDType surface = SharedEnums.CtrlSurfaceIDType.UNDEFINED;
        private bool requiresDevicePrefRefresh = false;
        /// <summary>
        /// Shared slot model whose ProtocolSlave entries the page shows; every handler here reads
        /// and writes the same instance.
        /// </summary>
        UserProtocolModel protModel = UserProtocolModel.Instance;
        Devices.ExternalDevice selectedExtDevice = null;
        bool _validSend = false;
        bool _validProtocol = false;
        private System.Windows.Visibility devicePicker_Visibility = System.Windows.Visibility.Collapsed;
        private System.Windows.Visibility mainCanvas_Visibility = System.Windows.Visibility.Visible;
        private UserProtocolModel.ProtocolSlaveModel selectedCommandItem = null;
        /// <summary>
        /// Matches one or more hex digits and nothing else, so "0A1F" passes while "0x0A", "0A 1F"
        /// and the empty string fail.
        /// </summary>
        private static readonly Regex hexRegex = new Regex(@"^[0-9A-Fa-f]+$");

        #region ctor

        /// <summary>
        /// Any exception from Initialize is logged with its message, its stack and the inner
        /// exception's details, and is not rethrown, so construction still completes with whatever
        /// state was set before the failure.
        /// </summary>
        public DevicesUserProtocolVM()
        {
            try
            {
                _instance = this;
                Initialize();
                keyboard = null;
            }
            catch (Exception e)
            {
                string error = "DevicesUserProtocolVM CTOR FAILED: " + e.Message + " STACK: " + e.StackTrace;
                if (e.InnerException != null)
                    error += " INNER: " + e.InnerException.Message + " INNER STACK: " + e.InnerException.StackTrace;

                LogNut.LogManager.LogException(error, e);
            }
        }

        /// <summary>
        /// Shows the main canvas, hides the picker, creates the commands and then picks an enabled
        /// device if the current one is missing or disabled.
        /// </summary>
        private void Initialize()
        {
            MainCanvas_Visibility = System.Windows.Visibility.Visible;
            DevicePicker_Visibility = System.Windows.Visibility.Hidden;
            InitializeCommands();
            ResetSelectedExtDev();
        }

        #endregion ctor

        #region Commands

        public ICommand ExtDevSelect { get; set; }
        public ICommand ParamClick { get; set; }
        public ICommand CancelBtnClick { get; set; }
        public ICommand NameClick { get; set; }
        public ICommand CommandClick { get; set; }
        public ICommand IndexSelect { get; set; }
        public ICommand HexOrASCIISelect { get; set; }
        public ICommand SendBtnSelect {get; set;}

        /// <summary>
        /// Each ICommand wraps exactly one Execute method; the view passes the slot Tag, the slot
        /// model or the device as the command parameter.
        /// </summary>
        private void InitializeCommands()
        {
            ExtDevSelect = new RelayCommand(new Action<object>(ExecuteExtDevSelect));
            ParamClick = new RelayCommand(new Action<object>(ExecuteDevicePicker));
            CancelBtnClick = new RelayCommand(new Action<object>(ExecuteCancelBtnClick));
            NameClick = new RelayCommand(new Action<object>(ExecuteNameClick));
            CommandClick = new RelayCommand(new Action<object>(ExecuteCommandClick));
            IndexSelect = new RelayCommand(new Action<object>(ExecuteIndexSelect));
            HexOrASCIISelect = new RelayCommand(new Action<object>(ExecuteHexOrASCIISelect));
            SendBtnSelect = new RelayCommand(new Action<object>(ExecuteSendBtnSelect));
        }

        #endregion

        #region Singleton

        public static DevicesUserProtocolVM Instance
        {
            get
            {
                lock (syncLock)
                {

                    // Returns the existing instance or builds one; the constructor also stores
                    // itself in _instance.
                    return _instance ?? (_instance = new DevicesUserProtocolVM());
                }
            }
        }

        #endregion Singleton

        #region Properties

        public Devices.ExternalDevice SelectedExtDevice
        {
            get { return selectedExtDevice; }
            set
            {
                if (selectedExtDevice != value)
                {
                    selectedExtDevice = value;
                    OnPropertyChanged("SelectedExtDevice");

                }
            }
        }

        /// <summary>
        /// One of the two flags that ExecuteSendBtnSelect requires before it sends; it is
        /// recomputed on slot selection, on hex/ASCII toggles and on keyboard Enter.
        /// </summary>
        public bool ValidSend
        {
            get { return _validSend; }
            set
            {
                if (_validSend != value)
                {
                    _validSend = value;
                    OnPropertyChanged("ValidSend");
                }
            }

        }

        /// <summary>
        /// The other send gate; ExecuteExtDevSelect sets it from the chosen device's interface
        /// protocol.
        /// </summary>
        public bool ValidProtocol
        {
            get { return _validProtocol; }
            set
            {
                if (_validProtocol != value)
                {
                    _validProtocol = value;
                    OnPropertyChanged("ValidProtocol");
                }
            }
        }

        /// <summary>
        /// This property and MainCanvas_Visibility are always changed as a pair, so that the device
        /// picker and the main canvas are never shown together.
        /// </summary>
        public System.Windows.Visibility DevicePicker_Visibility
        {
            get { return devicePicker_Visibility; }
            set
            {
                if (devicePicker_Visibility != value)
                {
                    devicePicker_Visibility = value;
                    OnPropertyChanged("DevicePicker_Visibility");
                }
            }
        }

        public System.Windows.Visibility MainCanvas_Visibility
        {
            get { return mainCanvas_Visibility; }
            set
            {
                if (mainCanvas_Visibility != value)
                {
                    mainCanvas_Visibility = value;
                    OnPropertyChanged("MainCanvas_Visibility");
                }
            }
        }


        #endregion

        #region CPL
        /// <summary>
        /// Sets the selected device's MenuName from the first logical source whose LogicalMachineID
        /// equals the device ID. If no source matches, it uses LogicalDeviceName of the device at
        /// position ID-1, or an empty string when that property is null. For example, ID 3 with no
        /// match takes ExternalDevices[2]'s logical name.
        /// </summary>
        private void SetSourceNameFromLogicalSourceList()
        {
            if (SelectedExtDevice == null)
                return;
            ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> nameList = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;
            bool nameFound = false;

            foreach (Devices.ListSrcAliasNames.SourceDispItem src in nameList)
            {
                // Only source IDs from 1 to Count-1 are considered, so an ID equal to the device
                // count always goes to the fallback below.
                if (src.LogicalMachineID >= 1 && src.LogicalMachineID < SystemResources.Frame.ExternalDevices.Count)
                {
                    if (SelectedExtDevice.ID == src.LogicalMachineID)
                    {
                        SelectedExtDevice.MenuName = src.Name;
                        nameFound = true;
                        break;
                    }
                }
            }

            if (!nameFound)
            {
                // Device IDs are one-based, while the ExternalDevices list is zero-based.
                int idx = SelectedExtDevice.ID - 1;
                if (idx >= 0 && idx < SystemResources.Frame.ExternalDevices.Count)
                {
                    if (SystemResources.Frame.ExternalDevices[idx].Extra.LogicalDeviceName.Property == null)
                    {
                        SelectedExtDevice.MenuName = "";
                    }
                    else
                    {
                        SelectedExtDevice.MenuName = SystemResources.Frame.ExternalDevices[idx].Extra.LogicalDeviceName.Property.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Turns on property-change handling for every external device, its Extra block and its
        /// acquired info. It also attaches UpdateDeviceName to DeviceProtName so that a
        /// protocol-name change refreshes the device names; UnSubscribeExtDevs undoes each of these
        /// steps.
        /// </summary>
        public void AddDeviceHandlers()
        {
            foreach (Devices.ExternalDevice extDev in SystemResources.Frame.ExternalDevices)
            {
                extDev.AddPropertyChangedEventHandler();
                extDev.Extra.AddPropertyChangedEventHandler();
                extDev.Extra.ExternalDeviceAcquiredDeviceInfo.AddPropertyChangedEventHandler();
                Devices.CplParameters.DeviceProperty name = extDev.Extra.DeviceProtName as Devices.CplParameters.DeviceProperty;
                name.PropertyChanged += new PropertyChangedEventHandler(UpdateDeviceName);
            }
        }

		/// <summary>
		/// Refreshes the MenuName of every device with the same source-then-fallback rule as
		/// SetSourceNameFromLogicalSourceList. It then copies the image and display name of the
		/// list entry at ID-1 onto the selected device.
		/// </summary>
		private void RefreshDevicesProperties()
		{
			int id;

			for (int dev = 0; dev < SystemResources.Frame.ExternalDevices.Count; dev++)
			{
				SystemResources.Frame.ExternalDevices[dev].UpdateDeviceName();

                ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> nameList = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;
                bool nameFound = false;

                // There is no break here, so when several sources share the ID, the last match
                // wins.
                foreach (Devices.ListSrcAliasNames.SourceDispItem src in nameList)
                {
                    if (src.LogicalMachineID >= 1 && src.LogicalMachineID < SystemResources.Frame.ExternalDevices.Count)
                    {
                        if (SystemResources.Frame.ExternalDevices[dev].ID == src.LogicalMachineID)
                        {
                            SystemResources.Frame.ExternalDevices[dev].MenuName = src.Name;
                            nameFound = true;
                        }
                    }
                }

                if (!nameFound)
                {
                    // The fallback reads the device at ID-1, which need not be the device at
                    // position dev.
                    id = SystemResources.Frame.ExternalDevices[dev].ID - 1;
                    if (id >= 0 && id < SystemResources.Frame.ExternalDevices.Count)
                    {
                        if (SystemResources.Frame.ExternalDevices[id].Extra.LogicalDeviceName.Property == null)
                        {
                            SystemResources.Frame.ExternalDevices[dev].MenuName = "";
                        }
                        else
                        {
                            SystemResources.Frame.ExternalDevices[dev].MenuName = SystemResources.Frame.ExternalDevices[id].Extra.LogicalDeviceName.Property.ToString();
                        }
                    }
                }
            }
            // The selected device is updated only after every device in the list has been
            // refreshed.
            if (SelectedExtDevice == null)
                return;

            id = SelectedExtDevice.ID - 1;
            if (id < SystemResources.Frame.ExternalDevices.Count && id >= 0)
            {
                SelectedExtDevice.DeviceImage = SystemResources.Frame.ExternalDevices[id].DeviceImage;
                // With a null protocol name, the image has been copied but DevName is left
                // unchanged.
                if (SystemResources.Frame.ExternalDevices[id].Extra.DeviceProtName.Property == null)
                    return;
                string devProtName = SystemResources.Frame.ExternalDevices[id].Extra.DeviceProtName.Property.ToString();
                // A non-empty protocol name is preferred; an empty one falls back to the logical
                // device name.
                if (devProtName.CompareTo("") != 0)
                {
                    SelectedExtDevice.DevName = devProtName;
                }
                else
                {
                    SelectedExtDevice.DevName = SystemResources.Frame.ExternalDevices[id].Extra.LogicalDeviceName.Property.ToString();
                }
            }
        }

        /// <summary>
        /// Keeps the current selection if it is enabled; otherwise it selects the first enabled
        /// device in list order. If no device is enabled, the selection is left as it was, which
        /// may be a disabled device or null.
        /// </summary>
        public void ResetSelectedExtDev()
        {
            try
            {
                bool enable;

                // if selected machine is disabled, reset it
                if (SelectedExtDevice != null)
                {
                    // Unboxes the property; a null value throws here, and the catch below logs it.
                    enable = (bool)SelectedExtDevice.Extra.IsEnabled.Property;
                    if (enable)
                    {
                        return;
                    }
                }

                foreach (Devices.ExternalDevice exDev in SystemResources.Frame.ExternalDevices)
                {
                    enable = (bool)exDev.Extra.IsEnabled.Property;
                    if (enable)
                    {
                        SelectedExtDevice = exDev;
                        return;
                    }
                }
            }
            catch(Exception o)
            {
                LogNut.LogManager.LogException(o);
            }
        }
        /// <summary>
        /// Copies each list item into the slot at the same position; IsValid 1 marks hex mode. If
        /// the list has more items than there are slots, the indexer throws, the exception is
        /// logged, and the slots already copied keep their new values.
        /// </summary>
        private void LoadUserProtocolCommands()
        {
            try
            {
                ObservableCollection<Devices.ListEmemName.EmemNameItem> emem = SystemResources.Frame.ListCollection.UserProtocolCommands.ItemList as ObservableCollection<Devices.ListEmemName.EmemNameItem>;
                if (emem != null)
                {
                    for (int x = 0; x < emem.Count; x++)
                    {
                        protModel.ProtocolSlave[x].Name = emem[x].EMEMName;
                        protModel.ProtocolSlave[x].Command = emem[x].EMEMComment;
                        if (emem[x].IsValid == 1)
                        {
                            protModel.ProtocolSlave[x].IsHexOrASCII = true;
                        }
                        else
                        {
                            protModel.ProtocolSlave[x].IsHexOrASCII = false;
                        }
                    }
                }
            }
            catch (Exception o)
            {
                LogNut.LogManager.LogException(o);
            }
        }

        /// <summary>
        /// Refreshes a single slot. It does nothing when the list is empty or when the index is
        /// past the end of either the list or the slots.
        /// </summary>
        private void RefreshItem(Devices.IItemList itemList, int index)
        {
            try
            {
                ObservableCollection<Devices.ListEmemName.EmemNameItem> emem = itemList.ItemList as ObservableCollection<Devices.ListEmemName.EmemNameItem>;
                if (emem.Count > 0 && index < emem.Count && protModel.ProtocolSlave.Count > index)
                {
                    protModel.ProtocolSlave[index].Name = emem[index].EMEMName;
                    protModel.ProtocolSlave[index].Command = emem[index].EMEMComment;
                    if (emem[index].IsValid == 1)
                    {
                        protModel.ProtocolSlave[index].IsHexOrASCII = true;
                    }
                    else
                    {
                        protModel.ProtocolSlave[index].IsHexOrASCII = false;
                    }
                }
            }
            catch (Exception o)
            {
                LogNut.LogManager.LogException(o);
            }
        }

        /// <summary>
        /// Refreshes all devices only when the changed protocol-name property carries the same DID
        /// as the selected device.
        /// </summary>
        private void UpdateDeviceName(object sender, PropertyChangedEventArgs e)
        {
            if ((sender as Devices.CplParameters.DeviceProperty).DID == ((Devices.CplParameters.DeviceBase)SelectedExtDevice).DID)
            {
                RefreshDevicesProperties();
            }
        }

        #endregion

        #region ExecuteMethods
        /// <summary>
        /// Swaps to the device picker; the picker's items call ExtDevSelect, and Cancel swaps back.
        /// </summary>
        private void ExecuteDevicePicker(object sender)
        {
            try
            {
                MainCanvas_Visibility = System.Windows.Visibility.Hidden;
                DevicePicker_Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception o)
            {
                LogNut.LogManager.LogException(o);
            }
        }

        /// <summary>
        /// Returns to the main canvas and leaves the selected device unchanged.
        /// </summary>
        private void ExecuteCancelBtnClick(object obj)
        {
            try
            {
                MainCanvas_Visibility = System.Windows.Visibility.Visible;
                DevicePicker_Visibility = System.Windows.Visibility.Hidden;
            }
            catch (Exception o)
            {
                LogNut.LogManager.LogException(o);
            }
        }

        /// <summary>
        /// Writes the keyboard text back to the slot at selectedIndex: a name edit keeps the slot's
        /// current command, and a command edit keeps its current name. The packed word puts the hex
        /// flag in bit 16 and the index in the low 16 bits, so a hex slot with Tag 3 gives 0x10000
        /// | 2 = 0x10002. protModel itself is not changed here.
        /// </summary>
        private void OnKeyboardEnter(object sender, object value)
        {
            ListEmemName emem = SystemResources.Frame.ListCollection.UserProtocolCommands as ListEmemName;
            // Subtraction binds tighter than &, so this is (Tag - 1) & 0xFFFF.
            UInt32 index = (UInt32)(protModel.ProtocolSlave[selectedIndex].Tag - 1 & 0xFFFF);
            UInt32 tag = 0;
            UInt32 validHexorASCII = 0;
            string keyboardVal = value.ToString();

            // Validity is recomputed only when the edited slot is the checked one; a name edit or
            // an ASCII-mode edit sets ValidSend to true without testing the text.
            if (SelectedCommandItem != null && SelectedCommandItem.Tag == selectedIndex + 1)
            {
                //reset Valid Send if changing command or name
                ValidSend = true;

                if (!nameSelected && protModel.ProtocolSlave[selectedIndex].IsHexOrASCII)
                {
                    if (!hexRegex.IsMatch(keyboardVal))
                    {
                        ValidSend = false;
                    }
                }
            }

            tag = 0;
            { tag = (UInt32)(protModel.ProtocolSlave[selectedIndex].IsHexOrASCII ? 1 : 0); }

            validHexorASCII = tag << 16;
            validHexorASCII = validHexorASCII | index;

            // nameSelected was set by ExecuteNameClick and cleared by ExecuteCommandClick before
            // the dialog opened.
            if (nameSelected)
            {
                string tempCommand = protModel.ProtocolSlave[selectedIndex].Command;
                emem.SetEMEMItem(index, keyboardVal, tempCommand, validHexorASCII);
            }
            else
            {
                string tempName = protModel.ProtocolSlave[selectedIndex].Name;
                emem.SetEMEMItem(index, tempName, keyboardVal, validHexorASCII);
            }

            // Cleared before closing so that a later command edit is not taken for a name edit.
            nameSelected = false;
            if (keyboard != null)
            {
                keyboard.Close();
                keyboard = null;
            }
        }

        /// <summary>
        /// Closes the dialog without writing anything back.
        /// </summary>
        private void OnKeyboardCancel(object sender)
        {
            if (keyboard != null)
            {
                keyboard.Close();
                keyboard = null;
            }
        }


        /// <summary>
        /// obj must be the boxed int Tag of the slot (one-based). The keyboard starts with the
        /// current name and is limited to 16 characters. nameSelected and the handlers are set
        /// before ShowDialog, which blocks until Enter or Cancel closes the dialog.
        /// </summary>
        private void ExecuteNameClick(object obj)
        {
            if ((keyboard = new SWR_Keyboard_Input()) != null)
            {
                nameSelected = true;

                keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(OnKeyboardEnter);
                keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(OnKeyboardCancel);

                selectedIndex = (int)obj - 1;

                keyboard.InputLimit = 16;
                keyboard.HeaderMsg = "Enter Name (Limit to 16 Characters)";
                keyboard.Input = protModel.ProtocolSlave[selectedIndex].Name;

                keyboard.ShowDialog();
            }
            else
            {
                LogNut.LogManager.LogError("Error instantiating Keyboard for User Protocol Name Field");
            }
        }

        /// <summary>
        /// Same flow as ExecuteNameClick, but for the command text with a 32-character limit;
        /// nameSelected is cleared first so that Enter writes the command.
        /// </summary>
        private void ExecuteCommandClick(object obj)
        {
            nameSelected = false;
            if ((keyboard = new SWR_Keyboard_Input()) != null)
            {
                keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(OnKeyboardEnter);
                keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(OnKeyboardCancel);

                selectedIndex = (int)obj - 1;

                keyboard.InputLimit = 32;
                keyboard.HeaderMsg = "Enter Command (Limit to 32 Characters)";
                keyboard.Input = protModel.ProtocolSlave[selectedIndex].Command;

                keyboard.ShowDialog();

            }
            else
            {
                LogNut.LogManager.LogError("Error instantiating Keyboard for User Protocol Command Field");
            }
        }

        /// <summary>
        /// Works like a radio group. A checked slot becomes SelectedCommandItem, and its Tag sets
        /// selectedIndex; ValidSend then follows the hex rule. Unchecking clears the selection and
        /// ValidSend. Every other slot is then unchecked, so at most one slot stays checked.
        /// </summary>
        private void ExecuteIndexSelect(object obj)
        {
            UserProtocolModel.ProtocolSlaveModel commandHEX = obj as UserProtocolModel.ProtocolSlaveModel;
            if (commandHEX != null)
            {
                if (commandHEX.IsChecked)
                {
                    SelectedCommandItem = commandHEX;
                    selectedIndex = commandHEX.Tag - 1;

                    if(commandHEX.IsHexOrASCII)
                    {
                        if (!hexRegex.IsMatch(commandHEX.Command))
                        {
                            ValidSend = false;
                        }
                        else
                        {
                            ValidSend = true;
                        }
                    }
                    else
                    {
                        ValidSend = true;
                    }
                }
                else
                {
                    SelectedCommandItem = null;
                    ValidSend = false;
                }
                foreach (UserProtocolModel.ProtocolSlaveModel index in protModel.ProtocolSlave)
                {
                    if (index != commandHEX)
                    {
                        index.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Flips the slot's hex/ASCII mode, recomputes ValidSend if this slot is the selected one,
        /// and writes the slot back with the new packed word. For example, switching Tag 1 to ASCII
        /// packs 0 &lt;&lt; 16 | 0 = 0.
        /// </summary>
        private void ExecuteHexOrASCIISelect(object obj)
        {
            UserProtocolModel.ProtocolSlaveModel commandHEX = obj as UserProtocolModel.ProtocolSlaveModel;
            ListEmemName emem = SystemResources.Frame.ListCollection.UserProtocolCommands as ListEmemName;
            UInt32 validHexorASCII = 0;
            UInt32 index = (UInt32)(commandHEX.Tag - 1 & 0xFFFF);
            if (commandHEX != null)
            {
                commandHEX.IsHexOrASCII = !commandHEX.IsHexOrASCII;

                if (commandHEX.Tag == selectedIndex + 1 && SelectedCommandItem != null)
                {
                    if (commandHEX.IsHexOrASCII)
                    {
                        if (!hexRegex.IsMatch(commandHEX.Command))
                        {
                            ValidSend = false;
                        }
                        else
                        {
                            ValidSend = true;
                        }
                    }
                    else
                    {
                        ValidSend = true;
                    }
                }

                validHexorASCII = 0;
                { validHexorASCII = (UInt32)(commandHEX.IsHexOrASCII ? 1 : 0); }

                validHexorASCII = validHexorASCII << 16;
                validHexorASCII = validHexorASCII | index;

                emem.SetEMEMItem(index, commandHEX.Name, commandHEX.Command, validHexorASCII);
            }
        }

        /// <summary>
        /// Sends only when a slot is selected and both gates hold. The payload goes as a
        /// DEVICES_COMM_USER_PROTOCOL_SND event addressed to the DID of the selected device's Extra
        /// block, with its byte length as the size.
        /// </summary>
        private void ExecuteSendBtnSelect(object obj)
        {
            
            if (selectedCommandItem != null)
            {
                if (ValidProtocol && ValidSend)
                {
                    SharedEnums.E_DID did = ((Devices.CplParameters.DeviceBase)SelectedExtDevice.Extra).DID;
                    byte[] cmd = ConvertStringToByteArray(selectedCommandItem.Name, selectedCommandItem.Command, selectedCommandItem.IsHexOrASCII);
                    short size = (short)cmd.Length;
                    UserProtocolSendEvent(SharedEnums.E_EID.DEVICES_COMM_USER_PROTOCOL_SND, did, cmd, size);
                }
            }
        }

        public UserProtocolModel.ProtocolSlaveModel SelectedCommandItem
        {
            get { return selectedCommandItem; }
            set
            {
                if (selectedCommandItem != value)
                {
                    selectedCommandItem = value;
                    OnPropertyChanged("SelectedCommandItem");

                }
            }
        }

        /// <summary>
        /// ValidProtocol is true only for the USER1 and USER2 interface protocols. A null sender
        /// first clears SelectedExtDevice and then throws on the protocol read; the exception is
        /// logged and the picker stays visible.
        /// </summary>
        private void ExecuteExtDevSelect(object sender)
        {
            try
            {
                SelectedExtDevice = sender as Devices.ExternalDevice;
                int vtrIfProtocolValue = Convert.ToInt32((SelectedExtDevice.VtrIfProtocol.Property));
                if (vtrIfProtocolValue == (int)Devices.E_VtrIfProtocol.VTR_IF_USER1 || vtrIfProtocolValue == (int)Devices.E_VtrIfProtocol.VTR_IF_USER2)
                {
                    ValidProtocol = true;
                }
                else
                {
                    ValidProtocol = false;
                }
                DevicePicker_Visibility = System.Windows.Visibility.Hidden;
                MainCanvas_Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception o)
            {
                LogNut.LogManager.LogException(o);
            }
        }

        #endregion

        #region Base members
        /// <summary>
        /// Hooks the command list first, then the devices, then runs the base subscription.
        /// </summary>
        public override void Subscribe()
        {
            this.SubscribeUserProtocolCommandList();
            SubscribeToDevices();
            base.Subscribe();
        }

        /// <summary>
        /// Subscribes the external device instances and their children to obtain CPL parameters that are part of these devices
        /// </summary>
        private void SubscribeToDevices()
        {
            try
            {
                // The lock covers only the queuing of the work, not the deferred handler setup
                // itself.
                lock (this)
                {
                    //add handlers after list is updated to be safe
                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                        {
                            AddDeviceHandlers();
                            ResetSelectedExtDev();
                        }));
                }

                // These run at once, before the queued handler setup and device reset, so they see
                // the selection as it was on entry.
                RefreshDevicesProperties();
                SetSourceNameFromLogicalSourceList();

                // When the reported surface differs from the stored one, the stored value is
                // updated; on any entry after the first, this also raises
                // requiresDevicePrefRefresh, which is then cleared just below.
                if (SystemResources.Frame.Surface_Global.WhatSurfaceAmI.Property != null
                    && surface != (CtrlSurfaceIDType)Enum.ToObject(typeof(CtrlSurfaceIDType), SystemResources.Frame.Surface_Global.WhatSurfaceAmI.Property))
                {
                    CtrlSurfaceIDType surfaceIdType = (CtrlSurfaceIDType)Enum.ToObject(typeof(CtrlSurfaceIDType), SystemResources.Frame.Surface_Global.WhatSurfaceAmI.Property);
                    surface = surfaceIdType;
                    if (!firstTimeIntoMenu)
                    {
                        requiresDevicePrefRefresh = true;
                    }
                }
                if (requiresDevicePrefRefresh)
                {
                    requiresDevicePrefRefresh = false;
                }

                firstTimeIntoMenu = false;
            }
            catch (Exception o)
            {
                LogNut.LogManager.LogException(o);
            }
        }

        private void SubscribeUserProtocolCommandList()
        {
            // The delegate is kept in a field so that the same instance is the one added to
            // ListReady.
            UserProtocolCommandListReadyHandler = new EventHandler(OnUserProtocolCommandListReady);
            SubscribeUserProtocolCommandList(UserProtocolCommandListReadyHandler);
        }

        /// <summary>
        /// The command list has arrived: the command slots are filled from it on the UI thread.
        /// </summary>
        private void OnUserProtocolCommandListReady(object sender, EventArgs e)
        {
            // The load is queued rather than run inside the event, so the raiser returns before
            // the slots are filled.
            Dispatcher.BeginInvoke(new Action(LoadUserProtocolCommands));
        }

        private static void SubscribeUserProtocolCommandList(EventHandler listReadyHandler)
        {
            try
            {
                // The handler is attached before Subscribe, so a ListReady raised from within
                // Subscribe still reaches it.
                SystemResources.Frame.ListCollection.UserProtocolCommands.ListReady += listReadyHandler;
                SystemResources.Frame.ListCollection.UserProtocolCommands.Subscribe();
            }
            catch (Exception o)
            {
                LogNut.LogManager.LogException(o);
            }
        }

        /// <summary>
        /// Removes the device handlers before the base unsubscription.
        /// </summary>
        public override void Unsubscribe()
        {
            UnSubscribeExtDevs();
            base.Unsubscribe();
        }

        public void UnSubscribeExtDevs()
        {
            try
            {
                foreach (Devices.ExternalDevice extDev in SystemResources.Frame.ExternalDevices)
                {
                    extDev.RemovePropertyChangedEventHandler();
                    extDev.Extra.RemovePropertyChangedEventHandler();
                    extDev.Extra.ExternalDeviceAcquiredDeviceInfo.RemovePropertyChangedEventHandler();
                    Devices.CplParameters.DeviceProperty name = extDev.Extra.DeviceProtName as Devices.CplParameters.DeviceProperty;
                    // Removing a new delegate works because delegates compare equal by target and
                    // method.
                    name.PropertyChanged -= new PropertyChangedEventHandler(UpdateDeviceName);
                }
            }
            catch (Exception o)
            {
                LogNut.LogManager.LogException(o);
            }
        }

        #endregion

        #region Local helper functions

        /// <summary>
        /// SetEvent's returned status is kept but not acted on here. Exceptions are logged and then
        /// rethrown with their original stack.
        /// </summary>
        private void UserProtocolSendEvent(E_EID EID, E_DID did, object data, Int16 dataSize)
        {
            try
            {
                CPLCommand cplCmd = CPLProvider.Instance.Command;
                Int16 sendStatus = cplCmd.SetEvent(EID, did, data, dataSize);
            }
            catch (Exception o)
            {
                LogNut.LogManager.LogException(o);
                throw ;
            }
        }

        /// <summary>
        /// Payload layout: one ASCII flag character ('1' for hex, '0' for ASCII), the name, a NUL,
        /// the command and a final NUL. For name "PLAY" and command "0A" in hex mode, this gives
        /// "1PLAY\00A\0", which is 9 bytes. Hex text is sent as its ASCII characters, not converted
        /// to binary values, and Encoding.ASCII turns non-ASCII characters into '?'.
        /// </summary>
        private byte[] ConvertStringToByteArray(string name, string command, bool isHexOrASCII)
        {
            byte[] convertedCommand;
            char setCommandType = isHexOrASCII ? '1' : '0';
           
            convertedCommand = Encoding.ASCII.GetBytes(setCommandType + name + (char)0x0 + command + (char)0x0);
		    return convertedCommand;
        }
        #endregion Local helper functions
    }
}
