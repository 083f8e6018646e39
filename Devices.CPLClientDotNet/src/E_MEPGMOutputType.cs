/*
 * Output values overlap: kMEOutputAll, kMEPGMOutputLastItem and kMEOutputPvwA are all 4, and
 * kMEPGMOutputDSKCleanFeed equals kMEOutputB at 1.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MEPGMOutputType
	{
		kMEOutputA = 0,
		kMEOutputB = 1,
		kMEOutputC = 2,
		kMEOutputD = 3,
		kMEPGMOutputLastItem = 4,
		kMEOutputAll = 4,
		kMEPGMOutputDSKCleanFeed = 1,
		kMEOutputPvwA = 4,
		kMEOutputPvwB = 5,
		kMEOutputPvwC = 6,
		kMEOutputPvwD = 7,
		kMEOutputPvw2 = 8
	}
}
