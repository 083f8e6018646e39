/*
 * Gives a panel device a settable name and integer workplace, group and module IDs.
 */
namespace Devices
{
    public interface IPanelDevice
    {
        string Name { get; set; }
        int WorkplaceID { get; set; }
        int GroupID { get; set; }
        int ModuleID { get; set; }
    }
}
