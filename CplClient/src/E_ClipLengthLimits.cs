namespace CplClient
{
    /// <summary>
    /// Limits are frame counts for each video format; Min and Max must stay equal to the smallest
    /// (379) and largest (2230) of the per-format values.
    /// </summary>
    public enum E_ClipLengthLimits
    {
        kICLLimit1080p = 379, // The # of frames length the icLocal can play
        kICLLimit1080i = 379,
        kICLLimit720p = 842,
        kICLLimitSD525i = 2230,
        kICLLimitSD625i = 1884,
        kICLLimitMin = 379,    // The most restrictive format is the 1080p so it sets the Min;
        kICLLimitMax = 2230,     // The SD525i is the least restrictive so it sets the Max;
        kICLLimitDefault = kICLLimitMin     // The current default;
    }
}
