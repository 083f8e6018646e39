/*
 * Four cut kinds: Off and On, then fast and slow cuts. KeyCut passes one of them to a keyer.
 */
namespace Devices
{
	public enum CutType
	{
		Off,
		On,
		KP_CUT_TYPE_FAST_CUT,
		KP_CUT_TYPE_SLOW_CUT
    }
}
