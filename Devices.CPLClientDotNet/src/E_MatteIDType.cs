/*
 * Matte slots 0 to 2 each carry several alias names, so Matte1, MatteFill, MatteBkgdFill and
 * MattePrimaryTransition all equal 0, and MatteAll is 3.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MatteIDType
	{
		Matte1 = 0,
		MatteFill = 0,
		MatteBkgdFill = 0,
		MattePrimaryTransition = 0,
		Matte2 = 1,
		MattePresetPatternBorder = 1,
		MatteBkgdBorder = 1,
		MatteSecondaryTransition = 1,
		Matte3 = 2,
		MatteBorderline = 2,
		MatteAll = 3
	}
}
