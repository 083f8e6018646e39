/*
 * Seven scaler definition choices numbered 0 to 6, with None last at 6.
 */
namespace SharedEnums
{
	public enum eScalerDefType
	{
		kScalerDefVid = 0,
		kScalerDefHDMI,
		kScalerMatchDefHDMI,
		kScalerSetDefHDMI,
		kScalerSetDefVid,
		kScalerMatchDefVid,
		kScalerNone
	}
}
