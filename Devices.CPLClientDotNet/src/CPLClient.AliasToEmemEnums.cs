/*
 * Declares the numeric enumerations of this client: identifiers for buses, levels, sublevels,
 * devices, channels, portals and command results, plus transport mode bit flags. Most members take
 * implicit values in declaration order, and alias members such as First, Last, Min, Max, Default,
 * All and Count reuse or extend those numbers so callers can loop over a span or range-check a
 * value. Some All or Count members sit one past the last real value, while others alias the last
 * value itself. Explicit numbers leave gaps or deliberately repeat earlier values. Inserting or
 * reordering a member shifts every later implicit value and any alias defined from it. No enum
 * carries the Flags attribute.
 */
using System;

namespace Devices.CPLClientDotNet
{
    /// <summary>
    /// None is 0, Min and FirstDefinable are both 1, and Max is fixed at 250, so definable aliases
    /// span 1 through 250 even though none of those numbers between has a name; range checks must
    /// use Min and Max rather than Enum.IsDefined.
    /// </summary>
    public enum eAliasID
    {
        kAliasNone,
        kAliasMin,
        kAliasFirstDefinable = kAliasMin,
        kAliasMax = 250
    }

    /// <summary>
    /// Allocations take 0 to 6 in declared order, and kAppAllocationLimit lands on 7, one past the
    /// last allocation, so it serves as a count and exclusive loop bound that moves with any
    /// insertion.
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
        kAppAllocationLimit
    }

    /// <summary>
    /// kAspectConversionAll is 5 while kAspectConversionMax aliases Stretch at 4, so a check
    /// against Max rejects All; All lies outside the None..Stretch span.
    /// </summary>
    public enum eAspectConversionType
    {
        kAspectConversionNone,
        kAspectConversionBar,
        kAspectConversionCrop,
        kAspectConversionHalfBar,
        kAspectConversionStretch,
        kAspectConversionAll,
        kAspectConversionMax = kAspectConversionStretch
    }

    /// <summary>
    /// Like the other one-member enums here, its only name has the value 0, which is also what
    /// default gives for the type.
    /// </summary>
    public enum eAuxBusClipStoreSelect
    {
        kAuxBusClipStoreChannelSelect
    }

    /// <summary>
    /// Upper is 0 and Lower is 1, and First, Last and Default alias them. All is set to 2, one past
    /// Last, so a First..Last loop visits both sections without touching All.
    /// </summary>
    public enum eAuxBusDelegSection
    {
        kUpperDelegation,
        kLowerDelegation,
        kAuxBusDelegationFirst = kUpperDelegation,
        kAuxBusDelegationLast = kLowerDelegation,
        kAuxBusDelegationDefault = kUpperDelegation,
        kAuxBusDelegationAll = 2
    }

    /// <summary>
    /// Buttons 1 to 35 take 0 to 34, so a button's number is its value plus one;
    /// kAuxBusDelegationButton10 is 9. BusCount and All are both 35, one past Last, and since they
    /// are one value they cannot both appear as case labels in one switch.
    /// </summary>
    public enum eAuxBusDelegationButton
    {
        kAuxBusDelegationButton1,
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
        kAuxBusDelegationButtonFirst = kAuxBusDelegationButton1,
        kAuxBusDelegationButtonLast = kAuxBusDelegationButton35,
        kAuxBusDelegationBusCount = 35,
        kAuxBusDelegationButtonAll = 35
    }

    public enum eAuxBusMappingPerSuite
    {
        kAuxBusAuxBusMappingPerSuite
    }

    /// <summary>
    /// Values form a two-bit set: Video is 1, Key is 2 and VideoKey is 3, which equals Video | Key,
    /// with None at 0, so (value &amp; kRecElmKey) != 0 tests for the key element.
    /// </summary>
    public enum eAuxBusRecordElements
    {
        kRecElmNone,
        kRecElmVideo,
        kRecElmKey,
        kRecElmVideoKey
    }

    public enum eAuxBusSuiteGroup
    {
        kAuxBusSuiteGroup
    }

    /// <summary>
    /// Default and First alias Normal at 0, and Last aliases DveChannel at 1, so First..Last covers
    /// both types.
    /// </summary>
    public enum eAuxOutputType
    {
        kAuxOutputNormal,
        kAuxDveChannel,
        kAuxOutputTypeDefault = kAuxOutputNormal,
        kAuxOutputTypeFirst = kAuxOutputNormal,
        kAuxOutputTypeLast = kAuxDveChannel
    }

    public enum eAuxTransServices
    {
        kAuxTransNotAvialable,
        kAuxTransMixOnly,
        kAuxTransWipeOrMix
    }

    /// <summary>
    /// Chain numbers equal their values (1 and 2), Max aliases chain 2, and All takes 3, so a loop
    /// from 1 to Max visits both chains and skips None and All.
    /// </summary>
    public enum eBkdChainID
    {
        kBkdChainNone,
        kBkdChain1,
        kBkdChain2,
        kBkdChainMax = kBkdChain2,
        kBkdChainAll = 3
    }

    public enum eBkgdGenMatteGen
    {
        kBkgdGenMatteGen,
        kBkgdGenWashGen,
        kBkgdGenMatteAll
    }

    public enum eBkgdSelectorPosition
    {
        kBkgdSelectorBkgd,
        kBkgdSelectorMix,
        kBkgdSelectorKeyPrior,
        kBkgdSelectorDefault = kBkgdSelectorBkgd
    }

    /// <summary>
    /// The four boolean-style enums each put the false meaning at 0 and the true meaning at 1, so a
    /// value converts to bool by comparing it with 0, and default gives the false meaning.
    /// </summary>
    public enum eBoolEnabledDisabled
    {
        kDisabled,
        kEnabled
    }

    public enum eBoolOnOff
    {
        kOff,
        kOn
    }

    public enum eBoolTrueFalse
    {
        kFalse,
        kTrue
    }

    public enum eBoolYesNo
    {
        kNo,
        kYes
    }

    /// <summary>
    /// Aux buses come first and take 0 to 95, so kBusAuxBusLast is 95 and every later bus is offset
    /// by 96.
    /// </summary>
    public enum eBus
    {
        kBusAuxBus1,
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
        /// Each ME block holds twelve buses (six keys, A to D, two utility). ME1 starts at 96, ME2
        /// at 108, ME3 at 120, PGM at 132 and ME4 at 144, so kBusME2A is 108 + 6 = 114; PGM lies
        /// between ME3 and ME4 in this numbering.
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
        /// The six EDPM channels take 156 to 161, closing the linkable range.
        /// </summary>
        kBusEDPMChannel1,
        kBusEDPMChannel2,
        kBusEDPMChannel3,
        kBusEDPMChannel4,
        kBusEDPMChannel5,
        kBusEDPMChannel6,

        /// <summary>
        /// kBusLinkableBusCount lands on 162, one past kBusLastLinkable (161), so it is the count
        /// of the 0-based linkable range; kBusNone is set to 1000, far outside it, so a range check
        /// never treats it as a bus.
        /// </summary>
        kBusLinkableBusCount,
        kBusFirstLinkable = kBusAuxBus1,
        kBusLastLinkable = kBusEDPMChannel6,
        kBusAuxBusLast = kBusAuxBus96,
        kBusNone = 1000
    }

    public enum eBusLinkingBusType
    {
        kBusLinkingBus
    }

    public enum eBusLinkingError
    {
        /// <summary>
        /// NoError is 0 and the three failures take 1 to 3, so any nonzero value means the link was
        /// refused; Min and Max alias the two ends.
        /// </summary>
        kBusLinkingNoError,
        kBusLinkingBusHasMaster,
        kBusLinkingBusControllingSelf,
        kBusLinkingRecursive,
        kBusLinkingErrorMin = kBusLinkingNoError,
        kBusLinkingErrorMax = kBusLinkingRecursive
    }

    /// <summary>
    /// kBusLinkingLevelCount is 1, one past the single level, and First aliases 0.
    /// </summary>
    public enum eBusLinkingLevel
    {
        kBusLinkingLevel,
        kBusLinkingLevelCount,
        kBusLinkingLevelFirst = kBusLinkingLevel
    }

    public enum eCameraConfigEmemObjectType
    {
        kCameraConfigEmemObject
    }

    /// <summary>
    /// None is 0, First is 1 and Last is fixed at 99, so All follows at 100; cameras 2 to 98 have
    /// no names and are reached by casting within First..Last.
    /// </summary>
    public enum eCameraID
    {
        kCameraNone,
        kCameraFirst,
        kCameraLast = 99,
        kCameraAll
    }

    /// <summary>
    /// Numbering starts at 1 for None, so files 1 to 4 take 2 to 5, Std takes 6 and Install is set
    /// to 9. The values 0, 7 and 8 have no name, and default for this type is 0, not
    /// kCamSceneFileNone.
    /// </summary>
    public enum eCameraSceneFileRecall
    {
        kCamSceneFileNone = 1,
        kCamSceneFile1,
        kCamSceneFile2,
        kCamSceneFile3,
        kCamSceneFile4,
        kCamSceneFileStd,
        kCamSceneFileInstall = 9
    }

    /// <summary>
    /// kAllChainSet is 3, the same as Bkd (1) | Key (2), with No at 0.
    /// </summary>
    public enum eChainSet
    {
        kNo_ChainSet,
        kBkdChainSet,
        kKeyChainSet,
        kAllChainSet
    }

    /// <summary>
    /// Channel numbers 1 to 4 equal their values, Max aliases channel 4 and All takes 5, one past
    /// Max.
    /// </summary>
    public enum eClipStoreChannelID
    {
        kClipStoreChannelNone,
        kClipStoreChannel1,
        kClipStoreChannel2,
        kClipStoreChannel3,
        kClipStoreChannel4,
        kClipStoreChannelMax = kClipStoreChannel4,
        kClipStoreChannelAll = 5
    }

    public enum eColorCorrectorMode
    {
        kGainLiftMode,
        kBlackWhiteMode
    }

    /// <summary>
    /// Min and Default alias Rainbow at 0 and Max aliases Opal at 2, so all three schemes fall
    /// inside Min..Max.
    /// </summary>
    public enum eColorScheme
    {
        kRainbow,
        kTinted,
        kOpal,
        kColorSchemeDefault = kRainbow,
        kColorSchemeMin = kRainbow,
        kColorSchemeMax = kOpal
    }

    /// <summary>
    /// Undo is 0 and None comes last at 5, so default for this type, as in an unassigned field, is
    /// Undo rather than None.
    /// </summary>
    public enum eCopySwapAction
    {
        kCSAUndo,
        kCSACopy,
        kCSASwap,
        kCSACopyAnotherSrcMemBus,
        kCSACancel,
        kCSANone
    }

    /// <summary>
    /// kCopySwapObjAll aliases Timeline at 6 instead of sitting one past it, so an inclusive loop
    /// up to All ends on Timeline.
    /// </summary>
    public enum eCopySwapObjID
    {
        kUndeterminedCopySwapObj,
        kMECopySwapObj,
        kKeyerCopySwapObj,
        kMatteCopySwapObj,
        kSourceMemCopySwapObj,
        kWipesCopySwapObj,
        kTimelineCopySwapObj,
        kCopySwapObjAll = kTimelineCopySwapObj
    }

    /// <summary>
    /// CPU kinds take 0 to 6 and kCpuAll is 7, one past the last.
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
        kCpuAll
    }

    public enum eCtrlSurface
    {
        kCtrlSurface
    }

    public enum eCueObjectType
    {
        kCueObject
    }

    public enum eDeviceConnectionType
    {
        kSerialCpl,
        kPBus2,
        kGpi
    }

    /// <summary>
    /// kDevSelectF aliases kDevSelect1, so A to E follow as 2 to 6. Min is 1, Max is fixed at 32
    /// and All at 33, leaving 7 to 32 unnamed but inside Min..Max.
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
        kDevSelectAll = 33
    }

    /// <summary>
    /// The low six bits hold the basic modes, which kBasicModeMask (0x003F) extracts; bits 12 to 15
    /// add variable, shuttle, jog and reverse. kModeRevShuttlePlay is 0x8000 | 0x2000 | 0x0001 =
    /// 0xA001, and 0xA001 &amp; kBasicModeMask gives 0x0001, play. Without the Flags attribute,
    /// ToString on a combination that has no name returns the bare number.
    /// </summary>
    public enum eDeviceTransportMode
    {
        kModeNone = 0,
        kModePlay = 0x0001,
        kModeStop = 0x0002,
        kModeRewind = 0x0004,
        kModeFastFwd = 0x0008,
        kModeEject = 0x0010,
        kModeRecord = 0x0020,
        kBasicModeMask = 0x003F,
        kModeVariable = 0x1000,
        kModeShuttle = 0x2000,
        kModeJog = 0x4000,
        kModeReverse = 0x8000,
        kModeVariablePlay = kModeVariable | kModePlay,
        kModeShuttlePlay = kModeShuttle | kModePlay,
        kModeJogPlay = kModeJog | kModePlay,
        kModeRevPlay = kModeReverse | kModePlay,
        kModeRevVariablePlay = kModeReverse | kModeVariable | kModePlay,
        kModeRevShuttlePlay = kModeReverse | kModeShuttle | kModePlay,
        kModeRevJogPlay = kModeReverse | kModeJog | kModePlay
    }

    /// <summary>
    /// Idle through Aborting take 0 to 5, and First and Last span them all. Default aliases
    /// InitialBootValue at 4, so default for the type, Idle, is not kDiskDefault.
    /// </summary>
    public enum eDiskStatus
    {
        kDiskIdle,
        kDiskExitedWithError,
        kDiskLoading,
        kDiskSaving,
        kDiskInitialBootValue,
        kDiskAborting,
        kDiskFirst = kDiskIdle,
        kDiskLast = kDiskAborting,
        kDiskDefault = kDiskInitialBootValue
    }

    public enum eDisplayedClipPosition
    {
        kNoDisplayedClip,
        kClipAtTop,
        kClipInBetween,
        kClipAtBottom
    }

    /// <summary>
    /// Wipe 1 is 0 and None is set to 0x8000 (32768), the top bit of a 16-bit value, far above any
    /// wipe number.
    /// </summary>
    public enum eDualKeyWipeID
    {
        kDualKeyWipe1 = 0,
        kDualKeyWipeNone = 0x8000
    }

    /// <summary>
    /// Channels 1 to 8 take 0 to 7 and None takes 8. Default and Last both alias None, so a
    /// First..Last loop includes the no-channel value.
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
        kDveInChannelFirst = kDveInChannel1,
        kDveInChannelLast = kDveInChannelNone
    }

    /// <summary>
    /// Physical outputs take 0 to 7, combiner primary 8 and secondary 9, logical channels 10 to 17,
    /// Null 18 and the combined groups 19 to 21. Last is 21 and All is 22, one past it.
    /// kDveLogicalChannel3 is 10 + 2 = 12, ten above kDveOutputChannel3 at 2.
    /// </summary>
    public enum eDveChannelOutType
    {
        kDveOutputChannel1,
        kDveOutputChannel2,
        kDveOutputChannel3,
        kDveOutputChannel4,
        kDveOutputChannel5,
        kDveOutputChannel6,
        kDveOutputChannel7,
        kDveOutputChannel8,
        kDveCombinerPrimary,
        kDveCombinerSecondary,
        kDveLogicalChannel1,
        kDveLogicalChannel2,
        kDveLogicalChannel3,
        kDveLogicalChannel4,
        kDveLogicalChannel5,
        kDveLogicalChannel6,
        kDveLogicalChannel7,
        kDveLogicalChannel8,
        kDveChannelOutNull,
        kDveCombined1and2,
        kDveCombined3and4,
        kDveCombined1thru4,
        kDveChannelOutDefault = kDveChannelOutNull,
        kDveChannelOutFirst = kDveOutputChannel1,
        kDveChannelOutLast = kDveCombined1thru4,
        kDveChannelOutAll = 22,
        kDveChannelFirstLogical = kDveLogicalChannel1,
        kDveChannelLastLogical = kDveLogicalChannel8
    }

    /// <summary>
    /// The two devices take 0 and 1, and All is 2, one past Last.
    /// </summary>
    public enum eDveDeviceType
    {
        kDve1,
        kDve2,
        kDveFirst = kDve1,
        kDveLast = kDve2,
        kDveAll = 2
    }

    /// <summary>
    /// Types take 0 to 7. Default aliases Dveous at 2, so default for the type is Krystal (0), not
    /// kDveTypeDefault.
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
    }

    /// <summary>
    /// Zero is success and each nonzero value is a reason a command was refused; Min and Max span 0
    /// to 24.
    /// </summary>
    public enum eEMemCmdStatus    // See evnt_enums.h for corresponding definitions
    {
        kEMemCmdOK,                     // Object was loaded successfully
        kEMemCmdLockedReg,                      // Object is locked - cannot alter register directly
        kEMemCmdNoAvailRegisters,               // Object with requested name not found on disk
        kEMemCmdBadDeviceID,                    // Invalid device ID specified
        kEMemCmdNoCurrentRegister,              // @ used without current register
        kEMemCmdBadRegisterNumber,              // # used with a register number <0 or register number not present.
        kEMemCmdSameRegister,           // Copying from and to the same register
        kEMemCmdIllegalDotUse,          // Dot used where a register number expecxted.
        kEMemCmdRegIsEmpty,                             // Register is empty.
        kEMemCmdBadKeyframeNumber,              // Key frame out of range 0-7.
        kEMemCmdNotAtKeyframe,          // Command not executed because last key frame not executed.
        kEMemCmdCmdDisabled,            // Command not executed because its prohibited.

        kEMemCmdDiskLoadInProcess,              // DiskLoad is being executed so register recall is disabled.
        kEMemCmdBadSubCmd,                              // Unrecognized sub command
        kEMemCmdIllegalLockRequest,             // Unlocking not possible while busy - try again later
        kEMemCmdKfConstrained,          // Can not use *** while a *** doing in EMEM Fwd / Rev for KC or SC  (15)
        kEMemCmdKfStorageExpired,               // As it says.
        kEMemCmdClipboardIsEmpty,               // Copy / Paste operation pointer empty
        kEMemCmdInvalidCWBMode,         // Invalid channel wipe border mode

        kEMemCmdBusy,           // Last command not complete, try later.
        kEMemCmdNegativeLevelStart,             // Start at -1 with Preview Allowed AND Start at 0 with keyer 1 disabled. Use RecallChanWipe instead.
        kEMemCmdNotMinSeqDelay,         // Seq time for this boundry is not minimum

        kEMemCmdInvalidForcedDurSubcmd, // Only "-a" is valid a desination name
        kEMemCmdInvalidForcedDurValue, //  Forced duration must be >0 and <9999
        /// <summary>
        /// The implicit values before this one already end at 23, so the explicit 24 continues the
        /// sequence; adding a member above it would give two names the value 24.
        /// </summary>
        kEMemCmdRegisterInvalid = 24,           // Line 24 for definition in XML file. This will be changed
                                                // by the CPL Server if it is out of date.
        kEMemCmdMin = kEMemCmdOK,
        kEMemCmdMax = kEMemCmdRegisterInvalid
    }         // eEMemCmdStatus

    public enum eEMemDiskLoadState
    {
        kEMemDiskNoLoad,
        kEMemDiskLoading,
        kEMemDiskLoadStateMax = kEMemDiskLoading
    };

    public enum  eEMemLevel
    {
        kEMemNot,
        kEMemLevel
    }; 

    /// <summary>
    /// Primary levels take 0 to 24 in declared order: ME1 0, ME2 1, ME3 2, PGM 3, ME4 4, EDPM 5,
    /// then Misc1 6 through Misc19 24.
    /// </summary>
    public enum eEMemLevels
    {
        kEMemME1Level,         // These register levels do not directly translate to EMEM.H definitions
        kEMemME2Level,         //   But are defined in the order on the control panel.
        kEMemME3Level,         // So that kEMemLevelFirst = 0
        kEMemPGMLevel,         //        and kEMemLevelLast  = x where x is the number of levels.
                        //         using eenum.kEMemLevelFirst  .. eenum.kEMemLevelLast provides
        kEMemME4Level,         //   a portable iterator over all levels
        kEMemEDPMLevel,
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
        kEMemMisc19Level,     // 24 is the magic number that allow iteration over EMEM.
        // V1.5 and earlier levels end here
        kEMemME1SecLevel,
        kEMemME2SecLevel,
        kEMemME3SecLevel,
        kEMemPGMSecLevel,
        kEMemME4SecLevel,
        kEMemEDPMSecLevel,
        /// <summary>
        /// Count is fixed at 33, so Last is 32. LastEnableLevel names EDPMSecProxy before its
        /// declaration, which C# allows inside an enum, and is also 32.
        /// </summary>
        kEMemLevelCount = 33,              // Count of all levels
        kEMemLevelLast = kEMemLevelCount - 1,
        kEMemLevelFirst = kEMemME1Level,        //Two ways to say 0, both are defined in their respective tables
        kEMemLastEnableLevel = kEMemEDPMSecProxyLevel,

        kEMemEDPMPriProxyLevel = 31,   // V1.5 were on the same level but individual stepping first, then later combined with S=
        kEMemEDPMSecProxyLevel,   // V1.5 took the secondaries off P90, these added just to maintain ordering V1.5 levels
        /// <summary>
        /// V1_5LevelLast aliases EDPMSec at 30, so V1_5LevelCount takes 31, the same number as
        /// kEMemEDPMPriProxyLevel.
        /// </summary>
        kEMemV1_5LevelLast = kEMemEDPMSecLevel,
        kEMemV1_5LevelCount,                    // From 0 to V1_5LevelCount -1
        // Following levels unique to new house
        kEMemPartLevel = 14,
        kEMemLevelNone = 33,
        kEMemLevelUnassignable,  // Until a real Editor object gets assigned to
        kEMemAuxLevel = 15,
        kEMemGPILevel,
        kEMemPBUSLevel,
        kEMemIStore1Level,
        kEMemIStore3Level,
        kEMemIStore5Level,
        kEMemExtDeviceLevel
    }; // eEMemLevel

    public enum eEMemMode
    {
        kEMemNormal,
        kEMem300
    }; // eEMemMode

    /// <summary>
    /// ME1 to ME4 take 1 to 5 after NoPortal 0, and EDPM is set to 7, skipping 6, which PortalCount
    /// and MasterPortal share. ArrayPortalSize 8 is one past EDPM, so an array of that length
    /// indexed by portal value covers every named portal.
    /// </summary>
    public enum eEMemPortals
    {
        kEMemNoPortal,
        kEMemME1Portal,
        kEMemME2Portal,
        kEMemME3Portal,
        kEMemPGMPortal,
        kEMemME4Portal,
        kEMemEDPMPortal = 7,
        kEMemPortalCount = 6,
        kEMemMasterPortal = kEMemPortalCount, //6 portals
        kEMemArrayPortalSize = 8
    }; // eEMemPortals

    public enum eEMemSublevelType
    {
        // Use the eEMemLevels to select the levels since they are all assigned
        // to avoid overlap. 0..127 available for use.
        kEMemSublevelAUX,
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
        /// Each ME block starts on a multiple of 16 (128, 144, 160, 176, 192), with the part
        /// boundary at the base and base + 14 and + 15 left unused. GlobalTE aliases Partition at
        /// base + 2, so Transition resumes at base + 3; kEMemSublevelME3Keyer is 160 + 5 = 165.
        /// </summary>
        kEMemSublevelME1PartBoundry = 128,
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

        kEMemSublevelME2PartBoundry = 144,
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

        kEMemSublevelME3PartBoundry = 160,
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

        kEMemSublevelPGMPartBoundry = 176,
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

        kEMemSublevelME4PartBoundry = 192,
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
        /// The eDPM block at 208 has its own layout: SimpleKeyer takes base + 4 and Channel base +
        /// 7, so Wipe is 216 (+8, not +4 as in the ME blocks), and ExtLevelProxy through
        /// GlobalResizer sit one higher, ending at 222.
        /// </summary>
        kEMemSubleveleDPMPartBoundry = 208,
        kEMemSubleveleDPMBkgdBus,
        kEMemSubleveleDPMGlobalTE,
        kEMemSubleveleDPMPartition = kEMemSubleveleDPMGlobalTE,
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
        /// SublevelLast 222 equals eDPMGlobalResizer, the highest named sublevel, and None at 255
        /// lies outside every block.
        /// </summary>
        kEMemSubLevel1st = 0,
        kEMemSublevelLast = 222,

        kEMemSublevelNone = 255
    }; // enum eEMemSublevelType

    /// <summary>
    /// IDs 01 to 03 take 0 to 2 and NumConnections 3. TallyMgr is 0x0a (10), while TSLUMD01 and
    /// Mask are both 0x0f (15). Masking keeps the low four bits: 0x1a &amp; 0x0f gives 0x0a,
    /// TallyMgr.
    /// </summary>
    public enum eEthernetTallyID  // These map to a mask of the bus number and send to the Ethernet server
    {
        eEthernetTallyID01,
        eEthernetTallyID02,
        eEthernetTallyID03,
        eEthernetTallyIDNumConnections,
        eEthernetTallyIDFirst = eEthernetTallyID01,
        eEthernetTallyIDLast = eEthernetTallyID03,

        eEthernetTallyIDTallyMgr = 0x0a,  // See eEthernetTallyID for the data sent
        eEthernetTallyID_TSLUMD01 = 0x0f,
        eEthernetTallyIDMask = 0x0f  // bits 4 and up are reserved for future use
    } //eEthernetTallyID

    /// <summary>
    /// Protocols take 0 to 2 and All 3. Max aliases the 250 protocol at 2, so All falls outside
    /// Min..Max.
    /// </summary>
    public enum eEditorProtocolType
    {
        kEditorProtocolNative,
        kEditorProtocol4000,
        kEditorProtocol250,
        kEditorProtocolAll,
        kEditorProtocolMin=kEditorProtocolNative,
        kEditorProtocolMax=kEditorProtocol250
    }; // eEditorProtocolType

    /// <summary>
    /// None is 0, buses 1 to 4 equal their numbers, and All is 5.
    /// </summary>
    public enum eEfxSendExternalBusType
    {
        kExternalEfxSendBusNone,
        kExternalEfxSendBus1,
        kExternalEfxSendBus2,
        kExternalEfxSendBus3,
        kExternalEfxSendBus4,
        kExternalEfxSendBusAll
    }

    /// <summary>
    /// Bus numbers 1 to 16 equal their values. None at 0 serves as Min and Default and First
    /// aliases 1, but there is no Max name, so the upper bound 16 comes only from the last bus.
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
        keEfxSendInternalBusTypeMin = kInternalEfxSendBusNone,
        keEfxSendInternalBusTypeFirst = kInternalEfxSendBus1,
        keEfxSendInternalBusTypeDefault = kInternalEfxSendBusNone
    }

    public enum eEfxSendVVorVVKType
    {
        kAHalfChannel,
        kBHalfChannel,
        kABFullChannel
    }

    /// <summary>
    /// Sublevels 1 to 4 take 0 to 3 and Num is 4, their count. None follows at 5, so default for
    /// this type is kEmbedMacroSublevel1, not None.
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
    }

    /// <summary>
    /// Numbering starts at 1, so each level equals its number from 1 to 7; 0 has no name, yet it is
    /// what default gives for this type.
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
    }

    /// <summary>
    /// Default aliases High at 1, while default for the type is Standard (0); First and Last span
    /// both.
    /// </summary>
    public enum eDefinitionType
    {
        kStandardDefinition,
        kHighDefinition,
        kDefinitionDefault=kHighDefinition,
        kDefinitionFirst = kStandardDefinition,
        kDefinitionLast=kHighDefinition
    }
}
