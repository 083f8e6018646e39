/*
 * Still modes run 0 to 2, frame equals max at 2, and kStillModeTypeAll is 3.
 */
namespace CplClient
{
    public enum E_StillModeType
    {
        kStillModeTypeNone = 0,
        kStillModeTypeField = 1,
        kStillModeTypeMax = 2,
        kStillModeTypeFrame = kStillModeTypeMax,
        kStillModeTypeAll = 3

    }
}
