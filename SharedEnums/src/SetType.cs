namespace SharedEnums
{
    /// <summary>
    /// List numbers a list subscription passes with its E_LID and E_DID. Lists that share one E_LID and
    /// DID (the three destination-plus-name lists on the router DID) are told apart only by this
    /// number, so each of those has its own value. Physical source sets are counted up from the
    /// frame's input sources (+ 0 sources, + 1 DVEs), the list numbers 1 and 2 the HDR lists are
    /// read under.
    /// </summary>
    public enum SetType
    {
        #region kGlobal
        kGlobal = 0x0,
        #endregion
        #region kFrameInputSource
        kFrameInputSource = 0x1,
        #endregion
        #region kCompetitorOutputBus
        kCompetitorOutputBus = 0x2,
        #endregion
        #region kUserNamedLocalBusAll
        kUserNamedLocalBusAll = 0x3,
        #endregion
        #region kCompetitorSuiteID
        kCompetitorSuiteID = 0x4,
        #endregion
        #region kCompetitorSuiteID2
        kCompetitorSuiteID2 = 0x5,
        #endregion
        #region kCompetitorSuiteID3
        kCompetitorSuiteID3 = 0x6,
        #endregion
        #region kPhysicalSourceSetStart
        kPhysicalSourceSetStart = kFrameInputSource,
        #endregion
    }
}
