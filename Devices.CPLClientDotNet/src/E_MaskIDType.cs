/*
 * Mask1 and MaskForce share 0, Mask2 and MaskInhibit share 1, and MaskAll is 2.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MaskIDType
	{
		Mask1 = 0,
		MaskForce = 0,
		Mask2 = 1,
		MaskInhibit = 1,
		MaskAll = 2
	}
}
