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
		AUDIO_MODE_L16_48K_125US = 50,
		AUDIO_MODE_L16_48K_1MS = 51,
		AUDIO_MODE_L24_48K_125US = 52,
		AUDIO_MODE_L24_48K_1MS = 53,
		AUDIO_MODE_OFF = 54,
		Audio_ST2110_30_48K_L16_125 = 55,
		Audio_ST2110_30_48K_L16_1ms = 56,
		Audio_ST2110_30_48K_L24_125 = 57,
		Audio_ST2110_30_48K_L24_1ms = 58,
		eL16_48K_125S = 59,
		eL16_48MNS_3M = 60,
		eL24_48K_125S = 61,
		eL24_48K_1MS = 62,
		Invalid = 63,
		IP_AUDIO_L16_48K_125US = 64,
		IP_AUDIO_L16_48K_1MS = 65,
		IP_AUDIO_L24_48K_125US = 66,
		IP_AUDIO_L24_48K_1MS = 67,
		IP_AUDIO_NONE = 68,
		L16_48K_125USec_10ch = 69,
		L16_48K_125USec_11ch = 70,
		L16_48K_125USec_12ch = 71,
		L16_48K_125USec_13ch = 72,
		L16_48K_125USec_14ch = 73,
		L16_48K_125USec_15ch = 74,
		L16_48K_125USec_16ch = 75,
		L16_48K_125usec_3ch = 76,
		L16_48K_125usec_4ch = 77,
		L16_48K_125usec_5ch = 78,
		L16_48K_125usec_6ch = 79,
		L16_48K_125usec_7ch = 80,
		L16_48K_125USec_8ch = 81,
		L16_48K_125USec_9ch = 82,
		L16_48K_125usec_mono = 83,
		L16_48K_125usec_stereo = 84,
		L16_48K_1msec_1ch = 85,
		L16_48K_1msec_2ch = 86,
		L16_48K_1msec_3ch = 87,
		L16_48K_1msec_4ch = 88,
		L16_48K_1msec_5ch = 89,
		L16_48K_1msec_6ch = 90,
		L16_48K_1msec_7ch = 91,
		L16_48K_1msec_8ch = 92,
		L24_48K_125usec_10ch = 93,
		L24_48K_125usec_11ch = 94,
		L24_48K_125usec_12ch = 95,
		L24_48K_125usec_13ch = 96,
		L24_48K_125usec_14ch = 97,
		L24_48K_125usec_15ch = 98,
		L24_48K_125usec_16ch = 99,
		L24_48K_125usec_3ch = 100,
		L24_48K_125usec_4ch = 101,
		L24_48K_125usec_5ch = 102,
		L24_48K_125usec_6ch = 103,
		L24_48K_125usec_7ch = 104,
		L24_48K_125usec_8ch = 105,
		L24_48K_125usec_9ch = 106,
		L24_48K_125usec_mono = 107,
		L24_48K_125usec_stereo = 108,
		L24_48K_1msec_1ch = 109,
		L24_48K_1msec_2Ch = 110,
		L24_48K_1msec_3ch = 111,
		L24_48K_1msec_4ch = 112,
		L24_48K_1msec_5ch = 113,
		L24_48K_1msec_6ch = 114,
		L24_48K_1msec_7ch = 115,
		L24_48K_1msec_8ch = 116,
		Mode1 = 117,
		Mode2 = 118,
		Mode3 = 119,
		Mode4 = 120,
		NONE = 121,
		S2022_6 = 122,
		Sdi_Muxed = 123,
		ST2110_30_10CH_16BIT_48K_125US = 124,
		ST2110_30_10CH_24BIT_48K_125US = 125,
		ST2110_30_11CH_16BIT_48K_125US = 126,
		ST2110_30_11CH_24BIT_48K_125US = 127,
		ST2110_30_12CH_16BIT_48K_125US = 128,
		ST2110_30_12CH_24BIT_48K_125US = 129,
		ST2110_30_13CH_16BIT_48K_125US = 130,
		ST2110_30_13CH_24BIT_48K_125US = 131,
		ST2110_30_14CH_16BIT_48K_125US = 132,
		ST2110_30_14CH_24BIT_48K_125US = 133,
		ST2110_30_15CH_16BIT_48K_125US = 134,
		ST2110_30_15CH_24BIT_48K_125US = 135,
		ST2110_30_16CH_16BIT_48K_125US = 136,
		ST2110_30_16CH_24BIT_48K_125US = 137,
		ST2110_30_1CH_16BIT_48K_125US = 138,
		ST2110_30_1CH_16BIT_48K_1MS = 139,
		ST2110_30_1CH_24BIT_48K_125US = 140,
		ST2110_30_1CH_24BIT_48K_1MS = 141,
		ST2110_30_2CH_16BIT_48K_125US = 142,
		ST2110_30_2CH_16BIT_48K_1MS = 143,
		ST2110_30_2CH_24BIT_48K_125US = 144,
		ST2110_30_2CH_24BIT_48K_1MS = 145,
		ST2110_30_3CH_16BIT_48K_125US = 146,
		ST2110_30_3CH_16BIT_48K_1MS = 147,
		ST2110_30_3CH_24BIT_48K_125US = 148,
		ST2110_30_3CH_24BIT_48K_1MS = 149,
		ST2110_30_4CH_16BIT_48K_125US = 150,
		ST2110_30_4CH_16BIT_48K_1MS = 151,
		ST2110_30_4CH_24BIT_48K_125US = 152,
		ST2110_30_4CH_24BIT_48K_1MS = 153,
		ST2110_30_5CH_16BIT_48K_125US = 154,
		ST2110_30_5CH_16BIT_48K_1MS = 155,
		ST2110_30_5CH_24BIT_48K_125US = 156,
		ST2110_30_5CH_24BIT_48K_1MS = 157,
		ST2110_30_6CH_16BIT_48K_125US = 158,
		ST2110_30_6CH_16BIT_48K_1MS = 159,
		ST2110_30_6CH_24BIT_48K_125US = 160,
		ST2110_30_6CH_24BIT_48K_1MS = 161,
		ST2110_30_7CH_16BIT_48K_125US = 162,
		ST2110_30_7CH_16BIT_48K_1MS = 163,
		ST2110_30_7CH_24BIT_48K_125US = 164,
		ST2110_30_7CH_24BIT_48K_1MS = 165,
		ST2110_30_8CH_16BIT_48K_125US = 166,
		ST2110_30_8CH_16BIT_48K_1MS = 167,
		ST2110_30_8CH_24BIT_48K_125US = 168,
		ST2110_30_8CH_24BIT_48K_1MS = 169,
		ST2110_30_9CH_16BIT_48K_125US = 170,
		ST2110_30_9CH_24BIT_48K_125US = 171,
		ST_2022_6 = 172,
		STEREO16_10_Chs_125uSec = 173,
		STEREO16_11_Chs_125uSec = 174,
		STEREO16_12_Chs_125uSec = 175,
		STEREO16_13_Chs_125uSec = 176,
		STEREO16_14_Chs_125uSec = 177,
		STEREO16_15_Chs_125uSec = 178,
		STEREO16_16_Chs_125uSec = 179,
		STEREO16_1_Chs_125uSec = 180,
		STEREO16_2_Chs_125uSec = 181,
		STEREO16_3_Chs_125uSec = 182,
		STEREO16_4_Chs_125uSec = 183,
		STEREO16_5_Chs_125uSec = 184,
		STEREO16_6_Chs_125uSec = 185,
		STEREO16_7_Chs_125uSec = 186,
		STEREO16_8_Chs_125uSec = 187,
		STEREO16_9_Chs_125uSec = 188,
		STEREO24_10_Chs_125uSec = 189,
		STEREO24_11_Chs_125uSec = 190,
		STEREO24_12_Chs_125uSec = 191,
		STEREO24_13_Chs_125uSec = 192,
		STEREO24_14_Chs_125uSec = 193,
		STEREO24_15_Chs_125uSec = 194,
		STEREO24_16_Chs_125uSec = 195,
		STEREO24_1_Chs_125uSec = 196,
		STEREO24_2_Chs_125uSec = 197,
		STEREO24_3_Chs_125uSec = 198,
		STEREO24_4_Chs_125uSec = 199,
		STEREO24_5_Chs_125uSec = 200,
		STEREO24_6_Chs_125uSec = 201,
		STEREO24_7_Chs_125uSec = 202,
		STEREO24_8_Chs_125uSec = 203,
		STEREO24_9_Chs_125uSec = 204,
	   /// <summary>
	   /// kIpAudioModeLast is one past the highest mode, 48. It can serve as an exclusive upper
	   /// bound or as the size of a table indexed by mode. A new mode takes 49, and this marker
	   /// moves up to 50. The names above 49 are not modes of this range.
	   /// </summary>
	   kIpAudioModeLast		=	49,     /*  Must add new values before this line								 */
	}
}
