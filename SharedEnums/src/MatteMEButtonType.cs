/*
 * Four ME mattes take 0 to 3, two background mattes 4 and 5, and all mattes 6.
 */
namespace SharedEnums
{
	public enum MatteMEButtonType : int
	{
		kMatteME1 = 0,
		kMatteME2,
		kMatteME3,
		kMatteME4,
		kMatteBkgd1,
		kMatteBkgd2,

		kMatteMEAll
	};
}
