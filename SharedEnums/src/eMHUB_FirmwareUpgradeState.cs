namespace SharedEnums
{
	/// <summary>
	/// Steps of a firmware upgrade in order. Values start at 1: zero means no upgrade is running.
	/// </summary>
	public enum eMHUB_FirmwareUpgradeState
	{
		MHUB_UPGRADE_BEGIN = 1,
		MHUB_UPGRADE_ACTIVE = 2,
		MHUB_UPGRADE_TRANSITION = 3,
	}
}
