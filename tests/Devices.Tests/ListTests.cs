using System;
using System.Linq;
using CplClient;
using Devices;
using SharedEnums;
using Xunit;

namespace Devices.Tests
{
    /// <summary>
    /// Lists that the menu program reads and changes through ListCollection.
    /// </summary>
    [Collection("Frame")]
    public class ListTests
    {
        readonly FrameFixture fixture;

        public ListTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void CameraFlagsAreSentToTheFrameAndComeBackOnTheItem()
        {
            ListCameraSource cameras = fixture.OnUI(() =>
            {
                ListCameraSource list = Frame.Instance.ListCollection.CameraSourceList;
                list.Subscribe();
                return list;
            });
            // The list fills on the client's thread; it is read under its lock, as its readers do.
            Func<Func<ListCameraSource.CamSrcItem, bool>, bool> holds = condition =>
            {
                using (cameras.DataLock.AcquireLock())
                {
                    return cameras.ItemList.Any(condition);
                }
            };
            fixture.FrameSide.CreateListSubscription().SetCameraSourceItem(cameras.DID, cameras.LID, cameras.ListNumber,
                new CameraSourceItem { CameraID = 3, CamName = "Cam3", NDfilter = 2 });
            Assert.True(fixture.WaitFor(() => holds(c => c.CameraID == 3)));

            // "Black" sets auto black, any other type auto iris; the other values go back as held.
            cameras.SetAutoIrisBlackOnItem(true, 3, "Black");
            Assert.True(fixture.WaitFor(() => holds(c => c.CameraID == 3 && c.AutoBlackOn == 1)));
            cameras.SetAutoIrisBlackOnItem(true, 3, "Iris");
            Assert.True(fixture.WaitFor(() => holds(c => c.CameraID == 3 && c.AutoIrisOn == 1)));
            Assert.True(holds(c => c.CameraID == 3 && c.AutoBlackOn == 1 && c.NDFilter == 2 && c.CamName == "Cam3"));
        }

        [Fact]
        public void MacroLogIsAMacroStatusListOfTheFrame()
        {
            Assert.True(fixture.WaitFor(() => Frame.Instance.ListCollection.MacroLog is ListMacroStatus));
        }
    }
}
