/*
 * Cube conversion control codes 0 to 4 in order, plus PARAM_CUBE_IMPORT_BROWSING at 5; every value
 * is distinct.
 */
namespace SharedEnums
{
    public enum eCubeConvertControl
    {
        kCubeConvertIdle = 0,
        kCubeConvertTransfer = 1,
        kCubeConvertStart = 2,
        kCubeConvertInProgress = 3,
        kCubeConvertCancel = 4,
        PARAM_CUBE_IMPORT_BROWSING = 5,
    }
}
