/*
 * A two-state flag: 0 means no resizer and 1 means a resizer.
 */
namespace SharedEnums
{
	public enum eResizerFlag
	{
		kResizerNot = 0,
		kResizer
	}
}
