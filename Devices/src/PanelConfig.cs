using System;
using LogNut;
using Devices.UcppDotNet;
using Devices.CplParameters;
using System.Windows.Threading;
using System.Threading;
using System.Timers;
namespace Devices
{
    /// <summary>
    /// This class connects to PCU for configuration purpose.
    /// </summary>
    public class PanelConfig
    {
        /// <summary>
        /// Ucpp client which holds the target IP address of PCU and its port.
        /// </summary>
        private UCPPClientDotNet g_Client;
        /// <summary>
        /// target IP address.
        /// </summary>
        private string g_IP;
        /// <summary>
        /// target port.
        /// </summary>
        private ushort g_Port;
        /// <summary>
        /// Ucpp Provider which handles connection with PCU.
        /// </summary>
        private UCPPProviderClass ucppProvider;
        /// <summary>
        /// ucpp client object
        /// </summary>
        private UCPPClientDotNet client;
        /// <summary>
        /// instance of PanelDeviceState class which holds states of PCU hardware.
        /// </summary>
        private PanelDeviceState state;
        /// <summary>
        /// Instance of PCU configuration
        /// </summary>
        private PCUConfigClass pcuConfig;
        /// <summary>
        /// Holds the reference of dispatcher of UI thread.
        /// </summary>
        private Dispatcher dispatcherUIThread;
        /// <summary>
        /// Thread to call device connection in UI thread.
        /// </summary>
        protected Thread waitTillPanelPresentThread;
        /// <summary>
        /// Flag which holds the information if a reconnection attempt is in progress.
        /// </summary>
        private bool isTryingToConnect;
        /// <summary>
        /// callback for the reconnection dispatcher method.
        /// </summary>
        private delegate void ReconnectCallBack();
        /// <summary>
        /// instance of state class
        /// </summary>
        public PanelDeviceState State
        {
            get
            {
                return state;
            }
        }
        /// <summary>
        /// Shows PCU connection status
        /// </summary>
        private DeviceProperty isConnected = new DeviceProperty("isConnected", false);
        public IProperty IsConnected
        {
            get
            {
                return isConnected;
            }
        }
        /// <summary>
        /// Instance of PCU configuration class
        /// </summary>
        public PCUConfigClass PcuConfig
        {
            get
            {
                return pcuConfig;
            }
        }
        /// <summary>
        /// Dispatcher of the UI thread.
        /// </summary>
        public Dispatcher DispatcherUIThread
        {
            get {
                return dispatcherUIThread;
            }
            set {
                dispatcherUIThread = value;
            }
        }
        /// <summary>
        /// This class instance.
        /// </summary>
        private static PanelConfig instance;
        /// <summary>
        /// This class instance.
        /// </summary>
        public static PanelConfig Instance
        {
            get
            {
                // The instance is created on first access, without a lock.
                if (instance == null)
                {
                    instance = new PanelConfig();
                }
                return instance;
            }
        }
        /// <summary>
        /// Constructor which calls initialize method.
        /// </summary>
        private PanelConfig()
        {
            Initialize();
        }
        /// <summary>
        /// Initialize classes and PanelDeviceState.
        /// </summary>
        private void Initialize()
        {
            InitClasses();
            InitState();
        }
        /// <summary>
        /// initialize ucpp provider, client and PCU configuration.
        /// </summary>
        private void InitClasses()
        {
            try
            {
                ucppProvider = UCPPProviderFactory.PanelConfigInstance;
                client = new UCPPClientDotNet();
                // Handlers are attached before any connect, so status and value events from the
                // first connection reach this class.
                client.UpdateState += OnUpdateState;
                client.ConnStatus += OnConnStatus;
                pcuConfig = new PCUConfigClass(ucppProvider);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// initialize panel device state
        /// </summary>
        private void InitState()
        {
            state =  new PanelDeviceState();
            state.AddSubscription += OnAddSubscription;
            state.AddPanelProperty += OnAddPanelProperty;
        }
        /// <summary>
        /// Connects to PCU by UCPP.
        /// This method connects to the PCU and keeps updated about the changes of sid values.
        /// </summary>
        /// <param name="ip">Target IP Address</param>
        /// <param name="p_Port">Target Port</param>
        /// <returns>Connection Status</returns>
        private bool InitConnection(string ip, ushort p_Port)
        {
            // The target and client are stored here so that WaitTillPanelPresent can reconnect
            // with the same values. Until the first ConnectToPCU, g_IP is null and g_Port is 0.
            g_Client = client;
            g_IP = ip;
            g_Port = p_Port;
            return ucppProvider.Connect(g_IP, g_Port, g_Client);
        }

        /// <summary>
        /// Disconnect connection with panel
        /// </summary>
        private void DeinitConnection()
        {
            // IsConnected.Property must hold a bool, or this cast throws.
            if ((bool)IsConnected.Property)
            {
                ucppProvider.Disconnect();
            }
        }

        /// <summary>
        /// Disconnects this device and disposes the provider.
        /// </summary>
        public void Disconnect()
        {
            // Unlike DeinitConnection, this also disposes the provider. Both do nothing while the
            // flag is false.
            if ((bool)IsConnected.Property)
            {
                ucppProvider.Disconnect();
                ucppProvider.Dispose();
            }
        }
        /// <summary>
        /// Connects to PCU by UCPP.
        /// This method connects to the PCU and keeps updated about the changes of sid values.
        /// </summary>
        /// <param name="panelIp">Target IP Address</param>
        /// <param name="panelPort">Target Port</param>
        public void ConnectToPCU(string panelIp ,ushort panelPort)
        {
            try
            {
                if ((bool)isConnected.Property)
                {
                    DeinitConnection();
                }

                // A failed connect sets the flag to false. The flag becomes true only through
                // OnConnStatus reporting DEVICE_CONN_CONNECTED.
                if (InitConnection(panelIp, panelPort) == false)
                {
                    isConnected.ModifyProperty(false);
                }

                // Resubscribe runs even when the connect failed.
                Resubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// This methos is used to communicate between thread and UI thread. This methos starts a thread, which can
        /// access UIThread.
        /// </summary>
        private void InvokeCallReconnectThreadDispatcher()
        {
            try
            {
                // The call is posted only from a thread other than the UI thread. If the
                // dispatcher is null, or this runs on the UI thread, the reconnect thread is
                // started directly.
                if (dispatcherUIThread != null && dispatcherUIThread.CheckAccess() == false)
                {
                    // Send is the highest dispatcher priority, so the callback runs before
                    // other queued UI work.
                    dispatcherUIThread.BeginInvoke(DispatcherPriority.Send,
                        new ReconnectCallBack(CallReconnectThread));//Invoke useres contral thread and BeginInvoke is async call.
                }
                else
                {
                    CallReconnectThread();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This methis is start the process of finding a panel to connect.
        /// </summary>
        private void CallReconnectThread()
        {
            try
            {
                // A new thread is made only when no earlier one is still running. It is a
                // background thread, so it does not keep the process alive.
                if (waitTillPanelPresentThread != null && waitTillPanelPresentThread.IsAlive)
                {
                    return;
                }
                waitTillPanelPresentThread = new Thread(TryToConnect);
                waitTillPanelPresentThread.IsBackground = true;
                waitTillPanelPresentThread.Start();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This methis is used to reconnect to the PCU.
        /// </summary>
        public void  ReconnectToPCU()
        {
            try
            {
                if ((bool)isConnected.Property)
                {
                    DeinitConnection();
                }

                // Retrying uses the IP and port stored by the last ConnectToPCU.
                ReinitConnection();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This methis is reconnect PCU.
        /// </summary>
        private void ReinitConnection()
        {
            InvokeCallReconnectThreadDispatcher();
        }

        /// <summary>
        /// This methos actually start the process of finding panel, by calling WaitTillPanelPresent.
        /// </summary>
        private void TryToConnect()
        {
            try
            {
                isTryingToConnect = true;

                // isTryingToConnect is set first, so a DISCONNECTED status reported by the failing
                // attempts does not clear the provider connection while retries run.
                WaitTillPanelPresent();
                
                // This runs whenever WaitTillPanelPresent returns, including after it has logged
                // an exception.
                InvokeReconnectDispatcher();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This method waits till the connection to the panel succeeds.
        /// </summary>
        private void WaitTillPanelPresent()
        {
            try
            {
                bool isConnected = false;

                while (isConnected == false)
                {
                   // This loop has no delay and no attempt limit. It ends only when Connect
                   // returns true. If Connect throws, the exception is logged and the method
                   // returns without a connection.
                   isConnected = ucppProvider.Connect(g_IP, g_Port, g_Client);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        
        /// <summary>
        /// This methos is used to communicate between thread and UI thread. This methos starts a thread, which can
        /// access UIThread. As soon as a panel is found it calls Reconnect.
        /// </summary>
        private void InvokeReconnectDispatcher()
        {
            try
            {
                // Same rule as when starting the retry: Reconnect is posted from a non-UI thread,
                // so Resubscribe runs on the UI thread; with no dispatcher it runs directly.
                if (dispatcherUIThread != null && dispatcherUIThread.CheckAccess()==false)
                {
                    dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, 
                        new ReconnectCallBack(Reconnect));//Invoke useres contral thread and BeginInvoke is async call.
                }
                else
                {
                    Reconnect();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This methis is used to renew the panel state subscribtions.
        /// </summary>
        private void Reconnect()
        {
            try
            {
                Resubscribe();

                // This is cleared on the UI thread only after resubscribing. Until then, a
                // disconnect keeps the connection that is being retried.
                isTryingToConnect = false;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This method is a call back of ucpp subscribed variables. On receiving the changes of variables,
        /// this method updates the panel states.
        /// </summary>
        /// <param name="e">Variables values</param>
        private void OnUpdateState(ParameterValueDotNet e)
        {
            try
            {
                // IDs with no matching property are ignored, but the value is still logged.
                var propertyToWrite = state.GetPropertyToWrite(e.ID);

                if (propertyToWrite != null)
                {
                    propertyToWrite.SetProperty(e.Value);
                }

                LogManager.Log(String.Format("PanelConfig SID: id={0}, value={1}", e.ID, e.Value));
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This method inform about the ucpp connection status of PCU
        /// </summary>
        /// <param name="e">Connection Status</param>
        private void OnConnStatus(EConnStatusDotNet e)
        {
            try
            {
                switch (e)
                {
                    case EConnStatusDotNet.DEVICE_CONN_CONNECTED:
                        isConnected.ModifyProperty(true);
                        LogManager.Log("Panel Config Connection Status: Connected");
                        break;
                    case EConnStatusDotNet.DEVICE_CONN_DISCONNECTED:
                        isConnected.ModifyProperty(false);
                        if (isTryingToConnect== false)
                        {
                            // The provider connection is cleared only when no retry is in
                            // progress. During a retry it is kept, so the looping Connect calls
                            // keep using it.
                            UCPPProviderFactory.PanelConfigInstance.ClearConnection();
                        }
                        LogManager.Log("Panel Config Connection Status: Disconnected");
                        break;
                    default:
                        LogManager.Log("Panel Config Connection Status: UnKnown");
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        
        /// <summary>
        /// adds sid to the ucpp provider
        /// </summary>
        /// <param name="sid"></param>
        private void OnAddSubscription(string sid)
        {
            try
            {
                // State calls this when a property is added, so it is subscribed at once if a
                // connection exists.
                ucppProvider.Subscribe(sid);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Factory used by state to create each property for a SID.
        /// </summary>
        private PanelDeviceProperty OnAddPanelProperty(string sid)
        {
            return new PanelDeviceProperty(sid);
        }
        
        /// <summary>
        /// subscribes all panel state variables that are added in the config class.
        /// </summary>
        private void Resubscribe()
        {
            // Every property already added to state is subscribed on the current connection.
            // Properties added later are subscribed through OnAddSubscription.
            foreach(var item in state.GetAllProperties())
            {
                ucppProvider.Subscribe(item.SID);
            }
        }

        /// <summary>
        /// This method is used to call panel to reset.
        /// </summary>
        public void Reset()
        {
            ParameterListDotNet ucppFunctionCallParameter = new ParameterListDotNet();
            ucppFunctionCallParameter.AddString("MODE", "OS");
            // Calls the panel reboot function with MODE set to OS. The reply is not checked.
            ucppProvider.CallFunctionId("PANEL.SYSTEM.REBOOT", ucppFunctionCallParameter);
        }
    }
}
