#pragma warning disable 1591

namespace Devices
{
	namespace CPLClientDotNet
	{
		/// <summary>
		/// Only two values, Def at 0 and Resizer at 1; ePathGroupMEBkgd below uses the same pair of
		/// numbers.
		/// </summary>
		public enum ePathGroupKeyerBkgdPartition
		{
			kPathGroupKeyerBkgdPartitionResizer = 1,
			kPathGroupKeyerBkgdPartitionDef = 0
		}
		public enum ePathGroupMEBkgd
		{
			kPathGroupMEBkgdResizer = 1,
			kPathGroupMEBkgdDef = 0
		}
		/// <summary>
		/// The individual groups are 0 through 21, declared from highest to lowest. kPathGroupAll
		/// is 22, one past the last, so it also equals the number of individual groups. A loop from
		/// 0 while below (int)kPathGroupAll visits each group once and never reaches All.
		/// </summary>
		public enum ePathGroupMEKeyer
		{
			kPathGroupAll = 22,
			kPathGroupMEKeyerSimpleWipe2 = 21,
			kPathGroupMEKeyerResizer = 20,
			kPathGroupTEOutsideBorder = 19,
			kPathGroupMEKeyerTECornerPinPathType = 18,
			kPathGroupMEKeyerTEOutputRecursive = 17,
			kPathGroupMEKeyerTEDefocus = 16,
			kPathGroupMEKeyerTEGlow = 15,
			kPathGroupMEKeyerChromaKeyerSetup = 14,
			kPathGroupMEKeyerBoxGen = 13,
			kPathGroupMEKeyerBorderlineSetup = 12,
			kPathGroupMEKeyerOpacity = 11,
			kPathGroupMEKeyerSetup = 10,
			kPathGroupTESplitsMirrorPathType = 9,
			kPathGroupTEKurlWarpPathType = 8,
			kPathGroupTEBlurDepthPathType = 7,
			kPathGroupTEShadowPathType = 6,
			kPathGroupMEKeyerTEMotionDetectionPathType = 5,
			kPathGroupMEKeyerTECropPathType = 4,
			kPathGroupMEKeyerTESkewPathType = 3,
			kPathGroupMEKeyerPstPttnBorder = 2,
			kPathGroupMEKeyerPstPttnSize = 1,
			kPathGroupMEKeyerSimpleWipe = 0
		}
		public enum ePathGroupMEPartition
		{
			kPathGroupMEPartitionResizer = 1,
			kPathGroupMEPartitionMainRamp = 0
		}
		public enum ePathGroupMEPartitionTransWipe
		{
			kPathGroupMEPartitionTransWipeBorder = 0
		}
		public enum ePathGroupMEResizer
		{
			kPathGroupMEResizerBkgdColor = 5,
			kPathGroupMEResizerBorder = 4,
			kPathGroupMEResizerEdgePin = 3,
			kPathGroupMEResizerCrop = 2,
			kPathGroupMEResizerAspect = 1,
			kPathGroupMEResizerLocate = 0
		}
		/// <summary>
		/// Default and the two global groups take 0 to 2, the keyer groups take 3 through 8 and the
		/// background groups take 9 through 14. KeyerN is N + 2, so Keyer4 is 6.
		/// </summary>
		public enum ePathGroupMETE
		{
			kPathGroupMETEBkgdU2 = 14,
			kPathGroupMETEBkgdU1 = 13,
			kPathGroupMETEBkgdD = 12,
			kPathGroupMETEBkgdC = 11,
			kPathGroupMETEBkgdB = 10,
			kPathGroupMETEBkgdA = 9,
			kPathGroupMETEKeyer6 = 8,
			kPathGroupMETEKeyer5 = 7,
			kPathGroupMETEKeyer4 = 6,
			kPathGroupMETEKeyer3 = 5,
			kPathGroupMETEKeyer2 = 4,
			kPathGroupMETEKeyer1 = 3,
			kPathGroupMETESecGlobal = 2,
			kPathGroupMETEPriGlobal = 1,
			kPathGroupMETEDef = 0
		}
		/// <summary>
		/// Same-named groups have different numbers here than in ePathGroupMETE. Here KeyerN is
		/// just N, BkgdA is 7, and there are no BkgdC or BkgdD members. Casting
		/// kPathGroupVideoProcBkgdA (7) to ePathGroupMETE therefore gives kPathGroupMETEKeyer5, not
		/// a background group.
		/// </summary>
		public enum ePathGroupMEVideoProc
		{
			kPathGroupVideoProcBkgdU2 = 10,
			kPathGroupVideoProcBkgdU1 = 9,
			kPathGroupVideoProcBkgdB = 8,
			kPathGroupVideoProcBkgdA = 7,
			kPathGroupVideoProcKeyer6 = 6,
			kPathGroupVideoProcKeyer5 = 5,
			kPathGroupVideoProcKeyer4 = 4,
			kPathGroupVideoProcKeyer3 = 3,
			kPathGroupVideoProcKeyer2 = 2,
			kPathGroupVideoProcKeyer1 = 1,
			kPathGroupVideoProcDef = 0
		}
		public enum ePathGroupMEWipeGen
		{
			kPathGroupMEWipeGen = 5,
			kPathGroupMEWipeGenMix = 4,
			kPathGroupMEWipeGenSplit = 3,
			kPathGroupMEWipeGenModulation = 2,
			kPathGroupMEWipeGenPosition = 1,
			kPathGroupMEWipeGenRotation = 0
		}
		public enum ePathGroupTE
		{
			kPathGroupTEPostPathType = 10,
			kPathGroupTEPerspectivePathType = 9,
			kPathGroupTEAspectPathType = 8,
			kPathGroupTESpinZTargetPathType = 7,
			kPathGroupTESpinYTargetPathType = 6,
			kPathGroupTESpinXTargetPathType = 5,
			kPathGroupTESpinZSourcePathType = 4,
			kPathGroupTESpinYSourcePathType = 3,
			kPathGroupTESpinXSourcePathType = 2,
			kPathGroupTERotatePathType = 1,
			kPathGroupTELocatePathType = 0
		}
		public enum ePathGroupWashGen
		{
			kPathGroupWashGenSize = 0
		}
		public enum ePatternMixMethod
		{
			kMixTexture = 2,
			kMixComplex2 = 1,
			kMixComplex1 = 0
		}
		/// <summary>
		/// kMixNAMMax and kMixNAMMinus are both 2, so Max marks the top valid value rather than one
		/// past it. Formatting the value 2 as text may yield either name, because enum formatting
		/// picks one of the names that share a value.
		/// </summary>
		public enum ePatternMixType
		{
			kMixNAMMax = 2,
			kMixNAMMinus = 2,
			kMixNAMPlus = 1,
			kMixNormal = 0
		}
		/// <summary>
		/// Min and Max alias Serial (0) and Ethernet (1), and kPhysicalIfAll is 2, one past Max. A
		/// Min..Max loop covers both interfaces, and All is the only named value outside that
		/// range.
		/// </summary>
		public enum ePhysicalIfType
		{
			kPhysicalIfAll = 2,
			kPhysicalIfMax = 1,
			kPhysicalIfMin = 0,
			kPhysicalIfEthernet = 1,
			kPhysicalIfSerial = 0
		}
		/// <summary>
		/// Only the sentinel -1 is named. Any other slot number is carried by casting an int to
		/// this type, which C# permits without a range check.
		/// </summary>
		public enum ePhysicalMEId
		{
			kMESlotNone = -1
		}
		/// <summary>
		/// First, Default and 7417MHz all share 0, and Last and 7425MHz share 1, so the First..Last
		/// range is exactly the two rates.
		/// </summary>
		public enum ePixelRateType
		{
			kHDPixelRateLast = 1,
			kHDPixelRateFirst = 0,
			kHDPixelRateDefault = 0,
			kHDPixelRate7425MHz = 1,
			kHDPixelRate7417MHz = 0
		}
		public enum ePositionerIDType
		{
			kPositionerAuto = 2,
			kPositionerNormal = 1,
			kPositionerOff = 0
		}
		/// <summary>
		/// The attributes are None 0, VarNames 1 and FixedNames 2, with Min and Max aliasing the
		/// two ends. All is 3, which is both one past Max and the bitwise OR of 1 and 2. The enum
		/// carries no Flags attribute.
		/// </summary>
		public enum eProtocolAttrb
		{
			kSMProtocolAttrbAll = 3,
			kSMProtocolAttrbMax = 2,
			kSMProtocolAttrbMin = 0,
			kSMProtocolAttrbFixedNames = 2,
			kSMProtocolAttrbVarNames = 1,
			kSMProtocolAttrbNone = 0
		}
		public enum ePseudocolorMode
		{
			eHueMod = 2,
			eColorMod = 1,
			eHueRotate = 0
		}
		public enum ePstBlkStatusType
		{
			kPstBlkSecondTrans = 3,
			kPstBlkInBlack = 2,
			kPstBlkFirstTrans = 1,
			kPstBlkOff = 0
		}
		public enum eRecordMode
		{
			kRecModeMax = 3,
			kRecModeAll = 4,
			kRecModeDVCPro50 = 3,
			kRecModeDVCProHD = 2,
			kRecModeAVCI = 1,
			kRecModeNone = 0
		}
		public enum eRecordStatus
		{
			kCapturing = 3,
			kSSLoop = 2,
			kRestore = 1,
			kIdle = 0
		}
		/// <summary>
		/// REF_FIRST and REF_LAST bound 0 through 5, covering six formats. REF_DEFAULT aliases
		/// REF_720 (2), REF_1080 aliases REF_1080i (3) and REF_LAST aliases REF_1080sF (5).
		/// REF_Undefined is -1, below REF_FIRST, so a First..Last loop never yields it and a range
		/// test rejects it.
		/// </summary>
		public enum eRefType
		{
			REF_LAST = 5,
			REF_FIRST = 0,
			REF_DEFAULT = 2,
			REF_1080 = 3,
			REF_1080sF = 5,
			REF_1080p = 4,
			REF_1080i = 3,
			REF_720 = 2,
			REF_625 = 1,
			REF_525 = 0,
			REF_Undefined = -1
		}
		/// <summary>
		/// First and Default both alias AnalogHD (0), and Last aliases DigitalSD (3).
		/// </summary>
		public enum eReferenceInputType
		{
			kReferenceInputLast = 3,
			kReferenceInputFirst = 0,
			kReferenceInputDefault = 0,
			kReferenceInputDigitalSD = 3,
			kReferenceInputDigitalHD = 2,
			kReferenceInputAnalogSD = 1,
			kReferenceInputAnalogHD = 0
		}
		public enum eRemAuxMappingType
		{
			kRemAuxShiftPref = 2,
			kRemAuxMappingJso = 1,
			kRemAuxMappingBtn = 0
		}
		/// <summary>
		/// Addresses run from Low 0 to Hi 31. NumAddrRange is Hi - Low + 1 = 32, the number of
		/// addresses in that span.
		/// </summary>
		public enum eRemAuxPanel4000Addresses
		{
			kRemAux4000NumAddrRange = 32,
			kRemAux4000AddrHi = 31,
			kRemAux4000AddrLow = 0
		}
		public enum eRemAuxPanelDestType
		{
			kAuxPanelDestMulti = 1,
			kAuxPanelDestSingle = 0
		}
		public enum eRemAuxPanelDevice
		{
			/// <summary>
			/// A lone constant, 40, named as a count; there are no per-device members.
			/// </summary>
			kRemAuxNumDevices = 40
		}
		public enum eRemAuxPanelType
		{
			kAuxPanelEthernet = 1,
			kAuxPanelSerial = 0
		}
		public enum eResizerFlag
		{
			kResizer = 1,
			kResizerNot = 0
		}
		public enum eResizerType
		{
			kGlobalResizer = 3,
			kBkgdResizer = 2,
			kKeyerResizer = 1,
			kNoResizer = 0
		}
		/// <summary>
		/// First and Last alias Router1 (0) and Router2 (1). kRouterAll is 2, the value just past
		/// Last.
		/// </summary>
		public enum eRouterIDType
		{
			kRouterLast = 1,
			kRouterFirst = 0,
			kRouterAll = 2,
			kRouter2 = 1,
			kRouter1 = 0
		}
		public enum eRouterIfProtocol
		{
			kPhilips = 1,
			kSMS7000 = 0
		}
		/// <summary>
		/// kUnspecified is -1, outside the 0 to 2 range of the actual levels, which rise from No
		/// through OnAir to InUse.
		/// </summary>
		public enum eRouterProtectionLevel
		{
			kInUseProtection = 2,
			kOnAirProtection = 1,
			kNoProtection = 0,
			kUnspecified = -1
		}
		/// <summary>
		/// Default and Min alias SyncScale (0), and Max aliases VCenterCut (4).
		/// </summary>
		public enum eScalerFormat
		{
			kScalerFormatDefault = 0,
			kScalerFormatMax = 4,
			kScalerFormatMin = 0,
			kScalerFormatVCenterCut = 4,
			kScalerFormatHCenterCut = 3,
			kScalerFormatPillar = 2,
			kScalerFormatLetter = 1,
			kScalerFormatSyncScale = 0
		}
		/// <summary>
		/// Min and Default both alias 720p at 0. Values go up to 1080pB at 6, and there is no Max
		/// member, so 6 is the largest named value.
		/// </summary>
		public enum eScalerLineRate
		{
			kScalerLineRateMin = 0,
			kScalerLineRateDefault = 0,
			kScalerLineRate1080pB = 6,
			kScalerLineRate1080pA = 5,
			kScalerLineRateSDi_16x9 = 4,
			kScalerLineRateNoVideo = 3,
			kScalerLineRateSDi = 2,
			kScalerLineRate1080i = 1,
			kScalerLineRate720p = 0
		}
		/// <summary>
		/// First and Default alias Progressive (0), and Last aliases SegmentedFrame (2).
		/// </summary>
		public enum eScanType
		{
			kScanTypeLast = 2,
			kScanTypeFirst = 0,
			kScanTypeDefault = 0,
			kSegmentedFrame = 2,
			kInterlaced = 1,
			kProgressive = 0
		}
		/// <summary>
		/// These values are indexes 0 to 7, not bit rates. Casting 9600 to this type gives an
		/// unnamed value, while kBaudRate9600 is 2. Index order follows rising rate, from 2400 at 0
		/// to 115200 at 7.
		/// </summary>
		public enum eSerialPortBaudrate
		{
			kBaudRate115200 = 7,
			kBaudRate76800 = 6,
			kBaudRate57600 = 5,
			kBaudRate38400 = 4,
			kBaudRate19200 = 3,
			kBaudRate9600 = 2,
			kBaudRate4800 = 1,
			kBaudRate2400 = 0
		}
		public enum eSerialPortDirection
		{
			kDTE = 1,
			kDCE = 0
		}
		/// <summary>
		/// Default and Min alias Generic (0), Max aliases the member valued 7, and All is 8, one
		/// past Max.
		/// </summary>
		public enum eServerType
		{
			kServerTypeDefault = 0,
			kServerTypeAll = 8,
			kServerTypeMin = 0,
			kServerTypeMax = 7,
			kServerTypeDaktronics = 7,
			kServerTypeClickEffects = 6,
			kServerTypeProfileXP = 5,
			kServerTypeAirspace = 4,
			kServerType360System = 3,
			kServerTypeThunder = 2,
			kServerTypeASC300 = 1,
			kServerTypeGeneric = 0
		}
		/// <summary>
		/// kSetDefConfigN has the value N - 1, so Config1 is 0 and Config8 is 7. All is 8, one past
		/// the last.
		/// </summary>
		public enum eSetDefConfig
		{
			kSetDefConfigAll = 8,
			kSetDefConfig8 = 7,
			kSetDefConfig7 = 6,
			kSetDefConfig6 = 5,
			kSetDefConfig5 = 4,
			kSetDefConfig4 = 3,
			kSetDefConfig3 = 2,
			kSetDefConfig2 = 1,
			kSetDefConfig1 = 0
		}
		public enum eSetDefEmem
		{
			kSetDefEmem = 0
		}
		/// <summary>
		/// kSetDefN is N - 1, giving eight ids from 0 to 7. Count and All are both 8, the number of
		/// ids. None is 9, so it differs from All and also lies outside 0..Count-1.
		/// </summary>
		public enum eSetDefID
		{
			kSetDefNone = 9,
			kSetDefCount = 8,
			kSetDefAll = 8,
			kSetDef8 = 7,
			kSetDef7 = 6,
			kSetDef6 = 5,
			kSetDef5 = 4,
			kSetDef4 = 3,
			kSetDef3 = 2,
			kSetDef2 = 1,
			kSetDef1 = 0
		}
		public enum eShadowCropState
		{
			kShadCropIndependent = 2,
			kShadCropTrackAddSoftOnly = 1,
			kShadCropTrackCrop = 0
		}
		/// <summary>
		/// Ids run from First 0 to Last 199, so there are 200 shot boxes, and kShotBoxAll takes
		/// that count, 200.
		/// </summary>
		public enum eShotBoxID
		{
			kShotBoxAll = 200,
			kShotBoxLast = 199,
			kShotBoxFirst = 0
		}
		/// <summary>
		/// Min aliases Router (0) and Max aliases Camera (9). Default is 3, the BNC input, not the
		/// Min value, so resetting to Default does not land on the first member.
		/// </summary>
		public enum eSourceInput
		{
			kSourceInputDefault = 3,
			kSourceInputMax = 9,
			kSourceInputMin = 0,
			kSourceInputCamera = 9,
			kSourceInputRouterAndMachineControl = 8,
			kSourceInputSyncGen = 7,
			kSourceInputEDPM = 6,
			kSourceInputImageStore = 5,
			kSourceInputDve = 4,
			kSourceInputBNC = 3,
			kSourceInputME = 2,
			kSourceInputMachineControl = 1,
			kSourceInputRouter = 0
		}
		public enum eSourceKeyType
		{
			kSourceDefaultKeyType = 0,
			kSourceLastKeyType = 2,
			kSourceFirstKeyType = 0,
			kSourceLum = 2,
			kSourceChroma = 1,
			kSourceNone = 0
		}
		public enum eSourceOrientation
		{
			kInverted = 1,
			kUpright = 0
		}
		public enum eSourceRulesObjectType
		{
			kSourceRulesObjectType = 0
		}
		public enum eSrcMachineObjectType
		{
			kSrcMachineObjectTypeMax = 2,
			kSrcMachineObjectTypeMin = 0,
			kSrcMachineObjectTypeLogical = 2,
			kSrcMachineObjectTypePhysical = 1,
			kSrcMachineObjectTypeNone = 0
		}
		/// <summary>
		/// Protocols take 0 to 8, with Min at 0 and Max aliasing Internal (8). All is 9, one past
		/// Max.
		/// </summary>
		public enum eSrcMachineProtocolType
		{
			kSMProtocolAll = 9,
			kSMProtocolMax = 8,
			kSMProtocolMin = 0,
			kSMProtocolInternal = 8,
			kSMProtocolVDCPEthernet = 7,
			kSMProtocolAMPEthernet = 6,
			kSMProtocolAMPSerial = 5,
			kSMProtocolOdetics = 4,
			kSMProtocolImageStore = 3,
			kSMProtocolBVW = 2,
			kSMProtocolVDCPSerial = 1,
			kSMProtocolProfile = 0
		}
		/// <summary>
		/// Max aliases Frame (2) and All is 3. None at 0 lies inside the 0..Max range.
		/// </summary>
		public enum eStillModeType
		{
			kStillModeTypeMax = 2,
			kStillModeTypeAll = 3,
			kStillModeTypeFrame = 2,
			kStillModeTypeField = 1,
			kStillModeTypeNone = 0
		}
		/// <summary>
		/// Max aliases Partitioned (3), but NotSuiteAssigned is 4, above Max, so a test of value
		/// &lt;= Max excludes it.
		/// </summary>
		public enum eSublevelAssociationState
		{
			kSublevelNotSuiteAssigned = 4,
			kSublevelMax = 3,
			kSublevelPartitioned = 3,
			kSublevelDefinable = 2,
			kSublevelAssigned = 1,
			kSublevelNotAssignable = 0
		}
		/// <summary>
		/// kSubstitutionTableN is N - 1, so Table1 is 0 (First) and Table16 is 15 (Last). Count and
		/// None are both 16: there are sixteen tables, and the none marker is the first value past
		/// them.
		/// </summary>
		public enum eSubstitutionTable
		{
			kSubstitutionTableCount = 16,
			kSubstitutionTableLast = 15,
			kSubstitutionTableFirst = 0,
			kSubstitutionTableNone = 16,
			kSubstitutionTable16 = 15,
			kSubstitutionTable15 = 14,
			kSubstitutionTable14 = 13,
			kSubstitutionTable13 = 12,
			kSubstitutionTable12 = 11,
			kSubstitutionTable11 = 10,
			kSubstitutionTable10 = 9,
			kSubstitutionTable9 = 8,
			kSubstitutionTable8 = 7,
			kSubstitutionTable7 = 6,
			kSubstitutionTable6 = 5,
			kSubstitutionTable5 = 4,
			kSubstitutionTable4 = 3,
			kSubstitutionTable3 = 2,
			kSubstitutionTable2 = 1,
			kSubstitutionTable1 = 0
		}
		/// <summary>
		/// Idle is 0, and each later phase takes three consecutive values in the order Run, Done,
		/// Error. So value = 1 + 3 * phase + step. ReleaseUndesired is phase 3 and Done is step 1,
		/// giving 1 + 9 + 1 = 11. First and Default alias Idle. Last is 14, the value of
		/// ReleaseAllDone, while ReleaseAllError is 15.
		/// </summary>
		public enum eSuiteAssignEventStatus
		{
			kEventStatusLast = 14,
			kEventStatusFirst = 0,
			kEventStatusDefault = 0,
			kEventReleaseAllError = 15,
			kEventReleaseAllDone = 14,
			kEventReleaseAllRun = 13,
			kEventReleaseUndesiredError = 12,
			kEventReleaseUndesiredDone = 11,
			kEventReleaseUndesiredRun = 10,
			kEventAcquireDesiredError = 9,
			kEventAcquireDesiredDone = 8,
			kEventAcquireDesiredRun = 7,
			kEventReleaseResourceError = 6,
			kEventReleaseResourceDone = 5,
			kEventReleaseResourceRun = 4,
			kEventAcquireResourceError = 3,
			kEventAcquireResourceDone = 2,
			kEventAcquireResourceRun = 1,
			kEventSuiteAssignIdle = 0
		}
		public enum eSuitePref
		{
			kSuitePref = 0
		}
		/// <summary>
		/// Components take 0 to 15, and kSystemAll is 16, which is both the count and the value
		/// just past the last component.
		/// </summary>
		public enum eSystemComponents
		{
			kSystemAll = 16,
			kSystemPBus2AcquisitionMap = 15,
			kSystemPBus2DeviceMgr = 14,
			kSystemCameraBag = 13,
			kSystemAcquisitionMgr = 12,
			kSystemRemAuxMapPool = 11,
			kSystemTallyMgr = 10,
			kSystemSourceMachinePool = 9,
			kSystemSerialPortMgr = 8,
			kSystemResourceMgr = 7,
			kSystemPBus2Container = 6,
			kSystemFileOpsManager = 5,
			kSystemSuiteComm = 4,
			kSystemCopySwapMgr = 3,
			kSystemSuite = 2,
			kSystem = 1,
			kSystemSwOpsMgr = 0
		}
		public enum eSystemConfig
		{
			kSystemConfig = 0
		}
		public enum eSystemModel
		{
			kSystemKarreraElite = 7,
			kSystemKayenneElite = 6,
			kSystemTaKO = 5,
			kSystemMissouri = 4,
			kSystemUnconnected = 3,
			kSystemKalypsoHD = 2,
			kSystemZodiac = 1,
			kSystemKalypso = 0
		}
		public enum eTECombMode
		{
			kTECombModeDefault = 0,
			kTECombModeLast = 2,
			kTECombModeFirst = 0,
			kDepthCombine = 2,
			kVariableCombine = 1,
			kNormalCombine = 0
		}
		/// <summary>
		/// Members are declared out of numeric order: 0 to 8 first, then the markers, then Clear
		/// 11, AplusB 10 and AxorB 9. First is 0 (AoverB) and Last is 11 (Clear), so all twelve
		/// modes fall inside First..Last.
		/// </summary>
		public enum eTECombVarMode
		{
			kBatopA = 8,
			kAatopB = 7,
			kBoutA = 6,
			kAoutB = 5,
			kAinB = 4,
			kBonly = 3,
			kAonly = 2,
			kAunderB = 1,
			kAoverB = 0,
			kTECombVarModeLast = 11,
			kTECombVarModeFirst = 0,
			kClear = 11,
			kAplusB = 10,
			kAxorB = 9
		}
		/// <summary>
		/// MAX aliases NamMinus (3), the same shape as ePatternMixType, where the top mode doubles
		/// as the maximum.
		/// </summary>
		public enum eTEDefocusMode
		{
			kTEDefocusMAX = 3,
			kTEDefocusNamMinus = 3,
			kTEDefocusNamPlus = 2,
			kTEDefocusOn = 1,
			kTEDefocusOff = 0
		}
		public enum eTEDepthEnhanceMode
		{
			kDepthEnhanceDefault = 0,
			kDepthEnhanceLast = 2,
			kDepthEnhanceFirst = 0,
			kPerspectiveDim = 2,
			kPerspectiveFade = 1,
			kDepthEnhanceOff = 0
		}
		public enum eTEFreezeDisplay
		{
			kFreezeField2 = 2,
			kFreezeField1 = 1,
			kFreezeFrame = 0
		}
		public enum eTEFreezeSelection
		{
			kFreezeKeyOnly = 2,
			kFreezeVideoOnly = 1,
			kFreezeVideoAndKey = 0
		}
		public enum eTEFreezeState
		{
			kFreezeKFTrigger = 2,
			kFreezeOn = 1,
			kFreezeOff = 0
		}
		public enum eTEGlowMode
		{
			kTEGlowModeMax = 3,
			kTEGlowOutline = 3,
			kTEGlowOnly = 2,
			kTEGlowOn = 1,
			kTEGlowOff = 0
		}
		public enum eTELightType
		{
			kPlaneLight = 3,
			kBarLight = 2,
			kPointLight = 1,
			kLightOff = 0
		}
		public enum eTEModMode
		{
			kTEModModeSize = 2,
			kTEModModePos = 1,
			kTEModModeOff = 0
		}
		public enum eTEOutputRecursiveMatteMode
		{
			kOutputRecursiveMatteRainbow = 2,
			kOutputRecursiveMatteMatte = 1,
			kOutputRecursiveMatteNone = 0
		}
		public enum eTEOutputRecursiveMode
		{
			kOutputRecursiveTrails = 4,
			kOutputRecursiveMontage = 3,
			kOutputRecursiveFreeze = 2,
			kOutputRecursiveMotionDecay = 1,
			kOutputRecursiveOff = 0
		}
		public enum eTEOutputRecursiveStrobeMode
		{
			kOutputRecursiveStrobeErase = 2,
			kOutputRecursiveStrobeUnder = 1,
			kOutputRecursiveStrobeOver = 0
		}
		public enum eTEOutputRecursiveStrobeType
		{
			kOutputRecursiveStrobeKeyframe = 2,
			kOutputRecursiveStrobeTime = 1,
			kOutputRecursiveStrobeNone = 0
		}
		public enum eTEPageRollMode
		{
			kTEPageRoll = 1,
			kTEPageTurn = 0
		}
		/// <summary>
		/// First aliases Locate3D (0) and Last aliases FinalSizeLocate (10), so eleven delegate
		/// kinds lie in First..Last.
		/// </summary>
		public enum eTEParamDeleg
		{
			kTEParamDelegLast = 10,
			kTEParamDelegFirst = 0,
			kFinalSizeLocateDeleg = 10,
			kPostTransformDeleg = 9,
			kCornerPinDeleg = 8,
			kPerspectiveDeleg = 7,
			kSkewDeleg = 6,
			kSpinDeleg = 5,
			kAspectDeleg = 4,
			kLocateAxisDeleg = 3,
			kRotateDeleg = 2,
			kSizeLocateDeleg = 1,
			kLocate3DDeleg = 0
		}
		public enum eTETargetSourceSpaceDeleg
		{
			kTargetSpaceDeleg = 1,
			kSourceSpaceDeleg = 0
		}
		public enum eTEWarpModPattern
		{
			kTEWarpPatternLast = 7,
			kTEWarpPatternFirst = 0,
			kTrapezoid = 7,
			kPulse = 6,
			kRandom = 5,
			kCircle = 4,
			kRamp = 3,
			kSquare = 2,
			kTriangle = 1,
			kSin = 0
		}
		/// <summary>
		/// Default and First alias PageOver (0), and Last aliases PageUnder (1). The next two enums
		/// use the same Default/First/Last layout.
		/// </summary>
		public enum eTEWarpPageDirection
		{
			kTEPageDirectionDefault = 0,
			kTEPageDirectionLast = 1,
			kTEPageDirectionFirst = 0,
			kTEPageUnder = 1,
			kTEPageOver = 0
		}
		public enum eTEWarpPageTurnShowSides
		{
			kTEPageTurnShowDefault = 0,
			kTEPageTurnShowLast = 2,
			kTEPageTurnShowFirst = 0,
			kTEPageTurnShowBack = 2,
			kTEPageTurnShowFront = 1,
			kTEPageTurnShowBoth = 0
		}
		public enum eTEWarpPhase
		{
			kPhaseDefault = 0,
			kPhaseLast = 1,
			kPhaseFirst = 0,
			kPhaseMoving = 1,
			kPhaseLocked = 0
		}
		/// <summary>
		/// Each numbered output N has an a value and a b value: a is 2 * (N - 1) and b is 2 * (N -
		/// 1) + 1. So 48b is 2 * 47 + 1 = 95, and 96b, the highest, is 191. Min aliases 1a at 0 and
		/// None is -1, below Min. There is no Max member, so 191 is the top named value, out of 192
		/// in all.
		/// </summary>
		public enum eTallyAuxOutputTrib
		{
			kTallyAuxOutputMin = 0,
			kTallyAuxOutput96b = 191,
			kTallyAuxOutput96a = 190,
			kTallyAuxOutput95b = 189,
			kTallyAuxOutput95a = 188,
			kTallyAuxOutput94b = 187,
			kTallyAuxOutput94a = 186,
			kTallyAuxOutput93b = 185,
			kTallyAuxOutput93a = 184,
			kTallyAuxOutput92b = 183,
			kTallyAuxOutput92a = 182,
			kTallyAuxOutput91b = 181,
			kTallyAuxOutput91a = 180,
			kTallyAuxOutput90b = 179,
			kTallyAuxOutput90a = 178,
			kTallyAuxOutput89b = 177,
			kTallyAuxOutput89a = 176,
			kTallyAuxOutput88b = 175,
			kTallyAuxOutput88a = 174,
			kTallyAuxOutput87b = 173,
			kTallyAuxOutput87a = 172,
			kTallyAuxOutput86b = 171,
			kTallyAuxOutput86a = 170,
			kTallyAuxOutput85b = 169,
			kTallyAuxOutput85a = 168,
			kTallyAuxOutput84b = 167,
			kTallyAuxOutput84a = 166,
			kTallyAuxOutput83b = 165,
			kTallyAuxOutput83a = 164,
			kTallyAuxOutput82b = 163,
			kTallyAuxOutput82a = 162,
			kTallyAuxOutput81b = 161,
			kTallyAuxOutput81a = 160,
			kTallyAuxOutput80b = 159,
			kTallyAuxOutput80a = 158,
			kTallyAuxOutput79b = 157,
			kTallyAuxOutput79a = 156,
			kTallyAuxOutput78b = 155,
			kTallyAuxOutput78a = 154,
			kTallyAuxOutput77b = 153,
			kTallyAuxOutput77a = 152,
			kTallyAuxOutput76b = 151,
			kTallyAuxOutput76a = 150,
			kTallyAuxOutput75b = 149,
			kTallyAuxOutput75a = 148,
			kTallyAuxOutput74b = 147,
			kTallyAuxOutput74a = 146,
			kTallyAuxOutput73b = 145,
			kTallyAuxOutput73a = 144,
			kTallyAuxOutput72b = 143,
			kTallyAuxOutput72a = 142,
			kTallyAuxOutput71b = 141,
			kTallyAuxOutput71a = 140,
			kTallyAuxOutput70b = 139,
			kTallyAuxOutput70a = 138,
			kTallyAuxOutput69b = 137,
			kTallyAuxOutput69a = 136,
			kTallyAuxOutput68b = 135,
			kTallyAuxOutput68a = 134,
			kTallyAuxOutput67b = 133,
			kTallyAuxOutput67a = 132,
			kTallyAuxOutput66b = 131,
			kTallyAuxOutput66a = 130,
			kTallyAuxOutput65b = 129,
			kTallyAuxOutput65a = 128,
			kTallyAuxOutput64b = 127,
			kTallyAuxOutput64a = 126,
			kTallyAuxOutput63b = 125,
			kTallyAuxOutput63a = 124,
			kTallyAuxOutput62b = 123,
			kTallyAuxOutput62a = 122,
			kTallyAuxOutput61b = 121,
			kTallyAuxOutput61a = 120,
			kTallyAuxOutput60b = 119,
			kTallyAuxOutput60a = 118,
			kTallyAuxOutput59b = 117,
			kTallyAuxOutput59a = 116,
			kTallyAuxOutput58b = 115,
			kTallyAuxOutput58a = 114,
			kTallyAuxOutput57b = 113,
			kTallyAuxOutput57a = 112,
			kTallyAuxOutput56b = 111,
			kTallyAuxOutput56a = 110,
			kTallyAuxOutput55b = 109,
			kTallyAuxOutput55a = 108,
			kTallyAuxOutput54b = 107,
			kTallyAuxOutput54a = 106,
			kTallyAuxOutput53b = 105,
			kTallyAuxOutput53a = 104,
			kTallyAuxOutput52b = 103,
			kTallyAuxOutput52a = 102,
			kTallyAuxOutput51b = 101,
			kTallyAuxOutput51a = 100,
			kTallyAuxOutput50b = 99,
			kTallyAuxOutput50a = 98,
			kTallyAuxOutput49b = 97,
			kTallyAuxOutput49a = 96,
			kTallyAuxOutput48b = 95,
			kTallyAuxOutput48a = 94,
			kTallyAuxOutput47b = 93,
			kTallyAuxOutput47a = 92,
			kTallyAuxOutput46b = 91,
			kTallyAuxOutput46a = 90,
			kTallyAuxOutput45b = 89,
			kTallyAuxOutput45a = 88,
			kTallyAuxOutput44b = 87,
			kTallyAuxOutput44a = 86,
			kTallyAuxOutput43b = 85,
			kTallyAuxOutput43a = 84,
			kTallyAuxOutput42b = 83,
			kTallyAuxOutput42a = 82,
			kTallyAuxOutput41b = 81,
			kTallyAuxOutput41a = 80,
			kTallyAuxOutput40b = 79,
			kTallyAuxOutput40a = 78,
			kTallyAuxOutput39b = 77,
			kTallyAuxOutput39a = 76,
			kTallyAuxOutput38b = 75,
			kTallyAuxOutput38a = 74,
			kTallyAuxOutput37b = 73,
			kTallyAuxOutput37a = 72,
			kTallyAuxOutput36b = 71,
			kTallyAuxOutput36a = 70,
			kTallyAuxOutput35b = 69,
			kTallyAuxOutput35a = 68,
			kTallyAuxOutput34b = 67,
			kTallyAuxOutput34a = 66,
			kTallyAuxOutput33b = 65,
			kTallyAuxOutput33a = 64,
			kTallyAuxOutput32b = 63,
			kTallyAuxOutput32a = 62,
			kTallyAuxOutput31b = 61,
			kTallyAuxOutput31a = 60,
			kTallyAuxOutput30b = 59,
			kTallyAuxOutput30a = 58,
			kTallyAuxOutput29b = 57,
			kTallyAuxOutput29a = 56,
			kTallyAuxOutput28b = 55,
			kTallyAuxOutput28a = 54,
			kTallyAuxOutput27b = 53,
			kTallyAuxOutput27a = 52,
			kTallyAuxOutput26b = 51,
			kTallyAuxOutput26a = 50,
			kTallyAuxOutput25b = 49,
			kTallyAuxOutput25a = 48,
			kTallyAuxOutput24b = 47,
			kTallyAuxOutput24a = 46,
			kTallyAuxOutput23b = 45,
			kTallyAuxOutput23a = 44,
			kTallyAuxOutput22b = 43,
			kTallyAuxOutput22a = 42,
			kTallyAuxOutput21b = 41,
			kTallyAuxOutput21a = 40,
			kTallyAuxOutput20b = 39,
			kTallyAuxOutput20a = 38,
			kTallyAuxOutput19b = 37,
			kTallyAuxOutput19a = 36,
			kTallyAuxOutput18b = 35,
			kTallyAuxOutput18a = 34,
			kTallyAuxOutput17b = 33,
			kTallyAuxOutput17a = 32,
			kTallyAuxOutput16b = 31,
			kTallyAuxOutput16a = 30,
			kTallyAuxOutput15b = 29,
			kTallyAuxOutput15a = 28,
			kTallyAuxOutput14b = 27,
			kTallyAuxOutput14a = 26,
			kTallyAuxOutput13b = 25,
			kTallyAuxOutput13a = 24,
			kTallyAuxOutput12b = 23,
			kTallyAuxOutput12a = 22,
			kTallyAuxOutput11b = 21,
			kTallyAuxOutput11a = 20,
			kTallyAuxOutput10b = 19,
			kTallyAuxOutput10a = 18,
			kTallyAuxOutput9b = 17,
			kTallyAuxOutput9a = 16,
			kTallyAuxOutput8b = 15,
			kTallyAuxOutput8a = 14,
			kTallyAuxOutput7b = 13,
			kTallyAuxOutput7a = 12,
			kTallyAuxOutput6b = 11,
			kTallyAuxOutput6a = 10,
			kTallyAuxOutput5b = 9,
			kTallyAuxOutput5a = 8,
			kTallyAuxOutput4b = 7,
			kTallyAuxOutput4a = 6,
			kTallyAuxOutput3b = 5,
			kTallyAuxOutput3a = 4,
			kTallyAuxOutput2b = 3,
			kTallyAuxOutput2a = 2,
			kTallyAuxOutput1b = 1,
			kTallyAuxOutput1a = 0,
			kTallyAuxOutputNone = -1
		}
	}
}
