namespace SharedEnums
{
	/// <summary>
	/// Custom and Direct take negative values; Bypass is zero.
	/// </summary>
	public enum eScalerModeID
	{
		kCustom = -2,
		kDirect = -1,
		kScalerBypass = 0,
		kScalerMatchDefDirect,
		kScalerSetDefDirect,
		kScalerMatchSync,
		kScalerGearBoxing,
		kScalerMatchDefInsert,
		kScalerModeInvalid = -1,
		eBypassScaler = 6,
		eGearbox = 7,
		eMatchDef = 8,
		eModeUnassigned = 9,
		eModIODecMode = 10,
		eModIOEncMode = 11,
		eOFF = 12,
		eSetDef = 13,
		Gearbox = 14,
		IP_Input = 15,
		MatchDef = 16,
		MatchSyncLight = 17,
		MATRIX_MODE = 18,
		MDBlank = 19,
		ModIOIVT = 20,
		ModIPConv = 21,
		Normal = 22,
		QUADLINK_SI_HFR_BOARD_1080 = 23,
		QuadNormal = 24,
		Scaler_None = 25,
		SD = 26,
		SetDef = 27,
		Bypass = kScalerBypass,
		Custom = kCustom,
		eMatchSync = kScalerMatchSync,
		MatchSync = kScalerMatchSync,
	}
}
