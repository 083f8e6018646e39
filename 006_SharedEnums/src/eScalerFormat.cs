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
    kScalerFormatDefault		= kScalerFormatSyncScale
  }
}
