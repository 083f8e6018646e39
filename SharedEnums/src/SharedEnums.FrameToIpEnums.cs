/*
 * Declares shared integer enumerations for frame rates, video modes, freeze and interpolation
 * modes, gearbox channels, cores, IDs and modes, wipe patterns, GPI actions and outputs, graphic
 * sources, HDR settings, hardware line-rate codes, image components and image-store channels,
 * inputs, outputs and types. There are no methods. The types connect only through their values,
 * and eGraphicSourceOffset computes its range from eGraphicSource. Many enums add First, Last,
 * Min, Max, Count or Default members that alias real members so callers can loop or range-check,
 * and some declare further named values outside those bounds. Because several names can share one
 * number, ToString on such a value may return any of them, and a switch cannot hold case labels
 * for two names with the same value.
 */
namespace SharedEnums
{
    /// <summary>
    /// Values 0 through 9 run one per rate in rising order, so a loop from kFpsFirst to kFpsLast
    /// inclusive visits ten selectors. kFpsUndefined at 999 lies far outside that range, so a
    /// First..Last test rejects it. C# zero-initializes enums, so an unassigned field of this type
    /// reads kFps2397, not kFpsDefault.
    /// </summary>
    public enum eFrameRateSelector
    {
        kFps2397 = 0,	   // 23.97fps
        kFps24 = 1,	   // 24fps
        kFps25 = 2,	   // 25fps
        kFps2997 = 3,      // 29.97fps
        kFps30 = 4,	   // 30fps
        kFps4795 = 5,      // 47.95fps
        kFps48 = 6,	   // 48fps
        kFps50 = 7,	   // 50fps
        kFps5994 = 8,      // 59.94fps
        kFps60 = 9,	   // 60fps
        /// <summary>
        /// kFpsDefault shares 8 with kFps5994, so it is an alias and not an eleventh selector. A
        /// switch cannot carry case labels for both names, and ToString on the value 8 may return
        /// either name.
        /// </summary>
        kFpsDefault = 8,   // default 2160p is 59.94
        kFpsFirst = 0,
        kFpsLast = 9,
        kFpsUndefined = 999
    }

    /// <summary>
    /// Holds one contiguous block of modes numbered 0 to 54, bounded by kVideo_First and
    /// kVideo_Last. A second block of named values starts at 56, past kVideo_NumModes. After that
    /// come aliases that reuse numbers from the first block. A zero-initialized field reads
    /// kVideo_525i_29Hz_4x3, not kVideo_Undefined or kVideo_Default.
    /// </summary>
    public enum eFrameVideoMode
    {
        /// <summary>
        /// At -1 this sits below kVideo_First, so it fails any First..Last range test, and using it
        /// directly as an array index would throw.
        /// </summary>
        kVideo_Undefined                  = -1,
        kVideo_525i_29Hz_4x3              =  0,
        kVideo_525i_29Hz_16x9             =  1,
        kVideo_625i_25Hz_4x3              =  2,
        kVideo_625i_25Hz_16x9             =  3,
        kVideo_720p_50Hz                  =  4,
        kVideo_720p_59Hz                  =  5,
        kVideo_720p_60Hz                  =  6,
        kVideo_1080i_25Hz                 =  7,
        kVideo_1080i_29Hz                 =  8,
        kVideo_1080i_30Hz                 =  9,
        kVideo_1080sf_23Hz                = 10,
        kVideo_1080sf_24Hz                = 11,
        kVideo_1080sf_25Hz                = 12,
        kVideo_1080sf_29Hz                = 13,
        kVideo_1080sf_30Hz                = 14,
        /// <summary>
        /// The A modes at 15 to 17 and the B modes at 18 to 20 are distinct values for the same
        /// three rates. The aliases further down map e1080p50_LevelB and FV2_HD1080P_B_50 to 18,
        /// and eHD1080p50 and FV2_HD1080P_50 to 15.
        /// </summary>
        kVideo_1080p_50Hz_A               = 15,
        kVideo_1080p_59Hz_A               = 16,
        kVideo_1080p_60Hz_A               = 17,
        kVideo_1080p_50Hz_B               = 18,
        kVideo_1080p_59Hz_B               = 19,
        kVideo_1080p_60Hz_B               = 20,
        /// <summary>
        /// The 4K 2SI modes at 21 to 23 and the 4K Quad modes at 24 to 26 fall inside
        /// kVideo_First_1080p..kVideo_Last_1080p (15 to 31), so that range test counts them as
        /// 1080p modes as well.
        /// </summary>
        kVideo_1080p_4K_2SI_50Hz_A        = 21,
        kVideo_1080p_4K_2SI_59Hz_A        = 22,
        kVideo_1080p_4K_2SI_60Hz_A        = 23,
        kVideo_1080p_4K_Quad_50Hz_A       = 24,
        kVideo_1080p_4K_Quad_59Hz_A       = 25,
        kVideo_1080p_4K_Quad_60Hz_A       = 26,
        /// <summary>
        /// The lower-rate progressive 1080p modes at 27 to 31 form the top of the 1080p range;
        /// kVideo_Last_1080p equals 31, which is kVideo_1080p_30Hz.
        /// </summary>
        kVideo_1080p_23Hz                 = 27,
        kVideo_1080p_24Hz                 = 28,
        kVideo_1080p_25Hz                 = 29,
        kVideo_1080p_29Hz                 = 30,
        kVideo_1080p_30Hz                 = 31,
        /// <summary>
        /// The 2160p modes at 50, 59 and 60 Hz take 32 to 34, while the lower-rate 2160p modes take
        /// 45 to 49. Sorting by number therefore does not sort 2160p modes by rate.
        /// </summary>
        kVideo_2160p_50Hz                 = 32,
        kVideo_2160p_59Hz                 = 33,
        kVideo_2160p_60Hz                 = 34,
        /// <summary>
        /// The 4K 2SI modes are split over three runs (21 to 23, 35 to 39, 40 to 44), and the 4K
        /// Quad modes over two (24 to 26, 50 to 54). Code that needs every 2SI or every Quad mode
        /// cannot use one numeric range.
        /// </summary>
        kVideo_1080sf_4K_2SI_23Hz         = 35,
        kVideo_1080sf_4K_2SI_24Hz         = 36,
        kVideo_1080sf_4K_2SI_25Hz         = 37,
        kVideo_1080sf_4K_2SI_29Hz         = 38,
        kVideo_1080sf_4K_2SI_30Hz         = 39,
        kVideo_1080p_4K_2SI_23Hz          = 40,
        kVideo_1080p_4K_2SI_24Hz          = 41,
        kVideo_1080p_4K_2SI_25Hz          = 42,
        kVideo_1080p_4K_2SI_29Hz          = 43,
        kVideo_1080p_4K_2SI_30Hz          = 44,
        kVideo_2160p_23Hz                 = 45,
        kVideo_2160p_24Hz                 = 46,
        kVideo_2160p_25Hz                 = 47,
        kVideo_2160p_29Hz                 = 48,
        kVideo_2160p_30Hz                 = 49,
        kVideo_1080p_4K_Quad_23Hz         = 50,
        kVideo_1080p_4K_Quad_24Hz         = 51,
        kVideo_1080p_4K_Quad_25Hz         = 52,
        kVideo_1080p_4K_Quad_29Hz         = 53,
        kVideo_1080p_4K_Quad_30Hz         = 54,

        /// <summary>
        /// kVideo_Default equals 8, the same value as kVideo_1080i_29Hz, so it adds no mode to the
        /// 55 counted by kVideo_NumModes.
        /// </summary>
        kVideo_Default                    =  8,
        kVideo_First                      =  0,
        kVideo_Last                       = 54,
        kVideo_Last_Frame_Operating_Mode  = 54,
        /// <summary>
        /// NumModes must stay Last - First + 1 (54 - 0 + 1 = 55). A new mode needs Last,
        /// Last_Frame_Operating_Mode and NumModes raised together. The names after
        /// kVideo_Last_1080p are not modes of this range: they take numbers above it.
        /// </summary>
        kVideo_NumModes                   = 55,

        // these used to remap videomodes to linerates
        kVideo_First_1080p                = 15,
        /// <summary>
        /// The 1080p span runs from 15 to 31 inclusive, which is 17 values. Worked: 22
        /// (kVideo_1080p_4K_2SI_59Hz_A) passes a First_1080p..Last_1080p test, and 32
        /// (kVideo_2160p_50Hz) fails it.
        /// </summary>
        kVideo_Last_1080p                 = 31,
        /// <summary>
        /// AirMix_OSD holds 493, the largest number in the enum, though it is listed first in the
        /// second block. The values after it step by one from ATOM_2SI at 56 to XGEN_SDQS_C_MODE at
        /// 487, then resume at 489 with kNTSC_MODE and end at kAES_MODE, 492.
        /// </summary>
        AirMix_OSD = 493,
        /// <summary>
        /// Every value in this block lies above kVideo_Last (54) and kVideo_NumModes (55). Loops or
        /// arrays bounded by those members never reach these values, and a value such as eNTSC
        /// (163) used as an index into a 55-slot table would go out of range.
        /// </summary>
        ATOM_2SI = 56,
        ATOM_2SI_u2 = 57,
        ATOM_2SI_u3 = 58,
        ATOM_4SDI_QUAD_STREAM_SDQS = 59,
        ATOM_4SDI_QUAD_STREAM_SDQS_U2_1080 = 60,
        ATOM_4SDI_QUAD_STREAM_SDQS_U2_2160 = 61,
        ATOM_8SDI_OCTAL_STREAM_SDQS_A1_B1_C1 = 62,
        ATOM_8SDI_OCTAL_STREAM_SDQS_A1_U2_1080 = 63,
        ATOM_8SDI_OCTAL_STREAM_SDQS_A2_U2_1080 = 64,
        ATOM_ALONE = 65,
        ATOM_ALONE_U2_1080 = 66,
        ATOM_ALONE_U2_2160 = 67,
        ATOM_SI_4GB_QUAD_LINK_UHD1 = 68,
        ATOM_SI_4GB_QUAD_LINK_UHD2 = 69,
        BMD_HD_1080_2022 = 70,
        BMD_HD_1080_2110 = 71,
        BMD_HD_2160_2022 = 72,
        BMD_HD_2160_2110_10bit = 73,
        CNL_2110 = 74,
        COMP1080I50 = 75,
        COMP1080I5994 = 76,
        COMP1080I60 = 77,
        e1080i50_2_1 = 78,
        e1080i5994_2_1 = 79,
        e1080i60_2_1 = 80,
        e1080p50_1_1 = 81,
        e1080p50_DL = 82,
        e1080p5994_1_1 = 83,
        e1080p5994_DL = 84,
        e1080p6 = 85,
        e1080p60_1_1 = 86,
        e1080p60_DL = 87,
        e1080sf2398_2_1 = 88,
        e1080sf24_2_1 = 89,
        e1080sf25_2_1 = 90,
        e1080sf2997_2_1 = 91,
        e1080sf30_2_1 = 92,
        e2160p234 = 93,
        e2160p24_2SI = 94,
        e2160p24SF35 = 95,
        e2160p252 = 96,
        e2160p252_2SI = 97,
        e2160p252SF35 = 98,
        e2160p2997_2SI = 99,
        e2160p2997SF35 = 100,
        e2160p30_2SI = 101,
        e2160p30SF35 = 102,
        e2160p50_2SI = 103,
        e2160p50SF35 = 104,
        e2160p5994_2SI = 105,
        e2160p5994SF35 = 106,
        e2160p60_2SI = 107,
        e2160p60SF35 = 108,
        e2160p6_2SI = 109,
        e2160p6SF35 = 110,
        e525i2997_270Mb = 111,
        e525i2997_DL = 112,
        e625_270Mb = 113,
        e625_270Mb_VBI = 114,
        e720p50_1_1 = 115,
        e720p5994_1_1 = 116,
        e720p60_1_1 = 117,
        eChassisMgrMode = 118,
        eFVM_1080p_24_SMPTE_274 = 119,
        eFVM_1080p_25_SMPTE_274 = 120,
        eFVM_1080p_30_SMPTE_274 = 121,
        eFVM_1080p_50_SMPTE_274 = 122,
        eFVM_1080p_5994_RP_211 = 123,
        eFVM_1080p_60_SMPTE_274 = 124,
        eFVM_2160p_30_SMPTE_2036 = 125,
        eFVM_720p_5994_ST296 = 126,
        eFVM_720p_60_ST296 = 127,
        eHD1080p2398_2 = 128,
        eHD1080p2400_2 = 129,
        eHD1080p2500_2 = 130,
        eHD1080p2997_2 = 131,
        eHD1080p3000_2 = 132,
        eHD1080p50_2 = 133,
        eHD1080p50_3 = 134,
        eHD1080p50_4 = 135,
        eHD1080p5994_2 = 136,
        eHD1080p5994_3 = 137,
        eHD1080p5994_4 = 138,
        eHD1080p6000_2 = 139,
        eHD1080p6000_3 = 140,
        eHD1080p6000_4 = 141,
        eHD1080psf2398_2 = 142,
        eHD1080psf2400_2 = 143,
        eHD1080psf2500_2 = 144,
        eHD1080psf2997_2 = 145,
        eHD1080psf3000_2 = 146,
        eHD2160p2398_2 = 147,
        eHD2160p2400_2 = 148,
        eHD2160p2500_2 = 149,
        eHD2160p2997_2 = 150,
        eHD2160p3000_2 = 151,
        eHD2160p50_2 = 152,
        eHD2160p50_3 = 153,
        eHD2160p5994_2 = 154,
        eHD2160p5994_3 = 155,
        eHD2160p6000_2 = 156,
        eHD2160p6000_3 = 157,
        ei2k2398 = 158,
        ei2k2400 = 159,
        ei2k2500 = 160,
        ei2k2997 = 161,
        ei2k3000 = 162,
        eNTSC = 163,
        eNTSCsf = 164,
        ePAL = 165,
        ePALsf = 166,
        eStandAloneMode = 167,
        eUHDsf2398 = 168,
        eUHDsf2400 = 169,
        eUHDsf2500 = 170,
        eUHDsf2997 = 171,
        eUHDsf3000 = 172,
        Frame_4k_Band1_50i = 173,
        Frame_4k_Band1_59_94i = 174,
        Frame_4k_Band2A_50i = 175,
        Frame_4k_Band2A_59_94i = 176,
        Frame_4k_Band2B_50i = 177,
        Frame_4k_Band3_50i = 178,
        Frame_4ke_Band1_50i = 179,
        Frame_4ke_Band1_59_94i = 180,
        Frame_4ke_Band1_60i = 181,
        Frame_4ke_Band2A_50i = 182,
        Frame_4ke_Band2A_59_94i = 183,
        Frame_4ke_Band2A_60i = 184,
        Frame_4ke_Band2B_50i = 185,
        Frame_4ke_Band2B_59_94i = 186,
        Frame_4ke_Band3_50i = 187,
        Frame_4ke_Band3_59_94i = 188,
        Frame_8k2si_Band1_50i = 189,
        Frame_8k2si_Band1_59_94i = 190,
        Frame_8k2si_Band2A_50i = 191,
        Frame_8k2si_Band2A_59_94i = 192,
        Frame_8k2si_Band2B_50i = 193,
        Frame_8k2si_Band2B_59_94i = 194,
        Frame_8k2si_Band3_50i = 195,
        Frame_8k2si_Band3_59_94i = 196,
        Frame_8k_Quad_Band1_50i = 197,
        Frame_8k_Quad_Band1_59_94i = 198,
        Frame_8k_Quad_Band2A_50i = 199,
        Frame_8k_Quad_Band2A_59_94i = 200,
        Frame_8k_Quad_Band2B_50i = 201,
        Frame_8k_Quad_Band2B_59_94i = 202,
        Frame_8k_Quad_Band3_50i = 203,
        Frame_8k_Quad_Band3_59_94i = 204,
        FRAME_F119 = 205,
        FRAME_F59 = 206,
        FRAME_F60 = 207,
        FrameVideoModeMd9p4 = 208,
        FrameVideoModeStandard = 209,
        FRMT_525 = 210,
        FRMT_525_16X9 = 211,
        FRMT_625 = 212,
        FRMT_625_16X9 = 213,
        FRMT_NTSC = 214,
        FRMT_NTSC_2398_PSF = 215,
        FRMT_NTSC_2398_SEG_FRAME = 216,
        FRMT_NTSC_2398DA_SEG = 217,
        FRMT_NTSC_2997_SEG_FRAME = 218,
        FRMT_NTSC_COMPUTER = 219,
        FRMT_NTSC_SF = 220,
        FRMT_NTSC_SF_COMPUTER = 221,
        FRMT_NTSC_SF_COMPUTER_NON_CAP = 222,
        FRMT_NTSC_SF_NON_CAP = 223,
        FV2_DirectConvert_HD1080P_50 = 224,
        FV2_DirectConvert_HD1080P_5994 = 225,
        FV2_DirectConvert_HD1080P_6000 = 226,
        FV2_HD1080P_A_50 = 227,
        FV2_HD1080P_A_5994 = 228,
        FV2_HD1080P_A_6000 = 229,
        FV2_MediaExchange1080SF23976 = 230,
        FV2_MediaExchange1080SF2400 = 231,
        FV2_MediaExchange1080SF25 = 232,
        FV2_MediaExchange1080SF2997 = 233,
        FV2_MediaExchange1080SF3000 = 234,
        FV2_None = 235,
        FV2_SD525I_2997 = 236,
        FV2_SD525I_Highmark = 237,
        FV2_SD625I_25 = 238,
        FV2_SD625I_Highmark = 239,
        FV2_SMPTE2081080SF23976 = 240,
        FV2_SMPTE2081080SF2400 = 241,
        FV2_SMPTE2081080SF25 = 242,
        FV2_SMPTE2081080SF2997 = 243,
        FV2_SMPTE2081080SF2997_50 = 244,
        FV2_SMPTE2081080SF3000 = 245,
        FV2_SMPTE2081080SF3000_50 = 246,
        FV2_SMPTE2082160P_2397 = 247,
        FV2_SMPTE2082160P_24 = 248,
        FV2_SMPTE2082160P_2400 = 249,
        FV2_SMPTE2082160P_2500 = 250,
        FV2_SMPTE2082160P_2997 = 251,
        FV2_SMPTE2082160P_2997_50_Alt1 = 252,
        FV2_SMPTE2082160P_2997_50_Alt2 = 253,
        FV2_SMPTE2082160P_3000 = 254,
        FV2_SMPTE2082160P_3000_50 = 255,
        FV2_SMPTE2082160P_3000_50_Alt1 = 256,
        FV2_SMPTE2082160P_3000_50_Alt2 = 257,
        FV2_SMPTE2082160P_50 = 258,
        FV2_SMPTE2082160P_5394_11 = 259,
        FV2_SMPTE2082160P_5994 = 260,
        FV2_SMPTE2082160P_5994_24 = 261,
        FV2_SMPTE2082160P_5994_505 = 262,
        FV2_SMPTE2082160P_5994_505_Alt1 = 263,
        FV2_SMPTE2082160P_5994_505_Alt2 = 264,
        FV2_SMPTE2082160P_6000 = 265,
        FV2_SMPTE2082160P_6000_11 = 266,
        FV2_SMPTE2082160P_6000_24 = 267,
        FV2_SMPTE2082160P_6000_505 = 268,
        FV2_SMPTE2082160P_6000_505_Alt2 = 269,
        FV2_SMPTE2082160P_6000_50_Alt1 = 270,
        FV2_SMPTE21081080SF23976 = 271,
        FV2_SMPTE21081080SF2400 = 272,
        FV2_SMPTE21081080SF25 = 273,
        FV2_SMPTE21081080SF2997 = 274,
        FV2_SMPTE21081080SF3000 = 275,
        FV2_SMPTE2108_HD1080P_50 = 276,
        FV2_SMPTE2108_HD1080P_5994 = 277,
        FV2_SMPTE2108_HD1080P_6000 = 278,
        HD1035I50 = 279,
        HD1035I5994 = 280,
        HD1035I60 = 281,
        HD1080I50Linear = 282,
        HD1080I5994Linear = 283,
        HD1080I60Linear = 284,
        HD1080P25Linear = 285,
        HD1080P2997Linear = 286,
        HD1080P30Linear = 287,
        HD1080P50Linear = 288,
        HD1080P5994Linear = 289,
        HD1440I50 = 290,
        HD1440I5994 = 291,
        HD1440I60 = 292,
        HD709I50 = 293,
        HD709I5994 = 294,
        HD709I5994Linear = 295,
        HD709I60 = 296,
        HD720P2398 = 297,
        HD720P2398Linear = 298,
        HD720P2997 = 299,
        HD720P2997Linear = 300,
        HD720P50Linear = 301,
        HD720P5994Linear = 302,
        HD720P60Linear = 303,
        HD_3G_4K = 304,
        IP_IN100GA_OUT3G = 305,
        IP_IN100GB_OUT3G = 306,
        IP_IN10GA_OUT3G = 307,
        IP_IN10GB_OUT3G = 308,
        IP_IN25GA_OUT3G = 309,
        IP_IN25GB_OUT3G = 310,
        IP_IN3GA_OUT3GLB = 311,
        IP_IN3GB_OUT3GLB = 312,
        IP_IN40GA_OUT3G = 313,
        IP_IN40GB_OUT3G = 314,
        IRT_16_9_1080_lb_SDI = 315,
        IRT_16_9_720_lb_SDI = 316,
        IRT_16_9_720_SD_SDI = 317,
        ISOATOM_2SI = 318,
        ISOATOM_2SI_2SI_atoms_1080_SWP1 = 319,
        ISOATOM_2SI_2SI_atoms_2160_SWP2 = 320,
        ISOATOM_2SI_2SIatoms_1080_SWP1 = 321,
        ISOATOM_2SI_TWO_SI_2160 = 322,
        ISOATOM_2SI_U1_1080 = 323,
        ISOATOM_2SI_U1_2160 = 324,
        ISOATOM_2SI_U4_1080 = 325,
        ISOATOM_2SI_U4_1080_2SI_atoms = 326,
        ISOATOM_2SI_U4_2160 = 327,
        ISOATOM_2SI_U4_3G = 328,
        ISOATOM_2SI_UHD4_1080 = 329,
        ISOATOM_2SI_UHD4_1080_2SI_atoms = 330,
        ISOATOM_2SI_UHD4_2_SI_atoms_1080_SWP2 = 331,
        ISOATOM_2SI_UHD4_3G = 332,
        ISOATOM_ALONE = 333,
        ISOATOM_ALONE_U2_1080 = 334,
        ISOATOM_ALONE_U2_2160 = 335,
        ISOATOM_ALONE_U4_1080 = 336,
        ISOATOM_ALONE_U4_2160 = 337,
        ISOATOM_SDQS_U4_1080 = 338,
        ISOATOM_SDQS_U4_1080_2SI_atoms = 339,
        kMode_1080o_2398_8b = 340,
        kMode_1080o_24_8b = 341,
        kMode_1080o_25_8b = 342,
        kMode_1080o_2997_8b = 343,
        kMode_1080o_30_8b = 344,
        kMode_1080p_2398_8b = 345,
        kMode_1080p_2398_8b_slow = 346,
        kMode_1080p_24_8b = 347,
        kMode_1080p_24_8b_slow = 348,
        kMode_1080p_25_8b = 349,
        kMode_1080p_25_8b_slow = 350,
        kMode_1080p_2997_8b = 351,
        kMode_1080p_2997_8b_slow = 352,
        kMode_1080p_30_8b = 353,
        kMode_1080p_30_8b_slow = 354,
        kMode_1080p_50_8b = 355,
        kMode_1080p_5994_8b = 356,
        kMode_1080p_60_8b = 357,
        kMode_10i_1080i_50 = 358,
        kMode_10i_1080i_5994 = 359,
        kMode_10i_1080o_2398_10b = 360,
        kMode_10i_1080o_24_10b = 361,
        kMode_10i_1080o_25_10b = 362,
        kMode_10i_1080o_2997_10b = 363,
        kMode_10i_1080o_30_10b = 364,
        kMode_10i_1080p_2398_10b = 365,
        kMode_10i_1080p_2398_10b_slow = 366,
        kMode_10i_1080p_24_10b = 367,
        kMode_10i_1080p_24_10b_slow = 368,
        kMode_10i_1080p_25_10b = 369,
        kMode_10i_1080p_25_10b_slow = 370,
        kMode_10i_1080p_2997_10b = 371,
        kMode_10i_1080p_2997_10b_slow = 372,
        kMode_10i_1080p_30_10b = 373,
        kMode_10i_1080p_30_10b_slow = 374,
        kMode_10i_1080p_50_10b = 375,
        kMode_10i_1080p_5994_10b = 376,
        kMode_10i_1080p_60_10b = 377,
        kMode_10i_2160p_50_10b = 378,
        kMode_10i_2160p_5994_10b = 379,
        kMode_10i_2160p_60_10b = 380,
        kMode_10i_4kqhd5994_10b = 381,
        kMode_10i_4kqhd_50_10b = 382,
        kMode_10i_4kqhd_60_10b = 383,
        kMode_10i_720p_50_10b = 384,
        kMode_10i_720p_5994_10b = 385,
        kMode_10i_720p_60_10b = 386,
        kMode_2160p_2398_8b = 387,
        kMode_2160p_24_8b = 388,
        kMode_2160p_25_8b = 389,
        kMode_2160p_2997_8b = 390,
        kMode_2160p_30_8b = 391,
        kMode_2160p_50_8b = 392,
        kMode_2160p_5994_8b = 393,
        kMode_2160p_60_8b = 394,
        kMode_4kqhd5994_8b = 395,
        kMode_4kqhd_50_8b = 396,
        kMode_4kqhd_60_8b = 397,
        kMode_720p_50_8b = 398,
        kMode_720p_5994_8b = 399,
        kMode_720p_60_8b = 400,
        kMode_NTSC = 401,
        kMode_NTSCJ = 402,
        kMode_PAL = 403,
        NonRecord = 404,
        NTSC = 405,
        OFF = 406,
        PAL = 407,
        PixelFive_16_9_1080_Component = 408,
        PixelFive_16_9_1080_SDI = 409,
        PixelFive_16_9_1080_Wrap_Component = 410,
        PixelFive_16_9_1080_Wrap_SDI = 411,
        PixelFive_16_9_720_Analog = 412,
        PixelFive_16_9_720_Component = 413,
        PixelFive_16_9_720_SDI = 414,
        PixelFive_4_3_720PT3_Analog = 415,
        PixelFive_4_3_720PT3_Component = 416,
        PixelFive_4_3_720PT3_SDI = 417,
        PixelFive_4_3_720PT3V2_Component = 418,
        PixelFive_4_3_720PT3V2_SDI = 419,
        PsF_HD_SDI = 420,
        SD_CX_Component = 421,
        UHD2 = 422,
        UHD2160I50 = 423,
        UHD2160I50Hlg = 424,
        UHD2160I50Linear = 425,
        UHD2160I5994 = 426,
        UHD2160I5994Hlg = 427,
        UHD2160I5994Linear = 428,
        UHD2160I60 = 429,
        UHD2160I60Hlg = 430,
        UHD2160I60Linear = 431,
        UHD2160P25Hlg = 432,
        UHD2160P25Linear = 433,
        UHD2160P2997Hlg = 434,
        UHD2160P2997Linear = 435,
        UHD2160P30Hlg = 436,
        UHD2160P30Linear = 437,
        UHD2160P50Hlg = 438,
        UHD2160P50Linear = 439,
        UHD2160P5994Hlg = 440,
        UHD2160P5994Linear = 441,
        VIDEOMODE_3G_2SMPTE362_29dot970i_1920x1080_1920x1080 = 442,
        VIDEOMODE_3G_2SMPTE362_29dot970iAmp_1920x1080_1920x1080 = 443,
        VIDEOMODE_3G_4SMPTE_29dot970i_3840x2160_3840x2160 = 444,
        VIDEOMODE_3G_4SMPTE_29dot970iAmp_3840x2160_3840x2160 = 445,
        VIDEOMODE_3G_4SMPTE_29dot970iM_3840x2160_3840x2160 = 446,
        VIDEOMODE_3G_4SMPTE_29dot970M_3840x2160_3840x2160 = 447,
        VIDEOMODE_3G__29dot970iM_1920x1080_1920x1080 = 448,
        VIDEOMODE_3G__29dot970M_1920x1080_1920x1080 = 449,
        VIDEOMODE_3G_Mbpsi_29dot970i_1280x720_1280x720 = 450,
        VIDEOMODE_3G_Mbpsi_29dot970iAmp_1280x720_1280x720 = 451,
        VIDEOMODE_3G_QuadSplit_29dot970iM_1920x1080_1920x1080 = 452,
        VIDEOMODE_3G_QuadSplit_29dot970M_1920x1080_1920x1080 = 453,
        VIDEOMODE_6G_4SMPTSW24_29dot970i_3840x2160_3840x2160 = 454,
        VIDEOMODE_6G_4SMPTSW24_29dot970iAmp_3840x2160_3840x2160 = 455,
        VIDEOMODE_6G_4SMPTSW24_29dot970iM_3840x2160_3840x2160 = 456,
        VIDEOMODE_6G_4SMPTSW24_29dot970M_3840x2160_3840x2160 = 457,
        VIDEOMODE_HD_292_1_29dot970iM_1920x1080_1920x1080 = 458,
        VIDEOMODE_HD_292_1_29dot970M_1920x1080_1920x1080 = 459,
        VIDEOMODE_HD_292_2_29dot970iM_1280x720_1280x720 = 460,
        VIDEOMODE_HD_292_2_29dot970M_1280x720_1280x720 = 461,
        VIDEOMODE_HD_8x1_2_2_3_SMPTE424_29dot970iM_1920x1080_1920x1080 = 462,
        VIDEOMODE_HD_8x1_2_2_3_SMPTE424_29dot970M_1920x1080_1920x1080 = 463,
        VIDEOMODE_HD_8x1_2_2_4_SMPTE424_29dot970iM_1920x1080_1920x1080 = 464,
        VIDEOMODE_HD_8x1_2_2_4_SMPTE424_29dot970M_1920x1080_1920x1080 = 465,
        VIDEOMODE_SD_420_1_480i_Clocked = 466,
        VIDEOMODE_SD_420_1_576i = 467,
        VIDEOMODE_SD_420_1_576p_Clocked = 468,
        VIDEOMODE_SD_4x1_1_101_1_SMPTE259_29M_720x486_720x480 = 469,
        VIDEOMODE_SD_4x1_1_101_2_SMPTE259_29M_720x486_720x480 = 470,
        VIDEOMODE_SD_Hanc_486i = 471,
        XGEN_0A_MODE = 472,
        XGEN_0B_MODE = 473,
        XGEN_1A_MODE = 474,
        XGEN_1B_MODE = 475,
        XGEN_2A_MODE = 476,
        XGEN_2B_MODE = 477,
        XGEN_3A_MODE = 478,
        XGEN_3B_MODE = 479,
        XGEN_4A_MODE = 480,
        XGEN_4B_MODE = 481,
        XGEN_5A_MODE = 482,
        XGEN_5B_MODE = 483,
        XGEN_6A_MODE = 484,
        XGEN_SDQS_A_MODE = 485,
        XGEN_SDQS_B_MODE = 486,
        XGEN_SDQS_C_MODE = 487,
        kNTSC_MODE = 489,
        kPAL_MODE = 490,
        kHD_MODE = 491,
        kAES_MODE = 492,
        /// <summary>
        /// From here on, every name equals a mode in 0 to 54 and so adds no new number. For
        /// example, e1080p24, eHD1080p2400 and kVideo_1080p_24Hz all equal 28, so Enum.GetName on
        /// 28 can return any of them.
        /// </summary>
        e1080p24 = kVideo_1080p_24Hz,
        e1080p25 = kVideo_1080p_25Hz,
        e1080p2997 = kVideo_1080p_29Hz,
        e1080p30 = kVideo_1080p_30Hz,
        e1080p50_LevelB = kVideo_1080p_50Hz_B,
        e1080p50_Quad = kVideo_1080p_4K_Quad_50Hz_A,
        e1080p5994_LevelB = kVideo_1080p_59Hz_B,
        e1080p5994_Quad = kVideo_1080p_4K_Quad_59Hz_A,
        e1080p60_LevelB = kVideo_1080p_60Hz_B,
        e1080p60_Quad = kVideo_1080p_4K_Quad_60Hz_A,
        e2160p24 = kVideo_2160p_24Hz,
        e2160p2997 = kVideo_2160p_29Hz,
        e2160p30 = kVideo_2160p_30Hz,
        e2160p50 = kVideo_2160p_50Hz,
        e2160p5994 = kVideo_2160p_59Hz,
        e2160p60 = kVideo_2160p_60Hz,
        /// <summary>
        /// The interlaced aliases carry a different rate figure from the mode they stand for.
        /// eHD1080i50, FV2_HD1080I_25, HD1080I50 and kMode_1080i_50 all equal kVideo_1080i_25Hz
        /// (7), and the 5994, 2997 and 29 names all equal 8.
        /// </summary>
        eHD1080i50 = kVideo_1080i_25Hz,
        eHD1080i5994 = kVideo_1080i_29Hz,
        eHD1080i6000 = kVideo_1080i_30Hz,
        eHD1080p2398 = kVideo_1080p_23Hz,
        eHD1080p2400 = kVideo_1080p_24Hz,
        eHD1080p2500 = kVideo_1080p_25Hz,
        eHD1080p2997 = kVideo_1080p_29Hz,
        eHD1080p3000 = kVideo_1080p_30Hz,
        eHD1080p50 = kVideo_1080p_50Hz_A,
        eHD1080p5994 = kVideo_1080p_59Hz_A,
        eHD1080p6000 = kVideo_1080p_60Hz_A,
        eHD1080psf2398 = kVideo_1080sf_23Hz,
        eHD1080psf2400 = kVideo_1080sf_24Hz,
        eHD1080psf2500 = kVideo_1080sf_25Hz,
        eHD1080psf2997 = kVideo_1080sf_29Hz,
        eHD1080psf3000 = kVideo_1080sf_30Hz,
        eHD2160p2398 = kVideo_2160p_23Hz,
        eHD2160p2400 = kVideo_2160p_24Hz,
        eHD2160p2500 = kVideo_2160p_25Hz,
        eHD2160p2997 = kVideo_2160p_29Hz,
        eHD2160p3000 = kVideo_2160p_30Hz,
        eHD2160p50 = kVideo_2160p_50Hz,
        eHD2160p5994 = kVideo_2160p_59Hz,
        eHD2160p6000 = kVideo_2160p_60Hz,
        eHD720p50 = kVideo_720p_50Hz,
        eHD720p5994 = kVideo_720p_59Hz,
        eHD720p6000 = kVideo_720p_60Hz,
        FV2_HD1080I_25 = kVideo_1080i_25Hz,
        FV2_HD1080I_2997 = kVideo_1080i_29Hz,
        FV2_HD1080I_3000 = kVideo_1080i_30Hz,
        FV2_HD1080P_50 = kVideo_1080p_50Hz_A,
        FV2_HD1080P_5994 = kVideo_1080p_59Hz_A,
        FV2_HD1080P_6000 = kVideo_1080p_60Hz_A,
        FV2_HD1080P_B_50 = kVideo_1080p_50Hz_B,
        FV2_HD1080P_B_5994 = kVideo_1080p_59Hz_B,
        FV2_HD1080P_B_6000 = kVideo_1080p_60Hz_B,
        FV2_HD1080SF_23976 = kVideo_1080sf_23Hz,
        FV2_HD1080SF_2400 = kVideo_1080sf_24Hz,
        FV2_HD1080SF_2500 = kVideo_1080sf_25Hz,
        FV2_HD1080SF_2997 = kVideo_1080sf_29Hz,
        FV2_HD1080SF_3000 = kVideo_1080sf_30Hz,
        FV2_HD720P_50 = kVideo_720p_50Hz,
        FV2_HD720P_5994 = kVideo_720p_59Hz,
        FV2_HD720P_6000 = kVideo_720p_60Hz,
        HD1080I50 = kVideo_1080i_25Hz,
        HD1080I5994 = kVideo_1080i_29Hz,
        HD1080I60 = kVideo_1080i_30Hz,
        /// <summary>
        /// HD1080P25 equals kVideo_1080p_25Hz (29), while HD1080P25Linear above holds its own
        /// value, 285. The Linear names are therefore separate values and not aliases of the plain
        /// ones.
        /// </summary>
        HD1080P25 = kVideo_1080p_25Hz,
        HD1080P2997 = kVideo_1080p_29Hz,
        HD1080P30 = kVideo_1080p_30Hz,
        HD1080P50 = kVideo_1080p_50Hz_A,
        HD1080P5994 = kVideo_1080p_59Hz_A,
        HD720P50 = kVideo_720p_50Hz,
        HD720P5994 = kVideo_720p_59Hz,
        HD720P60 = kVideo_720p_60Hz,
        kMode_1080i_50 = kVideo_1080i_25Hz,
        kMode_1080i_5994 = kVideo_1080i_29Hz,
        UHD2160P25 = kVideo_2160p_25Hz,
        UHD2160P2997 = kVideo_2160p_29Hz,
        UHD2160P30 = kVideo_2160p_30Hz,
        UHD2160P50 = kVideo_2160p_50Hz,
        UHD2160P5994 = kVideo_2160p_59Hz,
	} // eFrameVideoMode

    /// <summary>
    /// Members take implicit values 0 to 3 in the order listed, so inserting a line before
    /// kShowFrame renumbers every member after it. A zero-initialized value reads kShowProgressive.
    /// </summary>
    public enum eFreezeMode
    {
        kShowProgressive,               // Unsegmented frame mode
        kShowFieldOne,                  // Field one mode
        kShowFieldTwo,                  // Field two mode
        kShowFrame                      // Original frame mode (AB field)
    }

    /// <summary>
    /// kNeitherSrc is 0, and kBothSrc (3) equals kFrontSrc (1) OR kBackSrc (2). The four values
    /// cover every pairing and can be tested bitwise after a cast to int, though the type declares
    /// no Flags attribute.
    /// </summary>
    public enum eFrontBackType
    {
        kNeitherSrc = 0,                // --,--
        kFrontSrc,                      // FS,--
        kBackSrc,                       // --,BS
        kBothSrc                        // FS,BS
    }

    /// <summary>
    /// Inputs and auxiliary outputs interleave in blocks. Inputs 1 to 8 take 0 to 7, aux 1 to 4
    /// take 8 to 11, inputs 9 to 16 take 12 to 19, and aux 5 to 8 take 20 to 23.
    /// </summary>
    public enum eGearBoxChannelID
    {
        kGearBoxChannel_InputSrc_1 = 0,
        kGearBoxChannel_InputSrc_2 = 1,
        kGearBoxChannel_InputSrc_3 = 2,
        kGearBoxChannel_InputSrc_4 = 3,
        kGearBoxChannel_InputSrc_5 = 4,
        kGearBoxChannel_InputSrc_6 = 5,
        kGearBoxChannel_InputSrc_7 = 6,
        kGearBoxChannel_InputSrc_8 = 7,
        kGearBoxChannel_AuxOutput_1 = 8,
        kGearBoxChannel_AuxOutput_2 = 9,
        kGearBoxChannel_AuxOutput_3 = 10,
        kGearBoxChannel_AuxOutput_4 = 11,
        kGearBoxChannel_InputSrc_9 = 12,
        kGearBoxChannel_InputSrc_10 = 13,
        kGearBoxChannel_InputSrc_11 = 14,
        kGearBoxChannel_InputSrc_12 = 15,
        kGearBoxChannel_InputSrc_13 = 16,
        kGearBoxChannel_InputSrc_14 = 17,
        kGearBoxChannel_InputSrc_15 = 18,
        kGearBoxChannel_InputSrc_16 = 19,
        kGearBoxChannel_AuxOutput_5 = 20,
        kGearBoxChannel_AuxOutput_6 = 21,
        kGearBoxChannel_AuxOutput_7 = 22,
        kGearBoxChannel_AuxOutput_8 = 23,
        /// <summary>
        /// These ranges overlap. InputSrc_MIN..MAX spans 0 to 19 and so includes aux 1 to 4 (8 to
        /// 11), and AuxOutput_MIN..MAX spans 8 to 23 and includes inputs 9 to 16. Worked:
        /// kGearBoxChannel_AuxOutput_3 (10) passes an input range test. Telling inputs from outputs
        /// needs the block boundaries 7/8, 11/12 and 19/20.
        /// </summary>
        kGearBoxChannel_InputSrc_MIN = kGearBoxChannel_InputSrc_1,
        kGearBoxChannel_InputSrc_MAX = kGearBoxChannel_InputSrc_16,
        kGearBoxChannel_AuxOutput_MIN = kGearBoxChannel_AuxOutput_1,
        kGearBoxChannel_AuxOutput_MAX = kGearBoxChannel_AuxOutput_8,
        /// <summary>
        /// kGearBoxChannel_MIN..MAX spans all channels, 0 to 23. kGearBoxChannel_Invalid (24) is
        /// the first number past them, and its value equals the channel count.
        /// </summary>
        kGearBoxChannel_MIN = kGearBoxChannel_InputSrc_MIN,
        kGearBoxChannel_MAX = kGearBoxChannel_AuxOutput_MAX,
        kGearBoxChannel_Invalid = 24
    }

    /// <summary>
    /// The valid cores are 0 and 1, both below kGearBoxCore_COUNT (2), so counting up from 0 while
    /// below COUNT visits both. kGearBoxCore_INVALID (-1) sits below them, and a zero-initialized
    /// field reads kGearBoxCore1.
    /// </summary>
    public enum eGearBoxCoreID
    {
        kGearBoxCore_INVALID = -1,
        kGearBoxCore1 = 0,
        kGearBoxCore2 = 1,
        kGearBoxCore_COUNT = 2
    }

    /// <summary>
    /// Each kGearBoxID_n equals n - 1, so kGearBoxID_1 is 0 and kGearBoxID_288 is 287. The value is
    /// a zero-based index, while the number in the name counts from one.
    /// </summary>
    public enum eGearBoxID
    {
        kGearBoxID_1 = 0, kGearBoxID_2 = 1, kGearBoxID_3 = 2, kGearBoxID_4 = 3,
        kGearBoxID_5 = 4, kGearBoxID_6 = 5, kGearBoxID_7 = 6, kGearBoxID_8 = 7,
        kGearBoxID_9 = 8, kGearBoxID_10 = 9, kGearBoxID_11 = 10, kGearBoxID_12 = 11,
        kGearBoxID_13 = 12, kGearBoxID_14 = 13, kGearBoxID_15 = 14, kGearBoxID_16 = 15,
        kGearBoxID_17 = 16, kGearBoxID_18 = 17, kGearBoxID_19 = 18, kGearBoxID_20 = 19,
        kGearBoxID_21 = 20, kGearBoxID_22 = 21, kGearBoxID_23 = 22, kGearBoxID_24 = 23,
        kGearBoxID_25 = 24, kGearBoxID_26 = 25, kGearBoxID_27 = 26, kGearBoxID_28 = 27,
        kGearBoxID_29 = 28, kGearBoxID_30 = 29, kGearBoxID_31 = 30, kGearBoxID_32 = 31,
        kGearBoxID_33 = 32, kGearBoxID_34 = 33, kGearBoxID_35 = 34, kGearBoxID_36 = 35,
        kGearBoxID_37 = 36, kGearBoxID_38 = 37, kGearBoxID_39 = 38, kGearBoxID_40 = 39,
        kGearBoxID_41 = 40, kGearBoxID_42 = 41, kGearBoxID_43 = 42, kGearBoxID_44 = 43,
        kGearBoxID_45 = 44, kGearBoxID_46 = 45, kGearBoxID_47 = 46, kGearBoxID_48 = 47,
        kGearBoxID_49 = 48, kGearBoxID_50 = 49, kGearBoxID_51 = 50, kGearBoxID_52 = 51,
        kGearBoxID_53 = 52, kGearBoxID_54 = 53, kGearBoxID_55 = 54, kGearBoxID_56 = 55,
        kGearBoxID_57 = 56, kGearBoxID_58 = 57, kGearBoxID_59 = 58, kGearBoxID_60 = 59,
        kGearBoxID_61 = 60, kGearBoxID_62 = 61, kGearBoxID_63 = 62, kGearBoxID_64 = 63,
        kGearBoxID_65 = 64, kGearBoxID_66 = 65, kGearBoxID_67 = 66, kGearBoxID_68 = 67,
        kGearBoxID_69 = 68, kGearBoxID_70 = 69, kGearBoxID_71 = 70, kGearBoxID_72 = 71,
        kGearBoxID_73 = 72, kGearBoxID_74 = 73, kGearBoxID_75 = 74, kGearBoxID_76 = 75,
        kGearBoxID_77 = 76, kGearBoxID_78 = 77, kGearBoxID_79 = 78, kGearBoxID_80 = 79,
        kGearBoxID_81 = 80, kGearBoxID_82 = 81, kGearBoxID_83 = 82, kGearBoxID_84 = 83,
        kGearBoxID_85 = 84, kGearBoxID_86 = 85, kGearBoxID_87 = 86, kGearBoxID_88 = 87,
        kGearBoxID_89 = 88, kGearBoxID_90 = 89, kGearBoxID_91 = 90, kGearBoxID_92 = 91,
        kGearBoxID_93 = 92, kGearBoxID_94 = 93, kGearBoxID_95 = 94, kGearBoxID_96 = 95,
        kGearBoxID_97 = 96, kGearBoxID_98 = 97, kGearBoxID_99 = 98, kGearBoxID_100 = 99,
        kGearBoxID_101 = 100, kGearBoxID_102 = 101, kGearBoxID_103 = 102, kGearBoxID_104 = 103,
        kGearBoxID_105 = 104, kGearBoxID_106 = 105, kGearBoxID_107 = 106, kGearBoxID_108 = 107,
        kGearBoxID_109 = 108, kGearBoxID_110 = 109, kGearBoxID_111 = 110, kGearBoxID_112 = 111,
        kGearBoxID_113 = 112, kGearBoxID_114 = 113, kGearBoxID_115 = 114, kGearBoxID_116 = 115,
        kGearBoxID_117 = 116, kGearBoxID_118 = 117, kGearBoxID_119 = 118, kGearBoxID_120 = 119,
        kGearBoxID_121 = 120, kGearBoxID_122 = 121, kGearBoxID_123 = 122, kGearBoxID_124 = 123,
        kGearBoxID_125 = 124, kGearBoxID_126 = 125, kGearBoxID_127 = 126, kGearBoxID_128 = 127,
        kGearBoxID_129 = 128, kGearBoxID_130 = 129, kGearBoxID_131 = 130, kGearBoxID_132 = 131,
        kGearBoxID_133 = 132, kGearBoxID_134 = 133, kGearBoxID_135 = 134, kGearBoxID_136 = 135,
        kGearBoxID_137 = 136, kGearBoxID_138 = 137, kGearBoxID_139 = 138, kGearBoxID_140 = 139,
        kGearBoxID_141 = 140, kGearBoxID_142 = 141, kGearBoxID_143 = 142, kGearBoxID_144 = 143,
        kGearBoxID_145 = 144, kGearBoxID_146 = 145, kGearBoxID_147 = 146, kGearBoxID_148 = 147,
        kGearBoxID_149 = 148, kGearBoxID_150 = 149, kGearBoxID_151 = 150, kGearBoxID_152 = 151,
        kGearBoxID_153 = 152, kGearBoxID_154 = 153, kGearBoxID_155 = 154, kGearBoxID_156 = 155,
        kGearBoxID_157 = 156, kGearBoxID_158 = 157, kGearBoxID_159 = 158, kGearBoxID_160 = 159,
        kGearBoxID_161 = 160, kGearBoxID_162 = 161, kGearBoxID_163 = 162, kGearBoxID_164 = 163,
        kGearBoxID_165 = 164, kGearBoxID_166 = 165, kGearBoxID_167 = 166, kGearBoxID_168 = 167,
        kGearBoxID_169 = 168, kGearBoxID_170 = 169, kGearBoxID_171 = 170, kGearBoxID_172 = 171,
        kGearBoxID_173 = 172, kGearBoxID_174 = 173, kGearBoxID_175 = 174, kGearBoxID_176 = 175,
        kGearBoxID_177 = 176, kGearBoxID_178 = 177, kGearBoxID_179 = 178, kGearBoxID_180 = 179,
        kGearBoxID_181 = 180, kGearBoxID_182 = 181, kGearBoxID_183 = 182, kGearBoxID_184 = 183,
        kGearBoxID_185 = 184, kGearBoxID_186 = 185, kGearBoxID_187 = 186, kGearBoxID_188 = 187,
        kGearBoxID_189 = 188, kGearBoxID_190 = 189, kGearBoxID_191 = 190, kGearBoxID_192 = 191,
        kGearBoxID_193 = 192, kGearBoxID_194 = 193, kGearBoxID_195 = 194, kGearBoxID_196 = 195,
        kGearBoxID_197 = 196, kGearBoxID_198 = 197, kGearBoxID_199 = 198, kGearBoxID_200 = 199,
        kGearBoxID_201 = 200, kGearBoxID_202 = 201, kGearBoxID_203 = 202, kGearBoxID_204 = 203,
        kGearBoxID_205 = 204, kGearBoxID_206 = 205, kGearBoxID_207 = 206, kGearBoxID_208 = 207,
        kGearBoxID_209 = 208, kGearBoxID_210 = 209, kGearBoxID_211 = 210, kGearBoxID_212 = 211,
        kGearBoxID_213 = 212, kGearBoxID_214 = 213, kGearBoxID_215 = 214, kGearBoxID_216 = 215,
        kGearBoxID_217 = 216, kGearBoxID_218 = 217, kGearBoxID_219 = 218, kGearBoxID_220 = 219,
        kGearBoxID_221 = 220, kGearBoxID_222 = 221, kGearBoxID_223 = 222, kGearBoxID_224 = 223,
        kGearBoxID_225 = 224, kGearBoxID_226 = 225, kGearBoxID_227 = 226, kGearBoxID_228 = 227,
        kGearBoxID_229 = 228, kGearBoxID_230 = 229, kGearBoxID_231 = 230, kGearBoxID_232 = 231,
        kGearBoxID_233 = 232, kGearBoxID_234 = 233, kGearBoxID_235 = 234, kGearBoxID_236 = 235,
        kGearBoxID_237 = 236, kGearBoxID_238 = 237, kGearBoxID_239 = 238, kGearBoxID_240 = 239,
        kGearBoxID_241 = 240, kGearBoxID_242 = 241, kGearBoxID_243 = 242, kGearBoxID_244 = 243,
        kGearBoxID_245 = 244, kGearBoxID_246 = 245, kGearBoxID_247 = 246, kGearBoxID_248 = 247,
        kGearBoxID_249 = 248, kGearBoxID_250 = 249, kGearBoxID_251 = 250, kGearBoxID_252 = 251,
        kGearBoxID_253 = 252, kGearBoxID_254 = 253, kGearBoxID_255 = 254, kGearBoxID_256 = 255,
        kGearBoxID_257 = 256, kGearBoxID_258 = 257, kGearBoxID_259 = 258, kGearBoxID_260 = 259,
        kGearBoxID_261 = 260, kGearBoxID_262 = 261, kGearBoxID_263 = 262, kGearBoxID_264 = 263,
        kGearBoxID_265 = 264, kGearBoxID_266 = 265, kGearBoxID_267 = 266, kGearBoxID_268 = 267,
        kGearBoxID_269 = 268, kGearBoxID_270 = 269, kGearBoxID_271 = 270, kGearBoxID_272 = 271,
        kGearBoxID_273 = 272, kGearBoxID_274 = 273, kGearBoxID_275 = 274, kGearBoxID_276 = 275,
        kGearBoxID_277 = 276, kGearBoxID_278 = 277, kGearBoxID_279 = 278, kGearBoxID_280 = 279,
        kGearBoxID_281 = 280, kGearBoxID_282 = 281, kGearBoxID_283 = 282, kGearBoxID_284 = 283,
        kGearBoxID_285 = 284, kGearBoxID_286 = 285, kGearBoxID_287 = 286, kGearBoxID_288 = 287,	
        /// <summary>
        /// kGearBoxID_Cnt (288) is one past kGearBoxID_LAST (287), matching a table with one slot
        /// per ID. kGearBoxID_INVALID is -1, so it fails a FIRST..LAST check.
        /// </summary>
        kGearBoxID_Cnt = 288,
        kGearBoxID_INVALID = -1,
        kGearBoxID_FIRST = kGearBoxID_1,
        kGearBoxID_LAST = kGearBoxID_288,
        /// <summary>
        /// The 16x8 range covers kGearBoxID_1 to kGearBoxID_240 (values 0 to 239, 240 IDs). The 8x4
        /// range covers kGearBoxID_241 to kGearBoxID_288 (240 to 287, 48 IDs). Together they fill 0
        /// to 287 with no gap or overlap, since 240 + 48 = 288. Worked: value 250 is kGearBoxID_251
        /// and falls in the 8x4 range.
        /// </summary>
        kGearBoxID16x8_FIRST = kGearBoxID_1,
        kGearBoxID16x8_LAST = kGearBoxID_240,
        kGearBoxID8x4_FIRST = kGearBoxID_241,
        kGearBoxID8x4_LAST = kGearBoxID_288,
        /// <summary>
        /// LastItem (289) and MASTER (290) lie past kGearBoxID_Cnt, so they fall outside every
        /// FIRST..LAST range above and outside a table sized by Cnt.
        /// </summary>
        LastItem = 289,
        MASTER = 290,
    }

    /// <summary>
    /// kGearBoxMode_DEFAULT aliases kGearBoxMode_2160p at 0, which is also the value of a
    /// zero-initialized field, so an unset mode and the default agree. The values 4 to 9 follow the
    /// four kGearBoxMode_ members.
    /// </summary>
    public enum eGearBoxMode
    {
        kGearBoxMode_2160p = 0,
        kGearBoxMode_SDQS = 1,
        kGearBoxMode_2SI = 2,
        kGearBoxMode_1080p = 3,
        kGearBoxMode_DEFAULT = kGearBoxMode_2160p,
        Dual1080p = 4,
        FORCE_4K = 5,
        FORCE_DUALLINK_4K = 6,
        GEAR_BOX_MODE_4K_SMODE_OFF = 7,
        SDI_Frame = 8,
        Standard = 9,
    }

    /// <summary>
    /// Zero is kGearBoxType_Invalid, so an unassigned field reads invalid rather than combined.
    /// </summary>
    public enum eGearBoxType
    {
        kGearBoxType_Invalid = 0,
        kGearBoxType_Combined = 1
    }

    /// <summary>
    /// Every member has an explicit number, and together they run 0 to 64 without a gap, 65
    /// patterns in all. Reordering lines changes nothing, but changing a number changes which
    /// pattern a stored int maps to. A new member at 65 or above keeps the existing numbers intact.
    /// </summary>
    public enum eGeneralWipeSolids
    {
        Vertical = 0,
        UpperLeftCorner = 1,
        ArrowDown = 2,
        Circle = 3,
        DiagonalLowerLeft = 4,
        TriangleUp = 5,
        Clock = 6,
        ArrowHeadUp = 7,
        Hexagon = 8,
        SpiralOutSnake = 9,
        Horizontal = 10,
        UpperRightCorner = 11,
        ArrowRight = 12,
        CatEye = 13,
        DiagonalUpperLeft = 14,
        PentagonDown = 15,
        DoubleClock = 16,
        X = 17,
        Octagon = 18,
        VerticalSnake = 19,
        VerticalSplit = 20,
        LowerRightCorner = 21,
        ArrowLeft = 22,
        Box = 23,
        FourBox = 24,
        VerticalJiggly = 25,
        HorizontalJiggly = 26,
        FivePointStar = 27,
        Heart = 28,
        CascadeMatrixDiagonalRight = 29,
        HorizontalSplit = 30,
        LowerLeftCorner = 31,
        ArrowUp = 32,
        Diamond = 33,
        Bowtie = 34,
        HorizontalJigglySplit = 35,
        VerticalJigglySplit = 36,
        RectangleWipe = 37,
        SmallRandom = 38,
        LargeRandom = 39,
        ThreePointStar = 40,
        FourPointStar = 41,
        SixPointSkinnyStar = 42,
        SixPointStar = 43,
        EightPointStar = 44,
        Texture = 45,
        VerticalLines = 46,
        HorizontalSnake = 47,
        CascadeMatrixDiagonalDown = 48,
        CascadeMatrixHorizontalAlternate = 49,
        CascadeMatrixVerticalAlternate = 50,
        CascadeMatrixDown = 51,
        CascadeMatrixRight = 52,
        SplitCounterClockwise = 53,
        DiagonalSnake = 54,
        SplitClockwise = 55,
        SplitVerticalSnake = 56,
        SplitHorizontalSnake = 57,
        CheckerBoard = 58,
        EightPointSkinnyStar = 59,
        /// <summary>
        /// The _16x9 variants sit together at 60 to 64, away from their base shapes. For example,
        /// UpperLeftCorner is 1 and UpperLeftCorner_16x9 is 61.
        /// </summary>
        Rectangle_16x9 = 60,
        UpperLeftCorner_16x9 = 61,
        UpperRightCorner_16x9 = 62,
        LowerRightCorner_16x9 = 63,
        LowerLeftCorner_16x9 = 64
    } // eGeneralWipeSolids

    /// <summary>
    /// Only kGpiInActionNone has an explicit value. The rest count up by one in listed order, so
    /// kGpiInActionSelectSource is 1, kGpiInActionRecallMacro is 6, kGpiInActionRecallRMEM is 7 and
    /// kGpiInActionEffectRun is 8. Because the numbers come from position, inserting or moving a
    /// line renumbers every action after it.
    /// </summary>
    public enum eGpiInAction
    {
        kGpiInActionNone = 0,
        kGpiInActionSelectSource,
        kGpiInActionRecallEMEM,
        kGpiInActionTriggerTrans,
        kGpiInActionMachineControl,
        kGpiInActionRecallMenu,
        kGpiInActionRecallMacro,        // was 'reserved' for magnifier before v13.8
        kGpiInActionRecallRMEM,         // was 'effect run' before v12.1.2, re-ordered in v13.8
        kGpiInActionEffectRun           // added these two in v12.1.2
    }

    /// <summary>
    /// kGpiOutputLogical aliases 0, so implicit numbering resumes from 0. LogicalOutputs is 1,
    /// Manager 2, AcquisitionMap 3, Physical 4, Prefs 5, PhysicalManager 6 and
    /// kGpiOutputDeviceTypeAll 7.
    /// </summary>
    public enum eGpiOutputDeviceType
    {
        kGpiOutputDeviceTypeNone = 0,
        kGpiOutputLogical = kGpiOutputDeviceTypeNone,
        kGpiOutputLogicalOutputs,
        kGpiOutputManager,
        kGpiOutputAcquisitionMap,
        kGpiOutputPhysical,
        kGpiOutputPrefs,
        kGpiOutputPhysicalManager,
        kGpiOutputDeviceTypeAll, // To get status of all GPIO outputs.
        /// <summary>
        /// These names, like kPhysicalGpiOutput below, only alias earlier members (0, 3, 4, 6 and
        /// 4) and add no new values.
        /// </summary>
        eGpiOutputsDevLoigcalId = kGpiOutputLogical,
        eGpiOutputsDevMapId = kGpiOutputAcquisitionMap,
        eGpiOutputsDevPhysicalId = kGpiOutputPhysical,
        eGpiOutputsDevPhysicalManageId = kGpiOutputPhysicalManager,
        kPhysicalGpiOutput = kGpiOutputPhysical,
    }

    /// <summary>
    /// kGPIOut1 aliases kGPIOutNone at 0, so implicit numbering makes each kGPIOutN equal N - 1:
    /// kGPIOut2 is 1 and kGPIOut40 is 39. The output number and its value therefore differ by one,
    /// and kGPIOut1 cannot be told apart from kGPIOutNone by value.
    /// </summary>
    public enum eGPIOutType
    {
        kGPIOutNone = 0,
        kGPIOut1 = kGPIOutNone,
        kGPIOut2,
        kGPIOut3,
        kGPIOut4,
        kGPIOut5,
        kGPIOut6,
        kGPIOut7,
        kGPIOut8,
        kGPIOut9,
        kGPIOut10,
        kGPIOut11,
        kGPIOut12,
        kGPIOut13,
        kGPIOut14,
        kGPIOut15,
        kGPIOut16,
        kGPIOut17,
        kGPIOut18,
        kGPIOut19,
        kGPIOut20,
        kGPIOut21,
        kGPIOut22,
        kGPIOut23,
        kGPIOut24,
        kGPIOut25,
        kGPIOut26,
        kGPIOut27,
        kGPIOut28,
        kGPIOut29,
        kGPIOut30,
        kGPIOut31,
        kGPIOut32,
        kGPIOut33,
        kGPIOut34,
        kGPIOut35,
        kGPIOut36,
        kGPIOut37,
        kGPIOut38,
        kGPIOut39,
        kGPIOut40,

        /// <summary>
        /// kGPIOutLastLogical is 31, which covers 32 logical outputs (0 to 31), and
        /// kGPIOutAllLogical is 32, one past them. The kGPIOutLastPhysical names give inclusive
        /// upper bounds: 39 for Enchilada, Mustang and Salsa, 15 for Schooner, 7 for Slapshot and,
        /// below, 31 for Missouri.
        /// </summary>
        kGPIOutLastLogical = kGPIOut32,
        kGPIOutAllLogical  = kGPIOutLastLogical + 1,
        kGPIOutLastPhysicalEnchilada = kGPIOut40,
        kGPIOutLastPhysicalSchooner = kGPIOut16,
        kGPIOutLastPhysicalSlapshot = kGPIOut8,
        kGPIOutLastPhysicalMustang = kGPIOut40,
        kGPIOutLastPhysicalSalsa = kGPIOut40,
        /// <summary>
        /// kGPIOutAll shares -1 with kGPIOutPhysicalNotAssigned, so -1 alone cannot say which is
        /// meant. eGPIOutTypeLogical at 40 sits one past kGPIOut40 (39).
        /// </summary>
        kGPIOutPhysicalNotAssigned = -1,
        kGPIOutAll = kGPIOutPhysicalNotAssigned,
        eGPIOutTypeLogical = 40,
        kGPIOutLastPhysicalMissouri = kGPIOut32,
    }

    /// <summary>
    /// Sources are numbered 1 to 4, with 0 for none and 5 for all. kGraphicSourceCount is 4 - 1 + 1
    /// = 4, so indexing a 4-entry table takes the value minus kGraphicSourceMin.
    /// </summary>
    public enum eGraphicSource
    {
	    kGraphicSourceNone			=  0,
	    kGraphicSourceFirst			=  1, // kGraphicSource1
	    kGraphicSourceLast			=  4, // kGraphicSource4
	    kGraphicSourceMin			= kGraphicSourceFirst,
	    kGraphicSourceMax			= kGraphicSourceLast,
	    kGraphicSourceAll			=  5,
	    kGraphicSourceCount			= kGraphicSourceMax - kGraphicSourceMin + 1
    } // eGraphicSource

    /// <summary>
    /// The offsets place a range as wide as the 1 to 4 sources starting at 43. kGraphicSrcOffLast
    /// is 43 + 4 - 1 = 46, All is 47, and Count is 46 - 43 + 1 = 4. Subtracting two eGraphicSource
    /// members yields an int, so changing kGraphicSourceFirst or kGraphicSourceLast moves Last,
    /// Max, All and Count here with them.
    /// </summary>
    public enum eGraphicSourceOffset
    {
        kGraphicSrcOffFirst = 43, // leave 0 as in invalid (usually indicates "not checked".)
	    kGraphicSrcOffLast = kGraphicSrcOffFirst + eGraphicSource.kGraphicSourceLast - eGraphicSource.kGraphicSourceFirst,
	    kGraphicSrcOffMin = kGraphicSrcOffFirst,
	    kGraphicSrcOffMax = kGraphicSrcOffLast,
	    kGraphicSrcOffAll = kGraphicSrcOffMax+1,
	    kGraphicSrcOffCount = kGraphicSrcOffMax - kGraphicSrcOffMin + 1
    }

    /// <summary>
    /// Implicit numbering gives kGfxParamGrp1 to kGfxParamGrp4 the values 1 to 4, and
    /// kGfxParamGrpDefault aliases 1.
    /// </summary>
    public enum eGraphicSrcGroupType
    {
        kGfxParamGrpNone = 0,
        kGfxParamGrp1,
        kGfxParamGrp2,
        kGfxParamGrp3,
        kGfxParamGrp4,
        // These are the min and max params we'll support. Up to 8 are possible.
        kGfxParamGrpMin = kGfxParamGrp1,
        kGfxParamGrpMax = kGfxParamGrp4,
        /// <summary>
        /// kGfxParamGrpAll follows kGfxParamGrpMax (4) and so takes 5, one past the supported
        /// range. Raising Max to a new member moves All up with it, but a new member added after
        /// kGfxParamGrp4 while Max is left unchanged would share 5 with All.
        /// </summary>
        kGfxParamGrpAll,        // Legacy keys addressed to this value are directed to Graphic Source 1
        kGfxParamGrpDefault = kGfxParamGrp1
    }

    /// <summary>
    /// Min and Max alias None (0) and Logical (2), so a Min..Max check accepts all three values,
    /// None included.
    /// </summary>
    public enum eGraphicSrcObjectType
    {
        kGfxSrcObjectTypeNone = 0,
        kGfxSrcObjectTypePhysical,
        kGfxSrcObjectTypeLogical,
        // Define these as min and max so we don't leave holes in the enumerated types (assuming we
        //  don't get extended to a sparsely defined subset of the int range...
        kGfxSrcObjectTypeMin = kGfxSrcObjectTypeNone,
        kGfxSrcObjectTypeMax = kGfxSrcObjectTypeLogical
    }

    /// <summary>
    /// Zero is kHDR_10bitMode, which is also First and Default, so a zero-initialized field holds
    /// the default. kHDR_10bitModeNone (-1) lies below First. OFF, TenBit and TenBitFull alias -1,
    /// 0 and 1.
    /// </summary>
    public enum eHDR_10bitMode
    {
        kHDR_10bitModeNone = -1,
        kHDR_10bitMode = 0,
        kHDR_10bitFullRangeMode = 1,
        kHDR_10bitModeFirst = kHDR_10bitMode,
        kHDR_10bitModeDefault = kHDR_10bitModeFirst,
        kHDR_10bitModeMAX = kHDR_10bitFullRangeMode,
        OFF = kHDR_10bitModeNone,
        TenBit = kHDR_10bitMode,
        TenBitFull = kHDR_10bitFullRangeMode,
    }

    /// <summary>
    /// There are only two values: Rec709 at 0 and BT2020 at 1. First and Default are 0, MAX is 1,
    /// and Rec2020 and Rec709 are aliases, so a zero-initialized field reads Rec709.
    /// </summary>
    public enum eHDR_ColorSpace
    {
        kHDR_ColorSpaceRec709 = 0,
        kHDR_ColorSpaceBT2020 = 1,
        kHDR_ColorSpaceFirst = kHDR_ColorSpaceRec709,
        kHDR_ColorSpaceMAX = kHDR_ColorSpaceBT2020,
        kHDR_ColorSpaceDefault = kHDR_ColorSpaceFirst,
        Rec2020 = kHDR_ColorSpaceBT2020,
        Rec709 = kHDR_ColorSpaceRec709,
    }

    /// <summary>
    /// YCbCr is 0 and ICtCp is 1. First and Default alias 0 and MAX aliases 1, so First..MAX covers
    /// both and a zero-initialized field reads YCbCr.
    /// </summary>
    public enum eHDR_SignalType
    {
        kHDR_SignalTypeYCbCr = 0,
        kHDR_SignalTypeICtCp = 1,
        kHDR_SignalTypeFirst = kHDR_SignalTypeYCbCr,
        kHDR_SignalTypeMAX = kHDR_SignalTypeICtCp,
        kHDR_SignalTypeDefault = kHDR_SignalTypeFirst
    }

    /// <summary>
    /// The valid range First..MAX is 0 to 3. Disable (4) and OFF (5) lie above kHDRModeMAX, so a
    /// range check rejects them. HLG, PQ, S_LOG3 and SDR alias 3, 2, 1 and 0.
    /// </summary>
    public enum eHDRMode
    {
        kHDRModeSDR		= 0,
        kDDRModeSlog3	= 1,
        kHDRModePQ		= 2,
        kHDRModeHLG		= 3,
        kHDRModeFirst   = kHDRModeSDR,
        kHDRModeDefault = kHDRModeFirst,
        kHDRModeMAX = kHDRModeHLG,
        Disable = 4,
        OFF = 5,
        HLG = kHDRModeHLG,
        PQ = kHDRModePQ,
        S_LOG3 = kDDRModeSlog3,
        SDR = kHDRModeSDR,
    } // eHDRMode

    /// <summary>
    /// Good is 0, so a zero-initialized status reads good. Bad is -1.
    /// </summary>
    public enum eHeartbeatStatus
    {
	    kHeartbeatStatus_Bad = -1,
	    kHeartbeatStatus_Good = 0
    }

    /// <summary>
    /// The codes are explicit and sparse, not contiguous, so stepping by one from Min to Max visits
    /// mostly unnamed numbers. Validity takes a lookup of named values rather than a range alone.
    /// </summary>
    public enum eHwLineRateCode
    {
        kHwLineRateCodeInvalid = -1,    // All 1's mean we don't know whats on the board
        kHwLineRateCodeNone = 0,        // Indicates no valid linerate on board
        /// <summary>
        /// Each 16x9 code here equals its 4x3 code plus 1024: 131 + 1024 = 1155 and 134 + 1024 =
        /// 1158.
        /// </summary>
        kHw525i_5994_4x3 = 131, kHw525i_5994_16x9 = 1155,
        kHw625i_50_4x3 = 134, kHw625i_50_16x9 = 1158,
        kHw720p_50 = 1189,
        kHw720p_5994 = 1057,         
        kHw720p_60   = 1185,           
        kHw1080i_25 = 1156,
        kHw1080i_2997 = 1024,
        kHw1080i_30 = 1152,
        kHw1080sf_2398 = 1108,
        kHw1080sf_24 = 1236,
        kHw1080sf_25 = 1220,
        kHw1080sf_2997 = 1088,
        kHw1080sf_30 = 1216,
        kHw1080pLevelA_50 = 1188,
        kHw1080pLevelA_5994 = 1056,
        kHw1080pLevelA_60 = 1184,
        kHw1080pLevelB_50 = 1956,
        kHw1080pLevelB_5994 = 1824,
        kHw1080pLevelB_60 = 1952,
        kHw1080p_2398 = 1072,
        kHw1080p_24 = 1200,
        kHw1080p_25 = 1196,
        kHw1080p_2997 = 1064,
        kHw1080p_30 = 1192,
        kHw2160p_2398 = 5168,
        kHw2160p_24 = 5296,
        kHw2160p_25 = 5292,
        kHw2160p_2997 = 5160,
        kHw2160p_30 = 5288,
        kHw2160p_50 = 5284,
        kHw2160p_5994 = 5152,
        kHw2160p_60 = 5280,
        /// <summary>
        /// kHwLineRateCodeMin is 131 and kHwLineRateCodeMax is kHw2160p_24 at 5296, the largest kHw
        /// value. The hwLineRate codes 5297 to 5311 below lie just above Max, so a Min..Max test
        /// rejects them. Invalid (-1) and None (0) lie below Min.
        /// </summary>
        kHwLineRateCodeMin = kHw525i_5994_4x3,
        kHwLineRateCodeMax = kHw2160p_24,
        kHwLineRateCodeDefault = kHw1080i_2997,
        /// <summary>
        /// The mask 0x7ff keeps the low 11 bits (0 to 2047). Worked: 1155 &amp; 0x7ff = 131, the
        /// matching 4x3 code, and 5168 &amp; 0x7ff = 1072, which equals kHw1080p_2398. Masked
        /// values therefore no longer separate those pairs.
        /// </summary>
        kHwLineRateCodeMask = 0x7ff,
        hwLineRate1035i5994 = 5297,
        hwLineRate1035i60 = 5298,
        hwLineRate1440i50 = 5299,
        hwLineRate1440i5994 = 5300,
        hwLineRate1440i60 = 5301,
        hwLineRate2160i50 = 5302,
        hwLineRate2160i5994 = 5303,
        hwLineRate2160i60 = 5304,
        hwLineRate525i2997 = 5305,
        hwLineRate625i25 = 5306,
        hwLineRate709i50 = 5307,
        hwLineRate709i5994 = 5308,
        hwLineRate709i60 = 5309,
        hwLineRate720p2398 = 5310,
        hwLineRate720p2997 = 5311,
        /// <summary>
        /// From here on, the hwLineRate names alias kHw codes. The interlaced names carry 50, 5994
        /// and 60 where the kHw names carry 25, 2997 and 30; for example, hwLineRate1080i50 equals
        /// kHw1080i_25 (1156).
        /// </summary>
        hwLineRate1080i50 = kHw1080i_25,
        hwLineRate1080i5994 = kHw1080i_2997,
        hwLineRate1080i60 = kHw1080i_30,
        hwLineRate1080p25 = kHw1080p_25,
        hwLineRate1080p2997 = kHw1080p_2997,
        hwLineRate1080p30 = kHw1080p_30,
        hwLineRate1080p50 = kHw1080pLevelA_50,
        hwLineRate1080p5994 = kHw1080pLevelA_5994,
        hwLineRate2160p25 = kHw2160p_25,
        hwLineRate2160p2997 = kHw2160p_2997,
        hwLineRate2160p30 = kHw2160p_30,
        hwLineRate2160p50 = kHw2160p_50,
        hwLineRate2160p5994 = kHw2160p_5994,
        hwLineRate720p50 = kHw720p_50,
        hwLineRate720p5994 = kHw720p_5994,
        hwLineRate720p60 = kHw720p_60,
        hwLineRateUndefined = kHwLineRateCodeInvalid,
    }

    /// <summary>
    /// The valid range 0 to 4 ends at kLastValidComp (kAudioOnly), with kInvalidComp at 5. The
    /// members 6 to 11 lie past kInvalidComp, so a test against kLastValidComp rejects them too.
    /// AudioOnly, Video_Audio, Video_Key and VideoOnly alias 4, 1, 2 and 0.
    /// </summary>
    public enum eImageComponents
    {
        kVideoOnly = 0,
        kAudioVideo = 1,
        kVideoAndKey = 2,
        kAllStreams = 3,
        kAudioOnly = 4,
        kInvalidComp = 5,
        kLastValidComp = kAudioOnly,
        KFill_AudioAlpha = 6,
        KFill_AudioFillKey = 7,
        Video_Alpha = 8,
        VideoAndAudioKey = 9,
        VideoAndMatteKey = 10,
        VideoAudioMatteKey = 11,
        AudioOnly = kAudioOnly,
        Video_Audio = kAudioVideo,
        Video_Key = kVideoAndKey,
        VideoOnly = kVideoOnly,
    }

    /// <summary>
    /// There are only two values, and eImageStoreManager aliases kImageStoreSurfaceMgr at 1.
    /// </summary>
    public enum eImageManager
    {
        kCacheManager = 0,
        kImageStoreSurfaceMgr = 1,
        eImageStoreManager = kImageStoreSurfaceMgr,
    } // EnchManagerType

    /// <summary>
    /// The values are explicit and run 0 to 5. Zero is kStable, so a zero-initialized state reads
    /// stable.
    /// </summary>
    public enum eImageState
    {
        kStable = 0,
        kVolatile = 1,
        Active = 2,
        Done = 3,
        None = 4,
        Normal = 5,
    } // EImageState

    /// <summary>
    /// Implicit numbering gives channels 1 to 10 the values 1 to 10. kImageStoreChannelAll is 11,
    /// one past Last, and CHANNEL_NA through ENCHILADA take 12 to 15, beyond All.
    /// </summary>
    public enum eImageStoreChannelType
    {
        kImageStoreChannelApplyAll = 0,
        kImageStoreChannel1,
        kImageStoreChannel2,
        kImageStoreChannel3,
        kImageStoreChannel4,
        kImageStoreChannel5,
        kImageStoreChannel6,
        kImageStoreChannel7,
        kImageStoreChannel8,
        kImageStoreChannel9,
        kImageStoreChannel10,
        kImageStoreChannelLast = kImageStoreChannel10,
        kImageStoreChannelAll = kImageStoreChannelLast + 1,      // this is used by external messaging subsystem...
        kImageStoreChannelFirst = kImageStoreChannel1,
        /// <summary>
        /// kImageStoreChannelNone shares 0 with kImageStoreChannelApplyAll, so a stored 0 cannot be
        /// told apart as "none" or "apply all" by value alone.
        /// </summary>
        kImageStoreChannelNone = 0,
        CHANNEL_NA = 12,
        eImageStoreChnAFCP = 13,
        eImageStoreChnINVALID = 14,
        ENCHILADA = 15,
    }

    /// <summary>
    /// kAllFramesMaxImageStoreOuts aliases kEnchiladaMaxImageStoreOuts (10), the largest of the
    /// three limits, so an array sized by it holds as many outputs as each listed maximum.
    /// </summary>
    public enum eImageStoreDefs 
    {
        kKayenneMaxImageStoreOuts = 6,
        kEnchiladaMaxImageStoreOuts = 10,
        kSlapshotMaxImageStoreOuts = 8,
        kAllFramesMaxImageStoreOuts = kEnchiladaMaxImageStoreOuts
    }

    /// <summary>
    /// Inputs 1 to 3 take 1 to 3, and kImageStoreNumInputs is (3 - 1) + 1 = 3. kImageStoreInputNull
    /// holds 0 while kImageStoreInputNone is 11, so a zero-initialized field reads Null.
    /// ImageStoreInput at 4 sits just past LastID.
    /// </summary>
    public enum eImageStoreInputType
    {
        kImageStoreInputNull = 0,
        kImageStoreInput1 = 1,
        kImageStoreInput2,
        kImageStoreInput3,
        kImageStoreInputLastID = kImageStoreInput3,
        kImageStoreInputNone = 11,
        kImageStoreInputFirstID = kImageStoreInput1,
        kImageStoreNumInputs = (kImageStoreInputLastID-kImageStoreInputFirstID)+1,
        ImageStoreInput = 4,
    } // eImageStoreInputType

    /// <summary>
    /// Outputs come in A/B pairs where output nA is 2n - 1 and nB is 2n; for example, 3A is 5 and
    /// 3B is 6. LastID is 16, All is 17, and kImageStoreNumOutputs is (16 - 1) + 1 = 16.
    /// </summary>
    public enum eImageStoreOutputType
    {
        kImageStoreOutputNone = 0,
        kImageStoreOutput1A = 1,
        kImageStoreOutput1B = 2,
        kImageStoreOutput2A = 3,
        kImageStoreOutput2B = 4,
        kImageStoreOutput3A = 5,    
        kImageStoreOutput3B = 6,
        kImageStoreOutput4A = 7,
        kImageStoreOutput4B = 8,    
        kImageStoreOutput5A = 9,
        kImageStoreOutput5B = 10,   
        kImageStoreOutput6A = 11,
        kImageStoreOutput6B = 12,
        kImageStoreOutput7A = 13,
        kImageStoreOutput7B = 14,
        kImageStoreOutput8A = 15,
        kImageStoreOutput8B = 16,
        kImageStoreOutputLastID = kImageStoreOutput8B,
        kImageStoreOutputAll = kImageStoreOutputLastID+1,
        kImageStoreOutputFirstID = kImageStoreOutput1A,
        kImageStoreNumOutputs = (kImageStoreOutputLastID-kImageStoreOutputFirstID)+1,
        /// <summary>
        /// eStillPrelim, PREVIEW and Program take 18 to 20, beyond kImageStoreOutputAll (17), so
        /// they fall outside FirstID..LastID.
        /// </summary>
        eStillPrelim = 18,
        PREVIEW = 19,
        Program = 20,
    } // eImageStoreOutputType

    /// <summary>
    /// The values are explicit and run 0 to 13 without a gap. The eImage names at the end alias 6,
    /// 0 and 1 and add no new numbers.
    /// </summary>
    public enum eImageStoreType 
    {
        kImageStoreLogical = 0,    
        kImageStorePhysical = 1,   
        kImageStoreChanMap = 2,    
        kImageStoreLogicalBus = 3, 
        kImageStorePhysicalBus = 4,
        kImageStoreAESMap = 5,     
        kImageStoreAESLogical = 6, 
        kImageStoreAESPhysical = 7, 
        eAESImageManager = 8,
        eImageAESMemMap = 9,
        eImageStoreKayenneMemMap = 10,
        IMAGESTORE_DESIRED = 11,
        IMAGESTORE_RESOURCE = 12,
        Undefined = 13,
        eImageAESLogical = kImageStoreAESLogical,
        eImageStoreLogical = kImageStoreLogical,
        eImageStorPhysical = kImageStorePhysical,
    }

    /// <summary>
    /// kAdaptive is 0, so a zero-initialized field selects adaptive interpolation.
    /// </summary>
    public enum eInterpolationMode
    {
        kAdaptive = 0,  // Automatically pick frame or field base on movement
        kFrame = 1,     // Frame interpolation for normal rate conversion
        kField = 2      // Field interpolation for slow motion effects
    } // EInterpolationMode

    // The following two types are used for files in xmp sidecars. They represent the
    // payload type of the 2110-40 anc RTP packets, and are added by Ignite in its calls
    // to ACE's AddPacketAncillary. The first value is used when the payload type is unknown.
    // The second value is used when the payload type is known to correspond to a captured
    // 2110-40 stream.
    public enum eIpAncillaryMode
    {
        /// <summary>
        /// Zero is the unknown case, so a zero-initialized field reads unknown rather than
        /// k2110_40.
        /// </summary>
        kIpAncillaryModeUnknown = 0,
        k2110_40 = 1
    }
}
