using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using MediaServerChannelController;
using MediaServerChannelControllerGlobals;
using MediaServerSdk;
using MediaServerSdk.AppServer;
using MediaServerSdk.Control;
using Xunit;

namespace MediaServerChannelControllerTests
{
    /// <summary>
    /// Drives NetK2ChannelController the way 005's MediaServerChannelControllerWrapper does,
    /// against the in-memory media server of stubs/MediaServerSdk on 127.0.0.1. One class, so the
    /// tests run one after another on the shared server and controller pool.
    /// </summary>
    public class NetK2ChannelControllerTests : IDisposable
    {
        private const string Host = "127.0.0.1";
        /// <summary>
        /// A GUID-named folder under the temp path; Dispose removes it recursively with every
        /// imported and exported file.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "msc-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every controller this test connected, including one reconnected after a restart, so
        /// Dispose can close them all.
        /// </summary>
        private readonly List<NetK2ChannelController> _opened = new List<NetK2ChannelController>();

        public NetK2ChannelControllerTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Connections are closed through the MediaServerChannelController base type, the same
            // type the tests open and query them through.
            foreach (NetK2ChannelController controller in _opened)
                ((MediaServerChannelController.MediaServerChannelController)controller).CloseConnection();
            Directory.Delete(_dir, true);
        }

        private static string Unique(string prefix)
        {
            // Eight hex digits of a fresh GUID, e.g. "bin" + "3f2a9c1b", so names are unlikely to
            // repeat across tests.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private NetK2ChannelController Connect()
        {
            // The second argument joins the host name with a fresh GUID, so each controller passes
            // a distinct value.
            NetK2ChannelController controller = new NetK2ChannelController("Tests.exe", Dns.GetHostName() + Guid.NewGuid().ToString("N"), "movie", "secret");
            Assert.True(((MediaServerChannelController.MediaServerChannelController)controller).OpenConnection(Host));
            _opened.Add(controller);
            return controller;
        }

        /// <summary>
        /// Polls every 20 ms while CheckTransferStatus returns true and the state is not
        /// XFR_OP_DONE, for at most 10 seconds; a false return ends the loop at once. The state of
        /// the last call is returned, so callers compare it with XFR_OP_DONE.
        /// </summary>
        private static XfrOpState WaitForTransfer(NetK2ChannelController controller, int token, out float percentage, out int errorCode)
        {
            XfrOpState state;
            Stopwatch watch = Stopwatch.StartNew();
            while (controller.CheckTransferStatus(token, out percentage, out state, out errorCode)
                   && state != XfrOpState.XFR_OP_DONE && watch.ElapsedMilliseconds < 10000)
            {
                Thread.Sleep(20);
            }
            return state;
        }

        /// <summary>
        /// Imports a file of the given length in fields as clip V:/bin/name.
        /// </summary>
        private string ImportClip(NetK2ChannelController controller, string bin, string name, int fields)
        {
            string file = _dir + "\\" + name + ".mxf";
            // The file holds fields times ServerSettings.BytesPerField zero bytes, and the clip's
            // length in fields follows from it: a 100- and a 60-field import join to a mark out of
            // 160.
            File.WriteAllBytes(file.Replace('\\', '/'), new byte[fields * ServerSettings.BytesPerField]);
            string clip = "V:/" + bin + "/" + name;
            int token;
            // The token names this transfer for WaitForTransfer.
            Assert.True(controller.ImportClip(Host, clip, file, out token));
            float percentage;
            int errorCode;
            Assert.Equal(XfrOpState.XFR_OP_DONE, WaitForTransfer(controller, token, out percentage, out errorCode));
            return clip;
        }

        [Fact]
        public void ConnectsAndReportsServerState()
        {
            NetK2ChannelController controller = Connect();

            Assert.True(((MediaServerChannelController.MediaServerChannelController)controller).IsConnected());
            Assert.False(controller.EncounterChannelessConnectionError());
            Assert.Equal(ServerSettings.SoftwareVersion, controller.GetSoftwareVersion());
            Assert.Equal(ServerSettings.BoardId, controller.GetClipStoreBoardId());
        }

        [Fact]
        public void ConnectingToAnotherHostFails()
        {
            NetK2ChannelController controller = new NetK2ChannelController("Tests.exe", Guid.NewGuid().ToString("N"), "movie", "secret");
            MediaServerChannelController.MediaServerChannelController baseController = controller;

            Assert.False(baseController.OpenConnection("no-such-server"));
            Assert.False(baseController.IsConnected());
            Assert.Equal("", controller.GetSoftwareVersion());
        }

        [Fact]
        public void CreatesBinAndClipTrimsItAndReadsAttributesBack()
        {
            NetK2ChannelController controller = Connect();
            MediaServerChannelController.MediaServerChannelController baseController = controller;
            string bin = Unique("bin");

            Assert.True(baseController.CreateBin(bin));
            Assert.True(baseController.IsBinExist(bin));
            List<string> bins;
            baseController.GetAllBins(out bins);
            Assert.Contains(bin, bins);

            string source = ImportClip(controller, bin, "source", 500);
            string sub = "V:/" + bin + "/sub";
            // The subclip takes fields 100 to 400 of the 500-field source, 300 fields; trimming it
            // to 50 to 250 leaves 200, which is why duration and mark out read 200 and mark in 0.
            Assert.NotEqual("", controller.CreateSubclip(source, sub, 100, 400));
            Assert.True(baseController.TrimClip(sub, 50, 250));

            SClipAttributes attributes;
            Assert.True(baseController.GetClipAttributes(sub, out attributes));
            Assert.Equal(sub, attributes.strClip);
            Assert.Equal(200, attributes.nDuration);
            Assert.Equal(0, attributes.nMarkin);
            Assert.Equal(200, attributes.nMarkout);
            // The start sits 100 + 50 = 150 fields into the source; at two fields a frame that is
            // 75 frames, 3 seconds at PAL's 25 frames a second.
            Assert.Equal("00:00:03.00", attributes.tcStart.ToString());
            Assert.Equal(EVideoFormat.PAL, attributes.eFormat);
            Assert.Equal(EVideoCompression.MPEG2, attributes.eCompression);
            Assert.Equal(1u, attributes.uVideoTracks);
            Assert.Equal(2u, attributes.uAudioTracks);

            List<string> clips;
            Assert.Equal(2, baseController.GetAllClips(out clips, bin));
            // The clips come back in the order they were made.
            Assert.Equal(new[] { source, sub }, clips);
        }

        [Fact]
        public void SubclipNeedsMarkOutAfterMarkIn()
        {
            NetK2ChannelController controller = Connect();
            string bin = Unique("bin");
            Assert.True(controller.CreateBin(bin));
            string source = ImportClip(controller, bin, "source", 100);

            // Mark out equal to mark in (50, 50) is refused: CreateSubclip returns an empty string
            // and creates no clip.
            Assert.Equal("", controller.CreateSubclip(source, "V:/" + bin + "/sub", 50, 50));
            Assert.False(controller.IsClipExist("V:/" + bin + "/sub"));
        }

        [Fact]
        public void RenamesMovesCopiesAndDeletesBinsAndClips()
        {
            NetK2ChannelController controller = Connect();
            string bin = Unique("bin");
            string other = Unique("bin");
            Assert.True(controller.CreateBin(bin));
            Assert.True(controller.CreateBin(other));
            string clip = ImportClip(controller, bin, "clip", 100);

            Assert.True(controller.CopyClip(clip, "V:/" + bin + "/copy"));
            // RenameClip takes only the new name and keeps the clip in its bin, as the path in the
            // next call shows; MoveClip takes the full target path.
            Assert.True(controller.RenameClip("V:/" + bin + "/copy", "renamed"));
            Assert.True(controller.MoveClip("V:/" + bin + "/renamed", "V:/" + other + "/moved"));
            Assert.False(controller.IsClipExist("V:/" + bin + "/renamed"));
            Assert.True(controller.IsClipExist("V:/" + other + "/moved"));

            object errList, errUriList;
            // Renaming a bin to the name of an existing bin fails.
            Assert.False(controller.InvokeRenameBin(bin, other, out errList, out errUriList));
            string renamedBin = Unique("bin");
            Assert.True(controller.InvokeRenameBin(bin, renamedBin, out errList, out errUriList));
            Assert.True(controller.IsClipExist("V:/" + renamedBin + "/clip"));

            // DeleteBin fails while the bin still holds a clip and succeeds once it is empty.
            Assert.False(controller.DeleteBin(renamedBin));
            Assert.True(controller.DeleteClip("V:/" + renamedBin + "/clip"));
            Assert.True(controller.DeleteBin(renamedBin));
            Assert.False(controller.IsBinExist(renamedBin));
        }

        [Fact]
        public void EditsClipTracksJoinsAndConsolidates()
        {
            NetK2ChannelController controller = Connect();
            string bin = Unique("bin");
            Assert.True(controller.CreateBin(bin));
            string first = ImportClip(controller, bin, "first", 100);
            string second = ImportClip(controller, bin, "second", 60);

            Assert.True(controller.CreateJoinClip(first, second, "V:/" + bin + "/joined"));
            int markOut;
            Assert.True(controller.GetIntClipMarkOut("V:/" + bin + "/joined", out markOut));
            Assert.Equal(160, markOut);

            int numV;
            // A key track from second makes first hold two video tracks; RemoveKeyTrack brings it
            // back to one.
            Assert.True(controller.AddKeyTrack(first, second, 0, 60, 0));
            controller.GetNumOfVideoTracks(first, out numV);
            Assert.Equal(2, numV);
            Assert.True(controller.RemoveKeyTrack(first));
            controller.GetNumOfVideoTracks(first, out numV);
            Assert.Equal(1, numV);

            Assert.True(controller.AddAudioTrack(first, second, 0, 60, 0));
            Assert.True(controller.RemoveAllAudioTracks(first));
            SClipAttributes attributes;
            controller.GetClipAttributes(first, out attributes);
            Assert.Equal(0u, attributes.uAudioTracks);

            Assert.True(controller.CreateThumbnail(first, 50));
            int thumbnailMark;
            Assert.True(controller.GetThumbnailMark(first, out thumbnailMark));
            Assert.Equal(50, thumbnailMark);
            object thumbnail;
            // The thumbnail is addressed by the "edl/cmf//host/clip" form rather than the V:/ path
            // and comes back as a byte array.
            Assert.True(controller.GetThumbnail("edl/cmf//" + Host + "/" + first, out thumbnail));
            Assert.IsType<byte[]>(thumbnail);

            object errList, errUriList;
            Exception exception;
            Assert.True(controller.DeleteClipConsolidate("V:/" + bin + "/joined", out errList, out errUriList, out exception));
            Assert.False(controller.IsClipExist("V:/" + bin + "/joined"));
        }

        [Fact]
        public void LoadsClipOnPlayerChannelAndReadsStatus()
        {
            NetK2ChannelController controller = Connect();
            string bin = Unique("bin");
            Assert.True(controller.CreateBin(bin));
            string clip = ImportClip(controller, bin, "clip", 100);
            // After the trim, loading cues at mark in: 20 fields is 10 frames, hence the timecode
            // 00:00:00.10.
            Assert.True(controller.TrimClip(clip, 20, 80));

            Assert.True(controller.SetChannelToPlayer(1));
            Assert.True(controller.IsChannelPlayer(1));
            Assert.True(controller.Load(1, clip));

            string status;
            Assert.True(controller.GetStatus(1, out status));
            Assert.Equal("Cued", status);
            Assert.EndsWith("/" + bin + "/clip", controller.GetCurrentLoadedClipName(1));
            TC timecode;
            Assert.True(controller.GetTCCurrentTimecode(1, out timecode));
            Assert.Equal("00:00:00.10", timecode.ToString());
            string remaining;
            Assert.True(controller.GetStorage(1, out remaining));
            Assert.NotEqual("", remaining);

            // Turning the channel into a recorder unloads the clip, and Load then fails on it.
            Assert.True(controller.SetChannelToRecorder(1));
            Assert.True(controller.IsChannelRecorder(1));
            Assert.Equal("", controller.GetCurrentLoadedClipName(1));
            Assert.False(controller.Load(1, clip));
        }

        [Fact]
        public void ExportsClipAndFollowsTransferToDone()
        {
            NetK2ChannelController controller = Connect();
            string bin = Unique("bin");
            Assert.True(controller.CreateBin(bin));
            string clip = ImportClip(controller, bin, "clip", 300);
            string target = _dir + "\\exported.mxf";

            int token;
            Assert.True(controller.ExportClip(Host, clip, target, out token));
            float percentage;
            int errorCode;
            Assert.Equal(XfrOpState.XFR_OP_DONE, WaitForTransfer(controller, token, out percentage, out errorCode));
            Assert.Equal(100f, percentage);
            // The exported file must be exactly as long as the server reports the clip to be.
            Assert.Equal(controller.GetClipSize(clip), new FileInfo(target.Replace('\\', '/')).Length);
        }

        [Fact]
        public void FailedAbortedAndRemovedTransfersAreReported()
        {
            NetK2ChannelController controller = Connect();
            string bin = Unique("bin");
            Assert.True(controller.CreateBin(bin));
            // A 5000-field clip makes each export long enough to keep later ones waiting in the
            // queue.
            string clip = ImportClip(controller, bin, "clip", 5000);

            int missing;
            // Exporting a missing clip still returns a token; the failure shows only in the
            // status, with CheckTransferStatus returning false, XFR_OP_ERR and a non-zero error
            // code.
            Assert.True(controller.ExportClip(Host, "V:/" + bin + "/missing", _dir + "\\missing.mxf", out missing));
            float percentage;
            int errorCode;
            XfrOpState state;
            Assert.False(controller.CheckTransferStatus(missing, out percentage, out state, out errorCode));
            Assert.Equal(XfrOpState.XFR_OP_ERR, state);
            Assert.NotEqual(0, errorCode);

            // Three exports ahead keep the last two queued for a few seconds.
            int running = 0, aborted, removed;
            for (int i = 0; i < 3; i++)
                Assert.True(controller.ExportClip(Host, clip, _dir + "\\running" + i + ".mxf", out running));
            Assert.True(controller.ExportClip(Host, clip, _dir + "\\aborted.mxf", out aborted));
            Assert.True(controller.ExportClip(Host, clip, _dir + "\\removed.mxf", out removed));
            // An aborted transfer reads as XFR_OP_ERR_PARTIAL.
            Assert.True(controller.AbortClipTransfer(aborted));
            Assert.False(controller.CheckTransferStatus(aborted, out percentage, out state, out errorCode));
            Assert.Equal(XfrOpState.XFR_OP_ERR_PARTIAL, state);
            Assert.True(controller.RemoveQueuedClipTransfer(removed));
            // A removed transfer's token is no longer known, so asking for its status throws.
            Assert.ThrowsAny<Exception>(() => controller.CheckTransferStatus(removed, out percentage, out state, out errorCode));
            // running holds the third export's token; waiting on it shows the queue still drains
            // after the abort and the removal.
            Assert.Equal(XfrOpState.XFR_OP_DONE, WaitForTransfer(controller, running, out percentage, out errorCode));
        }

        [Fact]
        public void StolenChannelIsRetakenByControllerPool()
        {
            NetK2ChannelController controller = Connect();
            string status;
            // This first status call has the pooled controller take channel 3 before another
            // client takes it.
            Assert.True(controller.GetStatus(3, out status));

            // Another client takes channel 3 from under the pooled controller.
            AppServerMgrProxy other = new AppServerMgrProxy();
            other.SetHost(Host);
            other.SetUserCredentials("other", "", "", false);
            Assert.True(other.Connect());
            // Taking channel 3 through another client's controller marks it offline for the pooled
            // controller.
            ISimplePlayerRecorder otherController = (ISimplePlayerRecorder)other.GetController(3);
            bool offline;
            Assert.True(controller.GetChannelOfflineStatus(3, out offline));
            Assert.True(offline);

            // The next status call retakes the channel, reporting "Eject", and the other client's
            // controller then throws StolenChannelException when its state is read.
            Assert.True(controller.GetStatus(3, out status));
            Assert.Equal("Eject", status);
            Assert.Throws<StolenChannelException>(() => otherController.State);
            other.Disconnect();
        }

        [Fact]
        public void ChannelConfigurationRoundTripsThroughConfigXml()
        {
            NetK2ChannelController controller = Connect();

            Assert.True(controller.SetVITCLine1(2, 15));
            Assert.Equal(15, controller.GetVITCLine1(2));
            Assert.True(controller.SetAncDataAssigned(2, false));
            Assert.False(controller.GetAncDataAssigned(2));
            Assert.True(controller.SetAncDataAssigned(2, true));
            Assert.True(controller.SetLTCTimecodeSource(2, ELTCTimerMode.MTMODE_ANCLTC));
            ELTCTimerMode ltcMode;
            Assert.True(controller.GetLTCTimecodeSource(2, out ltcMode));
            Assert.Equal(ELTCTimerMode.MTMODE_ANCLTC, ltcMode);
            Assert.True(controller.SetTimecodeSource(2, ETimerMode.TIMER_LTC));
            ETimerMode timerMode;
            Assert.True(controller.GetTimecodeSource(2, out timerMode));
            Assert.Equal("Format625_25Hz_2To1", controller.GetVideoReference());

            // A Config holding only a bare Channel element fails validation, and unbalanced XML is
            // refused by SetConfigXml.
            Assert.False(controller.ValidateConfigXml("<Config><Channel channelIndex=\"0\" /></Config>"));
            Assert.False(controller.SetConfigXml("<Config>"));
        }

        [Fact]
        public void NewConfigXmlTakesEffectAfterSystemRestart()
        {
            NetK2ChannelController controller = Connect();
            string model = controller.GetSystemModel();
            // The codec component's owner document is the whole configuration, so changing the
            // System model attribute changes the XML sent back.
            System.Xml.XmlDocument config = controller.GetVideoCodecComponent(0).OwnerDocument;
            ((System.Xml.XmlElement)config.SelectSingleNode("Config/System")).SetAttribute("model", model + "-2");
            Assert.True(controller.ValidateConfigXml(config.OuterXml));
            Assert.True(controller.SetConfigXml(config.OuterXml));
            // The new configuration is stored, but the model stays the same until the system
            // restarts.
            Assert.Equal(model, controller.GetSystemModel());

            Assert.True(controller.SystemRestart());
            // A restart drops the connection, so a new controller has to reconnect.
            Assert.False(controller.IsConnected());

            NetK2ChannelController reconnected = new NetK2ChannelController("Tests.exe", Guid.NewGuid().ToString("N"), "movie", "secret");
            Stopwatch watch = Stopwatch.StartNew();
            // Retries every 100 ms for up to 10 seconds while the server comes back.
            while (!reconnected.OpenConnection(Host) && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(100);
            // Recorded so Dispose closes the new connection too.
            _opened.Add(reconnected);
            Assert.True(reconnected.IsConnected());
            Assert.Equal(model + "-2", reconnected.GetSystemModel());

            ((System.Xml.XmlElement)config.SelectSingleNode("Config/System")).SetAttribute("model", model);
            Assert.True(reconnected.SetConfigXml(config.OuterXml));
        }
    }
}
