/*
 * Shadow crop modes start at 1, so separate crop is 2.
 */
namespace CplClient
{
    public enum E_TEShadowCrop
    {
        kTEShadowCropFollowImage = 1,
        kTEShadowSeparateCrop
    }
}
