namespace SharedEnums
{
	//*
 //** ENUM:
 //**
 //* M_iDPMMenuParam
 //*
 //* DESCRIPTION:
 //*     Menu ID's
 //*
 //* NOTES: These should be indexes into the MenuParameterAttributes_t array.
 //*
	public enum E_iDPMMenuParameter : int
	{
		// 0 is unused
		// Global pri
		Skew = 3,
		Crop = 4,
		Interpolation = 5,
		Shadow = 6,
		Blur = 7,
		Kurl = 8,
		SplitMirror = 9,
		Glow = 15,
		Defocus = 16,
		OutputRecursive = 17,
		
		Corner = 18,
			
		OutsideBorder = 19,
		Resizer = 20,
	};
}
