/*
 * Lets an engineer split eight ports between a primary ("Prime") and an alternate ("Alt") network
 * endpoint, connect to each endpoint, and send the resulting port assignments to the panel. The
 * page subscribes to PropertyChanged on shared PanelConfig.Instance properties and on its own view
 * model. Port, prime-IP and prime-connection changes are wrapped by the factory into
 * UIUpdateMessage objects and added to UIUpdater.Instance.MessageQueue; their UpdateUI calls back
 * into EngPCUConfig_ViewModel. The alt IP change is handled directly. IP entry goes through one
 * shared modal keypad whose Tag reports whether a valid address was accepted. Subscribe and
 * CleanUpResources must stay paired, and Resubscribe re-attaches the same handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using UIShared.ViewModel;
using UIShared.UIUpdate;

using CsLib;
using Devices;

using MMS_Master.Localization;
using MMS_Master.CustomControls;
using MMS_Master.Pages.FileOps;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting {
    #region C# class: Eng_PCUConfig
    /// <summary>
    /// Eng_PCUConfig.xaml 的互動邏輯
    /// </summary>
    public partial class Eng_PCUConfig : PageBase {
        /// <summary>
        /// Routed commands owned by this page type. The OnExecute*Cmd handlers below read the
        /// affected port or IP model from e.Parameter where a command concerns a single item.
        /// </summary>
        public static RoutedCommand ResetClick = new RoutedCommand("ResetClick", typeof(Eng_PCUConfig));
        public static RoutedCommand AltAssigned = new RoutedCommand("AltAssigned", typeof(Eng_PCUConfig));
        public static RoutedCommand AltIPParamClick = new RoutedCommand("AltIPParamClick", typeof(Eng_PCUConfig));
        public static RoutedCommand ConnectPCUClick = new RoutedCommand("ConnectPCUClick", typeof(Eng_PCUConfig));
        public static RoutedCommand PrimeAssigned = new RoutedCommand("PrimeAssigned", typeof(Eng_PCUConfig));
        public static RoutedCommand PrimeIPParamClick = new RoutedCommand("PrimeIPParamClick", typeof(Eng_PCUConfig));
        public static RoutedCommand ApplyPCUConfig = new RoutedCommand("ApplyPCUConfig", typeof(Eng_PCUConfig));

        /// <summary>
        /// Single timer shared by every DisplayWindowMessage call. Each call restarts it, so only
        /// the latest message's delay counts.
        /// </summary>
        private DispatcherTimer TimerClock;
        /// <summary>
        /// One keypad instance is reused for both prime and alt entry. Its Tag is true only after
        /// Enter with a non-empty, valid IP, and callers cast Tag to bool after ShowDialog returns.
        /// </summary>
        private IP_Numerical_Input ipKeypad;
        private EngPCUConfigUIUpdateMessageFactory uiUpdateMessageFactory = new EngPCUConfigUIUpdateMessageFactory();
        /// <summary>
        /// Backing field for both PageModel and ViewModel; the PageModel setter can replace it.
        /// </summary>
        private EngPCUConfig_ViewModel viewModel = null;



        #region Constructor
        public Eng_PCUConfig() {
            // The view model must exist before Subscribe runs, because Subscribe reads
            // ViewModel.AltParam and ViewModel itself; reversing the order would throw a
            // NullReferenceException.
            viewModel = new EngPCUConfig_ViewModel();
            InitializeComponent();
            Subscribe();

            ipKeypad = new IP_Numerical_Input();
            ipKeypad.Enter += OnIPAddress_Enter;
            ipKeypad.Cancel += keypad_Cancel;
            // Makes the keypad an owned window of the application's main window for its ShowDialog
            // calls.
            ipKeypad.Owner = Application.Current.MainWindow;

            TimerClock = new DispatcherTimer();
            TimerClock.Tick += OnDeleteWindowMessageTick;
        }
        #endregion

        #region Subscribe/Unsubscribe events
        /// <summary>
        /// Every Subscribe must be balanced by Unsubscribe. Calling it twice attaches each handler
        /// twice, so every change would queue duplicate messages or start duplicate connects.
        /// </summary>
        private void Subscribe() {
            SubscribeIPChanged();
            SubscribePortChanged();
        }

        private void Unsubscribe() {
            UnsubscribeIPChanged();
            UnsubscribePortChanged();
        }

        /// <summary>
        /// Subscribe for Port state change
        /// </summary>
        private void SubscribePortChanged() {
            // Wp1PortList feeds Prime assignments and Wp2PortList feeds Alt assignments (see
            // UpdatePortValue). A change to any entry in either list triggers one full port
            // refresh.
            foreach (PanelDeviceProperty property in PanelConfig.Instance.PcuConfig.Wp1PortList) {
                property.PropertyChanged += OnPortPropertyChanged;
            }
            foreach (PanelDeviceProperty property in PanelConfig.Instance.PcuConfig.Wp2PortList) {
                property.PropertyChanged += OnPortPropertyChanged;
            }
        }

        private void UnsubscribePortChanged() {
            foreach (PanelDeviceProperty property in PanelConfig.Instance.PcuConfig.Wp1PortList) {
                property.PropertyChanged -= OnPortPropertyChanged;
            }
            foreach (PanelDeviceProperty property in PanelConfig.Instance.PcuConfig.Wp2PortList) {
                property.PropertyChanged -= OnPortPropertyChanged;
            }
        }

        /// <summary>
        /// Subscribe for IP change
        /// </summary>
        public void SubscribeIPChanged() {
            // Prime IP and connection-state changes go through the UI update queue. The Wp2 IP
            // change is handled synchronously in OnAltIPPropertyChanged, and the two view-model
            // subscriptions react to this page's own models.
            PanelConfig.Instance.PcuConfig.Wp1MFDIP.PropertyChanged += OnPrimeIPPropertyChanged;
            PanelConfig.Instance.PcuConfig.Wp2MFDIP.PropertyChanged += OnAltIPPropertyChanged;
            PanelConfig.Instance.IsConnected.PropertyChanged += OnPrimeIPConnectedPropertyChanged;
            ViewModel.AltParam.PropertyChanged += OnAltParamPropertyChanged;
            ViewModel.PropertyChanged += OnViewModelParamPropertyChanged;
        }

        public void UnsubscribeIPChanged() {
            PanelConfig.Instance.PcuConfig.Wp1MFDIP.PropertyChanged -= OnPrimeIPPropertyChanged;
            PanelConfig.Instance.PcuConfig.Wp2MFDIP.PropertyChanged -= OnAltIPPropertyChanged;
            PanelConfig.Instance.IsConnected.PropertyChanged -= OnPrimeIPConnectedPropertyChanged;
            ViewModel.AltParam.PropertyChanged -= OnAltParamPropertyChanged;
            ViewModel.PropertyChanged -= OnViewModelParamPropertyChanged;
        }
        #endregion

        #region Subscribe event handlers
        /// <summary>
        /// The PanelConfig singleton holds delegates pointing at this page, so without this
        /// unsubscribe the page stays reachable and keeps reacting to panel changes.
        /// </summary>
        public override void CleanUpResources() {
            Unsubscribe();
        }
        
        public override void Resubscribe() {
            Subscribe();
        }

        /// <summary>
        /// Only queues a message. The refresh runs later, when the queue's consumer calls UpdateUI,
        /// which reruns UpdatePortValue over both lists; sender and e are ignored.
        /// </summary>
        private void OnPortPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            UIUpdateMessage impl = uiUpdateMessageFactory.CreateUpdatePortPropertyMessage(this);
            UIUpdater.Instance.MessageQueue.Add(impl);
        }

        private void OnPrimeIPConnectedPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            UIUpdateMessage impl = uiUpdateMessageFactory.CreateUpdatePrimeConnectionStatePropertyMessage(this);
            UIUpdater.Instance.MessageQueue.Add(impl);
        }

        private void OnPrimeIPPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            UIUpdateMessage impl = uiUpdateMessageFactory.CreateUpdatePrimeIPPropertyMessage(this);
            UIUpdater.Instance.MessageQueue.Add(impl);
        }

        private void OnAltIPPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {

            IProperty propertyObj = PanelConfig.Instance.PcuConfig.Wp2MFDIP;
            string altIPAddress = Convert.ToString(propertyObj.Property);

            if (String.IsNullOrEmpty(altIPAddress)) {
                ViewModel.AltParam.IPAddr = "0.0.0.0";
                ViewModel.AltParam.IsConnected = false;
            } else {
                if (ViewModel.AltParam.IPAddr != altIPAddress) {
                    ViewModel.AltParam.IPAddr = altIPAddress;
                    ViewModel.AltParam.IsConnected = false;
                } else {
                    if (!ViewModel.AltParam.IsConnected) {
                        ConnectToAltIP();
                    }
                }
            }
        }

        private void OnAltParamPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals("IPAddr")) {
                if (ViewModel.AltParam.IPAddr != "0.0.0.0" && ViewModel.PrimeParam.IPAddr.Equals(ViewModel.AltParam.IPAddr)) {

                    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Warning").InnerText;
                    string msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/PlsChangeAltIP").InnerText;
                    DisplayReentryMessage(title, msg, DialogBoxIcon.Caution);

                } else {
                    ConnectToAltIP();
                }
            }
        }

        /// <summary>
        /// Relays the view model's WindowMsg to the status message, which is then cleared after 2
        /// seconds. Because WindowMsg only notifies on a change, setting the same text twice shows
        /// it only once.
        /// </summary>
        private void OnViewModelParamPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals("WindowMsg")) {
                DisplayWindowMessage(ViewModel.WindowMsg, 2);
            }
        }
        #endregion

        /// <summary>
        /// IP_Numerical_Input widget callback when Enter button is clicked
        /// </summary>
        private void OnIPAddress_Enter(object sender, object Value) {
            IP_Numerical_Input widget = sender as IP_Numerical_Input;
            string textValue = widget.Text_Input.Text;
            if (!String.IsNullOrEmpty(textValue) && PageHelper.IsValidIP(textValue)) {
                ipKeypad.Tag = true;
                ipKeypad.Visibility = Visibility.Hidden;
            } else {
                ipKeypad.Tag = false;
                ipKeypad.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// IP_Numerical_Input widget callback when Cancel button is clicked
        /// </summary>
        private void keypad_Cancel(object sender) {
            ipKeypad.Tag = false;
        }

        private void OnExecutePrimeIPParamCmd(object sender, ExecutedRoutedEventArgs e) {
            // This local viewModel is the command parameter, not the page's field of the same
            // name. Any parameter that is not an EngIPParamBaseModel is ignored.
            EngIPParamBaseModel viewModel = e.Parameter as EngIPParamBaseModel;
            if (viewModel != null) {
                ipKeypad.HeaderMsg = viewModel.Name;
                ipKeypad.Input = viewModel.IPAddr;
                // Tag is reset before each ShowDialog so that a true left over from an earlier
                // entry cannot apply the current one.
                ipKeypad.Tag = false;
                ipKeypad.ShowDialog();

                if ((bool)ipKeypad.Tag) {
                    string primeIPAddress = ipKeypad.Input as string;
                    viewModel.SetIPAddress(primeIPAddress);
                }
            }
        }

        /// <summary>
        /// The alt address may not equal the prime address. On a match the user is told and gets
        /// exactly one retry, prefilled with the current alt address. If the retry matches again,
        /// it is dropped silently.
        /// </summary>
        private void OnExecuteAltIPParamCmd(object sender, ExecutedRoutedEventArgs e) {
            ipKeypad.HeaderMsg = ViewModel.AltParam.Name;
            ipKeypad.Input = ViewModel.AltParam.IPAddr;
            ipKeypad.Tag = false;
            ipKeypad.ShowDialog();

            if ((bool)ipKeypad.Tag) {
                string altIP = ipKeypad.Input as string;
                if (ViewModel.PrimeParam.IPAddr.Equals(altIP)) {

                    string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
                    // The localized texts are looked up by XPath on each call.
                    string msg = LocalizationMgr.Instance.SelectSingleNode("MMS_Master/Message/PlsEnterAltIPAgain").InnerText;
                    DisplayReentryMessage(title, msg, DialogBoxIcon.Info);

                    ipKeypad.Input = ViewModel.AltParam.IPAddr;
                    ipKeypad.Tag = false;
                    ipKeypad.ShowDialog();

                    if ((bool)ipKeypad.Tag) {
                        altIP = ipKeypad.Input as string;
                        if (!ViewModel.PrimeParam.IPAddr.Equals(altIP)) {
                            ViewModel.AltParam.SetIPAddress(altIP);
                            ConnectToAltIP();
                        }
                    }
                } else {
                    // If the address differs from the current one, SetIPAddress raises the IPAddr
                    // notification, and OnAltParamPropertyChanged also calls ConnectToAltIP before
                    // this line runs.
                    ViewModel.AltParam.SetIPAddress(altIP);
                    ConnectToAltIP();
                }
            }
        }

        private void OnExecuteConnectPCUCmd(object sender, ExecutedRoutedEventArgs e) {
            // Does nothing while the prime is already connected. Otherwise the connect runs on a
            // thread-pool thread, so this command returns immediately.
            if (!ViewModel.PrimeParam.IsConnected) {
                System.Threading.ThreadPool.QueueUserWorkItem(OnPrimeConnectDoWork);
            }
        }

        private void OnExecuteResetButtonCmd(object sender, ExecutedRoutedEventArgs e) {
            // Reset, Alt and Prime assignment all act on the PortModel passed as the command
            // parameter; any other parameter is ignored.
            PortModel param = e.Parameter as PortModel;
            if (param != null) {
                param.Reset();
            }
        }

        private void OnExecuteAltAssignedCmd(object sender, ExecutedRoutedEventArgs e) {
            PortModel param = e.Parameter as PortModel;
            if (param != null) {
                param.SetAlt();
            }
        }

        private void OnExecutePrimeAssignedCmd(object sender, ExecutedRoutedEventArgs e) {
            PortModel param = e.Parameter as PortModel;
            if (param != null) {
                param.SetPrime();
            }
        }

        /// <summary>
        /// For each port the precedence is IsReset, then Prime, then Alt. A port with none of these
        /// set sends nothing. The 1 and 2 select the same sides as Wp1PortList and Wp2PortList. The
        /// restart dialog is shown even when no command was sent.
        /// </summary>
        private void OnExecuteApplyPCUConfigCmd(object sender, ExecutedRoutedEventArgs e) {
            foreach (PortModel port in ViewModel.PortList) {
                if (port.IsReset == true) {
                    PanelConfig.Instance.PcuConfig.SendPortConfigUnassign(port.Index);
                } else if (port.Prime.IsChecked == true) {
                    PanelConfig.Instance.PcuConfig.SendPortConfigAssignWp(1, port.Index);
                } else if (port.Alt.IsChecked == true) {
                    PanelConfig.Instance.PcuConfig.SendPortConfigAssignWp(2, port.Index);
                }
            }
            DisplayRestartDialog();
        }

        /// <summary>
        /// Stopping first makes the timer one-shot. Tag holds the empty string set by
        /// DisplayWindowMessage, so the status message is cleared and the redisplay branch is
        /// skipped.
        /// </summary>
        private void OnDeleteWindowMessageTick(object sender, EventArgs e) {
            TimerClock.Stop();
            MMS_Window_Model.GetInstance().StaticMessage = TimerClock.Tag.ToString();

            if (!String.IsNullOrEmpty(TimerClock.Tag as string))
                DisplayWindowMessage(string.Empty, 2);
        }

        /// <summary>
        /// Shows msg at once and clears it delay seconds later. Example: a delay of 2 clears it
        /// about 2 s later. A second call within that time shows its own text and restarts the 2 s
        /// countdown.
        /// </summary>
        public void DisplayWindowMessage(string msg, int delay) {
            MMS_Window_Model.GetInstance().StaticMessage = msg;
            TimerClock.Interval = TimeSpan.FromSeconds(delay);
            TimerClock.Start();
            TimerClock.Tag = string.Empty;
        }

        /// <summary>
        /// The restart dialog is modal. On acceptance, both endpoints are marked disconnected
        /// before PanelConfig.Instance.Reset is called. That flags every port IsReset, provided the
        /// endpoint was connected before.
        /// </summary>
        public void DisplayRestartDialog() {
            string title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Caution").InnerText;
            string msg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/PanelNeedsToResetForTheChangesToTakeEffect").InnerText;
            MMS_Restart_Dialog_Box box = new MMS_Restart_Dialog_Box(title, msg, MMS_Restart_Dialog_Box.ButtonSets.RestartCancel);
            box.RestartResetLabel = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/ResetPanel").InnerText;
            box.Owner = Application.Current.MainWindow;
            box.MMS_Icon = CustomControls.DialogBoxIcon.Caution;
            box.ShowDialog();

            if (box.IsAccepted) {
                ViewModel.PrimeParam.IsConnected = false;
                ViewModel.AltParam.IsConnected = false;
                PanelConfig.Instance.Reset();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread queued by OnExecuteConnectPCUCmd. The success or failure
        /// message arrives later, through the IsConnected notification and
        /// UpdatePrimeConnectionState.
        /// </summary>
        private void OnPrimeConnectDoWork(Object sender) {
            DisplayWindowMessage(ViewModel.PrimeParam.ConnectingMessage, 2);
            ViewModel.PrimeParam.Connect();
        }

        /// <summary>
        /// Blocks until OK is pressed; Topmost keeps the dialog above the page and the keypad.
        /// </summary>
        public void DisplayReentryMessage(string msgTitle, string msg, CustomControls.DialogBoxIcon icon) {
            Dialog_Box dialogbox = new Dialog_Box(msgTitle, msg, MessageBoxButton.OK);
            dialogbox.Owner = Application.Current.MainWindow;
            dialogbox.Topmost = true;
            dialogbox.MMS_Icon = icon;
            dialogbox.ShowDialog();
        }

        private void ConnectToAltIP() {
            if (ViewModel.AltParam.IPAddr != "0.0.0.0") {
                System.Threading.ThreadPool.QueueUserWorkItem(OnAltConnectDoWork);
                ViewModel.AltParam.Connect();
            }
        }

        private void OnAltConnectDoWork(Object sender) {
            DisplayWindowMessage(ViewModel.AltParam.ConnectingMessage, 2);

            string message = String.Empty;

            ViewModel.AltParam.IsConnected = ViewModel.AltParam.IsFtpReachable;

            if (ViewModel.AltParam.IsConnected) {
                message = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/AltIP").InnerText + " {0} " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/IsConnected").InnerText, ViewModel.AltParam.IPAddr);
            } else {
                message = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/AltIP").InnerText + " {0} " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/NotConnected").InnerText, ViewModel.AltParam.IPAddr);
            }
            DisplayWindowMessage(message, 2);
        }

        #region Properties
        public override PageModelBase PageModel {
            get { return viewModel; }
            // The cast throws InvalidCastException for any model that is not an
            // EngPCUConfig_ViewModel.
            protected set { viewModel = (EngPCUConfig_ViewModel)value; }
        }

        public EngPCUConfig_ViewModel ViewModel {
            get { return viewModel; }
        }
        #endregion
    }
    #endregion

    #region C# class: EngPCUConfig_ViewModel
    /// <summary>
    /// Holds the prime endpoint, the alt endpoint and eight port models. Its Update* methods are
    /// called from the queued UI messages and copy panel state into these models.
    /// </summary>
    public class EngPCUConfig_ViewModel : PageModelBase {
        private string windowMsg;




        #region Constructor
        public EngPCUConfig_ViewModel() {
            Init();
        }

        private void Init() {
            PrimeParam = new PrimeIPParamModel(this);
            AltParam = new AltIPParamModel(this);
            // PortList[i] holds port i + 1, and UpdatePortValue relies on this when it indexes
            // with index - 1.
            PortList = new List<PortModel>() {
                new PortModel(port:1, parent:this),
                new PortModel(port:2, parent:this),
                new PortModel(port:3, parent:this),
                new PortModel(port:4, parent:this),
                new PortModel(port:5, parent:this),
                new PortModel(port:6, parent:this),
                new PortModel(port:7, parent:this),
                new PortModel(port:8, parent:this)
            };
        }
        #endregion

        #region Methods
        /// <summary>
        /// Update port status
        /// </summary>
        public void UpdatePortValue() {
            // Each non-empty entry holds a port number. Example: "3" in Wp1PortList calls
            // PortList[2].SetPrime(). A value outside 1..8 throws ArgumentOutOfRangeException.
            // Ports not listed are left untouched, and the Wp2 loop runs after the Wp1 loop, so
            // its SetAlt call comes last for a port that appears in both lists.
            foreach (PanelDeviceProperty property in PanelConfig.Instance.PcuConfig.Wp1PortList) {
                if (property.Property != null && property.Property.ToString() != String.Empty) {
                    int index = Convert.ToInt16(property.Property);
                    PortList[index - 1].SetPrime();
                }
            }
            foreach (PanelDeviceProperty property in PanelConfig.Instance.PcuConfig.Wp2PortList) {
                if (property.Property != null && property.Property.ToString() != String.Empty) {
                    int index = Convert.ToInt16(property.Property);
                    PortList[index - 1].SetAlt();
                }
            }
        }

        /// <summary>
        /// Update Prime IP connection state
        /// </summary>
        public void UpdatePrimeConnectionState() {
            // A null state changes nothing. On connect, slot 1 gets a default-MFD remove, an MFD
            // remove and an MFD add with an empty address, in that order. The message is written
            // straight to StaticMessage without the timer, so it stays until the next message.
            IProperty propertyObj = PanelConfig.Instance.IsConnected;
            if (propertyObj.Property != null) {
                PrimeParam.IsConnected = Convert.ToBoolean(propertyObj.Property);
                string message = String.Empty;

                if (PrimeParam.IsConnected) {
                    message = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/PrimeIP").InnerText + " {0} " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/IsConnected").InnerText, PrimeParam.IPAddr);

                    PanelConfig.Instance.PcuConfig.SendDefaultMfdRemove(1);
                    PanelConfig.Instance.PcuConfig.SendMfdRemove(1);
                    PanelConfig.Instance.PcuConfig.SendMfdAdd(1, String.Empty);
                } else {
                    message = string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/PrimeIP").InnerText + " {0} " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/NotConnected").InnerText, PrimeParam.IPAddr);
                }

                MMS_Window_Model.GetInstance().StaticMessage = message;
            }
        }

        /// <summary>
        /// Update Prime IP from the wp1 MFD IP
        /// </summary>
        public void UpdatePrimeIPChanged() {
            // A non-string or empty value is ignored, so the panel can update the prime IP but
            // never clear it.
            IProperty propertyObj = PanelConfig.Instance.PcuConfig.Wp1MFDIP;
            string value = propertyObj.Property as string;

            if (!String.IsNullOrEmpty(value)) {
                PrimeParam.IPAddr = value;
            }
        }

        /// <summary>
        /// Update Alt IP from the wp2 MFD IP
        /// </summary>
        public void UpdateAltIPChanged() {
            // Like UpdatePrimeIPChanged, but for the alt side; an empty value leaves
            // AltParam.IPAddr unchanged.
            IProperty propertyObj = PanelConfig.Instance.PcuConfig.Wp2MFDIP;
            string value = propertyObj.Property as string;

            if (!String.IsNullOrEmpty(value)) {
                AltParam.IPAddr = value;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Notifies only on an actual change, which the page relays to the status message.
        /// </summary>
        public string WindowMsg {
            get { return windowMsg; }
            set {
                if (windowMsg != value) {
                    windowMsg = value;
                    OnPropertyChanged("WindowMsg");
                }
            }
        }

        /// <summary>
        /// PrimeParam, AltParam and PortList are assigned once in Init and are not replaced
        /// afterwards.
        /// </summary>
        public PrimeIPParamModel PrimeParam {
            get;
            private set;
        }

        public AltIPParamModel AltParam {
            get;
            private set;
        }

        public List<PortModel> PortList {
            get;
            private set;
        }
        #endregion
    }
    #endregion

    #region C# class: EngPCUConfigUIUpdateMessageFactory
    /// <summary>
    /// class EngPCUConfigUIUpdateMessageFactory is the factory for creating EngPCUConfig UIUpdateMessage instances.
    /// </summary>
    public class EngPCUConfigUIUpdateMessageFactory {
        #region Methods
        public UIUpdateMessage CreateUpdatePortPropertyMessage(Eng_PCUConfig control) {
            return new UpdatePortPropertyMessage() {
                TargetControl = control
            };
        }

        public UIUpdateMessage CreateUpdatePrimeConnectionStatePropertyMessage(Eng_PCUConfig control) {
            return new UpdatePrimeConnectionStatePropertyMessage() {
                TargetControl = control
            };
        }

        public UIUpdateMessage CreateUpdatePrimeIPPropertyMessage(Eng_PCUConfig control) {
            return new UpdatePrimeIPPropertyMessage() {
                TargetControl = control
            };
        }
        #endregion
    }
    #endregion

    #region C# class: UpdatePortPropertyMessage
    /// <summary>
    /// class UpdatePortPropertyMessage handles the updating of
    /// the port assignments.
    /// </summary>
    public class UpdatePortPropertyMessage : UIUpdateMessage<Eng_PCUConfig> {
        /// <summary>
        /// Updates the UI.
        /// </summary>
        public override void UpdateUI() {
            TargetControl.ViewModel.UpdatePortValue();
        }
    }
    #endregion

    #region C# class: UpdatePrimeConnectionStatePropertyMessage
    /// <summary>
    /// class UpdatePrimeConnectionStatePropertyMessage handles the updating of
    /// the Prime IP connection state.
    /// </summary>
    public class UpdatePrimeConnectionStatePropertyMessage : UIUpdateMessage<Eng_PCUConfig> {
        /// <summary>
        /// Updates the UI.
        /// </summary>
        public override void UpdateUI() {
            TargetControl.ViewModel.UpdatePrimeConnectionState();
        }
    }
    #endregion

    #region C# class: UpdatePrimeIPPropertyMessage
    /// <summary>
    /// class UpdatePrimeIPPropertyMessage handles the updating of
    /// the Prime IP address.
    /// </summary>
    public class UpdatePrimeIPPropertyMessage : UIUpdateMessage<Eng_PCUConfig> {
        /// <summary>
        /// Updates the UI.
        /// </summary>
        public override void UpdateUI() {
            TargetControl.ViewModel.UpdatePrimeIPChanged();
        }
    }
    #endregion

    #region C# class: EngIPParamBaseModel
    public abstract class EngIPParamBaseModel : ModelBase {
        private bool isConnected = false;
        private string ipAddr = "0.0.0.0";

        private SolidColorBrush color = Brushes.Gray;

        protected EngPCUConfig_ViewModel parent;


        #region Methods
        public abstract void SetIPAddress(string ip);
        public abstract void Connect();
        #endregion

        #region Properties
        public string IPAddr {
            get { return ipAddr; }
            set {
                if (ipAddr != value) {
                    ipAddr = value;
                    OnPropertyChanged("IPAddr");
                }
            }
        }

        /// <summary>
        /// UpdateConnectionState runs before the IsConnected notification, so listeners already see
        /// the new Color and any port resets.
        /// </summary>
        public bool IsConnected {
            get { return isConnected; }
            set {
                if (isConnected != value) {
                    isConnected = value;
                    UpdateConnectionState();
                    OnPropertyChanged("IsConnected");
                }
            }
        }

        public SolidColorBrush Color {
            get { return color; }
            set {
                if (color != value) {
                    color = value;
                    OnPropertyChanged("Color");
                }
            }
        }

        public abstract string Name { get; }

        public abstract string ConnectingMessage { get; }

        /// <summary>
        /// Green means connected and grey means disconnected. A loss of connection flags every port
        /// IsReset, so the next Apply sends unassign for each port whose IsReset is still true.
        /// </summary>
        private void UpdateConnectionState() {
            Color = IsConnected ? Brushes.Green : Brushes.Gray;
            if (!IsConnected) {
                foreach (PortModel model in parent.PortList) {
                    model.IsReset = true;
                }
            }
        }
        #endregion
    }
    #endregion

    #region C# class: PrimeIPParamModel
    public class PrimeIPParamModel : EngIPParamBaseModel {
        #region Constructor
        /// <summary>
        /// Starts from the prime address saved in GvRegistry; an empty saved value keeps the
        /// sentinel.
        /// </summary>
        public PrimeIPParamModel(EngPCUConfig_ViewModel parent) {
            this.parent = parent;

            string primeIP = GvRegistry.PrimeIPAddress;
            if (!string.IsNullOrEmpty(primeIP)) {
                IPAddr = primeIP;
            }
        }
        #endregion

        #region Methods
        public override void SetIPAddress(string ip) {
            // An empty entry becomes the sentinel. The endpoint is marked disconnected in every
            // case, which resets all ports if it had been connected.
            IPAddr = string.IsNullOrEmpty(ip) ? "0.0.0.0" : ip;
            IsConnected = false;
        }

        public override void Connect() {
            // Passes the current address with a fixed port number to PanelConfig. The address is
            // saved to GvRegistry after the call returns, so a new page instance starts with it.
            PanelConfig.Instance.ConnectToPCU(IPAddr, (ushort)56662);
            GvRegistry.PrimeIPAddress = IPAddr;
        }
        #endregion

        #region Properties
        public override string Name {
            get { return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/PrimeIP").InnerText; }
        }

        public override string ConnectingMessage {
            get { return string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/ConnectingToPrimeIP").InnerText + " {0} ", IPAddr); }
        }
        #endregion
    }
    #endregion

    #region C# class: AltIPParamModel
    public class AltIPParamModel : EngIPParamBaseModel {
        private PanelFTPMgrClass panelFTPManager;

        private const string connectstring = "<panel-ftp-credential>";
        private const string panelKayenne_V3Username = "root";
        private const string panelKayenne_V3Password = "<panel-ftp-password>";

        #region Constructor
        /// <summary>
        /// Credentials for the FTP probe depend on an exact, case-sensitive match of the installed
        /// panel type. Any other type uses the same constant as both username and password.
        /// </summary>
        public AltIPParamModel(EngPCUConfig_ViewModel parent) {
            this.parent = parent;

            string username, password;
            if (GvRegistry.InstalledPanelType.Equals("Kayenne_V3Panel")) {
                username = panelKayenne_V3Username;
                password = panelKayenne_V3Password;
            } else {
                username = connectstring;
                password = connectstring;
            }

            panelFTPManager = new PanelFTPMgrClass(username, password);
        }
        #endregion

        #region Methods
        public override void SetIPAddress(string ip) {
            // An empty address is first stored as given, raising its own IPAddr notification.
            // ResetIP then replaces it with the sentinel and clears slot 2 on the panel.
            IPAddr = ip;
            if (string.IsNullOrEmpty(ip)) {
                ResetIP();
            }
        }

        private void ResetIP() {
            IPAddr = "0.0.0.0";
            IsConnected = false;

            PanelConfig.Instance.PcuConfig.SendMfdRemove(2);
            PanelConfig.Instance.PcuConfig.SendMfdAdd(2, "0.0.0.0");
            PanelConfig.Instance.PcuConfig.SendMfdRemove(2);
        }

        /// <summary>
        /// Acts only once the panel has reported a Wp2 MFD IP value. It replaces the slot 2 entry
        /// by removing it and then adding the current IPAddr.
        /// </summary>
        public override void Connect() {
            IProperty propertyObj = PanelConfig.Instance.PcuConfig.Wp2MFDIP;
            if (propertyObj.Property != null) {
                PanelConfig.Instance.PcuConfig.SendMfdRemove(2);
                PanelConfig.Instance.PcuConfig.SendMfdAdd(2, IPAddr);
            }
        }
        #endregion

        #region Properties
        public override string Name {
            get { return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/AltIP").InnerText; }
        }

        public override string ConnectingMessage {
            get { return string.Format(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/ConnectingToAltIP").InnerText + " {0} ", IPAddr); }
        }

        public bool IsFtpReachable {
            get { return panelFTPManager.FtpIsReachable("ftp://" + IPAddr); }
        }
        #endregion
    }
    #endregion

    #region C# class: PCUModelBase
    /// <summary>
    /// Base for a single port's Prime or Alt choice: the port index, a check state with change
    /// notification, and a localized label.
    /// </summary>
    public abstract class PCUModelBase : ModelBase {
        protected EngPCUConfig_ViewModel parent;

        private bool isChecked;


        #region Properties
        /// <summary>
        /// Set only by the derived constructors.
        /// </summary>
        public int Index {
            get;
            protected set;
        }

        /// <summary>
        /// Notifies only when the value actually changes, so repeated assignments of the same state
        /// raise no event.
        /// </summary>
        public bool IsChecked {
            get { return isChecked; }
            set {
                if (isChecked != value) {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public abstract string Name { get; }
        #endregion
    }
    #endregion

    #region C# class: PrimeModel
    /// <summary>
    /// The label is looked up from localization on every read; Index and parent are fixed at
    /// construction.
    /// </summary>
    public class PrimeModel : PCUModelBase {
        #region Constructor
        public PrimeModel(int index, EngPCUConfig_ViewModel parent) {
            Index = index;
            this.parent = parent;
        }
        #endregion

        #region Properties
        public override string Name {
            get { return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/Prime").InnerText; }
        }
        #endregion
    }
    #endregion

    #region C# class: AltModel
    /// <summary>
    /// Same as PrimeModel, but with the Alt label.
    /// </summary>
    public class AltModel : PCUModelBase {
        #region Constructor
        public AltModel(int index, EngPCUConfig_ViewModel parent) {
            Index = index;
            this.parent = parent;
        }
        #endregion

        #region Properties
        public override string Name {
            get { return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/NodeSetting/Alt").InnerText; }
        }
        #endregion
    }
    #endregion
}
