/*
 * Two tabs for register ops: operations and names.
 */
namespace MMS_Master.Pages.EMEMTimeline
{
    public enum RegisterOpsTab
    {
        Operations,
        Names
    }
}
