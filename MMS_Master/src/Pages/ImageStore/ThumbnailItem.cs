namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// Thumbnail and length of one clip shown on a play-back thumbnail control (loaded, join and
    /// build clips). An empty item clears the control.
    /// </summary>
    public class ThumbnailItem
    {
        public object thumbnail;
        public string clipLength = string.Empty;
    }
}
