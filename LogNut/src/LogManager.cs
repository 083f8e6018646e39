using CsLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Media;
using System.Text;
using System.Threading;

namespace LogNut
{
	/// <summary>
	/// The entry point of logging: the static Log, LogDebug, LogError, LogException and Warn
	/// calls go to the default Logger, which LogManager creates. LogManager also holds the settings
	/// that every Logger reads (outputs, levels, prefix, file folder and rolling), and runs the
	/// queue that sends the records of asynchronous loggers on a background thread.
	/// A setting that the program does not set is read once from LogNutRegistry, and where that
	/// holds nothing, from GvRegistry's file-logger settings or a built-in default.
	/// </summary>
	public static class LogManager
	{
		#region [rgn] Fields
		// =====================================================================================

		public const string DefaultLoggerName = "defaultLogger";

		// Process-wide state of the log file, used by Logger.SendToLog.
		internal static bool _isFirstFileOutput = true;
		internal static bool _hasTruncatedLogFile = false;

		private static readonly Dictionary<string, Logger> _loggers = new Dictionary<string, Logger>();
		private static bool _isRegistryTreeEnsured;

		private static readonly Queue<LogSendRequest> _logRecordsToSend = new Queue<LogSendRequest>();
		private static readonly AutoResetEvent _recordsAreWaiting = new AutoResetEvent(false);
		private static Thread _sendingThread;
		private static SoundPlayer _soundPlayer;

		private static bool? _isInDesignMode;
		private static bool? _isLoggingEnabled;
		private static bool? _isInfoEnabled;
		private static bool? _isDebugEnabled;
		private static bool? _isWarnEnabled;
		private static bool? _isErrorEnabled;
		private static bool? _isFatalEnabled;
		private static bool? _isFileOutputEnabled;
		private static bool? _isSystemEventLogOutputEnabled;
		private static bool? _isAudioOutputEnabled;
		private static bool? _isAudioOutputEnabledForDebug;
		private static bool? _isShowingPrefix;
		private static bool? _isShowingTimestampInPrefix;
		private static bool? _isShowingLevelInPrefix;
		private static bool? _isShowingHostInPrefix;
		private static bool? _isInsertingLineBetweenTraces;
		private static bool? _isInsertingTimestampAtEachProgramRun;
		private static bool? _isTruncatingAtEachProgramRun;
		private static string _defaultFileOutputFolder;
		private static string _defaultFileOutputFilename;
		private static RollingMode? _fileRollingMode;
		private static RollPoint? _timeRollPoint;
		private static long? _maximumFileSize;
		private static int? _maxSizeRollBackups;
		private static string _fileRecordSeparator = string.Empty;
		private static readonly TraceSwitch _menuTraceSwitch = new TraceSwitch("MenuTraceSwitch", "Traces of the menu program");
		#endregion

		#region [rgn] Logging
		// =====================================================================================

		public static void Log(string message)
		{
			TheLogger.Log(message);
		}

		public static void LogDebug(string message)
		{
			TheLogger.Debug(message);
		}

		/// <summary>A debug record that names the moment it is about, e.g. a UTC time.</summary>
		public static void LogDebug(DateTime when, string message)
		{
			TheLogger.Debug(LogRecord.GetTimeStamp(when, true) + " " + message);
		}

		/// <summary>
		/// A debug record that, while system event log output is enabled, also goes to the
		/// Windows event log under the given source, entry type, event id and category.
		/// </summary>
		public static void LogDebug(string message, Exception exception, string eventLogSourceName, EventLogEntryType entryType, int eventId, short category)
		{
			if (exception != null)
			{
				TheLogger.Debug(message, exception);
			}
			else
			{
				TheLogger.Debug(message);
			}

			if (IsSystemEventLogOutputEnabled && !string.IsNullOrWhiteSpace(eventLogSourceName) && !string.IsNullOrWhiteSpace(message))
			{
				try
				{
					if (!EventLog.SourceExists(eventLogSourceName))
					{
						EventLog.CreateEventSource(eventLogSourceName, "Application");
					}
					EventLog.WriteEntry(eventLogSourceName, message, entryType, eventId, category);
				}
				catch (Exception x)
				{
					Console.WriteLine(x.GetType() + " in LogManager.LogDebug writing to the event log: " + x.Message);
				}
			}
		}

		public static void LogError(string message)
		{
			TheLogger.Error(message);
		}

		public static void LogError(string format, params object[] args)
		{
			TheLogger.ErrorFormat(format, args);
		}

		public static void LogException(Exception x)
		{
			TheLogger.LogException(x);
		}

		public static void LogException(string someContextualInfor, Exception x)
		{
			TheLogger.LogException(someContextualInfor, x);
		}

		public static void Warn(string message)
		{
			TheLogger.Warn(message);
		}

		/// <summary>The switch of the menu program's Trace output, set in its configuration file.</summary>
		public static TraceSwitch MenuTraceSwitch
		{
			get { return _menuTraceSwitch; }
		}

		/// <summary>
		/// The logger of that name, created on first use. The static Log, LogDebug, LogError,
		/// LogException and Warn calls go to the one named DefaultLoggerName.
		/// </summary>
		public static Logger GetLogger(string name)
		{
			lock (_loggers)
			{
				Logger logger;
				if (!_loggers.TryGetValue(name, out logger))
				{
					logger = new Logger(name);
					_loggers.Add(name, logger);
				}
				return logger;
			}
		}

		private static Logger TheLogger
		{
			get { return GetLogger(DefaultLoggerName); }
		}
		#endregion

		#region [rgn] Send queue
		// =====================================================================================

		/// <summary>
		/// Queues a record of an asynchronous logger. The records are sent in order, one at a time,
		/// by a background thread; those still waiting when the process exits are sent then.
		/// </summary>
		internal static void AddToLogRecordsToSend(Logger logger, LogRecord logRecord)
		{
			lock (_logRecordsToSend)
			{
				_logRecordsToSend.Enqueue(new LogSendRequest(logger, logRecord));
				if (_sendingThread == null)
				{
					_sendingThread = new Thread(SendLogRecordsForever);
					_sendingThread.IsBackground = true;
					_sendingThread.Name = "LogNut sender";
					_sendingThread.Start();
					AppDomain.CurrentDomain.ProcessExit += (sender, e) => SendWaitingLogRecords();
				}
			}
			_recordsAreWaiting.Set();
		}

		private static void SendLogRecordsForever()
		{
			while (true)
			{
				_recordsAreWaiting.WaitOne();
				SendWaitingLogRecords();
			}
		}

		private static void SendWaitingLogRecords()
		{
			// One sender at a time, so the records keep their order.
			lock (_sendingLock)
			{
				while (true)
				{
					LogSendRequest request;
					lock (_logRecordsToSend)
					{
						if (_logRecordsToSend.Count == 0)
						{
							return;
						}
						request = _logRecordsToSend.Dequeue();
					}
					try
					{
						request.RequestingLogger.SendToLog(request.Record);
					}
					catch (Exception x)
					{
						Console.WriteLine(x.GetType() + " in LogManager sending " + request.Record + ": " + x.Message);
					}
				}
			}
		}

		private static readonly object _sendingLock = new object();
		#endregion

		#region [rgn] Output settings
		// =====================================================================================

		public static bool IsInDesignMode
		{
			get { return _isInDesignMode ?? false; }
			set { _isInDesignMode = value; }
		}

		public static bool IsLoggingEnabled
		{
			get { return Setting(ref _isLoggingEnabled, () => LogNutRegistry.The.IsLoggingEnabled, true); }
			set { _isLoggingEnabled = value; }
		}

		public static bool IsInfoEnabled
		{
			get { return Setting(ref _isInfoEnabled, () => LogNutRegistry.The.GetIsInfoEnabled(), true); }
			set { _isInfoEnabled = value; }
		}

		public static bool IsDebugEnabled
		{
			get { return Setting(ref _isDebugEnabled, () => LogNutRegistry.The.GetIsDebugEnabled(), true); }
			set { _isDebugEnabled = value; }
		}

		public static bool IsWarnEnabled
		{
			get { return Setting(ref _isWarnEnabled, () => LogNutRegistry.The.GetIsWarnEnabled(), true); }
			set { _isWarnEnabled = value; }
		}

		public static bool IsErrorEnabled
		{
			get { return Setting(ref _isErrorEnabled, () => LogNutRegistry.The.GetIsErrorEnabled(), true); }
			set { _isErrorEnabled = value; }
		}

		public static bool IsFatalEnabled
		{
			get { return Setting(ref _isFatalEnabled, () => LogNutRegistry.The.GetIsFatalEnabled(), true); }
			set { _isFatalEnabled = value; }
		}

		public static bool IsFileOutputEnabled
		{
			get { return Setting(ref _isFileOutputEnabled, () => LogNutRegistry.The.IsFileOutputEnabled, true); }
			set { _isFileOutputEnabled = value; }
		}

		/// <summary>Off unless the program turns it on; a Logger must enable it as well.</summary>
		public static bool IsSystemEventLogOutputEnabled
		{
			get { return _isSystemEventLogOutputEnabled ?? false; }
			set { _isSystemEventLogOutputEnabled = value; }
		}

		public static bool IsAudioOutputEnabled
		{
			get { return Setting(ref _isAudioOutputEnabled, () => LogNutRegistry.The.IsAudioOutputEnabled, false); }
			set { _isAudioOutputEnabled = value; }
		}

		public static bool IsAudioOutputEnabledForDebug
		{
			get { return Setting(ref _isAudioOutputEnabledForDebug, () => LogNutRegistry.The.IsAudioOutputEnabledForDebug, false); }
			set { _isAudioOutputEnabledForDebug = value; }
		}

		public static bool IsShowingPrefix
		{
			get { return Setting(ref _isShowingPrefix, () => LogNutRegistry.The.IsShowingPrefix, true); }
			set { _isShowingPrefix = value; }
		}

		public static bool IsShowingTimestampInPrefix
		{
			get { return Setting(ref _isShowingTimestampInPrefix, () => LogNutRegistry.The.IsShowingTimestampInPrefix, true); }
			set { _isShowingTimestampInPrefix = value; }
		}

		public static bool IsShowingLevelInPrefix
		{
			get { return Setting(ref _isShowingLevelInPrefix, () => LogNutRegistry.The.IsShowingLevelInPrefix, true); }
			set { _isShowingLevelInPrefix = value; }
		}

		public static bool IsShowingHostInPrefix
		{
			get { return Setting(ref _isShowingHostInPrefix, () => LogNutRegistry.The.IsShowingHostInPrefix, false); }
			set { _isShowingHostInPrefix = value; }
		}

		public static bool IsInsertingLineBetweenTraces
		{
			get { return Setting(ref _isInsertingLineBetweenTraces, () => LogNutRegistry.The.IsInsertingLineBetweenTraces, false); }
			set { _isInsertingLineBetweenTraces = value; }
		}

		public static bool IsInsertingTimestampAtEachProgramRun
		{
			get { return Setting(ref _isInsertingTimestampAtEachProgramRun, () => LogNutRegistry.The.IsInsertingTimestampAtEachProgramRun, true); }
			set { _isInsertingTimestampAtEachProgramRun = value; }
		}

		public static bool IsTruncatingAtEachProgramRun
		{
			get { return Setting(ref _isTruncatingAtEachProgramRun, () => LogNutRegistry.The.IsTruncatingAtEachProgramRun, false); }
			set { _isTruncatingAtEachProgramRun = value; }
		}

		/// <summary>
		/// The start of each console and file record: "v" in design mode, then the timestamp,
		/// the host and the level, as the IsShowing...InPrefix settings choose, and ": ".
		/// </summary>
		public static string GetPrefix(LogRecord logRecord)
		{
			var sb = new StringBuilder();
			if (logRecord.IsInDesignMode)
			{
				sb.Append("v");
			}
			if (IsShowingTimestampInPrefix)
			{
				sb.Append(logRecord.When);
				sb.Append(" ");
			}
			if (IsShowingHostInPrefix && !string.IsNullOrEmpty(logRecord.SourceHost))
			{
				sb.Append(logRecord.SourceHost);
				sb.Append(" ");
			}
			if (IsShowingLevelInPrefix && logRecord.Level != LogRecordLevel.Gap)
			{
				sb.Append(logRecord.Level.ToString());
			}
			sb.Append(": ");
			return sb.ToString();
		}

		/// <summary>
		/// Plays the sound of a level: Warn, Error and Fatal each have one, and Debug too while
		/// IsAudioOutputEnabledForDebug is set.
		/// </summary>
		public static void PlayLoggerSound(LogRecordLevel level)
		{
			try
			{
				UnmanagedMemoryStream sound;
				switch (level)
				{
					case LogRecordLevel.Debug:
						if (!IsAudioOutputEnabledForDebug)
						{
							return;
						}
						sound = Properties.Resources.DrumHit2;
						break;
					case LogRecordLevel.Warn:
						sound = Properties.Resources.DrumHit;
						break;
					case LogRecordLevel.Error:
						sound = Properties.Resources.BreakingGlass;
						break;
					case LogRecordLevel.Fatal:
						sound = Properties.Resources.Moog01;
						break;
					default:
						return;
				}
				// The player is kept so that it lives while the sound plays.
				_soundPlayer = new SoundPlayer(sound);
				_soundPlayer.Play();
			}
			catch (Exception x)
			{
				Console.WriteLine(x.GetType() + " in LogManager.PlayLoggerSound(" + level + "): " + x.Message);
			}
		}
		#endregion

		#region [rgn] File settings
		// =====================================================================================

		/// <summary>The folder of GvRegistry's log file path.</summary>
		public static string DefaultValueOfDefaultFileOutputFolder
		{
			get { return Path.GetDirectoryName(GvRegistry.FileOutputPath); }
		}

		/// <summary>
		/// The folder of the log file of each Logger that names none. Set by the program, else
		/// LogNutRegistry's override, else DefaultValueOfDefaultFileOutputFolder.
		/// </summary>
		public static string DefaultFileOutputFolder
		{
			get
			{
				if (_defaultFileOutputFolder == null)
				{
					string folder = FromRegistry(() => LogNutRegistry.The.DefaultFileOutputFolder, null);
					if (string.IsNullOrWhiteSpace(folder))
					{
						folder = FromRegistry(() => DefaultValueOfDefaultFileOutputFolder, string.Empty);
					}
					_defaultFileOutputFolder = folder;
				}
				return _defaultFileOutputFolder;
			}
			set { _defaultFileOutputFolder = value; }
		}

		/// <summary>The file name of GvRegistry's log file path, unless the program sets another.</summary>
		public static string DefaultFileOutputFilename
		{
			get
			{
				if (string.IsNullOrEmpty(_defaultFileOutputFilename))
				{
					_defaultFileOutputFilename = FromRegistry(() => Path.GetFileName(GvRegistry.FileOutputPath), "K-FrameLog.txt");
				}
				return _defaultFileOutputFilename;
			}
			set { _defaultFileOutputFilename = value; }
		}

		public static RollingMode FileRollingMode
		{
			get
			{
				if (_fileRollingMode == null)
				{
					_fileRollingMode = FromRegistry(() => LogNutRegistry.The.FileRollingMode, null) ?? RollingMode.Size;
				}
				return _fileRollingMode.Value;
			}
			set { _fileRollingMode = value; }
		}

		public static RollPoint TimeRollPoint
		{
			get
			{
				if (_timeRollPoint == null)
				{
					_timeRollPoint = FromRegistry(() => LogNutRegistry.The.FileRollPoint, null) ?? RollPoint.TopOfDay;
				}
				return _timeRollPoint.Value;
			}
			set { _timeRollPoint = value; }
		}

		/// <summary>The size, in bytes, past which rolling by size starts a new file.</summary>
		public static long MaximumFileSize
		{
			get
			{
				if (_maximumFileSize == null)
				{
					uint? fromLogNut = FromRegistry(() => LogNutRegistry.The.MaximumFileSize, null);
					_maximumFileSize = (fromLogNut != null) ? (long)fromLogNut.Value : FromRegistry(() => GvRegistry.MaximumFileSize, 1048576L);
				}
				return _maximumFileSize.Value;
			}
			set { _maximumFileSize = value; }
		}

		/// <summary>How many numbered backups rolling by size keeps; 0 truncates the file instead.</summary>
		public static int MaxSizeRollBackups
		{
			get
			{
				if (_maxSizeRollBackups == null)
				{
					_maxSizeRollBackups = FromRegistry(() => LogNutRegistry.The.MaxSizeRollBackups, null)
						?? (int)FromRegistry(() => GvRegistry.MaximumSizeRollBackups, 39L);
				}
				return _maxSizeRollBackups.Value;
			}
			set { _maxSizeRollBackups = value; }
		}

		/// <summary>Text written after each record in the file, before its line end.</summary>
		public static string FileRecordSeparator
		{
			get { return _fileRecordSeparator; }
			set { _fileRecordSeparator = value ?? string.Empty; }
		}

		/// <summary>The n-th backup of a file rolled by size: "Log.txt" gives "Log.txt.1".</summary>
		public static string FilenameForSizeRollBackup(string fileOutputPath, int backupNumber)
		{
			return fileOutputPath + "." + backupNumber.ToString();
		}

		/// <summary>
		/// The backup of a file rolled by date, named after the period it covers, as far as
		/// TimeRollPoint tells: "Log.txt" last written on 5 March 2024 gives "Log.2024-03-05.txt"
		/// when rolling at the top of each day.
		/// </summary>
		public static string FilenameForTimeRollBackup(string fileOutputPath, DateTime lastWriteTime)
		{
			string format;
			switch (TimeRollPoint)
			{
				case RollPoint.TopOfHour:
					format = "yyyy-MM-dd_HH";
					break;
				case RollPoint.TopOfMonth:
					format = "yyyy-MM";
					break;
				default:
					format = "yyyy-MM-dd";
					break;
			}
			string folder = Path.GetDirectoryName(fileOutputPath);
			string name = Path.GetFileNameWithoutExtension(fileOutputPath) + "." + lastWriteTime.ToString(format) + Path.GetExtension(fileOutputPath);
			return string.IsNullOrEmpty(folder) ? name : Path.Combine(folder, name);
		}

		/// <summary>Empties the file, if it exists.</summary>
		public static void TruncateLogFile(string fileOutputPath)
		{
			lock (Logger.FileLockObject)
			{
				if (File.Exists(fileOutputPath))
				{
					using (new FileStream(fileOutputPath, FileMode.Truncate))
					{
					}
				}
			}
		}
		#endregion

		#region [rgn] Registry
		// =====================================================================================

		private static bool Setting(ref bool? cache, Func<bool?> readFromRegistry, bool builtInDefault)
		{
			if (cache == null)
			{
				cache = FromRegistry(readFromRegistry, null) ?? builtInDefault;
			}
			return cache.Value;
		}

		/// <summary>A registry that cannot be read gives the fallback, so logging still works.</summary>
		private static T FromRegistry<T>(Func<T> read, T fallback)
		{
			try
			{
				if (!_isRegistryTreeEnsured)
				{
					_isRegistryTreeEnsured = true;
					LogNutRegistry.The.EnsureLogNutRegistryTreeExists();
				}
				return read();
			}
			catch (Exception x)
			{
				Console.WriteLine(x.GetType() + " in LogManager reading a setting from the registry: " + x.Message);
				return fallback;
			}
		}
		#endregion
	} // LogManager class
} // LogNut namespace
