namespace SharedEnums
{
    /// <summary>
    /// Available 3ME PreviewC output configurations (renamed with/without From 
    /// Graphics/Cleen prefix
    /// </summary>
    public enum ePvwCselection
    {
        /// <summary>
        /// Explicit values keep stored selections stable.
        /// </summary>
        kPreviewC = 0,

        kCleenFeedPrimary = 1,

        kCleenFeedSecondary = 2

    }
}
