/*
 * Nine go-to choices, implicitly numbered 0 through 8 in declaration order.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_KfGoToKfType
	{
		kKfGoToKfAbs,
		kKfGoToKfRel,
		kKfGoToTimeAbs,
		kKfGoToTimeRel,
		kKfGoToStartTimeline,
		kKfGoToEndTimeline,
		kKfGoToFirstKf,
		kKfGoToLastKf,
		kKfGoToNearest
	}
}
