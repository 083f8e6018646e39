/*
 * Mark states numbered 0 to 2; no mark defined is 0.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMarkStatus
	{
		kNoMarkDefined			= 0,
		kMarkDefined			= 1,
		kMarked				= 2,
    }
}
