/*
 * Numbers pseudo-color modes (0 to 2) and PstBlk status steps (0 to 3) in declaration order.
 */
namespace Devices.CPLClientDotNet
{
    public enum E_PseudoColorMode
    {
        kHueRotate,
        kColorMod,
        kHueMod
    }

    public enum E_PstBlkStatusType
    {
        kPstBlkOff,
        kPstBlkFirstTrans,
        kPstBlkInBlack,
        kPstBlkSecondTrans
    }
}
