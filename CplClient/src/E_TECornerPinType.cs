/*
 * Corner pin source is 0, target is 1, and both is 2.
 */
namespace CplClient
{
    public enum E_TECornerPinType
    {
        kTECPSource = 0,
        kTECPTarget,
        kTECPAll
    }
}
