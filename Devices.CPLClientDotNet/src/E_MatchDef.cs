/*
 * Sixteen match definitions valued 0 to 15, so kMatchDefN equals N minus 1 (kMatchDef16 is 15),
 * and kMatchDefAll is 16.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MatchDef
	{
		kMatchDef1,
		kMatchDef2,
		kMatchDef3,
		kMatchDef4,
		kMatchDef5,
		kMatchDef6,
		kMatchDef7,
		kMatchDef8,
		kMatchDef9,
		kMatchDef10,
		kMatchDef11,
		kMatchDef12,
		kMatchDef13,
		kMatchDef14,
		kMatchDef15,
		kMatchDef16,
		kMatchDefAll
	}
}
