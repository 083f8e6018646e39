/*
 * Unicast is 0, multicast is 1 and hybrid is 2.
 */
namespace SharedEnums
{
	public enum ePtpMode
	{
		kPtpUnicast,
		kPtpMulticast,
		kPtpHybrid,
	};
}
