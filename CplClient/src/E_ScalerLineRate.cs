/*
 * Scaler line rates run 0 to 6, but kScalerLineRateMax is 4, so the 1080p members at 5 and 6 lie
 * above it.
 */
namespace CplClient
{
    public enum E_ScalerLineRate
    {
        kScalerLineRate720p = 0,
        kScalerLineRateDefault = kScalerLineRate720p,
        kScalerLineRateMin = kScalerLineRate720p,
        kScalerLineRate1080i,
        kScalerLineRateSDi,
        kScalerLineRateNoVideo,
        kScalerLineRateSDi_16x9,
        kScalerLineRateMax = kScalerLineRateSDi_16x9,
        kScalerLineRate1080pA,
        kScalerLineRate1080pB
    }
}
