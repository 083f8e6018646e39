/*
 * Six keyer mattes take 0 to 5, the two wipe mattes 6 and 7, and all mattes 8.
 */
namespace SharedEnums
{
	public enum MatteKeyerButtonType : int
	{
		kMatteKeyer1 = 0,
		kMatteKeyer2,
		kMatteKeyer3,
		kMatteKeyer4,
		kMatteKeyer5,
		kMatteKeyer6,
		kMattePriWipe,
		kMatteSecWipe,

		kMatteKeyAll,	//API_BreakForCPL - for cpl compatibility
	};
}
