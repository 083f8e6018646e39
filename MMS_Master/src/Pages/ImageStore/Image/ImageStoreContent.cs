using UIShared.ContentManager;

namespace MMS_Master.Pages.ImageStore.Image
{
    /// <summary>
    /// A viewer the image store base page shows for a tab (area); its ViewModel is the area's view
    /// model.
    /// </summary>
    public interface IImageStoreViewerContent : IUIContent
    {
    }

    /// <summary>
    /// A controller the image store base page shows for a tab (area); its ViewModel is the area's
    /// view model.
    /// </summary>
    public interface IImageStoreControllerContent : IUIContent
    {
    }
}
