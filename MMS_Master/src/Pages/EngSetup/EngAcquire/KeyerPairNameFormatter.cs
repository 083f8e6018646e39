/*
 * Builds display names for keyer-pair devices. Physical names add a letter, taken from a one-based
 * index, to the device type. Logical names come back as a fixed string.
 */
namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public static class KeyerPairNameFormatter
    {
        static readonly string logicalDeviceType = "K 7&8";
        static readonly string physicalDeviceType = "K 7&8";

        public static string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return physicalDeviceType;
        }

        public static string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return string.Format("{0}-{1}", deviceType, ConvertIndexToAlphabet(physicalIndex));
        }

        /// <summary>
        /// Maps a one-based index to a letter by offsetting from 'A'. For example, 1 gives 'A' and
        /// 3 gives 'C'.
        /// </summary>
        static char ConvertIndexToAlphabet(int index)
        {
            return (char)((index - 1) + 'A');
        }
    }
}
