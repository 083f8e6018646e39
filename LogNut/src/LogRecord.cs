/*
 * Holds one log entry as a data-contract type: its message, level and timestamp text, plus
 * optional source host and logger. The full constructor stamps the current local time and copies
 * the source fields only when the record has a prefix. GetTimeStamp is static and also serves
 * other classes. ToString gives a one-line summary with the message cut to 80 characters.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace LogNut
{
	[DataContract]
	public class LogRecord
	{
		private string _messageText;
		private string _timeStamp;
		private string _sourceHost;
		private string _sourceLogger;
		private bool _hasPrefix;
		private bool _isInDesignMode;


		public LogRecord()
		{
			Level = LogRecordLevel.Info;
			// Defaults to Info level and a timestamp without milliseconds.
			_timeStamp = GetTimeStamp(DateTime.Now, false);
		}


		public LogRecord(string message, bool hasPrefix, LogRecordLevel level, string sourceHost,
			string sourceLogger, bool showFractionsOfASecond)
		{
			DateTime now = DateTime.Now;
			HasPrefix = hasPrefix;
			_timeStamp = GetTimeStamp(now, showFractionsOfASecond);
			Level = level;
			Message = message;
			// Without a prefix, SourceHost and SourceLogger stay null.
			if (hasPrefix)
			{
				SourceHost = sourceHost;
				SourceLogger = sourceLogger;
			}
		} // ctor (LogRecord)


		[DataMember]
		public string When
		{
			get
			{
				return _timeStamp;
			}

			set
			{
				_timeStamp = value;
			}
		} // When


		[DataMember]
		public bool HasPrefix
		{
			get
			{
				return _hasPrefix;
			}

			set
			{
				_hasPrefix = value;
			}
		} // HasPrefix (bool)


		[DataMember]
		public string Message
		{
			get
			{
				return _messageText;
			}

			set
			{
				_messageText = value;
			}
		} // Message


		[DataMember]
		public LogRecordLevel Level { get; set; }


		[DataMember]
		public string SourceHost
		{
			get
			{
				return _sourceHost;
			}

			set
			{
				_sourceHost = value;
			}
		} // SourceHost


		[DataMember]
		public string SourceLogger
		{
			get
			{
				return _sourceLogger;
			}

			set
			{
				_sourceLogger = value;
			}
		} // SourceLogger


		/// <summary>
		/// Not marked DataMember, so it is not serialized.
		/// </summary>
		public bool IsInDesignMode
		{
			get
			{
				return _isInDesignMode;
			}
			set
			{
				_isInDesignMode = value;
			}
		}


		public override string ToString()
		{
			var sb = new StringBuilder("LogRecord(");

			if (IsInDesignMode)
			{
				sb.Append("V,");
			}

			// Gap records leave the level out of the summary.
			if (Level != LogRecordLevel.Gap)
			{
				sb.Append(Level.ToString());
				sb.Append(",");
			}

			sb.Append(Shortened(Message, 80));
			sb.Append(")");

			return sb.ToString();
		}


		public static string GetTimeStamp(DateTime forWhen, bool includeFramesOfASecond)
		{
			var sb = new StringBuilder();

			// For 9:05:03.042, this part gives "9:05:03" and the next step appends ".042". A
			// millisecond value of 0 adds nothing even when fractions are requested.
			sb.AppendFormat("{0:yyyy-M-dd H:mm:ss}", forWhen);

			if (includeFramesOfASecond && forWhen.Millisecond != 0)
			{
				sb.Append(".");
				sb.Append(string.Format("{0:D3}", forWhen.Millisecond));
			}

			return sb.ToString();
		}


		public string Shortened(string sText, int iTargetLength)
		{
			string sResult = "";

			// -------------------------------------------------

			if (!String.IsNullOrEmpty(sText))
			{
				// Trims first, then turns each remaining CR or LF into a space.
				string sAdjusted = sText.Trim().Replace('\n', ' ').Replace('\r', ' ');

				if (sAdjusted.Length <= iTargetLength)
				{
					sResult = sAdjusted;
				}
				else if (iTargetLength > 2)
				{
					// Text longer than the limit is cut to iTargetLength - 2 characters plus "..",
					// so 100 characters at a limit of 80 become 78 characters plus "..". Null or
					// empty input yields "".
					sResult = sAdjusted.Substring(0, (iTargetLength - 2)) + "..";
				}
				else
				{
					sResult = sAdjusted.Substring(0, iTargetLength);
				}
			}

			// -------------------------------------------------

			return sResult;
		}
	} // message (LogRecord) class
} // LogNut namespace
