/*
 * Its only member, kPtpMezzBoards, has value 0.
 */
namespace SharedEnums
{
	public enum ePtpMezzBoard
	{
		kPtpMezzBoards
	};
}
