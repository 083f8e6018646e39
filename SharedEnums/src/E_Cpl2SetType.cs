/*
 * Defines five base set modes at 0, 1, 2, 4 and 8, two special values, and a long run of further
 * named values numbered one after another from 0xB to 0x38. The closing block gives the base modes
 * more names by defining them from the kCpl2 constants, so those names always follow the kCpl2
 * numbers. The enum has no Flags attribute, so Enum.ToString on a value built with bitwise or
 * prints either the bare number or whatever single name shares that value.
 */
namespace SharedEnums
{
    /// <summary>
    /// Absolute, Relative and Detent are 0, 1, 2, while Default and Toggle are 4 and 8.
    /// </summary>
    public enum E_Cpl2SetType
    {
        #region kCpl2Absolute
        kCpl2Absolute = 0x0,
        #endregion
        #region kCpl2Relative
        kCpl2Relative = 0x1,
        #endregion
        #region kCpl2Detent
        kCpl2Detent = 0x2,
        #endregion
        #region kCpl2Default
        kCpl2Default = 0x4,
        #endregion
        #region kCpl2Toggle
        kCpl2Toggle = 0x8,
        #endregion
        #region kCpl2GVGDefault
        /// <summary>
        /// kCpl2GVGDefault is 0xA, equal to Toggle and Relative-style bits 8|2 combined.
        /// </summary>
        kCpl2GVGDefault = 0xA,
        #endregion
        #region kCpl2Invalid
        /// <summary>
        /// kCpl2Invalid is 0x63 (99), outside every other value.
        /// </summary>
        kCpl2Invalid = 0x63,
        #endregion
        #region CpCmd
        /// <summary>
        /// The sequential run starts here at 0xB, right after kCpl2GVGDefault (0xA), and ends at
        /// WRITE_REMOTE (0x38, 56). Values added after 0x38 have room for 42 more, 0x39 to 0x62,
        /// before reaching kCpl2Invalid at 0x63.
        /// </summary>
        CpCmd = 0xB,
        #endregion
        #region Cpl2SetHard
        /// <summary>
        /// Combining kCpl2Default (4) with kCpl2Toggle (8) by bitwise or gives 0xC, which is this
        /// value, so such a combined mode cannot be told apart from Cpl2SetHard.
        /// </summary>
        Cpl2SetHard = 0xC,
        #endregion
        #region Cpl2SetLocal
        Cpl2SetLocal = 0xD,
        #endregion
        #region Cpl2SetMode
        Cpl2SetMode = 0xE,
        #endregion
        #region CPL_DIRECT
        CPL_DIRECT = 0xF,
        #endregion
        #region CPL_SET
        CPL_SET = 0x10,
        #endregion
        #region CPLSET_KNOB_RELATIVE
        CPLSET_KNOB_RELATIVE = 0x11,
        #endregion
        #region Direct
        Direct = 0x12,
        #endregion
        #region E_Cpl2Direct
        E_Cpl2Direct = 0x13,
        #endregion
        #region E_Cpl2SetType_Assign
        E_Cpl2SetType_Assign = 0x14,
        #endregion
        #region E_SET_HARDWARE
        E_SET_HARDWARE = 0x15,
        #endregion
        #region E_SET_SOFTWARE
        E_SET_SOFTWARE = 0x16,
        #endregion
        #region E_TimerOrigin
        E_TimerOrigin = 0x17,
        #endregion
        #region eCpl2SetTypeForce
        eCpl2SetTypeForce = 0x18,
        #endregion
        #region EDPM_Complete
        EDPM_Complete = 0x19,
        #endregion
        #region EDPM_Incremental
        EDPM_Incremental = 0x1A,
        #endregion
        #region eFactoryDefault
        eFactoryDefault = 0x1B,
        #endregion
        #region eInvalidSet
        eInvalidSet = 0x1C,
        #endregion
        #region eSET_INTERNALLY
        eSET_INTERNALLY = 0x1D,
        #endregion
        #region eSetShadow
        eSetShadow = 0x1E,
        #endregion
        #region eVActionHardware
        eVActionHardware = 0x1F,
        #endregion
        #region GUI_SAVE_PER_SLOT_STD
        GUI_SAVE_PER_SLOT_STD = 0x20,
        #endregion
        #region HARDWARE
        /// <summary>
        /// HARDWARE (0x21) and Hardware (0x22), like SOFTWARE (0x33) and Software (0x34) below,
        /// differ only in case yet are separate values, so a match by name must keep exact case.
        /// </summary>
        HARDWARE = 0x21,
        #endregion
        #region Hardware
        Hardware = 0x22,
        #endregion
        #region HARDWARE_INHD
        HARDWARE_INHD = 0x23,
        #endregion
        #region kCpl2CYNEBEXDefault
        kCpl2CYNEBEXDefault = 0x24,
        #endregion
        #region kCpl2SetType_KnobMode
        kCpl2SetType_KnobMode = 0x25,
        #endregion
        #region kCpl2SetType_Param
        kCpl2SetType_Param = 0x26,
        #endregion
        #region kSet1direct
        kSet1direct = 0x27,
        #endregion
        #region NoChange
        NoChange = 0x28,
        #endregion
        #region NonTrimmingModifyOnTheFly
        NonTrimmingModifyOnTheFly = 0x29,
        #endregion
        #region NORMAL
        NORMAL = 0x2A,
        #endregion
        #region NULL
        NULL = 0x2B,
        #endregion
        #region PRESS_ABSOLUTE
        PRESS_ABSOLUTE = 0x2C,
        #endregion
        #region Product
        Product = 0x2D,
        #endregion
        #region SET_STATE
        SET_STATE = 0x2E,
        #endregion
        #region Set_Value
        Set_Value = 0x2F,
        #endregion
        #region SETREQ
        SETREQ = 0x30,
        #endregion
        #region Sft
        Sft = 0x31,
        #endregion
        #region SHK_APPLY
        SHK_APPLY = 0x32,
        #endregion
        #region SOFTWARE
        SOFTWARE = 0x33,
        #endregion
        #region Software
        Software = 0x34,
        #endregion
        #region ST_BACKUP_UPDATE_ONLY
        ST_BACKUP_UPDATE_ONLY = 0x35,
        #endregion
        #region Status
        Status = 0x36,
        #endregion
        #region UI_INTERFACE
        UI_INTERFACE = 0x37,
        #endregion
        #region WRITE_REMOTE
        WRITE_REMOTE = 0x38,
        #endregion
        #region Absolute
        /// <summary>
        /// From here each name is an alias of a kCpl2 base mode; for example Absolute,
        /// e_Set_CPL2_Absolute, eAbs and kValue are all 0. Value 1 carries six names, so
        /// Enum.ToString on a relative mode may return any of them, and two aliases of one value
        /// cannot both be case labels in a switch.
        /// </summary>
        Absolute = kCpl2Absolute,
        #endregion
        #region Delta
        Delta = kCpl2Relative,
        #endregion
        #region E_CPL2SET_TYPE_RELATIVE
        E_CPL2SET_TYPE_RELATIVE = kCpl2Relative,
        #endregion
        #region e_Set_CPL2_Absolute
        e_Set_CPL2_Absolute = kCpl2Absolute,
        #endregion
        #region e_Set_CPL2_Delta
        e_Set_CPL2_Delta = kCpl2Relative,
        #endregion
        #region eAbs
        eAbs = kCpl2Absolute,
        #endregion
        #region eDefault
        eDefault = kCpl2Default,
        #endregion
        #region eDetent
        eDetent = kCpl2Detent,
        #endregion
        #region eRel
        eRel = kCpl2Relative,
        #endregion
        #region eToggle
        eToggle = kCpl2Toggle,
        #endregion
        #region Relative
        Relative = kCpl2Relative,
        #endregion
        #region SET_DEFAULT
        SET_DEFAULT = kCpl2Default,
        #endregion
        #region kValue
        /// <summary>
        /// kValue is the last member but is still 0, so it adds no new value and does not extend
        /// the 0xB to 0x38 run.
        /// </summary>
        kValue = kCpl2Absolute,
        #endregion
    }
}
