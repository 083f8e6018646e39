namespace SharedEnums
{
    public enum eHDRConvert {
        /// <summary>
        /// Negative so that eUnity is zero and the later members count up from 1.
        /// </summary>
        eNone = -1,
		eUnity = 0,			    // Unit conversion
        eUpGamut,				// Up converter for Wide Gamut x:x
        eDnGamut,	            // Down converter for Wide Gamut x:x
        eUpHDR,					// Up converter for HDR
        eDnHDR	,               // Down converter for HDR
        eCxHDR
	}
}
