/*
 * Routers are 0 and 1 and All is 2; the three later members are set to 3, 4 and 5.
 */
namespace SharedEnums
{
	public enum eRouterIDType
	{
		kRouter1,
		kRouter2,
		kRouterAll,
		kRouterFirst = kRouter1,
		kRouterLast = kRouter2,
		eRouterIDSource = 3,
		kRouter = 4,
		kSuite = 5,
	};
}
