/*
 * Pairs a log record with the logger that asked to send it.
 */
namespace LogNut
{
	public class LogSendRequest
	{
		public LogSendRequest(Logger requestingLogger, LogRecord logRecord)
		{
			Record = logRecord;
			RequestingLogger = requestingLogger;
		}

		public LogRecord Record { get; set; }

		public Logger RequestingLogger { get; set; }
	} // LogSendRequest class
} // LogNut namespace
