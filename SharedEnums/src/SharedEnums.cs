/*
 * Defines the integer enumerations of the SharedEnums namespace; there are no methods or state,
 * only named constants that callers cast to and from integers. Many enums give one value several
 * names, so Enum.ToString or Enum.GetName on such a value returns only one of the aliases, and
 * .NET does not specify which one. Several enums end with an All, Count, Limit or Max member whose
 * value comes from implicit numbering and serves as a loop bound or range check. Others pack
 * several fields into one integer and define Mask members to read them; none carries
 * FlagsAttribute.
 */
namespace SharedEnums
{
	/// <summary>
	/// Numbering starts at 1, so kSerialPort1..kSerialPort8 are 1..8. kSerialPortAll follows the
	/// alias kSerialPortLast (8) and becomes 9. default(SerialPortIDType) is 0, which names no
	/// port.
	/// </summary>
	public enum SerialPortIDType
	{
		kSerialPortFirst = 1,
		kSerialPort1 = kSerialPortFirst,
		kSerialPort2,
		kSerialPort3,
		kSerialPort4,
		kSerialPort5,
		kSerialPort6,
		kSerialPort7,
		kSerialPort8,
		kSerialPortLast = kSerialPort8,
		kSerialPortAll,
	};

	/// <summary>
	/// Bits 0x003 hold the memory type, 0x00C the source count and 0x0F0 the action; read a field
	/// by ANDing with its mask. For example, kSrcMemKeyer | kSrcMemSingleSource |
	/// kSrcMemActionOneToMany is 0x025, and 0x025 &amp; kSrcMemActionMask gives 0x020.
	/// </summary>
	public enum SrcMemCopySwapInfo
	{
		kSrcMemTypeMask       = 0x003,
		kSrcMemKeyer          = 0x001,
		kSrcMemBkgdUtil       = 0x002,

		kSrcMemSourceMask     = 0x00C,
		kSrcMemSingleSource   = 0x004,
		kSrcMemMultiSource    = 0x008,

		/// <summary>
		/// Action members are whole field values, not separate bits: kSrcMemActionManyToMany
		/// (0x030) has both the OneToOne and OneToMany bits set. Compare (value &amp;
		/// kSrcMemActionMask) for equality instead of testing single bits.
		/// </summary>
		kSrcMemActionMask     = 0x0F0,
		kSrcMemActionOneToOne = 0x010,
		kSrcMemActionOneToMany= 0x020,
		kSrcMemActionManyToMany=0x030,
		kSrcMemActionNone     = 0x040,
		/// <summary>
		/// The flags from 0x100 to 0x1000 are single bits above the action field and can be ORed in
		/// beside the three fields. kSrcMemCopySwapInfoAllSrcAllDest below is an action value
		/// (0x030), not one of these bits.
		/// </summary>
		kSrcMemCopySwapInfoAllDest = 0x100,
		kSrcMemCopySwapInfoAllSrc = 0x200,
		kSrcMemCopySwapInfoKeyerMask = 0x400,
		kSrcMemCopySwapInfoMasterMEMask = 0x800,
		kSrcMemCopySwapInfoOneDest = 0x1000,
		kSrcMemCopySwapInfoAllSrcAllDest = kSrcMemActionManyToMany,
		kSrcMemCopySwapInfoBkgd = kSrcMemBkgdUtil,
		kSrcMemCopySwapInfoKeyer = kSrcMemKeyer,
		kSrcMemCopySwapInfoOneSrc = kSrcMemSingleSource,
	};

	/// <summary>
	/// The values are explicit, so a stored integer 0..2 maps straight to a member, and
	/// default(StopBits) is k1StopBit.
	/// </summary>
	public enum StopBits
	{
		k1StopBit = 0,
		k1nHalfStopBit = 1,
		k2StopBits = 2,
	};

	/// <summary>
	/// kSuite1..kSuite4 run 0..3 and kSuiteNeither is -1; default(SuiteIDType) is 0, so an unset
	/// field reads as kSuite1. kSuiteAll follows kSuiteHigh (3) and is 4, a value that
	/// kSuitePhysical shares.
	/// </summary>
	public enum SuiteIDType
	{
		kSuiteNeither = -1,
		kSuite1 = 0,
		kSuite2 = 1,
		kSuite3 = 2,
		kSuite4 = 3,
		kSuiteDefault = kSuite1,
		kSuiteLow = kSuite1,
		kSuiteHigh = kSuite4,
		kSuiteAll,
		/// <summary>
		/// kSuiteNone jumps to 14, which makes kSuiteResourceNone and kSuiteMax 15. The range
		/// kSuiteMin..kSuiteMax therefore spans 5 to 13, values that no member names.
		/// </summary>
		kSuiteNone = 14,
		kSuiteResourceNone,
		kSuitePhysical = kSuiteAll,
		kSuiteIDLogical = kSuite1,
		kSuiteMin = kSuite1,
		kSuiteMax = kSuiteResourceNone,
		/// <summary>
		/// From here values are explicit and not contiguous: 17, 33 to 36, 38, 42 and 50 are
		/// skipped. The long alias list after them adds no new values, only more names for -1, 0 to
		/// 3 and 14.
		/// </summary>
		AudioFrame = 16,
		CLIPSTORE1 = 18,
		CLIPSTORE2 = 19,
		CLIPSTORE3 = 20,
		CLIPSTORE4 = 21,
		ConnectPlus = 22,
		ConnectPro = 23,
		DID_SystemConfig_Suite_1 = 24,
		eAudio = 25,
		Edit = 26,
		eFrame = 27,
		eMainSuiteID = 28,
		eOrbit = 29,
		eProduction = 30,
		eRouter = 31,
		eSUITE_ID_ROUTER = 32,
		GPI_SUITE = 37,
		IDT_RESOURCES = 39,
		InVideo = 40,
		kSuiteID0 = 41,
		MAX_SUITE_ID_TYPES = 43,
		ME_Suite = 44,
		MMSINVALID = 45,
		OnAir = 46,
		PCFrame = 47,
		SUITE_IMAGESTORE = 48,
		SUITE_NA = 49,
		SUITEID_ME73_INGEST = 51,
		SUITEID_OWNER = 52,
		TestSuite = 53,
		Unknown = 54,
		eSuite1 = kSuite1,
		eSuite2 = kSuite2,
		eSuite3 = kSuite3,
		eSuite4 = kSuite4,
		kSuiteID1 = kSuite1,
		kSuiteID2 = kSuite2,
		kSuiteID3 = kSuite3,
		kSuiteID4 = kSuite4,
		kSuiteIDA = kSuite1,
		kSuiteIDB = kSuite2,
		kSuiteIDC = kSuite3,
		kSuiteIDD = kSuite4,
		kUIProfileSuite1 = kSuite1,
		kUIProfileSuite2 = kSuite2,
		kUIProfileSuite3 = kSuite3,
		kUIProfileSuite4 = kSuite4,
		Neither = kSuiteNeither,
		NONE = kSuiteNone,
		None = kSuiteNone,
		NoSuites = kSuiteNone,
		Suite1 = kSuite1,
		Suite2 = kSuite2,
		Suite3 = kSuite3,
		Suite4 = kSuite4,
		SUITE_A = kSuite1,
		SUITE_B = kSuite2,
		SUITE_C = kSuite3,
		SUITE_D = kSuite4,
		SUITE_FOUR = kSuite4,
		SUITE_ID_1 = kSuite1,
		SUITE_ID_2 = kSuite2,
		SUITE_ID_3 = kSuite3,
		SUITE_ID_4 = kSuite4,
		SUITE_NONE = kSuiteNone,
		SUITE_ONE = kSuite1,
		SUITE_THREE = kSuite3,
		SUITE_TWO = kSuite2,
		SuiteA = kSuite1,
		SuiteB = kSuite2,
		SuiteC = kSuite3,
		SuiteD = kSuite4,
		SUITEID_2 = kSuite2,
		SUITEID_3 = kSuite3,
		SUITEID_4 = kSuite4,
		SuiteIDType_2 = kSuite2,
		SuiteIDType_3 = kSuite3,
		SuiteIDType_4 = kSuite4,
		SuiteNone = kSuiteNone,
		MainSuite = kSuite1,
		AuxSuite = kSuite2,
		kMainME = kSuite1,
		SuiteID_2110_DESKTOP = kSuite1,
		SuiteID_2410_OLIVE = kSuite2,
		FRAME_ID_0 = kSuite1,
		FRAME_ID_1 = kSuite2,
		FRAME_ID_2 = kSuite3,
		FRAME_ID_3 = kSuite4,
		ID_0 = kSuite1,
		ID_1 = kSuite2,
		ID_2 = kSuite3,
		ID_3 = kSuite4,
		SUITE_OFF = kSuiteNone,
	};

	/// <summary>
	/// Each section has its own bit, so a set of sections is the OR of its members; for example,
	/// kSourcePatch | kSafeTitle is 0x0044. The SPS_ names reuse these bits, and SPS_USER_PROTOCOL
	/// (0x1000) is the only SPS_ member with a value of its own.
	/// </summary>
	public enum SuiteProfileFileSections
	{
		kResourceAllocation = 0x0001,
		kEmemPrefs = 0x0002,
		kSourcePatch = 0x0004,
		kSourceVideoAdjustments = 0x0008,
		kDefaultKeyframe = 0x0010,
		kHdrPayloadPrefs = 0x0020,
		kSafeTitle = 0x0040,
		kGpiInputs = 0x0080,
		kKeyChains = 0x0100,
		kPBusGpiEnables = 0x0200,
		kSourceMemoryEnabled = 0x0400,
		kSuiteProfileFileSectionMultiViewerConfig = 0x0800,
		SPS_USER_PROTOCOL = 0x1000,
		SPS_DEFAULT_KEYFRAME = kDefaultKeyframe,
		SPS_EMEM = kEmemPrefs,
		SPS_GPI_INPUTS = kGpiInputs,
		SPS_HDR_PL = kHdrPayloadPrefs,
		SPS_KEYCHAIN = kKeyChains,
		SPS_MULTIVIEWER = kSuiteProfileFileSectionMultiViewerConfig,
		SPS_PATCHES = kSourcePatch,
		SPS_PROTOCOL_BUS_GPI = kPBusGpiEnables,
		SPS_RA = kResourceAllocation,
		SPS_SAFETG_FP = kSafeTitle,
		SPS_SCORR = kSourceVideoAdjustments,
	};

	/// <summary>
	/// There is one bit per section; no member uses 0x2000 or 0x4000, so kNodesOnlyFile stands
	/// alone at 0x8000.
	/// </summary>
	public enum SysConfigFileSections
	{
		kSourceDefine= 0x0001,
		kMatchDefSetDef= 0x0002,
		kOutputs= 0x0004,
		kAuxPanelIP= 0x0008,
		kPortsAndDevices= 0x10,
		kAuxButtonMapping= 0x20,
		kAuxPanelDelegation = 0x40,
		kTally= 0x80,
		kSysConfigRouter= 0x100,
		kVideoSettings = 0x200,
		kClipStore = 0x400,
		kResourceAcquire = 0x800,
		kIPIO = 0x1000,
		kNodesOnlyFile = 0x8000,
	};

	/// <summary>
	/// Numbering starts at 0, so kTEBusAll (2) equals the count of real members. The same holds for
	/// kTEChannelNone (12), kTECPAll (2), kTELightAll (4), kTELightMatteAll (2) and kTEMatteAll (1)
	/// below.
	/// </summary>
	public enum TEBusIDType
	{
		kTEBus1,
		kTEBus2,
		kTEBusAll,
	};

	public enum TEChannelIDType
	{
		kTEChannel1,
		kTEChannel2,
		kTEChannel3,
		kTEChannel4,
		kTEChannel5,
		kTEChannel6,
		kTEChannelA,
		kTEChannelB,
		kTEChannelC,
		kTEChannelD,
		kTEChannelU1,
		kTEChannelU2,
		kTEChannelNone
	};

	public enum TECornerPinType
	{
		kTECPSource,
		kTECPTarget,
		kTECPAll,
	};

	public enum TELightIDType
	{
		kTELight1,
		kTELight2,
		kTELight3,
		kTELight4,
		kTELightAll,
	};

	public enum TELightMatteIDType
	{
		kTELightColor,
		kTEFlareColor,
		kTELightMatteAll
	};

	public enum TEMatteIDType
	{
		kTEShadowColor,
		kTEMatteAll
	};

	/// <summary>
	/// kEMemME1Level through kEMemeDPMLevel take 0..5, Misc1..Misc19 take 6..24, the Sec levels
	/// take 25..30 and kEMemGroupMEMEM is 31. Every value is implicit, so inserting a member shifts
	/// every later value.
	/// </summary>
	public enum TLLevelType {
		kEMemME1Level,
		kEMemME2Level,
		kEMemME3Level,
		kEMemPGMLevel,
		kEMemME4Level,
		kEMemeDPMLevel,
		kEMemMisc1Level,
		kEMemMisc2Level,
		kEMemMisc3Level,
		kEMemMisc4Level,
		kEMemMisc5Level,
		kEMemMisc6Level,
		kEMemMisc7Level,
		kEMemMisc8Level,
		kEMemMisc9Level,
		kEMemMisc10Level,
		kEMemMisc11Level,
		kEMemMisc12Level,
		kEMemMisc13Level,
		kEMemMisc14Level,
		kEMemMisc15Level,
		kEMemMisc16Level,
		kEMemMisc17Level,
		kEMemMisc18Level,
		kEMemMisc19Level,
		kEMemME1SecLevel,
		kEMemME2SecLevel,
		kEMemME3SecLevel,
		kEMemME4SecLevel,
		kEMemME5SecLevel,
		kEMemEDPMSecLevel,
		kEMemGroupMEMEM,
		/// <summary>
		/// These names alias Misc slots: kEMemPartLevel is Misc7 (12) and kEMemIStore6Level is
		/// Misc17 (22). The IStore numbers are not in slot order: IStore1, 3 and 5 take 16..18,
		/// while IStore2, 4 and 6 take 20..22. Misc18 and Misc19 (23 and 24) have no alias.
		/// </summary>
		kEMemPartLevel = kEMemMisc7Level,
		kEMemAuxLevel = kEMemMisc8Level,
		kEMemGPILevel = kEMemMisc9Level,
		kEMemPBUSLevel = kEMemMisc10Level,
		kEMemIStore1Level = kEMemMisc11Level,
		kEMemIStore3Level = kEMemMisc12Level,
		kEMemIStore5Level = kEMemMisc13Level,
		kEMemExtDeviceLevel = kEMemMisc14Level,
		kEMemIStore2Level = kEMemMisc15Level,
		kEMemIStore4Level = kEMemMisc16Level,
		kEMemIStore6Level = kEMemMisc17Level,
		/// <summary>
		/// After the aliases the implicit counter stands at 22, so without this explicit start
		/// kME1SubLevel would be 23 and share its value with kEMemMisc18Level. Starting at
		/// kEMemGroupMEMEM + 1 makes it 32.
		/// </summary>
		kME1SubLevel = kEMemGroupMEMEM + 1,
		kME2SubLevel,
		kME3SubLevel,
		kME4SubLevel,
		kME5SubLevel,
		kMEPartitionSubLevelME1Pri,
		kMEPartitionSubLevelME2Pri,
		kMEPartitionSubLevelME3Pri,
		kMEPartitionSubLevelME4Pri,
		kMEPartitionSubLevelME5Pri,
		kMEPartitionSubLevelME1Sec,
		kMEPartitionSubLevelME2Sec,
		kMEPartitionSubLevelME3Sec,
		kMEPartitionSubLevelME4Sec,
		kMEPartitionSubLevelME5Sec,
		/// <summary>
		/// Wipe sub-levels run four per ME starting at 47: ME n wipe k is 47 + 4(n-1) + (k-1), so
		/// kME2Wipe3SubLevel is 47 + 4 + 2 = 53.
		/// </summary>
		kME1Wipe1SubLevel,
		kME1Wipe2SubLevel,
		kME1Wipe3SubLevel,
		kME1Wipe4SubLevel,
		kME2Wipe1SubLevel,
		kME2Wipe2SubLevel,
		kME2Wipe3SubLevel,
		kME2Wipe4SubLevel,
		kME3Wipe1SubLevel,
		kME3Wipe2SubLevel,
		kME3Wipe3SubLevel,
		kME3Wipe4SubLevel,
		kME4Wipe1SubLevel,
		kME4Wipe2SubLevel,
		kME4Wipe3SubLevel,
		kME4Wipe4SubLevel,
		kME5Wipe1SubLevel,
		kME5Wipe2SubLevel,
		kME5Wipe3SubLevel,
		kME5Wipe4SubLevel,
		/// <summary>
		/// Keyer sub-levels run six per ME starting at 67: ME n keyer k is 67 + 6(n-1) + (k-1), so
		/// kME3Keyer2SubLevel is 67 + 12 + 1 = 80.
		/// </summary>
		kME1Keyer1SubLevel,
		kME1Keyer2SubLevel,
		kME1Keyer3SubLevel,
		kME1Keyer4SubLevel,
		kME1Keyer5SubLevel,
		kME1Keyer6SubLevel,
		kME2Keyer1SubLevel,
		kME2Keyer2SubLevel,
		kME2Keyer3SubLevel,
		kME2Keyer4SubLevel,
		kME2Keyer5SubLevel,
		kME2Keyer6SubLevel,
		kME3Keyer1SubLevel,
		kME3Keyer2SubLevel,
		kME3Keyer3SubLevel,
		kME3Keyer4SubLevel,
		kME3Keyer5SubLevel,
		kME3Keyer6SubLevel,
		kME4Keyer1SubLevel,
		kME4Keyer2SubLevel,
		kME4Keyer3SubLevel,
		kME4Keyer4SubLevel,
		kME4Keyer5SubLevel,
		kME4Keyer6SubLevel,
		kME5Keyer1SubLevel,
		kME5Keyer2SubLevel,
		kME5Keyer3SubLevel,
		kME5Keyer4SubLevel,
		kME5Keyer5SubLevel,
		kME5Keyer6SubLevel,
		/// <summary>
		/// The later blocks continue without gaps: AuxVVK 97..142, GPIOut 143..158, PBusOutput
		/// 159..166, StillStoreOutput 167..172 and MachineControl 173..204. The BkgdGen, DVE,
		/// MacroTL, Router, MatchDef and SetDef entries then take 205..234, and kTLCueSubLEvel is
		/// 235.
		/// </summary>
		kAuxVVKSubLevel1,
		kAuxVVKSubLevel2,
		kAuxVVKSubLevel3,
		kAuxVVKSubLevel4,
		kAuxVVKSubLevel5,
		kAuxVVKSubLevel6,
		kAuxVVKSubLevel7,
		kAuxVVKSubLevel8,
		kAuxVVKSubLevel9,
		kAuxVVKSubLevel10,
		kAuxVVKSubLevel11,
		kAuxVVKSubLevel12,
		kAuxVVKSubLevel13,
		kAuxVVKSubLevel14,
		kAuxVVKSubLevel15,
		kAuxVVKSubLevel16,
		kAuxVVKSubLevel17,
		kAuxVVKSubLevel18,
		kAuxVVKSubLevel19,
		kAuxVVKSubLevel20,
		kAuxVVKSubLevel21,
		kAuxVVKSubLevel22,
		kAuxVVKSubLevel23,
		kAuxVVKSubLevel24,
		kAuxVVKSubLevel25,
		kAuxVVKSubLevel26,
		kAuxVVKSubLevel27,
		kAuxVVKSubLevel28,
		kAuxVVKSubLevel29,
		kAuxVVKSubLevel30,
		kAuxVVKSubLevel31,
		kAuxVVKSubLevel32,
		kAuxVVKSubLevel33,
		kAuxVVKSubLevel34,
		kAuxVVKSubLevel35,
		kAuxVVKSubLevel36,
		kAuxVVKSubLevel37,
		kAuxVVKSubLevel38,
		kAuxVVKSubLevel39,
		kAuxVVKSubLevel40,
		kAuxVVKSubLevel41,
		kAuxVVKSubLevel42,
		kAuxVVKSubLevel43,
		kAuxVVKSubLevel44,
		kAuxVVKSubLevel45,
		kAuxVVKSubLevel46,
		kGPIOutSubLevel1,
		kGPIOutSubLevel2,
		kGPIOutSubLevel3,
		kGPIOutSubLevel4,
		kGPIOutSubLevel5,
		kGPIOutSubLevel6,
		kGPIOutSubLevel7,
		kGPIOutSubLevel8,
		kGPIOutSubLevel9,
		kGPIOutSubLevel10,
		kGPIOutSubLevel11,
		kGPIOutSubLevel12,
		kGPIOutSubLevel13,
		kGPIOutSubLevel14,
		kGPIOutSubLevel15,
		kGPIOutSubLevel16,
		kPBusOutput1,
		kPBusOutput2,
		kPBusOutput3,
		kPBusOutput4,
		kPBusOutput5,
		kPBusOutput6,
		kPBusOutput7,
		kPBusOutput8,
		kStillStoreOutput1,
		kStillStoreOutput2,
		kStillStoreOutput3,
		kStillStoreOutput4,
		kStillStoreOutput5,
		kStillStoreOutput6,
		kMachineControl1,
		kMachineControl2,
		kMachineControl3,
		kMachineControl4,
		kMachineControl5,
		kMachineControl6,
		kMachineControl7,
		kMachineControl8,
		kMachineControl9,
		kMachineControl10,
		kMachineControl11,
		kMachineControl12,
		kMachineControl13,
		kMachineControl14,
		kMachineControl15,
		kMachineControl16,
		kMachineControl17,
		kMachineControl18,
		kMachineControl19,
		kMachineControl20,
		kMachineControl21,
		kMachineControl22,
		kMachineControl23,
		kMachineControl24,
		kMachineControl25,
		kMachineControl26,
		kMachineControl27,
		kMachineControl28,
		kMachineControl29,
		kMachineControl30,
		kMachineControl31,
		kMachineControl32,
		kBkgdGen1,
		kBkgdGen2,
		kDVESubLevel1,
		kDVESubLevel2,
		kMacroTLSubLevel,
		kRouterSubLevel,
		kMatchDefSubLevel1,
		kMatchDefSubLevel2,
		kMatchDefSubLevel3,
		kMatchDefSubLevel4,
		kMatchDefSubLevel5,
		kMatchDefSubLevel6,
		kMatchDefSubLevel7,
		kMatchDefSubLevel8,
		kMatchDefSubLevel9,
		kMatchDefSubLevel10,
		kMatchDefSubLevel11,
		kMatchDefSubLevel12,
		kMatchDefSubLevel13,
		kMatchDefSubLevel14,
		kMatchDefSubLevel15,
		kMatchDefSubLevel16,
		kSetDefSubLevel1,
		kSetDefSubLevel2,
		kSetDefSubLevel3,
		kSetDefSubLevel4,
		kSetDefSubLevel5,
		kSetDefSubLevel6,
		kSetDefSubLevel7,
		kSetDefSubLevel8,
		kTLCueSubLEvel,
		/// <summary>
		/// kTLLastSubLevel aliases 235, and kEMemME5Level continues from it as 236, so a loop that
		/// ends at kTLLastSubLevel does not reach kEMemME5Level.
		/// </summary>
		kTLLastSubLevel = kTLCueSubLEvel,
		kEMemME5Level,
	};

	public enum TransEngIDType
	{
		kTransEng1,
		kTransEng2,
		kTransEngAll,
	};

	/// <summary>
	/// kVTR1..kVTR10 are 0..9, and kVTRAll is 10, the count.
	/// </summary>
	public enum VTRIDType
	{
		kVTR1,
		kVTR2,
		kVTR3,
		kVTR4,
		kVTR5,
		kVTR6,
		kVTR7,
		kVTR8,
		kVTR9,
		kVTR10,
		kVTRAll
	};

	/// <summary>
	/// kNoWipeGen is -1, so kWipeGen1 starts at 0 and kWipeGenAll is 2. default(WipeGenIDType) is
	/// kWipeGen1, not kNoWipeGen.
	/// </summary>
	public enum WipeGenIDType
	{
		kNoWipeGen = -1,
		kWipeGen1,
		kWipeGen2,
		kWipeGenAll
	};

	/// <summary>
	/// There are three packed fields: 0x0007 type, 0x00F0 action and 0xFF00 one bit per generator
	/// source. For example, kWipePstPattern | kWipeActionPstPatternToTransWipe | kWipeGenP1 |
	/// kWipeGenS2 is 0x2461, and masking gives type 0x0001, action 0x0060 and generators 0x2400.
	/// </summary>
	public enum WipesCopySwapInfo
	{
		kWipeTypeMask       = 0x0007,
		kWipePstPattern     = 0x0001,
		kWipeInhibitMask    = 0x0002,
		/// <summary>
		/// kWipeForceMask (3) equals kWipePstPattern | kWipeInhibitMask. Compare (value &amp;
		/// kWipeTypeMask) against a constant, because a bit test for kWipeInhibitMask also matches
		/// kWipeForceMask.
		/// </summary>
		kWipeForceMask      = 0x0003,
		kWipeTransWipe      = 0x0004,

		kWipeActionMask     = 0x00F0,
		kWipeActionIFMaskToIFMask = 0x0010,
		kWipeActionIFMaskToPstPattern = 0x0020,
		kWipeActionIFMaskToTransWipe = 0x0030,
		kWipeActionPstPatternToPstPattern = 0x0040,
		kWipeActionPstPatternToIFMask = 0x0050,
		kWipeActionPstPatternToTransWipe = 0x0060,
		kWipeActionTransWipeToTransWipe = 0x0070,
		kWipeActionTransWipeToIFMask = 0x0080,
		kWipeActionTransWipeToPstPattern = 0x0090,
		kWipeActionNone     = 0x00A0,

		/// <summary>
		/// kWipeGenNone is 0, so a bit test with it is always false; check for no generator as
		/// (value &amp; kWipeGenMask) == 0. No generator member uses 0x8000.
		/// </summary>
		kWipeGenMask        = 0xFF00,
		kWipeGenNone        = 0x0000,
		kWipeGenBox         = 0x0100,
		kWipeGenKeyer       = 0x0200,
		kWipeGenP1          = 0x0400,
		kWipeGenP2          = 0x0800,
		kWipeGenS1          = 0x1000,
		kWipeGenS2          = 0x2000,
		kWipeGenKeyer2      = 0x4000,
		/// <summary>
		/// The bits from 0x10000 up lie outside all three masks, so masking any field drops them.
		/// The aliases that follow add no new values.
		/// </summary>
		K1OR4CHIOX = 0x10000,
		kGSMMask = 0x20000,
		kGSMOptions = 0x40000,
		kGSMPreset = 0x80000,
		SqueezeBack = 0x100000,
		Utility1 = 0x200000,
		Utility2 = 0x400000,
		ForceMask = kWipeForceMask,
		InhibitMask = kWipeInhibitMask,
		kGSDTrans = kWipeTransWipe,
		kPPMGSourceKeyerBox = kWipeGenBox,
		kPPMGSourceKeyerWipe = kWipeGenKeyer,
		kPPMGSourceKeyerWipe2 = kWipeGenKeyer2,
		kPPMGSourcePrimary1 = kWipeGenP1,
		kPPMGSourcePrimary2 = kWipeGenP2,
		kPPMGSourceSecondary1 = kWipeGenS1,
		kPPMGSourceSecondary2 = kWipeGenS2,
		PresetPatthern = kWipePstPattern,
		Pri1 = kWipeGenP1,
		Pri2 = kWipeGenP2,
		Sec1 = kWipeGenS1,
		Sec2 = kWipeGenS2,
	};

	/// <summary>
	/// The low nibble holds a destination number of 0..15 that no member names, 0x0070 holds the
	/// copy mode and 0x0080 is a separate matte bit. For example, destination 2 with
	/// kWipeGenCopyTwoToTwo and kWipesIncludeMattes gives 0x00A2.
	/// </summary>
	public enum WipesCopySwapOptions
	{
		kDestinationWipeGenMask	   = 0x000F,
		kWipeGenCopyMask		   = 0x0070,
		kWipeGenCopyNone		   = 0x0000,
		kWipeGenCopyOneToOne	   = 0x0010,
		kWipeGenCopyTwoToTwo	   = 0x0020,
		kWipeGenCopyKeyerToComplex = 0x0030,

		kWipesIncludeMattes        = 0x0080,
	};

	/// <summary>
	/// States run -1..5. kNumBoardStateNum (6) counts only the non-negative states, and
	/// kBoardStateNumMin..kBoardStateNumMax (0..5) is the range a zero-based array of that size can
	/// index, which leaves kBoardStateNumUnknown outside it. default(boardStateNum) is
	/// kBoardStateNotInserted.
	/// </summary>
	public enum boardStateNum
	{
		kBoardStateNumUnknown = -1,
		kBoardStateNotInserted,
		kBoardStateOpen,
		kBoardStateExtOpen,
		kBoardStateOperational,
		kBoardStateFailure,
		kBoardStateOutOfService,

		kNumBoardStateNum,
		kBoardStateNumMin = 0,
		kBoardStateNumMax = kNumBoardStateNum - 1,
	};

	public enum connectState
	{
		RouterNotConnected = 0,
		RouterPrimaryConnected,
		RouterSecondaryConnected,
		RouterPrimaryConnecting,
		RouterSecondaryConnecting,
	};

	public enum e1080pModeType
	{
		kUnknownMode = 0,
		kStdMode,
		k1080pMode
	};

	/// <summary>
	/// k3PT_TP2 (1) and k3PT_TP3 (2) are single bits, so k3PT_All (3) is their OR and k3PT_OFF (0)
	/// has neither.
	/// </summary>
	public enum e3PT_State
	{
		k3PT_OFF = 0,
		k3PT_TP2,
		k3PT_TP3,
		k3PT_All	// Both TP2 and TP3
	};

	public enum e4kMode
	{
		k4kMode2SI,
		k4kModeQuad,
		k4kModeNone
	};

	public enum e4kSourceOffsetType
	{						// Sx, OffsetWithinSubimage                        (G0 & G1 & H0 & H1 & H2)
		k4kSrcOffsetSelSubImage1,   // S0, where G is the G row of table
		k4kSrcOffsetSelSubImage2,   // S1, where 1 is the 1 column of table
		k4kSrcOffsetSelSubImage3,   // S2,
		k4kSrcOffsetSelSubImage4,   // S3,
		k4kSrcOffsetSelSubImage1offset, // S0a, G5
		k4kSrcOffsetSelSubImage2offset, // S1a, G4
		k4kSrcOffsetSelSubImage3offset, // S2a, H3
		k4kSrcOffsetSelSubImage4offset, // S3a, H4
		k4kSrcOffsetSel1080p1x1,    // S4,
		k4kSrcOffsetSel1080p4x1,    // S5,
		k4kSrcOffsetSelNone,
		/// <summary>
		/// The aliases reuse 8 and 9, except _1080p_2_2, which is set to 12; k4kSrcOffsetSelNone is
		/// 10, and 11 has no name.
		/// </summary>
		_1080p_2_1 = k4kSrcOffsetSel1080p4x1,
		_1080p_2_2 = 12,
		_1080p_1_1 = k4kSrcOffsetSel1080p1x1,
		e1 = k4kSrcOffsetSelSubImage1,
		e2 = k4kSrcOffsetSelSubImage2,
		e3 = k4kSrcOffsetSelSubImage3,
		e4 = k4kSrcOffsetSelSubImage4,
		Offset_1 = k4kSrcOffsetSelSubImage1offset,
		Offset_2 = k4kSrcOffsetSelSubImage2offset,
		Offset_3 = k4kSrcOffsetSelSubImage3offset,
		Offset_4 = k4kSrcOffsetSelSubImage4offset,
	};

	public enum eAIMsCoreID
	{
		kAIMsCore1,
		kAIMsCore2,
		kAIMsCoreAll
	};

	/// <summary>
	/// kARC_None is 0 and therefore the default; values run 0..6, and the VidFmtType names alias 1
	/// and 2.
	/// </summary>
	public enum eARCFormatType
	{
		kARC_None,
		kARC_16x9,				// 16x9is ARC'd 
		kARC_4x3,				// 4x3 is ARC'd
		ARC_ERROR,
		ARC_HD,
		ARC_SD,
		Unknown,
		VidFmtType_16x9 = kARC_16x9,
		VidFmtType_4x3 = kARC_4x3,
	};

	/// <summary>
	/// A and B IDs interleave from 2: map n A is 2n and map n B is 2n+1, so kAccessMap3BCPID is 7.
	/// The EIC block follows kAccessMapBCPIDHigh (9), so EIC map n A is 8 + 2n; for example,
	/// kAccessMapEIC1ACPID is 10. kAccessMapDefaultCPID (1) sits below both ranges.
	/// </summary>
	public enum eAccessMapCPID
	{
		kAccessMap1ACPID = 2,
		kAccessMap1BCPID,
		kAccessMap2ACPID,
		kAccessMap2BCPID,
		kAccessMap3ACPID,
		kAccessMap3BCPID,
		kAccessMap4ACPID,
		kAccessMap4BCPID,
		kAccessMapACPIDLow = kAccessMap1ACPID,
		kAccessMapACPIDHigh = kAccessMap4ACPID,
		kAccessMapBCPIDHigh = kAccessMap4BCPID,
		kAccessMapEIC1ACPID,
		kAccessMapEIC1BCPID,
		kAccessMapEIC2ACPID,
		kAccessMapEIC2BCPID,
		kAccessMapEIC3ACPID,
		kAccessMapEIC3BCPID,
		kAccessMapEIC4ACPID,
		kAccessMapEIC4BCPID,
		kAccessMapEICALowCPID = kAccessMapEIC1ACPID,
		kAccessMapEICAHighCPID = kAccessMapEIC4ACPID,
		kAccessMapEICBHighCPID = kAccessMapEIC4BCPID,
		kAccessMapDefaultCPID = 1
	};
	
	/// <summary>
	/// The maps 1A..EIC4B take 2..17 here, the same numbers as the matching eAccessMapCPID members.
	/// kAccessMapAll follows kAccessMapEICBHigh (17) and is 18.
	/// </summary>
	public enum eAccessMapID
	{
		kAccessMapNonDef = 0,
		kAccessMapWorkBufBase,
		kAccessMap1A,
		kAccessMap1B,
		kAccessMap2A,
		kAccessMap2B,
		kAccessMap3A,
		kAccessMap3B,
		kAccessMap4A,
		kAccessMap4B,
		kAccessMapALow = kAccessMap1A,
		kAccessMapAHigh = kAccessMap4A,
		kAccessMapBHigh = kAccessMap4B,
		kAccessMapEIC1A,
		kAccessMapEIC1B,
		kAccessMapEIC2A,
		kAccessMapEIC2B,
		kAccessMapEIC3A,
		kAccessMapEIC3B,
		kAccessMapEIC4A,
		kAccessMapEIC4B,
		kAccessMapEICALow = kAccessMapEIC1A,
		kAccessMapEICAHigh = kAccessMapEIC4A,
		kAccessMapEICBHigh = kAccessMapEIC4B,
		kAccessMapAll,
		kAccessMapWorkBufExplicit = kAccessMapWorkBufBase,	// Added to provide a smooth migration from access maps list to single map.
		kAccessMapDefault = kAccessMapWorkBufBase + 1,			// Added to provide a smooth migration from access maps list to single map.
		/// <summary>
		/// The explicit values from 19 to 81 continue after kAccessMapAll without gaps.
		/// kAccessMapDefault (2) equals kAccessMap1A and kSuite_0_CS_A.
		/// </summary>
		Disable = 19,
		EM_SRF_E1_MODE = 20,
		EM_SRF_E2_MODE = 21,
		EM_SRF_S1_MODE = 22,
		EM_SRF_S2_MODE = 23,
		Engineer1 = 24,
		Engineer2 = 25,
		Engineer3 = 26,
		Engineer4 = 27,
		Engineer5 = 28,
		Engineer6 = 29,
		FRM1_SUITE1 = 30,
		FRM1_SUITE2 = 31,
		FRM1_SUITE3 = 32,
		FRM1_SUITE4 = 33,
		FRM2_SUITE1 = 34,
		FRM2_SUITE2 = 35,
		FRM2_SUITE3 = 36,
		FRM2_SUITE4 = 37,
		HigherUserLevee = 38,
		IN1_S1 = 39,
		IN1_S2 = 40,
		IN1_S3 = 41,
		IN1_S4 = 42,
		IN2_S1 = 43,
		IN2_S2 = 44,
		IN2_S3 = 45,
		IN2_S4 = 46,
		kECP_Operator_AM = 47,
		kECP_SuiteAdmin_AM = 48,
		kPanelPre_Operator_AM = 49,
		kPanelPre_SuiteAdmin_AM = 50,
		kPrimaryFocus_Operator_AM = 51,
		kPrimaryFocus_SuiteAdmin_AM = 52,
		kSecondaryFocus_Operator_AM = 53,
		kSecondaryFocus_SuiteAdmin_AM = 54,
		NON_SWR_SPECIFIC = 55,
		Operator = 56,
		OperatorFull = 57,
		OperatorFullMinusKritikalUtil = 58,
		OperatorFullMinusVitalUtil = 59,
		OperatorHigherUserLevel = 60,
		OperatorLowUserLevel = 61,
		SUITE1_CSA_ENG = 62,
		SUITE1_CSA_VIEWONLY = 63,
		SUITE1_CSB_ENG = 64,
		SUITE1_CSB_VIEWONLY = 65,
		SUITE2_CSA_ENG = 66,
		SUITE2_CSA_VIEWONLY = 67,
		SUITE2_CSB_ENG = 68,
		SUITE2_CSB_VIEWONLY = 69,
		SUITE3_CSA_ENG = 70,
		SUITE3_CSA_VIEWONLY = 71,
		SUITE3_CSB_ENG = 72,
		SUITE3_CSB_VIEWONLY = 73,
		SUITE4_CSA_ENG = 74,
		SUITE4_CSA_VIEWONLY = 75,
		SUITE4_CSB_ENG = 76,
		SUITE4_CSB_VIEWONLY = 77,
		SupFull = 78,
		SupFullMinusKritikalUtil = 79,
		SupFullMinusVitalUtil = 80,
		SupLowUserLevel = 81,
		/// <summary>
		/// kSuite_n_CS_A and kSuite_n_CS_B alias map n+1 A and B, so kSuite_2_CS_B is kAccessMap3B
		/// (7).
		/// </summary>
		kSuite_0_CS_A = kAccessMap1A,
		kSuite_0_CS_B = kAccessMap1B,
		kSuite_1_CS_A = kAccessMap2A,
		kSuite_1_CS_B = kAccessMap2B,
		kSuite_2_CS_A = kAccessMap3A,
		kSuite_2_CS_B = kAccessMap3B,
		kSuite_3_CS_A = kAccessMap4A,
		kSuite_3_CS_B = kAccessMap4B,

	};

	/// <summary>
	/// kAliasMin and kAliasFirstDefinable both equal 1; the other values are explicit, and nothing
	/// is derived from them.
	/// </summary>
	public enum eAliasID
	{
		kAliasNone,
		kAliasMin,
		kAliasFirstDefinable = 1,
		kAliasHDMI1 = 33,
		kAliasModIO1 = 161,
		kAliasMax = 250
	};

	/// <summary>
	/// kAppAllocationLimit (7) is followed by APP_ALLOC_BMEUNAVAIL (8) and APP_ALLOC_UNUSED_E (9).
	/// A bound of value &lt; kAppAllocationLimit covers 0..6 only and leaves those two out; the
	/// other APP_ALLOC_ names alias 0..6.
	/// </summary>
	public enum eAppAllocation
	{
		kAppNormal,
		kAppDpmTransition,
		kAppAuxTransition,

		kAppArcVideoOnlyChannel,
		kAppArcVideoResizeChannel,
		kAppArcDefocusOnlyChannel,
		kAppArcDefocusResizeChannel,

		kAppAllocationLimit,
		APP_ALLOC_BMEUNAVAIL,
		APP_ALLOC_UNUSED_E,
		APP_ALLOC_AXTRAN = kAppAuxTransition,
		APP_ALLOC_DEFOCUS = kAppArcDefocusOnlyChannel,
		APP_ALLOC_DEFSIZE = kAppArcDefocusResizeChannel,
		APP_ALLOC_NONE = kAppNormal,
		APP_ALLOC_VIDONLY = kAppArcVideoOnlyChannel,
		APP_ALLOC_VIDSIZE = kAppArcVideoResizeChannel,
	};

	///////////////////////////////////////////////////////////////////////////
	// Constants:    eAspectConversionType
	///////////////////////////////////////////////////////////////////////////

	public enum eAspectConversionType
	{
		/// <summary>
		/// kAspectConversionMax is kAspectConversionStretch (4) while kAspectConversionAll is 5, so
		/// 0..Max covers the five single conversions and leaves All outside.
		/// </summary>
		kAspectConversionNone,
		kAspectConversionBar,
		kAspectConversionCrop,
		kAspectConversionHalfBar,
		kAspectConversionStretch,
		kAspectConversionAll,
		kAspectConversionMax		= kAspectConversionStretch,
	};

	public enum eAuxBusClipStoreSelect
	{
		kAuxBusClipStoreChannelSelect
	};

	public enum eAuxBusDelegSection
	{
		kUpperDelegation,
		kLowerDelegation,
		kAuxBusDelegationFirst	= kUpperDelegation,
		kAuxBusDelegationLast	= kLowerDelegation,
		kAuxBusDelegationDefault = kUpperDelegation,
		/// <summary>
		/// kAuxBusDelegationAll takes its value from the member just before it,
		/// kAuxBusDelegationDefault (0), so it is 1, the same value as kLowerDelegation and
		/// kAuxBusDelegationLast.
		/// </summary>
		kAuxBusDelegationAll,
		kSection0 = kUpperDelegation,

	};

	/// <summary>
	/// Buttons 1..35 are 0..34. kAuxBusDelegationBusCount is 35 and shares that value with
	/// kAuxBusDelegationButtonAll, and kDelegButtonSmall0 follows as 36.
	/// </summary>
	public enum eAuxBusDelegationButton
	{
		kAuxBusDelegationButtonFirst = 0,
		kAuxBusDelegationButton1 = kAuxBusDelegationButtonFirst,
		kAuxBusDelegationButton2,
		kAuxBusDelegationButton3,
		kAuxBusDelegationButton4,
		kAuxBusDelegationButton5,
		kAuxBusDelegationButton6,
		kAuxBusDelegationButton7,
		kAuxBusDelegationButton8,
		kAuxBusDelegationButton9,
		kAuxBusDelegationButton10,
		kAuxBusDelegationButton11,
		kAuxBusDelegationButton12,
		kAuxBusDelegationButton13,
		kAuxBusDelegationButton14,
		kAuxBusDelegationButton15,
		kAuxBusDelegationButton16,
		kAuxBusDelegationButton17,
		kAuxBusDelegationButton18,
		kAuxBusDelegationButton19,
		kAuxBusDelegationButton20,
		kAuxBusDelegationButton21,
		kAuxBusDelegationButton22,
		kAuxBusDelegationButton23,
		kAuxBusDelegationButton24,
		kAuxBusDelegationButton25,
		kAuxBusDelegationButton26,
		kAuxBusDelegationButton27,
		kAuxBusDelegationButton28,
		kAuxBusDelegationButton29,
		kAuxBusDelegationButton30,
		kAuxBusDelegationButton31,
		kAuxBusDelegationButton32,
		kAuxBusDelegationButton33,
		kAuxBusDelegationButton34,
		kAuxBusDelegationButton35,
		kAuxBusDelegationBusCount,
		kAuxBusDelegationButtonLast = kAuxBusDelegationButton35,
		kAuxBusDelegationButtonAll = kAuxBusDelegationBusCount,
		kDelegButtonSmall0,

	};

	public enum eAuxBusMappingPerSuite
	{
		kAuxBusAuxBusMappingPerSuite,
	};

	/// <summary>
	/// kRecElmVideoKey (3) equals kRecElmVideo | kRecElmKey numerically. The RecordElement_ members
	/// continue at 4..6, and RecordElement_None aliases 0.
	/// </summary>
	public enum eAuxBusRecordElements
	{
		kRecElmNone,
		kRecElmVideo,
		kRecElmKey,
		kRecElmVideoKey,
		RecordElement_FirstMonitor,
		RecordElement_Menu,
		RecordElement_SecondMonitor,
		RecordElement_None = kRecElmNone,
	};

	public enum eAuxBusSuiteGroup
	{
		kAuxBusSuiteGroup
	};
	
	/// <summary>
	/// kAuxOutputTypeFirst..kAuxOutputTypeLast covers 0..1 only, so Dedicated (2) and
	/// kProgramPreview (3) fall outside that range.
	/// </summary>
	public enum eAuxOutputType
	{
		kAuxOutputNormal,
		kAuxDveChannel,

		kAuxOutputTypeDefault	= kAuxOutputNormal,
		kAuxOutputTypeFirst		= kAuxOutputNormal,
		kAuxOutputTypeLast		= kAuxDveChannel,
		Dedicated = 2,
		kProgramPreview = 3,
	};

	public enum eAuxTransServices
	{
		kAuxTransNotAvialable,
		kAuxTransMixOnly,
		kAuxTransWipeOrMix,
	};

	/// <summary>
	/// kBkdChainNone takes 0, so kBkdChain1 and kBkdChain2 are 1 and 2. kBkdChainMax is 2 and
	/// kBkdChainAll is 3.
	/// </summary>
	public enum eBkdChainID
	{
		kBkdChainNone,
		kBkdChain1,
		kBkdChain2,
		kBkdChainMax		= kBkdChain2,
		kBkdChainAll,
	};

	public enum eBkgdGenMatteGen
	{
		kBkgdGenMatteGen,
		kBkgdGenWashGen,
		kBkgdGenMatteAll,
	};

	/// <summary>
	/// default(eBkgdSelectorPosition) is 0, which is kBkgdSelectorBkgd rather than
	/// kBkgdSelectorNone. INSIDE..OUTSIDE take 3..5, and the uppercase names alias -1..2.
	/// </summary>
	public enum eBkgdSelectorPosition
	{
		kBkgdSelectorNone	= -1,
		kBkgdSelectorBkgd	=  0,
		kBkgdSelectorMix	=  1,
		kBkgdSelectorKeyPrior	=  2,
		kBkgdSelectorDefault	= kBkgdSelectorBkgd,
		INSIDE = 3,
		MIDDLE = 4,
		OUTSIDE = 5,
		BACKGROUND = kBkgdSelectorBkgd,
		MIX = kBkgdSelectorMix,
		PRIOR = kBkgdSelectorKeyPrior,
		UNKNOWN = kBkgdSelectorNone,
	};

	/// <summary>
	/// The two-value enums here put the negative state at 0, so a default value reads as disabled,
	/// off, false or no. C# does not allow casting a bool to them directly, so converting from a
	/// bool needs a conditional.
	/// </summary>
	public enum eBoolEnabledDisabled
	{
		kDisabled,
		kEnabled
	};

	public enum eBoolOnOff
	{
		kOff,
		kOn
	};

	public enum eBoolTrueFalse
	{
		kFalse,
		kTrue
	};

	public enum eBoolYesNo
	{
		kNo,
		kYes
	};
}
