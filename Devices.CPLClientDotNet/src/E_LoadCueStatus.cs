/*
 * Five clip states, from kClipNotLoaded (0) through kClipCued (4).
 */
namespace Devices.CPLClientDotNet
{
	public enum E_LoadCueStatus
	{
		kClipNotLoaded,
		kClipLoading,
		kClipLoadedNotCued,
		kClipCueing,
		kClipCued
	}
}
