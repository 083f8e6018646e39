using CplClient;
using SharedEnums;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Conversions between the seconds:frames text of the macro editor and the duration values a
    /// macro line carries, at the macro's frame rate.
    /// </summary>
    public static class SecFrameHelper
    {
        /// <summary>
        /// The seconds:frames text as seconds.
        /// </summary>
        public static float SecFrameSecondToSingle(string displayValue, eVideoFrameRate frameRate)
        {
            return (float)new SecFrame(displayValue, frameRate);
        }

        /// <summary>
        /// A duration given as a count at the line rate (the frame rate's count per second), shown
        /// as seconds:frames.
        /// </summary>
        public static string GetDurationValueFormatted(uint duration, eVideoFrameRate frameRate)
        {
            return new SecFrame(duration / (double)(int)frameRate, frameRate).ToString();
        }
    }
}
