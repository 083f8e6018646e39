/*
 * Router types; MODULAR_ROUTER is 0, the value an unset field holds.
 */
namespace SharedEnums
{
	public enum eRouterType
	{
		MODULAR_ROUTER = 0,
	}
}
