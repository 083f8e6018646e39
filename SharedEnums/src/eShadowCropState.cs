/*
 * Three shadow crop states with fixed values 0, 1 and 2.
 */
namespace SharedEnums
{
    public enum eShadowCropState : int
    {
        kShadCropTrackCrop = 0,
        kShadCropTrackAddSoftOnly = 1,
        kShadCropIndependent = 2,
    }
}
