using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using CplClient;
using SharedEnums;
using Xunit;

namespace CplClient.Tests
{
    /// <summary>
    /// Connects the shared client once, as Frame.Initialize does, to the frame stand-in on this
    /// machine.
    /// </summary>
    public class ConnectedClient
    {
        public const int Port = 5010;

        public ConnectedClient()
        {
            // The result is stored rather than asserted here. A failed connect therefore shows as
            // a failing assertion in each test's constructor.
            Connected = CPLProvider.Instance.Connect("127.0.0.1", Port, 0, eConnType.kConnRdp);
        }

        public bool Connected { get; private set; }
    }

    public class CplClientTests : IClassFixture<ConnectedClient>
    {
        /// <summary>
        /// Bounds every wait for a pushed report. A report that has not arrived within 10 seconds
        /// fails the test.
        /// </summary>
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        readonly CPLCommand command;

        public CplClientTests(ConnectedClient client)
        {
            Assert.True(client.Connected);
            // Every test gets the same command object from the shared provider.
            command = CPLProvider.Instance.Command;
        }

        [Fact]
        public void SetValueIsReadBack()
        {
            // The test expects a result of 0 for a set the frame accepts.
            Assert.Equal(0, command.SetInt32(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME1Keyer1Wipe1, E_Cpl2SetType.kCpl2Absolute, 42));

            int value;
            Assert.Equal(0, command.GetInt32(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME1Keyer1Wipe1, out value));
            Assert.Equal(42, value);
        }

        [Fact]
        public void ClosedClientSetsNothingUntilConnectedAgain()
        {
            CPLProvider.Instance.Close();
            // While the client is closed, the set is expected to return non-zero.
            Assert.NotEqual(0, command.SetInt32(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME1Keyer2Wipe1, E_Cpl2SetType.kCpl2Absolute, 1));

            // Connects again through the three-argument overload over kConnTcp. This leaves the
            // shared client connected for later tests.
            Assert.True(CPLProvider.Instance.Connect("127.0.0.1", ConnectedClient.Port, eConnType.kConnTcp));
            Assert.Equal(0, command.SetInt32(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME1Keyer2Wipe1, E_Cpl2SetType.kCpl2Absolute, 1));
        }

        [Fact]
        public void GetOfAParameterNeverSetTimesOut()
        {
            Stopwatch watch = Stopwatch.StartNew();
            int value;
            // No test sets this PID on kDIDME5Keyer6Wipe2, so the get gets no answer. The test
            // expects -1, with value left at 0.
            short result = command.GetInt32(E_PID.kPIDBorderlineSize, E_DID.kDIDME5Keyer6Wipe2, out value);

            Assert.Equal(-1, result);
            Assert.Equal(0, value);
            // The 4.5-second lower bound checks that the client waited out its timeout instead of
            // failing at once.
            Assert.True(watch.Elapsed >= TimeSpan.FromSeconds(4.5), watch.Elapsed.ToString());
        }

        [Fact]
        public void SubscriberReceivesChangesWhileSubscribed()
        {
            List<EventNameEventArgs> received = new List<EventNameEventArgs>();
            AutoResetEvent arrived = new AutoResetEvent(false);
            CPLSubscription subscription = CPLProvider.Instance.CreateSubscription();
            // The handler runs on the client's receive thread. It therefore adds under a lock and
            // wakes the test through arrived.
            subscription.Receive += (sender, e) => { lock (received) received.Add(e); arrived.Set(); };
            subscription.Subscribe(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME3Keyer1Wipe1, E_SubscribeFlags.kCpl2SubscribeImmediate);

            command.SetFloat(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME3Keyer1Wipe1, E_Cpl2SetType.kCpl2Absolute, 12.5f);
            Assert.True(arrived.WaitOne(Wait));
            Assert.Equal(E_DID.kDIDME3Keyer1Wipe1, received[0].DID);
            Assert.Equal(E_PID.kPIDBorderlineOpacity, received[0].PID);
            Assert.Equal(12.5f, received[0].Value);

            subscription.Unsubscribe();
            command.SetFloat(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME3Keyer1Wipe1, E_Cpl2SetType.kCpl2Absolute, 20f);
            // A get is answered on the same receive thread, after any report queued before it.
            float value;
            // Reading back 20 shows the second set reached the frame. A report for that set, had
            // one been sent, would already be in received.
            command.GetFloat(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME3Keyer1Wipe1, out value);
            Assert.Equal(20f, value);
            // Exactly one report must be present: the one from before Unsubscribe.
            lock (received)
                Assert.Single(received);

            // Subscribed again, as DeviceState.Reset does, the current value is reported.
            subscription.Subscribe(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME3Keyer1Wipe1, E_SubscribeFlags.kCpl2SubscribeImmediate);
            // arrived is an AutoResetEvent, and the first WaitOne already used up its earlier Set.
            // This wait therefore needs the new report from the repeated subscription.
            Assert.True(arrived.WaitOne(Wait));
            Assert.Equal(20f, received[1].Value);
        }

        [Fact]
        public void ListSubscriberReceivesAddedAndModifiedItems()
        {
            List<GearBoxItemEventArgs> received = new List<GearBoxItemEventArgs>();
            CPLListSubscription list = CPLProvider.Instance.CreateListSubscription();
            // WaitFor polls the same list under the same lock.
            list.ReceiveGearBoxItemEvent += (sender, e) => { lock (received) received.Add(e); };
            list.Subscribe(E_LID.kLIDGearBoxList, 1, E_DID.kDIDGearBoxConfig, E_SubscribeFlags.kCpl2SubscribeImmediate);

            GearBoxItem item = new GearBoxItem();
            item.Id = (eGearBoxID)2;
            item.Mode = (eGearBoxMode)1;
            // ItemHandle is left unset on this first set. The frame is expected to report it as
            // NewItem with a non-zero handle.
            list.SetGearBoxItem(E_DID.kDIDGearBoxConfig, E_LID.kLIDGearBoxList, 1, item);

            GearBoxItemEventArgs added = WaitFor(received, E_ListItemStatusStates.NewItem);
            Assert.Equal((eGearBoxID)2, added.Item.Id);
            Assert.Equal((eGearBoxMode)1, added.Item.Mode);
            Assert.NotEqual(0u, added.Item.ItemHandle);

            // Copying the handle the frame assigned makes the second set change that same item. A
            // ModifiedItem report carrying the same handle is expected.
            item.ItemHandle = added.Item.ItemHandle;
            item.Mode = (eGearBoxMode)0;
            list.SetGearBoxItem(E_DID.kDIDGearBoxConfig, E_LID.kLIDGearBoxList, 1, item);

            GearBoxItemEventArgs modified = WaitFor(received, E_ListItemStatusStates.ModifiedItem);
            Assert.Equal(added.Item.ItemHandle, modified.Item.ItemHandle);
            Assert.Equal((eGearBoxMode)0, modified.Item.Mode);
        }

        /// <summary>
        /// Polls every 10 ms until a report with the given status appears. It throws
        /// TimeoutException once Wait has passed.
        /// </summary>
        static GearBoxItemEventArgs WaitFor(List<GearBoxItemEventArgs> received, E_ListItemStatusStates status)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed < Wait)
            {
                lock (received)
                {
                    // Find returns the earliest report with that status, so a later report of the
                    // same status is ignored.
                    GearBoxItemEventArgs e = received.Find(r => r.Status == status);
                    if (e != null)
                        return e;
                }
                Thread.Sleep(10);
            }
            throw new TimeoutException("no " + status + " item");
        }

        [Fact]
        public void SaveThenLoadRestoresTheSavedValues()
        {
            // A fresh GUID in the name gives each run its own file, and the finally block deletes
            // it.
            string file = Path.Combine(Path.GetTempPath(), "CplClientTests-" + Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                command.SetpChar(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME4Keyer1Wipe1, E_Cpl2SetType.kCpl2Absolute, "saved");
                Assert.Equal(0, CPLProvider.Instance.Save(1, 0x20, 1, 0, file, 0));
                // The value is changed after saving, so the later read shows whether Load restored
                // "saved".
                command.SetpChar(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME4Keyer1Wipe1, E_Cpl2SetType.kCpl2Absolute, "changed");

                Assert.Equal(0, CPLProvider.Instance.Load(1, 0x20, 1, 0, file, 0));

                string value;
                command.GetpChar(E_PID.kPIDBorderlineOpacity, E_DID.kDIDME4Keyer1Wipe1, out value);
                Assert.Equal("saved", value);
            }
            finally
            {
                // File.Delete does not throw when the file is missing, so cleanup also works if
                // Save created nothing.
                File.Delete(file);
            }
        }

        [Fact]
        public void CopySwapEventSendsTheItemFields()
        {
            string folder = Path.Combine(Path.GetTempPath(), "CplClientTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // Logging goes into a fresh folder, so the log file read below is the only one
                // there.
                Assert.True(CPLProvider.Instance.EnableDllLogging(folder));
                CopySwapItem item = new CopySwapItem();
                item.nFormat = 1;
                item.nCommand = 2;
                item.lSrcDID = 0x03;
                item.SrcMemDelimeter = 0x7F;

                Assert.Equal(0, command.SetEventCopySwap((E_EID)325, E_DID.kDIDME1, item, 0));

                string log = File.ReadAllText(Directory.GetFiles(folder)[0]);
                // The expected DATA is 31 bytes long. nFormat 1 and nCommand 2 lead, lSrcDID 0x03
                // is at byte 14, and SrcMemDelimeter 0x7F is the last byte.
                Assert.Contains("SetEvent EID=325 DID=0x02000000 DATA=01-02-00-00-00-00-00-00-00-00-00-00-00-00-03-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-7F", log);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void IntegerEventSendsTheValue()
        {
            string folder = Path.Combine(Path.GetTempPath(), "CplClientTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                Assert.True(CPLProvider.Instance.EnableDllLogging(folder));

                // sizeof(int) is 4, so four bytes are sent. 0x01020304 is logged as 04-03-02-01,
                // least significant byte first.
                Assert.Equal(0, command.SetEvent((E_EID)326, E_DID.kDIDME1, 0x01020304, sizeof(int)));

                string log = File.ReadAllText(Directory.GetFiles(folder)[0]);
                Assert.Contains("SetEvent EID=326 DID=0x02000000 DATA=04-03-02-01", log);
            }
            finally
            {
                // The recursive delete also removes the log files the client wrote.
                Directory.Delete(folder, true);
            }
        }
    }
}
