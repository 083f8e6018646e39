namespace LogNut
{
	/// <summary>
	/// The level of a log record. Gap marks a record that only separates others, and is shown
	/// without a level.
	/// </summary>
	public enum LogRecordLevel
	{
		Info,
		Debug,
		Warn,
		Error,
		Fatal,
		Gap
	}
} // LogNut namespace
