/*
 * Declares the COM interop surface: one dispatch-only interface with a single argument-less Fire
 * call, and three enums that cross the COM boundary as plain integers. Each enum member has a
 * fixed value, so native code and managed code read the same numbers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace QuareRo
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("867A2142-E4F5-11D5-995C-0008C7BF20C6")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface __GrassMenuTimer
    {
        
        /// <summary>
        /// The interface is IDispatch-only, so Fire is reached through IDispatch.Invoke with
        /// dispatch ID 1, and that ID must not change.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Fire();
    }
    [Guid("867A2137-E4F5-11D5-995C-0008C7BF20C6")]
    public enum eCplMessageType
    {
        /// <summary>
        /// Every other member is above this value, which places them in the window-message range
        /// Win32 leaves to applications, starting at WM_USER.
        /// </summary>
        CM_WM_USER = 1024,                  // 0x00000400
        CM_WM_SWITCH_CHANGED = 2234,        // 0x000008BA
        CM_WM_KNOB_CHANGED = 2235,          // 0x000008BB
        CM_WM_SERIAL_ERROR = 2236,          // 0x000008BC
        CM_WM_SERIAL_COM_OK = 2237,         // 0x000008BD
        CM_WM_RETURN_STATUS = 2238,         // 0x000008BE
        CM_WM_PIC_RESET_FAILED = 2239,      // 0x000008BF
        CM_WM_ISSUE = 2324,                 // 0x00000914
        CM_WM_CPLEVENT = 2424,              // 0x00000978
        CM_WM_FRAME_CONNECT_STATUS = 2425,  // 0x00000979
        CM_WM_LIST_ISSUE = 2426,            // 0x0000097A
    }
    [Guid("4D79FE2F-E9C4-11D5-995D-0008C7BF20C6")]
    public enum eQStatusType
    {
        /// <summary>
        /// Members are bit flags, and the composites below are ORs of them; for example, QS_MOUSE 6
        /// is MOUSEMOVE 2 | MOUSEBUTTON 4, and QS_ALLEVENTS 191 is 128+32+16+8+7.
        /// </summary>
        QS_HOTKEY = 128,                    // 0x00000080
        QS_KEY = 1,                         // 0x00000001
        QS_MOUSEBUTTON = 4,                 // 0x00000004
        QS_MOUSEMOVE = 2,                   // 0x00000002
        QS_PAINT = 32,                      // 0x00000020
        QS_POSTMESSAGE = 8,                 // 0x00000008
        QS_SENDMESSAGE = 64,                // 0x00000040
        QS_TIMER = 16,                      // 0x00000010
        QS_ALLPOSTMESSAGE = 256,            // 0x00000100
        QS_MOUSE = 6,                       // 0x00000006
        QS_INPUT = 7,                       // 0x00000007
        QS_ALLEVENTS = 191,                 // 0x000000BF
        /// <summary>
        /// 255 is QS_ALLEVENTS 191 plus QS_SENDMESSAGE 64.
        /// </summary>
        QS_ALLINPUT = 255,                  // 0x000000FF
    }
    [Guid("867A2138-E4F5-11D5-995C-0008C7BF20C6")]
    public enum eRunState
    {
        /// <summary>
        /// RS_RUNNING is implicitly 0 and RS_STOPPED is 1, so reordering the members would change
        /// the values COM clients see.
        /// </summary>
        RS_RUNNING,
        RS_STOPPED,
    }
}
