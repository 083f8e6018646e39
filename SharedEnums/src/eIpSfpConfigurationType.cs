using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eIpSfpConfigurationType
	{
        /// <summary>
        /// Selects which configuration the SFP message carries. Value 2 removes a static route.
        /// </summary>
        kIpSfpConfigurationType_LocalSfpConfig              = 0, /* Local SFP config */
        kIpSfpConfigurationType_StaticRouteConfig           = 1, /* St. Route conf */
        kIpSfpConfigurationType_DeleteStaticRoute           = 2, /* Delete St. Route */
    }
}
