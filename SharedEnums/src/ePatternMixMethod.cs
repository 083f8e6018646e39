/*
 * Two complex mixes and a texture mix, with values 0 to 2.
 */
namespace SharedEnums
{
	public enum ePatternMixMethod
	{
		kMixComplex1,
		kMixComplex2,
		kMixTexture
	};
}
