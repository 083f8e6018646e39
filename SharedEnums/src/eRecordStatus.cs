/*
 * Idle, restore, kSSLoop and capturing as 0 to 3; Recording aliases capturing.
 */
namespace SharedEnums
{
	public enum eRecordStatus
	{
		kIdle = 0,
		kRestore,
		kSSLoop,
		kCapturing,
		Idle = kIdle,
		Recording = kCapturing,
	};
}
