/*
 * Eleven transform path groups numbered 0 to 10: locate, rotate, source spins X to Z (2 to 4),
 * target spins X to Z (5 to 7), aspect, perspective and post.
 */
namespace SharedEnums
{
	public enum ePathGroupTE
	{
		kPathGroupTELocatePathType,
		kPathGroupTERotatePathType,
		kPathGroupTESpinXSourcePathType,
		kPathGroupTESpinYSourcePathType,
		kPathGroupTESpinZSourcePathType,
		kPathGroupTESpinXTargetPathType,
		kPathGroupTESpinYTargetPathType,
		kPathGroupTESpinZTargetPathType,
		kPathGroupTEAspectPathType,
		kPathGroupTEPerspectivePathType,
		kPathGroupTEPostPathType
	};
}
