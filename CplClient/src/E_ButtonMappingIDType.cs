/*
 * Button mapping IDs run from 0 (ME1, also Low) to 5 (aux panel, also High), and All is 6.
 */
namespace CplClient
{
    public enum E_ButtonMappingIDType
    {
        kButtonMapLow,
        kButtonMapME1 = kButtonMapLow,
        kButtonMapME2,
        kButtonMapME3,
        kButtonMapPgmPst,
        kButtonMapME50,
        kButtonMapAuxPanel,
        kButtonMapHigh = kButtonMapAuxPanel,
        kButtonMapAll
    }
}
