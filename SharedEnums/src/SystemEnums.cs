/*
 * Declares the shared integer enumerations that the rest of the program uses for file types,
 * processors, E-MEM levels and sublevels, buses, DVE channels, transport modes, cameras and many
 * small status codes. No types here hold state or methods. Most enums pair a run of implicitly
 * numbered members with First, Last, Min, Max, Count or Default markers that reuse those numbers,
 * and with alias names that share an earlier member's value. C# gives an implicit member the value
 * of the member just above it plus one, so an explicit value or alias placed mid-list restarts the
 * count for everything after it. The transport-mode and forced-scanning enums hold bit values
 * meant to be combined with |.
 */
namespace SharedEnums
{
    /// <summary>
    /// File-type codes: members from kFiletypeSysConfig to kFiletypeMacroEdit run 0 to 20 without
    /// gaps; further codes sit at -1, 999, 21 and in a gapped block from 1001 to 1076; every member
    /// from CMEM on is an alias. When several names share one value, Enum.ToString and Enum.GetName
    /// return only one of them, and .NET does not say which, so a name read back from a stored
    /// number may not be the name that was written.
    /// </summary>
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
         /// <summary>
         /// kFileTypeFirst and kFileTypeLast bound the contiguous block 0 to 20, so a loop from
         /// First to Last inclusive visits 21 codes; the 999 and 1001-and-up codes, and any alias
         /// pointing at them, lie outside this range.
         /// </summary>
         kFileTypeFirst = 0,
         kFileTypeLast = 20,
         /// <summary>
         /// kFileTypeError is 21, one past kFileTypeLast, so a First..Last check rejects it; it is
         /// its own value, not an alias.
         /// </summary>
         kFileTypeError = 21,
         /// <summary>
         /// 999 lies outside the First..Last range; PMEM, PMemFile, PanelMEM, kFileTypePMem,
         /// kFileTypesPMReg and kFileTypePanelMemory all carry this same number.
         /// </summary>
         kFileTypePmem = 999,
         /// <summary>
         /// -1 is the no-type marker, aliased by eFileNone; default(eFileTypes) is 0, which is
         /// kFiletypeSysConfig, not this value.
         /// </summary>
         kFileTypeNone = -1,
         /// <summary>
         /// Codes from here on are explicit and skip numbers (1002, 1009 and 1012 have no name), so
         /// Enum.IsDefined returns false for a number in a gap.
         /// </summary>
         BUTTON_LIST = 1001,
         CUE_NAME = 1003,
         DMEM = 1004,
         EngSetup = 1005,
         FILE_TYPE_PANEL_PREF_XML = 1006,
         FOLDER = 1007,
         FONT = 1008,
         GPIO_CONFIG = 1010,
         GVBundle = 1011,
         IPEBundle = 1014,
         KeyFile = 1017,
         kFileTypeAll = 1019,
         kFileTypeCube = 1023,
         kFileTypeDesign = 1025,
         kFileTypeEngineeringSetup = 1027,
         kFileTypeHighDynamicRange = 1033,
         kFileTypeImageBundle = 1034,
         kFileTypeImageFreeze = 1035,
         kFileTypeInput = 1036,
         kFileTypeInvalid = 1037,
         kFileTypeInvalidFile = 1038,
         kFileTypePolicies = 1043,
         kFileTypeProbe = 1044,
         kFileTypeSceneSynchronizerFrames = 1047,
         kFileTypeSizingEngineRegisters = 1048,
         kFileTypeSourceMemory = 1050,
         kFileTypeSuitePrefs = 1053,
         kFileTypeTar = 1057,
         kFileTypeZip = 1059,
         kSupplemental = 1060,
         kVideoLutPotential3D = 1061,
         LOGIN = 1062,
         MAC_PAS = 1063,
         MigrationFile = 1064,
         PANEL_CONFIG_FILE = 1065,
         Prefs = 1067,
         PressetMerge = 1068,
         ProgPreset = 1069,
         SMEM = 1071,
         SRECORD = 1073,
         SUITE_PREFS_FILE = 1074,
         SWI_CONFIG = 1075,
         TALLY = 1076,
         /// <summary>
         /// Every member from here to the end is an alias that takes the number of the member on
         /// its right, so CMEM, Cue, eFileCMem and kFileTypeCues are all 15; parsing any of these
         /// names yields the same number.
         /// </summary>
         CMEM = kFiletypeCmem,
         Cue = kFiletypeCmem,
         EDPM = kFiletypeEdpm,
         eFileCMem = kFiletypeCmem,
         eFileEDPM = kFiletypeEdpm,
         eFileEMem = kFiletypeEmem,
         eFileMacro = kFiletypeMacros,
         eFileNone = kFileTypeNone,
         eFileRMem = kFiletypeRmem,
         EMEM = kFiletypeEmem,
         EventListFile = kFiletypeExtDevEventList,
         FILE_TYPE_EDPM = kFiletypeEdpm,
         FileTypes_EMem = kFiletypeEmem,
         kEventListFileType = kFiletypeExtDevEventList,
         kFileRouterMEM = kFiletypeRmem,
         kFileTypeBackgroundSourceMem = kFiletypeBkgdSourceMem,
         kFileTypeCacheMgr = kFiletypeCacheMgr,
         kFileTypeCMEM = kFiletypeCmem,
         kFileTypeCues = kFiletypeCmem,
         kFileTypeEDPM = kFiletypeEdpm,
         kFileTypeEMEM = kFiletypeEmem,
         kFileTypeEventList = kFiletypeExtDevEventList,
         kFileTypeMacro = kFiletypeMacros,
         kFileTypePanelPref = kFiletypePanelPrefs,
         kFileTypePanelPrefs = kFiletypePanelPrefs,
         kFileTypePMem = kFileTypePmem,
         kFileTypeRegFile = kFiletypeMacros,
         kFileTypeRemoteAuxAssign = kFiletypeRemoteAuxAssign,
         kFileTypeRemoteAuxPref = kFiletypeUserRemoteAuxPrefs,
         kFileTypeSourceRules = kFiletypeSourceRules,
         kFileTypeSourceTable = kFiletypeSourceTable,
         kFileTypeSourceTables = kFiletypeSourceTable,
         kFileTypesPMReg = kFileTypePmem,
         kFileTypeSrcRules = kFiletypeSourceRules,
         kFileTypeSrcTbl = kFiletypeSourceTable,
         kFileTypeStillStoreSourceMem = kFiletypeStillStoreInputSourceMem,
         MACRO = kFiletypeMacros,
         Macro = kFiletypeMacros,
         /// <summary>
         /// These aliases resolve to 999, not to a code in 0 to 20, so they fail a
         /// kFileTypeFirst..kFileTypeLast range check.
         /// </summary>
         PanelMEM = kFileTypePmem,
         PanelPrefs = kFiletypePanelPrefs,
         PMEM = kFileTypePmem,
         PMemFile = kFileTypePmem,
         R_MEM = kFiletypeRmem,
         RouterMEM = kFiletypeRmem,
         SOURCE_RULES = kFiletypeSourceRules,
         SOURCE_TABLE = kFiletypeSourceTable,
         SourceMEM = kFiletypeEmem,
         /// <summary>
         /// Each value comes from the right-hand member, not from the alias's own name: GenlockFile
         /// is 13 like kFiletypeMacros, kFileTypeClockRegisters is 15 like kFiletypeCmem, and
         /// kFileTypeSuperExtMemoryRegisters is 5 like kFiletypeRmem.
         /// </summary>
         AllRSContent = kFiletypeRmem,
         GenlockFile = kFiletypeMacros,
         GVRegFile = kFiletypeEmem,
         GVRegFrameSaveLargeFile = kFiletypeEdpm,
         KeyerFile = kFiletypeCmem,
         kFileTypeBus = kFiletypeUserTransitions,
         kFileTypeClockRegisters = kFiletypeCmem,
         kFileTypeConfigurationMemory = kFiletypeCmem,
         kFileTypeDeviceEvent = kFiletypeExtDevEventList,
         kFileTypeEventDataProcessingMemory = kFiletypeEdpm,
         kFileTypeExtendedDPRegisters = kFiletypeEdpm,
         kFileTypeExtendedMemory = kFiletypeEmem,
         kFileTypeExtendedMemoryRegisters = kFiletypeEmem,
         kFileTypeMacroEngines = kFiletypeMacros,
         kFileTypeMacroRegisters = kFiletypeMacros,
         kFileTypePanelMemory = kFileTypePmem,
         kFileTypePerNode = kFiletypePersistentNodes,
         kFileTypeRouter = kFiletypeRmem,
         kFileTypeSource = kFiletypeKeyerSourceMem,
         kFileTypeSuite = kFiletypeSuiteProfile,
         kFileTypeSuperExtMemoryRegisters = kFiletypeRmem,
         kFileTypeSys = kFiletypeSysConfig,
         kFileTypeSystemProcessingMemory = kFiletypeRmem,
         kFileTypeUser = kFiletypeUserPrefs,
    };

    /// <summary>
    /// Processor IDs are numbered implicitly from 0 (kFrameCpu) to 18 (UI_CPU), followed by aliases
    /// that reuse the first seven values.
    /// </summary>
    public enum eCpuType
    {
        kFrameCpu,
        kCommsCpu,
        kRTPanelCpu,
        kMenuCpu,
        kAuxPanelCpu,
        kImageStoreCpu,
        kRemAuxPanelCpu,
        /// <summary>
        /// kCpuAll is 7, and the members after it take 8 to 18, so a loop that stops before kCpuAll
        /// or a test x &lt; kCpuAll covers only kFrameCpu to kRemAuxPanelCpu and never reaches BSIO
        /// through UI_CPU.
        /// </summary>
        kCpuAll,
        BSIO,
        EmbPanelProcessCPU,
        FRControlLocalAuxCPU,
        KEYER,
        MCS,
        OS,
        UDP2000,
        UDP_DSK,
        UFP_MAIN,
        UFP_SWR,
        UI_CPU,
        /// <summary>
        /// Aliases: CDDS3OutNetCPU and Menu are both 3, the same number as kMenuCpu, and Image and
        /// StillStoreCPU are both 5.
        /// </summary>
        CDDS3OutNetCPU = kMenuCpu,
        CPU = kFrameCpu,
        Image = kImageStoreCpu,
        LocalAuxCPU = kAuxPanelCpu,
        Menu = kMenuCpu,
        PanelCPU = kRTPanelCpu,
        RemoteAuxCPU = kRemAuxPanelCpu,
        StillStoreCPU = kImageStoreCpu,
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
        /// kEMemCmdMin is 0 and kEMemCmdMax is 24 (kEMemCmdRegisterInvalid), so Min &lt;= x &lt;=
        /// Max accepts all 25 status codes; appending a code after kEMemCmdRegisterInvalid leaves
        /// it outside that range unless Max moves too.
        /// </summary>
        kEMemCmdMin = kEMemCmdOK,
        kEMemCmdMax = kEMemCmdRegisterInvalid
}  ;

    /// <summary>
    /// Disk job states numbered implicitly from kDiskIdle (0) to kDiskInvalid (21), plus range
    /// markers, two explicit codes and aliases.
    /// </summary>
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
        /// kDiskInvalid is 21, one past kDiskLast (20, kDiskFTPComplete), so a
        /// kDiskFirst..kDiskLast test rejects it.
        /// </summary>
        kDiskInvalid,
        kDiskFirst = kDiskIdle,
        kDiskLast = kDiskFTPComplete,
        /// <summary>
        /// The default marker is kDiskInitialBootValue (4), not kDiskIdle; a field left at
        /// default(eDiskStatus) still reads 0, which is kDiskIdle.
        /// </summary>
        kDiskDefault = kDiskInitialBootValue,
        /// <summary>
        /// 23 and 24 are set explicitly; 22 has no name, so Enum.IsDefined(typeof(eDiskStatus), 22)
        /// is false.
        /// </summary>
        kDiskIPReceived = 23,
        kDiskUnknown = 24,
        /// <summary>
        /// aborting and Cancelling both equal kDiskAborting (5), and kDiskIPReleased equals
        /// kDiskIPRelease (12).
        /// </summary>
        aborting = kDiskAborting,
        kDiskIPReleased = kDiskIPRelease,
        Cancelling = kDiskAborting,
    };
    
    //System Elements enums
    public enum eElements
    {
        kVideo,
        kAudio,
        kKey,
        kAllElements,
        Both,
        eElementsLevelBSlotSFX,
        ELEMENT_0,
        ForceAudioExportToPCA,
        Image,
        IMAGE_AND_WIPES,
        VIDEO = kVideo,
    };


    /// <summary>
    /// kDefinitionDefault points at kHighDefinition (1), while default(eDefinitionType) is 0, which
    /// is kStandardDefinition.
    /// </summary>
    public enum eDefinitionType
    {
        kStandardDefinition, 
        kHighDefinition,
        kDefinitionDefault = kHighDefinition,
        kDefinitionFirst = kStandardDefinition,
        kDefinitionLast = kHighDefinition
    };

    /// <summary>
    /// kCSAUndo is 0 and kCSANone is 5, so a field left at default(eCopySwapAction) reads as undo,
    /// not none; every member after kCSANone is an alias of Undo, Copy, Swap or
    /// CopyAnotherSrcMemBus.
    /// </summary>
    public enum eCopySwapAction
    {
         kCSAUndo = 0,
         kCSACopy,
         kCSASwap,
         kCSACopyAnotherSrcMemBus,
         kCSACancel,
         kCSANone,
         Copy = kCSACopy,
         CS_COPY = kCSACopy,
         CS_SWAP = kCSASwap,
         CS_UNDO = kCSAUndo,
         eCopy = kCSACopy,
         eCopyAnotherSrcMemBus = kCSACopyAnotherSrcMemBus,
         eSwap = kCSASwap,
         eUndo = kCSAUndo,
         kCopy = kCSACopy,
         kCopyAnotherSourceMemBus = kCSACopyAnotherSrcMemBus,
         kSwap = kCSASwap,
         kUndo = kCSAUndo,
         Swap = kCSASwap,
         Undo = kCSAUndo,
    };

    // Copy Swap status enum
    public enum eCopySwapStatus
    {
        kCopySwapIdle,
        kCopySwapInProgress,
        kCopySwapNotValid,
        kCopySwapComplete,
        kCopySwapStateReady,
        InProgress = kCopySwapInProgress,
        kCopySwapStateCompleted = kCopySwapComplete,
        kCopySwapStateIdle = kCopySwapIdle,
        kCopySwapStateInProgress = kCopySwapInProgress,
    }

    /// <summary>
    /// Copy/swap object IDs start with kUndeterminedCopySwapObj at 0 and number the object kinds 1
    /// to 6.
    /// </summary>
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
         /// kCopySwapObjAll equals kTimelineCopySwapObj (6), so a loop up to and including
         /// kCopySwapObjAll ends on the timeline object.
         /// </summary>
         kCopySwapObjAll = kTimelineCopySwapObj,
         /// <summary>
         /// ioData follows the explicit kCopySwapObjAll = 6 and so becomes 7, and kPerSuite1
         /// becomes 8; both lie past the All marker.
         /// </summary>
         ioData,
         kPerSuite1,
    };

    /// <summary>
    /// Values 0 to 3; numerically kBkdChainSet | kKeyChainSet is 1 | 2 = 3, the same number as
    /// kAllChainSet.
    /// </summary>
    public enum eChainSet
    {
        kNo_ChainSet = 0,
        kBkdChainSet,
        kKeyChainSet,
        kAllChainSet
    };

    /// <summary>
    /// Work-buffer clear modes 0 to 12 are bounded by kClearWBLow and kClearWBHigh; the names after
    /// those markers are further distinct modes, followed by aliases.
    /// </summary>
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
        /// kClearWBLow is 0 and kClearWBHigh is 12; the next implicit member counts on from 12, so
        /// _eClearAssocTransformEngineData is 13 and the run ends with WB_TE_TRANSFORMS_ONLY at 30.
        /// </summary>
        kClearWBLow = kUserDefaultsToFactoryDefaults,
        kClearWBHigh = kClearWorkBufferSrcMemCurrToDefault,
        /// <summary>
        /// These members are new numbers, not aliases, even where their names resemble earlier
        /// ones: ClearToFactoryDefaults is 24 while kUserDefaultsToFactoryDefaults is 0, and
        /// WB_TE_ALL_PARAMS is 29 while kClearWBTransformEngineAllParameters is 9, so a switch must
        /// handle them separately.
        /// </summary>
        _eClearAssocTransformEngineData,
        _eClearAssocTransformEngineTransformsOnly,
        _eClearResizerAssocTransformEngineData,
        _eClearResizerAssocTransformEngineTransformsOnly,
        AllBackgroundSourceMemories,
        ClearAll,
        ClearAllParametersITEOnly,
        ClearAllParametersResizerOnly,
        ClearParametersFromITEOnly,
        ClearParametersFromResizerOnly,
        ClearToDefaultKeyframe,
        ClearToFactoryDefaults,
        ResizerTransformEngineTransformandAllParams,
        TransformEngineTransformandAllParams,
        WB_Resizer_TE_ALL_PARAMS,
        WB_Resizer_TE_TRANSFORMS_ONLY,
        WB_TE_ALL_PARAMS,
        WB_TE_TRANSFORMS_ONLY,
        /// <summary>
        /// From here each name is an alias back into 0 to 12, such as KeyerSourceMemory 7 and both
        /// TransformEngineTransformOnly and TransformEngineTransformsOnly 8.
        /// </summary>
        KeyerSourceMemory = kClearWBKeyerSrcMem,
        ResizerTransformEngineAllParameters = kClearWBResizerTransformEngineAllParameters,
        ResizerTransformEngineTransformOnly = kClearWBResizerTransformEngineTransformsOnly,
        ResizerTransformEngineTransformsOnly = kClearWBResizerTransformEngineTransformsOnly,
        TransformEngineAllParameters = kClearWBTransformEngineAllParameters,
        TransformEngineTransformOnly = kClearWBTransformEngineTransformsOnly,
        TransformEngineTransformsOnly = kClearWBTransformEngineTransformsOnly,
    };

    /// <summary>
    /// kDpmInvalid is -1, so default(eDpmBoard) is 0, which is kDpm_A rather than the invalid
    /// marker; kDpm_B is 1.
    /// </summary>
    public enum eDpmBoard
    {
        kDpmInvalid = -1,
        kDpm_A = 0,
        kDpm_B
    };



    /// <summary>
    /// kDualKeyWipe1 is 0 and kDualKeyWipeNone is 32768; eDualKeyWipeAB is given 1 explicitly,
    /// since an implicit member after kDualKeyWipeNone would have become 32769.
    /// </summary>
    public enum eDualKeyWipeID
    {
        kDualKeyWipe1,
        kDualKeyWipeNone = 32768,         // if call an Unitiazed object it's no dualkeywipeID
        eDualKeyWipeAB = 1,
    };

    //DVE Enums
    public enum eDveDeviceType
    {
		kDve1,		        // device no. one
		kDve2,		        // device no. two
		kDveFirst = kDve1,	// first possible type
		kDveLast  = kDve2,	// last possible type

		kDveAll	= 2 		// 2 DVE configuration
};

/// <summary>
/// DVE types run 0 (Krystal) to 7 (Other); kDveTypeDefault is kDveTypeDveous, which is 2.
/// </summary>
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

    /// <summary>
    /// Input channels 1 to 8 take values 0 to 7 and kDveInChannelNone is 8; because
    /// kDveInChannelLast is None, a First..Last loop visits nine values, the last being None.
    /// </summary>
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
        kDveInChannelLast	= kDveInChannelNone		// last possible channel
    };


/// <summary>
/// Output channel numbering: kDveOutputChannel1-8 are 0 to 7, the two combiner outputs 8 and 9,
/// kDveLogicalChannel1-8 are 10 to 17, kDveChannelOutNull is 18 and the three combined outputs are
/// 19 to 21.
/// </summary>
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
    /// The default is the null channel (18); the First..Last range 0 to 21 includes that null value
    /// and all combined outputs.
    /// </summary>
    kDveChannelOutDefault =	kDveChannelOutNull,
    kDveChannelOutFirst	=	kDveOutputChannel1,	// first output channel
    kDveChannelOutLast	=	kDveCombined1thru4,
    /// <summary>
    /// kDveChannelOutAll follows kDveChannelOutLast = 21 and so becomes 22, one past every channel
    /// value.
    /// </summary>
    kDveChannelOutAll,
    /// <summary>
    /// The logical range is 10 to 17 (kDveLogicalChannel1..8); kDveOutputChannel5 to 8 are the
    /// separate values 4 to 7 and fall outside it.
    /// </summary>
    kDveChannelFirstLogical = kDveLogicalChannel1,
    kDveChannelLastLogical = kDveLogicalChannel8
};


    //E-MEM enums
    public enum eEMemLevel
    {
	kEMemNot,		// no header present
	kEMemLevel,		// header exists in clip

	/// <summary>
	/// The level names start at 2, after the two header states: BKGD is 2, KEY1 to KEY9 are 14 to
	/// 22, ME1 to ME5 are 27 to 31 and Util2 is 48.
	/// </summary>
	BKGD,
	Clean,
	Clean2,
	E_EMEM_PROG,
	eEMemLevel1,
	eEMemLevel_GLOBAL,
	eEMemLive,
	Effect,
	Effect2,
	EMEM_1,
	eMemLevelStd,
	eTop,
	KEY1,
	KEY2,
	KEY3,
	KEY4,
	KEY5,
	KEY6,
	KEY7,
	KEY8,
	KEY9,
	kLevelEmem,
	kLevelVideo,
	MASTER,
	Master2,
	ME1,
	ME2,
	ME3,
	ME4,
	ME5,
	MEM_NA,
	Misc,
	Pgm,
	Pgm2,
	PIPDVE,
	Preview,
	Preview2,
	PVW,
	REC,
	Sel,
	Sel2,
	SHOW,
	SurfaceController,
	Undefined,
	USER,
	Util,
	Util2,
};


    /// <summary>
    /// E-MEM level numbers: ME1, ME2, ME3, PGM, ME4 and EDPM take 0 to 5 in that order, so PGM (3)
    /// sits before ME4 (4); Misc1 to Misc19 take 6 to 24, followed by the secondary and proxy
    /// levels.
    /// </summary>
    public enum eEMemLevels
    {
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
        /// <summary>
        /// Each secondary level is its primary plus 25: kEMemME1SecLevel is 0 + 25 = 25,
        /// kEMemPGMSecLevel is 3 + 25 = 28 and kEMemEDPMSecLevel is 5 + 25 = 30.
        /// </summary>
        kEMemME1SecLevel,
        kEMemME2SecLevel,
        kEMemME3SecLevel,
        kEMemPGMSecLevel,
        kEMemME4SecLevel,
        kEMemEDPMSecLevel,
        /// <summary>
        /// The two EDPM proxy levels are 31 and 32, the last real levels.
        /// </summary>
        kEMemEDPMPriProxyLevel,
        kEMemEDPMSecProxyLevel,
        /// <summary>
        /// kEMemLevelNone is 33 and kEMemLevelUnassignable is 34, both past the real levels.
        /// </summary>
        kEMemLevelNone,
        kEMemLevelUnassignable,
        /// <summary>
        /// kEMemLevelLast and kEMemLastEnableLevel are 32 and kEMemLevelCount is 33 (the None
        /// value), so levels 0 to 32 give 33 entries, and an array sized by the count has no slot
        /// for None or Unassignable.
        /// </summary>
        kEMemLastEnableLevel = kEMemEDPMSecProxyLevel,
        kEMemLevelFirst = kEMemME1Level,
        kEMemLevelLast = kEMemEDPMSecProxyLevel,
        kEMemLevelCount = kEMemLevelNone,

        /// <summary>
        /// The V1_5 range ends at kEMemEDPMSecLevel (30), so kEMemV1_5LevelCount is 31 and leaves
        /// out the two proxy levels 31 and 32.
        /// </summary>
        kEMemV1_5LevelLast = kEMemEDPMSecLevel,
        kEMemV1_5LevelCount = kEMemV1_5LevelLast + 1,

        /// <summary>
        /// kEMemIStore1Level, kEMemIStore3Level and kEMemIStore5Level are aliases for 7, 8 and 9,
        /// the Misc2, Misc3 and Misc4 levels.
        /// </summary>
        kEMemIStore1Level = kEMemMisc2Level,
        kEMemIStore3Level = kEMemMisc3Level,
        kEMemIStore5Level = kEMemMisc4Level,
        /// <summary>
        /// These values are explicit: DefinablePresets is 35, 36 and 37 have no name, and
        /// kEMemAuxLevel to kEMemPBUSLevel take 38 to 42, all beyond kEMemLevelCount.
        /// </summary>
        DefinablePresets = 35,
        edpmEMEM0 = kEMemEDPMLevel,
        edpmEMEM1 = kEMemEDPMSecLevel,
        kEMemAuxLevel = 38,
        kEMemExtDeviceLevel = 39,
        kEMemGPILevel = 40,
        kEMemPartLevel = 41,
        kEMemPBUSLevel = 42,
        /// <summary>
        /// The bounds of the frame's level list (Frame.Levels), which the pages index by level:
        /// every level from the first up to, not including, the level count.
        /// </summary>
        kLevelKeySource = kEMemLevelFirst,
        /// <summary>
        /// kLevelMaster is 33, the same number as kEMemLevelCount and kEMemLevelNone, so it marks
        /// one past the last level.
        /// </summary>
        kLevelMaster = kEMemLevelCount,
        /// <summary>
        /// The remaining names are aliases; each _Pri/_Sec or EMEM/TwinEMEM pair differs by 25,
        /// such as ME3_Pri 2 and ME3_Sec 27.
        /// </summary>
        pinpEMEM = kEMemPGMLevel,
        pinpTwinEMEM = kEMemPGMSecLevel,
        eDPM_Pri = kEMemEDPMLevel,
        eDPM_Sec = kEMemEDPMSecLevel,
        ME1_Pri = kEMemME1Level,
        ME1_Sec = kEMemME1SecLevel,
        me1EMEM = kEMemME1Level,
        me1TwinEMEM = kEMemME1SecLevel,
        ME2_Pri = kEMemME2Level,
        ME2_Sec = kEMemME2SecLevel,
        me2EMEM = kEMemME2Level,
        me2TwinEMEM = kEMemME2SecLevel,
        ME3_Pri = kEMemME3Level,
        ME3_Sec = kEMemME3SecLevel,
        me3EMEM = kEMemME3Level,
        me3TwinEMEM = kEMemME3SecLevel,
        ME4_Pri = kEMemME4Level,
        ME4_Sec = kEMemME4SecLevel,
        me4EMEM = kEMemME4Level,
        me4TwinEMEM = kEMemME4SecLevel,
        Misc_1 = kEMemMisc1Level,
        Misc_19 = kEMemMisc19Level,
        Prod_Pri = kEMemPGMLevel,
        Prod_Sec = kEMemPGMSecLevel,
        Unassigned = kEMemLevelUnassignable,
    };


    /// <summary>
    /// kExternalEfxSendBusNone is 0, so bus n has value n for n from 1 to 4, and
    /// kExternalEfxSendBusAll is 5.
    /// </summary>
    public enum eEfxSendExternalBusType
    {
        kExternalEfxSendBusNone,
        kExternalEfxSendBus1,
        kExternalEfxSendBus2,
        kExternalEfxSendBus3,
        kExternalEfxSendBus4,
        kExternalEfxSendBusAll
    };

    /// <summary>
    /// Internal send buses follow the same rule: None is 0 and bus n is n, for 1 to 16;
    /// E_EFXSENDINTERNAL_BUSTYPE_ME is set to 17, one past the last bus.
    /// </summary>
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
        /// Min and Default both resolve to the None value 0, while First is 1, so a First-based
        /// loop skips None.
        /// </summary>
        keEfxSendInternalBusTypeMin     = kInternalEfxSendBusNone, 
        keEfxSendInternalBusTypeFirst   = kInternalEfxSendBus1,
        keEfxSendInternalBusTypeDefault = keEfxSendInternalBusTypeMin,

        E_EFXSENDINTERNAL_BUSTYPE_ME = 17,
}


    /// <summary>
    /// Values 0, 1 and 2; kABFullChannel is its own number, not a combination of the two half
    /// channels.
    /// </summary>
    public enum eEfxSendVVorVVKType
    {
        kAHalfChannel,
        kBHalfChannel,
        kABFullChannel
    };

    /// <summary>
    /// kDevSelectF is an alias for kDevSelect1 (1), and kDevSelectA follows it, so A to E take 2 to
    /// 6; kDevSelectMin is 1, kDevSelectMax is set to 32 and kDevSelectAll follows it as 33.
    /// </summary>
    public enum eDeviceSelectIDType
    {
        kDevSelectNone,
        kDevSelect1,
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


    /// <summary>
    /// Values 0 to 2 in declaration order.
    /// </summary>
    public enum eDeviceConnectionType
    {
        kSerialCpl,
        kPBus2,
        kGpi
    };

/// <summary>
/// Transport modes are bit values: the basic modes take single low bits (Play 1 up to Record 32),
/// and the speed and direction modifiers take higher bits (Variable 0x1000, Shuttle 0x2000, Jog
/// 0x4000, Reverse 0x8000).
/// </summary>
public enum eDeviceTransportMode
{
    kModeNone =	0,	// kModeStop -- For non deck device, none mode means stop mode
    kModeVariable =	256 * 16,	// variable speed mode, which runs in the 16 x range
    kModeShuttle =	256 * 32,	// shuttle speed mode, which runs in the 60 x range
    kModeJog =	256 * 64,	// jog speed mode, which runs in 0 - 4x range
    kModeReverse = 256 * 128,

    kModePlay =		 1,	// Play
    /// <summary>
    /// Combined modes are bitwise ORs: kModeVariablePlay is 1 | 4096 = 4097 and kModeRevPlay is 1 |
    /// 32768 = 32769.
    /// </summary>
    kModeVariablePlay = kModePlay | kModeVariable,
    kModeShuttlePlay =	kModePlay | kModeShuttle,
    kModeJogPlay =		kModePlay | kModeJog,
    kModeRevPlay =		kModePlay | kModeReverse,

    /// <summary>
    /// Reverse speed plays set three bits: kModeRevVariablePlay is 1 + 4096 + 32768 = 36865 and
    /// kModeRevJogPlay is 1 + 16384 + 32768 = 49153.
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
    /// ANDing a mode with kBasicModeMask (0x3F) keeps the Play to Record bits and drops the speed
    /// and reverse bits: 49153 &amp; 0x3F = 1, which is kModePlay. The enum has no [Flags]
    /// attribute, so ToString on a combination with no named member, such as Stop | Variable
    /// (4098), returns the number.
    /// </summary>
    kBasicModeMask =	0x3F,	// mode mask for StopPlayEject/Rwd/Ffwd/Record(Deck only)

    /// <summary>
    /// PlayRev is 32769 like kModeRevPlay and Stopped is 2 like kModeStop.
    /// </summary>
    PlayRev = kModeRevPlay,
    Stopped = kModeStop,
};

    //Errors
    public enum eEMemDiskLoadState
    {
	kEMemDiskNoLoad,
	kEMemDiskLoading,
        kEMemDiskLoadStateMax = kEMemDiskLoading
    };

    /// <summary>
    /// Explicit values 0, 1 and 2, with kNonSF at 0 as the default(eForcedScanType) value.
    /// </summary>
    public enum eForcedScanType
    {
        kNonSF      =   0,
        kLiveSF     =   1,
        kFilmSF     =   2
    };

    // Definitions for ME2 Persistence.
    public enum eMe2RefreshState
    {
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
        kVerificationBlockNum, 

        kVerificationBlockDefault = kVerificationBlockSampleSize,
        kVerificationBlockFirst = kVerificationBlockSampleSize,
        kVerificationBlockLast = kVerificationBlockKey1ClampCorrectionAndFillerColor  
    };

    /// <summary>
    /// Values 0, 1 and 2 in declaration order.
    /// </summary>
    public enum eCtrlSurface
    {
        kCtrlSurface,
        eCtrlSrfProperty,
        kSurface1,
    };


    /// <summary>
    /// kCameraFirst to kCameraLast span IDs 1 to 99, so a First..Last loop visits 99 cameras;
    /// kCameraNone is 0 and kCameraAll is 100, just past that range.
    /// </summary>
    public enum eCameraID
    {
        kCameraNone = 0,
        kCameraFirst = 1,
                            // Camera ID's 1-31 reserved for production cameras
        kCameraLast = 99,
        kCameraAll = 100
    };


    /// <summary>
    /// Filters start at 1, so 0 and therefore default(eCameraNDFilter) match no named filter; CLEAR
    /// and F1_64 alias the values 1 and 4.
    /// </summary>
    public enum eCameraNDFilter
    {
        kCamNDfilterCLR   = 1,  //ND filter enum for each camera
        kCamNDfilter1_4   = 2,
        kCamNDfilter1_16  = 3,
        kCamNDfilter1_64  = 4,
        CLEAR = kCamNDfilterCLR,
        F1_64 = kCamNDfilter1_64,
    };


    /// <summary>
    /// Numbered scene files are offset by one: kCamSceneFile1 is 2 and kCamSceneFile4 is 5;
    /// kCamSceneFileStd is 6, kCamSceneFileInstall is 9, and 7 and 8 have no name.
    /// </summary>
    public enum eCameraSceneFileRecall
    {
        kCamSceneFileNone = 1,  // we do it this way so 0 means don't care, etc
        kCamSceneFile1    = 2,
        kCamSceneFile2    = 3,
        kCamSceneFile3    = 4,
        kCamSceneFile4    = 5,
        kCamSceneFileStd  = 6,
        kCamSceneFileInstall  = 9,
    };


    // SYS-39602: Support Multiple Authorization Codes
    public enum eCurrentlyEnabledAuthCode
    {
        kAuthCodeDefault,                // Enabled by default i.e. based on an existing HW dongle or the Serial#.
        kInvalidAuthCode,                // The last authorization code (temporary or otherwise) entered is incorrect
        kAddPermanentAuthCode,           // Successfully added a new permanent authorization code
        kDuplicateAuthCode,               // The new permanent authorization code has been previously entered
        eMostRecentlyEnabled,
    };


    /// <summary>
    /// Flag values are single bits, 1 and 2; there is no [Flags] attribute and no member for both
    /// bits, so the value 3 has no name.
    /// </summary>
    public enum eForcedScanningModeFlag
    {
        kFlagFSMnone     = 0x0000,
        kFlagFSM30       = 0x0001,
        kFlagFSM40       = 0x0002,
    };

/// <summary>
/// kColorSchemeMin and kColorSchemeMax bound 0 to 2, and the default is kRainbow, 0.
/// </summary>
public enum eColorScheme {
  kRainbow,
  kTinted,
  kOpal,
  kColorSchemeMin = kRainbow,
  kColorSchemeMax = kOpal,
  kColorSchemeDefault = kRainbow
};

    /// <summary>
    /// Bus numbering: the 96 aux buses take 0 to 95, then come five 12-bus blocks for ME1, ME2,
    /// ME3, PGM and ME4 from 96, then six EDPM channels.
    /// </summary>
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
        /// Each ME block starts at 96 + 12 * k in the order ME1, ME2, ME3, PGM, ME4, with Key1 to
        /// Key6 at offsets 0 to 5, A to D at 6 to 9 and UT1 and UT2 at 10 and 11; for example
        /// kBusME3A is 96 + 24 + 6 = 126.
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
        /// <summary>
        /// The EDPM channels take 156 to 161, and kBusLinkableBusCount becomes 162, the number of
        /// linkable buses.
        /// </summary>
        kBusEDPMChannel1,
        kBusEDPMChannel2,
        kBusEDPMChannel3,
        kBusEDPMChannel4,
        kBusEDPMChannel5,
        kBusEDPMChannel6,
        kBusLinkableBusCount,
        /// <summary>
        /// The linkable range is 0 to 161, so kBusLastLinkable is the count minus one;
        /// kBusAuxBusLast is 95.
        /// </summary>
        kBusFirstLinkable = kBusAuxBus1,
        kBusLastLinkable = kBusEDPMChannel6,
        kBusAuxBusLast = kBusAuxBus96,
        /// <summary>
        /// kBusNone is 1000, well past the linkable range, and ENone aliases it; kBusChn1 is set to
        /// 163, one past the count value 162, so it too lies outside
        /// kBusFirstLinkable..kBusLastLinkable.
        /// </summary>
        kBusNone = 1000,
        kBusChn1 = 163,
        ENone = kBusNone,
    };

    /// <summary>
    /// Values 0 and 1.
    /// </summary>
    public enum eBusLinkingBusType
    {
        kBusLinkingBus,
        ePhysicalBus,
    };

    /// <summary>
    /// Bus-linking results 0 to 3, with 0 meaning no error; Min and Max bound that range.
    /// </summary>
    public enum eBusLinkingError
    {
        kBusLinkingNoError,
        kBusLinkingBusHasMaster,
        kBusLinkingBusControllingSelf,
        kBusLinkingRecursive,
        kBusLinkingErrorMin = kBusLinkingNoError,
        kBusLinkingErrorMax = kBusLinkingRecursive
    };

    /// <summary>
    /// kBusLinkingLevel is an alias for 0, so kBusLinkingLevelCount follows it as 1, giving a
    /// single level.
    /// </summary>
    public enum eBusLinkingLevel
    {
        kBusLinkingLevelFirst = 0,
        kBusLinkingLevel = kBusLinkingLevelFirst,
        kBusLinkingLevelCount
    };

    /// <summary>
    /// Single member with value 0.
    /// </summary>
    public enum eCameraConfigEmemObjectType
    {
        kCameraConfigEmemObject
    };

    /// <summary>
    /// Channels 1 to 4 take 1 to 4 with None at 0; kClipStoreChannelAll follows
    /// kClipStoreChannelMax (4) and so becomes 5.
    /// </summary>
    public enum eClipStoreChannelID
    {
        kClipStoreChannelNone,
        kClipStoreChannel1,
        kClipStoreChannel2,
        kClipStoreChannel3,
        kClipStoreChannel4,
        kClipStoreChannelMax = kClipStoreChannel4,
        kClipStoreChannelAll
    };

    /// <summary>
    /// Two modes, 0 and 1; BlackWhite and GainLift alias them.
    /// </summary>
    public enum eColorCorrectorMode
    {
        kGainLiftMode,
        kBlackWhiteMode,
        BlackWhite = kBlackWhiteMode,
        GainLift = kGainLiftMode,
    };

    /// <summary>
    /// Single member with value 0.
    /// </summary>
    public enum eCueObjectType
    {
        kCueObject
    };

    /// <summary>
    /// kCut1 to kCut4 are 0 to 3 and kCutAll is 4; Pre, Under, Over and Post are aliases for 0 to 3
    /// in that order.
    /// </summary>
    public enum eCutType
    {
        kCut1,
        kCut2,
        kCut3,
        kCut4,
        kCutAll,
        kCutFirst = kCut1,
        kCutLast = kCut4,
        kCutPre = kCut1,
        kCutUnder = kCut2,
        kCutOver = kCut3,
        kCutPost = kCut4
    };

    /// <summary>
    /// kDhcpOff is 0, so the default marker and default(eDhcpSetting) agree.
    /// </summary>
    public enum eDhcpSetting
    {
        kDhcpOff,
        kDhcpOn,
        kDhcpDefault = kDhcpOff
    };

    /// <summary>
    /// Values 0 to 3, with 0 meaning no clip is displayed.
    /// </summary>
    public enum eDisplayedClipPosition
    {
        kNoDisplayedClip,
        kClipAtTop,
        kClipInBetween,
        kClipAtBottom
    };

    /// <summary>
    /// Values 0 and 1.
    /// </summary>
    public enum eEMemMode
    {
        kEMemNormal,
        kEMem300
    };

    /// <summary>
    /// Each portal is one above the eEMemLevels value of the same-named level: ME1 0 maps to portal
    /// 1, PGM 3 to 4 and ME4 4 to 5. kEMemPortalCount is Master (6); kEMemEDPMPortal follows it as
    /// 7, and kEMemArrayPortalSize is 8, enough for indices 0 to 7.
    /// </summary>
    public enum eEMemPortals
    {
        kEMemNoPortal,
        kEMemME1Portal,
        kEMemME2Portal,
        kEMemME3Portal,
        kEMemPGMPortal,
        kEMemME4Portal,
        kEMemMasterPortal,
        kEMemPortalCount = kEMemMasterPortal,
        kEMemEDPMPortal,
        kEMemArrayPortalSize
    };

    /// <summary>
    /// Sublevel codes: global sublevels take 0 to 14, and each ME-type level has a block starting
    /// at a multiple of 0x10, with ME1 at 0x80, ME2 at 0x90, ME3 at 0xA0, PGM at 0xB0, ME4 at 0xC0
    /// and eDPM at 0xD0.
    /// </summary>
    public enum eEMemSublevelType
    {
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
        /// The ME1 block runs from 0x80 to 0x8D; Partition and GlobalTE share 0x82, and 0x8E and
        /// 0x8F have no name.
        /// </summary>
        kEMemSublevelME1PartBoundry = 0x80,
        kEMemSublevelME1BkgdBus,
        kEMemSublevelME1Partition,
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

        /// <summary>
        /// ME2 to ME4 repeat the ME1 offsets on their own base, so for example kEMemSublevelME3Wipe
        /// is 0xA0 + 4 = 0xA4 (164).
        /// </summary>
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

        /// <summary>
        /// PGM has base 0xB0, between ME3 and ME4, matching the order of eEMemLevels and eBus.
        /// </summary>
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
        /// The eDPM block does not follow the ME offsets: SimpleKeyer takes offset 4 and Channel
        /// takes 7, so Wipe lands at 0xD8 rather than base + 4, and ExtLevelProxy through
        /// GlobalResizer are each one above their ME offsets, ending at 0xDE. Offset arithmetic
        /// that works for the ME blocks does not hold here.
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
        /// kEMemSublevelLast is 0xDE (222); kEMemSublevelNone is set to 0xFF (255).
        /// </summary>
        kEMemSublevelLast = kEMemSubleveleDPMGlobalResizer,
        kEMemSublevelNone = 0xFF,
        /// <summary>
        /// AuxBus follows kEMemSublevelNone and so becomes 256; every member from here to
        /// VDEV_VDEVP counts upward from there, above the 0x00 to 0xFF range of the codes above.
        /// </summary>
        AuxBus,
        CONNECT_EVENTS,
        CUT_GLOBAL_CUT,
        CUT_GLOBAL_EFF,
        CUT_GLOBAL_TIY,
        CUT_GLOBAL_USD,
        CUTS_BUSLN,
        CUTS_CACWS,
        DIP_AND_WRAP,
        e2dkME1Part,
        e2dkME2Part,
        e2dkME3Part,
        e2dkPGMPart,
        E_Aux_VVK,
        E_BkgdMeBusPairSubLevel,
        E_BkgdMeBusPairSubLevel_E_Ex,
        E_BkgdMeBusPairSubLevel_E_MEM1,
        E_BkgdMeBusPairSubLevel_E_MEM2,
        E_BkgdMeBusPairSubLevel_E_MEM3,
        E_BkgdMeBusPairSubLevel_E_MEM4,
        E_BkgdMePartitionSubLevel,
        E_BkgdMePartitionSubLevel_E_Ex,
        E_BkgdMePartitionSubLevel_E_MEM1,
        E_BkgdMePartitionSubLevel_E_MEM2,
        E_BkgdMePartitionSubLevel_E_MEM3,
        E_BkgdMePartitionSubLevel_E_MEM4,
        E_BkgdMESubLevel,
        E_BkgdMESubLevel_E_Ex,
        E_BkgdMESubLevel_E_MEM1,
        E_BkgdMESubLevel_E_MEM2,
        E_BkgdMESubLevel_E_MEM3,
        E_BkgdMESubLevel_E_MEM4,
        E_BkgdResizerSubLevel,
        E_BkgdResizerSubLevel_E_EX,
        E_BkgdResizerSubLevel_E_Ex,
        E_BkgdResizerSubLevel_E_MEM1,
        E_BkgdResizerSubLevel_E_MEM2,
        E_BkgdResizerSubLevel_E_MEM3,
        E_BkgdResizerSubLevel_E_MEM4,
        E_CameraSetup,
        E_CameraSource,
        E_DualkeyWipeSubLevel,
        E_DualkeyWipeSubLevel_E_Ex,
        E_DualkeyWipeSubLevel_E_MEM1,
        E_DualkeyWipeSubLevel_E_MEM2,
        E_DualkeyWipeSubLevel_E_MEM3,
        E_DualkeyWipeSubLevel_E_MEM4,
        E_DVE_DM1,
        E_ExLevelSubLevel_E_Ex,
        E_ExtDev,
        E_FlashtoneSetup,
        E_GlobelResizerSubLevel,
        E_GlobelResizerSubLevel_E_Ex,
        E_GlobelResizerSubLevel_E_MEM1,
        E_GlobelResizerSubLevel_E_MEM2,
        E_GlobelResizerSubLevel_E_MEM3,
        E_GlobelResizerSubLevel_E_MEM4,
        E_GpioIo,
        E_iDpmSubLevel,
        E_iDpmSubLevel_E_Ex,
        E_iDpmSubLevel_E_MEM1,
        E_iDpmSubLevel_E_MEM2,
        E_iDpmSubLevel_E_MEM3,
        E_iDpmSubLevel_E_MEM4,
        E_ImageStoreOut,
        E_KeyerResizerSubLevel,
        E_KeyerResizerSubLevel_E_Ex,
        E_KeyerResizerSubLevel_E_MEM1,
        E_KeyerResizerSubLevel_E_MEM2,
        E_KeyerResizerSubLevel_E_MEM3,
        E_KeyerResizerSubLevel_E_MEM4,
        E_KeyerWipeSubLevel,
        E_KeyerWipeSubLevel_E_Ex,
        E_KeyerWipeSubLevel_E_MEM1,
        E_KeyerWipeSubLevel_E_MEM2,
        E_KeyerWipeSubLevel_E_MEM3,
        E_KeyerWipeSubLevel_E_MEM4,
        E_KeyFillLevel,
        E_KeyPriority,
        E_KeySpill,
        E_MacroMemory,
        E_MeKeyerSubLevel,
        E_MeKeyerSubLevel_E_Ex,
        E_MeKeyerSubLevel_E_MEM1,
        E_MeKeyerSubLevel_E_MEM2,
        E_MeKeyerSubLevel_E_MEM3,
        E_MeKeyerSubLevel_E_MEM4,
        E_MESubLevel,
        E_MESubLevel_E_Ex,
        E_MESubLevel_E_MEM1,
        E_MESubLevel_E_MEM2,
        E_MESubLevel_E_MEM3,
        E_MESubLevel_E_MEM4,
        E_MeTransitionSubLevel,
        E_MeTransitionSubLevel_E_Ex,
        E_MeTransitionSubLevel_E_MEM1,
        E_MeTransitionSubLevel_E_MEM2,
        E_MeTransitionSubLevel_E_MEM3,
        E_MeTransitionSubLevel_E_MEM4,
        E_MeWipeSubLevel,
        E_MeWipeSubLevel_E_Ex,
        E_MeWipeSubLevel_E_MEM1,
        E_MeWipeSubLevel_E_MEM2,
        E_MeWipeSubLevel_E_MEM3,
        E_MeWipeSubLevel_E_MEM4,
        E_Pbus2,
        E_RouterMemory,
        E_SetMemory,
        E_SrcPartBoundary,
        E_SwitcherMem,
        E_SwitcherMem_E_MEM1,
        E_SwitcherMem_E_MEM2,
        E_SwitcherMem_E_MEM3,
        E_SwitcherMem_E_MEM4,
        E_UpstreamMacroButton,
        eAuxVVKMem,
        eBkgdBusMem,
        eBkgdBusMem1,
        eBkgdBusMem10,
        eBkgdBusMem2,
        eBkgdBusMem3,
        eBkgdBusMem4,
        eBkgdBusPairMem,
        eBkgdBusPairMem1,
        eBkgdBusPairMem10,
        eBkgdBusPairMem2,
        eBkgdBusPairMem3,
        eBkgdBusPairMem4,
        eBkgdGenMem,
        eBkgdGenSubpart,
        eBkgdResizerMem,
        eBkgdResizerMem1,
        eBkgdResizerMem10,
        eBkgdResizerMem2,
        eBkgdResizerMem3,
        eBkgdResizerMem4,
        eBusLinkMem,
        eCameraSourceMem,
        eCueMem,
        eCues,
        EDPM_CWIPE,
        EDPM_DKW,
        EDPM_DPM,
        EDPM_EDPM,
        EDPM_EDPMEC,
        EDPM_EDPMP,
        EDPM_GLOBAL,
        EDPM_GLOBAL_CUT,
        EDPM_GLOBAL_EFF,
        EDPM_GLOBAL_TIY,
        EDPM_GLOBAL_USD,
        EDPM_KEY,
        EDPM_KLK,
        EDPM_KWIPE,
        EDPM_SWIPE,
        eDualKeyWipeMem,
        eDualKeyWipeMem1,
        eDualKeyWipeMem10,
        eDualKeyWipeMem2,
        eDualKeyWipeMem3,
        eDualKeyWipeMem4,
        eDVEMem,
        eDveSubpart,
        eeDPMSubpart,
        eEMemSubLevelABSetup,
        eEMemSubLevelABSetup2,
        eEMemSubLevelABSetup3,
        eEMemSubLevelABSetup4,
        eEMemSubLevelABSetup5,
        eEMemSubLevelBackgroundGenerator,
        eEMemSubLevelCameraSource,
        eEMemSubLevelCues,
        eEMemSubLevelDownStreamKeyerPart,
        eEMemSubLevelDVEEffect,
        eEMemSubLevelEDPM,
        eEMemSubLevelEDPMABSetup,
        eEMemSubLevelEDPMEDPM,
        eEMemSubLevelEDPMGlobalSetup,
        eEMemSubLevelEDPMIDPM,
        eEMemSubLevelExtDevice,
        eEMemSubLevelGlobalSetup,
        eEMemSubLevelGlobalSetup2,
        eEMemSubLevelGlobalSetup3,
        eEMemSubLevelGlobalSetup4,
        eEMemSubLevelGlobalSetup5,
        eEMemSubLevelIDPM,
        eEMemSubLevelIDPM2,
        eEMemSubLevelIDPM3,
        eEMemSubLevelIDPM4,
        eEMemSubLevelIDPM5,
        eEMemSubLevelKeyer,
        eEMemSubLevelKeyer2,
        eEMemSubLevelKeyer3,
        eEMemSubLevelKeyer4,
        eEMemSubLevelKeyer5,
        eEMemSubLevelKeyWipes,
        eEMemSubLevelKeyWipes2,
        eEMemSubLevelKeyWipes3,
        eEMemSubLevelKeyWipes4,
        eEMemSubLevelKeyWipes5,
        eEMemSubLevelMacros,
        eEMemSubLevelMEPart,
        eEMemSubLevelMEPart2,
        eEMemSubLevelProgramBackgroundPinPartA,
        eEMemSubLevelProgramBackgroundPinPartB,
        /// <summary>
        /// The number in a Reserved name is not its value: each of these lies above 255 because it
        /// continues the count that started at AuxBus.
        /// </summary>
        eEMemSubLevelReserved11,
        eEMemSubLevelReserved136,
        eEMemSubLevelReserved137,
        eEMemSubLevelReserved138,
        eEMemSubLevelReserved139,
        eEMemSubLevelReserved140,
        eEMemSubLevelReserved141,
        eEMemSubLevelReserved142,
        eEMemSubLevelReserved143,
        eEMemSubLevelReserved152,
        eEMemSubLevelReserved153,
        eEMemSubLevelReserved154,
        eEMemSubLevelReserved155,
        eEMemSubLevelReserved156,
        eEMemSubLevelReserved157,
        eEMemSubLevelReserved158,
        eEMemSubLevelReserved159,
        eEMemSubLevelReserved168,
        eEMemSubLevelReserved169,
        eEMemSubLevelReserved170,
        eEMemSubLevelReserved171,
        eEMemSubLevelReserved172,
        eEMemSubLevelReserved173,
        eEMemSubLevelReserved174,
        eEMemSubLevelReserved175,
        eEMemSubLevelReserved184,
        eEMemSubLevelReserved185,
        eEMemSubLevelReserved186,
        eEMemSubLevelReserved187,
        eEMemSubLevelReserved188,
        eEMemSubLevelReserved189,
        eEMemSubLevelReserved190,
        eEMemSubLevelReserved191,
        eEMemSubLevelReserved200,
        eEMemSubLevelReserved201,
        eEMemSubLevelReserved202,
        eEMemSubLevelReserved203,
        eEMemSubLevelReserved204,
        eEMemSubLevelReserved205,
        eEMemSubLevelReserved206,
        eEMemSubLevelReserved207,
        eEMemSubLevelReserved212,
        eEMemSubLevelTransition,
        eEMemSubLevelTransition2,
        eEMemSubLevelTransition3,
        eEMemSubLevelTransition4,
        eEMemSubLevelTransition5,
        eEMemSubLevelUnknown,
        eEMemSubLevelWipe,
        eEMemSubLevelWipe2,
        eEMemSubLevelWipe3,
        eEMemSubLevelWipe4,
        eEMemSubLevelWipe5,
        EEST_DPM,
        EEST_EDPM,
        EEST_GLOBAL_MOTION_SETUP,
        EEST_GLOBAL_SETUP,
        EEST_KEYER,
        EEST_KEYER_WIPES,
        EEST_ME2_DPM,
        EEST_ME2_DWIPE1_PATTERN_PARAMS,
        EEST_ME2_GLOBAL_MOTION_SETUP,
        EEST_ME2_GLOBAL_SETUP,
        EEST_ME2_KEYER,
        EEST_ME2_KEYER_WIPES,
        EEST_ME2_PERSONALITY,
        EEST_ME2_SECONDARY_AB,
        EEST_ME2_TRANS_PATT1,
        EEST_ME2_U1,
        EEST_ME3_DPM,
        EEST_ME3_DWIPE1_PATTERN_PARAMS,
        EEST_ME3_GLOBAL_MOTION_SETUP,
        EEST_ME3_GLOBAL_SETUP,
        EEST_ME3_KEYER,
        EEST_ME3_KEYER_WIPES,
        EEST_ME3_PERSONALITY,
        EEST_ME3_SECONDARY_AB,
        EEST_ME3_TRANS_PATT1,
        EEST_ME3_U1,
        EEST_ME4_DPM,
        EEST_ME4_DWIPE1_PATTERN_PARAMS,
        EEST_ME4_GLOBAL_MOTION_SETUP,
        EEST_ME4_GLOBAL_SETUP,
        EEST_ME4_KEYER,
        EEST_ME4_KEYER_WIPES,
        EEST_ME4_PERSONALITY,
        EEST_ME4_SECONDARY_AB,
        EEST_ME4_TRANS_PATT1,
        EEST_ME4_U1,
        EEST_PERSONALITY,
        EEST_PGM_DPM,
        EEST_PGM_DWIPE1_PATTERN_PARAMS,
        EEST_PGM_GLOBAL_MOTION_SETUP,
        EEST_PGM_GLOBAL_SETUP,
        EEST_PGM_KEYER,
        EEST_PGM_KEYER_WIPES,
        EEST_PGM_PERSONALITY,
        EEST_PGM_SECONDARY_AB,
        EEST_PGM_TRANS_PATT1,
        EEST_PGM_U1,
        EEST_SECONDARY_AB,
        EEST_TRANS_PATT1,
        EEST_U1,
        EEST_WIPE1_PATT_PARAMS,
        eExLevelMem10,
        eExternalDeviceMem,
        EFDR_DSTR,
        eGlobalMEWipeMem,
        eGlobalResizerMem,
        eGlobalResizerMem1,
        eGlobalResizerMem10,
        eGlobalResizerMem2,
        eGlobalResizerMem3,
        eGlobalResizerMem4,
        eGPIOutputMem,
        eImgStore,
        eKeyerResizerMem,
        eKeyerResizerMem1,
        eKeyerResizerMem10,
        eKeyerResizerMem2,
        eKeyerResizerMem3,
        eKeyerResizerMem4,
        eKeyWipeMem,
        eKeyWipeMem0,
        eKeyWipeMem1,
        eKeyWipeMem10,
        eKeyWipeMem2,
        eKeyWipeMem3,
        eKeyWipeMem4,
        elDPMMem,
        elDPMMem1,
        elDPMMem10,
        elDPMMem2,
        elDPMMem3,
        elDPMMem4,
        eM2PGMAB,
        eM2PGMGlobalColor,
        eM2PGMiDPMCh1,
        eM2PGMKeyerCh1,
        eM2PGMKeyWipes,
        eM2PGMTransition,
        eM2PGMWipe,
        eMacroMem,
        eMacroMemory,
        eMatchDefMem,
        eME1AB,
        eME1eDPMAB,
        eME1eDPMCh2,
        eME1eDPMGlobal,
        eME1eDPMiDPMCh1,
        eME1eDPMKeyerCh1,
        eME1eDPMWipe,
        eME1GlobalColor,
        eME1iDPMCh1,
        eME1KeyerCh1,
        eME2AB,
        eME2GlobalColor,
        eME2iDPMCh1,
        eME2KeyerCh1,
        eME3AB,
        eME3GlobalColor,
        eME3iDPMCh1,
        eME3KeyerCh1,
        eMEExtendedMem,
        eMEExtendedMem1,
        eMEExtendedMem2,
        eMEExtendedMem3,
        eMEExtendedMem4,
        eMEKeyerMem,
        eMEKeyerMem1,
        eMEKeyerMem10,
        eMEKeyerMem2,
        eMEKeyerMem3,
        eMEKeyerMem4,
        eMEMem,
        eMEMem1,
        eMEMem10,
        eMEMem2,
        eMEMem3,
        eMEMem4,
        eMEMemPartitionLevel10,
        eMEPartitionKeyerMem,
        eMEPartitionMem,
        eMEPartitionMem1,
        eMEPartitionMem10,
        eMEPartitionMem2,
        eMEPartitionMem3,
        eMEPartitionMem4,
        eMEWipeMem,
        eMEWipeMem1,
        eMEWipeMem10,
        eMEWipeMem2,
        eMEWipeMem3,
        eMEWipeMem4,
        eNoSubPart,
        eOEM,
        ePBUSOutputMem,
        ePGMAB,
        ePGMGlobalColor,
        ePGMiDPMCh1,
        ePGMKeyerCh1,
        ERASE_LEVEL,
        eRenderMemorySubpart,
        eRouterDstMem,
        eRouterSrcMem,
        eSetDefMem,
        eStillOutputMem,
        eTransitionMem,
        eTransitionMem1,
        eTransitionMem10,
        eTransitionMem2,
        eTransitionMem3,
        eTransitionMem4,
        eTransMem,
        eTransMem1,
        eTransMem2,
        eTransMem3,
        eTransMem4,
        EVN_TRIM,
        Global_ADVD,
        Global_Cues,
        Global_DPM_GLOBAL,
        Global_KWIPE,
        Global_VDEV,
        GPIOutput,
        m2PgmPart,
        MCRO_MCROP,
        MCRO_MCROV,
        ME1_AUX,
        ME1_BKGD_GEN,
        ME1_DEV,
        ME1_DPM_0,
        ME1_DPM_1,
        ME1_DPM_2,
        ME1_DPM_3,
        ME1_DPM_4,
        ME1_DPM_5,
        ME1_DPM_GLOBAL,
        ME1_DVE,
        ME1_GLOBAL,
        ME1_GLOBAL_CUT,
        ME1_GLOBAL_EFF,
        ME1_GLOBAL_TIY,
        ME1_GLOBAL_USD,
        ME1_GPI,
        ME1_iDPM_0,
        ME1_iDPM_1,
        ME1_iDPM_2,
        ME1_iDPM_3,
        ME1_iDPM_4,
        ME1_iDPM_5,
        ME1_IS,
        ME1_KEY,
        ME1_KEY1,
        ME1_KEY2,
        ME1_KEY3,
        ME1_KEY4,
        ME1_KEY5,
        ME1_KWIPE,
        ME1_M1PEC,
        ME1_MACROS,
        ME1_MATCH,
        ME1_ME1P,
        ME1_ME1V,
        ME1_PBUS,
        ME1_RMEM,
        ME1_SDEF,
        ME1_TRAN,
        ME2_DPM_GLOBAL,
        ME2_GLOBAL,
        ME2_GLOBAL_CUT,
        ME2_GLOBAL_EFF,
        ME2_Global_KWIPE,
        ME2_GLOBAL_TIY,
        ME2_GLOBAL_USD,
        ME2_KEY,
        ME2_KWIPE,
        ME2_M2PEC,
        ME2_ME2P,
        ME2_ME2V,
        ME2_TRAN,
        ME3_DPM_GLOBAL,
        ME3_GLOBAL,
        ME3_GLOBAL_CUT,
        ME3_GLOBAL_EFF,
        ME3_Global_KWIPE,
        ME3_GLOBAL_TIY,
        ME3_GLOBAL_USD,
        ME3_KEY,
        ME3_KWIPE,
        ME3_M3PEC,
        ME3_ME3P,
        ME3_ME3V,
        ME3_TRAN,
        ME4_GLOBAL_CUT,
        ME4_GLOBAL_EFF,
        ME4_GLOBAL_TIY,
        ME4_GLOBAL_USD,
        ME4_ME4P,
        ME4_ME4V,
        ME_1_ADEV,
        Menu,
        PatternBox,
        PGM_DPM_GLOBAL,
        PGM_GLOBAL,
        PGM_GLOBAL_CUT,
        PGM_GLOBAL_EFF,
        PGM_Global_KWIPE,
        PGM_GLOBAL_TIY,
        PGM_GLOBAL_USD,
        PGM_KEY,
        PGM_KWIPE,
        PGM_PGMP,
        PGM_PGMV,
        PGM_PPEC,
        PGM_TRAN,
        PVW_DPM_GLOBAL,
        PVW_GLOBAL,
        PVW_GLOBAL_CUT,
        PVW_GLOBAL_EFF,
        PVW_Global_KWIPE,
        PVW_GLOBAL_TIY,
        PVW_GLOBAL_USD,
        PVW_IDPM,
        PVW_KEY,
        PVW_KWIPE,
        PVW_PPEC,
        PVW_PVWP,
        PVW_PVWV,
        PVW_TRAN,
        PVW_WIPE,
        UHM,
        Unassigned,
        VDEV_VDEVP,
        VDEV_VDEVV,
        /// <summary>
        /// From here each name is an alias back into the low codes: ME1_WIPE equals
        /// kEMemSublevelME1Wipe (0x84), eAux equals 0, and NONE equals 0xFF.
        /// </summary>
        E_BkgdGen = kEMemSublevelBkgdGen,
        E_BusLink = kEMemSublevelBusLink,
        E_Cue = kEMemSublevelCue,
        eAux = kEMemSublevelAUX,
        eBusLink = kEMemSublevelBusLink,
        eCameraSrc = kEMemSublevelCameraSrc,
        EDPM_WIPE = kEMemSubleveleDPMWipe,
        eEMemSubLevelAux = kEMemSublevelAUX,
        eEMemSubLevelBusLink = kEMemSublevelBusLink,
        eEMemSubLevelEDPMKeyer = kEMemSubleveleDPMKeyer,
        eEMemSubLevelEDPMKeyWipes = kEMemSubleveleDPMKeyWipes,
        eEMemSubLevelEDPMTransition = kEMemSubleveleDPMTransition,
        eEMemSubLevelEDPMWipe = kEMemSubleveleDPMWipe,
        eEMemSubLevelGPI = kEMemSublevelGPI,
        eEMemSubLevelIStore = kEMemSublevelIStore,
        eEMemSubLevelMatchDef = kEMemSublevelMatchDef,
        eEMemSubLevelPbus = kEMemSublevelPBus,
        eEMemSubLevelRMem = kEMemSublevelRMEM,
        eEMemSubLevelSetDef = kEMemSublevelSetDef,
        eGpi = kEMemSublevelGPI,
        eME1eDPMKeyWipes = kEMemSubleveleDPMKeyWipes,
        eME1eDPMTransition = kEMemSubleveleDPMTransition,
        eME1KeyWipes = kEMemSublevelME1KeyWipes,
        eME1Transition = kEMemSublevelME1Transition,
        eME1Wipe = kEMemSublevelME1Wipe,
        eME2KeyWipes = kEMemSublevelME2KeyWipes,
        eME2Transition = kEMemSublevelME2Transition,
        eME2Wipe = kEMemSublevelME2Wipe,
        eME3KeyWipes = kEMemSublevelME3KeyWipes,
        eME3Transition = kEMemSublevelME3Transition,
        eME3Wipe = kEMemSublevelME3Wipe,
        ePBus = kEMemSublevelPBus,
        ePGMKeyWipes = kEMemSublevelPGMKeyWipes,
        ePGMTransition = kEMemSublevelPGMTransition,
        ePGMWipe = kEMemSublevelPGMWipe,
        eSetDef = kEMemSublevelSetDef,
        ME1_IDPM = kEMemSublevelME1iDPM,
        ME1_WIPE = kEMemSublevelME1Wipe,
        ME2_IDPM = kEMemSublevelME2iDPM,
        ME2_WIPE = kEMemSublevelME2Wipe,
        ME3_IDPM = kEMemSublevelME3iDPM,
        ME3_WIPE = kEMemSublevelME3Wipe,
        NONE = kEMemSublevelNone,
        PGM_IDPM = kEMemSublevelPGMiDPM,
        PGM_WIPE = kEMemSublevelPGMWipe,
    };

    /// <summary>
    /// kEditorProtocolAll is 3, one past kEditorProtocolMax (2), so a Min..Max check excludes it.
    /// </summary>
    public enum eEditorProtocolType
    {
        kEditorProtocolNative,
        kEditorProtocol4000,
        kEditorProtocol250,
        kEditorProtocolAll,
        kEditorProtocolMin = kEditorProtocolNative,
        kEditorProtocolMax = kEditorProtocol250
    };

    /// <summary>
    /// kEmbedMacroSublevelNum is 4, the count of sublevels 0 to 3; kEmbedMacroSublevelNone follows
    /// as 5, and kEmbedMacroSublevelMax is 3.
    /// </summary>
    public enum eEmbedMacroSublevelID
    {
        kEmbedMacroSublevel1,
        kEmbedMacroSublevel2,
        kEmbedMacroSublevel3,
        kEmbedMacroSublevel4,
        kEmbedMacroSublevelNum,
        kEmbedMacroSublevelNone,
        kEmbedMacroSublevel1st = kEmbedMacroSublevel1,
        kEmbedMacroSublevelMax = kEmbedMacroSublevel4
    };

    /// <summary>
    /// Intensity levels start at 1 and run to 7, so 0 and default(eEmemMachCtrlDisplayIntensity)
    /// match no level.
    /// </summary>
    public enum eEmemMachCtrlDisplayIntensity
    {
        kEmemMachCtrlDisplayIntensityLevel1 = 1,
        kEmemMachCtrlDisplayIntensityLevel2,
        kEmemMachCtrlDisplayIntensityLevel3,
        kEmemMachCtrlDisplayIntensityLevel4,
        kEmemMachCtrlDisplayIntensityLevel5,
        kEmemMachCtrlDisplayIntensityLevel6,
        kEmemMachCtrlDisplayIntensityLevel7
    };

    /// <summary>
    /// IDs 01 to 05 take 0 to 4 and eEthernetTallyIDNumConnections is 5; TallyMgr is 10,
    /// kTslUmdTallyPreview is 6 and TSLUMD01 is 15. Every named ID is at most 15, so each fits
    /// within the low four bits that eEthernetTallyIDMask (0x0F) keeps.
    /// </summary>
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
        eEthernetTallyIDMask = 0x0F,
        kTslUmdTallyPreview = 6,
    };

    /// <summary>
    /// Device kinds run 0 (None) to 12 (GraphicSource), and kExternalDeviceAll is 13; kDVE is an
    /// alias for 1.
    /// </summary>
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
        kExternalDeviceAll,
        kDVE = kExternalDeviceDVE,
    };

    /// <summary>
    /// kMaxFenceSize is 4, the number of fence sizes 0 to 3, not a size itself.
    /// </summary>
    public enum eFenceSize
    {
        kFenceField,
        kFenceRail,
        kFencePost,
        kFenceBox,
        kMaxFenceSize
    };

    /// <summary>
    /// 0 and 1 mark whether a field is present; eMPat follows as 2.
    /// </summary>
    public enum eFieldPresent
    {
        kFieldNotPresent,
        kFieldPresent,
        eMPat,
    };

}
//=== EOF ===
