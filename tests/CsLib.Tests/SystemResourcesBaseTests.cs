/*
 * Checks three static helpers of SystemResourcesBase: turning an assembly file version into the
 * displayed version text, reading a version from a version file, and packing a dotted IP address
 * into a number.
 */
using System.IO;
using System.Reflection;
using CsLib;
using Xunit;

// Read back by the version test below: 105 stands for letter B, number 05.
[assembly: AssemblyFileVersion("2.1.4.105")]

namespace CsLib.Tests
{
    public class SystemResourcesBaseTests
    {
        [Fact]
        public void AssemblyFileVersionBecomesTheDisplayedVersion()
        {
            Assert.Equal("2.1.4B05", SystemResourcesBase.GetAssemblyVersion(typeof(SystemResourcesBaseTests).Assembly));
        }

        [Fact]
        public void VersionFileCountsOnlyForTheConfiguredBuildNumber()
        {
            string file = Path.GetTempFileName();
            try
            {
                // The entry keyed 123 is accepted and yields only "V2.1.4", without the trailing
                // "z05"; the entry keyed 999 is not accepted and yields "BUDDY BUILD".
                File.WriteAllText(file, "123=V2.1.4z05");
                Assert.Equal("V2.1.4", SystemResourcesBase.GetVersionFromFile(file));

                File.WriteAllText(file, "999=V2.1.4");
                Assert.Equal("BUDDY BUILD", SystemResourcesBase.GetVersionFromFile(file));
            }
            finally
            {
                File.Delete(file);
            }
            // A file that no longer exists gives the same "BUDDY BUILD" text.
            Assert.Equal("BUDDY BUILD", SystemResourcesBase.GetVersionFromFile(file));
        }

        [Fact]
        public void IPAddressBecomesANumberLowByteFirst()
        {
            // Each octet is weighted by a power of 256 by its position, the first octet lowest: 1
            // + 512 + 196608 + 67108864 = 67305985.
            Assert.Equal(1 + 2 * 256 + 3 * 65536 + 4 * 16777216.0, SystemResourcesBase.IPAddressToDouble("1.2.3.4"));
            // Empty text gives 0.
            Assert.Equal(0, SystemResourcesBase.IPAddressToDouble(""));
        }
    }
}
