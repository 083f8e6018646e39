/*
 * Several role names share each number: 0 for fill roles, 1 for border or secondary roles, 2 for
 * borderline.
 */
namespace Devices.CPLClientDotNet
{
    public enum MatteIDType
    { 
        kMatteFill = 0,
        kMatteBkgdFill = 0,
        kMattePrimaryTransition = 0,
        kMatte1 = 0,
        kMattePresetPatternBorder = 1,
        kMatteBkgdBorder = 1,
        kMatteSecondaryTransition = 1,
        kMatte2 = 1,        
        kMatteBorderline = 2,
        kMatte3 = 2,
        /// <summary>
        /// kMatteAll follows kMatte3 and so equals 3.
        /// </summary>
        kMatteAll        
    }
}
