/*
 * Parity setting: odd is 0, even 1 and none 2.
 */
namespace SharedEnums
{
	public enum ParityBit : int
	{
		kOddParity = 0,
		kEvenParity = 1,
		kNoParity = 2,
	};
}
