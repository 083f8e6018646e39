/*
 * Extends IPanelDevice with a settable widget ID and a level string.
 */
namespace Devices
{
    public interface IWidget : IPanelDevice
    {
        int WidgetID { get; set; }
        string Level { get; set; }
    }
}
