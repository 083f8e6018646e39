namespace SharedEnums
{
	/// <summary>
	/// Custom and Direct take negative values; Bypass is zero.
	/// </summary>
	public enum eScalerModeID
	{
		kCustom = -2,
		kDirect = -1,
		kScalerBypass = 0,
		kScalerMatchDefDirect,
		kScalerSetDefDirect,
		kScalerMatchSync,
		kScalerGearBoxing,
		kScalerMatchDefInsert,
		kScalerModeInvalid = -1
	}
}
