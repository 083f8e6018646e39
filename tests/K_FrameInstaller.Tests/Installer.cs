using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Threading;
using CsNetworkDeviceAgent;
using K_FrameInstaller.SystemView;
using K_FrameInstaller.ViewModels;
using Xunit;

// The scans share the agent's fixed UDP ports, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace K_FrameInstaller.Tests
{
    /// <summary>
    /// The main window's view model as its constructor builds it, less the one thing that needs
    /// WPF: the constructor takes the WPF application's dispatcher (PresentationFramework does
    /// not load under Mono). So the view model is made without running it and given, as the
    /// constructor gives it, its commands, its system view and a discovery agent whose callback
    /// is the view model's own refresh; the agent asks 127.0.0.1.
    /// </summary>
    sealed class MainWindow : IDisposable
    {
        public readonly MainWindowVM VM = (MainWindowVM)FormatterServices.GetUninitializedObject(typeof(MainWindowVM));
        readonly AutoResetEvent _scanned = new AutoResetEvent(false);

        public MainWindow()
        {
            typeof(MainWindowVM).GetMethod("InitializeCommands", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(VM, null);
            VM.SystemVModel = new SystemViewModel(d => { }, o => { });
            var refresh = (Action<List<DeviceProperties>>)Delegate.CreateDelegate(typeof(Action<List<DeviceProperties>>), VM, "RefreshDeviceViews");
            VM.DiscoveryAgent = new DiscoveryAgent(list => { refresh(list); _scanned.Set(); }) { BroadcastIp = "127.0.0.1" };
        }

        public IEnumerable<Models.DeviceModel> Devices => VM.SystemVModel.GroupList.SelectMany(g => g.DeviceList);

        /// <summary>
        /// Waits for the next scan's refresh and the scan's end (a rescan while busy is dropped),
        /// then runs what it queued for the UI thread (this thread made the system view).
        /// </summary>
        public void WaitForScan()
        {
            Assert.True(_scanned.WaitOne(10000));
            SpinWait.SpinUntil(() => !VM.DiscoveryAgent.Busy, 10000);
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                new DispatcherOperationCallback(f => { ((DispatcherFrame)f).Continue = false; return null; }), frame);
            Dispatcher.PushFrame(frame);
        }

        public void Dispose()
        {
            VM.DiscoveryAgent.EnableScan = false;
            SpinWait.SpinUntil(() => !VM.DiscoveryAgent.Busy, 10000);
        }
    }

    /// <summary>
    /// A switcher frame on loopback: answers a discovery request with its record, and with the
    /// record of a second frame of its group (the next MAC address) while Second is set.
    /// </summary>
    sealed class Responder : IDisposable
    {
        readonly UdpClient _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, DiscoveryAgent.CLIENT_PORT));
        readonly Thread _thread;
        volatile bool _stop;
        public volatile string Alias;
        public volatile string Second;
        public volatile string Address = "127.0.0.1";

        public Responder(string alias)
        {
            Alias = alias;
            _udp.Client.ReceiveTimeout = 200;
            _thread = new Thread(Answer) { IsBackground = true };
            _thread.Start();
        }

        void Answer()
        {
            while (!_stop)
            {
                IPEndPoint from = null;
                byte[] request;
                try { request = _udp.Receive(ref from); } catch (SocketException) { continue; }
                if (!Message.ParseMessages(request).Any(m => m.Key == EKey.kDiscoveryRequest)) continue;

                var records = new List<Message>();
                foreach (string alias in new[] { Alias, Second }.Where(a => a != null))
                {
                    var record = new DiscoveryResponse();
                    record.AddMessages(new Message[] {
                        new DeviceTypeDescription("Switcher\\K-FRAME\\Studio\\Frame\\XP"), new DeviceName(alias),
                        new ClassId((uint)EClassId.GV_KFrame_X), new PrimaryNetworkAddress(Address, "255.0.0.0", "127.0.0.254"),
                        new MACAddress(new PhysicalAddress(new byte[] { 2, 0, 0, 0, 0, (byte)(records.Count + 1) })) });
                    records.Add(record);
                }
                byte[] reply = Message.GetMessages(records);
                _udp.Send(reply, reply.Length, new IPEndPoint(from.Address, 18264)); // the agent's reply port
            }
        }

        public void Dispose()
        {
            _stop = true;
            _thread.Join(2000);
            _udp.Close();
        }
    }
}
