namespace MMS_Master.Pages.ImageStore.Image.EnchiladaStills
{
    /// <summary>
    /// param type for multi clip control
    /// </summary>
    public enum E_ParamType
    {
        /// <summary>
        /// Crop is 0 here but 1 in ImageStoreParameterGroup, so casting between the two shifts by
        /// one.
        /// </summary>
        Crop,
        Position,
        FreezeMode,
        None
    }

}
