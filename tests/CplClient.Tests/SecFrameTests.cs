using CplClient;
using SharedEnums;
using Xunit;

namespace CplClient.Tests
{
    public class SecFrameTests
    {
        [Fact]
        public void TypedEntryCountsItsFramesAtTheRateSetAfterwards()
        {
            // "1.15" is one second and 15 frames: 1.5 s at the default 60 fields (30 frames),
            // 1.6 s once the page sets the 50-field rate of the running video.
            SecFrame entry = new SecFrame("1.15");
            Assert.Equal(1.5f, (float)entry, 3);

            entry.LineRate = eVideoFrameRate.kHz50;
            float seconds = entry;
            Assert.Equal(1.6f, seconds, 3);
        }
    }
}
