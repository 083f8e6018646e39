/*
 * Holds bit options for a keyer copy or swap, each one a single bit from 1 to 64; INCLUDE_MATTE
 * reuses the mattes bit, 2.
 */
namespace SharedEnums
{
	public enum KeyerCopySwapOptions : int
	{
		kKeyerIncludeWipes	= (1 << 0),		//toggles
		kKeyerIncludeMattes	= (1 << 1),
		kKeyerIncludeIDpm	= (1 << 2),
		kKeyerInclude2Dpm	= (1 << 3),
		INCLUDE_MIXEFFECT = 16,
		INCLUDE_MIXEFFECT2 = 32,
		INCLUDE_SWR = 64,
		INCLUDE_MATTE = kKeyerIncludeMattes,
	};
}
