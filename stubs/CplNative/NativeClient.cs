// Stand-in for the native CPL client library: the CCPLClientAdapter object and the C entry points
// that Devices.CPLClientDotNet calls (NativeClient.*). The switcher frame behind it is the
// in-process CplFrame (CplFrame.cs). Written from the callers in 002; every answer is computed
// from what the callers set.
using System;
using System.Runtime.InteropServices;
using SharedEnums;

/// <summary>
/// The native adapter object. The stand-in keeps only the id of its managed ClientAdapter in it.
/// </summary>
public struct CCPLClientAdapter
{
	internal int Id;
}

/// <summary>
/// Callback of a list subscription: the list status and, for item statuses, the item. ItemType
/// names the kind of item the list holds, also when Item is null (begin and end of a list).
/// </summary>
public delegate void ListIssueHandler(int SubscriptionID, E_ListItemStatusStates Status, Type ItemType, object Item);

public static unsafe class NativeClient
{
	#region Adapter

	public static void* CCPLClientAdapter_new(uint size)
	{
		int bytes = Math.Max((int)size, sizeof(CCPLClientAdapter));
		IntPtr p = Marshal.AllocHGlobal(bytes);
		for (int i = 0; i < bytes; i++)
			Marshal.WriteByte(p, i, 0);
		return p.ToPointer();
	}

	public static CCPLClientAdapter* CCPLClientAdapter_init_ctor(CCPLClientAdapter* p, string name)
	{
		p->Id = ClientAdapter.Create(name);
		return p;
	}

	public static void CCPLClientAdapter_delete(CCPLClientAdapter* p, uint flags)
	{
		if (p == null)
			return;
		ClientAdapter.Remove(p->Id);
		Marshal.FreeHGlobal(new IntPtr(p));
	}

	public static bool CCPLClientAdapter_WSInitialized(CCPLClientAdapter* p)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a != null && a.SocketsInitialized;
	}

	public static void CCPLClientAdapter_CleanUpWinsock(CCPLClientAdapter* p)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		if (a != null)
			a.SocketsInitialized = false;
	}

	public static bool CCPLClientAdapter_open(CCPLClientAdapter* p, string address, int port, int sourcePort, short connType)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a != null && a.Open(address, port, sourcePort, connType);
	}

	public static bool CCPLClientAdapter_open_noSource(CCPLClientAdapter* p, string address, int port, short connType)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a != null && a.Open(address, port, 0, connType);
	}

	public static bool CCPLClientAdapter_close(CCPLClientAdapter* p)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a != null && a.Close();
	}

	public static int CCPLClientAdapter_RegisterMessage(CCPLClientAdapter* p, int hWnd)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		if (a == null)
			return -1;
		a.MessageWindow = hWnd;
		return 0;
	}

	public static int CCPLClientAdapter_SetStatusHandle(CCPLClientAdapter* p, int hWnd)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		if (a == null)
			return -1;
		a.StatusWindow = hWnd;
		a.PostStatus();
		return 0;
	}

	public static bool CPLClient_EnableLogging(CCPLClientAdapter* p, string loggingPath)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a != null && a.EnableLogging(loggingPath);
	}

	#endregion

	#region Subscriptions

	/// <summary>
	/// Registers a parameter callback (the bridge's ReceiveIssueHandler) and returns its
	/// subscription id.
	/// </summary>
	public static int CPLClient_Subscribe(CCPLClientAdapter* p, Delegate handler)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a == null ? -1 : a.Register(handler);
	}

	/// <summary>
	/// Subscribes the callback subscriptionId to a parameter of a device.
	/// </summary>
	public static short CPLClient_Subscribe(CCPLClientAdapter* p, short pid, uint did, int subscriptionId, short operation)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a == null ? (short)-1 : a.Subscribe(did, pid, subscriptionId, (E_SubscribeFlags)operation);
	}

	public static short CPLClient_Unsubscribe(CCPLClientAdapter* p, int subscriptionId)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a == null ? (short)-1 : a.Unsubscribe(subscriptionId);
	}

	/// <summary>
	/// Registers a list callback and returns its subscription id (same id space as parameter
	/// callbacks, so CPLClient_Unsubscribe ends it).
	/// </summary>
	public static int CPLClient_SubscribeList(CCPLClientAdapter* p, ListIssueHandler handler)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a == null ? -1 : a.Register(handler);
	}

	/// <summary>
	/// Subscribes the list callback subscriptionId to list number listNumber of list lid on a
	/// device. The list's items are reported at once, then every change.
	/// </summary>
	public static short CPLClient_SubscribeList(CCPLClientAdapter* p, short lid, ushort listNumber, uint did, int subscriptionId, short flags)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a == null ? (short)-1 : a.SubscribeList(new ListKey(did, lid, listNumber), subscriptionId);
	}

	/// <summary>
	/// Adds, modifies or deletes an item of a list, as its ItemHandle and ItemStatus say.
	/// </summary>
	public static short CPLClient_SetListItem(CCPLClientAdapter* p, short lid, ushort listNumber, uint did, object item)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a == null || a.Frame == null ? (short)-1 : a.Frame.SetListItem(new ListKey(did, lid, listNumber), item);
	}

	#endregion

	#region Set

	public static short CPLClient_SetFloat(CCPLClientAdapter* p, short pid, uint did, ushort setType, float value)
	{
		return Set(p, pid, did, setType, value);
	}

	public static short CPLClient_SetUInt16(CCPLClientAdapter* p, short pid, uint did, ushort setType, ushort value)
	{
		return Set(p, pid, did, setType, value);
	}

	public static short CPLClient_SetUInt16(CCPLClientAdapter* p, short pid, uint did, ushort setType, short value)
	{
		return Set(p, pid, did, setType, unchecked((ushort)value));
	}

	public static short CPLClient_SetUInt32(CCPLClientAdapter* p, short pid, uint did, ushort setType, uint value)
	{
		return Set(p, pid, did, setType, value);
	}

	public static short CPLClient_SetUInt32(CCPLClientAdapter* p, short pid, uint did, ushort setType, int value)
	{
		return Set(p, pid, did, setType, unchecked((uint)value));
	}

	public static short CPLClient_SetBool(CCPLClientAdapter* p, short pid, uint did, ushort setType, bool value)
	{
		return Set(p, pid, did, setType, value);
	}

	public static short CPLClient_SetInt16(CCPLClientAdapter* p, short pid, uint did, ushort setType, short value)
	{
		return Set(p, pid, did, setType, value);
	}

	public static short CPLClient_SetInt32(CCPLClientAdapter* p, short pid, uint did, ushort setType, int value)
	{
		return Set(p, pid, did, setType, value);
	}

	public static short CPLClient_SetpVoid(CCPLClientAdapter* p, short pid, uint did, ushort setType, void* value, short size)
	{
		byte[] bytes = new byte[Math.Max((int)size, 0)];
		if (value != null && bytes.Length > 0)
			Marshal.Copy(new IntPtr(value), bytes, 0, bytes.Length);
		return Set(p, pid, did, setType, bytes);
	}

	public static short CPLClient_SetpChar(CCPLClientAdapter* p, short pid, uint did, ushort setType, string value)
	{
		return Set(p, pid, did, setType, value);
	}

	/// <summary>
	/// Sends an event to a device. The event is accepted while connected and written to the client
	/// log; a router source given eSetRMemValues (source index, big-endian, then the NUL-ended
	/// name) takes that name as its routed input's name.
	/// </summary>
	public static short CPLClient_SetEvent(CCPLClientAdapter* p, uint eid, uint did, void* data, short size, int flags)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		if (a == null || a.Frame == null)
			return -1;
		byte[] bytes = new byte[Math.Max((int)size, 0)];
		if (data != null && bytes.Length > 0)
			Marshal.Copy(new IntPtr(data), bytes, 0, bytes.Length);
		a.Log("SetEvent EID=" + eid + " DID=0x" + did.ToString("X8") + " DATA=" + BitConverter.ToString(bytes));
		if (eid == (uint)E_EID.eSetRMemValues && bytes.Length > 4)
			a.Frame.Set(did, (short)E_PID.eRouter_InputName, E_Cpl2SetType.kCpl2Absolute, System.Text.Encoding.ASCII.GetString(bytes, 4, bytes.Length - 4).TrimEnd('\0'));
		return 0;
	}

	public static int CPLClient_SetString(CCPLClientAdapter* p, sbyte* text, int flags)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		if (a == null || a.Frame == null)
			return -1;
		a.Log("SetString " + (text == null ? "" : new string(text)));
		return 0;
	}

	static short Set(CCPLClientAdapter* p, short pid, uint did, ushort setType, object value)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		if (a == null || a.Frame == null)
			return -1;
		a.Log("Set DID=0x" + did.ToString("X8") + " PID=" + pid + " VALUE=" + value);
		a.Frame.Set(did, pid, (E_Cpl2SetType)setType, value);
		return 0;
	}

	#endregion

	#region Files and scales

	public static short CPLClient_Load(CCPLClientAdapter* p, short fileType, ushort flags, uint device, uint ipAddr, string fileName, ushort returnId)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a == null || a.Frame == null ? (short)-1 : a.Frame.Load(fileName);
	}

	public static short CPLClient_LoadReg(CCPLClientAdapter* p, short fileType, ushort flags, uint device, uint ipAddr, string fileName, uint levels, ushort beginReg, ushort endReg, short offsetReg, ushort returnId)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a == null || a.Frame == null ? (short)-1 : a.Frame.Load(fileName);
	}

	public static short CPLClient_Save(CCPLClientAdapter* p, short fileType, ushort flags, uint device, uint ipAddr, string fileName, ushort returnId)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a == null || a.Frame == null ? (short)-1 : a.Frame.Save(fileName);
	}

	public static short CPLClient_SaveReg(CCPLClientAdapter* p, short fileType, ushort flags, uint device, uint ipAddr, string fileName, uint levels, ushort beginReg, ushort endReg, ushort returnId)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		return a == null || a.Frame == null ? (short)-1 : a.Frame.Save(fileName);
	}

	/// <summary>
	/// The step of one knob tick, from the value the frame holds for the parameter: a float value
	/// (a fraction of its range, as the fader and the knob parameters are) moves by a hundredth,
	/// any other value by one unit. A joystick steps as a knob does.
	/// </summary>
	public static double CPLClient_Scale(CCPLClientAdapter* p, ushort pid, uint did)
	{
		ClientAdapter a = ClientAdapter.Get(p);
		object value;
		return a != null && a.Frame != null && a.Frame.TryGet(did, (short)pid, out value) && value is float ? 0.01 : 1.0;
	}

	public static double CPLClient_ScaleJoy(CCPLClientAdapter* p, ushort pid, uint did)
	{
		return CPLClient_Scale(p, pid, did);
	}

	#endregion
}
