/*
 * Numbers record modes and states; E_RecordState and E_RecordStatus share values 0 to 3, and
 * kRecModeAll (4) is one past kRecModeMax.
 */
namespace Devices.CPLClientDotNet
{
    public enum E_RecordMode
    {
        kRecModeNone,
        kRecModeAVCI,
        kRecModeDVCProHD,
        kRecModeDVCPro50,
        kRecModeMax = kRecModeDVCPro50,
        kRecModeAll
    }

    public enum E_RecordState
    {
        kIdle,
        kRestore,
        kLoop,
        kCapturing
    }

    public enum E_RecordStatus
    {
        kIdle,
        kRestore,
        kSSLoop,
        kCapturing
    }
}
