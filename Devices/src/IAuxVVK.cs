/*
 * Contract for an aux bus device that adds a name, a DID, a bus name and both RGB and YUV color
 * correction to IStatefulDevice.
 */
using SharedEnums;

namespace Devices
{
	public interface IAuxVVK : IStatefulDevice
	{
        string Name { get ; set; }
        E_DID DID { get ; set; }
        AuxBus.AuxVVK.AuxBusName AuxBusName { get ; set; }
        IColorCorrector RGBCorrection { get ; set; }
		VideoProcessor.VPProcAmp YUVCorrection { get; set; }
	}
}
