using System.Runtime.InteropServices;

// Native types of the UCPP library, seen from managed code only through pointers. Sizes are those
// of the blocks the wrappers allocate; the enums match their *DotNet twins value for value.

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ParameterList
{
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct ParameterValue
{
}

internal struct UCPPClient
{
}

internal struct UCPPServer
{
}

/// <summary>
/// The callback side of a server that a connection delivers to; a UCPPServer is one.
/// </summary>
internal struct IUCPPServer
{
}

internal struct UCPPConnection
{
}

internal struct UCPPConnector
{
}

internal struct UCPPListener
{
}

internal enum ETransport
{
	TRANSPORT_UDP,
	TRANSPORT_TCP
}

internal enum EConnStatus
{
	DEVICE_CONN_CONNECTED,
	DEVICE_CONN_DISCONNECTED
}

internal enum EConnMode
{
	CONN_MODE_RELIABLE = 82,
	CONN_MODE_REALTIME = 84,
	CONN_MODE_DONTCARE = 68
}
