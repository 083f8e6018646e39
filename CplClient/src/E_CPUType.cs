/*
 * Names seven CPU types valued 0 to 6, plus CpuAll at 7.
 */
namespace CplClient
{
    public enum E_CPUType
    {
        FrameCpu,
        CommsCpu,
        RTPanelCpu,
        MenuCpu,
        AuxPanelCpu,
        StillStoreCpu,
        RemAuxPanelCpu,
        CpuAll
    }
}
