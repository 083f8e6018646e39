/*
 * Lists aspect conversion types; Stretch shares value 4 with Max, so All comes out as 5.
 */
namespace CplClient
{
    public enum E_AspectConversionType
    {
        kAspectConversionNone,
        kAspectConversionBar,
        kAspectConversionCrop,
        kAspectConversionHalfBar,
        kAspectConversionMax,
        kAspectConversionStretch = kAspectConversionMax,
        kAspectConversionAll
    }
}
