using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Zero is success. Every other value is some form of non-success, including the negative
    /// unknown failure.
    /// </summary>
    public enum eIpReturnStatus
    {
        kIpReturnStatus_UnknownFailure  = -1,
        kIpReturnStatus_Success         = 0,    /* Operation successful                             */ 
        kIpReturnStatus_NotConfigured   = 1,    /* Resource Not Configured. Only for GET Op.        */ 
        /// <summary>
        /// Processing is not a failure. Per the comment, the caller asks again after about a
        /// second.
        /// </summary>
        kIpReturnStatus_Processing      = 2,    /* Processing value request. Give back in one sec   */
        kIpReturnStatus_Fail            = 3,    /* Generic Failure for all scenarios                */
        kIpReturnStatus_Rejected        = 4,    /* Rejected by PTP, IP-400G or NMOS                 */ 
        kIpReturnStatus_BoardNotPresent = 5,
        kIpReturnStatus_InvalidParameter= 6,    /* Rejected due to the parameters not being correct */ 
        IPSTAT_UNINIT = 7,
        NO_RESPONSE = 8,
    }
}
