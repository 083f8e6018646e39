/*
 * Keyer selection between a preset pattern and two kinds of mask.
 */
namespace MMS_Master.Pages.CopySwap
{
    public enum KeyerOption
    {
        PresetPattern, //0
        InhibitMask,   //1
        ForceMask      //2
    }
}
