#region Using

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Windows;
using System.Windows.Input;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using UIShared.ViewModel;
using Convert = System.Convert;

#endregion

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    public partial class Eng_ControlSurface : PageBase
    {
        public static RoutedCommand NodeIPClick = new RoutedCommand("NodeIPClick", typeof(Eng_ControlSurface));
        public static RoutedCommand NodeNameClick = new RoutedCommand("NodeNameClick", typeof(Eng_ControlSurface));
        public static RoutedCommand NodeSurfaceClick = new RoutedCommand("NodeSurfaceClick", typeof(Eng_ControlSurface));

        private EngControlSurface_ViewModel viewModel;
        private IP_Numerical_Input ipKeypad;
        private SWR_Keyboard_Input keyboard;

        public Eng_ControlSurface()
        {
            // The view model is created before InitializeComponent, so ViewModel is not null while
            // the XAML loads.
            viewModel = new EngControlSurface_ViewModel();
            InitializeComponent();
            Subscribe();
            // Keyboard for Node Name Input
            keyboard = new SWR_Keyboard_Input();
            // This caps node names at 22 characters.
            keyboard.InputLimit = 22;
            keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);
            keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
            keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/NodeName").InnerText;
            keyboard.Owner = Application.Current.MainWindow;
            // Keyboard for IP Address Input
            ipKeypad = new IP_Numerical_Input();
            ipKeypad.Enter += new IP_Numerical_Input.EnterEventHandler(keypad_Enter);
            ipKeypad.Cancel += new IP_Numerical_Input.CancelEventHandler(keypad_Cancel);
            ipKeypad.Owner = Application.Current.MainWindow;
            ipKeypad.Msg_Box.Text = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/EnterEmptyFieldToDeleteNode").InnerText;
            ipKeypad.Msg_Box_Border.Visibility = Visibility.Visible;
            ipKeypad.Height = 455;
        }

        #region Subscriber & Unsubscribers
        /// <summary>
        /// Subscribes to DID property change notification.
        /// Whenever a DID property is changed, the device model for each DID is notified for
        /// property change event
        /// </summary>
        private void Subscribe()
        {
            (SystemResources.Frame.SystemConfig.SuiteName as INotifyPropertyChanged).PropertyChanged += OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite2.SuiteName as INotifyPropertyChanged).PropertyChanged += OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite3.SuiteName as INotifyPropertyChanged).PropertyChanged += OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite4.SuiteName as INotifyPropertyChanged).PropertyChanged += OnSuiteNamePropertyChanged;
            // Only nodes present at subscription time are watched. Unsubscribe walks the same
            // collection, so it must hold the same nodes then.
            foreach (Devices.SystemNode node in SystemResources.Frame.SystemNodes)
            {
                (node.IPAddress as INotifyPropertyChanged).PropertyChanged += OnControlSurfacesPropertyChanged;
                (node.NodeName as INotifyPropertyChanged).PropertyChanged += OnControlSurfacesPropertyChanged;
                (node.SuiteNumber as INotifyPropertyChanged).PropertyChanged += OnControlSurfacesPropertyChanged;
                (node.ControlSurfaceNumber as INotifyPropertyChanged).PropertyChanged += OnControlSurfacesPropertyChanged;
            }
        }
        /// <summary>
        /// Unsubscribe from property change notification.
        /// </summary>
        private void Unsubscribe()
        {
            (SystemResources.Frame.SystemConfig.SuiteName as INotifyPropertyChanged).PropertyChanged -= OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite2.SuiteName as INotifyPropertyChanged).PropertyChanged -= OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite3.SuiteName as INotifyPropertyChanged).PropertyChanged -= OnSuiteNamePropertyChanged;
            (SystemResources.Frame.SystemConfigSuite4.SuiteName as INotifyPropertyChanged).PropertyChanged -= OnSuiteNamePropertyChanged;
            foreach (Devices.SystemNode node in SystemResources.Frame.SystemNodes)
            {
                (node.IPAddress as INotifyPropertyChanged).PropertyChanged -= OnControlSurfacesPropertyChanged;
                (node.NodeName as INotifyPropertyChanged).PropertyChanged -= OnControlSurfacesPropertyChanged;
                (node.SuiteNumber as INotifyPropertyChanged).PropertyChanged -= OnControlSurfacesPropertyChanged;
                (node.ControlSurfaceNumber as INotifyPropertyChanged).PropertyChanged -= OnControlSurfacesPropertyChanged;
            }
        }
        #endregion

        #region Abstract methods
        /// <summary>
        /// This method is used when window is closed.
        /// It's used to unsubscribe to models, destruct objects...etc.
        /// This method should be called once the page is closed
        /// </summary>
        public override void CleanUpResources()
        {
            // Unsubscribe runs first. Any change notifications raised during the resets below then
            // no longer reach this page's handlers.
            Unsubscribe();
            ResetSystemConfigSuite2State();
            ResetSystemConfigSuite3State();
            ResetSystemConfigSuite4State();
            ResetSystemNodeState();
            ResetSystemConfigState();
        }

        /// <summary>
        /// Resubscribe to DID property change notifications.
        /// </summary>
        public override void Resubscribe()
        {
            // This must follow an Unsubscribe. Calling it twice in a row attaches every handler
            // twice.
            Subscribe();
        }
        #endregion

        #region Surface Command Callback
        /// <summary>
        /// This method will be called when one of the node ip control is clicked.
        /// </summary>
        private void OnExecuteNodeIPClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            NodeControlModel model = e.Parameter as NodeControlModel;
            if (model != null)
            {
                ipKeypad.Input = model.NodeIP;
                ipKeypad.HeaderMsg = string.Format("{0}{1}{2}", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/IPAddress-").InnerText,
                    LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/Node").InnerText, model.Index);
                ipKeypad.Tag = false;
                ipKeypad.ShowDialog();

                // Tag is true only when keypad_Enter accepted the entry; closing the keypad any
                // other way leaves it false.
                if ((bool)ipKeypad.Tag)
                {
                    // An empty IP is the delete request shown in the keypad message. It resets the
                    // node only after the user confirms with Yes.
                    if (string.IsNullOrEmpty(ipKeypad.Input as string))
                    {
                        if (DisplayConfirmationMessage())
                        {
                            model.ResetNode();
                        }
                    }
                    else
                    {
                        model.SetIPAddress(ipKeypad.Input as string);
                    }
                }
            }
        }
        /// <summary>
        /// This method will be called when one of the node name control is clicked.
        /// </summary>
        private void OnExecuteNodeNameClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            NodeControlModel model = e.Parameter as NodeControlModel;
            if (model != null)
            {
                keyboard.Input = model.NodeName;
                // Tag is reset before each showing, so leaving the keyboard without pressing Enter
                // counts as a cancel.
                keyboard.Tag = false;
                keyboard.ShowDialog();
                if ((bool)keyboard.Tag)
                {
                    model.SetNodeName(keyboard.Input.ToString());
                }
            }
        }
        /// <summary>
        /// This method will be called when one of the node surface control is clicked.
        /// </summary>
        private void OnExecuteNodeSurfaceClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            NodeControlModel model = e.Parameter as NodeControlModel;
            if (model != null)
            {
                ChooseSuiteOrSurface1 suiteSurfaceSelector = new ChooseSuiteOrSurface1();
                suiteSurfaceSelector.Tag = model.Index;
                suiteSurfaceSelector.Owner = Application.Current.MainWindow;
                suiteSurfaceSelector.DialogBoxClicked += SuiteSurfaceSelectionWindow;
                // The selector encodes suite and surface as one number: 2 × suite + surface. With
                // suites 0 to 3 and surfaces 0 or 1 this gives 0 to 7. For example, suite 2 with
                // surface 1 gives 5. SuiteSurfaceSelectionWindow decodes the same scheme, so both
                // places must change together.
                suiteSurfaceSelector.SuiteSurfaceType = (short)((2 * model.SuiteNumber) + model.ControlSurface);
                suiteSurfaceSelector.ShowDialog();
            }
        }
        #endregion

        #region Callback Events
        /// <summary>
        /// Event handler for async Pageswitcher model change notification.
        /// </summary>
        /// <param name="sender">
        /// The object (SystemConfig)
        /// </param>
        /// <param name="e">
        /// Standard event argument from INotifyPropertyChanged
        /// </param>
        private void OnSuiteNamePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ViewModel.UpdateSuiteName();
        }
        /// <summary>
        /// Event handler for async Pageswitcher model change notification.
        /// </summary>
        /// <param name="sender">
        /// The object (SystemConfig, dip, didcontrol)
        /// </param>
        /// <param name="e">
        /// Standard event argument from INotifyPropertyChanged
        /// </param>
        private void OnControlSurfacesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Devices.IProperty p = sender as Devices.IProperty;
            // Only the low four bits of the DID pick the node. For example, a DID of 0x1203 gives
            // node index 3. This can tell apart at most 16 nodes, and it relies on the node's DIDs
            // ending in its index.
            int index = (int)p.DID & 0x000f;
            ViewModel.UpdateSurfaceControlNode(index);
        }
        /// <summary>
        /// This method will be invoked when Control Surface keyboard Enter button is clicked.
        /// </summary>
        void Keyboard_Enter(object sender, object value)
        {
            keyboard.Tag = true;
            keyboard.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// This method will be invoked when Control Surface keyboard Cancel button is clicked.
        /// </summary>
        void Keyboard_Cancel(object sender)
        {
            keyboard.Tag = false;
        }
        /// <summary>
        /// This method will be invoked when IP keypad’s cancel button is clicked.
        /// </summary>
        void keypad_Cancel(object sender)
        {
            ipKeypad.Tag = false;
        }
        /// <summary>
        /// This method will be invoked when IP keypad’s enter button is clicked.
        /// If IP address is not valid, error message is displayed.
        /// </summary>
        void keypad_Enter(object sender, object Value)
        {
            IP_Numerical_Input numPad = sender as IP_Numerical_Input;
            string IPstring = numPad.Text_Input.Text;

            // An empty entry passes on purpose so that it can reach the delete path. Any other
            // text must pass IsValidIP.
            if (string.IsNullOrEmpty(IPstring) || PageHelper.IsValidIP(IPstring))
            {
                ipKeypad.Tag = true;
                // The keypad is hidden rather than closed because one instance is made in the
                // constructor and shown for every node. A closed WPF window cannot be shown again.
                ipKeypad.Visibility = Visibility.Collapsed;
            }
            else
            {
                // A rejected address sets Tag to false, so the caller discards the edit after the
                // warning.
                ipKeypad.Tag = false;
                ipKeypad.Visibility = Visibility.Collapsed;
                DisplayWarningMessage();
            }
        }
        /// <summary>
        /// Displays an information message telling that the IP address is invalid.
        /// </summary>
        public void DisplayWarningMessage()
        {
            string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
            string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidIPAddress").InnerText;
            Dialog_Box dialog = new Dialog_Box(title, message, MessageBoxButton.OK);
            dialog.Owner = Application.Current.MainWindow;
            dialog.Topmost = true;
            dialog.MMS_Icon = DialogBoxIcon.Info;
            dialog.ShowDialog();
        }
        /// <summary>
        /// Asks the user to confirm deleting the node.
        /// Returns true if Yes has been clicked.
        /// </summary>
        public bool DisplayConfirmationMessage()
        {
            string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
            string message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EmptyFieldDeleteNode").InnerText;
            Dialog_Box dialog = new Dialog_Box(title, message, MessageBoxButton.YesNo);
            dialog.Owner = Application.Current.MainWindow;
            dialog.Topmost = true;
            dialog.MMS_Icon = DialogBoxIcon.Info;
            dialog.ShowDialog();
            // The dialog leaves a Windows Forms DialogResult in Tag. Only Yes confirms the
            // deletion.
            return (System.Windows.Forms.DialogResult)dialog.Tag == System.Windows.Forms.DialogResult.Yes;
        }
        /// <summary>
        /// This method will be called when new IP or Suite Surface has been selected,
        /// and confirmed button has been clicked.
        /// </summary>
        /// <param name="e">
        /// Standard event argument from RoutedEventHandler
        /// </param>
        private void SuiteSurfaceSelectionWindow(object sender, RoutedEventArgs e)
        {
            ChooseSuiteOrSurface1 suiteSurfaceSelector = sender as ChooseSuiteOrSurface1;
            // The node index was stored in Tag when the selector was opened.
            int index = Convert.ToInt32(suiteSurfaceSelector.Tag);
            // Each click makes a new selector, so its handler is detached here before the window
            // closes.
            suiteSurfaceSelector.DialogBoxClicked -= SuiteSurfaceSelectionWindow;
            suiteSurfaceSelector.Close();
            ushort surface = 0;
            ushort suite = 0;

            // This is the inverse of 2 × suite + surface: even values use surface 0 and odd values
            // surface 1, and suite is the value divided by 2. A value outside 0 to 7 matches no
            // case and leaves suite and surface at 0.
            switch (suiteSurfaceSelector.SuiteSurfaceType)
            {
                case 0: surface = 0x0000; suite = 0x0000; break;
                case 1: surface = 0x0001; suite = 0x0000; break;
                case 2: surface = 0x0000; suite = 0x0001; break;
                case 3: surface = 0x0001; suite = 0x0001; break;
                case 4: surface = 0x0000; suite = 0x0002; break;
                case 5: surface = 0x0001; suite = 0x0002; break;
                case 6: surface = 0x0000; suite = 0x0003; break;
                case 7: surface = 0x0001; suite = 0x0003; break;
            }

            // This writes to the shared system node. The view model picks up the new values
            // through OnControlSurfacesPropertyChanged, not here.
            SystemResources.Frame.SystemNodes[index].SuiteNumber.Property = suite;
            SystemResources.Frame.SystemNodes[index].ControlSurfaceNumber.Property = surface;
        }
        #endregion

        #region Accessor

        /// <summary>
        /// This method return true if data has been changed.
        /// </summary>
        /// <param name="ipList">
        /// A list contains NodeControl objects
        /// </param>
        /// <param name="changelist">
        /// Return changed node list
        /// </param>
        public bool IsPageModified(List<NodeControl> ipList, out List<string> changelist, out bool isMenuNodeChanged)
        {
            // This compares the snapshot in ipList with the current view model by position. It
            // returns true if any node that still has an IP differs.
            isMenuNodeChanged = false;
            changelist = new List<string>();
            bool isModified = false;
            string ip = GetMenuIP;

            for (int i = 0; i < ipList.Count; i++)
            {
                NodeControl oldnode = ipList[i];
                NodeControlModel newnode = ViewModel.NodeControlList[i];
                // A node whose new IP is empty is never reported, even if it differs from the old
                // one. The report lists only nodes that still have an address. The index i must be
                // valid in both lists, which pairs the two by position.
                if (!IsNodeIdentical(oldnode, newnode, false) && !string.IsNullOrEmpty(newnode.NodeIP))
                {
                    isModified = true;
                    // Each changed node appears by name, or by IP when it has no name.
                    changelist.Add((!string.IsNullOrEmpty(newnode.NodeName)) ? newnode.NodeName : newnode.NodeIP);

                    // Once the menu node is found changed, the check is skipped. The loop still
                    // goes on so the change list covers every node.
                    if (!isMenuNodeChanged)
                    {
                        isMenuNodeChanged = IsMenuNodeChanged(i, oldnode, ip);
                    }
                }
            }

            return isModified;
        }
        /// <summary>
        /// Return true if there is menu node change since last time pump panel has been opened.
        /// </summary>
        private bool IsMenuNodeChanged(int index, NodeControl oldNode, string menuIP)
        {
            bool isMenuNodeChanged = false;
            NodeControlModel newNode = ViewModel.NodeControlList[index];

            // The menu node matches on either its old or its new IP. Moving the menu panel to this
            // address, or away from it, therefore counts.
            if (oldNode.IPAddress.Equals(menuIP) || newNode.NodeIP.Equals(menuIP))
            {
                // Names are not compared here, so renaming the menu node alone never sets
                // isMenuNodeChanged. It still counts as a change in IsPageModified.
                isMenuNodeChanged = !IsNodeIdentical(oldNode, newNode, true);
            }

            return isMenuNodeChanged;
        }
        /// <summary>
        /// This method return true if node has not been changed.
        /// </summary>
        private bool IsNodeIdentical(NodeControl oldNode, NodeControlModel newNode, bool isNameFieldIncluded)
        {
            // When the flag is true the name is left out of the comparison. When it is false, the
            // name is compared too.
            if (isNameFieldIncluded)
            {
                return (oldNode.IPAddress.Equals(newNode.NodeIP)
                    && oldNode.SuiteNumber.Equals(newNode.SuiteNumber)
                    && oldNode.ControlSurface.Equals(newNode.ControlSurface));
            }
            else
            {
                return (oldNode.IPAddress.Equals(newNode.NodeIP)
                    && oldNode.SuiteNumber.Equals(newNode.SuiteNumber)
                    && oldNode.ControlSurface.Equals(newNode.ControlSurface)
                    && oldNode.Name.Equals(newNode.NodeName));
            }
        }

        private string GetMenuIP
        {
            get
            {
                string menuIP = string.Empty;
                ObservableCollection<Devices.ListPanelConnections.VersionDispItem> panelConnections = SystemResources.Frame.ListCollection.PanelConnections.ItemList as ObservableCollection<Devices.ListPanelConnections.VersionDispItem>;

                if (panelConnections != null)
                {
                    string ip = LocalIPAddress;

                    foreach (Devices.ListPanelConnections.VersionDispItem item in panelConnections)
                    {
                        // The menu panel is the "Menu Panel" entry whose address is this host's
                        // IPv4 address or loopback. If no entry matches, the result is an empty
                        // string.
                        if (item.NodeType.Equals("Menu Panel") && (item.IPAddress.Equals(ip) || item.IPAddress.Equals("127.0.0.1")))
                        {
                            return item.IPAddress;
                        }
                    }
                }

                return menuIP;
            }
        }
        private string LocalIPAddress
        {
            get
            {
                string ipaddr = string.Empty;
                IPHostEntry host;
                host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in host.AddressList)
                {
                    // The first IPv4 address wins. If there is none, the result is an empty
                    // string.
                    if (ip.AddressFamily.ToString() == "InterNetwork")
                    {
                        ipaddr = ip.ToString();
                        break;
                    }
                }

                return ipaddr;
            }
        }
        /// <summary>
        /// This method is overridden from PageBase.
        /// When Abstract Page Class is trying to set DataContext, it's implicitly calling
        /// this accessor method. It's checking if new PageModel is same data type as
        /// viewModel. If data type is the same, set viewModel to new page model.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return viewModel; }
            protected set
            {
                // The cast throws if a page model of any other type is assigned.
                viewModel = (EngControlSurface_ViewModel)value;
            }
        }

        public EngControlSurface_ViewModel ViewModel
        {
            get { return viewModel; }
        }
        #endregion
    }

    /// <summary>
    /// This holds one NodeControlModel per system node. The page refreshes it from change
    /// notifications on suite names and node properties.
    /// </summary>
    public class EngControlSurface_ViewModel : PageModelBase
    {
        /// <summary>
        /// Contains control surface name
        /// </summary>
        public Dictionary<int, string> SurfaceDic = new Dictionary<int, string>()
        {
            {0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CustomControl/ChooseSuiteOrSurface1/SurfaceA").InnerText},
            {1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CustomControl/ChooseSuiteOrSurface1/SurfaceB").InnerText}
        };

        public EngControlSurface_ViewModel()
        {
            Init();
        }

        /// <summary>
        /// Initializes the system nodes
        /// </summary>
        private void Init()
        {
            NodeControlList = new List<NodeControlModel>();
            // List position equals the node index. This is why NodeControlList[i], SystemNodes[i]
            // and the caller's ipList[i] refer to the same node.
            for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfSystemNode; i++)
            {
                NodeControlList.Add(new NodeControlModel(i, this));
            }
        }

        /// <summary>
        /// Updates the model when surface control has been changed.
        /// </summary>
        /// <param name="index">
        /// An integer that tells index of list
        /// </param>
        public void UpdateSurfaceControlNode(int index)
        {
            // An index with no model is ignored.
            NodeControlModel nodeControl = NodeControlList.Find(a => a.Index == index);
            if (nodeControl != null)
            {
                nodeControl.Update();
            }
        }

        /// <summary>
        /// This method is called when suite name has been changed.
        /// Node control will update control surface name.
        /// </summary>
        public void UpdateSuiteName()
        {
            NodeControlList.ForEach(a => a.UpdateControlSurfaceName());
        }

        /// <summary>
        /// Contains node control model
        /// </summary>
        public List<NodeControlModel> NodeControlList
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// This holds one system node's values for display. Edits are written straight to
    /// SystemResources.Frame.SystemNodes, and the fields here refresh only through Update.
    /// </summary>
    public class NodeControlModel : ModelBase
    {
        #region Fields
        private EngControlSurface_ViewModel parent;
        private string suiteSurface;
        private string nodeName;
        private int controlSurface;
        private int suiteNumber;
        /// <summary>
        /// This starts empty rather than null, so IsPageModified can compare and test it before
        /// Update has run.
        /// </summary>
        private string nodeIP = string.Empty;
        #endregion

        #region Contructor
        /// <summary>
        /// Standard Contructor
        /// </summary>
        /// <param name="index">
        /// An integer that tells index of list
        /// </param>
        /// <param name="parent">
        /// A EngControlSurface_ViewModel object
        /// </param>
        public NodeControlModel(int index, EngControlSurface_ViewModel parent)
        {
            Index = index;
            this.parent = parent;
        }
        #endregion

        #region Method
        /// <summary>
        /// Sets the system node name.
        /// </summary>
        public void SetNodeName(string name)
        {
            SystemResources.Frame.SystemNodes[Index].NodeName.Property = name;
        }
        /// <summary>
        /// Sets the system node IP address.
        /// </summary>
        public void SetIPAddress(string ipaddr)
        {
            // The input has already passed IsValidIP in keypad_Enter. An empty entry goes to
            // ResetNode instead and never reaches this method.
            SystemResources.Frame.SystemNodes[Index].IPAddress.Property = Convert.ToUInt32(PageHelper.IPAddressToLong(ipaddr));
        }
        /// <summary>
        /// This method will be called when empty IP field is submitted.
        /// All information gets cleared.
        /// </summary>
        public void ResetNode()
        {
            // A zero IP with an empty name, suite and surface is the cleared state. The casts keep
            // the value types used by SetIPAddress and SuiteSurfaceSelectionWindow.
            SystemResources.Frame.SystemNodes[Index].IPAddress.Property = (uint)0;
            SystemResources.Frame.SystemNodes[Index].NodeName.Property = "";
            SystemResources.Frame.SystemNodes[Index].SuiteNumber.Property = (ushort)0;
            SystemResources.Frame.SystemNodes[Index].ControlSurfaceNumber.Property = (ushort)0;
        }
        /// <summary>
        /// Updates IP address, Suite name, Control surface name & Node name.
        /// </summary>
        public void Update()
        {
            Devices.SystemNode node = SystemResources.Frame.SystemNodes[Index];
            NodeName = node.NodeName.Property as string;
            NodeIP = PageHelper.IPToString(node.IPAddress);
            // A null property keeps the previous suite or surface rather than resetting it to 0.
            if (node.SuiteNumber.Property != null)
            {
                SuiteNumber = Convert.ToInt16(node.SuiteNumber.Property);
            }
            if (node.ControlSurfaceNumber.Property != null)
            {
                ControlSurface = Convert.ToInt16(node.ControlSurfaceNumber.Property);
            }
            UpdateControlSurfaceName();
        }
        /// <summary>
        /// This method will be called whenever suite name and control surface
        /// name needs to be updated.
        /// </summary>
        public void UpdateControlSurfaceName()
        {
            string suiteName = string.Empty;
            // A suite outside 0 to 3 gives an empty suite name. For example, suite 1 with surface
            // 1 shows the SystemConfigSuite2 name followed by the SurfaceB text.
            switch (SuiteNumber)
            {
                case 0:
                    suiteName = SystemResources.Frame.SystemConfig.SuiteName.Property as string;
                    break;
                case 1:
                    suiteName = SystemResources.Frame.SystemConfigSuite2.SuiteName.Property as string;
                    break;
                case 2:
                    suiteName = SystemResources.Frame.SystemConfigSuite3.SuiteName.Property as string;
                    break;
                case 3:
                    suiteName = SystemResources.Frame.SystemConfigSuite4.SuiteName.Property as string;
                    break;
            }

            // A surface number with no text in SurfaceDic leaves SuiteSurface unchanged.
            if (parent.SurfaceDic.ContainsKey(ControlSurface))
            {
                SuiteSurface = string.Format("{0} {1}", suiteName, parent.SurfaceDic[ControlSurface]);
            }
        }
        #endregion

        #region Accessor
        /// <summary>
        /// Contains index
        /// </summary>
        public int Index { get; private set; }
        /// <summary>
        /// Contains node name
        /// </summary>
        public string NodeName
        {
            get { return nodeName; }
            set
            {
                // The event is raised only on a real change, so repeated updates with equal values
                // are silent.
                if (nodeName != value)
                {
                    nodeName = value;
                    this.OnPropertyChanged("NodeName");
                }
            }
        }
        /// <summary>
        /// Contains IP address of menu node or node controls
        /// </summary>
        public string NodeIP
        {
            get { return nodeIP; }
            set
            {
                if (nodeIP != value)
                {
                    nodeIP = value;
                    this.OnPropertyChanged("NodeIP");
                }
            }
        }
        /// <summary>
        /// Contains suite name and control surface name
        /// (i.e. 1-A)
        /// </summary>
        public string SuiteSurface
        {
            get { return suiteSurface; }
            set
            {
                if (suiteSurface != value)
                {
                    suiteSurface = value;
                    this.OnPropertyChanged("SuiteSurface");
                }
            }
        }
        /// <summary>
        /// Contains suite number
        /// </summary>
        public int SuiteNumber
        {
            get { return suiteNumber; }
            set
            {
                if (suiteNumber != value)
                {
                    suiteNumber = value;
                    this.OnPropertyChanged("SuiteNumber");
                }
            }
        }
        /// <summary>
        /// Contains control surface
        /// </summary>
        public int ControlSurface
        {
            get { return controlSurface; }
            set
            {
                if (controlSurface != value)
                {
                    controlSurface = value;
                    this.OnPropertyChanged("ControlSurface");
                }
            }
        }
        #endregion
    }
}
