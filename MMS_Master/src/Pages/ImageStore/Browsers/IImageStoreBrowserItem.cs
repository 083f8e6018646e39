namespace MMS_Master.CustomControls
{
    /// <summary>
    /// One image as an image store browser lists it.
    /// </summary>
    public interface IImageStoreBrowserItem
    {
        uint ImageID { get; }
        string Name { get; }
        /// <summary>
        /// "S" still, "M" clip, "MA" clip with an audio file.
        /// </summary>
        string Type { get; }
    }
}
