/*
 * Three tally states: off (0), in black (1) and on (2).
 */
namespace Devices.CPLClientDotNet
{
	public enum E_METransTallyType
	{
		kMETransTallyOff,
		kMETransTallyInBlack,
		kMETransTallyOn
	}
}
