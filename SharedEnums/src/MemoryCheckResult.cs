/*
 * Gives save and load permission values, with alias names folded onto the four base values 0 to 3.
 */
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
		/// <summary>
		/// NotPermittedOn aliases name the blocked operation, so each equals the value for what
		/// remains.
		/// </summary>
		kMemCheckNotPermittedOnLoad = SavesPermitted,
		kMemCheckNotPermittedOnLoadAndSave = NoOperationsPermitted,
		kMemCheckNotPermittedOnSave = LoadPermitted,
		Ok = AnyOperationPermitted,
		Pass_Load = LoadPermitted,
		Pass_Save = SavesPermitted,
		Save_Load_OK = AnyOperationPermitted,
		FailedEDID_OK = LoadPermitted,
		FailedSERDESandPMEIN_OK = SavesPermitted,
	};
}
