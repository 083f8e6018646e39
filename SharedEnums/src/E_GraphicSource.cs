namespace SharedEnums
{
	/// <summary>
	/// Defines the E_GraphicSource enum type.
	/// </summary>
	public enum E_GraphicSource
	{
		kGraphicSourceNone = 0x00,	// no source
		kGraphicSourceFirst = 0x01,	// first source

		/// <summary>
		/// Codes 0x02 and 0x03 are valid sources between first and last.
		/// </summary>
		kGraphicSourceLast = 0x04,	// last source

		kGraphicSourceMin = 0x01,	// same as first
		kGraphicSourceMax = 0x04,	// same as last
		/// <summary>
		/// One past kGraphicSourceMax, so loops to Max exclude it.
		/// </summary>
		kGraphicSourceAll = 0x05,	// "special" constant that denotes all handles

		/// <summary>
		/// Equal to Last minus First plus one, that is 4 minus 1 plus 1.
		/// </summary>
		kGraphicSourceCount = 4,	// to describe the total number of graphics
	};
}
