using System.Xml.Serialization;

namespace SharedEnums
{
    public enum eIpStreamType
    {
        /// <summary>
        /// Zero is None. Values 1 to 4 map to the SMPTE and RFC stream formats named beside each.
        /// </summary>
        kIpStreamType_None        = 0,  /* Default                        */
        kIpStreamType_Video       = 1,  /*  Video Stream RFC4175/ 2110-20 */
        kIpStreamType_Audio       = 2,  /*  Audio Stream  ST2110-30       */
        kIpStreamType_Ancillary   = 3,  /*  Audio Stream  ST2110-40       */
        kIpStreamType_2022_6      = 4,  /*  SMPTE 2022-6                  */
    }
}
