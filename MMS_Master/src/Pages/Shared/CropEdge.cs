namespace MMS_Master.Pages.Shared
{
    /// <summary>
    /// crop edge
    /// </summary>
    public enum CropEdge
    {
        /// <summary>
        /// Values are implicit: Left 0, Right 1, Bottom 2, Top 3. Reordering members changes these
        /// numbers.
        /// </summary>
        Left,
        Right,
        Bottom,
        Top
    }
}
