/*
 * Timeline zoom direction: in or out, with kNone meaning no zoom.
 */
namespace MMS_Master.Pages.EMEMTimeline
{
    public enum E_ZoomType
    {
        kNone,
        kZoomIn,
        kZoomOut
    }
}
