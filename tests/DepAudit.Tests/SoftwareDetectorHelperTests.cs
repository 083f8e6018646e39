/*
 * Checks SoftwareDetectorHelper and SystemChecker against software lists and registry keys set up
 * by AuditHost. Registry entries yield a pass or fail line, and redistributables that are missing
 * or older than required are listed for update. A .NET release number is mapped to the versions it
 * meets, and the audit page checks the host edition and service pack.
 */
using System.Collections.Generic;
using System.Linq;
using DepAudit.Templates;
using Xunit;

namespace DepAudit.Tests
{
    public class SoftwareDetectorHelperTests : AuditHost
    {
        /// <summary>
        /// Builds a list with one registry entry under this test's key, expecting the given value,
        /// with the texts reported on pass and on fail.
        /// </summary>
        private string RegistryEntryList(string value) =>
            "<RegistryEntry><Key>" + RegRoot + @"\Frame</Key><Name>Configured</Name><Value>" + value + "</Value>" +
            "<Message>Frame configured</Message><ErrorMessage>Frame not configured</ErrorMessage></RegistryEntry>";

        [Fact]
        public void RegistryEntryPassesWhenItsValueIsSet()
        {
            SetRegValue("Frame", "Configured", "1");
            WriteList(RegistryEntryList("1"));
            var summary = new List<string>();

            Assert.True(SoftwareDetectorHelper.ValidateRegistryEntry(ref summary));
            // A pass adds the entry's Message followed by " [PASSED]".
            Assert.Equal(new[] { "Frame configured [PASSED]" }, summary);
        }

        [Fact]
        public void RegistryEntryFailsWhenKeyIsMissingOrValueDiffers()
        {
            WriteList(RegistryEntryList("1"));
            // The same summary list goes to both checks below, so their lines build up in call
            // order.
            var summary = new List<string>();
            Assert.False(SoftwareDetectorHelper.ValidateRegistryEntry(ref summary));

            SetRegValue("Frame", "Configured", "0");
            Assert.False(SoftwareDetectorHelper.ValidateRegistryEntry(ref summary));

            // A missing key reports only the ErrorMessage; a different value adds a line break and
            // the value found, here "0".
            Assert.Equal(new[] { "Frame not configured [FAILED]", "Frame not configured\n0 [FAILED]" }, summary);
        }

        [Fact]
        public void RedistributableWithMissingOrOldEntryIsListedAsFailed()
        {
            // "Present" holds the required version 14.0.24215 and "Old" holds the lower
            // 14.0.23026.
            SetRegValue("Present", "Version", "v14.0.24215.00");
            SetRegValue("Old", "Version", "v14.0.23026.00");
            WriteList("<Redistributables>" +
                "<Redist OS=\"\" Display=\"Present\" RegKey=\"" + RegRoot + "\\Present\" RedistVersion=\"14.0.24215\" />" +
                "<Redist OS=\"\" Display=\"Old\" RegKey=\"" + RegRoot + "\\Old\" RedistVersion=\"14.0.24215\" />" +
                "<Redist OS=\"\" Display=\"Missing\" RegKey=\"" + RegRoot + "\\Missing\" RedistVersion=\"14.0.24215\" />" +
                "<Redist OS=\"X86\" Display=\"Other OS\" RegKey=\"" + RegRoot + "\\Missing\" />" +
                "</Redistributables>");

            // Under Mono the scan stops at the .NET check (no remote registry), before it
            // refreshes the redistributables, so they are checked here first.
            SystemChecker.ValidateRedistributables("Prerequisites");
            List<string> failed = SoftwareDetectorHelper.GetValidationFailedList("Prerequisites");

            // The entry with OS "X86" is left out under the X64 edition set by AuditHost, and the
            // others keep the list's order.
            Assert.Equal(new[] { "Present", "Old", "Missing" }, SystemChecker.Systems.Select(s => s.Display));
            Assert.Contains("Old[Update Required]", failed);
            Assert.Contains("Missing[Update Required]", failed);
            // Each failed entry carries its Display name followed by "[Update Required]".
            Assert.DoesNotContain("Present[Update Required]", failed);
        }

        [Fact]
        public void FrameworkReleaseMeetsItsOwnAndEarlierVersions()
        {
            SetRegValue(@"NDP\v4\Full", "Release", "528040");
            var versions = new List<string>();
            using (Microsoft.Win32.RegistryKey ndp = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegRoot + @"\NDP"))
            {
                object[] args = { ndp, versions };
                // The method is private, so it is invoked through reflection with the NDP key and
                // the list to fill.
                typeof(SoftwareDetectorHelper).GetMethod("FindDotNetVersionsModern", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, args);
                // The list is taken back from the argument array, which holds it as the method
                // left it.
                versions = ((List<string>)args[1]).Select(v => v.ToLowerInvariant()).ToList(); // Mono keeps key names in lower case
            }

            // A 4.8 release meets a required "v4.8" and the shipped list's "v4.6.2".
            Assert.Contains("v4 full v4.8", versions);
            Assert.Contains("v4 full v4.6.2", versions);
        }

        [Fact]
        public void AuditPageScansTheTemplatesList()
        {
            string list = WriteList("<SupportedOS>Windows 7,Windows 10</SupportedOS>" +
                "<Windows10><SP>Service Pack 9</SP></Windows10>");
            var page = new AuditPageVM(new AuditTemplate("Menu Audit", list, "Prerequisites"));

            page.ScanDeps();

            // Windows 10 is among the supported systems and matches the edition set by AuditHost,
            // so the first line is that edition marked passed.
            Assert.True(page.IsSupportedOS);
            Assert.Equal("MICROSOFT WINDOWS 10 PROX64 [PASSED]", page.ScanSummary[0]);
            // The Windows10 entry asks for "Service Pack 9", and the second line reports it as not
            // updated.
            Assert.Equal("Windows Service Pack not updated  Service Pack 9. [Update Required]", page.ScanSummary[1]);
        }
    }
}
