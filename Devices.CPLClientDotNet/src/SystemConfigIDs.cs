/*
 * Defines integer ids for rotation, positioners, pixel rate, aux panels, I/O boards, routers,
 * reference inputs, scalers, scan types, servers, sources, machines, protocols, counts and
 * substitution tables. Many enums add Min/Max, First/Last or Default aliases over their members.
 * E_SubLevelCount takes its ME counts from E_PhysicalKayenneMEID, so changing that enum changes
 * these counts.
 */
namespace Devices.CPLClientDotNet
{
    public enum E_RotationIDType
    {
        kRotationAngle,
        kRotationSpeed,
        kRotationMagnitude,
        kRotationAll
    }

    public enum E_PositionerIDType
    {
        kPositionerOff,
        kPositionerNormal,
        kPositionerAuto
    }

    public enum E_PixelRateType
    {
        kHDPixelRate7417MHz,
        kHDPixelRate7425MHz,

        kHDPixelRateLast = kHDPixelRate7425MHz,
        kHDPixelRateFirst = kHDPixelRate7417MHz,
        kHDPixelRateDefault = kHDPixelRateFirst
    }

    public enum E_RemAuxPanelDestType
    {
        kAuxPanelDestSingle,
        kAuxPanelDestMulti
    }

    public enum E_RemAuxPanelType
    {
        kAuxPanelSerial = 0,
        kAuxPanelEthernet
    }

    public enum E_PrimaryInputBoard
    {
        kPrimaryIn1_32,
        kPrimaryIn33_64,
        kPrimaryIn65_96,
        kPrimaryIn97_128,
        kPrimaryIn129_160,

        /// <summary>
        /// kPrimaryInputBoards takes 5, the number of boards above it.
        /// </summary>
        kPrimaryInputBoards
    }

    public enum E_PrimaryOutputBoard
    {
        kPrimaryOut1_16,
        kPrimaryOut17_32,
        kPrimaryOut33_48,
        kPrimaryOut49_64,

        /// <summary>
        /// kPrimaryOutputBoards takes 4, the number of boards above it.
        /// </summary>
        kPrimaryOutputBoards
    }

    /// <summary>
    /// kRouterAll (2) follows the two routers, while First and Last alias them, so First to Last
    /// spans 0 to 1.
    /// </summary>
    public enum E_RouterIDType
    {
        kRouter1,
        kRouter2,
        kRouterAll,
        kRouterFirst = kRouter1,
        kRouterLast = kRouter2
    }

    /// <summary>
    /// Values are not in declaration order: AnalogHD is 0, AnalogSD 1, DigitalHD 2 and DigitalSD 3.
    /// Last is DigitalSD (3), and First and Default are AnalogHD (0).
    /// </summary>
    public enum E_ReferenceInputType
    {
        RefInputAnalogHD,
        RefInputDigitalHD = 2,
        RefInputAnalogSD = 1,
        RefInputDigitalSD = 3,
        RefInputFirst = RefInputAnalogHD,
        RefInputLast = RefInputDigitalSD,
        RefInputDefault = RefInputFirst
    }

    public enum E_ScalerID
    {
        kScaler1,
        kScaler2,
        kScaler3,
        kScaler4,
        kScaler5,
        kScaler6,
        kScaler7,
        kScaler8,
        kScaler9,
        kScaler10,
        kScaler11,
        kScaler12,
        kScaler13,
        kScaler14,
        kScaler15,
        kScaler16,
        kScaler17,
        kScaler18,
        kScaler19,
        kScaler20,
        kScaler21,
        kScaler22,
        kScaler23,
        kScaler24,
        kScaler25,
        kScaler26,
        kScaler27,
        kScaler28,
        kScaler29,
        kScaler30,
        kScaler31,
        kScaler32,
        /// <summary>
        /// kScaler1 to kScaler32 are 0 to 31, so kScalerAll and kScalerCount are both 32.
        /// </summary>
        kScalerAll, kScalerCount = kScalerAll
    }

    public enum E_ScalerFormat
    {
        kScalerFormatSyncScale,
        kScalerFormatLetter,
        kScalerFormatPillar,
        kScalerFormatHCenterCut,
        kScalerFormatVCenterCut,
        kScalerFormatMax = kScalerFormatVCenterCut,
        kScalerFormatMin = kScalerFormatSyncScale,
        kScalerFormatDefault = kScalerFormatMin
    }
    
    public enum E_ScalerLineRate
    {
        kScalerLineRate720p,
        kScalerLineRate1080i,
        kScalerLineRateSDi,
        kScalerLineRateNoVideo,
        kScalerLineRateSDi_16x9,
        kScalerLineRate1080pA,
        kScalerLineRate1080pB,

        /// <summary>
        /// Max is kScalerLineRateSDi_16x9 (4), so the two 1080p rates (5 and 6) lie above the Min
        /// to Max range.
        /// </summary>
        kScalerLineRateMax = kScalerLineRateSDi_16x9,
        kScalerLineRateMin = kScalerLineRate720p,
        kScalerLineRateDefault = kScalerLineRateMin
    }

    public enum E_ScalerModeID
    {
        /// <summary>
        /// kCustom is -2 and kDirect follows at -1, so kScalerBypass lands on 0 and is the value of
        /// an unset field.
        /// </summary>
        kCustom = -2,
        kDirect,
        kScalerBypass,
        kScalerMatchDefDirect,
        kScalerSetDefDirect,
        kScalerMatchDefInsert
    }

    public enum E_ScanType
    {
        kScanTypeFirst,
        kProgressive = kScanTypeFirst,
        kInterlaced = 1,
        kSegmentedFrame = 2,
        kScanTypeLast = kSegmentedFrame,
        kScanTypeDefault = kScanTypeFirst
    }

    public enum E_ServerType
    {
        Generic,
        ASC300,
        Thunder,
        System360,
        Airspace,
        Profile,
        ClickEffects,
	    Daktronics,
        /// <summary>
        /// All is 8, one past the last named server; Max is 7, and Min and Default are Generic (0).
        /// </summary>
        All,
        Min = Generic,
        Max = Daktronics,
        Default = Min
    }

    public enum E_SetDefMode
    {
        kSetDefEIC,
        kSetDefUSER
    }

    public enum E_SetDefOutput
    {
        kSetDefOutput1,
        kSetDefOutput2,
        kSetDefOutput3,
        kSetDefOutput4,
        kSetDefOutput5,
        kSetDefOutput6,
        kSetDefOutput7,
        kSetDefOutput8,
        /// <summary>
        /// Outputs 1 to 8 are 0 to 7, and kSetDefOutputLast is 7; no member holds the count.
        /// </summary>
        kSetDefOutputLast = kSetDefOutput8
    }

    /// <summary>
    /// Dve (4) and Stillstore (5) are declared out of order. EDPM is 6, and the members after it
    /// follow on, so SyncGen is 7 and Camera, which is also kSourceInputMax, is 9. The default is
    /// BNC (3).
    /// </summary>
    public enum E_SourceInput
    {
        kSourceInputRouter,
        kSourceInputMachineControl,
        kSourceInputME,
        kSourceInputBNC, 
        kSourceInputStillstore = 5,
        kSourceInputDve = 4, 
        kSourceInputEDPM = 6,
        kSourceInputSyncGen,
        kSourceInputRouterAndMachineControl,
        kSourceInputCamera,
        kSourceInputMin = kSourceInputRouter,
        kSourceInputMax = kSourceInputCamera,
        kSourceInputDefault = kSourceInputBNC
    }
    
    public enum E_SourceKeyType
    {
        kSourceNone,
        kSourceChroma,
        kSourceLum,
        kSourceFirstKeyType = kSourceNone,
        kSourceLastKeyType = kSourceLum,
        kSourceDefaultKeyType = kSourceFirstKeyType
    }

    /// <summary>
    /// Definable sources are 1 to 96 and predefined ones are 97 to 146, with 0 as kSrcNone.
    /// kSrcNumSources and kNumSrc equal the highest number, 146, because numbering starts at 1.
    /// </summary>
    public enum E_SourceNum
    {
        /* definable sources */
        kSrcFirstDefinable = 0x1,
        kSrcLastDefinable =  0x60,
        /* pre-defined sources */
        kSrcFirstPredefined = 0x61,
        kSrcLastPredefined = 0x92, 
        /* other sources */
        kSrcNone = 0x0,
        kSrcLow = kSrcFirstDefinable,
        kSrcHigh = kSrcLastPredefined,
        kSrcNumSources = kSrcLastPredefined,
        kNumSrc = kSrcNumSources,
        /* key fill sources */
        kSrcME1Pri = kSrcFirstPredefined,
        kSrcME1Sec,
        kSrcME1PriCF,
        kSrcME1SecCF,
        kSrcME1PriPvw,
        kSrcME1SecPvw,
        kSrcME2Pri,
        kSrcME2Sec,
        kSrcME2PriCF,
        kSrcME2SecCF,
        kSrcME2PriPvw,
        kSrcME2SecPvw,
        kSrcME3Pri,
        kSrcME3Sec,
        kSrcME3PriCF,
        kSrcME3SecCF,
        kSrcME3PriPvw,
        kSrcME3SecPvw,
        kSrcME4Pri,
        kSrcME4Sec,
        kSrcME4PriCF,
        kSrcME4SecCF,
        kSrcME4PriPvw,
        kSrcME4SecPvw,
        kSrcME5Pri,
        kSrcME5Sec,
        kSrcME5PriCF,
        kSrcME5SecCF,
        kSrcME5PriPvw,
        kSrcME5SecPvw,
        kSrcDPMfillA,
        kSrcDPMcutA,
        kSrcDPMfillB,
        kSrcDPMcutB,
        kSrcDPMfillC,
        kSrcDPMcutC,
        kSrcDPMfillD,
        kSrcDPMcutD,
        kSrcTest,
        kSrcBlack,
        kSrcWhite,
        kSrcBkgnd1,
        kSrcBkgnd2,
        kSrcBkgnd3,
        kSrcStillStore1,
        kSrcStillStore2,
        kSrcStillStore3,
        kSrcStillStore4,
        kSrcStillStore5,
        kSrcStillStore6
    }

    /// <summary>
    /// External machines run from 1 to 32, with the clip store machines at 29 to 32; internal
    /// machines run from 33 to 38, and only the first and sixth are named. kSrcMachineCount takes
    /// 39, one past kSrcMachineMax, and kSrcMachineAll (0xffff) lies far outside that range.
    /// </summary>
    public enum E_SrcMachine
    {
        kSrcMachineNone = 0x0,
        kSrcMachine1    = 0x1,
        kSrcMachineMin = kSrcMachine1,
        kClipStoreMachine1 = 29,	// CS-1
        kClipStoreMachineMin = kClipStoreMachine1,
        kClipStoreMachine2 = 30,	// CS-2
        kClipStoreMachine3 = 31,	// CS-3
        kClipStoreMachine4 = 32,	// CS-4
        kClipStoreMachineMax = kClipStoreMachine4,
        kSrcExternalMachineMax = kClipStoreMachine4,
        kSrcInternalMachine1 = 33,
        kSrcInternalMachine6 = 38,
        kSrcMachineMax = kSrcInternalMachine6,
        kSrcMachineCount,
        kSrcMachineAll    = 0x0ffff,
    }

    /// <summary>
    /// kSrcMachineServerAll is 39, the same value as E_SrcMachine.kSrcMachineCount; the clip store
    /// server is 68.
    /// </summary>
    public enum E_SrcMachineServer
    {
        kSrcMachineServerNone = 0,
        kSrcMachineServerClipStore = 68,
        kSrcMachineServerAll = 39
    }

    public enum E_SrcMachineProtocolType
    {
        kSMProtocolProfile,
        kSMProtocolMin = kSMProtocolProfile,
        kSMProtocolVDCPSerial ,
        kSMProtocolBVW ,
        kSMProtocolImageStore ,
        kSMProtocolOdetics ,
        kSMProtocolAMPSerial ,
        kSMProtocolAMPEthernet ,
        kSMProtocolVDCPEthernet ,
        /// <summary>
        /// Max refers to kSMProtocolInternal, which is declared after it as VDCPEthernet + 1 = 8,
        /// so Max is 8 and kSMProtocolAll, which follows Internal, is 9.
        /// </summary>
        kSMProtocolMax = kSMProtocolInternal ,
        kSMProtocolInternal = kSMProtocolVDCPEthernet + 1,
        kSMProtocolAll
    }

    public enum E_StillModeType
    {
        kStillModeTypeNone,
        kStillModeTypeField,
        kStillModeTypeFrame,
        kStillModeTypeMax = kStillModeTypeFrame,
        kStillModeTypeAll
    }

    /// <summary>
    /// The partition and ME counts both equal E_PhysicalKayenneMEID.kPhysicalMEId_NumMEs, which is
    /// 5. Because the two names share one value, ToString of 5 may print either name. The other
    /// counts are fixed numbers.
    /// </summary>
    public enum E_SubLevelCount
    {
        kMEPartitionCount = (int)E_PhysicalKayenneMEID.kPhysicalMEId_NumMEs,
        kMECount = (int)E_PhysicalKayenneMEID.kPhysicalMEId_NumMEs,
        kGPICount = 16,    
        kBkgdCount = 2,
        kDPMCount = 2,
        kExtDevCount = 32,
        kSSCount = 6,
        kPBusCount = 8,
        kAuxCount = 96,

        kMatchdefcount = 16,
        kSetdefcount = 8,
    }

    public enum E_SubstitutionTable
    {
        kSubstitutionTable1,
        kSubstitutionTable2,
        kSubstitutionTable3,
        kSubstitutionTable4,
        kSubstitutionTable5,
        kSubstitutionTable6,
        kSubstitutionTable7,
        kSubstitutionTable8,
        kSubstitutionTable9,
        kSubstitutionTable10,
        kSubstitutionTable11,
        kSubstitutionTable12,
        kSubstitutionTable13,
        kSubstitutionTable14,
        kSubstitutionTable15,
        kSubstitutionTable16,
        /// <summary>
        /// The sixteen tables are 0 to 15. kSubstitutionTableCount is 16, and
        /// kSubstitutionTableNone reuses 16 as the no-table value, one past the last table.
        /// </summary>
        kSubstitutionTableCount,
        kSubstitutionTableNone = kSubstitutionTableCount
    }
}
