#pragma warning disable 1591

namespace QuareRo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Receives the timer's source event. Its delegate field is public, so whatever attaches a
    /// handler stores the delegate in it directly.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __GrassMenuTimer_SinkHelper : __GrassMenuTimer
    {
        /// <summary>
        /// This is the handler that Fire invokes. If several delegates were combined into it, all
        /// of them run in order on the thread that raised the event.
        /// </summary>
        public __GrassMenuTimer_FireEventHandler m_FireDelegate;

        /// <summary>
        /// Integer cookie that starts at 0. Nothing in this class reads or changes it after
        /// construction.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// With no delegate attached, the event is dropped silently and nothing comes back to the
        /// source.
        /// </summary>
        public void Fire()
        {
            if (this.m_FireDelegate != null)
            {
                this.m_FireDelegate();
                return;
            }
        }

        /// <summary>
        /// The constructor is internal, so only this assembly can create the helper. Both fields
        /// start empty, which means an unattached helper ignores every event.
        /// </summary>
        internal __GrassMenuTimer_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_FireDelegate = null;
        }
    }

    /// <summary>
    /// Receives the five message events, with one delegate field per event. Each method passes its
    /// arguments on unchanged and does nothing while its field is null.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CplMessageEvents_SinkHelper : __CplMessageEvents
    {
        public __CplMessageEvents_CplIssueArticleEventHandler m_CplIssueArticleDelegate;

        public __CplMessageEvents_CplListIssueEventHandler m_CplListIssueDelegate;

        public __CplMessageEvents_CplMsgOtherEventHandler m_CplMsgOtherDelegate;

        public __CplMessageEvents_OnParsedLastIssueArticleEventHandler m_OnParsedLastIssueArticleDelegate;

        public __CplMessageEvents_CplEventEventHandler m_CplEventDelegate;

        public int m_dwCookie;

        /// <summary>
        /// All six arguments are passed by reference. With combined delegates, each handler sees
        /// the values the previous one left, and the final values go back to the source through the
        /// [In, Out] marshaling. For example, if a handler sets nType from 1 to 2, the source sees
        /// 2 after the call returns.
        /// </summary>
        public void CplIssueArticle(ref int nCallerId, ref int nDid, ref System.Int16 nPid, ref System.Int16 nSize, ref System.Int16 nType, ref object Value)
        {
            if (this.m_CplIssueArticleDelegate != null)
            {
                this.m_CplIssueArticleDelegate(ref nCallerId, ref nDid, ref nPid, ref nSize, ref nType, ref Value);
                return;
            }
        }

        /// <summary>
        /// All four ints, including hWnd and lpIssueBuffer, are handed over as plain 32-bit values.
        /// Nothing here dereferences or checks them.
        /// </summary>
        public void CplListIssue(int hWnd, int iMsg, int nCallerId, int lpIssueBuffer)
        {
            if (this.m_CplListIssueDelegate != null)
            {
                this.m_CplListIssueDelegate(hWnd, iMsg, nCallerId, lpIssueBuffer);
                return;
            }
        }

        /// <summary>
        /// Has the same shape as CplListIssue, with wParam and lParam in the last two slots. No
        /// argument is by reference, so the handler cannot send anything back.
        /// </summary>
        public void CplMsgOther(int hWnd, int iMsg, int wParam, int lParam)
        {
            if (this.m_CplMsgOtherDelegate != null)
            {
                this.m_CplMsgOtherDelegate(hWnd, iMsg, wParam, lParam);
                return;
            }
        }

        /// <summary>
        /// Carries no data, so a handler learns only that the event happened.
        /// </summary>
        public void OnParsedLastIssueArticle()
        {
            if (this.m_OnParsedLastIssueArticleDelegate != null)
            {
                this.m_OnParsedLastIssueArticleDelegate();
                return;
            }
        }

        /// <summary>
        /// ByteData is by reference, so a handler may replace the array. ByteCount is not compared
        /// with ByteData.Length here, so with a 10-byte array and ByteCount 4 the handler receives
        /// both values exactly as given.
        /// </summary>
        public void CplEvent(int EventId, ref byte[] ByteData, int ByteCount)
        {
            if (this.m_CplEventDelegate != null)
            {
                this.m_CplEventDelegate(EventId, ref ByteData, ByteCount);
                return;
            }
        }

        /// <summary>
        /// Every delegate starts null, so events that arrive before any handler is attached are
        /// ignored.
        /// </summary>
        internal __CplMessageEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_CplIssueArticleDelegate = null;
            this.m_CplListIssueDelegate = null;
            this.m_CplMsgOtherDelegate = null;
            this.m_OnParsedLastIssueArticleDelegate = null;
            this.m_CplEventDelegate = null;
        }
    }

    /// <summary>
    /// Creatable coclass for the message-event object. The ComSourceInterfaces string names
    /// __CplMessageEvents as its only event source, and the double null ends that list.
    /// </summary>
    [Guid("867A213C-E4F5-11D5-995C-0008C7BF20C6")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("QuareRo.__CplMessageEvents\0\0")]
    [ComImport()]
    public class CplMessageEventsClass : _CplMessageEvents, CplMessageEvents, __CplMessageEvents_Event
    {
        /// <summary>
        /// Both members are extern with InternalCall, so the runtime forwards them to the COM
        /// object. nCallbackId is in/out, so the caller must pass a variable, and the object may
        /// change it before returning.
        /// </summary>
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool RequestMsgEvent([In] eCplMessageType iMsg, [In, Out] ref int nCallbackId);

        /// <summary>
        /// Takes the same eCplMessageType and callback-id pair as RequestMsgEvent. Its DispId
        /// matches the one on _CplMessageEvents, so both bindings reach the same member.
        /// </summary>
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DropMsgEvent([In] eCplMessageType iMsg, [In, Out] ref int nCallbackId);
    }

    /// <summary>
    /// Coclass for the global functions. Its flags mark it as an application object that is
    /// creatable and has a predeclared instance.
    /// </summary>
    [Guid("867A2144-E4F5-11D5-995C-0008C7BF20C6")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
    [ComImport()]
    public class GlobalFunctionsClass : _GlobalFunctions, GlobalFunctions
    {
        /// <summary>
        /// State is passed by reference, so a caller needs a local eRunState variable. After the
        /// call, that variable holds whatever value the object left in it.
        /// </summary>
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCplEventsRunState([In, Out] ref eRunState State);

        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eRunState GetCplEventsRunState();

        /// <summary>
        /// MsgType is in/out like the other by-reference arguments. The int result is returned just
        /// as the object reports it, with no check here.
        /// </summary>
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetMsgQStatus([In, Out] ref eQStatusType MsgType);
    }

    /// <summary>
    /// Dual, dispatchable interface that the message-event coclass implements. CplMessageEvents
    /// derives from it and shares its Guid.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("867A213B-E4F5-11D5-995C-0008C7BF20C6")]
    [ComImport()]
    public interface _CplMessageEvents
    {
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool RequestMsgEvent([In] eCplMessageType iMsg, [In, Out] ref int nCallbackId);

        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DropMsgEvent([In] eCplMessageType iMsg, [In, Out] ref int nCallbackId);
    }

    /// <summary>
    /// Exposes the timer's four properties as get_/set_ pairs. Each pair shares one DispId because
    /// COM treats the getter and setter as a single property.
    /// </summary>
    [Guid("867A2140-E4F5-11D5-995C-0008C7BF20C6")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _GrassMenuTimer
    {
        [DispId(1745027075)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        int get_TimeOut();

        /// <summary>
        /// Setters take the value by reference, so callers must pass a variable rather than a
        /// literal, for instance int t = 500; set_TimeOut(ref t).
        /// </summary>
        [DispId(1745027075)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void set_TimeOut([In, Out] ref int p0);

        [DispId(1745027074)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        int get_Interval();

        [DispId(1745027074)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void set_Interval([In, Out] ref int p0);

        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        bool get_OnEmptyQueOnly();

        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void set_OnEmptyQueOnly([In, Out] ref bool p0);

        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        bool get_Enable();

        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void set_Enable([In, Out] ref bool p0);
    }

    /// <summary>
    /// Pure dispatch interface, so the source raises its events through IDispatch and DispIds 1 to
    /// 5 select the methods below. __CplMessageEvents_SinkHelper implements it.
    /// </summary>
    [Guid("867A213D-E4F5-11D5-995C-0008C7BF20C6")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __CplMessageEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        void CplIssueArticle([In, Out] ref int nCallerId, [In, Out] ref int nDid, [In, Out] ref Int16 nPid, [In, Out] ref Int16 nSize, [In, Out] ref Int16 nType, [MarshalAs(UnmanagedType.Struct), In, Out] ref object Value);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        void CplListIssue([In] int hWnd, [In] int iMsg, [In] int nCallerId, [In] int lpIssueBuffer);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        void CplMsgOther([In] int hWnd, [In] int iMsg, [In] int wParam, [In] int lParam);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        void OnParsedLastIssueArticle();

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        void CplEvent([In] int EventId, [In, Out] ref byte[] ByteData, [In] int ByteCount);
    }

    /// <summary>
    /// Because of the CoClass attribute, new CplMessageEvents() in C# creates a
    /// CplMessageEventsClass object and returns it through this interface.
    /// </summary>
    [CoClass(typeof(CplMessageEventsClass))]
    [Guid("867A213B-E4F5-11D5-995C-0008C7BF20C6")]
    public interface CplMessageEvents : _CplMessageEvents
    {
    }

    /// <summary>
    /// Creatable timer coclass whose only event source is __GrassMenuTimer. That source's events
    /// reach __GrassMenuTimer_SinkHelper through __GrassMenuTimer_Event.
    /// </summary>
    [Guid("867A2141-E4F5-11D5-995C-0008C7BF20C6")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("QuareRo.__GrassMenuTimer\0\0")]
    [ComImport()]
    public class GrassMenuTimerClass : _GrassMenuTimer, GrassMenuTimer, __GrassMenuTimer_Event
    {
        [DispId(1745027075)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern int get_TimeOut();

        [DispId(1745027075)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void set_TimeOut([In, Out] ref int p0);

        [DispId(1745027074)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern int get_Interval();

        [DispId(1745027074)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void set_Interval([In, Out] ref int p0);

        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern bool get_OnEmptyQueOnly();

        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void set_OnEmptyQueOnly([In, Out] ref bool p0);

        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern bool get_Enable();

        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void set_Enable([In, Out] ref bool p0);
    }

    /// <summary>
    /// new GrassMenuTimer() creates a GrassMenuTimerClass, as the CoClass attribute directs.
    /// </summary>
    [CoClass(typeof(GrassMenuTimerClass))]
    [Guid("867A2140-E4F5-11D5-995C-0008C7BF20C6")]
    public interface GrassMenuTimer : _GrassMenuTimer
    {
    }

    /// <summary>
    /// Declares the same three members as GlobalFunctionsClass with matching DispIds, so dispatch
    /// calls and direct calls reach the same members.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("4D79FE34-E9C4-11D5-995D-0008C7BF20C6")]
    [ComImport()]
    public interface _GlobalFunctions
    {
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCplEventsRunState([In, Out] ref eRunState State);

        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        eRunState GetCplEventsRunState();

        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetMsgQStatus([In, Out] ref eQStatusType MsgType);
    }

    /// <summary>
    /// new GlobalFunctions() creates a GlobalFunctionsClass, and this interface's Guid matches that
    /// class's own Guid.
    /// </summary>
    [CoClass(typeof(GlobalFunctionsClass))]
    [Guid("867A2144-E4F5-11D5-995C-0008C7BF20C6")]
    public interface GlobalFunctions : _GlobalFunctions
    {
    }

    /// <summary>
    /// Repeats the three members and DispIds of _GlobalFunctions under a separate Guid. A query for
    /// that Guid on the object therefore reaches the same operations.
    /// </summary>
    [Guid("867A2143-E4F5-11D5-995C-0008C7BF20C6")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComImport()]
    public interface GlobalFunctions___v0
    {
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCplEventsRunState([In, Out] ref eRunState State);

        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        eRunState GetCplEventsRunState();

        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetMsgQStatus([In, Out] ref eQStatusType MsgType);
    }

    /// <summary>
    /// Empty marker interface. Its ComEventInterface attribute ties __CplMessageEvents to its sink
    /// helper, and it shares that source interface's Guid.
    /// </summary>
    [ComEventInterface(typeof(__CplMessageEvents), typeof(__CplMessageEvents_SinkHelper))]
    [Guid("867A213D-E4F5-11D5-995C-0008C7BF20C6")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface __CplMessageEvents_Event
    {
    }

    /// <summary>
    /// Delegate types for the five message events. MarshalAs fixes each integer at 4 or 2 bytes,
    /// matching the int and Int16 parameters of the source methods.
    /// </summary>
    public delegate void __CplMessageEvents_CplIssueArticleEventHandler([MarshalAs(UnmanagedType.I4), In, Out] ref int nCallerId, [MarshalAs(UnmanagedType.I4), In, Out] ref int nDid, [MarshalAs(UnmanagedType.I2), In, Out] ref Int16 nPid, [MarshalAs(UnmanagedType.I2), In, Out] ref Int16 nSize, [MarshalAs(UnmanagedType.I2), In, Out] ref Int16 nType, [MarshalAs(UnmanagedType.Struct), In, Out] ref object Value);

    public delegate void __CplMessageEvents_CplListIssueEventHandler([MarshalAs(UnmanagedType.I4), In] int hWnd, [MarshalAs(UnmanagedType.I4), In] int iMsg, [MarshalAs(UnmanagedType.I4), In] int nCallerId, [MarshalAs(UnmanagedType.I4), In] int lpIssueBuffer);

    public delegate void __CplMessageEvents_CplMsgOtherEventHandler([MarshalAs(UnmanagedType.I4), In] int hWnd, [MarshalAs(UnmanagedType.I4), In] int iMsg, [MarshalAs(UnmanagedType.I4), In] int wParam, [MarshalAs(UnmanagedType.I4), In] int lParam);

    public delegate void __CplMessageEvents_OnParsedLastIssueArticleEventHandler();

    /// <summary>
    /// ByteData is marshaled as a C-style array (LPArray), and ByteCount arrives as a separate int.
    /// </summary>
    public delegate void __CplMessageEvents_CplEventEventHandler([MarshalAs(UnmanagedType.I4), In] int EventId, [MarshalAs(UnmanagedType.LPArray), In, Out] ref byte[] ByteData, [MarshalAs(UnmanagedType.I4), In] int ByteCount);

    /// <summary>
    /// Links the timer's source interface to __GrassMenuTimer_SinkHelper, whose Fire method
    /// receives the event.
    /// </summary>
    [ComEventInterface(typeof(__GrassMenuTimer), typeof(__GrassMenuTimer_SinkHelper))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [Guid("867A2142-E4F5-11D5-995C-0008C7BF20C6")]
    public interface __GrassMenuTimer_Event
    {
    }

    /// <summary>
    /// Takes no arguments and returns nothing, so a timer handler learns only that the timer fired.
    /// </summary>
    public delegate void __GrassMenuTimer_FireEventHandler();
}
#pragma warning restore 1591
