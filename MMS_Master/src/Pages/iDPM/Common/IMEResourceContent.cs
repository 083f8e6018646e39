using UIShared.ContentManager;

namespace MMS_Master.Pages.Shared
{
    /// <summary>
    /// The ME resource panel of a DPM page (the grid of keyers, backgrounds or channels) that a
    /// tab manager shows for the selected tab.
    /// </summary>
    public interface IMEResourceContent : IUIContent
    {
    }
}
