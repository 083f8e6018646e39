/*
 * Separates a wipe pattern from a mix pattern.
 */
namespace MMS_Master.Pages
{
    public enum E_WipePatternType
    {
        WipePattern,
        MixPattern
    }
}
