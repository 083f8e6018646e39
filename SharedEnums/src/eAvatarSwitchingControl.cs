namespace SharedEnums
{
	/// <summary>
	/// The avatar value of an M/E or keyer that is switched on Program. It lies past every
	/// incarnation value (eMEincarnation, eKeyerIncarnation) that the same avatar properties hold.
	/// </summary>
	public enum eAvatarSwitchingControl
	{
		PROGRAM = 0x100,
	}
}
