namespace SharedEnums
{
	/// <summary>
	/// Off is zero, so a default value means no modulation.
	/// </summary>
	public enum eModulationType
	{
		kModulationOff,
		kModulationVert,
		kModulationHorz,
		KModulationBoth
	};
}
