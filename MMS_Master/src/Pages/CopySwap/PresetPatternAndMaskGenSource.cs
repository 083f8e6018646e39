/*
 * Sources for the preset pattern and mask generator. None is pinned to zero, so the others count
 * upward from one, which makes KeyerWipe2 equal to 9.
 */
namespace MMS_Master.Pages.CopySwap
{
    public enum PresetPatternAndMaskGenSource
    {
        kPPMGSourceNone = 0,
        kPPMGSourcePrimary1,
        kPPMGSourcePrimary2,
        kPPMGSourceKeyerWipe,
        kPPMGSourceKeyerBox,
        kPPMGSourceUtility1,
        kPPMGSourceUtility2,
        kPPMGSourceSecondary1,
        kPPMGSourceSecondary2,
        kPPMGSourceKeyerWipe2
    }
}
