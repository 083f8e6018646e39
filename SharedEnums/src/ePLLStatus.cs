/*
 * Not present, unlocked and locked as 0 to 2; the short names are aliases.
 */
namespace SharedEnums
{
	public enum ePLLStatus
	{
		kNotPresent,
		kUnlocked,
		kLocked,
		Locked = kLocked,
		UnLock = kUnlocked,
	}
}
