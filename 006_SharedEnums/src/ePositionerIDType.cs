namespace SharedEnums
{
	/// <summary>
	/// Off is zero, so the positioner is off by default.
	/// </summary>
	public enum ePositionerIDType
	{
		kPositionerOff,
		kPositionerNormal,
		kPositionerAuto
	}
}
