using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Match definition effects memory kinds numbered 0 to 3.
	/// </summary>
	public enum eMatchDefEmem
	{
		kMatchDefEmem		= 0,
		D_DEFAULT_EFFECTS_MEM = 1,
		kMatchDefTlkyEmemLevel = 2,
		Match = 3,
    }
}
