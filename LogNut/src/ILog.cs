/*
 * Names a logger and lists its calls: a plain Log, two LogException forms, and three calls per
 * level from Info to Fatal. The three calls take an object, an object with an exception, or a
 * format with arguments. A settable switch is declared for each level.
 */
using System;

namespace LogNut
{
	/// <summary>
	/// A named source of log records (see Logger).
	/// </summary>
	public interface ILog
	{
		string Name { get; }

		void Log(string message);
		void LogException(Exception x);
		void LogException(string someContextualInfor, Exception x);

		void Info(Object aboutWhat);
		void Info(Object aboutWhat, Exception exception);
		void InfoFormat(string format, params object[] args);
		void Debug(Object aboutWhat);
		void Debug(Object aboutWhat, Exception exception);
		void DebugFormat(string format, params object[] args);
		void Warn(Object aboutWhat);
		void Warn(Object aboutWhat, Exception exception);
		void WarnFormat(string format, params object[] args);
		void Error(Object aboutWhat);
		void Error(Object aboutWhat, Exception exception);
		void ErrorFormat(string format, params object[] args);
		void Fatal(Object aboutWhat);
		void Fatal(Object aboutWhat, Exception exception);
		void FatalFormat(string format, params object[] args);

		/// <summary>
		/// These per-logger switches carry the same names as LogManager's process-wide level
		/// settings.
		/// </summary>
		bool IsInfoEnabled { get; set; }
		bool IsDebugEnabled { get; set; }
		bool IsWarnEnabled { get; set; }
		bool IsErrorEnabled { get; set; }
		bool IsFatalEnabled { get; set; }
	}
} // LogNut namespace
