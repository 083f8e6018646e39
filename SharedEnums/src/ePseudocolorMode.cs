/*
 * Hue rotate is 0, color mod is 1 and hue mod is 2; the e-prefixed names alias these.
 */
namespace SharedEnums
{
	public enum ePseudocolorMode
	{
		kHueRotate = 0,
		kColorMod,
		kHueMod,
		eColorMod = kColorMod,
		eHueMod = kHueMod,
		eHueRotate = kHueRotate,
	};
}
