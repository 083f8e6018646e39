/*
 * Two ranges of transition codes, each with First and Last aliases: built-in types run 0 to 10 and
 * user transitions run 100 to 103.
 */
namespace Devices.CPLClientDotNet
{
	public enum E_METransitionType
	{
		kMETransTypeFirst = 0,
		kMETransTypeMix = 0,
		kMETransTypePriWipe = 1,
		kMETransTypeSecWipe = 2,
		kMETransTypeNotInUse1 = 3,
		kMETransTypeNotInUse2 = 4,
		kMETransTypeUser1 = 5,
		kMETransTypeUser2 = 6,
		kMETransTypeUser3 = 7,
		kMETransTypeUser4 = 8,
		kMETransTypeUser5 = 9,
		kMETransTypeUser6 = 10,
		kMETransTypeLast = 10,
		/// <summary>
		/// Starting at 100 keeps the user range clear of the values 0 to 10 above.
		/// </summary>
		kMEUserTransFirst = 100,
		kMEUserTransFadeThruMatte = 100,
		kMEUserTransFAM = 101,
		kMEUserTransNAM = 102,
		kMEUserTransDPM = 103,
		kMEUserTransLast = 103
	}
}
