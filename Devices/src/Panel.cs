using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using System.Xml;
using Devices.CplParameters;
using Devices.Shared;
using Devices.UcppDotNet;
using LogNut;

namespace Devices
{
    /// <summary>
    /// The control panel, reached by UCPP through UCPPProviderFactory.PanelInstance. It keeps the
    /// panel's state values by SID (State for single values, StateList for values that arrive
    /// under wildcard subscriptions), the modules found on the panel ports (ModuleList), the panel
    /// delegations (POP, knob events) and the user colours, and reconnects on a background thread
    /// while the panel is away. Events that steer the menu are raised on the UI thread when a
    /// dispatcher is set.
    /// </summary>
    public class Panel
    {
        #region Types

        public class PanelMessageEventArgs : EventArgs
        {
            public PanelMessageEventArgs(string panelMessage)
            {
                PanelMessage = panelMessage;
            }

            public string PanelMessage { get; private set; }
        }

        public class PanelErrorStatusEventArgs : EventArgs
        {
            public PanelErrorStatusEventArgs(PanelErrorMsg panelError)
            {
                PanelError = panelError;
            }

            public PanelErrorMsg PanelError { get; private set; }
        }

        public class PanelKnobEventArgs : EventArgs
        {
            public PanelKnobEventArgs(int index, int value)
            {
                Index = index;
                Value = value;
            }

            /// <summary>
            /// 0-based knob number (KNOB1 gives 0).
            /// </summary>
            public int Index { get; private set; }

            /// <summary>
            /// Steps the knob was turned by.
            /// </summary>
            public int Value { get; private set; }
        }

        public delegate void POPEventHandler(POPDelegation popDelegation);

        #endregion

        #region Events

        public event EventHandler<PanelMessageEventArgs> PanelStatusChanged;
        public event EventHandler<PanelMessageEventArgs> PanelTypeChanged;
        /// <summary>
        /// The sender is the PanelDeviceProperty of the diagnosis value that changed.
        /// </summary>
        public event EventHandler<PanelErrorStatusEventArgs> PanelErrorStatus;
        public event POPEventHandler POP;
        public event EventHandler<PanelKnobEventArgs> PanelKnobEvent;

        #endregion

        #region Constants

        private const string PanelTypeSID = "PANEL.SYSTEM.TYPE";
        private const int ReconnectInterval = 2000;

        #endregion

        #region Members

        private static Panel instance;
        private static readonly object instanceLock = new object();

        private UCPPProviderClass ucppProvider;
        private UCPPClientDotNet client;
        private PanelDeviceState state;
        private PanelDeviceStateList stateList;
        private ModuleList moduleList;
        private POPManager popManager;
        private bool isPOPPopulated;
        private ObservableCollection<PanelColor> userColors;
        private Dictionary<string, PanelErrorMsg> errorSIDs;
        private DeviceProperty isConnected = new DeviceProperty("isConnected", false);
        private string panelIP = string.Empty;
        private ushort panelPort;
        private Dispatcher dispatcherUIThread;
        private Thread reconnectThread;
        private ManualResetEvent stopReconnectEvent = new ManualResetEvent(false);

        #endregion

        #region Properties

        public static Panel Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new Panel();
                    }
                    return instance;
                }
            }
        }

        public PanelDeviceState State
        {
            get { return state; }
        }

        public PanelDeviceStateList StateList
        {
            get { return stateList; }
        }

        public ModuleList ModuleList
        {
            get { return moduleList; }
        }

        /// <summary>
        /// Holds a bool: true while the UCPP connection to the panel is up.
        /// </summary>
        public IProperty IsConnected
        {
            get { return isConnected; }
        }

        public string PanelIP
        {
            get { return panelIP; }
        }

        /// <summary>
        /// Set by the file operations to stop a running PMEM save or load between registers.
        /// </summary>
        public bool IsOpCancelled { get; set; }

        public Dispatcher DispatcherUIThread
        {
            get { return dispatcherUIThread; }
            set
            {
                dispatcherUIThread = value;
                moduleList.DispatcherUIThread = value;
            }
        }

        /// <summary>
        /// The user colours USER1 to USER5, in that order (panel colours 1 to 5).
        /// </summary>
        public ObservableCollection<PanelColor> UserColors
        {
            get { return userColors; }
        }

        public PanelDeviceProperty OLEDBrightness
        {
            get { return state["PANEL.INTENSITY.OLED"]; }
        }

        public PanelDeviceProperty HiTallyBrightness
        {
            get { return state["PANEL.INTENSITY.HITALLY"]; }
        }

        public PanelDeviceProperty LowTallyBrightness
        {
            get { return state["PANEL.INTENSITY.LOWTALLY"]; }
        }

        public PanelDeviceProperty TextBrightness
        {
            get { return state["PANEL.INTENSITY.TEXT"]; }
        }

        public PanelDeviceProperty TFTBrightness
        {
            get { return state["PANEL.INTENSITY.TFT"]; }
        }

        /// <summary>
        /// "ON" while macro attachments of this workplace run on the panel.
        /// </summary>
        public PanelDeviceProperty AttachmentsActive
        {
            get { return state["PANEL.MACRO" + moduleList.WorkplaceID + ".ACTIVE"]; }
        }

        /// <summary>
        /// "ON" while the panel shows which buttons carry macro attachments.
        /// </summary>
        public PanelDeviceProperty AttachView
        {
            get { return state["PANEL.MACRO" + moduleList.WorkplaceID + ".VIEW"]; }
        }

        public PanelDeviceProperty AuxPanelButtonCount
        {
            get { return state["PANEL.BUTTONCOUNT.AUX"]; }
        }

        public PanelDeviceProperty MEPanelButtonCount
        {
            get { return state["PANEL.BUTTONCOUNT.ME"]; }
        }

        #endregion

        #region Constructor

        private Panel()
        {
            InitState();
        }

        /// <summary>
        /// Builds the state tables, the module list, the delegations and the user colours. Nothing
        /// is subscribed on the panel until a connection is made.
        /// </summary>
        private void InitState()
        {
            state = new PanelDeviceState();
            state.AddSubscription += OnAddSubscription;
            state.AddPanelProperty += OnAddPanelProperty;

            stateList = new PanelDeviceStateList();
            stateList.AddSubscription += OnAddSubscription;
            stateList.AddPanelProperty += OnAddPanelProperty;

            moduleList = new ModuleList(state, stateList);
            moduleList.WidgetsAdded += OnWidgetsAdded;

            popManager = new POPManager();

            // Values the menu sets: each is sent through its panel function, "<SID>.SET".
            string macro = "PANEL.MACRO" + moduleList.WorkplaceID;
            foreach (string sid in new string[] {
                "PANEL.INTENSITY.OLED", "PANEL.INTENSITY.HITALLY", "PANEL.INTENSITY.LOWTALLY",
                "PANEL.INTENSITY.TEXT", "PANEL.INTENSITY.TFT", macro + ".ACTIVE", macro + ".VIEW" })
            {
                state.AddProperty(new PanelDeviceProperty(sid, sid + ".SET", "VALUE"));
            }

            userColors = new ObservableCollection<PanelColor>();
            string[] colorNames = { PanelConst.UserColorName1, PanelConst.UserColorName2, PanelConst.UserColorName3,
                                    PanelConst.UserColorName4, PanelConst.UserColorName5 };
            for (int i = 0; i < colorNames.Length; i++)
            {
                userColors.Add(new PanelColor(i + 1, colorNames[i]));
            }

            errorSIDs = new Dictionary<string, PanelErrorMsg>();
            for (int x = 1; x <= 3; x++)
            {
                errorSIDs.Add("PANEL.DIAGNOSIS.STATUS.PCU.FAN" + x + ".SLOW", PanelErrorMsg.PCUFan1Fault + (x - 1));
                errorSIDs.Add("PANEL.DIAGNOSIS.STATUS.PCU.FAN" + x + ".FAULT", PanelErrorMsg.PCUFan1FaultInt + (x - 1));
            }
            for (int x = 1; x <= 2; x++)
            {
                errorSIDs.Add("PANEL.DIAGNOSIS.STATUS.PCU.POWER" + x + ".FAN.FAULT", PanelErrorMsg.PS1FanFault + (x - 1));
                errorSIDs.Add("PANEL.DIAGNOSIS.INFO.PCU.POWER" + x + ".PRESENT", PanelErrorMsg.PS1FailAlarm + (x - 1));
                errorSIDs.Add("PANEL.DIAGNOSIS.STATUS.PCU.POWER" + x + ".OFF", PanelErrorMsg.PS1Off + (x - 1));
            }
            errorSIDs.Add("PANEL.DIAGNOSIS.STATUS.PCU.TEMPERATURE.FAULT", PanelErrorMsg.PCUTempHi);

            foreach (string sid in errorSIDs.Keys)
            {
                state[sid].PropertyChanged += OnErrorStatusChanged;
            }
            state[PanelTypeSID].PropertyChanged += OnPanelTypePropertyChanged;
        }

        #endregion

        #region Connection

        /// <summary>
        /// Connects to the panel at ip and port. An empty address or "0.0.0.0" means no panel is
        /// installed: nothing is connected.
        /// </summary>
        public void Initialize(string ip, ushort port)
        {
            panelPort = port;
            InitClasses(ip);
        }

        /// <summary>
        /// Drops any connection and reconnect attempt and connects again to ip on the port given to
        /// Initialize. A failed connect starts the reconnect thread.
        /// </summary>
        public void InitClasses(string ip)
        {
            try
            {
                StopReconnectThread();
                if ((bool)isConnected.Property)
                {
                    ucppProvider.Disconnect();
                    isConnected.ModifyProperty(false);
                }

                panelIP = ip ?? string.Empty;
                ucppProvider = UCPPProviderFactory.PanelInstance;
                if (client == null)
                {
                    client = new UCPPClientDotNet();
                    client.UpdateState += OnUpdateState;
                    client.Trigger += OnTrigger;
                    client.ConnStatus += OnConnStatus;
                }

                if (string.IsNullOrEmpty(panelIP) || panelIP.Equals("0.0.0.0"))
                {
                    return;
                }

                if (Connect())
                {
                    OnConnected();
                }
                else
                {
                    StartReconnectThread();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private bool Connect()
        {
            try
            {
                return ucppProvider.Connect(panelIP, panelPort, client);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Subscribes everything held so far, reads the modules on the ports again and fills the
        /// delegations once.
        /// </summary>
        private void OnConnected()
        {
            isConnected.ModifyProperty(true);
            ucppProvider.SetMode();
            Resubscribe();

            moduleList.ClearStates();
            moduleList.SubscribeIDs();

            if (!isPOPPopulated)
            {
                isPOPPopulated = true;
                popManager.PopulatePOPDelegations();
                popManager.PopulatePanelKnobEvents();
            }

            LogManager.Log("Panel Connection Status: Connected " + panelIP);
            InitStatusMessage();
        }

        /// <summary>
        /// Sends the frame's address to the panel; connect asks the panel to connect to it.
        /// </summary>
        public void SendFrameAddress(string frameIP, bool connect)
        {
            ParameterListDotNet paramList = new ParameterListDotNet();
            paramList.AddValue("IPADDR", frameIP);
            paramList.AddValue("CONNECT", connect ? "TRUE" : "FALSE");
            ucppProvider.CallFunctionId("PANEL.SYSTEM.FRAME", paramList);
        }

        /// <summary>
        /// Raises PanelStatusChanged with the text for the current connection state.
        /// </summary>
        public void InitStatusMessage()
        {
            string key = (bool)isConnected.Property ? "PanelConnect" : "NoPanelCom";
            XmlNode node = LocalizationManager.Instance.SelectSingleNode("//MMS_Master/Message/" + key);
            string message = (node != null) ? node.InnerText : key;

            RaiseOnUIThread(() =>
            {
                if (PanelStatusChanged != null)
                {
                    PanelStatusChanged(this, new PanelMessageEventArgs(message));
                }
            });
        }

        private void StartReconnectThread()
        {
            stopReconnectEvent.Reset();
            reconnectThread = new Thread(Reconnect);
            reconnectThread.IsBackground = true;
            reconnectThread.Start();
        }

        /// <summary>
        /// Signals the reconnect thread to end at its next try; it is not waited for.
        /// </summary>
        public void StopReconnectThread()
        {
            stopReconnectEvent.Set();
            reconnectThread = null;
        }

        /// <summary>
        /// Tries the stored address every ReconnectInterval ms until it connects or is stopped.
        /// </summary>
        private void Reconnect()
        {
            ManualResetEvent stop = stopReconnectEvent;
            while (!stop.WaitOne(ReconnectInterval))
            {
                if (Connect())
                {
                    OnConnected();
                    return;
                }
            }
        }

        private void OnConnStatus(EConnStatusDotNet e)
        {
            try
            {
                switch (e)
                {
                    case EConnStatusDotNet.DEVICE_CONN_CONNECTED:
                        isConnected.ModifyProperty(true);
                        break;
                    case EConnStatusDotNet.DEVICE_CONN_DISCONNECTED:
                        // Only a drop of a live connection starts a reconnect; failed tries of the
                        // reconnect thread report here too.
                        if ((bool)isConnected.Property)
                        {
                            isConnected.ModifyProperty(false);
                            ucppProvider.ClearConnection();
                            LogManager.Log("Panel Connection Status: Disconnected");
                            InitStatusMessage();
                            StartReconnectThread();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region State and triggers

        /// <summary>
        /// A SID added while connected is subscribed at once; the others are subscribed by
        /// Resubscribe when the connection is made.
        /// </summary>
        private void OnAddSubscription(string sid)
        {
            if ((bool)isConnected.Property)
            {
                ucppProvider.Subscribe(sid);
            }
        }

        private PanelDeviceProperty OnAddPanelProperty(string sid)
        {
            return new PanelDeviceProperty(sid);
        }

        private void Resubscribe()
        {
            foreach (PanelDeviceProperty item in state.GetAllProperties())
            {
                ucppProvider.Subscribe(item.SID);
            }
            foreach (PanelDeviceProperty item in stateList.GetAllProperties())
            {
                ucppProvider.Subscribe(item.SID);
            }
        }

        /// <summary>
        /// A value goes to its property in State, else in StateList; a value under a wildcard
        /// subscription that nobody has read yet is kept in StateList.
        /// </summary>
        private void OnUpdateState(ParameterValueDotNet e)
        {
            try
            {
                PanelDeviceProperty property = state.GetPropertyToWrite(e.ID) ?? stateList[e.ID];
                property.SetProperty(e.Value);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// A trigger of a delegated event: a knob rotation is raised as PanelKnobEvent, any other
        /// delegation as POP. Triggers without a delegation are ignored.
        /// </summary>
        private void OnTrigger(ParameterValueDotNet e)
        {
            try
            {
                POPDelegation delegation;
                if (!popManager.POPDelegations.TryGetValue(e.ID, out delegation))
                {
                    return;
                }

                if (delegation.POPType == POPType.KnobSPOP)
                {
                    PanelKnobEventArgs args = new PanelKnobEventArgs(delegation.SubDelegation.ME, Convert.ToInt32(e.Value));
                    RaiseOnUIThread(() =>
                    {
                        if (PanelKnobEvent != null)
                        {
                            PanelKnobEvent(this, args);
                        }
                    });
                }
                else
                {
                    RaiseOnUIThread(() =>
                    {
                        if (POP != null)
                        {
                            POP(delegation);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnWidgetsAdded(IList<Widget> widgets)
        {
            popManager.PopulatePanelButtonEvents(widgets);
        }

        private void OnErrorStatusChanged(object sender, PropertyChangedEventArgs e)
        {
            PanelDeviceProperty property = sender as PanelDeviceProperty;
            if (property.Property != null && PanelErrorStatus != null)
            {
                PanelErrorStatus(property, new PanelErrorStatusEventArgs(errorSIDs[property.SID]));
            }
        }

        private void OnPanelTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PanelDeviceProperty property = sender as PanelDeviceProperty;
            if (property.Property == null)
            {
                return;
            }

            string panelType = property.Property.ToString();
            RaiseOnUIThread(() =>
            {
                if (PanelTypeChanged != null)
                {
                    PanelTypeChanged(this, new PanelMessageEventArgs(panelType));
                }
            });
        }

        /// <summary>
        /// Runs on the UI thread when a dispatcher is set and this is another thread; else at once.
        /// </summary>
        private void RaiseOnUIThread(Action action)
        {
            if (dispatcherUIThread != null && !dispatcherUIThread.CheckAccess())
            {
                dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, action);
            }
            else
            {
                action();
            }
        }

        #endregion

        #region User colours

        private IEnumerable<string> UserColorSIDs()
        {
            foreach (PanelColor color in userColors)
            {
                yield return color.HiTally.SID;
                yield return color.LowTally.SID;
                yield return color.OffTally.SID;
            }
        }

        /// <summary>
        /// Stops the panel's updates of the user colours; the last values stay readable.
        /// </summary>
        public void ResetUserColors()
        {
            foreach (string sid in UserColorSIDs())
            {
                ucppProvider.UnSubscribe(sid);
            }
        }

        public void ResubscribeUserColors()
        {
            foreach (string sid in UserColorSIDs())
            {
                ucppProvider.Subscribe(sid);
            }
        }

        /// <summary>
        /// Writes the user colours as the panel reports them: one Color element per colour with
        /// its name and hi, low and off tally values.
        /// </summary>
        public void SaveColorXML(string path)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("PanelColors");
            doc.AppendChild(root);
            foreach (PanelColor color in userColors)
            {
                XmlElement element = doc.CreateElement("Color");
                element.SetAttribute("name", color.Name);
                element.SetAttribute("hi", Convert.ToString(color.HiTally.Property));
                element.SetAttribute("low", Convert.ToString(color.LowTally.Property));
                element.SetAttribute("off", Convert.ToString(color.OffTally.Property));
                root.AppendChild(element);
            }
            doc.Save(path);
        }

        /// <summary>
        /// Sends each colour of a file written by SaveColorXML to the panel.
        /// </summary>
        public void LoadColorXML(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            foreach (XmlElement element in doc.SelectNodes("/PanelColors/Color"))
            {
                ParameterListDotNet paramList = new ParameterListDotNet();
                paramList.AddValue("NAME", element.GetAttribute("name"));
                paramList.AddValue("HI", element.GetAttribute("hi"));
                paramList.AddValue("LOW", element.GetAttribute("low"));
                paramList.AddValue("OFF", element.GetAttribute("off"));
                ucppProvider.CallFunctionId("PANEL.COLOR.SET", paramList);
            }
        }

        #endregion

        #region Macro attachments

        /// <summary>
        /// Writes the macro attached to each widget of the module list, one Attach element per
        /// widget and attachment type that holds a macro.
        /// </summary>
        public void SaveMacroAttachXML(string path)
        {
            List<Widget> widgets = new List<Widget>();
            foreach (WidgetList widgetList in moduleList.MEs)
            {
                widgets.AddRange(widgetList.Widgets);
            }
            widgets.AddRange(moduleList.Misc.Widgets);

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("MacroAttachments");
            doc.AppendChild(root);
            foreach (Widget widget in widgets)
            {
                foreach (AttachmentType type in Enum.GetValues(typeof(AttachmentType)))
                {
                    if (type == AttachmentType.Undefined)
                    {
                        continue;
                    }
                    object macro = GetAttachment(widget, type).Macro.Property;
                    if (macro == null || macro.ToString() == string.Empty)
                    {
                        continue;
                    }

                    XmlElement element = doc.CreateElement("Attach");
                    element.SetAttribute("workplace", widget.WorkplaceID.ToString());
                    element.SetAttribute("group", widget.GroupID.ToString());
                    element.SetAttribute("module", widget.ModuleID.ToString());
                    element.SetAttribute("widget", widget.WidgetID.ToString());
                    element.SetAttribute("level", widget.Level);
                    element.SetAttribute("type", type.ToString());
                    element.SetAttribute("reg", macro.ToString());
                    root.AppendChild(element);
                }
            }
            doc.Save(path);
        }

        /// <summary>
        /// Detaches every macro of the workplace, then attaches those of a file written by
        /// SaveMacroAttachXML.
        /// </summary>
        public void LoadMacroAttachXML(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);

            moduleList.ClearAllMacroAttachments();
            foreach (XmlElement element in doc.SelectNodes("/MacroAttachments/Attach"))
            {
                Widget widget = new Widget(Convert.ToInt32(element.GetAttribute("workplace")),
                                           Convert.ToInt32(element.GetAttribute("group")),
                                           Convert.ToInt32(element.GetAttribute("module")),
                                           0,
                                           Convert.ToInt32(element.GetAttribute("widget")),
                                           element.GetAttribute("level"));
                AttachmentType type = (AttachmentType)Enum.Parse(typeof(AttachmentType), element.GetAttribute("type"));
                GetAttachment(widget, type).Attach(Convert.ToInt32(element.GetAttribute("reg")));
            }
        }

        private static MacroAttachment GetAttachment(Widget widget, AttachmentType type)
        {
            switch (type)
            {
                case AttachmentType.PRE:
                    return widget.Pre;
                case AttachmentType.REPLACE:
                    return widget.Replace;
                default:
                    return widget.Post;
            }
        }

        #endregion

        #region Panel memories

        /// <summary>
        /// Asks the panel to save each register of regList into the folder path. Stops before the
        /// next register once IsOpCancelled is set.
        /// </summary>
        public void SavePMEMFile(string path, List<int> regList)
        {
            foreach (int reg in regList)
            {
                if (IsOpCancelled)
                {
                    return;
                }
                ParameterListDotNet paramList = new ParameterListDotNet();
                paramList.AddValue("WP", moduleList.WorkplaceID.ToString());
                paramList.AddValue("REG", reg.ToString());
                paramList.AddValue("PATH", path);
                ucppProvider.CallFunctionId("PANEL.MEMORY.SAVE", paramList);
            }
        }

        /// <summary>
        /// Asks the panel to load each register file of regList from the folder path into the
        /// register offset above it.
        /// </summary>
        public void LoadPMEMFile(string path, List<int> regList, int offset)
        {
            foreach (int reg in regList)
            {
                if (IsOpCancelled)
                {
                    return;
                }
                ParameterListDotNet paramList = new ParameterListDotNet();
                paramList.AddValue("WP", moduleList.WorkplaceID.ToString());
                paramList.AddValue("FILE", reg.ToString());
                paramList.AddValue("REG", (reg + offset).ToString());
                paramList.AddValue("PATH", path);
                ucppProvider.CallFunctionId("PANEL.MEMORY.LOAD", paramList);
            }
        }

        #endregion

        /// <summary>
        /// Logs the message with the time of day, to the millisecond.
        /// </summary>
        public void LogTimestamp(string message)
        {
            LogManager.Log(string.Format("{0:HH:mm:ss.fff} {1}", DateTime.Now, message));
        }
    }
}
