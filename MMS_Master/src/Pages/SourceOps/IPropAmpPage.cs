/*
 * Declares enums for aux transition kinds, prop-amp types and tab item names.
 */
namespace MMS_Master.Pages.SourceOps
{
	public enum AuxTrans
	{
		Cut,
		Mix,
		Wipe,
		None
	}

	public enum E_PropAmpType
	{
		Gain,
		Color
	}

	public enum E_TabItemName
	{
		SourceSelect,
		YUVCorrection,
		RGBCorrection
	}
}
