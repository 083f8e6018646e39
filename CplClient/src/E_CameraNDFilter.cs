/*
 * Camera ND filter choices: none at 0 and CLR at 1, then three more at 2 to 4.
 */
namespace CplClient
{
    public enum E_CameraNDFilter
    {
        kCamNDfilterNone,
        kCamNDfilterCLR,
        kCamNDfilter1_4,
        kCamNDfilter1_16,
        kCamNDfilter1_64
    }
}
