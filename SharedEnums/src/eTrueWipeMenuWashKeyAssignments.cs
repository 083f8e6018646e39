namespace SharedEnums
{
	/// <summary>
	/// Keyer a transition wipe wash is assigned to; 0, as in the wash source enums, is none.
	/// </summary>
	public enum eTrueWipeMenuWashKeyAssignments
	{
		Key1 = 1,
		Key2 = 2,
	}
}
