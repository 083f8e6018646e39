/*
 * Stores LogNut configuration and per-logger entries as named values under one base key in the
 * Windows registry, reached through a single lazily created instance. Nullable settings are
 * written when they have a value and deleted when set to null, so a missing value reads back as
 * null. Every getter and setter builds its key path by appending an optional subkey to BaseKeyPath
 * under the hive held in _hiveKey. Set IsSpecificToUser and IsUsing32BitRegistry before any reads
 * or writes, because together they decide which keys every later call touches. Per-logger data
 * lives under "Loggers\<name>", and viewer state lives under "Viewer" with its values cached in
 * fields.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using CsLib;

namespace LogNut
{
	public class LogNutRegistry
	{
		/// <summary>
		/// There is only one instance of this.
		/// </summary>
		public static LogNutRegistry The
		{
			// Built on the first read and reused afterwards; the constructor is private, so this
			// property is the only way to get an instance.
			get
			{
				if (_theLogNutRegistry == null)
				{
					_theLogNutRegistry = new LogNutRegistry();
				}

				return _theLogNutRegistry;
			}
		}

		/// <summary>
		/// Selects the current-user hive and the 32-bit path flag; both can be changed later
		/// through their properties.
		/// </summary>
		private LogNutRegistry()
		{
			IsUsing32BitRegistry = true;
			IsSpecificToUser = true;
		}

		#region [rgn] Config Values (Primitive Properties)
		// =====================================================================================

		// configuration options only, not state:
		public string DefaultFileOutputFolder
		{
			// Returns an empty string when the value or the base key is missing.
			get => GetString("DefaultFileOutputFolder", "");

			set
			{
				// Blank input or the LogManager default removes the value, so only a non-default
				// folder is ever stored and a missing value reads back as "".
				if (string.IsNullOrWhiteSpace(value) || value.Equals(LogManager.DefaultValueOfDefaultFileOutputFolder))
				{
					DeleteValue("DefaultFileOutputFolder");
				}
				else
				{
					SetValue("DefaultFileOutputFolder", value);
				}
			}
		}

		public RollingMode? FileRollingMode
		{
			get
			{
				RollingMode? outputValue = null;

				// Compared exactly and case-sensitively against the four enum names; any other
				// text, including the "" returned for a missing value, yields null.
				string stringValue = GetString("RollingMode", "");
				if (stringValue == RollingMode.Once.ToString())
					outputValue = RollingMode.Once;
				else if (stringValue == RollingMode.Composite.ToString())
					outputValue = RollingMode.Composite;
				else if (stringValue == RollingMode.Date.ToString())
					outputValue = RollingMode.Date;
				else if (stringValue == RollingMode.Size.ToString())
					outputValue = RollingMode.Size;

				return outputValue;
			}

			set
			{
				if (value != null)
					SetValue("RollingMode", value.Value.ToString());
				else
					DeleteValue("RollingMode");
			}
		}

		public RollPoint? FileRollPoint
		{
			get
			{
				RollPoint? outputValue = null;

				string stringValue = GetString("RollPoint", "");

				// Unlike FileRollingMode, this parse ignores case, so "date" and "Date" both match
				// a RollPoint member of that name.
				if ( ! String.IsNullOrWhiteSpace(stringValue)
					&& Enum.TryParse(stringValue,
						true, // ignore case
						out RollPoint enumeratedValue))
				{
					outputValue = enumeratedValue;
				}
				return outputValue;
			}

			set
			{
				if (value != null)
					SetValue("RollPoint", value.Value.ToString());
				else
					DeleteValue("RollPoint");
			}
		}

		public bool? IsFileOutputEnabled
		{
			// Flags are stored as integers through TriStateBoolean; the null default makes a
			// missing value read as null, and writing null deletes the value (see
			// SetValue(TriStateBoolean)).
			get => (GetTriStateBoolean("IsFileOutputEnabled", null)).NullableValue;
			set => SetValue("IsFileOutputEnabled", TriStateBoolean.From(value));
		}

		public bool? IsInsertingLineBetweenTraces
		{
			get => (GetTriStateBoolean("IsInsertingLineBetweenTraces", null)).NullableValue;
			set => SetValue("IsInsertingLineBetweenTraces", TriStateBoolean.From(value));
		}

		public bool? IsInsertingTimestampAtEachProgramRun
		{
			get => (GetTriStateBoolean("IsInsertingTimestampAtEachProgramRun", null)).NullableValue;
			set => SetValue("IsInsertingTimestampAtEachProgramRun", TriStateBoolean.From(value));
		}

		public bool? IsTruncatingAtEachProgramRun
		{
			get => GetTriStateBoolean("IsTruncatingAtEachProgramRun", null).NullableValue;
			set => SetValue("IsTruncatingAtEachProgramRun", TriStateBoolean.From(value));
		}

		public uint? MaximumFileSize
		{
			get
			{
				// -1 is the marker for "not stored"; any other value stored as a QWord is cast to
				// uint.
				long value = GetInt64("MaximumFileSize", -1);
				if (value == -1L)
					return null;
				else
					return (uint) value;
			}

			set
			{
				// Written as a QWord through SetValueInt64, because the getter's GetInt64 unboxes
				// the stored object to long.
				if (value.HasValue)
					SetValueInt64("MaximumFileSize", value.Value);
				else
					DeleteValue("MaximumFileSize");
			}
		}

		public int? MaxSizeRollBackups
		{
			get
			{
				// -1 also marks "not stored" here, so a real value of -1 cannot be kept and would
				// read back as null.
				int intValue = GetInteger("MaxSizeRollBackups", -1);

				if (intValue == -1)
					return null;
				else
					return intValue;
			}
			set
			{
				// Uses the int overload, which stores a DWORD that GetInteger can unbox.
				if (value.HasValue)
					SetValue("MaxSizeRollBackups", value.Value);
				else
					DeleteValue("MaxSizeRollBackups");
			}
		}
		#endregion

		/// <summary>
		/// Registers a logger under "Loggers\&lt;name&gt;" and returns true when a subkey with that
		/// name already exists (compared case-insensitively), in which case only SourceHost and
		/// FileOutputPath are refreshed. A new entry also gets the current LogManager size limits
		/// and a "WhenAdded" timestamp, and the method returns false.
		/// </summary>
		public bool AddLogger(Logger logger)
		{
			string loggerName = logger.Name;

			// Blank names map to the fixed "defaultLogger" name, so every logger gets a subkey.
			if (String.IsNullOrWhiteSpace(loggerName))
			{
				loggerName = _nameToUseForNamelessLogger;
			}


			// LoggerNames leaves out names containing "New Key #", so an entry with such a name is
			// treated as new and written in full.
			string[] existingLoggerNames = LoggerNames;

			if (existingLoggerNames != null)
			{
				foreach (string existingLoggerName in existingLoggerNames)
				{
					if (loggerName.Equals(existingLoggerName, StringComparison.InvariantCultureIgnoreCase))
					{
						// if the logger name already exists then we will set its
						// SourceHost and FileOutputPath values from the logger being registered.
						// We do not set other values because we don't want to override
						// the new user's settings in this logger.

						SetValue("SourceHost", logger.SourceHostName, "Loggers\\" + loggerName);
						SetValue("FileOutputPath", logger.FileOutputPath, "Loggers\\" + loggerName);
						
						return true;
					}
				}
			}

			// Creates the subkey explicitly; the CreateSubKey inside each SetValue below would
			// also create it.
			SetKey("Loggers", loggerName);

			// SetValue(string) deletes a blank value instead of writing it, so a null host or path
			// leaves no value under the logger.
			SetValue("SourceHost", logger.SourceHostName, "Loggers\\" + loggerName);
			SetValue("FileOutputPath", logger.FileOutputPath, "Loggers\\" + loggerName);

			// Stored as strings here, while the base-level MaximumFileSize and MaxSizeRollBackups
			// are stored as QWord and DWORD.
			SetValue("MaximumFileSize", LogManager.MaximumFileSize.ToString(), "Loggers\\" + loggerName);
			SetValue("MaxSizeRollBackups", LogManager.MaxSizeRollBackups.ToString(), "Loggers\\" + loggerName);

			// Produces the "yyyy-M-dd H:mm:ss" form without milliseconds.
			string stringValueOfTimestamp = LogRecord.GetTimeStamp(DateTime.Now, false);
			SetValue("WhenAdded", stringValueOfTimestamp, "Loggers\\" + loggerName);

			return false;
		} // AddLogger


		#region [rgn] Key/Value Methods (Registry Access Methods)
		// =====================================================================================

		public void DeleteValue(string valueName, string subkeyName = null)
		{
			// With no subkey the base key is used. Both branches go through CreateSubKey, so
			// deleting a value creates any missing keys on the path, and a missing value is
			// ignored.
			if (subkeyName == null)
			{
				using (RegistryKey key = _hiveKey.CreateSubKey(BaseKeyPath))
				{
					if (key != null)
					{
						key.DeleteValue(valueName, throwOnMissingValue: false);
					}
				}
			}
			else
			{
				using (RegistryKey key = CreateSubkeyUnderBasekey(subkeyName))
				{
					if (key != null)
					{
						key.DeleteValue(valueName, throwOnMissingValue: false);
					}
				}
			}
		} // DeleteValue


		/// <summary>
		/// Creates the base key and then its "Loggers" subkey if absent; both success results are
		/// discarded.
		/// </summary>
		public void EnsureLogNutRegistryTreeExists()
		{
			EnsureBaseKeyPathExists();
			EnsureExists("Loggers");
		}


		public string GetFileOutputPathForLogger(string loggerName)
		{
			// Returns "" when the logger has no entry or no stored path.
			return GetString("FileOutputPath", "", "Loggers\\" + loggerName);
		}

		public void SetFileOutputPathForLogger(string loggerName, string fileOutputPath)
		{
			SetValue("FileOutputPath", fileOutputPath, "Loggers\\" + loggerName);
		}


		public bool GetIsWatchingForLogger(string loggerName)
		{
			// Any nonzero stored integer reads as true; a missing value or key reads as false.
			return GetBoolean("IsWatching", false, "Loggers\\" + loggerName);
		}


		public void SetIsWatchingForLogger(string loggerName, bool isWatching)
		{
			SetValue("IsWatching", isWatching, "Loggers\\" + loggerName);
		}


		public string[] LoggerNames
		{
			get
			{
				// null means the "Loggers" key itself is missing, which is distinct from an empty
				// array for an existing key with no subkeys.
				string[] unfilteredResults = GetSubKeyNames("Loggers");

				if (unfilteredResults != null)
				{
					// Keeps every subkey name that does not contain "New Key #".
					return (from x in unfilteredResults
				      		where x.IndexOf("New Key #") == -1
				     		select x).ToArray();
				}
				else
				{
					return null;
				}
			}
		}


		public int ViewerMonitorMethod
		{
			get
			{
				// 0 doubles as "not loaded", so a stored 0 or a missing value is re-read from the
				// registry on every get.
				if (_viewerMonitorMethod == default(int))
				{
					_viewerMonitorMethod = GetInteger("MonitorMethod", default(int), "Viewer");
				}

				return _viewerMonitorMethod;
			}

			set
			{
				// Writes only on change. Because the cache starts at 0, setting 0 before any read
				// writes nothing to the registry.
				if (value != _viewerMonitorMethod)
				{
					_viewerMonitorMethod = value;
					SetValue("MonitorMethod", value, "Viewer");
				}
			}
		}

		public string ViewingWhatLogger
		{
			get
			{
				// An empty cache triggers a read, so an empty or missing value is looked up again
				// on every get.
				if (String.IsNullOrEmpty(_viewingWhatLogger))
				{
					_viewingWhatLogger
						= GetString("CurrentLogger", "", subkeyPath: "Viewer");
				}

				return _viewingWhatLogger;
			}

			set
			{
				// Assigning null or "" after a non-empty value removes "CurrentLogger", because
				// SetValue(string) deletes blank values.
				if(value != _viewingWhatLogger)
				{
					_viewingWhatLogger = value;
					SetValue("CurrentLogger", value, "Viewer");
				}
			}
		}

		public string GetSourceHostForLogger(string loggerName)
		{
			return GetString("SourceHost", "", "Loggers\\" + loggerName);
		}

		public void SetSourceHostForLogger(string loggerName, string sourceHostName)
		{
			SetValue("SourceHost", sourceHostName, "Loggers\\" + loggerName);
		}

		#endregion


		#region [rgn] Properties
		// =====================================================================================

		public bool? IsAudioOutputEnabled
		{
			get => GetTriStateBoolean("IsAudioOutputEnabled", null).NullableValue;
			set => SetValue("IsAudioOutputEnabled", TriStateBoolean.From(value));
		}

		public bool? IsAudioOutputEnabledForDebug
		{
			get => (GetTriStateBoolean("IsAudioOutputEnabledForDebug", null)).NullableValue;
			set => SetValue("IsAudioOutputEnabledForDebug", TriStateBoolean.From(value));
		}

		public bool? IsLoggingEnabled
		{
			get => (GetTriStateBoolean("IsLoggingEnabled", null)).NullableValue;
			set => SetValue("IsLoggingEnabled", TriStateBoolean.From(value));
		}

		public bool? GetIsDebugEnabled()
		{
			return (GetTriStateBoolean("IsDebugEnabled", null)).NullableValue;
		}

		public void SetIsDebugEnabled(bool? value)
		{
			SetValue("IsDebugEnabled", TriStateBoolean.From(value));
		}

		public bool? GetIsErrorEnabled()
		{
			return (GetTriStateBoolean("IsErrorEnabled", null)).NullableValue;
		}

		public void SetIsErrorEnabled(bool? value)
		{
			SetValue("IsErrorEnabled", TriStateBoolean.From(value));
		}

		public bool? GetIsFatalEnabled()
		{
			return (GetTriStateBoolean("IsFatalEnabled", null)).NullableValue;
		}

		public void SetIsFatalEnabled(bool? value)
		{
			SetValue("IsFatalEnabled", TriStateBoolean.From(value));
		}

		public bool? GetIsInfoEnabled()
		{
			return (GetTriStateBoolean("IsInfoEnabled", null)).NullableValue;
		}

		public void SetIsInfoEnabled(bool? value)
		{
			SetValue("IsInfoEnabled", TriStateBoolean.From(value));
		}

		public bool? GetIsWarnEnabled()
		{
			return (GetTriStateBoolean("IsWarnEnabled", null)).NullableValue;
		}

		public void SetIsWarnEnabled(bool? value)
		{
			SetValue("IsWarnEnabled", TriStateBoolean.From(value));
		}

		public bool? IsShowingHostInPrefix
		{
			get => (GetTriStateBoolean("IsShowingHostInPrefix", null)).NullableValue;
			set => SetValue("IsShowingHostInPrefix", TriStateBoolean.From(value));
		}

		public bool? IsShowingLevelInPrefix
		{
			get => (GetTriStateBoolean("IsShowingLevelInPrefix", null)).NullableValue;
			set => SetValue("IsShowingLevelInPrefix", TriStateBoolean.From(value));
		}

		public bool? IsShowingPrefix
		{
			get => (GetTriStateBoolean("IsShowingPrefix", null)).NullableValue;
			set => SetValue("IsShowingPrefix", TriStateBoolean.From(value));
		}

		public bool? IsShowingTimestampInPrefix
		{
			get => (GetTriStateBoolean("IsShowingTimestampInPrefix", null)).NullableValue;
			set => SetValue("IsShowingTimestampInPrefix", TriStateBoolean.From(value));
		}

		public bool IsSpecificToUser
		{
			get
			{
				// Identifies the selected hive by comparing it with Registry.CurrentUser.
				return (_hiveKey == Registry.CurrentUser);
			}
			set
			{
				// false points all later reads and writes at HKEY_LOCAL_MACHINE instead of the
				// current user's hive.
				if (value == true)
				{
					_hiveKey = Registry.CurrentUser;
				}
				else
				{
					_hiveKey = Registry.LocalMachine;
				}
			}
		}

		private bool _isUsing32BitRegistry = true;
		/// <summary>
		/// Read only by BaseKeyPath, and it has an effect only in a 64-bit process.
		/// </summary>
		public bool IsUsing32BitRegistry
		{
			get => _isUsing32BitRegistry;
			set => _isUsing32BitRegistry = value;
		} // IsUsing32BitRegistry
		#endregion


		public void DeleteKey(string subkeyPath)
		{
			// Does nothing when the key is missing. DeleteSubKey throws if the key still has
			// subkeys of its own.
			if (IsKeyPresentUnderBasePath(subkeyPath))
			{
				string keyPath = BaseKeyPath + @"\" + subkeyPath;
				_hiveKey.DeleteSubKey(keyPath);
			}
		}


		/// <summary>
		/// Checks that the subkey exists, and *creates* it if it doesn't
		/// </summary>
		public bool EnsureExists(string subkeyUnderBasekeyPath, bool includingForWriteAccess = false)
		{
			bool success = false;
			RegistryKey key = null;

			#region trying
			try
			{
				string keyPath = BaseKeyPath + @"\" + subkeyUnderBasekeyPath;

				// With write access requested it calls CreateSubKey directly; otherwise it opens
				// the key first and creates it only if that fails. Either way a missing key gets
				// created.
				if (includingForWriteAccess)
				{
					key = _hiveKey.CreateSubKey(keyPath);
				}
				else
				{
					key = _hiveKey.OpenSubKey(keyPath);
					if (key == null)
					{
						key = _hiveKey.CreateSubKey(keyPath);
					}
				}

				// Failures are written to the console and reported through the false return
				// instead of being thrown.
				if (key == null)
				{
					Console.WriteLine("in LogNutRegistry.EnsureExists(" + subkeyUnderBasekeyPath + "), CreateSubKey returned null.");
				}
				else
				{
					success = true;
				}
			}
			#endregion trying
			#region catching
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType() + " in LogNutRegistry.EnsureExists(" + subkeyUnderBasekeyPath + "): " + exception.Message);
			}
			#endregion catching
			#region finalizing
			finally
			{
				// The key handle is released here on both the success and the failure path.
				if (key != null)
				{
					key.Close();
					key.Dispose();
				}
			}
			#endregion finalizing

			return success;
		}


		/// <summary>
		/// Checks that BaseKeyPath exists and *creates* it if it doesn't.
		/// This is needed so that when the user is just checking stuff but possibly
		/// hasn't set any configuration data, we don't get exceptions because we
		/// can't find stuff.
		/// </summary>
		public bool EnsureBaseKeyPathExists(bool includingForWriteAccess = false)
		{
			bool success = false;
			RegistryKey key = null;

			#region tryying
			try
			{

				// Same open-or-create logic as EnsureExists, applied to BaseKeyPath itself.
				if (includingForWriteAccess)
				{
					key = _hiveKey.CreateSubKey(BaseKeyPath);
				}
				else
				{
					key = _hiveKey.OpenSubKey(BaseKeyPath);

					if (key == null)
					{
						key = _hiveKey.CreateSubKey(BaseKeyPath);
					}
				}

				if (key == null)
				{
					Console.WriteLine("in LogNutRegistry.EnsureBaseKeyPathExists(with BaseKeyPath=" + BaseKeyPath + "), CreateSubKey returned null.");
				}
				else
				{
					success = true;
				}
			}
			#endregion tryying
			#region catching
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType() + " in LogNutRegistry.EnsureBaseKeyPathExists(with BaseKeyPath=" + BaseKeyPath + "): " + exception.Message);
			}
			#endregion catching
			#region finalizing
			finally
			{
				if (key != null)
				{
					key.Close();
					key.Dispose();
				}
			}
			#endregion finalizing

			return success;
		}


		#region [rgn] Key/Value Methods (Getters)
		// =====================================================================================


		public string GetString(string valueName, string stringDefaultValue,
			string subkeyPath = null)
		{
			string stringValue = stringDefaultValue;
			string keyPath;

			if (subkeyPath == null)
			{
				keyPath = BaseKeyPath;
			}
			else
			{
				keyPath = BaseKeyPath + @"\" + subkeyPath;
			}

			// A missing key logs to the console and returns the default. If the key exists but the
			// value does not, GetValue hands back the default.
			using (RegistryKey key = _hiveKey.OpenSubKey(keyPath))
			{
				if (key != null)
				{
					// The cast expects a string value.
					stringValue = (string) key.GetValue(valueName,
						stringDefaultValue);
				}
				else
				{
					Console.WriteLine("in LogNutRegistry.GetString(" + valueName
						+ ",," + StringLib.AsNonNullString(subkeyPath)
						+ "), access failed so returning the default value.");
				}
			}

			return stringValue;
		}


		public int GetInteger(string valueName, int integerDefaultValue, string subkeyPath = null)
		{
			int intValue = integerDefaultValue;
			string keyPath;

			if (subkeyPath == null)
			{
				keyPath = BaseKeyPath;
			}
			else
			{
				keyPath = BaseKeyPath + @"\" + subkeyPath;
			}

			using (RegistryKey key = _hiveKey.OpenSubKey(keyPath))
			{
				if (key != null)
				{
					// The unboxing cast requires a boxed int, which a DWORD value provides.
					intValue = (int) key.GetValue(valueName, integerDefaultValue);
				}
				else
				{
					Console.WriteLine("in LogNutRegistry.GetInteger(" + valueName
						+ ",," + StringLib.AsNonNullString(subkeyPath)
						+ "), access failed so returning the default value.");
					// Note that this will happen before the first time
					// the program runs, as nothing has been saved, yet
				}
			}

			return intValue;
		}


		public long GetInt64(string valueName, long int64DefaultValue, string subkeyPath = null)
		{
			long int64Value = int64DefaultValue;
			string keyPath;

			if (subkeyPath == null)
			{
				keyPath = BaseKeyPath;
			}
			else
			{
				keyPath = BaseKeyPath + @"\" + subkeyPath;
			}

			using (RegistryKey key = _hiveKey.OpenSubKey(keyPath))
			{
				if (key != null)
				{
					// Requires a QWord value, matching what SetValueInt64 writes.
					int64Value = (long) key.GetValue(valueName, int64DefaultValue);
				}
				else
				{
					Console.WriteLine("in LogNutRegistry.GetInt64(" + subkeyPath + ", " + valueName
						+ ",), access failed so returning the default value.");
					// Note that this will happen before the first time
					// the program runs, as nothing has been saved, yet
				}
			}

			return int64Value;
		}


		public bool GetBoolean(string valueName, bool booleanDefaultValue, string subkeyPath = null)
		{
			// Passes the default as 1 or 0 and treats any nonzero stored integer as true, so a
			// stored 2 reads as true.
			int intValue = (booleanDefaultValue ? 1 : 0);
			intValue = GetInteger(valueName, intValue, subkeyPath);

			if (intValue == 0)
				return false;
			else
				return true;
		}


		protected TriStateBoolean GetTriStateBoolean(string valueName,
			bool? defaultValue, string subkeyPath = null)
		{
			// The default's numeric form goes to GetValue, so a missing value converts back to the
			// same TriStateBoolean.
			TriStateBoolean valueObj = TriStateBoolean.From(defaultValue);
			int intValue = valueObj.NumericValue;

			using (RegistryKey key = OpenSubkeyUnderBasekey(subkeyPath))
			{
				if (key != null)
				{
					valueObj = TriStateBoolean.From((int) key.GetValue(valueName,
						intValue));
				}
				else
				{
					Console.WriteLine("in LogNutRegistry.GetTriStateBoolean(" + valueName + ",), access failed so returning the default value.");
				}
			}

			return valueObj;
		}


		public string[] GetSubKeyNames(string subkeyName = null)
		{
			string[] names = null;
			string keyPath;

			if (subkeyName == null)
			{
				keyPath = BaseKeyPath;
			}
			else
			{
				keyPath = BaseKeyPath + @"\" + subkeyName;
			}

			// Leaves names null when the key is missing and logs the hive and path.
			using (RegistryKey key = _hiveKey.OpenSubKey(keyPath))
			{
				if (key != null)
				{
					names = key.GetSubKeyNames();
				}
				else
				{
					Console.WriteLine("in LogNutRegistry.GetSubKeyNames, hivekey "
						+ _hiveKey.ToString() + ", keyPath = " + keyPath + ", not found.");
				}
			}

			return names;
		}


		public string[] GetValueNames(string subkeyName = null)
		{
			string[] names = null;
			string keyPath;

			if (subkeyName == null)
			{
				keyPath = BaseKeyPath;
			}
			else
			{
				keyPath = BaseKeyPath + @"\" + subkeyName;
			}

			using (RegistryKey key = _hiveKey.OpenSubKey(keyPath))
			{
				if (key != null)
				{
					names = key.GetValueNames();
				}
				else
				{
					Console.WriteLine("in LogNutRegistry.GetValueNames(" + StringLib.AsNonNullString(keyPath) + "), not found.");
				}
			}

			return names;
		}


		public bool IsKeyPresentUnderBasePath(string subkeyPath = null)
		{
			bool keyIsPresent = false;
			RegistryKey key = null;

			try
			{
				// A blank subkey checks the base key itself.
				if (string.IsNullOrWhiteSpace(subkeyPath))
				{
					key = _hiveKey.OpenSubKey(BaseKeyPath);
				}
				else
				{
					key = OpenSubkeyUnderBasekey(subkeyPath);
				}

				if (key != null)
				{
					keyIsPresent = true;
				}
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType().ToString()
					+ " in IsKeyPresentUnderBasePath(" + subkeyPath + ": " + exception.Message);
			}
			finally
			{
				if (key != null)
				{
					key.Dispose();
				}
			}

			return keyIsPresent;
		}

		/// <summary>
		/// Checks only values sitting directly under the base key, using an exact, case-sensitive
		/// name comparison.
		/// </summary>
		public bool IsValuePresentUnderBasePath(string registryValue)
		{
			bool valueExists = false;
			RegistryKey key = null;

			try
			{
				key = _hiveKey.OpenSubKey(BaseKeyPath);

				if (key != null)
				{
					string[] namesOfValuesUnderIt = key.GetValueNames();

					if (namesOfValuesUnderIt != null)
					{
						foreach (string registryValueName in namesOfValuesUnderIt)
						{
							if (registryValueName.Equals(registryValue))
							{
								valueExists = true;
								break;
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType() + " in IsValuePresentUnderBasePath("
					+ registryValue + ": " + exception.Message);
			}
			finally
			{
				if (key != null)
				{
					key.Dispose();
				}
			}

			return valueExists;
		}

		/// <summary>
		/// Opens the key read-only and returns null if it is missing; callers dispose the result.
		/// </summary>
		private RegistryKey OpenSubkeyUnderBasekey(string subkeyPath)
		{
			string keyPath = BaseKeyPath + @"\" + subkeyPath;
			return _hiveKey.OpenSubKey(keyPath);
		}

		/// <summary>
		/// Opens the key for writing, creating any missing keys along the path; callers dispose the
		/// result.
		/// </summary>
		private RegistryKey CreateSubkeyUnderBasekey(string subkeyPath)
		{
			string keyPath = BaseKeyPath + @"\" + subkeyPath;
			return _hiveKey.CreateSubKey(keyPath);
		}


		#endregion

		#region [rgn] Key/Value Methods (Setters)
		// ================================================================================


		public void SetKey(string subkeyName, string subkeyNameUnderThat)
		{
			// Creates "subkeyName\subkeyNameUnderThat" under the base key. Errors are logged and
			// not thrown, and the finally block disposes the key after the return.
			RegistryKey key = null;

			#region trying
			try
			{
				string keyPath = BaseKeyPath + @"\" + subkeyName + @"\" + subkeyNameUnderThat;

				key = _hiveKey.CreateSubKey(keyPath);

				return;
			}
			#endregion trying
			#region catching
			catch (Exception exception)
			{
				Console.WriteLine(exception.GetType().ToString()
					+ " in LogNutRegistry.SetKey(" + subkeyName + "," + subkeyNameUnderThat
					+ "): " + exception.Message);
			}
			#endregion catching
			#region finalizing
			finally
			{
				if (key != null)
				{
					key.Dispose();
				}
			}
			#endregion finalizing
		}


		public void SetValue(string valueName, bool booleanValue, string subkeyPath = null)
		{
			// Stores 1 or 0 as a DWORD, which GetBoolean reads back.
			int intValue = (booleanValue ? 1 : 0);

			SetValue(valueName, intValue, subkeyPath);
		}


		public void SetValue(string valueName, TriStateBoolean value, string subkeyName = null)
		{
			// A TriStateBoolean without a value removes the entry, so a null property reads back
			// as null.
			if (value.HasValue)
			{
				SetValue(valueName, value.NumericValue, subkeyName);
			}
			else
			{
				DeleteValue(valueName, subkeyName);
			}
		}


		public void SetValue(string valueName, int integerValue, string subkeyPath = null)
		{
			string keyPath;

			if (subkeyPath == null)
			{
				keyPath = BaseKeyPath;
			}
			else
			{
				keyPath = BaseKeyPath + @"\" + subkeyPath;
			}

			// CreateSubKey opens the key for writing and creates missing keys, so the first write
			// builds the whole path.
			using (RegistryKey key = _hiveKey.CreateSubKey(keyPath))
			{
				if (key != null)
				{
					key.SetValue(valueName, integerValue);
					return;
				}

				Console.WriteLine("in LogNutRegistry.SetValue(" + valueName + ","
					+ integerValue + "," + StringLib.AsNonNullString(subkeyPath) + "), CreateSubKey of " + keyPath + " failed!");
			}
		} // (int) SetValue


		public void SetValueInt64(string valueName, long integerValue, string subkeyPath = null)
		{
			string keyPath;

			if (subkeyPath == null)
			{
				keyPath = BaseKeyPath;
			}
			else
			{
				keyPath = BaseKeyPath + @"\" + subkeyPath;
			}

			using (RegistryKey key = _hiveKey.CreateSubKey(keyPath))
			{
				if (key != null)
				{
					// The kind is given explicitly, because inference from a long value would
					// store it as a string rather than a QWord.
					key.SetValue(valueName, integerValue, RegistryValueKind.QWord);
					return;
				}

				Console.WriteLine("in LogNutRegistry.SetValueInt64(" + valueName + ","
					+ integerValue + "," + StringLib.AsNonNullString(subkeyPath) + "), CreateSubKey of " + keyPath + " failed!");
			}
		} // (Int64) SetValue


		public void SetValue(string valueName, double numericValue, string subkeyPath = null)
		{
			// Formatted with the current culture before being stored as text.
			string stringValue = numericValue.ToString();

			SetValue(valueName, stringValue, subkeyPath);
		}


		public void SetValue(string valueName, string stringValue, string subkeyPath = null)
		{
			// A blank string is never stored; the value is deleted instead, so getters fall back
			// to their defaults.
			if (String.IsNullOrWhiteSpace(stringValue))
			{
				DeleteValue(valueName, subkeyPath);
				return;
			}

			string keyPath;

			if (subkeyPath == null)
			{
				keyPath = BaseKeyPath;
			}
			else
			{
				keyPath = BaseKeyPath + @"\" + subkeyPath;
			}

			using (RegistryKey key = _hiveKey.CreateSubKey(keyPath))
			{
				// Stored as a string value (REG_SZ).
				key.SetValue(valueName, stringValue);
			}
		} // (string) SetValue


		#endregion


		public string BaseKeyPath
		{
			get
			{
				// The Wow6432Node path is used only when the process is 64-bit and the 32-bit flag
				// is set. A 32-bit process always gets the plain path, which Windows redirects
				// itself.
				if (Environment.Is64BitProcess && _isUsing32BitRegistry)
				{
					return @"Software\Wow6432Node\IxmeZo\K-FrameMenu\LogNut";
				}
				else
				{
					return @"Software\IxmeZo\K-FrameMenu\LogNut";
				}
			}
		} // BaseKeyPath

		private static LogNutRegistry _theLogNutRegistry;
		private const string _nameToUseForNamelessLogger = "defaultLogger";
		/// <summary>
		/// Switched between CurrentUser and LocalMachine by IsSpecificToUser.
		/// </summary>
		private RegistryKey _hiveKey = Microsoft.Win32.Registry.CurrentUser;

		#region [rgn] Registry Cache
		// =====================================================================================

		private int _viewerMonitorMethod;
		/// <summary>
		/// Cache for the Viewer properties. Values are loaded on the first read that finds the
		/// cache empty, and external changes to the registry are not picked up afterwards.
		/// </summary>
		private string _viewingWhatLogger;
		#endregion
	} // LogNutRegistry class
}
