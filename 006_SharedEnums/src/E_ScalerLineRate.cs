namespace SharedEnums
{
	/// <summary>
	/// Several names share numbers; Min, Default and 720p are all 0.
	/// </summary>
	public enum E_ScalerLineRate : int
	{
		kScalerLineRateMin = 0,
		kScalerLineRateDefault = 0,
		kScalerLineRate720p = 0,

		kScalerLineRate1080i = 1,
		kScalerLineRateSDi = 2,
		kScalerLineRateNoVideo = 3,
		/// <summary>
		/// Max is 4, shared with SDi_16x9, yet the rates after it go up to 11, so a range check
		/// against Max alone rejects them.
		/// </summary>
		kScalerLineRateMax = 4,
		kScalerLineRateSDi_16x9 = 4,
		kScalerLineRate1080pA = 5,
		kScalerLineRate1080pB = 6,
		kScalerLineRate1080sF = 7,
		kScalerLineRate1080p = 8,
		kScalerLineRate4KSDQS = 9,
		kScalerLineRate4K2SI = 10,
		kScalerLineRate2160p = 11,
	};
}
