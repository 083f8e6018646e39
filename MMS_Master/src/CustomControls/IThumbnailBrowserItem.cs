/*
 * Thumbnail browser entry: name, path, an untyped thumbnail object and clip length text.
 */
namespace MMS_Master.CustomControls
{
    public interface IThumbnailBrowserItem
    {
        string Name { get; }
        string Path { get; }
        object ThumbnailObject { get; }
        string ClipLength { get; }
    }
}
