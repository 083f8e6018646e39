/*
 * Image entry that adds description, type, content and format to an image-store item with an ID.
 */
using Devices;

namespace MMS_Master.CustomControls
{
    public interface IImageItem : IImageStoreItem, IHasImageID
    {
        string Description { get; set; }
        string Type { get; }
        string Content { get; set; }
        string Format { get; }
    }

}
