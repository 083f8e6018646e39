/*
 * Preview modes 0 to 3; Default and First alias LookAhead (0), and Last aliases AllKeys (3).
 */
namespace SharedEnums
{
	public enum eMePvwMode
	{
		kMePvwModeLookAhead,
		kMePvwModeProgram,
		kMePvwModeAuto,
		kMePvwModeAllKeys,
		kMePvwModeDefault = kMePvwModeLookAhead,
		kMePvwModeFirst = kMePvwModeLookAhead,
		kMePvwModeLast = kMePvwModeAllKeys
	};
}
