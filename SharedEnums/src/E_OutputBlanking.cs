namespace SharedEnums
{
	/// <summary>
	/// Blanking of an output, as its bool OutputBlanking property holds it: false (0) passes the
	/// ancillary data, true (1) regenerates the blanking.
	/// </summary>
	public enum E_OutputBlanking
	{
		kPassAncillaryData = 0,
		eTrue = 1,
		eFalse = kPassAncillaryData,
	}
}
