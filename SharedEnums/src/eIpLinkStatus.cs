using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// kIpLinkStatus_First is 0 and kIpLinkStatus_Max is 2. A loop from First while below Max
    /// visits both Down and Up.
    /// </summary>
    public enum eIpLinkStatus
    {
        kIpLinkStatus_Down      = 0,   /* SFP Port is Down                         */
        kIpLinkStatus_Up        = 1,   /* SFP Port is Up                           */
        kIpLinkStatus_Max       = 2,   /* Max Value of the enum                    */
        kIpLinkStatus_First     = kIpLinkStatus_Down,
    }
}
