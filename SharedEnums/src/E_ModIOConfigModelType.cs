/*
 * ModIO config model types numbered from 0, where eUnknown (8) and Unknown (12) are distinct
 * values.
 */
namespace SharedEnums
{
	public enum E_ModIOConfigModelType
	{

		None = 0x0,
		MatchDef,
		SetDef,
		ModularIP,
		Gearbox,
		Control,
		DecoderRequestscaler,
		Engineering,
		eUnknown,
		ModIOIVT,
		ModIPConv,
		OutputRequestscaler,
		Unknown,
		/// <summary>
		/// The trailing aliases reuse 1, 0 and 2.
		/// </summary>
		MATCH_DEF_ENG = MatchDef,
		NotSet = None,
		SET_DEF_ENG = SetDef,
	}
}
