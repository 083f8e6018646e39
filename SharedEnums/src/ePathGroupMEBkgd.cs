/*
 * The default group is 0 and the resizer group is 1.
 */
namespace SharedEnums
{
	public enum ePathGroupMEBkgd
	{
		kPathGroupMEBkgdDef,
		kPathGroupMEBkgdResizer
	};
}
