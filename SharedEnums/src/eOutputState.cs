/*
 * Nine distinct output states numbered 0 to 8 in declaration order.
 */
namespace SharedEnums
{
	public enum eOutputState
	{
		kDisplaying = 0,
		kMonitoring,
		kArchiving,
		kPaired,
		kMarried,
		Connected,
		EE,
		Output,
		Unconnected,
	}
}
