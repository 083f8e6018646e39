using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eIpSfpBoardSpeed
	{
		/// <summary>
		/// The GUI uses -1 here, while the underlying code uses 0. A cleared field therefore reads
		/// as 10G.
		/// </summary>
		kIpSfpBoardSpeed_Undefined          =   -1, // From PoV of GUI use. All underlying code uses 0. Should be a bug.
 		kIpSfpBoardSpeed_10G                =    0, // Default                                                      
		kIpSfpBoardSpeed_25G                =    1,
    }
}
