/*
 * Clip entry that is an image-store item with an ID and a settable name.
 */
using Devices;
namespace MMS_Master.CustomControls
{
    public interface IClipItem : IImageStoreItem, IHasImageID
    {
        string Name { get; set; }

    }
}
