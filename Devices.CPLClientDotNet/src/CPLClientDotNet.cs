/*
 *  CPLClientDotNet.cs
 */

using System;

namespace Devices.CPLClientDotNet
{
    #region enums
    /// <summary>
    /// Declares integer-valued enumerations and nothing else: command codes, memory levels and
    /// sublevels, command status codes, file and job types, keyer options, video modes and
    /// transport modes. No type here holds state or calls another. Each member is a fixed constant,
    /// so the number itself is what callers store, compare or pass on, and changing a value changes
    /// it everywhere it is used. Many enums mark ranges with alias members such as First, Last,
    /// Count, Low, High, Max or All that repeat or follow an earlier value. Others give explicit
    /// numbers because their values are neither contiguous nor in declaration order.
    /// </summary>
    public enum E_EID : int // Editor Interface Device ID
    {
        /// <summary>
        /// Every E_EID member has an explicit number and the list is not sorted. C# accepts two
        /// members with the same value without complaint, so a new code has to be checked against
        /// the whole list, not just its neighbours.
        /// </summary>
        kEIDLogTimeStamp        = 700,

        kEIDRun                 = 2,
        kEIDStop                = 3,
        kEIDRewind              = 4,
        kEIDFastForward         = 12,
        kEIDClearWorkingBuffer  = 16,
        kEIDLearn               = 64,
        kEIDRecall              = 65,
        kEIDPerformAutoTrans    = 67,
        kEIDPerformCut          = 68,
        kEIDPstblk              = 84,
        kEIDAddLink             = 85,
        kEIDRemoveLink          = 86,
        kEIDGetReg              = 87,
        kEIDPutReg              = 88,
        kEIDCancelSeq           = 92,
        kEIDCancelEffDis        = 93,
        kEIDClearRegister       = 94,
        kEIDClearRegSeq         = 95,
        kEIDExtDevRefreshLists  = 158,
        kEIDEjectClip           = 159,
        kEIDExtDevEnable        = 160,
        /// <summary>
        /// kEIDForwardJog (80) and kEIDReverseJog (79) sit among codes above 100. Position in this
        /// list has no effect; only the explicit number counts.
        /// </summary>
        kEIDForwardJog          = 80,
        kEIDReverseJog          = 79,
        kEIDCue                 = 71,
        kEIDSetMarkIn           = 72,
        kEIDClipboard           = 114,
        kEIDStartTime           = 113,
        kEIDKeyframeTime        = 112,
        kEIDEffectDuration      = 111,
        kEIDDelete              = 110,
        kEIDModModAll           = 109,
        kEIDInsertKf            = 108,
        kEIDInsertDelay         = 124,
        kEIDSetCursorTime       = 107,
        kEIDExtDevClearAllEvents = 105,
        kEIDExtDevClearAllDevices = 106,
        kEIDRestoreWorkBuffer   = 116,
        kEIDNewAuthCode         = 305,
        kEIDCopySwap            = 325,
        /// <summary>
        /// The suite codes run from 1200 to 1213 with gaps: 1202, 1207, 1210 and 1211 have no
        /// member. Enum.IsDefined returns false for those values, but a cast from int to E_EID
        /// still compiles and runs.
        /// </summary>
        kEIDSuiteAssignResource = 1200,
        kEIDSuiteReleaseResource = 1201,
        kEIDSuiteReleaseResourcesAll = 1203,
        kEIDSuiteAcquireDesired = 1204,
        kEIDSuiteSetTEPoolSize  = 1205,
        kEIDLogin               = 1206,
        kEIDSuiteAssignEICResource= 1208,
        kEIDSuiteReleaseEICResource= 1209,
        kEIDSuiteResourceAllocate= 1212,
        kEIDSuiteSetEDPMPoolSize= 1213,
        kEIDExtDevEnableAll     = 117,
        kEIDTake                = 118,
        kEIDDeleteClip          = 119,
        kEIDVariablePlay        = 121,
        kEIDBusSourceSelect     = 126,
        kEIDSetMarkOut          = 128,
        kEIDReversePlay         = 129,
        kEIDPlay                = 132,
        kEIDRecord              = 133,
        kEIDGoToBegin           = 137,
        kEIDGoToEnd             = 138,
        kEIDExtDevDefaultSrcMap = 140,
        kEIDExtDevUnitySrcMap   = 141,
        kEIDPBus2ManualRecall   = 142,
        kEIDPBus2ManualLearn    = 143,
        kEIDSinglePlay          = 144,
        kEIDSingleStop          = 145,
        kEIDSingleCue           = 146,
        kEIDGangPlay            = 147,
        kEIDGangCue             = 148,
        kEIDMultiGangToggle     = 149,
        kEIDMultiGangCancel     = 150,
        kEIDSetThumbnail        = 151,
        kEIDTrimClip            = 152,
        kEIDReplace             = 302,
        kEIDRemove              = 301,

        /// <summary>
        /// The still-store codes are listed from 1279 down to 1250 and leave gaps. Ordering by
        /// declaration, as Enum.GetValues does not do, would not match ordering by value.
        /// </summary>
        kEIDStillStoreReserve   = 1279,
        kEIDStillStoreUnpair    = 1278,
        kEIDStillStorePair      = 1277,
        kEIDStillStoreMarry     = 1274,
        kEIDStillStoreSwap      = 1272,
        kEIDStillStoreMove      = 1271,
        kEIDStillStoreProductionAperture= 1269,
        kEIDStillStoreCleanAperture= 1268,
        kEIDStillStoreResetPosition= 1267,
        kEIDStillStoreAdvance   = 1265,
        kEIDStillStorePlay      = 1263,
        kEIDStillStorePause     = 1262,
        kEIDStillStoreKeep      = 1254,
        kEIDStillStoreLoop      = 1252,
        kEIDStillStoreCapture   = 1251,
        kEIDStillStoreStop      = 1250,
        kEIDBusLinkingChangeLink= 1300,
        kEIDSubstitutionTableName= 1301,
    };

    /// <summary>
    /// Values are implicit, starting at 0: kUserDefaultsToFactoryDefaults = 0 up to
    /// kClearWBResizerTransformEngineAllParameters = 11.
    /// </summary>
    public enum E_EID_ClearWorkBuffer
    {
        kUserDefaultsToFactoryDefaults,
        kUserDefaultsToCurrentWB,

        kClearWBAllLevels,
        kClearWBSrcMemAllLevels,
        kClearWBSrcMem,
        kClearWBME,
        kClearWBKeyer,
        kClearWBKeyerSrcMem,
        kClearWBTransformEngineTransformsOnly,
        kClearWBTransformEngineAllParameters,
        kClearWBResizerTransformEngineTransformsOnly,
        kClearWBResizerTransformEngineAllParameters,

        /// <summary>
        /// kClearWBLow = 0 and kClearWBHigh = 11 bound the range of real modes, so a check Low
        /// &lt;= x &lt;= High accepts all twelve. A member added after the resizer entries gets 12
        /// and falls outside that range unless kClearWBHigh is moved to it.
        /// </summary>
        kClearWBLow = kUserDefaultsToFactoryDefaults,
        kClearWBHigh = kClearWBResizerTransformEngineAllParameters
    };
    /// <summary>
    /// kEMemCmdOK is 0. This means default(E_EMemCmdStatus), and any status field never assigned,
    /// reads as success.
    /// </summary>
    public enum E_EMemCmdStatus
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
        kEMemCmdKfConstrained,      // Keyframe too small for configuration
        kEMemCmdKfStorageExpired,   // Keyframe storage expired
        kEMemCmdClipboardIsEmpty,
        kEMemCmdInvalidCWBMode,
        kEMemCmdBusy,               // Memory/Control Busy
        kEMemCmdNegativeLevelStart,
        kEMemCmdNotMinSeqDelay,
        kEMemCmdInvalidForcedDurSubcmd,
        kEMemCmdInvalidForcedDurValue,

        /// <summary>
        /// The implicit numbering makes this last code 24. New codes appended after it keep every
        /// earlier value; inserting one in the middle shifts all the codes below it.
        /// </summary>
        kEMemCmdRegisterInvalid	    //  Invalid register
    };
    /// <summary>
    /// Tracing the implicit values: ME1 to ME5 are 0 to 4, eDPM is 5, Misc1 to Misc19 are 6 to 24,
    /// the secondary ME levels are 25 to 29, EDPMSec is 30, and the two proxy levels are 31 and 32.
    /// </summary>
    public enum E_EMemLevels
    {
        kEMemLevelFirst = 0,

        kEMemME1Level = (kEMemLevelFirst),
        kEMemME2Level,
        kEMemME3Level,
        kEMemME4Level,

        kEMemME5Level,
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
        kEMemEDPMPriProxyLevel,
        kEMemEDPMSecProxyLevel,

        /// <summary>
        /// kEMemLastEnableLevel and kEMemLevelLast both equal 32. The implicit member after them
        /// therefore continues from 32. A new level inserted before these aliases without moving
        /// them would take 33 and collide with kEMemLevelCount.
        /// </summary>
        kEMemLastEnableLevel = (kEMemEDPMSecProxyLevel),
        kEMemLevelLast = (kEMemLastEnableLevel),

        /// <summary>
        /// kEMemLevelCount is 33, one past kEMemLevelLast, which equals the number of levels from 0
        /// to 32. kEMemLevelNone is 34 and kEMemLevelUnassignable is 35.
        /// </summary>
        kEMemLevelCount,
        kEMemLevelNone,
        kEMemLevelUnassignable,

        /// <summary>
        /// These explicit values from 14 to 24 reuse numbers already taken by kEMemMisc9Level to
        /// kEMemMisc19Level. For example, kEMemPartLevel and kEMemMisc9Level are both 14. A value
        /// of 14 cannot tell them apart, and Enum.ToString may print either name.
        /// </summary>
        kEMemPartLevel = 14,
        kEMemAuxLevel = 15,
        kEMemGPILevel = 16,
        kEMemPBUSLevel = 17,
        kEMemIStore1Level = 18,
        kEMemIStore3Level = 19,
        kEMemIStore5Level = 20,
        kEMemExtDeviceLevel = 21,
        kEMemIStore2Level = 22,
        kEMemIStore4Level = 23,
        kEMemIStore6Level = 24,
    };

    /// <summary>
    /// The order and values match E_EMemLevels from 0 to 33: kEMemEDPMSecProxyLevel is 32 and
    /// kEMemLevelCount is 33. The members after that differ between the two enums.
    /// </summary>
    public enum E_EMemRecallLevel
    {
        kEMemME1Level=0,
        kEMemME2Level,
        kEMemME3Level,
        kEMemME4Level,

        kEMemME5Level,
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
        kEMemMisc19Level,

        kEMemME1SecLevel,
        kEMemME2SecLevel,
        kEMemME3SecLevel,
        kEMemME4SecLevel,
        kEMemME5SecLevel,
        kEMemEDPMSecLevel,

        kEMemEDPMPriProxyLevel, //		31
        kEMemEDPMSecProxyLevel, //		32
        
        kEMemLevelCount,
        /// <summary>
        /// Here kEMemLevelNone equals kEMemLevelCount (33) and kEMemLevelUnassignable is 34. In
        /// E_EMemLevels, None is 34 and Unassignable is 35. Casting through int between the two
        /// enums therefore changes the meaning of both.
        /// </summary>
        kEMemLevelNone = (kEMemLevelCount),
        kEMemLevelUnassignable,
    };

    /// <summary>
    /// Unlike E_EMemRecallLevel, this enum places kEMemLevelNone at 14. Every later level is one
    /// higher than its namesake there. For example, kEMemMisc9Level is 15 here and 14 there, and
    /// kEMemEDPMSecLevel is 31 here and 30 there. It also has no proxy levels.
    /// </summary>
    public enum E_EMemRecall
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
        kEMemLevelNone = 14,
        kEMemMisc9Level = 15,
        kEMemMisc10Level = 16,
        kEMemMisc11Level = 17,
        kEMemMisc12Level = 18,
        kEMemMisc13Level = 19,
        kEMemMisc14Level = 20,
        kEMemMisc15Level = 21,
        kEMemMisc16Level = 22,
        kEMemMisc17Level = 23,
        kEMemMisc18Level = 24,
        kEMemMisc19Level = 25,

        kEMemME1SecLevel = 26,
        kEMemME2SecLevel = 27,
        kEMemME3SecLevel = 28,
        kEMemME4SecLevel = 29,
        kEMemME5SecLevel = 30,
        kEMemEDPMSecLevel = 31
    };

    /// <summary>
    /// The general sublevels are implicit from 0: AUX shares 0 with kEMemSubLevel1st, GPI is 1, and
    /// so on up to BusLink at 14. Values 15 to 127 have no member.
    /// </summary>
    public enum E_EMemSubLevelType
    {
        kEMemSubLevel1st = 0,
        kEMemSublevelAUX = (kEMemSubLevel1st),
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
        kEMemSublevelUNUSED,
        kEMemSublevelCue,
        kEMemSublevelCameraSrc,
        kEMemSublevelBusLink,
        /// <summary>
        /// Each ME block starts at 128 + 16 × (n − 1): ME1 at 128, ME2 at 144, ME3 at 160, ME4 at
        /// 176 and ME5 at 192. Each block uses 13 consecutive values, so the same sublevel sits at
        /// the same offset in every ME block. Keyer is base + 5, which is 133 for ME1 and 149 for
        /// ME2. Only three free slots remain before the next base.
        /// </summary>
        kEMemSublevelME1PartBoundry = 128,
        kEMemSublevelME1BkgdBus,
        kEMemSublevelME1Partition,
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

        kEMemSublevelME2PartBoundry = 144,
        kEMemSublevelME2BkgdBus,
        kEMemSublevelME2Partition,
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

        kEMemSublevelME3PartBoundry = 160,
        kEMemSublevelME3BkgdBus,
        kEMemSublevelME3Partition,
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

        kEMemSublevelME4PartBoundry = 176,
        kEMemSublevelME4BkgdBus,
        kEMemSublevelME4Partition,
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

        kEMemSublevelME5PartBoundry = 192,
        kEMemSublevelME5BkgdBus,
        kEMemSublevelME5Partition,
        kEMemSublevelME5Transition,
        kEMemSublevelME5Wipe,
        kEMemSublevelME5Keyer,
        kEMemSublevelME5KeyWipes,
        kEMemSublevelME5iDPM,
        kEMemSublevelME5ExtLevelProxy,
        kEMemSublevelME5KeyerResizer,
        kEMemSublevelME5BkgdResizer,
        kEMemSublevelME5DualKeyWipes,
        kEMemSublevelME5UtilityBus,

        /// <summary>
        /// The eDPM block at 208 has a different layout from the ME blocks. SimpleKeyer takes 212
        /// and Channel takes 215, so Wipe is 216 (base + 8) rather than base + 4, and UtilityBus is
        /// 221. Offsets must not be shared between eDPM and ME blocks.
        /// </summary>
        kEMemSubleveleDPMPartBoundry = 208,
        kEMemSubleveleDPMBkgdBus,
        kEMemSubleveleDPMPartition,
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

        kEMemSublevelLast = (kEMemSubleveleDPMUtilityBus),
        /// <summary>
        /// kEMemSublevelLast is 221, and kEMemSublevelNone is 255, far outside every block.
        /// </summary>
        kEMemSublevelNone = 255
	};
    public enum E_EditCtrlOperation
    {
        kNoOperation,
        kReplace,
        kInsertBefore,
        kInsertAfter,
        kDelete,
        kCut,
        kCopy,
        kPaste,
        kMoveUp,
        kMoveDown,
        kUndo
    };
    /// <summary>
    /// kInternalEfxSendBusNone is 0, so the buses take 1 to 16.
    /// </summary>
    public enum E_EfxSendInternalBusType
    {
        kInternalEfxSendBusNone = 0,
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
        /// kInternalEfxSendBusCount equals kInternalEfxSendBus16 (16). Because numbering starts at
        /// 1, that value is both the highest bus and the number of buses, so a loop from Bus1 to
        /// Count inclusive covers all of them. kInternalEfxSendBusAll is 17.
        /// </summary>
        kInternalEfxSendBusCount = (kInternalEfxSendBus16),
        kInternalEfxSendBusAll
    };

    /// <summary>
    /// Used in many EID-based calls to determine if the A/V/K or some combination of those
    /// should be modified or animated.
    /// </summary>
    public enum E_Elements
    {
        kVideo = 0,
        kAudio,
        kKey,
        /// <summary>
        /// kAllElements is a separate value (3), not a bit combination. kVideo is 0, so Video,
        /// Audio and Key cannot be ORed together as flags.
        /// </summary>
        kAllElements
    };

    /// <summary>
    /// Similar to E_Elements (a.k.a. components), this attribute describes which portions
    /// of a wipe are affected by commands.
    /// </summary>
    public enum E_FrontBackType : int
    {
        kNeitherSrc = 0,
        kFrontSrc,
        kBackSrc,
        /// <summary>
        /// kBothSrc (3) equals kFrontSrc | kBackSrc (1 | 2) numerically, although the enum carries
        /// no Flags attribute.
        /// </summary>
        kBothSrc
    };

    public enum E_EthernetTallyConnectionType
    {
        kEthernetTallyConnectionDisconnected = 0,
        kEthernetTallyConnectionConnected = 1
    };
    public enum E_EthernetTallySubscriptionType
    {
        kEthernetTallySubscriptionSuiteNone = 0,
        kEthernetTallySubscriptionSuite1,
        kEthernetTallySubscriptionSuite2,
        /// <summary>
        /// kEthernetTallySubscriptionSuiteBoth (3) likewise equals Suite1 | Suite2 (1 | 2), and 0
        /// means no suite.
        /// </summary>
        kEthernetTallySubscriptionSuiteBoth
    };
    public enum E_ExternalDeviceType
    {
        kExternalDeviceNone = 0,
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
        /// <summary>
        /// kExternalDeviceAll is 12, one past the last device type, kExternalDeviceRemoteAuxCtrl at
        /// 11.
        /// </summary>
        kExternalDeviceAll
    };
    /// <summary>
    /// The values are explicit, unsorted and not contiguous. They are unrelated to E_FileTypes:
    /// E_MEM is 7 here while kFiletypeEmem is 2, and R_MEM is 11 while kFiletypeRmem is 5. A value
    /// must never be cast between the two enums.
    /// </summary>
    public enum E_FileIOTypes
    {
        FileTypeNone = 0,
        Eng_Setup = 4,
        E_MEM = 7,
        Event_List = 13,
        Source_Mem = 10,
        R_MEM = 11,
        UserPref = 6,
        SuitePref = 9,
        PanelPrefs = 22,
        MacroFile = 20,
        StillstoreEnv = 21,
    };
    public enum E_FileOperation
    {
        Loading = 0,
        Saving,
        TransferringForLoad,
        TransferringAfterSave,
        SavePending,
        LoadPending,
        Cancelled,
    };
    /// <summary>
    /// Implicit values run from kFiletypeSysConfig = 0 to kFiletypeSourceTable = 19. kFileTypeLast
    /// is 19 and kFileTypeError is 20.
    /// </summary>
    public enum E_FileTypes
    {
        kFileTypeFirst = 0,
        kFiletypeSysConfig = (kFileTypeFirst),
        kFiletypeUserPrefs,
        kFiletypeEmem,
        kFiletypeSuiteProfile,
        kFiletypeKeyerSourceMem,
        kFiletypeRmem,
        kFiletypeExtDevEventList,
        kFiletypeUserTransitions,
        kFiletypeSuiteAccess,
        kFiletypeBkgdSourceMem,
        kFiletypeRemoteAuxAssign,
        kFiletypeStillStoreInputSourceMem,
        kFiletypeUserRemoteAuxPrefs,
        kFiletypeMacros,
        kFiletypePanelPrefs,
        kFiletypeCmem,
        kFiletypeSourceRules,
        kFiletypeEdpm,
        kFiletypeCacheMgr,
        kFiletypeSourceTable,
        kFileTypeLast = (kFiletypeSourceTable),
        kFileTypeError,
        /// <summary>
        /// kFileTypePmem sits at 999, outside the First to Last range, so a loop or range check
        /// over that range never reaches it.
        /// </summary>
        kFileTypePmem = 999,
    };
    /// <summary>
    /// Many members share values; for instance, every BkgdBus, Partition and Transition count is 1.
    /// Converting such a value back to a name cannot tell which member was meant, so these are only
    /// useful as named numbers.
    /// </summary>
    public enum E_FixedSubLevelCount
    {
        kME1Count = 1,
        kME1BkgdBusCount = 1,
        kME1PartitiontCount = 1,
        kME1TransitionCount = 1,
        kME1WipeCount = 4,
        kME1KEyerCount = 6,
        kME1iDPMCount = 4,

        kME2Count = 1,
        kME2BkgdBusCount = 1,
        kME2PartitiontCount = 1,
        kME2TransitionCount = 1,
        kME2WipeCount = 4,
        kME2KEyerCount = 6,
        kME2iDPMCount = 4,

        kME3Count = 1,
        kME3BkgdBusCount = 1,
        kME3PartitiontCount = 1,
        kME3TransitionCount = 1,
        kME3WipeCount = 4,
        kME3KEyerCount = 6,
        kME3iDPMCount = 4,

        kME4Count = 1,
        kME4BkgdBusCount = 1,
        kME4PartitiontCount = 1,
        kME4TransitionCount = 1,
        kME4WipeCount = 4,
        kME4KEyerCount = 6,
        kME4iDPMCount = 4,

        kME5Count = 1,
        kME5BkgdBusCount = 1,
        kME5PartitiontCount = 1,
        kME5TransitionCount = 1,
        kME5WipeCount = 4,
        kME5KEyerCount = 6,
        kME5iDPMCount = 4,

        keDMPCount = 1,
        kCueCount = 1
    };
    /// <summary>
    /// The modes are implicit from 0 (525i 4x3) to 20 (1080p 60 Hz B), which makes 21 modes.
    /// kVideo_Last is 20.
    /// </summary>
    public enum E_FrameVideoMode
    {
        kVideo_First = 0,

        kVideo_525i_29Hz_4x3 = (kVideo_First),
        kVideo_525i_29Hz_16x9,
        kVideo_625i_25Hz_4x3,
        kVideo_625i_25Hz_16x9,
        kVideo_720p_50Hz,
        kVideo_720p_59Hz,
        kVideo_720p_60Hz,
        kVideo_1080i_25Hz,
        kVideo_1080i_29Hz,
        kVideo_1080i_30Hz,
        kVideo_1080sf_23Hz,
        kVideo_1080sf_24Hz,
        kVideo_1080sf_25Hz,
        kVideo_1080sf_29Hz,
        kVideo_1080sf_30Hz,
        kVideo_1080p_50Hz_A,
        kVideo_1080p_59Hz_A,
        kVideo_1080p_60Hz_A,
        kVideo_1080p_50Hz_B,
        kVideo_1080p_59Hz_B,
        kVideo_1080p_60Hz_B,

        kVideo_Last = (kVideo_1080p_60Hz_B),
        /// <summary>
        /// kVideo_Default is kVideo_1080i_29Hz, which is 8. default(E_FrameVideoMode) is still 0,
        /// the 525i 4x3 mode, so a field has to be set to kVideo_Default explicitly.
        /// </summary>
        kVideo_Default = kVideo_1080i_29Hz
    };
    public enum E_FtpConnectionType
    {
        kNoConnection = 0,
        kFrame,
        kStillStore,
        kOtherFTP
    };
    public enum E_GPIOutType
    {
        kGPIOutPhysicalNotAssigned = -1,
        /// <summary>
        /// kGPIOutNone and kGPIOut1 are both 0. A stored 0 cannot distinguish "no output" from the
        /// first output, while -1 marks a physical output that is not assigned.
        /// </summary>
        kGPIOutNone = 0,

        // common GPIOut types
        kGPIOut1 = 0,	//	TME_GPIO_OUT_1			=	0
        kGPIOut2,		//							=	1
        kGPIOut3,		//							=	2
        kGPIOut4,		//							=	3
        kGPIOut5,		//							=	4
        kGPIOut6,		//							=	5
        kGPIOut7,		//							=	6
        kGPIOut8,		//							=	7
        kGPIOut9,		//							=	8
        kGPIOut10,		//							=	9
        kGPIOut11,		//							=	10
        kGPIOut12,		//							=	11
        kGPIOut13,		//							=	12
        kGPIOut14,		//							=	13
        kGPIOut15,		//							=	14
        kGPIOut16,		//							=	15
        kGPIOut17,		//							=	16
        kGPIOut18,		//							=	17
        kGPIOut19,		//							=	18
        kGPIOut20,		//							=	19
        kGPIOut21,		//							=	20
        kGPIOut22,		//							=	21
        kGPIOut23,		//							=	22
        kGPIOut24,		//							=	23
        kGPIOut25,		//							=	24
        kGPIOut26,		//							=	25
        kGPIOut27,		//							=	26
        kGPIOut28,		//							=	27
        kGPIOut29,		//							=	28
        kGPIOut30,		//							=	29
        kGPIOut31,		//							=	30
        kGPIOut32,		//							=	31
        kGPIOut33,		//							=	32
        kGPIOut34,		//							=	33
        kGPIOut35,		//							=	34
        kGPIOut36,		//							=	35
        kGPIOut37,		//							=	36
        kGPIOut38,		//							=	37
        kGPIOut39,		//							=	38
        kGPIOut40,		//							=	39

        /// <summary>
        /// kGPIOutLastLogical is kGPIOut32 (31), so kGPIOutAllLogical is 32, one past the last
        /// index and equal to the number of outputs 0 to 31. The physical ranges follow the same
        /// pattern: the first ends at 31 with All = 32, and the second ends at kGPIOut40 (39) with
        /// All = 40.
        /// </summary>
        kGPIOutLastLogical = (kGPIOut32),	// 	Last logical GPI Out defined by API
        kGPIOutAllLogical = (kGPIOutLastLogical + 1),

        kGPIOutLastPhysicalMissouri = (kGPIOut32),			// Missouri/Stuttgart GPI Outs
        kGPIOutAllMissouri = (kGPIOutLastPhysicalMissouri + 1),

        kGPIOutLastPhysicalEnchilada = (kGPIOut40),		//  Enchilada GPI Outs
        kGPIOutAllEnchilada = (kGPIOutLastPhysicalEnchilada + 1)
    };
    public enum E_ImageComponents
    {
        kVideoOnly = 0,
        kAudioVideo,
        kVideoAndKey,
        kAllStreams
    };
    public enum E_InputOrientation
    {
        kNormal = 0,
        kReverse
    };
    public enum E_ItemType
    {
        /// <summary>
        /// The values are distinct powers of two from 1 to 1024, so they can be ORed into a mask;
        /// for example, jfFolder | jfFTPFolder is 4 | 128 = 132. No member is 0, and without a
        /// Flags attribute, ToString prints 132 as a bare number.
        /// </summary>
        jfNoItem = 1,
        jfDrive = 2,
        jfFolder = 4,
        jfBundle = 8,
        jfBrowsableBundle = 16,
        jfFile = 32,
        jfFTPFile = 64,
        jfFTPFolder = 128,
        jfFTPBundle = 256,
        jfFTPBrowsableBundle = 512,
        jfNetwork = 1024,
    };

    public enum E_JobActivity
    {
        kNoop = 0,
        kLoad,
        kSave
    };
    public enum E_JobState
    {
        kOK = 0,
        kWriteProtected,
        kDoesNotExist,
        kMountingPointNotAvailable,
        kErrBadContents,
        kOperationCanceled,
        kOperationPaused,
        kErrUnknown,
    };
    public enum E_JobListState
    {
        /// <summary>
        /// Codes are numbered in hundreds like HTTP status codes: 2xx, 3xx, 4xx and 5xx. Integer
        /// division by 100 gives the group; for example, 404 / 100 = 4. There is no member for 0 or
        /// 402.
        /// </summary>
        kOK = 200,
        kCreated = 201,
        kAccepted = 202,
        kPartialInformation = 203,

        kMoved = 301,
        kFound = 302,
        kMethod = 303,
        kNotModified = 304,
        
        kBadRequest = 400,
        kUnauthorized = 401,
        kForbidden = 403,
        kNotFound = 404,

        kInternalError = 500,
        kNotImplemented = 501,
        kOverloaded = 502,
        kTimeout = 503,
    };
    public enum E_K2SummitChannelType
    {
        kChnTypeUnknown = 0,
        kChnTypePlayerRecorder,
        kChnType3DVidKeyRecorder,
        kChnType3DVidKeyPlayer,
        kChnTypeMultiCamRecorder,
        kChnTypeSupSloMoRecorder,

        /// <summary>
        /// kChnTypeMax equals the last real type (5), so it is an inclusive bound.
        /// </summary>
        kChnTypeMax = (kChnTypeSupSloMoRecorder)
    };
    public enum E_KeyChainID
    {
        kKeyChainNone = 0,

        kKeyChain1,
        kKeyChain2,
        kKeyChain3,
        kKeyChain4,
        kKeyChain5,
        kKeyChain6,
        kKeyChain7,
        kKeyChain8,
        kKeyChain9,
        kKeyChain10,
        kKeyChain11,
        kKeyChain12,
        kKeyChain13,
        kKeyChain14,
        kKeyChain15,

        /// <summary>
        /// kKeyChainMax is kKeyChain15 (15), inclusive, and kKeyChainAll is 16. kKeyChainNone is 0.
        /// </summary>
        kKeyChainMax = (kKeyChain15),
        kKeyChainAll
    };
    public enum E_KeyStoreFillCutGrab
    {
        /// <summary>
        /// Numbering starts at 1, so Fill1 to Cut2 are 1 to 4, and 0, the default value, names no
        /// member.
        /// </summary>
        kFill1Grab = 1,
        kFill2Grab,
        kCut1Grab,
        kCut2Grab
    };
    public enum E_KeyStoreLoadFillCut
    {
        kFS1 = 3,
        kFS2 = 6,
        kLive = 7
    };
    /// <summary>
    /// Flags that can be combined to define the keyer attributes to be copied or swapped.
    /// </summary>
    public enum E_KeyerCopySwapOptions
    {
        /// <summary>
        /// Each option is a single bit, so options combine with |. For example, kKeyerIncludeWipes
        /// | kKeyerIncludeMattes is 3, and all four together are 15. There is no zero member, and
        /// without a Flags attribute, ToString prints combinations as numbers.
        /// </summary>
        kKeyerIncludeWipes = 0x0001,
        kKeyerIncludeMattes = 0x0002,
        kKeyerIncludeIDpm = 0x0004,
        kKeyerInclude2Dpm = 0x0008
    };
    public enum E_KeyerGroup
    {
        KeyerGrpNone = -1,

        KeyerGrpFirst = 0,

        KeyerGrpVideoProc = (KeyerGrpFirst),
        KeyerGrpKeyerWipe,
        KeyerGrpBoxGen,
        KeyerGrpMaskSetup,
        KeyerGrpOpacity,
        KeyerGrpSetup,
        KeyerGrpChroma,
        KeyerGrpPstPtnSize, //7
        KeyerGrpPstPtnBorder,
        KeyerGrpPstPtnColor,
        KeyerGrpPstPtnWash,
        KeyerGrpBLineWash,  //11
        KeyerGrpBLineSetup,
        KeyerGrpBLineColor, //13
        KeyerGrpMatFillColor,
        KeyerGrpMatFillWash,

        /// <summary>
        /// The groups run from 0 to 15, with KeyerGrpLast = 15 inclusive, which makes 16 groups.
        /// KeyerGrpNone (-1) lies below the range.
        /// </summary>
        KeyerGrpLast = (KeyerGrpMatFillWash)
    };
    public enum E_KeyerIncarnation
    {
        kNoKeyerIncarnate = -1,

        kFullKeyer,
        kSimpleKeyer,
        kEDPMChannel,

        kNoESKeyer, // no extended source keyers -- 2dpm
        kMaxKeyerAvatar = (kNoESKeyer),

        /// <summary>
        /// kFullKeyer is 0, kMaxKeyerAvatar is kNoESKeyer (3), and kKeyerIncarnations is 4, the
        /// number of incarnations from 0 to 3. kNoKeyerIncarnate is -1 and is not counted.
        /// </summary>
        kKeyerIncarnations
    };

    public enum E_KeyerMode
    {
        kFixLinear,
        kAdjLinear,
        kLumaKey,
        kChromaKey,
        kPresetPattern
    };
    public enum E_KeyerPstPttnSource
    {
        kKeyerPstPttnNone = 0,

        kKeyerPstPttnPrimaryWipeSource,
        kKeyerPstPttnSecondaryWipeSource,
        kKeyerPstPttnKeyerWipeSource,
        kKeyerPstPttnBoxSource,
        kKeyerPstPttnUtility1Source,
        kKeyerPstPttnUtility2Source,
        kKeyerPstPttnWipe3source,
        kKeyerPstPttnWipe4source,
        kKeyerPstPttnKeyerWipe2Source
    };
    public enum E_KeyerShapingControl
    {
        KeyerShapingAuto = 0,
        KeyerShapingOff,
        KeyerShapingForceOn
    };
    public enum E_KeyerWashGen
    {
        FillWashGen = 0,
        PstPttnBlineWashGen,
        WashGenAll
    };

    public enum E_KeyerWipeGen
    {
        kKeyerWipeGen1 = 0,
        kKeyerWipeGen2,
        kKeyerWipeGenAll,
    };

    public enum E_KfActiveCursor
    {
        kTimelineTime = 0,
        kTimelineEdit
    };
    public enum E_KfClipboard
    {
        kKfClipboardCut = 0,
        kKfClipboardCopy,
        kKfClipboardPaste
    };
    public enum E_KfEffectDuration
    {
        kKfNaturalDuration = 0,
        kKfEffDurAbsolute,
        kKfEffDurRelative
    };
    public enum E_DefinitionType
    {
        kStandardDefinition = 0,
        kDefinitionFirst = (kStandardDefinition),
        kHighDefinition = 1,
        kDefinitionLast = (kHighDefinition),
        /// <summary>
        /// kDefinitionDefault is high definition (1), while default(E_DefinitionType) is 0,
        /// standard definition.
        /// </summary>
        kDefinitionDefault = (kHighDefinition),
    };
    public enum E_DeviceTransportMode
    {
        kModeNone       = 0,
        /// <summary>
        /// Modifier bits 12 to 15 and base modes in bits 0 to 5 never overlap. A test such as (mode
        /// &amp; kModePlay) != 0 matches every play variant, but an equality test against kModePlay
        /// matches only plain play.
        /// </summary>
        kModeVariable   = 1<<12,
        kModeShuttle    = 1<<13,
        kModeJog        = 1<<14,
        kModeReverse    = 1<<15,
        kModePlay       = 1<<0,
        kModeStop       = 1<<1,
        kModeRewind     = 1<<2,
        kModeFastFwd    = 1<<3,
        kModeEject      = 1<<4,
        kModeRecord     = 1<<5,

        /// <summary>
        /// Because the bits are distinct, + gives the same result as |. For example,
        /// kModeRevVariablePlay = 0x8000 + 0x1000 + 0x1 = 36865.
        /// </summary>
        kModeVariablePlay       = kModeVariable + kModePlay,
        kModeShuttlePlay        = kModeShuttle + kModePlay,
        kModeJogPlay            = kModeJog + kModePlay,

        kModeRevPlay            = kModeReverse + kModePlay,
        kModeRevVariablePlay    = kModeReverse + kModeVariable + kModePlay,
        kModeRevShuttlePlay     = kModeReverse + kModeShuttle + kModePlay,
        kModeRevJogPlay         = kModeReverse + kModeJog + kModePlay
    };
    public enum E_DiskStatus
    {
        kDiskIdle = 0,
        kDiskExitedWithError,
        kDiskLoading,
        kDiskSaving,
        kDiskFirstUse,
        kDiskAborting,
    };
    public enum E_DveDeviceType
    {
        kDve1 = 0,
        kDve2,
        kDveAll,
        kDveFirst = (kDve1),
        /// <summary>
        /// kDveAll (2) comes before these aliases, and kDveLast is kDve2 (1), so a loop from First
        /// to Last covers both DVEs and excludes All.
        /// </summary>
        kDveLast = (kDve2)
    };
    #endregion enums
}
