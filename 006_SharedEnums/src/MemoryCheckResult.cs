namespace SharedEnums
{
	/// <summary>
	/// The values are bit flags: Any (3) equals Saves (1) | Load (2).
	/// </summary>
	public enum MemoryCheckResult : int
	{
		NoOperationsPermitted = 0,
		SavesPermitted = 1,
		LoadPermitted = 2,
		AnyOperationPermitted = 3,
	};
}
