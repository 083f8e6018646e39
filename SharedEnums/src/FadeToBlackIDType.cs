namespace SharedEnums
{
	// ************************************************************* FadeToBlackIDType ******
	// 
	// SUMMARY
	//	enums for Fade to Black Programs. 
	public enum FadeToBlackIDType : int
	{
		kFTB,
		kFTBAll,
	};
}
