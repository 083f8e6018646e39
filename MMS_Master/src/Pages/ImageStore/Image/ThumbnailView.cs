namespace MMS_Master.Pages.ImageStore.Image
{
    /// <summary>
    /// Thumbnail View
    /// </summary>
    public enum ThumbnailView
    {
        /// <summary>
        /// Values run from List (0) to Large (3). The copies of ThumbnailView in other namespaces
        /// are distinct types.
        /// </summary>
        List,
        Small,
        Medium,
        Large
    }
}
