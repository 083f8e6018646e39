/*
 * Two auto transition settings; Off is 0 and On is 1. KeyAuto passes one of them to a keyer.
 */
namespace Devices
{
	public enum AutoTransType
	{
		Off,
		On
    }
}
