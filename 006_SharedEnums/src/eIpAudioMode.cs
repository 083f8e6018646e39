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
	   /// <summary>
	   /// kIpAudioModeLast is one past the highest mode, 48. It can serve as an exclusive upper
	   /// bound or as the size of a table indexed by mode. A new mode takes 49, and this marker
	   /// moves up to 50.
	   /// </summary>
	   kIpAudioModeLast		=	49,     /*  Must add new values before this line								 */
	}
}
