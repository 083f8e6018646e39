using Devices;
using Devices.Tests;
using SharedEnums;
using Xunit;

namespace MMS_Master.Tests
{
    /// <summary>
    /// The macro copy/swap page on the started model over the frame stand-in (stubs/CplNative).
    /// The page, its register lists and its model hold WPF controls and do not load without WPF, so
    /// the test makes the call its commands end in, with the registers they picked.
    /// </summary>
    [Collection("Frame")]
    public class MacroPagesTests
    {
        readonly FrameFixture fixture;

        public MacroPagesTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void CopyOfRegister3ToRegister7ReachesTheFrameWithBothRegisters()
        {
            // PriReg_Ctrl's pick (RegisterSelect) makes register 3 the source, SecReg_Ctrl's
            // (RegisterRecall) register 7 the destination; Copy, then the execute button, copy
            // with the frame's registers, which count from 0.
            int source = 3, dest = 7;
            E_DID did = fixture.OnUI(() =>
            {
                Frame.Instance.MacroManager.CopyPasteMacros((short)(source - 1), (short)(dest - 1));
                return Frame.Instance.MacroManager.DID;
            });

            // The copy command, then each register high byte first.
            string expected = string.Format("SetEvent EID={0} DID=0x{1:X8} DATA=01-00-02-00-06", (uint)E_EID.eMacCopySwapCSAMem, (uint)did);
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(expected)), fixture.ClientLog());
        }
    }
}
