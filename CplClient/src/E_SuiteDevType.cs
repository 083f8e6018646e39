/*
 * Suite device types are numbered from 0, with -1 for unknown; inserting a member renumbers all
 * later ones.
 */
namespace CplClient
{
    public enum E_SuiteDevType
    {
        SDTUnknown = -1,
        SDTME = 0,
        SDTSSInput,
        SDTSSOutput,
        SDTGPIOutput,
        SDTRouter,
        SDTRouterSource,
        SDTDVE,
        SDTAux,
        SDTProtocol,
        SDTPBus2,           // PBus/A2B
        SDTBkgdGen,
        SDTTransformEngine,
        SDTChromaKey,
        /// <summary>
        /// Machine-control types run from SDTMachineCtrlDVE at 13 to SDTMachineCtrlUndefined at 19.
        /// </summary>
        SDTMachineCtrlDVE,
        SDTMachineCtrlVTR,
        SDTMachineCtrlDDR,
        SDTMachineCtrlCharGen,
        SDTMachineCtrlProfile,
        SDTMachineCtrlStillStore,
        SDTMachineCtrlUndefined,
        SDTSSChannelPair
    }
}
