using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Only 1 and 2 identify a real flow. Zero means nothing is configured.
    /// </summary>
    public enum eIpFlowRedundancy
    {
        kIpFlowRedundancyUnknown	=	0,  /* Default Just When no Flow is configured */
        kIpFlowRedundancyPrimary    =   1,  /* Ports 5XX00 - 5XX09 */
        kIpFlowRedundancySecondary  =   2,  /* Ports 5XX10 - 5XX19 */
    }
}
