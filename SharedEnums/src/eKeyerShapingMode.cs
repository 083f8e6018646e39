using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Unlike eKeyerShapingControl, off is 0 and auto is 2 here.
	/// </summary>
	public enum eKeyerShapingMode
	{
		kKeyerShapingModeOff	=	0,
		kKeyerShapingModeOn		=	1,
		kKeyerShapingModeAuto	=	2,
    }
}
