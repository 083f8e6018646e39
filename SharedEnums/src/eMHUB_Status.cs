namespace SharedEnums
{
	/// <summary>
	/// Zero is operational, so an unset status reads as running normally.
	/// </summary>
	public enum eMHUB_Status
	{
		MHUB_OPERATIONAL = 0,
		MHUB_RECOVERY_MODE = 1,
		/// <summary>
		/// No MHUB is present: the status the IP page's auto-detect requests wait for, as they
		/// are sent in neither of the other two.
		/// </summary>
		MHUB_NOT_PRESENT = 2,
	}
}
