/*
 * Board modes with explicit values; -1 marks an undefined mode.
 */
namespace SharedEnums
{
	public enum eIpSfpBoardMode
	{
		kIpSfpBoardMode_Undefined = -1,
		kIpSfpBoardMode_2x1 = 0,
		kIpSfpBoardMode_4x2 = 1,
		kIpSfpBoardMode_8x4 = 2,
	}
}
