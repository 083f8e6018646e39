/*
 * Round-trip tests of the text encoding of ParameterListDotNet and ParameterValueDotNet. A list or
 * value is written to a string with GetBinary or GetBinaryValue, read into a new object with
 * CreateFromBinary, and written again so the two strings can be compared. On well-formed input
 * CreateFromBinary returns the length it was given. GetBinary returns -1 when the size limit is
 * too small, and CreateFromBinary returns -1 for malformed input.
 */
using Devices.UcppDotNet;
using Xunit;

namespace Devices.UcppDotNet.Tests
{
    public class ParameterListTests
    {
        [Fact]
        public void ListSerializesAndReadsBackSkippingUnsupportedTypes()
        {
            var list = new ParameterListDotNet();
            list.AddValue("NAME", "pmem7");
            list.AddValue("REG", 3);
            list.AddValue("ADAPT_OTHERS", false);
            list.AddValue("LEVEL", 1.25f);
            // A double entry, expected to be left out of the encoded string.
            list.AddValue("IGNORED", 2.5d);
            string binary = null;
            // 4096 is the limit on the encoded length; the return value is the length written.
            int length = list.GetBinary(ref binary, 4096);

            var copy = new ParameterListDotNet();
            string data = binary;
            Assert.Equal(length, copy.CreateFromBinary(ref data, length));
            string again = null;
            copy.GetBinary(ref again, 4096);

            // Equal strings show that every entry written came back; the missing IGNORED shows the
            // double was never encoded.
            Assert.Equal(binary, again);
            Assert.Contains("pmem7", binary);
            Assert.DoesNotContain("IGNORED", binary);
        }

        [Fact]
        public void GetBinaryFailsWhenTheBufferIsTooSmallAndMalformedDataIsRefused()
        {
            var list = new ParameterListDotNet();
            list.AddString("MODE", "OS");
            string binary = null;

            // A limit of 4 cannot hold the MODE entry, so the result is -1 rather than a cut-short
            // string.
            Assert.Equal(-1, list.GetBinary(ref binary, 4));
            string malformed = "9:MODE";
            // A string that is not a valid list encoding is refused with -1.
            Assert.Equal(-1, new ParameterListDotNet().CreateFromBinary(ref malformed, malformed.Length));
        }

        [Theory]
        [InlineData(42)]
        [InlineData(true)]
        [InlineData(0.75f)]
        public void ValueSerializesAndReadsBackWithItsKind(object value)
        {
            // The theory passes the value boxed as object, and the cast picks the constructor for
            // its runtime type.
            var original = value is int ? new ParameterValueDotNet((int)value)
                : value is bool ? new ParameterValueDotNet((bool)value)
                : new ParameterValueDotNet((float)value);
            string binary = null;
            original.GetBinaryValue(ref binary, 64);

            var copy = new ParameterValueDotNet();
            Assert.Equal(binary.Length, copy.CreateFromBinary(ref binary, binary.Length));

            Assert.Equal(original.GetType(), copy.GetType());
            // The comparison is between boxed values, so 42 must come back as an int: a float 42
            // would not be equal.
            Assert.Equal(value, copy.Value);
        }
    }
}
