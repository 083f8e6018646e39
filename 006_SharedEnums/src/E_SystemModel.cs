namespace SharedEnums
{
	/// <summary>
	/// Numbered implicitly from 0 in declaration order, so new models belong at the end to keep the
	/// existing values.
	/// </summary>
	public enum E_SystemModel : int
	{
		kSystemKalypso,
		kSystemZodiac,
		kSystemKalypsoHD,
		kSystemUnconnected,
		kSystemMissouri,
		kSystemTaKO,
		kSystemKayenneElite,
		kSystemKarreraElite,
		kSystemKayenneSchooner,
		kSystemKarreraSchooner,
		kSystemSlapshot,
		kSystemMustang,
		kSystemSalsa,
		kSystemMocha,
	};
}
