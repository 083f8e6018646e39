/*
 * A single path group, wash size, with value 0.
 */
namespace SharedEnums
{
	public enum ePathGroupWashGen
	{
		kPathGroupWashGenSize
	};
}
