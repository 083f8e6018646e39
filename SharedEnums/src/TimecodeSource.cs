namespace SharedEnums
{
    /// <summary>
    /// A clip store channel's timecode source. The values are those of eTimecodeSourceType, which
    /// GetTimecodeSource also returns as plain numbers; internal is the fixed start time generator.
    /// </summary>
    public enum TimecodeSource
    {
        #region eAncVitc
        eAncVitc = (int)eTimecodeSourceType.kTCTypeAncillaryVITC,
        #endregion
        #region eVitc
        eVitc = (int)eTimecodeSourceType.kTCTypeVITC,
        #endregion
        #region eLtc
        eLtc = (int)eTimecodeSourceType.kTCTypeLTC,
        #endregion
        #region eAncLtc
        eAncLtc = (int)eTimecodeSourceType.kTCTypeAncillaryLTC,
        #endregion
        #region eTimeOfDay
        eTimeOfDay = (int)eTimecodeSourceType.kTCTypeTimeOfDay,
        #endregion
        #region eInternal
        eInternal = (int)eTimecodeSourceType.kTCTypeStartTime,
        #endregion
    }
}
