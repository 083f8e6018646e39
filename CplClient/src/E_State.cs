/*
 * Two states: stable at 0 and volatile at 1.
 */
namespace CplClient
{
	public enum E_State
	{
		kStable=0,
		kVolatile
		
	}
}
