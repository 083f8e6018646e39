/*
 * Versions 1.2 and 1.3 are values 2 and 3; Default is 1.3.
 */
namespace SharedEnums
{
	public enum eNmosVersion
	{
		kNmosVersion_V1_2 = 2,
		kNmosVersion_V1_3 = 3,
		kNmosVersion_Default = kNmosVersion_V1_3,
		NMOS_v1_3 = kNmosVersion_V1_3,
	}
}
