/*
 * Record formats are 1 to 3 with None as 0; All is 4, Max is 3, and Mpeg (5) lies past both.
 */
namespace SharedEnums
{
	public enum eRecordMode
	{
		kRecModeNone,
		kRecModeAVCI,
		kRecModeDVCProHD,
		kRecModeDVCPro50,
		kRecModeAll,
		kRecModeMax = kRecModeDVCPro50,
		Mpeg = 5,
		Avci = kRecModeAVCI,
		DvcPro50 = kRecModeDVCPro50,
		DvcProHd = kRecModeDVCProHD,
	};
}
