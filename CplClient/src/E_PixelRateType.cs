namespace CplClient
{
    public enum E_PixelRateType
    {
        kHDPixelRateFirst = 0,          // for internal use
        kHDPixelRateDefault = kHDPixelRateFirst,
        /// <summary>
        /// kHDPixelRate7417MHz shares 0 with First and Default, so it is the default rate.
        /// </summary>
        kHDPixelRate7417MHz = kHDPixelRateFirst,    // Used for ACES
        kHDPixelRateLast = 1,           // for internal use
        kHDPixelRate7425MHz = kHDPixelRateLast
    }
}
