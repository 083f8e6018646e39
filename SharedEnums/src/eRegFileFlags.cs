/*
 * Clear all, clear range and delete folder contents as 0 to 2.
 */
namespace SharedEnums
{
	public enum eRegFileFlags
	{
		kClearAllRegisters,
		kClearRange,
		kDeleteFolderContents
	};
}
