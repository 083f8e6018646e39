/*
 * Numbers the cut, fill and second video buses 0 to 2; kBusIDTypeAll takes 3, the count of those
 * buses.
 */
namespace SharedEnums
{
    public enum BusIDType
    {
        #region kCutBus
        kCutBus = 0x0,
        #endregion
        #region kFillBus
        kFillBus = 0x1,
        #endregion
        #region kSecondVideoBus
        kSecondVideoBus = 0x2,
        #endregion
        #region kBusIDTypeAll
        kBusIDTypeAll = 0x3,
        #endregion
    }
}
