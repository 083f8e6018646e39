/*
 * Defines a two-value enum that tells a near source from a far source.
 */
namespace MMS_Master.Pages.eDPM.SourceOps
{
    public enum SourceType
    {
        Near,
        Far
    }
}
