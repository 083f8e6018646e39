/*
 * Read-only metadata for one image: its ID, description, type, length, format, content, whether it
 * has audio, and its frame rate.
 */
namespace MMS_Master.CustomControls
{
    public interface IMetaDataExtractor
    {
        uint ImageID { get; }
        string Description { get; }
        string Type { get; }
        string Length { get; }
        string Format { get; }
        string Content { get; }//path
        bool HasAudio { get; }
        float FrameRate { get; }
    }
}
