/*
 * Reference inputs numbered 0 to 4, bounded by First and Last.
 */
namespace SharedEnums
{
	public enum eReferenceInputType
	{
		kReferenceInputAnalogHD,
		kReferenceInputAnalogSD,
		kReferenceInputDigitalHD,
		kReferenceInputDigitalSD,
		kReferencePTP,
		kReferenceInputDefault = kReferenceInputAnalogHD,
		kReferenceInputFirst = kReferenceInputAnalogHD,
		kReferenceInputLast = kReferencePTP,
		/// <summary>
		/// Numbering resumes after the alias Last (4), so these automatic sync members are 5 to 9,
		/// outside the First-to-Last range.
		/// </summary>
		REFERENCE_INPUT_TYPE_AUTO_DUAL_SYNC_ANALOG,
		REFERENCE_INPUT_TYPE_AUTO_DUAL_SYNC_DIGITAL,
		REFERENCE_INPUT_TYPE_AUTO_SINGLE_SYNC_ANALOG,
		REFERENCE_INPUT_TYPE_AUTO_SINGLE_SYNC_DIGITAL,
		REFERENCE_INPUT_TYPE_PTP_AUTO_SINGLE_SYNC,
	}
}
