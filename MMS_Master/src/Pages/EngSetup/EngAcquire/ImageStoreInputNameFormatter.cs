/*
 * Builds display names for image-store inputs: logical names are the type plus a number, physical
 * names the type plus a letter.
 */
using MMS_Master.Properties;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public static class ImageStoreInputNameFormatter
    {
        #region Implementation

        private static char ConvertIndexToAlphabet(int index)
        {
            // Maps 1-based indexes to letters: 1 gives 'A', 3 gives 'C'.
            return (char)((index - 1) + 'A');
        }

        #endregion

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
