/*
 * Two routers, numbered 0 and 1, and kRouterAll is 2.
 */
namespace CplClient
{
    public enum E_RouterIDType
    {
        kRouterFirst = 0,   
        kRouter1 = kRouterFirst,
		kRouterLast = 1,
        kRouter2 = kRouterLast,
		kRouterAll = 2
	}
}
