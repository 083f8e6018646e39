/*
 * Image store browser views: cache, image store, file and image folders, and clip store.
 */
namespace MMS_Master.Pages.ImageStore
{
    public enum BrowserView
    {
        Cache,
        ImageStore,
        FileFolder,
        ImageFolder,
        ClipStore
    }
}
