/*
 * Numbers reference formats and still-store output modes. REF_Undefined is -1, so REF_525 through
 * REF_1080sF take 0 to 5, REF_DEFAULT is REF_720 (2) and REF_1080 aliases REF_1080i (3).
 */
namespace Devices.CPLClientDotNet
{
    public enum E_RefType
    {
        REF_FIRST = E_RefType.REF_525,
        REF_DEFAULT = E_RefType.REF_720,
        REF_LAST = E_RefType.REF_1080sF,
        REF_1080 = E_RefType.REF_1080i,

        REF_Undefined = -1,      
        REF_525,
        REF_625,
        REF_720,
        REF_1080i,
        REF_1080p,
        REF_1080sF,
    }

    public enum E_SSOutputMode
    {
        kShowProgressive,
        kShowFieldOne,
        kShowFieldTwo,
        kShowFrame
    }
}
