/*
 * Reference formats run 0 to 5, with -1 undefined; REF_DEFAULT is REF_720 at 2, and REF_1080
 * aliases REF_1080i at 3.
 */
namespace CplClient
{
    public enum E_RefType
    {
        REF_Undefined = -1,
        REF_525 = 0,
        REF_FIRST = REF_525,
        REF_625,
        REF_720,
        REF_DEFAULT = REF_720,
        REF_1080i,
        REF_1080 = REF_1080i,
        REF_1080p,
        REF_1080sF,
        REF_LAST = REF_1080sF
    }
}
