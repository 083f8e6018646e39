/*
 * Tests the thumb-wheel scale provider, which maps a PID name to a fine and a coarse scale read
 * from a CSV file and answers false or 0.0 for any name it has no row for.
 */
using System;
using System.IO;
using ThumbWheelScales;
using Xunit;

namespace ThumbWheelScales.Tests
{
    public class ScaleProviderTests
    {
        [Fact]
        public void ReadsTheShippedCsvFromTheWorkingFolder()
        {
            // The factory is expected to find the shipped CSV relative to the current directory,
            // so that directory is pointed at the test output folder first.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            IThumbWheelScaleProvider provider = ThumbWheelScaleObjectFactory.GetScaleProvider();

            // Keys are the E_PID names that the knob control passes (PID.ToString()).
            Assert.True(provider.HasScale("E_SRCLUT_TRGT_ROTATE_Z"));
            Assert.Equal(0.1, provider.GetFineScale("E_SRCLUT_TRGT_ROTATE_Z"));
            Assert.Equal(1.0, provider.GetCourseScale("E_SRCLUT_TRGT_ROTATE_Z"));
            Assert.False(provider.HasScale("NoSuchPid"));
            Assert.Equal(0.0, provider.GetFineScale("NoSuchPid"));
            // A null key also gives 0.0 rather than throwing.
            Assert.Equal(0.0, provider.GetCourseScale(null));
        }

        [Fact]
        public void KeepsOnlyWholeRowsAndTheFirstOfEachPid()
        {
            string path = Path.GetTempFileName();
            try
            {
                // Expected outcome per row: the first A row wins over the second; B with a zero
                // fine value, C with four fields and D with a non-number are left out; the blank
                // line is skipped; E is kept.
                File.WriteAllLines(path, new[]
                {
                    "A,0.5,2.5", "A,1,1", "B,0,2", "C,1,2,3", "D,x,1", "", "E,0.25,1"
                });
                var provider = new ThumbWheelScaleProvider(path);

                Assert.Equal(0.5, provider.GetFineScale("A"));
                Assert.Equal(2.5, provider.GetCourseScale("A"));
                Assert.True(provider.HasScale("E"));
                Assert.False(provider.HasScale("B"));
                Assert.False(provider.HasScale("C"));
                Assert.False(provider.HasScale("D"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DotDecimalsReadTheSameUnderACommaDecimalCulture()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            string path = Path.GetTempFileName();
            try
            {
                // Under de-DE the comma is the decimal separator, so "0.5" reading back as 0.5
                // shows the numbers are parsed independently of the thread culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                File.WriteAllLines(path, new[] { "A,0.5,2.5" });
                var provider = new ThumbWheelScaleProvider(path);

                Assert.Equal(0.5, provider.GetFineScale("A"));
                Assert.Equal(2.5, provider.GetCourseScale("A"));
            }
            finally
            {
                // Restoring the culture keeps later tests on this thread unaffected.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(path);
            }
        }

        [Fact]
        public void AMissingFileGivesNoScales()
        {
            // A fresh GUID name in the temp folder gives a path that does not exist, and the
            // constructor is expected to cope with it by giving an empty provider.
            var provider = new ThumbWheelScaleProvider(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv"));
            Assert.False(provider.HasScale("A"));
            Assert.Equal(0.0, provider.GetFineScale("A"));
        }
    }
}
