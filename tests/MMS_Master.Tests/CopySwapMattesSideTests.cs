using Devices;
using Devices.Tests;
using MMS_Master.Pages.CopySwap;
using SharedEnums;
using Xunit;

namespace MMS_Master.Tests
{
    /// <summary>
    /// A side of the matte copy/swap page moved to another M/E on the started model.
    /// </summary>
    [Collection("Frame")]
    public class CopySwapMattesSideTests
    {
        readonly FrameFixture fixture;

        public CopySwapMattesSideTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SideMovedToAnotherMENamesThatMEsDevice()
        {
            // The device list clears its selection as it takes the new M/E's channels.
            E_DID[] dids = fixture.OnUI(() =>
            {
                CopySwapMattesModel model = new CopySwapMattesModel(Frame.Instance);
                model.Source.MasterDevice = Frame.Instance.ME[0].Keyers[1];
                model.Source.MasterME = Frame.Instance.ME[1];
                model.Source.MasterDevice = null;
                return new[] { model.Source.DeviceID, Frame.Instance.ME[1].Keyers[1].DID };
            });

            Assert.Equal(dids[1], dids[0]);
        }
    }
}
