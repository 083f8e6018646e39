namespace SharedEnums
{
	/// <summary>
	/// GPI n is n - 1, so GPI1 is 0 and GPI40 is 39.
	/// </summary>
	public enum GPINumberType : int
	{
		kGPI1,
		kGPI2, 
		kGPI3, 
		kGPI4, 
		kGPI5, 
		kGPI6, 
		kGPI7, 
		kGPI8, 
		kGPI9,
		kGPI10,
		kGPI11,
		kGPI12,
		kGPI13,
		kGPI14,
		kGPI15,
		kGPI16,
		kGPI17,
		kGPI18,
		kGPI19,
		kGPI20,
		kGPI21,
		kGPI22,
		kGPI23,
		kGPI24,
		kGPI25,
		kGPI26,
		kGPI27,
		kGPI28,
		kGPI29,
		kGPI30,
		kGPI31,
		kGPI32,
		kGPI33,
		kGPI34,
		kGPI35,
		kGPI36,
		kGPI37,
		kGPI38,
		kGPI39,
		kGPI40,

		/// <summary>
		/// These are last zero-based inputs, so 39 means 40 inputs, 31 means 32, 15 means 16 and 7
		/// means 8; they share values with kGPI40, kGPI32, kGPI16 and kGPI8.
		/// </summary>
		kGPIInLastEnchilada = 39,
		kGPIInLastSchooner = 15,
		kGPIInLastSlapshot = 7,
		kGPIInLastMustang = 31,
		kGPIInLastSalsa = 31,

		/// <summary>
		/// -1 is outside the 0-39 input range.
		/// </summary>
		kGPIAll = -1,
		kGPIInLastMissouri = kGPI32,
	};
}
