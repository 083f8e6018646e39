/*
 * Record modes run 0 to 3, and kRecModeMax and kRecModeDVCPro50 share 3.
 */
namespace CplClient
{
    public enum E_RecordMode
    {
        kRecModeNone = 0,
        kRecModeAVCI = 1,
        kRecModeDVCProHD = 2,
        kRecModeMax = 3,
        kRecModeDVCPro50 = 3,
        kRecModeAll = 4
    }
}
