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
		FailedEDID_OK = 4,
		FailedSERDESandPMEIN_OK = 5,
		kMemCheckNotPermittedOnLoad = SavesPermitted,
		kMemCheckNotPermittedOnLoadAndSave = NoOperationsPermitted,
		kMemCheckNotPermittedOnSave = LoadPermitted,
		Ok = AnyOperationPermitted,
		Pass_Load = LoadPermitted,
		Pass_Save = SavesPermitted,
		Save_Load_OK = AnyOperationPermitted,
	};
}
