namespace SharedEnums
{
	/// <summary>
	/// Zero is operational, so an unset status reads as running normally.
	/// </summary>
	public enum eMHUB_Status
	{
		MHUB_OPERATIONAL = 0,
		MHUB_RECOVERY_MODE = 1,
	}
}
