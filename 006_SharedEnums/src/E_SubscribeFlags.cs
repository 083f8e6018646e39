namespace SharedEnums
{
	/// <summary>
	/// The values are 1 to 4 in sequence and Append equals Replace | Immediate, so they are picked
	/// one at a time rather than combined as bits.
	/// </summary>
	public enum E_SubscribeFlags : int
	{
		kCpl2SubscribeImmediate = 0x0001,
		kCpl2SubscribeReplace = 0x0002,
		kCpl2SubscribeAppend = 0x0003,
		kCpl2SubscribeUpdate = 0x0004,
	};

}
