/*
 * Load and cue progress; values rise from not loaded (0) to cued (4).
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eLoadCueStatus
	{
		kClipNotLoaded		= 0,
		kClipLoading		= 1,
		kClipLoadedNotCued	= 2,
		kClipCueing			= 3,
		kClipCued			= 4,
	}
}
