using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using CsNetworkDeviceAgent;
using Xunit;

namespace CsNetworkDeviceAgent.Tests
{
    /// <summary>
    /// A device on loopback: answers a discovery request on the agent's client port with a
    /// switcher record and a router record, and takes the alias of a configuration request.
    /// </summary>
    sealed class Responder : IDisposable
    {
        const int AgentReplyPort = 18264; // where the agent gathers replies
        static readonly byte[] Mac = { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E };
        readonly UdpClient _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, DiscoveryAgent.CLIENT_PORT));
        readonly Thread _thread;
        volatile bool _stop;
        public volatile string Alias = "Studio A";
        public readonly ManualResetEventSlim Configured = new ManualResetEventSlim();

        public Responder()
        {
            // Receive throws SocketException every 200 ms with no data, so the loop rechecks
            // _stop; Dispose depends on this to join in time.
            _udp.Client.ReceiveTimeout = 200;
            _thread = new Thread(Loop) { IsBackground = true };
            _thread.Start();
        }

        void Loop()
        {
            while (!_stop)
            {
                IPEndPoint from = null;
                byte[] data;
                try { data = _udp.Receive(ref from); } catch (SocketException) { continue; }
                foreach (Message m in Message.ParseMessages(data))
                {
                    if (m.Key == EKey.kDiscoveryRequest)
                    {
                        // Alias is read at every reply, so a reply sent after a configuration
                        // request carries the new name.
                        byte[] reply = Message.GetMessages(new List<Message> {
                            Record("Switcher\\K-FRAME\\Studio\\Frame\\XP", Alias), Record("Router\\R-1\\Studio\\Router\\R", "Other") });
                        // The reply goes to the sender's address but on the fixed reply port, not
                        // back to the port it came from.
                        _udp.Send(reply, reply.Length, new IPEndPoint(from.Address, AgentReplyPort));
                    }
                    else if (m.Key == EKey.kConfigurationRequest)
                    {
                        // The first four bytes of an encoded message come before its value (see
                        // the SubsystemIndex round trip below), so skipping them leaves the nested
                        // messages.
                        foreach (Message c in Message.ParseMessages(m.Get().Skip(4)).Where(c => c.Key == EKey.kDeviceName))
                        {
                            Alias = ((DeviceName)c).Value;
                            Configured.Set();
                        }
                    }
                }
            }
        }

        static Message Record(string type, string alias)
        {
            var record = new DiscoveryResponse();
            record.AddMessages(new Message[] {
                new DeviceTypeDescription(type), new DeviceName(alias), new ClassId((uint)EClassId.GV_KFrame_X),
                new PrimaryNetworkAddress("127.0.0.1", "255.0.0.0", "127.0.0.254"), new MACAddress(new PhysicalAddress(Mac)) });
            return record;
        }

        public void Dispose()
        {
            _stop = true;
            _thread.Join(2000);
            _udp.Close();
        }
    }

    public class DiscoveryAgentTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own Responder, and
        /// Dispose frees the port for the next one.
        /// </summary>
        readonly Responder _device = new Responder();

        public void Dispose() => _device.Dispose();

        static DiscoveryAgent Agent(Action<List<DeviceProperties>> callback) =>
            new DiscoveryAgent(callback) { BroadcastIp = "127.0.0.1" };

        [Fact]
        public void ScanReportsSwitcherDevicesOnly()
        {
            // Only the switcher record is reported. Name "Frame" and type "K-Frame" come from the
            // type description path, while the DeviceName message supplies the alias.
            List<DeviceProperties> devices = Agent(_ => { }).BlockingDiscoverDevices();

            DeviceProperties device = Assert.Single(devices);
            Assert.Equal("127.0.0.1", device.DeviceIPAddress);
            Assert.Equal("00:1A:2B:3C:4D:5E", device.DeviceMACAddressDisplay);
            Assert.Equal(EClassId.GV_KFrame_X, device.ClassId);
            Assert.Equal("Frame", device.DeviceName);
            Assert.Equal("K-Frame", device.DeviceType);
            Assert.Equal("Studio A", device.DeviceAlias);
            Assert.False(device.HasChangedValue);
        }

        [Fact]
        public void PeriodicScanCallsBackEachInterval()
        {
            int scans = 0;
            var twice = new ManualResetEventSlim();
            // Only callbacks that found the device are counted; the event fires on the second one.
            DiscoveryAgent agent = Agent(list => { if (list.Count == 1 && Interlocked.Increment(ref scans) == 2) twice.Set(); });
            agent.ScanIntervalMS = 100;
            agent.EnableScan = true;

            Assert.True(twice.Wait(15000));
            agent.EnableScan = false;
            // The test waits for Busy to clear so no scan is still running when the Responder is
            // disposed.
            SpinWait.SpinUntil(() => !agent.Busy, 5000);
        }

        [Fact]
        public void ConfigurationRequestReachesDeviceThenRescanReportsIt()
        {
            List<DeviceProperties> rescanned = null;
            var rescan = new ManualResetEventSlim();
            DiscoveryAgent agent = Agent(list => { rescanned = list; rescan.Set(); });
            var request = new ConfigurationRequest();
            request.addMessage(new MACAddress(new PhysicalAddress(new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E })));
            request.addMessage(new DeviceName("Studio B"));
            // The request is sent as a SubsystemIndex 0 message followed by the configuration
            // request, addressed by the Responder's MAC.
            byte[] msg = new SubsystemIndex(0).Get().Concat(request.GetMessage()).ToArray();

            agent.SendRequest(msg, msg.Length, "127.0.0.1", (short)DiscoveryAgent.CLIENT_PORT);

            Assert.True(_device.Configured.Wait(1000));
            // After the request, the agent calls back with a fresh scan, and that scan must show
            // the alias the device just took.
            Assert.True(rescan.Wait(10000));
            Assert.Equal("Studio B", Assert.Single(rescanned).DeviceAlias);
        }

        [Fact]
        public void ScanThatCannotSendReleasesThePort()
        {
            DiscoveryAgent agent = Agent(_ => { });
            // A host name that cannot resolve makes the scan return empty and leave Busy false,
            // and the next scan on loopback still works.
            agent.BroadcastIp = "no-such-host.invalid";
            Assert.Empty(agent.BlockingDiscoverDevices());
            Assert.False(agent.Busy);
            agent.BroadcastIp = "127.0.0.1";
            Assert.Single(agent.BlockingDiscoverDevices());
        }

        [Fact]
        public void UIntValuesReadBigEndianAndServerAddressesInWireOrder()
        {
            Assert.Equal(258u, new SubsystemIndex(new SubsystemIndex(258).Get().Skip(4)).Value);
            var server = new ServerNetworkAddress(EKey.kServer1NetworkAddress, 0x0A000001);
            Assert.Equal("10.0.0.1", new DeviceProperties(new List<Message> { Message.Parse(server.Get()) }).Server1AddressDisplay);
        }

        [Fact]
        public void ResponseBuiltFromAListEncodesItsChildren()
        {
            var children = new Message[] { new DeviceName("Frame"), new ClassId((uint)EClassId.GV_KFrame_X) };
            var added = new DiscoveryResponse();
            added.AddMessages(children);

            // Building a response from an array and adding the same children afterwards encode
            // identical bytes.
            Assert.Equal(added.Get(), new DiscoveryResponse(children).Get());
        }

        [Fact]
        public void KeyNamesFollowKeyValues()
        {
            // ToString(EKey) gives the key's enum name whatever the message type, so any instance
            // serves.
            Message m = new NetworkHopCount();
            Assert.Equal("kSerialNumberData", m.ToString(EKey.kSerialNumberData));
            Assert.Equal("kByeResponse", m.ToString(EKey.kByeResponse));
        }
    }
}
