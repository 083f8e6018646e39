namespace Devices.ksp
{
    /// <summary>
    /// Buses a keyframe can be delegated to; values are wire numbers, so ordering and explicit
    /// assignments matter.
    /// </summary>
    public enum KFrameDelegationBus
    {
        /// <summary>
        /// -1 means no bus, so the auto-numbering starts AUX1 at 0 and AUX96 at 95.
        /// </summary>
        Nothing = -1,
        AUX1,
        AUX2,
        AUX3,
        AUX4,
        AUX5,
        AUX6,
        AUX7,
        AUX8,
        AUX9,
        AUX10,
        AUX11,
        AUX12,
        AUX13,
        AUX14,
        AUX15,
        AUX16,
        AUX17,
        AUX18,
        AUX19,
        AUX20,
        AUX21,
        AUX22,
        AUX23,
        AUX24,
        AUX25,
        AUX26,
        AUX27,
        AUX28,
        AUX29,
        AUX30,
        AUX31,
        AUX32,
        AUX33,
        AUX34,
        AUX35,
        AUX36,
        AUX37,
        AUX38,
        AUX39,
        AUX40,
        AUX41,
        AUX42,
        AUX43,
        AUX44,
        AUX45,
        AUX46,
        AUX47,
        AUX48,
        AUX49,
        AUX50,
        AUX51,
        AUX52,
        AUX53,
        AUX54,
        AUX55,
        AUX56,
        AUX57,
        AUX58,
        AUX59,
        AUX60,
        AUX61,
        AUX62,
        AUX63,
        AUX64,
        AUX65,
        AUX66,
        AUX67,
        AUX68,
        AUX69,
        AUX70,
        AUX71,
        AUX72,
        AUX73,
        AUX74,
        AUX75,
        AUX76,
        AUX77,
        AUX78,
        AUX79,
        AUX80,
        AUX81,
        AUX82,
        AUX83,
        AUX84,
        AUX85,
        AUX86,
        AUX87,
        AUX88,
        AUX89,
        AUX90,
        AUX91,
        AUX92,
        AUX93,
        AUX94,
        AUX95,
        AUX96,
        /// <summary>
        /// IS1 and IS2 follow AUX96 as 96 and 97.
        /// </summary>
        IS1,
        IS2,
        /// <summary>
        /// PVW is 106, which the eDPM run also reaches: eDPM1 is 100, so eDPM7 would otherwise be
        /// 106 and is forced to 107, skipping PVW.
        /// </summary>
        PVW = 106,
        eDPM1 = 100,
        eDPM2,
        eDPM3,
        eDPM4,
        eDPM5,
        eDPM6,
        eDPM7 = 107,
        eDPM8,
        /// <summary>
        /// 15 equals AUX16, the last aux bus for this system.
        /// </summary>
        AUXBUSLASTSLAPSHOT = 15,
        AUXBUSLASTSCHOONER = AUX96,
        AUXBUSLASTENCHILADA = AUX96,
        /// <summary>
        /// The LAST aliases mark per-system upper bounds for loops over aux and eDPM buses.
        /// </summary>
        eDPMBUSLASTSLAPSHOT = eDPM4,
        eDPMBUSLASTSCHOONER = eDPM4,
        eDPMBUSLASTENCHILADA = eDPM6,
        ISBUSLAST = IS2,
        /// <summary>
        /// First and last bus of the aux range (AUX1 to AUX96), the bounds AuxBusManager tests.
        /// </summary>
        M_1 = AUX1,
        PGM_FP1 = AUX96,
        /// <summary>
        /// Names the soft panel uses: Unknown is no bus, Key2K the last bus (PVW) every system
        /// tallies, Key7 and Key8 the two channels added with eight keyers.
        /// </summary>
        Unknown = Nothing,
        Key2K = PVW,
        Key7 = eDPM7,
        Key8 = eDPM8
    }

    public enum METype
    {
        Keyer,
        Partition,
        Bkgd
    }

    /// <summary>
    /// MAX counts the real buses (6) and is used as an array size, so keep it last.
    /// </summary>
    public enum MEBackgroundBus
    {
        A,
        B,
        C,
        D,
        U1,    // User1, typically BGD on 4 M/E systems
        U2,     // User2, typically HSEG.
        MAX    // For all keying indexing.
    }

    public enum BusType
    {
        Background,
        Key,
        Keyer = Key
    }

    public enum Keyer
    {
        Key1,
        Key2,
        Key3,
        Key4,
        Key5,
        Key6,
        Key7,
        Key8
    }

    public enum MEBus
    {
        /// <summary>
        /// None is 255 so it fits one byte and stays clear of the bus range.
        /// </summary>
        A, B, C, D, U1, U2, Key1, Key2, Key3, Key4, Key5, Key6, Key7, Key8,
        None = 255,
        /// <summary>
        /// The soft panel's names for the same buses: background 1 to 6 (E and F are U1 and U2),
        /// keys 1 to 8, the fourteen buses in order for its colour table, and the default rows
        /// (primary A, B, U1; secondary C, D, U2).
        /// </summary>
        BG1 = A, BG2 = B, BG3 = C, BG4 = D, BG5 = U1, BG6 = U2, E = U1, F = U2,
        K1 = Key1, K2 = Key2, K3 = Key3, K4 = Key4, K5 = Key5, K6 = Key6, K7 = Key7, K8 = Key8,
        AEP = A, AC1 = B, EVA = C, AC2 = D, AC3 = U1, AC4 = U2, AC5 = Key1, TMC = Key2, MDM = Key3,
        DTA = Key4, DTB = Key5, DTC = Key6, DTD = Key7, DTE = Key8,
        CplMeBus = A, ILoopMeBus = B, CplAuxMeBus = U1, ILoop2MeBus = C, IntegrationMeBus = D, CplAux2MeBus = U2
    }

    /// <summary>
    /// PGM sits between ME3 and ME4, so ME4 is 4, not 3.
    /// </summary>
    public enum MEBank
    {
        ME1,
        ME2,
        ME3,
        PGM,
        ME4,
        /// <summary>
        /// The soft panel's names within its five banks (the frame's five M/Es, list indexes 0 to
        /// 4): ME67 is the bank of its fourth ME button, ME4; ME5 is the bank it colours and
        /// delegates beside ME4, the one its PGM button selects.
        /// </summary>
        ME5 = PGM,
        ME67 = ME4
    }

    public enum MEKeyBus
    {
        Key1,
        Key2,
        Key3,
        Key4,
        Key5,
        Key6,
        Key7,
        Key8
    }

    /// <summary>
    /// Paused and Appending are fixed at 7 and 8 to match reported status codes.
    /// </summary>
    public enum MacroSystemStatus
    {
        Stopped,
        Playing,
        Recording,
        Paused = 7,
        Appending = 8,
        BlockedByPlayback,
        ManualRun,
        Ready = Stopped,
        PlayingBack = Playing,
        Record = Recording,
        AppendRecording = Appending
    }

    public enum CPLStateEventType
    {
        None,
        EMEM,
        Macro,
        ME,
        CrossBar,
        KeyState,
        Transition,
        Config,
        System,
        Aux,
        Initialize,
        KeyChain,
        /// <summary>
        /// The soft panel's names, by what its handler refreshes for each event.
        /// </summary>
        EMPTY = None,
        MACRO = Macro,
        CUT = ME,
        TALLY = CrossBar,
        KEYER_MODE = KeyState,
        XPOINTCLICK = Transition,
        ROUTER = Config,
        DELEGATION = System,
        REMOTE = Aux,
        PANEL_RESET = KeyChain
    }

    public enum TransitionType
    {
        Mix,
        Wipe1,
        Wipe2,
        /// <summary>
        /// User1 and User2 are fixed at 5 and 6; -1 marks an unrecognised type.
        /// </summary>
        User1 = 5,
        User2 = 6,
        Unknown = -1,
        WipeDVEPat = Wipe1,
        WipeDualPat = Wipe2,
        UserWipe1 = User1,
        UserWipe2 = User2
    }

    public enum Partition
    {
        Primary,
        Secondary,
        Both,
        None,
        Part1 = Primary,
        Part2 = Secondary,
        /// <summary>
        /// Both has no transition state of its own and reads Primary's, as PartitionB does.
        /// </summary>
        PartitionA = Primary,
        PartitionB = Both,
    }

    /// <summary>
    /// Bit flags combined into one mask; Key5 jumps to 0x80, leaving 0x20 and 0x40 unused.
    /// </summary>
    public enum TransitionElement
    {
        Background = 0x01,
        Key1 = 0x02,
        Key2 = 0x04,
        Key3 = 0x08,
        Key4 = 0x10,
        Key5 = 0x80,
        Key6 = 0x100,
        Key7 = 0x200,
        Key8 = 0x400
    }

}
