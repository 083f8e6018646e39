/*
 * Declares the native entry points of the KnobModule library, plus WideCharToMultiByte from
 * kernel32, and helpers that throw the module-load exceptions. NewtonAdapter calls the knob,
 * channel, setup and module imports. CTools pairs @new with WideCharToMultiByte to build ANSI
 * strings that callers free with delete. Most imports use StdCall with SetLastError, so
 * Marshal.GetLastWin32Error can read the native error code afterwards; the allocator pair uses
 * Cdecl and does not capture it. SuppressUnmanagedCodeSecurity skips the per-call code access
 * security stack walk.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using CrtImplementationDetails;

internal class Module1
{
    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int getSetupNumber();

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int getChannelNumber();

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void rotateKnob(int delta, byte knob);

    [DllImport("KnobModule", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* pointer);

    /// <summary>
    /// value is a null-terminated ANSI string. The caller keeps ownership and frees it once the
    /// call returns, as NewtonAdapter.SetKnobValue does.
    /// </summary>
    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void setKnobValue(byte knob, sbyte* value);

    /// <summary>
    /// The char-pointer getters return native buffers that callers only read and copy; nothing in
    /// this class frees them.
    /// </summary>
    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* getKnobEnum(byte knob);

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int getKnobType(byte knob);

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* getKnobValue(byte knob);

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* getKnobDescription(byte knob);

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* getKnobText(byte knob);

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* getModuleSlotName();

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* getModuleIPAddress();

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* getModuleFrameName();

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* getModuleName();

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* getSetupName();

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* getChannelName();

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int hasConfigChanged();

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void @delegate(int channel, int setup);

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void initNewtonDLL();

    [DllImport("KnobModule", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int getKnobConnectionStatus(byte knob);

    /// <summary>
    /// Takes a byte count, such as the size WideCharToMultiByte reports, which already includes the
    /// terminator.
    /// </summary>
    [DllImport("KnobModule", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint size);

    /// <summary>
    /// A codePage of 0 selects the system ANSI code page. With multiByteCount 0, the function
    /// returns the buffer size it needs instead of writing anything.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WideCharToMultiByte(uint codePage, uint flags, char* wideCharString, int wideCharCount, sbyte* multiByteString, int multiByteCount, sbyte* defaultChar, int* usedDefaultChar);

    /// <summary>
    /// Never returns normally. The primary failure goes in as InnerException and the later one as
    /// NestedException.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Always throws. The overload below also keeps the underlying cause as InnerException.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }
}
