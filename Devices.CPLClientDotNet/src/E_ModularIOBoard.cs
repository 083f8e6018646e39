/*
 * Eight boards are indexed 0 to 7 through the First and Last aliases; kModularIOBoards (8) is one
 * past kModularIOLast.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_ModularIOBoard
	{
		kModularIOFirst = 0,
		kModularIO1 = 0,
		kModularIO2 = 1,
		kModularIO3 = 2,
		kModularIO4 = 3,
		kModularIO5 = 4,
		kModularIO6 = 5,
		kModularIO7 = 6,
		kModularIO8 = 7,
		kModularIOLast = 7,
		kModularIOBoards = 8
	}
}
