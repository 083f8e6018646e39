/*
 * Builds display names for AES output resources; both public formatters return the device type
 * string unchanged.
 */
namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public static class AESOutputNameFormatter
    {
        private  static char ConvertIndexToAlphabet(int index)
        {
                   // Maps a one-based index to a letter: 1 gives 'A' and 3 gives 'C'.
                   return (char)(index - 1 + 'A');
        }

        public static string FormatLogicalName(string deviceType, int logicalIndex)
        {
            return string.Format("{0}", deviceType);
        }

        public static string FormatPhysicalName(string deviceType, int physicalIndex)
        {
             return string.Format("{0}", deviceType);
        }

    }
}
