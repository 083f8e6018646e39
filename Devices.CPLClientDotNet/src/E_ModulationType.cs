/*
 * kModulationOff is 0, then kModulationVert is 1, kModulationHorz is 2 and KModulationBoth is 3.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_ModulationType
	{
		kModulationOff,
		kModulationVert,
		kModulationHorz,
		KModulationBoth
	}
}
