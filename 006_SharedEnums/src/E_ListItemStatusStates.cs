namespace SharedEnums
{
    /// <summary>
    /// Positional values; ClearList is 0 and the default.
    /// </summary>
    public enum E_ListItemStatusStates
    {
        ClearList,
        NewItem,
        ModifiedItem,
        DeletedItem,
        Complete,
        RecievingListData,
    }
}
