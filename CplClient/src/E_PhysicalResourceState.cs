/*
 * Board states run in declaration order from kBoardIsUnknown at 0 to kBoardIsImageStore at 11.
 */
namespace CplClient
{
    public enum E_PhysicalResourceState
    {
        kBoardIsUnknown = 0,
        kBoardNotPresent,
        kBoardNotLicensed,
        kBoardIsController,
        kBoardIsME,
        kBoardIsIOX,
        kBoardIsEDPM,
        kBoardIsInput,
        kBoardIsOutput,
        kBoardIsModular,
        kBoardIsMultiviewer,
        kBoardIsImageStore,
    }
}
