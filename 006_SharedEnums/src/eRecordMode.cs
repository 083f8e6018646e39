namespace SharedEnums
{
	/// <summary>
	/// Max is DVCPro50; All sits one past it.
	/// </summary>
	public enum eRecordMode
	{
		kRecModeNone,
		kRecModeAVCI,
		kRecModeDVCProHD,
		kRecModeDVCPro50,
		kRecModeAll,
		kRecModeMax = kRecModeDVCPro50
	};
}
