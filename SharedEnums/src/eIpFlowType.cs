using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Zero means no flow is configured. It is not a third direction.
    /// </summary>
    public enum eIpFlowType
    {
        kIpFlowTypeUnknown    =   0,  /* Default Just When no Flow is configured */
        kIpFlowTypeSender     =   1,
        kIpFlowTypeReceiver   =   2,
    }
}
