/*
 * Despite the name, members 1 to 0x23 are consecutive codes, not bits: Append, 3, equals Immediate
 * OR Replace, so ORing codes together makes them collide.
 */
namespace SharedEnums
{
	public enum E_SubscribeFlags : int
	{
		kCpl2SubscribeImmediate = 0x0001,
		kCpl2SubscribeReplace = 0x0002,
		kCpl2SubscribeAppend = 0x0003,
		kCpl2SubscribeUpdate = 0x0004,
		AckState = 0x0005,
		All = 0x0006,
		ALL_ACTIVE = 0x0007,
		Continuous = 0x0008,
		CONTINUOUS_AUTO_UPDATE = 0x0009,
		CPLSUB_SYSTEM_CHANGE = 0x000A,
		E_SubscribeFlags_AutoBatch = 0x000B,
		E_SubscribeFlags_AutoNotify = 0x000C,
		eHost = 0x000D,
		Filter_None = 0x000E,
		FIRST_REQD_REST_EXCEPT = 0x000F,
		FORCED_PALETTE_EXCLUDED = 0x0010,
		ImmediateUpdate = 0x0011,
		Initial = 0x0012,
		kSubForceUpdates = 0x0013,
		kSubNotify = 0x0014,
		kSubWaitFirstReq = 0x0015,
		LATCH_UNLINKED = 0x0016,
		NEVER_TIMEOUT = 0x0017,
		Notify = 0x0018,
		PSF_SUBSCRIBED_TO = 0x0019,
		ReadWrite = 0x001A,
		SINGLE_SHOT = 0x001B,
		StaticList = 0x001C,
		Subscribe = 0x001D,
		SUBSCRIBE_ALL = 0x001E,
		SubscribeAndRegisterAndGet = 0x001F,
		SubscribeFlag_Global = 0x0020,
		SubscribeFlags_Refresh = 0x0021,
		SubscribeFlags_Status = 0x0022,
		UPDATE_MANUAL = 0x0023,
		/// <summary>
		/// eSub_GetOnce, 0x100, sits above every other code, so ORing it onto one of them keeps
		/// both recoverable.
		/// </summary>
		eSub_GetOnce = 0x0100,
	};

}
