/*
 * Modulation off, vertical, horizontal or both are values 0 to 3. Every later member aliases one
 * of these four, so all spellings of one mode compare equal.
 */
namespace SharedEnums
{
	public enum eModulationType
	{
		kModulationOff,
		kModulationVert,
		kModulationHorz,
		KModulationBoth,
		BOTH = KModulationBoth,
		Both = KModulationBoth,
		HorizMod = kModulationHorz,
		HORIZONTAL = kModulationHorz,
		kModTypeBoth = KModulationBoth,
		kModTypeHoriz = kModulationHorz,
		kModTypeVert = kModulationVert,
		MT_BOTH_MOD = KModulationBoth,
		MT_HORZ_MOD = kModulationHorz,
		MT_OFF = kModulationOff,
		MT_VERT_MOD = kModulationVert,
		NEITHER = kModulationOff,
		VERTICAL = kModulationVert,
		VertMod = kModulationVert,
	};
}
