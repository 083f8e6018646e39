/*
 * Numbers keyers from 0; kKeyerAll shares 6 with kKeyer7, and First to Last covers only kKeyer1 to
 * kKeyer6.
 */
namespace SharedEnums
{
	public enum KeyerIDType : int
	{
		kKeyer1 = 0,
		kKeyer2,
		kKeyer3,
		kKeyer4,
		kKeyer5,
		kKeyer6,
		kKeyer7,
		kKeyer8,

		//API_BreakForCPL - for cpl compatibility
		kKeyerAll = kKeyer7,

		kKeyerFirst = kKeyer1,
		kKeyerLast = kKeyer6,

		kKeyerNone = 127,
		eKeyer1 = kKeyer1,
		KEYER6 = kKeyer6,
	};
}
