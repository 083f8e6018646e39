using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eMatchDefEmem
	{
		/// <summary>
		/// Only one value exists.
		/// </summary>
		kMatchDefEmem		= 0,
    }
}
