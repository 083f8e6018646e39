// Stand-in for the switcher frame that the native CPL client talks to: it keeps parameter values
// per device and parameter, keeps list items per list, reports changes to the connected clients
// and writes/reads its values to/from a file for load and save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using SharedEnums;

/// <summary>
/// One list of a device: device, list id and list number.
/// </summary>
internal struct ListKey : IEquatable<ListKey>
{
	public readonly uint DID;
	public readonly short LID;
	public readonly ushort ListNumber;

	public ListKey(uint did, short lid, ushort listNumber)
	{
		DID = did;
		LID = lid;
		ListNumber = listNumber;
	}

	public bool Equals(ListKey other)
	{
		return DID == other.DID && LID == other.LID && ListNumber == other.ListNumber;
	}

	public override bool Equals(object obj)
	{
		return obj is ListKey && Equals((ListKey)obj);
	}

	public override int GetHashCode()
	{
		return (int)DID ^ (LID << 16) ^ ListNumber;
	}
}

internal sealed class CplFrame
{
	sealed class FrameList
	{
		public Type ItemType;
		public readonly List<object> Items = new List<object>();
		public uint LastHandle;
	}

	static readonly Dictionary<int, CplFrame> s_frames = new Dictionary<int, CplFrame>();

	readonly object m_lock = new object();
	readonly Dictionary<long, object> m_values = new Dictionary<long, object>();
	readonly Dictionary<ListKey, FrameList> m_lists = new Dictionary<ListKey, FrameList>();
	readonly List<ClientAdapter> m_clients = new List<ClientAdapter>();

	/// <summary>
	/// The frame that answers on a port of this machine.
	/// </summary>
	public static CplFrame At(int port)
	{
		lock (s_frames)
		{
			CplFrame frame;
			if (!s_frames.TryGetValue(port, out frame))
			{
				frame = new CplFrame();
				s_frames[port] = frame;
			}
			return frame;
		}
	}

	public static long Key(uint did, short pid)
	{
		return ((long)did << 16) | (ushort)pid;
	}

	public void Attach(ClientAdapter client)
	{
		lock (m_lock)
			if (!m_clients.Contains(client))
				m_clients.Add(client);
	}

	public void Detach(ClientAdapter client)
	{
		lock (m_lock)
			m_clients.Remove(client);
	}

	#region Values

	public bool TryGet(uint did, short pid, out object value)
	{
		lock (m_lock)
			return m_values.TryGetValue(Key(did, pid), out value);
	}

	/// <summary>
	/// A relative set adds the value to the current one; every other set type stores the value.
	/// Clients are told only when the value changed.
	/// </summary>
	public void Set(uint did, short pid, E_Cpl2SetType setType, object value)
	{
		ClientAdapter[] clients;
		lock (m_lock)
		{
			object old;
			bool had = m_values.TryGetValue(Key(did, pid), out old);
			if (had && setType == E_Cpl2SetType.kCpl2Relative && IsNumber(old) && IsNumber(value))
				value = Convert.ChangeType(Convert.ToDouble(old) + Convert.ToDouble(value), value.GetType(), CultureInfo.InvariantCulture);
			if (had && SameValue(old, value))
				return;
			m_values[Key(did, pid)] = value;
			clients = m_clients.ToArray();
		}
		foreach (ClientAdapter c in clients)
			c.ValueChanged(did, pid, value);
	}

	static bool IsNumber(object value)
	{
		return value is float || value is short || value is ushort || value is int || value is uint;
	}

	static bool SameValue(object a, object b)
	{
		byte[] x = a as byte[], y = b as byte[];
		if (x != null && y != null)
			return Convert.ToBase64String(x) == Convert.ToBase64String(y);
		return Equals(a, b);
	}

	#endregion

	#region Lists

	public object[] GetList(ListKey key, out Type itemType)
	{
		lock (m_lock)
		{
			FrameList list;
			if (!m_lists.TryGetValue(key, out list))
			{
				itemType = null;
				return new object[0];
			}
			itemType = list.ItemType;
			return list.Items.ToArray();
		}
	}

	/// <summary>
	/// An item whose ItemStatus says deleted is removed; an item whose ItemHandle is in the list
	/// replaces that item; any other item is added under a new handle.
	/// </summary>
	public short SetListItem(ListKey key, object item)
	{
		if (item == null)
			return -1;
		PropertyInfo handleProperty = item.GetType().GetProperty("ItemHandle");
		PropertyInfo statusProperty = item.GetType().GetProperty("ItemStatus");
		if (handleProperty == null || statusProperty == null)
			return -1;
		uint handle = Convert.ToUInt32(handleProperty.GetValue(item, null));
		int itemStatus = Convert.ToInt32(statusProperty.GetValue(item, null));

		E_ListItemStatusStates status;
		bool first;
		ClientAdapter[] clients;
		lock (m_lock)
		{
			FrameList list;
			if (!m_lists.TryGetValue(key, out list))
			{
				list = new FrameList();
				m_lists[key] = list;
			}
			first = list.ItemType == null;
			if (first)
				list.ItemType = item.GetType();
			else if (list.ItemType != item.GetType())
				return -1;

			int index = list.Items.FindIndex(i => Convert.ToUInt32(handleProperty.GetValue(i, null)) == handle);
			if (itemStatus == (int)E_ListItemStatusStates.DeletedItem)
			{
				if (index < 0)
				{
					if (first)
						list.ItemType = null;
					return -1;
				}
				list.Items.RemoveAt(index);
				status = E_ListItemStatusStates.DeletedItem;
			}
			else if (handle != 0 && index >= 0)
			{
				list.Items[index] = item;
				status = E_ListItemStatusStates.ModifiedItem;
			}
			else
			{
				handleProperty.SetValue(item, Convert.ChangeType(++list.LastHandle, handleProperty.PropertyType), null);
				list.Items.Add(item);
				status = E_ListItemStatusStates.NewItem;
			}
			statusProperty.SetValue(item, Convert.ChangeType((int)status, statusProperty.PropertyType), null);
			clients = m_clients.ToArray();
		}
		foreach (ClientAdapter c in clients)
			c.ListChanged(key, status, item.GetType(), item, first);
		return 0;
	}

	#endregion

	#region Files

	/// <summary>
	/// Writes every value of the frame to the file, one "device parameter type value" line each.
	/// </summary>
	public short Save(string fileName)
	{
		List<string> lines = new List<string>();
		lock (m_lock)
		{
			foreach (KeyValuePair<long, object> v in m_values)
			{
				object value = v.Value;
				string text = value is byte[] ? Convert.ToBase64String((byte[])value) : Convert.ToString(value, CultureInfo.InvariantCulture);
				lines.Add(((uint)(v.Key >> 16)).ToString(CultureInfo.InvariantCulture) + "\t" + ((short)(v.Key & 0xFFFF)).ToString(CultureInfo.InvariantCulture) + "\t" + (value is byte[] ? "Bytes" : value.GetType().Name) + "\t" + text);
			}
		}
		try
		{
			File.WriteAllLines(fileName, lines.ToArray());
		}
		catch (Exception)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Sets every value written by Save; clients hear of the values that changed.
	/// </summary>
	public short Load(string fileName)
	{
		string[] lines;
		try
		{
			lines = File.ReadAllLines(fileName);
		}
		catch (Exception)
		{
			return -1;
		}
		foreach (string line in lines)
		{
			string[] parts = line.Split(new[] { '\t' }, 4);
			if (parts.Length != 4)
				return -1;
			uint did = uint.Parse(parts[0], CultureInfo.InvariantCulture);
			short pid = short.Parse(parts[1], CultureInfo.InvariantCulture);
			object value = parts[2] == "Bytes" ? Convert.FromBase64String(parts[3]) : Convert.ChangeType(parts[3], Type.GetType("System." + parts[2]), CultureInfo.InvariantCulture);
			Set(did, pid, E_Cpl2SetType.kCpl2Absolute, value);
		}
		return 0;
	}

	#endregion
}
