namespace LogNut
{
	/// <summary>
	/// How the log file is rolled over. With None the file is never rolled and every record is
	/// appended; Size moves a full file to a numbered backup (SizeBackup does the same); Date
	/// starts a new file at each RollPoint.
	/// </summary>
	public enum RollingMode
	{
		None,
		Once,
		Size,
		Date,
		Composite,
		SizeBackup
	}

	/// <summary>
	/// The moment at which rolling by date starts a new log file.
	/// </summary>
	public enum RollPoint
	{
		None,
		TopOfHour,
		TopOfDay,
		TopOfWeek,
		TopOfMonth
	}
} // LogNut namespace
