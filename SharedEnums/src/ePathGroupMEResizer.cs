/*
 * Ten resizer path groups numbered 0 to 9 by position, from locate through rotate, with no count
 * or bound member.
 */
namespace SharedEnums
{
	public enum ePathGroupMEResizer
	{
		kPathGroupMEResizerLocate,
		kPathGroupMEResizerAspect,
		kPathGroupMEResizerCrop,
		kPathGroupMEResizerEdgePin,
		kPathGroupMEResizerBorder,
		kPathGroupMEResizerBkgdColor,
		kPathGroupMEResizerSkew,
		kPathGroupMEResizerPerspective,
		kPathGroupMEResizerSource,
		kPathGroupMEResizerRotate
	};
}
