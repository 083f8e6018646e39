/*
 * Numbers four cancel or clear actions as the consecutive codes 1 to 4, not as bits.
 */
namespace SharedEnums
{
	public enum E_UnsubscribeFlags : int
	{
		kCpl2CancelService = 0x0001,
		kCpl2CancelSubscription = 0x0002,
		kCpl2ClearSubscriptions = 0x0003,
		kCpl2ClearAllSubscriptions = 0x0004,
	};

}
