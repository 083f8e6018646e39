/*
 * Builds display names for image store resources, a logical name from the device type and number,
 * a physical name from the device type and a letter.
 */
namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public static class ImageStoreNameFormatter
    {
        static char ConvertIndexToAlphabet(int index)
        {
            const int convertBaseNumber = 1;
            const char startAlphabet = 'A';
            // Maps 1 to 'A', 2 to 'B' and so on, so index 3 with type "IS" formats as "IS-C".
            return (char)((index - convertBaseNumber) + startAlphabet);

        }

        public static string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return string.Format("{0} {1}", deviceType, logicalIndex);
        }

        public static string FormatPhysicalName(string deviceType, int physicalIndex)
        {
            return string.Format("{0}-{1}", deviceType, ConvertIndexToAlphabet(physicalIndex));
        }
    }
}
