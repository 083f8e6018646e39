/*
 * Key types 0 to 2 form the First..Last range, with 0 as the default. Key at 3 and Video at 4 lie
 * outside it.
 */
namespace SharedEnums
{
    public enum eSourceKeyType : int {
        kSourceNone = 0,
        kSourceChroma,
        kSourceLum,

        kSourceFirstKeyType = kSourceNone,
        kSourceLastKeyType = kSourceLum,
        kSourceDefaultKeyType = kSourceFirstKeyType,
        Key = 3,
        Video = 4,
    }
}
