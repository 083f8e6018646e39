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
        MODE_16_8 = 3,
        MODE_2110_20 = 4,
        MODE_2110_22 = 5,
        MODE_32_16 = 6,
        SFPMODE2_2_1 = 7,
        SFPMODE4_2_2 = 8,
        SFPMODE8_2_2 = 9,
        e2_1 = kIpSfpStreamMode_2x1,
        e4_2 = kIpSfpStreamMode_4x2,
        mode2in1out = kIpSfpStreamMode_2x1,
        mode4in2out = kIpSfpStreamMode_4x2,
        mode8in4out = kIpSfpStreamMode_8x4,
        MODE_8_4 = kIpSfpStreamMode_8x4,
        SFP_MODE_2_1 = kIpSfpStreamMode_2x1,
        SFP_MODE_4_2 = kIpSfpStreamMode_4x2,
        SFP_MODE_8_4 = kIpSfpStreamMode_8x4,
        Stream_2_1 = kIpSfpStreamMode_2x1,
        Stream_4_2 = kIpSfpStreamMode_4x2,
        Stream_8_4 = kIpSfpStreamMode_8x4,
        stream_mode_2_1 = kIpSfpStreamMode_2x1,
        stream_mode_4_2 = kIpSfpStreamMode_4x2,
    }
}
