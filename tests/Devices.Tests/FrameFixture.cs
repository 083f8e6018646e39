using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using CplClient;
using Devices;
using Devices.CplList;
using MediaServerChannelControllerGlobals;
using SharedEnums;
using Xunit;
using FrameSideClient = Devices.CPLClientDotNet.CPLClient;

namespace Devices.Tests
{
    /// <summary>
    /// Starts the object model as the menu program does: a UI dispatcher thread, then
    /// Frame.Instance.Initialize on it, connected to the frame stand-in (stubs/CplNative) on this
    /// machine. A second client (FrameSide) stands for the frame's side: it gives the frame some
    /// values before the start, and what it sets later the frame reports to the model.
    /// </summary>
    public sealed class FrameFixture : IDisposable
    {
        public const int Port = 5030;
        public const string ImageStoreRootPath = "/images/";

        public FrameFixture()
        {
            // The model reads its data files (Modules.xml, the channel configurations) from the
            // working folder, which is the program's folder when it runs.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            LogFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DevicesTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(LogFolder);

            FrameSide = new FrameSideClient("FrameSide");
            Assert.True(FrameSide.Connect("127.0.0.1", Port, eConnType.kConnTcp));
            // Values the frame holds before the model starts.
            FrameSide.Command.SetBool(E_PID.SystemModelIsLarge, E_DID.System, E_Cpl2SetType.kCpl2Absolute, true);
            FrameSide.Command.SetpChar(E_PID.IDPMStoreRootPath, CPLHelper.EncodeDIDSystemConfigSuite(SuiteIDType.kUIProfileSuite1), E_Cpl2SetType.kCpl2Absolute, ImageStoreRootPath);

            UI = StartUIDispatcher();

            OnUI(() => { Frame.Instance.Initialize("127.0.0.1", Port, eConnType.kConnTcp); return true; });
            // The client's calls, events included, are logged by the stand-in from here on.
            CPLProvider.Instance.EnableDllLogging(LogFolder);
        }

        public Dispatcher UI { get; private set; }

        /// <summary>
        /// The model's UI thread, as the programs have it: a dispatcher that Devices marshals to.
        /// </summary>
        public static Dispatcher StartUIDispatcher()
        {
            ManualResetEvent started = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Devices.Shared.Support.UIDispatcher = Dispatcher.CurrentDispatcher;
                started.Set();
                Dispatcher.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            started.WaitOne();
            return Devices.Shared.Support.UIDispatcher;
        }

        /// <summary>
        /// Adds (or, by its handle and status, modifies or deletes) an item of a list of the frame
        /// on the port, of any item type, as the frame's side.
        /// </summary>
        public static unsafe void SetFrameListItem(int port, E_LID lid, ushort listNumber, E_DID did, object item)
        {
            CCPLClientAdapter* frameLists = NativeClient.CCPLClientAdapter_init_ctor((CCPLClientAdapter*)NativeClient.CCPLClientAdapter_new(0), "FrameLists");
            Assert.True(NativeClient.CCPLClientAdapter_open_noSource(frameLists, "127.0.0.1", port, (short)eConnType.kConnTcp));
            Assert.Equal(0, NativeClient.CPLClient_SetListItem(frameLists, (short)lid, listNumber, (uint)did, item));
        }

        /// <summary>
        /// Imports a file into the clip store as the clip, through the media server stand-in on this
        /// machine, and waits up to 10 s for its transfer to end.
        /// </summary>
        public void ImportClip(string clip)
        {
            string file = System.IO.Path.Combine(LogFolder, Guid.NewGuid().ToString("N") + ".mxf");
            File.WriteAllBytes(file, new byte[16 * 1024]);
            Assert.True(ClipStore.Instance.ImportClip("127.0.0.1", clip, file, out int token));
            Assert.True(WaitFor(() => ClipStore.Instance.CheckTransferStatus(token, out _, out string state, out _)
                && (XfrOpState)Enum.Parse(typeof(XfrOpState), state) == XfrOpState.XFR_OP_DONE));
        }

        public FrameSideClient FrameSide { get; private set; }

        public string LogFolder { get; private set; }

        /// <summary>
        /// What the stand-in logged of the model's client.
        /// </summary>
        public string ClientLog()
        {
            string text = string.Empty;
            foreach (string file in Directory.GetFiles(LogFolder, "*.log"))
            {
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader reader = new StreamReader(stream))
                {
                    text += reader.ReadToEnd();
                }
            }
            return text;
        }

        /// <summary>
        /// Runs the function on the UI thread and returns its result.
        /// </summary>
        public T OnUI<T>(Func<T> function)
        {
            // Queued and waited for here: Mono's Dispatcher.Invoke does not wait for another
            // thread's dispatcher reliably.
            T result = default(T);
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            UI.BeginInvoke(DispatcherPriority.Send, (Action)(() =>
            {
                try
                {
                    result = function();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                done.Set();
            }));
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)), "the UI thread did not run the call");
            if (error != null)
            {
                throw new InvalidOperationException("on the UI thread: " + error.Message, error);
            }
            return result;
        }

        /// <summary>
        /// Polls, on the UI thread, until an item of the list matches or 10 s have passed. The list
        /// fills on the client's thread, so it is read under its lock, as its readers do.
        /// </summary>
        public bool WaitForItem<T>(AsynchronousListBase<T> list, Func<T, bool> match)
        {
            return WaitFor(() =>
            {
                using (list.DataLock.AcquireLock())
                {
                    return list.ItemList.Any(match);
                }
            });
        }

        /// <summary>
        /// Runs the change and waits up to 10 s for the list to report ready. A list that fills
        /// for the first time is cleared first, and its clear does not take the list's lock, so
        /// it is read only once it is ready.
        /// </summary>
        public bool ChangeAndWaitForListReady<T>(AsynchronousListBase<T> list, Action change)
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            EventHandler handler = (sender, e) => ready.Set();
            list.ListReady += handler;
            try
            {
                change();
                return ready.WaitOne(TimeSpan.FromSeconds(10));
            }
            finally
            {
                list.ListReady -= handler;
            }
        }

        /// <summary>
        /// Polls the condition, on the UI thread, until it holds or 10 s have passed. Lists fill on
        /// the client's thread: a read that meets a change there ("collection was modified") is
        /// read again at the next poll.
        /// </summary>
        public bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end)
            {
                try
                {
                    if (OnUI(condition))
                    {
                        return true;
                    }
                }
                catch (InvalidOperationException ex) when (ex.InnerException is InvalidOperationException)
                {
                }
                Thread.Sleep(20);
            }
            return false;
        }

        public void Dispose()
        {
            FrameSide.Close();
            UI.InvokeShutdown();
        }
    }

    [CollectionDefinition("Frame")]
    public class FrameCollection : ICollectionFixture<FrameFixture>
    {
    }
}
