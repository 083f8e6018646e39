/*
 * Two protocols as 0 and 1 within First to Last; a third is set to 2, past Last.
 */
namespace SharedEnums
{
	public enum eRouterIfProtocol
	{
		kSMS7000,
		kEncore,
		kFirstRouterProtocol = kSMS7000,
		kLastRouterProtocol = kEncore,
		kPhilips = 2,
	};
}
