/*
 * Builds display names for graphics devices: a logical name is the device type, a space and the
 * number, and a physical name is the device type, a dot and a letter.
 */
namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public static class GfxDeviceNameFormatter
    {
        private static int NormalizeIndex(int index)
        {
            return index;
        }

        private static char ConvertIndexToAlphabet(int index)
        {
            // Treats the index as 1-based: 1 gives 'A' and 3 gives 'C'.
            return (char)('A' + NormalizeIndex(index) - 1);
        }

        public static string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return string.Format("{0} {1}", deviceType, NormalizeIndex(logicalIndex));
        }

        public static string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return string.Format("{0}.{1}", deviceType, ConvertIndexToAlphabet(physicalIndex));
        }
    }
}
