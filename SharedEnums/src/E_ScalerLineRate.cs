/*
 * Codes line rates and output formats as integers 0 to 32, and many names alias one code; Min,
 * Default and 720p, for example, are all 0.
 */
namespace SharedEnums
{
	public enum E_ScalerLineRate : int
	{
		kScalerLineRateMin = 0,
		kScalerLineRateDefault = 0,
		kScalerLineRate720p = 0,

		kScalerLineRate1080i = 1,
		kScalerLineRateSDi = 2,
		kScalerLineRateNoVideo = 3,
		/// <summary>
		/// Max is 4, the same as SDi_16x9, yet the members run on to 32, so a check against Max
		/// alone rejects 1080pA and above.
		/// </summary>
		kScalerLineRateMax = 4,
		kScalerLineRateSDi_16x9 = 4,
		kScalerLineRate1080pA = 5,
		kScalerLineRate1080pB = 6,
		kScalerLineRate1080sF = 7,
		kScalerLineRate1080p = 8,
		kScalerLineRate4KSDQS = 9,
		kScalerLineRate4K2SI = 10,
		kScalerLineRate2160p = 11,
		/// <summary>
		/// No member takes 12; the codes jump from 2160p at 11 to E_525 at 13.
		/// </summary>
		E_525 = 13,
		E_625 = 14,
		eAnyRate = 15,
		NA = 16,
		Output3840x2160 = 17,
		Output4096x2160 = 18,
		RATE_1080_300_23dot98p = 19,
		RATE_1080_300_23dot98psf = 20,
		RATE_1080_300_24P = 21,
		RATE_1080_300_25i = 22,
		RATE_1080_300_29dot970i = 23,
		RATE_1080_300_30i = 24,
		RATE_1080_600_29dot970p = 25,
		RATE_1080_600_30p = 26,
		RATE_1080_600_33dot705i_SampSqZsamp = 27,
		RATE_720_600_50p = 28,
		RATE_720_600_59dot94p = 29,
		SdPal = 30,
		VIDEOMODE_2048x1080_30 = 31,
		VIDEOMODE_2048x1080_60 = 32,
		/// <summary>
		/// The names from here on add no new codes; SCLR_1080P and E_1080p, for example, are both
		/// 8.
		/// </summary>
		E_1080p = kScalerLineRate1080p,
		E_2160p = kScalerLineRate2160p,
		E_720 = kScalerLineRate720p,
		FhdPsf = kScalerLineRate1080sF,
		SCLR_1080_SF = kScalerLineRate1080sF,
		SCLR_1080I = kScalerLineRate1080i,
		SCLR_1080P = kScalerLineRate1080p,
		SCLR_1080P_A = kScalerLineRate1080pA,
		SCLR_1080P_B = kScalerLineRate1080pB,
		SCLR_2160P = kScalerLineRate2160p,
		SCLR_4K_2SI = kScalerLineRate4K2SI,
		SCLR_4K_SDQS = kScalerLineRate4KSDQS,
		SCLR_720P = kScalerLineRate720p,
		SCLR_SD = kScalerLineRateSDi,
		SCLR_SD_16X9 = kScalerLineRateSDi_16x9,
		E_1080 = kScalerLineRate1080i,
	};
}
