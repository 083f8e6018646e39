using System.Xml.Serialization;

namespace SharedEnums
{
	/// <summary>
	/// kKeyerPstPttnMax is 9, the last real source. kKeyerPstPttnAll is 10, one past it.
	/// </summary>
	public enum eKeyerPstPttnSource
	{
		kKeyerPstPttnNone               = 0,
		kKeyerPstPttnPrimaryWipeSource	= 1,
		kKeyerPstPttnSecondaryWipeSource= 2,
		kKeyerPstPttnKeyerWipeSource	= 3,
		kKeyerPstPttnBoxSource          = 4,
		kKeyerPstPttnUtility1Source	    = 5,
		kKeyerPstPttnUtility2Source	    = 6,
		kKeyerPstPttnWipe3source		= 7,
		kKeyerPstPttnWipe4source		= 8,
		kKeyerPstPttnKeyerWipe2Source	= 9,
		kKeyerPstPttnAll                = 10,
		kKeyerPstPttnMax                = 9,
    }
}
