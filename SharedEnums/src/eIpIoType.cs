using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// I/O kinds are numbered from 1, so a default or zeroed value of this enum matches no named
    /// member.
    /// </summary>
    public enum eIpIoType
    {
        kIpIo_Input                 = 1,    /* Input                                                */
        kIpIo_Output                = 2,    /* Output                                               */
        kIpIo_SFP                   = 3,    /* SFP/Network                                          */

    }
}
