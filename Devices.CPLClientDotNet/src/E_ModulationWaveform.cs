/*
 * Four waveforms are valued 0 to 3, plus kWaveformAll at 4.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_ModulationWaveform
	{
		kWaveformSawtooth,
		kWaveformTriangle,
		kWaveformSquare,
		kWaveformSine,
		kWaveformAll
	}
}
