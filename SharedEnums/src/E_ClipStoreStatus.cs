namespace SharedEnums
{
	/// <summary>
	/// Clip store channel selection of an aux bus: 0 is off, 1 on; higher values are not usable
	/// channels.
	/// </summary>
	public enum E_ClipStoreStatus
	{
		kOn = 1,
	}
}
