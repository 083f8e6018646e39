using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Two wipe generators; kKeyerWipeGenAll, ColorSub2 and NumWipes all equal 2.
	/// </summary>
	public enum eKeyerWipeGen
	{
		kKeyerWipeGen1		=	0,
		kKeyerWipeGen2		=	1,
		kKeyerWipeGenAll	=	2,
		ColorSub2 = kKeyerWipeGenAll,
		NumWipes = kKeyerWipeGenAll,
    }
}
