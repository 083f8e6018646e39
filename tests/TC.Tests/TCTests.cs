/*
 * Checks timecode text formatting and parsing, field counts, BCD packing and arithmetic under
 * 25-frame, 30-frame and drop-frame standards. The integer given to Add, Subtract or + and the
 * fourth constructor argument count fields, two per frame, as the wraps below show.
 */
using Xunit;

namespace TimecodeTests
{
    // Format and the string constructors read the default standard, so every case sets it first
    // and all cases stay in this one class (run one after another).
    public class TCTests
    {
        [Fact]
        public void FormatsAndParsesWithoutDropFrame()
        {
            // With all flags false, a second holds 25 frames, or 50 fields.
            TCSTD.SetDefault(false, false, false);
            string s;
            Assert.True(TC.Format("1:2:3:4", out s, false));
            Assert.Equal("01:02:03.04", s);
            // Four bare digits are read as seconds and frames.
            Assert.True(TC.Format("1201", out s, false));
            Assert.Equal("00:00:12.01", s);
            // A non-digit makes Format fail and leaves the output empty.
            Assert.False(TC.Format("12a4", out s, false));
            Assert.Equal("", s);

            var tc = new TC("01:02:03.04", false, false);
            // 1 h 2 m 3 s is 3723 seconds of 50 fields each, plus 4 frames of 2 fields.
            Assert.Equal((3723 * 50) + 8, tc.GetTotalFields());
            Assert.Equal("01:02:03.04", tc.ToString(false));

            // 29 frames is more than a PAL second holds, so it carries into the seconds.
            Assert.Equal("00:01:00.04", new TC("00:00:59.29", false, false).ToString(false));
            Assert.False(new TC("25:00:00.00", false, false).IsValid());
        }

        [Fact]
        public void FormatsAndParsesWithDropFrame()
        {
            TCSTD.SetDefault(true, true, false);
            // Minute one's labels .00 and .01 are dropped, so 00:01:00.02 is frame 1800, which is
            // 3600 fields.
            Assert.Equal(3600, new TC("00:01:00.02", false, false).GetTotalFields());
            // Frames 0 and 1 of a minute that is not a tenth minute do not exist.
            Assert.Equal("00:01:00.02", new TC("00:01:00.00", false, false).ToString(false));
            // Ten minutes hold 18000 labels less 9 dropped pairs: 17982 frames, or 35964 fields.
            // An hour is six such blocks.
            Assert.Equal(35964, new TC("00:10:00.00", false, false).GetTotalFields());
            Assert.Equal(215784, new TC("01:00:00.00", false, false).GetTotalFields());

            var tc = new TC("00:01:00.29", false, false);
            Assert.Equal(3600 + 54, tc.GetTotalFields());
            Assert.Equal("00:01:00.29", tc.ToString(false));
            // Adding 2 fields moves one frame on.
            Assert.Equal("00:01:01.00", (tc + 2).ToString(false));

            var packed = new TC(new TCSTD(true, true, false));
            packed.AssignBCDTC(0x21010029);
            Assert.Equal("21:01:00.29", packed.ToString(false));
            Assert.Equal(0x21010029u, packed.GetBCDTimecode());
        }

        [Fact]
        public void AddsAndSubtractsAcrossAMinute()
        {
            var ndf = new TC(0, 0, 59, 58, new TCSTD(true, false, false));
            Assert.Equal("00:01:00.00", (ndf + 2).ToString(false));
            Assert.Equal("00:00:59.29", (ndf + 2 - 2).ToString(false));

            var df = new TC(0, 0, 59, 58, new TCSTD(true, true, false));
            // The fourth argument, 58 fields, is frame 29, and two fields on skips the dropped
            // labels to .02.
            df.Add(2);
            Assert.Equal("00:01:00.02", df.ToString(false));
            df.Add(2);
            Assert.Equal("00:01:00.03", df.ToString(false));
            df.Subtract(4);
            Assert.Equal("00:00:59.29", df.ToString(false));

            var pal = new TC(0, 0, 0, 2, new TCSTD(false, false, false));
            pal.Add(-4);
            Assert.Equal("23:59:59.24", pal.ToString(false));
            var sum = pal + new TC(0, 0, 0, 4, new TCSTD(false, false, false));
            Assert.Equal("00:00:00.01", sum.ToString(false));
        }

        [Fact]
        public void PackedTimecodeKeepsProgressiveFieldsFrom64()
        {
            var std = new TCSTD(true, false, true);
            var packed = new TC(std);
            packed.AssignTC(new TC(1, 2, 3, 100, std).GetTimecode());
            // The frame value 100 comes back as 0x64 in the last byte.
            Assert.Equal(0x01020364u, packed.GetTimecode());
        }
    }
}
