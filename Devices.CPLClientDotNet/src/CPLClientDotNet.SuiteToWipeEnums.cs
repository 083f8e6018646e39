namespace Devices.CPLClientDotNet
{
    /// <summary>
    /// This is a list of types which can be subscribed to in the CPL domain.
    /// </summary>
    public enum E_SuiteDevType
    {
        /// <summary>
        /// The values are explicit and listed from highest to lowest. Numbering them implicitly
        /// would change every value. SDTUnknown (-1) means no type was given.
        /// </summary>
        SDTSSChannelPair = 20, // A Channel Pair.
        SDTMachineCtrlUndefined = 19, // Unknown type of machine.
        SDTMachineCtrlStillStore = 18, // Still Store.
        SDTMachineCtrlProfile = 17, // Profile.
        SDTMachineCtrlCharGen = 16, // Third party character generator(s).
        SDTMachineCtrlDDR = 15, // Disk Recorder.
        SDTMachineCtrlVTR = 14, // Video Tape Recorder.
        SDTMachineCtrlDVE = 13, // DVE.
        SDTChromaKey = 12, // Chroma Key component of Keyer.
        SDTTransformEngine = 11, // Transform Engine or Shape Engine.
        SDTBkgdGen = 10, // Background Generator.
        SDTPBus2 = 9, // PBus2 device.
        SDTProtocol = 8,
        SDTAux = 7, // AUX.
        SDTDVE = 6, // Digital Video Effect.
        SDTRouterSource = 5, // Architecture Router source port.
        SDTRouter = 4, // Architecture Router.
        SDTGPIOutput = 3, // GPI output.
        SDTSSOutput = 2, // Serial and Image Stream Module output.
        SDTSSInput = 1, // Serial and Image Stream Module input.
        SDTME = 0, // Mix Effects Key.
        SDTUnknown = -1 // No device type specified.
    };

    /// <summary>
    /// This is a list of possible Suite ID which a CPL client can specify.
    /// </summary>
    public enum E_SuiteIDType
    {        
        /// <summary>
        /// kSuitePhysical and kSuiteAll are both 2, so the value alone cannot tell them apart.
        /// kSuiteNone (3) and kSuiteResourceNone (4) come after them.
        /// </summary>
        kSuite2 = 1,

        kSuite1 = 0, // First Suite.

        kSuiteNeither = -1,
        kSuiteHigh = kSuite2,
        kSuiteLow = kSuite1,
        kSuitePhysical = 2,
        kSuiteDefault = kSuite1,
        kSuiteResourceNone = 4, // No Suite specified in Resource Manager to release a request.
        kSuiteNone = 3, // No Suite specified.
        kSuiteAll = 2, // to read/write to all suites.
    };

    public enum E_SuitePermissionDef
    {
        /// <summary>
        /// Each surface holds a two-bit E_SurfacePermission field, so read is 1, write is 2 and
        /// read-write is 3 within that field. Surface 1A uses bits 0-1, 1B bits 2-3, 2A bits 4-5
        /// and 2B bits 6-7, all in the lower 16 bits. The non-suite field starts at bit 16, so
        /// kNonDef_rw is 3 &lt;&lt; 16 = 0x30000.
        /// </summary>
        kNonDef_w = (int)E_SurfacePermission.SPWrite << 16,

        kNonDef_r = (int)E_SurfacePermission.SPRead << 16,

        kNonDef_rw = (int)E_SurfacePermission.SPReadWrite << 16,

        /// <summary>
        /// This is zero, so it only means "nothing assigned" when it stands alone. ORing it into
        /// another value changes nothing.
        /// </summary>
        kSSurfNotAssigned = (int)E_SurfacePermission.SPNotAssigned,

        kSSurf1A_r = (int)E_SurfacePermission.SPRead << 0,

        kSSurf1A_w = (int)E_SurfacePermission.SPWrite << 0,

        kSSurf1A_rw = (int)E_SurfacePermission.SPReadWrite << 0,

        kSSurf1B_r = (int)E_SurfacePermission.SPRead << 2,

        kSSurf1B_w = (int)E_SurfacePermission.SPWrite << 2,

        kSSurf1B_rw = (int)E_SurfacePermission.SPReadWrite << 2,

        /// <summary>
        /// Adding is the same as ORing here because the surface fields never overlap. Suite 1
        /// read-only is 0x01 + 0x04 = 0x05.
        /// </summary>
        kSuite1_ReadOnly = kSSurf1A_r + kSSurf1B_r,

        /// <summary>
        /// 0x03 + 0x0C = 0x0F.
        /// </summary>
        kSuite1_Full = kSSurf1A_rw + kSSurf1B_rw,

        kSSurf2A_r = (int)E_SurfacePermission.SPRead << 4,

        kSSurf2A_w = (int)E_SurfacePermission.SPWrite << 4,

        kSSurf2A_rw = (int)E_SurfacePermission.SPReadWrite << 4,

        kSSurf2B_r = (int)E_SurfacePermission.SPRead << 6,

        kSSurf2B_w = (int)E_SurfacePermission.SPWrite << 6,

        kSSurf2B_rw = (int)E_SurfacePermission.SPReadWrite << 6,

        /// <summary>
        /// 0x10 + 0x40 = 0x50.
        /// </summary>
        kSuite2_ReadOnly = kSSurf2A_r + kSSurf2B_r,

        /// <summary>
        /// 0x30 + 0xC0 = 0xF0.
        /// </summary>
        kSuite2_Full = kSSurf2A_rw + kSSurf2B_rw,

        /// <summary>
        /// 0x05 + 0x50 = 0x55. The non-suite bits are not included.
        /// </summary>
        kSuiteAll_ReadOnly = kSuite1_ReadOnly + kSuite2_ReadOnly,

        /// <summary>
        /// 0x0F + 0xF0 = 0xFF. This covers both suites but not the non-suite field above bit 16.
        /// </summary>
        kSuiteAll_Full = kSuite1_Full + kSuite2_Full,

        // Create a shortcut for the most useful combo.
        kDefault = kSuite1_Full
    };

    /// <summary>
    /// A list of the Profile State file sections.
    /// </summary>
    public enum E_SuiteProfileFileSections
    {
        /// <summary>
        /// Each section has its own bit, so sections can be ORed together. kSourcePatch is declared
        /// last but takes bit 2, which keeps bits 0-10 contiguous. All sections together are 0x7FF.
        /// </summary>
        kResourceAllocation = 1 << 0,
        kEmemPrefs = 1 << 1,
        kSourceVideoAdjustments = 1 << 3,
        kDefaultKeyframe = 1 << 4,
        kReentryPrefs = 1 << 5,
        kSafeTitle = 1 << 6,
        kGpiInputs = 1 << 7,
        kKeyChains = 1 << 8,
        kPBusGpiEnables = 1 << 9,
        kSourceMemoryEnabled = 1 << 10,
        kSourcePatch = 1 << 2
    };

    /// <summary>
    /// This is a list of permissions that a Suite could have to access a particular source.
    ///
    /// <para>This generic set of bits allows the use of E_SuitePermissionDef values to specify
    /// what a given suite has access to, and to specify what is to be allowed in a Get or Set.</para>
    ///
    /// <para>This list is generic to allow this enum to be used for multiple source types.
    /// The bit fields are part of a large number, the lower 16 of which are the sources enabled
    /// for Suite 1 or 2 and the upper 16 of which are for the Non Suite source.</para>
    /// </summary>
    public enum E_SurfacePermission
    {
        SPNotAssigned = 0,
        SPRead = 0x01,
        SPWrite = 0x02,
        SPReadWrite = 0x03
    }

    /// <summary>
    /// This is a list of bitfield values for the various Sections in the E_SysConfig file,
    /// and can be used to load sections from other files.
    /// </summary>
    public enum E_SysConfigFileSections
    {
        /// <summary>
        /// Each section has one bit, bits 0-11, so all sections together are 0xFFF.
        /// </summary>
        kSourceDefine = 1 << 0,
        kMatchDefSetDef = 1 << 1,
        kOutputs = 1 << 2,
        kAuxPanelIP = 1 << 3,
        kPortsAndDevices = 1 << 4,
        kAuxButtonMapping = 1 << 5,
        kAuxPanelDelegation = 1 << 6,
        kTally = 1 << 7,
        kSysConfigRouter = 1 << 8,
        kVideoSettings = 1 << 9,
        kClipStore = 1 << 10,
        kResourceAcquire = 1 << 11
    };

    /// <summary>
    /// This is a list of available Coregistry components.
    /// </summary>
    public enum E_SystemComponents
    {
        /// <summary>
        /// kSystem is 1 and kSystemSwOpsMgr is 0. Values count up from kSystemSuite = 2:
        /// kSystemCopySwapMgr is 3, kSystemSuiteComm2 is 16, kSystemSuite2 is 17 and kSystemAll is
        /// 18.
        /// </summary>
        kSystem = 1,
        kSystemSwOpsMgr = 0,
        kSystemSuite = 2,
        kSystemCopySwapMgr,
        kSystemSuiteComm,
        kSystemFileOpsManager,
        kSystemPBus2Container,
        kSystemResourceMgr,
        kSystemSerialPortMgr,
        kSystemSourceMachinePool,
        kSystemMachineControlPanelMgr,
        /// <summary>
        /// The unused entries hold the numbers 11-15 in place. Removing them would shift every
        /// later value.
        /// </summary>
        kSystemUnused11,
        kSystemUnused12,
        kSystemUnused13,
        kSystemUnused14,
        kSystemUnused15,
        kSystemSuiteComm2,
        kSystemSuite2,
        kSystemAll
    };

    /// <summary>
    /// The values are implicit and run from 0 to 7 in declaration order. Inserting or reordering
    /// entries changes the numbers.
    /// </summary>
    public enum E_SystemModel
    {
        kSystemKalypso,
        kSystemZodiac,
        kSystemKalypsoHD,
        kSystemUnconnected,
        kSystemMissouri,
        kSystemTaKO,
        kSystemKayenneElite,
        kSystemKarreraElite
    };

    /// <summary>
    /// Values for TE corner pinning setting.
    /// </summary>
    public enum E_TECornerPinType
    {
        /// <summary>
        /// kTECPAll is 2, after Source (0) and Target (1).
        /// </summary>
        kTECPSource = 0,
        kTECPTarget,
        kTECPAll
    };

    /// <summary>
    /// Values for Glow settings
    /// </summary>
    public enum E_TEGlowMode
    {
        kTEGlowOff = 0,
        kTEGlowOn,
        kTEGlowOnly,
        kTEGlowOutline,
        /// <summary>
        /// This is an alias for kTEGlowOutline (3), not a separate mode.
        /// </summary>
        kTEGlowModeMax = kTEGlowOutline
    };

    /// <summary>
    /// Values for Path Type setting.
    /// </summary>
    public enum E_TEPathType
    {
        kPathTypeAuto = 0,
        kPathTypeLinear,
        kPathTypeSLinear,
        kPathTypeCurve,
        kPathTypeNone
    };

    /// <summary>
    /// Values for shadow crop setting
    /// </summary>
    public enum E_TEShadowCrop
    {
        /// <summary>
        /// Numbering starts at 1, so separate crop is 2 and 0 is not a named value.
        /// </summary>
        kTEShadowCropFollowImage = 1,
        kTEShadowSeparateCrop
    };

    public enum E_TallyAuxOutputTrib
    {
        /// <summary>
        /// There are 96 outputs with an "a" and a "b" tributary each, numbered 0-191. Output n,
        /// tributary b, is (n - 1) * 2 + 1. For example, 10b is 19.
        /// </summary>
        kTallyAuxOutput1a = 0,
        kTallyAuxOutput1b,
        kTallyAuxOutput2a,
        kTallyAuxOutput2b,
        kTallyAuxOutput3a,
        kTallyAuxOutput3b,
        kTallyAuxOutput4a,
        kTallyAuxOutput4b,
        kTallyAuxOutput5a,
        kTallyAuxOutput5b,
        kTallyAuxOutput6a,
        kTallyAuxOutput6b,
        kTallyAuxOutput7a,
        kTallyAuxOutput7b,
        kTallyAuxOutput8a,
        kTallyAuxOutput8b,
        kTallyAuxOutput9a,
        kTallyAuxOutput9b,
        kTallyAuxOutput10a,
        kTallyAuxOutput10b,
        kTallyAuxOutput11a,
        kTallyAuxOutput11b,
        kTallyAuxOutput12a,
        kTallyAuxOutput12b,
        kTallyAuxOutput13a,
        kTallyAuxOutput13b,
        kTallyAuxOutput14a,
        kTallyAuxOutput14b,
        kTallyAuxOutput15a,
        kTallyAuxOutput15b,
        kTallyAuxOutput16a,
        kTallyAuxOutput16b,
        kTallyAuxOutput17a,
        kTallyAuxOutput17b,
        kTallyAuxOutput18a,
        kTallyAuxOutput18b,
        kTallyAuxOutput19a,
        kTallyAuxOutput19b,
        kTallyAuxOutput20a,
        kTallyAuxOutput20b,
        kTallyAuxOutput21a,
        kTallyAuxOutput21b,
        kTallyAuxOutput22a,
        kTallyAuxOutput22b,
        kTallyAuxOutput23a,
        kTallyAuxOutput23b,
        kTallyAuxOutput24a,
        kTallyAuxOutput24b,
        kTallyAuxOutput25a,
        kTallyAuxOutput25b,
        kTallyAuxOutput26a,
        kTallyAuxOutput26b,
        kTallyAuxOutput27a,
        kTallyAuxOutput27b,
        kTallyAuxOutput28a,
        kTallyAuxOutput28b,
        kTallyAuxOutput29a,
        kTallyAuxOutput29b,
        kTallyAuxOutput30a,
        kTallyAuxOutput30b,
        kTallyAuxOutput31a,
        kTallyAuxOutput31b,
        kTallyAuxOutput32a,
        kTallyAuxOutput32b,
        kTallyAuxOutput33a,
        kTallyAuxOutput33b,
        kTallyAuxOutput34a,
        kTallyAuxOutput34b,
        kTallyAuxOutput35a,
        kTallyAuxOutput35b,
        kTallyAuxOutput36a,
        kTallyAuxOutput36b,
        kTallyAuxOutput37a,
        kTallyAuxOutput37b,
        kTallyAuxOutput38a,
        kTallyAuxOutput38b,
        kTallyAuxOutput39a,
        kTallyAuxOutput39b,
        kTallyAuxOutput40a,
        kTallyAuxOutput40b,
        kTallyAuxOutput41a,
        kTallyAuxOutput41b,
        kTallyAuxOutput42a,
        kTallyAuxOutput42b,
        kTallyAuxOutput43a,
        kTallyAuxOutput43b,
        kTallyAuxOutput44a,
        kTallyAuxOutput44b,
        kTallyAuxOutput45a,
        kTallyAuxOutput45b,
        kTallyAuxOutput46a,
        kTallyAuxOutput46b,
        kTallyAuxOutput47a,
        kTallyAuxOutput47b,
        kTallyAuxOutput48a,
        kTallyAuxOutput48b,
        kTallyAuxOutput49a,
        kTallyAuxOutput49b,
        kTallyAuxOutput50a,
        kTallyAuxOutput50b,
        kTallyAuxOutput51a,
        kTallyAuxOutput51b,
        kTallyAuxOutput52a,
        kTallyAuxOutput52b,
        kTallyAuxOutput53a,
        kTallyAuxOutput53b,
        kTallyAuxOutput54a,
        kTallyAuxOutput54b,
        kTallyAuxOutput55a,
        kTallyAuxOutput55b,
        kTallyAuxOutput56a,
        kTallyAuxOutput56b,
        kTallyAuxOutput57a,
        kTallyAuxOutput57b,
        kTallyAuxOutput58a,
        kTallyAuxOutput58b,
        kTallyAuxOutput59a,
        kTallyAuxOutput59b,
        kTallyAuxOutput60a,
        kTallyAuxOutput60b,
        kTallyAuxOutput61a,
        kTallyAuxOutput61b,
        kTallyAuxOutput62a,
        kTallyAuxOutput62b,
        kTallyAuxOutput63a,
        kTallyAuxOutput63b,
        kTallyAuxOutput64a,
        kTallyAuxOutput64b,
        kTallyAuxOutput65a,
        kTallyAuxOutput65b,
        kTallyAuxOutput66a,
        kTallyAuxOutput66b,
        kTallyAuxOutput67a,
        kTallyAuxOutput67b,
        kTallyAuxOutput68a,
        kTallyAuxOutput68b,
        kTallyAuxOutput69a,
        kTallyAuxOutput69b,
        kTallyAuxOutput70a,
        kTallyAuxOutput70b,
        kTallyAuxOutput71a,
        kTallyAuxOutput71b,
        kTallyAuxOutput72a,
        kTallyAuxOutput72b,
        kTallyAuxOutput73a,
        kTallyAuxOutput73b,
        kTallyAuxOutput74a,
        kTallyAuxOutput74b,
        kTallyAuxOutput75a,
        kTallyAuxOutput75b,
        kTallyAuxOutput76a,
        kTallyAuxOutput76b,
        kTallyAuxOutput77a,
        kTallyAuxOutput77b,
        kTallyAuxOutput78a,
        kTallyAuxOutput78b,
        kTallyAuxOutput79a,
        kTallyAuxOutput79b,
        kTallyAuxOutput80a,
        kTallyAuxOutput80b,
        kTallyAuxOutput81a,
        kTallyAuxOutput81b,
        kTallyAuxOutput82a,
        kTallyAuxOutput82b,
        kTallyAuxOutput83a,
        kTallyAuxOutput83b,
        kTallyAuxOutput84a,
        kTallyAuxOutput84b,
        kTallyAuxOutput85a,
        kTallyAuxOutput85b,
        kTallyAuxOutput86a,
        kTallyAuxOutput86b,
        kTallyAuxOutput87a,
        kTallyAuxOutput87b,
        kTallyAuxOutput88a,
        kTallyAuxOutput88b,
        kTallyAuxOutput89a,
        kTallyAuxOutput89b,
        kTallyAuxOutput90a,
        kTallyAuxOutput90b,
        kTallyAuxOutput91a,
        kTallyAuxOutput91b,
        kTallyAuxOutput92a,
        kTallyAuxOutput92b,
        kTallyAuxOutput93a,
        kTallyAuxOutput93b,
        kTallyAuxOutput94a,
        kTallyAuxOutput94b,
        kTallyAuxOutput95a,
        kTallyAuxOutput95b,
        kTallyAuxOutput96a,
        kTallyAuxOutput96b,
        kTallyAuxOutputMax = kTallyAuxOutput96b,
        kTallyAuxOutputMin = kTallyAuxOutput1a,
        /// <summary>
        /// This is 192, one past kTallyAuxOutputMax (191), which is also the number of tributaries.
        /// </summary>
        kTallyAuxOutputAll = 192,
        kTallyAuxOutputNone = -1
    };

    /// <summary>
    /// This is a full list of the busIsolate Downstream keyers.
    /// </summary>
    public enum E_TallyBusIsoDSKTrib
    {
        kTallyBusIsoDSKTribKey1V = 0,
        kTallyBusIsoDSKTribKey1K,
        kTallyBusIsoDSKTribKey2V,
        kTallyBusIsoDSKTribKey2K,
        kTallyBusIsoDSKTribKey3V,
        kTallyBusIsoDSKTribKey3K,
        kTallyBusIsoDSKTribBkgdA,
        kTallyBusIsoDSKTribBkgdB,
        /// <summary>
        /// Min and Max are aliases for the first and last keyer tributaries, 0 and 7.
        /// </summary>
        kTallyBusIsoDSKTribMin = kTallyBusIsoDSKTribKey1V,
        kTallyBusIsoDSKTribMax = kTallyBusIsoDSKTribBkgdB,
        kTallyBusIsoDSKTribNone = -1
    };

    public enum E_TallyBusIsoMETrib
    {
        kTallyBusIsoMETribKey1V = 0,
        kTallyBusIsoMETribKey1K = 1,
        kTallyBusIsoMETribKey2V = 2,
        kTallyBusIsoMETribKey2K = 3,
        kTallyBusIsoMETribKey3V = 4,
        kTallyBusIsoMETribKey3K = 5,
        kTallyBusIsoMETribKey4V = 6,
        kTallyBusIsoMETribKey4K = 7,
        kTallyBusIsoMETribKey5V = 8,
        kTallyBusIsoMETribKey5K = 9,
        kTallyBusIsoMETribKey6V = 10,
        kTallyBusIsoMETribKey6K = 11,
        kTallyBusIsoMETribBkgdA = 12,
        kTallyBusIsoMETribBkgdB = 13,
        kTallyBusIsoMETribUtil1 = 14,
        kTallyBusIsoMETribUtil2 = 15,
        kTallyBusIsoMETribMin = kTallyBusIsoMETribKey1V, 
        kTallyBusIsoMETribMax = kTallyBusIsoMETribUtil2, 
        /// <summary>
        /// This is 16, one past kTallyBusIsoMETribMax (15).
        /// </summary>
        kTallyBusIsoTribAll = 16,
        kTallyBusIsoMETribNone = -1
    };

    /// <summary>
    /// This is a full list of the Tally Calculation Groups.
    /// </summary>
    public enum E_TallyCalcLevel
    {
        kTallyOutputLevelME1 = 0,
        kTallyOutputLevelME2 = 1,
        kTallyOutputLevelME3 = 2,
        kTallyOutputLevelDSK = 3,
        kTallyOutputLevelAux = 4,
        kTallyOutputLevelMin = kTallyOutputLevelME1,
        kTallyOutputLevelMax = kTallyOutputLevelAux,
        /// <summary>
        /// This is one past kTallyOutputLevelMax (4).
        /// </summary>
        kTallyOutputLevelAll = 5,
        kTallyOutputLevelNone = -1
    };

    /// <summary>
    /// This is a list of the Downstream Keyer Lookaheads.
    /// </summary>
    public enum E_TallyDSKLookAheadTrib
    {
        kTallyDSKLookAheadTribPvwA = 0,
        kTallyDSKLookAheadTribPvwB,
        kTallyDSKLookAheadTribMin = kTallyDSKLookAheadTribPvwA,
        kTallyDSKLookAheadTribMax = kTallyDSKLookAheadTribPvwB,
        /// <summary>
        /// An implicit value continues from the alias just before it, so this is 2, one past Max.
        /// </summary>
        kTallyDSKLookAheadTribAll,
        kTallyDSKLookAheadTribNone = -1
    };

    /// <summary>
    /// This is a list of the Downstream Keyer Outputs.
    /// </summary>
    public enum E_TallyDSKOutputTrib
    {
        kTallyDSKOutputTribPgmA = 0,
        kTallyDSKOutputTribPvwA,
        kTallyDSKOutputTribPgmB,
        kTallyDSKOutputTribPvwB,
        kTallyDSKOutputTribMin = kTallyDSKOutputTribPgmA,
        kTallyDSKOutputTribMax = kTallyDSKOutputTribPvwB,
        /// <summary>
        /// This follows the Max alias and equals 4.
        /// </summary>
        kTallyDSKOutputTribAll,
        kTallyDSKOutputTribNone = -1
    };

    /// <summary>
    /// This is a list of the Mix-Effects Lookaheads
    /// </summary>
    public enum E_TallyMELookAheadTrib
    {
        kTallyMELookAheadTribLAP = 0,
        kTallyMELookAheadTribMin = kTallyMELookAheadTribLAP,
        kTallyMELookAheadTribMax = kTallyMELookAheadTribLAP,
        /// <summary>
        /// This follows Max (0) and equals 1.
        /// </summary>
        kTallyMELookAheadTribAll,
        kTallyMELookAheadTribNone = -1
    };

    /// <summary>
    /// This is a list of the Mix-Effets Tallies
    /// </summary>
    public enum E_TallyMEOutputTrib
    {
        kTallyMEOutputTribPgm = 0,
        kTallyMEOutputTribPvw,
        kTallyMEOutputTribMin = kTallyMEOutputTribPgm,
        kTallyMEOutputTribMax = kTallyMEOutputTribPvw,
        /// <summary>
        /// This follows Max (1) and equals 2.
        /// </summary>
        kTallyMEOutputTribAll,
        kTallyMEOutputTribNone = -1
    };

    /// <summary>
    /// This is a full list of the relay blocks.
    /// </summary>
    public enum E_TallyRelayBlk
    {
        kTallyRelayBlk1 = 0,
        kTallyRelayBlk2,
        kTallyRelayBlk3,
        kTallyRelayBlk4,
        kTallyRelayBlkMin = kTallyRelayBlk1,
        kTallyRelayBlkMax = kTallyRelayBlk4,
        /// <summary>
        /// This follows Max (3) and equals 4.
        /// </summary>
        kTallyRelayBlkAll,
        kTallyRelayNone = -1
    };

    /// <summary>
    /// This is a list of the Tally types.
    /// </summary>
    public enum E_TallyType
    {
        kTallyLookAhead = 0,
        kTallyOutput,
        kTallyBusSelection,
        kTallyMin = kTallyLookAhead,
        kTallyMax = kTallyBusSelection,
        /// <summary>
        /// This follows Max (2) and equals 3.
        /// </summary>
        kTallyAll,
        kTallyNone = -1
    };

    /// <summary>
    /// A list of the available Test Patterns.
    /// </summary>
    public enum E_TestPatternTestSignal
    {
        /// <summary>
        /// The names First, Default and SmpteBars all share 0.
        /// </summary>
        kTestPatternFirst = 0,
        kTestPatternDefault = 0,
        kTestPatternSmpteBars = 0,
        kTestPatternBars100Percent,
        kTestPatternHTimingPulse,
        kTestPatternFrequencySweep,
        kTestPatternPulseAndBar,
        kTestPatternChromaRainbow,
        kTestPatternHorizontalRamp,
        kTestPatternPathological,
        /// <summary>
        /// kTestPatternLast is 7, but four more patterns follow, numbered 8-11. kTestPatternLast_E
        /// is 11. A loop bounded by kTestPatternLast skips them.
        /// </summary>
        kTestPatternLast = kTestPatternPathological,
        kTestPatternSplitBars,
        kTestPatternBars75Percent,
        kTestPatternPathologicalPLL,
        kTestPatternPathologicalEQ,
        kTestPatternLast_E = kTestPatternPathologicalEQ
    };

    /// <summary>
    /// A list of possible Timecode Modes.
    /// </summary>
    public enum E_TimecodeMode
    {
        /// <summary>
        /// LTC is 1 and VITC is 2, so both together is 3 (1 | 2). The timers are 4 and 8.
        /// </summary>
        kLTCMode = 1,
        kVITCMode,
        kBothVITCAndLTCMode,
        kTimer1Mode = 4,
        /// <summary>
        /// The default is Timer1, which is 4.
        /// </summary>
        kDefaultTimeCode = 4,
        kTimer2Mode = 8,
        /// <summary>
        /// This is 7, which is 1 | 2 | 4. It does not include kTimer2Mode (8).
        /// </summary>
        kAllTimeCodes = 7
    };

    /// <summary>
    /// A list of the possible types of Timecode.
    /// </summary>
    public enum E_TimecodeSourceType
    {
        kTCTypeNone = 0,
        kTCTypeAncillaryVITC,
        kTCTypeVITC,
        kTCTypeLTC,
        kTCTypeAncillaryLTC,
        kTCTypeTimeOfDay,
        kTCTypeStartTime,
        /// <summary>
        /// Max is 6, and kTCTypeAll follows it as 7.
        /// </summary>
        kTCTypeMax = kTCTypeStartTime,
        kTCTypeAll
    };

    /// <summary>
    /// A list of the Transition Groups.
    /// </summary>
    public enum E_TransGroups
    {
        TransGrpNone = -1,
        TransGrpFirst = 0,
        /// <summary>
        /// Border shares 0 with TransGrpFirst, and TransGrpLast is 3.
        /// </summary>
        TransGrpBorder = 0,
        TransGrpMatteColor,
        TransGrpMatteWash,
        TransGrpTransRamp,
        TransGrpLast = TransGrpTransRamp
    };

    public enum E_TransWipe
    {
        /// <summary>
        /// TransitionWipeAll is 2, the count of wipes.
        /// </summary>
        TransitionWipe1 = 0,
        TransitionWipe2,
        TransitionWipeAll
    };

    public enum E_TransWipeGenType
    {
        /// <summary>
        /// TransWipeGenAll is 2, the count of generators.
        /// </summary>
        TransWipeWashGen = 0,
        TransWipeMatteGen,
        TransWipeGenAll
    };

    public enum E_TransformParameter
    {
        /// <summary>
        /// The values overlap. SkewX, SkewY and SkewZ (2-4) equal SpinSourceX, SpinSourceY and
        /// SpinSourceZ, and Axis equals Locate (0). A switch cannot list both names of a pair, and
        /// ToString of a shared value may give either name. SpinTargetZ is 7, and Aspect continues
        /// at 8 through PostLocate at 10.
        /// </summary>
        Locate = 0,
        Rotate,
        SpinSourceX,
        SpinSourceY,
        SpinSourceZ,
        SpinTargetX,
        SpinTargetY,
        SpinTargetZ,
        SkewX = 2,
        SkewY,
        SkewZ,
        Aspect = 8,
        Perspective,
        PostLocate,
        Axis = 0,
    };

    /// <summary>
    /// The Cpl2Unsubscribe command parameter
    /// </summary>
    public enum E_UnsubscribeFlags
    {
        /// <summary>
        /// These are sequential codes, not bit flags. 3 means "clear subscriptions" and is not
        /// Cancel | CancelSubscription.
        /// </summary>
        kCpl2CancelService = 1,
        kCpl2CancelSubscription = 2, // the subscription reqest that matches "req",
        kCpl2ClearSubscriptions = 3, // all subscriptions in subscription request "req",
        kCpl2ClearAllSubscriptions = 4 // all subscriptions for all subscription requests,
    };

    public enum E_VideoAspect
    {
        /// <summary>
        /// kVideoAspectFirst and kVideoAspectDefault are both 0, and kVideoAspectLast is 1.
        /// </summary>
        kAspectRatio4X3 = 0,
        kVideoAspectFirst = kAspectRatio4X3,
        kVideoAspectDefault = kAspectRatio4X3,
        kAspectRatio16X9,
        kVideoAspectLast = kAspectRatio16X9
    }

    /// <summary>
    /// Valid field dominance values.
    /// </summary>
    public enum E_VideoFieldDominance
    {
        /// <summary>
        /// Numbering starts at 1, so Even is 2 and Any is 3.
        /// </summary>
        FieldDominanceOdd = 1,
        FieldDominanceEven,
        FieldDominanceAny
    };

    /// <summary>
    /// Video Framerates
    /// </summary>
    public enum E_VideoFrameRate
    {
        /// <summary>
        /// Each fractional rate has the same value as its whole rate: 23.97 is 24, 29.97 is 30,
        /// 47.95 is 48 and 59.94 is 60. The enum alone cannot tell them apart, and duplicate values
        /// cannot both appear as case labels. kHzUndefined is 999, outside the 24-60 range.
        /// </summary>
        kHz24 = 24,
        kHz2397 = 24,
        kHz25 = 25,
        kHz2997 = 30,
        kHz30 = 30,
        kHz4795 = 48,
        kHz48 = 48,
        kHz50 = 50,
        kHz5994 = 60,
        kHz60 = 60,
        kHzDefault = kHz60,
        kHzFirst = kHz24,
        kHzLast = kHz60,
        kHzUndefined = 999
    };

    /// <summary>
    /// Sets the source for border composition.
    /// </summary>
    public enum E_WipeBorderSourceType
    {
        kWipeBorderSourceMatte = 0,
        kWipeBorderSourceUtility1,
        kWipeBorderSourceUtility2
    };

    public enum E_WipeDirection
    {
        kForward = 0,
        kReverse,
    };

    public enum E_WipeGroups
    {
        WipeGrpAspectOrRotate = 0,
        WipeGrpPos,
        WipeGrpMod,
        WipeGrpSplits,
        WipeGrpPatMix
    };

    public enum E_WipeTransitionSource
    {
        /// <summary>
        /// The numbered values run 0-7 with no gaps. None is 0, Complex1 is 1, Complex2 is 2,
        /// Utility1 is 3, Utility2 is 4, Complex3 is 5, Complex4 is 6 and All is 7. Complex1 is an
        /// alias for Complex.
        /// </summary>
        kWipeTransitionSourceAll = 7,
        kWipeTransitionSourceNone = 0,
        kWipeTransitionSourceComplex,
        kWipeTransitionSourceComplex1 = kWipeTransitionSourceComplex,
        kWipeTransitionSourceComplex2,
        kWipeTransitionSourceComplex3 = 5,
        kWipeTransitionSourceComplex4,
        kWipeTransitionSourceUtility1 = 3,
        kWipeTransitionSourceUtility2
    };

    public enum E_boardStateNum
    {
        /// <summary>
        /// kBoardStateNotInserted shares 0 with Min. Unknown (-1) lies outside the range Min to
        /// Max.
        /// </summary>
        kBoardStateNumMin = 0,
        kBoardStateNumUnknown = -1,
        kBoardStateNotInserted = 0,
        kBoardStateOpen = 1,
        kBoardStateExtOpen = 2,
        kBoardStateOperational = 3,
        kBoardStateFailure = 4,
        kBoardStateOutOfService = 5,
        kBoardStateNumMax = kBoardStateOutOfService,
        /// <summary>
        /// This is 6, the count of states from 0 to 5, so it can size an array indexed by state.
        /// </summary>
        kNumBoardStateNum = kBoardStateNumMax + 1 
    };

    /// <summary>
    /// This is a list of headers used when accessing individual DPM parameters.
    /// The header is added to the "iDPMIDType" command to access any DPM variable.
    /// The different values serve as a subset to help the developer.
    /// </summary>
    public enum E_iDPMDIDHeader
    {
        /// <summary>
        /// A header is added to a parameter ID to form the full DPM identifier, so the header
        /// carries the high-order bits.
        /// </summary>
        GlobalPri = 0x03000000,
        GlobalPriPath = 0x55000000,
        ShadowColor = 0x7B000000,
        /// <summary>
        /// Unlike the other headers, this one also sets bit 12 (0x1000), above LightingColor's
        /// 0x7A000000.
        /// </summary>
        LightingFlareColor = 0x7A001000,
        LightingColor = 0x7A000000,
        Lighting = 0x79000000,
        /// <summary>
        /// Picture, Shadow, Kurl, SplitMirror, Glow, Defocus and Recursive all share 0x4D000000.
        /// Converting that value back to a name cannot recover which one was meant.
        /// </summary>
        Picture = 0x4D000000,
        Shadow = 0x4D000000,
        Kurl = 0x4D000000,
        SplitMirror = 0x4D000000,
        Glow = 0x4D000000,
        Defocus = 0x4D000000,
        Recursive = 0x4D000000,
        Transform = 0x54000000
    };

    /// <summary>
    /// This is a list of values used when accessing DPM menu parameters.
    /// </summary>
    public enum E_iDPMMenuParameter
    {
        /// <summary>
        /// These values are not in declaration order and are not contiguous. There is no entry
        /// between 0x09 and 0x0f. Shadow, Kurl, SplitMirror and Glow here are separate from the
        /// same names in E_iDPMDIDHeader.
        /// </summary>
        Blur = 0x07,
        Interpolation = 0x05,
        Crop = 0x04,
        Shadow = 0x06,
        Kurl = 0x08,
        SplitMirror = 0x09,
        Glow = 0x0f,
        Defocus = 0x10,
        OutputRecursive = 0x11,
        Corner = 0x12,
        OutsideBorder = 0x13,
        Skew = 0x03,
        Resizer = 0x14
    };

    public enum EfxSendBusIDType
    {
        /// <summary>
        /// Buses 1-8 are 0-7, and kEfxSendBusAll is 8, which is also the bus count.
        /// </summary>
        kEfxSendBus1 = 0,
        kEfxSendBus2,
        kEfxSendBus3,
        kEfxSendBus4,
        kEfxSendBus5,
        kEfxSendBus6,
        kEfxSendBus7,
        kEfxSendBus8,
        kEfxSendBusAll
    };
}
