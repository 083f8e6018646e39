/*
 * Byte positions in a message header: a two-byte size with the low byte first, a two-byte counter,
 * then the opcode at 4.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
    public enum eIpCommMessageHeaderOffset
    {
        kIpCommMessageHeader_MSGSIZELSB_offset           = 0,
        kIpCommMessageHeader_MSGSIZEMSB_offset           = 1,
        kIpCommMessageHeader_MSGCTRLSB_offset            = 2,
        kIpCommMessageHeader_MSGCTRMSB_offset            = 3,
        kIpCommMessageHeader_OPCODE_offset               = 4,
    }
}
