/*
 * Key border style choices numbered 0 to 4, with kBorderlineKeyBorderNormal at 0, the enum's
 * default.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eKeyBorderlineKeyBorder
	{
		kBorderlineKeyBorderNormal		=		0,
		kBorderlineKeyBorderBorderline	=		1,
		kBorderlineKeyBorderShadow		=		2,
		kBorderlineKeyBorderExtrude		=		3,
		kBorderlineKeyBorderOutline		=		4,
    }
}
