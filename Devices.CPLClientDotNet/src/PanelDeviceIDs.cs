/*
 * Defines integer ids for panel aux delegation, double-press actions, function buttons,
 * machine-control slots, profile file sections, shift levels, stripes and transition settings.
 * Most enums add First, Last, All or Default aliases so callers can loop over a range or fall back
 * to a value. Several aliases are declared before the member they name, which C# allows. The two
 * aux delegation enums share ids 0 to 12 but put the still-store, eDPM and preview buses at
 * different values.
 */
using System;


namespace Devices.CPLClientDotNet
{
    /// <summary>
    /// kAuxBus1 to kAuxBus96 are 0 to 95, still-store buses are 96 to 99, eDPM buses are 100 to 105
    /// and kPriPVWBus is 106. kPanelAuxDelegationAll is therefore 107, one past Last, and
    /// kAuxDelegationNone (-1) lies below the range.
    /// </summary>
    public enum E_PanelAuxDelegation_Enchilada
    {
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
        kPanelAuxDelegationAll = kPanelAuxDelegationLast + 1,
        kPanelAuxDelegationLast = kPriPVWBus,
        kPanelAuxDelegationFirst = kAuxBus1,
        kStillStoreSBusLast = kStillStoreSBus4,
        kStillStoreSBusFirst = kStillStoreSBus1,
        /// <summary>
        /// The internal destination bounds span 96 to 105, so a value between them is a still-store
        /// or eDPM bus and never an aux bus or kPriPVWBus.
        /// </summary>
        kInternalDestLast = kEDpmBus6,
        kInternalDestFirst = kStillStoreSBus1,
        kPriPVWBus = 106,
        kEDpmBus6 = 105,
        kEDpmBus5 = 104,
        kEDpmBus4 = 103,
        kEDpmBus3 = 102,
        kEDpmBus2 = 101,
        kEDpmBus1 = 100,
        kStillStoreSBus4 = 99,
        kStillStoreSBus3 = 98,
        kStillStoreSBus2 = 97,
        kStillStoreSBus1 = 96,
        kAuxBusLast = kAuxBus96,
        kAuxBus96 = 95,
        kAuxBus95 = 94,
        kAuxBus94 = 93,
        kAuxBus93 = 92,
        kAuxBus92 = 91,
        kAuxBus91 = 90,
        kAuxBus90 = 89,
        kAuxBus89 = 88,
        kAuxBus88 = 87,
        kAuxBus87 = 86,
        kAuxBus86 = 85,
        kAuxBus85 = 84,
        kAuxBus84 = 83,
        kAuxBus83 = 82,
        kAuxBus82 = 81,
        kAuxBus81 = 80,
        kAuxBus80 = 79,
        kAuxBus79 = 78,
        kAuxBus78 = 77,
        kAuxBus77 = 76,
        kAuxBus76 = 75,
        kAuxBus75 = 74,
        kAuxBus74 = 73,
        kAuxBus73 = 72,
        kAuxBus72 = 71,
        kAuxBus71 = 70,
        kAuxBus70 = 69,
        kAuxBus69 = 68,
        kAuxBus68 = 67,
        kAuxBus67 = 66,
        kAuxBus66 = 65,
        kAuxBus65 = 64,
        kAuxBus64 = 63,
        kAuxBus63 = 62,
        kAuxBus62 = 61,
        kAuxBus61 = 60,
        kAuxBus60 = 59,
        kAuxBus59 = 58,
        kAuxBus58 = 57,
        kAuxBus57 = 56,
        kAuxBus56 = 55,
        kAuxBus55 = 54,
        kAuxBus54 = 53,
        kAuxBus53 = 52,
        kAuxBus52 = 51,
        kAuxBus51 = 50,
        kAuxBus50 = 49,
        kAuxBus49 = 48,
        kAuxBus48 = 47,
        kAuxBus47 = 46,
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
        kAuxBus14 = 13
    }

    /// <summary>
    /// The layout matches the Enchilada enum with fewer buses: aux 0 to 45, six still-store buses
    /// at 46 to 51, four eDPM buses at 52 to 55 and kPriPVWBus at 56, so All is 57. This enum
    /// declares no still-store or internal-destination range aliases.
    /// </summary>
    public enum E_PanelAuxDelegation_Kayenne
    {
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
        kPanelAuxDelegationAll = kPanelAuxDelegationLast + 1,
        kPanelAuxDelegationLast = kPriPVWBus,
        kPanelAuxDelegationFirst = kAuxBus1,
        kPriPVWBus = 56,
        kEDpmBus4 = 55,
        kEDpmBus3 = 54,
        kEDpmBus2 = 53,
        kEDpmBus1 = 52,
        kStillStoreSBus6 = 51,
        kStillStoreSBus5 = 50,
        kStillStoreSBus4 = 49,
        kStillStoreSBus3 = 48,
        kStillStoreSBus2 = 47,
        kStillStoreSBus1 = 46,
        kAuxBusLast = kAuxBus46,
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
        kAuxBus14 = 13
    }

    /// <summary>
    /// kDoNothing, First and Default all equal 0, and Last is kGoToMatchDefMenu (6), so the valid
    /// actions are 0 to 6.
    /// </summary>
    public enum E_PanelDoublePressAction
    {
        kDoublePressActionLast = kGoToMatchDefMenu,
        kDoublePressActionFirst = 0,       
        kDoublePressActionDefault = kDoublePressActionFirst,
        kGoToMatchDefMenu = 6,
        kGoToVideoProcMenu = 5,
        kGoTo4thShift = 4,
        kGoTo3rdShift = 3,
        kGoTo2ndShift = 2,
        kGoTo1stShift = 1,
        kDoNothing = kDoublePressActionFirst
    }

    /// <summary>
    /// Ids are negative and count up from PanelFunctionButtonLow (-8): ME4Reentry is -8, ME1Reentry
    /// is -5 and Delegate is -1, which is also PanelFunctionButtonHi. PanelFunctionButtonNone (0)
    /// lies outside the Low to Hi range.
    /// </summary>
    public enum E_PanelFunctionalButtons
    {
        PanelFunctionButtonNone   = 0,
        PanelFunctionButtonHi     = -1,
        ME4Reentry                = PanelFunctionButtonLow,
        ME3Reentry                = PanelFunctionButtonLow + 1,
        ME2Reentry                = PanelFunctionButtonLow + 2,
        ME1Reentry                = PanelFunctionButtonLow + 3,
        FourthShift               = PanelFunctionButtonLow + 4,
        ThirdShift                = PanelFunctionButtonLow + 5,
        SecondShift               = PanelFunctionButtonLow + 6,
        Delegate                  = PanelFunctionButtonLow + 7,
        PanelFunctionButtonLow    = -8
    }

    /// <summary>
    /// Slots 1 to 8 are ids 0 to 7, and DeviceSlotAll (8) is one past DeviceSlotLast, equal to the
    /// number of slots.
    /// </summary>
    public enum E_PanelMachineControlDeviceSlots
    {
        DeviceSlot8 = 7,
        DeviceSlot7 = 6,
        DeviceSlot6 = 5,
        DeviceSlot5 = 4,
        DeviceSlot4 = 3,
        DeviceSlot3 = 2,
        DeviceSlot2 = 1,
        DeviceSlot1 = 0,
        DeviceSlotAll = 8,
        DeviceSlotLast = DeviceSlot8,
        DeviceSlotFirst = DeviceSlot1
    }

    /// <summary>
    /// Each section is a distinct single bit from 0x01 to 0x80, so a set of sections fits in one
    /// byte by OR and is tested with AND. Without a Flags attribute, ToString on a combined value
    /// prints a number.
    /// </summary>
    public enum E_PanelProfileFileSections
    {
        kAuxDelegMapping = 0x0080,
        kPanelUserInteractions = 0x0040,
        kShiftPrefs = 0x0020,
        kDpopPrefs = 0x0010,
        kMacroEmemOffsets = 0x0008,
        kSourceColors = 0x0004,
        kColorScheme = 0x0002,
        kButtonMapping = 0x0001
    }

    /// <summary>
    /// Levels 1 to 4 are ids 0 to 3, but kShiftLevelAll is 5, not kShiftLevelLast + 1.
    /// </summary>
    public enum E_PanelShiftLevels
    {
        k4thShiftLevel = 3,
        k3rdShiftLevel = 2,
        k2ndShiftLevel = 1,
        k1stShiftLevel = 0,
        kShiftLevelAll = 5,
        kShiftLevelLast = k4thShiftLevel,
        kShiftLevelFirst = k1stShiftLevel
    }

    /// <summary>
    /// Rows 1 to 4 are ids 0 to 3, and PanelStripeButtonRowAll (4) is one past the last row.
    /// </summary>
    public enum E_PanelStripeButtonRows
    {
        PanelStripeButtonRow4 = 3,
        PanelStripeButtonRow3 = 2,
        PanelStripeButtonRow2 = 1,
        PanelStripeButtonRow1 = 0,
        PanelStripeButtonRowAll = 4,
        PanelStripeButtonRowLast = PanelStripeButtonRow4,
        PanelStripeButtonRowFirst = PanelStripeButtonRow1
    }

    /// <summary>
    /// The ME stripes are 0 to 3, bounded by PanelStripeLastME. PanelStripeAux (4) is
    /// PanelStripeLast, and PanelStripeAll (5) is one past it.
    /// </summary>
    public enum E_PanelStripes
    {
        PanelStripeAux = 4,
        PanelStripe4 = 3,
        PanelStripe3 = 2,
        PanelStripe2 = 1,
        PanelStripe1 = 0,
        PanelStripeAll = 5,   
        PanelStripeLastME = PanelStripe4,
        PanelStripeLast = PanelStripeAux,
        PanelStripeFirst = PanelStripe1
    }

    /// <summary>
    /// PanelTransCutButtonLayoutLast has no initializer, so it takes Default + 1 = 1, the same
    /// value as CutRight, while the default is CutLeft (0).
    /// </summary>
    public enum E_PanelTransCutButtonLayout
    {
        CutRight = 1,
        CutLeft = 0,
        PanelTransCutButtonLayoutDefault = 0,
        PanelTransCutButtonLayoutLast,
        PanelTransCutButtonLayoutFirst = CutLeft
    }

    /// <summary>
    /// As in the cut layout enum, Default is 0 and the uninitialized Last becomes 1, the value of
    /// EnableDisable.
    /// </summary>
    public enum E_PanelTransPrevMode
    {
        AutoCancel,
        EnableDisable,
        PanelTransPrevModeDefault = 0,
        PanelTransPrevModeLast,
        PanelTransPrevModeFirst = AutoCancel
    }

    /// <summary>
    /// Last again becomes 1, equal to FramesDisplay, while Default and First are TimeDisplay (0).
    /// </summary>
    public enum E_PanelTransRateDisplay
    {
        TimeDisplay,
        FramesDisplay,
        PanelTransRateDisplayDefault = 0,
        PanelTransRateDisplayLast,
        PanelTransRateDisplayFirst = TimeDisplay
    }

    /// <summary>
    /// PanelUnknownType is 0, so an unset E_PanelType field reads as unknown.
    /// </summary>
    public enum E_PanelType
    {
        PanelUnknownType,
        MEPanelType4,
        MEPanelType2,
        StdAuxPanelType,
        MEAuxPanelType2,
        ZodPanelType
    }
}
