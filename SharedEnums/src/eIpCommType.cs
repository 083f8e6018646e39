using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Values are not contiguous. Code 1 is retired, and DPComm uses 0x27B3.
    /// </summary>
    public enum eIpCommType
    {
        kIpCommType_Undefined     = 0,  /* Must be before any defined value to delete */
        kIpCommType_DPComm        = 0x27B3,
        kIpCommType_basic_dp_update = 1, /* iPG5100 ESW old code, do not reuse */
    }
}
