/*
 * Invalid is -1, and the board count member follows as 0.
 */
namespace SharedEnums
{
	public enum eSDIBoard
	{
		kSDIIOBoardInvalid = -1,
		kSDIIOBoards
	};
}
