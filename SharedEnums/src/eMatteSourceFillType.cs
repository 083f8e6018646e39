/*
 * Three fill sources numbered 0 to 2: matte, utility 1, utility 2.
 */
namespace SharedEnums
{
	public enum eMatteSourceFillType
	{
		kMatteSourceFill,
		kUtility1SourceFill,
		kUtility2SourceFill
	};
}
