/*
 * Finds devices on the local network by UDP broadcast. A discovery request goes to CLIENT_PORT
 * while a background thread listens on SERVER_PORT and queues each reply with its sender address.
 * After a fixed wait the listener socket is closed, the thread is stopped and the queued replies
 * are parsed into DeviceProperties, keeping those whose Device is "Switcher". Callers either block
 * in BlockingDiscoverDevices or start a background run that hands the list to the constructor's
 * callback; EnableScan repeats background runs on a timer. Busy keeps background runs from
 * overlapping, and TimerDone ends the listener loop.
 */
using CsLib;
using LogNut;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CsNetworkDeviceAgent
{
    public class DiscoveryAgent : BaseViewModel
    {
        private const uint PORT_IN_USE_ERROR_CODE = 0x2740;
        private const string LOCAL_BROADCAST_IP = "255.255.255.255";
        public const int CLIENT_PORT = 18263;
        private const int SERVER_PORT = 18264;
        /// <summary>
        /// How long DiscoverDevices waits after sending before it closes the listener; replies that
        /// arrive later are not collected.
        /// </summary>
        private const int TOTAL_RESPONSE_PERIOD_MS = 2200;
        private const short kKeySize = 2;
        private const short kLengthSize = 2;

        /// <summary>
        /// Where discovery requests are sent; a run or a test points it at this machine.
        /// </summary>
        public string BroadcastIp { get; set; } = LOCAL_BROADCAST_IP;
        private string _broadcastIp => BroadcastIp;
        private byte[] _discoveryMessageData;
        /// <summary>
        /// True until TryStartUDPRecv binds the listener and again after Close; TryStartUDPRecv
        /// reads it to decide whether a port-in-use error is shown.
        /// </summary>
        private bool _closed;
        private bool _busy;
        private bool _enableScan;
        private Thread _serverThread;
        private UdpClient _serverUDPRecv;
        private Action<List<DeviceProperties>> Callback;
        private Thread monitorThread;

        public bool Busy
        {
           get { return _busy; }
           set { if (_busy != value) { _busy = value; Notify("Busy"); } }
        }
        public bool TimerDone { get; private set; }
        public bool EnableScan
        { 
           get { return _enableScan; }
           set { 
               if (_enableScan != value) {
                  _enableScan = value;
                  Notify("EnableScan");
                  // Turning scanning on starts a background thread that repeats discovery every
                  // ScanIntervalMS; turning it off aborts that thread.
                  if (_enableScan)
                  {
                     monitorThread = new Thread(MonitorDevicesFn);
                     monitorThread.IsBackground = true;
                     monitorThread.Start(); 
                  }
                  else
                  {
                     monitorThread?.Abort();
                     monitorThread = null;
                  }
               }
           } 
        }
        public int ScanIntervalMS { get; set; }
        /// <summary>
        /// Filled by the listener thread and drained by ProcessResponses on the discovery thread,
        /// so it needs a concurrent queue.
        /// </summary>
        public ConcurrentQueue<Tuple<byte[], IPAddress>> ResponseList { get; private set; }
        public List<DeviceProperties> DeviceList { get; private set; }

        /// <summary>
        /// The request is serialized once, as a hop count message followed by the default discovery
        /// request, so every send reuses the same bytes. Scanning stays off and the interval is
        /// int.MaxValue until the other constructor sets them.
        /// </summary>
        public DiscoveryAgent(Action<List<DeviceProperties>> callback) {
            NetworkHopCount hopCount = new NetworkHopCount();
            DiscoveryRequest discoveryRequest = DiscoveryRequest.DefaultRequest();
            List<Message> requests = new List<Message>(){ hopCount, discoveryRequest };

            _discoveryMessageData = Message.GetMessages(requests);
            Callback = callback;
            ResponseList = new ConcurrentQueue<Tuple<byte[], IPAddress>>();
            EnableScan = false;
            ScanIntervalMS = int.MaxValue;
            _closed = true;
        }

        public DiscoveryAgent(int scanIntervalMS, Action<List<DeviceProperties>> callback) : this(callback)
        {
            // Set before EnableScan starts the monitor thread, so its first sleep already uses
            // this interval.
            ScanIntervalMS = scanIntervalMS;
            EnableScan = true;
        }

        public void AsyncDiscoverDevices() {
            // Busy is set here, before the thread starts, so a second call in between is refused
            // too.
            if (!Busy) {
                Busy = true;
                Thread discoverThread = new Thread(AsyncDiscoverFn);
                discoverThread.IsBackground = true;
                discoverThread.Start();
            }
        }
        /// <summary>
        ///  Delays the async discovery so that a function in the server thread is hit
        ///     before we start the discovery.
        ///     Total should be about 12 seconds.
        /// </summary>
        public void DelayAsyncDiscoverDevices()
        {
            if (!Busy)
            {
                Busy = true;
                Thread discoverThread = new Thread(AsyncDiscoverFn);
                discoverThread.IsBackground = true;
                // This sleep runs on the caller's thread, which blocks for 10 seconds while Busy
                // is already true.
                Thread.Sleep(10000);
                discoverThread.Start();
            }
        }

        private void MonitorDevicesFn()
        {
            while (true)
            {
                LogManager.Log(string.Format("Scanning for devices now (Every {0} ms).", ScanIntervalMS));
                AsyncDiscoverDevices();
                // AsyncDiscoverDevices returns at once; when the interval is shorter than a run,
                // the next call finds Busy set and skips that round.
                Thread.Sleep(ScanIntervalMS);
            }
        }

        private void AsyncDiscoverFn() {
            Busy = true;
            DeviceList = DiscoverDevices();
            // The callback runs on the discovery thread, not on the thread that asked for the run.
            Callback(DeviceList);
            Busy = false;
        }

        public List<DeviceProperties> BlockingDiscoverDevices() {
            Busy = true;
            DeviceList = DiscoverDevices();
            Busy = false;
            
            return DeviceList;
        }

        public void Close() {
           if (!_closed || _serverUDPRecv != null) {
              // Closing the socket makes a Receive blocked in the listener thread fail, and
              // ReceiveResponse turns that into no reply.
              _serverUDPRecv.Close();
              _serverUDPRecv.Dispose();
              _serverUDPRecv = null;
           }
           _closed = true;
        }

        private List<DeviceProperties> DiscoverDevices() {
           // If the port can't be bound, the request is still sent and the wait still runs, but
           // nothing is listening for replies.
           StartServerThread();
           try {
               SendDiscoveryRequest();
           } catch (SocketException e) {
               // No network or an unknown broadcast host: the window still runs and closes below.
               LogManager.Log(string.Format("Discovery request not sent to {0}: {1}", _broadcastIp, e.Message));
           }
           Thread.Sleep(TOTAL_RESPONSE_PERIOD_MS);
           // The flag is set before Close, so when Close interrupts the blocked Receive, the loop
           // sees TimerDone and exits; Join(50) waits at most 50 ms.
           TimerDone = true;
           Close();
           if (_serverThread != null) {
               _serverThread.Join(50);
               _serverThread = null;
           }
           // Draining the queue here empties it for the next run.
           DeviceList = ProcessResponses(ResponseList);
           return DeviceList;
        }

        private void SendDiscoveryRequest()
        {
            // This constructor resolves and connects to the host, so Send needs no endpoint; a bad
            // host throws the SocketException that DiscoverDevices catches.
            using (UdpClient udp = new UdpClient(_broadcastIp, CLIENT_PORT))
            {
                udp.Send(_discoveryMessageData, _discoveryMessageData.Length);
                udp.Close();
            }
        }
        public void SendRequest(byte[] pData, int size, string destinationIPAddress, Int16 port)
        {
            using (UdpClient udp = new UdpClient(destinationIPAddress, port))
            {
                // A fixed five-byte header goes before the payload: for size 3 the packet is 8
                // bytes, with the header in bytes 0 to 4 and pData[0..2] in bytes 5 to 7.
                byte[] prefix = {0x00,0x06,0x00,0x01,0x00};
                int iSizeOfPacket = prefix.Length + size;
                byte[] msg = new byte[iSizeOfPacket];

                int index = 0;
                foreach (byte prefixByte in prefix)
                {
                    msg[index] = prefixByte;
                    index++;
                }
                // Copies the first size bytes of pData; a pData shorter than size throws
                // IndexOutOfRangeException.
                while (index < iSizeOfPacket)
                {
                    msg[index] = pData[index - prefix.Length];
                    index++;
                }

                udp.Send(msg, msg.Length);
                udp.Close();
            }
            // After sending, this blocks for 10 seconds and then starts a background discovery,
            // unless one is already running.
            DelayAsyncDiscoverDevices();
        }
        public bool StartServerThread() {
            // Returns false without starting the thread when the port can't be bound.
            if (!TryStartUDPRecv()) {
                return false;
            }
            _serverThread = new Thread(ServerThreadFn);
            // Cleared before Start, so the new loop does not exit at once on the previous run's
            // true value.
            TimerDone = false;
            _serverThread.Start();

            return true;        
        }

        public void ServerThreadFn() {
            // A null from ReceiveResponse just leads back to the flag check; only non-null replies
            // are queued.
            while (!TimerDone) {
                var response = ReceiveResponse();

                if (response != null) {
                    ResponseList.Enqueue(response);
                }
            }
        }

        private bool TryStartUDPRecv() {
            try {
                _serverUDPRecv = new UdpClient(SERVER_PORT);
                _serverUDPRecv.EnableBroadcast = true;
            } catch (SocketException e) {
                var errorCode = (uint) e.SocketErrorCode;
                
                // A port-in-use error is shown only while _closed is true, that is, when this
                // agent has no listener bound; any other code is shown with the exception text.
                // Either way Close resets the state.
                if (errorCode == DiscoveryAgent.PORT_IN_USE_ERROR_CODE) {
                    if(_closed)
                        GvMessageBox.ShowError(Properties.Resources.PORT_IN_USE_ERROR_MESSAGE);
                } else {
                    GvMessageBox.ShowError(string.Format("{0}: {1}", (uint) e.SocketErrorCode, e.ToString()));
                }
                Close();
                return false;
            }
            _closed = false;
            return true;
        }

        private Tuple<byte[], IPAddress> ReceiveResponse() {
            // Read once: Close may null or dispose it after the loop check, which is no reply.
            UdpClient serverUDPRecv = _serverUDPRecv;
            if (serverUDPRecv == null)
                return null;
            try {
                IPEndPoint endpoint = new IPEndPoint(IPAddress.Any, SERVER_PORT);
                // Receive blocks until a datagram arrives and overwrites endpoint with the sender,
                // whose address is kept with the data.
                byte[] data = serverUDPRecv.Receive(ref endpoint);
                IPAddress sourceIPAddress = endpoint.Address;

                return Tuple.Create(data, sourceIPAddress);
            } catch (SocketException e) {
                // An interrupted or disposed socket means Close ran, so it counts as no reply; any
                // other socket error propagates and ends the listener thread.
                if (e.SocketErrorCode == SocketError.Interrupted)
                    return null;

                throw;
            } catch (ObjectDisposedException) {
                return null;
            }
        }
        
        private List<DeviceProperties> ProcessResponses(ConcurrentQueue<Tuple<byte[], IPAddress>> responseList) {
            List<DeviceProperties> ret = new List<DeviceProperties>();
            Tuple<byte[], IPAddress> response;

            while (responseList.TryDequeue(out response)) {
                byte[] data = response.Item1;
                IPAddress sourceIPAddress = response.Item2;
                // Devices from one reply are collected separately and added only after the whole
                // reply parses, so a reply that throws partway adds no devices.
                List<DeviceProperties> devices = new List<DeviceProperties>();

                try {
                    var messageList = Message.ParseMessages(data);

                    foreach (var message in messageList) {
                        if (message.Key == EKey.kDiscoveryResponse) {
                            DeviceProperties device = new DeviceProperties((message as DiscoveryResponse).Messages);
                            if (FilterNonSwitcherSystems(device)) {
                                devices.Add(device);
                            }
                        }
                    }
                } catch (Exception e) {
                    LogManager.Log(string.Format("Ignoring malformed discovery response from {0}: {1}", sourceIPAddress, e.Message));
                    continue;
                }

                ret.AddRange(devices);
            }

            return ret;
        }

        private bool FilterNonSwitcherSystems(DeviceProperties device) {
            // String equality here is ordinal and case-sensitive.
            return device.Device == "Switcher";
        }
    }
}
