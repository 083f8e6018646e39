namespace SharedEnums
{
	/// <summary>
	/// Extra bits for the wipe copy/swap words. LOAD_ALL, LOAD_WIPE, TRANSITION and the two
	/// GENERATOR_SELECT bits go into the source and destination action words next to the
	/// WipesCopySwapInfo fields, so they sit above every WipesCopySwapInfo bit. KEYER, TRANS,
	/// TRANSPATTERN and MATTE go into the option word.
	/// </summary>
	public enum WipesCopySwapConst
	{
		KEYER                 = 0x00000001,
		TRANS                 = 0x00000002,
		TRANSPATTERN          = 0x00000004,
		MATTE                 = 0x00000008,

		LOAD_ALL              = 0x01000000,
		LOAD_WIPE             = 0x02000000,
		TRANSITION            = 0x04000000,
		GENERATOR_SELECT_SRC  = 0x08000000,
		GENERATOR_SELECT_DEST = 0x10000000,
	};
}
