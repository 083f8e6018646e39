namespace SharedEnums
{
    /// <summary>
    /// List events of the suite physical resource lists. Callers cast them to E_ListItemStatusStates,
    /// so each has the value of that event there.
    /// </summary>
    public enum E_SuitePhysListItemStatusStates
    {
        #region ePHYS_EVENT_CLEAR_LIST
        ePHYS_EVENT_CLEAR_LIST = (int)E_ListItemStatusStates.ClearList,
        #endregion
        #region ePHYS_EVENT_NEW_ITEM
        ePHYS_EVENT_NEW_ITEM = (int)E_ListItemStatusStates.NewItem,
        #endregion
        #region ePHYS_EVENT_ITEM_MODIFIED
        ePHYS_EVENT_ITEM_MODIFIED = (int)E_ListItemStatusStates.ModifiedItem,
        #endregion
        #region ePHYS_EVENT_ITEM_DELETED
        ePHYS_EVENT_ITEM_DELETED = (int)E_ListItemStatusStates.DeletedItem,
        #endregion
        #region ePHYS_EVENT_LIST_COMPLETE
        ePHYS_EVENT_LIST_COMPLETE = (int)E_ListItemStatusStates.Complete,
        #endregion
    }
}
