namespace SharedEnums
{
	public enum E_iDPMDIDHeader : int
	{
		/// <summary>
		/// Each header sits in the top byte; all the channel-control entries share 0x4D000000.
		/// </summary>
		GlobalPri   = 0x03000000,
		// DIDs of DME Channel Controls, appear in sub-level 
		// evenly divisible by SubLevelA
		Defocus	    = 0x4D000000,
		SplitMirror = 0x4D000000,
		Glow	    = 0x4D000000,
		Kurl	    = 0x4D000000,
		Shadow	    = 0x4D000000,
		Recursive	= 0x4D000000,
		Picture		= 0x4D000000,

		// Global Sub-Levels path

		Transform   = 0x54000000,
		GlobalPriPath	           = 0x55000000,
		// Lighting parameters - Kayenne IDPM only
		Lighting               = 0x79000000,
		LightingColor	       = 0x7A000000,
		/// <summary>
		/// Unlike the others, FlareColor has bits below the top byte set, so a top-byte mask gives
		/// the same result as LightingColor.
		/// </summary>
		LightingFlareColor	   = 0x7A001000,
		ShadowColor             = 0x7B000000,
	};
}
