namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Enumeration to determine command using by the Utility Control
    /// </summary>
    public enum E_UtilityControlEvent
    {
        /// <summary>
        /// Values follow order: Copy 0 through MultiSelect 5; inserting a member shifts every later
        /// value.
        /// </summary>
        Copy, Paste, Delete, CreateFolder, Rename, MultiSelect
    }
}
