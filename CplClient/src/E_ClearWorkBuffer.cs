/*
 * Lists work buffer clear and user default operations, valued 0 to 9.
 */
namespace CplClient
{
    public enum E_ClearWorkBuffer
    {
        kClearWBLow,
        kUserDefaultsToFactoryDefaults = kClearWBLow,
        kUserDefaultsToCurrentWB = 1,
        kClearWBAllLevels,
        kClearWBSrcMemAllLevels,
        kClearWBSrcMem,
        kClearWBME,
        kClearWBKeyer,
        kClearWBHigh,
        kClearWBKeyerSrcMem = kClearWBHigh,
        /// <summary>
        /// The two transform engine values, 8 and 9, lie above High and so fall outside the Low to
        /// High range.
        /// </summary>
        kClearWBTransformEngineTransformsOnly,
        kClearWBTransformEngineAllParameters
    }
}
