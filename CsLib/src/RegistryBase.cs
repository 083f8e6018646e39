using System;
using Microsoft.Win32;

namespace CsLib
{
	/// <summary>
	/// Reads and writes the values of one application under BaseKeyPath, in the current-user hive
	/// when IsSpecificToUser is set and in the local-machine hive otherwise. A subclass names the
	/// paths. Every getter takes a default that is returned when the key or the value is missing.
	/// </summary>
	public abstract class RegistryBase
	{
		private RegistryKey _hiveKey = Registry.LocalMachine;

		#region Paths
		/// <summary>The key, under the hive, that holds this application's values.</summary>
		public abstract string BaseKeyPath { get; }

		/// <summary>The local-machine key that describes the installed system image.</summary>
		public virtual string SystemImagePath => null;

		/// <summary>The local-machine key that the panel application of a Bririlor panel creates.</summary>
		public virtual string BririlorPanelAppRegPath => null;
		#endregion Paths

		public bool IsSpecificToUser
		{
			get { return (_hiveKey == Registry.CurrentUser); }
			set { _hiveKey = value ? Registry.CurrentUser : Registry.LocalMachine; }
		}

		/// <summary>
		/// True when this machine runs a Bririlor panel, that is, when its panel application's key
		/// (BririlorPanelAppRegPath) is present in the local-machine hive.
		/// </summary>
		public bool IsRunningBririlorPanel()
		{
			if (string.IsNullOrEmpty(BririlorPanelAppRegPath))
			{
				return false;
			}
			try
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(BririlorPanelAppRegPath))
				{
					return (key != null);
				}
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType() + " in RegistryBase.IsRunningBririlorPanel: " + exception.Message);
				return false;
			}
		}

		#region Keys
		/// <summary>Checks that BaseKeyPath exists, and creates it if it doesn't.</summary>
		public bool EnsureBaseKeyPathExists()
		{
			return EnsureKeyExists(BaseKeyPath);
		}

		/// <summary>Checks that the subkey under BaseKeyPath exists, and creates it if it doesn't.</summary>
		public bool EnsureExists(string subkeyPath)
		{
			return EnsureKeyExists(KeyPathFor(subkeyPath));
		}

		/// <summary>
		/// Deletes the subkey under BaseKeyPath. A key that still has subkeys of its own stays (so
		/// callers delete child first), and a missing key is not an error.
		/// </summary>
		public void DeleteKey(string subkeyPath)
		{
			try
			{
				_hiveKey.DeleteSubKey(KeyPathFor(subkeyPath), false);
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType() + " in RegistryBase.DeleteKey(" + subkeyPath + "): " + exception.Message);
			}
		}

		/// <summary>A null or blank path tests BaseKeyPath itself.</summary>
		public bool IsKeyPresentUnderBasePath(string subkeyPath)
		{
			try
			{
				using (RegistryKey key = _hiveKey.OpenSubKey(KeyPathFor(subkeyPath)))
				{
					return (key != null);
				}
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType() + " in RegistryBase.IsKeyPresentUnderBasePath(" + subkeyPath + "): " + exception.Message);
				return false;
			}
		}
		#endregion Keys

		#region Getters
		public string GetString(string valueName, string stringDefaultValue, string subkeyPath = null)
		{
			object value = GetRawValue(valueName, subkeyPath);
			if (value == null)
			{
				return stringDefaultValue;
			}
			return value.ToString();
		}

		/// <summary>A value stored as text or as a QWord is converted; one that does not convert gives the default.</summary>
		public int GetInteger(string valueName, int integerDefaultValue, string subkeyPath = null)
		{
			object value = GetRawValue(valueName, subkeyPath);
			int result;
			if (value != null && TryConvertToInt32(value, out result))
			{
				return result;
			}
			return integerDefaultValue;
		}

		public long GetInt64(string valueName, long int64DefaultValue, string subkeyPath = null)
		{
			object value = GetRawValue(valueName, subkeyPath);
			if (value == null)
			{
				return int64DefaultValue;
			}
			try
			{
				return Convert.ToInt64(value);
			}
			catch (Exception)
			{
				return int64DefaultValue;
			}
		}

		/// <summary>
		/// A number reads as true when it is not zero; text reads as "True"/"False" or as a number.
		/// </summary>
		public bool GetBoolean(string valueName, bool booleanDefaultValue, string subkeyPath = null)
		{
			object value = GetRawValue(valueName, subkeyPath);
			if (value == null)
			{
				return booleanDefaultValue;
			}
			bool boolValue;
			if (value is string && bool.TryParse(((string)value).Trim(), out boolValue))
			{
				return boolValue;
			}
			int intValue;
			if (TryConvertToInt32(value, out intValue))
			{
				return (intValue != 0);
			}
			return booleanDefaultValue;
		}

		/// <summary>
		/// Reads an integer and makes sure that it is stored as one: a missing value or one that is
		/// not a number is written as the default, and a number stored as text is written back as a
		/// DWORD.
		/// </summary>
		public int GetAndEnsureIsInteger(string valueName, int integerDefaultValue, string subkeyPath = null)
		{
			object value = GetRawValue(valueName, subkeyPath);
			if (value is int)
			{
				return (int)value;
			}
			int result;
			if (value == null || !TryConvertToInt32(value, out result))
			{
				result = integerDefaultValue;
			}
			SetValue(valueName, result, subkeyPath);
			return result;
		}
		#endregion Getters

		#region Setters
		/// <summary>A null value deletes the value.</summary>
		public void SetValue(string valueName, string stringValue, string subkeyPath = null)
		{
			if (stringValue == null)
			{
				DeleteValue(valueName, subkeyPath);
				return;
			}
			SetRawValue(valueName, stringValue, RegistryValueKind.String, subkeyPath);
		}

		public void SetValue(string valueName, int integerValue, string subkeyPath = null)
		{
			SetRawValue(valueName, integerValue, RegistryValueKind.DWord, subkeyPath);
		}

		public void SetValue(string valueName, long int64Value, string subkeyPath = null)
		{
			SetRawValue(valueName, int64Value, RegistryValueKind.QWord, subkeyPath);
		}

		/// <summary>Booleans are stored as DWORD 1 or 0.</summary>
		public void SetValue(string valueName, bool booleanValue, string subkeyPath = null)
		{
			SetValue(valueName, (booleanValue ? 1 : 0), subkeyPath);
		}

		/// <summary>A missing key or value is not an error.</summary>
		public void DeleteValue(string valueName, string subkeyPath = null)
		{
			try
			{
				using (RegistryKey key = _hiveKey.OpenSubKey(KeyPathFor(subkeyPath), true))
				{
					if (key != null)
					{
						key.DeleteValue(valueName, false);
					}
				}
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType() + " in RegistryBase.DeleteValue(" + valueName + "," + StringLib.AsNonNullString(subkeyPath) + "): " + exception.Message);
			}
		}
		#endregion Setters

		#region Helpers
		private string KeyPathFor(string subkeyPath)
		{
			if (string.IsNullOrWhiteSpace(subkeyPath))
			{
				return BaseKeyPath;
			}
			return BaseKeyPath + @"\" + subkeyPath;
		}

		private bool EnsureKeyExists(string keyPath)
		{
			try
			{
				using (RegistryKey key = _hiveKey.CreateSubKey(keyPath))
				{
					if (key == null)
					{
						Console.WriteLine("in RegistryBase.EnsureExists(" + keyPath + "), CreateSubKey returned null.");
						return false;
					}
					return true;
				}
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType() + " in RegistryBase.EnsureExists(" + keyPath + "): " + exception.Message);
				return false;
			}
		}

		/// <summary>Returns null when the key or the value is missing or cannot be read.</summary>
		private object GetRawValue(string valueName, string subkeyPath)
		{
			try
			{
				using (RegistryKey key = _hiveKey.OpenSubKey(KeyPathFor(subkeyPath)))
				{
					if (key != null)
					{
						return key.GetValue(valueName);
					}
				}
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType() + " in RegistryBase.GetValue(" + valueName + "," + StringLib.AsNonNullString(subkeyPath) + "): " + exception.Message);
			}
			return null;
		}

		private void SetRawValue(string valueName, object value, RegistryValueKind kind, string subkeyPath)
		{
			try
			{
				// CreateSubKey creates the whole path if it is missing.
				using (RegistryKey key = _hiveKey.CreateSubKey(KeyPathFor(subkeyPath)))
				{
					if (key != null)
					{
						key.SetValue(valueName, value, kind);
						return;
					}
				}
				Console.WriteLine("in RegistryBase.SetValue(" + valueName + "," + StringLib.AsNonNullString(subkeyPath) + "), CreateSubKey failed.");
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType() + " in RegistryBase.SetValue(" + valueName + "," + StringLib.AsNonNullString(subkeyPath) + "): " + exception.Message);
			}
		}

		private static bool TryConvertToInt32(object value, out int result)
		{
			if (value is string)
			{
				return int.TryParse(((string)value).Trim(), out result);
			}
			try
			{
				result = Convert.ToInt32(value);
				return true;
			}
			catch (Exception)
			{
				result = 0;
				return false;
			}
		}
		#endregion Helpers
	}
}
