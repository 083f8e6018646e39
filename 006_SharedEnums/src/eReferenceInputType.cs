namespace SharedEnums
{
	/// <summary>
	/// Default and First alias AnalogHD.
	/// </summary>
	public enum eReferenceInputType
	{
		kReferenceInputAnalogHD,
		kReferenceInputAnalogSD,
		kReferenceInputDigitalHD,
		kReferenceInputDigitalSD,
		kReferencePTP,
		kReferenceInputDefault = kReferenceInputAnalogHD,
		kReferenceInputFirst = kReferenceInputAnalogHD,
		/// <summary>
		/// Last is PTP, so the range covers all five inputs.
		/// </summary>
		kReferenceInputLast = kReferencePTP,
	}
}
