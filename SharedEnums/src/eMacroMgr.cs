/*
 * One macro manager kind, kMacroMgr, with value 0.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMacroMgr
	{
		kMacroMgr			= 0,
    }
}
