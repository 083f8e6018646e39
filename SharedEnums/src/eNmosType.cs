/*
 * Invalid is 0, so an unset value reads as Invalid.
 */
namespace SharedEnums
{
	public enum eNmosType
	{
		kNmosType_Invalid = 0,
		kNmosType_Control = 1,
		kNmosType_Tally = 2,
	}
}
