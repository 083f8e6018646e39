/*
 * Enum codes for the macro pages: CPL data types, IOC engine operation codes, macro tokens, line
 * and parse states, macro types, register operations, load and run status. It also declares a
 * component interface exposing a number, a name and a display name, all as strings.
 */
using System;

namespace MMS_Master.Pages.Macros
{
 

    /// <summary>
    /// Values are implicit and start at 0 in declaration order, so eEvent is 0 and eByteArray is
    /// 21. Inserting or reordering a member shifts every later value.
    /// </summary>
    public enum E_CPLDataType
    {
        eEvent,
        eInt16,
        eInt32,
        eUInt16,
        eUInt32,
        eBool,
        eFloat,
        eInt64,
        eString,
        eDouble,
        eBitMask,
        /// <summary>
        /// Keeps slot 11 filled; removing it would renumber eClock through eByteArray.
        /// </summary>
        eUndefinedPreviouslyEChar8,
        eClock,
        eDegree,
        eIRE,
        ePercent,
        eRevolution,
        eScreenUnit,
        eSPercent,
        eState,
        eUndefined,
        eByteArray
    }


    /// <summary>
    /// IOC Engine client op command types
    /// </summary>
    public enum E_IOCOpType
    {
        /// <summary>
        /// Only this member is explicit. The rest count up from it with no gaps between the
        /// commented groups, so kIOCOpTypeRegisterSelf is 1 and kIOCOpTypeSetTDAssignability is 21.
        /// </summary>
        kIOCOpTypeUndefined = 0, // Undefined operation

        //Core
        kIOCOpTypeRegisterSelf,
        kIOCOpTypeGetParamVal,
        kIOCOpTypeSetParamVal,
        kIOCOpTypeSetListVal,
        kIOCOpTypeGetSubscribeRef,
        kIOCOpTypeGetSubscribeListRef,
        kIOCOpTypeGetSubscribeEventRef,
        kIOCOpTypeEnjoyEvent,
        kIOCOpTypeOpActionCustom,
        kIOCOpTypeTestNVDirtyFlag,
        kIOCOpTypeTestEdpmNVDirtyFlag,
        kIOCOpTypeNVSave,
        kIOCOpTypeNVLoad,
        kIOCOpTypeUserSave,
        kIOCOpTypeUserLoad,
        kIOCOpTypeUserAbortFileOp,
        kIOCOpTypeSuiteAssign,
        kIOCOpTypeSuiteRelease,
        kIOCOpTypeUpdateNotify, 
        kIOCOpTypeIOCReadySet, 

        //IncCoreDPM
        kIOCOpTypeSetTDAssignability,
        kIOCOpSourceMemOnOff,
        kIOCOpSetVideoAspectRatio,
        kIOCOpSetKeyerFloatPID,
        kIOCOpDeactivateMEKeyPreview,
        kIOCOpActivateMEKeyPreview,
        kIOCOpClearMEKeyPreviews,
        kIOCOpSetSwitchedPreview,
        kIOCOpSetToFactoryDefaults,

        //IncCoreEDPm
        kIOCOpTypeEdpmEMemSave,
        kIOCOpTypeEdpmEMemLoad,
        kIOCOpTypeNVEdpmEMemSave,
        kIOCOpTypeNVEdpmEMemLoad,

        //Macro commands
        kIOCOpClearRegister,
        kIOCOpClearRegisterEdpm,
        kIOCOpIsRegisterEmpty,
        kIOCOpIsEdpmRegisterEmpty,

        /// <summary>
        /// Resolves to 38, one past kIOCOpIsEdpmRegisterEmpty (37), so it equals the number of
        /// members declared before it.
        /// </summary>
        kIOCOpTypeAll
    }

    /// <summary>
    /// macro delay unit
    /// </summary>
    public enum DelayUnit
    {
        Field,
        Frame,
        Second,
        Pause
    }

    /// <summary>
    /// CPL token
    /// </summary>
    public enum E_CplToken
    {
        /// <summary>
        /// Unknown is 0, so an E_CplToken field that was never assigned reads as Unknown.
        /// </summary>
        Unknown,
        Comment,
        Event,
        SetAbs,
        SetRel,
        SetDetent,
        SetDefault,
        Toggle,
        SetFactoryDefault,
        InvalidSet,
        Set,
        SetListElement
    }

    /// <summary>
    /// macro line state
    /// </summary>
    public enum E_LineState
    {
        /// <summary>
        /// LINE_UNUSED is 0 and is therefore the default for an unassigned line state.
        /// </summary>
        LINE_UNUSED,
        LINE_EMPTY,
        LINE_NAME,
        LINE_COMMENT,
        LINE_SET,
        LINE_SET_LIST,
        LINE_EVENT,
        LINE_HDR,
        LINE_START,
        LINE_END,
        LINE_BAD,
        MACRO_BAD
    }

    /// <summary>
    /// macro attach type
    /// </summary>
    public enum E_MacroAttachType
    {
        /// <summary>
        /// None is 3, not 0, so a default-initialized E_MacroAttachType reads as Pre rather than
        /// None.
        /// </summary>
        Pre,
        Post,
        Replace,
        None
    }

    /// <summary>
    /// macro register operation
    /// </summary>
    public enum E_MacroOp
    {
        kCopy,
        kSwap,
        kDelete
    }

    /// <summary>
    /// macro parse state
    /// </summary>
    public enum E_MacroParseState
    {
        MP_HDR,
        MP_HDR_CNT,
        MP_SECTION,
        MP_SECTION_CNT,
        MP_BEGIN,
        MP_COMMENT,
        MP_NAME,
        MP_PAYLOAD,
        MP_END_COMMENT,
        MP_END,
        MP_COMPLETE
    }

    /// <summary>
    /// macro type
    /// </summary>
    public enum E_MacroType
    {
        /// <summary>
        /// Values are explicit with gaps (0, 3, 4, 7, 8). Casting another integer, such as 5, gives
        /// an unnamed value for which Enum.IsDefined returns false.
        /// </summary>
        MACRO_UNKNOWN = 0,
        MACRO_SET = 3,
        MACRO_SET_LIST = 4,
        MACRO_EVENT = 7,
        MACRO_EVENT2 = 8
    }

    /// <summary>
    /// register input type
    /// </summary>
    public enum E_RegInputType
    {
        kSourceStart,
        kSourceEnd,
        kDestStart,
        kDestEnd
    }

    /// <summary>
    /// xml load status
    /// </summary>
    public enum E_XmlLoadStatus
    {
        /// <summary>
        /// Waiting is 0, so a status that was never set reads as Waiting.
        /// </summary>
        Waiting,
        InProgress,
        Successful,
        Error,
        Aborted,
        Exception
    }

    /// <summary>
    /// macro status
    /// </summary>
    public enum MacroStatus
    {
        /// <summary>
        /// Values 3 to 6 have no name here, so a cast from one of them gives an unnamed
        /// MacroStatus.
        /// </summary>
        Idle = 0,
        Play = 1,
        Record = 2,
        Pause = 7,
        Append = 8
    }

     // need to match up with Component in IOCEngine 
    public interface IComponent
    {
        /// <summary>
        /// Number is a string, so ordering by it is text order, for example "10" before "9".
        /// </summary>
        string Number { get; }
        string Name { get; }
        string DisplayName { get; }
    }
}
