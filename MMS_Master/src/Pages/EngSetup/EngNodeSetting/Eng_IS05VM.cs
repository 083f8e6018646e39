/*
 * Runs an engineering settings page for NMOS: six controller node rows (name, address, IS-05 flag)
 * plus frame-wide registry settings (enable, registry address, two ports, enabled flag, group hint
 * prefix, version). Values come in from the frame: Subscribe attaches handlers to the NmosConfig
 * device properties and to the controllers list, and each handler copies the current value into a
 * bound property. Edits go out through commands that open modal keypads or keyboards, read the
 * result from the input window's Tag after ShowDialog returns, then write a node row through
 * NodeControlModel.UpdateFrame or send a set request through CPLProvider. The toggle, address,
 * port and version commands do not set their bound properties, so the page shows their change only
 * once the frame reports it back. Addresses cross that boundary as a uint with the first octet in
 * the most significant byte, converted with FlipAddress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows;
using System.Windows.Input;
using CplClient;
using CsLib;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    public partial class Eng_IS05VM : PageModelBase
    {
        #region Local Variables

        /// <summary>
        /// Shared by the per-node address command and the registry address command; its Enter
        /// handler checks the typed text and sets Tag to false for rejected input.
        /// </summary>
        private CustomControls.IP_Numerical_Input ipKeypad;
        private SWR_Keyboard_Input keyboard;
        /// <summary>
        /// Limited to 5 characters, the same length as defaultGroupHintPrefix.
        /// </summary>
        private SWR_Keyboard_Input groupHintPrefixKeyboard;
        /// <summary>
        /// Shared by node-name headers and both registry port commands; its result comes back
        /// through Input and Tag.
        /// </summary>
        private SWR_Num_Input portKeypad;

        /// <summary>
        /// Kept in a field so that Unsubscribe removes the same delegate instance that Subscribe
        /// added to ListReady.
        /// </summary>
        private EventHandler nmosControllersListHandler;
        /// <summary>
        /// The fields from here to registryVersion mirror frame values and are written through
        /// their properties by the property-changed handlers; groupHintPrefix is also written by
        /// ExecuteGroupHintPrefixCmd.
        /// </summary>
        private bool globalEnableNmos = false;
        private string registryIPAddress;
        private string registryPortInput;
        private string registryPortOutput;
        private bool registryIsEnabled;
        private string groupHintPrefix;
        /// <summary>
        /// Holds NMOS_v1_3 until the frame first reports a version through
        /// OnNmosRegistryVersionPropertyChanged.
        /// </summary>
        private eNmosVersion registryVersion = eNmosVersion.NMOS_v1_3;

        /// <summary>
        /// Used when the group hint prefix entry is confirmed empty or as ".".
        /// </summary>
        private string defaultGroupHintPrefix = "KFSwr";

        #endregion

        #region Constructor

        public Eng_IS05VM()
            : base()
        {
            // Node rows are built before the commands, so the index-based commands always find six
            // rows, positions 0 to 5.
            InitializeNodes();
            InitializeCommands();
            keyboard = new SWR_Keyboard_Input();
            // Node names are capped at 22 characters by the keyboard.
            keyboard.InputLimit = 22;
            keyboard.Enter += Keyboard_Enter;
            keyboard.Cancel += Keyboard_Cancel;

            keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/NodeName").InnerText;
            // Each input window is owned by the main window, so its ShowDialog blocks the page
            // until the window is hidden or closed.
            keyboard.Owner = System.Windows.Application.Current.MainWindow;

            ipKeypad = new IP_Numerical_Input();
            ipKeypad.Enter += keypad_Enter;
            ipKeypad.Cancel += keypad_Cancel;
            ipKeypad.Owner = System.Windows.Application.Current.MainWindow;
            // The keypad shows a hint about clearing the field; ExecuteNodeIPCmd treats a
            // confirmed empty entry as a request to clear the node.
            ipKeypad.Msg_Box.Text = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/EnterEmptyFieldToDeleteNode").InnerText;
            ipKeypad.Msg_Box_Border.Visibility = Visibility.Visible;
            ipKeypad.Height = 455;

            portKeypad = new SWR_Num_Input();
            portKeypad.Enter += OnKeypadEnter;
            portKeypad.Cancel += OnKeypadCancel;
            // Entries are limited to the range 0 to 65536 on the knob.
            portKeypad.KnobMax = 65536;
            portKeypad.KnobMin = 0;
            portKeypad.Owner = System.Windows.Application.Current.MainWindow;
            portKeypad.HeaderMsg = "Port";
            // The keypad is sized to 52% of the main window, e.g. a 1000-pixel window gives a
            // 520-pixel keypad.
            portKeypad.Height = System.Windows.Application.Current.MainWindow.Height * 0.52;

            groupHintPrefixKeyboard = new SWR_Keyboard_Input();
            groupHintPrefixKeyboard.InputLimit = 5;
            groupHintPrefixKeyboard.Enter += GroupHintPrefixKeyboard_Enter;
            groupHintPrefixKeyboard.Cancel += GroupHintPrefixKeyboard_Cancel;

            groupHintPrefixKeyboard.HeaderMsg = "Group Hint Prefix";
            groupHintPrefixKeyboard.Owner = Application.Current.MainWindow;

        }

        void OnKeypadEnter(object sender, object Value)
        {
            // Only portKeypad has this handler attached, so the cast yields the same window the
            // field already holds.
            portKeypad = sender as SWR_Num_Input;
            // A dot entry is taken as the knob maximum, 65536 with the constructor's setting; any
            // other value is stored as given.
            if (MMSMasterHelper.IsDot(Value))
            {
                portKeypad.Input = portKeypad.KnobMax;
            }
            else
            {
                portKeypad.Input = Value;
            }
            // Tag true marks a confirmed entry; hiding the window lets the caller's ShowDialog
            // return and read Tag and Input.
            portKeypad.Tag = true;
            portKeypad.Visibility = System.Windows.Visibility.Hidden;
        }

        void OnKeypadCancel(object sender)
        {
            // Tag false makes ExecuteGlobalPortNMosCmd return without sending anything.
            portKeypad.Tag = false;
        }

        void Keyboard_Enter(object sender, object value)
        {
            // The typed text is not copied here; the caller reads keyboard.Input after ShowDialog
            // returns.
            keyboard.Tag = true;
            keyboard.Visibility = System.Windows.Visibility.Hidden;
        }

        void Keyboard_Cancel(object sender)
        {
            keyboard.Tag = false;
        }

        void GroupHintPrefixKeyboard_Enter(object sender, object value)
        {
            groupHintPrefixKeyboard.Tag = true;
            groupHintPrefixKeyboard.Visibility = Visibility.Hidden;
        }

        void GroupHintPrefixKeyboard_Cancel(object sender)
        {
            groupHintPrefixKeyboard.Tag = false;
        }

        void keypad_Cancel(object sender)
        {
            ipKeypad.Tag = false;
        }

        void keypad_Enter(object sender, object Value)
        {
            CustomControls.IP_Numerical_Input ipInput = sender as CustomControls.IP_Numerical_Input;

            string IPAddress = ipInput.Text_Input.Text;

            if (string.IsNullOrEmpty(IPAddress) || PageHelper.IsValidIP(IPAddress) || IPAddress.CompareTo(".") == 0 || IPAddress.CompareTo("0") == 0 || IPAddress.CompareTo("") == 0
                || IPAddress.CompareTo("0.0.0.0") == 0)
            {
                ipKeypad.Tag = true;
                ipKeypad.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                // Rejected text leaves Tag false, so the caller sends nothing, and the keypad is
                // hidden before the modal warning opens.
                ipKeypad.Tag = false;
                ipKeypad.Visibility = System.Windows.Visibility.Hidden;
                DisplayWarningMessage();
            }
        }

        /// <summary>
        /// Shows a localized, OK-only information box and blocks until it is closed.
        /// </summary>
        public void DisplayWarningMessage()
        {
            string headerTitle = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
            string msgInvalIp = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidIPAddress").InnerText;
            Dialog_Box dialog = new Dialog_Box(headerTitle, msgInvalIp, MessageBoxButton.OK);
            dialog.Owner = Application.Current.MainWindow;
            dialog.Topmost = true;
            dialog.MMS_Icon = DialogBoxIcon.Info;
            dialog.ShowDialog();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Six rows whose list position equals their Index, so commands can index the list directly
        /// after a bounds check.
        /// </summary>
        public List<NodeControlModel> NodeControlList { get; private set; }

        #endregion

        #region Overrides

        public override void Subscribe()
        {
            nmosControllersListHandler = new EventHandler(OnNmosControllersListReady);
            SystemResources.Frame.ListCollection.NmosControllersList.ListReady += nmosControllersListHandler;
            // The list subscription starts only after ListReady has a handler, so its first ready
            // event reaches OnNmosControllersListReady.
            SystemResources.Frame.ListCollection.NmosControllersList.Subscribe();

            // Each handler is attached only when the config value is a DeviceProperty; otherwise
            // that bound property keeps its last value.
            var prop = Frame.Instance.NmosConfig.EnableNMOS as DeviceProperty;
            if (prop != null)
            {
                prop.PropertyChanged += OnNmosEnabledPropertyChanged;
            }

            prop = Frame.Instance.NmosConfig.IPAddress as DeviceProperty;
            if (prop != null)
            {
                prop.PropertyChanged += OnNmosRegistryIPPropertyChanged;
            }

            prop = Frame.Instance.NmosConfig.PortInput as DeviceProperty;
            if (prop != null)
            {
                prop.PropertyChanged += OnNmosRegistryPortInputPropertyChanged;
            }

            prop = Frame.Instance.NmosConfig.PortOutput as DeviceProperty;
            if (prop != null)
            {
                prop.PropertyChanged += OnNmosRegistryPortOutputPropertyChanged;
            }

            prop = Frame.Instance.NmosConfig.IsEnabled as DeviceProperty;
            if (prop != null)
            {
                prop.PropertyChanged += OnNmosIsEnabledPropertyChanged;
            }

            prop = Frame.Instance.NmosConfig.GroupPrefixHint as DeviceProperty;
            if (prop != null)
            {
                prop.PropertyChanged += OnNmosGroupPrefixHintPropertyChanged;
            }

            prop = Frame.Instance.NmosConfig.Version as DeviceProperty;
            if (prop != null)
            {
                prop.PropertyChanged += OnNmosRegistryVersionPropertyChanged;
            }

            // Runs last, after every handler is attached, so change notifications it may cause are
            // delivered to them.
            Frame.Instance.NmosConfig.Resubscribe();
        }

        public override void Unsubscribe()
        {
            // Removes each handler from the same property it was attached to; Subscribe and
            // Unsubscribe must be called in pairs, since a second Subscribe adds every handler
            // again.
            SystemResources.Frame.ListCollection.NmosControllersList.ListReady -= nmosControllersListHandler;
            nmosControllersListHandler -= new EventHandler(OnNmosControllersListReady);
            SystemResources.Frame.ListCollection.NmosControllersList.Unsubscribe();

            DeviceProperty prop = Frame.Instance.NmosConfig.EnableNMOS as DeviceProperty;
            if (prop != null) prop.PropertyChanged -= OnNmosEnabledPropertyChanged;

            prop = Frame.Instance.NmosConfig.IPAddress as DeviceProperty;
            if (prop != null) prop.PropertyChanged -= OnNmosRegistryIPPropertyChanged;

            prop = Frame.Instance.NmosConfig.PortInput as DeviceProperty;
            if (prop != null) prop.PropertyChanged -= OnNmosRegistryPortInputPropertyChanged;

            prop = Frame.Instance.NmosConfig.PortOutput as DeviceProperty;
            if (prop != null) prop.PropertyChanged -= OnNmosRegistryPortOutputPropertyChanged;

            prop = Frame.Instance.NmosConfig.IsEnabled as DeviceProperty;
            if (prop != null) prop.PropertyChanged -= OnNmosIsEnabledPropertyChanged;

            prop = Frame.Instance.NmosConfig.GroupPrefixHint as DeviceProperty;
            if (prop != null) prop.PropertyChanged -= OnNmosGroupPrefixHintPropertyChanged;

            prop = Frame.Instance.NmosConfig.Version as DeviceProperty;
            if (prop != null) prop.PropertyChanged -= OnNmosRegistryVersionPropertyChanged;
        }

        public void ResetNodeState()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnControlSurfacesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IProperty prp = sender as IProperty;
            // The low four bits of the DID pick the row, e.g. a DID of 0x23 gives 3; values 6 to
            // 15 match no row and nothing is updated.
            int controlIndex = (int)prp.DID & 0xF;
            UpdateSurfaceControlNode(controlIndex);
        }

        /// <summary>
        /// Copies each controller entry of the frame's list into the node with its index. An
        /// address of 0 is an empty entry (UpdateFrame sends an empty NodeIP as 0).
        /// </summary>
        private void OnNmosControllersListReady(object sender, EventArgs e)
        {
            foreach (ListNmosControllers.NmosControllerDispItem item in SystemResources.Frame.ListCollection.NmosControllersList.ItemList)
            {
                // List entries are matched by IndexId, so entries whose IndexId is not 0 to 5 are
                // skipped.
                NodeControlModel node = NodeControlList.Find(a => a.Index == item.IndexId);
                if (node != null)
                {
                    node.NodeName = item.Name;
                    // Non-zero addresses go through ConvertUintToIPAddress to restore octet order.
                    node.NodeIP = item.Ip == 0 ? string.Empty : ConvertUintToIPAddress(item.Ip).ToString();
                    node.NodeEnableIS05 = item.Enabled;
                }
            }
        }

        private void OnNmosEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The bound property raises a change only when the reported value differs from the
            // cached one.
            GlobalEnableNmos = SystemResources.Frame.NmosConfig.NmosEnable();
        }

        private void OnNmosRegistryIPPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RegistryIPAddress = ConvertUintToIPAddress(SystemResources.Frame.NmosConfig.GetIPAddress()).ToString();
        }

        private void OnNmosRegistryPortInputPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ports are kept as strings so they can be bound and passed straight back into
            // portKeypad.Input.
            RegistryPortInput = SystemResources.Frame.NmosConfig.GetPortInput().ToString();
        }

        private void OnNmosRegistryPortOutputPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RegistryPortOutput = SystemResources.Frame.NmosConfig.GetPortOutput().ToString();
        }

        private void OnNmosIsEnabledPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RegistryIsEnabled = SystemResources.Frame.NmosConfig.IsNmosEnabled();
        }

        private void OnNmosGroupPrefixHintPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            GroupHintPrefix = SystemResources.Frame.NmosConfig.GetGroupPrefixHint();
        }

        private void OnNmosRegistryVersionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RegistryVersion = SystemResources.Frame.NmosConfig.GetVersion();
        }

        /// <summary>
        /// After the flip, IPAddress(long) takes the lowest byte as the first octet: a frame value
        /// 0x11223344 flips to 0x44332211 and yields octets 0x11, 0x22, 0x33, 0x44 in that order.
        /// </summary>
        private static IPAddress ConvertUintToIPAddress(uint source)
        {
            uint FlippedAddress = FlipAddress(source);
            Int64 Int64Address = Convert.ToInt64(FlippedAddress);
            return new IPAddress(Int64Address);
        }

        /// <summary>
        /// Reverses the four bytes, e.g. 0x11223344 becomes 0x44332211; applying it twice gives
        /// back the input.
        /// </summary>
        private static uint FlipAddress(uint source)
        {
            return ((source & 0xFF) << 24) | ((source & 0xFF00) << 8) |
            ((source & 0xFF0000) >> 8) | ((source & 0xFF000000) >> 24);
        }

        /// <summary>
        /// A null address gives 0, so empty node addresses reach the frame as 0.
        /// </summary>
        private static uint ConvertIPtoUint(IPAddress address)
        {
            UInt32 Int32Address = 0;

            if (address != null)
            {
                byte[] IpAddressBytearray = address.GetAddressBytes();
                // The network-order bytes are read in host order, little-endian on a typical PC:
                // octets 0x11, 0x22, 0x33, 0x44 read as 0x44332211 and flip to 0x11223344, the
                // inverse of ConvertUintToIPAddress.
                UInt32 IpTempUint32 = BitConverter.ToUInt32(IpAddressBytearray, 0);

                Int32Address = FlipAddress(IpTempUint32);
            }

            return Int32Address;
        }

        #endregion

        #region Command Methods

        private void InitializeNodes()
        {
            NodeControlList = new List<NodeControlModel>();

            // Each row gets its loop index as Index, so list position and Index always agree.
            for (int i = 0; i < 6; i++)
            {
                NodeControlList.Add(new NodeControlModel(i, this));
            }
        }

        public void UpdateSurfaceControlNode(int index)
        {
            // A row is looked up by Index, and an index with no row does nothing.
            NodeControlModel node = NodeControlList.Find(a => a.Index == index);
            if (node != null)
            {
                node.Update();
            }
        }

        #endregion

        #region Commands

        #region Node Commands

        public ICommand NodeNameCmd { get; set; }

        public ICommand NodeIPCmd { get; set; }

        public ICommand NodeIS05Cmd { get; set; }
        public ICommand GlobalEnableNmosCmd { get; set; }
        public ICommand GlobalIPAddressNMosCmd { get; set; }
        public ICommand GlobalPortNMosCmd { get; set; }
        public ICommand GlobalNMosIsEnabled { get; set; }
        public ICommand GroupHintPrefixCmd { get; set; }
        public ICommand GlobalVersionCmd { get; set; }

        #endregion

        #endregion

        #region Initialization

        private void InitializeCommands()
        {
            NodeNameCmd = new RelayCommand(ExecuteNodeNameCmd);
            NodeIPCmd = new RelayCommand(ExecuteNodeIPCmd);
            NodeIS05Cmd = new RelayCommand(ExecuteNodeIS05Cmd);
            GlobalEnableNmosCmd = new RelayCommand(ExecuteGlobalEnableCommand);
            GlobalIPAddressNMosCmd = new RelayCommand(ExecuteGlobalIPAddressNMosCmd);
            GlobalPortNMosCmd = new RelayCommand(ExecuteGlobalPortNMosCmd);
            GlobalNMosIsEnabled = new RelayCommand(ExecuteGlobalNMosIsEnabled);
            GroupHintPrefixCmd = new RelayCommand(ExecuteGroupHintPrefixCmd);
            GlobalVersionCmd = new RelayCommand(ExecuteGlobalVersionCmd);
        }

        #endregion

        #region Command Methods

        private void ExecuteNodeNameCmd(object nodeIndex)
        {
            // The command parameter must be a boxed int; the bounds check ignores out-of-range
            // indexes.
            int index = (int)nodeIndex;
            if (index >= 0 && index < NodeControlList.Count)
            {
                // The keyboard opens prefilled with the current name, so confirming without edits
                // resends the same name.
                keyboard.Input = NodeControlList[index].NodeName;
                portKeypad.HeaderMsg = "IP Port" + index;
                keyboard.ShowDialog();

                string output = "0";
                output = keyboard.Input as string;

                // Only a confirmed, non-empty name is written; an empty entry leaves the row and
                // the frame unchanged.
                if ((bool)keyboard.Tag)
                {
                    if (!string.IsNullOrEmpty(output))
                    {
                        NodeControlList[index].SetNodeName(output);
                    }
                }
            }
        }

        private void ExecuteNodeIPCmd(object nodeIndex)
        {
            int index = (int)nodeIndex;
            if (index >= 0 && index < NodeControlList.Count)
            {
                ipKeypad.Input = NodeControlList[index].NodeIP;
                // The header joins two localized strings and the index, so row 2 ends in "2".
                ipKeypad.HeaderMsg = string.Format("{0}{1}{2}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/IPAddress-").InnerText, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/Node").InnerText, index);
                // Tag is reset before showing so that a keypad closed without Enter reads as not
                // confirmed.
                ipKeypad.Tag = false;
                ipKeypad.ShowDialog();

                if ((bool)ipKeypad.Tag)
                {
                    if (string.IsNullOrEmpty(ipKeypad.Input as string))
                    {
                        if (DisplayConfirmationMessage())
                        {
                            NodeControlList[index].ResetNode();
                            NodeControlList[index].SetIPAddress("0.0.0.0");
                        }
                    }
                    else
                    {
                        string IPAddress = ipKeypad.Input as string;
                        if (IPAddress == "." || IPAddress == "0" || IPAddress == "")
                        {
                            IPAddress = "0.0.0.0";
                        }
                        NodeControlList[index].SetIPAddress(IPAddress);
                    }
                }
            }
        }

        public bool DisplayConfirmationMessage()
        {
            string headerTitle = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
            string msgEmptyField = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EmptyFieldDeleteNode").InnerText;
            Dialog_Box dialog = new Dialog_Box(headerTitle, msgEmptyField, MessageBoxButton.YesNo);
            dialog.Owner = Application.Current.MainWindow;
            dialog.Topmost = true;
            dialog.MMS_Icon = DialogBoxIcon.Info;
            dialog.ShowDialog();
            // The dialog stores a WinForms DialogResult in Tag; only Yes returns true.
            if ((System.Windows.Forms.DialogResult)dialog.Tag == System.Windows.Forms.DialogResult.Yes)
                return true;
            else
                return false;
        }

        private void ExecuteNodeIS05Cmd(object nodeIndex)
        {
            int index = (int)nodeIndex;
            if (index >= 0 && index < NodeControlList.Count)
            {
                // The local flag is flipped first, because UpdateFrame sends the row's current
                // fields, including this one.
                NodeControlList[index].NodeEnableIS05 = !NodeControlList[index].NodeEnableIS05;
                NodeControlList[index].SetIS05();
            }
        }

        #endregion

        #region Node Control Model
        /// <summary>
        /// One controller row; each setter raises a change only when the value differs, and every
        /// Set method writes the field and then pushes the whole row so the frame gets all three
        /// fields together.
        /// </summary>
        public class NodeControlModel : UIShared.ViewModel.ModelBase
        {
            private string nodeName;
            private string nodeIP = string.Empty;
            private bool nodeEnableIS05;
            private Eng_IS05VM parent;

            public int Index { get; private set; }

            public string NodeName
            {
                get { return nodeName; }
                set
                {
                    if (nodeName != value)
                    {
                        nodeName = value;
                        OnPropertyChanged("NodeName");
                    }
                }
            }

            public string NodeIP
            {
                get { return nodeIP; }
                set
                {
                    if (nodeIP != value)
                    {
                        nodeIP = value;
                        OnPropertyChanged("NodeIP");
                    }
                }
            }

            public bool NodeEnableIS05
            {
                get { return nodeEnableIS05; }
                set
                {
                    if (nodeEnableIS05 != value)
                    {
                        nodeEnableIS05 = value;
                        OnPropertyChanged("NodeEnableIS05");
                    }
                }
            }

            /// <summary>
            /// Index is fixed at construction and used as the IndexId of every item this row sends.
            /// </summary>
            public NodeControlModel(int index, Eng_IS05VM parent)
            {
                Index = index;
                this.parent = parent;
            }

            public void SetNodeName(string name)
            {
                NodeName = name;
                UpdateFrame();
            }

            public void UpdateFrame()
            {
                ListNmosControllers l = SystemResources.Frame.ListCollection.NmosControllersList;
                NmosControllerItem item = new NmosControllerItem();
                item.IndexId = (ushort)Index;
                // An empty NodeIP is sent as 0; any other text goes through IPAddress.Parse, which
                // throws when the text is not an address.
                item.Ip = Eng_IS05VM.ConvertIPtoUint(string.IsNullOrEmpty(NodeIP) ? null : IPAddress.Parse(NodeIP));
                item.Name = NodeName;
                item.Enabled = NodeEnableIS05;
                // One call writes index, address, name and enable flag together.
                l.SetNmosControllerItem(item);
            }

            public void SetIPAddress(string ipaddr)
            {
                NodeIP = ipaddr;
                UpdateFrame();
            }

            public void SetIS05()
            {
                UpdateFrame();
            }

            public void ResetNode()
            {
            }

            public void Update()
            {
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The bound properties from here to RegistryVersion are written by the frame's
        /// property-changed handlers and raise a change only when the value differs.
        /// </summary>
        public bool GlobalEnableNmos
        {
            get { return globalEnableNmos; }
            set
            {
                if (globalEnableNmos != value)
                {
                    globalEnableNmos = value;
                    OnPropertyChanged("GlobalEnableNmos");
                }
            }
        }

        public string RegistryIPAddress
        {
            get { return registryIPAddress; }
            set
            {
                if (registryIPAddress != value)
                {
                    registryIPAddress = value;
                    OnPropertyChanged("RegistryIPAddress");
                }
            }
        }

        public string RegistryPortInput
        {
            get { return registryPortInput; }
            set
            {
                if (registryPortInput != value)
                {
                    registryPortInput = value;
                    OnPropertyChanged("RegistryPortInput");
                }
            }
        }

        public string RegistryPortOutput
        {
            get { return registryPortOutput; }
            set
            {
                if (registryPortOutput != value)
                {
                    registryPortOutput = value;
                    OnPropertyChanged("RegistryPortOutput");
                }
            }
        }

        public bool RegistryIsEnabled
        {
            get { return registryIsEnabled; }
            set
            {
                if (registryIsEnabled != value)
                {
                    registryIsEnabled = value;
                    OnPropertyChanged("RegistryIsEnabled");
                }
            }
        }

        public string GroupHintPrefix
        {
            get { return groupHintPrefix; }
            set
            {
                if (groupHintPrefix != value)
                {
                    groupHintPrefix = value;
                    OnPropertyChanged("GroupHintPrefix");
                }
            }
        }

        public eNmosVersion RegistryVersion
        {
            get { return registryVersion; }
            set
            {
                if (registryVersion != value)
                {
                    registryVersion = value;
                    OnPropertyChanged("RegistryVersion");
                }
            }
        }

        #endregion

        #region Command Methods
        private void ExecuteGlobalEnableCommand(object nodeIndex)
        {
            // Sends the inverse of the cached flag; GlobalEnableNmos changes only when the frame
            // reports back through OnNmosEnabledPropertyChanged.
            CPLProvider.Instance.Command.SetBool(E_PID.PID_NMOS_NODE_ENABLED, E_DID.DID_NMOS_NODE, E_Cpl2SetType.SETREQ, !GlobalEnableNmos);
        }

        private void ExecuteGroupHintPrefixCmd(object nodeIndex)
        {
            // The warning comes first; if it is cancelled, the method returns with nothing sent.
            if (ProceedAfterGroupHintPrefixWarningMessage())
            {
                groupHintPrefixKeyboard.Input = GroupHintPrefix;

                groupHintPrefixKeyboard.ShowDialog();

                // Tag is true only when the keyboard was confirmed; an empty or "." entry restores
                // the default prefix.
                if ((bool)groupHintPrefixKeyboard.Tag)
                {
                    string KeyboardInput = groupHintPrefixKeyboard.Input as string;
                    if (!string.IsNullOrEmpty(KeyboardInput))
                    {
                        if (KeyboardInput == ".")
                        {
                            GroupHintPrefix = defaultGroupHintPrefix;
                        }
                        else
                        {
                            GroupHintPrefix = KeyboardInput;      
                        }
                    }
                    else
                    {
                        GroupHintPrefix = defaultGroupHintPrefix;
                    }
                }

                // This send runs whenever the warning was accepted, so a cancelled keyboard
                // resends the current prefix unchanged.
                CPLProvider.Instance.Command.SetpChar(E_PID.PID_NMOS_GROUP_PREFIX_HINT, E_DID.DID_NMOS_NODE, E_Cpl2SetType.SETREQ, GroupHintPrefix);
            }
        }

        private void ExecuteGlobalVersionCmd(object sender)
        {
            try
            {
                // The parameter goes through ToUInt32 and then ToInt16; non-numeric input or a
                // value above 32767 throws, is logged, and nothing is sent.
                UInt32 version = System.Convert.ToUInt32(sender);
                CPLProvider.Instance.Command.SetUInt16(E_PID.PID_NMOS_NODE_VERSION, E_DID.DID_NMOS_NODE, E_Cpl2SetType.SETREQ, System.Convert.ToInt16(version));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public bool ProceedAfterGroupHintPrefixWarningMessage()
        {
            string headerTitle = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Warning").InnerText;
            // This message text is inline, not read from the localization file like the header.
            string msgEmptyField = "Adjusting this value after Logical Devices or Router Sources have been configured could cause interoperability problems.  It is recommended to use the default value unless multiple Switchers exist in the same topology.";
            Dialog_Box dialog = new Dialog_Box(headerTitle, msgEmptyField, MessageBoxButton.OKCancel);
            dialog.Owner = Application.Current.MainWindow;
            dialog.Topmost = true;
            dialog.MMS_Icon = DialogBoxIcon.Warning;
            // Width and font size are set on the message box before it is shown.
            dialog.messageTextBox.Width = 400; 
            dialog.messageTextBox.FontSize = 16;
            dialog.ShowDialog();
            // IsAccepted reflects the OK button; Cancel returns false.
            if (dialog.IsAccepted)
                return true;
            else
                return false;
        }

        private void ExecuteGlobalIPAddressNMosCmd(object sender)
        {
            // The keypad opens prefilled with the registry address the frame last reported.
            ipKeypad.Input = RegistryIPAddress;
            ipKeypad.HeaderMsg = "NMOS IP Address";
            // Tag is reset so that a keypad closed without Enter counts as not confirmed and
            // returns early.
            ipKeypad.Tag = false;
            ipKeypad.ShowDialog();

            if (!(bool)ipKeypad.Tag)
            {
                return;
            }

            // A cancelled or rejected entry sends nothing. A confirmed entry that is empty or "."
            // sends 0.0.0.0.
            string ipResult = "0.0.0.0";

            if ((bool)ipKeypad.Tag)
            {
                if (!string.IsNullOrEmpty(ipKeypad.Input as string))
                {
                    if ((ipKeypad.Input as string).CompareTo(".") != 0)
                    {
                        ipResult = ipKeypad.Input as string;
                    }
                }
            }

            CPLProvider.Instance.Command.SetUInt32(E_PID.PID_NMOS_IP_ADDRESS, E_DID.DID_NMOS_NODE, E_Cpl2SetType.SETREQ,
                            ConvertIPtoUint(System.Net.IPAddress.Parse(ipResult)));
        }

        private void ExecuteGlobalPortNMosCmd(object sender)
        {
            // The parameter picks the port: true edits the input port and sends the control port,
            // false edits the output port and sends the websocket port.
            bool IsPortInput = Convert.ToBoolean(sender);

            // The keypad opens prefilled with the matching port string the frame last reported.
            portKeypad.Input = IsPortInput ? RegistryPortInput : RegistryPortOutput;
            portKeypad.HeaderMsg = "NMOS Port";
            portKeypad.ShowDialog();

            if (!(bool)portKeypad.Tag)
            {
                return;
            }

            // A cancelled entry sends nothing, and a confirmed empty entry sends port 0. The sender
            // flag picks the control port or the event port.
            string portResult = "0";
            if ((bool)portKeypad.Tag)
            {
                if (!string.IsNullOrEmpty(portKeypad.Input as string))
                {
                    portResult = portKeypad.Input as string;
                }
            }

            if (IsPortInput)
            {
                // The confirmed text is converted with Convert.ToUInt16 before being sent.
                CPLProvider.Instance.Command.SetUInt16(E_PID.PID_NMOS_CONTROL_PORT, E_DID.DID_NMOS_NODE, E_Cpl2SetType.SETREQ, Convert.ToUInt16(portResult));
            }
            else
            {
                CPLProvider.Instance.Command.SetUInt16(E_PID.PID_NMOS_WEBSOCETS_PORT, E_DID.DID_NMOS_NODE, E_Cpl2SetType.SETREQ, Convert.ToUInt16(portResult));
            }
        }

        private void ExecuteGlobalNMosIsEnabled(object sender)
        {
            // Sends the inverse of the cached flag; RegistryIsEnabled changes only when
            // OnNmosIsEnabledPropertyChanged reports the new value.
            CPLProvider.Instance.Command.SetBool(E_PID.PID_NMOS_NODE_IS_ENABLED, E_DID.DID_NMOS_NODE, E_Cpl2SetType.SETREQ, !RegistryIsEnabled);
        }

        #endregion


    }
}
