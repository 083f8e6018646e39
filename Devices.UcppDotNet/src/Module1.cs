using System.Runtime.InteropServices;
using System.Security;
using Devices.UcppDotNet;

/// <summary>
/// Raw entry points into the native UCPP library (UcppNative, mapped to its file by
/// Devices.UcppDotNet.dll.config). Strings go out as null-terminated ANSI; callbacks are the
/// delegates of Helper, which the wrappers keep alive as long as their native object.
/// </summary>
internal class Module1
{
	private const string Library = "UcppNative";

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ucppInit();

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ucppDeinit();

	/// <summary>
	/// Allocates size bytes on the native heap; the wrappers construct a native object in it.
	/// </summary>
	[DllImport(Library, EntryPoint = "ucppNew", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(ulong size);

	[DllImport(Library, EntryPoint = "ucppDelete", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* pointer, ulong size);

	// ParameterList

	/// <summary>
	/// Constructs an empty list in the given block and returns it.
	/// </summary>
	[DllImport(Library, EntryPoint = "ucppListInit", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ParameterList* ucppListInit(ParameterList* list);

	/// <summary>
	/// Writes the list's binary (text) form into buffer; returns its length, or -1 when bufferSize
	/// is too small.
	/// </summary>
	[DllImport(Library, EntryPoint = "ucppListGetBinary", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ucppListGetBinary(ParameterList* list, sbyte* buffer, int bufferSize);

	/// <summary>
	/// Replaces the list by the one read from data; returns the bytes read, or -1 when malformed.
	/// </summary>
	[DllImport(Library, EntryPoint = "ucppListCreateFromBinary", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ucppListCreateFromBinary(ParameterList* list, sbyte* data, int size);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ucppListAddNumeric(ParameterList* list, string name, int value);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ucppListAddBoolean(ParameterList* list, string name, bool value);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ucppListAddFloat(ParameterList* list, string name, float value);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ucppListAddString(ParameterList* list, string name, string value);

	// ParameterValue

	[DllImport(Library, EntryPoint = "ucppValueInitFloat", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ParameterValue* ucppValueInit(ParameterValue* value, float data);

	[DllImport(Library, EntryPoint = "ucppValueInitBoolean", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ParameterValue* ucppValueInit(ParameterValue* value, bool data);

	[DllImport(Library, EntryPoint = "ucppValueInitNumeric", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ParameterValue* ucppValueInit(ParameterValue* value, int data);

	/// <summary>
	/// Constructs a value of kind kInvalid.
	/// </summary>
	[DllImport(Library, EntryPoint = "ucppValueInit", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ParameterValue* ucppValueInit(ParameterValue* value);

	[DllImport(Library, EntryPoint = "ucppValueGetBinary", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ucppValueGetBinary(ParameterValue* value, sbyte* buffer, int bufferSize);

	[DllImport(Library, EntryPoint = "ucppValueCreateFromBinary", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ucppValueCreateFromBinary(ParameterValue* value, sbyte* data, int size);

	/// <summary>
	/// Returns the kind code: 'S', 'I', 'B', 'F' or 'N'.
	/// </summary>
	[DllImport(Library, EntryPoint = "ucppValueGetType", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte ucppValueGetType(ParameterValue* value);

	/// <summary>
	/// Numeric and boolean values are both read here; a boolean is 0 or 1.
	/// </summary>
	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ucppValueGetNumeric(ParameterValue* value);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe float ucppValueGetFloat(ParameterValue* value);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* ucppValueGetString(ParameterValue* value);

	// UCPPConnection

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UCPPConnection* ucppConnectionNew(ETransport transport);

	/// <summary>
	/// Connects to a listener at host and port for client; false when none answered. The client is
	/// told the status either way.
	/// </summary>
	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ucppConnect(UCPPConnection* connection, string host, ushort port, UCPPClient* client);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ucppSubscribe(UCPPConnection* connection, string sid);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ucppUnsubscribe(UCPPConnection* connection, string sid);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ucppCallFunctionId(UCPPConnection* connection, string fid, ParameterList* list);

	[DllImport(Library, EntryPoint = "ucppConnectionSetWindowSize", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ucppConnectionSetWindowSize(UCPPConnection* connection, uint size);

	/// <summary>
	/// Tells the peer, closes, and reports DEVICE_CONN_DISCONNECTED to the client or server.
	/// </summary>
	[DllImport(Library, EntryPoint = "ucppConnectionDisconnect", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ucppConnectionDisconnect(UCPPConnection* connection);

	[DllImport(Library, EntryPoint = "ucppConnectionGetPeerPort", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ushort ucppConnectionGetPeerPort(UCPPConnection* connection);

	[DllImport(Library, EntryPoint = "ucppConnectionSetServer", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ucppConnectionSetServer(UCPPConnection* connection, IUCPPServer* server);

	[DllImport(Library, EntryPoint = "ucppConnectionSetSendMode", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ucppConnectionSetSendMode(UCPPConnection* connection, EConnMode mode);

	[DllImport(Library, EntryPoint = "ucppConnectionSetReceiveMode", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool ucppConnectionSetReceiveMode(UCPPConnection* connection, EConnMode mode);

	/// <summary>
	/// Reports status to the client or server of the connection.
	/// </summary>
	[DllImport(Library, EntryPoint = "ucppConnectionUpdateStatus", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ucppConnectionUpdateStatus(UCPPConnection* connection, EConnStatus status);

	/// <summary>
	/// Starts receiving on a connection handed over by a connector.
	/// </summary>
	[DllImport(Library, EntryPoint = "ucppConnectionStart", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ucppConnectionStart(UCPPConnection* connection);

	// UCPPClient, UCPPServer, UCPPConnector, UCPPListener

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UCPPClient* ucppClientNew(ReceiveTriggerHandler trigger, ReceiveStateHandler state, ReceiveConnStatusHandler connStatus);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UCPPServer* ucppServerNew(ReceiveSubscribeHandler subscribe, ReceiveUnsubscribeHandler unsubscribe, ReceiveCallHandler call, ReceiveConnStatusHandler connStatus);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UCPPConnector* ucppConnectorNew(ReceiveConnectionHandler connection);

	[DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe UCPPListener* ucppListenerNew(ETransport transport, string host, ushort port, UCPPConnector* connector);

	/// <summary>
	/// Binds and starts accepting; each new connection goes to the listener's connector.
	/// </summary>
	[DllImport(Library, EntryPoint = "ucppListenerStart", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ucppListenerStart(UCPPListener* listener);
}
