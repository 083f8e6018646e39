namespace K_FrameUpdate
{
    /// <summary>
    /// State of the Updater as the user interface sees it. The installer's views name the same
    /// states otherwise; those names are aliases of the same values.
    /// </summary>
    public enum UpdateState
    {
        Unprepared,
        Confirm,
        Updating,
        Success,
        Failure,

        ELIGIBILITY_CHECK = Unprepared,
        CAN_UPDATE = Confirm,
        IN_PROGRESS = Updating,
        InProgress = Updating
    }
}
