/*
 * Register actions: get, put, clear, and clear a whole sequence.
 */
namespace MMS_Master.Pages.EMEMTimeline
{
    public enum RegisterOperation
    {
        Get,
        Put,
        Clear,
        ClearSequence
    }
}
