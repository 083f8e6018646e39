/*
 * Writes a source name into the frame's logical source list over the fixture's port and checks
 * that the KSP panel's source manager comes to hold it, so both read one list.
 */
using CplClient;
using Devices;
using Xunit;

namespace KSP.Tests
{
    /// <summary>
    /// The soft panel's source names and the menu's are one list of the frame.
    /// </summary>
    [Collection("KspFrame")]
    public class SourceNameJoinTests
    {
        readonly KspFrameFixture fixture;

        public SourceNameJoinTests(KspFrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ASourceNameInTheMenusSourceListReachesThePanelsSourceManager()
        {
            ListSrcAliasNames names = fixture.OnUI(() => (ListSrcAliasNames)Frame.Instance.ListCollection.LogicalSources);
            Devices.Tests.FrameFixture.SetFrameListItem(KspFrameFixture.Port, names.LID, names.ListNumber, names.DID,
                new SourceAliasItem { ItemHandle = 7, SourceAliasID = 23, SourceAliasName = "CAM 3" });

            Assert.True(fixture.WaitFor(() =>
            {
                // Looked up by SourceAliasID 23, not by ItemHandle 7; the result stays null until
                // the list change has arrived, which is why WaitFor polls.
                SourceAliasItem source = Frame.Instance.KSPCplManager.ManagerSource.GetSource(23);
                return source != null && source.SourceAliasName == "CAM 3";
            }));
        }
    }
}
