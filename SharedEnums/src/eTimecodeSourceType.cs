namespace SharedEnums
{
    /// <summary>
    ///  Determines the source type of a timecode client object.
    /// </summary>
    public enum eTimecodeSourceType
    {
        kTCTypeNone = 0,
        kTCTypeAncillaryVITC = 1,
        kTCTypeVITC = 2,
        kTCTypeLTC = 3,
        kTCTypeAncillaryLTC = 4,
        kTCTypeTimeOfDay = 5,
        kTCTypeStartTime = 6,

        /// <summary>
        /// kTCTypeAll sits one past kTCTypeMax, so a loop up to kTCTypeMax covers every real source
        /// and never reaches All.
        /// </summary>
        kTCTypeAll = 7,
        kTCTypeMax = kTCTypeStartTime
    };
}
