/*
 * None, keyer, background and global resizer as 0 to 3; the e-names alias them.
 */
namespace SharedEnums
{
	public enum eResizerType
	{
		kNoResizer,
		kKeyerResizer,
		kBkgdResizer,
		kGlobalResizer,
		eBkgd = kBkgdResizer,
		eGlobal = kGlobalResizer,
		eKeyer = kKeyerResizer,
	}
}
