using CsLib;
using Xunit;

namespace CsLib.Tests
{
    // Under Mono the current-user hive is kept in files under ~/.mono/registry; each test puts
    // back the values it changed.
    public class GvRegistryTests
    {
        [Fact]
        public void FrameAddressWrittenThroughGvRegistryReadsBackFromTheRegistry()
        {
            string before = GvRegistry.FrameIPAddress;
            try
            {
                GvRegistry.FrameIPAddress = "127.0.0.2";
                GvRegistry.The.Reset(); // drops the cache, so the next get reads the registry
                Assert.Equal("127.0.0.2", GvRegistry.FrameIPAddress);
            }
            finally
            {
                GvRegistry.FrameIPAddress = before;
            }
        }

        [Fact]
        public void ValueWrittenByKeyIsReadAgainAfterReset()
        {
            string before = GvRegistry.GvMenuPath;
            try
            {
                GvRegistry.SetValueByKey("GvMenuPath", "/opt/menu/");
                GvRegistry.The.Reset();
                Assert.Equal("/opt/menu/", GvRegistry.GvMenuPath);
            }
            finally
            {
                GvRegistry.SetValueByKey("GvMenuPath", before);
            }
        }

        [Fact]
        public void FlagStoredAsTextAndCountStoredAsInt64ReadBack()
        {
            // IsForcingFullScreen is written as "True"/"False" and read as a boolean;
            // FileCountThreshold is written as a long and read as an integer.
            bool flagBefore = GvRegistry.IsForcingFullScreen;
            long countBefore = GvRegistry.FileCountThreshold;
            try
            {
                GvRegistry.IsForcingFullScreen = !flagBefore;
                GvRegistry.FileCountThreshold = 1234;
                GvRegistry.The.Reset();
                Assert.Equal(!flagBefore, GvRegistry.IsForcingFullScreen);
                Assert.Equal(1234, GvRegistry.FileCountThreshold);
            }
            finally
            {
                GvRegistry.IsForcingFullScreen = flagBefore;
                GvRegistry.FileCountThreshold = countBefore;
            }
        }
    }
}
