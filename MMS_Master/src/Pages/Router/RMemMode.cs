namespace MMS_Master.Pages.Router
{
    /// <summary>
    /// IORouter memory mode enums
    /// </summary>
    public enum RMemMode
    {
        /// <summary>
        /// default(RMemMode) is AutoRecall (0), not None. None must be assigned explicitly.
        /// </summary>
        None = -1, //used for default
        AutoRecall,
        Learn
    }
 }
