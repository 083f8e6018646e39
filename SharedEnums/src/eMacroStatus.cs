/*
 * Numeric codes for macro states, with aliases that map onto the first nine states.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMacroStatus
	{
		/// <summary>
		/// Macro states. Zero is stopped.
		/// </summary>
		kMacroStop		    = 0,
		kMacroPlay		    = 1,
		kMacroRecord		= 2,
		kMacroLoad		    = 3,
		kMacroSave		    = 4,
		kMacroStopSave	    = 5,
		kMacroStopPlay	    = 6,
		kMacroPause		    = 7,
		kMacroAppend		= 8,
		EMPTY = 9,
		NoActivity = 10,
		macroStatusLoad = kMacroLoad,
		macroStatusPause = kMacroPause,
		macroStatusStop = kMacroStop,
		/// <summary>
		/// PAUSE, Paused, macroStatusPause and PlayPause all equal 7, so code must compare values,
		/// not names.
		/// </summary>
		PAUSE = kMacroPause,
		Paused = kMacroPause,
		Play = kMacroPlay,
		Playing = kMacroPlay,
		Rec = kMacroRecord,
		Stop = kMacroStop,
		PlayPause = kMacroPause,
	}
}
