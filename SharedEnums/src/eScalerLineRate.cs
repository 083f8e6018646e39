/*
 * Line rates numbered 0 to 11 in declaration order. Default and Min both alias 720p (0), and no
 * Max member exists, so 2160p (11) is the highest.
 */
namespace SharedEnums
{
	public enum eScalerLineRate
	{
		kScalerLineRate720p = 0,
		kScalerLineRate1080i,
		kScalerLineRateSDi,
		kScalerLineRateNoVideo,
		kScalerLineRateSDi_16x9,
		kScalerLineRate1080pA,
		kScalerLineRate1080pB,
		kScalerLineRate1080sf,
		kScalerLineRate1080p,
		kScalerLineRate4K_SDQS,
		kScalerLineRate4K_2SI,
		kScalerLineRate2160p,
		kScalerLineRateDefault	=	kScalerLineRate720p,
		kScalerLineRateMin	=	kScalerLineRate720p
	}
}
