namespace SharedEnums
{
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
        /// kFpsDefault shares the value 8 with kFps5994, so the two compare equal and ToString may
        /// give either name.
        /// </summary>
        kFpsDefault = 8,   // default 2160p is 59.94
        kFpsFirst = 0,
        kFpsLast = 9,
        /// <summary>
        /// 999 lies outside First..Last (0..9), so a First/Last range check rejects it.
        /// </summary>
        kFpsUndefined = 999
    }

    public enum eFrameVideoMode
    {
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
        kVideo_1080p_50Hz_A               = 15,
        kVideo_1080p_59Hz_A               = 16,
        kVideo_1080p_60Hz_A               = 17,
        kVideo_1080p_50Hz_B               = 18,
        kVideo_1080p_59Hz_B               = 19,
        kVideo_1080p_60Hz_B               = 20,
        kVideo_1080p_4K_2SI_50Hz_A        = 21,
        kVideo_1080p_4K_2SI_59Hz_A        = 22,
        kVideo_1080p_4K_2SI_60Hz_A        = 23,
        kVideo_1080p_4K_Quad_50Hz_A       = 24,
        kVideo_1080p_4K_Quad_59Hz_A       = 25,
        kVideo_1080p_4K_Quad_60Hz_A       = 26,
        kVideo_1080p_23Hz                 = 27,
        kVideo_1080p_24Hz                 = 28,
        kVideo_1080p_25Hz                 = 29,
        kVideo_1080p_29Hz                 = 30,
        kVideo_1080p_30Hz                 = 31,
        kVideo_2160p_50Hz                 = 32,
        kVideo_2160p_59Hz                 = 33,
        kVideo_2160p_60Hz                 = 34,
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
        /// Default is 8, the same value as kVideo_1080i_29Hz. For duplicated values Enum.ToString
        /// may return either name.
        /// </summary>
        kVideo_Default                    =  8,
        kVideo_First                      =  0,
        kVideo_Last                       = 54,
        kVideo_Last_Frame_Operating_Mode  = 54,
        /// <summary>
        /// NumModes must stay Last - First + 1 (54 - 0 + 1 = 55). A new mode needs Last,
        /// Last_Frame_Operating_Mode and NumModes raised together.
        /// </summary>
        kVideo_NumModes                   = 55,

        // these used to remap videomodes to linerates
        kVideo_First_1080p                = 15,
        kVideo_Last_1080p                 = 31
	} // eFrameVideoMode

    public enum eFreezeMode
    {
        kShowProgressive,               // Unsegmented frame mode
        kShowFieldOne,                  // Field one mode
        kShowFieldTwo,                  // Field two mode
        kShowFrame                      // Original frame mode (AB field)
    }

    /// <summary>
    /// Values read as two bits, with front 1 and back 2, so Both is 3, front | back, and Neither is
    /// 0.
    /// </summary>
    public enum eFrontBackType
    {
        kNeitherSrc = 0,                // --,--
        kFrontSrc,                      // FS,--
        kBackSrc,                       // --,BS
        kBothSrc                        // FS,BS
    }

    /// <summary>
    /// Input and aux channels are interleaved in blocks of eight and four: inputs 1-8 are 0-7, aux
    /// 1-4 are 8-11, inputs 9-16 are 12-19, aux 5-8 are 20-23.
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
        kGearBoxChannel_InputSrc_MIN = kGearBoxChannel_InputSrc_1,
        /// <summary>
        /// The numeric span InputSrc_MIN..MAX (0..19) also contains aux 1-4 (8..11), and
        /// AuxOutput_MIN..MAX (8..23) also contains inputs 9-16.
        /// </summary>
        kGearBoxChannel_InputSrc_MAX = kGearBoxChannel_InputSrc_16,
        kGearBoxChannel_AuxOutput_MIN = kGearBoxChannel_AuxOutput_1,
        kGearBoxChannel_AuxOutput_MAX = kGearBoxChannel_AuxOutput_8,
        kGearBoxChannel_MIN = kGearBoxChannel_InputSrc_MIN,
        kGearBoxChannel_MAX = kGearBoxChannel_AuxOutput_MAX,
        /// <summary>
        /// Invalid is 24, one past kGearBoxChannel_MAX (23).
        /// </summary>
        kGearBoxChannel_Invalid = 24
    }

    public enum eGearBoxCoreID
    {
        kGearBoxCore_INVALID = -1,
        kGearBoxCore1 = 0,
        kGearBoxCore2 = 1,
        /// <summary>
        /// COUNT (2) is one past the last core, and INVALID is -1.
        /// </summary>
        kGearBoxCore_COUNT = 2
    }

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
        /// Cnt is LAST + 1 (287 + 1 = 288), usable as an array size indexed by ID.
        /// </summary>
        kGearBoxID_Cnt = 288,
        kGearBoxID_INVALID = -1,
        kGearBoxID_FIRST = kGearBoxID_1,
        kGearBoxID_LAST = kGearBoxID_288,
        kGearBoxID16x8_FIRST = kGearBoxID_1,
        /// <summary>
        /// The 16x8 block is IDs 0..239 (240 entries), the 8x4 block 240..287 (48 entries), and
        /// together they cover FIRST..LAST with no gap.
        /// </summary>
        kGearBoxID16x8_LAST = kGearBoxID_240,
        kGearBoxID8x4_FIRST = kGearBoxID_241,
        kGearBoxID8x4_LAST = kGearBoxID_288
    }

    public enum eGearBoxMode
    {
        kGearBoxMode_2160p = 0,
        kGearBoxMode_SDQS = 1,
        kGearBoxMode_2SI = 2,
        /// <summary>
        /// DEFAULT aliases 2160p (0), so an unset field reads as 2160p.
        /// </summary>
        kGearBoxMode_1080p = 3,
        kGearBoxMode_DEFAULT = kGearBoxMode_2160p
    }

    public enum eGearBoxType
    {
        kGearBoxType_Invalid = 0,
        kGearBoxType_Combined = 1
    }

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
        Rectangle_16x9 = 60,
        UpperLeftCorner_16x9 = 61,
        UpperRightCorner_16x9 = 62,
        LowerRightCorner_16x9 = 63,
        LowerLeftCorner_16x9 = 64
    } // eGeneralWipeSolids

    /// <summary>
    /// Members after None take implicit consecutive values (SelectSource 1 ... EffectRun 8).
    /// Inserting or reordering a member shifts every later number, including values already stored.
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

    public enum eGpiOutputDeviceType
    {
        kGpiOutputDeviceTypeNone = 0,
        /// <summary>
        /// Logical aliases None at 0, so LogicalOutputs is 1 and each later member follows on from
        /// there.
        /// </summary>
        kGpiOutputLogical = kGpiOutputDeviceTypeNone,
        kGpiOutputLogicalOutputs,
        kGpiOutputManager,
        kGpiOutputAcquisitionMap,
        kGpiOutputPhysical,
        kGpiOutputPrefs,
        kGpiOutputPhysicalManager,
        kGpiOutputDeviceTypeAll, // To get status of all GPIO outputs.
    }

    public enum eGPIOutType
    {
        kGPIOutNone = 0,
        /// <summary>
        /// kGPIOut1 equals kGPIOutNone (0), so kGPIOutN has the value N - 1, e.g. kGPIOut40 is 39.
        /// </summary>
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

        kGPIOutLastLogical = kGPIOut32,
        /// <summary>
        /// AllLogical is 32, the same value as kGPIOut33, so any code that compares against it also
        /// matches that output.
        /// </summary>
        kGPIOutAllLogical  = kGPIOutLastLogical + 1,
        kGPIOutLastPhysicalEnchilada = kGPIOut40,
        kGPIOutLastPhysicalSchooner = kGPIOut16,
        kGPIOutLastPhysicalSlapshot = kGPIOut8,
        kGPIOutLastPhysicalMustang = kGPIOut40,
        kGPIOutLastPhysicalSalsa = kGPIOut40,
        /// <summary>
        /// NotAssigned and All are both -1 and cannot be told apart by value.
        /// </summary>
        kGPIOutPhysicalNotAssigned = -1,
        kGPIOutAll = kGPIOutPhysicalNotAssigned
    }

    public enum eGraphicSource
    {
	    kGraphicSourceNone			=  0,
	    kGraphicSourceFirst			=  1, // kGraphicSource1
	    kGraphicSourceLast			=  4, // kGraphicSource4
	    kGraphicSourceMin			= kGraphicSourceFirst,
	    kGraphicSourceMax			= kGraphicSourceLast,
	    kGraphicSourceAll			=  5,
	    /// <summary>
	    /// Count is 4 - 1 + 1 = 4. None (0) and All (5) lie outside Min..Max.
	    /// </summary>
	    kGraphicSourceCount			= kGraphicSourceMax - kGraphicSourceMin + 1
    } // eGraphicSource

    public enum eGraphicSourceOffset
    {
        kGraphicSrcOffFirst = 43, // leave 0 as in invalid (usually indicates "not checked".)
	    /// <summary>
	    /// Last is 43 + 4 - 1 = 46 and All is 47, so the offsets map sources 1..4 onto 43..46 and
	    /// stay in step with eGraphicSource bounds.
	    /// </summary>
	    kGraphicSrcOffLast = kGraphicSrcOffFirst + eGraphicSource.kGraphicSourceLast - eGraphicSource.kGraphicSourceFirst,
	    kGraphicSrcOffMin = kGraphicSrcOffFirst,
	    kGraphicSrcOffMax = kGraphicSrcOffLast,
	    kGraphicSrcOffAll = kGraphicSrcOffMax+1,
	    /// <summary>
	    /// Count is 46 - 43 + 1 = 4, matching eGraphicSource.kGraphicSourceCount.
	    /// </summary>
	    kGraphicSrcOffCount = kGraphicSrcOffMax - kGraphicSrcOffMin + 1
    }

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
        /// All takes the implicit value 5, one past Max (4). Default aliases kGfxParamGrp1.
        /// </summary>
        kGfxParamGrpAll,        // Legacy keys addressed to this value are directed to Graphic Source 1
        kGfxParamGrpDefault = kGfxParamGrp1
    }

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

    public enum eHDR_10bitMode
    {
        /// <summary>
        /// None is -1, outside First..MAX (0..1).
        /// </summary>
        kHDR_10bitModeNone = -1,
        kHDR_10bitMode = 0,
        kHDR_10bitFullRangeMode = 1,
        kHDR_10bitModeFirst = kHDR_10bitMode,
        kHDR_10bitModeDefault = kHDR_10bitModeFirst,
        kHDR_10bitModeMAX = kHDR_10bitFullRangeMode
    }

    public enum eHDR_ColorSpace
    {
        kHDR_ColorSpaceRec709 = 0,
        kHDR_ColorSpaceBT2020 = 1,
        kHDR_ColorSpaceFirst = kHDR_ColorSpaceRec709,
        kHDR_ColorSpaceMAX = kHDR_ColorSpaceBT2020,
        kHDR_ColorSpaceDefault = kHDR_ColorSpaceFirst
    }

    public enum eHDR_SignalType
    {
        kHDR_SignalTypeYCbCr = 0,
        kHDR_SignalTypeICtCp = 1,
        kHDR_SignalTypeFirst = kHDR_SignalTypeYCbCr,
        kHDR_SignalTypeMAX = kHDR_SignalTypeICtCp,
        kHDR_SignalTypeDefault = kHDR_SignalTypeFirst
    }

    public enum eHDRMode
    {
        kHDRModeSDR		= 0,
        /// <summary>
        /// Members are named kHDRMode... except this one, which uses kDDRMode; its value 1 sits
        /// between SDR and PQ.
        /// </summary>
        kDDRModeSlog3	= 1,
        kHDRModePQ		= 2,
        kHDRModeHLG		= 3,
        kHDRModeFirst   = kHDRModeSDR,
        kHDRModeDefault = kHDRModeFirst,
        /// <summary>
        /// MAX is HLG (3). A new mode needs MAX moved for range checks to accept it.
        /// </summary>
        kHDRModeMAX = kHDRModeHLG,
    } // eHDRMode

    public enum eHeartbeatStatus
    {
	    kHeartbeatStatus_Bad = -1,
	    kHeartbeatStatus_Good = 0
    }

    /// <summary>
    /// Codes are not contiguous, so range checks against Min/Max do not prove a value is defined
    /// here. Max is kHw2160p_24 (5296), the largest code; Min is 131. Invalid is -1, all bits set
    /// in two's complement.
    /// </summary>
    public enum eHwLineRateCode
    {
        kHwLineRateCodeInvalid = -1,    // All 1's mean we don't know whats on the board
        kHwLineRateCodeNone = 0,        // Indicates no valid linerate on board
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
        kHwLineRateCodeMin = kHw525i_5994_4x3,
        kHwLineRateCodeMax = kHw2160p_24,
        kHwLineRateCodeDefault = kHw1080i_2997,
        /// <summary>
        /// The mask keeps the low 11 bits (0..2047), and every 2160p code is above 2047. Masking
        /// one yields a 1080p code, e.g. 5168 &amp; 0x7ff = 1072 (kHw1080p_2398), 5160 &amp; 0x7ff
        /// = 1064 (kHw1080p_2997), and 5280 &amp; 0x7ff = 1184 (kHw1080pLevelA_60).
        /// </summary>
        kHwLineRateCodeMask = 0x7ff
    }

    public enum eImageComponents
    {
        kVideoOnly = 0,
        kAudioVideo = 1,
        kVideoAndKey = 2,
        kAllStreams = 3,
        kAudioOnly = 4,
        /// <summary>
        /// Invalid (5) is one past LastValidComp (4), so LastValidComp + 1 serves as the bound.
        /// </summary>
        kInvalidComp = 5,
        kLastValidComp = kAudioOnly,
    }

    public enum eImageManager
    {
        kCacheManager = 0,
        kImageStoreSurfaceMgr = 1
    } // EnchManagerType

    public enum eImageState
    {
        kStable = 0,
        kVolatile = 1
    } // EImageState

    /// <summary>
    /// None and ApplyAll are both 0, so "no channel" and "apply to all" are the same number.
    /// Channels 1..10 take implicit values 1..10.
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
        /// <summary>
        /// All is 11, one past the last channel and distinct from ApplyAll (0).
        /// </summary>
        kImageStoreChannelAll = kImageStoreChannelLast + 1,      // this is used by external messaging subsystem...
        kImageStoreChannelFirst = kImageStoreChannel1,
        kImageStoreChannelNone = 0
    }

    public enum eImageStoreDefs 
    {
        kKayenneMaxImageStoreOuts = 6,
        kEnchiladaMaxImageStoreOuts = 10,
        kSlapshotMaxImageStoreOuts = 8,
        /// <summary>
        /// AllFrames is 10, the largest of the per-frame limits here. It must be raised if a larger
        /// limit is added.
        /// </summary>
        kAllFramesMaxImageStoreOuts = kEnchiladaMaxImageStoreOuts
    }

    public enum eImageStoreInputType
    {
        kImageStoreInputNull = 0,
        kImageStoreInput1 = 1,
        kImageStoreInput2,
        kImageStoreInput3,
        kImageStoreInputLastID = kImageStoreInput3,
        /// <summary>
        /// None is 11, not 0 and not adjacent to the IDs. Inputs 2 and 3 take implicit values 2 and
        /// 3.
        /// </summary>
        kImageStoreInputNone = 11,
        kImageStoreInputFirstID = kImageStoreInput1,
        /// <summary>
        /// NumInputs is 3 - 1 + 1 = 3.
        /// </summary>
        kImageStoreNumInputs = (kImageStoreInputLastID-kImageStoreInputFirstID)+1
    } // eImageStoreInputType

    /// <summary>
    /// Outputs come in A/B pairs: for pair n, A is 2n - 1 and B is 2n, e.g. 3A = 5 and 3B = 6.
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
        /// <summary>
        /// All is 17 (LastID + 1), and NumOutputs is 16 - 1 + 1 = 16.
        /// </summary>
        kImageStoreNumOutputs = (kImageStoreOutputLastID-kImageStoreOutputFirstID)+1
    } // eImageStoreOutputType

    public enum eImageStoreType 
    {
        kImageStoreLogical = 0,    
        kImageStorePhysical = 1,   
        kImageStoreChanMap = 2,    
        kImageStoreLogicalBus = 3, 
        kImageStorePhysicalBus = 4,
        kImageStoreAESMap = 5,     
        kImageStoreAESLogical = 6, 
        kImageStoreAESPhysical = 7 
    }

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
        /// 0 is the unknown payload type, so a zero-initialized field reads as unknown.
        /// </summary>
        kIpAncillaryModeUnknown = 0,
        k2110_40 = 1
    }
}
