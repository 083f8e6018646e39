using System;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using CplClient;
using Devices;
using SharedEnums;
using Xunit;
using FrameSideClient = Devices.CPLClientDotNet.CPLClient;

namespace KSP.Tests
{
    /// <summary>
    /// Starts the object model as the soft panel's window does, Frame.InitializeForKSP on a UI
    /// dispatcher thread, connected to the frame stand-in (stubs/CplNative) on this machine. A
    /// second client (FrameSide) stands for the frame's side: what it sets, the frame reports to
    /// the model.
    /// </summary>
    public sealed class KspFrameFixture : IDisposable
    {
        public const int Port = 5031;
        public const int SourcePort = 6100;

        public KspFrameFixture()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            LogFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "KspTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(LogFolder);

            FrameSide = new FrameSideClient("FrameSide");
            Assert.True(FrameSide.Connect("127.0.0.1", Port, eConnType.kConnTcp));

            UI = Devices.Tests.FrameFixture.StartUIDispatcher();

            OnUI(() => { Frame.Instance.InitializeForKSP("127.0.0.1", Port, SourcePort, eConnType.kConnTcp); return true; });
            // The client's calls, events included, are logged by the stand-in from here on.
            CPLProvider.Instance.EnableDllLogging(LogFolder);

            // The frame acquires M/E 1 for the panel: the first item of its acquired-M/E list.
            AcquireMEList acquired = Frame.Instance.ListCollection.AcquireMEList;
            Devices.Tests.FrameFixture.SetFrameListItem(Port, acquired.LID, acquired.ListNumber, acquired.DID, new AcqMEItem { LogicalMeID = 0, MEAvatar = 1 });
        }

        public Dispatcher UI { get; private set; }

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
        /// Polls the condition, on the UI thread, until it holds or 10 s have passed.
        /// </summary>
        public bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end)
            {
                if (OnUI(condition))
                {
                    return true;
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

    [CollectionDefinition("KspFrame")]
    public class KspFrameCollection : ICollectionFixture<KspFrameFixture>
    {
    }
}
