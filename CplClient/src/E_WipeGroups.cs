/*
 * Wipe groups are numbered 0 to 4 in declaration order.
 */
namespace CplClient
{
    public enum E_WipeGroups
    {
        WipeGrpAspectOrRotate = 0,
        WipeGrpPos,
        WipeGrpMod,
        WipeGrpSplits,
        WipeGrpPatMix,
    }
}
