namespace SharedEnums {
    /// <summary>
    /// Two preferences, 0 and 1.
    /// </summary>
    public enum eSuitePref : int {
        kSuitePref = 0,
        kSuitePrefImageStore
    }
}
