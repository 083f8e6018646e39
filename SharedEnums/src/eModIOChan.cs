/*
 * None is -1, and All follows implicitly as 0.
 */
namespace SharedEnums
{
	public enum eModIOChan
	{
		kModIOChanNone = -1,
		kModIOChanAll
	};
}
