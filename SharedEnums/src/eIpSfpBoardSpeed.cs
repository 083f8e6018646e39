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
		e40G = 2,
		SPEED_100G = 3,
		SPEED_100GS = 4,
		e10G = kIpSfpBoardSpeed_10G,
		e25G = kIpSfpBoardSpeed_25G,
		SFPSPEED10G = kIpSfpBoardSpeed_10G,
		SFPSPEED25G = kIpSfpBoardSpeed_25G,
		SPEED_10G = kIpSfpBoardSpeed_10G,
		SPEED_25G = kIpSfpBoardSpeed_25G,
    }
}
