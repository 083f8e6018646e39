/*
 * Transition tally states 0 to 2; kInTransition is another name for on.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMETransTallyType
	{
		kMETransTallyOff	=	0,
		kMETransTallyInBlack	=	1,
		kMETransTallyOn		=	2,
		kInTransition = kMETransTallyOn,
	}
}
