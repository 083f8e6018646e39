/*
 * Declares the fixed integer codes the CplClient namespace uses for definition modes, transport
 * modes, effects-memory levels and sublevels, file types, GPI outputs, keyers, keyframe commands
 * and various status values. There are no methods and no state; every type is a plain int-backed
 * enum. Many enums give two names the same value to mark a first, last, count, default or "all"
 * bound, so code can loop or range-check without hard-coding numbers. A few enums build values by
 * OR-ing bits, and for those the numbers themselves carry meaning and must not be renumbered.
 */
namespace CplClient
{
	/// <summary>
	/// kDefinitionFirst and kDefinitionLast bracket the values 0 and 1, so an inclusive First..Last
	/// loop visits both. default(E_DefinitionType) is 0, which is kStandardDefinition and not
	/// kDefinitionDefault (1).
	/// </summary>
	public enum E_DefinitionType
	{
		kDefinitionFirst = 0,
		kStandardDefinition = 0,
		kHighDefinition = 1,
		kDefinitionLast = 1,
		kDefinitionDefault = 1,
	}
	/// <summary>
	/// Values are bit masks. The low bits 1 to 32 are single modes. 0x1000, 0x2000 and 0x4000 are
	/// modifiers, 0x8000 is reverse, and the combined members add the play bit 1. For example,
	/// kModeRevShuttlePlay 0xA001 is 0x8000 | 0x2000 | 0x0001, so testing (mode &amp; kModeReverse)
	/// != 0 picks out every reverse variant.
	/// </summary>
	public enum E_DeviceTransportMode
	{
		kModeNone = 0,
		kModePlay = 1,
		kModeStop = 2,
		kModeRewind = 4,
		kModeFastFwd = 8,
		kModeEject = 16, // 0x00000010
		kModeRecord = 32, // 0x00000020
		kModeVariable = 4096, // 0x00001000
		kModeVariablePlay = 4097, // 0x00001001
		kModeShuttle = 8192, // 0x00002000
		kModeShuttlePlay = 8193, // 0x00002001
		kModeJog = 16384, // 0x00004000
		kModeJogPlay = 16385, // 0x00004001
		kModeReverse = 32768, // 0x00008000
		kModeRevPlay = 32769, // 0x00008001
		/// <summary>
		/// 0x9001 is kModeReverse | kModeVariable | kModePlay, which is kModeVariablePlay with the
		/// reverse bit added.
		/// </summary>
		kModeRevVariablePlay = 36865, // 0x00009001
		kModeRevShuttlePlay = 40961, // 0x0000A001
		kModeRevJogPlay = 49153, // 0x0000C001
	}
	/// <summary>
	/// No explicit values, so the members are numbered 0 to 5 in declaration order. Inserting or
	/// reordering a member renumbers every member after it.
	/// </summary>
	public enum E_DiskStatus
	{
		kDiskIdle,
		kDiskExitedWithError,
		kDiskLoading,
		kDiskSaving,
		kDiskFirstUse,
		kDiskAborting
	}
	/// <summary>
	/// kDveFirst and kDveLast cover the single devices 0 and 1. kDveAll is 2, one past kDveLast, so
	/// it falls outside an inclusive First..Last loop.
	/// </summary>
	public enum E_DveDeviceType
	{
		kDveFirst = 0,
		kDve1 = 0,
		kDveLast = 1,
		kDve2 = 1,
		kDveAll = 2,
	}
	/// <summary>
	/// kClearWBLow (0) and kClearWBHigh (11) bound the valid codes. A range check Low &lt;= v &lt;=
	/// High accepts all twelve distinct operations.
	/// </summary>
	public enum E_EID_ClearWorkBuffer
	{
		kUserDefaultsToFactoryDefaults = 0,
		kUserDefaultsToCurrentWB = 1,
		kClearWBAllLevels = 2,
		kClearWBSrcMemAllLevels = 3,
		kClearWBSrcMem = 4,
		kClearWBME = 5,
		kClearWBKeyer = 6,
		kClearWBKeyerSrcMem = 7,
		kClearWBTransformEngineTransformsOnly = 8,
		kClearWBTransformEngineAllParameters = 9,
		kClearWBResizerTransformEngineTransformsOnly = 10, // 0x0000000A
		kClearWBResizerTransformEngineAllParameters = 11, // 0x0000000B
		/// <summary>
		/// kClearWBLow shares 0 with kUserDefaultsToFactoryDefaults, and kClearWBHigh shares 11
		/// with the last resizer code. A switch cannot list both names of a pair as separate case
		/// labels.
		/// </summary>
		kClearWBLow = 0,
		kClearWBHigh = 11,
	}
	/// <summary>
	/// Only kEMemCmdOK is 0. The other 24 codes run 1 to 24 without gaps or duplicates, so v !=
	/// kEMemCmdOK distinguishes any failure.
	/// </summary>
	public enum E_EMemCmdStatus
	{
		kEMemCmdOK = 0,
		kEMemCmdLockedReg = 1,
		kEMemCmdNoAvailRegisters = 2,
		kEMemCmdBadDeviceID = 3,
		kEMemCmdNoCurrentRegister = 4,
		kEMemCmdBadRegisterNumber = 5,
		kEMemCmdSameRegister = 6,
		kEMemCmdIllegalDotUse = 7,
		kEMemCmdRegIsEmpty = 8,
		kEMemCmdBadKeyframeNumber = 9,
		kEMemCmdNotAtKeyframe = 10, // 0x0000000A
		kEMemCmdCmdDisabled = 11, // 0x0000000B
		kEMemCmdDiskLoadInProcess = 12, // 0x0000000C
		kEMemCmdBadSubCmd = 13, // 0x0000000D
		kEMemCmdIllegalLockRequest = 14, // 0x0000000E
		kEMemCmdKfConstrained = 15, // 0x0000000F
		kEMemCmdKfStorageExpired = 16, // 0x00000010
		kEMemCmdClipboardIsEmpty = 17, // 0x00000011
		kEMemCmdInvalidCWBMode = 18, // 0x00000012
		kEMemCmdBusy = 19, // 0x00000013
		kEMemCmdNegativeLevelStart = 20, // 0x00000014
		kEMemCmdNotMinSeqDelay = 21, // 0x00000015
		kEMemCmdInvalidForcedDurSubcmd = 22, // 0x00000016
		kEMemCmdInvalidForcedDurValue = 23, // 0x00000017
		kEMemCmdRegisterInvalid = 24, // 0x00000018
	}
	/// <summary>
	/// Levels 0 to 13 each have one name. From 14 to 24, each value has both a Misc name and a
	/// named level, for example kEMemPartLevel and kEMemMisc9Level are both 14. Enum.ToString on
	/// such a value returns one of the names, and .NET does not define which.
	/// </summary>
	public enum E_EMemLevels
	{
		kEMemLevelFirst = 0,
		kEMemME1Level = 0,
		kEMemME2Level = 1,
		kEMemME3Level = 2,
		kEMemME4Level = 3,
		kEMemME5Level = 4,
		kEMemeDPMLevel = 5,
		kEMemMisc1Level = 6,
		kEMemMisc2Level = 7,
		kEMemMisc3Level = 8,
		kEMemMisc4Level = 9,
		kEMemMisc5Level = 10,
		kEMemMisc6Level = 11,
		kEMemMisc7Level = 12,
		kEMemMisc8Level = 13,
		kEMemPartLevel = 14,
		kEMemMisc9Level = 14,
		kEMemMisc10Level = 15,
		kEMemAuxLevel = 15,
		kEMemGPILevel = 16,
		kEMemMisc11Level = 16,
		kEMemMisc12Level = 17,
		kEMemPBUSLevel = 17,
		kEMemMisc13Level = 18,
		kEMemIStore1Level = 18,
		kEMemMisc14Level = 19,
		kEMemIStore3Level = 19,
		kEMemMisc15Level = 20,
		kEMemIStore5Level = 20,
		kEMemMisc16Level = 21,
		kEMemExtDeviceLevel = 21,
		kEMemMisc17Level = 22,
		kEMemIStore2Level = 22,
		kEMemMisc18Level = 23,
		kEMemIStore4Level = 23,
		kEMemMisc19Level = 24,
		kEMemIStore6Level = 24,
		kEMemME1SecLevel = 25,
		kEMemME2SecLevel = 26,
		kEMemME3SecLevel = 27,
		kEMemME4SecLevel = 28,
		kEMemME5SecLevel = 29,
		kEMemEDPMSecLevel = 30,
		kEMemEDPMPriProxyLevel = 31, // 0x0000001F
		/// <summary>
		/// kEMemLastEnableLevel, kEMemLevelLast and kEMemEDPMSecProxyLevel all equal 32.
		/// kEMemLevelCount 33 is Last + 1, so an inclusive kEMemLevelFirst..kEMemLevelLast loop
		/// runs 33 times.
		/// </summary>
		kEMemLastEnableLevel = 32, // 0x00000020
		kEMemLevelLast = 32, // 0x00000020
		kEMemEDPMSecProxyLevel = 32, // 0x00000020
		kEMemLevelCount = 33, // 0x00000021
		/// <summary>
		/// Here kEMemLevelNone is 34 and kEMemLevelUnassignable is 35, one above the matching
		/// values in E_EMemRecallLevel. Converting between the two enums by raw number turns None
		/// into Unassignable, or the reverse.
		/// </summary>
		kEMemLevelNone = 34, // 0x00000022
		kEMemLevelUnassignable = 35, // 0x00000023
	}
	/// <summary>
	/// Repeats E_EMemLevels for 0 to 32 using only the Misc names, with no aliases below 33.
	/// </summary>
	public enum E_EMemRecallLevel
	{
		kEMemME1Level = 0,
		kEMemME2Level = 1,
		kEMemME3Level = 2,
		kEMemME4Level = 3,
		kEMemME5Level = 4,
		kEMemEDPMLevel = 5,
		kEMemMisc1Level = 6,
		kEMemMisc2Level = 7,
		kEMemMisc3Level = 8,
		kEMemMisc4Level = 9,
		kEMemMisc5Level = 10,
		kEMemMisc6Level = 11,
		kEMemMisc7Level = 12,
		kEMemMisc8Level = 13,
		kEMemMisc9Level = 14,
		kEMemMisc10Level = 15,
		kEMemMisc11Level = 16,
		kEMemMisc12Level = 17,
		kEMemMisc13Level = 18,
		kEMemMisc14Level = 19,
		kEMemMisc15Level = 20,
		kEMemMisc16Level = 21,
		kEMemMisc17Level = 22,
		kEMemMisc18Level = 23,
		kEMemMisc19Level = 24,
		kEMemME1SecLevel = 25,
		kEMemME2SecLevel = 26,
		kEMemME3SecLevel = 27,
		kEMemME4SecLevel = 28,
		kEMemME5SecLevel = 29,
		kEMemEDPMSecLevel = 30,
		kEMemEDPMPriProxyLevel = 31, // 0x0000001F
		kEMemEDPMSecProxyLevel = 32, // 0x00000020
		kEMemLevelCount = 33, // 0x00000021
		/// <summary>
		/// kEMemLevelCount and kEMemLevelNone share 33, so a value equal to the count reads as
		/// None. kEMemLevelUnassignable is 34.
		/// </summary>
		kEMemLevelNone = 33, // 0x00000021
		kEMemLevelUnassignable = 34, // 0x00000022
	}
	/// <summary>
	/// Values 0 to 14 are general sublevels. Each mix-effect block starts at a multiple of 16 from
	/// 0x80 (ME1 0x80 through ME5 0xC0, eDPM 0xD0), and the low nibble selects the item within the
	/// block. For example, kEMemSublevelME3Keyer 0xA5 is block 0xA0 plus offset 5.
	/// </summary>
	public enum E_EMemSubLevelType
	{
		/// <summary>
		/// kEMemSublevelAUX and kEMemSubLevel1st share 0, so the general range starts at AUX.
		/// </summary>
		kEMemSublevelAUX = 0,
		kEMemSubLevel1st = 0,
		kEMemSublevelGPI = 1,
		kEMemSublevelPBus = 2,
		kEMemSublevelIStore = 3,
		kEMemSublevelDev = 4,
		kEMemSublevelBkgdGen = 5,
		kEMemSublevelDVE = 6,
		kEMemSublevelMacro = 7,
		kEMemSublevelRMEM = 8,
		kEMemSublevelMatchDef = 9,
		kEMemSublevelSetDef = 10,
		kEMemSublevelUNUSED = 11,
		kEMemSublevelCue = 12,
		kEMemSublevelCameraSrc = 13,
		kEMemSublevelBusLink = 14,
		/// <summary>
		/// ME1 to ME5 use the same offset layout, 0 for PartBoundry through 13 for GlobalResizer,
		/// so the same item in the next ME is exactly 16 higher.
		/// </summary>
		kEMemSublevelME1PartBoundry = 128, // 0x00000080
		kEMemSublevelME1BkgdBus = 129, // 0x00000081
		kEMemSublevelME1Partition = 130, // 0x00000082
		kEMemSublevelME1Transition = 131, // 0x00000083
		kEMemSublevelME1Wipe = 132, // 0x00000084
		kEMemSublevelME1Keyer = 133, // 0x00000085
		kEMemSublevelME1KeyWipes = 134, // 0x00000086
		kEMemSublevelME1iDPM = 135, // 0x00000087
		kEMemSublevelME1ExtLevelProxy = 136, // 0x00000088
		kEMemSublevelME1KeyerResizer = 137, // 0x00000089
		kEMemSublevelME1BkgdResizer = 138, // 0x0000008A
		kEMemSublevelME1DualKeyWipes = 139, // 0x0000008B
		kEMemSublevelME1UtilityBus = 140, // 0x0000008C
		kEMemSublevelME1GlobalResizer = 141, // 0x0000008D
		kEMemSublevelME2PartBoundry = 144, // 0x00000090
		kEMemSublevelME2BkgdBus = 145, // 0x00000091
		kEMemSublevelME2Partition = 146, // 0x00000092
		kEMemSublevelME2Transition = 147, // 0x00000093
		kEMemSublevelME2Wipe = 148, // 0x00000094
		kEMemSublevelME2Keyer = 149, // 0x00000095
		kEMemSublevelME2KeyWipes = 150, // 0x00000096
		kEMemSublevelME2iDPM = 151, // 0x00000097
		kEMemSublevelME2ExtLevelProxy = 152, // 0x00000098
		kEMemSublevelME2KeyerResizer = 153, // 0x00000099
		kEMemSublevelME2BkgdResizer = 154, // 0x0000009A
		kEMemSublevelME2DualKeyWipes = 155, // 0x0000009B
		kEMemSublevelME2UtilityBus = 156, // 0x0000009C
		kEMemSublevelME2GlobalResizer = 157, // 0x0000009D
		kEMemSublevelME3PartBoundry = 160, // 0x000000A0
		kEMemSublevelME3BkgdBus = 161, // 0x000000A1
		kEMemSublevelME3Partition = 162, // 0x000000A2
		kEMemSublevelME3Transition = 163, // 0x000000A3
		kEMemSublevelME3Wipe = 164, // 0x000000A4
		kEMemSublevelME3Keyer = 165, // 0x000000A5
		kEMemSublevelME3KeyWipes = 166, // 0x000000A6
		kEMemSublevelME3iDPM = 167, // 0x000000A7
		kEMemSublevelME3ExtLevelProxy = 168, // 0x000000A8
		kEMemSublevelME3KeyerResizer = 169, // 0x000000A9
		kEMemSublevelME3BkgdResizer = 170, // 0x000000AA
		kEMemSublevelME3DualKeyWipes = 171, // 0x000000AB
		kEMemSublevelME3UtilityBus = 172, // 0x000000AC
		kEMemSublevelME3GlobalResizer = 173, // 0x000000AD
		kEMemSublevelME4PartBoundry = 176, // 0x000000B0
		kEMemSublevelME4BkgdBus = 177, // 0x000000B1
		kEMemSublevelME4Partition = 178, // 0x000000B2
		kEMemSublevelME4Transition = 179, // 0x000000B3
		kEMemSublevelME4Wipe = 180, // 0x000000B4
		kEMemSublevelME4Keyer = 181, // 0x000000B5
		kEMemSublevelME4KeyWipes = 182, // 0x000000B6
		kEMemSublevelME4iDPM = 183, // 0x000000B7
		kEMemSublevelME4ExtLevelProxy = 184, // 0x000000B8
		kEMemSublevelME4KeyerResizer = 185, // 0x000000B9
		kEMemSublevelME4BkgdResizer = 186, // 0x000000BA
		kEMemSublevelME4DualKeyWipes = 187, // 0x000000BB
		kEMemSublevelME4UtilityBus = 188, // 0x000000BC
		kEMemSublevelME4GlobalResizer = 189, // 0x000000BD
		kEMemSublevelME5PartBoundry = 192, // 0x000000C0
		kEMemSublevelME5BkgdBus = 193, // 0x000000C1
		kEMemSublevelME5Partition = 194, // 0x000000C2
		kEMemSublevelME5Transition = 195, // 0x000000C3
		kEMemSublevelME5Wipe = 196, // 0x000000C4
		kEMemSublevelME5Keyer = 197, // 0x000000C5
		kEMemSublevelME5KeyWipes = 198, // 0x000000C6
		kEMemSublevelME5iDPM = 199, // 0x000000C7
		kEMemSublevelME5ExtLevelProxy = 200, // 0x000000C8
		kEMemSublevelME5KeyerResizer = 201, // 0x000000C9
		kEMemSublevelME5BkgdResizer = 202, // 0x000000CA
		kEMemSublevelME5DualKeyWipes = 203, // 0x000000CB
		kEMemSublevelME5UtilityBus = 204, // 0x000000CC
		kEMemSublevelME5GlobalResizer = 205, // 0x000000CD
		/// <summary>
		/// The eDPM block does not follow the ME offsets. Offset 4 is SimpleKeyer, Keyer is 5,
		/// Channel is 7 and Wipe moves to 8, and the block ends at offset 14 (0xDE). Adding 16 to
		/// an ME5 value therefore does not always give the matching eDPM item.
		/// </summary>
		kEMemSubleveleDPMPartBoundry = 208, // 0x000000D0
		kEMemSubleveleDPMBkgdBus = 209, // 0x000000D1
		kEMemSubleveleDPMPartition = 210, // 0x000000D2
		kEMemSubleveleDPMTransition = 211, // 0x000000D3
		kEMemSubleveleDPMSimpleKeyer = 212, // 0x000000D4
		kEMemSubleveleDPMKeyer = 213, // 0x000000D5
		kEMemSubleveleDPMKeyWipes = 214, // 0x000000D6
		kEMemSubleveleDPMChannel = 215, // 0x000000D7
		kEMemSubleveleDPMWipe = 216, // 0x000000D8
		kEMemSubleveleDPMExtLevelProxy = 217, // 0x000000D9
		kEMemSubleveleDPMKeyerResizer = 218, // 0x000000DA
		kEMemSubleveleDPMBkgdResizer = 219, // 0x000000DB
		kEMemSubleveleDPMDualKeyWipes = 220, // 0x000000DC
		kEMemSubleveleDPMUtilityBus = 221, // 0x000000DD
		kEMemSubleveleDPMGlobalResizer = 222, // 0x000000DE
		/// <summary>
		/// kEMemSublevelLast aliases the eDPM GlobalResizer value 222, the highest real sublevel.
		/// </summary>
		kEMemSublevelLast = 222, // 0x000000DE
		/// <summary>
		/// kEMemSublevelNone is 255, far above Last, so a v &lt;= kEMemSublevelLast test excludes
		/// it.
		/// </summary>
		kEMemSublevelNone = 255, // 0x000000FF
	}
	/// <summary>
	/// Buses are numbered 1 to 16, with 0 meaning none and 17 meaning all.
	/// </summary>
	public enum E_EfxSendInternalBusType
	{
		kInternalEfxSendBusNone = 0,
		kInternalEfxSendBus1 = 1,
		kInternalEfxSendBus2 = 2,
		kInternalEfxSendBus3 = 3,
		kInternalEfxSendBus4 = 4,
		kInternalEfxSendBus5 = 5,
		kInternalEfxSendBus6 = 6,
		kInternalEfxSendBus7 = 7,
		kInternalEfxSendBus8 = 8,
		kInternalEfxSendBus9 = 9,
		kInternalEfxSendBus10 = 10, // 0x0000000A
		kInternalEfxSendBus11 = 11, // 0x0000000B
		kInternalEfxSendBus12 = 12, // 0x0000000C
		kInternalEfxSendBus13 = 13, // 0x0000000D
		kInternalEfxSendBus14 = 14, // 0x0000000E
		kInternalEfxSendBus15 = 15, // 0x0000000F
		kInternalEfxSendBus16 = 16, // 0x00000010
		kInternalEfxSendBusAll = 17, // 0x00000011
		/// <summary>
		/// kInternalEfxSendBusCount is 16 and equals kInternalEfxSendBus16, because numbering
		/// starts at 1. The count is the highest bus number, not one past it.
		/// </summary>
		kInternalEfxSendBusCount = 16, // 0x00000010
	}
	/// <summary>
	/// kAllElements (3) follows the three single elements 0 to 2, so the real elements are the
	/// values below it.
	/// </summary>
	public enum E_Elements
	{
		kVideo = 0,
		kAudio = 1,
		kKey = 2,
		kAllElements = 3,
	}
	public enum E_EthernetTallyConnectionType
	{
		kEthernetTallyConnectionDisconnected = 0,
		kEthernetTallyConnectionConnected = 1,
	}
	public enum E_EthernetTallySubscriptionType
	{
		/// <summary>
		/// kEthernetTallySubscriptionSuiteBoth 3 equals Suite1 | Suite2 (1 | 2).
		/// </summary>
		kEthernetTallySubscriptionSuiteNone = 0,
		kEthernetTallySubscriptionSuite1 = 1,
		kEthernetTallySubscriptionSuite2 = 2,
		kEthernetTallySubscriptionSuiteBoth = 3,
	}
	public enum E_ExternalDeviceType
	{
		kExternalDeviceNone = 0,
		kExternalDeviceDVE = 1,
		kExternalDeviceEditor = 2,
		kExternalDevicePBus = 3,
		kExternalDeviceMidi = 4,
		kExternalDeviceRouter = 5,
		kExternalDeviceVtr = 6,
		kExternalDeviceRemoteAux = 7,
		kExternalDeviceSrcMachine = 8,
		kExternalDeviceContributionTally = 9,
		kExternalDevicePBus2Protocol = 10, // 0x0000000A
		kExternalDeviceRemoteAuxCtrl = 11, // 0x0000000B
		kExternalDeviceAll = 12, // 0x0000000C
	}
	/// <summary>
	/// kFileTypeFirst aliases 0 and kFileTypeLast aliases kFiletypeSourceTable (19). kFileTypeError
	/// (20) and kFileTypePmem (999) lie outside that range, so a First..Last loop skips both.
	/// </summary>
	public enum E_FileTypes
	{
		kFiletypeSysConfig = 0,
		kFileTypeFirst = 0,
		kFiletypeUserPrefs = 1,
		kFiletypeEmem = 2,
		kFiletypeSuiteProfile = 3,
		kFiletypeKeyerSourceMem = 4,
		kFiletypeRmem = 5,
		kFiletypeExtDevEventList = 6,
		kFiletypeUserTransitions = 7,
		kFiletypeSuiteAccess = 8,
		kFiletypeBkgdSourceMem = 9,
		kFiletypeRemoteAuxAssign = 10, // 0x0000000A
		kFiletypeStillStoreInputSourceMem = 11, // 0x0000000B
		kFiletypeUserRemoteAuxPrefs = 12, // 0x0000000C
		kFiletypeMacros = 13, // 0x0000000D
		kFiletypePanelPrefs = 14, // 0x0000000E
		kFiletypeCmem = 15, // 0x0000000F
		kFiletypeSourceRules = 16, // 0x00000010
		kFiletypeEdpm = 17, // 0x00000011
		kFiletypeCacheMgr = 18, // 0x00000012
		kFileTypeLast = 19, // 0x00000013
		kFiletypeSourceTable = 19, // 0x00000013
		kFileTypeError = 20, // 0x00000014
		/// <summary>
		/// 999 is far outside the other values, so an array indexed by file type up to
		/// kFileTypeLast has no slot for it.
		/// </summary>
		kFileTypePmem = 999, // 0x000003E7
	}
	/// <summary>
	/// Outputs kGPIOut1 to kGPIOut40 are stored zero-based, 0 to 39. -1 marks a physical output
	/// with no assignment.
	/// </summary>
	public enum E_GPIOutType
	{
		kGPIOutPhysicalNotAssigned = -1, // 0xFFFFFFFF
		kGPIOut1 = 0,
		/// <summary>
		/// kGPIOutNone shares 0 with kGPIOut1, so the two cannot be told apart at runtime.
		/// </summary>
		kGPIOutNone = 0,
		kGPIOut2 = 1,
		kGPIOut3 = 2,
		kGPIOut4 = 3,
		kGPIOut5 = 4,
		kGPIOut6 = 5,
		kGPIOut7 = 6,
		kGPIOut8 = 7,
		kGPIOut9 = 8,
		kGPIOut10 = 9,
		kGPIOut11 = 10, // 0x0000000A
		kGPIOut12 = 11, // 0x0000000B
		kGPIOut13 = 12, // 0x0000000C
		kGPIOut14 = 13, // 0x0000000D
		kGPIOut15 = 14, // 0x0000000E
		kGPIOut16 = 15, // 0x0000000F
		kGPIOut17 = 16, // 0x00000010
		kGPIOut18 = 17, // 0x00000011
		kGPIOut19 = 18, // 0x00000012
		kGPIOut20 = 19, // 0x00000013
		kGPIOut21 = 20, // 0x00000014
		kGPIOut22 = 21, // 0x00000015
		kGPIOut23 = 22, // 0x00000016
		kGPIOut24 = 23, // 0x00000017
		kGPIOut25 = 24, // 0x00000018
		kGPIOut26 = 25, // 0x00000019
		kGPIOut27 = 26, // 0x0000001A
		kGPIOut28 = 27, // 0x0000001B
		kGPIOut29 = 28, // 0x0000001C
		kGPIOut30 = 29, // 0x0000001D
		kGPIOut31 = 30, // 0x0000001E
		kGPIOut32 = 31, // 0x0000001F
		kGPIOut33 = 32, // 0x00000020
		kGPIOut34 = 33, // 0x00000021
		kGPIOut35 = 34, // 0x00000022
		kGPIOut36 = 35, // 0x00000023
		kGPIOut37 = 36, // 0x00000024
		kGPIOut38 = 37, // 0x00000025
		kGPIOut39 = 38, // 0x00000026
		kGPIOut40 = 39, // 0x00000027
		/// <summary>
		/// kGPIOutLastLogical 31 is kGPIOut32 and kGPIOutAllLogical is 32, one past it. The
		/// Missouri pair repeats the same values.
		/// </summary>
		kGPIOutLastLogical = 31, // 0x0000001F
		kGPIOutAllLogical = 32, // 0x00000020
		/// <summary>
		/// For the Enchilada set, the last physical output is 39 (kGPIOut40) and the all value is
		/// 40. Each All value equals the output count because numbering is zero-based.
		/// </summary>
		kGPIOutLastPhysicalEnchilada = 39, // 0x00000027
		kGPIOutLastPhysicalMissouri = 31, // 0x0000001F
		kGPIOutAllMissouri = 32, // 0x00000020
		kGPIOutAllEnchilada = 40, // 0x00000028
	}
	/// <summary>
	/// kAllStreams (3) follows the three component choices 0 to 2.
	/// </summary>
	public enum E_ImageComponents
	{
		kVideoOnly = 0,
		kAudioVideo = 1,
		kVideoAndKey = 2,
		kAllStreams = 3,
	}
	public enum E_InputOrientation
	{
		/// <summary>
		/// Implicit numbering makes kNormal 0, which is also the default value of an unset field.
		/// </summary>
		kNormal,
		kReverse
	}
	public enum E_JobActivity
	{
		/// <summary>
		/// kNoop is 0, so an uninitialized E_JobActivity means no activity.
		/// </summary>
		kNoop,
		kLoad,
		kSave
	}
	/// <summary>
	/// Values are numbered like HTTP status codes and grouped by hundreds: 2xx for success, 3xx for
	/// redirection, 4xx for request errors and 5xx for server errors. A state's class is therefore
	/// (int)state / 100.
	/// </summary>
	public enum E_JobListState
	{
		kOK = 200, // 0x000000C8
		kCreated = 201, // 0x000000C9
		kAccepted = 202, // 0x000000CA
		kPartialInformation = 203, // 0x000000CB
		kMoved = 301, // 0x0000012D
		kFound = 302, // 0x0000012E
		kMethod = 303, // 0x0000012F
		kNotModified = 304, // 0x00000130
		kBadRequest = 400, // 0x00000190
		kUnauthorized = 401, // 0x00000191
		kForbidden = 403, // 0x00000193
		kNotFound = 404, // 0x00000194
		kInternalError = 500, // 0x000001F4
		kNotImplemented = 501, // 0x000001F5
		kOverloaded = 502, // 0x000001F6
		kTimeout = 503, // 0x000001F7
	}
	public enum E_K2SummitChannelType
	{
		kChnTypeUnknown = 0,
		kChnTypePlayerRecorder = 1,
		kChnType3DVidKeyRecorder = 2,
		kChnType3DVidKeyPlayer = 3,
		kChnTypeMultiCamRecorder = 4,
		kChnTypeSupSloMoRecorder = 5, // 0x00000005
		/// <summary>
		/// kChnTypeMax shares 5 with kChnTypeSupSloMoRecorder, the highest real type, so a range
		/// test uses &lt;= rather than &lt;.
		/// </summary>
		kChnTypeMax = 5, // 0x00000005
	}
	/// <summary>
	/// Chains are numbered 1 to 15 with 0 for none. kKeyChainMax aliases kKeyChain15, and
	/// kKeyChainAll (16) is one past it.
	/// </summary>
	public enum E_KeyChainID
	{
		kKeyChainNone = 0,
		kKeyChain1 = 1,
		kKeyChain2 = 2,
		kKeyChain3 = 3,
		kKeyChain4 = 4,
		kKeyChain5 = 5,
		kKeyChain6 = 6,
		kKeyChain7 = 7,
		kKeyChain8 = 8,
		kKeyChain9 = 9,
		kKeyChain10 = 10, // 0x0000000A
		kKeyChain11 = 11, // 0x0000000B
		kKeyChain12 = 12, // 0x0000000C
		kKeyChain13 = 13, // 0x0000000D
		kKeyChain14 = 14, // 0x0000000E
		kKeyChainMax = 15, // 0x0000000F
		kKeyChain15 = 15, // 0x0000000F
		kKeyChainAll = 16, // 0x00000010
	}
	/// <summary>
	/// Each option is a separate bit (1, 2, 4, 8), so options combine with | into a value that no
	/// single member names. Test each option with (value &amp; option) != 0.
	/// </summary>
	public enum E_KeyerCopySwapOptions
	{
		kKeyerIncludeWipes = 1,
		kKeyerIncludeMattes = 2,
		kKeyerIncludeIDpm = 4,
		kKeyerInclude2Dpm = 8,
	}
	/// <summary>
	/// kNoKeyerIncarnate is -1. kKeyerIncarnations (4) counts the real kinds 0 to 3, and
	/// kMaxKeyerAvatar (3) is the last of them.
	/// </summary>
	public enum E_KeyerIncarnation
	{
		kNoKeyerIncarnate = -1, // 0xFFFFFFFF
		kFullKeyer = 0,
		kSimpleKeyer = 1,
		kEDPMChannel = 2,
		kNoESKeyer = 3,
		kKeyerIncarnations = 4,
		kMaxKeyerAvatar = 3,
	}
	public enum E_KeyerPstPttnSource
	{
		/// <summary>
		/// 0 means no source. The sources are numbered 1 to 9 in the order listed.
		/// </summary>
		kKeyerPstPttnNone = 0,
		kKeyerPstPttnPrimaryWipeSource = 1,
		kKeyerPstPttnSecondaryWipeSource = 2,
		kKeyerPstPttnKeyerWipeSource = 3,
		kKeyerPstPttnBoxSource = 4,
		kKeyerPstPttnUtility1Source = 5,
		kKeyerPstPttnUtility2Source = 6,
		kKeyerPstPttnWipe3source = 7,
		kKeyerPstPttnWipe4source = 8,
		kKeyerPstPttnKeyerWipe2Source = 9,
	}
	public enum E_KeyerShapingControl
	{
		KeyerShapingAuto = 0,
		KeyerShapingOff = 1,
		KeyerShapingForceOn = 2,
	}
	public enum E_KeyerWashGen
	{
		/// <summary>
		/// WashGenAll (2) follows the two single generators 0 and 1.
		/// </summary>
		FillWashGen = 0,
		PstPttnBlineWashGen = 1,
		WashGenAll = 2,
	}
	public enum E_KeyerWipeGen
	{
		/// <summary>
		/// kKeyerWipeGenAll (2) is one past the two zero-based generators.
		/// </summary>
		kKeyerWipeGen1 = 0,
		kKeyerWipeGen2 = 1,
		kKeyerWipeGenAll = 2,
	}
	public enum E_KfActiveCursor
	{
		kTimelineTime = 0,
		kTimelineEdit = 1,
	}
	public enum E_KfClipboard
	{
		kKfClipboardCut = 0,
		kKfClipboardCopy = 1,
		kKfClipboardPaste = 2,
	}
	public enum E_KfEffectDuration
	{
		kKfNaturalDuration = 0,
		kKfEffDurAbsolute = 1,
		kKfEffDurRelative = 2,
	}
	/// <summary>
	/// The paired values 0/1 and 2/3 pick absolute or relative addressing for a keyframe number or
	/// a time. Values 4 to 8 jump to fixed positions and need no offset.
	/// </summary>
	public enum E_KfGoToKfType
	{
		kKfGoToKfAbs = 0,
		kKfGoToKfRel = 1,
		kKfGoToTimeAbs = 2,
		kKfGoToTimeRel = 3,
		kKfGoToStartTimeline = 4,
		kKfGoToEndTimeline = 5,
		kKfGoToFirstKf = 6,
		kKfGoToLastKf = 7,
		kKfGoToNearest = 8,
	}
	public enum E_KfInsertKf
	{
		kKfInsertBefore = 0,
		kKfInsertAfter = 1,
	}
	public enum E_KfModifyType
	{
		kKfModify = 0,
		kKfModifyAll = 1,
		kKfModifyAbsolute = 2,
		kKfModifyLearn = 3,
	}
	public enum E_KfPauseState
	{
		/// <summary>
		/// kKfPauseNone is 0, so the default value means nothing is paused.
		/// </summary>
		kKfPauseNone = 0,
		kKfPauseSome = 1,
		kKfPauseAll = 2,
	}
	public enum E_KfStartTime
	{
		kKfStartTimeAbs = 0,
		kKfStartTimeRel = 1,
	}
	public enum E_LightingParameter
	{
		Light1 = 0,
		Light2 = 1,
		Light3 = 2,
		Light4 = 3,
	}
	/// <summary>
	/// kLinkableBusBoth 3 equals Controlling | Linked (1 | 2). kLinkableBusStateMin and
	/// kLinkableBusStateMax alias the bounds 0 and 3.
	/// </summary>
	public enum E_LinkableBusState
	{
		kLinkableBusNeutral = 0,
		kLinkableBusStateMin = 0,
		kLinkableBusControlling = 1,
		kLinkableBusLinked = 2,
		kLinkableBusStateMax = 3,
		kLinkableBusBoth = 3,
	}
	/// <summary>
	/// kClipCued (4) is the highest value, and the states are numbered in the order the names list
	/// them.
	/// </summary>
	public enum E_LoadCueStatus
	{
		kClipNotLoaded = 0,
		kClipLoading = 1,
		kClipLoadedNotCued = 2,
		kClipCueing = 3,
		kClipCued = 4,
	}
	public enum E_METransTallyType
	{
		/// <summary>
		/// kMETransTallyOff is 0, the default for an unset field.
		/// </summary>
		kMETransTallyOff = 0,
		kMETransTallyInBlack = 1,
		kMETransTallyOn = 2,
	}
}
