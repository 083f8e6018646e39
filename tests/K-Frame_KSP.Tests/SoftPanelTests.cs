using System;
using System.Configuration;
using File = System.IO.File;
using Path = System.IO.Path;
using Devices;
using Devices.CplParameters;
using Devices.ksp;
using KSP.Controls;
using KSP.Utility;
using SharedEnums;
using Xunit;
using Keyer = Devices.ksp.Keyer;
using Partition = Devices.ksp.Partition;

namespace KSP.Tests
{
    /// <summary>
    /// The soft panel's jobs through the state engine it drives (Frame.KSPCplManager and its
    /// managers), on the model started as the panel starts it.
    /// </summary>
    [Collection("KspFrame")]
    public class SoftPanelTests
    {
        /// <summary>
        /// Classes in the "KspFrame" collection share one fixture and never run at the same time,
        /// so each test sees the frame model the others have left behind.
        /// </summary>
        readonly KspFrameFixture fixture;

        public SoftPanelTests(KspFrameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Drains the panel's event queue, as the panel's timer does, until the event comes.
        /// </summary>
        bool EventArrives(CPLStateEventType type)
        {
            // Every event read before the wanted one is consumed here, so a second call cannot
            // wait for an event an earlier drain already passed. An empty queue returns false so
            // that WaitFor tries again.
            return fixture.WaitFor(() =>
            {
                CPLStateEventType next;
                while ((next = Frame.Instance.KSPCplManager.GetNextEvent()) != CPLStateEventType.EMPTY)
                {
                    if (next == type)
                    {
                        return true;
                    }
                }
                return false;
            });
        }

        /// <summary>
        /// The M/E manager the window uses for its current M/E (M/E 1 at start), once the frame's
        /// acquired-M/E list has made the panel build it.
        /// </summary>
        MEManager WindowsMEManager()
        {
            MEManager manager = null;
            Assert.True(fixture.WaitFor(() => (manager = Frame.Instance.KSPCplManager.GetMEManager(MEBank.ME1)) != null), "no M/E manager after start");
            return manager;
        }

        [Fact]
        public void ACutAndAnAutoFromTheWindowsMEManagerReachTheFrameAndTheirReportsThePanel()
        {
            MEManager me1 = WindowsMEManager();
            TransitionManager transitions = me1.TransitionMgr;
            // Cut and auto events go to the primary partition's DID, not to the M/E's DID.
            Devices.Partition partition = Frame.Instance.ME[0].Partitions[0];

            transitions.Cut(Partition.Primary);
            transitions.AutoTrans(Partition.Primary);
            foreach (E_EID eid in new[] { E_EID.eME1CutEvent, E_EID.eME1AutoTransEvent })
            {
                // The client log prints the EID in decimal and the DID as eight hex digits, so a
                // DID of 0x1A appears as "DID=0x0000001A".
                string sent = string.Format("SetEvent EID={0} DID=0x{1:X8}", (uint)eid, (uint)partition.DID);
                Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(sent)), fixture.ClientLog());
            }

            // The frame takes them: the background goes on air, the auto transition runs.
            IProperty onAir = Frame.Instance.ME[0].Bkgds[0].BusOnAir;
            // Setting the property from the frame side stands in for the frame's reply. The panel
            // hears of it as a TALLY event, and only then is bus A on air.
            fixture.FrameSide.Command.SetBool(onAir.PID, onAir.DID, E_Cpl2SetType.kCpl2Absolute, true);
            Assert.True(EventArrives(CPLStateEventType.TALLY));
            Assert.True(fixture.WaitFor(() => me1.CrossbarMgr.IsBusOnAir(MEBackgroundBus.A)));
            // The panel reports an auto transition in progress as an XPOINTCLICK event, not a
            // TALLY.
            fixture.FrameSide.Command.SetBool(partition.AutoTransitionInProcess.PID, partition.DID, E_Cpl2SetType.kCpl2Absolute, true);
            Assert.True(EventArrives(CPLStateEventType.XPOINTCLICK));
            Assert.True(fixture.WaitFor(() => transitions.GetPartition(Partition.Primary).TransitionInProgress));
        }

        [Fact]
        public void ALeverArmPositionSetAtTheFrameReachesTheTransitionProgress()
        {
            TransitionManager transitions = WindowsMEManager().TransitionMgr;
            IProperty lever = Frame.Instance.ME[0].Partitions[0].LeverArm;

            // The frame holds the lever as a fraction from 0 to 1, while the panel shows a
            // percentage, so 0.25 reads as 25.
            fixture.FrameSide.Command.SetFloat(lever.PID, lever.DID, E_Cpl2SetType.kCpl2Absolute, 0.25f);

            Assert.True(fixture.WaitFor(() => transitions.GetPartition(Partition.Primary).TransitionProgress.DValue == 25));
        }

        [Fact]
        public void MacroRecordingOnTheFrameReachesThePanelAsAMacroEvent()
        {
            DeviceProperty status = (DeviceProperty)Frame.Instance.MacroManager.Status;
            fixture.FrameSide.Command.SetInt32(status.PID, status.DID, E_Cpl2SetType.kCpl2Absolute, (int)MacroSystemStatus.Record);

            Assert.True(EventArrives(CPLStateEventType.MACRO));
            Assert.True(fixture.WaitFor(() => Frame.Instance.KSPCplManager.ManagerMacro.Status == MacroSystemStatus.Record));
        }

        [Fact]
        public void TransitionTypeButtonsSetTheDelegatedPartitions()
        {
            TransitionManager transitions = WindowsMEManager().TransitionMgr;
            IProperty primary = Frame.Instance.ME[0].Partitions[0].TransitionType;
            IProperty secondary = Frame.Instance.ME[0].Partitions[1].TransitionType;

            // The panel's WipeDVEPat reaches the frame as Wipe1, and Part2 is the partition at
            // index 1.
            transitions.SetTransitionType(TransitionType.WipeDVEPat, Partition.Part2);
            short value;
            Assert.True(fixture.WaitFor(() => fixture.FrameSide.Command.GetInt16(secondary.PID, secondary.DID, out value) == 0 && value == (short)TransitionType.Wipe1));

            // Both writes the same type to both partitions.
            transitions.SetTransitionType(TransitionType.UserWipe2, Partition.Both);
            Assert.True(fixture.WaitFor(() => fixture.FrameSide.Command.GetInt16(primary.PID, primary.DID, out value) == 0 && value == (short)TransitionType.User2));
            Assert.True(fixture.WaitFor(() => fixture.FrameSide.Command.GetInt16(secondary.PID, secondary.DID, out value) == 0 && value == (short)TransitionType.User2));
        }

        [Fact]
        public void TheFramesNextTransitionShowsOnThePanel()
        {
            TransitionManager transitions = WindowsMEManager().TransitionMgr;
            IProperty type = Frame.Instance.ME[0].Partitions[1].TransitionType;

            // This is the reverse mapping: the frame's Wipe2 shows on the Secondary partition as
            // WipeDualPat.
            fixture.FrameSide.Command.SetInt16(type.PID, type.DID, E_Cpl2SetType.kCpl2Absolute, (short)TransitionType.Wipe2);

            Assert.True(fixture.WaitFor(() => transitions.GetPartition(Partition.Secondary).NextTransitionType == TransitionType.WipeDualPat));
        }

        [Fact]
        public void KeyCutSendsItsCutType()
        {
            TransitionManager transitions = WindowsMEManager().TransitionMgr;

            transitions.KeyCut(Keyer.Key2, CutType.KP_CUT_TYPE_SLOW_CUT);

            // DATA is the cut type as four little-endian bytes, so a slow cut sends 03-00-00-00.
            // Key2 is the keyer at index 1.
            string cut = string.Format("SetEvent EID={0} DID=0x{1:X8} DATA=03-00-00-00", (uint)E_EID.PerformCut, (uint)Frame.Instance.ME[0].Keyers[1].DID);
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(cut)), fixture.ClientLog());
        }

        [Fact]
        public void AKeyerCutSetAtTheFrameReachesThePanelsKeyerCutState()
        {
            TransitionManager transitions = WindowsMEManager().TransitionMgr;
            IProperty cut = Frame.Instance.ME[0].Keyers[0].TransitionInProcess;

            fixture.FrameSide.Command.SetBool(cut.PID, cut.DID, E_Cpl2SetType.kCpl2Absolute, true);

            // Key1 is the keyer at index 0.
            Assert.True(fixture.WaitFor(() => transitions.GetKeyCutState(Keyer.Key1)));
        }

        [Fact]
        public void ALoadedEmemRegisterSetAtTheFrameReachesTheEmemManager()
        {
            IProperty loaded = Frame.Instance.MasterEMEMLevel.CurRegNum;

            fixture.FrameSide.Command.SetInt32(loaded.PID, loaded.DID, E_Cpl2SetType.kCpl2Absolute, 23);

            Assert.True(fixture.WaitFor(() => Frame.Instance.KSPCplManager.ManagerEMEM.LoadedRegister == 23));
        }

        [Fact]
        public void ThePanelReportsItsProductToTheFrame()
        {
            // The panel writes to its own device (THIS_DID), and the frame side reads the same PID
            // and DID back.
            CPLHelper.SetProperty(E_PID.CONNECTOR_DEVICEPRODUCTID, E_DID.THIS_DID, (ushort)CPLHelper.Devices.K2KSP);

            ushort product = ushort.MaxValue;
            Assert.True(fixture.WaitFor(() => fixture.FrameSide.Command.GetUInt16(E_PID.CONNECTOR_DEVICEPRODUCTID, E_DID.THIS_DID, out product) == 0 && product == (ushort)CPLHelper.Devices.K2KSP));
        }
    }

    /// <summary>
    /// The settings file that ships beside the soft panel (K-Frame_KSP.exe.config).
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void TheShippedConfigHoldsEverySettingTheSoftPanelReads()
        {
            // The file is read from the test output folder, so the build has to copy the shipped
            // config there.
            ExeConfigurationFileMap file = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "K-Frame_KSP.exe.config") };
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenMappedExeConfiguration(file, ConfigurationUserLevel.None).AppSettings.Settings;

            // App.ReadConfig's keys, then the main window's.
            foreach (string key in new[] { "host", "updateFrequency", "menuPath", "menuProcessName", "killMenuOnExit", "BuiltBy", "GitHash", "GitBranch", "BuildNumber", "UseTcpConnectionType", "Display8Keyers" })
            {
                // The indexer gives null for a missing key, and the key is passed as the message
                // to name the one that failed.
                Assert.True(settings[key] != null, key);
            }
            // An empty host takes the registry's frame address; no address is fixed here.
            Assert.Equal(string.Empty, settings["host"].Value);
            Assert.Equal(100, int.Parse(settings["updateFrequency"].Value));
            Assert.True(bool.Parse(settings["killMenuOnExit"].Value));
            Assert.False(bool.Parse(settings["UseTcpConnectionType"].Value));
            // The menu the panel starts is the one the build makes.
            Assert.True(File.Exists(Path.Combine(settings["menuPath"].Value, settings["menuProcessName"].Value + ".exe")), settings["menuPath"].Value);
        }
    }

    /// <summary>
    /// The panel's bus colours and row delegations, kept per bank.
    /// </summary>
    public class DelegationTests
    {
        [Fact]
        public void EachBankHasItsOwnBusColours()
        {
            // The same bus has a different colour on each bank: bus A is green on M/E 1 but red on
            // M/E 4.
            Assert.Equal(ColorSet.Green, MEBusColors.BusColor(MEBank.ME1, MEBus.A));
            Assert.Equal(ColorSet.Red, MEBusColors.BusColor(MEBank.ME4, MEBus.A));
            Assert.Equal(ColorSet.LightMagenta, MEBusColors.BusColor(MEBank.ME5, MEBus.C));
            Assert.Equal(ColorSet.LightBlue, MEBusColors.BusColor(MEBank.ME2, MEBus.Key8));
        }

        [Fact]
        public void ARowsBusIsKeptPerBankAndPartition()
        {
            DelegationManager delegation = new DelegationManager();
            // A bus set for Part1 reads back under Primary, and Part2 reads back under Secondary.
            // The aux buses come back as U1 and U2.
            delegation.SetBus(MEBank.ME1, Partition.Part1, KSPPanelRow.Row1, MEBus.CplAuxMeBus);
            delegation.SetBus(MEBank.ME1, Partition.Part2, KSPPanelRow.Row1, MEBus.CplAux2MeBus);

            Assert.Equal(MEBus.U1, delegation.GetBus(MEBank.ME1, Partition.Primary, KSPPanelRow.Row1));
            Assert.Equal(MEBus.U2, delegation.GetBus(MEBank.ME1, Partition.Secondary, KSPPanelRow.Row1));
            // M/E 2 was never set, so it gives None. Delegations do not carry over between banks.
            Assert.Equal(MEBus.None, delegation.GetBus(MEBank.ME2, Partition.Primary, KSPPanelRow.Row1));
            Assert.Equal(BusType.Background, MEManager.GetBusType(delegation.GetBus(MEBank.ME1, Partition.Primary, KSPPanelRow.Row1)));
        }
    }
}
