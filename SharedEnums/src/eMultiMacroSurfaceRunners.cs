/*
 * Three macro runners numbered 0 to 2; Count is 3, and Min and Max alias the ends.
 */
namespace SharedEnums
{
	public enum eMultiMacroSurfaceRunners
	{
		kMultiMacroCSRunner = 0,
		kMultiMacroEMEMRunner,
		kMultiMacroGPIRunner,
		kMultiMacroRunner_Count,
		kMultiMacroRunner_Min = kMultiMacroCSRunner,
		kMultiMacroRunner_Max = kMultiMacroGPIRunner
	};
}
