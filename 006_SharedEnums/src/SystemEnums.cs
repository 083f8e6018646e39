namespace SharedEnums
{
    public enum eFileTypes
    {
         kFiletypeSysConfig = 0,
         kFiletypeUserPrefs = 1,
         kFiletypeEmem = 2,
         kFiletypeSuiteProfile = 3,
         kFiletypeKeyerSourceMem = 4,
         kFiletypeRmem = 5,
         kFiletypeExtDevEventList = 6,
         kFiletypeUserTransitions = 7,
         kFiletypePersistentNodes = 8,
         kFiletypeBkgdSourceMem = 9,
         kFiletypeRemoteAuxAssign = 10,
         kFiletypeStillStoreInputSourceMem = 11,
         kFiletypeUserRemoteAuxPrefs = 12,
         kFiletypeMacros = 13,
         kFiletypePanelPrefs = 14,
         kFiletypeCmem = 15,
         kFiletypeSourceRules = 16,
         kFiletypeEdpm = 17,
         kFiletypeCacheMgr = 18,
         kFiletypeSourceTable = 19,
         kFiletypeMacroEdit = 20,
         kFileTypeFirst = 0,
         kFileTypeLast = 20,
         kFileTypeError = 21,
         /// <summary>
         /// Pmem (999), None (-1) and Error (21) all lie outside kFileTypeFirst..kFileTypeLast
         /// (0..20). A range check on First..Last rejects them.
         /// </summary>
         kFileTypePmem = 999,
         kFileTypeNone = -1
    };

    public enum eCpuType
    {
        kFrameCpu,
        kCommsCpu,
        kRTPanelCpu,
        kMenuCpu,
        kAuxPanelCpu,
        kImageStoreCpu,
        kRemAuxPanelCpu,
        kCpuAll
    };

    //E-MEM enums
    public enum eEMemCmdStatus
    {
        kEMemCmdOK,
        kEMemCmdLockedReg,
        kEMemCmdNoAvailRegisters,
        kEMemCmdBadDeviceID,
        kEMemCmdNoCurrentRegister,
        kEMemCmdBadRegisterNumber,
        kEMemCmdSameRegister,
        kEMemCmdIllegalDotUse,
        kEMemCmdRegIsEmpty,
        kEMemCmdBadKeyframeNumber,
        kEMemCmdNotAtKeyframe,
        kEMemCmdCmdDisabled,
        kEMemCmdDiskLoadInProcess,
        kEMemCmdBadSubCmd,
        kEMemCmdIllegalLockRequest,
        kEMemCmdKfConstrained,         // keyframe constrained
        kEMemCmdKfStorageExpired,      // keyframe storage expired
        kEMemCmdClipboardIsEmpty,
        kEMemCmdInvalidCWBMode,
        kEMemCmdBusy,
        kEMemCmdNegativeLevelStart,
        kEMemCmdNotMinSeqDelay,
        kEMemCmdInvalidForcedDurSubcmd,    // invalid forced duration subcmd
        kEMemCmdInvalidForcedDurValue,     // invalid forced duration value
        kEMemCmdRegisterInvalid,
        /// <summary>
        /// Valid status codes run from 0 (OK) to 24 (RegisterInvalid).
        /// </summary>
        kEMemCmdMin = kEMemCmdOK,
        kEMemCmdMax = kEMemCmdRegisterInvalid
}  ;

    public enum eDiskStatus
    {
        kDiskIdle,
        kDiskExitedWithError,
        kDiskLoading,
        kDiskSaving,
        kDiskInitialBootValue,
        kDiskAborting,
        kDiskWaitingFTP1,
        kDiskWaitingFTP2,
        kDiskLoadWaiting,
        kDiskJobComplete,
        kDiskAckIPAdrs,
        kDiskIPSet,
        kDiskIPRelease,
        kDiskJobStart,
        kDiskJobStartAck,
        kDiskJobEnd,  
        kDiskJobEndWithError,
        kDiskJobEndAck,
        kDiskFTPStart,
        kDiskFTPStartWithError,
        kDiskFTPComplete,
        /// <summary>
        /// kDiskInvalid (21) sits above kDiskLast (20, FTPComplete), so range checks treat it as
        /// out of range.
        /// </summary>
        kDiskInvalid,
        kDiskFirst = kDiskIdle,
        kDiskLast = kDiskFTPComplete,
        /// <summary>
        /// The default status is InitialBootValue (4), not Idle.
        /// </summary>
        kDiskDefault = kDiskInitialBootValue
    };
    
    //System Elements enums
    public enum eElements
    {
        kVideo,
        kAudio,
        kKey,
        kAllElements
    };


    public enum eDefinitionType
    {
        kStandardDefinition, 
        kHighDefinition,
        kDefinitionDefault = kHighDefinition,
        kDefinitionFirst = kStandardDefinition,
        kDefinitionLast = kHighDefinition
    };

    public enum eCopySwapAction
    {
         kCSAUndo = 0,
         kCSACopy,
         kCSASwap,
         kCSACopyAnotherSrcMemBus,
         kCSACancel,
         kCSANone
    };

    // Copy Swap status enum
    public enum eCopySwapStatus
    {
        kCopySwapIdle,
        kCopySwapInProgress,
        kCopySwapNotValid,
        kCopySwapComplete
    }

    public enum eCopySwapObjID
    {
         kUndeterminedCopySwapObj = 0,
         kMECopySwapObj,
         kKeyerCopySwapObj,
         kMatteCopySwapObj,
         kSourceMemCopySwapObj,
         kWipesCopySwapObj,
         kTimelineCopySwapObj,
         /// <summary>
         /// "All" is an alias of Timeline (6), not a separate value.
         /// </summary>
         kCopySwapObjAll = kTimelineCopySwapObj
    };

    public enum eChainSet
    {
        kNo_ChainSet = 0,
        kBkdChainSet,
        kKeyChainSet,
        kAllChainSet
    };

    public enum eClearWorkBuffer
    {
        kUserDefaultsToFactoryDefaults=0,
        kUserDefaultsToCurrentWB,
        kClearWBAllLevels,
        kClearWBSrcMemAllLevels,
        kClearWBSrcMem,
        kClearWBME,
        kClearWBKeyer,
        kClearWBKeyerSrcMem,
        kClearWBTransformEngineTransformsOnly,          // Displays for this mode
        kClearWBTransformEngineAllParameters,           // Displays for this mode
        kClearWBResizerTransformEngineTransformsOnly,   // Displays for this mode
        kClearWBResizerTransformEngineAllParameters,    // Displays for this mode
        kClearWorkBufferSrcMemCurrToDefault,
        /// <summary>
        /// The valid range runs from 0 to 12. The last entry is named kClearWorkBuffer..., not
        /// kClearWB....
        /// </summary>
        kClearWBLow = kUserDefaultsToFactoryDefaults,
        kClearWBHigh = kClearWorkBufferSrcMemCurrToDefault
    };

    public enum eDpmBoard
    {
        kDpmInvalid = -1,
        kDpm_A = 0,
        kDpm_B
    };



    public enum eDualKeyWipeID
    {
        kDualKeyWipe1,
        /// <summary>
        /// The "none" ID (32768) is far above any real wipe ID, which starts at 0.
        /// </summary>
        kDualKeyWipeNone = 32768         // if call an Unitiazed object it's no dualkeywipeID
    };

    //DVE Enums
    public enum eDveDeviceType
    {
		kDve1,		        // device no. one
		kDve2,		        // device no. two
		kDveFirst = kDve1,	// first possible type
		kDveLast  = kDve2,	// last possible type

		/// <summary>
		/// kDveAll equals the device count (2). It is one past kDveLast.
		/// </summary>
		kDveAll	= 2 		// 2 DVE configuration
};

public enum eDveType
{
        kDveTypeKrystal,
        kDveTypeKScope,
        kDveTypeDveous,
        kDveTypeCPL,
        kDveTypeGpi,
        kDveTypePBus2,
        kDveTypeDveous64,
        kDveTypeOther,

        kDveTypeFirst = kDveTypeKrystal,
        kDveTypeLast = kDveTypeOther,
        kDveTypeDefault = kDveTypeDveous
    };

    public enum eDveChannelInType
    {
        kDveInChannel1,
        kDveInChannel2,
        kDveInChannel3,
        kDveInChannel4,
        kDveInChannel5,
        kDveInChannel6,
        kDveInChannel7,
        kDveInChannel8,
        kDveInChannelNone,
        kDveInChannelDefault = kDveInChannelNone,
        kDveInChannelFirst	= kDveInChannel1,	// first possible channel
        /// <summary>
        /// The last input channel is kDveInChannelNone (8), so a First..Last loop also visits the
        /// none value.
        /// </summary>
        kDveInChannelLast	= kDveInChannelNone		// last possible channel
    };


public enum  eDveChannelOutType
    // This is output DVE channel type
{
    kDveOutputChannel1  =0,		// first  DVE channel
    kDveOutputChannel2,		// second DVE Channel
    kDveOutputChannel3,		// 3rd DVE Channel
    kDveOutputChannel4,		// 4th DVE Channel
    kDveOutputChannel5,		// 1st Logical ch.(5)
    kDveOutputChannel6,		// 2nd Logical ch.(6)
    kDveOutputChannel7,		// 3rd Logical ch.(7)
    kDveOutputChannel8,		// 4rt Logical ch.(8)
    kDveCombinerPrimary,		// primary from two-ch Combiner
    kDveCombinerSecondary,		// secondary from two-ch Combiner
    /// <summary>
    /// The logical channels take 10 to 17. This is a separate range from Output channels 5 to 8 (4
    /// to 7), even though those carry logical-channel notes.
    /// </summary>
    kDveLogicalChannel1,
    kDveLogicalChannel2,
    kDveLogicalChannel3,
    kDveLogicalChannel4,
    kDveLogicalChannel5,
    kDveLogicalChannel6,
    kDveLogicalChannel7,
    kDveLogicalChannel8,
    kDveChannelOutNull,		// none of dve output channel (for init.)
    kDveCombined1and2,
    kDveCombined3and4,
    kDveCombined1thru4,
    /// <summary>
    /// Default is the null channel (18). kDveChannelOutAll follows the Last alias, so it is 22, one
    /// past Combined1thru4 (21).
    /// </summary>
    kDveChannelOutDefault =	kDveChannelOutNull,
    kDveChannelOutFirst	=	kDveOutputChannel1,	// first output channel
    kDveChannelOutLast	=	kDveCombined1thru4,
    kDveChannelOutAll,
    kDveChannelFirstLogical = kDveLogicalChannel1,
    kDveChannelLastLogical = kDveLogicalChannel8
};


    //E-MEM enums
    public enum eEMemLevel
    {
	kEMemNot,		// no header present
	kEMemLevel		// header exists in clip
};


    public enum eEMemLevels
    {
        /// <summary>
        /// PGM (3) comes before ME4 (4) here, and the secondary levels keep the same order. Code
        /// that indexes these levels by ME number has to allow for this.
        /// </summary>
        kEMemME1Level,
        kEMemME2Level,
        kEMemME3Level,
        kEMemPGMLevel,
        kEMemME4Level,
        kEMemEDPMLevel,
        kEMemMisc1Level,        // was DME (dve level)
        kEMemMisc2Level,        // was DME Clip (transform level)
        kEMemMisc3Level,
        kEMemMisc4Level,        // was Matte
        kEMemMisc5Level,        // was Stabilizer Level
        kEMemMisc6Level,        // was SSS (still store)
        kEMemMisc7Level,
        kEMemMisc8Level,
        kEMemMisc9Level,        // was Key Fill Channel 5
        kEMemMisc10Level,       // was Key Fill Channel 6
        kEMemMisc11Level,       // was Key Fill Channel 7
        kEMemMisc12Level,       // was Key Fill Channel 8
        kEMemMisc13Level,
        kEMemMisc14Level,       // was Camera Source
        kEMemMisc15Level,       // was Macro
        kEMemMisc16Level,       // was R-Mem
        kEMemMisc17Level,       // was Matcher Define
        kEMemMisc18Level,       // was Matcher Set Define
        kEMemMisc19Level,       // was Trigger
        kEMemME1SecLevel,
        kEMemME2SecLevel,
        kEMemME3SecLevel,
        kEMemPGMSecLevel,
        kEMemME4SecLevel,
        kEMemEDPMSecLevel,
        kEMemEDPMPriProxyLevel,
        kEMemEDPMSecProxyLevel,
        /// <summary>
        /// kEMemLevelNone is 33, one past the last enabled level (EDPMSecProxy, 32). That makes it
        /// both the no-level marker and kEMemLevelCount.
        /// </summary>
        kEMemLevelNone,
        kEMemLevelUnassignable,
        kEMemLastEnableLevel = kEMemEDPMSecProxyLevel,
        kEMemLevelFirst = kEMemME1Level,
        kEMemLevelLast = kEMemEDPMSecProxyLevel,
        kEMemLevelCount = kEMemLevelNone,

        /// <summary>
        /// The older level set ends at EDPMSec (30), so kEMemV1_5LevelCount is 31. The two proxy
        /// levels fall outside it.
        /// </summary>
        kEMemV1_5LevelLast = kEMemEDPMSecLevel,
        kEMemV1_5LevelCount = kEMemV1_5LevelLast + 1,

        /// <summary>
        /// The IStore names share values with Misc2, Misc3 and Misc4 (7, 8 and 9). They are the
        /// same levels, not extra ones.
        /// </summary>
        kEMemIStore1Level = kEMemMisc2Level,
        kEMemIStore3Level = kEMemMisc3Level,
        kEMemIStore5Level = kEMemMisc4Level
    };


    public enum eEfxSendExternalBusType
    {
        kExternalEfxSendBusNone,
        kExternalEfxSendBus1,
        kExternalEfxSendBus2,
        kExternalEfxSendBus3,
        kExternalEfxSendBus4,
        kExternalEfxSendBusAll
    };

    public enum eEfxSendInternalBusType
    {
        kInternalEfxSendBusNone,
        kInternalEfxSendBus1,
        kInternalEfxSendBus2,
        kInternalEfxSendBus3,
        kInternalEfxSendBus4,
        kInternalEfxSendBus5,
        kInternalEfxSendBus6,
        kInternalEfxSendBus7,
        kInternalEfxSendBus8,
        kInternalEfxSendBus9,
        kInternalEfxSendBus10,
        kInternalEfxSendBus11,
        kInternalEfxSendBus12,
        kInternalEfxSendBus13,
        kInternalEfxSendBus14,
        kInternalEfxSendBus15,
        kInternalEfxSendBus16,
        /// <summary>
        /// Min and Default are the "none" bus (0). First skips it and starts at bus 1.
        /// </summary>
        keEfxSendInternalBusTypeMin     = kInternalEfxSendBusNone, 
        keEfxSendInternalBusTypeFirst   = kInternalEfxSendBus1,
        keEfxSendInternalBusTypeDefault = keEfxSendInternalBusTypeMin,
}


    public enum eEfxSendVVorVVKType
    {
        kAHalfChannel,
        kBHalfChannel,
        kABFullChannel
    };

    public enum eDeviceSelectIDType
    {
        kDevSelectNone,
        kDevSelect1,
        /// <summary>
        /// kDevSelectF shares value 1 with kDevSelect1. Letters A to E follow as 2 to 6, the
        /// maximum is 32 and kDevSelectAll is 33.
        /// </summary>
        kDevSelectF = kDevSelect1,
        kDevSelectA,
        kDevSelectB,
        kDevSelectC,
        kDevSelectD,
        kDevSelectE,
        kDevSelectMin = kDevSelect1,
        kDevSelectMax = 32,
        kDevSelectAll
    };


    public enum eDeviceConnectionType
    {
        kSerialCpl,
        kPBus2,
        kGpi
    };

public enum eDeviceTransportMode
{
    kModeNone =	0,	// kModeStop -- For non deck device, none mode means stop mode
    /// <summary>
    /// Speed and direction bits sit above the basic mode bits: 256 * 16 = 4096 (0x1000), 256 * 32 =
    /// 8192, 256 * 64 = 16384 and 256 * 128 = 32768. They never overlap the 0x3F basic mask, so
    /// they can be ORed onto a basic mode.
    /// </summary>
    kModeVariable =	256 * 16,	// variable speed mode, which runs in the 16 x range
    kModeShuttle =	256 * 32,	// shuttle speed mode, which runs in the 60 x range
    kModeJog =	256 * 64,	// jog speed mode, which runs in 0 - 4x range
    kModeReverse = 256 * 128,

    kModePlay =		 1,	// Play
    kModeVariablePlay = kModePlay | kModeVariable,
    kModeShuttlePlay =	kModePlay | kModeShuttle,
    kModeJogPlay =		kModePlay | kModeJog,
    kModeRevPlay =		kModePlay | kModeReverse,

    /// <summary>
    /// Combined modes are bitwise ORs. For example kModeRevShuttlePlay = 1 | 8192 | 32768 = 40961,
    /// and 40961 &amp; kBasicModeMask gives 1, which is kModePlay.
    /// </summary>
    kModeRevVariablePlay =	kModePlay | kModeVariable | kModeReverse,
    kModeRevShuttlePlay =	kModePlay | kModeShuttle | kModeReverse,
    kModeRevJogPlay =		kModePlay | kModeJog | kModeReverse,

    kModeStop	= 2,	// Stop
    kModeRewind =	4,	// Rewind
    kModeFastFwd =	8,	// FastForward
    kModeEject =	16,	// eject (deck only)
    kModeRecord = 32,		// record mode (deck only)

    /// <summary>
    /// ANDing a mode with this mask clears the speed and reverse bits and leaves only Play, Stop,
    /// Rewind, FastFwd, Eject or Record. A mode of 0 stays 0, which is kModeNone.
    /// </summary>
    kBasicModeMask =	0x3F	// mode mask for StopPlayEject/Rwd/Ffwd/Record(Deck only)
};

    //Errors
    public enum eEMemDiskLoadState
    {
	kEMemDiskNoLoad,
	kEMemDiskLoading,
        /// <summary>
        /// Max aliases Loading (1), which is the last state.
        /// </summary>
        kEMemDiskLoadStateMax = kEMemDiskLoading
    };

    public enum eForcedScanType
    {
        kNonSF      =   0,
        kLiveSF     =   1,
        kFilmSF     =   2
    };

    // Definitions for ME2 Persistence.
    public enum eMe2RefreshState
    {
        /// <summary>
        /// The two touchup states are negative and lie outside the 0 to 2 persistency states.
        /// </summary>
        kMe2RefreshFirstTup = -1,           // First touchup machine has transitioned to C2
        kMe2RefreshPersistencyComplete = 0, // Persistency is set and finished.
        kMe2RefreshInPersistency = 1,       // Persistency is set, but not finished.
        kMe2RefreshNotInPersistency = 2,    // Persistency is not set, but are doing normal refresh.
        kMe2RefreshLastTup = -2             // Persisntecy isn't set, last touchup has transitioned to C2
    };


    // Definitions for Extended Limited surface
    // Make sure these go with VBL_SIZE in V4BusMgr.hp
    public enum eVerificationBlockSize
    {
        kVerificationBlockSampleSize,
        kVerificationBlockClampCorrectionOnly,
        kVerificationBlockKey1ClampCorrectionAndFillerColor,
        /// <summary>
        /// Num (3) is the block count, one past kVerificationBlockLast.
        /// </summary>
        kVerificationBlockNum, 

        kVerificationBlockDefault = kVerificationBlockSampleSize,
        kVerificationBlockFirst = kVerificationBlockSampleSize,
        kVerificationBlockLast = kVerificationBlockKey1ClampCorrectionAndFillerColor  
    };

    public enum eCtrlSurface
    {
        kCtrlSurface
    };


    public enum eCameraID
    {
        kCameraNone = 0,
        kCameraFirst = 1,
                            // Camera ID's 1-31 reserved for production cameras
        kCameraLast = 99,
        kCameraAll = 100
    };


    public enum eCameraNDFilter
    {
        /// <summary>
        /// Values start at 1, so 0 is left free and is never a named filter.
        /// </summary>
        kCamNDfilterCLR   = 1,  //ND filter enum for each camera
        kCamNDfilter1_4   = 2,
        kCamNDfilter1_16  = 3,
        kCamNDfilter1_64  = 4,
    };


    public enum eCameraSceneFileRecall
    {
        kCamSceneFileNone = 1,  // we do it this way so 0 means don't care, etc
        kCamSceneFile1    = 2,
        kCamSceneFile2    = 3,
        kCamSceneFile3    = 4,
        kCamSceneFile4    = 5,
        kCamSceneFileStd  = 6,
        /// <summary>
        /// Install is 9, leaving 7 and 8 unnamed.
        /// </summary>
        kCamSceneFileInstall  = 9,
    };


    // SYS-39602: Support Multiple Authorization Codes
    public enum eCurrentlyEnabledAuthCode
    {
        kAuthCodeDefault,                // Enabled by default i.e. based on an existing HW dongle or the Serial#.
        kInvalidAuthCode,                // The last authorization code (temporary or otherwise) entered is incorrect
        kAddPermanentAuthCode,           // Successfully added a new permanent authorization code
        kDuplicateAuthCode               // The new permanent authorization code has been previously entered
    };


    public enum eForcedScanningModeFlag
    {
        kFlagFSMnone     = 0x0000,
        kFlagFSM30       = 0x0001,
        kFlagFSM40       = 0x0002,
    };

public enum eColorScheme {
  kRainbow,
  kTinted,
  kOpal,
  kColorSchemeMin = kRainbow,
  kColorSchemeMax = kOpal,
  kColorSchemeDefault = kRainbow
};

    public enum eBus
    {
        kBusAuxBus1 = 0,
        kBusAuxBus2,
        kBusAuxBus3,
        kBusAuxBus4,
        kBusAuxBus5,
        kBusAuxBus6,
        kBusAuxBus7,
        kBusAuxBus8,
        kBusAuxBus9,
        kBusAuxBus10,
        kBusAuxBus11,
        kBusAuxBus12,
        kBusAuxBus13,
        kBusAuxBus14,
        kBusAuxBus15,
        kBusAuxBus16,
        kBusAuxBus17,
        kBusAuxBus18,
        kBusAuxBus19,
        kBusAuxBus20,
        kBusAuxBus21,
        kBusAuxBus22,
        kBusAuxBus23,
        kBusAuxBus24,
        kBusAuxBus25,
        kBusAuxBus26,
        kBusAuxBus27,
        kBusAuxBus28,
        kBusAuxBus29,
        kBusAuxBus30,
        kBusAuxBus31,
        kBusAuxBus32,
        kBusAuxBus33,
        kBusAuxBus34,
        kBusAuxBus35,
        kBusAuxBus36,
        kBusAuxBus37,
        kBusAuxBus38,
        kBusAuxBus39,
        kBusAuxBus40,
        kBusAuxBus41,
        kBusAuxBus42,
        kBusAuxBus43,
        kBusAuxBus44,
        kBusAuxBus45,
        kBusAuxBus46,
        kBusAuxBus47,
        kBusAuxBus48,
        kBusAuxBus49,
        kBusAuxBus50,
        kBusAuxBus51,
        kBusAuxBus52,
        kBusAuxBus53,
        kBusAuxBus54,
        kBusAuxBus55,
        kBusAuxBus56,
        kBusAuxBus57,
        kBusAuxBus58,
        kBusAuxBus59,
        kBusAuxBus60,
        kBusAuxBus61,
        kBusAuxBus62,
        kBusAuxBus63,
        kBusAuxBus64,
        kBusAuxBus65,
        kBusAuxBus66,
        kBusAuxBus67,
        kBusAuxBus68,
        kBusAuxBus69,
        kBusAuxBus70,
        kBusAuxBus71,
        kBusAuxBus72,
        kBusAuxBus73,
        kBusAuxBus74,
        kBusAuxBus75,
        kBusAuxBus76,
        kBusAuxBus77,
        kBusAuxBus78,
        kBusAuxBus79,
        kBusAuxBus80,
        kBusAuxBus81,
        kBusAuxBus82,
        kBusAuxBus83,
        kBusAuxBus84,
        kBusAuxBus85,
        kBusAuxBus86,
        kBusAuxBus87,
        kBusAuxBus88,
        kBusAuxBus89,
        kBusAuxBus90,
        kBusAuxBus91,
        kBusAuxBus92,
        kBusAuxBus93,
        kBusAuxBus94,
        kBusAuxBus95,
        kBusAuxBus96,
        /// <summary>
        /// Aux buses take 0 to 95. Each ME and PGM block follows with 12 buses: ME1 96–107, ME2
        /// 108–119, ME3 120–131, PGM 132–143 and ME4 144–155. EDPM has only 6 channels, 156–161.
        /// </summary>
        kBusME1Key1,
        kBusME1Key2,
        kBusME1Key3,
        kBusME1Key4,
        kBusME1Key5,
        kBusME1Key6,
        kBusME1A,
        kBusME1B,
        kBusME1C,
        kBusME1D,
        kBusME1UT1,
        kBusME1UT2,
        kBusME2Key1,
        kBusME2Key2,
        kBusME2Key3,
        kBusME2Key4,
        kBusME2Key5,
        kBusME2Key6,
        kBusME2A,
        kBusME2B,
        kBusME2C,
        kBusME2D,
        kBusME2UT1,
        kBusME2UT2,
        kBusME3Key1,
        kBusME3Key2,
        kBusME3Key3,
        kBusME3Key4,
        kBusME3Key5,
        kBusME3Key6,
        kBusME3A,
        kBusME3B,
        kBusME3C,
        kBusME3D,
        kBusME3UT1,
        kBusME3UT2,
        kBusPGMKey1,
        kBusPGMKey2,
        kBusPGMKey3,
        kBusPGMKey4,
        kBusPGMKey5,
        kBusPGMKey6,
        kBusPGMA,
        kBusPGMB,
        kBusPGMC,
        kBusPGMD,
        kBusPGMUT1,
        kBusPGMUT2,
        kBusME4Key1,
        kBusME4Key2,
        kBusME4Key3,
        kBusME4Key4,
        kBusME4Key5,
        kBusME4Key6,
        kBusME4A,
        kBusME4B,
        kBusME4C,
        kBusME4D,
        kBusME4UT1,
        kBusME4UT2,
        kBusEDPMChannel1,
        kBusEDPMChannel2,
        kBusEDPMChannel3,
        kBusEDPMChannel4,
        kBusEDPMChannel5,
        kBusEDPMChannel6,
        /// <summary>
        /// The linkable count is 162, one past kBusLastLinkable (161). kBusNone (1000) lies well
        /// outside every bus range.
        /// </summary>
        kBusLinkableBusCount,
        kBusFirstLinkable = kBusAuxBus1,
        kBusLastLinkable = kBusEDPMChannel6,
        kBusAuxBusLast = kBusAuxBus96,
        kBusNone = 1000
    };

    public enum eBusLinkingBusType
    {
        kBusLinkingBus
    };

    public enum eBusLinkingError
    {
        kBusLinkingNoError,
        kBusLinkingBusHasMaster,
        kBusLinkingBusControllingSelf,
        kBusLinkingRecursive,
        kBusLinkingErrorMin = kBusLinkingNoError,
        kBusLinkingErrorMax = kBusLinkingRecursive
    };

    public enum eBusLinkingLevel
    {
        kBusLinkingLevelFirst = 0,
        kBusLinkingLevel = kBusLinkingLevelFirst,
        /// <summary>
        /// The count is 1. The only level is at 0.
        /// </summary>
        kBusLinkingLevelCount
    };

    public enum eCameraConfigEmemObjectType
    {
        kCameraConfigEmemObject
    };

    public enum eClipStoreChannelID
    {
        kClipStoreChannelNone,
        kClipStoreChannel1,
        kClipStoreChannel2,
        kClipStoreChannel3,
        kClipStoreChannel4,
        /// <summary>
        /// Max is channel 4. kClipStoreChannelAll (5) lies past it, and None is 0.
        /// </summary>
        kClipStoreChannelMax = kClipStoreChannel4,
        kClipStoreChannelAll
    };

    public enum eColorCorrectorMode
    {
        kGainLiftMode,
        kBlackWhiteMode
    };

    public enum eCueObjectType
    {
        kCueObject
    };

    public enum eCutType
    {
        kCut1,
        kCut2,
        kCut3,
        kCut4,
        kCutAll,
        /// <summary>
        /// The Pre, Under, Over and Post names alias Cut1 to Cut4. kCutAll (4) is one past
        /// kCutLast.
        /// </summary>
        kCutFirst = kCut1,
        kCutLast = kCut4,
        kCutPre = kCut1,
        kCutUnder = kCut2,
        kCutOver = kCut3,
        kCutPost = kCut4
    };

    public enum eDhcpSetting
    {
        kDhcpOff,
        kDhcpOn,
        kDhcpDefault = kDhcpOff
    };

    public enum eDisplayedClipPosition
    {
        kNoDisplayedClip,
        kClipAtTop,
        kClipInBetween,
        kClipAtBottom
    };

    public enum eEMemMode
    {
        kEMemNormal,
        kEMem300
    };

    public enum eEMemPortals
    {
        kEMemNoPortal,
        kEMemME1Portal,
        kEMemME2Portal,
        kEMemME3Portal,
        kEMemPGMPortal,
        kEMemME4Portal,
        kEMemMasterPortal,
        /// <summary>
        /// The portal count stops at Master (6). kEMemEDPMPortal follows the alias as 7, outside
        /// that count, and kEMemArrayPortalSize (8) is the size that covers it.
        /// </summary>
        kEMemPortalCount = kEMemMasterPortal,
        kEMemEDPMPortal,
        kEMemArrayPortalSize
    };

    public enum eEMemSublevelType
    {
        /// <summary>
        /// Sublevels not tied to an ME run from 0 (AUX) to 14 (BusLink), below the first ME
        /// boundary at 0x80.
        /// </summary>
        kEMemSubLevel1st = 0,
        kEMemSublevelAUX = kEMemSubLevel1st,
        kEMemSublevelGPI,
        kEMemSublevelPBus,
        kEMemSublevelIStore,
        kEMemSublevelDev,
        kEMemSublevelBkgdGen,
        kEMemSublevelDVE,
        kEMemSublevelMacro,
        kEMemSublevelRMEM,
        kEMemSublevelMatchDef,
        kEMemSublevelSetDef,
        kEMemSublevelTrigger,
        kEMemSublevelCue,
        kEMemSublevelCameraSrc,
        kEMemSublevelBusLink,

        /// <summary>
        /// Each ME group starts at its own boundary value, 0x10 apart, with members counting up
        /// from it. ME1 runs from BkgdBus 0x81 to GlobalResizer 0x8D, so a group can hold at most
        /// 15 members before it runs into the next boundary.
        /// </summary>
        kEMemSublevelME1PartBoundry = 0x80,
        kEMemSublevelME1BkgdBus,
        kEMemSublevelME1Partition,
        /// <summary>
        /// GlobalTE is an alias of Partition, so it takes no value of its own and Transition is
        /// still Partition + 1.
        /// </summary>
        kEMemSublevelME1GlobalTE = kEMemSublevelME1Partition,
        kEMemSublevelME1Transition,
        kEMemSublevelME1Wipe,
        kEMemSublevelME1Keyer,
        kEMemSublevelME1KeyWipes,
        kEMemSublevelME1iDPM,
        kEMemSublevelME1ExtLevelProxy,
        kEMemSublevelME1KeyerResizer,
        kEMemSublevelME1BkgdResizer,
        kEMemSublevelME1DualKeyWipes,
        kEMemSublevelME1UtilityBus,
        kEMemSublevelME1GlobalResizer,

        kEMemSublevelME2PartBoundry = 0x90,
        kEMemSublevelME2BkgdBus,
        kEMemSublevelME2Partition,
        kEMemSublevelME2GlobalTE = kEMemSublevelME2Partition,
        kEMemSublevelME2Transition,
        kEMemSublevelME2Wipe,
        kEMemSublevelME2Keyer,
        kEMemSublevelME2KeyWipes,
        kEMemSublevelME2iDPM,
        kEMemSublevelME2ExtLevelProxy,
        kEMemSublevelME2KeyerResizer,
        kEMemSublevelME2BkgdResizer,
        kEMemSublevelME2DualKeyWipes,
        kEMemSublevelME2UtilityBus,
        kEMemSublevelME2GlobalResizer,

        kEMemSublevelME3PartBoundry = 0xA0,
        kEMemSublevelME3BkgdBus,
        kEMemSublevelME3Partition,
        kEMemSublevelME3GlobalTE = kEMemSublevelME3Partition,
        kEMemSublevelME3Transition,
        kEMemSublevelME3Wipe,
        kEMemSublevelME3Keyer,
        kEMemSublevelME3KeyWipes,
        kEMemSublevelME3iDPM,
        kEMemSublevelME3ExtLevelProxy,
        kEMemSublevelME3KeyerResizer,
        kEMemSublevelME3BkgdResizer,
        kEMemSublevelME3DualKeyWipes,
        kEMemSublevelME3UtilityBus,
        kEMemSublevelME3GlobalResizer,

        kEMemSublevelPGMPartBoundry = 0xB0,
        kEMemSublevelPGMBkgdBus,
        kEMemSublevelPGMPartition,
        kEMemSublevelPGMGlobalTE = kEMemSublevelPGMPartition,
        kEMemSublevelPGMTransition,
        kEMemSublevelPGMWipe,
        kEMemSublevelPGMKeyer,
        kEMemSublevelPGMKeyWipes,
        kEMemSublevelPGMiDPM,
        kEMemSublevelPGMExtLevelProxy,
        kEMemSublevelPGMKeyerResizer,
        kEMemSublevelPGMBkgdResizer,
        kEMemSublevelPGMDualKeyWipes,
        kEMemSublevelPGMUtilityBus,
        kEMemSublevelPGMGlobalResizer,

        kEMemSublevelME4PartBoundry = 0xC0,
        kEMemSublevelME4BkgdBus,
        kEMemSublevelME4Partition,
        kEMemSublevelME4GlobalTE = kEMemSublevelME4Partition,
        kEMemSublevelME4Transition,
        kEMemSublevelME4Wipe,
        kEMemSublevelME4Keyer,
        kEMemSublevelME4KeyWipes,
        kEMemSublevelME4iDPM,
        kEMemSublevelME4ExtLevelProxy,
        kEMemSublevelME4KeyerResizer,
        kEMemSublevelME4BkgdResizer,
        kEMemSublevelME4DualKeyWipes,
        kEMemSublevelME4UtilityBus,
        kEMemSublevelME4GlobalResizer,

        /// <summary>
        /// This group has SimpleKeyer and Channel inserted, so member offsets differ from the ME
        /// groups. Wipe is boundary + 8 here (0xD8) against boundary + 4 in ME1 (0x84), so an
        /// offset taken in one group cannot be reused in another.
        /// </summary>
        kEMemSubleveleDPMPartBoundry = 0xD0,
        kEMemSubleveleDPMBkgdBus,
        kEMemSubleveleDPMPartition,
        kEMemSubleveleDPMGlobalTE = kEMemSubleveleDPMPartition,
        kEMemSubleveleDPMTransition,
        kEMemSubleveleDPMSimpleKeyer,
        kEMemSubleveleDPMKeyer,
        kEMemSubleveleDPMKeyWipes,
        kEMemSubleveleDPMChannel,
        kEMemSubleveleDPMWipe,
        kEMemSubleveleDPMExtLevelProxy,
        kEMemSubleveleDPMKeyerResizer,
        kEMemSubleveleDPMBkgdResizer,
        kEMemSubleveleDPMDualKeyWipes,
        kEMemSubleveleDPMUtilityBus,
        kEMemSubleveleDPMGlobalResizer,

        /// <summary>
        /// The last defined sublevel is 0xDE. kEMemSublevelNone (0xFF) lies above it.
        /// </summary>
        kEMemSublevelLast = kEMemSubleveleDPMGlobalResizer,
        kEMemSublevelNone = 0xFF
    };

    public enum eEditorProtocolType
    {
        kEditorProtocolNative,
        kEditorProtocol4000,
        kEditorProtocol250,
        kEditorProtocolAll,
        kEditorProtocolMin = kEditorProtocolNative,
        /// <summary>
        /// Max stops at Protocol250 (2), so kEditorProtocolAll (3) is outside the Min..Max range.
        /// </summary>
        kEditorProtocolMax = kEditorProtocol250
    };

    public enum eEmbedMacroSublevelID
    {
        kEmbedMacroSublevel1,
        kEmbedMacroSublevel2,
        kEmbedMacroSublevel3,
        kEmbedMacroSublevel4,
        /// <summary>
        /// Num (4) is the count of real sublevels. None (5) lies past it, and Max aliases sublevel
        /// 4 (3).
        /// </summary>
        kEmbedMacroSublevelNum,
        kEmbedMacroSublevelNone,
        kEmbedMacroSublevel1st = kEmbedMacroSublevel1,
        kEmbedMacroSublevelMax = kEmbedMacroSublevel4
    };

    public enum eEmemMachCtrlDisplayIntensity
    {
        /// <summary>
        /// Intensity levels start at 1, not 0.
        /// </summary>
        kEmemMachCtrlDisplayIntensityLevel1 = 1,
        kEmemMachCtrlDisplayIntensityLevel2,
        kEmemMachCtrlDisplayIntensityLevel3,
        kEmemMachCtrlDisplayIntensityLevel4,
        kEmemMachCtrlDisplayIntensityLevel5,
        kEmemMachCtrlDisplayIntensityLevel6,
        kEmemMachCtrlDisplayIntensityLevel7
    };

    public enum eEthernetTallyID
    {
        eEthernetTallyID01,
        eEthernetTallyID02,
        eEthernetTallyID03,
        eEthernetTallyID04,
        eEthernetTallyID05,
        eEthernetTallyIDNumConnections,
        eEthernetTallyIDTallyMgr = 10,
        eEthernetTallyID_TSLUMD01 = 15,
        eEthernetTallyIDFirst = eEthernetTallyID01,
        eEthernetTallyIDLast = eEthernetTallyID05,
        /// <summary>
        /// The mask keeps the low 4 bits. The tally-manager value (10) and the TSL UMD value (15)
        /// both fit inside it, and connection IDs 0 to 4 give a NumConnections of 5.
        /// </summary>
        eEthernetTallyIDMask = 0x0F
    };

    public enum eExternalDeviceType
    {
        kExternalDeviceNone,
        kExternalDeviceDVE,
        kExternalDeviceEditor,
        kExternalDevicePBus,
        kExternalDeviceMidi,
        kExternalDeviceRouter,
        kExternalDeviceVtr,
        kExternalDeviceRemoteAux,
        kExternalDeviceSrcMachine,
        kExternalDeviceContributionTally,
        kExternalDevicePBus2Protocol,
        kExternalDeviceRemoteAuxCtrl,
        kExternalDeviceGraphicSource,
        kExternalDeviceAll
    };

    public enum eFenceSize
    {
        kFenceField,
        kFenceRail,
        kFencePost,
        kFenceBox,
        kMaxFenceSize
    };

    public enum eFieldPresent
    {
        kFieldNotPresent,
        kFieldPresent
    };

}
//=== EOF ===
