/*
 * Scaler formats run 0 to 4; the Min and Max aliases bound that range, and Default is sync scale
 * at 0.
 */
namespace CplClient
{
    public enum E_ScalerFormat
    {
        kScalerFormatSyncScale = 0,
        kScalerFormatLetter,
        kScalerFormatPillar,
        kScalerFormatHCenterCut,
        kScalerFormatVCenterCut,
        kScalerFormatMin = kScalerFormatSyncScale,
        kScalerFormatMax = kScalerFormatVCenterCut,
        kScalerFormatDefault = kScalerFormatSyncScale
    }
}
