/*
 * Enums for Kayenne stills: the thumbnail view size, the parameter group (crop, position or freeze
 * mode), and E_SSType choosing Preset or Program.
 */
namespace MMS_Master.Pages.ImageStore.Image.KayenneStills
{
    /// <summary>
    /// Kayenne thumbnail View
    /// </summary>
    public enum ThumbnailView
    {
        List,
        Small,
        Medium,
        Large
    }

    public enum E_ParamType
    {
        Crop,
        Position,
        FreezeMode,
        None
    }

    public enum E_SSType
    {
        Preset,
        Program
    }
}
