/*
 * Suite IDs with overlapping aliases: suite 1, low, default and logical are all 0.
 */
namespace Devices.CPLClientDotNet
{
    public enum SuiteIDType
    {
        kSuite1 = 0,
        kSuiteLow = 0,
        kSuiteDefault = 0,
        kSuite2,
        kSuiteHigh = 1,
        /// <summary>
        /// kSuiteAll follows kSuiteHigh as 2, the same value as kSuitePhysical; kSuiteMax is 4,
        /// equal to kSuiteResourceNone.
        /// </summary>
        kSuiteAll,
        kSuiteMin = 0,
        kSuiteMax = 4,
        kSuiteNone = 3,
        kSuiteIDLogical = 0,
        kSuitePhysical = 2,
        kSuiteResourceNone = 4
    };
}
