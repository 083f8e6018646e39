namespace MMS_Master.Pages.ImageStore.Image
{
    /// <summary>
    /// image store area
    /// </summary>
    public enum ImageStoreArea
    {
        EnchiladaStills,
        /// <summary>
        /// Value 1 has no member. EnchiladaStills is 0, so ClipRecord is 3, ClipEdit 4 and None 5.
        /// </summary>
        Clips = 2,
        ClipRecord,
        ClipEdit,
        None,
    }

}
