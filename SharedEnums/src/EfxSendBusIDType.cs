/*
 * Indexes send buses 1 to 8 as 0 to 7, with 8 meaning all buses.
 */
namespace SharedEnums
{
	public enum EfxSendBusIDType : int
	{
		kEfxSendBus1 = 0,
		kEfxSendBus2 = 1,
		kEfxSendBus3 = 2,
		kEfxSendBus4 = 3,
		kEfxSendBus5 = 4,
		kEfxSendBus6 = 5,
		kEfxSendBus7 = 6,
		kEfxSendBus8 = 7,
		kEfxSendBusAll = 8,
	};
}
