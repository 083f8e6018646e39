// Stand-in for the connection state of the native CPL client (one CCPLClientAdapter): the frame it
// is connected to, its registered callbacks and subscriptions, the receive thread on which the
// native client reports values and list items, and the link message it posts to the status window.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using SharedEnums;

internal unsafe sealed class ClientAdapter
{
	static readonly Dictionary<int, ClientAdapter> s_adapters = new Dictionary<int, ClientAdapter>();
	static int s_nextId;

	readonly object m_lock = new object();
	readonly string m_name;
	readonly Dictionary<int, Delegate> m_handlers = new Dictionary<int, Delegate>();
	readonly List<KeyValuePair<int, long>> m_subscriptions = new List<KeyValuePair<int, long>>();
	readonly List<KeyValuePair<int, ListKey>> m_listSubscriptions = new List<KeyValuePair<int, ListKey>>();
	readonly BlockingCollection<Action> m_received = new BlockingCollection<Action>();
	int m_nextSubscriptionId;
	StreamWriter m_log;

	public CplFrame Frame;
	public bool SocketsInitialized = true;
	public int MessageWindow;
	public int StatusWindow;

	ClientAdapter(string name)
	{
		m_name = name;
		Thread receiver = new Thread(Receive);
		receiver.IsBackground = true;
		receiver.Name = "CplNative receive " + name;
		receiver.Start();
	}

	public static int Create(string name)
	{
		lock (s_adapters)
		{
			int id = ++s_nextId;
			s_adapters[id] = new ClientAdapter(name);
			return id;
		}
	}

	public static ClientAdapter Get(CCPLClientAdapter* p)
	{
		if (p == null)
			return null;
		lock (s_adapters)
		{
			ClientAdapter a;
			return s_adapters.TryGetValue(p->Id, out a) ? a : null;
		}
	}

	public static void Remove(int id)
	{
		ClientAdapter a;
		lock (s_adapters)
		{
			if (!s_adapters.TryGetValue(id, out a))
				return;
			s_adapters.Remove(id);
		}
		a.Close();
		a.m_received.CompleteAdding();
		lock (a.m_lock)
		{
			if (a.m_log != null)
				a.m_log.Dispose();
			a.m_log = null;
		}
	}

	#region Connection

	/// <summary>
	/// Connects to the frame at address:port. The frame stand-in runs on this machine, so an
	/// address that is not one of this machine's fails, as does an invalid connection type.
	/// </summary>
	public bool Open(string address, int port, int sourcePort, short connType)
	{
		if ((eConnType)connType == eConnType.kConnInvalid || port <= 0 || port > 65535 || sourcePort < 0 || sourcePort > 65535)
			return false;
		if (!IsThisMachine(address))
			return false;
		Close();
		CplFrame frame = CplFrame.At(port);
		lock (m_lock)
			Frame = frame;
		frame.Attach(this);
		Log("open " + address + ":" + port + " source port " + sourcePort + " " + (eConnType)connType);
		PostStatus();
		return true;
	}

	public bool Close()
	{
		CplFrame frame;
		lock (m_lock)
		{
			frame = Frame;
			Frame = null;
		}
		if (frame == null)
			return false;
		frame.Detach(this);
		Log("close");
		PostStatus();
		return true;
	}

	/// <summary>
	/// The link message (CM_WM_FRAME_CONNECT_STATUS) that the windows given to SetStatusHandle
	/// handle: wParam 1 when the link to the frame is up, 0 when it is down; lParam unused.
	/// </summary>
	const int WM_COMM_STATUS = 2425;

	[DllImport("user32.dll")]
	static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

	/// <summary>
	/// Posts the link's state to the status window: when the link comes up or goes down, and when
	/// a window is given (the programs open the link before their window exists). Only Windows has
	/// user32 and window handles; elsewhere nothing is posted.
	/// </summary>
	public void PostStatus()
	{
		int window;
		bool linked;
		lock (m_lock)
		{
			window = StatusWindow;
			linked = Frame != null;
		}
		if (window == 0 || Environment.OSVersion.Platform != PlatformID.Win32NT)
			return;
		PostMessage(new IntPtr(window), WM_COMM_STATUS, new IntPtr(linked ? 1 : 0), IntPtr.Zero);
	}

	static bool IsThisMachine(string address)
	{
		if (string.IsNullOrEmpty(address))
			return false;
		IPAddress[] addresses;
		try
		{
			IPAddress ip;
			addresses = IPAddress.TryParse(address, out ip) ? new[] { ip } : Dns.GetHostAddresses(address);
		}
		catch (Exception)
		{
			return false;
		}
		List<IPAddress> own = new List<IPAddress>();
		foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
			foreach (UnicastIPAddressInformation u in nic.GetIPProperties().UnicastAddresses)
				own.Add(u.Address);
		foreach (IPAddress a in addresses)
			if (IPAddress.IsLoopback(a) || own.Contains(a))
				return true;
		return false;
	}

	#endregion

	#region Subscriptions

	public int Register(Delegate handler)
	{
		lock (m_lock)
		{
			int id = ++m_nextSubscriptionId;
			m_handlers[id] = handler;
			return id;
		}
	}

	/// <summary>
	/// Ends what the callback subscribed; the callback stays registered, so it can subscribe again.
	/// </summary>
	public short Unsubscribe(int subscriptionId)
	{
		lock (m_lock)
		{
			m_subscriptions.RemoveAll(s => s.Key == subscriptionId);
			m_listSubscriptions.RemoveAll(s => s.Key == subscriptionId);
			return m_handlers.ContainsKey(subscriptionId) ? (short)0 : (short)-1;
		}
	}

	/// <summary>
	/// The current value, when the frame has one, is reported at once. A GetOnce subscription ends
	/// there; any other is kept and reports every change.
	/// </summary>
	public short Subscribe(uint did, short pid, int subscriptionId, E_SubscribeFlags operation)
	{
		CplFrame frame;
		lock (m_lock)
		{
			frame = Frame;
			if (frame == null || !m_handlers.ContainsKey(subscriptionId))
				return -1;
			if (operation != E_SubscribeFlags.eSub_GetOnce)
				m_subscriptions.Add(new KeyValuePair<int, long>(subscriptionId, CplFrame.Key(did, pid)));
		}
		object value;
		if (frame.TryGet(did, pid, out value))
			Report(subscriptionId, did, pid, value);
		return 0;
	}

	public short SubscribeList(ListKey list, int subscriptionId)
	{
		CplFrame frame;
		lock (m_lock)
		{
			frame = Frame;
			if (frame == null || !(m_handlers.ContainsKey(subscriptionId) && m_handlers[subscriptionId] is ListIssueHandler))
				return -1;
			m_listSubscriptions.Add(new KeyValuePair<int, ListKey>(subscriptionId, list));
		}
		Type itemType;
		object[] items = frame.GetList(list, out itemType);
		if (itemType != null)
			ReportWholeList(subscriptionId, itemType, items);
		return 0;
	}

	/// <summary>
	/// A list is reported as cleared, then receiving, then one new item per item, then complete.
	/// </summary>
	void ReportWholeList(int subscriptionId, Type itemType, object[] items)
	{
		ReportList(subscriptionId, E_ListItemStatusStates.ClearList, itemType, null);
		ReportList(subscriptionId, E_ListItemStatusStates.RecievingListData, itemType, null);
		foreach (object item in items)
			ReportList(subscriptionId, E_ListItemStatusStates.NewItem, itemType, item);
		ReportList(subscriptionId, E_ListItemStatusStates.Complete, itemType, null);
	}

	/// <summary>
	/// Called by the frame when a value changed.
	/// </summary>
	public void ValueChanged(uint did, short pid, object value)
	{
		long key = CplFrame.Key(did, pid);
		List<int> ids = new List<int>();
		lock (m_lock)
			foreach (KeyValuePair<int, long> s in m_subscriptions)
				if (s.Value == key && !ids.Contains(s.Key))
					ids.Add(s.Key);
		foreach (int id in ids)
			Report(id, did, pid, value);
	}

	/// <summary>
	/// Called by the frame when an item of a list was added, modified or deleted. The first item of
	/// a list that had none is reported as the whole list, since its subscribers have not had it.
	/// </summary>
	public void ListChanged(ListKey list, E_ListItemStatusStates status, Type itemType, object item, bool first)
	{
		List<int> ids = new List<int>();
		lock (m_lock)
			foreach (KeyValuePair<int, ListKey> s in m_listSubscriptions)
				if (s.Value.Equals(list) && !ids.Contains(s.Key))
					ids.Add(s.Key);
		foreach (int id in ids)
		{
			if (first)
				ReportWholeList(id, itemType, new[] { item });
			else
				ReportList(id, status, itemType, item);
		}
	}

	void Report(int subscriptionId, uint did, short pid, object value)
	{
		Post(delegate
		{
			Delegate handler;
			lock (m_lock)
				if (!m_handlers.TryGetValue(subscriptionId, out handler))
					return;
			// The bridge's callback takes (int SubscriptionID, EventNameEventArgs e); its argument
			// type is the bridge's own, so it is read from the callback and filled by field name.
			Type argsType = handler.GetType().GetMethod("Invoke").GetParameters()[1].ParameterType;
			object args = Activator.CreateInstance(argsType);
			FieldInfo f = argsType.GetField("DID");
			f.SetValue(args, Enum.ToObject(f.FieldType, (long)unchecked((int)did)));
			f = argsType.GetField("PID");
			f.SetValue(args, Enum.ToObject(f.FieldType, (long)pid));
			argsType.GetField("Value").SetValue(args, value);
			handler.DynamicInvoke(subscriptionId, args);
		});
	}

	void ReportList(int subscriptionId, E_ListItemStatusStates status, Type itemType, object item)
	{
		Post(delegate
		{
			Delegate handler;
			lock (m_lock)
				if (!m_handlers.TryGetValue(subscriptionId, out handler))
					return;
			((ListIssueHandler)handler)(subscriptionId, status, itemType, item);
		});
	}

	void Post(Action report)
	{
		try
		{
			m_received.Add(report);
		}
		catch (InvalidOperationException)
		{
			// The adapter was deleted.
		}
	}

	void Receive()
	{
		foreach (Action report in m_received.GetConsumingEnumerable())
		{
			try
			{
				report();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("CplNative: callback failed: " + ex, "ERROR");
			}
		}
	}

	#endregion

	#region Logging

	/// <summary>
	/// Logs the client's calls to "name.log" in loggingPath; the folder must exist.
	/// </summary>
	public bool EnableLogging(string loggingPath)
	{
		if (string.IsNullOrEmpty(loggingPath) || !Directory.Exists(loggingPath))
			return false;
		lock (m_lock)
		{
			if (m_log != null)
				m_log.Dispose();
			m_log = new StreamWriter(Path.Combine(loggingPath, m_name + ".log"), true);
			m_log.AutoFlush = true;
		}
		return true;
	}

	public void Log(string line)
	{
		lock (m_lock)
			if (m_log != null)
				m_log.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + line);
	}

	#endregion
}
