namespace MMS_Master.Pages.Shared
{
    /// <summary>
    /// bus type
    /// </summary>
    public enum BusType
    {
        /// <summary>
        /// Keyer is 0, Background 1, Partition 2. Declaration order sets these values.
        /// </summary>
        Keyer,
        Background,
        Partition
    }
}
