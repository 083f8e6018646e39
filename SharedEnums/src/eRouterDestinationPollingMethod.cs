/*
 * Two polling methods, force all as 0 and selective as 1; First and Default both equal force all.
 */
namespace SharedEnums
{
	public enum eRouterDestinationPollingMethod
	{
		kRouterDestinationPollingMethod_First = 0,
		kForceAll = kRouterDestinationPollingMethod_First,
		kSelectivePoll,
		kRouterDestinationPollingMethod_Last = kSelectivePoll,
		kRouterDestinationPollingMethod_Default = kForceAll
	}
}
