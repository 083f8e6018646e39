namespace SharedEnums
{
	/// <summary>
	/// Video standard detected on a modular I/O input channel.
	/// </summary>
	public enum E_VideoStandards
	{
		TV_720P = 0,
		TV_1080I = 1,
		TV_SD = 2,
		No_Video = 3,
		TV_SD_16X9 = 4,
		TV_1080P_A = 5,
		TV_1080P_B = 6,
	}
}
