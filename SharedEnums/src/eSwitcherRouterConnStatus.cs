namespace SharedEnums
{
	/// <summary>
	/// Connection status of the switcher to its primary and alternate (secondary) router, 1 to 4;
	/// any other value shows the router offline.
	/// </summary>
	public enum eSwitcherRouterConnStatus
	{
		kPriorityActive = 1,
		kAlternateActive = 2,
		kPriSwitchover = 3,
		kAltSwitchover = 4,
	}
}
