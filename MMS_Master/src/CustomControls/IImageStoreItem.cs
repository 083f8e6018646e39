/*
 * Common image-store item: path, length as text, settable extension, audio flag and frame rate,
 * plus an image ID.
 */
using Devices;
namespace MMS_Master.CustomControls
{
    public interface IImageStoreItem : IHasImageID
    {
        string Path { get; }
        string Length { get; }
        string Extension { get; set; }
        bool HasAudio { get; }
        float FrameRate { get; }

    }
}
