namespace SharedEnums
{
	/// <summary>
	/// Force and Inhibit alias masks 1 and 2 (0 and 1); All is 2.
	/// </summary>
	public enum MaskIDType : int
	{
		kMask1 = 0,
		kMaskForce =  kMask1,
		kMask2,
		kMaskInhibit = kMask2,

		//API_BreakForCPL - for cpl compatibility
		kMaskAll,
	};
}
