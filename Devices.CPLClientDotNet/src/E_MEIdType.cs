/*
 * Several names share values: kME5, kME50 and kMELast are all 4, and kMEAll (5) sits just past
 * them.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_MEIdType
	{
		kME1 = 0,
		kME2 = 1,
		kME3 = 2,
		kME4 = 3,
		kME5 = 4,
		kMEFirst = 0,
		kME50 = 4,
		kEDPM1 = 10,
		kMEAll = 5,
		kMELast = 4,
		kEDPMFirst = 10,
		kEDPMLimit = 11,
		kDSK = 15
	}
}
