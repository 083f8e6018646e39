/*
 * Logger is a named log source that takes text at five levels (Info, Debug, Warn, Error, Fatal)
 * and sends it to the console, the Windows event log, a named pipe, sounds and a rolling log file.
 * The Log overloads and the level-named methods all pass their text to QueueOrSendToLog. That
 * method drops the record unless both this logger's switches and LogManager's switches allow its
 * level, wraps it in a LogRecord, and either hands it to LogManager's queue or, when
 * IsAsynchronous is false, calls SendToLog on the caller's thread. SendToLog checks each output's
 * per-logger and LogManager-wide switches in turn. File output also writes a one-time run header,
 * truncates the file once, rolls it by size or date, and writes under a static lock shared by
 * every Logger instance.
 */
using CsLib;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Windows.Markup;

namespace LogNut {
    /// <summary>
    /// Implements ILog. The constructors are internal, so code outside this assembly cannot create
    /// a Logger directly.
    /// </summary>
    public class Logger : ILog {

        #region Private Fields

        /// <summary>
        /// Shared by every SendToNamedPipe call on this instance. It is reset before each wait and
        /// set by the pipe's connection callback, so the sending thread blocks until a client
        /// arrives.
        /// </summary>
        private ManualResetEvent signal = new ManualResetEvent(false);
        /// <summary>
        /// Static pipe name, so every logger in the process opens its server streams under the same
        /// name.
        /// </summary>
        private static readonly string _pipeName = "LogNut";
        /// <summary>
        /// Static lock, so every Logger instance, and any code that takes FileLockObject,
        /// serializes its log-file writes on this one object.
        /// </summary>
        private static readonly object _logFileWriteLockObject = new object();

        /// <summary>
        /// True by default. While true, records go to LogManager's queue instead of being written
        /// on the caller's thread.
        /// </summary>
        private bool _isAsynchronous = true;
        private bool _isEtwLogEnabled = false;
        protected string _name;
        /// <summary>
        /// Null means this logger has no setting of its own. SendToLog then plays sounds whenever
        /// LogManager allows them, exactly as it does for true.
        /// </summary>
        private bool? _isAudioOutputEnabled = null;
        protected bool _hasThreadExited;

        #endregion // Private Fields

        #region Constructors

        /// <summary>
        /// Both constructors set the source host to this machine's name, which the SourceHostName
        /// setter can later replace. This one takes its name from LogManager.DefaultLoggerName.
        /// </summary>
        internal Logger() {
            _name = LogManager.DefaultLoggerName;
            _sourceHostName = Environment.MachineName;
        }

        internal Logger(string name) {
            _name = name;
            _sourceHostName = Environment.MachineName;
        }

        #endregion // Constructors


        #region Implementation of ILog

        public string Name {
            get {
                return _name;
            }
        }

        protected string _sourceHostName = null;
        /// <summary>
        /// The Name of the machine that is generating the log records.
        /// This defaults to the Environment.MachineName.
        /// </summary>
        public string SourceHostName {
            get {
                return _sourceHostName;
            }
            set {
                _sourceHostName = value;
            }
        }

        /// <summary>
        /// Exposes the static write lock, so other code that touches the log file can hold the same
        /// lock that SendToLog holds while writing.
        /// </summary>
        public static object FileLockObject { get { return _logFileWriteLockObject; } }

        /// <summary>
        /// The Log overloads have no level guard of their own. They always log at Info, and in the
        /// formatting overloads string.Format runs before QueueOrSendToLog decides whether Info is
        /// enabled.
        /// </summary>
        public void Log(string message) {
            QueueOrSendToLog(LogRecordLevel.Info, message);
        }

        public void Log(string format, object arg0) {
            QueueOrSendToLog(LogRecordLevel.Info, string.Format(format, arg0));
        }

        public void Log(string format, object arg0, object arg1) {
            QueueOrSendToLog(LogRecordLevel.Info, string.Format(format, arg0, arg1));
        }

        /// <summary>
        /// Strips the namespace from framework exception types before logging at Error. For
        /// example, System.IO.FileNotFoundException loses 10 characters and becomes
        /// FileNotFoundException, and System.ArgumentException loses 7 and becomes
        /// ArgumentException. The record reads "Type: message, context, stack trace".
        /// </summary>
        public void LogException(string someContextualInfor, System.Exception x) {
            if (_isErrorEnabled) {
                string exceptionName = x.GetType().ToString();

                // IndexOf returning 0 means the name starts with the prefix. The System.IO. test
                // must come first; otherwise the shorter System. prefix would match and leave
                // "IO." at the front.
                if (exceptionName.IndexOf("System.IO.") == 0) {
                    exceptionName = exceptionName.Substring(10);
                }
                else if (exceptionName.IndexOf("System.") == 0) {
                    exceptionName = exceptionName.Substring(7);
                }

                QueueOrSendToLog(LogRecordLevel.Error, exceptionName + ": " + x.Message + ", " + someContextualInfor + ", " + x.StackTrace );
                exceptionName = null;
            }
        }

        /// <summary>
        /// Applies the same namespace trimming as the overload above, but without contextual text,
        /// giving "Type: message, stack trace".
        /// </summary>
        public void LogException(System.Exception x) {
            if (_isErrorEnabled) {
                string exceptionName = x.GetType().ToString();
                string theMessage = null;

                if (exceptionName.IndexOf("System.IO.") == 0) {
                    exceptionName = exceptionName.Substring(10);
                }
                else if (exceptionName.IndexOf("System.") == 0) {
                    exceptionName = exceptionName.Substring(7);
                }

                theMessage = exceptionName + ": " + x.Message + ", " + x.StackTrace;

                QueueOrSendToLog(LogRecordLevel.Error, theMessage);
                exceptionName = null;
                theMessage = null;
            }
        }

        /// <summary>
        /// This method creates an Info log event.
        /// </summary>
        /// <param name="aboutWhat"></param>
        public void Info(Object aboutWhat) {
            // The per-logger flag is tested here and tested again inside QueueOrSendToLog together
            // with LogManager's switches. aboutWhat.ToString() runs only after this first test
            // passes.
            if (_isInfoEnabled) {
                QueueOrSendToLog(LogRecordLevel.Info, aboutWhat.ToString());
            }
        }

        /// <summary>
        /// This method creates an Info log event.
        /// </summary>
        /// <param name="aboutWhat"></param>
        /// <param name="exception"></param>
        public void Info(Object aboutWhat, Exception exception) {
            // Only the exception's Message is appended. Unlike LogException, its type and stack
            // trace are left out.
            if (_isInfoEnabled) {
                QueueOrSendToLog(LogRecordLevel.Info, aboutWhat.ToString() + ", Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// This method creates an Info log event.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        public void InfoFormat(string format, params object[] args) {
            // Formatting runs only when this logger's Info flag is on, so disabled levels skip
            // string.Format. The fixed-argument overloads below do the same without building a
            // params array.
            if (_isInfoEnabled) {
                QueueOrSendToLog(LogRecordLevel.Info, string.Format(format, args));
            }
        }

        public void InfoFormat(string format, object arg0) {
            if (_isInfoEnabled) {
                QueueOrSendToLog(LogRecordLevel.Info, string.Format(format, arg0));
            }
        }

        public void InfoFormat(string format, object arg0, object arg1) {
            if (_isInfoEnabled) {
                QueueOrSendToLog(LogRecordLevel.Info, string.Format(format, arg0, arg1));
            }
        }

        /// <summary>
        /// Three-argument Info formatter with the same guard and formatting as the other InfoFormat
        /// overloads.
        /// </summary>
        public void Infoformat(string format, object arg0, object arg1, object arg2) {
            if (_isInfoEnabled) {
                QueueOrSendToLog(LogRecordLevel.Info, string.Format(format, arg0, arg1, arg2));
            }
        }

        /// <summary>
        /// This method creates a Warn log event.
        /// </summary>
        /// <param name="aboutWhat"></param>
        public void Warn(Object aboutWhat) {
            // The Warn, Error, Fatal and Debug methods follow the Info pattern: test the logger's
            // own flag for that level, build the text, and pass it on with the matching
            // LogRecordLevel.
            if (_isWarnEnabled) {
                QueueOrSendToLog(LogRecordLevel.Warn, aboutWhat.ToString());
            }
        }

        /// <summary>
        /// This method creates a Warn log event.
        /// </summary>
        /// <param name="aboutWhat"></param>
        /// <param name="exception"></param>
        public void Warn(Object aboutWhat, Exception exception) {
            if (_isWarnEnabled) {
                QueueOrSendToLog(LogRecordLevel.Warn, aboutWhat.ToString() + ", Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// This method creates a Warn log event.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        public void WarnFormat(string format, params object[] args) {
            if (_isWarnEnabled) {
                QueueOrSendToLog(LogRecordLevel.Warn, string.Format(format, args));
            }
        }

        public void WarnFormat(string format, object arg0) {
            if (_isWarnEnabled) {
                QueueOrSendToLog(LogRecordLevel.Warn, string.Format(format, arg0));
            }
        }

        public void WarnFormat(string format, object arg0, object arg1) {
            if (_isWarnEnabled) {
                QueueOrSendToLog(LogRecordLevel.Warn, string.Format(format, arg0, arg1));
            }
        }

        public void WarnFormat(string format, object arg0, object arg1, object arg2) {
            if (_isWarnEnabled) {
                QueueOrSendToLog(LogRecordLevel.Warn, string.Format(format, arg0, arg1, arg2));
            }
        }


        /// <summary>
        /// This method creates an Error log event.
        /// </summary>
        /// <param name="aboutWhat"></param>
        public void Error(Object aboutWhat) {
            if (_isErrorEnabled) {
                QueueOrSendToLog(LogRecordLevel.Error, aboutWhat.ToString());
            }
        }

        /// <summary>
        /// This method creates an Error log event.
        /// </summary>
        /// <param name="aboutWhat"></param>
        /// <param name="exception"></param>
        public void Error(Object aboutWhat, Exception exception) {
            if (_isErrorEnabled) {
                // This is an exact type match. A XamlParseException logs its InnerException, which
                // string concatenation turns into text (empty when null), instead of its Message.
                // Subclasses of XamlParseException take the else branch.
                if (exception.GetType() == typeof(XamlParseException)) {
                    QueueOrSendToLog(LogRecordLevel.Error, aboutWhat.ToString() + ", XamlParseException, InnerException: " + exception.InnerException);
                }
                else {
                    // Any other exception logs its full type name and Message, for example
                    // "Loading, System.InvalidOperationException: Sequence contains no elements".
                    QueueOrSendToLog(LogRecordLevel.Error, aboutWhat.ToString() + ", " + exception.GetType().ToString() + ": " + exception.Message);
                }
            }
        }

        /// <summary>
        /// This method creates an Error log event.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        public void ErrorFormat(string format, params object[] args) {
            if (_isErrorEnabled) {
                QueueOrSendToLog(LogRecordLevel.Error, string.Format(format, args));
            }
        }

        public void ErrorFormat(string format, object arg0) {
            if (_isErrorEnabled) {
                QueueOrSendToLog(LogRecordLevel.Error, string.Format(format, arg0));
            }
        }

        public void ErrorFormat(string format, object arg0, object arg1) {
            if (_isErrorEnabled) {
                QueueOrSendToLog(LogRecordLevel.Error, string.Format(format, arg0, arg1));
            }
        }

        public void ErrorFormat(string format, object arg0, object arg1, object arg2) {
            if (_isErrorEnabled) {
                QueueOrSendToLog(LogRecordLevel.Error, string.Format(format, arg0, arg1, arg2));
            }
        }

        /// <summary>
        /// This method creates a Fatal log event.
        /// </summary>
        /// <param name="aboutWhat"></param>
        public void Fatal(Object aboutWhat) {
            if (_isFatalEnabled) {
                QueueOrSendToLog(LogRecordLevel.Fatal, aboutWhat.ToString());
            }
        }

        /// <summary>
        /// This method creates a Fatal log event.
        /// </summary>
        /// <param name="aboutWhat"></param>
        /// <param name="exception"></param>
        public void Fatal(Object aboutWhat, Exception exception) {
            if (_isFatalEnabled) {
                QueueOrSendToLog(LogRecordLevel.Fatal, aboutWhat.ToString() + ", Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// This method creates a Fatal log event.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        public void FatalFormat(string format, params object[] args) {
            if (_isFatalEnabled) {
                QueueOrSendToLog(LogRecordLevel.Fatal, string.Format(format, args));
            }
        }

        public void FatalFormat(string format, object arg0) {
            if (_isFatalEnabled) {
                QueueOrSendToLog(LogRecordLevel.Fatal, string.Format(format, arg0));
            }
        }

        public void FatalFormat(string format, object arg0, object arg1) {
            if (_isFatalEnabled) {
                QueueOrSendToLog(LogRecordLevel.Fatal, string.Format(format, arg0, arg1));
            }
        }

        public void FatalFormat(string format, object arg0, object arg1, object arg2) {
            if (_isFatalEnabled) {
                QueueOrSendToLog(LogRecordLevel.Fatal, string.Format(format, arg0, arg1, arg2));
            }
        }

        /// <summary>
        /// This method creates a Debug log event.
        /// </summary>
        /// <param name="aboutWhat"></param>
        public void Debug(Object aboutWhat) {
            if (_isDebugEnabled) {
                QueueOrSendToLog(LogRecordLevel.Debug, aboutWhat.ToString());
            }
        }

        /// <summary>
        /// This method creates a Debug log event.
        /// </summary>
        /// <param name="aboutWhat"></param>
        /// <param name="exception"></param>
        public void Debug(Object aboutWhat, Exception exception) {
            if (_isDebugEnabled) {
                QueueOrSendToLog(LogRecordLevel.Debug, aboutWhat.ToString() + ", Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// This method creates a Debug log event.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        public void DebugFormat(string format, params object[] args) {
            if (_isDebugEnabled) {
                QueueOrSendToLog(LogRecordLevel.Debug, string.Format(format, args));
            }
        }

        public void DebugFormat(string format, object arg0) {
            if (_isDebugEnabled) {
                QueueOrSendToLog(LogRecordLevel.Debug, string.Format(format, arg0));
            }
        }

        public void DebugFormat(string format, object arg0, object arg1) {
            if (_isDebugEnabled) {
                QueueOrSendToLog(LogRecordLevel.Debug, string.Format(format, arg0, arg1));
            }
        }

        public void DebugFormat(string format, object arg0, object arg1, object arg2) {
            if (_isDebugEnabled) {
                QueueOrSendToLog(LogRecordLevel.Debug, string.Format(format, arg0, arg1, arg2));
            }
        }


        public bool IsAsynchronous {
            get {
                return _isAsynchronous;
            }
            set {
                _isAsynchronous = value;
            }
        }

        /// <summary>
        /// DateTime.MinValue marks that no reference time has been set yet. LogElapsedTime refuses
        /// to log until SetTimeReference replaces it.
        /// </summary>
        private DateTime _timeStamp = DateTime.MinValue;

        /// <summary>
        /// Sets the start point for LogElapsedTime. It can be called again to restart the
        /// measurement, because LogElapsedTime never clears it.
        /// </summary>
        public void SetTimeReference() {
            _timeStamp = DateTime.Now;
        }

        /// <summary>
        /// Logs, at Info through Log, the time since the last SetTimeReference, choosing units by
        /// size. For example, 420 ms gives "420 milliseconds", 2.375 s gives "2.375 seconds", and
        /// 125.5 s gives "00:02:05.500". With no comment the text starts with " :  Elapsed Time is
        /// ". Any exception, including one raised further down the logging chain, is printed to the
        /// console instead of thrown.
        /// </summary>
        public void LogElapsedTime(string comment = null) {

            try {

                if (_timeStamp == DateTime.MinValue) {
                    Console.WriteLine("You need to call method Logger.SetTimeReference before making a call to LogElapsedTime.");
                    return;
                }

                DateTime thenTime = _timeStamp;
                DateTime now      = DateTime.Now;

                TimeSpan interval = now - thenTime;

                StringBuilder message = new StringBuilder();

                if (!string.IsNullOrWhiteSpace(comment)) {
                    message.Append(comment);
                }

                message.Append(" :  Elapsed Time is ");

                // The int casts truncate toward zero. So anything under one full second takes the
                // milliseconds branch, and anything under one full minute takes the seconds
                // branch.
                if (((int)interval.TotalSeconds) == 0) {
                    message.Append(((int)interval.TotalMilliseconds).ToString());
                    message.Append(" milliseconds");
                }
                else if (((int)interval.TotalMinutes) == 0) {
                    message.Append(interval.Seconds.ToString());
                    message.Append(".");
                    message.Append(interval.Milliseconds.ToString());
                    message.Append(" seconds");
                }
                else {
                    // A DateTime built from the interval's ticks lets the HH:mm:ss.fff format show
                    // the span as hours, minutes, seconds and milliseconds.
                    DateTime elapsedTimeAsDateTime = new DateTime(interval.Ticks);
                    message.Append(elapsedTimeAsDateTime.ToString("HH:mm:ss.fff"));
                }

                this.Log(message.ToString());

            }
            catch (Exception x) {
                Console.WriteLine("method Logger.LogElapsedTime threw an exception: " + x.Message);
            }
        }

        /// <summary>
        /// Master switch for this logger. While it is off, IsEnabledForLevel returns false for
        /// every level.
        /// </summary>
        protected bool _isEnabled = true;
        public bool IsEnabled {
            get {
                return _isEnabled;
            }
            set {
                _isEnabled = value;
            }
        }

        public bool IsEtwLogEnabled {
            get {
                return _isEtwLogEnabled;
            }
            set {
                _isEtwLogEnabled = value;
            }
        }

        /// <summary>
        /// On by default. Console output depends only on this flag, with no LogManager switch
        /// involved.
        /// </summary>
        protected bool _isConsoleOutEnabled = true;
        public bool IsConsoleOutputEnabled {
            get {
                return _isConsoleOutEnabled;
            }
            set {
                _isConsoleOutEnabled = value;
            }
        }

        /// <summary>
        /// Null (the default) and true both allow file output, and only an explicit false turns it
        /// off for this logger. LogManager.IsFileOutputEnabled must also be true for anything to be
        /// written.
        /// </summary>
        protected bool? _isFileOutputEnabled = null;
        public Nullable<bool> IsFileOutputEnabled {
            get {
                return _isFileOutputEnabled;
            }
            set {
                _isFileOutputEnabled = value;
            }
        }
        
        /// <summary>
        /// Off by default. SendToLog writes to the event log only when both this flag and
        /// LogManager.IsSystemEventLogOutputEnabled are true.
        /// </summary>
        protected bool _isSystemEventLogOutputEnabled = false;
        public bool IsSystemEventLogOutputEnabled {
            get {
                return _isSystemEventLogOutputEnabled;
            }
            set {
                _isSystemEventLogOutputEnabled = value;
            }
        }

        /// <summary>
        /// Filled and cached by SystemEventLogSourceName on its first read; it stays null until
        /// then.
        /// </summary>
        private string _systemEventLogSourceName;
        /// <summary>
        /// Event ID attached to every event-log entry. It is zero unless SystemEventLogEventID is
        /// set.
        /// </summary>
        private int    _eventId;

        public bool IsInfoEnabled {
            get {
                return _isInfoEnabled;
            }
            set {
                _isInfoEnabled = value;
            }
        }

        public bool IsDebugEnabled {
            get {
                return _isDebugEnabled;
            }
            set {
                _isDebugEnabled = value;
            }
        }

        public bool IsWarnEnabled {
            get {
                return _isWarnEnabled;
            }
            set {
                _isWarnEnabled = value;
            }
        }
        public bool IsErrorEnabled {
            get {
                return _isErrorEnabled;
            }
            set {
                _isErrorEnabled = value;
            }
        }
        public bool IsFatalEnabled {
            get {
                return _isFatalEnabled;
            }
            set {
                _isFatalEnabled = value;
            }
        }

        public Nullable<bool> IsAudioOutputEnabled {
            get {
                return _isAudioOutputEnabled;
            }
            set {
                _isAudioOutputEnabled = value;
            }
        }

        /// <summary>
        /// Per-level flags, all on by default. The level methods test them before building text,
        /// and IsEnabledForLevel combines each with LogManager's matching flag.
        /// </summary>
        protected bool _isInfoEnabled = true;
        protected bool _isDebugEnabled = true;
        protected bool _isWarnEnabled = true;
        protected bool _isErrorEnabled = true;
        protected bool _isFatalEnabled = true;

        protected string _fileOutputFolder = null;
        /// <summary>
        /// Falls back to LogManager.DefaultFileOutputFolder when unset or set to empty.
        /// FileOutputFilename uses the same rule with its own default.
        /// </summary>
        public string FileOutputFolder {
            get {
                if (string.IsNullOrEmpty(_fileOutputFolder)) {
                    return LogManager.DefaultFileOutputFolder;
                }

                return _fileOutputFolder;
            }
            set {
                _fileOutputFolder = value;
            }
        }

        protected string _fileOutputFilename = null;
        public string FileOutputFilename {
            get {
                if (string.IsNullOrEmpty(_fileOutputFilename)) {
                    return LogManager.DefaultFileOutputFilename;
                }

                return _fileOutputFilename;
            }
            set {
                _fileOutputFilename = value;
            }
        }

        /// <summary>
        /// Joins folder and filename with Path.Combine. If the folder is still empty after its
        /// fallback, the bare filename is returned, and file APIs resolve that relative to the
        /// current working directory.
        /// </summary>
        public string FileOutputPath {
            get {
                string destinationFolderPath = FileOutputFolder;
                if (!string.IsNullOrEmpty(destinationFolderPath)) {
                    return Path.Combine(destinationFolderPath, FileOutputFilename);
                }
                else {
                    return FileOutputFilename;
                }
            }
        }

        /// <summary>
        /// Passes this logger's resolved path to LogManager.TruncateLogFile. Nothing happens when
        /// the path is blank.
        /// </summary>
        public void TruncateLogFile() {
            if (!string.IsNullOrWhiteSpace(FileOutputPath)) {
                LogManager.TruncateLogFile(FileOutputPath);
            }
        }

        /// <summary>
        /// Computed on first read and then cached. If the current WPF Application implements IApp,
        /// its ProductIdentificationPrefix is joined with a hyphen to the logger name, or to
        /// "LogNut" when the name is blank. For example, prefix P and name Net give "P-Net".
        /// Otherwise the plain name, or "LogNut", is used; outside a WPF application
        /// Application.Current is null, so the as-cast gives null and this branch applies.
        /// </summary>
        public string SystemEventLogSourceName {
            get {
                if (string.IsNullOrEmpty(_systemEventLogSourceName)) {
                    IApp app = System.Windows.Application.Current as IApp;
                    if (app != null) {
                        if (!string.IsNullOrWhiteSpace(Name)) {
                            _systemEventLogSourceName = app.ProductIdentificationPrefix + "-" + Name;
                        }
                        else {
                            _systemEventLogSourceName = app.ProductIdentificationPrefix + "-" + "LogNut";
                        }
                        app = null;
                    }
                    else {
                        if (!string.IsNullOrWhiteSpace(Name)) {
                            _systemEventLogSourceName = Name;
                        }
                        else {
                            _systemEventLogSourceName = "LogNut";
                        }
                    }
                }
                return _systemEventLogSourceName;
            }
        }

        public int SystemEventLogEventID {
            get {
                return _eventId;
            }
            set {
                _eventId = value;
            }
        }

        /// <summary>
        /// A blank message throws ArgumentException. A missing source is first registered under the
        /// Application log. Each call then opens a short-lived EventLog, writes one entry with the
        /// configured event ID, and disposes it.
        /// </summary>
        public void SendToWindowsEventLog(string message, EventLogEntryType entryType) {
            if (string.IsNullOrWhiteSpace(message)) {
                throw new ArgumentException("argument message to Logger.SendToWindowsEventLog must not be empty.");
            }
            string sourceName = SystemEventLogSourceName;
            if (!EventLog.SourceExists(sourceName)) {
                EventLog.CreateEventSource(sourceName, "Application");
            }

            using (EventLog theEventLog = new EventLog()) {
                theEventLog.Source = sourceName;
                theEventLog.WriteEntry(message, entryType, _eventId);
            }
            sourceName = null;
        }

        

        /// <summary>
        /// Off by default. When on, SendToLog calls SendToNamedPipe for every record, and each call
        /// blocks until a client connects.
        /// </summary>
        private bool _isNamedPipeOutputEnabled = false;
        public bool IsNamedPipeOutputEnabled {
            get {
                return _isNamedPipeOutputEnabled;
            }
            set {
                _isNamedPipeOutputEnabled = value;
            }
        }

        /// <summary>
        /// Each call creates a fresh outbound server under the shared pipe name, waits on signal
        /// until a client connects, writes the message as one line and then closes the pipe. The
        /// calling thread is held for the whole wait, so each record waits for its own reader. A
        /// blank message throws ArgumentException. An IOException while completing the connection
        /// or writing is printed to the console and swallowed.
        /// </summary>
        public void SendToNamedPipe(string message) {
            if (string.IsNullOrWhiteSpace(message)) {
                throw new ArgumentException("argument message to Logger.SendToNamedPipe must not be empty.");
            }
            // The arguments are: outbound only, -1 for the largest allowed number of server
            // instances, byte transmission, and Asynchronous so that BeginWaitForConnection can be
            // used.
            using (NamedPipeServerStream pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.Out, -1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous)) {
                Console.WriteLine("Waiting for a Pipe connection...");

                // Asynchronously accept a single connection. The signal is cleared first, so that
                // each message waits for its own connection.
                signal.Reset();
                IAsyncResult connection = pipeServer.BeginWaitForConnection(_ => { signal.Set(); }, null);

                // Block until a connection is made.
                signal.WaitOne();

                Console.WriteLine("Client connected.");

                // Send the message.
                try {
                    // EndWaitForConnection marks the pipe connected; without it the write throws
                    // InvalidOperationException. A broken connection shows here as an IOException.
                    pipeServer.EndWaitForConnection(connection);
                    // Disposing the writer also closes the pipe stream, which ends the client's
                    // read. AutoFlush sends the line out as soon as it is written.
                    using (StreamWriter sw = new StreamWriter(pipeServer)) {
                        sw.AutoFlush = true;
                        sw.WriteLine(message);
                    }
                }
                catch (IOException x) {
                    Console.WriteLine("Error in Logger.SendToNamedPipe: " + x.Message);
                }
            }
        }

        public void GotConnection() {
        }

        protected bool _isSendingToLocalHost = false;
        public bool IsSendingToLocalHost {
            get {
                return _isSendingToLocalHost;
            }
            set {
                _isSendingToLocalHost = value;
            }
        }

        /// <summary>
        /// On by default. QueueOrSendToLog passes this into every new LogRecord.
        /// </summary>
        protected bool _isShowingFractionsOfASecond = true;
        public bool IsShowingFractionsOfASecond {
            get {
                return _isShowingFractionsOfASecond;
            }
            set {
                _isShowingFractionsOfASecond = value;
            }
        }

        protected bool _isShowingTimeAs24Hour = true;

        protected bool _isShowingTypeForInfo  = true;

        #endregion // Implementation of ILog

        /// <summary>
        /// Registers this logger with LogNutRegistry.The only when it has a non-blank name, so
        /// unnamed loggers stay out of the registry.
        /// </summary>
        private void AddMeToRegistry() {
            if (!string.IsNullOrWhiteSpace(Name)) {
                LogNutRegistry.The.AddLogger(this);
            }
        }

        /// <summary>
        /// The single path for all logging calls. It discards the record unless IsEnabledForLevel
        /// allows it. Otherwise it builds a LogRecord from the message, the prefix setting, the
        /// level, host, logger name and fractions-of-a-second setting as they are at call time, and
        /// marks it with LogManager's design-mode state.
        /// </summary>
        private void QueueOrSendToLog(LogRecordLevel logLevel, string theMessageToLog) {

            if (IsEnabledForLevel(logLevel)) {
                LogRecord logRecord = new LogRecord(theMessageToLog, LogManager.IsShowingPrefix, logLevel, SourceHostName, Name, IsShowingFractionsOfASecond);
                logRecord.IsInDesignMode = LogManager.IsInDesignMode;

                // When asynchronous, LogManager.AddToLogRecordsToSend receives both this logger
                // and the record. When synchronous, SendToLog runs now on the calling thread,
                // including any blocking pipe or file work.
                if (_isAsynchronous) {
                    LogManager.AddToLogRecordsToSend(this, logRecord);
                }
                else {
                    SendToLog(logRecord);
                }
            }
        }

        /// <summary>
        /// This method sends the given log record to each enabled output.
        /// </summary>
        /// <param name="logRecord"></param>
        internal void SendToLog(LogRecord logRecord) {
            string theMessageToLog = logRecord.Message;
            // Console lines get LogManager.GetPrefix when prefixes are on. Otherwise design mode
            // adds a leading "v". With both prefix and design mode on, the console line gets the
            // prefix but no "v".
            if (_isConsoleOutEnabled) {
                StringBuilder buffer = new StringBuilder();

                if (LogManager.IsShowingPrefix) {
                      buffer.Append(LogManager.GetPrefix(logRecord));
                }
                else if (LogManager.IsInDesignMode) {
                    buffer.Append("v");
                }

                buffer.Append(theMessageToLog);

                Console.WriteLine(buffer.ToString());
            }

            // The event log and the pipe never get the prefix. In design mode they get a leading
            // "v", so "Started" becomes "vStarted".
            string messageForPipeAndILoggers;
            if (LogManager.IsInDesignMode) {
                messageForPipeAndILoggers = "v" + theMessageToLog;
            }
            else {
                messageForPipeAndILoggers = theMessageToLog;
            }

            // Warn maps to Warning, Error and Fatal map to Error, and every other level, including
            // Info and Debug, maps to Information.
            if (this.IsSystemEventLogOutputEnabled && LogManager.IsSystemEventLogOutputEnabled) {
                EventLogEntryType eventLogEntryType;
                //Map LogLevel to System.Diagnostics.EventLogEntryType.
                switch (logRecord.Level) {
                    case LogRecordLevel.Warn:
                        eventLogEntryType = EventLogEntryType.Warning;
                        break;
                    case LogRecordLevel.Error:
                    case LogRecordLevel.Fatal:
                        eventLogEntryType = EventLogEntryType.Error;
                        break;
                    default:
                        eventLogEntryType = EventLogEntryType.Information;
                        break;
                }
                this.SendToWindowsEventLog(messageForPipeAndILoggers, eventLogEntryType);
            }

            if (this.IsNamedPipeOutputEnabled) {
                this.SendToNamedPipe(messageForPipeAndILoggers);
            }
            // A sound plays for any level except Info when this logger has not explicitly turned
            // audio off (null counts as on) and LogManager allows audio. PlayLoggerSound receives
            // the record's level.
            if (((_isAudioOutputEnabled == null) || (_isAudioOutputEnabled.Value == true)) &&
                 (logRecord.Level != LogRecordLevel.Info) &&
                 (LogManager.IsAudioOutputEnabled)) {
                LogManager.PlayLoggerSound(logRecord.Level);
            }

            if ( (_isFileOutputEnabled == null) || (_isFileOutputEnabled.Value == true)) {
                if (LogManager.IsFileOutputEnabled) {
                    StringBuilder output = new StringBuilder();

                    // This flag lives on LogManager and is cleared before anything is written. So
                    // only one record, from whichever logger gets here first, carries the run
                    // header (optional blank line, day of week, timestamp, banner), even if that
                    // write later fails.
                    if (LogManager._isFirstFileOutput) {
                        // This is the first line being output to the log file.
                        LogManager._isFirstFileOutput = false;
                        if (LogManager.IsInsertingTimestampAtEachProgramRun) {
                            // Blank line for readability
                            if (LogManager.IsInsertingLineBetweenTraces) {
                                output.AppendLine();
                            }
                            // Current day, date and time
                            DateTime now = DateTime.Now;
                            output.Append(now.DayOfWeek);
                            output.Append(", ");
                            output.Append(LogRecord.GetTimeStamp(now, false));
                            output.AppendLine(" ----------[ K-Frame Menu Log Start ]----------");
                        }
                    }

                    // Blank line for readability
                    if (LogManager.IsInsertingLineBetweenTraces) {
                        // This blank line goes before every record, including the first one after
                        // the header.
                        output.AppendLine();
                    }

                    if (LogManager.IsShowingPrefix) {
                        output.Append(LogManager.GetPrefix(logRecord));
                    }
                    output.Append(theMessageToLog);
                    // LogManager.FileRecordSeparator ends the text, and WriteLine later adds a
                    // newline after it.
                    output.Append(LogManager.FileRecordSeparator);

                    string textToWriteToFile = output.ToString();
                    string fileOutputPath    = this.FileOutputPath;

                    // A missing folder is created. An existing folder triggers the once-per-run
                    // truncation when LogManager asks for it, and the shared _hasTruncatedLogFile
                    // flag stops any later logger from repeating it. A freshly created folder
                    // holds no old file, so truncation is skipped there.
                    if (!string.IsNullOrWhiteSpace(this.FileOutputFolder)) {
                        if (!Directory.Exists(FileOutputFolder)) {
                            Directory.CreateDirectory(this.FileOutputFolder);
                        }
                        else {
                            if (LogManager.IsTruncatingAtEachProgramRun && !LogManager._hasTruncatedLogFile) {
                                this.TruncateLogFile();
                                LogManager._hasTruncatedLogFile = true;
                            }
                        }
                    }

                    // Append also creates the file when it is absent, which is why it serves as
                    // the default for every path below that does not choose another mode.
                    FileMode createOrAppendMode = FileMode.Append;

                    if (LogManager.FileRollingMode == RollingMode.None) {
                        // With RollingMode.None the file is never rolled, so every record is
                        // appended to it.
                        createOrAppendMode = FileMode.Append;
                    }
                    else if (LogManager.FileRollingMode == RollingMode.Size || LogManager.FileRollingMode == RollingMode.SizeBackup) {
                        // The file rolls when its current byte length plus the new text's
                        // character count would exceed LogManager.MaximumFileSize. For example, a
                        // 990-byte file, 20 new characters and a limit of 1000 give 1010 > 1000,
                        // so it rolls.
                        int textLength = textToWriteToFile.Length;
                        if (File.Exists(fileOutputPath) && ((new FileInfo(fileOutputPath)).Length + textLength > LogManager.MaximumFileSize)) {
                            // roll-over
                            if (LogManager.MaxSizeRollBackups == 0) {
                                // With no backups allowed, the existing file is truncated and this
                                // record starts it afresh.
                                createOrAppendMode = FileMode.Truncate;
                            }
                            else {
                                int maxDotNumberRollBackups = LogManager.MaxSizeRollBackups;
                                bool foundALogEntryNumberToBumpTo = false;
                                string filenameToRollto;
                                // Finds the lowest backup number from 1 to MaxSizeRollBackups
                                // whose file does not exist and moves the current log there. The
                                // mode stays Append, which recreates the log file on write.
                                for (int i = 1; i <= maxDotNumberRollBackups; i++) {
                                    filenameToRollto = LogManager.FilenameForSizeRollBackup(fileOutputPath, i);
                                    if (!File.Exists(filenameToRollto)) {
                                        foundALogEntryNumberToBumpTo = true;
                                        File.Move(fileOutputPath, filenameToRollto);
                                        break;
                                    }
                                }
                                // When every backup slot is taken, backup 1 is deleted, backups
                                // 2..N each shift down by one, and the current log becomes N. For
                                // example, with N = 3 and backups 1, 2 and 3 present, 2 becomes 1,
                                // 3 becomes 2 and the log becomes 3, so the highest number holds
                                // the newest backup. CreateNew works here because the log was just
                                // moved away.
                                if (!foundALogEntryNumberToBumpTo) {
                                    File.Delete(LogManager.FilenameForSizeRollBackup(fileOutputPath, 1));
                                    for (int i = 2; i <= maxDotNumberRollBackups; i++) {
                                        string filenameToBeRenamed = LogManager.FilenameForSizeRollBackup(fileOutputPath, i);
                                        string newFilename = LogManager.FilenameForSizeRollBackup(fileOutputPath, i - 1);
                                        File.Move(filenameToBeRenamed, newFilename);
                                    }
                                    string lastDotNumberFilename = LogManager.FilenameForSizeRollBackup(fileOutputPath, maxDotNumberRollBackups);
                                    File.Move(fileOutputPath, lastDotNumberFilename);
                                    createOrAppendMode = FileMode.CreateNew;
                                    lastDotNumberFilename = null;
                                }
                            }
                        }
                    }
                    else if (LogManager.FileRollingMode == RollingMode.Date) {
                        // File Rolling by Date
                        if (LogManager.TimeRollPoint != RollPoint.None) {
                            // TimeRolling is selected, and a TimeRollPoint is specified.
                            if (File.Exists(fileOutputPath)) {
                                // The existing file's last write time is compared with now at the
                                // chosen roll point. If they differ, the file is renamed to a name
                                // LogManager builds from that last write time, and CreateNew
                                // starts a fresh file. When no file exists, CreateNew starts one;
                                // RollPoint.None keeps Append.
                                DateTime mostRecentWriteTime = (new FileInfo(fileOutputPath)).LastWriteTime;
                                DateTime now = DateTime.Now;
                                if (LogManager.TimeRollPoint == RollPoint.TopOfHour) {
                                    if (mostRecentWriteTime.Hour != now.Hour) {
                                        createOrAppendMode = FileMode.CreateNew;
                                    }
                                }
                                else if (LogManager.TimeRollPoint == RollPoint.TopOfDay) {
                                    if (mostRecentWriteTime.DayOfYear != now.DayOfYear) {
                                        createOrAppendMode = FileMode.CreateNew;
                                    }
                                }
                                else if (LogManager.TimeRollPoint == RollPoint.TopOfWeek) {
                                    // Week numbers come from the current UI culture's calendar,
                                    // with weeks starting on Sunday and the first full week
                                    // counted as week 1, so both dates are numbered the same way.
                                    System.Globalization.CultureInfo currentCulture = System.Globalization.CultureInfo.CurrentUICulture;
                                    int priorWeekOfTheYear = currentCulture.Calendar.GetWeekOfYear(mostRecentWriteTime, System.Globalization.CalendarWeekRule.FirstFullWeek, DayOfWeek.Sunday);
                                    int currentWeekOfTheYear = currentCulture.Calendar.GetWeekOfYear(now, System.Globalization.CalendarWeekRule.FirstFullWeek, DayOfWeek.Sunday);
                                    if (currentWeekOfTheYear != priorWeekOfTheYear) {
                                        createOrAppendMode = FileMode.CreateNew;
                                    }
                                }
                                else if (LogManager.TimeRollPoint == RollPoint.TopOfMonth) {
                                    int priorMonth = mostRecentWriteTime.Month;
                                    int currentMonth = now.Month;
                                    if (currentMonth != priorMonth) {
                                        createOrAppendMode = FileMode.CreateNew;
                                    }
                                }
                                if (createOrAppendMode == FileMode.CreateNew) {
                                    string filenameForRollback = LogManager.FilenameForTimeRollBackup(fileOutputPath, mostRecentWriteTime);
                                    File.Move(fileOutputPath, filenameForRollback);
                                    filenameForRollback = null;
                                }
                            }
                            else {
                                createOrAppendMode = FileMode.CreateNew;
                            }
                        }
                    }

                    // Only the write itself is under the static lock, so records from different
                    // loggers do not interleave mid-line. Any exception, such as a bad path, a
                    // sharing conflict, or CreateNew meeting an existing file, is printed to the
                    // console and not rethrown.
                    try {
                        lock (_logFileWriteLockObject) {
                            using (FileStream outputFileStream = new FileStream(fileOutputPath, createOrAppendMode)) {
                                using (StreamWriter logFileWriter = new StreamWriter(outputFileStream)) {
                                    logFileWriter.WriteLine(textToWriteToFile);
                                }
                            }
                        }

                    }
                    catch (Exception x) {
                        Console.WriteLine(x.GetType() + " in attempting to write to log file " + fileOutputPath + " : " + x.Message);
                    }

                    textToWriteToFile = null;
                    fileOutputPath    = null;
                }
            }
            theMessageToLog = null;
            messageForPipeAndILoggers = null;
        }

        /// <summary>
        /// A level is enabled only when this logger's master switch, LogManager.IsLoggingEnabled,
        /// this logger's flag for the level and LogManager's flag for the level are all true. When
        /// both master switches are on, any level outside the five listed always passes.
        /// </summary>
        protected bool IsEnabledForLevel(LogRecordLevel level) {
            bool enabled = false;
            if (_isEnabled && LogManager.IsLoggingEnabled) {
              switch (level) {
                case LogRecordLevel.Info:
                    enabled = _isInfoEnabled && LogManager.IsInfoEnabled;
                    break;
                case LogRecordLevel.Debug:
                    enabled = _isDebugEnabled && LogManager.IsDebugEnabled;
                    break;
                case LogRecordLevel.Warn:
                    enabled = _isWarnEnabled && LogManager.IsWarnEnabled;
                    break;
                case LogRecordLevel.Error:
                    enabled = _isErrorEnabled && LogManager.IsErrorEnabled;
                    break;
                case LogRecordLevel.Fatal:
                    enabled = _isFatalEnabled && LogManager.IsFatalEnabled;
                    break;
                default:
                    enabled = true;
                    break;
              }
            }
            return enabled;
        }
    }
}
