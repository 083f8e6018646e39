namespace SharedEnums
{
	/// <summary>
	/// Port state of an external device: kAUTO (0) means no port is assigned; a state n above it
	/// is port n - 1.
	/// </summary>
	public enum eSwitchStates
	{
		kAUTO = 0,
	}
}
