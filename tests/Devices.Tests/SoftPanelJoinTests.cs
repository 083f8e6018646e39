using System;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using CplClient;
using Devices;
using Devices.CplList;
using Devices.ksp;
using SharedEnums;
using Xunit;
using FrameSideClient = Devices.CPLClientDotNet.CPLClient;

namespace Devices.Tests
{
    /// <summary>
    /// The soft panel's side of the joins, on the model started as the panel starts it
    /// (Frame.InitializeForKSP). The frame model is one per application domain and this assembly's
    /// other tests start it as the menu does, so the panel's model runs in a domain of its own.
    /// </summary>
    public sealed class SoftPanelDomainFixture : IDisposable
    {
        readonly AppDomain domain;

        public SoftPanelDomainFixture()
        {
            domain = AppDomain.CreateDomain("SoftPanel", null, AppDomain.CurrentDomain.SetupInformation);
            Panel = (SoftPanelModel)domain.CreateInstanceAndUnwrap(typeof(SoftPanelModel).Assembly.FullName, typeof(SoftPanelModel).FullName);
            Panel.Start();
        }

        public SoftPanelModel Panel { get; private set; }

        public void Dispose()
        {
            Panel.Stop();
            AppDomain.Unload(domain);
        }
    }

    [CollectionDefinition("SoftPanelDomain")]
    public class SoftPanelDomainCollection : ICollectionFixture<SoftPanelDomainFixture>
    {
    }

    /// <summary>
    /// Runs in the panel's domain: a UI dispatcher thread, InitializeForKSP on it over the frame
    /// stand-in, and a client for the frame's side.
    /// </summary>
    public sealed class SoftPanelModel : MarshalByRefObject
    {
        const int Port = 5032;
        Dispatcher ui;
        FrameSideClient frameSide;

        public void Start()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            frameSide = new FrameSideClient("FrameSide");
            frameSide.Connect("127.0.0.1", Port, eConnType.kConnTcp);
            ui = FrameFixture.StartUIDispatcher();
            OnUI(() => { Frame.Instance.InitializeForKSP("127.0.0.1", Port, 6100, eConnType.kConnTcp); return true; });
        }

        public void Stop()
        {
            frameSide.Close();
            ui.InvokeShutdown();
        }

        /// <summary>
        /// The frame acquires M/E 1 for the panel, then reports the cut state of its first keyer;
        /// true when that state shows in the panel's M/E 1 manager.
        /// </summary>
        public bool KeyerCutReachesThePanel()
        {
            AcquireMEList acquired = OnUI(() => Frame.Instance.ListCollection.AcquireMEList);
            SetFrameListItem(acquired.LID, acquired.ListNumber, acquired.DID, new AcqMEItem { LogicalMeID = 0, MEAvatar = 1 });
            if (!WaitFor(() => acquired.ItemList.Any()))
            {
                return false;
            }
            // The panel's own subscription to the acquired M/Es, whose report makes it build its
            // M/E managers.
            SetFrameListItem(E_LID.AcquireMEList, 1, CPLHelper.EncodeDIDME(eLogicalMEId.Me1) | E_DID.MASK_GROUP, new AcqMEItem { LogicalMeID = 0, MEAvatar = 1 });
            if (!WaitFor(() => Frame.Instance.KSPCplManager.GetMEManager(MEBank.ME1) != null))
            {
                return false;
            }

            IProperty cut = Frame.Instance.ME[0].Keyers[0].TransitionInProcess;
            frameSide.Command.SetBool(cut.PID, cut.DID, E_Cpl2SetType.kCpl2Absolute, true);
            return WaitFor(() => Frame.Instance.KSPCplManager.GetMEManager(MEBank.ME1).TransitionMgr.GetKeyCutState(Devices.ksp.Keyer.Key1));
        }

        /// <summary>
        /// True when the register the frame reports as loaded shows in the panel's E-MEM manager.
        /// </summary>
        public bool LoadedRegisterReachesTheEmemManager()
        {
            IProperty loaded = Frame.Instance.MasterEMEMLevel.CurRegNum;
            frameSide.Command.SetInt32(loaded.PID, loaded.DID, E_Cpl2SetType.kCpl2Absolute, 23);
            return WaitFor(() => Frame.Instance.KSPCplManager.ManagerEMEM.LoadedRegister == 23);
        }

        unsafe void SetFrameListItem(E_LID lid, ushort listNumber, E_DID did, object item)
        {
            if (frameLists == null)
            {
                frameLists = NativeClient.CCPLClientAdapter_init_ctor((CCPLClientAdapter*)NativeClient.CCPLClientAdapter_new(0), "FrameLists");
                NativeClient.CCPLClientAdapter_open_noSource(frameLists, "127.0.0.1", Port, (short)eConnType.kConnTcp);
            }
            NativeClient.CPLClient_SetListItem(frameLists, (short)lid, listNumber, (uint)did, item);
        }

        unsafe CCPLClientAdapter* frameLists;

        T OnUI<T>(Func<T> function)
        {
            T result = default(T);
            ManualResetEvent done = new ManualResetEvent(false);
            ui.BeginInvoke(DispatcherPriority.Send, (Action)(() =>
            {
                try
                {
                    result = function();
                }
                finally
                {
                    done.Set();
                }
            }));
            done.WaitOne(TimeSpan.FromSeconds(30));
            return result;
        }

        bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end)
            {
                if (OnUI(() => { try { return condition(); } catch (NullReferenceException) { return false; } }))
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            return false;
        }
    }

    [Collection("SoftPanelDomain")]
    public class SoftPanelJoinTests
    {
        readonly SoftPanelDomainFixture fixture;

        public SoftPanelJoinTests(SoftPanelDomainFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void AKeyerCutSetAtTheFrameReachesThePanelsKeyerCutState()
        {
            Assert.True(fixture.Panel.KeyerCutReachesThePanel());
        }

        [Fact]
        public void ALoadedEmemRegisterSetAtTheFrameReachesTheEmemManager()
        {
            Assert.True(fixture.Panel.LoadedRegisterReachesTheEmemManager());
        }
    }
}
