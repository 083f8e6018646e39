using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Each value is a numeric code that other components share, so existing numbers must never be
	/// reassigned. The numbering does not follow the channel-count suffix. Values 1 to 4 cover the
	/// original modes. Values 5 to 18 cover the 1ms modes with 1 to 7 streams. Values 19 to 48
	/// cover the 125us modes with 1 to 15 streams.
	/// </summary>
	public enum eIpAudioMode
	{
		kIpAudioModeUnknown	=	0,	        /*  Default;                                                        */
		/// <summary>
		/// kL1648K125us_16 is 1 and kL1648K125us_15 is 33, so a mode cannot be found from its
		/// suffix by arithmetic. Look each one up by name.
		/// </summary>
		kL1648K125us_16		=	1,      /*  8 Ch IP Out Level B, 48KHz, 125us, 16 Channels IP Stream        */
		kL1648K1ms_8		=	2,      /*  8 Ch IP Out Level B, 48KHz, 1ms, 8 Channels IP Stream           */
		kL2448K125us_16		=	3,      /* 16 Ch IP Out Level B, 48KHz, 125us, 16 Channels IP Stream        */
		kL2448K1ms_8		=	4,      /* 16 Ch IP Out Level B, 48KHz, 1ms, 8 Channels IP Stream           */
		kL1648K1ms_1		=	5,      /* 8 Ch IP Out Level B, 48KHz, 1ms, 1 Channels IP Stream            */
		kL1648K1ms_2		=	6,      /* 8 Ch IP Out Level B, 48KHz, 1ms, 2 Channels IP Stream            */
		kL1648K1ms_3		=	7,      /* 8 Ch IP Out Level B, 48KHz, 1ms, 3 Channels IP Stream            */
		kL1648K1ms_4		=	8,      /* 8 Ch IP Out Level B, 48KHz, 1ms, 4 Channels IP Stream            */
		kL1648K1ms_5		=	9,      /* 8 Ch IP Out Level B, 48KHz, 1ms, 5 Channels IP Stream            */
		kL1648K1ms_6		=	10,     /* 8 Ch IP Out Level B, 48KHz, 1ms, 6 Channels IP Stream            */
		kL1648K1ms_7		=	11,     /* 8 Ch IP Out Level B, 48KHz, 1ms, 7 Channels IP Stream            */
		kL2448K1ms_1		=	12,     /* 16 Ch IP Out Level B, 48KHz, 1ms, 1 Channels IP Stream           */
		kL2448K1ms_2		=	13,     /* 16 Ch IP Out Level B, 48KHz, 1ms, 2 Channels IP Stream           */
		kL2448K1ms_3		=	14,     /* 16 Ch IP Out Level B, 48KHz, 1ms, 3 Channels IP Stream           */
		kL2448K1ms_4		=	15,     /* 16 Ch IP Out Level B, 48KHz, 1ms, 4 Channels IP Stream           */
		kL2448K1ms_5		=	16,     /* 16 Ch IP Out Level B, 48KHz, 1ms, 5 Channels IP Stream           */
		kL2448K1ms_6		=	17,     /* 16 Ch IP Out Level B, 48KHz, 1ms, 6 Channels IP Stream           */
		kL2448K1ms_7		=	18,     /* 16 Ch IP Out Level B, 48KHz, 1ms, 7 Channels IP Stream           */
		/// <summary>
		/// This 8 Ch 125us block runs 19 to 33. The matching 16 Ch block starts 15 values later, at
		/// 34, so kL1648K125us_n plus 15 gives kL2448K125us_n. For example, 19 plus 15 is 34.
		/// </summary>
		kL1648K125us_1		=	19,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 1 Channels IP Stream        */
		kL1648K125us_2		=	20,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 2 Channels IP Stream        */
		kL1648K125us_3		=	21,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 3 Channels IP Stream        */
		kL1648K125us_4		=	22,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 4 Channels IP Stream        */
		kL1648K125us_5		=	23,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 5 Channels IP Stream        */
		kL1648K125us_6		=	24,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 6 Channels IP Stream         */
		kL1648K125us_7		=	25,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 7 Channels IP Stream        */
		kL1648K125us_8		=	26,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 8 Channels IP Stream        */
		kL1648K125us_9		=	27,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 9 Channels IP Stream        */
		kL1648K125us_10		=	28,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 10 Channels IP Stream       */
		kL1648K125us_11		=	29,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 11 Channels IP Stream       */
		kL1648K125us_12		=	30,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 12 Channels IP Stream       */
		kL1648K125us_13		=	31,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 13 Channels IP Stream       */
		kL1648K125us_14		=	32,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 14 Channels IP Stream       */
		kL1648K125us_15		=	33,     /* 8 Ch IP Out Level B, 48KHz, 125 us, 15 Channels IP Stream       */
		kL2448K125us_1		=	34,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 1 Channels IP Stream       */
		kL2448K125us_2		=	35,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 2 Channels IP Stream       */
		kL2448K125us_3		=	36,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 3 Channels IP Stream       */
		kL2448K125us_4		=	37,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 4 Channels IP Stream       */
		kL2448K125us_5		=	38,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 5 Channels IP Stream       */
		kL2448K125us_6		=	39,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 6 Channels IP Stream       */
		kL2448K125us_7		=	40,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 7 Channels IP Stream       */
		kL2448K125us_8		=	41,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 8 Channels IP Stream       */
		kL2448K125us_9		=	42,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 9 Channels IP Stream       */
		kL2448K125us_10		=	43,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 10 Channels IP Stream      */
		kL2448K125us_11		=	44,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 11 Channels IP Stream      */
		kL2448K125us_12		=	45,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 12 Channels IP Stream      */
		kL2448K125us_13		=	46,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 13 Channels IP Stream      */
		kL2448K125us_14		=	47,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 14 Channels IP Stream      */
		kL2448K125us_15		=	48,     /* 16 Ch IP Out Level B, 48KHz, 125 us, 15 Channels IP Stream      */
		AES192 = 205,
		AUDIO_MODE_OFF = 54,
		IP_AUDIO_NONE = 68,
		S2022_6 = 122,
		Sdi_Muxed = 123,
		ST_2022_6 = 172,
		AUDIO_MODE_L16_48K_125US = kL1648K125us_16,
		AUDIO_MODE_L16_48K_1MS = kL1648K1ms_8,
		AUDIO_MODE_L24_48K_125US = kL2448K125us_16,
		AUDIO_MODE_L24_48K_1MS = kL2448K1ms_8,
		Audio_ST2110_30_48K_L16_125 = kL1648K125us_16,
		Audio_ST2110_30_48K_L16_1ms = kL1648K1ms_8,
		Audio_ST2110_30_48K_L24_125 = kL2448K125us_16,
		Audio_ST2110_30_48K_L24_1ms = kL2448K1ms_8,
		eL16_48K_125S = kL1648K125us_16,
		eL16_48MNS_3M = kL1648K1ms_8,
		eL24_48K_125S = kL2448K125us_16,
		eL24_48K_1MS = kL2448K1ms_8,
		Invalid = IP_AUDIO_NONE,
		IP_AUDIO_L16_48K_125US = kL1648K125us_16,
		IP_AUDIO_L16_48K_1MS = kL1648K1ms_8,
		IP_AUDIO_L24_48K_125US = kL2448K125us_16,
		IP_AUDIO_L24_48K_1MS = kL2448K1ms_8,
		L16_48K_125USec_10ch = kL1648K125us_10,
		L16_48K_125USec_11ch = kL1648K125us_11,
		L16_48K_125USec_12ch = kL1648K125us_12,
		L16_48K_125USec_13ch = kL1648K125us_13,
		L16_48K_125USec_14ch = kL1648K125us_14,
		L16_48K_125USec_15ch = kL1648K125us_15,
		L16_48K_125USec_16ch = kL1648K125us_16,
		L16_48K_125USec_8ch = kL1648K125us_8,
		L16_48K_125USec_9ch = kL1648K125us_9,
		L16_48K_125usec_3ch = kL1648K125us_3,
		L16_48K_125usec_4ch = kL1648K125us_4,
		L16_48K_125usec_5ch = kL1648K125us_5,
		L16_48K_125usec_6ch = kL1648K125us_6,
		L16_48K_125usec_7ch = kL1648K125us_7,
		L16_48K_125usec_mono = kL1648K125us_1,
		L16_48K_125usec_stereo = kL1648K125us_2,
		L16_48K_1msec_1ch = kL1648K1ms_1,
		L16_48K_1msec_2ch = kL1648K1ms_2,
		L16_48K_1msec_3ch = kL1648K1ms_3,
		L16_48K_1msec_4ch = kL1648K1ms_4,
		L16_48K_1msec_5ch = kL1648K1ms_5,
		L16_48K_1msec_6ch = kL1648K1ms_6,
		L16_48K_1msec_7ch = kL1648K1ms_7,
		L16_48K_1msec_8ch = kL1648K1ms_8,
		L24_48K_125usec_10ch = kL2448K125us_10,
		L24_48K_125usec_11ch = kL2448K125us_11,
		L24_48K_125usec_12ch = kL2448K125us_12,
		L24_48K_125usec_13ch = kL2448K125us_13,
		L24_48K_125usec_14ch = kL2448K125us_14,
		L24_48K_125usec_15ch = kL2448K125us_15,
		L24_48K_125usec_16ch = kL2448K125us_16,
		L24_48K_125usec_3ch = kL2448K125us_3,
		L24_48K_125usec_4ch = kL2448K125us_4,
		L24_48K_125usec_5ch = kL2448K125us_5,
		L24_48K_125usec_6ch = kL2448K125us_6,
		L24_48K_125usec_7ch = kL2448K125us_7,
		L24_48K_125usec_8ch = kL2448K125us_8,
		L24_48K_125usec_9ch = kL2448K125us_9,
		L24_48K_125usec_mono = kL2448K125us_1,
		L24_48K_125usec_stereo = kL2448K125us_2,
		L24_48K_1msec_1ch = kL2448K1ms_1,
		L24_48K_1msec_2Ch = kL2448K1ms_2,
		L24_48K_1msec_3ch = kL2448K1ms_3,
		L24_48K_1msec_4ch = kL2448K1ms_4,
		L24_48K_1msec_5ch = kL2448K1ms_5,
		L24_48K_1msec_6ch = kL2448K1ms_6,
		L24_48K_1msec_7ch = kL2448K1ms_7,
		L24_48K_1msec_8ch = kL2448K1ms_8,
		Mode1 = kL1648K125us_16,
		Mode2 = kL1648K1ms_8,
		Mode3 = kL2448K125us_16,
		Mode4 = kL2448K1ms_8,
		NONE = IP_AUDIO_NONE,
		ST2110_30_10CH_16BIT_48K_125US = kL1648K125us_10,
		ST2110_30_10CH_24BIT_48K_125US = kL2448K125us_10,
		ST2110_30_11CH_16BIT_48K_125US = kL1648K125us_11,
		ST2110_30_11CH_24BIT_48K_125US = kL2448K125us_11,
		ST2110_30_12CH_16BIT_48K_125US = kL1648K125us_12,
		ST2110_30_12CH_24BIT_48K_125US = kL2448K125us_12,
		ST2110_30_13CH_16BIT_48K_125US = kL1648K125us_13,
		ST2110_30_13CH_24BIT_48K_125US = kL2448K125us_13,
		ST2110_30_14CH_16BIT_48K_125US = kL1648K125us_14,
		ST2110_30_14CH_24BIT_48K_125US = kL2448K125us_14,
		ST2110_30_15CH_16BIT_48K_125US = kL1648K125us_15,
		ST2110_30_15CH_24BIT_48K_125US = kL2448K125us_15,
		ST2110_30_16CH_16BIT_48K_125US = kL1648K125us_16,
		ST2110_30_16CH_24BIT_48K_125US = kL2448K125us_16,
		ST2110_30_1CH_16BIT_48K_125US = kL1648K125us_1,
		ST2110_30_1CH_16BIT_48K_1MS = kL1648K1ms_1,
		ST2110_30_1CH_24BIT_48K_125US = kL2448K125us_1,
		ST2110_30_1CH_24BIT_48K_1MS = kL2448K1ms_1,
		ST2110_30_2CH_16BIT_48K_125US = kL1648K125us_2,
		ST2110_30_2CH_16BIT_48K_1MS = kL1648K1ms_2,
		ST2110_30_2CH_24BIT_48K_125US = kL2448K125us_2,
		ST2110_30_2CH_24BIT_48K_1MS = kL2448K1ms_2,
		ST2110_30_3CH_16BIT_48K_125US = kL1648K125us_3,
		ST2110_30_3CH_16BIT_48K_1MS = kL1648K1ms_3,
		ST2110_30_3CH_24BIT_48K_125US = kL2448K125us_3,
		ST2110_30_3CH_24BIT_48K_1MS = kL2448K1ms_3,
		ST2110_30_4CH_16BIT_48K_125US = kL1648K125us_4,
		ST2110_30_4CH_16BIT_48K_1MS = kL1648K1ms_4,
		ST2110_30_4CH_24BIT_48K_125US = kL2448K125us_4,
		ST2110_30_4CH_24BIT_48K_1MS = kL2448K1ms_4,
		ST2110_30_5CH_16BIT_48K_125US = kL1648K125us_5,
		ST2110_30_5CH_16BIT_48K_1MS = kL1648K1ms_5,
		ST2110_30_5CH_24BIT_48K_125US = kL2448K125us_5,
		ST2110_30_5CH_24BIT_48K_1MS = kL2448K1ms_5,
		ST2110_30_6CH_16BIT_48K_125US = kL1648K125us_6,
		ST2110_30_6CH_16BIT_48K_1MS = kL1648K1ms_6,
		ST2110_30_6CH_24BIT_48K_125US = kL2448K125us_6,
		ST2110_30_6CH_24BIT_48K_1MS = kL2448K1ms_6,
		ST2110_30_7CH_16BIT_48K_125US = kL1648K125us_7,
		ST2110_30_7CH_16BIT_48K_1MS = kL1648K1ms_7,
		ST2110_30_7CH_24BIT_48K_125US = kL2448K125us_7,
		ST2110_30_7CH_24BIT_48K_1MS = kL2448K1ms_7,
		ST2110_30_8CH_16BIT_48K_125US = kL1648K125us_8,
		ST2110_30_8CH_16BIT_48K_1MS = kL1648K1ms_8,
		ST2110_30_8CH_24BIT_48K_125US = kL2448K125us_8,
		ST2110_30_8CH_24BIT_48K_1MS = kL2448K1ms_8,
		ST2110_30_9CH_16BIT_48K_125US = kL1648K125us_9,
		ST2110_30_9CH_24BIT_48K_125US = kL2448K125us_9,
		STEREO16_10_Chs_125uSec = kL1648K125us_10,
		STEREO16_11_Chs_125uSec = kL1648K125us_11,
		STEREO16_12_Chs_125uSec = kL1648K125us_12,
		STEREO16_13_Chs_125uSec = kL1648K125us_13,
		STEREO16_14_Chs_125uSec = kL1648K125us_14,
		STEREO16_15_Chs_125uSec = kL1648K125us_15,
		STEREO16_16_Chs_125uSec = kL1648K125us_16,
		STEREO16_1_Chs_125uSec = kL1648K125us_1,
		STEREO16_2_Chs_125uSec = kL1648K125us_2,
		STEREO16_3_Chs_125uSec = kL1648K125us_3,
		STEREO16_4_Chs_125uSec = kL1648K125us_4,
		STEREO16_5_Chs_125uSec = kL1648K125us_5,
		STEREO16_6_Chs_125uSec = kL1648K125us_6,
		STEREO16_7_Chs_125uSec = kL1648K125us_7,
		STEREO16_8_Chs_125uSec = kL1648K125us_8,
		STEREO16_9_Chs_125uSec = kL1648K125us_9,
		STEREO24_10_Chs_125uSec = kL2448K125us_10,
		STEREO24_11_Chs_125uSec = kL2448K125us_11,
		STEREO24_12_Chs_125uSec = kL2448K125us_12,
		STEREO24_13_Chs_125uSec = kL2448K125us_13,
		STEREO24_14_Chs_125uSec = kL2448K125us_14,
		STEREO24_15_Chs_125uSec = kL2448K125us_15,
		STEREO24_16_Chs_125uSec = kL2448K125us_16,
		STEREO24_1_Chs_125uSec = kL2448K125us_1,
		STEREO24_2_Chs_125uSec = kL2448K125us_2,
		STEREO24_3_Chs_125uSec = kL2448K125us_3,
		STEREO24_4_Chs_125uSec = kL2448K125us_4,
		STEREO24_5_Chs_125uSec = kL2448K125us_5,
		STEREO24_6_Chs_125uSec = kL2448K125us_6,
		STEREO24_7_Chs_125uSec = kL2448K125us_7,
		STEREO24_8_Chs_125uSec = kL2448K125us_8,
		STEREO24_9_Chs_125uSec = kL2448K125us_9,
	   /// <summary>
	   /// kIpAudioModeLast is one past the highest mode, 48. It can serve as an exclusive upper
	   /// bound or as the size of a table indexed by mode. A new mode takes 49, and this marker
	   /// moves up to 50. The names above 49 are not modes of this range.
	   /// </summary>
	   kIpAudioModeLast		=	49,     /*  Must add new values before this line								 */
	}
}
