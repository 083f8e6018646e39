namespace SharedEnums
{
    /// <summary>
    /// List item requests a client sends. The values are the E_ListItemStatusStates the frame reports
    /// for the same change.
    /// </summary>
    public enum eListItemStatus
    {
        #region LIST_ITEM_ADD
        LIST_ITEM_ADD = (int)E_ListItemStatusStates.NewItem,
        #endregion
        #region LIST_ITEM_MOD_REQUEST
        LIST_ITEM_MOD_REQUEST = (int)E_ListItemStatusStates.ModifiedItem,
        #endregion
        #region LIST_ITEM_DELETE
        LIST_ITEM_DELETE = (int)E_ListItemStatusStates.DeletedItem,
        #endregion
    }
}
