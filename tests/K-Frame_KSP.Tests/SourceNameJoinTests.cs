using CplClient;
using Devices;
using SharedEnums;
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
        public unsafe void ASourceNameInTheMenusSourceListReachesThePanelsSourceManager()
        {
            ListSrcAliasNames names = fixture.OnUI(() => (ListSrcAliasNames)Frame.Instance.ListCollection.LogicalSources);
            CCPLClientAdapter* frameLists = NativeClient.CCPLClientAdapter_init_ctor((CCPLClientAdapter*)NativeClient.CCPLClientAdapter_new(0), "SourceNames");
            Assert.True(NativeClient.CCPLClientAdapter_open_noSource(frameLists, "127.0.0.1", KspFrameFixture.Port, (short)eConnType.kConnTcp));
            Assert.Equal(0, NativeClient.CPLClient_SetListItem(frameLists, (short)names.LID, names.ListNumber, (uint)names.DID,
                new SourceAliasItem { ItemHandle = 7, SourceAliasID = 23, SourceAliasName = "CAM 3" }));

            Assert.True(fixture.WaitFor(() =>
            {
                SourceAliasItem source = Frame.Instance.KSPCplManager.ManagerSource.GetSource(23);
                return source != null && source.SourceAliasName == "CAM 3";
            }));
        }
    }
}
