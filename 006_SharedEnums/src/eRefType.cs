namespace SharedEnums
{
	/// <summary>
	/// Undefined is minus one, so REF_525 is zero; Default aliases 1080i.
	/// </summary>
	public enum eRefType
	{
		REF_Undefined = -1,
		REF_525,
		REF_625,
		REF_720,
		REF_1080i,
		REF_1080p,
		REF_1080sf,
		REF_2160p,
		REF_DEFAULT = REF_1080i,
		REF_FIRST = REF_525,
		REF_LAST = REF_1080sf
	};
}
