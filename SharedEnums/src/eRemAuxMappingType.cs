/*
 * Mapping kinds Btn, Jso and shift preference as 0 to 2.
 */
namespace SharedEnums
{
	public enum eRemAuxMappingType
	{
		kRemAuxMappingBtn,
		kRemAuxMappingJso,
		kRemAuxShiftPref
	};
}
