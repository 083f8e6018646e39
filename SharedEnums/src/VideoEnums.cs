namespace SharedEnums
{
    /// <summary>
    /// Video aspect ratio enums
    /// </summary>
    public enum eVideoAspect
    {
        //
        // Summary:
        //     4x3 aspect ratio
        kAspectRatio4X3 = 0,
        //
        // Summary:
        //     16x9 aspect ratio
        kAspectRatio16X9 = 1,

        //
        // Summary:
        //     The default aspect ratio
        kVideoAspectDefault = kAspectRatio4X3,
        //
        // Summary:
        //     The first supported aspect ratio
        kVideoAspectFirst = kAspectRatio4X3,
        //
        // Summary:
        //     The last supported aspect ratio
        kVideoAspectLast = kAspectRatio16X9,
        AR_16X9 = kAspectRatio16X9,
        E_Aspect_16x9 = kAspectRatio16X9,
        eVideoAspect16x9 = kAspectRatio16X9,
        eVideoAspect4x3 = kAspectRatio4X3,
        FOUR_BY_THREE = kAspectRatio4X3,
        SIXTEEN_BY_NINE = kAspectRatio16X9,
        VideoAspect169 = kAspectRatio16X9,
        VideoAspect43 = kAspectRatio4X3,
        k169FrameAspect = kAspectRatio16X9,
        kNativeAspect = 2,
    }

    /// <summary>
    /// Video Encode Mode enumerations
    /// </summary>
    public enum eVideoEncodeMode
    {
        //
        // Summary:
        //     Encode mode is SMPTE-2022 packet mode.
        kVideoEncodeSMPTE2022 = 0,
        //
        // Summary:
        //     Enocde mode is true TICO standard.
        kVideoEncodeTICOEnet = 1,
        //
        // Summary:
        //     Enocde mode is true SDI.
        kVideoEncodeTICOSDI = 2,

        /// <summary>
        /// Encode values run 0 to 3 with no gaps, so kVideoEncodeMax, 3, must move if a mode is
        /// added.
        /// </summary>
        kVideoEncode12GSDI = 3,
        //
        // Summary:
        //     Minimum valid encode mode
        kVideoEncodeMin = 0,
        //
        // Summary:
        //     Maximum valid encode mode
        kVideoEncodeMax = 3,
        //
        // Summary:
        //     default encode mode 
        kVideoEncodeDefault = 0,
        eVidEncModeNotInstalled = 4,
        eVidEncModeOutputsCompEmbedded = 5,
        eVidEncModeOutputsSdiCompEmbedded = 6,
        eVidEncModeOutputsSDIOnly = 7,
        ModeEncode0 = kVideoEncodeSMPTE2022,
        ModeEncode1 = kVideoEncodeTICOEnet,
        ModeEncode2 = kVideoEncodeTICOSDI,
        ModeEncode3 = kVideoEncode12GSDI,
    }

    /// <summary>
    /// Specifies the field dominance setting of a terminal
    /// </summary>
    public enum eVideoFieldDominance 
    {
        /// <summary>
        /// Numbering starts at 1, so a default value of 0 matches no named dominance.
        /// </summary>
        kFieldDominanceOdd = 1, //!< Odd field dominant (VIRT=2)
        kFieldDominanceEven = 2, //!< Even field dominant (VIRT=5)
        kFieldDominanceAny = 3, //!< Any field dominance
    };

    /// <summary>
    /// Specifies the Video Frame rate setting of a terminal
    /// </summary>
    public enum eVideoFrameRate 
    {
        /// <summary>
        /// Values hold the rounded integer rate, so fractional rates share a value with their
        /// integer rate, for example 23.98 and 24 both give 24, and cannot be told apart or
        /// round-tripped by value.
        /// </summary>
        kHz2398 = 24,
        kHz24 = 24,
        kHz25 = 25,
        kHz2997 = 30,
        kHz30 = 30,
        kHz4795 = 48,
        kHz48 = 48,
        kHz50 = 50,
        kHz5994 = 60,
        kHz60 = 60,
        /// <summary>
        /// 999 lies outside the First to Last range of 24 to 60.
        /// </summary>
        kHzUndefined = 999,

        kHzDefault = kHz60,
        kHzFirst = kHz2398,
        /// <summary>
        /// kHzLast equals 60, the same value as kHz60.
        /// </summary>
        kHzLast = kHz5994,
        _59_94p = kHz5994,
        eVFPS60 = kHz60,
        eVFR60i = kHz60,
        F30 = kHz30,
        FR_60 = kHz60,
        Hz_24 = kHz24,
        Hz_25 = kHz25,
        Hz_30 = kHz30,
        Hz_48 = kHz48,
        Hz_50 = kHz50,
        Hz_60 = kHz60,
        Invalid = kHzUndefined,
        kFR_24 = kHz24,
        kFR_25 = kHz25,
        kFR_30 = kHz30,
        kFR_60 = kHz60,
        kHz2397 = kHz2398,
        UNKNOWN = kHzUndefined,
        VF_60 = kHz60,
        VIDEO_FRAME_RATE_60_FPS = kHz60,
    };

    public enum eVideoIO16x8Board 
    {
        /// <summary>
        /// -1 marks no board, and board indexes start at kVideoIO16x8Boards, 0.
        /// </summary>
        kVideoIO16x8Invalid = -1, //!< Invalid VideoIO16x8 board
        kVideoIO16x8Boards = 0, //!< The first VideoIO16x8 board
    };

    public enum eVideoIO8x4Board 
    {
        /// <summary>
        /// -1 marks no board, and board indexes start at kVideoIO8x4Boards, 0.
        /// </summary>
        kVideoIO8x4Invalid = -1, //!< Invalid VideoIO8x4 board
        kVideoIO8x4Boards = 0, //!< The first VideoIO8x4 board
    };
}
