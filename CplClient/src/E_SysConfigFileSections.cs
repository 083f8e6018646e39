/*
 * System config sections are single-bit flags from 0x1 through 0x800; OR them to select several,
 * as kOutputs | kTally gives 0x84.
 */
namespace CplClient
{
    public enum E_SysConfigFileSections
    {
        kSourceDefine = 0x00000001,
        kMatchDefSetDef = 0x00000002,
        kOutputs = 0x00000004,
        kAuxPanelIP = 0x00000008,
        kPortsAndDevices = 0x00000010,
        kAuxButtonMapping = 0x00000020,
        kAuxPanelDelegation = 0x00000040,
        kTally = 0x00000080,
        kSysConfigRouter = 0x00000100,
        kVideoSettings = 0x00000200,
        kClipStore = 0x00000400,
        kResourceAcquire = 0x00000800,
    }
}
