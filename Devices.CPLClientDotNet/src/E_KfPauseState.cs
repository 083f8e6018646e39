/*
 * Pause state runs from kKfPauseNone (0) through kKfPauseSome (1) to kKfPauseAll (2).
 */
namespace Devices.CPLClientDotNet
{
	public enum E_KfPauseState
	{
		kKfPauseNone,
		kKfPauseSome,
		kKfPauseAll
	}
}
