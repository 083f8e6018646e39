/*
 * Addresses 0 to 31 inclusive; NumAddrRange follows as 32, the count.
 */
namespace SharedEnums
{
	public enum eRemAuxPanel4000Addresses
	{
		kRemAux4000AddrLow = 0,
		kRemAux4000AddrHi = 31,
		kRemAux4000NumAddrRange
	}
}
