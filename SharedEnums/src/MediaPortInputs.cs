namespace SharedEnums
{
	/// <summary>
	/// Starts at 501 so media port inputs do not overlap lower input numbers.
	/// </summary>
	public enum MediaPortInputs : int
	{
		// define inputs for GPIIn and PanelTableRange::Input() search node
		MP1 = 501,
		MP2,
		MP3,
		MP4,

		MPStart = MP1,
		MPLast = MP4,
		M1 = MP1,
		MEDIAPORT1 = MP1,
	};
}
