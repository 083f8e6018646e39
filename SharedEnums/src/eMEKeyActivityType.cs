using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// Key activity states numbered 0 to 2; off is 0, the default.
	/// </summary>
	public enum eMEKeyActivityType
	{
		kMEKeyActTypeOff		    = 0,
		kMEKeyActTypeActive         = 1,
		kMEKeyActTypeInactive       = 2,
	}
}
