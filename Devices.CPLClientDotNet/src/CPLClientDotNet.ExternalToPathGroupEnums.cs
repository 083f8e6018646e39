/*
 * Declares int-backed enumerations in the Devices.CPLClientDotNet namespace and nothing else, so
 * there are no methods, shared state or call order here. Many enums mix ordinary members with
 * range markers (First/Last, Min/Max), counts and All/None sentinels, and several names share one
 * numeric value. Aliased names are the same value at runtime, so Enum.ToString or a debugger may
 * show either name, and a switch cannot have case labels for two aliases of one value. Casting an
 * int outside the named values still succeeds, so a range check against the markers is the only
 * guard.
 */
using System.Windows.Forms;
using QuareRo;
namespace Devices.CPLClientDotNet
{ 
    /// <summary>
    /// Real device kinds run 0 through 11 with kExternalDeviceNone at 0. kExternalDeviceAll, at 12,
    /// is one past the last kind, so a loop of i from 0 while i &lt; 12 visits every member except
    /// All.
    /// </summary>
    public enum eExternalDeviceType 
		{
		kExternalDeviceAll = 12,
		kExternalDeviceRemoteAuxCtrl = 11,
		kExternalDevicePBus2Protocol = 10,
		kExternalDeviceContributionTally = 9,
		kExternalDeviceSrcMachine = 8,
		kExternalDeviceRemoteAux = 7,
		kExternalDeviceVtr = 6,
		kExternalDeviceRouter = 5,
		kExternalDeviceMidi = 4,
		kExternalDevicePBus = 3,
		kExternalDeviceEditor = 2,
		kExternalDeviceDVE = 1,
		kExternalDeviceNone = 0,
		}

    /// <summary>
    /// kMaxFenceSize is 4, one past kFenceBox at 3, so it equals the count of sizes 0..3 rather
    /// than being a usable size.
    /// </summary>
    public enum eFenceSize 
		{
		kMaxFenceSize = 4,
		kFenceBox = 3,
		kFencePost = 2,
		kFenceRail = 1,
		kFenceField = 0,
		}

    public enum eFieldPresent 
		{
		kFieldPresent = 1,
		kFieldNotPresent = 0,
		}

    public enum eForcedScanType 
		{
		kFilmSF = 2,
		kLiveSF = 1,
		kNonSF = 0,
		}

    /// <summary>
    /// Modes run contiguously from kVideo_First (0) to kVideo_Last (20), which gives 21 modes. A
    /// value is a defined mode when 0 &lt;= v &lt;= 20, and kVideo_Undefined (-1) falls outside
    /// that range.
    /// </summary>
    public enum eFrameVideoMode 
		{
		kVideo_Last = 20,
		kVideo_First = 0,
		/// <summary>
		/// kVideo_Default is an alias for value 8, the same value as kVideo_1080i_29Hz, so
		/// comparing with either name gives the same result.
		/// </summary>
		kVideo_Default = 8,
		kVideo_1080p_60Hz_B = 20,
		kVideo_1080p_59Hz_B = 19,
		kVideo_1080p_50Hz_B = 18,
		kVideo_1080p_60Hz_A = 17,
		kVideo_1080p_59Hz_A = 16,
		kVideo_1080p_50Hz_A = 15,
		kVideo_1080sf_30Hz = 14,
		kVideo_1080sf_29Hz = 13,
		kVideo_1080sf_25Hz = 12,
		kVideo_1080sf_24Hz = 11,
		kVideo_1080sf_23Hz = 10,
		kVideo_1080i_30Hz = 9,
		kVideo_1080i_29Hz = 8,
		kVideo_1080i_25Hz = 7,
		kVideo_720p_60Hz = 6,
		kVideo_720p_59Hz = 5,
		kVideo_720p_50Hz = 4,
		kVideo_625i_25Hz_16x9 = 3,
		kVideo_625i_25Hz_4x3 = 2,
		kVideo_525i_29Hz_16x9 = 1,
		kVideo_525i_29Hz_4x3 = 0,
		kVideo_Undefined = -1,
		}

    /// <summary>
    /// The values can be combined numerically: kFrontSrc | kBackSrc is 1 | 2 = 3, which equals
    /// kBothSrc. The enum has no Flags attribute, however.
    /// </summary>
    public enum eFrontBackType 
		{
		kBothSrc = 3,
		kBackSrc = 2,
		kFrontSrc = 1,
		kNeitherSrc = 0,
		}

    /// <summary>
    /// kGPIOutN holds N minus one (kGPIOut1 = 0, kGPIOut40 = 39). The sentinels reuse those values:
    /// kGPIOutAll and kGPIOutAllLogical are 32, the same as kGPIOut33, and kGPIOutLastLogical and
    /// kGPIOutLastPhysicalMissouri are 31, the same as kGPIOut32. A raw 32 therefore reads the same
    /// as both "output 33" and "all".
    /// </summary>
    public enum eGPIOutType 
		{
		kGPIOutAll = 32,
		kGPIOutPhysicalNotAssigned = -1,
		kGPIOutLastPhysicalMissouri = 31,
		/// <summary>
		/// This marker is 39, the same value as kGPIOut40, so a physical range check of v &lt;= 39
		/// covers all forty outputs.
		/// </summary>
		kGPIOutLastPhysicalEnchilada = 39,
		kGPIOutAllLogical = 32,
		kGPIOutLastLogical = 31,
		kGPIOut40 = 39,
		kGPIOut39 = 38,
		kGPIOut38 = 37,
		kGPIOut37 = 36,
		kGPIOut36 = 35,
		kGPIOut35 = 34,
		kGPIOut34 = 33,
		kGPIOut33 = 32,
		kGPIOut32 = 31,
		kGPIOut31 = 30,
		kGPIOut30 = 29,
		kGPIOut29 = 28,
		kGPIOut28 = 27,
		kGPIOut27 = 26,
		kGPIOut26 = 25,
		kGPIOut25 = 24,
		kGPIOut24 = 23,
		kGPIOut23 = 22,
		kGPIOut22 = 21,
		kGPIOut21 = 20,
		kGPIOut20 = 19,
		kGPIOut19 = 18,
		kGPIOut18 = 17,
		kGPIOut17 = 16,
		kGPIOut16 = 15,
		kGPIOut15 = 14,
		kGPIOut14 = 13,
		kGPIOut13 = 12,
		kGPIOut12 = 11,
		kGPIOut11 = 10,
		kGPIOut10 = 9,
		kGPIOut9 = 8,
		kGPIOut8 = 7,
		kGPIOut7 = 6,
		kGPIOut6 = 5,
		kGPIOut5 = 4,
		kGPIOut4 = 3,
		kGPIOut3 = 2,
		kGPIOut2 = 1,
		kGPIOut1 = 0,
		/// <summary>
		/// kGPIOutNone is 0, the same value as kGPIOut1. Testing a value against None also matches
		/// the first output, and kGPIOutPhysicalNotAssigned (-1) is the only value distinct from
		/// every output.
		/// </summary>
		kGPIOutNone = 0,
		}

    /// <summary>
    /// Patterns occupy every value from 0 to 64 with no gaps and no count or None member, so a
    /// valid value is 0 &lt;= v &lt;= 64. The _16x9 variants sit together at 60..64.
    /// </summary>
    public enum eGeneralWipeSolids 
		{
		LowerLeftCorner_16x9 = 64,
		LowerRightCorner_16x9 = 63,
		UpperRightCorner_16x9 = 62,
		UpperLeftCorner_16x9 = 61,
		Rectangle_16x9 = 60,
		EightPointSkinnyStar = 59,
		CheckerBoard = 58,
		SplitHorizontalSnake = 57,
		SplitVerticalSnake = 56,
		SplitClockwise = 55,
		DiagonalSnake = 54,
		SplitCounterClockwise = 53,
		CascadeMatrixRight = 52,
		CascadeMatrixDown = 51,
		CascadeMatrixVerticalAlternate = 50,
		CascadeMatrixHorizontalAlternate = 49,
		CascadeMatrixDiagonalDown = 48,
		HorizontalSnake = 47,
		VerticalLines = 46,
		Texture = 45,
		EightPointStar = 44,
		SixPointStar = 43,
		SixPointSkinnyStar = 42,
		FourPointStar = 41,
		ThreePointStar = 40,
		LargeRandom = 39,
		SmallRandom = 38,
		RectangleWipe = 37,
		VerticalJigglySplit = 36,
		HorizontalJigglySplit = 35,
		Bowtie = 34,
		Diamond = 33,
		ArrowUp = 32,
		LowerLeftCorner = 31,
		HorizontalSplit = 30,
		CascadeMatrixDiagonalRight = 29,
		Heart = 28,
		FivePointStar = 27,
		HorizontalJiggly = 26,
		VerticalJiggly = 25,
		FourBox = 24,
		Box = 23,
		ArrowLeft = 22,
		LowerRightCorner = 21,
		VerticalSplit = 20,
		VerticalSnake = 19,
		Octagon = 18,
		X = 17,
		DoubleClock = 16,
		PentagonDown = 15,
		DiagonalUpperLeft = 14,
		CatEye = 13,
		ArrowRight = 12,
		UpperRightCorner = 11,
		Horizontal = 10,
		SpiralOutSnake = 9,
		Hexagon = 8,
		ArrowHeadUp = 7,
		Clock = 6,
		TriangleUp = 5,
		DiagonalLowerLeft = 4,
		Circle = 3,
		ArrowDown = 2,
		UpperLeftCorner = 1,
		Vertical = 0,
		}

    /// <summary>
    /// Actions run 0..8 with kGpiInActionNone at 0, so a default-initialized field reads as None.
    /// </summary>
    public enum eGpiInAction 
		{
		kGpiInActionEffectRun = 8,
		kGpiInActionRecallRMEM = 7,
		kGpiInActionRecallMacro = 6,
		kGpiInActionRecallMenu = 5,
		kGpiInActionMachineControl = 4,
		kGpiInActionTriggerTrans = 3,
		kGpiInActionRecallEMEM = 2,
		kGpiInActionSelectSource = 1,
		kGpiInActionNone = 0,
		}

    /// <summary>
    /// kGpiOutputDeviceTypeNone and kGpiOutputLogical are both 0 and cannot be told apart.
    /// kGpiOutputDeviceTypeAll (7) is one past the last type.
    /// </summary>
    public enum eGpiOutputDeviceType 
		{
		kGpiOutputDeviceTypeAll = 7,
		kGpiOutputPhysicalManager = 6,
		kGpiOutputPrefs = 5,
		kGpiOutputPhysical = 4,
		kGpiOutputAcquisitionMap = 3,
		kGpiOutputManager = 2,
		kGpiOutputLogicalOutputs = 1,
		kGpiOutputLogical = 0,
		kGpiOutputDeviceTypeNone = 0,
		}

    public enum eImageManager 
		{
		kCacheManager = 0,
		}

    /// <summary>
    /// Channels are 1-based (1..3) and All is 4, one past Last. No member is 0, so
    /// default(eImageStoreChannelType) holds an unnamed value.
    /// </summary>
    public enum eImageStoreChannelType 
		{
		kImageStoreChannelFirst = 1,
		kImageStoreChannelAll = 4,
		kImageStoreChannelLast = 3,
		kImageStoreChannel3 = 3,
		kImageStoreChannel2 = 2,
		kImageStoreChannel1 = 1,
		}

    /// <summary>
    /// Inputs are 1-based, so kImageStoreNumInputs (3) equals kImageStoreInputLastID. Iterate from
    /// FirstID while i &lt;= LastID. kImageStoreInputNone is 11 rather than 0, so a
    /// zero-initialized value is neither None nor a real input.
    /// </summary>
    public enum eImageStoreInputType 
		{
		kImageStoreNumInputs = 3,
		kImageStoreInputFirstID = 1,
		kImageStoreInputNone = 11,
		kImageStoreInputLastID = 3,
		kImageStoreInput3 = 3,
		kImageStoreInput2 = 2,
		kImageStoreInput1 = 1,
		}

    /// <summary>
    /// Outputs come in A/B pairs per number: nA = 2n - 1 and nB = 2n, so output 2A is 3 and output
    /// 3B is 6. NumOutputs and LastID both equal 6, None is 0 and All is 7.
    /// </summary>
    public enum eImageStoreOutputType 
		{
		kImageStoreNumOutputs = 6,
		kImageStoreOutputFirstID = 1,
		kImageStoreOutputAll = 7,
		kImageStoreOutputLastID = 6,
		kImageStoreOutput3B = 6,
		kImageStoreOutput3A = 5,
		kImageStoreOutput2B = 4,
		kImageStoreOutput2A = 3,
		kImageStoreOutput1B = 2,
		kImageStoreOutput1A = 1,
		kImageStoreOutputNone = 0,
		}

    public enum eImageStoreType 
		{
		kImageStoreChanMap = 2,
		kImageStorePhysical = 1,
		kImageStoreLogical = 0,
		}

    public enum eInterpolationMode 
		{
		kField = 2,
		kFrame = 1,
		kAdaptive = 0,
		}

    /// <summary>
    /// kICLLimitMin (379) and kICLLimitMax (2230) equal the smallest and largest per-format
    /// entries. kICLLimitDefault has the minimum's value, and several format members share 379, so
    /// ToString of 379 may print any of those names.
    /// </summary>
    public enum eIsClipLengthLimits 
		{
		kICLLimitDefault = 379,
		kICLLimitMax = 2230,
		kICLLimitMin = 379,
		kICLLimitSD625i = 1884,
		kICLLimitSD525i = 2230,
		kICLLimit720p = 842,
		kICLLimit1080i = 379,
		kICLLimit1080p = 379,
		}

    /// <summary>
    /// kChnTypeMax is an inclusive maximum that aliases kChnTypeSupSloMoRecorder (5), not a count.
    /// A valid type is v &lt;= 5.
    /// </summary>
    public enum eK2SummitChannelType 
		{
		kChnTypeMax = 5,
		kChnTypeSupSloMoRecorder = 5,
		kChnTypeMultiCamRecorder = 4,
		kChnType3DVidKeyPlayer = 3,
		kChnType3DVidKeyRecorder = 2,
		kChnTypePlayerRecorder = 1,
		kChnTypeUnknown = 0,
		}

    /// <summary>
    /// kKBModeLast aliases kKBModeRestore (2), so a range check is v &lt;= kKBModeLast.
    /// </summary>
    public enum eKacheBackMode 
		{
		kKBModeLast = 2,
		kKBModeRestore = 2,
		kKBModeArchive = 1,
		kKBModeOff = 0,
		}

    public enum eKeyBorderlineKeyBorder 
		{
		kBorderlineKeyBorderOutline = 4,
		kBorderlineKeyBorderExtrude = 3,
		kBorderlineKeyBorderShadow = 2,
		kBorderlineKeyBorderBorderline = 1,
		kBorderlineKeyBorderNormal = 0,
		}

    /// <summary>
    /// Chains are 1..15 with None at 0. kKeyChainMax (15) is inclusive and kKeyChainAll (16) is one
    /// past it.
    /// </summary>
    public enum eKeyChainID 
		{
		kKeyChainAll = 16,
		kKeyChainMax = 15,
		kKeyChain15 = 15,
		kKeyChain14 = 14,
		kKeyChain13 = 13,
		kKeyChain12 = 12,
		kKeyChain11 = 11,
		kKeyChain10 = 10,
		kKeyChain9 = 9,
		kKeyChain8 = 8,
		kKeyChain7 = 7,
		kKeyChain6 = 6,
		kKeyChain5 = 5,
		kKeyChain4 = 4,
		kKeyChain3 = 3,
		kKeyChain2 = 2,
		kKeyChain1 = 1,
		kKeyChainNone = 0,
		}

    /// <summary>
    /// Each key has its own bit, and kDropKeyAll is 63 = 1+2+4+8+16+32. Keys are combined with |:
    /// key2 and key5 give 2 | 16 = 18, which has no named member, so without a Flags attribute
    /// ToString prints "18".
    /// </summary>
    public enum eKeyToDrop 
		{
		kDropKeyAll = 63,
		kDropKey6 = 32,
		kDropKey5 = 16,
		kDropKey4 = 8,
		kDropKey3 = 4,
		kDropKey2 = 2,
		kDropKey1 = 1,
		kDropKeyNone = 0,
		}

    public enum eKeyerFrgdBkgdMode 
		{
		kKeyerBkgdOnly = 2,
		kKeyerFrgdOnly = 1,
		kKeyerFrgdNormal = 0,
		}

    /// <summary>
    /// kMaxKeyerAvatar (3) is an inclusive maximum that aliases kNoESKeyer, and kKeyerIncarnations
    /// (4) is the count of 0..3. kNoKeyerIncarnate (-1) lies outside both.
    /// </summary>
    public enum eKeyerIncarnation 
		{
		kMaxKeyerAvatar = 3,
		kKeyerIncarnations = 4,
		kNoESKeyer = 3,
		kEDPMChannel = 2,
		kSimpleKeyer = 1,
		kFullKeyer = 0,
		kNoKeyerIncarnate = -1,
		}

    public enum eKeyerMode 
		{
		kKeyerModePstPttn = 4,
		kKeyerModeChromaKey = 3,
		kKeyerModeLumKey = 2,
		kKeyerModeLinKey = 1,
		kKeyerModeFixedLinKey = 0,
		}

    /// <summary>
    /// Sources run 1..6 with None at 0. Max (6) is inclusive and All (7) is one past it.
    /// eMaskGenSource and eMatteGenWashSource below use the same layout and the same numbers.
    /// </summary>
    public enum eKeyerPstPttnSource 
		{
		kKeyerPstPttnMax = 6,
		kKeyerPstPttnAll = 7,
		kKeyerPstPttnUtility2Source = 6,
		kKeyerPstPttnUtility1Source = 5,
		kKeyerPstPttnBoxSource = 4,
		kKeyerPstPttnKeyerWipeSource = 3,
		kKeyerPstPttnSecondaryWipeSource = 2,
		kKeyerPstPttnPrimaryWipeSource = 1,
		kKeyerPstPttnNone = 0,
		}

    public enum eKeyerShapingControl 
		{
		kKeyerShapingForceOn = 2,
		kKeyerShapingOff = 1,
		kKeyerShapingAuto = 0,
		}

    public enum eKeyerShapingMode 
		{
		kKeyerShapingModeAuto = 2,
		kKeyerShapingModeOn = 1,
		kKeyerShapingModeOff = 0,
		}

    public enum eKeyerWashGen 
		{
		kWashGenAll = 2,
		kPstPttnBlineWashGen = 1,
		kFillWashGen = 0,
		}

    public enum eKeyerWipeGen 
		{
		kKeyerWipeGenAll = 1,
		kKeyerWipeGen1 = 0,
		}

    public enum eKfActiveCursor 
		{
		kTimelineTime = 0,
		kTimelineEdit = 1,
		}

    /// <summary>
    /// The positions are ordered from 0 to 7, so relational comparisons such as v &lt; kAtFirstKf
    /// follow member order.
    /// </summary>
    public enum eKfCursorPosition 
		{
		kAfterLastKf = 7,
		kAtLastKf = 6,
		kOnOnlyKf = 5,
		kOnKf = 4,
		kInBetweenKf = 3,
		kAtFirstKf = 2,
		kBeforeFirstKf = 1,
		kNoKf = 0,
		}

    public enum eKfPathType 
		{
		kPathTypeNone = 4,
		kPathTypeCurve = 3,
		kPathTypeSLinear = 2,
		kPathTypeLinear = 1,
		kPathTypeAuto = 0,
		}

    public enum eKfPauseState 
		{
		kKfPauseAll = 2,
		kKfPauseSome = 1,
		kKfPauseNone = 0,
		}

    /// <summary>
    /// kLatchModeMin and kLatchModeDefault alias kManualLatch (0), and kLatchModeMax aliases
    /// kAutoLatch (1).
    /// </summary>
    public enum eLatchMode 
		{
		kLatchModeMax = 1,
		kLatchModeMin = 0,
		kLatchModeDefault = 0,
		kAutoLatch = 1,
		kManualLatch = 0,
		}

    /// <summary>
    /// Numerically kLinkableBusControlling | kLinkableBusLinked is 1 | 2 = 3, which equals
    /// kLinkableBusBoth. Min and Max alias the two ends, 0 and 3.
    /// </summary>
    public enum eLinkableBusState 
		{
		kLinkableBusStateMax = 3,
		kLinkableBusStateMin = 0,
		kLinkableBusBoth = 3,
		kLinkableBusLinked = 2,
		kLinkableBusControlling = 1,
		kLinkableBusNeutral = 0,
		}

    public enum eLoadCueStatus 
		{
		kClipCued = 4,
		kClipCueing = 3,
		kClipLoadedNotCued = 2,
		kClipLoading = 1,
		kClipNotLoaded = 0,
		}

    public enum eLoadedClipPosition 
		{
		kAfterDisplayedClip = 3,
		kAtDisplayedClip = 2,
		kBeforeDisplayedClip = 1,
		kNoClipLoaded = 0,
		}

    /// <summary>
    /// The IDs fall in separate bands. 0..4 holds ME1, ME2, ME3, Pgm at 3 and ME4 at 4, with
    /// kLogicalMEAll (5) one past it. kLogicalEDPM1 at 10 is both first and last of its band, and
    /// VPE k is 10 + k, so VPE3 is 13. Values 5..9 other than 5 have no names, while IdAll is 16,
    /// Acquisition is 255 and None is -1.
    /// </summary>
    public enum eLogicalMEId 
		{
		kLogicalVPECount = 5,
		kLogicalVPELast = 15,
		kLogicalVPEFirst = 11,
		/// <summary>
		/// kLogicalMEeDPMCount is 5, the same as kLogicalVPECount and kLogicalMEAll, although the
		/// EDPM band defines only one member.
		/// </summary>
		kLogicalMEeDPMCount = 5,
		kLogicalEDPMLast = 10,
		kLogicalEDPMFirst = 10,
		kLogicalMEAll = 5,
		kLogicalMELast = 4,
		kLogicalMEFirst = 0,
		kLogicalMEIdAcquisition = 255,
		kLogicalMEIdAll = 16,
		kLogicalVPE5 = 15,
		kLogicalVPE4 = 14,
		kLogicalVPE3 = 13,
		kLogicalVPE2 = 12,
		kLogicalVPE1 = 11,
		kLogicalEDPM1 = 10,
		kLogicalME4 = 4,
		kLogicalPgm = 3,
		kLogicalME3 = 2,
		kLogicalME2 = 1,
		kLogicalME1 = 0,
		kLogicalMENone = -1,
		}

    /// <summary>
    /// Key buses K1..K6 take 1..6, A..D take 7..10, U1/U2 take 11/12 and All is 13, one past the
    /// last bus.
    /// </summary>
    public enum eMEBusIDType 
		{
		kMEBusAll = 13,
		kMEBusU2 = 12,
		kMEBusU1 = 11,
		kMEBusD = 10,
		kMEBusC = 9,
		kMEBusB = 8,
		kMEBusA = 7,
		kMEBusK6 = 6,
		kMEBusK5 = 5,
		kMEBusK4 = 4,
		kMEBusK3 = 3,
		kMEBusK2 = 2,
		kMEBusK1 = 1,
		kMEBusNone = 0,
		}

    public enum eMEKeyActivityType 
		{
		kMEKeyActTypeInactive = 2,
		kMEKeyActTypeActive = 1,
		kMEKeyActTypeOff = 0,
		}

    public enum eMELeverArmSyncType 
		{
		kMELeverArmOutOfSyncOffLimitAfter = 3,
		kMELeverArmOutOfSyncOffLimitBefore = 2,
		kMELeverArmOutOfSyncOnLimit = 1,
		kMELeverArmInSync = 0,
		}

    public enum eMEModeType 
		{
		kMEModeUndefined = 5,
		kMEModeSplitLayered = 4,
		kMEModeSplit = 3,
		kMEModeMixMinus = 2,
		kMEModeProgCleanfeed = 1,
		kMEModeNormal = 0,
		}

    /// <summary>
    /// Program outputs A..D are 0..3 and previews PvwA..PvwD are 4..7, so Pvw X = X + 4.
    /// kMEPGMOutputDSKCleanFeed (1) shares a value with kMEOutputB, and kMEOutputAll and
    /// kMEPGMOutputLastItem (4) share one with kMEOutputPvwA.
    /// </summary>
    public enum eMEPGMOutputType 
		{
		kMEPGMOutputDSKCleanFeed = 1,
		kMEOutputAll = 4,
		kMEPGMOutputLastItem = 4,
		kMEOutputPvw2 = 8,
		kMEOutputPvwD = 7,
		kMEOutputPvwC = 6,
		kMEOutputPvwB = 5,
		kMEOutputPvwA = 4,
		kMEOutputD = 3,
		kMEOutputC = 2,
		kMEOutputB = 1,
		kMEOutputA = 0,
		}

    /// <summary>
    /// kMEPartitionCnt and kMEPartitionAll are both 2, the count of Pri and Sec, and
    /// kMEPartitionNone is 3. A zero-initialized value therefore reads as Pri.
    /// </summary>
    public enum eMEPartitionType 
		{
		kMEPartitionNone = 3,
		kMEPartitionCnt = 2,
		kMEPartitionAll = 2,
		kMEPartitionSec = 1,
		kMEPartitionPri = 0,
		}

    public enum eMETransTallyType 
		{
		kMETransTallyOn = 2,
		kMETransTallyInBlack = 1,
		kMETransTallyOff = 0,
		}

    /// <summary>
    /// There are two bands. 0..10 runs from Mix to User6, with UserN = N + 4 (User3 is 7) and slots
    /// 3 and 4 named NotInUse. The second band is 100..103, where First and Last alias
    /// FadeThruMatte and DPM. Values 11..99 have no names.
    /// </summary>
    public enum eMETransitionType 
		{
		kMEUserTransLast = 103,
		kMEUserTransDPM = 103,
		kMEUserTransNAM = 102,
		kMEUserTransFAM = 101,
		kMEUserTransFirst = 100,
		kMEUserTransFadeThruMatte = 100,
		kMETransTypeLast = 10,
		kMETransTypeUser6 = 10,
		kMETransTypeUser5 = 9,
		kMETransTypeUser4 = 8,
		kMETransTypeUser3 = 7,
		kMETransTypeUser2 = 6,
		kMETransTypeUser1 = 5,
		kMETransTypeNotInUse2 = 4,
		kMETransTypeNotInUse1 = 3,
		kMETransTypeSecWipe = 2,
		kMETransTypePriWipe = 1,
		kMETransTypeFirst = 0,
		kMETransTypeMix = 0,
		}

    /// <summary>
    /// kMaxMEavatar (4) is an inclusive maximum that aliases kVPErole, and kMEincarnations (5) is
    /// the count of 0..4. kNoIncarnation is -1.
    /// </summary>
    public enum eMEincarnation 
		{
		kMaxMEavatar = 4,
		kMEincarnations = 5,
		kVPErole = 4,
		kME90HW = 3,
		kEDPM = 2,
		kHalfME = 1,
		kFullME = 0,
		kNoIncarnation = -1,
		}

    /// <summary>
    /// Min (0) and Max (6) are inclusive bounds aliasing None and CharGen. kMachineControlDefault
    /// aliases kMachineControlProfile at 2.
    /// </summary>
    public enum eMachineControl 
		{
		kMachineControlDefault = 2,
		kMachineControlMax = 6,
		kMachineControlMin = 0,
		kMachineControlCharGen = 6,
		kMachineControlImageStoreOutput = 5,
		kMachineControlImageStoreInput = 4,
		kMachineControlDDR = 3,
		kMachineControlProfile = 2,
		kMachineControlVTR = 1,
		kMachineControlNone = 0,
		}

    public enum eMachineControlMapperObjectType 
		{
		kMachineControlMapper = 0,
		}

    public enum eMachineControlObjectType 
		{
		kMachineControl = 4,
		kMachineAcquisition = 3,
		kMachineManager = 2,
		kLogicalMachineSuiteMgr = 1,
		kSystemMachineControlPanelMgr = 0,
		}

    /// <summary>
    /// kDeviceTypeUnknown lies far outside 0..5, so default(eMachineDeviceType) is 0, which is
    /// kProfile, not Unknown.
    /// </summary>
    public enum eMachineDeviceType 
		{
		kDeviceTypeUnknown = 65535,
		kK2Summit = 5,
		kK2HD = 4,
		kK2SD = 3,
		kMSeriesAnalog = 2,
		kMSeries = 1,
		kProfile = 0,
		}

    /// <summary>
    /// kNumMacroAttachmentTypes (3) counts Pre, Repl and Post at 0..2, and None is -1.
    /// </summary>
    public enum eMacroAttachmentType 
		{
		kNumMacroAttachmentTypes = 3,
		kMacroAttachmentPost = 2,
		kMacroAttachmentRepl = 1,
		kMacroAttachmentPre = 0,
		kMacroAttachmentNone = -1,
		}

    public enum eMacroMgr 
		{
		kMacroMgr = 0,
		}

    public enum eMacroStatus 
		{
		kMacroStopPlay = 6,
		kMacroStopSave = 5,
		kMacroSave = 4,
		kMacroLoad = 3,
		kMacroRecord = 2,
		kMacroPlay = 1,
		kMacroStop = 0,
		}

    public enum eMarkStatus 
		{
		kMarked = 2,
		kMarkDefined = 1,
		kNoMarkDefined = 0,
		}

    public enum eMaskGenSource 
		{
		kMaskGenSourceMax = 6,
		kMaskGenSourceAll = 7,
		kMaskGenSourceUtility2 = 6,
		kMaskGenSourceUtility1 = 5,
		kMaskGenSourceKeyerBox = 4,
		kMaskGenSourceKeyerWipe = 3,
		kMaskGenSourceSecondaryWipe = 2,
		kMaskGenSourcePrimaryWipe = 1,
		kMaskGenSourceNone = 0,
		}

    /// <summary>
    /// kMatchDefN holds N minus one, so kMatchDef16 is 15. Count and All are both 16, one past the
    /// last definition.
    /// </summary>
    public enum eMatchDef 
		{
		kMatchDefCount = 16,
		kMatchDefAll = 16,
		kMatchDef16 = 15,
		kMatchDef15 = 14,
		kMatchDef14 = 13,
		kMatchDef13 = 12,
		kMatchDef12 = 11,
		kMatchDef11 = 10,
		kMatchDef10 = 9,
		kMatchDef9 = 8,
		kMatchDef8 = 7,
		kMatchDef7 = 6,
		kMatchDef6 = 5,
		kMatchDef5 = 4,
		kMatchDef4 = 3,
		kMatchDef3 = 2,
		kMatchDef2 = 1,
		kMatchDef1 = 0,
		}

    /// <summary>
    /// kMatchDefAspectDefault is the same value as kMatchDefAspect1to1 (2).
    /// </summary>
    public enum eMatchDefAspectRatio 
		{
		kMatchDefAspectDefault = 2,
		kMatchDefAspect1to1 = 2,
		kMatchDefAspect4x3to16x9 = 1,
		kMatchDefAspect16x9to4x3 = 0,
		}

    public enum eMatchDefEmem 
		{
		kMatchDefEmem = 0,
		}

    /// <summary>
    /// Same 0-based layout as eMatchDef: kMatchDefSourceN is N minus one and All is 16.
    /// </summary>
    public enum eMatchDefSource 
		{
		kMatchDefSourceAll = 16,
		kMatchDefSource16 = 15,
		kMatchDefSource15 = 14,
		kMatchDefSource14 = 13,
		kMatchDefSource13 = 12,
		kMatchDefSource12 = 11,
		kMatchDefSource11 = 10,
		kMatchDefSource10 = 9,
		kMatchDefSource9 = 8,
		kMatchDefSource8 = 7,
		kMatchDefSource7 = 6,
		kMatchDefSource6 = 5,
		kMatchDefSource5 = 4,
		kMatchDefSource4 = 3,
		kMatchDefSource3 = 2,
		kMatchDefSource2 = 1,
		kMatchDefSource1 = 0,
		}

    public enum eMatteGenWashSource 
		{
		kMatteGenWashSourceMax = 6,
		kMatteGenWashSourceAll = 7,
		kMatteGenWashSourceUtility2 = 6,
		kMatteGenWashSourceUtility1 = 5,
		kMatteGenWashSourceKeyerBox = 4,
		kMatteGenWashSourceKeyerWipe = 3,
		kMatteGenWashSourceSecondaryWipe = 2,
		kMatteGenWashSourcePrimaryWipe = 1,
		kMatteGenWashSourceNone = 0,
		}

    /// <summary>
    /// kMatteLimitAll is 3 and kMatteLimitNone is 4, so a zero-initialized value reads as
    /// kMatteLimitDecodable, not None.
    /// </summary>
    public enum eMatteLimiterType 
		{
		kMatteLimitNone = 4,
		kMatteLimitAll = 3,
		kMatteLimitRGB = 2,
		kMatteLimitTransmittable = 1,
		kMatteLimitDecodable = 0,
		}

    public enum eMatteSourceFillType 
		{
		kUtility2SourceFill = 2,
		kUtility1SourceFill = 1,
		kMatteSourceFill = 0,
		}

    /// <summary>
    /// First and Default alias kMePvwModeLookAhead (0), and Last aliases kMePvwModeAllKeys (3).
    /// </summary>
    public enum eMePvwMode 
		{
		kMePvwModeLast = 3,
		kMePvwModeFirst = 0,
		kMePvwModeDefault = 0,
		kMePvwModeAllKeys = 3,
		kMePvwModeAuto = 2,
		kMePvwModeProgram = 1,
		kMePvwModeLookAhead = 0,
		}

    /// <summary>
    /// Levels run 1..7 with no member at 0, so a default-initialized value holds an unnamed level.
    /// </summary>
    public enum eMeStatusDisplayIntensity 
		{
		kMeStatusDisplayIntensityLevel7 = 7,
		kMeStatusDisplayIntensityLevel6 = 6,
		kMeStatusDisplayIntensityLevel5 = 5,
		kMeStatusDisplayIntensityLevel4 = 4,
		kMeStatusDisplayIntensityLevel3 = 3,
		kMeStatusDisplayIntensityLevel2 = 2,
		kMeStatusDisplayIntensityLevel1 = 1,
		}

    /// <summary>
    /// Modes run 0..5. Last (5) is inclusive and All (6) is one past it.
    /// </summary>
    public enum eMeViewerMode 
		{
		kMeViewerModeLast = 5,
		kMeViewerModeFirst = 0,
		kMeViewerModeAll = 6,
		kMeViewerModePriPvwPgmK14 = 5,
		kMeViewerModePgmPvwKeys14 = 4,
		kMeViewerModePriSecKeys12 = 3,
		kMeViewerModePvwPgrms4 = 2,
		kMeViewerModePrograms4 = 1,
		kMeViewerModePreviews4 = 0,
		}

    public enum eModulationType 
		{
		/// <summary>
		/// The leading capital K is part of the name and must be written that way. Its value 3
		/// equals kModulationHorz | kModulationVert numerically.
		/// </summary>
		KModulationBoth = 3,
		kModulationHorz = 2,
		kModulationVert = 1,
		kModulationOff = 0,
		}

    public enum eModulationWaveform 
		{
		kWaveformAll = 4,
		kWaveformSine = 3,
		kWaveformSquare = 2,
		kWaveformTriangle = 1,
		kWaveformSawtooth = 0,
		}

    /// <summary>
    /// kMuViewerModeN is N minus one. Last (5) is inclusive and All (6) is one past it.
    /// </summary>
    public enum eMultiViewerMode 
		{
		kMuViewerModeLast = 5,
		kMuViewerModeFirst = 0,
		kMuViewerModeAll = 6,
		kMuViewerMode6 = 5,
		kMuViewerMode5 = 4,
		kMuViewerMode4 = 3,
		kMuViewerMode3 = 2,
		kMuViewerMode2 = 1,
		kMuViewerMode1 = 0,
		}

    /// <summary>
    /// First and Last alias the end members, Source (0) and AuxBusPair (3).
    /// </summary>
    public enum eOutputOrigin 
		{
		kOutputLastOriginState = 3,
		kOutputFirstOriginState = 0,
		kOutputAuxBusPair = 3,
		kOutputSwitchedPreview = 2,
		kOutputAuxBus = 1,
		kOutputSource = 0,
		}

    public enum eOutputShapingMethod 
		{
		/// <summary>
		/// First and Last alias AlwaysShaped (0) and AutoShaping (2).
		/// </summary>
		kOutputLastShapingState = 2,
		kOutputFirstShapingState = 0,
		kOutputAutoShaping = 2,
		kOutputAlwaysUnshaped = 1,
		kOutputAlwaysShaped = 0,
		}

    public enum eOutputState 
		{
		kMarried = 4,
		kPaired = 3,
		kArchiving = 2,
		kMonitoring = 1,
		kDisplaying = 0,
		}

    public enum eOutsideBorderMode 
		{
		kOutSideBorderRounded = 2,
		kOutSideBorderSquared = 1,
		kOutSideBorderOff = 0,
		}

    /// <summary>
    /// Only the first of 24 configs (0..23) is named. Any other is obtained by casting: config N is
    /// (ePBus2DeviceConfigNumberType)(N - 1), and All (24) is one past Max.
    /// </summary>
    public enum ePBus2DeviceConfigNumberType 
		{
		kPBus2DeviceConfigNumberAll = 24,
		kPBus2DeviceConfigMax = 23,
		kPBus2DeviceConfigMin = 0,
		kPBus2DeviceConfigNumber1 = 0,
		}

    /// <summary>
    /// Same 0..23 layout. Profile N is N minus one, Last is 23 and All is 24.
    /// </summary>
    public enum ePBus2DeviceProfileNumberType 
		{
		kPBus2DeviceProfileNumberAll = 24,
		kPBus2DeviceProfileNumberLast = 23,
		kPBus2DeviceProfileNumber1 = 0,
		}

    /// <summary>
    /// Devices are 0..23, reached by casting N minus one, and All is 24. kPBus2NumberNone (-1) is
    /// outside the range.
    /// </summary>
    public enum ePBus2NumberType 
		{
		kPBus2All = 24,
		kPBus2NumberMax = 23,
		kPBus2NumberMin = 0,
		kPBus2Number1 = 0,
		kPBus2NumberNone = -1,
		}

    /// <summary>
    /// Port parameter sets follow the same 0..23 indexing, with All at 24.
    /// </summary>
    public enum ePBus2PortParams 
		{
		kPBus2PortParamsAll = 24,
		kPBus2PortParamsMax = 23,
		kPBus2PortParamsMin = 0,
		kPBus2PortParams1 = 0,
		}

    /// <summary>
    /// kPBus2TriggersPerDevice (16) is the count and Max (15) is inclusive. kPBus2TriggerN is N
    /// minus one.
    /// </summary>
    public enum ePBus2Trigger 
		{
		kPBus2TriggersPerDevice = 16,
		kPBus2TriggerMax = 15,
		kPBus2TriggerMin = 0,
		kPBus2Trigger16 = 15,
		kPBus2Trigger15 = 14,
		kPBus2Trigger14 = 13,
		kPBus2Trigger13 = 12,
		kPBus2Trigger12 = 11,
		kPBus2Trigger11 = 10,
		kPBus2Trigger10 = 9,
		kPBus2Trigger9 = 8,
		kPBus2Trigger8 = 7,
		kPBus2Trigger7 = 6,
		kPBus2Trigger6 = 5,
		kPBus2Trigger5 = 4,
		kPBus2Trigger4 = 3,
		kPBus2Trigger3 = 2,
		kPBus2Trigger2 = 1,
		kPBus2Trigger1 = 0,
		}

    public enum ePBus2Type 
		{
		kPBus2PhysicalProtocol = 1,
		kPBus2Logical = 0,
		}

    /// <summary>
    /// kAuxBusN holds N minus one across 46 buses (0..45), and kAuxDelegationNone is -1. No All or
    /// count member exists, so 45 is the inclusive upper bound.
    /// </summary>
    public enum ePanelAuxDelegation 
		{
		kAuxBus46 = 45,
		kAuxBus45 = 44,
		kAuxBus44 = 43,
		kAuxBus43 = 42,
		kAuxBus42 = 41,
		kAuxBus41 = 40,
		kAuxBus40 = 39,
		kAuxBus39 = 38,
		kAuxBus38 = 37,
		kAuxBus37 = 36,
		kAuxBus36 = 35,
		kAuxBus35 = 34,
		kAuxBus34 = 33,
		kAuxBus33 = 32,
		kAuxBus32 = 31,
		kAuxBus31 = 30,
		kAuxBus30 = 29,
		kAuxBus29 = 28,
		kAuxBus28 = 27,
		kAuxBus27 = 26,
		kAuxBus26 = 25,
		kAuxBus25 = 24,
		kAuxBus24 = 23,
		kAuxBus23 = 22,
		kAuxBus22 = 21,
		kAuxBus21 = 20,
		kAuxBus20 = 19,
		kAuxBus19 = 18,
		kAuxBus18 = 17,
		kAuxBus17 = 16,
		kAuxBus16 = 15,
		kAuxBus15 = 14,
		kAuxBus14 = 13,
		kAuxBus13 = 12,
		kAuxBus12 = 11,
		kAuxBus11 = 10,
		kAuxBus10 = 9,
		kAuxBus9 = 8,
		kAuxBus8 = 7,
		kAuxBus7 = 6,
		kAuxBus6 = 5,
		kAuxBus5 = 4,
		kAuxBus4 = 3,
		kAuxBus3 = 2,
		kAuxBus2 = 1,
		kAuxBus1 = 0,
		kAuxDelegationNone = -1,
		}

    /// <summary>
    /// Every member is negative, from -4 to -1. Hi and Low alias the two ends (Delegate and
    /// FourthShift), and value 0 has no name here.
    /// </summary>
    public enum ePanelFunctionalButtons 
		{
		kPanelFunctionButtonHi = -1,
		kPanelFunctionButtonLow = -4,
		kFourthShift = -4,
		kThirdShift = -3,
		kSecondShift = -2,
		kDelegate = -1,
		}

    /// <summary>
    /// PanelGlobalButtonCount (17) equals Last plus one. Button indexes are 0..16.
    /// </summary>
    public enum ePanelGlobalButtons 
		{
		PanelGlobalButtonCount = 17,
		PanelGlobalButtonLast = 16,
		PanelGlobalButtonFirst = 0,
		kPvwPri = 16,
		kEdpmDel = 15,
		kClipStoreDel = 14,
		kImageStoreDel = 13,
		kRouterDel = 12,
		kRouter = 11,
		kMacro = 10,
		kKeypad = 9,
		kEMEM = 8,
		kAuxDel = 7,
		kAux = 6,
		kKey6 = 5,
		kKey5 = 4,
		kKey4 = 3,
		kKey3 = 2,
		kKey2 = 1,
		kKey1 = 0,
		}

    /// <summary>
    /// kNthShiftLevel holds N minus one. Last is 3 and All is 4, one past it.
    /// </summary>
    public enum ePanelShiftLevels 
		{
		kShiftLevelAll = 4,
		kShiftLevelLast = 3,
		kShiftLevelFirst = 0,
		k4thShiftLevel = 3,
		k3rdShiftLevel = 2,
		k2ndShiftLevel = 1,
		k1stShiftLevel = 0,
		}

    /// <summary>
    /// PanelStripeMEBusCount (6) equals Last (5) plus one, covering PgmA..PgmD at 0..3 and
    /// Util1/Util2 at 4/5.
    /// </summary>
    public enum ePanelStripeMEBusses 
		{
		PanelStripeMEBusCount = 6,
		PanelStripeMEBusLast = 5,
		PanelStripeMEBusFirst = 0,
		kUtil2 = 5,
		kUtil1 = 4,
		kPgmD = 3,
		kPgmC = 2,
		kPgmB = 1,
		kPgmA = 0,
		}

    /// <summary>
    /// The only member is 0, which is also default(ePathGroupBkgdGen), so an uninitialized field
    /// already holds it.
    /// </summary>
    public enum ePathGroupBkgdGen 
		{
		kPathGroupBkgdGenWipeRotation = 0,
		}

    /// <summary>
    /// As with ePathGroupBkgdGen, the sole member is 0 and equals the type's default value.
    /// </summary>
    public enum ePathGroupBkgdGenMatte 
		{
		kPathGroupBkgdGenMatteWashSize = 0,
		}

}
