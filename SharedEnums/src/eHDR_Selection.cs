/// <summary>
/// eHDR_Selection
/// </summary>
namespace SharedEnums
{
    public enum eHDR_Selection
    {
        kHDRMode = 0,

        kHDRColorSpace = 1,

        kHDRBitDepth = 2,

        kHDRLutSelection = 3,

        kHDRDoConversion = 4,

        /// <summary>
        /// Equals the number of selections before it, 0 through 4.
        /// </summary>
        kHDRSelectionAll = 5,

        /// <summary>
        /// Same value as kHDRMode, 0.
        /// </summary>
        kHDRSelectionFirst = kHDRMode
    }
}
