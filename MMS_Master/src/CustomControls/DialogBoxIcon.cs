namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Enumeration of images used for different icons
    /// </summary>
    public enum DialogBoxIcon
    {
        /// <summary>
        /// None is 0, so an unset icon value falls back to None.
        /// </summary>
        None,
        Caution,
        Error,
        Confirmation,
        Info,
        Warning
    }
}
