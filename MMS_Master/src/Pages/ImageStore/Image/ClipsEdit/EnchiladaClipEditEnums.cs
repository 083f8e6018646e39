/*
 * Enums for clip editing: the edit kind (Cut, Build or Join) and which thumbnail is meant. Each
 * enum ends with None as its last, non-zero value.
 */
namespace MMS_Master.Pages.ImageStore.Image.ClipsEdit
{
    /// <summary>
    /// clip type
    /// </summary>
    public enum E_EditType
    {
        Cut,
        Build,
        Join,
        None
    }

    /// <summary>
    /// thumbnail type
    /// </summary>
    public enum E_ThumbnailType
    {
        VideoThumbnail,
        KeyThumbnail,
        AudioThumbnail,
        JoinClip1Thumbnail,
        JoinClip2Thumbnail,
        None
    }

}
