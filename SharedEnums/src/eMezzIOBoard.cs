/*
 * Its single member, kMezzIOBoards, is 0, the enum's only value.
 */
namespace SharedEnums
{
	public enum eMezzIOBoard
	{
		kMezzIOBoards
	};
}
