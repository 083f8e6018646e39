using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eIpSfpStreamMode
	{
		/// <summary>
		/// -1 is the GUI's undefined value. Zero is the real 2x1 mode.
		/// </summary>
		kIpSfpStreamMode_Undefined          =   -1, // From PoV of GUI use. All underlying code uses 0. Should be a bug.
		kIpSfpStreamMode_2x1                =	0,
		kIpSfpStreamMode_4x2                =	1,
        /// <summary>
        /// The board firmware rejects 8x4 with an error, so do not offer it as a selectable mode.
        /// </summary>
        kIpSfpStreamMode_8x4 = 2,       // Reserved for future use. Not defined on ESW but if sent will return with an error
    }
}
