/*
 * Enumerates scaler formats: five core formats from 0 to 4, explicit extra values 5 to 9, and
 * aliases.
 */
namespace SharedEnums
{
  /// <summary>
  /// Min and Default alias SyncScale; Max is VCenterCut.
  /// </summary>
  public enum eScalerFormat
  {
    kScalerFormatSyncScale		= 0,
    kScalerFormatLetter,
    kScalerFormatPillar,
    kScalerFormatHCenterCut,
    kScalerFormatVCenterCut,
    kScalerFormatMin			= kScalerFormatSyncScale,
    kScalerFormatMax			= kScalerFormatVCenterCut,
    kScalerFormatDefault		= kScalerFormatSyncScale,
    /// <summary>
    /// Center through SCALER_CROPPED_LEFT_RIGHT take 5 to 9, past Max at 4, so a Min-to-Max check
    /// excludes them.
    /// </summary>
    Center = 5,
    Crop = 6,
    Scaled = 7,
    SCALER_ANAMORPHIC = 8,
    SCALER_CROPPED_LEFT_RIGHT = 9,
    /// <summary>
    /// LetterBox and SCALER_LETTERBOX both equal 1, as kScalerFormatLetter does.
    /// </summary>
    LetterBox = kScalerFormatLetter,
    SCALER_LETTERBOX = kScalerFormatLetter,
    SCALER_PILLARBOX = kScalerFormatPillar,
  }
}
