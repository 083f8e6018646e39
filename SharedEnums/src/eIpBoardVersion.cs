/*
 * Board version numbers; only versions 0 and 1 are defined.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
    public enum eIpBoardVersion
    {
        kIpBoardVersion_0 = 0,
        kIpBoardVersion_1 = 1,
    }
}
