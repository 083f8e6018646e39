using System.Xml.Serialization;

namespace SharedEnums
{
    public enum eIpUuidType
    {
        /// <summary>
        /// Zero means no UUID is configured. Flow and Node are the real kinds.
        /// </summary>
        kIpUuidTypeUnknown    =   0,  /* Default Just When no Uuid is configured */
        kIpUuidTypeFlow       =   1,
        kIpUuidTypeNode     =   2,
    }
}
