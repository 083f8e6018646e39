namespace SharedEnums
{
	/// <summary>
	/// Board state; Unknown is zero, so an undetected board reads as unknown.
	/// </summary>
	public enum ePhysicalResourceState
	{
		kBoardIsUnknown = 0,
		kBoardNotPresent,
		kBoardNotLicensed,
		kBoardIsController,
		kBoardIsME,
		kBoardIsIOX,
		kBoardIsEDPM,
		kBoardIsInput,
		kBoardIsOutput,
		kBoardIsModular,
		kBoardIsVideoIO,
		kBoardIsIP,
		kBoardIsSDI,
		kBoardIsMezzIO,
		kBoardIsMultiviewer,
		kBoardIsImageStore,
		kBoardIsModularIP,
		kBoardIsRefIO,
		kBoardIsConversionIO,
		kBoardIsGearBox
	};
}
