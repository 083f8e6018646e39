namespace MMS_Master.Pages.iDPM.FilmLook
{
    /// <summary>
    /// Film look enum for interlace key button
    /// </summary>
    public enum InterKey
    {
        /// <summary>Backend video controls</summary>
        Video,
        /// <summary>Key controls</summary>
        Key, 
        /// <summary>Resizer key controls</summary>
        ResizerKey
    }

    /// <summary>
    /// Film look enum for interlace frame button
    /// </summary>
    public enum InterFr
    {
        /// <summary>Adapter mode</summary>
        Adapter, 
        /// <summary>Frame mode</summary>
        Frame,
        /// <summary>Field mode</summary>
        Field,
        /// <summary>Used for reset messages</summary>
        None
    }
}
