/*
 * Effects memory pause behaviour: restart is 0, resume is 1.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMacroEMemPause
	{
		kMacroEMemPauseRestart	= 0,
		kMacroEMemPauseResume	= 1,
	}
}
