/*
 * Mask generator sources with explicit values 0 to 9, with None at 0; KeyerWipe2 comes last at 9,
 * after the secondary wipes at 7 and 8.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MaskGenSource
	{
		kMaskGenSourceNone = 0,
		kMaskGenSourcePrimaryWipe1 = 1,
		kMaskGenSourcePrimaryWipe2 = 2,
		kMaskGenSourceKeyerWipe = 3,
		kMaskGenSourceKeyerBox = 4,
		kMaskGenSourceUtility1 = 5,
		kMaskGenSourceUtility2 = 6,
		kMaskGenSourceSecondaryWipe1 = 7,
		kMaskGenSourceSecondaryWipe2 = 8,
		kMaskGenSourceKeyerWipe2 = 9
	}
}
