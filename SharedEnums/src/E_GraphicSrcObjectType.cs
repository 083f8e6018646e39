namespace SharedEnums
{
	/// <summary>
	/// E_GraphicSrcObjectType: ODT (object definition type) for graphic sources
	/// </summary>
	public enum E_GraphicSrcObjectType
	{
		/// <summary>
		/// Four offsets from 0x2B to 0x2E, matching the four graphic sources.
		/// </summary>
		kGraphicSrcOffFirst = 0x2B,
		kGraphicSrcOffLast = 0x2E,
		kGraphicSrcOffMin = kGraphicSrcOffFirst,
		kGraphicSrcOffMax = kGraphicSrcOffLast,
		/// <summary>
		/// One past kGraphicSrcOffMax, in the same way kGraphicSourceAll follows kGraphicSourceMax.
		/// </summary>
		kGraphicSrcOffAll = 0x2f,

		kGraphicSrcOffCount = 4,
	}
}
