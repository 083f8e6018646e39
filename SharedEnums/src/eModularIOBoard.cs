/*
 * Boards 1 to 8 map to values 0 to 7; Boards (8) is the count and Invalid is -1.
 */
namespace SharedEnums
{
	public enum eModularIOBoard
	{
		kModularIOInvalid = -1,
		kModularIO1,
		kModularIO2,
		kModularIO3,
		kModularIO4,
		kModularIO5,
		kModularIO6,
		kModularIO7,
		kModularIO8,
		kModularIOBoards,
		kModularIOFirst = kModularIO1,
		kModularIOLast = kModularIO8,
		kModularIOMaxAnySystem = kModularIOBoards
	};
}
