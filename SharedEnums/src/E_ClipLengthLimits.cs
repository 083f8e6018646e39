/*
 * Lists a clip length limit per video format; Min, Max and Default repeat existing values.
 */
namespace SharedEnums
{
    public enum E_ClipLengthLimits
    {
        kICLLimit1080p = 379,
        kICLLimit1080i = 379,
        kICLLimit720p = 842,
        kICLLimitSD525i = 2230,
        kICLLimitSD625i = 1884,
        kICLLimitMin = 379,
        kICLLimitMax = 2230,
        kICLLimitDefault = 379,
    }
}
